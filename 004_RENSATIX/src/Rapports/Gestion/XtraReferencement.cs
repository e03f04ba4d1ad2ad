/*
 * Prints InvoiceDetail rows grouped by ClientIDReferencement and, inside that, by invoice number,
 * with cost, sale and profit totals. Callers can drop the invoice groups or the group totals
 * table, or hide detail lines through CancelDetailBand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraReferencement : DevExpress.XtraReports.UI.XtraReport
    {
        public enum Affichage { sommaire, detaille, facture }

        /// <summary>
        /// Read by the Detail BeforePrint handler for each row, so it can be set after
        /// construction.
        /// </summary>
        public bool CancelDetailBand;

        public XtraReferencement(ReportHeader header, List<InvoiceDetail> lst, Affichage affichage)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            Detail.BeforePrint += (sender, e) => e.Cancel = CancelDetailBand;
            // Only the summary keeps the totals on the group header line.
            if (affichage != Affichage.sommaire)
                foreach (DevExpress.XtraReports.UI.XRTableCell cellule in tblGroupeVendeur.Rows[0].Cells.ToList().Skip(1))
                    cellule.ExpressionBindings.Clear();
            DataSource = lst;
        }

        public void DisableFactureGroupHeader()
        {
            Bands.Remove(GroupHeaderFacture);
            Bands.Remove(GroupFooterFacture);
        }

        public void DisableTblTotauxVendeur()
        {
            GroupFooterVendeur.Controls.Remove(tblTotalVendeur);
        }
    }
}
