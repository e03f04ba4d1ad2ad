/*
 * Lists inventory lines from the given list, grouped by category within shelf location, with
 * quantity and reserved totals. Callers can drop either grouping or the category column after
 * construction, before the report is shown.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Inventaire
{
    public partial class XtraListeInventaire : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraListeInventaire(ReportHeader header, List<frmRapportInventaire.Inventaire> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }

        /// <summary>
        /// Takes out the NomEtagere group header, so rows are no longer split by shelf.
        /// </summary>
        public void DisableGroupLocation()
        {
            Bands.Remove(GroupHeaderLocalisation);
        }

        public void DisableGroupCategory()
        {
            Bands.Remove(GroupHeaderCategorie);
        }

        public void RemoveColumnCategory()
        {
            // Passes the suffix shared by hCategorie, cCategorie and tCategorie.
            Gabarit.RetirerColonnes(this, "Categorie");
        }
    }
}
