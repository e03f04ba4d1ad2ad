/*
 * Prints a report of merchandise returned to the warehouse, with one group per return and a row
 * for each of its product lines. The constructor puts the filter strings into report parameters,
 * binds the given VmProduitRetourne list as data, then sets French or English captions. While
 * printing, the page header rebuilds a stack of filter lines above the column titles. The group
 * header and detail row share compteur to shade returns alternately. A change of page settings in
 * the preview rebuilds the document with the new paper and orientation.
 */
#region

using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using RENSATIX.VirtualMode;
using RENSATIX.Rapports;

#endregion

namespace RENSATIX.Impression.Client
{
	public class XtraProduitsRetournes : XtraReport
	{
		/// <summary>
		/// Index of the return group being printed. It starts at -1 so the first group becomes 0,
		/// and the detail rows read it so every line of a return takes that return's shade.
		/// </summary>
		private int compteur;
		private Font fontRegular;
		private Font fontLevel2;

		private DetailBand Detail;
		private TopMarginBand TopMargin;
		private BottomMarginBand BottomMargin;
		private PageHeaderBand ReportHeader;
		private XRTable tblHeader;
		private XRTableRow xrTableRow1;
		private XRTableCell xrTableCell1;
		private XRTableCell xrTableCell2;
		private XRTableCell xrTableCell3;
		private DevExpress.XtraReports.Parameters.Parameter pBranch;
		private XRLabel xrLabel2;
		private XRLabel xrLabel1;
		private DevExpress.XtraReports.Parameters.Parameter pTitle;
		private PageFooterBand PageFooter;
		private XRPageInfo xrPageInfo2;
		private XRLabel xrLabel24;
		private XRLabel xrLabel23;
		private XRLabel xrLabel22;
		private XRPageInfo xrPageInfo1;
		private XRControlStyle xrControlStyle1;
		private DevExpress.XtraReports.Parameters.Parameter pCustomer;
		private DevExpress.XtraReports.Parameters.Parameter pProduct;
		private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
		private XRTable xrTable2;
		private XRTableRow xrTableRow2;
		private XRTableCell xrTableCell4;
		private XRTableCell xrTableCell5;
		private XRTableCell xrTableCell6;
		private XRTableCell xrTableCell7;
		private GroupHeaderBand RetourGroupHeader;
		private XRLabel xrLabel14;
		private XRLabel xrLabel15;
		private XRLabel xrLabel8;
		private XRLabel xrLabel5;
		private XRLabel xrLabel4;
		private XRPanel xrPanel1;
		private XRLabel xrLabel17;
		private XRLabel xrLabel7;
		private XRLabel xrLabel16;
		private XRLabel xrLabel6;
		private XRLabel xrLabel9;
		private DevExpress.XtraReports.Parameters.Parameter pCompany;
		private DevExpress.XtraReports.Parameters.Parameter pDate;
		private DevExpress.XtraReports.Parameters.Parameter pAddress;
		private DevExpress.XtraReports.Parameters.Parameter pReference;
		private IContainer components = null;

		public XtraProduitsRetournes(string company, string date, string client, string adr, string reference, string produit, string succ, List<VmProduitRetourne> source)
		{
			InitializeComponent();

			// Paper kind and orientation are copied onto the report before CreateDocument; without
			// that the rebuilt document would keep the old layout.
			PrintingSystem.PageSettingsChanged += (sender, e) =>
				{
					PaperKind = PrintingSystem.PageSettings.PaperKind;
					Landscape = PrintingSystem.PageSettings.Landscape;
					CreateDocument();
				};
			// Set after InitializeComponent, so this footer text replaces the label's default
			// text.
			xrLabel23.Text = Methodes.ReportFooterFinePrints();
			pCompany.Value = company;
			pDate.Value = date;
			pCustomer.Value = client;
			pAddress.Value = adr;
			pReference.Value = reference;
			pProduct.Value = produit;
			pBranch.Value = succ;
			objectDataSource1.DataSource = source;
			// Must follow the parameter assignments: Chargement hides every parameter and creates
			// the fonts that ReportHeader_BeforePrint needs later.
			ChargerTraduction();
			Chargement();
		}

        #region Methodes

        /// <summary>
        /// Only English needs caption changes, because the labels already hold French text; French
        /// gets just its title.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                pTitle.Value = "Return of merchandise to warehouse";
                xrTableCell2.Text = "Line - Product";
                xrTableCell3.Text = "Quantity";
                xrLabel4.Text = "Customer : ";
                xrLabel6.Text = "Return date : ";
                xrLabel15.Text = "Reference : ";
                xrLabel16.Text = "Return branch : ";
                xrLabel8.Text = "Delivery address : ";
            }
            else pTitle.Value = "Retour de marchandise à l'entrepôt";
        }

        /// <summary>
        /// Hiding each parameter keeps the preview from prompting for values that the constructor
        /// already supplied.
        /// </summary>
        private void Chargement()
		{
			fontRegular = new Font("Segoe UI", 10f);
			fontLevel2 = new Font("Segoe UI", 10f, FontStyle.Bold);
			foreach (DevExpress.XtraReports.Parameters.Parameter parameter in Parameters)
				parameter.Visible = false;
			compteur = -1;
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs once per return group. An odd count gives ButtonFace and an even one white: the
        /// first group (0) is white and the second (1) is shaded.
        /// </summary>
        private void RetourGroupHeader_BeforePrint(object sender, CancelEventArgs e)
		{
			compteur++;
			if (compteur % 2 > 0)
				(sender as GroupHeaderBand).BackColor = SystemColors.ButtonFace;
			else
				(sender as GroupHeaderBand).BackColor = Color.White;
        }

		/// <summary>
		/// Reads compteur without changing it, so each product line matches the shade of the group
		/// header above it.
		/// </summary>
		private void xrTableRow2_BeforePrint(object sender, CancelEventArgs e)
		{
			foreach (XRTableCell cell in (sender as XRTableRow).Cells)
			{
				if (compteur % 2 > 0)
					cell.BackColor = SystemColors.ButtonFace;
				else
					cell.BackColor = Color.White;
			}
        }

		/// <summary>
		/// Each PrintFiltre call gets y by reference, and the final y decides where tblHeader is
		/// placed.
		/// </summary>
		private void ReportHeader_BeforePrint(object sender, CancelEventArgs e)
		{
			int y = 50;

			// Filter lines from a previous page or build are removed first; only the designer
			// controls stay.
			for (int i = ReportHeader.Controls.Count - 1; i >= 0; i--)
			{
				XRControl control = ReportHeader.Controls[i];
				if (control != tblHeader && control != xrLabel1 && control != xrLabel2)
					ReportHeader.Controls.RemoveAt(i);
			}

			// The heading appears only when at least one of the six filters is non-blank. A
			// parameter value that is not a string counts as blank, through the as cast.
			if (!string.IsNullOrWhiteSpace(pBranch.Value as string) ||
				!string.IsNullOrWhiteSpace(pCustomer.Value as string) ||
				!string.IsNullOrWhiteSpace(pDate.Value as string) ||
				!string.IsNullOrWhiteSpace(pProduct.Value as string) ||
				!string.IsNullOrWhiteSpace(pAddress.Value as string) ||
				!string.IsNullOrWhiteSpace(pReference.Value as string))
			{
				ReportHeader.Controls.Add(MethodesRapport.PrintFiltre(fontLevel2, ref y, Langue.IsAnglais() ? "Filter by" : "Filtrer par", this));
			}

			if (!string.IsNullOrWhiteSpace(pBranch.Value as string))
			{
				ReportHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref y, $"{(Langue.IsAnglais() ? "Branch" : "Succursale")} : {(string)pBranch.Value}", this));
			}

			if (!string.IsNullOrWhiteSpace(pCustomer.Value as string))
			{
				ReportHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref y, $"{(Langue.IsAnglais() ? "Customer" : "Client")} : {(string)pCustomer.Value}", this));
			}

			if (!string.IsNullOrWhiteSpace(pDate.Value as string))
			{
				ReportHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref y, $"{(Langue.IsAnglais() ? "Return date" : "Date de retour")} : {(string)pDate.Value}", this));
			}

			if (!string.IsNullOrWhiteSpace(pProduct.Value as string))
			{
				ReportHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref y, $"{(Langue.IsAnglais() ? "Product" : "Produit")} : {(string)pProduct.Value}", this));
			}

			if (!string.IsNullOrWhiteSpace(pAddress.Value as string))
			{
				ReportHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref y, $"{(Langue.IsAnglais() ? "Delivery address" : "Adresse de livraison")} : {(string)pAddress.Value}", this));
			}

			if (!string.IsNullOrWhiteSpace(pReference.Value as string))
			{
				ReportHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref y, $"{(Langue.IsAnglais() ? "Reference" : "Référence")} : {(string)pReference.Value}", this));
			}
			// Once the filter lines have pushed y past 100, one regular line height is added as a
			// gap before the column titles. With no filters, y stays 50 and the table sits at 50.
			if (y > 100)
                y += fontRegular.Height;
            tblHeader.LocationF = new PointF(0, y);
        }

		#endregion

		#region Designer

		/// <summary>
		/// components owns objectDataSource1, so disposing it releases the data source as well.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The return group uses IdRetour with no sort order, so rows form one group only while
		/// they are adjacent. The list passed in must keep each return's lines together. Quantity
		/// is bound with two decimals, and the page header title and company labels are bound to
		/// pTitle and pCompany.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			Detail = new DetailBand();
			xrTable2 = new XRTable();
			xrTableRow2 = new XRTableRow();
			xrTableCell4 = new XRTableCell();
			xrTableCell5 = new XRTableCell();
			xrTableCell6 = new XRTableCell();
			xrTableCell7 = new XRTableCell();
			TopMargin = new TopMarginBand();
			BottomMargin = new BottomMarginBand();
			ReportHeader = new PageHeaderBand();
			tblHeader = new XRTable();
			xrTableRow1 = new XRTableRow();
			xrTableCell1 = new XRTableCell();
			xrTableCell2 = new XRTableCell();
			xrTableCell3 = new XRTableCell();
			xrLabel2 = new XRLabel();
			pCompany = new DevExpress.XtraReports.Parameters.Parameter();
			xrLabel1 = new XRLabel();
			pTitle = new DevExpress.XtraReports.Parameters.Parameter();
			pBranch = new DevExpress.XtraReports.Parameters.Parameter();
			PageFooter = new PageFooterBand();
			xrPageInfo2 = new XRPageInfo();
			xrLabel24 = new XRLabel();
			xrLabel23 = new XRLabel();
			xrLabel22 = new XRLabel();
			xrPageInfo1 = new XRPageInfo();
			xrControlStyle1 = new XRControlStyle();
			pCustomer = new DevExpress.XtraReports.Parameters.Parameter();
			pProduct = new DevExpress.XtraReports.Parameters.Parameter();
			RetourGroupHeader = new GroupHeaderBand();
			xrPanel1 = new XRPanel();
			xrLabel17 = new XRLabel();
			xrLabel7 = new XRLabel();
			xrLabel16 = new XRLabel();
			xrLabel6 = new XRLabel();
			xrLabel5 = new XRLabel();
			xrLabel14 = new XRLabel();
			xrLabel4 = new XRLabel();
			xrLabel8 = new XRLabel();
			xrLabel15 = new XRLabel();
			xrLabel9 = new XRLabel();
			pDate = new DevExpress.XtraReports.Parameters.Parameter();
			pAddress = new DevExpress.XtraReports.Parameters.Parameter();
			pReference = new DevExpress.XtraReports.Parameters.Parameter();
			objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
			((ISupportInitialize)xrTable2).BeginInit();
			((ISupportInitialize)tblHeader).BeginInit();
			((ISupportInitialize)objectDataSource1).BeginInit();
			((ISupportInitialize)this).BeginInit();
			//
			// Detail
			//
			Detail.Controls.AddRange(new XRControl[] { xrTable2 });
			Detail.HeightF = 25f;
			Detail.Name = "Detail";
			Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
			Detail.TextAlignment = TextAlignment.TopLeft;
			//
			// xrTable2
			//
			xrTable2.AnchorHorizontal = HorizontalAnchorStyles.Both;
			xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(1.041656f, 0f);
			xrTable2.Name = "xrTable2";
			xrTable2.Rows.AddRange(new XRTableRow[] { xrTableRow2 });
			xrTable2.SizeF = new SizeF(747.9583f, 25f);
			//
			// xrTableRow2
			//
			xrTableRow2.Cells.AddRange(new XRTableCell[] { xrTableCell4, xrTableCell5, xrTableCell6, xrTableCell7 });
			xrTableRow2.Name = "xrTableRow2";
			xrTableRow2.Weight = 1d;
			xrTableRow2.BeforePrint += new BeforePrintEventHandler(xrTableRow2_BeforePrint);
			//
			// xrTableCell4
			//
			xrTableCell4.BackColor = Color.Transparent;
			xrTableCell4.Borders = BorderSide.None;
			xrTableCell4.CanGrow = false;
			xrTableCell4.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrTableCell4.Name = "xrTableCell4";
			xrTableCell4.Padding = new PaddingInfo(2, 0, 0, 0, 100f);
			xrTableCell4.StylePriority.UseBackColor = false;
			xrTableCell4.StylePriority.UseBorders = false;
			xrTableCell4.StylePriority.UseFont = false;
			xrTableCell4.StylePriority.UsePadding = false;
			xrTableCell4.StylePriority.UseTextAlignment = false;
			xrTableCell4.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell4.Weight = 0.751260854694024;
			//
			// xrTableCell5
			//
			xrTableCell5.BackColor = Color.Transparent;
			xrTableCell5.Borders = BorderSide.None;
			xrTableCell5.CanShrink = true;
			xrTableCell5.Font = new DXFont("Segoe UI", 8.5f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrTableCell5.Name = "xrTableCell5";
			xrTableCell5.StylePriority.UseBackColor = false;
			xrTableCell5.StylePriority.UseBorders = false;
			xrTableCell5.StylePriority.UseFont = false;
			xrTableCell5.StylePriority.UseTextAlignment = false;
			xrTableCell5.Text = "[Ligne] - [Produit]";
			xrTableCell5.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell5.Weight = 2.2747977092954077;
			//
			// xrTableCell6
			//
			xrTableCell6.BackColor = Color.Transparent;
			xrTableCell6.Borders = BorderSide.None;
			xrTableCell6.CanShrink = true;
			xrTableCell6.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Quantite", "{0:n2}") });
			xrTableCell6.Font = new DXFont("Segoe UI", 8.5f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrTableCell6.Name = "xrTableCell6";
			xrTableCell6.StylePriority.UseBackColor = false;
			xrTableCell6.StylePriority.UseBorders = false;
			xrTableCell6.StylePriority.UseFont = false;
			xrTableCell6.StylePriority.UseTextAlignment = false;
			xrTableCell6.TextAlignment = TextAlignment.MiddleRight;
			xrTableCell6.Weight = 0.4940452234099799;
			//
			// xrTableCell7
			//
			xrTableCell7.BackColor = Color.Transparent;
			xrTableCell7.Borders = BorderSide.None;
			xrTableCell7.CanGrow = false;
			xrTableCell7.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "UM") });
			xrTableCell7.Font = new DXFont("Segoe UI", 8.5f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrTableCell7.Name = "xrTableCell7";
			xrTableCell7.Padding = new PaddingInfo(2, 3, 0, 0, 100f);
			xrTableCell7.StylePriority.UseBackColor = false;
			xrTableCell7.StylePriority.UseBorders = false;
			xrTableCell7.StylePriority.UseFont = false;
			xrTableCell7.StylePriority.UsePadding = false;
			xrTableCell7.StylePriority.UseTextAlignment = false;
			xrTableCell7.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell7.Weight = 0.25217102046177553;
			//
			// TopMargin
			//
			TopMargin.HeightF = 26f;
			TopMargin.Name = "TopMargin";
			TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
			TopMargin.TextAlignment = TextAlignment.TopLeft;
			//
			// BottomMargin
			//
			BottomMargin.HeightF = 23f;
			BottomMargin.Name = "BottomMargin";
			BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
			BottomMargin.TextAlignment = TextAlignment.TopLeft;
			//
			// ReportHeader
			//
			ReportHeader.Controls.AddRange(new XRControl[] { tblHeader, xrLabel2, xrLabel1 });
			ReportHeader.HeightF = 75.95831f;
			ReportHeader.Name = "ReportHeader";
			ReportHeader.BeforePrint += new BeforePrintEventHandler(ReportHeader_BeforePrint);
			//
			// tblHeader
			//
			tblHeader.AnchorHorizontal = HorizontalAnchorStyles.Both;
			tblHeader.BackColor = Color.FromArgb(70, 130, 180);
			tblHeader.BorderColor = Color.FromArgb(176, 196, 222);
			tblHeader.Borders = BorderSide.Top;
			tblHeader.BorderWidth = 1f;
			tblHeader.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			tblHeader.ForeColor = Color.White;
			tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0f, 50.95831f);
			tblHeader.Name = "tblHeader";
			tblHeader.Rows.AddRange(new XRTableRow[] { xrTableRow1 });
			tblHeader.SizeF = new SizeF(748.9617f, 25f);
			tblHeader.StylePriority.UseBackColor = false;
			tblHeader.StylePriority.UseBorderColor = false;
			tblHeader.StylePriority.UseBorders = false;
			tblHeader.StylePriority.UseBorderWidth = false;
			tblHeader.StylePriority.UseFont = false;
			tblHeader.StylePriority.UseForeColor = false;
			tblHeader.StylePriority.UseTextAlignment = false;
			tblHeader.TextAlignment = TextAlignment.MiddleCenter;
			//
			// xrTableRow1
			//
			xrTableRow1.Cells.AddRange(new XRTableCell[] { xrTableCell1, xrTableCell2, xrTableCell3 });
			xrTableRow1.Name = "xrTableRow1";
			xrTableRow1.Weight = 1d;
			//
			// xrTableCell1
			//
			xrTableCell1.BackColor = Color.SteelBlue;
			xrTableCell1.BorderColor = Color.DimGray;
			xrTableCell1.BorderDashStyle = BorderDashStyle.DashDot;
			xrTableCell1.Borders = BorderSide.None;
			xrTableCell1.CanGrow = false;
			xrTableCell1.ForeColor = Color.White;
			xrTableCell1.Name = "xrTableCell1";
			xrTableCell1.Padding = new PaddingInfo(2, 0, 0, 0, 100f);
			xrTableCell1.StylePriority.UseBackColor = false;
			xrTableCell1.StylePriority.UseBorderColor = false;
			xrTableCell1.StylePriority.UseBorderDashStyle = false;
			xrTableCell1.StylePriority.UseBorders = false;
			xrTableCell1.StylePriority.UseForeColor = false;
			xrTableCell1.StylePriority.UsePadding = false;
			xrTableCell1.StylePriority.UseTextAlignment = false;
			xrTableCell1.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell1.Weight = 1.5000000299685181;
			//
			// xrTableCell2
			//
			xrTableCell2.BackColor = Color.SteelBlue;
			xrTableCell2.BorderColor = Color.DimGray;
			xrTableCell2.BorderDashStyle = BorderDashStyle.DashDot;
			xrTableCell2.Borders = BorderSide.None;
			xrTableCell2.CanShrink = true;
			xrTableCell2.ForeColor = Color.White;
			xrTableCell2.Name = "xrTableCell2";
			xrTableCell2.StylePriority.UseBackColor = false;
			xrTableCell2.StylePriority.UseBorderColor = false;
			xrTableCell2.StylePriority.UseBorderDashStyle = false;
			xrTableCell2.StylePriority.UseBorders = false;
			xrTableCell2.StylePriority.UseForeColor = false;
			xrTableCell2.StylePriority.UseTextAlignment = false;
			xrTableCell2.Text = "Ligne - Produit";
			xrTableCell2.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell2.Weight = 4.510417726072704;
			//
			// xrTableCell3
			//
			xrTableCell3.BackColor = Color.SteelBlue;
			xrTableCell3.BorderColor = Color.DimGray;
			xrTableCell3.BorderDashStyle = BorderDashStyle.DashDot;
			xrTableCell3.Borders = BorderSide.None;
			xrTableCell3.CanShrink = true;
			xrTableCell3.ForeColor = Color.White;
			xrTableCell3.Name = "xrTableCell3";
			xrTableCell3.Padding = new PaddingInfo(0, 3, 0, 0, 100f);
			xrTableCell3.StylePriority.UseBackColor = false;
			xrTableCell3.StylePriority.UseBorderColor = false;
			xrTableCell3.StylePriority.UseBorderDashStyle = false;
			xrTableCell3.StylePriority.UseBorders = false;
			xrTableCell3.StylePriority.UseForeColor = false;
			xrTableCell3.StylePriority.UsePadding = false;
			xrTableCell3.StylePriority.UseTextAlignment = false;
			xrTableCell3.Text = "Quantité";
			xrTableCell3.TextAlignment = TextAlignment.MiddleRight;
			xrTableCell3.Weight = 1.4791993044718803;
			//
			// xrLabel2
			//
			xrLabel2.AnchorHorizontal = HorizontalAnchorStyles.Both;
			xrLabel2.BorderColor = Color.SteelBlue;
			xrLabel2.Borders = BorderSide.Bottom;
			xrLabel2.BorderWidth = 3f;
			xrLabel2.DataBindings.AddRange(new XRBinding[] { new XRBinding(pCompany, "Text", "") });
			xrLabel2.Font = new DXFont("Segoe UI", 11.25f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(400f, 0f);
			xrLabel2.Name = "xrLabel2";
			xrLabel2.Padding = new PaddingInfo(2, 3, 0, 0, 100f);
			xrLabel2.SizeF = new SizeF(349.0001f, 40.54165f);
			xrLabel2.StylePriority.UseBorderColor = false;
			xrLabel2.StylePriority.UseBorders = false;
			xrLabel2.StylePriority.UseBorderWidth = false;
			xrLabel2.StylePriority.UseFont = false;
			xrLabel2.StylePriority.UsePadding = false;
			xrLabel2.StylePriority.UseTextAlignment = false;
			xrLabel2.TextAlignment = TextAlignment.MiddleRight;
			//
			// pCompany
			//
			pCompany.Description = "Company";
			pCompany.Name = "pCompany";
			//
			// xrLabel1
			//
			xrLabel1.BorderColor = Color.FromArgb(70, 130, 180);
			xrLabel1.Borders = BorderSide.Bottom;
			xrLabel1.BorderWidth = 3f;
			xrLabel1.DataBindings.AddRange(new XRBinding[] { new XRBinding(pTitle, "Text", "") });
			xrLabel1.Font = new DXFont("Segoe UI", 14f);
			xrLabel1.ForeColor = Color.FromArgb(70, 130, 180);
			xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
			xrLabel1.Name = "xrLabel1";
			xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel1.SizeF = new SizeF(400f, 40.54165f);
			xrLabel1.StylePriority.UseBorderColor = false;
			xrLabel1.StylePriority.UseBorders = false;
			xrLabel1.StylePriority.UseBorderWidth = false;
			xrLabel1.StylePriority.UseFont = false;
			xrLabel1.StylePriority.UseForeColor = false;
			xrLabel1.StylePriority.UseTextAlignment = false;
			xrLabel1.TextAlignment = TextAlignment.MiddleLeft;
			//
			// pTitle
			//
			pTitle.Description = "Title";
			pTitle.Name = "pTitle";
			//
			// pBranch
			//
			pBranch.Description = "Branch";
			pBranch.Name = "pBranch";
			//
			// PageFooter
			//
			PageFooter.Controls.AddRange(new XRControl[] { xrPageInfo2, xrLabel24, xrLabel23, xrLabel22, xrPageInfo1 });
			PageFooter.HeightF = 33f;
			PageFooter.Name = "PageFooter";
			//
			// xrPageInfo2
			//
			xrPageInfo2.Font = new DXFont("Segoe UI", 7f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrPageInfo2.Format = "{0:MMMM d, yyyy}";
			xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(62.5001f, 7.83329f);
			xrPageInfo2.Name = "xrPageInfo2";
			xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrPageInfo2.PageInfo = PageInfo.DateTime;
			xrPageInfo2.SizeF = new SizeF(300f, 12.58335f);
			xrPageInfo2.StylePriority.UseFont = false;
			xrPageInfo2.StylePriority.UseTextAlignment = false;
			xrPageInfo2.TextAlignment = TextAlignment.MiddleLeft;
			//
			// xrLabel24
			//
			xrLabel24.Font = new DXFont("Segoe UI", 6.75f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(1.041635f, 7.83329f);
			xrLabel24.Name = "xrLabel24";
			xrLabel24.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel24.SizeF = new SizeF(61.45846f, 12.58335f);
			xrLabel24.StylePriority.UseFont = false;
			xrLabel24.Text = "Imprimé le";
			//
			// xrLabel23
			//
			xrLabel23.Font = new DXFont("Segoe UI", 6.75f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(1.041667f, 20.41664f);
			xrLabel23.Name = "xrLabel23";
			xrLabel23.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel23.SizeF = new SizeF(361.4585f, 12.58335f);
			xrLabel23.StylePriority.UseFont = false;
			xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.rensatix.example";
			//
			// xrLabel22
			//
			xrLabel22.AnchorHorizontal = HorizontalAnchorStyles.Right;
			xrLabel22.Font = new DXFont("Segoe UI", 12f, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel22.ForeColor = Color.FromArgb(70, 130, 180);
			xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(601.0417f, 9.999974f);
			xrLabel22.Name = "xrLabel22";
			xrLabel22.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel22.SizeF = new SizeF(48.91663f, 23f);
			xrLabel22.StylePriority.UseFont = false;
			xrLabel22.StylePriority.UseForeColor = false;
			xrLabel22.StylePriority.UseTextAlignment = false;
			xrLabel22.Text = "Page";
			xrLabel22.TextAlignment = TextAlignment.MiddleRight;
			//
			// xrPageInfo1
			//
			xrPageInfo1.AnchorHorizontal = HorizontalAnchorStyles.Right;
			xrPageInfo1.Font = new DXFont("Segoe UI", 12f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrPageInfo1.ForeColor = Color.DimGray;
			xrPageInfo1.Format = "{0} | {1}";
			xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(649.9583f, 9.999974f);
			xrPageInfo1.Name = "xrPageInfo1";
			xrPageInfo1.Padding = new PaddingInfo(2, 7, 0, 0, 100f);
			xrPageInfo1.SizeF = new SizeF(99.04175f, 23f);
			xrPageInfo1.StylePriority.UseFont = false;
			xrPageInfo1.StylePriority.UseForeColor = false;
			xrPageInfo1.StylePriority.UsePadding = false;
			xrPageInfo1.StylePriority.UseTextAlignment = false;
			xrPageInfo1.TextAlignment = TextAlignment.MiddleRight;
			//
			// xrControlStyle1
			//
			xrControlStyle1.BackColor = SystemColors.ControlLight;
			xrControlStyle1.Name = "xrControlStyle1";
			xrControlStyle1.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
			//
			// pCustomer
			//
			pCustomer.Description = "Customer";
			pCustomer.Name = "pCustomer";
			//
			// pProduct
			//
			pProduct.Description = "Product";
			pProduct.Name = "pProduct";
			//
			// RetourGroupHeader
			//
			RetourGroupHeader.BorderColor = Color.SteelBlue;
			RetourGroupHeader.Borders = BorderSide.None;
			RetourGroupHeader.BorderWidth = 2f;
			RetourGroupHeader.Controls.AddRange(new XRControl[] { xrPanel1 });
			RetourGroupHeader.GroupFields.AddRange(new GroupField[] { new GroupField("IdRetour", XRColumnSortOrder.None) });
			RetourGroupHeader.HeightF = 126.6667f;
			RetourGroupHeader.Name = "RetourGroupHeader";
			RetourGroupHeader.StylePriority.UseBorderColor = false;
			RetourGroupHeader.StylePriority.UseBorders = false;
			RetourGroupHeader.StylePriority.UseBorderWidth = false;
			RetourGroupHeader.BeforePrint += new BeforePrintEventHandler(RetourGroupHeader_BeforePrint);
			//
			// xrPanel1
			//
			xrPanel1.AnchorHorizontal = HorizontalAnchorStyles.Both;
			xrPanel1.Controls.AddRange(new XRControl[] { xrLabel17, xrLabel7, xrLabel16, xrLabel6, xrLabel5, xrLabel14, xrLabel4, xrLabel8, xrLabel15, xrLabel9 });
			xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(0f, 47.91667f);
			xrPanel1.Name = "xrPanel1";
			xrPanel1.SizeF = new SizeF(748.9617f, 78.75f);
			//
			// xrLabel17
			//
			xrLabel17.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "SuccursaleRetour") });
			xrLabel17.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(601.0417f, 28f);
			xrLabel17.Name = "xrLabel17";
			xrLabel17.Padding = new PaddingInfo(2, 3, 0, 0, 100f);
			xrLabel17.SizeF = new SizeF(147.92f, 23f);
			xrLabel17.StylePriority.UseFont = false;
			xrLabel17.StylePriority.UsePadding = false;
			xrLabel17.StylePriority.UseTextAlignment = false;
			xrLabel17.TextAlignment = TextAlignment.MiddleRight;
			//
			// xrLabel7
			//
			xrLabel7.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "DateRetour", "{0:MMMM d, yyyy}") });
			xrLabel7.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(601.0417f, 2f);
			xrLabel7.Name = "xrLabel7";
			xrLabel7.Padding = new PaddingInfo(2, 3, 0, 0, 100f);
			xrLabel7.SizeF = new SizeF(147.92f, 23f);
			xrLabel7.StylePriority.UseFont = false;
			xrLabel7.StylePriority.UsePadding = false;
			xrLabel7.StylePriority.UseTextAlignment = false;
			xrLabel7.TextAlignment = TextAlignment.MiddleRight;
			//
			// xrLabel16
			//
			xrLabel16.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(451.0418f, 27.99999f);
			xrLabel16.Name = "xrLabel16";
			xrLabel16.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel16.SizeF = new SizeF(150f, 23f);
			xrLabel16.StylePriority.UseFont = false;
			xrLabel16.StylePriority.UseTextAlignment = false;
			xrLabel16.Text = "Succursale du retour :";
			xrLabel16.TextAlignment = TextAlignment.MiddleLeft;
			//
			// xrLabel6
			//
			xrLabel6.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(451.0418f, 2f);
			xrLabel6.Name = "xrLabel6";
			xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel6.SizeF = new SizeF(150f, 23f);
			xrLabel6.StylePriority.UseFont = false;
			xrLabel6.StylePriority.UseTextAlignment = false;
			xrLabel6.Text = "Date du retour : ";
			xrLabel6.TextAlignment = TextAlignment.MiddleLeft;
			//
			// xrLabel5
			//
			xrLabel5.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Client") });
			xrLabel5.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(150f, 2f);
			xrLabel5.Name = "xrLabel5";
			xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel5.SizeF = new SizeF(250f, 23f);
			xrLabel5.StylePriority.UseFont = false;
			xrLabel5.StylePriority.UseTextAlignment = false;
			xrLabel5.TextAlignment = TextAlignment.MiddleLeft;
			//
			// xrLabel14
			//
			xrLabel14.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Reference") });
			xrLabel14.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(150f, 27.99999f);
			xrLabel14.Name = "xrLabel14";
			xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel14.SizeF = new SizeF(250f, 23f);
			xrLabel14.StylePriority.UseFont = false;
			xrLabel14.StylePriority.UseTextAlignment = false;
			xrLabel14.TextAlignment = TextAlignment.MiddleLeft;
			//
			// xrLabel4
			//
			xrLabel4.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0f, 2f);
			xrLabel4.Name = "xrLabel4";
			xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel4.SizeF = new SizeF(150f, 23f);
			xrLabel4.StylePriority.UseFont = false;
			xrLabel4.StylePriority.UseTextAlignment = false;
			xrLabel4.Text = "Retour du client : ";
			xrLabel4.TextAlignment = TextAlignment.MiddleLeft;
			//
			// xrLabel8
			//
			xrLabel8.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(0f, 53.99998f);
			xrLabel8.Name = "xrLabel8";
			xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel8.SizeF = new SizeF(150f, 23f);
			xrLabel8.StylePriority.UseFont = false;
			xrLabel8.StylePriority.UseTextAlignment = false;
			xrLabel8.Text = "Adresse de livraison : ";
			xrLabel8.TextAlignment = TextAlignment.MiddleLeft;
			//
			// xrLabel15
			//
			xrLabel15.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(3.178914e-05f, 27.99999f);
			xrLabel15.Name = "xrLabel15";
			xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel15.SizeF = new SizeF(150f, 23f);
			xrLabel15.StylePriority.UseFont = false;
			xrLabel15.StylePriority.UseTextAlignment = false;
			xrLabel15.Text = "Référence : ";
			xrLabel15.TextAlignment = TextAlignment.MiddleLeft;
			//
			// xrLabel9
			//
			xrLabel9.AnchorHorizontal = HorizontalAnchorStyles.Both;
			xrLabel9.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "AdresseLivraison") });
			xrLabel9.Font = new DXFont("Segoe UI", 9.75f, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
			xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(150f, 53.99998f);
			xrLabel9.Name = "xrLabel9";
			xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			xrLabel9.SizeF = new SizeF(598.9617f, 23f);
			xrLabel9.StylePriority.UseFont = false;
			xrLabel9.StylePriority.UseTextAlignment = false;
			xrLabel9.TextAlignment = TextAlignment.MiddleLeft;
			//
			// pDate
			//
			pDate.Description = "Date";
			pDate.Name = "pDate";
			//
			// pAddress
			//
			pAddress.Description = "Adresse";
			pAddress.Name = "pAddress";
			//
			// pReference
			//
			pReference.Description = "Référence";
			pReference.Name = "pReference";
			//
			// objectDataSource1
			//
			objectDataSource1.DataSource = typeof(VmProduitRetourne);
			objectDataSource1.Name = "objectDataSource1";
			//
			// XtraProduitsRetournes
			//
			Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin, ReportHeader, PageFooter, RetourGroupHeader });
			ComponentStorage.AddRange(new IComponent[] { objectDataSource1 });
			DataSource = objectDataSource1;
			Margins = new DXMargins(50f, 51f, 26f, 23f);
			Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pCustomer, pProduct, pBranch, pDate, pAddress, pReference });
			StyleSheet.AddRange(new XRControlStyle[] { xrControlStyle1 });
			Version = "17.1";
			((ISupportInitialize)xrTable2).EndInit();
			((ISupportInitialize)tblHeader).EndInit();
			((ISupportInitialize)objectDataSource1).EndInit();
			((ISupportInitialize)this).EndInit();
		}

		#endregion
	}
}
