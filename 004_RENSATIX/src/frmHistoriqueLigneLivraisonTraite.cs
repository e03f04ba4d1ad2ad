/*
 * Shows the tracking history of processed lines for one delivery in a virtual-mode grid, filtered
 * by product line, action, user and a date range. The constructor fills the filter combos with
 * their handlers detached, and the Shown event does the first database load. Each filter handler
 * calls RemplirTbl(true), which queries the database with every current filter value and stores
 * the result in lstSuivis. The grid holds no data itself: CellValueNeeded reads lstSuivis row by
 * row. Header clicks reorder lstSuivis in memory and redraw with RemplirTbl(false).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmHistoriqueLigneLivraisonTraite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Backing list of the virtual grid: grid row i displays lstSuivis[i]. It stays null until
        /// the first RemplirTbl(true), so RemplirTbl(false) and the header sort rely on a load
        /// having happened first.
        /// </summary>
        private List<Entites.LivraisonsLocalisation.Traite.SuiviTraite> lstSuivis;
        /// <summary>
        /// idliv stays fixed for the life of the form. idlignetransaction is the product-line
        /// filter: it starts as the caller's value and is then replaced by cmbProduit's selected
        /// ID, which is 0 for the blank entry.
        /// </summary>
        private int idliv, idlignetransaction;
        /// <summary>
        /// Loaded once in Chargement and used only to build the product combo's entries.
        /// </summary>
        private List<Entites.LivraisonsLocalisation.Traite> lstTraites;
        /// <summary>
        /// Last dates handled by the DateValide handlers, so a DateValide raised with an unchanged
        /// date does not query the database again.
        /// </summary>
        private DateTime currentDateDu, currentDateAu;

        #region *** INITIALISATION ***
        /// <summary>
        /// InitializeComponent must run first because ChargerTraduction and Chargement both write
        /// to the controls it creates. No history is queried here; the grid fills when the form is
        /// first shown.
        /// </summary>
        public frmHistoriqueLigneLivraisonTraite(int idlivraison, int idtransactiondetail)
        {
            InitializeComponent();
            this.idliv = idlivraison;
            this.idlignetransaction = idtransactiondetail;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Replaces the designer's French texts with English ones. The Description and Date headers
        /// are left as they are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "History of lines processed";

                this.qitmFermer.Title = "Close";
                this.qitmViderEcran.Title = "Empty screen";
                this.qitmRafraichir.Title = "Refresh";

                this.label3.Text = "From";
                this.label4.Text = "To";
                this.label1.Text = "User";

                this.ColLigne.HeaderText = "Line";
                this.ColProduit.HeaderText = "Product/stock";
                this.ColUsager.HeaderText = "User";
                this.ColActionPosee.HeaderText = "Action made";
                this.ColValeur.HeaderText = "Edited value";
            }
        }

        private void Chargement()
        {
            EvenementControle action = new EvenementControle(this);
            action.ActiverEntree(txtUsager, chxDateAu.txtDate, chxDateDu.txtDate, this.cmbActionPosee);

            // Detached so that binding the combos and setting their values and dates below do not
            // trigger database reloads before the form is shown; all four handlers are reattached
            // at the end.
            cmbActionPosee.SelectedIndexChanged -= cmbActionPosee_SelectedIndexChanged;
            cmbProduit.SelectedIndexChanged -= cmbProduit_SelectedIndexChanged;
            chxDateAu.DateValide -= chxDateAu_DateValide;
            chxDateDu.DateValide -= chxDateDu_DateValide;

            // The first row, ID -1 with blank text, means "any action": RemplirTbl turns -1 into a
            // null action filter. The next rows hold one entry per ActionPosee value, with its
            // display text.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            dt.Rows.Add(-1, "");
            foreach (RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee val in System.Enum.GetValues(typeof(RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee)).Cast<RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee>())
            {
                dt.Rows.Add((int)val, RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPoseeToString(val));
            }
            cmbActionPosee.DisplayMember = "Description";
            cmbActionPosee.ValueMember = "ID";
            cmbActionPosee.DataSource = dt;
            cmbActionPosee.SelectedValue = -1;

            lstTraites = Entites.LivraisonsLocalisation.Traite.GetLstTraiteParLivraison(idliv, 0);

            // The blank row has ID 0, which cmbProduit_SelectedIndexChanged copies into
            // idlignetransaction. Each other row is a header-type line, keyed by its
            // IdLigneTransaction and shown as, for example, "Ligne 3: " followed by the product.
            dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            dt.Rows.Add(0, "");
            foreach (Entites.LivraisonsLocalisation.Traite lig in lstTraites.FindAll(t => t.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete))
            {
                string txt = "Ligne " + lig.Ligne + ": " + lig.Produit;
                if (Langue.IsAnglais())
                    txt = "Line " + lig.Ligne + ": " + lig.Produit;

                dt.Rows.Add(lig.IdLigneTransaction, txt);
            }
            cmbProduit.DisplayMember = "Description";
            cmbProduit.ValueMember = "ID";
            cmbProduit.DataSource = dt;
            // Preselects the line the caller passed when it is positive; otherwise the blank entry
            // is selected.
            if (idlignetransaction > 0)
                cmbProduit.SelectedValue = idlignetransaction;
            else
                cmbProduit.SelectedValue = 0;

            chxDateAu.txtDate.Modified = false;
            chxDateAu.txtDate.Modified = false;

            // A MinValue date combined with an empty text box is how RemplirTbl recognises "no
            // date bound". The current* fields take the same value so that a first DateValide
            // reporting an unchanged date is ignored.
            this.chxDateDu.Date = DateTime.MinValue;
            this.chxDateAu.Date = DateTime.MinValue;
            currentDateAu = chxDateAu.Date;
            currentDateDu = chxDateDu.Date;
            this.chxDateDu.txtDate.ResetText();
            this.chxDateAu.txtDate.ResetText();

            cmbActionPosee.SelectedIndexChanged += cmbActionPosee_SelectedIndexChanged;
            cmbProduit.SelectedIndexChanged += cmbProduit_SelectedIndexChanged;
            chxDateAu.DateValide += chxDateAu_DateValide;
            chxDateDu.DateValide += chxDateDu_DateValide;
        }
        #endregion

        #region *** FONCTIONS ***
        /// <summary>
        /// Vider l'ecran
        /// </summary>
        private void ViderEcran()
        {
            // Only the date handlers are detached. The combo handlers stay attached, so setting
            // the combos below can raise their SelectedIndexChanged and reload on its own; that is
            // how a selected product resets idlignetransaction to 0.
            chxDateAu.DateValide -= chxDateAu_DateValide;
            chxDateDu.DateValide -= chxDateDu_DateValide;

            // With Modified false, clearing txtUsager does not make its Validating handler look
            // the user up again.
            this.txtUsager.Modified = false;
            chxDateAu.txtDate.Modified = false;
            chxDateAu.txtDate.Modified = false;

            this.txtUsager.ResetText();
            lblUsager.ResetText();

            chxDateAu.Date = DateTime.MinValue;
            this.chxDateAu.txtDate.ResetText();
            chxDateDu.Date = DateTime.MinValue;
            this.chxDateDu.txtDate.ResetText();
            currentDateAu = chxDateAu.Date;
            currentDateDu = chxDateDu.Date;

            this.cmbActionPosee.SelectedValue = -1;
            this.cmbProduit.SelectedValue = 0;

            // Reloads with every filter cleared, including when neither combo changed index and so
            // no handler fired.
            RemplirTbl(true);

            chxDateAu.DateValide += chxDateAu_DateValide;
            chxDateDu.DateValide += chxDateDu_DateValide;
        }
        #endregion

        #region *** TABLEAU ***
        /// <summary>
        /// Remplir le tableau
        /// </summary>
        /// <param name="loadFromDb">Aller chercher en BD?</param>
        private void RemplirTbl(bool loadFromDb)
        {
            // The grid's Rows are only placeholders, since it runs in virtual mode. Clearing them
            // first makes CellValueNeeded stop reading rows from the previous list.
            this.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.dgvLigneHistorique.Rows.Clear();
            // ligne stays 0 on every call. idusager stays 0 when no user is typed or the typed
            // user is not found.
            int ligne = 0;
            int idusager = 0;
            DateTime? dateDu, dateAu;
            dateDu = null; dateAu = null;
            Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee? action = null;

            // -1 is the blank "any action" entry. Any other value is cast back to the enum, for
            // example 2 becomes (ActionPosee)2.
            if (Convert.ToInt16(cmbActionPosee.SelectedValue) != -1)
            {
                action = (Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee)Convert.ToInt16(cmbActionPosee.SelectedValue);
            }

            Entites.Usager u = null;
            // The user is resolved again from the text on each reload, not taken from lblUsager.
            if (!string.IsNullOrWhiteSpace(txtUsager.Text.Trim()))
                u = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text.Trim());

            if (u != null)
                idusager = u.Id;

            // A bound is applied only when the text box has text and the date is not MinValue, so
            // a cleared field gives a null bound.
            if (!string.IsNullOrWhiteSpace(chxDateDu.txtDate.Text) && chxDateDu.Date != DateTime.MinValue)
                dateDu = chxDateDu.Date;

            if (!string.IsNullOrWhiteSpace(chxDateAu.txtDate.Text) && chxDateAu.Date != DateTime.MinValue)
                dateAu = chxDateAu.Date;

            // When loadFromDb is false, the list keeps the order set by the header sort. The
            // filter values computed above are then unused.
            if (loadFromDb)
            {
                lstSuivis = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstSuiviLignesTraites(idliv, ligne, idlignetransaction, idusager, action, dateDu, dateAu);
            }

            if (lstSuivis.Count > 0)
            {
                // Adds Count empty rows in one call; CellValueNeeded then supplies their values.
                // The call is skipped for an empty result, which leaves the grid empty.
                this.dgvLigneHistorique.Rows.Add(lstSuivis.Count);
            }
            dgvLigneHistorique.ClearSelection();
            // Called directly so that the combos are realigned over their columns after the rows
            // change the column widths.
            this.frmHistoriqueLigneLivraisonTraite_SizeChanged(null, null);
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        #region *** EVENEMENTS ***
        private void frmHistoriqueLigneLivraisonTraite_Shown(object sender, EventArgs e)
        {
            RemplirTbl(true);
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            ViderEcran();
        }

        private void qitmRafraichir_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            RemplirTbl(true);
        }

        /// <summary>
        /// Supplies each cell's value on demand from lstSuivis, chosen by column name. Rows outside
        /// the list get no value. The date is formatted with ToString under the current culture.
        /// </summary>
        private void dgvLigneHistorique_CellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstSuivis.Count)
            {
                RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite suivi = lstSuivis[e.RowIndex];

                switch (this.dgvLigneHistorique.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        e.Value = suivi.Ligne;
                        break;
                    case "ColProduit":
                        e.Value = suivi.ProduitStock;
                        break;
                    case "ColDescription":
                        e.Value = suivi.Description;
                        break;
                    case "ColDate":
                        e.Value = suivi.Date.ToString();
                        break;
                    case "ColUsager":
                        e.Value = suivi.NomUsager;
                        break;
                    case "ColActionPosee":
                        e.Value = suivi.ActionPoseeString;
                        break;
                    case "ColValeur":
                        e.Value = suivi.Valeur;
                        break;
                }
            }
        }

        private void dgvLigneHistorique_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // The modified-value column is never sorted, and its glyph is left unchanged.
            if (dgvLigneHistorique.Columns[e.ColumnIndex].Name == ColValeur.Name) return;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Toggles the sort: a column showing no glyph or Descending sorts ascending, and
                // one showing Ascending sorts descending. For example, clicking Date gives
                // ascending, and clicking it again gives descending.
                bool ascending = false;
                if (dgvLigneHistorique.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvLigneHistorique.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }
                else
                {
                    dgvLigneHistorique.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }

                // Clears the glyph on every other column, so only one column shows a sort
                // direction.
                foreach (DataGridViewColumn item in dgvLigneHistorique.Columns)
                {
                    if (item.Index == e.ColumnIndex)
                    { /* do nothing */}
                    else
                        item.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                }

                switch (this.dgvLigneHistorique.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        if (ascending)
                            lstSuivis = lstSuivis.OrderBy(r => r.Ligne).ToList();
                        else
                            lstSuivis = lstSuivis.OrderByDescending(r => r.Ligne).ToList();
                        break;
                    case "ColProduit":
                        if (ascending)
                            lstSuivis = lstSuivis.OrderBy(r => r.ProduitStock).ToList();
                        else
                            lstSuivis = lstSuivis.OrderByDescending(r => r.ProduitStock).ToList();
                        break;
                    case "ColDescription":
                        if (ascending)
                            lstSuivis = lstSuivis.OrderBy(r => r.Description).ToList();
                        else
                            lstSuivis = lstSuivis.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColDate":
                        if (ascending)
                            lstSuivis = lstSuivis.OrderBy(r => r.Date).ToList();
                        else
                            lstSuivis = lstSuivis.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColUsager":
                        if (ascending)
                            lstSuivis = lstSuivis.OrderBy(r => r.NomUsager).ToList();
                        else
                            lstSuivis = lstSuivis.OrderByDescending(r => r.NomUsager).ToList();
                        break;
                    // Sorts by the enum value, not by the displayed text, so the displayed order
                    // may not be alphabetical.
                    case "ColActionPosee":
                        if (ascending)
                            lstSuivis = lstSuivis.OrderBy(r => r.Action).ToList();
                        else
                            lstSuivis = lstSuivis.OrderByDescending(r => r.Action).ToList();
                        break;
                }

                // Redraws from the reordered list without querying. A later RemplirTbl(true)
                // reloads in the query's order while the glyph stays on the header.
                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Accepter seulement les chiffres
        /// </summary>
        private void txtLigne_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void cmbProduit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The filter is updated before the reload because RemplirTbl passes idlignetransaction
            // to the query.
            idlignetransaction = Convert.ToInt32(cmbProduit.SelectedValue);
            RemplirTbl(true);
        }

        private void cmbActionPosee_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTbl(true);
        }

        private void txtUsager_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs only when the text was edited, or marked Modified by btnRechercherUsager_Click.
            // Each branch resets Modified so that leaving the field again does not repeat the
            // lookup.
            if (!txtUsager.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtUsager.Text))
            {
                lblUsager.ResetText();
                this.txtUsager.Modified = false;
                RemplirTbl(true);
            }
            else
            {
                // On a match the box is rewritten to the user's NomUsager, so an entered ID is
                // replaced by the user name, and the full name is shown in lblUsager.
                Entites.Usager u = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text.Trim());

                if (u != null)
                {
                    this.txtUsager.Text = u.NomUsager;
                    lblUsager.Text = u.Prenom + " " + u.Nom;
                    this.txtUsager.Modified = false;
                    RemplirTbl(true);
                }
                else
                {
                    // An invalid user clears the field and shows a message without reloading, so
                    // the grid keeps its previous results. e.Cancel is not set, so focus can still
                    // leave.
                    this.txtUsager.Modified = false;
                    this.txtUsager.ResetText();
                    lblUsager.ResetText();
                    string message;
                    if (Langue.IsAnglais())
                        message = "The user or ID entered is invalid";
                    else
                        message = "Le nom d'usager ou ID saisi n'est pas valide";
                    MessageBox.Show(message, "Attention");
                }
            }
        }

        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            // Opens the user search as a modal dialog. Marking Modified true makes the Validating
            // logic run, and it ignores its sender and arguments, so calling it with nulls is safe
            // for that code.
            RENSATIX.frmRechercheUsagers frmif = new frmRechercheUsagers();
            frmif.ShowDialog();
            if (frmif.usagerSelectionne != null)
            {
                this.txtUsager.Text = frmif.usagerSelectionne.NomUsager;
                this.txtUsager.Modified = true;
                txtUsager_Validating(null, null);
            }
        }

        /// <summary>
        /// Keeps each combo over its grid columns. The product combo spans Ligne plus Produit, for
        /// example 40 + 300 - 2 = 338 pixels wide. The action combo starts after the widths of the
        /// five columns before ColActionPosee. Y stays fixed at 113.
        /// </summary>
        private void frmHistoriqueLigneLivraisonTraite_SizeChanged(object sender, EventArgs e)
        {
            cmbProduit.Width = this.ColLigne.Width + this.ColProduit.Width - 2;
            cmbProduit.Location = new System.Drawing.Point(this.dgvLigneHistorique.Location.X + 1, 113);

            cmbActionPosee.Width = this.ColActionPosee.Width - 2;
            cmbActionPosee.Location = new System.Drawing.Point(this.dgvLigneHistorique.Location.X + this.ColLigne.Width + this.ColProduit.Width + this.ColDescription.Width
                + this.ColUsager.Width + this.ColDate.Width, 113);
        }

        /// <summary>
        /// Does nothing when the date is unchanged. Blank text forces MinValue so RemplirTbl
        /// applies no lower bound; Modified is cleared after the reload.
        /// </summary>
        private void chxDateDu_DateValide(object sender, EventArgs e)
        {
            if (chxDateDu.Date == currentDateDu.Date)
                return;

            currentDateDu = chxDateDu.Date;
            if (string.IsNullOrWhiteSpace(chxDateDu.txtDate.Text))
            {
                chxDateDu.txtDate.Modified = true;
                chxDateDu.Date = DateTime.MinValue;
            }

            RemplirTbl(true);
            chxDateDu.txtDate.Modified = false;
        }

        /// <summary>
        /// Same as chxDateDu_DateValide, for the upper bound of the date range.
        /// </summary>
        private void chxDateAu_DateValide(object sender, EventArgs e)
        {
            if (chxDateAu.Date == currentDateAu.Date)
                return;

            currentDateAu = chxDateAu.Date;
            if (string.IsNullOrWhiteSpace(chxDateAu.txtDate.Text))
            {
                chxDateAu.txtDate.Modified = true;
                chxDateAu.Date = DateTime.MinValue;
            }

            RemplirTbl(true);
            chxDateAu.txtDate.Modified = false;
        }
        #endregion
    }
}
