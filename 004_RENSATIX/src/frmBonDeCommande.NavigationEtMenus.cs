/*
 * Handles the purchase-order form's keyboard focus moves, record navigation, line import,
 * printing, emailing and closing. The four navigation handlers share one sequence: a re-entry
 * guard on rechercheEnCours, an optional push of pending changes to the supplier, a fetch of the
 * target order, a check that no other order window already shows it, then a reload of the supplier
 * card, tax group and grid. Several handlers call qitmEnregistrer_MenuItemActivated directly to
 * save before they act. The form state they read and reset is mainly syncToSupplier, isModify,
 * commandeEnCours and fournisseurEnCours. Importing builds DetailCommande lines from selected
 * sales lines and caps each quantity by what is still unordered.
 */
#pragma warning disable IDE1006
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Entites.Transaction;
using Detail = RENSATIX.Entites.DetailCommande;
using System.Linq;
#endregion
namespace RENSATIX
{
  
    public partial class frmBonDeCommande : QRibbonForm
    {

        #region Events

        /// <summary>
        /// Arrow keys move focus among the detail entry fields. Down and Right both lead to
        /// txtLargeur, Up goes back to txtEtiquette and Left to txtQtePrBoite. Any other key is
        /// ignored here and still reaches the text box normally.
        /// </summary>
        private void txtLongueur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)txtLargeur.Focus();
            if (e.KeyCode == Keys.Up) txtEtiquette.Focus();
            if (e.KeyCode == Keys.Left) txtQtePrBoite.Focus();
            if (e.KeyCode == Keys.Right) txtLargeur.Focus();
        }

        /// <summary>
        /// Same arrow-key scheme for the width field. Down has no target, so pressing it leaves
        /// focus where it is, while Right jumps straight to the add-item button.
        /// </summary>
        private void txtLargeur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) chdDateReception.Focus();
            if (e.KeyCode == Keys.Left) txtLongueur.Focus();
            if (e.KeyCode == Keys.Right) btnAjouterItem.Focus();
        }

        /// <summary>
        /// Uses exactly the targets of txtLargeur_KeyDown, so from either control Up, Left and
        /// Right lead to the same three controls.
        /// </summary>
        private void btnViderChampsDetails_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) chdDateReception.Focus();
            if (e.KeyCode == Keys.Left) txtLargeur.Focus();
            if (e.KeyCode == Keys.Right) btnAjouterItem.Focus();
        }

        /// <summary>
        /// Runs when the fixed-fee box loses focus. The text is first rewritten in the current
        /// culture's currency format, and the value stored on the order is then read back from that
        /// formatted text through champDouble, not from the raw entry.
        /// </summary>
        private void txtFraisFixe_Validating(object sender, CancelEventArgs e)
        {
            txtFraisFixe.Text = txtFraisFixe.Text.champDouble().ToString("C");
            if (this.commandeEnCours != null)
            {
                  // CalculerTotauxCommande receives the order object itself, so the fee is written
                  // onto it first; false and the foreign-currency flag of the selected currency
                  // are passed through unchanged.
                  this.commandeEnCours.FraisFixe = txtFraisFixe.Text.champDouble();
                  CommandeFournisseur.stTotaux stTotaux = Methodes.CalculerTotauxCommande(this.commandeEnCours, false, DeviseSelectionner.deviseEtrangere);
                  txtTotalTaxe1.Text = stTotaux.Taxe1.ToString("C");
                  txtTotalTaxe2.Text = stTotaux.Taxe2.ToString("C");
                  // The two tax boxes come from stTotaux, but the grand total is produced
                  // separately by CalculerTotal.
                  txtTotal.Text = CalculerTotal().ToString("C");
            }
            // The save runs even when no order is loaded, and focus then moves to the reception
            // date, so leaving the fee field both saves and advances the entry order.
            qitmEnregistrer_MenuItemActivated(null, null);
            chdDateReception.Focus();
        }

        /// <summary>
        /// Opens the user search modally. Only when a user was picked is that user's NoVendeur
        /// copied into the seller box, and txtVendeur_Validating is called directly because setting
        /// Text from code does not raise the Validating event.
        /// </summary>
        private void btnAfficherUsager_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frmRecherche = new frmRechercheUsagers();
            frmRecherche.ShowDialog();
            
            if (frmRecherche.usagerSelectionne != null)
            {
                txtVendeur.Text = frmRecherche.usagerSelectionne.NoVendeur;
                txtVendeur_Validating(null, null);
            }
        }
        private void txtVendeur_KeyDown(object sender, KeyEventArgs e)
        {
            //Ouvre la recherche de vendeur avec F1
            if(e.KeyCode == Keys.F1) btnAfficherUsager_Click(null, null);
        }

        /// <summary>
        /// Stores the chosen branch on the order by looking up its id from the displayed name. When
        /// the delivery-address combo has value 0 and the shipping combo has value 1, the three
        /// delivery lines are then rebuilt from the company and branch records.
        /// </summary>
        private void cmboxSuccursaleActive_SelectedIndexChanged(object sender, EventArgs e)
        {
            commandeEnCours.IdSuccursale = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursaleActive.SelectedItem);

            //Mettre l'adresse de la succursale de l'utilisateur comme adresse de livraison
            if (cmboxSuccursaleActive.SelectedItem != null && cmbAdresseLivraison.SelectedValue != null && Convert.ToInt32(cmbAdresseLivraison.SelectedValue) == 0 && cmbAdresseExpedition.SelectedValue != null && Convert.ToInt16(cmbAdresseExpedition.SelectedValue) == 1)
            {
                string nomCompagnie = String.Empty;
                string adresse = String.Empty;
                string telephone = String.Empty;

                // A separate pooled connection serves the lookups made through GetDatabase2, which
                // take the MySqlCommande explicitly; it is closed and disposed at the end of this
                // block.
                var helper = new Connexion(pooling: true);
                helper.MySqlCommande.Connection.Open();

                Entites.Parametre.InfoCompagnie infoCompagnie = new Entites.Parametre.InfoCompagnie(helper.MySqlCommande);
                // The branch comes from the cached LstSuccursales list, matched by comparing its
                // numero with the id looked up again from the selected name.
                Succursale succ = RENSATIX.Entites.Singleton.GetInstance.LstSuccursales.Find(delegate (Succursale s) { return s.numero == Entites.Singleton.GetInstance.GetDatabase2.GetSuccursale.GetIdSuccursaleParNom(helper.MySqlCommande, (string)cmboxSuccursaleActive.SelectedItem); });

                nomCompagnie = infoCompagnie.Nom.ToUpper();
                // The city is appended as stored, without upper-casing, unlike every other part of
                // the address.
                adresse = succ.adresse.ToUpper() + " " + succ.Ville;
                telephone = succ.GetTelephonePrincipal2(helper.MySqlCommande).ToUpper();
                // Example: adresse "10 MAIN ST", Ville "Town", province "north", postal code
                // "a1b2c3" give "10 MAIN ST Town, NORTH A1B2C3" after this line and the next.
                adresse = adresse + ", "+ Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(helper.MySqlCommande, succ.IdProvince).ToUpper();

                adresse = adresse + " "+ succ.CodePostal.ToUpper();
                // Line one holds the company name, line two the full address and line three the
                // branch's main phone number.
                txtAdresseLivraison.Text = nomCompagnie;
                txtAdresseLivraison2.Text = adresse;
                txtAdresseLivraison3.Text = telephone;

                helper.MySqlCommande.Connection.Close();
                helper.Dispose();
            }
        }

        /// <summary>
        /// Loads the first order. The rechercheEnCours flag stops a second navigation from starting
        /// while this one runs; it is set true before the fetch and back to false at the end.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!this.rechercheEnCours)
            {
                // When changes are waiting to be pushed to the supplier, answering No moves on
                // anyway and the pending flag is cleared further down; answering Yes and getting
                // false from SynchroniserCommandeAuFournisseur aborts the move and keeps the
                // current order.
                if (this.syncToSupplier && qitmSynchroniserFournisseur.Enabled)
                {
                    string sync = String.Empty;

                    if (Langue.IsAnglais())
                        sync = "Do you want to synchronize the changes made to this purchase order to the supplier?";
                    else
                        sync = "Désirez-vous synchroniser les modifications apportées à ce bon de commande au fournisseur?";

                    if (MessageBox.Show(sync, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!this.SynchroniserCommandeAuFournisseur())
                        {
                            return;
                        }
                    }
                }

                this.rechercheEnCours = true;
                // If no order exists, commandeEnCours becomes null and the whole refresh below is
                // skipped.
                this.commandeEnCours = CommandeFournisseur.GetPremiereCommande();
                if (this.commandeEnCours != null)
                {
                    if (this.commandeEnCours != null && this.MdiParent != null)
                    {
                        // Other order windows in the same MDI parent are scanned. Their
                        // lblIdCommande text is expected as a caption, a colon and the order
                        // number, and the part after the first colon is compared with the new
                        // NoCommande.
                        foreach (Form frm in this.MdiParent.MdiChildren)
                        {
                            if (frm.GetType() == typeof(frmBonDeCommande) && !ReferenceEquals(frm, this))
                            {
                                // A window whose label is blank shows no order yet and is skipped.
                                if (String.IsNullOrWhiteSpace(((frmBonDeCommande)frm).lblIdCommande.Text.Trim()))
                                {
                                    continue;
                                }

                                // A label without a colon makes Split(':')[1] throw; the empty
                                // catch ignores that window and the scan moves on.
                                try
                                {
                                    if (((frmBonDeCommande)frm).lblIdCommande.Text.Split(':')[1].Trim() == this.commandeEnCours.NoCommande)
                                    {
                                        string messageAffiche = String.Empty;

                                        if (Langue.IsAnglais()) messageAffiche = "This puchase order is already open";


                                        else messageAffiche = "Cette commande est déjà ouverte";


                                        MessageBox.Show(messageAffiche, "Attention");
                                        // The order is released and this window closed so one
                                        // order is never open in two windows; focus then goes to
                                        // the window that already shows it.
                                        commandeEnCours = null;
                                        this.Close();
                                        txtNo.ResetText();
                                        frm.Focus();
                                        return;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }

                    // The supplier is looked up by the number stored on the order; a null result
                    // leads to the branch that clears the supplier card.
                    this.fournisseurEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.commandeEnCours.Fournisseur);
                    txtFournisseur.Text = this.commandeEnCours.Fournisseur;
                    // The provenance is set to historique before AfficherCommande fills the form
                    // from the order.
                    this.provenance = Provenance.historique;
                    AfficherCommande(commandeEnCours);

                    if (this.fournisseurEnCours != null)
                    {
                        // With a known supplier, synchronisation is offered, the supplier card is
                        // filled, the supplier box background is reset and the supplier's tax
                        // group applied.
                        EnableSynchronisationAuFournisseur();
                        RemplirCarteFournisseur(this.fournisseurEnCours);
                        this.txtFournisseur.BackColor = SystemColors.Window;
                        {
                            AttribuerGroupTaxe();
                        }
                    }
                    else
                    {
                        // Without a supplier the card is emptied and the two tax labels fall back
                        // to fixed default captions.
                        ViderFournisseur();
                        this.taxe1 = "T.P.S.";
                        this.taxe2 = "T.V.P.";
                    }

                    // The fee box, groupBox2 and the grid become editable for the loaded order,
                    // and syncToSupplier is cleared because the freshly loaded order has nothing
                    // pending to push.
                    this.txtFraisFixe.Enabled = true;
                    this.groupBox2.Enabled = true;
                    this.dgvItem.Enabled = true;
                    this.syncToSupplier = false;

                    dgvItem.ClearSelection();
                }

                this.rechercheEnCours = false;
            }
        }

        /// <summary>
        /// Moves to the order before the current one. Nothing happens without a current order, and
        /// when GetPrecedenteCommande returns null the current order simply stays on screen.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!this.rechercheEnCours)
            {
                // Same pending-synchronisation prompt as when loading the first order; a failed
                // sync cancels the move.
                if (this.syncToSupplier && qitmSynchroniserFournisseur.Enabled)
                {
                    string sync = String.Empty;

                    if (Langue.IsAnglais())
                        sync = "Do you want to synchronize the changes made to this purchase order to the supplier?";
                    else
                        sync = "Désirez-vous synchroniser les modifications apportées à ce bon de commande au fournisseur?";

                    if (MessageBox.Show(sync, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!SynchroniserCommandeAuFournisseur())
                        {
                            return;
                        }
                    }
                }

                this.rechercheEnCours = true;
                if (this.commandeEnCours != null)
                {
                    var precedente = CommandeFournisseur.GetPrecedenteCommande(this.commandeEnCours.NoCommande);
                    if (precedente != null)
                    {
                        this.commandeEnCours = precedente;
                        if (this.commandeEnCours != null && this.MdiParent != null)
                        {
                            // Same duplicate-window check as in qitmPremier_MenuItemActivated: a
                            // match closes this window and focuses the other one.
                            foreach (Form frm in this.MdiParent.MdiChildren)
                            {
                                if (frm.GetType() == typeof(frmBonDeCommande) && !ReferenceEquals(frm, this))
                                {
                                    if (String.IsNullOrWhiteSpace(((frmBonDeCommande)frm).lblIdCommande.Text.Trim()))
                                    {
                                        continue;
                                    }

                                    try
                                    {
                                        if (((frmBonDeCommande)frm).lblIdCommande.Text.Split(':')[1].Trim() == this.commandeEnCours.NoCommande)
                                        {
                                            string messageAffiche = String.Empty;

                                            if (Langue.IsAnglais()) messageAffiche = "This puchase order is already open";


                                            else messageAffiche = "Cette commande est déjà ouverte";


                                            MessageBox.Show(messageAffiche, "Attention");
                                            commandeEnCours = null;
                                            this.Close();
                                            txtNo.ResetText();
                                            frm.Focus();
                                            return;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }

                        // Same reload of supplier, display, tax group and editable controls as for
                        // the first order.
                        this.fournisseurEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.commandeEnCours.Fournisseur);
                        txtFournisseur.Text = this.commandeEnCours.Fournisseur;
                        this.provenance = Provenance.historique;
                        AfficherCommande(this.commandeEnCours);

                        if (this.fournisseurEnCours != null)
                        {
                            EnableSynchronisationAuFournisseur();
                            RemplirCarteFournisseur(this.fournisseurEnCours);
                            this.txtFournisseur.BackColor = SystemColors.Window;
                            {
                                AttribuerGroupTaxe();
                            }
                        }
                        else
                        {
                            ViderFournisseur();
                            this.taxe1 = "T.P.S.";
                            this.taxe2 = "T.V.P.";
                        }

                        this.txtFraisFixe.Enabled = true;
                        this.groupBox2.Enabled = true;
                        this.dgvItem.Enabled = true;
                        this.syncToSupplier = false;

                        dgvItem.ClearSelection();
                    }
                }

                this.rechercheEnCours = false;
            }
        }

        /// <summary>
        /// Moves to the order after the current one; at the end of the list GetProchaineCommande
        /// returns null and the screen is left unchanged.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!this.rechercheEnCours)
            {
                if (this.syncToSupplier && qitmSynchroniserFournisseur.Enabled)
                {
                    string sync = String.Empty;

                    if (Langue.IsAnglais())
                        sync = "Do you want to synchronize the changes made to this purchase order to the supplier?";
                    else
                        sync = "Désirez-vous synchroniser les modifications apportées à ce bon de commande au fournisseur?";

                    if (MessageBox.Show(sync, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!this.SynchroniserCommandeAuFournisseur())
                        {
                            return;
                        }
                    }
                }

                this.rechercheEnCours = true;
                if (this.commandeEnCours != null)
                {
                    var prochaine = CommandeFournisseur.GetProchaineCommande(this.commandeEnCours.NoCommande);
                    if (prochaine != null)
                    {
                        this.commandeEnCours = prochaine;
                        if (this.commandeEnCours != null && this.MdiParent != null)
                        {
                            // Duplicate-window check against the other order windows, with the
                            // same colon-split label comparison.
                            foreach (Form frm in this.MdiParent.MdiChildren)
                            {
                                if (frm.GetType() == typeof(frmBonDeCommande) && !ReferenceEquals(frm, this))
                                {
                                    if (String.IsNullOrWhiteSpace(((frmBonDeCommande)frm).lblIdCommande.Text.Trim()))
                                    {
                                        continue;
                                    }

                                    try
                                    {
                                        if (((frmBonDeCommande)frm).lblIdCommande.Text.Split(':')[1].Trim() == this.commandeEnCours.NoCommande)
                                        {
                                            string messageAffiche = String.Empty;

                                            if (Langue.IsAnglais()) messageAffiche = "This puchase order is already open";


                                            else messageAffiche = "Cette commande est déjà ouverte";


                                            MessageBox.Show(messageAffiche, "Attention");
                                            commandeEnCours = null;
                                            this.Close();
                                            txtNo.ResetText();
                                            frm.Focus();
                                            return;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }

                        // Reload of supplier data and controls, identical to the other navigation
                        // handlers.
                        this.fournisseurEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.commandeEnCours.Fournisseur);
                        txtFournisseur.Text = this.commandeEnCours.Fournisseur;
                        this.provenance = Provenance.historique;
                        AfficherCommande(this.commandeEnCours);

                        if (this.fournisseurEnCours != null)
                        {
                            EnableSynchronisationAuFournisseur();
                            RemplirCarteFournisseur(this.fournisseurEnCours);
                            this.txtFournisseur.BackColor = SystemColors.Window;
                            {
                                AttribuerGroupTaxe();
                            }
                        }
                        else
                        {
                            ViderFournisseur();
                            this.taxe1 = "T.P.S.";
                            this.taxe2 = "T.V.P.";
                        }

                        this.txtFraisFixe.Enabled = true;
                        this.groupBox2.Enabled = true;
                        this.dgvItem.Enabled = true;
                        this.syncToSupplier = false;

                        dgvItem.ClearSelection();
                    }
                }

                this.rechercheEnCours = false;
            }
        }

        /// <summary>
        /// Loads the last order; like the first-order handler it replaces commandeEnCours even when
        /// the fetch returns null.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!this.rechercheEnCours)
            {
                if (this.syncToSupplier && qitmSynchroniserFournisseur.Enabled)
                {
                    string sync = String.Empty;

                    if (Langue.IsAnglais())
                        sync = "Do you want to synchronize the changes made to this purchase order to the supplier?";
                    else
                        sync = "Désirez-vous synchroniser les modifications apportées à ce bon de commande au fournisseur?";

                    if (MessageBox.Show(sync, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!this.SynchroniserCommandeAuFournisseur())
                        {
                            return;
                        }
                    }
                }

                this.rechercheEnCours = true;
                this.commandeEnCours = CommandeFournisseur.GetDerniereCommande();
                if (this.commandeEnCours != null)
                {
                    if (this.commandeEnCours != null && this.MdiParent != null)
                    {
                        // Duplicate-window check for the last order before it is displayed.
                        foreach (Form frm in this.MdiParent.MdiChildren)
                        {
                            if (frm.GetType() == typeof(frmBonDeCommande) && !ReferenceEquals(frm, this))
                            {
                                if (String.IsNullOrWhiteSpace(((frmBonDeCommande)frm).lblIdCommande.Text.Trim()))
                                {
                                    continue;
                                }

                                try
                                {
                                    if (((frmBonDeCommande)frm).lblIdCommande.Text.Split(':')[1].Trim() == this.commandeEnCours.NoCommande)
                                    {
                                        string messageAffiche = String.Empty;

                                        if (Langue.IsAnglais()) messageAffiche = "This puchase order is already open";


                                        else messageAffiche = "Cette commande est déjà ouverte";


                                        MessageBox.Show(messageAffiche, "Attention");
                                        commandeEnCours = null;
                                        this.Close();
                                        txtNo.ResetText();
                                        frm.Focus();
                                        return;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }

                    // Reload of supplier data and controls for the last order.
                    this.fournisseurEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.commandeEnCours.Fournisseur);
                    txtFournisseur.Text = this.commandeEnCours.Fournisseur;
                    this.provenance = Provenance.historique;
                    AfficherCommande(this.commandeEnCours);

                    if (this.fournisseurEnCours != null)
                    {
                        EnableSynchronisationAuFournisseur();
                        RemplirCarteFournisseur(this.fournisseurEnCours);
                        this.txtFournisseur.BackColor = SystemColors.Window;
                        {
                            AttribuerGroupTaxe();
                        }
                    }
                    else
                    {
                        ViderFournisseur();
                        this.taxe1 = "T.P.S.";
                        this.taxe2 = "T.V.P.";
                    }

                    this.txtFraisFixe.Enabled = true;
                    this.groupBox2.Enabled = true;
                    this.dgvItem.Enabled = true;
                    this.syncToSupplier = false;

                    dgvItem.ClearSelection();
                }

                this.rechercheEnCours = false;
            }
        }

        /// <summary>
        /// From the unit combo, Right goes forward to the reception date and Left back to the
        /// quantity-per-box field.
        /// </summary>
        private void cmboxUMesure_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)chdDateReception.Focus();
            if (e.KeyCode == Keys.Left) txtQtePrBoite.Focus();
        }

        /// <summary>
        /// Importer depuis une transaction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qImporterLigne_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The import dialog receives the transaction id found from the order's
            // ReferenceRensatix, so it offers lines of the sales transaction tied to this order.
            frmImporter frmImporter = new frmImporter(frmImporter.AppelePar.commande, RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(commandeEnCours.ReferenceRensatix));
            frmImporter.ShowDialog();

            // Only rows the user ticked (Selectionner) are imported; a null or empty result leaves
            // the grid untouched.
            if (frmImporter.LstVmImporter != null && frmImporter.LstVmImporter.Count > 0)
            {
                // The list is created on demand so importing works on an order that has no lines
                // yet.
                if (this.detailsCommande == null) this.detailsCommande = new List<Detail>();

                foreach (VmImporter vm in frmImporter.LstVmImporter.FindAll(vm => vm.Selectionner))
                {
                    RENSATIX.Entites.Transaction.Detail detail = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vm.IdLigneTransaction);

                    DetailCommande det = new DetailCommande();
                    det.Reference = commandeEnCours.ReferenceRensatix;
                    det.Produit = vm.Produit;

                    det.DescriptionProduitFr = vm.Description;
                    // The French and English descriptions both receive the same text from the
                    // import row.
                    det.DescriptionProduitAn = vm.Description;

                    DateTime? dateLivr = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDateRequiseParIdLigneTransac(vm.IdLigneTransaction);
                    // The expected delivery date is copied only when the sales line has a required
                    // date; otherwise the line keeps its default.
                    if (dateLivr.HasValue)  det.dateLivraisonPrevue = dateLivr.Value;

                    DemandeCommande.Detail dcDet = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDemandeNonTraite(vm.IdLigneTransaction);

                    // Lines whose pending request is to be reserved or already reserved at the
                    // supplier become reserveChezFourn lines; any other status, or no pending
                    // request, keeps the default type.
                    if (dcDet != null)
                    {
                        if (dcDet.Statut == RENSATIX.Entites.Transaction.Detail.Statut.aReserveChezFournisseur ||
                            dcDet.Statut == RENSATIX.Entites.Transaction.Detail.Statut.reserveChezFournisseur)
                            det.TypeDeCommande = RENSATIX.Entites.DetailCommande.Type.reserveChezFourn;
                    }

                    RENSATIX.Entites.GetDatabase.StructPriorite priorites = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(detail.IdLigneTransaction);

                    // The four priority quantities are summed and taken off the quantity sold.
                    // Example: 10 sold with priorities 2 in hand and 0 elsewhere give maxAcmd 8.
                    decimal priorite = priorites.enmain + priorites.encommande + priorites.entransfert + priorites.aucune;
                    decimal maxAcmd = detail.QteVendue.Value - priorite;

                    Connexion helper2 = new Connexion(pooling: true);
                    helper2.MySqlCommande.Connection.Open();
                    // reste is what is still unordered for this sales line across purchase orders,
                    // read on a separate pooled connection.
                    decimal reste = detail.QteVendue.Value - RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCommande.GetQteCommandeParSequenceBv(helper2.MySqlCommande, detail.IdLigneTransaction);

                    // Example: maxAcmd 8 with 5 already ordered gives reste 5, so 5 is ordered.
                    // With 10 already ordered reste is 0 and maxAcmd stays 8, since the cap
                    // applies only while reste is positive.
                    if (maxAcmd > reste && reste > 0)
                        maxAcmd = reste;
                    helper2.MySqlCommande.Connection.Close();
                    helper2.Dispose();

                    det.ACommander = maxAcmd;

                    det.SequenceBv = vm.IdLigneTransaction;

                    // Missing product, stock or unit ids are stored as 0.
                    det.idProduit = (detail.IdProduit != null) ? detail.IdProduit.Value : 0;
                    det.idStock = (detail.IdStock != null) ? detail.IdStock.Value : 0;
                    det.idUMesure = (detail.IdUniteMesure != null) ? detail.IdUniteMesure.Value : 0;

                    detailsCommande.Add(det);

                    // For a real sales line, any instruction from its order request is added as a
                    // separate instruction line right after the product line, linked by the same
                    // SequenceBv.
                    if (vm.IdLigneTransaction > 0)
                    {
                        DemandeCommande.Detail demande = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDemandeParIdLigneTransac(vm.IdLigneTransaction);

                        if (demande != null && !String.IsNullOrWhiteSpace(demande.Instruction))
                        {
                            Detail detTxt = new Detail();
                            detTxt.Instruction = demande.Instruction;
                            detTxt.SequenceBv = vm.IdLigneTransaction;
                            detTxt.TypeDeLigne = DetailCommande.TypeLigne.instruction;

                            detailsCommande.Add(detTxt);
                        }
                    }
                }

                // Runs once after every selected row has been added, then AfficherDetail redraws
                // the grid from the whole list.
                InitialiserDetailCommande(); 

                AfficherDetail(this.detailsCommande);
            }
        }

        /// <summary>
        /// Opens the sales transaction linked to this order, only for order numbers containing a
        /// dash. The transaction id is resolved from the reference once and kept on the order; when
        /// it is still 0 a French-only error is shown and nothing opens.
        /// </summary>
        private void lblIdCommande_Click(object sender, EventArgs e)
        {
            if(commandeEnCours != null && commandeEnCours.NoCommande != null && commandeEnCours.NoCommande.Contains("-"))
            {
                if (commandeEnCours.IdTransaction == 0)
                {
                    commandeEnCours.IdTransaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(commandeEnCours.ReferenceRensatix);
                    if (commandeEnCours.IdTransaction == 0) { MessageBox.Show("Aucune transaction trouvée.", "Erreur"); return; }
                }

                // The transaction form opens as a non-modal sibling in the same MDI parent.
                frmTransaction2 frm = new frmTransaction2(commandeEnCours.IdTransaction);
                frm.MdiParent = MdiParent;
                frm.Show();
            }
        }

        /// <summary>
        /// Imprimer commmande
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Printing needs a numbered order and a known supplier. A product line counts as
            // validated when its qteCommande is above 0; if the list exists and no line is, the
            // message explains how to validate and nothing prints. When detailsCommande is null
            // the check is skipped and printing proceeds.
            if((commandeEnCours != null && !String.IsNullOrWhiteSpace(commandeEnCours.NoCommande)) && fournisseurEnCours != null)
            {
                if (this.detailsCommande != null && detailsCommande.Count(d => d.qteCommande > 0) <= 0)
                {
                    string aucuneCommande = "Aucun produits de votre commande n'ont été validés. Vous devez passer à travers chacun de vos produits et valider les différents paramètres de commande. Pour ce faire, double-cliquez sur les produits, confirmez les champs obligatoires et enregistrez. Les lignes de produits doivent être vertes.";
                    if (Langue.IsAnglais()) aucuneCommande = "None of the products in your order have been validated. You must go through each of your products and validate the different order parameters. To do this, double-click on the products, confirm the required fields and save. Product lines must be green.";
                    
                    MessageBox.Show(aucuneCommande, "Attention");
                } 
                else
                {
                    // The order is saved first so the output matches the form; the email menu
                    // calls the same Courriel method with true instead of false.
                    qitmEnregistrer_MenuItemActivated(null, null);
                    Courriel(false);

                }
            }
        }

        /// <summary>
        /// Emailing needs a supplier and a saved order, that is one whose Id is above 0; a supplier
        /// without an email address only gets a message.
        /// </summary>
        private void qEnvoyerCourriel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if(fournisseurEnCours != null && commandeEnCours != null && commandeEnCours.Id > 0)
            {
                if (String.IsNullOrWhiteSpace(fournisseurEnCours.Courriel))
                {
                    string noCourriel = "Ce fournisseur ne possède pas d'adresse courriel";
                    if (Langue.IsAnglais()) noCourriel = "This supplier does not have an email address";

                    MessageBox.Show(noCourriel, "Attention");
                }
                else
                {
                    // When direct synchronisation is available and chkParCourriel is not checked,
                    // the user may sync instead; Yes runs the sync handler and returns without
                    // sending any email.
                    if(qitmSynchroniserFournisseur.Enabled && !chkParCourriel.Checked)
                    {
                        string textSyncFourn = "Désirez-vous synchroniser cette commande directement au fournisseur?";

                        if (Langue.IsAnglais()) textSyncFourn = "Do you want to synchronize this order directly to the supplier?";
                        if (MessageBox.Show(textSyncFourn, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            qitmSynchroniserFournisseur_MenuItemActivated(null, null);
                            return;
                        }
                    }
                    
                    // Otherwise the order is saved and then sent with Courriel(true).
                    qitmEnregistrer_MenuItemActivated(null, null);

                    Courriel(true);
                }
            }
        }

        /// <summary>
        /// Reuses the first inventory report already open in the same MDI parent, hiding it before
        /// Show makes it visible again, or creates a new one. FrmBonDeCommande gives the report a
        /// reference back to this order form.
        /// </summary>
        private void qImporterQteMin_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmRapportInventaire inventaire = null;

            if (this.MdiParent != null && this.MdiParent.MdiChildren != null)
            {
                foreach (Form frm in this.MdiParent.MdiChildren)
                {
                    if (frm.GetType() == typeof(frmRapportInventaire))
                    {
                        inventaire = (frmRapportInventaire)frm;
                        inventaire.Visible = false;
                        break;
                    }
                }
            }

            if (inventaire == null) inventaire = new frmRapportInventaire();

            inventaire.FrmBonDeCommande = this;
            inventaire.Show();
        }

        /// <summary>
        /// Closing asks two questions in order: save when isModify is set, then push pending
        /// changes to the supplier. Declining to save does not stop the close; only a sync that the
        /// user accepts and that returns false sets e.Cancel and keeps the form open.
        /// </summary>
        private void frmBonDeCommande_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.isModify)
            {
                string aEnregistrer = "Voulez-vous enregistrer cette commande?";
                if (Langue.IsAnglais()) aEnregistrer = "Do you want to save this order?";

                if (MessageBox.Show(aEnregistrer, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes)) qitmEnregistrer_MenuItemActivated(null, null);
            }

            if(this.syncToSupplier && qitmSynchroniserFournisseur.Enabled)
            {
                string sync = String.Empty;

                if (Langue.IsAnglais())
                    sync = "Do you want to synchronize the changes made to this purchase order to the supplier?";
                else
                    sync = "Désirez-vous synchroniser les modifications apportées à ce bon de commande au fournisseur?";

                if (MessageBox.Show(sync, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!this.SynchroniserCommandeAuFournisseur())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Any background colour given to the supplier box is reset on every text change.
        /// </summary>
        private void txtFournisseur_TextChanged(object sender, EventArgs e)
        {
            this.txtFournisseur.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// On first display the grid is shrunk to fit the form. Example: form width 1000, grid at X
        /// 20 with width 1000 gives 1020 &gt; 1000, so width becomes 990; form height 700, grid at
        /// Y 200 with height 600 gives height 500.
        /// </summary>
        private void frmBonDeCommande_Shown(object sender, EventArgs e)
        {
            if(dgvItem.Location.X + dgvItem.Size.Width > this.Size.Width)
            {
                dgvItem.Size = new Size(this.Size.Width - 10, dgvItem.Size.Height);
            }
            if(dgvItem.Location.Y + dgvItem.Size.Height > this.Size.Height)
            {
                dgvItem.Size = new Size(dgvItem.Size.Width, this.Size.Height - dgvItem.Location.Y);
            }
            dgvItem.ClearSelection();
           

            // Same duplicate check as during navigation, but over Application.OpenForms, so order
            // windows outside the MDI parent count too; here commandeEnCours is left as it is
            // before closing.
            if(this.commandeEnCours!= null)
            {
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm.GetType() == typeof(frmBonDeCommande) && !ReferenceEquals(frm, this))
                    {
                        if (String.IsNullOrWhiteSpace(((frmBonDeCommande)frm).lblIdCommande.Text.Trim()))
                        {
                            continue;
                        }

                        try
                        {
                            if (((frmBonDeCommande)frm).lblIdCommande.Text.Split(':')[1].Trim() == this.commandeEnCours.NoCommande)
                            {
                                string messageAffiche = String.Empty;

                                if (Langue.IsAnglais()) messageAffiche = "This puchase order is already open";


                                else messageAffiche = "Cette commande est déjà ouverte";


                                MessageBox.Show(messageAffiche, "Attention");
                                this.Close();

                                frm.Focus();
                                

                                return;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Back order excludes chkAvisera and chkResChezFourn by unchecking them, relabels the
        /// reception date as approximate and shows the reminder group. Unchecking restores the
        /// resource label from Langue.GetChaine and hides the group, but does not re-check the
        /// other two boxes.
        /// </summary>
        private void chkBackOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBackOrder.Checked)
            {
                chkAvisera.Checked = false;
                chkResChezFourn.Checked = false;
                if (Langue.IsAnglais()) lblReceptionPrevueLe.Text = "Approximate date";
                else lblReceptionPrevueLe.Text = "Date approximative";
                grpRappel.Visible = true;
            }

            else
            {
                lblReceptionPrevueLe.Text = Langue.GetChaine("ReceptionPrevueLe");
                grpRappel.Visible = false;
            }
        }

        /// <summary>
        /// When a valid reception date is entered on a back order, the reminder combo's handler is
        /// run again so the reminder follows the new date.
        /// </summary>
        private void chdDateReception_DateValide(object sender, EventArgs e)
        {
            if(chkBackOrder.Checked) cmbDateRappel_SelectedIndexChanged(null, null);
        }

        #endregion
    }
}
