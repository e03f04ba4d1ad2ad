/*
 * Reads user rows from the MySQL `usager` table and turns each row into a
 * `RENSATIX.Entites.Usager`. Most list methods run a `SELECT *` or `u.*` query with a different
 * WHERE filter and map columns by position into the long `Usager` constructor. They then hand the
 * same reader row to `Usager.MapAdditionalFields`. `GetListeUsagersPourRecherche` instead selects
 * a short, named column list and fills properties through an object initializer.
 * `GetTauxParUsager` reads one value. Each method follows the same sequence: take the command from
 * a new `Connexion`, set its text and parameters, open the connection, read rows, then close the
 * connection and clear the parameters.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Usager
        {
            /// <summary>
            /// Retourne une liste des usagers depuis la base de données
            /// </summary>
            /// <param name="database">Chaine de connexion à la base de données</param>
            public List<RENSATIX.Entites.Usager> GetListeUsagers(string database = null, string address = null)
            {

                // The `using` block disposes the `Connexion` when the method leaves, whether it
                // returns or throws. The `database` and `address` arguments default to null and
                // are passed through unchanged to the `Connexion` constructor.
                using (Connexion connection = new Connexion(database, address))
                {
                    // The command comes from the connection object and is not created here. Its
                    // `Connection` property is what gets opened and closed below, so it must be
                    // set up by `Connexion`.
                    MySqlCommand mySqlCommand = connection.MySqlCommande;
                    {
                        // The query keeps only rows with `Modele = 0` and an id strictly above 0.
                        // Inactive users are still returned. Rows come back sorted by `NomUsager`,
                        // so the list keeps that order.
                        mySqlCommand.CommandText = "SELECT * FROM usager WHERE Modele = 0 AND Id > 0 ORDER BY NomUsager;";
                        // The connection has to be open before `ExecuteReader`, so this call must
                        // stay between setting the command text and executing it.
                        mySqlCommand.Connection.Open();
                        MySqlDataReader reader = mySqlCommand.ExecuteReader();
                        // The list is created before the loop, so a query that matches no rows
                        // returns an empty list, not null.
                        List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                        while (reader.Read())
                        {

                            // Every field below is read by ordinal, not by name. Because the query
                            // is `SELECT *`, the mapping depends on the physical column order of
                            // `usager`. Adding, dropping or reordering a column there shifts each
                            // later ordinal and breaks these reads. Columns read with plain
                            // `GetString`, `GetInt32` and similar calls must be non-NULL, since
                            // those getters throw on a database NULL.
                            int Id = reader.GetInt32(0);
                            string nom = reader.GetString(1);
                            int idTypeEmploye = reader.GetInt32(2);
                            string nomUser = reader.GetString(3);
                            string motDePasse = reader.GetString(4);
                            // The flag columns are read as 16-bit integers and turned into
                            // booleans: 0 gives false and any other value gives true. For example,
                            // a stored 1 or 2 both become true.
                            bool actif = Convert.ToBoolean(reader.GetInt16(5));
                            bool modele = Convert.ToBoolean(reader.GetInt16(6));
                            string noCourriel = reader.GetString(7);
                            double tauxCommission = reader.GetDouble(8);
                            int defaultMenu = reader.GetInt32(9);
                            string noVendeur = reader.GetString(10);
                            string courriel = reader.GetString(11);
                            string noCommission = reader.GetString(12);
                            // Columns 13 and 15 use `GetBoolean` directly, while the other flags
                            // go through `GetInt16` and `Convert.ToBoolean`. Changing one style to
                            // the other requires the column type to support it.
                            bool membreEquipe = reader.GetBoolean(13);
                            int idGroupe = reader.GetInt32(14);
                            bool creerTacheAuto = reader.GetBoolean(15);
                            bool estEquipe = Convert.ToBoolean(reader.GetInt16(16));
                            bool usagerComptoir = Convert.ToBoolean(reader.GetInt16(17));
                            int idTerritoire = reader.GetInt32(18);
                            bool conversionAUtiliser = Convert.ToBoolean(reader.GetInt16(19));
                            string valeurconversion = reader.GetString(20);
                            int assistant = reader.GetInt32(21);
                            string genererCommissionSurPer = reader.GetString(22);
                            short joindreRapportCreationPrix = reader.GetInt16(23);
                            string courrielCc = reader.GetString(24);
                            // The reads jump from ordinal 24 to 26, so column 25 does not feed any
                            // constructor argument in this method.
                            string courrielSortant = reader.GetString(26);
                            short platforme = reader.GetInt16(27);
                            string noEnvoyeur = reader.GetString(28);
                            short visibilite = reader.GetInt16(29);
                            short license = reader.GetInt16(30);
                            short typeEmploye = reader.GetInt16(31);
                            // The three time-offset columns are the only ones here checked with
                            // `IsDBNull`. A NULL becomes a null `TimeSpan?`, and any other value
                            // is read with `GetTimeSpan`.
                            TimeSpan? ecartHeureDebutlundi = reader.IsDBNull(32) ? (TimeSpan?)null : reader.GetTimeSpan(32);
                            TimeSpan? ecartHeureDebutVendredi = reader.IsDBNull(33) ? (TimeSpan?)null : reader.GetTimeSpan(33);
                            TimeSpan? ecartHeureFinVendredi = reader.IsDBNull(34) ? (TimeSpan?)null : reader.GetTimeSpan(34);


                            // Arguments are positional and must match the constructor's parameter
                            // order. The integer-to-enum casts are not validated, so a stored
                            // number with no matching member still produces an enum value without
                            // an exception. Null is passed for the second-to-last argument. The
                            // last argument reads ordinal 36 inline as a flag.
                            RENSATIX.Entites.Usager usager = new RENSATIX.Entites.Usager(Id, nom, idTypeEmploye, nomUser, motDePasse, actif, modele, noCourriel, tauxCommission, (RENSATIX.Entites.Usager.DefaultMenu)defaultMenu,
                                        noVendeur, courriel, noCommission, membreEquipe, idGroupe, creerTacheAuto, estEquipe, usagerComptoir, idTerritoire,
                                        conversionAUtiliser, valeurconversion, assistant, genererCommissionSurPer, joindreRapportCreationPrix, courrielCc, courrielSortant, (RENSATIX.Entites.Usager.PlatformeCourriel)platforme, noEnvoyeur
                                        , (RENSATIX.Entites.Usager.Visibilite)visibilite, (RENSATIX.Entites.Usager.License)license, (RENSATIX.Entites.Usager.TypeEmploye)typeEmploye, ecartHeureDebutlundi, ecartHeureDebutVendredi, ecartHeureFinVendredi, 
                                        null, 
                                        Convert.ToBoolean(reader.GetInt16(36)));
                            // `MapAdditionalFields` gets the same reader while it still sits on
                            // the current row. Any extra columns it reads come from this row,
                            // before the next `Read` moves on.
                            if (usager != null)
                                RENSATIX.Entites.Usager.MapAdditionalFields(usager, reader);
                            lstUsager.Add(usager);
                        }

                        // The close and the parameter clear run only when the loop finishes
                        // normally. If a read throws, the `using` disposal is what remains to
                        // release the connection.
                        mySqlCommand.Connection.Close();
                        mySqlCommand.Parameters.Clear();

                        // Rows are returned in database order, which here means sorted by
                        // `NomUsager`.
                        return lstUsager;
                    }
                }
            }

            /// <summary>
            /// Fills only the fields a search screen needs from a named column list, rather than
            /// building full user objects. Only active users are returned, and template rows are
            /// included only when `inclureTemplate` is true.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetListeUsagersPourRecherche(bool inclureTemplate)
            {
                // Unlike the other overloads, this one always uses the `Connexion(true)`
                // constructor and takes no database or address arguments.
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = connection.MySqlCommande;
                    // Column 2 joins the first name and last name with a space. MySQL's `concat`
                    // returns NULL if either part is NULL, and `GetString(2)` would then throw, so
                    // both columns must be set. Column 10 lists the user's group ids from
                    // `usager_groupe`, separated by ';'. For example, groups 3 and 7 give "3;7" in
                    // some order, and `ifnull` turns "no group" into an empty string rather than
                    // NULL.
                    mySqlCommand.CommandText = "SELECT u.id, u.nomusager, concat(u.prenom, ' ', u.nom), u.actif, u.modele, u.novendeur, u.courriel, u.estequipe, u.usagercomptoir, u.type_employe, "
                        + "ifnull((select group_concat(gr.idgroupe separator ';') from usager_groupe as gr where gr.idusager = u.id),''), u.email_signature_template_id, u.poste "
                        + "FROM usager as u where u.actif = 1 ";

                    // The filter is appended before the ORDER BY clause, and the trailing space in
                    // each fragment keeps the keywords apart. With `inclureTemplate` false, the
                    // final text ends with "where u.actif = 1 and u.modele = 0 order by
                    // u.nomusager;".
                    if (!inclureTemplate)
                        mySqlCommand.CommandText += "and u.modele = 0 ";

                    // ORDER BY has to be the last fragment appended. Any future filter must be
                    // added before this line to keep the SQL valid.
                    mySqlCommand.CommandText += "order by u.nomusager;";
                    // The command text must be complete before the connection opens and the reader
                    // runs.
                    mySqlCommand.Connection.Open();
                    MySqlDataReader reader = mySqlCommand.ExecuteReader();
                    List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                    while (reader.Read())
                    {
                        // Initialisation de l'objet usager avec les valeurs de la base de données.
                        RENSATIX.Entites.Usager usager = new RENSATIX.Entites.Usager
                        {
                            Id = reader.GetInt32(0),
                            NomUsager = reader.GetString(1),
                            Nom = reader.GetString(2),
                            Actif = Convert.ToBoolean(reader.GetInt16(3)),
                            Modele = Convert.ToBoolean(reader.GetInt16(4)),
                            NoVendeur = reader.GetString(5),
                            Courriel = reader.GetString(6),
                            EstEquipe = Convert.ToBoolean(reader.GetInt16(7)),
                            UsagerComptoir = Convert.ToBoolean(reader.GetInt16(8)),
                            TypeDEmploye = (RENSATIX.Entites.Usager.TypeEmploye)reader.GetInt16(9),
                            IdGroupeNotification = reader.GetString(10),
                            EmailSignatureTemplateId = reader.IsDBNull(11) ? (int?)null : reader.GetInt32(11),
                            Poste = reader.IsDBNull(12) ? null : reader.GetString(12),
                        };

                        // Only these thirteen columns are set on the object. All other `Usager`
                        // members keep whatever values the parameterless constructor and property
                        // defaults give them.
                        lstUsager.Add(usager);
                    }

                    // As in the other methods, the close and clear happen only on the normal path
                    // before the result is returned.
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();

                    return lstUsager;
                }
            }

            /// <summary>
            /// Returns active users with an id above 0, including template rows (`Modele` 1) and
            /// team rows. This is the difference from `GetListeUsagers`, which drops templates but
            /// keeps inactive users.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetListeUsagersActifsAvecModele()
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = connection.MySqlCommande;
                    // The query has no trailing semicolon, which MySQL accepts for a single
                    // statement. The ordinal mapping below depends on `SELECT *` in the same way
                    // as in `GetListeUsagers`.
                    mySqlCommand.CommandText = "SELECT * FROM usager WHERE Id > 0 AND Actif = 1 ORDER BY NomUsager";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader reader = mySqlCommand.ExecuteReader();
                    List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                    while (reader.Read())
                    {
                        // The column-by-position reads are the same as in `GetListeUsagers`. Any
                        // change to the `usager` layout must be applied to every copy of this
                        // block in the file.
                        int Id = reader.GetInt32(0);
                        string nom = reader.GetString(1);
                        int idTypeEmploye = reader.GetInt32(2);
                        string nomUser = reader.GetString(3);
                        string motDePasse = reader.GetString(4);
                        bool actif = Convert.ToBoolean(reader.GetInt16(5));
                        bool modele = Convert.ToBoolean(reader.GetInt16(6));
                        string noCourriel = reader.GetString(7);
                        double tauxCommission = reader.GetDouble(8);
                        int defaultMenu = reader.GetInt32(9);
                        string noVendeur = reader.GetString(10);
                        string courriel = reader.GetString(11);
                        string noCommission = reader.GetString(12);
                        bool membreEquipe = reader.GetBoolean(13);
                        int idGroupe = reader.GetInt32(14);
                        bool creerTacheAuto = reader.GetBoolean(15);
                        bool estEquipe = Convert.ToBoolean(reader.GetInt16(16));
                        bool usagerComptoir = Convert.ToBoolean(reader.GetInt16(17));
                        int idTerritoire = reader.GetInt32(18);
                        bool conversionAUtiliser = Convert.ToBoolean(reader.GetInt16(19));
                        string valeurconversion = reader.GetString(20);
                        int assistant = reader.GetInt32(21);
                        string genererCommissionSurPer = reader.GetString(22);
                        short joindreRapportCreationPrix = reader.GetInt16(23);
                        string courrielCc = reader.GetString(24);
                        string courrielSortant = reader.GetString(26);
                        short platforme = reader.GetInt16(27);
                        string noEnvoyeur = reader.GetString(28);
                        short visibilite = reader.GetInt16(29);
                        short license = reader.GetInt16(30);
                        short typeEmploye = reader.GetInt16(31);
                        // NULL time offsets become null `TimeSpan?` values. Every other column
                        // must be non-NULL for these reads to succeed.
                        TimeSpan? ecartHeureDebutlundi = reader.IsDBNull(32) ? (TimeSpan?)null : reader.GetTimeSpan(32);
                        TimeSpan? ecartHeureDebutVendredi = reader.IsDBNull(33) ? (TimeSpan?)null : reader.GetTimeSpan(33);
                        TimeSpan? ecartHeureFinVendredi = reader.IsDBNull(34) ? (TimeSpan?)null : reader.GetTimeSpan(34);
                        // The constructor call matches `GetListeUsagers` argument for argument,
                        // including the null and the inline read of ordinal 36.
                        RENSATIX.Entites.Usager usager = new RENSATIX.Entites.Usager(Id, nom, idTypeEmploye, nomUser, motDePasse, actif, modele, noCourriel, tauxCommission, (RENSATIX.Entites.Usager.DefaultMenu)defaultMenu,
                                    noVendeur, courriel, noCommission, membreEquipe, idGroupe, creerTacheAuto, estEquipe, usagerComptoir, idTerritoire,
                                    conversionAUtiliser, valeurconversion, assistant, genererCommissionSurPer, joindreRapportCreationPrix, courrielCc, courrielSortant, (RENSATIX.Entites.Usager.PlatformeCourriel)platforme, noEnvoyeur
                                    , (RENSATIX.Entites.Usager.Visibilite)visibilite, (RENSATIX.Entites.Usager.License)license, (RENSATIX.Entites.Usager.TypeEmploye)typeEmploye, ecartHeureDebutlundi, ecartHeureDebutVendredi, ecartHeureFinVendredi,
                                    null,
                                    Convert.ToBoolean(reader.GetInt16(36)));
                        // The additional fields come from the current reader row, so this call
                        // must stay before the loop's next `Read`.
                        if (usager != null)
                            RENSATIX.Entites.Usager.MapAdditionalFields(usager, reader);
                        lstUsager.Add(usager);
                    }
                    // The connection is closed and the parameters cleared before the list is
                    // returned inside the `using` block.
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();

                    return lstUsager;
                }
            }

            /// <summary>
            /// The narrowest of the full-object queries. It keeps only rows that are active, not
            /// templates, not teams, and have an id above 0, sorted by `NomUsager`.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetListeUsagersActifsSansEquipeEtModele()
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = connection.MySqlCommande;
                    // All four conditions must hold at once. For example, an active row with
                    // `EstEquipe` = 1 is excluded even if `Modele` is 0.
                    mySqlCommand.CommandText = "SELECT * FROM usager WHERE Modele = 0 AND Id > 0 AND Actif = 1 AND EstEquipe = 0 ORDER BY NomUsager";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader reader = mySqlCommand.ExecuteReader();
                    List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                    while (reader.Read())
                    {
                        // The mapping by position is the same as in the other `SELECT *` methods,
                        // so it depends on the same column order of `usager`.
                        int Id = reader.GetInt32(0);
                        string nom = reader.GetString(1);
                        int idTypeEmploye = reader.GetInt32(2);
                        string nomUser = reader.GetString(3);
                        string motDePasse = reader.GetString(4);
                        bool actif = Convert.ToBoolean(reader.GetInt16(5));
                        bool modele = Convert.ToBoolean(reader.GetInt16(6));
                        string noCourriel = reader.GetString(7);
                        double tauxCommission = reader.GetDouble(8);
                        int defaultMenu = reader.GetInt32(9);
                        string noVendeur = reader.GetString(10);
                        string courriel = reader.GetString(11);
                        string noCommission = reader.GetString(12);
                        bool membreEquipe = reader.GetBoolean(13);
                        int idGroupe = reader.GetInt32(14);
                        bool creerTacheAuto = reader.GetBoolean(15);
                        bool estEquipe = Convert.ToBoolean(reader.GetInt16(16));
                        bool usagerComptoir = Convert.ToBoolean(reader.GetInt16(17));
                        int idTerritoire = reader.GetInt32(18);
                        bool conversionAUtiliser = Convert.ToBoolean(reader.GetInt16(19));
                        string valeurconversion = reader.GetString(20);
                        int assistant = reader.GetInt32(21);
                        string genererCommissionSurPer = reader.GetString(22);
                        short joindreRapportCreationPrix = reader.GetInt16(23);
                        string courrielCc = reader.GetString(24);
                        string courrielSortant = reader.GetString(26);
                        short platforme = reader.GetInt16(27);
                        string noEnvoyeur = reader.GetString(28);
                        short visibilite = reader.GetInt16(29);
                        short license = reader.GetInt16(30);
                        short typeEmploye = reader.GetInt16(31);
                        // The same NULL handling applies as elsewhere: only ordinals 32 to 34 may
                        // be NULL.
                        TimeSpan? ecartHeureDebutlundi = reader.IsDBNull(32) ? (TimeSpan?)null : reader.GetTimeSpan(32);
                        TimeSpan? ecartHeureDebutVendredi = reader.IsDBNull(33) ? (TimeSpan?)null : reader.GetTimeSpan(33);
                        TimeSpan? ecartHeureFinVendredi = reader.IsDBNull(34) ? (TimeSpan?)null : reader.GetTimeSpan(34);
                        // The same positional constructor call is used, with unchecked enum casts
                        // and ordinal 36 read as the last flag.
                        RENSATIX.Entites.Usager usager = new RENSATIX.Entites.Usager(Id, nom, idTypeEmploye, nomUser, motDePasse, actif, modele, noCourriel, tauxCommission, (RENSATIX.Entites.Usager.DefaultMenu)defaultMenu,
                                    noVendeur, courriel, noCommission, membreEquipe, idGroupe, creerTacheAuto, estEquipe, usagerComptoir, idTerritoire,
                                    conversionAUtiliser, valeurconversion, assistant, genererCommissionSurPer, joindreRapportCreationPrix, courrielCc, courrielSortant, (RENSATIX.Entites.Usager.PlatformeCourriel)platforme, noEnvoyeur
                                    , (RENSATIX.Entites.Usager.Visibilite)visibilite, (RENSATIX.Entites.Usager.License)license, (RENSATIX.Entites.Usager.TypeEmploye)typeEmploye, ecartHeureDebutlundi, ecartHeureDebutVendredi, ecartHeureFinVendredi,
                                    null,
                                    Convert.ToBoolean(reader.GetInt16(36)));
                        // `MapAdditionalFields` reads from the row the reader is on now.
                        if (usager != null)
                            RENSATIX.Entites.Usager.MapAdditionalFields(usager, reader);
                        lstUsager.Add(usager);
                    }
                    // Closing and clearing happen only after every row has been read.
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();

                    return lstUsager;
                }
            }

            /// <summary>
            /// Returns active users whose seller number is set. The query does not filter on
            /// `Modele` or `Id`, and has no ORDER BY, so the list order is whatever the database
            /// returns.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetListeUsagersVendeur(string database = null, string address = null)
            {

                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommand = connection.MySqlCommande;
                    {
                        // `novendeur <> ''` excludes empty seller numbers. It also excludes NULL
                        // ones, because a comparison with NULL in SQL is not true.
                        mySqlCommand.CommandText = "SELECT * FROM usager WHERE novendeur <> '' and actif = 1;";
                        mySqlCommand.Connection.Open();
                        MySqlDataReader reader = mySqlCommand.ExecuteReader();
                        List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                        while (reader.Read())
                        {

                            // The positional reads are the same as in `GetListeUsagers`, with the
                            // same dependence on the `usager` column order.
                            int Id = reader.GetInt32(0);
                            string nom = reader.GetString(1);
                            int idTypeEmploye = reader.GetInt32(2);
                            string nomUser = reader.GetString(3);
                            string motDePasse = reader.GetString(4);
                            bool actif = Convert.ToBoolean(reader.GetInt16(5));
                            bool modele = Convert.ToBoolean(reader.GetInt16(6));
                            string noCourriel = reader.GetString(7);
                            double tauxCommission = reader.GetDouble(8);
                            int defaultMenu = reader.GetInt32(9);
                            string noVendeur = reader.GetString(10);
                            string courriel = reader.GetString(11);
                            string noCommission = reader.GetString(12);
                            bool membreEquipe = reader.GetBoolean(13);
                            int idGroupe = reader.GetInt32(14);
                            bool creerTacheAuto = reader.GetBoolean(15);
                            bool estEquipe = Convert.ToBoolean(reader.GetInt16(16));
                            bool usagerComptoir = Convert.ToBoolean(reader.GetInt16(17));
                            int idTerritoire = reader.GetInt32(18);
                            bool conversionAUtiliser = Convert.ToBoolean(reader.GetInt16(19));
                            string valeurconversion = reader.GetString(20);
                            int assistant = reader.GetInt32(21);
                            string genererCommissionSurPer = reader.GetString(22);
                            short joindreRapportCreationPrix = reader.GetInt16(23);
                            string courrielCc = reader.GetString(24);
                            string courrielSortant = reader.GetString(26);
                            short platforme = reader.GetInt16(27);
                            string noEnvoyeur = reader.GetString(28);
                            short visibilite = reader.GetInt16(29);
                            short license = reader.GetInt16(30);
                            short typeEmploye = reader.GetInt16(31);
                            // Only the three time-offset columns tolerate NULL. Each becomes a
                            // null `TimeSpan?`.
                            TimeSpan? ecartHeureDebutlundi = reader.IsDBNull(32) ? (TimeSpan?)null : reader.GetTimeSpan(32);
                            TimeSpan? ecartHeureDebutVendredi = reader.IsDBNull(33) ? (TimeSpan?)null : reader.GetTimeSpan(33);
                            TimeSpan? ecartHeureFinVendredi = reader.IsDBNull(34) ? (TimeSpan?)null : reader.GetTimeSpan(34);
                            // Here the null argument sits on the same line as the time offsets,
                            // but the argument order is identical to the other methods.
                            RENSATIX.Entites.Usager usager = new RENSATIX.Entites.Usager(Id, nom, idTypeEmploye, nomUser, motDePasse, actif, modele, noCourriel, tauxCommission, (RENSATIX.Entites.Usager.DefaultMenu)defaultMenu,
                                        noVendeur, courriel, noCommission, membreEquipe, idGroupe, creerTacheAuto, estEquipe, usagerComptoir, idTerritoire,
                                        conversionAUtiliser, valeurconversion, assistant, genererCommissionSurPer, joindreRapportCreationPrix, courrielCc, courrielSortant, (RENSATIX.Entites.Usager.PlatformeCourriel)platforme, noEnvoyeur
                                        , (RENSATIX.Entites.Usager.Visibilite)visibilite, (RENSATIX.Entites.Usager.License)license, (RENSATIX.Entites.Usager.TypeEmploye)typeEmploye, ecartHeureDebutlundi, ecartHeureDebutVendredi, ecartHeureFinVendredi, null,
                                        Convert.ToBoolean(reader.GetInt16(36)));
                            // The same reader row is passed on for the extra fields.
                            if (usager != null)
                                RENSATIX.Entites.Usager.MapAdditionalFields(usager, reader);
                            lstUsager.Add(usager);
                        }

                        // The connection is closed and the parameters cleared on the normal path,
                        // before the list is returned.
                        mySqlCommand.Connection.Close();
                        mySqlCommand.Parameters.Clear();

                        return lstUsager;
                    }
                }
            }

            /// <summary>
            /// Returns the users linked to one notification group through `usager_groupe`. It does
            /// not filter on `actif`, `modele` or `id`, and the result has no defined order.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetLstUsagerParGroupeNotif(RENSATIX.Entites.Notification.GroupNotification groupe, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommand = connection.MySqlCommande;
                    // The enum is converted to its integer value and bound as a 16-bit parameter.
                    // For example, a group whose underlying value is 5 is sent as 5. Binding the
                    // parameter instead of building the text keeps the value out of the SQL
                    // string.
                    mySqlCommand.Parameters.Add("@groupe", MySqlDbType.Int16).Value = (int)groupe;
                    // `u.*` returns only the `usager` columns in table order, so the same ordinals
                    // as in the `SELECT *` methods still apply. If a user is linked to the same
                    // group by several `usager_groupe` rows, that user appears once per row.
                    mySqlCommand.CommandText = "select u.* from usager_groupe as gr join usager as u on u.id = gr.idusager where gr.idgroupe = @groupe;";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader reader = mySqlCommand.ExecuteReader();
                    List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                    while (reader.Read())
                    {

                        // The column reads are the same as in `GetListeUsagers`, and they break in
                        // the same way if the table layout changes.
                        int Id = reader.GetInt32(0);
                        string nom = reader.GetString(1);
                        int idTypeEmploye = reader.GetInt32(2);
                        string nomUser = reader.GetString(3);
                        string motDePasse = reader.GetString(4);
                        bool actif = Convert.ToBoolean(reader.GetInt16(5));
                        bool modele = Convert.ToBoolean(reader.GetInt16(6));
                        string noCourriel = reader.GetString(7);
                        double tauxCommission = reader.GetDouble(8);
                        int defaultMenu = reader.GetInt32(9);
                        string noVendeur = reader.GetString(10);
                        string courriel = reader.GetString(11);
                        string noCommission = reader.GetString(12);
                        bool membreEquipe = reader.GetBoolean(13);
                        int idGroupe = reader.GetInt32(14);
                        bool creerTacheAuto = reader.GetBoolean(15);
                        bool estEquipe = Convert.ToBoolean(reader.GetInt16(16));
                        bool usagerComptoir = Convert.ToBoolean(reader.GetInt16(17));
                        int idTerritoire = reader.GetInt32(18);
                        bool conversionAUtiliser = Convert.ToBoolean(reader.GetInt16(19));
                        string valeurconversion = reader.GetString(20);
                        int assistant = reader.GetInt32(21);
                        string genererCommissionSurPer = reader.GetString(22);
                        short joindreRapportCreationPrix = reader.GetInt16(23);
                        string courrielCc = reader.GetString(24);
                        string courrielSortant = reader.GetString(26);
                        short platforme = reader.GetInt16(27);
                        string noEnvoyeur = reader.GetString(28);
                        short visibilite = reader.GetInt16(29);
                        short license = reader.GetInt16(30);
                        short typeEmploye = reader.GetInt16(31);
                        // NULL time offsets are the only NULLs handled. They become null
                        // `TimeSpan?` values.
                        TimeSpan? ecartHeureDebutlundi = reader.IsDBNull(32) ? (TimeSpan?)null : reader.GetTimeSpan(32);
                        TimeSpan? ecartHeureDebutVendredi = reader.IsDBNull(33) ? (TimeSpan?)null : reader.GetTimeSpan(33);
                        TimeSpan? ecartHeureFinVendredi = reader.IsDBNull(34) ? (TimeSpan?)null : reader.GetTimeSpan(34);
                        // Same positional constructor as elsewhere, with the null argument and
                        // ordinal 36 as the final flag.
                        RENSATIX.Entites.Usager usager = new RENSATIX.Entites.Usager(Id, nom, idTypeEmploye, nomUser, motDePasse, actif, modele, noCourriel, tauxCommission, (RENSATIX.Entites.Usager.DefaultMenu)defaultMenu,
                                        noVendeur, courriel, noCommission, membreEquipe, idGroupe, creerTacheAuto, estEquipe, usagerComptoir, idTerritoire,
                                        conversionAUtiliser, valeurconversion, assistant, genererCommissionSurPer, joindreRapportCreationPrix, courrielCc, courrielSortant, (RENSATIX.Entites.Usager.PlatformeCourriel)platforme, noEnvoyeur
                                        , (RENSATIX.Entites.Usager.Visibilite)visibilite, (RENSATIX.Entites.Usager.License)license, (RENSATIX.Entites.Usager.TypeEmploye)typeEmploye, ecartHeureDebutlundi, ecartHeureDebutVendredi, ecartHeureFinVendredi, null,
                                        Convert.ToBoolean(reader.GetInt16(36)));
                        // Extra fields are taken from the current row before the loop advances.
                        if (usager != null)
                            RENSATIX.Entites.Usager.MapAdditionalFields(usager, reader);
                        lstUsager.Add(usager);
                    }

                    // The clear removes the `@groupe` parameter added at the start, so the command
                    // is left with no parameters.
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();

                    return lstUsager;
                }
            }

            /// <summary>
            /// Pour cette usager retourne le % de la commission qui lui est associé
            /// </summary>
            /// <param name="idUsager"></param>
            public Double GetTauxParUsager(int idUsager)
            {
                // Reads a single value by id with a bound parameter and returns it as a double.
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = connection.MySqlCommande;
                    mySqlCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = idUsager;
                    mySqlCommand.CommandText = "select tauxcommission from usager where id = @id;";
                    mySqlCommand.Connection.Open();
                    // Only the first row is read. If the id matches nothing, `taux` stays 0, so an
                    // unknown user and a stored rate of 0 give the same result. For example, an id
                    // of 42 with no matching row returns 0.
                    MySqlDataReader reader = mySqlCommand.ExecuteReader();
                    double taux = 0;
                    if (reader.Read())
                    {
                        // A NULL `tauxcommission` for an existing user makes `GetDouble` throw,
                        // rather than returning 0.
                        taux = reader.GetDouble(0);
                    }

                    // The `@id` parameter is cleared after the connection closes, leaving the
                    // command with no parameters.
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                    return taux;
                }
            }
        }
    }
}
