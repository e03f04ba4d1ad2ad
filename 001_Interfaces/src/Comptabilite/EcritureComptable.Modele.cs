/*
 * Pairs a model id with an accounting entry id; the entry id is get-only and fixed at
 * construction, while IdModele can change.
 */
namespace Interfaces.Comptabilite
{
    public partial class EcritureComptable
    {
        public class Modele
        {
            public int IdModele { get; set; }
            public int IdEcriture { get; }

            public Modele(int idModele, int idEcriture)
            {
                IdModele = idModele;
                IdEcriture = idEcriture;
            }

        }
    }
}
