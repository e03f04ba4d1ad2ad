// Bloc Designer de XtraAgeDesComptes (manquant) : bandes, tableaux et paramètres que le code utilise. Une ligne par client (GroupHeaderClient),
// des sous-totaux par projet, vendeur et recevable et le total du rapport ; les montants sont posés par les BeforePrint du code.
using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    public partial class XtraAgeDesComptes
    {
        // Colonnes : no client, client, no vendeur (ou clé de tri), vendeur, solde, courant, cycles 1 à 3, devise.
        private static readonly double[] Poids = { 0.9D, 2.1D, 0.8D, 1.2D, 1D, 1D, 1D, 1D, 1D, 0.5D };

        private static XRTableRow Rangee(string nom, params XRTableCell[] cellules)
        {
            for (int i = 0; i < cellules.Length; i++) cellules[i].Weight = Poids[i];
            XRTableRow rangee = new XRTableRow { Name = nom, Weight = 1D };
            rangee.Cells.AddRange(cellules);
            return rangee;
        }

        private static XRTable Tableau(string nom, bool gras, params XRTableRow[] rangees)
        {
            XRTable table = new XRTable { Name = nom, LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F), SizeF = new System.Drawing.SizeF(750F, 20F * rangees.Length),
                Font = Gabarit.Police(8.25F, gras), Borders = gras ? DevExpress.XtraPrinting.BorderSide.Top : DevExpress.XtraPrinting.BorderSide.None };
            table.Rows.AddRange(rangees);
            return table;
        }

        private static XRTableCell Texte(string nom, string texte = "", string expression = null) => Gabarit.Cellule(nom, texte, 1D, expression);
        private static XRTableCell Montant(string nom) => Gabarit.Cellule(nom, "", 1D, null, null, true);

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pTitle = Gabarit.Parametre("pTitle");
            pCompany = Gabarit.Parametre("pCompany");
            pDate = Gabarit.Parametre("pDate", typeof(System.DateTime));
            pCriteria = Gabarit.Parametre("pCriteria");
            pSuccursale = Gabarit.Parametre("pSuccursale");
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components) { Name = "objectDataSource1" };

            // En-tête de page
            txtTitre = Gabarit.Etiquette("txtTitre", "[Parameters.pTitle]", 0F, 0F, 600F, 14F, true);
            xrLabel2 = Gabarit.Etiquette("xrLabel2", "[Parameters.pCompany]", 0F, 32F, 400F);
            xrLabel1 = Gabarit.Etiquette("xrLabel1", null, 0F, 52F, 70F, 9F, false, "Daté du");
            xrLabel3 = Gabarit.Etiquette("xrLabel3", "FormatString('{0:yyyy-MM-dd}', [Parameters.pDate])", 70F, 52F, 150F);
            xrLabel4 = Gabarit.Etiquette("xrLabel4", "[Parameters.pCriteria]", 0F, 72F, 750F);
            lblSuccursale = Gabarit.Etiquette("lblSuccursale", null, 400F, 52F, 80F, 9F, false, "Succursale");
            txtSuccursale = Gabarit.Etiquette("txtSuccursale", "[Parameters.pSuccursale]", 480F, 52F, 270F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(600F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F),
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblTypeTransaction = Texte("lblTypeTransaction", "No client");
            xrTableCell2 = Texte("xrTableCell2", "Client");
            xrTableCell8 = Texte("xrTableCell8", "Vendeur");
            xrTableCell10 = Texte("xrTableCell10");
            lblSolde = Montant("lblSolde"); lblSolde.Text = "Solde";
            lblCourant = Montant("lblCourant"); lblCourant.Text = "Courant";
            lblCycle1 = Montant("lblCycle1");
            lblCycle2 = Montant("lblCycle2");
            lblCycle3 = Montant("lblCycle3");
            lblDevise = Texte("lblDevise", "Devise");
            xrTableRow1 = Rangee("xrTableRow1", lblTypeTransaction, xrTableCell2, xrTableCell8, xrTableCell10, lblSolde, lblCourant, lblCycle1, lblCycle2, lblCycle3, lblDevise);
            tblHeader = Tableau("tblHeader", true, xrTableRow1);
            tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 95F);
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 118F };
            PageHeader.Controls.AddRange(new XRControl[] { txtTitre, xrLabel2, xrLabel1, xrLabel3, xrLabel4, lblSuccursale, txtSuccursale, xrPageInfo1, tblHeader });

            // Recevable
            xrLabel5 = Gabarit.Etiquette("xrLabel5", "[Recevable]", 0F, 2F, 750F, 9F, true);
            GroupHeaderRecevable = new GroupHeaderBand { Name = "GroupHeaderRecevable", HeightF = 24F, Level = 3 };
            GroupHeaderRecevable.Controls.Add(xrLabel5);
            GroupHeaderRecevable.GroupFields.Add(new GroupField("IdRecevable", XRColumnSortOrder.None));

            groupHeaderVendeur = new GroupHeaderBand { Name = "groupHeaderVendeur", HeightF = 0F, Level = 2 };
            groupHeaderVendeur.GroupFields.Add(new GroupField("NumeroVendeur", XRColumnSortOrder.None));

            // Une ligne par client : soldes par cycle calculés dans GroupHeaderClient_BeforePrint.
            xrTableCell1 = Texte("xrTableCell1", "", "[NumeroClient]");
            xrTableCell3 = Texte("xrTableCell3", "", "[NomClient]");
            xrTableCell11 = Texte("xrTableCell11", "", "[NumeroVendeur]");
            xrTableCell13 = Texte("xrTableCell13", "", "[Vendeur]");
            txtSolde = Montant("txtSolde"); txtCourant = Montant("txtCourant"); txtCycle1 = Montant("txtCycle1"); txtCycle2 = Montant("txtCycle2"); txtCycle3 = Montant("txtCycle3");
            xrTableCell9 = Texte("xrTableCell9", "", "[Devise]");
            xrTableRow2 = Rangee("xrTableRow2", xrTableCell1, xrTableCell3, xrTableCell11, xrTableCell13, txtSolde, txtCourant, txtCycle1, txtCycle2, txtCycle3, xrTableCell9);
            xrTable1 = Tableau("xrTable1", false, xrTableRow2);
            GroupHeaderClient = new GroupHeaderBand { Name = "GroupHeaderClient", HeightF = 20F, Level = 1 };
            GroupHeaderClient.Controls.Add(xrTable1);
            GroupHeaderClient.GroupFields.Add(new GroupField("IdClient", XRColumnSortOrder.None));

            // Sous-ligne par projet du client.
            xrTableCell34 = Texte("xrTableCell34");
            xrTableCell35 = Texte("xrTableCell35", "", "[NumeroProjet] + ' ' + [NomProjet]");
            xrTableCell33 = Texte("xrTableCell33");
            xrTableCell27 = Texte("xrTableCell27");
            txtSoldeProjet = Montant("txtSoldeProjet"); txtCourantProjet = Montant("txtCourantProjet"); txtCycle1Projet = Montant("txtCycle1Projet");
            txtCycle2Projet = Montant("txtCycle2Projet"); txtCycle3Projet = Montant("txtCycle3Projet");
            xrTableCell47 = Texte("xrTableCell47");
            xrTableRow9 = Rangee("xrTableRow9", xrTableCell34, xrTableCell35, xrTableCell33, xrTableCell27, txtSoldeProjet, txtCourantProjet, txtCycle1Projet, txtCycle2Projet, txtCycle3Projet, xrTableCell47);
            xrTable5 = Tableau("xrTable5", false, xrTableRow9);
            GroupHeaderProjet = new GroupHeaderBand { Name = "GroupHeaderProjet", HeightF = 20F, Level = 0 };
            GroupHeaderProjet.Controls.Add(xrTable5);
            GroupHeaderProjet.GroupFields.Add(new GroupField("IdProjet", XRColumnSortOrder.None));

            Detail = new DetailBand { Name = "Detail", HeightF = 0F };

            // Totaux par vendeur (montants puis pourcentages).
            xrTableCell19 = Texte("xrTableCell19", "Total", "[NumeroVendeur] + ' ' + [Vendeur]");
            xrTableCell20 = Texte("xrTableCell20"); xrTableCell21 = Texte("xrTableCell21"); xrTableCell22 = Texte("xrTableCell22");
            txtSoldeTotalVendeur = Montant("txtSoldeTotalVendeur"); txtCourantTotalVendeur = Montant("txtCourantTotalVendeur"); txtCycle1TotalVendeur = Montant("txtCycle1TotalVendeur");
            txtCycle2TotalVendeur = Montant("txtCycle2TotalVendeur"); txtCycle3TotalVendeur = Montant("txtCycle3TotalVendeur");
            xrTableCell28 = Texte("xrTableCell28");
            xrTableRow5 = Rangee("xrTableRow5", xrTableCell19, xrTableCell20, xrTableCell21, xrTableCell22, txtSoldeTotalVendeur, txtCourantTotalVendeur, txtCycle1TotalVendeur, txtCycle2TotalVendeur, txtCycle3TotalVendeur, xrTableCell28);
            xrTableCell29 = Texte("xrTableCell29", "%"); xrTableCell30 = Texte("xrTableCell30"); xrTableCell31 = Texte("xrTableCell31"); xrTableCell32 = Texte("xrTableCell32");
            txtPSoldeTotalVendeur = Montant("txtPSoldeTotalVendeur"); txtPCourantTotalVendeur = Montant("txtPCourantTotalVendeur"); txtPCycle1TotalVendeur = Montant("txtPCycle1TotalVendeur");
            txtPCycle2TotalVendeur = Montant("txtPCycle2TotalVendeur"); txtPCycle3TotalVendeur = Montant("txtPCycle3TotalVendeur");
            xrTableCell38 = Texte("xrTableCell38");
            xrTableRow6 = Rangee("xrTableRow6", xrTableCell29, xrTableCell30, xrTableCell31, xrTableCell32, txtPSoldeTotalVendeur, txtPCourantTotalVendeur, txtPCycle1TotalVendeur, txtPCycle2TotalVendeur, txtPCycle3TotalVendeur, xrTableCell38);
            xrTable3 = Tableau("xrTable3", true, xrTableRow5, xrTableRow6);
            FooterVendeur = new GroupFooterBand { Name = "FooterVendeur", HeightF = 44F, Level = 2 };
            FooterVendeur.Controls.Add(xrTable3);

            // Totaux par recevable.
            xrTableCell25 = Texte("xrTableCell25", "Total", "[Recevable]"); xrTableCell26 = Texte("xrTableCell26");
            xrTableCell23 = Texte("xrTableCell23"); xrTableCell24 = Texte("xrTableCell24");
            txtSoldeTotalRecevable = Montant("txtSoldeTotalRecevable"); txtCourantTotalRecevable = Montant("txtCourantTotalRecevable"); txtCycle1TotalRecevable = Montant("txtCycle1TotalRecevable");
            txtCycle2TotalRecevable = Montant("txtCycle2TotalRecevable"); txtCycle3TotalRecevable = Montant("txtCycle3TotalRecevable");
            xrTableCell37 = Texte("xrTableCell37");
            xrTableRow7 = Rangee("xrTableRow7", xrTableCell25, xrTableCell26, xrTableCell23, xrTableCell24, txtSoldeTotalRecevable, txtCourantTotalRecevable, txtCycle1TotalRecevable, txtCycle2TotalRecevable, txtCycle3TotalRecevable, xrTableCell37);
            xrTableCell39 = Texte("xrTableCell39", "%"); xrTableCell40 = Texte("xrTableCell40"); xrTableCell41 = Texte("xrTableCell41"); xrTableCell42 = Texte("xrTableCell42");
            txtPSoldeTotalRecevable = Montant("txtPSoldeTotalRecevable"); txtPCourantTotalRecevable = Montant("txtPCourantTotalRecevable"); txtPCycle1TotalRecevable = Montant("txtPCycle1TotalRecevable");
            txtPCycle2TotalRecevable = Montant("txtPCycle2TotalRecevable"); txtPCycle3TotalRecevable = Montant("txtPCycle3TotalRecevable");
            xrTableCell48 = Texte("xrTableCell48");
            xrTableRow8 = Rangee("xrTableRow8", xrTableCell39, xrTableCell40, xrTableCell41, xrTableCell42, txtPSoldeTotalRecevable, txtPCourantTotalRecevable, txtPCycle1TotalRecevable, txtPCycle2TotalRecevable, txtPCycle3TotalRecevable, xrTableCell48);
            xrTable4 = Tableau("xrTable4", true, xrTableRow7, xrTableRow8);
            footerRecevable = new GroupFooterBand { Name = "footerRecevable", HeightF = 44F, Level = 3 };
            footerRecevable.Controls.Add(xrTable4);

            // Total du rapport.
            xrTableCell4 = Texte("xrTableCell4", "Total"); xrTableCell5 = Texte("xrTableCell5"); xrTableCell14 = Texte("xrTableCell14"); xrTableCell17 = Texte("xrTableCell17");
            txtSoldeTotal = Montant("txtSoldeTotal"); txtCourantTotal = Montant("txtCourantTotal"); txtCycle1Total = Montant("txtCycle1Total");
            txtCycle2Total = Montant("txtCycle2Total"); txtCycle3Total = Montant("txtCycle3Total");
            xrTableCell12 = Texte("xrTableCell12");
            xrTableRow3 = Rangee("xrTableRow3", xrTableCell4, xrTableCell5, xrTableCell14, xrTableCell17, txtSoldeTotal, txtCourantTotal, txtCycle1Total, txtCycle2Total, txtCycle3Total, xrTableCell12);
            xrTableCell6 = Texte("xrTableCell6", "%"); xrTableCell7 = Texte("xrTableCell7"); xrTableCell18 = Texte("xrTableCell18"); xrTableCell16 = Texte("xrTableCell16");
            txtPSoldeTotal = Montant("txtPSoldeTotal"); txtPCourantTotal = Montant("txtPCourantTotal"); txtPCycle1Total = Montant("txtPCycle1Total");
            txtPCycle2Total = Montant("txtPCycle2Total"); txtPCycle3Total = Montant("txtPCycle3Total");
            xrTableCell15 = Texte("xrTableCell15");
            xrTableRow4 = Rangee("xrTableRow4", xrTableCell6, xrTableCell7, xrTableCell18, xrTableCell16, txtPSoldeTotal, txtPCourantTotal, txtPCycle1Total, txtPCycle2Total, txtPCycle3Total, xrTableCell15);
            xrTable2 = Tableau("xrTable2", true, xrTableRow3, xrTableRow4);
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 44F };
            ReportFooter.Controls.Add(xrTable2);

            // Pied de page : date d'impression, petits caractères, page.
            xrLabel24 = Gabarit.Etiquette("xrLabel24", null, 0F, 0F, 80F, 8F, false, "Imprimé le");
            xrPageInfo2 = new XRPageInfo { Name = "xrPageInfo2", PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime, LocationFloat = new DevExpress.Utils.PointFloat(80F, 0F),
                SizeF = new System.Drawing.SizeF(200F, 18F), TextFormatString = "{0:yyyy-MM-dd HH:mm}" };
            xrLabel22 = Gabarit.Etiquette("xrLabel22", null, 600F, 0F, 150F, 8F);
            xrLabel23 = Gabarit.Etiquette("xrLabel23", null, 0F, 20F, 750F, 7F);
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 40F };
            PageFooter.Controls.AddRange(new XRControl[] { xrLabel24, xrPageInfo2, xrLabel22, xrLabel23 });

            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderRecevable, groupHeaderVendeur, GroupHeaderClient, GroupHeaderProjet, Detail, FooterVendeur, footerRecevable, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pDate, pCriteria, pSuccursale });
            ComponentStorage.Add(objectDataSource1);
            DataSource = objectDataSource1;
            Margins = new DevExpress.Drawing.DXMargins(50F, 50F, 50F, 50F);

            PageHeader.BeforePrint += PageHeader_BeforePrint;
            GroupHeaderClient.BeforePrint += GroupHeaderClient_BeforePrint;
            GroupHeaderProjet.BeforePrint += GroupHeaderProjet_BeforePrint;
            FooterVendeur.BeforePrint += FooterVendeur_BeforePrint;
            footerRecevable.BeforePrint += footerRecevable_BeforePrint;
            ReportFooter.BeforePrint += ReportFooter_BeforePrint;
            xrTableCell1.BeforePrint += xrTableCell1_BeforePrint;
            xrTableCell1.PreviewClick += xrTableCell1_PreviewClick;
            xrTableCell1.PreviewMouseMove += xrTableCell1_PreviewMouseMove;
            xrTableCell3.BeforePrint += xrTableCell3_BeforePrint;
            xrTableCell3.PreviewClick += xrTableCell3_PreviewClick;
            xrTableCell3.PreviewMouseMove += xrTableCell3_PreviewMouseMove;
            txtSolde.BeforePrint += txtSolde_BeforePrint;
            txtSolde.PreviewClick += txtSolde_PreviewClick;
            txtSolde.PreviewMouseMove += txtSolde_PreviewMouseMove;
        }
    }
}
