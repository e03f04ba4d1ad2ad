/*
 * Shows a dialog where the user picks one of three billing modes for a transaction, or cancels.
 * The caller reads the result from ChoixSelectionne after the form closes. On construction, the
 * labels switch to English when needed, and modes that clash with invoices already issued for the
 * transaction are disabled. The flat-rate mode is refused while the transaction subtotal is
 * negative.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX 
{
    public class frmChoixFacturation : QRibbonForm 
    {
        /// <summary>
        /// Kept so the flat-rate handler can fetch the transaction totals after construction.
        /// </summary>
        private int idTransaction = 0;

        /// <summary>
        /// Starts as annuler, so the form reads as cancelled unless a button handler sets another
        /// value before closing.
        /// </summary>
        public frmChoixFacturation.Choix ChoixSelectionne = frmChoixFacturation.Choix.annuler;

        private QRibbonCaption qRibbonCaption1;

        private QButton btnFactureGlobale;

        private QButton btnFactureProgressive;

        private QButton btnFactureForfaitaire;

        private QButton btnAnnuler;

        private IContainer components = null;

        public frmChoixFacturation(int idTransac)
        {
            this.InitializeComponent();
            this.idTransaction = idTransac;
            // Must run after InitializeComponent, because it sets Text and Enabled on the buttons
            // created there.
            this.Chargement(idTransac);
        }

        private void Chargement(int idTransac)
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Billing";
                this.btnAnnuler.Text = "Cancel";
                this.btnFactureForfaitaire.Text = "Flat rate billing";
                this.btnFactureGlobale.Text = "Total bill";
                this.btnFactureProgressive.Text = "Progressive bill";
            }
            // Disabling is cumulative across all existing invoices: a forfaitaire invoice disables
            // the global and progressive buttons, and a progressive one disables flat-rate. With
            // one of each, all three are disabled and only cancel remains. Other invoice types, or
            // no invoices at all, leave the buttons enabled.
            foreach (RENSATIX.Entites.Transaction.Facture lstFacturesParTransaction in Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(idTransac, null, null))
            {
                switch (lstFacturesParTransaction.Type)
                {
                    case RENSATIX.Entites.Transaction.Facture.TypeDeFacture.forfaitaire:
                        this.btnFactureGlobale.Enabled = false;
                        this.btnFactureProgressive.Enabled = false;
                        continue;
                    case RENSATIX.Entites.Transaction.Facture.TypeDeFacture.progressive:
                        this.btnFactureForfaitaire.Enabled = false;
                        continue;
                    default:
                        continue;
                }
            }
        }

        private void btnFactureGlobale_Click(object sender, EventArgs e)
        {
            this.ChoixSelectionne = frmChoixFacturation.Choix.globale;
            base.Close();
        }

        private void btnFactureProgressive_Click(object sender, EventArgs e)
        {
            this.ChoixSelectionne = frmChoixFacturation.Choix.progressive;
            base.Close();
        }
        #region region
        private void btnFactureForfaitaire_Click(object sender, EventArgs e)
        {
            string monStr;

            // A subtotal of, for example, -50 shows the warning and leaves the form open with the
            // choice unchanged. A subtotal of zero or more is accepted.
            if (Singleton.GetInstance.GetDatabase.GetFacturation.GetTotaux(this.idTransaction, null, null).soustotal < 0)
            {
                if (Langue.IsAnglais())
                {
                    monStr = "You can not apply a flat rate charge to a negative purchase agreement";
                }
                else
                {
                    monStr = "Vous ne pouvez pas facturer en forfaitaire un bon de vente négatif";

                }
                MessageBox.Show(monStr, "Attention");
            }
            else
            {
                this.ChoixSelectionne = frmChoixFacturation.Choix.forfaitaire;
                this.Close();
            }
        }
        #endregion

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            this.ChoixSelectionne = frmChoixFacturation.Choix.annuler;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new QRibbonCaption();
            this.btnFactureGlobale = new QButton();
            this.btnFactureProgressive = new QButton();
            this.btnFactureForfaitaire = new QButton();
            this.btnAnnuler = new QButton();
            this.qRibbonCaption1.BeginInit();
            base.SuspendLayout();
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(331, 23);
            this.qRibbonCaption1.TabIndex = 18;
            this.qRibbonCaption1.Text = "Facturation";
            this.btnFactureGlobale.ColorScheme.ButtonBorder.SetColor("Default", SystemColors.ControlDarkDark, false);
            this.btnFactureGlobale.ColorScheme.ButtonBorder.SetColor("VistaBlack", SystemColors.ControlDarkDark, false);
            this.btnFactureGlobale.Image = null;
            this.btnFactureGlobale.Location = new Point(102, 45);
            this.btnFactureGlobale.Name = "btnFactureGlobale";
            this.btnFactureGlobale.Size = new Size(131, 23);
            this.btnFactureGlobale.TabIndex = 0;
            this.btnFactureGlobale.Text = "Facture globale";
            this.btnFactureGlobale.Click += new EventHandler(this.btnFactureGlobale_Click);
            this.btnFactureProgressive.ColorScheme.ButtonBorder.SetColor("Default", SystemColors.ControlDarkDark, false);
            this.btnFactureProgressive.ColorScheme.ButtonBorder.SetColor("VistaBlack", SystemColors.ControlDarkDark, false);
            this.btnFactureProgressive.Image = null;
            this.btnFactureProgressive.Location = new Point(102, 74);
            this.btnFactureProgressive.Name = "btnFactureProgressive";
            this.btnFactureProgressive.Size = new Size(131, 23);
            this.btnFactureProgressive.TabIndex = 1;
            this.btnFactureProgressive.Text = "Facture progressive";
            this.btnFactureProgressive.Click += new EventHandler(this.btnFactureProgressive_Click);
            this.btnFactureForfaitaire.ColorScheme.ButtonBorder.SetColor("Default", SystemColors.ControlDarkDark, false);
            this.btnFactureForfaitaire.ColorScheme.ButtonBorder.SetColor("VistaBlack", SystemColors.ControlDarkDark, false);
            this.btnFactureForfaitaire.Image = null;
            this.btnFactureForfaitaire.Location = new Point(102, 103);
            this.btnFactureForfaitaire.Name = "btnFactureForfaitaire";
            this.btnFactureForfaitaire.Size = new Size(131, 23);
            this.btnFactureForfaitaire.TabIndex = 2;
            this.btnFactureForfaitaire.Text = "Facture à forfait";
            this.btnFactureForfaitaire.Click += new EventHandler(this.btnFactureForfaitaire_Click);
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("Default", SystemColors.ControlDarkDark, false);
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("VistaBlack", SystemColors.ControlDarkDark, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new Point(102, 132);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new Size(131, 23);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new EventHandler(this.btnAnnuler_Click);
            base.AutoScaleDimensions = new SizeF(7f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(331, 173);
            base.ControlBox = false;
            base.Controls.Add(this.btnAnnuler);
            base.Controls.Add(this.btnFactureForfaitaire);
            base.Controls.Add(this.btnFactureProgressive);
            base.Controls.Add(this.btnFactureGlobale);
            base.Controls.Add(this.qRibbonCaption1);
            this.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Name = "frmChoixFacturation";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Facturation";
            this.qRibbonCaption1.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The value the caller receives, one per button.
        /// </summary>
        public enum Choix
        {
            globale,
            progressive,
            forfaitaire,
            annuler
        }
    }
}
