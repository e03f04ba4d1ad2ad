/*
 * Implements a Windows Forms dialog that asks for an exchange rate for the currency identified by
 * idDevise and returns it through the public Taux field. The constructor sets the prompt text,
 * applies English labels when needed and hooks up input handling on the rate box. Validating the
 * box reformats the entry and shows a "1 default = rate currency" line. The current-rate button
 * fetches a rate, asks the user to accept it, then sends it through that same validation. Confirm
 * stores Taux and closes only for a positive rate, while Cancel closes without touching it.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public class frmTauxDeChange : QRibbonForm
    {
        private int idDevise;
        /// <summary>
        /// A decimal field starts at 0 and is set only by a successful Confirm, so a value of 0
        /// tells the caller the dialog was cancelled.
        /// </summary>
        public decimal Taux;
        private QRibbonCaption qRibbonCaption1;
        private Label lblMsg;
        private TextBox txtTaux;
        private Label lblExplicatifTauxChange;
        private QButton btnTauxActuel;
        private QButton btnAnnuler;
        private QButton btnConfirmer;
        private System.ComponentModel.IContainer components = null;
        
        public frmTauxDeChange(int idDevise, string msg)
        {
            InitializeComponent();
            this.idDevise = idDevise;
            this.lblMsg.Text = msg;
            this.ChargerTraduction();            
            this.Chargement();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Exchange rate";
                this.btnTauxActuel.Text = "Actual rate";
                this.btnAnnuler.Text = "Cancel";
                this.btnConfirmer.Text = "Confirm";
            }
        }

        private void Chargement()
        {
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(new Control[] { this.txtTaux });
        }

        private void txtTaux_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unedited text is left alone; resetting Modified below stops the formatted text from
            // being processed again on the next validation.
            if (!this.txtTaux.Modified) { return; }

            decimal taux = Methodes.champDecimal(this.txtTaux.Text.Trim());

            // Negative input is clamped, so "-2" becomes 0.0000000000, which Confirm then rejects.
            if (taux < 0) taux = 0;

            // N10 gives ten decimals with culture grouping, so 1.5 is shown as "1.5000000000" in
            // an English culture.
            this.txtTaux.Text = taux.ToString("N10");
            this.txtTaux.Modified = false;

            RENSATIX.Entites.Parametre.Comptabilite ParamCpta = new RENSATIX.Entites.Parametre.Comptabilite(null, null);
            Devise Device = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(idDevise, null, null);
            Devise DefaultDev = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(ParamCpta.IdDeviseDefaut, null, null);
            // The rate is expressed as units of this invoice's currency per one unit of the
            // default currency.
            this.lblExplicatifTauxChange.Text = string.Format("1 {0} = {1} {2}", DefaultDev.IsoCode, taux.ToString("N10"), Device.IsoCode);
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnTauxActuel_Click(object sender, EventArgs e)
        {
            RENSATIX.Entites.Parametre.Comptabilite ParamCpta = new RENSATIX.Entites.Parametre.Comptabilite(null, null);
            Devise Device = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(idDevise, null, null);
            Devise DefaultDev = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(ParamCpta.IdDeviseDefaut, null, null);

            // A null result means no rate was obtained, and the button then does nothing.
            MethodesComptabilite.stExchangeRate? ExchangeRate = MethodesComptabilite.GetExchangeRate(ParamCpta.IdDeviseDefaut, Device.IdDevise);
            
            if(ExchangeRate != null)
            {
                string Msg = Langue.IsAnglais() ?
                    string.Format("Here is the current exchange rate : 1 {0} = {1} {2}", DefaultDev.IsoCode, ExchangeRate.Value.Rate.ToString("N10"), Device.IsoCode) :
                    string.Format("Voici le taux de change actuel : 1 {0} = {1} {2}", DefaultDev.IsoCode, ExchangeRate.Value.Rate.ToString("N10"), Device.IsoCode);

                // The caption shows the refresh time truncated to the hour, and only OK copies the
                // rate into the box.
                if(MessageBox.Show(Msg, string.Format("{0} - {1}", Langue.IsAnglais() ? "Exchange rate" : "Taux de change", ExchangeRate.Value.LastRefreshed.ToString("yyyy-MM-dd HH:00")), MessageBoxButtons.OKCancel).Equals(DialogResult.OK))
                {
                    this.txtTaux.Text = ExchangeRate.Value.Rate.ToString("N10");
                    // Marking the text as modified makes the direct Validating call below reformat
                    // it and refresh the explanatory label, since that handler ignores unmodified
                    // text.
                    this.txtTaux.Modified = true;
                    this.txtTaux_Validating(null, null);
                }

                Msg = null;
            }
        }

        private void btnConfirmer_Click(object sender, EventArgs e)
        {
            // A zero or negative rate highlights the box and keeps the dialog open.
            if (Methodes.champDecimal(this.txtTaux.Text) <= 0) 
            {
                this.txtTaux.BackColor = Util.GetCouleurTextbox;
                this.txtTaux.Focus();
                return;
            }
            this.Taux = Methodes.champDecimal(this.txtTaux.Text.Trim());
            this.Close();
        }

        private void txtTaux_TextChanged(object sender, EventArgs e)
        {
            // Any edit clears the highlight set by a rejected Confirm.
            this.txtTaux.BackColor = System.Drawing.SystemColors.Window;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTauxDeChange));
            this.qRibbonCaption1 = new QRibbonCaption();
            this.lblMsg = new Label();
            this.txtTaux = new TextBox();
            this.lblExplicatifTauxChange = new Label();
            this.btnTauxActuel = new QButton();
            this.btnAnnuler = new QButton();
            this.btnConfirmer = new QButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(494, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Taux de change";
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(12, 38);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(470, 34);
            this.lblMsg.TabIndex = 46;
            this.lblMsg.Text = "Veuillez saisir le taux de change pour cette facture";
            // 
            // txtTaux
            // 
            this.txtTaux.Location = new System.Drawing.Point(15, 85);
            this.txtTaux.Name = "txtTaux";
            this.txtTaux.Size = new System.Drawing.Size(100, 21);
            this.txtTaux.TabIndex = 0;
            this.txtTaux.TextAlign = HorizontalAlignment.Right;
            this.txtTaux.TextChanged += new EventHandler(this.txtTaux_TextChanged);
            this.txtTaux.Validating += new System.ComponentModel.CancelEventHandler(this.txtTaux_Validating);
            // 
            // lblExplicatifTauxChange
            // 
            this.lblExplicatifTauxChange.AutoSize = true;
            this.lblExplicatifTauxChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExplicatifTauxChange.Location = new System.Drawing.Point(12, 109);
            this.lblExplicatifTauxChange.Name = "lblExplicatifTauxChange";
            this.lblExplicatifTauxChange.Size = new System.Drawing.Size(0, 13);
            this.lblExplicatifTauxChange.TabIndex = 71;
            // 
            // btnTauxActuel
            // 
            this.btnTauxActuel.Image = null;
            this.btnTauxActuel.Location = new System.Drawing.Point(121, 85);
            this.btnTauxActuel.Name = "btnTauxActuel";
            this.btnTauxActuel.Size = new System.Drawing.Size(100, 21);
            this.btnTauxActuel.TabIndex = 72;
            this.btnTauxActuel.TabStop = false;
            this.btnTauxActuel.Text = "Taux actuel";
            this.btnTauxActuel.Click += new EventHandler(this.btnTauxActuel_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(276, 85);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(100, 21);
            this.btnAnnuler.TabIndex = 73;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new EventHandler(this.btnAnnuler_Click);
            // 
            // btnConfirmer
            // 
            this.btnConfirmer.Image = null;
            this.btnConfirmer.Location = new System.Drawing.Point(382, 85);
            this.btnConfirmer.Name = "btnConfirmer";
            this.btnConfirmer.Size = new System.Drawing.Size(100, 21);
            this.btnConfirmer.TabIndex = 1;
            this.btnConfirmer.Text = "Confirmer";
            this.btnConfirmer.Click += new EventHandler(this.btnConfirmer_Click);
            // 
            // frmTauxDeChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 131);
            this.Controls.Add(this.btnConfirmer);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnTauxActuel);
            this.Controls.Add(this.lblExplicatifTauxChange);
            this.Controls.Add(this.txtTaux);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTauxDeChange";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Taux de change";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
