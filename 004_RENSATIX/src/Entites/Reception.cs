/*
 * Reads receptions, their per-location quantities (reception_loc) and delivered quantities from
 * MySQL. Every method builds one parameterized query on a fresh Connexion and reads rows by column
 * position into Reception or ReceptionLoc objects. It then closes the connection and clears the
 * parameters. Single lookups return null when nothing matches, list readers return an empty list
 * and quantity readers return 0. Methods that take database and address pass them to Connexion;
 * the others call Connexion(true).
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Reception
        {
            public Reception() { }

            /// <summary>
            /// Fonction qui permet d'obtenir
            /// la liste des reception_loc pour une ligne_commande.
            /// </summary>
            /// <param name="idLigneComm"></param>
            /// <returns></returns>
            public List<ReceptionLoc> GetLstDtlReceptioncParIdLigneCommande(int idLigneComm)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneComm;
                    // Totals the located quantities of all receptions of this command line per
                    // localisation; e.g. two receptions that put 5 and 3 in localisation 7 give
                    // one entry of 8. The cast to decimal(12,4) lets GetDecimal read the sum.
                    // idreception_loc, idreception and transfere are not aggregated, so each entry
                    // carries the values of one row from its group, and its id does not stand for
                    // the whole total.
                    comm.CommandText = "select dtl.idreception_loc, dtl.idreception, dtl.idlocalisation, cast(sum(dtl.quantite) as decimal(12,4)), dtl.transfere from reception as r join reception_loc as dtl on dtl.idreception = r.idreception where r.idLigne = @idLigneComm group by dtl.idlocalisation;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();

                    List<ReceptionLoc> lstdtlReception = new List<ReceptionLoc>();
                    while (dr.Read())
                    {
                        ReceptionLoc rLoc = new ReceptionLoc(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                        rLoc.Quantite = dr.GetDecimal(3);
                        // transfere is stored as a small integer; 0 maps to false, any other value
                        // to true.
                        rLoc.Transfere = Convert.ToBoolean(dr.GetInt16(4));
                        lstdtlReception.Add(rLoc);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return lstdtlReception;
                }

            }

            /// <summary>
            /// Fonction qui permet d'obtenir la liste des receptionLoc pour livraison
            /// </summary>
            /// <param name="idLigneTransac">idLigneTransaction</param>
            /// <returns></returns>
            public List<ReceptionLoc> GetLstReceptionLocPourLivraisonParIdLigneTransac(int idLigneTransac)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // Uses the same per-localisation grouping as
                    // GetLstDtlReceptioncParIdLigneCommande. Here the receptions are reached
                    // through every command line whose sequence_bv equals this transaction line
                    // id, so quantities received on several command lines for one transaction line
                    // add up per localisation.
                    comm.CommandText = "select dtl.idreception_loc, dtl.idreception, dtl.idlocalisation, cast(sum(dtl.quantite) as decimal(12,4)), dtl.transfere from detail_commande as c join reception as r on r.idligne = c.idlignecommande join reception_loc as dtl on dtl.idreception = r.idreception where c.sequence_bv = @idLigneTransac group by dtl.idlocalisation;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();

                    List<ReceptionLoc> lstdtlReception = new List<ReceptionLoc>();
                    while (dr.Read())
                    {
                        ReceptionLoc rLoc = new ReceptionLoc(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                        rLoc.Quantite = dr.GetDecimal(3);
                        rLoc.Transfere = Convert.ToBoolean(dr.GetInt16(4));
                        lstdtlReception.Add(rLoc);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return lstdtlReception;
                }
            }

            /// <summary>
            /// Fonction qui permet d'obtenir une receptionLoc
            /// </summary>
            /// <param name="idReceptionLoc">id de la reception loc voulue</param>
            /// <returns></returns>
            public ReceptionLoc GetReceptionLocParIdReceptionLoc(int idReceptionLoc)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@id", MySqlDbType.Int32).Value = idReceptionLoc;
                    // Reads one reception_loc row without summing, or returns null when the id is
                    // absent. select * relies on the columns being id, reception, localisation,
                    // quantity and transfer flag in that order, the same order the grouped queries
                    // select by name.
                    comm.CommandText = "select * from reception_loc where idreception_loc = @id;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    ReceptionLoc rLoc = null;
                    if (dr.Read())
                    {
                        rLoc = new ReceptionLoc(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                        rLoc.Quantite = dr.GetDecimal(3);
                        rLoc.Transfere = Convert.ToBoolean(dr.GetInt16(4));
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return rLoc;
                }
            }

            /// <summary>
            /// Fonction qui permet d'obtenir une reception par son id
            /// </summary>
            /// <param name="idReception"> id de la reception voulue</param>
            /// <returns></returns>
            public Entites.Reception GetReceptionParId(int idReception)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@id", MySqlDbType.Int32).Value = idReception;
                    comm.CommandText = "select * from reception where idreception = @id;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    Entites.Reception reception = null;
                    if (dr.Read())
                    {
                        // Columns 0, 1, 2, 4 and 8 feed the constructor, with column 8 read as a
                        // short and cast to TypeReception. Date, cost, dye lot and transport fees
                        // at 3, 5, 6 and 7 are set afterwards; the other reception readers below
                        // use the same mapping.
                        reception = new Entites.Reception(dr.GetInt32(0), dr.GetString(1),
                        dr.GetInt32(2), dr.GetInt32(4), (Entites.Reception.TypeReception)dr.GetInt16(8));
                        reception.Date = dr.GetDateTime(3);
                        reception.Cout = dr.GetDouble(5);
                        reception.LotTeinture = dr.GetString(6);
                        reception.FraisTransport = dr.GetDouble(7);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return reception;
                }
            }

            /// <summary>
            /// Fonction qui permet d'obtenir une reception par son num
            /// </summary>
            /// <param name="num"> numéro de la reception voulue</param>
            /// <returns></returns>
            public Entites.Reception GetReceptionParNumero(string num)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@num", MySqlDbType.String).Value = num;
                    // Matches on the reception number. When several receptions share a number,
                    // only the first row read is returned, and no ORDER BY decides which one that
                    // is.
                    comm.CommandText = "select * from reception where numero = @num;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    Entites.Reception reception = null;
                    if (dr.Read())
                    {
                        reception = new Entites.Reception(dr.GetInt32(0), dr.GetString(1), dr.GetInt32(2), dr.GetInt32(4), (Entites.Reception.TypeReception)dr.GetInt16(8));
                        reception.Date = dr.GetDateTime(3);
                        reception.Cout = dr.GetDouble(5);
                        reception.LotTeinture = dr.GetString(6);
                        reception.FraisTransport = dr.GetDouble(7);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return reception;
                }
            }

            /// <summary>
            /// Fonction qui permet d'obtenir une reception par son idLigneCommande
            /// </summary>
            /// <param name="idLigne"> id de la ligne de la reception voulue</param>
            /// <returns></returns>
            public Entites.Reception GetReceptionParIdLigne(int idLigne, Entites.Reception.TypeReception type, string database = null, string address = null)
            {
                // database and address go to the Connexion constructor and are both null by
                // default.
                using (var conn = new Connexion(database, address))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idLigne;
                    comm.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    // Selects the reception that matches both the line and the type; the enum is
                    // bound as its integer value. If several match, the first row read is
                    // returned.
                    comm.CommandText = "select * from reception where idligne = @idligne and type = @type;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    Entites.Reception reception = null;
                    if (dr.Read())
                    {
                        reception = new Entites.Reception(dr.GetInt32(0), dr.GetString(1),
                        dr.GetInt32(2), dr.GetInt32(4), (Entites.Reception.TypeReception)dr.GetInt16(8));
                        reception.Date = dr.GetDateTime(3);
                        reception.Cout = dr.GetDouble(5);
                        reception.LotTeinture = dr.GetString(6);
                        reception.FraisTransport = dr.GetDouble(7);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return reception;
                }
            }

            /// <summary>
            /// Fonction qui permet d'obtenir une reception par son idLigneCommande
            /// ainsi que par la date passé en paramètre
            /// </summary>
            /// <param name="idLigne">id de la ligne de commande voulu</param>
            /// <param name="dateReception">date de la reception voulu</param>
            /// <returns></returns>
            public Entites.Reception GetReceptionParIdLigneEtDate(int idLigne, DateTime dateReception, Entites.Reception.TypeReception type, string database = null, string address = null)
            {
                using (var conn = new Connexion(database, address))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idLigne;
                    // Only the date part of dateReception is bound, so the time of day passed in
                    // has no effect on the match.
                    comm.Parameters.Add("@date", MySqlDbType.Date).Value = dateReception.Date;
                    comm.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    comm.CommandText = "select * from reception where idligne = @idligne and date = @date and type = @type;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    Entites.Reception reception = null;
                    if (dr.Read())
                    {
                        reception = new Entites.Reception(dr.GetInt32(0), dr.GetString(1),
                            dr.GetInt32(2), dr.GetInt32(4), (Entites.Reception.TypeReception)dr.GetInt16(8));
                        reception.Date = dr.GetDateTime(3);
                        reception.Cout = dr.GetDouble(5);
                        reception.LotTeinture = dr.GetString(6);
                        reception.FraisTransport = dr.GetDouble(7);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return reception;
                }
            }

            /// <summary>
            /// Fonction qui permet d'obtenir la liste des prochaines reception à imprimmé
            /// </summary>
            /// <param name="idLigne">idLigneCommande ou idligneTransaction</param>
            /// <param name="type">type de reception</param>
            /// <returns></returns>
            public List<Entites.Reception> GetLstReceptionPourImpression(int idLigne, Entites.Reception.TypeReception type)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idLigne;
                    comm.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    // Groups the line's receptions of this type by date. Receptions on the same
                    // date merge into one entry whose other fields come from one of them and whose
                    // quantity is the sum over all their reception_loc rows; e.g. same-day
                    // receptions of 4 and 6 give one entry of 10. The inner join leaves out
                    // receptions with no reception_loc row.
                    comm.CommandText = "select r.*, sum(rloc.quantite) from reception as r join reception_loc as rloc on rloc.idreception = r.idreception where r.idligne = @idligne and r.type = @type group by r.date;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();

                    List<Entites.Reception> lst = new List<Entites.Reception>();
                    while (dr.Read())
                    {
                        Entites.Reception reception = new Entites.Reception(dr.GetInt32(0), dr.GetString(1), dr.GetInt32(2), dr.GetInt32(4), (Entites.Reception.TypeReception)dr.GetInt16(8));
                        reception.Date = dr.GetDateTime(3);
                        reception.Cout = dr.GetDouble(5);
                        reception.LotTeinture = dr.GetString(6);
                        reception.FraisTransport = dr.GetDouble(7);
                        // Index 9 is the sum selected after r.*, which assumes reception has
                        // exactly nine columns.
                        reception.Quantite = dr.GetDecimal(9);

                        lst.Add(reception);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            /// Fonction qui permet d'obtenir la quantité de livraison effectuée pour 
            /// un id transaction de la database d'entrepot.
            /// </summary>
            /// <param name="idDtlTransac">Id du detailTransaction de la database entrepot</param>
            /// <returns></returns>
            public decimal GetQuantiteLivreParIdDtlTransacEnCommande(int idDtlTransac, string database = null, string address = null)
            {
                using (var conn = new Connexion(database, address))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                    // Adds two sums: deliveries recorded directly on this detail, and deliveries
                    // on other details that transactions_priorite_originale ties to command lines
                    // whose sequence_bv is this detail. The <> condition keeps the direct
                    // deliveries from being counted again in the second branch; e.g. 4 delivered
                    // directly and 6 through another detail give 10. Each branch yields 0 rather
                    // than NULL through ifnull, and union all keeps both rows even when their
                    // values are equal.
                    comm.CommandText = "select sum(Qte) from (" +
                        "select ifnull(sum(ll.qte_livree), 0) Qte from livraisons_localisation as ll where ll.iddetail_transac = @idDtlTransac" +
                        " union all" +
                        " select ifnull(sum(ll.qte_livree), 0) Qte from detail_commande as dtlComm join transactions_priorite_originale as p" +
                        " on p.idlignecommande = dtlComm.idlignecommande and p.idtransactions_detail<> @idDtlTransac" +
                        " join livraisons_localisation as ll on ll.iddetail_transac = p.idtransactions_detail where dtlComm.sequence_bv = @idDtlTransac" +
                        ") x";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    decimal livre = 0;
                    // Falls back to 0 when no row comes back or the outer sum is NULL.
                    if (dr.Read() && !dr.IsDBNull(0)) livre = dr.GetDecimal(0);

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return livre;
                }
            }

            /// <summary>
            /// Fonction qui permet d'obtenir la quantité de livraison effectuée pour 
            /// un id transaction de la database d'entrepot dans une localisation en type en transfert
            /// </summary>
            /// <param name="idDtlTransac">Id du detailTransaction de la database entrepot</param>
            /// <returns></returns>
            public decimal GetQuantiteLivreParIdDtlTransacEnTransfert(int idDtlTransac, string database = null, string address = null)
            {
                using (var conn = new Connexion(database, address))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                    // The localisation type is bound from the enTransfert enum value, so both
                    // branches count only deliveries taken from stock in localisations of that
                    // type.
                    comm.Parameters.Add("@typeTransfert", MySqlDbType.Int32).Value = Convert.ToInt16(Entites.Localisation.Type.enTransfert);
                    // Follows the same structure as the command version, but its second branch
                    // goes through transfert_detail. It counts deliveries on other details that
                    // transactions_priorite_originale links to a transfer line whose
                    // idlignetransaction is this detail.
                    comm.CommandText = "SELECT SUM(Qte) FROM (SELECT IFNULL(SUM(ll.qte_livree), 0) Qte" +
                        " FROM livraisons_localisation AS ll" +
                        " join localisationstock as ls on ls.id = ll.idlocalisation_stock" +
                        " join localisation as l on l.id = ls.idlocalisation and l.type = @typeTransfert" +
                        " WHERE ll.iddetail_transac = @idDtlTransac" +
                        " UNION ALL" +
                        " SELECT IFNULL(SUM(ll.qte_livree), 0) Qte" +
                        " FROM transfert_detail AS dtlTr" +
                        " JOIN transactions_priorite_originale AS p" +
                        " ON p.idtransfert_detail = dtlTr.idtransfert_detail AND p.idtransactions_detail <> @idDtlTransac" +
                        " JOIN livraisons_localisation AS ll ON ll.iddetail_transac = p.idtransactions_detail" +
                        " join localisationstock as ls on ls.id = ll.idlocalisation_stock" +
                        " join localisation as l on l.id = ls.idlocalisation and l.type = @typeTransfert" +
                        " WHERE dtlTr.idlignetransaction = @idDtlTransac) x";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    decimal livre = 0;
                    if (dr.Read() && !dr.IsDBNull(0)) livre = dr.GetDecimal(0);

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return livre;
                }
            }

            /// <summary>
            /// Fonction qui permet d'obtenir la quantité de livraison effectuée pour 
            /// un id ligne de la database de commande.
            /// </summary>
            /// <param name="idLigneCommande">Id de la ligneCommande voulue</param>
            /// <returns></returns>
            public decimal GetQuantiteLivreParCommande(int idLigneCommande, int idLigneTransaction = 0)
            {
                // The first branch counts deliveries on the given transaction detail. The second
                // adds deliveries on every other detail listed against this command line in
                // transactions_priorite_originale; e.g. 2 delivered directly and 3 through other
                // details give 5.
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    // idLigneTransaction defaults to 0. The first branch then matches only
                    // deliveries stored with iddetail_transac 0, and the exclusion in the second
                    // branch compares against 0.
                    comm.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    comm.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                    // The localisation type is the literal 2, so only deliveries from
                    // localisations of that type are counted.
                    comm.Parameters.Add("@typeComm", MySqlDbType.Int32).Value = 2;
                    // This query sums raw rows, not subtotals. The second branch is grouped by
                    // delivery, line and stock location, so a delivery reached through several
                    // priority rows is counted only once per location.
                    comm.CommandText = @"SELECT SUM(Qte) FROM (SELECT IFNULL(ll.qte_livree, 0) Qte
								FROM livraisons_localisation AS ll
								join localisationstock as ls on ls.id = ll.idlocalisation_stock
								join localisation as l on l.id = ls.idlocalisation and l.type = @typeComm
								WHERE ll.iddetail_transac = @idDtlTransac
								UNION ALL
								SELECT IFNULL(ll.qte_livree, 0) Qte
								FROM transactions_priorite_originale AS og
								JOIN livraisons_localisation AS ll ON ll.iddetail_transac = og.idtransactions_detail
								join localisationstock as ls on ls.id = ll.idlocalisation_stock
								join localisation as l on l.id = ls.idlocalisation and l.type = @typeComm
								WHERE og.idlignecommande = @idLigneComm and og.idtransactions_detail <> @idDtlTransac
								group by ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock
								) x";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    decimal livre = 0;
                    // Returns 0 when the outer sum is NULL or no row is read.
                    if (dr.Read() && !dr.IsDBNull(0)) livre = dr.GetDecimal(0);

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return livre;
                }
            }
        }
    }
}
