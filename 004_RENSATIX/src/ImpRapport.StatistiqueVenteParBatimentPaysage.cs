/*
 * Draws the detail body of a sales report that shows each seller's figures for the current period
 * on the left and the same seller's previous-period figures on the right, grouped under headings
 * from BatimentFr or BatimentAn. The work is done one page per call, and the place is kept between
 * calls in fields of the partial class. compteur indexes the next row of lstBatiments, and
 * lstBatimentsPrecedents loses each previous-period row as it is printed.
 * lstBatimentPrecedentsMirroir is only read here and feeds the previous-period totals, while
 * codeCategorie and changement track the open group. The caller must keep calling while
 * ev.HasMorePages is set, without resetting these fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Syncfusion.Pdf;
using System.Runtime.InteropServices.WindowsRuntime;
using Ionic.Zip;
using DevExpress.Utils;
using Syncfusion.Windows.Forms.Resources;
using ControlesRensatix;
using Microsoft.VisualBasic;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Draws one page. Columns at x 290 to 675 hold the current period (transactions, subtotal,
        /// margin, margin percent, share of all transactions), a vertical line at x 700 divides the
        /// page, and x 690 to 1060 repeat these columns for the previous period.
        /// </summary>
        private void DetailStatistiqueVenteParBatimentPaysage(PrintPageEventArgs ev)
        {
            Graphics g;
            // Subtitle font is used for group headings, and twice its height is the gap left after
            // each group total line.
            Font fontDetail = new("Times New Roman", 8);
            Font fontSousTitre = new("Times New Roman", 9, FontStyle.Bold);
            Font fontTotalDetail = new("Times New Roman", 8, FontStyle.Bold);
            SolidBrush blackBrush = new(Color.Black);
            SolidBrush greyBrush = new(Color.LightGray);
            Pen pen;
            int y;
            float fl_tempo;
            double db_tempo;
            double db_marge;

            // Far alignment right-aligns every numeric column inside its rectangle.
            StringFormat strFormat;
            strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;


            g = ev.Graphics;
            pen = new Pen(blackBrush);

            // The first row starts eleven detail-line heights plus 10 units down the page.
            y = fontDetail.Height * 11 + 10;
            // Each branch that fills the page sets HasMorePages, which ends this loop; the
            // end-of-report branch leaves by return instead.
            while (!ev.HasMorePages)
            {
                // Reached once every current row has been drawn and every previous-period row has
                // been removed, so only the closing totals remain.
                if (compteur >= lstBatiments.Count && lstBatimentsPrecedents.Count == 0)
                {
                    // With no current rows there is no group name to print, so nothing is drawn.
                    if (lstBatiments.Count == 0)
                    {
                        return;
                    }
                    // codeCategorie still holds the last group opened, and the label comes from
                    // the last current row.
                    if (Langue.IsAnglais())
                    {
                        g.DrawString("TOTAL " + lstBatiments[lstBatiments.Count - 1].BatimentAn.ToUpper(), fontTotalDetail, blackBrush, new Rectangle(30, y, 300, fontTotalDetail.Height));
                    }
                    else
                    {
                        g.DrawString("TOTAL " + lstBatiments[lstBatiments.Count - 1].BatimentFr.ToUpper(), fontTotalDetail, blackBrush, new Rectangle(30, y, 300, fontTotalDetail.Height));
                    }
                    // Each group figure is recomputed by filtering lstBatiments on BatimentFr
                    // equal to codeCategorie and summing one property.
                    g.DrawString(lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.NbrTransac).ToString(), fontTotalDetail, blackBrush, new Rectangle(290, y, 40, fontTotalDetail.Height), strFormat);
                    g.DrawString(lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal).ToString("C"), fontTotalDetail, blackBrush, new Rectangle(330, y, 100, fontTotalDetail.Height), strFormat);
                    // Margin is subtotal minus cost, for example 200 minus 150 gives 50.
                    db_marge = lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal) - lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.Cout);
                    // Margin percent is margin over subtotal: 50 times 100 over 200 gives 25,
                    // rounded to two places with halves away from zero.
                    db_tempo = Math.Round(db_marge * 100.00 / lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal), 2, MidpointRounding.AwayFromZero);
                    g.DrawString(db_marge.ToString("C"), fontTotalDetail, blackBrush, new Rectangle(410, y, 120, fontTotalDetail.Height), strFormat);
                    g.DrawString(db_tempo.ToString("F") + "%", fontTotalDetail, blackBrush, new Rectangle(530, y, 100, fontTotalDetail.Height), strFormat);
                    // Share of the period's transactions: the group's transaction count times 100,
                    // divided by nbrTransac.
                    g.DrawString(Math.Round(100 * lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.NbrTransac) / nbrTransac, 2, MidpointRounding.AwayFromZero).ToString() + "%", fontTotalDetail, blackBrush, new Rectangle(595, y, 80, fontTotalDetail.Height), strFormat);
                    g.DrawLine(pen, 700, y, 700, y + fontDetail.Height);
                    // Previous-period group totals come from the mirror list, so rows already
                    // removed from lstBatimentsPrecedents are still counted.
                    g.DrawString(lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.NbrTransac).ToString(), fontTotalDetail, blackBrush, new Rectangle(690, y, 40, fontTotalDetail.Height), strFormat);
                    g.DrawString(lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal).ToString("C"), fontTotalDetail, blackBrush, new Rectangle(725, y, 100, fontTotalDetail.Height), strFormat);
                    db_marge = lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal) - lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.Cout);
                    db_tempo = Math.Round(db_marge * 100 / lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal), 2, MidpointRounding.AwayFromZero);
                    g.DrawString(db_marge.ToString("C"), fontTotalDetail, blackBrush, new Rectangle(805, y, 120, fontTotalDetail.Height), strFormat);
                    g.DrawString(db_tempo.ToString("F") + "%", fontTotalDetail, blackBrush, new Rectangle(915, y, 100, fontTotalDetail.Height), strFormat);
                    // The share is shown as 0 when the previous period has no transactions at all,
                    // which avoids dividing by zero.
                    g.DrawString((nbrTransacPrecedente == 0 ? 0 : Math.Round(100 * lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.NbrTransac) / nbrTransacPrecedente, 2, MidpointRounding.AwayFromZero)).ToString() + "%", fontTotalDetail, blackBrush, new Rectangle(980, y, 80, fontTotalDetail.Height), strFormat);
                    // Leaves a blank line below the group total before the grand total.
                    y += fontSousTitre.Height * 2;

                    // If the page is full, HasMorePages ends the loop. The next call enters this
                    // same branch again and redraws the group total on the new page before the
                    // grand total.
                    if (y >= basDePage)
                    {
                        ev.HasMorePages = true;
                        continue;
                    }

                    // Full-width rule separating the group totals from the grand total.
                    g.DrawLine(pen, 0, y, ev.PageBounds.Width, y);

                    y += 5;

                    // Previous-period grand totals use the whole mirror list without a category
                    // filter.
                    g.DrawString("GRAND TOTAL", fontTotalDetail, blackBrush, new Rectangle(30, y, 160, fontTotalDetail.Height));

                    // nbrTransacPrecedente is printed as the previous-period transaction count
                    // instead of being summed again.
                    g.DrawString(nbrTransacPrecedente.ToString(), fontTotalDetail, blackBrush, new Rectangle(690, y, 40, fontTotalDetail.Height), strFormat);
                    g.DrawString(lstBatimentPrecedentsMirroir.Sum(b => b.SousTotal).ToString("C"), fontTotalDetail, blackBrush, new Rectangle(725, y, 100, fontTotalDetail.Height), strFormat);
                    db_marge = lstBatimentPrecedentsMirroir.Sum(b => b.SousTotal) - lstBatimentPrecedentsMirroir.Sum(b => b.Cout);
                    db_tempo = Math.Round(db_marge * 100 / lstBatimentPrecedentsMirroir.Sum(b => b.SousTotal), 2, MidpointRounding.AwayFromZero);
                    g.DrawString(db_marge.ToString("C"), fontTotalDetail, blackBrush, new Rectangle(805, y, 120, fontTotalDetail.Height), strFormat);
                    g.DrawString(db_tempo.ToString("F") + "%", fontTotalDetail, blackBrush, new Rectangle(915, y, 100, fontTotalDetail.Height), strFormat);
                    // A total's share of itself is 100 whenever nbrTransacPrecedente is non-zero.
                    g.DrawString((nbrTransacPrecedente == 0 ? 0 : Math.Round(100 * nbrTransacPrecedente / nbrTransacPrecedente, 2, MidpointRounding.AwayFromZero)).ToString() + "%", fontTotalDetail, blackBrush, new Rectangle(980, y, 80, fontTotalDetail.Height), strFormat);

                    g.DrawLine(pen, 700, y, 700, y + fontDetail.Height);

                    // Current-period grand totals use all of lstBatiments, with nbrTransac as the
                    // count.
                    g.DrawString(nbrTransac.ToString(), fontTotalDetail, blackBrush, new Rectangle(290, y, 40, fontTotalDetail.Height), strFormat);
                    g.DrawString(lstBatiments.Sum(b => b.SousTotal).ToString("C"), fontTotalDetail, blackBrush, new Rectangle(330, y, 100, fontTotalDetail.Height), strFormat);
                    db_marge = lstBatiments.Sum(b => b.SousTotal) - lstBatiments.Sum(b => b.Cout);
                    db_tempo = Math.Round(db_marge * 100 / lstBatiments.Sum(b => b.SousTotal), 2, MidpointRounding.AwayFromZero);
                    g.DrawString(db_marge.ToString("C"), fontTotalDetail, blackBrush, new Rectangle(410, y, 120, fontTotalDetail.Height), strFormat);
                    g.DrawString(db_tempo.ToString("F"), fontTotalDetail, blackBrush, new Rectangle(530, y, 100, fontTotalDetail.Height), strFormat);
                    // nbrTransac over itself, so the share shown is 100.
                    g.DrawString(Math.Round(100 * nbrTransac / nbrTransac, 2, MidpointRounding.AwayFromZero).ToString() + "%", fontTotalDetail, blackBrush, new Rectangle(595, y, 80, fontTotalDetail.Height), strFormat);

                    // The report body is complete, and HasMorePages stays false.
                    return;
                }

                // batiment stays null once compteur has passed the current rows while
                // previous-period rows remain.
                Batiment batiment = null;
                if (compteur < lstBatiments.Count)
                {
                    batiment = lstBatiments[compteur];
                }

                // Previous-period row printed on the same line, or null when the seller has none.
                Batiment batimentPrecedent = null;

                if (batiment != null)
                {
                    // Matched by IdVendeur only, and Find returns null when no previous row has
                    // that seller.
                    batimentPrecedent = lstBatimentsPrecedents.Find(v => v.IdVendeur == batiment.IdVendeur);
                }
                else
                {
                    // With no current row left, the remaining previous-period rows are printed one
                    // per pass from the front of the list. This list is not empty here, because of
                    // the check at the top of the loop.
                    batimentPrecedent = lstBatimentsPrecedents[0];
                }



                // A current row whose BatimentFr differs from the open group closes that group and
                // opens a new one.
                if (batiment != null && !codeCategorie.Equals(batiment.BatimentFr))
                {
                    // Skipped for the first row, which has no group to close. It is also skipped
                    // when changement says the closing lines were already drawn on the previous
                    // page and only the new heading was moved to this page.
                    if (compteur > 0 && !changement)
                    {
                        // The band counter continues from compteur, so grey shading keeps
                        // alternating across the inserted rows.
                        int indice = compteur;

                        // These are the previous-period rows of the closing group that no current
                        // row matched, because matched rows are removed after they are drawn.
                        // FindAll returns a separate list, so removing from lstBatimentsPrecedents
                        // inside the loop is allowed.
                        foreach (Batiment temp in lstBatimentsPrecedents.FindAll(c => c.BatimentFr.Equals(codeCategorie)))
                        {
                            if (indice % 2 > 0)
                            {
                                g.FillRectangle(greyBrush, new Rectangle(50, y, ev.PageBounds.Width, fontDetail.Height));
                            }
                            g.DrawString(temp.NoVendeur.PadRight(10, ' '), fontDetail, blackBrush, new Rectangle(50, y, 100, fontDetail.Height));
                            g.DrawString(temp.Vendeur, fontDetail, blackBrush, new Rectangle(100, y, 300, fontDetail.Height));

                            g.DrawString(temp.NbrTransac.ToString(), fontDetail, blackBrush, new Rectangle(690, y, 40, fontDetail.Height), strFormat);
                            g.DrawString(temp.SousTotal.ToString("C"), fontDetail, blackBrush, new Rectangle(725, y, 100, fontDetail.Height), strFormat);

                            db_marge = temp.SousTotal - temp.Cout;
                            // Margin percent of the previous-period row, computed as in the
                            // totals.
                            db_tempo = Math.Round(db_marge * 100 / temp.SousTotal, 2, MidpointRounding.AwayFromZero);
                            g.DrawString(db_marge.ToString("C"), fontDetail, blackBrush, new Rectangle(805, y, 120, fontDetail.Height), strFormat);
                            g.DrawString(db_tempo.ToString("F"), fontDetail, blackBrush, new Rectangle(915, y, 100, fontDetail.Height), strFormat);
                            // Share of all previous-period transactions.
                            g.DrawString(Math.Round(100 * temp.NbrTransac / nbrTransacPrecedente, 2, MidpointRounding.AwayFromZero).ToString() + "%", fontDetail, blackBrush, new Rectangle(980, y, 80, fontDetail.Height), strFormat);

                            g.DrawLine(pen, 700, y, 700, y + fontDetail.Height);

                            y += fontDetail.Height;
                            indice++;
                            // Removed as soon as it is drawn, so a page break below resumes with
                            // the rows not yet printed.
                            lstBatimentsPrecedents.Remove(temp);

                            // Returns with changement still false, so the next page finishes this
                            // group's leftover rows and then its total.
                            if (y >= basDePage)
                            {
                                ev.HasMorePages = true;
                                return;
                            }
                        }

                        // Clears any previous-period rows of the closed group that are still left
                        // in the list.
                        lstBatimentsPrecedents.RemoveAll(c => c.BatimentFr.Equals(codeCategorie));

                        // The label comes from the last current row drawn, which belongs to the
                        // group being closed.
                        if (Langue.IsAnglais())
                        {
                            g.DrawString("TOTAL " + lstBatiments[compteur - 1].BatimentAn.ToUpper(), fontTotalDetail, blackBrush, new Rectangle(30, y, 300, fontTotalDetail.Height));
                        }
                        else
                        {
                            g.DrawString("TOTAL " + lstBatiments[compteur - 1].BatimentFr.ToUpper(), fontTotalDetail, blackBrush, new Rectangle(30, y, 300, fontTotalDetail.Height));
                        }

                        // Same group totals as in the end-of-report branch, filtered on the
                        // closing codeCategorie.
                        g.DrawString(lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.NbrTransac).ToString(), fontTotalDetail, blackBrush, new Rectangle(290, y, 40, fontTotalDetail.Height), strFormat);
                        g.DrawString(lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal).ToString("C"), fontTotalDetail, blackBrush, new Rectangle(330, y, 100, fontTotalDetail.Height), strFormat);
                        db_marge = lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal) - lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.Cout);
                        db_tempo = Math.Round(db_marge * 100 / lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal), 2, MidpointRounding.AwayFromZero);
                        g.DrawString(db_marge.ToString("C"), fontTotalDetail, blackBrush, new Rectangle(410, y, 120, fontTotalDetail.Height), strFormat);
                        g.DrawString(db_tempo.ToString("F") + "%", fontTotalDetail, blackBrush, new Rectangle(530, y, 100, fontTotalDetail.Height), strFormat);
                        g.DrawString(Math.Round(100 * lstBatiments.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.NbrTransac) / nbrTransac, 2, MidpointRounding.AwayFromZero).ToString() + "%", fontTotalDetail, blackBrush, new Rectangle(595, y, 80, fontTotalDetail.Height), strFormat);
                        g.DrawLine(pen, 700, y, 700, y + fontDetail.Height);
                        g.DrawString(lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.NbrTransac).ToString(), fontTotalDetail, blackBrush, new Rectangle(690, y, 40, fontTotalDetail.Height), strFormat);
                        g.DrawString(lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal).ToString("C"), fontTotalDetail, blackBrush, new Rectangle(725, y, 100, fontTotalDetail.Height), strFormat);
                        db_marge = lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal) - lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.Cout);
                        db_tempo = Math.Round(db_marge * 100 / lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.SousTotal), 2, MidpointRounding.AwayFromZero);
                        g.DrawString(db_marge.ToString("C"), fontTotalDetail, blackBrush, new Rectangle(805, y, 120, fontTotalDetail.Height), strFormat);
                        g.DrawString(db_tempo.ToString("F") + "%", fontTotalDetail, blackBrush, new Rectangle(915, y, 100, fontTotalDetail.Height), strFormat);
                        g.DrawString((nbrTransacPrecedente == 0 ? 0 : Math.Round(100 * lstBatimentPrecedentsMirroir.FindAll(b => (b.BatimentFr.Equals(codeCategorie))).Sum(b => b.NbrTransac) / nbrTransacPrecedente, 2, MidpointRounding.AwayFromZero)).ToString() + "%", fontTotalDetail, blackBrush, new Rectangle(980, y, 80, fontTotalDetail.Height), strFormat);
                        // Leaves space between the group total and the next heading.
                        y += fontSousTitre.Height * 2;
                    }

                    // A heading needs at least 100 units of room, or it is moved to the next page.
                    // changement makes the next call skip the already-drawn closing lines and draw
                    // only the heading.
                    if (y >= basDePage - 100)
                    {
                        ev.HasMorePages = true;
                        changement = true;
                        return;
                    }

                    // Opens the new group, and later group totals are filtered on this value.
                    changement = false;
                    codeCategorie = batiment.BatimentFr;

                    if (Langue.IsAnglais())
                    {
                        g.DrawString(batiment.BatimentAn.ToUpper(), fontSousTitre, blackBrush, new Rectangle(30, y, 300, fontSousTitre.Height));
                    }
                    else
                    {
                        g.DrawString(batiment.BatimentFr.ToUpper(), fontSousTitre, blackBrush, new Rectangle(30, y, 300, fontSousTitre.Height));
                    }
                    y += fontSousTitre.Height;

                    // When the row's seller equals idVendeur, a bold seller line is added under
                    // the heading, with a blank line before it.
                    if (idVendeur == batiment.IdVendeur)
                    {
                        y += fontDetail.Height;
                        g.DrawString(batiment.NoVendeur.PadRight(10, ' '), fontSousTitre, blackBrush, new Rectangle(50, y, 300, fontSousTitre.Height));
                        g.DrawString(batiment.Vendeur, fontSousTitre, blackBrush, new Rectangle(100, y, 300, fontSousTitre.Height));
                        y += fontDetail.Height;
                    }
                }

                // Odd compteur values get a light grey band behind the row.
                if (compteur % 2 > 0)
                {
                    g.FillRectangle(greyBrush, new Rectangle(50, y, ev.PageBounds.Width, fontDetail.Height));
                }

                // Seller number and name come from the current row if there is one, otherwise from
                // the previous-period row.
                if (batiment != null)
                {
                    g.DrawString(batiment.NoVendeur.PadRight(10, ' '), fontDetail, blackBrush, new Rectangle(50, y, 100, fontDetail.Height));
                    g.DrawString(batiment.Vendeur, fontDetail, blackBrush, new Rectangle(100, y, 300, fontDetail.Height));
                }
                else
                {
                    g.DrawString(batimentPrecedent.NoVendeur.PadRight(10, ' '), fontDetail, blackBrush, new Rectangle(50, y, 100, fontDetail.Height));
                    g.DrawString(batimentPrecedent.Vendeur, fontDetail, blackBrush, new Rectangle(100, y, 300, fontDetail.Height));
                }

                // The right-hand columns stay empty when the seller has no previous-period row.
                if (batimentPrecedent != null)
                {
                    g.DrawString(batimentPrecedent.NbrTransac.ToString(), fontDetail, blackBrush, new Rectangle(690, y, 40, fontDetail.Height), strFormat);
                    g.DrawString(batimentPrecedent.SousTotal.ToString("C"), fontDetail, blackBrush, new Rectangle(725, y, 100, fontDetail.Height), strFormat);

                    // fl_tempo holds the margin, and it is also the value printed as currency.
                    fl_tempo = batimentPrecedent.SousTotal - batimentPrecedent.Cout;
                    db_tempo = Math.Round(fl_tempo * 100 / batimentPrecedent.SousTotal, 2, MidpointRounding.AwayFromZero);
                    g.DrawString(fl_tempo.ToString("C"), fontDetail, blackBrush, new Rectangle(805, y, 120, fontDetail.Height), strFormat);
                    g.DrawString(db_tempo.ToString("F") + "%", fontDetail, blackBrush, new Rectangle(915, y, 100, fontDetail.Height), strFormat);
                    g.DrawString(Math.Round(100 * batimentPrecedent.NbrTransac / nbrTransacPrecedente, 2, MidpointRounding.AwayFromZero).ToString() + "%", fontDetail, blackBrush, new Rectangle(980, y, 80, fontDetail.Height), strFormat);
                }

                // Vertical divider between the two periods, drawn on every row.
                g.DrawLine(pen, 700, y, 700, y + fontDetail.Height);

                // The left-hand columns stay empty for previous-only rows drawn after the current
                // list is exhausted.
                if (batiment != null)
                {
                    g.DrawString(batiment.NbrTransac.ToString(), fontDetail, blackBrush, new Rectangle(290, y, 40, fontDetail.Height), strFormat);
                    g.DrawString(batiment.SousTotal.ToString("C"), fontDetail, blackBrush, new Rectangle(330, y, 100, fontDetail.Height), strFormat);
                    fl_tempo = batiment.SousTotal - batiment.Cout;
                    db_tempo = Math.Round(fl_tempo * 100 / batiment.SousTotal, 2, MidpointRounding.AwayFromZero);
                    g.DrawString(fl_tempo.ToString("C"), fontDetail, blackBrush, new Rectangle(410, y, 120, fontDetail.Height), strFormat);
                    g.DrawString(db_tempo.ToString("F") + "%", fontDetail, blackBrush, new Rectangle(530, y, 100, fontDetail.Height), strFormat);
                    // Share of this seller's transactions in nbrTransac, for example 5 of 40 gives
                    // 12.50%.
                    g.DrawString(Math.Round(100 * batiment.NbrTransac / nbrTransac, 2, MidpointRounding.AwayFromZero).ToString("F") + "%", fontDetail, blackBrush, new Rectangle(595, y, 80, fontDetail.Height), strFormat);
                }


                // Moves to the next line whether or not a current row was drawn.
                y += fontDetail.Height;

                // compteur also advances for previous-only rows, which keeps the band alternation
                // going and keeps the end-of-report check true.
                compteur++;

                if (batimentPrecedent != null)
                {
                    // Removing the matched row keeps it out of the leftover rows printed when the
                    // group closes, and brings the list toward empty so the closing totals can
                    // run.
                    lstBatimentsPrecedents.Remove(batimentPrecedent);
                }

                // Page full: setting HasMorePages ends the loop, and the next call resumes at
                // compteur.
                if (y >= basDePage)
                {
                    ev.HasMorePages = true;
                }
            }
        }


    }
}
