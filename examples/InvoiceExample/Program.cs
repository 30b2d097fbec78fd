// Does the part of the accounting program that loads the library through COM: creates its
// classes, sends a batch of two invoices to the NIF service, stamps each invoice onto its own
// copy of the PDF, prints one and password-protects another.
using System;
using System.IO;
using AccountingReportingLib.Kernal;
using AccountingReportingLib.Kernal.DataLayer;

namespace InvoiceExample
{
    /// <summary>
    /// Console driver for the library: it sends a two-invoice batch, stamps and prints the results,
    /// then protects one file. Exit code 2 means wrong arguments, 1 a batch-level failure and 0
    /// success.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// UserPassword is needed to open the protected copy. OwnerPassword reaches the library
        /// through LoadedPdfOwnerPassword and becomes that copy's owner password.
        /// </summary>
        private const string UserPassword = "invoice";
        private const string OwnerPassword = "accounts";

        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: InvoiceExample.exe INVOICE.pdf PRINTER SERVICEKEY");
                return 2;
            }
            // Made absolute so that the stamped and protected names built from it below land
            // beside the input file, whatever the working directory is.
            string pdf = Path.GetFullPath(args[0]);
            IUtility utility = new Utility();
            AccountingInvoice accounting = new AccountingInvoice();

            // BatchID and Instruction go into the header line of the batch file. ServiceKey is
            // sent with the upload and with every poll.
            InvoiceBatch batch = new InvoiceBatch { BatchID = utility.CreateNewGuid(), ServiceKey = args[2], VendorID = "VENDOR1", Instruction = "PayNowInvoice" };
            batch.AddInvoice(NewInvoice(utility, "INV0001", 1250.50));
            // A zero amount is sent unchanged. A refusal of a single invoice comes back in that
            // invoice's ErrorCode and Error, not in the batch's.
            batch.AddInvoice(NewInvoice(utility, "INV0002", 0));
            // Waits at most about 30 seconds for the result. The call fills this batch and its
            // invoices in place, so its return value is not needed.
            accounting.ProcessInvoiceBatch(batch, 30);
            // ErrorCode is set only for a batch-level failure: a refused upload or poll, a
            // timeout, or an unreachable service.
            if (batch.ErrorCode != null)
            {
                Console.WriteLine("Batch " + batch.BatchID + " failed: " + batch.ErrorCode + " " + batch.Error);
                return 1;
            }

            Console.WriteLine("Batch " + batch.BatchID + " processed, poll identifier " + batch.PollIdentifier);
            foreach (Invoice inv in batch.Invoices)
            {
                Console.WriteLine(inv.DocumentNumber + " (" + inv.UniqueReference + "): invoice " + inv.InvoiceID + ", error " + inv.ErrorCode + " " + inv.Error);
                Console.WriteLine("  " + inv.AcceptDeclineText);
                Console.WriteLine("  EFT " + inv.EFTReference + ", card " + inv.CreditCardReference + " " + inv.CreditCardUrl);
                Console.WriteLine("  QR " + inv.QRReference + " " + inv.QRUrl + ", retail " + inv.RetailBarcodeNumber);
                // For example, C:\docs\bill.pdf gives C:\docs\bill-INV0001.pdf. Each invoice
                // stamps the unchanged input into its own file.
                string stamped = Path.ChangeExtension(pdf, null) + "-" + inv.DocumentNumber + ".pdf";
                accounting.LoadAndStampDoc(inv, pdf, stamped, AccountingInvoice.StampType.LastPage);
                Console.WriteLine("  stamped: " + stamped);
            }

            // INV0001, the first invoice added. LoadStampAndPrintDoc stamps it again into a
            // temporary file, prints one copy with no dialogs, and deletes that file.
            Invoice first = batch.Invoices[0];
            accounting.LoadStampAndPrintDoc(first, pdf, args[1], 1, false, false, AccountingInvoice.StampType.LastPage);
            Console.WriteLine("Sent " + first.DocumentNumber + " to printer " + args[1]);

            string protectedCopy = Path.ChangeExtension(pdf, null) + "-" + first.DocumentNumber + "-protected.pdf";
            // Protection saves over its input, so it works on a copy of the stamped file from the
            // loop. The overwrite flag lets a rerun replace an earlier copy.
            File.Copy(Path.ChangeExtension(pdf, null) + "-" + first.DocumentNumber + ".pdf", protectedCopy, true);
            // Set only after stamping and printing, because from now on every PDF this object
            // loads is opened with this password.
            accounting.LoadedPdfOwnerPassword = OwnerPassword;
            accounting.LoadAndPassProtectPdfDoc(protectedCopy, UserPassword, false, false, true);
            Console.WriteLine("Protected: " + protectedCopy + " (password " + UserPassword + ")");
            return 0;
        }

        /// <summary>
        /// All three payment options are switched on and retail is left unset, so the stamp gets no
        /// retail block. The two invoices differ only in document number, amount and reference.
        /// </summary>
        private static Invoice NewInvoice(IUtility utility, string documentNumber, double amount)
        {
            Invoice inv = new Invoice
            {
                UniqueReference = utility.CreateNewGuid(),
                CustCode = "CUST01",
                DocumentNumber = documentNumber,
                Amount = amount,
                Description = "Monthly services",
                Email = "accounts@example.com",
                HasEFTPayment = true,
                EFTInstruction = "Pay by EFT into one of these accounts",
                HasCreditCardPayment = true,
                CreditCardInstruction = "Pay by card online",
                HasQRPayment = true,
                QRInstruction = "Scan or open to pay",
                SupportMessage = "Questions about this invoice? accounts@example.com"
            };
            // Each pair is a bank name and its account text, handed to PopulateBanks by reference.
            NameValue[] banks = { new NameValue("First Bank", "Account 62001234567, branch 250655"), new NameValue("Second Bank", "Account 4071234567, branch 632005") };
            inv.PopulateBanks(ref banks);
            return inv;
        }
    }
}
