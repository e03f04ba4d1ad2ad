/*
 * Draws the body of a paginated installer-payment report onto each page a PrintDocument requests.
 * DetailRapportPose walks lstDtlPaiement by transaction and line and reads names, descriptions and
 * costs from the database; DetailRapportPose2 reads most of its text from the payment rows and
 * then lists the lines in lstIdLigneTransac that have no payments. Both methods keep their
 * progress in fields that persist between page calls: compteur, idTransac, idLigneTransac and
 * basDePage. They draw until y reaches basDePage, then set ev.HasMorePages and return, and the
 * next call resumes from those fields. Both assume the payment rows for one transaction line sit
 * next to each other in the list.
 */
using WELMEVEX;
using MoreLinq;
using Newtonsoft.Json;
using Syncfusion.Pdf.Parsing;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        #region Gestion du régime de poses
        /// <summary>
        /// Draws one page for the installer regime. Each call goes on from compteur: it prints a
        /// header for each new transaction line, then that line's installer rows, then cost,
        /// payment and difference totals when the transaction changes. After the last row it prints
        /// the closing totals and one row per installer. Setting ev.HasMorePages to true both asks
        /// for another page and ends the while loop, because the loop runs only while that flag is
        /// false.
        /// </summary>
        private void DetailRapportPose(PrintPageEventArgs ev)
        {
            //Definition d'un objet graphique
            Graphics graph = ev.Graphics;
            // titre.Height is the unit for every vertical step on the page, so the fixed x
            // positions and the row spacing depend on this font.
            Font titre = new Font("Times New Roman", 11);
            Font soustitre = new Font("Times New Roman", 10);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush grayBrush = new SolidBrush(Color.LightGray);
            Pen blackPen = new Pen(Color.Black);
            // test si besoin d'impression en anglais
            string stCoutTotalLigne = "COÛT TOTAL : ";
            string stPaiementTotalLigne = "PAIEMENT TOTAL : ";
            string stDifferenceLigne = "DIFFÉRENCE : ";
            string stValeurContrat = "VALEUR DU CONTRAT";
            // Only the label text changes with the language. Amounts use the "C" format, so they
            // follow the current culture whatever the language.
            if (Langue.IsAnglais())
            {
                stCoutTotalLigne = "TOTAL COST : ";
                stPaiementTotalLigne = "TOTAL PAYMENT : ";
                stDifferenceLigne = "DIFFERENCE : ";
                stValeurContrat = "CONTRACT VALUE";
            }

            // y restarts at 155 on every page call. Only the fields carry progress from one page
            // to the next.
            int y = 155;
            // Force le contenu à s'aligner sur le centre
            StringFormat strCentre = new StringFormat();
            strCentre.Alignment = StringAlignment.Center;
            // Force le contenu à s'aligner à droite
            StringFormat strDroite = new StringFormat();
            strDroite.Alignment = StringAlignment.Far;

            // On imprime autant de page que nécessaire
            while (!ev.HasMorePages)
            {
                // Optimisation des accès à la base de données
                if (compteur >= lstDtlPaiement.Count)
                {
                    #region Imprime Le sous-total de la facture
                    // compteur at or past the end of the list means every payment row is done, and
                    // only the closing totals and per-installer rows are left.
                    if (y >= basDePage)
                    {
                        //Page suivante
                        ev.HasMorePages = true;
                        return;
                    }
                    else
                    {
                        // The totals are drawn once; compteur then counts past the list end to
                        // record the closing rows already printed.
                        if (compteur == lstDtlPaiement.Count)
                        {
                            // The totals belong to the last line printed, still held in
                            // idLigneTransac. A missing quantity or cost counts as zero. The
                            // product is rounded to cents away from zero: QteVendue 3 and Cout
                            // 12.345 give 37.035, which becomes 37.04.
                            RENSATIX.Entites.Transaction.Detail detail = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(idLigneTransac);
                            decimal coutTotalLigne = Math.Round((detail.QteVendue.HasValue ? detail.QteVendue.Value : decimal.Zero) * (detail.Cout.HasValue ? detail.Cout.Value : decimal.Zero), 2, MidpointRounding.AwayFromZero);

                            // coût total pour la ligne
                            graph.DrawString(stCoutTotalLigne, titre, blackBrush, new Rectangle(600, y + titre.Height * 2, 140, titre.Height));
                            graph.DrawString(coutTotalLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 2, 100, titre.Height), strDroite);

                            // paiement total pour la ligne
                            graph.DrawString(stPaiementTotalLigne, titre, blackBrush, new Rectangle(564, y + titre.Height * 3, 160, titre.Height));
                            // The total paid is summed over every row of the same transaction and
                            // line, not only the rows on this page.
                            decimal paiementTotalLigne = Convert.ToDecimal(lstDtlPaiement.FindAll(d => d.IdTransaction == idTransac && d.IdLigneTransaction == idLigneTransac).Sum(d => d.MontantPaye));
                            decimal differenceLigne = coutTotalLigne - paiementTotalLigne;
                            graph.DrawString(paiementTotalLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 3, 100, titre.Height), strDroite);

                            // Différence
                            graph.DrawLine(blackPen, 725, y + titre.Height * 5, 800, y + titre.Height * 5);
                            graph.DrawString(stDifferenceLigne, titre, blackBrush, new Rectangle(603, y + titre.Height * 5, 140, titre.Height));
                            graph.DrawString(differenceLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 5, 100, titre.Height), strDroite);

                            graph.DrawString(stValeurContrat, titre, blackBrush, new Rectangle(190, y + titre.Height * 5, 270, titre.Height));
                            // The contract value is the transaction's subtotal from GetTotaux. It
                            // is drawn on the same line as the difference, in the left column.
                            GetDatabase.StructTotaux totaux = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotaux(idTransac);
                            graph.DrawString(totaux.soustotal.ToString("C"), titre, blackBrush, new Rectangle(440, y + titre.Height * 5, 100, titre.Height), strDroite);
                            // compteur moves to Count + 1 so that a later page skips this block
                            // and goes straight to the installer rows.
                            compteur++;

                            // On ajuste la position pour écrire les poseurs
                            y += (titre.Height * 2);
                        }

                        // The totals block takes about five text lines below y. This test only
                        // stops before the per-installer rows begin.
                        if (y >= basDePage)
                        {
                            //Page suivante
                            ev.HasMorePages = true;
                            return;
                        }
                        else
                        {
                            // imprimer le total par poseur
                            int[] lstIdPoseur = (from p in lstDtlPaiement.DistinctBy(d => d.IdPoseur)
                                                 select p.IdPoseur).ToArray();
                            // compteur minus Count minus 1 is the number of installer rows already
                            // printed. With 10 payment rows, compteur is 11 right after the
                            // totals, so none are skipped. If it is 13 on a later page, the first
                            // two installers are skipped.
                            foreach (int idPoseur in lstIdPoseur.Skip(compteur - lstDtlPaiement.Count - 1))
                            {
                                // An installer id that finds no supplier prints an empty name but
                                // still prints its summed amount. The display name is used unless
                                // it is blank.
                                Fournisseur poseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idPoseur);
                                // Nom du poseur
                                graph.DrawString(poseur != null ? (string.IsNullOrWhiteSpace(poseur.NomAffichage) ? poseur.Nom : poseur.NomAffichage) : string.Empty, titre, blackBrush, new Rectangle(190, y + titre.Height * 5, 270, titre.Height));
                                // Montant payé au poseur
                                graph.DrawString(lstDtlPaiement.FindAll(p => p.IdPoseur == idPoseur).Sum(p => p.MontantPaye).ToString("C"), titre, blackBrush, new Rectangle(440, y + titre.Height * 5, 100, titre.Height), strDroite);

                                // On descend d'une ligne
                                y += titre.Height;
                                // Each installer row counts in compteur, so the Skip above can
                                // resume after a page break.
                                compteur++;
                                if (y >= basDePage)
                                {
                                    //Page suivante
                                    ev.HasMorePages = true;
                                    return;
                                }
                            }
                        }
                        // Returning with HasMorePages still false makes this the last page.
                        return;
                    }
                    #endregion
                }
                else
                {

                    // This row either starts a new transaction line or belongs to the line whose
                    // rows the foreach below has already drawn.
                    DetailPaiementPoseur dtl = lstDtlPaiement[compteur];
                    // A change in either id counts as a new line. This depends on rows of the same
                    // transaction and line being next to each other in lstDtlPaiement.
                    if (idTransac != dtl.IdTransaction || idLigneTransac != dtl.IdLigneTransaction)
                    {
                        // The first row has no previous line to close, so no totals are drawn
                        // before its header.
                        if (compteur > 0)
                        {
                            // Totals are drawn only when the transaction changes. A new line in
                            // the same transaction goes straight to its header with no totals for
                            // the line before.
                            if (idTransac != dtl.IdTransaction)
                            {
                                #region Imprime Les totaux de la facture
                                // The block needs about 100 units of room. continue with
                                // HasMorePages set ends the loop at once, so it acts like return,
                                // and idTransac still holds the old transaction for the next page.
                                if (y >= (basDePage - 100))
                                {
                                    //Page suivante
                                    ev.HasMorePages = true;
                                    continue;
                                }
                                else
                                {
                                    // idLigneTransac still refers to the previous line here, so
                                    // these totals close that line, not dtl.
                                    RENSATIX.Entites.Transaction.Detail detail = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(idLigneTransac);

                                    // This uses the same cost rule as the closing block: quantity
                                    // times cost, missing values as zero, rounded to two places
                                    // away from zero.
                                    decimal coutTotalLigne = Math.Round((detail.QteVendue.HasValue ? detail.QteVendue.Value : decimal.Zero) * (detail.Cout.HasValue ? detail.Cout.Value : decimal.Zero), 2, MidpointRounding.AwayFromZero);
                                    // coût total pour la ligne                        
                                    graph.DrawString(stCoutTotalLigne, titre, blackBrush, new Rectangle(600, y + titre.Height * 2, 140, titre.Height));
                                    graph.DrawString(coutTotalLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 2, 100, titre.Height), strDroite);

                                    // paiement total pour la ligne
                                    graph.DrawString(stPaiementTotalLigne, titre, blackBrush, new Rectangle(564, y + titre.Height * 3, 160, titre.Height));
                                    decimal paiementTotalLigne = Convert.ToDecimal(lstDtlPaiement.FindAll(d => d.IdTransaction == idTransac && d.IdLigneTransaction == idLigneTransac).Sum(d => d.MontantPaye));
                                    decimal differenceLigne = coutTotalLigne - paiementTotalLigne;
                                    graph.DrawString(paiementTotalLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 3, 100, titre.Height), strDroite);

                                    // Différence                        
                                    graph.DrawLine(blackPen, 725, y + titre.Height * 5, 800, y + titre.Height * 5);
                                    graph.DrawString(stDifferenceLigne, titre, blackBrush, new Rectangle(603, y + titre.Height * 5, 140, titre.Height));
                                    graph.DrawString(differenceLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 5, 100, titre.Height), strDroite);

                                    // This condition is the same as the enclosing test, so the
                                    // contract value is always drawn with these totals.
                                    if (idTransac != dtl.IdTransaction)
                                    {
                                        graph.DrawString(stValeurContrat, titre, blackBrush, new Rectangle(190, y + titre.Height * 5, 270, titre.Height));
                                        GetDatabase.StructTotaux totaux = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotaux(idTransac);
                                        graph.DrawString(totaux.soustotal.ToString("C"), titre, blackBrush, new Rectangle(440, y + titre.Height * 5, 100, titre.Height), strDroite);
                                    }

                                    // Seven text lines cover the cost, payment and difference rows
                                    // plus spacing.
                                    y += (titre.Height * 7);
                                    // idTransac is moved to the new transaction before the page
                                    // break, so the next page does not print these totals again
                                    // and starts with the new line's header.
                                    if (y >= (basDePage - titre.Height * 2))
                                    {
                                        //Page suivante
                                        idTransac = dtl.IdTransaction;
                                        ev.HasMorePages = true;
                                        return;
                                    }
                                }
                                #endregion
                            }
                        }

                        // idTransac is set before the room check, so a page break here does not
                        // repeat the transaction totals on the next page.
                        idTransac = dtl.IdTransaction;
                        // Each installer row takes four text lines, so the header is drawn only if
                        // the whole group fits. With titre.Height 18 and 3 rows for this line, 216
                        // units are needed below y. Otherwise the group moves to the next page.
                        if (y + titre.Height * 4 * lstDtlPaiement.Count(d => d.IdTransaction == dtl.IdTransaction && d.IdLigneTransaction == dtl.IdLigneTransaction) >= basDePage)
                        {
                            //Page suivante
                            ev.HasMorePages = true;
                            return;
                        }

                        // Recording the line id makes the following rows of this same line fall
                        // into the skip branch below.
                        idLigneTransac = dtl.IdLigneTransaction;
                        // Référence de la facture
                        graph.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(dtl.IdTransaction).ToString(), titre, blackBrush, new Rectangle(20, y, 80, titre.Height));
                        // Numéro ligne
                        graph.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLigneParIdLigneTransaction(dtl.IdLigneTransaction).ToString(), titre, blackBrush, new Rectangle(100, y, 55, titre.Height), strCentre);
                        // Descripttion du produit
                        // On test pour voir si la description est en fr ou en eng
                        if (Langue.IsAnglais())
                        {
                            // The description lookup returns an array: index 1 is used in English
                            // and index 0 otherwise.
                            graph.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(dtl.IdProduit)[1], titre, blackBrush, new Rectangle(190, y, 270, titre.Height));
                        }
                        else
                        {
                            graph.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(dtl.IdProduit)[0], titre, blackBrush, new Rectangle(190, y, 270, titre.Height));
                        }
                        // On ajuste la position pour écrire les poseurs
                        y += (titre.Height * 2);
                        // Two text lines below the header is where the installer rows start.
                        if (y >= basDePage)
                        {
                            //Page suivante
                            ev.HasMorePages = true;
                            return;
                        }
                    }
                    else
                    {
                        // Prochain détail
                        compteur++;
                        // The foreach below has already drawn every row of the current line, so
                        // the other rows of that line only advance compteur.
                        continue;
                    }

                    #region Imprime la liste des posiers
                    // All payment rows of the current transaction line are drawn together, even
                    // though compteur advances only once after this loop.
                    foreach (DetailPaiementPoseur dt in lstDtlPaiement.FindAll(d => d.IdTransaction == idTransac && d.IdLigneTransaction == idLigneTransac))
                    {
                        // Poseur avec son numéro de référence et son nom et son numéro RBQ
                        string stPoseur = string.Empty;
                        // The installer is read through the payment record's IdPoseur, not through
                        // the row's own IdPoseur.
                        PaiementPoseur paiement = PaiementPoseur.GetPaiementParId(dt.IdPaiementPoseur);
                        Fournisseur poseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(paiement.IdPoseur);
                        stPoseur = poseur.Numero + " " + (string.IsNullOrWhiteSpace(poseur.NomAffichage) ? poseur.Nom : poseur.NomAffichage);
                        // The RBQ number goes on a second line. The rectangle is three text lines
                        // tall so that both lines fit.
                        stPoseur += "\nNO. RBQ : " + poseur.NumeroRBQ;

                        graph.DrawString(stPoseur, titre, blackBrush, new Rectangle(190, y, 270, titre.Height * 3));
                        // Numéro de facture du poeur
                        graph.DrawString(paiement.FacturePoseur, titre, blackBrush, new Rectangle(465, y, 70, titre.Height), strCentre);

                        // Date de facture du poeur
                        graph.DrawString(paiement.DateFacture.ToLongDateString().ToUpper(), titre, blackBrush, new Rectangle(560, y, 140, titre.Height));
                        // Montant payé au poeur
                        graph.DrawString(dt.MontantPaye.ToString("C"), titre, blackBrush, new Rectangle(700, y, 100, titre.Height), strDroite);

                        // On descend d'une ligne
                        y += (titre.Height * 4);
                        // Each installer row advances four text lines, which matches the estimate
                        // used in the room check above.
                        if (y >= basDePage)
                        {
                            //Page suivante
                            ev.HasMorePages = true;
                            // break leaves HasMorePages true. compteur is then incremented, and
                            // the while loop ends.
                            break;
                        }
                    }
                    #endregion

                    // Prochain détail
                    compteur++;
                }
            }
        }
        #endregion

        #region Gestion du régime de BE
        /// <summary>
        /// Draws one page for the BE regime. Line headers and installer details come straight from
        /// the DetailPaiementPoseur rows, and totals are drawn whenever the line id changes. After
        /// the rows come the closing totals, one row per installer, and then each line in
        /// lstIdLigneTransac that has no payment row, with a cost and a payment of zero. compteur
        /// counts every element printed, so each page can find where to resume.
        /// </summary>
        private void DetailRapportPose2(PrintPageEventArgs ev)
        {
            // Definition d'un objet graphique
            Graphics graph = ev.Graphics;
            // As in the installer method, titre.Height sets every vertical step.
            Font titre = new Font("Times New Roman", 11);
            Font soustitre = new Font("Times New Roman", 10);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush grayBrush = new SolidBrush(Color.LightGray);
            Pen blackPen = new Pen(Color.Black);
            // test si besoin d'impression en anglais
            string stCoutTotalLigne = "COÛT TOTAL : ";
            string stPaiementTotalLigne = "PAIEMENT TOTAL : ";
            string stDifferenceLigne = "DIFFÉRENCE : ";
            string stValeurContrat = "VALEUR DU CONTRAT";
            // Only labels are translated here. Descriptions come from the rows as stored.
            if (Langue.IsAnglais())
            {
                stCoutTotalLigne = "TOTAL COST : ";
                stPaiementTotalLigne = "TOTAL PAYMENT : ";
                stDifferenceLigne = "DIFFERENCE : ";
                stValeurContrat = "CONTRACT VALUE";
            }

            // Every page call starts at y = 155. Progress between pages lives only in compteur and
            // idLigneTransac.
            int y = 155;

            // Force le contenu à s'aligner à droite
            StringFormat strDroite = new StringFormat();
            strDroite.Alignment = StringAlignment.Far;
            // Force le contenu à s'aligner sur le centre
            StringFormat strCentre = new StringFormat();
            strCentre.Alignment = StringAlignment.Center;

            // On imprime autant de page que nécessaire
            while (!ev.HasMorePages)
            {
                // Once every payment row is printed, the closing totals, installer rows and unpaid
                // lines follow, in that order.
                if (compteur >= lstDtlPaiement.Count)
                {
                    // With no payment rows and no lines to list, nothing is drawn, and the single
                    // page ends blank.
                    if (compteur == 0 && lstIdLigneTransac.Count <= 0)
                        return;

                    #region Imprime Le sous-total de la facture
                    if (y >= basDePage)
                    {
                        //Page suivante
                        ev.HasMorePages = true;
                        return;
                    }
                    else
                    {
                        // With no payment rows, the totals and installer sections are skipped, and
                        // only unpaid lines print.
                        if (lstDtlPaiement.Count > 0)
                        {
                            // The totals are drawn once; compteur then counts past the list end to
                            // record the closing rows already printed.
                            if (compteur == lstDtlPaiement.Count)
                            {
                                // The closing totals describe the last row's line. The row's Cout
                                // is shown as it is, without the quantity product used by the
                                // other method.
                                DetailPaiementPoseur detail = lstDtlPaiement.Last();

                                // coût total pour la ligne
                                graph.DrawString(stCoutTotalLigne, titre, blackBrush, new Rectangle(600, y + titre.Height * 2, 140, titre.Height));
                                graph.DrawString(detail.Cout.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 2, 100, titre.Height), strDroite);

                                // paiement total pour la ligne
                                graph.DrawString(stPaiementTotalLigne, titre, blackBrush, new Rectangle(564, y + titre.Height * 3, 160, titre.Height));
                                // The payment total is filtered by line id only. Rows of any
                                // transaction sharing that line id are included.
                                decimal paiementTotalLigne = Convert.ToDecimal(lstDtlPaiement.FindAll(d => d.IdLigneTransaction == idLigneTransac).Sum(d => d.MontantPaye));
                                decimal differenceLigne = detail.Cout - paiementTotalLigne;
                                graph.DrawString(paiementTotalLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 3, 100, titre.Height), strDroite);

                                // Différence
                                graph.DrawLine(blackPen, 725, y + titre.Height * 5, 800, y + titre.Height * 5);
                                graph.DrawString(stDifferenceLigne, titre, blackBrush, new Rectangle(603, y + titre.Height * 5, 140, titre.Height));
                                graph.DrawString(differenceLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 5, 100, titre.Height), strDroite);

                                // Valeur du contrat
                                Entites.Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(detail.Reference);
                                // The transaction is found by the row's reference so that its
                                // subtotal can be shown as the contract value.
                                GetDatabase.StructTotaux totaux = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotaux(trans.IdTransaction);
                                graph.DrawString(stValeurContrat, titre, blackBrush, new Rectangle(190, y + titre.Height * 5, 270, titre.Height));
                                graph.DrawString(totaux.soustotal.ToString("C"), titre, blackBrush, new Rectangle(440, y + titre.Height * 5, 100, titre.Height), strDroite);
                                // compteur becomes Count + 1 to mark the totals as printed.
                                compteur++;

                                // The per-installer rows start two text lines lower, but each is
                                // drawn five text lines below its y.
                                y += (titre.Height * 2);
                            }
                            if (y >= basDePage)
                            {
                                //Page suivante
                                ev.HasMorePages = true;
                                return;
                            }
                            else
                            {
                                // imprimer le total par poseur
                                int[] lstIdPoseur = (from p in lstDtlPaiement.DistinctBy(d => d.IdPoseur)
                                                     select p.IdPoseur).ToArray();
                                // compteur minus Count minus 1 gives the installer rows already
                                // printed. Right after the totals it is 0.
                                foreach (int idPoseur in lstIdPoseur.Skip(compteur - lstDtlPaiement.Count - 1))
                                {
                                    Fournisseur poseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idPoseur);
                                    // Nom du poseur
                                    graph.DrawString(poseur != null ? (string.IsNullOrWhiteSpace(poseur.NomAffichage) ? poseur.Nom : poseur.NomAffichage) : string.Empty, titre, blackBrush, new Rectangle(190, y + titre.Height * 5, 270, titre.Height));
                                    // Montant payé au poseur
                                    graph.DrawString(lstDtlPaiement.FindAll(p => p.IdPoseur == idPoseur).Sum(p => p.MontantPaye).ToString("C"), titre, blackBrush, new Rectangle(440, y + titre.Height * 5, 100, titre.Height), strDroite);

                                    // On descend d'une ligne
                                    y += titre.Height;
                                    // compteur grows by one per installer row so that a later page
                                    // resumes at the next installer.
                                    compteur++;
                                    if (y >= basDePage)
                                    {
                                        ev.HasMorePages = true;
                                        // break, not return: execution goes on to the unpaid-line
                                        // loop, whose y test at once ends the page before drawing
                                        // anything.
                                        break;
                                    }
                                }
                                // This seven-line gap separates the installer totals from the
                                // unpaid lines.
                                y += (titre.Height * 7);
                            }
                        }

                        // Afficher les BE sans poseurs
                        // Lines printed on earlier pages are counted in compteur after the totals and installer rows.
                        int dejaImprime = compteur - lstDtlPaiement.Count - (lstDtlPaiement.Count > 0 ? 1 + lstDtlPaiement.DistinctBy(d => d.IdPoseur).Count() : 0);
                        // dejaImprime is the number of unpaid lines already printed: compteur
                        // minus the payment rows, the totals and the installer rows. With 5 rows
                        // and 2 installers, compteur 11 gives 11 - 5 - 3 = 3 lines to skip.
                        foreach (int id in lstIdLigneTransac)
                        {
                            // Optimiser le traitement
                            if (lstDtlPaiement.Count(c => c.IdLigneTransaction == id) > 0)
                                continue;
                            else
                            {
                                // The post-decrement skips exactly dejaImprime unpaid lines, then
                                // lets the rest print.
                                if (dejaImprime-- > 0)
                                    continue;
                                // HasMorePages is set before drawing, so the line that did not fit
                                // is the first one drawn on the next page.
                                if (y >= basDePage)
                                {
                                    //Page suivante
                                    ev.HasMorePages = true;
                                    break;
                                }
                                // Each unpaid line costs three database lookups: its detail, its
                                // transaction and that transaction's totals.
                                RENSATIX.Entites.Transaction.Detail detail = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(id);
                                Entites.Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(detail.IdTransaction, null, null, true);
                                GetDatabase.StructTotaux totaux = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotaux(trans.IdTransaction);
                                graph.DrawString(trans.Reference.ToString(), titre, blackBrush, new Rectangle(20, y, 80, titre.Height));
                                // Numéro ligne
                                graph.DrawString(detail.Ligne.ToString(), titre, blackBrush, new Rectangle(100, y, 55, titre.Height), strCentre);
                                // Descripttion du produit
                                graph.DrawString(detail.Description, titre, blackBrush, new Rectangle(190, y, 270, titre.Height));

                                graph.DrawString(stCoutTotalLigne, titre, blackBrush, new Rectangle(600, y + titre.Height * 2, 140, titre.Height));
                                // A missing cost prints as zero.
                                graph.DrawString((detail.Cout.HasValue ? detail.Cout.Value : decimal.Zero).ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 2, 100, titre.Height), strDroite);

                                // paiement total pour la ligne
                                graph.DrawString(stPaiementTotalLigne, titre, blackBrush, new Rectangle(564, y + titre.Height * 3, 160, titre.Height));
                                // These lines have no payments, so the payment is zero and the
                                // difference equals the cost.
                                decimal paiementTotalLigne = 0M;
                                decimal differenceLigne = (detail.Cout.HasValue ? detail.Cout.Value : decimal.Zero) - paiementTotalLigne;
                                graph.DrawString(paiementTotalLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 3, 100, titre.Height), strDroite);

                                // Différence                        
                                graph.DrawLine(blackPen, 725, y + titre.Height * 5, 800, y + titre.Height * 5);
                                graph.DrawString(stDifferenceLigne, titre, blackBrush, new Rectangle(603, y + titre.Height * 5, 140, titre.Height));
                                graph.DrawString(differenceLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 5, 100, titre.Height), strDroite);

                                graph.DrawString(stValeurContrat, titre, blackBrush, new Rectangle(190, y + titre.Height * 5, 270, titre.Height));
                                graph.DrawString(totaux.soustotal.ToString("C"), titre, blackBrush, new Rectangle(440, y + titre.Height * 5, 100, titre.Height), strDroite);
                                // An unpaid line uses seven text lines in all: the header and then
                                // the totals below it.
                                y += (titre.Height * 7);
                                // Each unpaid line printed adds one to compteur, which feeds the
                                // dejaImprime count on a later page.
                                compteur++;
                            }
                        }
                        // Returning without HasMorePages set makes this the final page.
                        return;
                    }
                    #endregion
                }
                else
                {
                    // Rows are handled one at a time here. Each call draws at most one installer
                    // row plus any header or totals that come before it.
                    DetailPaiementPoseur dtl = lstDtlPaiement[compteur];
                    // A change of line id closes the previous line with its totals before the new
                    // header is drawn.
                    if (compteur > 0 && idLigneTransac != dtl.IdLigneTransaction)
                    {
                        #region Imprime Les totaux de la facture
                        // The totals block is drawn only if all seven text lines fit. Otherwise
                        // the page ends with nothing drawn for this row.
                        if (y + titre.Height * 7 >= basDePage)
                        {
                            //Page suivante
                            ev.HasMorePages = true;
                            return;
                        }
                        else
                        {
                            // The cost comes from the first row of the previous line, since every
                            // row of a line carries that line's Cout.
                            DetailPaiementPoseur detail = lstDtlPaiement.Find(d => d.IdLigneTransaction == idLigneTransac);

                            // coût total pour la ligne                        
                            graph.DrawString(stCoutTotalLigne, titre, blackBrush, new Rectangle(600, y + titre.Height * 2, 140, titre.Height));
                            graph.DrawString(detail.Cout.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 2, 100, titre.Height), strDroite);

                            // paiement total pour la ligne
                            graph.DrawString(stPaiementTotalLigne, titre, blackBrush, new Rectangle(564, y + titre.Height * 3, 160, titre.Height));
                            decimal paiementTotalLigne = Convert.ToDecimal(lstDtlPaiement.FindAll(d => d.IdLigneTransaction == idLigneTransac).Sum(d => d.MontantPaye));
                            decimal differenceLigne = detail.Cout - paiementTotalLigne;
                            graph.DrawString(paiementTotalLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 3, 100, titre.Height), strDroite);

                            // Différence                        
                            graph.DrawLine(blackPen, 725, y + titre.Height * 5, 800, y + titre.Height * 5);
                            graph.DrawString(stDifferenceLigne, titre, blackBrush, new Rectangle(603, y + titre.Height * 5, 140, titre.Height));
                            graph.DrawString(differenceLigne.ToString("C"), titre, blackBrush, new RectangleF(700, y + titre.Height * 5, 100, titre.Height), strDroite);

                            // idLigneTransac still holds the previous line at this point, so a
                            // page break here leaves the line-change test true when the next page
                            // starts.
                            y += (titre.Height * 7);
                            if (y >= basDePage)
                            {
                                //Page suivante
                                ev.HasMorePages = true;
                                return;
                            }
                            else
                            {
                                // The line id is recorded before the overflow test, so a page that
                                // breaks after this header resumes directly with the installer
                                // row.
                                idLigneTransac = dtl.IdLigneTransaction;
                                // Référence de la facture
                                graph.DrawString(dtl.Reference.ToString(), titre, blackBrush, new Rectangle(20, y, 80, titre.Height));
                                // Numéro ligne
                                graph.DrawString(dtl.Ligne.ToString(), titre, blackBrush, new Rectangle(100, y, 55, titre.Height), strCentre);
                                // Descripttion du produit
                                graph.DrawString(dtl.Description, titre, blackBrush, new Rectangle(190, y, 270, titre.Height));
                                // On ajuste la position pour écrire les poseurs
                                y += (titre.Height * 2);
                                // Two text lines below the header is where the installer row is
                                // drawn.
                                if (y >= basDePage)
                                {
                                    //Page suivante
                                    ev.HasMorePages = true;
                                    return;
                                }
                            }
                        }
                        #endregion
                    }

                    else if (compteur == 0)
                    {
                        // Optimiser les accès
                        idLigneTransac = dtl.IdLigneTransaction;

                        // Référence de la facture
                        graph.DrawString(dtl.Reference.ToString(), titre, blackBrush, new Rectangle(20, y, 80, titre.Height));
                        // Numéro ligne
                        graph.DrawString(dtl.Ligne.ToString(), titre, blackBrush, new Rectangle(100, y, 55, titre.Height), strCentre);
                        // Descripttion du produit
                        graph.DrawString(dtl.Description, titre, blackBrush, new Rectangle(190, y, 270, titre.Height));

                        // On ajuste la position pour écrire les poseurs
                        y += (titre.Height * 2);
                    }
                    #region Imprime la poseur
                    // Poseur avec son numéro de référence et son nom et son numéro RBQ
                    string stPoseur = string.Format("{0}\nNO. RBQ : {1}", dtl.Poseur, dtl.RBQ);

                    // Installer name and RBQ number come from the row itself, on two lines inside
                    // a box three text lines tall.
                    graph.DrawString(stPoseur, titre, blackBrush, new Rectangle(190, y, 270, titre.Height * 3));
                    // Numéro de facture du poeur
                    graph.DrawString(dtl.FacturePoseur, titre, blackBrush, new Rectangle(465, y, 125, titre.Height));

                    // Date de facture du poeur
                    graph.DrawString(dtl.DateFacturePoseur.ToShortDateString().ToUpper(), titre, blackBrush, new Rectangle(595, y, 140, titre.Height));
                    // Montant payé au poeur
                    graph.DrawString(dtl.MontantPaye.ToString("C"), titre, blackBrush, new Rectangle(700, y, 100, titre.Height), strDroite);

                    // On descend d'une ligne
                    y += (titre.Height * 4);
                    #endregion

                    // Prochain détail
                    compteur++;

                    // A new page is asked for only while rows remain. When the last row overflows,
                    // the closing section's own y test ends the page.
                    if (y >= basDePage && compteur < lstDtlPaiement.Count)
                        ev.HasMorePages = true;
                }
            }
        }
        #endregion

    }
}
