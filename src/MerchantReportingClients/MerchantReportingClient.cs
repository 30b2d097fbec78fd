namespace MerchantReportingClients
{
    using SagePayNifService;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    internal class MerchantReportingClient : System.ServiceModel.ClientBase<INifService>, INifService
    {
        public MerchantReportingClient()
        {
        }

        public MerchantReportingClient(string endpointConfigurationName)
        : 
                base(endpointConfigurationName)
        {
        }

        public MerchantReportingClient(string endpointConfigurationName, string remoteAddress)
        : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public MerchantReportingClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
        : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public MerchantReportingClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
        : 
                base(binding, remoteAddress)
        {
        }

        public string RequestActionDate(string authorisationKey, string date, string instruction, string forwardActionDate)
        {
            return base.Channel.RequestActionDate(authorisationKey, date, instruction, forwardActionDate);
        }

        public string RequestInterimMerchantStatement(string authorisationKey)
        {
            return base.Channel.RequestInterimMerchantStatement(authorisationKey);
        }

        public string RequestMerchantStatement(string authorisationKey, string statementMonth)
        {
            return base.Channel.RequestMerchantStatement(authorisationKey, statementMonth);
        }

        public string RetrieveMerchantStatement(string authorisationKey, string pollingId)
        {
            return base.Channel.RetrieveMerchantStatement(authorisationKey, pollingId);
        }

        public string RequestTransactionTypes(string authorisationKey)
        {
            return base.Channel.RequestTransactionTypes(authorisationKey);
        }

        public string RetrieveTransactionTypes(string authorisationKey, string pollingId)
        {
            return base.Channel.RetrieveTransactionTypes(authorisationKey, pollingId);
        }

        public string LegacyCompactBatchFileUpload(string userName, string password, string pin, string file, string processAsLegacy)
        {
            return base.Channel.LegacyCompactBatchFileUpload(userName, password, pin, file, processAsLegacy);
        }

        public string LegacyBatchFileUpload(string userName, string password, string pin, string file, string processAsLegacy)
        {
            return base.Channel.LegacyBatchFileUpload(userName, password, pin, file, processAsLegacy);
        }

        public string BatchFileUpload(string authorisationKey, string batchFile)
        {
            return base.Channel.BatchFileUpload(authorisationKey, batchFile);
        }

        public string RequestFileUploadReport(string authorisationKey, string fileId)
        {
            return base.Channel.RequestFileUploadReport(authorisationKey, fileId);
        }

        public string RequestCombinedUploadReportForDate(string authorisationKey, string date)
        {
            return base.Channel.RequestCombinedUploadReportForDate(authorisationKey, date);
        }

        public string[] RequestCreditDataReport(string authorisationKey, string fileToken)
        {
            return base.Channel.RequestCreditDataReport(authorisationKey, fileToken);
        }

        public string RequestAVSReport(string authorisationKey, string fileToken)
        {
            return base.Channel.RequestAVSReport(authorisationKey, fileToken);
        }

        public string RequestPayNowInvoice(string authorisationKey, string fileToken)
        {
            return base.Channel.RequestPayNowInvoice(authorisationKey, fileToken);
        }

        public string[] IsValidServiceKey(string methodKey, string serviceKey, string instructionCode, int softwareVendorCode)
        {
            return base.Channel.IsValidServiceKey(methodKey, serviceKey, instructionCode, softwareVendorCode);
        }

        public string[] AccountServiceKeys(string methodKey, string accountNo, int softwareVendorCode)
        {
            return base.Channel.AccountServiceKeys(methodKey, accountNo, softwareVendorCode);
        }
    }
}
