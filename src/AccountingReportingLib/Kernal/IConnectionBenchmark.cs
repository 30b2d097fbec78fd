/*
 * Exposes one COM-callable method that takes a URL string, through a dual interface with that
 * method's dispatch identifier fixed at zero.
 */
namespace AccountingReportingLib.Kernal
{
    using System.Runtime.InteropServices;

    using AccountingReportingLib.Kernal.DataLayer;

    [ComVisible(true)]
    [GuidAttribute("339B3860-3BBD-4EDC-BAD3-F8D34F6A9238")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConnectionBenchmark
    {
        [DispId(0)]
        void StratDownloadBechmark(string url);
    }
}
