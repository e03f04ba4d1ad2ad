using Qios.DevSuite.Components;
using static RENSATIX.Comptabilite.Client.EntenteReferencement;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
#if false // déjà déclaré dans FrmClient.cs
        private Client clientEnCours;
        private List<RENSATIX.Entites.Usager> lstUsagers;
        private bool rappelClicked = false;
        private List<EntenteProduit> lstEntenteProduits;
        private List<EntenteCategorie> lstEntenteCategories;

        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.ComboBox cmbPays;
        private System.Windows.Forms.ComboBox cmbProvince;
        private System.Windows.Forms.ComboBox cmbLangue;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTelephones;
        private System.Windows.Forms.ComboBox cmbTermePaiement;
        private System.Windows.Forms.ComboBox cmbGroupeTaxe;
        private System.Windows.Forms.ComboBox cmbRecevable;
        private System.Windows.Forms.TextBox txtTaxe;
        private System.Windows.Forms.Button btnEnregistrerExemption;
        private System.Windows.Forms.TextBox txtNomContact;
        private System.Windows.Forms.Button btnEnregistrerContact;
        private DevExpress.XtraBars.BarEditItem barRappelUsagers;
        private System.Windows.Forms.RadioButton rdnNePasImprimerCodeProduit;
        private System.Windows.Forms.RadioButton rdnImprimerCodeProduit;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbDivisions;
        private System.Windows.Forms.TextBox txtCompteTransporteur;
        private System.Windows.Forms.ComboBox cmbProvinceExpedition;
        private System.Windows.Forms.ComboBox cmbPaysExpedition;
        private System.Windows.Forms.Button btnEnregistrerAdresseExpedition;
        private System.Windows.Forms.TextBox txtAdresseExpedition;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEntenteProduits;
        private QInputBox txtProduitFiltre;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEntenteCategorie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategorieProduit;
#endif

        /// <summary>
        /// Reloads the products for the current client from the database each time, then narrows
        /// the list by every space-separated word of the filter. A product is kept only if each
        /// word starts its number or appears in a French or English description or category. For
        /// example, "vis 10" keeps products that match both "vis" and "10".
        /// </summary>
        private void FiltrerProduit()
        {
            // Without a current client there is nothing to filter.
            if (clientEnCours == null)
                return;

            Cursor = Cursors.AppStarting;
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();
                List<EntenteProduit> lstProduitsClient = Singleton.GetInstance.GetDatabase2.GetClient.GetLstProduitsPourEntenteReferencement(connexion.MySqlCommande, clientEnCours.IdClient, Singleton.GetInstance.Parametre);
                connexion.MySqlCommande.Connection.Close();

                // An empty filter gives one empty word; StartsWith and Contains are true for an
                // empty string, so every product is kept.
                string[] filtres = txtProduitFiltre.Text.Trim().Split(' ');
                for (int i = 0; i < filtres.Length; i++)
                {
                    string filtre = filtres[i];
                    // The first word filters the full list loaded from the database, and each
                    // later word filters the previous result.
                    if (i == 0)
                        lstEntenteProduits = lstProduitsClient.FindAll(p => p.Numero.StartsWith(filtre) || p.DescriptionFr.Contains(filtre) || p.DescriptionAn.Contains(filtre) || p.CategorieFr.Contains(filtre) || p.CategorieAn.Contains(filtre));
                    else
                        lstEntenteProduits = lstEntenteProduits.FindAll(p => p.Numero.StartsWith(filtre) || p.DescriptionFr.Contains(filtre) || p.DescriptionAn.Contains(filtre) || p.CategorieFr.Contains(filtre) || p.CategorieAn.Contains(filtre));
                }

                // The list has already been filtered here, so the grid is filled without
                // reloading.
                RemplirTblEntenteProduit(connexion.MySqlCommande, false);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// With loadFromDB false the grid shows lstEntenteProduits as it already is, so that list
        /// must have been filled before.
        /// </summary>
        private void RemplirTblEntenteProduit(MySqlConnector.MySqlCommand commande, bool loadFromDB)
        {
            dgvEntenteProduits.Rows.Clear();
            if (loadFromDB)
            {
                lstEntenteProduits = Singleton.GetInstance.GetDatabase2.GetClient.GetLstProduitsPourEntenteReferencement(commande, clientEnCours.IdClient, Singleton.GetInstance.Parametre);
            }
            if (lstEntenteProduits.Count > 0)
            {
                // Rows are added as a block matching the list count, and each row index maps to
                // the list item at the same position.
                dgvEntenteProduits.Rows.Add(lstEntenteProduits.Count);
                for (int i = 0; i < dgvEntenteProduits.Rows.Count; i++)
                {
                    // The category tooltip follows the interface language.
                    dgvEntenteProduits.Rows[i].Cells["ColCategorieProduit"].ToolTipText = Langue.IsAnglais() ? lstEntenteProduits[i].CategorieAn : lstEntenteProduits[i].CategorieFr;
                }
            }
            dgvEntenteProduits.ClearSelection();
        }

        private void RemplirTblEntenteCategorie(MySqlConnector.MySqlCommand commande, bool loadFromDB)
        {
            dgvEntenteCategorie.Rows.Clear();
            if (loadFromDB)
            {
                lstEntenteCategories = Singleton.GetInstance.GetDatabase2.GetClient.GetLstCategoriesPourEntenteReferencement(commande, clientEnCours.IdClient);
            }
            // Rows.Add with a count of zero throws, so rows are added only when the list is not
            // empty.
            if (lstEntenteCategories.Count > 0)
                dgvEntenteCategorie.Rows.Add(lstEntenteCategories.Count);
            dgvEntenteCategorie.ClearSelection();
        }

        private void ValeurParDefaut()
        {

            // Handlers are detached while defaults are set so that the programmatic selections
            // below do not trigger the country and receivable change logic; they are reattached
            // once all related combos hold their final values.
            cmbPaysExpedition.SelectedIndexChanged -= cmbPaysExpedition_SelectedIndexChanged;
            cmbPays.SelectedIndexChanged -= cmbPays_SelectedIndexChanged;
            cmbRecevable.SelectedIndexChanged -= cmbRecevable_SelectedIndexChanged;

            Succursale succursaleEnCours = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == Auth.IdSuccursale);
            cmbPays.SelectedValue = succursaleEnCours.IdPays;
            cmbPaysExpedition.SelectedValue = succursaleEnCours.IdPays;

            List<Province> provinces = Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(cmbPays.SelectedValue));
            // DataSource is cleared before DisplayMember and ValueMember change, and set again
            // afterwards, so the binding picks up the new members.
            cmbProvince.DataSource = null;
            cmbProvince.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            cmbProvince.ValueMember = "IdProvince";
            cmbProvince.DataSource = provinces;

            cmbProvinceExpedition.DataSource = null;
            cmbProvinceExpedition.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            cmbProvinceExpedition.ValueMember = "IdProvince";
            // GetRange copies the list so the shipping combo gets its own data source; two combos
            // bound to the same list instance would share a currency manager and move their
            // selection together.
            cmbProvinceExpedition.DataSource = provinces.GetRange(0, provinces.Count);

            AutoCompleteStringCollection collection = new AutoCompleteStringCollection();
            collection.AddRange(Langue.IsAnglais() ? provinces.Select(p => p.NomAn).ToArray() : provinces.Select(p => p.NomFr).ToArray());
            cmbProvince.AutoCompleteCustomSource = collection;
            cmbProvinceExpedition.AutoCompleteCustomSource = collection;

            // Provinces are selected only after the province lists for the branch country have
            // been bound; setting them earlier would not find the value in the list.
            cmbProvinceExpedition.SelectedValue = succursaleEnCours.IdProvince;
            cmbProvince.SelectedValue = succursaleEnCours.IdProvince;
            cmbLangue.SelectedValue = (int)succursaleEnCours.Langue;

            Parametre.Comptabilite parametre = new Parametre.Comptabilite(null, null);
            Recevable recevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(parametre.IdRecevableDefaut, null, null);

            // The receivable comes from the default receivable parameter, and its default tax
            // group and payment terms are copied to the other combos while the receivable handler
            // is detached.
            cmbRecevable.SelectedValue = recevable.IdRecevable;
            cmbGroupeTaxe.SelectedValue = recevable.IdGroupeTaxeDefaut;
            cmbTermePaiement.SelectedValue = recevable.IdTermePaiementDefaut;

            cmbPays.SelectedIndexChanged += cmbPays_SelectedIndexChanged;
            cmbRecevable.SelectedIndexChanged += cmbRecevable_SelectedIndexChanged;
            cmbPaysExpedition.SelectedIndexChanged += cmbPaysExpedition_SelectedIndexChanged;

            Parametre paramComptabilite = new Parametre(null, null, true);
            // When ImprimerNoFacture is set, the option not to print the product code is checked;
            // otherwise the option to print it is checked.
            if (paramComptabilite.ImprimerNoFacture)
                rdnNePasImprimerCodeProduit.Checked = true;
            else
                rdnImprimerCodeProduit.Checked = true;

            // Divisions are restricted only when billing by division is enabled and the division
            // combo exists.
            if (paramComptabilite.FacturationParDivision && cmbDivisions != null)
            {
                List<Usager.Division> lstDivisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id, null, null, true);

                // With exactly one allowed division it is preselected; with several or none,
                // nothing is preselected.
                if (lstDivisions.Count == 1)
                    cmbDivisions.SetEditValue(lstDivisions[0].IdDivision.ToString());

                // Every division not among the user's divisions is disabled, so only the user's
                // own divisions can be checked. Ids are compared as strings because item values
                // are compared through ToString.
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in cmbDivisions.Properties.Items)
                {
                    if (!lstDivisions.Exists(d => d.IdDivision.ToString() == item.Value.ToString()))
                        item.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same defaults as ValeurParDefaut, but every query runs on the given command and the
        /// settings come from the given parameter instead of new ones being loaded.
        /// </summary>
        private void ValeurParDefaut2(MySqlConnector.MySqlCommand commande, Parametre param)
        {
            cmbPaysExpedition.SelectedIndexChanged -= cmbPaysExpedition_SelectedIndexChanged;
            cmbPays.SelectedIndexChanged -= cmbPays_SelectedIndexChanged;
            cmbRecevable.SelectedIndexChanged -= cmbRecevable_SelectedIndexChanged;

            Succursale succursaleEnCours = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == Auth.IdSuccursale);
            cmbPays.SelectedValue = succursaleEnCours.IdPays;
            cmbPaysExpedition.SelectedValue = succursaleEnCours.IdPays;

            List<Province> provinces = Singleton.GetInstance.GetDatabase2.GetProvince.GetLstProvincesParPays(commande, Langue.IsAnglais(), Convert.ToInt32(cmbPays.SelectedValue));
            cmbProvince.DataSource = null;
            cmbProvince.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            cmbProvince.ValueMember = "IdProvince";
            cmbProvince.DataSource = provinces;

            cmbProvinceExpedition.DataSource = null;
            cmbProvinceExpedition.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            cmbProvinceExpedition.ValueMember = "IdProvince";
            cmbProvinceExpedition.DataSource = provinces.GetRange(0, provinces.Count);

            AutoCompleteStringCollection collection = new AutoCompleteStringCollection();
            collection.AddRange(Langue.IsAnglais() ? provinces.Select(p => p.NomAn).ToArray() : provinces.Select(p => p.NomFr).ToArray());
            cmbProvince.AutoCompleteCustomSource = collection;
            cmbProvinceExpedition.AutoCompleteCustomSource = collection;

            // Here the billing province is set before the language and shipping province; the
            // shipping province still comes after both province lists are bound.
            cmbProvince.SelectedValue = succursaleEnCours.IdProvince;
            cmbLangue.SelectedValue = (int)succursaleEnCours.Langue;
            cmbProvinceExpedition.SelectedValue = succursaleEnCours.IdProvince;

            Parametre.Comptabilite parametre = new Parametre.Comptabilite(commande, null, null);
            Recevable recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, parametre.IdRecevableDefaut);
            cmbRecevable.SelectedValue = recevable.IdRecevable;
            cmbGroupeTaxe.SelectedValue = recevable.IdGroupeTaxeDefaut;
            cmbTermePaiement.SelectedValue = recevable.IdTermePaiementDefaut;

            cmbPays.SelectedIndexChanged += cmbPays_SelectedIndexChanged;
            cmbRecevable.SelectedIndexChanged += cmbRecevable_SelectedIndexChanged;
            cmbPaysExpedition.SelectedIndexChanged += cmbPaysExpedition_SelectedIndexChanged;

            if (param.ImprimerNoFacture)
                rdnNePasImprimerCodeProduit.Checked = true;
            else
                rdnImprimerCodeProduit.Checked = true;

            if (param.FacturationParDivision && cmbDivisions != null)
            {
                List<Usager.Division> lstDivisions = Singleton.GetInstance.GetDatabase2.GetUsager.GetLstDivisionsParUsager(commande, Auth.Usager.Id);

                if (lstDivisions.Count == 1)
                    cmbDivisions.SetEditValue(lstDivisions[0].IdDivision.ToString());

                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in cmbDivisions.Properties.Items)
                {
                    if (!lstDivisions.Exists(d => d.IdDivision.ToString() == item.Value.ToString()))
                        item.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Tab from certain fields is redirected so focus loops within a section: forward from the
        /// phone grid back to the number field, from the last field of a section back to its first,
        /// and the reverse when going backward.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            // Pressing Tab on the number field runs the same logic as its KeyDown handler before
            // focus moves.
            if (txtNumero.Focused) txtNumero_KeyDown(null, new KeyEventArgs(Keys.Tab));

            if (forward)
            {
                if (dgvTelephones.Focused)
                {
                    txtNumero.Focus();
                    return true;
                }
                if (txtCompteTransporteur.Focused)
                {
                    cmbGroupeTaxe.Focus();
                    return true;
                }
                if (btnEnregistrerExemption.Focused)
                {
                    txtTaxe.Focus();
                    return true;
                }
                if (btnEnregistrerContact.Focused)
                {
                    txtNomContact.Focus();
                    return true;
                }
                if (btnEnregistrerAdresseExpedition.Focused)
                {
                    txtAdresseExpedition.Focus();
                    return true;
                }
            }
            else
            {
                if (txtNumero.Focused)
                {
                    dgvTelephones.Focus();
                    return true;
                }
                if (cmbGroupeTaxe.Focused)
                {
                    txtCompteTransporteur.Focus();
                    return true;
                }
                if (txtTaxe.Focused)
                {
                    btnEnregistrerExemption.Focus();
                    return true;
                }
                if (txtNomContact.Focused)
                {
                    btnEnregistrerContact.Focus();
                    return true;
                }
                if (txtAdresseExpedition.Focused)
                {
                    btnEnregistrerAdresseExpedition.Focus();
                    return true;
                }
            }
            // Any focus not handled above follows the normal tab order.
            return base.ProcessTabKey(forward);
        }

        private bool devExpressComponentsInitialized = false;
        /// <summary>
        /// Fills the reminder users box with every user name, each followed by ";". It does nothing
        /// until the DevExpress components are initialized.
        /// </summary>
        private void updateRappelSurNumero()
        {
            if (!devExpressComponentsInitialized)
                return;

            // If the reminder was just set by a click, the list is left as is this time, and the
            // flag is reset for the next call.
            if (!rappelClicked)
            {
                // The handler is detached around each EditValue change so that building the list
                // programmatically does not count as an edit by the user.
                barRappelUsagers.EditValueChanged -= barRappelUsager_EditValueChanged;
                barRappelUsagers.EditValue = "";
                barRappelUsagers.EditValueChanged += barRappelUsager_EditValueChanged;

                foreach (RENSATIX.Entites.Usager u in lstUsagers)
                {
                    barRappelUsagers.EditValueChanged -= barRappelUsager_EditValueChanged;
                    barRappelUsagers.EditValue += u.NomUsager + ";";
                    barRappelUsagers.EditValueChanged += barRappelUsager_EditValueChanged;
                }
            }
            rappelClicked = false;
        }

    }
}
