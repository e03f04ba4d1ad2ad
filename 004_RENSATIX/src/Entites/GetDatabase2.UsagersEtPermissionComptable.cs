/*
 * Reads users, user lookups, per-user mail server settings and accounting permissions from MySQL
 * and turns them into entity objects. Every method takes a MySqlCommand owned by the caller, adds
 * its own parameters and replaces CommandText. It then runs one reader, disposes it and clears the
 * parameters before returning, so the same command can be passed straight to the next call.
 * Columns are read by position, and the SELECT * queries rely on the table's column order. Lookups
 * that find nothing return an empty string, 0, false, an empty list or null, never an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Usager
        {
            /// <summary>
            /// Builds one Entites.Usager per row, reading columns 0 to 36 of usager by index.
            /// Column 25 is skipped and column 35 is not read. The rows come back already sorted by
            /// NomUsager.
            /// </summary>
            public List<Entites.Usager> GetListeUsagersActifs(MySqlCommand commande)
            {
                // Modele = 0 leaves out template rows, Id > 0 drops rows whose id is zero or
                // negative, and Actif = 1 keeps only active users.
                commande.CommandText = "SELECT * FROM usager WHERE Modele = 0 AND Id > 0 AND Actif = 1 ORDER BY NomUsager";
                MySqlDataReader usager = commande.ExecuteReader();
                List<Entites.Usager> listeUsager = new List<Entites.Usager>();
                while (usager.Read())
                {
                    // GetInt32, GetString, GetDouble and GetBoolean throw on a NULL value, so
                    // every column read here without an IsDBNull check must hold a value. Only the
                    // three times in columns 32 to 34 may be NULL.
                    int id = usager.GetInt32(0);
                    string login = usager.GetString(1);
                    int noVendeur = usager.GetInt32(2);
                    string motPasse = usager.GetString(3);
                    string email = usager.GetString(4);
                    // Convert.ToBoolean on an Int16 gives true for any nonzero value, so a stored
                    // 0 reads as false and a stored 1 or 2 reads as true.
                    bool modele = Convert.ToBoolean(usager.GetInt16(5));
                    bool actif = Convert.ToBoolean(usager.GetInt16(6));
                    string nom = usager.GetString(7);
                    double tauxCommission = usager.GetDouble(8);
                    int defaultMenu = usager.GetInt32(9);
                    string prenom = usager.GetString(10);
                    string deviceId = usager.GetString(11);
                    string emailApplication = usager.GetString(12);
                    bool recevoirCourriel = usager.GetBoolean(13);
                    int idEquipe = usager.GetInt32(14);
                    bool siManager = usager.GetBoolean(15);
                    bool noter = Convert.ToBoolean(usager.GetInt16(16));
                    bool voirDossierClient = Convert.ToBoolean(usager.GetInt16(17));
                    int idRotation = usager.GetInt32(18);
                    bool isRotation = Convert.ToBoolean(usager.GetInt16(19));
                    string deviceKey = usager.GetString(20);
                    int minutesPartage = usager.GetInt32(21);
                    string matricule = usager.GetString(22);
                    // These ids are read with GetInt16, so the stored values must fit in a 16-bit
                    // integer before they are widened to int.
                    int idPosition = usager.GetInt16(23);
                    string submitCode = usager.GetString(24);
                    //25 n'existe plus (signature)
                    string phone = usager.GetString(26);
                    int idPlateforme = usager.GetInt16(27);
                    string mailPassword = usager.GetString(28);
                    int idVisibilteSoumis = usager.GetInt16(29);
                    int idLicense = usager.GetInt16(30);
                    int idTypeEmploye = usager.GetInt16(31);
                    TimeSpan? debutTravail = null;
                    // A NULL start time stays null in the entity instead of making the read throw;
                    // the end and lunch times below follow the same pattern.
                    if (!usager.IsDBNull(32)) debutTravail = usager.GetTimeSpan(32);
                    TimeSpan? finTravail = null;
                    if (!usager.IsDBNull(33)) finTravail = usager.GetTimeSpan(33);
                    TimeSpan? dejeuner = null;
                    if (!usager.IsDBNull(34)) dejeuner = usager.GetTimeSpan(34);
                    // The integer-to-enum casts do not check that the number is a defined member,
                    // so an unknown stored value becomes an enum value with no name. A null goes
                    // into the slot after the lunch time, and column 36 is read as the final
                    // boolean.
                    Entites.Usager tmp = new Entites.Usager(id, login, noVendeur, motPasse, email, modele, actif, nom, tauxCommission, (Entites.Usager.DefaultMenu)defaultMenu, prenom, deviceId, emailApplication, recevoirCourriel, idEquipe, siManager, noter,
                        voirDossierClient, idRotation, isRotation, deviceKey, minutesPartage, matricule, idPosition, submitCode, phone, (Entites.Usager.PlatformeCourriel)idPlateforme, mailPassword, (Entites.Usager.Visibilite)idVisibilteSoumis, (Entites.Usager.License)idLicense, (Entites.Usager.TypeEmploye)idTypeEmploye, debutTravail, finTravail, dejeuner, null, Convert.ToBoolean(usager.GetInt16(36)));

                    // MapAdditionalFields gets the reader while it still sits on the current row,
                    // so it can read further columns before the next Read moves on.
                    if (tmp != null)
                        Entites.Usager.MapAdditionalFields(tmp, usager);

                    listeUsager.Add(tmp);
                }
                // The reader is disposed before the parameters are cleared and the list returned.
                // The caller's connection cannot run another command while this reader is open.
                usager.Dispose();
                commande.Parameters.Clear();
                return listeUsager;
            }

            /// <summary>
            /// Returns every user linked to the notification group through usager_groupe, with no
            /// filter on Actif or Modele and no ORDER BY, so inactive and template users can appear
            /// and the order is not fixed.
            /// </summary>
            public List<Entites.Usager> GetLstUsagerParGroupeNotif(MySqlCommand commande, Entites.Notification.GroupNotification groupe)
            {
                // The group enum is converted to its integer value and sent as a 16-bit parameter.
                commande.Parameters.Add("@groupe", MySqlDbType.Int16).Value = (int)groupe;
                // Selecting u.* keeps usager's own column order, which lets the positional mapping
                // below match the one in GetListeUsagersActifs. A change to either mapping has to
                // be made in both.
                commande.CommandText = "select u.* from usager_groupe as gr join usager as u on u.id = gr.idusager where gr.idgroupe = @groupe;";
                MySqlDataReader usager = commande.ExecuteReader();
                List<Entites.Usager> listeUsager = new List<Entites.Usager>();
                while (usager.Read())
                {
                    int id = usager.GetInt32(0);
                    string login = usager.GetString(1);
                    int noVendeur = usager.GetInt32(2);
                    string motPasse = usager.GetString(3);
                    string email = usager.GetString(4);
                    bool modele = Convert.ToBoolean(usager.GetInt16(5));
                    bool actif = Convert.ToBoolean(usager.GetInt16(6));
                    string nom = usager.GetString(7);
                    double tauxCommission = usager.GetDouble(8);
                    int defaultMenu = usager.GetInt32(9);
                    string prenom = usager.GetString(10);
                    string deviceId = usager.GetString(11);
                    string emailApplication = usager.GetString(12);
                    bool recevoirCourriel = usager.GetBoolean(13);
                    int idEquipe = usager.GetInt32(14);
                    bool siManager = usager.GetBoolean(15);
                    bool noter = Convert.ToBoolean(usager.GetInt16(16));
                    bool voirDossierClient = Convert.ToBoolean(usager.GetInt16(17));
                    int idRotation = usager.GetInt32(18);
                    bool isRotation = Convert.ToBoolean(usager.GetInt16(19));
                    string deviceKey = usager.GetString(20);
                    int minutesPartage = usager.GetInt32(21);
                    string matricule = usager.GetString(22);
                    int idPosition = usager.GetInt16(23);
                    string submitCode = usager.GetString(24);
                    //25 n'existe plus (signature)
                    string phone = usager.GetString(26);
                    int idPlateforme = usager.GetInt16(27);
                    string mailPassword = usager.GetString(28);
                    int idVisibilteSoumis = usager.GetInt16(29);
                    int idLicense = usager.GetInt16(30);
                    int idTypeEmploye = usager.GetInt16(31);
                    TimeSpan? debutTravail = null;
                    if (!usager.IsDBNull(32)) debutTravail = usager.GetTimeSpan(32);
                    TimeSpan? finTravail = null;
                    if (!usager.IsDBNull(33)) finTravail = usager.GetTimeSpan(33);
                    TimeSpan? dejeuner = null;
                    if (!usager.IsDBNull(34)) dejeuner = usager.GetTimeSpan(34);
                    // Same constructor call as the active-user list: column 35 is skipped, a null
                    // is passed in its place and column 36 becomes the last boolean.
                    Entites.Usager tmp = new Entites.Usager(id, login, noVendeur, motPasse, email, modele, actif, nom, tauxCommission, (Entites.Usager.DefaultMenu)defaultMenu, prenom, deviceId, emailApplication, recevoirCourriel, idEquipe, siManager, noter,
                        voirDossierClient, idRotation, isRotation, deviceKey, minutesPartage, matricule, idPosition, submitCode, phone, (Entites.Usager.PlatformeCourriel)idPlateforme, mailPassword, (Entites.Usager.Visibilite)idVisibilteSoumis, (Entites.Usager.License)idLicense, (Entites.Usager.TypeEmploye)idTypeEmploye, debutTravail, finTravail, dejeuner, null, Convert.ToBoolean(usager.GetInt16(36)));

                    if (tmp != null)
                        Entites.Usager.MapAdditionalFields(tmp, usager);

                    listeUsager.Add(tmp);
                }
                usager.Dispose();
                commande.Parameters.Clear();
                return listeUsager;
            }

            /// <summary>
            /// Returns the first name and last name joined by one space, or an empty string when no
            /// user has that id.
            /// </summary>
            public string GetUsagerNomParId(MySqlCommand commande, Int32 id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "SELECT Prenom , Nom FROM usager WHERE Id=@id;";
                MySqlDataReader usager = commande.ExecuteReader();
                String strNom = string.Empty;

                // Only the first row is read. A NULL Prenom or Nom makes GetString throw instead
                // of producing a partial name.
                if (usager.Read())
                    strNom = usager.GetString(0) + " " + usager.GetString(1);

                usager.Dispose();
                commande.Parameters.Clear();
                return strNom;
            }

            /// <summary>
            /// Returns true when idusager is listed as an idVendeur of the equipes rows with that
            /// id. The UNION also adds the team id itself to the candidate set, so passing the same
            /// number for both arguments returns true even with no matching equipes row.
            /// </summary>
            public bool UsagerEstDansEquipe(MySqlCommand commande, int idEquipe, int idusager)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idEquipe;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager;
                // MySQL's IF returns 1 or 0, which is read as Int16 and converted to a boolean.
                commande.CommandText = "select if (@idusager in  (SELECT  idVendeur FROM equipes where id = @id union select @id ),1,0);";
                MySqlDataReader usager = commande.ExecuteReader();
                bool val = false;

                if (usager.Read())
                    val = Convert.ToBoolean(usager.GetInt16(0));

                usager.Dispose();
                commande.Parameters.Clear();
                return val;
            }

            /// <summary>
            /// Looks up a user id by NoVendeur and returns 0 when no row matches, so callers must
            /// treat 0 as not found. The number is sent as a string parameter and MySQL compares it
            /// with the column.
            /// </summary>
            public int GetUsagerIdParNumero(MySqlCommand commande, string numero)
            {
                commande.Parameters.Add("@num", System.Data.DbType.String).Value = numero;
                commande.CommandText = "select id from usager where NoVendeur = @num;";
                MySqlDataReader usager = commande.ExecuteReader();
                int idU = 0;

                if (usager.Read())
                    idU = usager.GetInt32(0);

                usager.Dispose();
                commande.Parameters.Clear();
                return idU;
            }

            /// <summary>
            /// Returns usager.tauxcommission for the id, or 0.00 when the user does not exist, so a
            /// missing user and a zero rate look the same to the caller.
            /// </summary>
            public double GetTauxParUsager(MySqlCommand commande, int idUsager)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idUsager;
                commande.CommandText = "select tauxcommission from usager where id = @id;";
                MySqlDataReader usager = commande.ExecuteReader();
                double val = 0.00;

                if (usager.Read())
                    val = usager.GetDouble(0);

                usager.Dispose();
                commande.Parameters.Clear();
                return val;
            }

            /// <summary>
            /// Checks membership with HasRows, so no row is ever read. Any number of matching
            /// usager_groupe rows gives true.
            /// </summary>
            public bool UsagerEstDansGroupeNotification(MySqlCommand commande, Entites.Notification.GroupNotification groupe, int idusager)
            {
                commande.Parameters.Add("@groupe", MySqlDbType.Int16).Value = (int)groupe;
                // The user id is sent as a 16-bit parameter, so it must fit in that range.
                commande.Parameters.Add("@idusager", MySqlDbType.Int16).Value = idusager;

                commande.CommandText = "select gr.* from usager_groupe as gr where gr.idgroupe = @groupe and gr.idusager = @idusager;";
                MySqlDataReader data = commande.ExecuteReader();
                bool val = false;

                if (data.HasRows)
                    val = true;

                data.Dispose();
                commande.Parameters.Clear();
                return val;
            }

            /// <summary>
            /// Lists the divisions linked to a user. The inner join leaves out any usager_division
            /// row whose division no longer exists in the division table.
            /// </summary>
            public List<Entites.Usager.Division> GetLstDivisionsParUsager(MySqlCommand commande, int idUser)
            {
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;
                commande.CommandText = "select d.idusager, d.iddivision, divi.nom from usager_division as d join division as divi on divi.iddivision = d.iddivision where d.idusager = @iduser;";
                MySqlDataReader data = commande.ExecuteReader();
                List<Entites.Usager.Division> lstDivision = new List<Entites.Usager.Division>();

                while (data.Read())
                {
                    // The Division is built from the user id and division id, and the name from
                    // the joined division row is set afterwards.
                    Entites.Usager.Division tmp = new Entites.Usager.Division(data.GetInt32(0), data.GetInt32(1));
                    tmp.Nom = data.GetString(2);
                    lstDivision.Add(tmp);
                }

                data.Dispose();
                commande.Parameters.Clear();
                return lstDivision;
            }

            /// <summary>
            /// Reads the single usager_courriel_smtp row for the user, or returns null when the
            /// user has none.
            /// </summary>
            public Entites.Usager.ConfigurationCourriel GetConfigurationCourrielParUsager(MySqlCommand commande, int idUsager)
            {
                commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;              
                commande.CommandText = "SELECT * FROM usager_courriel_smtp WHERE idusager = @idUsager;";
                MySqlDataReader usagerSMTP = commande.ExecuteReader();

                Entites.Usager.ConfigurationCourriel tmp = null;
                if (usagerSMTP.Read())
                {
                    // Nullable text columns become null rather than throwing. A NULL SMTP port
                    // falls back to 25, so a row with PortSMTP NULL yields port 25. The IMAP port
                    // is kept as a string, and columns 1 and 8 to 10 must not be NULL because
                    // GetInt16 would throw.
                    tmp = new Entites.Usager.ConfigurationCourriel(
                        usagerSMTP.GetInt32(0),                // 0 = UsagerID
                        Convert.ToBoolean(usagerSMTP.GetInt16(1)),               // 1 = Actif
                        usagerSMTP.IsDBNull(2) ? null : usagerSMTP.GetString(2), // 2 = UrlSMTP
                        usagerSMTP.IsDBNull(3) ? null : usagerSMTP.GetString(3), // 3 = UsernameSMTP
                        usagerSMTP.IsDBNull(4) ? null : usagerSMTP.GetString(4), // 4 = PasswordSMTP
                        usagerSMTP.IsDBNull(5) ? 25 : usagerSMTP.GetInt32(5),    // 5 = PortSMTP
                        usagerSMTP.IsDBNull(6) ? null : usagerSMTP.GetString(6), // 6 = UrlIMAP
                        usagerSMTP.IsDBNull(7) ? null : usagerSMTP.GetString(7), // 7 = PortIMAP
                        Convert.ToBoolean(usagerSMTP.GetInt16(8)),               // 8 = UseSTARTTLS_SMTP
                        Convert.ToBoolean(usagerSMTP.GetInt16(9)),               // 9 = UseSTARTTLS_IMAP
                        Convert.ToBoolean(usagerSMTP.GetInt16(10)),              // 10 = RequireAuth
                        usagerSMTP.IsDBNull(11) ? null : usagerSMTP.GetString(11), // 11 = CheminDossierEnvoyer
                        usagerSMTP.IsDBNull(12) ? null : usagerSMTP.GetString(12), // 12 = CheminDossierDossierProcesser
                        usagerSMTP.IsDBNull(13) ? null : usagerSMTP.GetString(13)  // 13 = EnteteSoumission
                    );
                }
                    // When no row was found, tmp is still null here and that null is what the
                    // caller receives.
                    usagerSMTP.Dispose();
                    commande.Parameters.Clear();
                    return tmp;
                }

            }

        public partial class Permission
        {
            /// <summary>
            /// Parameterless constructor that sets no state; the methods below get everything they
            /// need through their arguments.
            /// </summary>
            public Permission()
            {
            }

            /// <summary>
            /// Returns the accounting permissions of one user, or null when permission_comptabilite
            /// has no row for them. Callers must check for null before reading any flag.
            /// </summary>
            public Entites.Permission.Comptabilite GetPermissionComptable(MySqlCommand commande, int idUser)
            {
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;
                commande.CommandText = "select * from permission_comptabilite where idusager = @idUser;";
                MySqlDataReader data = commande.ExecuteReader();
                Entites.Permission.Comptabilite perm = null;

                if (data.Read())
                {
                    // Column 0 goes to the constructor. Columns 1 to 18 are read by position as
                    // 0/1 flags, so a reordered or inserted column in permission_comptabilite
                    // would shift every flag after it.
                    perm = new Entites.Permission.Comptabilite(data.GetInt32(0));
                    perm.InscriptionsClient = Convert.ToBoolean(data.GetInt16(1));
                    perm.PaiementsClient = Convert.ToBoolean(data.GetInt16(2));
                    perm.EcartsCaisse = Convert.ToBoolean(data.GetInt16(3));
                    perm.RapportsClient = Convert.ToBoolean(data.GetInt16(4));
                    perm.BalanceCaisse = Convert.ToBoolean(data.GetInt16(5));
                    perm.TransfertGLClient = Convert.ToBoolean(data.GetInt16(6));
                    perm.FicheFournisseur = Convert.ToBoolean(data.GetInt16(7));
                    perm.InscriptionsFournisseur = Convert.ToBoolean(data.GetInt16(8));
                    perm.PaiementsFournisseur = Convert.ToBoolean(data.GetInt16(9));
                    perm.AutoriserPmtAttente = Convert.ToBoolean(data.GetInt16(10));
                    perm.DepotsDirectChequesLot = Convert.ToBoolean(data.GetInt16(11));
                    perm.GestionInstallation = Convert.ToBoolean(data.GetInt16(12));
                    perm.RapportsFournisseur = Convert.ToBoolean(data.GetInt16(13));
                    perm.TransfertGLFournisseur = Convert.ToBoolean(data.GetInt16(14));
                    perm.ComptabiliteGeneral = Convert.ToBoolean(data.GetInt16(15));
                    perm.RapportsFinanciers = Convert.ToBoolean(data.GetInt16(16));
                    perm.RetenueContractuelle = Convert.ToBoolean(data.GetInt16(17));
                    perm.FacturationMultiTransaction = Convert.ToBoolean(data.GetInt16(18));
                }
                        // The reader is disposed and the parameters cleared whether a row was
                        // found or not, leaving the command ready for the caller's next query.
                        data.Dispose();
                        commande.Parameters.Clear();
                        return perm;
                    }
                }
            }
        }
