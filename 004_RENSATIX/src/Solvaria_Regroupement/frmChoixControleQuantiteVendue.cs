/*
 * Asks how the quantity sold is controlled and reports the answer through public fields that the
 * caller reads after the dialog closes. Choix is 0 for none, 1 for by the box and 2 for in
 * multiples. Cancel becomes true only through the cancel button, and Choix then stays 0, the same
 * value as none, so callers must test Cancel first.
 */
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement
{
	public class frmChoixControleQuantiteVendue : QRibbonForm
	{
		public int Choix;

		public bool Cancel;

		private QRibbonCaption qRibbonCaption1;

		private Button btnAnnuler;

		private Button btnAucun;

		private Button btnBoite;

		private Button btnMultipleDe;

		private System.ComponentModel.IContainer components = null;

		public frmChoixControleQuantiteVendue()
		{
			InitializeComponent();
			Cancel = false;
			// The English texts overwrite the French ones set by the designer.
			if (Langue.IsAnglais())
			{
				Text = "Control of the quantity sold";
				btnAnnuler.Text = "Cancel";
				btnBoite.Text = "By the box";
				btnMultipleDe.Text = "In multiple of";
				btnAucun.Text = "N/A";
			}
		}

		private void btnAnnuler_Click(object sender, EventArgs e)
		{
			Cancel = true;
			Close();
		}

		private void btnAucun_Click(object sender, EventArgs e)
		{
			Choix = 0;
			Close();
		}

		private void btnBoite_Click(object sender, EventArgs e)
		{
			Choix = 1;
			Close();
		}

		private void btnMultipleDe_Click(object sender, EventArgs e)
		{
			Choix = 2;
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
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.btnAucun = new System.Windows.Forms.Button();
			this.btnBoite = new System.Windows.Forms.Button();
			this.btnMultipleDe = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).BeginInit();
			base.SuspendLayout();
			this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
			this.qRibbonCaption1.Name = "qRibbonCaption1";
			this.qRibbonCaption1.Size = new System.Drawing.Size(444, 23);
			this.qRibbonCaption1.TabIndex = 20;
			this.qRibbonCaption1.Text = "Contrôle de la quantité vendue";
			this.btnAnnuler.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAnnuler.FlatAppearance.BorderSize = 0;
			this.btnAnnuler.Font = new System.Drawing.Font("Microsoft Sans Serif", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.btnAnnuler.Image = global::RENSATIX.Properties.Resources.cancel;
			this.btnAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAnnuler.Location = new System.Drawing.Point(45, 254);
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.Size = new System.Drawing.Size(355, 43);
			this.btnAnnuler.TabIndex = 21;
			this.btnAnnuler.Text = "Annuler";
			this.btnAnnuler.UseVisualStyleBackColor = true;
			this.btnAnnuler.Click += new System.EventHandler(btnAnnuler_Click);
			this.btnAucun.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAucun.FlatAppearance.BorderSize = 0;
			this.btnAucun.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnAucun.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnAucun.Font = new System.Drawing.Font("Microsoft Sans Serif", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.btnAucun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAucun.Location = new System.Drawing.Point(45, 42);
			this.btnAucun.Name = "btnAucun";
			this.btnAucun.Size = new System.Drawing.Size(355, 51);
			this.btnAucun.TabIndex = 22;
			this.btnAucun.Text = "Aucun";
			this.btnAucun.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnAucun.UseVisualStyleBackColor = true;
			this.btnAucun.Click += new System.EventHandler(btnAucun_Click);
			this.btnBoite.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBoite.FlatAppearance.BorderSize = 0;
			this.btnBoite.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnBoite.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnBoite.Font = new System.Drawing.Font("Microsoft Sans Serif", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.btnBoite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnBoite.Location = new System.Drawing.Point(45, 111);
			this.btnBoite.Name = "btnBoite";
			this.btnBoite.Size = new System.Drawing.Size(355, 51);
			this.btnBoite.TabIndex = 23;
			this.btnBoite.Text = "À la boîte";
			this.btnBoite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnBoite.UseVisualStyleBackColor = true;
			this.btnBoite.Click += new System.EventHandler(btnBoite_Click);
			this.btnMultipleDe.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnMultipleDe.FlatAppearance.BorderSize = 0;
			this.btnMultipleDe.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnMultipleDe.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnMultipleDe.Font = new System.Drawing.Font("Microsoft Sans Serif", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.btnMultipleDe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnMultipleDe.Location = new System.Drawing.Point(45, 182);
			this.btnMultipleDe.Name = "btnMultipleDe";
			this.btnMultipleDe.Size = new System.Drawing.Size(355, 51);
			this.btnMultipleDe.TabIndex = 24;
			this.btnMultipleDe.Text = "En multiple de";
			this.btnMultipleDe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnMultipleDe.UseVisualStyleBackColor = true;
			this.btnMultipleDe.Click += new System.EventHandler(btnMultipleDe_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(444, 322);
			base.ControlBox = false;
			base.Controls.Add(this.btnMultipleDe);
			base.Controls.Add(this.btnBoite);
			base.Controls.Add(this.btnAucun);
			base.Controls.Add(this.btnAnnuler);
			base.Controls.Add(this.qRibbonCaption1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmChoixControleQuantiteVendue";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Contrôle de la quantité vendue";
			((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).EndInit();
			base.ResumeLayout(false);
		}
	}
}
