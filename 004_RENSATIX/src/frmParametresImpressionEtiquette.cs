/*
 * Lets the user pick the printer for shipping labels from the printers installed on the machine
 * and stores that choice on Auth.Usager. The constructor builds the controls, swaps in English
 * captions when needed, then fills the list and preselects the saved printer. When no printer is
 * saved, it preselects the system default. Save copies the selection to Auth.Usager and calls its
 * update method before closing, while Cancel only closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    public class frmParametresImpressionEtiquette : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Label label1;
        private ComboBox cmbImprimantes;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters here, because ChargerTraduction and Chargement both use controls that
        /// InitializeComponent creates.
        /// </summary>
        public frmParametresImpressionEtiquette()
        {
            InitializeComponent();
            this.ChargerTraduction();
            this.Chargement();
        }
        private void Chargement()
        {
            foreach (string imprimante in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                cmbImprimantes.Items.Add(imprimante);
            }

            // A null, empty or whitespace-only saved name falls back to the name reported by a
            // fresh PrinterSettings, which is the default printer.
            if (string.IsNullOrWhiteSpace(Auth.Usager.ImprimanteEtiquetteExpedition))
                cmbImprimantes.SelectedItem = new System.Drawing.Printing.PrinterSettings().PrinterName;
            else
                cmbImprimantes.SelectedItem = Auth.Usager.ImprimanteEtiquetteExpedition;
        }

        private void ChargerTraduction()
        {
            // Only English is handled, so any other language keeps the French texts set in
            // InitializeComponent.
            if (Langue.IsAnglais())
            {
                this.Text = "Printing settings";
                qitmEnregistrer.Title = "Save";
                label1.Text = "Shipping label printer";
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // SelectedItem is one of the printer name strings added in Chargement, or null when
            // nothing is selected.
            Auth.Usager.ImprimanteEtiquetteExpedition = (string)cmbImprimantes.SelectedItem;
            Auth.Usager.UpdateImprimanteEtiquetteExpedition();
            this.Close();
        }


        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParametresImpressionEtiquette));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.cmbImprimantes = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(398, 28);
            this.qRibbonCaption1.TabIndex = 103;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Paramètres d\'imprimante";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(-2, 28);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(167, 30);
            this.qToolBar3.TabIndex = 104;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmEnregistrer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = RENSATIX.Strings.en_CA.Livraison.Fermer;
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 15);
            this.label1.TabIndex = 105;
            this.label1.Text = "Imprimante d\'étiquette des expéditions";
            // 
            // cmbImprimantes
            // 
            this.cmbImprimantes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImprimantes.FormattingEnabled = true;
            this.cmbImprimantes.Location = new System.Drawing.Point(15, 88);
            this.cmbImprimantes.Name = "cmbImprimantes";
            this.cmbImprimantes.Size = new System.Drawing.Size(371, 23);
            this.cmbImprimantes.TabIndex = 106;
            // 
            // frmParametresImpressionEtiquette
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 126);
            this.Controls.Add(this.cmbImprimantes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmParametresImpressionEtiquette";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paramètres d\'impression";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
