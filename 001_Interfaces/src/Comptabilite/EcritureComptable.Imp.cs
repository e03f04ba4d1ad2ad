/*
 * Flat row of account number, description and nullable debit and credit amounts, with no
 * constructor logic.
 */
namespace Interfaces.Comptabilite
{
    public partial class EcritureComptable
    {
        public class Imp
        {
            public string NumeroCompte { get; set; }
            public string DescriptionCompte { get; set; }
            public decimal? Debit { get; set; }
            public decimal? Credit { get; set; }
        }
    }
}
