using DevExpress.XtraReports.UI;

namespace RENSATIX.Rapports.Inventaire
{
    public class XtraEvaluationInvDetaille : XtraReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private int nbControlesEntete;

        private System.Drawing.Font fontRegular, fontLevel1, fontLevel2, fontLevel3, fontLevel4, fontLevel5;

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pBranch;
        private DevExpress.XtraReports.Parameters.Parameter pDate;
        private DevExpress.XtraReports.Parameters.Parameter pCategory;
        private XRTable tblHeader;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell4;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel3;
        private XRLabel xrLabel13;
        private XRLabel xrLabel10;
        private XRTable xrTable1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell14;
        private PageFooterBand PageFooter;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel22;
        private XRLabel xrLabel23;
        private XRLabel xrLabel24;
        private XRPageInfo xrPageInfo2;
        private XRTableCell xrTableCell16;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource Eval;
        private XRControlStyle xrControlStyle1;
        private CalculatedField TotalCout;
        private ReportFooterBand ReportFooter;
        private GroupHeaderBand GroupHeaderCategory;
        private GroupFooterBand GroupFooterCategory;
        private XRTable xrTable4;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell32;
        private XRTable xrTable2;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell15;
        private XRTable xrTable3;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell24;
        private GroupHeaderBand groupHeaderFournisseur;
        private XRTable xrTable5;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell34;
        private GroupFooterBand groupFooterFournisseur;
        private XRTable xrTable6;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell43;

        public XtraEvaluationInvDetaille(ReportHeader header, System.Collections.Generic.List<frmRapportInventaire.Evaluation> lstEval)
        {
            InitializeComponent();
            nbControlesEntete = PageHeader.Controls.Count;

            PrintingSystem.PageSettingsChanged += (sender, e) =>
            {
                PaperKind = PrintingSystem.PageSettings.PaperKind;
                Landscape = PrintingSystem.PageSettings.Landscape;
                CreateDocument();
            };

            xrLabel23.Text = Methodes.ReportFooterFinePrints();
            ChargerTraduction();

            pBranch.Value = header.Branch;
            pCompany.Value = header.Company;
            pTitle.Value = header.Title;
            pCategory.Value = header.CategorieDe;
            pDate.Value = header.FromDate;
            Eval.DataSource = lstEval;

            fontRegular = new System.Drawing.Font("Segoe UI", 10f);
            fontLevel1 = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
            fontLevel2 = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Bold);
            fontLevel3 = new System.Drawing.Font("Segoe UI", 11f, System.Drawing.FontStyle.Bold);
            fontLevel4 = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Bold);
            fontLevel5 = new System.Drawing.Font("Segoe UI", 13f, System.Drawing.FontStyle.Bold);
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                xrLabel10.Text = "As of : ";
                xrLabel24.Text = "Printed on";
                xrTableCell1.Text = "Product / Stock";
                xrTableCell2.Text = "On hand";
                xrTableCell3.Text = "Cost";
                xrTableCell5.Text = "Retail price";
                xrTableCell6.Text = "Total cost";
                xrTableCell4.Text = "Category";
            }
        }

        public void DisableGroupByCategory()
        {
            Bands.Remove(GroupHeaderCategory);
            Bands.Remove(GroupFooterCategory);

        }
        public void DisableGroupBySupplier()
        {
            Bands.Remove(groupHeaderFournisseur);
            Bands.Remove(groupFooterFournisseur);

        }
        private void PageHeader_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int iHeight = 100;
            for (int i = PageHeader.Controls.Count - 1; i >= nbControlesEntete; i--)
                PageHeader.Controls.RemoveAt(i);

            if(!string.IsNullOrWhiteSpace(pCategory.Value as string))
                PageHeader.Controls.Add(MethodesRapport.PrintFiltre(fontLevel2, ref iHeight, Langue.IsAnglais() ? "Filter by" : "Filtrer par", this));
            if (!string.IsNullOrWhiteSpace(pCategory.Value as string))
                PageHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref iHeight, string.Format("{0} : {1}", Langue.IsAnglais()?"Category" : "Catégorie", pCategory.Value as string), this));
     

            if (iHeight > 100) iHeight += fontRegular.Height;
            tblHeader.LocationF = new System.Drawing.PointF(0, iHeight);
        }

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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo objectConstructorInfo1 = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();
            Detail = new DetailBand();
            xrTable1 = new XRTable();
            xrTableRow2 = new XRTableRow();
            xrTableCell8 = new XRTableCell();
            xrTableCell9 = new XRTableCell();
            xrTableCell10 = new XRTableCell();
            xrTableCell16 = new XRTableCell();
            xrTableCell11 = new XRTableCell();
            xrTableCell12 = new XRTableCell();
            xrTableCell13 = new XRTableCell();
            xrTableCell14 = new XRTableCell();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            PageHeader = new PageHeaderBand();
            tblHeader = new XRTable();
            xrTableRow1 = new XRTableRow();
            xrTableCell1 = new XRTableCell();
            xrTableCell40 = new XRTableCell();
            xrTableCell2 = new XRTableCell();
            xrTableCell3 = new XRTableCell();
            xrTableCell5 = new XRTableCell();
            xrTableCell6 = new XRTableCell();
            xrTableCell4 = new XRTableCell();
            xrLabel1 = new XRLabel();
            pTitle = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel2 = new XRLabel();
            pCompany = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel3 = new XRLabel();
            pBranch = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel13 = new XRLabel();
            pDate = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel10 = new XRLabel();
            pCategory = new DevExpress.XtraReports.Parameters.Parameter();
            PageFooter = new PageFooterBand();
            xrPageInfo1 = new XRPageInfo();
            xrLabel22 = new XRLabel();
            xrLabel23 = new XRLabel();
            xrLabel24 = new XRLabel();
            xrPageInfo2 = new XRPageInfo();
            Eval = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            TotalCout = new DevExpress.XtraReports.UI.CalculatedField();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            ReportFooter = new ReportFooterBand();
            xrTable4 = new XRTable();
            xrTableRow5 = new XRTableRow();
            xrTableCell25 = new XRTableCell();
            xrTableCell26 = new XRTableCell();
            xrTableCell27 = new XRTableCell();
            xrTableCell28 = new XRTableCell();
            xrTableCell29 = new XRTableCell();
            xrTableCell30 = new XRTableCell();
            xrTableCell31 = new XRTableCell();
            xrTableCell32 = new XRTableCell();
            GroupHeaderCategory = new GroupHeaderBand();
            xrTable2 = new XRTable();
            xrTableRow3 = new XRTableRow();
            xrTableCell7 = new XRTableCell();
            xrTableCell15 = new XRTableCell();
            GroupFooterCategory = new GroupFooterBand();
            xrTable3 = new XRTable();
            xrTableRow4 = new XRTableRow();
            xrTableCell17 = new XRTableCell();
            xrTableCell18 = new XRTableCell();
            xrTableCell19 = new XRTableCell();
            xrTableCell20 = new XRTableCell();
            xrTableCell21 = new XRTableCell();
            xrTableCell22 = new XRTableCell();
            xrTableCell23 = new XRTableCell();
            xrTableCell24 = new XRTableCell();
            groupHeaderFournisseur = new GroupHeaderBand();
            xrTable5 = new XRTable();
            xrTableRow6 = new XRTableRow();
            xrTableCell33 = new XRTableCell();
            xrTableCell34 = new XRTableCell();
            groupFooterFournisseur = new GroupFooterBand();
            xrTable6 = new XRTable();
            xrTableRow7 = new XRTableRow();
            xrTableCell35 = new XRTableCell();
            xrTableCell36 = new XRTableCell();
            xrTableCell37 = new XRTableCell();
            xrTableCell38 = new XRTableCell();
            xrTableCell39 = new XRTableCell();
            xrTableCell41 = new XRTableCell();
            xrTableCell42 = new XRTableCell();
            xrTableCell43 = new XRTableCell();
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Eval).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            Detail.HeightF = 25F;
            Detail.Name = "Detail";
            Detail.OddStyleName = "xrControlStyle1";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable1
            // 
            xrTable1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable1.SizeF = new System.Drawing.SizeF(749.9999F, 25F);
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell8, xrTableCell9, xrTableCell10, xrTableCell16, xrTableCell11, xrTableCell12, xrTableCell13, xrTableCell14 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.CanShrink = true;
            xrTableCell8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Produit") });
            xrTableCell8.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.StylePriority.UseFont = false;
            xrTableCell8.StylePriority.UseTextAlignment = false;
            xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell8.Weight = 1D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.CanShrink = true;
            xrTableCell9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "DescriptionProduit") });
            xrTableCell9.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell9.StylePriority.UseFont = false;
            xrTableCell9.StylePriority.UsePadding = false;
            xrTableCell9.StylePriority.UseTextAlignment = false;
            xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell9.Weight = 2.4000003803682D;
            // 
            // xrTableCell10
            // 
            xrTableCell10.CanShrink = true;
            xrTableCell10.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Quantite", "{0:n2}") });
            xrTableCell10.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.StylePriority.UseFont = false;
            xrTableCell10.StylePriority.UseTextAlignment = false;
            xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell10.Weight = 0.600000066298816D;
            // 
            // xrTableCell16
            // 
            xrTableCell16.CanGrow = false;
            xrTableCell16.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "UM") });
            xrTableCell16.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell16.Name = "xrTableCell16";
            xrTableCell16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrTableCell16.StylePriority.UseFont = false;
            xrTableCell16.StylePriority.UsePadding = false;
            xrTableCell16.StylePriority.UseTextAlignment = false;
            xrTableCell16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell16.Weight = 0.2500000274187157D;
            // 
            // xrTableCell11
            // 
            xrTableCell11.CanShrink = true;
            xrTableCell11.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Cout", "{0:c2}") });
            xrTableCell11.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell11.Name = "xrTableCell11";
            xrTableCell11.StylePriority.UseFont = false;
            xrTableCell11.StylePriority.UseTextAlignment = false;
            xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell11.Weight = 0.7500001387578178D;
            // 
            // xrTableCell12
            // 
            xrTableCell12.CanShrink = true;
            xrTableCell12.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Prix", "{0:c2}") });
            xrTableCell12.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell12.Name = "xrTableCell12";
            xrTableCell12.StylePriority.UseFont = false;
            xrTableCell12.StylePriority.UseTextAlignment = false;
            xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell12.Weight = 0.7500001194909232D;
            // 
            // xrTableCell13
            // 
            xrTableCell13.CanShrink = true;
            xrTableCell13.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "TotalCout", "{0:c2}") });
            xrTableCell13.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell13.Name = "xrTableCell13";
            xrTableCell13.StylePriority.UseFont = false;
            xrTableCell13.StylePriority.UseTextAlignment = false;
            xrTableCell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell13.Weight = 0.7500001194909234D;
            // 
            // xrTableCell14
            // 
            xrTableCell14.CanShrink = true;
            xrTableCell14.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "DescriptionCategorie") });
            xrTableCell14.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell14.Name = "xrTableCell14";
            xrTableCell14.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            xrTableCell14.StylePriority.UseFont = false;
            xrTableCell14.StylePriority.UsePadding = false;
            xrTableCell14.StylePriority.UseTextAlignment = false;
            xrTableCell14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell14.Weight = 0.9999989622503924D;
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
            BottomMargin.HeightF = 26F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { tblHeader, xrLabel1, xrLabel2, xrLabel3, xrLabel13, xrLabel10 });
            PageHeader.HeightF = 122.6249F;
            PageHeader.Name = "PageHeader";
            PageHeader.BeforePrint += PageHeader_BeforePrint;
            // 
            // tblHeader
            // 
            tblHeader.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            tblHeader.BackColor = System.Drawing.Color.FromArgb(70, 130, 180);
            tblHeader.BorderColor = System.Drawing.Color.FromArgb(176, 196, 222);
            tblHeader.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            tblHeader.BorderWidth = 1F;
            tblHeader.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            tblHeader.ForeColor = System.Drawing.Color.White;
            tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 91.37488F);
            tblHeader.Name = "tblHeader";
            tblHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            tblHeader.SizeF = new System.Drawing.SizeF(749.9999F, 25F);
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
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1, xrTableCell40, xrTableCell2, xrTableCell3, xrTableCell5, xrTableCell6, xrTableCell4 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell1.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell1.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell1.CanShrink = true;
            xrTableCell1.ForeColor = System.Drawing.Color.White;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.StylePriority.UseBackColor = false;
            xrTableCell1.StylePriority.UseBorderColor = false;
            xrTableCell1.StylePriority.UseBorderDashStyle = false;
            xrTableCell1.StylePriority.UseBorders = false;
            xrTableCell1.StylePriority.UseForeColor = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "Produit / Stock";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell1.Weight = 4.8872294466273685D;
            // 
            // xrTableCell40
            // 
            xrTableCell40.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell40.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell40.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell40.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell40.CanShrink = true;
            xrTableCell40.ForeColor = System.Drawing.Color.White;
            xrTableCell40.Name = "xrTableCell40";
            xrTableCell40.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell40.StylePriority.UseBackColor = false;
            xrTableCell40.StylePriority.UseBorderColor = false;
            xrTableCell40.StylePriority.UseBorderDashStyle = false;
            xrTableCell40.StylePriority.UseBorders = false;
            xrTableCell40.StylePriority.UseForeColor = false;
            xrTableCell40.StylePriority.UsePadding = false;
            xrTableCell40.StylePriority.UseTextAlignment = false;
            xrTableCell40.Text = "Description";
            xrTableCell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell40.Weight = 11.729351223535666D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell2.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell2.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell2.CanShrink = true;
            xrTableCell2.ForeColor = System.Drawing.Color.White;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            xrTableCell2.StylePriority.UseBackColor = false;
            xrTableCell2.StylePriority.UseBorderColor = false;
            xrTableCell2.StylePriority.UseBorderDashStyle = false;
            xrTableCell2.StylePriority.UseBorders = false;
            xrTableCell2.StylePriority.UseForeColor = false;
            xrTableCell2.StylePriority.UsePadding = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.Text = "En main";
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell2.Weight = 4.154145363339355D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell3.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell3.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell3.CanShrink = true;
            xrTableCell3.ForeColor = System.Drawing.Color.White;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            xrTableCell3.StylePriority.UseBackColor = false;
            xrTableCell3.StylePriority.UseBorderColor = false;
            xrTableCell3.StylePriority.UseBorderDashStyle = false;
            xrTableCell3.StylePriority.UseBorders = false;
            xrTableCell3.StylePriority.UseForeColor = false;
            xrTableCell3.StylePriority.UsePadding = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.Text = "Coût";
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell3.Weight = 3.665422399441206D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell5.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell5.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell5.CanShrink = true;
            xrTableCell5.ForeColor = System.Drawing.Color.White;
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xrTableCell5.StylePriority.UseBackColor = false;
            xrTableCell5.StylePriority.UseBorderColor = false;
            xrTableCell5.StylePriority.UseBorderDashStyle = false;
            xrTableCell5.StylePriority.UseBorders = false;
            xrTableCell5.StylePriority.UseForeColor = false;
            xrTableCell5.StylePriority.UsePadding = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.Text = "Prix détail";
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell5.Weight = 3.665422239474659D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell6.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell6.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell6.CanShrink = true;
            xrTableCell6.ForeColor = System.Drawing.Color.White;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            xrTableCell6.StylePriority.UseBackColor = false;
            xrTableCell6.StylePriority.UseBorderColor = false;
            xrTableCell6.StylePriority.UseBorderDashStyle = false;
            xrTableCell6.StylePriority.UseBorders = false;
            xrTableCell6.StylePriority.UseForeColor = false;
            xrTableCell6.StylePriority.UsePadding = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.Text = "Total coût";
            xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell6.Weight = 3.6654223219212536D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell4.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell4.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell4.CanShrink = true;
            xrTableCell4.ForeColor = System.Drawing.Color.White;
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            xrTableCell4.StylePriority.UseBackColor = false;
            xrTableCell4.StylePriority.UseBorderColor = false;
            xrTableCell4.StylePriority.UseBorderDashStyle = false;
            xrTableCell4.StylePriority.UseBorders = false;
            xrTableCell4.StylePriority.UseForeColor = false;
            xrTableCell4.StylePriority.UsePadding = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "Catégorie";
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell4.Weight = 4.887224314165255D;
            // 
            // xrLabel1
            // 
            xrLabel1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrLabel1.BorderColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel1.BorderWidth = 3F;
            xrLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(pTitle, "Text", "") });
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 14F);
            xrLabel1.ForeColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(750F, 40.53999F);
            xrLabel1.StylePriority.UseBorderColor = false;
            xrLabel1.StylePriority.UseBorders = false;
            xrLabel1.StylePriority.UseBorderWidth = false;
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseForeColor = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pTitle
            // 
            pTitle.Description = "Title";
            pTitle.Name = "pTitle";
            pTitle.Visible = false;
            // 
            // xrLabel2
            // 
            xrLabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(pCompany, "Text", "") });
            xrLabel2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 49.54166F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(351.0417F, 20.91665F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pCompany
            // 
            pCompany.Description = "Company";
            pCompany.Name = "pCompany";
            pCompany.Visible = false;
            // 
            // xrLabel3
            // 
            xrLabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(pBranch, "Text", "") });
            xrLabel3.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 70.45828F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(351.0417F, 20.9166F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pBranch
            // 
            pBranch.Description = "Branch";
            pBranch.Name = "pBranch";
            pBranch.Visible = false;
            // 
            // xrLabel13
            // 
            xrLabel13.CanGrow = false;
            xrLabel13.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(pDate, "Text", "{0:MMMM d, yyyy}") });
            xrLabel13.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(448.8167F, 49.54166F);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(301.1833F, 20.92001F);
            xrLabel13.StylePriority.UseFont = false;
            // 
            // pDate
            // 
            pDate.Description = "Date";
            pDate.Name = "pDate";
            pDate.Visible = false;
            // 
            // xrLabel10
            // 
            xrLabel10.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(351.8375F, 49.54166F);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(96.97906F, 20.91665F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.Text = "En date du :";
            // 
            // pCategory
            // 
            pCategory.Description = "Category";
            pCategory.Name = "pCategory";
            pCategory.Visible = false;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrPageInfo1, xrLabel22, xrLabel23, xrLabel24, xrPageInfo2 });
            PageFooter.HeightF = 33.00002F;
            PageFooter.Name = "PageFooter";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F);
            xrPageInfo1.ForeColor = System.Drawing.Color.DimGray;
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(651.4583F, 10F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 7, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(99.04175F, 23.00001F);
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
            xrLabel22.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel22.ForeColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(602.5416F, 10F);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(48.91663F, 23.00001F);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UseForeColor = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "Page";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel23
            // 
            xrLabel23.Font = new DevExpress.Drawing.DXFont("Segoe UI", 6.75F);
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0.4999695F, 20.41667F);
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(361.4586F, 12.58335F);
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.rensatix.example";
            // 
            // xrLabel24
            // 
            xrLabel24.Font = new DevExpress.Drawing.DXFont("Segoe UI", 6.75F);
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0.4999695F, 7.833309F);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(61.45845F, 12.58335F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.Text = "Imprimé le";
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 7F);
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(61.95834F, 7.833309F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.SizeF = new System.Drawing.SizeF(300.0002F, 12.58335F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrPageInfo2.TextFormatString = "{0:MMMM d, yyyy}";
            // 
            // Eval
            // 
            Eval.Constructor = objectConstructorInfo1;
            Eval.DataSource = typeof(frmRapportInventaire.Evaluation);
            Eval.Name = "Eval";
            // 
            // TotalCout
            // 
            TotalCout.Expression = "[Quantite] * [Cout]";
            TotalCout.Name = "TotalCout";
            // 
            // xrControlStyle1
            // 
            xrControlStyle1.BackColor = System.Drawing.SystemColors.Control;
            xrControlStyle1.Name = "xrControlStyle1";
            xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // ReportFooter
            // 
            ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable4 });
            ReportFooter.HeightF = 25F;
            ReportFooter.Name = "ReportFooter";
            // 
            // xrTable4
            // 
            xrTable4.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0.500061F, 0F);
            xrTable4.Name = "xrTable4";
            xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow5 });
            xrTable4.SizeF = new System.Drawing.SizeF(749.9999F, 25F);
            // 
            // xrTableRow5
            // 
            xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell25, xrTableCell26, xrTableCell27, xrTableCell28, xrTableCell29, xrTableCell30, xrTableCell31, xrTableCell32 });
            xrTableRow5.Name = "xrTableRow5";
            xrTableRow5.Weight = 1D;
            // 
            // xrTableCell25
            // 
            xrTableCell25.CanShrink = true;
            xrTableCell25.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell25.Name = "xrTableCell25";
            xrTableCell25.StylePriority.UseFont = false;
            xrTableCell25.StylePriority.UseTextAlignment = false;
            xrTableCell25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell25.Weight = 1D;
            // 
            // xrTableCell26
            // 
            xrTableCell26.CanShrink = true;
            xrTableCell26.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell26.Name = "xrTableCell26";
            xrTableCell26.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell26.StylePriority.UseFont = false;
            xrTableCell26.StylePriority.UsePadding = false;
            xrTableCell26.StylePriority.UseTextAlignment = false;
            xrTableCell26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell26.Weight = 2.4000003803682D;
            // 
            // xrTableCell27
            // 
            xrTableCell27.CanShrink = true;
            xrTableCell27.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell27.Name = "xrTableCell27";
            xrTableCell27.StylePriority.UseFont = false;
            xrTableCell27.StylePriority.UseTextAlignment = false;
            xrTableCell27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell27.Weight = 0.600000066298816D;
            // 
            // xrTableCell28
            // 
            xrTableCell28.CanGrow = false;
            xrTableCell28.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell28.Name = "xrTableCell28";
            xrTableCell28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrTableCell28.StylePriority.UseFont = false;
            xrTableCell28.StylePriority.UsePadding = false;
            xrTableCell28.StylePriority.UseTextAlignment = false;
            xrTableCell28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell28.Weight = 0.2500000274187157D;
            // 
            // xrTableCell29
            // 
            xrTableCell29.CanShrink = true;
            xrTableCell29.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell29.Name = "xrTableCell29";
            xrTableCell29.StylePriority.UseFont = false;
            xrTableCell29.StylePriority.UseTextAlignment = false;
            xrTableCell29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell29.Weight = 0.7500001387578178D;
            // 
            // xrTableCell30
            // 
            xrTableCell30.CanShrink = true;
            xrTableCell30.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell30.Name = "xrTableCell30";
            xrTableCell30.StylePriority.UseFont = false;
            xrTableCell30.StylePriority.UseTextAlignment = false;
            xrTableCell30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell30.Weight = 0.7500001194909232D;
            // 
            // xrTableCell31
            // 
            xrTableCell31.CanShrink = true;
            xrTableCell31.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "TotalCout") });
            xrTableCell31.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell31.Name = "xrTableCell31";
            xrTableCell31.StylePriority.UseFont = false;
            xrTableCell31.StylePriority.UseTextAlignment = false;
            xrSummary1.FormatString = "{0:c2}";
            xrSummary1.IgnoreNullValues = true;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
            xrTableCell31.Summary = xrSummary1;
            xrTableCell31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell31.Weight = 0.7500001194909234D;
            // 
            // xrTableCell32
            // 
            xrTableCell32.CanShrink = true;
            xrTableCell32.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell32.Name = "xrTableCell32";
            xrTableCell32.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            xrTableCell32.StylePriority.UseFont = false;
            xrTableCell32.StylePriority.UsePadding = false;
            xrTableCell32.StylePriority.UseTextAlignment = false;
            xrTableCell32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell32.Weight = 0.9999989622503924D;
            // 
            // GroupHeaderCategory
            // 
            GroupHeaderCategory.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            GroupHeaderCategory.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("IdCat", DevExpress.XtraReports.UI.XRColumnSortOrder.None) });
            GroupHeaderCategory.HeightF = 25F;
            GroupHeaderCategory.Level = 1;
            GroupHeaderCategory.Name = "GroupHeaderCategory";
            // 
            // xrTable2
            // 
            xrTable2.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0.4999717F, 0F);
            xrTable2.Name = "xrTable2";
            xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow3 });
            xrTable2.SizeF = new System.Drawing.SizeF(749.4998F, 25F);
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell7, xrTableCell15 });
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 1D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.CanShrink = true;
            xrTableCell7.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.StylePriority.UseFont = false;
            xrTableCell7.Weight = 0.9950001525878907D;
            // 
            // xrTableCell15
            // 
            xrTableCell15.CanShrink = true;
            xrTableCell15.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "DescriptionCategorie") });
            xrTableCell15.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell15.Name = "xrTableCell15";
            xrTableCell15.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell15.StylePriority.UseFont = false;
            xrTableCell15.StylePriority.UsePadding = false;
            xrTableCell15.StylePriority.UseTextAlignment = false;
            xrTableCell15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell15.Weight = 6.499998016357422D;
            // 
            // GroupFooterCategory
            // 
            GroupFooterCategory.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable3 });
            GroupFooterCategory.HeightF = 48.95833F;
            GroupFooterCategory.Level = 1;
            GroupFooterCategory.Name = "GroupFooterCategory";
            // 
            // xrTable3
            // 
            xrTable3.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0.500061F, 0F);
            xrTable3.Name = "xrTable3";
            xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow4 });
            xrTable3.SizeF = new System.Drawing.SizeF(749.9999F, 25F);
            // 
            // xrTableRow4
            // 
            xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell17, xrTableCell18, xrTableCell19, xrTableCell20, xrTableCell21, xrTableCell22, xrTableCell23, xrTableCell24 });
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 1D;
            // 
            // xrTableCell17
            // 
            xrTableCell17.CanShrink = true;
            xrTableCell17.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell17.Name = "xrTableCell17";
            xrTableCell17.StylePriority.UseFont = false;
            xrTableCell17.StylePriority.UseTextAlignment = false;
            xrTableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell17.Weight = 1D;
            // 
            // xrTableCell18
            // 
            xrTableCell18.CanShrink = true;
            xrTableCell18.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell18.Name = "xrTableCell18";
            xrTableCell18.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell18.StylePriority.UseFont = false;
            xrTableCell18.StylePriority.UsePadding = false;
            xrTableCell18.StylePriority.UseTextAlignment = false;
            xrTableCell18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell18.Weight = 2.4000003803682D;
            // 
            // xrTableCell19
            // 
            xrTableCell19.CanShrink = true;
            xrTableCell19.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell19.Name = "xrTableCell19";
            xrTableCell19.StylePriority.UseFont = false;
            xrTableCell19.StylePriority.UseTextAlignment = false;
            xrTableCell19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell19.Weight = 0.600000066298816D;
            // 
            // xrTableCell20
            // 
            xrTableCell20.CanGrow = false;
            xrTableCell20.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell20.Name = "xrTableCell20";
            xrTableCell20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrTableCell20.StylePriority.UseFont = false;
            xrTableCell20.StylePriority.UsePadding = false;
            xrTableCell20.StylePriority.UseTextAlignment = false;
            xrTableCell20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell20.Weight = 0.2500000274187157D;
            // 
            // xrTableCell21
            // 
            xrTableCell21.CanShrink = true;
            xrTableCell21.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell21.Name = "xrTableCell21";
            xrTableCell21.StylePriority.UseFont = false;
            xrTableCell21.StylePriority.UseTextAlignment = false;
            xrTableCell21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell21.Weight = 0.7500001387578178D;
            // 
            // xrTableCell22
            // 
            xrTableCell22.CanShrink = true;
            xrTableCell22.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell22.Name = "xrTableCell22";
            xrTableCell22.StylePriority.UseFont = false;
            xrTableCell22.StylePriority.UseTextAlignment = false;
            xrTableCell22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell22.Weight = 0.7500001194909232D;
            // 
            // xrTableCell23
            // 
            xrTableCell23.CanShrink = true;
            xrTableCell23.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "TotalCout") });
            xrTableCell23.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell23.Name = "xrTableCell23";
            xrTableCell23.StylePriority.UseFont = false;
            xrTableCell23.StylePriority.UseTextAlignment = false;
            xrSummary2.FormatString = "{0:c2}";
            xrSummary2.IgnoreNullValues = true;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            xrTableCell23.Summary = xrSummary2;
            xrTableCell23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell23.Weight = 0.7500001194909234D;
            // 
            // xrTableCell24
            // 
            xrTableCell24.CanShrink = true;
            xrTableCell24.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell24.Name = "xrTableCell24";
            xrTableCell24.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            xrTableCell24.StylePriority.UseFont = false;
            xrTableCell24.StylePriority.UsePadding = false;
            xrTableCell24.StylePriority.UseTextAlignment = false;
            xrTableCell24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell24.Weight = 0.9999989622503924D;
            // 
            // groupHeaderFournisseur
            // 
            groupHeaderFournisseur.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable5 });
            groupHeaderFournisseur.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("IdFournisseur", DevExpress.XtraReports.UI.XRColumnSortOrder.None) });
            groupHeaderFournisseur.HeightF = 25F;
            groupHeaderFournisseur.Name = "groupHeaderFournisseur";
            // 
            // xrTable5
            // 
            xrTable5.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(0.4999717F, 0F);
            xrTable5.Name = "xrTable5";
            xrTable5.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow6 });
            xrTable5.SizeF = new System.Drawing.SizeF(749.4998F, 25F);
            // 
            // xrTableRow6
            // 
            xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell33, xrTableCell34 });
            xrTableRow6.Name = "xrTableRow6";
            xrTableRow6.Weight = 1D;
            // 
            // xrTableCell33
            // 
            xrTableCell33.CanShrink = true;
            xrTableCell33.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell33.Name = "xrTableCell33";
            xrTableCell33.StylePriority.UseFont = false;
            xrTableCell33.Weight = 0.9950001525878907D;
            // 
            // xrTableCell34
            // 
            xrTableCell34.CanShrink = true;
            xrTableCell34.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Fournisseur") });
            xrTableCell34.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell34.Name = "xrTableCell34";
            xrTableCell34.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell34.StylePriority.UseFont = false;
            xrTableCell34.StylePriority.UsePadding = false;
            xrTableCell34.StylePriority.UseTextAlignment = false;
            xrTableCell34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell34.Weight = 6.499998016357422D;
            // 
            // groupFooterFournisseur
            // 
            groupFooterFournisseur.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable6 });
            groupFooterFournisseur.HeightF = 45.08343F;
            groupFooterFournisseur.Name = "groupFooterFournisseur";
            // 
            // xrTable6
            // 
            xrTable6.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(0.500061F, 0F);
            xrTable6.Name = "xrTable6";
            xrTable6.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow7 });
            xrTable6.SizeF = new System.Drawing.SizeF(749.9999F, 25F);
            // 
            // xrTableRow7
            // 
            xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell35, xrTableCell36, xrTableCell37, xrTableCell38, xrTableCell39, xrTableCell41, xrTableCell42, xrTableCell43 });
            xrTableRow7.Name = "xrTableRow7";
            xrTableRow7.Weight = 1D;
            // 
            // xrTableCell35
            // 
            xrTableCell35.CanShrink = true;
            xrTableCell35.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell35.Name = "xrTableCell35";
            xrTableCell35.StylePriority.UseFont = false;
            xrTableCell35.StylePriority.UseTextAlignment = false;
            xrTableCell35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell35.Weight = 1D;
            // 
            // xrTableCell36
            // 
            xrTableCell36.CanShrink = true;
            xrTableCell36.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell36.Name = "xrTableCell36";
            xrTableCell36.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell36.StylePriority.UseFont = false;
            xrTableCell36.StylePriority.UsePadding = false;
            xrTableCell36.StylePriority.UseTextAlignment = false;
            xrTableCell36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell36.Weight = 2.4000003803682D;
            // 
            // xrTableCell37
            // 
            xrTableCell37.CanShrink = true;
            xrTableCell37.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell37.Name = "xrTableCell37";
            xrTableCell37.StylePriority.UseFont = false;
            xrTableCell37.StylePriority.UseTextAlignment = false;
            xrTableCell37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell37.Weight = 0.600000066298816D;
            // 
            // xrTableCell38
            // 
            xrTableCell38.CanGrow = false;
            xrTableCell38.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell38.Name = "xrTableCell38";
            xrTableCell38.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrTableCell38.StylePriority.UseFont = false;
            xrTableCell38.StylePriority.UsePadding = false;
            xrTableCell38.StylePriority.UseTextAlignment = false;
            xrTableCell38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell38.Weight = 0.2500000274187157D;
            // 
            // xrTableCell39
            // 
            xrTableCell39.CanShrink = true;
            xrTableCell39.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell39.Name = "xrTableCell39";
            xrTableCell39.StylePriority.UseFont = false;
            xrTableCell39.StylePriority.UseTextAlignment = false;
            xrTableCell39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell39.Weight = 0.7500001387578178D;
            // 
            // xrTableCell41
            // 
            xrTableCell41.CanShrink = true;
            xrTableCell41.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrTableCell41.Name = "xrTableCell41";
            xrTableCell41.StylePriority.UseFont = false;
            xrTableCell41.StylePriority.UseTextAlignment = false;
            xrTableCell41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell41.Weight = 0.7500001194909232D;
            // 
            // xrTableCell42
            // 
            xrTableCell42.CanShrink = true;
            xrTableCell42.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "TotalCout") });
            xrTableCell42.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell42.Name = "xrTableCell42";
            xrTableCell42.StylePriority.UseFont = false;
            xrTableCell42.StylePriority.UseTextAlignment = false;
            xrSummary3.FormatString = "{0:c2}";
            xrSummary3.IgnoreNullValues = true;
            xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            xrTableCell42.Summary = xrSummary3;
            xrTableCell42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell42.Weight = 0.7500001194909234D;
            // 
            // xrTableCell43
            // 
            xrTableCell43.CanShrink = true;
            xrTableCell43.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.25F);
            xrTableCell43.Name = "xrTableCell43";
            xrTableCell43.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            xrTableCell43.StylePriority.UseFont = false;
            xrTableCell43.StylePriority.UsePadding = false;
            xrTableCell43.StylePriority.UseTextAlignment = false;
            xrTableCell43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell43.Weight = 0.9999989622503924D;
            // 
            // XtraEvaluationInvDetaille
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin, PageHeader, PageFooter, ReportFooter, GroupHeaderCategory, GroupFooterCategory, groupHeaderFournisseur, groupFooterFournisseur });
            CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] { TotalCout });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { Eval });
            DataSource = Eval;
            Margins = new DevExpress.Drawing.DXMargins(48F, 51F, 25F, 26F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pBranch, pDate, pCategory });
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { xrControlStyle1 });
            Version = "20.2";
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).EndInit();
            ((System.ComponentModel.ISupportInitialize)Eval).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable4).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable2).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable3).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable5).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable6).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();

        }
        #endregion
    }
}
