/*
 * Reads truck inventory transactions, notes with attachments, divisions with their phones, and
 * contract retentions from MySQL, and turns the rows into entity objects. Every method works the
 * same way. It opens a Connexion in a using block, adds typed parameters and SQL to its command,
 * and opens the connection. It then reads rows with a MySqlDataReader, closes the connection and
 * clears the parameters. Methods share no state and need no call order. Single-row lookups return
 * null when nothing matches, list lookups return an empty list, the sum returns 0, and the name
 * check returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySqlConnector;
using System.Xml.Schema;

namespace RENSATIX.Entites
{
    /// <summary>
    /// va chercher l'information dans la base de donnée
    /// </summary>
    public partial class GetDatabase
    {
        #region  GetDatabase Rensatix

        #region { InventaireCamion }

        public partial class InventaireCamion
        {
            /// <summary>
            /// Finds the user's truck inventory whose idtransaction_finale is still 0, the test
            /// this query uses for an inventory not yet attached to a final transaction. Only the
            /// first row the reader yields is used, and the query has no ORDER BY. If several such
            /// rows exist for one user, which one comes back depends on the server. Returns null
            /// when no row matches.
            /// </summary>
            public Transaction.InventaireCamion GetInventaireCamionEnCoursParIdUsager(int idusager, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    con.MySqlCommande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager;
                    con.MySqlCommande.CommandText = "select * from transactions_inventaire_camion where idusager = @idusager and idtransaction_finale = 0";

                    // The connection is opened only after the parameter and SQL text are in place,
                    // because ExecuteReader needs both on an open connection.
                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();

                    Transaction.InventaireCamion ic = null;
                    if (dr.Read())
                    {
                        // The five columns map to the constructor in this order. Each is read with
                        // GetInt32, so each must hold a non-null integer for the row to map.
                        ic = new Transaction.InventaireCamion(dr.GetInt32("idtransactions_inventaire_camion"),
                                    dr.GetInt32("idtransaction_finale"), dr.GetInt32("idusager"),
                                    dr.GetInt32("idstructure_entreprise"), dr.GetInt32("idcompagnie_transport"));
                    }

                    // Closing the connection here, before the return, is the only explicit close
                    // in the method. Parameters.Clear leaves the command without the @idusager
                    // parameter, and every method in this class ends with the same two steps.
                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return ic;
                }
            }

            /// <summary>
            /// Récupérer un detail par l'id du detail
            /// </summary>
            /// <param name="idDetail"></param>
            /// <returns></returns>
            public Transaction.InventaireCamion.Detail GetInventaireCamionDetailParId(int idDetail, string database = null, string address = null)
            {
                // Loads one detail line by its own primary key. Returns null when the id does not
                // exist.
                using (Connexion con = new Connexion(database, address))
                {
                    con.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idDetail;
                    con.MySqlCommande.CommandText = "select * from transactions_inventaire_camion_detail where idtransactions_inventaire_camion_detail = @id";

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();

                    Transaction.InventaireCamion.Detail detail = null;
                    if (dr.Read())
                    {
                        // The reserve column is read as a 16-bit integer and converted to bool. 0
                        // becomes false and any other value becomes true, so 1 or 2 both give
                        // true.
                        detail = new Transaction.InventaireCamion.Detail(dr.GetInt32("idtransactions_inventaire_camion_detail"), dr.GetInt32("idtransactions_inventaire_camion"),
                                                                  dr.GetInt32("idstock"), dr.GetDecimal("quantite"), dr.GetInt32("idmouvements_stock"),
                                                                  dr.GetInt32("idproduit"), Convert.ToBoolean(dr.GetInt16("reserve")));
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return detail;
                }
            }

            /// <summary>
            /// Retourne le montant cumulé des qtés des transactions d'inventaire camion pour le stock même et l'idtransactions_inventaire_camion des params
            /// </summary>
            /// <param name="idtransacInvCamion"></param>
            /// <param name="idstock"></param>
            /// <returns></returns>
            public decimal GetSommeQteTransactionInvCamionDtl(int idtransacInvCamion, int idstock, string database = null, string address = null)
            {
                // Adds up the quantities of every detail line in one truck inventory that uses the
                // given stock. For example, lines of 3.5 and 2 for stock 12 in inventory 8 give
                // 5.5.
                using (Connexion con = new Connexion(database, address))
                {
                    con.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idtransacInvCamion;
                    con.MySqlCommande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = idstock;
                    con.MySqlCommande.CommandText = "select sum(quantite) from transactions_inventaire_camion_detail where idtransactions_inventaire_camion = @id and idstock = @idstock";

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();

                    decimal qteCumule = 0;
                    // SUM over zero matching rows still returns one row whose value is NULL. The
                    // IsDBNull check turns that case into 0 instead of letting GetDecimal fail.
                    if (dr.Read() && !dr.IsDBNull(0))
                    {
                        qteCumule = dr.GetDecimal(0);
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return qteCumule;
                }
            }

            /// <summary>
            /// Returns every detail line of one truck inventory, in whatever order the server gives
            /// because there is no ORDER BY. The mapping matches GetInventaireCamionDetailParId,
            /// including the reserve conversion.
            /// </summary>
            public List<Transaction.InventaireCamion.Detail> GetLstInventaireCamionDetailParIdTransacInvCamion(int idtransacInvCamion,
                                                                                                                string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    con.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idtransacInvCamion;

                    con.MySqlCommande.CommandText = "select * from transactions_inventaire_camion_detail where idtransactions_inventaire_camion = @id";

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();
                    // The list is created before the loop, so an inventory with no lines yields an
                    // empty list, never null.
                    List<Transaction.InventaireCamion.Detail> lstDetail = new List<Transaction.InventaireCamion.Detail>();

                    while (dr.Read())
                    {
                        Transaction.InventaireCamion.Detail detail = new Transaction.InventaireCamion.Detail(dr.GetInt32("idtransactions_inventaire_camion_detail"), dr.GetInt32("idtransactions_inventaire_camion"),
                                                                      dr.GetInt32("idstock"), dr.GetDecimal("quantite"), dr.GetInt32("idmouvements_stock"),
                                                                      dr.GetInt32("idproduit"), Convert.ToBoolean(dr.GetInt16("reserve")));
                        lstDetail.Add(detail);
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return lstDetail;
                }
            }

            /// <summary>
            /// Collects detail lines across all truck inventories linked to one final transaction.
            /// For example, if inventories 3 and 5 both have idtransaction_finale 40, passing 40
            /// returns the lines of both in a single list.
            /// </summary>
            public List<Transaction.InventaireCamion.Detail> GetLstInventaireCamionDetailParIdTransactionFinale(int idtransactionFinale, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    con.MySqlCommande.Parameters.Add("@idTransacFinale", MySqlDbType.Int32).Value = idtransactionFinale;

                    // Only dtl.* is selected, so the join serves purely as a filter and the rows
                    // have the same columns as the plain detail queries.
                    con.MySqlCommande.CommandText = "select dtl.* from transactions_inventaire_camion_detail as dtl ";
                    con.MySqlCommande.CommandText += "join transactions_inventaire_camion as tic on tic.idtransactions_inventaire_camion = dtl.idtransactions_inventaire_camion ";
                    con.MySqlCommande.CommandText += "where tic.idtransaction_finale = @idTransacFinale";

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();
                    List<Transaction.InventaireCamion.Detail> lstDetail = new List<Transaction.InventaireCamion.Detail>();

                    while (dr.Read())
                    {
                        Transaction.InventaireCamion.Detail detail = new Transaction.InventaireCamion.Detail(dr.GetInt32("idtransactions_inventaire_camion_detail"),
                                                                      dr.GetInt32("idtransactions_inventaire_camion"), dr.GetInt32("idstock"), dr.GetDecimal("quantite"),
                                                                      dr.GetInt32("idmouvements_stock"), dr.GetInt32("idproduit"), Convert.ToBoolean(dr.GetInt16("reserve")));
                        lstDetail.Add(detail);
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return lstDetail;
                }
            }

            /// <summary>
            /// Same rows as GetLstInventaireCamionDetailParIdTransacInvCamion, plus display fields:
            /// product code, description, quantity with unit, sales GL account and category
            /// description, in English when anglais is true and French otherwise.
            /// </summary>
            public List<Transaction.InventaireCamion.Detail> GetLstInventaireCamionDetailParIdTransacInvCamionPourAffichage(int idtransacInvCamion, bool anglais,
                                                                                                                                string database = null, string address = null)
            {

                using (Connexion con = new Connexion(database, address))
                {
                    con.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idtransacInvCamion;

                    // The join chain goes detail to stock, stock to product, product to sale unit
                    // and product to category. Because these are inner joins, a detail line whose
                    // stock, product, unit or category row is missing is left out of the result.
                    con.MySqlCommande.CommandText = "select dtl.*,c.mode_reservation, s.Numero NumStock, p.Numero CodeProduit, p.DescriptionAn, p.DescriptionFr, ";
                    con.MySqlCommande.CommandText += "um.CodeAn, um.CodeFr,c.idcompte_gl_vente,c.descriptionfr, c.descriptionan from transactions_inventaire_camion_detail as dtl ";
                    con.MySqlCommande.CommandText += "join stock as s on s.id = dtl.idstock ";
                    con.MySqlCommande.CommandText += "JOIN produit AS p ON s.IdProduit = p.Id ";
                    con.MySqlCommande.CommandText += "JOIN unite_vente AS um ON um.id = p.UniteMesureProduit ";
                    con.MySqlCommande.CommandText += "JOIN categories AS c ON c.idcategories = p.CategorieProduit ";
                    con.MySqlCommande.CommandText += "where idtransactions_inventaire_camion = @id";

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();
                    List<Transaction.InventaireCamion.Detail> lstDetail = new List<Transaction.InventaireCamion.Detail>();

                    while (dr.Read())
                    {
                        Transaction.InventaireCamion.Detail detail = new Transaction.InventaireCamion.Detail(dr.GetInt32("idtransactions_inventaire_camion_detail"),
                                                                      dr.GetInt32("idtransactions_inventaire_camion"), dr.GetInt32("idstock"), dr.GetDecimal("quantite"),
                                                                      dr.GetInt32("idmouvements_stock"), dr.GetInt32("idproduit"), Convert.ToBoolean(dr.GetInt16("reserve")));

                        // mode_reservation is read as a 16-bit integer and cast straight to the
                        // enum, so the stored values must match the enum's numeric values.
                        Categories.ModeReservation modeReservation = (Categories.ModeReservation)dr.GetInt16("mode_reservation");
                        string numProduitCustom = Convert.ToString(dr.GetInt32("NumStock"));

                        // For categories in Paysagiste mode, the stock number replaces the product
                        // code unless it is 1. For example, stock number 42 gives CodeProduit
                        // "42", while stock number 1 or any other mode falls back to the product's
                        // Numero.
                        if (modeReservation == Categories.ModeReservation.Paysagiste && numProduitCustom != "1")
                            detail.CodeProduit = numProduitCustom;
                        else
                            detail.CodeProduit = dr.GetString("CodeProduit");

                        // The description is prefixed with whichever code was chosen above. A
                        // Paysagiste line on stock 42 therefore shows "42: " followed by the
                        // product description in the chosen language.
                        if (anglais)
                            detail.Description = detail.CodeProduit + ": " + dr.GetString("DescriptionAn");
                        else
                            detail.Description = detail.CodeProduit + ": " + dr.GetString("DescriptionFr");

                        string uniteMesure = string.Empty;
                        if (anglais)
                            uniteMesure = dr.GetString("CodeAn");
                        else
                            uniteMesure = dr.GetString("CodeFr");

                        // QteUM joins the quantity, formatted by Methodes.DecimalToString, with a
                        // space and the language-specific unit code.
                        detail.QteUM = Methodes.DecimalToString(detail.Quantite) + " " + uniteMesure;
                        detail.IdCompteGlVente = dr.GetInt32("idcompte_gl_vente");
                        // The category descriptions are read by position because their names
                        // differ only by case from p.DescriptionFr and p.DescriptionAn in the same
                        // row. Index 15 and 16 assume dtl.* expands to exactly the seven detail
                        // columns used above. A column added to the detail table shifts these
                        // positions.
                        if (anglais)
                            detail.DescriptionCategorie = dr.GetString(16);
                        else
                            detail.DescriptionCategorie = dr.GetString(15);

                        lstDetail.Add(detail);
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return lstDetail;
                }
            }
        }

        #endregion { InventaireCamion }

        #region { Note_PJ }

        /// <summary>
        /// Accesseur à la table note_pj
        /// </summary>
        public class NotePj
        {
            public NotePj()
            {

            }

            /// <summary>
            /// Récupère la liste de toutes les notes d'un type donné dans la base de données
            /// </summary>
            public List<Note_PJ> GetListeNotes(Note_PJ.TypeNote type)
            {
                // The type filter is built as a fixed SQL fragment, while the type value itself
                // always goes through the @typeNote parameter.
                string leTypeNote = "TypeNote = @typeNote";

                //-- Si c'est une facture - on prend les notes et les factures
                if (type == RENSATIX.Entites.Note_PJ.TypeNote.Facture)
                    leTypeNote = "(TypeNote = @typeNote OR TypeNote = 6)";

                // Unlike the truck inventory methods, the note methods take no database or address
                // and always build the connection with Connexion(true).
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@typeNote", MySqlDbType.Int32).Value = (int)type;

                    // Attachment data is not selected, so these list results carry no attachment
                    // content. The Facture case widens the WHERE to also include TypeNote 6.
                    con.MySqlCommande.CommandText = "SELECT idnotepj, id, titre, note, cheminpiecejointe, datenote, typenote, afficher, idusager " +
                                                    "FROM note_pj " +
                                                    "WHERE " + leTypeNote;
                                                    
                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();
                    List<Note_PJ> lstNotes = new List<Note_PJ>();

                    while (dr.Read())
                    {
                        // The constructor receives an empty string and a null attachment. idusager
                        // is set afterwards because it is not a constructor argument.
                        Note_PJ note = new Note_PJ(dr.GetInt32("idnotepj"), dr.GetInt32("id"), dr.GetString("titre"), dr.GetString("note"),
                                                                      dr.GetString("cheminpiecejointe"), dr.GetDateTime("datenote"), dr.GetInt32("typenote"),
                                                                      dr.GetInt32("afficher"), string.Empty, null);
                        note.IdUsager = dr.GetInt32("idusager");
                        lstNotes.Add(note);
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return lstNotes;
                }
            }


            /// <summary>
            /// Récupère la liste des notes pour une référence donnée et un type donné
            /// </summary>
            public List<Note_PJ> GetListeNotes(int IdNotePJ, Note_PJ.TypeNote type)
            {
                // The fragment starts with AND because it is appended after the IdNotePJ
                // condition. For the Facture type it is bracketed so the OR stays inside the type
                // test.
                string leTypeNote = "AND TypeNote = @typeNote";

                if (type == RENSATIX.Entites.Note_PJ.TypeNote.Facture)
                    leTypeNote = "AND (TypeNote = @typeNote OR TypeNote = 6)";

                using (Connexion con = new Connexion(true))
                {
                    // IdNotePJ is the reference the notes belong to, and type narrows them.
                    // Together they select, for example, all notes of one reference of a given
                    // type.
                    con.MySqlCommande.Parameters.Add("@IdNotePJ", MySqlDbType.Int32).Value = IdNotePJ;
                    con.MySqlCommande.Parameters.Add("@typeNote", MySqlDbType.Int32).Value = (int)type;

                    con.MySqlCommande.CommandText = "SELECT idnotepj, id, titre, note, cheminpiecejointe, datenote, typenote, afficher, idusager " +
                                                    "FROM note_pj " +
                                                    "WHERE IdNotePJ = @IdNotePJ " + leTypeNote;

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();
                    List<Note_PJ> lstNotes = new List<Note_PJ>();

                    while (dr.Read())
                    {
                        // inBlock stays null, so these notes are built without attachment content.
                        // Unlike the other list overload, IdUsager is not filled here.
                        byte[] inBlock = null;
                        //-- Appeler le constructeur sans la pièce jointe
                        lstNotes.Add(new Note_PJ(dr.GetInt32("idnotepj"), dr.GetInt32("id"), dr.GetString("titre"), dr.GetString("note"),
                                                  dr.GetString("cheminpiecejointe"), dr.GetDateTime("datenote"), dr.GetInt32("typenote"),
                                                  dr.GetInt32("afficher"), string.Empty, inBlock));
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return lstNotes;
                }
            }

            /// <summary>
            /// Récupère une note dans la base de données avec sa pièce jointe
            /// </summary>
            /// <param name="idRef">id de la référence</param>
            /// <param name="idNote">id de la note</param>
            public Note_PJ GetNotePJ(int idRef, int idNote)
            {
                // Loads a single note with its attachment, matching both the reference (IdNotePJ)
                // and the note id. Only the first matching row is used, and the method returns
                // null when none matches.
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@produit", MySqlDbType.Int32).Value = idRef;
                    con.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idNote;

                    con.MySqlCommande.CommandText = "SELECT * FROM note_pj WHERE IdNotePJ = @produit and id = @id";

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();

                    Note_PJ note = null;
                    if (dr.Read())
                    {
                        byte[] inBlock = null;
                        // The attachment is read by position from column 9 of SELECT *, so that
                        // index depends on the note_pj column order. When the column is not NULL,
                        // its stored bytes go through Methodes.DeCompressByteArray before being
                        // kept.
                        if (!dr.IsDBNull(9))
                            inBlock = Methodes.DeCompressByteArray((byte[])dr.GetValue(9));

                        note = new Note_PJ(dr.GetInt32("idnotepj"),
                                                  dr.GetInt32("id"), dr.GetString("titre"), dr.GetString("note"),
                                                  dr.GetString("cheminpiecejointe"), dr.GetDateTime("datenote"), dr.GetInt32("typenote"),
                                                  dr.GetInt32("afficher"), string.Empty, inBlock);
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return note;
                }
            }

            /// <summary>
            /// Return a note filtered by Id
            /// </summary>
            /// <param name="idNote"></param>
            /// <returns></returns>
            public Note_PJ GetNotePj(int idNote)
            {
                // Looks up a note by its id column alone, without the reference filter of
                // GetNotePJ. The first row the server returns wins, and the method returns null
                // when none is found.
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idNote;
                    con.MySqlCommande.CommandText = "select * from note_pj where id = @id;";
                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();

                    Note_PJ note = null;
                    if (dr.Read())
                    {
                        note = new Note_PJ(dr.GetInt32("idnotepj"),
                            dr.GetInt32("id"), dr.GetString("titre"), dr.GetString("note"),
                            dr.GetString("cheminpiecejointe"), dr.GetDateTime("datenote"), dr.GetInt32("typenote"),
                            dr.GetInt32("afficher"), string.Empty, null);

                        // The attachment is attached after construction rather than passed to the
                        // constructor. A NULL column 9 leaves whatever PieceJointe value the
                        // constructor set from the null argument.
                        if (!dr.IsDBNull(9))
                            note.PieceJointe = Methodes.DeCompressByteArray((byte[])dr.GetValue(9));
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return note;
                }
            }

        }

        #endregion { Note_PJ }

        #region { Divisions }

        /// <summary>
        /// Reads the division table and its division_telephone child rows. Each method opens its
        /// own Connexion.
        /// </summary>
        public class Division
        {
            public Division() { }

            public RENSATIX.Entites.Division GetDivisionParID(int id, string database = null, string adresse = null)
            {
                // Only this method accepts an optional database and address. The other Division
                // methods use Connexion(true).
                using (Connexion con = new Connexion(database, adresse))
                {
                    con.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    con.MySqlCommande.CommandText = "select * from division where iddivision = @id;";
                                                    
                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();

                    RENSATIX.Entites.Division divTrouvee = null;
                    // The method returns null when the id is unknown. Otherwise the name, active
                    // flag and print flag are read unconditionally and must not be NULL.
                    if (dr.Read())
                    {
                        divTrouvee = new RENSATIX.Entites.Division();
                        divTrouvee.IdDivision = dr.GetInt32("iddivision");
                        divTrouvee.Nom = dr.GetString("nom");

                        // Null checks use column positions 2 to 9 of SELECT *, while most values
                        // are read by name. Both rely on the division table keeping its current
                        // column order.
                        if (!dr.IsDBNull(2)) divTrouvee.Adresse = dr.GetString(2);
                        if (!dr.IsDBNull(3)) divTrouvee.Ville = dr.GetString("ville");
                        if (!dr.IsDBNull(4)) divTrouvee.IdPays = dr.GetInt32("idpays");
                        if (!dr.IsDBNull(5)) divTrouvee.IdProvince = dr.GetInt32("idprovince");
                        if (!dr.IsDBNull(6)) divTrouvee.CodePostal = dr.GetString(6);
                        if (!dr.IsDBNull(7)) divTrouvee.Courriel = dr.GetString("courriel");
                        if (!dr.IsDBNull(8)) divTrouvee.SiteWeb = dr.GetString("siteweb");

                        // The logo bytes are copied as stored, with no decompression, unlike note
                        // attachments.
                        if (!dr.IsDBNull(9)) divTrouvee.Logo = (byte[])dr.GetValue(9);
                        divTrouvee.Actif = Convert.ToBoolean(dr.GetInt16("actif"));
                        // Both flags are small integers turned into bool: 0 gives false and any
                        // other value gives true. The print flag is read by position 11.
                        divTrouvee.ImprimerNomSurDocument = Convert.ToBoolean(dr.GetInt16(11));
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return divTrouvee;
                }
            }

            /// <summary>
            /// Return a list of divisions for display
            /// </summary>
            public List<RENSATIX.Entites.Division> GetLstDivisionsPourAffichage(bool exclureInactif = false)
            {
                // Returns a light Division carrying only id, name and active flag, sorted by name,
                // for lists and pickers. The other properties keep their default values.
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.CommandText = "select iddivision, nom, actif from division ";
                    // With exclureInactif true, only rows with actif = 1 are kept. Inactive rows
                    // are otherwise included and can be told apart through Actif.
                    if (exclureInactif) con.MySqlCommande.CommandText += "where actif = 1 ";
                    con.MySqlCommande.CommandText += "order by nom;";

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();

                    List<RENSATIX.Entites.Division> lstDivisions = new List<RENSATIX.Entites.Division>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.Division div = new RENSATIX.Entites.Division();
                        div.IdDivision = dr.GetInt32("iddivision");
                        div.Nom = dr.GetString("nom");
                        div.Actif = Convert.ToBoolean(dr.GetInt16("actif"));

                        lstDivisions.Add(div);
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return lstDivisions;
                }
            }

            /// <summary>
            /// Returns true when a division other than idDiv already uses this name. For example,
            /// with idDiv 5 and name Est, it returns true if division 7 is named Est. It returns
            /// false if only division 5 has that name.
            /// </summary>
            public bool ExistParNom(int idDiv, string nom)
            {
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idDiv;
                    con.MySqlCommande.Parameters.Add("@nom", MySqlDbType.VarChar).Value = nom;
                    // Excluding the division's own id means a division keeps its current name
                    // without tripping the check.
                    con.MySqlCommande.CommandText = "select iddivision from division where iddivision <> @id and nom = @nom;";

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();

                    // HasRows tells whether the query matched anything without reading a row,
                    // which is all this check needs.
                    bool lignExiste = dr.HasRows;

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return lignExiste;
                }
            }

            /// <summary>
            /// Charger les téléphones de la division
            /// </summary>
            public List<RENSATIX.Entites.Division.Telephone> GetLstTelephonesParDivision(int idDiv)
            {
                // Returns every phone row of one division. The list is empty when the division has
                // none.
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idDiv;
                    con.MySqlCommande.CommandText = "select * from division_telephone where iddivision = @id;";

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();

                    List<RENSATIX.Entites.Division.Telephone> lstTelephones = new List<RENSATIX.Entites.Division.Telephone>();

                    while (dr.Read())
                    {
                        string extenstion = null;

                        // The extension at position 3 is optional and stays null when the column
                        // is NULL. The number at position 2 is read as a required string.
                        if (!dr.IsDBNull(3)) extenstion = dr.GetString(3);

                        // Columns are passed by position: phone id, division id, number, extension
                        // and phone type. The type is a 16-bit value cast to
                        // Parametre.TypeTelephone, so stored values must match that enum.
                        lstTelephones.Add(new RENSATIX.Entites.Division.Telephone(dr.GetInt32(0), dr.GetInt32(1),
                                                                                  dr.GetString(2), extenstion,
                                                                                  (RENSATIX.Entites.Parametre.TypeTelephone)dr.GetInt16(4)));
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return lstTelephones;
                }
            }
        }

        #endregion { Divisions }

        #region { Transaction : RetenueContratcuelle }

        /// <summary>
        /// Reads contract retentions that have not been billed yet, with their invoice, client,
        /// seller and project details for display.
        /// </summary>
        public class RetenueContractuelle
        {
            public RetenueContractuelle()
            {

            }


            /// <summary>
            /// Retourne une liste des retenues contractuelles facturables pour affichage
            /// </summary>
            /// <param name="date"></param>
            /// <param name="idClient"></param>
            /// <param name="idVendeur"></param>
            /// <param name="idProjet"></param>
            /// <returns></returns>
            public List<Transaction.RetenueContractuelle.VirtualMode> GetLstRetenuesPourAffichage(DateTime? date, int idClient, int idVendeur, int idProjet)
            {
                // Each parameter is added only when its filter is active: a non-null date, or an
                // id above 0. This keeps parameters and SQL conditions in step, so 0 means no
                // filter for that id.
                using (Connexion con = new Connexion(true))
                {
                    if (date != null) con.MySqlCommande.Parameters.Add("@date", System.Data.DbType.Date).Value = date.Value.Date;
                    if (idClient > 0) con.MySqlCommande.Parameters.Add("@idClient", System.Data.DbType.Int32).Value = idClient;
                    if (idVendeur > 0) con.MySqlCommande.Parameters.Add("@idVendeur", System.Data.DbType.Int32).Value = idVendeur;
                    if (idProjet > 0) con.MySqlCommande.Parameters.Add("@idProj", System.Data.DbType.Int32).Value = idProjet;

                    con.MySqlCommande.CommandText = "select r.idtransactions_retenue_contractuelle, r.idfacture_original, f.numero, f.date, ";
                    // When type_client is 1, the client column holds only nom. Otherwise it holds
                    // prenom, a space and nom. The seller is always prenom and nom of the user.
                    con.MySqlCommande.CommandText += "if (c.type_client = 1, c.nom, concat(c.prenom, ' ', c.nom)), concat(u.prenom, ' ', u.nom), ifnull(p.nom, ''), ";
                    con.MySqlCommande.CommandText += "r.retenue_montant from transactions_retenue_contractuelle as r join transactions_facture as f on f.idtransactions_facture = r.idfacture_original ";
                    // The optional filters are placed in the ON clauses of inner joins, which
                    // drops non-matching rows just as a WHERE would. For example, a date of 10
                    // March keeps only invoices dated on or before that day, because the time part
                    // is dropped on both sides.
                    if(date != null) con.MySqlCommande.CommandText += "and date(f.date) <= @date ";
                    con.MySqlCommande.CommandText += "join transactions as t on t.idtransactions = f.idtransaction ";
                    if(idClient > 0) con.MySqlCommande.CommandText += "and t.idclient = @idClient ";
                    if(idVendeur > 0) con.MySqlCommande.CommandText += "and t.idusager_vendeur = @idVendeur ";
                    if(idProjet > 0) con.MySqlCommande.CommandText += "and t.idprojet_contracteur = @idProj ";
                    con.MySqlCommande.CommandText += "join client_s as c on c.idclient = t.idclient ";
                    con.MySqlCommande.CommandText += "join usager as u on u.id = t.idusager_vendeur ";
                    // The project join is a LEFT JOIN, so transactions without a project still
                    // appear. ifnull turns the missing name into an empty string so GetString(6)
                    // can read it.
                    con.MySqlCommande.CommandText += "left join projet_contracteur as p on p.id = t.idprojet_contracteur ";
                    // Only retentions whose retenue_facturer is 0 are returned. The filter on that
                    // flag is always applied.
                    con.MySqlCommande.CommandText += "where r.retenue_facturer = 0;";

                    con.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = con.MySqlCommande.ExecuteReader();
                    List<Transaction.RetenueContractuelle.VirtualMode> lstRet = new List<Entites.Transaction.RetenueContractuelle.VirtualMode>();

                    while (dr.Read())
                    {
                        // Columns are read by position in the SELECT order: retention id and
                        // original invoice id go to the constructor, followed by invoice number,
                        // date, client, seller, project and amount.
                        Transaction.RetenueContractuelle.VirtualMode ret = new Transaction.RetenueContractuelle.VirtualMode(dr.GetInt32(0), dr.GetInt32(1));
                        ret.Facture = dr.GetString(2);
                        ret.Date = dr.GetDateTime(3);
                        ret.Client = dr.GetString(4);
                        ret.Vendeur = dr.GetString(5);
                        ret.Projet = dr.GetString(6);
                        ret.RetenueMontant = dr.GetDecimal(7);
                        lstRet.Add(ret);
                    }

                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();

                    return lstRet;
                }
            }

        }

        #endregion { Transaction : RetenueContratcuelle }

        #region { CompteGL }

        public partial class CompteGL
        {
            public CompteGL()
            {
            }
        }

        #endregion { CompteGL }

        #endregion  GetDatabase Rensatix

    }

}
