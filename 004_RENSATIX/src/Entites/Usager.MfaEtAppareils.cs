/*
 * Stores and checks a user's second-factor contacts and known devices in MySQL, and declares
 * several user enumerations. The Mfa methods find usager_mfa rows by both row id and user id. A
 * row is created with no code, then a code and expiry are written, read back for checking, and the
 * row is marked validated. Device holds one usager_devices row in memory: callers change it
 * through its mutators, then call Insert or Update to save it, while the static readers rebuild
 * instances through ReadDevice. Whether a remembered device may skip the second factor is worked
 * out from LastUsedAt and CreatedAt against two day counts. Each database method opens its own
 * Connexion in a using block and runs one parameterised command, except Update, which may run a
 * second query on the same connection.
 */
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace RENSATIX.Entites
{
    public partial class Usager
    {
        public partial class Mfa
        {
            /// <summary>
            /// Met à jour le challenge (code + expiration) d’un MFA existant (validation après login).
            /// À appeler juste avant d’envoyer / de stocker un nouveau code.
            /// </summary>
            public static bool UpdateChallengeCodeAndExpiration(int id, int userId, string code, DateTime validUntil, string database = null, string address = null)
            {
                // Writes a new code and expiry over the current challenge. Because the filter uses
                // both id and user_id, an id that belongs to another user updates nothing and the
                // method returns false. A null code is sent as SQL NULL, which clears the stored
                // code. validUntil is stored as given; Insert seeds valid_until with
                // UTC_TIMESTAMP(), so passing a UTC value keeps the column on one time basis.
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                    cmd.Parameters.Add("@validationCode", MySqlDbType.VarChar, 255).Value = (object)code ?? DBNull.Value;
                    cmd.Parameters.Add("@validUntil", MySqlDbType.DateTime).Value = validUntil;

                    cmd.CommandText = "UPDATE usager_mfa SET validation_code = @validationCode, valid_until = @validUntil WHERE id = @id AND user_id = @userId;";

                    cmd.Connection.Open();
                    // Returns true only when the affected row count is positive; as the Update
                    // method below notes, MySQL can report 0 for a row whose values did not
                    // change.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }

            /// <summary>
            /// Récupère le challenge actuel d’un MFA (code + expiration) pour valider l’étape suivante.
            /// </summary>
            public static (string validationCode, DateTime validUntil)? GetChallengeCodeAndExpirationById(int id, int userId, string database = null, string address = null)
            {
                // Reads the stored challenge for the same id and user_id pair. A null result for
                // the whole tuple means no such row exists for that user, which is different from
                // an empty code.
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;

                    cmd.CommandText = "SELECT validation_code, valid_until FROM usager_mfa WHERE id = @id AND user_id = @userId LIMIT 1;";

                    cmd.Connection.Open();

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (!reader.Read())
                            return null;

                        // validation_code is NULL right after Insert and after a null code was
                        // written, so the returned code can be null even though the row exists;
                        // valid_until is read without a null check.
                        string code = reader.IsDBNull(0) ? null : reader.GetString(0);
                        DateTime validUntil = reader.GetDateTime(1);

                        return (code, validUntil);
                    }
                }
            }

            /// <summary>
            /// Marque un MFA comme validé (identifiant interne).
            /// </summary>
            public static bool SetMfaValidById(int id, int userId, string database = null, string address = null)
            {
                // Sets validated to 1 on that user's row and leaves the code and expiry in place,
                // so clearing the challenge takes a separate UpdateChallengeCodeAndExpiration
                // call.
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;

                    cmd.CommandText = "UPDATE usager_mfa SET validated = 1 WHERE id = @id AND user_id = @userId;";

                    cmd.Connection.Open();
                    return cmd.ExecuteNonQuery() > 0;
                }
            }

            /// <summary>
            /// Creates a contact row for userId that holds exactly one of a phone number or an
            /// email address. id receives the new usager_mfa.id, or stays 0 when nothing was
            /// inserted.
            /// </summary>
            private static bool Insert(int userId, string phoneNumber, string emailAddress, out int id, bool addedByAdmin, string database = null, string address = null)
            {
                id = 0;

                bool phoneProvided = !string.IsNullOrWhiteSpace(phoneNumber);
                bool emailProvided = !string.IsNullOrWhiteSpace(emailAddress);

                // Giving both values or neither gives equal flags, so both cases throw.
                // Whitespace-only counts as absent: phone "  " with email "" throws just as two
                // real values do.
                if (phoneProvided == emailProvided)
                    throw new ArgumentException("Fournissez soit un numéro de téléphone, soit une adresse courriel, mais pas les deux.");

                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                    // Values are trimmed before storage, which matches the trimmed lookups in
                    // GetPhoneNumberIdForUser and GetEmailAddressIdForUser; the channel not given
                    // is written as NULL.
                    cmd.Parameters.Add("@phoneNumber", MySqlDbType.VarChar, 25).Value = phoneProvided ? phoneNumber.Trim() : (object)DBNull.Value;
                    cmd.Parameters.Add("@email", MySqlDbType.VarChar, 255).Value = emailProvided ? emailAddress.Trim() : (object)DBNull.Value;
                    cmd.Parameters.Add("@addedByAdmin", MySqlDbType.Byte).Value = addedByAdmin;

                    // A new row starts unvalidated with no code. Its valid_until is set to the
                    // current UTC time rather than left empty.
                    cmd.CommandText =
                        "INSERT INTO usager_mfa (user_id, phone_number, email_address, validated, validation_code, valid_until, added_by_admin) " +
                        "VALUES (@userId, @phoneNumber, @email, 0, NULL, UTC_TIMESTAMP(), @addedByAdmin);";

                    cmd.Connection.Open();

                    int affectedRows = cmd.ExecuteNonQuery();
                    if (affectedRows <= 0)
                        return false;

                    // LastInsertedId is the auto-increment value MySqlConnector reports for this
                    // command, converted to int for the out parameter.
                    id = Convert.ToInt32(cmd.LastInsertedId);
                    return true;
                }
            }


            /// <summary>
            /// Retourne l’identifiant interne du MFA (usager_mfa.id) lié à un numéro de téléphone.
            /// </summary>
            private static int? GetPhoneNumberIdForUser(int userId, string phoneNumber, string database = null, string address = null)
            {
                // Finds the row id for this user's phone number by exact match on the trimmed
                // value. phoneNumber must not be null because Trim is called on it.
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                    cmd.Parameters.Add("@phoneNumber", MySqlDbType.VarChar, 25).Value = phoneNumber.Trim();

                    cmd.CommandText =
                        "SELECT id " +
                        "FROM usager_mfa " +
                        "WHERE user_id = @userId " +
                        "AND phone_number = @phoneNumber " +
                        "LIMIT 1;";

                    cmd.Connection.Open();

                    object scalar = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when the query returns no row; DBNull is checked as
                    // well, so both cases become a null id.
                    if (scalar == null || scalar == DBNull.Value)
                        return null;

                    return Convert.ToInt32(scalar);
                }
            }

            /// <summary>
            /// Retourne l’identifiant interne du MFA (usager_mfa.id) lié à une adresse courriel.
            /// </summary>
            private static int? GetEmailAddressIdForUser(int userId, string emailAddress, string database = null, string address = null)
            {
                // Same lookup as GetPhoneNumberIdForUser, but on email_address with the trimmed
                // address; emailAddress must not be null because Trim is called on it.
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;
                    cmd.Parameters.Add("@email", MySqlDbType.VarChar, 255).Value = emailAddress.Trim();

                    cmd.CommandText =
                        "SELECT id " +
                        "FROM usager_mfa " +
                        "WHERE user_id = @userId " +
                        "AND email_address = @email " +
                        "LIMIT 1;";

                    cmd.Connection.Open();

                    object scalar = cmd.ExecuteScalar();
                    if (scalar == null || scalar == DBNull.Value)
                        return null;

                    return Convert.ToInt32(scalar);
                }
            }

        }

        /// <summary>
        /// In-memory copy of one usager_devices row. Its properties have private setters, so state
        /// changes only through the constructor, the mutators below and ReadDevice. Nothing is
        /// saved until Insert or Update runs.
        /// </summary>
        public class Device
        {
            public int Id { get; private set; }
            public int UserId { get; private set; }
            public string TokenHash { get; private set; }
            public string IpAddress { get; private set; }
            public string DeviceAttributes { get; private set; }
            public DateTime CreatedAt { get; private set; }
            public DateTime LastUsedAt { get; private set; }
            public bool IsRemembered { get; private set; }

            /// <summary>
            /// Builds a new, unsaved device. userId must be positive and tokenHash exactly 64
            /// characters, otherwise an exception is thrown. Both timestamps get the same UTC
            /// instant, IsRemembered starts false, and Id stays 0 until Insert sets it.
            /// </summary>
            public Device(int userId, string tokenHash, string ipAddress, string device, string os, string browser)
            {
                if (userId <= 0)
                    throw new ArgumentOutOfRangeException(nameof(userId));

                if (string.IsNullOrWhiteSpace(tokenHash) || tokenHash.Length != 64)
                    throw new ArgumentException("Invalid token hash.", nameof(tokenHash));

                DateTime now = DateTime.UtcNow;

                UserId = userId;
                TokenHash = tokenHash;
                CreatedAt = now;
                LastUsedAt = now;
                IsRemembered = false;

                UpdateDeviceMetadata(ipAddress, device, os, browser);
            }

            /// <summary>
            /// Parameterless constructor used by ReadDevice's object initialiser, so rows loaded
            /// from the database skip the public constructor's checks.
            /// </summary>
            private Device()
            {
            }

            /// <summary>
            /// Replaces the IP address and stores device, os and browser as one JSON object with
            /// those three keys, for example {"device":"x","os":"y","browser":"z"}. A null argument
            /// becomes a JSON null. The change stays in memory until Update runs.
            /// </summary>
            public void UpdateDeviceMetadata(string ipAddress, string device, string os, string browser)
            {
                IpAddress = ipAddress;
                DeviceAttributes = JsonConvert.SerializeObject(new
                {
                    device = device,
                    os = os,
                    browser = browser
                });
            }

            /// <summary>
            /// Déterminer si le device peut permettre de contourner la MFA lors de la connexion.
            /// </summary>
            public bool CanBypassMfa(int delayDays, int resetDays)
            {
                // Uses the current UTC time; the overload that takes now lets the check run
                // against a fixed instant.
                return CanBypassMfa(delayDays, resetDays, DateTime.UtcNow);
            }

            public bool CanBypassMfa(int delayDays, int resetDays, DateTime now)
            {
                DateTime delayExpiration;
                DateTime resetExpiration;

                // A device that is not remembered never bypasses. Neither does one whose day
                // counts cannot be used because they are zero, negative, or would pass
                // DateTime.MaxValue.
                if (!IsRemembered ||
                    !TryGetRememberedDeviceExpirations(delayDays, resetDays, out delayExpiration, out resetExpiration))
                {
                    return false;
                }

                // Both windows must still be open. Example: delayDays 30 and resetDays 90, for a
                // device last used 5 days ago and created 80 days ago. The delay expiry is 25 days
                // ahead and the reset expiry 10 days ahead, so the bypass holds for 10 more days
                // even if the device keeps being used.
                return now < delayExpiration && now < resetExpiration;
            }

            public bool IsRememberedDeviceExpired(int delayDays, int resetDays, DateTime now)
            {
                DateTime delayExpiration;
                DateTime resetExpiration;

                // This is not simply the negation of CanBypassMfa. A device that is not
                // remembered, or that is given non-positive day counts, is neither bypassable nor
                // expired, so both methods return false for it.
                return IsRemembered &&
                    TryGetRememberedDeviceExpirations(delayDays, resetDays, out delayExpiration, out resetExpiration) &&
                    (now >= delayExpiration || now >= resetExpiration);
            }

            /// <summary>
            /// Permet de renouveler le token et la date de création du device.
            /// </summary>
            public void RenewToken(string tokenHash)
            {
                // Same 64-character rule as the constructor. Resetting CreatedAt restarts the
                // resetDays window and resetting LastUsedAt restarts the delayDays window;
                // IsRemembered is left as it is. The new hash stays in memory until Update runs.
                if (string.IsNullOrWhiteSpace(tokenHash) || tokenHash.Length != 64)
                    throw new ArgumentException("Invalid token hash.", nameof(tokenHash));

                DateTime now = DateTime.UtcNow;

                TokenHash = tokenHash;
                CreatedAt = now;
                LastUsedAt = now;
            }

            public void SetRemembered(bool value)
            {
                IsRemembered = value;
            }

            public void ResetRememberedDevice()
            {
                // Same effect as SetRemembered(false) on this instance; the static overloads
                // further down change the database row directly instead.
                IsRemembered = false;
            }

            public void UpdateLastUsed()
            {
                // Moving LastUsedAt forward extends the delayDays window used by CanBypassMfa, but
                // not the resetDays window, which runs from CreatedAt.
                UpdateLastUsed(DateTime.UtcNow);
            }

            public void UpdateLastUsed(DateTime now)
            {
                LastUsedAt = now;
            }

            /// <summary>
            /// Computes the two deadlines: the delay deadline from LastUsedAt and the reset
            /// deadline from CreatedAt. It returns false, with both set to DateTime.MinValue, when
            /// a day count is not positive or when adding it would pass DateTime.MaxValue, where
            /// AddDays would throw ArgumentOutOfRangeException.
            /// </summary>
            private bool TryGetRememberedDeviceExpirations(int delayDays, int resetDays, out DateTime delayExpiration, out DateTime resetExpiration)
            {
                delayExpiration = DateTime.MinValue;
                resetExpiration = DateTime.MinValue;

                if (delayDays <= 0 || resetDays <= 0 ||
                    delayDays > (DateTime.MaxValue - LastUsedAt).TotalDays ||
                    resetDays > (DateTime.MaxValue - CreatedAt).TotalDays)
                {
                    return false;
                }

                delayExpiration = LastUsedAt.AddDays(delayDays);
                resetExpiration = CreatedAt.AddDays(resetDays);
                return true;
            }

            /// <summary>
            /// Returns null without querying when either id is not positive. It also returns null
            /// when the row does not exist or belongs to another user.
            /// </summary>
            public static Device GetByIdAndUserId(int id, int userId, string database = null, string address = null)
            {
                if (id <= 0 || userId <= 0)
                    return null;

                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;

                    cmd.CommandText =
                        "SELECT id, user_id, token_hash, ip_address, device_attributes, created_at, last_used_at, is_remembered " +
                        "FROM usager_devices " +
                        "WHERE id = @id AND user_id = @userId " +
                        "LIMIT 1;";

                    cmd.Connection.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (!reader.Read())
                            return null;

                        return ReadDevice(reader);
                    }
                }
            }

            /// <summary>
            /// Rejects a blank hash or one that is not 64 characters before touching the database.
            /// Otherwise it returns the first row with that exact hash, or null.
            /// </summary>
            public static Device GetByTokenHash(string tokenHash, string database = null, string address = null)
            {
                if (string.IsNullOrWhiteSpace(tokenHash) || tokenHash.Length != 64)
                    return null;

                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@tokenHash", MySqlDbType.String, 64).Value = tokenHash;

                    cmd.CommandText =
                        "SELECT id, user_id, token_hash, ip_address, device_attributes, created_at, last_used_at, is_remembered " +
                        "FROM usager_devices " +
                        "WHERE token_hash = @tokenHash " +
                        "LIMIT 1;";

                    cmd.Connection.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (!reader.Read())
                            return null;

                        return ReadDevice(reader);
                    }
                }
            }

            /// <summary>
            /// Always returns a list, never null. The list is empty for a non-positive userId or a
            /// user with no rows; otherwise it is ordered most recently used first.
            /// </summary>
            public static List<Device> GetListByUserId(int userId, string database = null, string address = null)
            {
                if (userId <= 0)
                    return new List<Device>();

                var devices = new List<Device>();

                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;

                    cmd.CommandText =
                        "SELECT id, user_id, token_hash, ip_address, device_attributes, created_at, last_used_at, is_remembered " +
                        "FROM usager_devices " +
                        "WHERE user_id = @userId " +
                        "ORDER BY last_used_at DESC;";

                    cmd.Connection.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            devices.Add(ReadDevice(reader));
                        }
                    }
                }

                return devices;
            }

            /// <summary>
            /// Writes this instance as a new row with its current CreatedAt, LastUsedAt and
            /// IsRemembered. When exactly one row is inserted, Id is set from LastInsertedId and
            /// true is returned.
            /// </summary>
            public bool Insert(string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = UserId;
                    cmd.Parameters.Add("@tokenHash", MySqlDbType.String, 64).Value = TokenHash;
                    cmd.Parameters.Add("@ipAddress", MySqlDbType.VarChar, 45).Value = IpAddress;
                    cmd.Parameters.Add("@deviceAttributes", MySqlDbType.VarChar, 255).Value = DeviceAttributes;
                    cmd.Parameters.Add("@createdAt", MySqlDbType.DateTime).Value = CreatedAt;
                    cmd.Parameters.Add("@lastUsedAt", MySqlDbType.DateTime).Value = LastUsedAt;
                    // IsRemembered is sent as 1 or 0 through a byte-typed parameter.
                    cmd.Parameters.Add("@isRemembered", MySqlDbType.Byte).Value = IsRemembered ? 1 : 0;

                    cmd.CommandText =
                        "INSERT INTO usager_devices (user_id, token_hash, ip_address, device_attributes, created_at, last_used_at, is_remembered) " +
                        "VALUES (@userId, @tokenHash, @ipAddress, @deviceAttributes, @createdAt, @lastUsedAt, @isRemembered);";

                    cmd.Connection.Open();
                    int insertedRows = cmd.ExecuteNonQuery();
                    // Any other count, including 0, leaves Id unchanged and returns false.
                    if (insertedRows == 1)
                    {
                        Id = Convert.ToInt32(cmd.LastInsertedId);
                        return true;
                    }

                    return false;
                }
            }

            /// <summary>
            /// Met à jour le device.
            /// Si la ligne est identique, MySQL retourne 0 affected rows : on vérifie alors l'existence avant d'échouer.
            /// </summary>
            public bool Update(string database = null, string address = null)
            {
                // Overwrites every column except user_id on the row whose id equals Id, so this
                // method never changes the owner recorded in the row.
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
                    cmd.Parameters.Add("@tokenHash", MySqlDbType.String, 64).Value = TokenHash;
                    cmd.Parameters.Add("@ipAddress", MySqlDbType.VarChar, 45).Value = IpAddress;
                    cmd.Parameters.Add("@deviceAttributes", MySqlDbType.VarChar, 255).Value = DeviceAttributes;
                    cmd.Parameters.Add("@createdAt", MySqlDbType.DateTime).Value = CreatedAt;
                    cmd.Parameters.Add("@lastUsedAt", MySqlDbType.DateTime).Value = LastUsedAt;
                    cmd.Parameters.Add("@isRemembered", MySqlDbType.Byte).Value = IsRemembered ? 1 : 0;

                    cmd.CommandText =
                        "UPDATE usager_devices SET " +
                        "token_hash = @tokenHash, " +
                        "ip_address = @ipAddress, " +
                        "device_attributes = @deviceAttributes, " +
                        "created_at = @createdAt, " +
                        "last_used_at = @lastUsedAt, " +
                        "is_remembered = @isRemembered " +
                        "WHERE id = @id;";

                    cmd.Connection.Open();
                    int affectedRows = cmd.ExecuteNonQuery();
                    if (affectedRows > 0)
                        return true;

                    // Row found but identical values => 0 affected rows.
                    // Vérifie si la ligne existe pour retourner true si update idempotent.
                    cmd.Parameters.Clear();
                    // The cleared collection now binds only @id for the count query, which reuses
                    // the connection already open. A false result here means no row has this Id.
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
                    cmd.CommandText = "SELECT COUNT(*) FROM usager_devices WHERE id = @id;";

                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }


            /// <summary>
            /// Clears the remembered flag by id alone, without checking the owner. It returns true
            /// for any positive id whatever the affected row count, unlike the overload below.
            /// </summary>
            public static bool ResetRememberedDevice(int id, string database = null, string address = null)
            {
                if (id <= 0)
                    return false;

                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;

                    cmd.CommandText =
                        "UPDATE usager_devices " +
                        "SET is_remembered = 0 " +
                        "WHERE id = @id;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Variant that checks the owner: it returns true only when a row with that id and
            /// userId was changed. A row already at 0 may report 0 affected rows and so give false.
            /// </summary>
            public static bool ResetRememberedDevice(int id, int userId, string database = null, string address = null)
            {
                if (id <= 0 || userId <= 0)
                    return false;

                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;

                    cmd.CommandText =
                        "UPDATE usager_devices " +
                        "SET is_remembered = 0 " +
                        "WHERE id = @id AND user_id = @userId;";

                    cmd.Connection.Open();
                    return cmd.ExecuteNonQuery() > 0;
                }
            }

            /// <summary>
            /// Only rows that are currently remembered are changed, so the result is the number of
            /// this user's devices that were actually un-remembered. It returns 0 for a
            /// non-positive userId without querying.
            /// </summary>
            public static int ResetRememberedDevicesForUser(int userId, string database = null, string address = null)
            {
                if (userId <= 0)
                    return 0;

                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@userId", MySqlDbType.Int32).Value = userId;

                    cmd.CommandText =
                        "UPDATE usager_devices " +
                        "SET is_remembered = 0 " +
                        "WHERE user_id = @userId AND is_remembered = 1;";

                    cmd.Connection.Open();
                    return cmd.ExecuteNonQuery();
                }
            }

            /// <summary>
            /// Same as the per-user reset but across every user's devices; returns the number of
            /// rows switched from 1 to 0.
            /// </summary>
            public static int ResetAllRememberedDevices(string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;

                    cmd.CommandText =
                        "UPDATE usager_devices " +
                        "SET is_remembered = 0 " +
                        "WHERE is_remembered = 1;";

                    cmd.Connection.Open();
                    return cmd.ExecuteNonQuery();
                }
            }

            /// <summary>
            /// Maps the current reader row by column position, so the order must match the SELECT
            /// lists in GetByIdAndUserId, GetByTokenHash and GetListByUserId. No null checks are
            /// made, so the columns read as strings and dates must hold values.
            /// </summary>
            private static Device ReadDevice(MySqlDataReader reader)
            {
                return new Device
                {
                    Id = reader.GetInt32(0),
                    UserId = reader.GetInt32(1),
                    TokenHash = reader.GetString(2),
                    IpAddress = reader.GetString(3),
                    DeviceAttributes = reader.GetString(4),
                    CreatedAt = reader.GetDateTime(5),
                    LastUsedAt = reader.GetDateTime(6),
                    IsRemembered = reader.GetBoolean(7)
                };
            }
        }

        /// <summary>
        /// Permet de définir le type d’employé pour les menus
        /// Ventes            :   Permettre l’accès au menu des fonctions de ventes.
        /// Entrepot          :   Permettre l’accès au menu de l’entrepôt.
        /// Livreur           :   Permettre l’accès notifier les chauffeurs et livreur.
        /// InstallateurInterne : Permettre l’accès à tous les nouveaux travaux des installateurs internes seulements.
        /// InstallateurExterne : Permettre l’accès à tous les nouveaux travaux des installateurs externes seulements.
        /// Comptabilite      :   Permettre l’accès aux rapports financiers de l’entreprise.
        /// ResponsableAppro  : Responsable de l’approvisionnement (notifications).
        /// ResponsableCommandeClient : Responsable des commandes clients (notifications).
        /// Autres            :  Permettre l’accès au menu des options générale.
        /// </summary>
        public enum TypeEmploye
        {

            /// <summary>
            /// The underlying values follow declaration order: autres is 0 and
            /// responsableCommandeClient is 8. Inserting or reordering members changes the numbers
            /// behind existing names.
            /// </summary>
            autres,
            ventes,
            entrepot,
            livreur,
            installateurinterne,
            installateurexterne,
            comptabilite,
            responsableapprovisionnement,
            responsableCommandeClient
        }

        /// <summary>
        /// Visibilite pour le regroupement des utilisateurs.
        /// Null    :       Visibition des clients pour les ventes, devis, documents d’approvisionnements, d’entrée
        ///                 et de sortie, de même que les rapports se rapportant aux ventes.
        ///                 Visibiliter des fournisseurs pour toutes les transactions et rapports se rapportant
        ///                 à la facture fournisseurs.
        ///                 Visibilité des transactions ayant pour source le code d’usager utilisé.
        /// Regroupement  : Visibité comptabilisée sur les ventes, clients, fournisseurs, FF des codes d’usager
        ///                 associé au regroupement seulement.
        /// </summary>
        public enum Visibilite
        {

            /// <summary>
            /// By declaration order, Regroupement is 0, SiegeSocial 1 and Tous 2; Regroupement is
            /// also the default value.
            /// </summary>
            Regroupement,
            SiegeSocial,
            Tous
        }

        /// <summary>
        /// Complete    : Permet l'accessibilité de l'applicatif en entier.
        /// Lite        : Permet l'accessibilité de l'applicatif en partition.
        /// Nomade      : Permet l'accessibilité exclusivement pour le montage d'unité vitrée en backcharge pour installateur individuel.
        /// </summary>
        public enum License
        {
            /// <summary>
            /// complete through fabrication take the values 0 to 4 in declaration order, so
            /// complete is the default.
            /// </summary>
            complete,
            lite,
            nomade,
            soustraitant,
            fabrication
        }

        /// <summary>
        /// None        : Aucune plateforme détectée.
        /// Outlook365  : Plateforme Outlook 365.
        /// Thunderbird : Plateforme Thunderbird.
        /// eMClient    : Plateforme eMClient.
        /// </summary>
        public enum PlatformeCourriel
        {
            /// <summary>
            /// na is the zero value and so is what a default PlatformeCourriel holds; the other
            /// members follow as 1 to 4.
            /// </summary>
            na,
            outlook365,
            thunderbird,
            eMClient,
            outlookIntegrer
        }

        /// <summary>
        /// Permet de définir les propriétés du bureau module de l’utilisateur. Quels sont les modules à afficher dans le bureau.
        /// </summary>
        public enum DefaultMenu
        {
            /// <summary>
            /// ventes is 0 and the default; the trailing comma after fabrication is allowed by C#
            /// and adds no member.
            /// </summary>
            ventes,
            crm,
            inventaire,
            entrepot,
            client,
            fournisseur,
            comptabilite,
            parametres,
            agenda,
            pos,
            fabrication,
        }
    }
}
