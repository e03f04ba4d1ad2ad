/*
 * Lays out a list of balance rows as a paginated report. The constructor builds the layout,
 * applies the shared header and then binds the rows. ExcelLayout strips page-only parts for a
 * sheet export.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    public partial class XtraBalanceVerif : DevExpress.XtraReports.UI.XtraReport
    {
        public struct stParametre
        {
            public Exercice Exercice { get; set; }
            public Exercice.Periode PeriodeDe { get; set; }
            public Exercice.Periode PeriodeA { get; set; }
            public DateTime? Date { get; set; }
        }

        /// <summary>
        /// Passes a default stParametre, so Date is null and the other members hold their default
        /// values.
        /// </summary>
        public XtraBalanceVerif(ReportHeader header, List<CompteGL.AffBalance> lst) : this(header, lst, new stParametre()) { }

        public XtraBalanceVerif(ReportHeader header, List<CompteGL.AffBalance> lst, stParametre parametre)
        {
            InitializeComponent();
            // Gabarit.Entete works on the controls that InitializeComponent creates, so it must
            // run after that call.
            Gabarit.Entete(this, header);
            DataSource = lst;
        }

        /// <summary>
        /// Call this before the document is created; afterwards the band is already laid out.
        /// </summary>
        public void ExcelLayout()
        {
            // A sheet has no pages: the page footer and its numbering go.
            Bands.Remove(PageFooter);
        }
    }
}
