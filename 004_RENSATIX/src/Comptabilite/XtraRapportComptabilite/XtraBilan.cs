/*
 * Prints a balance sheet with accounts grouped by category and a total under each group. The
 * footer total adds only non-asset lines. The constructor sets the year captions and the footer
 * label, and it drops the comparative column when only one year is shown. ApplyTemplate switches
 * the grouping to a model's groups.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    public partial class XtraBilan : DevExpress.XtraReports.UI.XtraReport
    {
        public struct stParametres
        {
            public string Annee { get; set; }
            public string AnneeComparative { get; set; }
            public bool Comparatif { get; set; }
            public DateTime? Date { get; set; }
            public Exercice Exercice { get; set; }
            public Exercice ExerciceComparatif { get; set; }
            public Exercice.Periode Periode { get; set; }
        }

        public XtraBilan(ReportHeader header, List<Comptabilite.Bilan> lst, stParametres parametres, int modele = 0)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // A null year leaves an empty caption rather than a null one.
            hTotal.Text = parametres.Annee ?? "";
            hTotalComparatif.Text = parametres.AnneeComparative ?? "";
            // The label names liabilities and capital because the footer sum skips every line
            // whose CategorieCompte is 'actif'.
            tDescription.Text = Langue.IsAnglais() ? "Total Liabilities and Capital" : "Total Passif et Capitaux";
            if (!parametres.Comparatif)
                Gabarit.RetirerColonnes(this, "TotalComparatif");
            DataSource = lst;
        }

        public void ExcelLayout()
        {
            Bands.Remove(PageFooter);
        }

        /// <summary>
        /// The rows must carry OrdreGroupe and NomGroupe. A group field sorts ascending by default,
        /// so groups print from the lowest OrdreGroupe up.
        /// </summary>
        public void ApplyTemplate()
        {
            // The chosen model groups the accounts by its own groups, in its own order.
            GroupHeaderGroupe.GroupFields.Clear();
            GroupHeaderGroupe.GroupFields.Add(new DevExpress.XtraReports.UI.GroupField("OrdreGroupe"));
            // This clears the [CategorieToString] binding first, so Text ends up with only one
            // binding.
            lblGroupeGroupe.ExpressionBindings.Clear();
            lblGroupeGroupe.ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[NomGroupe]"));
        }
    }
}
