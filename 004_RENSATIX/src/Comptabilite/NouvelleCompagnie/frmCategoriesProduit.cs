/*
 * Edits an in-memory list of product categories and exposes it through GetLstCategories,
 * GetFormData and Validation. At construction a template list is read from categories.json. The
 * working list starts empty and is filled by importing a copy of the template, by saving the
 * editor fields on the left, or by the Solvaria paint option. The grid runs in virtual mode: it
 * holds only a row count and asks CellValueNeeded for each value, read from the working list by
 * row index. Ledger accounts come from the grandlivre list of the MDI parent's frmGrandLivre,
 * matched by number when typed and by id when stored. Checkbox handlers keep the option groups
 * consistent, and edits enable the save tool item.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraScheduler;
using Google.Apis.Storage.v1.Data;
using Newtonsoft.Json;
using RENSATIX.CustomCtrl;
using RENSATIX.Flickering;
using RENSATIX.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    public partial class frmCategoriesProduit : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Template categories read once from categories.json and sorted by code. Imports and the
        /// paint option deep-clone it, so this list itself is never edited.
        /// </summary>
        List<CategoriesJson> lstCategoriesModele;
        /// <summary>
        /// Working list shown in the grid and returned to callers. It stays null until an import, a
        /// save or a code entry creates it, and import and adding a new category replace the
        /// reference.
        /// </summary>
        List<CategoriesJson> lstCategories;
        /// <summary>
        /// Two-letter language of the installed UI culture. "fr" selects French messages and
        /// descriptions; any other value selects English.
        /// </summary>
        string lang;

        /// <summary>
        /// Controls must exist before Chargement wires events and reads the template, hence this
        /// order.
        /// </summary>
        public frmCategoriesProduit()
        {
            InitializeComponent();
            Chargement();
        }

        #region Methodes

        private void Chargement()
        {
            // The entry fields listed here are handed to EvenementControle for this form.
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(new Control[] {txtCode, txtDescription, txtDescriptionAn, 
                txtGLAchat, txtGLVente, txtTauxMinimum, txtCalculDeProfit});

            // Read once, so a culture change while the form is open is not picked up.
            lang = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

            // The template lives in a Scripts folder under the application base directory. A
            // missing file makes StreamReader throw, so the form cannot be constructed without it.
            string fichier = $@"{AppDomain.CurrentDomain.BaseDirectory}\Scripts\categories.json";
            using (StreamReader reader = new StreamReader(fichier))
            {
                string fichierLocalJson = reader.ReadToEnd();
                // Sorting by code here gives imported lists the same order that saving later
                // restores with OrderBy.
                lstCategoriesModele = JsonConvert.DeserializeObject<List<CategoriesJson>>(fichierLocalJson).OrderBy(d => d.code).ToList();
            }

            // These handlers are attached after InitializeComponent, so the designer's initial
            // values do not enable saving. Later code that sets Text or Checked does fire them,
            // which is why ViderEcran and txtCode_Validating disable the save item as their last
            // step.
            txtCalculDeProfit.TextChanged += TextChangedEvent;
            txtCode.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtDescriptionAn.TextChanged += TextChangedEvent;
            txtGLAchat.TextChanged += TextChangedEvent;
            txtGLVente.TextChanged += TextChangedEvent;
            txtTauxMinimum.TextChanged += TextChangedEvent;
            chkCalculDeQuantiteParBoite.CheckedChanged += TextChangedEvent;
            chkInclureDansRapportSansPose.CheckedChanged += TextChangedEvent;
            chkRecreerStock.CheckedChanged += TextChangedEvent;
            chkNonRetournable.CheckedChanged += TextChangedEvent;
            chkAjusterMorceau.CheckedChanged += TextChangedEvent;
            chkReserveDispo.CheckedChanged += TextChangedEvent;
        }

        /// <summary>
        /// Rebuilds the virtual grid from the working list. Only the row count is set;
        /// CellValueNeeded supplies every cell value afterwards.
        /// </summary>
        void RemplirTbl()
        {
            dgvCategories.Rows.Clear();

            // Rows.Add with a count adds that many empty rows. It is skipped for an empty list, so
            // the grid is left with no rows.
            if (lstCategories.Count > 0)
                dgvCategories.Rows.Add(lstCategories.Count);

            // Clears the selection that adding rows can leave on the first cell, so no row appears
            // chosen.
            dgvCategories.ClearSelection();
        }

        /// <summary>
        /// Shared by the text boxes and several checkboxes. It resets the highlight colour that a
        /// failed validation applied and marks the form as having unsaved changes.
        /// </summary>
        void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Returns the parent's chart of accounts. When it is null or empty, it warns the user and
        /// returns an empty list, so a later Find gives null and FindAll gives an empty list
        /// instead of throwing.
        /// </summary>
        List<frmGrandLivre.GrandLivreJson> GetGrandLivre()
        {
            // The cast requires the MDI parent to be a menuNouvelleCompagnie; any other parent
            // makes the cast throw.
            List<frmGrandLivre.GrandLivreJson> lst = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
            if (lst == null || lst.Count <= 0)
            {
                string message;
                if (lang == "fr") message = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";
                else message = "You need to create your chart of accounts in the general ledger before moving on to this step";

                MessageBox.Show(message, "Attention");
                return new List<frmGrandLivre.GrandLivreJson>();
            }
            else return lst;

        }

        /// <summary>
        /// Clears the editor fields without touching the working list or the grid.
        /// </summary>
        void ViderEcran()
        {
            txtCode.ResetText();
            txtDescription.Text = "";
            txtDescriptionAn.Text = "";
            txtTauxMinimum.ResetText();
            txtCalculDeProfit.ResetText();
            // Unchecking a box runs its CheckedChanged handler, which re-enables the sibling boxes
            // it had disabled. Unchecking chkIncidenceSurLesQuantitesEnInventaire disables its
            // panel.
            chkNumStockAutomatique.Checked = false;
            chkEscompte.Checked = false;
            chkIncidenceSurLesQuantitesEnInventaire.Checked = false;
            chkCalculDeQuantiteParBoite.Checked = false;
            chkInclureDansRapportSansPose.Checked = false;
            chkInstallation.Checked = false;
            chkTransport.Checked = false;
            chkRecreerStock.Checked = false;
            chkNonRetournable.Checked = false;
            chkEstService.Checked = false;
            chkAjusterMorceau.Checked = false;
            chkReserveDispo.Checked = false;
            txtGLVente.ResetText();
            lblDescripGLVente.ResetText();
            txtGLAchat.ResetText();
            lblDescripGLAchat.ResetText();
            // Must come after the resets above, because their change handlers set the save item
            // back to enabled.
            qitmEnregistrer.Enabled = false;

            if (string.IsNullOrWhiteSpace(txtCode.Text))
                txtCode.Focus();
        }

        /// <summary>
        /// Next category id is the highest existing idcategories plus one. Ids 3 and 7 give 8; a
        /// null or empty list gives 1. Gaps left by deletions are not reused.
        /// </summary>
        int GetNextID()
        {
            int id = 0;
            if (lstCategories != null && lstCategories.Count > 0)
                id = lstCategories.Max(c => c.idcategories);

            id++;
            return id;
        }

        /// <summary>
        /// Returns the current reference. Import and the addition of a new category replace the
        /// field, so a reference kept from an earlier call can go stale.
        /// </summary>
        public List<CategoriesJson> GetLstCategories()
        {
            return lstCategories;
        }

        /// <summary>
        /// Packs the working list with the paint option so a caller gets both in one call.
        /// </summary>
        public CategorieData GetFormData()
        {
            CategorieData data = new CategorieData();
            data.LstCategories = lstCategories;
            data.InclurePeintureBenjMoore = chkInclurePeintureBenjMoore.Checked;
            return data;
        }

        /// <summary>
        /// Checks, in order, that at least one category exists, that each has a sales account id
        /// above zero, and that each has a purchase account id above zero. The first failure shows
        /// its message and returns false.
        /// </summary>
        public bool Validation()
        {
            string titre = "Catégories de produits";
            if (lang != "fr") titre = "Products categories";

            if (lstCategories == null || lstCategories.Count <= 0)
            {
                string message;
                if (lang == "fr") message = "Vous devez avoir au moins une catégorie de produits";
                else message = "You must have at least one products category";

                MessageBox.Show(message, titre);
                return false;
            }
            else if (lstCategories.Count(t => t.idcompte_gl_vente <= 0) > 0)
            {
                string message;
                if (lang == "fr") message = "Toutes vos catégories doivent avoir un compte de grand livre associé aux ventes";
                else message = "All your categories must have a sale ledger account";

                MessageBox.Show(message, titre);
                return false;
            }
            else if (lstCategories.Count(t => t.idcompte_gl_achat <= 0) > 0)
            {
                string message;
                if (lang == "fr") message = "Toutes vos catégories doivent avoir un compte de grand livre associé aux achats";
                else message = "All your categories must have a purchase ledger account";

                MessageBox.Show(message, titre);
                return false;
            }

            return true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Reformats the markup as a percentage. Typing 15 gives 0.15, shown with the P2 format as
        /// 15.00 % with the current culture's separators; a negative entry becomes 0.
        /// </summary>
        private void txtCalculDeProfit_Validating(object sender, CancelEventArgs e)
        {
            // Modified is true only after user typing, so the reformatted text set below does not
            // run this formatting a second time.
            if (!txtCalculDeProfit.Modified)
                return;
            txtCalculDeProfit.Modified = false;

            decimal taux = Methodes.champDecimal(txtCalculDeProfit.Text);
            if (taux < 0) taux = 0;

            // Stored rates are fractions, so the typed percent is divided by 100 here. Saving
            // parses the text again and divides by 100 again.
            taux /= 100;
            txtCalculDeProfit.Text = taux.ToString("P2");
        }

        /// <summary>
        /// Same formatting as the markup field, applied to the minimum margin: 12.5 becomes 0.125
        /// and shows as 12.50 %.
        /// </summary>
        private void txtTauxMinimum_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTauxMinimum.Modified)
                return;
            txtTauxMinimum.Modified = false;

            decimal taux = Methodes.champDecimal(txtTauxMinimum.Text);
            if (taux < 0) taux = 0;

            taux /= 100;
            txtTauxMinimum.Text = taux.ToString("P2");
        }

        /// <summary>
        /// Resolves a typed sales account number against the chart of accounts. A blank entry
        /// clears the description, and an account whose categorie is not 3 is refused.
        /// </summary>
        private void txtGLVente_Validating(object sender, CancelEventArgs e)
        {
            if (!txtGLVente.Modified)
                return;
            txtGLVente.Modified = false;

            // Also called with null arguments from the search button, so this handler never reads
            // sender or e.
            if (string.IsNullOrWhiteSpace(txtGLVente.Text))
            { lblDescripGLVente.ResetText(); return; }

            // Matching trims the entry and ignores case on both sides, so " 4000a" finds account
            // "4000A".
            frmGrandLivre.GrandLivreJson gl = GetGrandLivre().Find(c => c.numero.ToUpper() == txtGLVente.Text.Trim().ToUpper());
            if (gl != null)
            {
                // The refusal message names CompteGL.Categorie.revenus as the required category,
                // and the search button offers only categorie 3 accounts.
                if (gl.categorie != 3)
                {
                    string message;
                    if (lang == "fr") message = string.Format("Votre compte doit être de catégorie {0}", CompteGL.CategorieToString(CompteGL.Categorie.revenus, false));
                    else message = string.Format("Your account must be of category {0}", CompteGL.CategorieToString(CompteGL.Categorie.revenus, false));

                    MessageBox.Show(message, "Attention");

                    // A refused account is erased, not kept, and focus returns to the field.
                    txtGLVente.ResetText();
                    lblDescripGLVente.ResetText();
                    txtGLVente.Focus();
                }
                else
                {
                    // Replaces the typed text with the account's own number so its case matches
                    // the chart.
                    txtGLVente.Text = gl.numero;
                    lblDescripGLVente.Text = gl.description;
                }
            }
            else
            {
                // An unknown number stays in the box, highlighted and selected, and its
                // description is cleared. TextChangedEvent removes the highlight on the next edit.
                txtGLVente.BackColor = Util.GetCouleurTextbox;
                txtGLVente.Focus();
                txtGLVente.SelectAll();
                lblDescripGLVente.ResetText();
            }
        }

        /// <summary>
        /// Opens the account search filtered to categorie 3 accounts and feeds the choice through
        /// the same validation as typing.
        /// </summary>
        private void btnRechercherGLVente_Click(object sender, EventArgs e)
        {
            frmRechercheComptesGL frm = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == 3));
            frm.ShowDialog();
            if (frm.CompteSelectionne == null)
                return;

            txtGLVente.Text = frm.CompteSelectionne.numero;
            // Setting Text in code leaves Modified false, so it is forced to true; without it the
            // validation call below would return at once.
            txtGLVente.Modified = true;
            txtGLVente_Validating(null, null);
        }

        /// <summary>
        /// Mirror of the sales validation for the purchase account, which requires categorie 4. The
        /// refusal message names CompteGL.Categorie.depenses.
        /// </summary>
        private void txtGLAchat_Validating(object sender, CancelEventArgs e)
        {
            if (!txtGLAchat.Modified)
                return;
            txtGLAchat.Modified = false;

            if (string.IsNullOrWhiteSpace(txtGLAchat.Text))
            { lblDescripGLAchat.ResetText(); return; }

            frmGrandLivre.GrandLivreJson gl = GetGrandLivre().Find(c => c.numero.ToUpper() == txtGLAchat.Text.Trim().ToUpper());
            if (gl != null)
            {
                if (gl.categorie != 4)
                {
                    string message;
                    if (lang == "fr") message = string.Format("Votre compte doit être de catégorie {0}", CompteGL.CategorieToString(CompteGL.Categorie.depenses, false));
                    else message = string.Format("Your account must be of category {0}", CompteGL.CategorieToString(CompteGL.Categorie.depenses, false));

                    MessageBox.Show(message, "Attention");

                    txtGLAchat.ResetText();
                    lblDescripGLAchat.ResetText();
                    txtGLAchat.Focus();
                }
                else
                {
                    txtGLAchat.Text = gl.numero;
                    lblDescripGLAchat.Text = gl.description;
                }
            }
            else
            {
                txtGLAchat.BackColor = Util.GetCouleurTextbox;
                txtGLAchat.Focus();
                txtGLAchat.SelectAll();
                lblDescripGLAchat.ResetText();
            }
        }

        /// <summary>
        /// Opens the search filtered to categorie 4 accounts, then validates the choice as if it
        /// were typed.
        /// </summary>
        private void btnRechercherGLAchat_Click(object sender, EventArgs e)
        {
            frmRechercheComptesGL frm = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == 4));
            frm.ShowDialog();
            if (frm.CompteSelectionne == null)
                return;

            txtGLAchat.Text = frm.CompteSelectionne.numero;
            txtGLAchat.Modified = true;
            txtGLAchat_Validating(null, null);
        }

        /// <summary>
        /// The two radio buttons share the form as container, so checking one unchecks the other
        /// and both handlers run. This one enables the inventory-impact panel while its radio is
        /// checked.
        /// </summary>
        private void radIncidence_CheckedChanged(object sender, EventArgs e)
        {
            if (radIncidence.Checked)
            {
                // Choosing inventory impact clears every no-impact option, so saving cannot store
                // both kinds.
                chkEscompte.Checked = false;
                chkTransport.Checked = false;
                chkInstallation.Checked = false;
                chkInclureDansRapportSansPose.Checked = false;
                chkEstService.Checked = false;
            }

            grpIncidence.Enabled = radIncidence.Checked;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// chkIncidenceSurLesQuantitesEnInventaire is a RadioButton despite its prefix. When
        /// checked it clears the inventory options and enables the no-impact panel.
        /// </summary>
        private void chkIncidenceSurLesQuantitesEnInventaire_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIncidenceSurLesQuantitesEnInventaire.Checked)
            {
                chkNumStockAutomatique.Checked = false;
                chkCalculDeQuantiteParBoite.Checked = false;
                chkRecreerStock.Checked = false;
                chkNonRetournable.Checked = false;
                chkReserveDispo.Checked = false;
            }

            grpAucuneIncidence.Enabled = chkIncidenceSurLesQuantitesEnInventaire.Checked;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// The automatic stock number and the reservation of available stock exclude each other.
        /// Checking this box unchecks and locks chkReserveDispo and enables chkRecreerStock.
        /// </summary>
        private void chkNumStockAutomatique_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNumStockAutomatique.Checked)
            {
                chkRecreerStock.Enabled = true;
                chkReserveDispo.Checked = false;
                chkReserveDispo.Enabled = false;
            }
            else chkReserveDispo.Enabled = true;

            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Reserving available stock forbids both the automatic stock number and recreating stock,
        /// so both are cleared and locked. Unchecking it unlocks only the automatic stock number.
        /// </summary>
        private void chkReserveDispo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkReserveDispo.Checked)
            {
                chkRecreerStock.Checked = false;
                chkRecreerStock.Enabled = false;
                chkNumStockAutomatique.Checked = false;
                chkNumStockAutomatique.Enabled = false;
            }
            else chkNumStockAutomatique.Enabled = true;

            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// A non-returnable category cannot recreate stock, so chkRecreerStock is cleared and
        /// locked.
        /// </summary>
        private void chkNonRetournable_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNonRetournable.Checked)
            {
                chkRecreerStock.Checked = false;
                chkRecreerStock.Enabled = false;
            }
            else
            {
                // On uncheck, recreating stock is unlocked again only when the automatic stock
                // number is on, matching the unlock done in chkNumStockAutomatique_CheckedChanged.
                if (chkNumStockAutomatique.Checked)
                    chkRecreerStock.Enabled = true;
            }

            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// The four no-impact options (discount, installation, transport, service) exclude each
        /// other. Each handler clears and locks the other three when checked and unlocks them when
        /// unchecked. The other three handlers below follow the same pattern.
        /// </summary>
        private void chkEscompte_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEscompte.Checked)
            {
                chkTransport.Checked = false;
                chkTransport.Enabled = false;
                chkInstallation.Checked = false;
                chkInstallation.Enabled = false;
                chkEstService.Checked = false;
                chkEstService.Enabled = false;
            }
            else
            {
                chkTransport.Enabled = true;
                chkInstallation.Enabled = true;
                chkEstService.Enabled = true;
            }

            qitmEnregistrer.Enabled = true;
        }

        private void chkInstallation_CheckedChanged(object sender, EventArgs e)
        {
            if (chkInstallation.Checked)
            {
                chkTransport.Checked = false;
                chkTransport.Enabled = false;
                chkEscompte.Checked = false;
                chkEscompte.Enabled = false;
                chkEstService.Checked = false;
                chkEstService.Enabled = false;
            }
            else
            {
                chkTransport.Enabled = true;
                chkEscompte.Enabled = true;
                chkEstService.Enabled = true;
            }

            qitmEnregistrer.Enabled = true;
        }

        private void chkTransport_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTransport.Checked)
            {
                chkInstallation.Checked = false;
                chkInstallation.Enabled = false;
                chkEscompte.Checked = false;
                chkEscompte.Enabled = false;
                chkEstService.Checked = false;
                chkEstService.Enabled = false;
            }
            else
            {
                chkInstallation.Enabled = true;
                chkEscompte.Enabled = true;
                chkEstService.Enabled = true;
            }

            qitmEnregistrer.Enabled = true;
        }

        private void chkEstService_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEstService.Checked)
            {
                chkInstallation.Checked = false;
                chkInstallation.Enabled = false;
                chkEscompte.Checked = false;
                chkEscompte.Enabled = false;
                chkTransport.Checked = false;
                chkTransport.Enabled = false;
            }
            else
            {
                chkInstallation.Enabled = true;
                chkEscompte.Enabled = true;
                chkTransport.Enabled = true;
            }

            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Clears the editor only; the working list and the grid are kept.
        /// </summary>
        private void qitmReinitialiser_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            ViderEcran();
        }

        /// <summary>
        /// Replaces the working list with a fresh copy of the template after a yes/no prompt. The
        /// prompt warns of overwriting only when categories already exist.
        /// </summary>
        private void qitmImporterModele_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (lstCategories != null && lstCategories.Count > 0)
            {
                string message;
                if (lang == "fr") message = "Désirez-vous importer un modèle de catégories de produits? *** Attention, vos catégories de produits en cours seront écrasées.";
                else message = "Do you want to import a product category template? *** Be careful, your current product categories will be overwritten.";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }
            else
            {
                string message;
                if (lang == "fr") message = "Désirez-vous importer un modèle de catégories de produits?";
                else message = "Do you want to import a product category template?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }

            // A deep clone keeps later edits to the working list from changing the template, so a
            // second import starts from the original values again.
            lstCategories = (List<CategoriesJson>)Methodes.DeepClone(lstCategoriesModele);

            RemplirTbl();
        }

        /// <summary>
        /// Virtual-mode callback giving the value of one cell. It is queried again on each Refresh,
        /// so new data only needs the list updated and the grid refreshed.
        /// </summary>
        private void dgvCategories_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check guards index lookups, for example while grid rows and list entries
            // are being removed.
            if (e.RowIndex > -1 && e.RowIndex < lstCategories.Count())
            {
                // Read straight from the parent here, not through GetGrandLivre, so painting cells
                // never opens a message box.
                List<frmGrandLivre.GrandLivreJson> lstGl = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
                CategoriesJson cat = lstCategories[e.RowIndex];
                switch (dgvCategories.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode":
                        e.Value = cat.code; return;

                    case "ColDescription":
                        // Shows the French description when the language is "fr", and the English
                        // one otherwise.
                        if (lang == "fr") e.Value = cat.descriptionfr;
                        else e.Value = cat.descriptionan; return;

                    case "ColCompteVente":
                        // Stored account ids are resolved to description and number, for example
                        // "Ventes (# 4000)". A zero id, a missing chart or an id not found in it
                        // shows the fill-in marker in red instead.
                        if (cat.idcompte_gl_vente != 0 && lstGl != null)
                        {
                            frmGrandLivre.GrandLivreJson gl = lstGl.Find(c => c.idcomptes_gl == cat.idcompte_gl_vente);
                            if (gl != null)
                            {
                                e.Value = string.Format("{0} (# {1})", gl.description, gl.numero);
                                // The colour is set on the cell's own style each time, because a
                                // cell that was red must turn back to normal once an account is
                                // assigned.
                                dgvCategories.Rows[e.RowIndex].Cells["ColCompteVente"].Style.ForeColor = SystemColors.ControlText;
                            }
                            else
                            {
                                e.Value = string.Format("*** {0}", lang == "fr" ? "À remplir" : "To fill");
                                dgvCategories.Rows[e.RowIndex].Cells["ColCompteVente"].Style.ForeColor = Color.Red;
                            }
                        }
                        else
                        {
                            e.Value = string.Format("*** {0}", lang == "fr" ? "À remplir" : "To fill");
                            dgvCategories.Rows[e.RowIndex].Cells["ColCompteVente"].Style.ForeColor = Color.Red;
                        } return;

                    // Same resolution as the sales column, applied to the purchase account id.
                    case "ColCompteAchat":
                        if (cat.idcompte_gl_achat != 0 && lstGl != null)
                        {
                            frmGrandLivre.GrandLivreJson gl = lstGl.Find(c => c.idcomptes_gl == cat.idcompte_gl_achat);
                            if (gl != null)
                            {
                                e.Value = string.Format("{0} (# {1})", gl.description, gl.numero);
                                dgvCategories.Rows[e.RowIndex].Cells["ColCompteAchat"].Style.ForeColor = SystemColors.ControlText;
                            }
                            else
                            {
                                e.Value = string.Format("*** {0}", lang == "fr" ? "À remplir" : "To fill");
                                dgvCategories.Rows[e.RowIndex].Cells["ColCompteAchat"].Style.ForeColor = Color.Red;
                            }
                        }
                        else
                        {
                            e.Value = string.Format("*** {0}", lang == "fr" ? "À remplir" : "To fill");
                            dgvCategories.Rows[e.RowIndex].Cells["ColCompteAchat"].Style.ForeColor = Color.Red;
                        } return;

                    case "ColSupprimer":
                        // Rows flagged solvaria get no delete icon, which matches the refusal in
                        // CellClick.
                        if (!cat.solvaria)
                            e.Value = Resources.supprimer;
                        return;
                }
            }
        }

        /// <summary>
        /// Clicks on the account columns assign accounts directly in the list, the edit column
        /// loads the row into the editor, and the delete column removes the row after confirmation.
        /// </summary>
        private void dgvCategories_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCategories.Count())
            {
                List<frmGrandLivre.GrandLivreJson> lstGl = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
                switch (dgvCategories.Columns[e.ColumnIndex].Name)
                {
                    case "ColCompteVente":
                        if (lstGl == null || lstGl.Count <= 0)
                        {
                            string message;
                            if (lang == "fr") message = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";
                            else message = "You need to create your chart of accounts in the general ledger before moving on to this step";

                            MessageBox.Show(message, "Attention");
                            return;
                        }

                        // Only categorie 3 accounts are offered for sales, as in the text-box
                        // search.
                        frmRechercheComptesGL frm = new frmRechercheComptesGL(lstGl.FindAll(c => c.categorie == 3));
                        frm.ShowDialog();
                        if (frm.CompteSelectionne == null)
                            return;

                        // The chosen account is stored on the list entry by id, not by number.
                        lstCategories[e.RowIndex].idcompte_gl_vente = frm.CompteSelectionne.idcomptes_gl;

                        // After assigning one row, the user is offered to give the same account to
                        // every row whose sales id is still zero or below. Rows that already have
                        // an account are left as they are.
                        if (lstCategories.Count(c => c.idcompte_gl_vente <= 0) > 0)
                        {
                            string message;
                            if (lang == "fr") message = "Désirez-vous appliquer ce compte de grand livre à tous les autres catégories de produit sans compte de grand livre à la vente?";
                            else message = "Do you want to apply this ledger account to all other product categories without a general ledger account?";

                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                lstCategories.FindAll(c => c.idcompte_gl_vente <= 0).ForEach(c => c.idcompte_gl_vente = frm.CompteSelectionne.idcomptes_gl);
                        }

                        // Refresh makes the grid ask CellValueNeeded again, which shows the new
                        // account names.
                        dgvCategories.Refresh();
                        return;

                    case "ColCompteAchat":
                        if (lstGl == null || lstGl.Count <= 0)
                        {
                            string message;
                            if (lang == "fr") message = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";
                            else message = "You need to create your chart of accounts in the general ledger before moving on to this step";

                            MessageBox.Show(message, "Attention");
                            return;
                        }

                        // Purchase assignment mirrors the sales case, with categorie 4 accounts.
                        frm = new frmRechercheComptesGL(lstGl.FindAll(c => c.categorie == 4));
                        frm.ShowDialog();
                        if (frm.CompteSelectionne == null)
                            return;

                        lstCategories[e.RowIndex].idcompte_gl_achat = frm.CompteSelectionne.idcomptes_gl;

                        if (lstCategories.Count(c => c.idcompte_gl_achat <= 0) > 0)
                        {
                            string message;
                            if (lang == "fr") message = "Désirez-vous appliquer ce compte de grand livre à tous les autres catégories de produit sans compte de grand livre à l'achat?";
                            else message = "Do you want to apply this ledger account to all other product categories without a general ledger account?";

                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                lstCategories.FindAll(c => c.idcompte_gl_achat <= 0).ForEach(c => c.idcompte_gl_achat = frm.CompteSelectionne.idcomptes_gl);
                        }

                        dgvCategories.Refresh();
                        return;

                    case "ColModifier":
                        // While the paint option is on, the category flagged peinture cannot be
                        // edited.
                        if (chkInclurePeintureBenjMoore.Checked && lstCategories[e.RowIndex].peinture)
                        {
                            string message;
                            if (lang == "fr") message = "Vous ne pouvez pas modifier cette catégorie car elle est utilisée pour la peinture DrataRa";
                            else message = "You can not change this category because it is used for DrataRa paint";

                            MessageBox.Show(message, "Attention");
                            return;
                        }

                        // Editing works by loading the code into the editor. Modified is set so
                        // txtCode_Validating does not skip, and it fills the fields from the list
                        // entry.
                        txtCode.Text = lstCategories[e.RowIndex].code;
                        txtCode.Modified = true;
                        txtCode_Validating(null, null);

                        return;

                    // Rows flagged solvaria are refused; others are deleted after a yes/no prompt.
                    case "ColSupprimer":
                        if (lstCategories[e.RowIndex].solvaria)
                        {
                            string message;
                            if (lang == "fr") message = "Vous ne pouvez pas supprimer cette catégorie car elle fait partie de vos catégories Solvaria";
                            else message = "You can not delete this category because it belongs to your Solvaria categories";

                            MessageBox.Show(message, "Attention");
                        }
                        else
                        {
                            string message;
                            if (lang == "fr") message = "Désirez-vous supprimer cette catégorie?";
                            else message = "Do you want to delete this category?";

                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return;

                            // In virtual mode row values come from list positions, so removing the
                            // list entry and then the grid's last row shifts every later row up by
                            // one. Removing the clicked grid row instead would give the same
                            // result.
                            lstCategories.RemoveAt(e.RowIndex);
                            dgvCategories.Rows.RemoveAt(dgvCategories.RowCount - 1);
                            dgvCategories.Refresh();
                        }
                        return;
                }
            }
        }

        /// <summary>
        /// Saves the editor into the working list: it validates the fields, encodes the options as
        /// integers, then updates the matching category or adds a new one.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Saving needs the chart of accounts to turn typed numbers into account ids.
            List<frmGrandLivre.GrandLivreJson> lstGl = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
            if (lstGl == null || lstGl.Count <= 0)
            {
                string message;
                if (lang == "fr") message = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";
                else message = "You need to create your chart of accounts in the general ledger before moving on to this step";

                MessageBox.Show(message, "Attention");
            }
            else
            {
                frmGrandLivre.GrandLivreJson gl = null;
                frmGrandLivre.GrandLivreJson gl1 = null;

                // Checks run in order and stop at the first failure, which highlights and focuses
                // that field: code, then a description in either language, then both account
                // numbers.
                if (string.IsNullOrWhiteSpace(txtCode.Text))
                {
                    txtCode.BackColor = Util.GetCouleurTextbox;
                    txtCode.Focus();
                }
                else if (string.IsNullOrWhiteSpace(txtDescription.Text) && string.IsNullOrWhiteSpace(txtDescriptionAn.Text))
                {
                    // Either description is enough; both are highlighted only when both are blank.
                    txtDescription.BackColor = Util.GetCouleurTextbox;
                    txtDescriptionAn.BackColor = Util.GetCouleurTextbox;
                    txtDescription.Focus();
                }
                else if (string.IsNullOrWhiteSpace(txtGLVente.Text))
                {
                    txtGLVente.BackColor = Util.GetCouleurTextbox;
                    txtGLVente.Focus();
                }
                else if (string.IsNullOrWhiteSpace(txtGLAchat.Text))
                {
                    txtGLAchat.BackColor = Util.GetCouleurTextbox;
                    txtGLAchat.Focus();
                }
                else
                {
                    // Account numbers are looked up again here, because a typed value may never
                    // have passed validation.
                    gl = lstGl.Find(c => c.numero.ToUpper() == txtGLVente.Text.Trim().ToUpper());
                    if (gl == null)
                    {
                        txtGLVente.BackColor = Util.GetCouleurTextbox;
                        txtGLVente.Focus();
                        txtGLVente.SelectAll();
                        return;
                    }

                    gl1 = lstGl.Find(c => c.numero.ToUpper() == txtGLAchat.Text.Trim().ToUpper());
                    if (gl1 == null)
                    {
                        txtGLAchat.BackColor = Util.GetCouleurTextbox;
                        txtGLAchat.Focus();
                        txtGLAchat.SelectAll();
                        return;
                    }
                    else if (radIncidence.Checked && !chkNumStockAutomatique.Checked && !chkReserveDispo.Checked)
                    {
                        // An inventory-impact category needs a reservation mode. These messages
                        // choose their language through Langue.IsAnglais, not through lang.
                        string message;
                        if (Langue.IsAnglais()) message = "You must select a reservation mode when the category has an inventory impact";
                        else message = "Vous devez sélectionner un mode de réservation lorsque la catégorie a de l'incidence en inventaire";

                        MessageBox.Show(message, "Attention");
                        return;
                    }
                    else if (radIncidence.Checked && Methodes.champDecimal(txtCalculDeProfit.Text.Trim()) <= 0)
                    {
                        // An inventory-impact category also needs a markup above zero; blank text
                        // or 0 is refused.
                        string message;
                        if (Langue.IsAnglais()) message = "You must enter a markup on net cost (default) when the category has an inventory impact";
                        else message = "Vous devez saisir une majoration sur le coûtant net (défaut) lorsque la catégorie a de l'incidence en inventaire";

                        MessageBox.Show(message, "Attention");
                        txtCalculDeProfit.Focus();
                        return;
                    }

                    // The list can still be null when nothing was imported or loaded before the
                    // first save.
                    if (lstCategories == null)
                        lstCategories = new List<CategoriesJson>();

                    // The code is the key: a case-insensitive match edits the existing entry in
                    // place, otherwise a new entry gets the next id and the trimmed code.
                    CategoriesJson cat = lstCategories.Find(c => c.code.ToUpper() == txtCode.Text.Trim().ToUpper());
                    if (cat == null)
                    {
                        cat = new CategoriesJson();
                        cat.idcategories = GetNextID();
                        cat.code = txtCode.Text.Trim();
                    }

                    // The text was formatted as a percentage, so it is parsed and divided by 100
                    // to give a fraction.
                    cat.profit_minimum = Methodes.champDecimal(txtTauxMinimum.Text) / 100;
                    cat.calcul_profit = Methodes.champDecimal(txtCalculDeProfit.Text) / 100;
                    cat.descriptionfr = txtDescription.Text.Trim();
                    cat.descriptionan = txtDescriptionAn.Text.Trim();

                    // Reservation mode becomes 0 with the automatic stock number, 2 with the
                    // reservation of available stock, and 3 when neither is checked. Reloading
                    // treats any mode other than 3 as inventory impact.
                    if (chkNumStockAutomatique.Checked)
                        cat.mode_reservation = 0;
                    else if (chkReserveDispo.Checked)
                        cat.mode_reservation = 2;
                    else cat.mode_reservation = 3;

                    // The no-impact option becomes 0 discount, 1 installation, 2 transport, 3
                    // service, or 4 when none is checked. The handlers allow at most one of these
                    // to be checked.
                    if (chkEscompte.Checked)
                        cat.aucune_incidence = 0;
                    else if (chkInstallation.Checked)
                        cat.aucune_incidence = 1;
                    else if (chkTransport.Checked)
                        cat.aucune_incidence = 2;
                    else if (chkEstService.Checked)
                        cat.aucune_incidence = 3;
                    else cat.aucune_incidence = 4;

                    // Return handling becomes 1 to recreate stock, 2 non-returnable, 3 when the
                    // reservation mode is 3, or else 0. For example, a service saved without
                    // inventory impact gets mode 3, no-impact option 3 and return 3.
                    if (chkRecreerStock.Checked)
                        cat.retour = 1;
                    else if (chkNonRetournable.Checked)
                        cat.retour = 2;
                    else if (cat.mode_reservation == 3)
                        cat.retour = 3;
                    else cat.retour = 0;

                    cat.inclure_rapport_vente = chkInclureDansRapportSansPose.Checked;
                    cat.aff_nbre_boite_livraison = chkCalculDeQuantiteParBoite.Checked;
                    cat.ajuster_morceau = chkAjusterMorceau.Checked;

                    if (gl != null)
                        cat.idcompte_gl_vente = gl.idcomptes_gl;

                    if (gl1 != null)
                        cat.idcompte_gl_achat = gl1.idcomptes_gl;

                    // The list still holds no entry with this code only when cat was created
                    // above, so this detects a new category.
                    if (lstCategories.Find(t => t.code.ToUpper() == txtCode.Text.Trim().ToUpper()) == null)
                    {
                        lstCategories.Add(cat);

                        // Sorting by code builds a new list, so RemplirTbl must run after it to
                        // match the grid rows to the new order.
                        lstCategories = lstCategories.OrderBy(t => t.code).ToList();

                        // An edited entry was changed in place, so the else branch only needs a
                        // refresh; a new one changes the row count and needs a rebuild.
                        RemplirTbl();
                    }
                    else dgvCategories.Refresh();

                    // Clearing the editor also disables the save item until the next change.
                    ViderEcran();

                    txtCode.Focus();
                }
            }
        }

        /// <summary>
        /// Loads an existing category into the editor when its code is typed or chosen in the grid.
        /// An unknown code leaves the other fields as they are, ready for a new category.
        /// </summary>
        private void txtCode_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCode.Modified)
                return;
            txtCode.Modified = false;

            // Blanking the code clears the whole editor.
            if (string.IsNullOrWhiteSpace(txtCode.Text))
            { ViderEcran(); return; }

            if (lstCategories == null)
                lstCategories = new List<CategoriesJson>();

            List<frmGrandLivre.GrandLivreJson> lstGl = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
            // Same case-insensitive, trimmed match as the save uses, so the same entry is found
            // here and there.
            CategoriesJson cat = lstCategories.Find(c => c.code.ToUpper() == txtCode.Text.Trim().ToUpper());
            if (cat != null)
            {
                // The code is rewritten with the stored case of the matching entry.
                txtCode.Text = cat.code;
                txtDescription.Text = cat.descriptionfr;
                txtDescriptionAn.Text = cat.descriptionan;
                // Stored fractions are shown with P2, so 0.15 appears as 15.00 % and goes through
                // the same division by 100 on the next save.
                txtTauxMinimum.Text = cat.profit_minimum.ToString("P2");
                txtCalculDeProfit.Text = cat.calcul_profit.ToString("P2");

                // Account boxes are filled only when the stored id is found in the chart.
                // Otherwise they keep their earlier text.
                if (cat.idcompte_gl_vente > 0 && lstGl != null)
                {
                    frmGrandLivre.GrandLivreJson gl = lstGl.Find(c => c.idcomptes_gl == cat.idcompte_gl_vente);
                    if (gl != null)
                    {
                        txtGLVente.Text = gl.numero;
                        lblDescripGLVente.Text = gl.description;
                    }
                }

                if (cat.idcompte_gl_achat > 0 && lstGl != null)
                {
                    frmGrandLivre.GrandLivreJson gl = lstGl.Find(c => c.idcomptes_gl == cat.idcompte_gl_achat);
                    if (gl != null)
                    {
                        txtGLAchat.Text = gl.numero;
                        lblDescripGLAchat.Text = gl.description;
                    }
                }

                // Setting these boxes runs their exclusion handlers, which lock or unlock sibling
                // options as if the user had clicked them.
                chkNumStockAutomatique.Checked = cat.mode_reservation == 0;
                chkReserveDispo.Checked = cat.mode_reservation == 2;

                // Only the box matching the stored value ends up checked; value 4 leaves all four
                // unchecked.
                chkEscompte.Checked = cat.aucune_incidence == 0;
                chkInstallation.Checked = cat.aucune_incidence == 1;
                chkEstService.Checked = cat.aucune_incidence == 3;
                chkTransport.Checked = cat.aucune_incidence == 2;

                chkCalculDeQuantiteParBoite.Checked = cat.aff_nbre_boite_livraison;
                chkInclureDansRapportSansPose.Checked = cat.inclure_rapport_vente;
                chkAjusterMorceau.Checked = cat.ajuster_morceau;

                if (cat.retour == 1)
                    chkRecreerStock.Checked = true;
                else chkRecreerStock.Checked = false;

                if (cat.retour == 2)
                    chkNonRetournable.Checked = true;
                else chkNonRetournable.Checked = false;

                // Any mode other than 3 selects the inventory-impact radio, otherwise the
                // no-impact radio, which enables the matching panel.
                if (cat.mode_reservation != 3)
                    radIncidence.Checked = true;
                else chkIncidenceSurLesQuantitesEnInventaire.Checked = true;

                // Loading fires the change handlers, which enable saving, so the item is disabled
                // again to show no unsaved change.
                qitmEnregistrer.Enabled = false;
            }
        }

        /// <summary>
        /// Checking the paint option swaps the first working category flagged peinture for the
        /// template's first peinture category, flagged solvaria so the grid offers no delete on it.
        /// Unchecking changes nothing in the list.
        /// </summary>
        private void chkInclurePeintureBenjMoore_CheckedChanged(object sender, EventArgs e)
        {
            if (chkInclurePeintureBenjMoore.Checked)
            {
                // A deep clone of the template is used so that setting solvaria and placing the row
                // into lstCategories cannot change lstCategoriesModele, which later imports copy
                // from.
                List<CategoriesJson> lstCatMob = (List<CategoriesJson>)Methodes.DeepClone(lstCategoriesModele);
                CategoriesJson cat = lstCatMob.Find(c => c.peinture);
                cat.solvaria = true;

                // The replacement keeps the row's position, so the grid only needs a refresh and
                // not a rebuild.
                int idx = lstCategories.IndexOf(lstCategories.Find(c => c.peinture));
                lstCategories[idx] = cat;

                dgvCategories.Refresh();
            }
        }

        #endregion

        #region Classes

        /// <summary>
        /// One product category as stored in categories.json and in the working list. Json.NET
        /// fills the properties by name from the template file.
        /// </summary>
        [Serializable]
        public class CategoriesJson
        {
            /// <summary>
            /// Unique within the list; new entries get GetNextID, one above the current highest id.
            /// </summary>
            public int idcategories { get; set; }
            /// <summary>
            /// Key used by every lookup, compared without regard to case.
            /// </summary>
            public string code { get; set; }
            /// <summary>
            /// Saving writes 0, 2 or 3 here; 3 means no inventory impact when a category is
            /// reloaded.
            /// </summary>
            public int mode_reservation { get; set; }
            /// <summary>
            /// Saving writes 0 to 4 here, matching the no-impact checkboxes, with 4 when none is
            /// checked.
            /// </summary>
            public int aucune_incidence { get; set; }
            /// <summary>
            /// Saving writes 0 to 3 here; see the save handler for how each value is chosen.
            /// </summary>
            public int retour { get; set; }
            public bool inclure_rapport_vente { get; set; }
            public bool aff_nbre_boite_livraison { get; set; }
            public bool ajuster_morceau { get; set; }
            /// <summary>
            /// Stored as a fraction: 0.15 is shown as 15.00 %.
            /// </summary>
            public decimal profit_minimum { get; set; }
            /// <summary>
            /// Default markup on net cost, also a fraction; an inventory-impact category needs it
            /// above zero to save.
            /// </summary>
            public decimal calcul_profit { get; set; }
            public string descriptionfr { get; set; }
            public string descriptionan { get; set; }
            /// <summary>
            /// General ledger account id; 0 or below means unassigned, which makes Validation fail
            /// and the grid show the fill-in marker.
            /// </summary>
            public int idcompte_gl_vente { get; set; }
            public int idcompte_gl_achat { get; set; }
            /// <summary>
            /// Marks the template category that the paint option puts into the working list.
            /// </summary>
            public bool peinture { get; set; }
            /// <summary>
            /// Set on the category brought in by the paint option; such rows cannot be deleted.
            /// </summary>
            public bool solvaria { get; set; }
        }

        /// <summary>
        /// Result of GetFormData: the working list as it is at the call, plus the state of the
        /// paint option.
        /// </summary>
        public class CategorieData
        {
            public List<CategoriesJson> LstCategories { get; set; }
            public bool InclurePeintureBenjMoore { get; set; }
        }

        #endregion
    }
}
