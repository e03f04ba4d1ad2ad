/*
 * Puts the supplier form back to a blank state, ready to enter a record under the number passed
 * in. ViderEcran clears the text boxes, grids and notes, resets the combos to their first entry
 * and the dates to now, and zeroes the import parameter settings. It then applies ValeurParDefaut,
 * drops the save, delete and change-code commands, and forgets every entity that was loaded.
 * Finally it switches off the Lumen mode and the field state.
 */
using ControlesRensatix;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using Syncfusion.Windows.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;
using TextBox = System.Windows.Forms.TextBox;

namespace RENSATIX.Comptabilite
{
    public partial class frmFournisseur : QRibbonForm
    {
        /// <summary>
        /// The number is the only value kept. For example, ViderEcran("") leaves the number blank
        /// and moves focus to it, while ViderEcran("F100") fills it in and leaves focus where it
        /// is.
        /// </summary>
        private void ViderEcran(string numero)
        {
            txtNumero.Text = numero;
            txtNom.ResetText();
            txtAdresse.ResetText();
            txtVille.ResetText();
            txtCodePostal.ResetText();
            txtCleTri.ResetText();
            txtCourriel.ResetText();
            txtSiteWeb.ResetText();
            // When a carrier or employee is being created, the supplier type combo keeps its
            // current selection instead of going back to index 0.
            if (!creationTransporteur && !creationEmploye)
                cmbTypeFournisseur.SelectedIndex = 0;

            dgvTelephones.Rows.Clear();
            dgvExemptionTaxes.Rows.Clear();
            dgvNotes.Rows.Clear();
            dgvContacts.Rows.Clear();
            dgvAbsences.Rows.Clear();
            dgvTauxHoraire.Rows.Clear();
            chkActif.Checked = true;
            txtPayerA.ResetText();
            lblPayerA.ResetText();
            txtLimiteCredit.ResetText();
            txtTaxe.ResetText();
            lblTaxe.ResetText();
            txtTitreNote.ResetText();
            txtCorpsNote.ResetText();
            chkAffNoteFacturation.Checked = false;
            chkDesactiverCourriel.Checked = false;
            chkCompleterLivraisonSurExpedition.Checked = false;
            txtNomContact.ResetText();
            txtCourrielContact.ResetText();
            txtTelephoneContact.ResetText();
            txtPosteContact.ResetText();
            cmbModePaiement.SelectedIndex = 0;
            txtCompteAchat.ResetText();
            lblCompteAchat.ResetText();
            txtTPS.ResetText();
            txtTVQ.ResetText();
            cmbTypeFournisseurService.SelectedIndex = 0;
            cmbDefautModeLivraison.SelectedIndex = 0;
            cmbDefautVehicule.SelectedIndex = 0;
            cmbTypeHoraire.SelectedIndex = 0;
            txtNumeroCompagnieOuNas.ResetText();
            txtRbq.ResetText();
            txtCCQ.ResetText();
            txtNEQ.ResetText();
            txtEscompte.ResetText();
            txtInstitutionDD.ResetText();
            txtSuccursaleDD.ResetText();
            txtCompteDD.ResetText();
            // The date is set to now and then its text box is cleared, so the field shows as empty
            // rather than showing today.
            dtpDateRappelNote.Date = DateTime.Now;
            dtpDateRappelNote.txtDate.ResetText();
            txtUsagerRappelNote.ResetText();
            dtpDuAbsence.Date = DateTime.Now;
            dtpAuAbsence.Date = DateTime.Now;
            txtRaisonAbsences.ResetText();
            chkBloquerHoraireAbsence.Checked = false;
            txtNomAffichage.ResetText();
            txtCommentaire.ResetText();
            txtCouleur.BackColor = SystemColors.Control; 
            txtCleActivation.ResetText();
            
            textUsernameLumen.ResetText();
            textPasswordLumen.ResetText();
            textEntrepotLumen.ResetText();
            textNumeroClientLumen.ResetText();
            cmbFournisseurCatalogue.SelectedValue = String.Empty;
            cmbFournisseurCatalogue.Enabled = true;
            txtCleActivation.ReadOnly = false;
            dgvParametresImport.Refresh();
            dtpDateRecuAttestation.Date = DateTime.Now;
            dtpDateEcheanceAttestation.Date = DateTime.Now;
            dtpDateValidationAttestation.Date = DateTime.Now;
            dtpDateValidationAttestation.txtDate.ResetText();
            txtNoteAttestation.ResetText();
            lblPieceJointeAttestation.ResetText();
            dgvAttestation.Rows.Clear();
            cmbFabricant.Items.Clear();
            cmbFabricant.ResetText();
            customTabCtrl1.SelectedTab = tabFacturation;
            // The import parameter objects are reset in place; the list itself is kept, not
            // replaced or emptied.
            lstParametresImportation.ForEach(p =>
            {
                p.CoutNet = false;
                p.Majoration = 0;
                p.EscompteSurPDSF = 0;
                p.EscompteSuppSurPDSF = 0;
                p.PrixNet = false;
            });
            // ValeurParDefaut runs after the resets above, so any value it assigns is not
            // overwritten by them.
            ValeurParDefaut();
            // Setting isModify and txtNumero.Modified to false makes the freshly cleared form
            // count as unchanged.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmChangerCode.Enabled = false;

            txtNumero.Modified = false;
            // Clearing these references means later code finds no supplier, contact, note,
            // attestation or hourly rate loaded.
            fournisseurEnCours = null;
            lstTelephonesEnCours = null;
            lstExemptionsEnCours = null;
            lstNoteEnCours = null;
            lstContactsEnCours = null;
            lstAttestationEnCours = null;
            contactEnCours = null;
            noteEnCours = null;
            lstAbsences = null;
            AttestationEnCours = null;
            tauxHoraireEnCours = null;
            lstTauxHoraire = null;

            // The header text is chosen from Langue.IsAnglais(), and the colour goes back to the
            // default ControlText.
            lblNouveauContact.Text = Langue.IsAnglais() ? "New contact" : "Nouveau contact";
            lblNouveauContact.ForeColor = SystemColors.ControlText;

            lblNouvelleNote.Text = Langue.IsAnglais() ? "New note" : "Nouvelle note";
            lblNouvelleNote.ForeColor = SystemColors.ControlText;

            // Focus moves to the number box only when the number is empty or whitespace.
            if (String.IsNullOrWhiteSpace(txtNumero.Text))
                txtNumero.Focus();

            // These two calls come last, after every value has been reset.
            AppliquerModeLumen(false, false);
            EnableStateOfFields(false);
        }
    }
}
