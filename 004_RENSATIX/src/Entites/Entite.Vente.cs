/*
 * Maps customer price agreements and their client, product and category links onto MySQL tables,
 * and adds two row shapes that work out a net price and text in the client's language. Each write
 * method takes a MySqlCommand from the caller. It binds parameters, sets CommandText, runs the
 * command and then clears Parameters, so the same command can serve the next call. Insert on the
 * agreement reads the new key from LastInsertedId, and the nested rows carry that agreement id
 * through their constructors. On a client or category link, a discount and a price tier exclude
 * each other: writing a discount resets type_prix to 0, and writing a tier nulls all three
 * discounts.
 */
using System;
using System.Data;
using MySqlConnector;

namespace RENSATIX.Entites
{
    /// <summary>
    /// The agreement header row of entente_prix_client. IdEntente is its key, and every method here
    /// matches the row by it, except Insert, which assigns it.
    /// </summary>
    public class EntentePrixClient
    {
        public int IdEntente { get; set; }
        public string Nom { get; set; }
        public DateTime Date { get; set; }
        public DateTime? ValideJusquau { get; set; }
        /// <summary>
        /// Stored in prend_fin_apres_valide_jusquau as 0 or 1 through Convert.ToInt16, e.g. true
        /// becomes 1.
        /// </summary>
        public bool EntenteExpire { get; set; }
        /// <summary>
        /// Written as 0 or 1 to the defaut column by Insert and Update. AppliquerParDefaut clears
        /// that column on every other agreement but never touches this row.
        /// </summary>
        public bool Defaut { get; set; }
        public string GroupConcatClient;
        

        /// <summary>
        /// Price tier that a client or category uses instead of discounts. It is stored as its
        /// integer in type_prix, where 0 (na) means no tier; 0 is also what every discount update
        /// writes.
        /// </summary>
        public enum TypeDePrix
        {
            na = 0,
            prix1 = 1,
            prix2 = 2,
            prix3 = 3
        }

        public EntentePrixClient(int idEntente)
        {
            IdEntente = idEntente;
        }

        /// <summary>
        /// Sets defaut to 0 on all agreements except this id and leaves this row's own value as it
        /// is. For this agreement to end up as the default, its defaut must also be 1, which Insert
        /// or Update writes from Defaut.
        /// </summary>
        public void AppliquerParDefaut(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", DbType.Int32).Value = IdEntente;
            commande.CommandText = "update entente_prix_client set defaut = 0 where identente_prix_client <> @id;";
            commande.ExecuteNonQuery();
            // Clearing lets the caller reuse the command. If execution throws, this line is not
            // reached and the parameters stay bound on the command.
            commande.Parameters.Clear();
        }

        public void Delete(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdEntente;
            // Four statements run in one command and share the single @id binding. The product,
            // category and client link rows are removed before the header row, so no link is left
            // holding an agreement id that no longer exists.
            commande.CommandText = "delete from entente_prix_client_produit where identente = @id;delete from entente_prix_client_categorie where identente = @id;delete from entente_prix_client_client where identente = @id;delete from entente_prix_client where identente_prix_client = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Returns true when another agreement already has the same Nom. The agreement's own id is
        /// excluded, so checking a saved agreement does not match itself; with IdEntente at 0, only
        /// a row whose id is 0 would be skipped.
        /// </summary>
        public bool Exist(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdEntente;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            commande.CommandText = "select identente_prix_client from entente_prix_client where identente_prix_client <> @id and nom = @nom;";
            MySqlDataReader reader = commande.ExecuteReader();
            bool resultat = reader.HasRows;
            // The reader is disposed before returning because the connection cannot run another
            // command while a reader is open. Only HasRows is used, so no row data is read.
            reader.Dispose();
            commande.Parameters.Clear();
            return resultat;
        }

        public void Insert(MySqlCommand commande)
        {
            // An unset ValideJusquau equal to default(DateTime), 0001-01-01, is stored as NULL
            // instead of as that date.
            if (ValideJusquau != null && ValideJusquau.Value.Date == new DateTime().Date) ValideJusquau = null;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
            commande.Parameters.Add("@valide", MySqlDbType.Date).Value = ValideJusquau;
            commande.Parameters.Add("@expire", MySqlDbType.Int16).Value = Convert.ToInt16(EntenteExpire);
            commande.Parameters.Add("@defaut", MySqlDbType.Int16).Value = Convert.ToInt16(Defaut);
            // The values are positional. The leading null lets the key be generated, and the
            // remaining values must follow the table's column order: nom, date, valide_jusquau,
            // the expiry flag, then defaut.
            commande.CommandText = "insert into entente_prix_client values(null,@nom,@date,@valide,@expire,@defaut);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
            // LastInsertedId still reflects the insert just run after Parameters.Clear. From here
            // on, IdEntente holds the new key that the nested rows and later calls rely on.
            IdEntente = Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Rewrites every column of the row with this IdEntente, using the same empty-date rule as
        /// Insert. If no row has that id, nothing changes and no error is raised.
        /// </summary>
        public void Update(MySqlCommand commande)
        {
            if (ValideJusquau != null && ValideJusquau.Value.Date == new DateTime().Date) ValideJusquau = null;
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdEntente;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
            commande.Parameters.Add("@valide", MySqlDbType.Date).Value = ValideJusquau;
            commande.Parameters.Add("@expire", MySqlDbType.Int16).Value = Convert.ToInt16(EntenteExpire);
            commande.Parameters.Add("@defaut", MySqlDbType.Int16).Value = Convert.ToInt16(Defaut);
            commande.CommandText = "update entente_prix_client set nom = @nom, date = @date, valide_jusquau = @valide, prend_fin_apres_valide_jusquau = @expire, defaut = @defaut where identente_prix_client = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Sets prix_special to NULL on every product row of this agreement. The rows themselves
        /// stay, so the agreement's product list is kept.
        /// </summary>
        public void DeletePrixSpeciaux(MySqlCommand commande)
        {
            commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
            commande.CommandText = "update entente_prix_client_produit set prix_special = null where identente = @idEnt;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// One client's link to an agreement, keyed by identente and idclient, both fixed by the
        /// constructor. The descriptive fields after the pricing ones are filled by the caller and
        /// are not written by any method here.
        /// </summary>
        public class Client
        {
            public int IdEntente { get; }
            public int IdClient { get; }
            public int IdProduit;
            public decimal? Escompte { get; set; }
            public decimal? Escompte02 { get; set; }
            public decimal? Escompte03 { get; set; }
            public TypeDePrix TypePrix { get; set; }
            public string NomClient;
            public string NumeroClient;
            public string CleTri;
            public string Adresse;
            public string Ville;
            public string CodePostal;
            public string Province;
            public string BanniereRegion;
            public string Entente;
            public DateTime? ValideJusquau;
            public DateTime EntrerEnVigueur;
            public decimal? PrixSpecial;
            public bool Selectionner;
            public bool EntenteExpire;

            public Client(int idEntente, int idClient)
            {
                IdEntente = idEntente;
                IdClient = idClient;
            }

            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                // The three discounts are written as given, even when zero or negative. Only the
                // Update methods below turn such values into NULL.
                commande.Parameters.Add("@esc", DbType.Int32).Value = Escompte;
                commande.Parameters.Add("@esc2", DbType.Int32).Value = Escompte02;
                commande.Parameters.Add("@esc3", DbType.Int32).Value = Escompte03;
                // The enum is stored as its integer, e.g. TypeDePrix.prix2 stores 2.
                commande.Parameters.Add("@type", DbType.Int16).Value = (int)TypePrix;
                commande.CommandText = "insert into entente_prix_client_client values(@idEnt,@idClient,@esc,@esc2,@esc3,@type);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.CommandText = "delete from entente_prix_client_client where identente = @idEnt and idclient = @idClient;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdateEscompte(MySqlCommand commande)
            {
                // A discount of zero or less is saved as NULL, e.g. 0 and -0.05 both clear the
                // column.
                if (Escompte != null && Escompte <= 0) Escompte = null;
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                // The client condition sits inside an SQL comment, so this sets escompte on every
                // client row of the agreement, and @idClient is bound but unused. type_prix goes
                // back to 0 because a discount and a tier exclude each other.
                commande.CommandText = "update entente_prix_client_client set escompte = @esc, type_prix = 0 where identente = @idEnt /*and idclient = @idClient*/;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes all three discounts at once to this single client row, with the same
            /// zero-or-less-to-NULL rule, and resets the tier to 0.
            /// </summary>
            public void UpdateEscomptes(MySqlCommand commande)
            {
                if (Escompte != null && Escompte <= 0) Escompte = null;
                if (Escompte02 != null && Escompte02 <= 0) Escompte02 = null;
                if (Escompte03 != null && Escompte03 <= 0) Escompte03 = null;

                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                commande.Parameters.Add("@esc02", MySqlDbType.Decimal).Value = Escompte02;
                commande.Parameters.Add("@esc03", MySqlDbType.Decimal).Value = Escompte03;
                commande.CommandText = "update entente_prix_client_client set escompte = @esc, escompte_02 = @esc02, escompte_03 = @esc03, type_prix = 0 where identente = @idEnt and idclient = @idClient;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdateEscompte02(MySqlCommand commande)
            {
                if (Escompte02 != null && Escompte02 <= 0) Escompte02 = null;
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte02;
                // The client filter is commented out, as in UpdateEscompte, so every client row of
                // the agreement gets this second discount.
                commande.CommandText = "update entente_prix_client_client set escompte_02 = @esc, type_prix = 0 where identente = @idEnt /*and idclient = @idClient*/;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdateEscompte03(MySqlCommand commande)
            {
                if (Escompte03 != null && Escompte03 <= 0) Escompte03 = null;
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte03;
                // Likewise agreement-wide: every client row of the agreement gets this third
                // discount and has its tier reset.
                commande.CommandText = "update entente_prix_client_client set escompte_03 = @esc, type_prix = 0 where identente = @idEnt /*and idclient = @idClient*/;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdateTypePrix(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypePrix;
                // Sets the tier and nulls all three discounts on every client row of the
                // agreement, since the client condition is commented out. This is the reverse of
                // the discount updates, which reset the tier.
                commande.CommandText = "update entente_prix_client_client set type_prix = @type, escompte = null, escompte_02 = null, escompte_03 = null where identente = @idEnt /*and idclient = @idClient*/;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// One product on an agreement, with catalog data the caller fills in. Its methods write
        /// only the ids, the three tier prices and the special price.
        /// </summary>
        public class Produit
        {
            public int IdEntente { get; }
            public int IdProduit { get; }
            public string Numero;
            public string DescriptionFr;
            public string DescriptionAn;
            public string CategorieFr;
            public string CategorieAn;
            public string Fournisseur;
            public string CodeCategorie;
            public decimal PrixRegulier;
            public decimal Prix1;
            public decimal Prix2;
            public decimal Prix3;
            public decimal Cout;
            public decimal? PrixSpecial { get; set; }
            public bool Selectionner;

            public Produit(int idEntente, int idProduit)
            {
                IdEntente = idEntente;
                IdProduit = idProduit;
            }

            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                // The link row starts with a NULL special price and keeps it until
                // UpdatePrixSpecial stores one.
                commande.CommandText = "insert entente_prix_client_produit values(@idEnt,@idProd,null);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.CommandText = "delete from entente_prix_client_produit where identente = @idEnt and idproduit = @idProd;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes to the produit catalog row by product id, not to the agreement, so the change
            /// applies to that product everywhere. The decimal is sent as a single-precision float.
            /// </summary>
            public void UpdatePrix1(MySqlCommand commande)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@prix", MySqlDbType.Float).Value = Convert.ToSingle(Prix1);
                commande.CommandText = "update produit set prix1 = @prix where id = @idProd;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdatePrix2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@prix", MySqlDbType.Float).Value = Convert.ToSingle(Prix2);
                commande.CommandText = "update produit set prix2 = @prix where id = @idProd;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdatePrix3(MySqlCommand commande)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@prix", MySqlDbType.Float).Value = Convert.ToSingle(Prix3);
                commande.CommandText = "update produit set prix3 = @prix where id = @idProd;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes all three catalog tiers in one statement, with the same catalog-wide reach as
            /// the single-tier methods.
            /// </summary>
            public void UpdatePrix(MySqlCommand commande)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@prix1", MySqlDbType.Float).Value = Convert.ToSingle(Prix1);
                commande.Parameters.Add("@prix2", MySqlDbType.Float).Value = Convert.ToSingle(Prix2);
                commande.Parameters.Add("@prix3", MySqlDbType.Float).Value = Convert.ToSingle(Prix3);
                commande.CommandText = "update produit set prix1 = @prix1, prix2 = @prix2, prix3 = @prix3 where id = @idProd;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdatePrixSpecial(MySqlCommand commande)
            {
                // A zero or negative special price is stored as NULL, so only positive values are
                // kept, and setting 0 removes an existing one.
                if (PrixSpecial != null && PrixSpecial <= 0) PrixSpecial = null;
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@prix", MySqlDbType.Float).Value = PrixSpecial;
                commande.CommandText = "update entente_prix_client_produit set prix_special = @prix where identente = @idEnt and idproduit = @idProd;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// A category, per manufacturer, on an agreement, keyed by identente, idcategorie and
        /// fabricant. Every update and delete here matches all three columns, unlike the
        /// agreement-wide client updates.
        /// </summary>
        public class Categorie
        {
            public int IdEntente { get; }
            public int IdCategorie { get; }
            public string Fabricant { get; }
            public string Numero;
            public string DescriptionFr;
            public string DescriptionAn;
            public decimal? Escompte { get; set; }
            public decimal? Escompte2 { get; set; }
            public decimal? Escompte3 { get; set; }
            public DateTime? ValideJusquau;
            public TypeDePrix TypePrix { get; set; }
            public DateTime EntrerEnVigueur;
            public bool Selectionner;
            public bool EntenteExpire;

            public Categorie(int idEntente, int idCategorie, string fabricant)
            {
                IdEntente = idEntente;
                IdCategorie = idCategorie;
                Fabricant = fabricant;
                // A null manufacturer becomes the empty string, because fabricant = @fabricant in
                // the WHERE clauses never matches NULL. This way the row written by Insert can be
                // found again by Delete and the updates.
                if (Fabricant is null) Fabricant = string.Empty;
            }

            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                commande.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                // New category rows start with three NULL discounts and type_prix 0.
                commande.CommandText = "insert into entente_prix_client_categorie values(@idEnt, @idCat, @fabricant, null,null,null,0);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                commande.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                commande.CommandText = "delete from entente_prix_client_categorie where identente = @idEnt and idCategorie = @idCat and fabricant = @fabricant;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdateEscompte(MySqlCommand commande)
            {
                // Zero or less is saved as NULL, and the tier is reset to 0 on this category row
                // only.
                if (Escompte != null && Escompte <= 0) Escompte = null;
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                commande.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                commande.CommandText = "update entente_prix_client_categorie set escompte = @esc, type_prix = 0 where identente = @idEnt and idcategorie = @idCat and fabricant = @fabricant;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Sets all three discounts in one statement, each with the zero-or-less-to-NULL rule,
            /// and resets the tier.
            /// </summary>
            public void UpdateEscomptes(MySqlCommand commande)
            {
                if (Escompte != null && Escompte <= 0) Escompte = null;
                if (Escompte2 != null && Escompte2 <= 0) Escompte2 = null;
                if (Escompte3 != null && Escompte3 <= 0) Escompte3 = null;

                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                commande.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                commande.Parameters.Add("@esc02", MySqlDbType.Decimal).Value = Escompte2;
                commande.Parameters.Add("@esc03", MySqlDbType.Decimal).Value = Escompte3;
                commande.CommandText = "update entente_prix_client_categorie set escompte = @esc, escompte_02 = @esc02, escompte_03 = @esc03, type_prix = 0 where identente = @idEnt and idcategorie = @idCat and fabricant = @fabricant;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdateEscompte2(MySqlCommand commande)
            {
                if (Escompte2 != null && Escompte2 <= 0) Escompte2 = null;
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                commande.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte2;
                commande.CommandText = "update entente_prix_client_categorie set escompte_02 = @esc, type_prix = 0 where identente = @idEnt and idcategorie = @idCat and fabricant = @fabricant;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdateEscompte3(MySqlCommand commande)
            {
                if (Escompte3 != null && Escompte3 <= 0) Escompte3 = null;
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                commande.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte3;
                commande.CommandText = "update entente_prix_client_categorie set escompte_03 = @esc, type_prix = 0 where identente = @idEnt and idcategorie = @idCat and fabricant = @fabricant;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void UpdateTypePrix(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                commande.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypePrix;
                // Choosing a tier nulls all three discounts on this category row, mirroring how
                // each discount update resets the tier.
                commande.CommandText = "update entente_prix_client_categorie set type_prix = @type, escompte = null, escompte_02 = null, escompte_03 = null where identente = @idEnt and idcategorie = @idCat and fabricant = @fabricant;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// One product's pricing under an agreement. PrixNet gives the resulting price, and the
        /// description follows the client's language.
        /// </summary>
        public class ImpProduit
        {
            public int IdEntente { get; set; }
            public string Entente { get; set; }
            public Parametre.Langue LangueClient;
            public DateTime DateEntente { get; set; }
            public DateTime? ValideJusquau { get; set; }
            public string NumeroProduit { get; set; }
            public string DescriptionProduitFr;
            public string DescriptionProduitAn;
            public string UM { get; set; }
            public string DescriptionProduit
            {
                // The English text is used only when LangueClient is anglais; any other language
                // gets the French description.
                get { return LangueClient == Parametre.Langue.anglais ? DescriptionProduitAn : DescriptionProduitFr; }
            }
            public decimal PrixRegulier { get; set; }
            public decimal PrixSpecial;
            public decimal Prix1, Prix2, Prix3;
            public decimal Esc1, Esc2, Esc3;
            /// <summary>
            /// Price by priority: a positive special price wins. Otherwise chained discounts apply
            /// to the regular price when Esc1 is positive. Otherwise the tier price is used if
            /// TypePrix names a tier whose price is positive. Failing all of these, the regular
            /// price is returned.
            /// </summary>
            public decimal PrixNet
            {
                get
                {
                    if (PrixSpecial > 0)
                        return PrixSpecial;
                    else
                    {
                        if (Esc1 > 0)
                        {
                            // Discounts are fractions applied one after another, each step rounded
                            // to cents with halves going away from zero. Example: 100 with Esc1
                            // 0.10, Esc2 0.05 and Esc3 0.02 gives 90.00, then 85.50, then 83.79.
                            // Likewise 10.05 with 0.5 gives 5.025, which rounds to 5.03.
                            decimal prix = Math.Round(PrixRegulier - PrixRegulier * Esc1, 2, MidpointRounding.AwayFromZero);

                            // Esc2 and Esc3 act only inside this branch, so with Esc1 at 0 they
                            // are ignored even when positive.
                            if (Esc2 > 0) prix = Math.Round(prix - prix * Esc2, 2, MidpointRounding.AwayFromZero);
                            if (Esc3 > 0) prix = Math.Round(prix - prix * Esc3, 2, MidpointRounding.AwayFromZero);

                            return prix;
                        }
                        else if (TypePrix == TypeDePrix.prix1 && Prix1 > 0) return Prix1;
                        else if (TypePrix == TypeDePrix.prix2 && Prix2 > 0) return Prix2;
                        else if (TypePrix == TypeDePrix.prix3 && Prix3 > 0) return Prix3;
                        else return PrixRegulier;
                    }
                }
            }

            /// <summary>
            /// Read by PrixNet. A tier whose price is 0, e.g. prix2 with Prix2 at 0, falls back to
            /// PrixRegulier.
            /// </summary>
            public TypeDePrix TypePrix;
            public float Longueur, Largeur;
            /// <summary>
            /// Joins length and width with "X", each formatted with the current culture: 4 and 8
            /// give "4X8", and 2.5 gives "2,5" under a French culture. A zero dimension is dropped,
            /// and when both are 0 the result is empty.
            /// </summary>
            public string Format
            {
                get
                {
                    if (Longueur > 0 && Largeur > 0)
                        return Longueur.ToString() + "X" + Largeur.ToString();
                    else if (Longueur > 0)
                        return Longueur.ToString();
                    else if (Largeur > 0)
                        return Largeur.ToString();
                    else
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Category counterpart of ImpProduit, holding an agreement's three category discounts and
        /// the description in the client's language. Its discounts are plain decimals, not
        /// nullable.
        /// </summary>
        public class ImpCategorie
        {
            public int IdEntente { get; set; }
            public string Entente { get; set; }
            public Parametre.Langue LangueClient;
            public DateTime DateEntente { get; set; }
            public DateTime? ValideJusquau { get; set; }
            public string DescriptionCategorieFr;
            public string DescriptionCategorieAn;
            public string DescriptionCategorie
            {
                // Same rule as ImpProduit: anglais picks the English text and anything else the
                // French.
                get { return LangueClient == Parametre.Langue.anglais ? DescriptionCategorieAn : DescriptionCategorieFr; }
            }
            public decimal Escompte01 { get; set; }
            public decimal Escompte02 { get; set; }
            public decimal Escompte03 { get; set; }
        }
    }
}
