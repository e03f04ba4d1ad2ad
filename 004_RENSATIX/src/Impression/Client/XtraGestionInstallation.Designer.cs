using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Impression.Client
{
    partial class XtraGestionInstallation
    {
        // Colonnes : référence, début, fin, fournisseur, ligne, code, installation, qté, coût, total, qté totale (budget), octroyé, balance, payé.
        static readonly double[] poids = { 80D, 70D, 70D, 120D, 40D, 70D, 110D, 60D, 60D, 70D, 65D, 65D, 60D, 60D };

        static XRTable Table(string nom, XRTableRow rangee, params XRTableCell[] cellules)
        {
            for (int i = 0; i < cellules.Length; i++)
                if (cellules[i].Weight == 1D) cellules[i].Weight = poids[i];
            rangee.Weight = 1D;
            rangee.Cells.AddRange(cellules);
            XRTable table = new XRTable { Name = nom, SizeF = new SizeF(1000F, 18F), Font = Gabarit.Police(8F) };
            table.Rows.Add(rangee);
            return table;
        }

        static XRTableCell C(string nom, string expression = null, string format = null, double poids = 1D) =>
            Gabarit.Cellule(nom, "", poids, expression, format, format != null && format != "{0:yyyy-MM-dd}");

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components) { Name = "objectDataSource1", DataSource = typeof(RENSATIX.Entites.CommandePoseur.Consultation) };
            pCompany = Gabarit.Parametre("pCompany"); pCustomerName = Gabarit.Parametre("pCustomerName"); pCustomerAddress = Gabarit.Parametre("pCustomerAddress");
            pCustomerPhone = Gabarit.Parametre("pCustomerPhone"); pParam = Gabarit.Parametre("pParam"); pGroupePar = Gabarit.Parametre("pGroupePar", typeof(int));
            xrControlStyle1 = new XRControlStyle { Name = "xrControlStyle1", BackColor = Color.WhiteSmoke };

            xrLabel1 = Gabarit.Etiquette("xrLabel1", null, 0F, 0F, 500F, 14F, true, "GESTION DES INSTALLATIONS");
            xrLabel2 = Gabarit.Etiquette("xrLabel2", "?pCompany", 500F, 0F, 500F, 10F, true);
            xrLabel2.TextAlignment = TextAlignment.TopRight;
            xrLabel7 = Gabarit.Etiquette("xrLabel7", "?pParam", 500F, 24F, 500F, 8F);
            xrLabel7.TextAlignment = TextAlignment.TopRight;
            xrLabel3 = Gabarit.Etiquette("xrLabel3", null, 0F, 40F, 70F, 9F, true, "Client :");
            xrLabel4 = Gabarit.Etiquette("xrLabel4", "?pCustomerName", 70F, 40F, 400F, 9F, true);
            xrLabel5 = Gabarit.Etiquette("xrLabel5", "?pCustomerAddress", 70F, 60F, 400F, 8F);
            xrLabel6 = Gabarit.Etiquette("xrLabel6", "?pCustomerPhone", 70F, 78F, 400F, 8F);
            tblHeader = Table("tblHeader", xrTableRow1 = new XRTableRow { Name = "xrTableRow1" },
                colFactureHeader = Gabarit.Cellule("colFactureHeader", "Référence", 1D), xrTableCell2 = Gabarit.Cellule("xrTableCell2", "Début travaux", 1D),
                colDateHeader = Gabarit.Cellule("colDateHeader", "Fin travaux", 1D), xrTableCell1 = Gabarit.Cellule("xrTableCell1", "Fournisseur / Employé", 1D),
                xrTableCell15 = Gabarit.Cellule("xrTableCell15", "Ligne", 1D), colClientHeader = Gabarit.Cellule("colClientHeader", "Code", 1D),
                colCategorieHeader = Gabarit.Cellule("colCategorieHeader", "Installation", 1D), xrTableCell3 = Gabarit.Cellule("xrTableCell3", "Qté / Heure", 1D, null, null, true),
                xrTableCell4 = Gabarit.Cellule("xrTableCell4", "Coût", 1D, null, null, true), xrTableCell5 = Gabarit.Cellule("xrTableCell5", "Total", 1D, null, null, true),
                xrTableCell6 = Gabarit.Cellule("xrTableCell6", "Qté totale / Hr", 1D, null, null, true), xrTableCell7 = Gabarit.Cellule("xrTableCell7", "Qté octroyée / Hr", 1D, null, null, true),
                xrTableCell8 = Gabarit.Cellule("xrTableCell8", "Balance", 1D, null, null, true), xrTableCell9 = Gabarit.Cellule("xrTableCell9", "Payé", 1D, null, null, true));
            tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 110F); tblHeader.SizeF = new SizeF(1000F, 30F);
            tblHeader.Font = Gabarit.Police(8F, true); tblHeader.Borders = BorderSide.Top | BorderSide.Bottom; tblHeader.BackColor = Color.Gainsboro;
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 145F };
            PageHeader.Controls.AddRange(new XRControl[] { xrLabel1, xrLabel2, xrLabel7, xrLabel3, xrLabel4, xrLabel5, xrLabel6, tblHeader });

            // Regroupement par installation : une ligne d'installation, ses chiffres remplis à l'impression (GroupHeaderInstallation_BeforePrint).
            xrTable2 = Table("xrTable2", xrTableRow3 = new XRTableRow { Name = "xrTableRow3" },
                xrTableCell25 = C("xrTableCell25", "FormatString('{0}  {1} - {2}', [Ligne], [Code], [Installation])", null, 220D), xrTableCell26 = C("xrTableCell26", null, null, 0D),
                xrTableCell27 = C("xrTableCell27", null, null, 0D), xrTableCell28 = C("xrTableCell28"), xrTableCell32 = C("xrTableCell32"), xrTableCell33 = C("xrTableCell33"),
                xrTableCell34 = C("xrTableCell34"), xrTableCell29 = C("xrTableCell29"), xrTableCell30 = C("xrTableCell30"), xrTableCell31 = C("xrTableCell31"),
                lblQuantiteInstallation = C("lblQuantiteInstallation", null, ""), lblOctroyeInstallation = C("lblOctroyeInstallation", null, ""),
                lblBalanceInstallation = C("lblBalanceInstallation", null, ""), xrTableCell35 = C("xrTableCell35"));
            xrTable2.Font = Gabarit.Police(8F, true); xrTable2.Borders = BorderSide.Bottom;
            GroupHeaderInstallation = new GroupHeaderBand { Name = "GroupHeaderInstallation", HeightF = 20F };
            GroupHeaderInstallation.GroupFields.AddRange(new[] { new GroupField("IdLigneTransaction"), new GroupField("IdInstallationDetaille") });
            GroupHeaderInstallation.Controls.Add(xrTable2);
            GroupHeaderInstallation.BeforePrint += GroupHeaderInstallation_BeforePrint;

            xrTable3 = Table("xrTable3", xrTableRow4 = new XRTableRow { Name = "xrTableRow4" },
                xrTableCell36 = C("xrTableCell36", "[Fournisseur]", null, 220D), xrTableCell37 = C("xrTableCell37", null, null, 0D), xrTableCell38 = C("xrTableCell38", null, null, 0D),
                xrTableCell39 = C("xrTableCell39"), xrTableCell40 = C("xrTableCell40"), xrTableCell41 = C("xrTableCell41"), xrTableCell42 = C("xrTableCell42"),
                xrTableCell43 = C("xrTableCell43"), xrTableCell44 = C("xrTableCell44"), xrTableCell45 = C("xrTableCell45", "sumSum([Total])", "{0:c2}"),
                xrTableCell46 = C("xrTableCell46"), xrTableCell47 = C("xrTableCell47"), xrTableCell48 = C("xrTableCell48"), xrTableCell49 = C("xrTableCell49", "sumSum([Paye])", "{0:c2}"));
            xrTableCell45.Summary = new XRSummary(SummaryRunning.Group); xrTableCell49.Summary = new XRSummary(SummaryRunning.Group);
            xrTable3.Font = Gabarit.Police(8F, true); xrTable3.Borders = BorderSide.Bottom;
            GroupHeaderFournisseur = new GroupHeaderBand { Name = "GroupHeaderFournisseur", HeightF = 20F };
            GroupHeaderFournisseur.GroupFields.Add(new GroupField("IdFournisseur"));
            GroupHeaderFournisseur.Controls.Add(xrTable3);

            xrTable4 = Table("xrTable4", xrTableRow5 = new XRTableRow { Name = "xrTableRow5" },
                xrTableCell50 = C("xrTableCell50", "[Reference]"), xrTableCell51 = C("xrTableCell51", "[DebutTravaux]", "{0:yyyy-MM-dd}"), xrTableCell52 = C("xrTableCell52", "[FinTravaux]", "{0:yyyy-MM-dd}"),
                xrTableCell53 = C("xrTableCell53", "[Fournisseur]"), xrTableCell54 = C("xrTableCell54"), xrTableCell55 = C("xrTableCell55"), xrTableCell56 = C("xrTableCell56"),
                xrTableCell57 = C("xrTableCell57"), xrTableCell58 = C("xrTableCell58"), xrTableCell59 = C("xrTableCell59", "sumSum([Total])", "{0:c2}"),
                xrTableCell60 = C("xrTableCell60"), xrTableCell61 = C("xrTableCell61"), xrTableCell62 = C("xrTableCell62"), xrTableCell63 = C("xrTableCell63", "sumSum([Paye])", "{0:c2}"));
            xrTableCell59.Summary = new XRSummary(SummaryRunning.Group); xrTableCell63.Summary = new XRSummary(SummaryRunning.Group);
            xrTable4.Font = Gabarit.Police(8F, true); xrTable4.Borders = BorderSide.Bottom;
            GroupHeaderCommandePoseur = new GroupHeaderBand { Name = "GroupHeaderCommandePoseur", HeightF = 20F };
            GroupHeaderCommandePoseur.GroupFields.Add(new GroupField("IdCommandePoseur"));
            GroupHeaderCommandePoseur.Controls.Add(xrTable4);

            xrTable1 = Table("xrTable1", xrTableRow2 = new XRTableRow { Name = "xrTableRow2" },
                xrTableCell10 = C("xrTableCell10", "[Reference]"), xrTableCell11 = C("xrTableCell11", "[DebutTravaux]", "{0:yyyy-MM-dd}"), xrTableCell12 = C("xrTableCell12", "[FinTravaux]", "{0:yyyy-MM-dd}"),
                xrTableCell13 = C("xrTableCell13", "[Fournisseur]"), xrTableCell14 = C("xrTableCell14", "[Ligne]"), xrTableCell16 = C("xrTableCell16", "[Code]"),
                xrTableCell17 = C("xrTableCell17", "[Installation]"), xrTableCell18 = C("xrTableCell18", "[Quantite]", "{0:n2}"), xrTableCell19 = C("xrTableCell19", "[Cout]", "{0:c2}"),
                xrTableCell20 = C("xrTableCell20", "[Total]", "{0:c2}"), xrTableCell21 = C("xrTableCell21"), xrTableCell22 = C("xrTableCell22"), xrTableCell23 = C("xrTableCell23"),
                xrTableCell24 = C("xrTableCell24", "[Paye]", "{0:c2}"));
            xrTable1.OddStyleName = "xrControlStyle1";
            Detail = new DetailBand { Name = "Detail", HeightF = 18F };
            Detail.Controls.Add(xrTable1);

            xrLabel24 = Gabarit.Etiquette("xrLabel24", null, 0F, 10F, 60F, 7F, false, "Imprimé le");
            xrPageInfo2 = new XRPageInfo { Name = "xrPageInfo2", PageInfo = PageInfo.DateTime, TextFormatString = "{0:MMMM d, yyyy}", LocationFloat = new DevExpress.Utils.PointFloat(61F, 10F), SizeF = new SizeF(300F, 13F), Font = Gabarit.Police(7F) };
            xrLabel22 = Gabarit.Etiquette("xrLabel22", null, 840F, 10F, 60F, 7F, false, "Page");
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", TextFormatString = "{0} / {1}", LocationFloat = new DevExpress.Utils.PointFloat(900F, 10F), SizeF = new SizeF(100F, 13F), Font = Gabarit.Police(7F), TextAlignment = TextAlignment.MiddleRight };
            xrLabel23 = Gabarit.Etiquette("xrLabel23", null, 0F, 28F, 1000F, 6F);
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 50F };
            PageFooter.Controls.AddRange(new XRControl[] { xrLabel24, xrPageInfo2, xrLabel22, xrPageInfo1, xrLabel23 });
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderCommandePoseur, GroupHeaderFournisseur, GroupHeaderInstallation, Detail, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pCompany, pCustomerName, pCustomerAddress, pCustomerPhone, pGroupePar, pParam });
            StyleSheet.Add(xrControlStyle1);
            ComponentStorage.Add(objectDataSource1);
            DataSource = objectDataSource1;
            Landscape = true;
            Margins = new DevExpress.Drawing.DXMargins(50F, 50F, 50F, 50F);
            Font = Gabarit.Police(8F);
        }
    }
}
