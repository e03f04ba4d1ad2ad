/*
 * Prints transport provision reports by supplier: a single-period layout and a comparative layout
 * that sets the chosen dates beside the same dates one year earlier. It also prints a coordinate
 * ruler page and defines a few small data holders. Each detail method draws one page and records
 * its place in the shared counters compteur (supplier index) and compteur2 (row index within that
 * supplier), so a later call for the next page resumes where the last one stopped. Grand totals
 * are added up once across all suppliers and kept in fields, guarded by totalDejaCalcule. The
 * comparative header draws the column band and period labels that
 * DetailProvisionParFournComparatif fills in underneath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using RENSATIX.Comptabilite;
using Microsoft.VisualBasic.PowerPacks;
using Singleton = RENSATIX.Entites.Singleton;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {

        #region ListeTransferts

        /// <summary>
        /// Draws one page of the single-period report. For each supplier it prints a title, one row
        /// per category with its transport provision, then a subtotal line comparing that provision
        /// with the booked amount. After the last supplier it prints a grand total. A page break
        /// sets ev.HasMorePages and leaves compteur and compteur2 pointing at the next supplier and
        /// row to draw.
        /// </summary>
        private void DetailProvisionParFourn(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font font = new Font("Times New Roman", 11);
            Font fontTitle = new Font("Times New Roman", 13, FontStyle.Bold);
            Font fontTotal = new Font("Times New Roman", 11, FontStyle.Bold);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            SolidBrush fillBrush = new SolidBrush(Color.LightGray);

            // Lowers the bottom limit by 50 units. Rows keep being drawn until y reaches this
            // value.
            basDePage -= 50;

            StringFormat drawFormatCenter = new StringFormat();
            drawFormatCenter.Alignment = StringAlignment.Center;

            StringFormat drawFormatRight = new StringFormat();
            drawFormatRight.Alignment = StringAlignment.Far;

            // Starts the body 13 text lines down so it sits below the header drawn on the page.
            int y = font.Height * 13;
            // The supplier list is rebuilt on every page call, so compteur only stays meaningful
            // if the query returns the suppliers in the same order each time.
            List<Fournisseur> lstFourn = new List<Fournisseur>();
            //Si aucun fournisseur en particulier, on prend tous les fournsieur affectés à la séléction
            if (idFournisseur == 0)
                lstFourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(true, null, null, true);
            else
                lstFourn.Add(Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFournisseur, false, null, null));

            // The grand totals need every supplier's figures before the last page is reached. They
            // are summed once, on the first call, and reused on later pages through the fields and
            // the flag.
            if (!totalDejaCalcule)
            {
                foreach (Fournisseur fourn in lstFourn)
                {
                    // totalTotal adds up the provisionTransport of every category row for each
                    // supplier over the chosen dates.
                    totalTotal += ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, fourn.IdFournisseur, idCategorie, dateDebut, dateFin, idProduit).Sum(x => x.provisionTransport);
                    // totalComptabilise adds up the booked transport amount for each supplier,
                    // found by supplier number rather than by id.
                    totalComptabilise += ImpRapport.ProvisionTransportParFournisseur.getTotalTransport(fourn.Numero, dateDebut, dateFin).totalTransport;
                }
                totalDejaCalcule = true;
            }


            // Keeps placing suppliers on the current page until a page break sets HasMorePages or
            // every supplier is done.
            while (!ev.HasMorePages)
            {
                //Boucle majeur qui passe au traver de tous les fournisseurs
                if (compteur >= lstFourn.Count)
                    return;
                // compteur is a field, so on a new page this continues with the supplier that the
                // previous page did not finish.
                Fournisseur fournisseur = (lstFourn[compteur]);
                List<ImpRapport.AchatParFournisseurParCategorie> lstAchatParFourn = new List<AchatParFournisseurParCategorie>();
                // The supplier's category rows are fetched again on each page. compteur2 indexes
                // into this list.
                lstAchatParFourn = ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, fournisseur.IdFournisseur, idCategorie, dateDebut, dateFin, idProduit);

                // Suppliers with no rows get no title and no total; they only advance compteur. A
                // supplier that continues from the previous page gets its name printed again at
                // the top of the new page.
                if (lstAchatParFourn.Count != 0)
                {
                    graph.DrawString("" + fournisseur.Nom.ToString(), fontTitle, drawBrush, new Rectangle(50, y, ev.PageBounds.Width, fontTitle.Height));
                    y += font.Height * 2;
                }

                // Stays true unless the row loop breaks for a page end. It decides whether the
                // subtotal is printed and the supplier counter advances.
                bool finAffichageAchat = true;

                //Boucle mineur passant par les différents achat par fournisseur
                for (int j = compteur2; j < lstAchatParFourn.Count; j++)
                {
                    // Shades every odd row index, so the grey stripes alternate consistently even
                    // when a supplier continues on a new page.
                    if ((j % 2) != 0)
                    {
                        graph.FillRectangle(fillBrush, new Rectangle(85, y, 680, font.Height));
                    }

                    // The category description is looked up by id for each row.
                    graph.DrawString("" + Entites.Categorie.GetCategorieParId(lstAchatParFourn[j].idCategorie).Description, font, drawBrush,
                        new Rectangle(90, y, 500, font.Height));
                    // The amount is right-aligned in a box spanning 250 to 450, so the figures
                    // line up on their right edge.
                    graph.DrawString("" + lstAchatParFourn[j].provisionTransport.ToString("C2"), font, drawBrush,
                        new Rectangle(250, y, 200, font.Height), drawFormatRight);

                    y += font.Height;

                    // Breaks only if rows remain. The last row of a supplier is always drawn even
                    // past the limit, so a page never ends holding only that supplier's subtotal.
                    if (y >= basDePage && j != lstAchatParFourn.Count - 1)
                    {
                        // The next page resumes at the row after the last one drawn.
                        compteur2 = j + 1;
                        finAffichageAchat = false;
                        break;
                    }
                }

                // Only runs once all of a supplier's rows are drawn. The subtotal is printed and
                // the counters move to the next supplier, with the row index reset to 0.
                if (finAffichageAchat)
                {
                    //Imprime le total par fournisseur

                    if (lstAchatParFourn.Count != 0)
                    {
                        y += font.Height;

                        decimal total = 0;
                        // Subtotal of the provision for this supplier over the chosen dates.
                        total = lstAchatParFourn.Select(x => x.provisionTransport).Sum();

                        decimal totalComptabilise = 0;
                        // This local holds this supplier's booked amount only. The grand-total
                        // block further down reads the totalComptabilise field filled before the
                        // loop.
                        totalComptabilise = ImpRapport.ProvisionTransportParFournisseur.getTotalTransport(fournisseur.Numero, dateDebut, dateFin).totalTransport;

                        decimal comparatif = 0;
                        SolidBrush brushPourcentage = new SolidBrush(Color.Black);
                        // Dividing a decimal by zero throws, so a supplier with nothing booked
                        // shows N/A instead of a percentage.
                        if (totalComptabilise != 0)
                        {
                            // The gap between provision and booked amount, as a percentage of the
                            // booked amount. Example: provision 1200 and booked 1000 give
                            // (1200-1000)/1000*100 = 20.00%; provision 900 gives -10.00%, drawn in
                            // red.
                            comparatif = (total - totalComptabilise) / totalComptabilise * 100;
                            if (comparatif < 0)
                                brushPourcentage = new SolidBrush(Color.Red);
                            graph.DrawString(comparatif.ToString("F") + "%", fontTotal, brushPourcentage, new Rectangle(660, y, 100, fontTotal.Height), drawFormatRight);
                        }
                        else
                            graph.DrawString("N/A", fontTotal, brushPourcentage, new Rectangle(660, y, 100, fontTotal.Height), drawFormatRight);


                        // Provision subtotal under the provision column, booked amount beside it,
                        // both in currency format.
                        graph.DrawString("" + total.ToString("C2"), fontTotal, drawBrush, new Rectangle(250, y, 200, fontTotal.Height), drawFormatRight);
                        graph.DrawString("" + totalComptabilise.ToString("C2"), fontTotal, drawBrush, new Rectangle(410, y, 200, fontTotal.Height), drawFormatRight);

                        y += font.Height * 2;
                    }

                    compteur++;
                    compteur2 = 0;
                }


                // True right after the last supplier's subtotal. The grand total then prints on
                // the same page, even if y has passed the bottom limit.
                if (compteur == lstFourn.Count)
                {
                    //Imprime le grand total
                    SolidBrush brushPourcentage = new SolidBrush(Color.Black);
                    decimal comparatif = 0;
                    // Same rule as the supplier line, applied to the grand totals: N/A when
                    // nothing is booked at all.
                    if (totalComptabilise != 0)
                    {
                        comparatif = (totalTotal - totalComptabilise) / totalComptabilise * 100;
                        if (comparatif < 0)
                            brushPourcentage = new SolidBrush(Color.Red);
                        graph.DrawString(comparatif.ToString("F") + "%", fontTitle, brushPourcentage, new Rectangle(660, y, 100, fontTitle.Height), drawFormatRight);
                    }
                    else
                        graph.DrawString("N/A", fontTitle, brushPourcentage, new Rectangle(660, y, 100, fontTitle.Height), drawFormatRight);
                    // The label, the two totals and the percentage share one line at the title
                    // font size.
                    graph.DrawString("GRAND TOTAL: ", fontTitle, drawBrush, new Rectangle(50, y, 150, fontTitle.Height));
                    graph.DrawString(totalTotal.ToString("C2"), fontTitle, drawBrush, new Rectangle(250, y, 200, fontTitle.Height), drawFormatRight);
                    graph.DrawString(totalComptabilise.ToString("C2"), fontTitle, drawBrush, new Rectangle(410, y, 200, fontTitle.Height), drawFormatRight);
                }

                // Asks for another page only when the bottom is reached and suppliers remain. Once
                // compteur equals the count, the next loop pass returns and no further page is
                // requested.
                if (y >= basDePage && compteur < lstFourn.Count)
                {
                    ev.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Draws the comparative report's header. A footnote explains the percentage column, a
        /// steel-blue band holds white column titles repeated for the current half (left) and the
        /// prior-year half (right), and a period label sits under each half. Wording and date
        /// format follow Langue.IsAnglais().
        /// </summary>
        private void EnteteProvisionParFournComparatif(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            Font fontPetite = new Font("Times New Roman", 8);
            SolidBrush drawBrush = new SolidBrush(Color.Black);

            // Band position is tied to 9 lines of the 9-point font. The footnote sits two lines
            // above it and the period labels three lines below.
            int y = font.Height * 9;

            if (!Langue.IsAnglais())
                graph.DrawString("*Le «% comparatif» correspond à la comparaison en % entre la provision actuelle et la provision antérieure.",
                    fontPetite, drawBrush, new Rectangle(15, y - (font.Height * 2), 800, fontPetite.Height));
            else
                graph.DrawString("*The \"Comparative %\" is the comparison in % between the current provision and the anterior provision.",
                    fontPetite, drawBrush, new Rectangle(15, y - (font.Height * 2), 800, fontPetite.Height));

            // The band extends 10 units above and below the title line so the white text sits
            // inside it.
            graph.FillRectangle(new SolidBrush(Color.SteelBlue), new Rectangle(15, y - 10, 1050, font.Height + 20));

            // English labels are the default; the French pair replaces them below.
            string[] strLangue = { "PERIOD FROM ", " TO " };
            if (!Langue.IsAnglais())
            {
                strLangue = new string[] { "PÉRIODE DU ", " AU " };
            }
            // English dates print month first with slashes, French dates day first with dashes.
            string format = "MM/dd/yyyy";
            if (!Langue.IsAnglais())
                format = "dd-MM-yyyy";

            graph.DrawString(strLangue[0] + dateDebut.ToString(format) + strLangue[1] + dateFin.ToString(format),
                    font, drawBrush, new Rectangle(125, y + (font.Height * 3), 250, font.Height + 10));
            // The right-hand label shows the chosen dates moved back one year with AddYears(-1).
            // This matches the dates the detail method queries for the prior period.
            // DateTime.AddYears moves 29 February to 28 February in a non-leap year.
            string dateDebut2 = dateDebut.AddYears(-1).ToString(format);
            string dateFin2 = dateFin.AddYears(-1).ToString(format);
            graph.DrawString(strLangue[0] + dateDebut2 + strLangue[1] + dateFin2,
                    font, drawBrush, new Rectangle(715, y + (font.Height * 3), 250, font.Height + 10));

            if (!Langue.IsAnglais())
                graph.DrawString("CATÉGORIE", font, new SolidBrush(Color.White), new Rectangle(50, y, 120, font.Height));
            else
                graph.DrawString("CATEGORY", font, new SolidBrush(Color.White), new Rectangle(50, y, 120, font.Height));
            // The PROVISION title is identical in both languages, so it is drawn without a
            // language check.
            graph.DrawString("PROVISION", font, new SolidBrush(Color.White), new Rectangle(220, y, 100, font.Height));
            if (!Langue.IsAnglais())
                graph.DrawString("COMPTABILISÉ", font, new SolidBrush(Color.White), new Rectangle(320, y, 150, font.Height));
            else
                graph.DrawString("ACCOUNTED", font, new SolidBrush(Color.White), new Rectangle(320, y, 150, font.Height));
            // The asterisk points to the footnote drawn above the band.
            if (!Langue.IsAnglais())
                graph.DrawString("% COMPARATIF*", font, new SolidBrush(Color.White), new Rectangle(475, y, 120, font.Height));
            else
                graph.DrawString("COMPARATIVE %*", font, new SolidBrush(Color.White), new Rectangle(475, y, 120, font.Height));

            if (!Langue.IsAnglais())
                graph.DrawString("CATÉGORIE", font, new SolidBrush(Color.White), new Rectangle(640, y, 120, font.Height));
            else
                graph.DrawString("CATEGORY", font, new SolidBrush(Color.White), new Rectangle(640, y, 120, font.Height));
            graph.DrawString("PROVISION", font, new SolidBrush(Color.White), new Rectangle(810, y, 100, font.Height));
            if (!Langue.IsAnglais())
                graph.DrawString("COMPTABILISÉ", font, new SolidBrush(Color.White), new Rectangle(910, y, 150, font.Height));
            else
                graph.DrawString("ACCOUNTED", font, new SolidBrush(Color.White), new Rectangle(910, y, 150, font.Height));
        }

        /// <summary>
        /// Draws one page of the comparative report. Each supplier gets two side-by-side halves:
        /// the chosen dates on the left, the same dates a year earlier on the right. It uses the
        /// same compteur and compteur2 paging as the single-period report. Here the percentage
        /// compares current provision with prior provision, not provision with the booked amount.
        /// </summary>
        private void DetailProvisionParFournComparatif(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            Font fontTitle = new Font("Times New Roman", 12, FontStyle.Bold);
            Font fontTotal = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            SolidBrush fillBrush = new SolidBrush(Color.LightGray);

            // The bottom limit is lowered by 50 here as well. Rows stop once y reaches it.
            basDePage -= 50;

            StringFormat drawFormatCenter = new StringFormat();
            drawFormatCenter.Alignment = StringAlignment.Center;

            StringFormat drawFormatRight = new StringFormat();
            drawFormatRight.Alignment = StringAlignment.Far;

            // Starts 12 lines of the 9-point font down, below the header band and period labels.
            int y = font.Height * 12;
            List<Fournisseur> lstFourn = new List<Fournisseur>();
            //Si aucun fournisseur en particulier, on prend tous les fournsieur affectés à la séléction
            if (idFournisseur == 0)
                lstFourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(true, null, null, true);
            else
                lstFourn.Add(Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFournisseur, false, null, null));


            // Four grand totals are summed on the first call only: provision and booked amount,
            // each for the current and prior periods.
            if (!totalDejaCalcule)
            {
                foreach (Fournisseur fournisseur in lstFourn)
                {
                    totalTotal += ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, fournisseur.IdFournisseur, idCategorie, dateDebut, dateFin, idProduit).Sum(x => x.provisionTransport);
                    // The prior period is the same date range shifted back one year, queried with
                    // the same branch, category and product filters.
                    totalTotalAnterieure += ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, fournisseur.IdFournisseur, idCategorie, dateDebut.AddYears(-1), dateFin.AddYears(-1), idProduit).Sum(x => x.provisionTransport);

                    totalComptabilise += ImpRapport.ProvisionTransportParFournisseur.getTotalTransport(fournisseur.Numero, dateDebut, dateFin).totalTransport;
                    totalComptabiliseAnterieure += ImpRapport.ProvisionTransportParFournisseur.getTotalTransport(fournisseur.Numero, dateDebut.AddYears(-1), dateFin.AddYears(-1)).totalTransport;
                }
                totalDejaCalcule = true;
            }

            while (!ev.HasMorePages)
            {
                //Boucle majeur qui passe au traver de tous les fournisseurs
                if (compteur >= lstFourn.Count)
                    return;

                // Current and prior category rows for this supplier are fetched again on every
                // page.
                Fournisseur fournisseur = (lstFourn[compteur]);
                List<ImpRapport.AchatParFournisseurParCategorie> lstAchatParFourn = new List<AchatParFournisseurParCategorie>();
                lstAchatParFourn = ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, fournisseur.IdFournisseur, idCategorie, dateDebut, dateFin, idProduit);

                List<ImpRapport.AchatParFournisseurParCategorie> lstAchatParFournAnterieure = new List<AchatParFournisseurParCategorie>();
                lstAchatParFournAnterieure = ImpRapport.AchatParFournisseurParCategorie.getAchatParFournisseurParCategorie(idSucc, fournisseur.IdFournisseur, idCategorie, dateDebut.AddYears(-1), dateFin.AddYears(-1), idProduit);

                // Builds one row list covering categories present in either period. The merged
                // entries are sorted by description in the report language, projected to ids, and
                // Distinct keeps each id once at its first position. Example: current {A, C} and
                // prior {B, C} produce A, B, C in description order.
                List<int> lstIdCategorie = new List<int>();
                if (Langue.IsAnglais())
                    lstIdCategorie = lstAchatParFourn.Union(lstAchatParFournAnterieure).OrderBy(x => x.descAn).Select(x => x.idCategorie).Distinct().ToList();
                else
                    lstIdCategorie = lstAchatParFourn.Union(lstAchatParFournAnterieure).OrderBy(x => x.descFr).Select(x => x.idCategorie).Distinct().ToList();

                // A supplier with rows in only one period still gets a title, and the missing side
                // shows 0 in its rows.
                if (lstAchatParFourn.Count != 0 || lstAchatParFournAnterieure.Count != 0)
                {
                    y += font.Height * 2;
                    // The supplier name is drawn twice, once over each half.
                    graph.DrawString("" + fournisseur.Nom.ToString(), fontTitle, drawBrush, new Rectangle(15, y, ev.PageBounds.Width, fontTitle.Height));
                    graph.DrawString("" + fournisseur.Nom.ToString(), fontTitle, drawBrush, new Rectangle(600, y, ev.PageBounds.Width, fontTitle.Height));
                    y += font.Height * 2;
                }

                // Stays false only when the page ends mid-supplier. In that case the subtotal
                // waits for the next page.
                bool finAffichageAchat = true;

                //Boucle mineur passant par les différents achat par fournisseur
                for (int j = compteur2; j < lstIdCategorie.Count; j++)
                {
                    // C holds the current-period provision and A the prior-period one. A category
                    // missing from a period keeps 0.
                    decimal aprovisionnerC = 0;
                    decimal aprovisionnerA = 0;
                    // Only the first entry matching the category id in each list is read.
                    if (lstAchatParFourn.FirstOrDefault(x => x.idCategorie == lstIdCategorie[j]) != null)
                    {
                        aprovisionnerC = lstAchatParFourn.Where(x => x.idCategorie == lstIdCategorie[j]).First().provisionTransport;
                    }
                    if (lstAchatParFournAnterieure.FirstOrDefault(x => x.idCategorie == lstIdCategorie[j]) != null)
                    {
                        aprovisionnerA = lstAchatParFournAnterieure.Where(x => x.idCategorie == lstIdCategorie[j]).First().provisionTransport;
                    }

                    // Odd rows are shaded on the left half here and on the right half further
                    // down.
                    if ((j % 2) != 0)
                    {
                        graph.FillRectangle(fillBrush, new Rectangle(45, y, 375, font.Height));
                    }

                    graph.DrawString("" + Entites.Categorie.GetCategorieParId(lstIdCategorie[j]).Description, font, drawBrush,
                            new Rectangle(50, y, 350, font.Height));
                    graph.DrawString("" + aprovisionnerC.ToString("C2"), font, drawBrush,
                        new Rectangle(100, y, 200, font.Height), drawFormatRight);

                    // A prior amount of 0 would mean dividing by zero, so N/A is shown instead.
                    // Example: C 150 and A 100 give 50.00%; C 80 and A 100 give -20.00%, drawn in
                    // red.
                    if (aprovisionnerA != 0)
                    {
                        decimal comparatif = (aprovisionnerC - aprovisionnerA) / aprovisionnerA * 100;
                        if (comparatif < 0)
                            graph.DrawString(comparatif.ToString("F") + "%", font, new SolidBrush(Color.Red), new Rectangle(450, y, 100, font.Height), drawFormatRight);
                        else
                            graph.DrawString(comparatif.ToString("F") + "%", font, drawBrush, new Rectangle(450, y, 100, font.Height), drawFormatRight);
                    }
                    else
                    {
                        graph.DrawString("N/A", font, drawBrush, new Rectangle(450, y, 100, font.Height), drawFormatRight);
                    }



                    if ((j % 2) != 0)
                    {
                        graph.FillRectangle(fillBrush, new Rectangle(635, y, 375, font.Height));
                    }
                    graph.DrawString("" + Entites.Categorie.GetCategorieParId(lstIdCategorie[j]).Description, font, drawBrush,
                        new Rectangle(640, y, 350, font.Height));
                    graph.DrawString("" + aprovisionnerA.ToString("C2"), font, drawBrush,
                        new Rectangle(690, y, 200, font.Height), drawFormatRight);

                    y += font.Height;

                    // As in the single-period report, the last category row is always drawn, so a
                    // supplier's subtotal never starts a page alone.
                    if (y >= basDePage && j != lstIdCategorie.Count - 1)
                    {
                        compteur2 = j + 1;
                        finAffichageAchat = false;
                        break;
                    }
                }

                // Per-supplier subtotals: provision and booked amount for each period, plus a
                // percentage comparing the two provision sums.
                if (finAffichageAchat)
                {
                    //Imprime le total par fournisseur

                    if (lstAchatParFourn.Count != 0 || lstAchatParFournAnterieure.Count != 0)
                    {
                        y += font.Height;

                        decimal aprovisionnerC = 0;
                        // Sums the current rows directly. This can differ from summing the
                        // displayed row values if a category has more than one entry, since each
                        // row shows only the first match.
                        aprovisionnerC = lstAchatParFourn.Select(x => x.provisionTransport).Sum();
                        graph.DrawString("" + aprovisionnerC.ToString("C2"), fontTotal, drawBrush,
                            new Rectangle(100, y, 200, font.Height), drawFormatRight);

                        // The booked amounts are queried at print time for each half and are not
                        // kept in locals.
                        graph.DrawString("" + ImpRapport.ProvisionTransportParFournisseur.getTotalTransport(fournisseur.Numero, dateDebut, dateFin).totalTransport.ToString("C2"), fontTotal, drawBrush,
                            new Rectangle(315, y, 100, fontTotal.Height), drawFormatRight);

                        decimal aprovisionnerA = 0;
                        aprovisionnerA = lstAchatParFournAnterieure.Select(x => x.provisionTransport).Sum();
                        graph.DrawString("" + aprovisionnerA.ToString("C2"), fontTotal, drawBrush,
                            new Rectangle(690, y, 200, font.Height), drawFormatRight);

                        graph.DrawString("" + ImpRapport.ProvisionTransportParFournisseur.getTotalTransport(fournisseur.Numero, dateDebut.AddYears(-1), dateFin.AddYears(-1)).totalTransport.ToString("C2"), fontTotal, drawBrush,
                            new Rectangle(905, y, 100, fontTotal.Height), drawFormatRight);

                        // Same zero guard as the rows: the percentage needs a nonzero prior
                        // provision.
                        if (aprovisionnerA != 0)
                        {
                            decimal comparatif = (aprovisionnerC - aprovisionnerA) / aprovisionnerA * 100;
                            if (comparatif < 0)
                                graph.DrawString(comparatif.ToString("F") + "%", fontTotal, new SolidBrush(Color.Red), new Rectangle(450, y, 100, fontTotal.Height), drawFormatRight);
                            else
                                graph.DrawString(comparatif.ToString("F") + "%", fontTotal, drawBrush, new Rectangle(450, y, 100, fontTotal.Height), drawFormatRight);
                        }
                        else
                        {
                            graph.DrawString("N/A", fontTotal, drawBrush, new Rectangle(450, y, 100, fontTotal.Height), drawFormatRight);
                        }

                        y += font.Height * 2;

                    }


                    // The supplier is finished: move to the next one and start it from its first
                    // category.
                    compteur++;
                    compteur2 = 0;
                }

                // After the last supplier, the grand-total line prints the four totals computed
                // before the loop.
                if (compteur == lstFourn.Count)
                {
                    //Imprime le grand total
                    y += font.Height;
                    graph.DrawString("GRAND TOTAL: ", fontTitle, drawBrush, new Rectangle(15, y, 150, fontTitle.Height));
                    graph.DrawString(totalTotal.ToString("C2"), fontTitle, drawBrush, new Rectangle(150, y, 150, fontTitle.Height), drawFormatRight);
                    graph.DrawString(totalComptabilise.ToString("C2"), fontTitle, drawBrush, new Rectangle(265, y, 150, fontTitle.Height), drawFormatRight);
                    graph.DrawString(totalTotalAnterieure.ToString("C2"), fontTitle, drawBrush, new Rectangle(590, y, 300, fontTitle.Height), drawFormatRight);
                    graph.DrawString(totalComptabiliseAnterieure.ToString("C2"), fontTitle, drawBrush, new Rectangle(855, y, 150, fontTitle.Height), drawFormatRight);

                    // The grand percentage compares total current provision with total prior
                    // provision. N/A is shown when there was no prior provision.
                    if (totalTotalAnterieure != 0)
                    {
                        decimal comparatif = (totalTotal - totalTotalAnterieure) / totalTotalAnterieure * 100;
                        if (comparatif < 0)
                            graph.DrawString(comparatif.ToString("F") + "%", fontTitle, new SolidBrush(Color.Red), new Rectangle(450, y, 100, fontTitle.Height), drawFormatRight);
                        else
                            graph.DrawString(comparatif.ToString("F") + "%", fontTitle, drawBrush, new Rectangle(450, y, 100, fontTitle.Height), drawFormatRight);
                    }
                    else
                    {
                        graph.DrawString("N/A", fontTitle, drawBrush, new Rectangle(450, y, 100, fontTitle.Height), drawFormatRight);
                    }

                }



                // Requests another page only while suppliers remain. Otherwise the loop ends
                // through the compteur check at its top.
                if (y >= basDePage && compteur < lstFourn.Count)
                {
                    ev.HasMorePages = true;
                }
            }
        }

        #region ImprimerMesureLignes

        /// <summary>
        /// Draws coordinate labels only: 10 along the top edge (1, then 100 to 900) and 13 down the
        /// left edge (100 to 1300). A printed page can then be read against the positions used in
        /// the layouts.
        /// </summary>
        private void ImprimerMesureLignes(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            Font fontGras = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            SolidBrush fillBrush = new SolidBrush(Color.LightGray);
            Pen pen = new Pen(Color.Black);


            // The top row uses 1 instead of 0 so the first label sits just inside the printable
            // origin.
            int y = 1;
            graph.DrawString("" + 1, font, drawBrush, new Rectangle(1, y, 130, font.Height));
            for (int i = 100; i < 1000; i = i + 100)
            {
                graph.DrawString("" + i, font, drawBrush, new Rectangle(i, y, 130, font.Height));
            }


            // The vertical labels start at 100 because the top row already shows the origin
            // corner.
            y = 100;
            for (; y < 1400; y = y + 100)
            {
                graph.DrawString("" + y, font, drawBrush, new Rectangle(1, y, 130, font.Height));
            }
        }
        #endregion


        #endregion


        #region Classe

        /// <summary>
        /// Loads a font file into a new private font collection and returns its first family. The
        /// collection is passed back through the out parameter because the family belongs to it, so
        /// the caller must keep it for as long as the family is used. A file containing no family
        /// makes the index throw.
        /// </summary>
        public static FontFamily LoadFontFamily(string fileName, out System.Drawing.Text.PrivateFontCollection fontCollection)
        {
            fontCollection = new System.Drawing.Text.PrivateFontCollection();
            fontCollection.AddFontFile(fileName);
            return fontCollection.Families[0];
        }

        /// <summary>
        /// Holds one amount for one period and general-ledger account. The constructor sets all
        /// three values, and the properties allow them to change afterwards.
        /// </summary>
        public class MAJRapport
        {

            private int periode;
            private string compteGL;
            private decimal montant;

            public int Periode { get { return periode; } set { periode = value; } }
            public string CompteGL { get { return compteGL; } set { compteGL = value; } }
            public decimal Montant { get { return montant; } set { montant = value; } }

            public MAJRapport(int periode, string compteGl, decimal mtn)
            {
                this.periode = periode;
                this.compteGL = compteGl;
                this.montant = mtn;
            }
        }

        public partial class Vente
        {
            /// <summary>
            /// Seller id and reference default to 0 when not set. Sequence has no default and stays
            /// 0 like any int field.
            /// </summary>
            public int IdVendeur = 0;
            public int Reference = 0;
            public int Sequence;

            public string Vendeur;
            public string NoVendeur;
            public string NoFacture;
            public string catCode;
            /// <summary>
            /// Category text is kept in both languages so the report can pick the one matching
            /// Langue.
            /// </summary>
            public string catDescriptionfr;
            public string catDescriptionAn;
            public string Client;
            public string CodeProduit;

            /// <summary>
            /// Cost and price are double, unlike the decimal amounts used by the provision reports.
            /// </summary>
            public double Cout = 0;
            public double Prix = 0;

            public DateTime DateTransaction;
            public DateTime DateFacture;

            /// <summary>
            /// Marks whether this sale line is a pose. It defaults to false.
            /// </summary>
            public bool EstUnePose = false;
        }

        #endregion
    }
}
