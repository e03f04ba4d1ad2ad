/*
 * Draws, inside a print document, a purchases report that compares each supplier's amounts per
 * category for a chosen period with the same period one year earlier, the current year on the left
 * half of the page and the earlier year on the right. DetailAchatsParFournComparatif first
 * computes both grand totals over all listed suppliers, then walks suppliers with the field
 * compteur and their categories with compteur2, writing a share-of-total percentage and a
 * year-over-year change for each row. When a page fills up, it saves its position in these fields
 * and sets HasMorePages, so the next page event resumes where it stopped.
 * EnteteAchatsParProduitComparatif draws the coloured heading band, the column titles and the two
 * period ranges. The flag isProvisionTransport switches every amount from total to
 * provisionTransport, and Langue.IsAnglais picks the English or French labels and date format.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Drawing;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class ImpRapport : System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Draws the body of one page and is called again for each page; compteur, compteur2,
        /// totalDejaCalcule, totalTotal and totalTotalAnterieure are fields, so their values carry
        /// from one page call to the next.
        /// </summary>
        private void DetailAchatsParFournComparatif(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            Font fontUneColonne = new Font("Times New Roman", 12, FontStyle.Bold);
            Font fontTotal = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush brushGrisPale = new SolidBrush(Color.LightGray);
            basDePage = basDePage - 50;

            StringFormat df = new StringFormat();
            df.Alignment = StringAlignment.Center;

            StringFormat dfDroite = new StringFormat();
            dfDroite.Alignment = StringAlignment.Far;

            // Rows start twelve line heights down, below the heading band at nine line heights and
            // the period text three lines under it.
            int y = font.Height * 12;

            List<Fournisseur> lstFournisseurs = new List<Fournisseur>();
            // An idFournisseur of 0 selects every supplier; any other value gives a list holding
            // only that supplier.
            if (idFournisseur == 0)
                lstFournisseurs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(true, null, null, true);
            else lstFournisseurs.Add(Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFournisseur, false, null, null));


            // The grand totals are the denominators of every share percentage, so they must cover
            // all suppliers before the first row is drawn; the flag keeps later page calls from
            // adding them a second time.
            if (!totalDejaCalcule)
            {
                foreach (Fournisseur f in lstFournisseurs)
                {

                    if (!isProvisionTransport)
                    {
                        totalTotal += ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, f.IdFournisseur, idCategorie, dateDebut, dateFin, idProduit).Sum(x => x.total);
                        // The earlier period is the same date range shifted back one year, for
                        // example 2023-03-01 to 2023-03-31 becomes 2022-03-01 to 2022-03-31.
                        totalTotalAnterieure += ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, f.IdFournisseur, idCategorie, dateDebut.AddYears(-1), dateFin.AddYears(-1), idProduit).Sum(x => x.total);
                    }
                    else
                    {
                        totalTotal += ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, f.IdFournisseur, idCategorie, dateDebut, dateFin, idProduit).Sum(x => x.provisionTransport);
                        totalTotalAnterieure += ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, f.IdFournisseur, idCategorie, dateDebut.AddYears(-1), dateFin.AddYears(-1), idProduit).Sum(x => x.provisionTransport);
                    }

                }
                totalDejaCalcule = true;
            }

            // Keeps drawing suppliers on the current page until a page break sets HasMorePages,
            // which ends this loop and the method.
            while (!ev.HasMorePages)
            {
                // Leaves without setting HasMorePages once every supplier is done, which ends the
                // print job.
                if (!(compteur < lstFournisseurs.Count))
                    return;

                // prend le fournisseur
                Fournisseur fournisseur = lstFournisseurs[compteur];
                List<ImpRapport.AchatParFournisseurParCategorie> lstAchatTmp = new List<ImpRapport.AchatParFournisseurParCategorie>();
                lstAchatTmp = ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, fournisseur.IdFournisseur, idCategorie, dateDebut, dateFin, idProduit);
                List<ImpRapport.AchatParFournisseurParCategorie> lstAchatTmpAnnee = new List<ImpRapport.AchatParFournisseurParCategorie>();
                lstAchatTmpAnnee = ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, fournisseur.IdFournisseur, idCategorie, dateDebut.AddYears(-1), dateFin.AddYears(-1), idProduit);


                List<int> lstIdCategorie = new List<int>();
                if (Langue.IsAnglais())
                {

                    // Joins both years, sorts by the description in the interface language and
                    // keeps each category id once, so a category bought in only one of the two
                    // years still gets a row, in alphabetical order.
                    lstIdCategorie = lstAchatTmp.Union(lstAchatTmpAnnee).OrderBy(x => x.descAn).Select(x => x.idCategorie).Distinct().ToList();
                }
                else
                {
                    lstIdCategorie = lstAchatTmp.Union(lstAchatTmpAnnee).OrderBy(x => x.descFr).Select(x => x.idCategorie).Distinct().ToList();
                }


                // A supplier with no purchases in either period gets no heading. The name is drawn
                // twice, above the left and right halves. A supplier resumed on a new page gets
                // its heading again.
                if (lstAchatTmp.Count != 0 || lstAchatTmpAnnee.Count != 0)
                {
                    y += (font.Height * 2);
                    g.DrawString(fournisseur.Nom.ToString(), fontUneColonne, brush, new Rectangle(15, y, ev.PageBounds.Width, fontUneColonne.Height));
                    g.DrawString(fournisseur.Nom.ToString(), fontUneColonne, brush, new Rectangle(600, y, ev.PageBounds.Width, fontUneColonne.Height));

                    y += (font.Height * 2);
                }

                // Stays true unless the page fills before this supplier's last category, and then
                // the totals line and the move to the next supplier wait for the next page.
                bool next = true;

                // Starts at compteur2 so that a supplier cut by a page break resumes at its first
                // category not yet printed.
                for (int i = compteur2; i < lstIdCategorie.Count; i++)
                {
                    decimal total1 = 0;
                    decimal total2 = 0;



                    // A category missing from a year keeps a total of 0 for that side. If several
                    // rows share the category, only the first one is used.
                    if (lstAchatTmp.Where(x => x.idCategorie == lstIdCategorie[i]).FirstOrDefault() != null)
                    {
                        if (!isProvisionTransport)
                            total1 = lstAchatTmp.Where(x => x.idCategorie == lstIdCategorie[i]).First().total;
                        else
                            total1 = lstAchatTmp.Where(x => x.idCategorie == lstIdCategorie[i]).First().provisionTransport;
                    }


                    if (lstAchatTmpAnnee.Where(x => x.idCategorie == lstIdCategorie[i]).FirstOrDefault() != null)
                    {
                        if (!isProvisionTransport)
                            total2 = lstAchatTmpAnnee.Where(x => x.idCategorie == lstIdCategorie[i]).First().total;
                        else
                            total2 = lstAchatTmpAnnee.Where(x => x.idCategorie == lstIdCategorie[i]).First().provisionTransport;
                    }


                    decimal pourcentage1 = 0;
                    decimal pourcentage2 = 0;


                    // Share of the period's grand total, for example 250 out of 1000 gives 25.00%.
                    // It stays at 0 when the grand total is zero, which avoids dividing by zero.
                    if (totalTotal != 0)
                    {
                        pourcentage1 = (total1 / totalTotal) * 100;
                    }


                    if (totalTotalAnterieure != 0)
                    {
                        pourcentage2 = (total2 / totalTotalAnterieure) * 100;
                    }


                    // Odd indexes get a grey band. Because i counts from the start of the
                    // supplier's full category list, the banding pattern stays the same across a
                    // page break.
                    if (i % 2 != 0)
                    {
                        g.FillRectangle(brushGrisPale, new Rectangle(45, y, 375, font.Height));
                    }

                    g.DrawString(Entites.Categorie.GetCategorieParId(lstIdCategorie[i]).Description, font, brush, new Rectangle(50, y, 350, font.Height));
                    g.DrawString(total1.ToString("C2"), font, brush, new Rectangle(100, y, 200, font.Height), dfDroite);
                    g.DrawString(pourcentage1.ToString("F") + "%", font, brush, new Rectangle(315, y, 100, font.Height), dfDroite);

                    // Year-over-year change against the earlier year, for example 90 now against
                    // 120 before gives -25.00%, drawn in red. When there is no earlier amount, N/A
                    // is drawn instead, since the change cannot be computed.
                    if (total2 != 0)
                    {

                        decimal pourcentageComparatif = 0;
                        pourcentageComparatif = ((total1 - total2) / total2) * 100;

                        if (pourcentageComparatif < 0)
                            g.DrawString(pourcentageComparatif.ToString("F") + "%", font, new SolidBrush(Color.Red), new Rectangle(450, y, 100, font.Height), dfDroite);
                        else
                            g.DrawString(pourcentageComparatif.ToString("F") + "%", font, brush, new Rectangle(450, y, 100, font.Height), dfDroite);
                    }
                    else
                    {
                        g.DrawString("N/A", font, brush, new Rectangle(450, y, 100, font.Height), dfDroite);
                    }

                    if (i % 2 != 0)
                    {
                        g.FillRectangle(brushGrisPale, new Rectangle(635, y, 375, font.Height));
                    }


                    g.DrawString(Entites.Categorie.GetCategorieParId(lstIdCategorie[i]).Description, font, brush, new Rectangle(640, y, 350, font.Height));
                    g.DrawString(total2.ToString("C2"), font, brush, new Rectangle(690, y, 200, font.Height), dfDroite);
                    g.DrawString(pourcentage2.ToString("F") + "%", font, brush, new Rectangle(905, y, 100, font.Height), dfDroite);


                    y += font.Height;
                    // Breaks only when the page is full and this is not the last category, so the
                    // final row never leaves the totals line alone on a new page. compteur2
                    // records where to resume.
                    if (y >= basDePage && i != lstIdCategorie.Count - 1)
                    {
                        compteur2 = i + 1;
                        next = false;
                        break;
                    }
                }

                // Reached only when all of the supplier's categories have been drawn: prints its
                // totals line, then moves to the next supplier.
                if (next)
                {
                    if (lstAchatTmp.Count != 0 || lstAchatTmpAnnee.Count != 0)
                    {
                        y += (font.Height);
                        // ligne total
                        decimal total = 0;
                        decimal total2 = 0;


                        // The supplier total sums every row returned for the period, not only the
                        // rows drawn on this page.
                        if (!isProvisionTransport)
                            total = lstAchatTmp.Select(x => x.total).Sum();
                        else
                            total = lstAchatTmp.Select(x => x.provisionTransport).Sum();

                        g.DrawString(total.ToString("C2"), fontTotal, brush, new Rectangle(100, y, 200, font.Height), dfDroite);

                        // Supplier share of the grand total, or 0.00% when the grand total is
                        // zero.
                        if (totalTotal != 0)
                        {
                            g.DrawString(((total / totalTotal) * 100).ToString("F") + "%", fontTotal, brush, new Rectangle(315, y, 100, fontTotal.Height), dfDroite);
                        }
                        else
                        {
                            g.DrawString(0.ToString("F") + "%", fontTotal, brush, new Rectangle(315, y, 100, fontTotal.Height), dfDroite);
                        }

                        

                        
                        


                        if (!isProvisionTransport)
                            total2 = lstAchatTmpAnnee.Select(x => x.total).Sum();
                        else
                            total2 = lstAchatTmpAnnee.Select(x => x.provisionTransport).Sum();

                        g.DrawString(total2.ToString("C2"), fontTotal, brush, new Rectangle(690, y, 200, font.Height), dfDroite);
                        // Same share for the earlier year against its own grand total.
                        if (totalTotalAnterieure != 0)
                        {
                            g.DrawString(((total2 / totalTotalAnterieure) * 100).ToString("F") + "%", fontTotal, brush, new Rectangle(905, y, 100, fontTotal.Height), dfDroite);
                        }
                        else
                        {
                            g.DrawString(0.ToString("F") + "%", fontTotal, brush, new Rectangle(905, y, 100, fontTotal.Height), dfDroite);
                        }




                        // Year-over-year change for the whole supplier. It follows the same rule
                        // as each row: red when negative, N/A when the earlier year is zero.
                        if (total2 != 0)
                        {

                            decimal pourcentageComparatif = 0;
                            pourcentageComparatif = ((total - total2) / total2) * 100;

                            if (pourcentageComparatif < 0)
                                g.DrawString(pourcentageComparatif.ToString("F") + "%", fontTotal, new SolidBrush(Color.Red), new Rectangle(450, y, 100, fontTotal.Height), dfDroite);
                            else
                                g.DrawString(pourcentageComparatif.ToString("F") + "%", fontTotal, brush, new Rectangle(450, y, 100, fontTotal.Height), dfDroite);

                        }
                        else
                        {
                            g.DrawString("N/A", fontTotal, brush, new Rectangle(450, y, 100, fontTotal.Height), dfDroite);
                        }



                        y += (font.Height * 2);
                    }
                    // The counter also moves past suppliers with no data in either year, so they
                    // are skipped without printing anything.
                    compteur++;
                    compteur2 = 0;
                }

                // After the last supplier, the grand total line is drawn on the same page, with no
                // check for remaining space.
                if (compteur == lstFournisseurs.Count)
                {
                    y += (font.Height);
                    #region total
                    g.DrawString("GRAND TOTAL: ", fontUneColonne, brush, new Rectangle(15, y, 150, fontUneColonne.Height));
                    g.DrawString(totalTotal.ToString("C2"), fontUneColonne, brush, new Rectangle(0, y, 300, fontUneColonne.Height), dfDroite);
                    // The earlier year's grand total is right-aligned in a box ending at x 890,
                    // under the right half's total column.
                    g.DrawString(totalTotalAnterieure.ToString("C2"), fontUneColonne, brush, new Rectangle(590, y, 300, fontUneColonne.Height), dfDroite);


                    // Overall year-over-year change between the two grand totals, for example 1100
                    // against 1000 gives 10.00%.
                    if (totalTotalAnterieure != 0)
                    {
                        decimal pourcentageComparatif = 0;
                        pourcentageComparatif = ((totalTotal - totalTotalAnterieure) / totalTotalAnterieure) * 100;

                        if (pourcentageComparatif < 0)
                            g.DrawString(pourcentageComparatif.ToString("F") + "%", fontUneColonne, new SolidBrush(Color.Red), new Rectangle(450, y, 100, fontUneColonne.Height), dfDroite);
                        else
                            g.DrawString(pourcentageComparatif.ToString("F") + "%", fontUneColonne, brush, new Rectangle(450, y, 100, fontUneColonne.Height), dfDroite);
                    }
                    else
                    {
                        g.DrawString("N/A", fontUneColonne, brush, new Rectangle(450, y, 100, fontUneColonne.Height), dfDroite);
                    }
                    #endregion
                }


                // Asks for another page only while suppliers remain; setting HasMorePages also
                // ends the while loop. A full page after the last supplier instead loops back to
                // the return at the top.
                if (y >= basDePage && compteur < lstFournisseurs.Count)
                {
                    ev.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Draws the heading band and the period lines that sit above the rows drawn by
        /// DetailAchatsParFournComparatif.
        /// </summary>
        private void EnteteAchatsParProduitComparatif(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            Font fontCompagnie = new Font("Times New Roman", 7, FontStyle.Italic);
            SolidBrush brush = new SolidBrush(Color.Black);

            int y = font.Height * 9;


            // The steel-blue band spans both halves, and the column titles are written on it in
            // white.
            g.FillRectangle(new SolidBrush(Color.SteelBlue), new Rectangle(15, y - 10, 1050, font.Height + 20));


            // Period labels and date format follow the interface language: MM/dd/yyyy in English,
            // dd-MM-yyyy in French.
            string[] dateInfoAnglais = new string[] { "PERIOD FROM ", " TO " };
            if (!Langue.IsAnglais())
            {
                dateInfoAnglais = new string[] { "PÉRIODE DU ", " AU " };
            }

            string format = "MM/dd/yyyy";
            if (!Langue.IsAnglais())
                format = "dd-MM-yyyy";

            g.DrawString(dateInfoAnglais[0] + dateDebut.ToString(format) + dateInfoAnglais[1] + dateFin.ToString(format), font, brush, new Rectangle(125, y + font.Height * 3, 250, font.Height + 10));
            // The right half shows the same range moved back one year, matching the data queried
            // for that side.
            g.DrawString(dateInfoAnglais[0] + dateDebut.AddYears(-1).ToString(format) + dateInfoAnglais[1] + dateFin.AddYears(-1).ToString(format), font, brush, new Rectangle(715, y + font.Height * 3, 250, font.Height + 10));


            if (!Langue.IsAnglais())
                g.DrawString("FOURNISSEUR", font, new SolidBrush(Color.White), new Rectangle(50, y, 120, font.Height));
            else
                g.DrawString("SUPPLIER", font, new SolidBrush(Color.White), new Rectangle(50, y, 120, font.Height));

            // The amount column is titled PROVISION instead of TOTAL when transport provisions are
            // reported, and it is shifted left to fit the longer word.
            if (!isProvisionTransport)
                g.DrawString("TOTAL", font, new SolidBrush(Color.White), new Rectangle(250, y, 100, font.Height));
            else
                g.DrawString("PROVISION", font, new SolidBrush(Color.White), new Rectangle(220, y, 100, font.Height));

            if (!Langue.IsAnglais())
                g.DrawString("% GLOBAL", font, new SolidBrush(Color.White), new Rectangle(350, y, 100, font.Height));
            else
                g.DrawString("GLOBAL %", font, new SolidBrush(Color.White), new Rectangle(350, y, 100, font.Height));

            if (!Langue.IsAnglais())
                g.DrawString("% COMPARATIF", font, new SolidBrush(Color.White), new Rectangle(475, y, 100, font.Height));
            else
                g.DrawString("COMPARATIVE %", font, new SolidBrush(Color.White), new Rectangle(475, y, 100, font.Height));


            // The right half repeats the supplier, amount and share titles but has no comparative
            // column, because the change is drawn only once, in the middle at x 450 to 550.
            if (!Langue.IsAnglais())
                g.DrawString("FOURNISSEUR", font, new SolidBrush(Color.White), new Rectangle(640, y, 120, font.Height));
            else
                g.DrawString("SUPPLIER", font, new SolidBrush(Color.White), new Rectangle(640, y, 120, font.Height));

            if (!isProvisionTransport)
                g.DrawString("TOTAL", font, new SolidBrush(Color.White), new Rectangle(840, y, 100, font.Height));
            else
                g.DrawString("PROVISION", font, new SolidBrush(Color.White), new Rectangle(810, y, 100, font.Height));

            if (!Langue.IsAnglais())
                g.DrawString("% GLOBAL", font, new SolidBrush(Color.White), new Rectangle(940, y, 100, font.Height));
            else
                g.DrawString("GLOBAL %", font, new SolidBrush(Color.White), new Rectangle(940, y, 100, font.Height));


        }

    }


}
