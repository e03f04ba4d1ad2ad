// Printable RichTextBox, written from its caller (ImpTransaction.DetailEtPiedFacture.cs): Print draws a range of its text inside a box of the page.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ImpressionRTF
{
    public class ImpressionRTF : RichTextBox
    {
        /// <summary>
        /// Imprime les caractères [debut, fin[ dans le rectangle (haut, bas, gauche, droite) de la page, paragraphe par paragraphe,
        /// avec la police et la couleur du début de chaque paragraphe. Rend l'index du premier caractère non imprimé.
        /// </summary>
        public int Print(int debut, int fin, PrintPageEventArgs e, int haut, int bas, int gauche, int droite)
        {
            string texte = Text;
            fin = Math.Min(fin, texte.Length);
            int i = Math.Max(0, debut);
            float y = haut;
            while (i < fin)
            {
                int j = texte.IndexOf('\n', i);
                if (j < 0 || j > fin) j = fin;
                Select(i, 0);
                Font police = SelectionFont ?? Font;
                string ligne = texte.Substring(i, j - i).TrimEnd('\r');
                SizeF taille = e.Graphics.MeasureString(ligne.Length == 0 ? " " : ligne, police, droite - gauche);
                if (y + taille.Height > bas) break;
                using (SolidBrush pinceau = new SolidBrush(SelectionColor.IsEmpty ? ForeColor : SelectionColor))
                    e.Graphics.DrawString(ligne, police, pinceau, new RectangleF(gauche, y, droite - gauche, taille.Height));
                y += taille.Height;
                i = j + 1;
            }
            return Math.Min(i, fin);
        }
    }
}
