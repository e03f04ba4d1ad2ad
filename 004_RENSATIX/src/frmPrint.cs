using System;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    /// <summary>
    /// Aperçu d'un rapport : affiche ses pages, l'imprime ou l'enregistre en PDF.
    /// </summary>
    public partial class frmPrint : QRibbonForm
    {
        private XtraReport rapport;

        public frmPrint(XtraReport rapport)
        {
            InitializeComponent();
            this.rapport = rapport;
            ChargerTraduction();
            if (!string.IsNullOrWhiteSpace(rapport.DisplayName))
                Text = qRibbonCaption1.Text = rapport.DisplayName;
            // Le visualiseur crée le document si le rapport n'a pas encore de pages.
            documentViewer1.DocumentSource = rapport;
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Preview";
                qitmQuitter.Title = "Close";
                qitmImprimer.Title = "Print";
                qitmPdf.Title = "Save as PDF";
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            new ReportPrintTool(rapport).PrintDialog();
        }

        private void qitmPdf_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", FileName = (string.IsNullOrWhiteSpace(rapport.DisplayName) ? "Rapport" : rapport.DisplayName) + ".pdf" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    rapport.ExportToPdf(dlg.FileName);
            }
        }
    }
}
