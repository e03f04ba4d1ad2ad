/*
 * Builds a statistics report of label and number rows. The constructor first sets up the layout
 * and shared header. It then loads the archived client control records once. Finally it turns them
 * into fixed rows, each a count or sum over that one list, and binds them as the data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraStatistique : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// One printed row: a label and its whole-number figure.
        /// </summary>
        public class Ligne
        {
            public string Description { get; set; }
            public int Nombre { get; set; }
        }

        public XtraStatistique(ReportHeader header)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // Loaded once, so every row below counts or sums this same list and the figures agree
            // with one another.
            List<Comptabilite.Client.ControleRensatixArchive> clients = new Entites.GetDatabase.ControleRensatix.Archive().GetControleAvecLicences();
            // Active and non-paying rows split the total: 10 clients with 3 flagged NePaiePlus
            // give 7 and 3. A null licence count adds as zero.
            DataSource = new List<Ligne>
            {
                new Ligne { Description = "Clients", Nombre = clients.Count },
                new Ligne { Description = "Clients actifs", Nombre = clients.Count(c => !c.NePaiePlus) },
                new Ligne { Description = "Ne paient plus leurs frais de service", Nombre = clients.Count(c => c.NePaiePlus) },
                new Ligne { Description = "Licences Rensatix", Nombre = clients.Sum(c => c.LicencesRensatix ?? 0) },
                new Ligne { Description = "Licences mobiles", Nombre = clients.Sum(c => c.LicencesMobile ?? 0) },
                new Ligne { Description = "CRM", Nombre = clients.Count(c => c.CRM) },
                new Ligne { Description = "Boutique en ligne", Nombre = clients.Count(c => c.BoutiqueEnLigne) },
                new Ligne { Description = "Comptabilité", Nombre = clients.Count(c => c.Comptabilite) },
                new Ligne { Description = "Application mobile", Nombre = clients.Count(c => c.ApplicationMobile) }
            };
        }
    }
}
