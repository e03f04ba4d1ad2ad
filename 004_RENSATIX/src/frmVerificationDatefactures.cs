/*
 * Lists the invoices awaiting transfer for one branch or for all branches, colours red the dates
 * that fall after the bound computed from the chosen month, and can move those invoices back to
 * that bound. The constructor stores the month and fills the branch list. The Load event then
 * builds the grid with chargerLaListe. Each button handler asks the user to confirm, then calls
 * executer or ramenerEnBV. Both of those end by rebuilding the grid. The grid and the update each
 * query the invoice list separately, using the current time and the branch chosen in the combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.SuiviTransaction;

namespace RENSATIX
{
    public class frmVerificationDatefactures : QRibbonForm

    {
        /// <summary>
        /// Zero-based month. The code adds 1 to it, so 0 gives January of the current year, and any
        /// value from 12 up makes the DateTime constructor throw.
        /// </summary>
        private int mois;

        private QRibbonCaption qcMenu;
        private CustomCtrl.CustomDataGridView dgvFacture;
        private QToolBar mnuExecuter;
        private QToolItem btnExecuter;
        private QToolBarHost qToolBarHost1;
        private QToolBar mnuQuitter;
        private QToolItem btnQuitter;
        private QToolBar mnuBV;
        private QToolItem btnBV;
        private ComboBox cmbSuccursale;
        private ToolTip toolTip1;
        private DataGridViewTextBoxColumn colNoFactVerication;
        private DataGridViewTextBoxColumn colRef;
        private DataGridViewTextBoxColumn colDateFacture;
        private DataGridViewTextBoxColumn colVendeur;
        private DataGridViewTextBoxColumn colTotal;
        private DataGridViewTextBoxColumn colSuccursale;
        private DataGridViewCheckBoxColumn colSelection;
        private DataGridViewTextBoxColumn colIdTransaction;
        private DataGridViewTextBoxColumn ColIdFacture;
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters. ChargerTraduction renames columns by name, so the grid must already
        /// exist. chargerSuccursale must choose the combo entry before Load runs chargerLaListe,
        /// which reads that entry.
        /// </summary>
        public frmVerificationDatefactures(int mois, int succursale)
        {
            InitializeComponent();
            ChargerTraduction();
            this.mois = mois;
            Formatgrille();
            chargerSuccursale(succursale);
        }
        private void ChargerTraduction()
        {

            if (Langue.IsAnglais() == true)
            {
                Text = "Verification of invoice dates";

                btnQuitter.Title ="Close";
                btnBV.Title ="Demote selected invoices";
                btnExecuter.Title ="Edit selected dates";
                

                dgvFacture.Columns["colNoFactVerication"].HeaderText = "Invoice";
                dgvFacture.Columns["colRef"].HeaderText = "Reference";
                dgvFacture.Columns["colDateFacture"].HeaderText = "Invoice date";
                dgvFacture.Columns["colVendeur"].HeaderText = "Salesperson";
                dgvFacture.Columns["colSuccursale"].HeaderText = "Branch";

            }

        }
        private void chargerLaListe()
        {
            dgvFacture.Rows.Clear();
            Color financed = Color.LightCoral;

            // For example, mois = 2 builds 1 March of this year, and the bound is the value
            // Methodes.dernierJourDuMois returns for that date.
            DateTime d = new DateTime(DateTime.Today.Year, mois + 1, 1);

            DateTime dernierJour = Methodes.dernierJourDuMois(d);

            int succ = 0;
            // Index 0 is the all-branches entry added first by chargerSuccursale, so it leaves
            // succ at 0.
            if (cmbSuccursale.SelectedIndex > 0)
                succ = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSuccursale.SelectedItem);

            // The query takes the current time, not the chosen month. The month only decides which
            // cells turn red.
            List<TransfertAcombaX> lstTrans = Singleton.GetInstance.GetDatabase.GetTransfertAcombaX.GetLstFacturesPourTransfert(System.DateTime.Now, succ);

            foreach (TransfertAcombaX facture in lstTrans)
            {

                DataGridViewRow r = new DataGridViewRow();



                r.CreateCells(dgvFacture);
                // Cell indexes follow the column order set in InitializeComponent. Cell 6 is the
                // selection checkbox and is left empty, and cells 7 and 8 are the hidden
                // transaction and invoice ids.
                r.Cells[0].Value = facture.NoFacture;
                r.Cells[1].Value = facture.Reference;
                r.Cells[2].Value = facture.DateFacture.ToShortDateString();
                r.Cells[3].Value = facture.NomVendeur;
                r.Cells[4].Value = facture.SousTotal.ToString("C");
                // If an invoice's branch number is not in LstSuccursales, Find returns null and
                // reading nom throws.
                Succursale s = Singleton.GetInstance.LstSuccursales.Find(x => x.numero == facture.IdSuccursale);
                r.Cells[5].Value = s.nom;
                r.Cells[7].Value = facture.IdTransaction;
                r.Cells[8].Value = facture.IdFacture;
                // Only the date cell is coloured, and its selection colour is set too so the red
                // still shows when the row is selected.
                if (dernierJour < facture.DateFacture)
                {
                    r.Cells[2].Style.BackColor = financed;
                    r.Cells[2].Style.SelectionBackColor = financed;
                }

                dgvFacture.Rows.Add(r);
            }

            dgvFacture.ClearSelection();
        }
        private void executer()
        {


            DateTime d = new DateTime(DateTime.Today.Year, mois + 1, 1);

            DateTime dernierJour = Methodes.dernierJourDuMois(d);

            int succ = 0;
            if (cmbSuccursale.SelectedIndex > 0)
                succ = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSuccursale.SelectedItem);

            List<TransfertAcombaX> lstTrans = Singleton.GetInstance.GetDatabase.GetTransfertAcombaX.GetLstFacturesPourTransfert(System.DateTime.Now, succ);

            // Only the date parts are compared. With a bound of 31 March, an invoice dated 3 April
            // is kept and one dated 31 March is not.
            List<TransfertAcombaX> lstVerif = lstTrans.FindAll(f => f.DateFacture.Date > dernierJour.Date);

            foreach (TransfertAcombaX t in lstVerif)
            {
                RENSATIX.Entites.Transaction.Facture fact = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(t.IdFacture);
                // If an invoice id is not found, that entry is skipped with no record and no
                // change.
                if (fact == null)
                {
                    continue;
                }
                // An audit header tagged changementDateFacture is inserted for each invoice before
                // its date is rewritten.
                Entete e = new Entete(DateTime.Now, fact.IdTransaction, Auth.Usager.Id, ActionPosee.changementDateFacture, t.IdSuccursale, false, null, null);
                e.Insert();
                fact.UpdateDate(dernierJour.Date);
            }
            // The grid is rebuilt so it shows the new dates without the red marks.
            chargerLaListe();
        }
        private void Formatgrille()
        {
            // Index 5 is colSuccursale, the branch name column.
            dgvFacture.Columns[5].ReadOnly = false;
        }

        private void ramenerEnBV()
        {
            // Commits a checkbox click that is still pending, so the Value read below matches what
            // the user sees.
            if (dgvFacture.IsCurrentCellDirty)
                dgvFacture.EndEdit();

            for (int i = 0; i < dgvFacture.RowCount; i = i + 1)
            {
                // A null value means the box was never touched; it is treated the same as
                // unchecked.
                if (dgvFacture.Rows[i].Cells[6].Value == null || (bool)dgvFacture.Rows[i].Cells[6].Value == false)
                {
                    continue;
                }
                // Cells 7 and 8 hold the ids that chargerLaListe wrote into the hidden columns.
                Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId((int)dgvFacture.Rows[i].Cells[7].Value, null, null, true);
                RENSATIX.Entites.Transaction.Facture fact = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId((int)dgvFacture.Rows[i].Cells[8].Value);
                if (trans == null || fact == null)
                {
                    continue;
                }
            }
            chargerLaListe();
        }

        /// <summary>
        /// Entry 0 is the localized all-branches string, followed by the branch names in the order
        /// the database returns them. The combo is disabled in the designer, so the branch passed
        /// in stays fixed.
        /// </summary>
        private void chargerSuccursale(int succ)
        {
            cmbSuccursale.Items.Add(Langue.GetChaine("ToutesSuccursales"));
            List<string> lstSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetListeNomSuccursale();
            foreach (string nom in lstSucc)
            {
                cmbSuccursale.Items.Add(nom);
            }

            if (succ > 0)
                cmbSuccursale.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(succ);
            else
                cmbSuccursale.SelectedIndex = 0;
        }

        private void frmVerificationDatefactures_Load(object sender, EventArgs e)
        {
            // The tooltip text is set only in French and is not changed by ChargerTraduction.
            toolTip1.SetToolTip(mnuExecuter, "Remets en bon de vente les lignes de factures sélectionnées.");
            chargerLaListe();
        }

        private void btnQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void btnExecuter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string msg = "";
            if (Langue.IsAnglais() == true)
                msg = "All invoices whose billing date comes after the selected month (the cells are red) will be dated to the last day of the current month. Would you like to continue?";
            else
                msg = "Toutes les factures dont la date de facturation vient après le mois sélectionné (les cellules sont rouge) seront datées au dernier jour du mois courant. Désirez-vous continuer?";

            // Only an explicit No stops the action; Yes goes on to executer.
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            executer();
        }

        private void btnBV_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string msg = "";
            if (Langue.IsAnglais() == true)
                msg = "All selected invoices will be canceled and returned as a purchase agreement. Would you like to continue?";
            else
                msg = "Toutes les factures sélectionnées seront annulées et ramenées en bon de vente. Désirez-vous continuer?";

            // On Yes, ramenerEnBV goes through the rows ticked in the checkbox column.
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            ramenerEnBV();
        }

        private void frmVerificationDatefactures_Shown(object sender, EventArgs e)
        {
            // Clears again the selection that chargerLaListe already cleared, so no row shows as
            // selected once the form is visible.
            dgvFacture.ClearSelection();
        }

        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The column order added here fixes the cell indexes that chargerLaListe and ramenerEnBV
        /// use. Changing the order would shift every index there.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVerificationDatefactures));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qcMenu = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dgvFacture = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.mnuExecuter = new Qios.DevSuite.Components.QToolBar();
            this.btnExecuter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBarHost1 = new Qios.DevSuite.Components.QToolBarHost();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.mnuBV = new Qios.DevSuite.Components.QToolBar();
            this.btnBV = new Qios.DevSuite.Components.QToolItem(this.components);
            this.mnuQuitter = new Qios.DevSuite.Components.QToolBar();
            this.btnQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.colNoFactVerication = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDateFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSelection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colIdTransaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIdFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qcMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFacture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).BeginInit();
            this.qToolBarHost1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qcMenu
            // 
            this.qcMenu.Configuration.IconConfiguration.Visible = ((Qios.DevSuite.Components.QTristateBool)((Qios.DevSuite.Components.QTristateBool.True | Qios.DevSuite.Components.QTristateBool.False)));
            this.qcMenu.Location = new System.Drawing.Point(0, 0);
            this.qcMenu.Name = "qcMenu";
            this.qcMenu.Size = new System.Drawing.Size(654, 23);
            this.qcMenu.TabIndex = 17;
            this.qcMenu.Text = "Vérification des dates de facture";
            // 
            // dgvFacture
            // 
            this.dgvFacture.AllowUserToAddRows = false;
            this.dgvFacture.AllowUserToDeleteRows = false;
            this.dgvFacture.AllowUserToResizeColumns = false;
            this.dgvFacture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFacture.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFacture.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNoFactVerication,
            this.colRef,
            this.colDateFacture,
            this.colVendeur,
            this.colTotal,
            this.colSuccursale,
            this.colSelection,
            this.colIdTransaction,
            this.ColIdFacture});
            this.dgvFacture.Location = new System.Drawing.Point(14, 66);
            this.dgvFacture.MultiSelect = false;
            this.dgvFacture.Name = "dgvFacture";
            this.dgvFacture.RowHeadersVisible = false;
            this.dgvFacture.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFacture.Size = new System.Drawing.Size(628, 616);
            this.dgvFacture.TabIndex = 277;
            // 
            // mnuExecuter
            // 
            this.mnuExecuter.Configuration.CanClose = false;
            this.mnuExecuter.Configuration.CanCustomize = false;
            this.mnuExecuter.Configuration.CanMove = false;
            this.mnuExecuter.Location = new System.Drawing.Point(278, 2);
            this.mnuExecuter.Name = "mnuExecuter";
            this.mnuExecuter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.mnuExecuter.RequestedPosition = 278;
            this.mnuExecuter.RowIndex = 0;
            this.mnuExecuter.Size = new System.Drawing.Size(143, 30);
            this.mnuExecuter.TabIndex = 8;
            this.mnuExecuter.ToolBarIndex = 2;
            this.mnuExecuter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.btnExecuter});
            // 
            // btnExecuter
            // 
            this.btnExecuter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExecuter.Icon")));
            this.btnExecuter.ItemName = "qQuitter";
            this.btnExecuter.Title = "Modifier les dates";
            this.btnExecuter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.btnExecuter_MenuItemActivated);
            // 
            // qToolBarHost1
            // 
            this.qToolBarHost1.Controls.Add(this.cmbSuccursale);
            this.qToolBarHost1.Controls.Add(this.mnuBV);
            this.qToolBarHost1.Controls.Add(this.mnuQuitter);
            this.qToolBarHost1.Controls.Add(this.mnuExecuter);
            this.qToolBarHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qToolBarHost1.Location = new System.Drawing.Point(0, 23);
            this.qToolBarHost1.Name = "qToolBarHost1";
            this.qToolBarHost1.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            this.qToolBarHost1.Size = new System.Drawing.Size(654, 34);
            this.qToolBarHost1.TabIndex = 278;
            this.qToolBarHost1.Text = "qToolBarHost1";
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.Enabled = false;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(445, 6);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(197, 23);
            this.cmbSuccursale.TabIndex = 303;
            this.cmbSuccursale.TabStop = false;
            // 
            // mnuBV
            // 
            this.mnuBV.Configuration.CanClose = false;
            this.mnuBV.Configuration.CanCustomize = false;
            this.mnuBV.Configuration.CanMove = false;
            this.mnuBV.Location = new System.Drawing.Point(88, 2);
            this.mnuBV.Name = "mnuBV";
            this.mnuBV.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.mnuBV.RequestedPosition = 88;
            this.mnuBV.RowIndex = 0;
            this.mnuBV.Size = new System.Drawing.Size(188, 30);
            this.mnuBV.TabIndex = 10;
            this.mnuBV.ToolBarIndex = 1;
            this.mnuBV.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.btnBV});
            // 
            // btnBV
            // 
            this.btnBV.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBV.Icon")));
            this.btnBV.ItemName = "qBV";
            this.btnBV.Title = "Remettre en bon de vente";
            this.btnBV.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.btnBV_MenuItemActivated);
            // 
            // mnuQuitter
            // 
            this.mnuQuitter.Configuration.CanClose = false;
            this.mnuQuitter.Configuration.CanCustomize = false;
            this.mnuQuitter.Configuration.CanMove = false;
            this.mnuQuitter.Location = new System.Drawing.Point(2, 2);
            this.mnuQuitter.Name = "mnuQuitter";
            this.mnuQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.mnuQuitter.RequestedPosition = 2;
            this.mnuQuitter.RowIndex = 0;
            this.mnuQuitter.Size = new System.Drawing.Size(84, 30);
            this.mnuQuitter.TabIndex = 9;
            this.mnuQuitter.ToolBarIndex = 0;
            this.mnuQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.btnQuitter});
            // 
            // btnQuitter
            // 
            this.btnQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnQuitter.Icon")));
            this.btnQuitter.ItemName = "qQuitter";
            this.btnQuitter.Title = "Quitter";
            this.btnQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.btnQuitter_MenuItemActivated);
            // 
            // colNoFactVerication
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colNoFactVerication.DefaultCellStyle = dataGridViewCellStyle4;
            this.colNoFactVerication.HeaderText = "Facture";
            this.colNoFactVerication.Name = "colNoFactVerication";
            this.colNoFactVerication.ReadOnly = true;
            this.colNoFactVerication.Width = 80;
            // 
            // colRef
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colRef.DefaultCellStyle = dataGridViewCellStyle5;
            this.colRef.HeaderText = "Référence";
            this.colRef.Name = "colRef";
            this.colRef.ReadOnly = true;
            this.colRef.Width = 80;
            // 
            // colDateFacture
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colDateFacture.DefaultCellStyle = dataGridViewCellStyle6;
            this.colDateFacture.HeaderText = "Date facture";
            this.colDateFacture.Name = "colDateFacture";
            this.colDateFacture.ReadOnly = true;
            // 
            // colVendeur
            // 
            this.colVendeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colVendeur.FillWeight = 0.5F;
            this.colVendeur.HeaderText = "Vendeur";
            this.colVendeur.Name = "colVendeur";
            this.colVendeur.ReadOnly = true;
            // 
            // colTotal
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTotal.DefaultCellStyle = dataGridViewCellStyle7;
            this.colTotal.HeaderText = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.ReadOnly = true;
            this.colTotal.Width = 80;
            // 
            // colSuccursale
            // 
            this.colSuccursale.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSuccursale.FillWeight = 0.5F;
            this.colSuccursale.HeaderText = "Succursale";
            this.colSuccursale.Name = "colSuccursale";
            // 
            // colSelection
            // 
            this.colSelection.HeaderText = "";
            this.colSelection.Name = "colSelection";
            this.colSelection.Width = 30;
            // 
            // colIdTransaction
            // 
            this.colIdTransaction.HeaderText = "idTransaction";
            this.colIdTransaction.Name = "colIdTransaction";
            this.colIdTransaction.Visible = false;
            // 
            // ColIdFacture
            // 
            this.ColIdFacture.HeaderText = "IdFacture";
            this.ColIdFacture.Name = "ColIdFacture";
            this.ColIdFacture.ReadOnly = true;
            this.ColIdFacture.Visible = false;
            // 
            // frmVerificationDatefactures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 694);
            this.ControlBox = false;
            this.Controls.Add(this.qToolBarHost1);
            this.Controls.Add(this.dgvFacture);
            this.Controls.Add(this.qcMenu);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmVerificationDatefactures";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Vérification des dates de facture";
            this.Load += new System.EventHandler(this.frmVerificationDatefactures_Load);
            this.Shown += new System.EventHandler(this.frmVerificationDatefactures_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qcMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFacture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).EndInit();
            this.qToolBarHost1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
