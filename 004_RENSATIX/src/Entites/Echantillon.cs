/*
 * Reads sample (échantillon) data from MySQL into entity objects: the detail lines of a sample,
 * the règlements applied to it, and its deposit payments. Each query method opens its own
 * Connexion, either with a flag or with a database and address, and sets one typed parameter and
 * the SQL text on the command it exposes. It then opens the connection, maps rows by column
 * position, closes the connection and clears the parameters before returning. Single-record
 * lookups return null when nothing matches, and list lookups return an empty list. Because most
 * queries use select *, the column order of each table is what the index-based reads depend on.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Echantillon
        {
            public Echantillon() { 

            }

            /// <summary>
            /// Returns every echantillons_detail row whose idechantillons equals the given id, in
            /// whatever order the server returns them, since there is no ORDER BY; an unknown id
            /// gives an empty list, not null.
            /// </summary>
            public List<Echantillons.Detail> GetLstProduitsParEchantillon(int idEchantillon)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idEchan", System.Data.DbType.Int32).Value = idEchantillon;
                    cmd.CommandText = @"select * from echantillons_detail where idechantillons = @idEchan;";

                    // The connection must be open before ExecuteReader. The using block disposes
                    // the Connexion even if a read throws before the Close below.
                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Echantillons.Detail> lstProdDtl = new List<Echantillons.Detail>();

                    while (reader.Read())
                    {
                        // Columns 0 and 1 go to the constructor and columns 2 to 5 to properties,
                        // a mapping tied to the table's column order through select *. Columns 3
                        // to 5 are read without IsDBNull, so every row is expected to have them
                        // set.
                        Echantillons.Detail prodDtl = new Echantillons.Detail(reader.GetInt32(0), reader.GetInt32(1));
                        prodDtl.Produit = reader.GetString(2);

                        prodDtl.Retour = reader.GetDateTime(3);
                        prodDtl.IdUsagerRetour = reader.GetInt32(4);
                        prodDtl.SuccursaleDeRetour = reader.GetInt32(5);

                        lstProdDtl.Add(prodDtl);
                    }
                    cmd.Connection.Close();
                    // Emptying the parameter collection means that if this command object were
                    // used again, a second Add of @idEchan would not sit beside the first.
                    cmd.Parameters.Clear();
                    return lstProdDtl;
                }
            }

            /// <summary>
            /// Looks up one detail line by its own key, idechantillons_detail, not by sample id,
            /// and returns null when no row has that key.
            /// </summary>
            public Echantillons.Detail GetDtlParId(int id)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", System.Data.DbType.Int32).Value = id;
                    cmd.CommandText = @"select * from echantillons_detail where idechantillons_detail = @id;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    Echantillons.Detail prodDtl = null;

                    // Only the first row is mapped, which suits a lookup on the row key.
                    if (reader.Read())
                    {
                        prodDtl = new Echantillons.Detail(reader.GetInt32(0), reader.GetInt32(1));
                        prodDtl.Produit = reader.GetString(2);

                        prodDtl.Retour = reader.GetDateTime(3);
                        prodDtl.IdUsagerRetour = reader.GetInt32(4);
                        prodDtl.SuccursaleDeRetour = reader.GetInt32(5);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return prodDtl;
                }
            }

            /// <summary>
            /// Va chercher tous les reglements appliqués  à un échantillon mais il va peut-être y avoir des doublons puisque un echantillon peut comprendre
            /// plusieurs paiements et sur chaque paiment il peut y avoir des règlements différents
            /// </summary>
            public List<Echantillons.Reglement> GetLstReglementParIdEchantillon(int idEchan, string database = null, string address = null)
            {
                // database and address default to null and are handed to Connexion unchanged, so
                // what a null selects is decided there.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idEchan", MySqlConnector.MySqlDbType.Int32).Value = idEchan;
                    // The inner joins walk sample to paiement to règlement to règlement detail, so
                    // a règlement with no detail row is left out. The group by folds the several
                    // detail rows of one règlement into one row, so montant is taken from one of
                    // them, not summed. For example, a règlement with details of 30.00 and 20.00
                    // comes back once, with montant 30.00 or 20.00.
                    cmd.CommandText = @"select r.*, dtl.montant from echantillons as e join echantillons_paiement as p on p.idechantillons = e.idechantillons " +
                                      "join echantillons_reglement as r on r.idechantillons_paiement = p.idechantillons_paiement " +
                                      "join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = r.idechantillons_reglement " +
                                      "where e.idechantillons = @idEchan group by r.idechantillons_reglement;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Echantillons.Reglement> lstRegl = new List<Echantillons.Reglement>();

                    while (reader.Read())
                    {
                        // r.* fills indexes 0 to 9 and montant lands at index 10, which holds only
                        // while echantillons_reglement has ten columns, as GetReglementParId reads
                        // them. Columns 5 and 6 are small ints turned into bool: 0 gives false and
                        // any other value gives true.
                        Echantillons.Reglement reglement = new Echantillons.Reglement(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetDateTime(4),
                               Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7), null, null, reader.GetDecimal(10));

                        // The terminal id and reference are nullable, so the constructor gets null
                        // for both and they are assigned only when the column has a value.
                        if (!reader.IsDBNull(8))
                            reglement.IdTerminalPaiement = reader.GetInt32(8);

                        if (!reader.IsDBNull(9))
                            reglement.RefIdTerminalPaiement = reader.GetString(9);

                        lstRegl.Add(reglement);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstRegl;
                }
            }

            /// <summary>
            /// Fetches one règlement by its key without joining the detail table. The constructor
            /// call therefore has no montant argument. Returns null when the key is absent.
            /// </summary>
            public Echantillons.Reglement GetReglementParId(int idReglement)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idReglement", MySqlConnector.MySqlDbType.Int32).Value = idReglement;
                    cmd.CommandText = @"select * from echantillons_reglement where idechantillons_reglement = @idReglement;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    Echantillons.Reglement reglement = null;

                    if (reader.Read())
                    {
                        reglement = new Echantillons.Reglement(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetDateTime(4),
                            Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7), null, null);

                       if (!reader.IsDBNull(8))
                            reglement.IdTerminalPaiement = reader.GetInt32(8);

                        if (!reader.IsDBNull(9))
                            reglement.RefIdTerminalPaiement = reader.GetString(9);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return reglement;
                }
            }

            /// <summary>
            /// Maps only the first echantillons_paiement row for the sample, and the query has no
            /// ORDER BY. When a sample has several payments, which one comes back is not fixed.
            /// Returns null when there is none.
            /// </summary>
            public Echantillons.Paiement GetDepotParIdEchan(int idEchan)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idechan", MySqlConnector.MySqlDbType.Int32).Value = idEchan;
                    cmd.CommandText = @"select * from echantillons_paiement where idechantillons = @idechan;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    Echantillons.Paiement paiement = null;

                    if (reader.Read())
                    {
                        // Columns 6, 11 and 12 are small ints where nonzero means true. Column 7
                        // is read with GetString without a null check. Columns 13 and 14 are
                        // nullable and are filled just below.
                        paiement = new Echantillons.Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetInt32(3), reader.GetDecimal(4),
                            reader.GetInt32(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetString(7), reader.GetInt32(8), reader.GetInt32(9), reader.GetInt32(10),
                            Convert.ToBoolean(reader.GetInt16(11)), Convert.ToBoolean(reader.GetInt16(12)), null, null);

                        if (!reader.IsDBNull(13))
                            paiement.IdTerminalPaiement = reader.GetInt32(13);

                        if (!reader.IsDBNull(14))
                            paiement.RefIdTerminalPaiement = reader.GetString(14);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return paiement;
                }
            }

            /// <summary>
            /// Uses the same column mapping as GetDepotParIdEchan but is keyed on
            /// idechantillons_paiement; a change to the table's column order must be made in both.
            /// </summary>
            public Echantillons.Paiement GetDepotParId(int id)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                    cmd.CommandText = @"select * from echantillons_paiement where idechantillons_paiement = @id;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    Echantillons.Paiement paiement = null;

                    if (reader.Read())
                    {
                        paiement = new Echantillons.Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetInt32(3), reader.GetDecimal(4),
                            reader.GetInt32(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetString(7), reader.GetInt32(8), reader.GetInt32(9), reader.GetInt32(10),
                            Convert.ToBoolean(reader.GetInt16(11)), Convert.ToBoolean(reader.GetInt16(12)), null, null);

                        if (!reader.IsDBNull(13))
                            paiement.IdTerminalPaiement = reader.GetInt32(13);

                        if (!reader.IsDBNull(14))
                            paiement.RefIdTerminalPaiement = reader.GetString(14);
                    }
                    
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return paiement;
                }
            }
        }
    }
}
