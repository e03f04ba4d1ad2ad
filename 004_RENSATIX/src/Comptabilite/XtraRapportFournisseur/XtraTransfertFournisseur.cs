/*
 * Combines four existing reports into one printable document: invoice list, payment list,
 * general-ledger entries and general ledger, in that order. Each is hosted by a subreport control
 * in the single detail band, with page breaks between them so each section starts on a new page.
 * The constructor builds the layout, then attaches the caller's reports as sources.
 */
#region

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;

#endregion

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    public class XtraTransfertFournisseur : XtraReport
    {
        public XtraTransfertFournisseur(XtraListeFacture xtraLstFactures, XtraListePaiement xtraLstPaiements, XtraInscriptions xtraLstInscriptionsGL, XtraGrandLivre xtraGrandLivre)
        {
            InitializeComponent();

            // When page setup changes, the new paper kind and orientation are copied onto this
            // report and the document is regenerated, so the subreports are laid out again for the
            // new page.
            PrintingSystem.PageSettingsChanged += (sender, e) =>
                                                  {
                                                      PaperKind = PrintingSystem.PageSettings.PaperKind;
                                                      Landscape = PrintingSystem.PageSettings.Landscape;
                                                      CreateDocument();
                                                  };

            // This must run after InitializeComponent, which creates the subreport controls
            // assigned here.
            xtraReportLstFactures.ReportSource = xtraLstFactures;
            xtraReportLstPaiements.ReportSource = xtraLstPaiements;
            xtraReportLstInscriptions.ReportSource = xtraLstInscriptionsGL;
            xtraReportGrandLivre.ReportSource = xtraGrandLivre;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur

        /// <summary>
        ///   Variable nécessaire au concepteur.
        /// </summary>
        private IContainer components;

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRPageBreak xrPageBreak3;
        private XRPageBreak xrPageBreak2;
        private XRPageBreak xrPageBreak1;
        private XRSubreport xtraReportLstFactures;
        private XRSubreport xtraReportGrandLivre;
        private XRSubreport xtraReportLstInscriptions;
        private XRSubreport xtraReportLstPaiements;

        /// <summary>
        ///   Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        ///   le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DetailBand();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            xtraReportLstFactures = new XRSubreport();
            xtraReportLstPaiements = new XRSubreport();
            xtraReportLstInscriptions = new XRSubreport();
            xtraReportGrandLivre = new XRSubreport();
            xrPageBreak1 = new XRPageBreak();
            xrPageBreak2 = new XRPageBreak();
            xrPageBreak3 = new XRPageBreak();
            ((ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] {
            xrPageBreak3,
            xrPageBreak2,
            xrPageBreak1,
            xtraReportGrandLivre,
            xtraReportLstInscriptions,
            xtraReportLstPaiements,
            xtraReportLstFactures});
            Detail.HeightF = 98F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 25F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 23.95833F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xtraReportLstFactures
            // 
            xtraReportLstFactures.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xtraReportLstFactures.Name = "xtraReportLstFactures";
            xtraReportLstFactures.SizeF = new System.Drawing.SizeF(1001F, 23F);
            // 
            // xtraReportLstPaiements
            // 
            xtraReportLstPaiements.LocationFloat = new DevExpress.Utils.PointFloat(2.384186E-05F, 25F);
            xtraReportLstPaiements.Name = "xtraReportLstPaiements";
            xtraReportLstPaiements.SizeF = new System.Drawing.SizeF(1001F, 23F);
            // 
            // xtraReportLstInscriptions
            // 
            xtraReportLstInscriptions.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50F);
            xtraReportLstInscriptions.Name = "xtraReportLstInscriptions";
            xtraReportLstInscriptions.SizeF = new System.Drawing.SizeF(1001F, 23F);
            // 
            // xtraReportGrandLivre
            // 
            xtraReportGrandLivre.LocationFloat = new DevExpress.Utils.PointFloat(2.384186E-05F, 75F);
            xtraReportGrandLivre.Name = "xtraReportGrandLivre";
            xtraReportGrandLivre.SizeF = new System.Drawing.SizeF(1001F, 23F);
            // 
            // xrPageBreak1
            // 
            xrPageBreak1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23F);
            xrPageBreak1.Name = "xrPageBreak1";
            // 
            // xrPageBreak2
            // 
            xrPageBreak2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48F);
            xrPageBreak2.Name = "xrPageBreak2";
            // 
            // xrPageBreak3
            // 
            xrPageBreak3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 73F);
            xrPageBreak3.Name = "xrPageBreak3";
            // 
            // xtraReportTransfertFournisseur
            // 
            Bands.AddRange(new Band[] {
        Detail,
        TopMargin,
        BottomMargin});
            Landscape = true;
            Margins = new DevExpress.Drawing.DXMargins(49F, 50F, 25F, 24F);
            PageHeight = 850;
            PageWidth = 1100;
            Version = "17.1";
            ((ISupportInitialize)this).EndInit();

        }

        #endregion
    }
}
