/*
 * Stores a history entry for an expense, with a quantity and a cost tied to a source transaction
 * line, on a caller-supplied command with an open connection. Insert reads back the new id, which
 * Delete then uses to remove the row.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using WELMEVEX;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public class DepenseHistorique
        {
            public int IdDepenseHistorique { get; set; }
            public int IdDepense { get; set; }
            public int IdLigneTransactionProvenance { get; set; }
            public decimal Quantite { get; set; }
            public decimal Cout { get; set; }
            public DepenseHistorique(int idDepenseHistorique)
            {
                this.IdDepenseHistorique = idDepenseHistorique;
            }
            /// <summary>
            /// The values list names no columns, so the table order must be: null first for the id
            /// the database assigns, then expense, source line, quantity and cost.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idDepense", DbType.Int32).Value = this.IdDepense;
                commande.Parameters.Add("@idLigneProvenance", DbType.Int32).Value = this.IdLigneTransactionProvenance;
                commande.Parameters.Add("@quantite", DbType.Decimal).Value = this.Quantite;
                commande.Parameters.Add("@cout", DbType.Decimal).Value = this.Cout;
                commande.CommandText = "insert into transactions_depense_historique values(null, @idDepense, @idLigneProvenance, @quantite, @cout);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                this.IdDepenseHistorique = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Deletes only the row whose id equals IdDepenseHistorique, as set by Insert or the
            /// constructor.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdDepenseHistorique;
                commande.CommandText = "delete from transactions_depense_historique where idtransactions_depense_historique = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
    }
}
