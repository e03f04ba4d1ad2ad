/*
 * Displays a read-only profitability summary for one line: cost, provisioned transport, net price,
 * profit, markup and gross margin, all computed in the constructor. A reception location is
 * checked first, then an installation line, then an invoice detail, and only the first non-null
 * one is used. If all three are null, the labels keep their designer placeholder text. Amounts are
 * rounded to cents, away from zero, before they are combined. Each branch appends a document
 * reference to the window title.
 */
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
	public class frmFactureFournisseurProfitabilite : QRibbonForm
	{
		private QRibbonCaption qRibbonCaption1;

		public Label lblTransportProvisionne;

		private Label label7;

		public Label lblCout;

		private Label label5;

		public Label lblPrix;

		private Label label2;

		public Label lblMargeBrute;

		private Label label3;

		public Label lblMajoration;

		private Label label6;

		public Label lblProfit;

		private Label label9;

		private IContainer components = null;

		public frmFactureFournisseurProfitabilite(ReceptionLoc loc, Detail dtl, InstallationDetaille ins)
		{
			InitializeComponent();
			// English captions replace the French designer text, and the title suffix added below
			// is appended to whichever title is set here.
			if (Langue.IsAnglais())
			{
				Text = "Profitability";
				label5.Text = "Cost";
				label7.Text = "Provisioned transportation";
				label2.Text = "Price";
				label6.Text = "Markup %";
				label3.Text = "Gross profit %";
			}
			if (loc != null)
			{
				Reception receptionParId = Singleton.GetInstance.GetDatabase.GetReception.GetReceptionParId(loc.IdReception);
				DetailCommande detailCommandeParId = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(receptionParId.IdLigne);
				Detail detail = null;
				// A positive SequenceBv links the order line to an invoice detail, whose figures
				// are then used with the quantity taken from the location. Otherwise the figures
				// come from the order line itself.
				if (detailCommandeParId.SequenceBv > 0)
				{
					detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(detailCommandeParId.SequenceBv);
				}
				if (detail != null)
				{
					// Unit cost and unit transport are each multiplied by the location quantity
					// and rounded separately, so the total cost is the sum of two rounded amounts.
					decimal cout = Math.Round((detail.Cout.HasValue ? detail.Cout.Value : 0m) * Convert.ToDecimal(loc.Quantite), 2, MidpointRounding.AwayFromZero);
					decimal transport = Math.Round((detail.ProvisionTransport.HasValue ? detail.ProvisionTransport.Value : 0m) * Convert.ToDecimal(loc.Quantite), 2, MidpointRounding.AwayFromZero);
					decimal coutTotal = cout + transport;
					decimal quantite = Convert.ToDecimal(loc.Quantite);
					decimal prix = detail.Prix.HasValue ? detail.Prix.Value : 0m;
					decimal escompte = detail.Escompte.HasValue ? detail.Escompte.Value : 0m;
					// The discount is a per-unit rate rounded to cents before the quantity is
					// applied. For example, a price of 10.00 with a rate of 0.15 gives 1.50 off
					// and a unit net of 8.50, so 3 units give 25.50.
					decimal prixNet = Math.Round(quantite * (prix - Math.Round(prix * escompte, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
					decimal profit = prixNet - coutTotal;
					lblCout.Text = cout.ToString("C");
					lblTransportProvisionne.Text = transport.ToString("C");
					lblPrix.Text = prixNet.ToString("C");
					lblProfit.Text = profit.ToString("C");
					// Markup divides profit by total cost. With a cost of 18.00 plus 1.50 of
					// transport against 25.50, that is 6.00 / 19.50, about 30.77 %. A zero total
					// cost leaves the label's designer text.
					if (coutTotal != 0m)
					{
						lblMajoration.Text = (profit / coutTotal).ToString("P2");
					}
					// Gross margin divides the same profit by the net price, for example 6.00 /
					// 25.50, about 23.53 %.
					if (prixNet != 0m)
					{
						lblMargeBrute.Text = (profit / prixNet).ToString("P2");
					}
					Transaction transactionParId = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(detail.IdTransaction, null, null, true);
					Text += string.Format(" - {0} {1} #{2}", transactionParId.Reference.ToString(), Langue.IsAnglais() ? "Line" : "Ligne", detail.Ligne);
				}
				else
				{
					// This order-line path applies no discount: cost, transport and price are each
					// the unit value times the location quantity, rounded to cents.
					decimal cout = Convert.ToDecimal(Math.Round(Convert.ToDecimal(detailCommandeParId.cout) * loc.Quantite, 2, MidpointRounding.AwayFromZero));
					decimal transport = Convert.ToDecimal(Math.Round(Convert.ToDecimal(detailCommandeParId.fraisTransport) * loc.Quantite, 2, MidpointRounding.AwayFromZero));
					decimal coutTotal = cout + transport;
					decimal prixTotal = Convert.ToDecimal(Math.Round(Convert.ToDecimal(detailCommandeParId.PrixDetail) * loc.Quantite, 2, MidpointRounding.AwayFromZero));
					decimal profit = prixTotal - coutTotal;
					lblCout.Text = cout.ToString("C");
					lblTransportProvisionne.Text = transport.ToString("C");
					lblPrix.Text = prixTotal.ToString("C");
					lblProfit.Text = profit.ToString("C");
					if (coutTotal != 0m)
					{
						lblMajoration.Text = (profit / coutTotal).ToString("P2");
					}
					if (prixTotal != 0m)
					{
						lblMargeBrute.Text = (profit / prixTotal).ToString("P2");
					}
					CommandeFournisseur commandeParId = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(detailCommandeParId.idCommande, null, null, true);
					// The title gets the purchase order number here instead of a transaction
					// reference and line.
					Text += $" - {commandeParId.NoCommande}";
				}
			}
			else if (ins != null)
			{
				// Installation lines carry no transport, so the total cost is the cost alone and
				// the transport label shows zero.
				decimal cout = Math.Round(ins.Cout * ins.Quantite, 2, MidpointRounding.AwayFromZero);
				decimal prixTotal = Math.Round(((ins.Prix.HasValue ? ins.Prix.Value : 0m) - 0m) * ins.Quantite, 2, MidpointRounding.AwayFromZero);
				decimal profit = prixTotal - cout;
				lblCout.Text = cout.ToString("C");
				lblTransportProvisionne.Text = 0.ToString("C");
				lblPrix.Text = prixTotal.ToString("C");
				lblProfit.Text = profit.ToString("C");
				if (cout != 0m)
				{
					lblMajoration.Text = (profit / cout).ToString("P2");
				}
				if (prixTotal != 0m)
				{
					lblMargeBrute.Text = (profit / prixTotal).ToString("P2");
				}
				// The title reference comes from the invoice line that the installation points to
				// through IdLigneTransaction, and then from that line's transaction.
				Detail detailParId = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(ins.IdLigneTransaction);
				Transaction transactionParId2 = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(detailParId.IdTransaction, null, null, true);
				Text += string.Format(" - {0} {1} #{2}", transactionParId2.Reference.ToString(), Langue.IsAnglais() ? "Line" : "Ligne", detailParId.Ligne);
			}
			else if (dtl != null)
			{
				// A missing sold quantity counts as zero, which makes cost, transport and net
				// price all zero and leaves both percentage labels at their designer text.
				decimal cout = Math.Round((dtl.Cout.HasValue ? dtl.Cout.Value : 0m) * (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0m), 2, MidpointRounding.AwayFromZero);
				decimal transport = Math.Round((dtl.ProvisionTransport.HasValue ? dtl.ProvisionTransport.Value : 0m) * (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0m), 2, MidpointRounding.AwayFromZero);
				decimal coutTotal = cout + transport;
				decimal quantiteVendue = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0m;
				decimal prixDetail = dtl.Prix.HasValue ? dtl.Prix.Value : 0m;
				decimal escompteDetail = dtl.Escompte.HasValue ? dtl.Escompte.Value : 0m;
				decimal prixNet = Math.Round(quantiteVendue * (prixDetail - Math.Round(prixDetail * escompteDetail, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
				decimal profit = prixNet - coutTotal;
				lblCout.Text = cout.ToString("C");
				lblTransportProvisionne.Text = transport.ToString("C");
				lblPrix.Text = prixNet.ToString("C");
				lblProfit.Text = profit.ToString("C");
				if (coutTotal != 0m)
				{
					lblMajoration.Text = (profit / coutTotal).ToString("P2");
				}
				if (prixNet != 0m)
				{
					lblMargeBrute.Text = (profit / prixNet).ToString("P2");
				}
				Transaction transactionParId3 = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(dtl.IdTransaction, null, null, true);
				Text += string.Format(" - {0} {1} #{2}", transactionParId3.Reference.ToString(), Langue.IsAnglais() ? "Line" : "Ligne", dtl.Ligne);
			}
		}

		/// <summary>
		/// Releases the designer component container, when there is one, before the base form
		/// disposes.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmFactureFournisseurProfitabilite));
			this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
			this.lblTransportProvisionne = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblCout = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblPrix = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblMargeBrute = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblMajoration = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblProfit = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).BeginInit();
			this.SuspendLayout();
			this.qRibbonCaption1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
			this.qRibbonCaption1.Name = "qRibbonCaption1";
			this.qRibbonCaption1.Size = new System.Drawing.Size(522, 28);
			this.qRibbonCaption1.TabIndex = 19;
			this.qRibbonCaption1.Text = "Profitabilité";
			this.lblTransportProvisionne.Location = new System.Drawing.Point(197, 65);
			this.lblTransportProvisionne.Name = "lblTransportProvisionne";
			this.lblTransportProvisionne.Size = new System.Drawing.Size(120, 17);
			this.lblTransportProvisionne.TabIndex = 33;
			this.lblTransportProvisionne.Text = "10 000 000,98 $";
			this.lblTransportProvisionne.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.label7.Location = new System.Drawing.Point(192, 47);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(125, 15);
			this.label7.TabIndex = 32;
			this.label7.Text = "Transport provisionné";
			this.lblCout.Location = new System.Drawing.Point(12, 65);
			this.lblCout.Name = "lblCout";
			this.lblCout.Size = new System.Drawing.Size(120, 17);
			this.lblCout.TabIndex = 31;
			this.lblCout.Text = "10 000 000,98 $";
			this.lblCout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.label5.Location = new System.Drawing.Point(100, 47);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 15);
			this.label5.TabIndex = 30;
			this.label5.Text = "Coût";
			this.lblPrix.Location = new System.Drawing.Point(359, 65);
			this.lblPrix.Name = "lblPrix";
			this.lblPrix.Size = new System.Drawing.Size(120, 17);
			this.lblPrix.TabIndex = 35;
			this.lblPrix.Text = "10 000 000,98 $";
			this.lblPrix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.label2.Location = new System.Drawing.Point(447, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(28, 15);
			this.label2.TabIndex = 34;
			this.label2.Text = "Prix";
			this.lblMargeBrute.Location = new System.Drawing.Point(359, 121);
			this.lblMargeBrute.Name = "lblMargeBrute";
			this.lblMargeBrute.Size = new System.Drawing.Size(120, 17);
			this.lblMargeBrute.TabIndex = 41;
			this.lblMargeBrute.Text = "100 %";
			this.lblMargeBrute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.label3.Location = new System.Drawing.Point(391, 103);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 15);
			this.label3.TabIndex = 40;
			this.label3.Text = "Marge brute %";
			this.lblMajoration.Location = new System.Drawing.Point(197, 121);
			this.lblMajoration.Name = "lblMajoration";
			this.lblMajoration.Size = new System.Drawing.Size(120, 17);
			this.lblMajoration.TabIndex = 39;
			this.lblMajoration.Text = "100 %";
			this.lblMajoration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.label6.Location = new System.Drawing.Point(237, 103);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 15);
			this.label6.TabIndex = 38;
			this.label6.Text = "Majoration %";
			this.lblProfit.Location = new System.Drawing.Point(12, 121);
			this.lblProfit.Name = "lblProfit";
			this.lblProfit.Size = new System.Drawing.Size(120, 17);
			this.lblProfit.TabIndex = 37;
			this.lblProfit.Text = "10 000 000,98 $";
			this.lblProfit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.label9.Location = new System.Drawing.Point(100, 103);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(35, 15);
			this.label9.TabIndex = 36;
			this.label9.Text = "Profit";
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(522, 164);
			base.Controls.Add(this.lblMargeBrute);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.lblMajoration);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.lblProfit);
			base.Controls.Add(this.label9);
			base.Controls.Add(this.lblPrix);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.lblTransportProvisionne);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.lblCout);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.qRibbonCaption1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "frmFactureFournisseurProfitabilite";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Profitabilité";
			((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
