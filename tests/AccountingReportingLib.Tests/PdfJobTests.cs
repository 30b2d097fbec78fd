using System;
using System.IO;
using System.Linq;
using System.Threading;
using AccountingReportingLib.Kernal;
using AccountingReportingLib.Kernal.DataLayer;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace AccountingReportingLib.Tests
{
    /// <summary>
    /// Stamping, protecting and printing through AccountingInvoice; printing goes to the CUPS
    /// queue PDF, whose cups-pdf backend writes each job into $HOME/PDF.
    /// </summary>
    public class PdfJobTests
    {
        private const string Printer = "PDF";
        private static readonly string PrintedFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public PdfJobTests()
        {
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// The pages are blank, so any text found on them came from the stamp.
        /// </summary>
        private string MakePdf(int pages)
        {
            string path = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".pdf");
            using (PdfDocument doc = new PdfDocument())
            {
                for (int i = 0; i < pages; i++)
                    doc.AddPage();
                doc.Save(path);
            }
            return path;
        }

        /// <summary>
        /// References are set directly, so stamping needs no service.
        /// </summary>
        private static Invoice MakeInvoice()
        {
            Invoice inv = new Invoice
            {
                HasEFTPayment = true,
                EFTInstruction = "Pay by EFT",
                EFTReference = "EFT100001",
                HasCreditCardPayment = true,
                CreditCardInstruction = "Pay by card",
                CreditCardReference = "CC100001",
                CreditCardUrl = "http://127.0.0.1/pay/card/100001",
                AcceptDeclineText = "Accepted: invoice 100001"
            };
            NameValue[] banks = { new NameValue("First Bank", "123456") };
            inv.PopulateBanks(ref banks);
            return inv;
        }

        private static IDocReader Read(string path, string password = null)
        {
            // Scale 1.0 makes page sizes and character boxes come out in points, matching the
            // margins asserted below.
            return DocLib.Instance.GetDocReader(path, password, new PageDimensions(1.0));
        }

        private static string PageText(IDocReader reader, int page)
        {
            using (IPageReader pageReader = reader.GetPageReader(page))
                return pageReader.GetText();
        }

        private static string LinkOf(PdfPage page)
        {
            // Reads the URI action of the first annotation. The result is null when the page has
            // none.
            return page.Annotations.Count == 0 ? null : page.Annotations[0].Elements.GetDictionary("/A").Elements.GetString("/URI");
        }

        [Fact]
        public void StampDrawsThePaymentDetailsInsideTheBandOnTheChosenPages()
        {
            string source = MakePdf(2);
            string last = Path.Combine(folder, "last.pdf");
            string all = Path.Combine(folder, "all.pdf");
            // With these margins, all text must lie between x 50 and width - 40, and between y
            // height - 150 and height - 30.
            AccountingInvoice accounting = new AccountingInvoice { leftPdfMargin = 50, rightPdfMargin = 40, bottomPdfMargin = 30, templateHeight = 120 };

            accounting.LoadAndStampDoc(MakeInvoice(), source, last, AccountingInvoice.StampType.LastPage);
            accounting.LoadAndStampDoc(MakeInvoice(), source, all, AccountingInvoice.StampType.AllPages);

            using (IDocReader reader = Read(last))
            {
                // With LastPage, the first page must stay empty.
                Assert.Equal(string.Empty, PageText(reader, 0).Trim());
                string text = PageText(reader, 1);
                Assert.Contains("Reference: EFT100001", text);
                Assert.Contains("First Bank: 123456", text);
                Assert.Contains("Accepted: invoice 100001", text);
                using (IPageReader page = reader.GetPageReader(1))
                {
                    double width = page.GetPageWidth(), height = page.GetPageHeight();
                    Assert.All(page.GetCharacters().Where(c => !char.IsWhiteSpace(c.Char)), c =>
                    {
                        Assert.InRange(c.Box.Left, 50, width - 40);
                        Assert.InRange(c.Box.Right, 50, width - 40);
                        Assert.InRange(c.Box.Top, height - 30 - 120, height - 30);
                        Assert.InRange(c.Box.Bottom, height - 30 - 120, height - 30);
                    });
                }
            }
            // Import mode is enough to read the annotations.
            using (PdfDocument doc = PdfReader.Open(last, PdfDocumentOpenMode.Import))
            {
                Assert.Null(LinkOf(doc.Pages[0]));
                Assert.Equal("http://127.0.0.1/pay/card/100001", LinkOf(doc.Pages[1]));
            }
            using (IDocReader reader = Read(all))
            {
                Assert.Contains("EFT100001", PageText(reader, 0));
                Assert.Contains("EFT100001", PageText(reader, 1));
            }
        }

        [Fact]
        public void ProtectedPdfOpensOnlyWithAPasswordAndCarriesThePermissions()
        {
            string path = MakePdf(1);
            // Becomes the owner password when protecting, and is used again below to reopen the
            // file.
            AccountingInvoice accounting = new AccountingInvoice { LoadedPdfOwnerPassword = "owner" };

            accounting.LoadAndPassProtectPdfDoc(path, "secret", false, false, true);

            // The user password is now required, so opening without it must fail.
            Assert.ThrowsAny<Exception>(() => PdfReader.Open(path, PdfDocumentOpenMode.Import));
            using (IDocReader reader = Read(path, "secret"))
                Assert.Equal(1, reader.GetPageCount());
            // Opening with the owner password gives access to the permission flags that were
            // stored.
            using (PdfDocument doc = PdfReader.Open(path, "owner", PdfDocumentOpenMode.Modify))
            {
                Assert.True(doc.SecuritySettings.PermitPrint);
                Assert.False(doc.SecuritySettings.PermitExtractContent);
                Assert.False(doc.SecuritySettings.PermitModifyDocument);
            }

            // The library opens it again with the owner password, and not without it.
            string stamped = Path.Combine(folder, "stamped.pdf");
            accounting.LoadAndStampDoc(MakeInvoice(), path, stamped, AccountingInvoice.StampType.FirstPage);
            // The stamped output is read back with the user password.
            using (IDocReader reader = Read(stamped, "secret"))
                Assert.Contains("EFT100001", PageText(reader, 0));
            // A new instance has no owner password, so it cannot open the file.
            Assert.ThrowsAny<Exception>(() => new AccountingInvoice().LoadAndStampDoc(MakeInvoice(), path, stamped, AccountingInvoice.StampType.FirstPage));
        }

        [Fact]
        public void PrintAndStampAndPrintArriveWithEveryPageAndCopy()
        {
            string source = MakePdf(2);
            AccountingInvoice accounting = new AccountingInvoice();
            Directory.CreateDirectory(Globals.LocalAppFolder);
            // Files already in the folder are recorded, so the check below only shows that this
            // call left nothing behind.
            string[] leftOver = Directory.GetFiles(Globals.LocalAppFolder, "*.pdf");

            string[] before = PrintedFiles();
            accounting.LoadAndPrintDoc(source, Printer, 2, false, false);
            // 2 copies of 2 pages arrive as one file of 4 pages.
            Assert.Equal(4, WaitForPrintedPages(before));

            before = PrintedFiles();
            accounting.LoadStampAndPrintDoc(MakeInvoice(), source, Printer, 1, false, false, AccountingInvoice.StampType.LastPage);
            Assert.Equal(2, WaitForPrintedPages(before));
            Assert.Equal(leftOver, Directory.GetFiles(Globals.LocalAppFolder, "*.pdf"));

            // The printer name is checked before anything is rendered.
            Assert.Throws<ArgumentException>(() => accounting.LoadAndPrintDoc(source, "NoSuchPrinter", 1, false, false));
        }

        [Fact]
        public void PopulateBanksRefusesAnEmptyListAndKeepsTheBanks()
        {
            Invoice inv = MakeInvoice();
            NameValue[] none = new NameValue[0];

            // An empty array throws, and the banks set earlier remain.
            Assert.Throws<ArgumentNullException>(() => inv.PopulateBanks(ref none));
            Assert.Equal("First Bank", inv.EFTBanks.Single().Name);
        }

        private static string[] PrintedFiles()
        {
            return Directory.Exists(PrintedFolder) ? Directory.GetFiles(PrintedFolder, "*.pdf") : new string[0];
        }

        /// <summary>
        /// The page count of the file the printer adds, once it can be read.
        /// </summary>
        private static int WaitForPrintedPages(string[] before)
        {
            // Waits up to 120 x 500 ms, which is 60 s.
            for (int i = 0; i < 120; i++)
            {
                Thread.Sleep(500);
                string printed = PrintedFiles().Except(before).FirstOrDefault();
                if (printed == null)
                    continue;
                // A read failure means the file is still being written, so it is tried again on
                // the next pass.
                try
                {
                    using (IDocReader reader = Read(printed))
                        return reader.GetPageCount();
                }
                catch (Exception)
                {
                }
            }
            throw new TimeoutException("Nothing arrived in " + PrintedFolder);
        }
    }
}
