/*
 * Creates PDFsharp fonts whose style keeps only its bold and italic bits. On the first
 * construction in the process, it also installs an RLFontResolver as PDFsharp's global font
 * resolver.
 */
using System;
using AccountingReportingLib.Kernal;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace Reporting.Fonts
{
    internal class PdfFontFactory
    {
        #region Variables

        private RLFontResolver fontResolver;

        #endregion

        /// <summary>
        /// PDFsharp takes one resolver for the whole process, so only the first factory registers
        /// its own.
        /// </summary>
        internal PdfFontFactory()
        {
            fontResolver = new RLFontResolver();
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = fontResolver;
        }

        #region Services

        internal XFont CreateFont(
            string familyName,
            float emSize,
            XFontStyle style)
        {
            return new XFont(familyName, emSize, NormalizeStyle(style));
        }

        private XFontStyle NormalizeStyle(XFontStyle style)
        {
            // Masks off every flag except bold and italic, then round-trips the value through its
            // enum name. Bold|Underline becomes "Bold" and parses back to Bold, while no bits
            // gives "Regular".
            return ParseStyle((style & XFontStyle.BoldItalic).ToString());
        }

        private XFontStyle ParseStyle(string styleName)
        {
            XFontStyle style = XFontStyle.Regular;
            if (!string.IsNullOrEmpty(styleName))
                Enum.TryParse(styleName, true, out style);
            return style;
        }

        #endregion

    }
}
