/*
 * Reads a transaction's submission data from MySQL through a MySqlCommand that the caller
 * supplies. Each method adds its parameters, sets CommandText, reads the results with a data
 * reader, then disposes the reader and clears Parameters. Because each method starts by adding the
 * same parameter names, calls run one after another on an empty command. The two material-list
 * methods join submission lines with their group header, the highest line order per group, the
 * linked detail line's cost and price, and the product number. A second in-memory pass then gives
 * every non-group line the highest order of its group. The other methods return single values or
 * rows: highest group id, ensemble products, a frozen-price check, a detail-line count and one
 * day's profitability.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe partielle regroupant les méthodes de lecture Facturation
    /// </summary>
    public partial class GetDatabase2
    {
        public partial class Facturation
        {
            /// <summary>
            /// Retourne la liste de produits lié à une transaction
            /// </summary>
            public List<Entites.Projet> GetLstProjetMateriauxParIdTransaction(MySqlCommand commande, int idTransac, bool appliquercoutsoumission = false)
            {
                // @materiaux keeps only material-category lines. @type_ligne both picks out the
                // group header row in the self-join and decides which rows receive a non-zero max
                // order.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@materiaux", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.materiaux;
                commande.Parameters.Add("@type_ligne", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.groupe;
                // cs.* fills reader columns 0 to 21, so the appended columns start at 22: group
                // name, max order, detail cost, detail price and product number (22 to 26). Adding
                // or removing a column in transactions_conception_soumission shifts these indices.
                // The self-join g finds the header row that has the same transaction and idgroupe.
                // The max_ordre subquery gives the highest ordre_ligne per group, but only header
                // rows receive it and other rows get 0. Lines with no detail line or product get 0
                // or NULL.
                commande.CommandText = "SELECT cs.*, ifnull(g.nom_groupe,''), " +
                    "if(cs.type_ligne = @type_ligne, ifnull(max_ordre.max_ordre_ligne,0),0), " +
                    "ifnull(dtl.cout,0), " +
                    "ifnull(dtl.prix,0), " +
                    "pr.numero " +
                    "FROM transactions_conception_soumission AS cs " +
                    "LEFT JOIN transactions_conception_soumission AS g ON g.idgroupe = cs.idgroupe AND g.idtransaction = cs.idtransaction AND g.type_ligne = @type_ligne AND g.type_categorie = @materiaux " +
                    "LEFT JOIN (SELECT idtransaction, type_categorie, idgroupe, max(ordre_ligne) AS max_ordre_ligne FROM transactions_conception_soumission WHERE idtransaction = @idTransac AND type_categorie = @materiaux GROUP BY idtransaction, type_categorie, idgroupe) AS max_ordre ON max_ordre.idtransaction = cs.idtransaction AND max_ordre.type_categorie = cs.type_categorie AND max_ordre.idgroupe = cs.idgroupe " +
                    "left join transactions_detail as dtl on dtl.idtransactions_detail = cs.id_ligne_transaction " +
                    "left join produit as pr on pr.id = cs.idproduit " +
                    "WHERE cs.idtransaction = @idTransac AND cs.type_categorie = @materiaux;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Projet> lstProjet = new List<Entites.Projet>();
                List<Entites.Projet> lstGroupeProjet = new List<Entites.Projet>();
                Entites.Projet p;
                while (reader.Read())
                {
                    // Constructor arguments do not follow column order: column 9 is passed before
                    // column 8, and columns 13 and 14 are not read, with zeros passed in their
                    // place.
                    p = new Entites.Projet(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetDecimal(4),
                        reader.GetInt32(5), reader.GetInt32(6), (Entites.Projet.TypeLigne)reader.GetInt16(7), reader.GetInt32(9), reader.GetInt32(8),
                        reader.GetString(10), reader.GetInt32(11), (Entites.Projet.TypeCategorie)reader.GetInt16(12), 0, 0,
                        reader.GetBoolean(15), reader.GetDecimal(16), reader.GetDecimal(17), reader.GetString(18), reader.GetInt32(20),
                        reader.GetBoolean(21))
                    {
                        GenererDansLaSoumission = reader.GetBoolean(19),
                        NomDuGroupeVM = reader.GetString(22),
                        MaxOrdreGroupe = reader.GetInt32(23)
                    };
                    // Submission cost and price come from the detail line only when the line is
                    // linked to one; otherwise the joined zeros are ignored and the properties
                    // keep their defaults. With the flag set, they also replace Cout and Prix. For
                    // example, Cout 10 with a detail cost of 12 becomes 12.
                    if (p.IdLigneTransaction > 0)
                    {
                        p.CoutSoumission = reader.GetDecimal(24);
                        p.PrixSoumission = reader.GetDecimal(25);
                        if (appliquercoutsoumission)
                        {
                            p.Cout = p.CoutSoumission;
                            p.Prix = p.PrixSoumission;
                        }
                    }
                    // pr.numero is NULL when cs.idproduit matches no product, so NumeroProduit is
                    // then left untouched.
                    if (!reader.IsDBNull(26)) p.NumeroProduit = reader.GetString(26);
                    // Unique lines are moved to pseudo-group -1 with a localized name, which
                    // overrides the group name read from SQL. This runs before group rows are
                    // collected, so a unique header row is keyed under -1.
                    if (p.EstUnique)
                    {
                        p.IdGroupe = -1;
                        p.NomDuGroupeVM = Langue.IsAnglais() ? "General group" : "Groupe générale";
                    }
                    // Only header rows are gathered here; they carry the SQL-computed max order
                    // used in the second pass.
                    if (p.TypeDeLigne == Entites.Projet.TypeLigne.groupe) lstGroupeProjet.Add(p);
                    lstProjet.Add(p);
                }
                // The reader is disposed before the lookups so the command's connection can run
                // another query. Parameters are cleared so the next method can add the same names
                // again.
                reader.Dispose();
                commande.Parameters.Clear();
                // GroupBy before ToDictionary avoids a duplicate-key exception when several header
                // rows share an IdGroupe; the first one's value wins.
                Dictionary<int, int> maxOrdreParGroupe = lstGroupeProjet
                    .GroupBy(x => x.IdGroupe)
                    .ToDictionary(x => x.Key, x => x.First().MaxOrdreGroupe);
                // Group -1 has no header row in SQL, so its max comes from the product lines'
                // OrdreLigne in memory. DefaultIfEmpty(0) keeps Max from throwing when there are
                // none. For example, orders 1, 3 and 2 give 3.
                int maxOrdreGeneral = lstProjet.Where(x => x.IdGroupe == -1 && x.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                    .Select(x => x.OrdreLigne).DefaultIfEmpty(0).Max();
                // Non-group lines were read with max order 0. A line in group 5, whose header
                // reported 4, gets 4. Lines whose positive group has no header row, or whose
                // IdGroupe is 0, keep 0. Lines in group -1 keep 0 when no product line exists
                // there.
                foreach (Entites.Projet proj in lstProjet.Where(x => x.TypeDeLigne != Entites.Projet.TypeLigne.groupe))
                {
                    if (proj.IdGroupe > 0 && maxOrdreParGroupe.TryGetValue(proj.IdGroupe, out int max))
                        proj.MaxOrdreGroupe = max;
                    else if (proj.IdGroupe == -1 && maxOrdreGeneral > 0)
                        proj.MaxOrdreGroupe = maxOrdreGeneral;
                }
                return lstProjet;
            }

            /// <summary>
            /// Retourne la liste de produits lié à une transaction.
            /// Comme GetLstProjetMateriauxParIdTransaction, mais expose en plus la quantité déjà
            /// expédiée (via bon de livraison ou bon de travail) pour chaque ligne, afin d'alimenter
            /// le filtre de date d'un bon de livraison.
            /// </summary>
            public List<Entites.Projet> GetLstProjetMateriauxParIdTransactionAvecQteExpedie(MySqlCommand commande, int idTransac)
            {
                // Same reading as the previous method, but it also returns the quantity already
                // shipped per line, and submission cost and price never replace Cout and Prix.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@materiaux", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.materiaux;
                commande.Parameters.Add("@type_ligne_groupe", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.groupe;
                // @type_ligne_produits limits the shipped quantity to product lines; every other
                // line type gets 0.
                commande.Parameters.Add("@type_ligne_produits", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;
                // The qte_exp subquery combines quantities from delivery locations and from
                // work-order lines, counting only deliveries with a non-empty numero. It sums them
                // per detail-line id and project and matches them on the line's
                // id_ligne_transaction and its group header's idprojet. A line gets a quantity
                // only when it is a product line with a product, a detail link and a found header;
                // otherwise 0. The product number here is column 27, not 26.
                commande.CommandText = "SELECT cs.*, " +
                    "IFNULL(g.nom_groupe, ''), " +
                    "IF(cs.type_ligne = @type_ligne_groupe, IFNULL(max_ordre.max_ordre_ligne, 0), 0), " +
                    "IFNULL(dtl.cout, 0), " +
                    "IFNULL(dtl.prix, 0), " +
                    "IF(cs.type_ligne = @type_ligne_produits AND cs.idproduit > 0 AND cs.id_ligne_transaction > 0 AND g.idprojet IS NOT NULL, IFNULL(qte_exp.qte_expedie, 0), 0), " +
                    "pr.numero " +
                    "FROM transactions_conception_soumission AS cs " +
                    "LEFT JOIN transactions_conception_soumission AS g ON g.idgroupe = cs.idgroupe AND g.idtransaction = cs.idtransaction AND g.type_ligne = @type_ligne_groupe AND g.type_categorie = @materiaux " +
                    "LEFT JOIN (SELECT idtransaction, type_categorie, idgroupe, MAX(ordre_ligne) AS max_ordre_ligne FROM transactions_conception_soumission WHERE idtransaction = @idTransac AND type_categorie = @materiaux GROUP BY idtransaction, type_categorie, idgroupe) AS max_ordre ON max_ordre.idtransaction = cs.idtransaction AND max_ordre.type_categorie = cs.type_categorie AND max_ordre.idgroupe = cs.idgroupe " +
                    "LEFT JOIN (SELECT dtl_liv.IdLigneTransac, dtl_liv.IdProjet, SUM(dtl_liv.QteExp) AS qte_expedie " +
                        "FROM (" +
                        "SELECT ll.iddetail_transac AS IdLigneTransac, CAST(ll.qte_livree AS DECIMAL(10, 4)) AS QteExp, tcsl.idProjet AS IdProjet FROM livraisons AS l JOIN livraisons_localisation AS ll ON ll.idlivraison = l.idlivraisons JOIN transactions_conception_soumission_livraison AS tcsl ON tcsl.idLivraison = l.idlivraisons WHERE l.idtransaction = @idTransac AND l.numero != '' " +
                        "UNION ALL " +
                        "SELECT bdt.idlivraisons_bon_de_travail AS IdLigneTransac, bdt.quantite AS QteExp, tcsl.idProjet AS IdProjet FROM livraisons AS l JOIN livraisons_bon_de_travail AS bdt ON bdt.idlivraison = l.idlivraisons JOIN transactions_conception_soumission_livraison AS tcsl ON tcsl.idLivraison = l.idlivraisons WHERE l.idtransaction = @idTransac AND l.numero != ''" +
                        ") AS dtl_liv GROUP BY dtl_liv.IdLigneTransac, dtl_liv.IdProjet) AS qte_exp ON qte_exp.IdLigneTransac = cs.id_ligne_transaction AND qte_exp.IdProjet = g.idprojet " +
                    "LEFT JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = cs.id_ligne_transaction " +
                    "LEFT JOIN produit AS pr ON pr.id = cs.idproduit " +
                    "WHERE cs.idtransaction = @idTransac AND cs.type_categorie = @materiaux;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Projet> lstProjet = new List<Entites.Projet>();
                List<Entites.Projet> lstGroupeProjet = new List<Entites.Projet>();
                Entites.Projet p;
                while (reader.Read())
                {
                    p = new Entites.Projet(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetDecimal(4),
                        reader.GetInt32(5), reader.GetInt32(6), (Entites.Projet.TypeLigne)reader.GetInt16(7), reader.GetInt32(9), reader.GetInt32(8),
                        reader.GetString(10), reader.GetInt32(11), (Entites.Projet.TypeCategorie)reader.GetInt16(12), 0, 0,
                        reader.GetBoolean(15), reader.GetDecimal(16), reader.GetDecimal(17), reader.GetString(18), reader.GetInt32(20),
                        reader.GetBoolean(21))
                    {
                        GenererDansLaSoumission = reader.GetBoolean(19),
                        NomDuGroupeVM = reader.GetString(22),
                        MaxOrdreGroupe = reader.GetInt32(23)
                    };
                    // No flag exists here, so Cout and Prix always stay as stored on the
                    // submission line.
                    if (p.IdLigneTransaction > 0)
                    {
                        p.CoutSoumission = reader.GetDecimal(24);
                        p.PrixSoumission = reader.GetDecimal(25);
                    }
                    if (p.EstUnique)
                    {
                        p.IdGroupe = -1;
                        p.NomDuGroupeVM = Langue.IsAnglais() ? "General group" : "Groupe générale";
                    }
                    // The IF/IFNULL wrapping makes column 26 never NULL, so it is read without a
                    // null check. For example, 3 delivered plus 2 on a work order gives 5.
                    p.QteExpedie = reader.GetDecimal(26);
                    if (!reader.IsDBNull(27)) p.NumeroProduit = reader.GetString(27);
                    if (p.TypeDeLigne == Entites.Projet.TypeLigne.groupe) lstGroupeProjet.Add(p);
                    lstProjet.Add(p);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                // Same group max-order lookup and second pass as the previous method, applied
                // after shipped quantities are set.
                Dictionary<int, int> maxOrdreParGroupe = lstGroupeProjet
                    .GroupBy(x => x.IdGroupe)
                    .ToDictionary(x => x.Key, x => x.First().MaxOrdreGroupe);
                int maxOrdreGeneral = lstProjet.Where(x => x.IdGroupe == -1 && x.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                    .Select(x => x.OrdreLigne).DefaultIfEmpty(0).Max();
                foreach (Entites.Projet proj in lstProjet.Where(x => x.TypeDeLigne != Entites.Projet.TypeLigne.groupe))
                {
                    if (proj.IdGroupe > 0 && maxOrdreParGroupe.TryGetValue(proj.IdGroupe, out int max))
                        proj.MaxOrdreGroupe = max;
                    else if (proj.IdGroupe == -1 && maxOrdreGeneral > 0)
                        proj.MaxOrdreGroupe = maxOrdreGeneral;
                }
                return lstProjet;
            }

            /// <summary>
            /// Retourne le plus haut id groupe d'un soumission
            /// </summary>
            public int GetLastIdGroupeMateriauxParIdTransaction(MySqlCommand commande, int idTransac)
            {
                // MAX over no matching rows yields one NULL row, which maps to 0 here. Groups 1, 2
                // and 5 give 5.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@materiaux", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.materiaux;
                commande.CommandText = "select max(idgroupe) from transactions_conception_soumission where idtransaction = @idTransac and type_categorie = @materiaux;";
                MySqlDataReader reader = commande.ExecuteReader();
                int result = 0;
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0)) result = reader.GetInt32(0);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return result;
            }

            /// <summary>
            /// Retourne le plus haut id groupe d'un soumission d'installation
            /// </summary>
            public int GetLastIdGroupeInstallationParIdTransaction(MySqlCommand commande, int idTransac)
            {
                // Same as the material version but filtered on the installation category, so the
                // two categories have separate group-id ranges.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@installation", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.installation;
                commande.CommandText = "select max(idgroupe) from transactions_conception_soumission where idtransaction = @idTransac and type_categorie = @installation;";
                MySqlDataReader reader = commande.ExecuteReader();
                int result = 0;
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0)) result = reader.GetInt32(0);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return result;
            }

            /// <summary>
            /// Retourne un produit d'un ensemble de la transaction
            /// </summary>
            public Transaction.EnsembleProduit GetTransactionEnsembleProduitParIdTransactionEnsemble(MySqlCommand commande, int idtransacEnsemble)
            {
                // Only the first matching row is read; null is returned when none exists. Columns
                // 4 to 7 are nullable and stay at the constructor's null unless present.
                commande.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = idtransacEnsemble;
                commande.CommandText = "select * from transactions_ensemble_produit where idtransactions_ensemble = @idTransacEnsemble;";
                MySqlDataReader reader = commande.ExecuteReader();
                Transaction.EnsembleProduit ensemble = null;
                if (reader.Read())
                {
                    ensemble = new Transaction.EnsembleProduit(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), null, null, null, null);
                    if (!reader.IsDBNull(4)) ensemble.Description = reader.GetString(4);
                    if (!reader.IsDBNull(5)) ensemble.Note = reader.GetString(5);
                    if (!reader.IsDBNull(6)) ensemble.Piece = reader.GetString(6);
                    if (!reader.IsDBNull(7)) ensemble.Prix = reader.GetDecimal(7);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return ensemble;
            }

            /// <summary>
            /// Permet de savoir si l'id (int) d'un ensemble de produit dans une transaction est 
            /// liée à un produit avec un prix qui est gelé
            /// </summary>
            public bool EnsembleProduitGeleParIdTransactionEnsemble(MySqlCommand commande, int idtransacEnsemble)
            {
                commande.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = idtransacEnsemble;
                // The check counts as frozen as soon as one row for that ensemble has a non-null
                // price. HasRows answers without calling Read, and limit 1 stops after the first
                // match.
                commande.CommandText = "select idtransactions_ensemble from transactions_ensemble_produit as tep where idtransactions_ensemble = @idTransacEnsemble and prix is not null limit 1";
                MySqlDataReader reader = commande.ExecuteReader();
                bool gele = false;
                if (reader.HasRows) gele = true;
                reader.Dispose();
                commande.Parameters.Clear();
                return gele;
            }

            /// <summary>
            /// Retourne le nombre de ligne de transactions dont idtransactions_ensemble = @idTransacEnsemble
            /// </summary>
            public int GetNbrLigneDetailDansEnsemble(MySqlCommand commande, int idtransacEnsemble)
            {
                commande.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = idtransacEnsemble;
                // COUNT always returns exactly one row, so Read succeeds and an ensemble with no
                // detail lines gives 0.
                commande.CommandText = "select count(idtransactions_detail) from transactions_detail where idtransactions_ensemble = @idTransacEnsemble";
                MySqlDataReader reader = commande.ExecuteReader();
                int count = 0;
                if (reader.Read())
                    count = reader.GetInt32(0);

                reader.Dispose();
                commande.Parameters.Clear();
                return count;
            }

            /// <summary>
            /// Retourne la liste de produits d'ensemble d'une transaction
            /// </summary>
            public List<Transaction.EnsembleProduit> GetLstTransactionEnsembleProduitParIdTransaction(MySqlCommand commande, int idTransaction)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                // Same column mapping as the single-ensemble read, repeated for every ensemble of
                // the transaction. An empty list, never null, is returned when none exist.
                commande.CommandText = "select * from transactions_ensemble_produit where idtransaction = @idTransac;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.EnsembleProduit> lst = new List<Transaction.EnsembleProduit>();
                while (reader.Read())
                {
                    Transaction.EnsembleProduit ensemble = new Transaction.EnsembleProduit(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), null, null, null, null);
                    if (!reader.IsDBNull(4)) ensemble.Description = reader.GetString(4);
                    if (!reader.IsDBNull(5)) ensemble.Note = reader.GetString(5);
                    if (!reader.IsDBNull(6)) ensemble.Piece = reader.GetString(6);
                    if (!reader.IsDBNull(7)) ensemble.Prix = reader.GetDecimal(7);
                    lst.Add(ensemble);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Retourne la profitabilité d'une journée donnée
            /// </summary>
            public Transaction.Profitabilite GetProfitabiliteParTransac(MySqlCommand commande, int idTransac, DateTime date)
            {
                // Passing date.Date drops the time of day, so 14:30 on a day matches that day's
                // row. Only the first row is read, and null is returned when that day has no
                // entry.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                commande.CommandText = "select * from profitabilite where idtransaction = @idTransac and date = @date;";
                MySqlDataReader reader = commande.ExecuteReader();
                Transaction.Profitabilite prof = null;
                if (reader.Read()) prof = new Transaction.Profitabilite(reader.GetInt32(0), reader.GetDateTime(1),
                    reader.GetDecimal(2), reader.GetDecimal(3), reader.GetDecimal(4), 
                    reader.GetDecimal(5), reader.GetDecimal(6), reader.GetDecimal(7));
                
                reader.Dispose();
                commande.Parameters.Clear();
                return prof;
            }
        }
    }
}
