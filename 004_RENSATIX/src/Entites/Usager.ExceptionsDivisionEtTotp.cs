/*
 * Reads and writes user records and their linked rows in MySQL: lists of users by model or
 * notification group, per-category commission exceptions, divisions, uniqueness and credential
 * checks, and the TOTP and fallback-email fields used for second-factor sign-in. The older members
 * share the static connexion object. Each one adds parameters, opens, runs, closes and then calls
 * ViderParametres, which leaves the shared command empty for the next caller. The newer members
 * build their own Connexion in a using block, with either default settings or an explicit database
 * and server address, so they never touch that shared command. Display helpers turn the
 * DefaultMenu, License and TypeEmploye enums into French or English labels.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class Usager
    {
        /// <summary>
        /// Loads every user whose idmodele equals idModele, building each one from select * by
        /// column ordinal, so the mapping depends on the column order of the usager table. A model
        /// with no users yields an empty list.
        /// </summary>
        public static List<Usager> GetLstUsagerParModele(int idModele)
        {
            connexion.Commande.Parameters.Add("@idModele", MySqlDbType.Int32).Value = idModele;
            connexion.Commande.CommandText = "select * from usager where idmodele = @idModele;";
            // Ouvrir runs after the parameter and text are set and before ExecuteReader, and
            // Fermer runs only once the reader has been read to the end.
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            List<Usager> lst = new List<Usager>();
            while (reader.Read())
            {
                // Flags stored as small integers are read with GetInt16 and converted to bool, so
                // any nonzero value is true. Ordinals 32 to 34 become a null TimeSpan and 35 a
                // null string when the column is NULL, and the last two constructor arguments are
                // always null.
                lst.Add(new Usager(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetString(3), reader.GetString(4), Convert.ToBoolean(reader.GetInt16(5)),
                    Convert.ToBoolean(reader.GetInt16(6)), reader.GetString(7), reader.GetDouble(8), (DefaultMenu)reader.GetInt32(9), reader.GetString(10), reader.GetString(11),
                    reader.GetString(12), reader.GetBoolean(13), reader.GetInt32(14), reader.GetBoolean(15), Convert.ToBoolean(reader.GetInt16(16)), Convert.ToBoolean(reader.GetInt16(17)),
                    reader.GetInt32(18), Convert.ToBoolean(reader.GetInt16(19)), reader.GetString(20), reader.GetInt32(21), reader.GetString(22), reader.GetInt16(23), reader.GetString(24),
                    reader.GetString(26), (PlatformeCourriel)reader.GetInt16(27), reader.GetString(28), (Visibilite)reader.GetInt16(29), (License)reader.GetInt16(30), (TypeEmploye)reader.GetInt16(31),
                    !reader.IsDBNull(32) ? reader.GetTimeSpan(32) : (TimeSpan?)null, !reader.IsDBNull(33) ? reader.GetTimeSpan(33) : (TimeSpan?)null, !reader.IsDBNull(34) ? reader.GetTimeSpan(34) : (TimeSpan?)null,
                    reader.IsDBNull(35) ? null : reader.GetString(35), Convert.ToBoolean(reader.GetInt16(36)), null, null));

                // Runs while the reader is still on the current row, so it must stay before the
                // next Read. It receives the user just appended at the end of the list.
                MapAdditionalFields(lst[lst.Count - 1], reader);
            }
            connexion.Fermer();
            // Clears the parameters of the shared command, so the @idModele added here is not
            // still attached when another member reuses connexion.Commande.
            connexion.ViderParametres();
            return lst;
        }

        /// <summary>
        /// Uses the same row mapping as GetLstUsagerParModele, which works because the join selects
        /// only u.* and so has the usager column layout. A user linked to the group by several
        /// usager_groupe rows appears once per row.
        /// </summary>
        public static List<Usager> GetLstUsagerParGroupeNotif(Notification.GroupNotification groupe)
        {
            // The enum is cast to its int value for the Int16 parameter, so idgroupe in
            // usager_groupe must hold the enum's numeric value.
            connexion.Commande.Parameters.Add("@groupe", MySqlDbType.Int16).Value = (int)groupe;
            connexion.Commande.CommandText = "select u.* from usager_groupe as gr join usager as u on u.id = gr.idusager where gr.idgroupe = @groupe;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            List<Usager> lst = new List<Usager>();
            while (reader.Read())
            {
                lst.Add(new Usager(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetString(3), reader.GetString(4), Convert.ToBoolean(reader.GetInt16(5)),
                    Convert.ToBoolean(reader.GetInt16(6)), reader.GetString(7), reader.GetDouble(8), (DefaultMenu)reader.GetInt32(9), reader.GetString(10), reader.GetString(11),
                    reader.GetString(12), reader.GetBoolean(13), reader.GetInt32(14), reader.GetBoolean(15), Convert.ToBoolean(reader.GetInt16(16)), Convert.ToBoolean(reader.GetInt16(17)),
                    reader.GetInt32(18), Convert.ToBoolean(reader.GetInt16(19)), reader.GetString(20), reader.GetInt32(21), reader.GetString(22), reader.GetInt16(23), reader.GetString(24),
                    reader.GetString(26), (PlatformeCourriel)reader.GetInt16(27), reader.GetString(28), (Visibilite)reader.GetInt16(29), (License)reader.GetInt16(30), (TypeEmploye)reader.GetInt16(31),
                    !reader.IsDBNull(32) ? reader.GetTimeSpan(32) : (TimeSpan?)null, !reader.IsDBNull(33) ? reader.GetTimeSpan(33) : (TimeSpan?)null, !reader.IsDBNull(34) ? reader.GetTimeSpan(34) : (TimeSpan?)null,
                    reader.IsDBNull(35) ? null : reader.GetString(35), Convert.ToBoolean(reader.GetInt16(36)), null, null));

                MapAdditionalFields(lst[lst.Count - 1], reader);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return lst;
        }

        public string NomComplet()
        {
            // Trim removes the space left when either part is empty or null, since concatenation
            // treats null as empty. Prenom "A" with Nom null gives "A " and then "A"; both empty
            // give an empty string.
            return (Prenom + " " + Nom).Trim();
        }

        /// <summary>
        /// Maps each category id to this user's exception rate, with keys kept in ascending order.
        /// SortedList.Add throws ArgumentException if two rows share a category, and a user with no
        /// exceptions gets an empty list.
        /// </summary>
        public static SortedList<int, float> GetLstExceptionCommissionParUsager(int idUsager)
        {
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.CommandText = "select idcategorie, taux from exception_commission where idusager = @idUsager;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            SortedList<int, float> lst = new SortedList<int, float>();
            while (reader.Read())
            {
                lst.Add(reader.GetInt32(0), reader.GetFloat(1));
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return lst;
        }

        public static bool ExceptionExistParCat(int idCat, int idUsager)
        {
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
            connexion.Commande.CommandText = "select idusager from exception_commission where idusager = @idUsager and idcategorie = @idCat;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            // Only HasRows is checked, before Fermer closes the connection, so true means at least
            // one exception row exists for this user and category.
            bool exists = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return exists;
        }

        /// <summary>
        /// Removes the user's exception for one category. When the pair does not exist, the
        /// statement simply affects no row.
        /// </summary>
        public static void DeleteExceptionParCat(int idCat, int idUsager)
        {
            connexion.Commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.CommandText = "delete from exception_commission where idcategorie = @idCat and idusager = @idUsager;";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Returns true only when a row has this id and a motdepasse equal to pass. The binary
        /// keyword makes MySQL compare bytes, so case and accents must match exactly.
        /// </summary>
        public static bool Autoriser(int idUser, string pass)
        {
            connexion.Commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;
            connexion.Commande.Parameters.Add("@pass", MySqlDbType.String).Value = pass;
            connexion.Commande.CommandText = "select id from usager where id = @idUser and motdepasse = binary @pass;";
            MySqlDataReader reader = connexion.ExecuteReader();
            bool exists = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return exists;
        }

        /// <summary>
        /// Writes only the IdModele property to idmodele for the row with this user's Id; no other
        /// field of the object is saved here.
        /// </summary>
        public void EnregistrerModele()
        {
            connexion.Commande.Parameters.Add("@idModele", MySqlDbType.Int32).Value = IdModele;
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
            connexion.Commande.CommandText = "update usager set idmodele = @idModele where id = @id;";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Checks whether another user already has this novendeur. Excluding id lets a user save
        /// its own number again without being reported as a duplicate.
        /// </summary>
        public static bool NoVendeurExist(string no, int id)
        {
            connexion.Commande.Parameters.Add("@no", MySqlDbType.String).Value = no;
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            connexion.Commande.CommandText = "select id from usager where novendeur = @no and id <> @id;";
            MySqlDataReader reader = connexion.ExecuteReader();
            bool result = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return result;
        }

        /// <summary>
        /// Runs the same check on nomusager: true means a user with a different id already holds
        /// the name no.
        /// </summary>
        public static bool NomUsagerExist(string no, int id)
        {
            connexion.Commande.Parameters.Add("@username", MySqlDbType.String).Value = no;
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            connexion.Commande.CommandText = "select id from usager where nomusager = @username and id <> @id;";
            MySqlDataReader reader = connexion.ExecuteReader();
            bool result = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return result;
        }

        /// <summary>
        /// Returns the menu label in the current language. CRM, Agenda and POS are the same in both
        /// languages, and any value not listed yields an empty string.
        /// </summary>
        public static string DefaultMenuToString(DefaultMenu mnu)
        {
            switch (mnu)
            {
                case DefaultMenu.client: return RENSATIX.Langue.IsAnglais() ? "Customers" : "Clients";
                case DefaultMenu.comptabilite: return RENSATIX.Langue.IsAnglais() ? "Accounting" : "Comptabilité";
                case DefaultMenu.entrepot: return RENSATIX.Langue.IsAnglais() ? "Warehouse Management" : "Gestion de l'entrepôt";
                case DefaultMenu.fournisseur: return RENSATIX.Langue.IsAnglais() ? "Suppliers" : "Fournisseurs";
                case DefaultMenu.inventaire: return RENSATIX.Langue.IsAnglais() ? "Inventory" : "Inventaire";
                case DefaultMenu.parametres: return RENSATIX.Langue.IsAnglais() ? "Settings" : "Paramètres";
                case DefaultMenu.ventes: return RENSATIX.Langue.IsAnglais() ? "Sales" : "Ventes";
                case DefaultMenu.crm: return "CRM";
                case DefaultMenu.agenda: return "Agenda";
                case DefaultMenu.pos: return "POS";
                case DefaultMenu.fabrication: return RENSATIX.Langue.IsAnglais() ? "Manufacturing" : "Fabrication";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// When given, isAnglais overrides the current language; when left null, Langue.IsAnglais
        /// decides. For example, TypeLicenceToString(License.nomade, true) returns "Nomad web"
        /// whatever the current setting. Lite is the same in both languages, and unlisted values
        /// give an empty string.
        /// </summary>
        public static string TypeLicenceToString(License licence, bool? isAnglais = default)
        {
            if (!isAnglais.HasValue) isAnglais = RENSATIX.Langue.IsAnglais();
            switch (licence)
            {
                case License.complete: return isAnglais.Value ? "Full" : "Complète";
                case License.lite: return "Lite";
                case License.nomade: return isAnglais.Value ? "Nomad web" : "Nomade web";
                case License.soustraitant: return isAnglais.Value ? "Subcontractor" : "Sous-traitant";
                case License.fabrication: return isAnglais.Value ? "Manufacturing" : "Fabrication";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Unlike the two helpers above, the language must always be passed here. Unlisted roles
        /// give an empty string.
        /// </summary>
        public static string TypeEmployeToString(TypeEmploye role, bool isAnglais)
        {
            switch (role)
            {
                case TypeEmploye.autres: return isAnglais ? "Other(s)" : "Autre(s)";
                case TypeEmploye.ventes: return isAnglais ? "Sales" : "Ventes";
                case TypeEmploye.entrepot: return isAnglais ? "Warehouse" : "Entrepôt";
                case TypeEmploye.livreur: return isAnglais ? "Delivery person" : "livreur";
                case TypeEmploye.installateurinterne: return isAnglais ? "Labor (employee)" : "Main d'oeuvre (employé)";
                case TypeEmploye.installateurexterne: return isAnglais ? "Labor (external)" : "Main d'oeuvre (externe)";
                case TypeEmploye.comptabilite: return isAnglais ? "Accounting" : "Comptabilité";
                case TypeEmploye.responsableapprovisionnement: return isAnglais ? "Purchasing Manager" : "Responsable à l'approvisionnement";
                case TypeEmploye.responsableCommandeClient: return isAnglais ? "Customer Orders Manager" : "Responsable des commandes client";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Renames this user through a separate Connexion that the using block disposes, so the
        /// shared connexion command and its parameters are untouched.
        /// </summary>
        public void UpdateNomUtilisateur(string username)
        {
            using (Connexion conn = new Connexion(true))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
                cmd.Parameters.Add("@username", MySqlDbType.String).Value = username;
                cmd.CommandText = "update usager set nomusager = @username where id = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Sets Courriel and MotDePasse together for this user in one statement. The password is
        /// written exactly as passed, and Autoriser later compares against this column byte for
        /// byte.
        /// </summary>
        public void UpdateCourrielEtPassword(string courriel, string motdepasse)
        {
            using (Connexion conn = new Connexion(true))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
                cmd.Parameters.Add("@courriel", MySqlDbType.String).Value = courriel;
                cmd.Parameters.Add("@motdepasse", MySqlDbType.String).Value = motdepasse;
                cmd.CommandText = "update usager set Courriel = @courriel,MotDePasse = @motdepasse where id = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Stores idfournisseur in idfournisseurservice for this user, through its own disposed
        /// connection like the other Update members.
        /// </summary>
        public void UpdateIdFournisseurService(int idfournisseur)
        {
            using (Connexion conn = new Connexion(true))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
                cmd.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idfournisseur;

                cmd.CommandText = "update usager set idfournisseurservice = @idfourn where id = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        #region Division
        /// <summary>
        /// Links one user to one division. The two ids are fixed at construction, while Nom and
        /// Selected are plain fields that the constructor leaves at null and false for callers to
        /// fill.
        /// </summary>
        public class Division
        {
            public int IdUsager { get; }
            public int IdDivision { get; }
            public string Nom;
            public bool Selected;

            public Division(int idUsager, int idDivision)
            {
                IdUsager = idUsager;
                IdDivision = idDivision;
            }

            /// <summary>
            /// Adds one usager_division row. The insert names no columns, so its values go in table
            /// column order, and the table must have exactly these two columns with the user id
            /// first. database and address are passed straight to Connexion.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address, true, 0, null, null))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    cmd.Parameters.Add("@idDiv", MySqlDbType.Int32).Value = IdDivision;

                    cmd.CommandText = "insert into usager_division values(@idUser, @idDiv);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Removes every division link of this user at once. Calling it before inserting each
        /// Division replaces the user's set instead of adding to it.
        /// </summary>
        public void DeleteDivision()
        {
            using (Connexion conn = new Connexion(true))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = Id;

                cmd.CommandText = "delete from usager_division where idusager = @idUser;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
        #endregion
        #region Rapport
        public partial class RapportColonne
        {
            /// <summary>
            /// These are getter-only properties, so their values can be set only in a constructor
            /// or initializer of RapportColonne. There is one flag per name, grouped under the
            /// ListeFactureClient and ListeInv prefixes.
            /// </summary>
            public int IdUsager { get; }
            public bool ListeFactureClientType { get; }
            public bool ListeFactureClientReference { get; }
            public bool ListeFactureClientClient { get; }
            public bool ListeFactureClientVendeur { get; }
            public bool ListeFactureClientCommandeClient { get; }
            public bool ListeInvNumeroProduit { get; }
            public bool ListeInvNumeroProduitFournisseur { get; }
            public bool ListeInvNumeroStock { get; }
            public bool ListeInvDescriptionFr { get; }
            public bool ListeInvDescriptionAn { get; }
            public bool ListeInvMarquePriveeFr { get; }
            public bool ListeInvMarquePriveeAn { get; }
            public bool ListeInvCodeUM { get; }
            public bool ListeInvUM { get; }
            public bool ListeInvCodeCategorie { get; }
            public bool ListeInvCategorie { get; }
            public bool ListeInvNumeroFournisseur { get; }
            public bool ListeInvFournisseur { get; }
            public bool ListeInvURL { get; }
            public bool ListeInvCUP { get; }
            public bool ListeInvCouleur { get; }
            public bool ListeInvCollection { get; }
            public bool ListeInvStyle { get; }
            public bool ListeInvLongueur { get; }
            public bool ListeInvLargeur { get; }
            public bool ListeInvEmballage { get; }
            public bool ListeInvNbreUniteParEmballage { get; }
            public bool ListeInvTotalParEmballage { get; }
            public bool ListeInvNbreBoiteParPalette { get; }
            public bool ListeInvControleQuantiteVendue { get; }
            public bool ListeInvSeVendEnUnLot { get; }
            public bool ListeInvPrixGeler { get; }
            public bool ListeInvLotTeinture { get; }
            public bool ListeInvEtiquette { get; }
            public bool ListeInvDerniereCommande { get; }
            public bool ListeInvDerniereReception { get; }
            public bool ListeInvPriseInventaire { get; }
            public bool ListeInvSeVendEnLigne { get; }
            public bool ListeInvActif { get; }
            public bool ListeInvCoutUnitaire { get; }
            public bool ListeInvCoutTotal { get; }
            public bool ListeInvCoutMoyen { get; }
            public bool ListeInvCoutMoyenTotal { get; }
            public bool ListeInvProvisionTransportUnitaire { get; }
            public bool ListeInvCoutPlusProvision { get; }
            public bool ListeInvCoutPlusProvisionTotal { get; }
            public bool ListeInvSurchargeAchat { get; }
            public bool ListeInvPrixUnitaire { get; }
            public bool ListeInvPrixUnitaireLiquidation { get; }
            public bool ListeInvPrixTotal { get; }
            public bool ListeInvProfitPotentiel { get; }
            public bool ListeInvPrix1 { get; }
            public bool ListeInvPrix2 { get; }
            public bool ListeInvPrix3 { get; }
            public bool ListeInvCoutPromotion { get; }
            public bool ListeInvPrixPromotion { get; }
            public bool ListeInvDebutPromotion { get; }
            public bool ListeInvFinPromotion { get; }
            public bool ListeInvFinPromotionCoutant { get; }
            public bool ListeInvLocalisation { get; }
            public bool ListeInvQteEnMain { get; }
            public bool ListeInvQteEnReserve { get; }
            public bool ListeInvQteEnCommande { get; }
        }
        #endregion
        #region ValidationTotp
        /// <summary>
        /// Returns the stored TOTP secret, or null when no user has this id (ExecuteScalar yields
        /// null) or when the column is SQL NULL. A stored empty string is returned as is, even
        /// though HasTotpSecretByUserId counts it as absent.
        /// </summary>
        public static string GetTotpSecretKeyByUserId(int userId, string database, string ipAddress)
        {
            using (Connexion conn = new Connexion(database, ipAddress, true, 0, null, null))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                cmd.CommandText = "SELECT totp_secret_key FROM usager WHERE id = @userId;";
                cmd.Connection.Open();
                object value = cmd.ExecuteScalar();
                return value == null || value == DBNull.Value ? null : Convert.ToString(value);
            }
        }

        /// <summary>
        /// Replaces the secret and always resets totp_validated to 0, so a new key must be
        /// confirmed again through SetTotpValidByUserId before IsTotpValidatedByUserId returns
        /// true.
        /// </summary>
        public static void UpdateTotpSecretKeyByUserId(int userId, string secretKey, string database, string ipAddress)
        {
            using (Connexion conn = new Connexion(database, ipAddress, true, 0, null, null))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                // A null secretKey is sent as DBNull.Value, so passing null stores SQL NULL and
                // clears the secret.
                cmd.Parameters.Add("@secretKey", MySqlDbType.VarChar, 255).Value = (object)secretKey ?? DBNull.Value;
                cmd.Parameters.Add("@isValidated", MySqlDbType.Byte).Value = 0;

                cmd.CommandText = "UPDATE usager SET totp_secret_key = @secretKey, totp_validated = @isValidated WHERE id = @userId;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Marks the current secret as confirmed without checking that a secret exists; an unknown
        /// id updates no row.
        /// </summary>
        public static void SetTotpValidByUserId(int userId, string database, string ipAddress)
        {
            using (Connexion conn = new Connexion(database, ipAddress, true, 0, null, null))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                cmd.CommandText = "UPDATE usager SET totp_validated = 1 WHERE id = @userId;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns false when no row matches, when the column is NULL or when it holds 0.
        /// Convert.ToBoolean turns any nonzero stored value into true.
        /// </summary>
        public static bool IsTotpValidatedByUserId(int userId, string database, string ipAddress)
        {
            using (Connexion conn = new Connexion(database, ipAddress, true, 0, null, null))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                cmd.CommandText = "SELECT totp_validated FROM usager WHERE id = @userId;";
                cmd.Connection.Open();
                object value = cmd.ExecuteScalar();
                return value != null && value != DBNull.Value && Convert.ToBoolean(value);
            }
        }

        public static bool HasTotpSecretByUserId(int userId, string database, string ipAddress)
        {
            using (Connexion conn = new Connexion(database, ipAddress, true, 0, null, null))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                // EXISTS always returns one row holding 0 or 1, so ExecuteScalar is never null
                // here. An unknown id, a NULL secret and an empty secret all give false; the tabs
                // only format the SQL text.
                cmd.CommandText = "SELECT EXISTS(" +
                        "\tSELECT 1 " +
                        "\tFROM usager " +
                        "\tWHERE id = @userId " +
                        "\tAND totp_secret_key IS NOT NULL " +
                        "\tAND totp_secret_key <> ''" +
                    ");";

                cmd.Connection.Open();
                return Convert.ToBoolean(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Returns the user's courriel trimmed, or null when the user is missing, the column is
        /// NULL, or the value is empty or only whitespace, so callers need only test for null.
        /// </summary>
        public static string GetMfaFallbackEmailByUserId(int userId, string database, string ipAddress)
        {
            using (Connexion conn = new Connexion(database, ipAddress, true, 0, null, null))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                cmd.CommandText = "SELECT courriel FROM usager WHERE id = @userId;";
                cmd.Connection.Open();
                object value = cmd.ExecuteScalar();

                if (value == null || value == DBNull.Value)
                {
                    return null;
                }

                string courriel = Convert.ToString(value)?.Trim();
                return string.IsNullOrWhiteSpace(courriel) ? null : courriel;
            }
        }
        #endregion

        /// <summary>
        /// Applies the same reading rules as IsTotpValidatedByUserId to usagercomptoir: a missing
        /// user, NULL or 0 give false, and any nonzero value gives true.
        /// </summary>
        public static bool IsUsagerComptoirByUserId(int userId, string database, string ipAddress)
        {
            using (Connexion conn = new Connexion(database, ipAddress, true, 0, null, null))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                cmd.CommandText = "SELECT usagercomptoir FROM usager WHERE id = @userId;";
                cmd.Connection.Open();
                object value = cmd.ExecuteScalar();
                return value != null && value != DBNull.Value && Convert.ToBoolean(value);
            }
        }
    }
}
