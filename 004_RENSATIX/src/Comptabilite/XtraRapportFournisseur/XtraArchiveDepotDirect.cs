/*
 * Lists the direct deposits of one archive, with a report-wide Montant total in the footer.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    public partial class XtraArchiveDepotDirect : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraArchiveDepotDirect(ReportHeader header, List<Fournisseur.ArchiveDepotDirect.Detail> lst, Fournisseur.ArchiveDepotDirect archive)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // archive must not be null; e.g. Institution A, Succursale B, Compte C and Devise CAD
            // give "A B C (CAD)".
            pParam.Value = archive.Institution + " " + archive.Succursale + " " + archive.Compte + " (" + archive.Devise + ")";
            DataSource = lst;
        }
    }
}
