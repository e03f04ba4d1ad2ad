/*
 * Part of a form for editing a supplier or an employee. It loads that record's phones, contacts,
 * notes, exemptions, absences, attestations and hourly rates from the database singleton into
 * grids. It also fills in default values from the current branch and the accounting settings, and
 * switches labels and visible controls between the employee and supplier layouts. Text and combo
 * box handlers check the typed values against the database and reformat amounts. Nearly every
 * change handler sets isModify and enables qitmEnregistrer, so the save item turns on after the
 * first edit. The grid-filling methods read fournisseurEnCours, so it must be set before any of
 * them runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Categories;

namespace RENSATIX.Comptabilite
{
    public partial class frmFournisseur : QRibbonForm
    {
        #region Méthodes

        #region TextBox
        /// <summary>
        /// Événement qui permet de changer la couleur de fond d'une textBox a Window si le contenu @ été modifié.
        /// </summary>
        /// <param name="sender">Objet envoyé par la méthode appelante.</param>
        /// <param name="e">Fournit des données pour les événements liés au modèle.</param>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            (sender as Control).BackColor = System.Drawing.SystemColors.Window;
            // Several controls share this handler, so the modified flag and the save item are set
            // no matter which control raised the event.
            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;
        }
        #endregion
        #endregion

        #region Méthodes
        #region FormLoad
        private void ValeurParDefaut()
        {
            // The handlers are detached before the defaults are assigned. Otherwise, setting the
            // country would rebuild the province list and mark the form as modified, and setting
            // the payable would reload the tax group and payment modes. They are attached again at
            // the end of the method.
            this.cmbPays.SelectedIndexChanged -= this.cmbPays_SelectedIndexChanged;
            this.cmbPayable.SelectedIndexChanged -= this.cmbPayable_SelectedIndexChanged;
            // The default country, province and language come from the branch of the logged-in
            // user (Auth.IdSuccursale).
            Succursale succursale=Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleParId(Auth.IdSuccursale);
            this.cmbPays.SelectedValue = succursale.IdPays;
            // Because the country handler is detached, the province list for the default country
            // is built here by hand, the same way cmbPays_SelectedIndexChanged builds it.
            List<Province> lstProvincesEnCours = Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(this.cmbPays.SelectedValue));
            // The old binding is cleared before the display and value members change, and the new
            // list is bound last.
            this.cmbProvince.DataSource = null;
            this.cmbProvince.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbProvince.ValueMember = "IdProvince";
            this.cmbProvince.DataSource = lstProvincesEnCours;
            AutoCompleteStringCollection sourceProvince = new AutoCompleteStringCollection();
            // The autocomplete entries use the same language column as DisplayMember, so what the
            // user types matches the names shown.
            sourceProvince.AddRange(Langue.IsAnglais() ? lstProvincesEnCours.Select(p => p.NomAn).ToArray() : lstProvincesEnCours.Select(p => p.NomFr).ToArray());
            this.cmbProvince.AutoCompleteCustomSource = sourceProvince;
            // The province is selected only after the list for the branch's country is bound,
            // because SelectedValue can only match a value in the current data source.
            this.cmbProvince.SelectedValue = succursale.IdProvince;

            this.cmbLangue.SelectedValue = (int)succursale.Langue;
            Parametre.Comptabilite param = new Parametre.Comptabilite();
            // The default tax group comes from the default payable, not from the accounting
            // settings directly. The currency, by contrast, is taken from the settings.
            Payable payable = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(param.IdPayableDefaut);
            this.cmbPayable.SelectedValue = payable.IdPayable;
            this.cmbGroupeTaxe.SelectedValue=payable.IdGroupeTaxeDefaut;
            this.cmbDevise.SelectedValue = param.IdDeviseDefaut;
            this.cmbPays.SelectedIndexChanged += this.cmbPays_SelectedIndexChanged;
            this.cmbPayable.SelectedIndexChanged += this.cmbPayable_SelectedIndexChanged;
        }

        private void RemplirTblTelephones()
        {
            // The grid is emptied first, so calling the method again gives a fresh set of rows and
            // does not add to the old ones.
            this.dgvTelephones.Rows.Clear();
            this.lstTelephonesEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTelephonesParFournisseur(this.fournisseurEnCours.IdFournisseur);
            // Only the number of rows comes from the list here; no cell values are set in this
            // method. The guard matters because DataGridViewRowCollection.Add(int) throws when the
            // count is below 1, which is what an empty list would pass.
            if (this.lstTelephonesEnCours.Count > 0) this.dgvTelephones.Rows.Add(this.lstTelephonesEnCours.Count);
            // Clears the selection the grid puts on its first row, so the grid opens with no row
            // selected.
            this.dgvTelephones.ClearSelection();
        }
        private void RemplirTblContacts(bool loadFromDB)
        {
            this.dgvContacts.Rows.Clear();
            // When loadFromDB is false, the contacts already held in lstContactsEnCours are shown
            // again without a query. That list must then already exist, since its Count is read on
            // the next line.
            if (loadFromDB) lstContactsEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstContactsParFournisseur(this.fournisseurEnCours.IdFournisseur);
            if (this.lstContactsEnCours.Count > 0) this.dgvContacts.Rows.Add(this.lstContactsEnCours.Count);
            this.dgvContacts.ClearSelection();
        }
        private void RemplirTblNotes()
        {
            this.dgvNotes.Rows.Clear();
            // Same pattern as the phone grid: clear the rows, reload the list for the current
            // supplier, add one row per item only when there is at least one, then clear the
            // selection.
            this.lstNoteEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstNoteParIdFournisseur(fournisseurEnCours.IdFournisseur);
            if (this.lstNoteEnCours.Count > 0) this.dgvNotes.Rows.Add(this.lstNoteEnCours.Count);
            this.dgvNotes.ClearSelection();
        }
        private void RemplirTblExemptions()
        {
            this.dgvExemptionTaxes.Rows.Clear();
            this.lstExemptionsEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstExemptionParFournisseur(this.fournisseurEnCours.IdFournisseur);
            if (this.lstExemptionsEnCours.Count > 0) this.dgvExemptionTaxes.Rows.Add(this.lstExemptionsEnCours.Count);
            this.dgvExemptionTaxes.ClearSelection();
        }
        private void RemplirTblAbsences()
        {
            this.dgvAbsences.Rows.Clear();
            // The list is named for absences but is filled by the availability query for the
            // supplier.
            this.lstAbsences = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstDisponibiliteParFournisseur(this.fournisseurEnCours.IdFournisseur);
            if (this.lstAbsences.Count > 0) this.dgvAbsences.Rows.Add(this.lstAbsences.Count);
            this.dgvAbsences.ClearSelection();
        }

        private void RemplirTblAttestation()
        {
            this.dgvAttestation.Rows.Clear();
            this.lstAttestationEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstAttestationsParFournisseur(fournisseurEnCours.IdFournisseur);
            if (this.lstAttestationEnCours.Count > 0) this.dgvAttestation.Rows.Add(this.lstAttestationEnCours.Count);
            this.dgvAttestation.ClearSelection();
        }
        private void RemplirTblTauxHoraire()
        {
            this.dgvTauxHoraire.Rows.Clear();
            this.lstTauxHoraire = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTauxHoraireParFournisseur(fournisseurEnCours.IdFournisseur);
            if (this.lstTauxHoraire.Count > 0) this.dgvTauxHoraire.Rows.Add(this.lstTauxHoraire.Count);
            this.dgvTauxHoraire.ClearSelection();
        }
        private void EnableStateOfFields(bool state)
        {
            // Fournisseur
            this.chkActif.Enabled = state;
            // Setting the same flag on every field locks or unlocks the record in a single call.
            this.cmbTypeFournisseur.Enabled = state;
            this.cmbLangue.Enabled = state;
            this.txtNom.Enabled = state;

            // Addresse
            this.txtAdresse.Enabled = state;
            this.txtVille.Enabled = state;
            this.cmbPays.Enabled = state;
            this.cmbProvince.Enabled = state;
            this.txtCodePostal.Enabled = state;

            // Autre
            this.txtCleTri.Enabled = state;
            this.txtCourriel.Enabled = state;
            this.txtSiteWeb.Enabled = state;

            // Controls
            this.dgvTelephones.Enabled = state;
            // Disabling the tab control also disables every control on its pages, since WinForms
            // children cannot be used while a parent is disabled.
            this.customTabCtrl1.Enabled = state;
        }
        /// <summary>
        /// Méthode qui permet de changer dynamiquement les libellés et le nom de la form en fonction du paramètre
        /// <paramref name="type"/>.
        /// </summary>
        /// <param name="type">Type du fournisseur.</param>
        private void ChangeLibelleDynamiquement(Fournisseur.Type type)
        {
            // Only Fournisseur.Type.employe gets the employee wording; every other type gets the
            // supplier wording.
            if (type == Fournisseur.Type.employe)
            {
                this.Text = Langue.IsAnglais() ? "Employee" : "Employé";
                this.label10.Text = Langue.IsAnglais() ? "Type" : "Type";
                this.label46.Text = Langue.IsAnglais() ? "Employee type" : "Type employé";
                if (Langue.IsAnglais()) chkCompleterLivraisonSurExpedition.Text = "Automatically complete deliveries from this employee upon shipment";
                else chkCompleterLivraisonSurExpedition.Text = "Compléter automatiquement les livraisons de cet employé lors de l'expédition";
            }
            else
            {
                // label47 is hidden only on the supplier path. On the employee path it is left as
                // it is, and ModifierTabFournisseurServicePourEmployer sets it.
                this.label47.Visible = false;
                this.Text = Langue.IsAnglais() ? "Supplier" : "Fournisseur";
                this.label10.Text = Langue.IsAnglais() ? "Supplier type" : "Type de fourn.";
                this.label46.Text = Langue.IsAnglais() ? "Labor type" : "Type de main d'oeuvre";
                if (Langue.IsAnglais()) chkCompleterLivraisonSurExpedition.Text = "Automatically complete deliveries from this supplier upon shipment";
                else chkCompleterLivraisonSurExpedition.Text = "Compléter automatiquement les livraisons de ce fournisseur lors de l'expédition";
            }
        }
        private string GenererNumeroEmploye()
        {
            // The search starts at 1000 and counts up until no record uses the number, either as
            // its Numero or as its CleTri. For example, if 1000 and 1001 are taken, the loop stops
            // at 1002 and returns "1002".
            int numero = 1000;
            // The list is loaded once and then scanned in memory on each try, so the loop makes
            // only one database call.
            List<Fournisseur> lstFournisseurs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false);
            // Both sides of the comparison are lower-cased. The candidate is all digits, so this
            // only matters on the record side. A null CleTri is skipped, not compared.
            while (lstFournisseurs.Find(f => f.Numero.ToLower() == numero.ToString() || f.CleTri != null && f.CleTri.ToLower() == numero.ToString()) != null)
            {
                numero++;
            }

            return numero.ToString();
        }
        private void ModifierTabFournisseurServicePourEmployer(Usager.TypeEmploye typeEmployer, List<TypeEntite> lstTypeFS)
        {
            // All the service, vehicle and schedule controls are first made visible, so that any
            // earlier call leaves no trace. The vehicle trio is then hidden straight away, so by
            // default it stays hidden unless a branch further down shows it.
            this.label47.Visible = false;
            this.label46.Visible = true;
            this.cmbTypeFournisseurService.Visible = true;
            this.btnAjouterModifierTypeFourn.Visible = true;
            this.label48.Visible = true;
            this.cmbDefautVehicule.Visible = true;
            this.btnAjouterModifierVehicule.Visible = true;
            this.label74.Visible = true;
            this.cmbTypeHoraire.Visible = true;

            this.label48.Visible = false;
            this.cmbDefautVehicule.Visible = false;
            this.btnAjouterModifierVehicule.Visible = false;
            // Any value other than the cast -1 shows label47 in bold, with the employee type name
            // in the current language.
            if (typeEmployer != (Usager.TypeEmploye)(-1))
            {
                this.label47.Visible = true;
                this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold);
                this.label47.Text = (Langue.IsAnglais() ? "Employee Type" : "Type d'employé") + " : " + Usager.TypeEmployeToString(typeEmployer, Langue.IsAnglais());
            }
            // The six types listed here hide the service type, vehicle and schedule controls.
            // Types not listed, such as the delivery and installer types handled below, keep the
            // service type and schedule visible.
            switch (typeEmployer)
            {
                case Usager.TypeEmploye.ventes:
                case Usager.TypeEmploye.autres:
                case Usager.TypeEmploye.comptabilite:
                case Usager.TypeEmploye.responsableapprovisionnement:
                case Usager.TypeEmploye.entrepot:
                case Usager.TypeEmploye.responsableCommandeClient:
                    this.label46.Visible = false;
                    this.cmbTypeFournisseurService.Visible = false;
                    this.btnAjouterModifierTypeFourn.Visible = false;
                    this.label48.Visible = false;
                    this.cmbDefautVehicule.Visible = false;
                    this.btnAjouterModifierVehicule.Visible = false;
                    this.label74.Visible = false;
                    this.cmbTypeHoraire.Visible = false;
                    break;
            }
            // For a delivery employee, the schedule is set to value 1 and the vehicle controls are
            // shown. The service type is set to the first entry of lstTypeFS marked EstLivraison,
            // and is left unchanged if there is none.
            if (typeEmployer == Usager.TypeEmploye.livreur)
            {
                this.cmbTypeHoraire.SelectedValue = 1;
                TypeEntite typeFournisseurService = lstTypeFS.Find(f => f.EstLivraison);
                if (typeFournisseurService != null) this.cmbTypeFournisseurService.SelectedValue = typeFournisseurService.Id;
                this.label48.Visible = true;
                this.cmbDefautVehicule.Visible = true;
                this.btnAjouterModifierVehicule.Visible = true;
            }
            else if (typeEmployer == Usager.TypeEmploye.installateurexterne || typeEmployer == Usager.TypeEmploye.installateurinterne)
            {
                this.label46.Text = Langue.IsAnglais() ? "Labor type" : "Type de main d'oeuvre";
                this.cmbTypeHoraire.SelectedValue = 0;
                if (typeEmployer == Usager.TypeEmploye.installateurinterne)
                {
                    this.label48.Visible = true;
                    this.cmbDefautVehicule.Visible = true;
                    this.btnAjouterModifierVehicule.Visible = true;
                }
            }
        }
        private void EscompteValidatingEvent(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The text is trimmed and parsed, negatives become 0, and the number typed as a
            // percentage is divided by 100 before formatting. For example, 15 becomes 0.15, and
            // format "P" shows it as 15 percent with the culture's default percent decimals.
            decimal newValue = Methodes.champDecimal((sender as TextBox).Text.Trim());
            if(newValue<0) newValue= 0;
            newValue /= 100;
            
            (sender as TextBox).Text = newValue.ToString("P");
            (sender as TextBox).BackColor = System.Drawing.SystemColors.Window;
        }
        private void FabricantSelected()
        {
            // With no current supplier there is nothing to look up, so the import settings are
            // left as they are.
            if(fournisseurEnCours==null) return;
            // Every import setting is reset first, so a category with no margin row for the new
            // manufacturer ends up with zeros and both net flags false.
            lstParametresImportation.ForEach(p =>
            {
                p.CoutNet = false;
                p.Majoration = 0;
                p.EscompteSurPDSF = 0;
                p.EscompteSuppSurPDSF = 0;
                p.PrixNet = false;
            });

            // The margins are looked up by the current supplier and the manufacturer name typed or
            // selected in cmbFabricant, after trimming.
            foreach (MargeProfit ent in Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitParFournisseurParFabricant(fournisseurEnCours.IdFournisseur, this.cmbFabricant.Text.Trim()))
            {
                // Each margin row is matched to its import setting by category id.
                Fournisseur.ParametresImportation param = lstParametresImportation.Find(p => p.IdCategorie == ent.IdCategorie);
                // A missing discount or markup (a null value) is stored as 0.
                param.EscompteSurPDSF = ent.EscPrix.GetValueOrDefault();
                param.EscompteSuppSurPDSF = ent.EscAdditionnel.GetValueOrDefault();
                param.Majoration = ent.MajCout.GetValueOrDefault();
            }
            // The grid is refreshed so it repaints the changed objects.
            this.dgvParametresImport.Refresh();
        }

        #endregion

        #region Toolbar et Ribbon
        private void txtAdresse_KeyDown(object sender, KeyEventArgs e)
        {
            // Return is marked handled in KeyDown; all other keys pass through.
            if (e.KeyCode == Keys.Return) e.Handled = true;
        }
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Contrôles
        #region ComboBox
        private void cmbPays_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbPays.BackColor = System.Drawing.SystemColors.Window;
            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;


            // The province list is unbound first, so if no country is selected the province box
            // stays empty and has no stale entries.
            this.cmbProvince.DataSource = null;
            if (this.cmbPays.SelectedIndex > -1)
            {
                // Rebuilds the provinces for the new country the same way ValeurParDefaut does,
                // with the name column and autocomplete matching the interface language.
                List<Province> lstProvincesEnCours = Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(this.cmbPays.SelectedValue));
                this.cmbProvince.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
                this.cmbProvince.ValueMember = "IdProvince";
                this.cmbProvince.DataSource = lstProvincesEnCours;
                AutoCompleteStringCollection sourceProvinces = new AutoCompleteStringCollection();
                sourceProvinces.AddRange(Langue.IsAnglais() ? lstProvincesEnCours.Select(p => p.NomAn).ToArray() : lstProvincesEnCours.Select(p => p.NomFr).ToArray());
                this.cmbProvince.AutoCompleteCustomSource = sourceProvinces;
            }
        }


        /// <summary>
        /// Délcaré par le concepteur de composant.
        /// </summary>
        /// <param name="sender">Objet envoyé par la méthode appelante.</param>
        /// <param name="e">Fournit des données pour les événements liés au modèle.</param>
        private void cmbGroupeTaxe_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;
            // With no selection, the description label is cleared and nothing is cast. Otherwise
            // the selected item is read as a Taxe.Groupe for its description.
            if (this.cmbGroupeTaxe.SelectedIndex < 0)
            {
                this.lblGroupeTaxe.ResetText();
                return;
            }
            this.lblGroupeTaxe.Text = (this.cmbGroupeTaxe.SelectedItem as Taxe.Groupe).Description;
        }

        /// <summary>
        /// Déclaré par le concepteur de composant
        /// </summary>
        /// <param name="sender">Objet envoyé par la méthode appelante.</param>
        /// <param name="e">Fournit des données pour les événements liés au modèle.</param>
        private void cmbTermePaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;
            // Same rule as the tax group: no selection clears the label, otherwise the selected
            // TermePaiement supplies the description.
            if (this.cmbTermePaiement.SelectedIndex < 0)
            {
                this.lblTermePaiement.ResetText();
                return;
            }
            this.lblTermePaiement.Text = (this.cmbTermePaiement.SelectedItem as TermePaiement).Description;
        }
        private void cmbPayable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The payable is reloaded from the database by the selected id, and its default tax
            // group replaces the current one. Setting it can in turn raise the tax group's change
            // event.
            Payable payable = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(Convert.ToInt32(this.cmbPayable.SelectedValue));
            this.cmbGroupeTaxe.SelectedValue = payable.IdGroupeTaxeDefaut;
            this.cmbModePaiement.DataSource = null;
            List<Payable.ModePaiement> lst = Singleton.GetInstance.GetDatabase.GetPayable.GetLstModePaiementParIdPayable(payable.IdPayable, true);
            // An extra entry built from zeros is put first, so the payment mode list always starts
            // with it before the modes read for the payable.
            lst.Insert(0, new Payable.ModePaiement(0, 0, 0, true));
            // The members are set while the data source is null (cleared above), and the list is
            // bound last.
            this.cmbModePaiement.ValueMember = "IdModePaiement";
            this.cmbModePaiement.DisplayMember = "ComboBoxDisplayMember";
            this.cmbModePaiement.DataSource = lst;

            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;
        }
        #endregion

        #region RadioButton
        private void rdnNumeroCompagnie_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdnNumeroCompagnie.Checked) this.lblNumeroCompagnieOuNAS.Text = Langue.IsAnglais() ? "Company number or beneficiary account with the CRA" : "Numéro de la compagnie ou compte du bénéficiaire chez l'ARC";
            else this.lblNumeroCompagnieOuNAS.Text = Langue.IsAnglais() ? "Social security number" : "Numéro d'assurance social";

            // The T5018 message is shown only when the company number option is checked.
            lblMsgT5018Xml.Visible = this.rdnNumeroCompagnie.Checked;
        }
        #endregion

        #region TextBox
        private void txtRaisonAbsences_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) e.Handled = true;
        }

        #region Compte
        /// <summary>
        /// Déclaré par le concepteur de composant.
        /// </summary>
        /// <param name="sender">Objet envoyé par la méthode appelante.</param>
        /// <param name="e">Fournit des données pour les événements liés au modèle.</param>
        private void txtCompteAchat_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The Modified guard skips the database lookup when the text has not changed since the
            // last validation.
            if (!this.txtCompteAchat.Modified) return;
            // An empty or whitespace-only account clears the description label. Modified is
            // cleared only on the non-blank path.
            if (string.IsNullOrWhiteSpace(this.txtCompteAchat.Text))
            {
                this.lblCompteAchat.ResetText();
            }
            else
            {
                CompteGL compteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(this.txtCompteAchat.Text.Trim());
                if (compteGL != null)
                {
                    // A found account replaces the typed text with the stored number and shows its
                    // description.
                    this.txtCompteAchat.Text = compteGL.Numero;
                    this.lblCompteAchat.Text = compteGL.Description;
                }
                else
                {
                    // An unknown account marks the box with the error color, puts the focus back
                    // on it, selects its text and clears the label. TextChangedEvent restores the
                    // normal color if that handler is wired to this box.
                    this.txtCompteAchat.BackColor = Util.GetCouleurTextbox;
                    this.txtCompteAchat.Focus();
                    this.txtCompteAchat.SelectAll();
                    this.lblCompteAchat.ResetText();
                }
                // The flag is cleared after the lookup, so validating again without an edit does
                // not query the database again.
                this.txtCompteAchat.Modified = false;
            }
        }

        /// <summary>
        /// Déclaré par le concepteur de composant.
        /// </summary>
        /// <param name="sender">Objet envoyé par la méthode appelante.</param>
        /// <param name="e">Fournit des données pour les événements liés au modèle.</param>
        private void btnRechercherVendeur_Click(object sender, EventArgs e)
        {
            frmRechercheCompteGL frmRechercheComptegl = new frmRechercheCompteGL();
            frmRechercheComptegl.ShowDialog();
            // Nothing changes if the search closes with no account selected.
            if (frmRechercheComptegl.CompteSelectionne != null)
            {
                this.txtCompteAchat.Text = frmRechercheComptegl.CompteSelectionne.Numero;
                // Modified is set by hand so the validating handler gets past its guard. The
                // handler never reads its arguments, which is why it can be called with nulls.
                this.txtCompteAchat.Modified = true;
                this.txtCompteAchat_Validating(null, null);
            }
        }
        #endregion
        #region Autres
        /// <summary>
        /// Déclaré par le concepteur de composant.
        /// </summary>
        /// <param name="sender">Objet envoyé par la méthode appelante.</param>
        /// <param name="e">Fournit des données pour les événements liés au modèle.</param>
        private void txtPayerA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same flow as the purchase account: guard on Modified, clear the label on blank text,
            // otherwise look up the record and either normalize it or mark the box.
            if (!this.txtPayerA.Modified) return;
            if (String.IsNullOrWhiteSpace(this.txtPayerA.Text))
            {
                this.lblPayerA.ResetText();
            }
            else
            {
                // The lookup is by supplier number only; the other filter arguments are passed as
                // null or 0.
                Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtPayerA.Text.Trim(), null, null, 0, null, null);
                if (fournisseur != null)
                {
                    this.txtPayerA.Text = fournisseur.Numero;
                    this.lblPayerA.Text = fournisseur.Nom;
                }
                else
                {
                    this.lblPayerA.ResetText();
                    this.txtPayerA.BackColor = Util.GetCouleurTextbox;
                    this.txtPayerA.Focus();
                    this.txtPayerA.SelectAll();
                }
                this.txtPayerA.Modified = false;
            }

        }
        #endregion

        #region Boutons
        /// <summary>
        /// Déclaré par le concepteur de composant.
        /// </summary>
        /// <param name="sender">Objet envoyé par la méthode appelante.</param>
        /// <param name="e">Fournit des données pour les événements liés au modèle.</param>
        private void btnWebTPS_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens a fixed web page in the default browser. Any failure to start it is shown
                // in a message box and not passed on.
                System.Diagnostics.Process.Start("http://www.cra-arc.gc.ca/esrvc-srvce/tx/bsnss/gsthstrgstry/trms-eng.html");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Déclaré par le concepteur de composant.
        /// </summary>
        /// <param name="sender">Objet envoyé par la méthode appelante.</param>
        /// <param name="e">Fournit des données pour les événements liés au modèle.</param>
        private void btnWebTVQ_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://entreprises.revenuquebec.ca/EntNA/SX/SX00/SX00.SXCLT20A.ValiderInscription/SXCLT20AA");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        private void txtLimiteCredit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs only after an edit. The amount is parsed, negatives become 0, and the result is
            // shown in the current culture's currency format. For example, -50 is shown as a zero
            // amount.
            if (!this.txtLimiteCredit.Modified) return;
            decimal montant = Methodes.champDecimal(this.txtLimiteCredit.Text.Trim());
            if (montant < 0) montant = 0;
            this.txtLimiteCredit.Text = montant.ToString("C");
            this.txtLimiteCredit.Modified = false;
        }
        private void btnWebRBQ_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.rpe.rbq.gouv.qc.ca/GIC_Public_NET/RPE/GIC111/GIC111PR01RechercheEntrepreneur.aspx");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void btnWebNeq_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.registreentreprises.gouv.qc.ca/RQAnonymeGR/GR/GR03/GR03A2_19A_PIU_RechEnt_PC/PageRechSimple.aspx?T1.CodeService=S00436&Clng=F&WT.co_f=2ce9d3cc78c7664f0701475254501906");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// Same result as EscompteValidatingEvent, with two differences: this one runs only after
        /// an edit, and "P2" fixes two decimals. For example, 7.5 is shown as 7.50 percent.
        /// </summary>
        private void txtEscompte_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.txtEscompte.Modified) return;
            decimal montant = Methodes.champDecimal(this.txtEscompte.Text.Trim());
            if (montant < 0) montant = 0;
            montant /= 100;
            this.txtEscompte.Text = montant.ToString("P2");
            this.txtEscompte.Modified = false;
        }

        #endregion

        #region Autres
        private void btnRechercherFourn_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frmRechercheFournisseur;
            // When not creating an employee, the search is opened with flags taken from the window
            // that opened this form. When creating one, it is opened in employee mode, and its
            // last flag is true for every type except the external installer.
            if (!this.creationEmploye)
            {
                frmRechercheFournisseur = new frmRechercheFournisseur(false, this.fenetreAppeler == FenetreAppeler.employe,this.fenetreAppeler==FenetreAppeler.fournisseur);
                frmRechercheFournisseur.ShowDialog();
            }
            else
            {
                frmRechercheFournisseur = new frmRechercheFournisseur(string.Empty, this.creationEmploye, this.typeEmploye != Usager.TypeEmploye.installateurexterne ? true : false);
                frmRechercheFournisseur.ShowDialog();
            }
            
            // A selection goes through the same path as typing a number: the text is set, marked
            // modified and validated directly.
            if (frmRechercheFournisseur.FournisseurSelectionne != null)
            {
                this.txtNumero.Text = frmRechercheFournisseur.FournisseurSelectionne.Numero;
                this.txtNumero.Modified = true;
                this.txtNumero_Validating(null, null);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
