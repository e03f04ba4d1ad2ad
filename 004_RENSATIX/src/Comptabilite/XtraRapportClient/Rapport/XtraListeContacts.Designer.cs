namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport {
    partial class XtraListeContacts {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            txtTitre = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            tblHeader = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            lblTypeTransaction = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            lblReference = new DevExpress.XtraReports.UI.XRTableCell();
            lblTermePaiement = new DevExpress.XtraReports.UI.XRTableCell();
            lblMontant = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            pTitle = new DevExpress.XtraReports.Parameters.Parameter();
            pCompany = new DevExpress.XtraReports.Parameters.Parameter();
            pParam = new DevExpress.XtraReports.Parameters.Parameter();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tblHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 25F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 22.91667F;
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            Detail.HeightF = 19F;
            Detail.Name = "Detail";
            // 
            // xrTable1
            // 
            xrTable1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.OddStyleName = "xrControlStyle1";
            xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable1.SizeF = new System.Drawing.SizeF(1024F, 19F);
            xrTable1.StylePriority.UseFont = false;
            xrTable1.StylePriority.UseTextAlignment = false;
            xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell14, xrTableCell4, xrTableCell5, xrTableCell6, xrTableCell7, xrTableCell8, xrTableCell9, xrTableCell10, xrTableCell12 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.CanGrow = false;
            xrTableCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Numero]") });
            xrTableCell4.Multiline = true;
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell4.StylePriority.UsePadding = false;
            xrTableCell4.Text = "xrTableCell4";
            xrTableCell4.Weight = 0.6660086570895314D;
            xrTableCell4.BeforePrint += xrTableCell4_BeforePrint;
            xrTableCell4.PreviewMouseMove += xrTableCell4_PreviewMouseMove;
            xrTableCell4.PreviewClick += xrTableCell4_PreviewClick;
            // 
            // xrTableCell5
            // 
            xrTableCell5.CanShrink = true;
            xrTableCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Nom]") });
            xrTableCell5.Multiline = true;
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell5.StylePriority.UsePadding = false;
            xrTableCell5.Text = "xrTableCell5";
            xrTableCell5.Weight = 1.5881741833622485D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.CanShrink = true;
            xrTableCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Adresse]") });
            xrTableCell6.Multiline = true;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell6.StylePriority.UsePadding = false;
            xrTableCell6.Text = "xrTableCell6";
            xrTableCell6.Weight = 1.4469323348280487D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.CanGrow = false;
            xrTableCell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[GetProvince]") });
            xrTableCell7.Multiline = true;
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.StylePriority.UseTextAlignment = false;
            xrTableCell7.Text = "xrTableCell7";
            xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell7.Weight = 0.40985168727997645D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.CanShrink = true;
            xrTableCell8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[NomContact]") });
            xrTableCell8.Multiline = true;
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell8.StylePriority.UsePadding = false;
            xrTableCell8.Text = "xrTableCell8";
            xrTableCell8.Weight = 1.2807855220012585D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.CanShrink = true;
            xrTableCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[GetTypeContactToString]") });
            xrTableCell9.Multiline = true;
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell9.StylePriority.UsePadding = false;
            xrTableCell9.Text = "xrTableCell9";
            xrTableCell9.Weight = 1.2807861236050784D;
            // 
            // xrTableCell10
            // 
            xrTableCell10.CanShrink = true;
            xrTableCell10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Courriel]") });
            xrTableCell10.Multiline = true;
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell10.StylePriority.UsePadding = false;
            xrTableCell10.Text = "xrTableCell10";
            xrTableCell10.Weight = 1.2807848850154915D;
            // 
            // xrTableCell12
            // 
            xrTableCell12.CanShrink = true;
            xrTableCell12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[GetTelephone]") });
            xrTableCell12.Multiline = true;
            xrTableCell12.Name = "xrTableCell12";
            xrTableCell12.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell12.StylePriority.UsePadding = false;
            xrTableCell12.Text = "xrTableCell12";
            xrTableCell12.Weight = 1.3093174636692373D;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { txtTitre, xrLabel2, xrLabel1, tblHeader });
            PageHeader.HeightF = 136.4583F;
            PageHeader.Name = "PageHeader";
            // 
            // txtTitre
            // 
            txtTitre.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            txtTitre.BorderColor = System.Drawing.Color.FromArgb(70, 130, 180);
            txtTitre.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            txtTitre.BorderWidth = 3F;
            txtTitre.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.pTitle]") });
            txtTitre.Font = new DevExpress.Drawing.DXFont("Segoe UI", 14F);
            txtTitre.ForeColor = System.Drawing.Color.FromArgb(70, 130, 180);
            txtTitre.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            txtTitre.Name = "txtTitre";
            txtTitre.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            txtTitre.SizeF = new System.Drawing.SizeF(1024F, 40.53999F);
            txtTitre.StylePriority.UseBorderColor = false;
            txtTitre.StylePriority.UseBorders = false;
            txtTitre.StylePriority.UseBorderWidth = false;
            txtTitre.StylePriority.UseFont = false;
            txtTitre.StylePriority.UseForeColor = false;
            txtTitre.StylePriority.UseTextAlignment = false;
            txtTitre.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.pCompany]") });
            xrLabel2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 51.04167F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(351.0417F, 20.91666F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel1
            // 
            xrLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters].[pParam]") });
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 71.95832F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(351.0417F, 20.91666F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // tblHeader
            // 
            tblHeader.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            tblHeader.BackColor = System.Drawing.Color.FromArgb(70, 130, 180);
            tblHeader.BorderColor = System.Drawing.Color.FromArgb(176, 196, 222);
            tblHeader.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            tblHeader.BorderWidth = 1F;
            tblHeader.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            tblHeader.ForeColor = System.Drawing.Color.White;
            tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 102.7083F);
            tblHeader.Name = "tblHeader";
            tblHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            tblHeader.SizeF = new System.Drawing.SizeF(1024F, 25F);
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
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell13, lblTypeTransaction, xrTableCell2, lblReference, lblTermePaiement, lblMontant, xrTableCell11, xrTableCell1, xrTableCell3 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // lblTypeTransaction
            // 
            lblTypeTransaction.BackColor = System.Drawing.Color.SteelBlue;
            lblTypeTransaction.BorderColor = System.Drawing.Color.DimGray;
            lblTypeTransaction.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            lblTypeTransaction.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblTypeTransaction.CanGrow = false;
            lblTypeTransaction.ForeColor = System.Drawing.Color.White;
            lblTypeTransaction.Name = "lblTypeTransaction";
            lblTypeTransaction.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            lblTypeTransaction.StylePriority.UseBackColor = false;
            lblTypeTransaction.StylePriority.UseBorderColor = false;
            lblTypeTransaction.StylePriority.UseBorderDashStyle = false;
            lblTypeTransaction.StylePriority.UseBorders = false;
            lblTypeTransaction.StylePriority.UseForeColor = false;
            lblTypeTransaction.StylePriority.UsePadding = false;
            lblTypeTransaction.StylePriority.UseTextAlignment = false;
            lblTypeTransaction.Text = "Numéro";
            lblTypeTransaction.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            lblTypeTransaction.Weight = 6.057607476845137D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell2.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell2.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell2.CanShrink = true;
            xrTableCell2.ForeColor = System.Drawing.Color.White;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 0, 0, 0, 100F);
            xrTableCell2.StylePriority.UseBackColor = false;
            xrTableCell2.StylePriority.UseBorderColor = false;
            xrTableCell2.StylePriority.UseBorderDashStyle = false;
            xrTableCell2.StylePriority.UseBorders = false;
            xrTableCell2.StylePriority.UseForeColor = false;
            xrTableCell2.StylePriority.UsePadding = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.Text = "Client";
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell2.Weight = 14.445064444564933D;
            // 
            // lblReference
            // 
            lblReference.BackColor = System.Drawing.Color.SteelBlue;
            lblReference.BorderColor = System.Drawing.Color.DimGray;
            lblReference.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            lblReference.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblReference.CanShrink = true;
            lblReference.ForeColor = System.Drawing.Color.White;
            lblReference.Name = "lblReference";
            lblReference.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 0, 0, 0, 100F);
            lblReference.StylePriority.UseBackColor = false;
            lblReference.StylePriority.UseBorderColor = false;
            lblReference.StylePriority.UseBorderDashStyle = false;
            lblReference.StylePriority.UseBorders = false;
            lblReference.StylePriority.UseForeColor = false;
            lblReference.StylePriority.UsePadding = false;
            lblReference.StylePriority.UseTextAlignment = false;
            lblReference.Text = "Adresse";
            lblReference.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            lblReference.Weight = 13.160423280784707D;
            // 
            // lblTermePaiement
            // 
            lblTermePaiement.BackColor = System.Drawing.Color.SteelBlue;
            lblTermePaiement.BorderColor = System.Drawing.Color.DimGray;
            lblTermePaiement.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            lblTermePaiement.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblTermePaiement.CanGrow = false;
            lblTermePaiement.ForeColor = System.Drawing.Color.White;
            lblTermePaiement.Name = "lblTermePaiement";
            lblTermePaiement.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            lblTermePaiement.StylePriority.UseBackColor = false;
            lblTermePaiement.StylePriority.UseBorderColor = false;
            lblTermePaiement.StylePriority.UseBorderDashStyle = false;
            lblTermePaiement.StylePriority.UseBorders = false;
            lblTermePaiement.StylePriority.UseForeColor = false;
            lblTermePaiement.StylePriority.UsePadding = false;
            lblTermePaiement.StylePriority.UseTextAlignment = false;
            lblTermePaiement.Text = "Prov.";
            lblTermePaiement.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            lblTermePaiement.Weight = 3.727758602358526D;
            // 
            // lblMontant
            // 
            lblMontant.BackColor = System.Drawing.Color.SteelBlue;
            lblMontant.BorderColor = System.Drawing.Color.DimGray;
            lblMontant.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            lblMontant.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblMontant.CanShrink = true;
            lblMontant.ForeColor = System.Drawing.Color.White;
            lblMontant.Name = "lblMontant";
            lblMontant.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 0, 0, 0, 100F);
            lblMontant.StylePriority.UseBackColor = false;
            lblMontant.StylePriority.UseBorderColor = false;
            lblMontant.StylePriority.UseBorderDashStyle = false;
            lblMontant.StylePriority.UseBorders = false;
            lblMontant.StylePriority.UseForeColor = false;
            lblMontant.StylePriority.UsePadding = false;
            lblMontant.StylePriority.UseTextAlignment = false;
            lblMontant.Text = "Contact";
            lblMontant.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            lblMontant.Weight = 11.649245307988961D;
            // 
            // xrTableCell11
            // 
            xrTableCell11.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell11.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell11.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            xrTableCell11.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell11.CanShrink = true;
            xrTableCell11.ForeColor = System.Drawing.Color.White;
            xrTableCell11.Name = "xrTableCell11";
            xrTableCell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 0, 0, 0, 100F);
            xrTableCell11.StylePriority.UseBackColor = false;
            xrTableCell11.StylePriority.UseBorderColor = false;
            xrTableCell11.StylePriority.UseBorderDashStyle = false;
            xrTableCell11.StylePriority.UseBorders = false;
            xrTableCell11.StylePriority.UseForeColor = false;
            xrTableCell11.StylePriority.UsePadding = false;
            xrTableCell11.StylePriority.UseTextAlignment = false;
            xrTableCell11.Text = "Département";
            xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell11.Weight = 11.649245604474673D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell1.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell1.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell1.CanShrink = true;
            xrTableCell1.ForeColor = System.Drawing.Color.White;
            xrTableCell1.Multiline = true;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 0, 0, 0, 100F);
            xrTableCell1.StylePriority.UseBackColor = false;
            xrTableCell1.StylePriority.UseBorderColor = false;
            xrTableCell1.StylePriority.UseBorderDashStyle = false;
            xrTableCell1.StylePriority.UseBorders = false;
            xrTableCell1.StylePriority.UseForeColor = false;
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "Courriel";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell1.Weight = 11.649245415346847D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell3.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell3.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell3.CanShrink = true;
            xrTableCell3.ForeColor = System.Drawing.Color.White;
            xrTableCell3.Multiline = true;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 0, 0, 0, 100F);
            xrTableCell3.StylePriority.UseBackColor = false;
            xrTableCell3.StylePriority.UseBorderColor = false;
            xrTableCell3.StylePriority.UseBorderDashStyle = false;
            xrTableCell3.StylePriority.UseBorders = false;
            xrTableCell3.StylePriority.UseForeColor = false;
            xrTableCell3.StylePriority.UsePadding = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.Text = "Téléphone";
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell3.Weight = 11.908751866813525D;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrPageInfo2, xrLabel24, xrPageInfo1, xrLabel22, xrLabel23 });
            PageFooter.HeightF = 35.58338F;
            PageFooter.Name = "PageFooter";
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 7F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(61.4584F, 10.41667F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.SizeF = new System.Drawing.SizeF(300.0002F, 12.58335F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrPageInfo2.TextFormatString = "{0:MMMM d, yyyy}";
            // 
            // xrLabel24
            // 
            xrLabel24.Font = new DevExpress.Drawing.DXFont("Segoe UI", 6.75F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.41667F);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(61.45847F, 12.58335F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.Text = "Imprimé le";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrPageInfo1.ForeColor = System.Drawing.Color.DimGray;
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(924.9583F, 12.58338F);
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
            xrLabel22.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel22.ForeColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(874.9999F, 12.58335F);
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
            xrLabel23.Font = new DevExpress.Drawing.DXFont("Segoe UI", 6.75F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23.00002F);
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(361.4586F, 12.58335F);
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.progiciel-planchers.example";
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
            // pParam
            // 
            pParam.Description = "Param";
            pParam.Name = "pParam";
            pParam.Visible = false;
            // 
            // xrControlStyle1
            // 
            xrControlStyle1.BackColor = System.Drawing.SystemColors.Control;
            xrControlStyle1.Name = "xrControlStyle1";
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(Client);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // xrTableCell13
            // 
            xrTableCell13.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell13.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell13.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            xrTableCell13.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell13.CanShrink = true;
            xrTableCell13.ForeColor = System.Drawing.Color.White;
            xrTableCell13.Multiline = true;
            xrTableCell13.Name = "xrTableCell13";
            xrTableCell13.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell13.StylePriority.UseBackColor = false;
            xrTableCell13.StylePriority.UseBorderColor = false;
            xrTableCell13.StylePriority.UseBorderDashStyle = false;
            xrTableCell13.StylePriority.UseBorders = false;
            xrTableCell13.StylePriority.UseForeColor = false;
            xrTableCell13.StylePriority.UsePadding = false;
            xrTableCell13.StylePriority.UseTextAlignment = false;
            xrTableCell13.Text = "Bannière / Région";
            xrTableCell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell13.Weight = 11.183275403760755D;
            // 
            // xrTableCell14
            // 
            xrTableCell14.CanShrink = true;
            xrTableCell14.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[GetBanniere]") });
            xrTableCell14.Multiline = true;
            xrTableCell14.Name = "xrTableCell14";
            xrTableCell14.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell14.StylePriority.UsePadding = false;
            xrTableCell14.Text = "xrTableCell14";
            xrTableCell14.Weight = 1.229553982443902D;
            // 
            // XtraListeContacts
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail, PageHeader, PageFooter });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            Landscape = true;
            Margins = new DevExpress.Drawing.DXMargins(38F, 38F, 25F, 22.91667F);
            PageHeight = 850;
            PageWidth = 1100;
            ParameterPanelLayoutItems.AddRange(new DevExpress.XtraReports.Parameters.ParameterPanelLayoutItem[] { new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pTitle, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pCompany, DevExpress.XtraReports.Parameters.Orientation.Horizontal), new DevExpress.XtraReports.Parameters.ParameterLayoutItem(pParam, DevExpress.XtraReports.Parameters.Orientation.Horizontal) });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam });
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { xrControlStyle1 });
            Version = "23.2";
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tblHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel txtTitre;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRTable tblHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell lblTypeTransaction;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell lblReference;
        private DevExpress.XtraReports.UI.XRTableCell lblTermePaiement;
        private DevExpress.XtraReports.UI.XRTableCell lblMontant;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pParam;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
    }
}
