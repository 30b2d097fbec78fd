namespace InvoiceClients
{
    using SagePayNowService;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    internal class InvoiceClient : System.ServiceModel.ClientBase<IPayNowService>, IPayNowService
    {

        public InvoiceClient()
        {
        }

        public InvoiceClient(string endpointConfigurationName)
        : 
                base(endpointConfigurationName)
        {
        }

        public InvoiceClient(string endpointConfigurationName, string remoteAddress)
        : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public InvoiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
        : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public InvoiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
        : 
                base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Requests the creation of an new invoice on PayNow. The response is of the form ‘OK::NNNN’ where 
        /// NNNN is the SagePay invoice number, or ‘FAIL::TT’ where TT is a textual description of the reason for the failure.
        /// </summary>
        /// <param name="authorisationKey">MIP Merchant key provided by SagePay</param>
        /// <param name="mobileNumber">Mobile number to send invoice to.</param>
        /// <param name="amount">Amount to be paid.</param>
        /// <param name="redirectUrl">URL where the PayNow customer’s browser will be redirected at the end of the 3DSecure validation. Needs to be a valid fully qualified URL.</param>
        /// <param name="merchantPrefix">A string identifying the merchant. This content of this string will 
        /// appear in the transaction registrar and should be unique to uniquely identify the SagePayNow 
        /// MIP. Recommend the use to the merchant short form account in case of change of the storefront 
        /// name. Maximum length 30 bytes.</param>
        /// <param name="merchantReference">Merchant Invoice number. This number will be used to reconcile.</param>
        /// <param name="seCarrierFlag">Flag indicating if we need to send the content of an SMS to the phone.</param>
        /// <param name="smsContent">We allow the automatic deployment of a message containing a link to the 
        /// payment page instead of registering the mobile number for email confirmation to send the 
        /// enhanced eMpR string to a multi-use hand held reader device. Maximum length 70 20 bytes. Default value “MPos Payment request PayPoint”.</param>
        /// <param name="retrieveCardDetails">This option requests the browser to retrieve the 
        /// list of payment cards that have been used by the Mobile Subscriber and their expiry dates and offer them on the payment page for reuse. Maximum length 1 byte.</param>
        /// <param name="mulp">Can be used to specify the percentage markup factor applied to the invoice 
        /// amount. Maximum length 5 bytes.</param>
        /// <param name="cardPresent">Service to confirm card is present.</param>
        /// <param name="customId">Java script to execute at completion of transaction.</param>
        /// <param name="expectSCPurchase">Expect a service charge amount in the invoice.</param>
        /// <param name="sendInstructions">Send payment instructions.</param>
        /// <param name="autoSubmit">Auto submit price.</param>
        public string CreateInvoice(string authorisationKey, string mobileNumber, decimal amount, string redirectUrl, string merchantPrefix, string merchantReference, string seCarrierFlag, string smsContent, string retrieveCardDetails, string mulp, bool cardPresent, string customId, bool expectSCPurchase, bool sendInstructions, bool autoSubmit)
        {
            return base.Channel.CreateInvoice(authorisationKey, mobileNumber, amount, redirectUrl, merchantPrefix, merchantReference, seCarrierFlag, smsContent, retrieveCardDetails, mulp, cardPresent, customId, expectSCPurchase, sendInstructions, autoSubmit);
        }

        /// <summary>
        /// Request the amount paid
        /// </summary>
        /// <param name="authorisationKey">Authorization key</param>
        /// <param name="key">A key provided by either a RequestPaymentCompleted event, this is a value returned by the CreateInvoice call or by one of the QR Code service calls.</param>
        /// <returns>A string containing the amount paid or an error message of the form none::&lt;textual description of error&gt; if no amount can be returned.</returns>
        public string RequestInvoiceAmount(string authorisationKey, string key)
        {
            return base.Channel.RequestInvoiceAmount(authorisationKey, key);
        }
    }
}
