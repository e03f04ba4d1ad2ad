/*
 * Reads and writes product characteristics, online-sale settings and suggested products through
 * MySqlConnector commands taken from a Connexion. Each method creates its own Connexion in a using
 * block and takes its MySqlCommand. It binds parameters, runs one query (or a select followed by
 * updates), closes the connection and clears the parameters before returning. Readers map columns
 * by position into entity objects, so the select lists and table column order define the mapping.
 * The "next order" methods return the highest ordre plus one, and the resequencing methods rewrite
 * ordre as 1..n. The grouping display variants take their labels from a RegroupementApi list
 * fetched before the connection opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Produit
        {
            #region Action

            /// <summary>
            /// Sets the delivery-delay id used when quantity is on hand. It is written on every
            /// online stock row whose product has an online listing in the given subcategory. A
            /// non-positive id is replaced with null before it is bound, and a null argument stays
            /// null, so 0 or -1 is never written as an id.
            /// </summary>
            public void SetDelaiLivraisonAvecQteParSousCategorie(int idSousCat, int? idDtlLivraison)
            {
                // The HasValue check comes first because comparing a null int? with <= 0 is false
                // anyway; only a present value of 0 or below gets nulled, e.g. -3 → null, 7 → 7.
                if (idDtlLivraison.HasValue)
                    if(idDtlLivraison <= 0)
                    idDtlLivraison = null;

                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idSousCat;
                    cmd.Parameters.Add("@dtl", MySqlConnector.MySqlDbType.Int32).Value = idDtlLivraison;
                    // The join through stock to produit_en_ligne limits the update to
                    // stock_en_ligne rows whose product is listed in subcategory @id; rows without
                    // such a listing are not changed.
                    cmd.CommandText = $"update stock_en_ligne as stck_ligne" +
                        $" join stock as stck on stck.id = stck_ligne.idstock" +
                        $" join produit_en_ligne as p_ligne on p_ligne.idproduit = stck.idproduit and p_ligne.idsous_categorie = @id" +
                        $" set stck_ligne.iddelai_livraison_avec_qte_enmain = @dtl;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same update as SetDelaiLivraisonAvecQteParSousCategorie, but it targets the delay
            /// column used when no quantity is on hand. The same non-positive-to-null rule applies
            /// to the id.
            /// </summary>
            public void SetDelaiLivraisonSansQteParSousCategorie(int idSousCat, int? idDtlLivraison)
            {
                if (idDtlLivraison.HasValue)
                    if (idDtlLivraison <= 0)
                        idDtlLivraison = null;

                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idSousCat;
                    cmd.Parameters.Add("@dtl", MySqlConnector.MySqlDbType.Int32).Value = idDtlLivraison;
                    // Only the target column differs from the previous method's statement; the
                    // join and subcategory filter are identical.
                    cmd.CommandText = $"update stock_en_ligne as stck_ligne" +
                        $" join stock as stck on stck.id = stck_ligne.idstock" +
                        $" join produit_en_ligne as p_ligne on p_ligne.idproduit = stck.idproduit and p_ligne.idsous_categorie = @id" +
                        $" set stck_ligne.iddelai_livraison_sans_qte_enmain = @dtl;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Turns off online sale for a product by setting en_ligne to 0 on every stock row of
            /// that product. A product with no stock rows leaves the table unchanged, and
            /// stock_en_ligne rows are not touched.
            /// </summary>
            public void DesactiverLaVenteEnLigne(int idProduit)
            {
                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@id", DbType.Int32).Value = idProduit;
                    cmd.CommandText = $"update stock set en_ligne = 0 where idproduit = @id;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            #endregion

            #region Caracteristique

            /// <summary>
            /// Loads every row of the characteristic/filter parameter table without filtering or
            /// sorting. database and address are handed straight to Connexion, so a caller can read
            /// the table from another database or server.
            /// </summary>
            public List<Parametre.CaracteristiqueFiltre> GetCaracteristiquesEtFiltres(string database = null, string address = null)
            {
                using (Connexion Connect = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.CommandText = $"select * from parametre_en_ligne_caracteristique_filtre;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    // Column 3 is read as a 16-bit integer and passed to Convert.ToBoolean, so any
                    // non-zero value gives true, e.g. 2 → true and 0 → false. Column 4 is cast
                    // directly to the CaracteristiqueRensatix enum, and a number with no named
                    // member still produces an enum value.
                    List<Parametre.CaracteristiqueFiltre> lst = new List<Parametre.CaracteristiqueFiltre>();
                    // Fields are read by position, so the table's column order must stay id,
                    // French name, English name, filter flag, Rensatix characteristic.
                    while (sqlData.Read())
                        lst.Add(new Parametre.CaracteristiqueFiltre(sqlData.GetInt32(0))
                        {
                            NomFrancais = sqlData.GetString(1),
                            NomAnglais = sqlData.GetString(2),
                            Filtre = Convert.ToBoolean(sqlData.GetInt16(3)),
                            CaracteristiqueDeRensatix = (Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix)sqlData.GetInt16(4)
                        });
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns a product's characteristics with no ORDER BY, so their order is whatever the
            /// database returns, unlike the display variants, which sort by ordre. Columns 0 and 1
            /// go to the constructor and columns 2 to 4 fill the names and the order, which ties
            /// this mapping to the column layout of produit_caracteristique.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Caracteristique> GetCaracteristiquesParProduit(int idProduit, string database = null, string address = null) 
            {
                using (Connexion Connect = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    cmd.CommandText = $"select cp.* from produit_caracteristique as cp where cp.idproduit = @idProd;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Produit.Caracteristique> lst = new List<RENSATIX.Entites.Produit.Caracteristique>();
                    while (sqlData.Read())
                        lst.Add(new RENSATIX.Entites.Produit.Caracteristique(sqlData.GetInt32(0), sqlData.GetInt32(1))
                        {
                            NomFr = sqlData.GetString(2),
                            NomAn = sqlData.GetString(3),
                            Ordre = sqlData.GetInt16(4),
                        });
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns the characteristics stored for one combination of sub-options, unsorted. A
            /// row matches only when all three sub-option ids equal the combination's, so the
            /// combination is identified by the ordered triple and swapping two ids finds different
            /// rows.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique> GetCaracteristiquesParCombinaison(RENSATIX.Entites.Produit.Option.Combinaison combinaison, string database = null, string address = null)
            {
                using (Connexion Connect = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idOpt01", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption01;
                    cmd.Parameters.Add("@idOpt02", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption02;
                    cmd.Parameters.Add("@idOpt03", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption03;
                    cmd.CommandText = $"select * from produit_sous_option_combinaison_caracteristique " +
                        $"where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique> lst = new List<RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique>();
                    while (sqlData.Read())
                        lst.Add(new RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique(sqlData.GetInt32(0), sqlData.GetInt32(1), sqlData.GetInt32(2), sqlData.GetInt32(3))
                        {
                            NomFr = sqlData.GetString(4),
                            NomAn = sqlData.GetString(5),
                            Ordre = sqlData.GetInt16(6)
                        });
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }


            /// <summary>
            /// Display variant that sorts by ordre and joins the parameter table to add the
            /// characteristic's French and English labels. The join is inner, so a characteristic
            /// whose id has no parameter row is left out of the result instead of being returned
            /// without a label.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Caracteristique> GetCaracteristiquesParProduitPourAffichage(int idProduit) 
            {
                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    // cp.* is selected first so positions 0 to 4 match
                    // GetCaracteristiquesParProduit, and the two joined labels land at 5 and 6.
                    cmd.CommandText = $"select cp.*, p.nom_fr, p.nom_an from produit_caracteristique as cp" +
                        $" join parametre_en_ligne_caracteristique_filtre as p on p.idcaracteristique_filtre = cp.idcaracteristique" +
                        $" where cp.idproduit = @idProd order by cp.ordre;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Produit.Caracteristique> lst = new List<RENSATIX.Entites.Produit.Caracteristique>();
                    while (sqlData.Read())
                        lst.Add(new RENSATIX.Entites.Produit.Caracteristique(sqlData.GetInt32(0), sqlData.GetInt32(1))
                        {
                            NomFr = sqlData.GetString(2),
                            NomAn = sqlData.GetString(3),
                            Ordre = sqlData.GetInt16(4),
                            CaracteristiqueFrToString = sqlData.GetString(5),
                            CaracteristiqueAnToString = sqlData.GetString(6)
                        });
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Gives the same result shape as GetCaracteristiquesParProduitPourAffichage, but the
            /// labels come from the list returned by RegroupementApi.GetLstParametreCaracteristique
            /// instead of a SQL join. A characteristic with no matching parameter is still
            /// returned, with its label properties left as the constructor set them.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Caracteristique> GetCaracteristiquesParProduitPourAffichageRegroupement(int idProduit)
            {
                // This call runs before the Connexion is created, so no database connection is
                // open while it executes.
                List<Parametre.CaracteristiqueFiltre> parametreCaracteristiques = RegroupementApi.GetLstParametreCaracteristique();

                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    cmd.CommandText = $"select cp.* from produit_caracteristique as cp" +
                        $" where cp.idproduit = @idProd order by cp.ordre;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Produit.Caracteristique> lst = new List<RENSATIX.Entites.Produit.Caracteristique>();
                    while (sqlData.Read())
                    {
                        RENSATIX.Entites.Produit.Caracteristique carac = new RENSATIX.Entites.Produit.Caracteristique(sqlData.GetInt32(0), sqlData.GetInt32(1))
                        {
                            NomFr = sqlData.GetString(2),
                            NomAn = sqlData.GetString(3),
                            Ordre = sqlData.GetInt16(4)
                        }; 
                        // Find scans the list and returns the first match or null. The loop
                        // therefore costs rows × parameters comparisons, e.g. 10 characteristics
                        // against 50 parameters means up to 500 checks.
                        Parametre.CaracteristiqueFiltre parametre = parametreCaracteristiques.Find(c => c.IdCaracteristiqueFiltre == carac.IdCaracteristique);
                        if (parametre != null)
                        {
                            carac.CaracteristiqueFrToString = parametre.NomFrancais;
                            carac.CaracteristiqueAnToString = parametre.NomAnglais;
                        }
                        lst.Add(carac);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Display variant for a combination: rows are sorted by ordre and labelled through an
            /// inner join. A combination characteristic with no parameter row is dropped from the
            /// result.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique> GetCaracteristiquesParCombinaisonPourAffichage(RENSATIX.Entites.Produit.Option.Combinaison combinaison)
            {
                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idOpt01", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption01;
                    cmd.Parameters.Add("@idOpt02", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption02;
                    cmd.Parameters.Add("@idOpt03", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption03;
                    // The seven combination columns from cp.* come first, so the joined labels are
                    // read at positions 7 and 8.
                    cmd.CommandText = $"select cp.*, p.nom_fr, p.nom_an from produit_sous_option_combinaison_caracteristique as cp" +
                        $" join parametre_en_ligne_caracteristique_filtre as p on p.idcaracteristique_filtre = cp.idcaracteristique" +
                        $" where cp.idsous_option_01 = @idOpt01 and cp.idsous_option_02 = @idOpt02 and cp.idsous_option_03 = @idOpt03 order by cp.ordre;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique> lst = new List<RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique>();
                    while (sqlData.Read())
                        lst.Add(new RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique(sqlData.GetInt32(0), sqlData.GetInt32(1), sqlData.GetInt32(2), sqlData.GetInt32(3))
                        {
                            NomFr = sqlData.GetString(4),
                            NomAn = sqlData.GetString(5),
                            Ordre = sqlData.GetInt16(6),
                            CaracteristiqueFrToString = sqlData.GetString(7),
                            CaracteristiqueAnToString = sqlData.GetString(8)
                        });
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Combination counterpart of GetCaracteristiquesParProduitPourAffichageRegroupement:
            /// labels are merged in memory from the RegroupementApi list. Unmatched characteristics
            /// are kept without labels.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique> GetCaracteristiquesParCombinaisonPourAffichageRegroupement(RENSATIX.Entites.Produit.Option.Combinaison combinaison)
            {
                List<Parametre.CaracteristiqueFiltre> parametreCaracteristiques = RegroupementApi.GetLstParametreCaracteristique();

                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idOpt01", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption01;
                    cmd.Parameters.Add("@idOpt02", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption02;
                    cmd.Parameters.Add("@idOpt03", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption03;
                    cmd.CommandText = $"select cp.* from produit_sous_option_combinaison_caracteristique as cp " +
                        $" where cp.idsous_option_01 = @idOpt01 and cp.idsous_option_02 = @idOpt02 and cp.idsous_option_03 = @idOpt03 order by cp.ordre;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique> lst = new List<RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique>();
                    while (sqlData.Read())
                    {
                        RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique carac = new RENSATIX.Entites.Produit.Option.Combinaison.Caracteristique(sqlData.GetInt32(0), sqlData.GetInt32(1), sqlData.GetInt32(2), sqlData.GetInt32(3))
                        {
                            NomFr = sqlData.GetString(4),
                            NomAn = sqlData.GetString(5),
                            Ordre = sqlData.GetInt16(6)
                        };
                        // Matching uses IdCaracteristique, the same key the SQL join uses in
                        // GetCaracteristiquesParCombinaisonPourAffichage.
                        Parametre.CaracteristiqueFiltre parametre = parametreCaracteristiques.Find(c => c.IdCaracteristiqueFiltre == carac.IdCaracteristique);
                        if (parametre != null)
                        {
                            carac.CaracteristiqueFrToString = parametre.NomFrancais;
                            carac.CaracteristiqueAnToString = parametre.NomAnglais;
                        }
                        lst.Add(carac);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns one more than the highest ordre among the product's characteristics, or 1
            /// when the product has none. Gaps are not filled: existing orders 1, 2 and 5 give 6,
            /// not 3.
            /// </summary>
            public int GetProchainOrdreCaracteristique(int idProduit)
            {
                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    // Sorting descending with limit 1 returns the maximum ordre as a single row,
                    // or no row when the product has no characteristics.
                    cmd.CommandText = $"select ordre from produit_caracteristique where idproduit = @idProd order by ordre desc limit 1;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    // Starting at 0 makes the empty case return 1 after the increment below.
                    int ordre = 0;
                    if (sqlData.Read())
                        ordre = sqlData.GetInt16(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    ordre++;
                    return ordre;
                }
            }

            /// <summary>
            /// Same computation as GetProchainOrdreCaracteristique, but for the characteristics of
            /// one combination matched on all three sub-option ids; no rows gives 1.
            /// </summary>
            public int GetProchainOrdreCaracteristiquePourCombinaison(RENSATIX.Entites.Produit.Option.Combinaison combinaison)
            {
                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idOpt01", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption01;
                    cmd.Parameters.Add("@idOpt02", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption02;
                    cmd.Parameters.Add("@idOpt03", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption03;
                    cmd.CommandText = $"select ordre from produit_sous_option_combinaison_caracteristique " +
                        $"where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 order by ordre desc limit 1;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    int ordre = 0;
                    if (sqlData.Read())
                        ordre = sqlData.GetInt16(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    ordre++;
                    return ordre;
                }
            }

            /// <summary>
            /// Renumbers a product's characteristics to 1, 2, 3… in their current ordre, e.g.
            /// orders 2, 5 and 9 become 1, 2 and 3. The select and every update run on the same
            /// command and open connection.
            /// </summary>
            public void ResequencerOrdreCaracteristique(int idProduit)
            {
                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    // Rows that share an ordre value come back in an order the database chooses,
                    // so their relative position after renumbering is not fixed.
                    cmd.CommandText = $"select idcaracteristique from produit_caracteristique where idproduit = @idProd order by ordre;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<int> lst = new List<int>();
                    while (sqlData.Read())
                        lst.Add(sqlData.GetInt32(0));
                    // The reader is disposed before the command is reused because a MySQL
                    // connection cannot run another command while a data reader on it is still
                    // open.
                    sqlData.Dispose();
                    // @idProd stays bound from the select and is reused by the update; only
                    // @idCarac and @ordre change for each row.
                    cmd.Parameters.Add("@idCarac", MySqlConnector.MySqlDbType.Int32);
                    cmd.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int16);
                    cmd.CommandText = $"update produit_caracteristique set ordre = @ordre where idproduit = @idProd and idcaracteristique = @idCarac;";
                    // The lambda captures ordre and increments it after each update, so list
                    // position n gets order n starting at 1. The updates run one by one with no
                    // transaction in this code, so an exception partway leaves the earlier rows
                    // already renumbered.
                    int ordre = 1; lst.ForEach(id => {
                        cmd.Parameters["@idCarac"].Value = id;
                        cmd.Parameters["@ordre"].Value = ordre;
                        cmd.ExecuteNonQuery();
                        ordre++;
                    });
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Renumbers the characteristics of one combination to 1..n in their current order,
            /// using the same select-then-update pattern as ResequencerOrdreCaracteristique.
            /// </summary>
            public void ResequencerOrdreCombinaisonCaracteristique(RENSATIX.Entites.Produit.Option.Combinaison combinaison)
            {
                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idOpt01", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption01;
                    cmd.Parameters.Add("@idOpt02", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption02;
                    cmd.Parameters.Add("@idOpt03", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption03;
                    cmd.CommandText = $"select idcaracteristique from produit_sous_option_combinaison_caracteristique where " +
                        $"idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 order by ordre;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<int> lst = new List<int>();
                    while (sqlData.Read())
                        lst.Add(sqlData.GetInt32(0));
                    sqlData.Dispose();
                    // The three sub-option parameters stay bound from the select and also restrict
                    // each update to this combination's rows.
                    cmd.Parameters.Add("@idCarac", MySqlConnector.MySqlDbType.Int32);
                    cmd.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int16);
                    cmd.CommandText = $"update produit_sous_option_combinaison_caracteristique set ordre = @ordre " +
                        $"where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 and idcaracteristique = @idCarac;";
                    int ordre = 1; lst.ForEach(id => {
                        cmd.Parameters["@idCarac"].Value = id;
                        cmd.Parameters["@ordre"].Value = ordre;
                        cmd.ExecuteNonQuery();
                        ordre++;
                    });
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Collects each distinct French value stored for a characteristic in either the
            /// product table or the combination table. union all keeps duplicates across the two
            /// selects and the outer distinct removes them, so a value used in both tables appears
            /// once; the order of the array is not specified.
            /// </summary>
            public string[] GetCaracteristiqueCustomSourceFr(int idCaracteristique)
            {
                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idCarac", MySqlConnector.MySqlDbType.Int32).Value = idCaracteristique;
                    cmd.CommandText = $"select distinct(Nom) from (select nom_fr Nom from produit_caracteristique where idcaracteristique = @idCarac" +
                        $" union all select nom_fr Nom from produit_sous_option_combinaison_caracteristique where idcaracteristique = @idCarac) x";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<string> lst = new List<string>();
                    while (sqlData.Read())
                        lst.Add(sqlData.GetString(0));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst.ToArray();
                }
            }

            /// <summary>
            /// English counterpart of GetCaracteristiqueCustomSourceFr, reading nom_an from both
            /// tables and returning each distinct value once.
            /// </summary>
            public string[] GetCaracteristiqueCustomSourceAn(int idCaracteristique)
            {
                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idCarac", MySqlConnector.MySqlDbType.Int16).Value = idCaracteristique;
                    cmd.CommandText = $"select distinct(Nom) from (select nom_an Nom from produit_caracteristique where idcaracteristique = @idCarac" +
                        $" union all select nom_an Nom from produit_sous_option_combinaison_caracteristique where idcaracteristique = @idCarac) x";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<string> lst = new List<string>();
                    while (sqlData.Read())
                        lst.Add(sqlData.GetString(0));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst.ToArray();
                }
            }

            #endregion

            #region Suggere

            /// <summary>
            /// Lists the products suggested for a master product, with the suggested product's
            /// number, descriptions and category descriptions. Columns 7 and 8 each hold the id of
            /// some stock row of the suggested product, or 0 through ifnull when none qualifies.
            /// Column 7 needs en_ligne = 1, and column 8 needs a stock_en_ligne row with a non-null
            /// shopify_id.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Suggere> GetLstProduitSuggere(int idProd)
            {
                using (Connexion Connect = new Connexion())
                {
                    MySqlConnector.MySqlCommand cmd = Connect.MySqlCommande;

                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProd;
                    // Inner joins on produit and categories drop any suggestion whose product row
                    // or category row does not exist.
                    cmd.CommandText = $"select sug.idproduit_maitre, sug.idproduit_suggere" +
                        $", p.numero, p.descriptionfr, p.descriptionan" + //2
                        $", c.descriptionfr, c.descriptionan" + //5
                        $", ifnull((select stck.id from stock as stck where stck.idproduit = sug.idproduit_suggere and stck.en_ligne = 1 limit 1),0)" + //7
                        $", ifnull((select stck.id from stock as stck join stock_en_ligne as param on param.idstock = stck.id and param.shopify_id is not null where stck.idproduit = sug.idproduit_suggere limit 1),0)" + //8
                        $" from produit_suggere as sug" +
                        $" join produit as p on p.id = sug.idproduit_suggere" +
                        $" join categories as c on c.idcategories = p.categorieproduit" +
                        $" where sug.idproduit_maitre = @idProd;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader sqlData = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Produit.Suggere> lst = new List<RENSATIX.Entites.Produit.Suggere>();
                    // Convert.ToBoolean turns any found stock id into true and 0 into false, e.g.
                    // stock id 42 → EnLigne true, and no qualifying row → 0 → SyncVersShopify
                    // false.
                    while (sqlData.Read())
                        lst.Add(new RENSATIX.Entites.Produit.Suggere(sqlData.GetInt32(0), sqlData.GetInt32(1))
                        {
                            Code = sqlData.GetString(2),
                            DescriptionFr = sqlData.GetString(3),
                            DescriptionAn = sqlData.GetString(4),
                            CategorieFr = sqlData.GetString(5),
                            CategorieAn = sqlData.GetString(6),
                            EnLigne = Convert.ToBoolean(sqlData.GetInt32(7)),
                            SyncVersShopify = Convert.ToBoolean(sqlData.GetInt32(8)),
                        });
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            #endregion
        }
    }
}
