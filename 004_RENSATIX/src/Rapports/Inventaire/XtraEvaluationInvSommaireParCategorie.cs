/*
 * Builds the category summary of the inventory valuation: the constructor lays out the bands,
 * applies the shared header, relabels the code column header for a supplier breakdown, then binds
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Inventaire
{
    public partial class XtraEvaluationInvSommaireParCategorie : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEvaluationInvSommaireParCategorie(ReportHeader header, List<frmRapportInventaire.EvalParCategorie> lst, int idSuccursale, bool inclureProvision, bool parFournisseur)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // The caption follows the interface language active when the report is built.
            if (parFournisseur)
                hCode.Text = Langue.IsAnglais() ? "Supplier" : "Fournisseur";
            DataSource = lst;
        }
    }
}
