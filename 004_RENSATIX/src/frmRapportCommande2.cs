#region

using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.BO;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using ControlesRensatix;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

#endregion

namespace RENSATIX
{
    public partial class frmRapportCommande2 : QRibbonForm
    {
        private bool consultation;
#if false // déjà déclaré dans frmRapportCommande2.ProduitsBOEtMinimum.cs
        private List<VmBackorder> lstProduitBO;
        private List<QteMinimale> lstMin;
#endif
        private List<EnCommande> lstProduitEnCommande;
        public frmBonDeCommande FrmBonDeCommande;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qFermer;
        private QToolItem qImprimer;
        private CustomTabCtrl qTabControl1;
        private TabPageAdv qtabBackOrder;
        private TabPageAdv qtabMinMax;
        private TabPageAdv qtabEnCommande;
        private TabPageAdv qtabCommandesNonConfirmees;
        private ComboBox cmbSuccursale;
        private Label label1;
        private QButton btnGenererBO;
        private Label lblFournisseurBO;
        private Button btnRechercherFournBO;
        private Label label2;
        private TextBox txtFournisseurBO;
        private CustomDataGridView dgvProduitBO;
        private CheckBox chkAffModeReservation2;
        private CheckBox chkAffSansDateReq;
        private Label lblFournisseurMin;
        private Button btnRechercherFournMin;
        private Label label4;
        private TextBox txtFournisseurMin;
        private CustomDataGridView dgvProduitMin;
        private QButton btnGenererMin;
        private RadioButton rdQteDispo;
        private RadioButton rdQteEnMain;
        private CheckBox chkAffListeCompleteMin;
        private QButton btnGenererProduitEnCommande;
        private ComboBox cmbModeLivraison;
        private Label label3;
        private ComboBox cmbStatut;
        private Label label5;
        private Label lblDescriptionEnCommande;
        private GroupBox grpReception;
        private ChoixDate dtpReceptionAu;
        private Label lblAu;
        private ChoixDate dtpReceptionDu;
        private Label lblDu;
        private Button btnRechercherProduitEnComm;
        private TextBox txtProduitEnCommande;
        private Label lblProduit;
        private CustomDataGridView dgvProdEnComm;
        private DataGridViewTextBoxColumn ColNoCommande2;
        private DataGridViewTextBoxColumn ColCode;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColFournisseur2;
        private DataGridViewTextBoxColumn ColStatut;
        private DataGridViewTextBoxColumn ColRefFourn;
        private DataGridViewTextBoxColumn ColPrevueLe;
        private DataGridViewTextBoxColumn ColCommande;
        private DataGridViewTextBoxColumn ColRecue;
        private DataGridViewTextBoxColumn ColArecevoir;
        private DataGridViewTextBoxColumn ColDateCommande;
        private DataGridViewTextBoxColumn ColModeLiv;
        private Label lblFournEnCommande;
        private Button cmdRechercherFournEnCommande;
        private TextBox txtFournEnCommande;
        private Label lblFournisseurProduits;
        private QButton btnGenererCommandeNonConfirme;
        private CustomDataGridView dgvCommandeNonConfirme;
        private DataGridViewTextBoxColumn ColIdCommande;
        private DataGridViewTextBoxColumn ColNoCommande;
        private DataGridViewTextBoxColumn ColDateCommandeNC;
        private DataGridViewTextBoxColumn ColDateReceptionPrevue;
        private DataGridViewTextBoxColumn ColFournisseur;
        private DataGridViewTextBoxColumn ColUsager;
        private DataGridViewTextBoxColumn ColSuccALivrer;
        private DataGridViewTextBoxColumn ColCommentaire;
        private Button btnNCRechercherCommande;
        private Label lblNCFournisseur;
        private Button btnNCRechercherFournisseur;
        private TextBox txtNCFournisseur;
        private Label lblFournisseurCommandes;
        private TextBox txtNCNoCommande;
        private Label lblNoCommande;
        private QToolItem qitmCommander;
        private CheckBox chkAffProduitAvecMin;
        private DataGridViewTextBoxColumn ColProduitBO;
        private DataGridViewTextBoxColumn ColDescriptionBO;
        private DataGridViewTextBoxColumn ColDisponibleBO;
        private DataGridViewTextBoxColumn ColEnMainBO;
        private DataGridViewTextBoxColumn ColReserveBO;
        private DataGridViewTextBoxColumn ColEnCommBO;
        private DataGridViewTextBoxColumn ColFournisseurBO;
        private DataGridViewTextBoxColumn ColDateReqBO;
        private DataGridViewImageColumn ColBVConnexeBO;
        private DataGridViewTextBoxColumn ColACommandeBO;
        private DataGridViewCheckBoxColumn ColSelectionner;
        private DataGridViewTextBoxColumn ColProduitMin;
        private DataGridViewTextBoxColumn ColDescriptionMin;
        private DataGridViewTextBoxColumn ColMin;
        private DataGridViewTextBoxColumn ColMax;
        private DataGridViewTextBoxColumn ColEnMainMin;
        private DataGridViewTextBoxColumn ColResMin;
        private DataGridViewTextBoxColumn ColEnCommMin;
        private DataGridViewTextBoxColumn ColDispoMin;
        private DataGridViewTextBoxColumn ColFournisseurMin;
        private DataGridViewTextBoxColumn ColSuccursaleMin;
        private DataGridViewImageColumn ColBvConnexeMin;
        private DataGridViewTextBoxColumn ColACommMin;
        private DataGridViewCheckBoxColumn ColSelectionnerMin;
        private GroupBox groupBox1;
        private Label label7;
        private Label label6;
        private QToolItem qitmBlEmis;
        private CheckBox chkAffTousProduitSansReserve;
        private ImageList imgColumnHeader;
        private Label lblTotalCommande;
        private Label lblExclueTx;
        private IContainer components = null;


        public frmRapportCommande2(bool consultation, int idProduit)
        {
            InitializeComponent();
            ChargerTraduction();
            this.consultation = consultation;
            // The Enter handler is detached at construction, so it does not run when the form gets
            // focus.
            Enter -= frmRapportCommande2_Enter;
            Chargement(idProduit);
        }


        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Purchase orders reports";
                qitmCommander.Title = "Order";
                label1.Text = "Branch";
                groupBox1.Text = "Legend";
                label6.Text = "Sold quantity";
                label7.Text = "Reserved quantity";
                qtabEnCommande.Text = "Products on order";
                qtabCommandesNonConfirmees.Text = "Unconfirmed orders";

                label2.Text = "Supplier";
                chkAffSansDateReq.Text = "Show backorder without required date";
                chkAffModeReservation2.Text = "Show backorders reserving available qty (Res. mode #2)";
                chkAffProduitAvecMin.Text = "Show products with min / max";
                chkAffTousProduitSansReserve.Text = "show all products with the parameter \"Product without reserve\" checked";
                btnGenererBO.Text = "Generate";
                dgvProduitBO.Columns["ColProduitBO"].HeaderText = "Product";
                dgvProduitBO.Columns["ColDisponibleBO"].HeaderText = "Available";
                dgvProduitBO.Columns["ColEnMainBO"].HeaderText = "On hand";
                dgvProduitBO.Columns["ColReserveBO"].HeaderText = "Sold / Reserved";
                dgvProduitBO.Columns["ColEnCommBO"].HeaderText = "On order";
                dgvProduitBO.Columns["ColFournisseurBO"].HeaderText = "Supplier";
                dgvProduitBO.Columns["ColDateReqBO"].HeaderText = "Required date";
                dgvProduitBO.Columns["ColBVConnexeBO"].HeaderText = "P.A.";
                dgvProduitBO.Columns["ColACommandeBO"].HeaderText = "To order";

                label4.Text = "Supplier";
                chkAffListeCompleteMin.Text = "Show every products with a min / max";
                btnGenererMin.Text = "Generate";
                dgvProduitMin.Columns["ColProduitMin"].HeaderText = "Product";
                dgvProduitMin.Columns["ColEnMainMin"].HeaderText = "On hand";
                dgvProduitMin.Columns["ColResMin"].HeaderText = "Reserved";
                dgvProduitMin.Columns["ColEnCommMin"].HeaderText = "On order";
                dgvProduitMin.Columns["ColDispoMin"].HeaderText = "Available";
                dgvProduitMin.Columns["ColFournisseurMin"].HeaderText = "Supplier";
                dgvProduitMin.Columns["ColSuccursaleMin"].HeaderText = "Branch";
                dgvProduitMin.Columns["ColBvConnexeMin"].HeaderText = "P.A.";
                dgvProduitMin.Columns["ColACommMin"].HeaderText = "To order";

                lblFournisseurProduits.Text = "Supplier";
                lblProduit.Text = "Product";
                btnGenererProduitEnCommande.Text = "Generate";
                grpReception.Text = "Reception scheduled on";
                lblDu.Text = "From";
                lblAu.Text = "To";
                label5.Text = "Status";
                label3.Text = "Delivery method";
                dgvProdEnComm.Columns["ColNoCommande2"].HeaderText = "Number";
                dgvProdEnComm.Columns["ColCode"].HeaderText = "Product / Stock";
                dgvProdEnComm.Columns["ColFournisseur2"].HeaderText = "Supplier";
                dgvProdEnComm.Columns["ColStatut"].HeaderText = "Status";
                dgvProdEnComm.Columns["ColRefFourn"].HeaderText = "Ref. supplier";
                dgvProdEnComm.Columns["ColPrevueLe"].HeaderText = "Rec. scheduled on";
                dgvProdEnComm.Columns["ColCommande"].HeaderText = "Ordered";
                dgvProdEnComm.Columns["ColRecue"].HeaderText = "Received";
                dgvProdEnComm.Columns["ColArecevoir"].HeaderText = "To receive";
                dgvProdEnComm.Columns["ColDateCommande"].HeaderText = "Order date";
                dgvProdEnComm.Columns["ColModeLiv"].HeaderText = "Delivery method";

                lblFournisseurCommandes.Text = "Supplier";
                lblNoCommande.Text = "Order no.";
                btnGenererCommandeNonConfirme.Text = "Generate";
                dgvCommandeNonConfirme.Columns["ColDateCommandeNC"].HeaderText = "Order date";
                dgvCommandeNonConfirme.Columns["ColDateReceptionPrevue"].HeaderText = "Reception scheduled on";
                qitmBlEmis.Title = "Delivery slips issued, prepared and partially shipped";
                lblExclueTx.Text = "* Exclude taxes && Shipping costs";
            }
        }


        private void Chargement(int idProd)
        {
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(txtFournisseurBO,
                             txtFournisseurMin,
                             txtFournEnCommande,
                             txtProduitEnCommande,
                             dtpReceptionAu.txtDate,
                             dtpReceptionDu.txtDate,
                             txtNCFournisseur,
                             txtNCNoCommande);
            // GetRange makes a copy so that filtering and inserting the "All branches" entry never
            // alter the shared branch list held by Singleton.
            List<Succursale> lstSuc = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
            lstSuc = lstSuc.FindAll(s => s.statut);
            // The "All branches" entry is a blank Succursale inserted first; its numero is
            // whatever a new Succursale holds, and that value is what the reports receive as the
            // branch when it is selected.
            Succursale succTous = new Succursale();
            if (Langue.IsAnglais())
                succTous.nom = "All branches";
            else
                succTous.nom = "Toutes les succursales";
            lstSuc.Insert(0, succTous);
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.DataSource = lstSuc;
            // Setting Date and then clearing the text gives the pickers a valid value while
            // showing them empty; RemplirTblProdEnComm treats empty text as no date bound.
            dtpReceptionAu.Date = DateTime.Now;
            dtpReceptionDu.Date = DateTime.Now;
            dtpReceptionAu.txtDate.ResetText();
            dtpReceptionDu.txtDate.ResetText();
            cmbModeLivraison.ValueMember = "IdModeLivraison";
            if (Langue.IsAnglais())
                cmbModeLivraison.DisplayMember = "Anglais";
            else
                cmbModeLivraison.DisplayMember = "Francais";
            List<ModeLivraison> lstLiv = new List<ModeLivraison>();
            // Delivery mode 0 stands for "All" and is listed first, so SelectedValue always casts
            // to int even before a real mode is chosen.
            var mL = new ModeLivraison(0);
            mL.Francais = "Tous";
            mL.Anglais = "All";
            lstLiv.Add(mL);
            lstLiv.AddRange(Singleton.GetInstance.LstModeLivraison);
            cmbModeLivraison.DataSource = lstLiv;

            if (Langue.IsAnglais())
            {
                // The order of these items matters: SelectedIndex minus one is sent as the status
                // filter, so the four statuses after "All" must stay in this order in both
                // languages.
                cmbStatut.Items.Add("All");
                cmbStatut.Items.Add("Ordered");
                cmbStatut.Items.Add("Backorder");
                cmbStatut.Items.Add("Will advise");
                cmbStatut.Items.Add("Reserved at supplier's place");
            }
            else
            {
                cmbStatut.Items.Add("Tous");
                cmbStatut.Items.Add("Commandé");
                cmbStatut.Items.Add("Backorder");
                cmbStatut.Items.Add("Avisera");
                cmbStatut.Items.Add("Réservé chez le fournisseur");
            }

            cmbStatut.SelectedIndex = 0;
            if (consultation)
            {
                qTabControl1.SelectedTab = qtabEnCommande;
                qitmCommander.Visible = false;
            }

            // The min/max checkbox is shown only when the parameter NePasAffMinDansBO is set.
            if (!Singleton.GetInstance.Parametre.NePasAffMinDansBO)
                chkAffProduitAvecMin.Visible = false;
            // Jumping to a product forces the inclusive options on (products with min/max and
            // backorders without a required date) before generating, so the product is less likely
            // to be filtered out.
            if (idProd > 0)
            {
                this.Cursor = Cursors.AppStarting;
                chkAffProduitAvecMin.Checked = true;
                chkAffSansDateReq.Checked = true;
                // Called directly rather than through a click; the handler ignores its arguments,
                // so nulls are accepted.
                btnGenererBO_Click(null, null);
                bool produitTrouve = false;
                foreach (VmBackorder bo in lstProduitBO)
                {
                    if (bo.IdProduit == idProd)
                    {

                        // Row index equals list index because the virtual grid has one row per
                        // list entry in the same order.
                        dgvProduitBO.Rows[lstProduitBO.IndexOf(bo)].Cells[0].Selected = true;
                        dgvProduitBO.FirstDisplayedScrollingRowIndex = lstProduitBO.IndexOf(bo);
                        produitTrouve = true;
                        break;
                    }
                }

                // If the product is not in the generated backorder list, the user is told it is no
                // longer out of stock.
                if (!produitTrouve)
                {
                    string message;

                    if (Langue.IsAnglais())
                        message = "This product is no longer out of stock";
                    else
                        message = "Ce produit n'est plus en rupture de stock";
                    MessageBox.Show(message, "Attention");
                }
                this.Cursor = Cursors.Default;
            }
        }


        private void RemplirTblBO()
        {
            this.Cursor = Cursors.AppStarting;
            // The current row index is remembered before Rows.Clear so the same position can be
            // reselected after regenerating; it is reapplied only if the new list still has that
            // many rows.
            int indexSelect = -1;
            if (dgvProduitBO.CurrentCell != null)
                indexSelect = dgvProduitBO.CurrentCell.RowIndex;
            dgvProduitBO.Rows.Clear();
            lstProduitBO = Singleton.GetInstance.GetDatabase.GetRapportCommande
                .GetLstBackOrder(Convert.ToInt16(cmbSuccursale.SelectedValue), txtFournisseurBO.Text.Trim(),
                    chkAffProduitAvecMin.Checked, chkAffTousProduitSansReserve.Checked, null, null);
            // Rows with an unset required date (the DateTime default, year 1) are dropped unless
            // the user asked to see them; when "all products without reserve" is checked the date
            // filter is skipped entirely.
            if (!chkAffTousProduitSansReserve.Checked && !chkAffSansDateReq.Checked)
                lstProduitBO.RemoveAll(p => p.DateRequise.Date == new DateTime(1, 1, 1).Date);

                // This reservation-mode filter runs regardless of the date checkbox; only the line
                // above is governed by the if, despite the indentation. Unless mode #2 is shown,
                // only rows with IgnorerReserve set remain.
                if (!chkAffModeReservation2.Checked)
                    lstProduitBO.RemoveAll(p => !p.IgnorerReserve);

            // The grid is filled in virtual mode: only the row count is added here, and cell
            // values come from lstProduitBO through CellValueNeeded. Rows.Add with a count of zero
            // would throw, hence the guard.
            if (lstProduitBO.Count > 0)
                dgvProduitBO.Rows.Add(lstProduitBO.Count);
            if (indexSelect >= 0 && indexSelect < dgvProduitBO.RowCount)
            {
                dgvProduitBO.Rows[indexSelect].Cells[0].Selected = true;
                dgvProduitBO.FirstDisplayedScrollingRowIndex = indexSelect;
            }
            else
                dgvProduitBO.ClearSelection();
            this.Cursor = Cursors.Default;
        }


        private void RemplirTblMin()
        {
            this.Cursor = Cursors.AppStarting;
            int indexSelect = -1;
            if (dgvProduitMin.CurrentCell != null)
                indexSelect = dgvProduitMin.CurrentCell.RowIndex;
            dgvProduitMin.Rows.Clear();
            lstMin = Singleton.GetInstance.GetDatabase.GetRapportCommande
                .GetLstMinimum(Convert.ToInt32(cmbSuccursale.SelectedValue), txtFournisseurMin.Text.Trim(),
                    rdQteEnMain.Checked, null, null);
            // Without the full list, products above their minimum on the chosen basis (on hand or
            // available) are removed, then any product with nothing left to order. A product
            // exactly at its minimum stays.
            if (!chkAffListeCompleteMin.Checked)
            {
                if (rdQteEnMain.Checked)
                    lstMin.RemoveAll(q => q.EnMain > q.Minimum);
                else if (rdQteDispo.Checked)
                    lstMin.RemoveAll(q => q.Disponible > q.Minimum);
                // Applied after the minimum filter, so a product below its minimum but with
                // ACommander of zero is still hidden.
                lstMin.RemoveAll(q => q.ACommander == 0);
            }

            if (lstMin.Count > 0)
                dgvProduitMin.Rows.Add(lstMin.Count);
            if (indexSelect >= 0 && indexSelect < dgvProduitMin.RowCount)
            {
                dgvProduitMin.Rows[indexSelect].Cells[0].Selected = true;
                dgvProduitMin.FirstDisplayedScrollingRowIndex = indexSelect;
            }
            else
                dgvProduitMin.ClearSelection();
            this.Cursor = Cursors.Default;
        }


        private void RemplirTblProdEnComm()
        {
            this.Cursor = Cursors.AppStarting;
            int idFour = 0;
            DateTime dDebut = new DateTime(1, 1, 1);
            DateTime dFin = new DateTime(1, 1, 1);
            Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournEnCommande.Text.Trim());
            if (fourn != null)
                idFour = fourn.IdFournisseur;
            if (!string.IsNullOrWhiteSpace(dtpReceptionDu.txtDate.Text))
                dDebut = dtpReceptionDu.Date;
            if (!string.IsNullOrWhiteSpace(dtpReceptionAu.txtDate.Text))
                dFin = dtpReceptionAu.Date;
            // Status index is shifted by one because item 0 of cmbStatut is "All"; passing -1
            // therefore means no status filter. Dates left at year 1 mean the bound was left
            // blank, and supplier id 0 means no supplier filter.
            lstProduitEnCommande = Singleton.GetInstance.GetDatabase.GetRapportCommande
                .GetLstEnCommande(0, txtProduitEnCommande.Text.Trim(), idFour, dDebut, dFin, 
                    cmbStatut.SelectedIndex - 1, (int)cmbModeLivraison.SelectedValue, 
                    Convert.ToInt32(cmbSuccursale.SelectedValue), 0, true);
            dgvProdEnComm.Rows.Clear();
            // Count is read before the null test below, so that test never protects this line.
            if (lstProduitEnCommande.Count > 0) dgvProdEnComm.Rows.Add(lstProduitEnCommande.Count);
            if (lstProduitEnCommande != null)
            {
                // A copy of the list is handed to the background total so that regenerating, which
                // replaces lstProduitEnCommande, does not change the collection while it is being
                // summed.
                List<EnCommande> tmp = lstProduitEnCommande.GetRange(0, lstProduitEnCommande.Count);
                // The total runs off the UI thread; the returned value is discarded and the result
                // reaches the screen only through the label updates inside CalculerTotalCommande.
                Task.Run(() => CalculerTotalCommande(tmp));
            }

            dgvProdEnComm.ClearSelection();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sums ARecevoir × Cout per line, each product rounded to cents with halves away from zero
        /// before adding, e.g. 3 × 1.235 = 3.705 becomes 3.71. Called from a worker thread, so
        /// labels are touched only through BeginInvoke.
        /// </summary>
        private decimal CalculerTotalCommande(List<EnCommande> lst)
        {
            decimal total;
            total = 0;
            foreach (var c in lst)
            {
                total += Convert.ToDecimal(Math.Round(c.ARecevoir * c.Cout, 2, MidpointRounding.AwayFromZero));
            }

            // BeginInvoke marshals to the UI thread; it requires the label's handle to exist, so
            // the form must still be open when the task finishes.
            lblTotalCommande.BeginInvoke(new Action(() =>
            {
                if (Langue.IsAnglais())
                    lblTotalCommande.Text = $"Total orders : {total:C}";
                else
                    lblTotalCommande.Text = $"Total des commandes : {total:C}";
            }));
            lblExclueTx.BeginInvoke(new Action(() => { lblExclueTx.Visible = true; }));
            return total;
        }
        #region Evénements

        private void qFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void txtFournisseurBO_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFournisseurBO.Text))
            {
                lblFournisseurBO.ResetText();
            }
            else
            {
                Fournisseur frs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurBO.Text.Trim());
                if (frs != null)
                    lblFournisseurBO.Text = frs.Nom;
                else
                {
                    // An unknown supplier number highlights the box and keeps focus on it; the
                    // label keeps its previous text. The TextChanged handler restores the normal
                    // color as soon as the text is edited.
                    txtFournisseurBO.BackColor = Util.GetCouleurTextbox;
                    txtFournisseurBO.Focus();
                    txtFournisseurBO.SelectAll();
                }
            }
        }

        private void txtFournisseurBO_TextChanged(object sender, EventArgs e)
        {
            txtFournisseurBO.BackColor = SystemColors.Window;
        }

        private void btnRechercherFournBO_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frsRecherche = new frmRechercheFournisseur(false, false, false, false);
            frsRecherche.ShowDialog();
            if (frsRecherche.FournisseurSelectionne == null) return;
            txtFournisseurBO.Text = frsRecherche.FournisseurSelectionne.Numero;
            // Called with null arguments to refresh the supplier name label; the handler does not
            // use its arguments.
            txtFournisseurBO_Validating(null, null);
        }

        private void btnGenererBO_Click(object sender, EventArgs e)
        {
            RemplirTblBO();
        }

        private void dgvProduitBO_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Guards against the grid requesting a row that is outside the list, for example while
            // the list is being replaced.
            if (!(e.RowIndex > -1 && e.RowIndex < lstProduitBO.Count)) return;
            VmBackorder vmbo = lstProduitBO[e.RowIndex];

            switch (dgvProduitBO.Columns[e.ColumnIndex].Name)
            {
                case "ColProduitBO":
                    e.Value = vmbo.Produit;
                    break;
                case "ColDescriptionBO":
                    if (Langue.IsAnglais())
                        e.Value = vmbo.DescriptionAn;
                    else
                        e.Value = vmbo.DescriptionFr;
                    break;
                case "ColDisponibleBO":
                    e.Value = $"{Methodes.DecimalToString(vmbo.Disponible)} {vmbo.UM}";
                    break;
                case "ColEnMainBO":
                    e.Value = $"{Methodes.DecimalToString(vmbo.EnMain)} {vmbo.UM}";
                    break;
                case "ColReserveBO":
                    e.Value = $"{Methodes.DecimalToString(vmbo.Reserve)} {vmbo.UM}";
                    break;
                case "ColEnCommBO":
                    e.Value = $"{Methodes.DecimalToString(vmbo.EnCommande)} {vmbo.UM}";
                    break;
                case "ColFournisseurBO":
                    e.Value = vmbo.Fournisseur;
                    break;
                case "ColDateReqBO":
                    // A year-1 date means no required date, and the cell is left blank instead of
                    // showing it.
                    if (vmbo.DateRequise.Date != new DateTime(1, 1, 1).Date)
                        e.Value = vmbo.DateRequise.ToShortDateString();
                    break;
                case "ColACommandeBO":
                    e.Value = $"{Methodes.DecimalToString(vmbo.ACommander)} {vmbo.UM}";
                    break;
                case "ColSelectionner":
                    e.Value = vmbo.Selectionner;
                    break;
            }
        }

        private void dgvProduitBO_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and rows outside the list are ignored.
            if (!(e.RowIndex > -1 && e.RowIndex < lstProduitBO.Count)) return;

            if (dgvProduitBO.Columns[e.ColumnIndex].Name == "ColProduitBO")
            {
                frmFicheInventaire fi = null;
                // Users with adjustment permission open the inventory record in adjustment mode;
                // everyone else gets read-only consultation.
                if (Auth.Usager.Permissions.Ajustement)
                    fi = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true);
                else
                    fi = fi = new frmFicheInventaire(frmFicheInventaire.Mode.consultation, true);
                // The record opens on stock "0" together with the clicked product's code.
                fi.StockSelectionne = "0";
                fi.ProduitSelectionne = lstProduitBO[e.RowIndex].Produit;

                // The record opens as a sibling child of the same MDI parent, not as a child of
                // this form.
                fi.MdiParent = MdiParent;
                fi.Show();
            }
        }
        #endregion

    }
}
