namespace RENSATIX.Comptabilite.XtraRapportFournisseur.Rapport
{
    partial class XtraListeFournisseurs
    {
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            tblHeader = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            lblTypeTransaction = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            lblReference = new DevExpress.XtraReports.UI.XRTableCell();
            lblTermePaiement = new DevExpress.XtraReports.UI.XRTableCell();
            lblMontant = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            lblPaye = new DevExpress.XtraReports.UI.XRTableCell();
            lblSolde = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            txtTitre = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            pTitle = new DevExpress.XtraReports.Parameters.Parameter();
            pCompany = new DevExpress.XtraReports.Parameters.Parameter();
            pParam = new DevExpress.XtraReports.Parameters.Parameter();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).BeginInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            Detail.HeightF = 19F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable1
            // 
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.OddStyleName = "xrControlStyle1";
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable1.SizeF = new System.Drawing.SizeF(1000F, 19F);
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell3, xrTableCell4, xrTableCell5, xrTableCell6, xrTableCell7, xrTableCell8, xrTableCell9, xrTableCell12, xrTableCell10 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Numero]") });
            xrTableCell3.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.Text = "xrTableCell3";
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell3.Weight = 0.68159683227539068D;
            xrTableCell3.BeforePrint += this.xrTableCell3_BeforePrint;
            xrTableCell3.PreviewClick += this.xrTableCell3_PreviewClick;
            xrTableCell3.PreviewMouseMove += this.xrTableCell3_PreviewMouseMove;
            // 
            // xrTableCell4
            // 
            xrTableCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Nom]") });
            xrTableCell4.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell4.StylePriority.UseFont = false;
            xrTableCell4.StylePriority.UsePadding = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "xrTableCell4";
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell4.Weight = 1.7526779174804687D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Adresse]") });
            xrTableCell5.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.StylePriority.UsePadding = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.Text = "xrTableCell5";
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell5.Weight = 1.7526774597167969D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Ville]") });
            xrTableCell6.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UsePadding = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.Text = "xrTableCell6";
            xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell6.Weight = 1.363193196781337D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CodePostal]") });
            xrTableCell7.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell7.StylePriority.UseFont = false;
            xrTableCell7.StylePriority.UsePadding = false;
            xrTableCell7.StylePriority.UseTextAlignment = false;
            xrTableCell7.Text = "xrTableCell7";
            xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell7.Weight = 0.68159835012148834D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[GetProvince]") });
            xrTableCell8.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell8.StylePriority.UseFont = false;
            xrTableCell8.StylePriority.UsePadding = false;
            xrTableCell8.StylePriority.UseTextAlignment = false;
            xrTableCell8.Text = "xrTableCell8";
            xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell8.Weight = 0.54944991603655793D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[GetPays]") });
            xrTableCell9.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell9.StylePriority.UseFont = false;
            xrTableCell9.StylePriority.UsePadding = false;
            xrTableCell9.StylePriority.UseTextAlignment = false;
            xrTableCell9.Text = "xrTableCell9";
            xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell9.Weight = 0.61900130448391604D;
            // 
            // xrTableCell12
            // 
            xrTableCell12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[GetTelephone]") });
            xrTableCell12.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrTableCell12.Name = "xrTableCell12";
            xrTableCell12.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell12.StylePriority.UseFont = false;
            xrTableCell12.StylePriority.UsePadding = false;
            xrTableCell12.StylePriority.UseTextAlignment = false;
            xrTableCell12.Text = "xrTableCell12";
            xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell12.Weight = 1.3000001325320461D;
            // 
            // xrTableCell10
            // 
            xrTableCell10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[GetCompteAchat]") });
            xrTableCell10.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell10.StylePriority.UseFont = false;
            xrTableCell10.StylePriority.UsePadding = false;
            xrTableCell10.StylePriority.UseTextAlignment = false;
            xrTableCell10.Text = "xrTableCell10";
            xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell10.Weight = 1.2998060667067869D;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 23F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 24F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { tblHeader, xrLabel2, txtTitre, xrLabel1 });
            PageHeader.HeightF = 131.4166F;
            PageHeader.Name = "PageHeader";
            // 
            // tblHeader
            // 
            tblHeader.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            tblHeader.BackColor = System.Drawing.Color.FromArgb((int)(byte)70, (int)(byte)130, (int)(byte)180);
            tblHeader.BorderColor = System.Drawing.Color.FromArgb((int)(byte)176, (int)(byte)196, (int)(byte)222);
            tblHeader.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            tblHeader.BorderWidth = 1F;
            tblHeader.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            tblHeader.ForeColor = System.Drawing.Color.White;
            tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 100.75F);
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
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { lblTypeTransaction, xrTableCell2, lblReference, lblTermePaiement, lblMontant, xrTableCell11, lblPaye, lblSolde, xrTableCell1 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // lblTypeTransaction
            // 
            lblTypeTransaction.BackColor = System.Drawing.Color.SteelBlue;
            lblTypeTransaction.BorderColor = System.Drawing.Color.DimGray;
            lblTypeTransaction.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            lblTypeTransaction.Borders = DevExpress.XtraPrinting.BorderSide.None;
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
            lblTypeTransaction.Weight = 5.7688211645756918D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell2.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell2.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell2.CanGrow = false;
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
            xrTableCell2.Text = "Nom";
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell2.Weight = 14.834111253720936D;
            // 
            // lblReference
            // 
            lblReference.BackColor = System.Drawing.Color.SteelBlue;
            lblReference.BorderColor = System.Drawing.Color.DimGray;
            lblReference.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            lblReference.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblReference.CanGrow = false;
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
            lblReference.Weight = 14.834111517921025D;
            // 
            // lblTermePaiement
            // 
            lblTermePaiement.BackColor = System.Drawing.Color.SteelBlue;
            lblTermePaiement.BorderColor = System.Drawing.Color.DimGray;
            lblTermePaiement.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            lblTermePaiement.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblTermePaiement.ForeColor = System.Drawing.Color.White;
            lblTermePaiement.Name = "lblTermePaiement";
            lblTermePaiement.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 0, 0, 0, 100F);
            lblTermePaiement.StylePriority.UseBackColor = false;
            lblTermePaiement.StylePriority.UseBorderColor = false;
            lblTermePaiement.StylePriority.UseBorderDashStyle = false;
            lblTermePaiement.StylePriority.UseBorders = false;
            lblTermePaiement.StylePriority.UseForeColor = false;
            lblTermePaiement.StylePriority.UsePadding = false;
            lblTermePaiement.StylePriority.UseTextAlignment = false;
            lblTermePaiement.Text = "Ville";
            lblTermePaiement.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            lblTermePaiement.Weight = 11.537641815155794D;
            // 
            // lblMontant
            // 
            lblMontant.BackColor = System.Drawing.Color.SteelBlue;
            lblMontant.BorderColor = System.Drawing.Color.DimGray;
            lblMontant.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            lblMontant.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblMontant.ForeColor = System.Drawing.Color.White;
            lblMontant.Name = "lblMontant";
            lblMontant.StylePriority.UseBackColor = false;
            lblMontant.StylePriority.UseBorderColor = false;
            lblMontant.StylePriority.UseBorderDashStyle = false;
            lblMontant.StylePriority.UseBorders = false;
            lblMontant.StylePriority.UseForeColor = false;
            lblMontant.StylePriority.UseTextAlignment = false;
            lblMontant.Text = "C. postal";
            lblMontant.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            lblMontant.Weight = 5.768820746949012D;
            // 
            // xrTableCell11
            // 
            xrTableCell11.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell11.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell11.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell11.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell11.ForeColor = System.Drawing.Color.White;
            xrTableCell11.Name = "xrTableCell11";
            xrTableCell11.StylePriority.UseBackColor = false;
            xrTableCell11.StylePriority.UseBorderColor = false;
            xrTableCell11.StylePriority.UseBorderDashStyle = false;
            xrTableCell11.StylePriority.UseBorders = false;
            xrTableCell11.StylePriority.UseForeColor = false;
            xrTableCell11.StylePriority.UseTextAlignment = false;
            xrTableCell11.Text = "Prov.";
            xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell11.Weight = 4.6503764347033597D;
            // 
            // lblPaye
            // 
            lblPaye.BackColor = System.Drawing.Color.SteelBlue;
            lblPaye.BorderColor = System.Drawing.Color.DimGray;
            lblPaye.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            lblPaye.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblPaye.ForeColor = System.Drawing.Color.White;
            lblPaye.Name = "lblPaye";
            lblPaye.StylePriority.UseBackColor = false;
            lblPaye.StylePriority.UseBorderColor = false;
            lblPaye.StylePriority.UseBorderDashStyle = false;
            lblPaye.StylePriority.UseBorders = false;
            lblPaye.StylePriority.UseForeColor = false;
            lblPaye.StylePriority.UseTextAlignment = false;
            lblPaye.Text = "Pays";
            lblPaye.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            lblPaye.Weight = 5.2390306639707229D;
            // 
            // lblSolde
            // 
            lblSolde.BackColor = System.Drawing.Color.SteelBlue;
            lblSolde.BorderColor = System.Drawing.Color.DimGray;
            lblSolde.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            lblSolde.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblSolde.ForeColor = System.Drawing.Color.White;
            lblSolde.Name = "lblSolde";
            lblSolde.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 3, 0, 0, 100F);
            lblSolde.StylePriority.UseBackColor = false;
            lblSolde.StylePriority.UseBorderColor = false;
            lblSolde.StylePriority.UseBorderDashStyle = false;
            lblSolde.StylePriority.UseBorders = false;
            lblSolde.StylePriority.UseForeColor = false;
            lblSolde.StylePriority.UsePadding = false;
            lblSolde.StylePriority.UseTextAlignment = false;
            lblSolde.Text = "Téléphone";
            lblSolde.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            lblSolde.Weight = 11.002789317804268D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell1.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell1.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell1.ForeColor = System.Drawing.Color.White;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 3, 0, 0, 100F);
            xrTableCell1.StylePriority.UseBackColor = false;
            xrTableCell1.StylePriority.UseBorderColor = false;
            xrTableCell1.StylePriority.UseBorderDashStyle = false;
            xrTableCell1.StylePriority.UseBorders = false;
            xrTableCell1.StylePriority.UseForeColor = false;
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "Compte d'achat";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell1.Weight = 11.00113758056655D;
            // 
            // xrLabel2
            // 
            xrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.pCompany]") });
            xrLabel2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 51.04167F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(351.0417F, 20.91665F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtTitre
            // 
            txtTitre.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            txtTitre.BorderColor = System.Drawing.Color.FromArgb((int)(byte)70, (int)(byte)130, (int)(byte)180);
            txtTitre.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            txtTitre.BorderWidth = 3F;
            txtTitre.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.pTitle]") });
            txtTitre.Font = new DevExpress.Drawing.DXFont("Segoe UI", 14F);
            txtTitre.ForeColor = System.Drawing.Color.FromArgb((int)(byte)70, (int)(byte)130, (int)(byte)180);
            txtTitre.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            txtTitre.Name = "txtTitre";
            txtTitre.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            txtTitre.SizeF = new System.Drawing.SizeF(1000F, 40.53999F);
            txtTitre.StylePriority.UseBorderColor = false;
            txtTitre.StylePriority.UseBorders = false;
            txtTitre.StylePriority.UseBorderWidth = false;
            txtTitre.StylePriority.UseFont = false;
            txtTitre.StylePriority.UseForeColor = false;
            txtTitre.StylePriority.UseTextAlignment = false;
            txtTitre.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel1
            // 
            xrLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters].[pParam]") });
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 71.95832F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(351.0417F, 20.91667F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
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
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel23, xrLabel24, xrPageInfo1, xrLabel22, xrPageInfo2 });
            PageFooter.HeightF = 33.16671F;
            PageFooter.Name = "PageFooter";
            // 
            // xrLabel23
            // 
            xrLabel23.Font = new DevExpress.Drawing.DXFont("Segoe UI", 6.75F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20.58336F);
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(361.4586F, 12.58335F);
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.logiciel-planchers.example";
            // 
            // xrLabel24
            // 
            xrLabel24.Font = new DevExpress.Drawing.DXFont("Segoe UI", 6.75F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0F, 8.000007F);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(61.4585F, 12.58335F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.Text = "Imprimé le";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrPageInfo1.ForeColor = System.Drawing.Color.DimGray;
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(900.3463F, 10.16669F);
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
            xrLabel22.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrLabel22.ForeColor = System.Drawing.Color.FromArgb((int)(byte)70, (int)(byte)130, (int)(byte)180);
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(851.4296F, 10.16669F);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(48.91663F, 23F);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UseForeColor = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "Page";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 7F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))));
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(61.45831F, 8.000007F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.SizeF = new System.Drawing.SizeF(300.0002F, 12.58335F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrPageInfo2.TextFormatString = "{0:MMMM d, yyyy}";
            // 
            // xrControlStyle1
            // 
            xrControlStyle1.BackColor = System.Drawing.SystemColors.Control;
            xrControlStyle1.Name = "xrControlStyle1";
            xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(Fournisseur);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // XtraListeFournisseurs
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin, PageHeader, PageFooter });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Landscape = true;
            Margins = new DevExpress.Drawing.DXMargins(49F, 51F, 23F, 24F);
            PageHeight = 850;
            PageWidth = 1100;
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam });
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { xrControlStyle1 });
            Version = "22.1";
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).EndInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pParam;
        private DevExpress.XtraReports.UI.XRTable tblHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell lblTypeTransaction;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell lblReference;
        private DevExpress.XtraReports.UI.XRTableCell lblTermePaiement;
        private DevExpress.XtraReports.UI.XRTableCell lblMontant;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell lblPaye;
        private DevExpress.XtraReports.UI.XRTableCell lblSolde;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel txtTitre;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
    }
}
