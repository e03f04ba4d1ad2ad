/*
 * Prints the purchases-by-category section of a report onto print pages. It has a single-period
 * detail, a detail that sets each category beside the same dates one year earlier, and two header
 * bands for the comparative layout. The detail methods share fields with the rest of the partial
 * class: compteur is the next category to print, compteur2 counts drawn rows for striping, and
 * totalDejaCalcule guards totalTotal and totalTotalAnterieure. A detail call resumes at compteur,
 * draws rows until y reaches basDePage, then sets HasMorePages so a further page event continues
 * the list. isProvisionTransport switches every amount from total to provisionTransport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Draws one page of category rows with amount and share of the grand total, then the grand
        /// total after the last category. It is re-entered per page and picks up where the previous
        /// page stopped through compteur.
        /// </summary>
        private void DetailAchatsParCategorie(PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            Font font = new Font("Times New Roman", 11);
            Font fontTotalGeneral = new Font("Times New Roman", 13, FontStyle.Bold);
            Font fontTotalStyle = new Font("Times New Roman", 11, FontStyle.Bold);
            SolidBrush solidBrush = new SolidBrush(Color.Black);
            SolidBrush backBrush = new SolidBrush(Color.LightGray);
            // basDePage is a field, so this 50-unit reduction of the bottom limit is applied to
            // shared state before rows are laid out.
            basDePage -= 50;
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            StringFormat formatDroite = new StringFormat();
            formatDroite.Alignment = StringAlignment.Far;
            // The first row sits 11 line heights down the page.
            int y = font.Height * 11;
            List<Categorie> lstCategorie = new List<Categorie>();
            // An idCategorie of 0 selects every category; any other value prints a one-item list
            // with just that category.
            if (idCategorie == 0)
                lstCategorie = Categorie.GetListeCategorie();
            else
                lstCategorie.Add(Categorie.GetCategorieParId(idCategorie));
            // The grand total is summed once over all categories, before any row is drawn, so each
            // page divides by the same denominator. Without the flag every later page would add
            // the sums again. Example: categories summing 300 and 700 give totalTotal = 1000.
            if (!totalDejaCalcule)
            {
                foreach (Categorie cat in lstCategorie)
                {
                    if (!isProvisionTransport)
                        totalTotal += ImpRapport.AchatParCategorie.getAchatParCategorie(idSucc, idFournisseur, cat.id, dateDebut, dateFin, idProduit).Sum(x => x.total);
                    else
                        totalTotal += ImpRapport.AchatParCategorie.getAchatParCategorie(idSucc, idFournisseur, cat.id, dateDebut, dateFin, idProduit).Sum(x => x.provisionTransport);
                }

                totalDejaCalcule = true;
            }

            // Ends when the page-full check below requests another page or the break fires because
            // every category has been handled.
            while (!ev.HasMorePages)
            {
                // Also covers an empty category list. The loop exits at once, and no grand total
                // is drawn.
                if (compteur >= lstCategorie.Count)
                {
                    break;
                }
                Categorie categorie = lstCategorie[compteur];
                List<ImpRapport.AchatParCategorie> achatParCategorie = new List<ImpRapport.AchatParCategorie>();
                achatParCategorie = ImpRapport.AchatParCategorie.getAchatParCategorie(idSucc, idFournisseur, categorie.id, dateDebut, dateFin, idProduit);
                // A category with no purchase rows draws nothing and does not change the stripe
                // pattern, but compteur still moves past it.
                if (achatParCategorie.Count > 0)
                {
                    // compteur2 counts only drawn rows, so gray bands alternate on visible lines
                    // even when empty categories are skipped between them.
                    if (compteur2 % 2 != 0)
                    {
                        graphics.FillRectangle(backBrush, new Rectangle(75, y, 690, font.Height));
                    }
                    if (achatParCategorie.Count != 0)
                    { 
                        graphics.DrawString(categorie.Description.ToString(), font, solidBrush, new Rectangle(80, y, ev.PageBounds.Width, font.Height));
                    }
                    // The share uses only the first record returned for the category, while the
                    // grand total summed all its records. Example: 300 of 1000 gives 30.00%. A
                    // zero grand total leaves the share at 0 instead of dividing by zero.
                    decimal pctCategorie = 0;
                    if (totalTotal != 0)
                    {
                        if (!isProvisionTransport)
                            pctCategorie = achatParCategorie[0].total / totalTotal * 100;
                        else
                            pctCategorie = achatParCategorie[0].provisionTransport / totalTotal * 100;
                    }
                    // Amounts are right-aligned in a box spanning x 430 to 630 and formatted as
                    // currency in the current culture.
                    if (!isProvisionTransport)
                        graphics.DrawString(achatParCategorie[0].total.ToString("C2"), font, solidBrush, new Rectangle(430, y, 200, font.Height), formatDroite);
                    else
                        graphics.DrawString(achatParCategorie[0].provisionTransport.ToString("C2"), font, solidBrush, new Rectangle(430, y, 200, font.Height), formatDroite);
                    graphics.DrawString(pctCategorie.ToString("F") + "%", font, solidBrush, new Rectangle(660, y, 100, font.Height), formatDroite);
                    y += font.Height;
                    compteur2++;
                }
                // Advancing here, after a row or a skip, makes the next page event resume at the
                // following category.
                compteur++;
                // Reached once, right after the last category. One blank line is left, then the
                // grand total is shown against a fixed 100%.
                if (compteur == lstCategorie.Count)
                {
                    y += font.Height;
                    graphics.DrawString("GRAND TOTAL: ", fontTotalGeneral, solidBrush, new Rectangle(80, y, 150, fontTotalGeneral.Height));
                    graphics.DrawString(totalTotal.ToString("C2"), fontTotalGeneral, solidBrush, new Rectangle(330, y, 300, fontTotalGeneral.Height), formatDroite);
                    graphics.DrawString(100.ToString("F") + "%", fontTotalGeneral, solidBrush, new Rectangle(660, y, 100, fontTotalGeneral.Height), formatDroite);
                }
                // A row is drawn before this check, so the last row on a page can pass basDePage
                // by one line. No new page is asked for once all categories are done, even past
                // the limit.
                if (y >= basDePage && compteur < lstCategorie.Count)
                {
                    ev.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Draws the steel-blue heading band nine line heights down, with white column titles for
        /// two halves. The current period is on the left, and the same dates one year earlier are
        /// on the right. Each half's period caption is drawn three line heights below the band.
        /// </summary>
        private void EnteteAchatsParCategorieComparatif(PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            Font policeItalique7 = new Font("Times New Roman", 7, FontStyle.Italic);
            SolidBrush solidBrush = new SolidBrush(Color.Black);
            int y = font.Height * 9;
            graphics.FillRectangle(new SolidBrush(Color.SteelBlue), new Rectangle(15, y - 10, 1050, font.Height + 20));
            // English labels are the default and are replaced by French ones whenever the language
            // is not English.
            string[] libellesPeriode = new string[2]
            {
            "PERIOD FROM ",
            " TO "
            };
            if (!Langue.IsAnglais())
            {
                libellesPeriode = new string[2]
                {
                  "PÉRIODE DU ",
                  " AU "
                };
            }
            // The English form is month first with slashes; the French form is day first with
            // dashes.
            string dateFormat = "MM/dd/yyyy";
            if (!Langue.IsAnglais())
                dateFormat = "dd-MM-yyyy";
            graphics.DrawString(libellesPeriode[0] + dateDebut.ToString(dateFormat) + libellesPeriode[1] + dateFin.ToString(dateFormat), font, solidBrush, new Rectangle(125, y + font.Height * 3, 250, font.Height + 10));
            // The right-hand caption shifts both dates back one year with AddYears, matching the
            // dates the comparative detail queries.
            graphics.DrawString(libellesPeriode[0] + dateDebut.AddYears(-1).ToString(dateFormat) + libellesPeriode[1] + dateFin.AddYears(-1).ToString(dateFormat), font, solidBrush, new Rectangle(715, y + font.Height * 3, 250, font.Height + 10));
            if (!Langue.IsAnglais())
                graphics.DrawString("CATÉGORIE", font, new SolidBrush(Color.White), new Rectangle(50, y, 120, font.Height));
            else
                graphics.DrawString("CATEGORY", font, new SolidBrush(Color.White), new Rectangle(50, y, 120, font.Height));
            // The PROVISION title starts 30 units further left than TOTAL.
            if (!isProvisionTransport) graphics.DrawString("TOTAL", font, new SolidBrush(Color.White), new Rectangle(270, y, 100, font.Height));
            else graphics.DrawString("PROVISION", font, new SolidBrush(Color.White), new Rectangle(240, y, 100, font.Height));
            if (!Langue.IsAnglais())
                graphics.DrawString("% GLOBAL", font, new SolidBrush(Color.White), new Rectangle(350, y, 100, font.Height));
            else
                graphics.DrawString("GLOBAL %", font, new SolidBrush(Color.White), new Rectangle(350, y, 100, font.Height));
            // This middle title sits over the year-over-year variation column that the comparative
            // detail draws at x 450.
            if (!Langue.IsAnglais())
                graphics.DrawString("% COMPARATIF", font, new SolidBrush(Color.White), new Rectangle(475, y, 100, font.Height));
            else
                graphics.DrawString("COMPARATIVE %", font, new SolidBrush(Color.White), new Rectangle(475, y, 100, font.Height));
            if (!Langue.IsAnglais())
                graphics.DrawString("CATÉGORIE", font, new SolidBrush(Color.White), new Rectangle(640, y, 120, font.Height));
            else
                graphics.DrawString("CATEGORY", font, new SolidBrush(Color.White), new Rectangle(640, y, 120, font.Height));
            if (!isProvisionTransport) graphics.DrawString("TOTAL", font, new SolidBrush(Color.White), new Rectangle(860, y, 100, font.Height));
            else graphics.DrawString("PROVISION", font, new SolidBrush(Color.White), new Rectangle(830, y, 100, font.Height));
            if (!Langue.IsAnglais())
                graphics.DrawString("% GLOBAL", font, new SolidBrush(Color.White), new Rectangle(940, y, 100, font.Height));
            else
                graphics.DrawString("GLOBAL %", font, new SolidBrush(Color.White), new Rectangle(940, y, 100, font.Height));
        }

        /// <summary>
        /// Draws one page of rows that set each category's current amount and share beside the
        /// amount and share for the same dates one year earlier, with the variation between them in
        /// the middle. After the last category it prints grand totals for both periods and their
        /// overall variation. Paging follows the same compteur and basDePage rules as the
        /// single-period detail.
        /// </summary>
        private void DetailAchatsParCategorieComparatif(PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            Font fontTotalGeneral = new Font("Times New Roman", 12, FontStyle.Bold);
            Font fontTotalStyle = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush solidBrush = new SolidBrush(Color.Black);
            SolidBrush backBrush = new SolidBrush(Color.LightGray);
            // The same 50-unit change to the shared bottom limit is made here.
            basDePage -= 50;
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            StringFormat formatDroite = new StringFormat();
            formatDroite.Alignment = StringAlignment.Far;
            int y = font.Height * 11;
            List<Categorie> lstCategorie = new List<Categorie>();
            if (idCategorie == 0)
                lstCategorie = Categorie.GetListeCategorie();
            else
                lstCategorie.Add(Categorie.GetCategorieParId(idCategorie));
            // Both grand totals are summed once, on the first page. The earlier one uses the same
            // dates moved back one year with AddYears(-1).
            if (!totalDejaCalcule)
            {
                foreach (Categorie cat in lstCategorie)
                {
                    if (!isProvisionTransport)
                    {
                        totalTotal += ImpRapport.AchatParCategorie.getAchatParCategorie(idSucc, idFournisseur, cat.id, dateDebut, dateFin, idProduit).Sum(x => x.total);
                        totalTotalAnterieure += ImpRapport.AchatParCategorie.getAchatParCategorie(idSucc, idFournisseur, cat.id, dateDebut.AddYears(-1), dateFin.AddYears(-1), idProduit).Sum(x => x.total);
                    }
                    else
                    {
                        totalTotal += ImpRapport.AchatParCategorie.getAchatParCategorie(idSucc, idFournisseur, cat.id, dateDebut, dateFin, idProduit).Sum(x => x.provisionTransport);
                        totalTotalAnterieure += ImpRapport.AchatParCategorie.getAchatParCategorie(idSucc, idFournisseur, cat.id, dateDebut.AddYears(-1), dateFin.AddYears(-1), idProduit).Sum(x => x.provisionTransport);
                    }
                }

                totalDejaCalcule = true;
            }
             

            // Rows start 14 line heights down, below the period captions that the header places at
            // 12 line heights.
            y += font.Height * 3;

            while (!ev.HasMorePages)
            {
                if (compteur >= lstCategorie.Count)
                {
                    break;
                }

                Categorie categorie = lstCategorie[compteur];
                List<ImpRapport.AchatParCategorie> achatParCategorie = new List<ImpRapport.AchatParCategorie>();
                List<ImpRapport.AchatParCategorie> compaAchatParCategorie = new List<ImpRapport.AchatParCategorie>();
                // Each category is queried twice per row, once for the current period and once for
                // the period a year earlier.
                achatParCategorie = ImpRapport.AchatParCategorie.getAchatParCategorie(idSucc, idFournisseur, categorie.id, dateDebut, dateFin, idProduit);
                compaAchatParCategorie = ImpRapport.AchatParCategorie.getAchatParCategorie(idSucc, idFournisseur, categorie.id, dateDebut.AddYears(-1), dateFin.AddYears(-1), idProduit);
                // Merges both periods' records, orders them by the description in the current
                // language, and keeps distinct category ids. The first id then selects the record
                // read from each side below.
                List<int> lstIdCategorie = new List<int>();
                if (Langue.IsAnglais())
                    lstIdCategorie = achatParCategorie.Union(compaAchatParCategorie).OrderBy(x => x.descAn).Select(x => x.idCategorie).Distinct().ToList();
                else
                    lstIdCategorie = achatParCategorie.Union(compaAchatParCategorie).OrderBy(x => x.descFr).Select(x => x.idCategorie).Distinct().ToList();
                // Indexing lstIdCategorie[0] happens only inside this block, where at least one
                // list has records, so the id list is not empty there.
                if (achatParCategorie.Count != 0 || compaAchatParCategorie.Count != 0)
                {
                    // Both amounts start at 0 for each row, so a period without a matching record
                    // counts as 0 in the variation below.
                    decimal montantActuel = 0;
                    decimal montantAnterieur = 0;
                    // Odd drawn rows get a gray band under both halves at once.
                    if (compteur2 % 2 != 0)
                    {
                        graphics.FillRectangle(backBrush, new Rectangle(45, y, 380, font.Height));
                        graphics.FillRectangle(backBrush, new Rectangle(635, y, 380, font.Height));
                    }

                    graphics.DrawString(categorie.Description.ToString(), font, solidBrush, new Rectangle(50, y, ev.PageBounds.Width, font.Height));
                    decimal pctActuel = 0;
                    // When the current period has a record for the chosen id, its amount and share
                    // are shown. Otherwise a zero amount and 0.00% are printed. Each share is also
                    // added to pctGlobalTotalActuelle for the grand-total line. Example: 300 of
                    // 1000 adds 30 to it.
                    if (achatParCategorie.FirstOrDefault(x => x.idCategorie == lstIdCategorie[0]) != null)
                    {
                        if (!isProvisionTransport)
                            montantActuel = achatParCategorie.Where(x => x.idCategorie == lstIdCategorie[0]).First().total;
                        else
                            montantActuel = achatParCategorie.Where(x => x.idCategorie == lstIdCategorie[0]).First().provisionTransport;
                        if (totalTotal != 0)
                        {
                            pctActuel = montantActuel / totalTotal * 100;
                            pctGlobalTotalActuelle += pctActuel;
                        }

                        graphics.DrawString(montantActuel.ToString("C2"), font, solidBrush, new Rectangle(210, y, 100, font.Height), formatDroite);
                    }
                    else
                    {
                        graphics.DrawString(0.ToString("C2"), font, solidBrush, new Rectangle(210, y, 100, font.Height), formatDroite);
                    }

                    graphics.DrawString(pctActuel.ToString("F") + "%", font, solidBrush, new Rectangle(320, y, 100, font.Height), formatDroite);

                    graphics.DrawString(categorie.Description.ToString(), font, solidBrush, new Rectangle(640, y, ev.PageBounds.Width, font.Height));
                    decimal pctAnterieur = 0;
                    // Same rule for the earlier period. Its share is relative to
                    // totalTotalAnterieure and is added to pctGlobalTotalAnterieure.
                    if (compaAchatParCategorie.FirstOrDefault(x => x.idCategorie == lstIdCategorie[0]) != null)
                    {
                        if (!isProvisionTransport)
                            montantAnterieur = compaAchatParCategorie.Where(x => x.idCategorie == lstIdCategorie[0]).First().total;
                        else
                            montantAnterieur = compaAchatParCategorie.Where(x => x.idCategorie == lstIdCategorie[0]).First().provisionTransport;
                        if (totalTotalAnterieure != 0)
                        {
                            pctAnterieur = montantAnterieur / totalTotalAnterieure * 100;
                            pctGlobalTotalAnterieure += pctAnterieur;
                        }

                        graphics.DrawString(montantAnterieur.ToString("C2"), font, solidBrush, new Rectangle(800, y, 100, font.Height), formatDroite);
                    }
                    else
                    {
                        graphics.DrawString(0.ToString("C2"), font, solidBrush, new Rectangle(800, y, 100, font.Height), formatDroite);
                    }

                    graphics.DrawString(pctAnterieur.ToString("F") + "%", font, solidBrush, new Rectangle(910, y, 100, font.Height), formatDroite);

                    // Variation is the change relative to the earlier amount. Example: 120 now
                    // against 100 before gives 20.00%, and 80 against 100 gives -20.00%, drawn in
                    // red. An earlier amount of 0 prints N/A instead of dividing by zero.
                    if (montantAnterieur != 0)
                    {
                        decimal variation = 0;
                        variation = ((montantActuel - montantAnterieur) / montantAnterieur) * 100;
                        if (variation < 0)
                            graphics.DrawString(variation.ToString("F") + "%", font, new SolidBrush(Color.Red), new Rectangle(450, y, 100, font.Height), formatDroite);
                        else
                            graphics.DrawString(variation.ToString("F") + "%", font, solidBrush, new Rectangle(450, y, 100, font.Height), formatDroite);
                    }
                    else
                    {
                        graphics.DrawString("N/A", font, solidBrush, new Rectangle(450, y, 100, font.Height), formatDroite);
                    }

                    y += font.Height;
                    compteur2++;
                }
                // Moves on whether or not a row was drawn, so the next page event resumes at the
                // following category.
                compteur++;
                // The grand-total percentages are the sums of the row percentages accumulated
                // above, not a fixed 100%. They reach 100 only when every record that fed the
                // grand totals was also printed on a row.
                if (compteur == lstCategorie.Count)
                {
                    y += font.Height;
                    graphics.DrawString("GRAND TOTAL: ", fontTotalGeneral, solidBrush, new Rectangle(50, y, 150, fontTotalGeneral.Height));
                    graphics.DrawString(totalTotal.ToString("C2"), fontTotalGeneral, solidBrush, new Rectangle(110, y, 200, fontTotalGeneral.Height), formatDroite);
                    graphics.DrawString(pctGlobalTotalActuelle.ToString("F") + "%", fontTotalGeneral, solidBrush, new Rectangle(320, y, 100, fontTotalGeneral.Height), formatDroite);
                    graphics.DrawString(totalTotalAnterieure.ToString("C2"), fontTotalGeneral, solidBrush, new Rectangle(700, y, 200, fontTotalGeneral.Height), formatDroite);
                    graphics.DrawString(pctGlobalTotalAnterieure.ToString("F") + "%", fontTotalGeneral, solidBrush, new Rectangle(910, y, 100, fontTotalGeneral.Height), formatDroite);

                    // The overall variation uses the same formula on the two grand totals.
                    // Example: 1100 now against 1000 before gives 10.00%. A zero earlier total
                    // prints N/A.
                    if (totalTotalAnterieure != 0)
                    {
                        decimal variationTotale = 0;
                        variationTotale = ((totalTotal - totalTotalAnterieure) / totalTotalAnterieure) * 100;
                        if (variationTotale < 0)
                            graphics.DrawString(variationTotale.ToString("F") + "%", fontTotalGeneral, new SolidBrush(Color.Red), new Rectangle(450, y, 100, fontTotalGeneral.Height), formatDroite);
                        else
                            graphics.DrawString(variationTotale.ToString("F") + "%", fontTotalGeneral, solidBrush, new Rectangle(450, y, 100, fontTotalGeneral.Height), formatDroite);
                    }
                    else
                    {
                        graphics.DrawString("N/A", fontTotalGeneral, solidBrush, new Rectangle(450, y, 100, fontTotalGeneral.Height), formatDroite);
                    }
                }
                // The page break has the same rule as the single-period detail: a new page is
                // asked for only when y reached the limit and categories remain.
                if (y >= basDePage && compteur < lstCategorie.Count)
                {
                    ev.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Draws the same two-half heading band, period captions and column titles as the category
        /// comparative header. Only the TOTAL and PROVISION titles differ, starting 20 units
        /// further left on each half.
        /// </summary>
        private void EnteteAchatsParFournComparatif(PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            Font policeItalique7 = new Font("Times New Roman", 7, FontStyle.Italic);
            SolidBrush solidBrush = new SolidBrush(Color.Black);
            int y = font.Height * 9;
            graphics.FillRectangle(new SolidBrush(Color.SteelBlue), new Rectangle(15, y - 10, 1050, font.Height + 20));
            string[] libellesPeriode = new string[2]
            {
            "PERIOD FROM ",
            " TO "
            };
            if (!Langue.IsAnglais())
            {
                libellesPeriode = new string[2]
                {
                  "PÉRIODE DU ",
                  " AU "
                };
            }
            string dateFormat = "MM/dd/yyyy";
            if (!Langue.IsAnglais())
                dateFormat = "dd-MM-yyyy";
            graphics.DrawString(libellesPeriode[0] + dateDebut.ToString(dateFormat) + libellesPeriode[1] + dateFin.ToString(dateFormat), font, solidBrush, new Rectangle(125, y + font.Height * 3, 250, font.Height + 10));
            graphics.DrawString(libellesPeriode[0] + dateDebut.AddYears(-1).ToString(dateFormat) + libellesPeriode[1] + dateFin.AddYears(-1).ToString(dateFormat), font, solidBrush, new Rectangle(715, y + font.Height * 3, 250, font.Height + 10));
            if (!Langue.IsAnglais())
                graphics.DrawString("CATÉGORIE", font, new SolidBrush(Color.White), new Rectangle(50, y, 120, font.Height));
            else
                graphics.DrawString("CATEGORY", font, new SolidBrush(Color.White), new Rectangle(50, y, 120, font.Height));
            // As in the category header, PROVISION starts 30 units left of where TOTAL would be.
            if (!isProvisionTransport) graphics.DrawString("TOTAL", font, new SolidBrush(Color.White), new Rectangle(250, y, 100, font.Height));
            else graphics.DrawString("PROVISION", font, new SolidBrush(Color.White), new Rectangle(220, y, 100, font.Height));
            if (!Langue.IsAnglais())
                graphics.DrawString("% GLOBAL", font, new SolidBrush(Color.White), new Rectangle(350, y, 100, font.Height));
            else
                graphics.DrawString("GLOBAL %", font, new SolidBrush(Color.White), new Rectangle(350, y, 100, font.Height));
            if (!Langue.IsAnglais())
                graphics.DrawString("% COMPARATIF", font, new SolidBrush(Color.White), new Rectangle(475, y, 100, font.Height));
            else
                graphics.DrawString("COMPARATIVE %", font, new SolidBrush(Color.White), new Rectangle(475, y, 100, font.Height));
            if (!Langue.IsAnglais())
                graphics.DrawString("CATÉGORIE", font, new SolidBrush(Color.White), new Rectangle(640, y, 120, font.Height));
            else
                graphics.DrawString("CATEGORY", font, new SolidBrush(Color.White), new Rectangle(640, y, 120, font.Height));
            if (!isProvisionTransport) graphics.DrawString("TOTAL", font, new SolidBrush(Color.White), new Rectangle(840, y, 100, font.Height));
            else graphics.DrawString("PROVISION", font, new SolidBrush(Color.White), new Rectangle(810, y, 100, font.Height));
            if (!Langue.IsAnglais())
                graphics.DrawString("% GLOBAL", font, new SolidBrush(Color.White), new Rectangle(940, y, 100, font.Height));
            else
                graphics.DrawString("GLOBAL %", font, new SolidBrush(Color.White), new Rectangle(940, y, 100, font.Height));
        }
    }
}
