using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Impression.Client
{
    partial class XtraLivraison
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private GroupHeaderBand GroupHeader1;
        private DetailBand Detail;
        private GroupFooterBand GroupFooter1;
        private ReportFooterBand ReportFooter;
        private PageFooterBand PageFooter;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource Livraison;
        private DevExpress.XtraReports.Parameters.Parameter pDeliveryNumber, pCompanyName, pBranchAddress, pBranchPhone, pCompanyWebSite, pCustomerName, pCustomerAddress, pCustomerPhone,
            pCustomerOrder, pDeliveredTo, pDeliveredTo2, pDeliveredTo3, pDeliveredTo4, pDeliveryType, pComment, pInvoice, pImprimePar, pSalesperson, pDeliveryDate, pInstallationDate,
            pDeliveryMan, pServiceProvider, pDeliveryMethod, pNumeroUnite, pNumeroEtage, pTempsReserver;
        private XRPictureBox xrPictureBox1, xrPictureBox2, xrPictureBox3;
        private XRLabel xrLabel1, xrLabel2, xrLabel3, xrLabel4, xrLabel5, xrLabel6, xrLabel7, xrLabel8, xrLabel9, xrLabel10, xrLabel11, xrLabel12, xrLabel13, xrLabel14, xrLabel15,
            xrLabel16, xrLabel17, xrLabel18, xrLabel19, xrLabel20, xrLabel21, xrLabel22, xrLabel23, xrLabel24, xrLabel25, xrLabel26, xrLabel27, xrLabel28, xrLabel29, xrLabel30,
            xrLabel31, xrLabel32, xrLabel33, xrLabel34, xrLabel35, xrLabel36, xrLabel37, xrLabel38, xrLabel39, xrLabel40, lblBanniereFacturation, lblPoidTotalLB, lblPoidTotalKG;
        private XRPageInfo xrPageInfo1, xrPageInfo2;
        private XRPanel xrPanel2, xrPanel3, xrPanel4;
        private XRTable tblHeader, xrTable3, xrTable4, xrTable5, xrTable6, tblInfoCommerciale;
        // En-tête des colonnes : rangée française (8 à 18) et rangée anglaise (31 à 45) ; 15 et 42 : fournisseur.
        private XRTableCell xrTableCell8, xrTableCell40, xrTableCell13, xrTableCell14, xrTableCell15, xrTableCell16, xrTableCell17, xrTableCell18,
            xrTableCell31, xrTableCell37, xrTableCell39, xrTableCell41, xrTableCell42, xrTableCell43, xrTableCell44, xrTableCell45,
            xrTableCell19, xrTableCell20, xrTableCell21, xrTableCell22, xrTableCell23, xrTableCell24, xrTableCell25, xrTableCell26, xrTableCell27,
            xrTableCell34, xrTableCell32, xrTableCell55, xrTableCell33, xrTableCell30, xrTableCell28, xrTableCell29, xrTableCell56, xrTableCell57, xrTableCell38,
            xrTableCell35, xrTableCell36, xrTableCell58, xrTableCell47, xrTableCell48, xrTableCell49, xrTableCell50, xrTableCell51, xrTableCell52, xrTableCell53, xrTableCell54;

        static XRLabel Etiquette(string nom, float x, float y, float largeur, string expression, string texte = "", bool gras = false, float taille = 8F)
        {
            return Gabarit.Etiquette(nom, expression, x, y, largeur, taille, gras, texte);
        }

        static XRTableCell Cellule(string nom, double largeur, string expression, string texte = null, bool droite = false)
        {
            return Gabarit.Cellule(nom, texte, largeur, expression, null, droite);
        }

        static XRTableRow Rangee(string nom, double poids, params XRTableCell[] cellules)
        {
            XRTableRow rangee = new XRTableRow { Name = nom, Weight = poids };
            rangee.Cells.AddRange(cellules);
            return rangee;
        }

        // Table de lignes de hauteur presque nulle : chaque cellule non vide la fait grandir, les vides ne prennent pas de place.
        static XRTable Table(string nom, float x, float y, float largeur, float taille, params XRTableRow[] rangees)
        {
            XRTable table = new XRTable { Name = nom, LocationFloat = new DevExpress.Utils.PointFloat(x, y), SizeF = new SizeF(largeur, rangees.Length), Font = Gabarit.Police(taille) };
            table.Rows.AddRange(rangees);
            return table;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Livraison = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components) { Name = "Livraison", DataSource = typeof(RENSATIX.Impression.Client.Livraison) };
            pDeliveryNumber = Gabarit.Parametre("pDeliveryNumber"); pCompanyName = Gabarit.Parametre("pCompanyName"); pBranchAddress = Gabarit.Parametre("pBranchAddress");
            pBranchPhone = Gabarit.Parametre("pBranchPhone"); pCompanyWebSite = Gabarit.Parametre("pCompanyWebSite"); pCustomerName = Gabarit.Parametre("pCustomerName");
            pCustomerAddress = Gabarit.Parametre("pCustomerAddress"); pCustomerPhone = Gabarit.Parametre("pCustomerPhone"); pCustomerOrder = Gabarit.Parametre("pCustomerOrder");
            pDeliveredTo = Gabarit.Parametre("pDeliveredTo"); pDeliveredTo2 = Gabarit.Parametre("pDeliveredTo2"); pDeliveredTo3 = Gabarit.Parametre("pDeliveredTo3");
            pDeliveredTo4 = Gabarit.Parametre("pDeliveredTo4"); pDeliveryType = Gabarit.Parametre("pDeliveryType"); pComment = Gabarit.Parametre("pComment");
            pInvoice = Gabarit.Parametre("pInvoice"); pImprimePar = Gabarit.Parametre("pImprimePar"); pSalesperson = Gabarit.Parametre("pSalesperson");
            pDeliveryDate = Gabarit.Parametre("pDeliveryDate"); pInstallationDate = Gabarit.Parametre("pInstallationDate"); pDeliveryMan = Gabarit.Parametre("pDeliveryMan");
            pServiceProvider = Gabarit.Parametre("pServiceProvider"); pDeliveryMethod = Gabarit.Parametre("pDeliveryMethod"); pNumeroUnite = Gabarit.Parametre("pNumeroUnite");
            pNumeroEtage = Gabarit.Parametre("pNumeroEtage"); pTempsReserver = Gabarit.Parametre("pTempsReserver");

            // En-tête de page : compagnie, numéro, client, adresse de livraison, informations de livraison, titres des colonnes.
            xrPictureBox1 = new XRPictureBox { Name = "xrPictureBox1", LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F), SizeF = new SizeF(180F, 70F), Sizing = ImageSizeMode.ZoomImage };
            xrLabel2 = Etiquette("xrLabel2", 190F, 0F, 300F, "?pCompanyName", "", true, 11F);
            xrLabel3 = Etiquette("xrLabel3", 190F, 24F, 300F, "?pBranchAddress");
            xrLabel4 = Etiquette("xrLabel4", 190F, 40F, 300F, "?pBranchPhone");
            xrLabel8 = Etiquette("xrLabel8", 190F, 56F, 300F, "?pCompanyWebSite");
            xrLabel1 = Etiquette("xrLabel1", 498F, 0F, 250F, null, "Bon de livraison / Delivery slip", true, 12F);
            xrLabel1.TextAlignment = TextAlignment.MiddleCenter; xrLabel1.Borders = BorderSide.All;
            xrLabel9 = Etiquette("xrLabel9", 498F, 30F, 250F, "?pDeliveryNumber", "", true, 12F);
            xrLabel9.TextFormatString = "No : {0}"; xrLabel9.TextAlignment = TextAlignment.MiddleCenter;
            xrLabel10 = Etiquette("xrLabel10", 498F, 58F, 250F, "?pInvoice");
            xrLabel10.TextFormatString = "Facture / Invoice : {0}"; xrLabel10.TextAlignment = TextAlignment.MiddleCenter;
            lblBanniereFacturation = Etiquette("lblBanniereFacturation", 498F, 76F, 250F, null, "", true);
            lblBanniereFacturation.Visible = false; lblBanniereFacturation.TextAlignment = TextAlignment.MiddleCenter;
            xrLabel13 = Etiquette("xrLabel13", 0F, 100F, 370F, null, "Vendu à / Sold to", true);
            xrLabel13.Borders = BorderSide.Bottom;
            xrLabel15 = Etiquette("xrLabel15", 0F, 118F, 370F, "?pCustomerName", "", true);
            xrLabel16 = Etiquette("xrLabel16", 0F, 134F, 370F, "?pCustomerAddress");
            xrLabel17 = Etiquette("xrLabel17", 0F, 150F, 370F, "?pCustomerPhone");
            xrLabel17.HeightF = 44F;
            xrLabel18 = Etiquette("xrLabel18", 0F, 196F, 370F, "?pCustomerOrder");
            xrLabel20 = Etiquette("xrLabel20", 378F, 100F, 370F, null, "Livré à / Delivered to", true);
            xrLabel20.Borders = BorderSide.Bottom;
            xrLabel22 = Etiquette("xrLabel22", 378F, 118F, 370F, "?pDeliveredTo", "", true);
            xrLabel27 = Etiquette("xrLabel27", 378F, 134F, 370F, "?pDeliveredTo2");
            xrLabel29 = Etiquette("xrLabel29", 378F, 150F, 370F, "?pDeliveredTo3");
            xrLabel30 = Etiquette("xrLabel30", 378F, 166F, 370F, "?pDeliveredTo4");
            xrLabel5 = Etiquette("xrLabel5", 0F, 218F, 130F, null, "Date de livraison", true);
            xrLabel31 = Etiquette("xrLabel31", 130F, 218F, 240F, "?pDeliveryDate");
            xrLabel6 = Etiquette("xrLabel6", 0F, 236F, 130F, null, "Livreur", true);
            xrLabel32 = Etiquette("xrLabel32", 130F, 236F, 240F, "?pDeliveryMan");
            xrLabel11 = Etiquette("xrLabel11", 0F, 254F, 130F, null, "Date d'installation", true);
            xrLabel14 = Etiquette("xrLabel14", 130F, 254F, 240F, "?pInstallationDate");
            xrLabel7 = Etiquette("xrLabel7", 378F, 218F, 130F, null, "Mode de livraison", true);
            xrLabel34 = Etiquette("xrLabel34", 508F, 218F, 240F, "?pDeliveryMethod");
            xrLabel12 = Etiquette("xrLabel12", 378F, 236F, 130F, null, "Fourn. de service", true);
            xrLabel35 = Etiquette("xrLabel35", 508F, 236F, 240F, "?pServiceProvider");
            xrLabel36 = Etiquette("xrLabel36", 378F, 254F, 130F, null, "Vendeur / Salesperson", true);
            xrLabel37 = Etiquette("xrLabel37", 508F, 254F, 240F, "?pSalesperson");
            xrLabel19 = Etiquette("xrLabel19", 0F, 276F, 370F, "?pDeliveryType", "", true, 9F);
            xrLabel19.BackColor = Color.Black; xrLabel19.ForeColor = Color.White; xrLabel19.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell47 = Cellule("xrTableCell47", 1D, null, ""); xrTableCell48 = Cellule("xrTableCell48", 2D, null, "");
            xrTable6 = Table("xrTable6", 0F, 304F, 370F, 7F, Rangee("xrTableRow6", 1D, xrTableCell47, xrTableCell48));
            xrTable6.SizeF = new SizeF(370F, 14F);
            xrTableCell49 = Cellule("xrTableCell49", 1D, null, "Numéro d'unité"); xrTableCell50 = Cellule("xrTableCell50", 1D, "?pNumeroUnite");
            xrTableCell51 = Cellule("xrTableCell51", 1D, null, "Numéro d'étage"); xrTableCell52 = Cellule("xrTableCell52", 1D, "?pNumeroEtage");
            xrTableCell53 = Cellule("xrTableCell53", 1.3D, null, "Temps réservé sur place"); xrTableCell54 = Cellule("xrTableCell54", 0.7D, "?pTempsReserver");
            tblInfoCommerciale = Table("tblInfoCommerciale", 378F, 276F, 370F, 7F, Rangee("xrTableRow7", 1D, xrTableCell49, xrTableCell50, xrTableCell51, xrTableCell52, xrTableCell53, xrTableCell54));
            tblInfoCommerciale.SizeF = new SizeF(370F, 26F); tblInfoCommerciale.Borders = BorderSide.All;
            xrTableCell8 = Cellule("xrTableCell8", 39.95D, null, "Ligne"); xrTableCell40 = Cellule("xrTableCell40", 110D, null, "Produit");
            xrTableCell13 = Cellule("xrTableCell13", 49.93D, null, "Stock"); xrTableCell14 = Cellule("xrTableCell14", 200D, null, "Description");
            xrTableCell15 = Cellule("xrTableCell15", 74.12D, null, "Fournisseur"); xrTableCell16 = Cellule("xrTableCell16", 93D, null, "Lot");
            xrTableCell17 = Cellule("xrTableCell17", 80D, null, "Localisation"); xrTableCell18 = Cellule("xrTableCell18", 100.96D, null, "Quantité", true);
            xrTableCell31 = Cellule("xrTableCell31", 39.95D, null, "Line"); xrTableCell37 = Cellule("xrTableCell37", 110D, null, "Product");
            xrTableCell39 = Cellule("xrTableCell39", 49.93D, null, "Stock"); xrTableCell41 = Cellule("xrTableCell41", 200D, null, "Description");
            xrTableCell42 = Cellule("xrTableCell42", 74.12D, null, "Supplier"); xrTableCell43 = Cellule("xrTableCell43", 93D, null, "Lot");
            xrTableCell44 = Cellule("xrTableCell44", 80D, null, "Location"); xrTableCell45 = Cellule("xrTableCell45", 100.96D, null, "Quantity", true);
            tblHeader = Table("tblHeader", 0F, 326F, 747.96F, 8F,
                Rangee("xrTableRow1", 1D, xrTableCell8, xrTableCell40, xrTableCell13, xrTableCell14, xrTableCell15, xrTableCell16, xrTableCell17, xrTableCell18),
                Rangee("xrTableRow2", 1D, xrTableCell31, xrTableCell37, xrTableCell39, xrTableCell41, xrTableCell42, xrTableCell43, xrTableCell44, xrTableCell45));
            tblHeader.SizeF = new SizeF(747.96F, 32F); tblHeader.Font = Gabarit.Police(8F, true); tblHeader.Borders = BorderSide.Top | BorderSide.Bottom; tblHeader.BackColor = Color.Gainsboro;
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 362F };
            PageHeader.Controls.AddRange(new XRControl[] { xrPictureBox1, xrLabel2, xrLabel3, xrLabel4, xrLabel8, xrLabel1, xrLabel9, xrLabel10, lblBanniereFacturation, xrLabel13, xrLabel15,
                xrLabel16, xrLabel17, xrLabel18, xrLabel20, xrLabel22, xrLabel27, xrLabel29, xrLabel30, xrLabel5, xrLabel31, xrLabel6, xrLabel32, xrLabel11, xrLabel14, xrLabel7,
                xrLabel34, xrLabel12, xrLabel35, xrLabel36, xrLabel37, xrLabel19, xrTable6, tblInfoCommerciale, tblHeader });

            // Une ligne de transaction par groupe : sa première rangée en en-tête, puis les autres localisations, procédés et commentaires.
            xrTableCell19 = Cellule("xrTableCell19", 39.95D, "[Ligne]"); xrTableCell20 = Cellule("xrTableCell20", 110D, "[Produit]");
            xrTableCell21 = Cellule("xrTableCell21", 49.93D, "[Stock]"); xrTableCell22 = Cellule("xrTableCell22", 200D, "[Description]");
            xrTableCell23 = Cellule("xrTableCell23", 74.12D, "[Fournisseur]"); xrTableCell24 = Cellule("xrTableCell24", 93D, "[Lot]");
            xrTableCell25 = Cellule("xrTableCell25", 80D, "[Localisation]"); xrTableCell26 = Cellule("xrTableCell26", 75D, "[QteAffichage]", null, true);
            xrTableCell27 = Cellule("xrTableCell27", 25.96D, "[UM]");
            xrTable4 = Table("xrTable4", 0F, 0F, 747.96F, 8F, Rangee("xrTableRow4", 1D, xrTableCell19, xrTableCell20, xrTableCell21, xrTableCell22, xrTableCell23, xrTableCell24, xrTableCell25, xrTableCell26, xrTableCell27));
            xrTable4.SizeF = new SizeF(747.96F, 18F);
            xrPanel2 = new XRPanel { Name = "xrPanel2", SizeF = new SizeF(747.96F, 18F) };
            xrPanel2.Controls.Add(xrTable4);
            xrPanel2.BeforePrint += xrPanel2_BeforePrint;
            GroupHeader1 = new GroupHeaderBand { Name = "GroupHeader1", HeightF = 18F };
            GroupHeader1.GroupFields.Add(new GroupField("IdLigneTransaction", XRColumnSortOrder.None));
            GroupHeader1.Controls.Add(xrPanel2);

            xrTableCell34 = Cellule("xrTableCell34", 39.95D, "FormatString('#{0}', [Count])"); xrTableCell32 = Cellule("xrTableCell32", 124.87D, "[CodeHS]");
            xrTableCell55 = Cellule("xrTableCell55", 49.93D, "Iif([Count] > 1, [Stock], '')");
            xrTableCell33 = Cellule("xrTableCell33", 259.25D, "Iif(Trim([Commentaire]) = '', '', [Commentaire])");
            xrTableCell30 = Cellule("xrTableCell30", 93D, "[Lot]"); xrTableCell28 = Cellule("xrTableCell28", 80D, "[Localisation]");
            xrTableCell29 = Cellule("xrTableCell29", 75D, "[QteAffichage]", null, true); xrTableCell56 = Cellule("xrTableCell56", 25.96D, "Iif([Count] > 1, [UM], '')");
            xrTableCell57 = Cellule("xrTableCell57", 164.82D, null, ""); xrTableCell38 = Cellule("xrTableCell38", 583.14D, null, "");
            xrTable5 = Table("xrTable5", 0F, 0F, 747.96F, 7.5F,
                Rangee("xrTableRow5", 1D, xrTableCell34, xrTableCell32, xrTableCell55, xrTableCell33, xrTableCell30, xrTableCell28, xrTableCell29, xrTableCell56),
                Rangee("xrTableRow8", 1D, xrTableCell57, xrTableCell38));
            xrTableCell34.BeforePrint += xrTableCell34_BeforePrint;
            xrTableCell32.BeforePrint += xrTableCell32_BeforePrint;
            xrTableCell38.BeforePrint += xrTableCell38_BeforePrint;
            xrPanel3 = new XRPanel { Name = "xrPanel3", SizeF = new SizeF(747.96F, 2F) };
            xrPanel3.Controls.Add(xrTable5);
            xrPanel3.BeforePrint += xrPanel3_BeforePrint;
            Detail = new DetailBand { Name = "Detail", HeightF = 2F };
            Detail.Controls.Add(xrPanel3);

            // Total des localisations d'une ligne répartie sur plusieurs stocks.
            xrTableCell35 = Cellule("xrTableCell35", 647D, null, "Total", true);
            xrTableCell36 = Gabarit.Agregat("xrTableCell36", "sumSum([Quantite])", 75D, "{0:#,0.####}", SummaryRunning.Group);
            xrTableCell58 = Cellule("xrTableCell58", 25.96D, "[UM]");
            xrTable3 = Table("xrTable3", 0F, 0F, 747.96F, 7.5F, Rangee("xrTableRow3", 1D, xrTableCell35, xrTableCell36, xrTableCell58));
            xrTableCell35.BeforePrint += xrTableCell35_BeforePrint;
            xrTableCell36.BeforePrint += xrTableCell36_BeforePrint;
            xrTableCell58.BeforePrint += xrTableCell36_BeforePrint;
            xrPanel4 = new XRPanel { Name = "xrPanel4", SizeF = new SizeF(747.96F, 3F), Borders = BorderSide.Bottom, BorderColor = Color.Silver };
            xrPanel4.Controls.Add(xrTable3);
            xrPanel4.BeforePrint += xrPanel4_BeforePrint;
            GroupFooter1 = new GroupFooterBand { Name = "GroupFooter1", HeightF = 3F };
            GroupFooter1.Controls.Add(xrPanel4);
            GroupFooter1.AfterPrint += GroupFooter1_AfterPrint;

            xrLabel38 = Etiquette("xrLabel38", 0F, 8F, 160F, null, "Commentaire / Comment", true);
            xrLabel39 = Etiquette("xrLabel39", 160F, 8F, 588F, "?pComment");
            xrLabel28 = Etiquette("xrLabel28", 448F, 30F, 150F, null, "Poids total (lb)", true);
            lblPoidTotalLB = Etiquette("lblPoidTotalLB", 598F, 30F, 150F, null);
            xrLabel33 = Etiquette("xrLabel33", 448F, 48F, 150F, null, "Poids total (kg)", true);
            lblPoidTotalKG = Etiquette("lblPoidTotalKG", 598F, 48F, 150F, null);
            lblPoidTotalLB.TextAlignment = lblPoidTotalKG.TextAlignment = TextAlignment.MiddleRight;
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 70F };
            ReportFooter.Controls.AddRange(new XRControl[] { xrLabel38, xrLabel39, xrLabel28, lblPoidTotalLB, xrLabel33, lblPoidTotalKG });

            // Pied de page : signature et date (retirées pour un bon de travail), impression, pagination, petits caractères.
            xrLabel21 = Etiquette("xrLabel21", 0F, 0F, 235F, null, "Signature du client / Customer signature", true, 7F);
            xrPictureBox2 = new XRPictureBox { Name = "xrPictureBox2", LocationFloat = new DevExpress.Utils.PointFloat(0F, 16F), SizeF = new SizeF(235F, 25F), Borders = BorderSide.Bottom, Sizing = ImageSizeMode.ZoomImage };
            xrLabel25 = Etiquette("xrLabel25", 250F, 0F, 150F, null, "Date", true, 7F);
            xrPictureBox3 = new XRPictureBox { Name = "xrPictureBox3", LocationFloat = new DevExpress.Utils.PointFloat(250F, 16F), SizeF = new SizeF(150F, 25F), Borders = BorderSide.Bottom };
            xrLabel24 = Etiquette("xrLabel24", 420F, 0F, 80F, null, "Imprimé le", false, 7F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", PageInfo = PageInfo.DateTime, TextFormatString = "{0:yyyy-MM-dd HH:mm}", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new SizeF(148F, 15F), Font = Gabarit.Police(7F) };
            xrLabel26 = Etiquette("xrLabel26", 420F, 16F, 80F, null, "Imprimé par", false, 7F);
            xrLabel40 = Etiquette("xrLabel40", 500F, 16F, 148F, "?pImprimePar", "", false, 7F);
            xrPageInfo2 = new XRPageInfo { Name = "xrPageInfo2", PageInfo = PageInfo.NumberOfTotal, TextFormatString = "Page {0} / {1}", LocationFloat = new DevExpress.Utils.PointFloat(648F, 0F), SizeF = new SizeF(100F, 15F), Font = Gabarit.Police(7F), TextAlignment = TextAlignment.TopRight };
            xrLabel23 = Etiquette("xrLabel23", 0F, 48F, 748F, null, "", false, 6F);
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 80F };
            PageFooter.Controls.AddRange(new XRControl[] { xrLabel21, xrPictureBox2, xrLabel25, xrPictureBox3, xrLabel24, xrPageInfo1, xrLabel26, xrLabel40, xrPageInfo2, xrLabel23 });

            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 40F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 40F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeader1, Detail, GroupFooter1, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pDeliveryNumber, pCompanyName, pBranchAddress, pBranchPhone, pCompanyWebSite, pCustomerName,
                pCustomerAddress, pCustomerPhone, pCustomerOrder, pDeliveredTo, pDeliveredTo2, pDeliveredTo3, pDeliveredTo4, pDeliveryType, pComment, pInvoice, pImprimePar,
                pSalesperson, pDeliveryDate, pInstallationDate, pDeliveryMan, pServiceProvider, pDeliveryMethod, pNumeroUnite, pNumeroEtage, pTempsReserver });
            ComponentStorage.Add(Livraison);
            DataSource = Livraison;
            Font = Gabarit.Police(8F);
            Margins = new DevExpress.Drawing.DXMargins(51F, 51F, 40F, 40F);
            Version = "23.2";
        }
    }
}
