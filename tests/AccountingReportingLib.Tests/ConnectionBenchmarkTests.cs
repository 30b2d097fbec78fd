using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using AccountingReportingLib.Kernal;
using Xunit;

namespace AccountingReportingLib.Tests
{
    public class ConnectionBenchmarkTests
    {
        private const int FileSize = 400 * 1024;

        /// <summary>
        /// Port 0 lets the system pick a free port. The probe is stopped so the port can be reused,
        /// including as a port nobody listens on.
        /// </summary>
        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Serves one file on 127.0.0.1 in slices, so the download takes measurable time.
        /// </summary>
        private static string ServeFile(HttpListener listener)
        {
            string url = "http://127.0.0.1:" + FreePort() + "/file/";
            listener.Prefixes.Add(url);
            listener.Start();
            // Answers exactly one request: 20 slices of 20,480 bytes with 10 ms pauses, so at
            // least 200 ms in all.
            Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                context.Response.ContentLength64 = FileSize;
                byte[] slice = new byte[FileSize / 20];
                for (int i = 0; i < 20; i++)
                {
                    context.Response.OutputStream.Write(slice, 0, slice.Length);
                    Thread.Sleep(10);
                }
                context.Response.Close();
            });
            return url;
        }

        [Fact]
        public void DownloadRaisesProgressAndCompletion()
        {
            List<int> progress = new List<int>();
            List<Tuple<double, double>> completions = new List<Tuple<double, double>>();
            ConnectionBenchmark benchmark = new ConnectionBenchmark();
            // Locked because progress may be raised on another thread.
            benchmark.DownloadProgress += (received, total, percentage) => { lock (progress) progress.Add(percentage); };
            benchmark.BenchmarkComplete += (kbs, seconds) => completions.Add(Tuple.Create(kbs, seconds));

            // The listener is disposed when this returns, so the benchmark call has to finish the
            // download before returning.
            using (HttpListener listener = new HttpListener())
                benchmark.StratDownloadBechmark(ServeFile(listener));

            Assert.NotEmpty(progress);
            Assert.Equal(100, progress[progress.Count - 1]);
            Tuple<double, double> result = Assert.Single(completions);
            Assert.True(result.Item1 > 0 && result.Item2 > 0);
            // KB/s x 1024 x seconds gives back the byte count. For example, 409,600 bytes in 0.25
            // s is 1600 KB/s.
            Assert.Equal(FileSize, result.Item1 * 1024 * result.Item2, 3);
        }

        [Fact]
        public void FailedDownloadCompletesWithZeros()
        {
            List<Tuple<double, double>> completions = new List<Tuple<double, double>>();
            ConnectionBenchmark benchmark = new ConnectionBenchmark();
            benchmark.BenchmarkComplete += (kbs, seconds) => completions.Add(Tuple.Create(kbs, seconds));

            // Nothing listens on this port. The failure must come back as one completion of zeros,
            // not as an exception.
            benchmark.StratDownloadBechmark("http://127.0.0.1:" + FreePort() + "/missing");

            Assert.Equal(Tuple.Create(0.0, 0.0), Assert.Single(completions));
        }
    }
}
