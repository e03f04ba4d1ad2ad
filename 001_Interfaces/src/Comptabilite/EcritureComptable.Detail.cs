/*
 * One debit or credit line of an accounting entry, linking an entry id and an account id with a
 * display order and an optional foreign-currency amount.
 */
namespace Interfaces.Comptabilite
{
    public partial class EcritureComptable
    {
        public class Detail
        {
            public int IdDetail { get; set; }
            public int IdEcriture { get; set; }
            public int IdCompte { get; set; }
            public DebitCredit EcritureDebitCredit { get; set; }
            public int Ordre { get; set; }
            public decimal? MtnDeviseEtrangere { get; set; }

            private decimal montant;

            public enum DebitCredit
            {
                /// <summary>
                /// debit is 0 and credit is 1, so a Detail whose direction is never set counts as a
                /// debit.
                /// </summary>
                debit, credit
            }

            public enum TypeLigne
            {
                detail, total, supprimer
            }

            public Detail(int idDtl, int idEcriture)
            {
                IdDetail = idDtl;
                IdEcriture = idEcriture;
            }
        }
    }
}
