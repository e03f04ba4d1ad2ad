/*
 * Shows a merchant's name and address with a caller-supplied message, and links one supplier to
 * that merchant's client. Each of the two action buttons opens a child dialog. When that dialog
 * returns a supplier, a Regroupement.Fournisseur pairing marchand.IdClient with the supplier's id
 * is inserted, the id is copied to IdFournisseur and the form closes. If no supplier comes back,
 * this form stays open for another try. Callers read IdFournisseur after ShowDialog; cancelling
 * leaves it at its prior value, which is 0 for a new form.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client.Regroupement;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement
{
	public class frmAssocierFournisseurAUnClient : QRibbonForm
	{
		private Succursale marchand;

		public int IdFournisseur;

		private QRibbonCaption qrInventaireSolvaria;

		private Label lblMsg;

		private Label label2;

		private Label lblMarchand;

		private QButton btnAnnuler;

		private QButton btnCreerFournisseur;

		private QButton btnAssocierFournisseur;

		private IContainer components = null;

		public frmAssocierFournisseurAUnClient(Succursale marchand, string msg)
		{
			// Controls are created here, so this call must come before the text assignments, and
			// marchand must be set before Chargement reads it.
			InitializeComponent();
			this.marchand = marchand;
			lblMsg.Text = msg;
			ChargerTraduction();
			Chargement();
		}

		/// <summary>
		/// Only an English branch exists because the French texts come from InitializeComponent;
		/// lblMsg is not translated here since its text comes from the caller.
		/// </summary>
		private void ChargerTraduction()
		{
			if (Langue.IsAnglais())
			{
				Text = "Associate a supplier with the merchant";
				label2.Text = "Merchant";
				btnAnnuler.Text = "Cancel";
				btnCreerFournisseur.Text = "Create a new supplier";
				btnAssocierFournisseur.Text = "Associate an existing supplier";
			}
		}

		private void Chargement()
		{
			lblMarchand.Text = marchand.Nom + Environment.NewLine + marchand.Adresse + Environment.NewLine + marchand.Ville + ", (" + marchand.Province + ") " + marchand.CodePostal;
		}

		private void btnAnnuler_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnCreerFournisseur_Click(object sender, EventArgs e)
		{
			frmFournisseur frmFournisseur = new frmFournisseur(marchand);
			frmFournisseur.ShowDialog();
			if (frmFournisseur.FournisseurSelectionner != null)
			{
				// Insert runs before IdFournisseur is set, so if it throws, the field keeps its
				// value and the form stays open.
				new RENSATIX.Comptabilite.Client.Regroupement.Fournisseur(marchand.IdClient, frmFournisseur.FournisseurSelectionner.IdFournisseur).Insert();
				IdFournisseur = frmFournisseur.FournisseurSelectionner.IdFournisseur;
				Close();
			}
		}

		private void btnAssocierFournisseur_Click(object sender, EventArgs e)
		{
			frmRechercheFournisseur frmRechercheFournisseur = new frmRechercheFournisseur(marchand.Nom, false, false, false);
			frmRechercheFournisseur.ShowDialog();
			if (frmRechercheFournisseur.FournisseurSelectionne != null)
			{
				new RENSATIX.Comptabilite.Client.Regroupement.Fournisseur(marchand.IdClient, frmRechercheFournisseur.FournisseurSelectionne.IdFournisseur).Insert();
				IdFournisseur = frmRechercheFournisseur.FournisseurSelectionne.IdFournisseur;
				Close();
			}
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
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(RENSATIX.Solvaria_Regroupement.frmAssocierFournisseurAUnClient));
			this.qrInventaireSolvaria = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
			this.lblMsg = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblMarchand = new System.Windows.Forms.Label();
			this.btnAnnuler = new Qios.DevSuite.Components.QButton();
			this.btnCreerFournisseur = new Qios.DevSuite.Components.QButton();
			this.btnAssocierFournisseur = new Qios.DevSuite.Components.QButton();
			((System.ComponentModel.ISupportInitialize)this.qrInventaireSolvaria).BeginInit();
			base.SuspendLayout();
			this.qrInventaireSolvaria.Location = new System.Drawing.Point(0, 0);
			this.qrInventaireSolvaria.Name = "qrInventaireSolvaria";
			this.qrInventaireSolvaria.Size = new System.Drawing.Size(656, 28);
			this.qrInventaireSolvaria.TabIndex = 22;
			this.qrInventaireSolvaria.TabStop = false;
			this.qrInventaireSolvaria.Text = "Associer un fournisseur au marchand";
			this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMsg.Location = new System.Drawing.Point(21, 53);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(623, 52);
			this.lblMsg.TabIndex = 23;
			this.lblMsg.Text = "Aucun fournisseur n'est associé à ce marchand. Vous devez obligatoirement associer un fournisseur au marchand pour procéder au remboursement. Cette étape se fait une fois par marchand seulement.";
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.label2.Location = new System.Drawing.Point(21, 127);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 15);
			this.label2.TabIndex = 24;
			this.label2.Text = "Marchand";
			this.lblMarchand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMarchand.Location = new System.Drawing.Point(24, 147);
			this.lblMarchand.Name = "lblMarchand";
			this.lblMarchand.Size = new System.Drawing.Size(620, 70);
			this.lblMarchand.TabIndex = 25;
			this.btnAnnuler.Configuration.ImageConfiguration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Near;
			this.btnAnnuler.Configuration.Padding = new Qios.DevSuite.Components.QPadding(7, 0, 0, 0);
			this.btnAnnuler.Configuration.TextConfiguration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Near;
			this.btnAnnuler.FontScope = Qios.DevSuite.Components.QFontScope.ControlOnly;
			this.btnAnnuler.Image = global::RENSATIX.Properties.Resources.cancel;
			this.btnAnnuler.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnAnnuler.Location = new System.Drawing.Point(24, 266);
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.Size = new System.Drawing.Size(121, 46);
			this.btnAnnuler.TabIndex = 26;
			this.btnAnnuler.Text = "Annuler";
			this.btnAnnuler.Click += new System.EventHandler(btnAnnuler_Click);
			this.btnCreerFournisseur.Configuration.ImageConfiguration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Near;
			this.btnCreerFournisseur.Configuration.Padding = new Qios.DevSuite.Components.QPadding(7, 0, 0, 0);
			this.btnCreerFournisseur.Configuration.TextConfiguration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Near;
			this.btnCreerFournisseur.FontScope = Qios.DevSuite.Components.QFontScope.ControlOnly;
			this.btnCreerFournisseur.Image = global::RENSATIX.Properties.Resources.reseller_account_template;
			this.btnCreerFournisseur.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnCreerFournisseur.Location = new System.Drawing.Point(230, 266);
			this.btnCreerFournisseur.Name = "btnCreerFournisseur";
			this.btnCreerFournisseur.Size = new System.Drawing.Size(184, 46);
			this.btnCreerFournisseur.TabIndex = 27;
			this.btnCreerFournisseur.Text = "Créer un nouveau fournisseur";
			this.btnCreerFournisseur.Click += new System.EventHandler(btnCreerFournisseur_Click);
			this.btnAssocierFournisseur.Configuration.ImageConfiguration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Near;
			this.btnAssocierFournisseur.Configuration.Padding = new Qios.DevSuite.Components.QPadding(7, 0, 0, 0);
			this.btnAssocierFournisseur.Configuration.TextConfiguration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Near;
			this.btnAssocierFournisseur.FontScope = Qios.DevSuite.Components.QFontScope.ControlOnly;
			this.btnAssocierFournisseur.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnAssocierFournisseur.Image");
			this.btnAssocierFournisseur.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnAssocierFournisseur.Location = new System.Drawing.Point(420, 266);
			this.btnAssocierFournisseur.Name = "btnAssocierFournisseur";
			this.btnAssocierFournisseur.Size = new System.Drawing.Size(203, 46);
			this.btnAssocierFournisseur.TabIndex = 28;
			this.btnAssocierFournisseur.Text = "Associer un fournisseur existant";
			this.btnAssocierFournisseur.Click += new System.EventHandler(btnAssocierFournisseur_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(656, 334);
			base.Controls.Add(this.btnAssocierFournisseur);
			base.Controls.Add(this.btnCreerFournisseur);
			base.Controls.Add(this.btnAnnuler);
			base.Controls.Add(this.lblMarchand);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.lblMsg);
			base.Controls.Add(this.qrInventaireSolvaria);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "frmAssocierFournisseurAUnClient";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Associer un fournisseur au marchand";
			((System.ComponentModel.ISupportInitialize)this.qrInventaireSolvaria).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
