/*
 * Prints detailed sales lines, with the sales total of the whole list fixed at construction.
 * Public methods then remove the report footer, show a quantity warning and rebuild grouping,
 * sorting and columns, picking group header bands by their position in Groupes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Vente
{
    public partial class XtraVentesDetaille : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraVentesDetaille(ReportHeader header, List<InvoiceDetail> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            pTotalVentes.Value = lst.Sum(i => i.Sale);
            DataSource = lst;
        }

        public void DisableAucunFooter()
        {
            Bands.Remove(ReportFooter);
        }

        public void SetQuantityWarning()
        {
            lblAvertissement.Visible = true;
        }

        /// <summary>
        /// A band's position in this array is its group id, 0 being GroupHeaderAucun. Bands must
        /// only be appended to keep the ids, and each access builds a new array.
        /// </summary>
        public DevExpress.XtraReports.UI.GroupHeaderBand[] Groupes => new[] { GroupHeaderAucun, GroupHeaderVendeur, GroupHeaderSuccursale, GroupHeaderAnnee, GroupHeaderMois, GroupHeaderSemaine, GroupHeaderJour, GroupHeaderCodePostal, GroupHeaderClient, GroupHeaderTypeVente, GroupHeaderProjet, GroupHeaderFacture, GroupHeaderFournisseur, GroupHeaderCategorie, GroupHeaderProduit, GroupHeaderBanniere, GroupHeaderFormat, GroupHeaderProvince };

        public void DisableAllGroups()
        {
            foreach (DevExpress.XtraReports.UI.GroupHeaderBand groupe in Groupes)
                Bands.Remove(groupe);
        }

        // The identifiers are those of frmStatistiqueVente2.EnumGroup; 0 is the single group of the whole list.
        public void EnableGroupHeader(int id)
        {
            // Ids below 0 or above 17 are ignored silently.
            if (id >= 0 && id < Groupes.Length)
                Bands.Add(Groupes[id]);
        }

        public void EnableGroupHeaderPageBreak(int id)
        {
            // The band object itself is edited, so this takes effect whether or not the band is
            // currently in Bands.
            if (id >= 0 && id < Groupes.Length)
                Groupes[id].PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
        }

        public void AdjustGroupHeaderLevel(int nombreGroupes)
        {
            Gabarit.NumeroterGroupes(this);
        }

        public void SetSortMode(string champ, DevExpress.XtraReports.UI.SortingSummaryFunction fonction, DevExpress.XtraReports.UI.XRColumnSortOrder ordre)
        {
            // The gross profit sort ranks the groups by their profit.
            if (fonction == DevExpress.XtraReports.UI.SortingSummaryFunction.Custom)
            {
                // Whatever field comes with a Custom sort is replaced: ("Sale", Custom,
                // Descending) ranks groups by descending summed Profit.
                champ = "Profit";
                fonction = DevExpress.XtraReports.UI.SortingSummaryFunction.Sum;
            }
            Gabarit.Trier(this, champ, fonction, ordre);
        }

        public void RemoveColumn(int index)
        {
            Gabarit.RetirerColonne(this, tblHeader, index);
        }

        public void RemoveColumnHeader(int index)
        {
            // Only the header's first row loses the cell. Indexes shift after each call, so
            // removing 2 then 3 drops the original columns 2 and 4.
            tblHeader.DeleteColumn(tblHeader.Rows[0].Cells[index]);
        }
    }
}
