/*
 * Prints the sales journal from transfer rows after Gabarit.Entete applies the header; Vendant,
 * Coutant and Profit are summed in the footer.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using RENSATIX.Rapports;

namespace RENSATIX.Impression.Comptabilite
{
    public partial class XtraJournalVente : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraJournalVente(ReportHeader header, List<Transaction.TransfertAcombaX> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
