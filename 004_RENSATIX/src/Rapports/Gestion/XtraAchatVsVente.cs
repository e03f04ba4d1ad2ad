/*
 * A DevExpress band report that prints a list of AchatVsVente objects through an object data
 * source, with the header text taken from a ReportHeader passed to the constructor. The caller
 * shapes the grouping at run time: DisableAllGroups removes all seven group header bands,
 * EnableGroupHeader adds chosen ones back, and AdjustGroupHeaderLevel then walks the bands in
 * collection order to set each group's level, indent and font. Page breaks and the report footer
 * can also be switched per call. Before each page header prints, labels describing the active
 * category, product and supplier filters are rebuilt, and the column header table is moved below
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraAchatVsVente : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Fonts shared by the group styling and the filter labels. fontLevel1 to fontLevel5 go to
        /// group headers of levels 1 to 5. fontRegular and fontLevel2 go to the filter lines in the
        /// page header.
        /// </summary>
        private Font fontRegular;
        private Font fontLevel1;
        private Font fontLevel2;
        private Font fontLevel3;
        private Font fontLevel4;
        private Font fontLevel5;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRTable tblHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell colFactureHeader;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell colDateHeader;
        private DevExpress.XtraReports.UI.XRTableCell colClientHeader;
        private DevExpress.XtraReports.UI.XRTableCell colDescriptionHeader;
        private DevExpress.XtraReports.UI.XRTableCell colCategorieHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pBranch;
        private DevExpress.XtraReports.Parameters.Parameter pFromDate;
        private DevExpress.XtraReports.Parameters.Parameter pToDate;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource AchatVsVente;
        /// <summary>
        /// Number of page header controls right after InitializeComponent. PageHeader_BeforePrint
        /// removes every control at or past this index, so only the filter labels it added are
        /// removed.
        /// </summary>
        private int nbControlesEntete;


        public XtraAchatVsVente(ReportHeader header, List<AchatVsVente> lst)
        {
            InitializeComponent();
            // Read after InitializeComponent so the count holds only the designer's controls and
            // none of the filter labels.
            nbControlesEntete = PageHeader.Controls.Count;

            // When the print settings change, the paper kind and orientation are copied into the
            // report and the document is rebuilt, so the layout follows the new page.
            PrintingSystem.PageSettingsChanged += (sender, e) =>
            {
                PaperKind = PrintingSystem.PageSettings.PaperKind;
                Landscape = PrintingSystem.PageSettings.Landscape;
                CreateDocument();
            };
            xrLabel23.Text = Methodes.ReportFooterFinePrints();
            // PageHeader_BeforePrint casts the category, product and supplier values to string.
            // Any non-string value set here would make that cast throw; null passes and counts as
            // empty.
            pBranch.Value = header.Branch;
            pCategorieDe.Value = header.CategorieDe;
            pCategorieA.Value = header.CategorieA;
            pCompany.Value = header.Company;
            pFromDate.Value = header.FromDate;
            pProduitDe.Value = header.ProduitDe;
            pProduitA.Value = header.ProduitA;
            pSupplier.Value = header.Supplier;
            pTitle.Value = header.Title;
            pToDate.Value = header.ToDate;
            // The list is bound as given; its items become the detail rows and feed the group
            // headers.
            AchatVsVente.DataSource = lst;
            // The fonts are only created here; nothing uses them until AdjustGroupHeaderLevel or
            // the page header handler runs.
            fontRegular = new Font("Segoe UI", 10F);
            fontLevel1 = new Font("Segoe UI", 9F, FontStyle.Bold);
            fontLevel2 = new Font("Segoe UI", 10F, FontStyle.Bold);
            fontLevel3 = new Font("Segoe UI", 11F, FontStyle.Bold);
            fontLevel4 = new Font("Segoe UI", 12F, FontStyle.Bold);
            fontLevel5 = new Font("Segoe UI", 13F, FontStyle.Bold);
        }
        /// <summary>
        /// Takes every group header out of the band collection, so the later EnableGroupHeader
        /// calls alone decide which groups exist and in what order.
        /// </summary>
        public void DisableAllGroups()
        {
            Bands.Remove(AucunGroupHeader);
            Bands.Remove(ProduitGroupHeader);
            Bands.Remove(FournisseurGroupHeader);
            Bands.Remove(CategorieGroupHeader);
            Bands.Remove(AnneeGroupHeader);
            Bands.Remove(MoisGroupHeader);
            Bands.Remove(SemaineGroupHeader);
        }
        /// <summary>
        /// ID mapping: 0 Aucun, 1 Annee, 2 Mois, 3 Semaine, 4 Fournisseur, 5 Categorie, 6 Produit;
        /// any other ID adds nothing. Each Add appends the band, so the call order becomes the
        /// order AdjustGroupHeaderLevel walks.
        /// </summary>
        public void EnableGroupHeader(int ID)
        {
            switch (ID)
            {
                case 0:
                    Bands.Add(AucunGroupHeader);
                    break;
                case 1:
                    Bands.Add(AnneeGroupHeader);
                    break;
                case 2:
                    Bands.Add(MoisGroupHeader);
                    break;
                case 3:
                    Bands.Add(SemaineGroupHeader);
                    break;
                case 4:
                    Bands.Add(FournisseurGroupHeader);
                    break;
                case 5:
                    Bands.Add(CategorieGroupHeader);
                    break;
                case 6:
                    Bands.Add(ProduitGroupHeader);
                    break;
            }
        }
        /// <summary>
        /// Drops the report footer band and its table from the layout.
        /// </summary>
        public void DisableAucunFooter()
        {
            Bands.Remove(ReportFooter);
        }
        /// <summary>
        /// Gives each group header found in Bands a Level of 0, 1, 2 and so on, in collection
        /// order. In XtraReports a lower Level sits closer to the detail band. The first cell of
        /// each row is indented, starting at 10 × (count − 1) and shrinking by 10 per level.
        /// Example with count 3: levels 0, 1 and 2 get padding 20, 10 and 0. Level 1 uses 9 pt bold
        /// and level 2 uses 10 pt bold, while level 0 keeps its designer font.
        /// </summary>
        public void AdjustGroupHeaderLevel(int groupHeaderBandsCount)
        {
            // Matches the indent to the number of groups, so the last band reached lands at 0 only
            // when the count equals the number of group headers in Bands.
            int padding = 10 * (groupHeaderBandsCount - 1);
            int level = 0;
            foreach (Band item in Bands)
            {
                // The exact type test skips every other band and any class derived from
                // GroupHeaderBand.
                if (item.GetType() != typeof(GroupHeaderBand))
                {
                    continue;
                }
                ((GroupHeaderBand)item).Level = level;
                // Each group header's first control must be an XRTable. Otherwise table is null,
                // and reading Rows throws.
                var table = item.Controls[0] as DevExpress.XtraReports.UI.XRTable;
                foreach (XRTableRow row in table.Rows)
                {
                    row.Cells[0].Padding = new PaddingInfo(padding, 0, 0, 0);
                    // Only levels 1 to 5 get a new font; level 0 and levels past 5 keep the font
                    // they were designed with.
                    if (level > 0 && level < 6)
                    {
                        foreach (XRTableCell cell in row.Cells)
                        {
                            switch (level)
                            {
                                case 1:
                                    cell.Font = fontLevel1;
                                    break;
                                case 2:
                                    cell.Font = fontLevel2;
                                    break;
                                case 3:
                                    cell.Font = fontLevel3;
                                    break;
                                case 4:
                                    cell.Font = fontLevel4;
                                    break;
                                case 5:
                                    cell.Font = fontLevel5;
                                    break;
                            }
                        }
                    }
                }
                // Level and padding advance only for group headers, since other bands left the
                // loop through continue.
                level++;
                padding -= 10;
            }
        }
        /// <summary>
        /// Uses the same ID mapping as EnableGroupHeader and makes a new page start after that
        /// group's header. Unknown IDs change nothing. Setting the property on a band not in Bands
        /// has no effect on the output.
        /// </summary>
        public void EnableGroupHeaderPageBreak(int ID)
        {
            switch (ID)
            {
                case 0:
                    AucunGroupHeader.PageBreak = PageBreak.AfterBand;
                    break;
                case 1:
                    AnneeGroupHeader.PageBreak = PageBreak.AfterBand;
                    break;
                case 2:
                    MoisGroupHeader.PageBreak = PageBreak.AfterBand;
                    break;
                case 3:
                    SemaineGroupHeader.PageBreak = PageBreak.AfterBand;
                    break;
                case 4:
                    FournisseurGroupHeader.PageBreak = PageBreak.AfterBand;
                    break;
                case 5:
                    CategorieGroupHeader.PageBreak = PageBreak.AfterBand;
                    break;
                case 6:
                    ProduitGroupHeader.PageBreak = PageBreak.AfterBand;
                    break;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit Dispose, then lets
            // the base report release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Custom summary for the week group. It takes the first value gathered for the group as a
        /// DateTime, so a non-date value makes the cast throw. It shows the start of that week,
        /// through Methodes.StartOfWeek, as a long date in the current culture, with the wording in
        /// English or French. Setting Handled makes the report show this text instead of its own
        /// result. With no values, the method returns early and the default result stays.
        /// </summary>
        private void xrTableCell49_SummaryGetResult(object sender, SummaryGetResultEventArgs e)
        {
            if (e.CalculatedValues.Count <= 0)
                return;
            var date = (DateTime)e.CalculatedValues[0];
            if (Langue.IsAnglais())
                e.Result = $"Week of {Methodes.StartOfWeek(date).ToLongDateString()}";
            else
                e.Result = $"Semaine du {Methodes.StartOfWeek(date).ToLongDateString()}";
            e.Handled = true;
        }

        /// <summary>
        /// Group header bands and their tables. Each has one row of nine cells, and
        /// AdjustGroupHeaderLevel styles it through Controls[0].
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand ProduitGroupHeader;
        private DevExpress.XtraReports.Parameters.Parameter pCategorieDe;
        private DevExpress.XtraReports.Parameters.Parameter pCategorieA;
        private DevExpress.XtraReports.Parameters.Parameter pProduitDe;
        private DevExpress.XtraReports.Parameters.Parameter pProduitA;
        private XRTable xrTable1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.GroupHeaderBand FournisseurGroupHeader;
        private XRTable xrTable2;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.GroupHeaderBand CategorieGroupHeader;
        private XRTable xrTable3;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell30;
        private DevExpress.XtraReports.UI.GroupHeaderBand AnneeGroupHeader;
        private XRTable xrTable4;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell39;
        private DevExpress.XtraReports.UI.GroupHeaderBand MoisGroupHeader;
        private XRTable xrTable5;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell44;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell46;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell48;
        private DevExpress.XtraReports.UI.GroupHeaderBand SemaineGroupHeader;
        private XRTable xrTable6;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell52;
        private XRTableCell xrTableCell53;
        private XRTableCell xrTableCell54;
        private XRTableCell xrTableCell55;
        private XRTableCell xrTableCell56;
        private XRTableCell xrTableCell57;
        private DevExpress.XtraReports.Parameters.Parameter pSupplier;
        private DevExpress.XtraReports.UI.GroupHeaderBand AucunGroupHeader;
        private XRTable xrTable7;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell58;
        private XRTableCell xrTableCell59;
        private XRTableCell xrTableCell60;
        private XRTableCell xrTableCell61;
        private XRTableCell xrTableCell62;
        private XRTableCell xrTableCell63;
        private XRTableCell xrTableCell64;
        private XRTableCell xrTableCell65;
        private XRTableCell xrTableCell66;
        /// <summary>
        /// Band removed by DisableAucunFooter. The layout keeps it otherwise.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private XRTable xrTable8;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell67;
        private XRTableCell xrTableCell68;
        private XRTableCell xrTableCell69;
        private XRTableCell xrTableCell70;
        private XRTableCell xrTableCell71;
        private XRTableCell xrTableCell72;
        private XRTableCell xrTableCell73;
        private XRTableCell xrTableCell74;
        private XRTableCell xrTableCell75;
        /// <summary>
        /// This runs on every page header and every build, so the filter labels of the previous
        /// run are removed before they are added again.
        /// </summary>
        private void PageHeader_BeforePrint(object sender, CancelEventArgs e)
        {
            // Walks backwards so each RemoveAt leaves the remaining lower indexes valid. Without
            // this, every page and every rebuild would stack another copy of the labels.
            for (int i = PageHeader.Controls.Count - 1; i >= nbControlesEntete; i--)
                PageHeader.Controls.RemoveAt(i);
            // Top position of the first filter line. PrintFiltre receives it by ref, so each call
            // places its label and can move the position down for the next one.
            int verticalPosition = 100;
            // The bold "Filter by" title appears only when at least one of the five filter values
            // is non-blank.
            if (!string.IsNullOrWhiteSpace((string)pCategorieDe.Value)
                || !string.IsNullOrWhiteSpace((string)pCategorieA.Value)
                || !string.IsNullOrWhiteSpace((string)pProduitDe.Value)
                || !string.IsNullOrWhiteSpace((string)pProduitA.Value)
                || !string.IsNullOrWhiteSpace((string)pSupplier.Value))
            {
                PageHeader.Controls.Add(MethodesRapport.PrintFiltre(fontLevel2, ref verticalPosition, Langue.IsAnglais() ? "Filter by" : "Filtrer par", this));
            }
            if (!string.IsNullOrWhiteSpace((string)pCategorieDe.Value)
                ||!string.IsNullOrWhiteSpace((string)pCategorieA.Value))
            {
                // A range line is printed when either end is set, so a blank end shows as empty
                // text. The connector is left-padded to five characters, giving e.g. "   To",
                // which widens the gap before the upper bound; the product line has no such
                // padding.
                PageHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref verticalPosition, $"{(Langue.IsAnglais() ? "Category from" : "Catégorie de")} {pCategorieDe.Value} {(Langue.IsAnglais() ? "To".PadLeft(5, ' ') : "À".PadLeft(5, ' '))} {pCategorieA.Value}", this));
            }
            if (!string.IsNullOrWhiteSpace((string)pProduitDe.Value)
                || !string.IsNullOrWhiteSpace((string)pProduitA.Value))
            {
                PageHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref verticalPosition, $"{(Langue.IsAnglais() ? "product from" : "Produit de")} {pProduitDe.Value} {(Langue.IsAnglais() ? "To" : "À")} {pProduitA.Value}", this));
            }
            // Supplier has a single value, so it prints as "Supplier : value" rather than as a
            // range.
            if (!string.IsNullOrWhiteSpace((string)pSupplier.Value)
            )
            {
                PageHeader.Controls.Add(MethodesRapport.PrintFiltre(fontRegular, ref verticalPosition, $"{(Langue.IsAnglais() ? "Supplier" : "Fournisseur")} : {pSupplier.Value}", this));
            }
            // A position past 100 means PrintFiltre moved it, so labels exist and one regular line
            // height is added as a gap. With no filters the table stays at 100.
            if (verticalPosition > 100) verticalPosition += fontRegular.Height;
            // Places the column header table under the last filter line, or at 100 when no filter
            // is set.
            tblHeader.LocationF = new PointF(0F, verticalPosition);
        }
    }
}
