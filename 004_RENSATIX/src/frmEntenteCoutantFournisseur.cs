/*
 * Edits a supplier cost agreement. The supplier number and category code are looked up in the
 * database as the user leaves each box, and the found name or description is shown beside it. Two
 * radio buttons choose whether the markup on cost or the two sale-price discounts can be edited.
 * Any text change in the tracked fields sets isModify and enables the save item. Closing the form
 * or using the clear item then asks whether to save, and Enregistrer's checks decide whether the
 * action goes ahead.
 */
using ControlesRensatix;
using DevExpress.XtraPrinting.Preview;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmEntenteCoutantFournisseur : QRibbonForm
    {
        #region Variables

        /// <summary>
        /// Set by TextChangedEvent and read by the closing and clear handlers to decide whether to
        /// ask about saving.
        /// </summary>
        private bool isModify;

        #endregion

        #region Interface graphique

        public frmEntenteCoutantFournisseur()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it wires handlers onto the controls created
            // there.
            Chargement();
        }

        private void Chargement()
        {
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(new Control[] { txtNumero, txtNumeroFournisseur, txtNumeroCategorie, dtpDebut.txtDate, dtpFin.txtDate, txtMajCoutant, txtEscomptePrix, txtEscompteAdditionnel });
            // Both pickers get today's date, but their visible text is blanked, so the date fields
            // start empty. These resets run before the TextChanged handlers are attached below, so
            // they do not mark the form as modified.
            dtpDebut.Date = DateTime.Now;
            dtpFin.Date = DateTime.Now;
            dtpDebut.txtDate.ResetText();
            dtpFin.txtDate.ResetText();

            // Each percentage box is normalised when the user leaves it.
            txtMajCoutant.Validating += TextBoxPercentage_validating;
            txtEscomptePrix.Validating += TextBoxPercentage_validating;
            txtEscompteAdditionnel.Validating += TextBoxPercentage_validating;

            // txtNumero is not in this list, so editing only the agreement number neither sets
            // isModify nor enables saving.
            txtNumeroFournisseur.TextChanged += TextChangedEvent;
            txtNumeroCategorie.TextChanged += TextChangedEvent;
            dtpDebut.txtDate.TextChanged += TextChangedEvent;
            dtpFin.txtDate.TextChanged += TextChangedEvent;
            txtMajCoutant.TextChanged += TextChangedEvent;
            txtEscomptePrix.TextChanged += TextChangedEvent;
            txtEscompteAdditionnel.TextChanged += TextChangedEvent;
        }

        /// <summary>
        /// Reformats a typed percentage as a fraction shown with two decimals. Typing 12.5 gives
        /// 0.125, which is shown in "P2" format as 12.50 in the current culture's percent layout; a
        /// negative entry is clamped to 0 first. Clearing Modified stops a later exit without
        /// typing from parsing and dividing the already formatted value again.
        /// </summary>
        private void TextBoxPercentage_validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var txt = sender as TextBox;
            if (!txt.Modified)
                return;

            decimal pct = Methodes.champDecimal(txt.Text.Trim());
            if (pct < 0) pct = 0;
            pct /= 100;
            txt.Text = pct.ToString("P2");
            txt.Modified = false;
        }

        /// <summary>
        /// Removes the error colour that the validation code applies with Util.GetCouleurTextbox,
        /// flags the form as modified and enables the save item.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Checks the fields in a fixed order: supplier filled, category filled, supplier found,
        /// category found, then the percentage required by the selected mode. It stops at the first
        /// failure, colours and focuses that field, and returns false. The close handler cancels on
        /// false, and the clear handler returns early on false.
        /// </summary>
        private bool Enregistrer()
        {
            if (string.IsNullOrWhiteSpace(txtNumeroFournisseur.Text))
            {
                txtNumeroFournisseur.BackColor = Util.GetCouleurTextbox;
                txtNumeroFournisseur.Focus();
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtNumeroCategorie.Text))
            {
                txtNumeroCategorie.BackColor = Util.GetCouleurTextbox;
                txtNumeroCategorie.Focus();
                return false;
            }
            else
            {
                var fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtNumeroFournisseur.Text.Trim());
                if (fournisseur == null)
                {
                    txtNumeroFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtNumeroFournisseur.Focus();
                    txtNumeroFournisseur.SelectAll();
                    return false;
                }

                var categorie = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParCode(txtNumeroCategorie.Text.Trim());
                if (categorie == null)
                {
                    txtNumeroCategorie.BackColor = Util.GetCouleurTextbox;
                    txtNumeroCategorie.Focus();
                    txtNumeroCategorie.SelectAll();
                    return false;
                }

                // In retail-price mode the markup on cost must be above zero; in cost mode the
                // discount on the sale price must be. The additional discount is never required.
                if (rdnDeterminerPrixDetail.Checked && Methodes.champDecimal(txtMajCoutant.Text.Trim()) <= 0)
                {
                    txtMajCoutant.BackColor = Util.GetCouleurTextbox;
                    txtMajCoutant.Focus();
                    return false;
                }
                else if (rdnDeterminerCout.Checked && Methodes.champDecimal(txtEscomptePrix.Text.Trim()) <= 0)
                {
                    txtEscomptePrix.BackColor = Util.GetCouleurTextbox;
                    txtEscomptePrix.Focus();
                    return false;
                }

                return true;
            }
        }

        #endregion

        #region Controles

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the lookup once per edit, as the Modified check shows. An unknown number blanks the
        /// name and highlights the box, but e.Cancel is not set, so focus is still allowed to
        /// leave.
        /// </summary>
        private void txtNumeroFournisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtNumeroFournisseur.Modified)
                return;

            txtNumeroFournisseur.Modified = false;
            if (string.IsNullOrWhiteSpace(txtNumeroFournisseur.Text))
            {
                lblFournisseur.ResetText();
            }
            else
            {
                var fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtNumeroFournisseur.Text.Trim());
                if (fournisseur != null)
                {
                    // An inactive supplier is still accepted; the user only gets a warning.
                    if (!fournisseur.Actif)
                    {
                        var message = Langue.IsAnglais() ? "This provider is inactive. Please activate it from the supplier record." : "Ce fournisseur est inactif. Veuillez l'activer à partir de la fiche fournisseur.";
                        MessageBox.Show(message, "Attention");
                    }
                    // Replaces the typed text with the number as stored in the database.
                    txtNumeroFournisseur.Text = fournisseur.Numero;
                    lblFournisseur.Text = fournisseur.Nom;
                }
                else
                {
                    lblFournisseur.ResetText();
                    txtNumeroFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtNumeroFournisseur.Focus();
                    txtNumeroFournisseur.SelectAll();
                }
            }
        }

        private void btnRechercherFournisseur_Click(object sender, EventArgs e)
        {
            var frmRecherche = new frmRechercheFournisseur(false, false, false, false);
            frmRecherche.ShowDialog();
            if (frmRecherche.FournisseurSelectionne == null)
                return;
            txtNumeroFournisseur.Text = frmRecherche.FournisseurSelectionne.Numero;
            // Setting Modified forces the validating handler to do the lookup. Passing nulls works
            // because that handler never reads sender or e.
            txtNumeroFournisseur.Modified = true;
            txtNumeroFournisseur_Validating(null, null);
        }

        private void txtNumeroCategorie_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtNumeroCategorie.Modified)
                return;

            txtNumeroCategorie.Modified = false;
            if (string.IsNullOrWhiteSpace(txtNumeroCategorie.Text))
            {
                lblCategorie.ResetText();
            }
            else
            {
                var categorie = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParCode(txtNumeroCategorie.Text.Trim());
                // The description is shown in the interface language.
                if (categorie != null)
                    lblCategorie.Text = Langue.IsAnglais() ? categorie.DescriptionAn : categorie.DescriptionFr;
                else
                {
                    lblCategorie.ResetText();
                    txtNumeroCategorie.BackColor = Util.GetCouleurTextbox;
                    txtNumeroCategorie.Focus();
                    txtNumeroCategorie.SelectAll();
                }
            }
        }

        private void btnRechercherCategorie_Click(object sender, EventArgs e)
        {
            var frmPremierRecherche = new frmRechercheCategories(false, false);
            frmPremierRecherche.ShowDialog();
            if (frmPremierRecherche.CategorieSelectionnee == null)
                return;
            txtNumeroCategorie.Text = frmPremierRecherche.CategorieSelectionnee.Code;
            txtNumeroCategorie.Modified = true;
            txtNumeroCategorie_Validating(null, null);
        }

        #endregion

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both, so each handler acts only when
        /// its own button becomes checked. Clearing the boxes that are now disabled removes values
        /// from the other mode. If a box held text, the reset raises TextChanged and marks the form
        /// as modified.
        /// </summary>
        private void rdnDeterminerPrixDetail_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnDeterminerPrixDetail.Checked)
            {
                txtMajCoutant.Enabled = true;
                txtEscomptePrix.Enabled = false;
                txtEscompteAdditionnel.Enabled = false;
                txtEscomptePrix.ResetText();
                txtEscompteAdditionnel.ResetText();
            }
        }

        private void rdnDeterminerCout_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnDeterminerCout.Checked)
            {
                txtMajCoutant.Enabled = false;
                txtMajCoutant.ResetText();
                txtEscomptePrix.Enabled = true;
                txtEscompteAdditionnel.Enabled = true;
            }
        }

        /// <summary>
        /// Answering No lets the form close without saving. If the user answers Yes and the checks
        /// fail, the close is cancelled and the highlighted field keeps focus.
        /// </summary>
        private void frmEntenteCoutantFournisseur_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                var message = Langue.IsAnglais() ? "Some changes have been made to the current agreement. Do you want to save?" : "Certaines modifications ont été apporté à l'entente en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        e.Cancel = true;
                }
            }
        }

        private void qitmNouveau_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                var message = Langue.IsAnglais() ? "Some changes have been made to the current agreement. Do you want to save?" : "Certaines modifications ont été apporté à l'entente en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // A failed check stops this handler here.
                    if (!Enregistrer())
                        return;
                }
            }
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The result is not used; on failure the faulty field is already highlighted and
            // focused.
            Enregistrer();
        }
    }
}
