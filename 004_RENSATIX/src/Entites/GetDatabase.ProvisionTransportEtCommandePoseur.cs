/*
 * Reads supplier transport agreements and installer orders from a MySQL database and turns each
 * result row into an entity object. The query methods all follow one sequence: create a Connexion
 * in a using block, take its command, bind typed parameters, set the SQL text, open the
 * connection, read columns by ordinal position with a MySqlDataReader, then close the connection
 * and clear the parameters. The six single-order lookups share one column mapping that depends on
 * the column order of commande_poseur. Four of them walk one transaction's orders by ascending
 * idcommande_poseur: first, last, previous and next. Some methods take database and address
 * arguments that are passed straight to the Connexion constructor.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;


namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ProvisionTransport
        {
            /// <summary>
            /// Obtient le % de surcharge en cours pour la catégorie d'un fournisseur
            /// </summary>
            /// <param name="idFourn"></param>
            /// <param name="idCat"></param>
            /// <returns></returns>
            public Decimal GetSurcharge(int idFourn, int idCat)
            {
                // The using block disposes the Connexion when the block exits, including when the
                // query throws before the explicit Close further down.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // Both values go in as typed Int32 parameters bound to the @ names in the SQL,
                    // so they are never pasted into the command text.
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                    // If several rows match the supplier and category pair, only the first row the
                    // server returns is used. The query has no ORDER BY, so which row that is is
                    // not fixed.
                    cmd.CommandText = "select surcharge from entente_fournisseur_detail where idfournisseur = @idFourn and idcategorie = @idCat;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // 0 is the result when no row matches, so a caller cannot tell a missing
                    // agreement from a 0% surcharge. For example, idFourn 5 with idCat 12 and no
                    // detail row returns 0.
                    Decimal retour = 0;
                    if (reader.Read())
                        retour = reader.GetDecimal(0);
                    cmd.Connection.Close();
                    // Removes the @idFourn and @idCat bindings from the command before returning.
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Renvoi une liste complète des fournisseurs, catégories et provision unitaire, loin, fréquence, afficher/surcharger
            /// </summary>
            /// <returns></returns>
            public List<frmListeEntentes.EntenteTransport> GetLstEntentesPourAffichage()
            {
                // The Connexion is disposed at the end of the block whatever the outcome of the
                // query.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // A UNION ALL of three selects with the same 13 columns in the same order, so
                    // the rows line up by position. The first select gives one header row (Type 0)
                    // per active supplier that has an entente_fournisseur row. The second gives
                    // one header row per active supplier that has detail rows but no
                    // entente_fournisseur row: the left join keeps only rows where e is null, and
                    // GROUP BY collapses them to one row per supplier. In that second select the e
                    // columns are null. The third select gives one Type 1 row per supplier and
                    // category.
                    cmd.CommandText = "select f.idfournisseur IdFourn, 0 IdCat, f.nom Fourn, '' Cat, '' CatAn, 0, 0, '', '', e.jour_livraison, " +
                                                "e.afficher_entente, 0 Type, e.detail_entente Detail from entente_fournisseur as e join fournisseur_s as f on " + 
                                                "f.idfournisseur = e.idfournisseur and f.actif = 1 union all select f.idfournisseur IdFourn, 0 IdCat, f.nom Fourn, '' Cat, '' CatAn, " +
                                                "0, 0, '', '', e.jour_livraison, e.afficher_entente, 0 Type,e.detail_entente Detail " +
                                                "from entente_fournisseur_detail as dtl left join entente_fournisseur as e on e.idfournisseur = dtl.idfournisseur join fournisseur_s as " +
                                                "f on f.idfournisseur = dtl.idfournisseur and f.actif = 1 where e.idfournisseur is null group by dtl.idfournisseur union all " + 
                                                "select dtl.idfournisseur IdFourn, dtl.idcategorie IdCat, f.nom Fourn, c.descriptionfr Cat, c.descriptionan CatAn, " +
                                                "dtl.provision_unitaire, dtl.provision_fixe, ty.descriptionfr, ty.descriptionan, '', ifnull(e.afficher_entente, 1), 1 Type,'' Detail " +
                                                "from entente_fournisseur_detail as dtl join fournisseur_s as f on f.idfournisseur = dtl.idfournisseur and f.actif = 1 join categories as " + 
                                                "c on c.idcategories = dtl.idcategorie left join typeentite as ty on ty.id = dtl.frequence " +
                                                "left join entente_fournisseur as e on e.idfournisseur = dtl.idfournisseur ";
                    // Sorting by Fourn, then IdFourn, keeps each supplier's rows together even
                    // when two suppliers share a name. Inside a supplier, the header row's empty
                    // category sorts before non-empty category names, so it comes first. The
                    // language only changes which category column orders the detail rows.
                    if (Langue.IsAnglais())
                        cmd.CommandText += "order by Fourn, IdFourn, CatAn, IdCat;";
                    else
                        cmd.CommandText += "order by Fourn, IdFourn, Cat, IdCat;";
                    // The ORDER BY clause has just been appended, so the command text is complete
                    // at this point.
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<frmListeEntentes.EntenteTransport> lstFinale = new List<frmListeEntentes.EntenteTransport>();
                    // Columns are read by position, so any change to the select lists must keep
                    // the 13-column order used below.
                    while (reader.Read())
                    {
                        frmListeEntentes.EntenteTransport obj = new frmListeEntentes.EntenteTransport();
                        obj.IdFournisseur = reader.GetInt32(0);
                        obj.IdCategorie = reader.GetInt32(1);
                        obj.Fournisseur = reader.GetString(2);
                        obj.CategorieFr = reader.GetString(3);
                        obj.CategorieAn = reader.GetString(4);
                        // Header rows carry the literal 0 in both provision columns. Detail rows
                        // carry provision_unitaire and provision_fixe.
                        obj.ProvisionUnitaire = reader.GetFloat(5);
                        obj.ProvisionFixe = reader.GetFloat(6);
                        // Frequency descriptions are null for a detail row whose frequence has no
                        // matching typeentite row. A null leaves the property at its default.
                        if (!reader.IsDBNull(7))
                            obj.FrequenceFr = reader.GetString(7);
                        if (!reader.IsDBNull(8))
                            obj.FrequenceAn = reader.GetString(8);
                        // jour_livraison is null for header rows from the second select, because
                        // they have no entente_fournisseur row. Detail rows always carry an empty
                        // string here.
                        if (!reader.IsDBNull(9))
                            obj.JourLivraison = reader.GetString(9);
                        // The flag is read as a 16-bit integer, and any non-zero value becomes
                        // true. Detail rows without an entente_fournisseur row get 1 through the
                        // query's IFNULL.
                        if (!reader.IsDBNull(10))
                            obj.AfficherProvision = Convert.ToBoolean(reader.GetInt16(10));
                        // The query's literal 0 (header) or 1 (detail) is cast directly, so the
                        // TypeLigne enum's underlying values must match those literals.
                        obj.TypeDeLigne = (frmListeEntentes.EntenteTransport.TypeLigne)reader.GetInt16(11);
                        if (!reader.IsDBNull(12))
                            obj.DetailEntente = reader.GetString(12);
                        lstFinale.Add(obj);
                    }
                    // Returns an empty list when no active supplier has agreement data.
                    cmd.Connection.Close();
                    return lstFinale;
                }
            }

            /// <summary>
            /// Méthode privée permettant de convertir un row de la base de données en objet DetailHistorque
            /// </summary>
            /// <param name="reader"></param>
            /// <returns></returns>
            private Entente.DetailHistorique GetDetailHistorique(MySqlDataReader reader)
            {
                // Expects the reader to already sit on a row whose first six columns are three
                // integers, a decimal, a start date and an optional end date. The method never
                // calls Read itself. A null end date becomes a null DateTime? instead of throwing.
                DateTime? fin = null;
                if (!reader.IsDBNull(5))
                    fin = reader.GetDateTime(5);

                // Values are passed in column order 0 to 4, followed by the optional end date from
                // column 5.
                return new Entente.DetailHistorique(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDecimal(3),
                                    reader.GetDateTime(4), fin);
            }
        }
        public partial class CommandePoseur
        {
            /// <summary>
            /// Holds no state; each query method opens its own connection.
            /// </summary>
            public CommandePoseur() { }

            /// <summary>
            /// Renvoi une commande poseur ou null si non trouvé
            /// </summary>
            /// <param name="num"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public RENSATIX.Entites.CommandePoseur GetCommandeParNumero(string num, string database = null, string address = null)
            {
                // The database and address arguments go to the Connexion unchanged and are null
                // when the caller omits them.
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlDbType.VarChar).Value = num;
                    // Because the query uses select *, the ordinal mapping below depends on the
                    // column order of commande_poseur. Adding or reordering columns shifts every
                    // index. The same mapping is repeated in all six single-order lookups, so they
                    // must be changed together.
                    cmd.CommandText = "select * from commande_poseur where numero = @num;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // Stays null when no row has this numero. If several rows share a numero, only
                    // the first one returned is mapped.
                    RENSATIX.Entites.CommandePoseur obj = null;
                    if (reader.Read())
                    {
                        // Columns 0 to 2 feed the constructor. Columns 3 to 7 and 13 are read
                        // without null checks, so those columns must be non-null.
                        obj = new RENSATIX.Entites.CommandePoseur(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2));
                        obj.IdLivraison = reader.GetInt32(3);
                        obj.DateLivraison = reader.GetDateTime(4);
                        obj.IdFournisseurService = reader.GetInt32(5);
                        obj.Commentaire = reader.GetString(6);
                        obj.IdOccurence = reader.GetInt32(7);
                        // Columns 8 to 12 are optional: a null leaves the matching property at its
                        // default value.
                        if (!reader.IsDBNull(8))
                            obj.DebutTravaux = reader.GetDateTime(8);
                        if (!reader.IsDBNull(9))
                            obj.FinTravaux = reader.GetDateTime(9);
                        if (!reader.IsDBNull(10))
                            obj.TauxHoraire = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11))
                            obj.IdTauxHoraire = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            obj.DescriptionTauxHoraire = reader.GetString(12);
                        // type_commande is read as a 16-bit integer and cast straight to the Type
                        // enum.
                        obj.TypeCommande = (RENSATIX.Entites.CommandePoseur.Type)reader.GetInt16(13);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return obj;
                }
            }

            /// <summary>
            /// Renvoi une commande poseur ou null si non trouvé
            /// </summary>
            /// <param name="idCommande"></param>
            /// <returns></returns>
            public RENSATIX.Entites.CommandePoseur GetCommandeParId(int idCommande)
            {
                // Same lookup pattern as the number-based search, but on the default Connexion
                // with no database or address override.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;
                    // Filters on idcommande_poseur, the same column the navigation methods below
                    // use for ordering.
                    cmd.CommandText = "select * from commande_poseur where idcommande_poseur = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // Null is returned when no order has this id.
                    RENSATIX.Entites.CommandePoseur obj = null;
                    if (reader.Read())
                    {
                        // Identical ordinal mapping to GetCommandeParNumero: columns 3 to 7 and 13
                        // required, 8 to 12 optional.
                        obj = new RENSATIX.Entites.CommandePoseur(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2));
                        obj.IdLivraison = reader.GetInt32(3);
                        obj.DateLivraison = reader.GetDateTime(4);
                        obj.IdFournisseurService = reader.GetInt32(5);
                        obj.Commentaire = reader.GetString(6);
                        obj.IdOccurence = reader.GetInt32(7);
                        if (!reader.IsDBNull(8))
                            obj.DebutTravaux = reader.GetDateTime(8);
                        if (!reader.IsDBNull(9))
                            obj.FinTravaux = reader.GetDateTime(9);
                        if (!reader.IsDBNull(10))
                            obj.TauxHoraire = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11))
                            obj.IdTauxHoraire = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            obj.DescriptionTauxHoraire = reader.GetString(12);
                        obj.TypeCommande = (RENSATIX.Entites.CommandePoseur.Type)reader.GetInt16(13);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return obj;
                }
            }

            /// <summary>
            /// Renvoi la première commande poseur visible pour un idtransaction ou null
            /// </summary>
            /// <param name="idTransac"></param>
            /// <returns></returns>
            public RENSATIX.Entites.CommandePoseur GetPremiereCommande(int idTransac)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Ascending order with limit 1 returns the lowest id for the transaction. For
                    // a transaction with orders 14, 17 and 22, the result is 14. With no orders,
                    // the result is null.
                    cmd.CommandText = "select * from commande_poseur where idtransaction = @idTransac order by idcommande_poseur limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Entites.CommandePoseur obj = null;
                    if (reader.Read())
                    {
                        // Same column mapping as the other single-order lookups.
                        obj = new RENSATIX.Entites.CommandePoseur(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2));
                        obj.IdLivraison = reader.GetInt32(3);
                        obj.DateLivraison = reader.GetDateTime(4);
                        obj.IdFournisseurService = reader.GetInt32(5);
                        obj.Commentaire = reader.GetString(6);
                        obj.IdOccurence = reader.GetInt32(7);
                        if (!reader.IsDBNull(8))
                            obj.DebutTravaux = reader.GetDateTime(8);
                        if (!reader.IsDBNull(9))
                            obj.FinTravaux = reader.GetDateTime(9);
                        if (!reader.IsDBNull(10))
                            obj.TauxHoraire = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11))
                            obj.IdTauxHoraire = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            obj.DescriptionTauxHoraire = reader.GetString(12);
                        obj.TypeCommande = (RENSATIX.Entites.CommandePoseur.Type)reader.GetInt16(13);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return obj;
                }
            }

            /// <summary>
            /// Renvoi la dernière commande poseur visible pour un idtransaction ou null
            /// </summary>
            /// <param name="idTransac"></param>
            /// <returns></returns>
            public RENSATIX.Entites.CommandePoseur GetDerniereCommande(int idTransac)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Descending order with limit 1 returns the highest id. For orders 14, 17 and
                    // 22, the result is 22.
                    cmd.CommandText = "select * from commande_poseur where idtransaction = @idTransac order by idcommande_poseur desc limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Entites.CommandePoseur obj = null;
                    if (reader.Read())
                    {
                        // Same column mapping as the other single-order lookups.
                        obj = new RENSATIX.Entites.CommandePoseur(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2));
                        obj.IdLivraison = reader.GetInt32(3);
                        obj.DateLivraison = reader.GetDateTime(4);
                        obj.IdFournisseurService = reader.GetInt32(5);
                        obj.Commentaire = reader.GetString(6);
                        obj.IdOccurence = reader.GetInt32(7);
                        if (!reader.IsDBNull(8))
                            obj.DebutTravaux = reader.GetDateTime(8);
                        if (!reader.IsDBNull(9))
                            obj.FinTravaux = reader.GetDateTime(9);
                        if (!reader.IsDBNull(10))
                            obj.TauxHoraire = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11))
                            obj.IdTauxHoraire = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            obj.DescriptionTauxHoraire = reader.GetString(12);
                        obj.TypeCommande = (RENSATIX.Entites.CommandePoseur.Type)reader.GetInt16(13);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return obj;
                }
            }

            /// <summary>
            /// Renvoi la commande dont l'id est juste précedent à celui passé en paramètre pour un idtransacction ou null
            /// </summary>
            /// <param name="idTransac"></param>
            /// <param name="idCommandeEnCours"></param>
            /// <returns></returns>
            public RENSATIX.Entites.CommandePoseur GetPrecedenteCommande(int idTransac, int idCommandeEnCours)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.Parameters.Add("@encours", MySqlDbType.Int32).Value = idCommandeEnCours;
                    // Strict less-than, then descending with limit 1, picks the nearest lower id.
                    // With orders 14, 17 and 22: @encours 17 gives 14, @encours 20 gives 17 (the
                    // current id does not have to exist), and @encours 14 gives null.
                    cmd.CommandText = "select * from commande_poseur where idtransaction = @idTransac and idcommande_poseur < @encours order by idcommande_poseur desc limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Entites.CommandePoseur obj = null;
                    if (reader.Read())
                    {
                        // Same column mapping as the other single-order lookups.
                        obj = new RENSATIX.Entites.CommandePoseur(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2));
                        obj.IdLivraison = reader.GetInt32(3);
                        obj.DateLivraison = reader.GetDateTime(4);
                        obj.IdFournisseurService = reader.GetInt32(5);
                        obj.Commentaire = reader.GetString(6);
                        obj.IdOccurence = reader.GetInt32(7);
                        if (!reader.IsDBNull(8))
                            obj.DebutTravaux = reader.GetDateTime(8);
                        if (!reader.IsDBNull(9))
                            obj.FinTravaux = reader.GetDateTime(9);
                        if (!reader.IsDBNull(10))
                            obj.TauxHoraire = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11))
                            obj.IdTauxHoraire = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            obj.DescriptionTauxHoraire = reader.GetString(12);
                        obj.TypeCommande = (RENSATIX.Entites.CommandePoseur.Type)reader.GetInt16(13);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return obj;
                }
            }

            /// <summary>
            /// Renvoi la commande dont l'id est juste suivant celui passé en paramètre pour un idtransacction ou null
            /// </summary>
            /// <param name="idTransac"></param>
            /// <param name="idCommandeEnCours"></param>
            /// <returns></returns>
            public RENSATIX.Entites.CommandePoseur GetSuivanteCommande(int idTransac, int idCommandeEnCours)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.Parameters.Add("@encours", MySqlDbType.Int32).Value = idCommandeEnCours;
                    // Strict greater-than, then ascending with limit 1, picks the nearest higher
                    // id. With orders 14, 17 and 22: @encours 17 gives 22, and @encours 22 gives
                    // null.
                    cmd.CommandText = "select * from commande_poseur where idtransaction = @idTransac and idcommande_poseur > @encours order by idcommande_poseur limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Entites.CommandePoseur obj = null;
                    if (reader.Read())
                    {
                        // Same column mapping as the other single-order lookups.
                        obj = new RENSATIX.Entites.CommandePoseur(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2));
                        obj.IdLivraison = reader.GetInt32(3);
                        obj.DateLivraison = reader.GetDateTime(4);
                        obj.IdFournisseurService = reader.GetInt32(5);
                        obj.Commentaire = reader.GetString(6);
                        obj.IdOccurence = reader.GetInt32(7);
                        if (!reader.IsDBNull(8))
                            obj.DebutTravaux = reader.GetDateTime(8);
                        if (!reader.IsDBNull(9))
                            obj.FinTravaux = reader.GetDateTime(9);
                        if (!reader.IsDBNull(10))
                            obj.TauxHoraire = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11))
                            obj.IdTauxHoraire = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            obj.DescriptionTauxHoraire = reader.GetString(12);
                        obj.TypeCommande = (RENSATIX.Entites.CommandePoseur.Type)reader.GetInt16(13);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return obj;
                }
            }

            /// <summary>
            /// Renvoi une liste des commande poseurs en fonction d'un idtransaction
            /// </summary>
            /// <param name="idTransac"></param>
            /// <returns></returns>
            public List<RENSATIX.Entites.CommandePoseur> GetLstcommandePoseurPourRecherche(int idTransac)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // The inner join on fournisseur_s drops any order whose idfournisseurservice
                    // has no supplier row. The query has no ORDER BY, so the row order is whatever
                    // the server returns.
                    cmd.CommandText = "select c.idcommande_poseur, c.numero, f.nom, c.debut_travaux, fin_travaux, c.commentaire, c.type_commande " +
                                            "from commande_poseur as c join fournisseur_s as f on f.idfournisseur = c.idfournisseurservice where c.idtransaction = @idTransac;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Entites.CommandePoseur> lst = new List<RENSATIX.Entites.CommandePoseur>();
                    while (reader.Read())
                    {
                        // The third constructor argument is fixed at 0 because the query does not
                        // select it. Delivery, occurrence and rate fields stay at their defaults.
                        RENSATIX.Entites.CommandePoseur obj = new RENSATIX.Entites.CommandePoseur(reader.GetInt32(0), reader.GetString(1), 0);
                        // Fournisseur gets the supplier name from the join, which the select *
                        // lookups do not fill.
                        obj.Fournisseur = reader.GetString(2);
                        if (!reader.IsDBNull(3))
                            obj.DebutTravaux = reader.GetDateTime(3);
                        if (!reader.IsDBNull(4))
                            obj.FinTravaux = reader.GetDateTime(4);
                        // commentaire is read without a null check, so it must be non-null for
                        // every order of the transaction.
                        obj.Commentaire = reader.GetString(5);
                        // Cast the same way as in the single-order lookups.
                        obj.TypeCommande = (RENSATIX.Entites.CommandePoseur.Type)reader.GetInt16(6);
                        lst.Add(obj);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Détermine si l'idoccurence de Surfadmin est déjà associé
            /// </summary>
            /// <param name="idOcc"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public bool ExisteParOccurence(int idOcc, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                    // Only existence matters here, so one id column and limit 1 are enough.
                    cmd.CommandText = "select idcommande_poseur from commande_poseur where idoccurence = @idOcc limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // HasRows reports whether at least one row came back without advancing the
                    // reader.
                    bool retour = reader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }



            /// <summary>
            /// Change la référence de l'idocc, date livraison ou les deux
            /// </summary>
            /// <param name="vieuxIdOcc"></param>
            /// <param name="date"></param>
            /// <param name="newIdOcc"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            public void UpdateDate(int vieuxIdOcc, DateTime date, int newIdOcc, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    // All three values are bound as parameters: the old occurrence id, the new
                    // date and the new occurrence id.
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@vieux", MySqlDbType.Int32).Value = vieuxIdOcc;
                    // With MySqlDbType.Date, only the date part of the argument is meant to be
                    // stored.
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                    cmd.Parameters.Add("@new", MySqlDbType.Int32).Value = newIdOcc;
                    // Both columns are always overwritten on every row with the old occurrence id.
                    // To change only the date, pass the same id as old and new, for example 40 and
                    // 40. To change only the id, pass the existing delivery date. If no row
                    // matches, nothing changes, and the affected-row count from ExecuteNonQuery is
                    // discarded.
                    cmd.CommandText = "update commande_poseur set date_livraison = @date, idoccurence = @new where idoccurence = @vieux;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }


            /// <summary>
            /// Renvoi une liste des installations moteurs par idtransaction
            /// </summary>
            /// <param name="idTransac"></param>
            /// <returns></returns>
            public List<RENSATIX.Entites.CommandePoseur.Installations> GetLstInstallationsParTransac(int idTransac)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.CommandText = "select dtl.idtransactions_detail, ins_dtl.idtransactions_installation_detaille, " +
                                        "if (ins_dtl.idlignetransaction is not null, concat(dtl.ligne, '.', ins_dtl.ordre), dtl.ligne) Ligne, " +
                                        "if (ins_dtl.idlignetransaction is not null, ifnull(p2.numero, ''), p.numero) Code, ifnull(ins_dtl.description, ifnull(dtl.description, '')) Description, " +
                                        "ifnull(ins_dtl.quantite, ifnull(dtl.qte_vendue, 0)) Quantite, ifnull(um2.codefr, ifnull(um.codefr, '')) UM, ifnull(ins_dtl.cout, ifnull(dtl.cout, 0)) Cout " +
                                        "from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence = 1 " +
                                        "left join unite_vente as um on um.id = dtl.idunite_mesure left join transactions_installation_detaille as ins_dtl on ins_dtl.idlignetransaction = dtl.idtransactions_detail " +
                                        "left join produit as p2 on p2.id = ins_dtl.idproduit left join unite_vente as um2 on um2.id = ins_dtl.idunite_mesure " +
                                        "where dtl.idtransaction = @idTransac order by dtl.ligne, ins_dtl.ordre;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Entites.CommandePoseur.Installations> lst = new List<RENSATIX.Entites.CommandePoseur.Installations>();
                    // Rows arrive sorted by line, then by installation order, so the installations
                    // of a line follow each other in the list.
                    while (reader.Read())
                    {
                        // Column 1 is null for a line with no installation rows, and the object
                        // then gets a null installation id.
                        int? idInstall = null;
                        if (!reader.IsDBNull(1))
                            idInstall = reader.GetInt32(1);
                        RENSATIX.Entites.CommandePoseur.Installations obj = new RENSATIX.Entites.CommandePoseur.Installations(reader.GetInt32(0), idInstall);
                        obj.Ligne = reader.GetString(2);
                        // In the no-installation case, Code comes from p.numero without IFNULL, so
                        // that product number must be non-null.
                        obj.Code = reader.GetString(3);
                        obj.Description = reader.GetString(4);
                        // Quantity and cost always have a value because the query falls back to 0.
                        obj.Quantite = reader.GetDecimal(5);
                        obj.UM = reader.GetString(6);
                        obj.Cout = reader.GetDecimal(7);
                        lst.Add(obj);
                    }
                    // Returns an empty list when the transaction has no lines in a category with
                    // aucune_incidence = 1.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
