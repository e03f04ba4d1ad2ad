/*
 * Binds account transactions to a layout grouped by NumeroCompteGL, with per-account and report
 * totals of debits and credits. After construction, the caller may add a page break before each
 * account except the first, drop the Devise column, or remove the page footer band.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    public partial class XtraComptesDetailles : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraComptesDetailles(ReportHeader header, List<CompteGL.Transaction> lst, bool affDescriptionGL)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // Replaces the group label's binding so it shows only the account number, without the
            // description taken from sumMax of DescriptionGL.
            if (!affDescriptionGL)
            {
                lblGroupeCompte.ExpressionBindings.Clear();
                lblGroupeCompte.ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[NumeroCompteGL]"));
            }
            DataSource = lst;
        }

        public void PageBreak()
        {
            GroupHeaderCompte.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
        }

        public void RemoveColumnDevise()
        {
            Gabarit.RetirerColonnes(this, "Devise");
        }

        public void ExcelLayout()
        {
            Bands.Remove(PageFooter);
        }
    }
}
