/*
 * Lists invoices from transfer rows after Gabarit.Entete applies the header; the subtotal and both
 * taxes are summed in the footer.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using RENSATIX.Rapports;

namespace RENSATIX.Impression.Comptabilite
{
    public partial class XtraListeFacture : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraListeFacture(ReportHeader header, List<Transaction.TransfertAcombaX> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
