/*
 * Shows a fixed dialog where the user picks, from a given product list, the product used to charge
 * the purchase surcharge, and exposes the choice in IdProduitChoisi. The constructor builds the
 * controls, swaps in English text when needed, then fills the combo box and preselects the current
 * product. Confirm copies the selected item's Id and closes. Cancel sets the result to 0 and
 * closes, so callers should treat 0 as "no choice".
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENSATIX
{
    public class frmSelectionProduitSurcharge : QRibbonForm
    {
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmAnnuler;
        private QToolItem qitmConfirmer;
        private Label lblExplication;
        private Label lblChoix;
        private ComboBox cboProduitsurcharge;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts at 0 and is set only by the two toolbar handlers, so the caller reads it after
        /// the dialog closes.
        /// </summary>
        public int IdProduitChoisi { get; private set; }

        public frmSelectionProduitSurcharge(List<Produit> lstProduits, int idProduitActuel)
        {
            InitializeComponent();
            ChargerTraduction();
            // Runs after InitializeComponent because the combo box must exist before items are
            // added.
            Chargement(lstProduits, idProduitActuel);
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Purchase surcharge product";
                qRibbonCaption1.Text = "Purchase surcharge product";
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";
                lblChoix.Text = "Product code :";
                // Replaces the French explanation that InitializeComponent loads from the form's
                // resources.
                lblExplication.Text = "Please select the product code that will be used to charge the purchase surcharge to your customers during sales. Once this code is selected, you can configure the supplier surcharge in the “Purchase Surcharge” field. This value will be used to automatically calculate the purchase surcharge amount that will be added to your customers' transactions. You can also configure the surcharge by category in the table below to apply exceptions.";
                label1.Text = "In addition, you can set the effective date of the surcharge in the “Effective date of surcharge” column and field.";
            }
        }

        private void Chargement(List<Produit> lstProduits, int idProduitActuel)
        {
            cboProduitsurcharge.DisplayMember = "Affichage";
            cboProduitsurcharge.ValueMember = "Id";

            foreach (Produit p in lstProduits)
            {
                // Each entry is labelled "numero - description" in the active language; for
                // example, numero 120 with description "Fuel" shows "120 - Fuel".
                var description = Langue.IsAnglais() ? p.descriptionAn : p.descriptionFr;
                cboProduitsurcharge.Items.Add(new ProduitItem { Id = p.id, Affichage = p.numero + " - " + description });
            }

            // When a current product is given but is not in the list, nothing is selected, and
            // Confirm does nothing until the user picks an item.
            if (idProduitActuel > 0)
            {
                for (int i = 0; i < cboProduitsurcharge.Items.Count; i++)
                {
                    if (((ProduitItem)cboProduitsurcharge.Items[i]).Id == idProduitActuel)
                    {
                        cboProduitsurcharge.SelectedIndex = i;
                        break;
                    }
                }
            }
            else if (cboProduitsurcharge.Items.Count > 0)
                cboProduitsurcharge.SelectedIndex = 0;
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            IdProduitChoisi = 0;
            Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // An empty list or no selection leaves the dialog open with the result unchanged.
            if (cboProduitsurcharge.SelectedItem == null) return;
            IdProduitChoisi = ((ProduitItem)cboProduitsurcharge.SelectedItem).Id;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionProduitSurcharge));
            this.qRibbonCaption1 = new QRibbonCaption();
            this.qToolBar1 = new QToolBar();
            this.qitmAnnuler = new QToolItem(this.components);
            this.qitmConfirmer = new QToolItem(this.components);
            this.lblExplication = new Label();
            this.lblChoix = new Label();
            this.cboProduitsurcharge = new ComboBox();
            this.label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Margin = new Padding(4, 3, 4, 3);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(580, 23);
            this.qRibbonCaption1.TabIndex = 0;
            this.qRibbonCaption1.Text = "Produit de surcharge d'achat";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 23);
            this.qToolBar1.Margin = new Padding(4, 3, 4, 3);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new Guid("a1b2c3d4-e5f6-7890-abcd-ef1234567890");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(168, 30);
            this.qToolBar1.TabIndex = 1;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new QMenuItem[] {
            this.qitmAnnuler,
            this.qitmConfirmer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = RENSATIX.Properties.Resources.cancel1;
            this.qitmAnnuler.ItemName = "qAnnuler";
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = RENSATIX.Properties.Resources.accept_button;
            this.qitmConfirmer.ItemName = "qConfirmer";
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // lblExplication
            // 
            this.lblExplication.Location = new System.Drawing.Point(14, 68);
            this.lblExplication.Margin = new Padding(4, 0, 4, 0);
            this.lblExplication.Name = "lblExplication";
            this.lblExplication.Size = new System.Drawing.Size(552, 99);
            this.lblExplication.TabIndex = 2;
            this.lblExplication.Text = resources.GetString("lblExplication.Text");
            // 
            // lblChoix
            // 
            this.lblChoix.AutoSize = true;
            this.lblChoix.Location = new System.Drawing.Point(14, 218);
            this.lblChoix.Margin = new Padding(4, 0, 4, 0);
            this.lblChoix.Name = "lblChoix";
            this.lblChoix.Size = new System.Drawing.Size(83, 15);
            this.lblChoix.TabIndex = 3;
            this.lblChoix.Text = "Code produit :";
            // 
            // cboProduitsurcharge
            // 
            this.cboProduitsurcharge.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboProduitsurcharge.Location = new System.Drawing.Point(14, 236);
            this.cboProduitsurcharge.Margin = new Padding(4, 3, 4, 3);
            this.cboProduitsurcharge.Name = "cboProduitsurcharge";
            this.cboProduitsurcharge.Size = new System.Drawing.Size(552, 23);
            this.cboProduitsurcharge.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 169);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(552, 36);
            this.label1.TabIndex = 5;
            this.label1.Text = "De plus, vous aurez la possibilité de configurer dans le champ ou colonne «Date effective de la surcharge» la date d'entrée en vigueur de la surcharge.\r\n";
            // 
            // frmSelectionProduitSurcharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 282);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboProduitsurcharge);
            this.Controls.Add(this.lblChoix);
            this.Controls.Add(this.lblExplication);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Margin = new Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectionProduitSurcharge";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Produit de surcharge d'achat";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Pairs a product id with its combo-box label; ToString returns the label so the combo box
        /// shows it.
        /// </summary>
        private class ProduitItem
        {
            public int Id { get; set; }
            public string Affichage { get; set; }

            public override string ToString() => Affichage;
        }
    }
}
