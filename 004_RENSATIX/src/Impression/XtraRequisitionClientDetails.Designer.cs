namespace RENSATIX.Impression
{
    partial class XtraRequisitionClientDetails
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable4 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell20 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell21 = new DevExpress.XtraReports.UI.XRTableCell();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            tblHeader = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell40 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell16 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow16 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell37 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell41 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell43 = new DevExpress.XtraReports.UI.XRTableCell();
            xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            lblPoidTotalKG = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            lblPoidTotalLB = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow11 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow12 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow17 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell46 = new DevExpress.XtraReports.UI.XRTableCell();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrBarCode1 = new DevExpress.XtraReports.UI.XRBarCode();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            lstDetails = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            pCompanyName = new DevExpress.XtraReports.Parameters.Parameter();
            pBranchAddress = new DevExpress.XtraReports.Parameters.Parameter();
            pBranchPhone = new DevExpress.XtraReports.Parameters.Parameter();
            pCompanyWebSite = new DevExpress.XtraReports.Parameters.Parameter();
            pNoRetour = new DevExpress.XtraReports.Parameters.Parameter();
            pReferenceTransaction = new DevExpress.XtraReports.Parameters.Parameter();
            pCustomerName = new DevExpress.XtraReports.Parameters.Parameter();
            pCustomerAddress = new DevExpress.XtraReports.Parameters.Parameter();
            pCustomerPhone = new DevExpress.XtraReports.Parameters.Parameter();
            pCustomerOrder = new DevExpress.XtraReports.Parameters.Parameter();
            pDeliveredTo = new DevExpress.XtraReports.Parameters.Parameter();
            pDeliveredTo2 = new DevExpress.XtraReports.Parameters.Parameter();
            pDeliveredTo3 = new DevExpress.XtraReports.Parameters.Parameter();
            pDeliveredTo4 = new DevExpress.XtraReports.Parameters.Parameter();
            pModeRetour = new DevExpress.XtraReports.Parameters.Parameter();
            pTransporteur = new DevExpress.XtraReports.Parameters.Parameter();
            pComment = new DevExpress.XtraReports.Parameters.Parameter();
            pDateOuverture = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)xrTable4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lstDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 24F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 25F;
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable4 });
            Detail.HeightF = 21.95988F;
            Detail.Name = "Detail";
            // 
            // xrTable4
            // 
            xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable4.Name = "xrTable4";
            xrTable4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow13 });
            xrTable4.SizeF = new System.Drawing.SizeF(749F, 19F);
            // 
            // xrTableRow13
            // 
            xrTableRow13.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell8, xrTableCell13, xrTableCell20, xrTableCell21 });
            xrTableRow13.Name = "xrTableRow13";
            xrTableRow13.Weight = 11.5D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CodeProduit]") });
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.StylePriority.UseTextAlignment = false;
            xrTableCell8.Text = "xrTableCell8";
            xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell8.Weight = 3.2165218850208013D;
            // 
            // xrTableCell13
            // 
            xrTableCell13.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Description]") });
            xrTableCell13.Name = "xrTableCell13";
            xrTableCell13.StylePriority.UseTextAlignment = false;
            xrTableCell13.Text = "xrTableCell13";
            xrTableCell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell13.Weight = 8.121410881361161D;
            // 
            // xrTableCell20
            // 
            xrTableCell20.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Quantite]") });
            xrTableCell20.Name = "xrTableCell20";
            xrTableCell20.StylePriority.UseTextAlignment = false;
            xrTableCell20.Text = "xrTableCell20";
            xrTableCell20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell20.Weight = 2.46141991405207D;
            // 
            // xrTableCell21
            // 
            xrTableCell21.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[UM]") });
            xrTableCell21.Name = "xrTableCell21";
            xrTableCell21.StylePriority.UseTextAlignment = false;
            xrTableCell21.Text = "xrTableCell21";
            xrTableCell21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell21.Weight = 0.48636160528025457D;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { tblHeader, xrPanel1, xrTable3, xrTable2, xrLabel4, xrLabel3, xrLabel17, xrLabel15, xrLabel2, xrBarCode1, xrTable1, xrPictureBox1, xrLabel1 });
            PageHeader.HeightF = 386.6651F;
            PageHeader.Name = "PageHeader";
            PageHeader.BeforePrint += PageHeader_BeforePrint;
            // 
            // tblHeader
            // 
            tblHeader.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            tblHeader.BackColor = System.Drawing.Color.FromArgb(70, 130, 180);
            tblHeader.BorderColor = System.Drawing.Color.FromArgb(176, 196, 222);
            tblHeader.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            tblHeader.BorderWidth = 1F;
            tblHeader.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            tblHeader.ForeColor = System.Drawing.Color.White;
            tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0.041993459F, 347.37338F);
            tblHeader.Name = "tblHeader";
            tblHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow8, xrTableRow16 });
            tblHeader.SizeF = new System.Drawing.SizeF(746.958F, 32.29166F);
            tblHeader.StylePriority.UseBackColor = false;
            tblHeader.StylePriority.UseBorderColor = false;
            tblHeader.StylePriority.UseBorders = false;
            tblHeader.StylePriority.UseBorderWidth = false;
            tblHeader.StylePriority.UseFont = false;
            tblHeader.StylePriority.UseForeColor = false;
            tblHeader.StylePriority.UseTextAlignment = false;
            tblHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrTableRow8
            // 
            xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell40, xrTableCell14, xrTableCell16 });
            xrTableRow8.Name = "xrTableRow8";
            xrTableRow8.Weight = 1D;
            // 
            // xrTableCell40
            // 
            xrTableCell40.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell40.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell40.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dash;
            xrTableCell40.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell40.ForeColor = System.Drawing.Color.White;
            xrTableCell40.Name = "xrTableCell40";
            xrTableCell40.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            xrTableCell40.StylePriority.UseBackColor = false;
            xrTableCell40.StylePriority.UseBorderColor = false;
            xrTableCell40.StylePriority.UseBorderDashStyle = false;
            xrTableCell40.StylePriority.UseBorders = false;
            xrTableCell40.StylePriority.UseForeColor = false;
            xrTableCell40.StylePriority.UsePadding = false;
            xrTableCell40.StylePriority.UseTextAlignment = false;
            xrTableCell40.Text = "Produit";
            xrTableCell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell40.Weight = 10.595710909265328D;
            // 
            // xrTableCell14
            // 
            xrTableCell14.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell14.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell14.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dash;
            xrTableCell14.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell14.ForeColor = System.Drawing.Color.White;
            xrTableCell14.Name = "xrTableCell14";
            xrTableCell14.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            xrTableCell14.StylePriority.UseBackColor = false;
            xrTableCell14.StylePriority.UseBorderColor = false;
            xrTableCell14.StylePriority.UseBorderDashStyle = false;
            xrTableCell14.StylePriority.UseBorders = false;
            xrTableCell14.StylePriority.UseForeColor = false;
            xrTableCell14.StylePriority.UsePadding = false;
            xrTableCell14.StylePriority.UseTextAlignment = false;
            xrTableCell14.Text = "Description";
            xrTableCell14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell14.Weight = 26.759823200490942D;
            // 
            // xrTableCell16
            // 
            xrTableCell16.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell16.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell16.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dash;
            xrTableCell16.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell16.ForeColor = System.Drawing.Color.White;
            xrTableCell16.Name = "xrTableCell16";
            xrTableCell16.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            xrTableCell16.StylePriority.UseBackColor = false;
            xrTableCell16.StylePriority.UseBorderColor = false;
            xrTableCell16.StylePriority.UseBorderDashStyle = false;
            xrTableCell16.StylePriority.UseBorders = false;
            xrTableCell16.StylePriority.UseForeColor = false;
            xrTableCell16.StylePriority.UsePadding = false;
            xrTableCell16.StylePriority.UseTextAlignment = false;
            xrTableCell16.Text = "Quantité";
            xrTableCell16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell16.Weight = 9.587169687664144D;
            // 
            // xrTableRow16
            // 
            xrTableRow16.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell37, xrTableCell41, xrTableCell43 });
            xrTableRow16.Name = "xrTableRow16";
            xrTableRow16.Weight = 1D;
            // 
            // xrTableCell37
            // 
            xrTableCell37.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell37.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell37.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dash;
            xrTableCell37.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell37.ForeColor = System.Drawing.Color.White;
            xrTableCell37.Name = "xrTableCell37";
            xrTableCell37.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            xrTableCell37.StylePriority.UseBackColor = false;
            xrTableCell37.StylePriority.UseBorderColor = false;
            xrTableCell37.StylePriority.UseBorderDashStyle = false;
            xrTableCell37.StylePriority.UseBorders = false;
            xrTableCell37.StylePriority.UseForeColor = false;
            xrTableCell37.StylePriority.UsePadding = false;
            xrTableCell37.StylePriority.UseTextAlignment = false;
            xrTableCell37.Text = "Product";
            xrTableCell37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell37.Weight = 10.595710909265328D;
            // 
            // xrTableCell41
            // 
            xrTableCell41.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell41.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell41.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dash;
            xrTableCell41.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell41.CanShrink = true;
            xrTableCell41.ForeColor = System.Drawing.Color.White;
            xrTableCell41.Name = "xrTableCell41";
            xrTableCell41.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            xrTableCell41.StylePriority.UseBackColor = false;
            xrTableCell41.StylePriority.UseBorderColor = false;
            xrTableCell41.StylePriority.UseBorderDashStyle = false;
            xrTableCell41.StylePriority.UseBorders = false;
            xrTableCell41.StylePriority.UseForeColor = false;
            xrTableCell41.StylePriority.UsePadding = false;
            xrTableCell41.StylePriority.UseTextAlignment = false;
            xrTableCell41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell41.Weight = 26.759823200490942D;
            // 
            // xrTableCell43
            // 
            xrTableCell43.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell43.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell43.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dash;
            xrTableCell43.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell43.ForeColor = System.Drawing.Color.White;
            xrTableCell43.Name = "xrTableCell43";
            xrTableCell43.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            xrTableCell43.StylePriority.UseBackColor = false;
            xrTableCell43.StylePriority.UseBorderColor = false;
            xrTableCell43.StylePriority.UseBorderDashStyle = false;
            xrTableCell43.StylePriority.UseBorders = false;
            xrTableCell43.StylePriority.UseForeColor = false;
            xrTableCell43.StylePriority.UsePadding = false;
            xrTableCell43.StylePriority.UseTextAlignment = false;
            xrTableCell43.Text = "Quantity";
            xrTableCell43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell43.Weight = 9.587169687664144D;
            // 
            // xrPanel1
            // 
            xrPanel1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrPanel1.BackColor = System.Drawing.SystemColors.ButtonFace;
            xrPanel1.CanShrink = true;
            xrPanel1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel5, xrLabel8, lblPoidTotalKG, xrLabel33, lblPoidTotalLB, xrLabel28, xrLabel20, xrLabel9, xrLabel10, xrLabel7, xrLabel6 });
            xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 251.6234F);
            xrPanel1.Name = "xrPanel1";
            xrPanel1.SizeF = new System.Drawing.SizeF(749.0001F, 88.75003F);
            xrPanel1.StylePriority.UseBackColor = false;
            // 
            // xrLabel5
            // 
            xrLabel5.CanShrink = true;
            xrLabel5.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0.999999F, 3.000031F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(112.5F, 15F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "Date d'ouverture";
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel8
            // 
            xrLabel8.CanShrink = true;
            xrLabel8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pDateOuverture") });
            xrLabel8.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(125.5F, 3.000031F);
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new System.Drawing.SizeF(226.6667F, 15F);
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.StylePriority.UseTextAlignment = false;
            xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblPoidTotalKG
            // 
            lblPoidTotalKG.CanShrink = true;
            lblPoidTotalKG.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            lblPoidTotalKG.LocationFloat = new DevExpress.Utils.PointFloat(523.5F, 18.00003F);
            lblPoidTotalKG.Name = "lblPoidTotalKG";
            lblPoidTotalKG.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblPoidTotalKG.SizeF = new System.Drawing.SizeF(225.5003F, 15F);
            lblPoidTotalKG.StylePriority.UseFont = false;
            lblPoidTotalKG.StylePriority.UseTextAlignment = false;
            lblPoidTotalKG.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel33
            // 
            xrLabel33.CanShrink = true;
            xrLabel33.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel33.LocationFloat = new DevExpress.Utils.PointFloat(397.9999F, 18.00003F);
            xrLabel33.Name = "xrLabel33";
            xrLabel33.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel33.SizeF = new System.Drawing.SizeF(112.5F, 15F);
            xrLabel33.StylePriority.UseFont = false;
            xrLabel33.StylePriority.UseTextAlignment = false;
            xrLabel33.Text = "Poid total (kg)";
            xrLabel33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblPoidTotalLB
            // 
            lblPoidTotalLB.CanShrink = true;
            lblPoidTotalLB.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            lblPoidTotalLB.LocationFloat = new DevExpress.Utils.PointFloat(523.5F, 3.000031F);
            lblPoidTotalLB.Name = "lblPoidTotalLB";
            lblPoidTotalLB.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblPoidTotalLB.SizeF = new System.Drawing.SizeF(225.5F, 15F);
            lblPoidTotalLB.StylePriority.UseFont = false;
            lblPoidTotalLB.StylePriority.UseTextAlignment = false;
            lblPoidTotalLB.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel28
            // 
            xrLabel28.CanShrink = true;
            xrLabel28.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel28.LocationFloat = new DevExpress.Utils.PointFloat(397.9999F, 3.000031F);
            xrLabel28.Name = "xrLabel28";
            xrLabel28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel28.SizeF = new System.Drawing.SizeF(112.5F, 15F);
            xrLabel28.StylePriority.UseFont = false;
            xrLabel28.StylePriority.UseTextAlignment = false;
            xrLabel28.Text = "Poid total (lb)";
            xrLabel28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel20
            // 
            xrLabel20.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrLabel20.CanShrink = true;
            xrLabel20.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pComment") });
            xrLabel20.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(0.999999F, 47.99997F);
            xrLabel20.Multiline = true;
            xrLabel20.Name = "xrLabel20";
            xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel20.SizeF = new System.Drawing.SizeF(747.9582F, 40.75003F);
            xrLabel20.StylePriority.UseFont = false;
            // 
            // xrLabel9
            // 
            xrLabel9.CanShrink = true;
            xrLabel9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pModeRetour") });
            xrLabel9.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(125.5F, 18.00003F);
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new System.Drawing.SizeF(226.6667F, 15F);
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel10
            // 
            xrLabel10.CanShrink = true;
            xrLabel10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pTransporteur") });
            xrLabel10.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(125.5F, 33F);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(226.6667F, 15F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel7
            // 
            xrLabel7.CanShrink = true;
            xrLabel7.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0.999999F, 32.99999F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(112.5F, 15F);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "Transporteur";
            xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.CanShrink = true;
            xrLabel6.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(0.999999F, 18.00003F);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(112.5F, 15F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = "Mode de retour";
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTable3
            // 
            xrTable3.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(397.9999F, 167.5833F);
            xrTable3.Name = "xrTable3";
            xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow9, xrTableRow10, xrTableRow11, xrTableRow12 });
            xrTable3.SizeF = new System.Drawing.SizeF(349.0001F, 76.04001F);
            // 
            // xrTableRow9
            // 
            xrTableRow9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell9 });
            xrTableRow9.Name = "xrTableRow9";
            xrTableRow9.Weight = 1D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pDeliveredTo") });
            xrTableCell9.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 0, 0, 0, 100F);
            xrTableCell9.StylePriority.UseFont = false;
            xrTableCell9.StylePriority.UsePadding = false;
            xrTableCell9.StylePriority.UseTextAlignment = false;
            xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell9.Weight = 4D;
            // 
            // xrTableRow10
            // 
            xrTableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell10 });
            xrTableRow10.Name = "xrTableRow10";
            xrTableRow10.Weight = 1D;
            // 
            // xrTableCell10
            // 
            xrTableCell10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pDeliveredTo2") });
            xrTableCell10.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 0, 0, 0, 100F);
            xrTableCell10.StylePriority.UseFont = false;
            xrTableCell10.StylePriority.UsePadding = false;
            xrTableCell10.StylePriority.UseTextAlignment = false;
            xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell10.Weight = 4D;
            // 
            // xrTableRow11
            // 
            xrTableRow11.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell11 });
            xrTableRow11.Name = "xrTableRow11";
            xrTableRow11.Weight = 1D;
            // 
            // xrTableCell11
            // 
            xrTableCell11.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pDeliveredTo3") });
            xrTableCell11.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            xrTableCell11.Name = "xrTableCell11";
            xrTableCell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 0, 0, 0, 100F);
            xrTableCell11.StylePriority.UseFont = false;
            xrTableCell11.StylePriority.UsePadding = false;
            xrTableCell11.StylePriority.UseTextAlignment = false;
            xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell11.Weight = 4D;
            // 
            // xrTableRow12
            // 
            xrTableRow12.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell12 });
            xrTableRow12.Name = "xrTableRow12";
            xrTableRow12.Weight = 1D;
            // 
            // xrTableCell12
            // 
            xrTableCell12.CanShrink = true;
            xrTableCell12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pDeliveredTo4") });
            xrTableCell12.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            xrTableCell12.Name = "xrTableCell12";
            xrTableCell12.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 0, 0, 0, 100F);
            xrTableCell12.StylePriority.UseFont = false;
            xrTableCell12.StylePriority.UsePadding = false;
            xrTableCell12.StylePriority.UseTextAlignment = false;
            xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell12.Weight = 4D;
            // 
            // xrTable2
            // 
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(2.166668F, 167.5833F);
            xrTable2.Name = "xrTable2";
            xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow5, xrTableRow6, xrTableRow7, xrTableRow17 });
            xrTable2.SizeF = new System.Drawing.SizeF(350F, 76.03999F);
            // 
            // xrTableRow5
            // 
            xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell5 });
            xrTableRow5.Name = "xrTableRow5";
            xrTableRow5.Weight = 1D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pCustomerName") });
            xrTableCell5.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 0, 0, 0, 100F);
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.StylePriority.UsePadding = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell5.Weight = 4D;
            // 
            // xrTableRow6
            // 
            xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell6 });
            xrTableRow6.Name = "xrTableRow6";
            xrTableRow6.Weight = 1D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pCustomerAddress") });
            xrTableCell6.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 0, 0, 0, 100F);
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UsePadding = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell6.Weight = 4D;
            // 
            // xrTableRow7
            // 
            xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell7 });
            xrTableRow7.Name = "xrTableRow7";
            xrTableRow7.Weight = 1D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pCustomerPhone") });
            xrTableCell7.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            xrTableCell7.Multiline = true;
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 0, 0, 0, 100F);
            xrTableCell7.StylePriority.UseFont = false;
            xrTableCell7.StylePriority.UsePadding = false;
            xrTableCell7.StylePriority.UseTextAlignment = false;
            xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell7.Weight = 4D;
            // 
            // xrTableRow17
            // 
            xrTableRow17.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell46 });
            xrTableRow17.Name = "xrTableRow17";
            xrTableRow17.Weight = 1D;
            // 
            // xrTableCell46
            // 
            xrTableCell46.BackColor = System.Drawing.Color.Black;
            xrTableCell46.CanShrink = true;
            xrTableCell46.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pCustomerOrder") });
            xrTableCell46.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            xrTableCell46.ForeColor = System.Drawing.Color.White;
            xrTableCell46.Multiline = true;
            xrTableCell46.Name = "xrTableCell46";
            xrTableCell46.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 0, 0, 0, 100F);
            xrTableCell46.StylePriority.UseBackColor = false;
            xrTableCell46.StylePriority.UseFont = false;
            xrTableCell46.StylePriority.UseForeColor = false;
            xrTableCell46.StylePriority.UsePadding = false;
            xrTableCell46.StylePriority.UseTextAlignment = false;
            xrTableCell46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell46.Weight = 4D;
            // 
            // xrLabel4
            // 
            xrLabel4.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrLabel4.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Underline);
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(397.9999F, 140.5833F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(263.8333F, 23F);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UsePadding = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = "ADRESSE DE RAMASSAGE / PICK-UP ADDRESS :";
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Underline);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(2.166668F, 140.5833F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(125F, 23F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UsePadding = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "CLIENT / CUSTOMER :";
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // xrLabel17
            // 
            xrLabel17.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrLabel17.CanGrow = false;
            xrLabel17.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pReferenceTransaction") });
            xrLabel17.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(649.9166F, 73.56084F);
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel17.SizeF = new System.Drawing.SizeF(99.04169F, 19.01043F);
            xrLabel17.StylePriority.UseFont = false;
            xrLabel17.StylePriority.UseTextAlignment = false;
            xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel15
            // 
            xrLabel15.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrLabel15.CanGrow = false;
            xrLabel15.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(548.0416F, 73.56081F);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new System.Drawing.SizeF(97.95837F, 19.01041F);
            xrLabel15.StylePriority.UseFont = false;
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "Facture / Invoice";
            xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pNoRetour") });
            xrLabel2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 15.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(548.0416F, 44.54001F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(198.9584F, 27.16667F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UsePadding = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrBarCode1
            // 
            xrBarCode1.Alignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrBarCode1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrBarCode1.BorderColor = System.Drawing.Color.SteelBlue;
            xrBarCode1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrBarCode1.BorderWidth = 3F;
            xrBarCode1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pNoRetour") });
            xrBarCode1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 6F);
            xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(548.0416F, 0F);
            xrBarCode1.Name = "xrBarCode1";
            xrBarCode1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            xrBarCode1.ShowText = false;
            xrBarCode1.SizeF = new System.Drawing.SizeF(198.9584F, 40.54F);
            xrBarCode1.StylePriority.UseBorderColor = false;
            xrBarCode1.StylePriority.UseBorders = false;
            xrBarCode1.StylePriority.UseBorderWidth = false;
            xrBarCode1.StylePriority.UseFont = false;
            xrBarCode1.StylePriority.UsePadding = false;
            xrBarCode1.StylePriority.UseTextAlignment = false;
            xrBarCode1.Symbology = code128Generator1;
            xrBarCode1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrTable1
            // 
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(227.205F, 44.53999F);
            xrTable1.Name = "xrTable1";
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1, xrTableRow2, xrTableRow3, xrTableRow4 });
            xrTable1.SizeF = new System.Drawing.SizeF(313.5417F, 74.99998F);
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pCompanyName") });
            xrTableCell1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell1.Weight = 3D;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell2 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pBranchAddress") });
            xrTableCell2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.StylePriority.UseFont = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell2.Weight = 3D;
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell3 });
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 1D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pBranchPhone") });
            xrTableCell3.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell3.Weight = 3D;
            // 
            // xrTableRow4
            // 
            xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell4 });
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 1D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?pCompanyWebSite") });
            xrTableCell4.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.StylePriority.UseFont = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell4.Weight = 3D;
            // 
            // xrPictureBox1
            // 
            xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 44.54F);
            xrPictureBox1.Name = "xrPictureBox1";
            xrPictureBox1.SizeF = new System.Drawing.SizeF(200F, 75F);
            xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            // 
            // xrLabel1
            // 
            xrLabel1.BorderColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrLabel1.BorderWidth = 3F;
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 16F);
            xrLabel1.ForeColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(538.58F, 40.54F);
            xrLabel1.StylePriority.UseBorderColor = false;
            xrLabel1.StylePriority.UseBorders = false;
            xrLabel1.StylePriority.UseBorderWidth = false;
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseForeColor = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "Bon de retour / Merchandise return";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel22, xrLabel24, xrPageInfo1, xrPageInfo2, xrLabel23 });
            PageFooter.HeightF = 36.58504F;
            PageFooter.Name = "PageFooter";
            // 
            // xrLabel22
            // 
            xrLabel22.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrLabel22.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel22.ForeColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(601.0417F, 11.41834F);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(48.91663F, 23.00001F);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UseForeColor = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "Page";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel24
            // 
            xrLabel24.Font = new DevExpress.Drawing.DXFont("Segoe UI", 6.75F);
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(2.166668F, 11.41834F);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(61.45844F, 12.58335F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.Text = "Imprimé le";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F);
            xrPageInfo1.ForeColor = System.Drawing.Color.DimGray;
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(649.9583F, 11.41834F);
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
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 7F);
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(63.62501F, 11.41834F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.SizeF = new System.Drawing.SizeF(300.0002F, 12.58335F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrPageInfo2.TextFormatString = "{0:MMMM d, yyyy}";
            // 
            // xrLabel23
            // 
            xrLabel23.Font = new DevExpress.Drawing.DXFont("Segoe UI", 6.75F);
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(2.166668F, 24.00169F);
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(361.4586F, 12.58335F);
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion & Comptabilité - www.gestion-comptabilite.example";
            // 
            // lstDetails
            // 
            lstDetails.DataSource = typeof(Entites.RequisitionFournisseur.Detail);
            lstDetails.Name = "lstDetails";
            // 
            // pCompanyName
            // 
            pCompanyName.Description = "Company name";
            pCompanyName.Name = "pCompanyName";
            // 
            // pBranchAddress
            // 
            pBranchAddress.Description = "Branch address";
            pBranchAddress.Name = "pBranchAddress";
            // 
            // pBranchPhone
            // 
            pBranchPhone.Description = "Branch phone";
            pBranchPhone.Name = "pBranchPhone";
            // 
            // pCompanyWebSite
            // 
            pCompanyWebSite.Description = "Company website";
            pCompanyWebSite.Name = "pCompanyWebSite";
            // 
            // pNoRetour
            // 
            pNoRetour.Description = "No de retour (R.M.A)";
            pNoRetour.Name = "pNoRetour";
            // 
            // pReferenceTransaction
            // 
            pReferenceTransaction.Description = "Référence";
            pReferenceTransaction.Name = "pReferenceTransaction";
            // 
            // pCustomerName
            // 
            pCustomerName.Description = "Customer name";
            pCustomerName.Name = "pCustomerName";
            // 
            // pCustomerAddress
            // 
            pCustomerAddress.Description = "Customer address";
            pCustomerAddress.Name = "pCustomerAddress";
            // 
            // pCustomerPhone
            // 
            pCustomerPhone.Description = "Customer phone";
            pCustomerPhone.Name = "pCustomerPhone";
            // 
            // pCustomerOrder
            // 
            pCustomerOrder.Description = "Customer order";
            pCustomerOrder.Name = "pCustomerOrder";
            // 
            // pDeliveredTo
            // 
            pDeliveredTo.Description = "Delivered to";
            pDeliveredTo.Name = "pDeliveredTo";
            // 
            // pDeliveredTo2
            // 
            pDeliveredTo2.Description = "Delivered to 2";
            pDeliveredTo2.Name = "pDeliveredTo2";
            // 
            // pDeliveredTo3
            // 
            pDeliveredTo3.Description = "Delivered to 3";
            pDeliveredTo3.Name = "pDeliveredTo3";
            // 
            // pDeliveredTo4
            // 
            pDeliveredTo4.Description = "Delivered to 4";
            pDeliveredTo4.Name = "pDeliveredTo4";
            // 
            // pModeRetour
            // 
            pModeRetour.Description = "Mode de retour";
            pModeRetour.Name = "pModeRetour";
            // 
            // pTransporteur
            // 
            pTransporteur.Description = "Transporteur";
            pTransporteur.Name = "pTransporteur";
            // 
            // pComment
            // 
            pComment.Description = "Commentaire";
            pComment.Name = "pComment";
            // 
            // pDateOuverture
            // 
            pDateOuverture.Description = "Date Ouverture";
            pDateOuverture.Name = "pDateOuverture";
            // 
            // XtraRequisitionClientDetails
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail, PageHeader, PageFooter });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { lstDetails });
            DataSource = lstDetails;
            Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            Margins = new DevExpress.Drawing.DXMargins(51F, 50F, 24F, 25F);
            ParameterPanelLayoutItems.AddRange(new DevExpress.XtraReports.Parameters.ParameterPanelLayoutItem[] { new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pCompanyName, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pBranchAddress, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pBranchPhone, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pCompanyWebSite, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pNoRetour, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pReferenceTransaction, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pCustomerName, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pCustomerAddress, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pCustomerPhone, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pCustomerOrder, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pDeliveredTo, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pDeliveredTo2, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pDeliveredTo3, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pDeliveredTo4, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pModeRetour, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pTransporteur, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pComment, DevExpress.XtraReports.Parameters.Orientation.Horizontal) });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pCompanyName, pBranchAddress, pBranchPhone, pCompanyWebSite, pNoRetour, pReferenceTransaction, pCustomerName, pCustomerAddress, pCustomerPhone, pCustomerOrder, pDeliveredTo, pDeliveredTo2, pDeliveredTo3, pDeliveredTo4, pModeRetour, pTransporteur, pComment, pDateOuverture });
            Version = "23.2";
            ((System.ComponentModel.ISupportInitialize)xrTable4).EndInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable3).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable2).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)lstDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRBarCode xrBarCode1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell46;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTable tblHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell43;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource lstDetails;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.Parameters.Parameter pCompanyName;
        private DevExpress.XtraReports.Parameters.Parameter pBranchAddress;
        private DevExpress.XtraReports.Parameters.Parameter pBranchPhone;
        private DevExpress.XtraReports.Parameters.Parameter pCompanyWebSite;
        private DevExpress.XtraReports.Parameters.Parameter pNoRetour;
        private DevExpress.XtraReports.Parameters.Parameter pReferenceTransaction;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerName;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerAddress;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerPhone;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerOrder;
        private DevExpress.XtraReports.Parameters.Parameter pDeliveredTo;
        private DevExpress.XtraReports.Parameters.Parameter pDeliveredTo2;
        private DevExpress.XtraReports.Parameters.Parameter pDeliveredTo3;
        private DevExpress.XtraReports.Parameters.Parameter pDeliveredTo4;
        private DevExpress.XtraReports.Parameters.Parameter pModeRetour;
        private DevExpress.XtraReports.Parameters.Parameter pTransporteur;
        private DevExpress.XtraReports.Parameters.Parameter pComment;
        private DevExpress.XtraReports.UI.XRPanel xrPanel1;
        private DevExpress.XtraReports.UI.XRLabel lblPoidTotalKG;
        private DevExpress.XtraReports.UI.XRLabel xrLabel33;
        private DevExpress.XtraReports.UI.XRLabel lblPoidTotalLB;
        private DevExpress.XtraReports.UI.XRLabel xrLabel28;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.Parameters.Parameter pDateOuverture;
    }
}
