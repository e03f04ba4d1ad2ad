/*
 * Builds a landscape DevExpress report that lists expense rows, one table row per item, under a
 * column header and above a totals block. The constructor binds the supplied list to the binding
 * source, stores the transport amount, and hooks the footer, which sums the listed costs and adds
 * transport when it prints. Each number cell keeps its own row in its Tag at print time, so a
 * click in the preview can open the supplier invoice behind that row. The English labels replace
 * the French designer texts after the components are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.Drawing;
using System.Drawing;
using System.Windows.Forms;
namespace RENSATIX.Rapports.Gestion
{
    public class xtraTravauxEnCoursDepenses : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Amount added after the subtotal in the footer; it is set once in the constructor and
        /// read only by ReportFooter_BeforePrint.
        /// </summary>
        private decimal transport;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRTable detailTable;
        private DevExpress.XtraReports.UI.XRTableRow detailRow;
        private DevExpress.XtraReports.UI.XRTableCell detailTypeDepense;
        private DevExpress.XtraReports.UI.XRTableCell detailProduit;
        private DevExpress.XtraReports.UI.XRTableCell detailNumero;
        private DevExpress.XtraReports.UI.XRTableCell detailDate;
        private DevExpress.XtraReports.UI.XRTableCell detailDescription;
        private DevExpress.XtraReports.UI.XRTableCell detailCoutReelEngager;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabelTitle;
        private DevExpress.XtraReports.UI.XRTable headerTable;
        private DevExpress.XtraReports.UI.XRTableRow headerRow;
        private DevExpress.XtraReports.UI.XRTableCell colTypeDepense;
        private DevExpress.XtraReports.UI.XRTableCell colProduit;
        private DevExpress.XtraReports.UI.XRTableCell colNumero;
        private DevExpress.XtraReports.UI.XRTableCell colDate;
        private DevExpress.XtraReports.UI.XRTableCell colDescription;
        private DevExpress.XtraReports.UI.XRTableCell colCoutReelEngager;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.XRTable totalTable;
        private DevExpress.XtraReports.UI.XRTableRow sousTotalRow;
        private DevExpress.XtraReports.UI.XRTableCell xrLabelSousTotal;
        private DevExpress.XtraReports.UI.XRTableCell xrSousTotal;
        private DevExpress.XtraReports.UI.XRTableRow transportRow;
        private DevExpress.XtraReports.UI.XRTableCell xrLabelTransport;
        private DevExpress.XtraReports.UI.XRTableCell xrTransport;
        private DevExpress.XtraReports.UI.XRTableRow totalRow;
        private DevExpress.XtraReports.UI.XRTableCell xrLabelTotal;
        private DevExpress.XtraReports.UI.XRTableCell xrTotal;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabelFinePrint;
        private DevExpress.XtraReports.UI.XRLabel xrLabelPrintedOn;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfoDate;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfoPages;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.ComponentModel.IContainer components = null;

        public xtraTravauxEnCoursDepenses(List<frmRapportGestion2.TravauxEnCours.Depense> depenses,decimal transport)
        {
            InitializeComponent();
            // Copies the page setup chosen in the preview back onto the report and rebuilds the
            // document, so the new paper size or orientation is used for the layout.
            PrintingSystem.PageSettingsChanged += (sender, e) =>
            {
                PaperKind = PrintingSystem.PageSettings.PaperKind;
                Landscape = PrintingSystem.PageSettings.Landscape;
                CreateDocument();
            };
            this.transport = transport;
            xrLabelFinePrint.Text = Methodes.ReportFooterFinePrints(null);
            // Replaces the design-time type placeholder with the real list; the detail cells bind
            // to its item properties by name.
            bindingSource1.DataSource = depenses;
            ReportFooter.BeforePrint += ReportFooter_BeforePrint;

            // Runs after InitializeComponent because it overwrites the French texts set there.
            ChargerTraduction();
        }
        private void ChargerTraduction()
        {
            // Only English is handled; any other language keeps the French designer texts.
            if (Langue.IsAnglais())
            {
                xrLabelTitle.Text = "List of expenses";

                colTypeDepense.Text = "Expense type";
                colProduit.Text = "Product";
                colNumero.Text = "Number";
                colDate.Text = "Date";
                colDescription.Text = "Description";
                colCoutReelEngager.Text = "Actual committed cost";

                xrLabelSousTotal.Text = "Subtotal";
                xrLabelTransport.Text = "Transportation";
                xrLabelTotal.Text = "Total";

                xrLabelPrintedOn.Text = "Printed on";
            }
        }
        private void ReportFooter_BeforePrint(object sender, CancelEventArgs e)
        {
            // If the data source is not this list type, the cast gives null and the subtotal falls
            // back to 0.
            var depenses = bindingSource1.DataSource as List<frmRapportGestion2.TravauxEnCours.Depense>;
            // Sum over nullable costs skips null values and gives 0 for an empty list. Example:
            // costs 100, null and 50 with transport 25 give a subtotal of 150 and a total of 175.
            var sousTotal = (depenses == null ? 0m : depenses.Sum(d => d.CoutReelEngager)).GetValueOrDefault();
            xrSousTotal.Text = sousTotal.ToString("C2");
            xrTransport.Text = transport.ToString("C2");
            xrTotal.Text = (sousTotal + transport).ToString("C2");
        }
        private void detailNumero_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            // Giving the brick a Url while the pointer is over it lets the preview show the number
            // as a link.
            e.Brick.Url = "URLS";
        }
        /// <summary>
        /// GetCurrentRow returns the Depense being printed. Storing it in the cell Tag carries it
        /// onto that row's brick, which the click handler reads back.
        /// </summary>
        private void detailNumero_BeforePrint(object sender, CancelEventArgs e)
        {
            ((XRTableCell)sender).Tag = GetCurrentRow();
        }

        private void detailNumero_PreviewClick(object sender, PreviewMouseEventArgs e)
        {
            // The Tag holds the row stored by detailNumero_BeforePrint for the brick that was
            // clicked.
            var depense = (frmRapportGestion2.TravauxEnCours.Depense)e.Brick.Tag;

            // Rows with no invoice id above zero do nothing on click; otherwise the supplier
            // invoice form opens modally.
            if (depense.IdFacture > 0)
            {
                var f = new Comptabilite.frmFactureFournisseur(depense.IdFacture);
                f.ShowDialog();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Only managed components such as the binding source are released, and only when
            // disposing explicitly.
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
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            detailTable = new DevExpress.XtraReports.UI.XRTable();
            detailRow = new DevExpress.XtraReports.UI.XRTableRow();
            detailTypeDepense = new DevExpress.XtraReports.UI.XRTableCell();
            detailProduit = new DevExpress.XtraReports.UI.XRTableCell();
            detailNumero = new DevExpress.XtraReports.UI.XRTableCell();
            detailDate = new DevExpress.XtraReports.UI.XRTableCell();
            detailDescription = new DevExpress.XtraReports.UI.XRTableCell();
            detailCoutReelEngager = new DevExpress.XtraReports.UI.XRTableCell();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrLabelTitle = new DevExpress.XtraReports.UI.XRLabel();
            headerTable = new DevExpress.XtraReports.UI.XRTable();
            headerRow = new DevExpress.XtraReports.UI.XRTableRow();
            colTypeDepense = new DevExpress.XtraReports.UI.XRTableCell();
            colProduit = new DevExpress.XtraReports.UI.XRTableCell();
            colNumero = new DevExpress.XtraReports.UI.XRTableCell();
            colDate = new DevExpress.XtraReports.UI.XRTableCell();
            colDescription = new DevExpress.XtraReports.UI.XRTableCell();
            colCoutReelEngager = new DevExpress.XtraReports.UI.XRTableCell();
            ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            totalTable = new DevExpress.XtraReports.UI.XRTable();
            sousTotalRow = new DevExpress.XtraReports.UI.XRTableRow();
            xrLabelSousTotal = new DevExpress.XtraReports.UI.XRTableCell();
            xrSousTotal = new DevExpress.XtraReports.UI.XRTableCell();
            transportRow = new DevExpress.XtraReports.UI.XRTableRow();
            xrLabelTransport = new DevExpress.XtraReports.UI.XRTableCell();
            xrTransport = new DevExpress.XtraReports.UI.XRTableCell();
            totalRow = new DevExpress.XtraReports.UI.XRTableRow();
            xrLabelTotal = new DevExpress.XtraReports.UI.XRTableCell();
            xrTotal = new DevExpress.XtraReports.UI.XRTableCell();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrLabelFinePrint = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelPrintedOn = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfoDate = new DevExpress.XtraReports.UI.XRPageInfo();
            xrPageInfoPages = new DevExpress.XtraReports.UI.XRPageInfo();
            bindingSource1 = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)(detailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(headerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(totalTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 25F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 25F;
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { detailTable });
            Detail.HeightF = 28F;
            Detail.KeepTogether = true;
            Detail.Name = "Detail";
            // 
            // detailTable
            // 
            detailTable.BorderColor = Color.Gainsboro;
            detailTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            detailTable.Font = new DXFont("Segoe UI", 8F);
            detailTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            detailTable.Name = "detailTable";
            detailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { detailRow });
            detailTable.SizeF = new System.Drawing.SizeF(1000F, 28F);
            detailTable.StylePriority.UseBorderColor = false;
            detailTable.StylePriority.UseBorders = false;
            detailTable.StylePriority.UseFont = false;
            // 
            // detailRow
            // 
            detailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { detailTypeDepense, detailProduit, detailNumero, detailDate, detailDescription, detailCoutReelEngager });
            detailRow.Name = "detailRow";
            detailRow.Weight = 1D;
            // 
            // detailTypeDepense
            // 
            detailTypeDepense.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[TypeDepenseToString]") });
            detailTypeDepense.Name = "detailTypeDepense";
            detailTypeDepense.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            detailTypeDepense.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            detailTypeDepense.Weight = 1.6D;
            // 
            // detailProduit
            // 
            detailProduit.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[GetDescriptionProduit]") });
            detailProduit.Name = "detailProduit";
            detailProduit.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            detailProduit.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            detailProduit.Weight = 2.6D;
            // 
            // detailNumero
            // 
            detailNumero.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Numero]") });
            detailNumero.Name = "detailNumero";
            detailNumero.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            detailNumero.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            detailNumero.Weight = 0.9D;
            detailNumero.BeforePrint += detailNumero_BeforePrint;
            detailNumero.PreviewMouseMove += detailNumero_PreviewMouseMove;
            detailNumero.PreviewClick += detailNumero_PreviewClick;
            // 
            // detailDate
            // 
            detailDate.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Date]") });
            detailDate.Name = "detailDate";
            detailDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            detailDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            detailDate.TextFormatString = "{0:yyyy-MM-dd}";
            detailDate.Weight = 0.9D;
            // 
            // detailDescription
            // 
            detailDescription.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Description]") });
            detailDescription.Name = "detailDescription";
            detailDescription.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            detailDescription.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            detailDescription.Weight = 2.6D;
            // 
            // detailCoutReelEngager
            // 
            detailCoutReelEngager.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CoutReelEngager]") });
            detailCoutReelEngager.Name = "detailCoutReelEngager";
            detailCoutReelEngager.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            detailCoutReelEngager.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            detailCoutReelEngager.TextFormatString = "{0:C2}";
            detailCoutReelEngager.Weight = 1.4D;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabelTitle, headerTable });
            PageHeader.HeightF = 75F;
            PageHeader.Name = "PageHeader";
            // 
            // xrLabelTitle
            // 
            xrLabelTitle.Font = new DXFont("Segoe UI", 18F, DXFontStyle.Bold);
            xrLabelTitle.ForeColor = Color.SteelBlue;
            xrLabelTitle.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabelTitle.Name = "xrLabelTitle";
            xrLabelTitle.SizeF = new System.Drawing.SizeF(1000F, 40F);
            xrLabelTitle.StylePriority.UseFont = false;
            xrLabelTitle.StylePriority.UseForeColor = false;
            xrLabelTitle.Text = "Liste des dépenses";
            xrLabelTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // headerTable
            // 
            headerTable.BackColor = Color.SteelBlue;
            headerTable.Font = new DXFont("Segoe UI", 8F, DXFontStyle.Bold);
            headerTable.ForeColor = Color.White;
            headerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45F);
            headerTable.Name = "headerTable";
            headerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { headerRow });
            headerTable.SizeF = new System.Drawing.SizeF(1000F, 30F);
            headerTable.StylePriority.UseBackColor = false;
            headerTable.StylePriority.UseFont = false;
            headerTable.StylePriority.UseForeColor = false;
            // 
            // headerRow
            // 
            headerRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { colTypeDepense, colProduit, colNumero, colDate, colDescription, colCoutReelEngager });
            headerRow.Name = "headerRow";
            headerRow.Weight = 1D;
            // 
            // colTypeDepense
            // 
            colTypeDepense.Name = "colTypeDepense";
            colTypeDepense.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            colTypeDepense.Text = "Type de dépense";
            colTypeDepense.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            colTypeDepense.Weight = 1.6D;
            // 
            // colProduit
            // 
            colProduit.Name = "colProduit";
            colProduit.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            colProduit.Text = "Produit";
            colProduit.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            colProduit.Weight = 2.6D;
            // 
            // colNumero
            // 
            colNumero.Name = "colNumero";
            colNumero.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            colNumero.Text = "Numéro";
            colNumero.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            colNumero.Weight = 0.9D;
            // 
            // colDate
            // 
            colDate.Name = "colDate";
            colDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            colDate.Text = "Date";
            colDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            colDate.Weight = 0.9D;
            // 
            // colDescription
            // 
            colDescription.Name = "colDescription";
            colDescription.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            colDescription.Text = "Description";
            colDescription.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            colDescription.Weight = 2.6D;
            // 
            // colCoutReelEngager
            // 
            colCoutReelEngager.Name = "colCoutReelEngager";
            colCoutReelEngager.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            colCoutReelEngager.Text = "Coût réel";
            colCoutReelEngager.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            colCoutReelEngager.Weight = 1.4D;
            // 
            // ReportFooter
            // 
            ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { totalTable });
            ReportFooter.HeightF = 94F;
            ReportFooter.KeepTogether = true;
            ReportFooter.Name = "ReportFooter";
            // 
            // totalTable
            // 
            totalTable.BackColor = Color.FromArgb(235, 241, 247);
            totalTable.BorderColor = Color.SteelBlue;
            totalTable.Font = new DXFont("Segoe UI", 8F, DXFontStyle.Bold);
            totalTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            totalTable.Name = "totalTable";
            totalTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { sousTotalRow, transportRow, totalRow });
            totalTable.SizeF = new System.Drawing.SizeF(1000F, 90F);
            totalTable.StylePriority.UseBackColor = false;
            totalTable.StylePriority.UseBorderColor = false;
            totalTable.StylePriority.UseFont = false;
            // 
            // sousTotalRow
            // 
            sousTotalRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrLabelSousTotal, xrSousTotal });
            sousTotalRow.Name = "sousTotalRow";
            sousTotalRow.Weight = 1D;
            // 
            // xrLabelSousTotal
            // 
            xrLabelSousTotal.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            xrLabelSousTotal.Name = "xrLabelSousTotal";
            xrLabelSousTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            xrLabelSousTotal.Text = "Sous-total";
            xrLabelSousTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrLabelSousTotal.Weight = 8.5D;
            // 
            // xrSousTotal
            // 
            xrSousTotal.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            xrSousTotal.Name = "xrSousTotal";
            xrSousTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            xrSousTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrSousTotal.Weight = 1.5D;
            // 
            // transportRow
            // 
            transportRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrLabelTransport, xrTransport });
            transportRow.Name = "transportRow";
            transportRow.Weight = 1D;
            // 
            // xrLabelTransport
            // 
            xrLabelTransport.Name = "xrLabelTransport";
            xrLabelTransport.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            xrLabelTransport.Text = "Transport";
            xrLabelTransport.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrLabelTransport.Weight = 8.5D;
            // 
            // xrTransport
            // 
            xrTransport.Name = "xrTransport";
            xrTransport.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            xrTransport.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTransport.Weight = 1.5D;
            // 
            // totalRow
            // 
            totalRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrLabelTotal, xrTotal });
            totalRow.Name = "totalRow";
            totalRow.Weight = 1D;
            // 
            // xrLabelTotal
            // 
            xrLabelTotal.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            xrLabelTotal.Name = "xrLabelTotal";
            xrLabelTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            xrLabelTotal.Text = "Total";
            xrLabelTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrLabelTotal.Weight = 8.5D;
            // 
            // xrTotal
            // 
            xrTotal.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            xrTotal.Name = "xrTotal";
            xrTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 4, 0, 0, 100F);
            xrTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTotal.Weight = 1.5D;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabelFinePrint, xrLabelPrintedOn, xrPageInfoDate, xrPageInfoPages });
            PageFooter.HeightF = 35F;
            PageFooter.Name = "PageFooter";
            // 
            // xrLabelFinePrint
            // 
            xrLabelFinePrint.Font = new DXFont("Segoe UI", 7F);
            xrLabelFinePrint.ForeColor = Color.DimGray;
            xrLabelFinePrint.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10F);
            xrLabelFinePrint.Name = "xrLabelFinePrint";
            xrLabelFinePrint.SizeF = new System.Drawing.SizeF(530F, 20F);
            xrLabelFinePrint.StylePriority.UseFont = false;
            xrLabelFinePrint.StylePriority.UseForeColor = false;
            xrLabelFinePrint.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabelPrintedOn
            // 
            xrLabelPrintedOn.Font = new DXFont("Segoe UI", 8F, DXFontStyle.Bold);
            xrLabelPrintedOn.ForeColor = Color.DimGray;
            xrLabelPrintedOn.LocationFloat = new DevExpress.Utils.PointFloat(570F, 10F);
            xrLabelPrintedOn.Name = "xrLabelPrintedOn";
            xrLabelPrintedOn.SizeF = new System.Drawing.SizeF(75F, 20F);
            xrLabelPrintedOn.StylePriority.UseFont = false;
            xrLabelPrintedOn.StylePriority.UseForeColor = false;
            xrLabelPrintedOn.Text = "Imprimé le";
            xrLabelPrintedOn.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrPageInfoDate
            // 
            xrPageInfoDate.Font = new DXFont("Segoe UI", 8F);
            xrPageInfoDate.ForeColor = Color.DimGray;
            xrPageInfoDate.LocationFloat = new DevExpress.Utils.PointFloat(650F, 10F);
            xrPageInfoDate.Name = "xrPageInfoDate";
            xrPageInfoDate.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfoDate.SizeF = new System.Drawing.SizeF(190F, 20F);
            xrPageInfoDate.StylePriority.UseFont = false;
            xrPageInfoDate.StylePriority.UseForeColor = false;
            xrPageInfoDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrPageInfoDate.TextFormatString = "{0:yyyy-MM-dd HH:mm}";
            // 
            // xrPageInfoPages
            // 
            xrPageInfoPages.Font = new DXFont("Segoe UI", 8F);
            xrPageInfoPages.ForeColor = Color.DimGray;
            xrPageInfoPages.LocationFloat = new DevExpress.Utils.PointFloat(850F, 10F);
            xrPageInfoPages.Name = "xrPageInfoPages";
            xrPageInfoPages.SizeF = new System.Drawing.SizeF(150F, 20F);
            xrPageInfoPages.StylePriority.UseFont = false;
            xrPageInfoPages.StylePriority.UseForeColor = false;
            xrPageInfoPages.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrPageInfoPages.TextFormatString = "{0} | {1}";
            // 
            // bindingSource1
            // 
            bindingSource1.DataSource = typeof(frmRapportGestion2.TravauxEnCours.Depense);
            // 
            // xtraTravauxEnCoursDepenses
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail, PageHeader, ReportFooter, PageFooter });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { bindingSource1 });
            DataSource = bindingSource1;
            Font = new DXFont("Arial", 9.75F);
            Landscape = true;
            Margins = new DevExpress.Drawing.DXMargins(50F, 50F, 25F, 25F);
            PageHeight = 850;
            PageWidth = 1100;
            Version = "24.2";
            ((System.ComponentModel.ISupportInitialize)(detailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(headerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(totalTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
