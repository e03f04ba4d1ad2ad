/*
 * Lists the sales lines tied to one stock item in a grid that runs in virtual mode: the grid holds
 * no data and asks for each cell through CellValueNeeded, which reads lstDtlTransac by row index.
 * The constructor stores the stock id and the optional required-date bounds, fills the branch list
 * and the checkbox while their handlers are detached, and then calls RemplirTbl. RemplirTbl
 * queries the lines, filters them, sets the row count and starts a background task that works out
 * each line's status text. That task writes into the shared list under the token lock and asks the
 * grid to repaint. Header clicks re-sort the list, and changes to the branch or the checkboxes
 * reload it.
 */
using RENSATIX.BO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace RENSATIX
{
    public partial class frmLstBVConnexeBO : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Backing list for the virtual grid: row i shows element i. RemplirTbl and header sorting
        /// replace it, and the status task writes into its elements.
        /// </summary>
        private List<BV> lstDtlTransac;
        private int idStck;
        /// <summary>
        /// Lock object shared by the status task, which writes, and CellValueNeeded, which reads,
        /// so both touch the list one at a time.
        /// </summary>
        private Object token;
        /// <summary>
        /// Optional bounds on the required date; null leaves that side open. If either one is set,
        /// Chargement shows the date panel.
        /// </summary>
        private DateTime? dateRequiseDu;
        private DateTime? dateRequiseAu;

        /// <summary>
        /// Order matters: the controls must exist before translation, the fields must be set before
        /// Chargement reads them, and RemplirTbl needs the combo and checkbox states that
        /// Chargement sets.
        /// </summary>
        public frmLstBVConnexeBO(int idStck, int idSucc, bool affDateReq, DateTime? dateRequiseDu, DateTime? dateRequiseAu)
        {
            InitializeComponent();
            ChargerTraduction();

            this.idStck = idStck;
            this.token = new object();
            this.dateRequiseDu = dateRequiseDu;
            this.dateRequiseAu = dateRequiseAu;

            Chargement(idSucc, affDateReq);
            RemplirTbl();
        }

        #region Méthodes
        /// <summary>
        /// Overwrites the designer texts only when the language is English; otherwise the French
        /// designer texts stay. Columns are found by name, so renaming a column in the designer
        /// breaks these lookups.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Purchase agreement";
                chkAffSansDateReq.Text = "Show backorder without required date";
                label1.Text = "Branch";
                dgvDtlTransac.Columns["ColReference"].HeaderText = "Reference";
                dgvDtlTransac.Columns["ColClient"].HeaderText = "Customer";
                dgvDtlTransac.Columns["ColVendeur"].HeaderText = "Salesperson";
                dgvDtlTransac.Columns["ColDateRequise"].HeaderText = "Required date";
                dgvDtlTransac.Columns["ColLigne"].HeaderText = "Line";
                dgvDtlTransac.Columns["ColQteVendue"].HeaderText = "Sold qty";
                dgvDtlTransac.Columns["ColQteRequise"].HeaderText = " Required qty";
                dgvDtlTransac.Columns["ColStatut"].HeaderText = "Status";
                dgvDtlTransac.Columns["ColSuccursale"].HeaderText = "Branch";
                dgvDtlTransac.Columns["ColHoraire"].HeaderText = "Schedule";
                label2.Text = "Required date";
                chkIgnorerDateRequise.Text = "Ignore required dates (show all)";
                label3.Text = "From";
                label4.Text = "To";
            }
        }

        private void Chargement(int idSucc, bool affDateReq)
        {
            // Detached so that setting DataSource, SelectedValue and Checked below does not fire
            // RemplirTbl before the constructor's own call. They are reattached once setup ends.
            cmbSuccursale.SelectedIndexChanged -= cmbSuccursale_SelectedIndexChanged;
            chkAffSansDateReq.CheckedChanged -= chkAffSansDateReq_CheckedChanged;

            // GetRange and FindAll build new lists, so inserting the placeholder at index 0 does
            // not change the shared branch list.
            List<Entites.Succursale> lstSucc = Entites.Singleton.GetInstance.LstSuccursales.GetRange(0, Entites.Singleton.GetInstance.LstSuccursales.Count);
            lstSucc = lstSucc.FindAll(s => s.statut == true);
            // The placeholder is a default Succursale with only a name set. When it is selected,
            // RemplirTbl passes its numero to the queries.
            Entites.Succursale f = new Entites.Succursale();
            if (Langue.IsAnglais()) f.nom = "All branches"; else f.nom = "Toutes les succursales";
            lstSucc.Insert(0, f);

            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.DataSource = lstSucc;
            cmbSuccursale.SelectedValue = idSucc;

            chkAffSansDateReq.Checked = affDateReq;

            if (dateRequiseDu != null) lblDateRequiseDu.Text = dateRequiseDu.Value.ToLongDateString();
            if (dateRequiseAu != null) lblDateRequiseAu.Text = dateRequiseAu.Value.ToLongDateString();
            // With any bound given, the undated-line option is forced on and hidden, so only the
            // date panel decides what is filtered.
            if (dateRequiseDu != null || dateRequiseAu != null)
            {
                pnlDateRequise.Visible = true;
                chkAffSansDateReq.Checked = true;
                chkAffSansDateReq.Visible = false;
            }

            cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;
            chkAffSansDateReq.CheckedChanged += chkAffSansDateReq_CheckedChanged;

            // Used only for the heading label; the description language follows Langue.
            Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(idStck);
            if (Langue.IsAnglais()) lblDescriptionProduit.Text = prod.descriptionAn; else lblDescriptionProduit.Text = prod.descriptionFr;
        }

        /// <summary>
        /// Reloads the list from the database, applies the filters, sizes the virtual grid and
        /// starts the status computation. It runs on every filter change.
        /// </summary>
        private void RemplirTbl()
        {
            this.Cursor = Cursors.AppStarting;

            // Clears the old rows so no row index points past the new list while it is rebuilt.
            dgvDtlTransac.Rows.Clear();

            Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(this.idStck);
            Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            // Categories in genereStock reservation mode are queried by product id; all others by
            // this stock id. Both queries use the selected branch number.
            if (cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock) this.lstDtlTransac = Entites.Singleton.GetInstance.GetDatabase.GetRapportCommande.GetLstDtlTransacParProduit(prod.id, Convert.ToInt32(cmbSuccursale.SelectedValue));
            else this.lstDtlTransac = Entites.Singleton.GetInstance.GetDatabase.GetRapportCommande.GetLstDtlTransacParStock(this.idStck, Convert.ToInt32(cmbSuccursale.SelectedValue));

            // Caché la ligne si demandé
            if (!chkAffSansDateReq.Checked) this.lstDtlTransac.RemoveAll(d => d.DateRequise.Date == new DateTime(1, 1, 1).Date);

            // Filtrer en fonction des dates si elles sont précisées
            if (!chkIgnorerDateRequise.Checked && (dateRequiseDu != null || dateRequiseAu != null))
            {
                // The bounds are inclusive and compared by calendar day. A line due on the same
                // day as the Au bound stays; one due a day later is removed. Undated lines carry
                // DateTime.MinValue, so a Du bound removes them, while an Au bound alone keeps
                // them.
                if (dateRequiseDu != null && dateRequiseAu != null) lstDtlTransac.RemoveAll(d => d.DateRequise.Date < dateRequiseDu.Value.Date || d.DateRequise.Date > dateRequiseAu.Value.Date);
                else if (dateRequiseDu != null) lstDtlTransac.RemoveAll(d => d.DateRequise.Date < dateRequiseDu.Value.Date);
                else if (dateRequiseAu != null) lstDtlTransac.RemoveAll(d => d.DateRequise.Date > dateRequiseAu.Value.Date);
            }

            // DataGridViewRowCollection.Add(int) rejects a count below one, so an empty list adds
            // no rows.
            if (lstDtlTransac.Count > 0)
            {
                dgvDtlTransac.Rows.Add(lstDtlTransac.Count);
            }
            dgvDtlTransac.ClearSelection();

            // The task gets a copy of the list, so it can iterate while header sorting swaps
            // lstDtlTransac for a new list.
            Task.Run(() => thAfficherStatut(lstDtlTransac.GetRange(0, lstDtlTransac.Count)));

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Calcul les statut des transactions de manière multithread
        /// </summary>
        /// <param name="BVs"></param>
        private void thAfficherStatut(List<BV> BVs)
        {
            // One connection is opened for the whole loop and shared by every detail lookup and
            // status computation.
            using (Connexion conn = new Connexion(true))
            {
                conn.MySqlCommande.Connection.Open();

                foreach (BV bv in BVs)
                {
                    Entites.Transaction.Detail dtl = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(conn.MySqlCommande, bv.IdLigneTransaction);
                    List<Entites.Transaction.Detail.Statut > statuts = dtl.DeterminerStatut(conn.MySqlCommande);

                    // The statuses are joined with ", ". For example, statuses A and B give "A,
                    // B", and no status gives an empty string.
                    string affStatut = string.Empty;
                    bool first = true;
                    foreach (Entites.Transaction.Detail.Statut s in statuts)
                    {
                        if (first)
                        {
                            affStatut = Entites.Transaction.Detail.StatutToString(s);
                            first = false;
                        }
                        else affStatut += $", {Entites.Transaction.Detail.StatutToString(s)}";
                    }

                    // Writes into whatever list the field holds now, found through IndexOf, so a
                    // sort done after the task started still receives the text.
                    lock (token)
                    {
                        lstDtlTransac[lstDtlTransac.IndexOf(bv)].Statut = affStatut;
                    }

                    // Skipped when the form has no window handle. BeginInvoke queues the refresh
                    // on the UI thread without blocking this worker. Refresh makes the grid
                    // request visible cells again through CellValueNeeded, which then reads the
                    // new status.
                    if (this.IsHandleCreated)
                    {
                        dgvDtlTransac.BeginInvoke(new MethodInvoker(() =>
                        {
                            dgvDtlTransac.Refresh();
                        })); 
                    }
                }

                // The connection is closed only after every line has been processed.
                conn.MySqlCommande.Connection.Close();
            }
        }

        #endregion

        #region Événements

        private void qFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears the selection again once the form is displayed, so no row appears selected at
        /// first.
        /// </summary>
        private void frmLstBVConnexeBO_Shown(object sender, EventArgs e)
        {
            dgvDtlTransac.ClearSelection();
        }

        /// <summary>
        /// The index is checked against the current list count because the list can shrink or be
        /// replaced between paints. ColHoraire has no case, so it shows the image set on the column
        /// in the designer.
        /// </summary>
        private void dgvDtlTransac_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDtlTransac.Count)
            {
                BV bv;
                lock (token)
                {
                    // The element is read under the token lock so the status task's writes and
                    // this read happen one at a time.
                    bv = lstDtlTransac[e.RowIndex];
                }

                switch (dgvDtlTransac.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference":
                        e.Value = bv.Ref;
                        break;
                    case "ColClient":
                        e.Value = bv.Client;
                        break;
                    case "ColVendeur":
                        e.Value = bv.Vendeur;
                        break;
                    case "ColDateRequise":
                        // A MinValue date means no required date, so the cell is left empty.
                        if (bv.DateRequise.Date != new DateTime(1, 1, 1).Date) e.Value = bv.DateRequise.ToShortDateString();
                        break;
                    case "ColLigne":
                        e.Value = bv.Ligne;
                        break;
                    case "ColQteVendue":
                        e.Value = $"{Methodes.DecimalToString(bv.QteVendue)} {bv.UM}";
                        break;
                    case "ColQteRequise":
                        // Outstanding quantity is sold minus shipped minus reserved. For example,
                        // 10 sold, 3 shipped and 2 reserved gives 5, followed by the unit.
                        e.Value = $"{Methodes.DecimalToString((bv.QteVendue - bv.QteExpedie) - bv.QteReserve)} {bv.UM}";
                        break;
                    case "ColStatut":
                        e.Value = bv.Statut;
                        break;
                    case "ColSuccursale":
                        e.Value = bv.Succursale;
                        break;
                }
            }
        }

        /// <summary>
        /// Each branch change queries the database again.
        /// </summary>
        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        private void chkAffSansDateReq_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        /// <summary>
        /// Only left clicks on sortable columns act; ColStatut is NotSortable, so its header does
        /// nothing. A column not already ascending sorts ascending, and one already ascending sorts
        /// descending.
        /// </summary>
        private void dgvDtlTransac_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvDtlTransac.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool SortOrder = false;
                if (dgvDtlTransac.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending) { SortOrder = true; dgvDtlTransac.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending; }
                else dgvDtlTransac.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;

                //Enlève les fléches de toutes les colonnes pour ne l'afficher seulement que pour celle qui vient d'être cliqué.
                foreach (DataGridViewColumn col in dgvDtlTransac.Columns)
                {
                    // Keeps the glyph on the clicked column and clears it on every other column.
                    if (col.Index == e.ColumnIndex) continue;
                    col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                }


                //Sort de la liste pour permettre que le virtualRow affiche bien.
                #region Sort
                switch (e.ColumnIndex)
                {
                    // The cases are keyed by column position in the AddRange order, so reordering
                    // the designer columns changes which field each header sorts. A position with
                    // no case, such as ColHoraire, leaves the order unchanged.
                    case 0:
                        if (SortOrder) lstDtlTransac = lstDtlTransac.OrderBy(r => r.Ref).ToList();
                        else lstDtlTransac = lstDtlTransac.OrderByDescending(r => r.Ref).ToList();
                        break;
                    case 1:
                        if (SortOrder) lstDtlTransac = lstDtlTransac.OrderBy(r => r.Client).ToList();
                        else lstDtlTransac = lstDtlTransac.OrderByDescending(r => r.Client).ToList();
                        break;
                    case 2:
                        if (SortOrder) lstDtlTransac = lstDtlTransac.OrderBy(r => r.Vendeur).ToList();
                        else lstDtlTransac = lstDtlTransac.OrderByDescending(r => r.Vendeur).ToList();
                        break;
                    case 3:
                        if (SortOrder) lstDtlTransac = lstDtlTransac.OrderBy(r => r.DateRequise).ToList();
                        else lstDtlTransac = lstDtlTransac.OrderByDescending(r => r.DateRequise).ToList();
                        break;
                    case 4:
                        if (SortOrder) lstDtlTransac = lstDtlTransac.OrderBy(r => r.Ligne).ToList();
                        else lstDtlTransac = lstDtlTransac.OrderByDescending(r => r.Ligne).ToList();
                        break;
                    case 5:
                        if (SortOrder) lstDtlTransac = lstDtlTransac.OrderBy(r => r.QteVendue).ToList();
                        else lstDtlTransac = lstDtlTransac.OrderByDescending(r => r.QteVendue).ToList();
                        break;
                    case 6:
                        if (SortOrder) lstDtlTransac = lstDtlTransac.OrderBy(r => r.QteExpedie).ToList();
                        else lstDtlTransac = lstDtlTransac.OrderByDescending(r => r.QteExpedie).ToList();
                        break;
                    case 7:
                        if (SortOrder) lstDtlTransac = lstDtlTransac.OrderBy(r => r.QteReserve).ToList();
                        else lstDtlTransac = lstDtlTransac.OrderByDescending(r => r.QteReserve).ToList();
                        break;
                    case 8:
                        if (SortOrder) lstDtlTransac = lstDtlTransac.OrderBy(r => r.Succursale).ToList();
                        else lstDtlTransac = lstDtlTransac.OrderByDescending(r => r.Succursale).ToList();
                        break;
                    default:
                        break;
                }
                #endregion

                //Reset le virtualRow
                dgvDtlTransac.Rows.Clear();
                // Resetting the row count makes the grid request every cell again from the
                // reordered list.
                if (lstDtlTransac.Count > 0)
                {
                    dgvDtlTransac.Rows.Add(lstDtlTransac.Count);
                }
                dgvDtlTransac.ClearSelection();
            }
        }

        private void chkIgnorerDateRequise_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        /// <summary>
        /// Clicking a reference opens that transaction in a modal form. Clicking the schedule
        /// column loads the transaction and its client, then opens the occurrence list for them.
        /// </summary>
        private void dgvDtlTransac_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDtlTransac.Count)
            {
                if (dgvDtlTransac.Columns[e.ColumnIndex].Name == "ColReference")
                {
                    frmTransaction2 frm = new frmTransaction2(lstDtlTransac[e.RowIndex].IdTransaction);
                    frm.ShowDialog();
                }
                else if (dgvDtlTransac.Columns[e.ColumnIndex].Name == "ColHoraire")
                {
                    // Récupérer la transaction
                    Entites.Transaction trans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lstDtlTransac[e.RowIndex].IdTransaction);

                    Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(trans.IdClient);
                    String affClient = client.Nom;
                    // Individual clients are shown as first and last name; all other client types
                    // show only Nom.
                    if (client.TypeDeClient == Comptabilite.Client.TypeClient.particulier) affClient = $"{client.Prenom} {client.Nom}";

                    frmLstOccurences frm = new frmLstOccurences(trans.Reference, affClient, frmLstOccurences.Provenance.transaction, trans.TypeTransaction, client.Numero, frmLstOccurences.TypeAffiche.aucun, false, 0);
                    frm.ShowDialog();
                }
            }
        }
        #endregion
    }
}
