namespace SagePayNifService {
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SagePayNIF.INIWS_NIF")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal interface INifService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RequestActionDate", ReplyAction="http://tempuri.org/INIWS_NIF/RequestActionDateResponse")]
        string RequestActionDate(string ServiceKey, string Date, string Instruction, string ForwardActionDate);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RequestInterimMerchantStatement", ReplyAction="http://tempuri.org/INIWS_NIF/RequestInterimMerchantStatementResponse")]
        string RequestInterimMerchantStatement(string ServiceKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RequestMerchantStatement", ReplyAction="http://tempuri.org/INIWS_NIF/RequestMerchantStatementResponse")]
        string RequestMerchantStatement(string ServiceKey, string FromActionDate);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RetrieveMerchantStatement", ReplyAction="http://tempuri.org/INIWS_NIF/RetrieveMerchantStatementResponse")]
        string RetrieveMerchantStatement(string ServiceKey, string PollingId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RequestTransactionTypes", ReplyAction="http://tempuri.org/INIWS_NIF/RequestTransactionTypesResponse")]
        string RequestTransactionTypes(string ServiceKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RetrieveTransactionTypes", ReplyAction="http://tempuri.org/INIWS_NIF/RetrieveTransactionTypesResponse")]
        string RetrieveTransactionTypes(string ServiceKey, string PollingId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/LegacyCompactBatchFileUpload", ReplyAction="http://tempuri.org/INIWS_NIF/LegacyCompactBatchFileUploadResponse")]
        string LegacyCompactBatchFileUpload(string UserName, string Password, string PIN, string File, string ProcessAsLegacy);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/LegacyBatchFileUpload", ReplyAction="http://tempuri.org/INIWS_NIF/LegacyBatchFileUploadResponse")]
        string LegacyBatchFileUpload(string UserName, string Password, string PIN, string File, string ProcessAsLegacy);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/BatchFileUpload", ReplyAction="http://tempuri.org/INIWS_NIF/BatchFileUploadResponse")]
        string BatchFileUpload(string ServiceKey, string File);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RequestFileUploadReport", ReplyAction="http://tempuri.org/INIWS_NIF/RequestFileUploadReportResponse")]
        string RequestFileUploadReport(string ServiceKey, string FileToken);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RequestCombinedUploadReportForDate", ReplyAction="http://tempuri.org/INIWS_NIF/RequestCombinedUploadReportForDateResponse")]
        string RequestCombinedUploadReportForDate(string ServiceKey, string Date);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RequestCreditDataReport", ReplyAction="http://tempuri.org/INIWS_NIF/RequestCreditDataReportResponse")]
        string[] RequestCreditDataReport(string ServiceKey, string FileToken);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RequestAVSReport", ReplyAction="http://tempuri.org/INIWS_NIF/RequestAVSReportResponse")]
        string RequestAVSReport(string ServiceKey, string FileToken);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/RequestPayNowInvoice", ReplyAction="http://tempuri.org/INIWS_NIF/RequestPayNowInvoiceResponse")]
        string RequestPayNowInvoice(string serviceKey, string fileToken);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/IsValidServiceKey", ReplyAction="http://tempuri.org/INIWS_NIF/IsValidServiceKeyResponse")]
        string[] IsValidServiceKey(string MethodKey, string ServiceKey, string InstructionCode, int SofwareVendorCode);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INIWS_NIF/AccountServiceKeys", ReplyAction="http://tempuri.org/INIWS_NIF/AccountServiceKeysResponse")]
        string[] AccountServiceKeys(string MethodKey, string AccountNo, int SoftwareVendorCode);
    }
}
