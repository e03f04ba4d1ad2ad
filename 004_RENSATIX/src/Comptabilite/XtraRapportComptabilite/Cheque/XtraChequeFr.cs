/*
 * Prints a French cheque. The bool constructor builds the empty layout; the other binds one
 * cheque, which must not be null, and names the document after its number.
 */
using System.Collections.Generic;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque
{
    public partial class XtraChequeFr : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraChequeFr(bool modele)
        {
            InitializeComponent();
        }

        public XtraChequeFr(Cheque cheque)
        {
            InitializeComponent();
            DisplayName = cheque.NumeroCheque;
            DataSource = new List<Cheque> { cheque };
        }
    }
}
