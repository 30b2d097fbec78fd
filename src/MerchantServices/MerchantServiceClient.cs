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
        public string RequestActionDate(string parameter1, string parameter2, string parameter3, string parameter4) {
            return base.Channel.RequestActionDate(parameter1, parameter2, parameter3, parameter4);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestInterimMerchantStatement(string parameter1) {
            return base.Channel.RequestInterimMerchantStatement(parameter1);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestMerchantStatement(string parameter1, string parameter2) {
            return base.Channel.RequestMerchantStatement(parameter1, parameter2);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RetrieveMerchantStatement(string parameter1, string parameter2) {
            return base.Channel.RetrieveMerchantStatement(parameter1, parameter2);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestTransactionTypes(string parameter1) {
            return base.Channel.RequestTransactionTypes(parameter1);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RetrieveTransactionTypes(string parameter1, string parameter2) {
            return base.Channel.RetrieveTransactionTypes(parameter1, parameter2);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string LegacyCompactBatchFileUpload(string parameter1, string parameter2, string parameter3, string parameter4, string parameter5) {
            return base.Channel.LegacyCompactBatchFileUpload(parameter1, parameter2, parameter3, parameter4, parameter5);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string LegacyBatchFileUpload(string parameter1, string parameter2, string parameter3, string parameter4, string parameter5) {
            return base.Channel.LegacyBatchFileUpload(parameter1, parameter2, parameter3, parameter4, parameter5);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string BatchFileUpload(string parameter1, string parameter2) {
            return base.Channel.BatchFileUpload(parameter1, parameter2);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestFileUploadReport(string parameter1, string parameter2) {
            return base.Channel.RequestFileUploadReport(parameter1, parameter2);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestCombinedUploadReportForDate(string parameter1, string parameter2) {
            return base.Channel.RequestCombinedUploadReportForDate(parameter1, parameter2);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[] RequestCreditDataReport(string parameter1, string parameter2) {
            return base.Channel.RequestCreditDataReport(parameter1, parameter2);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestAVSReport(string parameter1, string parameter2) {
            return base.Channel.RequestAVSReport(parameter1, parameter2);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RequestPayNowInvoice(string parameter1, string parameter2) {
            return base.Channel.RequestPayNowInvoice(parameter1, parameter2);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[] IsValidServiceKey(string parameter1, string parameter2, string parameter3, int parameter4) {
            return base.Channel.IsValidServiceKey(parameter1, parameter2, parameter3, parameter4);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[] AccountServiceKeys(string parameter1, string parameter2, int parameter3) {
            return base.Channel.AccountServiceKeys(parameter1, parameter2, parameter3);
        }
    }
}
#pragma warning restore 1591
