/*
 * Event handlers of the system settings form for branches, their managers and phones, receivable
 * defaults and tax exemptions, the test email and payable accounts. The managers and exemptions
 * grids run in virtual mode: each cell is read from the form's list at the same row index. Clicks
 * in a delete column ask for confirmation, delete through the entity, then reload or trim that
 * list. Code text boxes share one pattern: a Validating handler acts only when Modified is set,
 * looks the code up, rewrites the text and fills a description label or tints the box. Each search
 * button fills the box, sets Modified and calls that handler directly, and handlers that insert
 * linked records first need Enregistrer(false) to return true.
 */
#pragma warning disable IDE1006, CA1416 // Ignore Styleconvention and Windows-platform invoke warning

using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.Layout.Engine;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSplashScreen;
using Google.Apis.Storage.v1;
using Google.Cloud.Storage.V1;
using ImageMagick.Formats;
using Manina.Windows.Forms;
using Microsoft.Identity.Client;
using Microsoft.SqlServer.Server;
using Microsoft.Web.WebView2.Core;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pqc.Crypto.Crystals.Dilithium;
using Qios.DevSuite.Components;


namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        #region Evenements

        #region Succursales

        private void dgvTelephonesSuccursale_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only on a real row that still exists in lstTelephonesSuccursaleEnCours and only
            // when the click lands in the delete column. The header row (-1) and clicks in other
            // columns fall through with no effect.
            if (e.RowIndex > -1 && lstTelephonesSuccursaleEnCours != null && e.RowIndex < lstTelephonesSuccursaleEnCours.Count && dgvTelephonesSuccursale.Columns[e.ColumnIndex].Name == ColSupprimerTelephoneSuccursale.Name)
            {
                string message;
                if (Langue.IsAnglais()) message = "Do you want to delete this phone number?"; else message = "Désirez-vous supprimer ce numéro de téléphone?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                // Delete persists the removal. RemoveAt then drops the same entry from the list so
                // the remaining rows keep matching their grid indices; for example, after row 1 of
                // 3 goes, the old row 2 becomes row 1.
                lstTelephonesSuccursaleEnCours[e.RowIndex].Delete();
                lstTelephonesSuccursaleEnCours.RemoveAt(e.RowIndex);
                dgvTelephonesSuccursale.Refresh();
            }
        }
        /// <summary>
        /// Loads the selected branch into the edit controls, its printers, default locations, grids
        /// and online settings, and leaves the form in a viewing state with Save disabled.
        /// </summary>
        private void dgvSuccursales_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Requires exactly one selected row. The branch is then taken from lstSuccursales at
            // that selected row's index, not at e.RowIndex, and reloaded by its numero so the edit
            // controls show current database values.
            if (e.RowIndex > -1 && lstSuccursales != null && dgvSuccursales.SelectedRows.Count == 1)
            {
                succursaleEnCours = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleParId(lstSuccursales[dgvSuccursales.SelectedRows[0].Index].numero);
                txtNomSuccursale.Text = succursaleEnCours.nom;
                txtAdresseSuccursale.Text = succursaleEnCours.adresse;
                txtVilleSuccursale.Text = succursaleEnCours.Ville;
                cmbPaysSuccursale.SelectedValue = succursaleEnCours.IdPays;
                cmbProvinceSuccursale.SelectedValue = succursaleEnCours.IdProvince;
                txtCodePostalSuccursale.Text = succursaleEnCours.CodePostal;
                txtSiteWebSuccursale.Text = succursaleEnCours.SiteWeb;
                chkActifSuccursale.Checked = succursaleEnCours.statut;
                chkEstEntrepot.Checked = succursaleEnCours.EstEntrepot;
                cmbLangueSuccursale.SelectedValue = (int)succursaleEnCours.Langue;

                // Printer defaults stored for this branch and the logged-in user (Auth.Usager.Id)
                // take priority. The branch's own printer fields are used only when no such
                // per-user record exists.
                Entites.Succursale.ImprimanteDefaut impDefaut = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimantesDefaut(succursaleEnCours.numero, Auth.Usager.Id);
                if (impDefaut != null)
                {
                    cmbImpCueilletteDefaut.SelectedItem = impDefaut.ImprimanteCueillette;
                    cmbImpEtiDefaut.SelectedItem = impDefaut.ImprimanteEtiquette;
                    cmbImpLivraisonDefaut.SelectedItem = impDefaut.ImprimanteLivraison;
                    cmbImpRecuDefaut.SelectedItem = impDefaut.ImprimanteRecu;
                }
                else
                {
                    cmbImpCueilletteDefaut.SelectedItem = succursaleEnCours.impCeuillette;
                    cmbImpEtiDefaut.SelectedItem = succursaleEnCours.ImprimanteDefautEtiquette;
                    cmbImpLivraisonDefaut.SelectedItem = succursaleEnCours.impLivraison;
                    cmbImpRecuDefaut.SelectedItem = succursaleEnCours.ImprimanteDefautRecu;
                }
                cmbModeleEtiDefaut.SelectedValue = succursaleEnCours.ModeleDefaut;
                // ImageLocation is cleared so the picture box shows only the Image assigned below,
                // never a path left from an earlier load.
                picLogoSuccursale.ImageLocation = string.Empty;
                txtFolio.Text = succursaleEnCours.folio;
                txtNoInstitution.Text = succursaleEnCours.numIdCaisse;
                txtNomMembre.Text = succursaleEnCours.nomMembre;
                txtNomInstitution.Text = succursaleEnCours.nomCaisseMembre;
                chkECueilletteNA.Checked = succursaleEnCours.ECueilletteNA;

                // The stored logo is decompressed, then turned into a Bitmap by ImageConverter.
                // Any exception is swallowed, so the picture box keeps whatever image it held
                // before and the rest of the load still runs.
                try
                {
                    if (succursaleEnCours.LogoCompagnie != null)
                        picLogoSuccursale.Image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(succursaleEnCours.LogoCompagnie));
                    else
                        picLogoSuccursale.Image = null;
                }
                catch
                {
                    // ignore
                }

                // The tab of default locations is shown only when more than one branch is returned
                // and the current branch is not a warehouse. For example, 3 branches with a
                // non-warehouse selection show it; a single branch, or a warehouse, hides it.
                List<Entites.Succursale> lstSuccursalesExtended = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(false);
                if (lstSuccursalesExtended.Count > 1 && !succursaleEnCours.EstEntrepot)
                {
                    tabParametreDefaut.TabVisible = true;
                }
                else
                {
                    tabParametreDefaut.TabVisible = false;
                }

                // Inactive branches are dropped before the list feeds the location combos. Then a
                // placeholder with numero 0 named "N/A" goes first, so a SelectedValue of 0 picks
                // that entry.
                lstSuccursalesExtended.RemoveAll(s => s.statut == false);
                Entites.Succursale succursaleInactive = new Entites.Succursale(0, "N/A");
                lstSuccursalesExtended.Insert(0, succursaleInactive);

                cmbEmplacementCueillette.ValueMember = "numero";
                cmbEmplacementCueillette.DisplayMember = "nom";
                cmbEmplacementCueillette.DataSource = lstSuccursalesExtended;

                // Each location combo gets its own copy of the list. Combos bound to the same list
                // instance share one CurrencyManager through the form's BindingContext, so
                // choosing a location in one would move the other two with it.
                List<Entites.Succursale> lstSuccursalesExtended2 = new List<Entites.Succursale>();
                lstSuccursalesExtended2.InsertRange(0, lstSuccursalesExtended);
                cmbEmplacementInstallation.ValueMember = "numero";
                cmbEmplacementInstallation.DisplayMember = "nom";
                cmbEmplacementInstallation.DataSource = lstSuccursalesExtended2;

                List<Entites.Succursale> lstSuccursalesExtended3 = new List<Entites.Succursale>();
                lstSuccursalesExtended3.InsertRange(0, lstSuccursalesExtended);
                cmbEmplacementLivraison.ValueMember = "numero";
                cmbEmplacementLivraison.DisplayMember = "nom";
                cmbEmplacementLivraison.DataSource = lstSuccursalesExtended3;

                // Saved default locations are applied when they exist. Otherwise all three combos
                // fall back to value 0, the "N/A" entry inserted above.
                Entites.Succursale.ParametreDefaut paramDefaut = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetParametreDefaut(succursaleEnCours.numero);
                if (paramDefaut != null)
                {
                    cmbEmplacementCueillette.SelectedValue = paramDefaut.EmplacementCueilletteDefaut;
                    cmbEmplacementLivraison.SelectedValue = paramDefaut.EmplacementLivraisonDefaut;
                    cmbEmplacementInstallation.SelectedValue = paramDefaut.EmplacementInstallationDefaut;
                }
                else
                {
                    cmbEmplacementCueillette.SelectedValue = 0;
                    cmbEmplacementLivraison.SelectedValue = 0;
                    cmbEmplacementInstallation.SelectedValue = 0;
                }

                // Refills the managers, phones, served warehouses and inventory views for the
                // branch just loaded. The last two take the branch number explicitly.
                RemplirTblResponsableSuccursale();
                RemplirTblTelephonesSuccursale();
                RemplirTblEntrepotDesservi(succursaleEnCours.numero);
                RemplirInventaireSuccursale(succursaleEnCours.numero);

                // Online-sales settings apply only when the parameter mode is parLeRegroupement.
                // The client id comes from txtIdentifiantRensatix and stays 0 when that box is
                // blank or GetIdFromActivationKeyBanner returns null.
                Entites.Parametre paramEnLigne = new Entites.Parametre(null, null, true);
                if (paramEnLigne.EnLigne == Entites.Parametre.VentesEnLigne.parLeRegroupement)
                {
                    int idClient = 0;
                    if (!String.IsNullOrWhiteSpace(txtIdentifiantRensatix.Text))
                    {
                        int? id = Methodes.GetIdFromActivationKeyBanner(txtIdentifiantRensatix.Text);
                        if (id != null)
                            idClient = (int)id;
                    }

                    // When a group record exists for this branch and client, its pickup and
                    // delivery flags override the pickup box set earlier from the branch itself.
                    // Latitude and longitude are written only when present, so an absent value
                    // leaves those boxes holding their previous text.
                    Comptabilite.Client.Regroupement.Succursale s = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetRegroupementSuccursale(succursaleEnCours.numero, idClient);
                    if (s != null)
                    {
                        chkECueilletteNA.Checked = s.DesactiverCueillette;
                        chkELivraisonNA.Checked = s.DesactiverLivraison;

                        if (s.Latitude != null)
                            txtLatitudeSuccursale.Text = s.Latitude.Value.ToString();
                        if (s.Longitude != null)
                            txtLongitudeSuccursale.Text = s.Longitude.Value.ToString();
                    }
                }

                lblNouvelleSuccursale.Text = Langue.IsAnglais() ? "Edit branch" : "Modifier succursale";
                lblNouvelleSuccursale.ForeColor = Color.DarkRed;

                // Ends in a clean viewing state: the modification flag is cleared, Save is
                // disabled and Cancel is enabled, whatever the control assignments above did.
                isModify = false;
                qitmEnregistrer.Enabled = false;
                qitmAnnuler.Enabled = true;
            }
        }
        private void dgvSuccursales_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Deleting is allowed only from the delete column of an existing row in
            // lstSuccursales.
            if (e.RowIndex > -1 && lstSuccursales != null && e.RowIndex < lstSuccursales.Count && dgvSuccursales.Columns[e.ColumnIndex].Name == ColSupprimerSuccursale.Name)
            {
                string message;

                // A branch for which EstUtilise() returns true is never deleted. The user only
                // gets a warning and nothing changes.
                if (lstSuccursales[e.RowIndex].EstUtilise())
                {
                    if (Langue.IsAnglais()) message = "You can not delete this branch because it is used"; else message = "Vous ne pouvez pas supprimer cette succursale puisqu'elle est utilisée";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                if (Langue.IsAnglais()) message = "Do you want to delete this branch?"; else message = "Désirez-vous supprimer cette succursale?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                lstSuccursales[e.RowIndex].Delete();

                // After the delete, ChargerSuccursale reloads the branch list.
                ChargerSuccursale();
            }
        }

        #endregion

        #region Responsables

        /// <summary>
        /// Virtual-mode supply of cell values. The row index selects the manager in lstResponsables
        /// and the column name chooses the field. Columns not listed, and rows outside the list,
        /// get no value.
        /// </summary>
        private void dgvResponsables_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstResponsables != null && e.RowIndex < lstResponsables.Count)
            {
                Entites.Succursale.Responsable responsable = lstResponsables[e.RowIndex];

                switch (dgvResponsables.Columns[e.ColumnIndex].Name)
                {
                    case "ColUsagerResponsable":
                        e.Value = responsable.Usager;
                        break;
                    case "ColCourrielResponsable":
                        e.Value = responsable.Courriel;
                        break;
                }
            }
        }
        /// <summary>
        /// Adds the user typed in txtUsagerResponsable as a manager of the current branch. It runs
        /// only for a modified, non-blank entry and only after Enregistrer(false) succeeds; an
        /// early return leaves Modified set, so the entry is checked again on the next validation.
        /// </summary>
        private void txtUsagerResponsable_Validating(object sender, CancelEventArgs e)
        {
            if (!txtUsagerResponsable.Modified) return;
            if (String.IsNullOrWhiteSpace(txtUsagerResponsable.Text)) return;
            if (!Enregistrer(false)) return;

            // The text is trimmed before lookup. An unknown user is not an error dialog: the box
            // is tinted with Util.GetCouleurTextbox and its text selected for correction, and
            // TextChanged restores the normal colour as soon as the user types.
            Entites.Usager usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerResponsable.Text.Trim());
            if (usager != null)
            {
                Entites.Succursale.Responsable responsable = new Entites.Succursale.Responsable(succursaleEnCours.numero, usager.Id);
                // A branch/user pair that already exists is refused with a warning. The box is
                // cleared either way, so a duplicate never reaches Insert.
                if (responsable.ExistParSuccursale())
                {
                    string message;
                    if (Langue.IsAnglais()) message = "This user is already a manager for this branch"; else message = "Cette usager est déjà responsable de cette succursale";
                    MessageBox.Show(message, "Attention");
                    txtUsagerResponsable.ResetText();
                    txtUsagerResponsable.Focus();
                }
                else
                {
                    // After the insert the managers grid is refilled from the database, then the
                    // box is emptied and focused for the next entry.
                    responsable.Insert();
                    RemplirTblResponsableSuccursale();

                    txtUsagerResponsable.ResetText();
                    txtUsagerResponsable.Focus();
                }
            }
            else
            {
                txtUsagerResponsable.BackColor = Util.GetCouleurTextbox;
                txtUsagerResponsable.Focus();
                txtUsagerResponsable.SelectAll();
            }

            // Cleared on every path that reached the lookup, so the same text is not processed
            // twice.
            txtUsagerResponsable.Modified = false;
        }
        private void txtUsagerResponsable_TextChanged(object sender, EventArgs e)
        {
            txtUsagerResponsable.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// A confirmed removal deletes the manager link and refills the managers grid, which also
        /// replaces lstResponsables, so later row indices stay valid.
        /// </summary>
        private void dgvResponsables_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstResponsables != null && e.RowIndex < lstResponsables.Count && dgvResponsables.Columns[e.ColumnIndex].Name == ColSupprimerResponsable.Name)
            {
                string message;
                if (Langue.IsAnglais()) message = "Do you want to remove this user from the managers of this branch?"; else message = "Désirez-vous retirer cette usager des responsables de cette succursale?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                lstResponsables[e.RowIndex].Delete();
                RemplirTblResponsableSuccursale();
            }
        }
        /// <summary>
        /// Puts the chosen user's NoVendeur in the box and sets Modified before calling the
        /// Validating handler; without that flag the handler would return at once. The handler
        /// ignores its sender and event arguments, so passing nulls is enough. Cancelling the
        /// search leaves the box unchanged.
        /// </summary>
        private void btnRechercherUsagerResponsable_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frmRech = new frmRechercheUsagers(false);
            frmRech.ShowDialog();

            if (frmRech.usagerSelectionne != null)
            {
                txtUsagerResponsable.Text = frmRech.usagerSelectionne.NoVendeur;
                txtUsagerResponsable.Modified = true;
                txtUsagerResponsable_Validating(null, null);
            }
        }

        #endregion

        #region Recevable

        /// <summary>
        /// The three labels are visible only while tabOptionDefautRecevable is the selected tab and
        /// hidden on every other tab.
        /// </summary>
        private void customTabCtrl4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (customTabCtrl4.SelectedTab != tabOptionDefautRecevable)
            {
                label24.Visible = false;
                label76.Visible = false;
                label77.Visible = false;
            }
            else
            {
                label24.Visible = true;
                label76.Visible = true;
                label77.Visible = true;
            }
        }
        /// <summary>
        /// Checks the sample-deposit GL account code. A blank box only clears the description,
        /// while a known code must be an Assets or Liabilities account before it is accepted.
        /// </summary>
        private void txtDepotEchantillon_Validating(object sender, CancelEventArgs e)
        {
            if (!txtDepotEchantillon.Modified) return;

            if (String.IsNullOrWhiteSpace(txtDepotEchantillon.Text))
            {
                lblDescriptionDepotEchan.ResetText();
            }
            else
            {
                Comptabilite.CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtDepotEchantillon.Text.Trim());

                if (compte != null)
                {
                    // Any other category is rejected with a message. The box is tinted, emptied
                    // and focused and the description cleared, and the return skips the Modified
                    // reset below.
                    if (compte.CategorieDuCompte != Comptabilite.CompteGL.Categorie.actif && compte.CategorieDuCompte != Comptabilite.CompteGL.Categorie.passif)
                    {
                        string message;
                        if (Langue.IsAnglais()) message = "Your general ledger account must be of type Assets or Liabilities"; else message = "Votre compte de grand livre doit être de type Actif ou Passif";
                        MessageBox.Show(message, "Attention");
                        txtDepotEchantillon.BackColor = Util.GetCouleurTextbox;
                        txtDepotEchantillon.ResetText();
                        txtDepotEchantillon.Focus();
                        lblDescriptionDepotEchan.ResetText();
                        return;
                    }

                    // On success the text is replaced by the account's own Numero, so the box
                    // holds the stored form of the code, and the label shows its description.
                    txtDepotEchantillon.Text = compte.Numero;
                    lblDescriptionDepotEchan.Text = compte.Description;
                }
                else
                {
                    txtDepotEchantillon.BackColor = Util.GetCouleurTextbox;
                    txtDepotEchantillon.Focus();
                    txtDepotEchantillon.SelectAll();
                    lblDescriptionDepotEchan.ResetText();
                }

                // Reached only for non-blank input. A blank entry leaves Modified untouched.
                txtDepotEchantillon.Modified = false;
            }
        }

        private void btnRechercherDepotEchantillon_Click(object sender, EventArgs e)
        {
            // The search is opened with the passif category. The validator still accepts an Assets
            // account typed by hand.
            Comptabilite.frmRechercheCompteGL frmRech = new Comptabilite.frmRechercheCompteGL(Comptabilite.CompteGL.Categorie.passif, true);
            frmRech.ShowDialog();

            if (frmRech.CompteSelectionne != null)
            {
                txtDepotEchantillon.Text = frmRech.CompteSelectionne.Numero;
                txtDepotEchantillon.Modified = true;
                txtDepotEchantillon_Validating(null, null);
            }
        }
        /// <summary>
        /// Same lookup pattern for a tax group. The description label reads "Description
        /// (Abreviation)", for example a group described "Sales tax" with abbreviation "ST" shows
        /// "Sales tax (ST)".
        /// </summary>
        private void txtGrTxRecevable_Validating(object sender, CancelEventArgs e)
        {
            if (!txtGrTxRecevable.Modified) return;

            if (String.IsNullOrWhiteSpace(txtGrTxRecevable.Text))
            {
                lblDescriptionGrTxRecevable.ResetText();
            }
            else
            {
                Comptabilite.Taxe.Groupe groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParNumero(txtGrTxRecevable.Text.Trim());

                if (groupe != null)
                {
                    txtGrTxRecevable.Text = groupe.Numero;
                    lblDescriptionGrTxRecevable.Text = string.Format("{0} ({1})", groupe.Description, groupe.Abreviation);
                }
                else
                {
                    lblDescriptionGrTxRecevable.ResetText();
                    txtGrTxRecevable.BackColor = Util.GetCouleurTextbox;
                    txtGrTxRecevable.Focus();
                    txtGrTxRecevable.SelectAll();
                }

                txtGrTxRecevable.Modified = false;
            }
        }
        private void btnRechercherGrTxRecevable_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheGroupeTaxeC frmRech = new Comptabilite.frmRechercheGroupeTaxeC();
            frmRech.ShowDialog();

            if (frmRech.GroupeSelectionne != null)
            {
                txtGrTxRecevable.Text = frmRech.GroupeSelectionne.Numero;
                txtGrTxRecevable.Modified = true;
                txtGrTxRecevable_Validating(null, null);
            }
        }
        /// <summary>
        /// Same pattern for a payment term, shown in the "Description (Abreviation)" form. An
        /// unknown code clears the label and tints the box.
        /// </summary>
        private void txtTermePaiementRecevable_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTermePaiementRecevable.Modified) return;

            if (String.IsNullOrWhiteSpace(txtTermePaiementRecevable.Text))
            {
                lblDescriptionTermePaiementRecevable.ResetText();
            }
            else
            {
                Comptabilite.TermePaiement terme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(txtTermePaiementRecevable.Text.Trim());

                if (terme != null)
                {
                    txtTermePaiementRecevable.Text = terme.Numero;
                    lblDescriptionTermePaiementRecevable.Text = string.Format("{0} ({1})", terme.Description, terme.Abreviation);
                }
                else
                {
                    lblDescriptionTermePaiementRecevable.ResetText();
                    txtTermePaiementRecevable.BackColor = Util.GetCouleurTextbox;
                    txtTermePaiementRecevable.Focus();
                    txtTermePaiementRecevable.SelectAll();
                }

                txtTermePaiementRecevable.Modified = false;
            }
        }

        private void btnRechercherTermePaiementRecevable_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheTermePaiement frmRech = new Comptabilite.frmRechercheTermePaiement();
            frmRech.ShowDialog();

            if (frmRech.TermeSelectionne != null)
            {
                txtTermePaiementRecevable.Text = frmRech.TermeSelectionne.Numero;
                txtTermePaiementRecevable.Modified = true;
                txtTermePaiementRecevable_Validating(null, null);
            }
        }
        /// <summary>
        /// Links a tax exemption to the selected receivable. Blank or unmodified input is ignored,
        /// and an unknown tax code only tints and selects the box.
        /// </summary>
        private void txtExemptionTaxeRecevable_Validating(object sender, CancelEventArgs e)
        {
            if (!txtExemptionTaxeRecevable.Modified) return;
            if (String.IsNullOrWhiteSpace(txtExemptionTaxeRecevable.Text)) return;

            Comptabilite.Taxe taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(txtExemptionTaxeRecevable.Text.Trim());
            if (taxe == null)
            {
                txtExemptionTaxeRecevable.BackColor = Util.GetCouleurTextbox;
                txtExemptionTaxeRecevable.Focus();
                txtExemptionTaxeRecevable.SelectAll();
                return;
            }

            // The save runs only after the tax code is confirmed. If it fails, nothing is inserted
            // and Modified stays set.
            if (!Enregistrer(false)) return;

            int idRecevable = 0;
            // The receivable comes from the combo when it has a selected value. Otherwise
            // GetLastIdRecevable supplies it, which covers a form with no selection yet.
            if (cmbRecevableComptabilite.SelectedIndex > -1 && cmbRecevableComptabilite.SelectedValue != null)
                idRecevable = Convert.ToInt32(cmbRecevableComptabilite.SelectedValue);
            else
                idRecevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLastIdRecevable();

            Comptabilite.Recevable.Exemption exemption = new Comptabilite.Recevable.Exemption(taxe.IdTaxe, idRecevable);
            // A tax already exempt for this receivable is refused with a warning and the box
            // cleared, so each tax/receivable pair is inserted at most once.
            if (exemption.Exist())
            {
                string message;
                if (Langue.IsAnglais()) message = "This tax is already exempt for this receivable"; else message = "Cette taxe est déjà exemptée pour ce recevable";
                MessageBox.Show(message, "Attention");
                txtExemptionTaxeRecevable.ResetText();
                txtExemptionTaxeRecevable.Focus();
                return;
            }

            // ChargerComptabilite reloads the accounting data, and the receivable is reselected by
            // id so the user stays on the one they were editing.
            exemption.Insert();
            ChargerComptabilite();

            cmbRecevableComptabilite.SelectedValue = idRecevable;

            txtExemptionTaxeRecevable.ResetText();
            txtExemptionTaxeRecevable.Focus();
            txtExemptionTaxeRecevable.Modified = false;
        }
        private void txtExemptionTaxeRecevable_TextChanged(object sender, EventArgs e)
        {
            txtExemptionTaxeRecevable.BackColor = SystemColors.Window;
        }
        /// <summary>
        /// Virtual-mode values for the exemptions grid, read from lstExemptionsRecevable by row
        /// index.
        /// </summary>
        private void dgvExemptionTaxeRecevable_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstExemptionsRecevable != null && e.RowIndex < lstExemptionsRecevable.Count)
            {
                Comptabilite.Recevable.Exemption exemption = lstExemptionsRecevable[e.RowIndex];

                switch (dgvExemptionTaxeRecevable.Columns[e.ColumnIndex].Name)
                {
                    case "ColTaxeExemptionRecevale":
                        e.Value = exemption.Taxe;
                        break;
                    case "ColDescriptionTaxeExemptionRecevable":
                        e.Value = exemption.DescriptionTaxe;
                        break;
                    case "ColTauxExemptionRecevable":
                        // "P5" is the percent format with five decimals: a rate of 0.05 displays
                        // as 5.00000 with the culture's percent sign.
                        e.Value = exemption.Taux.ToString("P5");
                        break;
                    case "ColDeviseExemptionRecevable":
                        e.Value = exemption.Devise;
                        break;
                }
            }
        }
        private void btnRechercherExemptionTaxeRecevable_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheTaxeC frmRech = new Comptabilite.frmRechercheTaxeC();
            frmRech.ShowDialog();

            if (frmRech.TaxeSelectionne != null)
            {
                txtExemptionTaxeRecevable.Text = frmRech.TaxeSelectionne.Numero;
                txtExemptionTaxeRecevable.Modified = true;
                txtExemptionTaxeRecevable_Validating(null, null);
            }
        }

        /// <summary>
        /// After a confirmed delete the grid is rebuilt. Its rows are cleared, the list is fetched
        /// again for the deleted item's receivable id, read from the old list before the assignment
        /// replaces it, and one empty row is added per item for CellValueNeeded to fill.
        /// </summary>
        private void dgvExemptionTaxeRecevable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstExemptionsRecevable != null && e.RowIndex < lstExemptionsRecevable.Count && dgvExemptionTaxeRecevable.Columns[e.ColumnIndex].Name == ColSupprimerExemptionrecevable.Name)
            {
                string message;
                if (Langue.IsAnglais()) message = "Do you want to remove this tax exemption from this receivable?"; else message = "Désirez-vous retirer cette exemption de taxe de ce recevable?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                lstExemptionsRecevable[e.RowIndex].Delete();

                dgvExemptionTaxeRecevable.Rows.Clear();
                lstExemptionsRecevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstExemptionParRecevable(lstExemptionsRecevable[e.RowIndex].IdRecevable);
                // Rows.Add is skipped for an empty list, leaving the grid with no rows.
                if (lstExemptionsRecevable.Count > 0)
                    dgvExemptionTaxeRecevable.Rows.Add(lstExemptionsRecevable.Count);

                dgvExemptionTaxeRecevable.ClearSelection();
            }
        }
        /// <summary>
        /// Opens the dialog that copies payment modes into the current receivable, after
        /// Enregistrer(false) succeeds. The id is resolved as in the exemption handler, and
        /// afterwards the accounting data are reloaded and the same receivable reselected.
        /// </summary>
        private void btnCopierMPRecevable_Click(object sender, EventArgs e)
        {
            if (!Enregistrer(false)) return;

            int idRecevable = 0;
            if (cmbRecevableComptabilite.SelectedIndex > -1 && cmbRecevableComptabilite.SelectedValue != null)
                idRecevable = Convert.ToInt32(cmbRecevableComptabilite.SelectedValue);
            else
                idRecevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLastIdRecevable();

            Comptabilite.frmCopierModePmtRecevableOuPayable frmCopier = new Comptabilite.frmCopierModePmtRecevableOuPayable(idRecevable, Comptabilite.frmCopierModePmtRecevableOuPayable.Module.recevable);
            frmCopier.ShowDialog();

            ChargerComptabilite();
            cmbRecevableComptabilite.SelectedValue = idRecevable;
        }
        #endregion

        #region Courriel

        /// <summary>
        /// Sends a test email to txtCourrielTest. The sender address, display name, host and test
        /// address are checked in that order; the first blank one is tinted and focused and nothing
        /// is sent.
        /// </summary>
        private void btnEnvoyerCourrielTest_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtCourriel.Text))
            {
                txtCourriel.BackColor = Util.GetCouleurTextbox;
                txtCourriel.Focus();
            }
            else if (String.IsNullOrWhiteSpace(txtNomAffichageCourriel.Text))
            {
                txtNomAffichageCourriel.BackColor = Util.GetCouleurTextbox;
                txtNomAffichageCourriel.Focus();
            }
            else if (String.IsNullOrWhiteSpace(txtHost.Text))
            {
                txtHost.BackColor = Util.GetCouleurTextbox;
                txtHost.Focus();
            }
            else if (String.IsNullOrWhiteSpace(txtCourrielTest.Text))
            {
                txtCourrielTest.BackColor = Util.GetCouleurTextbox;
                txtCourrielTest.Focus();
            }
            else
            {
                // Pending changes are saved only when Save is enabled. The save's result is not
                // checked before sending.
                if (qitmEnregistrer.Enabled) //En mode modification
                    Enregistrer(false);

                // The confirmation label appears only when EnvoyerCourrielAutomatique returns
                // true. A false result shows nothing here.
                if (Methodes.EnvoyerCourrielAutomatique(txtCourrielTest.Text.Trim(), "Test", "Voici un test", false, false, chkUtiliserCourrielUsager.Checked))
                {
                    if (Langue.IsAnglais())
                        lblCourrielEnvoye.Text = "Email sent successfully!";
                    else
                        lblCourrielEnvoye.Text = "Courriel envoyé avec succès!";
                    lblCourrielEnvoye.Visible = true;
                    lblCourrielEnvoye.Refresh();

                    // Hides the label after about 3 seconds without blocking the UI. The wait runs
                    // on a pool thread, so the hide is marshalled back to the UI thread through
                    // BeginInvoke, and is skipped if the label's handle does not exist any more.
                    Task.Run(() =>
                    {
                        Thread.Sleep(3000);
                        if (lblCourrielEnvoye.IsHandleCreated) // Assurez-vous que le label est encore valide
                        {
                            lblCourrielEnvoye.BeginInvoke((Action)(() =>
                            {
                                lblCourrielEnvoye.Visible = false;
                                lblCourrielEnvoye.Refresh(); // Rafraîchir le label spécifique
                            }));
                        }
                    });
                }
            }
        }
        private void txtCourrielTest_TextChanged(object sender, EventArgs e)
        {
            txtCourrielTest.BackColor = SystemColors.Window;
        }
        /// <summary>
        /// The help dialog receives the current SMTP-host and modern-authentication choices, so it
        /// can match the selected sending method.
        /// </summary>
        private void btnInfoCourriel_Click(object sender, EventArgs e)
        {
            frmSysteme2CourrielAide frmAide = new frmSysteme2CourrielAide(rdnHoteSmtp.Checked, chkAuthentificationModerne.Checked);
            frmAide.ShowDialog();
        }

        #endregion

        #region Payable

        /// <summary>
        /// Payable GL account codes use the same lookup as the receivable ones but with no category
        /// check: any existing account is accepted and rewritten to its Numero.
        /// </summary>
        private void txtAPayer_Validating(object sender, CancelEventArgs e)
        {
            if (!txtAPayer.Modified) return;

            if (string.IsNullOrWhiteSpace(txtAPayer.Text))
            {
                lblAPayer.ResetText();
            }
            else
            {
                Comptabilite.CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtAPayer.Text.Trim());

                if (compte != null)
                {
                    txtAPayer.Text = compte.Numero;
                    lblAPayer.Text = compte.Description;
                }
                else
                {
                    txtAPayer.BackColor = Util.GetCouleurTextbox;
                    txtAPayer.Focus();
                    txtAPayer.SelectAll();
                    lblAPayer.ResetText();
                }

                txtAPayer.Modified = false;
            }
        }

        /// <summary>
        /// Same lookup for the payable discount account.
        /// </summary>
        private void txtEscomptePayable_Validating(object sender, CancelEventArgs e)
        {
            if (!txtEscomptePayable.Modified) return;

            if (string.IsNullOrWhiteSpace(txtEscomptePayable.Text))
            {
                lblEscomptePayable.ResetText();
            }
            else
            {
                Comptabilite.CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtEscomptePayable.Text.Trim());

                if (compte != null)
                {
                    txtEscomptePayable.Text = compte.Numero;
                    lblEscomptePayable.Text = compte.Description;
                }
                else
                {
                    txtEscomptePayable.BackColor = Util.GetCouleurTextbox;
                    txtEscomptePayable.Focus();
                    txtEscomptePayable.SelectAll();
                    lblEscomptePayable.ResetText();
                }

                txtEscomptePayable.Modified = false;
            }
        }
        /// <summary>
        /// Same lookup for the payable transport account. An unknown code tints and selects the box
        /// and clears its label.
        /// </summary>
        private void txtTransportPayable_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTransportPayable.Modified) return;

            if (string.IsNullOrWhiteSpace(txtTransportPayable.Text))
            {
                lblTransportPayable.ResetText();
            }
            else
            {
                Comptabilite.CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtTransportPayable.Text.Trim());

                if (compte != null)
                {
                    txtTransportPayable.Text = compte.Numero;
                    lblTransportPayable.Text = compte.Description;
                }
                else
                {
                    txtTransportPayable.BackColor = Util.GetCouleurTextbox;
                    txtTransportPayable.Focus();
                    txtTransportPayable.SelectAll();
                    lblTransportPayable.ResetText();
                }

                txtTransportPayable.Modified = false;
            }
        }

        /// <summary>
        /// The payable account search opens filtered on passif and fills txtAPayer through its
        /// Validating handler.
        /// </summary>
        private void btnRechercherAPayer_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheCompteGL frmRech = new Comptabilite.frmRechercheCompteGL(Comptabilite.CompteGL.Categorie.passif, true);
            frmRech.ShowDialog();

            if (frmRech.CompteSelectionne != null)
            {
                txtAPayer.Text = frmRech.CompteSelectionne.Numero;
                txtAPayer.Modified = true;
                txtAPayer_Validating(null, null);
            }
        }
        /// <summary>
        /// The discount account search opens filtered on the depenses category before running the
        /// same validation.
        /// </summary>
        private void btnRechercherEscomptePayable_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheCompteGL frmRech = new Comptabilite.frmRechercheCompteGL(Comptabilite.CompteGL.Categorie.depenses, true);
            frmRech.ShowDialog();

            if (frmRech.CompteSelectionne != null)
            {
                txtEscomptePayable.Text = frmRech.CompteSelectionne.Numero;
                txtEscomptePayable.Modified = true;
                txtEscomptePayable_Validating(null, null);
            }
        }

        #endregion

        #endregion
    }
}
