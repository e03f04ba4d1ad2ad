/*
 * Builds a payments report grouped by the PoseurID field. The constructor fills the header
 * parameters from a ReportHeader and binds the given PayerAuFS list to the object data source.
 * Each group header shows NomFS next to the group's sum of Montant. SetLayoutSommaire and
 * SetLayoutDetaille switch the layout, and Detail_BeforePrint reads the flag that
 * SetLayoutSommaire sets.
 */
using DevExpress.XtraReports.UI;
using System.Collections.Generic;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraPayerAuFS : DevExpress.XtraReports.UI.XtraReport
    {
        private System.Drawing.Font fontRegular;
        private bool cancelDetailBand = false;

        public XtraPayerAuFS(ReportHeader header, List<PayerAuFS> lst)
        {
            InitializeComponent();
            // Copies the changed paper kind and orientation onto the report, then rebuilds the
            // document so the preview matches them.
            PrintingSystem.PageSettingsChanged += (sender, e) =>
            {
                PaperKind = PrintingSystem.PageSettings.PaperKind;
                Landscape = PrintingSystem.PageSettings.Landscape;
                CreateDocument();
            };
            xrLabel23.Text = Methodes.ReportFooterFinePrints();
            // Only English replaces the French texts set in the designer; any other language keeps
            // them.
            ChargerTraduction();
            pBranch.Value = header.Branch;
            pCompany.Value = header.Company;
            pFromDate.Value = header.FromDate;
            pTitle.Value = header.Title;
            pToDate.Value = header.ToDate;
            PayerAuFS.DataSource = lst;
            fontRegular = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Regular);
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                xrLabel10.Text = "From";
                xrLabel13.Text = "To";
                xrLabel24.Text = "Printed on";
                colFactureHeader.Text = "Service provider";
                colClientHeader.Text = "Payment number";
                colDescriptionHeader.Text = "Payment date";
                colCategorieHeader.Text = "Amount";
            }
        }

        public void SetLayoutSommaire()
        {
            Bands.Remove(FournisseurGroupFooter);
            // With this flag set, Detail_BeforePrint cancels every detail row, so each group
            // prints only its header line, in regular font.
            cancelDetailBand = true;
            foreach (XRTableCell cell in tblFournisseur.Rows[0].Cells)
                cell.Font = fontRegular;
        }

        public void SetLayoutDetaille()
        {
            colMontantFournisseur.DataBindings.Clear();
            // Replaces the group-header summary with a new XRSummary instead of the group-running
            // one set in the designer.
            colMontantFournisseur.Summary = new XRSummary();
        }

        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = cancelDetailBand;
        }
    }
}
