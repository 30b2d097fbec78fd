/*
 * Exposes a name and value pair of two strings to COM as a dual interface, with a fixed dispatch
 * identifier for each property.
 */
namespace AccountingReportingLib.Kernal.DataLayer
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [GuidAttribute("4322A11C-A3D9-478D-8779-C53BC4BB3A4C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INameValue
    {
        [DispId(0)]
        string Name { get; set; }

        [DispId(1)]
        string Value { get; set; }
    }
}
