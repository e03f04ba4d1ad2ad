/*
 * Builds the quote report. It sets the title for the chosen language, removes each listed column
 * that the caller did not pick, and binds the project list.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using RENSATIX.Rapports;

namespace RENSATIX.Impression.Client
{
    public partial class XtraOutilConceptionSoumission : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraOutilConceptionSoumission(string reference, List<Projet> lst, string sousTitre, List<frmGenererSoumissionImpression.OptionColonne> options, List<frmGenererSoumissionImpression.OptionColonne> colonnes)
        {
            InitializeComponent();
            // Subtitle is appended with no separator, e.g. reference "1042" and subtitle " - A" in
            // English give "QUOTE # 1042 - A".
            pTitle.Value = (Langue.IsAnglais() ? "QUOTE # " : "SOUMISSION # ") + reference + sousTitre;
            // Of the table columns, only those chosen in the options stay.
            foreach (frmGenererSoumissionImpression.OptionColonne colonne in colonnes)
                if (!options.Contains(colonne))
                    Gabarit.RetirerColonnes(this, colonne.ToString());
            // Rows are bound only after the unwanted columns are gone.
            DataSource = lst;
        }
    }
}
