/*
 * Runs the customer form's handlers for the account statement report, the carrier lookup, the
 * transport charge and two virtual-mode grids: shipping addresses and referral-agreement products.
 * Both grids read their rows by index from form lists (lstadressesExpeditionEnCours,
 * lstEntenteProduits), so sorting reorders the list and then refills the grid.
 * adresseExpeditionEnCours decides whether a save updates an address (set by a double-click) or
 * inserts a new one (null, set by the reset handler). Saving or deleting an address always ends
 * with a field reset followed by RemplirTblAdresseExpedition(true). Saving an address first saves
 * the client through EnregistrerClient(false).
 */
using DevExpress.XtraReports.UI;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite.XtraRapportClient.Rapport;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Color = System.Drawing.Color;
using ComboBox = System.Windows.Forms.ComboBox;
using Encoding = System.Text.Encoding;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
using Keys = System.Windows.Forms.Keys;
using MessageBox = System.Windows.Forms.MessageBox;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        /// <summary>
        /// Builds and previews the account statement for the customer number typed in txtNumero. An
        /// empty number highlights the field, and an unknown number shows a message and stops.
        /// Otherwise the report header is filled from the company info with today's date, the rows
        /// are fetched, and the report is rendered and shown in a non-modal frmPrint window.
        /// </summary>
        private void qitmConsulterEtatDeCompte_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Client client = null;
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
            }
            else
            {
                // The looked-up client is only used to check that the number exists; the statement
                // query below works from the typed number.
                client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtNumero.Text.Trim());
                if (client == null)
                {
                    MessageBox.Show(Langue.IsAnglais() ? "This customer does not exist" : "Ce client n'existe pas", "Attention");
                    return;
                }

                Cursor = Cursors.AppStarting;
                Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie();
                ReportHeader reportHeader = new ReportHeader();
                reportHeader.Title = Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.etatDeCompte).ToUpper();
                reportHeader.Company = infoCompagnie.Nom;
                reportHeader.CompanyAddress1 = infoCompagnie.Adresse;
                // Produces "City (Province) PostalCode" and always uses the English province name
                // NomAn, whatever the UI language.
                reportHeader.CompanyAddress2 = $"{infoCompagnie.Ville} ({infoCompagnie.GetProvince().NomAn}) {infoCompagnie.CodePostal}";
                reportHeader.CompanyPhone = infoCompagnie.GetTelephonePrincipal();
                reportHeader.FromDate = DateTime.Now;
                // The trimmed number is passed as both the lower and upper bound, so the range
                // covers only this one customer.
                List<Client.RapportClient> lstClientRapports = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(DateTime.Now, txtNumero.Text.Trim(), txtNumero.Text.Trim(), Client.RapportClient.TriePar.numero);
                XtraReport report = new XtraRapportClient.Rapport.XtraEtatDeCompte(reportHeader, lstClientRapports, 30);
                ((XtraEtatDeCompte)report).RemoveGroupProjet();
                // CreateDocument builds the pages before the preview window is shown, so frmPrint
                // receives a finished document.
                report.CreateDocument();
                new frmPrint(report).Show();
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Resolves the typed carrier (a supplier) number and shows its name in lblTransporteur.
        /// The Modified guard runs the lookup only after an edit, and clearing Modified right away
        /// stops a later focus change from querying again. The CancelEventArgs is never read, which
        /// is what lets btnRechercherTransporteur_Click call this with null arguments.
        /// </summary>
        private void txtTransporteur_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTransporteur.Modified)
            {
                return;
            }

            txtTransporteur.Modified = false;
            if (string.IsNullOrWhiteSpace(txtTransporteur.Text))
            {
                // An empty carrier is allowed; only the name label is cleared.
                lblTransporteur.ResetText();
            }
            else
            {
                Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtTransporteur.Text.Trim());
                if (fournisseur != null)
                {
                    // An inactive supplier is rejected: the number and name are cleared and focus
                    // returns so another carrier can be entered.
                    if (!fournisseur.Actif)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "This supplier is inactive" : "Ce fournisseur est inactif", "Attention");
                        txtTransporteur.ResetText();
                        txtTransporteur.Focus();
                        lblTransporteur.ResetText();
                        return;
                    }

                    // Replaces the typed text with the stored Numero so the field shows the
                    // canonical number, for example after trimming.
                    txtTransporteur.Text = fournisseur.Numero;
                    lblTransporteur.Text = fournisseur.Nom;
                }
                else
                {
                    // An unknown number keeps its text but is highlighted and fully selected so
                    // the user can retype it at once.
                    txtTransporteur.BackColor = Util.GetCouleurTextbox;
                    txtTransporteur.Focus();
                    txtTransporteur.SelectAll();
                    lblTransporteur.ResetText();
                }
            }
        }
        /// <summary>
        /// Picks a carrier through the supplier search dialog, shown modally so the result is read
        /// only after it closes.
        /// </summary>
        private void btnRechercherTransporteur_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frmRechercheFournisseur = new frmRechercheFournisseur(false, false, false, false);
            frmRechercheFournisseur.ShowDialog();
            if (frmRechercheFournisseur.FournisseurSelectionne != null)
            {
                txtTransporteur.Text = frmRechercheFournisseur.FournisseurSelectionne.Numero;
                // Modified must be set by hand because setting Text from code does not mark the
                // box as user-modified. Without it the validating handler would return at its
                // guard and never fill the name label.
                txtTransporteur.Modified = true;
                txtTransporteur_Validating(null, null);
            }
        }
        /// <summary>
        /// Normalizes the transport charge. The text is parsed with Methodes.champDecimal, a
        /// negative value is clamped to 0, and the result is written back with the "C" currency
        /// format of the current culture. For example, "-5" becomes 0 and under an en-US culture is
        /// shown as "$0.00". As with the carrier box, the Modified guard skips the work when the
        /// user has not typed.
        /// </summary>
        private void txtChargeTransport_Validating(object sender, CancelEventArgs e)
        {
            if (!txtChargeTransport.Modified)
            {
                return;
            }

            txtChargeTransport.Modified = false;
            decimal result = Methodes.champDecimal(txtChargeTransport.Text.Trim());
            if (result < 0) result = 0;
            txtChargeTransport.Text = result.ToString("C");
        }

        //adresse d'expedition
        private void btnReinitialiserChampExpedition_Click(object sender, EventArgs e)
        {
            // Puts the shipping-address editor back into "new address" mode. Clearing
            // adresseExpeditionEnCours makes the next save insert instead of update. Country and
            // province are reset to the current branch's defaults.
            txtAdresseExpedition.ResetText();
            txtVilleExpedition.ResetText();
            txtCodePostalExpedition.ResetText();
            adresseExpeditionEnCours = null;
            dgvAdresseExpedition.ClearSelection();

            // The country handler is detached so that setting the country below does not trigger a
            // second province reload. The province list is rebuilt once here and the handler is
            // reattached further down.
            cmbPaysExpedition.SelectedIndexChanged -= cmbPaysExpedition_SelectedIndexChanged;

            // Requires a branch in LstSuccursales whose numero equals Auth.IdSuccursale. Otherwise
            // Find returns null and the next line throws.
            Succursale succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == Auth.IdSuccursale);
            cmbPaysExpedition.SelectedValue = succursale.IdPays;

            var lstprov = Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(cmbPaysExpedition.SelectedValue));

            // The old source is removed and DisplayMember/ValueMember are set before the new list
            // is assigned, so the combo binds once with the right columns.
            cmbProvinceExpedition.DataSource = null;
            cmbProvinceExpedition.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            cmbProvinceExpedition.ValueMember = "IdProvince";
            cmbProvinceExpedition.DataSource = lstprov;

            // The autocomplete names use the same language as DisplayMember, so typed text matches
            // the visible entries.
            AutoCompleteStringCollection source = new AutoCompleteStringCollection();
            source.AddRange(Langue.IsAnglais() ? lstprov.Select(p => p.NomAn).ToArray() : lstprov.Select(p => p.NomFr).ToArray());
            cmbProvinceExpedition.AutoCompleteCustomSource = source;

            // The province can only be chosen after the list for the country is bound, because
            // SelectedValue must match an item in the current DataSource.
            cmbProvinceExpedition.SelectedValue = succursale.IdProvince;

            cmbPaysExpedition.SelectedIndexChanged += cmbPaysExpedition_SelectedIndexChanged;

            // The label and its normal colour signal new-address mode; the double-click handler
            // sets edit mode with a dark red colour.
            lblNouvelleAdrExpedition.Text = Langue.IsAnglais() ? "New Shipping Address" : "Nouvelle adresse d'expédition";
            lblNouvelleAdrExpedition.ForeColor = SystemColors.ControlText;

            txtAdresseExpedition.Focus();
        }
        /// <summary>
        /// Reloads the province list for the chosen country and clears any red validation highlight
        /// on the country box. The province source is dropped first, so with no country selected
        /// (index -1) the province stays empty and its SelectedValue stays null. A save then stops
        /// at the province check.
        /// </summary>
        private void cmbPaysExpedition_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbPaysExpedition.BackColor = SystemColors.Window;
            cmbProvinceExpedition.DataSource = null;
            if (cmbPaysExpedition.SelectedIndex <= -1) return;
            var lstprov = Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(cmbPaysExpedition.SelectedValue));
            cmbProvinceExpedition.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            cmbProvinceExpedition.ValueMember = "IdProvince";
            cmbProvinceExpedition.DataSource = lstprov;

            AutoCompleteStringCollection source = new AutoCompleteStringCollection();
            source.AddRange(Langue.IsAnglais() ? lstprov.Select(p => p.NomAn).ToArray() : lstprov.Select(p => p.NomFr).ToArray());
            cmbProvinceExpedition.AutoCompleteCustomSource = source;
        }
        /// <summary>
        /// Saves the shipping address from the edit fields. The client is saved first because the
        /// address needs clientEnCours.IdClient, and a failed client save aborts everything. The
        /// client is therefore saved even when the address checks below fail. The fields are
        /// checked in order (address, city, postal code, country, province), and the first missing
        /// one is highlighted and focused. The combo boxes are also dropped down.
        /// </summary>
        private void btnEnregistrerAdresseExpedition_Click(object sender, EventArgs e)
        {
            if (!EnregistrerClient(false)) return;

            if (string.IsNullOrWhiteSpace(txtAdresseExpedition.Text))
            {
                txtAdresseExpedition.BackColor = Util.GetCouleurTextbox;
                txtAdresseExpedition.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(txtVilleExpedition.Text))
            {
                txtVilleExpedition.BackColor = Util.GetCouleurTextbox;
                txtVilleExpedition.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(txtCodePostalExpedition.Text))
            {
                txtCodePostalExpedition.BackColor = Util.GetCouleurTextbox;
                txtCodePostalExpedition.Focus();
                return;
            }
            if (cmbPaysExpedition.SelectedValue == null)
            {
                cmbPaysExpedition.BackColor = Util.GetCouleurTextbox;
                cmbPaysExpedition.Focus();
                cmbPaysExpedition.DroppedDown = true;
                return;
            }
            if (cmbProvinceExpedition.SelectedValue == null)
            {
                cmbProvinceExpedition.BackColor = Util.GetCouleurTextbox;
                cmbProvinceExpedition.Focus();
                cmbProvinceExpedition.DroppedDown = true;
                return;
            }

            // Before this address is stored as the default, every address of the client is set to
            // non-default. Through this form, the address just saved is then the only one marked.
            if (chkAdresseExpeditionDefaut.Checked)
            {
                //mettre toutes les adresses du client à défaut = false
                Singleton.GetInstance.GetDatabase.GetClient.DefautDansBVToFalse(clientEnCours.IdClient);
            }

            // A non-null current address comes from a grid double-click and is updated in place;
            // otherwise a new address with id 0 for this client is inserted.
            if (adresseExpeditionEnCours != null)
            {
                adresseExpeditionEnCours.Adresse = txtAdresseExpedition.Text.Trim();
                adresseExpeditionEnCours.Ville = txtVilleExpedition.Text.Trim();
                adresseExpeditionEnCours.CodePostal = txtCodePostalExpedition.Text.Trim();
                adresseExpeditionEnCours.IdPays = Convert.ToInt32(cmbPaysExpedition.SelectedValue);
                adresseExpeditionEnCours.IdProvince = Convert.ToInt32(cmbProvinceExpedition.SelectedValue);
                adresseExpeditionEnCours.DefautDansBV = chkAdresseExpeditionDefaut.Checked;
                adresseExpeditionEnCours.Update();
            }
            else
            {
                Client.AdresseExpedition adresse = new Client.AdresseExpedition(0, clientEnCours.IdClient);
                adresse.Adresse = txtAdresseExpedition.Text.Trim();
                adresse.Ville = txtVilleExpedition.Text.Trim();
                adresse.CodePostal = txtCodePostalExpedition.Text.Trim();
                adresse.IdPays = Convert.ToInt32(cmbPaysExpedition.SelectedValue);
                adresse.IdProvince = Convert.ToInt32(cmbProvinceExpedition.SelectedValue);
                adresse.DefautDansBV = chkAdresseExpeditionDefaut.Checked;
                adresse.Insert();
            }

            // The editor is reset after the save so that a later save cannot update the same
            // address by mistake, and then the grid is reloaded.
            btnReinitialiserChampExpedition_Click(null, null);

            RemplirTblAdresseExpedition(true);
        }
        /// <summary>
        /// Explains the default-address checkbox; it only shows a message.
        /// </summary>
        private void btnMsgHelpDefautAdrExpedition_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Langue.IsAnglais() ? "If checked, this address will automatically be imported into the \"Delivered to\" field for all new purchase agreements generated for this customer. Only one address can be checked" : "Si coché, cette adresse sera automatiquement importé dans le champ \"Expédié à\" pour tous les nouveaux bons de vente générés pour ce client. Une seule adresse peut être cochée.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
        /// <summary>
        /// Supplies display values for the virtual-mode address grid from
        /// lstadressesExpeditionEnCours by row index. The index checks skip the header and any grid
        /// row beyond the end of the list. Columns not named here, such as the delete column, get
        /// no value from this handler.
        /// </summary>
        private void dgvAdresseExpedition_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1) return;
            if (e.RowIndex >= lstadressesExpeditionEnCours.Count) return;

            Client.AdresseExpedition adresse = lstadressesExpeditionEnCours[e.RowIndex];

            switch (dgvAdresseExpedition.Columns[e.ColumnIndex].Name)
            {
                case "ColAdresseExpedition":
                    // For example, address "12 Main", city "Laval", province "QC" and postal code
                    // "H7A" are shown as "12 Main, Laval (QC) H7A".
                    e.Value = $"{adresse.Adresse}, {adresse.Ville} ({adresse.Province}) {adresse.CodePostal}";
                    break;
                case "ColDefautExpedition":
                    e.Value = adresse.DefautDansBV;
                    break;
            }
        }
        /// <summary>
        /// Loads the selected address into the edit fields and switches the editor to edit mode. It
        /// requires exactly one selected cell and takes the row from that cell, not from
        /// e.RowIndex.
        /// </summary>
        private void dgvAdresseExpedition_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || lstadressesExpeditionEnCours == null) return;
            if (dgvAdresseExpedition.SelectedCells.Count != 1) return;

            adresseExpeditionEnCours = lstadressesExpeditionEnCours[dgvAdresseExpedition.SelectedCells[0].RowIndex];

            txtAdresseExpedition.Text = adresseExpeditionEnCours.Adresse;
            txtVilleExpedition.Text = adresseExpeditionEnCours.Ville;
            txtCodePostalExpedition.Text = adresseExpeditionEnCours.CodePostal;
            // The country must be set before the province, because the country change handler
            // rebuilds the province list. The other order would wipe the province just selected.
            cmbPaysExpedition.SelectedValue = adresseExpeditionEnCours.IdPays;
            cmbProvinceExpedition.SelectedValue = adresseExpeditionEnCours.IdProvince;
            chkAdresseExpeditionDefaut.Checked = adresseExpeditionEnCours.DefautDansBV;
            lblNouvelleAdrExpedition.Text = Langue.IsAnglais() ? "Edit address" : "Modifier adresse";
            lblNouvelleAdrExpedition.ForeColor = Color.DarkRed;
        }
        /// <summary>
        /// Sorts the address list when a sortable header is left-clicked. Any state other than
        /// ascending (including none) sorts ascending; a second click on the same column sorts
        /// descending. The other columns lose their sort glyph. Only the address and default
        /// columns reorder the list; any other sortable column just changes its glyph. For the
        /// default column, ascending puts non-default addresses (false) before the default one.
        /// </summary>
        private void dgvAdresseExpedition_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && lstadressesExpeditionEnCours != null && dgvAdresseExpedition.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool triAscendant = false;
                if (dgvAdresseExpedition.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    triAscendant = true;
                    dgvAdresseExpedition.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvAdresseExpedition.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn column in dgvAdresseExpedition.Columns)
                {
                    if (column.Index != e.ColumnIndex)
                    {
                        column.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }

                switch (dgvAdresseExpedition.Columns[e.ColumnIndex].Name)
                {
                    case "ColAdresseExpedition":
                        if (triAscendant)
                            lstadressesExpeditionEnCours = lstadressesExpeditionEnCours.OrderBy(r => r.Adresse).ToList();
                        else
                            lstadressesExpeditionEnCours = lstadressesExpeditionEnCours.OrderByDescending(r => r.Adresse).ToList();
                        break;
                    case "ColDefautExpedition":
                        if (triAscendant)
                            lstadressesExpeditionEnCours = lstadressesExpeditionEnCours.OrderBy(r => r.DefautDansBV).ToList();
                        else
                            lstadressesExpeditionEnCours = lstadressesExpeditionEnCours.OrderByDescending(r => r.DefautDansBV).ToList();
                        break;
                }

                // The grid reads by index, so the reordered list has to be pushed back into it for
                // the rows to follow the new order.
                RemplirTblAdresseExpedition(false);
            }
        }
        /// <summary>
        /// Handles the delete column of the address grid. After confirmation the address is
        /// deleted, the editor is reset (this also drops adresseExpeditionEnCours in case the
        /// deleted address was being edited), and the grid is reloaded.
        /// </summary>
        private void dgvAdresseExpedition_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || lstadressesExpeditionEnCours == null || e.RowIndex >= lstadressesExpeditionEnCours.Count) return;

            Client.AdresseExpedition adresse = lstadressesExpeditionEnCours[e.RowIndex];

            switch (dgvAdresseExpedition.Columns[e.ColumnIndex].Name)
            {
                case "ColSupprimerAdresseExpedition":
                    if (MessageBox.Show(Langue.IsAnglais() ? "Do you want to delete this address ?" : "Désirez-vous supprimer cette adresse ?", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    adresse.Delete();

                    btnReinitialiserChampExpedition_Click(null, null);
                    RemplirTblAdresseExpedition(true);
                    break;
            }
        }
        //entente de référencement - produit
        private void dgvEntenteProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Supplies display values for the virtual-mode referral-product grid from
            // lstEntenteProduits by row index. Cost and regular price use the "C" currency format.
            // Referral and rebate are stored as fractions and shown as percentages only when they
            // are above zero, so zero shows as an empty cell.
            if (e.RowIndex <= -1 || e.RowIndex >= lstEntenteProduits.Count) return;

            Client.EntenteReferencement.EntenteProduit EntenteProduit = lstEntenteProduits[e.RowIndex];

            switch (dgvEntenteProduits.Columns[e.ColumnIndex].Name)
            {
                case "ColProduit":
                    e.Value = EntenteProduit.Numero;
                    break;
                case "ColDescriptionProduit":
                    e.Value = Langue.IsAnglais() ? EntenteProduit.DescriptionAn : EntenteProduit.DescriptionFr;
                    break;
                case "ColCategorieProduit":
                    e.Value = EntenteProduit.CodeCategorie;
                    break;
                case "ColCout":
                    e.Value = EntenteProduit.Cout.ToString("C");
                    break;
                case "ColPrixRegulier":
                    e.Value = EntenteProduit.PrixRegulier.ToString("C");
                    break;
                case "ColReferencement":
                    e.Value = EntenteProduit.Referencement > 0 ? Methodes.PourcentageToString(EntenteProduit.Referencement) : string.Empty;
                    break;
                case "ColRistourne":
                    e.Value = EntenteProduit.Ristourne > 0 ? Methodes.PourcentageToString(EntenteProduit.Ristourne) : string.Empty;
                    break;
                case "ColSelectionner":
                    e.Value = EntenteProduit.Selectionner;
                    break;
            }
        }
        /// <summary>
        /// Custom-paints only the header cell of the selection column; every data cell and every
        /// other header keep their default painting. The background is drawn, and then image 0 of
        /// imgColumnHeader is centered horizontally. For example, a 60-pixel cell with a 16-pixel
        /// image gives an offset of (60 - 16) / 2 = 22. Vertically the image sits at half the
        /// header height minus 6. Setting Handled stops the default header text from being drawn
        /// over it.
        /// </summary>
        private void dgvEntenteProduits_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1) return;

            if (dgvEntenteProduits.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                System.Drawing.Point p = e.CellBounds.Location;
                int largeur = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                p.X += largeur;
                p.Y += (dgvEntenteProduits.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 6;
                imgColumnHeader.Draw(e.Graphics, p, 0);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Writes edited cells back to the product list. A typed percentage is parsed, clamped at 0
        /// and divided by 100: typing "5" stores 0.05 and "-3" stores 0. The flag
        /// enregistrement_produit_encours is set under token_produit before each Update, the lock
        /// guarding the flag it shares with other code. Refresh then redraws the cell through
        /// CellValueNeeded as a formatted percentage.
        /// </summary>
        private void dgvEntenteProduits_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1) return;
            if (e.RowIndex >= lstEntenteProduits.Count) return;

            Client.EntenteReferencement.EntenteProduit EntenteProduit = lstEntenteProduits[e.RowIndex];
            decimal nb = 0;

            switch (dgvEntenteProduits.Columns[e.ColumnIndex].Name)
            {
                case "ColReferencement":
                    nb = Methodes.champDecimal(e.Value);
                    if (nb < 0) nb = 0;
                    EntenteProduit.Referencement = nb / 100;
                    lock (token_produit) enregistrement_produit_encours = true;
                    EntenteProduit.Update();
                    dgvEntenteProduits.Refresh();
                    break;
                case "ColRistourne":
                    nb = Methodes.champDecimal(e.Value);
                    if (nb < 0) nb = 0;
                    EntenteProduit.Ristourne = nb / 100;
                    lock (token_produit) enregistrement_produit_encours = true;
                    EntenteProduit.Update();
                    dgvEntenteProduits.Refresh();
                    break;
                case "ColSelectionner":
                    // The selection checkbox only changes the in-memory item; nothing is saved
                    // here.
                    EntenteProduit.Selectionner = Convert.ToBoolean(e.Value);
                    break;
            }
        }
        /// <summary>
        /// Ends the edit as soon as a selection checkbox is clicked. This commits the new value
        /// through CellValuePushed right away instead of when the cell loses focus.
        /// </summary>
        private void dgvEntenteProduits_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1) return;
            if (e.RowIndex >= lstEntenteProduits.Count) return;

            DataGridViewColumn dcol = dgvEntenteProduits.Columns[e.ColumnIndex];
            if (dcol.Name == "ColSelectionner")
                dgvEntenteProduits.EndEdit();
        }
        /// <summary>
        /// Sorts the product list by the clicked header, with the same ascending/descending glyph
        /// toggle as the address grid. The description follows the current UI language. Referral,
        /// rebate and selection are not handled, so clicking them only moves the glyph.
        /// </summary>
        private void dgvEntenteProduits_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvEntenteProduits.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable && lstEntenteProduits != null)
            {
                bool triAscendant = false;
                if (dgvEntenteProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    triAscendant = true;
                    dgvEntenteProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvEntenteProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn column in dgvEntenteProduits.Columns)
                {
                    if (column.Index != e.ColumnIndex)
                    {
                        column.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }

                switch (dgvEntenteProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduit":
                        if (triAscendant)
                            lstEntenteProduits = lstEntenteProduits.OrderBy(r => r.Numero).ToList();
                        else
                            lstEntenteProduits = lstEntenteProduits.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDescriptionProduit":
                        if (triAscendant)
                            lstEntenteProduits = lstEntenteProduits.OrderBy(r => Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr).ToList();
                        else
                            lstEntenteProduits = lstEntenteProduits.OrderByDescending(r => Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr).ToList();
                        break;
                    case "ColCategorieProduit":
                        if (triAscendant)
                            lstEntenteProduits = lstEntenteProduits.OrderBy(r => r.CodeCategorie).ToList();
                        else
                            lstEntenteProduits = lstEntenteProduits.OrderByDescending(r => r.CodeCategorie).ToList();
                        break;
                    case "ColPrixRegulier":
                        if (triAscendant)
                            lstEntenteProduits = lstEntenteProduits.OrderBy(r => r.PrixRegulier).ToList();
                        else
                            lstEntenteProduits = lstEntenteProduits.OrderByDescending(r => r.PrixRegulier).ToList();
                        break;
                    case "ColCout":
                        if (triAscendant)
                            lstEntenteProduits = lstEntenteProduits.OrderBy(r => r.Cout).ToList();
                        else
                            lstEntenteProduits = lstEntenteProduits.OrderByDescending(r => r.Cout).ToList();
                        break;
                }

                // RemplirTblEntenteProduit works on an open command, so a connection is opened
                // around the refill and closed before the using block disposes it.
                using (Connexion MyConnection = new Connexion(true))
                {
                    MyConnection.MySqlCommande.Connection.Open();
                    RemplirTblEntenteProduit(MyConnection.MySqlCommande, false);
                    MyConnection.MySqlCommande.Connection.Close();
                }
            }
        }
        /// <summary>
        /// A double-click on the selection header toggles every checkbox at once. The target state
        /// is the inverse of the first row whose selection cell is a checkbox cell. For example, if
        /// that row is checked, all such rows become unchecked. Rows whose selection cell is of
        /// another type are left unchanged.
        /// </summary>
        private void dgvEntenteProduits_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (!(e.Clicks == 2)) return;

            if (dgvEntenteProduits.Columns[e.ColumnIndex].Name == "ColSelectionner" && lstEntenteProduits != null && lstEntenteProduits.Count > 0)
            {
                bool selectionner = false;
                foreach (var item in lstEntenteProduits)
                {
                    // Grid rows are matched to items through their list index, which relies on the
                    // grid rows being in the same order as lstEntenteProduits.
                    if (dgvEntenteProduits.Rows[lstEntenteProduits.IndexOf(item)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                    {
                        selectionner = !item.Selectionner;
                        break;
                    }
                }
                foreach (var item in lstEntenteProduits)
                {
                    if (dgvEntenteProduits.Rows[lstEntenteProduits.IndexOf(item)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                        item.Selectionner = selectionner;
                }

                // Refresh redraws the checkboxes from the items through CellValueNeeded, since
                // only the list was changed.
                dgvEntenteProduits.Refresh();
            }
        }
    }
}
