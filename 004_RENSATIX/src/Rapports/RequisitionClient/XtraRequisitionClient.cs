// Stand-in report (written from its caller frmRapportInventaire): list of the client requisitions.
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.RequisitionClient
{
    public partial class XtraRequisitionClient : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraRequisitionClient(ReportHeader header, List<Requisition.Requisition> lstRequisition)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // Une date en transit au 0001-01-01 veut dire « pas de date ».
            lstRequisition.ForEach(r => { if (r.DateEnTransit != null && r.DateEnTransit.Value.Date == new DateTime(1, 1, 1).Date) r.DateEnTransit = null; });
            // Each filter that is set adds a piece, and the pieces are joined with three spaces.
            // With only supplier "ABC" and status "Ouvert", pParam reads "ABC   Ouvert".
            List<string> filtres = new List<string>();
            if (!string.IsNullOrWhiteSpace(header.Supplier))
                filtres.Add(header.Supplier);
            if (!string.IsNullOrWhiteSpace(header.Statut))
                filtres.Add(header.Statut);
            // The prefix follows the language seen at construction, and the date uses the current
            // culture's short format.
            if (header.FromDate.HasValue)
                filtres.Add((Langue.IsAnglais() ? "From " : "Du ") + header.FromDate.Value.ToShortDateString());
            if (header.ToDate.HasValue)
                filtres.Add((Langue.IsAnglais() ? "To " : "Au ") + header.ToDate.Value.ToShortDateString());
            // With no filter at all, pParam keeps whatever value it already had. Because this
            // comes after Gabarit.Entete, this assignment is the one that stays.
            if (filtres.Count > 0)
                pParam.Value = string.Join("   ", filtres);
            DataSource = lstRequisition;
        }
    }
}
