/*
 * Prints general ledger lines by account with report-wide debit and credit totals; an optional
 * subtitle goes to the parameter line.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    public partial class XtraGrandLivre : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Chains with a null subtitle, so pParam is left untouched.
        /// </summary>
        public XtraGrandLivre(ReportHeader header, List<Fournisseur.Transfert.GrandLivre> lst) : this(header, lst, null) { }

        public XtraGrandLivre(ReportHeader header, List<Fournisseur.Transfert.GrandLivre> lst, string sousTitre)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            if (sousTitre != null)
                pParam.Value = sousTitre;
            DataSource = lst;
        }
    }
}
