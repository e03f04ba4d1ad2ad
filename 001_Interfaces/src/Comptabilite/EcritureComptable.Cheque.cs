/*
 * Holds a cheque number and payee contact details for one accounting entry; IdCheque and
 * IdEcriture are fixed by the constructor, while every other property stays settable and starts
 * null or zero.
 */
namespace Interfaces.Comptabilite
{
    public partial class EcritureComptable
    {
        public class Cheque
        {
            public int IdCheque { get; }
            public int IdEcriture { get; }
            public int NumeroCheque { get; set; }
            public string Nom { get; set; }
            public string PersRess { get; set; }
            public string Adresse { get; set; }
            public string Ville { get; set; }
            public int IdPays { get; set; }
            public int IdProvince { get; set; }
            public string CodePostal { get; set; }
            public string Telephone { get; set; }
            public string Commentaire { get; set; }

            public Cheque(int idCheque, int idEcriture)
            {
                IdCheque = idCheque;
                IdEcriture = idEcriture;
            }

        }
    }
}
