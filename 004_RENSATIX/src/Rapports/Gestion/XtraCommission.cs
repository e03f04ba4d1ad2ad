/*
 * Builds a DevExpress commission report over a list of invoice detail rows, grouped by salesperson
 * (VendeurID) and then by invoice number. The constructor fills the header parameters and binds
 * the list. It attaches shared summary handlers from MethodesRapport and reshapes the header cells
 * for the chosen display mode. On each page, the page header event adds filter lines and moves the
 * column-header table below them. For each salesperson, the footer event recomputes commissions
 * from the whole bound list: exception categories use their own rates, all other rows use the
 * user's rate. It writes those lines into a table and a total label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using DevExpress.Drawing;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using RENSATIX.Entites;

namespace RENSATIX.Rapports.Gestion
{
	/// <summary>
	/// Report class; callers construct it with header data, rows and a display mode, then may drop
	/// bands or tables and set CancelDetailBand before generating the document.
	/// </summary>
	public class XtraCommission : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Fonts for rows added at print time: fontLevel1 for footer commission cells, fontLevel2
        /// for the filter heading, fontRegular for filter values and the spacing after them.
        /// </summary>
        Font fontRegular;
        Font fontLevel1;
        Font fontLevel2;
        Font fontLevel3;
        Font fontLevel4;
        Font fontLevel5;
        /// <summary>
        /// Number of designer-created page-header controls; any control at or past this index was
        /// added by PageHeader_BeforePrint and is removed before the next page header is built.
        /// </summary>
        int nbControlesEntete;
        /// <summary>
        /// sommaire keeps the cost, sale, profit and markup cells in the salesperson header row;
        /// detaille and facture remove them.
        /// </summary>
        public enum Affichage { sommaire, detaille, facture }

        /// <summary>
        /// When true, every detail row is cancelled in Detail_BeforePrint, so only group headers
        /// and footers print.
        /// </summary>
        public bool CancelDetailBand;

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private XRTable tblHeader;
        private XRTableRow xrTableRow1;
        private XRTableCell colDescriptionHeader;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRTableCell colParticipationHeader;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel3;
        private XRLabel xrLabel13;
        private XRLabel xrLabel12;
        private XRLabel xrLabel11;
        private XRLabel xrLabel10;
        /// <summary>
        /// Its DataSource is replaced in the constructor by the caller's list, and the footer casts
        /// it back to List&lt;InvoiceDetail&gt;, so it must stay a List.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource InvoiceDetail;
        private DevExpress.XtraReports.Parameters.Parameter pBranch;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pFromDate;
        private DevExpress.XtraReports.Parameters.Parameter pToDate;
        private DevExpress.XtraReports.Parameters.Parameter pSalesperson;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pInstallation;
        private PageFooterBand PageFooter;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel22;
        private XRLabel xrLabel23;
        private XRLabel xrLabel24;
        private XRPageInfo xrPageInfo2;
        private XRTableCell colFactureHeader;
        private XRTableCell colDateHeader;
        private XRTableCell colClientHeader;
        private XRTableCell colCategorieHeader;
        private XRTable xrTable1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private GroupHeaderBand VendeurGroupHeader;
        private GroupFooterBand VendeurGroupFooter;
        private XRTable tblTotauxVendeur;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell21;
        private XRTableCell colCostVendeur;
        private XRTableCell colSaleVendeur;
        private XRTableCell xrTableCell24;
        private XRTableCell colMarkupVendeur;
        private XRControlStyle xrControlStyle1;
        private GroupHeaderBand FactureGroupHeader;
        private XRTable xrTable3;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell colClientFacture;
        private XRTableCell colDescriptionFacture;
        private XRTableCell xrTableCell27;
        private XRTableCell colCostFacture;
        private XRTableCell colSaleFacture;
        private XRTableCell xrTableCell30;
        private XRTableCell colMarkupFacture;
        private XRTableCell xrTableCell32;
        private XRTable tblExceptionCommission;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell29;
        private XRLabel lblTotalVerse;
        private XRLabel xrLabel5;
        private XRTable tblEnteteVendeur;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell1;
        private XRTableCell colCostVendeurHeader;
        private XRTableCell colSaleVendeurHeader;
        private XRTableCell colProfitVendeurHeader;
        private XRTableCell colMarkupVendeurHeader;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private System.ComponentModel.IContainer components = null;

        public XtraCommission(ReportHeader header, List<InvoiceDetail> lst, Affichage aff)
        {
            this.InitializeComponent();
            // Taken right after InitializeComponent, so the count covers only the designer
            // controls.
            this.nbControlesEntete = this.PageHeader.Controls.Count;
            // When the user changes paper size or orientation in the preview, the new settings are
            // copied onto the report and the document is regenerated so the layout follows them.
            this.PrintingSystem.PageSettingsChanged += new System.EventHandler((object sender, EventArgs e) => {
                this.PaperKind = this.PrintingSystem.PageSettings.PaperKind;
                this.Landscape = this.PrintingSystem.PageSettings.Landscape;
                this.CreateDocument();
            });

            xrLabel23.Text = Methodes.ReportFooterFinePrints();

            // Runs before the mode-specific changes below, so those override it; in sommaire mode,
            // for example, the "Invoice" header becomes "Salesperson".
            ChargerTraduction();

            pBranch.Value = header.Branch;
            pCompany.Value = header.Company;
            pFromDate.Value = header.FromDate;
            pSalesperson.Value = header.Salesperson;
            pTitle.Value = header.Title;
            pToDate.Value = header.ToDate;
            pInstallation.Value = header.Installation;

            this.InvoiceDetail.DataSource = lst;

            // The cost and sale summaries at all three levels (salesperson header, salesperson
            // footer, invoice header) share the same result and reset handlers.
            colCostVendeurHeader.SummaryGetResult += MethodesRapport.GetSummaryCost;
            colCostVendeur.SummaryGetResult += MethodesRapport.GetSummaryCost;
            colCostFacture.SummaryGetResult += MethodesRapport.GetSummaryCost;

            colSaleVendeurHeader.SummaryGetResult += MethodesRapport.GetSummarySale;
            colSaleVendeur.SummaryGetResult += MethodesRapport.GetSummarySale;
            colSaleFacture.SummaryGetResult += MethodesRapport.GetSummarySale;

            colCostVendeurHeader.SummaryReset += MethodesRapport.ResetCost;
            colCostVendeur.SummaryReset += MethodesRapport.ResetCost;
            colCostFacture.SummaryReset += MethodesRapport.ResetCost;

            colSaleVendeurHeader.SummaryReset += MethodesRapport.ResetSale;
            colSaleVendeur.SummaryReset += MethodesRapport.ResetSale;
            colSaleFacture.SummaryReset += MethodesRapport.ResetSale;

            // The markup cells use SummaryFunc.Custom, so the value they show comes entirely from
            // this handler.
            colMarkupVendeurHeader.SummaryGetResult += MethodesRapport.SetSummaryGrossProfit;
            colMarkupVendeur.SummaryGetResult += MethodesRapport.SetSummaryGrossProfit;
            colMarkupFacture.SummaryGetResult += MethodesRapport.SetSummaryGrossProfit;

            fontRegular = new Font("Segoe UI", 10.0F);
            fontLevel1 = new Font("Segoe UI", 09.0F, FontStyle.Bold);
            fontLevel2 = new Font("Segoe UI", 10.0F, FontStyle.Bold);
            fontLevel3 = new Font("Segoe UI", 11.0F, FontStyle.Bold);
            fontLevel4 = new Font("Segoe UI", 12.0F, FontStyle.Bold);
            fontLevel5 = new Font("Segoe UI", 13.0F, FontStyle.Bold);

            // Outside sommaire, the salesperson header row keeps only the name cell and the last
            // empty cell, whose weights then share the row width.
            if (aff != Affichage.sommaire)
            {
                tblEnteteVendeur.Rows[0].Cells.Remove(colCostVendeurHeader);
                tblEnteteVendeur.Rows[0].Cells.Remove(colSaleVendeurHeader);
                tblEnteteVendeur.Rows[0].Cells.Remove(colProfitVendeurHeader);
                tblEnteteVendeur.Rows[0].Cells.Remove(colMarkupVendeurHeader);
            }

            // The client column is widened in both the header and the invoice group row, so the
            // two stay aligned. The description header is relabelled to match
            // colDescriptionFacture, which is bound to Equipe.
            if (aff == Affichage.facture)
            {
                colClientHeader.WidthF = 200;
                colClientFacture.WidthF = 200;
                colCategorieHeader.Text = string.Empty;
                if (Langue.IsAnglais())
                    colDescriptionHeader.Text = "Team";
                else
                    colDescriptionHeader.Text = "Équipe";
            }
            else if (aff == Affichage.sommaire)
            {
                // In sommaire the first header column names the salesperson, and the text columns
                // are blanked while the amount headers stay.
                if (Langue.IsAnglais())
                    colFactureHeader.Text = "Salesperson";
                else
                    colFactureHeader.Text = "Vendeur";
                colDateHeader.Text = string.Empty;
                colClientHeader.Text = string.Empty;
                colDescriptionHeader.Text = string.Empty;
                colCategorieHeader.Text = string.Empty;
                colParticipationHeader.Text = string.Empty;
            }

        }

        /// <summary>
        /// Only English replaces texts; otherwise the French designer texts stay as set in
        /// InitializeComponent.
        /// </summary>
        void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                xrLabel10.Text = "From";
                xrLabel13.Text = "To";
                colFactureHeader.Text = "Invoice";
                colClientHeader.Text = "Customer";
                xrTableCell2.Text = "Cost";
                xrTableCell3.Text = "Sale";
                xrTableCell5.Text = "Gross p.";
                xrLabel5.Text = "TOTAL PAID";
                xrLabel24.Text = "Printed on";
            }
        }

        /// <summary>
        /// Removes the invoice group header band; bands are read when the document is generated, so
        /// this must be called before that.
        /// </summary>
        public void DisableFactureGroupHeader()
        {
            Bands.Remove(FactureGroupHeader);
        }

        /// <summary>
        /// Removes the salesperson totals table from the footer; the band keeps its designer
        /// height.
        /// </summary>
        public void DisableTblTotauxVendeur()
        {
            VendeurGroupFooter.Controls.Remove(tblTotauxVendeur);
        }

        /// <summary>
        /// Starts at y = 90, just below the branch label (70.46 + 20.92 ≈ 91.4). PrintFiltre gets y
        /// by ref for each added line. If any line moved y, one more fontRegular height is added as
        /// a gap. With no filter, tblHeader lands at 90.
        /// </summary>
        private void PageHeader_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int y = 90;
            // Walks backwards so each RemoveAt leaves the remaining lower indexes valid; without
            // this, filter lines would pile up on every page.
            for (int i = PageHeader.Controls.Count - 1; i >= nbControlesEntete; --i)
                PageHeader.Controls.RemoveAt(i);
            // The "Filter by" heading is added only when at least one of the two filters has text.
            if (!string.IsNullOrWhiteSpace(pSalesperson.Value as string) || !string.IsNullOrWhiteSpace(pInstallation.Value as string))
            {
                PageHeader.Controls.Add(MethodesRapport.PrintFiltre(fontLevel2, ref y, Langue.IsAnglais() ? "Filter by" : "Filtrer par", this));
            }
            if (!string.IsNullOrWhiteSpace(pSalesperson.Value as string))
            {
                PageHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref y, string.Format("{0} : {1}", (Langue.IsAnglais() ? "Salesperson" : "Vendeur"), (string)pSalesperson.Value), this));
            }
            if (!string.IsNullOrWhiteSpace(pInstallation.Value as string))
            {
                PageHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref y, (string)pInstallation.Value, this));
            }
            if (y > 90)
                y += fontRegular.Height;

            tblHeader.LocationF = new PointF(0, y);
        } 
        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = CancelDetailBand;
        }
        
        /// <summary>
        /// Running cost and sale for one exception category. It is a struct, so the dictionary
        /// entry is replaced with a new value instead of being changed in place.
        /// </summary>
        private struct StructDetail
        {
            public decimal Cout;
            public decimal Vente;

            public StructDetail(decimal cout, decimal vente)
            {
                Cout = cout;
                Vente = vente;
            }
        }
        /// <summary>
        /// Totals come from the full bound list filtered by the current row's VendeurID, not from
        /// the report summaries. Example: rate 5, sale 1000, cost 600. On sales: 1000 × 0.05 = 50.
        /// On margin: 400 × 0.05 = 20. An exception category with rate 0.1, sale 200 and cost 150
        /// adds 20 on sales or 5 on margin.
        /// </summary>
        private void VendeurGroupFooter_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal totalCoutNonExceptionneVendeur = 0;
            decimal totalVenteNonExceptionneVendeur = 0;
            Dictionary<int, StructDetail> detailExceptions = new Dictionary<int, StructDetail>();
            InvoiceDetail vendeur = (InvoiceDetail)GetCurrentRow();
            // With no current row there is no salesperson to compute for, so the footer is
            // cancelled.
            if (vendeur == null)
            {
                e.Cancel = true;
                return;
            }

            SortedList<int, float> lstExceptionCommission = Usager.GetLstExceptionCommissionParUsager(vendeur.VendeurID);
            foreach (InvoiceDetail detail in ((List<InvoiceDetail>)InvoiceDetail.DataSource).FindAll(d => d.VendeurID == vendeur.VendeurID))
            {
                // Categories listed in the user's exception list are kept apart; all others count
                // toward the normal-rate totals.
                if (!lstExceptionCommission.ContainsKey(detail.CategorieID))
                {
                    totalCoutNonExceptionneVendeur += detail.Cost;
                    totalVenteNonExceptionneVendeur += detail.Sale;
                }
                else
                {
                    // The first row of a category creates its entry; later rows add their cost and
                    // sale to it.
                    if (!detailExceptions.ContainsKey(detail.CategorieID))
                        detailExceptions.Add(detail.CategorieID, new StructDetail(detail.Cost, detail.Sale));
                    else
                    {
                        StructDetail cumul = detailExceptions[detail.CategorieID];
                        detailExceptions[detail.CategorieID] = new StructDetail(cumul.Cout + detail.Cost, cumul.Vente + detail.Sale);
                    }
                }
            }

            // TauxCommission is used as a percentage and divided by 100 below; exception rates are
            // used as fractions directly.
            Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(vendeur.VendeurID, null, null, true);

            // The same table object is reused for each salesperson, so clearing drops the designer
            // placeholder row and the previous salesperson's rows.
            tblExceptionCommission.Rows.Clear();

            XRTableRow xrRow;
            XRTableCell xrCell;


            xrRow = new XRTableRow();

            // The widths 340 and 90 add up to the table width of 430; later rows set no widths.
            xrCell = new XRTableCell() { WidthF = 340, TextAlignment = TextAlignment.MiddleLeft, Font = fontLevel1 };
            if (Langue.IsAnglais())
                xrCell.Text = "Commission rate";
            else
                xrCell.Text = "Taux de commission";
            xrRow.Cells.Add(xrCell);

            // The P2 format multiplies by 100, so a stored 5 becomes 0.05 and shows as 5.00 %.
            xrCell = new XRTableCell() { WidthF = 90, TextAlignment = TextAlignment.MiddleRight, Font = fontLevel1, Text = string.Format("{0:P2}", usager.TauxCommission / 100d) };
            xrRow.Cells.Add(xrCell);

            tblExceptionCommission.Rows.Add(xrRow);

            xrRow = new XRTableRow();

            xrCell = new XRTableCell() { TextAlignment = TextAlignment.MiddleLeft, Font = fontLevel1 };
            if (Langue.IsAnglais())
                xrCell.Text = "Total commissions paid";
            else
                xrCell.Text = "Total des commissions versées";
            xrRow.Cells.Add(xrCell);

            xrCell = new XRTableCell() { TextAlignment = TextAlignment.MiddleRight, Font = fontLevel1 };
            // CommissionAppliqueA false means the commission is paid on sales; true means it is
            // paid on sale minus cost.
            if (!usager.CommissionAppliqueA)
                xrCell.Text = (totalVenteNonExceptionneVendeur * (Convert.ToDecimal(usager.TauxCommission) / 100)).ToString("C");
            else
                xrCell.Text = ((totalVenteNonExceptionneVendeur - totalCoutNonExceptionneVendeur) * (Convert.ToDecimal(usager.TauxCommission) / 100)).ToString("C");
            xrRow.Cells.Add(xrCell);

            tblExceptionCommission.Rows.Add(xrRow);

            // Adds two rows per exception category, a rate row and an amount row, in dictionary
            // enumeration order.
            foreach(KeyValuePair<int, StructDetail> kvp in detailExceptions)
            {
                Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == kvp.Key);

                xrCell = new XRTableCell() { TextAlignment = TextAlignment.MiddleLeft, Font = fontLevel1 };
                if (Langue.IsAnglais())
                    xrCell.Text = string.Format("{0} rate", categorie.DescriptionAn);
                else
                    xrCell.Text = string.Format("Taux {0}", categorie.DescriptionFr);
                xrRow = new XRTableRow();
                xrRow.Cells.Add(xrCell);

                // The exception rate is already a fraction, so P2 formats it without dividing by
                // 100.
                xrCell = new XRTableCell() { TextAlignment = TextAlignment.MiddleRight, Font = fontLevel1, Text = string.Format("{0:P2}", lstExceptionCommission[kvp.Key]) };
                xrRow.Cells.Add(xrCell);

                tblExceptionCommission.Rows.Add(xrRow);

                xrRow = new XRTableRow();

                xrCell = new XRTableCell() { TextAlignment = TextAlignment.MiddleLeft, Font = fontLevel1 };
                if (Langue.IsAnglais())
                    xrCell.Text = "Total commissions paid";
                else
                    xrCell.Text = "Total des commissions versées";
                xrRow.Cells.Add(xrCell);

                xrCell = new XRTableCell() { TextAlignment = TextAlignment.MiddleRight, Font = fontLevel1 };
                if (!usager.CommissionAppliqueA)
                    xrCell.Text = (kvp.Value.Vente * Convert.ToDecimal(lstExceptionCommission[kvp.Key])).ToString("C");
                else
                    xrCell.Text = ((kvp.Value.Vente - kvp.Value.Cout) * Convert.ToDecimal(lstExceptionCommission[kvp.Key])).ToString("C");
                xrRow.Cells.Add(xrCell);

                tblExceptionCommission.Rows.Add(xrRow);
            }

            // Repeats the amounts shown in the rows above and sums them into the grand total.
            decimal totalVerse = 0;

            if (!usager.CommissionAppliqueA)
                totalVerse = totalVenteNonExceptionneVendeur * (Convert.ToDecimal(usager.TauxCommission) / 100);
            else
                totalVerse = (totalVenteNonExceptionneVendeur - totalCoutNonExceptionneVendeur) * (Convert.ToDecimal(usager.TauxCommission) / 100);

            foreach (KeyValuePair<int, StructDetail> kvp in detailExceptions)
            {
                if (!usager.CommissionAppliqueA)
                    totalVerse += kvp.Value.Vente * (Convert.ToDecimal(lstExceptionCommission[kvp.Key]));
                else
                    totalVerse += (kvp.Value.Vente - kvp.Value.Cout) * (Convert.ToDecimal(lstExceptionCommission[kvp.Key]));
            }

            lblTotalVerse.Text = totalVerse.ToString("C");
        }

        /// <summary>
        /// Disposing the container also disposes the ObjectDataSource that was registered with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the salesperson group (level 1) sorts ascending by VendeurID, repeats
        /// on each page and breaks the page after its header. The invoice group (level 0) sorts by
        /// NumeroFacture. All summaries reset per group.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            XRSummary xrSummary1 = new XRSummary();
            XRSummary xrSummary2 = new XRSummary();
            XRSummary xrSummary3 = new XRSummary();
            XRSummary xrSummary4 = new XRSummary();
            XRSummary xrSummary5 = new XRSummary();
            XRSummary xrSummary6 = new XRSummary();
            XRSummary xrSummary7 = new XRSummary();
            XRSummary xrSummary8 = new XRSummary();
            XRSummary xrSummary9 = new XRSummary();
            XRSummary xrSummary10 = new XRSummary();
            XRSummary xrSummary11 = new XRSummary();
            XRSummary xrSummary12 = new XRSummary();
            this.Detail = new DetailBand();
            this.xrTable1 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell11 = new XRTableCell();
            this.xrTableCell12 = new XRTableCell();
            this.xrTableCell13 = new XRTableCell();
            this.xrTableCell14 = new XRTableCell();
            this.xrTableCell15 = new XRTableCell();
            this.xrTableCell16 = new XRTableCell();
            this.xrTableCell17 = new XRTableCell();
            this.xrTableCell18 = new XRTableCell();
            this.xrTableCell19 = new XRTableCell();
            this.xrTableCell20 = new XRTableCell();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.PageHeader = new PageHeaderBand();
            this.tblHeader = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.colFactureHeader = new XRTableCell();
            this.colDateHeader = new XRTableCell();
            this.colClientHeader = new XRTableCell();
            this.colDescriptionHeader = new XRTableCell();
            this.colCategorieHeader = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.colParticipationHeader = new XRTableCell();
            this.xrLabel1 = new XRLabel();
            this.pTitle = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel2 = new XRLabel();
            this.pCompany = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel3 = new XRLabel();
            this.pBranch = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel13 = new XRLabel();
            this.xrLabel12 = new XRLabel();
            this.pToDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel11 = new XRLabel();
            this.pFromDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel10 = new XRLabel();
            this.pSalesperson = new DevExpress.XtraReports.Parameters.Parameter();
            this.pInstallation = new DevExpress.XtraReports.Parameters.Parameter();
            this.PageFooter = new PageFooterBand();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrLabel22 = new XRLabel();
            this.xrLabel23 = new XRLabel();
            this.xrLabel24 = new XRLabel();
            this.xrPageInfo2 = new XRPageInfo();
            this.VendeurGroupHeader = new GroupHeaderBand();
            this.tblEnteteVendeur = new XRTable();
            this.xrTableRow6 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.colCostVendeurHeader = new XRTableCell();
            this.colSaleVendeurHeader = new XRTableCell();
            this.colProfitVendeurHeader = new XRTableCell();
            this.colMarkupVendeurHeader = new XRTableCell();
            this.xrTableCell6 = new XRTableCell();
            this.VendeurGroupFooter = new GroupFooterBand();
            this.lblTotalVerse = new XRLabel();
            this.xrLabel5 = new XRLabel();
            this.tblExceptionCommission = new XRTable();
            this.xrTableRow5 = new XRTableRow();
            this.xrTableCell28 = new XRTableCell();
            this.xrTableCell29 = new XRTableCell();
            this.tblTotauxVendeur = new XRTable();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell21 = new XRTableCell();
            this.colCostVendeur = new XRTableCell();
            this.colSaleVendeur = new XRTableCell();
            this.xrTableCell24 = new XRTableCell();
            this.colMarkupVendeur = new XRTableCell();
            this.xrTableCell7 = new XRTableCell();
            this.xrControlStyle1 = new XRControlStyle();
            this.FactureGroupHeader = new GroupHeaderBand();
            this.xrTable3 = new XRTable();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableCell23 = new XRTableCell();
            this.colClientFacture = new XRTableCell();
            this.colDescriptionFacture = new XRTableCell();
            this.xrTableCell27 = new XRTableCell();
            this.colCostFacture = new XRTableCell();
            this.colSaleFacture = new XRTableCell();
            this.xrTableCell30 = new XRTableCell();
            this.colMarkupFacture = new XRTableCell();
            this.xrTableCell32 = new XRTableCell();
            this.InvoiceDetail = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblEnteteVendeur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblExceptionCommission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTotauxVendeur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InvoiceDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] { this.xrTable1 });
            this.Detail.HeightF = 20F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            this.Detail.BeforePrint += new BeforePrintEventHandler(this.Detail_BeforePrint);
            // 
            // xrTable1
            // 
            this.xrTable1.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.OddStyleName = "xrControlStyle1";
            this.xrTable1.Rows.AddRange(new XRTableRow[] { this.xrTableRow2 });
            this.xrTable1.SizeF = new SizeF(1000F, 20F);
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell11,
                this.xrTableCell12,
                this.xrTableCell13,
                this.xrTableCell14,
                this.xrTableCell15,
                this.xrTableCell16,
                this.xrTableCell17,
                this.xrTableCell18,
                this.xrTableCell19,
                this.xrTableCell20});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.CanGrow = false;
            this.xrTableCell11.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "NumeroFacture") });
            this.xrTableCell11.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell11.Name = "xrTableCell11";
            this.xrTableCell11.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.StylePriority.UsePadding = false;
            this.xrTableCell11.StylePriority.UseTextAlignment = false;
            this.xrTableCell11.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell11.Weight = 0.7999999237060547D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.CanGrow = false;
            this.xrTableCell12.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "DateFacture", "{0:yyyy-MM-dd}") });
            this.xrTableCell12.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.StylePriority.UseFont = false;
            this.xrTableCell12.StylePriority.UseTextAlignment = false;
            this.xrTableCell12.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell12.Weight = 0.7999997711181641D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.CanGrow = false;
            this.xrTableCell13.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "NumeroClient") });
            this.xrTableCell13.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.StylePriority.UseFont = false;
            this.xrTableCell13.StylePriority.UseTextAlignment = false;
            this.xrTableCell13.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell13.Weight = 0.8000003051757812D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Product") });
            this.xrTableCell14.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell14.Name = "xrTableCell14";
            this.xrTableCell14.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCell14.StylePriority.UseFont = false;
            this.xrTableCell14.StylePriority.UsePadding = false;
            this.xrTableCell14.StylePriority.UseTextAlignment = false;
            this.xrTableCell14.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell14.Weight = 2.999999389648438D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.CanGrow = false;
            this.xrTableCell15.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CategorieFr") });
            this.xrTableCell15.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.StylePriority.UseTextAlignment = false;
            this.xrTableCell15.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell15.Weight = 0.40000061035156254D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.CanGrow = false;
            this.xrTableCell16.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Cost", "{0:c2}") });
            this.xrTableCell16.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell16.Name = "xrTableCell16";
            this.xrTableCell16.StylePriority.UseFont = false;
            this.xrTableCell16.StylePriority.UseTextAlignment = false;
            this.xrTableCell16.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell16.Weight = 0.9000000701904346D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.CanGrow = false;
            this.xrTableCell17.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Sale", "{0:c2}") });
            this.xrTableCell17.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.StylePriority.UseFont = false;
            this.xrTableCell17.StylePriority.UseTextAlignment = false;
            this.xrTableCell17.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell17.Weight = 0.9000000701904348D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.CanGrow = false;
            this.xrTableCell18.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Profit", "{0:c2}") });
            this.xrTableCell18.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell18.Name = "xrTableCell18";
            this.xrTableCell18.StylePriority.UseFont = false;
            this.xrTableCell18.StylePriority.UseTextAlignment = false;
            this.xrTableCell18.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell18.Weight = 0.9000000701904338D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.CanGrow = false;
            this.xrTableCell19.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "GrossProfit", "{0:0.00%}") });
            this.xrTableCell19.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell19.Name = "xrTableCell19";
            this.xrTableCell19.StylePriority.UseFont = false;
            this.xrTableCell19.StylePriority.UseTextAlignment = false;
            this.xrTableCell19.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell19.Weight = 0.7500000091553106D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.CanGrow = false;
            this.xrTableCell20.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Participation", "{0:0.00%}") });
            this.xrTableCell20.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell20.Name = "xrTableCell20";
            this.xrTableCell20.Padding = new PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell20.StylePriority.UseFont = false;
            this.xrTableCell20.StylePriority.UsePadding = false;
            this.xrTableCell20.StylePriority.UseTextAlignment = false;
            this.xrTableCell20.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell20.Weight = 0.7500003906249487D;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 24F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 25.62498F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] {
                this.tblHeader,
                this.xrLabel1,
                this.xrLabel2,
                this.xrLabel3,
                this.xrLabel13,
                this.xrLabel12,
                this.xrLabel11,
                this.xrLabel10});
            this.PageHeader.HeightF = 124.7082F;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.BeforePrint += new BeforePrintEventHandler(this.PageHeader_BeforePrint);
            // 
            // tblHeader
            // 
            this.tblHeader.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.tblHeader.BackColor = Color.FromArgb(70, 130, 180);
            this.tblHeader.BorderColor = Color.FromArgb(176, 196, 222);
            this.tblHeader.Borders = BorderSide.Top;
            this.tblHeader.BorderWidth = 1F;
            this.tblHeader.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.tblHeader.ForeColor = Color.White;
            this.tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 91.37491F);
            this.tblHeader.Name = "tblHeader";
            this.tblHeader.Rows.AddRange(new XRTableRow[] { this.xrTableRow1 });
            this.tblHeader.SizeF = new SizeF(1000F, 25F);
            this.tblHeader.StylePriority.UseBackColor = false;
            this.tblHeader.StylePriority.UseBorderColor = false;
            this.tblHeader.StylePriority.UseBorders = false;
            this.tblHeader.StylePriority.UseBorderWidth = false;
            this.tblHeader.StylePriority.UseFont = false;
            this.tblHeader.StylePriority.UseForeColor = false;
            this.tblHeader.StylePriority.UseTextAlignment = false;
            this.tblHeader.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
                this.colFactureHeader,
                this.colDateHeader,
                this.colClientHeader,
                this.colDescriptionHeader,
                this.colCategorieHeader,
                this.xrTableCell2,
                this.xrTableCell3,
                this.xrTableCell4,
                this.xrTableCell5,
                this.colParticipationHeader});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // colFactureHeader
            // 
            this.colFactureHeader.BackColor = Color.SteelBlue;
            this.colFactureHeader.BorderColor = Color.DimGray;
            this.colFactureHeader.BorderDashStyle = BorderDashStyle.DashDot;
            this.colFactureHeader.Borders = BorderSide.None;
            this.colFactureHeader.CanGrow = false;
            this.colFactureHeader.ForeColor = Color.White;
            this.colFactureHeader.Name = "colFactureHeader";
            this.colFactureHeader.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.colFactureHeader.StylePriority.UseBackColor = false;
            this.colFactureHeader.StylePriority.UseBorderColor = false;
            this.colFactureHeader.StylePriority.UseBorderDashStyle = false;
            this.colFactureHeader.StylePriority.UseBorders = false;
            this.colFactureHeader.StylePriority.UseForeColor = false;
            this.colFactureHeader.StylePriority.UsePadding = false;
            this.colFactureHeader.StylePriority.UseTextAlignment = false;
            this.colFactureHeader.Text = "Facture";
            this.colFactureHeader.TextAlignment = TextAlignment.MiddleLeft;
            this.colFactureHeader.Weight = 0.799156372610886D;
            // 
            // colDateHeader
            // 
            this.colDateHeader.BackColor = Color.SteelBlue;
            this.colDateHeader.BorderColor = Color.DimGray;
            this.colDateHeader.BorderDashStyle = BorderDashStyle.DashDot;
            this.colDateHeader.Borders = BorderSide.None;
            this.colDateHeader.CanGrow = false;
            this.colDateHeader.ForeColor = Color.White;
            this.colDateHeader.Name = "colDateHeader";
            this.colDateHeader.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.colDateHeader.StylePriority.UseBackColor = false;
            this.colDateHeader.StylePriority.UseBorderColor = false;
            this.colDateHeader.StylePriority.UseBorderDashStyle = false;
            this.colDateHeader.StylePriority.UseBorders = false;
            this.colDateHeader.StylePriority.UseForeColor = false;
            this.colDateHeader.StylePriority.UsePadding = false;
            this.colDateHeader.StylePriority.UseTextAlignment = false;
            this.colDateHeader.Text = "Date";
            this.colDateHeader.TextAlignment = TextAlignment.MiddleLeft;
            this.colDateHeader.Weight = 0.799156372610886D;
            // 
            // colClientHeader
            // 
            this.colClientHeader.BackColor = Color.SteelBlue;
            this.colClientHeader.BorderColor = Color.DimGray;
            this.colClientHeader.BorderDashStyle = BorderDashStyle.DashDot;
            this.colClientHeader.Borders = BorderSide.None;
            this.colClientHeader.CanGrow = false;
            this.colClientHeader.ForeColor = Color.White;
            this.colClientHeader.Name = "colClientHeader";
            this.colClientHeader.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.colClientHeader.StylePriority.UseBackColor = false;
            this.colClientHeader.StylePriority.UseBorderColor = false;
            this.colClientHeader.StylePriority.UseBorderDashStyle = false;
            this.colClientHeader.StylePriority.UseBorders = false;
            this.colClientHeader.StylePriority.UseForeColor = false;
            this.colClientHeader.StylePriority.UsePadding = false;
            this.colClientHeader.StylePriority.UseTextAlignment = false;
            this.colClientHeader.Text = "Client";
            this.colClientHeader.TextAlignment = TextAlignment.MiddleLeft;
            this.colClientHeader.Weight = 0.799156372610886D;
            // 
            // colDescriptionHeader
            // 
            this.colDescriptionHeader.BackColor = Color.SteelBlue;
            this.colDescriptionHeader.BorderColor = Color.DimGray;
            this.colDescriptionHeader.BorderDashStyle = BorderDashStyle.DashDot;
            this.colDescriptionHeader.Borders = BorderSide.None;
            this.colDescriptionHeader.CanShrink = true;
            this.colDescriptionHeader.ForeColor = Color.White;
            this.colDescriptionHeader.Name = "colDescriptionHeader";
            this.colDescriptionHeader.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.colDescriptionHeader.StylePriority.UseBackColor = false;
            this.colDescriptionHeader.StylePriority.UseBorderColor = false;
            this.colDescriptionHeader.StylePriority.UseBorderDashStyle = false;
            this.colDescriptionHeader.StylePriority.UseBorders = false;
            this.colDescriptionHeader.StylePriority.UseForeColor = false;
            this.colDescriptionHeader.StylePriority.UsePadding = false;
            this.colDescriptionHeader.StylePriority.UseTextAlignment = false;
            this.colDescriptionHeader.Text = "Description";
            this.colDescriptionHeader.TextAlignment = TextAlignment.MiddleLeft;
            this.colDescriptionHeader.Weight = 2.9968363648619607D;
            // 
            // colCategorieHeader
            // 
            this.colCategorieHeader.BackColor = Color.SteelBlue;
            this.colCategorieHeader.BorderColor = Color.DimGray;
            this.colCategorieHeader.BorderDashStyle = BorderDashStyle.DashDot;
            this.colCategorieHeader.Borders = BorderSide.None;
            this.colCategorieHeader.CanGrow = false;
            this.colCategorieHeader.ForeColor = Color.White;
            this.colCategorieHeader.Name = "colCategorieHeader";
            this.colCategorieHeader.StylePriority.UseBackColor = false;
            this.colCategorieHeader.StylePriority.UseBorderColor = false;
            this.colCategorieHeader.StylePriority.UseBorderDashStyle = false;
            this.colCategorieHeader.StylePriority.UseBorders = false;
            this.colCategorieHeader.StylePriority.UseForeColor = false;
            this.colCategorieHeader.Text = "Cat.";
            this.colCategorieHeader.Weight = 0.3995781872620837D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.BackColor = Color.SteelBlue;
            this.xrTableCell2.BorderColor = Color.DimGray;
            this.xrTableCell2.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell2.Borders = BorderSide.None;
            this.xrTableCell2.CanGrow = false;
            this.xrTableCell2.ForeColor = Color.White;
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.StylePriority.UseBackColor = false;
            this.xrTableCell2.StylePriority.UseBorderColor = false;
            this.xrTableCell2.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell2.StylePriority.UseBorders = false;
            this.xrTableCell2.StylePriority.UseForeColor = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = "Coût";
            this.xrTableCell2.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell2.Weight = 0.8990509925837142D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.BackColor = Color.SteelBlue;
            this.xrTableCell3.BorderColor = Color.DimGray;
            this.xrTableCell3.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell3.Borders = BorderSide.None;
            this.xrTableCell3.CanGrow = false;
            this.xrTableCell3.ForeColor = Color.White;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.StylePriority.UseBackColor = false;
            this.xrTableCell3.StylePriority.UseBorderColor = false;
            this.xrTableCell3.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell3.StylePriority.UseBorders = false;
            this.xrTableCell3.StylePriority.UseForeColor = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.Text = "Vente";
            this.xrTableCell3.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell3.Weight = 0.8990510088009845D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.BackColor = Color.SteelBlue;
            this.xrTableCell4.BorderColor = Color.DimGray;
            this.xrTableCell4.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell4.Borders = BorderSide.None;
            this.xrTableCell4.CanGrow = false;
            this.xrTableCell4.ForeColor = Color.White;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.StylePriority.UseBackColor = false;
            this.xrTableCell4.StylePriority.UseBorderColor = false;
            this.xrTableCell4.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell4.StylePriority.UseBorders = false;
            this.xrTableCell4.StylePriority.UseForeColor = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.Text = "Profit";
            this.xrTableCell4.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell4.Weight = 0.8990509782778806D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.BackColor = Color.SteelBlue;
            this.xrTableCell5.BorderColor = Color.DimGray;
            this.xrTableCell5.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell5.Borders = BorderSide.None;
            this.xrTableCell5.CanGrow = false;
            this.xrTableCell5.ForeColor = Color.White;
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.StylePriority.UseBackColor = false;
            this.xrTableCell5.StylePriority.UseBorderColor = false;
            this.xrTableCell5.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell5.StylePriority.UseBorders = false;
            this.xrTableCell5.StylePriority.UseForeColor = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.Text = "P. brute";
            this.xrTableCell5.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell5.Weight = 0.7492091797663788D;
            // 
            // colParticipationHeader
            // 
            this.colParticipationHeader.BackColor = Color.SteelBlue;
            this.colParticipationHeader.BorderColor = Color.DimGray;
            this.colParticipationHeader.BorderDashStyle = BorderDashStyle.DashDot;
            this.colParticipationHeader.Borders = BorderSide.None;
            this.colParticipationHeader.CanGrow = false;
            this.colParticipationHeader.ForeColor = Color.White;
            this.colParticipationHeader.Name = "colParticipationHeader";
            this.colParticipationHeader.StylePriority.UseBackColor = false;
            this.colParticipationHeader.StylePriority.UseBorderColor = false;
            this.colParticipationHeader.StylePriority.UseBorderDashStyle = false;
            this.colParticipationHeader.StylePriority.UseBorders = false;
            this.colParticipationHeader.StylePriority.UseForeColor = false;
            this.colParticipationHeader.StylePriority.UseTextAlignment = false;
            this.colParticipationHeader.Text = "Part.";
            this.colParticipationHeader.TextAlignment = TextAlignment.MiddleRight;
            this.colParticipationHeader.Weight = 0.749209602681388D;
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.xrLabel1.BorderColor = Color.FromArgb(70, 130, 180);
            this.xrLabel1.Borders = BorderSide.Bottom;
            this.xrLabel1.BorderWidth = 3F;
            this.xrLabel1.DataBindings.AddRange(new XRBinding[] { new XRBinding(this.pTitle, "Text", "") });
            this.xrLabel1.Font = new DXFont("Segoe UI", 14F);
            this.xrLabel1.ForeColor = Color.FromArgb(70, 130, 180);
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new SizeF(1000F, 40.54165F);
            this.xrLabel1.StylePriority.UseBorderColor = false;
            this.xrLabel1.StylePriority.UseBorders = false;
            this.xrLabel1.StylePriority.UseBorderWidth = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // pTitle
            // 
            this.pTitle.Description = "Title";
            this.pTitle.Name = "pTitle";
            this.pTitle.Visible = false;
            // 
            // xrLabel2
            // 
            this.xrLabel2.DataBindings.AddRange(new XRBinding[] { new XRBinding(this.pCompany, "Text", "") });
            this.xrLabel2.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 49.54166F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(351.0417F, 20.91666F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // pCompany
            // 
            this.pCompany.Description = "Company";
            this.pCompany.Name = "pCompany";
            this.pCompany.Visible = false;
            // 
            // xrLabel3
            // 
            this.xrLabel3.DataBindings.AddRange(new XRBinding[] { new XRBinding(this.pBranch, "Text", "") });
            this.xrLabel3.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 70.45828F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new SizeF(351.0417F, 20.91661F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // pBranch
            // 
            this.pBranch.Description = "Branch";
            this.pBranch.Name = "pBranch";
            this.pBranch.Visible = false;
            // 
            // xrLabel13
            // 
            this.xrLabel13.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(363.0208F, 70.45825F);
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new SizeF(91.14581F, 20.91666F);
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.Text = "Au";
            // 
            // xrLabel12
            // 
            this.xrLabel12.DataBindings.AddRange(new XRBinding[] { new XRBinding(this.pToDate, "Text", "{0:MMMM d, yyyy}") });
            this.xrLabel12.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(454.1667F, 70.45825F);
            this.xrLabel12.Name = "xrLabel12";
            this.xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel12.SizeF = new SizeF(294.8334F, 20.91666F);
            this.xrLabel12.StylePriority.UseFont = false;
            // 
            // pToDate
            // 
            this.pToDate.Description = "To Date";
            this.pToDate.Name = "pToDate";
            this.pToDate.Visible = false;
            // 
            // xrLabel11
            // 
            this.xrLabel11.DataBindings.AddRange(new XRBinding[] { new XRBinding(this.pFromDate, "Text", "{0:MMMM d, yyyy}") });
            this.xrLabel11.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(454.1667F, 49.54166F);
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new SizeF(294.8334F, 20.91666F);
            this.xrLabel11.StylePriority.UseFont = false;
            // 
            // pFromDate
            // 
            this.pFromDate.Description = "From Date";
            this.pFromDate.Name = "pFromDate";
            this.pFromDate.Visible = false;
            // 
            // xrLabel10
            // 
            this.xrLabel10.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(363.0208F, 49.54166F);
            this.xrLabel10.Name = "xrLabel10";
            this.xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel10.SizeF = new SizeF(91.14581F, 20.91666F);
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.Text = "Du";
            // 
            // pSalesperson
            // 
            this.pSalesperson.Description = "Salesperson";
            this.pSalesperson.Name = "pSalesperson";
            this.pSalesperson.Visible = false;
            // 
            // pInstallation
            // 
            this.pInstallation.Description = "Installation";
            this.pInstallation.Name = "pInstallation";
            this.pInstallation.Visible = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new XRControl[] {
                this.xrPageInfo1,
                this.xrLabel22,
                this.xrLabel23,
                this.xrLabel24,
                this.xrPageInfo2});
            this.PageFooter.HeightF = 32.70837F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.AnchorHorizontal = HorizontalAnchorStyles.Right;
            this.xrPageInfo1.Font = new DXFont("Segoe UI", 12F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrPageInfo1.ForeColor = Color.DimGray;
            this.xrPageInfo1.Format = "{0} | {1}";
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(900F, 9.708351F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(2, 7, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new SizeF(99.04175F, 23F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseForeColor = false;
            this.xrPageInfo1.StylePriority.UsePadding = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel22
            // 
            this.xrLabel22.AnchorHorizontal = HorizontalAnchorStyles.Right;
            this.xrLabel22.Font = new DXFont("Segoe UI", 12F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrLabel22.ForeColor = Color.FromArgb(70, 130, 180);
            this.xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(851.0834F, 9.708351F);
            this.xrLabel22.Name = "xrLabel22";
            this.xrLabel22.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel22.SizeF = new SizeF(48.91663F, 23F);
            this.xrLabel22.StylePriority.UseFont = false;
            this.xrLabel22.StylePriority.UseForeColor = false;
            this.xrLabel22.StylePriority.UseTextAlignment = false;
            this.xrLabel22.Text = "Page";
            this.xrLabel22.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel23
            // 
            this.xrLabel23.Font = new DXFont("Segoe UI", 6.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20.12502F);
            this.xrLabel23.Name = "xrLabel23";
            this.xrLabel23.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel23.SizeF = new SizeF(361.4585F, 12.58335F);
            this.xrLabel23.StylePriority.UseFont = false;
            this.xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.rensatix.example";
            // 
            // xrLabel24
            // 
            this.xrLabel24.Font = new DXFont("Segoe UI", 6.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0F, 7.541667F);
            this.xrLabel24.Name = "xrLabel24";
            this.xrLabel24.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel24.SizeF = new SizeF(61.45848F, 12.58335F);
            this.xrLabel24.StylePriority.UseFont = false;
            this.xrLabel24.Text = "Imprimé le";
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new DXFont("Segoe UI", 7F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrPageInfo2.Format = "{0:MMMM d, yyyy}";
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(61.45844F, 7.541667F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.PageInfo = PageInfo.DateTime;
            this.xrPageInfo2.SizeF = new SizeF(300F, 12.58335F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // VendeurGroupHeader
            // 
            this.VendeurGroupHeader.Controls.AddRange(new XRControl[] { this.tblEnteteVendeur });
            this.VendeurGroupHeader.GroupFields.AddRange(new GroupField[] { new GroupField("VendeurID", XRColumnSortOrder.Ascending) });
            this.VendeurGroupHeader.HeightF = 28.125F;
            this.VendeurGroupHeader.Level = 1;
            this.VendeurGroupHeader.Name = "VendeurGroupHeader";
            this.VendeurGroupHeader.PageBreak = PageBreak.AfterBand;
            this.VendeurGroupHeader.RepeatEveryPage = true;
            // 
            // tblEnteteVendeur
            // 
            this.tblEnteteVendeur.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.tblEnteteVendeur.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tblEnteteVendeur.Name = "tblEnteteVendeur";
            this.tblEnteteVendeur.Rows.AddRange(new XRTableRow[] { this.xrTableRow6 });
            this.tblEnteteVendeur.SizeF = new SizeF(999.9999F, 25F);
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell1,
                this.colCostVendeurHeader,
                this.colSaleVendeurHeader,
                this.colProfitVendeurHeader,
                this.colMarkupVendeurHeader,
                this.xrTableCell6});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 1D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            this.xrTableCell1.Text = "[NoVendeur] - [Vendeur]";
            this.xrTableCell1.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell1.Weight = 1.7399997863769532D;
            // 
            // colCostVendeurHeader
            // 
            this.colCostVendeurHeader.CanGrow = false;
            this.colCostVendeurHeader.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Cost") });
            this.colCostVendeurHeader.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colCostVendeurHeader.Name = "colCostVendeurHeader";
            this.colCostVendeurHeader.StylePriority.UseFont = false;
            this.colCostVendeurHeader.StylePriority.UseTextAlignment = false;
            xrSummary1.FormatString = "{0:c2}";
            xrSummary1.IgnoreNullValues = true;
            xrSummary1.Running = SummaryRunning.Group;
            this.colCostVendeurHeader.Summary = xrSummary1;
            this.colCostVendeurHeader.TextAlignment = TextAlignment.MiddleRight;
            this.colCostVendeurHeader.Weight = 0.2699999694824218D;
            // 
            // colSaleVendeurHeader
            // 
            this.colSaleVendeurHeader.CanGrow = false;
            this.colSaleVendeurHeader.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Sale") });
            this.colSaleVendeurHeader.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colSaleVendeurHeader.Name = "colSaleVendeurHeader";
            this.colSaleVendeurHeader.StylePriority.UseFont = false;
            this.colSaleVendeurHeader.StylePriority.UseTextAlignment = false;
            xrSummary2.FormatString = "{0:c2}";
            xrSummary2.IgnoreNullValues = true;
            xrSummary2.Running = SummaryRunning.Group;
            this.colSaleVendeurHeader.Summary = xrSummary2;
            this.colSaleVendeurHeader.TextAlignment = TextAlignment.MiddleRight;
            this.colSaleVendeurHeader.Weight = 0.2700000610351563D;
            // 
            // colProfitVendeurHeader
            // 
            this.colProfitVendeurHeader.CanGrow = false;
            this.colProfitVendeurHeader.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Profit") });
            this.colProfitVendeurHeader.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colProfitVendeurHeader.Name = "colProfitVendeurHeader";
            this.colProfitVendeurHeader.StylePriority.UseFont = false;
            this.colProfitVendeurHeader.StylePriority.UseTextAlignment = false;
            xrSummary3.FormatString = "{0:c2}";
            xrSummary3.IgnoreNullValues = true;
            xrSummary3.Running = SummaryRunning.Group;
            this.colProfitVendeurHeader.Summary = xrSummary3;
            this.colProfitVendeurHeader.TextAlignment = TextAlignment.MiddleRight;
            this.colProfitVendeurHeader.Weight = 0.2700000610351563D;
            // 
            // colMarkupVendeurHeader
            // 
            this.colMarkupVendeurHeader.CanGrow = false;
            this.colMarkupVendeurHeader.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colMarkupVendeurHeader.Name = "colMarkupVendeurHeader";
            this.colMarkupVendeurHeader.StylePriority.UseFont = false;
            this.colMarkupVendeurHeader.StylePriority.UseTextAlignment = false;
            xrSummary4.FormatString = "{0:0.00%}";
            xrSummary4.Func = SummaryFunc.Custom;
            xrSummary4.IgnoreNullValues = true;
            xrSummary4.Running = SummaryRunning.Group;
            this.colMarkupVendeurHeader.Summary = xrSummary4;
            this.colMarkupVendeurHeader.TextAlignment = TextAlignment.MiddleRight;
            this.colMarkupVendeurHeader.Weight = 0.22499987598174898D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.CanGrow = false;
            this.xrTableCell6.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            this.xrTableCell6.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell6.Weight = 0.22499987598174898D;
            // 
            // VendeurGroupFooter
            // 
            this.VendeurGroupFooter.Controls.AddRange(new XRControl[] {
                this.lblTotalVerse,
                this.xrLabel5,
                this.tblExceptionCommission,
                this.tblTotauxVendeur});
            this.VendeurGroupFooter.HeightF = 70.91667F;
            this.VendeurGroupFooter.Level = 1;
            this.VendeurGroupFooter.Name = "VendeurGroupFooter";
            this.VendeurGroupFooter.BeforePrint += new BeforePrintEventHandler(this.VendeurGroupFooter_BeforePrint);
            // 
            // lblTotalVerse
            // 
            this.lblTotalVerse.AnchorHorizontal = HorizontalAnchorStyles.Right;
            this.lblTotalVerse.BackColor = SystemColors.ButtonFace;
            this.lblTotalVerse.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.lblTotalVerse.LocationFloat = new DevExpress.Utils.PointFloat(812.4999F, 35.83333F);
            this.lblTotalVerse.Name = "lblTotalVerse";
            this.lblTotalVerse.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblTotalVerse.SizeF = new SizeF(112.5F, 23F);
            this.lblTotalVerse.StylePriority.UseBackColor = false;
            this.lblTotalVerse.StylePriority.UseFont = false;
            this.lblTotalVerse.StylePriority.UseTextAlignment = false;
            this.lblTotalVerse.Text = "xrLabel5";
            this.lblTotalVerse.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel5
            // 
            this.xrLabel5.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.xrLabel5.BackColor = SystemColors.ButtonFace;
            this.xrLabel5.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(699.9584F, 35.83333F);
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new SizeF(112.5416F, 23F);
            this.xrLabel5.StylePriority.UseBackColor = false;
            this.xrLabel5.StylePriority.UseFont = false;
            this.xrLabel5.StylePriority.UsePadding = false;
            this.xrLabel5.StylePriority.UseTextAlignment = false;
            this.xrLabel5.Text = "TOTAL VERSÉ";
            this.xrLabel5.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // tblExceptionCommission
            // 
            this.tblExceptionCommission.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.tblExceptionCommission.LocationFloat = new DevExpress.Utils.PointFloat(240F, 35.83333F);
            this.tblExceptionCommission.Name = "tblExceptionCommission";
            this.tblExceptionCommission.Rows.AddRange(new XRTableRow[] { this.xrTableRow5 });
            this.tblExceptionCommission.SizeF = new SizeF(430F, 22.99998F);
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell28,
                this.xrTableCell29});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1D;
            // 
            // xrTableCell28
            // 
            this.xrTableCell28.Name = "xrTableCell28";
            this.xrTableCell28.Text = "xrTableCell28";
            this.xrTableCell28.Weight = 1.0149253744939888D;
            // 
            // xrTableCell29
            // 
            this.xrTableCell29.CanGrow = false;
            this.xrTableCell29.Name = "xrTableCell29";
            this.xrTableCell29.Text = "xrTableCell29";
            this.xrTableCell29.Weight = 0.26865674089180025D;
            // 
            // tblTotauxVendeur
            // 
            this.tblTotauxVendeur.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.tblTotauxVendeur.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tblTotauxVendeur.Name = "tblTotauxVendeur";
            this.tblTotauxVendeur.Rows.AddRange(new XRTableRow[] { this.xrTableRow3 });
            this.tblTotauxVendeur.SizeF = new SizeF(999.9998F, 25F);
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell21,
                this.colCostVendeur,
                this.colSaleVendeur,
                this.xrTableCell24,
                this.colMarkupVendeur,
                this.xrTableCell7});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            this.xrTableCell21.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell21.Weight = 5.799999999999999D;
            // 
            // colCostVendeur
            // 
            this.colCostVendeur.CanGrow = false;
            this.colCostVendeur.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Cost") });
            this.colCostVendeur.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colCostVendeur.Name = "colCostVendeur";
            this.colCostVendeur.StylePriority.UseFont = false;
            this.colCostVendeur.StylePriority.UseTextAlignment = false;
            xrSummary5.FormatString = "{0:c2}";
            xrSummary5.IgnoreNullValues = true;
            xrSummary5.Running = SummaryRunning.Group;
            this.colCostVendeur.Summary = xrSummary5;
            this.colCostVendeur.TextAlignment = TextAlignment.MiddleRight;
            this.colCostVendeur.Weight = 0.9000000698008477D;
            // 
            // colSaleVendeur
            // 
            this.colSaleVendeur.CanGrow = false;
            this.colSaleVendeur.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Sale") });
            this.colSaleVendeur.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colSaleVendeur.Name = "colSaleVendeur";
            this.colSaleVendeur.StylePriority.UseFont = false;
            this.colSaleVendeur.StylePriority.UseTextAlignment = false;
            xrSummary6.FormatString = "{0:c2}";
            xrSummary6.IgnoreNullValues = true;
            xrSummary6.Running = SummaryRunning.Group;
            this.colSaleVendeur.Summary = xrSummary6;
            this.colSaleVendeur.TextAlignment = TextAlignment.MiddleRight;
            this.colSaleVendeur.Weight = 0.9000000698008477D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.CanGrow = false;
            this.xrTableCell24.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Profit") });
            this.xrTableCell24.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.StylePriority.UseFont = false;
            this.xrTableCell24.StylePriority.UseTextAlignment = false;
            xrSummary7.FormatString = "{0:c2}";
            xrSummary7.IgnoreNullValues = true;
            xrSummary7.Running = SummaryRunning.Group;
            this.xrTableCell24.Summary = xrSummary7;
            this.xrTableCell24.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell24.Weight = 0.9000000698008477D;
            // 
            // colMarkupVendeur
            // 
            this.colMarkupVendeur.CanGrow = false;
            this.colMarkupVendeur.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colMarkupVendeur.Name = "colMarkupVendeur";
            this.colMarkupVendeur.StylePriority.UseFont = false;
            this.colMarkupVendeur.StylePriority.UseTextAlignment = false;
            xrSummary8.FormatString = "{0:0.00%}";
            xrSummary8.Func = SummaryFunc.Custom;
            xrSummary8.IgnoreNullValues = true;
            xrSummary8.Running = SummaryRunning.Group;
            this.colMarkupVendeur.Summary = xrSummary8;
            this.colMarkupVendeur.TextAlignment = TextAlignment.MiddleRight;
            this.colMarkupVendeur.Weight = 0.7499997808578427D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.CanGrow = false;
            this.xrTableCell7.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell7.Weight = 0.7499997808578427D;
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.BackColor = SystemColors.Control;
            this.xrControlStyle1.Name = "xrControlStyle1";
            // 
            // FactureGroupHeader
            // 
            this.FactureGroupHeader.Controls.AddRange(new XRControl[] { this.xrTable3 });
            this.FactureGroupHeader.GroupFields.AddRange(new GroupField[] { new GroupField("NumeroFacture", XRColumnSortOrder.Ascending) });
            this.FactureGroupHeader.HeightF = 20.83333F;
            this.FactureGroupHeader.Name = "FactureGroupHeader";
            // 
            // xrTable3
            // 
            this.xrTable3.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new XRTableRow[] { this.xrTableRow4 });
            this.xrTable3.SizeF = new SizeF(1000F, 20F);
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell22,
                this.xrTableCell23,
                this.colClientFacture,
                this.colDescriptionFacture,
                this.xrTableCell27,
                this.colCostFacture,
                this.colSaleFacture,
                this.xrTableCell30,
                this.colMarkupFacture,
                this.xrTableCell32});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.CanGrow = false;
            this.xrTableCell22.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "NumeroFacture") });
            this.xrTableCell22.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell22.StylePriority.UseFont = false;
            this.xrTableCell22.StylePriority.UsePadding = false;
            this.xrTableCell22.StylePriority.UseTextAlignment = false;
            this.xrTableCell22.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell22.Weight = 0.7999999237060547D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.CanGrow = false;
            this.xrTableCell23.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "DateFacture", "{0:yyyy-MM-dd}") });
            this.xrTableCell23.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell23.Name = "xrTableCell23";
            this.xrTableCell23.StylePriority.UseFont = false;
            this.xrTableCell23.StylePriority.UseTextAlignment = false;
            this.xrTableCell23.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell23.Weight = 0.7999997711181641D;
            // 
            // colClientFacture
            // 
            this.colClientFacture.CanGrow = false;
            this.colClientFacture.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Client") });
            this.colClientFacture.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colClientFacture.Name = "colClientFacture";
            this.colClientFacture.StylePriority.UseFont = false;
            this.colClientFacture.StylePriority.UseTextAlignment = false;
            this.colClientFacture.TextAlignment = TextAlignment.MiddleLeft;
            this.colClientFacture.Weight = 0.8000003051757812D;
            // 
            // colDescriptionFacture
            // 
            this.colDescriptionFacture.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Equipe") });
            this.colDescriptionFacture.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colDescriptionFacture.Name = "colDescriptionFacture";
            this.colDescriptionFacture.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.colDescriptionFacture.StylePriority.UseFont = false;
            this.colDescriptionFacture.StylePriority.UsePadding = false;
            this.colDescriptionFacture.StylePriority.UseTextAlignment = false;
            this.colDescriptionFacture.TextAlignment = TextAlignment.MiddleLeft;
            this.colDescriptionFacture.Weight = 2.999999389648438D;
            // 
            // xrTableCell27
            // 
            this.xrTableCell27.CanGrow = false;
            this.xrTableCell27.Name = "xrTableCell27";
            this.xrTableCell27.StylePriority.UseTextAlignment = false;
            this.xrTableCell27.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell27.Weight = 0.40000061035156254D;
            // 
            // colCostFacture
            // 
            this.colCostFacture.CanGrow = false;
            this.colCostFacture.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Cost") });
            this.colCostFacture.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colCostFacture.Name = "colCostFacture";
            this.colCostFacture.StylePriority.UseFont = false;
            this.colCostFacture.StylePriority.UseTextAlignment = false;
            xrSummary9.FormatString = "{0:c2}";
            xrSummary9.IgnoreNullValues = true;
            xrSummary9.Running = SummaryRunning.Group;
            this.colCostFacture.Summary = xrSummary9;
            this.colCostFacture.TextAlignment = TextAlignment.MiddleRight;
            this.colCostFacture.Weight = 0.9000000701904346D;
            // 
            // colSaleFacture
            // 
            this.colSaleFacture.CanGrow = false;
            this.colSaleFacture.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Sale") });
            this.colSaleFacture.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colSaleFacture.Name = "colSaleFacture";
            this.colSaleFacture.StylePriority.UseFont = false;
            this.colSaleFacture.StylePriority.UseTextAlignment = false;
            xrSummary10.FormatString = "{0:c2}";
            xrSummary10.IgnoreNullValues = true;
            xrSummary10.Running = SummaryRunning.Group;
            this.colSaleFacture.Summary = xrSummary10;
            this.colSaleFacture.TextAlignment = TextAlignment.MiddleRight;
            this.colSaleFacture.Weight = 0.9000000701904348D;
            // 
            // xrTableCell30
            // 
            this.xrTableCell30.CanGrow = false;
            this.xrTableCell30.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Profit") });
            this.xrTableCell30.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell30.Name = "xrTableCell30";
            this.xrTableCell30.StylePriority.UseFont = false;
            this.xrTableCell30.StylePriority.UseTextAlignment = false;
            xrSummary11.FormatString = "{0:c2}";
            xrSummary11.IgnoreNullValues = true;
            xrSummary11.Running = SummaryRunning.Group;
            this.xrTableCell30.Summary = xrSummary11;
            this.xrTableCell30.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell30.Weight = 0.9000000701904338D;
            // 
            // colMarkupFacture
            // 
            this.colMarkupFacture.CanGrow = false;
            this.colMarkupFacture.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.colMarkupFacture.Name = "colMarkupFacture";
            this.colMarkupFacture.StylePriority.UseFont = false;
            this.colMarkupFacture.StylePriority.UseTextAlignment = false;
            xrSummary12.FormatString = "{0:0.00%}";
            xrSummary12.Func = SummaryFunc.Custom;
            xrSummary12.IgnoreNullValues = true;
            xrSummary12.Running = SummaryRunning.Group;
            this.colMarkupFacture.Summary = xrSummary12;
            this.colMarkupFacture.TextAlignment = TextAlignment.MiddleRight;
            this.colMarkupFacture.Weight = 0.7500000091553106D;
            // 
            // xrTableCell32
            // 
            this.xrTableCell32.CanGrow = false;
            this.xrTableCell32.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Participation", "{0:0.00%}") });
            this.xrTableCell32.Font = new DXFont("Segoe UI", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.xrTableCell32.Name = "xrTableCell32";
            this.xrTableCell32.Padding = new PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell32.StylePriority.UseFont = false;
            this.xrTableCell32.StylePriority.UsePadding = false;
            this.xrTableCell32.StylePriority.UseTextAlignment = false;
            this.xrTableCell32.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell32.Weight = 0.7500003906249487D;
            // 
            // InvoiceDetail
            // 
            this.InvoiceDetail.DataSource = typeof(InvoiceDetail);
            this.InvoiceDetail.Name = "InvoiceDetail";
            // 
            // XtraCommission
            // 
            this.Bands.AddRange(new Band[] {
                this.Detail,
                this.TopMargin,
                this.BottomMargin,
                this.PageHeader,
                this.PageFooter,
                this.VendeurGroupHeader,
                this.VendeurGroupFooter,
                this.FactureGroupHeader});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { this.InvoiceDetail });
            this.DataSource = this.InvoiceDetail;
            this.Landscape = true;
            this.Margins = new DXMargins(49F, 51F, 24F, 26F);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
                this.pBranch,
                this.pCompany,
                this.pFromDate,
                this.pToDate,
                this.pSalesperson,
                this.pTitle,
                this.pInstallation});
            this.StyleSheet.AddRange(new XRControlStyle[] { this.xrControlStyle1 });
            this.Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblEnteteVendeur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblExceptionCommission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTotauxVendeur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InvoiceDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
