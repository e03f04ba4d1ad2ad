/*
 * Lists outstanding items grouped by GroupeEnCirculation, with group and report totals of Montant.
 * Only enCirculation is bound. The bank statement balance is printed in English or French under
 * the grand total.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    public partial class XtraConciliationBancaire : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraConciliationBancaire(ReportHeader header, List<ConciliationBancaire.AffConciliation> enCirculation, List<ConciliationBancaire.AffConciliation> lstDetails, ConciliationBancaire conciliation)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // n2 follows the current culture, e.g. 1234.5 prints as 1,234.50 in an English
            // culture.
            lblSoldeReleve.Text = (Langue.IsAnglais() ? "Bank statement balance: " : "Solde du relevé bancaire : ") + conciliation.SoldeReleveBancaire.ToString("n2");
            DataSource = enCirculation;
        }
    }
}
