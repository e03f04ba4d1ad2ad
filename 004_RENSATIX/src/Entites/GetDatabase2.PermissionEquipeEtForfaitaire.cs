/*
 * Reads and deletes rows for user permissions, sales teams, flat-rate ("forfaitaire") invoice
 * details and product sets in MySQL, using a MySqlCommand the caller supplies. Each method adds
 * its parameters, sets CommandText, runs the command, maps the result columns by position into
 * entity objects, disposes the reader and clears the parameters. The caller owns the command's
 * connection and any transaction, and the same command can be passed from one call to the next.
 * With SELECT *, the mappings depend on each table's physical column order, so a column added or
 * moved in a table shifts every ordinal after it.
 */
using Dapper;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Ensemble_produits;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Permission
        {
            /// <summary>
            /// Loads the permission row of one user and builds an Entites.Permission from 144
            /// columns read by position. When no row matches, it returns a default-constructed
            /// Permission instead of null, so callers always get an object.
            /// </summary>
            public Entites.Permission GetPermissionPourUsager(MySqlCommand commande, int idUsager)
            {
                commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
                commande.CommandText = "SELECT * FROM permission WHERE IdUsager=@idUsager";

                MySqlDataReader reader = commande.ExecuteReader();
                Entites.Permission perm = null;

                // Only the first row is read if several match. Ordinals 0, 1 and 109 are Int32; 21
                // is an Int16 cast to VendreProduitSousMarge; 88 is a float; all the others are
                // booleans. A NULL in any of these columns makes the typed getter throw.
                if (reader.Read())
                    perm = new Entites.Permission(reader.GetInt32(0), reader.GetInt32(1),
                        reader.GetBoolean(2), reader.GetBoolean(3), reader.GetBoolean(4), reader.GetBoolean(5), reader.GetBoolean(6), reader.GetBoolean(7), reader.GetBoolean(8), reader.GetBoolean(9), reader.GetBoolean(10), reader.GetBoolean(11), reader.GetBoolean(12), reader.GetBoolean(13), reader.GetBoolean(14), reader.GetBoolean(15), reader.GetBoolean(16), reader.GetBoolean(17), reader.GetBoolean(18), reader.GetBoolean(19), reader.GetBoolean(20), (Entites.Permission.VendreProduitSousMarge)reader.GetInt16(21), reader.GetBoolean(22), reader.GetBoolean(23), reader.GetBoolean(24), reader.GetBoolean(25), reader.GetBoolean(26), reader.GetBoolean(27), reader.GetBoolean(28), reader.GetBoolean(29), reader.GetBoolean(30), reader.GetBoolean(31), reader.GetBoolean(32), reader.GetBoolean(33), reader.GetBoolean(34), reader.GetBoolean(35), reader.GetBoolean(36), reader.GetBoolean(37), reader.GetBoolean(38), reader.GetBoolean(39), reader.GetBoolean(40), reader.GetBoolean(41), reader.GetBoolean(42), reader.GetBoolean(43), reader.GetBoolean(44), reader.GetBoolean(45), reader.GetBoolean(46), reader.GetBoolean(47), reader.GetBoolean(48), reader.GetBoolean(49), reader.GetBoolean(50), reader.GetBoolean(51), reader.GetBoolean(52), reader.GetBoolean(53), reader.GetBoolean(54), reader.GetBoolean(55), reader.GetBoolean(56), reader.GetBoolean(57), reader.GetBoolean(58), reader.GetBoolean(59), reader.GetBoolean(60), reader.GetBoolean(61), reader.GetBoolean(62), reader.GetBoolean(63), reader.GetBoolean(64), reader.GetBoolean(65), reader.GetBoolean(66), reader.GetBoolean(67), reader.GetBoolean(68), reader.GetBoolean(69), reader.GetBoolean(70), reader.GetBoolean(71), reader.GetBoolean(72), reader.GetBoolean(73), reader.GetBoolean(74), reader.GetBoolean(75), reader.GetBoolean(76), reader.GetBoolean(77), reader.GetBoolean(78), reader.GetBoolean(79), reader.GetBoolean(80), reader.GetBoolean(81), reader.GetBoolean(82), reader.GetBoolean(83), reader.GetBoolean(84), reader.GetBoolean(85), reader.GetBoolean(86), reader.GetBoolean(87), reader.GetFloat(88), reader.GetBoolean(89), reader.GetBoolean(90), reader.GetBoolean(91), reader.GetBoolean(92), reader.GetBoolean(93), reader.GetBoolean(94), reader.GetBoolean(95), reader.GetBoolean(96), reader.GetBoolean(97), reader.GetBoolean(98), reader.GetBoolean(99), reader.GetBoolean(100), reader.GetBoolean(101), reader.GetBoolean(102), reader.GetBoolean(103), reader.GetBoolean(104), reader.GetBoolean(105), reader.GetBoolean(106), reader.GetBoolean(107), reader.GetBoolean(108), reader.GetInt32(109), reader.GetBoolean(110), reader.GetBoolean(111), reader.GetBoolean(112), reader.GetBoolean(113), reader.GetBoolean(114), reader.GetBoolean(115), reader.GetBoolean(116), reader.GetBoolean(117), reader.GetBoolean(118), reader.GetBoolean(119), reader.GetBoolean(120), reader.GetBoolean(121), reader.GetBoolean(122), reader.GetBoolean(123), reader.GetBoolean(124), reader.GetBoolean(125), reader.GetBoolean(126), reader.GetBoolean(127), reader.GetBoolean(128), reader.GetBoolean(129), reader.GetBoolean(130), reader.GetBoolean(131), reader.GetBoolean(132), reader.GetBoolean(133), reader.GetBoolean(134), reader.GetBoolean(135), reader.GetBoolean(136), reader.GetBoolean(137), reader.GetBoolean(138), reader.GetBoolean(139), reader.GetBoolean(140), reader.GetBoolean(141), reader.GetBoolean(142), reader.GetBoolean(143));

                // The reader is closed before the parameters are cleared, so the connection is
                // free for the next command and the next call starts with an empty parameter
                // collection.
                reader.Dispose();
                commande.Parameters.Clear();

                if (perm == null)
                    return new Entites.Permission();

                return perm;
            }
        }

        public class Equipe
        {
            public Equipe()
            {

            }

            /// <summary>
            /// Returns every equipes row whose id column equals idEquipe, each mapped as two Int32
            /// values and one double from ordinals 0 to 2. The list is empty, not null, when
            /// nothing matches.
            /// </summary>
            public List<Entites.Equipe> GetLstMembres(MySqlCommand commande, int idEquipe)
            {
                commande.Parameters.Add("@idEquipe", MySqlDbType.Int32).Value = idEquipe;
                commande.CommandText = "SELECT * FROM equipes WHERE id=@idEquipe";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Equipe> result = new List<Entites.Equipe>();

                while (reader.Read())
                    result.Add(new Entites.Equipe(reader.GetInt32(0), reader.GetInt32(1), reader.GetDouble(2)));

                reader.Dispose();
                commande.Parameters.Clear();

                return result;
            }

            /// <summary>
            /// Retourne la liste d'equipes de vente en fonction de l'idVendeur
            /// </summary>
            public List<Entites.Equipe> GetLstEquipesParVendeur(MySqlCommand commande, int idVendeur)
            {
                // Same three-column mapping as GetLstMembres, but filtered on the idVendeur
                // column, so one seller can yield several teams.
                commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                commande.CommandText = "SELECT * FROM equipes where idVendeur=@idVendeur;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Equipe> result = new List<Entites.Equipe>();

                while (reader.Read())
                {
                    result.Add(new Entites.Equipe(reader.GetInt32(0), reader.GetInt32(1), reader.GetDouble(2)));
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return result;
            }

            /// <summary>
            /// Reports whether at least one equipe_repartition row exists for the invoice number.
            /// LIKE treats the value as a pattern, so it behaves as an equality test unless the
            /// number contains % or _. LIMIT 1 is enough because only existence matters.
            /// </summary>
            public bool RepartitionExiste(MySqlCommand commande, string facture)
            {
                commande.Parameters.Add("@fact", MySqlDbType.VarChar).Value = facture;
                commande.CommandText = "select id from equipe_repartition where nofacture like @fact limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();

                // HasRows answers without reading a row, and LIMIT 1 keeps the result to at most
                // one row.
                bool result = reader.HasRows;

                reader.Dispose();
                commande.Parameters.Clear();

                return result;
            }
        }

        public class Forfaitaire
        {
            public Forfaitaire()
            {

            }

            /// <summary>
            /// Loads one transactions_forfaitaire row by its id and returns null when it does not
            /// exist. Columns: 0 id, 1 Int32, 2 to 4 nullable Int32, 5 string, 6 nullable note, 7
            /// cost, 8 decimal, 9 nullable price per parent, 10 Int16 cast to Forfaitaire.Type.
            /// </summary>
            public Transaction.Forfaitaire GetDetailForfaitaireParId(MySqlCommand commande, int idDtl)
            {
                commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtl;
                commande.CommandText = "select * from transactions_forfaitaire where idtransactions_forfaitaire = @idDtl;";

                MySqlDataReader reader = commande.ExecuteReader();
                Transaction.Forfaitaire forfaitaire = null;

                if (reader.Read())
                {
                    int? id1 = null, id2 = null, id3 = null;
                    string note = null;

                    // Each nullable column is checked first because GetInt32, GetString and
                    // GetDecimal throw on a database NULL. A NULL column stays null in the entity.
                    if (!reader.IsDBNull(2))
                        id1 = reader.GetInt32(2);

                    if (!reader.IsDBNull(3))
                        id2 = reader.GetInt32(3);

                    if (!reader.IsDBNull(4))
                        id3 = reader.GetInt32(4);

                    if (!reader.IsDBNull(6))
                        note = reader.GetString(6);

                    decimal? prixParParent = null;

                    if (!reader.IsDBNull(9))
                        prixParParent = reader.GetDecimal(9);

                    // Note and Cout are not constructor arguments, so they are assigned after
                    // construction. Cout comes from ordinal 7, while the constructor receives
                    // ordinal 8.
                    forfaitaire = new Transaction.Forfaitaire(reader.GetInt32(0), reader.GetInt32(1), id1, id2, id3, reader.GetString(5), reader.GetDecimal(8), prixParParent, (Transaction.Forfaitaire.Type)reader.GetInt16(10));

                    forfaitaire.Note = note;
                    forfaitaire.Cout = reader.GetDecimal(7);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return forfaitaire;
            }

            /// <summary>
            /// Returns the detail_forfaitaire row for one invoice number and one transaction line,
            /// or null if there is none. Ordinals 0 and 1 are the key, and 2 and 3 are the cost and
            /// selling totals billed on that invoice.
            /// </summary>
            public TaxeFacture.DetailForfaitaire GetDetailForfaitaire(MySqlCommand commande, string facture, int idLigneTransac)
            {
                commande.Parameters.Add("@fact", MySqlDbType.VarChar).Value = facture;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from detail_forfaitaire where facture = @fact and idlignetransaction = @idLigneTransac;";

                MySqlDataReader reader = commande.ExecuteReader();
                TaxeFacture.DetailForfaitaire detail = null;

                if (reader.Read())
                {
                    detail = new TaxeFacture.DetailForfaitaire(reader.GetString(0), reader.GetInt32(1));
                    detail.CoutantFacture = reader.GetDecimal(2);
                    detail.VendantFacture = reader.GetDecimal(3);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return detail;
            }

            /// <summary>
            /// Returns all flat-rate lines of one invoice, selected by its numeric id, with the
            /// same column mapping as GetDetailForfaitaireParId. The list is empty when the invoice
            /// has none.
            /// </summary>
            public List<Transaction.Forfaitaire> GetLstDtlForfaitaireParFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                commande.CommandText = "select dtl.* from transactions_forfaitaire as dtl where dtl.idtransactions_facture = @idFact;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Transaction.Forfaitaire> lstDtl = new List<Entites.Transaction.Forfaitaire>();

                while (reader.Read())
                {
                    Transaction.Forfaitaire dtl;
                    int? id1 = null, id2 = null, id3 = null;
                    string note = null;

                    if (!reader.IsDBNull(2))
                        id1 = reader.GetInt32(2);

                    if (!reader.IsDBNull(3))
                        id2 = reader.GetInt32(3);

                    if (!reader.IsDBNull(4))
                        id3 = reader.GetInt32(4);

                    if (!reader.IsDBNull(6))
                        note = reader.GetString(6);

                    decimal? prixParParent = null;

                    if (!reader.IsDBNull(9))
                        prixParParent = reader.GetDecimal(9);

                    dtl = new Transaction.Forfaitaire(reader.GetInt32(0), reader.GetInt32(1), id1, id2, id3, reader.GetString(5), reader.GetDecimal(8), prixParParent, (Transaction.Forfaitaire.Type)reader.GetInt16(10));
                    dtl.Note = note;
                    dtl.Cout = reader.GetDecimal(7);
                    lstDtl.Add(dtl);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstDtl;
            }

            /// <summary>
            /// Gathers the flat-rate lines of every invoice attached to one transaction. The join
            /// keeps only lines whose invoice belongs to idTransac, and it appends that invoice's
            /// renverse flag after the dtl.* columns.
            /// </summary>
            public List<Transaction.Forfaitaire> GetLstDtlForfaitaireParTransac(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                // Because dtl.* fills ordinals 0 to 10, f.renverse lands at ordinal 11; adding
                // columns to transactions_forfaitaire would move it.
                commande.CommandText = "select dtl.*, f.renverse from transactions_forfaitaire as dtl " +
                                       "join transactions_facture as f on f.idtransactions_facture = dtl.idtransactions_facture and f.idtransaction = @idTransac;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Transaction.Forfaitaire> lstDtl = new List<Entites.Transaction.Forfaitaire>();

                while (reader.Read())
                {
                    Transaction.Forfaitaire dtl;
                    int? id1 = null, id2 = null, id3 = null;
                    string note = null;

                    if (!reader.IsDBNull(2))
                        id1 = reader.GetInt32(2);

                    if (!reader.IsDBNull(3))
                        id2 = reader.GetInt32(3);

                    if (!reader.IsDBNull(4))
                        id3 = reader.GetInt32(4);

                    if (!reader.IsDBNull(6))
                        note = reader.GetString(6);

                    decimal? prixParParent = null;

                    if (!reader.IsDBNull(9))
                        prixParParent = reader.GetDecimal(9);

                    dtl = new Transaction.Forfaitaire(reader.GetInt32(0), reader.GetInt32(1), id1, id2, id3, reader.GetString(5), reader.GetDecimal(8), prixParParent, (Transaction.Forfaitaire.Type)reader.GetInt16(10));
                    dtl.Note = note;
                    dtl.Cout = reader.GetDecimal(7);

                    // Renverser is assigned only when the flag is not NULL; otherwise it keeps the
                    // entity's default. Any nonzero value becomes true.
                    if (!reader.IsDBNull(11))
                        dtl.Renverser = Convert.ToBoolean(reader.GetInt16(11));

                    lstDtl.Add(dtl);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstDtl;
            }

            /// <summary>
            /// Deletes every flat-rate line of an invoice by its numeric id. The totals in
            /// detail_forfaitaire are keyed by invoice number instead, and are removed separately
            /// by DeleteDetailForfaitaireParFacture.
            /// </summary>
            public void DeleteParFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                commande.CommandText = "delete from transactions_forfaitaire where idtransactions_facture = @idFact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void DeleteDetailForfaitaireParFacture(MySqlCommand commande, string facture)
            {
                commande.Parameters.Add("@fact", MySqlDbType.VarChar).Value = facture;
                // LIKE makes % or _ in the invoice number act as wildcards, so they could match
                // and delete rows of other invoices.
                commande.CommandText = "delete from detail_forfaitaire where facture like @fact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns a two-element array: [0] is the summed cost and [1] the summed selling
            /// amount of one transaction line across its invoices. Invoices flagged renverse are
            /// left out, and so are detail rows whose invoice number has no transactions_facture
            /// row. Example: non-reversed invoices with costs 10 and 15 plus a reversed one with 5
            /// give totaux[0] = 25.
            /// </summary>
            public decimal[] GetTotauxParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select sum(dtl.coutant_facture), sum(dtl.vendant_facture) from detail_forfaitaire as dtl join transactions_facture as f on f.numero = dtl.facture and (f.renverse is null or f.renverse = 0) where dtl.idlignetransaction = @id;";

                MySqlDataReader reader = commande.ExecuteReader();
                decimal[] totaux = new decimal[2];

                if (reader.Read())
                {
                    // SUM over zero rows yields NULL, so these checks leave the slot at 0 instead
                    // of throwing.
                    if (!reader.IsDBNull(0))
                        totaux[0] = reader.GetDecimal(0);

                    if (!reader.IsDBNull(1))
                        totaux[1] = reader.GetDecimal(1);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return totaux;
            }

            /// <summary>
            /// Sums cost and selling amounts over all lines of a transaction, reaching the
            /// transaction through transactions_detail. The optional arguments narrow the set:
            /// facture keeps a single invoice number, and idFactureExclue drops one invoice by id.
            /// </summary>
            public (decimal coutant, decimal vendant) GetTotauxParTransaction(MySqlCommand commande, int idTransaction,
                                                                              string facture = null, int? idFactureExclue = null)
            {
                commande.Parameters.Add("@idTransaction", DbType.Int32).Value = idTransaction;

                // IFNULL turns an empty sum into 0, so GetDecimal below never sees NULL.
                commande.CommandText = "select ifnull(sum(df.coutant_facture),0), ifnull(sum(df.vendant_facture),0) " +
                                       "from detail_forfaitaire as df " +
                                       "join transactions_detail as dtl on dtl.idtransactions_detail = df.idlignetransaction " +
                                       "join transactions_facture as f on f.numero = df.facture " +
                                       "where dtl.idtransaction = @idTransaction";

                // Reversed invoices are excluded only when no invoice number is given. A specific
                // invoice is summed even if it is reversed.
                if (facture is null)
                    commande.CommandText += " and (f.renverse is null or f.renverse = 0)";

                if (facture is not null)
                {
                    commande.Parameters.Add("@facture", DbType.String).Value = facture;
                    commande.CommandText += " and df.facture = @facture";
                }

                // Example: facture null and idFactureExclue 7 sum every non-reversed invoice of
                // the transaction except invoice id 7.
                if (idFactureExclue.HasValue)
                {
                    commande.Parameters.Add("@idFactureExclue", DbType.Int32).Value = idFactureExclue.Value;
                    commande.CommandText += " and f.idtransactions_facture <> @idFactureExclue";
                }

                decimal coutant = 0, vendant = 0;

                // The using block disposes the reader before the parameters are cleared.
                using (MySqlDataReader reader = commande.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        coutant = reader.GetDecimal(0);
                        vendant = reader.GetDecimal(1);
                    }
                }

                commande.Parameters.Clear();

                return (coutant, vendant);
            }
        }

        public partial class EnsembleProduit
        {
            public EnsembleProduit()
            {

            }

            /// <summary>
            /// Looks up a product set by its code and returns null when none matches. Ordinals 4, 5
            /// and 7 are Int16 values turned into booleans (nonzero gives true). Ordinals 1, 2, 3
            /// and 6 are read as strings, so a NULL there throws.
            /// </summary>
            public Ensemble_produits.EnsembleProduit GetEnsembleProduitParCodeEnsemble(MySqlCommand commande, string code)
            {
                commande.Parameters.Add("@code", MySqlDbType.VarChar).Value = code;
                commande.CommandText = "select * from ensemble_produit where code_ensemble = @code";

                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Ensemble_produits.EnsembleProduit ensembleProduit = null;

                if (reader.Read())
                    ensembleProduit = new Ensemble_produits.EnsembleProduit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), reader.GetString(6), Convert.ToBoolean(reader.GetInt16(7)));

                reader.Dispose();
                commande.Parameters.Clear();

                return ensembleProduit;
            }

            /// <summary>
            /// Same mapping as GetEnsembleProduitParCodeEnsemble, keyed on the numeric idensemble
            /// instead of the code.
            /// </summary>
            public Ensemble_produits.EnsembleProduit GetEnsembleProduitParId(MySqlCommand commande, int idensemble)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;
                commande.CommandText = "select * from ensemble_produit where idensemble = @id";

                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Ensemble_produits.EnsembleProduit ensembleProduit = null;

                if (reader.Read())
                    ensembleProduit = new Ensemble_produits.EnsembleProduit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), reader.GetString(6), Convert.ToBoolean(reader.GetInt16(7)));

                reader.Dispose();
                commande.Parameters.Clear();

                return ensembleProduit;
            }
        }
    }
}
