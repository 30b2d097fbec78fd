#pragma warning disable 1591

namespace MerchantServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class MerchantServiceClient : System.ServiceModel.ClientBase<SagePayNifService.INifService>, SagePayNifService.INifService {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MerchantServiceClient() {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MerchantServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MerchantServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MerchantServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MerchantServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestActionDate(string authorisationKey, string date, string instruction, string forwardActionDate) {
            return base.Channel.RequestActionDate(authorisationKey, date, instruction, forwardActionDate);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestInterimMerchantStatement(string authorisationKey) {
            return base.Channel.RequestInterimMerchantStatement(authorisationKey);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestMerchantStatement(string authorisationKey, string statementMonth) {
            return base.Channel.RequestMerchantStatement(authorisationKey, statementMonth);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RetrieveMerchantStatement(string authorisationKey, string pollingId) {
            return base.Channel.RetrieveMerchantStatement(authorisationKey, pollingId);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestTransactionTypes(string authorisationKey) {
            return base.Channel.RequestTransactionTypes(authorisationKey);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RetrieveTransactionTypes(string authorisationKey, string pollingId) {
            return base.Channel.RetrieveTransactionTypes(authorisationKey, pollingId);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string LegacyCompactBatchFileUpload(string userName, string password, string pin, string file, string processAsLegacy) {
            return base.Channel.LegacyCompactBatchFileUpload(userName, password, pin, file, processAsLegacy);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string LegacyBatchFileUpload(string userName, string password, string pin, string file, string processAsLegacy) {
            return base.Channel.LegacyBatchFileUpload(userName, password, pin, file, processAsLegacy);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string BatchFileUpload(string authorisationKey, string batchFile) {
            return base.Channel.BatchFileUpload(authorisationKey, batchFile);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestFileUploadReport(string authorisationKey, string fileId) {
            return base.Channel.RequestFileUploadReport(authorisationKey, fileId);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestCombinedUploadReportForDate(string authorisationKey, string date) {
            return base.Channel.RequestCombinedUploadReportForDate(authorisationKey, date);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[] RequestCreditDataReport(string authorisationKey, string fileToken) {
            return base.Channel.RequestCreditDataReport(authorisationKey, fileToken);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestAVSReport(string authorisationKey, string fileToken) {
            return base.Channel.RequestAVSReport(authorisationKey, fileToken);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestPayNowInvoice(string authorisationKey, string fileToken) {
            return base.Channel.RequestPayNowInvoice(authorisationKey, fileToken);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[] IsValidServiceKey(string methodKey, string serviceKey, string instructionCode, int softwareVendorCode) {
            return base.Channel.IsValidServiceKey(methodKey, serviceKey, instructionCode, softwareVendorCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[] AccountServiceKeys(string methodKey, string accountNo, int softwareVendorCode) {
            return base.Channel.AccountServiceKeys(methodKey, accountNo, softwareVendorCode);
        }
    }
}
#pragma warning restore 1591
