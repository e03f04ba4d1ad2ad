using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace RENSATIX.Rapports.Gestion
{
    partial class XtraAchatVsVente
    {
        // Colonnes : libellé du groupe, UM, en main, qté achetée, total des achats, qté vendue, total des ventes, écart de quantité, marge.
        static readonly double[] poids = { 180D, 50D, 70D, 70D, 80D, 70D, 80D, 70D, 80D };
        static readonly string[] sommes = { null, null, "[EnMain]", "[QteAchat]", "[TotalAchat]", "[QteVendue]", "[TotalVendue]", "[QteAchat] - [QteVendue]", "[TotalVendue] - [TotalAchat]" };
        static readonly string[] formats = { null, null, "{0:n2}", "{0:n2}", "{0:c2}", "{0:n2}", "{0:c2}", "{0:n2}", "{0:c2}" };

        // Ligne de sommes d'un groupe (ou du rapport) : le libellé, puis les totaux des colonnes chiffrées.
        static XRTable Sommes(string nom, XRTableRow rangee, SummaryRunning portee, string libelle, string um, params XRTableCell[] cellules)
        {
            for (int i = 0; i < cellules.Length; i++)
            {
                XRTableCell cellule = cellules[i];
                cellule.Weight = poids[i]; cellule.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
                string expression = i == 0 ? libelle : i == 1 ? um : "sumSum(" + sommes[i] + ")";
                if (expression != null) cellule.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", expression));
                if (i > 1) { cellule.Summary = new XRSummary(portee); cellule.TextFormatString = formats[i]; cellule.TextAlignment = TextAlignment.MiddleRight; }
            }
            rangee.Cells.AddRange(cellules);
            XRTable table = new XRTable { Name = nom, SizeF = new SizeF(750F, 18F), Font = Gabarit.Police(8F), Borders = BorderSide.Bottom, BorderColor = Color.Silver };
            table.Rows.Add(rangee);
            return table;
        }

        static GroupHeaderBand Groupe(string nom, XRTable table, params string[] champs)
        {
            GroupHeaderBand groupe = new GroupHeaderBand { Name = nom, HeightF = 18F };
            foreach (string champ in champs) groupe.GroupFields.Add(new GroupField(champ));
            groupe.Controls.Add(table);
            return groupe;
        }

        static XRTableCell C(string nom, string texte = "") => new XRTableCell { Name = nom, Text = texte };

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AchatVsVente = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components) { Name = "AchatVsVente", DataSource = typeof(RENSATIX.Rapports.Gestion.AchatVsVente) };
            pTitle = Gabarit.Parametre("pTitle"); pCompany = Gabarit.Parametre("pCompany"); pBranch = Gabarit.Parametre("pBranch");
            pFromDate = Gabarit.Parametre("pFromDate", typeof(System.DateTime)); pToDate = Gabarit.Parametre("pToDate", typeof(System.DateTime));
            pCategorieDe = Gabarit.Parametre("pCategorieDe"); pCategorieA = Gabarit.Parametre("pCategorieA"); pProduitDe = Gabarit.Parametre("pProduitDe");
            pProduitA = Gabarit.Parametre("pProduitA"); pSupplier = Gabarit.Parametre("pSupplier");

            xrLabel1 = Gabarit.Etiquette("xrLabel1", "?pTitle", 0F, 0F, 750F, 14F, true);
            xrLabel1.TextAlignment = TextAlignment.MiddleCenter;
            xrLabel2 = Gabarit.Etiquette("xrLabel2", "?pCompany", 0F, 36F, 400F, 9F, true);
            xrLabel3 = Gabarit.Etiquette("xrLabel3", "?pBranch", 0F, 56F, 400F);
            xrLabel10 = Gabarit.Etiquette("xrLabel10", null, 500F, 36F, 50F, 9F, true, "Du");
            xrLabel11 = Gabarit.Etiquette("xrLabel11", "?pFromDate", 550F, 36F, 200F);
            xrLabel12 = Gabarit.Etiquette("xrLabel12", null, 500F, 56F, 50F, 9F, true, "Au");
            xrLabel13 = Gabarit.Etiquette("xrLabel13", "?pToDate", 550F, 56F, 200F);
            xrLabel11.TextFormatString = xrLabel13.TextFormatString = "{0:yyyy-MM-dd}";
            xrTableRow1 = new XRTableRow { Name = "xrTableRow1" };
            xrTableRow1.Cells.AddRange(new[] { colFactureHeader = C("colFactureHeader", "Description"), xrTableCell2 = C("xrTableCell2", "En main"),
                colDateHeader = C("colDateHeader", "Qté achetée"), colClientHeader = C("colClientHeader", "Total des achats"), colDescriptionHeader = C("colDescriptionHeader", "Qté vendue"),
                colCategorieHeader = C("colCategorieHeader", "Total des ventes"), xrTableCell3 = C("xrTableCell3", "Écart (qté)"), xrTableCell1 = C("xrTableCell1", "Marge") });
            for (int i = 0; i < 8; i++)
            {
                xrTableRow1.Cells[i].Weight = i == 0 ? poids[0] + poids[1] : poids[i + 1];
                xrTableRow1.Cells[i].TextAlignment = i == 0 ? TextAlignment.MiddleLeft : TextAlignment.MiddleRight;
            }
            tblHeader = new XRTable { Name = "tblHeader", LocationFloat = new DevExpress.Utils.PointFloat(0F, 100F), SizeF = new SizeF(750F, 20F), Font = Gabarit.Police(8F, true),
                Borders = BorderSide.Top | BorderSide.Bottom, BackColor = Color.Gainsboro };
            tblHeader.Rows.Add(xrTableRow1);
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 125F };
            PageHeader.Controls.AddRange(new XRControl[] { xrLabel1, xrLabel2, xrLabel3, xrLabel10, xrLabel11, xrLabel12, xrLabel13, tblHeader });
            PageHeader.BeforePrint += PageHeader_BeforePrint;

            ProduitGroupHeader = Groupe("ProduitGroupHeader", xrTable1 = Sommes("xrTable1", xrTableRow2 = new XRTableRow(), SummaryRunning.Group, "FormatString('{0} {1}', [Produit], [ProduitDescription])", "[UM]",
                xrTableCell4 = C("xrTableCell4"), xrTableCell5 = C("xrTableCell5"), xrTableCell6 = C("xrTableCell6"), xrTableCell7 = C("xrTableCell7"), xrTableCell12 = C("xrTableCell12"),
                xrTableCell11 = C("xrTableCell11"), xrTableCell10 = C("xrTableCell10"), xrTableCell9 = C("xrTableCell9"), xrTableCell8 = C("xrTableCell8")), "ProduitID");
            FournisseurGroupHeader = Groupe("FournisseurGroupHeader", xrTable2 = Sommes("xrTable2", xrTableRow3 = new XRTableRow(), SummaryRunning.Group, "[Fournisseur]", null,
                xrTableCell13 = C("xrTableCell13"), xrTableCell14 = C("xrTableCell14"), xrTableCell15 = C("xrTableCell15"), xrTableCell16 = C("xrTableCell16"), xrTableCell17 = C("xrTableCell17"),
                xrTableCell18 = C("xrTableCell18"), xrTableCell19 = C("xrTableCell19"), xrTableCell20 = C("xrTableCell20"), xrTableCell21 = C("xrTableCell21")), "FournisseurID");
            CategorieGroupHeader = Groupe("CategorieGroupHeader", xrTable3 = Sommes("xrTable3", xrTableRow4 = new XRTableRow(), SummaryRunning.Group, "[CategorieDescription]", null,
                xrTableCell22 = C("xrTableCell22"), xrTableCell23 = C("xrTableCell23"), xrTableCell24 = C("xrTableCell24"), xrTableCell25 = C("xrTableCell25"), xrTableCell26 = C("xrTableCell26"),
                xrTableCell27 = C("xrTableCell27"), xrTableCell28 = C("xrTableCell28"), xrTableCell29 = C("xrTableCell29"), xrTableCell30 = C("xrTableCell30")), "CategorieID");
            AnneeGroupHeader = Groupe("AnneeGroupHeader", xrTable4 = Sommes("xrTable4", xrTableRow5 = new XRTableRow(), SummaryRunning.Group, "FormatString('{0}', [Annee])", null,
                xrTableCell31 = C("xrTableCell31"), xrTableCell32 = C("xrTableCell32"), xrTableCell33 = C("xrTableCell33"), xrTableCell34 = C("xrTableCell34"), xrTableCell35 = C("xrTableCell35"),
                xrTableCell36 = C("xrTableCell36"), xrTableCell37 = C("xrTableCell37"), xrTableCell38 = C("xrTableCell38"), xrTableCell39 = C("xrTableCell39")), "Annee");
            MoisGroupHeader = Groupe("MoisGroupHeader", xrTable5 = Sommes("xrTable5", xrTableRow6 = new XRTableRow(), SummaryRunning.Group, "FormatString('{0:MMMM yyyy}', [Date])", null,
                xrTableCell40 = C("xrTableCell40"), xrTableCell41 = C("xrTableCell41"), xrTableCell42 = C("xrTableCell42"), xrTableCell43 = C("xrTableCell43"), xrTableCell44 = C("xrTableCell44"),
                xrTableCell45 = C("xrTableCell45"), xrTableCell46 = C("xrTableCell46"), xrTableCell47 = C("xrTableCell47"), xrTableCell48 = C("xrTableCell48")), "Annee", "Mois");
            // La semaine : le libellé vient de xrTableCell49_SummaryGetResult, sur la première date du groupe.
            SemaineGroupHeader = Groupe("SemaineGroupHeader", xrTable6 = Sommes("xrTable6", xrTableRow7 = new XRTableRow(), SummaryRunning.Group, "sumMin([Date])", null,
                xrTableCell49 = C("xrTableCell49"), xrTableCell50 = C("xrTableCell50"), xrTableCell51 = C("xrTableCell51"), xrTableCell52 = C("xrTableCell52"), xrTableCell53 = C("xrTableCell53"),
                xrTableCell54 = C("xrTableCell54"), xrTableCell55 = C("xrTableCell55"), xrTableCell56 = C("xrTableCell56"), xrTableCell57 = C("xrTableCell57")), "Annee", "Semaine");
            xrTableCell49.Summary = new XRSummary(SummaryRunning.Group);
            xrTableCell49.SummaryGetResult += xrTableCell49_SummaryGetResult;
            AucunGroupHeader = Groupe("AucunGroupHeader", xrTable7 = Sommes("xrTable7", xrTableRow8 = new XRTableRow(), SummaryRunning.Group, "'Total'", null,
                xrTableCell58 = C("xrTableCell58"), xrTableCell59 = C("xrTableCell59"), xrTableCell60 = C("xrTableCell60"), xrTableCell61 = C("xrTableCell61"), xrTableCell62 = C("xrTableCell62"),
                xrTableCell63 = C("xrTableCell63"), xrTableCell64 = C("xrTableCell64"), xrTableCell65 = C("xrTableCell65"), xrTableCell66 = C("xrTableCell66")), "AucunGrouping");
            xrTable8 = Sommes("xrTable8", xrTableRow9 = new XRTableRow(), SummaryRunning.Report, "'Total'", null,
                xrTableCell67 = C("xrTableCell67"), xrTableCell68 = C("xrTableCell68"), xrTableCell69 = C("xrTableCell69"), xrTableCell70 = C("xrTableCell70"), xrTableCell71 = C("xrTableCell71"),
                xrTableCell72 = C("xrTableCell72"), xrTableCell73 = C("xrTableCell73"), xrTableCell74 = C("xrTableCell74"), xrTableCell75 = C("xrTableCell75"));
            xrTable8.Font = Gabarit.Police(9F, true); xrTable8.Borders = BorderSide.Top;
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.Add(xrTable8);
            Detail = new DetailBand { Name = "Detail", HeightF = 0F };

            xrLabel24 = Gabarit.Etiquette("xrLabel24", null, 0F, 10F, 60F, 7F, false, "Imprimé le");
            xrPageInfo2 = new XRPageInfo { Name = "xrPageInfo2", PageInfo = PageInfo.DateTime, TextFormatString = "{0:MMMM d, yyyy}", LocationFloat = new DevExpress.Utils.PointFloat(61F, 10F), SizeF = new SizeF(300F, 13F), Font = Gabarit.Police(7F) };
            xrLabel22 = Gabarit.Etiquette("xrLabel22", null, 590F, 10F, 60F, 7F, false, "Page");
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", TextFormatString = "{0} / {1}", LocationFloat = new DevExpress.Utils.PointFloat(650F, 10F), SizeF = new SizeF(100F, 13F), Font = Gabarit.Police(7F), TextAlignment = TextAlignment.MiddleRight };
            xrLabel23 = Gabarit.Etiquette("xrLabel23", null, 0F, 28F, 750F, 6F);
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 50F };
            PageFooter.Controls.AddRange(new XRControl[] { xrLabel24, xrPageInfo2, xrLabel22, xrPageInfo1, xrLabel23 });
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, AucunGroupHeader, AnneeGroupHeader, MoisGroupHeader, SemaineGroupHeader, FournisseurGroupHeader, CategorieGroupHeader,
                ProduitGroupHeader, Detail, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pBranch, pFromDate, pToDate, pCategorieDe, pCategorieA, pProduitDe, pProduitA, pSupplier });
            ComponentStorage.Add(AchatVsVente);
            DataSource = AchatVsVente;
            Margins = new DevExpress.Drawing.DXMargins(50F, 50F, 50F, 50F);
            Font = Gabarit.Police(8F);
        }
    }
}
