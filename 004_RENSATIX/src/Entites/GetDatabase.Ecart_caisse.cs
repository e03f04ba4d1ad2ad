/*
 * Loads the invoices of one branch, each with its receivable total and the amount already settled
 * on it, to build the detail lines of a cash discrepancy. The SQL is built in pieces. The @idEcart
 * parameter and its clauses appear only when an existing discrepancy id is passed. In that case
 * that discrepancy's own amounts are left out of the paid sum, and the query reports whether each
 * invoice is already linked to it.
 */
using MySqlConnector;
using static RENSATIX.Comptabilite.Client.EcartCaisse;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client.EcartCaisse.Detail;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class EcartCaisse
        {
            public List<Detail> GetLstFactures(int idSuccursale, int idEcartCaisse = 0)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;

                    if (idEcartCaisse > 0)
                        command.Parameters.Add("@idEcart", MySqlDbType.Int32).Value = idEcartCaisse;
                    command.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                    // Client name is nom alone when type_client is 1, otherwise prenom then nom.
                    // Total is the first-order detail line posted to the receivable's account.
                    // Paye adds non-cancelled payment amounts and their discounts to amounts from
                    // other discrepancies. For example, payments of 60, a discount of 5 and
                    // another discrepancy of 10 give 75.
                    command.CommandText = "select f.idtransactions_facture, f.numero, f.date, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ctrl.montant Total, ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as pmt on pmt.idpaiement = dtl.idpaiement and pmt.annule is null ";
                    command.CommandText += "where dtl.idinscription_client = ins.idinscription_client), 0) + ifnull((select sum(ec.montant) from ecart_caisse_detail as ec where ec.idfacture = f.idtransactions_facture ";
                    if (idEcartCaisse > 0)
                        command.CommandText += "and ec.idecart_caisse <> @idEcart ";
                    command.CommandText += "),0) Paye, ins.idrecevable, ";
                    if (idEcartCaisse > 0)
                        command.CommandText += "ifnull(ec.idecart_caisse, 0) ";
                    else
                        command.CommandText += "0 ";
                    command.CommandText += "from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.idsuccursale = @idSucc ";
                    command.CommandText += "join client_s as c on c.idclient = ins.idclient join recevable as r on r.idrecevable = ins.idrecevable join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.ordre = 1 ";
                    if (idEcartCaisse > 0)
                        command.CommandText += "left join ecart_caisse_detail as ec on ec.idfacture = f.idtransactions_facture and ec.idecart_caisse = @idEcart ";
                    // The having and order by text sits inside an SQL comment, so every invoice of
                    // the branch is returned, paid or not, in no set order.
                    command.CommandText += "/*having Total -Paye <> 0 order by abs(Total - Paye)*/;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Detail> lstFac = new List<Detail>();

                    while (reader.Read())
                    {
                        // Reader ordinals 0 to 7 follow the order of the select list.
                        lstFac.Add(new Detail(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2),
                            reader.GetString(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetInt32(6), reader.GetInt32(7)));
                    }
                    command.Connection.Close();

                    return lstFac;
                }
            }
        }
    }
}
