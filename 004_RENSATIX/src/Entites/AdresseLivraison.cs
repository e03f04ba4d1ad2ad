/*
 * Reads delivery addresses and supplier order data from a MySQL database, and can clear the
 * default flag on every delivery address. Each method builds its own Connexion in a using block
 * and takes its MySqlCommand. It sets any @ parameters and the SQL, opens the connection, reads
 * rows and maps columns by position into Parametre.AdresseLivraison, CommandeFournisseur,
 * CommandeFournisseur.AdresseLivraison or DetailCommande objects, then closes the connection.
 * Calls share no state except the database itself; RemoveDefault and GetAdrLivraisonParDefaut both
 * work on the `default` column. Because most queries use select *, the mapping depends on the
 * physical column order of each table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using System.Windows.Forms;

namespace RENSATIX.Entites
    {
    /// <summary>
    /// Class servant a aller chercher dans la base de donnee
    /// </summary>
    public partial class GetDatabase
        {
        /// <summary>
        /// Getter pour les adresses de livraison
        /// </summary>
        public partial class AdresseLivraison
            {
            /// <summary>
            /// Retourne la liste des adresses de livraison 
            /// </summary>
            /// <returns></returns>
            public List<Parametre.AdresseLivraison> GetLstAdrLivraison()
                {
                // A fresh Connexion is created for this call and disposed when the using block
                // ends, so no connection is kept between calls.
                using (Connexion Conn = new Connexion())
                    {
                    MySqlCommand cmd = Conn.MySqlCommande;

                    // Columns are read by position below (0 id, 1 to 3 address lines, 4 default
                    // flag), so this select * relies on that column order in adresse_livraison.
                    cmd.CommandText = "select * from adresse_livraison;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // The list is created before reading, so an empty table yields an empty list
                    // rather than null.
                    List<Parametre.AdresseLivraison> lstAdrLivraison = new List<Parametre.AdresseLivraison>();

                    // Every row read becomes one entry, in the order the server returns them; no
                    // ORDER BY is applied.
                    while (reader.Read())
                        {
                        string adrTemp1 = null;
                        if (!reader.IsDBNull(1))
                            adrTemp1 = reader.GetString(1);
                        string adrTemp2 = null;
                        if (!reader.IsDBNull(2))
                            adrTemp2 = reader.GetString(2);
                        string adrTemp3 = null;
                        if (!reader.IsDBNull(3))
                            adrTemp3 = reader.GetString(3);
                        // The default flag has three states. For example, stored 1 gives true, 0
                        // gives false (Convert.ToBoolean of a small integer is true for any
                        // non-zero value), and NULL leaves null, which is what RemoveDefault
                        // writes.
                        bool? adrDefaut = null;
                        if (!reader.IsDBNull(4))
                            adrDefaut = Convert.ToBoolean(reader.GetInt16(4));
                        // Column 0 is read without a NULL check, so the id column must always hold
                        // a value.
                        lstAdrLivraison.Add(new Parametre.AdresseLivraison(reader.GetInt32(0), adrTemp1, adrTemp2, adrTemp3, adrDefaut));
                        }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // The connection has already been closed above; the list holds plain objects
                    // and does not depend on the open reader.
                    return lstAdrLivraison;
                    }
                }

            /// <summary>
            /// Retourne une adresse de livraison 
            /// </summary>
            /// <param name="idAdr">Clé primaire unique du champ dans la base de donnee</param>
            /// <returns></returns>
            public Parametre.AdresseLivraison GetAdrLivraison(int idAdr)
                {
                // Same connection pattern as GetLstAdrLivraison, but filtered on the primary key.
                using (Connexion Conn = new Connexion())
                    {
                    MySqlCommand cmd = Conn.MySqlCommande;

                    // The id is sent as a typed Int32 parameter instead of being concatenated into
                    // the SQL text.
                    cmd.Parameters.Add(new MySqlParameter("@idAdr", MySqlDbType.Int32)).Value = idAdr;

                    cmd.CommandText = "select * from adresse_livraison where idadresse_livraison = @idAdr;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    Parametre.AdresseLivraison objAdrLivraison = null;

                    // A while loop is used, so if several rows matched, the last one read would be
                    // kept; with a primary key filter at most one row is expected.
                    while (reader.Read())
                        {
                        string adrTemp1 = null;
                        if (!reader.IsDBNull(1))
                            adrTemp1 = reader.GetString(1);
                        string adrTemp2 = null;
                        if (!reader.IsDBNull(2))
                            adrTemp2 = reader.GetString(2);
                        string adrTemp3 = null;
                        if (!reader.IsDBNull(3))
                            adrTemp3 = reader.GetString(3);
                        bool? adrDefaut = null;
                        if (!reader.IsDBNull(4))
                            adrDefaut = Convert.ToBoolean(reader.GetInt16(4));
                        // Column mapping is identical to GetLstAdrLivraison, so both methods must
                        // change together if the table changes.
                        objAdrLivraison = new Parametre.AdresseLivraison(reader.GetInt32(0), adrTemp1, adrTemp2, adrTemp3, adrDefaut);
                        }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Returns null when no address has this id; callers must check for null.
                    return objAdrLivraison;
                    }
                }

            /// <summary>
            /// Retourne l'adresse de livraison par defaut
            /// </summary>
            /// <returns></returns>
            public Parametre.AdresseLivraison GetAdrLivraisonParDefaut()
                {
                using (Connexion Conn = new Connexion())
                    {
                    MySqlCommand cmd = Conn.MySqlCommande;

                    // `default` is backquoted because it is a reserved word in MySQL. Rows whose
                    // flag is NULL or 0 do not match the = 1 test, so after RemoveDefault no row
                    // is returned.
                    cmd.CommandText = "select * from adresse_livraison where `default` = 1;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    Parametre.AdresseLivraison objAdrLivraison = null;

                    // If more than one row has the flag set to 1, each is read in turn and only
                    // the last one is kept.
                    while (reader.Read())
                        {
                        string adrTemp1 = null;
                        if (!reader.IsDBNull(1))
                            adrTemp1 = reader.GetString(1);
                        string adrTemp2 = null;
                        if (!reader.IsDBNull(2))
                            adrTemp2 = reader.GetString(2);
                        string adrTemp3 = null;
                        if (!reader.IsDBNull(3))
                            adrTemp3 = reader.GetString(3);
                        bool? adrDefaut = null;
                        if (!reader.IsDBNull(4))
                            adrDefaut = Convert.ToBoolean(reader.GetInt16(4));
                        objAdrLivraison = new Parametre.AdresseLivraison(reader.GetInt32(0), adrTemp1, adrTemp2, adrTemp3, adrDefaut);
                        }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Returns null when no address is currently marked as default.
                    return objAdrLivraison;
                    }
                }
            /// <summary>
            /// Retire le default sur une adresse, lors de l'ajout d'une nouvelle par exemple
            /// </summary>
            public void RemoveDefault()
                {
                using (Connexion Conn = new Connexion())
                    {
                    MySqlCommand command = Conn.MySqlCommande;

                    // There is no WHERE clause, so every address loses its flag; it is set to
                    // NULL, not 0. Calling this after marking a new default would clear that one
                    // too, so it belongs before the new default is written.
                    command.CommandText = "update adresse_livraison set `default` = null;";

                    command.Connection.Open();
                    // ExecuteNonQuery runs the update directly; no rows are read back and the
                    // affected count is not used.
                    command.ExecuteNonQuery();                    
                    command.Connection.Close();
                    }
                }
            
            }

        public partial class Commande
        {
            //Partie de get en rapport à adresse de livraison

            /// <summary>
            /// Retourne l'adresse de livraison
            /// </summary>
            /// <param name="idCommande"></param>
            /// <returns></returns>
            public CommandeFournisseur.AdresseLivraison GetAdresseLivraison(int idCommande)
            {
                // Reads the delivery details attached to one order, as opposed to the shared
                // address list above.
                using(Connexion Conn=new Connexion())
                {
                    MySqlCommand cmd = Conn.MySqlCommande;
                    cmd.Parameters.Add(new MySqlParameter("@idComm",MySqlDbType.Int32)).Value = idCommande;
                    // select * is mapped by position: columns 0 and 1 as integers, 2 to 4 as
                    // optional strings.
                    cmd.CommandText = "select * from commande_adresse_livraison where idcommande = @idComm;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    CommandeFournisseur.AdresseLivraison objAdresse = null;

                    // Only the first matching row is used; any further rows for the same order are
                    // ignored.
                    if(reader.Read())
                    {
                        // The three text columns may be NULL and are then passed to the
                        // constructor as null strings.
                        string transportEst = null; if (!reader.IsDBNull(2)) transportEst = reader.GetString(2);
                        string introuvable = null; if (!reader.IsDBNull(3)) introuvable = reader.GetString(3);
                        string personneContact = null; if (!reader.IsDBNull(4)) personneContact = reader.GetString(4);
                        // Columns 0 and 1 are read without NULL checks and must always hold values
                        // for a row to load.
                        objAdresse = new CommandeFournisseur.AdresseLivraison(reader.GetInt32(0), reader.GetInt32(1), transportEst, introuvable, personneContact);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // Returns null when the order has no row in commande_adresse_livraison.
                    return objAdresse;
                }
            }



        /// <summary>
        /// Retourne l'adresse de livraison
        /// </summary>
        /// <param name="idCommande"></param>
        /// <returns></returns>
        public CommandeFournisseur.AdresseLivraison GetAdresseLivraison(int idCommande, string database, string adresseIP)
        {
            // Same query and mapping as the overload above; only the Connexion is built from the
            // given database and adresseIP, so both copies must stay in step.
            using (Connexion Conn = new Connexion(database, adresseIP))
            {
                MySqlCommand cmd = Conn.MySqlCommande;
                cmd.Parameters.Add(new MySqlParameter("@idComm", MySqlDbType.Int32)).Value = idCommande;
                cmd.CommandText = "select * from commande_adresse_livraison where idcommande = @idComm;";

                cmd.Connection.Open();

                MySqlDataReader reader = cmd.ExecuteReader();
                CommandeFournisseur.AdresseLivraison objAdresse = null;

                // As in the other overload, only the first row for the order is read.
                if (reader.Read())
                {
                    string transportEst = null; if (!reader.IsDBNull(2)) transportEst = reader.GetString(2);
                    string introuvable = null; if (!reader.IsDBNull(3)) introuvable = reader.GetString(3);
                    string personneContact = null; if (!reader.IsDBNull(4)) personneContact = reader.GetString(4);
                    objAdresse = new CommandeFournisseur.AdresseLivraison(reader.GetInt32(0), reader.GetInt32(1), transportEst, introuvable, personneContact);
                }

                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return objAdresse;
            }
        }



            /// <summary>
            /// Retourne si la commande est comptabilisee
            /// </summary>
            /// <param name="idCommande"></param>
            /// <returns></returns>
            public bool EstComptabilise(int idCommande)
            {
                using (Connexion Conn = new Connexion())
                {
                    MySqlCommand cmd = Conn.MySqlCommande;
                    cmd.Parameters.Add(new MySqlParameter("@idComm", MySqlDbType.Int32)).Value = idCommande;
                    // Follows the chain from supplier invoice detail to reception location, to
                    // reception, to the order line, keeping only lines of the given order. Because
                    // these are inner joins, the condition on idcommande in the ON clause filters
                    // like a WHERE would. LIMIT 1 stops the search after the first match.
                    cmd.CommandText = "select dtl.idfacture_detail from fournisseur_s_facture_detail as dtl join reception_loc as rl on rl.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = rl.idreception join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne and dtlComm.idcommande = @idComm limit 1;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Only the presence of a row matters. For example, an order with one line
                    // received and invoiced gives one joined row and true; an order with no
                    // invoiced reception gives no row and false.
                    bool estComptabilise = reader.HasRows;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // The answer is computed before the connection is closed, since HasRows is
                    // read from the open reader.
                    return estComptabilise;
                }
            }

            //partie en rapport à preciser si la commande existe
            /// <summary>
            /// Retourne si commande existe
            /// </summary>
            /// <param name="num"></param>
            /// <returns></returns>
            public bool ExistParNumero(string num)
            {
                using (Connexion Conn = new Connexion())
                {
                    MySqlCommand cmd = Conn.MySqlCommande;
                    cmd.Parameters.Add(new MySqlParameter("@num", MySqlDbType.String)).Value = num;
                    // Only the id column is selected because the result is used solely to test
                    // whether a row exists.
                    cmd.CommandText = "select id from commande where nocommande = @num;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // True when at least one order carries this number, whatever the number of
                    // matches.
                    bool commandeExiste = reader.HasRows;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return commandeExiste;
                }
            }


            // Get de commande
            /// <summary>
            /// Trouve une commande par son numero de commande
            /// </summary>
            /// <param name="numero"></param>
            /// <returns></returns>
            public CommandeFournisseur GetCommandeParNumero(string numero, string database = null, string address = null)
            {
                // database and address default to null and are passed to Connexion unchanged.
                using (Connexion Conn = new Connexion(database, address))
                {
                    MySqlCommand cmd = Conn.MySqlCommande;
                    cmd.Parameters.Add(new MySqlParameter("@numero", MySqlDbType.String)).Value = numero;

                    // The 19 columns of commande (0 to 18) are mapped by position below, so their
                    // order in the table must not change.
                    cmd.CommandText = "SELECT * FROM commande WHERE NoCommande = @numero";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    CommandeFournisseur objCommande = null;
                    // Only the first row is used if several orders share the number.
                    if (reader.Read())
                    {
                        // Column 16 is the only constructor argument that may be NULL, so it is
                        // read into a nullable decimal first.
                        decimal? surcharge = null; if (!reader.IsDBNull(16)) surcharge = reader.GetDecimal(16);
                        // All other columns are read without NULL checks and must hold values.
                        // Column 13 is a small integer turned into a bool (0 false, anything else
                        // true). Columns 14 and 17 are cast to enums; a C# cast does not check the
                        // value, so a number with no matching member still yields an enum value.
                        objCommande = new CommandeFournisseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDateTime(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetDouble(7), reader.GetInt32(8), reader.GetString(9), reader.GetInt32(10), reader.GetInt32(11), reader.GetInt32(12), Convert.ToBoolean(reader.GetInt16(13)), (CommandeFournisseur.EnvoyerPar)reader.GetInt16(14), reader.GetInt32(15), surcharge, (CommandeFournisseur.ModeDExpedition)reader.GetInt16(17));
                        // The shipping comment is optional and is set after construction only when
                        // column 18 is not NULL.
                        if (!reader.IsDBNull(18)) objCommande.CommentaireExpedition = reader.GetString(18);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return objCommande;
                }
            }

            /// <summary>
            /// Same mapping as GetCommandeParNumero, with the order looked up by the supplier
            /// reference.
            /// </summary>
            public CommandeFournisseur GetCommandeParReferenceFournisseur(string reference, string database = null, string address = null)
            {
                using (Connexion Conn = new Connexion(database, address))
                {
                    MySqlCommand cmd = Conn.MySqlCommande;
                    cmd.Parameters.Add(new MySqlParameter("@reference", MySqlDbType.String)).Value = reference;

                    // A supplier reference is not known to be unique here; several orders may
                    // match it.
                    cmd.CommandText = "SELECT * FROM commande WHERE ReferenceFournisseur = @reference";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    CommandeFournisseur objCommande = null;
                    // Only the first matching order is returned; the rest are ignored. Returns
                    // null when none match.
                    if (reader.Read())
                    {
                        decimal? surcharge = null; if (!reader.IsDBNull(16)) surcharge = reader.GetDecimal(16);
                        objCommande = new CommandeFournisseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDateTime(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetDouble(7), reader.GetInt32(8), reader.GetString(9), reader.GetInt32(10), reader.GetInt32(11), reader.GetInt32(12), Convert.ToBoolean(reader.GetInt16(13)), (CommandeFournisseur.EnvoyerPar)reader.GetInt16(14), reader.GetInt32(15), surcharge, (CommandeFournisseur.ModeDExpedition)reader.GetInt16(17));
                        if (!reader.IsDBNull(18)) objCommande.CommentaireExpedition = reader.GetString(18);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return objCommande;
                }
            }

            /// <summary>
            /// Permet d'aller chercher une commande à travers son Id
            /// </summary>
            /// <param name="idCommande"></param>
            /// <returns></returns>
            public CommandeFournisseur GetCommandeParId(int idCommande, string database = null, string address = null, bool pooling = true)
            {
                // pooling is passed to Connexion along with database and address, and defaults to
                // true.
                using (Connexion Conn = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = Conn.MySqlCommande;
                    cmd.Parameters.Add(new MySqlParameter("@idCommande", MySqlDbType.Int32)).Value = idCommande;

                    cmd.CommandText = "SELECT * FROM commande WHERE Id=@idCommande";


                // The same 19-column positional mapping as the lookups by number and by reference
                // follows.
                cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    CommandeFournisseur objCommande = null;

                    if (reader.Read())
                    {
                        decimal? surcharge = null; if (!reader.IsDBNull(16)) surcharge = reader.GetDecimal(16);
                        objCommande = new CommandeFournisseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDateTime(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetDouble(7), reader.GetInt32(8), reader.GetString(9), reader.GetInt32(10), reader.GetInt32(11), reader.GetInt32(12), Convert.ToBoolean(reader.GetInt16(13)), (CommandeFournisseur.EnvoyerPar)reader.GetInt16(14), reader.GetInt32(15), surcharge, (CommandeFournisseur.ModeDExpedition)reader.GetInt16(17));
                        if (!reader.IsDBNull(18)) objCommande.CommentaireExpedition = reader.GetString(18);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return objCommande;
                }
            }

            /// <summary>
            /// Retourne la commande a laquelle appartient la ligne de transaction
            /// </summary>
            /// <param name="idLigneTransaction"></param>
            /// <returns></returns>
            public CommandeFournisseur GetCommandeParIdLigneTransaction(int idLigneTransaction, string database = null, string address = null)
            {
                using (Connexion Conn = new Connexion(database, address))
                {
                    MySqlCommand cmd = Conn.MySqlCommande;
                    cmd.Parameters.Add(new MySqlParameter("@idLigneTransac", MySqlDbType.Int32)).Value = idLigneTransaction;

                    // Finds the order through one of its lines: sequence_bv in detail_commande
                    // links a transaction line to an order line. c.* keeps the commande column
                    // order, so the shared positional mapping still applies.
                    cmd.CommandText = "SELECT c.* FROM detail_commande as dtl join commande as c on c.id = dtl.idcommande WHERE dtl.sequence_bv = @idLigneTransac";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    CommandeFournisseur objCommande = null;

                    // If several order lines carry this sequence_bv, only the order of the first
                    // row read is returned.
                    if (reader.Read())
                    {
                        decimal? surcharge = null; if (!reader.IsDBNull(16)) surcharge = reader.GetDecimal(16);
                        objCommande = new CommandeFournisseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDateTime(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetDouble(7), reader.GetInt32(8), reader.GetString(9), reader.GetInt32(10), reader.GetInt32(11), reader.GetInt32(12), Convert.ToBoolean(reader.GetInt16(13)), (CommandeFournisseur.EnvoyerPar)reader.GetInt16(14), reader.GetInt32(15), surcharge, (CommandeFournisseur.ModeDExpedition)reader.GetInt16(17));
                        if (!reader.IsDBNull(18)) objCommande.CommentaireExpedition = reader.GetString(18);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return objCommande;
                }
            }

            /// <summary>
            /// Retourne le nombre de commandes
            /// </summary>
            /// <returns></returns>
            public int GetNbreCommande()
            {
                using (Connexion Conn = new Connexion())
                {
                    MySqlCommand cmd = Conn.MySqlCommande;

                    // count(id) returns a single row, even on an empty table, where it gives 0.
                    cmd.CommandText = "select count(id) from commande;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    int noCommande = 0;

                    // For example, a table of 42 orders gives one row holding 42; the 0 set above
                    // is kept only if no row is read.
                    if (reader.Read())
                        noCommande = reader.GetInt32(0);

                    cmd.Connection.Close();

                    // The command's parameter collection is not cleared here; this query adds
                    // none.
                    return noCommande;
                }
            }

            /// <summary>
            /// Retourne le detail d'une commande
            /// </summary>
            /// <param name="idLigneCommande"></param>
            /// <returns></returns>
            public DetailCommande GetDetailCommandeParId(int idLigneCommande, string database = null, string address = null, int port = 0, string user = null, string pwd = null)
            {
                // Pooling is fixed to true here, while database, address, port, user and pwd come
                // from the caller and default to null or 0.
                using (Connexion Conn = new Connexion(database, address, true, port, user, pwd))
                {
                    MySqlCommand cmd = Conn.MySqlCommande;
                    cmd.Parameters.Add(new MySqlParameter("@id", MySqlDbType.Int32)).Value = idLigneCommande;

                    cmd.CommandText = "SELECT * FROM detail_commande WHERE Idlignecommande=@id";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    DetailCommande objDetailCommande = null;

                    // Only the first row is mapped; Idlignecommande is expected to identify a
                    // single line.
                    if (reader.Read())
                    {
                        objDetailCommande = new DetailCommande();

                        objDetailCommande.idLigneCommande = reader.GetInt32(0);
                        objDetailCommande.idCommande = reader.GetInt32(1);
                        objDetailCommande.idSuccursale = reader.GetInt32(2);
                        objDetailCommande.idStock = reader.GetInt32(3);
                        objDetailCommande.idProduit = reader.GetInt32(4);
                        objDetailCommande.qteCommande = reader.GetDecimal(5);
                        objDetailCommande.qteRecu = reader.GetDecimal(6);
                        objDetailCommande.cout = reader.GetDouble(7);
                        objDetailCommande.etiquette = reader.GetString(8);
                        objDetailCommande.fraisTransport = reader.GetDouble(9);
                        objDetailCommande.dateReception = reader.GetDateTime(10);
                        objDetailCommande.dateLivraisonPrevue = reader.GetDateTime(11);
                        objDetailCommande.idUMesure = reader.GetInt32(12);
                        objDetailCommande.SequenceBv = reader.GetInt32(13);
                        // Columns 14 and 17 are stored as small integers and turned into bools: 0
                        // gives false, any other value true.
                        objDetailCommande.ReceptionFinale = Convert.ToBoolean(reader.GetInt16(14));
                        objDetailCommande.ACommander = reader.GetDecimal(15);
                        // The cast to DetailCommande.Type accepts any number, including one that
                        // no member defines.
                        objDetailCommande.TypeDeCommande = (DetailCommande.Type)reader.GetInt16(16);
                        objDetailCommande.Service = Convert.ToBoolean(reader.GetInt16(17));
                        objDetailCommande.PrixDetail = reader.GetDouble(18);
                        objDetailCommande.ModeLivraison = reader.GetInt32(19);
                        // Columns 20, 21, 22 and 24 may be NULL; the matching properties are then
                        // left at their default values.
                        if (!reader.IsDBNull(20)) objDetailCommande.SurchargeAchat = reader.GetDecimal(20);
                        if (!reader.IsDBNull(21)) objDetailCommande.CoutDeviseEtrangere = reader.GetDecimal(21);
                        if (!reader.IsDBNull(22)) objDetailCommande.QuantiteMC = reader.GetDecimal(22);
                        // Column 23 is read without a NULL check and cast to
                        // Produit.TypeConversion.
                        objDetailCommande.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)reader.GetInt16(23);
                        if (!reader.IsDBNull(24)) objDetailCommande.IdExterneFournisseur = reader.GetInt32(24);
                        // The description is located by name with GetOrdinal rather than by
                        // position, and the read fails if the table has no column with that name.
                        if (!reader.IsDBNull(reader.GetOrdinal("description"))) objDetailCommande.Description = reader.GetString(reader.GetOrdinal("description"));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return objDetailCommande;
                }
            }

            /// <summary>
            /// Retourne le detail d'une commande
            /// </summary>
            /// <param name="idLigneTransaction"></param>
            /// <returns></returns>
            public DetailCommande GetDetailCommandeParIdLigneTransaction(int idLigneTransaction)
            {
                // Uses the default Connexion only; this method takes no database or address
                // overrides.
                using (Connexion Conn = new Connexion())
                {
                    MySqlCommand cmd = Conn.MySqlCommande;
                    cmd.Parameters.Add(new MySqlParameter("@id", MySqlDbType.Int32)).Value = idLigneTransaction;

                    // Looks up the order line by sequence_bv, the same link
                    // GetCommandeParIdLigneTransaction uses to find the order.
                    cmd.CommandText = "SELECT * FROM detail_commande WHERE sequence_bv=@id";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    DetailCommande objDetailCommande = null;

                    // Only the first line with this sequence_bv is returned when several match.
                    if (reader.Read())
                    {
                        objDetailCommande = new DetailCommande();

                        objDetailCommande.idLigneCommande = reader.GetInt32(0);
                        objDetailCommande.idCommande = reader.GetInt32(1);
                        objDetailCommande.idSuccursale = reader.GetInt32(2);
                        objDetailCommande.idStock = reader.GetInt32(3);
                        objDetailCommande.idProduit = reader.GetInt32(4);
                        objDetailCommande.qteCommande = reader.GetDecimal(5);
                        objDetailCommande.qteRecu = reader.GetDecimal(6);
                        objDetailCommande.cout = reader.GetDouble(7);
                        objDetailCommande.etiquette = reader.GetString(8);
                        objDetailCommande.fraisTransport = reader.GetDouble(9);
                        objDetailCommande.dateReception = reader.GetDateTime(10);
                        objDetailCommande.dateLivraisonPrevue = reader.GetDateTime(11);
                        objDetailCommande.idUMesure = reader.GetInt32(12);
                        objDetailCommande.SequenceBv = reader.GetInt32(13);
                        objDetailCommande.ReceptionFinale = Convert.ToBoolean(reader.GetInt16(14));
                        objDetailCommande.ACommander = reader.GetDecimal(15);
                        objDetailCommande.TypeDeCommande = (DetailCommande.Type)reader.GetInt16(16);
                        objDetailCommande.Service = Convert.ToBoolean(reader.GetInt16(17));
                        objDetailCommande.PrixDetail = reader.GetDouble(18);
                        objDetailCommande.ModeLivraison = reader.GetInt32(19);
                        if (!reader.IsDBNull(20)) objDetailCommande.SurchargeAchat = reader.GetDecimal(20);
                        if (!reader.IsDBNull(21)) objDetailCommande.CoutDeviseEtrangere = reader.GetDecimal(21);
                        if (!reader.IsDBNull(22)) objDetailCommande.QuantiteMC = reader.GetDecimal(22);
                        objDetailCommande.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)reader.GetInt16(23);
                        if (!reader.IsDBNull(24)) objDetailCommande.IdExterneFournisseur = reader.GetInt32(24);
                        // The mapping from column 0 to the description repeats
                        // GetDetailCommandeParId exactly, so both must change together.
                        if (!reader.IsDBNull(reader.GetOrdinal("description"))) objDetailCommande.Description = reader.GetString(reader.GetOrdinal("description"));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Returns null when no order line carries this transaction line id.
                    return objDetailCommande;
                }
            }
        }

        }
    }
