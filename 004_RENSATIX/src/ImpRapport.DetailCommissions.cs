/*
 * Prints one page of a commission report on each call and resumes from counters kept on the
 * instance. compteur walks lstCommissions, rangeCommission resumes a seller's team-member rows,
 * and compteur2 walks lstCommissionsManquantes. Rows are grouped by seller. When the seller
 * changes or the list ends, a summary block is drawn with the team split lines, grand total,
 * commission rate and amounts paid, and the page is ended so the next seller starts on a new page.
 * When a block does not fit above basDePage, HasMorePages is set and the next call redraws that
 * block from the same state. After the main list, a second pass driven by changement prints team
 * members who have no rows of their own.
 */
using System.Collections.Generic;
using System.Linq;
using MoreLinq;

namespace RENSATIX
{
    public partial class ImpRapport : System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Handles one page per call. The loop below runs while ev.HasMorePages is false, and every
        /// exit either leaves it false, which ends the document, or sets it to ask for another
        /// page. The instance fields are the only thing carried between calls, so each branch must
        /// leave them so that the next call lands on the right branch again.
        /// </summary>
        private void DetailCommissions(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            System.Drawing.Graphics g = ev.Graphics;
            System.Drawing.Font normalFont = new System.Drawing.Font("Times New Roman", 8);
            System.Drawing.Font titreFont = new System.Drawing.Font("Times New Roman", 10);
            System.Drawing.Font totalFont = new System.Drawing.Font("Times New Roman", 8, System.Drawing.FontStyle.Bold);
            System.Drawing.SolidBrush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            // Light grey is used for the stripes on odd rows and for the TOTAL VERSÉ band in every
            // summary.
            System.Drawing.SolidBrush grayBrush = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);
            System.Drawing.Pen pen = new System.Drawing.Pen(blackBrush);
            // Amounts and percentages are right-aligned inside their rectangles, so a column's
            // right edge is x plus width. For example, the cost column at x 605 with width 80 ends
            // at 685, and the sale column starts just before that at 680.
            System.Drawing.StringFormat format = new System.Drawing.StringFormat { Alignment = System.Drawing.StringAlignment.Far };
            // Centered alignment is used only for the seller number in the second-pass rows.
            System.Drawing.StringFormat format2 = new System.Drawing.StringFormat { Alignment = System.Drawing.StringAlignment.Center };

            // Every page call starts drawing eleven normal-font line heights plus 10 units down
            // the page. All page-full tests below compare this running position with basDePage.
            int curY = normalFont.Height * 11 + 10;

            // Cas spécial ou tout les commissions ont étés spécifié par équipe
            if (compteur == 0 && lstCommissions.FindAll(c => c.IdEquipeVendeur > 0).Count == lstCommissions.Count)
            {
                // Moving compteur to the end of the list skips the main pass entirely. Later calls
                // see compteur other than 0, so this block runs only on the first call. The
                // condition also holds for an empty list, because 0 equals 0.
                compteur = lstCommissions.Count;
                changement = true;
                // The list is replaced by a sorted copy. OrderBy is a stable sort, so rows of the
                // same team member keep their original relative order.
                lstCommissionsManquantes = lstCommissions;
                lstCommissionsManquantes = lstCommissionsManquantes.OrderBy(c => c.IdEquipeVendeur).ToList();
                // This is reached when lstCommissions is empty. The method returns without drawing
                // any rows and with HasMorePages still false, which ends the document after this
                // page.
                if (!(lstCommissionsManquantes.Count > 0))
                    return;

                // Starting idVendeur at the first member's id means that row 0 of the second pass
                // is never taken for a change of member.
                idVendeur = lstCommissionsManquantes[0].IdEquipeVendeur;
            }

            // Imprimer les pages
            while (!ev.HasMorePages)
            {
                // Imprimer les factures
                if (compteur < lstCommissions.Count)
                {
                    // S'il y a un changement de vendeur, on imprime le grand total avant de passer au suivant
                    Commissions com = lstCommissions[compteur];
                    // A change of seller closes the previous seller, idVendeur, with a summary
                    // block. compteur is not advanced in this branch, so the row at compteur is
                    // printed only after the block finishes and the page ends. The page title is
                    // drawn first, so a page that breaks here still names the closing seller.
                    if (compteur > 0 && idVendeur != com.IdVendeur)
                    {
                        // Titre de la page lorsqu'il y a un saut de page
                        if (idVendeur > 0)
                            g.DrawString(lstCommissions[compteur - 1].NoVendeur + " " + Entites.Usager.GetNomUsagerParId(idVendeur), titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);
                        else
                            g.DrawString("Vendeur inexistant", titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);

                        // The summary needs about 100 units of height. If less space is left, the
                        // page ends here. compteur and idVendeur are unchanged, so the next call
                        // enters this same branch and starts the block on a fresh page.
                        if (curY >= basDePage - 100)
                            ev.HasMorePages = true;
                        else
                        {
                            // A rangeCommission of -1 means the closing seller's team-member rows
                            // are already printed. Any other value is the index in lstTemporaire
                            // to resume from. A seller id of 0 or less skips these rows.
                            if (idVendeur > 0 && rangeCommission != -1)
                            {
                                // A local copy of compteur used only for the grey striping, so
                                // these extra rows never move the main counter.
                                int compteur2 = compteur;
                                // Rows where the closing seller took part as a team member on
                                // another seller's invoice. FindAll keeps list order and the list
                                // is rebuilt on every call, so an index saved in rangeCommission
                                // still points at the same row on the next page.
                                List<Commissions> lstTemporaire = lstCommissions.FindAll(c => c.IdEquipeVendeur == idVendeur);
                                // i and j advance together, and i is the value saved as the resume
                                // point. For example, starting at 0 on a page with room for 3
                                // rows, rows 0 to 2 are drawn, i reaches 3 and rangeCommission
                                // becomes 3, so the next page starts at row 3.
                                for (int i = rangeCommission, j = rangeCommission; j < lstTemporaire.Count; j++)
                                {
                                    Commissions com2 = lstTemporaire[j];
                                    if (compteur2 % 2 > 0)
                                        g.FillRectangle(grayBrush, new System.Drawing.Rectangle(10, curY, ev.PageBounds.Width - 55, normalFont.Height));

                                    g.DrawString(com2.NoClient, normalFont, blackBrush, new System.Drawing.Rectangle(15, curY, 95, normalFont.Height));
                                    g.DrawString(com2.Produit, normalFont, blackBrush, new System.Drawing.Rectangle(200, curY, 220, normalFont.Height));
                                    g.DrawString(com2.Categorie, normalFont, blackBrush, new System.Drawing.Rectangle(435, curY, 20, normalFont.Height));
                                    g.DrawString(com2.NoFacture, normalFont, blackBrush, new System.Drawing.Rectangle(480, curY, 60, normalFont.Height));
                                    g.DrawString(com2.DateFacture.ToShortDateString(), normalFont, blackBrush, new System.Drawing.Rectangle(560, curY, 60, normalFont.Height));
                                    g.DrawString(com2.Cout.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(605, curY, 80, normalFont.Height), format);
                                    g.DrawString(com2.Vente.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(680, curY, 80, normalFont.Height), format);
                                    float valeur = com2.Vente - com2.Cout;
                                    // Margin as a percentage of the sale. Vente 200 and Cout 150
                                    // give 50 * 100 / 200 = 25.00%. This is float division, so a
                                    // Vente of 0 produces an infinite or NaN value instead of
                                    // throwing.
                                    float pourcentage = valeur * 100 / com2.Vente;
                                    g.DrawString(valeur.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(755, curY, 85, normalFont.Height), format);
                                    g.DrawString(pourcentage.ToString("F") + "%", normalFont, blackBrush, new System.Drawing.Rectangle(855, curY, 70, normalFont.Height), format);
                                    g.DrawString(com2.NoVendeur, normalFont, blackBrush, new System.Drawing.Rectangle(100, curY, 70, normalFont.Height));
                                    // Participation is stored as a fraction and scaled for
                                    // display, so 0.4 prints as 40.00%.
                                    g.DrawString((com2.Participation * 100f).ToString("F") + "%", normalFont, blackBrush, new System.Drawing.Rectangle(950, curY, 100, normalFont.Height), format);
                                    ++compteur2;
                                    ++i;
                                    curY += normalFont.Height;
                                    if (curY >= basDePage)
                                    {
                                        // If the last team row exactly fills the page,
                                        // rangeCommission equals lstTemporaire.Count. The loop on
                                        // the next page then draws nothing and goes straight on to
                                        // the totals.
                                        rangeCommission = i;
                                        break;
                                    }
                                }
                            }

                            // This is true only when the team-row loop hit the bottom, and in that
                            // case rangeCommission already holds the resume index. The split lines
                            // and totals then move to the next page.
                            if (curY >= basDePage)
                            {
                                ev.HasMorePages = true;
                            }
                            else
                            {
                                // Marks the team-member rows as done. If a later check in this
                                // block ends the page, the redrawn block on the next page will not
                                // print those rows a second time.
                                rangeCommission = -1;
                                // The first row the seller invoiced as its own, with
                                // IdEquipeVendeur 0. Its EstEquipe flag chooses between printing
                                // team split lines and printing the commission section. It is null
                                // when none of the seller's rows has IdEquipeVendeur 0, and then
                                // both are skipped.
                                Commissions com2 = lstCommissions.Find(c => c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0);
                                if (com2 != null && com2.EstEquipe)
                                {
                                    // Split lines for the last team invoice, noFac: one line per
                                    // distinct team member, showing the member number and share.
                                    // DistinctBy keeps the first row for each member. Split lines
                                    // for earlier invoices were printed in the row branch when the
                                    // next team invoice came along.
                                    List<Commissions> lstEquipes = lstCommissions.FindAll(c => c.IdVendeur == idVendeur && c.IdEquipeVendeur != 0 && c.NoFacture.Equals(noFac)).DistinctBy(c => c.IdEquipeVendeur).ToList();
                                    foreach (Commissions com3 in lstEquipes)
                                    {
                                        g.DrawString(com3.NoEquipeVendeur, normalFont, blackBrush, new System.Drawing.Rectangle(100, curY, 70, normalFont.Height));
                                        g.DrawString((com3.Participation * 100f).ToString("F") + "%", normalFont, blackBrush, new System.Drawing.Rectangle(950, curY, 100, normalFont.Height), format);
                                        curY += normalFont.Height;
                                    }
                                }

                                // A blank line, a separator rule across the printable width, then
                                // a second line of space before the GRAND TOTAL row.
                                curY += normalFont.Height;
                                g.DrawLine(pen, 10, curY, ev.PageBounds.Width - 55, curY);
                                curY += normalFont.Height;
                                g.DrawString("GRAND TOTAL", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                // C# evaluates && before ||, so this filter keeps three kinds of
                                // rows: the seller's own lead rows of team invoices
                                // (IdEquipeVendeur 0), all of the seller's non-team rows, and rows
                                // where the seller is the team member. The same filter is
                                // evaluated again for every figure in this block.
                                g.DrawString(lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(605, curY, 80, totalFont.Height), format);
                                g.DrawString(lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(680, curY, 80, totalFont.Height), format);
                                float valeur = lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout);
                                // Margin percentage of the whole group. Sales of 1000 and costs of
                                // 600 give 400 * 100 / 1000 = 40.00%. A group with zero sales
                                // gives a non-finite float rather than an exception.
                                float pourcentage2 = valeur * 100f / lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente);
                                g.DrawString(valeur.ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(755, curY, 85, totalFont.Height), format);
                                g.DrawString(pourcentage2.ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(855, curY, 70, totalFont.Height), format);
                                curY += normalFont.Height * 2;
                                // After two lines of space, a stricter 50-unit margin decides
                                // whether the rate section can start. If not, the page ends.
                                // rangeCommission is now -1, so the next call redraws only the
                                // split lines and totals before continuing.
                                if (curY >= basDePage - 50)
                                {
                                    ev.HasMorePages = true;
                                }
                                else
                                {
                                    // The rate and paid amounts are printed only when the seller's
                                    // first own row is not a team invoice. For a team seller the
                                    // block goes straight on to the next seller.
                                    if (com2 != null && !com2.EstEquipe)
                                    {
                                        // The stored rate is a percentage and is divided by 100
                                        // here, so 5 becomes 0.05. The exception rates below are
                                        // already fractions. Both are multiplied by 100 again for
                                        // display.
                                        float taux = (float)(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetTauxParUsager(idVendeur) / 100d);
                                        g.DrawString("Taux de commission", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                        g.DrawString((taux * 100f).ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                        curY += totalFont.Height;
                                        if (curY >= basDePage - 50)
                                        {
                                            ev.HasMorePages = true;
                                            // HasMorePages is set, so continue ends the loop. The
                                            // next call comes back into this branch and redraws
                                            // the summary from the split lines onward.
                                            continue;
                                        }

                                        // Remembers this line so TOTAL VERSÉ can be drawn beside
                                        // it once totalVerse, the sum of all amounts paid, is known
                                        // after the exception loop.
                                        int yTotalVerse = curY;
                                        g.DrawString("Total des commissions versées", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                        // Keys are category ids and values are this seller's
                                        // exception rates as fractions. SortedList enumerates in
                                        // ascending key order, so the exception lines print in
                                        // category-id order.
                                        SortedList<int, float> exceptionCommissionParUsager = Entites.Usager.GetLstExceptionCommissionParUsager(idVendeur);
                                        float baseException = 0f;
                                        float totalVerse = 0f;
                                        // baseException collects the commission base of every category that
                                        // has its own exception rate. Those amounts are left out
                                        // of the general rate so they are not paid twice.
                                        foreach (int key in exceptionCommissionParUsager.Keys)
                                        {
                                            string codeCategorie = Entites.Categorie.GetCodeParIdCategorie(key);
                                            // Find cannot return null here, because com2 already
                                            // matched the filter's non-team clause. The first
                                            // matching row's CommissionAppliqueSur sets the base
                                            // for the whole seller: 0 means sales, and any other
                                            // value means sales minus cost.
                                            if (lstCommissions.Find(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).CommissionAppliqueSur == 0)
                                                baseException += lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente);
                                            else
                                                baseException += lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente) - lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Cout);
                                        }

                                        float calcul = 0f;
                                        // The general base is the group's sales, or its margin,
                                        // minus the part that belongs to exception categories.
                                        // Example using the margin: a group margin of 400 and an
                                        // exception margin of 100 give calcul = 300, and at a 5%
                                        // rate the general commission is 15.
                                        if (lstCommissions.Find(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).CommissionAppliqueSur == 0)
                                            calcul = lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - baseException;
                                        else
                                            calcul = lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout) - baseException;

                                        // totalVerse starts with the general commission. Each
                                        // exception category then adds its own amount in the loop
                                        // below.
                                        totalVerse += calcul * taux;
                                        // This amount is drawn on the remembered line at x 355 to
                                        // 455. The grey TOTAL VERSÉ band added later covers x 650
                                        // to 1050 on the same line, so the two do not overlap.
                                        g.DrawString((calcul * taux).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                        foreach (int key in exceptionCommissionParUsager.Keys)
                                        {
                                            // baseException is reused here as the base of a single
                                            // category, so it is reset for each category.
                                            baseException = 0f;
                                            curY += totalFont.Height;
                                            string codeCategorie = Entites.Categorie.GetCodeParIdCategorie(key);
                                            // Each category gets two lines: its rate, then the
                                            // amount paid at that rate. The first element returned
                                            // for the category description is used as the label.
                                            g.DrawString("Taux " + Entites.Categorie.GetDescParIdCat(key)[0], totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                            g.DrawString((exceptionCommissionParUsager[key] * 100f).ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                            if (lstCommissions.Find(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).CommissionAppliqueSur == 0)
                                                baseException += lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente);
                                            else
                                                baseException += lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente) - lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Cout);

                                            curY += totalFont.Height;
                                            g.DrawString("Total des commissions versées", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                            // Continuing the example, an exception margin of 100
                                            // at a rate of 0.10 pays 10, so totalVerse ends at 15
                                            // + 10 = 25.
                                            g.DrawString((baseException * exceptionCommissionParUsager[key]).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                            totalVerse += baseException * exceptionCommissionParUsager[key];
                                        }

                                        // Drawn last because totalVerse is complete only after every
                                        // exception category has been added.
                                        g.FillRectangle(grayBrush, new System.Drawing.Rectangle(650, yTotalVerse, 400, totalFont.Height));
                                        // The text is drawn over the grey band just filled. If the
                                        // fill came after the text, it would hide the label and
                                        // the amount.
                                        g.DrawString("TOTAL VERSÉ", totalFont, blackBrush, new System.Drawing.Rectangle(720, yTotalVerse, 90, totalFont.Height));
                                        g.DrawString(totalVerse.ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(855, yTotalVerse, 70, totalFont.Height), format);
                                    }

                                    // The next seller's team-member rows will start at index 0.
                                    rangeCommission = 0;
                                    // Once idVendeur matches the row at compteur, the next call
                                    // takes the row branch and prints that row.
                                    idVendeur = com.IdVendeur;
                                    // Ends the page after a complete summary, so the next seller
                                    // begins on a new page.
                                    ev.HasMorePages = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The first row sets the current seller. After that, only the
                        // seller-change block updates idVendeur during the main pass.
                        if (compteur == 0)
                            idVendeur = com.IdVendeur;

                        // Ligne grise
                        if (compteur % 2 > 0 && com.IdEquipeVendeur == 0)
                            g.FillRectangle(grayBrush, new System.Drawing.Rectangle(10, curY, ev.PageBounds.Width - 55, normalFont.Height));

                        // Si plusieurs équipe de travail par facture, on les imprime
                        if (com.EstEquipe && com.IdEquipeVendeur == 0 && !com.NoFacture.Equals(noFac))
                        {
                            // The filter uses noFac, which at this point still names the previous
                            // team invoice. Its split lines are therefore printed just before the
                            // new invoice's row, directly under the invoice they belong to.
                            List<Commissions> lstEquipes = lstCommissions.FindAll(c => c.IdVendeur == idVendeur && c.IdEquipeVendeur != 0 && c.NoFacture.Equals(noFac)).DistinctBy(c => c.IdEquipeVendeur).ToList();
                            foreach (Commissions com3 in lstEquipes)
                            {
                                g.DrawString(com3.NoEquipeVendeur, normalFont, blackBrush, new System.Drawing.Rectangle(100, curY, 70, normalFont.Height));
                                g.DrawString((com3.Participation * 100f).ToString("F") + "%", normalFont, blackBrush, new System.Drawing.Rectangle(950, curY, 100, normalFont.Height), format);
                                curY += normalFont.Height;
                            }

                            // noFac is updated for every new team invoice, whether or not split
                            // lines were found for the previous invoice.
                            noFac = com.NoFacture;
                        }

                        // Rows that carry a team member id are counted but not drawn here. They
                        // appear as split lines under their invoice, in the member's own summary,
                        // or in the second pass.
                        if (com.IdEquipeVendeur == 0)
                        {
                            g.DrawString(com.NoClient, normalFont, blackBrush, new System.Drawing.Rectangle(15, curY, 95, normalFont.Height));
                            g.DrawString(com.Produit, normalFont, blackBrush, new System.Drawing.Rectangle(200, curY, 220, normalFont.Height));
                            g.DrawString(com.Categorie, normalFont, blackBrush, new System.Drawing.Rectangle(435, curY, 20, normalFont.Height));
                            g.DrawString(com.NoFacture, normalFont, blackBrush, new System.Drawing.Rectangle(480, curY, 60, normalFont.Height));
                            g.DrawString(com.DateFacture.ToShortDateString(), normalFont, blackBrush, new System.Drawing.Rectangle(560, curY, 60, normalFont.Height));
                            g.DrawString(com.Cout.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(605, curY, 80, normalFont.Height), format);
                            g.DrawString(com.Vente.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(680, curY, 80, normalFont.Height), format);
                            float valeur = com.Vente - com.Cout;
                            float pourcentage = valeur * 100f / com.Vente;
                            g.DrawString(valeur.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(755, curY, 85, normalFont.Height), format);
                            g.DrawString(pourcentage.ToString("F") + "%", normalFont, blackBrush, new System.Drawing.Rectangle(855, curY, 70, normalFont.Height), format);
                            curY += normalFont.Height;
                        }

                        // compteur advances for every row, drawn or not. The stripe parity
                        // therefore follows the position in the list, and a skipped team row can
                        // leave two neighbouring drawn rows with the same shade.
                        ++compteur;
                        // The page is full after this row, and the next call resumes at the
                        // incremented compteur. The title goes onto the page being finished and
                        // names the seller of the row just processed.
                        if (curY >= basDePage)
                        {
                            ev.HasMorePages = true;

                            // Titre de la page lorsqu'il y a un saut de page
                            if (idVendeur > 0)
                                g.DrawString(lstCommissions[compteur - 1].NoVendeur + " " + Entites.Usager.GetNomUsagerParId(idVendeur), titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);
                            else
                                g.DrawString("Vendeur inexistant", titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);
                        }
                    }
                }
                else
                {
                    // Nothing was printed in the main pass, so there is no seller to total and the
                    // loop ends.
                    if (compteur == 0)
                        break;

                    // Second pass: rows of team members who never appear as IdVendeur, grouped by
                    // member id. The first page call sets this up directly when every row has a
                    // member id. Otherwise the end-of-list branch below builds it.
                    if (changement)
                    {
                        // The inner loop leaves by break, either on a page break or after the last
                        // member's summary. The outer break at the end of this branch then ends
                        // the method.
                        while (changement)
                        {
                            // Past the last row, the last member is closed. compteur2 is at least
                            // 1 here because changement is set only with a non-empty list, so
                            // compteur2 - 1 is a valid index.
                            if (compteur2 >= lstCommissionsManquantes.Count)
                            {
                                // Titre de la page lorsqu'il y a un saut de page
                                if (idVendeur > 0)
                                    g.DrawString(lstCommissionsManquantes[compteur2 - 1].NoEquipeVendeur + " " + Entites.Usager.GetNomUsagerParId(idVendeur), titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);
                                else
                                    g.DrawString("Vendeur inexistant", titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);

                                // Not enough room: HasMorePages is set and the break leaves the
                                // loop. compteur2 and idVendeur are unchanged, so the next call
                                // reaches this summary again and redraws it.
                                if (curY >= basDePage - 100)
                                    ev.HasMorePages = true;
                                else
                                {
                                    curY += normalFont.Height;
                                    g.DrawLine(pen, 10, curY, ev.PageBounds.Width - 55, curY);
                                    curY += normalFont.Height;
                                    g.DrawString("GRAND TOTAL", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                    // In this pass the totals count only rows whose
                                    // IdEquipeVendeur is the member. The main pass also counts the
                                    // seller's own rows.
                                    g.DrawString(lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(605, curY, 80, totalFont.Height), format);
                                    g.DrawString(lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(680, curY, 80, totalFont.Height), format);
                                    float valeur = lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout);
                                    float pourcentage = valeur * 100 / lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente);
                                    g.DrawString(valeur.ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(755, curY, 85, totalFont.Height), format);
                                    g.DrawString(pourcentage.ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(855, curY, 70, totalFont.Height), format);
                                    curY += normalFont.Height * 2;
                                    if (curY >= basDePage - 50)
                                    {
                                        ev.HasMorePages = true;
                                    }
                                    else
                                    {
                                        // Unlike the main pass, there is no EstEquipe test here,
                                        // so the rate section is printed for every member.
                                        float taux = (float)(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetTauxParUsager(idVendeur) / 100d);
                                        g.DrawString("Taux de commission", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                        g.DrawString((taux * 100f).ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                        curY += totalFont.Height;
                                        if (curY >= basDePage - 50)
                                            ev.HasMorePages = true;
                                        else
                                        {
                                            int yTotalVerse = curY;
                                            g.DrawString("Total des commissions versées", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                            SortedList<int, float> exceptionCommissionParUsager = Entites.Usager.GetLstExceptionCommissionParUsager(idVendeur);
                                            float baseException = 0f;
                                            float totalVerse = 0f;
                                            foreach (int key in exceptionCommissionParUsager.Keys)
                                            {
                                                string codeCategorie = Entites.Categorie.GetCodeParIdCategorie(key);
                                                // The base rule is taken from
                                                // lstCommissionsManquantes[compteur2 - 1], the last
                                                // row of the member being closed: 0 means sales, and
                                                // any other value means sales minus cost.
                                                if (lstCommissionsManquantes[compteur2 - 1].CommissionAppliqueSur == 0)
                                                    baseException += lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente);
                                                else
                                                    baseException += lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente) - lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Cout);
                                            }

                                            float calcul = 0f;
                                            // Same rule as the main pass: the member's sales or
                                            // margin, less the exception-category part, paid at
                                            // the general rate.
                                            if (lstCommissionsManquantes[compteur2 - 1].CommissionAppliqueSur == 0)
                                                calcul = lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - baseException;
                                            else
                                                calcul = lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout) - baseException;

                                            totalVerse += calcul * taux;
                                            g.DrawString((calcul * taux).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                            foreach (int key in exceptionCommissionParUsager.Keys)
                                            {
                                                baseException = 0f;
                                                curY += totalFont.Height;
                                                string codeCategorie = Entites.Categorie.GetCodeParIdCategorie(key);
                                                g.DrawString("Taux " + Entites.Categorie.GetDescParIdCat(key)[0], totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                                g.DrawString((exceptionCommissionParUsager[key] * 100f).ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                                if (lstCommissionsManquantes[compteur2 - 1].CommissionAppliqueSur == 0)
                                                    baseException += lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente);
                                                else
                                                    baseException += lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente) - lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Cout);

                                                curY += totalFont.Height;
                                                g.DrawString("Total des commissions versées", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                                g.DrawString((baseException * exceptionCommissionParUsager[key]).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                                totalVerse += baseException * exceptionCommissionParUsager[key];
                                            }

                                            // Filled in last, on the remembered line, once totalVerse is
                                            // complete.
                                            g.FillRectangle(grayBrush, new System.Drawing.Rectangle(650, yTotalVerse, 400, totalFont.Height));
                                            g.DrawString("TOTAL VERSÉ", totalFont, blackBrush, new System.Drawing.Rectangle(720, yTotalVerse, 90, totalFont.Height));
                                            g.DrawString(totalVerse.ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(855, yTotalVerse, 70, totalFont.Height), format);
                                            // Clearing changement ends the second pass.
                                            // HasMorePages is still false, so this page is the
                                            // last one.
                                            changement = false;
                                        }
                                    }
                                }
                                // Leaves the inner loop whether or not the summary finished. If it
                                // did not finish, changement stays true and the next call repeats
                                // it.
                                break;
                            }

                            // The next second-pass row. It is drawn only if it belongs to the
                            // current member; otherwise the current member is closed first.
                            Commissions com2 = lstCommissionsManquantes[compteur2];
                            // Member change: the summary closes idVendeur, then idVendeur moves to
                            // this row's member and the page ends. compteur2 is unchanged, so this
                            // row is printed on the next page.
                            if (idVendeur != com2.IdEquipeVendeur)
                            {
                                // Titre de la page lorsqu'il y a un saut de page
                                if (idVendeur > 0)
                                    g.DrawString(lstCommissionsManquantes[compteur2 - 1].NoEquipeVendeur + " " + Entites.Usager.GetNomUsagerParId(idVendeur), titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);
                                else
                                    g.DrawString("Vendeur inexistant", titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);

                                // A break at any of these room checks leaves idVendeur on the old
                                // member, so the next call finds the same change and redraws the
                                // summary.
                                if (curY >= basDePage - 100)
                                {
                                    ev.HasMorePages = true;
                                    break;
                                }
                                else
                                {
                                    // Same summary layout as the end-of-list case above, with the
                                    // separator, totals, rate, exception lines and TOTAL VERSÉ
                                    // band. A layout change must be made in both places.
                                    curY += normalFont.Height;
                                    g.DrawLine(pen, 10, curY, ev.PageBounds.Width - 55, curY);
                                    curY += normalFont.Height;
                                    g.DrawString("GRAND TOTAL", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                    g.DrawString(lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(605, curY, 80, totalFont.Height), format);
                                    g.DrawString(lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(680, curY, 80, totalFont.Height), format);
                                    float valeur = lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout);
                                    float pourcentage = valeur * 100f / lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente);
                                    g.DrawString(valeur.ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(755, curY, 85, totalFont.Height), format);
                                    g.DrawString(pourcentage.ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(855, curY, 70, totalFont.Height), format);
                                    curY += normalFont.Height * 2;
                                    if (curY >= basDePage - 50)
                                    {
                                        ev.HasMorePages = true;
                                        break;
                                    }
                                    else
                                    {
                                        float taux = (float)(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetTauxParUsager(idVendeur) / 100d);
                                        g.DrawString("Taux de commission", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                        g.DrawString((taux * 100f).ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                        curY += totalFont.Height;
                                        if (curY >= basDePage - 50)
                                        {
                                            ev.HasMorePages = true;
                                            break;
                                        }
                                        else
                                        {
                                            int yTotalVerse = curY;
                                            g.DrawString("Total des commissions versées", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                            SortedList<int, float> exceptionCommissionParUsager = Entites.Usager.GetLstExceptionCommissionParUsager(idVendeur);
                                            float baseException = 0f;
                                            float totalVerse = 0f;
                                            foreach (int key in exceptionCommissionParUsager.Keys)
                                            {
                                                string codeCategorie = Entites.Categorie.GetCodeParIdCategorie(key);
                                                // As in the end-of-list case, the base rule comes
                                                // from the last row of the member being closed.
                                                if (lstCommissionsManquantes[compteur2 - 1].CommissionAppliqueSur == 0)
                                                    baseException += lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente);
                                                else
                                                    baseException += lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente) - lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Cout);
                                            }

                                            float calcul = 0f;
                                            if (lstCommissionsManquantes[compteur2 - 1].CommissionAppliqueSur == 0)
                                                calcul = lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - baseException;
                                            else
                                                calcul = lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout) - baseException;

                                            totalVerse += calcul * taux;
                                            g.DrawString((calcul * taux).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                            foreach (int key in exceptionCommissionParUsager.Keys)
                                            {
                                                baseException = 0f;
                                                curY += totalFont.Height;
                                                string codeCategorie = Entites.Categorie.GetCodeParIdCategorie(key);
                                                g.DrawString("Taux " + Entites.Categorie.GetDescParIdCat(key)[0], totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                                g.DrawString((exceptionCommissionParUsager[key] * 100f).ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                                if (lstCommissionsManquantes[compteur2 - 1].CommissionAppliqueSur == 0)
                                                    baseException += lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente);
                                                else
                                                    baseException += lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente) - lstCommissionsManquantes.FindAll(c => c.IdEquipeVendeur == idVendeur && c.Categorie.Equals(codeCategorie)).Sum(c => c.Cout);

                                                curY += totalFont.Height;
                                                g.DrawString("Total des commissions versées", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                                g.DrawString((baseException * exceptionCommissionParUsager[key]).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                                totalVerse += baseException * exceptionCommissionParUsager[key];
                                            }

                                            g.FillRectangle(grayBrush, new System.Drawing.Rectangle(650, yTotalVerse, 400, totalFont.Height));
                                            g.DrawString("TOTAL VERSÉ", totalFont, blackBrush, new System.Drawing.Rectangle(720, yTotalVerse, 90, totalFont.Height));
                                            g.DrawString(totalVerse.ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(855, yTotalVerse, 70, totalFont.Height), format);
                                            // idVendeur moves on only after the whole summary has
                                            // been drawn. Then the page ends and the break leaves
                                            // the inner loop.
                                            idVendeur = com2.IdEquipeVendeur;
                                            ev.HasMorePages = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            // Ligne grise
                            if (compteur2 % 2 > 0)
                                g.FillRectangle(grayBrush, new System.Drawing.Rectangle(10, curY, ev.PageBounds.Width - 55, normalFont.Height));

                            // A second-pass row is drawn with the same columns as the main rows,
                            // plus the seller number and participation columns.
                            g.DrawString(com2.NoClient, normalFont, blackBrush, new System.Drawing.Rectangle(15, curY, 95, normalFont.Height));
                            g.DrawString(com2.Produit, normalFont, blackBrush, new System.Drawing.Rectangle(200, curY, 220, normalFont.Height));
                            g.DrawString(com2.Categorie, normalFont, blackBrush, new System.Drawing.Rectangle(435, curY, 20, normalFont.Height));
                            g.DrawString(com2.NoFacture, normalFont, blackBrush, new System.Drawing.Rectangle(480, curY, 60, normalFont.Height));
                            g.DrawString(com2.DateFacture.ToShortDateString(), normalFont, blackBrush, new System.Drawing.Rectangle(560, curY, 60, normalFont.Height));
                            g.DrawString(com2.Cout.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(605, curY, 80, normalFont.Height), format);
                            g.DrawString(com2.Vente.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(680, curY, 80, normalFont.Height), format);
                            float valeurLigne = com2.Vente - com2.Cout;
                            float pourcentageLigne = valeurLigne * 100 / com2.Vente;
                            g.DrawString(valeurLigne.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(755, curY, 85, normalFont.Height), format);
                            g.DrawString(pourcentageLigne.ToString("F") + "%", normalFont, blackBrush, new System.Drawing.Rectangle(855, curY, 70, normalFont.Height), format);
                            // The seller number is centered in a narrower box here (x 110, width
                            // 50). The team-member rows of the main pass left-align it at x 100,
                            // width 70.
                            g.DrawString(com2.NoVendeur, normalFont, blackBrush, new System.Drawing.Rectangle(110, curY, 50, normalFont.Height), format2);
                            g.DrawString((com2.Participation * 100f).ToString("F") + "%", normalFont, blackBrush, new System.Drawing.Rectangle(950, curY, 100, normalFont.Height), format);

                            // compteur2 is both the resume position for the second pass and the
                            // stripe parity.
                            ++compteur2;
                            curY += normalFont.Height;
                            // The page is full after this row. The title names the member of the
                            // row just drawn, and the next call continues at compteur2.
                            if (curY >= basDePage)
                            {
                                ev.HasMorePages = true;
                                // Titre de la page lorsqu'il y a un saut de page
                                if (idVendeur > 0)
                                    g.DrawString(lstCommissionsManquantes[compteur2 - 1].NoEquipeVendeur + " " + Entites.Usager.GetNomUsagerParId(idVendeur), titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);
                                else
                                    g.DrawString("Vendeur inexistant", titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);

                                break;
                            }
                        }
                    }
                    else
                    {
                        // Titre de la page lorsqu'il y a un saut de page
                        if (idVendeur > 0)
                            g.DrawString(lstCommissions[compteur - 1].NoVendeur + " " + Entites.Usager.GetNomUsagerParId(idVendeur), titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);
                        else
                            g.DrawString("Vendeur inexistant", titreFont, blackBrush, new System.Drawing.Rectangle(800, 50, 200, titreFont.Height), format);

                        // End of the main list with no second pass running: the last seller gets
                        // the same summary as at a seller change, and then the second-pass list is
                        // built.
                        if (curY >= basDePage - 100)
                            ev.HasMorePages = true;
                        else
                        {
                            // Same resume scheme as the seller-change block: rangeCommission is
                            // the next index into the seller's team-member rows, and -1 once they
                            // are done.
                            if (idVendeur > 0 && rangeCommission != -1)
                            {
                                // A local stripe counter that starts at compteur, here the list
                                // length, so striping continues from the end of the main list.
                                int compteur2 = compteur;
                                List<Commissions> lstTemporaire = lstCommissions.FindAll(c => c.IdEquipeVendeur == idVendeur);
                                for (int i = rangeCommission, j = rangeCommission; j < lstTemporaire.Count; j++)
                                {
                                    Commissions com2 = lstTemporaire[j];
                                    if (compteur2 % 2 > 0)
                                        g.FillRectangle(grayBrush, new System.Drawing.Rectangle(10, curY, ev.PageBounds.Width - 55, normalFont.Height));

                                    g.DrawString(com2.NoClient, normalFont, blackBrush, new System.Drawing.Rectangle(15, curY, 95, normalFont.Height));
                                    g.DrawString(com2.Produit, normalFont, blackBrush, new System.Drawing.Rectangle(200, curY, 220, normalFont.Height));
                                    g.DrawString(com2.Categorie, normalFont, blackBrush, new System.Drawing.Rectangle(435, curY, 20, normalFont.Height));
                                    g.DrawString(com2.NoFacture, normalFont, blackBrush, new System.Drawing.Rectangle(480, curY, 60, normalFont.Height));
                                    g.DrawString(com2.DateFacture.ToShortDateString(), normalFont, blackBrush, new System.Drawing.Rectangle(560, curY, 60, normalFont.Height));
                                    g.DrawString(com2.Cout.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(605, curY, 80, normalFont.Height), format);
                                    g.DrawString(com2.Vente.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(680, curY, 80, normalFont.Height), format);
                                    float valeur = com2.Vente - com2.Cout;
                                    float pourcentage = valeur * 100 / com2.Vente;
                                    g.DrawString(valeur.ToString("C"), normalFont, blackBrush, new System.Drawing.Rectangle(755, curY, 85, normalFont.Height), format);
                                    g.DrawString(pourcentage.ToString("F") + "%", normalFont, blackBrush, new System.Drawing.Rectangle(855, curY, 70, normalFont.Height), format);
                                    g.DrawString(com2.NoVendeur, normalFont, blackBrush, new System.Drawing.Rectangle(100, curY, 70, normalFont.Height));
                                    g.DrawString((com2.Participation * 100f).ToString("F") + "%", normalFont, blackBrush, new System.Drawing.Rectangle(950, curY, 100, normalFont.Height), format);
                                    ++compteur2;
                                    ++i;
                                    curY += normalFont.Height;
                                    if (curY >= basDePage)
                                    {
                                        // Saved so the next page continues with the team-member
                                        // row that did not fit.
                                        rangeCommission = i;
                                        break;
                                    }
                                }
                            }

                            if (curY >= basDePage)
                            {
                                ev.HasMorePages = true;
                            }
                            else
                            {
                                // Marks the team-member rows as printed before the rest of the
                                // summary, so a page break below does not print them twice.
                                rangeCommission = -1;
                                // Looks up the seller's first own row, as in the seller-change
                                // block. Its EstEquipe flag decides between split lines and the
                                // commission section.
                                Commissions com2 = lstCommissions.Find(c => c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0);
                                if (com2 != null && com2.EstEquipe)
                                {
                                    // Prints the split lines of the last team invoice, noFac,
                                    // which the row branch never reached because no later team
                                    // invoice followed it.
                                    List<Commissions> lstEquipes = lstCommissions.FindAll(c => c.IdVendeur == idVendeur && c.IdEquipeVendeur != 0 && c.NoFacture.Equals(noFac)).DistinctBy(c => c.IdEquipeVendeur).ToList();
                                    foreach (Commissions com3 in lstEquipes)
                                    {
                                        g.DrawString(com3.NoEquipeVendeur, normalFont, blackBrush, new System.Drawing.Rectangle(100, curY, 70, normalFont.Height));
                                        g.DrawString((com3.Participation * 100f).ToString("F") + "%", normalFont, blackBrush, new System.Drawing.Rectangle(950, curY, 100, normalFont.Height), format);
                                        curY += normalFont.Height;
                                    }
                                }

                                curY += normalFont.Height;
                                g.DrawLine(pen, 10, curY, ev.PageBounds.Width - 55, curY);
                                curY += normalFont.Height;
                                g.DrawString("GRAND TOTAL", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                // Same three-way filter as at a seller change: the seller's own
                                // lead team rows, all of the seller's non-team rows, and rows
                                // where the seller is the team member.
                                g.DrawString(lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(605, curY, 80, totalFont.Height), format);
                                g.DrawString(lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(680, curY, 80, totalFont.Height), format);
                                float valeur = lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout);
                                float pourcentage2 = valeur * 100f / lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente);
                                g.DrawString(valeur.ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(755, curY, 85, totalFont.Height), format);
                                g.DrawString(pourcentage2.ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(855, curY, 70, totalFont.Height), format);
                                curY += normalFont.Height * 2;
                                // If the rate section might not fit, the page ends. The next call
                                // returns here with rangeCommission at -1 and redraws from the
                                // split lines on.
                                if (curY >= basDePage - 50)
                                {
                                    ev.HasMorePages = true;
                                }
                                else
                                {
                                    // Looked up again with the same condition, so com2 is the same
                                    // first own row of the seller.
                                    com2 = lstCommissions.Find(c => c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0);
                                    if (com2 != null && !com2.EstEquipe)
                                    {
                                        // The stored percentage is converted to a fraction, as in
                                        // the seller-change block.
                                        float taux = (float)(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetTauxParUsager(idVendeur) / 100d);
                                        g.DrawString("Taux de commission", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                        g.DrawString((taux * 100f).ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                        curY += totalFont.Height;
                                        if (curY >= basDePage - 50)
                                        {
                                            ev.HasMorePages = true;
                                            // continue leaves the loop because HasMorePages is
                                            // set, and it skips the final break. The next call
                                            // returns to this branch and redraws the summary.
                                            continue;
                                        }

                                        int yTotalVerse = curY;
                                        g.DrawString("Total des commissions versées", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                        SortedList<int, float> exceptionCommissionParUsager = Entites.Usager.GetLstExceptionCommissionParUsager(idVendeur);
                                        float baseException = 0f;
                                        float totalVerse = 0f;
                                        foreach (int key in exceptionCommissionParUsager.Keys)
                                        {
                                            string codeCategorie = Entites.Categorie.GetCodeParIdCategorie(key);
                                            // Find cannot return null here, because com2 matched
                                            // the non-team clause of the filter. The first match
                                            // decides whether sales or margin is the base.
                                            if (lstCommissions.Find(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).CommissionAppliqueSur == 0)
                                                baseException += lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente);
                                            else
                                                baseException += lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente) - lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Cout);
                                        }

                                        float calcul = 0f;
                                        if (lstCommissions.Find(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).CommissionAppliqueSur == 0)
                                            calcul = lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - baseException;
                                        else
                                            calcul = lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Vente) - lstCommissions.FindAll(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).Sum(c => c.Cout) - baseException;

                                        // The general commission opens totalVerse. The exception
                                        // loop adds one amount per category.
                                        totalVerse += calcul * taux;
                                        g.DrawString((calcul * taux).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                        foreach (int key in exceptionCommissionParUsager.Keys)
                                        {
                                            baseException = 0f;
                                            curY += totalFont.Height;
                                            string codeCategorie = Entites.Categorie.GetCodeParIdCategorie(key);
                                            // One rate line and one paid line for each exception
                                            // category, with the category base reset inside the
                                            // loop as in the block above.
                                            g.DrawString("Taux " + Entites.Categorie.GetDescParIdCat(key)[0], totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                            g.DrawString((exceptionCommissionParUsager[key] * 100f).ToString("F") + "%", totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                            if (lstCommissions.Find(c => c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0 || !c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur).CommissionAppliqueSur == 0)
                                                baseException += lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente);
                                            else
                                                baseException += lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente) - lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || (c.IdEquipeVendeur == idVendeur || c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Cout);

                                            curY += totalFont.Height;
                                            g.DrawString("Total des commissions versées", totalFont, blackBrush, new System.Drawing.Rectangle(205, curY, 200, totalFont.Height));
                                            g.DrawString((baseException * exceptionCommissionParUsager[key]).ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(355, curY, 100, totalFont.Height), format);
                                            totalVerse += baseException * exceptionCommissionParUsager[key];
                                        }

                                        // TOTAL VERSÉ is filled in on the remembered line only now
                                        // that totalVerse includes every category.
                                        g.FillRectangle(grayBrush, new System.Drawing.Rectangle(650, yTotalVerse, 400, totalFont.Height));
                                        g.DrawString("TOTAL VERSÉ", totalFont, blackBrush, new System.Drawing.Rectangle(720, yTotalVerse, 90, totalFont.Height));
                                        g.DrawString(totalVerse.ToString("C"), totalFont, blackBrush, new System.Drawing.Rectangle(855, yTotalVerse, 70, totalFont.Height), format);
                                    }

                                    // The candidates for the second pass are all rows that name a
                                    // team member.
                                    lstCommissionsManquantes = lstCommissions.FindAll(c => c.IdEquipeVendeur > 0);
                                    // One row per member id, used only to check whether that
                                    // member also appears as a seller.
                                    List<Commissions> lstTemporaire = lstCommissionsManquantes.DistinctBy(c => c.IdEquipeVendeur).ToList();
                                    List<int> listeIdTemporaire = new List<int>();
                                    foreach (Commissions delete in lstTemporaire)
                                    {
                                        // A member who also appears as IdVendeur on some row
                                        // already had a section in the main pass, where rows
                                        // naming them as member were printed with their summary.
                                        com2 = lstCommissions.Find(c => c.IdVendeur == delete.IdEquipeVendeur);
                                        if (com2 != null)
                                            listeIdTemporaire.Add(delete.IdEquipeVendeur);
                                    }

                                    // Drops every row of members who already had a section.
                                    // Example: if members 7 and 9 appear on team rows and 7 is
                                    // also a seller, only member 9's rows remain.
                                    foreach (int id in listeIdTemporaire)
                                        lstCommissionsManquantes.RemoveAll(c => c.IdEquipeVendeur == id);

                                    // With no remaining members the method ends with HasMorePages
                                    // false. Otherwise the rows are sorted by member so that each
                                    // member's rows are contiguous, and the next page starts the
                                    // second pass.
                                    if (lstCommissionsManquantes.Count > 0)
                                    {
                                        lstCommissionsManquantes = lstCommissionsManquantes.OrderBy(c => c.IdEquipeVendeur).ToList();
                                        // Starting idVendeur at the first member keeps row 0 from
                                        // being taken for a member change.
                                        idVendeur = lstCommissionsManquantes[0].IdEquipeVendeur;
                                        ev.HasMorePages = true;
                                        changement = true;
                                    }
                                }
                            }
                        }
                    }

                    // Leaves the page loop after the end-of-list work. HasMorePages, whether or
                    // not the code above set it, decides whether another page call follows.
                    break;
                }
            }
        }
    }
}
