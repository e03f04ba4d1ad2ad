/*
 * Builds a printable list of requisitions that is grouped by Numero, with the detail rows of each
 * group followed by a footer showing its Commentaire. The constructor cleans the supplied list,
 * fills the report parameters from the header and translates fixed captions. Each time the page
 * header prints, PageHeader_BeforePrint rebuilds the filter lines and moves the column-title table
 * below them. The counter compteur is shared by three handlers. GroupFooter1_AfterPrint increments
 * it, and both panel handlers read its parity, so the detail rows and the footer of one group
 * share a background that alternates from group to group.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace RENSATIX.Rapports.Requisition
{
	public class XtraRequisition : XtraReport
	{
		private Font fontRegular, fontLevel1, fontLevel2, fontLevel3, fontLevel4, fontLevel5;
		/// <summary>
		/// Number of group footers printed so far. The panel handlers use its parity to pick the
		/// band colour.
		/// </summary>
		private int compteur;
		/// <summary>
		/// Filter lines currently placed in the page header.
		/// </summary>
		private readonly List<XRControl> filtreControls = new List<XRControl>();
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
		private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.Parameters.Parameter pTitle;
		private DevExpress.XtraReports.Parameters.Parameter pCompany;
		private DevExpress.XtraReports.Parameters.Parameter pFromDate;
		private DevExpress.XtraReports.Parameters.Parameter pToDate;
		private DevExpress.XtraReports.Parameters.Parameter pBranch;
		private DevExpress.XtraReports.UI.XRLabel xrLabel1;
		private DevExpress.XtraReports.UI.XRLabel xrLabel2;
		private DevExpress.XtraReports.UI.XRLabel xrLabel3;
		private DevExpress.XtraReports.UI.XRLabel xrLabel13;
		private DevExpress.XtraReports.UI.XRLabel xrLabel12;
		private DevExpress.XtraReports.UI.XRLabel xrLabel11;
		private DevExpress.XtraReports.UI.XRLabel xrLabel10;
		private DevExpress.XtraReports.UI.XRTable tblHeader;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
		private XRPageInfo xrPageInfo1;
		private XRLabel xrLabel22;
		private XRLabel xrLabel23;
		private XRLabel xrLabel24;
		private XRPageInfo xrPageInfo2;
		private XRTable xrTable1;
		private XRTableRow xrTableRow2;
		private XRTableCell xrTableCell7;
		private XRTableCell xrTableCell8;
		private XRTableCell xrTableCell9;
		private XRTableCell xrTableCell10;
		private XRTableCell xrTableCell15;
		private XRTableCell xrTableCell11;
		private XRTableCell xrTableCell12;
		private XRTableCell xrTableCell13;
		private DevExpress.XtraReports.Parameters.Parameter pSupplier;
		private DevExpress.DataAccess.ObjectBinding.ObjectDataSource Requisition;
		private GroupHeaderBand GroupHeader1;
		private GroupFooterBand GroupFooter1;
		private XRLabel xrLabel4;
		private DevExpress.XtraReports.Parameters.Parameter pStatut;
		private XRPanel xrPanel1;
		private XRPanel xrPanel2;
		private XRTableCell xrTableCell16;
		private XRTableCell xrTableCell14;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public XtraRequisition(ReportHeader header, List<Requisition> lstRequisition)
		{
			InitializeComponent();
			// Entries whose DateEnTransit holds the default date 0001-01-01 are set to null. The
			// "In transit" column then prints blank for them.
			lstRequisition.ForEach(r =>
			{
				if (r.DateEnTransit != null && r.DateEnTransit.Value.Date == new DateTime(1, 1, 1).Date)
					r.DateEnTransit = null;
			});
			// When the user changes page settings in the preview, the new paper size and
			// orientation are copied onto the report and the document is regenerated.
			PrintingSystem.PageSettingsChanged += new EventHandler((sender, e) =>
			{
				// Pass the formatting settings to the report. 
				this.PaperKind = PrintingSystem.PageSettings.PaperKind;
				this.Landscape = PrintingSystem.PageSettings.Landscape;
				// Recreate the report from scratch. 
				this.CreateDocument();
			});
			// This overwrites the footer text set in InitializeComponent, so the designer value is
			// never printed.
			xrLabel23.Text = Methodes.ReportFooterFinePrints();
			ChargerTraduction();
			pBranch.Value = header.Branch;
			pCompany.Value = header.Company;
			pFromDate.Value = header.FromDate;
			pSupplier.Value = header.Supplier;
			pTitle.Value = header.Title;
			pToDate.Value = header.ToDate;
			pStatut.Value = header.Statut;
			Requisition.DataSource = lstRequisition;
			// These fonts are used only by PageHeader_BeforePrint, which runs after construction
			// when the document is created.
			fontRegular = new Font("Segoe UI", 10);
			fontLevel1 = new Font("Segoe UI", 9, FontStyle.Bold);
			fontLevel2 = new Font("Segoe UI", 10, FontStyle.Bold);
			fontLevel3 = new Font("Segoe UI", 11, FontStyle.Bold);
			fontLevel4 = new Font("Segoe UI", 12, FontStyle.Bold);
			fontLevel5 = new Font("Segoe UI", 13, FontStyle.Bold);
		}

		/// <summary>
		/// The French captions are the designer defaults, so only the English case needs to replace
		/// them.
		/// </summary>
		private void ChargerTraduction()
		{
			if (Langue.IsAnglais())
			{
				xrLabel10.Text = "From";
				xrLabel13.Text = "To";
				xrTableCell1.Text = "Number";
				xrTableCell40.Text = "Starting date";
				xrTableCell2.Text = "Product";
				xrTableCell3.Text = "Quantity";
				xrTableCell5.Text = "Supplier";
				xrTableCell6.Text = "Status";
				xrLabel24.Text = "Printed on";
				xrTableCell14.Text = "In transit";
			}
		}

		/// <summary>
		/// The control is recorded as well as added, so the next header pass can take it back out
		/// of the band.
		/// </summary>
		private void AjouterFiltre(XRControl control)
		{
			filtreControls.Add(control);
			this.PageHeader.Controls.Add(control);
		}

		/// <summary>
		/// Runs for every printed page header. Without the removal step, the filter labels from
		/// earlier pages or rebuilds would pile up in the band.
		/// </summary>
		private void PageHeader_BeforePrint(object sender, CancelEventArgs e)
		{
			foreach (var c in filtreControls)
				this.PageHeader.Controls.Remove(c);
			filtreControls.Clear();
			// This is the vertical position for the first filter line. PrintFiltre receives it by
			// ref and may move it down for the next line.
			var countY = 90;
			// The "Filter by" heading appears only when at least one of the two filters is
			// non-blank. A null parameter value counts as blank.
			if (!string.IsNullOrWhiteSpace((string)pSupplier.Value) || !string.IsNullOrWhiteSpace((string)pStatut.Value))
				AjouterFiltre(MethodesRapport.PrintFiltre(fontLevel2, ref countY, Langue.IsAnglais() ? "Filter by" : "Filtrer par", this));
			if (!string.IsNullOrWhiteSpace((string)pStatut.Value))
				AjouterFiltre(MethodesRapport.PrintFiltre(fontRegular, ref countY, $"{(Langue.IsAnglais() ? "Status" : "Statut")} : {pStatut.Value}", this));
			if (!string.IsNullOrWhiteSpace((string)pSupplier.Value))
				AjouterFiltre(MethodesRapport.PrintFiltre(fontRegular, ref countY, $"{(Langue.IsAnglais() ? "Supplier" : "Fournisseur")} : {pSupplier.Value}", this));
			// The extra gap is added only when a filter line advanced countY. With no filters,
			// countY stays at 90 and the table is placed at y = 90.
			if (countY > 90) countY += fontRegular.Height;
			// The column titles are moved under the last filter line so the two never overlap.
			tblHeader.LocationF = new PointF(0, countY);
		}

		/// <summary>
		/// Example: while the second group prints, compteur is 1, so its footer panel is shaded
		/// ButtonFace. The first and third groups stay transparent.
		/// </summary>
		private void xrPanel1_BeforePrint(object sender, CancelEventArgs e)
		{
			if (compteur % 2 > 0)
				((XRPanel)sender).BackColor = SystemColors.ButtonFace;
			else
				((XRPanel)sender).BackColor = Color.Transparent;
		}

		/// <summary>
		/// The counter is incremented after the footer prints, so the next group's detail rows and
		/// footer pick up the opposite colour.
		/// </summary>
		private void GroupFooter1_AfterPrint(object sender, EventArgs e)
		{
			compteur++;
		}

		/// <summary>
		/// Detail rows use the same parity test as the footer panel, so every row of a group
		/// matches its footer.
		/// </summary>
		private void xrPanel2_BeforePrint(object sender, CancelEventArgs e)
		{
			if (compteur % 2 > 0)
				((XRPanel)sender).BackColor = SystemColors.ButtonFace;
			else
				((XRPanel)sender).BackColor = Color.Transparent;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose and not during finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrPanel2 = new DevExpress.XtraReports.UI.XRPanel();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell16 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            tblHeader = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell40 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            pTitle = new DevExpress.XtraReports.Parameters.Parameter();
            pCompany = new DevExpress.XtraReports.Parameters.Parameter();
            pBranch = new DevExpress.XtraReports.Parameters.Parameter();
            pToDate = new DevExpress.XtraReports.Parameters.Parameter();
            pFromDate = new DevExpress.XtraReports.Parameters.Parameter();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            pSupplier = new DevExpress.XtraReports.Parameters.Parameter();
            Requisition = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            pStatut = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Requisition).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.Add(xrPanel2);
            Detail.HeightF = 20.83333F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPanel2
            // 
            xrPanel2.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrPanel2.Controls.Add(xrTable1);
            xrPanel2.LocationFloat = new DevExpress.Utils.PointFloat(0.1248678F, 0F);
            xrPanel2.Name = "xrPanel2";
            xrPanel2.SizeF = new System.Drawing.SizeF(999.8751F, 20.83333F);
            xrPanel2.BeforePrint += xrPanel2_BeforePrint;
            // 
            // xrTable1
            // 
            xrTable1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrTable1.Font = new Font("Times New Roman", 8.25F);
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable1.SizeF = new System.Drawing.SizeF(999.7502F, 19F);
            xrTable1.StylePriority.UseFont = false;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell7, xrTableCell8, xrTableCell16, xrTableCell9, xrTableCell10, xrTableCell15, xrTableCell11, xrTableCell12, xrTableCell13 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.CanGrow = false;
            xrTableCell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Numero]") });
            xrTableCell7.Font = new Font("Segoe UI", 8.25F);
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.StylePriority.UseFont = false;
            xrTableCell7.StylePriority.UseTextAlignment = false;
            xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell7.Weight = 0.65625D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.CanGrow = false;
            xrTableCell8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DateOuverture]") });
            xrTableCell8.Font = new Font("Segoe UI", 8.25F);
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.StylePriority.UseFont = false;
            xrTableCell8.StylePriority.UseTextAlignment = false;
            xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell8.TextFormatString = "{0:yyyy-MM-dd}";
            xrTableCell8.Weight = 0.9796860756161281D;
            // 
            // xrTableCell16
            // 
            xrTableCell16.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DateEnTransit]") });
            xrTableCell16.Font = new Font("Segoe UI", 8.25F);
            xrTableCell16.Multiline = true;
            xrTableCell16.Name = "xrTableCell16";
            xrTableCell16.StylePriority.UseFont = false;
            xrTableCell16.StylePriority.UseTextAlignment = false;
            xrTableCell16.Text = "xrTableCell16";
            xrTableCell16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell16.TextFormatString = "{0:yyyy-MM-dd}";
            xrTableCell16.Weight = 0.98113404682586064D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.CanShrink = true;
            xrTableCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Produit]") });
            xrTableCell9.Font = new Font("Segoe UI", 8.25F);
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            xrTableCell9.StylePriority.UseFont = false;
            xrTableCell9.StylePriority.UsePadding = false;
            xrTableCell9.StylePriority.UseTextAlignment = false;
            xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell9.Weight = 3.8537102377154375D;
            // 
            // xrTableCell10
            // 
            xrTableCell10.CanShrink = true;
            xrTableCell10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Quantite]") });
            xrTableCell10.Font = new Font("Segoe UI", 8.25F);
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.StylePriority.UseFont = false;
            xrTableCell10.StylePriority.UseTextAlignment = false;
            xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell10.TextFormatString = "{0:n2}";
            xrTableCell10.Weight = 0.75213695915285245D;
            // 
            // xrTableCell15
            // 
            xrTableCell15.CanGrow = false;
            xrTableCell15.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[UM]") });
            xrTableCell15.Font = new Font("Segoe UI", 8.25F);
            xrTableCell15.Name = "xrTableCell15";
            xrTableCell15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrTableCell15.StylePriority.UseFont = false;
            xrTableCell15.StylePriority.UsePadding = false;
            xrTableCell15.StylePriority.UseTextAlignment = false;
            xrTableCell15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell15.Weight = 0.2477459109765385D;
            // 
            // xrTableCell11
            // 
            xrTableCell11.CanShrink = true;
            xrTableCell11.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[RMA]") });
            xrTableCell11.Font = new Font("Segoe UI", 8.25F);
            xrTableCell11.Name = "xrTableCell11";
            xrTableCell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell11.StylePriority.UseFont = false;
            xrTableCell11.StylePriority.UsePadding = false;
            xrTableCell11.StylePriority.UseTextAlignment = false;
            xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell11.Weight = 0.99821737252965582D;
            // 
            // xrTableCell12
            // 
            xrTableCell12.CanShrink = true;
            xrTableCell12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Fournisseur]") });
            xrTableCell12.Font = new Font("Segoe UI", 8.25F);
            xrTableCell12.Name = "xrTableCell12";
            xrTableCell12.StylePriority.UseFont = false;
            xrTableCell12.StylePriority.UseTextAlignment = false;
            xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell12.Weight = 1.7681221565301382D;
            // 
            // xrTableCell13
            // 
            xrTableCell13.CanShrink = true;
            xrTableCell13.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[StatutToString]") });
            xrTableCell13.Font = new Font("Segoe UI", 8.25F);
            xrTableCell13.Name = "xrTableCell13";
            xrTableCell13.StylePriority.UseFont = false;
            xrTableCell13.StylePriority.UseTextAlignment = false;
            xrTableCell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell13.Weight = 0.74020763212208803D;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 25F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 25F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            PageHeader.Controls.Add(xrLabel1);
            PageHeader.Controls.Add(xrLabel2);
            PageHeader.Controls.Add(xrLabel3);
            PageHeader.Controls.Add(xrLabel13);
            PageHeader.Controls.Add(xrLabel12);
            PageHeader.Controls.Add(xrLabel11);
            PageHeader.Controls.Add(xrLabel10);
            PageHeader.Controls.Add(tblHeader);
            PageHeader.HeightF = 123.9583F;
            PageHeader.Name = "PageHeader";
            PageHeader.BeforePrint += PageHeader_BeforePrint;
            // 
            // xrLabel1
            // 
            xrLabel1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrLabel1.BorderColor = Color.FromArgb(70, 130, 180);
            xrLabel1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel1.BorderWidth = 3F;
            xrLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pTitle") });
            xrLabel1.Font = new Font("Segoe UI", 14F);
            xrLabel1.ForeColor = Color.FromArgb(70, 130, 180);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(1000F, 40.54165F);
            xrLabel1.StylePriority.UseBorderColor = false;
            xrLabel1.StylePriority.UseBorders = false;
            xrLabel1.StylePriority.UseBorderWidth = false;
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseForeColor = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pCompany") });
            xrLabel2.Font = new Font("Segoe UI", 9.75F);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 49.54165F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(351.0417F, 20.91665F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pBranch") });
            xrLabel3.Font = new Font("Segoe UI", 9.75F);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 70.4583F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(351.0417F, 20.91663F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel13
            // 
            xrLabel13.Font = new Font("Segoe UI", 9.75F);
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(363.0208F, 70.45826F);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(91.14584F, 20.91666F);
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.Text = "Au";
            // 
            // xrLabel12
            // 
            xrLabel12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pToDate") });
            xrLabel12.Font = new Font("Segoe UI", 9.75F);
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(454.1667F, 70.45826F);
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new System.Drawing.SizeF(294.8334F, 20.91666F);
            xrLabel12.StylePriority.UseFont = false;
            xrLabel12.TextFormatString = "{0:MMMM d, yyyy}";
            // 
            // xrLabel11
            // 
            xrLabel11.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pFromDate") });
            xrLabel11.Font = new Font("Segoe UI", 9.75F);
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(454.1667F, 49.54166F);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(294.8334F, 20.91665F);
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.TextFormatString = "{0:MMMM d, yyyy}";
            // 
            // xrLabel10
            // 
            xrLabel10.Font = new Font("Segoe UI", 9.75F);
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(363.0208F, 49.54166F);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(91.14584F, 20.91665F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.Text = "Du";
            // 
            // tblHeader
            // 
            tblHeader.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            tblHeader.BackColor = Color.FromArgb(70, 130, 180);
            tblHeader.BorderColor = Color.FromArgb(176, 196, 222);
            tblHeader.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            tblHeader.BorderWidth = 1F;
            tblHeader.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            tblHeader.ForeColor = Color.White;
            tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 91.37492F);
            tblHeader.Name = "tblHeader";
            tblHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            tblHeader.SizeF = new System.Drawing.SizeF(1000F, 25F);
            tblHeader.StylePriority.UseBackColor = false;
            tblHeader.StylePriority.UseBorderColor = false;
            tblHeader.StylePriority.UseBorders = false;
            tblHeader.StylePriority.UseBorderWidth = false;
            tblHeader.StylePriority.UseFont = false;
            tblHeader.StylePriority.UseForeColor = false;
            tblHeader.StylePriority.UseTextAlignment = false;
            tblHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1, xrTableCell40, xrTableCell14, xrTableCell2, xrTableCell3, xrTableCell4, xrTableCell5, xrTableCell6 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.BackColor = Color.SteelBlue;
            xrTableCell1.BorderColor = Color.DimGray;
            xrTableCell1.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell1.CanGrow = false;
            xrTableCell1.ForeColor = Color.White;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.StylePriority.UseBackColor = false;
            xrTableCell1.StylePriority.UseBorderColor = false;
            xrTableCell1.StylePriority.UseBorderDashStyle = false;
            xrTableCell1.StylePriority.UseBorders = false;
            xrTableCell1.StylePriority.UseForeColor = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "Numéro";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell1.Weight = 0.65625001751533614D;
            // 
            // xrTableCell40
            // 
            xrTableCell40.BackColor = Color.SteelBlue;
            xrTableCell40.BorderColor = Color.DimGray;
            xrTableCell40.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell40.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell40.CanGrow = false;
            xrTableCell40.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            xrTableCell40.ForeColor = Color.White;
            xrTableCell40.Name = "xrTableCell40";
            xrTableCell40.StylePriority.UseBackColor = false;
            xrTableCell40.StylePriority.UseBorderColor = false;
            xrTableCell40.StylePriority.UseBorderDashStyle = false;
            xrTableCell40.StylePriority.UseBorders = false;
            xrTableCell40.StylePriority.UseFont = false;
            xrTableCell40.StylePriority.UseForeColor = false;
            xrTableCell40.StylePriority.UseTextAlignment = false;
            xrTableCell40.Text = "Date ouverture";
            xrTableCell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell40.Weight = 0.98125018016762494D;
            // 
            // xrTableCell14
            // 
            xrTableCell14.BackColor = Color.SteelBlue;
            xrTableCell14.BorderColor = Color.DimGray;
            xrTableCell14.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell14.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell14.ForeColor = Color.White;
            xrTableCell14.Multiline = true;
            xrTableCell14.Name = "xrTableCell14";
            xrTableCell14.StylePriority.UseBackColor = false;
            xrTableCell14.StylePriority.UseBorderColor = false;
            xrTableCell14.StylePriority.UseBorderDashStyle = false;
            xrTableCell14.StylePriority.UseBorders = false;
            xrTableCell14.StylePriority.UseForeColor = false;
            xrTableCell14.StylePriority.UseTextAlignment = false;
            xrTableCell14.Text = "En transit";
            xrTableCell14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell14.Weight = 0.98125018016762494D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.BackColor = Color.SteelBlue;
            xrTableCell2.BorderColor = Color.DimGray;
            xrTableCell2.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell2.CanShrink = true;
            xrTableCell2.ForeColor = Color.White;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            xrTableCell2.StylePriority.UseBackColor = false;
            xrTableCell2.StylePriority.UseBorderColor = false;
            xrTableCell2.StylePriority.UseBorderDashStyle = false;
            xrTableCell2.StylePriority.UseBorders = false;
            xrTableCell2.StylePriority.UseForeColor = false;
            xrTableCell2.StylePriority.UsePadding = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.Text = "Produit";
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell2.Weight = 3.8541666384850717D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.BackColor = Color.SteelBlue;
            xrTableCell3.BorderColor = Color.DimGray;
            xrTableCell3.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell3.CanShrink = true;
            xrTableCell3.ForeColor = Color.White;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.StylePriority.UseBackColor = false;
            xrTableCell3.StylePriority.UseBorderColor = false;
            xrTableCell3.StylePriority.UseBorderDashStyle = false;
            xrTableCell3.StylePriority.UseBorders = false;
            xrTableCell3.StylePriority.UseForeColor = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.Text = "Quantité";
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell3.Weight = 1.00000051768122D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.BackColor = Color.SteelBlue;
            xrTableCell4.BorderColor = Color.DimGray;
            xrTableCell4.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell4.CanShrink = true;
            xrTableCell4.ForeColor = Color.White;
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell4.StylePriority.UseBackColor = false;
            xrTableCell4.StylePriority.UseBorderColor = false;
            xrTableCell4.StylePriority.UseBorderDashStyle = false;
            xrTableCell4.StylePriority.UseBorders = false;
            xrTableCell4.StylePriority.UseForeColor = false;
            xrTableCell4.StylePriority.UsePadding = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "R.M.A.";
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell4.Weight = 0.99833441735291925D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.BackColor = Color.SteelBlue;
            xrTableCell5.BorderColor = Color.DimGray;
            xrTableCell5.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell5.CanShrink = true;
            xrTableCell5.ForeColor = Color.White;
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.StylePriority.UseBackColor = false;
            xrTableCell5.StylePriority.UseBorderColor = false;
            xrTableCell5.StylePriority.UseBorderDashStyle = false;
            xrTableCell5.StylePriority.UseBorders = false;
            xrTableCell5.StylePriority.UseForeColor = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.Text = "Fournisseur";
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell5.Weight = 1.7683318940328432D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.BackColor = Color.SteelBlue;
            xrTableCell6.BorderColor = Color.DimGray;
            xrTableCell6.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell6.CanShrink = true;
            xrTableCell6.ForeColor = Color.White;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.StylePriority.UseBackColor = false;
            xrTableCell6.StylePriority.UseBorderColor = false;
            xrTableCell6.StylePriority.UseBorderDashStyle = false;
            xrTableCell6.StylePriority.UseBorders = false;
            xrTableCell6.StylePriority.UseForeColor = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.Text = "Statut";
            xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell6.Weight = 0.74166687787173923D;
            // 
            // pTitle
            // 
            pTitle.Description = "Title";
            pTitle.Name = "pTitle";
            pTitle.Visible = false;
            // 
            // pCompany
            // 
            pCompany.Description = "Company";
            pCompany.Name = "pCompany";
            pCompany.Visible = false;
            // 
            // pBranch
            // 
            pBranch.Description = "Branch";
            pBranch.Name = "pBranch";
            pBranch.Visible = false;
            // 
            // pToDate
            // 
            pToDate.Description = "To Date";
            pToDate.Name = "pToDate";
            pToDate.Visible = false;
            // 
            // pFromDate
            // 
            pFromDate.Description = "From Date";
            pFromDate.Name = "pFromDate";
            pFromDate.Visible = false;
            // 
            // PageFooter
            // 
            PageFooter.Controls.Add(xrPageInfo1);
            PageFooter.Controls.Add(xrLabel22);
            PageFooter.Controls.Add(xrLabel23);
            PageFooter.Controls.Add(xrLabel24);
            PageFooter.Controls.Add(xrPageInfo2);
            PageFooter.HeightF = 34.62502F;
            PageFooter.Name = "PageFooter";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrPageInfo1.Font = new Font("Segoe UI", 12F);
            xrPageInfo1.ForeColor = Color.DimGray;
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(900.8334F, 11.625F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 7, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(99.04175F, 23F);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.StylePriority.UseForeColor = false;
            xrPageInfo1.StylePriority.UsePadding = false;
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrPageInfo1.TextFormatString = "{0} | {1}";
            // 
            // xrLabel22
            // 
            xrLabel22.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrLabel22.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            xrLabel22.ForeColor = Color.FromArgb(70, 130, 180);
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(851.9167F, 11.625F);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(48.91663F, 23F);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UseForeColor = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "Page";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel23
            // 
            xrLabel23.Font = new Font("Segoe UI", 6.75F);
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.04167F);
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(361.4585F, 12.58335F);
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.rensatix." +
    "example";
            // 
            // xrLabel24
            // 
            xrLabel24.Font = new Font("Segoe UI", 6.75F);
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0F, 9.458316F);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(61.45846F, 12.58335F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.Text = "Imprimé le";
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new Font("Segoe UI", 7F);
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(61.45843F, 9.458316F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.SizeF = new System.Drawing.SizeF(300F, 12.58335F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrPageInfo2.TextFormatString = "{0:MMMM d, yyyy}";
            // 
            // pSupplier
            // 
            pSupplier.Description = "Supplier";
            pSupplier.Name = "pSupplier";
            pSupplier.Visible = false;
            // 
            // Requisition
            // 
            this.Requisition.DataSource = typeof(Requisition);
            this.Requisition.Name = "Requisition";
            // 
            // GroupHeader1
            // 
            GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("Numero", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            GroupHeader1.HeightF = 0F;
            GroupHeader1.Name = "GroupHeader1";
            // 
            // GroupFooter1
            // 
            GroupFooter1.Controls.Add(xrPanel1);
            GroupFooter1.HeightF = 31.25002F;
            GroupFooter1.Name = "GroupFooter1";
            GroupFooter1.AfterPrint += GroupFooter1_AfterPrint;
            // 
            // xrPanel1
            // 
            xrPanel1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrPanel1.BackColor = Color.Transparent;
            xrPanel1.Controls.Add(xrLabel4);
            xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrPanel1.Name = "xrPanel1";
            xrPanel1.SizeF = new System.Drawing.SizeF(999.8751F, 22.99999F);
            xrPanel1.StylePriority.UseBackColor = false;
            xrPanel1.BeforePrint += xrPanel1_BeforePrint;
            // 
            // xrLabel4
            // 
            xrLabel4.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrLabel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Commentaire]") });
            xrLabel4.Font = new Font("Segoe UI", 8.25F);
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0.1248678F, 0F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(999.7502F, 23F);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pStatut
            // 
            pStatut.Description = "Statut";
            pStatut.Name = "pStatut";
            pStatut.Visible = false;
            // 
            // XtraRequisition
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin, PageHeader, PageFooter, GroupHeader1, GroupFooter1 });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { Requisition });
            DataSource = Requisition;
            Landscape = true;
            Margins = new DevExpress.Drawing.DXMargins(50F, 50F, 25F, 25F);
            PageHeight = 850;
            PageWidth = 1100;
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pFromDate, pToDate, pBranch, pSupplier, pStatut });
            Version = "19.1";
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).EndInit();
            ((System.ComponentModel.ISupportInitialize)Requisition).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();

		}
		#endregion
	}
}
