namespace AccountingReportingLib.Kernal.DataLayer
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual COM interface for a batch of invoices sent together; DispIds must stay fixed for
    /// late-bound callers.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("74C7C968-30FD-4951-8F39-6B03BA6BC63B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IInvoiceBatch
    {
        /// <summary>
        /// Appends one invoice to the batch; Invoices is read-only, so adding goes through here.
        /// </summary>
        [DispId(0)]
        void AddInvoice(Invoice invoice);

        /// <summary>
        /// An array of Invoice objects to be processed.
        /// </summary>
        [DispId(1)]
        Invoice[] Invoices { get; }
        /// <summary>
        /// Empties the batch so the same object can be reused for another run.
        /// </summary>
        [DispId(2)]
        void ClearInvoices();

        /// <summary>
        /// The identifier for each individual invoice batch.
        /// </summary>
        [DispId(3)]
        string BatchID { get; set; }

        /// <summary>
        /// Error message of any errors for this batch.
        /// </summary>
        [DispId(4)]
        string Error { get; }

        /// <summary>
        /// Error Code for this batch.
        /// </summary>
        [DispId(5)]
        string ErrorCode { get; }

        /// <summary>
        /// The instruction for this batch.
        /// </summary>
        [DispId(6)]
        string Instruction { get; set; }

        /// <summary>
        /// The batch poll reference.
        /// </summary>
        [DispId(7)]
        string PollIdentifier { get; }

        /// <summary>
        /// The product ID for this batch.
        /// </summary>
        [DispId(8)]
        int ProductID { get; set; }

        /// <summary>
        /// The service key used to identify and authorise each batch instruction.
        /// </summary>
        [DispId(9)]
        string ServiceKey { get; set; }

        /// <summary>
        /// The vendor identifier for this batch.
        /// </summary>
        [DispId(10)]
        string VendorID { get; set; }
    }
}
