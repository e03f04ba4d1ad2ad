/*
 * Asks for confirmation before a full update that sends every product to the merchants, quoting
 * the product count passed to the constructor. Confirmer becomes true only through the OK button;
 * it starts false, so any other way of closing reads as a refusal.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement
{
	public class frmConfirmerTotale : QRibbonForm
	{
		private int numberOfProducts;

		public bool Confirmer;

		private QRibbonCaption qRibbonCaption1;

		private Label lblTotale;

		private QButton btnConfirmer;

		private QButton btnAnnuler;

		private System.ComponentModel.IContainer components = null;

		public frmConfirmerTotale(int nombredeproduits)
		{
			InitializeComponent();
			numberOfProducts = nombredeproduits;
			ChargerTraduction();
			Chargement();
		}

		/// <summary>
		/// Both branches rebuild lblTotale, replacing the designer text, which has no count; with
		/// 250 products, the French text reads "tous les (250) produits".
		/// </summary>
		private void ChargerTraduction()
		{
			if (Langue.IsAnglais())
			{
				btnAnnuler.Text = "Cancel";
				lblTotale.Text = "You will generate a full update transferring all (" + numberOfProducts + ") products  to the merchants, would you like to continue? This action is irreversible";
			}
			else
			{
				lblTotale.Text = "Vous allez générer une mise à jour totale transférant tous les (" + numberOfProducts + ") produits aux marchands. Désirez-vous continuez? Cette action est irréversible.";
			}
		}

		private void Chargement()
		{
		}

		private void btnAnnuler_Click(object sender, EventArgs e)
		{
			Confirmer = false;
			Close();
		}

		private void btnConfirmer_Click(object sender, EventArgs e)
		{
			Confirmer = true;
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
			this.lblTotale = new System.Windows.Forms.Label();
			this.btnConfirmer = new Qios.DevSuite.Components.QButton();
			this.btnAnnuler = new Qios.DevSuite.Components.QButton();
			((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).BeginInit();
			base.SuspendLayout();
			this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
			this.qRibbonCaption1.Name = "qRibbonCaption1";
			this.qRibbonCaption1.Size = new System.Drawing.Size(426, 23);
			this.qRibbonCaption1.TabIndex = 279;
			this.qRibbonCaption1.Text = "*** Attention ***";
			this.lblTotale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTotale.Location = new System.Drawing.Point(8, 43);
			this.lblTotale.Name = "lblTotale";
			this.lblTotale.Size = new System.Drawing.Size(412, 45);
			this.lblTotale.TabIndex = 281;
			this.lblTotale.Text = "Vous allez générer une mise à jour totale transférant tous les produits aux marchands. Désirez-vous continuez? Cette action est irréversible.";
			this.btnConfirmer.FontScope = Qios.DevSuite.Components.QFontScope.ControlOnly;
			this.btnConfirmer.Image = null;
			this.btnConfirmer.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnConfirmer.Location = new System.Drawing.Point(293, 103);
			this.btnConfirmer.Name = "btnConfirmer";
			this.btnConfirmer.Size = new System.Drawing.Size(116, 44);
			this.btnConfirmer.TabIndex = 284;
			this.btnConfirmer.Text = "OK";
			this.btnConfirmer.Click += new System.EventHandler(btnConfirmer_Click);
			this.btnAnnuler.FontScope = Qios.DevSuite.Components.QFontScope.ControlOnly;
			this.btnAnnuler.Image = null;
			this.btnAnnuler.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnAnnuler.Location = new System.Drawing.Point(171, 103);
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.Size = new System.Drawing.Size(116, 44);
			this.btnAnnuler.TabIndex = 285;
			this.btnAnnuler.Text = "Annuler";
			this.btnAnnuler.Click += new System.EventHandler(btnAnnuler_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(426, 159);
			base.ControlBox = false;
			base.Controls.Add(this.btnAnnuler);
			base.Controls.Add(this.btnConfirmer);
			base.Controls.Add(this.lblTotale);
			base.Controls.Add(this.qRibbonCaption1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmConfirmerTotale";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "*** Attention ***";
			((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).EndInit();
			base.ResumeLayout(false);
		}
	}
}
