/*
 * Builds the printable report for one journal entry: the title follows the interface language, the
 * header parameters show the entry's number, date and description, and the given lines are the
 * data source.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    public partial class XtraEcritureComptable : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEcritureComptable(EcritureComptable ecriture, List<EcritureComptable.Imp> lst)
        {
            InitializeComponent();
            pTitle.Value = Langue.IsAnglais() ? "JOURNAL ENTRY" : "ÉCRITURE COMPTABLE";
            pCompany.Value = ecriture.Numero + " - " + ecriture.Date.ToString("yyyy-MM-dd");
            pParam.Value = ecriture.Description;
            DisplayName = ecriture.Numero.ToString();
            DataSource = lst;
        }
    }
}
