/*
 * Turns the selected lines of the current transaction into preparation slips, from either a normal
 * delivery menu item or an immediate warehouse pickup, and also opens a transaction's schedule
 * list and starts a merchandise return. Both preparation handlers follow the same sequence. They
 * collect the lines to deliver, check authorization and client credit, expand work orders into
 * per-installation rows, sort the rows, and then choose delivery locations and build the slip. One
 * MySQL connection is opened per run and passed to every database call, and each exit path closes
 * and disposes it. The form-level fields lstBonDeTravail and IgnorerLivraisonAutomatique are
 * shared between runs and cleared once a run has finished with them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Microsoft.Win32;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using Qios.DevSuite.Components.Ribbon;
using Svg;
using System.Net.Http;
using MailKit.Net.Imap;
using MailKit;
using MimeKit;
using MailKit.Search;
using System.Windows.Forms.DataVisualization.Charting;
using RENSATIX.VirtualMode;
using MySqlConnector;
using Newtonsoft.Json;
using Microsoft.Identity.Client;
using DevExpress.XtraEditors;
using ControlesRensatix;
using Interfaces;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        #region Component Designer générés
        /// <summary>
        /// Delivery menu handler. It either builds the preparation slip automatically, when
        /// EasyPost is active and the one-shot IgnorerLivraisonAutomatique flag is off, or lets the
        /// user pick a delivery type and fill in the slip through dialogs.
        /// </summary>
        private void qitmLivrer_MenuItemActivated(object Sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Receives the text of the lines GetLstALivrerEnCours could not include. The automatic
            // path later appends to it lines whose location could not be chosen, so one warning
            // lists both kinds.
            string lignesignores;
            // A line still being typed is reset first so it does not end up among the lines to
            // deliver.
            if (detailEnCours != null)
                ReinitialiserNouvelleLigne(string.Empty, true);
           
            // The transaction header must be saved before any slip is created for it; if saving
            // fails nothing else runs.
            if (!EnregistrerEnteteTransaction())
                return;
            // Commits a pending grid edit so the value being typed is part of the details gathered
            // below.
            if (dgvDetail.IsCurrentCellDirty)
                dgvDetail.EndEdit();
            if (!VerifierDepotMinimalFabricationExpedition(false))
                return;
            Connexion maCo = new Connexion(true);
            maCo.MySqlCommande.Connection.Open();
            List<VirtualMode.VmLivraison> lstTransDetaille = new List<VirtualMode.VmLivraison>();
            // Fills lstTransDetaille by ref with the rows to prepare and returns the description
            // of skipped lines.
            lignesignores = GetLstALivrerEnCours(ref lstTransDetaille);
            
            if (lstTransDetaille.Count > 0)
            {
                // Preparing requires the FactureBonDeLivraison permission. Refusal returns before
                // any data is written.
                if (!frmAutorisation.Autoriser("FactureBonDeLivraison", ""))
                {
                    maCo.MySqlCommande.Connection.Close();
                    maCo.Dispose();
                    return;
                }
                Parametre param = new Parametre(maCo.MySqlCommande, null);
                // Credit is checked only when the parameter is not set to aucune, and only for a
                // client whose credit record exists and is not unlimited.
                if (param.VerificationDuCredit != Parametre.VerificationCredit.aucune)
                {
                    Client clt = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(maCo.MySqlCommande, transactionEnCours.IdClient);

                    int autorisePar = 0;

                    Credit cred = Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == clt.IdCredit);

                    if (cred != null && cred.TypeDeCredit != Credit.Type.illimite)
                    {
                        // Totals the value being prepared. Each unit price is discounted and
                        // rounded to cents before it is multiplied by the quantity, and each line
                        // is rounded again. Example: price 9.99 with escompte 0.15 gives 9.99 −
                        // 1.4985 = 8.4915, which rounds to 8.49; a quantity of 3 gives 25.47. A
                        // null QteALiv counts as 0.
                        decimal totalPreparation = lstTransDetaille.Sum(dd =>
                        
                        {
                            var qte = dd.QteALiv.HasValue? dd.QteALiv.Value: 0;
                            var price= dd.Prix;
                            var escompte = dd.Escompte;
                            return Math.Round(qte * Math.Round(price - (price * escompte), 2, MidpointRounding.AwayFromZero),2, MidpointRounding.AwayFromZero);
                        }
                        
                        );

                        frmAutoriserCredit frmCredit = new frmAutoriserCredit(maCo.MySqlCommande, clt, transactionEnCours.IdTransaction,
                            totalPreparation, Langue.IsAnglais() ? "Total to prepare" : "Total à préparer", true);
                        // The credit form may already be disposed after construction, in which
                        // case no dialog is shown and its Action and AutorisePar are read as they
                        // stand.
                        if (!frmCredit.IsDisposed)
                            frmCredit.ShowDialog();

                        if (frmCredit.Action == frmAutoriserCredit.ActionPosee.annule)
                        {
                            maCo.MySqlCommande.Connection.Close();
                            maCo.Dispose();
                            return;
                        }
                        autorisePar = frmCredit.AutorisePar;

                        // When someone approved going over the credit, the approval is written to
                        // the transaction's tracking with the current branch.
                        if (autorisePar > 0)
                        {
                            Entites.SuiviTransaction.Entete suiviTransacE = new SuiviTransaction.Entete(maCo.MySqlCommande,
                                DateTime.Now, transactionEnCours.IdTransaction, autorisePar, SuiviTransaction.ActionPosee.autorisePar, Auth.IdSuccursale);
                            suiviTransacE.Insert2(maCo.MySqlCommande);
                        }

                    }
                }

                // Transaction lines that have work orders are replaced by a header row plus one
                // row per work order, so each installation or control is prepared separately.
                if (lstBonDeTravail != null && lstBonDeTravail.Count > 0)
                {

                    var lstBonTravByDetail = lstBonDeTravail.GroupBy(d => d.IdLigneTransaction);

                    foreach (var bonTravByDetail in lstBonTravByDetail)
                    {
                        // The header is rebuilt from the stored transaction line, not from the row
                        // GetLstALivrerEnCours produced. Its ordered quantity is zeroed and it is
                        // marked as broken down by installation.
                        Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(maCo.MySqlCommande, bonTravByDetail.Key);
                        VmLivraison transRowVdetailsInst = dtlTransac.ToVmLivraison();
                        transRowVdetailsInst.QteComm = 0;
                        transRowVdetailsInst.LivraisonVentile = VirtualMode.VmLivraison.Detaille.installationDetaille;
                        // Removing the collected row before adding the header keeps a single entry
                        // per transaction line.
                        lstTransDetaille.RemoveAll(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction);
                        lstTransDetaille.Add(transRowVdetailsInst);


                        List<Transaction.BonDeTravail> lstBon = bonTravByDetail.ToList();

                        foreach (Transaction.BonDeTravail bon in lstBon)
                        {
                            // The quantity still to prepare is the work-order quantity minus what
                            // was already delivered, looked up by installation detail when one is
                            // set and by control otherwise. Example: 10 ordered and 4 delivered
                            // gives 6.
                            decimal qteAPreparer = 0;
                            if (bon.IdDetailInstallation > 0)
                                qteAPreparer = bon.Quantite - Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParInsDetaille(maCo.MySqlCommande, bon.IdDetailInstallation);
                            else
                                qteAPreparer = bon.Quantite - Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParControleIns(maCo.MySqlCommande, bon.IdDetailControle);




                            // Each work-order row takes the installation detail id when positive
                            // and otherwise the control id. It inherits the parent line number so
                            // that sorting places it next to its header.
                            lstTransDetaille.Add(new VirtualMode.VmLivraison(bon.IdDetailInstallation>0? bon.IdDetailInstallation: bon.IdDetailControle, -1,
                            dtlTransac.Ligne.ToString(), bon.Produit, bon.Description, String.Empty, bon.Quantite, bon.QteALivrer, qteAPreparer, String.Empty, String.Empty, bon.DetailCoupe, new DateTime(1, 1, 1),
                            0, VirtualMode.VmLivraison.TypeLigne.detail, bon.Pieces, 0, bon.UM, bon.IdDetailInstallation > 0 ? VirtualMode.VmLivraison.Detaille.installationDetaille : VirtualMode.VmLivraison.Detaille.aucuneVentilation));
                        }
                    }
                }


                try
                {
                    // Rows sort by numeric line number, then by line id, then by row type, so a
                    // header precedes its detail rows. If any line number is not numeric, the
                    // FormatException leaves the list in its collected order.
                    lstTransDetaille = lstTransDetaille.OrderBy(dtl => Convert.ToInt32(dtl.LigneTransaction)).ThenBy(dt => dt.IdLigneTransaction)
                  .ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList(); //Le bon ordre des détails
                }
                catch (FormatException)
                {
                }
                // Automatic path: locations are chosen by code, and rows that cannot be served are
                // reported and dropped.
                if (Singleton.GetInstance.GetEasyPostActif && !IgnorerLivraisonAutomatique)
                {
                    Cursor = Cursors.AppStarting;
                    SelectionAutomatiqueDesLocalisations(maCo.MySqlCommande, ref lstTransDetaille, Livraisons.TypeLivraison.livraison);
                    // Each unservable row adds a line such as "L3 : product - description" to the
                    // warning text.
                    lstTransDetaille.FindAll(vm => vm.ImpossibleALivrer).ForEach(vm => lignesignores += "L" + vm.Ligne + " : " + vm.Produit + " - " + vm.Description + Environment.NewLine);

                    lstTransDetaille.RemoveAll(vm => vm.ImpossibleALivrer);
                    // The warning is asked only when something was skipped and something is still
                    // left to prepare; an empty list is handled just below instead.
                    if (!String.IsNullOrWhiteSpace(lignesignores) && lstTransDetaille.Count > 0)
                    {
                        string message = (Langue.IsAnglais() ? "The following items cannot be prepared. Would you like to continue? " : "Les produits suivants ne peuvent pas être préparés. Désirez-vous continuer?") + Environment.NewLine + Environment.NewLine + lignesignores;
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            // Declining clears the Livrer flag on every transaction line, so the
                            // selection is not kept for a later attempt.
                            lstDetail.ForEach(d => d.Livrer = false);
                            maCo.MySqlCommande.Connection.Close();
                            maCo.Dispose();
                            return;
                        }
                    }
                    // Location selection can remove every row, so emptiness is checked again after
                    // it.
                    if (!(lstTransDetaille.Count > 0))
                    {
                        string texte = "Aucune ligne de détail ne peut être préparée";
                        if (Langue.IsAnglais())
                            texte = "No item can be prepared";
                        MessageBox.Show(texte);
                        maCo.MySqlCommande.Connection.Close();
                        maCo.Dispose();
                        ChangerTitreSurSelectionLivraison();
                        return;
                    }
                    CreerBonDePreparationAutomatiquement(maCo.MySqlCommande, lstTransDetaille, Livraisons.TypeLivraison.livraison);
                    Cursor = Cursors.Default;
                }
                else
                {
                    // The flag affects one run only and is reset as soon as the manual path is
                    // taken.
                    IgnorerLivraisonAutomatique = false;

                    if (!String.IsNullOrWhiteSpace(lignesignores) && lstTransDetaille.Count > 0)
                    {
                        string message = (Langue.IsAnglais() ? "The following items cannot be prepared. Would you like to continue? " : "Les produits suivants ne peuvent pas être préparés. Désirez-vous continuer?") + Environment.NewLine + Environment.NewLine + lignesignores;
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            lstDetail.ForEach(d => d.Livrer = false);
                            maCo.MySqlCommande.Connection.Close();
                            maCo.Dispose();
                            return;
                        }
                    }

                    // With delivery tracking disabled, the slip form opens directly with the
                    // desactiver type, and no delivery-type choice is offered.
                    if (Singleton.GetInstance.Parametre.DesactiverSuiviLivraison)
                    {
                        
                        frmBonPreparation frmPrep = new frmBonPreparation(transactionEnCours.IdTransaction, lstTransDetaille, Livraisons.TypeLivraison.desactiver);
                        if (!frmPrep.IsDisposed)
                            frmPrep.ShowDialog();
                    }
                    else
                    {
                        frmChoixLivraison frmChx = new frmChoixLivraison(transactionEnCours, lstTransDetaille);
                        frmChx.ShowDialog();
                        // A choice of -5 ends the run without a slip; any other value is cast to
                        // the delivery type passed to the slip form.
                        if (frmChx.Choix == -5)
                        {
                            maCo.MySqlCommande.Connection.Close();
                            maCo.Dispose();
                            ChangerTitreSurSelectionLivraison();
                            return;
                        }
                        frmBonPreparation frmPrep = new frmBonPreparation(transactionEnCours.IdTransaction, lstTransDetaille, (Livraisons.TypeLivraison)frmChx.Choix);
                        if (!frmPrep.IsDisposed)
                            frmPrep.ShowDialog();
                    }
                }
                // Work orders are dropped once used, so a later run does not expand them again.
                lstBonDeTravail = null;
            }
            else
            {
                // Nothing was collected at all: the user is told, the one-shot flag is reset, and
                // the title is refreshed.
                string texte = "Aucune ligne de détail ne peut être préparée";
                if (Langue.IsAnglais())
                    texte = "No item can be prepared";
                MessageBox.Show(texte);
                IgnorerLivraisonAutomatique = false;
                ChangerTitreSurSelectionLivraison();
                maCo.MySqlCommande.Connection.Close();
                maCo.Dispose();
                return;
            }

            IgnorerLivraisonAutomatique = false;
            // Closing work for the slip runs on the same open connection, before that connection
            // is closed.
            CompleterFermetureBonPreparation(maCo.MySqlCommande);
            maCo.MySqlCommande.Connection.Close();
            maCo.Dispose();
        }

        /// <summary>
        /// Warehouse pickup handler. It asks for confirmation and then always takes the automatic
        /// path with the remisParEntrepot type, whether or not EasyPost is active. Unlike the
        /// delivery handler, it does not reset the line being typed or save the header first.
        /// </summary>
        private void qitmCueilletteEntrepot_MenuItemActivated(object Sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string lignesignores;
            if (!VerifierDepotMinimalFabricationExpedition(false))
                return;

            string message = Langue.IsAnglais() ? "Would you like to create an immediate pickup given and prepared by the warehouse?" : "Désirez-vous créer une cueillette immédiate remise et préparée par l'entrepôt?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }


            Connexion maCo = new Connexion(true);
            maCo.MySqlCommande.Connection.Open();
            
            // The busy cursor stays on through the whole run and is set back to Default on the
            // exits that reset it.
            Cursor = Cursors.AppStarting;

            List<VirtualMode.VmLivraison> lstTransDetaille = new List<VirtualMode.VmLivraison>();
            
            // Same collection as in the delivery handler; the returned text seeds the warning
            // list.
            lignesignores = GetLstALivrerEnCours(ref lstTransDetaille);

            if (lstTransDetaille.Count > 0)
            {
                // Same permission as for delivery.
                if (!frmAutorisation.Autoriser("FactureBonDeLivraison", ""))
                {
                    Cursor = Cursors.Default;
                    maCo.MySqlCommande.Connection.Close();
                    maCo.Dispose();
                    return;
                }
                Parametre param = new Parametre(maCo.MySqlCommande, null);
                if (param.VerificationDuCredit != Parametre.VerificationCredit.aucune)
                {
                    Client clt = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(maCo.MySqlCommande, transactionEnCours.IdClient);

                    int autorisePar = 0;

                    Credit cred = Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == clt.IdCredit);

                    if (cred != null && cred.TypeDeCredit != Credit.Type.illimite)
                    {
                        // Same rounding as for delivery: the unit price is discounted and rounded
                        // to cents, then each line total is rounded again.
                        decimal totalPreparation = lstTransDetaille.Sum(dd =>
                        
                        {
                            var qte = dd.QteALiv.HasValue ? dd.QteALiv.Value : 0;
                            var price = dd.Prix;
                            var escompte = dd.Escompte;
                            return Math.Round(qte * Math.Round(price - (price * escompte),2,MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        }
                        
                        );

                        frmAutoriserCredit frmCredit = new frmAutoriserCredit(maCo.MySqlCommande, clt, transactionEnCours.IdTransaction,
                            totalPreparation, Langue.IsAnglais() ? "Total to prepare" : "Total à préparer", true);
                        // If the credit form is already disposed, its current Action and
                        // AutorisePar values decide what follows.
                        if (!frmCredit.IsDisposed)
                            frmCredit.ShowDialog();

                        if (frmCredit.Action == frmAutoriserCredit.ActionPosee.annule)
                        {
                            maCo.MySqlCommande.Connection.Close();
                            maCo.Dispose();
                            return;
                        }

                        autorisePar = frmCredit.AutorisePar;

                        // A positive AutorisePar means an approval took place and is written to
                        // the transaction's tracking.
                        if (autorisePar > 0)
                        {
                            Entites.SuiviTransaction.Entete suiviTransacE = new SuiviTransaction.Entete(maCo.MySqlCommande,
                                DateTime.Now, transactionEnCours.IdTransaction, autorisePar, SuiviTransaction.ActionPosee.autorisePar, Auth.IdSuccursale);
                            suiviTransacE.Insert2(maCo.MySqlCommande);
                        }

                    }
                }

                // Work orders are expanded into a header row and per-installation rows, exactly as
                // in the delivery handler.
                if (lstBonDeTravail != null && lstBonDeTravail.Count > 0)
                {
                    var lstBonTravByDetail = lstBonDeTravail.GroupBy(d => d.IdLigneTransaction);


                    foreach (var bonTravByDetail in lstBonTravByDetail)
                    {
                        Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(maCo.MySqlCommande, bonTravByDetail.Key);
                        VmLivraison transRowVdetailsInst = dtlTransac.ToVmLivraison();
                        transRowVdetailsInst.QteComm = 0;
                        transRowVdetailsInst.LivraisonVentile = VirtualMode.VmLivraison.Detaille.installationDetaille;
                        // The collected row for this line is replaced so each transaction line
                        // appears only once as a header.
                        lstTransDetaille.RemoveAll(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction);
                        lstTransDetaille.Add(transRowVdetailsInst);


                        List<Transaction.BonDeTravail> lstBon = bonTravByDetail.ToList();

                        foreach (Transaction.BonDeTravail bon in lstBon)
                        {
                            decimal qteAPreparer = 0;
                            // Remaining quantity equals the work-order quantity minus the quantity
                            // already delivered for that installation detail or control.
                            if (bon.IdDetailInstallation > 0)
                                qteAPreparer = bon.Quantite - Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParInsDetaille(maCo.MySqlCommande, bon.IdDetailInstallation);
                            else
                                qteAPreparer = bon.Quantite - Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParControleIns(maCo.MySqlCommande, bon.IdDetailControle);




                            lstTransDetaille.Add(new VirtualMode.VmLivraison(bon.IdDetailInstallation > 0 ? bon.IdDetailInstallation : bon.IdDetailControle, -1,
                            dtlTransac.Ligne.ToString(), bon.Produit, bon.Description, String.Empty, bon.Quantite, bon.QteALivrer, qteAPreparer, String.Empty, String.Empty, bon.DetailCoupe, new DateTime(1, 1, 1),
                            0, VirtualMode.VmLivraison.TypeLigne.detail, bon.Pieces, 0, bon.UM, bon.IdDetailInstallation > 0 ? VirtualMode.VmLivraison.Detaille.installationDetaille : VirtualMode.VmLivraison.Detaille.aucuneVentilation));
                        }
                    }
                }

                try
                {
                    // Same ordering by line number, line id and row type, so detail rows follow
                    // their header.
                    lstTransDetaille = lstTransDetaille.OrderBy(dtl => Convert.ToInt32(dtl.LigneTransaction)).ThenBy(dt => dt.IdLigneTransaction)
                  .ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList(); //Le bon ordre des détails
                }
                catch (FormatException) { }//Les lignes de Transaction ne sont pas nécessairement toutes numérique lorsqu'il y a des sous-titre par exemple

            }//Fin de if (lstTransDetaille.Count > 0)
            else
            {
                // Nothing was collected, so no location lookup is attempted.
                string texte = "Aucune ligne de détail ne peut être préparée";
                if (Langue.IsAnglais())
                    texte = "No item can be prepared";
                MessageBox.Show(texte);
                maCo.MySqlCommande.Connection.Close();
                maCo.Dispose();
                ChangerTitreSurSelectionLivraison();
                Cursor = Cursors.Default;
                return;
            }


            // Unlike the delivery handler, locations are chosen here unconditionally, after the
            // if/else, using the warehouse pickup type.
            SelectionAutomatiqueDesLocalisations(maCo.MySqlCommande, ref lstTransDetaille, Entites.Livraisons.TypeLivraison.remisParEntrepot);
            lstTransDetaille.FindAll(vm => vm.ImpossibleALivrer).ForEach(vm => lignesignores += "L" + vm.Ligne + " : " + vm.Produit + " - " + vm.Description + Environment.NewLine);
            lstTransDetaille.RemoveAll(vm => vm.ImpossibleALivrer);

            // The warning is asked only when some rows were dropped and some remain; the message
            // variable from the first confirmation is reused.
            if (!String.IsNullOrWhiteSpace(lignesignores) && lstTransDetaille.Count > 0)
            {
                message = (Langue.IsAnglais() ? "The following items cannot be prepared. Would you like to continue? " : "Les produits suivants ne peuvent pas être préparés. Désirez-vous continuer?") + Environment.NewLine + Environment.NewLine + lignesignores;
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    Cursor = Cursors.Default;
                    // Declining clears the Livrer flag on all transaction lines.
                    lstDetail.ForEach(d => d.Livrer = false);
                    maCo.MySqlCommande.Connection.Close();
                    maCo.Dispose();
                    return;
                }
            }
            // All rows may have been dropped as unservable.
            if (!(lstTransDetaille.Count > 0))
            {
                string texte = "Aucune ligne de détail ne peut être préparée";
                if (Langue.IsAnglais())
                    texte = "No item can be prepared";
                MessageBox.Show(texte);
                maCo.MySqlCommande.Connection.Close();
                maCo.Dispose();
                ChangerTitreSurSelectionLivraison();
                Cursor = Cursors.Default;
                return;

            }

            // The slip is created before lstBonDeTravail is cleared and before the closing work
            // runs on the same connection.
            CreerBonDePreparationAutomatiquement(maCo.MySqlCommande, lstTransDetaille, Entites.Livraisons.TypeLivraison.remisParEntrepot);
            lstBonDeTravail = null;
            CompleterFermetureBonPreparation(maCo.MySqlCommande);

            maCo.MySqlCommande.Connection.Close();
            maCo.Dispose();
            Cursor = Cursors.Default;

        }

        /// <summary>
        /// Opens the list of schedule entries for the current transaction, identified by its
        /// reference, client name, type and client number.
        /// </summary>
        private void qitmHoraireTransaction_MenuItemActivated(object Sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            //En mode Pointé l'utilisateur à la possibilité d'afficher les heures de machines de la transaction en cours

            if (detailEnCours != null)
                ReinitialiserNouvelleLigne(string.Empty, true);

            // Uses the GetDatabase accessor, which takes no command, so this lookup runs outside
            // any connection opened in this file.
            Client clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);
            String nomClt = clt.Nom;
            // Individual clients are shown with their first name before the last name; other
            // client types keep Nom alone.
            if (clt.TypeDeClient == Comptabilite.Client.TypeClient.particulier)
                nomClt = clt.Prenom + ' ' + clt.Nom;

            frmLstOccurences frmLst = new frmLstOccurences(transactionEnCours.Reference, nomClt, frmLstOccurences.Provenance.transaction, transactionEnCours.TypeTransaction, clt.Numero, frmLstOccurences.TypeAffiche.aucun, false, 0);
            frmLst.ShowDialog();

        }
        #endregion
        /// <summary>
        /// Starts a merchandise return for exactly one selected grid cell.
        /// </summary>
        private void mnuRetourMarchandise_Click(object sender, EventArgs e)
        {


            #region Vérifications
            // Zero or several selected cells end the handler, because the return needs a single
            // row.
            if (dgvDetail.SelectedCells.Count <= 0 || dgvDetail.SelectedCells.Count > 1)
                return;
            // Returns require the retour_marchandise permission.
            if (!frmAutorisation.Autoriser("retour_marchandise", ""))
                return;
            #endregion
            this.Cursor = Cursors.AppStarting;
            // The selected row index is used directly as an index into lstDetail, so grid rows are
            // expected to follow the same order as lstDetail.
            Transaction.Detail dtlTransac = lstDetail[dgvDetail.SelectedCells[0].RowIndex];
            // modeRetour and idTransacRetour are passed by ref, so the return routine can update
            // the form's return state.
            Methodes.RetourDeMarchandise(dtlTransac, transactionEnCours, null, this, ref modeRetour, ref idTransacRetour);
            // The detail grid is refilled afterwards so it shows the lines as they are once the
            // return has been processed.
            RemplirTblDetail(true);
            this.Cursor = Cursors.Default;
        }
    }
}
