/*
 * Loads rows of the categories table into Categories objects through a MySqlCommand supplied by
 * the caller. Each method sets the command's text and any parameters, runs a reader, and maps
 * columns by ordinal position. It then disposes the reader and returns a single object or a list.
 * Four methods copy the same full-row mapping, so the categories table's column order must match
 * those ordinals, and any change to the mapping must be repeated in all four. Only the search
 * method uses its own narrower column list.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Categorie
        {
            /// <summary>
            /// Returns null when no category has this id; since idcategories is compared by
            /// equality, only the first matching row is mapped. The id goes in as a typed parameter
            /// rather than being pasted into the SQL text.
            /// </summary>
            public Categories GetCategorieParId(MySqlCommand commande, int idCat)
            {
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                commande.CommandText = "select * from categories where idcategories = @idCat;";

                // The reader stays open on the command's connection until it is disposed further
                // down, so the caller cannot run another command on that connection inside this
                // method.
                MySqlDataReader reader = commande.ExecuteReader();
                Categories cat = null;

                if (reader.Read())
                {
                    // Ordinals follow the table's column order: 0 is the id and 1 is the code
                    // passed to the constructor, and every later property is set from its fixed
                    // position.
                    cat = new Categories(reader.GetInt32(0), reader.GetString(1));
                    // Enum columns are read as 16-bit integers and cast with no range check. A
                    // stored value that no member names passes through as an undefined enum value
                    // instead of failing.
                    cat.ModeDeReservation = (Categories.ModeReservation)reader.GetInt16(2);
                    cat.AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)reader.GetInt16(3);
                    cat.RetourEnInv = (Categories.Retour)reader.GetInt16(4);
                    // Flag columns use Convert.ToBoolean on a short, so 0 gives false and any
                    // other value gives true; for example a stored 2 reads as true.
                    cat.InclureDansRapportVente = Convert.ToBoolean(reader.GetInt16(5));
                    cat.AffNbreBoiteLivraison = Convert.ToBoolean(reader.GetInt16(6));
                    cat.CalculQuantite = (Categories.CalculDeLaQuantite)reader.GetInt16(7);
                    // Columns read without an IsDBNull check, like these decimals and the strings
                    // below, are expected to be non-NULL; a NULL here makes the typed getter
                    // throw.
                    cat.ProfitMinimum = reader.GetDecimal(8);
                    cat.CalculProfit = reader.GetDecimal(9);
                    cat.CategorieAcomba = reader.GetString(10);
                    cat.DescriptionFr = reader.GetString(11);
                    cat.DescriptionAn = reader.GetString(12);
                    cat.EnLigne = Convert.ToBoolean(reader.GetInt16(13));
                    // Optional columns are guarded with IsDBNull. When the value is NULL the
                    // property keeps whatever default Categories gives it, rather than being set
                    // to zero or an empty string.
                    if (!reader.IsDBNull(14)) cat.EIdDelaiLivraisonAvecQteEnMain = reader.GetInt32(14);
                    cat.EAutoriserBackorder = Convert.ToBoolean(reader.GetInt16(15));
                    cat.EAfficherQuantite = Convert.ToBoolean(reader.GetInt16(16));
                    if (!reader.IsDBNull(17)) cat.ESEOTitleFrancais = reader.GetString(17);
                    if (!reader.IsDBNull(18)) cat.ESEOTitleAnglais = reader.GetString(18);
                    if (!reader.IsDBNull(19)) cat.ESEODescriptionFrancais = reader.GetString(19);
                    if (!reader.IsDBNull(20)) cat.ESEODescriptionAnglais = reader.GetString(20);
                    if (!reader.IsDBNull(21)) cat.ESEOTitleFrancaisProduit = reader.GetString(21);
                    if (!reader.IsDBNull(22)) cat.ESEOTitleAnglaisProduit = reader.GetString(22);
                    if (!reader.IsDBNull(23)) cat.ESEODescriptionFrancaisProduit = reader.GetString(23);
                    if (!reader.IsDBNull(24)) cat.ESEODescriptionAnglaisProduit = reader.GetString(24);
                    cat.IdCompteGLVente = reader.GetInt32(25);
                    cat.IdCompteGLAchat = reader.GetInt32(26);
                    cat.EShowOnHomePage = Convert.ToBoolean(reader.GetInt16(27));
                    cat.VisibiliteCategorie = (Categories.Visibilite)reader.GetInt16(28);
                    if (!reader.IsDBNull(29)) cat.EIdDelaiLivraisonSansQteEnMain = reader.GetInt32(29);
                    cat.EAfficherSpecificationsProduit = Convert.ToBoolean(reader.GetInt16(30));
                    cat.RapportDrataRaActif = Convert.ToBoolean(reader.GetInt16(31));
                    // Ordinal 32 is not read: the mapping jumps from 31 to 33, so the later
                    // positions still line up with the table only as long as that column stays in
                    // place.
                    cat.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(reader.GetInt16(33));
                    cat.CategoriePourStoreToile = Convert.ToBoolean(reader.GetInt16(34));
                    cat.TypeDeLot = (Categories.TypeLot)reader.GetInt16(35);
                    cat.ENePasInclureQteEnCommande = Convert.ToBoolean(reader.GetInt16(36));
                    cat.ENePasUnpublished = Convert.ToBoolean(reader.GetInt16(37));
                    if (!reader.IsDBNull(38)) cat.ShopifyTemplate = reader.GetString(38);
                    // Ordinal 39 is likewise not read, and column 40 is optional.
                    if (!reader.IsDBNull(40)) cat.ChampExclureMAJRegroupement = reader.GetString(40);
                }

                // The reader is disposed before the parameters are cleared and before returning.
                // That frees the connection for the caller's next command on the same object.
                reader.Dispose();
                // Removes @idCat so the parameter does not carry over into whatever the caller
                // runs next on this shared command.
                commande.Parameters.Clear();

                return cat;
            }

            /// <summary>
            /// Finds a product's category by joining produit to categories on categorieproduit.
            /// Selecting c.* makes the column ordinals match the categories table, so the mapping
            /// below is the same as in GetCategorieParId. It returns null when the product id does
            /// not exist, or when the inner join finds no category for it.
            /// </summary>
            public Categories GetCategorieParIdProduit (MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add ("@idProd", MySqlDbType.Int32).Value = idProduit;
                // The inner join drops products whose categorieproduit matches no categories row,
                // which leaves the reader empty.
                commande.CommandText = "select c.* from produit as p join categories as c on c.idcategories = p.categorieproduit where p.id = @idProd;";

                MySqlDataReader reader = commande.ExecuteReader ();
                Categories cat = null;

                // Only the first joined row is mapped; p.id is compared by equality and this is a
                // single read.
                if (reader.Read ())
                {
                    cat = new Categories(reader.GetInt32(0), reader.GetString(1));
                    cat.ModeDeReservation = (Categories.ModeReservation)reader.GetInt16(2);
                    cat.AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)reader.GetInt16(3);
                    cat.RetourEnInv = (Categories.Retour)reader.GetInt16(4);
                    cat.InclureDansRapportVente = Convert.ToBoolean(reader.GetInt16(5));
                    cat.AffNbreBoiteLivraison = Convert.ToBoolean(reader.GetInt16(6));
                    cat.CalculQuantite = (Categories.CalculDeLaQuantite)reader.GetInt16(7);
                    cat.ProfitMinimum = reader.GetDecimal(8);
                    cat.CalculProfit = reader.GetDecimal(9);
                    cat.CategorieAcomba = reader.GetString(10);
                    cat.DescriptionFr = reader.GetString(11);
                    cat.DescriptionAn = reader.GetString(12);
                    cat.EnLigne = Convert.ToBoolean(reader.GetInt16(13));
                    if (!reader.IsDBNull (14)) cat.EIdDelaiLivraisonAvecQteEnMain = reader.GetInt32 (14);
                    cat.EAutoriserBackorder = Convert.ToBoolean(reader.GetInt16(15));
                    cat.EAfficherQuantite = Convert.ToBoolean(reader.GetInt16(16));
                    if (!reader.IsDBNull (17)) cat.ESEOTitleFrancais = reader.GetString (17);
                    if (!reader.IsDBNull (18)) cat.ESEOTitleAnglais = reader.GetString (18);
                    if (!reader.IsDBNull (19)) cat.ESEODescriptionFrancais = reader.GetString (19);
                    if (!reader.IsDBNull (20)) cat.ESEODescriptionAnglais = reader.GetString (20);
                    if (!reader.IsDBNull (21)) cat.ESEOTitleFrancaisProduit = reader.GetString (21);
                    if (!reader.IsDBNull (22)) cat.ESEOTitleAnglaisProduit = reader.GetString (22);
                    if (!reader.IsDBNull (23)) cat.ESEODescriptionFrancaisProduit = reader.GetString (23);
                    if (!reader.IsDBNull (24)) cat.ESEODescriptionAnglaisProduit = reader.GetString (24);
                    cat.IdCompteGLVente = reader.GetInt32(25);
                    cat.IdCompteGLAchat = reader.GetInt32(26);
                    cat.EShowOnHomePage = Convert.ToBoolean(reader.GetInt16(27));
                    cat.VisibiliteCategorie = (Categories.Visibilite)reader.GetInt16(28);
                    if (!reader.IsDBNull (29)) cat.EIdDelaiLivraisonSansQteEnMain = reader.GetInt32 (29);
                    cat.EAfficherSpecificationsProduit = Convert.ToBoolean(reader.GetInt16(30));
                    cat.RapportDrataRaActif = Convert.ToBoolean(reader.GetInt16(31));
                    cat.SynchroniserMiseAJourRegroupement = Convert.ToBoolean (reader.GetInt16 (33));
                    cat.CategoriePourStoreToile = Convert.ToBoolean (reader.GetInt16 (34));
                    cat.TypeDeLot = (Categories.TypeLot)reader.GetInt16 (35);
                    cat.ENePasInclureQteEnCommande = Convert.ToBoolean (reader.GetInt16 (36));
                    cat.ENePasUnpublished = Convert.ToBoolean (reader.GetInt16 (37));
                    if (!reader.IsDBNull (38)) cat.ShopifyTemplate = reader.GetString (38);
                    // This mapping must stay identical to the other full-row methods, because the
                    // c.* projection gives exactly the categories column order.
                    if (!reader.IsDBNull (40)) cat.ChampExclureMAJRegroupement = reader.GetString (40);
                }

                // Same cleanup order as above: dispose the reader, then drop @idProd from the
                // shared command.
                reader.Dispose ();
                commande.Parameters.Clear();

                return cat;
            }


            /// <summary>
            /// Builds a lightweight list for search screens from an explicit column list, so its
            /// ordinals differ from the full-row methods: 0 id, 1 code, 2 and 3 descriptions, 4
            /// mode, 5 incidence flag, 6 online flag, 7 and 8 GL account descriptions. Properties
            /// that are not selected keep their defaults.
            /// </summary>
            public List<Categories> GetLstCategoriePourRecherche (MySqlCommand commande, bool anglais)
            {
                // The left joins keep categories whose sale or purchase GL account id matches no
                // comptes_gl row. ifnull turns the missing description into an empty string, so
                // GetString at ordinals 7 and 8 never meets NULL. Rows come back sorted by code.
                commande.CommandText = "select c.idcategories, c.code, c.descriptionfr, c.descriptionan, c.mode_reservation, c.aucune_incidence, c.en_ligne, ifnull(v.description, ''), ifnull(a.description, '') from categories as c left join comptes_gl as v on v.idcomptes_gl = c.idcompte_gl_vente left join comptes_gl as a on a.idcomptes_gl = c.idcompte_gl_achat order by c.code;";

                MySqlDataReader reader = commande.ExecuteReader();
                var lstCategorie = new List<Categories>();

                while (reader.Read())
                {
                    // Columns 2 and 3 are read without an IsDBNull check and must be non-NULL in
                    // every row.
                    Categories cat = new Categories(reader.GetInt32(0), reader.GetString(1));
                    cat.DescriptionFr = reader.GetString(2);
                    cat.DescriptionAn = reader.GetString(3);
                    cat.ModeDeReservation = (Categories.ModeReservation)reader.GetInt16(4);
                    cat.AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)reader.GetInt16(5);
                    cat.EnLigne = Convert.ToBoolean(reader.GetInt16(6));
                    cat.CompteGLVente = reader.GetString(7);
                    cat.CompteGLAchat = reader.GetString(8);
                    // DescriptionMobile holds a single language chosen by the flag; for example
                    // anglais set to true copies DescriptionAn and false copies DescriptionFr.
                    cat.DescriptionMobile = anglais ? cat.DescriptionAn : cat.DescriptionFr;

                    lstCategorie.Add(cat);
                }

                // No parameters are added in this method, so the clear that follows only removes
                // anything the caller left on the command.
                reader.Dispose();
                commande.Parameters.Clear();
                return lstCategorie;
            }

            /// <summary>
            /// Returns every category with the full-row mapping. The SQL has no ORDER BY, so list
            /// order is whatever the server returns. An empty table gives an empty list, not null.
            /// </summary>
            public List<Categories> GetLstCategorie(MySqlCommand commande)
            {
                // The select * ordinals are the same as in GetCategorieParId, and the mapping
                // below must stay in step with the other three copies.
                commande.CommandText = "select * from categories;";
                MySqlDataReader reader = commande.ExecuteReader();
                var lstCategorie = new List<Categories> ();

                while (reader.Read())
                {
                    Categories cat = new Categories(reader.GetInt32(0), reader.GetString(1));
                    cat.ModeDeReservation = (Categories.ModeReservation)reader.GetInt16(2);
                    cat.AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)reader.GetInt16(3);
                    cat.RetourEnInv = (Categories.Retour)reader.GetInt16(4);
                    cat.InclureDansRapportVente = Convert.ToBoolean(reader.GetInt16(5));
                    cat.AffNbreBoiteLivraison = Convert.ToBoolean(reader.GetInt16(6));
                    cat.CalculQuantite = (Categories.CalculDeLaQuantite)reader.GetInt16(7);
                    cat.ProfitMinimum = reader.GetDecimal(8);
                    cat.CalculProfit = reader.GetDecimal(9);
                    cat.CategorieAcomba = reader.GetString(10);
                    cat.DescriptionFr = reader.GetString(11);
                    cat.DescriptionAn = reader.GetString(12);
                    cat.EnLigne = Convert.ToBoolean(reader.GetInt16(13));
                    if (!reader.IsDBNull(14)) cat.EIdDelaiLivraisonAvecQteEnMain = reader.GetInt32(14);
                    cat.EAutoriserBackorder = Convert.ToBoolean(reader.GetInt16(15));
                    cat.EAfficherQuantite = Convert.ToBoolean(reader.GetInt16(16));
                    if (!reader.IsDBNull(17)) cat.ESEOTitleFrancais = reader.GetString(17);
                    if (!reader.IsDBNull(18)) cat.ESEOTitleAnglais = reader.GetString(18);
                    if (!reader.IsDBNull(19)) cat.ESEODescriptionFrancais = reader.GetString(19);
                    if (!reader.IsDBNull(20)) cat.ESEODescriptionAnglais = reader.GetString(20);
                    if (!reader.IsDBNull(21)) cat.ESEOTitleFrancaisProduit = reader.GetString(21);
                    if (!reader.IsDBNull(22)) cat.ESEOTitleAnglaisProduit = reader.GetString(22);
                    if (!reader.IsDBNull(23)) cat.ESEODescriptionFrancaisProduit = reader.GetString(23);
                    if (!reader.IsDBNull(24)) cat.ESEODescriptionAnglaisProduit = reader.GetString(24);
                    cat.IdCompteGLVente = reader.GetInt32(25);
                    cat.IdCompteGLAchat = reader.GetInt32(26);
                    cat.EShowOnHomePage = Convert.ToBoolean(reader.GetInt16(27));
                    cat.VisibiliteCategorie = (Categories.Visibilite)reader.GetInt16(28);
                    if (!reader.IsDBNull(29)) cat.EIdDelaiLivraisonSansQteEnMain = reader.GetInt32(29);
                    cat.EAfficherSpecificationsProduit = Convert.ToBoolean(reader.GetInt16(30));
                    cat.RapportDrataRaActif = Convert.ToBoolean(reader.GetInt16(31));
                    cat.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(reader.GetInt16(33));
                    cat.CategoriePourStoreToile = Convert.ToBoolean(reader.GetInt16(34));
                    cat.TypeDeLot = (Categories.TypeLot)reader.GetInt16(35);
                    cat.ENePasInclureQteEnCommande = Convert.ToBoolean(reader.GetInt16(36));
                    cat.ENePasUnpublished = Convert.ToBoolean(reader.GetInt16(37));
                    if (!reader.IsDBNull(38)) cat.ShopifyTemplate = reader.GetString(38);
                    if (!reader.IsDBNull(40)) cat.ChampExclureMAJRegroupement = reader.GetString(40);

                    // Each row becomes a new Categories instance, so objects in the list share no
                    // state.
                    lstCategorie.Add(cat);
                }

                // The parameter collection is left as it is here; this method adds none of its
                // own.
                reader.Dispose();
                return lstCategorie;
            }

            /// <summary>
            /// Returns the full-row categories whose mode_reservation is not 3, mapped the same way
            /// as GetLstCategorie. Under SQL comparison rules, a row with a NULL mode_reservation
            /// fails the &lt;&gt; test and is also left out.
            /// </summary>
            public List<Categories> GetLstCategorieIncidenceInventaire(MySqlCommand commande)
            {
                // The excluded mode is passed as a 16-bit parameter rather than written into the
                // SQL text, and it is cleared after reading.
                commande.Parameters.Add("@mode", MySqlDbType.Int16).Value = 3;
                commande.CommandText = "select * from categories where mode_reservation <> @mode;";

                MySqlDataReader reader = commande.ExecuteReader();
                var lstCategorie = new List<Categories>();

                while (reader.Read())
                {
                    // Same ordinal layout as the other select * methods; a change to the
                    // categories columns must be reflected here too.
                    Categories cat = new Categories(reader.GetInt32(0), reader.GetString(1));
                    cat.ModeDeReservation = (Categories.ModeReservation)reader.GetInt16(2);
                    cat.AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)reader.GetInt16(3);
                    cat.RetourEnInv = (Categories.Retour)reader.GetInt16(4);
                    cat.InclureDansRapportVente = Convert.ToBoolean(reader.GetInt16(5));
                    cat.AffNbreBoiteLivraison = Convert.ToBoolean(reader.GetInt16(6));
                    cat.CalculQuantite = (Categories.CalculDeLaQuantite)reader.GetInt16(7);
                    cat.ProfitMinimum = reader.GetDecimal(8);
                    cat.CalculProfit = reader.GetDecimal(9);
                    cat.CategorieAcomba = reader.GetString(10);
                    cat.DescriptionFr = reader.GetString(11);
                    cat.DescriptionAn = reader.GetString(12);
                    cat.EnLigne = Convert.ToBoolean(reader.GetInt16(13));
                    if (!reader.IsDBNull(14)) cat.EIdDelaiLivraisonAvecQteEnMain = reader.GetInt32(14);
                    cat.EAutoriserBackorder = Convert.ToBoolean(reader.GetInt16(15));
                    cat.EAfficherQuantite = Convert.ToBoolean(reader.GetInt16(16));
                    if (!reader.IsDBNull(17)) cat.ESEOTitleFrancais = reader.GetString(17);
                    if (!reader.IsDBNull(18)) cat.ESEOTitleAnglais = reader.GetString(18);
                    if (!reader.IsDBNull(19)) cat.ESEODescriptionFrancais = reader.GetString(19);
                    if (!reader.IsDBNull(20)) cat.ESEODescriptionAnglais = reader.GetString(20);
                    if (!reader.IsDBNull(21)) cat.ESEOTitleFrancaisProduit = reader.GetString(21);
                    if (!reader.IsDBNull(22)) cat.ESEOTitleAnglaisProduit = reader.GetString(22);
                    if (!reader.IsDBNull(23)) cat.ESEODescriptionFrancaisProduit = reader.GetString(23);
                    if (!reader.IsDBNull(24)) cat.ESEODescriptionAnglaisProduit = reader.GetString(24);
                    cat.IdCompteGLVente = reader.GetInt32(25);
                    cat.IdCompteGLAchat = reader.GetInt32(26);
                    cat.EShowOnHomePage = Convert.ToBoolean(reader.GetInt16(27));
                    cat.VisibiliteCategorie = (Categories.Visibilite)reader.GetInt16(28);
                    if (!reader.IsDBNull(29)) cat.EIdDelaiLivraisonSansQteEnMain = reader.GetInt32(29);
                    cat.EAfficherSpecificationsProduit = Convert.ToBoolean(reader.GetInt16(30));
                    cat.RapportDrataRaActif = Convert.ToBoolean(reader.GetInt16(31));
                    cat.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(reader.GetInt16(33));
                    cat.CategoriePourStoreToile = Convert.ToBoolean(reader.GetInt16(34));
                    cat.TypeDeLot = (Categories.TypeLot)reader.GetInt16(35);
                    cat.ENePasInclureQteEnCommande = Convert.ToBoolean(reader.GetInt16(36));
                    cat.ENePasUnpublished = Convert.ToBoolean(reader.GetInt16(37));
                    if (!reader.IsDBNull(38)) cat.ShopifyTemplate = reader.GetString(38);
                    if (!reader.IsDBNull(40)) cat.ChampExclureMAJRegroupement = reader.GetString(40);

                    lstCategorie.Add(cat);
                }

                reader.Dispose();
                // Clearing removes @mode, so a later call on the same command can add it again
                // without a leftover value.
                commande.Parameters.Clear();
                return lstCategorie;
            }
        }
    }
}
