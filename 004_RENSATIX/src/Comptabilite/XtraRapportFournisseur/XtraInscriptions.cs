using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    public partial class XtraInscriptions : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraInscriptions(ReportHeader header, List<Fournisseur.Transfert.Inscription> lst) : this(header, lst, null) { }

        public XtraInscriptions(ReportHeader header, List<Fournisseur.Transfert.Inscription> lst, string sousTitre)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            if (sousTitre != null)
                pParam.Value = sousTitre;
            DataSource = lst;
        }
    }
}
