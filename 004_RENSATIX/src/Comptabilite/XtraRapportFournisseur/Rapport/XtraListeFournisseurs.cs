/*
 * Builds a landscape supplier list from a header and a supplier list: the constructor fills three
 * hidden parameters and binds the list to the data source. An optional context supplies the footer
 * text and language and turns off click-through; without it, global settings are used and clicking
 * a supplier number opens its form. The number cell stores its row during printing so the click
 * handler can read the supplier back.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur.Rapport
{
    public partial class XtraListeFournisseurs : DevExpress.XtraReports.UI.XtraReport
    {
        private readonly SupplierReportContext context;

        public XtraListeFournisseurs(RENSATIX.Rapports.ReportHeader header, List<Fournisseur> lstFournisseurs,
        SupplierReportContext context = null
        )
        {
            // Must be set before ChargerTraduction, which reads it.
            this.context = context;
            // Creates the controls and parameters, so it must run before any of them are touched
            // below.
            InitializeComponent();
            // Copies the paper size and orientation chosen in the preview back to the report and
            // rebuilds the document.
            PrintingSystem.PageSettingsChanged += delegate (object sender, EventArgs e)
            {
                this.PaperKind = PrintingSystem.PageSettings.PaperKind;
                this.Landscape = PrintingSystem.PageSettings.Landscape;
                this.CreateDocument();
            };
            xrLabel23.Text = context != null ? context.Footer : Methodes.ReportFooterFinePrints();
            ChargerTraduction();
            pCompany.Value = header.Company;
            pParam.Value = header.Reference;
            pTitle.Value = header.Title;
            objectDataSource1.DataSource = lstFournisseurs;
        }

        private void ChargerTraduction()
        {
            // Only English replaces the designer's French captions; otherwise they are left as
            // they are.
            if (context != null ? context.English : Langue.IsAnglais())
            {
                lblTypeTransaction.Text = "Number";
                xrTableCell2.Text = "Name";
                lblReference.Text = "Address";
                lblTermePaiement.Text = "City";
                xrTableCell11.Text = "Prov/Sta";
                lblMontant.Text = "Z. Code";
                lblPaye.Text = "Country";
                lblSolde.Text = "Phone";
                xrTableCell1.Text = "Purchase acc.";                                
                xrLabel24.Text = "Printed on";
            }
        }

        private void xrTableCell3_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            e.Brick.Url = "URL";
        }

        /// <summary>
        /// Tag becomes the printed brick's value, which PreviewClick casts back to Fournisseur.
        /// </summary>
        private void xrTableCell3_BeforePrint(object sender, CancelEventArgs e)
        {
            ((XRTableCell)sender).Tag = this.GetCurrentRow();
        }

        private void xrTableCell3_PreviewClick(object sender, PreviewMouseEventArgs e)
        {
            // When a context is given, clicking a supplier number does nothing.
            if (context != null) return;

            var fournisseur = (Fournisseur)e.Brick.Value;
            frmFournisseur form = new frmFournisseur(fournisseur.IdFournisseur,
                frmFournisseur.FenetreAppeler.fournisseur, false, false, false);
            form.ShowDialog();
        }
    }
}
