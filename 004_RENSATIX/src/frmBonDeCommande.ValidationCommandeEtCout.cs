/*
 * Handles field validation, buttons and menu actions on the purchase order form: loading an order
 * by its number, checking the ordered quantity, recomputing the selling price when the cost or
 * transport fees change, looking up the seller, cancelling, and clearing the detail fields. Most
 * handlers that query the database create a Connexion, open its MySqlCommande connection, and
 * close and dispose it before each return. txtNo_Validating fills the shared fields
 * commandeEnCours and fournisseurEnCours and sets provenance and syncToSupplier. The cost and
 * transport handlers recompute a price only once commandeEnCours is set, and
 * qitmAnnuler_MenuItemActivated reads syncToSupplier to decide whether to offer a synchronization
 * before clearing.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
        /// <summary>
        /// An empty supplier box returns at once, so its background colour stays as it was.
        /// </summary>
        private void lblFournisseurProduit_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(lblFournisseurProduit.Text))
                return;

            // Compares case-insensitively against the current supplier number and highlights the
            // box when they differ. With no current supplier the box is highlighted too.
            if (fournisseurEnCours == null || lblFournisseurProduit.Text.ToUpper().Trim() != fournisseurEnCours.Numero.ToUpper())
            {
                lblFournisseurProduit.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                lblFournisseurProduit.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// Adjusts and checks the ordered quantity of the detail line being entered. The connection
        /// opened here is closed on both exits: the early return for products with a square-metre
        /// conversion and the end of the method.
        /// </summary>
        private void txtCommande_Validating(object sender, CancelEventArgs e)
        {
            Connexion Cnn = new Connexion(true);
            Cnn.MySqlCommande.Connection.Open();

            var leProd = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(Cnn.MySqlCommande, txtProduit.Text.Trim());
            // A product with a nonzero ConversionMetreCarre skips the whole check, and the typed
            // quantity is left as it is.
            if (leProd != null && leProd.ConversionMetreCarre != 0)
            {
                Cnn.MySqlCommande.Connection.Close();
                Cnn.Dispose();
                return;

            }

            // Modified is true only after the user edits the box, because setting Text from code
            // resets it. Values written by this form therefore do not trigger the adjustment
            // again.
            if (txtCommande.Modified)
            {
                decimal cmd = Methodes.champDecimal(txtCommande.Text);
                // A negative entry is treated as zero, so "-5" becomes 0 before the adjustment.
                if (cmd < 0)
                    cmd = 0;

                Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmboxCategorie.SelectedValue));
                // The base passed is the "multiple of" value when that box is checked, and the
                // total square feet otherwise. cmd is passed by reference and comes back with the
                // adjusted quantity.
                Methodes.AjusterQuantite(chkBoiteComplete.Checked, chkMultipleDe.Checked, chkMultipleDe.Checked ? Methodes.champDecimal(txtMultipleDe.Text) : Methodes.champDecimal(txtPiedCarreTotal.Text), Methodes.champDecimal(txtQtePrBoite.Text), cat, ref cmd, false);

                DetailCommande dtl = null;
                // A saved detail line is read back from the database only when a grid row is
                // selected while the grid is disabled. Its id comes from detailsCommande at the
                // selected row's index.
                if (dgvItem.SelectedRows.Count > 0 && dgvItem.Enabled == false)
                    dtl = Singleton.GetInstance.GetDatabase2.GetCommande.GetDetailCommandeParId(Cnn.MySqlCommande, detailsCommande[dgvItem.SelectedRows[0].Index].idLigneCommande);


                if (dtl != null)
                {
                    // A positive SequenceBv gives the transaction line used to look up the
                    // quantity already delivered.
                    if (dtl.SequenceBv > 0)
                    {
                        decimal qteLivre = LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac2(Cnn.MySqlCommande, dtl.SequenceBv);
                        if (Methodes.champDecimal(txtCommande.Text) < qteLivre)
                        {
                            string Message;
                            if (Langue.IsAnglais())
                                Message = "You can not enter a quantity less than the quantity delilvered. Quantity delivered : " + Methodes.DecimalToString(qteLivre);
                            else
                                Message = "Vous ne pouvez pas inscrire une quantité inférieure à la quantité livrée. Quantité livrée : " + Methodes.DecimalToString(qteLivre);
                            MessageBox.Show(Message, "Attention");
                            // If the quantity is rejected, it reverts to the saved qteCommande.
                            // For example, with 10 delivered and 6 typed, the message shows and
                            // the box is refilled with the saved quantity.
                            cmd = dtl.qteCommande;
                        }
                    }

                    // The same revert applies when the typed quantity is below the quantity
                    // already received on this line.
                    if (Methodes.champDecimal(txtCommande.Text.Trim()) < dtl.qteRecu)
                    {
                        string Message;
                        if (Langue.IsAnglais())
                            Message = "You can not enter a quantity less than the quantity received. Quantity received : " + Methodes.DecimalToString(dtl.qteRecu);
                        else
                            Message = "Vous ne pouvez pas inscrire une quantité inférieure à la quantité reçue. Quantité reçue : " + Methodes.DecimalToString(dtl.qteRecu);
                        MessageBox.Show(Message, "Attention");
                        cmd = dtl.qteCommande;
                    }

                    // The projected availability is disponible minus the saved quantity plus the
                    // new one. For example, 2 − 10 + 5 = −3 is below zero and shows the warning.
                    // This check only warns and leaves cmd unchanged.
                    if (dtl.qteCommande > 0)
                    {
                        if (Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(Cnn.MySqlCommande, dtl.idStock, dtl.idSuccursale, true).disponible - dtl.qteCommande + Methodes.champDecimal(txtCommande.Text) < 0)
                        {
                            string Message;
                            if (Langue.IsAnglais())
                                Message = "Be advised that you order below requirements. Priorities will be removed up to the quantity ordered, and a notification will be sent to the sellers concerned.";
                            else
                                Message = "Soyez avisé que vous commandez en dessous des besoins. Les priorités seront supprimées jusqu'à concurrence de la quantité commandée et une notification sera envoyée aux vendeurs concernés.";
                            MessageBox.Show(Message, "Attention");
                        }
                    }
                }
                // The result is written back as formatted text, which also clears Modified.
                txtCommande.Text = Methodes.DecimalToString(cmd);
            }

            Cnn.MySqlCommande.Connection.Close();
            Cnn.Dispose();
        }

        /// <summary>
        /// Opens the order search dialog and loads the chosen order through txtNo_Validating. Null
        /// arguments are fine here because that handler never reads them.
        /// </summary>
        private void pictureBox6_Click(object sender, EventArgs e)
        {
            frmRechercheCommande2 rc2 = new frmRechercheCommande2();
            rc2.ShowDialog();
            if (rc2.CommandeSelectionnee == null)
                return;
            txtNo.Text = rc2.CommandeSelectionnee.NoCommande;
            txtNo_Validating(null, null);
        }

        private void txtNo_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 in the order number box opens the same search as the picture box.
            if (e.KeyCode == Keys.F1)
                pictureBox6_Click(null, null);
        }

        /// <summary>
        /// Loads the order whose number was typed. First it refuses the number if another open
        /// purchase order form already shows the same order.
        /// </summary>
        private void txtNo_Validating(object sender, CancelEventArgs e)
        {
            if (Methodes.IsEmpty(txtNo))
                return;

            foreach (var form in Application.OpenForms)
            {
                if (form.GetType() == typeof(frmBonDeCommande))
                {
                    if (form == this)
                        continue;

                    // Forms that have no order loaded are skipped.
                    if (string.IsNullOrWhiteSpace(((frmBonDeCommande)form).lblIdCommande.Text.Trim()))
                        continue;

                    try
                    {
                        // The number is taken as the text after the first ':' in the other form's
                        // lblIdCommande. If there is no ':', the index throws, the empty catch
                        // swallows it, and that form is skipped.
                        if (((frmBonDeCommande)form).lblIdCommande.Text.Split(':')[1].Trim() == txtNo.Text.Trim())
                        {

                            string message;
                            if (Langue.IsAnglais())
                                message = "This puchase order is already open";
                            else
                                message = "Cette commande est déjà ouverte";

                            MessageBox.Show(message, "Attention");
                            txtNo.ResetText();
                            ((frmBonDeCommande)form).Focus();
                            // When a duplicate is found, the other form gets focus and this one
                            // closes, so only one window edits a given order.
                            Close();
                            return;
                        }
                    }
                    catch (Exception)
                    {

                    }

                }
            }

            // The lookup uses the untrimmed text, while the duplicate check above compares trimmed
            // values.
            commandeEnCours = CommandeFournisseur.GetCommandeParNumero(txtNo.Text);

            if (commandeEnCours == null)
            {
                // Clearing goes through the cancel action, which may first offer to synchronize
                // pending changes to the supplier.
                qitmAnnuler_MenuItemActivated(null, null);
                MessageBox.Show(Langue.GetChaine("CommandeInvalide"), Langue.GetChaine("erreur"));

                txtNo.ResetText();
                txtNo.Focus();
            }
            else
            {
                ViderDetail();

                // The supplier is looked up by the number stored on the order. If it is not found,
                // the supplier card, synchronization setup and tax group are skipped, but the
                // order is still displayed.
                fournisseurEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(commandeEnCours.Fournisseur);
                txtFournisseur.Text = commandeEnCours.Fournisseur;
                provenance = Provenance.historique;
                AfficherCommande(commandeEnCours, null);
                if (fournisseurEnCours != null)
                {
                    EnableSynchronisationAuFournisseur();
                    RemplirCarteFournisseur(fournisseurEnCours, false);
                    txtFournisseur.BackColor = System.Drawing.SystemColors.Window;

                    if (fournisseurEnCours != null)
                        AttribuerGroupTaxe();
                }

                // The fixed fees, the detail group and the item grid are enabled for the loaded
                // order.
                txtFraisFixe.Enabled = true;
                groupBox2.Enabled = true;
                dgvItem.Enabled = true;

                // The header fields leave the tab order, so tabbing skips them once an order is
                // loaded.
                txtFournisseur.TabStop = false;
                txtPrepose.TabStop = false;
                txtFacture.TabStop = false;
                txtCommentaire.TabStop = false;
                cmboxSuccursaleActive.TabStop = false;
                txtVendeur.TabStop = false;
                txtNo.TabStop = false;
                // A freshly loaded order has no pending changes, so cancelling right away does not
                // ask about synchronization.
                syncToSupplier = false;

                // The number box is cleared after loading.
                txtNo.ResetText();

                dgvItem.ClearSelection();
                cmboxSuccursaleActive.Select(0, 0);
            }
        }

        /// <summary>
        /// Validates the unit cost. When an order is loaded and a category is chosen, it recomputes
        /// the selling price from this cost through DeterminerMargeProfit2. In every case the box
        /// is reformatted as currency.
        /// </summary>
        private void txtCout_Validating(object sender, CancelEventArgs e)
        {
            if (Methodes.IsEmpty(txtProduit))
                return;

            if (!txtCout.Modified)
                return;

            // Despite its name, Quantite holds the cost that was entered.
            decimal Quantite = Methodes.champDecimal(txtCout.Text);
            if (Quantite < 0)
                Quantite = 0;

            if (commandeEnCours != null && cmboxCategorie.SelectedIndex >= 0)
            {
                Connexion Cnn = new Connexion(true);
                Cnn.MySqlCommande.Connection.Open();
                Entites.Parametre.Comptabilite _Comptabilite = new Entites.Parametre.Comptabilite(Cnn.MySqlCommande);
                bool DeviseDifferente = false;
                // A currency other than the accounting default makes an exchange rate above zero
                // mandatory. With the default currency, a rate of 0 is passed on.
                if (Convert.ToInt32(cmbDevise.SelectedValue) != _Comptabilite.IdDeviseDefaut)
                    DeviseDifferente = true;

                if (DeviseDifferente && Methodes.champDecimal(txtTauxChange.Text) <= 0)
                {
                    string Message;
                    if (Langue.IsAnglais())
                        Message = "You must enter a currency exchange rate";
                    else
                        Message = "Vous devez saisir un taux de change";
                    MessageBox.Show(Message, "Attention");
                    txtTauxChange.Focus();
                    Cnn.MySqlCommande.Connection.Close();
                    Cnn.Dispose();
                    // Returning here skips the reformatting and leaves txtCout marked as Modified,
                    // so the next validation runs the check again.
                    return;
                }

                decimal TauxChange = DeviseDifferente ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0;

                // The product is reloaded, then its dimensions are replaced with the unsaved
                // values from the form, so the margin is computed from what is on screen.
                // An unknown product number skips the margin calculation.
                Produit ProduitModifie = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(Cnn.MySqlCommande, txtProduit.Text.Trim());
                if (ProduitModifie == null)
                {
                    Cnn.MySqlCommande.Connection.Close();
                    Cnn.Dispose();
                    return;
                }
                ProduitModifie.Epaisseur = Methodes.champDecimal(txtEpaisseur.Text.Trim());
                ProduitModifie.Couvrance = Methodes.champDecimal(txtCouvrance.Text.Trim());
                ProduitModifie.Largeur = (float)Methodes.champDecimal(txtLargeur.Text.Trim());
                ProduitModifie.Longueur = (float)Methodes.champDecimal(txtLongueur.Text.Trim());

                (decimal Cout, decimal Prix) resultat = Methodes.DeterminerMargeProfit2(Cnn.MySqlCommande, Quantite, Methodes.champDecimal(txtPrixVente.Text.Trim()), Methodes.champDecimal(txtFraisTransport.Text.Trim()), Convert.ToInt32(cmboxCategorie.SelectedValue), commandeEnCours.Fournisseur, Methodes.MontantValide.cout, true, ProduitModifie.ConversionMetreCarre, ProduitModifie.Fabricant, DeviseDifferente, TauxChange, ProduitModifie.id);
                var CoutUni = resultat.Cout;
                var Profit = resultat.Prix;

                // Only a positive result replaces the selling price. It is also stored as
                // PrixVenteModifie on the selected supplier product, when one is selected.
                if (Profit > 0)
                {
                    txtPrixVente.Text = Profit.ToString("C");
                    if (produitFournisseurSelectionne != null)
                        produitFournisseurSelectionne.PrixVenteModifie = Profit;
                }
                Cnn.MySqlCommande.Connection.Close();
                Cnn.Dispose();
            }

            // The "C" format uses the current culture's currency. Resetting Modified stops an
            // unchanged box from being recomputed on the next validation.
            txtCout.Text = Quantite.ToString("C");
            txtCout.Modified = false;
        }

        /// <summary>
        /// Validates the transport fees in the same way as the cost, but through
        /// DeterminerMargeProfit. That method receives the cost and selling price already on
        /// screen, plus these fees. The product is reloaded without the on-screen dimension
        /// overrides, and PrixVenteModifie is not updated.
        /// </summary>
        private void txtFraisTransport_Validating(object sender, CancelEventArgs e)
        {
            if (Methodes.IsEmpty(txtProduit))
                return;

            if (!txtFraisTransport.Modified)
                return;

            decimal Quantite = Methodes.champDecimal(txtFraisTransport.Text);
            if (Quantite < 0)
                Quantite = 0;

            if (commandeEnCours != null && cmboxCategorie.SelectedIndex >= 0)
            {
                Entites.Parametre.Comptabilite _Comptabilite = new Entites.Parametre.Comptabilite();
                bool DeviseDifferente = false;
                if (Convert.ToInt32(cmbDevise.SelectedValue) != _Comptabilite.IdDeviseDefaut)
                    DeviseDifferente = true;
                if (DeviseDifferente && Methodes.champDecimal(txtTauxChange.Text) <= 0)
                {
                    string Message;
                    if (Langue.IsAnglais())
                        Message = "You must enter a currency exchange rate";
                    else
                        Message = "Vous devez saisir un taux de change";
                    MessageBox.Show(Message, "Attention");
                    txtTauxChange.Focus();
                    // As with the cost, this early exit leaves the box unformatted and still
                    // Modified.
                    return;
                }
                decimal TauxChange = DeviseDifferente ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0;
                Produit ProduitModifie = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim(), null, null, true);
                // An unknown product number ends the method here, before the reformatting.
                if (ProduitModifie == null)
                    return;
                (decimal Cout, decimal Prix) resultat = Methodes.DeterminerMargeProfit(Methodes.champDecimal(txtCout.Text.Trim()), Methodes.champDecimal(txtPrixVente.Text.Trim()), Quantite, Convert.ToInt32(cmboxCategorie.SelectedValue), commandeEnCours.Fournisseur, Methodes.MontantValide.cout, true, ProduitModifie.ConversionMetreCarre, ProduitModifie.Fabricant, DeviseDifferente, TauxChange,ProduitModifie.id);
                var CoutUni = resultat.Cout;
                var Profit = resultat.Prix;

                if (Profit > 0)
                    txtPrixVente.Text = Profit.ToString("C");
            }

            txtFraisTransport.Text = Quantite.ToString("C");
            txtFraisTransport.Modified = false;
        }

        /// <summary>
        /// Cancels the current entry. If there are unsynchronized changes and synchronization is
        /// available, the user is asked first. A failed synchronization stops the cancel and keeps
        /// all fields; answering No clears without synchronizing.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (syncToSupplier && qitmSynchroniserFournisseur.Enabled)
            {
                string Message;
                if (Langue.IsAnglais())
                    Message = "Do you want to synchronize the changes made to this purchase order to the supplier?";
                else
                    Message = "Désirez-vous synchroniser les modifications apportées à ce bon de commande au fournisseur?";
                if (MessageBox.Show(Message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!SynchroniserCommandeAuFournisseur())
                    {
                        return;
                    }
                }
            }

            ViderChamps();
            // The form returns to internal mode with no supplier.
            // EnableSynchronisationAuFournisseur runs after fournisseurEnCours is cleared, so it
            // sees no supplier.
            provenance = Provenance.interne;
            fournisseurEnCours = null;
            EnableSynchronisationAuFournisseur();
            txtVendeur.Enabled = true;
            txtProduit.Enabled = true;
            // Both import actions stay disabled until something enables them again.
            qImporter.Enabled = false;
            qImporterLigne.Enabled = false;
        }


        /// <summary>
        /// Saves the detail fields as a line of the order through EnregistrerDetail(false).
        /// </summary>
        private void btnAjouterItem_Click(object sender, EventArgs e)
        {
            EnregistrerDetail(false);
        }

        /// <summary>
        /// Resolves the seller from the typed text.
        /// </summary>
        private void txtVendeur_Validating(object sender, CancelEventArgs e)
        {
            if (Methodes.IsEmpty(txtVendeur))
            {
                lblNomVendeur.ResetText();
            }
            else
            {
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text);
                if (usager != null)
                {
                    // If a seller is found, the box is replaced with the seller's own number and
                    // the name is shown. Anything that resolves to a user is normalized this way.
                    txtVendeur.Text = usager.NoVendeur;
                    lblNomVendeur.Text = usager.NomUsager;
                }
                else
                {

                    // If no seller matches, an error shows, both fields are cleared and focus
                    // returns to the box.
                    MessageBox.Show(Langue.GetChaine("VendeurInvalide"), Langue.GetChaine("erreur"));
                    txtVendeur.ResetText();
                    lblNomVendeur.ResetText();
                    txtVendeur.Focus();
                }
            }
        }

        /// <summary>
        /// The Down arrow moves to the label field, and F1 opens the description lookup.
        /// </summary>
        private void txtDescription_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                txtEtiquette.Focus();
            else if (e.KeyCode == Keys.F1)
            {
                lblDescription_Click(null, null);
            }
        }

        /// <summary>
        /// Clears the detail fields so a new line can be entered.
        /// </summary>
        private void btnViderChampsDetails_Click(object sender, EventArgs e)
        {
            Connexion Cnn = new Connexion(true);
            Cnn.MySqlCommande.Connection.Open();
            // When the order refers to a transaction (ReferenceRensatix above zero), the total
            // already paid on it is shown as the deposit. If the transaction is not found, the
            // deposit shown is 0.
            if (commandeEnCours != null && commandeEnCours.ReferenceRensatix > 0)
            {
                decimal deposit = 0;
                Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(Cnn.MySqlCommande, commandeEnCours.ReferenceRensatix);
                if (transac != null)
                    deposit = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParTransac(Cnn.MySqlCommande, transac.IdTransaction);
                string Message;
                if (Langue.IsAnglais())
                    Message = "This transaction includes " + deposit.ToString("C") + " deposit";
                else
                    Message = "Un dépôt de " + deposit.ToString("C") + " est inclus dans ce dossier";
                lblTransportNegocier.Text = Message;
            }

            // In consultation mode the detail fields stay locked.
            if (!consultation)
                DebloquerChampDetail();
            // For order numbers containing a hyphen, product entry and product search stay
            // disabled, even after the fields are unlocked above.
            if (commandeEnCours != null && !string.IsNullOrWhiteSpace(commandeEnCours.NoCommande) && commandeEnCours.NoCommande.Contains("-"))
            {
                txtProduit.Enabled = false;
                btnRechercheProduit.Enabled = false;
            }
            ViderDetail();

            // The grid selection is cleared before the product box gets focus.
            dgvItem.ClearSelection();
            txtProduit.Focus();
            Cnn.MySqlCommande.Connection.Close();
            Cnn.Dispose();
        }



    }
}
