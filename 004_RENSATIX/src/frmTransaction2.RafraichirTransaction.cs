using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using static System.Linq.Enumerable;
using Paiement = RENSATIX.Entites.Transaction.Paiement;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;
using System.Drawing.Printing;
using RENSATIX.CustomCtrl;
using DevExpress.XtraBars;
using System.ServiceModel.Configuration;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
#if false // déjà déclaré dans frmTransaction2.cs
        private TextBox txtReference;
#endif

        /// <summary>
        /// Pour reinitialiser l'écran de la transaction et déclare une transaction nouvelle transaction vierge
        /// </summary>
        private void ReinitialiserChamp(string reference, bool checkIfModified, Parametre param)
        {
            if (checkIfModified && isModify)
            {
                var message = "Certaines modifications ont été apportées à la transaction en cours. Désirez-vous enregistrer?";
                if (Langue.IsAnglais())
                    message = "Some changes have been made to the current transaction. Would you like to save?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // If the user chooses to save and the save fails, nothing is cleared, so the
                    // unsaved changes stay on screen.
                    if (!EnregistrerEnteteTransaction())
                        return;
                }
            }

            txtReference.Text = reference;
            txtClient.ResetText();
            cmbFacture.DataSource = null;
            dtpDateRequise.txtDate.ResetText();
            // The member names are set again after DataSource is cleared so that the next bound
            // list of Facture shows Numero and gives IdFacture as its value.
            cmbFacture.ValueMember = "IdFacture";
            cmbFacture.DisplayMember = "Numero";
            cmbTypeVente.SelectedIndex = -1;
            txtExpediePar.ResetText();
            txtExpedieA1.ResetText();
            txtExpedieA2.ResetText();
            txtExpedieA3.ResetText();
            txtExpedieA4.ResetText();
            txtCommandeClient.ResetText();
            txtProjet.ResetText();
            txtNoteFacture.ResetText();
            txtProjet.Tag = null;
            cmbSuccursale.SelectedValue = Auth.IdSuccursale;
            txtSousTotal.ResetText();
            txtTaxe1.ResetText();
            txtTaxe2.ResetText();
            txtTotal.ResetText();
            txtPaye.ResetText();
            txtTotalAPayer.ResetText();
            txtTotalAPayerPaiement.ResetText();
            txtNbrePorte.ResetText();
            cmbDivisions.SetEditValue(String.Empty);  
            label22.Visible = false;
            txtAutorisationTelnoTor.Visible = false;
            txtAutorisationTelnoTor.ResetText();
            qitmAvisera.Checked = false;
            txtUsagerRedirection.ResetText();
            lblNomUsagerRedirection.ResetText();
            txtReferencement.ResetText();
            
            txtMontantPaiement.ResetText();
            cmbModePaiement.SelectedIndex = -1;
            chkPaiementMoto.Checked = false;
            dtpDatePaiement.Date = DateTime.Now;
            dgvPaiements.Rows.Clear();
            dgvDetail.Rows.Clear();
            dgvAppelService.Rows.Clear();
            txtReferenceTransacAssoc.ResetText();
            dgvTransacAssoc.Rows.Clear();
            qitmAffLignesNonFact.Checked = false;

            txtSTAvantRetenue.ResetText();
            lblAvantRetenue.Visible = false;
            txtSTAvantRetenue.Visible = false;

            //Pour faire en sorte que la division soi sélectionne qu'il n'y ai qu'un seul résultat possible.
            if(param.FacturationParDivision == true)
            {
                // A division is preselected only when the user has exactly one; with none or
                // several, the field stays empty.
                List<Usager.Division> LstDivision = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id,null,null,true);
                if(LstDivision.Count == 1) cmbDivisions.SetEditValue(LstDivision[0].IdDivision.ToString());
            }
            ReinitialiserNouvelleLigne(string.Empty, true);
            ReinitialiserClient();
            ReinitialiserTabInventaire();
            lstCommandePoseur = null;
            lstBonDeTravail = null;
            // transactionEnCours becomes null here, and the Verifier methods then treat the screen
            // as having no transaction to check.
            transactionEnCours = null;
            lstDetail = new List<Transaction.Detail>();
            lstNotePj = new List<Entites.Note_PJ>();
            lstAppelService = new List<VmAppelService>();
            lstTransacExtra = new List<Extra.VM>();
            lstPaiements = new List<Paiement>();
            lstIdTransactionEnsembleOuvert = new List<int>();
            reserveIgnore = false;
            creditAutorise = false;
            modeRetour = false;
            idTransacRetour = 0;
            autorisePar = string.Empty;
            BloquerChamps();
            ChangerTitreSurSelectionLivraison();
            
            //Si l'usager est vendeur éditer on défini le vendeur par l'usager se trouvant dans Auth
            if (!string.IsNullOrWhiteSpace(Auth.Usager.NoVendeur))
            {
                txtVendeur.Text = Auth.Usager.NomUsager;
                lblNomVendeur.Text = $"{Auth.Usager.Prenom} {Auth.Usager.Nom}";
            }
            else
            {
                txtVendeur.ResetText();
                lblNomVendeur.ResetText();
            }

            dtpDateTransac.Date = DateTime.Now;
            qitmOuvrirGeoLocTransaction.Image = Properties.Resources.map_add;
            lblZoneTravailStatut.Visible = false;
            lblZoneTravailStatut.Text = "";
            // Saving stays disabled and isModify is false until an edit is made, so a blank screen
            // never asks to be saved.
            qitmEnregistrer.Enabled = false;
            isModify = false;
        }

        /// <summary>
        /// Pour charger la combobox Facture
        /// </summary>
        private void ChargerCmbFacture()
        {
            List<Facture> LstSavedFacture = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(transactionEnCours.IdTransaction);

            //Si pas de facturation et 1 facture forfaitaire et ce n'est pas un bon de vente on ajoute une facture manuelle à la facture forfaitaire... Si c'est un bon de vente on le laisse comme ça facture forfaitaire seulement.
            if (string.IsNullOrWhiteSpace(transactionEnCours.StrFacture) && LstSavedFacture.Count(f => f.Type != Facture.TypeDeFacture.forfaitaire) == 1 && transactionEnCours.TypeTransaction != TypeDeTransaction.bonDeVente)
            {
            }
            else if(LstSavedFacture.Count(f => f.Numero == transactionEnCours.StrFacture) <= 0)
            {
                //Si la facture n'existe pas on l'ajoute dans la liste.
                LstSavedFacture.Insert(0, new Facture(0, transactionEnCours.IdTransaction,transactionEnCours.StrFacture, 0));
            }

            cmbFacture.DataSource = LstSavedFacture;
        }
        private void ChargerCmbFacture2(MySqlCommand commande)
        {
            List<Facture> LstSavedFacture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstFacturesParTransaction(commande, transactionEnCours.IdTransaction);

            //Si pas de facturation et 1 facture forfaitaire et ce n'est pas un bon de vente on ajoute une facture manuelle à la facture forfaitaire... Si c'est un bon de vente on le laisse comme ça facture forfaitaire seulement.
            if (string.IsNullOrWhiteSpace(transactionEnCours.StrFacture) && LstSavedFacture.Count(f => f.Type != Facture.TypeDeFacture.forfaitaire) == 1 && transactionEnCours.TypeTransaction != TypeDeTransaction.bonDeVente)
            {
            }
            else if(LstSavedFacture.Count(f => f.Numero == transactionEnCours.StrFacture) <= 0)
            {
                //Si la facture n'existe pas on l'ajoute dans la liste.
                LstSavedFacture.Insert(0, new Facture(0, transactionEnCours.IdTransaction,transactionEnCours.StrFacture, 0));
            }

            // The handler is detached while the data source is replaced, because binding a new
            // list changes the selection, and reacting to that would reload data in the middle of
            // the caller's command. The handler is attached again right after.
            cmbFacture.SelectedIndexChanged -= cmbFacture_SelectedIndexChanged;
            cmbFacture.DataSource = LstSavedFacture;
            cmbFacture.SelectedIndexChanged += cmbFacture_SelectedIndexChanged;
        }
        /// <summary>
        /// Cette fonction vérifie si les factures inscrites à la base de données sont les mêmes que les factures jointent à la transaction.
        /// </summary>
        private bool VerifierTransactionAJour()
        {
            // With no open transaction or no bound invoice list there is nothing to compare, so
            // the transaction counts as up to date.
            if (transactionEnCours == null) return true;
            if (cmbFacture.DataSource == null) return true;

            // The cast assumes the combo was bound by ChargerCmbFacture or ChargerCmbFacture2; any
            // other DataSource type throws here.
            List<Facture> LstFactureEnCours = (List<Facture>)cmbFacture.DataSource;
            List<Facture> LstFactureSavedDb = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(transactionEnCours.IdTransaction);

            //par facture les totaux on été comparer dans les fonctions current event donc si le nombre de facture est égal ont va pas plus loins.

            if (LstFactureEnCours.Count(f => f.IdFacture > 0) != LstFactureSavedDb.Count)
            {
                
                //Si le nombre de facture est différent de numero de la transaction alors on informe l'utilisateur que la transaction n'est pas à jour.
                var message = "Cette transaction n'est pas à jour. L'application va procéder à la mise à jour de cette transaction.";
                if (Langue.IsAnglais())
                    message = "This transaction is not up to date. The application will proceed to update this transaction.";
                MessageBox.Show(message,"Attention");
                return false;
            }//Numero de facture valide
            else return true;
        }
        private bool VerifierTransactionAJour2(MySqlCommand commande, bool comparerSousTotaux = true)
        {
            if (transactionEnCours == null) return true;
            if (cmbFacture.DataSource == null) return true;

            List<Facture> LstFactureEnCours = (List<Facture>)cmbFacture.DataSource;
            // The subtotal is read from the text box before the database calls, so it is the value
            // the user sees that gets compared with Totaux.soustotal.
            decimal subTotal = Methodes.champDecimal(txtSousTotal.Text.Trim());
            // The lock is taken before anything is read, so the counts, totals and type checked
            // below are read only once another user's changes can no longer be in progress. If the
            // lock fails, the screen is cleared without asking to save, because saving would run
            // into the same lock.
            bool continuer = Singleton.GetInstance.GetDatabase2.GetFacturation.LockTransaction(commande, transactionEnCours.IdTransaction);
            if (continuer == false)
            {
                var message = "Un usager procède en ce moment à des modifications dans cette transaction et il n'est pas possible pour vous d'exécuter cette action. Veuillez attendre quelques minutes et puis rafraichir la transaction pour consulter les informations à jour.";
                if (Langue.IsAnglais())
                {
                    message = "A user is currently making changes to this transaction, and you are unable to complete this action. Please wait a few minutes and then refresh the transaction to view the updated information.";
                }
                MessageBox.Show(message, "Attention",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                // checkIfModified is false here so that ReinitialiserChamp does not ask to save
                // and call EnregistrerEnteteTransaction while another user holds the transaction.
                ReinitialiserChamp(string.Empty, false , new Parametre(null, null, true));
                return false;

            }
            List<Facture> LstFactureSavedDb = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstFacturesParTransaction(commande, transactionEnCours.IdTransaction);
            GetDatabase.StructTotaux Totaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotaux(commande,transactionEnCours.IdTransaction);
            

            // && binds tighter than ||, so the subtotal is compared only when comparerSousTotaux
            // is true, while the invoice count is always compared. Only invoices with IdFacture >
            // 0 are counted, so the placeholder invoice added with id 0 by ChargerCmbFacture2
            // never makes the counts differ.
            if(comparerSousTotaux == true && subTotal != Totaux.soustotal ||/*par facture les totaux on été comparer dans les fonctions current event donc si le nombre de facture est égal ont va pas plus loins.*/ LstFactureEnCours.Count(f => f.IdFacture > 0) != LstFactureSavedDb.Count)
            {
                
                //Si le nombre de facture est différent de numero de la transaction alors on informe l'utilisateur que la transaction n'est pas à jour et on la rénicialise.
                var message = "Cette transaction n'est pas à jour. L'application va procéder à la mise à jour de cette transaction.";
                if (Langue.IsAnglais())
                    message = "This transaction is not up to date. The application will proceed to update this transaction.";
                MessageBox.Show(message,"Attention", MessageBoxButtons.OK , MessageBoxIcon.Warning);
                RafraichirTransaction();
                return false;
            }//Numero de facture valide
            // The type is checked only after the invoices and subtotal match, so a type changed in
            // the database by someone else also forces a reload of the screen.
            Transaction savedTran = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande,transactionEnCours.IdTransaction);
            if (typeEnCours != savedTran.TypeTransaction)
            {
                var message = "Cette transaction n'est pas à jour. L'application va procéder à la mise à jour de cette transaction.";
                if (Langue.IsAnglais())
                    message = "This transaction is not up to date. The application will proceed to update this transaction.";
                MessageBox.Show(message,"Attention",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                RafraichirTransaction();
                return false;
            }
            else return true;
        }

        private void RafraichirTransaction()
        {
            if (transactionEnCours == null) return;

            // The reference is saved before the screen is cleared, since clearing sets
            // transactionEnCours to null.
            var reference = transactionEnCours.Reference;
            // isModify is cleared first so that emptying the screen does not ask to save the stale
            // data.
            isModify = false;
            qitmViderEcran_MenuItemActivated(null,null);
            txtReference.Text = reference.ToString();
            // Modified is set so that txtReference_Validating treats the reference as newly typed
            // and reloads the transaction.
            txtReference.Modified = true;
            txtReference_Validating(null, null);
        }

        public void AfficherTransaction(int reference, bool NePasReinitialiserVariableGlobal)
        {
            bool avecRetourSurFacture = false;
            int idTransacRetour = 0;
            //Ceci est utilisé lorsque le formuliare est appellé d'un autre endroit que le menu ouvrir transaction (par facturation)
            if(NePasReinitialiserVariableGlobal)
            {
                // modeRetour and idTransacRetour are saved before validation and put back after,
                // because loading goes through ReinitialiserChamp, which sets them back to false
                // and 0.
                avecRetourSurFacture = modeRetour;
                idTransacRetour = this.idTransacRetour;
            }
            isModify = false;
            txtReference.Text = reference.ToString();
            txtReference.Modified = true;

            txtReference_Validating(null, null);
            if (NePasReinitialiserVariableGlobal)
            {
                modeRetour = avecRetourSurFacture;
                this.idTransacRetour = idTransacRetour;
            }
        }

        /// <summary>
        /// Se prépare à charger le datagridview des services reçus
        /// </summary>
        private void RemplirTblAppelService()
        {
            dgvAppelService.Rows.Clear();
            this.lstAppelService = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstAppelServiceParTransac(transactionEnCours.Reference.ToString(), transactionEnCours.IdTransaction);
            if (lstAppelService.Count > 0)
            {
                // Rows are added empty to match the list count, and the cells are filled from
                // lstAppelService by index. The tab turns dark red only when there is at least one
                // service call.
                dgvAppelService.Rows.Add(lstAppelService.Count);
                tabAppelService.TabForeColor = Color.DarkRed;
            }
            else tabAppelService.TabForeColor = SystemColors.ControlText;
            dgvAppelService.ClearSelection();
        }

        private void RemplirTblAppelService2(MySqlCommand commande)
        {
            dgvAppelService.Rows.Clear();
            this.lstAppelService = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstAppelServiceParTransac(commande, transactionEnCours.Reference.ToString(), transactionEnCours.IdTransaction);
            if (lstAppelService.Count > 0)
            {
                dgvAppelService.Rows.Add(lstAppelService.Count);
                tabAppelService.TabForeColor = Color.DarkRed;
            }
            else tabAppelService.TabForeColor = SystemColors.ControlText;
            dgvAppelService.ClearSelection();
        }

        /// <summary>
        /// Se prépare à charger le datagridview des transactions associer
        /// </summary>
        private void RemplirTblTransactionExtra()
        {
            dgvTransacAssoc.Rows.Clear();
            this.lstTransacExtra = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstExtra(transactionEnCours.IdTransaction);
            if (lstTransacExtra.Count > 0)
            {
                // Rows are added empty to match the list count and filled from lstTransacExtra by
                // index. The tab turns dark red when linked transactions exist.
                dgvTransacAssoc.Rows.Add(lstTransacExtra.Count);
                tabTransacAssociee.TabForeColor= Color.DarkRed;
            }
            else tabTransacAssociee.TabForeColor= SystemColors.ControlText;
            dgvTransacAssoc.ClearSelection();
        }
        private void RemplirTblTransactionExtra2(MySqlCommand commande)
        {
            dgvTransacAssoc.Rows.Clear();
            this.lstTransacExtra = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstExtra(commande, transactionEnCours.IdTransaction);
            if (lstTransacExtra.Count > 0)
            {
                dgvTransacAssoc.Rows.Add(lstTransacExtra.Count);
                tabTransacAssociee.TabForeColor= Color.DarkRed;
            }
            else tabTransacAssociee.TabForeColor= SystemColors.ControlText;
            dgvTransacAssoc.ClearSelection();
        }

        /// <summary>
        /// Se prépare à charger le datagridview des paiements en fonction de si on affiche paiements par transaction ou paiements par facture
        /// </summary>
        private void RemplirTblPaiement()
        {
            dgvPaiements.Rows.Clear();
            // A null selection or id 0, the unsaved placeholder invoice, shows payments for the
            // whole transaction; otherwise only the payments of the selected invoice are shown.
            if (cmbFacture.SelectedValue == null || Convert.ToInt32(cmbFacture.SelectedValue) == 0 )
                this.lstPaiements = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstPaiementsPourAffichageParTransac(transactionEnCours.IdTransaction);
            else
                this.lstPaiements = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstPaiementsPourAffichageParFacture(Convert.ToInt32(cmbFacture.SelectedValue));

            if (lstPaiements.Count > 0)
            {
                // Empty rows are added to match the list count; the cell values come from
                // lstPaiements by row index, so the list and grid must keep the same order and
                // length.
                dgvPaiements.Rows.Add(lstPaiements.Count);
                tabPaiement.TabForeColor = Color.DarkRed;
            }
            else tabPaiement.TabForeColor = SystemColors.ControlText;

            for (int i = 0; i < dgvPaiements.RowCount; i++)
            {
                // Payments with an accounting number are shown in dark red to mark them as already
                // exported.
                if (!string.IsNullOrWhiteSpace(lstPaiements[i].NumeroAcomba))
                {
                    foreach (DataGridViewCell cell in dgvPaiements.Rows[i].Cells)
                    {
                        cell.Style.ForeColor = Color.DarkRed;
                        cell.Style.SelectionForeColor = Color.DarkRed;
                    }
                }
            }
            dgvPaiements.ClearSelection();
        }

        private void RemplirTblPaiement2(MySqlCommand commande)
        {
            dgvPaiements.Rows.Clear();
            if (cmbFacture.SelectedValue == null || Convert.ToInt32(cmbFacture.SelectedValue) == 0 )
                this.lstPaiements = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstPaiementsPourAffichageParTransac(commande, transactionEnCours.IdTransaction);
            else
                this.lstPaiements = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstPaiementsPourAffichageParFacture(commande, Convert.ToInt32(cmbFacture.SelectedValue));

            if (lstPaiements.Count > 0)
            {
                dgvPaiements.Rows.Add(lstPaiements.Count);
                tabPaiement.TabForeColor = Color.DarkRed;
            }
            else tabPaiement.TabForeColor = SystemColors.ControlText;

            for (int i = 0; i < dgvPaiements.RowCount; i++)
            {
                // Here the dark-red marking depends on InscritAuGL instead of NumeroAcomba.
                if (lstPaiements[i].InscritAuGL)
                {
                    foreach (DataGridViewCell cell in dgvPaiements.Rows[i].Cells)
                    {
                        cell.Style.ForeColor = Color.DarkRed;
                        cell.Style.SelectionForeColor = Color.DarkRed;
                    }
                }
            }
            dgvPaiements.ClearSelection();
        }
    }
}
