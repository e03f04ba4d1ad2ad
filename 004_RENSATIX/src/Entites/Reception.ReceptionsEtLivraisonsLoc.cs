/*
 * Reads receptions, their stock-location lines and delivered quantities from MySQL, using a
 * MySqlCommand that the caller creates and passes to every method. Each method adds its named
 * parameters, sets CommandText, runs a reader, maps the rows by column position, disposes the
 * reader and clears the parameters, so calls on the same command must run one after another. Most
 * delivery queries join two sources with UNION ALL: the delivery rows of the given detail, then
 * those of its sibling details, reached through transactions_priorite_originale and excluded by
 * "<> @idDtlTransac" when they are the detail itself. The quantity methods add both parts up and
 * return 0 when nothing matches.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region Réception

        public partial class Reception
        {
            /// <summary>
            /// Returns null when no reception_loc row has this id. Otherwise the columns are read
            /// by position: three ids, then Quantite at 3 and Transfere at 4, so adding or
            /// reordering table columns shifts what select * returns here.
            /// </summary>
            public ReceptionLoc GetReceptionLocParIdReceptionLoc(MySqlCommand commande, int idReceptionLoc)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idReceptionLoc;
                commande.CommandText = "select * from reception_loc where idreception_loc = @id;";

                // The reader is disposed before returning because the connection can hold only one
                // open reader. The command can run the next query only after that.
                MySqlDataReader reader = commande.ExecuteReader();
                ReceptionLoc receptionLoc = null;
                if (reader.Read())
                {
                    receptionLoc = new ReceptionLoc(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
                    receptionLoc.Quantite  = reader.GetDecimal(3);
                    // Transfere is stored as a small integer: 0 gives false and any other value
                    // gives true.
                    receptionLoc.Transfere = Convert.ToBoolean(reader.GetInt16(4));
                }
                reader.Dispose();
                // Clearing the parameters lets the next method that reuses this command add "@id"
                // or its own names on an empty collection.
                commande.Parameters.Clear();

                return receptionLoc;
            }

            /// <summary>
            /// Same read-first-row pattern as above, on the reception table. It returns null when
            /// the id is unknown.
            /// </summary>
            public RENSATIX.Entites.Reception GetReceptionParId(MySqlCommand commande, int idReception)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idReception;
                commande.CommandText = "select * from reception where idreception = @id;";

                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Reception reception = null;
                if (reader.Read())
                {
                    // The constructor takes columns 0, 1, 2, 4 and the type at 8, cast from a
                    // small integer to TypeReception. Date (3), Cout (5), LotTeinture (6) and
                    // FraisTransport (7) are set afterwards. Every method in this region that
                    // builds a Reception relies on this same column order.
                    reception = new RENSATIX.Entites.Reception(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(4), (RENSATIX.Entites.Reception.TypeReception)reader.GetInt16(8));
                    reception.Date = reader.GetDateTime(3);
                    reception.Cout = reader.GetDouble(5);
                    reception.LotTeinture = reader.GetString(6);
                    reception.FraisTransport = reader.GetDouble(7);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return reception;
            }

            /// <summary>
            /// Looks a reception up by its number string and maps it the same way as
            /// GetReceptionParId. If several rows share the number, only the first one the server
            /// returns is kept.
            /// </summary>
            public RENSATIX.Entites.Reception GetReceptionParNumero(MySqlCommand commande, string num)
            {
                commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
                commande.CommandText = "select * from reception where numero = @num;";

                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Reception reception = null;
                if (reader.Read())
                {
                    reception = new RENSATIX.Entites.Reception(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(4), (RENSATIX.Entites.Reception.TypeReception)reader.GetInt16(8));
                    reception.Date = reader.GetDateTime(3);
                    reception.Cout = reader.GetDouble(5);
                    reception.LotTeinture = reader.GetString(6);
                    reception.FraisTransport = reader.GetDouble(7);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return reception;
            }

            /// <summary>
            /// Finds a reception by line id and reception type, so the same line can have one
            /// reception per type. Only the first matching row is read, and the result is null when
            /// there is none.
            /// </summary>
            public RENSATIX.Entites.Reception GetReceptionParIdLigne(MySqlCommand commande, int idLigne, RENSATIX.Entites.Reception.TypeReception type)
            {
                commande.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idLigne;
                // The enum is passed as its integer value so it compares with the numeric type
                // column.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.CommandText = "select * from reception where idligne = @idligne and type = @type;";

                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Reception reception = null;
                if (reader.Read())
                {
                    reception = new RENSATIX.Entites.Reception(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(4), (RENSATIX.Entites.Reception.TypeReception)reader.GetInt16(8));
                    reception.Date = reader.GetDateTime(3);
                    reception.Cout = reader.GetDouble(5);
                    reception.LotTeinture = reader.GetString(6);
                    reception.FraisTransport = reader.GetDouble(7);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return reception;
            }

            /// <summary>
            /// Narrows GetReceptionParIdLigne to one calendar day.
            /// </summary>
            public RENSATIX.Entites.Reception GetReceptionParIdLigneEtDate(MySqlCommand commande, int idLigne, DateTime dateReception, RENSATIX.Entites.Reception.TypeReception type)
            {
                commande.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idLigne;
                // ".Date" drops the time part, so 14:30 and 08:00 on the same day give the same
                // parameter and match the date column.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateReception.Date;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.CommandText = "select * from reception where idligne = @idligne and date = @date and type = @type;";

                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Reception reception = null;
                if (reader.Read())
                {
                    reception = new RENSATIX.Entites.Reception(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(4), (RENSATIX.Entites.Reception.TypeReception)reader.GetInt16(8));
                    reception.Date = reader.GetDateTime(3);
                    reception.Cout = reader.GetDouble(5);
                    reception.LotTeinture = reader.GetString(6);
                    reception.FraisTransport = reader.GetDouble(7);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return reception;
            }

            /// <summary>
            /// Builds the list of receptions for a line and type, with Quantite filled from their
            /// location lines. The result is an empty list, never null, when nothing matches.
            /// </summary>
            public List<RENSATIX.Entites.Reception> GetLstReceptionPourImpression(MySqlCommand commande, int idLigne, RENSATIX.Entites.Reception.TypeReception type)
            {
                commande.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idLigne; 
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                // The inner join drops receptions that have no reception_loc row. Grouping by
                // r.date gives one row per distinct date, and its sum covers every location line
                // of that date; for example, one reception with lines of 10, 5 and 3 yields
                // Quantite 18.
                commande.CommandText = "select r.*, sum(rloc.quantite) from reception as r join reception_loc as rloc on rloc.idreception = r.idreception where r.idligne = @idligne and r.type = @type group by r.date;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Reception> receptions = new List<RENSATIX.Entites.Reception>();
                while (reader.Read())
                {
                    RENSATIX.Entites.Reception reception = new RENSATIX.Entites.Reception(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(4), (RENSATIX.Entites.Reception.TypeReception)reader.GetInt16(8));
                    reception.Date = reader.GetDateTime(3);
                    reception.Cout = reader.GetDouble(5);
                    reception.LotTeinture = reader.GetString(6);
                    reception.FraisTransport = reader.GetDouble(7);
                    // Column 9 is the sum that follows the nine reception columns of r.*.
                    reception.Quantite = reader.GetDecimal(9);
                    receptions.Add(reception);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return receptions;
            }

            /// <summary>
            /// Walks from a stock id to the order details that use it, then to the receptions on
            /// those order lines, then to their location lines. It returns the one with the highest
            /// idreception_loc, or null. The reception type is not filtered here.
            /// </summary>
            public ReceptionLoc GetDerniereReceptionLocParIdStck(MySqlCommand commande, int idStck)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.CommandText = "select dtl.* from detail_commande as c join reception as r on r.idligne = c.idlignecommande join reception_loc as dtl on dtl.idreception = r.idreception where c.idstock = @idStck order by dtl.idreception_loc desc limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                ReceptionLoc receptionLoc = null;
                if (reader.Read())
                {
                    receptionLoc = new ReceptionLoc(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
                    receptionLoc.Quantite = reader.GetDecimal(3);
                    receptionLoc.Transfere = Convert.ToBoolean(reader.GetInt16(4));
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return receptionLoc;
            }
            
            #endregion

            #region Quantite livree

            /// <summary>
            /// Total delivered for one transaction detail plus the sibling details of the same
            /// order.
            /// </summary>
            public decimal GetQuantiteLivreParIdDtlTransacEnCommande(MySqlCommand commande, int idDtlTransac)
            {
                // Somme des quantités livrées pour le détail de commande en cours et ceux des autres bons de commandes
                commande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                // Each inner SELECT returns exactly one row, already turned to 0 by ifnull, and
                // the outer sum adds the two. The second part starts from detail_commande rows
                // whose sequence_bv equals the detail id, takes every priority row on the same
                // order line except the detail itself, then their deliveries. Example: 4 delivered
                // on the detail and 6 on its siblings gives 10.
                commande.CommandText = "select sum(Qte) from " +
                                       "(" +
                                           // Quantité livrée dans le bon de commande en cours
                                           "select ifnull(sum(ll.qte_livree), 0) Qte from livraisons_localisation as ll where ll.iddetail_transac = @idDtlTransac" +
                                           " union all " +
                                           // Quantité livrée dans les autres commandes
                                           "select ifnull(sum(ll.qte_livree), 0) Qte from detail_commande as dtlComm " +
                                               "join transactions_priorite_originale as p on p.idlignecommande = dtlComm.idlignecommande and p.idtransactions_detail<> @idDtlTransac " + // <> idDtlTransac pour ne pas prendre en double
                                               "join livraisons_localisation as ll on ll.iddetail_transac = p.idtransactions_detail " +
                                               "where dtlComm.sequence_bv = @idDtlTransac" +
                                        ") x";

                MySqlDataReader reader = commande.ExecuteReader();
                decimal qte = 0;
                // The IsDBNull test keeps qte at 0 if the outer sum comes back NULL, rather than
                // letting GetDecimal throw.
                if (reader.Read() && !reader.IsDBNull(0)) qte = reader.GetDecimal(0);
                
                reader.Dispose();
                commande.Parameters.Clear();

                return qte;
            }

            /// <summary>
            /// Transfer counterpart of GetQuantiteLivreParIdDtlTransacEnCommande. Siblings are
            /// found through transfert_detail.idlignetransaction instead of sequence_bv, and only
            /// deliveries whose location has the transfer type are counted.
            /// </summary>
            public decimal GetQuantiteLivreParIdDtlTransacEnTransfert(MySqlCommand commande, int idDtlTransac)
            {
                // Somme des quantités livrées pour le détail en cours et ceux des autres lignes de transfert
                commande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                // The parameter holds the numeric value of the enum member, and both parts of the
                // query compare it with localisation.type.
                commande.Parameters.Add("@typeTransfert", MySqlDbType.Int32).Value = Convert.ToInt16(Entites.Localisation.Type.enTransfert);
                // The joins through localisationstock to localisation exist only to apply the type
                // filter. A delivery at a location of another type counts in neither part.
                commande.CommandText = "SELECT SUM(Qte) FROM " +
                                       "(" +
                                           // Quantité livrée dans la ligne en cours
                                           "SELECT IFNULL(SUM(ll.qte_livree), 0) Qte " +
                                               "FROM livraisons_localisation AS ll " +
                                               "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                               "join localisation as l on l.id = ls.idlocalisation and l.type = @typeTransfert " +
                                               "WHERE ll.iddetail_transac = @idDtlTransac" +
                                           " UNION ALL " +
                                           // Quantité livrée dans les autres lignes de transfert
                                           "SELECT IFNULL(SUM(ll.qte_livree), 0) Qte FROM transfert_detail AS dtlTr " +
                                               "JOIN transactions_priorite_originale AS p ON p.idtransfert_detail = dtlTr.idtransfert_detail AND p.idtransactions_detail <> @idDtlTransac " + // <> idDtlTransac pour ne pas prendre en double
                                               "JOIN livraisons_localisation AS ll ON ll.iddetail_transac = p.idtransactions_detail " +
                                               "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                               "join localisation as l on l.id = ls.idlocalisation and l.type = @typeTransfert " +
                                               "WHERE dtlTr.idlignetransaction = @idDtlTransac" +
                                        ") x";

                MySqlDataReader reader = commande.ExecuteReader();
                decimal qte = 0;
                if (reader.Read() && !reader.IsDBNull(0)) qte = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return qte;
            }

            public decimal GetQuantiteLivreParCommande(MySqlCommand commande, int idLigneCommande, int idLigneTransaction = 0)
            {
                commande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@typeComm", MySqlDbType.Int32).Value = 2;
                // The first part uses "iddetail_transac > 0" so the default idLigneTransaction of
                // 0 matches no row there. Sub-lines of the order line are then reached only
                // through transactions_priorite_originale. The second part adds up individual
                // delivery rows rather than one sum per sub-line. Its GROUP BY on (delivery,
                // detail, location) collapses duplicate rows that several priority rows for the same
                // sub-line would otherwise produce.
                commande.CommandText = "SELECT SUM(Qte) FROM " +
                                       "(" +
                                           // Qté livrée sur la première sous-ligne de commande
                                           "SELECT IFNULL(ll.qte_livree, 0) Qte FROM livraisons_localisation AS ll " +
                                               "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                               "join localisation as l on l.id = ls.idlocalisation and l.type = @typeComm " +
                                               "WHERE ll.iddetail_transac > 0 and ll.iddetail_transac = @idDtlTransac" +
                                           " UNION ALL " +
                                           // Qté livrées sur les autres sous-lignes du bon de commande
                                           "SELECT IFNULL(ll.qte_livree, 0) Qte FROM transactions_priorite_originale AS og " +
                                               "JOIN livraisons_localisation AS ll ON ll.iddetail_transac = og.idtransactions_detail " +
                                               "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                               "join localisation as l on l.id = ls.idlocalisation and l.type = @typeComm " +
                                               "WHERE og.idlignecommande = @idLigneComm and og.idtransactions_detail <> @idDtlTransac " +
                                               "group by ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock" +
                                        ") x";

                MySqlDataReader reader = commande.ExecuteReader();
                decimal qte = 0;
                if (reader.Read() && !reader.IsDBNull(0)) qte = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return qte;
            }

            public decimal GetQuantiteLivreParTransfert(MySqlCommand commande, int idDetailTransfert, int idDtlTransac = 0)
            {
                commande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                commande.Parameters.Add("@idLigneTr", MySqlDbType.Int32).Value = idDetailTransfert;
                commande.Parameters.Add("@typeTransfert", MySqlDbType.Int32).Value = 5;
                // Unlike the order version, the first part has no "> 0" test. With the default
                // idDtlTransac of 0, it counts any delivery row stored with iddetail_transac 0 at
                // a location of that type. The GROUP BY belongs to the second SELECT only, as in
                // the order version.
                commande.CommandText = "SELECT SUM(Qte) FROM " +
                                       "(" +
                                           // Qté livrée sur la première sous-ligne de transfert
                                           "SELECT IFNULL(ll.qte_livree, 0) Qte FROM livraisons_localisation AS ll " +
                                               "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                               "join localisation as l on l.id = ls.idlocalisation and l.type = @typeTransfert " +
                                               "WHERE ll.iddetail_transac = @idDtlTransac" +
                                           " UNION ALL " +
                                           // Qté livrées sur les autres sous-lignes du transfert
                                           "SELECT IFNULL(ll.qte_livree, 0) Qte FROM transactions_priorite_originale AS og " +
                                               "JOIN livraisons_localisation AS ll ON ll.iddetail_transac = og.idtransactions_detail " +
                                               "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                               "join localisation as l on l.id = ls.idlocalisation and l.type = @typeTransfert " +
                                               "WHERE og.idtransfert_detail = @idLigneTr and og.idtransactions_detail <> @idDtlTransac " +
                                               "group by ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock" +
                                        ") x";

                MySqlDataReader reader = commande.ExecuteReader();
                decimal qte = 0;
                if (reader.Read() && !reader.IsDBNull(0)) qte = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return qte;
            }

            /// <summary>
            /// Same result shape as GetQuantiteLivreParIdDtlTransacEnCommande, with siblings also
            /// found through sequence_bv. Both parts, however, keep only deliveries at locations
            /// whose type column is 2.
            /// </summary>
            public decimal GetQuantiteLivreDansLocalisationEnCommandeParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // Each part is one summed row, so the outer sum always adds exactly two values,
                // each 0 when that part found nothing.
                commande.CommandText = "select sum(Qte) from " +
                                       "(" +
                                           // Quantité livrée sur la ligne en cours
                                           "select ifnull(sum(ll.qte_livree), 0) Qte from livraisons_localisation as ll " +
                                               "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                               "join localisation as l on l.id = ls.idlocalisation and l.type = 2 " +
                                               "where ll.iddetail_transac = @idDtlTransac" +
                                           " union all " +
                                           // Quantité livrée sur les autres sous-lignes de la commande
                                           "select ifnull(sum(ll.qte_livree), 0) Qte from detail_commande as dtlComm " +
                                               "join transactions_priorite_originale as p on p.idlignecommande = dtlComm.idlignecommande and p.idtransactions_detail<> @idDtlTransac " + // <> idDtlTransac pour ne pas prendre en double
                                               "join livraisons_localisation as ll on ll.iddetail_transac = p.idtransactions_detail " +
                                               "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                               "join localisation as l on l.id = ls.idlocalisation and l.type = 2 " +
                                               "where dtlComm.sequence_bv = @idDtlTransac" +
                                        ") x";

                MySqlDataReader reader = commande.ExecuteReader();
                decimal qte = 0;
                if (reader.Read() && !reader.IsDBNull(0)) qte = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return qte;
            }
            #endregion

            #region Livraisons localisation

            /// <summary>
            /// Lists, for display, the delivery number, shelf name and quantity for the detail and
            /// its order siblings. No location type is filtered, and the list is in the order the
            /// server returns.
            /// </summary>
            public List<LivraisonsLocalisation> GetLstLivLocPourAffichageParDtlTransac(MySqlCommand commande, int idDtlTransac)
            {
                commande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                // There is no GROUP BY, so each joined row gives one list entry. A sibling
                // delivery reached through several priority rows therefore appears once per such
                // row.
                commande.CommandText = "select l.numero, loc.nometagere, ll.qte_livree from livraisons_localisation as ll " +
                                                                                            "join livraisons as l on l.idlivraisons = ll.idlivraison " +
                                                                                            "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                                                                            "join localisation as loc on loc.id = ls.idlocalisation " +
                                       "where ll.iddetail_transac = @idDtlTransac" +
                                       " union all " +
                                       "select l.numero, loc.nometagere, ll.qte_livree from detail_commande as dtlComm " +
                                            "join transactions_priorite_originale as p on p.idlignecommande = dtlComm.idlignecommande and p.idtransactions_detail<> @idDtlTransac " +
                                            "join livraisons_localisation as ll on ll.iddetail_transac = p.idtransactions_detail " +
                                            "join livraisons as l on l.idlivraisons = ll.idlivraison " +
                                            "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                            "join localisation as loc on loc.id = ls.idlocalisation " +
                                       "where dtlComm.sequence_bv = @idDtlTransac;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<LivraisonsLocalisation> lvLocs = new List<LivraisonsLocalisation>();
                while (reader.Read())
                {
                    // The ids are not selected, so the entity is built with zeros and only the
                    // three display fields are filled.
                    LivraisonsLocalisation lvLoc = new LivraisonsLocalisation(0,0,0);
                    lvLoc.NumeroLivraison = reader.GetString(0);
                    lvLoc.Localisation = reader.GetString(1);
                    lvLoc.QteLivree = reader.GetDecimal(2);
                    lvLocs.Add(lvLoc);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lvLocs;
            }

            /// <summary>
            /// Returns full delivery-location rows for one detail and its order siblings, limited
            /// to one stock location.
            /// </summary>
            public List<LivraisonsLocalisation> GetLstLivLocParIdDtlTransacEtIdLocStock(MySqlCommand commande, int idDtlTransac, int idLocStock)
            {
                commande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                commande.Parameters.Add("@idLocStock", MySqlDbType.Int32).Value = idLocStock;
                // The GROUP BY applies only to the second SELECT of the UNION. It keeps one row
                // per (delivery, detail, stock location) when a sibling is reached through several
                // priority rows. The first part needs no grouping, since it reads the table
                // directly.
                commande.CommandText = "select * from livraisons_localisation where iddetail_transac = @idDtlTransac and idlocalisation_stock = @idLocStock"+
                                       " union all " +
                                       "select ll.* from detail_commande as dtlComm " +
                                            "join transactions_priorite_originale as p on p.idlignecommande = dtlComm.idlignecommande and p.idtransactions_detail<> @idDtlTransac " + // <> au cas inexistant où le détail que l'on cherche est présent ici
                                            "join livraisons_localisation as ll on ll.iddetail_transac = p.idtransactions_detail and ll.idlocalisation_stock = @idLocStock " +
                                       "where dtlComm.sequence_bv = @idDtlTransac " +
                                       "group by ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<LivraisonsLocalisation> lvLocs = new List<LivraisonsLocalisation>();
                while (reader.Read())
                {
                    // Both parts return the columns of livraisons_localisation in table order:
                    // three ids, then quantity (3), cut detail (4), pieces (5) and Avant (6). The
                    // methods below read them the same way.
                    LivraisonsLocalisation lvLoc = new LivraisonsLocalisation(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
                    lvLoc.QteLivree = reader.GetDecimal(3);
                    lvLoc.DetailCoupe = reader.GetString(4);
                    lvLoc.Pieces = reader.GetString(5);
                    lvLoc.Avant = reader.GetDecimal(6);
                    lvLocs.Add(lvLoc);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lvLocs;
            }

            /// <summary>
            /// Takes the transfer detail line from idlignetransaction, where the order version
            /// above uses sequence_bv.
            /// </summary>
            public List<LivraisonsLocalisation> GetLstLivLocParIdDtlTransacEtIdLocStockTransfert(MySqlCommand commande, int idDtlTransac, int idLocStock)
            {
                commande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                commande.Parameters.Add("@idLocStock", MySqlDbType.Int32).Value = idLocStock;
                // Transfer version of the previous query with the same column order. The GROUP BY
                // keeps a sibling's delivery reached through several priority rows only once.
                commande.CommandText = "SELECT * FROM livraisons_localisation WHERE iddetail_transac = @idDtlTransac AND idlocalisation_stock = @idLocStock" +
                                       " UNION ALL " +
                                       "SELECT ll.* FROM transfert_detail AS dtlTr " +
                                            "JOIN transactions_priorite_originale AS p ON p.idtransfert_detail = dtlTr.idtransfert_detail AND p.idtransactions_detail <> @idDtlTransac " + // <> au cas inexistant où le détail que l'on cherche est présent ici
                                            "JOIN livraisons_localisation AS ll ON ll.iddetail_transac = p.idtransactions_detail AND ll.idlocalisation_stock = @idLocStock " +
                                       "WHERE dtlTr.idlignetransaction = @idDtlTransac " +
                                       "GROUP BY ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<LivraisonsLocalisation> lvLocs = new List<LivraisonsLocalisation>();
                while (reader.Read())
                {
                    // Same column mapping as GetLstLivLocParIdDtlTransacEtIdLocStock, because both
                    // SELECT parts read livraisons_localisation columns.
                    LivraisonsLocalisation lvLoc = new LivraisonsLocalisation(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
                    lvLoc.QteLivree = reader.GetDecimal(3);
                    lvLoc.DetailCoupe = reader.GetString(4);
                    lvLoc.Pieces = reader.GetString(5);
                    lvLoc.Avant = reader.GetDecimal(6);
                    lvLocs.Add(lvLoc);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lvLocs;
            }
            
            /// <summary>
            /// Gives every delivery at one stock location for all details linked to the order line
            /// in transactions_priorite_originale. There is no separate part for a current detail
            /// and no location type filter.
            /// </summary>
            public List<LivraisonsLocalisation> GetLstLivLocParIdLigneCommande(MySqlCommand commande, int idLigneCommande, int idLocStock)
            {
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;
                // Grouping by delivery and detail collapses the duplicate rows that several
                // priority rows for the same detail produce. The stock location is already fixed
                // by the join.
                commande.CommandText = "select ll.* from transactions_priorite_originale as og " +
                                            "join livraisons_localisation as ll on ll.iddetail_transac = og.idtransactions_detail and ll.idlocalisation_stock = @idLocStck" +
                                            " where og.idlignecommande = @idLigneComm " +
                                       "group by ll.idlivraison, ll.iddetail_transac;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<LivraisonsLocalisation> lvLocs = new List<LivraisonsLocalisation>();
                while (reader.Read())
                {
                    LivraisonsLocalisation lvLoc = new LivraisonsLocalisation(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
                    lvLoc.QteLivree = reader.GetDecimal(3);
                    lvLoc.DetailCoupe = reader.GetString(4);
                    lvLoc.Pieces = reader.GetString(5);
                    lvLoc.Avant = reader.GetDecimal(6);
                    lvLocs.Add(lvLoc);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lvLocs;
            }

            /// <summary>
            /// The first part lists the deliveries at the stock location for details linked to the
            /// transfer line. The second part adds, for that same stock location, every delivery
            /// whose detail has no priority row at all, whatever transfer it belongs to.
            /// </summary>
            public List<LivraisonsLocalisation> GetLstLivLocParIdTransfertDtl(MySqlCommand commande, int idLigneTransfertDtl, int idLocStock)
            {
                commande.Parameters.Add("@idLigneTr", MySqlDbType.Int32).Value = idLigneTransfertDtl;
                commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;
                // The left join with "is null" keeps only deliveries that have no matching
                // transactions_priorite_originale row. The final GROUP BY belongs to that second
                // SELECT only, so first-part rows are not deduplicated.
                commande.CommandText = "select ll.* from transactions_priorite_originale as og " +
                                            "join livraisons_localisation as ll on ll.iddetail_transac = og.idtransactions_detail and ll.idlocalisation_stock = @idLocStck" +
                                            " where og.idtransfert_detail = @idLigneTr" +
                                       " union all" +
                                       " select ll.* from livraisons_localisation as ll left join transactions_priorite_originale as og on ll.iddetail_transac = og.idtransactions_detail" +
                                       " where og.idtransactions_detail is null and ll.idlocalisation_stock = @idLocStck" +
                                       " group by ll.idlivraison, ll.iddetail_transac;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<LivraisonsLocalisation> lvLocs = new List<LivraisonsLocalisation>();
                while (reader.Read())
                {
                    // Rows from both parts come from ll.*, so the same column positions apply to
                    // each.
                    LivraisonsLocalisation lvLoc = new LivraisonsLocalisation(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
                    lvLoc.QteLivree = reader.GetDecimal(3);
                    lvLoc.DetailCoupe = reader.GetString(4);
                    lvLoc.Pieces = reader.GetString(5);
                    lvLoc.Avant = reader.GetDecimal(6);
                    lvLocs.Add(lvLoc);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lvLocs;
            }


            #endregion
        }
    }
}
