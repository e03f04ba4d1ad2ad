// jSignature strokes ([trait][x, y][point]) to SVG markup: one polyline path per stroke, black on transparent.
using System.Globalization;
using System.Text;

namespace jSignature.Tools
{
    /// <summary>
    /// Builds an SVG document from decoded strokes: each stroke with points becomes one path of
    /// move and line commands, and the canvas width and height grow to the largest coordinate plus
    /// 2, never below 1.
    /// </summary>
    public static class SVGConverter
    {
        public static string ToSVG(int[][][] traits)
        {
            int largeur = 1, hauteur = 1;
            StringBuilder chemins = new StringBuilder();
            foreach (int[][] trait in traits)
            {
                int[] x = trait[0], y = trait[1];
                // Points beyond the shorter of the x and y arrays are ignored, and a stroke with
                // no points adds no path.
                int n = System.Math.Min(x.Length, y.Length);
                if (n == 0) continue;
                StringBuilder d = new StringBuilder("M " + x[0] + " " + y[0]);
                for (int i = 0; i < n; i++)
                {
                    if (i > 0) d.Append(" L " + x[i] + " " + y[i]);
                    if (x[i] + 2 > largeur) largeur = x[i] + 2;
                    if (y[i] + 2 > hauteur) hauteur = y[i] + 2;
                }
                // A path with only a move draws nothing, so a short relative line makes a single
                // point show as a dot.
                if (n == 1) d.Append(" l 1 1");
                chemins.Append("<path fill=\"none\" stroke=\"#000000\" stroke-width=\"2\" stroke-linecap=\"round\" stroke-linejoin=\"round\" d=\"" + d + "\"/>");
            }
            return string.Format(CultureInfo.InvariantCulture,
                "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?><svg xmlns=\"http://www.w3.org/2000/svg\" version=\"1.1\" width=\"{0}\" height=\"{1}\">{2}</svg>",
                largeur, hauteur, chemins);
        }
    }
}
