/*
 * Prints a sales statistics report grouped by category, one page per call, with each sale's cost,
 * price, profit, margin on price and markup on cost. It adds subtotals per category and, outside
 * summary mode, per vendor, then a grand total split into pose and non-pose sales.
 * DetailStatistiqueVenteParCat draws rows from lstVentes starting at the field compteur and stops
 * as soon as it sets ev.HasMorePages, so the next call resumes at the same row. The running
 * totals, current category, vendor, reference and the changement flag are also fields, so they
 * carry over from one page to the next. isSommaire switches between a compact one-line-per-sale
 * layout and a detailed layout with vendor, reference and invoice headers.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Draws one page. The while loop runs until a branch sets ev.HasMorePages, or until it
        /// returns after the grand totals. Every continue that follows a HasMorePages assignment
        /// therefore leaves the loop and ends the page. The two layouts use different columns:
        /// summary mode puts cost, price, profit, margin and markup at x 200/305/405/515/655, and
        /// detail mode uses 400/470/535/575/680.
        /// </summary>
        void DetailStatistiqueVenteParCat(PrintPageEventArgs ev)
        {
            Graphics graphic = ev.Graphics;
            // font8i is an 8 point bold font. It is used for headers and totals, and font8Normal
            // is used for ordinary sale rows.
            Font font8Normal = new Font("Times New Roman", 8),
                font9Gras = new Font("Times New Roman", 9, FontStyle.Bold),
                font8i = new Font("Times New Roman", 8, FontStyle.Bold);
            SolidBrush sb = new SolidBrush(Color.Black),
                sbGray = new SolidBrush(Color.LightGray);
            Pen penNoir = new Pen(sb);
            // With Alignment set to Far, text is pushed to the right edge of its rectangle, so
            // amounts line up on the right. centerCenter centres the category code column.
            StringFormat centerFar = new StringFormat();
            centerFar.Alignment = StringAlignment.Far;
            StringFormat centerCenter = new StringFormat();
            centerCenter.Alignment = StringAlignment.Center;
            // The first row starts twelve normal line heights below the page top. The same start
            // applies on every page, because y is local and is recomputed on each call.
            int y = font8Normal.Height * 12;
            // Each pass handles either the end-of-list totals or exactly one sale, after first
            // emitting any vendor, category or reference headers that the sale needs.
            while (!ev.HasMorePages)
            {
                // Once every sale has been drawn, this block prints the closing totals. When
                // unVendeurParPage is true this block is skipped, and the check further down
                // returns without any grand total.
                if ((compteur >= lstVentes.Count && !unVendeurParPage))
                {
                    // Closes the last vendor's subtotal in detail mode. The subtotal is printed
                    // only when that vendor has more than one sale in the current category, since
                    // with a single sale it would just repeat the row above it.
                    if (!isSommaire && lstVentes.FindAll(vente => vente.IdVendeur == idVendeur && vente.catCode.Equals(codeCategorie)).Count > 1)
                    {
                        // The name comes from the first sale in the list with this vendor id, not
                        // from a sale in the current category.
                        graphic.DrawString("TOTAL " + lstVentes.Find(vente => vente.IdVendeur == idVendeur).Vendeur, font8Normal, sb, new Rectangle(20, y, 300, font8Normal.Height));
                        double cout = lstVentes.FindAll(vente => vente.IdVendeur == idVendeur && vente.catCode.Equals(codeCategorie)).Sum(s => s.Cout);
                        double prix = lstVentes.FindAll(vente => vente.IdVendeur == idVendeur && vente.catCode.Equals(codeCategorie)).Sum(s => s.Prix);
                        graphic.DrawString(cout.ToString("C"), font8Normal, sb, new Rectangle(400, y + 5, 70, font8Normal.Height), centerFar);
                        graphic.DrawString(prix.ToString("C"), font8Normal, sb, new Rectangle(470, y + 5, 70, font8Normal.Height), centerFar);
                        double benefice = prix - cout;
                        // Margin is profit over price. For example, price 150 and cost 100 give 50
                        // × 100 / 150 = 33.333, which rounds to 33.33%.
                        double pourecBenefice = Math.Round(((prix - cout) * 100) / prix, 2, MidpointRounding.AwayFromZero);
                        // The zero cost is replaced only after the margin has been computed. The
                        // markup on the next line therefore divides by 0.01, so price 10 gives (10
                        // - 0.01) × 100 / 0.01 = 99900%.
                        if (cout == 0)
                            cout = 0.01;
                        // Markup is profit over cost. With price 150 and cost 100 it is 50 × 100 /
                        // 100 = 50%.
                        double pourecBase = Math.Round(((prix - cout) * 100) / cout, 2, MidpointRounding.AwayFromZero);
                        graphic.DrawString(benefice.ToString("C"), font8Normal, sb, new Rectangle(535, y + 5, 70, font8Normal.Height), centerFar);
                        graphic.DrawString(pourecBenefice.ToString() + "%", font8Normal, sb, new Rectangle(575, y + 5, 120, font8Normal.Height), centerFar);
                        graphic.DrawString(pourecBase.ToString() + "%", font8Normal, sb, new Rectangle(680, y + 5, 120, font8Normal.Height), centerFar);
                        y += font8Normal.Height;
                    }

                    // This guard keeps lstVentes[compteur - 1] in range. With an empty list
                    // compteur is 0, so the label is skipped, but the zero amounts below are still
                    // drawn.
                    if (lstVentes.Count > 0)
                    {
                        if (Langue.IsAnglais())
                            graphic.DrawString("TOTAL " + lstVentes[compteur - 1].catDescriptionAn.ToUpper(), font8i, sb, new Rectangle(10, y, 300, font8Normal.Height));
                        else
                            graphic.DrawString("TOTAL " + lstVentes[compteur - 1].catDescriptionfr.ToUpper(), font8i, sb, new Rectangle(10, y, 300, font8Normal.Height));
                    }
                    // Category total for the last category. totalAchatCat and totalVenteCat hold
                    // only the sales added since the last category change.
                    if (isSommaire)
                    {
                        graphic.DrawString(totalAchatCat.ToString("C"), font8i, sb, new Rectangle(200, y, 80, font8Normal.Height), centerFar);
                        graphic.DrawString(totalVenteCat.ToString("C"), font8i, sb, new Rectangle(305, y, 85, font8Normal.Height), centerFar);
                    }
                    else
                    {
                        graphic.DrawString(totalAchatCat.ToString("C"), font8i, sb, new Rectangle(400, y, 70, font8Normal.Height), centerFar);
                        graphic.DrawString(totalVenteCat.ToString("C"), font8i, sb, new Rectangle(470, y, 70, font8Normal.Height), centerFar);
                    }
                    double benefice3 = totalVenteCat - totalAchatCat;
                    // Same margin and markup formulas as for a single sale, applied to the
                    // category sums.
                    double pourecBenefice3 = Math.Round(((totalVenteCat - totalAchatCat) * 100) / totalVenteCat, 2, MidpointRounding.AwayFromZero);
                    // This writes 0.01 into the field itself. The field keeps that value until the
                    // next category resets it to 0.
                    if (totalAchatCat == 0)
                        totalAchatCat = 0.01;
                    double pourecBase3 = Math.Round(((totalVenteCat - totalAchatCat) * 100) / totalAchatCat, 2, MidpointRounding.AwayFromZero);
                    if (isSommaire)
                    {
                        graphic.DrawString(benefice3.ToString("C"), font8i, sb, new Rectangle(405, y, 95, font8Normal.Height), centerFar);
                        graphic.DrawString(pourecBenefice3.ToString() + "%", font8i, sb, new Rectangle(515, y, 120, font8Normal.Height), centerFar);
                        graphic.DrawString(pourecBase3.ToString() + "%", font8i, sb, new Rectangle(655, y, 135, font8Normal.Height), centerFar);
                    }
                    else
                    {
                        graphic.DrawString(benefice3.ToString("C"), font8i, sb, new Rectangle(535, y, 70, font8Normal.Height), centerFar);
                        graphic.DrawString(pourecBenefice3.ToString() + "%", font8i, sb, new Rectangle(575, y, 120, font8Normal.Height), centerFar);
                        graphic.DrawString(pourecBase3.ToString() + "%", font8i, sb, new Rectangle(680, y, 120, font8Normal.Height), centerFar);
                    }
                    y += font8Normal.Height * 2;
                    // The three grand-total lines need at least 100 units above basDePage. If
                    // there is not enough room, a new page is requested. The next call comes back
                    // into this same branch, so the vendor subtotal and the category total are
                    // drawn again at the top of the new page, followed by the grand totals.
                    if (y < basDePage - 100)
                    {//si la totatalisation n'a pas pris tous l'espace
                        #region calcul 
                        // A full-width rule separates the category totals from the grand totals.
                        graphic.DrawLine(penNoir, 0, y, ev.PageBounds.Width, y);
                        graphic.DrawString("GRAND TOTAL", font8i, sb, new Rectangle(10, y + 5, 160, font8Normal.Height));
                        if (isSommaire)
                        {
                            graphic.DrawString(totalAchat.ToString("C"), font8i, sb, new Rectangle(200, y + 5, 80, font8Normal.Height), centerFar);
                            graphic.DrawString(totalVente.ToString("C"), font8i, sb, new Rectangle(305, y + 5, 85, font8Normal.Height), centerFar);
                        }
                        else
                        {
                            graphic.DrawString(totalAchat.ToString("C"), font8i, sb, new Rectangle(400, y + 5, 70, font8Normal.Height), centerFar);
                            graphic.DrawString(totalVente.ToString("C"), font8i, sb, new Rectangle(470, y + 5, 70, font8Normal.Height), centerFar);
                        }

                        // The grand-total margin and markup use the totals over all sales,
                        // computed the same way as for the category totals.
                        double benefice = totalVente - totalAchat;
                        double pourecBenefice = Math.Round(((totalVente - totalAchat) * 100) / totalVente, 2, MidpointRounding.AwayFromZero);
                        // This replaces the field totalAchat itself, not a local copy, before the
                        // markup division.
                        if (totalAchat == 0)
                            totalAchat = 0.01;
                        double pourecBase = Math.Round(((totalVente - totalAchat) * 100) / totalAchat, 2, MidpointRounding.AwayFromZero);
                        if (isSommaire)
                        {
                            graphic.DrawString(benefice.ToString("C"), font8i, sb, new Rectangle(405, y + 5, 95, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBenefice.ToString() + "%", font8i, sb, new Rectangle(515, y + 5, 120, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBase.ToString() + "%", font8i, sb, new Rectangle(655, y + 5, 135, font8Normal.Height), centerFar);
                        }
                        else
                        {
                            graphic.DrawString(benefice.ToString("C"), font8i, sb, new Rectangle(535, y + 5, 70, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBenefice.ToString() + "%", font8i, sb, new Rectangle(575, y + 5, 120, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBase.ToString() + "%", font8i, sb, new Rectangle(680, y + 5, 120, font8Normal.Height), centerFar);
                        }
                        y += font8Normal.Height;
                        // Totals restricted to sales whose EstUnePose is true, accumulated in the
                        // per-sale section further down.
                        graphic.DrawString("POSES SEULEMENT", font8i, sb, new Rectangle(10, y + 5, 160, font8Normal.Height));
                        if (isSommaire)
                        {
                            graphic.DrawString(totalAchatSeulementPose.ToString("C"), font8i, sb, new Rectangle(200, y + 5, 80, font8Normal.Height), centerFar);
                            graphic.DrawString(totalVenteSeulementPose.ToString("C"), font8i, sb, new Rectangle(305, y + 5, 85, font8Normal.Height), centerFar);
                        }
                        else
                        {
                            graphic.DrawString(totalAchatSeulementPose.ToString("C"), font8i, sb, new Rectangle(400, y + 5, 70, font8Normal.Height), centerFar);
                            graphic.DrawString(totalVenteSeulementPose.ToString("C"), font8i, sb, new Rectangle(470, y + 5, 70, font8Normal.Height), centerFar);
                        }

                        benefice = totalVenteSeulementPose - totalAchatSeulementPose;
                        pourecBenefice = Math.Round(((totalVenteSeulementPose - totalAchatSeulementPose) * 100) / totalVenteSeulementPose, 2, MidpointRounding.AwayFromZero);
                        // As with the other totals, the zero check runs after the margin and only
                        // affects the markup divisor.
                        if (totalAchatSeulementPose == 0)
                            totalAchatSeulementPose = 0.01;
                        pourecBase = Math.Round(((totalVenteSeulementPose - totalAchatSeulementPose ) * 100) / totalAchatSeulementPose, 2, MidpointRounding.AwayFromZero);
                        if (isSommaire)
                        {
                            graphic.DrawString(benefice.ToString("C"), font8i, sb, new Rectangle(405, y + 5, 95, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBenefice.ToString() + "%", font8i, sb, new Rectangle(515, y + 5, 120, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBase.ToString() + "%", font8i, sb, new Rectangle(655, y + 5, 135, font8Normal.Height), centerFar);
                        }
                        else
                        {
                            graphic.DrawString(benefice.ToString("C"), font8i, sb, new Rectangle(535, y + 5, 70, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBenefice.ToString() + "%", font8i, sb, new Rectangle(575, y + 5, 120, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBase.ToString() + "%", font8i, sb, new Rectangle(680, y + 5, 120, font8Normal.Height), centerFar);
                        }
                        y += font8Normal.Height;
                        // Totals for the sales whose EstUnePose is false. Together with the
                        // pose-only line they add up to the grand total.
                        graphic.DrawString("SANS LES POSES", font8i, sb, new Rectangle(10, y + 5, 160, font8Normal.Height));
                        if (isSommaire)
                        {
                            graphic.DrawString(totalAchatSansPose.ToString("C"), font8i, sb, new Rectangle(200, y + 5, 80, font8Normal.Height), centerFar);
                            graphic.DrawString(totalVenteSansPose.ToString("C"), font8i, sb, new Rectangle(305, y + 5, 85, font8Normal.Height), centerFar);
                        }
                        else
                        {
                            graphic.DrawString(totalAchatSansPose.ToString("C"), font8i, sb, new Rectangle(400, y + 5, 70, font8Normal.Height), centerFar);
                            graphic.DrawString(totalVenteSansPose.ToString("C"), font8i, sb, new Rectangle(470, y + 5, 70, font8Normal.Height), centerFar);
                        }

                        benefice = totalVenteSansPose - totalAchatSansPose;
                        pourecBenefice = Math.Round(((totalVenteSansPose - totalAchatSansPose) * 100) / totalVenteSansPose, 2, MidpointRounding.AwayFromZero);
                        if (totalAchatSansPose == 0)
                            totalAchatSansPose = 0.01;
                        pourecBase = Math.Round(((totalVenteSansPose - totalAchatSansPose) * 100) / totalAchatSansPose, 2, MidpointRounding.AwayFromZero);
                        if (isSommaire)
                        {
                            graphic.DrawString(benefice.ToString("C"), font8i, sb, new Rectangle(405, y + 5, 95, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBenefice.ToString() + "%", font8i, sb, new Rectangle(515, y + 5, 120, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBase.ToString() + "%", font8i, sb, new Rectangle(655, y + 5, 135, font8Normal.Height), centerFar);
                        }
                        else
                        {
                            graphic.DrawString(benefice.ToString("C"), font8i, sb, new Rectangle(535, y + 5, 70, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBenefice.ToString() + "%", font8i, sb, new Rectangle(575, y + 5, 120, font8Normal.Height), centerFar);
                            graphic.DrawString(pourecBase.ToString() + "%", font8i, sb, new Rectangle(680, y + 5, 120, font8Normal.Height), centerFar);
                        }
                        #endregion 
                        // Returning with HasMorePages still false makes this the last page of the
                        // document.
                        return;
                    }
                    else
                    {
                        // No room for the grand totals. The page ends here, and the next call
                        // re-enters the totals branch because compteur has not changed.
                        ev.HasMorePages = true;  //passe a une autre page si non
                        continue;
                    }
                }

                // Reached only in unVendeurParPage mode after the last sale. The page ends with no
                // closing totals.
                if (compteur >= lstVentes.Count)
                    return;

                // The sale to print in this pass. compteur moves past it only after its row has
                // been drawn.
                Vente v = lstVentes[compteur];
                #region Totaux VENDEUR
                if (!isSommaire)
                {
                    // A vendor change closes the previous vendor's subtotal before the new
                    // vendor's header is drawn.
                    if (idVendeur != v.IdVendeur)
                    {
                        // changement is true when the previous page ended just before this
                        // vendor's header was printed, which means this subtotal was already drawn
                        // on that page. Skipping it avoids printing it twice, and the flag is
                        // cleared when the header is finally drawn.
                        if (compteur > 0 && !changement)
                        {
                            // codeCategorie still holds the previous sale's category at this
                            // point, because the category block below runs after this one. The
                            // count therefore covers the outgoing vendor within the outgoing
                            // category.
                            if (lstVentes.FindAll(vente => vente.IdVendeur == idVendeur && vente.catCode.Equals(codeCategorie)).Count > 1)
                            {
                                graphic.DrawString("TOTAL " + lstVentes.Find(vente => vente.IdVendeur == idVendeur).Vendeur, font8i, sb, new Rectangle(20, y, 300, font8Normal.Height));
                                double cout = lstVentes.FindAll(vente => vente.IdVendeur == idVendeur && vente.catCode.Equals(codeCategorie)).Sum(s => s.Cout);
                                double prix = lstVentes.FindAll(vente => vente.IdVendeur == idVendeur && vente.catCode.Equals(codeCategorie)).Sum(s => s.Prix);
                                graphic.DrawString(cout.ToString("C"), font8i, sb, new Rectangle(400, y, 70, font8Normal.Height), centerFar);
                                graphic.DrawString(prix.ToString("C"), font8i, sb, new Rectangle(470, y, 70, font8Normal.Height), centerFar);
                                double benefice = prix - cout;
                                double pourecBenefice = Math.Round(((prix - cout) * 100) / prix, 2, MidpointRounding.AwayFromZero);
                                if (cout == 0)
                                    cout = 0.01;
                                double pourecBase = Math.Round(((prix - cout) * 100) / cout, 2, MidpointRounding.AwayFromZero);
                                graphic.DrawString(benefice.ToString("C"), font8i, sb, new Rectangle(535, y, 70, font8Normal.Height), centerFar);
                                graphic.DrawString(pourecBenefice.ToString() + "%", font8i, sb, new Rectangle(575, y, 120, font8Normal.Height), centerFar);
                                graphic.DrawString(pourecBase.ToString() + "%", font8i, sb, new Rectangle(680, y, 120, font8Normal.Height), centerFar);
                                y += font8i.Height;
                            }
                        }
                    }
                }
                #endregion

                #region Totaux CATEGORIE
                // A change of category code closes the previous category with its total, then
                // resets the accumulators and prints the new category header.
                if (!codeCategorie.Equals(v.catCode))
                {
                    // Skipped for the first sale, because no category has been opened before it.
                    if (compteur > 0)
                    {
                        // If the page is full, the page ends without updating codeCategorie. The
                        // next call sees the same change again and prints this total on the new
                        // page.
                        if (y < basDePage)
                        {
                            // The label uses the previous sale's description, since the total
                            // belongs to the category that is ending.
                            if (Langue.IsAnglais())
                                graphic.DrawString("TOTAL " + lstVentes[compteur - 1].catDescriptionAn.ToUpper(), font8i, sb, new Rectangle(10, y, 300, font8Normal.Height));
                            else
                                graphic.DrawString("TOTAL " + lstVentes[compteur - 1].catDescriptionfr.ToUpper(), font8i, sb, new Rectangle(10, y, 300, font8Normal.Height));
                            if (isSommaire)
                            {
                                graphic.DrawString(totalAchatCat.ToString("C"), font8i, sb, new Rectangle(200, y, 80, font8Normal.Height), centerFar);
                                graphic.DrawString(totalVenteCat.ToString("C"), font8i, sb, new Rectangle(305, y, 85, font8Normal.Height), centerFar);
                            }
                            else
                            {
                                graphic.DrawString(totalAchatCat.ToString("C"), font8i, sb, new Rectangle(400, y, 70, font8Normal.Height), centerFar);
                                graphic.DrawString(totalVenteCat.ToString("C"), font8i, sb, new Rectangle(470, y, 70, font8Normal.Height), centerFar);
                            }
                            double benefice = totalVenteCat - totalAchatCat;
                            double pourecBenefice = Math.Round(((totalVenteCat - totalAchatCat) * 100) / totalVenteCat, 2, MidpointRounding.AwayFromZero);
                            if (totalAchatCat == 0)
                                totalAchatCat = 0.01;
                            double pourecBase = Math.Round(((totalVenteCat - totalAchatCat) * 100) / totalAchatCat, 2, MidpointRounding.AwayFromZero);
                            if (isSommaire)
                            {
                                graphic.DrawString(benefice.ToString("C"), font8i, sb, new Rectangle(405, y, 95, font8Normal.Height), centerFar);
                                graphic.DrawString(pourecBenefice.ToString() + "%", font8i, sb, new Rectangle(515, y, 120, font8Normal.Height), centerFar);
                                graphic.DrawString(pourecBase.ToString() + "%", font8i, sb, new Rectangle(655, y, 135, font8Normal.Height), centerFar);
                            }
                            else
                            {
                                graphic.DrawString(benefice.ToString("C"), font8i, sb, new Rectangle(535, y, 70, font8Normal.Height), centerFar);
                                graphic.DrawString(pourecBenefice.ToString() + "%", font8i, sb, new Rectangle(575, y, 120, font8Normal.Height), centerFar);
                                graphic.DrawString(pourecBase.ToString() + "%", font8i, sb, new Rectangle(680, y, 120, font8Normal.Height), centerFar);
                            }
                            // Leaves two bold line heights between the closing total and the next
                            // category header.
                            y += font9Gras.Height * 2;
                        }
                        else
                        {
                            ev.HasMorePages = true;
                            continue;
                        }
                    }
                    // From here on, totals start from zero for the new category, and the shared
                    // codeCategorie marks that the change has been handled, so a page break later
                    // in this pass will not repeat it.
                    codeCategorie = v.catCode;
                    totalAchatCat = 0;
                    totalVenteCat = 0;
                    if (Langue.IsAnglais())
                        graphic.DrawString(v.catCode + " " + v.catDescriptionAn.ToUpper(), font9Gras, sb, new Rectangle(10, y, 300, font9Gras.Height));
                    else
                        graphic.DrawString(v.catCode + " " + v.catDescriptionfr.ToUpper(), font9Gras, sb, new Rectangle(10, y, 300, font9Gras.Height));
                    // In summary mode no vendor header follows, so the header is given a full line
                    // of its own here.
                    if (isSommaire)
                        y += font9Gras.Height;
                    // When the vendor stays the same across a category change, the vendor block
                    // below will not print a header. The vendor number and name are therefore
                    // repeated here under the new category.
                    if (idVendeur == v.IdVendeur)
                    {
                        y += font8Normal.Height;
                        graphic.DrawString(v.NoVendeur.PadRight(10, ' '), font8i, sb, new Rectangle(20, y, 300, font8i.Height));
                        graphic.DrawString(v.Vendeur, font8i, sb, new Rectangle(70, y, 300, font8i.Height));
                        y += font8Normal.Height;
                    }
                }
                #endregion

                #region Vendeur
                if (!isSommaire)
                {
                    if (idVendeur != v.IdVendeur)
                    {
                        // A new vendor header needs 100 units of room. Otherwise the header is
                        // postponed to the next page and changement records that the previous
                        // vendor's subtotal is already printed.
                        if (y < basDePage - 100)
                        {   //si la totatalisation n'a pas pris tous l'espace
                            changement = false;
                            // Updating idVendeur here is what marks this vendor as started. The
                            // subtotal check and the category block compare against it on later
                            // passes.
                            idVendeur = v.IdVendeur;
                            y += font8Normal.Height;
                            graphic.DrawString(v.NoVendeur.PadRight(10, ' '), font8i, sb, new Rectangle(20, y, 300, font8i.Height));
                            graphic.DrawString(v.Vendeur, font8i, sb, new Rectangle(70, y, 300, font8i.Height));
                            y += font8Normal.Height;
                        }
                        else
                        {
                            ev.HasMorePages = true;  //passe a une autre page si non
                            changement = true;
                            continue;
                        }
                    }
                }
                else
                {
                    // Summary rows are shaded light gray when compteur is odd, which gives a
                    // banded background.
                    if (compteur % 2 > 0)
                        graphic.FillRectangle(sbGray, new Rectangle(20, y, ev.PageBounds.Width - 60, font8Normal.Height));
                    graphic.DrawString(v.NoVendeur.PadRight(10, ' '), font8Normal, sb, new Rectangle(20, y, 300, font8Normal.Height));
                    graphic.DrawString(v.Vendeur, font8Normal, sb, new Rectangle(70, y, 300, font8Normal.Height));
                } 
                #endregion

                #region SOUS Vendeur
                if (!isSommaire)
                {
                    // A new reference starts a group. Its header line, on a gray band, shows the
                    // reference, the transaction date and the client.
                    if (reference != v.Reference)
                    {
                        reference = v.Reference;
                        graphic.FillRectangle(sbGray, new Rectangle(20, y, ev.PageBounds.Width - 60, font8Normal.Height));
                        graphic.DrawString("RÉF/REF : " + v.Reference.ToString() + " | " + v.DateTransaction.ToLongDateString().ToUpper() + " | CLIENT : " + v.Client, font8i, sb, new Rectangle(20, y, 400, font8i.Height));
                        y += font9Gras.Height;
                    }
                } 
                #endregion

                #region Une Vente
                if (!isSommaire)
                {
                    // The invoice number and date are shown only on the first row of each invoice,
                    // found by comparing with the previous sale's NoFacture. compteur == 0 keeps
                    // the index from going below zero.
                    if (compteur == 0 || !lstVentes[compteur - 1].NoFacture.Equals(v.NoFacture))
                        graphic.DrawString(v.NoFacture + " | " + v.DateFacture.ToShortDateString().ToUpper() + " | ", font8Normal, sb, new Rectangle(30, y, 400, font8Normal.Height));
                    graphic.DrawString(v.Sequence.ToString() + " " + v.CodeProduit, font8Normal, sb, new Rectangle(155, y, 220, font8Normal.Height));
                    graphic.DrawString(v.catCode, font8Normal, sb, new Rectangle(380, y, 40, font8Normal.Height), centerCenter);
                }
                // Every running total is updated only here, just before compteur is incremented. A
                // sale delayed to a later page by a continue is therefore added exactly once.
                if (v.EstUnePose)
                {
                    totalAchatSeulementPose += v.Cout;
                    totalVenteSeulementPose += v.Prix;
                }
                else
                {
                    totalAchatSansPose += v.Cout;
                    totalVenteSansPose += v.Prix;
                }
                // Category and grand totals both include pose and non-pose sales. Only the two
                // split totals above tell them apart.
                totalAchatCat += v.Cout;
                totalAchat += v.Cout;
                totalVenteCat += v.Prix;
                totalVente += v.Prix;
                if (isSommaire)
                {
                    graphic.DrawString(v.Cout.ToString("C"), font8Normal, sb, new Rectangle(200, y, 80, font8Normal.Height), centerFar);
                    graphic.DrawString(v.Prix.ToString("C"), font8Normal, sb, new Rectangle(305, y, 85, font8Normal.Height), centerFar);
                }
                else
                {
                    graphic.DrawString(v.Cout.ToString("C"), font8Normal, sb, new Rectangle(400, y, 70, font8Normal.Height), centerFar);
                    graphic.DrawString(v.Prix.ToString("C"), font8Normal, sb, new Rectangle(470, y, 70, font8Normal.Height), centerFar);
                }
                // Per-sale profit, margin and markup, using the same formulas and the same
                // zero-cost substitution as the totals.
                double benefice2 = v.Prix - v.Cout;
                double pourecBenefice2 = Math.Round(((v.Prix - v.Cout) * 100) / v.Prix, 2, MidpointRounding.AwayFromZero);
                // The 0.01 is assigned to v.Cout after Cout has already been added to the totals
                // and printed, so it only affects the markup below.
                if (v.Cout == 0)
                    v.Cout = 0.01;
                double pourecBase2 = Math.Round(((v.Prix - v.Cout) * 100) / v.Cout, 2, MidpointRounding.AwayFromZero);
                if (isSommaire)
                {
                    graphic.DrawString(benefice2.ToString("C"), font8Normal, sb, new Rectangle(405, y, 95, font8Normal.Height), centerFar);
                    graphic.DrawString(pourecBenefice2.ToString() + "%", font8Normal, sb, new Rectangle(515, y, 120, font8Normal.Height), centerFar);
                    graphic.DrawString(pourecBase2.ToString() + "%", font8Normal, sb, new Rectangle(655, y, 135, font8Normal.Height), centerFar);
                }
                else
                {
                    graphic.DrawString(benefice2.ToString("C"), font8Normal, sb, new Rectangle(535, y, 70, font8Normal.Height), centerFar);
                    graphic.DrawString(pourecBenefice2.ToString() + "%", font8Normal, sb, new Rectangle(575, y, 120, font8Normal.Height), centerFar);
                    graphic.DrawString(pourecBase2.ToString() + "%", font8Normal, sb, new Rectangle(680, y, 120, font8Normal.Height), centerFar);
                }
                // After the row, y moves down one line and compteur moves on to the next sale.
                y += font8Normal.Height;
                compteur++;
                // Once y reaches basDePage, setting HasMorePages ends the loop, and the next page
                // resumes at the updated compteur.
                if (y >= basDePage)
                    ev.HasMorePages = true;
                #endregion
            }
        } 
    }
} 
