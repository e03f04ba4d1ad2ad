/*
 * Prints pages of a sales statistics report grouped by category. Each row sets a seller's
 * current-period cost, sale, margin, margin percentage and cost markup beside the same figures for
 * the previous period. Progress lives in class fields shared by every page call: the row index
 * compteur, the two sale lists, the current category code, the changement flag and many running
 * totals, so each call resumes where the last page stopped. Previous-period rows are matched to
 * current rows and removed as they print, and any left in a category print when that category
 * closes. Once both lists are used up, the method prints the closing category total and three
 * summary blocks, and leaves HasMorePages false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace RENSATIX {

    public partial class ImpRapport : PrintDocument {

        /// <summary>
        /// Draws one page from the stored position. It returns when the page is full (HasMorePages
        /// set true) or when the report is finished (the loop is left by break with HasMorePages
        /// still false). Current-period figures use the columns starting at x 170, previous-period
        /// figures those starting at x 610, and a vertical rule at x 610 splits the two halves.
        /// </summary>
        private void DetailStatistiqueVenteParCatPaysage(PrintPageEventArgs ev) 
        {
            var g = ev.Graphics;
            Font serif8 = new Font("Times New Roman", 8);
            Font serif7 = new Font("Times New Roman", 7);
            Font serif9Bold = new Font("Times New Roman", 9, FontStyle.Bold);
            Font serif8Bold = new Font("Times New Roman", 8, FontStyle.Bold);
            SolidBrush noir = new SolidBrush(Color.Black);
            SolidBrush gris = new SolidBrush(Color.LightGray);
            Pen penNoir = new Pen(noir);
            // Far alignment right-aligns every amount and percentage drawn with this format inside
            // its rectangle, so the rectangle's right edge is the column's alignment edge.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            // Rows start below eleven 8-point line heights plus 10 units. Every later vertical
            // step is a multiple of a font height, so changing a font moves the whole layout.
            int y = serif8.Height * 11 + 10;
            // Runs one row per pass. It stops when a row check sets HasMorePages or at a break,
            // and the print system calls again for the next page while HasMorePages is true.
            while (!ev.HasMorePages) 
            {
                // The report ends only when both lists are exhausted: current rows by index and
                // previous rows by removal. Until then, remaining previous rows keep printing even
                // after the last current row.
                if (compteur >= lstVentes.Count && lstVentesPrecedentes.Count == 0) 
                {
                    // The label's description is looked up from the first current row with the
                    // recorded code. When no code was recorded, the label is skipped but the
                    // amounts below still print.
                    if (!string.IsNullOrWhiteSpace(codeCategorie))
                    {
                        if (Langue.IsAnglais())
                            g.DrawString("TOTAL " + lstVentes.Find(v => v.catCode.Equals(codeCategorie)).catDescriptionAn.ToUpper(), serif8Bold, noir, new Rectangle(30, y, 160, serif8.Height));
                        else
                            g.DrawString("TOTAL " + lstVentes.Find(v => v.catCode.Equals(codeCategorie)).catDescriptionfr.ToUpper(), serif8Bold, noir, new Rectangle(30, y, 160, serif8.Height));
                    }
                    // The closing category's previous-period amounts go in the right half and the
                    // current ones in the left half, the same layout as the detail rows.
                    g.DrawString(totalAchatCatPrecedent.ToString("C"), serif8Bold, noir, new Rectangle(610, y, 75, serif8.Height), format);
                    g.DrawString(totalVenteCatPrecedent.ToString("C"), serif8Bold, noir, new Rectangle(690, y, 75, serif8.Height), format);
                    g.DrawString(totalAchatCat.ToString("C"), serif8Bold, noir, new Rectangle(170, y, 75, serif8.Height), format);
                    g.DrawString(totalVenteCat.ToString("C"), serif8Bold, noir, new Rectangle(250, y, 75, serif8.Height), format);
                    var pertePrecedente = totalVenteCatPrecedent - totalAchatCatPrecedent;
                    var perte = totalVenteCat - totalAchatCat;
                    // Margin percentage is margin over sale, rounded to two decimals with halves
                    // away from zero, and a zero sale gives 0 instead of a division. Example: sale
                    // 200 and cost 150 give 50 * 100 / 200 = 25.00%.
                    double pourcentagePrecedent = totalVenteCatPrecedent == 0 ? 0 : Math.Round((totalVenteCatPrecedent - totalAchatCatPrecedent) * 100 / totalVenteCatPrecedent, 2, MidpointRounding.AwayFromZero);
                    double pourcentage = totalVenteCat == 0 ? 0 : Math.Round((totalVenteCat - totalAchatCat) * 100 / totalVenteCat, 2, MidpointRounding.AwayFromZero);
                    // Cost markup divides by the purchase total, so a zero total is first set to
                    // 0.01. This comes after the amounts were drawn, so the printed purchase total
                    // still shows zero. Example: sale 100 with cost 0 gives (100 - 0.01) * 100 /
                    // 0.01 = 999900.00%.
                    if (totalAchatCat == 0) totalAchatCat = 0.01;
                    if (totalAchatCatPrecedent == 0) totalAchatCatPrecedent = 0.01;
                    // Markup example: sale 200 and cost 150 give 50 * 100 / 150 = 33.333, rounded
                    // to 33.33%.
                    double pourcentageCout = Math.Round((totalVenteCat - totalAchatCat) * 100 / totalAchatCat, 2, MidpointRounding.AwayFromZero);
                    double pourcentageCoutPrecedent = Math.Round((totalVenteCatPrecedent - totalAchatCatPrecedent) * 100 / totalAchatCatPrecedent, 2, MidpointRounding.AwayFromZero);
                    g.DrawString(pertePrecedente.ToString("C"), serif8Bold, noir, new Rectangle(775, y, 75, serif8.Height), format);
                    g.DrawString(pourcentagePrecedent.ToString("F") + "%", serif8Bold, noir, new Rectangle(825, y, 120, serif8.Height), format);
                    g.DrawString(pourcentageCoutPrecedent.ToString("F") + "%", serif8Bold, noir, new Rectangle(925, y, 120, serif8.Height), format);
                    g.DrawString(perte.ToString("C"), serif8Bold, noir, new Rectangle(335, y, 75, serif8.Height), format);
                    g.DrawString(pourcentage.ToString("F") + "%", serif8Bold, noir, new Rectangle(385, y, 120, serif8.Height), format);
                    g.DrawString(pourcentageCout.ToString("F") + "%", serif8Bold, noir, new Rectangle(480, y, 120, serif8.Height), format);
                    // Leaves two bold line heights of space, then draws a rule across the full
                    // page width, with the grand total 5 units below it.
                    y += serif8Bold.Height*2;
                    g.DrawLine(penNoir, 0, y, ev.PageBounds.Width, y);
                    g.DrawString("GRAND TOTAL", serif8Bold, noir, new Rectangle(30, y+5, 160, serif8.Height));                    
                    // Grand totals include every printed row from both periods, leftover previous
                    // rows included, and use the same margin and markup formulas as the category
                    // total.
                    g.DrawString(totalAchatPrecedent.ToString("C"), serif8Bold, noir, new Rectangle(610, y+5, 75, serif8.Height), format);
                    g.DrawString(totalVentePrecedent.ToString("C"), serif8Bold, noir, new Rectangle(690, y+5, 75, serif8.Height), format);
                    g.DrawString(totalAchat.ToString("C"), serif8Bold, noir, new Rectangle(170, y+5, 75, serif8.Height), format);
                    g.DrawString(totalVente.ToString("C"), serif8Bold, noir, new Rectangle(250, y+5, 75, serif8.Height), format);
                    pertePrecedente = totalVentePrecedent - totalAchatPrecedent;
                    perte = totalVente - totalAchat;
                    pourcentagePrecedent = totalVentePrecedent == 0 ? 0 : Math.Round((totalVentePrecedent - totalAchatPrecedent) * 100 / totalVentePrecedent, 2, MidpointRounding.AwayFromZero);
                    pourcentage = totalVente == 0 ? 0 : Math.Round((totalVente - totalAchat) * 100 / totalVente, 2, MidpointRounding.AwayFromZero);
                    // The same 0.01 substitution happens only after the grand totals were drawn,
                    // and these totals are not drawn again afterwards.
                    if (totalAchat == 0) totalAchat = 0.01;
                    if (totalAchatPrecedent == 0) totalAchatPrecedent = 0.01;
                    pourcentageCout = Math.Round((totalVente - totalAchat) * 100 / totalAchat, 2, MidpointRounding.AwayFromZero);
                    pourcentageCoutPrecedent = Math.Round((totalVentePrecedent - totalAchatPrecedent) * 100 / totalAchatPrecedent, 2, MidpointRounding.AwayFromZero);
                    g.DrawString(pertePrecedente.ToString("C"), serif8Bold, noir, new Rectangle(775, y+5, 75, serif8.Height), format);
                    g.DrawString(pourcentagePrecedent.ToString("F") + "%", serif8Bold, noir, new Rectangle(825, y+5, 120, serif8.Height), format);
                    g.DrawString(pourcentageCoutPrecedent.ToString("F") + "%", serif8Bold, noir, new Rectangle(925, y+5, 120, serif8.Height), format);
                    g.DrawString(perte.ToString("C"), serif8Bold, noir, new Rectangle(335, y+5, 75, serif8.Height), format);
                    g.DrawString(pourcentage.ToString("F") + "%", serif8Bold, noir, new Rectangle(385, y+5, 120, serif8.Height), format);
                    g.DrawString(pourcentageCout.ToString("F") + "%", serif8Bold, noir, new Rectangle(480, y+5, 120, serif8.Height), format);

                    // Installation-only totals hold rows whose EstUnePose flag is true, and the
                    // next block holds the rest. For each period, the raw amounts of the two
                    // blocks add up to the grand total's amounts.
                    y += serif8Bold.Height;
                    g.DrawString("POSES SEULEMENT", serif8Bold, noir, new Rectangle(30, y+5, 160, serif8.Height));                    
                    g.DrawString(totalAchatSeulementPosePrecedent.ToString("C"), serif8Bold, noir, new Rectangle(610, y+5, 75, serif8.Height), format);
                    g.DrawString(totalVenteSeulementPosePrecedent.ToString("C"), serif8Bold, noir, new Rectangle(690, y+5, 75, serif8.Height), format);
                    g.DrawString(totalAchatSeulementPose.ToString("C"), serif8Bold, noir, new Rectangle(170, y+5, 75, serif8.Height), format);
                    g.DrawString(totalVenteSeulementPose.ToString("C"), serif8Bold, noir, new Rectangle(250, y+5, 75, serif8.Height), format);
                    pertePrecedente = totalVenteSeulementPosePrecedent - totalAchatSeulementPosePrecedent;
                    perte = totalVenteSeulementPose - totalAchatSeulementPose;
                    pourcentagePrecedent = totalVenteSeulementPosePrecedent == 0 ? 0 : Math.Round((totalVenteSeulementPosePrecedent - totalAchatSeulementPosePrecedent) * 100 / totalVenteSeulementPosePrecedent, 2, MidpointRounding.AwayFromZero);
                    pourcentage = totalVenteSeulementPose == 0 ? 0 : Math.Round((totalVenteSeulementPose - totalAchatSeulementPose) * 100 / totalVenteSeulementPose, 2, MidpointRounding.AwayFromZero);
                    if (totalAchatSeulementPosePrecedent == 0) totalAchatSeulementPosePrecedent = 0.01;
                    if (totalAchatSeulementPose == 0) totalAchatSeulementPose = 0.01;
                    pourcentageCoutPrecedent = Math.Round((totalVenteSeulementPosePrecedent - totalAchatSeulementPosePrecedent) * 100 / totalAchatSeulementPosePrecedent, 2, MidpointRounding.AwayFromZero);
                    pourcentageCout = Math.Round((totalVenteSeulementPose - totalAchatSeulementPose) * 100 / totalAchatSeulementPose, 2, MidpointRounding.AwayFromZero);
                    g.DrawString(pertePrecedente.ToString("C"), serif8Bold, noir, new Rectangle(775, y+5, 75, serif8.Height), format);
                    g.DrawString(pourcentagePrecedent.ToString("F") + "%", serif8Bold, noir, new Rectangle(825, y+5, 120, serif8.Height), format);
                    g.DrawString(pourcentageCoutPrecedent.ToString("F") + "%", serif8Bold, noir, new Rectangle(925, y+5, 120, serif8.Height), format);
                    g.DrawString(perte.ToString("C"), serif8Bold, noir, new Rectangle(335, y+5, 75, serif8.Height), format);
                    g.DrawString(pourcentage.ToString("F") + "%", serif8Bold, noir, new Rectangle(385, y+5, 120, serif8.Height), format);
                    g.DrawString(pourcentageCout.ToString("F") + "%", serif8Bold, noir, new Rectangle(480, y+5, 120, serif8.Height), format);

                    y += serif8Bold.Height;
                    // Holds only rows with EstUnePose false, accumulated in the else branches
                    // wherever rows are counted.
                    g.DrawString("SANS LES POSES", serif8Bold, noir, new Rectangle(30, y+5, 160, serif8.Height));                    
                    g.DrawString(totalAchatSansPosePrecedent.ToString("C"), serif8Bold, noir, new Rectangle(610, y+5, 75, serif8.Height), format);
                    g.DrawString(totalVenteSansPosePrecedent.ToString("C"), serif8Bold, noir, new Rectangle(690, y+5, 75, serif8.Height), format);
                    g.DrawString(totalAchatSansPose.ToString("C"), serif8Bold, noir, new Rectangle(170, y+5, 75, serif8.Height), format);
                    g.DrawString(totalVenteSansPose.ToString("C"), serif8Bold, noir, new Rectangle(250, y+5, 75, serif8.Height), format);
                    pertePrecedente = totalVenteSansPosePrecedent - totalAchatSansPosePrecedent;
                    perte = totalVenteSansPose - totalAchatSansPose;
                    pourcentagePrecedent = totalVenteSansPosePrecedent == 0 ? 0 : Math.Round((totalVenteSansPosePrecedent - totalAchatSansPosePrecedent) * 100 / totalVenteSansPosePrecedent, 2, MidpointRounding.AwayFromZero);
                    pourcentage = totalVenteSansPose == 0 ? 0 : Math.Round((totalVenteSansPose - totalAchatSansPose) * 100 / totalVenteSansPose, 2, MidpointRounding.AwayFromZero);
                    if (totalAchatSansPosePrecedent == 0) totalAchatSansPosePrecedent = 0.01;
                    if (totalAchatSansPose == 0) totalAchatSansPose = 0.01;
                    pourcentageCoutPrecedent = Math.Round((totalVenteSansPosePrecedent - totalAchatSansPosePrecedent) * 100 / totalAchatSansPosePrecedent, 2, MidpointRounding.AwayFromZero);
                    pourcentageCout = Math.Round((totalVenteSansPose - totalAchatSansPose) * 100 / totalAchatSansPose, 2, MidpointRounding.AwayFromZero);
                    g.DrawString(pertePrecedente.ToString("C"), serif8Bold, noir, new Rectangle(775, y+5, 75, serif8.Height), format);
                    g.DrawString(pourcentagePrecedent.ToString("F") + "%", serif8Bold, noir, new Rectangle(825, y+5, 120, serif8.Height), format);
                    g.DrawString(pourcentageCoutPrecedent.ToString("F") + "%", serif8Bold, noir, new Rectangle(925, y+5, 120, serif8.Height), format);
                    g.DrawString(perte.ToString("C"), serif8Bold, noir, new Rectangle(335, y+5, 75, serif8.Height), format);
                    g.DrawString(pourcentage.ToString("F") + "%", serif8Bold, noir, new Rectangle(385, y+5, 120, serif8.Height), format);
                    g.DrawString(pourcentageCout.ToString("F") + "%", serif8Bold, noir, new Rectangle(480, y+5, 120, serif8.Height), format);

                    // Finishes the x 610 divider from just below the last summary line up to
                    // twelve 8-point line heights from the top.
                    g.DrawLine(penNoir, 610, y + serif8.Height + 5, 610, serif8.Height * 12);
                    // Leaving by break with HasMorePages false ends the print job after this page.
                    break;
                }
                // Pairs the current row at compteur, if any, with a previous row. Once current
                // rows run out, the first remaining previous row is printed alone.
                Vente vente = null;
                if (compteur < lstVentes.Count) vente = lstVentes[compteur];
                Vente ventePrecedente = null;
                // The previous-period row is matched by seller id and category. Once printed it is removed
                // at line 313, so a seller's previous figures appear on one row at most.
                if (vente != null) ventePrecedente = lstVentesPrecedentes.Find(v => v.IdVendeur == vente.IdVendeur && v.catCode.Equals(vente.catCode));
                else ventePrecedente = lstVentesPrecedentes[0];
                // A category change is detected only on a current row. Previous rows printed after
                // the current list ends stay under the last heading printed.
                if (vente != null && !codeCategorie.Equals(vente.catCode))
                {
                    // Closing the old category is skipped on the very first row and when
                    // changement is true. Changement marks that the closing rows and total were
                    // already printed before a page break pushed the new heading to the next page.
                    if (compteur > 0 && !changement)
                    {
                        //Imprimer les lignes du precedent qui n'existe pas en courant
                        int position = compteur;
                        // Previous-period rows of the closing category still in the list had no
                        // current row for their seller, so they print with only the right-half
                        // figures. Position starts at compteur so the gray-band parity continues.
                        foreach (var venteSupp in lstVentesPrecedentes.FindAll(c => c.catCode.Equals(codeCategorie))) 
                        {
                            if (position % 2 > 0) g.FillRectangle(gris, new Rectangle(30, y, ev.PageBounds.Width, serif8.Height));
                            g.DrawString(venteSupp.NoVendeur.PadRight(10, ' '), serif8, noir, new Rectangle(30, y, 100, serif8.Height));
                            g.DrawString(venteSupp.Vendeur, serif8, noir, new Rectangle(80, y, 300, serif8.Height));
                            g.DrawString(venteSupp.Cout.ToString("C"), serif8, noir, new Rectangle(610, y, 75, serif8.Height), format);
                            g.DrawString(venteSupp.Prix.ToString("C"), serif8, noir, new Rectangle(690, y, 75, serif8.Height), format);

                            // Leftover rows add to the category's previous-period totals
                            // here, and also to the grand and installation totals.
                            totalAchatCatPrecedent += venteSupp.Cout;
                            totalVenteCatPrecedent += venteSupp.Prix;
                            totalAchatPrecedent += venteSupp.Cout;
                            totalVentePrecedent += venteSupp.Prix;
                            if (venteSupp.EstUnePose)
                            {
                                totalAchatSeulementPosePrecedent += venteSupp.Cout;
                                totalVenteSeulementPosePrecedent += venteSupp.Prix;
                            }
                            else
                            {
                                totalAchatSansPosePrecedent += venteSupp.Cout;
                                totalVenteSansPosePrecedent += venteSupp.Prix;
                            }
                            var perteSupp = venteSupp.Prix - venteSupp.Cout;
                            // Uses the same margin and markup formulas as the totals. The margin
                            // percentage uses the original cost because the 0.01 substitution
                            // comes after it, and that substitution writes into the row's own
                            // Cout.
                            var pourcentagePerteSupp = Math.Round((venteSupp.Prix - venteSupp.Cout) * 100 / venteSupp.Prix, 2, MidpointRounding.AwayFromZero);
                            if (venteSupp.Cout == 0) venteSupp.Cout = 0.01;
                            var pourcentagePerteSuppCout = Math.Round((venteSupp.Prix - venteSupp.Cout) * 100 / venteSupp.Cout, 2, MidpointRounding.AwayFromZero);
                            g.DrawString(perteSupp.ToString("C"), serif8, noir, new Rectangle(775, y, 75, serif8.Height), format);
                            g.DrawString(pourcentagePerteSupp.ToString("F") + "%", serif8, noir, new Rectangle(825, y, 120, serif8.Height), format);
                            g.DrawString(pourcentagePerteSuppCout.ToString("F") + "%", serif8, noir, new Rectangle(925, y, 120, serif8.Height), format);

                            // Draws only this row's segment of the x 610 divider.
                            g.DrawLine(penNoir, 610, y, 610, y + serif8.Height);
                            y += serif8.Height;
                            position++;
                        }
                        // Dropping these rows keeps them from printing again or being added to the
                        // totals a second time later on.
                        lstVentesPrecedentes.RemoveAll(c => c.catCode.Equals(codeCategorie));
                        //On imprime le total
                        if (Langue.IsAnglais())
                            g.DrawString("TOTAL " + lstVentes[compteur - 1].catDescriptionAn.ToUpper(), serif8Bold, noir, new Rectangle(30, y, 160, serif8.Height));
                        else
                            g.DrawString("TOTAL " + lstVentes[compteur - 1].catDescriptionfr.ToUpper(), serif8Bold, noir, new Rectangle(30, y, 160, serif8.Height));
                        // The label above takes the description from the row before compteur,
                        // which still belongs to the closing category. The amounts follow the same
                        // layout and formulas as the end-of-report category total.
                        g.DrawString(totalAchatCatPrecedent.ToString("C"), serif8Bold, noir, new Rectangle(610, y, 75, serif8.Height), format);
                        g.DrawString(totalVenteCatPrecedent.ToString("C"), serif8Bold, noir, new Rectangle(690, y, 75, serif8.Height), format);
                        g.DrawString(totalAchatCat.ToString("C"), serif8Bold, noir, new Rectangle(170, y, 75, serif8.Height), format);
                        g.DrawString(totalVenteCat.ToString("C"), serif8Bold, noir, new Rectangle(250, y, 75, serif8.Height), format);
                        var pertePrecedente = totalVenteCatPrecedent - totalAchatCatPrecedent;
                        var perte = totalVenteCat - totalAchatCat;
                        double pourcentagePrecedent = totalVenteCatPrecedent == 0 ? 0 : Math.Round((totalVenteCatPrecedent - totalAchatCatPrecedent) * 100 / totalVenteCatPrecedent, 2, MidpointRounding.AwayFromZero);
                        double pourcentage = totalVenteCat == 0 ? 0 : Math.Round((totalVenteCat - totalAchatCat) * 100 / totalVenteCat, 2, MidpointRounding.AwayFromZero);
                        if (totalAchatCatPrecedent == 0) totalAchatCatPrecedent = 0.01;
                        if (totalAchatCat == 0) totalAchatCat = 0.01;
                        double pourcentageCoutPrecedent = Math.Round((totalVenteCatPrecedent - totalAchatCatPrecedent) * 100 / totalAchatCatPrecedent, 2, MidpointRounding.AwayFromZero);
                        double pourcentageCout = Math.Round((totalVenteCat - totalAchatCat) * 100 / totalAchatCat, 2, MidpointRounding.AwayFromZero);
                        g.DrawString(pertePrecedente.ToString("C"), serif8Bold, noir, new Rectangle(775, y, 75, serif8.Height), format);
                        g.DrawString(pourcentagePrecedent.ToString("F") + "%", serif8Bold, noir, new Rectangle(825, y, 120, serif8.Height), format);
                        g.DrawString(pourcentageCoutPrecedent.ToString("F") + "%", serif8Bold, noir, new Rectangle(925, y, 120, serif8.Height), format);
                        g.DrawString(perte.ToString("C"), serif8Bold, noir, new Rectangle(335, y, 75, serif8.Height), format);
                        g.DrawString(pourcentage.ToString("F") + "%", serif8Bold, noir, new Rectangle(385, y, 120, serif8.Height), format);
                        g.DrawString(pourcentageCout.ToString("F") + "%", serif8Bold, noir, new Rectangle(480, y, 120, serif8.Height), format);
                        // Short divider segment beside the total line, followed by two bold
                        // heights of spacing before the next heading.
                        g.DrawLine(penNoir, 610, y, 610, y + serif8Bold.Height);
                        //Espacement
                        y += serif9Bold.Height * 2;
                    }
                    //Nouveau Titre
                    if (y >= basDePage - 100)
                    {
                        // A new heading within 100 units of basDePage moves to the next page
                        // instead. Compteur is not advanced, so the same row re-enters this branch
                        // there, and changement = true skips the closing block already printed.
                        ev.HasMorePages = true;
                        changement = true;
                        break;
                    }
                    // Starts the new category: recording its code makes later rows with the same
                    // code skip this branch, and the four category totals restart at zero.
                    changement = false;
                    codeCategorie = vente.catCode;
                    totalAchatCatPrecedent = 0;
                    totalVenteCatPrecedent = 0;
                    totalAchatCat = 0;
                    totalVenteCat = 0;
                    if (Langue.IsAnglais())
                        g.DrawString(vente.catCode + " " + vente.catDescriptionAn.ToUpper(), serif9Bold, noir, new Rectangle(30, y, 300, serif9Bold.Height));
                    else
                        g.DrawString(vente.catCode + " " + vente.catDescriptionfr.ToUpper(), serif9Bold, noir, new Rectangle(30, y, 300, serif9Bold.Height));
                    y += serif9Bold.Height;
                    // When the row's seller equals the idVendeur field, the seller's number and
                    // name are also printed in bold under the heading, after a blank line.
                    if (idVendeur == vente.IdVendeur)
                    {
                        y += serif8.Height;
                        g.DrawString(vente.NoVendeur.PadRight(10, ' '), serif8Bold, noir, new Rectangle(40, y, 300, serif9Bold.Height));
                        g.DrawString(vente.Vendeur, serif8Bold, noir, new Rectangle(90, y, 300, serif9Bold.Height));
                        y += serif8.Height;
                    }
                }
                // Odd row indices get a light gray band across the page width, drawn before the
                // text so the text stays on top.
                if (compteur % 2 > 0) g.FillRectangle(gris, new Rectangle(30, y, ev.PageBounds.Width, serif8.Height));
                // Seller number and name come from the current row, or from the previous row when
                // the row has no current-period figures.
                if (vente != null)
                {
                    g.DrawString(vente.NoVendeur.PadRight(10, ' '), serif8, noir, new Rectangle(30, y, 100, serif8.Height));
                    g.DrawString(vente.Vendeur, serif8, noir, new Rectangle(80, y, 300, serif8.Height));
                }
                else
                {
                    g.DrawString(ventePrecedente.NoVendeur.PadRight(10, ' '), serif8, noir, new Rectangle(30, y, 100, serif8.Height));
                    g.DrawString(ventePrecedente.Vendeur, serif8, noir, new Rectangle(80, y, 300, serif8.Height));
                }
                // Previous-period amounts feed the grand, category and installation-split previous
                // totals. A row with no previous figures gets empty strings, which leaves those
                // cells blank.
                if (ventePrecedente != null)
                {
                    totalAchatPrecedent += ventePrecedente.Cout;
                    totalVentePrecedent += ventePrecedente.Prix;
                    totalAchatCatPrecedent += ventePrecedente.Cout;
                    totalVenteCatPrecedent += ventePrecedente.Prix;
                    g.DrawString(ventePrecedente.Cout.ToString("C"), serif8, noir, new Rectangle(610, y, 75, serif8.Height), format);
                    g.DrawString(ventePrecedente.Prix.ToString("C"), serif8, noir, new Rectangle(690, y, 75, serif8.Height), format);
                    if (ventePrecedente.EstUnePose)
                    {
                        totalAchatSeulementPosePrecedent += ventePrecedente.Cout;
                        totalVenteSeulementPosePrecedent += ventePrecedente.Prix;
                    }
                    else
                    {
                        totalAchatSansPosePrecedent += ventePrecedente.Cout;
                        totalVenteSansPosePrecedent += ventePrecedente.Prix;
                    }
                }
                else
                {
                    g.DrawString(string.Empty, serif8, noir, new Rectangle(610, y, 75, serif8.Height), format);
                    g.DrawString(string.Empty, serif8, noir, new Rectangle(690, y, 75, serif8.Height), format);
                }
                // Current-period amounts feed the grand, category and installation-split current
                // totals in the same way.
                if (vente != null)
                {
                    totalAchat += vente.Cout;
                    totalVente += vente.Prix;
                    totalAchatCat += vente.Cout;
                    totalVenteCat += vente.Prix;
                    g.DrawString(vente.Cout.ToString("C"), serif8, noir, new Rectangle(170, y, 75, serif8.Height), format);
                    g.DrawString(vente.Prix.ToString("C"), serif8, noir, new Rectangle(250, y, 75, serif8.Height), format);
                    if (vente.EstUnePose)
                    {
                        totalAchatSeulementPose += vente.Cout;
                        totalVenteSeulementPose += vente.Prix;
                    }
                    else
                    {
                        totalAchatSansPose += vente.Cout;
                        totalVenteSansPose += vente.Prix;
                    }
                }
                else
                {
                    g.DrawString(string.Empty, serif8, noir, new Rectangle(170, y, 75, serif8.Height), format);
                    g.DrawString(string.Empty, serif8, noir, new Rectangle(250, y, 75, serif8.Height), format);
                }
                // Line figures default to 0 and are drawn only when that period has a row.
                double pertePrecedent = 0, pourcentagePrecedentLigne = 0, pourcentageCoutPrecedentLigne = 0;
                if (ventePrecedente != null)
                {
                    pertePrecedent = ventePrecedente.Prix - ventePrecedente.Cout;
                    // Margin percentage is computed before the 0.01 substitution, so it uses the
                    // original cost. The substitution then changes the row object's Cout for the
                    // markup division.
                    pourcentagePrecedentLigne = Math.Round((ventePrecedente.Prix - ventePrecedente.Cout) * 100 / ventePrecedente.Prix, 2, MidpointRounding.AwayFromZero);
                    if (ventePrecedente.Cout == 0) ventePrecedente.Cout = 0.01;
                    pourcentageCoutPrecedentLigne = Math.Round((ventePrecedente.Prix - ventePrecedente.Cout) * 100 / ventePrecedente.Cout, 2, MidpointRounding.AwayFromZero);
                }
                double perteLigne = 0, pourcentageLigne = 0, pourcentageCoutLigne = 0;
                if (vente != null)
                {
                    perteLigne = vente.Prix - vente.Cout;
                    // Same order for the current row: margin percentage on the original cost, then
                    // 0.01 stored into Cout only when it is zero.
                    pourcentageLigne = Math.Round((vente.Prix - vente.Cout) * 100 / vente.Prix, 2, MidpointRounding.AwayFromZero);
                    if (vente.Cout == 0) vente.Cout = 0.01;
                    pourcentageCoutLigne = Math.Round((vente.Prix - vente.Cout) * 100 / vente.Cout, 2, MidpointRounding.AwayFromZero);
                }

                if (ventePrecedente != null)
                {
                    g.DrawString(pertePrecedent.ToString("C"), serif8, noir, new Rectangle(775, y, 75, serif8.Height), format);
                    g.DrawString(pourcentagePrecedentLigne.ToString("F") + "%", serif8, noir, new Rectangle(825, y, 120, serif8.Height), format);
                    g.DrawString(pourcentageCoutPrecedentLigne.ToString("F") + "%", serif8, noir, new Rectangle(925, y, 120, serif8.Height), format);
                }
                else
                {
                    g.DrawString(string.Empty, serif8, noir, new Rectangle(775, y, 75, serif8.Height), format);
                    g.DrawString(string.Empty, serif8, noir, new Rectangle(825, y, 120, serif8.Height), format);
                    g.DrawString(string.Empty, serif8, noir, new Rectangle(925, y, 120, serif8.Height), format);
                }
                if (vente != null)
                {
                    g.DrawString(perteLigne.ToString("C"), serif8, noir, new Rectangle(335, y, 75, serif8.Height), format);
                    g.DrawString(pourcentageLigne.ToString("F") + "%", serif8, noir, new Rectangle(385, y, 120, serif8.Height), format);
                    g.DrawString(pourcentageCoutLigne.ToString("F") + "%", serif8, noir, new Rectangle(480, y, 120, serif8.Height), format);
                }
                else
                {
                    g.DrawString(string.Empty, serif8, noir, new Rectangle(335, y, 75, serif8.Height), format);
                    g.DrawString(string.Empty, serif8, noir, new Rectangle(385, y, 120, serif8.Height), format);
                    g.DrawString(string.Empty, serif8, noir, new Rectangle(480, y, 120, serif8.Height), format);
                }
                // Advances one line, then extends the x 610 divider from the row bottom up to
                // twelve 8-point line heights from the top, redrawing it on each row.
                y += serif8.Height;
                g.DrawLine(penNoir, 610, y, 610, serif8.Height * 12);
                // Compteur moves forward even for a previous-only row. Its parity still alternates
                // the shading, and the end test compares it with lstVentes.Count.
                compteur++;
                if (ventePrecedente != null) lstVentesPrecedentes.Remove(ventePrecedente);
                // The page is full once y reaches basDePage. The loop then exits, and the next
                // call resumes at the new compteur with all totals kept. Within a category no
                // heading is repeated, since codeCategorie is unchanged.
                if (y >= basDePage) ev.HasMorePages = true;
            }
        }
    }
}
