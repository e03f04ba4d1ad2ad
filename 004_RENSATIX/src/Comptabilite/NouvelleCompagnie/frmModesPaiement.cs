/*
 * Loads a list of payment methods from a JSON file under the application's Scripts folder and lets
 * the user edit it on a form. The list is shown in a virtual-mode grid, sorted by name. Entries
 * are added or updated by the name typed in the text box, renamed in the grid, and deleted through
 * the grid's icon column. The field lstModesPaiementJson is the single store: the grid holds only
 * a row count that must equal the list's Count, and every cell reads its value from the list by
 * row index. This form writes no file; other code gets the edited list through GetLstModesPaiement
 * and checks it with Validation.
 */
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    public class frmModesPaiement : QRibbonForm
    {
        #region VARIABLES GLOBALES

        /// <summary>
        /// Liste des modes de paiement (json).
        /// </summary>
        private List<ModesPaiementJson> lstModesPaiementJson;
        /// <summary>
        /// Two-letter code of the installed UI culture. It is used only to choose French or English
        /// message text.
        /// </summary>
        private string lang;

        /// <summary>
        /// Shape of one JSON entry. Newtonsoft maps the JSON keys onto these property names. The
        /// type property holds the integer value of a ModePaiement.Type member.
        /// </summary>
        public class ModesPaiementJson
        {
            public int idmode_paiement { get; set; }
            public string nom { get; set; }
            public int type { get; set; }
            public bool actif { get; set; }
        }

        #endregion VARIABLES GLOBALES

        #region CONSTRUCTEURS

        public frmModesPaiement()
        {
            InitializeComponent();
            Chargement();
        }

        #endregion CONSTRUCTEURS

        #region METHODES

        /// <summary>
        /// Chargement de la fenêtre.
        /// </summary>
        private void Chargement()
        {
            //Vérifier l'entrée des champs obligatoire.
            EvenementControle evt = new EvenementControle(this);
            // Marks the name box and the type combo as required inputs for EvenementControle.
            evt.ActiverEntree(txtModePaiement, cmbTypeModePaiement);

            //Définition du langage.
            lang = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

            //Lecture du Json.
            string filePath = string.Format("{0}\\Scripts\\modes_paiement_{1}.json", AppDomain.CurrentDomain.BaseDirectory, "fr");
            using (StreamReader r = new StreamReader(filePath))
            {
                string json = r.ReadToEnd();
                // The list is sorted by name right after reading, so grid row i shows the i-th
                // name in alphabetical order. A missing file makes the StreamReader throw, and the
                // form is not built.
                lstModesPaiementJson = JsonConvert.DeserializeObject<List<ModesPaiementJson>>(json).OrderBy(d => d.nom).ToList();
            }

            //Remplir la liste des types de modes de paiements
            DataTable dtTypeModePaiement = new DataTable();
            dtTypeModePaiement.Columns.Add("ID", typeof(int));
            dtTypeModePaiement.Columns.Add("Description");
            // Every ModePaiement.Type value becomes one combo row: its integer value is the ID and
            // its display text is the Description. The rows are ordered by that text.
            foreach (ModePaiement.Type mp in Enum.GetValues(typeof(ModePaiement.Type)).Cast<ModePaiement.Type>().OrderBy(mp => ModePaiement.TypePaiementToString(mp)))
            {
                dtTypeModePaiement.Rows.Add((int)mp, ModePaiement.TypePaiementToString(mp));
            }
            cmbTypeModePaiement.DisplayMember = "Description";
            cmbTypeModePaiement.ValueMember = "ID";
            cmbTypeModePaiement.DataSource = dtTypeModePaiement;

            // Must run after the list is loaded, because RemplirTbl sizes the grid from it.
            RemplirTbl();
        }

        /// <summary>
        /// Remplir le datagrid avec les valeurs de la liste.
        /// </summary>
        private void RemplirTbl()
        {
            // In virtual mode, rows are only placeholders, and CellValueNeeded fills them from the
            // list. The guard matters because Rows.Add with a count of 0 throws.
            dgvModePaiement.Rows.Clear();
            if (lstModesPaiementJson.Count > 0)
                dgvModePaiement.Rows.Add(lstModesPaiementJson.Count);

            dgvModePaiement.ClearSelection();
        }

        /// <summary>
        /// Réinitialise les valeurs de la zone de saisie
        /// </summary>
        private void Reinitialiser()
        {
            txtModePaiement.ResetText();
            // Selects the first type again. This needs the combo to have at least one row, which
            // holds while the enum has values.
            cmbTypeModePaiement.SelectedIndex = 0;
        }

        /// <summary>
        /// Retourne le prochain ID de mode de paiement non utilisé
        /// </summary>
        private int GetNextID()
        {
            int nextID = 0;

            // The next ID is the highest existing ID plus one, so gaps left by deletions are not
            // reused. For example, IDs 3 and 7 give 8, and an empty list gives 1.
            if (lstModesPaiementJson != null && lstModesPaiementJson.Count > 0)
                nextID = lstModesPaiementJson.Max(c => c.idmode_paiement);

            nextID++;
            return nextID;
        }

        /// <summary>
        /// Retoune la liste des modes de paiements 
        /// </summary>
        public List<ModesPaiementJson> GetLstModesPaiement()
        {
            return lstModesPaiementJson;
        }

        /// <summary>
        /// Validation des champs obligatoires
        /// </summary>
        public bool Validation()
        {
            // Returns false and shows a message when the list is null or empty. The caption and
            // the text follow lang.
            string msg = "Modes de paiements";
            if (lang != "fr")
                msg = "Payment Methods";
            if (lstModesPaiementJson == null || lstModesPaiementJson.Count <= 0)
            {
                string err = "";
                if (lang == "fr")
                    err = "Vous devez avoir au moins un mode de paiement";
                else
                    err = "You must have at least one payment method";
                MessageBox.Show(err, msg);
                return false;
            }

            return true;
        }

        #endregion METHODES

        #region EVENEMENTS

        private void dgvModePaiement_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check keeps the lookup safe if the grid asks for a row the list no longer
            // has.
            if (e.RowIndex > -1 && e.RowIndex < lstModesPaiementJson.Count)
            {
                ModesPaiementJson a = lstModesPaiementJson[e.RowIndex];
                switch (dgvModePaiement.Columns[e.ColumnIndex].Name)
                {
                    case "ColNomModePaiement":
                        e.Value = a.nom;
                        break;
                    case "ColTypeModePaiement":
                        // The stored integer is cast back to the enum so the grid shows the same
                        // text as the combo.
                        e.Value = ModePaiement.TypePaiementToString((ModePaiement.Type)a.type);
                        break;
                }
            }
        }

        private void dgvModePaiement_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstModesPaiementJson.Count)
            {
                string reponse, colonneNom = dgvModePaiement.Columns[e.ColumnIndex].Name;
                switch (colonneNom)
                {
                    case "ColSupprimer":
                        if (lang == "fr")
                            reponse = "Désirez-vous supprimer ce mode de paiement?";
                        else
                            reponse = "Do you want to delete this payment method?";
                        // Clicking any cell in the delete column asks for confirmation. Answering
                        // No leaves both the list and the grid unchanged.
                        if (MessageBox.Show(reponse, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;
                        lstModesPaiementJson.RemoveAt(e.RowIndex);
                        // The item at the clicked index is removed from the list, but the last
                        // placeholder row is dropped from the grid. Rows carry no data, so only
                        // the count must shrink, and Refresh then re-reads every cell from the
                        // shifted list.
                        dgvModePaiement.Rows.RemoveAt(dgvModePaiement.RowCount - 1);
                        dgvModePaiement.Refresh();
                        break;
                }
            }
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            //Validation des champs
            if (string.IsNullOrWhiteSpace(txtModePaiement.Text))
            {
                // An empty or blank name only highlights the box and stops. TextChanged clears the
                // highlight.
                txtModePaiement.BackColor = Util.GetCouleurTextbox;
                return;
            }

            ModesPaiementJson mode = null;
            // The match on name ignores case, so "Cash" and "CASH" are the same entry. A match is
            // updated in place, and its ID and name keep their values.
            mode = lstModesPaiementJson.Find(m => m.nom.ToUpper() == txtModePaiement.Text.Trim().ToUpper());

            if (mode == null)
            {
                mode = new ModesPaiementJson();
                // A new entry gets a fresh ID and the trimmed name. It stays outside the list
                // until the check below adds it.
                mode.idmode_paiement = GetNextID();
                mode.nom = txtModePaiement.Text.Trim();
            }

            //Remplissage des champs
            mode.type = Convert.ToInt32(cmbTypeModePaiement.SelectedValue);

            //Si mode n'est pas dans la liste, il faut l'ajouter
            if (lstModesPaiementJson.Find(m => m.nom.ToUpper() == mode.nom.ToUpper()) == null)
            {
                lstModesPaiementJson.Add(mode);
                // The field now points to a new sorted list. A list fetched earlier from
                // GetLstModesPaiement will not show this addition.
                lstModesPaiementJson = lstModesPaiementJson.OrderBy(m => m.nom).ToList();
                RemplirTbl();
            }
            else
            {
                // An existing entry changed only its type, so a repaint is enough to show it.
                dgvModePaiement.Refresh();
            }

            //Finalement, reinitialiser la fenêtre
            Reinitialiser();
        }

        private void txtModePaiement_TextChanged(object sender, EventArgs e)
        {
            //Cache le message d'erreur
            txtModePaiement.BackColor = SystemColors.Window;
        }

        private void txtModePaiement_Validating(object sender, CancelEventArgs e)
        {
            // The code runs only after the user typed, and it clears Modified so that leaving the
            // box again does nothing. When the name matches an existing entry, the combo shows
            // that entry's type, so saving without touching the combo keeps it.
            if (!txtModePaiement.Modified)
                return;

            txtModePaiement.Modified = false;
            if (string.IsNullOrWhiteSpace(txtModePaiement.Text.Trim()))
                return;

            ModesPaiementJson modeEntrepot = lstModesPaiementJson.Find(m => m.nom.ToUpper() == txtModePaiement.Text.Trim().ToUpper());
            if (modeEntrepot != null)
            {
                cmbTypeModePaiement.SelectedValue = modeEntrepot.type;
            }
        }

        private void dgvModePaiement_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstModesPaiementJson.Count)
            {
                string value = Convert.ToString(e.Value), colonneNom = dgvModePaiement.Columns[e.ColumnIndex].Name;

                switch (colonneNom)
                {
                    case "ColNomModePaiement":
                        // A blank edited name is ignored, and the entry keeps its old name. A
                        // rename does not sort the list again; the order changes only when the
                        // next new entry is added.
                        if (string.IsNullOrWhiteSpace(value)) return;
                        lstModesPaiementJson[e.RowIndex].nom = value;
                        break;
                }
            }
        }
        #endregion EVENEMENTS

        #region Code généré par le Concepteur Windows Form

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbTypeModePaiement;
        private System.Windows.Forms.TextBox txtModePaiement;
        private CustomCtrl.CustomDataGridView dgvModePaiement;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label40;
        private QToolBar qToolBar2;
        private QToolItem qitmReinitialiser;
        private QToolItem qitmEnregistrer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNomModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeModePaiement;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne pas modifier
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModesPaiement));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbTypeModePaiement = new System.Windows.Forms.ComboBox();
            this.txtModePaiement = new System.Windows.Forms.TextBox();
            this.qToolBar2 = new QToolBar();
            this.qitmReinitialiser = new QToolItem(this.components);
            this.qitmEnregistrer = new QToolItem(this.components);
            this.dgvModePaiement = new CustomCtrl.CustomDataGridView();
            this.ColNomModePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeModePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModePaiement)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Modes de paiement";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(46, 92);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(33, 15);
            this.label45.TabIndex = 300;
            this.label45.Text = "Type";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(46, 63);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(34, 15);
            this.label44.TabIndex = 299;
            this.label44.Text = "Nom";
            // 
            // label40
            // 
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label40.Location = new System.Drawing.Point(31, 64);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(20, 17);
            this.label40.TabIndex = 298;
            this.label40.Text = "*";
            // 
            // cmbTypeModePaiement
            // 
            this.cmbTypeModePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeModePaiement.FormattingEnabled = true;
            this.cmbTypeModePaiement.Location = new System.Drawing.Point(86, 89);
            this.cmbTypeModePaiement.Name = "cmbTypeModePaiement";
            this.cmbTypeModePaiement.Size = new System.Drawing.Size(300, 23);
            this.cmbTypeModePaiement.TabIndex = 296;
            // 
            // txtModePaiement
            // 
            this.txtModePaiement.Location = new System.Drawing.Point(86, 62);
            this.txtModePaiement.MaxLength = 245;
            this.txtModePaiement.Name = "txtModePaiement";
            this.txtModePaiement.Size = new System.Drawing.Size(300, 21);
            this.txtModePaiement.TabIndex = 295;
            this.txtModePaiement.TextChanged += new System.EventHandler(this.txtModePaiement_TextChanged);
            this.txtModePaiement.Validating += new System.ComponentModel.CancelEventHandler(this.txtModePaiement_Validating);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(194, 13);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(192, 30);
            this.qToolBar2.TabIndex = 302;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new QMenuItem[] {
            this.qitmReinitialiser,
            this.qitmEnregistrer});
            // 
            // qitmReinitialiser
            // 
            this.qitmReinitialiser.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmReinitialiser.Icon")));
            this.qitmReinitialiser.Title = "Réinitialiser";
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // dgvModePaiement
            // 
            this.dgvModePaiement.AllowUserToAddRows = false;
            this.dgvModePaiement.AllowUserToDeleteRows = false;
            this.dgvModePaiement.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvModePaiement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvModePaiement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvModePaiement.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModePaiement.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvModePaiement.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiement.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvModePaiement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModePaiement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNomModePaiement,
            this.ColTypeModePaiement,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiement.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvModePaiement.EnableHeadersVisualStyles = false;
            this.dgvModePaiement.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiement.Location = new System.Drawing.Point(49, 133);
            this.dgvModePaiement.MultiSelect = false;
            this.dgvModePaiement.Name = "dgvModePaiement";
            this.dgvModePaiement.RowHeadersVisible = false;
            this.dgvModePaiement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvModePaiement.Size = new System.Drawing.Size(337, 257);
            this.dgvModePaiement.TabIndex = 301;
            this.dgvModePaiement.TabStop = false;
            this.dgvModePaiement.VirtualMode = true;
            this.dgvModePaiement.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvModePaiement_CellClick);
            this.dgvModePaiement.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvModePaiement_CellValueNeeded);
            this.dgvModePaiement.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvModePaiement_CellValuePushed);
            // 
            // ColNomModePaiement
            // 
            this.ColNomModePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNomModePaiement.HeaderText = "Mode de paiement";
            this.ColNomModePaiement.Name = "ColNomModePaiement";
            // 
            // ColTypeModePaiement
            // 
            this.ColTypeModePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTypeModePaiement.HeaderText = "Type";
            this.ColTypeModePaiement.Name = "ColTypeModePaiement";
            this.ColTypeModePaiement.ReadOnly = true;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // frmModesPaiement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 519);
            this.ColorScheme.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.ControlBox = false;
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.dgvModePaiement);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.cmbTypeModePaiement);
            this.Controls.Add(this.txtModePaiement);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmModesPaiement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Méthode de paiement";
            ((System.ComponentModel.ISupportInitialize)(this.dgvModePaiement)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
