/*
 * Builds the English payment-notice message; SetFournisseur fills the parameters its labels read,
 * so call it before rendering.
 */
using System;

namespace RENSATIX.Comptabilite.XtraCourrielPersonnalise
{
    public partial class XtraAvisDePaiementAn : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraAvisDePaiementAn()
        {
            InitializeComponent();
        }

        public void SetFournisseur(Fournisseur fournisseur, DateTime datePaiement)
        {
            // The message prints this as yyyy-MM-dd, so any time part is dropped.
            pDatePaiement.Value = datePaiement;
            pNumeroFournisseur.Value = fournisseur.Numero;
            pNomFournisseur.Value = fournisseur.Nom;
            pCompagnie.Value = new Entites.Parametre.InfoCompagnie().Nom;
        }
    }
}
