/*
 * Shows a dialog where the current user picks which inventory-search columns to display, and
 * passes each choice on as soon as it is made. The constructor builds the controls, swaps in
 * English text when needed, then fills a checked list from the RechercheInventaire enum, setting
 * each box from a RapportColonne built for Auth.Usager.Id. The ItemCheck handler is attached only
 * after those initial states are set, so loading does not trigger updates. Each later toggle
 * builds a fresh RapportColonne, calls the Update method for that column, and briefly shows a
 * "saved" label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    public class frmRechercheInv3AfficherMasquerColonnes : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private Label label1;
        private CheckedListBox lstBoxColonnes;
        private Label lblEnregistrer;
        private IContainer components = null;

        /// <summary>
        /// The order matters: InitializeComponent must create the controls before ChargerTraduction
        /// sets their text and Chargement binds the list.
        /// </summary>
        public frmRechercheInv3AfficherMasquerColonnes()
        {
            InitializeComponent();

            ChargerTraduction();

            Chargement();
        }

        /// <summary>
        /// Only English gets new text; in any other case the French strings set in
        /// InitializeComponent stay as they are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {

                this.Text = "Show / Hide columns";

                qitmQuitter.Title = "Close";

                this.label1.Text = "Show / Hide Inventory Search Columns";

                this.lblEnregistrer.Text = "Saved";

            }
        }

        private void Chargement()
        {
            // Columns added without a type are string columns, so ID holds the enum's number as
            // text, for example "2".
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            // Sorting by the display text orders the list alphabetically in the current language
            // rather than by enum value.
            foreach (var v in ((RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire[])Enum.GetValues(typeof(RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire)))
                .AsEnumerable().OrderBy(r => RENSATIX.Entites.Usager.RapportColonne.RechercheInventaireToString(r)))
            {
                dt.Rows.Add((int)v, RENSATIX.Entites.Usager.RapportColonne.RechercheInventaireToString(v));
            }
            lstBoxColonnes.DataSource = dt;
            lstBoxColonnes.ValueMember = "ID";
            lstBoxColonnes.DisplayMember = "Description";

            // One instance supplies the saved state for every row in the loop below.
            var col = new RENSATIX.Entites.Usager.RapportColonne(Auth.Usager.Id);

            for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
            {
                // Each item is a DataRowView of the bound table; its ID text is parsed back, for
                // example "2" to 2, then cast to the enum.
                RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire id = (RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire)Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[i])["ID"]);

                // An enum value with no case here keeps its box unchecked.
                switch (id)
                {
                    case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.categorie:
                        lstBoxColonnes.SetItemChecked(i, col.RechercheInvCategorie);
                        break;
                    case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.collection:
                        lstBoxColonnes.SetItemChecked(i, col.RechercheInvCollection);
                        break;
                    case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.couleur:
                        lstBoxColonnes.SetItemChecked(i, col.RechercheInvCouleur);
                        break;
                    case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.dimension:
                        lstBoxColonnes.SetItemChecked(i, col.RechercheInvDimension);
                        break;
                    case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.emplacement:
                        lstBoxColonnes.SetItemChecked(i, col.RechercheInvEmplacement);
                        break;
                    case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.prix:
                        lstBoxColonnes.SetItemChecked(i, col.RechercheInvPrix);
                        break;
                    case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.style:
                        lstBoxColonnes.SetItemChecked(i, col.RechercheInvStyle);
                        break;
                    case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.um:
                        lstBoxColonnes.SetItemChecked(i, col.RechercheInvUM);
                        break;
                }
            }

            // Subscribing here, after the loop, keeps the SetItemChecked calls above from reaching
            // the handler and writing the loaded values back.
            lstBoxColonnes.ItemCheck += lstBoxColonnes_ItemCheck;

        }

        /// <summary>
        /// Close ends the dialog; any choices have already been passed on by the ItemCheck handler.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ItemCheck fires before the box changes, so the handler reads the new state from
        /// e.NewValue. Convert.ToBoolean turns Unchecked (0) into false and Checked (1) into true.
        /// </summary>
        private void lstBoxColonnes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // A new instance is built for each toggle rather than kept from Chargement.
            var col = new RENSATIX.Entites.Usager.RapportColonne(Auth.Usager.Id);

            RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire id = (RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire)Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[e.Index])["ID"]);

            switch (id)
            {
                case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.categorie:
                    col.UpdateRechercheInvCategorie(Convert.ToBoolean(e.NewValue));
                    break;
                case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.collection:
                    col.UpdateRechercheInvCollection(Convert.ToBoolean(e.NewValue));
                    break;
                case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.couleur:
                    col.UpdateRechercheInvCouleur(Convert.ToBoolean(e.NewValue));
                    break;
                case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.dimension:
                    col.UpdateRechercheInvDimension(Convert.ToBoolean(e.NewValue));
                    break;
                case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.emplacement:
                    col.UpdateRechercheInvEmplacement(Convert.ToBoolean(e.NewValue));
                    break;
                case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.prix:
                    col.UpdateRechercheInvPrix(Convert.ToBoolean(e.NewValue));
                    break;
                case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.style:
                    col.UpdateRechercheInvStyle(Convert.ToBoolean(e.NewValue));
                    break;
                case RENSATIX.Entites.Usager.RapportColonne.RechercheInventaire.um:
                    col.UpdateRechercheInvUM(Convert.ToBoolean(e.NewValue));
                    break;
            }

            // The label stays visible until the background timer below hides it.
            lblEnregistrer.Visible = true;

            // The wait runs off the UI thread so the form stays responsive. The hide is marshalled
            // back with BeginInvoke because a control may only be changed on the thread that
            // created it. The IsHandleCreated check skips the hide when the label has no window
            // handle, for example after the form has closed. Each toggle starts its own
            // three-second timer.
            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(3000);
                if (lblEnregistrer.IsHandleCreated)
                {
                    lblEnregistrer.BeginInvoke((MethodInvoker)delegate ()
                    {
                        lblEnregistrer.Visible = false;
                    });
                }
            });

        }

        /// <summary>
        /// Disposing the components container also releases qitmQuitter, which was created inside
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CheckOnClick lets a single click toggle a box and raise ItemCheck. lblEnregistrer starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheInv3AfficherMasquerColonnes));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lstBoxColonnes = new System.Windows.Forms.CheckedListBox();
            this.lblEnregistrer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(618, 28);
            this.qRibbonCaption1.TabIndex = 136;
            this.qRibbonCaption1.Text = "Afficher / Masquer les colonnes";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(84, 30);
            this.qToolBar1.TabIndex = 137;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(101, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(407, 15);
            this.label1.TabIndex = 138;
            this.label1.Text = "Afficher / Masquer les colonnes de la recherche de l\'inventaire";
            // 
            // lstBoxColonnes
            // 
            this.lstBoxColonnes.CheckOnClick = true;
            this.lstBoxColonnes.ColumnWidth = 200;
            this.lstBoxColonnes.FormattingEnabled = true;
            this.lstBoxColonnes.Location = new System.Drawing.Point(202, 139);
            this.lstBoxColonnes.MultiColumn = true;
            this.lstBoxColonnes.Name = "lstBoxColonnes";
            this.lstBoxColonnes.Size = new System.Drawing.Size(213, 212);
            this.lstBoxColonnes.TabIndex = 139;
            // 
            // lblEnregistrer
            // 
            this.lblEnregistrer.AutoSize = true;
            this.lblEnregistrer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistrer.Location = new System.Drawing.Point(199, 121);
            this.lblEnregistrer.Name = "lblEnregistrer";
            this.lblEnregistrer.Size = new System.Drawing.Size(73, 15);
            this.lblEnregistrer.TabIndex = 140;
            this.lblEnregistrer.Text = "Enregistré";
            this.lblEnregistrer.Visible = false;
            // 
            // frmRechercheInv3AfficherMasquerColonnes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 369);
            this.Controls.Add(this.lblEnregistrer);
            this.Controls.Add(this.lstBoxColonnes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmRechercheInv3AfficherMasquerColonnes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Afficher / Masquer les colonnes";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
