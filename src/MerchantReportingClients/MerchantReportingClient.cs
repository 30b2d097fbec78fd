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

        public string RequestActionDate(string authorisationKey, string serviceType, string fileType, string specYear)
        {
            return base.Channel.RequestActionDate(authorisationKey, serviceType, fileType, specYear);
        }

        public string RequestInterimMerchantStatement(string authorisationKey)
        {
            return base.Channel.RequestInterimMerchantStatement(authorisationKey);
        }

        public string RequestMerchantStatement(string authorisationKey, string statementMonth)
        {
            return base.Channel.RequestMerchantStatement(authorisationKey, statementMonth);
        }

        public string RetrieveMerchantStatement(string authorisationKey, string statementMonth)
        {
            return base.Channel.RetrieveMerchantStatement(authorisationKey, statementMonth);
        }

        public string RequestTransactionTypes(string authorisationKey)
        {
            return base.Channel.RequestTransactionTypes(authorisationKey);
        }

        public string RetrieveTransactionTypes(string authorisationKey, string transactionKey)
        {
            return base.Channel.RetrieveTransactionTypes(authorisationKey, transactionKey);
        }

        public string LegacyCompactBatchFileUpload(string authorisationKey, string batchFile, string merchantNumber, string utrPrefix, string enforceNotes)
        {
            return base.Channel.LegacyCompactBatchFileUpload(authorisationKey, batchFile, merchantNumber, utrPrefix, enforceNotes);
        }

        public string LegacyBatchFileUpload(string authorisationKey, string batchFile, string merchantNumber, string utrPrefix, string enforceNotes)
        {
            return base.Channel.LegacyBatchFileUpload(authorisationKey, batchFile, merchantNumber, utrPrefix, enforceNotes);
        }

        public string BatchFileUpload(string authorisationKey, string batchFile)
        {
            return base.Channel.BatchFileUpload(authorisationKey, batchFile);
        }

        public string RequestFileUploadReport(string authorisationKey, string fileId)
        {
            return base.Channel.RequestFileUploadReport(authorisationKey, fileId);
        }

        public string RequestCombinedUploadReportForDate(string authorisationKey, string fileIdList)
        {
            return base.Channel.RequestCombinedUploadReportForDate(authorisationKey, fileIdList);
        }

        public string[] RequestCreditDataReport(string authorisationKey, string serviceList)
        {
            return base.Channel.RequestCreditDataReport(authorisationKey, serviceList);
        }

        public string RequestAVSReport(string authorisationKey, string serviceList)
        {
            return base.Channel.RequestAVSReport(authorisationKey, serviceList);
        }

        public string RequestPayNowInvoice(string authorisationKey, string merchantReference)
        {
            return base.Channel.RequestPayNowInvoice(authorisationKey, merchantReference);
        }

        public string[] IsValidServiceKey(string authorisationKey, string serviceId, string serviceKey, int channelType)
        {
            return base.Channel.IsValidServiceKey(authorisationKey, serviceId, serviceKey, channelType);
        }

        public string[] AccountServiceKeys(string authorisationKey, string serviceId, int channelType)
        {
            return base.Channel.AccountServiceKeys(authorisationKey, serviceId, channelType);
        }
    }
}
