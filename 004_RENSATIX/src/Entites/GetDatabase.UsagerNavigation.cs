/*
 * Reads single user rows from the usager table of a MySQL database and turns each one into an
 * Entites.Usager object. Each lookup gets a command from a Connexion, binds its parameters, runs a
 * SELECT * query and maps the first row it reads by column position. It then lets
 * Entites.Usager.MapAdditionalFields read more from the same reader before the connection is
 * closed. Four lookups walk users in NomUsager order while leaving out the account named
 * supervisor, so a screen can step to the first, last, next and previous user. Another finds an
 * active non-team user by email, and one tries a username lookup before falling back to a
 * seller-number lookup.
 */
using System;
using System.Data.SqlClient;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Usager
        {
            /// <summary>
            /// Returns the user whose courriel matches, as the database compares it, with Actif = 1
            /// and EstEquipe = 0, or null when no row passes those filters. If several rows match,
            /// only the first row the reader returns is mapped. The query sets no order, so the
            /// database decides which row comes first.
            /// </summary>
            public Entites.Usager GetUsagerActifParCourriel(string courriel)
            {
                // The connection and its command live only inside this using block, so every
                // database call below must finish before the block ends and the Connexion is
                // disposed.
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    // The email is bound as a parameter rather than joined into the SQL text, so
                    // quotes or other characters in it are compared as data.
                    cmd.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.VarChar).Value = courriel;
                    cmd.CommandText = "SELECT * FROM usager where courriel = @courriel AND Actif = 1 AND EstEquipe = 0;";
                    // The connection is opened only after the command text and the parameter are
                    // set, and it is closed again before the method returns.
                    cmd.Connection.Open();
                    // The reader stays on the mapped row until MapAdditionalFields runs further
                    // down, so no other Read call may be placed between the mapping and that call.
                    var reader = cmd.ExecuteReader();
                    Entites.Usager? usager = null;

                    // Only one Read is made, so at most one row is consumed. When the result is
                    // empty, usager stays null and is returned as is.
                    if (reader.Read())
                    {
                        // Columns are read by position, not by name, because the query uses SELECT
                        // *. Ordinals 0 to 34 and 36 must line up with the table's column order,
                        // and this mapping does not read ordinal 25.
                        int idusager = reader.GetInt32(0);
                        string nom = reader.GetString(1);
                        int fkclient = reader.GetInt32(2);
                        string motdepasse = reader.GetString(3);
                        string nomusager = reader.GetString(4);
                        // Flags stored as small integers become bool through Convert.ToBoolean,
                        // which gives false for 0 and true for any other value, so a stored 1 or 2
                        // both become true. Columns 13 and 15 are read with GetBoolean directly
                        // instead.
                        bool actif = Convert.ToBoolean(reader.GetInt16(5));
                        bool estequipe = Convert.ToBoolean(reader.GetInt16(6));
                        string photo = reader.GetString(7);
                        double limiterabais = reader.GetDouble(8);
                        // The cast does not check the value: an integer with no matching
                        // DefaultMenu member still becomes a DefaultMenu value. The same holds for
                        // the PlatformeCourriel, Visibilite, License and TypeEmploye casts in the
                        // constructor call.
                        Entites.Usager.DefaultMenu page = (Entites.Usager.DefaultMenu)reader.GetInt32(9);
                        string noEmploye = reader.GetString(10);
                        string? noVendeur = reader.GetString(11);
                        string? noRepresentant = reader.GetString(12);
                        bool isAdministrateur = reader.GetBoolean(13);
                        int accreditation = reader.GetInt32(14);
                        bool showpopupinformation = reader.GetBoolean(15);
                        bool isFinanceLorvinix = Convert.ToBoolean(reader.GetInt16(16));
                        bool isConsultant = Convert.ToBoolean(reader.GetInt16(17));
                        int autorisationwechatloginmobile = reader.GetInt32(18);
                        bool isNeverChangePassword = Convert.ToBoolean(reader.GetInt16(19));
                        string approbationDepense= reader.GetString(20);
                        int dossierIdDefault = reader.GetInt32(21);
                        string couleursRemisesQuantitatives = reader.GetString(22);
                        // The column is read as a 16-bit integer and widened to int, so the value
                        // stays within -32768 to 32767.
                        int autorisationchangeprix = reader.GetInt16(23);
                        string departement= reader.GetString(24);
                        string nomaffichagefigma = reader.GetString(26);
                        short authenticationType = reader.GetInt16(27);
                        string? phoneContact = reader.GetString(28);
                        short visibilite = reader.GetInt16(29);
                        short licence = reader.GetInt16(30);
                        short empType = reader.GetInt16(31);
                        // Only ordinals 32, 33 and 34 are tested with IsDBNull. A NULL in one of
                        // them becomes a null TimeSpan instead of reaching GetTimeSpan.
                        TimeSpan? minuteConnexion;
                        if (!reader.IsDBNull(32))
                            minuteConnexion = reader.GetTimeSpan(32);
                        else minuteConnexion = null;
                        TimeSpan? minuteCourriel;
                        if(!reader.IsDBNull(33))
                            minuteCourriel = reader.GetTimeSpan(33);
                        else minuteCourriel = null;
                        TimeSpan? minuteSynchro;
                        if(!reader.IsDBNull(34))
                            minuteSynchro= reader.GetTimeSpan(34);
                        else minuteSynchro = null;
                        //No 35 Ne pas utiliser : Self view noparametreordre
                        bool passwordByEmailUser = Convert.ToBoolean(reader.GetInt16(36));


                        // Arguments are passed in constructor order, so adding or moving a column
                        // means changing both the ordinal above and the matching position in this
                        // list. The three short values are cast to their enums here, and three
                        // slots are passed as null.
                        usager = new Entites.Usager(idusager, nom, fkclient, motdepasse, nomusager, actif, estequipe, photo, limiterabais, page, noEmploye, noVendeur, noRepresentant, isAdministrateur, accreditation,
                            showpopupinformation, isFinanceLorvinix, isConsultant, autorisationwechatloginmobile, isNeverChangePassword, approbationDepense, dossierIdDefault, couleursRemisesQuantitatives, autorisationchangeprix, departement, nomaffichagefigma, (Entites.Usager.PlatformeCourriel)authenticationType, phoneContact, 
                            (Entites.Usager.Visibilite)visibilite, (Entites.Usager.License)licence, (Entites.Usager.TypeEmploye)empType, minuteConnexion, minuteCourriel, minuteSynchro, null, passwordByEmailUser, null, null);

                    }
                    // Runs only when a row was mapped. The reader is still on that row, so
                    // MapAdditionalFields can read further columns from the same record.
                    if (usager != null) Entites.Usager.MapAdditionalFields(usager, reader);
                    // Clearing the parameter list removes the @courriel binding from the command
                    // once this lookup has read its row.
                    cmd.Parameters.Clear();
                    cmd.Connection.Close();
                    // Returns null when no row matched, even though the declared return type is
                    // not marked nullable.
                    return usager;
                }
            }
            /// <summary>
            /// Looks up a user by search text that may be either a username or a seller number. The
            /// optional database and address are passed on to both lookups.
            /// </summary>
            public Entites.Usager GetUsagerIndetermine(string recherche, string?database=null, string?address=null)
            {
                // The username lookup is tried first. If one user's username and another user's
                // seller number share the same text, the username match wins.
                Entites.Usager? usager = GetUsagerParNomUsager(recherche, database, address);
                // The seller-number lookup runs only when the first lookup returned null. If it
                // also returns null, the result is null.
                if (usager ==null) usager=GetUsagerParNumeroVendeur(recherche, database, address);
                return usager;
            }
            /// <summary>
            /// Returns the user whose NomUsager sorts first, skipping the account named supervisor,
            /// or null when the table holds no other user. For example, with alice, bob and
            /// supervisor stored, alice is returned.
            /// </summary>
            public Entites.Usager GetPremierUsager(string? database = null, string? address = null)
            {
                using (var connexion = new Connexion(database: database, address: address, true))
                {
                    var cmd = connexion.MySqlCommande;
                    // The excluded username is bound as a parameter like any caller value, so it
                    // is compared under the same collation as the stored names.
                    cmd.Parameters.Add("@supervisor", MySqlConnector.MySqlDbType.VarChar).Value = "supervisor";
                    // Sorting and the != test follow the collation of the NomUsager column in
                    // MySQL, and limit 1 makes the database return at most one row.
                    cmd.CommandText = "SELECT * FROM usager where NomUsager != @supervisor order by NomUsager asc limit 1";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    Entites.Usager? usager = null;

                    // The row mapping here and in the three lookups below repeats the ordinals and
                    // conversions of GetUsagerActifParCourriel. Any change to the column layout
                    // must be made in all five copies.
                    if (reader.Read())
                    {
                        int idusager = reader.GetInt32(0);
                        string nom = reader.GetString(1);
                        int fkclient = reader.GetInt32(2);
                        string motdepasse = reader.GetString(3);
                        string nomusager = reader.GetString(4);
                        bool actif = Convert.ToBoolean(reader.GetInt16(5));
                        bool estequipe = Convert.ToBoolean(reader.GetInt16(6));
                        string photo = reader.GetString(7);
                        double limiterabais = reader.GetDouble(8);
                        Entites.Usager.DefaultMenu page = (Entites.Usager.DefaultMenu)reader.GetInt32(9);
                        string noEmploye = reader.GetString(10);
                        string? noVendeur = reader.GetString(11);
                        string? noRepresentant = reader.GetString(12);
                        bool isAdministrateur = reader.GetBoolean(13);
                        int accreditation = reader.GetInt32(14);
                        bool showpopupinformation = reader.GetBoolean(15);
                        bool isFinanceLorvinix = Convert.ToBoolean(reader.GetInt16(16));
                        bool isConsultant = Convert.ToBoolean(reader.GetInt16(17));
                        int autorisationwechatloginmobile = reader.GetInt32(18);
                        bool isNeverChangePassword = Convert.ToBoolean(reader.GetInt16(19));
                        string approbationDepense = reader.GetString(20);
                        int dossierIdDefault = reader.GetInt32(21);
                        string couleursRemisesQuantitatives = reader.GetString(22);
                        int autorisationchangeprix = reader.GetInt16(23);
                        string departement = reader.GetString(24);
                        string nomaffichagefigma = reader.GetString(26);
                        short authenticationType = reader.GetInt16(27);
                        string? phoneContact = reader.GetString(28);
                        short visibilite = reader.GetInt16(29);
                        short licence = reader.GetInt16(30);
                        short empType = reader.GetInt16(31);
                        TimeSpan? minuteConnexion;
                        if (!reader.IsDBNull(32))
                            minuteConnexion = reader.GetTimeSpan(32);
                        else minuteConnexion = null;
                        TimeSpan? minuteCourriel;
                        if (!reader.IsDBNull(33))
                            minuteCourriel = reader.GetTimeSpan(33);
                        else minuteCourriel = null;
                        TimeSpan? minuteSynchro;
                        if (!reader.IsDBNull(34))
                            minuteSynchro = reader.GetTimeSpan(34);
                        else minuteSynchro = null;
                        //No 35 Ne pas utiliser : Self view noparametreordre
                        bool passwordByEmailUser = Convert.ToBoolean(reader.GetInt16(36));


                        usager = new Entites.Usager(idusager, nom, fkclient, motdepasse, nomusager, actif, estequipe, photo, limiterabais, page, noEmploye, noVendeur, noRepresentant, isAdministrateur, accreditation,
                            showpopupinformation, isFinanceLorvinix, isConsultant, autorisationwechatloginmobile, isNeverChangePassword, approbationDepense, dossierIdDefault, couleursRemisesQuantitatives, autorisationchangeprix, departement, nomaffichagefigma, (Entites.Usager.PlatformeCourriel)authenticationType, phoneContact,
                            (Entites.Usager.Visibilite)visibilite, (Entites.Usager.License)licence, (Entites.Usager.TypeEmploye)empType, minuteConnexion, minuteCourriel, minuteSynchro, null, passwordByEmailUser, null, null);

                    }
                    // Called only after a row was mapped, while the reader is still on that row.
                    if (usager != null) Entites.Usager.MapAdditionalFields(usager, reader);
                    // The connection is closed before the parameters are cleared, and the using
                    // block then disposes the Connexion.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return usager;
                }
            }
            /// <summary>
            /// Returns the user whose NomUsager sorts last, skipping supervisor, or null when no
            /// other user exists. With alice, bob and supervisor stored, bob is returned even
            /// though supervisor sorts after it.
            /// </summary>
            public Entites.Usager GetDernierUsager(string? database = null, string? address = null)
            {
                using (var connexion = new Connexion(database: database, address: address, true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@supervisor", MySqlConnector.MySqlDbType.VarChar).Value = "supervisor";
                    // Same query as GetPremierUsager but sorted in descending order, so limit 1
                    // keeps the highest name instead of the lowest.
                    cmd.CommandText = "SELECT * FROM usager where NomUsager != @supervisor order by NomUsager desc limit 1";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    Entites.Usager? usager = null;

                    if (reader.Read())
                    {
                        int idusager = reader.GetInt32(0);
                        string nom = reader.GetString(1);
                        int fkclient = reader.GetInt32(2);
                        string motdepasse = reader.GetString(3);
                        string nomusager = reader.GetString(4);
                        bool actif = Convert.ToBoolean(reader.GetInt16(5));
                        bool estequipe = Convert.ToBoolean(reader.GetInt16(6));
                        string photo = reader.GetString(7);
                        double limiterabais = reader.GetDouble(8);
                        Entites.Usager.DefaultMenu page = (Entites.Usager.DefaultMenu)reader.GetInt32(9);
                        string noEmploye = reader.GetString(10);
                        string? noVendeur = reader.GetString(11);
                        string? noRepresentant = reader.GetString(12);
                        bool isAdministrateur = reader.GetBoolean(13);
                        int accreditation = reader.GetInt32(14);
                        bool showpopupinformation = reader.GetBoolean(15);
                        bool isFinanceLorvinix = Convert.ToBoolean(reader.GetInt16(16));
                        bool isConsultant = Convert.ToBoolean(reader.GetInt16(17));
                        int autorisationwechatloginmobile = reader.GetInt32(18);
                        bool isNeverChangePassword = Convert.ToBoolean(reader.GetInt16(19));
                        string approbationDepense = reader.GetString(20);
                        int dossierIdDefault = reader.GetInt32(21);
                        string couleursRemisesQuantitatives = reader.GetString(22);
                        int autorisationchangeprix = reader.GetInt16(23);
                        string departement = reader.GetString(24);
                        string nomaffichagefigma = reader.GetString(26);
                        short authenticationType = reader.GetInt16(27);
                        string? phoneContact = reader.GetString(28);
                        short visibilite = reader.GetInt16(29);
                        short licence = reader.GetInt16(30);
                        short empType = reader.GetInt16(31);
                        TimeSpan? minuteConnexion;
                        if (!reader.IsDBNull(32))
                            minuteConnexion = reader.GetTimeSpan(32);
                        else minuteConnexion = null;
                        TimeSpan? minuteCourriel;
                        if (!reader.IsDBNull(33))
                            minuteCourriel = reader.GetTimeSpan(33);
                        else minuteCourriel = null;
                        TimeSpan? minuteSynchro;
                        if (!reader.IsDBNull(34))
                            minuteSynchro = reader.GetTimeSpan(34);
                        else minuteSynchro = null;
                        //No 35 Ne pas utiliser : Self view noparametreordre
                        bool passwordByEmailUser = Convert.ToBoolean(reader.GetInt16(36));


                        usager = new Entites.Usager(idusager, nom, fkclient, motdepasse, nomusager, actif, estequipe, photo, limiterabais, page, noEmploye, noVendeur, noRepresentant, isAdministrateur, accreditation,
                            showpopupinformation, isFinanceLorvinix, isConsultant, autorisationwechatloginmobile, isNeverChangePassword, approbationDepense, dossierIdDefault, couleursRemisesQuantitatives, autorisationchangeprix, departement, nomaffichagefigma, (Entites.Usager.PlatformeCourriel)authenticationType, phoneContact,
                            (Entites.Usager.Visibilite)visibilite, (Entites.Usager.License)licence, (Entites.Usager.TypeEmploye)empType, minuteConnexion, minuteCourriel, minuteSynchro, null, passwordByEmailUser, null, null);

                    }
                    if (usager != null) Entites.Usager.MapAdditionalFields(usager, reader);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return usager;
                }
            }
            /// <summary>
            /// Returns the user whose NomUsager comes right after the given name, skipping
            /// supervisor, or null at the end of the list. With alice, bob, supervisor and zoe
            /// stored, passing bob returns zoe, and passing zoe returns null.
            /// </summary>
            public Entites.Usager GetProchainUsager(string nomusager, string? database = null, string? address = null)
            {
                using (var connexion = new Connexion(database: database, address: address, true))
                {
                    var cmd = connexion.MySqlCommande;
                    // The given name need not belong to an existing user. Because the test is
                    // strictly greater than, a name that falls between two stored names returns
                    // the next stored one, and the row with exactly that name is never returned.
                    cmd.Parameters.Add("@username", MySqlConnector.MySqlDbType.VarChar).Value = nomusager;
                    cmd.Parameters.Add("@supervisor", MySqlConnector.MySqlDbType.VarChar).Value = "supervisor";
                    // Combines a strict lower bound with ascending order and limit 1, so the
                    // nearest following name is picked.
                    cmd.CommandText = "SELECT * FROM usager where NomUsager > @username and NomUsager != @supervisor order by NomUsager asc limit 1";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    Entites.Usager? usager = null;

                    if (reader.Read())
                    {
                        int idusager = reader.GetInt32(0);
                        string nom = reader.GetString(1);
                        int fkclient = reader.GetInt32(2);
                        string motdepasse = reader.GetString(3);
                        // Named nomusager2 because in C# a local cannot reuse the name of the
                        // method's nomusager parameter. It holds the found user's name, not the
                        // search key.
                        string nomusager2 = reader.GetString(4);
                        bool actif = Convert.ToBoolean(reader.GetInt16(5));
                        bool estequipe = Convert.ToBoolean(reader.GetInt16(6));
                        string photo = reader.GetString(7);
                        double limiterabais = reader.GetDouble(8);
                        Entites.Usager.DefaultMenu page = (Entites.Usager.DefaultMenu)reader.GetInt32(9);
                        string noEmploye = reader.GetString(10);
                        string? noVendeur = reader.GetString(11);
                        string? noRepresentant = reader.GetString(12);
                        bool isAdministrateur = reader.GetBoolean(13);
                        int accreditation = reader.GetInt32(14);
                        bool showpopupinformation = reader.GetBoolean(15);
                        bool isFinanceLorvinix = Convert.ToBoolean(reader.GetInt16(16));
                        bool isConsultant = Convert.ToBoolean(reader.GetInt16(17));
                        int autorisationwechatloginmobile = reader.GetInt32(18);
                        bool isNeverChangePassword = Convert.ToBoolean(reader.GetInt16(19));
                        string approbationDepense = reader.GetString(20);
                        int dossierIdDefault = reader.GetInt32(21);
                        string couleursRemisesQuantitatives = reader.GetString(22);
                        int autorisationchangeprix = reader.GetInt16(23);
                        string departement = reader.GetString(24);
                        string nomaffichagefigma = reader.GetString(26);
                        short authenticationType = reader.GetInt16(27);
                        string? phoneContact = reader.GetString(28);
                        short visibilite = reader.GetInt16(29);
                        short licence = reader.GetInt16(30);
                        short empType = reader.GetInt16(31);
                        TimeSpan? minuteConnexion;
                        if (!reader.IsDBNull(32))
                            minuteConnexion = reader.GetTimeSpan(32);
                        else minuteConnexion = null;
                        TimeSpan? minuteCourriel;
                        if (!reader.IsDBNull(33))
                            minuteCourriel = reader.GetTimeSpan(33);
                        else minuteCourriel = null;
                        TimeSpan? minuteSynchro;
                        if (!reader.IsDBNull(34))
                            minuteSynchro = reader.GetTimeSpan(34);
                        else minuteSynchro = null;
                        //No 35 Ne pas utiliser : Self view noparametreordre
                        bool passwordByEmailUser = Convert.ToBoolean(reader.GetInt16(36));


                        // nomusager2 is passed here, so the returned object carries the name read
                        // from the row rather than the name that was searched for.
                        usager = new Entites.Usager(idusager, nom, fkclient, motdepasse, nomusager2, actif, estequipe, photo, limiterabais, page, noEmploye, noVendeur, noRepresentant, isAdministrateur, accreditation,
                            showpopupinformation, isFinanceLorvinix, isConsultant, autorisationwechatloginmobile, isNeverChangePassword, approbationDepense, dossierIdDefault, couleursRemisesQuantitatives, autorisationchangeprix, departement, nomaffichagefigma, (Entites.Usager.PlatformeCourriel)authenticationType, phoneContact,
                            (Entites.Usager.Visibilite)visibilite, (Entites.Usager.License)licence, (Entites.Usager.TypeEmploye)empType, minuteConnexion, minuteCourriel, minuteSynchro, null, passwordByEmailUser, null, null);

                    }
                    // Additional fields are mapped only for a found row, as in the other lookups.
                    if (usager != null) Entites.Usager.MapAdditionalFields(usager, reader);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return usager;
                }
            }
            /// <summary>
            /// Mirror of GetProchainUsager: returns the user whose NomUsager comes right before the
            /// given name, skipping supervisor, or null at the start of the list. With alice, bob,
            /// supervisor and zoe stored, passing zoe returns bob, and passing alice returns null.
            /// </summary>
            public Entites.Usager GetPrecedentUsager(string nomusager, string? database = null, string? address = null)
            {
                using (var connexion = new Connexion(database: database, address: address, true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@username", MySqlConnector.MySqlDbType.VarChar).Value = nomusager;
                    cmd.Parameters.Add("@supervisor", MySqlConnector.MySqlDbType.VarChar).Value = "supervisor";
                    // Strict less-than with descending order and limit 1 picks the nearest
                    // preceding name. Calling GetPrecedentUsager on the result of
                    // GetProchainUsager(x) leads back to x only when x is a stored name other than
                    // supervisor.
                    cmd.CommandText = "SELECT * FROM usager where NomUsager < @username and NomUsager != @supervisor order by NomUsager desc limit 1";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    Entites.Usager? usager = null;

                    if (reader.Read())
                    {
                        int idusager = reader.GetInt32(0);
                        string nom = reader.GetString(1);
                        int fkclient = reader.GetInt32(2);
                        string motdepasse = reader.GetString(3);
                        // As in GetProchainUsager, nomusager2 keeps the row's name apart from the
                        // nomusager parameter used as the search bound.
                        string nomusager2 = reader.GetString(4);
                        bool actif = Convert.ToBoolean(reader.GetInt16(5));
                        bool estequipe = Convert.ToBoolean(reader.GetInt16(6));
                        string photo = reader.GetString(7);
                        double limiterabais = reader.GetDouble(8);
                        Entites.Usager.DefaultMenu page = (Entites.Usager.DefaultMenu)reader.GetInt32(9);
                        string noEmploye = reader.GetString(10);
                        string? noVendeur = reader.GetString(11);
                        string? noRepresentant = reader.GetString(12);
                        bool isAdministrateur = reader.GetBoolean(13);
                        int accreditation = reader.GetInt32(14);
                        bool showpopupinformation = reader.GetBoolean(15);
                        bool isFinanceLorvinix = Convert.ToBoolean(reader.GetInt16(16));
                        bool isConsultant = Convert.ToBoolean(reader.GetInt16(17));
                        int autorisationwechatloginmobile = reader.GetInt32(18);
                        bool isNeverChangePassword = Convert.ToBoolean(reader.GetInt16(19));
                        string approbationDepense = reader.GetString(20);
                        int dossierIdDefault = reader.GetInt32(21);
                        string couleursRemisesQuantitatives = reader.GetString(22);
                        int autorisationchangeprix = reader.GetInt16(23);
                        string departement = reader.GetString(24);
                        string nomaffichagefigma = reader.GetString(26);
                        short authenticationType = reader.GetInt16(27);
                        string? phoneContact = reader.GetString(28);
                        short visibilite = reader.GetInt16(29);
                        short licence = reader.GetInt16(30);
                        short empType = reader.GetInt16(31);
                        TimeSpan? minuteConnexion;
                        if (!reader.IsDBNull(32))
                            minuteConnexion = reader.GetTimeSpan(32);
                        else minuteConnexion = null;
                        TimeSpan? minuteCourriel;
                        if (!reader.IsDBNull(33))
                            minuteCourriel = reader.GetTimeSpan(33);
                        else minuteCourriel = null;
                        TimeSpan? minuteSynchro;
                        if (!reader.IsDBNull(34))
                            minuteSynchro = reader.GetTimeSpan(34);
                        else minuteSynchro = null;
                        //No 35 Ne pas utiliser : Self view noparametreordre
                        bool passwordByEmailUser = Convert.ToBoolean(reader.GetInt16(36));


                        // Receives nomusager2, so the returned user carries the stored name that
                        // precedes the search key.
                        usager = new Entites.Usager(idusager, nom, fkclient, motdepasse, nomusager2, actif, estequipe, photo, limiterabais, page, noEmploye, noVendeur, noRepresentant, isAdministrateur, accreditation,
                            showpopupinformation, isFinanceLorvinix, isConsultant, autorisationwechatloginmobile, isNeverChangePassword, approbationDepense, dossierIdDefault, couleursRemisesQuantitatives, autorisationchangeprix, departement, nomaffichagefigma, (Entites.Usager.PlatformeCourriel)authenticationType, phoneContact,
                            (Entites.Usager.Visibilite)visibilite, (Entites.Usager.License)licence, (Entites.Usager.TypeEmploye)empType, minuteConnexion, minuteCourriel, minuteSynchro, null, passwordByEmailUser, null, null);

                    }
                    // Closes the connection and clears the parameters once the row, if there is
                    // one, has been fully mapped.
                    if (usager != null) Entites.Usager.MapAdditionalFields(usager, reader);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // Returns null when no user other than supervisor sorts before the given name.
                    return usager;
                }
            }
        }
    }
}
