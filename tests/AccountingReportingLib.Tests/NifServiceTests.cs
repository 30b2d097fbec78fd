using System;
using System.Configuration;
using System.ServiceModel;
using AccountingReportingLib.Kernal;
using AccountingReportingLib.Kernal.DataLayer;
using NifServiceStub;
using Xunit;

namespace AccountingReportingLib.Tests
{
    /// <summary>
    /// Batch processing against the NIF service stand-in, hosted at the address the library reads
    /// from its setting.
    /// </summary>
    public class NifServiceTests
    {
        private const string ServiceKey = "key-1";
        /// <summary>
        /// This must be the address the library sends its calls to, or the tests reach nothing.
        /// </summary>
        private static readonly string Address = ConfigurationManager.AppSettings["test-nif-service"];

        private static ServiceHost StartService()
        {
            return NifService.Start(Address, ServiceKey);
        }

        private static Invoice NewInvoice(string reference, double amount)
        {
            return new Invoice { UniqueReference = reference, CustCode = "C001", DocumentNumber = "INV-" + amount, Amount = amount, Description = "Services", Email = "client@example.com" };
        }

        [Fact]
        public void BatchFillsEachInvoiceAsTheServiceAnswered()
        {
            string batchId = new Utility().CreateNewGuid();
            InvoiceBatch batch = new InvoiceBatch { BatchID = batchId, ServiceKey = ServiceKey, VendorID = "V1", Instruction = "PayNowInvoice" };
            Invoice good = NewInvoice(new Utility().CreateNewGuid(), 150.25);
            // The service refuses this invoice with error 202 and empty fields, as asserted below.
            Invoice bad = NewInvoice("REFBAD", 0);
            batch.AddInvoice(good);
            batch.AddInvoice(bad);

            // Disposing the host is safe once the call returns, since ProcessInvoiceBatch polls
            // synchronously.
            using (StartService())
                new AccountingInvoice().ProcessInvoiceBatch(batch, 30);

            Assert.True(batch.Processed);
            Assert.Null(batch.ErrorCode);
            Assert.True(Guid.TryParse(batch.PollIdentifier, out _));
            // Normalization removes the dashes and keeps 19 characters, so 32 hex digits become
            // the first 19.
            Assert.Equal(batchId.Replace("-", string.Empty).Substring(0, 19), batch.BatchID);
            Assert.Equal(19, good.UniqueReference.Length);

            Assert.Matches("^[0-9]+$", good.InvoiceID);
            Assert.Equal(string.Empty, good.ErrorCode);
            Assert.Equal("EFT" + good.InvoiceID, good.EFTReference);
            Assert.Equal("CC" + good.InvoiceID, good.CreditCardReference);
            Assert.EndsWith("/pay/card/" + good.InvoiceID, good.CreditCardUrl);
            Assert.EndsWith("/pay/qr/" + good.InvoiceID, good.QRUrl);
            Assert.Contains("150.25", good.AcceptDeclineText);
            Assert.Equal(13, good.RetailBarcodeNumber.Length);
            Assert.Equal("*" + good.RetailBarcodeNumber + "*", good.RetailBarcodeString);

            Assert.Equal("202", bad.ErrorCode);
            Assert.Equal(string.Empty, bad.InvoiceID);
            Assert.StartsWith("Declined", bad.AcceptDeclineText);
            Assert.Equal(string.Empty, bad.EFTReference);
        }

        [Fact]
        public void ProcessInvoiceSendsOneInvoice()
        {
            Invoice inv = NewInvoice("A1", 99);

            Invoice result;
            using (StartService())
                result = new AccountingInvoice().ProcessInvoice(inv, ServiceKey, "V1", 30);

            Assert.Same(inv, result);
            Assert.Equal(string.Empty, inv.ErrorCode);
            Assert.Equal("EFT" + inv.InvoiceID, inv.EFTReference);
        }

        [Fact]
        public void BatchLevelFailuresGoIntoTheBatchAndTheInvoice()
        {
            Invoice unknownKey = NewInvoice("A2", 10);
            Invoice tooShort = NewInvoice("A3", 10);
            Invoice noService = NewInvoice("A4", 10);
            AccountingInvoice accounting = new AccountingInvoice();

            using (StartService())
            {
                accounting.ProcessInvoice(unknownKey, "unknown-key", "V1", 30);
                // With a wait of 0, the single request is answered not ready, which gives the
                // timeout error.
                accounting.ProcessInvoice(tooShort, ServiceKey, "V1", 0);
            }
            // The host is gone by now, so the call fails to connect, and no result line sets
            // InvoiceID.
            accounting.ProcessInvoice(noService, ServiceKey, "V1", 30);

            Assert.Equal("100", unknownKey.ErrorCode);
            Assert.Equal("Unknown service key", unknownKey.Error);
            Assert.Equal("Error-BatchTimeout", tooShort.ErrorCode);
            Assert.Equal("Error-ServiceUnreachable", noService.ErrorCode);
            Assert.Null(noService.InvoiceID);
        }
    }
}
