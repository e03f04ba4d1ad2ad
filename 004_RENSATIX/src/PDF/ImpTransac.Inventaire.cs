/*
 * Draws inventory reports onto PDF pages with Syncfusion graphics. One report is a count listing
 * of products with blank underlined spans. The other is a difference report with a header, on-hand
 * versus actual quantities per product, their value, and closing totals. Both listing methods
 * share the compteur index and the hasMorePage flag with the rest of the class. Each call draws
 * rows from compteur onward, advances compteur, and sets hasMorePage when the page is full, so a
 * later call on a new page resumes at the next row.
 */
using System;
using System.Linq;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using RENSATIX.PDF;
using System.Windows.Forms;
using RENSATIX.Properties;
using Syncfusion.Pdf.Grid;
using System.Drawing;
using MoreLinq;

namespace RENSATIX.PDF
{
    internal partial class ImpTransac
    {
        #region Listing de rangements d'inventaire
        /// <summary>
        /// Draws rows of lstPriseInventaire starting at index compteur until the page fills or the
        /// list ends; it does not reset compteur, so repeated calls walk through the list page by
        /// page.
        /// </summary>
        private void LstDetailPriseInventaire(PdfPage page)
        {
            PdfGraphics g = page.Graphics;
            PdfStandardFont fonte = new PdfStandardFont(PdfFontFamily.Helvetica, 8f);
            PdfSolidBrush brush = new PdfSolidBrush(System.Drawing.Color.Black), brushItem = new PdfSolidBrush(Color.LightGray);
            PdfPen pen = new PdfPen(System.Drawing.Color.Black);
            PdfStringFormat formatRD = new PdfStringFormat() { Alignment = PdfTextAlignment.Right };
            // Rows start 100 points down, leaving room above for a page header.
            float y = 100f;
            // The loop only runs while hasMorePage is false, so the flag must be false on entry or
            // nothing is drawn.
            while (hasMorePage == false)
            {
                if (compteur < lstPriseInventaire.Count)
                {
                    frmRapportInventaire.PriseInventaire pi = lstPriseInventaire[compteur];
                    // y2 keeps the top of the current row while y is pushed down for any extra
                    // description lines.
                    float y2 = y;
                    string desc = Langue.IsAnglais() ? pi.DescriptionAn : pi.DescriptionFr;
                    RectangleF descrizione = new RectangleF(110, y2, 190, fonte.Height);
                    SizeF desresult = fonte.MeasureString(desc);
                    // Estimates how many lines the description needs in its 190-point box from its
                    // single-line width. Example: a measured width of 420 gives 230, then 40, so
                    // two extra lines; the box becomes three lines tall and y moves down two lines
                    // here plus one after the row.
                    while (desresult.Width > 190)
                    {
                        descrizione.Height += fonte.Height;
                        desresult.Width -= 190;
                        y += fonte.Height;
                    }
                    // Shades rows at odd indexes (1, 3, 5…) across the full width, using the
                    // wrapped height so the band covers every description line.
                    if (compteur % 2 > 0)
                        g.DrawRectangle(brushItem, new RectangleF(0, y2, page.Size.Width, descrizione.Height));
                    g.DrawString(pi.Produit, fonte, brush, new RectangleF(2, y2, 108, fonte.Height));
                    g.DrawString(desc, fonte, brush, descrizione);
                    if (Langue.IsAnglais())
                        g.DrawString(pi.DescriptionAnCat, fonte, brush, new RectangleF(300, y2, 100, fonte.Height));
                    else
                        g.DrawString(pi.DescriptionFrCat, fonte, brush, new RectangleF(300, y2, 100, fonte.Height));
                    g.DrawString(pi.Localisation, fonte, brush, new RectangleF(400, y2, 80, fonte.Height));
                    // The quantity is right-aligned in a box ending at x = 510, just left of the
                    // unit drawn at 515.
                    g.DrawString(Methodes.DecimalToString(pi.Quantite), fonte, brush, new RectangleF(430, y2, 80, fonte.Height), formatRD);
                    g.DrawString(pi.UM, fonte, brush, new RectangleF(515, y2, 20, fonte.Height));
                    g.DrawString(pi.Succursale, fonte, brush, new RectangleF(710, y2, 300, fonte.Height));
                    // Underlines two empty spans to the right of the unit; nothing is written in
                    // them.
                    g.DrawLine(pen, 535, y2 + fonte.Height, 595, y2 + fonte.Height);
                    g.DrawLine(pen, 600, y2 + fonte.Height, 700, y2 + fonte.Height);
                    compteur++;
                    y += fonte.Height;
                    //verification si a terminer la page
                    if (y >=  page.Size.Height- 40f && compteur < lstPriseInventaire.Count)
                        hasMorePage = true;
                }
                else
                    break;
            }
        }
        #endregion
        #region Listing des ecart d'inventaire
        /// <summary>
        /// Draws the difference report header: centred title, page number and print date, beginning
        /// date, then a steel-blue column band from y = 65 to 95 that the rows below y = 100 sit
        /// under.
        /// </summary>
        private void EnteteEcartInventaire(PdfPage page, DateTime debut)
        {
            PdfGraphics g = page.Graphics;
            // Font
            PdfStandardFont fonteTitre = new PdfStandardFont(PdfFontFamily.Helvetica, 16f);
            PdfStandardFont fonte = new PdfStandardFont(PdfFontFamily.Helvetica, 10f);
            PdfStandardFont fonteItem = new PdfStandardFont(PdfFontFamily.Helvetica, 9f);
            PdfStandardFont fonteItemN = new PdfStandardFont(PdfFontFamily.Helvetica, 9f, PdfFontStyle.Italic);
            PdfSolidBrush brush = new PdfSolidBrush(System.Drawing.Color.Black),
                    brushTitre = new PdfSolidBrush(System.Drawing.Color.SteelBlue),
                    brushBlanc = new PdfSolidBrush(Color.White);
            // String format
            PdfStringFormat formatC = new PdfStringFormat() { Alignment = PdfTextAlignment.Center };
            PdfStringFormat formatRD = new PdfStringFormat() { Alignment = PdfTextAlignment.Right };
            // Titre
            if (Langue.IsAnglais())
                g.DrawString("Inventory difference".ToUpper(), fonteTitre, brush, new RectangleF(0, 10, page.Size.Width, fonteTitre.Height), formatC);
            else
                g.DrawString("Écart de l'inventaire".ToUpper(), fonteTitre, brush, new RectangleF(0, 10, page.Size.Width, fonteTitre.Height), formatC);
            // this.page is the class field holding the page number, not the PdfPage parameter; the
            // line is placed using the 10-point font height although drawn in the italic font.
            g.DrawString("Page : " + this.page, fonteItemN, brush, new RectangleF(10, 40 + fonte.Height, 60, fonteItemN.Height));
            if (Langue.IsAnglais())
            {
                g.DrawString("Printed : " + DateTime.Now.ToLongDateString(), fonteItemN, brush, new RectangleF(80, 40 + fonte.Height, 200, fonteItemN.Height));
            }
            else
            {
                g.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), fonteItemN, brush, new RectangleF(80, 40 + fonte.Height, 200, fonteItemN.Height));
            }
            string dDeb = string.Empty;
            if (Langue.IsAnglais())
                dDeb = "Beginning date " + debut.ToLongDateString();
            else
                dDeb = "Date de début " + debut.ToLongDateString();
            if (!string.IsNullOrWhiteSpace(dDeb))
                g.DrawString(dDeb, fonte, brush, new RectangleF(0, 40, page.Size.Width, fonte.Height), formatC);
            // Titre des colonnes de listing
            g.DrawRectangle(brushTitre, new RectangleF(0, 65, page.Size.Width, 30)); // Rectangle de point de depart
            // Each column title is printed twice, French on the top line and English below,
            // whatever the current language.
            g.DrawString("PRODUIT/STOCK", fonteItem, brushBlanc, new RectangleF(2, 70, 100, fonteItem.Height));
            g.DrawString("PRODUCT/STOCK", fonteItem, brushBlanc, new RectangleF(2, 70 + fonteItem.Height, 100, fonteItem.Height));
            g.DrawString("DESCRIPTION", fonteItem, brushBlanc, new RectangleF(110, 70, 200, fonteItem.Height));
            g.DrawString("CATÉGORIE", fonteItem, brushBlanc, new RectangleF(300, 70, 200, fonteItem.Height));
            g.DrawString("CATEGORY", fonteItem, brushBlanc, new RectangleF(300, 70 + fonteItem.Height, 200, fonteItem.Height));
            g.DrawString("QTÉ EN MAIN", fonteItem, brushBlanc, new RectangleF(415, 70, 200, fonteItem.Height));
            g.DrawString("QTY ON HAND", fonteItem, brushBlanc, new RectangleF(415, 70 + fonteItem.Height, 200, fonteItem.Height));
            g.DrawString("QTÉ RÉELLE", fonteItem, brushBlanc, new RectangleF(495, 70, 200, fonteItem.Height));
            g.DrawString("ACTUAL QTY", fonteItem, brushBlanc, new RectangleF(495, 70 + fonteItem.Height, 200, fonteItem.Height));
            g.DrawString("ÉCART (QTÉ)", fonteItem, brushBlanc, new RectangleF(575, 70, 200, fonteItem.Height));
            g.DrawString("DIFF. (QTY)", fonteItem, brushBlanc, new RectangleF(575, 70 + fonteItem.Height, 200, fonteItem.Height));
            g.DrawString("ÉCART ($)", fonteItem, brushBlanc, new RectangleF(650, 70, 200, fonteItem.Height));
            g.DrawString("DIFF. ($)", fonteItem, brushBlanc, new RectangleF(650, 70 + fonteItem.Height, 200, fonteItem.Height));
            g.DrawString("SUCCURSALE", fonteItem, brushBlanc, new RectangleF(710, 70, 200, fonteItem.Height));
            g.DrawString("BRANCH", fonteItem, brushBlanc, new RectangleF(710, 70 + fonteItem.Height, 200, fonteItem.Height));
        }
        /// <summary>
        /// Draws rows of lstEcartInventaire from compteur, then the grand total and one total per
        /// unit of measure, in the same page-by-page way as the count listing.
        /// </summary>
        private void LstDetailEcartInventaire(PdfPage page)
        {
            #region Initialisation
            PdfGraphics g = page.Graphics;
            PdfStandardFont fonte = new PdfStandardFont(PdfFontFamily.Helvetica, 8f),
                fonteBold = new PdfStandardFont(PdfFontFamily.Helvetica, 8f, PdfFontStyle.Bold);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black), brushItems = new PdfSolidBrush(Color.LightGray);
            PdfPen pen = new PdfPen(Color.Black);
            PdfStringFormat formatRD = new PdfStringFormat() { Alignment = PdfTextAlignment.Right };
            float y = 100f;
            #endregion
            while (hasMorePage == false)
            {
                if (compteur < lstEcartInventaire.Count)
                {
                    frmRapportInventaire.EcartInventaire pi = lstEcartInventaire[compteur];
                    float y2 = y;
                    string desc = Langue.IsAnglais() ? pi.DescriptionAn : pi.DescriptionFr;
                    RectangleF descrizione = new RectangleF(110, y2, 190, fonte.Height);
                    SizeF desresult = fonte.MeasureString(desc);
                    // Same wrap estimate as the count listing: every 190 points of measured width
                    // beyond the first adds a line to the description box and to y.
                    while (desresult.Width > 190)
                    {
                        descrizione.Height += fonte.Height;
                        desresult.Width -= 190;
                        y += fonte.Height;
                    }
                    if (compteur % 2 > 0)
                        g.DrawRectangle(brushItems, new RectangleF(0, y2, page.Size.Width, descrizione.Height));
                    g.DrawString(pi.Produit, fonte, brush, new RectangleF(2, y2, 108, fonte.Height));
                    g.DrawString(desc, fonte, brush, descrizione);
                    if (Langue.IsAnglais())
                        g.DrawString(pi.DescriptionAnCat, fonte, brush, new RectangleF(300, y2, 100, fonte.Height));
                    else
                        g.DrawString(pi.DescriptionFrCat, fonte, brush, new RectangleF(300, y2, 100, fonte.Height));
                    g.DrawString(Methodes.DecimalToString(pi.QteAvant), fonte, brush, new RectangleF(395, y2, 65, fonte.Height), formatRD);
                    g.DrawString(pi.UM, fonte, brush, new RectangleF(465, y2, 20, fonte.Height));
                    g.DrawString(Methodes.DecimalToString(pi.QteApres), fonte, brush, new RectangleF(470, y2, 65, fonte.Height), formatRD);
                    g.DrawString(pi.UM, fonte, brush, new RectangleF(540, y2, 20, fonte.Height));
                    // The difference is actual minus on hand. Example: 10 on hand and 7 counted
                    // gives -3.
                    g.DrawString(Methodes.DecimalToString(pi.QteApres - pi.QteAvant), fonte, brush, new RectangleF(550, y2, 65, fonte.Height), formatRD);
                    g.DrawString(pi.UM, fonte, brush, new RectangleF(620, y2, 20, fonte.Height));
                    // The value of the difference is unit cost times that quantity, formatted as
                    // currency for the current culture. Example: -3 at a cost of 4 gives -12.
                    g.DrawString((pi.Cout * (pi.QteApres - pi.QteAvant)).ToString("C"), fonte, brush, new RectangleF(630, y2, 65, fonte.Height), formatRD);
                    g.DrawString(pi.Succursale, fonte, brush, new RectangleF(710, y2, 300, fonte.Height));
                    compteur++;
                    y += fonte.Height;
                    //verification si a terminer la page
                    if (y >= page.Size.Height - 40f && compteur < lstEcartInventaire.Count)
                        hasMorePage = true;
                }
                else
                {
                    // Once every row is drawn, leaves a blank line before the totals; if that
                    // crosses the bottom margin, a new page is requested while compteur already
                    // equals the count, so the next call goes straight to the totals.
                    y += fonteBold.Height;
                    //verification si a terminer la page
                    if (y >= page.Size.Height - 40f)
                    {
                        hasMorePage = true;
                        break;
                    }
                    #region Listing des total
                    // Total global
                    g.DrawString("TOTAL", fonteBold, brush, new RectangleF(300, y, 80, fonteBold.Height));
                    // The grand total sums cost times difference over the whole list, not just the
                    // rows on this page.
                    g.DrawString(lstEcartInventaire.Sum(e => e.Cout * (e.QteApres - e.QteAvant)).ToString("C"), fonteBold, brush, new RectangleF(610, y, 85, fonteBold.Height), formatRD);
                    y += fonteBold.Height * 2;
                    //verification si a terminer la page
                    if (y >= page.Size.Height - 40f)
                    {
                        hasMorePage = true;
                        break;
                    }
                    // DistinctBy from MoreLinq keeps the first row for each unit, so each distinct
                    // unit value gets exactly one total line.
                    foreach (string um in lstEcartInventaire.DistinctBy(e => e.UM).Select(e => e.UM))
                    {
                        #region Par UM
                        // Total par UM
                        g.DrawString(um, fonteBold, brush, new RectangleF(300, y, 80, fonteBold.Height));
                        // Quantity differences are only added within one unit, since mixing units
                        // would give a meaningless sum. Example: two kg rows with +3 and -1 give
                        // 2.
                        g.DrawString(Methodes.DecimalToString(lstEcartInventaire.FindAll(e => e.UM == um).Sum(e => e.QteApres - e.QteAvant)), fonteBold, brush, new RectangleF(530, y, 85, fonteBold.Height), formatRD);
                        // The value for that unit: with the rows above at costs 2 and 5, 6 + (-5)
                        // gives 1 in currency.
                        g.DrawString(lstEcartInventaire.FindAll(e => e.UM == um).Sum(e => e.Cout * (e.QteApres - e.QteAvant)).ToString("C"), fonteBold, brush, new RectangleF(610, y, 85, fonteBold.Height), formatRD);
                        y += fonteBold.Height;
                        //verification si a terminer la page
                        if (y >= page.Size.Height - 40f)
                        {
                            hasMorePage = true;
                            // This break only leaves the foreach; the break that follows then ends
                            // the outer loop.
                            break;
                        }
                        #endregion
                    }
                    #endregion
                    // Totals are drawn once, so the outer loop always ends here after the else
                    // branch.
                    break;
                }
            }
        }
        #endregion
    }
}
