/*
 * A settings window for one money amount, the threshold below which cash discrepancies are
 * auto-selected. The constructor builds the controls, switches captions to English when that
 * language is active, and then loads the stored amount, shown in currency format. When the edited
 * box is validated, its text is parsed, negatives are clamped to zero, and it is reformatted. Save
 * repeats that parse and clamp, stores the value through UpdateEcartCaisse, and closes the window.
 */
using Qios.DevSuite.Components.Ribbon;
using RENSATIX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public class frmEcartCaisseParametre : QRibbonForm
    {
        private QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Label label2;
        private TextBox txtEcart;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        public frmEcartCaisseParametre()
        {
            InitializeComponent();
            // This runs after InitializeComponent so that the English captions overwrite the
            // French designer text.
            ChargerTraduction();
            Chargement();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Balance discrepancy - Settings";                

                //Menu
                qitmQuitter.Title = "Close"; //Fermer
                qitmEnregistrer.Title = "Save"; //Enregistrer

                label1.Text = "Automatically select all balance discrepancies below";
            }
        }

        private void Chargement()
        {
            EvenementControle EvenementControle1 = new EvenementControle(this);

            EvenementControle1.ActiverEntree(new Control[] { txtEcart });
            
            RENSATIX.Entites.Parametre.Comptabilite Comptabilite = new RENSATIX.Entites.Parametre.Comptabilite();

            // The "C" format uses the current culture's currency pattern, the same one
            // txtEcart_Validating reapplies.
            txtEcart.Text = Comptabilite.EcartCaisse.ToString("C");
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void txtEcart_Validating(object sender, CancelEventArgs e)
        {
            // Leaving the box without typing does not reparse the already formatted text.
            if (!txtEcart.Modified)
                return;

            decimal Montant = Methodes.champDecimal(txtEcart.Text.Trim());

            // For example, an entry of -5 becomes 0, then shows as currency.
            if (Montant < 0)
                Montant = 0;

            txtEcart.Text = Montant.ToString("C");
            // Clearing Modified keeps the reformatted text from counting as a user edit on the
            // next validation.
            txtEcart.Modified = false;
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            decimal Montant = Methodes.champDecimal(txtEcart.Text.Trim());

            // The saved value follows the same non-negative rule as the displayed one.
            if (Montant < 0)
                Montant = 0;

            RENSATIX.Entites.Parametre.Comptabilite Comptabilite = new RENSATIX.Entites.Parametre.Comptabilite();
            Comptabilite.UpdateEcartCaisse(Montant);

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the two tool items created with it in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEcartCaisseParametre));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtEcart = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(698, 28);
            this.qRibbonCaption1.TabIndex = 45;
            this.qRibbonCaption1.Text = "Écart caisse - Paramètre";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(167, 30);
            this.qToolBar1.TabIndex = 52;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmEnregistrer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(533, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 15);
            this.label2.TabIndex = 57;
            this.label2.Text = "$";
            // 
            // txtEcart
            // 
            this.txtEcart.Location = new System.Drawing.Point(427, 74);
            this.txtEcart.Name = "txtEcart";
            this.txtEcart.Size = new System.Drawing.Size(100, 21);
            this.txtEcart.TabIndex = 56;
            this.txtEcart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEcart.Validating += new System.ComponentModel.CancelEventHandler(this.txtEcart_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(395, 15);
            this.label1.TabIndex = 55;
            this.label1.Text = "Sélectionner automatiquement tous les écarts de caisse en dessous de";
            // 
            // frmEcartCaisseParametre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 114);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtEcart);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmEcartCaisseParametre";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Écart caisse - Paramètre";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
