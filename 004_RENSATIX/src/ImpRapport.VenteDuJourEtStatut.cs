/*
 * Draws two printed reports on the page Graphics of a PrintDocument: a daily sales listing with
 * per-row and total profit figures, and the header of a status report on unbilled purchase
 * agreements. DetailVenteDuJour walks lstVenteDuJour from the shared compteur field, so each
 * PrintPage call resumes where the last page stopped, and it sets HasMorePages once a row reaches
 * basDePage. The totals line is printed only after every row has been drawn. NouvelleEntete draws
 * the shared title block and advances the shared page counter, and EnteteStatut calls it first,
 * then lays bilingual column headings and shaded columns over it.
 */
using DevExpress.XtraBars;
using static RENSATIX.Entites.Transaction;
using System;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using WELMEVEX;
using DevExpress.XtraGrid.Columns;
using static System.Net.WebRequestMethods;
using static RENSATIX.ImpRapport;
using DevExpress.TabbedMdi;
using DevExpress.Utils.Extensions;
using Dapper;
using System.Security.Policy;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.ImpRapport.VenteDuJour;

namespace RENSATIX
{
    public partial class ImpRapport : System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Prints as many sales rows as fit on the current page, starting at the row index kept in
        /// compteur, and prints the totals line once no rows remain.
        /// </summary>
        private void DetailVenteDuJour(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            System.Drawing.Graphics g = ev.Graphics;
            Font fontNormal = new Font("Times New Roman", 8);
            Font fontNormal10 = new Font("Times New Roman", 10);
            Font fontGras = new Font("Times New Roman", 8, FontStyle.Bold);

            SolidBrush monBrushNoir = new SolidBrush(Color.Black);
            SolidBrush monBrushGris = new SolidBrush(System.Drawing.Color.LightGray);
            Pen monCrayonNoir = new Pen(monBrushNoir);

            StringFormat formatDroite = new StringFormat();
            formatDroite.Alignment = System.Drawing.StringAlignment.Far;

            StringFormat formatCentre = new StringFormat();
            formatCentre.Alignment = System.Drawing.StringAlignment.Center;

            // The first row sits 11 normal-font lines plus 10 below the page top, the same y where
            // EnteteStatut starts its gray column stripes; posYTitre is local, so each page
            // restarts here.
            int posYTitre = fontNormal.Height * 11 + 10;

            // The loop ends either when a row pushes posYTitre to basDePage, which sets
            // HasMorePages, or through the break after the totals, which leaves HasMorePages
            // false.
            while (!ev.HasMorePages)
            {
                // Reached only after the last row. On an empty list this happens at once and
                // prints zero totals; if the last row filled the page, the next PrintPage call
                // enters here straight away and the totals open that page.
                if (compteur >= lstVenteDuJour.Count)
                {
                    posYTitre += fontNormal.Height;
                    g.DrawLine(monCrayonNoir, 10, posYTitre, ev.PageBounds.Width - 60, posYTitre);

                    posYTitre += fontNormal.Height;
                    g.DrawString("TOTAL", fontNormal, monBrushNoir, new Rectangle(320, posYTitre, 60, fontNormal.Height));

                    // Example: sub-totals summing to 1000 and costs to 800 give (1000 - 800) * 100
                    // / 800 = 25, rounded to one decimal and shown as "25.00%".
                    decimal totalSousTotal = lstVenteDuJour.Sum(v => v.SousTotal);
                    decimal totalCout = lstDetailVenteDuJour.Sum(v => v.Cout);
                    decimal profitPourcentage = 0;
                    // The guard skips the division when the cost sum is zero and leaves the total
                    // at 0% when sales are zero or negative.
                    if (totalSousTotal > 0 && totalCout != 0)
                        profitPourcentage = Math.Round(((totalSousTotal - totalCout) * 100 / totalCout), 1, MidpointRounding.AwayFromZero);

                    g.DrawString(totalSousTotal.ToString("C"), fontNormal, monBrushNoir, new Rectangle(445, posYTitre, 80, fontNormal.Height), formatDroite);
                    g.DrawString(profitPourcentage.ToString("N2") + "%", fontNormal, monBrushNoir, new Rectangle(750, posYTitre, 50, fontNormal.Height), formatDroite);
                    break;
                }

                var venteDuJour = lstVenteDuJour[compteur];
                // Odd row indexes get a light gray band behind the text, so rows alternate white
                // and gray.
                if (compteur % 2 > 0)
                    g.FillRectangle(monBrushGris, new System.Drawing.Rectangle(15, posYTitre, ev.PageBounds.Width - 60, fontNormal.Height));

                g.DrawString(venteDuJour.DateTransaction.ToShortDateString(), fontNormal, monBrushNoir, new Rectangle(15, posYTitre, 80, fontNormal.Height));
                g.DrawString(venteDuJour.Reference.ToString(), fontNormal, monBrushNoir, new Rectangle(170, posYTitre, 80, fontNormal.Height));
                g.DrawString(venteDuJour.NoVendeur, fontNormal, monBrushNoir, new Rectangle(250, posYTitre, 50, fontNormal.Height), formatCentre);
                g.DrawString(venteDuJour.Client, fontNormal, monBrushNoir, new Rectangle(315, posYTitre, 135, fontNormal.Height));
                g.DrawString(venteDuJour.SousTotal.ToString("C"), fontNormal, monBrushNoir, new Rectangle(445, posYTitre, 80, fontNormal.Height), formatDroite);

                // The type column shows an English or French abbreviation; purchase agreements and
                // both invoice types share a label pair.
                if (Langue.IsAnglais())
                {
                    switch (venteDuJour.TypeTransaction)
                    {
                        case TypeDeTransaction.bonDeVente:
                            g.DrawString("P.A.", fontNormal, monBrushNoir, new Rectangle(100, posYTitre, 30, fontNormal.Height), formatCentre);
                            break;
                        case TypeDeTransaction.facture:
                        case TypeDeTransaction.factureDirecte:
                            g.DrawString("INV.", fontNormal, monBrushNoir, new Rectangle(100, posYTitre, 30, fontNormal.Height), formatCentre);
                            break;
                        // Any other transaction type leaves the type column blank.
                        default:
                            g.DrawString(string.Empty, fontNormal, monBrushNoir, new Rectangle(105, posYTitre, 10, fontNormal.Height), formatCentre);
                            break;
                    }
                }
                else
                {
                    switch (venteDuJour.TypeTransaction)
                    {
                        case TypeDeTransaction.bonDeVente:
                            g.DrawString("B.V.", fontNormal, monBrushNoir, new Rectangle(100, posYTitre, 30, fontNormal.Height), formatCentre);
                            break;
                        case TypeDeTransaction.facture:
                        case TypeDeTransaction.factureDirecte:
                            g.DrawString("FAC.", fontNormal, monBrushNoir, new Rectangle(100, posYTitre, 30, fontNormal.Height), formatCentre);
                            break;
                        default:
                            g.DrawString(string.Empty, fontNormal, monBrushNoir, new Rectangle(105, posYTitre, 10, fontNormal.Height), formatCentre);
                            break;
                    }
                }

                // Example: sub-total 120 and cost 100 give profit 20, margin 20 * 100 / 120 =
                // 16.67% of the price, and markup 20 * 100 / 100 = 20.00% of the cost.
                decimal profitDollas = venteDuJour.SousTotal - venteDuJour.Cout;
                decimal profitPourcentageDetail = 0;
                // A zero or negative sub-total leaves the margin at 0 rather than dividing by it.
                if (venteDuJour.SousTotal > 0)
                    profitPourcentageDetail = (profitDollas * 100 / venteDuJour.SousTotal);
                // A zero cost is replaced with 0.01 before the markup division, so a sale with no
                // cost prints a very large markup instead of throwing DivideByZeroException.
                if (venteDuJour.Cout == 0)
                    venteDuJour.Cout = 0.01M;
                decimal ristourne = (profitDollas * 100 / venteDuJour.Cout);

                g.DrawString(profitDollas.ToString("C"), fontNormal, monBrushNoir, new Rectangle(530, posYTitre, 80, fontNormal.Height), formatDroite);
                g.DrawString(profitPourcentageDetail.ToString("N2") + "%", fontNormal, monBrushNoir, new Rectangle(640, posYTitre, 60, fontNormal.Height), formatDroite);
                g.DrawString(ristourne.ToString("N2") + "%", fontNormal, monBrushNoir, new Rectangle(745, posYTitre, 60, fontNormal.Height), formatDroite);

                // The page-full test runs after the row is drawn and compteur advanced, so the row
                // that crosses basDePage is still printed and the next page starts with the
                // following row.
                posYTitre += fontNormal.Height;
                compteur++;
                if (posYTitre >= basDePage)
                    ev.HasMorePages = true;
            }
        }

        /// <summary>
        /// Draws the title, company name, page number and print date, then the steel-blue heading
        /// band chosen by the report kind.
        /// </summary>
        private void NouvelleEntete(System.Drawing.Printing.PrintPageEventArgs ev, Rapport rapport)
        {
            System.Drawing.Graphics g = ev.Graphics;
            Font fontTitre = new Font("Times New Roman", 12, FontStyle.Bold);
            Font fontNormal10 = new Font("Times New Roman", 10);
            Font fontNormalItalique = new Font("Times New Roman", 8, FontStyle.Italic);

            SolidBrush monBrushNoir = new SolidBrush(Color.Black);

            StringFormat formatCentre = new StringFormat();
            formatCentre.Alignment = System.Drawing.StringAlignment.Center;

            // Only the status report has a title here; other report values draw none.
            switch (rapport)
            {
                case Rapport.statut:
                    if (Langue.IsAnglais())
                        g.DrawString("UNBILLED PURCHASE AGREEMENT STATUS", fontTitre, monBrushNoir, new Rectangle(0, 15, ev.PageBounds.Width, fontTitre.Height), formatCentre);
                    else
                        g.DrawString("STATUT DES BONS DE VENTE NON FACTURÉS", fontTitre, monBrushNoir, new Rectangle(0, 15, ev.PageBounds.Width, fontTitre.Height), formatCentre);
                    break;
            }

            // page is shared across calls and incremented once per header, so calling this more
            // than once for a page would skip page numbers.
            page++;
            // The company name printed under the title is read from a new InfoCompagnie built with
            // these arguments.
            InfoCompagnie infoCompagnie = new InfoCompagnie(null, null, true);
            g.DrawString(infoCompagnie.Nom, fontNormal10, monBrushNoir, new Rectangle(10, 45, ev.PageBounds.Width, fontNormal10.Height));
            g.DrawString("Page : " + page.ToString(), fontNormalItalique, monBrushNoir, new Rectangle(10, 45 + fontNormal10.Height, ev.PageBounds.Width, fontNormalItalique.Height));
            if (Langue.IsAnglais())
                g.DrawString("Printed on : " + System.DateTime.Now.ToShortDateString(), fontNormalItalique, monBrushNoir, new Rectangle(80, 45 + fontNormal10.Height, ev.PageBounds.Width, fontNormalItalique.Height));
            else
                g.DrawString("Imprimé le : " + System.DateTime.Now.ToShortDateString(), fontNormalItalique, monBrushNoir, new Rectangle(80, 45 + fontNormal10.Height, ev.PageBounds.Width, fontNormalItalique.Height));
            // For the status report the band is split in two, leaving x 490 to 750 unshaded where
            // EnteteStatut prints its black headings; every other report gets one wide band.
            switch (rapport)
            {
                case Rapport.statut:
                    g.FillRectangle(new SolidBrush(System.Drawing.Color.SteelBlue), new System.Drawing.Rectangle(10, 90, 480, 45));
                    g.FillRectangle(new SolidBrush(System.Drawing.Color.SteelBlue), new System.Drawing.Rectangle(750, 90, ev.PageBounds.Width - 30, 45));
                    break;
                default:
                    g.FillRectangle(new SolidBrush(System.Drawing.Color.SteelBlue), new System.Drawing.Rectangle(10, 90, ev.PageBounds.Width - 30, 45));
                    break;
            }
        }

        /// <summary>
        /// Builds the full header of the status report: the common block from NouvelleEntete,
        /// two-line column headings and gray stripes down two column groups.
        /// </summary>
        private void EnteteStatut(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Must run first, because the blue bands have to be painted before the white heading
            // text drawn over them.
            NouvelleEntete(ev, Rapport.statut);

            System.Drawing.Graphics g = ev.Graphics;
            Font fontNormal8 = new Font("Times New Roman", 8);

            SolidBrush monBrushBlanc = new SolidBrush(Color.White);
            SolidBrush monBrushNoir = new SolidBrush(Color.Black);

            // Each heading has a French first line at y 100 and an English second line one font
            // height lower.
            g.DrawString("RÉF.", fontNormal8, monBrushBlanc, new Rectangle(15, 100, 60, fontNormal8.Height));
            g.DrawString("REF.", fontNormal8, monBrushBlanc, new Rectangle(15, 100 + fontNormal8.Height, 60, fontNormal8.Height));
            g.DrawString("DATE", fontNormal8, monBrushBlanc, new Rectangle(70, 100, 60, fontNormal8.Height));
            g.DrawString("CLIENT", fontNormal8, monBrushBlanc, new Rectangle(140, 100, 60, fontNormal8.Height));
            g.DrawString("CUSTOMER", fontNormal8, monBrushBlanc, new Rectangle(140, 100 + fontNormal8.Height, 80, fontNormal8.Height));
            g.DrawString("COÛT LIVRÉ", fontNormal8, monBrushBlanc, new Rectangle(340, 100, 100, fontNormal8.Height));
            g.DrawString("DEL. COST", fontNormal8, monBrushBlanc, new Rectangle(340, 100 + fontNormal8.Height, 160, fontNormal8.Height));
            g.DrawString("PRIX LIVRÉ", fontNormal8, monBrushBlanc, new Rectangle(420, 100, 100, fontNormal8.Height));
            g.DrawString("DEL. PRICE", fontNormal8, monBrushBlanc, new Rectangle(420, 100 + fontNormal8.Height, 160, fontNormal8.Height));
            // These headings use black text because they fall in the unshaded gap between the two
            // blue bands, where white text would not show.
            g.DrawString("COÛT N. LIVRÉ", fontNormal8, monBrushNoir, new Rectangle(495, 100, 140, fontNormal8.Height));
            g.DrawString("UNDEL. COST", fontNormal8, monBrushNoir, new Rectangle(495, 100 + fontNormal8.Height, 160, fontNormal8.Height));
            g.DrawString("PRIX N. LIVRÉ", fontNormal8, monBrushNoir, new Rectangle(590, 100, 140, fontNormal8.Height));
            g.DrawString("UNDEL. PRICE", fontNormal8, monBrushNoir, new Rectangle(590, 100 + fontNormal8.Height, 160, fontNormal8.Height));
            g.DrawString("PROFIT", fontNormal8, monBrushNoir, new Rectangle(680, 100, 80, fontNormal8.Height));
            g.DrawString("COÛT INS.", fontNormal8, monBrushBlanc, new Rectangle(750, 100, 140, fontNormal8.Height));
            g.DrawString("INS. COST", fontNormal8, monBrushBlanc, new Rectangle(750, 100 + fontNormal8.Height, 160, fontNormal8.Height));
            g.DrawString("PRIX INS", fontNormal8, monBrushBlanc, new Rectangle(830, 100, 140, fontNormal8.Height));
            g.DrawString("INS PRICE", fontNormal8, monBrushBlanc, new Rectangle(830, 100 + fontNormal8.Height, 160, fontNormal8.Height));
            g.DrawString("VENDEUR", fontNormal8, monBrushBlanc, new Rectangle(900, 100, 140, fontNormal8.Height));
            g.DrawString("SALESPER.", fontNormal8, monBrushBlanc, new Rectangle(900, 100 + fontNormal8.Height, 160, fontNormal8.Height));
            g.DrawString("STATUT", fontNormal8, monBrushBlanc, new Rectangle(975, 100, 140, fontNormal8.Height));
            g.DrawString("STATUS", fontNormal8, monBrushBlanc, new Rectangle(975, 100 + fontNormal8.Height, 160, fontNormal8.Height));

            System.Drawing.SolidBrush monBrushGris = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);
            // Gray stripes run from the first row's y down to 50 above the page bottom, behind the
            // delivered cost and price columns at x 340 and the installation columns at x 750.
            g.FillRectangle(monBrushGris, new System.Drawing.Rectangle(340, fontNormal8.Height * 11 + 10, 150, ev.PageBounds.Height - 50 - (fontNormal8.Height * 11 + 10)));
            g.FillRectangle(monBrushGris, new System.Drawing.Rectangle(750, fontNormal8.Height * 11 + 10, 140, ev.PageBounds.Height - 50 - (fontNormal8.Height * 11 + 10)));
        }
    }
}
