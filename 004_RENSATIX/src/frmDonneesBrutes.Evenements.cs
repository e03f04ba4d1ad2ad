/*
 * Drives the screen that exports the checked raw-data tables, filtered by a date range, client,
 * supplier, product, user, category, sale type and branch. Each filter textbox is checked on
 * Validating against the shared database singleton; a match puts a readable name in the label
 * beside it, and no match colours the box and returns focus to it. The product and user checks
 * also keep idProduit, idUsager and noVendeur in step with the text. Generate starts Exporter on a
 * pool thread through Task.Run, and ChangeEnableState locks or unlocks the inputs from any thread.
 * Stop and form closing ask before aborting the thread field and then restore the idle screen.
 */
using ClosedXML.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmDonneesBrutes : QRibbonForm
    {
        /// <summary>
        /// Permet de disabled/enabled l'écran sur un thread a parte
        /// </summary>
        private void ChangeEnableState(bool state)
        {
            // Invoke runs the lambda on the UI thread and blocks the caller until it finishes, so
            // a worker thread can call this safely. btnArreter is not in the list, so Stop stays
            // usable while everything else is locked.
            this.Invoke((Action)(() =>
            {
                qitmProduire.Enabled = state;
                dtpAu.txtDate.Enabled = state;
                dtpDu.txtDate.Enabled = state;
                txtClient.Enabled = state;
                txtProduit.Enabled = state;
                txtFournisseur.Enabled = state;
                txtUsager.Enabled = state;
                cmbCategorie.Enabled = state;
                cmbTypeVente.Enabled = state;
                cmbSuccursale.Enabled = state;
                chkDonneesBrutes.Enabled = state;
                chkJumeler.Enabled = state;
                btnRechercherClient.Enabled = state;
                btnRechercherFournisseur.Enabled = state;
                btnRechercherProduit.Enabled = state;
                btnRechercherUsager.Enabled = state;
                qitmViderEcran.Enabled = state;
            }));
        }

        /// <summary>
        /// Switches the visible texts to English at run time.
        /// </summary>
        private void ChargerTraduction()
        {
            // Only English is handled; in any other language the controls keep whatever text they
            // already have.
            if (Langue.IsAnglais())
			{
                qitmQuitter.Title = "Close";
                qitmProduire.Title = "Generate";
                btnArreter.Text = "Stop";
                label1.Text = "From";
                label2.Text = "To";
                label3.Text = "Customer";
                label5.Text = "Supplier";
                label6.Text = "Product";
                label7.Text = "User";
                label4.Text = "Category";
                label8.Text = "Type of sale";
                label9.Text = "Branch";
                label10.Text = "Pair the header and detail on the same Excel sheet";
                Text = "Raw data";
                qitmViderEcran.Title = "Empty screen";
            }
		}

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmProduire_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Refuses to start with an empty selection. Otherwise Exporter runs through Task.Run
            // without being awaited, so this handler returns at once and the UI thread stays free.
            if (chkDonneesBrutes.CheckedItems.Count <= 0)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You must check at least one data table";
                else
                    message = "Vous devez cocher au moins une table de données";
                MessageBox.Show(message, "Attention");
            }
            else
                Task.Run(() => Exporter());
        }

        private void chkDonneesBrutes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so e.NewValue is the state about to
            // apply, not the current one. The item is read by e.Index.
            if (e.NewValue == CheckState.Checked)
            {
                Donnees donnees = (Donnees)chkDonneesBrutes.Items[e.Index];

                // Only header/detail-capable tables are offered for pairing: one of these twelve
                // tables, or mesure.
                if (!(donnees.DonneesEnCours != Donnees.EnumDonnees.commande &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.facture &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.transaction &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.balancecaisse &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.livraison &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.payablefournisseur &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.payablefs &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.commandefs &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.transfert &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.routage &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.echantillon &&
                    donnees.DonneesEnCours != Donnees.EnumDonnees.requisition) ||
                    donnees.DonneesEnCours == Donnees.EnumDonnees.mesure)
                {
                    chkJumeler.Items.Add(donnees);
                }
            }
            else if (e.NewValue == CheckState.Unchecked)
            {
                Donnees donnees = (Donnees)chkDonneesBrutes.Items[e.Index];

                // Uses the same test as the Checked branch, so a table leaves the pairing list
                // exactly when it could have joined it on being checked.
                if (!(
                     donnees.DonneesEnCours != Donnees.EnumDonnees.commande &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.facture &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.transaction &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.balancecaisse &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.livraison &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.payablefournisseur &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.payablefs &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.commandefs &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.transfert &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.routage &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.echantillon &&
                     donnees.DonneesEnCours != Donnees.EnumDonnees.requisition) ||
                     donnees.DonneesEnCours == Donnees.EnumDonnees.mesure
                    )
                    chkJumeler.Items.Remove(donnees);
            }
        }

        /// <summary>
        /// Validating does not set e.Cancel, so focus can still leave an unknown number; the error
        /// colour and the refocus are the only signal. e is never read, which is why the search
        /// button can call this with nulls.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtClient.Text))
                lblClient.ResetText();
            else
            {
                Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                // Companies show only Nom and individuals show Prenom, a space and Nom. A client
                // whose type is neither falls to the not-found branch, as a null client does.
                if (client != null && client.TypeDeClient == Client.TypeClient.compagnie)
                    lblClient.Text = client.Nom;
                else if (client != null && client.TypeDeClient == Client.TypeClient.particulier)
                    lblClient.Text = client.Prenom + ' ' + client.Nom;
                else
                {
                    // Util.GetCouleurTextbox marks the error. The next edit clears it through
                    // txtClient_TextChanged.
                    lblClient.ResetText();
                    txtClient.BackColor = Util.GetCouleurTextbox;
                    txtClient.Focus();
                    txtClient.SelectAll();
                }
            }
        }

        /// <summary>
        /// Any edit removes the error colour set by a failed validation.
        /// </summary>
        private void txtClient_TextChanged(object sender, EventArgs e)
        {
            txtClient.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Once the dialog closes, a chosen client's number goes into the box and is validated at
        /// once, so the label fills without moving focus.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frmRechercheClient = new frmRechercheClient(false, true);
            frmRechercheClient.ShowDialog();
            if (frmRechercheClient.ClientSelectionne != null)
            {
                txtClient.Text = frmRechercheClient.ClientSelectionne.Numero;
                // The handler is called directly with null arguments because it uses neither of
                // them.
                txtClient_Validating(null, null);
            }
        }

        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
                lblFournisseur.ResetText();
            else
            {
                Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());

                if (fournisseur != null)
                    lblFournisseur.Text = fournisseur.Nom;
                else
                {
                    lblFournisseur.ResetText();
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtFournisseur.Focus();
                    txtFournisseur.SelectAll();
                }
            }
        }

        private void txtFournisseur_TextChanged(object sender, EventArgs e)
        {
            txtFournisseur.BackColor = SystemColors.Window;
        }

        private void btnRechercherFournisseur_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frmRechercheFournisseur = new frmRechercheFournisseur(false, false, false, false);
            frmRechercheFournisseur.ShowDialog();
            if (frmRechercheFournisseur.FournisseurSelectionne != null)
            {
                txtFournisseur.Text = frmRechercheFournisseur.FournisseurSelectionne.Numero;
                txtFournisseur_Validating(null, null);
            }
        }

        /// <summary>
        /// Keeps idUsager and noVendeur in step with the text. An empty box or an unknown user
        /// resets both to 0 and string.Empty, so no stale user is left behind.
        /// </summary>
        private void txtUsager_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUsager.Text))
            {
                lblUsager.ResetText();
                this.idUsager = 0;
                this.noVendeur = string.Empty;
            }
            else
            {
                // Looks the user up from the trimmed text. On a match the canonical NomUsager
                // replaces what was typed.
                Usager usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text.Trim());
                if (usager != null)
                {
                    this.idUsager = usager.Id;
                    this.noVendeur = usager.NoVendeur;
                    // Writing Text raises txtUsager_TextChanged, which restores the normal
                    // background colour.
                    txtUsager.Text = usager.NomUsager;
                    lblUsager.Text = usager.Prenom + ' ' + usager.Nom;
                }
                else
                {
                    lblUsager.ResetText();
                    txtUsager.BackColor = Util.GetCouleurTextbox;
                    txtUsager.Focus();
                    txtUsager.SelectAll();
                    this.idUsager = 0;
                    this.noVendeur = string.Empty;
                }
            }
        }

        private void txtUsager_TextChanged(object sender, EventArgs e)
        {
            txtUsager.BackColor = SystemColors.Window;
        }

        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frmRechercheUsagers = new frmRechercheUsagers();
            frmRechercheUsagers.ShowDialog();
            if (frmRechercheUsagers.usagerSelectionne != null)
            {
                txtUsager.Text = frmRechercheUsagers.usagerSelectionne.NomUsager;
                txtUsager_Validating(null, null);
            }
        }

        /// <summary>
        /// The product box takes any text that Methodes.GetProduitStock can resolve. A blank or
        /// unresolved box sets idProduit back to 0.
        /// </summary>
        private void txtProduit_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtProduit.Text))
            {
                lblProduit.ResetText();
                this.idProduit = 0;
            }
            else
            {
                // The lookup returns a plain object that can be a Produit or a Stock, so the next
                // step branches on its run-time type.
                object produitStock = Methodes.GetProduitStock(txtProduit.Text.Trim(),
                    Methodes.TypeDeRecherche.AucuneCondition, false, false);

                Entites.Produit produit = null;
                // GetType() == typeof needs the exact type, so an instance of a derived type would
                // take the not-found branch. For a Stock, the product is loaded by its idProduit
                // and the box is rewritten with that product's number.
                if (produitStock != null && produitStock.GetType() == typeof(Entites.Produit))
                    produit = (Entites.Produit)produitStock;
                else if (produitStock != null && produitStock.GetType() == typeof(Entites.Stock))
                {
                    produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(((Stock)produitStock).idProduit);
                    txtProduit.Text = produit.numero;
                }

                // The label uses the description in the current language: descriptionAn for
                // English and descriptionFr otherwise. idProduit is set the same way in both
                // cases.
                if (produit != null && Langue.IsAnglais())
                {
                    lblProduit.Text = produit.descriptionAn;
                    this.idProduit = produit.id;
                }
                else if (produit != null && !Langue.IsAnglais())
                {
                    lblProduit.Text = produit.descriptionFr;
                    this.idProduit = produit.id;
                }
                else
                {
                    // This is reached when nothing was found or the result was of another type. It
                    // marks the box and clears idProduit.
                    lblProduit.ResetText();
                    txtProduit.BackColor = Util.GetCouleurTextbox;
                    txtProduit.Focus();
                    txtProduit.SelectAll();
                    this.idProduit = 0;
                }
            }
        }

        private void txtProduit_TextChanged(object sender, EventArgs e)
        {
            txtProduit.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Unlike the other search buttons, this one fills idProduit, the code and the label
        /// straight from the dialog's selection and does not run txtProduit_Validating. The label
        /// therefore shows DescriptionProduit whatever the language.
        /// </summary>
        private void btnRechercherProduit_Click(object sender, EventArgs e)
        {
            frmRechercheInv3 frmProduit = new frmRechercheInv3(null, false, false, false);
            frmProduit.ShowDialog();
            if (frmProduit.ProduitSelectionne != null)
            {
                this.idProduit = frmProduit.ProduitSelectionne.IdProduit;
                txtProduit.Text = frmProduit.ProduitSelectionne.CodeProduit;
                lblProduit.Text = frmProduit.ProduitSelectionne.DescriptionProduit;
            }
        }

        /// <summary>
        /// Closing during an export asks first. No keeps the form open through e.Cancel, and Yes
        /// aborts the thread and lets the close go on.
        /// </summary>
        private void frmDonneesBrutes_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (thread != null && thread.IsAlive)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "A data export process is underway. Would you like to cancel it?";
                else
                    message = "Un processus d'exportation des données est en cours. Désirez-vous le canceller?";

                // The DialogResult is compared with Equals, and any answer other than No counts as
                // consent to abort.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    e.Cancel = true;
                else
                    thread.Abort();
            }
        }

        /// <summary>
        /// Does nothing unless the thread field holds a live thread. Answering No returns before
        /// anything on the screen changes.
        /// </summary>
        private void btnArreter_Click(object sender, EventArgs e)
        {
            if(thread != null && thread.IsAlive)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "A data export process is underway. Would you like to cancel it?";
                else
                    message = "Un processus d'exportation des données est en cours. Désirez-vous le canceller?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                else
                    thread.Abort();

                // After the abort the idle screen is restored here: inputs enabled, module label
                // cleared and progress bar at 0.
                ChangeEnableState(true);
                lblModuleEnCours.ResetText();
                progressBar1.Value = 0;
            }
        }

        /// <summary>
        /// Puts every filter and selection back to its empty state, including the idProduit,
        /// idUsager and noVendeur fields that the validators keep.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Setting the date to now and then clearing the inner textbox leaves both date boxes
            // showing blank.
            dtpAu.Date = DateTime.Now;
            dtpDu.Date = DateTime.Now;
            dtpAu.txtDate.ResetText();
            dtpDu.txtDate.ResetText();
            txtClient.ResetText();
            lblClient.ResetText();
            txtFournisseur.ResetText();
            lblFournisseur.ResetText();
            txtProduit.ResetText();
            lblProduit.ResetText();
            this.idProduit = 0;
            txtUsager.ResetText();
            lblUsager.ResetText();
            this.idUsager = 0;
            this.noVendeur = string.Empty;
            // Category and sale type are left with no selection at index -1. Branch goes back to
            // its first entry, so it must hold at least one item.
            cmbCategorie.SelectedIndex = -1;
            cmbTypeVente.SelectedIndex = -1;
            cmbSuccursale.SelectedIndex = 0;
            // Unchecking raises chkDonneesBrutes_ItemCheck for each item that was checked, and
            // that handler takes the paired tables out of chkJumeler, so the pairing list empties
            // without code of its own.
            for (int i = 0; i < chkDonneesBrutes.Items.Count; i++)
            {
                chkDonneesBrutes.SetItemChecked(i, false);
            }
        }

        private void btnAide_Click(object sender, EventArgs e)
        {
            frmDonneesBrutesHelp frm = new frmDonneesBrutesHelp();
            frm.ShowDialog();
        }

        /// <summary>
        /// Frees the components container, when there is one, before the base form disposes its own
        /// resources. The check on disposing means this happens only on an explicit Dispose, not
        /// during finalization.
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
