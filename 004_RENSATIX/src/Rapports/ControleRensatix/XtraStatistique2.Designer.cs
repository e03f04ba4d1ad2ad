using System.Drawing;
using System.Reflection;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.ControleRensatix
{
    partial class XtraStatistique2
    {
        static XRTableCell C(string texte = "") => new XRTableCell { Text = texte, Padding = new PaddingInfo(2, 2, 0, 0, 100F) };

        static XRTableRow R(params XRTableCell[] cellules)
        {
            XRTableRow rangee = new XRTableRow();
            rangee.Cells.AddRange(cellules);
            return rangee;
        }

        // Première rangée en gras (titres des colonnes), colonnes chiffrées alignées à droite ; la largeur de chaque colonne vient de poids.
        static XRTable T(float x, float y, double[] poids, params XRTableRow[] rangees)
        {
            XRTable table = new XRTable { LocationFloat = new DevExpress.Utils.PointFloat(x, y), Font = Gabarit.Police(8F), Borders = BorderSide.All, BorderColor = Color.Silver };
            table.Rows.AddRange(rangees);
            foreach (XRTableRow rangee in rangees)
                for (int i = 0; i < rangee.Cells.Count; i++)
                {
                    rangee.Cells[i].Weight = poids[i];
                    if (i > 0) rangee.Cells[i].TextAlignment = TextAlignment.MiddleRight;
                }
            rangees[0].Font = Gabarit.Police(8F, true); rangees[0].BackColor = Color.Gainsboro;
            double total = 0; foreach (double p in poids) total += p;
            table.SizeF = new SizeF((float)total, 16F * rangees.Length);
            return table;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bindingSource1 = new System.Windows.Forms.BindingSource(components);
            bindingSource2 = new System.Windows.Forms.BindingSource(components);
            pTitle = Gabarit.Parametre("pTitle");
            double[] trois = { 170D, 60D, 70D }, cinq = { 180D, 60D, 70D, 80D, 80D };

            tblClientParRegroupement = T(0F, 0F, trois,
                xrTableRow5 = R(xrTableCell5 = C("Regroupement"), xrTableCell6 = C("Clients"), xrTableCell56 = C("Proportion")),
                xrTableRow6 = R(xrTableCell8 = C(), xrTableCell9 = C(), xrTableCell57 = C()));
            tblLicences = T(0F, 60F, cinq,
                xrTableRow7 = R(xrTableCell10 = C("Licences"), xrTableCell11 = C("Nombre"), xrTableCell59 = C("Proportion"), xrTableCell18 = C("Frais mensuels"), xrTableCell65 = C("Frais annuels")),
                xrTableRow8 = R(xrTableCell12 = C("Propriétaire"), cellLicProprietaire = C(), cellLicProprietaireProportion = C(), cellLicProprietaireFrais = C(), cellLicProprietaireFraisAnn = C()),
                xrTableRow9 = R(xrTableCell14 = C("Complète"), cellLicComplete = C(), cellLicCompleteProportion = C(), cellLicCompleteFrais = C(), cellLicCompleteFraisAnn = C()),
                xrTableRow10 = R(xrTableCell16 = C("Lite"), cellLicLite = C(), cellLicLiteProportion = C(), cellLicLiteFrais = C(), cellLicLiteFraisAnn = C()),
                xrTableRow11 = R(xrTableCell22 = C("Nomade"), cellLicNomade = C(), cellLicNomadeProportion = C(), cellLicNomadeFrais = C(), cellLicNomadeFraisAnn = C()),
                xrTableRow42 = R(xrTableCell86 = C("Sous-traitant"), cellLicSousTraitant = C(), cellLicSousTraitantProportion = C(), cellLicSousTraitantFrais = C(), cellLicSousTraitantFraisAnn = C()),
                xrTableRow12 = R(xrTableCell25 = C("Total"), cellLicTotal = C(), xrTableCell64 = C(), cellLicTotalFrais = C(), cellLicTotalFraisAnn = C()));
            xrLabel1 = Gabarit.Etiquette("xrLabel1", null, 0F, 200F, 250F, 8F, true, "Moyenne de licences par client");
            lblMoyenneLicenceParClient = Gabarit.Etiquette("lblMoyenneLicenceParClient", null, 250F, 200F, 100F, 8F, true);
            tblModule = T(0F, 240F, cinq,
                xrTableRow13 = R(xrTableCell13 = C("Modules"), xrTableCell15 = C("Nombre"), xrTableCell60 = C("Proportion"), xrTableCell17 = C("Frais mensuels"), xrTableCell70 = C("Frais annuels")),
                xrTableRow14 = R(xrTableCell19 = C("CRM"), cellCRM = C(), cellCRMProportion = C(), cellCRMFrais = C(), cellCRMFraisAnn = C()),
                xrTableRow15 = R(xrTableCell23 = C("Inventaire camion"), cellInventaireCamion = C(), cellInventaireCamionProportion = C(), cellInventaireCamionFrais = C(), cellInventaireCamionFraisAnn = C()),
                xrTableRow16 = R(xrTableCell27 = C("Point de vente"), cellPOS = C(), cellPOSProportion = C(), cellPOSFrais = C(), cellPOSFraisAnn = C()),
                xrTableRow17 = R(xrTableCell30 = C("Easypost"), cellEasypost = C(), cellEasypostProportion = C(), cellEasypostFrais = C(), cellEasypostFraisAnn = C()),
                xrTableRow18 = R(xrTableCell33 = C("Accès aux catalogues"), cellAccesCatalogue = C(), cellAccesCatalogueProportion = C(), cellAccesCatalogueFrais = C(), cellAccesCatalogueFraisAnn = C()),
                xrTableRow19 = R(xrTableCell36 = C("Catalogue distribué"), cellDistribueCatalogue = C(), cellDistribueCatalogueProportion = C(), cellDistribueCatalogueFrais = C(), cellDistribueCatalogueFraisAnn = C()),
                xrTableRow39 = R(xrTableCell81 = C("Partage de catalogue inter-cie"), cellPartageCatalogueInterCie = C(), cellPartageCatalogueInterCieProportion = C(), cellPartageCatalogueInterCieFrais = C(), cellPartageCatalogueInterCieFraisAnn = C()),
                xrTableRow35 = R(xrTableCell61 = C("Stockage infonuagique"), cellStorageCloud = C(), cellStorageCloudProportion = C(), cellStorageCloudFrais = C(), cellStorageCloudFraisAnn = C()),
                xrTableRow20 = R(xrTableCell20 = C("Total"), xrTableCell21 = C(), xrTableCell69 = C(), cellModuleTotal = C(), cellModuleTotalAnn = C()));
            tblShopify = T(0F, 420F, cinq,
                xrTableRow21 = R(xrTableCell24 = C("Shopify"), xrTableCell26 = C("Nombre"), xrTableCell62 = C("Proportion"), xrTableCell28 = C("Frais mensuels"), xrTableCell71 = C("Frais annuels")),
                xrTableRow22 = R(xrTableCell29 = C("Standard"), cellShopify = C(), cellShopifyProportion = C(), cellShopifyFrais = C(), cellShopifyFraisAnn = C()),
                xrTableRow23 = R(xrTableCell34 = C("Multi-canal"), cellShopifyMultiChannel = C(), cellShopifyMultiChannelProportion = C(), cellShopifyMultiChannelFrais = C(), cellShopifyMultiChannelFraisAnn = C()),
                xrTableRow38 = R(xrTableCell80 = C("Centralisé"), cellShopifyCentraliser = C(), cellShopifyCentraliserProportion = C(), cellShopifyCentraliserFrais = C(), cellShopifyCentraliserFraisAnn = C()),
                xrTableRow24 = R(xrTableCell38 = C("Succursale additionnelle"), cellShopifySuccAdditionel = C(), xrTableCell67 = C(), cellShopifySuccAdditionelFrais = C(), cellShopifySuccAdditionelFraisAnn = C()),
                xrTableRow26 = R(xrTableCell44 = C("Total"), xrTableCell45 = C(), xrTableCell68 = C(), cellShopifyFraisTotal = C(), cellShopifyFraisTotalAnn = C()));
            tblShopifyRegroupement = T(0F, 540F, cinq,
                xrTableRow25 = R(xrTableCell31 = C("Shopify regroupement"), xrTableCell32 = C("Nombre"), xrTableCell63 = C("Proportion"), xrTableCell35 = C("Frais mensuels"), xrTableCell74 = C("Frais annuels")),
                xrTableRow27 = R(xrTableCell37 = C("Bureau chef"), cellShopifyBureauChef = C(), xrTableCell66 = C(), cellShopifyBureauChefFrais = C(), cellShopifyBureauChefFraisAnn = C()),
                xrTableRow28 = R(xrTableCell41 = C("Marchand"), cellShopifyMarchand = C(), cellShopifyMarchandProportion = C(), cellShopifyMarchandFrais = C(), cellShopifyMarchandFraisAnn = C()),
                xrTableRow44 = R(xrTableCell88 = C("Synchro. des bannières"), cellSynchroBanniere = C(), cellSynchroBanniereProportion = C(), cellSynchroBanniereFrais = C(), cellSynchroBanniereFraisAnn = C()),
                xrTableRow30 = R(xrTableCell49 = C("Total"), xrTableCell50 = C(), xrTableCell73 = C(), cellShopifyRegroupementFraisTotal = C(), cellShopifyRegroupementFraisAnn = C()));
            tblTotaux = T(0F, 640F, new[] { 250D, 60D, 160D },
                xrTableRow29 = R(xrTableCell39 = C("Totaux"), xrTableCell40 = C(), xrTableCell42 = C("Montant")),
                xrTableRow31 = R(xrTableCell43 = C("Total mensuel brut"), xrTableCell46 = C(), cellFraisTotalMensuel = C()),
                xrTableRow32 = R(xrTableCell48 = C("Frais Lannefen Couture"), xrTableCell51 = C(), cellFraisLannefenCouture = C()),
                xrTableRow33 = R(xrTableCell53 = C("Total mensuel net"), xrTableCell54 = C(), cellFraisTotalMensuelNet = C()),
                xrTableRow34 = R(xrTableCell47 = C("Total annuel"), xrTableCell52 = C(), cellFraisTotalAnnuel = C()));
            tblTypeDeClient = T(490F, 0F, new[] { 120D, 60D, 70D },
                xrTableRow1 = R(xrTableCell1 = C("Type de client"), xrTableCell2 = C("Clients"), xrTableCell55 = C("Proportion")),
                xrTableRow2 = R(xrTableCell4 = C("Détaillant"), cellDetaillant = C(), cellDetaillantProportion = C()),
                xrTableRow3 = R(xrTableCell3 = C("Distributeur"), cellDistributeur = C(), cellDistributeurProportion = C()),
                xrTableRow43 = R(xrTableCell87 = C("Sous-traitant"), cellSousTraitant = C(), cellSousTraitantProportion = C()),
                xrTableRow45 = R(xrTableCell89 = C("Client POS"), cellClientPOS = C(), cellClientPOSProportion = C()),
                xrTableRow4 = R(xrTableCell7 = C("Total"), cellClientTotal = C(), xrTableCell58 = C()));
            tblTerminalPmt = T(490F, 120F, new[] { 120D, 60D, 70D },
                xrTableRow36 = R(xrTableCell72 = C("Terminal de paiement"), xrTableCell75 = C("Clients"), xrTableCell76 = C("Proportion")),
                xrTableRow37 = R(xrTableCell77 = C(), xrTableCell78 = C(), xrTableCell79 = C()));
            tblMisc = T(490F, 200F, new[] { 120D, 60D, 70D },
                xrTableRow40 = R(xrTableCell82 = C("Divers"), xrTableCell83 = C("Clients"), xrTableCell84 = C("Proportion")),
                xrTableRow41 = R(xrTableCell85 = C("Paiement mensuel"), cellPmtMensuel = C(), cellPmtMensuelProportion = C()));
            xrChart1 = new XRChart { LocationFloat = new DevExpress.Utils.PointFloat(490F, 240F), SizeF = new SizeF(260F, 180F) };
            xrChart2 = new XRChart { LocationFloat = new DevExpress.Utils.PointFloat(490F, 440F), SizeF = new SizeF(260F, 180F) };
            Detail = new DetailBand { HeightF = 740F };
            Detail.Controls.AddRange(new XRControl[] { tblClientParRegroupement, tblLicences, xrLabel1, lblMoyenneLicenceParClient, tblModule, tblShopify, tblShopifyRegroupement,
                tblTotaux, tblTypeDeClient, tblTerminalPmt, tblMisc, xrChart1, xrChart2 });

            cellClientTotal.PreviewClick += cellClientTotal_PreviewClick; cellDetaillant.PreviewClick += cellDetaillant_PreviewClick;
            cellDistributeur.PreviewClick += cellDistributeur_PreviewClick; cellLicProprietaire.PreviewClick += cellLicProprietaire_PreviewClick;
            cellLicComplete.PreviewClick += cellLicComplete_PreviewClick; cellLicLite.PreviewClick += cellLicLite_PreviewClick;
            cellLicNomade.PreviewClick += cellLicNomade_PreviewClick; cellLicTotal.PreviewClick += cellLicTotal_PreviewClick;
            cellCRM.PreviewClick += cellCRM_PreviewClick; cellInventaireCamion.PreviewClick += cellInventaireCamion_PreviewClick;
            cellPOS.PreviewClick += cellPOS_PreviewClick; cellEasypost.PreviewClick += cellEasypost_PreviewClick;
            cellAccesCatalogue.PreviewClick += cellAccesCatalogue_PreviewClick; cellDistribueCatalogue.PreviewClick += cellDistribueCatalogue_PreviewClick;
            cellShopify.PreviewClick += cellShopify_PreviewClick; cellShopifyMultiChannel.PreviewClick += cellShopifyMultiChannel_PreviewClick;
            cellShopifySuccAdditionel.PreviewClick += cellShopifySuccAdditionel_PreviewClick; cellShopifyBureauChef.PreviewClick += cellShopifyBureauChef_PreviewClick;
            cellShopifyMarchand.PreviewClick += cellShopifyMarchand_PreviewClick; cellStorageCloud.PreviewClick += cellStorageCloud_PreviewClick;
            cellShopifyCentraliser.PreviewClick += cellShopifyCentraliser_PreviewClick; cellPartageCatalogueInterCie.PreviewClick += cellPartageCatalogueInterCie_PreviewClick;
            cellPmtMensuel.PreviewClick += cellPmtMensuel_PreviewClick; cellLicSousTraitant.PreviewClick += cellLicSousTraitant_PreviewClick;
            cellSousTraitant.PreviewClick += cellSousTraitant_PreviewClick; cellSynchroBanniere.PreviewClick += cellSynchroBanniere_PreviewClick;
            cellClientPOS.PreviewClick += cellClientPOS_PreviewClick;

            txtTitre = Gabarit.Etiquette("txtTitre", "?pTitle", 0F, 0F, 750F, 14F, true);
            txtTitre.TextAlignment = TextAlignment.MiddleCenter;
            PageHeader = new PageHeaderBand { HeightF = 45F };
            PageHeader.Controls.Add(txtTitre);
            xrLabel24 = Gabarit.Etiquette("xrLabel24", null, 0F, 10F, 60F, 7F, false, "Imprimé le");
            xrPageInfo2 = new XRPageInfo { PageInfo = PageInfo.DateTime, TextFormatString = "{0:MMMM d, yyyy}", LocationFloat = new DevExpress.Utils.PointFloat(61F, 10F), SizeF = new SizeF(300F, 13F), Font = Gabarit.Police(7F) };
            xrLabel22 = Gabarit.Etiquette("xrLabel22", null, 590F, 10F, 60F, 7F, false, "Page");
            xrPageInfo1 = new XRPageInfo { TextFormatString = "{0} / {1}", LocationFloat = new DevExpress.Utils.PointFloat(650F, 10F), SizeF = new SizeF(100F, 13F), Font = Gabarit.Police(7F), TextAlignment = TextAlignment.MiddleRight };
            xrLabel23 = Gabarit.Etiquette("xrLabel23", null, 0F, 28F, 750F, 6F);
            PageFooter = new PageFooterBand { HeightF = 50F };
            PageFooter.Controls.AddRange(new XRControl[] { xrLabel24, xrPageInfo2, xrLabel22, xrPageInfo1, xrLabel23 });
            TopMargin = new TopMarginBand { HeightF = 50F };
            BottomMargin = new BottomMarginBand { HeightF = 50F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, Detail, PageFooter, BottomMargin });
            Parameters.Add(pTitle);
            Margins = new DevExpress.Drawing.DXMargins(50F, 50F, 50F, 50F);
            Font = Gabarit.Police(8F);
            // Chaque contrôle porte le nom de son champ.
            foreach (FieldInfo champ in GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (champ.GetValue(this) is XRControl controle && controle.Name == "")
                    controle.Name = champ.Name;
        }
    }
}
