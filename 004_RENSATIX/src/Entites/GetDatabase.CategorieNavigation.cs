/*
 * Reads and updates rows of the MySQL categories table and looks up rows of
 * categories_marge_profit. The first four methods let a caller move through categories ordered by
 * code: first, last, the one before a given code and the one after it. The other methods check
 * whether a code exists, check whether a category has a shopify_id, set the en_ligne flag, and
 * fetch a profit-margin row. Every method builds its own Connexion(true), fills that connection's
 * MySqlCommande with parameters and SQL, opens the connection, runs the command, then closes it
 * and clears the parameters before returning, so nothing carries over between calls.
 */
using MySqlConnector;
using System;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Class

        public partial class Categorie
        {
            /// <summary>
            /// Returns the category with the lowest code, or null when the table is empty. The row
            /// is mapped by column position, because the query is select *. Reordering or inserting
            /// columns in the table shifts every index below and silently mixes up the properties.
            /// </summary>
            public Categories GetPremiereCategorie()
            {
                // A new Connexion is created for each call. The using block disposes it even if
                // the read throws, although the explicit Close further down is then skipped.
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand comm = maConnexion.MySqlCommande;
                    // limit 1 combined with the ascending order keeps only the smallest code. If
                    // the table were empty, Read below would return false.
                    comm.CommandText = "select * from categories order by code limit 1;";
                    comm.Connection.Open();
                    MySqlDataReader dr = comm.ExecuteReader();

                    // Stays null unless Read finds a row, so callers must handle null for an empty
                    // table.
                    Categories categories = null;

                    // Only one row is read. With limit 1 there is never a second row.
                    if (dr.Read())
                    {
                        // Columns 0 and 1 go to the constructor. Every other property is assigned
                        // afterwards.
                        categories = new Categories(dr.GetInt32(0), dr.GetString(1));
                        // The smallint value is cast straight to the enum with no check. A value
                        // that has no named member still produces an enum value and does not
                        // throw.
                        categories.ModeDeReservation = (Categories.ModeReservation)dr.GetInt16(2);
                        categories.AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)dr.GetInt16(3);
                        categories.RetourEnInv = (Categories.Retour)dr.GetInt16(4);
                        // Convert.ToBoolean on a short gives true for any non-zero value. For
                        // example, 1 and 2 both give true and only 0 gives false.
                        categories.InclureDansRapportVente = Convert.ToBoolean(dr.GetInt16(5));
                        categories.AffNbreBoiteLivraison = Convert.ToBoolean(dr.GetInt16(6));
                        categories.CalculQuantite = (Categories.CalculDeLaQuantite)dr.GetInt16(7);
                        categories.ProfitMinimum = dr.GetDecimal(8);
                        categories.CalculProfit = dr.GetDecimal(9);
                        // The reads with no IsDBNull guard assume the column is never NULL,
                        // because a NULL there is not handled here. Only the guarded columns
                        // tolerate NULL.
                        categories.CategorieAcomba = dr.GetString(10);
                        categories.DescriptionFr = dr.GetString(11);
                        categories.DescriptionAn = dr.GetString(12);
                        categories.EnLigne = Convert.ToBoolean(dr.GetInt16(13));
                        // When column 14 is NULL the property is not assigned, so it keeps
                        // whatever value Categories gives it by default.
                        if (!dr.IsDBNull(14)) categories.EIdDelaiLivraisonAvecQteEnMain = dr.GetInt32(14);
                        categories.EAutoriserBackorder = Convert.ToBoolean(dr.GetInt16(15));
                        categories.EAfficherQuantite = Convert.ToBoolean(dr.GetInt16(16));
                        if (!dr.IsDBNull(17)) categories.ESEOTitleFrancais = dr.GetString(17);
                        if (!dr.IsDBNull(18)) categories.ESEOTitleAnglais = dr.GetString(18);
                        if (!dr.IsDBNull(19)) categories.ESEODescriptionFrancais = dr.GetString(19);
                        if (!dr.IsDBNull(20)) categories.ESEODescriptionAnglais = dr.GetString(20);
                        if (!dr.IsDBNull(21)) categories.ESEOTitleFrancaisProduit = dr.GetString(21);
                        if (!dr.IsDBNull(22)) categories.ESEOTitleAnglaisProduit = dr.GetString(22);
                        if (!dr.IsDBNull(23)) categories.ESEODescriptionFrancaisProduit = dr.GetString(23);
                        if (!dr.IsDBNull(24)) categories.ESEODescriptionAnglaisProduit = dr.GetString(24);
                        categories.IdCompteGLVente = dr.GetInt32(25);
                        categories.IdCompteGLAchat = dr.GetInt32(26);
                        categories.EShowOnHomePage = Convert.ToBoolean(dr.GetInt16(27));
                        categories.VisibiliteCategorie = (Categories.Visibilite)dr.GetInt16(28);
                        if (!dr.IsDBNull(29)) categories.EIdDelaiLivraisonSansQteEnMain = dr.GetInt32(29);
                        categories.EAfficherSpecificationsProduit = Convert.ToBoolean(dr.GetInt16(30));
                        categories.RapportDrataRaActif = Convert.ToBoolean(dr.GetInt16(31));
                        // Column 32 is skipped and the reads jump from 31 to 33, so that column's
                        // value is never placed on the object.
                        categories.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(dr.GetInt16(33));
                        categories.CategoriePourStoreToile = Convert.ToBoolean(dr.GetInt16(34));
                        categories.TypeDeLot = (Categories.TypeLot)dr.GetInt16(35);
                        categories.ENePasInclureQteEnCommande = Convert.ToBoolean(dr.GetInt16(36));
                        categories.ENePasUnpublished = Convert.ToBoolean(dr.GetInt16(37));
                        if (!dr.IsDBNull(38)) categories.ShopifyTemplate = dr.GetString(38);
                        // Column 39 is not read either, and column 41 and any columns after it are
                        // ignored.
                        if (!dr.IsDBNull(40)) categories.ChampExclureMAJRegroupement = dr.GetString(40);
                    }

                    // The connection is closed before Parameters.Clear and before the return. The
                    // reader is not closed separately.
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return categories;
                }
            }
            /// <summary>
            /// Mirror of GetPremiereCategorie that returns the category with the highest code, or
            /// null when the table is empty. The column mapping below is identical and has to be
            /// kept in step with the other three navigation methods.
            /// </summary>
            public Categories GetDerniereCategorie()
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand comm = maConnexion.MySqlCommande;
                    // Descending order with limit 1 picks the largest code. For codes A, B and C
                    // this returns C.
                    comm.CommandText = "select * from categories order by code desc limit 1;";
                    comm.Connection.Open();
                    MySqlDataReader dr = comm.ExecuteReader();

                    Categories categories = null;

                    if (dr.Read())
                    {
                        categories = new Categories(dr.GetInt32(0), dr.GetString(1));
                        categories.ModeDeReservation = (Categories.ModeReservation)dr.GetInt16(2);
                        categories.AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)dr.GetInt16(3);
                        categories.RetourEnInv = (Categories.Retour)dr.GetInt16(4);
                        categories.InclureDansRapportVente = Convert.ToBoolean(dr.GetInt16(5));
                        categories.AffNbreBoiteLivraison = Convert.ToBoolean(dr.GetInt16(6));
                        categories.CalculQuantite = (Categories.CalculDeLaQuantite)dr.GetInt16(7);
                        categories.ProfitMinimum = dr.GetDecimal(8);
                        categories.CalculProfit = dr.GetDecimal(9);
                        categories.CategorieAcomba = dr.GetString(10);
                        categories.DescriptionFr = dr.GetString(11);
                        categories.DescriptionAn = dr.GetString(12);
                        categories.EnLigne = Convert.ToBoolean(dr.GetInt16(13));
                        if (!dr.IsDBNull(14)) categories.EIdDelaiLivraisonAvecQteEnMain = dr.GetInt32(14);
                        categories.EAutoriserBackorder = Convert.ToBoolean(dr.GetInt16(15));
                        categories.EAfficherQuantite = Convert.ToBoolean(dr.GetInt16(16));
                        if (!dr.IsDBNull(17)) categories.ESEOTitleFrancais = dr.GetString(17);
                        if (!dr.IsDBNull(18)) categories.ESEOTitleAnglais = dr.GetString(18);
                        if (!dr.IsDBNull(19)) categories.ESEODescriptionFrancais = dr.GetString(19);
                        if (!dr.IsDBNull(20)) categories.ESEODescriptionAnglais = dr.GetString(20);
                        if (!dr.IsDBNull(21)) categories.ESEOTitleFrancaisProduit = dr.GetString(21);
                        if (!dr.IsDBNull(22)) categories.ESEOTitleAnglaisProduit = dr.GetString(22);
                        if (!dr.IsDBNull(23)) categories.ESEODescriptionFrancaisProduit = dr.GetString(23);
                        if (!dr.IsDBNull(24)) categories.ESEODescriptionAnglaisProduit = dr.GetString(24);
                        categories.IdCompteGLVente = dr.GetInt32(25);
                        categories.IdCompteGLAchat = dr.GetInt32(26);
                        categories.EShowOnHomePage = Convert.ToBoolean(dr.GetInt16(27));
                        categories.VisibiliteCategorie = (Categories.Visibilite)dr.GetInt16(28);
                        if (!dr.IsDBNull(29)) categories.EIdDelaiLivraisonSansQteEnMain = dr.GetInt32(29);
                        categories.EAfficherSpecificationsProduit = Convert.ToBoolean(dr.GetInt16(30));
                        categories.RapportDrataRaActif = Convert.ToBoolean(dr.GetInt16(31));
                        categories.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(dr.GetInt16(33));
                        categories.CategoriePourStoreToile = Convert.ToBoolean(dr.GetInt16(34));
                        categories.TypeDeLot = (Categories.TypeLot)dr.GetInt16(35);
                        categories.ENePasInclureQteEnCommande = Convert.ToBoolean(dr.GetInt16(36));
                        categories.ENePasUnpublished = Convert.ToBoolean(dr.GetInt16(37));
                        if (!dr.IsDBNull(38)) categories.ShopifyTemplate = dr.GetString(38);
                        if (!dr.IsDBNull(40)) categories.ChampExclureMAJRegroupement = dr.GetString(40);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return categories;
                }
            }
            /// <summary>
            /// Returns the category whose code comes just before catEnCours in the code ordering.
            /// It returns null when catEnCours is already the first code or lower than all codes.
            /// catEnCours does not itself need to exist in the table.
            /// </summary>
            public Categories GetPrecedenteCategorie(string catEnCours)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand comm = maConnexion.MySqlCommande;
                    // catEnCours is passed as a parameter, not concatenated into the SQL text. The
                    // parameter is added before CommandText is set, which works because the order
                    // of these two assignments does not matter before execution.
                    comm.Parameters.Add("@encours", MySqlDbType.String).Value = catEnCours;
                    // code < @encours together with descending order and limit 1 picks the nearest
                    // lower code. For codes A, B and C with catEnCours = C, the rows A and B
                    // qualify and B is returned. With catEnCours = A, no row qualifies and null is
                    // returned.
                    comm.CommandText = "select * from categories where code < @encours order by code desc limit 1;";
                    comm.Connection.Open();
                    MySqlDataReader dr = comm.ExecuteReader();

                    Categories categories = null;

                    if (dr.Read())
                    {
                        categories = new Categories(dr.GetInt32(0), dr.GetString(1));
                        categories.ModeDeReservation = (Categories.ModeReservation)dr.GetInt16(2);
                        categories.AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)dr.GetInt16(3);
                        categories.RetourEnInv = (Categories.Retour)dr.GetInt16(4);
                        categories.InclureDansRapportVente = Convert.ToBoolean(dr.GetInt16(5));
                        categories.AffNbreBoiteLivraison = Convert.ToBoolean(dr.GetInt16(6));
                        categories.CalculQuantite = (Categories.CalculDeLaQuantite)dr.GetInt16(7);
                        categories.ProfitMinimum = dr.GetDecimal(8);
                        categories.CalculProfit = dr.GetDecimal(9);
                        categories.CategorieAcomba = dr.GetString(10);
                        categories.DescriptionFr = dr.GetString(11);
                        categories.DescriptionAn = dr.GetString(12);
                        categories.EnLigne = Convert.ToBoolean(dr.GetInt16(13));
                        if (!dr.IsDBNull(14)) categories.EIdDelaiLivraisonAvecQteEnMain = dr.GetInt32(14);
                        categories.EAutoriserBackorder = Convert.ToBoolean(dr.GetInt16(15));
                        categories.EAfficherQuantite = Convert.ToBoolean(dr.GetInt16(16));
                        if (!dr.IsDBNull(17)) categories.ESEOTitleFrancais = dr.GetString(17);
                        if (!dr.IsDBNull(18)) categories.ESEOTitleAnglais = dr.GetString(18);
                        if (!dr.IsDBNull(19)) categories.ESEODescriptionFrancais = dr.GetString(19);
                        if (!dr.IsDBNull(20)) categories.ESEODescriptionAnglais = dr.GetString(20);
                        if (!dr.IsDBNull(21)) categories.ESEOTitleFrancaisProduit = dr.GetString(21);
                        if (!dr.IsDBNull(22)) categories.ESEOTitleAnglaisProduit = dr.GetString(22);
                        if (!dr.IsDBNull(23)) categories.ESEODescriptionFrancaisProduit = dr.GetString(23);
                        if (!dr.IsDBNull(24)) categories.ESEODescriptionAnglaisProduit = dr.GetString(24);
                        categories.IdCompteGLVente = dr.GetInt32(25);
                        categories.IdCompteGLAchat = dr.GetInt32(26);
                        categories.EShowOnHomePage = Convert.ToBoolean(dr.GetInt16(27));
                        categories.VisibiliteCategorie = (Categories.Visibilite)dr.GetInt16(28);
                        if (!dr.IsDBNull(29)) categories.EIdDelaiLivraisonSansQteEnMain = dr.GetInt32(29);
                        categories.EAfficherSpecificationsProduit = Convert.ToBoolean(dr.GetInt16(30));
                        categories.RapportDrataRaActif = Convert.ToBoolean(dr.GetInt16(31));
                        categories.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(dr.GetInt16(33));
                        categories.CategoriePourStoreToile = Convert.ToBoolean(dr.GetInt16(34));
                        categories.TypeDeLot = (Categories.TypeLot)dr.GetInt16(35);
                        categories.ENePasInclureQteEnCommande = Convert.ToBoolean(dr.GetInt16(36));
                        categories.ENePasUnpublished = Convert.ToBoolean(dr.GetInt16(37));
                        if (!dr.IsDBNull(38)) categories.ShopifyTemplate = dr.GetString(38);
                        if (!dr.IsDBNull(40)) categories.ChampExclureMAJRegroupement = dr.GetString(40);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return categories;
                }
            }
            /// <summary>
            /// Returns the category whose code comes just after catEnCours, or null when there is
            /// none. Together with GetPrecedenteCategorie it lets a caller step through the codes
            /// one at a time, and null marks the end in each direction.
            /// </summary>
            public Categories GetSuivanteCategorie(string catEnCours)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand comm = maConnexion.MySqlCommande;
                    comm.Parameters.Add("@encours", MySqlDbType.String).Value = catEnCours;
                    // code > @encours together with ascending order and limit 1 picks the nearest
                    // higher code. For codes A, B and C with catEnCours = A, the result is B. With
                    // catEnCours = C, the result is null.
                    comm.CommandText = "select * from categories where code > @encours order by code limit 1;";
                    comm.Connection.Open();
                    MySqlDataReader dr = comm.ExecuteReader();

                    Categories categories = null;

                    if (dr.Read())
                    {
                        categories = new Categories(dr.GetInt32(0), dr.GetString(1));
                        categories.ModeDeReservation = (Categories.ModeReservation)dr.GetInt16(2);
                        categories.AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)dr.GetInt16(3);
                        categories.RetourEnInv = (Categories.Retour)dr.GetInt16(4);
                        categories.InclureDansRapportVente = Convert.ToBoolean(dr.GetInt16(5));
                        categories.AffNbreBoiteLivraison = Convert.ToBoolean(dr.GetInt16(6));
                        categories.CalculQuantite = (Categories.CalculDeLaQuantite)dr.GetInt16(7);
                        categories.ProfitMinimum = dr.GetDecimal(8);
                        categories.CalculProfit = dr.GetDecimal(9);
                        categories.CategorieAcomba = dr.GetString(10);
                        categories.DescriptionFr = dr.GetString(11);
                        categories.DescriptionAn = dr.GetString(12);
                        categories.EnLigne = Convert.ToBoolean(dr.GetInt16(13));
                        if (!dr.IsDBNull(14)) categories.EIdDelaiLivraisonAvecQteEnMain = dr.GetInt32(14);
                        categories.EAutoriserBackorder = Convert.ToBoolean(dr.GetInt16(15));
                        categories.EAfficherQuantite = Convert.ToBoolean(dr.GetInt16(16));
                        if (!dr.IsDBNull(17)) categories.ESEOTitleFrancais = dr.GetString(17);
                        if (!dr.IsDBNull(18)) categories.ESEOTitleAnglais = dr.GetString(18);
                        if (!dr.IsDBNull(19)) categories.ESEODescriptionFrancais = dr.GetString(19);
                        if (!dr.IsDBNull(20)) categories.ESEODescriptionAnglais = dr.GetString(20);
                        if (!dr.IsDBNull(21)) categories.ESEOTitleFrancaisProduit = dr.GetString(21);
                        if (!dr.IsDBNull(22)) categories.ESEOTitleAnglaisProduit = dr.GetString(22);
                        if (!dr.IsDBNull(23)) categories.ESEODescriptionFrancaisProduit = dr.GetString(23);
                        if (!dr.IsDBNull(24)) categories.ESEODescriptionAnglaisProduit = dr.GetString(24);
                        categories.IdCompteGLVente = dr.GetInt32(25);
                        categories.IdCompteGLAchat = dr.GetInt32(26);
                        categories.EShowOnHomePage = Convert.ToBoolean(dr.GetInt16(27));
                        categories.VisibiliteCategorie = (Categories.Visibilite)dr.GetInt16(28);
                        if (!dr.IsDBNull(29)) categories.EIdDelaiLivraisonSansQteEnMain = dr.GetInt32(29);
                        categories.EAfficherSpecificationsProduit = Convert.ToBoolean(dr.GetInt16(30));
                        categories.RapportDrataRaActif = Convert.ToBoolean(dr.GetInt16(31));
                        categories.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(dr.GetInt16(33));
                        categories.CategoriePourStoreToile = Convert.ToBoolean(dr.GetInt16(34));
                        categories.TypeDeLot = (Categories.TypeLot)dr.GetInt16(35);
                        categories.ENePasInclureQteEnCommande = Convert.ToBoolean(dr.GetInt16(36));
                        categories.ENePasUnpublished = Convert.ToBoolean(dr.GetInt16(37));
                        if (!dr.IsDBNull(38)) categories.ShopifyTemplate = dr.GetString(38);
                        if (!dr.IsDBNull(40)) categories.ChampExclureMAJRegroupement = dr.GetString(40);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return categories;
                }
            }

            /// <summary>
            /// Reports whether at least one category has exactly this code. Only idcategories is
            /// selected because the method needs to know whether any row exists, not what the row
            /// contains.
            /// </summary>
            public bool ExisteParNumero(string numero)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand comm = maConnexion.MySqlCommande;
                    comm.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                    comm.CommandText = "select idcategories from categories where code = @num;";
                    comm.Connection.Open();
                    MySqlDataReader dr = comm.ExecuteReader();

                    // HasRows is true as soon as one row matches, so duplicate codes also give
                    // true. A null numero is sent as a parameter value and is not checked here.
                    bool existe = dr.HasRows;

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return existe;
                }
            }
            /// <summary>
            /// Returns true only when a category with this id exists and its shopify_id is not
            /// NULL. An unknown id and a NULL shopify_id both give false, so the result does not
            /// tell the two cases apart.
            /// </summary>
            public bool SynchroniseEnLigne(int idCategorie)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand comm = maConnexion.MySqlCommande;
                    comm.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
                    comm.CommandText = "select shopify_id from categories where idcategories = @idCat;";

                    comm.Connection.Open();
                    MySqlDataReader dr = comm.ExecuteReader();

                    bool enLigne = false;
                    // The && short-circuits: IsDBNull(0) is only evaluated when Read has found a
                    // row, so an empty result never touches column 0.
                    if (dr.Read() && !dr.IsDBNull(0)) //si exécution, c'est que une categorie à été trouvé dans la bd
                        enLigne = true;

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return enLigne;
                }
            }
            /// <summary>
            /// Writes the en_ligne flag of one category. The number of affected rows is not
            /// checked, so an id that matches no row completes silently without any change.
            /// </summary>
            public void UpdateEnLigne(int idCategorie, bool enLigne)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand comm = maConnexion.MySqlCommande;
                    comm.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
                    // Convert.ToInt16(bool) stores true as 1 and false as 0. This is the same
                    // encoding the readers above turn back into a bool with Convert.ToBoolean.
                    comm.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = Convert.ToInt16(enLigne);
                    // The where clause matches on idcategories, so at most the rows with that id
                    // are changed and no other category is touched.
                    comm.CommandText = "update categories set en_ligne = @enLigne where idcategories = @idCat;";

                    comm.Connection.Open();
                    comm.ExecuteNonQuery();

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
            }
            /// <summary>
            /// Looks up the margin and profit settings for a category, supplier and manufacturer
            /// combination. It returns null when no row matches all three. When several rows match,
            /// only the first one the reader returns is used.
            /// </summary>
            public Categories.MargeProfit GetMargeProfit(int idCat, int idFourn, string fabricant)
            {
                // A null fabricant is replaced by an empty string, because the SQL uses =
                // @fabricant and a comparison with NULL never matches. As a result, a null
                // argument finds the rows stored with an empty fabricant.
                if (fabricant == null) fabricant = string.Empty;
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand comm = maConnexion.MySqlCommande;
                    comm.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                    comm.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    // This parameter is typed through DbType.String, unlike the MySqlDbType values
                    // used elsewhere. Both forms set the parameter type on the MySqlConnector
                    // parameter.
                    comm.Parameters.Add("@fabricant", DbType.String).Value = fabricant;
                    // All three conditions must match. For example, idCat 5 and idFourn 12 with a
                    // fabricant that differs from the stored one return null, even if a row for 5
                    // and 12 exists.
                    comm.CommandText = "select * from categories_marge_profit where idcategorie = @idCat and idfournisseur = @idFourn and fabricant = @fabricant;";
                    comm.Connection.Open();
                    MySqlDataReader dr = comm.ExecuteReader();

                    Categories.MargeProfit margeProfit = null;

                    // Columns 0 to 2 are read without a NULL check and passed directly to the
                    // constructor. Columns 3 to 6 are optional and are collected first as nullable
                    // values.
                    if (dr.Read())
                    {
                        decimal? margeMin = null;
                        // A NULL minimum margin becomes null instead of 0. This lets the
                        // MargeProfit object tell a missing value apart from an explicit zero.
                        if (!dr.IsDBNull(3)) margeMin = dr.GetDecimal(3);
                        decimal? margeMax = null;
                        if (!dr.IsDBNull(4)) margeMax = dr.GetDecimal(4);
                        decimal? profit = null;
                        if (!dr.IsDBNull(5)) profit = dr.GetDecimal(5);
                        DateTime? periode = null;
                        // The period column is read as a DateTime only when it is present.
                        // Otherwise it stays null.
                        if (!dr.IsDBNull(6)) periode = dr.GetDateTime(6);
                        // Constructor arguments follow the column order 0 to 6 of
                        // categories_marge_profit. Changing the table's column order changes which
                        // value lands in which argument.
                        margeProfit = new Categories.MargeProfit(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), margeMin, margeMax, profit, periode);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    // Returns null when no matching row was found. Callers have to test for null
                    // before using the margins.
                    return margeProfit;
                }
            }
        }

        #endregion
    }
}
