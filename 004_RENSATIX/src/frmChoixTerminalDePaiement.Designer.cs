using System;

namespace RENSATIX
{
    partial class frmChoixTerminalDePaiement
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChoixTerminalDePaiement));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmContinuer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblInfo = new System.Windows.Forms.Label();
            this.rdxDejavooMonarksSolution = new System.Windows.Forms.RadioButton();
            this.rdxVerifoneGlobalPayment = new System.Windows.Forms.RadioButton();
            this.pnlGlobalPayment = new RENSATIX.Flickering.CustomPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkClientExistant = new System.Windows.Forms.CheckBox();
            this.chkNouveauClient = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rdxVerifoneMonarksSolution = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlGlobalPayment.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(691, 28);
            this.qRibbonCaption1.TabIndex = 43;
            this.qRibbonCaption1.Text = "Terminal de paiement";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QPosition.Near;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(169, 30);
            this.qToolBar1.TabIndex = 327;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmContinuer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmContinuer
            // 
            this.qitmContinuer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmContinuer.Icon")));
            this.qitmContinuer.Title = "Continuer";
            this.qitmContinuer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmContinuer_MenuItemActivated);
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(21, 71);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(659, 30);
            this.lblInfo.TabIndex = 328;
            this.lblInfo.Text = "Veuillez sélectionner la solution de paiement que vous souhaitez configurer parmi" +
    " les options ci-dessous, puis cliquez sur Continuer.";
            // 
            // rdxDejavooMonarksSolution
            // 
            this.rdxDejavooMonarksSolution.AutoSize = true;
            this.rdxDejavooMonarksSolution.Location = new System.Drawing.Point(49, 110);
            this.rdxDejavooMonarksSolution.Name = "rdxDejavooMonarksSolution";
            this.rdxDejavooMonarksSolution.Size = new System.Drawing.Size(177, 19);
            this.rdxDejavooMonarksSolution.TabIndex = 329;
            this.rdxDejavooMonarksSolution.Text = "Dejavoo (Monark Solutions)";
            this.rdxDejavooMonarksSolution.UseVisualStyleBackColor = true;
            // 
            // rdxVerifoneGlobalPayment
            // 
            this.rdxVerifoneGlobalPayment.AutoSize = true;
            this.rdxVerifoneGlobalPayment.Location = new System.Drawing.Point(497, 110);
            this.rdxVerifoneGlobalPayment.Name = "rdxVerifoneGlobalPayment";
            this.rdxVerifoneGlobalPayment.Size = new System.Drawing.Size(173, 19);
            this.rdxVerifoneGlobalPayment.TabIndex = 330;
            this.rdxVerifoneGlobalPayment.Text = "Verifone (Global payments)";
            this.rdxVerifoneGlobalPayment.UseVisualStyleBackColor = true;
            this.rdxVerifoneGlobalPayment.CheckedChanged += new System.EventHandler(this.rdxVerifoneGlobalPayment_CheckedChanged);
            // 
            // pnlGlobalPayment
            // 
            this.pnlGlobalPayment.Controls.Add(this.label3);
            this.pnlGlobalPayment.Controls.Add(this.label2);
            this.pnlGlobalPayment.Controls.Add(this.chkClientExistant);
            this.pnlGlobalPayment.Controls.Add(this.chkNouveauClient);
            this.pnlGlobalPayment.Controls.Add(this.label1);
            this.pnlGlobalPayment.Location = new System.Drawing.Point(12, 139);
            this.pnlGlobalPayment.Name = "pnlGlobalPayment";
            this.pnlGlobalPayment.Size = new System.Drawing.Size(668, 156);
            this.pnlGlobalPayment.TabIndex = 331;
            this.pnlGlobalPayment.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(327, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(209, 15);
            this.label3.TabIndex = 333;
            this.label3.Text = "Client Global payments existant";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(213, 15);
            this.label2.TabIndex = 332;
            this.label2.Text = "Nouveau client Global payments";
            // 
            // chkClientExistant
            // 
            this.chkClientExistant.Location = new System.Drawing.Point(330, 57);
            this.chkClientExistant.Name = "chkClientExistant";
            this.chkClientExistant.Size = new System.Drawing.Size(317, 77);
            this.chkClientExistant.TabIndex = 331;
            this.chkClientExistant.Text = "Nous sommes déjà un client de Global payment et utilisons déjà les terminaux de G" +
    "lobal payments. Nous voulons désormais utiliser ces terminaux pour bénéficier de " +
    "l\'intégration dans Rensatix.";
            this.chkClientExistant.UseVisualStyleBackColor = true;
            this.chkClientExistant.CheckedChanged += new System.EventHandler(this.chkClientExistant_CheckedChanged);
            // 
            // chkNouveauClient
            // 
            this.chkNouveauClient.Location = new System.Drawing.Point(13, 59);
            this.chkNouveauClient.Name = "chkNouveauClient";
            this.chkNouveauClient.Size = new System.Drawing.Size(298, 72);
            this.chkNouveauClient.TabIndex = 330;
            this.chkNouveauClient.Text = "Nous voulons changer notre solution de paiement et choisir Global payments afin d" +
    "e bénéficier de l\'intégration entre les terminaux de paiements et Rensatix.";
            this.chkNouveauClient.UseVisualStyleBackColor = true;
            this.chkNouveauClient.CheckedChanged += new System.EventHandler(this.chkNouveauClient_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(649, 15);
            this.label1.TabIndex = 329;
            this.label1.Text = "Veuillez cocher l\'option qui correspond le mieux à votre situation parmi les deux" +
    " options ci-dessous.";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(616, 34);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(63, 19);
            this.radioButton1.TabIndex = 332;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "hidden";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            // 
            // rdxVerifoneMonarksSolution
            // 
            this.rdxVerifoneMonarksSolution.AutoSize = true;
            this.rdxVerifoneMonarksSolution.Location = new System.Drawing.Point(264, 110);
            this.rdxVerifoneMonarksSolution.Name = "rdxVerifoneMonarksSolution";
            this.rdxVerifoneMonarksSolution.Size = new System.Drawing.Size(177, 19);
            this.rdxVerifoneMonarksSolution.TabIndex = 333;
            this.rdxVerifoneMonarksSolution.Text = "Verifone (Monark Solutions)";
            this.rdxVerifoneMonarksSolution.UseVisualStyleBackColor = true;
            // 
            // frmChoixTerminalDePaiement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 307);
            this.Controls.Add(this.rdxVerifoneMonarksSolution);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.pnlGlobalPayment);
            this.Controls.Add(this.rdxVerifoneGlobalPayment);
            this.Controls.Add(this.rdxDejavooMonarksSolution);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmChoixTerminalDePaiement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Terminal de paiement";
            this.Load += new System.EventHandler(this.frmChoixTerminalDePaiement_Load);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlGlobalPayment.ResumeLayout(false);
            this.pnlGlobalPayment.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
