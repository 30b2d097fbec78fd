namespace AccountingReportingLib.Kernal.DataLayer
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual COM interface for one invoice; DispIds are the late-binding contract and must not be
    /// renumbered or reused.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("435EEB18-D071-4A9A-B187-31FCCA5F2CB2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IInvoice
    {
        /// <summary>
        /// The invoice number.
        /// </summary>
        [DispId(0)]
        string InvoiceID { get; }

        /// <summary>
        /// The EFT payment instruction.
        /// </summary>
        [DispId(1)]
        string EFTInstruction { get; set; }

        /// <summary>
        /// A flag to indicate if the invoice has an EFT Payment option.
        /// </summary>
        [DispId(2)]
        bool HasEFTPayment { get; set; }

        /// <summary>
        /// The instruction for Retail Payments.
        /// </summary>
        [DispId(3)]
        string RetailInstruction { get; set; }

        /// <summary>
        /// A flag to indicate if the invoice has an Retail Payment option.
        /// </summary>
        [DispId(4)]
        bool HasRetailPayment { get; set; }

        /// <summary>
        /// The instruction for Credit Card Payments.
        /// </summary>
        [DispId(5)]
        string CreditCardInstruction { get; set; }

        /// <summary>
        /// A flag to indicate if the invoice has an Credit Card Payment option.
        /// </summary>
        [DispId(6)]
        bool HasCreditCardPayment { get; set; }
        
        /// <summary>
        /// The instruction for QR Payments.
        /// </summary>
        [DispId(7)]
        string QRInstruction { get; set; }

        /// <summary>
        /// A flag to indicate if the invoice has an QR Payment option.
        /// </summary>
        [DispId(8)]
        bool HasQRPayment { get; set; }

        /// <summary>
        /// The customer code used on the Invoice.
        /// </summary>
        [DispId(9)]
        string CustCode { get; set; }

        /// <summary>
        /// The Document Number used on the Invoice.
        /// </summary>
        [DispId(10)]
        string DocumentNumber { get; set; }

        /// <summary>
        /// The current Unique Reference for this Invoice.
        /// </summary>
        [DispId(11)]
        string UniqueReference { get; set; }

        /// <summary>
        /// The relevant accept/decline message for the invoice.
        /// </summary>
        [DispId(12)]
        string AcceptDeclineText { get; set; }

        /// <summary>
        /// Error Code for this Invoice.
        /// </summary>
        [DispId(13)]
        string ErrorCode { get; }

        /// <summary>
        /// Error message of any errors for this Invoice.
        /// </summary>
        [DispId(14)]
        string Error { get; }
        
        /// <summary>
        /// The Invoice Amount
        /// </summary>
        [DispId(15)]
        double Amount { get; set; }

        /// <summary>
        /// A flag that is used to determine if this is a Budget transaction or not.
        /// </summary>
        [DispId(16)]
        bool Budget { get; set; }

        /// <summary>
        /// The Description of the service.
        /// </summary>
        [DispId(17)]
        string Description { get; set; }

        /// <summary>
        /// The email address of the recipient.
        /// </summary>
        [DispId(18)]
        string Email { get; set; }
        
        /// <summary>
        /// Free-form extra field exposed to COM callers.
        /// </summary>
        [DispId(19)]
        string ExtraField301 { get; set; }
        
        /// <summary>
        /// Free-form extra field exposed to COM callers.
        /// </summary>
        [DispId(20)]
        string ExtraField302 { get; set; }
        
        /// <summary>
        /// Free-form extra field exposed to COM callers.
        /// </summary>
        [DispId(21)]
        string ExtraField303 { get; set; }
        
        /// <summary>
        /// The reference for Invoice EFT Payment info.
        /// </summary>
        [DispId(22)]
        string EFTReference { get; set; }
        
        /// <summary>
        /// The reference for Invoice Credit Card Payment info.
        /// </summary>
        [DispId(23)]
        string CreditCardReference { get; set; }
        
        /// <summary>
        /// The url for Credit Card Payment.
        /// </summary>
        [DispId(24)]
        string CreditCardUrl { get; set; }
        
        /// <summary>
        /// The reference for Invoice QR Payment info.
        /// </summary>
        [DispId(25)]
        string QRReference { get; set; }
        
        /// <summary>
        /// The url for QR Payment.
        /// </summary>
        [DispId(26)]
        string QRUrl { get; set; }
        
        /// <summary>
        /// Number printed under the retail barcode.
        /// </summary>
        [DispId(27)]
        string RetailBarcodeNumber { get; set; }
        
        /// <summary>
        /// Text form of the retail barcode.
        /// </summary>
        [DispId(28)]
        string RetailBarcodeString { get; set; }

        /// <summary>
        /// Hex-encoded form of the retail barcode.
        /// </summary>
        [DispId(29)]
        string RetailBarcodeHexString { get; set; }

        /// <summary>
        /// Read-only through COM; fill it through PopulateBanks.
        /// </summary>
        [DispId(30)]
        NameValue[] EFTBanks { get; }

        /// <summary>
        /// Passed by reference so COM callers can supply the bank list as a SAFEARRAY of NameValue
        /// items.
        /// </summary>
        [DispId(31)]
        void PopulateBanks(ref NameValue[] banks);

        /// <summary>
        /// Support message shown with the invoice.
        /// </summary>
        [DispId(32)]
        string SupportMessage { get; set; }
    }
}
