/*
 * Lists the transactions behind one account, with report totals for debit and credit. The account
 * is named once in the report header band.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    public partial class XtraBalanceVerifDetail : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraBalanceVerifDetail(ReportHeader header, List<CompteGL.AffBalance.Detail> lst, Exercice exercice, DateTime? date, Exercice.Periode periode, Exercice.Periode periodePrecedente, CompteGL compte)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // With no account, lblCompte has no binding and no text, so the header band prints
            // blank.
            if (compte != null)
                lblCompte.Text = compte.Numero + " " + compte.Description;
            DataSource = lst;
        }
    }
}
