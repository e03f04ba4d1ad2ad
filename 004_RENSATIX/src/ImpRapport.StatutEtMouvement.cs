/*
 * Prints two report layouts onto the pages of a PrintDocument. The first is a list of sales
 * statuses, with cost, price and margin for each row, followed by a totals block. The second is an
 * inventory movement list for one product, printed beneath a column header. DetailStatut and
 * DetailMouvement walk lstStatuts and lstMouvement starting at the shared compteur field, drawing
 * rows downward from a fixed top offset. When a page is full they set HasMorePages and return, so
 * the next page resumes at the same index; compteur's value on the first page therefore decides
 * where the list begins. EnteteMouvement draws the product identity and the column titles that
 * DetailMouvement's rows line up beneath.
 */
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Linq;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Draws one status per row, plus optional sub-lines, from index compteur until the page is
        /// full. Once every row is out it draws the totals block, or defers it by returning with
        /// HasMorePages set.
        /// </summary>
        private void DetailStatut(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font police = new Font("Times New Roman", 8);
            Font policeI = new Font("Times New Roman", 8, FontStyle.Italic);
            Font policeBold = new Font("Times New Roman", 8, FontStyle.Bold);
            SolidBrush plume = new SolidBrush(Color.Black);
            StringFormat sfFar = new StringFormat();
            sfFar.Alignment = StringAlignment.Far;
            StringFormat sfCenter = new StringFormat();
            sfCenter.Alignment = StringAlignment.Center;

            // Rows start below the header area, 11 line heights plus 10 down, and every page uses
            // this same starting offset.
            int y = police.Height * 11 + 10;

            // The loop ends either through a break (totals drawn or deferred) or when a row pushes
            // y past the bottom margin and sets HasMorePages.
            while (!ev.HasMorePages)
            {
                // All rows are printed, so the totals come next. compteur stays at Count, so a
                // later page can come straight back to this branch.
                if (compteur >= lstStatuts.Count)
                {
                    y += police.Height * 2;

                    // The totals need about ten lines. If they would cross the 60-unit bottom
                    // margin, the page ends here, and the next call finds compteur still at Count
                    // and prints the totals at the top of the new page.
                    if (y + police.Height * 10 >= ev.PageBounds.Height - 60)
                    {
                        ev.HasMorePages = true;
                        break;
                    }

                    // In the totals, each cost sum sits on line y and its matching price sum one
                    // line lower, giving a staggered cost/price layout.
                    g.DrawString("TOTAL : " + lstStatuts.Count.ToString() + " TRANSACTIONS", policeBold, plume, new Rectangle(140, y, 200, policeBold.Height));
                    g.DrawString(lstStatuts.Sum(st => st.CoutLivre).ToString("C"), policeBold, plume, new Rectangle(315, y, 100, policeBold.Height), sfFar);
                    g.DrawString(lstStatuts.Sum(st => st.PrixLivre).ToString("C"), policeBold, plume, new Rectangle(390, y + police.Height, 100, policeBold.Height), sfFar);
                    g.DrawString(lstStatuts.Sum(st => st.CoutNonLivre).ToString("C"), policeBold, plume, new Rectangle(475, y, 100, policeBold.Height), sfFar);
                    g.DrawString(lstStatuts.Sum(st => st.PrixNonLivre).ToString("C"), policeBold, plume, new Rectangle(570, y + police.Height, 100, policeBold.Height), sfFar);
                    g.DrawString(lstStatuts.Sum(st => st.CoutIns).ToString("C"), policeBold, plume, new Rectangle(710, y, 100, policeBold.Height), sfFar);
                    g.DrawString(lstStatuts.Sum(st => st.PrixIns).ToString("C"), policeBold, plume, new Rectangle(790, y + police.Height, 100, policeBold.Height), sfFar);
                    // The total margin covers delivered and undelivered amounts only, so
                    // installation amounts are shown but left out, as in each row. Example: prices
                    // 150 + 50 and costs 120 + 30 give a margin of 50, which is 25.00%.
                    decimal margeTotale = (lstStatuts.Sum(st => st.PrixLivre) + lstStatuts.Sum(st => st.PrixNonLivre)) - (lstStatuts.Sum(st => st.CoutLivre) + lstStatuts.Sum(st => st.CoutNonLivre));
                    decimal pct = 0;
                    // A zero price total would divide by zero, so in that case pct stays 0.
                    if (lstStatuts.Sum(st => st.PrixLivre) + lstStatuts.Sum(st => st.PrixNonLivre) != 0) pct = Math.Round((margeTotale * 100) / (lstStatuts.Sum(st => st.PrixLivre) + lstStatuts.Sum(st => st.PrixNonLivre)), 2);
                    g.DrawString(pct.ToString("F") + "%", policeBold, plume, new Rectangle(680, y, 45, policeBold.Height), sfFar);

                    y += police.Height * 3;

                    // Label rectangles are two lines tall so the long wording can wrap under the
                    // TOTAL line.
                    if (Langue.IsAnglais()) g.DrawString("Retail line without impact on inventory", policeBold, plume, new Rectangle(140, y, 200, policeBold.Height * 2));
                    else g.DrawString("Ligne de détail sans incidence en inventaire", policeBold, plume, new Rectangle(140, y, 200, policeBold.Height * 2));

                    g.DrawString(lstStatuts.Sum(st => st.CoutSansIncidence).ToString("C"), policeBold, plume, new Rectangle(315, y, 100, policeBold.Height), sfFar);
                    g.DrawString(lstStatuts.Sum(st => st.PrixSansIncidence).ToString("C"), policeBold, plume, new Rectangle(390, y + police.Height, 100, policeBold.Height), sfFar);

                    y += police.Height * 3;

                    if (Langue.IsAnglais()) g.DrawString("Text only", policeBold, plume, new Rectangle(140, y, 200, policeBold.Height * 2));
                    else g.DrawString("Texte seulement", policeBold, plume, new Rectangle(140, y, 200, policeBold.Height * 2));

                    g.DrawString(lstStatuts.Sum(st => st.CoutTexteSeulement).ToString("C"), policeBold, plume, new Rectangle(315, y, 100, policeBold.Height), sfFar);
                    g.DrawString(lstStatuts.Sum(st => st.PrixTexteSeulement).ToString("C"), policeBold, plume, new Rectangle(390, y + police.Height, 100, policeBold.Height), sfFar);

                    y += police.Height * 3;

                    // The grand total adds all five categories, so unlike the margin it includes
                    // installation, no-impact and text-only amounts.
                    g.DrawString("GRAND TOTAL : ", policeBold, plume, new Rectangle(140, y, 200, policeBold.Height));
                    g.DrawString((
                        lstStatuts.Sum(st => st.CoutLivre)
                        + lstStatuts.Sum(st => st.CoutNonLivre)
                        + lstStatuts.Sum(st => st.CoutIns)
                        + lstStatuts.Sum(st => st.CoutSansIncidence)
                        + lstStatuts.Sum(st => st.CoutTexteSeulement)).ToString("C"), policeBold, plume, new Rectangle(315, y, 100, policeBold.Height), sfFar);
                    g.DrawString((
                        lstStatuts.Sum(st => st.PrixLivre)
                        + lstStatuts.Sum(st => st.PrixNonLivre)
                        + lstStatuts.Sum(st => st.PrixIns)
                        + lstStatuts.Sum(st => st.PrixSansIncidence)
                        + lstStatuts.Sum(st => st.PrixTexteSeulement)).ToString("C"), policeBold, plume, new Rectangle(390, y + policeBold.Height, 100, policeBold.Height), sfFar);
                    // The French wording is longer than the English, and its rectangle is given
                    // three line heights instead of two.
                    if (Langue.IsAnglais()) g.DrawString("Delivered + Undelivered + Installation + Retail line without impact on inventory + Text only", policeBold, plume, new Rectangle(140, y + policeBold.Height, 200, policeBold.Height * 2));
                    else g.DrawString("Livré + Non livré + Installation + Ligne de détail sans incidence en inventaire + Texte seulement", policeBold, plume, new Rectangle(140, y + policeBold.Height, 200, policeBold.Height * 3));

                    // The totals are the last thing on the report, so the loop ends without asking
                    // for another page.
                    break;
                }

                StatutBv statut = lstStatuts[compteur];

                g.DrawString(statut.Reference.ToString(), police, plume, new Rectangle(15, y, 55, police.Height));
                g.DrawString(statut.DateTransaction.ToShortDateString(), police, plume, new Rectangle(70, y, 70, police.Height));
                g.DrawString(statut.Client, police, plume, new Rectangle(140, y, 200, police.Height));
                // Within a row, each cost and price pair shares one line, right-aligned, unlike
                // the staggered totals.
                g.DrawString(statut.CoutLivre.ToString("C"), police, plume, new Rectangle(335, y, 80, police.Height), sfFar);
                g.DrawString(statut.PrixLivre.ToString("C"), police, plume, new Rectangle(410, y, 80, police.Height), sfFar);
                g.DrawString(statut.CoutNonLivre.ToString("C"), police, plume, new Rectangle(495, y, 80, police.Height), sfFar);
                g.DrawString(statut.PrixNonLivre.ToString("C"), police, plume, new Rectangle(590, y, 80, police.Height), sfFar);


                // Row margin percent is (price − cost) × 100 / price, taken over delivered plus
                // undelivered amounts and rounded to two decimals with midpoints away from zero.
                // Example: price 80 and cost 60 give 25.00%. A zero price leaves 0%.
                decimal marge = (statut.PrixLivre + statut.PrixNonLivre) - (statut.CoutLivre + statut.CoutNonLivre);
                decimal pourcentage = 0;
                if ((statut.PrixLivre + statut.PrixNonLivre) != 0) pourcentage = Math.Round((marge * 100) / (statut.PrixLivre + statut.PrixNonLivre), 2, MidpointRounding.AwayFromZero);
                g.DrawString(pourcentage.ToString("F") + "%", police, plume, new Rectangle(680, y, 45, police.Height), sfFar);

                g.DrawString(statut.CoutIns.ToString("C"), police, plume, new Rectangle(730, y, 80, police.Height), sfFar);
                g.DrawString(statut.PrixIns.ToString("C"), police, plume, new Rectangle(810, y, 80, police.Height), sfFar);

                g.DrawString(statut.NoVendeur, police, plume, new Rectangle(900, y, 65, police.Height));
                g.DrawString(statut.StatutToString(), police, plume, new Rectangle(975, y, 300, police.Height));

                // No-impact amounts get an italic sub-line only when either the cost or the price
                // is non-zero, and the sub-line adds one line height.
                if (statut.CoutSansIncidence != 0 || statut.PrixSansIncidence != 0)
                {
                    y += police.Height;

                    if (Langue.IsAnglais()) g.DrawString("Retail line without impact on inventory", policeI, plume, new Rectangle(140, y, 200, policeI.Height));
                    else g.DrawString("Ligne de détail sans incidence en inv.", policeI, plume, new Rectangle(140, y, 200, policeI.Height));

                    g.DrawString(statut.CoutSansIncidence.ToString("C"), police, plume, new Rectangle(335, y, 80, police.Height), sfFar);
                    g.DrawString(statut.PrixSansIncidence.ToString("C"), police, plume, new Rectangle(410, y, 80, police.Height), sfFar);
                }

                // Text-only amounts follow the same rule, with their own extra line placed after
                // any no-impact line.
                if (statut.CoutTexteSeulement != 0 || statut.PrixTexteSeulement != 0)
                {
                    y += police.Height;

                    if (Langue.IsAnglais()) g.DrawString("Text only", policeI, plume, new Rectangle(140, y, 200, policeI.Height));
                    else g.DrawString("Texte seulement", policeI, plume, new Rectangle(140, y, 200, policeI.Height));

                    g.DrawString(statut.CoutTexteSeulement.ToString("C"), police, plume, new Rectangle(335, y, 80, police.Height), sfFar);
                    g.DrawString(statut.PrixTexteSeulement.ToString("C"), police, plume, new Rectangle(410, y, 80, police.Height), sfFar);
                }

                // Two line heights leave a blank line between statuses.
                y += police.Height * 2;
                compteur++;

                // A new page is requested only while rows remain. After the last row the loop goes
                // on into the totals branch, which makes its own room check.
                if (y >= ev.PageBounds.Height - 60 && compteur < lstStatuts.Count) ev.HasMorePages = true;
            }
        }

        /// <summary>
        /// Draws the product heading when idProduit is set, then the bilingual column titles at
        /// fixed x positions that match DetailMouvement's columns.
        /// </summary>
        private void EnteteMouvement(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font policeMeduim = new Font("Times New Roman", 10);
            Font policePetite = new Font("Times New Roman", 7);
            SolidBrush plume = new SolidBrush(Color.Black);
            StringFormat sfFar = new StringFormat();
            sfFar.Alignment = StringAlignment.Far;

            int y;

            // With no product id, only the column titles are printed.
            if (idProduit > 0)
            {
                Categories cat = null;
                // If this lookup returns null, the product heading is left out and only the titles
                // follow.
                Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit, null, null, true, 0, null, null);

                if (prod != null)
                {
                    // A product whose category has a non-zero ModeDeReservation shows its number
                    // alone. Otherwise, including when no category matches, the stock number
                    // looked up from idStock is added to the heading.
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    if (cat != null && cat.ModeDeReservation != 0) g.DrawString(prod.numero, policeMeduim, plume, new Rectangle(535, 52, 265, policeMeduim.Height), sfFar);
                    else g.DrawString("PRODUIT : " + prod.numero + " STOCK : " + Stock.GetNumeroParId(idStock).ToString(), policeMeduim, plume, new Rectangle(200, 52, 600, policeMeduim.Height), sfFar);
                    if (Langue.IsAnglais()) g.DrawString(prod.descriptionAn, policeMeduim, plume, new Rectangle(200, 52 + policeMeduim.Height, 600, policeMeduim.Height), sfFar);
                    else g.DrawString(prod.descriptionFr, policeMeduim, plume, new Rectangle(200, 52 + policeMeduim.Height, 600, policeMeduim.Height), sfFar);
                }
            }

            // Titles start six medium lines plus 12 down, below the two product heading lines that
            // begin at 52.
            y = policeMeduim.Height * 6 + 12;
            g.DrawString("DATE", policePetite, plume, new Rectangle(20, y, 40, policePetite.Height));
            g.DrawString("TRANS.", policePetite, plume, new Rectangle(120, y, 80, policePetite.Height));
            g.DrawString("VALEUR MODIFIÉE", policePetite, plume, new Rectangle(195, y, 140, policePetite.Height));
            g.DrawString("MODIFIED VALUE", policePetite, plume, new Rectangle(195, y + policePetite.Height, 140, policePetite.Height));
            g.DrawString("EN MAIN", policePetite, plume, new Rectangle(305, y, 80, policePetite.Height));
            g.DrawString("IN HAND", policePetite, plume, new Rectangle(305, y + policePetite.Height, 80, policePetite.Height));
            g.DrawString("RÉSERVÉ", policePetite, plume, new Rectangle(370, y, 80, policePetite.Height));
            g.DrawString("RESERVED", policePetite, plume, new Rectangle(370, y + policePetite.Height, 80, policePetite.Height));
            g.DrawString("COMMANDÉ", policePetite, plume, new Rectangle(440, y, 80, policePetite.Height));
            g.DrawString("ORDERED", policePetite, plume, new Rectangle(440, y + policePetite.Height, 80, policePetite.Height));
            g.DrawString("COÛT", policePetite, plume, new Rectangle(520, y, 80, policePetite.Height));
            g.DrawString("COST", policePetite, plume, new Rectangle(520, y + policePetite.Height, 80, policePetite.Height));
            g.DrawString("USAGER", policePetite, plume, new Rectangle(570, y, 50, policePetite.Height));
            g.DrawString("USER", policePetite, plume, new Rectangle(570, y + policePetite.Height, 40, policePetite.Height));
            g.DrawString("SUCC.", policePetite, plume, new Rectangle(640, y, 40, policePetite.Height));
            g.DrawString("BRANCH", policePetite, plume, new Rectangle(640, y + policePetite.Height, 50, policePetite.Height));
            g.DrawString("TYPE", policePetite, plume, new Rectangle(695, y, 60, policePetite.Height));
        }

        /// <summary>
        /// Draws one movement per row from compteur, each with an optional wrapped comment beneath,
        /// until basDePage is reached. After the last movement it writes the transaction count.
        /// </summary>
        private void DetailMouvement(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font police = new Font("Times New Roman", 8);
            Font policeBold = new Font("Times New Roman", 8, FontStyle.Bold);
            SolidBrush plume = new SolidBrush(Color.Black);
            SolidBrush plumeGray = new SolidBrush(Color.LightGray);
            Pen crayon = new Pen(plume);
            StringFormat sfFar = new StringFormat();
            sfFar.Alignment = StringAlignment.Far;
            StringFormat sfCenter = new StringFormat();
            sfCenter.Alignment = StringAlignment.Center;

            // Same top offset as the status list, so rows clear the header drawn by
            // EnteteMouvement.
            int y = police.Height * 11 + 10;

            while (!ev.HasMorePages)
            {
                if (compteur >= lstMouvement.Count)
                {
                    // The count is drawn one line below the last row and ends the loop. It can
                    // land alone on a new page when the last movement filled the previous one,
                    // because the page-end check at the bottom does not look at remaining rows.
                    g.DrawString("Nombre de transactions : " + lstMouvement.Count.ToString(), policeBold, plume, new Rectangle(20, y + police.Height, 200, policeBold.Height));
                    break;
                }

                MouvementInv mou = lstMouvement[compteur];

                // A movement whose comment would pass the page bottom is left whole for the next
                // page before anything of it is drawn, without advancing compteur. Its comment rows
                // are counted as below, one printable width per added row.
                if (!string.IsNullOrWhiteSpace(mou.Commentaire))
                {
                    int yFin = y + police.Height;
                    for (float reste = g.MeasureString(mou.Commentaire, police).Width; reste > ev.PageBounds.Width - 55; reste -= ev.PageBounds.Width - 55)
                        yFin += police.Height;
                    if (yFin >= basDePage)
                    {
                        ev.HasMorePages = true;
                        // continue re-tests the loop condition, which is now false, so the method
                        // returns with this movement still at compteur.
                        continue;
                    }
                }

                // Rows at odd indices get a light gray band, and the same band is drawn behind
                // their comment, alternating the shading down the page.
                if (compteur % 2 > 0) g.FillRectangle(plumeGray, new Rectangle(10, y, ev.PageBounds.Width - 55, police.Height));

                g.DrawString(mou.DateMouvement.ToString(), police, plume, new Rectangle(10, y, 110, police.Height));

                g.DrawString(mou.NoTransaction, police, plume, new Rectangle(120, y, 70, police.Height));
                g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(mou.ValeurModifie)), police, plume, new Rectangle(195, y, 60, police.Height), sfFar);
                g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(mou.QteEnMain)), police, plume, new Rectangle(305, y, 40, police.Height), sfFar);
                g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(mou.QteRes)), police, plume, new Rectangle(370, y, 45, police.Height), sfFar);
                g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(mou.QteComm)), police, plume, new Rectangle(440, y, 50, police.Height), sfFar);

                // The cost column is left blank unless the current user has the VoirCoutProduits
                // permission.
                if (Auth.Usager.Permissions.VoirCoutProduits) g.DrawString(mou.Cout.ToString("C"), police, plume, new Rectangle(520, y, 35, police.Height), sfFar);

                g.DrawString(Usager.GetNomUsagerParId(mou.IdUsager), police, plume, new Rectangle(570, y, 70, police.Height));
                g.DrawString(mou.NumSuccursale.ToString(), police, plume, new Rectangle(640, y, 20, police.Height), sfCenter);
                g.DrawString(mou.ActionPoseToString(), police, plume, new Rectangle(690, y, 200, police.Height));
                // Provenance follows the action text on the same line, shifted right by the
                // measured width of the action string so the two read as one entry.
                g.DrawString(" | " + mou.ProvenanceToString(), police, plume, new Rectangle(690 + (int)g.MeasureString(mou.ActionPoseToString(), police).Width, y, 200, police.Height));

                if (!string.IsNullOrWhiteSpace(mou.Commentaire))
                {
                    y += police.Height;

                    // The comment box spans the printable width and starts one line high, on the
                    // line below the movement.
                    Rectangle rectComm = new Rectangle(10, y, ev.PageBounds.Width - 55, police.Height);
                    

                    SizeF size = g.MeasureString(mou.Commentaire, police);
                    
                    // Adds one line of height for each full printable width the measured text
                    // exceeds. Example: with a printable width of 1045 and a comment measuring
                    // 2500, the loop runs twice (at 2500, then at 1455) and stops at 410. That
                    // leaves a three-line box, with y two lines further down.
                    while(size.Width > rectComm.Width)
                    {
                        y += police.Height;
                        rectComm.Height += police.Height;
                        size.Width= size.Width - (ev.PageBounds.Width - 55);
                    }

                    // The comment box is shaded to match its row when the index is odd.
                    if (compteur % 2 > 0) g.FillRectangle(plumeGray, rectComm);

                    g.DrawString(mou.Commentaire, police, plume, rectComm);
                    
                }

                y += police.Height;
                compteur++;

                // Unlike in DetailStatut, the page ends here even when this was the last movement,
                // which pushes the count line onto the next page.
                if (y >= basDePage) ev.HasMorePages = true;
            }
        }
    }
}
