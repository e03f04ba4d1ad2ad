/*
 * Asks the user which document to open. The caller creates the dialog with a Type, shows it, and
 * after it closes reads ChoixUsager to learn whether the order button or the transaction button
 * was clicked. The Type only changes the order button's caption.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
	public class frmFactureFournisseurQuestion : QRibbonForm
	{
		public enum Choix
		{
			annuler,
			commande,
			transaction
		}

		public enum Type
		{
			achat,
			installation
		}

		/// <summary>
		/// Stays at annuler, the enum's default first member, when the form closes without either
		/// button being clicked.
		/// </summary>
		public Choix ChoixUsager;

		private QRibbonCaption qRibbonCaption1;

		private Label label1;

		private QButton btnCommandeFS;

		private QButton btnTransaction;

		private IContainer components = null;

		public frmFactureFournisseurQuestion(Type type)
		{
			InitializeComponent();
			if (Langue.IsAnglais())
			{
				Text = "Document to consult";
				label1.Text = "Select what you want to consult";
				btnTransaction.Text = "The transaction";
				// In French only the order button is relabelled, and the remaining French texts
				// come from the designer.
				if (type == Type.achat)
				{
					btnCommandeFS.Text = "The purchase order";
				}
				else if (type == Type.installation)
				{
					btnCommandeFS.Text = "The installer work order";
				}
			}
			else if (type == Type.achat)
			{
				btnCommandeFS.Text = "Le bon de commande fournisseur";
			}
			else if (type == Type.installation)
			{
				btnCommandeFS.Text = "Le bon de commande fournisseur de service";
			}
		}

		/// <summary>
		/// Records the choice before closing so the caller can read it once the form has closed.
		/// </summary>
		private void btnCommandeFS_Click(object sender, EventArgs e)
		{
			ChoixUsager = Choix.commande;
			Close();
		}

		private void btnTransaction_Click(object sender, EventArgs e)
		{
			ChoixUsager = Choix.transaction;
			Close();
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
			this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
			this.label1 = new System.Windows.Forms.Label();
			this.btnCommandeFS = new Qios.DevSuite.Components.QButton();
			this.btnTransaction = new Qios.DevSuite.Components.QButton();
			((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).BeginInit();
			this.SuspendLayout();
			this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
			this.qRibbonCaption1.Name = "qRibbonCaption1";
			this.qRibbonCaption1.Size = new System.Drawing.Size(394, 28);
			this.qRibbonCaption1.TabIndex = 44;
			this.qRibbonCaption1.Text = "Consulter";
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label1.Location = new System.Drawing.Point(0, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(395, 13);
			this.label1.TabIndex = 45;
			this.label1.Text = "Sélectionner ce que vous désirez consulter";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnCommandeFS.Image = null;
			this.btnCommandeFS.Location = new System.Drawing.Point(12, 95);
			this.btnCommandeFS.Name = "btnCommandeFS";
			this.btnCommandeFS.Size = new System.Drawing.Size(249, 23);
			this.btnCommandeFS.TabIndex = 46;
			this.btnCommandeFS.Text = "Le bon de commande fournisseur de service";
			this.btnCommandeFS.Click += new System.EventHandler(this.btnCommandeFS_Click);
			this.btnTransaction.Image = null;
			this.btnTransaction.Location = new System.Drawing.Point(267, 95);
			this.btnTransaction.Name = "btnTransaction";
			this.btnTransaction.Size = new System.Drawing.Size(115, 23);
			this.btnTransaction.TabIndex = 47;
			this.btnTransaction.Text = "La transaction";
			this.btnTransaction.Click += new System.EventHandler(this.btnTransaction_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(394, 135);
			base.Controls.Add(this.btnTransaction);
			base.Controls.Add(this.btnCommandeFS);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.qRibbonCaption1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			base.MaximizeBox = false;
			base.Name = "frmFactureFournisseurQuestion";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Document à consulter";
			((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).EndInit();
			base.ResumeLayout(false);
		}
	}
}
