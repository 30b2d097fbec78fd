/*
 * Stamps invoice payment details onto PDF pages with PDFsharp, prints PDFs by rendering each page
 * to a bitmap with Docnet, password-protects PDFs, and exchanges invoice batches with the NIF
 * service over a WCF client. For a batch, CreateBatchFile builds tab-separated text,
 * BatchFileUpload returns a poll identifier or an error line, and RequestPayNowInvoice is polled
 * until it stops answering "FILE NOT READY"; FillInvoice then copies each result line into the
 * invoice at the same position. LoadStampAndPrintDoc chains stamping into a temporary file with
 * printing. LoadedPdfOwnerPassword is shared state: OpenPdf and the print reader open files with
 * it, and protection writes it as the owner password.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AccountingReportingLib.Kernal.DataLayer;
using Docnet.Core;
using Docnet.Core.Converters;
using Docnet.Core.Models;
using Docnet.Core.Readers;
using MerchantReportingClients;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;
using Reporting.Fonts;
using Resources;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace AccountingReportingLib.Kernal
{
    /// <summary>
    /// COM clients create this class through the fixed GUID; ClassInterfaceType.None exposes only
    /// the members of IAccountingInvoice. Margins and templateHeight are PDF points.
    /// </summary>
    [ComVisible(true)]
    [Guid("5C0C8D9E-7A2B-4F61-9E3D-2B8F4A6C1D07")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AccountingInvoice : IAccountingInvoice
    {
        /// <summary>
        /// The pages that get the payment stamp.
        /// </summary>
        [ComVisible(true)]
        public enum StampType
        {
            /// <summary>
            /// The numbers are fixed because COM clients pass these values as plain integers.
            /// </summary>
            FirstPage = 0,
            LastPage = 1,
            AllPages = 2
        }

        /// <summary>
        /// Every line of the stamp uses this family at 8 points; only bold versus regular changes.
        /// </summary>
        private const string StampFontFamily = "Segoe WP";
        private const float StampFontSize = 8;
        /// <summary>
        /// Docnet renders at three times the page's size in points. An A4 page of 595 by 842 points
        /// becomes a bitmap of 1785 by 2526 pixels.
        /// </summary>
        private const double PrintScale = 3;
        /// <summary>
        /// Pause between polls. ResultNotReady must match the service's pending answer exactly,
        /// because it is compared without trimming.
        /// </summary>
        private const int PollMilliseconds = 500;
        private const string ResultNotReady = "FILE NOT READY";

        public AccountingInvoice()
        {
            // 36 points is half an inch. With these defaults on A4 the band spans x 36 to 559 and
            // y 666 to 806.
            bottomPdfMargin = 36;
            leftPdfMargin = 36;
            rightPdfMargin = 36;
            templateHeight = 140;
        }

        #region Properties

        /// <summary>
        /// Distance from the page's bottom edge up to the band's lower edge.
        /// </summary>
        public int bottomPdfMargin { get; set; }

        public int leftPdfMargin { get; set; }

        public int rightPdfMargin { get; set; }

        public int templateHeight { get; set; }

        /// <summary>
        /// Null or empty means files are opened with no password.
        /// </summary>
        public string LoadedPdfOwnerPassword { get; set; }

        #endregion

        #region PDF

        public void LoadAndStampDoc(Invoice inv, string PdfPath, string PdfSavePath, StampType stampType)
        {
            using (PdfDocument doc = OpenPdf(PdfPath))
            {
                // Created once per document, so both fonts are built once and shared by every
                // stamped page.
                PdfFontFactory fonts = new PdfFontFactory();
                for (int i = 0; i < doc.PageCount; i++)
                {
                    // On a one-page document, FirstPage and LastPage both stamp page 0. A document
                    // with no pages is saved unstamped.
                    if (stampType == StampType.AllPages
                        || (stampType == StampType.FirstPage && i == 0)
                        || (stampType == StampType.LastPage && i == doc.PageCount - 1))
                        StampPage(inv, doc.Pages[i], fonts);
                }
                // PdfSavePath may equal PdfPath, because OpenPdf has already read the whole file
                // into memory.
                doc.Save(PdfSavePath);
            }
        }

        public void LoadAndPassProtectPdfDoc(string path, string pdfPassword, bool AllowPDFCopyContent, bool AllowPDFEditContent, bool AllowPDFPrint)
        {
            using (PdfDocument doc = OpenPdf(path))
            {
                PdfSecuritySettings security = doc.SecuritySettings;
                security.UserPassword = pdfPassword;
                // The owner password is the same property that was used to open the file.
                security.OwnerPassword = LoadedPdfOwnerPassword;
                security.PermitExtractContent = AllowPDFCopyContent;
                security.PermitModifyDocument = AllowPDFEditContent;
                security.PermitPrint = AllowPDFPrint;
                // Saves over the source, so the unprotected version is replaced.
                doc.Save(path);
            }
        }

        public void LoadAndPrintDoc(string PdfPath, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog)
        {
            // Mono fails with no message on an unknown printer name, so it is looked up first.
            if (!PrinterSettings.InstalledPrinters.Cast<string>().Contains(PrinterName))
                throw new ArgumentException("No printer is installed under the name " + PrinterName, "PrinterName");

            // Opened with LoadedPdfOwnerPassword, so a file protected by this class can still be
            // rendered.
            using (IDocReader reader = DocLib.Instance.GetDocReader(PdfPath, LoadedPdfOwnerPassword, new PageDimensions(PrintScale)))
            using (PrintDocument printDoc = new PrintDocument())
            {
                printDoc.DocumentName = Path.GetFileName(PdfPath);
                printDoc.PrinterSettings.PrinterName = PrinterName;
                printDoc.PrinterSettings.Copies = Copies;
                // The status dialog wraps the standard controller, which does the actual printing.
                printDoc.PrintController = showPrintStatusDialog
                    ? (PrintController)new PrintControllerWithStatusDialog(new StandardPrintController())
                    : new StandardPrintController();
                if (showPrintDialog)
                {
                    using (PrintDialog dialog = new PrintDialog())
                    {
                        dialog.Document = printDoc;
                        // Cancelling the dialog returns before Print, so nothing is sent to the
                        // printer.
                        if (dialog.ShowDialog() != DialogResult.OK)
                            return;
                    }
                }

                // Captured by the handler below and advanced once per PrintPage event. Print keeps
                // raising the event while HasMorePages is true, so page 0 through the last page
                // are printed in order.
                int pageIndex = 0;
                printDoc.PrintPage += delegate(object sender, PrintPageEventArgs e)
                {
                    using (Bitmap page = RenderPage(reader, pageIndex++))
                    {
                        // Each page is fitted to the paper keeping its proportions.
                        XRect fit = Utility.ResizeRectangleByWidthRatio(
                            new XRect(e.PageBounds.X, e.PageBounds.Y, e.PageBounds.Width, e.PageBounds.Height),
                            page.Width,
                            page.Height);
                        e.Graphics.DrawImage(page, (float)fit.X, (float)fit.Y, (float)fit.Width, (float)fit.Height);
                    }
                    // With 3 pages, the flag is true after pages 0 and 1 and false after page 2.
                    e.HasMorePages = pageIndex < reader.GetPageCount();
                };
                printDoc.Print();
            }
        }

        /// <summary>
        /// Stamps into a file under the local app folder, prints it and removes it.
        /// </summary>
        public void LoadStampAndPrintDoc(Invoice inv, string PdfPath, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog, StampType stampType)
        {
            // CreateDirectory does nothing if the folder already exists. The GUID name keeps
            // concurrent calls from sharing one temporary file.
            Directory.CreateDirectory(Globals.LocalAppFolder);
            string stampedPath = Path.Combine(Globals.LocalAppFolder, new Utility().CreateNewGuid() + ".pdf");
            try
            {
                LoadAndStampDoc(inv, PdfPath, stampedPath, stampType);
                LoadAndPrintDoc(stampedPath, PrinterName, Copies, showPrintDialog, showPrintStatusDialog);
            }
            finally
            {
                // Runs even when stamping or printing throws, so no stamped copy is left behind.
                File.Delete(stampedPath);
            }
        }

        /// <summary>
        /// Opens the PDF from memory, so the result may be saved over the same path; an already
        /// protected PDF needs LoadedPdfOwnerPassword.
        /// </summary>
        private PdfDocument OpenPdf(string path)
        {
            // Reading all bytes releases the file before saving, which lets a stamped or protected
            // result be written to the same path.
            MemoryStream stream = new MemoryStream(File.ReadAllBytes(path));
            if (string.IsNullOrEmpty(LoadedPdfOwnerPassword))
                return PdfReader.Open(stream, PdfDocumentOpenMode.Modify);
            return PdfReader.Open(stream, LoadedPdfOwnerPassword, PdfDocumentOpenMode.Modify);
        }

        /// <summary>
        /// Docnet returns 4 bytes per pixel in blue-green-red-alpha order, the in-memory layout of
        /// Format32bppArgb. The bytes are therefore copied straight into the locked bitmap, whose
        /// rows hold width times 4 bytes with no padding.
        /// </summary>
        private static Bitmap RenderPage(IDocReader reader, int index)
        {
            using (IPageReader pageReader = reader.GetPageReader(index))
            {
                int width = pageReader.GetPageWidth();
                int height = pageReader.GetPageHeight();
                // Without RenderAnnotations: Docnet's form-fill environment for it leaves pdfium a
                // pointer to memory that Mono frees, and the process crashes.
                byte[] pixels = pageReader.GetImage(new NaiveTransparencyRemover(), RenderFlags.RenderForPrinting);
                // The bitmap is returned to the caller, who disposes it after drawing it on the
                // printed page.
                Bitmap page = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                BitmapData data = page.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
                page.UnlockBits(data);
                return page;
            }
        }

        /// <summary>
        /// Draws the band templateHeight high between the side margins, its lower edge
        /// bottomPdfMargin above the page's bottom: the logo on the left, a block of lines for each
        /// payment option in two columns beside it, and the invoice's messages at the bottom.
        /// </summary>
        private void StampPage(Invoice inv, PdfPage page, PdfFontFactory fonts)
        {
            // PDFsharp measures y downward from the top, so the band's top is page height minus
            // bottom margin minus template height: 842 - 36 - 140 = 666 on A4.
            XRect band = new XRect(
                leftPdfMargin,
                page.Height.Point - bottomPdfMargin - templateHeight,
                page.Width.Point - leftPdfMargin - rightPdfMargin,
                templateHeight);
            XFont bold = fonts.CreateFont(StampFontFamily, StampFontSize, XFontStyle.Bold);
            XFont regular = fonts.CreateFont(StampFontFamily, StampFontSize, XFontStyle.Regular);

            // Blocks are added in the order EFT, retail, card, QR, and the columns are filled in
            // that order. Each block starts with its bold instruction line; AddLine drops empty
            // values, so a block with no values can be empty.
            List<List<StampLine>> blocks = new List<List<StampLine>>();
            if (inv.HasEFTPayment)
            {
                List<StampLine> eft = NewBlock(blocks, inv.EFTInstruction, bold);
                AddLine(eft, "Reference: ", inv.EFTReference, regular, null);
                if (inv.EFTBanks != null)
                    foreach (NameValue bank in inv.EFTBanks)
                        AddLine(eft, bank.Name + ": ", bank.Value, regular, null);
            }
            if (inv.HasRetailPayment)
                AddLine(NewBlock(blocks, inv.RetailInstruction, bold), string.Empty, inv.RetailBarcodeNumber, regular, null);
            if (inv.HasCreditCardPayment)
            {
                List<StampLine> card = NewBlock(blocks, inv.CreditCardInstruction, bold);
                AddLine(card, "Reference: ", inv.CreditCardReference, regular, null);
                AddLine(card, string.Empty, inv.CreditCardUrl, regular, inv.CreditCardUrl);
            }
            if (inv.HasQRPayment)
            {
                List<StampLine> qr = NewBlock(blocks, inv.QRInstruction, bold);
                AddLine(qr, "Reference: ", inv.QRReference, regular, null);
                AddLine(qr, string.Empty, inv.QRUrl, regular, inv.QRUrl);
            }
            // These lines are placed at the bottom of the band, below every column.
            List<StampLine> messages = new List<StampLine>();
            AddLine(messages, string.Empty, inv.AcceptDeclineText, regular, null);
            AddLine(messages, string.Empty, inv.SupportMessage, regular, null);

            using (XGraphics gfx = XGraphics.FromPdfPage(page))
            {
                // The regular font's height spaces every line, bold lines included.
                double lineHeight = regular.GetHeight();
                // One fifth of the band: 523 / 5 = 104.6 points on A4 with the default margins.
                double logoWidth = band.Width / 5;
                using (Bitmap logo = ResourceStrings.GetLogoBitmap())
                using (MemoryStream png = new MemoryStream())
                {
                    logo.Save(png, ImageFormat.Png);
                    // Rewound so that XImage reads the PNG from its first byte.
                    png.Position = 0;
                    using (XImage image = XImage.FromStream(png))
                        gfx.DrawImage(image, Utility.ResizeRectangleByWidthRatio(
                            new XRect(band.X, band.Y, logoWidth, band.Height), logo.Width, logo.Height));
                }

                // On A4, (523 - 104.6) / 2 = 209.2 points per column.
                double columnWidth = (band.Width - logoWidth) / 2;
                // The columns must end above this line, which leaves room for the message lines at
                // the bottom.
                double messagesTop = band.Bottom - messages.Count * lineHeight;
                double x = band.X + logoWidth;
                double y = band.Y;
                foreach (List<StampLine> block in blocks)
                {
                    // A block that does not fit below the last one starts the next column.
                    if (y > band.Y && y + block.Count * lineHeight > messagesTop)
                    {
                        x += columnWidth;
                        y = band.Y;
                    }
                    foreach (StampLine line in block)
                    {
                        DrawLine(gfx, page, line, new XRect(x, y, columnWidth, lineHeight));
                        y += lineHeight;
                    }
                    // Half a line of space separates blocks in the same column.
                    y += lineHeight / 2;
                }
                foreach (StampLine line in messages)
                {
                    // Messages span both columns, from the logo's right edge to the band's right
                    // edge.
                    DrawLine(gfx, page, line, new XRect(band.X + logoWidth, messagesTop, band.Width - logoWidth, lineHeight));
                    messagesTop += lineHeight;
                }
            }
        }

        private static List<StampLine> NewBlock(List<List<StampLine>> blocks, string instruction, XFont font)
        {
            List<StampLine> block = new List<StampLine>();
            AddLine(block, string.Empty, instruction, font, null);
            // The block is added before its lines, and the caller appends to the returned list,
            // which is the same object.
            blocks.Add(block);
            return block;
        }

        /// <summary>
        /// Values the invoice does not have are left out.
        /// </summary>
        private static void AddLine(List<StampLine> lines, string label, string value, XFont font, string url)
        {
            // A label is only written together with a value. A url is passed only for lines that
            // should be clickable.
            if (!string.IsNullOrEmpty(value))
                lines.Add(new StampLine { Text = label + value, Font = font, Url = url });
        }

        private static void DrawLine(XGraphics gfx, PdfPage page, StampLine line, XRect rect)
        {
            gfx.DrawString(line.Text, line.Font, XBrushes.Black, rect, XStringFormats.TopLeft);
            if (line.Url != null)
            {
                // Only the measured text width becomes a link. WorldToDefaultPage turns the
                // top-down drawing coordinates into the page's own space, which the link rectangle
                // needs.
                XRect textRect = new XRect(rect.X, rect.Y, gfx.MeasureString(line.Text, line.Font).Width, rect.Height);
                page.AddWebLink(new PdfRectangle(gfx.Transformer.WorldToDefaultPage(textRect)), line.Url);
            }
        }

        private class StampLine
        {
            public string Text;
            public XFont Font;
            public string Url;
        }

        #endregion

        #region NIF service

        /// <summary>
        /// Sends the batch as a tab-separated file to the NIF service and asks for the result until
        /// it is ready or BatchWaitSec has passed; each result line fills the invoice at its place.
        /// </summary>
        public InvoiceBatch ProcessInvoiceBatch(InvoiceBatch batch, int BatchWaitSec)
        {
            // The normalized BatchID and references are written back to the objects, so the caller
            // sees the values that were sent.
            batch.BatchID = InvoiceBatch.NormalizeText(batch.BatchID);
            // A null invoice list is treated as empty, and only the header line is sent.
            Invoice[] invoices = batch.Invoices ?? new Invoice[0];
            foreach (Invoice inv in invoices)
                inv.UniqueReference = InvoiceBatch.NormalizeText(inv.UniqueReference);

            // A new client is created per call, with the endpoint taken from Globals.
            MerchantReportingClient client = new MerchantReportingClient(new BasicHttpBinding(), new EndpointAddress(Globals.SagePayNIFUrl));
            try
            {
                string answer = client.BatchFileUpload(batch.ServiceKey, CreateBatchFile(batch, invoices));
                // A refused upload ends the call with the batch's error set. Any other answer is
                // the poll identifier.
                if (SetServiceError(batch, answer))
                    return batch;
                batch.PollIdentifier = answer;

                // The clock starts after the upload. The first poll is made at once, so a
                // BatchWaitSec of 0 still asks once. The total wait can exceed BatchWaitSec by one
                // pause and one call.
                Stopwatch waited = Stopwatch.StartNew();
                answer = client.RequestPayNowInvoice(batch.ServiceKey, batch.PollIdentifier);
                while (answer == ResultNotReady && waited.Elapsed.TotalSeconds < BatchWaitSec)
                {
                    Thread.Sleep(PollMilliseconds);
                    answer = client.RequestPayNowInvoice(batch.ServiceKey, batch.PollIdentifier);
                }
                if (answer == ResultNotReady)
                {
                    batch.ErrorCode = "Error-BatchTimeout";
                    batch.Error = "The batch result was not ready within " + BatchWaitSec + " seconds.";
                    return batch;
                }
                if (SetServiceError(batch, answer))
                    return batch;

                // Results are matched to invoices by position, not by reference. Surplus lines are
                // ignored, and invoices without a line keep their previous fields.
                string[] lines = answer.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lines.Length && i < invoices.Length; i++)
                    FillInvoice(invoices[i], lines[i].Split('\t'));
                // Set only when the result was read, not on any error path.
                batch.Processed = true;
            }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException)
            {
                batch.ErrorCode = "Error-ServiceUnreachable";
                batch.Error = ex.Message;
            }
            finally
            {
                // Each call is complete; Abort frees the channel without another exchange.
                client.Abort();
            }
            return batch;
        }

        /// <summary>
        /// Wraps a single invoice in a new batch. Instruction and ProductID stay at their defaults.
        /// A batch-level error is copied onto the invoice, so the caller only needs to look at the
        /// invoice.
        /// </summary>
        public Invoice ProcessInvoice(Invoice inv, string ServiceKey, string VendorID, int BatchWaitSec)
        {
            InvoiceBatch batch = new InvoiceBatch();
            batch.BatchID = new Utility().CreateNewGuid();
            batch.ServiceKey = ServiceKey;
            batch.VendorID = VendorID;
            batch.AddInvoice(inv);
            ProcessInvoiceBatch(batch, BatchWaitSec);
            if (batch.ErrorCode != null)
            {
                inv.ErrorCode = batch.ErrorCode;
                inv.Error = batch.Error;
            }
            return inv;
        }

        /// <summary>
        /// A header line with the batch's fields, then a line for each invoice.
        /// </summary>
        private static string CreateBatchFile(InvoiceBatch batch, Invoice[] invoices)
        {
            StringBuilder file = new StringBuilder();
            // Lines end with '\n' only. Numbers use the invariant culture, so 1250.50 is written
            // as 1250.5 whatever the machine's locale.
            file.Append(string.Join("\t", batch.Instruction, batch.BatchID, batch.VendorID, batch.ProductID.ToString(CultureInfo.InvariantCulture))).Append('\n');
            foreach (Invoice inv in invoices)
                file.Append(string.Join("\t",
                    inv.UniqueReference,
                    inv.CustCode,
                    inv.DocumentNumber,
                    inv.Amount.ToString(CultureInfo.InvariantCulture),
                    inv.Budget ? "1" : "0",
                    inv.Description,
                    inv.Email,
                    inv.ExtraField301,
                    inv.ExtraField302,
                    inv.ExtraField303)).Append('\n');
            return file.ToString();
        }

        /// <summary>
        /// The service answers a refused call with one line: a numeric error code and its text.
        /// </summary>
        private static bool SetServiceError(InvoiceBatch batch, string answer)
        {
            // The whole trimmed answer is split on tabs. "100\tUnknown service key" gives code
            // 100. A GUID poll identifier fails the integer parse, and a result file has more than
            // two fields, so neither counts as an error. A bare "5" gives code 5 with a null
            // Error.
            string[] fields = answer.Trim().Split('\t');
            int code;
            if (fields.Length > 2 || !int.TryParse(fields[0], out code))
                return false;
            batch.ErrorCode = fields[0];
            batch.Error = fields.Length > 1 ? fields[1] : null;
            return true;
        }

        /// <summary>
        /// Fields of a result line: reference, invoice number, error code, error, accept/decline
        /// text, EFT reference, card reference and URL, QR reference and URL, and the retail
        /// barcode's number, text and hex forms.
        /// </summary>
        private static void FillInvoice(Invoice inv, string[] fields)
        {
            // A line with fewer than 13 fields leaves the invoice unchanged. Field 0, the
            // reference, is not checked against the invoice, and fields after the 13th are
            // ignored.
            if (fields.Length < 13)
                return;
            inv.InvoiceID = fields[1];
            inv.ErrorCode = fields[2];
            inv.Error = fields[3];
            inv.AcceptDeclineText = fields[4];
            inv.EFTReference = fields[5];
            inv.CreditCardReference = fields[6];
            inv.CreditCardUrl = fields[7];
            inv.QRReference = fields[8];
            inv.QRUrl = fields[9];
            inv.RetailBarcodeNumber = fields[10];
            inv.RetailBarcodeString = fields[11];
            inv.RetailBarcodeHexString = fields[12];
        }

        #endregion
    }
}
