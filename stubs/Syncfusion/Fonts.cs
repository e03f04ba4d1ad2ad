// Stand-in helper (shared by the Syncfusion and iText stand-ins): maps PDF font families to the Liberation fonts for PDFsharp 6.2.4 on Mono.
using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace StandIns
{
    sealed class LiberationFonts : IFontResolver
    {
        internal static readonly XGraphics Measure;
        internal static void Init() { }

        static LiberationFonts()
        {
            // Once PDFsharp has used fonts (e.g. through the DevExpress stand-in's resolver, which maps to the same fonts), resolvers can no longer be set.
            try
            {
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new LiberationFonts();
                else if (GlobalFontSettings.FallbackFontResolver == null) GlobalFontSettings.FallbackFontResolver = new LiberationFonts();
            }
            catch (InvalidOperationException) { }
            Measure = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
        }

        public FontResolverInfo ResolveTypeface(string family, bool bold, bool italic)
        {
            var f = family.ToLowerInvariant();
            var k = f.Contains("cour") || f.Contains("mono") ? "Mono" : f.Contains("times") || f.Contains("serif") ? "Serif" : "Sans";
            return new FontResolverInfo("Liberation" + k + "-" + (bold ? italic ? "BoldItalic" : "Bold" : italic ? "Italic" : "Regular"));
        }

        public byte[] GetFont(string face) => File.ReadAllBytes(Path.Combine(Environment.GetEnvironmentVariable("RENSATIX_FONTS") ?? "/usr/share/fonts/truetype/liberation", face + ".ttf"));
    }
}
