/*
 * Prints a table with a page header and one row per category, showing the category description and
 * three discount rates as whole percentages. The constructor builds the layout through
 * InitializeComponent, then binds the given list to the object data source that the report reads
 * from. The header texts are French by default and are replaced with English ones when the
 * client's language is English.
 */
using DevExpress.XtraReports.UI;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.EntentePrixClient;
using System;
using System.Collections.Generic;

namespace RENSATIX.Impression.Client
{
    public class XtraEntentePrixCategorie : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRTable tblHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        /// <summary>
        /// The designer points this at the ImpCategorie type, so rows come from the list assigned
        /// in the constructor. Detail cells bind to DescriptionCategorie and Escompte01 to
        /// Escompte03 with format {0:0%}, so 0.125 prints as 13%.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public XtraEntentePrixCategorie(List<ImpCategorie> categories, RENSATIX.Comptabilite.Client client)
        {
            InitializeComponent();
            // This must come after InitializeComponent, which sets DataSource to the type itself
            // and would overwrite this list.
            objectDataSource1.DataSource = categories;

            if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
            {
                xrLabel1.Text = "Agreements by category";
                xrTableCell8.Text = "Discount";
                // Both extra-discount columns get the same English heading.
                xrTableCell2.Text = xrTableCell3.Text = "Extra discount";
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // objectDataSource1 is created with this container, so disposing it releases the data
            // source too.
            if (disposing && components != null)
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
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            tblHeader = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell40 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            ((System.ComponentModel.ISupportInitialize)tblHeader).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.Name = "TopMargin";
            TopMargin.HeightF = 25F;
            // 
            // BottomMargin
            // 
            BottomMargin.Name = "BottomMargin";
            BottomMargin.HeightF = 25F;
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            Detail.Name = "Detail";
            Detail.HeightF = 23.958333015441895F;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel1, tblHeader });
            PageHeader.Name = "PageHeader";
            PageHeader.HeightF = 125F;
            // 
            // xrLabel1
            // 
            xrLabel1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrLabel1.BorderColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel1.BorderWidth = 3F;
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 18F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel1.ForeColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 32F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(800F, 40.54F);
            xrLabel1.StylePriority.UseBorderColor = false;
            xrLabel1.StylePriority.UseBorders = false;
            xrLabel1.StylePriority.UseBorderWidth = false;
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseForeColor = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "Les ententes par catégorie";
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
            tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 86.99999F);
            tblHeader.Name = "tblHeader";
            tblHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            tblHeader.SizeF = new System.Drawing.SizeF(800F, 25F);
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
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell40, xrTableCell8, xrTableCell2, xrTableCell3 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // xrTableCell40
            // 
            xrTableCell40.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell40.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell40.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell40.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell40.ForeColor = System.Drawing.Color.White;
            xrTableCell40.Name = "xrTableCell40";
            xrTableCell40.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 0, 0, 0, 100F);
            xrTableCell40.StylePriority.UseBackColor = false;
            xrTableCell40.StylePriority.UseBorderColor = false;
            xrTableCell40.StylePriority.UseBorderDashStyle = false;
            xrTableCell40.StylePriority.UseBorders = false;
            xrTableCell40.StylePriority.UseForeColor = false;
            xrTableCell40.StylePriority.UsePadding = false;
            xrTableCell40.StylePriority.UseTextAlignment = false;
            xrTableCell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell40.Weight = 28.626546797970462D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell8.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell8.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell8.ForeColor = System.Drawing.Color.White;
            xrTableCell8.Multiline = true;
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 7, 0, 0, 100F);
            xrTableCell8.StylePriority.UseBackColor = false;
            xrTableCell8.StylePriority.UseBorderColor = false;
            xrTableCell8.StylePriority.UseBorderDashStyle = false;
            xrTableCell8.StylePriority.UseBorders = false;
            xrTableCell8.StylePriority.UseForeColor = false;
            xrTableCell8.StylePriority.UsePadding = false;
            xrTableCell8.StylePriority.UseTextAlignment = false;
            xrTableCell8.Text = "Escompte";
            xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell8.Weight = 7.1566365538745105D;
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
            xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 7, 0, 0, 100F);
            xrTableCell2.StylePriority.UseBackColor = false;
            xrTableCell2.StylePriority.UseBorderColor = false;
            xrTableCell2.StylePriority.UseBorderDashStyle = false;
            xrTableCell2.StylePriority.UseBorders = false;
            xrTableCell2.StylePriority.UseForeColor = false;
            xrTableCell2.StylePriority.UsePadding = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.Text = "Esc. additionelle";
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell2.Weight = 10.734955226690168D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.BackColor = System.Drawing.Color.SteelBlue;
            xrTableCell3.BorderColor = System.Drawing.Color.DimGray;
            xrTableCell3.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell3.ForeColor = System.Drawing.Color.White;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 7, 0, 0, 100F);
            xrTableCell3.StylePriority.UseBackColor = false;
            xrTableCell3.StylePriority.UseBorderColor = false;
            xrTableCell3.StylePriority.UseBorderDashStyle = false;
            xrTableCell3.StylePriority.UseBorders = false;
            xrTableCell3.StylePriority.UseForeColor = false;
            xrTableCell3.StylePriority.UsePadding = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.Text = "Esc. additionnelle";
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell3.Weight = 10.734954623690378D;
            // 
            // xrTable1
            // 
            xrTable1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.OddStyleName = "xrControlStyle1";
            xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable1.SizeF = new System.Drawing.SizeF(800F, 19F);
            xrTable1.StylePriority.UseFont = false;
            xrTable1.StylePriority.UseTextAlignment = false;
            xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1, xrTableCell4, xrTableCell5, xrTableCell6 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DescriptionCategorie]") });
            xrTableCell1.Multiline = true;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(7, 2, 0, 0, 100F);
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.Text = "xrTableCell1";
            xrTableCell1.Weight = 4D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Escompte01]") });
            xrTableCell4.Multiline = true;
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 7, 0, 0, 100F);
            xrTableCell4.StylePriority.UsePadding = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "xrTableCell4";
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell4.TextFormatString = "{0:0%}";
            xrTableCell4.Weight = 1D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Escompte02]") });
            xrTableCell5.Multiline = true;
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 7, 0, 0, 100F);
            xrTableCell5.StylePriority.UsePadding = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.Text = "xrTableCell5";
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell5.TextFormatString = "{0:0%}";
            xrTableCell5.Weight = 1.5D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Escompte03]") });
            xrTableCell6.Multiline = true;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 7, 0, 0, 100F);
            xrTableCell6.StylePriority.UsePadding = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.Text = "xrTableCell6";
            xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell6.TextFormatString = "{0:0%}";
            xrTableCell6.Weight = 1.5D;
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(Entites.EntentePrixClient.ImpCategorie);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // xrControlStyle1
            // 
            xrControlStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            xrControlStyle1.Name = "xrControlStyle1";
            xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // XtraEntentePrixCategorie
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail, PageHeader });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            this.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            Margins = new DevExpress.Drawing.DXMargins(0F, 50F, 25F, 25F);
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { xrControlStyle1 });
            Version = "20.2";
            ((System.ComponentModel.ISupportInitialize)tblHeader).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();

        }

        #endregion
    }
}
