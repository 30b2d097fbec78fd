/*
 * Declares two callbacks as a dispatch-only COM interface, so clients receive them by DispId
 * through IDispatch. Numbering starts at 1, not 0.
 */
namespace AccountingReportingLib.Kernal
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [GuidAttribute("C223DAE4-FE9E-40C3-861E-ED5343F1A541")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConnectionBenchmarkCOMEvents
    {
        [DispId(1)]
        void DownloadProgress(double BytesReceived, double TotalBytesToReceive, int ProgressPercentage);

        [DispId(2)]
        void BenchmarkComplete(double Kbs, double TotalSeconds);
    }
}
