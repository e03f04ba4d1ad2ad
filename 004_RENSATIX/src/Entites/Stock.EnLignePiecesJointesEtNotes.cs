/*
 * Reads and writes stock-item data in MySQL: two static queries on a shared static connexion, plus
 * nested record classes EnLigne, PieceJointe, Note and Tally. Each nested class maps to its own
 * table (stock_en_ligne, stock_pj, stock_note, stock_tally). Some methods open a Connexion of
 * their own around a single statement. Others take a MySqlCommand from the caller, whose
 * connection must already be open, and they clear its parameters afterwards so the command can run
 * the next statement. The insert methods copy the generated key from LastInsertedId back into the
 * object, so a later Update or Delete targets that same row.
 */
namespace RENSATIX.Entites
{
    using WELMEVEX;
    using MySqlConnector;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;

    public partial class Stock
    {
        /// <summary>
        /// Shared by GetQteNonExpedie and GetNomLocalisationParStock. Each one adds its parameters
        /// and CommandText to this same static Commande, so one query has to be built, run and
        /// reset before the next one starts. A query that throws before reaching Fermer and
        /// ViderParametres leaves its parameters on this shared command.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        #region "En Ligne"
        public static decimal GetQteNonExpedie(int idStck, int idSucc)
        {
            // The SQL compares l.statut with status Ids, not with Numerotation values. Each of the
            // five Numero values is therefore mapped to its Id through
            // Singleton.GetInstance.LstStatutInstallation on every call. Both branches of the
            // union reuse these five parameters.
            connexion.Commande.Parameters.Add("@cmpl", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)TypeEntite.Numerotation.complete).Id;
            connexion.Commande.Parameters.Add("@exp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)TypeEntite.Numerotation.expedie).Id;
            connexion.Commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)TypeEntite.Numerotation.annule).Id;
            connexion.Commande.Parameters.Add("@pexp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)TypeEntite.Numerotation.prealablement_expedie).Id;
            connexion.Commande.Parameters.Add("@ppp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)TypeEntite.Numerotation.reporte).Id;

            connexion.Commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
            // An idSucc of zero or less means no branch filter. The @idSucc parameter here and the
            // two idsuccursale clauses below are each added only when idSucc is positive, so all
            // three conditions have to stay in step.
            if (idSucc > 0)
                connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
            // S'il s'agit d'un préstock, On prend ce dont il y a en moins dans la pré-livraison comparativement à la livraison.
            connexion.Commande.CommandText = @"select sum(Qte) from (
				select sum(cast(ll.qte_livree as decimal(12, 4))) Qte from livraisons as l
				join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons
				join detail_transaction as dtl on dtl.idlignetransaction = ll.iddetail_transac and dtl.idstock = @idStck ";
            // The branch filter goes into the join condition, before the WHERE, so it narrows
            // detail_transaction rows rather than being combined with the status tests.
            if (idSucc > 0) connexion.Commande.CommandText += "and dtl.idsuccursale = @idSucc ";
            // First branch: every delivery whose status is none of expedie, annule,
            // prealablement_expedie, reporte, complete or the literal 0 counts with its full
            // qte_livree, cast to decimal(12,4).
            connexion.Commande.CommandText += @"where l.statut <> @exp and l.statut<> @ann and l.statut <> 0 and l.statut<> @pexp and l.statut<> @ppp and l.statut <> @cmpl
                
				union all select if (l.statut = @pexp, sum(cast(ll.qte_livree as decimal(12,4))) -(select qte_reelle_livre from livraison_traite where idlivraison = l.idlivraisons and idlignetransaction = ln.idlignetransaction), sum(cast(ll.qte_livree as decimal(12, 4)))) Qte
				from livraisons as l
				join livraison_traite as ln on ln.idlivraison = l.idlivraisons
				join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons and ll.iddetail_transac = ln.idlignetransaction
				join detail_transaction as dtl on dtl.idlignetransaction = ll.iddetail_transac and dtl.idstock = @idStck ";
            if (idSucc > 0) connexion.Commande.CommandText += "and dtl.idsuccursale = @idSucc ";
            // Second branch, grouped per delivery. For prealablement_expedie, the summed
            // qte_livree minus qte_reelle_livre from livraison_traite is what remains; reporte
            // keeps its whole sum. This OR only filters on status, because the stock and branch
            // conditions sit in the join above.
            connexion.Commande.CommandText += @"where l.statut = @pexp or l.statut = @ppp group by l.idlivraisons) x;";
            MySqlDataReader reader = connexion.ExecuteReader();
            decimal qte;
            qte = 0;
            // SUM over no rows yields NULL, so an item with nothing pending returns 0 instead of
            // reaching GetDecimal on a null value.
            if (reader.Read() && !reader.IsDBNull(0)) qte = reader.GetDecimal(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return qte;
        }

        /// <summary>
        /// Joins, separated by ", ", the nometagere of each location that still holds a positive
        /// quantity of the item, for example "A1, B3". When no such location exists, group_concat
        /// gives NULL and the method returns an empty string.
        /// </summary>
        public static string GetNomLocalisationParStock(int idStck)
        {
            connexion.Commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
            connexion.Commande.CommandText = "select group_concat(l.nometagere separator ', ') from localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.idstock = @idStck and ls.quantite > 0;";
            MySqlDataReader reader = connexion.ExecuteReader();
            string nom = string.Empty;
            if (reader.Read() && !reader.IsDBNull(0)) nom = reader.GetString(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return nom;
        }
        /// <summary>
        /// Online display settings of one stock item, kept as a single stock_en_ligne row keyed by
        /// IdStock. IdStock can only be set by the constructor, so Insert, Update, UnArchived and
        /// Exist on one instance all address the same row.
        /// </summary>
        public class EnLigne
        {
            public int IdStock { get; }
            public bool ShowOnHomePage { get; set; }
            public bool ShowQuantity { get; set; }
            public bool AllowBackorder { get; set; }
            public int? IdDelaiLivraisonAvecQteEnMain { get; set; }
            public int? IdDelaiLivraisonSansQteEnMain { get; set; }
            public long? ShopifyID { get; set; }
            public long? ShopifyArchivedID { get; set; }
            public bool RetarderSynchro { get; set; }
            public DateTime? DateEnVigueurEnLigne { get; set; }

            public long? ShopifyId;
            public long? ShopifyId2;
            public string NumeroProduit;
            public string Description;

            public EnLigne(int idStck)
            {
                IdStock = idStck;
            }
            public void Insert()
            {
                // A delay id of zero or less is turned into null before saving, so it is stored as
                // NULL and not as a delay reference.
                if (IdDelaiLivraisonAvecQteEnMain is not null && IdDelaiLivraisonAvecQteEnMain <= 0) IdDelaiLivraisonAvecQteEnMain = null;
                if (IdDelaiLivraisonSansQteEnMain is not null && IdDelaiLivraisonSansQteEnMain <= 0) IdDelaiLivraisonSansQteEnMain = null;
                using (Connexion con = new Connexion(isReadOnly: true))
                {
                    MySqlCommand commande = con.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdStock;
                    // Booleans are stored as 0 or 1 through Convert.ToInt16.
                    commande.Parameters.Add("@homePage", MySqlDbType.Int16).Value = Convert.ToInt16(ShowOnHomePage);
                    commande.Parameters.Add("@showQty", MySqlDbType.Int16).Value = Convert.ToInt16(ShowQuantity);
                    commande.Parameters.Add("@allowBO", MySqlDbType.Int16).Value = Convert.ToInt16(AllowBackorder);
                    commande.Parameters.Add("@idDelDateAvecQte", MySqlDbType.Int32).Value = IdDelaiLivraisonAvecQteEnMain;
                    commande.Parameters.Add("@idDelDateSansQte", MySqlDbType.Int32).Value = IdDelaiLivraisonSansQteEnMain;
                    commande.Parameters.Add("@retarderSync", MySqlDbType.Int16).Value = Convert.ToBoolean(RetarderSynchro);
                    commande.Parameters.Add("@dateEnVigueur", MySqlDbType.Date).Value = DateEnVigueurEnLigne;
                    // The insert names no columns, so values map by position and must follow the
                    // table's column order. The four NULLs fill the columns between the two delay
                    // ids and @retarderSync.
                    commande.CommandText = "insert into stock_en_ligne values(@id, @homePage, @showQty, @allowBO, @idDelDateAvecQte, @idDelDateSansQte, null, null,null,null, @retarderSync, @dateEnVigueur);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Rewrites every settings column of the existing row for IdStock. The four columns the
            /// insert left NULL are not touched. When no row exists for IdStock nothing changes,
            /// and Exist reports beforehand whether a row is there.
            /// </summary>
            public void Update()
            {
                // Same normalization as in Insert: a delay id of zero or less is saved as NULL.
                if (IdDelaiLivraisonAvecQteEnMain is not null && IdDelaiLivraisonAvecQteEnMain <= 0) IdDelaiLivraisonAvecQteEnMain = null;
                if (IdDelaiLivraisonSansQteEnMain is not null && IdDelaiLivraisonSansQteEnMain <= 0) IdDelaiLivraisonSansQteEnMain = null;
                using (Connexion con = new Connexion(isReadOnly: true))
                {
                    MySqlCommand commande = con.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdStock;
                    commande.Parameters.Add("@homePage", MySqlDbType.Int16).Value = Convert.ToInt16(ShowOnHomePage);
                    commande.Parameters.Add("@showQty", MySqlDbType.Int16).Value = Convert.ToInt16(ShowQuantity);
                    commande.Parameters.Add("@allowBO", MySqlDbType.Int16).Value = Convert.ToInt16(AllowBackorder);
                    commande.Parameters.Add("@idDelDateAvecQte", MySqlDbType.Int32).Value = IdDelaiLivraisonAvecQteEnMain;
                    commande.Parameters.Add("@idDelDateSansQte", MySqlDbType.Int32).Value = IdDelaiLivraisonSansQteEnMain;
                    commande.Parameters.Add("@retarderSync", MySqlDbType.Int16).Value = Convert.ToBoolean(RetarderSynchro);
                    commande.Parameters.Add("@dateEnVigueur", MySqlDbType.Date).Value = DateEnVigueurEnLigne;
                    commande.CommandText = "update stock_en_ligne set show_on_home_page = @homePage, show_quantity = @showQty, allow_backorder = @allowBO, iddelai_livraison_avec_qte_enmain = @idDelDateAvecQte, iddelai_livraison_sans_qte_enmain = @idDelDateSansQte, retarder_synchro = @retarderSync, date_en_vigueur_en_ligne = @dateEnVigueur where idstock = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            public void UnArchived()
            {
                using (Connexion con = new Connexion(isReadOnly: true))
                {
                    MySqlCommand commande = con.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdStock;
                    // Each active id column takes its archived value when that value is non-null,
                    // otherwise it keeps its own, and then the archived column is set to NULL.
                    // MySQL applies single-table SET assignments left to right, so each copy must
                    // stay ahead of the matching NULL assignment. Example: shopify_id NULL and
                    // shopify_id_archived 123 end as 123 and NULL.
                    commande.CommandText = "update stock_en_ligne set shopify_id = if (shopify_id_archived is not null, shopify_id_archived, shopify_id), shopify_id_archived = null, shopify_idboutique2 = if (shopify_id_archived2 is not null, shopify_id_archived2, shopify_idboutique2),shopify_id_archived2 = null where idstock = @id; ";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Returns true when a stock_en_ligne row exists for IdStock, read from HasRows without
            /// fetching any value.
            /// </summary>
            public bool Exist()
            {
                using (Connexion con = new Connexion(isReadOnly: true))
                {
                    MySqlCommand commande = con.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdStock;
                    commande.CommandText = "select idstock from stock_en_ligne where idstock = @id;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    bool returnObj = reader.HasRows;

                    commande.Connection.Close();

                    return returnObj;
                }
            }
        }
        #endregion
        #region "Pièce Jointe"
        /// <summary>
        /// One stock_pj attachment of an item, holding either stored bytes or a URL, as
        /// TypePieceJointe indicates. The blob and the extension can only be given through the
        /// constructor.
        /// </summary>
        public class PieceJointe
        {
            /// <summary>
            /// Saved as its integer value in the last column: 0 for blob, 1 for url.
            /// </summary>
            public enum Type
            {
                blob = 0,
                url = 1,
            }
            public int IdStockPJ { get; set; }
            public int IdStock { get; set; }
            public string Nom { get; set; }
            public byte[] PieceJointe_Blob { get; }
            public string Extension { get; }
            public DateTime DateCreation { get; set; }
            public int IdUsager { get; set; }
            public string URL { get; set; }
            public Parametre.Langue Langue { get; set; }
            public string TypeDeDocument { get; set; }
            public Type TypePieceJointe { get; set; }


            public PieceJointe(int id, int idstock, string nom, byte[] pj_blob, string extension, DateTime datecreation, int idusager)
            {
                IdStockPJ = id;
                IdStock = idstock;
                Nom = nom;
                PieceJointe_Blob = pj_blob;
                Extension = extension;
                DateCreation = datecreation;
                IdUsager = idusager;
            }
            /// <summary>
            /// Looks for an attachment with the same IdStock and URL, on a command whose connection
            /// the caller has already opened. The reader is disposed before returning because a
            /// MySQL connection allows only one open reader. The parameters are cleared so the same
            /// command can run its next statement.
            /// </summary>
            public bool ExistParUrl(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdStock;
                commande.Parameters.Add("@url", MySqlDbType.String).Value = URL;
                commande.CommandText = "select idstock_pj from stock_pj where idstock = @id and url = @url;";
                MySqlDataReader reader = commande.ExecuteReader();
                bool returnObj = reader.HasRows;
                reader.Dispose();
                commande.Parameters.Clear();

                return returnObj;
            }
            /// <summary>
            /// Opens its own connection for one insert, optionally against the given database and
            /// address. It then stores the generated key in IdStockPJ so that Delete can target the
            /// new row.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // A blank or whitespace URL is stored as NULL rather than as text.
                if (string.IsNullOrWhiteSpace(URL))
                    URL = null;
                using (Connexion con = new Connexion(database, address, isReadOnly: true))
                {
                    MySqlCommand commande = con.MySqlCommande;
                    commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                    commande.Parameters.Add("@pj", MySqlDbType.LongBlob).Value = PieceJointe_Blob;
                    commande.Parameters.Add("@ext", MySqlDbType.String).Value = Extension;
                    commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateCreation;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@url", DbType.String).Value = URL;
                    commande.Parameters.Add("@langue", DbType.Int16).Value = (int)Langue;
                    // Keeps at most 245 characters: a 300-character value is cut to its first 245,
                    // a shorter one passes whole, and null stays null through the ?. operator.
                    commande.Parameters.Add("@typeDoc", DbType.String).Value = TypeDeDocument?.Substring(0, Math.Min(TypeDeDocument.Length, 245));
                    commande.Parameters.Add("@type", DbType.Int16).Value = (int)TypePieceJointe;
                    // With no column list, the leading NULL lets the table generate the key. The
                    // ten parameters must follow the table's column order.
                    commande.CommandText = "insert into stock_pj values(null, @idstock, @nom, @pj, @ext,@date,@idusager,@url,@langue,@typeDoc,@type);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    //Récupérer l'id dans le code
                    IdStockPJ = Convert.ToInt32(commande.LastInsertedId);
                }
            }
            /// <summary>
            /// Builds the same statement as the overload above, but on the caller's command,
            /// without opening or closing the connection. The two overloads repeat the same
            /// parameter list and SQL, so a change to one has to be made in the other too.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (string.IsNullOrWhiteSpace(URL))
                    URL = null;
                commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.Parameters.Add("@pj", MySqlDbType.LongBlob).Value = PieceJointe_Blob;
                commande.Parameters.Add("@ext", MySqlDbType.String).Value = Extension;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateCreation;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@url", DbType.String).Value = URL;
                commande.Parameters.Add("@langue", DbType.Int16).Value = (int)Langue;
                commande.Parameters.Add("@typeDoc", DbType.String).Value = TypeDeDocument?.Substring(0, Math.Min(TypeDeDocument.Length, 245));
                commande.Parameters.Add("@type", DbType.Int16).Value = (int)TypePieceJointe;
                commande.CommandText = "insert into stock_pj values(null, @idstock, @nom, @pj, @ext,@date,@idusager,@url,@langue,@typeDoc,@type);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                //Récupérer l'id dans le code
                IdStockPJ = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Removes only the row whose key is IdStockPJ, which comes from the constructor or
            /// from Insert.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address, isReadOnly: true))
                {
                    MySqlCommand commande = con.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdStockPJ;
                    commande.CommandText = "delete from stock_pj where idstock_pj = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
        #endregion

        #region "Note"
        /// <summary>
        /// A note with a title and a body, attached to a stock item and stored in stock_note.
        /// </summary>
        public class Note
        {
            public enum TypePJ
            {
                note,
                piecejointe,
                url
            }
            public int IdStockNote { get; set; }
            public int IdStock { get; set; }
            public string Titre { get; set; }
            public string Corps { get; set; }
            public TypePJ TypeNote { get; set; }
            public DateTime DateCreation { get; set; }
            public DateTime DateModification { get; set; }
            public int IdUsager { get; set; }

            public Note(int id, int idstock, string titre, string corps, DateTime datecreation, DateTime datemodification, int idusager)
            {
                IdStockNote = id;
                IdStock = idstock;
                Titre = titre;
                Corps = corps;
                DateCreation = datecreation;
                DateModification = datemodification;
                IdUsager = idusager;
            }
            public string NomUsager { get; set; }
            public string DateCreationString { get; set; }
            public string ImageSrc { get; set; }
            public void Insert(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address, isReadOnly: true))
                {
                    MySqlCommand commande = con.MySqlCommande;
                    commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                    commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                    commande.Parameters.Add("@corps", MySqlDbType.String).Value = Corps;
                    commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateCreation;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.CommandText = "insert into stock_note values(null, @idstock, @titre, @corps,@date,@date,@idusager);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    //Récupérer l'id dans le code
                    IdStockNote = Convert.ToInt32(commande.LastInsertedId);
                }
            }
            /// <summary>
            /// Changes the title, body and date_modif of the row keyed by IdStockNote. The creation
            /// date, the item and the user stay as stored.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address, isReadOnly: true))
                {
                    MySqlCommand commande = con.MySqlCommande;
                    commande.Parameters.Add("@idstocknote", MySqlDbType.Int32).Value = IdStockNote;
                    commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                    commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                    commande.Parameters.Add("@corps", MySqlDbType.String).Value = Corps;
                    commande.Parameters.Add("@datemodif", MySqlDbType.DateTime).Value = DateModification;
                    commande.CommandText = "update stock_note set titre = @titre, corps = @corps, date_modif = @datemodif where idstock_note = @idstocknote";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Deletes the single row keyed by IdStockNote.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address, isReadOnly: true))
                {
                    MySqlCommand commande = con.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdStockNote;
                    commande.CommandText = "delete from stock_note where idstock_note = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }


        }
        #endregion
        #region "Tally stock"

        /// <summary>
        /// A description line tied to a stock item, stored in stock_tally. Every method here runs
        /// on the caller's command, whose connection must be open, and leaves that command without
        /// parameters.
        /// </summary>
        public class Tally
        {
            public int IdTallyStock { get; set; }
            public int IdStock { get; set; }
            public string Description { get; set; }

            public Tally(int idTallyStock, int idStock, string description)
            {
                IdTallyStock = idTallyStock;
                IdStock = idStock;
                Description = description;
            }

            /// <summary>
            /// A null Description is sent as DBNull, and a longer one is cut to 245 characters.
            /// LastInsertedId is read right after execution to fill IdTallyStock, which Update and
            /// Delete use as their key.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                commande.Parameters.Add("@description", MySqlDbType.VarChar).Value = Description == null ? DBNull.Value : Description.Substring(0, Math.Min(Description.Length, 245));
                commande.CommandText = "INSERT INTO stock_tally VALUES(NULL, @idstock, @description);";
                commande.ExecuteNonQuery();

                IdTallyStock = Convert.ToInt32(commande.LastInsertedId);

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Also rewrites idstock, so changing IdStock before calling this moves the row to
            /// another item. Description gets the same null and 245-character handling as in
            /// Insert.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@idtally_stock", MySqlDbType.Int32).Value = IdTallyStock;
                commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                commande.Parameters.Add("@description", MySqlDbType.VarChar).Value = Description == null ? DBNull.Value : Description.Substring(0, Math.Min(Description.Length, 245));
                commande.CommandText = "UPDATE stock_tally SET idstock=@idstock, description=@description WHERE idtally_stock=@idtally_stock;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes the single row keyed by IdTallyStock and clears the parameters so the
            /// caller's command can be reused.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idtally_stock", MySqlDbType.Int32).Value = IdTallyStock;
                commande.CommandText = "DELETE FROM stock_tally WHERE idtally_stock=@idtally_stock;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        #endregion
    }
}
