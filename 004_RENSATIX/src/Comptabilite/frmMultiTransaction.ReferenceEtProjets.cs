/*
 * Handles the events of the multi-transaction billing form: loading a saved billing by reference
 * number, asking to save before clearing, searching or closing, and removing projects or product
 * lines. A reference that is typed in, or picked in the search dialog, goes through
 * txtReference_Validating, which loads the MultiTransaction and passes it to AfficherTransaction.
 * The clear, search and close handlers share the isModified flag, which is set through Modified;
 * each offers to save through Enregistrer and stops if it returns false. Removals edit the
 * in-memory projets or details list first, then the database when a reference exists, and finally
 * redraw the grid through RemplirTblProjets or RemplirTbl.
 */
using MySqlConnector;
using Newtonsoft.Json;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Transaction.MultiTransaction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Detail = RENSATIX.Entites.Transaction.Detail;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX.Comptabilite
{
    public partial class frmMultiTransaction : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Menu save entry; the boolean returned by Enregistrer is not used here, while the clear,
        /// search and close handlers act on it.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Enregistrer();
        }

        private void txtReference_Validating(object sender, CancelEventArgs e)
        {
            // A load happens only after a user edit, or after the search button sets Modified to
            // true; leaving the box unchanged does nothing. The flag is cleared right away, so a
            // later Validating with no new edit does not reload.
            if (!this.txtReference.Modified)  return;

            //reinitialiser le champ modified
            this.txtReference.Modified = false;
            

            // An emptied reference is taken as a request to clear the whole form.
            if (string.IsNullOrWhiteSpace(this.txtReference.Text))
            {
                ViderEcran();
                return;
            }

            using (Connexion cnx = new Connexion(true))
            {
                cnx.MySqlCommande.Connection.Open();

                // The trimmed text is converted to an int and looked up as a reference number. The
                // connection opened above serves both this query and AfficherTransaction.
                MultiTransaction mt = Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(cnx.MySqlCommande, System.Convert.ToInt32(this.txtReference.Text.Trim()));

                // When no billing matches, the box is emptied, given its default color and
                // refocused so another number can be typed. The form keeps whatever it showed
                // before.
                if(mt == null)
                {
                    string message = Langue.IsAnglais() == true ? "No multi-transaction invoice is associated with this reference number" : "Aucune facture multi-transaction associée à ce numéro de référence";

                    System.Windows.Forms.MessageBox.Show(message, "Attention");

                    this.txtReference.ResetText();
                    this.txtReference.BackColor = Util.GetCouleurTextbox;
                    this.txtReference.Focus();

                    return;
                }
                
                // AfficherTransaction gets the same command, so it reads through the connection
                // that is already open; that connection is closed only afterwards.
                this.AfficherTransaction(cnx.MySqlCommande, mt);
                cnx.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Answering No clears without saving. Answering Yes clears only if Enregistrer succeeds,
        /// so a failed save leaves the current billing on screen.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModified)
            {
                String message = Langue.IsAnglais() == true ? $"Some changes have been made to the current billing (# {this.txtReference.Text.Trim()}). Do you want to save?" : $"Certaines modifications ont été apporté à la facturation en cours (# {this.txtReference.Text.Trim()}). Désirez-vous enregistrer?";
                    
                if (System.Windows.Forms.MessageBox.Show(message , "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    bool returnValue = this.Enregistrer();
                    if (!returnValue) return;
                }
            }

            this.ViderEcran();
        }

        /// <summary>
        /// On close, a failed save sets e.Cancel and the form stays open. Answering No lets the
        /// form close without saving.
        /// </summary>
        private void frmMultiTransaction_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModified)
            {
                String message = Langue.IsAnglais() == true ? $"Some changes have been made to the current billing (# {this.txtReference.Text.Trim()}). Do you want to save?" : $"Certaines modifications ont été apporté à la facturation en cours (# {this.txtReference.Text.Trim()}). Désirez-vous enregistrer?";
                    
                if (System.Windows.Forms.MessageBox.Show(message , "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    bool returnValue = this.Enregistrer();
                    if (!returnValue) e.Cancel=true;
                }
            }
        }

        /// <summary>
        /// Gives the projects grid its cell values on demand, read from the projets list by row
        /// index. Rows past the end of the list get no value.
        /// </summary>
        private void dgvProjets_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (!(e.RowIndex > -1 && e.RowIndex < this.projets.Count)) return;

            ProjetContracteur projet = projets[e.RowIndex];

            // Columns are matched by Name. Any other column, such as the delete column, keeps its
            // own value.
            switch (this.dgvProjets.Columns[e.ColumnIndex].Name)
            {
                case "ColNumeroProjet": e.Value = projet.Num; break;
                case "ColProjetProjet": e.Value = projet.Nom; break;
            }   
        }

        /// <summary>
        /// Only clicks in the delete column on a listed project act. The project leaves the list
        /// before the reference is checked, so on an unsaved billing the removal stays local to the
        /// form.
        /// </summary>
        private void dgvProjets_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !(e.RowIndex < this.projets.Count)) return;
            if (this.dgvProjets.Columns[e.ColumnIndex].Name != this.ColSupprimerProjet.Name) return;


            ProjetContracteur projet = this.projets[e.RowIndex];

            String message = Langue.IsAnglais() == true ? projet.Nom + Environment.NewLine + Environment.NewLine +  "Do you wish to remove this project from this invoicing ?" : projet.Nom + Environment.NewLine + Environment.NewLine + "Désirez-vous retirer ce projet de cette facturation ?";
            // Answering No stops before anything changes. The AppStarting cursor set next covers
            // the database step and is restored at the end.
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No)) return;

            this.Cursor = Cursors.AppStarting;

            //retirer le projet de la liste
            this.projets.RemoveAt(e.RowIndex);

            //verifier si la facture a déja été sauvegarder
            if (!string.IsNullOrWhiteSpace(this.txtReference.Text))
            {
                //retirer le projet de la bd
                using (Connexion cnx = new Connexion(true))
                {
                    // The billing is reloaded by reference to get its IdMultiTransaction, and the
                    // link between that id and the project id is then deleted.
                    cnx.MySqlCommande.Connection.Open();

                    //recuperer la multi-transaction
                    MultiTransaction multiTransaction = Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(cnx.MySqlCommande, System.Convert.ToInt32(this.txtReference.Text.Trim()));

                    //creer l'objet projet
                    Entites.Transaction.MultiTransaction.Projet oProjet = new Entites.Transaction.MultiTransaction.Projet(multiTransaction.IdMultiTransaction, projet.Id);

                    //retirer le projet de la bd
                    oProjet.Delete(cnx.MySqlCommande);

                    cnx.MySqlCommande.Connection.Close();
                }
            }

            // The grid is rebuilt from the shortened list, so row indexes match projets again.
            this.RemplirTblProjets();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// After the save prompt, the screen is cleared before the search dialog opens, so
        /// cancelling the search leaves an empty form.
        /// </summary>
        private void btnRechercherTransaction_Click(object sender, EventArgs e)
        {
            if(this.isModified)
            {
                String message = Langue.IsAnglais() == true ? $"Some changes have been made to the current billing (# {this.txtReference.Text.Trim()}). Do you want to save?" : $"Certaines modifications ont été apporté à la facturation en cours (# {this.txtReference.Text.Trim()}). Désirez-vous enregistrer?";
                    
                if (System.Windows.Forms.MessageBox.Show(message , "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    bool returnValue = this.Enregistrer();
                    if (!returnValue) return;
                }
            }
            
            //on vide notre écran
            this.ViderEcran();
            
            // Modal dialog; its TransactionSelectionner is read once the dialog closes.
            frmRechercheMultiTransaction frm = new frmRechercheMultiTransaction();
            frm.ShowDialog();

            //rien n<a été selectioner
            if(frm.TransactionSelectionner == null) return;

            //injecter le numero de reference dans le textbox
            this.txtReference.Text = frm.TransactionSelectionner.Reference.ToString();
            // Assigning Text from code does not mark a TextBox as user-modified, so the flag is
            // set by hand. Without it, the direct call to the Validating handler would return at
            // once. Passing null for the event arguments works because that handler never reads
            // them.
            this.txtReference.Modified = true;

            //lancer l<evenement loasfocus
            this.txtReference_Validating(null, null);
        }

        /// <summary>
        /// Three columns of the product grid react to clicks: the GL account choice, opening the
        /// source invoice, and removal. Only the ColReference branch breaks out to the final
        /// refresh; the others return.
        /// </summary>
        private void dgvProduits_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.details == null) return;
            if (!(e.RowIndex > -1 && e.RowIndex < this.details.Count)) return;
            if (e.ColumnIndex < 0) return;
            
            VMRechercheDetailTransac detail = this.details[e.RowIndex];

            switch (this.dgvProduits.Columns[e.ColumnIndex].Name)
            {
                case "ColCompteGL":

                    // The revenue account can change only for a complete transaction, and only
                    // while the billing has no invoice number.
                    if (!(detail.EstTransactionComplete && string.IsNullOrWhiteSpace(this.txtNumeroFacture.Text))) return;

                    // Pending cell edits are committed first. If that fails, the account dialog is
                    // not shown.
                    if(!this.dgvProduits.EndEdit()) return;

                    //demander quelle compte est associé au produit
                    frmRechercheCompteGL frmCompte = new frmRechercheCompteGL(CompteGL.Categorie.revenus, true);
                    
                    // The chosen account must exist, be active and belong to the revenue category.
                    // Any other outcome, including closing the dialog with no choice, leaves the
                    // line unchanged. The finally block disposes of the dialog on every path,
                    // including these early returns.
                    try 
                    { 
                        frmCompte.ShowDialog();

                        //on recupere le compte selectionné
                        CompteGL compteGL = frmCompte.CompteSelectionne;

                        //il faut être sure que le compte selectionné existe et n'est pas null
                        if (!(compteGL != null && compteGL.Actif)) return;

                        //on s'assure que le compte selectionner est un compte de revenu
                        if(!(compteGL.CategorieDuCompte==CompteGL.Categorie.revenus)) return;

                        //on recupere le id du compte revenu
                        detail.IdCompteGL = compteGL.IdCompteGL;

                        //on recupere le compte revenu
                        detail.CompteRevenu = compteGL;

                        //actualiser la grille
                        this.dgvProduits.InvalidateRow(e.RowIndex);

                        //il faut marquer notre formulaire comme modifier
                        this.Modified(null, null);
                    }
                    finally 
                    { 
                        if(frmCompte != null) frmCompte.Dispose(); 
                    }

                return;

                case "ColReference":
                
                    //afficher la facture
                    frmTransaction2 frmFacture2 = new frmTransaction2(detail.IdTransaction);
                    // After the invoice window closes, every line of the same invoice in details
                    // is reloaded from the database, since it may have been edited in that window.
                    frmFacture2.ShowDialog();
                    
                    this.Cursor = Cursors.AppStarting;

                    //mettre a jour les produits ayant été modifier
                    using(Connexion cnx = new Connexion(true))
                    {
                        cnx.MySqlCommande.Connection.Open();

                        //recuperer tout les produits de la facture
                        List<VMRechercheDetailTransac> produitsFacture = this.details.FindAll(produit=> produit.IdTransaction == detail.IdTransaction);

                        //il faut faire le tour de chacun des produits afin de verifier s'il ont été modifier
                        foreach(VMRechercheDetailTransac produit in produitsFacture)
                        {
                            // A complete transaction is read again as one display row, and its
                            // stored price replaces the grid price when they differ. For example,
                            // if the grid shows 100 and the database holds 120, Prix becomes 120
                            // and Modified recalculates the amounts.
                            if(produit.EstTransactionComplete)
                            {
                                //on charge la transaction
                                //on recupere tout les produits de la transaction
                                VMRechercheDetailTransac detailTransac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionsCompletesPourAffichage(cnx.MySqlCommande, 0, new List<int>(){produit.IdTransaction}).FirstOrDefault();
                                
                                //rechercher la transaction
                                if (!(detailTransac == null))
                                {
                                    //est ce que le prix  a changer
                                    if(!(detailTransac.Prix == produit.Prix))
                                    {
                                        // TotalOriginal keeps the total from before the first
                                        // price change. It is set only while empty, so later
                                        // changes never overwrite it.
                                        if(!produit.TotalOriginal.HasValue) produit.TotalOriginal = produit.TotalAFacturer;

                                        //modifier le prix
                                        produit.Prix = detailTransac.Prix;
                                        
                                        //raffraichir les prix
                                        this.Modified(null, null);
                                    }
                                }
                            }
                            else if (produit.IdLigneTransaction!=null && produit.IdLigneTransaction > 0)
                            {
                                //on recupere le produit
                                Detail detailProduit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnx.MySqlCommande, produit.IdLigneTransaction.Value);
                                
                                //mettre a jour les champs
                                produit.Escompte = detailProduit.Escompte.GetValueOrDefault();
                                // Individual product lines copy discount, line, price and
                                // quantities from the stored line; null stored values become 0.
                                produit.Ligne = detailProduit.Ligne;
                                produit.Prix = detailProduit.Prix.GetValueOrDefault();
                                produit.QuantiteVendue = detailProduit.QteVendue.GetValueOrDefault();
                                produit.QuantitePreparer = detailProduit.QteExpedie.GetValueOrDefault();
                            }
                            else if (produit.IdGroupeTransaction!=null && produit.IdGroupeTransaction > 0)
                            {
                                // Group and set lines are skipped and are not reloaded here.
                                continue;
                            }
                            else if (produit.IdEnsembleTransaction!=null && produit.IdEnsembleTransaction > 0)
                            {
                                continue;
                            }
                        }

                        //il faut recalculer les montants B
                        if (detail.EstTransactionComplete) this.CalculerTotaux(cnx.MySqlCommande, null, null);

                        cnx.MySqlCommande.Connection.Close();
                    }
                break;

                case "ColSupprimer":
                    if (string.IsNullOrWhiteSpace(this.txtReference.Text))
                    {
                        // Not saved yet: the item only leaves the list, and the totals are
                        // recalculated as after a saved removal.
                        this.details.Remove(detail);
                        if (detail.EstTransactionComplete)
                            using (Connexion cnx = new Connexion(true))
                            {
                                cnx.MySqlCommande.Connection.Open();
                                this.CalculerTotaux(cnx.MySqlCommande, null, null);
                            }
                        // The grid is rebuilt from the list, which no longer holds the removed
                        // item.
                        this.RemplirTbl();
                        return;
                    }
                    using(Connexion cnx = new Connexion(true))
                    {
                        cnx.MySqlCommande.Connection.Open();
                                
                        //recupere la multi-transaction
                        MultiTransaction multiTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(cnx.MySqlCommande, System.Convert.ToInt32(this.txtReference.Text.Trim()));
                                
                        //recupere la facture associer à la mt
                        Facture facture = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(cnx.MySqlCommande, multiTransaction.IdMultiTransaction);

                        // The invoice lookup runs before the confirmation prompt, so a billed
                        // billing is refused without asking.
                        string message;

                        //vous ne pouvez supprimer un produit sur une mt s'il a déjà été facturer
                        if (facture != null) 
                        {
                            string messageAnglais = "You cannot delete this product because it has been billed. To delete it, please first downgrade your invoice using the function of the same name.";
                            string messageFrancais = "Vous ne pouvez pas supprimer ce produit car il est facturé. Pour supprimer, veuillez d'abord rétrograder votre facture en utilisant la fonction du même nom.";
                            message = Langue.IsAnglais() ? messageAnglais : messageFrancais;

                            System.Windows.Forms.MessageBox.Show(message, "Attention");
                            return;
                        }

                        //demander confirmation
                        message = detail.Description + Environment.NewLine + Environment.NewLine;
                        if (detail.EstTransactionComplete) message += Langue.IsAnglais() ? "Do you wish to remove this transaction from multi-transaction billing ?" : "Désirez-vous retirer cette transaction de la facturation multi-transaction ?";
                        else message += Langue.IsAnglais() ? "Do you wish to remove this product from multi-transaction billing ?" : "Désirez-vous retirer ce produit de la facturation multi-transaction ?";
                        
                        if (System.Windows.Forms.MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No)) return;

                        //recupere le client de la mt
                        Client client = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(cnx.MySqlCommande, multiTransaction.IdClient);

                        // The subtotal is read before and after the item leaves the list so the
                        // change can be logged. For example, 500 before and 420 after gives -80
                        // formatted as currency in the current culture, with 420 stored as the new
                        // subtotal.
                        decimal ancienSousTotal = this.GetSousTotal();
                        decimal nouveauSousTotal = 0;
                        //retirer la produit de la liste
                        this.details.Remove(detail);
                        //sauvegarder le nouveau sous total
                        nouveauSousTotal = this.GetSousTotal();

                        // The line delete and both history inserts share one MySqlTransaction. If
                        // any of them throws before Commit, disposing of the transaction rolls the
                        // database work back.
                        using (MySqlTransaction transaction = cnx.MySqlCommande.Connection.BeginTransaction())
                        {
                            // Binding the transaction to the command makes Delete and both Insert
                            // calls run inside it.
                            cnx.MySqlCommande.Transaction = transaction;

                            //retirer le produit de la bd
                            detail.Delete(cnx.MySqlCommande);
                            
                            //faire un suivi qui explique le retrait du produit de la MT
                            Entites.Transaction.MultiTransaction.Suivi suiviProduit = new Entites.Transaction.MultiTransaction.Suivi(
                                
                                0,
                                multiTransaction.IdMultiTransaction,
                                multiTransaction.Reference,
                                DateTime.Now,
                                string.Empty,
                                Auth.Usager.NomUsager,
                                ((Entites.Succursale)this.cmbsuccursale.SelectedItem).nom,
                                string.Empty,
                                Methodes.champDecimal(this.txtSousTotal.Text.Trim()),
                                Methodes.champDecimal(this.txtPaye.Text.Trim()),
                                detail.CodeProduit,
                                detail.Description,
                                detail.QuantiteFacturer,
                                detail.TotalAFacturer,
                                detail.ModeFacturation,
                                facture != null ? Entites.Transaction.MultiTransaction.Suivi.Statut.facturer : Entites.Transaction.MultiTransaction.Suivi.Statut.brouillon,
                                Entites.Transaction.MultiTransaction.Suivi.Action.produitSupprimer
                            );

                            // The first history record describes the removed item: code,
                            // description, quantity and total, plus the subtotal and paid amount
                            // as shown in the text boxes.
                            suiviProduit.Insert(cnx.MySqlCommande);

                            //faire un suivi qui explique que les sous total on été changer
                            Entites.Transaction.MultiTransaction.Suivi suiviTotaux = new Entites.Transaction.MultiTransaction.Suivi(

                                0,
                                multiTransaction.IdMultiTransaction,
                                multiTransaction.Reference,
                                DateTime.Now,
                                client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom,
                                Auth.Usager.NomUsager,
                                ((Entites.Succursale)this.cmbsuccursale.SelectedItem).nom,
                                (nouveauSousTotal - ancienSousTotal).ToString("C"),
                                nouveauSousTotal,
                                Methodes.champDecimal(this.txtPaye.Text.Trim()),
                                string.Empty,
                                string.Empty,
                                decimal.Zero,
                                decimal.Zero,
                                detail.ModeFacturation,
                                facture != null ? Entites.Transaction.MultiTransaction.Suivi.Statut.facturer : Entites.Transaction.MultiTransaction.Suivi.Statut.brouillon,
                                Entites.Transaction.MultiTransaction.Suivi.Action.soustotalModifier
                            );

                            // The second record holds the client's display name (company name, or
                            // first and last name for a person), the signed subtotal change as
                            // text and the new subtotal.
                            suiviTotaux.Insert(cnx.MySqlCommande);

                            transaction.Commit();
                        }

                        // Totals are recalculated with a fresh command from the same connection,
                        // one not bound to the committed transaction.
                        if (detail.EstTransactionComplete) this.CalculerTotaux(cnx.MySqlCommande.Connection.CreateCommand(), null, null);
                        cnx.MySqlCommande.Connection.Close();
                    }   
                    
                    // The grid is redrawn after the connection closes, without the removed item.
                    this.RemplirTbl();

                    return;
                default:
                    return;
            }

            // Reached only after the ColReference branch. It redraws the grid with the reloaded
            // values and restores the cursor set before that reload.
            this.dgvProduits.Refresh();
            this.Cursor = Cursors.Default;
        } 
    }
}
