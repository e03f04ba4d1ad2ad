/*
 * Builds a GST/QST return summary as seven fixed lines taken from the totals, with one amount
 * column per tax. Each column header carries that tax's own period. Credits and instalments are
 * negated, so the footer totals come out as the net amount owed. Columns for a tax that is not
 * being declared are removed after binding.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    public partial class XtraDeclarationTaxes : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// One printed row. The footer sums Iif([Somme], value, 0), so a row with Somme false shows
        /// but is not counted.
        /// </summary>
        public class Ligne
        {
            public string Description { get; set; }
            public decimal? Tps { get; set; }
            public decimal? Tvq { get; set; }
            public bool Somme { get; set; } = true;
        }

        public XtraDeclarationTaxes(ReportHeader header, Comptabilite.DeclarationDesTaxes.stTotaux totaux, DateTime duTps, DateTime auTps, DateTime duTvq, DateTime auTvq, bool declarationTps, bool declarationTvq)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            bool an = Langue.IsAnglais();
            // Each header shows its own period in yyyy-MM-dd form, since the GST and QST periods
            // can differ.
            hTps.Text = string.Format("TPS/GST {0:yyyy-MM-dd} - {1:yyyy-MM-dd}", duTps, auTps);
            hTvq.Text = string.Format("TVQ/QST {0:yyyy-MM-dd} - {1:yyyy-MM-dd}", duTvq, auTvq);
            // The sales line is informational only (Somme false). E.g. collected 500, adjustments
            // 20, credits 300, instalments 100, real property 0, imported 0: total 500 + 20 - 300
            // - 100 = 120. Imported supplies carry no QST amount.
            DataSource = new List<Ligne>
            {
                new Ligne { Description = an ? "Sales and other revenue" : "Ventes et autres revenus", Tps = totaux.ChiffreTPS, Tvq = totaux.ChiffreTVQ, Somme = false },
                new Ligne { Description = an ? "Tax collected" : "Taxe perçue", Tps = totaux.TpsPercue, Tvq = totaux.TvqPercue },
                new Ligne { Description = an ? "Adjustments" : "Redressements", Tps = totaux.RedressementsTPS, Tvq = totaux.RedressementsTVQ },
                new Ligne { Description = an ? "Input tax credits" : "CTI / RTI", Tps = -totaux.TotalCTIRedressementsTPS, Tvq = -totaux.TotalRTIRedressementsTVQ },
                new Ligne { Description = an ? "Instalments" : "Acomptes provisionnels", Tps = -totaux.AcompteProvisionnelTPS, Tvq = -totaux.AcompteProvisionnelTVQ },
                new Ligne { Description = an ? "Real property" : "Immeubles", Tps = totaux.ImmeubleTPS, Tvq = totaux.ImmeubleTVQ },
                new Ligne { Description = an ? "Imported supplies" : "Fournitures importées", Tps = totaux.FournitureTPS, Tvq = null }
            };
            // Columns are removed after the data is bound, so the fixed lines stay the same
            // whichever taxes are declared.
            if (!declarationTps)
                Gabarit.RetirerColonnes(this, "Tps");
            if (!declarationTvq)
                Gabarit.RetirerColonnes(this, "Tvq");
        }
    }
}
