using System;
using System.Runtime.InteropServices;

namespace AccountingReportingLib.Kernal
{
    [ComVisible(false)]
    public delegate void DownloadProgressEventHandler(double BytesReceived, double TotalBytesToReceive, int ProgressPercentage);

    [ComVisible(false)]
    public delegate void BenchmarkCompleteEventHandler(double Kbs, double TotalSeconds);

    /// <summary>
    /// COM clients create this class through the fixed GUID and sink its events through
    /// IConnectionBenchmarkCOMEvents; ClassInterfaceType.None exposes only IConnectionBenchmark.
    /// </summary>
    [ComVisible(true)]
    [Guid("9F4B2C61-3E7A-4D58-A1B0-6C2E8D4F7A93")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IConnectionBenchmarkCOMEvents))]
    public class ConnectionBenchmark : IConnectionBenchmark
    {
        public event DownloadProgressEventHandler DownloadProgress;

        public event BenchmarkCompleteEventHandler BenchmarkComplete;

        /// <summary>
        /// Downloads url, raising DownloadProgress on the way and BenchmarkComplete with the rate
        /// in kilobytes per second and the seconds taken; a failed download gives 0, 0.
        /// </summary>
        public void StratDownloadBechmark(string url)
        {
            Tuple<double, double> result = Utility.CheckInternetSpeed(
                url,
                delegate(long received, long total, int percentage)
                {
                    DownloadProgressEventHandler progress = DownloadProgress;
                    if (progress != null)
                        progress(received, total, percentage);
                });

            BenchmarkCompleteEventHandler complete = BenchmarkComplete;
            if (complete == null)
                return;
            if (result == null)
                complete(0, 0);
            else
                complete(result.Item1 / 1024, result.Item2 / result.Item1);
        }
    }
}
