/*
 * Builds a landscape service-call listing report from a list of call records and a header object
 * that supplies title, company, date range and filter values. The constructor copies the header
 * into hidden report parameters and binds the list to the object data source, whose items fill the
 * detail band one row at a time. On every page-header print, PageHeader_BeforePrint removes the
 * filter lines added last time, adds one line per non-blank filter and moves the column-title
 * table below them. Detail panels alternate their background through a running counter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace RENSATIX.Rapports.AppelService
{
  public class XtraAppelService : XtraReport
  {
    /// <summary>
    /// Only fontRegular and fontLevel2 are read in the shown code, for the filter lines built in
    /// PageHeader_BeforePrint.
    /// </summary>
    private Font fontRegular;
    private Font fontLevel1;
    private Font fontLevel2;
    private Font fontLevel3;
    private Font fontLevel4;
    private Font fontLevel5;
    private ReportHeader header;
    /// <summary>
    /// Counts printed detail panels; its parity picks the row background.
    /// </summary>
    private int compteur;
    /// <summary>
    /// Number of designer controls in the page header (seven after InitializeComponent); controls
    /// at or above this index are the dynamically added filter lines.
    /// </summary>
    private int nbControlesEntete;
    private DetailBand Detail;
    private TopMarginBand TopMargin;
    private BottomMarginBand BottomMargin;
    private PageHeaderBand PageHeader;
    private XRTable tblHeader;
    private XRTableRow xrTableRow1;
    private XRTableCell xrTableCell1;
    private XRTableCell xrTableCell40;
    private XRTableCell xrTableCell2;
    private XRTableCell xrTableCell3;
    private XRTableCell xrTableCell5;
    private XRTableCell xrTableCell6;
    private XRLabel xrLabel10;
    private XRLabel xrLabel11;
    private XRLabel xrLabel12;
    private XRLabel xrLabel13;
    private XRLabel xrLabel2;
    private XRLabel xrLabel1;
    private DevExpress.XtraReports.Parameters.Parameter pTitle;
    private DevExpress.XtraReports.Parameters.Parameter pFromDate;
    private DevExpress.XtraReports.Parameters.Parameter pToDate;
    private DevExpress.XtraReports.Parameters.Parameter pBranch;
    private DevExpress.XtraReports.Parameters.Parameter pCompany;
    private PageFooterBand PageFooter;
    private XRPageInfo xrPageInfo2;
    private XRLabel xrLabel24;
    private XRLabel xrLabel23;
    private XRLabel xrLabel22;
    private XRPageInfo xrPageInfo1;
    private DevExpress.XtraReports.Parameters.Parameter pSupplier;
    private DevExpress.XtraReports.Parameters.Parameter pStatut;
    private DevExpress.DataAccess.ObjectBinding.ObjectDataSource AppelService;
    private XRPanel xrPanel1;
    private XRTable xrTable1;
    private XRTableRow xrTableRow2;
    private XRTableCell xrTableCell4;
    private XRTableCell xrTableCell7;
    private XRTableCell xrTableCell8;
    private XRTableCell xrTableCell9;
    private XRTableCell xrTableCell10;
    private XRTableCell xrTableCell11;
    private XRTableRow xrTableRow3;
    private XRTableCell xrTableCell12;
    private DevExpress.XtraReports.Parameters.Parameter pClient;
    private DevExpress.XtraReports.Parameters.Parameter pServiceProvider;
    private DevExpress.XtraReports.Parameters.Parameter pTypeAppel;
    private IContainer components = null;

    public XtraAppelService(ReportHeader header, List<AppelService> lstAppels)
    {
      InitializeComponent();
      // Must be read right after InitializeComponent, before any filter line is added, or designer
      // controls would later be removed.
      this.nbControlesEntete = this.PageHeader.Controls.Count;
      // When the user changes paper size or orientation, the report adopts the new settings and
      // regenerates its pages.
      this.PrintingSystem.PageSettingsChanged += (EventHandler) ((sender, e) =>
      {
        this.PaperKind = this.PrintingSystem.PageSettings.PaperKind;
        this.Landscape = this.PrintingSystem.PageSettings.Landscape;
        this.CreateDocument();
      });
      this.xrLabel23.Text = Methodes.ReportFooterFinePrints(new Entites.Parametre.Langue?());
      // Runs after InitializeComponent because it overwrites the French designer texts.
      ChargerTraduction();
      this.header = header;
      this.pBranch.Value = header.Branch;
      this.pCompany.Value = header.Company;
      this.pFromDate.Value = header.FromDate;
      this.pSupplier.Value = header.Supplier;
      this.pTitle.Value = header.Title;
      this.pToDate.Value = header.ToDate;
      this.pStatut.Value = header.Statut;
      this.pTypeAppel.Value = header.Installation;
      this.pServiceProvider.Value = header.ServiceProvider;
      this.pClient.Value = header.Customer;
      // Each item of lstAppels becomes one detail row; the cells bind to its Numero,
      // DateOuverture, Client, FournisseurService, Fournisseur, StatutToString and Commentaire
      // members.
      this.AppelService.DataSource = lstAppels;
      this.fontRegular = new Font("Segoe UI", 10f);
      this.fontLevel1 = new Font("Segoe UI", 9f, FontStyle.Bold);
      this.fontLevel2 = new Font("Segoe UI", 10f, FontStyle.Bold);
      this.fontLevel3 = new Font("Segoe UI", 11f, FontStyle.Bold);
      this.fontLevel4 = new Font("Segoe UI", 12f, FontStyle.Bold);
      this.fontLevel5 = new Font("Segoe UI", 13f, FontStyle.Bold);
    }

    /// <summary>
    /// Only the English case changes anything; otherwise the French texts set by the designer
    /// remain.
    /// </summary>
    private void ChargerTraduction()
    {
      if (!Langue.IsAnglais())
        return;
      this.xrLabel10.Text = "From";
      this.xrLabel13.Text = "To";
      this.xrTableCell1.Text = "Number";
      this.xrTableCell40.Text = "Starting date";
      this.xrTableCell2.Text = "Customer / Address";
      this.xrTableCell3.Text = "Service provider";
      this.xrTableCell5.Text = "Supplier";
      this.xrTableCell6.Text = "Status";
      this.xrLabel24.Text = "Printed on";
    }

    private void xrPanel1_BeforePrint(object sender, CancelEventArgs e)
    {
      // The first panel (compteur 0) stays transparent, the second (1) gets ButtonFace, and so on
      // alternately.
      if (this.compteur % 2 > 0)
        ((XRControl) sender).BackColor = SystemColors.ButtonFace;
      else
        ((XRControl) sender).BackColor = Color.Transparent;
      ++this.compteur;
    }

    private void PageHeader_BeforePrint(object sender, CancelEventArgs e)
    {
      // 90 is just under the date-range labels, whose second line ends near 91.4.
      int y = 90;
      // Removing from the end back to nbControlesEntete clears filter lines from the previous
      // page, so they do not pile up on each page header.
      for (int i = this.PageHeader.Controls.Count - 1; i >= this.nbControlesEntete; --i)
        this.PageHeader.Controls.RemoveAt(i);
      // The "Filter by" heading is added when at least one filter line below will be added: any
      // filter text is non-blank, a branch id is positive, or a project name is set. The casts
      // require the parameter values to be strings or null.
      if (!(string.IsNullOrWhiteSpace((string) this.pClient.Value) && string.IsNullOrWhiteSpace((string) this.pServiceProvider.Value) && (string.IsNullOrWhiteSpace((string) this.pTypeAppel.Value) && string.IsNullOrWhiteSpace((string) this.pSupplier.Value)) && (string.IsNullOrWhiteSpace((string) this.pStatut.Value) && this.header.IdSuccursale <= 0)) || !string.IsNullOrWhiteSpace(this.header.ProjectName))
        this.PageHeader.Controls.Add((XRControl) MethodesRapport.PrintFiltre(this.fontLevel2, ref y, Langue.IsAnglais() ? "Filter by" : "Filtrer par", this, new Color?()));

      // y is passed by reference to every PrintFiltre call; the y > 90 check below relies on those
      // calls moving it down. Lines are added in this fixed order: call type, customer, supplier,
      // provider, status, branch, project.
      if (!string.IsNullOrWhiteSpace((string) this.pTypeAppel.Value))
        this.PageHeader.Controls.Add((XRControl) MethodesRapport.PrintFiltre(this.fontRegular, ref y, string.Format("{0} : {1}", Langue.IsAnglais() ? "Service call type" : "Type d'appel de service", this.pTypeAppel.Value), this, new Color?()));

      if (!string.IsNullOrWhiteSpace((string) this.pClient.Value))
        this.PageHeader.Controls.Add((XRControl) MethodesRapport.PrintFiltre(this.fontRegular, ref y, string.Format("{0} : {1}", Langue.IsAnglais() ? "Customer" : "Client", this.pClient.Value), this, new Color?()));

      if (!string.IsNullOrWhiteSpace((string) this.pSupplier.Value))
        this.PageHeader.Controls.Add((XRControl) MethodesRapport.PrintFiltre(this.fontRegular, ref y, string.Format("{0} : {1}", Langue.IsAnglais() ? "Supplier" : "Fournisseur", this.pSupplier.Value), this, new Color?()));

      if (!string.IsNullOrWhiteSpace((string) this.pServiceProvider.Value))
        this.PageHeader.Controls.Add((XRControl) MethodesRapport.PrintFiltre(this.fontRegular, ref y, string.Format("{0} : {1}", Langue.IsAnglais() ? "Service provider" : "Fournisseur de service", this.pServiceProvider.Value), this, new Color?()));

      if (!string.IsNullOrWhiteSpace((string) this.pStatut.Value))
        this.PageHeader.Controls.Add((XRControl) MethodesRapport.PrintFiltre(this.fontRegular, ref y, string.Format("{0} : {1}", Langue.IsAnglais() ? "Status" : "Statut", this.pStatut.Value), this, new Color?()));

      // The branch line is driven by the id, not by the branch text, so a blank branch name with a
      // positive id still prints "Branch : ".
      if (this.header.IdSuccursale > 0)
        this.PageHeader.Controls.Add((XRControl) MethodesRapport.PrintFiltre(this.fontRegular, ref y, string.Format("{0} : {1}", Langue.IsAnglais() ? "Branch" : "Succursale", this.header.Branch), this, new Color?()));

      if (!string.IsNullOrWhiteSpace(this.header.ProjectName))
        this.PageHeader.Controls.Add((XRControl) MethodesRapport.PrintFiltre(this.fontRegular, ref y, Langue.IsAnglais() ? this.header.ProjectName + " project" : "Projet " + this.header.ProjectName, this, new Color?()));

      if (y > 90)
        y += this.fontRegular.Height;
      // The column header table is moved below the last filter line on every page header print, so
      // filter lines never overlap the column titles. Example: three filter lines push y past 90
      // by three PrintFiltre steps, plus one regular line height.
      this.tblHeader.LocationF = new PointF(0.0f, y);
    }

    protected override void Dispose(bool disposing)
    {
      // components owns the object data source created in InitializeComponent.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the bands: the detail panel holds a two-row table whose second row is one
    /// full-width comment cell; the page header holds the title, company and date labels; the
    /// footer holds the print date, the fine print and page numbering. The page is 1100 by 850 in
    /// landscape.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this.Detail = new DetailBand();
      this.xrPanel1 = new XRPanel();
      this.xrTable1 = new XRTable();
      this.xrTableRow2 = new XRTableRow();
      this.xrTableCell4 = new XRTableCell();
      this.xrTableCell7 = new XRTableCell();
      this.xrTableCell8 = new XRTableCell();
      this.xrTableCell9 = new XRTableCell();
      this.xrTableCell10 = new XRTableCell();
      this.xrTableCell11 = new XRTableCell();
      this.xrTableRow3 = new XRTableRow();
      this.xrTableCell12 = new XRTableCell();
      this.TopMargin = new TopMarginBand();
      this.BottomMargin = new BottomMarginBand();
      this.PageHeader = new PageHeaderBand();
      this.tblHeader = new XRTable();
      this.xrTableRow1 = new XRTableRow();
      this.xrTableCell1 = new XRTableCell();
      this.xrTableCell40 = new XRTableCell();
      this.xrTableCell2 = new XRTableCell();
      this.xrTableCell3 = new XRTableCell();
      this.xrTableCell5 = new XRTableCell();
      this.xrTableCell6 = new XRTableCell();
      this.xrLabel10 = new XRLabel();
      this.xrLabel11 = new XRLabel();
      this.pFromDate = new DevExpress.XtraReports.Parameters.Parameter();
      this.xrLabel12 = new XRLabel();
      this.pToDate = new DevExpress.XtraReports.Parameters.Parameter();
      this.xrLabel13 = new XRLabel();
      this.pBranch = new DevExpress.XtraReports.Parameters.Parameter();
      this.xrLabel2 = new XRLabel();
      this.pCompany = new DevExpress.XtraReports.Parameters.Parameter();
      this.xrLabel1 = new XRLabel();
      this.pTitle = new DevExpress.XtraReports.Parameters.Parameter();
      this.PageFooter = new PageFooterBand();
      this.xrPageInfo2 = new XRPageInfo();
      this.xrLabel24 = new XRLabel();
      this.xrLabel23 = new XRLabel();
      this.xrLabel22 = new XRLabel();
      this.xrPageInfo1 = new XRPageInfo();
      this.pSupplier = new DevExpress.XtraReports.Parameters.Parameter();
      this.pStatut = new DevExpress.XtraReports.Parameters.Parameter();
      this.AppelService = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
      this.pClient = new DevExpress.XtraReports.Parameters.Parameter();
      this.pServiceProvider = new DevExpress.XtraReports.Parameters.Parameter();
      this.pTypeAppel = new DevExpress.XtraReports.Parameters.Parameter();
      this.xrTable1.BeginInit();
      this.tblHeader.BeginInit();
      this.AppelService.BeginInit();
      this.BeginInit();
      this.Detail.Controls.AddRange(new XRControl[1]
      {
        (XRControl) this.xrPanel1
      });
      this.Detail.HeightF = 56.25f;
      this.Detail.Name = "Detail";
      this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
      this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
      this.xrPanel1.AnchorHorizontal = HorizontalAnchorStyles.Both;
      this.xrPanel1.Controls.AddRange(new XRControl[1]
      {
        (XRControl) this.xrTable1
      });
      this.xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(0.0f, 0.0f);
      this.xrPanel1.Name = "xrPanel1";
      this.xrPanel1.SizeF = new SizeF(1000.875f, 50f);
      this.xrPanel1.BeforePrint += new BeforePrintEventHandler(this.xrPanel1_BeforePrint);
      this.xrTable1.AnchorHorizontal = HorizontalAnchorStyles.Both;
      this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0.0f, 0.0f);
      this.xrTable1.Name = "xrTable1";
      this.xrTable1.Rows.AddRange(new XRTableRow[2]{ this.xrTableRow2, this.xrTableRow3 });
      this.xrTable1.SizeF = new SizeF(1000.875f, 50f);
      this.xrTableRow2.Cells.AddRange(new XRTableCell[6]
      {
        this.xrTableCell4,
        this.xrTableCell7,
        this.xrTableCell8,
        this.xrTableCell9,
        this.xrTableCell10,
        this.xrTableCell11
      });
      this.xrTableRow2.Name = "xrTableRow2";
      this.xrTableRow2.Weight = 1.0;
      this.xrTableCell4.CanGrow = false;
      this.xrTableCell4.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding("Text", (object) null, "Numero")
      });
      this.xrTableCell4.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrTableCell4.Name = "xrTableCell4";
      this.xrTableCell4.StylePriority.UseFont = false;
      this.xrTableCell4.StylePriority.UseTextAlignment = false;
      this.xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell4.Weight = 0.65619995117187496;
      this.xrTableCell7.CanGrow = false;
      this.xrTableCell7.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding("Text", (object) null, "DateOuverture", "{0:yyyy-MM-dd}")
      });
      this.xrTableCell7.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrTableCell7.Name = "xrTableCell7";
      this.xrTableCell7.StylePriority.UseFont = false;
      this.xrTableCell7.StylePriority.UseTextAlignment = false;
      this.xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell7.Weight = 0.9813000488281249;
      this.xrTableCell8.CanShrink = true;
      this.xrTableCell8.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding("Text", (object) null, "Client")
      });
      this.xrTableCell8.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrTableCell8.Name = "xrTableCell8";
      this.xrTableCell8.StylePriority.UseFont = false;
      this.xrTableCell8.StylePriority.UseTextAlignment = false;
      this.xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell8.Weight = 3.8542004394531251;
      this.xrTableCell9.CanShrink = true;
      this.xrTableCell9.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding("Text", (object) null, "FournisseurService")
      });
      this.xrTableCell9.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrTableCell9.Name = "xrTableCell9";
      this.xrTableCell9.StylePriority.UseFont = false;
      this.xrTableCell9.StylePriority.UseTextAlignment = false;
      this.xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell9.Weight = 1.75;
      this.xrTableCell10.CanShrink = true;
      this.xrTableCell10.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding("Text", (object) null, "Fournisseur")
      });
      this.xrTableCell10.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrTableCell10.Name = "xrTableCell10";
      this.xrTableCell10.StylePriority.UseFont = false;
      this.xrTableCell10.StylePriority.UseTextAlignment = false;
      this.xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell10.Weight = 1.75;
      this.xrTableCell11.CanShrink = true;
      this.xrTableCell11.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding("Text", (object) null, "StatutToString")
      });
      this.xrTableCell11.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrTableCell11.Name = "xrTableCell11";
      this.xrTableCell11.StylePriority.UseFont = false;
      this.xrTableCell11.StylePriority.UseTextAlignment = false;
      this.xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell11.Weight = 1.0170483398437501;
      this.xrTableRow3.Cells.AddRange(new XRTableCell[1]
      {
        this.xrTableCell12
      });
      this.xrTableRow3.Name = "xrTableRow3";
      this.xrTableRow3.Weight = 1.0;
      this.xrTableCell12.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding("Text", (object) null, "Commentaire")
      });
      this.xrTableCell12.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrTableCell12.Name = "xrTableCell12";
      this.xrTableCell12.StylePriority.UseFont = false;
      this.xrTableCell12.StylePriority.UseTextAlignment = false;
      this.xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell12.Weight = 10.008748779296875;
      this.TopMargin.HeightF = 23.95833f;
      this.TopMargin.Name = "TopMargin";
      this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
      this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
      this.BottomMargin.HeightF = 25f;
      this.BottomMargin.Name = "BottomMargin";
      this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
      this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
      this.PageHeader.Controls.AddRange(new XRControl[7]
      {
        (XRControl) this.tblHeader,
        (XRControl) this.xrLabel10,
        (XRControl) this.xrLabel11,
        (XRControl) this.xrLabel12,
        (XRControl) this.xrLabel13,
        (XRControl) this.xrLabel2,
        (XRControl) this.xrLabel1
      });
      this.PageHeader.HeightF = 123.6666f;
      this.PageHeader.Name = "PageHeader";
      this.PageHeader.BeforePrint += new BeforePrintEventHandler(this.PageHeader_BeforePrint);
      this.tblHeader.AnchorHorizontal = HorizontalAnchorStyles.Both;
      this.tblHeader.BackColor = Color.FromArgb(70, 130, 180);
      this.tblHeader.BorderColor = Color.FromArgb(176, 196, 222);
      this.tblHeader.Borders = DevExpress.XtraPrinting.BorderSide.Top;
      this.tblHeader.BorderWidth = 1f;
      this.tblHeader.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75f, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.tblHeader.ForeColor = Color.White;
      this.tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0.0f, 91.37491f);
      this.tblHeader.Name = "tblHeader";
      this.tblHeader.Rows.AddRange(new XRTableRow[1]{ this.xrTableRow1 });
      this.tblHeader.SizeF = new SizeF(1002f, 25f);
      this.tblHeader.StylePriority.UseBackColor = false;
      this.tblHeader.StylePriority.UseBorderColor = false;
      this.tblHeader.StylePriority.UseBorders = false;
      this.tblHeader.StylePriority.UseBorderWidth = false;
      this.tblHeader.StylePriority.UseFont = false;
      this.tblHeader.StylePriority.UseForeColor = false;
      this.tblHeader.StylePriority.UseTextAlignment = false;
      this.tblHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      this.xrTableRow1.Cells.AddRange(new XRTableCell[6]
      {
        this.xrTableCell1,
        this.xrTableCell40,
        this.xrTableCell2,
        this.xrTableCell3,
        this.xrTableCell5,
        this.xrTableCell6
      });
      this.xrTableRow1.Name = "xrTableRow1";
      this.xrTableRow1.Weight = 1.0;
      this.xrTableCell1.BackColor = Color.SteelBlue;
      this.xrTableCell1.BorderColor = Color.DimGray;
      this.xrTableCell1.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
      this.xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.None;
      this.xrTableCell1.CanGrow = false;
      this.xrTableCell1.ForeColor = Color.White;
      this.xrTableCell1.Name = "xrTableCell1";
      this.xrTableCell1.StylePriority.UseBackColor = false;
      this.xrTableCell1.StylePriority.UseBorderColor = false;
      this.xrTableCell1.StylePriority.UseBorderDashStyle = false;
      this.xrTableCell1.StylePriority.UseBorders = false;
      this.xrTableCell1.StylePriority.UseForeColor = false;
      this.xrTableCell1.StylePriority.UseTextAlignment = false;
      this.xrTableCell1.Text = "Numéro";
      this.xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell1.Weight = 1.0499200828411348;
      this.xrTableCell40.BackColor = Color.SteelBlue;
      this.xrTableCell40.BorderColor = Color.DimGray;
      this.xrTableCell40.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
      this.xrTableCell40.Borders = DevExpress.XtraPrinting.BorderSide.None;
      this.xrTableCell40.CanGrow = false;
      this.xrTableCell40.ForeColor = Color.White;
      this.xrTableCell40.Name = "xrTableCell40";
      this.xrTableCell40.StylePriority.UseBackColor = false;
      this.xrTableCell40.StylePriority.UseBorderColor = false;
      this.xrTableCell40.StylePriority.UseBorderDashStyle = false;
      this.xrTableCell40.StylePriority.UseBorders = false;
      this.xrTableCell40.StylePriority.UseForeColor = false;
      this.xrTableCell40.StylePriority.UseTextAlignment = false;
      this.xrTableCell40.Text = "Date ouverture";
      this.xrTableCell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell40.Weight = 1.5700801682020655;
      this.xrTableCell2.BackColor = Color.SteelBlue;
      this.xrTableCell2.BorderColor = Color.DimGray;
      this.xrTableCell2.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
      this.xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.None;
      this.xrTableCell2.CanShrink = true;
      this.xrTableCell2.ForeColor = Color.White;
      this.xrTableCell2.Name = "xrTableCell2";
      this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100f);
      this.xrTableCell2.StylePriority.UseBackColor = false;
      this.xrTableCell2.StylePriority.UseBorderColor = false;
      this.xrTableCell2.StylePriority.UseBorderDashStyle = false;
      this.xrTableCell2.StylePriority.UseBorders = false;
      this.xrTableCell2.StylePriority.UseForeColor = false;
      this.xrTableCell2.StylePriority.UsePadding = false;
      this.xrTableCell2.StylePriority.UseTextAlignment = false;
      this.xrTableCell2.Text = "Client / Adresse";
      this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell2.Weight = 6.1667204761624541;
      this.xrTableCell3.BackColor = Color.SteelBlue;
      this.xrTableCell3.BorderColor = Color.DimGray;
      this.xrTableCell3.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
      this.xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.None;
      this.xrTableCell3.CanShrink = true;
      this.xrTableCell3.ForeColor = Color.White;
      this.xrTableCell3.Name = "xrTableCell3";
      this.xrTableCell3.StylePriority.UseBackColor = false;
      this.xrTableCell3.StylePriority.UseBorderColor = false;
      this.xrTableCell3.StylePriority.UseBorderDashStyle = false;
      this.xrTableCell3.StylePriority.UseBorders = false;
      this.xrTableCell3.StylePriority.UseForeColor = false;
      this.xrTableCell3.StylePriority.UseTextAlignment = false;
      this.xrTableCell3.Text = "Fournisseur de service";
      this.xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell3.Weight = 2.8000001323308611;
      this.xrTableCell5.BackColor = Color.SteelBlue;
      this.xrTableCell5.BorderColor = Color.DimGray;
      this.xrTableCell5.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
      this.xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.None;
      this.xrTableCell5.CanShrink = true;
      this.xrTableCell5.ForeColor = Color.White;
      this.xrTableCell5.Name = "xrTableCell5";
      this.xrTableCell5.StylePriority.UseBackColor = false;
      this.xrTableCell5.StylePriority.UseBorderColor = false;
      this.xrTableCell5.StylePriority.UseBorderDashStyle = false;
      this.xrTableCell5.StylePriority.UseBorders = false;
      this.xrTableCell5.StylePriority.UseForeColor = false;
      this.xrTableCell5.StylePriority.UseTextAlignment = false;
      this.xrTableCell5.Text = "Fournisseur";
      this.xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell5.Weight = 2.8000001702514972;
      this.xrTableCell6.BackColor = Color.SteelBlue;
      this.xrTableCell6.BorderColor = Color.DimGray;
      this.xrTableCell6.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
      this.xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.None;
      this.xrTableCell6.CanShrink = true;
      this.xrTableCell6.ForeColor = Color.White;
      this.xrTableCell6.Name = "xrTableCell6";
      this.xrTableCell6.StylePriority.UseBackColor = false;
      this.xrTableCell6.StylePriority.UseBorderColor = false;
      this.xrTableCell6.StylePriority.UseBorderDashStyle = false;
      this.xrTableCell6.StylePriority.UseBorders = false;
      this.xrTableCell6.StylePriority.UseForeColor = false;
      this.xrTableCell6.StylePriority.UseTextAlignment = false;
      this.xrTableCell6.Text = "Statut";
      this.xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrTableCell6.Weight = 1.6452799561839762;
      this.xrLabel10.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(363.0208f, 49.54166f);
      this.xrLabel10.Name = "xrLabel10";
      this.xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
      this.xrLabel10.SizeF = new SizeF(91.14587f, 20.91666f);
      this.xrLabel10.StylePriority.UseFont = false;
      this.xrLabel10.Text = "Du";
      this.xrLabel11.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding((DevExpress.XtraReports.Parameters.Parameter) this.pFromDate, "Text", "{0:MMMM d, yyyy}")
      });
      this.xrLabel11.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(454.1667f, 49.54166f);
      this.xrLabel11.Name = "xrLabel11";
      this.xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
      this.xrLabel11.SizeF = new SizeF(294.8335f, 20.91666f);
      this.xrLabel11.StylePriority.UseFont = false;
      this.pFromDate.Description = "From Date";
      this.pFromDate.Name = "pFromDate";
      this.pFromDate.Visible = false;
      this.xrLabel12.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding((DevExpress.XtraReports.Parameters.Parameter) this.pToDate, "Text", "{0:MMMM d, yyyy}")
      });
      this.xrLabel12.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(454.1667f, 70.45825f);
      this.xrLabel12.Name = "xrLabel12";
      this.xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
      this.xrLabel12.SizeF = new SizeF(294.8335f, 20.91664f);
      this.xrLabel12.StylePriority.UseFont = false;
      this.pToDate.Description = "To Date";
      this.pToDate.Name = "pToDate";
      this.pToDate.Visible = false;
      this.xrLabel13.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(363.0208f, 70.45825f);
      this.xrLabel13.Name = "xrLabel13";
      this.xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
      this.xrLabel13.SizeF = new SizeF(91.14587f, 20.91664f);
      this.xrLabel13.StylePriority.UseFont = false;
      this.xrLabel13.Text = "Au";
      this.pBranch.Description = "Branch";
      this.pBranch.Name = "pBranch";
      this.pBranch.Visible = false;
      this.xrLabel2.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding((DevExpress.XtraReports.Parameters.Parameter) this.pCompany, "Text", "")
      });
      this.xrLabel2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0.0f, 49.54166f);
      this.xrLabel2.Name = "xrLabel2";
      this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
      this.xrLabel2.SizeF = new SizeF(351.0417f, 20.91666f);
      this.xrLabel2.StylePriority.UseFont = false;
      this.xrLabel2.StylePriority.UseTextAlignment = false;
      this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.pCompany.Description = "Company";
      this.pCompany.Name = "pCompany";
      this.pCompany.Visible = false;
      this.xrLabel1.AnchorHorizontal = HorizontalAnchorStyles.Both;
      this.xrLabel1.BorderColor = Color.FromArgb(70, 130, 180);
      this.xrLabel1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
      this.xrLabel1.BorderWidth = 3f;
      this.xrLabel1.DataBindings.AddRange(new XRBinding[1]
      {
        new XRBinding((DevExpress.XtraReports.Parameters.Parameter) this.pTitle, "Text", "")
      });
      this.xrLabel1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 14f);
      this.xrLabel1.ForeColor = Color.FromArgb(70, 130, 180);
      this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0.0f, 0.0f);
      this.xrLabel1.Name = "xrLabel1";
      this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
      this.xrLabel1.SizeF = new SizeF(1002f, 40.54165f);
      this.xrLabel1.StylePriority.UseBorderColor = false;
      this.xrLabel1.StylePriority.UseBorders = false;
      this.xrLabel1.StylePriority.UseBorderWidth = false;
      this.xrLabel1.StylePriority.UseFont = false;
      this.xrLabel1.StylePriority.UseForeColor = false;
      this.xrLabel1.StylePriority.UseTextAlignment = false;
      this.xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.pTitle.Description = "Title";
      this.pTitle.Name = "pTitle";
      this.pTitle.Visible = false;
      this.PageFooter.Controls.AddRange(new XRControl[5]
      {
        (XRControl) this.xrPageInfo2,
        (XRControl) this.xrLabel24,
        (XRControl) this.xrLabel23,
        (XRControl) this.xrLabel22,
        (XRControl) this.xrPageInfo1
      });
      this.PageFooter.HeightF = 35.41667f;
      this.PageFooter.Name = "PageFooter";
      this.xrPageInfo2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 7f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(61.45846f, 9.5f);
      this.xrPageInfo2.Name = "xrPageInfo2";
      this.xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
      this.xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
      this.xrPageInfo2.SizeF = new SizeF(300.0001f, 12.58335f);
      this.xrPageInfo2.StylePriority.UseFont = false;
      this.xrPageInfo2.StylePriority.UseTextAlignment = false;
      this.xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.xrPageInfo2.TextFormatString = "{0:MMMM d, yyyy}";
      this.xrLabel24.Font = new DevExpress.Drawing.DXFont("Segoe UI", 6.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0.0f, 9.5f);
      this.xrLabel24.Name = "xrLabel24";
      this.xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
      this.xrLabel24.SizeF = new SizeF(61.45844f, 12.58335f);
      this.xrLabel24.StylePriority.UseFont = false;
      this.xrLabel24.Text = "Imprimé le";
      this.xrLabel23.Font = new DevExpress.Drawing.DXFont("Segoe UI", 6.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0.0f, 22.08335f);
      this.xrLabel23.Name = "xrLabel23";
      this.xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
      this.xrLabel23.SizeF = new SizeF(361.4586f, 12.58335f);
      this.xrLabel23.StylePriority.UseFont = false;
      this.xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.progiciel.example";
      this.xrLabel22.AnchorHorizontal = HorizontalAnchorStyles.Right;
      this.xrLabel22.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12f, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrLabel22.ForeColor = Color.FromArgb(70, 130, 180);
      this.xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(852.9167f, 11.66668f);
      this.xrLabel22.Name = "xrLabel22";
      this.xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
      this.xrLabel22.SizeF = new SizeF(48.91663f, 23.00001f);
      this.xrLabel22.StylePriority.UseFont = false;
      this.xrLabel22.StylePriority.UseForeColor = false;
      this.xrLabel22.StylePriority.UseTextAlignment = false;
      this.xrLabel22.Text = "Page";
      this.xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.xrPageInfo1.AnchorHorizontal = HorizontalAnchorStyles.Right;
      this.xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
      {
        new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte) 0)
      });
      this.xrPageInfo1.ForeColor = Color.DimGray;
      this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(901.8334f, 11.66668f);
      this.xrPageInfo1.Name = "xrPageInfo1";
      this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 7, 0, 0, 100f);
      this.xrPageInfo1.SizeF = new SizeF(99.04175f, 23.00001f);
      this.xrPageInfo1.StylePriority.UseFont = false;
      this.xrPageInfo1.StylePriority.UseForeColor = false;
      this.xrPageInfo1.StylePriority.UsePadding = false;
      this.xrPageInfo1.StylePriority.UseTextAlignment = false;
      this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.xrPageInfo1.TextFormatString = "{0} | {1}";
      this.pSupplier.Description = "Supplier";
      this.pSupplier.Name = "pSupplier";
      this.pSupplier.Visible = false;
      this.pStatut.Description = "Statut";
      this.pStatut.Name = "pStatut";
      this.pStatut.Visible = false;
      this.AppelService.DataSource = typeof (AppelService);
      this.AppelService.Name = "AppelService";
      this.pClient.Description = "Customer";
      this.pClient.Name = "pClient";
      this.pClient.Visible = false;
      this.pServiceProvider.Description = "Service Provider";
      this.pServiceProvider.Name = "pServiceProvider";
      this.pServiceProvider.Visible = false;
      this.pTypeAppel.Description = "Type Appel";
      this.pTypeAppel.Name = "pTypeAppel";
      this.pTypeAppel.Visible = false;
      this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[5]
      {
        (DevExpress.XtraReports.UI.Band) this.Detail,
        (DevExpress.XtraReports.UI.Band) this.TopMargin,
        (DevExpress.XtraReports.UI.Band) this.BottomMargin,
        (DevExpress.XtraReports.UI.Band) this.PageHeader,
        (DevExpress.XtraReports.UI.Band) this.PageFooter
      });
      this.ComponentStorage.AddRange(new IComponent[1]
      {
        (IComponent) this.AppelService
      });
      this.DataSource = this.AppelService;
      this.Landscape = true;
      this.Margins = new DevExpress.Drawing.DXMargins(48f, 50f, 24f, 25f);
      this.PageHeight = 850;
      this.PageWidth = 1100;
      this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[10]
      {
        this.pTitle,
        this.pFromDate,
        this.pToDate,
        this.pBranch,
        this.pCompany,
        this.pSupplier,
        this.pStatut,
        this.pClient,
        this.pServiceProvider,
        this.pTypeAppel
      });
      this.Version = "22.1";
      this.xrTable1.EndInit();
      this.tblHeader.EndInit();
      this.AppelService.EndInit();
      this.EndInit();
    }
  }
}
