/*
 * Declares the COM-visible contract for PDF margin and template settings and for operations that
 * take Invoice or InvoiceBatch objects. It is a dual interface, so script clients can call it by
 * DispId and compiled clients through the vtable.
 */
namespace AccountingReportingLib.Kernal
{
    using System.Runtime.InteropServices;

    using AccountingReportingLib.Kernal.DataLayer;

    [ComVisible(true)]
    [GuidAttribute("21E71EEA-45FD-419C-A4C3-45AB6134C901")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAccountingInvoice
    {
        /// <summary>
        /// DispIds here run from 0 to 10 with no gaps. Renumbering or reusing one breaks late-bound
        /// clients that hold the old identifier.
        /// </summary>
        [DispId(0)]
        int bottomPdfMargin
        {
            get;
            set;
        }

        [DispId(1)]
        int leftPdfMargin
        {
            get;
            set;
        }

        [DispId(2)]
        int rightPdfMargin
        {
            get;
            set;
        }

        [DispId(3)]
        int templateHeight
        {
            get;
            set;
        }

        [DispId(4)]
        string LoadedPdfOwnerPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Copies is a 16-bit short, so a COM caller can pass at most 32767.
        /// </summary>
        [DispId(5)]
        void LoadAndPrintDoc(string PdfPath, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog);

        /// <summary>
        /// StampType is nested inside the AccountingInvoice class, so COM callers reach it through
        /// that class's exported type information.
        /// </summary>
        [DispId(6)]
        void LoadAndStampDoc(Invoice inv, string PdfPath, string PdfSavePath, AccountingInvoice.StampType stampType);

        [DispId(7)]
        void LoadStampAndPrintDoc(Invoice inv, string PdfPath, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog, AccountingInvoice.StampType stampType);

        [DispId(8)]
        void LoadAndPassProtectPdfDoc(string path, string pdfPassword, bool AllowPDFCopyContent, bool AllowPDFEditContent, bool AllowPDFPrint);

        [DispId(9)]
        InvoiceBatch ProcessInvoiceBatch(InvoiceBatch batch, int BatchWaitSec);
    
        [DispId(10)]
        Invoice ProcessInvoice(Invoice inv, string ServiceKey, string VendorID, int BatchWaitSec);
    }
}
