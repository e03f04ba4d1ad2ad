/*
 * Renders the sales-statistics detail section of a printed report, one PrintPage call at a time.
 * Both methods walk lstVentes row by row. They draw currency and percentage columns with GDI+ and
 * add cost and price into instance fields, until crossing basDePage sets HasMorePages or the rows
 * run out and a GRAND TOTAL block is drawn. compteur, the totals and the grouping fields
 * (idVendeur, reference, changement) live on the instance, so each new page call continues from
 * where the last one stopped. The landscape method prints each vendor's current figures beside
 * that vendor's entry in lstVentesPrecedentes. The portrait method prints either a summary list or
 * a detail grouped by vendor, reference and invoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class ImpRapport : System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Detail de la statistique des ventes
        /// </summary>
        private void DetailStatistiqueVentePaysage(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            Font normal = new Font("Times New Roman", 8); 
            Font italic = new Font("Times New Roman", 9, FontStyle.Bold);
            Font gras = new Font("Times New Roman", 8, FontStyle.Bold);
            SolidBrush black = new SolidBrush(Color.Black);
            SolidBrush gray = new SolidBrush(Color.LightGray);
            Pen cadre = new Pen(black);
            // far right-aligns text inside its rectangle, so amounts of different widths line up
            // on the right edge of each column.
            StringFormat far = new StringFormat();
            far.Alignment = StringAlignment.Far;

            // Rows start thirteen font-heights down the page, and y grows by one font-height per
            // row.
            int y = normal.Height * 13;

            // The loop ends in two ways. Setting ev.HasMorePages requests another page, which the
            // next call continues from the instance fields. Otherwise the grand total is drawn and
            // the loop breaks.
            while (!ev.HasMorePages)
            {
                // Both sources must be used up. Current rows are walked by index, but
                // previous-year rows are removed as they print, so a vendor with only
                // previous-year sales is still printed once the current list is exhausted.
                if (compteur >= lstVentes.Count && lstVentesPrecedentes.Count == 0)
                {
                    #region Calcul le total general
                    y += normal.Height;
                    graphics.DrawLine(cadre, 10, y, ev.PageBounds.Width - 60, y);
                    graphics.DrawString("GRAND TOTAL", gras, black, new Rectangle(10, y + 10, 160, normal.Height));
                    // Amounts use the current culture's currency format. Previous-year totals go
                    // in the column group starting at x 610 and current-year totals in the group
                    // starting at x 170, matching the row layout below.
                    graphics.DrawString(totalAchatPrecedent.ToString("C"), gras, black, new Rectangle(610, y + 10, 75, normal.Height), far);
                    graphics.DrawString(totalVentePrecedent.ToString("C"), gras, black, new Rectangle(690, y + 10, 75, normal.Height), far);
                    graphics.DrawString(totalAchat.ToString("C"), gras, black, new Rectangle(170, y + 10, 75, normal.Height), far);
                    graphics.DrawString(totalVente.ToString("C"), gras, black, new Rectangle(250, y + 10, 75, normal.Height), far);

                    double profitPrecedentTotal = totalVentePrecedent - totalAchatPrecedent;
                    double profitTotal = totalVente - totalAchat;

                    // margeTotal comes from the previous-year totals and is drawn in the
                    // previous-year margin column at x 825. margePrecedentTotal comes from the
                    // current-year totals and is drawn at x 385. Margin is profit over price:
                    // price 200 and cost 150 give 50 * 100 / 200 = 25.00%.
                    double margeTotal = Math.Round((totalVentePrecedent - totalAchatPrecedent) * 100 / totalVentePrecedent, 2, MidpointRounding.AwayFromZero);
                    double margePrecedentTotal = Math.Round(((totalVente - totalAchat) * 100) / totalVente, 2, MidpointRounding.AwayFromZero);

                    // A zero cost total becomes 0.01 so the markup below has a non-zero divisor.
                    // This writes into the fields themselves, after the cost totals and margins
                    // above were already drawn from the original values.
                    if (totalAchat == 0) totalAchat = 0.01;
                    if (totalAchatPrecedent == 0) totalAchatPrecedent = 0.01;

                    // Markup is profit over cost, rounded to two decimals with midpoints away from
                    // zero. Price 200 and cost 150 give 50 * 100 / 150 = 33.33%.
                    double pourcentTotal = Math.Round((totalVente - totalAchat) * 100 / totalAchat, 2, MidpointRounding.AwayFromZero);
                    double pourcentPrecedentTotal = Math.Round((totalVentePrecedent - totalAchatPrecedent) * 100 / totalAchatPrecedent, 2, MidpointRounding.AwayFromZero);

                    graphics.DrawString(profitPrecedentTotal.ToString("C"), gras, black, new Rectangle(775, y + 10, 75, gras.Height), far);
                    // Previous-year percentages use the default number format while current-year
                    // ones use "F", so the same 25 prints as 25% here and as 25.00% in the
                    // current-year columns.
                    graphics.DrawString(margeTotal.ToString() + "%", gras, black, new Rectangle(825, y + 10, 120, gras.Height), far);
                    graphics.DrawString(pourcentPrecedentTotal.ToString() + "%", gras, black, new Rectangle(925, y + 10, 120, gras.Height), far);

                    graphics.DrawString(profitTotal.ToString("C"), gras, black, new Rectangle(335, y + 10, 75, gras.Height), far);
                    graphics.DrawString(margePrecedentTotal.ToString("F") + "%", gras, black, new Rectangle(385, y + 10, 120, gras.Height), far);
                    graphics.DrawString(pourcentTotal.ToString("F") + "%", gras, black, new Rectangle(480, y + 10, 120, gras.Height), far);

                    //Cadre autour des ventes
                    graphics.DrawLine(cadre, 610, y + normal.Height * 2, 610, normal.Height * 8);                    
                    #endregion

                    break;
                }
                // vente stays null once compteur passes the end of lstVentes, and each later
                // iteration prints one leftover previous-year row.
                Vente vente = null;
                if (compteur < lstVentes.Count)
                    vente = lstVentes[compteur];
                // With a current row, the previous-year row is the one with the same IdVendeur, or
                // null if that vendor has none. Without one, the first leftover entry is taken; it
                // exists because the exit test above failed.
                Vente venteClone = null;
                if(vente != null)
                    venteClone = lstVentesPrecedentes.Find(v => v.IdVendeur == vente.IdVendeur);
                else
                    venteClone = lstVentesPrecedentes[0];

                // Odd values of compteur get a light gray band, so rows 1, 3 and 5 are shaded.
                // compteur keeps counting through the leftover previous-year rows.
                if (compteur % 2 > 0)
                    graphics.FillRectangle(gray, new Rectangle(10, y, ev.PageBounds.Width - 60, normal.Height));

                // Vendor number and name come from the current row when there is one, otherwise
                // from the previous-year row.
                if (vente != null)
                {
                    graphics.DrawString(vente.NoVendeur.PadRight(10, ' '), normal, black, new Rectangle(10, y, 100, normal.Height));
                    graphics.DrawString(vente.Vendeur, normal, black, new Rectangle(60, y, 300, normal.Height));
                }
                else
                {
                    graphics.DrawString(venteClone.NoVendeur.PadRight(10, ' '), normal, black, new Rectangle(10, y, 100, normal.Height));
                    graphics.DrawString(venteClone.Vendeur, normal, black, new Rectangle(60, y, 300, normal.Height));
                }

                #region Vente annee precedente
                if (venteClone != null)
                {
                    // Each previous-year row is added to the totals once, because it is removed
                    // from lstVentesPrecedentes at the end of the iteration.
                    totalAchatPrecedent += venteClone.Cout;
                    totalVentePrecedent += venteClone.Prix;

                    graphics.DrawString(venteClone.Cout.ToString("C"), normal, black, new Rectangle(610, y, 75, normal.Height), far);
                    graphics.DrawString(venteClone.Prix.ToString("C"), normal, black, new Rectangle(690, y, 75, normal.Height), far);
                }
                else 
                {
                    graphics.DrawString(string.Empty, normal, black, new Rectangle(310, y, 100, normal.Height), far);
                    graphics.DrawString(string.Empty, normal, black, new Rectangle(400, y, 100, normal.Height), far);
                }
                #endregion

                #region Vente
                if (vente != null)
                {
                    totalAchat += vente.Cout;
                    totalVente += vente.Prix;

                    graphics.DrawString(vente.Cout.ToString("C"), normal, black, new Rectangle(170, y, 75, normal.Height), far);
                    graphics.DrawString(vente.Prix.ToString("C"), normal, black, new Rectangle(250, y, 75, normal.Height), far);
                }
                else
                {
                    graphics.DrawString(string.Empty, normal, black, new Rectangle(690, y, 100, normal.Height), far);
                    graphics.DrawString(string.Empty, normal, black, new Rectangle(780, y, 100, normal.Height), far);
                }
                #endregion

                #region Calcul Total pour annee precedente
                // Per-row figures default to 0 and are drawn only when their source row exists.
                double profitPrecedent = 0;
                double margePrecedent = 0;
                double pourcentPrecedent = 0;

                if(venteClone != null)
                {
                    profitPrecedent = venteClone.Prix - venteClone.Cout;
                    // Margin divides by price. The cost guard that follows writes 0.01 into the
                    // Vente object itself, after its cost was already added to the previous-year
                    // totals above.
                    margePrecedent = Math.Round((venteClone.Prix - venteClone.Cout) * 100 / venteClone.Prix, 2, MidpointRounding.AwayFromZero);

                    if (venteClone.Cout == 0)
                        venteClone.Cout = 0.01;

                    // Price 50 with a cost of 0 gives (50 - 0.01) * 100 / 0.01 = 499900.00% after
                    // the guard.
                    pourcentPrecedent = Math.Round((venteClone.Prix - venteClone.Cout) * 100 / venteClone.Cout, 2, MidpointRounding.AwayFromZero);
                }

                double profit = 0;
                double marge = 0;
                double pourcent = 0;

                if(vente != null)
                {
                    profit = vente.Prix - vente.Cout;
                    marge = Math.Round((vente.Prix - vente.Cout) * 100 / vente.Prix, 2, MidpointRounding.AwayFromZero);

                    // Same guard for the current row: the 0.01 is stored in the lstVentes entry,
                    // and the totals above keep the original zero.
                    if (vente.Cout == 0)
                        vente.Cout = 0.01;

                    pourcent = Math.Round((vente.Prix - vente.Cout) * 100 / vente.Cout, 2, MidpointRounding.AwayFromZero);
                }
                #endregion

                #region Profit est en pourcent Precedent
                if (venteClone != null)
                {
                    graphics.DrawString(profitPrecedent.ToString("C"), normal, black, new Rectangle(775, y, 75, normal.Height), far);
                    graphics.DrawString(margePrecedent.ToString() + "%", normal, black, new Rectangle(825, y, 120, normal.Height), far);
                    graphics.DrawString(pourcentPrecedent.ToString() + "%", normal, black, new Rectangle(925, y, 120, normal.Height), far);
                }
                else
                {

                    graphics.DrawString(string.Empty, normal, black, new Rectangle(490, y, 100, normal.Height), far);
                    graphics.DrawString(string.Empty, normal, black, new Rectangle(560, y, 100, normal.Height), far);
                }
                #endregion

                #region Profit est en pourcent
                if (vente != null)
                {
                    graphics.DrawString(profit.ToString("C"), normal, black, new Rectangle(335, y, 75, normal.Height), far);
                    graphics.DrawString(marge.ToString("F") + "%", normal, black, new Rectangle(385, y, 120, normal.Height), far);
                    graphics.DrawString(pourcent.ToString("F") + "%", normal, black, new Rectangle(480, y, 120, normal.Height), far);
                }
                else
                {
                    graphics.DrawString(string.Empty, normal, black, new Rectangle(870, y, 100, normal.Height), far);
                    graphics.DrawString(string.Empty, normal, black, new Rectangle(955, y, 100, normal.Height), far);
                }
                #endregion

                // compteur advances only after the whole row is drawn, so a page break below never
                // skips a row.
                y += normal.Height;
                compteur++;

                // Removing the matched row shrinks lstVentesPrecedentes to the vendors not yet
                // printed. Both the leftover pass and the exit test rely on that.
                if (venteClone != null)
                    lstVentesPrecedentes.Remove(venteClone);
                
                // Crossing basDePage ends the loop after the row just drawn, which may extend up
                // to one font-height past it.
                if (y >= basDePage)    
                    ev.HasMorePages = true;
            }
        }
        /// <summary>
        /// Detail de la statistique des ventes
        /// </summary>
        private void DetailStatistiqueVente(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            Font normal = new Font("Times New Roman", 8); 
            Font italic = new Font("Times New Roman", 9, FontStyle.Bold);
            Font gras = new Font("Times New Roman", 8, FontStyle.Bold);
            SolidBrush black = new SolidBrush(Color.Black);
            SolidBrush gray = new SolidBrush(Color.LightGray);
            Pen cadre = new Pen(black);
            StringFormat far = new StringFormat();
            far.Alignment = StringAlignment.Far;
            // center is used only for the category code column.
            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;

            // Rows start twelve font-heights down the page.
            int y = normal.Height * 12;

            // In one-vendor-per-page mode, a vendor change also ends the loop, through
            // HasMorePages and continue. compteur is left on that vendor's first row, which is
            // then drawn on the next page.
            while (!ev.HasMorePages)
            {
                // After the last row, detail mode first closes the open vendor group, then the
                // GRAND TOTAL is drawn.
                if (compteur >= lstVentes.Count)
                {
                    // The closing vendor total is drawn only in detail mode and only when
                    // idVendeur is non-negative.
                    if (!isSommaire && idVendeur >= 0)
                    {
                        if (unVendeurParPage)
                        {
                            // In one-vendor-per-page mode the vendor total sits below a full-width
                            // rule with a blank line on each side.
                            y += normal.Height;
                            ev.Graphics.DrawLine(cadre, 0, y, ev.PageBounds.Width, y);
                            y += normal.Height;
                        }

                        graphics.DrawString("TOTAL " + lstVentes.Find(v => v.IdVendeur == idVendeur).Vendeur, gras, black, new Rectangle(10, y, 300, normal.Height));

                        // The group total is summed from every row of lstVentes with this
                        // IdVendeur rather than taken from the running fields. Those fields hold
                        // only the current vendor in one-vendor-per-page mode and the whole report
                        // otherwise.
                        double totalAchatVendeur = lstVentes.FindAll(v => v.IdVendeur == idVendeur).Sum(s => Convert.ToDouble(s.Cout));
                        double totalVenteVedndeur = lstVentes.FindAll(v => v.IdVendeur == idVendeur).Sum(s => Convert.ToDouble(s.Prix));

                        graphics.DrawString(totalAchatVendeur.ToString("C"), gras, black, new Rectangle(400, y, 70, normal.Height), far);
                        graphics.DrawString(totalVenteVedndeur.ToString("C"), gras, black, new Rectangle(470, y, 70, normal.Height), far);

                        double profitVendeur = totalVenteVedndeur - totalAchatVendeur;

                        // Vendor margin divides by the summed price and vendor markup by the
                        // summed cost, with a zero cost sum replaced by 0.01 first.
                        double margeVendeur = Math.Round((totalVenteVedndeur - totalAchatVendeur) * 100 / totalVenteVedndeur, 2, MidpointRounding.AwayFromZero);

                        if (totalAchatVendeur == 0)
                            totalAchatVendeur = 0.01;

                        double pourcentVendeur = Math.Round((totalVenteVedndeur - totalAchatVendeur) * 100 / totalAchatVendeur, 2, MidpointRounding.AwayFromZero);


                        graphics.DrawString(profitVendeur.ToString("C"), gras, black, new Rectangle(535, y, 70, normal.Height), far);
                        graphics.DrawString(margeVendeur.ToString("F") + "%", gras, black, new Rectangle(575, y, 120, normal.Height), far);
                        graphics.DrawString(pourcentVendeur.ToString("F") + "%", gras, black, new Rectangle(680, y, 120, normal.Height), far);

                        y += normal.Height * 2;

                        // In one-vendor-per-page mode the method returns without a GRAND TOTAL,
                        // because totalAchat and totalVente were reset at each vendor change and
                        // would cover only this last vendor.
                        if (unVendeurParPage)
                            return;
                    }
                    else
                        y += normal.Height;

                    // Summary and detail modes put amounts in different columns: summary columns
                    // start at x 200, detail columns at x 400.
                    graphics.DrawLine(cadre, 0, y, ev.PageBounds.Width, y);
                    graphics.DrawString("GRAND TOTAL", italic, black, new Rectangle(10, y + 10, 160, normal.Height));
                    if (isSommaire)
                    {
                        graphics.DrawString(totalAchat.ToString("C"), italic, black, new Rectangle(200, y + 10, 80, normal.Height), far);
                        graphics.DrawString(totalVente.ToString("C"), italic, black, new Rectangle(305, y + 10, 85, normal.Height), far);
                    }
                    else
                    {
                        graphics.DrawString(totalAchat.ToString("C"), italic, black, new Rectangle(400, y + 10, 70, normal.Height), far);
                        graphics.DrawString(totalVente.ToString("C"), italic, black, new Rectangle(470, y + 10, 70, normal.Height), far);
                    }

                    double profitTotal = totalVente - totalAchat;

                    double margeTotal = Math.Round((totalVente - totalAchat) * 100 / totalVente, 2, MidpointRounding.AwayFromZero);


                    // The zero-cost guard is applied to the field after the margin is computed, so
                    // only the markup uses 0.01.
                    if (totalAchat == 0)
                        totalAchat = 0.01;

                    double pourcentTotal = Math.Round((totalVente - totalAchat) * 100 / totalAchat, 2, MidpointRounding.AwayFromZero);

                    if (isSommaire)
                    {
                        graphics.DrawString(profitTotal.ToString("C"), italic, black, new Rectangle(405, y + 10, 95, normal.Height), far);
                        graphics.DrawString(margeTotal.ToString("F") + "%", italic, black, new Rectangle(515, y + 10, 120, normal.Height), far);
                        graphics.DrawString(pourcentTotal.ToString("F") + "%", italic, black, new Rectangle(655, y + 10, 135, normal.Height), far);
                    }
                    else
                    {
                        graphics.DrawString(profitTotal.ToString("C"), italic, black, new Rectangle(535, y + 10, 70, normal.Height), far);
                        graphics.DrawString(margeTotal.ToString("F") + "%", italic, black, new Rectangle(575, y + 10, 120, normal.Height), far);
                        graphics.DrawString(pourcentTotal.ToString("F") + "%", italic, black, new Rectangle(680, y + 10, 120, normal.Height), far);
                    }
                    break;
                }

                // compteur is below the list count here, so this index is in range.
                ImpRapport.Vente vente = lstVentes[compteur];

                if (!isSommaire)
                {
                    // A row whose IdVendeur differs from idVendeur opens a new vendor group.
                    // Groups are detected only against the previous row, so each vendor's rows
                    // must be adjacent to form a single group.
                    if (idVendeur != vente.IdVendeur)
                    {
                        // In one-vendor-per-page mode, a rule and a total close the previous
                        // vendor; idVendeur still names that vendor when it is looked up. The
                        // running fields hold only that vendor because they are reset just below.
                        // Setting changement makes the next page open with the new vendor's
                        // header.
                        if (compteur > 0 && unVendeurParPage)
                        {
                            y += normal.Height;
                            ev.Graphics.DrawLine(cadre, 0, y, ev.PageBounds.Width, y);
                            y += normal.Height;

                            graphics.DrawString("TOTAL " + lstVentes.Find(v => v.IdVendeur == idVendeur).Vendeur, gras, black, new Rectangle(10, y, 300, normal.Height));

                            graphics.DrawString(totalAchat.ToString("C"), gras, black, new Rectangle(400, y, 70, normal.Height), far);
                            graphics.DrawString(totalVente.ToString("C"), gras, black, new Rectangle(470, y, 70, normal.Height), far);

                            double profitVendeur = totalVente - totalAchat;

                            double margeVendeur = Math.Round((totalVente - totalAchat) * 100 / totalVente, 2, MidpointRounding.AwayFromZero);

                            if (totalAchat == 0)
                                totalAchat = 0.01;

                            double pourcentVendeur = Math.Round((totalVente - totalAchat) * 100 / totalAchat, 2, MidpointRounding.AwayFromZero);


                            graphics.DrawString(profitVendeur.ToString("C"), gras, black, new Rectangle(535, y, 70, normal.Height), far);
                            graphics.DrawString(margeVendeur.ToString("F") + "%", gras, black, new Rectangle(575, y, 120, normal.Height), far);
                            graphics.DrawString(pourcentVendeur.ToString("F") + "%", gras, black, new Rectangle(680, y, 120, normal.Height), far);

                            totalAchat = 0;
                            totalVente = 0;

                            ev.HasMorePages = true;
                            idVendeur = vente.IdVendeur;
                            changement = true;

                            // continue re-tests the loop condition, now false, so the method
                            // leaves with compteur unchanged and this same row is drawn first on
                            // the next page.
                            continue;
                        }
                        else 
                        {
                            // Otherwise the previous vendor's total is summed from lstVentes,
                            // since the running fields here accumulate the whole report. The first
                            // row has no earlier group to close.
                            if (compteur > 0)
                            {
                                graphics.DrawString("TOTAL " + lstVentes.Find(v => v.IdVendeur == idVendeur).Vendeur, gras, black, new Rectangle(10, y, 300, normal.Height));

                                double totalAchatVendeur = lstVentes.FindAll(v => v.IdVendeur == idVendeur).Sum(s => Convert.ToDouble(s.Cout));
                                double totalVenteVedndeur = lstVentes.FindAll(v => v.IdVendeur == idVendeur).Sum(s => Convert.ToDouble(s.Prix));

                                graphics.DrawString(totalAchatVendeur.ToString("C"), gras, black, new Rectangle(400, y, 70, normal.Height), far);
                                graphics.DrawString(totalVenteVedndeur.ToString("C"), gras, black, new Rectangle(470, y, 70, normal.Height), far);

                                double profitVendeur = totalVenteVedndeur - totalAchatVendeur;

                                double margeVendeur = Math.Round((totalVenteVedndeur - totalAchatVendeur) * 100 / totalVenteVedndeur, 2, MidpointRounding.AwayFromZero);

                                if (totalAchatVendeur == 0)
                                    totalAchatVendeur = 0.01;

                                double pourcentVendeur = Math.Round((totalVenteVedndeur - totalAchatVendeur) * 100 / totalAchatVendeur, 2, MidpointRounding.AwayFromZero);

                                graphics.DrawString(profitVendeur.ToString("C"), gras, black, new Rectangle(535, y, 70, normal.Height), far);
                                graphics.DrawString(margeVendeur.ToString("F") + "%", gras, black, new Rectangle(575, y, 120, normal.Height), far);
                                graphics.DrawString(pourcentVendeur.ToString("F") + "%", gras, black, new Rectangle(680, y, 120, normal.Height), far);

                                y += normal.Height;
                            }

                            idVendeur = vente.IdVendeur;
                            // A new vendor header is not started within 100 units of basDePage.
                            // The page ends and changement carries the header over; idVendeur
                            // already matches on the next page, so no total is repeated.
                            if (y >= basDePage - 100)
                            {
                                ev.HasMorePages = true;
                                idVendeur = vente.IdVendeur;
                                changement = true;

                                continue;
                            }
                            else
                            {
                                // A blank line separates vendor groups, except before the first
                                // one.
                                if(compteur > 0)
                                    y += normal.Height;

                                graphics.DrawString(vente.NoVendeur.PadRight(10, ' '), italic, black, new Rectangle(10, y, 300, italic.Height));
                                graphics.DrawString(vente.Vendeur, italic, black, new Rectangle(60, y, 300, italic.Height));
                                y += normal.Height;
                            }
                        }
                    }

                    // changement is set only by the two page-ending branches above. It prints the
                    // vendor header once at the top of the continuation page, then is cleared so
                    // later rows do not repeat it.
                    if (changement)
                    {
                        changement = false;
                        graphics.DrawString(vente.NoVendeur.PadRight(10, ' '), italic, black, new Rectangle(10, y, 300, italic.Height));
                        graphics.DrawString(vente.Vendeur, italic, black, new Rectangle(60, y, 300, italic.Height));
                        y += normal.Height;
                    }
                }
                else
                {
                    // Summary mode shades odd rows gray and repeats the vendor on every row
                    // instead of grouping.
                    if (compteur % 2 > 0)
                        graphics.FillRectangle(gray, new Rectangle(10, y, ev.PageBounds.Width - 60, normal.Height));

                    graphics.DrawString(vente.NoVendeur.PadRight(10, ' '), normal, black, new Rectangle(10, y, 300, normal.Height));
                    graphics.DrawString(vente.Vendeur, normal, black, new Rectangle(60, y, 300, normal.Height));
                }

                if (!isSommaire)
                {
                    // A gray reference band is drawn when the reference differs from that of the
                    // last banded row. The field persists across pages, so a page that continues
                    // the same reference shows no band.
                    if (reference != vente.Reference)
                    {
                        reference = vente.Reference;

                        graphics.FillRectangle(gray, new Rectangle(10, y, ev.PageBounds.Width - 60, normal.Height));
                        graphics.DrawString("RÉF/REF : " + vente.Reference.ToString() + " | " + vente.DateTransaction.ToLongDateString().ToUpper() + " | CLIENT : " + vente.Client, gras, black, new Rectangle(10, y, 400, gras.Height));
                        y += gras.Height;
                    }
                }

                //Facture
                if (!isSommaire)
                {
                    // Invoice number and date are drawn only on the first row of each run of equal
                    // NoFacture values, compared with the row just before in the list. Sequence,
                    // product code and category are drawn on every row.
                    if (compteur == 0 || !lstVentes[compteur - 1].NoFacture.Equals(vente.NoFacture))
                        graphics.DrawString(vente.NoFacture + " | " + vente.DateFacture.ToShortDateString().ToUpper() + " | ", normal, black, new Rectangle(20, y, 120, normal.Height));
                    graphics.DrawString(vente.Sequence.ToString() + " " + vente.CodeProduit, normal, black, new Rectangle(145, y, 230, normal.Height));
                    graphics.DrawString(vente.catCode, normal, black, new Rectangle(380, y, 40, normal.Height), center);
                }

                #region Total des ventes
                // Totals take the cost before the zero-cost guard below, so they keep the original
                // zero.
                totalAchat += vente.Cout;
                totalVente += vente.Prix;

                if (isSommaire)
                {
                    graphics.DrawString(vente.Cout.ToString("C"), normal, black, new Rectangle(200, y, 80, normal.Height), far);
                    graphics.DrawString(vente.Prix.ToString("C"), normal, black, new Rectangle(305, y, 85, normal.Height), far);
                }
                else
                {
                    graphics.DrawString(vente.Cout.ToString("C"), normal, black, new Rectangle(400, y, 70, normal.Height), far);
                    graphics.DrawString(vente.Prix.ToString("C"), normal, black, new Rectangle(470, y, 70, normal.Height), far);
                }
                #endregion

                double profit = vente.Prix - vente.Cout;

                // Margin is profit over price, as in the totals: price 200 and cost 150 give
                // 25.00%.
                double marge = Math.Round((vente.Prix - vente.Cout) * 100 / vente.Prix, 2, MidpointRounding.AwayFromZero);

                // Writing 0.01 into vente.Cout changes the row held in lstVentes, so vendor totals
                // summed later from lstVentes count 0.01 for that row. Price 50 with a cost of 0
                // gives a markup of 499900.00%.
                if (vente.Cout == 0)
                    vente.Cout = 0.01;

                double pourcent = Math.Round((vente.Prix - vente.Cout) * 100 / vente.Cout, 2, MidpointRounding.AwayFromZero);

                //Profit est en Pourcent
                if (isSommaire)
                {
                    graphics.DrawString(profit.ToString("C"), normal, black, new Rectangle(405, y, 95, normal.Height), far);
                    graphics.DrawString(marge.ToString("F") + "%", normal, black, new Rectangle(515, y, 120, normal.Height), far);
                    graphics.DrawString(pourcent.ToString("F") + "%", normal, black, new Rectangle(655, y, 135, normal.Height), far);
                }
                else
                {
                    graphics.DrawString(profit.ToString("C"), normal, black, new Rectangle(535, y, 70, normal.Height), far);
                    graphics.DrawString(marge.ToString("F") + "%", normal, black, new Rectangle(575, y, 120, normal.Height), far);
                    graphics.DrawString(pourcent.ToString("F") + "%", normal, black, new Rectangle(680, y, 120, normal.Height), far);
                }

                // The row counter advances only after the whole row is drawn.
                y += normal.Height;
                compteur++;

                // Crossing basDePage ends this page. compteur already points at the next row, so
                // the next call continues there.
                if (y >= basDePage)
                    ev.HasMorePages = true;
            }
        }
    }
}
