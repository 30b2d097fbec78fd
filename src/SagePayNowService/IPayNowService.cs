namespace SagePayNowService {
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SagePayNow.IPayNow")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal interface IPayNowService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPayNow/CreateInvoice", ReplyAction="http://tempuri.org/IPayNow/CreateInvoiceResponse")]
        string CreateInvoice(string M1, string M2, decimal Amount, string P2, string P3, string M9, string M4, string M5, string M6, string M10, bool IgnoreAmount, string M11, bool M12, bool M13, bool M14);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPayNow/RequestInvoiceAmount", ReplyAction="http://tempuri.org/IPayNow/RequestInvoiceAmountResponse")]
        string RequestInvoiceAmount(string MethodKey, string Reference);
    }
}
