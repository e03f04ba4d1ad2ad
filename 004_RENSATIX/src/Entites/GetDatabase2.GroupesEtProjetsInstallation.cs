/*
 * Reads and updates billing data in MySQL: stock still available in transfers, cost and price of
 * returned lines, a product's latest cost, price and supplier, transaction groups and their
 * numbering, and design rows loaded as Projet objects. Each method gets a MySqlCommand from the
 * caller, adds its named parameters, runs one or more statements and clears the parameters before
 * it returns, so the caller can pass the same command to the next call. Each reader is disposed or
 * closed before the next statement runs, because a connection can hold only one open reader at a
 * time. The installation loader works in two passes: a wide SQL query fills each Projet, then
 * in-memory dictionaries fill in the ordering fields that the query leaves at 0.
 */
using DevExpress.XtraTab.ViewInfo;
using iText.Forms.Xfdf;
using iText.Kernel.Pdf.Filters;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static RENSATIX.Entites.GetDatabase;

namespace RENSATIX.Entites {
    public partial class GetDatabase2 {
        public partial class Facturation {
            /// <summary>
            /// retourne un struct du disponible 
            /// </summary>
            public List<StructDisponibleParTransfert> GetDisponibleParTransfert(MySqlCommand commande, int idStck, int idSucc, int idLigneTransac) {
                // @entransfert is fixed at 2, so the query subtracts only priority reservations
                // whose reserve_sur is 2.
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@entransfert", MySqlDbType.Int16).Value = 2;

                // Available quantity per transfer detail is transferred minus received minus
                // reserved, and IFNULL makes the subtraction 0 when there are no reservations. For
                // example, 10 transferred, 3 received and 4 reserved gives 3. HAVING Qte > 0 drops
                // fully reserved lines. Only non-final lines of this stock item going to this
                // branch that are not yet fully received are considered, newest transaction line
                // first.
                commande.CommandText = $"SELECT dtl.idtransfert_detail, dtl.qte_transfere - dtl.qte_recue - IFNULL((SELECT SUM(p.quantite) FROM transactions_priorite AS p " +
                    "WHERE p.idtransfert_detail = dtl.idtransfert_detail AND p.reserve_sur = @entransfert), 0) Qte " +
                    $"FROM transfert_detail AS dtl WHERE dtl.idstock = @idStck AND dtl.idsuccursale_destination = @idSucc AND dtl.finale = 0 AND dtl.qte_recue < dtl.qte_transfere " +
                    $"HAVING Qte > 0 ORDER BY dtl.idlignetransaction DESC;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<StructDisponibleParTransfert> listStruct = new List<StructDisponibleParTransfert>();
                while (reader.Read()) listStruct.Add(new StructDisponibleParTransfert(reader.GetInt32(0), reader.GetDecimal(1)));
                // Returns an empty list when no transfer detail qualifies.
                reader.Dispose();
                commande.Parameters.Clear();
                return listStruct;
            }
            /// <summary>
            /// Copies cost, price and discount onto every returned line tied to the delivered line,
            /// but only onto returned lines of transaction idTransac. The delivered line itself is
            /// not written.
            /// </summary>
            public void UpdateCoutEtPrixPourLigneRetourne(MySqlCommand commande, int idLigneTransacLivre, decimal? cout, decimal? prix, decimal? esc, int idTransac, bool updatePrixRegulier) {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransacLivre;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = prix;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = esc;

                // transactions_retour links the delivered line to its returned lines, and the join
                // on transactions_detail keeps only the returned lines whose transaction is
                // @idTransac.
                commande.CommandText = "select idlignetransaction_retourne from transactions_retour join transactions_detail as dtl on dtl.idtransactions_detail = idlignetransaction_retourne and dtl.idtransaction = @idTransac where idlignetransaction_livre = @idLigneTransac;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<int> lstLignesRetour = new List<int>();
                while (reader.Read()) {
                    lstLignesRetour.Add(reader.GetInt32(0));
                }
                // The reader must be released before ExecuteNonQuery can run on the same
                // connection.
                reader.Dispose();
                // When updatePrixRegulier is true, prix_regulier receives the same @prix value as
                // prix.
                if (updatePrixRegulier)
                    commande.CommandText = "update transactions_detail set cout = @cout, prix = @prix, escompte = @esc,prix_regulier = @prix where idtransactions_detail = @idLigneTransac;";
                else
                    commande.CommandText = "update transactions_detail set cout = @cout, prix = @prix, escompte = @esc where idtransactions_detail = @idLigneTransac;";

                // @idLigneTransac held the delivered line id for the select. Here it is
                // overwritten with each returned line id, so the single update statement hits one
                // row per pass. With no linked returned lines, nothing is updated.
                foreach (int trans in lstLignesRetour) {
                    ((MySqlParameter)commande.Parameters["@idLigneTransac"]).Value = trans;
                    commande.ExecuteNonQuery();
                }

                commande.Parameters.Clear();
            }
            /// <summary>
            /// Retourne le derniere cout et prix utilisé pour un produit
            /// </summary>
            public (decimal, decimal, string) GetDernierCoutPrixEtFournPourProduit(MySqlCommand commande, int idProduit) {
                // These defaults are returned as (0, 0, "") when the product has no stock row.
                decimal cout = 0, prix = 0;
                string fourn = string.Empty;
                bool estPromo = false;

                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                // The stock row with the highest id supplies price, supplier and the promotion
                // flag.
                commande.CommandText = "select coutachat, prixdetail, fournisseur, est_promotion from stock where idproduit = @idProd order by id desc limit 1;";
                MySqlDataReader reader = commande.ExecuteReader();
                if (reader.Read()) {
                    cout = reader.GetDecimal(0);
                    prix = reader.GetDecimal(1);
                    fourn = reader.GetString(2);
                    estPromo = reader.GetBoolean(3);
                }
                reader.Dispose();

                // When the latest row is a promotion, the cost is replaced by the cost of the
                // latest non-promotion row, while price and supplier stay from the promotion row.
                // For example, a promo row costing 8 over an older regular row costing 10 returns
                // cost 10. If no regular row exists, the promo cost is kept.
                if (estPromo) {
                    reader.Close();
                    commande.CommandText = "select coutachat from stock where idproduit = @idProd and est_promotion = 0 order by id desc limit 1";
                    reader = commande.ExecuteReader();
                    if (reader.Read()) cout = reader.GetDecimal(0);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return (cout, prix, fourn);
            }
            /// <summary>
            /// Retourne la liste des groupes de la transaction
            /// </summary>
            public List<Transaction.Groupe> GetLstGroupeExistantParTransac(MySqlCommand commande, int idTransac) {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // select * is read by position, so the column order of transactions_groupe decides
                // the four constructor arguments. The list comes back sorted by ordre.
                commande.CommandText = "select * from transactions_groupe where idtransaction = @idTransac order by ordre;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Groupe> lstGroupes = new List<Transaction.Groupe>();
                while (reader.Read()) {
                    lstGroupes.Add(new Transaction.Groupe(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3)));
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstGroupes;
            }
            /// <summary>
            /// Retourne le prochain ordre de création, si retourne 1 il n'y a aucun groupe pour cette transaction
            /// </summary>
            public int GetProchainOrdreParTransac(MySqlCommand commande, int idTransac) {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select ordre from transactions_groupe where idtransaction = @idTransac order by ordre desc limit 1;";
                MySqlDataReader reader = commande.ExecuteReader();
                int prochainOrdre = 0;
                if (reader.Read())
                    prochainOrdre = reader.GetInt32(0);
                reader.Dispose();
                commande.Parameters.Clear();
                // The highest existing ordre plus one. With ordres 1, 2 and 5 this returns 6. With
                // no group the start value 0 becomes 1.
                prochainOrdre++;
                return prochainOrdre;
            }
            /// <summary>
            /// Deletes the transaction's groups that no detail line uses, then renumbers the
            /// remaining groups consecutively from 1.
            /// </summary>
            public void DeleteGroupeInutilise(MySqlCommand commande, int idTransac) {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // The LEFT JOIN with the IS NULL test keeps only groups that no
                // transactions_detail row references, and only for this transaction.
                commande.CommandText = "delete gr from transactions_groupe as gr left join transactions_detail as dtl on dtl.idgroupe = gr.idgroupe_transaction where gr.idtransaction = @idTransac and dtl.idtransactions_detail is null;";
                commande.ExecuteNonQuery();
                // These parameters are added without values; the loop below sets them for each
                // row.
                commande.Parameters.Add("@idgroupe_transaction", MySqlDbType.Int32);
                commande.Parameters.Add("@ordre", MySqlDbType.Int32);
                commande.CommandText = "select idgroupe_transaction from transactions_groupe where idtransaction = @idTransac order by ordre;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<int> lstGr = new List<int>();
                while (reader.Read()) {
                    lstGr.Add(reader.GetInt32(0));
                }
                // The reader is closed before the updates run, since the connection cannot execute
                // while it is open.
                reader.Close();
                commande.CommandText = "update transactions_groupe set ordre = @ordre where idgroupe_transaction = @idgroupe_transaction;";
                // Renumbering keeps the previous ordre sequence and closes the gaps. Groups at 1,
                // 3 and 4 become 1, 2 and 3.
                int ordre = 0;
                foreach (int val in lstGr) {
                    ordre++;
                    ((MySqlParameter)commande.Parameters["@idgroupe_transaction"]).Value = val;
                    ((MySqlParameter)commande.Parameters["@ordre"]).Value = ordre;
                    commande.ExecuteNonQuery();
                }
                reader.Dispose();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Returns null when no group of the transaction has this exact name. If several rows
            /// match, only the first row read is used.
            /// </summary>
            public Transaction.Groupe GetGroupeTransactionParNom(MySqlCommand commande, int idTransaction, string nomGroupe) {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = nomGroupe;
                commande.CommandText = "select * from transactions_groupe where idtransaction = @idTransac and nom = @nom;";
                MySqlDataReader reader = commande.ExecuteReader();
                Transaction.Groupe grRetour = null;
                if (reader.Read()) grRetour = new Transaction.Groupe(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3));
                reader.Dispose();
                commande.Parameters.Clear();
                return grRetour;
            }
            public List<Entites.Projet> GetLstProjetsParIdLigneTransactionEtTransaction(MySqlCommand commande, int idTransac, int idligneTransac) {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@idligneTransac", MySqlDbType.Int32).Value = idligneTransac;
                commande.Parameters.Add("@type_produits", MySqlDbType.Int32).Value = 2;
                commande.Parameters.Add("@type_pose", MySqlDbType.Int32).Value = 1;
                // The if() in the WHERE clause requires id_sous_groupe = 0 only for product rows
                // (type_ligne 2). Other line types pass with 1=1.
                commande.CommandText = $"SELECT  * from transactions_conception_soumission WHERE  idtransaction = @idTransac AND id_ligne_transaction = @idligneTransac and " +
                    $"if(type_ligne = @type_produits,id_sous_groupe = 0,1=1);";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Projet> lstProjet = new List<Entites.Projet>();
                while (reader.Read()) {
                    // Columns 9 and 8 are passed in that order, columns 13 and 14 are passed as 0,
                    // and column 19 is assigned afterwards through GenererDansLaSoumission rather
                    // than through the constructor.
                    Entites.Projet proj = new Entites.Projet(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetDecimal(4), reader.GetInt32(5),
                        reader.GetInt32(6), (Entites.Projet.TypeLigne)reader.GetInt16(7), reader.GetInt32(9), reader.GetInt32(8), reader.GetString(10), reader.GetInt32(11), (Entites.Projet.TypeCategorie)reader.GetInt16(12), 0, 0,
                        reader.GetBoolean(15), reader.GetDecimal(16), reader.GetDecimal(17), reader.GetString(18), reader.GetInt32(20), reader.GetBoolean(21));
                    proj.GenererDansLaSoumission = reader.GetBoolean(19);
                    lstProjet.Add(proj);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstProjet;
            }
            /// <summary>
            /// Loads every installation-category row (type_categorie 1) of the transaction with its
            /// group name, ordering bounds, quoted cost and price and product number. When
            /// appliquercoutsoumission is true, Cout and Prix are replaced by the quoted values.
            /// </summary>
            public List<Entites.Projet> GetLstProjetInstallationParIdTransaction(MySqlCommand commande, int idTransac, bool appliquercoutsoumission = false) {
                int categorieInstallation = 1;
                int typeGroupe = (int)Entites.Projet.TypeLigne.groupe;
                int sousGroupe = 1;
                int produits = 2;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@installation", MySqlDbType.Int32).Value = categorieInstallation;
                commande.Parameters.Add("@type_ligne", MySqlDbType.Int32).Value = typeGroupe;
                commande.Parameters.Add("@sousgroupe", MySqlDbType.Int32).Value = sousGroupe;
                commande.Parameters.Add("@produits", MySqlDbType.Int32).Value = produits;
                // After cs.* (indices 0–21) the columns are: 22, the group name or ''. 23, for
                // group rows, the highest ordre_ligne among the group's subgroup lines and its
                // products without a subgroup, otherwise 0. 24 and 25, constant 0. 26–27, cost and
                // price of the linked transaction detail. 28–29, cost and price of the linked
                // installation detail. 30, the product number, NULL when no product joins.
                commande.CommandText = $"SELECT cs.*, ifnull(g.nom_groupe,''), if(cs.type_ligne = @type_ligne, ifnull(max_ordre.max_ordre_ligne,0),0), 0, 0, " +
                    $"ifnull(dtl.cout,0), ifnull(dtl.prix,0), ifnull(ins.cout,0), ifnull(ins.prix,0), pr.numero " +
                    $"FROM transactions_conception_soumission AS cs " +
                    $"LEFT JOIN transactions_conception_soumission AS g ON g.idgroupe = cs.idgroupe AND g.idtransaction = cs.idtransaction AND g.type_ligne = @type_ligne " +
                    $"AND g.type_categorie = @installation " +
                    $"LEFT JOIN (SELECT idtransaction, type_categorie, idgroupe, max(ordre_ligne) AS max_ordre_ligne FROM transactions_conception_soumission " +
                    $"WHERE idtransaction = @idTransac AND type_categorie = @installation AND ((id_sous_groupe > 0 AND type_ligne = @sousgroupe) OR (id_sous_groupe <= 0 AND type_ligne = @produits)) GROUP BY idtransaction, type_categorie, idgroupe) AS max_ordre ON max_ordre.idtransaction = cs.idtransaction AND " +
                    $"max_ordre.type_categorie = cs.type_categorie AND max_ordre.idgroupe = cs.idgroupe " +
                    $"left join transactions_detail as dtl on dtl.idtransactions_detail = cs.id_ligne_transaction " +
                    $"left join transactions_installation_detaille as ins on ins.idtransactions_installation_detaille = cs.id_ligne_installation " +
                    $"left join produit as pr on pr.id = cs.idproduit " +
                    $"WHERE cs.idtransaction = @idTransac AND cs.type_categorie = @installation;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Projet> lstProjet = new List<Entites.Projet>();
                List<Entites.Projet> lstGroupes = new List<Entites.Projet>();
                while (reader.Read()) {
                    Entites.Projet proj = new Entites.Projet(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetDecimal(4), reader.GetInt32(5),
                        reader.GetInt32(6), (Entites.Projet.TypeLigne)reader.GetInt16(7), reader.GetInt32(9), reader.GetInt32(8), reader.GetString(10), reader.GetInt32(11), (Entites.Projet.TypeCategorie)reader.GetInt16(12), reader.GetInt32(13), reader.GetInt32(14),
                        reader.GetBoolean(15), reader.GetDecimal(16), reader.GetDecimal(17), reader.GetString(18), reader.GetInt32(20), reader.GetBoolean(21));
                    proj.GenererDansLaSoumission = reader.GetBoolean(19);
                    proj.NomDuGroupeVM = reader.GetString(22);
                    proj.MaxOrdreGroupe = reader.GetInt32(23);
                    // Columns 24 and 25 are always 0, so subgroup rows and products inside a
                    // subgroup get their real values only in the second pass below.
                    if (proj.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe) {
                        proj.MaxOrdreGroupe = reader.GetInt32(24);
                    }
                    if (proj.TypeDeLigne == Entites.Projet.TypeLigne.produits && proj.IdSousGroupe > 0) {
                        proj.OrdreSousGroupe = reader.GetInt32(25);
                    }
                    // An installation line takes precedence over a transaction line when both ids
                    // are set. A row with neither keeps whatever quoted values the constructor
                    // set.
                    if (proj.IdLigneInstallation > 0) {
                        proj.CoutSoumission = reader.GetDecimal(28);
                        proj.PrixSoumission = reader.GetDecimal(29);
                        if (appliquercoutsoumission) {
                            proj.Cout = proj.CoutSoumission; proj.Prix = proj.PrixSoumission;
                        }
                    }
                    else if(proj.IdLigneTransaction > 0) {
                        proj.CoutSoumission = reader.GetDecimal(26);
                        proj.PrixSoumission = reader.GetDecimal(27);
                        if (appliquercoutsoumission) {
                            proj.Cout = proj.CoutSoumission; proj.Prix = proj.PrixSoumission;
                        }
                    }
                    if (!reader.IsDBNull(30)) proj.NumeroProduit = reader.GetString(30);
                    // EstUnique rows are moved into the pseudo-group -1 under a localized name.
                    // This happens before the group check below, so an EstUnique group row is
                    // added to lstGroupes under key -1.
                    if (proj.EstUnique) {
                        proj.IdGroupe = -1;
                        proj.NomDuGroupeVM = Langue.IsAnglais() ? "General group" : "Groupe générale";
                    }
                    lstProjet.Add(proj);
                    if (proj.TypeDeLigne == Entites.Projet.TypeLigne.groupe) lstGroupes.Add(proj);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                // get le max ordre pour chaque groupe
                Dictionary<int, int> dMaxOrdreParGroupe = lstGroupes.GroupBy(p => p.IdGroupe).ToDictionary(p => p.Key, p => p.First().MaxOrdreGroupe);

                // Keys are (IdGroupe, IdSousGroupe) tuples. Tuple compares by value, so the
                // lookups below with fresh tuples find these entries. With duplicate subgroup
                // rows, the first row's OrdreLigne wins.
                Dictionary<Tuple<int, int>, int> dMaxOrdreParSousGroupe = lstProjet.Where(p => p.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)
                    .GroupBy(p => Tuple.Create(p.IdGroupe, p.IdSousGroupe)).ToDictionary(p => p.Key, p => p.First().OrdreLigne);

                // Gives, for each subgroup, the highest OrdreLigne among its products.
                Dictionary<Tuple<int, int>, int> dMaxOrdreParSousGroupeProduits = lstProjet.Where(p => p.TypeDeLigne == Entites.Projet.TypeLigne.produits && p.IdSousGroupe > 0)
                    .GroupBy(p => Tuple.Create(p.IdGroupe, p.IdSousGroupe)).ToDictionary(p => p.Key, p => p.Max(i => i.OrdreLigne));

                // For the general group -1 the bound is taken from the loaded rows: products
                // without a subgroup, plus subgroup lines. DefaultIfEmpty returns 0 when there are
                // none.
                int maxOrdreLigneGenerale = lstProjet.Where(p => p.IdGroupe == -1 && ((p.TypeDeLigne == Entites.Projet.TypeLigne.produits && p.IdSousGroupe == 0) ||
                p.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)).Select(p => p.OrdreLigne).DefaultIfEmpty(0).Max();

                // Group rows are skipped. For the others, the group bound is set first, and
                // subgroup rows then overwrite it with their own products' maximum. For example,
                // subgroup (5, 2) with OrdreLigne 3 and products at 1, 2 and 4 ends with
                // MaxOrdreGroupe 4, and each of those products gets OrdreSousGroupe 3.
                foreach (Entites.Projet proj in lstProjet.Where(p => p.TypeDeLigne != Entites.Projet.TypeLigne.groupe)) {
                    // The general bound is applied only when it is above 0; otherwise the value
                    // read from the query stays in place.
                    if (proj.IdGroupe == -1) { if (maxOrdreLigneGenerale > 0) proj.MaxOrdreGroupe = maxOrdreLigneGenerale; }
                    else { if (dMaxOrdreParGroupe.TryGetValue(proj.IdGroupe, out int rValue)) proj.MaxOrdreGroupe = rValue; }

                    if (proj.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe) { if (dMaxOrdreParSousGroupeProduits.TryGetValue(Tuple.Create(proj.IdGroupe, proj.IdSousGroupe), out int rValue)) proj.MaxOrdreGroupe = rValue; }

                    // A product inside a subgroup takes the subgroup line's own OrdreLigne as
                    // OrdreSousGroupe. When no subgroup line exists for that key, it keeps the 0
                    // read from column 25.
                    if (proj.TypeDeLigne == Entites.Projet.TypeLigne.produits && proj.IdSousGroupe > 0) { if (dMaxOrdreParSousGroupe.TryGetValue(Tuple.Create(proj.IdGroupe, proj.IdSousGroupe), out int rValue)) proj.OrdreSousGroupe = rValue; }
                }

                // Group rows are returned with the values the query gave them; the second pass
                // does not touch them.
                return lstProjet;
            }
        }
    }
}
