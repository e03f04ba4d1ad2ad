/*
 * Lets the user search requisitions, or supplier requisitions in customer-return mode, by typing
 * filters, then pick one row and close. Every filter change calls FiltrerLaListe, which builds a
 * parameterised MySQL query, reads the rows into lstVmReq and has AfficherLesRequisitions create
 * that many empty grid rows. The grid runs in virtual mode, so dgvRequisition_CellValueNeeded
 * pulls each cell from lstVmReq by row index. Header clicks reorder lstVmReq in memory and rebuild
 * the rows the same way. Choosing a row with the Select button, a double-click or Enter loads the
 * full record into a public field and closes the form, where the caller reads it.
 */
using MySqlConnector;
using RENSATIX.Entites;
using RENSATIX.Strings.en_CA;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheRequisition : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Backing list for the virtual grid; row i of dgvRequisition shows lstVmReq[i]. It is
        /// replaced on each filter and reordered on each header click, and stays null until
        /// FiltrerLaListe first runs.
        /// </summary>
        List<VmRequisition> lstVmReq;
        /// <summary>
        /// Result for the caller in normal mode; it stays null if the form closes without a
        /// selection.
        /// </summary>
        public Requisitions requisitionSelectionnee;
        /// <summary>
        /// Result for the caller in customer-return mode, filled instead of
        /// requisitionSelectionnee.
        /// </summary>
        public RequisitionFournisseur requisitionFournisseurSelectionnee;
        /// <summary>
        /// Chooses the table queried, the lookup used on selection, and which filters and columns
        /// are shown.
        /// </summary>
        bool estRetourClient;
        /// <summary>
        /// True while the Clear button resets the fields, so the TextChanged handlers it triggers
        /// skip querying.
        /// </summary>
        bool viderEcranEnCours = false;
        string strRequete = "";

        /// <summary>
        /// Pass fourn to prefill the supplier filter and retourClient to switch to
        /// supplier-requisition mode.
        /// </summary>
        public frmRechercheRequisition(string fourn = "", bool retourClient = false)
        {
            InitializeComponent();
            this.Text = RechercheRequisitions.RechercheDesRequisitions;

            if (Langue.IsAnglais())
            {
                chkAffRequisitionFerme.Text = "Show closed merchandise return";
                // Column 6 is ColStatut in the designer column order.
                dgvRequisition.Columns[6].HeaderText = "Status";
            }

            // Assigned before the supplier text, because a non-empty fourn fires
            // txtFournisseur_TextChanged, which queries at once in the mode set here.
            estRetourClient = retourClient;
            txtFournisseur.Text = fourn;
        }

        /// <summary>
        /// Needs lstVmReq to be filled. In virtual mode the rows hold no data, so adding Count
        /// blank rows makes the grid request each cell through dgvRequisition_CellValueNeeded.
        /// </summary>
        public void AfficherLesRequisitions()
        {
            dgvRequisition.Rows.Clear();

            // Rows.Add(int) rejects a count below 1, so an empty result leaves the grid empty
            // instead of adding zero rows.
            if (lstVmReq.Count > 0) { dgvRequisition.Rows.Add(lstVmReq.Count); }

            // Leaves no row selected, so Select does nothing until the user picks a row.
            dgvRequisition.ClearSelection();
        }

        /// <summary>
        /// Cell 0 holds VmRequisition.Numero, a number held as text, which is converted back to the
        /// integer key for the database lookup. If the lookup returns null, the form stays open and
        /// nothing is set.
        /// </summary>
        private void SelectionEtFermer()
        {
            if (dgvRequisition.SelectedRows.Count > 0)
            {
                if (estRetourClient)
                {
                    int row = Convert.ToInt32(dgvRequisition.SelectedRows[0].Cells[0].Value);

                    var reqFourn = Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParNum(row);
                    if (reqFourn != null)
                    {
                        requisitionFournisseurSelectionnee = reqFourn;
                        Close();
                    }
                }
                else
                {
                    int row = Convert.ToInt32(dgvRequisition.SelectedRows[0].Cells[0].Value);

                    var requisition = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParNum(row);
                    if (requisition != null)
                    {
                        requisitionSelectionnee = requisition;
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Builds one SELECT from the current filters and reloads the grid. Both base queries
        /// return eight columns in grid order: number, supplier, client number, client name,
        /// reference, description, status, RMA. The reader below reads them by position, so their
        /// order must stay in step. Return mode selects empty strings for supplier and RMA.
        /// </summary>
        private void FiltrerLaListe()
        {
            if (viderEcranEnCours) { return; }

            string noR = txtNumero.Text.Trim();
            string fournR = txtFournisseur.Text.Trim();
            string noClientR = txtClient.Text.Trim();
            string nomR = txtNom.Text.Trim();
            string reference = txtFacture.Text.Trim();
            string description = txtDescription.Text.Trim();
            string rma = txtRMA.Text.Trim();
            string sRechercheAdd = "";
            List<MySqlParameter> lstParametres = new List<MySqlParameter>();

            if (estRetourClient)
            {
                strRequete = "select r.numero, '', ifnull(c.numero, ''), ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(convert(t.reference using latin1), ''), ifnull(r.description,''), r.statut,'' from requisition_fournisseur as r join transactions as t on t.idtransactions = r.idtransaction ";
            }
            else
            {
                strRequete = "select r.numero, f.nom, ifnull(c.numero, ''), ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(convert(t.reference using latin1), ''), r.description, r.statut,r.no_retour from requisitions as r join fournisseur_s as f on f.idfournisseur = r.idfournisseur left join transactions as t on t.idtransactions = r.idtransaction ";
            }

            // With a client filter, the client table is inner-joined so only requisitions with a
            // matching client remain. Otherwise it is left-joined, so requisitions without a
            // client still appear with empty client fields.
            if (!string.IsNullOrWhiteSpace(noClientR) || !string.IsNullOrWhiteSpace(nomR))
            {
                strRequete += "join client_s as c on c.idclient = t.idclient ";
                if (noClientR != "")
                {
                    // This condition goes into the join's ON clause. With an inner join that
                    // filters rows the same way a WHERE condition would.
                    strRequete += "AND c.numero LIKE @noClient ";
                    lstParametres.Add(new MySqlParameter("@noClient", noClientR + "%"));
                }
                if (nomR != "")
                {
                    // Goes into sRechercheAdd rather than strRequete, so it lands after the "where
                    // 1 = 1" appended next.
                    sRechercheAdd += " AND concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) LIKE @nomClient";
                    lstParametres.Add(new MySqlParameter("@nomClient", "%" + nomR + "%"));
                }
            }
            else
                strRequete += "left join client_s as c on c.idclient = t.idclient ";

            // Gives every optional condition a WHERE to follow, so each one can simply start with
            // AND.
            strRequete += "where 1 = 1";

            if (noR != "")
            {
                sRechercheAdd += " AND CONVERT(r.numero,CHAR) LIKE @numero";
                // Number, client number and reference match by prefix: typing 12 finds 12, 120 and
                // 1234 but not 312.
                lstParametres.Add(new MySqlParameter("@numero", noR + "%"));
            }

            // Skipped in return mode because that query has no fournisseur_s join and so no f
            // alias. The supplier matches either by number prefix or by a substring of the name.
            if (fournR != "" && !estRetourClient)
            {
                sRechercheAdd += " AND (f.numero LIKE @fournNumero or ucase(f.nom) like @fournNom)";
                lstParametres.Add(new MySqlParameter("@fournNumero", fournR + "%"));
                lstParametres.Add(new MySqlParameter("@fournNom", "%" + fournR + "%"));
            }

            if (reference != "")
            {
                sRechercheAdd += " AND CONVERT(t.reference,CHAR) LIKE @reference";
                lstParametres.Add(new MySqlParameter("@reference", reference + "%"));
            }

            if (description != "")
            {
                // The filter boxes force upper case, so comparing against UCASE of the column
                // makes the substring match ignore case.
                sRechercheAdd += " AND UCASE(r.description) LIKE @description";
                lstParametres.Add(new MySqlParameter("@description", "%" + description + "%"));
            }

            // Maps combo positions, filled in Load as All, Open, In progress, In transit, Close,
            // to stored status codes. Index 1 maps to 0, 2 to 3, 3 to 1 and 4 to 2. Index 0, All,
            // adds nothing.
            if (cmbStatut.SelectedIndex > 0)
            {
                switch (cmbStatut.SelectedIndex)
                {
                    case 1:
                        sRechercheAdd += " and statut = 0";
                        break;
                    case 2:
                        sRechercheAdd += " and statut = 3";
                        break;
                    case 3:
                        sRechercheAdd += " and statut = 1";
                        break;
                    case 4:
                        sRechercheAdd += " and statut = 2";
                        break;
                    default:
                        break;
                }
            }

            // Closed requisitions (status 2) are hidden only when the box is unchecked and All is
            // chosen. Choosing Close in the combo shows them regardless of the box. Before Load
            // fills the combo its index is -1, so this exclusion does not apply then.
            if (!chkAffRequisitionFerme.Checked && cmbStatut.SelectedIndex == 0) sRechercheAdd += " and r.statut <> 2";

            // Return mode selects an empty string for the RMA column, so this filter applies only
            // to normal requisitions.
            if (!string.IsNullOrWhiteSpace(rma) && !estRetourClient)
            {
                sRechercheAdd += " AND UCASE(r.no_retour) LIKE @rma";
                lstParametres.Add(new MySqlParameter("@rma", "%" + rma + "%"));
            }

            string sRequeteFinal = strRequete + sRechercheAdd;

            using (Connexion laConnexion = new Connexion(true))
            {
                MySqlCommand lacommande = laConnexion.MySqlCommande;
                lacommande.CommandText = sRequeteFinal;
                foreach (MySqlParameter parametre in lstParametres) lacommande.Parameters.Add(parametre);
                lacommande.Connection.Open();
                // Columns 1 to 5 and 7 are read with GetString and column 6 with GetInt16, cast to
                // Requisitions.Statut; the query's column types must match these reads.
                MySqlDataReader reader = lacommande.ExecuteReader();

                // A new list replaces the old one, so any in-memory sort from a header click is
                // discarded.
                lstVmReq = new List<VmRequisition>();

                while (reader.Read())
                {
                    lstVmReq.Add(new VmRequisition(Convert.ToString(reader.GetInt32(0)), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), (Requisitions.Statut)reader.GetInt16(6), reader.GetString(7)));
                }

                laConnexion.MySqlCommande.Connection.Close();
                laConnexion.MySqlCommande.Parameters.Clear();
            }

            AfficherLesRequisitions();
        }

        /// <summary>
        /// Filling the combo and then setting SelectedIndex to 0 fires
        /// cmbStatut_SelectedIndexChanged. That performs the first query unless a constructor
        /// prefill already did.
        /// </summary>
        private void frmRechercheRequisition_Load(object sender, EventArgs e)
        {
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(txtClient, txtDescription, txtFacture, txtFournisseur, txtNom, txtNumero, cmbStatut, txtRMA);

            if (Langue.IsAnglais()) cmbStatut.Items.AddRange(new object[] { "All", "Open", "In progress", "In transit", "Close" });
            else cmbStatut.Items.AddRange(new object[] { "Tous", "Ouvert", "En cours", "En transit", "Fermer" });
            cmbStatut.SelectedIndex = 0;

            // Return mode hides the supplier and RMA filters and columns, then closes the gaps by
            // placing each filter box 2 pixels after the previous one.
            if (estRetourClient)
            {
                ColRMA.Visible = false;
                txtRMA.Visible = false;
                colFournisseur.Visible = false;
                txtFournisseur.Visible = false;

                colNumero.HeaderText += " (R.M.A)";

                // With designer sizes, txtNumero at X 10 and width 74 puts txtClient at 86. txtNom
                // then goes to 211 and txtFacture to 460.
                txtClient.Location = new System.Drawing.Point(txtNumero.Location.X + txtNumero.Width + 2, 83);
                txtNom.Location = new System.Drawing.Point(txtClient.Location.X + txtClient.Width + 2, 83);
                txtFacture.Location = new System.Drawing.Point(txtNom.Location.X + txtNom.Width + 2, 83);
                txtDescription.Location = new System.Drawing.Point(txtFacture.Location.X + txtFacture.Width + 2, 83);
                // colDescription fills the remaining grid width, so its runtime width sizes the
                // description filter to match.
                txtDescription.Width = colDescription.Width;
                cmbStatut.Location = new System.Drawing.Point(txtDescription.Location.X + txtDescription.Width + 2, 83);
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            SelectionEtFermer();
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Down arrow moves focus to the grid so the user can move through results; the other
        /// filter boxes use identical handlers.
        /// </summary>
        private void txtNumero_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvRequisition.Focus();
            }
        }

        private void txtFournisseur_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvRequisition.Focus();
            }
        }

        private void txtClient_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvRequisition.Focus();
            }
        }

        private void txtNom_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvRequisition.Focus();
            }
        }

        private void txtFacture_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvRequisition.Focus();
            }
        }

        private void txtDescription_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvRequisition.Focus();
            }
        }

        /// <summary>
        /// Every Text assignment below fires its TextChanged handler, and the flag makes each
        /// resulting FiltrerLaListe return early. One query then runs at the end with all fields
        /// cleared. The checkbox for closed items is left as it is.
        /// </summary>
        private void qitmViderChamps_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            viderEcranEnCours = true;
            txtNom.Text = "";
            txtNumero.Text = "";
            txtFournisseur.Text = "";
            txtClient.Text = "";
            txtFacture.Text = "";
            txtDescription.Text = "";
            txtRMA.ResetText();
            // The combo handler is detached while the index returns to 0 (All), so this change
            // cannot start a query either.
            cmbStatut.SelectedIndexChanged -= cmbStatut_SelectedIndexChanged;
            cmbStatut.SelectedIndex = 0;
            cmbStatut.SelectedIndexChanged += cmbStatut_SelectedIndexChanged;
            viderEcranEnCours = false;
            FiltrerLaListe();
        }

        /// <summary>
        /// Each keystroke in a filter box reruns the full database query.
        /// </summary>
        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtFournisseur_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtClient_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtNom_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtFacture_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void dgvRequisition_DoubleClick(object sender, EventArgs e)
        {
            SelectionEtFermer();
        }

        private void dgvRequisition_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the grid selects the current row, like a double-click.
            if (e.KeyChar == (char)Keys.Return)
                SelectionEtFermer();
        }

        /// <summary>
        /// Virtual-mode callback for one cell. The row index maps directly into lstVmReq, and the
        /// column index follows the designer column order. Hidden columns keep their index, so the
        /// mapping holds in return mode too.
        /// </summary>
        private void dgvRequisition_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rejects indices outside the list, which can arise while rows are being cleared and
            // rebuilt.
            if (e.RowIndex > -1 && e.RowIndex < lstVmReq.Count)
            {
                VmRequisition req = lstVmReq[e.RowIndex];

                switch (e.ColumnIndex)
                {
                    case 0:
                        e.Value = req.Numero;
                        break;
                    case 1:
                        e.Value = req.Fournisseur;
                        break;
                    case 2:
                        e.Value = req.NoClient;
                        break;
                    case 3:
                        e.Value = req.NomClient;
                        break;
                    case 4:
                        e.Value = req.Reference;
                        break;
                    case 5:
                        e.Value = req.Description;
                        break;
                    case 6:
                        // Shows the status as text rather than its numeric code.
                        e.Value = req.StatutToString();
                        break;
                    case 7:
                        e.Value = req.RMA;
                        break;
                }
            }
        }

        private void frmRechercheRequisition_Shown(object sender, EventArgs e)
        {
            // Clears any row the grid selected by default on display, so nothing counts as chosen
            // until the user picks a row.
            dgvRequisition.ClearSelection();
        }

        /// <summary>
        /// Sorts the loaded list in memory without a new query. A first click on a column sorts
        /// ascending and a second click on it sorts descending. The other columns' sort arrows are
        /// cleared.
        /// </summary>
        private void dgvRequisition_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool ascendant = false;
                // Both None and Descending lead to ascending, so a newly clicked column always
                // starts ascending.
                if (dgvRequisition.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascendant = true;
                    dgvRequisition.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvRequisition.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn col in dgvRequisition.Columns)
                {
                    if (col.Index != e.ColumnIndex) { col.HeaderCell.SortGlyphDirection = SortOrder.None; }
                    else { continue; }
                }

                switch (e.ColumnIndex)
                {
                    case 0:
                        // Numbers are sorted as integers, so 9 comes before 10; the other columns
                        // compare as strings.
                        if (ascendant) { lstVmReq = lstVmReq.OrderBy(r => Convert.ToInt32(r.Numero)).ToList(); }
                        else { lstVmReq = lstVmReq.OrderByDescending(r => Convert.ToInt32(r.Numero)).ToList(); }
                        break;
                    case 1:
                        if (ascendant) { lstVmReq = lstVmReq.OrderBy(r => r.Fournisseur).ToList(); }
                        else { lstVmReq = lstVmReq.OrderByDescending(r => r.Fournisseur).ToList(); }
                        break;
                    case 2:
                        if (ascendant) { lstVmReq = lstVmReq.OrderBy(r => r.NoClient).ToList(); }
                        else { lstVmReq = lstVmReq.OrderByDescending(r => r.NoClient).ToList(); }
                        break;
                    case 3:
                        if (ascendant) { lstVmReq = lstVmReq.OrderBy(r => r.NomClient).ToList(); }
                        else { lstVmReq = lstVmReq.OrderByDescending(r => r.NomClient).ToList(); }
                        break;
                    case 4:
                        if (ascendant) { lstVmReq = lstVmReq.OrderBy(r => r.Reference).ToList(); }
                        else { lstVmReq = lstVmReq.OrderByDescending(r => r.Reference).ToList(); }
                        break;
                    case 5:
                        if (ascendant) { lstVmReq = lstVmReq.OrderBy(r => r.Description).ToList(); }
                        else { lstVmReq = lstVmReq.OrderByDescending(r => r.Description).ToList(); }
                        break;
                    case 6:
                        // Status sorts by its displayed text, not by its stored code.
                        if (ascendant) { lstVmReq = lstVmReq.OrderBy(r => r.StatutToString()).ToList(); }
                        else { lstVmReq = lstVmReq.OrderByDescending(r => r.StatutToString()).ToList(); }
                        break;
                    case 7:
                        if (ascendant) { lstVmReq = lstVmReq.OrderBy(r => r.RMA).ToList(); }
                        else { lstVmReq = lstVmReq.OrderByDescending(r => r.RMA).ToList(); }
                        break;
                }

                // Rebuilds the blank virtual rows so every cell is requested again in the new
                // order.
                dgvRequisition.Rows.Clear();

                if (lstVmReq.Count > 0) { dgvRequisition.Rows.Add(lstVmReq.Count); }

                dgvRequisition.ClearSelection();
            }
        }

        private void chkAffRequisitionFerme_CheckedChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void cmbStatut_SelectedIndexChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtRMA_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtRMA_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvRequisition.Focus();
            }
        }
    }
}
