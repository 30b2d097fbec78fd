using PdfSharp.Fonts;
using PdfSharp.WPFonts;

namespace AccountingReportingLib.Kernal
{
    /// <summary>
    /// Hands PDFsharp the Segoe WP faces that its own package carries, so the stamp's text can be
    /// drawn where PDFsharp finds no system fonts by itself (as on Linux). Every family the stamp
    /// asks for resolves to them; italic is simulated.
    /// </summary>
    internal class RLFontResolver : IFontResolver
    {
        private const string RegularFace = "SegoeWP";
        private const string BoldFace = "SegoeWP-Bold";

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            return new FontResolverInfo(bold ? BoldFace : RegularFace, false, italic);
        }

        public byte[] GetFont(string faceName)
        {
            return faceName == BoldFace ? FontDataHelper.SegoeWPBold : FontDataHelper.SegoeWP;
        }
    }
}
