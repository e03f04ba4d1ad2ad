/*
 * Works like the project report but splits price and cost into material and installation columns.
 * Rows are grouped by IdProjet unless RemoveGroupProjet removes both group bands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraTravauxEnCoursDetailler : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraTravauxEnCoursDetailler(ReportHeader header, List<frmRapportGestion2.TravauxEnCours> lst, bool inclureTransport, bool jalrinex)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // Set after Gabarit.Entete, so the suffixed title replaces the one from the header.
            if (jalrinex)
                pTitle.Value = header.Title + " - JALRINEX";
            DataSource = lst;
        }

        /// <summary>
        /// Removes both group bands, so no project label and no project subtotal remain.
        /// </summary>
        public void RemoveGroupProjet()
        {
            Bands.Remove(GroupHeaderProjet);
            Bands.Remove(GroupFooterProjet);
        }
    }
}
