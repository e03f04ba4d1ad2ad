/*
 * Prints a trial balance with two sets of amounts side by side. The layout gives each of the four
 * amount columns its own running total over the whole report. The constructor applies the shared
 * header, sets the amount captions from the caller and binds the rows.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    public partial class XtraBalanceVerifComparatif : DevExpress.XtraReports.UI.XtraReport
    {
        public struct stParametre
        {
            public Exercice Exercice { get; set; }
            public Exercice ExerciceComparatif { get; set; }
            public Exercice.Periode Periode { get; set; }
            public Exercice.Periode PeriodeComparatif { get; set; }
            public DateTime? Date { get; set; }
        }

        /// <summary>
        /// The comparative headers are empty in the layout, so debitComparatif and creditComparatif
        /// are their only text. The debit and credit arguments replace the fixed captions.
        /// </summary>
        public XtraBalanceVerifComparatif(ReportHeader header, List<CompteGL.AffBalance> lst, string debit, string credit, string debitComparatif, string creditComparatif, stParametre parametre)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            hDebit.Text = debit;
            hCredit.Text = credit;
            hDebitComparatif.Text = debitComparatif;
            hCreditComparatif.Text = creditComparatif;
            // Each row is read through the GetDebit, GetCredit and comparative members of
            // CompteGL.AffBalance.
            DataSource = lst;
        }
    }
}
