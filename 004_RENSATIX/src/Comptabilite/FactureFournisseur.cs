/*
 * Declares the supplier invoice kinds facture, credit and inscription, numbered 0 to 2.
 */
namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        public partial class FactureFournisseur
        {
            public enum Type : int
            {
                facture,
                credit,
                inscription
            }
        }
    }
}
