/*
 * Prints an English cheque. The bool constructor builds the empty layout; the other binds one
 * cheque, which must not be null, and names the document after its number.
 */
using System.Collections.Generic;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque
{
    public partial class XtraChequeAn : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraChequeAn(bool modele)
        {
            InitializeComponent();
        }

        public XtraChequeAn(Cheque cheque)
        {
            InitializeComponent();
            DisplayName = cheque.NumeroCheque;
            DataSource = new List<Cheque> { cheque };
        }
    }
}
