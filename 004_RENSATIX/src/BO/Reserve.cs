/*
 * Lists the sale lines that hold a reservation on one stock item, with their branch and seller.
 * GetLstReserveParProduit binds the stock id, opens the shared connection, reads each row into a
 * Reserve and closes the connection before returning the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace RENSATIX.BO
{
    public class Reserve
    {
        public int Reference { get; set; }

        public int Sequence { get; set; }

        public string Date { get; set; }

        public string Vendeur { get; set; }

        public double Commande { get; set; }

        public double ASuivre { get; set; }

        public int IdSuccursale { get; set; }

        public string NomSuccursale { get; set; }

        public int IdUsagerVendeur { get; set; }

        public Reserve()
        {

        }
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// A line is kept only when the sum of its transactions_priorite quantities is above 0.
        /// That sum becomes ASuivre, and qte_vendue becomes Commande. For example, a line selling
        /// 10 with priorities of 3 and 2 gives Commande 10 and ASuivre 5, while a line with no
        /// priority row sums to 0 and is skipped.
        /// </summary>
        public static List<Reserve> GetLstReserveParProduit(int idStock)
        {
            connexion.Commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;

            // A missing required date comes back as 0001-01-01 and a missing seller as '???'. The
            // inner join on succursale drops lines whose branch number matches no succursale row.
            connexion.Commande.CommandText = "select t.reference, dtl.ligne, ifnull(t.date_requise, '0001-01-01'), ifnull(concat(u.prenom, ' ', u.nom), '???'), ifnull(dtl.qte_vendue, 0), ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0), t.IdSuccursale, s.Nom, t.IdUsager_Vendeur from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction left join usager as u on u.id = t.idusager_vendeur join succursale as s on t.IdSuccursale = s.Numero where dtl.idstock = @idStck and ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0) > 0;";
            connexion.Ouvrir();

            using (var read = connexion.ExecuteReader())
            {
                List<Reserve> lstReserve = new List<Reserve>();

                while (read.Read())
                {
                    Reserve reserve = new Reserve();

                    reserve.Reference = read.GetInt32(0);

                    reserve.Sequence = read.GetInt32(1);

                    DateTime dtDate = read.GetDateTime(2);

                    // The 0001-01-01 fallback is turned back into an empty string, so a line with
                    // no required date shows a blank date.
                    if (dtDate.Date == new DateTime(1, 1, 1))
                        reserve.Date = string.Empty;
                    else
                        reserve.Date = dtDate.ToShortDateString();

                    reserve.Vendeur = read.GetString(3);
                    reserve.Commande = read.GetDouble(4);
                    reserve.ASuivre = read.GetDouble(5);

                    reserve.IdSuccursale = read.GetInt32(6);
                    reserve.NomSuccursale = read.GetString(7);
                    reserve.IdUsagerVendeur = read.GetInt32(8);

                    lstReserve.Add(reserve);
                }

                connexion.Fermer();

                return lstReserve;
            }

        }

    }

}
