/*
 * Exposes one COM-callable method that returns a string, through a dual interface with its
 * dispatch identifier fixed.
 */
namespace AccountingReportingLib.Kernal
{
    using System.Runtime.InteropServices;
    
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("E799D0E8-44C4-4C57-AD3C-DA3830EDE541")]
    public interface IUtility
    {
        [DispId(0)]
        string CreateNewGuid();
    }
}
