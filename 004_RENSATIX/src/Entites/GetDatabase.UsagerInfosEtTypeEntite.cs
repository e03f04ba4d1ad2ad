/*
 * Reads and updates user records and entity-type rows in a MySQL database through the nested
 * GetDatabase.Usager and GetDatabase.TypeEntite classes. Every method follows the same sequence:
 * create a Connexion in a using block, take its MySqlCommande, bind typed parameters, set the SQL
 * text, open the connection, execute, close, and usually clear the parameters. Nothing is kept
 * between calls except the static Auth.Usager and Auth.UsagerComptoir, which several methods read
 * to find the signed-in user. Overloads that take database and address pass them to Connexion
 * along with a flag that the single-argument constructor also receives.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Usager
        {
            /// <summary>
            /// Returns true when the signed-in user (Auth.Usager) belongs to team idEquipe;
            /// Auth.Usager must be set, because its Id is read without a null check.
            /// </summary>
            public bool UsagerEstDansEquipe(int idEquipe)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    var commandeSQL = connexion.MySqlCommande;
                    // Connexion a la base de donnée
                    commandeSQL.Connection.Open();
                    // Création de la commande SQL
                    commandeSQL.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idEquipe;
                    // The user id comes from the static Auth.Usager, not from a parameter, so the
                    // answer always concerns whoever is signed in.
                    commandeSQL.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = Auth.Usager.Id;


                    // The subquery gathers every idVendeur of the equipes rows with this id, and
                    // the union adds idEquipe itself to that set. MySQL's IF then turns membership
                    // into 1 or 0. Example: rows (id 3, idVendeur 12) and (id 3, idVendeur 15),
                    // user 15, team 3 gives 1; user 20 gives 0.
                    commandeSQL.CommandText = "select if (@idusager in  (SELECT  idVendeur FROM equipes where id = @id union select @id ),1,0);";
                    // Lecture du résultat
                    var readerCategorie = commandeSQL.ExecuteReader();

                    // The query always returns one row, so the false default only matters if Read
                    // unexpectedly yields nothing.
                    bool estDansEquipe = false;
                    if (readerCategorie.Read())
                        estDansEquipe = Convert.ToBoolean(readerCategorie.GetInt16(0));

                    // Fermerture de la connexion
                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();

                    return estDansEquipe;
                }
            }

            /// <summary>
            /// Marks the news message as not to be shown again for the signed-in user by setting
            /// the usager flag to 1; AfficherMsgNouveautes reads the same column.
            /// </summary>
            public void UpdateMsgNouveautesNePlusAfficher(bool pooling = true)
            {
                using (Connexion connexion = new Connexion(pooling))
                {
                    var commandeSQL = connexion.MySqlCommande;

                    // Uses Auth.Usager when it is set and falls back to Auth.UsagerComptoir
                    // otherwise; if both are null, reading Id throws before any SQL runs.
                    commandeSQL.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = (Auth.Usager ?? Auth.UsagerComptoir).Id;

                    commandeSQL.CommandText = "update usager set msg_nouveautes_ne_plus_afficher = 1 where id = @idUser;";

                    commandeSQL.Connection.Open();
                    commandeSQL.ExecuteNonQuery();
                    commandeSQL.Connection.Close();

                    commandeSQL.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns whether the news message should be shown, which is the inverse of the flag
            /// that UpdateMsgNouveautesNePlusAfficher sets.
            /// </summary>
            public bool AfficherMsgNouveautes(bool pooling = true)
            {
                using (Connexion connexion = new Connexion(pooling))
                {
                    var commandeSQL = connexion.MySqlCommande;

                    // Same user choice as the ?? in UpdateMsgNouveautesNePlusAfficher: the regular
                    // user first, then the counter user.
                    int idUser = 0;
                    if (Auth.Usager != null)
                        idUser = Auth.Usager.Id;
                    else
                        idUser = Auth.UsagerComptoir.Id;

                    commandeSQL.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUser;

                    commandeSQL.CommandText = "select msg_nouveautes_ne_plus_afficher from usager where id = @idUser;";

                    commandeSQL.Connection.Open();

                    var reader = commandeSQL.ExecuteReader();
                    // With no matching usager row the method returns false, so an unknown id never
                    // shows the message.
                    bool afficherMsg = false;
                    if (reader.Read())
                    {
                        // The flag column is read as a 16-bit integer and negated: 0 gives true
                        // (show), 1 gives false.
                        afficherMsg = !Convert.ToBoolean(reader.GetInt16(0));
                    }

                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();

                    return afficherMsg;
                }
            }

            /// <summary>
            /// Checks a username and password against active users and returns a two-element object
            /// array: [0] is a bool success flag and [1] is the int nbre_instance. Callers must
            /// cast both elements.
            /// </summary>
            public object[] GetAuthentificationUsager(string nomUsager, string pass, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    var commandeSQL = connexion.MySqlCommande;
                    commandeSQL.Parameters.Add("@nomUsager", MySqlConnector.MySqlDbType.String).Value = nomUsager;
                    commandeSQL.Parameters.Add("@pass", MySqlConnector.MySqlDbType.String).Value = pass;
                    // In MySQL, BINARY on the password comparison makes it byte-exact, so case and
                    // trailing spaces count. The username compare follows the column collation.
                    // Rows with Actif other than 1 never match.
                    commandeSQL.CommandText = "SELECT nbre_instance FROM usager WHERE NomUsager = @nomUsager AND motdepasse = binary @pass and Actif=1;";
                    commandeSQL.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = commandeSQL.ExecuteReader();

                    // Default result when no row matches: { false, -1 }. Callers can test element
                    // 0, or see -1 in element 1.
                    object[] resultats = new object[2] { false, -1 };

                    // Only the first matching row is read. If several active users share the same
                    // name and password, the first one returned supplies nbre_instance.
                    if (reader.Read())
                    {
                        resultats[0] = true;
                        resultats[1] = reader.GetInt32(0); // nbre_instance
                    }

                    commandeSQL.Parameters.Clear();

                    commandeSQL.Connection.Close();

                    return resultats;
                }
            }
            /// <summary>
            /// Returns true when some usager row already has this nip. A positive idusagerencours
            /// excludes that user's own row, so a user keeping their current nip is not counted as
            /// a clash.
            /// </summary>
            public bool NipExiste(string nip, int idusagerencours, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Connection.Open();
                    commandeSQL.Parameters.Add("@nip", MySqlConnector.MySqlDbType.String).Value = nip;
                    // The exclusion parameter and the SQL clause are both guarded by the same > 0
                    // test, so the parameter is only bound when the text refers to it.
                    if (idusagerencours > 0)
                        commandeSQL.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = idusagerencours;
                    commandeSQL.CommandText = "select Id from usager where nip = @nip ";
                    // Example: nip "1234" held only by user 5. NipExiste("1234", 5) finds no row
                    // and returns false; NipExiste("1234", 0) skips the exclusion and returns
                    // true.
                    if (idusagerencours > 0)
                        commandeSQL.CommandText += " and Id != @idusager; ";
                    MySqlConnector.MySqlDataReader reader = commandeSQL.ExecuteReader();
                    bool idusagerExiste = false;
                    if (reader.Read())
                        idusagerExiste = true;
                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();
                    return idusagerExiste;
                }
            }

            /// <summary>
            /// Looks up a user id by nip. With actif true (the default) inactive users are ignored;
            /// passing false searches every user.
            /// </summary>
            public int GetIdUsagerParNip(string nip, bool actif = true, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Connection.Open();
                    commandeSQL.Parameters.Add("@nip", MySqlConnector.MySqlDbType.String).Value = nip;
                    commandeSQL.CommandText = "select Id from usager where nip = @nip";
                    // The suffix is appended to the base text, so the final SQL is either the
                    // plain nip lookup or the lookup with "and actif = 1".
                    if (actif)
                        commandeSQL.CommandText += " and actif = 1;";
                    MySqlConnector.MySqlDataReader reader = commandeSQL.ExecuteReader();
                    // Returns 0 when no user matches; when several match, the first row returned
                    // supplies the id.
                    int idUsager = 0;
                    if (reader.Read())
                        idUsager = reader.GetInt32(0);
                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();
                    return idUsager;
                }
            }

            /// <summary>
            /// Builds a display name from a user's Prenom and Nom columns; unlike
            /// GetNomUsagerParId, it can target another database and address.
            /// </summary>
            public string GetUsagerNomParId(int id, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                    commandeSQL.CommandText = "SELECT Prenom , Nom FROM usager WHERE Id=@id;";

                    // Connexion à la base de donnée
                    commandeSQL.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = commandeSQL.ExecuteReader();

                    // An unknown id yields string.Empty rather than null.
                    string nomUsager = string.Empty;
                    if (reader.Read())
                    {
                        // First name, a single space, then last name: Prenom "Marie" and Nom
                        // "Tremblay" give "Marie Tremblay".
                        nomUsager = reader.GetString(0) + " " + reader.GetString(1);
                    }

                    // Fermerture de la connexion
                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();

                    return nomUsager;
                }
            }

            /// <summary>
            /// Returns the login name (NomUsager column) for an id, or "" when the id is not found,
            /// always on the default connection.
            /// </summary>
            public string GetNomUsagerParId(int id)
            {
                using (Connexion connexion = new Connexion(true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                    commandeSQL.CommandText = "SELECT NomUsager FROM usager WHERE Id=@id";

                    // Connexion à la base de donnée
                    commandeSQL.Connection.Open();


                    // Lecture du résultat
                    var reader = commandeSQL.ExecuteReader();
                    // Empty string is the not-found result; callers cannot tell a missing user
                    // from a user whose NomUsager is empty.
                    string nomUsager = "";
                    if (reader.Read())
                    {
                        nomUsager = reader.GetString(0);
                    }

                    // Fermerture de la connexion
                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();

                    return nomUsager;
                }
            }

            /// <summary>
            /// Reports whether any usager row has this login name, for example before creating or
            /// renaming a user.
            /// </summary>
            public bool ExisteParNomUtilisateur(string username)
            {
                using (Connexion connexion = new Connexion(true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@username", MySqlConnector.MySqlDbType.String).Value = username;

                    // Creation de la requête sql
                    commandeSQL.CommandText = "select id from usager where nomusager = @username;";

                    // Connexion à la base de donnée
                    commandeSQL.Connection.Open();

                    // Lecture du résultat
                    var reader = commandeSQL.ExecuteReader();
                    // HasRows answers without calling Read, because only whether a row exists
                    // matters and no column is needed.
                    bool usagerNomExiste = reader.HasRows;

                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();

                    return usagerNomExiste;
                }
            }

            /// <summary>
            /// Replaces an email address on every usager row that has the old address; the
            /// connection target is given explicitly and has no default.
            /// </summary>
            public void UpdateCourrielUsager(string anciencourriel, string nouveaucourriel, string database, string address)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@anciencourriel", MySqlConnector.MySqlDbType.String).Value = anciencourriel;
                    // If no row has anciencourriel, ExecuteNonQuery changes nothing and the method
                    // returns normally, since the affected-row count is ignored.
                    commandeSQL.Parameters.Add("@nouveaucourriel", MySqlConnector.MySqlDbType.String).Value = nouveaucourriel;
                    // Creation de la requête sql
                    commandeSQL.CommandText = "update usager set courriel = @nouveaucourriel where Courriel = @anciencourriel;";

                    // Connexion à la base de donnée
                    commandeSQL.Connection.Open();

                    // The number of rows updated is discarded, so callers get no signal about
                    // whether the address existed.
                    commandeSQL.ExecuteNonQuery();

                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets MotDePasse to the empty string on every row of usager in the default database;
            /// the WHERE 1=1 matches all rows.
            /// </summary>
            public void EmptyPassword()
            {
                using (Connexion connexion = new Connexion(true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    // The empty value is bound as a string parameter, so the column receives an
                    // empty string, not NULL.
                    commandeSQL.Parameters.Add("@password", MySqlConnector.MySqlDbType.String).Value = string.Empty;
                    // Creation de la requête sql
                    commandeSQL.CommandText = "update usager set MotDePasse = @password where 1=1;";

                    // Connexion à la base de donnée
                    commandeSQL.Connection.Open();

                    // Runs the update for the whole table in one statement; no rows are filtered
                    // or returned.
                    commandeSQL.ExecuteNonQuery();

                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns the employee type of the user linked to a service provider id, cast from the
            /// type_employe column to the TypeEmploye enum.
            /// </summary>
            public RENSATIX.Entites.Usager.TypeEmploye GetTypeEmployerParFournisseur(int idFournisseur)
            {
                using (Connexion connexion = new Connexion(true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@idFs", MySqlConnector.MySqlDbType.Int32).Value = idFournisseur;
                    commandeSQL.CommandText = "select type_employe from usager where idfournisseurservice = @idFs;";

                    commandeSQL.Connection.Open();

                    var reader = commandeSQL.ExecuteReader();
                    // TypeEmploye.autres is the fallback when no user is linked to the provider.
                    RENSATIX.Entites.Usager.TypeEmploye typeEmploye = RENSATIX.Entites.Usager.TypeEmploye.autres;
                    if (reader.Read())
                        typeEmploye = (RENSATIX.Entites.Usager.TypeEmploye)reader.GetInt16(0);

                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();

                    return typeEmploye;
                }
            }
            /// <summary>
            /// this methodes check if the usager exist in the group
            /// </summary>
            /// <param name="groupe"> the group to check</param>
            /// <param name="idusager">the user id</param>
            public bool UsagerEstDansGroupeNotification(RENSATIX.Entites.Notification.GroupNotification groupe, int idusager, string database = null, string address = null)
            {
                // Membership comes down to whether usager_groupe has a row pairing the group's
                // enum value with the user id.
                using (Connexion connexion = new Connexion(database, address, true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@groupe", MySqlConnector.MySqlDbType.Int16).Value = (int)groupe;
                    commandeSQL.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int16).Value = idusager;
                    // Selects whole rows, but only their existence is checked below; nothing from
                    // the columns is read.
                    commandeSQL.CommandText = "select gr.* from usager_groupe as gr where gr.idgroupe = @groupe and gr.idusager = @idusager;";

                    commandeSQL.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = commandeSQL.ExecuteReader();
                    bool UsagerdansGroupe = false;
                    // HasRows is true when at least one pairing exists, so duplicate pairings
                    // still give a plain true.
                    if (reader.HasRows)
                    {
                        UsagerdansGroupe = true;
                    }
                    commandeSQL.Connection.Close();

                    commandeSQL.Parameters.Clear();

                    return UsagerdansGroupe;
                }
            }

            /// <summary>
            /// Lists the divisions a user belongs to by joining usager_division to division for the
            /// names; returns an empty list, never null, when the user has none.
            /// </summary>
            public List<RENSATIX.Entites.Usager.Division> GetLstDivisionsParUsager(int idUser, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUser;
                    // The SELECT column order (idusager, iddivision, nom) is what the reader
                    // indexes 0, 1 and 2 below depend on.
                    commandeSQL.CommandText = "select d.idusager, d.iddivision, divi.nom from usager_division as d join division as divi on divi.iddivision = d.iddivision where d.idusager = @iduser;";

                    commandeSQL.Connection.Open();

                    var reader = commandeSQL.ExecuteReader();

                    List<RENSATIX.Entites.Usager.Division> lstDivision = new List<RENSATIX.Entites.Usager.Division>();

                    while (reader.Read())
                    {
                        // The constructor gets the user id and division id, and the division name
                        // is set afterwards from column 2.
                        RENSATIX.Entites.Usager.Division div = new RENSATIX.Entites.Usager.Division(reader.GetInt32(0), reader.GetInt32(1));
                        div.Nom = reader.GetString(2);
                        lstDivision.Add(div);
                    }

                    commandeSQL.Connection.Close();

                    commandeSQL.Parameters.Clear();

                    return lstDivision;
                }
            }

            /// <summary>
            /// Returns the order categories linked to a user from usager_categorie_commande; the
            /// list is empty when there are none.
            /// </summary>
            public List<RENSATIX.Entites.Usager.CategoriesDeCommande> GetCategoriesDeCommandeParUsager(int idUsager, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUsager;
                    // SELECT * means the mapping below depends on the table's physical column
                    // order: the first two columns must be integers.
                    commandeSQL.CommandText = "select * from usager_categorie_commande where idusager = @idUser;";

                    commandeSQL.Connection.Open();

                    var reader = commandeSQL.ExecuteReader();

                    List<RENSATIX.Entites.Usager.CategoriesDeCommande> lstcategories = new List<RENSATIX.Entites.Usager.CategoriesDeCommande>();

                    while (reader.Read())
                    {
                        // Each row becomes a CategoriesDeCommande built from columns 0 and 1 only;
                        // any later columns are ignored.
                        lstcategories.Add(new RENSATIX.Entites.Usager.CategoriesDeCommande(reader.GetInt32(0), reader.GetInt32(1)));
                    }

                    commandeSQL.Connection.Close();

                    commandeSQL.Parameters.Clear();

                    return lstcategories;
                }
            }

            /// <summary>
            /// Deletes every order-category link of a user; with no links it simply affects zero
            /// rows.
            /// </summary>
            public void DeleteCategoriesDeCommandeParUsager(int idUsager)
            {
                using (Connexion connexion = new Connexion(true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUsager;
                    // Only the link rows in usager_categorie_commande are removed; the usager row
                    // itself is untouched.
                    commandeSQL.CommandText = "delete from usager_categorie_commande where idusager = @idUser;";

                    commandeSQL.Connection.Open();

                    commandeSQL.ExecuteNonQuery();

                    commandeSQL.Connection.Close();

                    commandeSQL.Parameters.Clear();
                }
            }

            /// <summary>
            /// Loads a user's environment settings (the folder paths). When regarderUsagerComptoir
            /// is true and a counter user is signed in, that user's id replaces idUser.
            /// </summary>
            public RENSATIX.Entites.Usager.Environnement GetEnvironnementParUsager(int idUser, bool regarderUsagerComptoir = true)
            {
                using (Connexion connexion = new Connexion(true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    // Because of this substitution, the id passed by the caller is ignored
                    // whenever Auth.UsagerComptoir is set and the flag has its default value.
                    if (regarderUsagerComptoir && Auth.UsagerComptoir != null)
                        idUser = Auth.UsagerComptoir.Id;

                    commandeSQL.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUser;
                    commandeSQL.CommandText = "select * from usager_environnement where idusager = @idUser;";

                    commandeSQL.Connection.Open();

                    var reader = commandeSQL.ExecuteReader();

                    // Stays null when the user has no usager_environnement row, so callers must
                    // handle null.
                    RENSATIX.Entites.Usager.Environnement env = null;

                    // Loops over every row, but each pass builds a new object, so with several
                    // rows only the last one is returned.
                    while (reader.Read())
                    {
                        env = new RENSATIX.Entites.Usager.Environnement(reader.GetInt32(0), null, null, null, null, null);
                        // Columns 1 to 5 are optional paths; a NULL column leaves the property at
                        // the null given to the constructor instead of calling GetString on it.
                        if (!reader.IsDBNull(1))
                            env.RepertoireCourriel = reader.GetString(1);
                        if (!reader.IsDBNull(2))
                            env.RepertoireNuage = reader.GetString(2);
                        if (!reader.IsDBNull(3))
                            env.RepertoireTraitementTexte = reader.GetString(3);
                        if (!reader.IsDBNull(4))
                            env.RepertoireTableur = reader.GetString(4);
                        if (!reader.IsDBNull(5))
                            env.RepertoirePiecesJointes = reader.GetString(5);
                    }

                    commandeSQL.Connection.Close();

                    commandeSQL.Parameters.Clear();

                    return env;
                }
            }

            /// <summary>
            /// Same mapping as GetEnvironnementParUsager, but it never substitutes the counter
            /// user, and it accepts a database and address, so it can run without the Auth state.
            /// </summary>
            public RENSATIX.Entites.Usager.Environnement GetEnvironnementParUsagerMobile(int idUser, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUser;
                    commandeSQL.CommandText = "select * from usager_environnement where idusager = @idUser;";

                    commandeSQL.Connection.Open();

                    var reader = commandeSQL.ExecuteReader();

                    // Null when no row exists; the last row wins when there are several, as in
                    // GetEnvironnementParUsager.
                    RENSATIX.Entites.Usager.Environnement env = null;

                    while (reader.Read())
                    {
                        env = new RENSATIX.Entites.Usager.Environnement(reader.GetInt32(0), null, null, null, null, null);
                        if (!reader.IsDBNull(1))
                            env.RepertoireCourriel = reader.GetString(1);
                        if (!reader.IsDBNull(2))
                            env.RepertoireNuage = reader.GetString(2);
                        if (!reader.IsDBNull(3))
                            env.RepertoireTraitementTexte = reader.GetString(3);
                        if (!reader.IsDBNull(4))
                            env.RepertoireTableur = reader.GetString(4);
                        if (!reader.IsDBNull(5))
                            env.RepertoirePiecesJointes = reader.GetString(5);
                    }

                    commandeSQL.Connection.Close();

                    commandeSQL.Parameters.Clear();

                    return env;
                }
            }
            /// <summary>
            /// Returns the user's acceptance record for one type of service agreement, or null when
            /// the user has not accepted that type.
            /// </summary>
            public RENSATIX.Entites.Usager.EntenteService GetEntenteService(int idUser, RENSATIX.Entites.Usager.EntenteService.Type type_entente)
            {
                // Passes false where the other methods pass true, the same argument that
                // UpdateMsgNouveautesNePlusAfficher forwards as pooling.
                using (Connexion connexion = new Connexion(false))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idUser;
                    commandeSQL.Parameters.Add("@type", System.Data.DbType.Int16).Value = (int)type_entente;
                    // The reader below uses columns 0 to 2 of usager_entente_service by position:
                    // user id, acceptance date, agreement type.
                    commandeSQL.CommandText = "select * from usager_entente_service where idusager = @id and type_entente = @type;";

                    commandeSQL.Connection.Open();

                    var reader = commandeSQL.ExecuteReader();

                    RENSATIX.Entites.Usager.EntenteService entente = null;
                    // Only the first matching row is read. The type comes back from column 2, so
                    // it matches the requested type_entente.
                    if (reader.Read())
                        entente = new RENSATIX.Entites.Usager.EntenteService(reader.GetInt32(0), reader.GetDateTime(1), (RENSATIX.Entites.Usager.EntenteService.Type)reader.GetInt16(2));

                    commandeSQL.Connection.Close();

                    commandeSQL.Parameters.Clear();

                    return entente;
                }
            }

            /// <summary>
            /// Lists every user who accepted the given agreement type, each with acceptance date,
            /// type and the user's first and last name from the joined usager row.
            /// </summary>
            public List<RENSATIX.Entites.Usager.EntenteService> GetUsagersQuiOntAccepterEntenteService(RENSATIX.Entites.Usager.EntenteService.Type type_entente)
            {
                using (Connexion connexion = new Connexion(true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@type", System.Data.DbType.Int16).Value = (int)type_entente;
                    // The inner join drops acceptance rows whose idusager has no usager row.
                    commandeSQL.CommandText = "select ent.idusager, ent.date_accepter, ent.type_entente, u.prenom, u.nom from usager_entente_service as ent join usager as u on u.id = ent.idusager where ent.type_entente = @type;";

                    commandeSQL.Connection.Open();

                    var reader = commandeSQL.ExecuteReader();

                    List<RENSATIX.Entites.Usager.EntenteService> lstUsager = new List<RENSATIX.Entites.Usager.EntenteService>();
                    while (reader.Read())
                    {
                        // Prenom and Nom are not constructor arguments; they are set on each entry
                        // from columns 3 and 4 after construction.
                        var ent = new RENSATIX.Entites.Usager.EntenteService(reader.GetInt32(0), reader.GetDateTime(1), (RENSATIX.Entites.Usager.EntenteService.Type)reader.GetInt16(2));
                        ent.Prenom = reader.GetString(3);
                        ent.Nom = reader.GetString(4);
                        lstUsager.Add(ent);
                    }

                    commandeSQL.Connection.Close();

                    return lstUsager;
                }
            }

        }

        public partial class TypeEntite
        {
            /// <summary>
            /// The empty parameterless constructor lets callers create the accessor and then call
            /// its query methods.
            /// </summary>
            public TypeEntite()
            {

            }
            /// <summary>
            /// Returns the typeentite rows whose type column equals 7; GetListeType can produce the
            /// same list when given that enum value.
            /// </summary>
            public List<RENSATIX.Entites.TypeEntite> GetlstEntiteInstallation()
            {
                using (Connexion connexion = new Connexion(true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    // The value 7 is bound as a 16-bit parameter, while
                    // GetlstEntiteInstallationPourLivNonSorti writes the same 7 directly into its
                    // SQL.
                    commandeSQL.Parameters.Add("@ins", MySqlConnector.MySqlDbType.Int16).Value = 7;

                    commandeSQL.CommandText = "select * from typeentite where type = @ins;";

                    // Connexion à la base de donnée
                    commandeSQL.Connection.Open();

                    // Lecture du résultat
                    var reader = commandeSQL.ExecuteReader();
                    List<RENSATIX.Entites.TypeEntite> lstdef = new List<RENSATIX.Entites.TypeEntite>();
                    while (reader.Read())
                    {
                        // Column layout shared by all TypeEntite readers: 0 id, 1 type cast to
                        // TypesEntite, 2 and 3 strings, 4 int, 5 and 6 strings, 7 bool. The
                        // constructor takes them in the order 0, 2, 3, 1, 4, 5, 6, 7.
                        RENSATIX.Entites.TypeEntite de =
                            new RENSATIX.Entites.TypeEntite(reader.GetInt32(0), reader.GetString(2), reader.GetString(3),
                                (TypesEntite)reader.GetInt16(1), reader.GetInt32(4), reader.GetString(5), reader.GetString(6), reader.GetBoolean(7));
                        lstdef.Add(de);
                    }

                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();

                    return lstdef;
                }
            }

            /// <summary>
            /// Like GetlstEntiteInstallation, but rows whose numero is 1, 5 or 6 are left out of
            /// the result.
            /// </summary>
            public List<RENSATIX.Entites.TypeEntite> GetlstEntiteInstallationPourLivNonSorti()
            {
                using (Connexion connexion = new Connexion(true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    // No parameters are bound, because every filter value is a literal in the SQL
                    // text.
                    commandeSQL.CommandText = "select * from typeentite where type = 7 and numero <> 1 and numero <> 5 and numero <> 6;";

                    // Connexion à la base de donnée
                    commandeSQL.Connection.Open();

                    // Lecture du résultat
                    var reader = commandeSQL.ExecuteReader();
                    List<RENSATIX.Entites.TypeEntite> lstdef = new List<RENSATIX.Entites.TypeEntite>();
                    while (reader.Read())
                    {
                        RENSATIX.Entites.TypeEntite de =
                            new RENSATIX.Entites.TypeEntite(reader.GetInt32(0), reader.GetString(2), reader.GetString(3),
                                (TypesEntite)reader.GetInt16(1), reader.GetInt32(4), reader.GetString(5), reader.GetString(6), reader.GetBoolean(7));
                        lstdef.Add(de);
                    }

                    commandeSQL.Connection.Close();

                    return lstdef;
                }
            }

            /// <summary>
            /// General form of the type lookup: returns every typeentite row whose Type matches the
            /// enum's integer value, against an optional database and address.
            /// </summary>
            public List<RENSATIX.Entites.TypeEntite> GetListeType(TypesEntite type, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    // The enum is cast to int before binding, so the query compares against the
                    // stored numeric code.
                    commandeSQL.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;

                    commandeSQL.CommandText = "SELECT * FROM typeentite WHERE Type = @type;";

                    // Connexion à la base de donnée
                    commandeSQL.Connection.Open();

                    // Lecture du résultat
                    var reader = commandeSQL.ExecuteReader();
                    List<RENSATIX.Entites.TypeEntite> lstdef = new List<RENSATIX.Entites.TypeEntite>();
                    while (reader.Read())
                    {
                        RENSATIX.Entites.TypeEntite de =
                            new RENSATIX.Entites.TypeEntite(reader.GetInt32(0), reader.GetString(2), reader.GetString(3),
                                (TypesEntite)reader.GetInt16(1), reader.GetInt32(4), reader.GetString(5), reader.GetString(6), reader.GetBoolean(7));
                        lstdef.Add(de);
                    }

                    commandeSQL.Connection.Close();

                    return lstdef;
                }
            }

            /// <summary>
            /// Returns the typeentite row with this id, or null when none exists.
            /// </summary>
            public RENSATIX.Entites.TypeEntite GetEntiteParId(int ceId, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {

                    var commandeSQL = connexion.MySqlCommande;

                    commandeSQL.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = ceId;

                    commandeSQL.CommandText = "SELECT * FROM typeentite WHERE Id = @id;";

                    // Connexion à la base de donnée
                    commandeSQL.Connection.Open();

                    // Lecture du résultat
                    var reader = commandeSQL.ExecuteReader();
                    // Null is the not-found result; callers must check it before using the entity.
                    RENSATIX.Entites.TypeEntite de = null;
                    if (reader.Read())
                    {
                        de =
                         new RENSATIX.Entites.TypeEntite(reader.GetInt32(0), reader.GetString(2), reader.GetString(3),
                             (TypesEntite)reader.GetInt16(1), reader.GetInt32(4), reader.GetString(5), reader.GetString(6), reader.GetBoolean(7));
                        // Couleur is assigned again from column 6, which the constructor has
                        // already received as its seventh argument, so this property ends up equal
                        // to that column.
                        de.Couleur = reader.GetString(6);

                    }

                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();

                    return de;
                }
            }



        }
    }
}
