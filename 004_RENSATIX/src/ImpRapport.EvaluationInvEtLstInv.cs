/*
 * Draws the header and body of printed inventory reports on a PrintDocument: an inventory
 * valuation listing, either ungrouped or with per-category subtotals, and an inventory list by
 * product, plus a title layout for a by-location list. Header methods paint fixed bilingual column
 * titles, and the matching detail methods paint one row per list element at the same x positions.
 * Each detail method resumes from the shared counter compteur and draws rows until the list ends
 * or yPosRow reaches basDePage. It then sets HasMorePages so that the print engine calls it again
 * for the next page. Because compteur and idCatEnCours keep their values between calls, drawing
 * starts wherever they stand, so they have to hold their start values when a print run begins.
 */
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using static RENSATIX.frmRapportInventaire;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        #region evaluationInv

        /// <summary>
        /// Paints the two-line column titles of the valuation report, French on the first line and
        /// English on the second, with DESCRIPTION on one line only. The titles start eight font
        /// heights down: with a 14-pixel font they sit at 112 and 126, clear of the first detail
        /// row at 170. Each x here has to stay in step with the columns used by both valuation
        /// detail methods.
        /// </summary>
        private void EnteteEvaluationInv(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            SolidBrush brush = new SolidBrush(Color.Black);

            int yPosition = font.Height * 8;
            g.DrawString("PRODUIT/STOCK", font, brush, new Rectangle(20, yPosition, 200, font.Height));
            g.DrawString("PRODUCT/STOCK", font, brush, new Rectangle(20, yPosition + font.Height, 200, font.Height));
            g.DrawString("DESCRIPTION", font, brush, new Rectangle(170, yPosition, 100, font.Height));
            g.DrawString("QTÉ EN MAIN", font, brush, new Rectangle(600, yPosition, 100, font.Height));
            g.DrawString("QTY ON HAND", font, brush, new Rectangle(600, yPosition + font.Height, 100, font.Height));
            g.DrawString("COÛT", font, brush, new Rectangle(710, yPosition, 80, font.Height));
            g.DrawString("COST", font, brush, new Rectangle(710, yPosition + font.Height, 80, font.Height));
            g.DrawString("PRIX DÉTAIL", font, brush, new Rectangle(770, yPosition, 120, font.Height));
            g.DrawString("RETAIL PRICE", font, brush, new Rectangle(770, yPosition + font.Height, 120, font.Height));
            g.DrawString("QTÉ * COÛT", font, brush, new Rectangle(870, yPosition, 120, font.Height));
            g.DrawString("QTY * COST", font, brush, new Rectangle(870, yPosition + font.Height, 120, font.Height));
            g.DrawString("CATÉGORIE", font, brush, new Rectangle(960, yPosition, 100, font.Height));
            g.DrawString("CATEGORY", font, brush, new Rectangle(960, yPosition + font.Height, 100, font.Height));
        }

        /// <summary>
        /// Prints the valuation rows without grouping. Each pass draws the row at compteur, then
        /// advances compteur and yPosRow by one row height. Once yPosRow reaches basDePage it sets
        /// HasMorePages, which ends the loop and requests another page, where drawing resumes at
        /// the same compteur. When the list is exhausted, the grand total is drawn one blank row
        /// below the last row. The method then returns with HasMorePages still false, which ends
        /// the print job.
        /// </summary>
        private void DetailEvaluationInvParStockDetaille(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fonteRow = new Font("Times New Roman", 8);
            Font fonteBold = new Font("Times New Roman", 8, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush greyBrush = new SolidBrush(Color.LightGray);
            StringFormat verticalAlign = new StringFormat();
            // Far alignment right-aligns each amount inside its rectangle, so the numeric columns
            // line up on their right edge.
            verticalAlign.Alignment = StringAlignment.Far;
            int yPosRow = 170;

            while (!ev.HasMorePages)
            {
                // On an empty list this branch runs at once, and the page holds only a zero total.
                // If the last row filled the previous page exactly, the total lands alone at the
                // top of a new page.
                if (compteur >= lstEvaluation.Count)
                {
                    yPosRow += fonteRow.Height;
                    g.DrawString("TOTAL", fonteBold, brush, new Rectangle(170, yPosRow, 100, fonteBold.Height));
                    // Each line value is rounded to two decimals before summing, the same rounding
                    // used on the row itself, so the total equals the sum of the printed amounts.
                    // For example, 2 × 1.237 = 2.474 prints as 2.47 and adds 2.47, not 2.474.
                    g.DrawString(lstEvaluation.Sum(e => Math.Round(e.Quantite * e.Cout, 2)).ToString("C"), fonteBold, brush, new Rectangle(870, yPosRow, 70, fonteRow.Height), verticalAlign);
                    return;
                }

                Evaluation eval = lstEvaluation[compteur];
                // Striping keys off compteur rather than the row's place on the page, so
                // odd-numbered list entries stay grey across page breaks.
                if (compteur % 2 > 0) g.FillRectangle(greyBrush, new Rectangle(10, yPosRow, ev.PageBounds.Width - 50, fonteRow.Height));

                g.DrawString(eval.Produit, fonteRow, brush, new Rectangle(10, yPosRow, 160, fonteRow.Height));
                // Product and category descriptions follow the current language, while the column
                // titles are always printed in both languages.
                if (Langue.IsAnglais())
                {
                    g.DrawString(eval.DescriptionAnProduit, fonteRow, brush, new Rectangle(170, yPosRow, 430, fonteRow.Height));
                    g.DrawString(eval.DescriptionAnCategorie, fonteRow, brush, new Rectangle(960, yPosRow, 200, fonteRow.Height));
                }
                else
                {
                    g.DrawString(eval.DescriptionFrProduit, fonteRow, brush, new Rectangle(170, yPosRow, 430, fonteRow.Height));
                    g.DrawString(eval.DescriptionFrCategorie, fonteRow, brush, new Rectangle(960, yPosRow, 200, fonteRow.Height));
                }
                g.DrawString(Methodes.DecimalToString(eval.Quantite), fonteRow, brush, new Rectangle(600, yPosRow, 80, fonteRow.Height), verticalAlign);
                g.DrawString(eval.Cout.ToString("C"), fonteRow, brush, new Rectangle(700, yPosRow, 50, fonteRow.Height), verticalAlign);
                g.DrawString(eval.Prix.ToString("C"), fonteRow, brush, new Rectangle(770, yPosRow, 80, fonteRow.Height), verticalAlign);
                // The line value is quantity times cost rounded to two decimals. The total rows
                // recompute it the same way from the whole lstEvaluation instead of accumulating
                // it while drawing, so they stay correct however the rows are split over pages.
                g.DrawString(Math.Round(eval.Quantite * eval.Cout, 2).ToString("C"), fonteRow, brush, new Rectangle(870, yPosRow, 70, fonteRow.Height), verticalAlign);

                compteur++;
                yPosRow += fonteRow.Height;
                // The check runs after the row is drawn, so a row that starts just above basDePage
                // is still printed in full.
                if (yPosRow >= basDePage) ev.HasMorePages = true;
            }
        }

        /// <summary>
        /// Uses the same row layout as the ungrouped version, adding a subtotal line each time the
        /// category changes. idCatEnCours holds the category of the last printed row and keeps its
        /// value between pages, so a page break inside a category prints no extra subtotal.
        /// </summary>
        private void DetailEvaluationInvParCatDetaille(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fonteRow = new Font("Times New Roman", 8);
            Font fonteBold = new Font("Times New Roman", 8, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush greyBrush = new SolidBrush(Color.LightGray);
            StringFormat verticalAlign = new StringFormat();
            verticalAlign.Alignment = StringAlignment.Far;
            int yPosRow = 170;

            while (!ev.HasMorePages)
            {
                if (compteur >= lstEvaluation.Count)
                {
                    // At the end of the list the last category still owes its subtotal, which is
                    // printed before the grand total. A value of idCatEnCours that is not positive
                    // skips this subtotal and leaves only the grand total.
                    if (idCatEnCours > 0)
                    {
                        yPosRow += fonteRow.Height;
                        // The category name is looked up in Singleton.GetInstance.LstCategories2
                        // by IdCategorie, so every IdCat in lstEvaluation has to exist there for
                        // the label to be drawn.
                        if (Langue.IsAnglais()) g.DrawString("TOTAL " + Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == idCatEnCours).DescriptionAn, fonteBold, brush, new Rectangle(170, yPosRow, 400, fonteBold.Height));
                        else g.DrawString("TOTAL " + Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == idCatEnCours).DescriptionFr, fonteBold, brush, new Rectangle(170, yPosRow, 400, fonteBold.Height));
                        // The subtotal sums every entry of that category in the whole list, not
                        // only the rows just printed. It therefore matches the block above it only
                        // when lstEvaluation keeps each category's rows together. Example: rows of
                        // one category worth 10.00 and 5.25 give a subtotal of 15.25.
                        g.DrawString(lstEvaluation.FindAll(e => e.IdCat == idCatEnCours).Sum(e => Math.Round(e.Quantite * e.Cout, 2)).ToString("C"), fonteBold, brush, new Rectangle(870, yPosRow, 70, fonteRow.Height), verticalAlign);
                        // Two bold line heights separate the subtotal from the next group or the
                        // grand total.
                        yPosRow += fonteBold.Height * 2;
                    }
                    g.DrawString("TOTAL", fonteBold, brush, new Rectangle(170, yPosRow, 100, fonteBold.Height));
                    g.DrawString(lstEvaluation.Sum(e => Math.Round(e.Quantite * e.Cout, 2)).ToString("C"), fonteBold, brush, new Rectangle(870, yPosRow, 70, fonteRow.Height), verticalAlign);
                    return;
                }

                Evaluation evalCat = lstEvaluation[compteur];
                // A change of IdCat closes the previous group: its subtotal is drawn first, and
                // then the new category becomes current. While idCatEnCours is not yet positive,
                // as before the first row, nothing is printed and the category is only recorded.
                if (idCatEnCours != evalCat.IdCat)
                {
                    if (idCatEnCours > 0)
                    {
                        yPosRow += fonteRow.Height;
                        if (Langue.IsAnglais()) g.DrawString("TOTAL " + Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == idCatEnCours).DescriptionAn, fonteBold, brush, new Rectangle(170, yPosRow, 400, fonteBold.Height));
                        else g.DrawString("TOTAL " + Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == idCatEnCours).DescriptionFr, fonteBold, brush, new Rectangle(170, yPosRow, 400, fonteBold.Height));
                        g.DrawString(lstEvaluation.FindAll(e => e.IdCat == idCatEnCours).Sum(e => Math.Round(e.Quantite * e.Cout, 2)).ToString("C"), fonteBold, brush, new Rectangle(870, yPosRow, 70, fonteRow.Height), verticalAlign);
                        yPosRow += fonteBold.Height * 2;
                    }
                    idCatEnCours = evalCat.IdCat;
                }
                // The grey band is filled after any subtotal has moved yPosRow down, so it lands
                // under the data row and not under the subtotal.
                if (compteur % 2 > 0) g.FillRectangle(greyBrush, new Rectangle(10, yPosRow, ev.PageBounds.Width - 50, fonteRow.Height));

                g.DrawString(evalCat.Produit, fonteRow, brush, new Rectangle(10, yPosRow, 160, fonteRow.Height));
                if (Langue.IsAnglais())
                {
                    g.DrawString(evalCat.DescriptionAnProduit, fonteRow, brush, new Rectangle(170, yPosRow, 430, fonteRow.Height));
                    g.DrawString(evalCat.DescriptionAnCategorie, fonteRow, brush, new Rectangle(960, yPosRow, 200, fonteRow.Height));
                }
                else
                {
                    g.DrawString(evalCat.DescriptionFrProduit, fonteRow, brush, new Rectangle(170, yPosRow, 430, fonteRow.Height));
                    g.DrawString(evalCat.DescriptionFrCategorie, fonteRow, brush, new Rectangle(960, yPosRow, 200, fonteRow.Height));
                }
                g.DrawString(Methodes.DecimalToString(evalCat.Quantite), fonteRow, brush, new Rectangle(600, yPosRow, 80, fonteRow.Height), verticalAlign);
                g.DrawString(evalCat.Cout.ToString("C"), fonteRow, brush, new Rectangle(700, yPosRow, 50, fonteRow.Height), verticalAlign);
                g.DrawString(evalCat.Prix.ToString("C"), fonteRow, brush, new Rectangle(770, yPosRow, 80, fonteRow.Height), verticalAlign);
                g.DrawString(Math.Round(evalCat.Quantite * evalCat.Cout, 2).ToString("C"), fonteRow, brush, new Rectangle(870, yPosRow, 70, fonteRow.Height), verticalAlign);

                compteur++;
                yPosRow += fonteRow.Height;
                if (yPosRow >= basDePage) ev.HasMorePages = true;
            }
        }
        #endregion

        #region LstInv

        /// <summary>
        /// Paints the column titles of the inventory list by product. Its x positions have to stay
        /// in step with DetailLstInvParProduit. Starting two pixels above eight font heights lifts
        /// these titles slightly above the valuation layout.
        /// </summary>
        private void EnteteLstInv(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fonteEntete = new Font("Times New Roman", 9);
            Font fonteNote = new Font("Times New Roman", 7, FontStyle.Italic);
            SolidBrush brush = new SolidBrush(Color.Black);

            int yPosition = fonteEntete.Height * 8 - 2;
            g.DrawString("PRODUIT/STOCK", fonteEntete, brush, new Rectangle(15, yPosition, 120, fonteEntete.Height));
            g.DrawString("PRODUCT/STOCK", fonteEntete, brush, new Rectangle(15, yPosition + fonteEntete.Height, 120, fonteEntete.Height));
            g.DrawString("DESCRIPTION", fonteEntete, brush, new Rectangle(140, yPosition, 100, fonteEntete.Height));
            g.DrawString("CATÉGORIE", fonteEntete, brush, new Rectangle(550, yPosition, 100, fonteEntete.Height));
            g.DrawString("CATEGORY", fonteEntete, brush, new Rectangle(550, yPosition + fonteEntete.Height, 100, fonteEntete.Height));
            g.DrawString("FOURNISSEUR", fonteEntete, brush, new Rectangle(690, yPosition, 100, fonteEntete.Height));
            g.DrawString("SUPPLIER", fonteEntete, brush, new Rectangle(690, yPosition + fonteEntete.Height, 100, fonteEntete.Height));
            g.DrawString("COÛT", fonteEntete, brush, new Rectangle(825, yPosition, 100, fonteEntete.Height));
            g.DrawString("COST", fonteEntete, brush, new Rectangle(825, yPosition + fonteEntete.Height, 100, fonteEntete.Height));
            g.DrawString("PRIX", fonteEntete, brush, new Rectangle(885, yPosition, 100, fonteEntete.Height));
            g.DrawString("PRICE", fonteEntete, brush, new Rectangle(885, yPosition + fonteEntete.Height, 100, fonteEntete.Height));
            g.DrawString("QUANTITÉ", fonteEntete, brush, new Rectangle(940, yPosition, 100, fonteEntete.Height));
            g.DrawString("QUANTITY", fonteEntete, brush, new Rectangle(940, yPosition + fonteEntete.Height, 100, fonteEntete.Height));
            g.DrawString("U.M.", fonteEntete, brush, new Rectangle(1020, yPosition, 100, fonteEntete.Height));
        }

        /// <summary>
        /// Prints inventory rows from compteur onward with the same paging scheme as the valuation
        /// reports. It starts higher, at 150, and has no total line.
        /// </summary>
        private void DetailLstInvParProduit(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fonteRow = new Font("Times New Roman", 8);
            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush GreyBrush = new SolidBrush(Color.LightGray);
            Pen bordure = new Pen(Color.Black);
            StringFormat verticalAlign = new StringFormat();
            verticalAlign.Alignment = StringAlignment.Far;
            int yPosRow = 150;

            while (!ev.HasMorePages)
            {
                // Returning here leaves HasMorePages false, so no further page is requested once
                // lstInventaire is exhausted.
                if (compteur >= lstInventaire.Count) return;
                Inventaire inv = lstInventaire[compteur];

                if (compteur % 2 > 0)
                {
                    g.FillRectangle(GreyBrush, new Rectangle(15, yPosRow, ev.PageBounds.Width - 55, fonteRow.Height));
                }
                g.DrawString(inv.NumeroProduit, fonteRow, brush, new Rectangle(15, yPosRow, 110, fonteRow.Height));
                if (Langue.IsAnglais()) g.DrawString(inv.DescriptionAnProduit, fonteRow, brush, new Rectangle(140, yPosRow, 410, fonteRow.Height));
                else g.DrawString(inv.DescriptionFrProduit, fonteRow, brush, new Rectangle(140, yPosRow, 410, fonteRow.Height));
                if (Langue.IsAnglais()) g.DrawString(inv.DescriptionAnCategorie, fonteRow, brush, new Rectangle(550, yPosRow, 140, fonteRow.Height));
                else g.DrawString(inv.DescriptionFrCategorie, fonteRow, brush, new Rectangle(550, yPosRow, 140, fonteRow.Height));
                g.DrawString(inv.Fournisseur, fonteRow, brush, new Rectangle(690, yPosRow, 120, fonteRow.Height));
                // The cost cell is filled only when the signed-in user's permissions include
                // VoirCoutProduits. Otherwise the cell stays empty, while the COÛT/COST title is
                // still printed.
                if (Auth.Usager.Permissions.VoirCoutProduits) g.DrawString(inv.CoutAchat.ToString("C"), fonteRow, brush, new Rectangle(785, yPosRow, 80, fonteRow.Height), verticalAlign);
                g.DrawString(inv.Prix.ToString("C"), fonteRow, brush, new Rectangle(845, yPosRow, 80, fonteRow.Height), verticalAlign);
                // Methodes.DecimalToString formats the quantity, while cost and price use the
                // current culture's currency format through "C".
                g.DrawString(Methodes.DecimalToString(inv.Quantite), fonteRow, brush, new Rectangle(925, yPosRow, 80, fonteRow.Height), verticalAlign);
                // The unit of measure is printed as stored, left-aligned in a 45-pixel cell at the
                // same x as the U.M. title.
                g.DrawString(inv.UniteMesure, fonteRow, brush, new Rectangle(1020, yPosRow, 45, fonteRow.Height));

                compteur++;
                yPosRow += fonteRow.Height;
                if (yPosRow >= basDePage)
                {
                    ev.HasMorePages = true;
                }
            }
        }
        /// <summary>
        /// Paints the column titles for the inventory list by location. The column order differs
        /// from EnteteLstInv: quantity and unit come before supplier. The numeric titles are
        /// right-aligned so that they sit over right-aligned values.
        /// </summary>
        private void EnteteLstInvParLoc(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fonteEntete = new Font("Times New Roman", 9);
            Font fonteNote = new Font("Times New Roman", 7, FontStyle.Italic);
            SolidBrush brush = new SolidBrush(Color.Black);
            StringFormat verticalAlign = new StringFormat();
            verticalAlign.Alignment = StringAlignment.Far;

            int yPosition = fonteEntete.Height * 8 - 2;
            g.DrawString("PRODUIT/STOCK", fonteEntete, brush, new Rectangle(15, yPosition, 150, fonteEntete.Height));
            g.DrawString("PRODUCT/STOCK", fonteEntete, brush, new Rectangle(15, yPosition + fonteEntete.Height, 150, fonteEntete.Height));
            g.DrawString("DESCRIPTION", fonteEntete, brush, new Rectangle(155, yPosition, 265, fonteEntete.Height));
            g.DrawString("CATÉGORIE", fonteEntete, brush, new Rectangle(430, yPosition, 140, fonteEntete.Height));
            g.DrawString("CATEGORY", fonteEntete, brush, new Rectangle(430, yPosition + fonteEntete.Height, 140, fonteEntete.Height));
            g.DrawString("QUANTITÉ", fonteEntete, brush, new Rectangle(570, yPosition, 75, fonteEntete.Height), verticalAlign);
            g.DrawString("QUANTITY", fonteEntete, brush, new Rectangle(570, yPosition + fonteEntete.Height, 75, fonteEntete.Height), verticalAlign);
            g.DrawString("UM", fonteEntete, brush, new Rectangle(640, yPosition, 45, fonteEntete.Height), verticalAlign);
            g.DrawString("FOURNISSEUR", fonteEntete, brush, new Rectangle(715, yPosition, 120, fonteEntete.Height));
            g.DrawString("SUPPLIER", fonteEntete, brush, new Rectangle(715, yPosition + fonteEntete.Height, 120, fonteEntete.Height));
            g.DrawString("COÛT", fonteEntete, brush, new Rectangle(815, yPosition, 100, fonteEntete.Height), verticalAlign);
            g.DrawString("COST", fonteEntete, brush, new Rectangle(815, yPosition + fonteEntete.Height, 100, fonteEntete.Height), verticalAlign);
            g.DrawString("PRIX DE DÉTAIL", fonteEntete, brush, new Rectangle(925, yPosition, 120, fonteEntete.Height), verticalAlign);
            g.DrawString("RETAIL PRICE", fonteEntete, brush, new Rectangle(925, yPosition + fonteEntete.Height, 120, fonteEntete.Height), verticalAlign);
        }

        #endregion
    }
}
