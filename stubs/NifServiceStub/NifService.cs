// Stand-in for the NIF web service, which cannot be reached from here. It hosts the two
// operations the library calls, under the same contract name and namespace, and works out every
// answer from what it is sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;

namespace NifServiceStub
{
    [ServiceContract(Name = "INIWS_NIF", Namespace = "http://tempuri.org/")]
    public interface INIWS_NIF
    {
        [OperationContract]
        string BatchFileUpload(string ServiceKey, string File);

        [OperationContract]
        string RequestPayNowInvoice(string serviceKey, string fileToken);
    }

    /// <summary>
    /// Takes a batch file (a header line: instruction, batch ID, vendor ID, product ID; then a line
    /// per invoice: reference, customer code, document number, amount, budget, description, email
    /// and three extra fields, tab-separated) and answers with a file token, or with an error code
    /// and its text. The batch is processed a second later; until then its result is "not ready".
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class NifService : INIWS_NIF
    {
        public const string NotReady = "FILE NOT READY";

        private static readonly TimeSpan ProcessingTime = TimeSpan.FromSeconds(1);

        private readonly HashSet<string> serviceKeys;
        private readonly string payUrl;
        private readonly Dictionary<string, Batch> batches = new Dictionary<string, Batch>();
        private int lastInvoiceNumber = 100000;

        public NifService(string address, IEnumerable<string> serviceKeys)
        {
            this.serviceKeys = new HashSet<string>(serviceKeys);
            payUrl = new Uri(address).GetLeftPart(UriPartial.Authority) + "/pay/";
        }

        public static ServiceHost Start(string address, params string[] serviceKeys)
        {
            ServiceHost host = new ServiceHost(new NifService(address, serviceKeys));
            host.AddServiceEndpoint(typeof(INIWS_NIF), new BasicHttpBinding(), address);
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: NifServiceStub.exe ADDRESS SERVICEKEY [SERVICEKEY ...]");
                Environment.Exit(2);
            }
            Start(args[0], args.Skip(1).ToArray());
            Console.WriteLine("NIF service stand-in listening at " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public string BatchFileUpload(string ServiceKey, string File)
        {
            lock (batches)
            {
                if (!serviceKeys.Contains(ServiceKey ?? string.Empty))
                    return "100\tUnknown service key";
                string[] lines = (File ?? string.Empty).Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
                string fault = FindFault(lines);
                if (fault != null)
                    return "101\tMalformed batch file: " + fault;

                string token = Guid.NewGuid().ToString();
                batches[token] = new Batch { ServiceKey = ServiceKey, Lines = lines, ReadyAt = DateTime.UtcNow + ProcessingTime };
                return token;
            }
        }

        public string RequestPayNowInvoice(string serviceKey, string fileToken)
        {
            lock (batches)
            {
                Batch batch;
                if (!serviceKeys.Contains(serviceKey ?? string.Empty))
                    return "100\tUnknown service key";
                if (fileToken == null || !batches.TryGetValue(fileToken, out batch) || batch.ServiceKey != serviceKey)
                    return "102\tUnknown file token";
                if (DateTime.UtcNow < batch.ReadyAt)
                    return NotReady;
                if (batch.Result == null)
                    batch.Result = Process(batch.Lines);
                return batch.Result;
            }
        }

        private static string FindFault(string[] lines)
        {
            int productId;
            double amount;
            if (lines.Length == 0)
                return "the file is empty";
            string[] header = lines[0].Split('\t');
            if (header.Length != 4 || !int.TryParse(header[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out productId))
                return "line 1 is no header";
            for (int i = 1; i < lines.Length; i++)
            {
                string[] fields = lines[i].Split('\t');
                if (fields.Length != 10 || !double.TryParse(fields[3], NumberStyles.Float, CultureInfo.InvariantCulture, out amount))
                    return "line " + (i + 1) + " is no invoice";
            }
            return null;
        }

        /// <summary>
        /// A result line per invoice, in the file's order: reference, invoice number, error code,
        /// error, accept/decline text, EFT reference, card reference and URL, QR reference and URL,
        /// and the retail barcode's number, text and hex forms.
        /// </summary>
        private string Process(string[] lines)
        {
            StringBuilder result = new StringBuilder();
            foreach (string line in lines.Skip(1))
            {
                string[] fields = line.Split('\t');
                string reference = fields[0];
                double amount = double.Parse(fields[3], CultureInfo.InvariantCulture);
                if (reference.Length == 0)
                    result.Append(Declined(reference, "201", "The invoice has no reference"));
                else if (amount <= 0)
                    result.Append(Declined(reference, "202", "The amount must be more than zero"));
                else
                    result.Append(Accepted(reference, amount));
                result.Append('\n');
            }
            return result.ToString();
        }

        private static string Declined(string reference, string code, string error)
        {
            return string.Join("\t", reference, string.Empty, code, error, "Declined: " + error, "", "", "", "", "", "", "", "");
        }

        private string Accepted(string reference, double amount)
        {
            string number = (++lastInvoiceNumber).ToString(CultureInfo.InvariantCulture);
            string barcode = "9" + number.PadLeft(11, '0');
            barcode += CheckDigit(barcode);
            return string.Join("\t",
                reference,
                number,
                string.Empty,
                string.Empty,
                "Accepted: invoice " + number + " for " + amount.ToString("0.00", CultureInfo.InvariantCulture),
                "EFT" + number,
                "CC" + number,
                payUrl + "card/" + number,
                "QR" + number,
                payUrl + "qr/" + number,
                barcode,
                "*" + barcode + "*",
                string.Concat(barcode.Select(c => ((int)c).ToString("X2"))));
        }

        /// <summary>
        /// The EAN-13 check digit: digits weighted 1 and 3 in turn from the left.
        /// </summary>
        private static int CheckDigit(string digits)
        {
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
                sum += (digits[i] - '0') * (i % 2 == 0 ? 1 : 3);
            return (10 - sum % 10) % 10;
        }

        private class Batch
        {
            public string ServiceKey;
            public string[] Lines;
            public DateTime ReadyAt;
            public string Result;
        }
    }
}
