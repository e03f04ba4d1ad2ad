/*
 * Handles three menu actions on the transaction form's detail grid: removing the priority from
 * selected lines, deleting selected lines, and updating the purchase surcharge with current rates.
 * It also handles the form's disposal. Each action first checks the grid selection or the
 * transaction type and asks for a Yes/No confirmation. It then opens its own Connexion and passes
 * its single MySqlCommand to every database helper it calls. Selected cells are mapped to rows
 * through RowIndex into lstDetail, and a set row is expanded into its member rows from
 * lstLignesEnsembleDetail. The priority and surcharge actions always reload the grid with
 * RemplirTblDetail2; deletion reloads it only when a deleted line asked for recalculation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENSATIX
{
    /// <summary>
    /// Cette classe permet de géré les manipulations de la transaction
    /// </summary>
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region QitmDetailFourni

        #region QitmSupprimerPriorite_MenuItemActivated(object sender, QMenuEventArgs e)

        /// <summary>
        /// Removes the priority from each selected detail line and expands a selected set row into
        /// its detail members, then reloads the grid on the same open command.
        /// </summary>
        private void qitmSupprimerPriorite_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // With nothing selected, a warning is shown in the interface language and the method
            // stops before any database work.
            if (dgvDetail.SelectedCells.Count == 0)
            {
                string strMessage = "Veuillez sélectionner les lignes à supprimer la priorité";
                if (Langue.IsAnglais()) strMessage = "Please select the items to remove the priority";
                MessageBox.Show(strMessage, "Attention");
                return;
            }

            // autoriserModif stays true unless the logged-in user is the seller, or is a member of
            // the seller's team when the seller is a team; only other users must pass the
            // ignorer_reserve authorization below.
            bool autoriserModif = true;
            Entites.Usager usagerVendeur = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transactionEnCours.IdUsagerVendeur, null, null, true);
            // For a team seller, the loop walks the team's member list and stops at the first
            // member whose IdVendeur matches the logged-in user.
            if (usagerVendeur.EstEquipe)
            {
                foreach (Entites.Equipe equipe in Entites.Equipe.getListeDesmembres(usagerVendeur.Id))
                {
                    if (equipe.IdVendeur == Auth.Usager.Id)
                    {
                        autoriserModif = false;
                        break;
                    }
                }
            }
            else if (Auth.Usager.Id == transactionEnCours.IdUsagerVendeur) autoriserModif = false;

            //Verifie les rôles pour voir si l'usager dispose des droits pour supprimer la réserve
            if (autoriserModif)
            {
                // When Autoriser returns false, the action ends before the confirmation and before
                // any change.
                if (!frmAutorisation.Autoriser("ignorer_reserve", "")) return;
            }

            string strTexte = "Désirez-vous supprimer la priorité des ligne(s) sélectionné(es)?";
            if (Langue.IsAnglais()) strTexte = "Do you want to remove the priority of the selected line(s)?";
            // Answering No leaves everything unchanged.
            if (MessageBox.Show(strTexte, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }

            Cursor = Cursors.AppStarting;
            // A single connection is opened here, and its command is shared by every
            // SupprimerPrioriteLigne call and by the final reload before it is closed at the end.
            Connexion myConnection = new Connexion(true);
            myConnection.MySqlCommande.Connection.Open();
            MySqlConnector.MySqlCommand sqlCMD = myConnection.MySqlCommande;

            // Holds the ids of sets already expanded in this loop, so that their member rows met
            // later are skipped.
            List<int> lstIdTransactionEnsemble = new List<int>();

            // SelectedCells has one entry per selected cell, so a row with several selected cells
            // is visited once per cell.
            foreach (DataGridViewCell dgvCell in dgvDetail.SelectedCells)
            {
                // Only detail and set rows are handled; any other line type is ignored.
                if (lstDetail[dgvCell.RowIndex].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.detail &&
                    lstDetail[dgvCell.RowIndex].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.ensemble)
                {
                    continue;
                }

                Entites.Transaction.Detail dtl = lstDetail[dgvCell.RowIndex];
                if (dtl.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail)
                {
                    // A member is skipped only if its set row came earlier in SelectedCells order;
                    // a member reached before its set is processed on its own and then again
                    // through the set.
                    if (dtl.IdTransactionEnsemble > 0 && lstIdTransactionEnsemble.Contains(dtl.IdTransactionEnsemble.Value))
                    {
                        continue;
                    }

                    SupprimerPrioriteLigne(sqlCMD, dtl);
                }
                else if (dtl.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble)
                {
                    // A set row is expected to carry its IdTransactionEnsemble; recording it here
                    // lets member rows met later be skipped.
                    lstIdTransactionEnsemble.Add(dtl.IdTransactionEnsemble.Value);

                    // Members are looked up in lstLignesEnsembleDetail rather than lstDetail,
                    // matching both the set id and the detail line type.
                    foreach (Entites.Transaction.Detail dt in lstLignesEnsembleDetail.FindAll(dt => dt.IdTransactionEnsemble == dtl.IdTransactionEnsemble && dt.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail))
                    {
                        SupprimerPrioriteLigne(sqlCMD, dt);
                    }
                }
            }

            // The cursor is reset before the reload, which still runs on the open command.
            this.Cursor = Cursors.Default;

            // Parameters are read through the open command and passed to RemplirTblDetail2 to
            // rebuild the grid.
            Entites.Parametre param = new Entites.Parametre(sqlCMD, null, null, true);
            RemplirTblDetail2(sqlCMD, param, true);

            myConnection.MySqlCommande.Connection.Close();
            myConnection.Dispose();
        }

        #endregion

        #region qitmSupprimerLignesDetail_MenuItemActivated(object sender, QMenuEventArgs e)

        /// <summary>
        /// Deletes the selected lines through SupprimerLigneDetail, which reports back through ref
        /// arguments: a failure flag, a need to recalculate, a switch to invoice display, a request
        /// to check full invoicing, and a message text. After the loop, these values decide the
        /// grid reload, the conversion of a bonDeVente into an invoice, the surcharge and
        /// profitability recalculation, and which messages are shown.
        /// </summary>
        private void qitmSupprimerLignesDetail_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (dgvDetail.SelectedCells.Count == 0)
            {
                string strMessage = "Veuillez sélectionner les lignes à supprimer";
                if (Langue.IsAnglais()) strMessage = "Please select the items to delete";
                MessageBox.Show(strMessage, "Attention");
                return;
            }

            string strTexte = "Désirez-vous supprimer les lignes sélectionnées?";
            if (Langue.IsAnglais()) strTexte = "Do you want to remove the selected items?";
            if (MessageBox.Show(strTexte, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }

            Cursor = Cursors.AppStarting;
            Connexion myConnection = new Connexion(true);
            myConnection.MySqlCommande.Connection.Open();
            MySqlConnector.MySqlCommand sqlCMD = myConnection.MySqlCommande;
            // This GetDatabase2 instance serves the invoicing, client registration and
            // notification queries that run after the loop.
            Entites.GetDatabase2 getDB2 = new Entites.GetDatabase2();

            //Booleen pour l'affichage du msg à la fin
            bool msgErreur = false;
            bool bolRecalcul = false; //Pour le changement de statut => recalcul
            // Set when the form must switch to invoice display at the end.
            bool bolChangerJob = false;
            // Set by SupprimerLigneDetail; it triggers the check of whether the bonDeVente is now
            // fully invoiced.
            bool bolRecalculerFact = false;
            string strMessageMisJour = string.Empty;

            // List pour garder en mémoire les ensembles qu'on supprime
            List<int> lstIdTransactionEnsemble = new List<int>();
            // Records the row indexes already handled, because SelectedCells has one entry per
            // cell and a row with several selected cells would otherwise be processed more than
            // once.
            List<int> lstRowIndexTraite = new List<int>();

            // Set ids are gathered before the main loop so that member rows are skipped whatever
            // the selection order. When IdEntiteImporte is set, the list stays empty, because set
            // rows are then left undeleted anyway.
            if (!(transactionEnCours.IdEntiteImporte > 0))
            {
                foreach (DataGridViewCell dgvCellEns in dgvDetail.SelectedCells)
                {
                    Entites.Transaction.Detail dtlEns = lstDetail[dgvCellEns.RowIndex];
                    if (dtlEns.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) lstIdTransactionEnsemble.Add(dtlEns.IdTransactionEnsemble.Value);
                }
            }

            foreach (DataGridViewCell dgvCell in dgvDetail.SelectedCells)
            {
                if (lstRowIndexTraite.Contains(dgvCell.RowIndex))
                {
                    continue;
                }
                lstRowIndexTraite.Add(dgvCell.RowIndex);

                if (lstDetail[dgvCell.RowIndex].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.detail &&
                    lstDetail[dgvCell.RowIndex].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.ensemble)
                {
                    continue;
                }

                Entites.Transaction.Detail dtl = lstDetail[dgvCell.RowIndex];

                //Si on a déjà importé de matrix pour les numéro de série, les lignes ne sont plus supprimable
                if ((transactionEnCours.IdEntiteImporte > 0 && (dtl.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble ||
                    Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailFournisseur(sqlCMD, dtl.IdLigneTransaction) != null)))
                {
                    // On an imported transaction, set rows and detail rows for which
                    // GetDetailFournisseur returns a line are left in place without setting
                    // msgErreur.
                    continue;
                }

                if (dtl.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail)
                {
                    // A member row whose set row is also selected is skipped here, since the set
                    // row handles all of its members.
                    if (dtl.IdTransactionEnsemble > 0 && lstIdTransactionEnsemble.Contains(dtl.IdTransactionEnsemble.Value))
                    {
                        continue;
                    }

                    // Through the ref arguments, every deleted line adds to the shared flags and
                    // message, which are only read after the loop.
                    SupprimerLigneDetail(sqlCMD, dtl, ref msgErreur, ref bolRecalcul, ref bolChangerJob, ref bolRecalculerFact, ref strMessageMisJour);
                }
                else if (dtl.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble)
                {
                    // The set's id was already recorded before the loop, so its member rows,
                    // selected before or after it, are skipped by the check above instead of
                    // being deleted twice.
                    foreach (Entites.Transaction.Detail dt in lstLignesEnsembleDetail.FindAll(dt => dt.IdTransactionEnsemble == dtl.IdTransactionEnsemble && dt.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail))
                    {
                        SupprimerLigneDetail(sqlCMD, dt, ref msgErreur, ref bolRecalcul, ref bolChangerJob, ref bolRecalculerFact, ref strMessageMisJour);
                    }
                }
            }

            // Parameters are loaded even when no reload happens, because DebloquerChamps also uses
            // them further down.
            Entites.Parametre param = new Entites.Parametre(sqlCMD, null, null, true);
            if (bolRecalcul)
            {
                // The grid is reloaded only when at least one deletion asked for recalculation.
                RemplirTblDetail2(sqlCMD, param, true);
            }

            string strMessageMisJour2 = string.Empty;
            // Conversion to an invoice needs all four conditions: a deletion requested it, the
            // transaction is a bonDeVente, lstDetail (reloaded above only when bolRecalcul is set)
            // still has lines, and EstFactureEnEntier returns true.
            if (bolRecalculerFact && transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente && lstDetail.Count > 0 && getDB2.GetFacturation.EstFactureEnEntier(sqlCMD, transactionEnCours.IdTransaction))
            {
                transactionEnCours.UpdateTypeTransaction(sqlCMD, Entites.Transaction.TypeDeTransaction.facture);
                // The latest invoice of the transaction supplies the number and id used for the
                // totals, the client registration and the return line below. When it is null,
                // those steps are skipped.
                Entites.Transaction.Facture infoNoFacture = getDB2.GetFacturation.GetDerniereFactureParIdTransaction(sqlCMD, transactionEnCours.IdTransaction);
                if (infoNoFacture != null)
                {
                    Entites.GetDatabase.StructTotaux totaux = getDB2.GetFacturation.GetTotauxPourFacture(myConnection.MySqlCommande, infoNoFacture.Numero); //Prend les totaux et le no de facture
                    Comptabilite.Client.InscriptionClient inscriptionClient = getDB2.GetInscriptionClient.GetInscriptionParIdFacture(myConnection.MySqlCommande, infoNoFacture.IdFacture);
                    // The amount passed is the invoice subtotal plus both taxes; the returned text
                    // is shown after the failure notice.
                    strMessageMisJour2 = Comptabilite.MethodesComptabilite.EpurerDepotMobile(myConnection.MySqlCommande, transactionEnCours, infoNoFacture, null, true, totaux.soustotal + totaux.taxe1 + totaux.taxe2, inscriptionClient, Langue.IsAnglais(), true);
                }

                // Enregistre le suivi (facturée et/ ou pret à facturée)
                Entites.SuiviTransaction.Entete suiviEntete = new Entites.SuiviTransaction.Entete(sqlCMD, DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.facture, transactionEnCours.IdSuccursale);
                // A tracking entry with the facture action is written for the transaction whether
                // or not an invoice was found.
                suiviEntete.Insert2(myConnection.MySqlCommande);

                CompleteNoteSysteme(myConnection.MySqlCommande); //Complète la note système dont on a besoin de l'idfacture
                // Deliveries are marked as shipped only when the
                // StatutExpedieLorsqueDossierFacture parameter is on.
                if (Entites.Singleton.GetInstance.Parametre.StatutExpedieLorsqueDossierFacture) Entites.Livraisons.UpdateStatutExpedieParTransac(sqlCMD, transactionEnCours.IdTransaction, Entites.Singleton.GetInstance.NonGestionInventaire);
                // On supprime les notifications d'origine
                getDB2.GetNotification.SupprimerNotifParRefEtType(myConnection.MySqlCommande, transactionEnCours.Reference.ToString(), Entites.Notification.TypeNotification.dossierPretAFacturer);

                // This step runs only when a return adjustment product is configured and return
                // codes are not shown on the transaction.
                if (Entites.Singleton.GetInstance.Parametre.IdProduitAjustementRetourMarchandise > 0 && !Entites.Singleton.GetInstance.Parametre.AfficherCodeRetourTransaction)
                {
                    // Ajouter le retour de marchandise en haut de la liste lors d'un recalcul du bon de vente
                    Entites.Transaction.Detail dtlRetournePRom = getDB2.GetFacturation.GetDetailParIdProduitEtTransac(sqlCMD, Entites.Singleton.GetInstance.Parametre.IdProduitAjustementRetourMarchandise, transactionEnCours.IdTransaction);
                    // The return line is attached to the invoice only if both exist and the line
                    // has no invoice yet (IdFacture null or 0), so an already invoiced line is
                    // left alone.
                    if (infoNoFacture != null && dtlRetournePRom != null && (dtlRetournePRom.IdFacture == null || dtlRetournePRom.IdFacture == 0))
                    {
                        dtlRetournePRom.UpdateFacture2(sqlCMD, infoNoFacture.IdFacture);

                        // Enregistre le suivi
                        Entites.SuiviTransaction.Detail suiviDetail = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlRetournePRom.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.facture,
                            transactionEnCours.IdSuccursale, dtlRetournePRom.IdTransaction, dtlRetournePRom, getDB2.GetFacturation.GetPrioriteParIdLigneTransac(sqlCMD, dtlRetournePRom.IdLigneTransaction),
                            Entites.Singleton.GetInstance.Parametre.LocRetourBloque, Entites.Singleton.GetInstance.LstCategories2, Entites.Singleton.GetInstance.LstStatutInstallation,
                            Langue.IsAnglais(), Entites.Singleton.GetInstance.Parametre, sqlCMD);
                        // The tracking entry records the invoicing of the return line, together
                        // with its current priority.
                        suiviDetail.Insert2(sqlCMD);
                    }
                }

                // Forces the switch to invoice display after these updates, even if no deletion
                // asked for it.
                bolChangerJob = true;
            }

            if (bolRecalcul) // le sys calcul pour quand même prévoir un moment pour que les pages hydro et gaz se recalculent au besoin
            {
                // Runs on the same command after any invoice conversion above, so the surcharge
                // reflects the remaining lines.
                Methodes.CalculerSurchargeAchat(sqlCMD, transactionEnCours.IdTransaction, transactionEnCours, Auth.Usager.Id, Entites.Singleton.GetInstance.LstCategories2, Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais());
            }
            //Sauf pour la soumission parce que ça lui fait pas dû tort d'être plus vite, à 
            //l'inverse au contraire.
            //Recalcul uniquement si au moins 1 ligne a été effacée
            if (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission && bolRecalcul) Methodes.EnregistrerProfitabilite2(sqlCMD, transactionEnCours.IdTransaction);

            this.Cursor = Cursors.Default;

            if (bolChangerJob)
            {
                // The form's current type follows the conversion; then the invoice view, the field
                // state and the invoice combo are refreshed in that order, using the parameters
                // loaded earlier.
                typeEnCours = Entites.Transaction.TypeDeTransaction.facture;
                AfficherFacture();
                DebloquerChamps(param);
                ChargerCmbFacture();
            }

            // Messages are shown only after all database work, in this order: the failure notice,
            // the text from EpurerDepotMobile, then the text built during deletions.
            if (msgErreur)
            {
                string strMessage = "Certaines lignes sélectionnées n'ont pas pu être supprimées";
                if (Langue.IsAnglais()) strMessage = "Some selected items cannot be deleted";
                MessageBox.Show(strMessage, "Attention");
            }
            if(!string.IsNullOrWhiteSpace(strMessageMisJour2))
            {
                MessageBox.Show(strMessageMisJour2, "Attention");
            }
            if (!string.IsNullOrWhiteSpace(strMessageMisJour))
            {
                MessageBox.Show(strMessageMisJour, "Attention");
            }

            // The connection is closed only here, after every message box has been dismissed.
            myConnection.MySqlCommande.Connection.Close();
            myConnection.Dispose();
        }

        #endregion

        #region qitmRecalculerSurchargeAchat_MenuItemActivated(object sender, QMenuEventArgs e)

        /// <summary>
        /// Replaces the surcharge rates stored on the transaction with today's rates, recalculates
        /// the purchase surcharge and reloads the grid. It is allowed only for soumission,
        /// bonDeVente and factureDirecte transactions, whatever the line statuses.
        /// </summary>
        private void qitmRecalculerSurchargeAchat_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // With no transaction loaded, there is nothing to recalculate.
            if (transactionEnCours == null) return;

            //Permet de recalculer la surcharge même si le statut de la ligne est réclamé ect..
            if (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission && transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.bonDeVente &&
                transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.factureDirecte)
            {
                return; //Sortie
            }

            string strTexte = "Le système va mettre à jour le frais de la surcharge avec les taux de surcharge en date du jour, cette action est irréversible.";
            strTexte += Environment.NewLine + Environment.NewLine + "Désirez-vous continuer?";
            if (Langue.IsAnglais())
            {
                strTexte = "The system will update the surcharge fees using today's surcharge rates. This action cannot be undone.";
                strTexte += Environment.NewLine + Environment.NewLine + "Would you like to continue";
            }
            if (MessageBox.Show(strTexte, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }

            this.Cursor = Cursors.AppStarting;
            Connexion myConnection = new Connexion(true);
            myConnection.MySqlCommande.Connection.Open();
            Entites.Parametre param = new Entites.Parametre(myConnection.MySqlCommande, null, null, true);
            // The rates must be updated before CalculerSurchargeAchat so that the recalculation
            // uses the new rates.
            Methodes.MiseAJourTauxSurchargeSurTransaction(myConnection.MySqlCommande, param, transactionEnCours.IdTransaction);
            Methodes.CalculerSurchargeAchat(myConnection.MySqlCommande, transactionEnCours.IdTransaction, transactionEnCours, Auth.Usager.Id, Entites.Singleton.GetInstance.LstCategories2,
                Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais());
            // The grid is rebuilt on the same command so that it shows the new surcharge amounts.
            RemplirTblDetail2(myConnection.MySqlCommande, param, true);

            this.Cursor = Cursors.Default;
            myConnection.MySqlCommande.Connection.Close();
            myConnection.Dispose();
        }

        #endregion

        #endregion

        /// <summary>
        /// Releases the components container when disposing and it exists, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
