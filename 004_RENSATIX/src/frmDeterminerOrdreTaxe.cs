/*
 * Lets the user choose a country and province for a tax group and set the display order of each
 * tax in that group, then saves both. The constructor builds the controls, switches labels to
 * English when needed, keeps the group and fills the grid with one row per tax: the hidden id in
 * column 0 and an initial order from 1 to n in column 4. Each edit of an order cell is forced to
 * an integer in 1..n, or reset to 1. Confirming commits any pending edit and saves the country and
 * province. It then refuses duplicate orders, or else saves each tax's order by id and closes.
 */
namespace RENSATIX
{
    using Qios.DevSuite.Components;
    using Qios.DevSuite.Components.Ribbon;
    using RENSATIX.Entites;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class frmDeterminerOrdreTaxe : QRibbonForm
    {
        /// <summary>
        /// Group being edited; its LstTaxes supplies the grid rows, and it receives the chosen
        /// IdProvince and Pays on confirm.
        /// </summary>
        private GroupTaxes grTaxes;
        private IContainer components = null;
        private CustomCtrl.CustomDataGridView dgvTaxe;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColIdgrTaxDtl;
        private DataGridViewTextBoxColumn ColOrdre;
        private DataGridViewTextBoxColumn ColTaxe;
        private DataGridViewTextBoxColumn ColTaxeRate;
        private ComboBox cmbPays;
        private ComboBox cmbProvince;
        /// <summary>
        /// Valid order values 1..n, where n is the number of taxes in the group; edits outside this
        /// set are reset to 1.
        /// </summary>
        private int[] ordrePossible;
        private QToolItem qitmConfirmer;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private Label lblDescription;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;

        /// <summary>
        /// Instancie et montre l'interface de sélection de l'ordre des taxes.
        /// </summary>
        /// <param name="grTaxes">Le groupe des taxes</param>
        public frmDeterminerOrdreTaxe(GroupTaxes grTaxes)
        {
            // Controls must exist before Traduction relabels them, and grTaxes must be set before
            // Chargement reads it.
            this.InitializeComponent();
            Traduction();
            this.grTaxes = grTaxes;
            this.Chargement();
        }

        /// <summary>
        /// Chargement du formulaire
        /// </summary>
        private void Chargement()
        {
            foreach (string s in Parametre.GetLstNomPays())
            {
                cmbPays.Items.Add(s);
            }

            lblDescription.Text = this.grTaxes.Abreviation + " | " + this.grTaxes.Description;
            // Setting the index raises SelectedIndexChanged, which fills the province list; this
            // needs at least one country name, since index 0 on an empty list throws.
            cmbPays.SelectedIndex = 0;      // Sélectionner Canada

            // Init. des ordres possibles
            ordrePossible = new int[grTaxes.LstTaxes.Count];
            // For a group of 3 taxes this gives {1, 2, 3}.
            for (int i = 1; i <= ordrePossible.Length; i++)
            {
                ordrePossible[i - 1] = i;
            }

            // Init. des ordres de taxes
            int ordre = 1;
            foreach (GroupTaxes.GroupeTaxeTaxe groupeTaxeTaxe in grTaxes.LstTaxes)
            {
                // Rows.Add returns the index of the new row, used to fill its cells.
                int index = dgvTaxe.Rows.Add();

                dgvTaxe.Rows[index].Cells[0].Value = groupeTaxeTaxe.IdGroupTaxesDetail;
                dgvTaxe.Rows[index].Cells[1].Value = groupeTaxeTaxe.Numero;
                // The rate is held as a fraction and shown scaled by 100 with a % suffix.
                dgvTaxe.Rows[index].Cells[2].Value = (groupeTaxeTaxe.TaxeRate * 100).ToString() + '%';
                dgvTaxe.Rows[index].Cells[3].Value = groupeTaxeTaxe.Description;
                // The starting order follows the order of LstTaxes.
                dgvTaxe.Rows[index].Cells[4].Value = ordre;

                ordre++;
            }

            // S'il a une seul taxe, la cellule de l'ordre est verrouillé
            if (dgvTaxe.RowCount == 1)
                dgvTaxe.Rows[0].Cells[4].ReadOnly = true;
        }

        /// <summary>
        /// Méthode chargeant la traduction anglaise.
        /// </summary>
        private void Traduction()
        {
            // Only English overrides the text; otherwise the French text set in
            // InitializeComponent stays.
            if (Langue.IsAnglais())
            {
                this.Text = "Tax group & Taxes";
                this.qitmConfirmer.Title = "Save";
                this.dgvTaxe.Columns[1].HeaderText = "Tax";
                this.dgvTaxe.Columns[2].HeaderText = "Tax rate";
                this.dgvTaxe.Columns[4].HeaderText = "Order";
                this.label3.Text = "Select a country and a province";
                this.label1.Text = "Country";
                this.label4.Text = "Determine tax order if needed";
            }
        }



        private void frmDeterminerOrdreTaxe_Shown(object sender, EventArgs e)
        {
            // Puts the focus on the order cell of the first row; this needs the group to have at
            // least one tax.
            dgvTaxe.Rows[0].Cells[4].Selected = true;
        }

        private void dgvTaxe_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 && e.ColumnIndex != 4)
                return;

            // La valeur du champ Ordre doit être un int
            int saisi = 1; // par Défaut
            try
            {
                // An edited cell holds the typed text; "abc" throws FormatException and resets the
                // cell to 1, and an empty cell gives 0, which the next branch resets to 1.
                saisi = Convert.ToInt32(dgvTaxe.Rows[e.RowIndex].Cells[4].Value);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                dgvTaxe.Rows[e.RowIndex].Cells[4].Value = 1; // Valeur par défaut
                return;
            }

            // Si le nombre est impossible à l'ordre des taxes, l'ordre est le défaut
            if (saisi <= 0) // 0 et -1 sont des nombres invalides
            {
                dgvTaxe.Rows[e.RowIndex].Cells[4].Value = 1; // Valeur par défaut
            }
            else if (!ordrePossible.Contains(saisi))
            {
                // L'ordre est impossible
                dgvTaxe.Rows[e.RowIndex].Cells[4].Value = 1; // Valeur par défaut
                return;
            }
            else
                dgvTaxe.Rows[e.RowIndex].Cells[4].Value = saisi; // On garde l'ordre saisi
        }


        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {

            // Ends a pending edit so that dgvTaxe_CellEndEdit normalizes the value before the
            // orders are read.
            if (dgvTaxe.IsCurrentCellDirty)
                dgvTaxe.EndEdit();

            #region Condition pour la validité des données

            // Pour s'assurer que l'utilisateur n'oubli pas de sél. le pays (c'est impossible d'oublier car le champ avoir par défaut: Canada)
            if (cmbPays.SelectedIndex <= -1)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You must select a country";
                else
                    message = "Vous devez sélectionner un pays";

                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }
            else
            {
                // Déterminer la province et le pays
                if (cmbProvince.SelectedIndex >= 0)
                    grTaxes.IdProvince = Province.GetIdParNom((string)(cmbProvince.SelectedItem));
                else
                    grTaxes.IdProvince = 0;
                // With no province selected, IdProvince was set to 0 just before.
                grTaxes.Pays = Parametre.GetPaysParNom((string)cmbPays.SelectedItem);
                // Called after both IdProvince and Pays are set. It runs before the order check,
                // so the country and province stay saved even when the order is then refused.
                grTaxes.UpdatePaysProvince();


                // Vérification de la validitées des ordres
                int[] ordres = new int[grTaxes.LstTaxes.Count];
                for (int i = 0; i < dgvTaxe.RowCount; i++)
                {
                    // Assumes each order cell holds an int, which holds because Chargement and
                    // dgvTaxe_CellEndEdit write ints.
                    ordres[i] = (int)dgvTaxe.Rows[i].Cells[4].Value;
                }

                // Orders {1, 1, 3} give a group for key 1 with count 2 and are refused. Because
                // each value is already limited to 1..n, n values with no duplicate are exactly a
                // permutation of 1..n.
                var output = ordres.GroupBy(v => v);
                // Cas de conflit : Il n'y a pas d'ordre unique
                foreach (var grp in output)
                {
                    if (grp.Count<int>() > 1)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "The order is incorrect";
                        else
                            message = "L'ordre est incorrect";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                }


            #endregion

                // Enregistrement de l'ordre des taxes et fermeture
                for (int i = 0; i < dgvTaxe.RowCount; i++)
                {
                    // Finds the tax by the hidden id in column 0, then stores and saves its new
                    // order.
                    GroupTaxes.GroupeTaxeTaxe temp = GroupTaxes.GroupeTaxeTaxe.GetTaxeParId((int)(dgvTaxe.Rows[i].Cells[0].Value));
                    temp.Ordre = (int)dgvTaxe.Rows[i].Cells[4].Value;
                    temp.UpdateOrdre();
                }

                // Closes only after every row's order has been saved.
                this.Close();
            }
        }


        private void cmbPays_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the old provinces so that switching country does not mix lists.
            cmbProvince.Items.Clear();

            // Index 0 is treated as Canada and 1 as the USA, which relies on the order of
            // Parametre.GetLstNomPays. Any other index leaves the province list empty, so
            // confirming stores IdProvince 0.
            if (cmbPays.SelectedIndex == 0)
            {
                foreach (Province province in Province.GetLstProvinceParPays(Province.Pays.canada))
                {
                    cmbProvince.Items.Add(province.Nom);
                }
            }
            else if (cmbPays.SelectedIndex == 1)
            {
                foreach (Province province in Province.GetLstProvinceParPays(Province.Pays.usa))
                {
                    cmbProvince.Items.Add(province.Nom);
                }
            }
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Disposes the components container, which owns qitmConfirmer because it was created with
        /// this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeterminerOrdreTaxe));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblDescription = new System.Windows.Forms.Label();
            this.dgvTaxe = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColIdgrTaxDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTaxe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTaxeRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOrdre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPays = new System.Windows.Forms.ComboBox();
            this.cmbProvince = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxe)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(624, 23);
            this.qRibbonCaption1.TabIndex = 34;
            this.qRibbonCaption1.Text = "Déterminer l\'ordre des taxes à l\'affichage";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 24);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(106, 30);
            this.qToolBar1.TabIndex = 35;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmConfirmer});
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.ItemName = "qQuitter";
            this.qitmConfirmer.Title = "Enregistrer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(112, 28);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(248, 24);
            this.lblDescription.TabIndex = 36;
            this.lblDescription.Text = "Taxe de vente harmonisé";
            // 
            // dgvTaxe
            // 
            this.dgvTaxe.AllowUserToAddRows = false;
            this.dgvTaxe.AllowUserToDeleteRows = false;
            this.dgvTaxe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTaxe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdgrTaxDtl,
            this.ColTaxe,
            this.ColTaxeRate,
            this.ColDescription,
            this.ColOrdre});
            this.dgvTaxe.Location = new System.Drawing.Point(12, 167);
            this.dgvTaxe.MultiSelect = false;
            this.dgvTaxe.Name = "dgvTaxe";
            this.dgvTaxe.RowHeadersVisible = false;
            this.dgvTaxe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTaxe.Size = new System.Drawing.Size(600, 150);
            this.dgvTaxe.TabIndex = 37;
            this.dgvTaxe.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTaxe_CellEndEdit);
            // 
            // ColIdgrTaxDtl
            // 
            this.ColIdgrTaxDtl.HeaderText = "IdGrTaxDtl";
            this.ColIdgrTaxDtl.Name = "ColIdgrTaxDtl";
            this.ColIdgrTaxDtl.ReadOnly = true;
            this.ColIdgrTaxDtl.Visible = false;
            // 
            // ColTaxe
            // 
            this.ColTaxe.HeaderText = "Taxe";
            this.ColTaxe.Name = "ColTaxe";
            this.ColTaxe.ReadOnly = true;
            this.ColTaxe.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColTaxe.Width = 80;
            // 
            // ColTaxeRate
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTaxeRate.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColTaxeRate.HeaderText = "Taux d\'imposition";
            this.ColTaxeRate.Name = "ColTaxeRate";
            this.ColTaxeRate.ReadOnly = true;
            this.ColTaxeRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColOrdre
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ColOrdre.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColOrdre.HeaderText = "Ordre";
            this.ColOrdre.Name = "ColOrdre";
            this.ColOrdre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColOrdre.Width = 60;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 15);
            this.label1.TabIndex = 38;
            this.label1.Text = "Pays";
            // 
            // cmbPays
            // 
            this.cmbPays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPays.FormattingEnabled = true;
            this.cmbPays.Location = new System.Drawing.Point(67, 90);
            this.cmbPays.Name = "cmbPays";
            this.cmbPays.Size = new System.Drawing.Size(200, 23);
            this.cmbPays.TabIndex = 39;
            this.cmbPays.SelectedIndexChanged += new System.EventHandler(this.cmbPays_SelectedIndexChanged);
            // 
            // cmbProvince
            // 
            this.cmbProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProvince.FormattingEnabled = true;
            this.cmbProvince.Location = new System.Drawing.Point(356, 90);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.Size = new System.Drawing.Size(200, 23);
            this.cmbProvince.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(296, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 15);
            this.label2.TabIndex = 40;
            this.label2.Text = "Province";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(279, 17);
            this.label3.TabIndex = 42;
            this.label3.Text = "Sélectionner un pays et une province";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(8, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(290, 17);
            this.label4.TabIndex = 43;
            this.label4.Text = "Déterminer l\'ordre des taxes au besoin";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.DarkRed;
            this.label5.Location = new System.Drawing.Point(6, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 17);
            this.label5.TabIndex = 44;
            this.label5.Text = "*";
            // 
            // frmDeterminerOrdreTaxe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 327);
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbProvince);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbPays);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvTaxe);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.label5);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmDeterminerOrdreTaxe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Groupe de taxes && Taxes";
            this.Shown += new System.EventHandler(this.frmDeterminerOrdreTaxe_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
