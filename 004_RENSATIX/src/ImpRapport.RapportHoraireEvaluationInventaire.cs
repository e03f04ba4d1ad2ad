/*
 * Prints two paged reports on this PrintDocument: a schedule of assignments between two dates, and
 * an inventory valuation. Each report has a header method that draws titles and column labels and
 * a detail method that draws rows. Each detail method starts at the shared compteur field and
 * advances it once per drawn row. When the page fills, it sets ev.HasMorePages so the print loop
 * calls it again, and that call resumes at the first undrawn row. EnteteEvaluationInventaire also
 * loads ListeDetailsEvaluation, so it must run before DetailsEvaluationInventaire reads that list.
 */
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Singleton;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Draws the schedule header, with right edges aligned to PageBounds.Width - 60. At y = 50
        /// it draws the assignment type in uppercase white on a black band. Below that it draws the
        /// date range, then an optional service-provider line. It then draws two-row column labels
        /// at x = 26, 150, 240, 450 and 610, the same x positions DetailRapportHoraire uses for its
        /// values.
        /// </summary>
        void EnteteRapportHoraire(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font fFranklin10 = new Font("Segoe UI", 10);
            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush brushB = new SolidBrush(Color.White);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            string strAssignation = string.Empty;
            // Only the type name and the date-range sentence change with the language; the column
            // labels below are printed in both languages at once.
            if (Langue.IsAnglais())
            {
                switch (typeAssignation)
                {
                    case Entites.InstallationAssignation.Type.cueillette:
                        strAssignation = "Pick up";
                        break;
                    case Entites.InstallationAssignation.Type.installation:
                        strAssignation = "Installation";
                        break;
                    case Entites.InstallationAssignation.Type.livraison:
                        strAssignation = "Delivery";
                        break;
                    case Entites.InstallationAssignation.Type.rendezvous:
                        strAssignation = "Rendez-vous";
                        break;
                }

                // The date range sits one line below the type band, right-aligned by sf inside a
                // box ending at Width - 60.
                graph.DrawString("From " + dateDHoraire.ToShortDateString() + " to " + dateFHoraire.ToShortDateString(), fFranklin10, brush, new Rectangle(0, 50 + fFranklin10.Height, ev.PageBounds.Width - 60, fFranklin10.Height), sf);
            }
            else
            {
                switch (typeAssignation)
                {
                    case Entites.InstallationAssignation.Type.cueillette:
                        strAssignation = "Cueillette";
                        break;
                    case Entites.InstallationAssignation.Type.installation:
                        strAssignation = "Installation";
                        break;
                    case Entites.InstallationAssignation.Type.livraison:
                        strAssignation = "Livraison";
                        break;
                    case Entites.InstallationAssignation.Type.rendezvous:
                        strAssignation = "Rendez-vous";
                        break;
                }

                graph.DrawString("Du " + dateDHoraire.ToShortDateString() + " au " + dateFHoraire.ToShortDateString(), fFranklin10, brush, new Rectangle(0, 50 + fFranklin10.Height, ev.PageBounds.Width - 60, fFranklin10.Height), sf);
            }

            // The band is sized to the measured width of the uppercase text and ends at the right
            // margin, so the white right-aligned text lands exactly inside it. If typeAssignation
            // matches no case, the text is empty and the band has zero width.
            SizeF tailleString = graph.MeasureString(strAssignation.ToUpper(), fFranklin10);
            graph.FillRectangle(brush, new RectangleF(ev.PageBounds.Width - 60 - tailleString.Width, 50, tailleString.Width, fFranklin10.Height));
            graph.DrawString(strAssignation.ToUpper(), fFranklin10, brushB, new Rectangle(0, 50, ev.PageBounds.Width - 60, fFranklin10.Height), sf);

            // The provider line appears only for a positive id that resolves to a supplier;
            // NomAffichage is preferred and Nom is used when it is blank.
            if (intFournisseurService > 0)
            {
                Comptabilite.Fournisseur f = GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(intFournisseurService);

                if (f != null)
                {
                    if (Langue.IsAnglais())
                        graph.DrawString("Service provider : " + (!string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom), fFranklin10, brush, new Rectangle(0, 50 + (fFranklin10.Height * 2), ev.PageBounds.Width - 60, fFranklin10.Height), sf);
                    else
                        graph.DrawString("Fourn. de service : " + (!string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom), fFranklin10, brush, new Rectangle(0, 50 + (fFranklin10.Height * 2), ev.PageBounds.Width - 60, fFranklin10.Height), sf);
                }
            }

            // Column labels start six line heights down; the second label row under some columns
            // gives the English wording or the second field shown in that column.
            int y = fFranklin10.Height * 6;
            graph.DrawString("CLIENT", fFranklin10, brush, new Rectangle(26, y, 120, fFranklin10.Height));
            graph.DrawString("RÉF.", fFranklin10, brush, new Rectangle(150, y, 80, fFranklin10.Height));
            graph.DrawString("REF.", fFranklin10, brush, new Rectangle(150, (y + fFranklin10.Height), 80, fFranklin10.Height));
            graph.DrawString("DATE", fFranklin10, brush, new Rectangle(240, y, 200, fFranklin10.Height));
            graph.DrawString("VENDEUR / SALES REP.", fFranklin10, brush, new Rectangle(450, y, 150, fFranklin10.Height));
            graph.DrawString("F.S./S.P.", fFranklin10, brush, new Rectangle(450, (y + fFranklin10.Height), 150, fFranklin10.Height));
            graph.DrawString("STATUT", fFranklin10, brush, new Rectangle(610, y, 120, fFranklin10.Height));
            graph.DrawString("STATUS", fFranklin10, brush, new Rectangle(610, (y + fFranklin10.Height), 120, fFranklin10.Height));
        }

        /// <summary>
        /// Draws schedule entries from lstHoraire, starting at compteur, from y = 155 down to a
        /// page limit of 1000. Each entry takes two text rows plus its comment wrapped to as many
        /// lines as it needs, with a 25-unit gap below holding a separator line.
        /// </summary>
        void DetailRapportHoraire(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font fFranklin11 = new Font("Segoe UI", 11);
            Font fFranklin10 = new Font("Segoe UI", 10, FontStyle.Bold);
            Font fFranklin10R = new Font("Segoe UI", 10);

            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush brushG = new SolidBrush(Color.LightGray);
            Pen p = new Pen(Color.Black);

            int y = 155, i = 1, index = this.compteur;
            for (int j = index; j < lstHoraire.Count; j++)
            {
                // The last entry clears HasMorePages before drawing, so if it fits, the print job
                // ends after this page.
                if (j == lstHoraire.Count - 1)
                    ev.HasMorePages = false;

                Entites.HoraireJour hj = lstHoraire[j];
                Entites.InstallationAssignation ia = GetInstance.GetDatabase.GetOccurence.GetAssignationParId(hj.idAssignation);

                int commentaireWidth = 560, commentaireX = 45 + 1, commentaireY = y + fFranklin11.Height * 2;
                SizeF taille = graph.MeasureString(hj.commentaire, fFranklin11, commentaireWidth);
                // Number of lines the comment wraps to at the width of the 560-wide box it is
                // drawn in, rounded up, so the rows reserved match the rows drawn.
                int tailleTexteHorizontal = (int)(Math.Ceiling(taille.Height / fFranklin11.Height));

                // The fit test runs before anything is drawn for the entry. For example, with a
                // line height of 20 and a 3-line comment, an entry at y = 880 needs 880 + 25 + 20
                // × 5 = 1005, which is over 1000. The page then ends with compteur unchanged, and
                // the entry is drawn at the top of the next page.
                if (y + (25 + fFranklin11.Height * (2 + tailleTexteHorizontal)) > 1000)
                {
                    ev.HasMorePages = true;
                    return;
                }
                else
                {
                    // The separator sits 18 units into the 25-unit gap that follows the entry.
                    graph.DrawLine(p, 10, y + (18 + fFranklin11.Height * (2 + tailleTexteHorizontal)), 795, y + (18 + fFranklin11.Height * (2 + tailleTexteHorizontal)));
                }

                Comptabilite.Fournisseur f = GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(hj.idFournisseurService);

                graph.DrawString(hj.noClient, fFranklin10R, brush, new Rectangle(26, y, 120, fFranklin11.Height));

                // When the client number is not found, the number itself fills the name line as
                // well.
                Comptabilite.Client pCL = GetInstance.GetDatabase.GetClient.GetClientParNumero(hj.noClient);

                if (pCL == null)
                {
                    graph.DrawString(hj.noClient, fFranklin10R, brush, new Rectangle(26, y + fFranklin11.Height, 400, fFranklin11.Height));
                }
                else
                {
                    graph.DrawString(pCL.Prenom + pCL.Nom, fFranklin10R, brush, new Rectangle(26, y + fFranklin11.Height, 400, fFranklin11.Height));
                }

                if (ia != null)
                    graph.DrawString(ia.NoReference, fFranklin10, brush, new Rectangle(150, y, 80, fFranklin11.Height));

                string strTempsReserve = string.Empty;

                // For the date column, the stored time text wins. Otherwise a non-zero
                // tempsReserve is converted to text; otherwise only the date is shown.
                if (!string.IsNullOrWhiteSpace(hj.StrTempsReserve))
                    strTempsReserve = string.Format("{0} {1}", hj.date.ToShortDateString(), hj.StrTempsReserve);
                else if (hj.tempsReserve != 0)
                    strTempsReserve = string.Format("{0} {1}", hj.date.ToShortDateString(), Entites.InstallationOccurence.TempsReserveToString(hj.tempsReserve));
                else
                    strTempsReserve = hj.date.ToShortDateString();

                graph.DrawString(strTempsReserve, fFranklin10, brush, new Rectangle(240, y, 200, fFranklin11.Height));

                string strUsagerVendeur = GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(hj.idUsagerVendeur);

                graph.DrawString(strUsagerVendeur, fFranklin10R, brush, new Rectangle(450, y, 150, fFranklin10R.Height));

                if (f != null)
                    graph.DrawString(!string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom, fFranklin10, brush, new Rectangle(450, y + fFranklin11.Height, 160, fFranklin10.Height));

                // GetDescriptionParId returns descriptions by language: index 1 is read for
                // English and index 0 for French.
                if (Langue.IsAnglais())
                    graph.DrawString(GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(hj.idStatut)[1], fFranklin10R, brush, new Rectangle(610, y, 120, fFranklin11.Height));
                else
                    graph.DrawString(GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(hj.idStatut)[0], fFranklin10R, brush, new Rectangle(610, y, 120, fFranklin11.Height));

                // The status number chooses which of the entry's dates goes under the status.
                // DateTime(1,1,1) means no date, so an unmatched status number or an unset date
                // leaves that line blank.
                DateTime dtDate = new DateTime(1, 1, 1);
                switch (GetInstance.GetDatabase.GetTypeEntite.GetNumeroParId(hj.idStatut))
                {
                    case 5: dtDate = hj.dateAnnule; break;
                    case 1: dtDate = hj.date; break;
                    case 2: dtDate = hj.dateLivre; break;
                    case 3: dtDate = hj.datePrepare; break;
                    case 6: dtDate = hj.dateReporte; break;
                    case 4: dtDate = hj.dateSorti; break;
                    case 0: dtDate = hj.dateChangement; break;
                }

                if (dtDate.Date != new DateTime(1, 1, 1).Date)
                    graph.DrawString(dtDate.ToShortDateString(), fFranklin10R, brush, new Rectangle(610, y + fFranklin11.Height, 120, fFranklin11.Height));

                // A short rule at the right edge under the entry's two text rows, before the
                // comment block.
                graph.DrawLine(p, 740, y + (fFranklin11.Height * 2), 800, y + (fFranklin11.Height * 2));
                // The comment is drawn in the box whose height was reserved above, one line height
                // per wrapped line.
                graph.DrawString(hj.commentaire, fFranklin11, brush, new Rectangle(commentaireX, commentaireY, commentaireWidth, fFranklin11.Height * tailleTexteHorizontal));

                i++;

                if (y + (25 + fFranklin11.Height * (2 + tailleTexteHorizontal)) > 1000 && j < lstHoraire.Count - 1)
                {
                    ev.HasMorePages = true;
                    this.compteur++;
                    return;
                }
                else
                {
                    // y moves down only while entries remain, so the last entry leaves y where it
                    // was drawn.
                    if (j < lstHoraire.Count - 1)
                    {
                        y += (25 + fFranklin11.Height * (2 + tailleTexteHorizontal));
                    }
                }
                // compteur counts drawn entries, so a later page resumes right after the last
                // entry drawn here.
                this.compteur++;
            }
        }

        /// <summary>
        /// Loads the valuation data for DateEvaluation and draws the total value and column labels.
        /// For one branch, it uses that branch's evaluation and also prints the branch name.
        /// Otherwise it merges every branch returned by GetLstSuccursales(true), sums their totals
        /// and sorts the merged rows by product number.
        /// </summary>
        private void EnteteEvaluationInventaire(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font police9 = new Font("Times New Roman", 9);
            Font policeGras9 = new Font("Times New Roman", 9, FontStyle.Bold);
            Font policeGras8 = new Font("Times New Roman", 8, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush brushG = new SolidBrush(Color.LightGray);
            Pen p = new Pen(brush);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;

            // Column labels sit eight bold line heights down, above the first detail row at eleven
            // small line heights.
            int y = policeGras9.Height * 8;
            string strStringSuccursale;
            int imprimeLargeurTest;
            if (rapportEvaluationInventaire == RapportEvaluationInventaire.UneSeuleSuccursale)
            {
                // The branch is found by the name in succursale to get the numero that the
                // evaluation lookup needs.
                EvaluationInventaire = Entites.EvaluationInventaire.GetEvaluationInventaireParDate(DateEvaluation, GetInstance.GetDatabase.GetSuccursale.GetSuccursaleParNom(succursale).numero);
                ListeDetailsEvaluation = Entites.DetailEvaluationInventaire.GetListeDetailEvaluationInventaireParIdEval(EvaluationInventaire.id);
                strStringSuccursale = "Valeur totale : " + EvaluationInventaire.valeurTotale.ToString("C2");
                imprimeLargeurTest = largeurTexte(strStringSuccursale, police9, graph);
                // The box starts at Width - 50 minus the measured text width and is 10 units wider
                // than the text, so the line stays on one row flush toward the right margin.
                graph.DrawString(strStringSuccursale, police9, brush, new Rectangle(ev.PageBounds.Width - imprimeLargeurTest - 50, 52 + police9.Height * 2, imprimeLargeurTest + 10, police9.Height));
                strStringSuccursale = "Succursale : " + succursale;
                imprimeLargeurTest = largeurTexte(strStringSuccursale, police9, graph);
                graph.DrawString(strStringSuccursale, police9, brush, new Rectangle(ev.PageBounds.Width - imprimeLargeurTest - 50, 52 + police9.Height, imprimeLargeurTest + 10, police9.Height));
            }
            else
            {
                float valTotale = 0;
                ListeDetailsEvaluation = new List<Entites.DetailEvaluationInventaire>();
                // Each pass overwrites EvaluationInventaire, so after the loop it holds the last
                // branch's evaluation while the list and total cover all branches.
                foreach (Entites.Succursale branche in GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true))
                {
                    EvaluationInventaire = Entites.EvaluationInventaire.GetEvaluationInventaireParDate(DateEvaluation, GetInstance.GetDatabase.GetSuccursale.GetSuccursaleParNom(branche.nom).numero);
                    ListeDetailsEvaluation.AddRange(Entites.DetailEvaluationInventaire.GetListeDetailEvaluationInventaireParIdEval(EvaluationInventaire.id));
                    // The total is accumulated as float from each branch's stored valeurTotale,
                    // not recomputed from the detail rows.
                    valTotale += EvaluationInventaire.valeurTotale;
                }
                // Sorting by product number puts rows for the same product from different branches
                // next to each other; the key is computed by a database lookup per row.
                ListeDetailsEvaluation = ListeDetailsEvaluation.OrderBy(d => GetInstance.GetDatabase.GetProduit.GetNumProduitParId(d.idProduit)).ToList();
                strStringSuccursale = "Valeur totale : " + valTotale.ToString("C2");
                imprimeLargeurTest = largeurTexte(strStringSuccursale, police9, graph);

                // Right-aligned by sf within the box from x = 600 to x = 800.
                graph.DrawString(strStringSuccursale, police9, brush, new Rectangle(600, 52 + police9.Height * 2, 200, police9.Height), sf);
            }
            graph.DrawString("PRODUIT.", police9, brush, new Rectangle(10, y, 110, police9.Height));
            graph.DrawString("STOCK", police9, brush, new Rectangle(130, y, 50, police9.Height));
            graph.DrawString("CATEGORIE", police9, brush, new Rectangle(190, y, 40, police9.Height));
            graph.DrawString("DESCRIPTION", police9, brush, new Rectangle(240, y, 360, police9.Height));
            // Numeric headers get two-line-high 55-wide boxes so they can wrap under the
            // right-aligned number columns.
            graph.DrawString("QTE EN MAIN", police9, brush, new Rectangle(610, y, 55, police9.Height * 2), sf);
            graph.DrawString("COÛT MOYEN", police9, brush, new Rectangle(675, y, 55, police9.Height * 2), sf);
            graph.DrawString("VALEUR TOTAL", police9, brush, new Rectangle(740, y, 55, police9.Height * 2), sf);
        }

        /// <summary>
        /// Draws one valuation row per line from ListeDetailsEvaluation, starting at compteur and
        /// at y = 11 line heights. It stops when the list is exhausted or y reaches basDePage, and
        /// HasMorePages tells the print loop which of the two happened.
        /// </summary>
        private void DetailsEvaluationInventaire(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font polciertemps = new Font("Times New Roman", 8);
            Font policeGras9 = new Font("Times New Roman", 9, FontStyle.Bold);
            Font policeGras8 = new Font("Times New Roman", 8, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush brushG = new SolidBrush(Color.LightGray);
            Pen p = new Pen(brush);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;

            int y = polciertemps.Height * 11;

            // The loop exits only through the returns below, and it needs HasMorePages to be false
            // on entry. A row must exist at index compteur; an empty list throws on the first
            // index.
            while (!ev.HasMorePages)
            {
                Entites.DetailEvaluationInventaire dei = ListeDetailsEvaluation[compteur];
                Entites.Produit produit = GetInstance.GetDatabase.GetProduit.GetProduitParId(dei.idProduit);
                // When the product is missing, its number, category and description are left
                // blank. The category code is drawn only when LstCategories2 has a matching
                // IdCategorie.
                if (produit != null)
                {
                    Entites.Categories c = GetInstance.LstCategories2.Find(x => x.IdCategorie == produit.categorie);
                    if (c != null) graph.DrawString(c.Code, polciertemps, brush, new Rectangle(190, y, 40, polciertemps.Height));
                    graph.DrawString(produit.numero.ToUpper(), polciertemps, brush, new Rectangle(10, y, 110, polciertemps.Height));
                    graph.DrawString(produit.Description, polciertemps, brush, new Rectangle(240, y, 360, polciertemps.Height));
                }
                // A stock number of 0 is treated as none and leaves the column blank.
                int stock = Entites.Stock.GetStockNumeroParId(dei.idStock);
                if (stock != 0)
                {
                    graph.DrawString(stock.ToString(), polciertemps, brush, new Rectangle(130, y, 50, polciertemps.Height));
                }
                graph.DrawString(Methodes.DecimalToString(Convert.ToDecimal(dei.qteEnMain)), polciertemps, brush, new Rectangle(610, y, 55, polciertemps.Height), sf);
                graph.DrawString(dei.coutMoyen.ToString("C2"), polciertemps, brush, new Rectangle(675, y, 55, polciertemps.Height), sf);
                // The line value is computed here as qteEnMain × coutMoyen; for example, 12 units
                // at 2.50 prints 30.00 in currency format.
                graph.DrawString((dei.qteEnMain * dei.coutMoyen).ToString("C2"), polciertemps, brush, new Rectangle(740, y, 55, polciertemps.Height), sf);

                y += polciertemps.Height;
                this.compteur++;

                // The end-of-list test comes before the page-bottom test, so a last row that also
                // reaches the bottom does not request an empty extra page.
                if (this.compteur == ListeDetailsEvaluation.Count)
                {
                    ev.HasMorePages = false;
                    return;
                }
                // compteur has already moved past this row, so the next page starts with the
                // following one.
                if (y >= basDePage)
                {
                    ev.HasMorePages = true;
                    return;
                }
            }
        }
    }
}
