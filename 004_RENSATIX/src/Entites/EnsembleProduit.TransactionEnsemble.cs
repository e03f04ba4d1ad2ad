/*
 * Holds one product-set line of a transaction: its ids, quantity, description, note, part text and
 * an optional price. The constructor fills every property except VieuxIdTransactionEnsemble.
 */
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class EnsembleProduit
        {
            public int IdTransactionEnsemble { get; set; }
            /// <summary>
            /// A plain field rather than a property, and the constructor never sets it, so it stays
            /// 0 until a caller assigns it.
            /// </summary>
            public int VieuxIdTransactionEnsemble;
            public int IdTransaction { get; set; }
            public int IdEnsemble { get; set; }
            public decimal Quantite { get; set; }
            public string Description { get; set; }
            public string Note { get; set; }
            public string Piece { get; set; }
            /// <summary>
            /// Nullable, so a line can carry no price at all. The constructor takes it from
            /// prixdetail.
            /// </summary>
            public decimal? Prix { get; set; }

            public EnsembleProduit(int idtransactionensemble, int idtransaction, int idensemble, decimal quantite, string description, string note, string piece, decimal? prixdetail)
            {
                IdTransactionEnsemble = idtransactionensemble;
                IdTransaction = idtransaction;
                IdEnsemble = idensemble;
                Quantite = quantite;
                Description = description;
                Note = note;
                Piece = piece;
                Prix = prixdetail;
            }
        }
    }
}
