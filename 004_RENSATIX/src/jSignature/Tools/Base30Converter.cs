// jSignature base30 reader (format of the jSignature plugin): strokes "x_y_x_y...", each a delta-coded run of base-16 numbers (0-9A-F lead a number, G-V continue it, Z/Y switch the sign).
using System.Collections.Generic;

namespace jSignature.Tools
{
    /// <summary>
    /// Decodes signature text into strokes: GetData drops any header up to the first comma, splits
    /// on underscores and pairs the pieces as x and y runs, and Decompresser turns each run into
    /// absolute coordinates by summing base-16 numbers as deltas.
    /// </summary>
    public class Base30Converter
    {
        /// <summary>
        /// Characters 0-F start a number and each of G-V appends one base-16 digit worth its index
        /// minus 16; anything other than these and Y or Z is ignored.
        /// </summary>
        const string Chiffres = "0123456789ABCDEFGHIJKLMNOPQRSTUV";
        const int Base = 16;

        /// <summary>Renvoie un tableau [trait][0 = x, 1 = y][point].</summary>
        public int[][][] GetData(string data)
        {
            if (string.IsNullOrEmpty(data)) return new int[0][][];
            int virgule = data.IndexOf(',');
            if (virgule >= 0) data = data.Substring(virgule + 1);
            string[] morceaux = data.Split('_');
            // Integer division drops an unpaired last piece.
            int[][][] traits = new int[morceaux.Length / 2][][];
            for (int i = 0; i < traits.Length; i++)
                traits[i] = new int[][] { Decompresser(morceaux[i * 2]), Decompresser(morceaux[i * 2 + 1]) };
            return traits;
        }

        static int[] Decompresser(string trait)
        {
            List<int> valeurs = new List<int>();
            int polarite = 1, precedent = 0, partiel = 0;
            bool enCours = false;
            foreach (char c in trait)
            {
                int idx = Chiffres.IndexOf(c);
                bool debut = c == 'Y' || c == 'Z' || (idx >= 0 && idx < Base);
                if (debut)
                {
                    // Each new start commits the pending number as a delta, using the current
                    // sign, which stays until the next Y or Z: "3G4" gives 3*16+0 = 48, then 48+4
                    // = 52.
                    if (enCours) { precedent += partiel * polarite; valeurs.Add(precedent); }
                    enCours = false; partiel = 0;
                    if (c == 'Z') polarite = -1;
                    else if (c == 'Y') polarite = 1;
                    else { partiel = idx; enCours = true; }
                }
                else if (idx >= Base) partiel = partiel * Base + (idx - Base);
            }
            if (enCours) valeurs.Add(precedent + partiel * polarite);
            return valeurs.ToArray();
        }
    }
}
