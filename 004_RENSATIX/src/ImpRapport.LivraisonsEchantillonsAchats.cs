/*
 * Paints the column headers and rows of several listings onto a PrintDocument page with GDI+:
 * deliveries not yet sent out, samples not yet returned, and purchases per supplier broken down by
 * category, plus the header for purchases by category. Each header method draws fixed-position
 * labels at one y-position, mostly French over English. Each detail method reads rows starting at
 * the shared compteur field and moves a y-position down the page. Once that position reaches
 * basDePage, it sets HasMorePages, and the next PrintPage call picks up from the same counters.
 * Counters, totals, date range and filters live in fields of the class, so their values carry from
 * one page to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Syncfusion.Drawing;
using RENSATIX.VirtualMode;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using DevExpress.XtraReports.UI;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Draws the two-line header for the deliveries listing. Each column gets its French label
        /// on the first line and its English label on the line below. The x-positions match the
        /// columns used by DetailLstLivraisonNonSorti.
        /// </summary>
        private void EnteteLivraisonNonSorti(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font police = new Font("Times New Roman", 8);
            SolidBrush brosse = new SolidBrush(Color.Black);

            // The y-position comes from the font height. With an 8-point font whose Height is 13
            // pixels, the labels sit at 106 and 119, above the first detail row at 150.
            int hauteurString = police.Height * 8 + 2;

            graph.DrawString("LIVRAISON", police, brosse, new Rectangle(10, hauteurString, 80, police.Height));
            graph.DrawString("DELIVERY", police, brosse, new Rectangle(10, hauteurString + police.Height, 80, police.Height));

            graph.DrawString("FOURN. DE SERVICE", police, brosse, new Rectangle(90, hauteurString, 120, police.Height));
            graph.DrawString("SERVICE PROVIDER", police, brosse, new Rectangle(90, hauteurString + police.Height, 120, police.Height));

            graph.DrawString("DATE LIV.", police, brosse, new Rectangle(240, hauteurString, 100, police.Height));
            graph.DrawString("DEL. DATE", police, brosse, new Rectangle(240, hauteurString + police.Height, 100, police.Height));

            graph.DrawString("STATUT/STATUS", police, brosse, new Rectangle(320, hauteurString, 100, police.Height));
            graph.DrawString("LIGNE/LINE", police, brosse, new Rectangle(320, hauteurString + police.Height, 100, police.Height));

            graph.DrawString("PRODUIT/STOCK", police, brosse, new Rectangle(440, hauteurString, 200, police.Height));
            graph.DrawString("PRODUCT/STOCK", police, brosse, new Rectangle(440, hauteurString + police.Height, 200, police.Height));

            // DESCRIPTION is the same word in both languages, so it takes a single line.
            graph.DrawString("DESCRIPTION", police, brosse, new Rectangle(575, hauteurString, 100, police.Height));

            graph.DrawString("QTÉ LIV.", police, brosse, new Rectangle(840, hauteurString, 100, police.Height));
            graph.DrawString("DEL. QTY", police, brosse, new Rectangle(840, hauteurString + police.Height, 100, police.Height));

            graph.DrawString("LOC", police, brosse, new Rectangle(910, hauteurString, 30, police.Height));
            graph.DrawString("SUCC.", police, brosse, new Rectangle(990, hauteurString, 100, police.Height));
            graph.DrawString("BRANCH", police, brosse, new Rectangle(990, hauteurString + police.Height, 100, police.Height));
        }

        /// <summary>
        /// Prints rows of LstLivraisonNonSorti starting at compteur, one font height per row. An
        /// entete row is a shaded delivery line with number, provider, date and status. A detail
        /// row is an item with line, product, description, quantity, location and branch.
        /// </summary>
        private void DetailLstLivraisonNonSorti(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font police = new Font("Times New Roman", 8);
            SolidBrush brosse = new SolidBrush(Color.Black);
            SolidBrush brosseCouleur = new SolidBrush(Color.LightGray);
            StringFormat formatage = new StringFormat();
            formatage.Alignment = StringAlignment.Far;

            int position = 150;

            // The loop ends when this page has been flagged full or when the list runs out.
            // Because compteur is a field, the next page starts at the first row not yet drawn.
            while (!ev.HasMorePages && compteur < LstLivraisonNonSorti.Count)
            {
                VmLivraisonNonSorti r = LstLivraisonNonSorti[compteur];
                if (r.TypeRequete == VmLivraisonNonSorti.Type.entete)
                {
                    // The shaded band runs from x=10 to 55 pixels short of the page width, so the
                    // delivery row stands out from its item rows.
                    graph.FillRectangle(brosseCouleur, new Rectangle(10, position, ev.PageBounds.Width - 55, police.Height));

                    graph.DrawString(r.Numero, police, brosse, new Rectangle(10, position, 80, police.Height));
                    graph.DrawString(r.FS, police, brosse, new Rectangle(90, position, 150, police.Height));
                    // A date equal to year 1, January 1 is the default DateTime value and is
                    // treated as unset. The code falls back to the installation date. If both are
                    // unset, the date cell stays blank.
                    if (r.DateLivraisonOccurence.Date != new DateTime(1, 1, 1).Date)
                        graph.DrawString(r.DateLivraisonOccurence.ToShortDateString(), police, brosse, new Rectangle(240, position, 80, police.Height));
                    else if (r.DateInstallation.Date != new DateTime(1, 1, 1).Date)
                        graph.DrawString(r.DateInstallation.ToShortDateString(), police, brosse, new Rectangle(240, position, 80, police.Height));
                    // The status text follows the language choice; the other columns of the entete
                    // row do not depend on it.
                    if (Langue.IsAnglais())
                        graph.DrawString(r.StatutAn, police, brosse, new Rectangle(320, position, 120, police.Height));
                    else
                        graph.DrawString(r.StatutFr, police, brosse, new Rectangle(320, position, 120, police.Height));
                }
                else if (r.TypeRequete == VmLivraisonNonSorti.Type.detail)
                {
                    // The line number gets a narrow 20-pixel cell just left of the product column.
                    graph.DrawString(r.Ligne.ToString(), police, brosse, new Rectangle(420, position, 20, police.Height));
                    graph.DrawString(r.ProduitStock, police, brosse, new Rectangle(440, position, 135, police.Height));

                    if (Langue.IsAnglais())
                        graph.DrawString(r.DescriptionAn, police, brosse, new Rectangle(575, position, 265, police.Height));
                    else
                        graph.DrawString(r.DescriptionFr, police, brosse, new Rectangle(575, position, 265, police.Height));

                    // The quantity is rounded to 4 decimals with ties away from zero, so 2.00005
                    // becomes 2.0001. The unit is then appended, and the text is right-aligned in
                    // the 815–895 cell by formatage.
                    graph.DrawString(Methodes.DecimalToString(Math.Round(r.QteLivre, 4, MidpointRounding.AwayFromZero)) + " " + r.UM, police, brosse, new Rectangle(815, position, 80, police.Height), formatage);
                    graph.DrawString(r.Localisation, police, brosse, new Rectangle(910, position, 80, police.Height));
                    graph.DrawString(r.Succursale, police, brosse, new Rectangle(990, position, 265, police.Height));
                }
                // compteur is advanced before the page check, so a page break never prints the
                // same row twice.
                compteur++;
                position += police.Height;

                // A new page is requested only while rows remain. When the last row lands exactly
                // on the bottom, no empty extra page is produced.
                if (position >= basDePage && compteur < LstLivraisonNonSorti.Count)
                    ev.HasMorePages = true;
            }
        }

        /// <summary>
        /// Draws the two-line header for the unreturned-samples listing in a 9-point font. The
        /// x-positions line up with the cells drawn by DetailLstEchantillonsNonRetournes.
        /// </summary>
        private void EnteteLstEchantillonsNonRetournes(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font police = new Font("Times New Roman", 9);
            SolidBrush brosse = new SolidBrush(Color.Black);
            StringFormat formatage = new StringFormat();
            formatage.Alignment = StringAlignment.Center;

            // With a 9-point font whose Height is 14, the header sits at 110 and 124, above the
            // detail start at 150.
            int position = police.Height * 8 - 2;

            graph.DrawString("ÉCHANT.", police, brosse, new Rectangle(15, position, 100, police.Height));
            graph.DrawString("SAMPLE", police, brosse, new Rectangle(15, position + police.Height, 65, police.Height));
            graph.DrawString("CLIENT", police, brosse, new Rectangle(90, position, 100, police.Height));
            graph.DrawString("CUSTOMER", police, brosse, new Rectangle(90, position + police.Height, 100, police.Height));
            graph.DrawString("SORTIE", police, brosse, new Rectangle(260, position, 100, police.Height));
            graph.DrawString("OUT", police, brosse, new Rectangle(260, position + police.Height, 100, police.Height));
            graph.DrawString("PRODUIT", police, brosse, new Rectangle(330, position, 100, police.Height));
            graph.DrawString("PRODUCT", police, brosse, new Rectangle(330, position + police.Height, 100, police.Height));
            graph.DrawString("DÉPÔT", police, brosse, new Rectangle(590, position, 100, police.Height));
            graph.DrawString("DEPOSIT", police, brosse, new Rectangle(590, position + police.Height, 100, police.Height));
            graph.DrawString("USAGER", police, brosse, new Rectangle(670, position, 100, police.Height));
            graph.DrawString("USER", police, brosse, new Rectangle(670, position + police.Height, 100, police.Height));
            graph.DrawString("SUCC.", police, brosse, new Rectangle(775, position, 100, police.Height));
            graph.DrawString("BRANCH", police, brosse, new Rectangle(775, position + police.Height, 100, police.Height));
        }

        /// <summary>
        /// Prints lstEchantillons from compteur onward. Each sample takes at least two lines:
        /// client over telephones and deposit over payment mode. Its height grows further when the
        /// product name needs more than one 260-pixel line.
        /// </summary>
        private void DetailLstEchantillonsNonRetournes(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font police = new Font("Times New Roman", 8);
            SolidBrush brosse = new SolidBrush(Color.Black);
            SolidBrush couleur = new SolidBrush(Color.LightGray);
            Pen pen = new Pen(Color.Black);
            StringFormat formatage = new StringFormat();
            formatage.Alignment = StringAlignment.Center;
            StringFormat formatageFin = new StringFormat();
            formatageFin.Alignment = StringAlignment.Far;

            int position = 150;
            while (!ev.HasMorePages && compteur < lstEchantillons.Count)
            {
                VmEchantillons ech = lstEchantillons[compteur];
                // The product cell starts one line high and is widened to as many lines as the
                // measured text needs.
                Rectangle rpArticle = new Rectangle(330, position, 260, police.Height);
                SizeF tailleString = graph.MeasureString(ech.Produit, police);
                // The loop adds one line per 260 pixels beyond the first line. A 600-pixel name
                // goes 600 to 340 to 80, giving 3 lines. A 520-pixel name stops at 260, which is
                // not greater than 260, giving 2 lines.
                while (tailleString.Width > 260)
                {
                    tailleString.Width -= 260;
                    rpArticle.Height += police.Height;
                }

                // Odd values of compteur are shaded. Since compteur carries across pages, the
                // alternation continues unbroken from one page to the next. The band covers the
                // product height plus one extra line.
                if (compteur % 2 > 0)
                {
                    graph.FillRectangle(couleur, new Rectangle(15, position, ev.PageBounds.Width - 65, rpArticle.Height + police.Height));
                }

                graph.DrawString(ech.IdEchan.ToString(), police, brosse, new Rectangle(15, position, 40, police.Height));

                graph.DrawString(ech.Client, police, brosse, new Rectangle(90, position, 170, police.Height));
                // Telephones go on the second line under the client name.
                graph.DrawString(ech.Telephones, police, brosse, new Rectangle(90, position + police.Height, 170, police.Height));

                graph.DrawString(ech.Sortie.ToShortDateString(), police, brosse, new Rectangle(260, position, 100, police.Height));

                graph.DrawString(ech.Produit, police, brosse, rpArticle);

                // The deposit uses the "C" currency format of the current culture and is
                // right-aligned. The French payment mode is written on the line beneath it.
                graph.DrawString(ech.Depot.ToString("C"), police, brosse, new Rectangle(580, position, 65, police.Height), formatageFin);
                graph.DrawString(ech.ModePaiementFr, police, brosse, new Rectangle(580, position + police.Height, 230, police.Height));

                graph.DrawString(ech.Usager, police, brosse, new Rectangle(670, position, 105, police.Height));
                // The branch name is looked up by id for each row.
                graph.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(ech.Succursale, null, null), police, brosse, new Rectangle(775, position, 200, police.Height));

                compteur++;
                // The next sample starts below both the product block and the extra line, matching
                // the shaded band height.
                position += rpArticle.Height + police.Height;

                if (position >= basDePage)
                {
                    ev.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Draws the header band for purchases per supplier: a steel-blue bar with white text. It
        /// shows the period, the category label, the amount label and the share label. The amount
        /// label reads PROVISION or TOTAL depending on isProvisionTransport, which is the same flag
        /// that picks the field DetailAchatsParFourn sums.
        /// </summary>
        private void EnteteAchatsParFourn(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font police = new Font("Times New Roman", 11);
            Font policeNote = new Font("Times New Roman", 7, FontStyle.Italic);
            SolidBrush brosse = new SolidBrush(Color.Black);
            StringFormat formatage = new StringFormat();
            formatage.Alignment = StringAlignment.Center;
            int position = police.Height * 8;
            // The band starts 10 pixels above the text and extends 10 pixels below it, framing the
            // header line.
            graph.FillRectangle(new SolidBrush(Color.SteelBlue), new Rectangle(50, position - 10, 745, police.Height + 20));

            // The period words and the date format both follow the language choice. English gets
            // month/day/year with slashes; otherwise the format is day-month-year with hyphens.
            string[] periode = { "PERIOD FROM ", " TO "};
            if (!Langue.IsAnglais())
            {
                periode = new string[] { "PÉRIODE DU ", " AU " };
            }
            string formatDate = "MM/dd/yyyy";
            if (!Langue.IsAnglais())
                formatDate = "dd-MM-yyyy";

            // The period text is centered across the page width minus 45 and shares the band's
            // y-position with the column labels.
            graph.DrawString(periode[0] + dateDebut.ToString(formatDate) + periode[1] + dateFin.ToString(formatDate), police, new SolidBrush(Color.White), new Rectangle(5, position, ev.PageBounds.Width - 45, police.Height), formatage);

            if (Langue.IsAnglais())
                graph.DrawString("CATEGORY", police, new SolidBrush(Color.White), new Rectangle(90, position, 120, police.Height));
            else
                graph.DrawString("CATÉGORIE", police, new SolidBrush(Color.White), new Rectangle(90, position, 120, police.Height));

            if (isProvisionTransport)
            {
                graph.DrawString("PROVISION", police, new SolidBrush(Color.White), new Rectangle(570, position, 100, police.Height));
            }
            else
            {
                graph.DrawString("TOTAL", police, new SolidBrush(Color.White), new Rectangle(600, position, 100, police.Height));
            }

            if (Langue.IsAnglais())
                graph.DrawString("GLOBAL %", police, new SolidBrush(Color.White), new Rectangle(675, position, 100, police.Height));
            else
                graph.DrawString("% GLOBAL", police, new SolidBrush(Color.White), new Rectangle(675, position, 100, police.Height));

        }

        /// <summary>
        /// Prints purchases grouped by supplier. For each supplier it draws the name, one row per
        /// category with its amount and its share of the grand total, and a bold subtotal. The
        /// grand total follows the last supplier. compteur indexes the supplier, and compteur2
        /// indexes the category row within it, so a page can break in the middle of a supplier and
        /// resume there.
        /// </summary>
        private void DetailAchatsParFourn(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font police = new Font("Times New Roman", 11);
            Font policeFourn = new Font("Times New Roman", 13, FontStyle.Bold);
            Font policeTotalGrand = new Font("Times New Roman", 11, FontStyle.Bold);
            SolidBrush brosse = new SolidBrush(Color.Black);
            SolidBrush couleur = new SolidBrush(Color.LightGray);
            StringFormat formatage = new StringFormat();
            formatage.Alignment = StringAlignment.Center;
            StringFormat formatageFin = new StringFormat();
            formatageFin.Alignment = StringAlignment.Far;
            // This lowers the shared basDePage field by 50 pixels to keep a bottom margin. The
            // lowered value stays in the field after this call.
            basDePage -= 50;

            // Rows start at 11 font heights, below the header band drawn at 8 font heights.
            int position = police.Height * 11;
            List<Fournisseur> lstF = new List<Fournisseur>();
            // An idFournisseur of 0 selects every supplier; any other value selects that supplier
            // alone. The list is fetched again on every page, so compteur only points at the same
            // supplier if the query returns the same order each time.
            if (idFournisseur == 0)
                lstF = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(true, null, null, true);
            else
                lstF.Add(Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFournisseur, false, null, null));
            // The grand total is summed once across all suppliers, using total or
            // provisionTransport to match the flag. totalDejaCalcule keeps later pages from adding
            // to totalTotal again.
            if (!totalDejaCalcule)
            {
                foreach (Fournisseur f in lstF)
                {
                    if (!isProvisionTransport)
                        totalTotal += AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, f.IdFournisseur, idCategorie, dateDebut, dateFin, idProduit).Sum(x => x.total);
                    else
                        totalTotal += AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, f.IdFournisseur, idCategorie, dateDebut, dateFin, idProduit).Sum(x => x.provisionTransport);

                }
                totalDejaCalcule = true;
            }

            // The loop runs until the page is flagged full. It returns once every supplier has
            // been consumed.
            while (!ev.HasMorePages)
            {
                if (compteur < lstF.Count)
                {
                    Fournisseur f = lstF[compteur];
                    List<AchatParFournisseurParCategorie> lstACAD = new List<AchatParFournisseurParCategorie>();
                    // The current supplier's category rows are fetched again on each page, and
                    // compteur2 indexes into this list.
                    lstACAD = AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, f.IdFournisseur, idCategorie, dateDebut, dateFin, idProduit);

                    // A supplier without rows prints no name. When a page resumes mid-supplier,
                    // its name is drawn again at the top.
                    if (lstACAD.Count != 0)
                    {
                        graph.DrawString(f.Nom.ToString(), policeFourn, brosse, new Rectangle(50, position, ev.PageBounds.Width, policeFourn.Height));
                        position += police.Height * 2;
                    }

                    bool sortieFor = true;
                    // The loop starts at compteur2, skipping the rows already printed on earlier
                    // pages.
                    for (int i = compteur2; i < lstACAD.Count; i++)
                    {
                        // Shading alternates by row index within the supplier, so it restarts for
                        // each supplier.
                        if (i % 2 != 0)
                        {
                            graph.FillRectangle(couleur, new Rectangle(85, position, 680, police.Height));
                        }

                        decimal tauxPart = 0;
                        // The share is the row amount divided by the grand total, times 100. For
                        // example, 250 of 1000 gives 25.00. A zero grand total leaves the share at
                        // 0 and avoids a division by zero.
                        if (totalTotal != 0)
                        {
                            if (!isProvisionTransport)
                                tauxPart = ((lstACAD[i].total)) / totalTotal * 100;
                            else
                                tauxPart = ((lstACAD[i].provisionTransport)) / totalTotal * 100;
                        }

                        // The category description is looked up by id for each row.
                        graph.DrawString(Categorie.GetCategorieParId(lstACAD[i].idCategorie).Description, police, brosse, new Rectangle(90, position, 500, police.Height));
                        if (!isProvisionTransport)
                            graph.DrawString(lstACAD[i].total.ToString("C2"), police, brosse, new Rectangle(150, position, 500, police.Height), formatageFin);
                        else
                            graph.DrawString(lstACAD[i].provisionTransport.ToString("C2"), police, brosse, new Rectangle(150, position, 500, police.Height), formatageFin);
                        graph.DrawString(tauxPart.ToString("F") + "%", police, brosse, new Rectangle(660, position, 100, police.Height), formatageFin);
                        position += police.Height;

                        // If the page is full and more rows remain, the code records the next row
                        // in compteur2 and leaves without a subtotal. If the row that filled the
                        // page was the last one, the subtotal still prints below it.
                        if (position >= basDePage && i != lstACAD.Count - 1)
                        {
                            compteur2 = i + 1;
                            sortieFor = false;
                            break;
                        }
                    }
                    // sortieFor stays true only when every row of this supplier has been drawn.
                    // The subtotal then prints, and the counters move to the next supplier.
                    if (sortieFor)
                    {
                        if (lstACAD.Count != 0)
                        {
                            decimal caCategorie = lstACAD.Select(x => x.coutTotal).Sum();
                            decimal cumuleCategorie = 0;
                            // The subtotal sums the same field as the rows, so its share is
                            // consistent with them. For example, 400 of 1000 gives 40.00.
                            if (!isProvisionTransport)
                                cumuleCategorie = lstACAD.Select(x => x.total).Sum();
                            else
                                cumuleCategorie = lstACAD.Select(x => x.provisionTransport).Sum();

                            decimal tauxPartTotal = 0;
                            if (totalTotal != 0)
                            {
                                tauxPartTotal = ((cumuleCategorie) / totalTotal * 100);
                            }

                            // One blank line separates the rows from the bold subtotal, and two
                            // lines follow it before the next supplier.
                            position += police.Height;
                            graph.DrawString(cumuleCategorie.ToString("C2"), policeTotalGrand, brosse, new Rectangle(150, position, 500, policeTotalGrand.Height), formatageFin);
                            graph.DrawString(tauxPartTotal.ToString("F") + "%", policeTotalGrand, brosse, new Rectangle(660, position, 100, policeTotalGrand.Height), formatageFin);
                            position += police.Height * 2;

                        }

                        compteur++;
                        compteur2 = 0;
                    }
                    // After the last supplier, the grand total is printed with a fixed 100.00
                    // share.
                    if (compteur == lstF.Count)
                    {
                        graph.DrawString("GRAND TOTAL: ", policeFourn, brosse, new Rectangle(50, position, 150, policeFourn.Height));
                        graph.DrawString(totalTotal.ToString("C2"), policeFourn, brosse, new Rectangle(150, position, 500, policeFourn.Height), formatageFin);
                        graph.DrawString((100).ToString("F") + "%", policeFourn, brosse, new Rectangle(660, position, 100, policeFourn.Height), formatageFin);

                    }

                    // A new page is requested only while suppliers remain. This covers a break in
                    // the middle of a supplier too, because compteur has not yet advanced past it.
                    if (position >= basDePage && compteur < lstF.Count)
                        ev.HasMorePages = true;

                }
                else
                    return;
            }
        }

        /// <summary>
        /// Draws the header band for purchases by category. It follows the same layout as
        /// EnteteAchatsParFourn: the period and date format chosen by language, and a TOTAL or
        /// PROVISION label chosen by isProvisionTransport. The band is slightly narrower and the
        /// columns are shifted left.
        /// </summary>
        private void EnteteAchatsParCategorie(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font police = new Font("Times New Roman", 11);
            Font policeNote = new Font("Times New Roman", 7, FontStyle.Italic);
            SolidBrush brosse = new SolidBrush(Color.Black);
            StringFormat formatage = new StringFormat();
            formatage.Alignment = StringAlignment.Center;
            int position = police.Height * 8;
            graph.FillRectangle(new SolidBrush(Color.SteelBlue), new Rectangle(50, position - 10, 735, police.Height + 20));

            string[] periode = { "PERIOD FROM ", " TO "};
            if (!Langue.IsAnglais())
            {
                periode = new string[] { "PÉRIODE DU ", " AU " };
            }
            string formatDate = "MM/dd/yyyy";
            if (!Langue.IsAnglais())
                formatDate = "dd-MM-yyyy";

            // The period text is centered over the page width minus 100, a narrower area than the
            // supplier header uses.
            graph.DrawString(periode[0] + dateDebut.ToString(formatDate) + periode[1] + dateFin.ToString(formatDate), police, new SolidBrush(Color.White), new Rectangle(5, position, ev.PageBounds.Width - 100, police.Height), formatage);

            if (Langue.IsAnglais())
                graph.DrawString("CATEGORY", police, new SolidBrush(Color.White), new Rectangle(80, position, 120, police.Height));
            else
                graph.DrawString("CATÉGORIE", police, new SolidBrush(Color.White), new Rectangle(80, position, 120, police.Height));

            if (!isProvisionTransport)
                graph.DrawString("TOTAL", police, new SolidBrush(Color.White), new Rectangle(575, position, 100, police.Height));
            else
                graph.DrawString("PROVISION", police, new SolidBrush(Color.White), new Rectangle(545, position, 100, police.Height));

            if (Langue.IsAnglais())
                graph.DrawString("GLOBAL %", police, new SolidBrush(Color.White), new Rectangle(670, position, 100, police.Height));
            else
                graph.DrawString("% GLOBAL", police, new SolidBrush(Color.White), new Rectangle(670, position, 100, police.Height));

        }
    }
}
