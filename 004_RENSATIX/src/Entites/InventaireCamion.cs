/*
 * Reads, for one final transaction, the detail lines of every truck-inventory transaction linked
 * to it. It maps each row positionally into a detail object through the caller's shared command.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public class InventaireCamion
        {
            public InventaireCamion(){ }

            /// <summary>
            /// Returns an empty list when no truck inventory references `idtransactionFinale`.
            /// Parameters are cleared afterwards so the command can be reused.
            /// </summary>
            public List<Transaction.InventaireCamion.Detail> GetLstInventaireCamionDetailParIdTransactionFinale(MySqlCommand commande, int idtransactionFinale)
            {
                commande.Parameters.Add("@idTransacFinale", MySqlDbType.Int32).Value = idtransactionFinale;
                commande.CommandText = "select dtl.* from transactions_inventaire_camion_detail as dtl join transactions_inventaire_camion as tic on tic.idtransactions_inventaire_camion = dtl.idtransactions_inventaire_camion where tic.idtransaction_finale = @idTransacFinale";

                MySqlDataReader data = commande.ExecuteReader();
                List<Transaction.InventaireCamion.Detail> lstTransactionDetail = new List<Transaction.InventaireCamion.Detail>();

                while (data.Read())
                {
                    // The seven columns of `dtl.*` are passed to the constructor by position.
                    // Column 6 is a small integer where any nonzero value becomes `true`.
                    Transaction.InventaireCamion.Detail dtl = new Transaction.InventaireCamion.Detail(
                        data.GetInt32(0), data.GetInt32(1), data.GetInt32(2), data.GetDecimal(3), data.GetInt32(4), data.GetInt32(5), Convert.ToBoolean(data.GetInt16(6)));

                    lstTransactionDetail.Add(dtl);
                }

                data.Dispose();
                commande.Parameters.Clear();
                return lstTransactionDetail;
            }
        }
    }
}
