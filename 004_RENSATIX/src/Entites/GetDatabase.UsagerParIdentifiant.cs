/*
 * Loads one user record from the MySQL usager table by salesperson number, by user name, by
 * e-mail, by e-mail limited to active non-team accounts, or by service-provider id. Each lookup
 * opens its own Connexion, binds one parameter on the command that Connexion exposes, runs a
 * SELECT *, and reads only the first row by column position into an Usager through its long
 * constructor. MapAdditionalFields then runs on that same reader row, after which the parameters
 * are cleared and the connection closed. All five methods share one column layout, so a change to
 * the usager table or to the constructor must be repeated in each, and every method returns null
 * when no row matches.
 */
using System;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// classe pour gérer la base de données de la table Usager
        /// </summary>
        public partial class Usager
        {

            /**
             * @brief   Récupérer le bon usager par numeroVendeur.
             *
             * @param   numeroVendeur   Le numero_vendeur.
             * @param   database        Le database.
             * @param   address         L'adresse.
             *
             * @returns L'usager.
             */

            public RENSATIX.Entites.Usager GetUsagerParNumeroVendeur(string numeroVendeur, string database = null, string address = null)
            {
                // The connection target is chosen by database and address. Both default to null,
                // and what null selects is left to Connexion.
                using (Connexion connexion = new Connexion(database, address))
                {
                    // The command is taken from the Connexion rather than created here, so it
                    // already carries its connection; that connection is opened explicitly below,
                    // once the parameter and SQL text are set.
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                    // Binding the number as a parameter keeps it out of the SQL text, so quotes or
                    // other characters in numeroVendeur are matched literally instead of changing
                    // the query.
                    cmd.Parameters.Add("@numero", MySqlConnector.MySqlDbType.String).Value = numeroVendeur;
                    // The value is compared as given, with no trimming or change of case. Any
                    // difference in spacing or case is left to the column's collation.
                    cmd.CommandText = "SELECT * FROM usager WHERE NoVendeur=@numero";
                    // If Open or any later call throws, the Close and Clear calls at the end are
                    // skipped, and only the disposal of connexion at the end of the using block
                    // still runs.
                    cmd.Connection.Open();
                    // Because the query is SELECT *, the reader returns columns in the table's own
                    // column order, and the numeric indexes below rely on that order.
                    MySqlConnector.MySqlDataReader dataReader = cmd.ExecuteReader();
                    // Stays null unless a row is found, and that null is what the caller receives.
                    RENSATIX.Entites.Usager usager = null;
                    // Only the first row is read. If several users share the same salesperson
                    // number, the others are ignored, and the result depends on the row order the
                    // server returns. With no match, null is returned.
                    if (dataReader.HasRows)
                    {
                        // HasRows only reports that rows exist and does not move the reader; this
                        // Read is what positions it on the first row so the Get calls below have
                        // data to read.
                        dataReader.Read();
                        // Every value is fetched by ordinal, not by name. Inserting a column in
                        // usager before position 36 shifts every later index: a new column at
                        // position 5, for example, would make GetInt16(5) read it instead of the
                        // titulaire flag, and the columns after it would be misread or throw.
                        int data_idusager = dataReader.GetInt32(0);
                        string data_nomusager = dataReader.GetString(1);
                        int data_niveau = dataReader.GetInt32(2);
                        string data_nom = dataReader.GetString(3);
                        string data_prenom = dataReader.GetString(4);
                        // Flags stored as small integers go through Convert.ToBoolean, so any
                        // non-zero value becomes true, for example 2 gives true and 0 gives false.
                        // Columns 13 and 15 are read with GetBoolean instead, so their stored type
                        // has to stay compatible with that call.
                        bool data_titulaire = System.Convert.ToBoolean(dataReader.GetInt16(5));
                        bool data_administrateur = System.Convert.ToBoolean(dataReader.GetInt16(6));
                        // The password column is read as a plain string and handed to the object
                        // unchanged; nothing here transforms or checks it.
                        string data_motpasse = dataReader.GetString(7);
                        // GetDouble needs a column type the reader can return as double; a type it
                        // cannot convert makes this line throw.
                        double data_commission = dataReader.GetDouble(8);
                        // Kept as an int here and cast to DefaultMenu in the constructor call. A
                        // cast from int to an enum does not check that the value is defined, so an
                        // unknown number such as 99 becomes an enum value with no name.
                        int data_menudefaut = dataReader.GetInt32(9);
                        string data_codeactivation = dataReader.GetString(10);
                        string data_codeactivationinformatiq = dataReader.GetString(11);
                        // The stored number is kept, and it can differ from numeroVendeur only in
                        // ways the column's collation treats as equal, such as letter case.
                        string data_noVendeur = dataReader.GetString(12);
                        bool data_actif = dataReader.GetBoolean(13);
                        int data_IdEquipe = dataReader.GetInt32(14);
                        bool data_AccessReportage = dataReader.GetBoolean(15);
                        bool data_estEquipe = System.Convert.ToBoolean(dataReader.GetInt16(16));
                        bool data_Bloquer = System.Convert.ToBoolean(dataReader.GetInt16(17));
                        int data_IdFournisseurService = dataReader.GetInt32(18);
                        bool data_MotDePasseObligatoire = System.Convert.ToBoolean(dataReader.GetInt16(19));
                        string data_Couleur = dataReader.GetString(20);
                        int data_maximumRabais = dataReader.GetInt32(21);
                        string data_courriel = dataReader.GetString(22);
                        // visionVente stays a raw Int16 and is passed on as such, unlike columns
                        // 5, 6, 16, 17 and 19, which are turned into bool.
                        Int16 data_visionVente = dataReader.GetInt16(23);
                        // After column 24 the index jumps to 26, so column 25 is never read here
                        // and no constructor argument comes from it.
                        string data_titreEmploye = dataReader.GetString(24);
                        // data_matriculeNIP
                        string data_actif_a_la_recherche = dataReader.GetString(26);
                        // Columns 27, 29, 30 and 31 are read as Int16 and cast to
                        // PlatformeCourriel, Visibilite, License and TypeEmploye in the
                        // constructor call, with the same lack of range checking as the menu
                        // value.
                        Int16 data_PlateformeCourriel = dataReader.GetInt16(27);
                        string data_SignatureCourriel = dataReader.GetString(28);
                        Int16 data_Visibilite = dataReader.GetInt16(29);
                        Int16 data_License = dataReader.GetInt16(30);
                        Int16 data_TypeEmploye = dataReader.GetInt16(31);
                        // Work start, work end and average appointment length are the only columns
                        // read with an IsDBNull check; they reach the constructor as null rather
                        // than throwing. Every other column is read without a check, so a NULL in
                        // any of them makes the Get call throw.
                        TimeSpan? data_HeureDebutTravail = dataReader.IsDBNull(32) ? default(TimeSpan?) : dataReader.GetTimeSpan(32);
                        TimeSpan? data_HeureFinTravail = dataReader.IsDBNull(33) ? default(TimeSpan?) : dataReader.GetTimeSpan(33);
                        // GetTimeSpan needs a time-compatible column. The three values are checked
                        // independently, so a start time can be present while the end time is
                        // null.
                        TimeSpan? data_DuréeMoyenneRDV = dataReader.IsDBNull(34) ? default(TimeSpan?) : dataReader.GetTimeSpan(34);

                        // Arguments are matched to the constructor by position only. Several
                        // neighbours share a type, for example data_nom and data_prenom, so
                        // swapping two of them still compiles but stores the values in the wrong
                        // properties. Column 35 is skipped, the argument before last is always
                        // null, and the last one is column 36 converted through GetInt16 with no
                        // IsDBNull check.
                        usager = new RENSATIX.Entites.Usager(data_idusager, data_nomusager, data_niveau, data_nom, data_prenom,
                                        data_titulaire, data_administrateur, data_motpasse, data_commission,
                                        (RENSATIX.Entites.Usager.DefaultMenu)data_menudefaut, data_codeactivation, data_codeactivationinformatiq,
                                        data_noVendeur, data_actif, data_IdEquipe, data_AccessReportage, data_estEquipe, data_Bloquer,
                                        data_IdFournisseurService, data_MotDePasseObligatoire, data_Couleur, data_maximumRabais,
                                        data_courriel, data_visionVente, data_titreEmploye, data_actif_a_la_recherche, (RENSATIX.Entites.Usager.PlatformeCourriel)data_PlateformeCourriel,
                                        data_SignatureCourriel, (RENSATIX.Entites.Usager.Visibilite)data_Visibilite, (RENSATIX.Entites.Usager.License)data_License,
                                        (RENSATIX.Entites.Usager.TypeEmploye)data_TypeEmploye, data_HeureDebutTravail, data_HeureFinTravail, data_DuréeMoyenneRDV,
                                        null, Convert.ToBoolean(dataReader.GetInt16(36)));

                        // MapAdditionalFields runs while the reader is still on the matched row,
                        // so it can read columns beyond those passed to the constructor. It has to
                        // run before the connection is closed.
                        if (usager != null)
                            RENSATIX.Entites.Usager.MapAdditionalFields(usager, dataReader);
                    }
                    // The connection is closed and the parameters are cleared before returning,
                    // because the command comes from the Connexion object and is not created here.
                    // Clearing stops "@numero" from being added twice if that command is used
                    // again.
                    cmd.Connection.Close();

                    // Here Close comes before Clear, while three of the other lookups clear first;
                    // neither step depends on the other.
                    cmd.Parameters.Clear();
                    // Returns after the connection is closed. Leaving the using block then
                    // disposes connexion, and that disposal happens on every path out of the
                    // block, including exceptions.
                    return usager;
                }

            }
            /// <summary>
            /// Get usager with nom usager
            /// </summary>
            /// <param name="nomUsager">nom usager</param>
            /// <returns></returns>
            public RENSATIX.Entites.Usager GetUsagerParNomUsager(string nomUsager, string database = null, string address = null)
            {
                // Only database and address are passed, so Connexion's third constructor parameter
                // keeps its default here.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                    // The name is trimmed and upper-cased, and the stored name is upper-cased in
                    // the query, so " jdupont " matches JDUPONT. A null nomUsager throws
                    // NullReferenceException before any connection is opened.
                    cmd.Parameters.Add("@nomUsager", MySqlConnector.MySqlDbType.String).Value = nomUsager.Trim().ToUpper();
                    // Applying UPPER to the column means the comparison ignores case whatever the
                    // column's collation is.
                    cmd.CommandText = "SELECT * FROM usager WHERE UPPER(NomUsager)=@nomUsager";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = cmd.ExecuteReader();
                    RENSATIX.Entites.Usager usager = null;
                    // Read() both checks for a row and moves onto it. If no row matches, it
                    // returns false and the method returns null.
                    if (dataReader.Read())
                    {
                        // Uses the same column-by-position mapping as GetUsagerParNumeroVendeur; a
                        // change to the column layout or to the constructor has to be made the
                        // same way in all five lookups.
                        int data_idusager = dataReader.GetInt32(0);
                        string data_nomusager = dataReader.GetString(1);
                        int data_niveau = dataReader.GetInt32(2);
                        string data_nom = dataReader.GetString(3);
                        string data_prenom = dataReader.GetString(4);
                        bool data_titulaire = System.Convert.ToBoolean(dataReader.GetInt16(5));
                        bool data_administrateur = System.Convert.ToBoolean(dataReader.GetInt16(6));
                        string data_motpasse = dataReader.GetString(7);
                        double data_commission = dataReader.GetDouble(8);
                        int data_menudefaut = dataReader.GetInt32(9);
                        string data_codeactivation = dataReader.GetString(10);
                        string data_codeactivationinformatiq = dataReader.GetString(11);
                        string data_noVendeur = dataReader.GetString(12);
                        bool data_actif = dataReader.GetBoolean(13);
                        int data_IdEquipe = dataReader.GetInt32(14);
                        bool data_AccessReportage = dataReader.GetBoolean(15);
                        bool data_estEquipe = System.Convert.ToBoolean(dataReader.GetInt16(16));
                        bool data_Bloquer = System.Convert.ToBoolean(dataReader.GetInt16(17));
                        int data_IdFournisseurService = dataReader.GetInt32(18);
                        bool data_MotDePasseObligatoire = System.Convert.ToBoolean(dataReader.GetInt16(19));
                        string data_Couleur = dataReader.GetString(20);
                        int data_maximumRabais = dataReader.GetInt32(21);
                        string data_courriel = dataReader.GetString(22);
                        Int16 data_visionVente = dataReader.GetInt16(23);
                        string data_titreEmploye = dataReader.GetString(24);
                        // data_matriculeNIP
                        string data_actif_a_la_recherche = dataReader.GetString(26);
                        Int16 data_PlateformeCourriel = dataReader.GetInt16(27);
                        string data_SignatureCourriel = dataReader.GetString(28);
                        Int16 data_Visibilite = dataReader.GetInt16(29);
                        Int16 data_License = dataReader.GetInt16(30);
                        Int16 data_TypeEmploye = dataReader.GetInt16(31);
                        TimeSpan? data_HeureDebutTravail = dataReader.IsDBNull(32) ? default(TimeSpan?) : dataReader.GetTimeSpan(32);
                        TimeSpan? data_HeureFinTravail = dataReader.IsDBNull(33) ? default(TimeSpan?) : dataReader.GetTimeSpan(33);
                        TimeSpan? data_DuréeMoyenneRDV = dataReader.IsDBNull(34) ? default(TimeSpan?) : dataReader.GetTimeSpan(34);

                        // If several rows share the same upper-cased name, for example jdupont and
                        // JDupont, only the first one the server returns is built here.
                        usager = new RENSATIX.Entites.Usager(data_idusager, data_nomusager, data_niveau, data_nom, data_prenom,
                                        data_titulaire, data_administrateur, data_motpasse, data_commission,
                                        (RENSATIX.Entites.Usager.DefaultMenu)data_menudefaut, data_codeactivation, data_codeactivationinformatiq,
                                        data_noVendeur, data_actif, data_IdEquipe, data_AccessReportage, data_estEquipe, data_Bloquer,
                                        data_IdFournisseurService, data_MotDePasseObligatoire, data_Couleur, data_maximumRabais,
                                        data_courriel, data_visionVente, data_titreEmploye, data_actif_a_la_recherche, (RENSATIX.Entites.Usager.PlatformeCourriel)data_PlateformeCourriel,
                                        data_SignatureCourriel, (RENSATIX.Entites.Usager.Visibilite)data_Visibilite, (RENSATIX.Entites.Usager.License)data_License,
                                        (RENSATIX.Entites.Usager.TypeEmploye)data_TypeEmploye, data_HeureDebutTravail, data_HeureFinTravail, data_DuréeMoyenneRDV,
                                        null, Convert.ToBoolean(dataReader.GetInt16(36)));
                    }

                    // This call sits after the if block, but it only runs when a row was read, so
                    // the reader is still positioned on that row.
                    if(usager != null)
                        RENSATIX.Entites.Usager.MapAdditionalFields(usager, dataReader);

                    // Clearing does not depend on whether a user was found, so @nomUsager is
                    // removed on both the null path and the found path.
                    cmd.Parameters.Clear();
                    cmd.Connection.Close();

                    // Null means no user name matched after trimming and upper-casing. An empty or
                    // all-space nomUsager becomes an empty string and returns null unless a row
                    // has an empty NomUsager.
                    return usager;
                }

            }
            /// <summary>
            /// Get usager with courriel
            /// </summary>
            /// <param name="courriel">courriel</param>
            /// <returns></returns>
            public RENSATIX.Entites.Usager GetUsagerParCourriel(string courriel, string database = null, string address = null)
            {
                // Uses Connexion's default for the third parameter, like the name and number
                // lookups.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                    // The e-mail is bound unchanged, with none of the Trim or ToUpper used in
                    // GetUsagerParNomUsager, so surrounding spaces become part of the compared
                    // value and case handling is left to the column's collation.
                    cmd.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = courriel;
                    // Only the first user with this e-mail is returned. Team accounts and inactive
                    // accounts can also match here, unlike in
                    // GetUsagerParCourrielPourAuthentification.
                    cmd.CommandText = "SELECT * FROM usager where courriel = @courriel;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = cmd.ExecuteReader();
                    RENSATIX.Entites.Usager usager = null;
                    // Read returns false when nothing matches, which leaves usager null.
                    if (dataReader.Read())
                    {
                        // Column 22 below is the e-mail as stored, which can differ from the
                        // courriel argument only in ways the collation treats as equal, such as
                        // letter case.
                        int data_idusager = dataReader.GetInt32(0);
                        string data_nomusager = dataReader.GetString(1);
                        int data_niveau = dataReader.GetInt32(2);
                        string data_nom = dataReader.GetString(3);
                        string data_prenom = dataReader.GetString(4);
                        bool data_titulaire = System.Convert.ToBoolean(dataReader.GetInt16(5));
                        bool data_administrateur = System.Convert.ToBoolean(dataReader.GetInt16(6));
                        string data_motpasse = dataReader.GetString(7);
                        double data_commission = dataReader.GetDouble(8);
                        int data_menudefaut = dataReader.GetInt32(9);
                        string data_codeactivation = dataReader.GetString(10);
                        string data_codeactivationinformatiq = dataReader.GetString(11);
                        string data_noVendeur = dataReader.GetString(12);
                        bool data_actif = dataReader.GetBoolean(13);
                        int data_IdEquipe = dataReader.GetInt32(14);
                        bool data_AccessReportage = dataReader.GetBoolean(15);
                        bool data_estEquipe = System.Convert.ToBoolean(dataReader.GetInt16(16));
                        bool data_Bloquer = System.Convert.ToBoolean(dataReader.GetInt16(17));
                        int data_IdFournisseurService = dataReader.GetInt32(18);
                        bool data_MotDePasseObligatoire = System.Convert.ToBoolean(dataReader.GetInt16(19));
                        string data_Couleur = dataReader.GetString(20);
                        int data_maximumRabais = dataReader.GetInt32(21);
                        string data_courriel = dataReader.GetString(22);
                        Int16 data_visionVente = dataReader.GetInt16(23);
                        string data_titreEmploye = dataReader.GetString(24);
                        // data_matriculeNIP
                        string data_actif_a_la_recherche = dataReader.GetString(26);
                        Int16 data_PlateformeCourriel = dataReader.GetInt16(27);
                        string data_SignatureCourriel = dataReader.GetString(28);
                        Int16 data_Visibilite = dataReader.GetInt16(29);
                        Int16 data_License = dataReader.GetInt16(30);
                        Int16 data_TypeEmploye = dataReader.GetInt16(31);
                        TimeSpan? data_HeureDebutTravail = dataReader.IsDBNull(32) ? default(TimeSpan?) : dataReader.GetTimeSpan(32);
                        TimeSpan? data_HeureFinTravail = dataReader.IsDBNull(33) ? default(TimeSpan?) : dataReader.GetTimeSpan(33);
                        TimeSpan? data_DuréeMoyenneRDV = dataReader.IsDBNull(34) ? default(TimeSpan?) : dataReader.GetTimeSpan(34);

                        // The constructor receives the same arguments, in the same order, as in
                        // the other lookups.
                        usager = new RENSATIX.Entites.Usager(data_idusager, data_nomusager, data_niveau, data_nom, data_prenom,
                                        data_titulaire, data_administrateur, data_motpasse, data_commission,
                                        (RENSATIX.Entites.Usager.DefaultMenu)data_menudefaut, data_codeactivation, data_codeactivationinformatiq,
                                        data_noVendeur, data_actif, data_IdEquipe, data_AccessReportage, data_estEquipe, data_Bloquer,
                                        data_IdFournisseurService, data_MotDePasseObligatoire, data_Couleur, data_maximumRabais,
                                        data_courriel, data_visionVente, data_titreEmploye, data_actif_a_la_recherche, (RENSATIX.Entites.Usager.PlatformeCourriel)data_PlateformeCourriel,
                                        data_SignatureCourriel, (RENSATIX.Entites.Usager.Visibilite)data_Visibilite, (RENSATIX.Entites.Usager.License)data_License,
                                        (RENSATIX.Entites.Usager.TypeEmploye)data_TypeEmploye, data_HeureDebutTravail, data_HeureFinTravail, data_DuréeMoyenneRDV,
                                        null, Convert.ToBoolean(dataReader.GetInt16(36)));
                    }

                    // When nothing matched, the reader has no current row, and this null check
                    // keeps MapAdditionalFields from being called on it.
                    if (usager != null)
                        RENSATIX.Entites.Usager.MapAdditionalFields(usager, dataReader);
                    cmd.Parameters.Clear();
                    cmd.Connection.Close();

                    // Callers receive the estEquipe and actif values as stored and have to test
                    // them themselves if those accounts must be excluded.
                    return usager;
                }

            }


            /// <summary>
            /// No password comparison happens here: the user comes back with data_motpasse as read,
            /// and anything done with it is up to the caller.
            /// </summary>
            public RENSATIX.Entites.Usager GetUsagerParCourrielPourAuthentification(string courriel, string database = null, string address = null)
            {
                // The third argument is passed as false, which GetUsagerParIdFournisseur calls its
                // pooling argument, while the other lookups use the constructor's default.
                using (Connexion connexion = new Connexion(database, address, false))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                    // Bound unchanged, as in GetUsagerParCourriel, so both e-mail lookups compare
                    // the same value and differ only in the extra conditions of the query.
                    cmd.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = courriel;
                    // For sign-in, only active users who are not teams can match, so a team or
                    // inactive account with the same e-mail returns null.
                    cmd.CommandText = "SELECT * FROM usager where courriel = @courriel and EstEquipe = 0 and Actif = 1;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = cmd.ExecuteReader();
                    RENSATIX.Entites.Usager usager = null;
                    // When several active non-team users share one e-mail, only the first row is
                    // used, so which account is returned for sign-in depends on the server's row
                    // order.
                    if (dataReader.Read())
                    {
                        // Columns 13 and 16 are read back even though the query fixed them: Actif
                        // = 1 gives GetBoolean true, and EstEquipe = 0 gives Convert.ToBoolean(0)
                        // false, so every returned user has actif true and estEquipe false.
                        int data_idusager = dataReader.GetInt32(0);
                        string data_nomusager = dataReader.GetString(1);
                        int data_niveau = dataReader.GetInt32(2);
                        string data_nom = dataReader.GetString(3);
                        string data_prenom = dataReader.GetString(4);
                        bool data_titulaire = System.Convert.ToBoolean(dataReader.GetInt16(5));
                        bool data_administrateur = System.Convert.ToBoolean(dataReader.GetInt16(6));
                        string data_motpasse = dataReader.GetString(7);
                        double data_commission = dataReader.GetDouble(8);
                        int data_menudefaut = dataReader.GetInt32(9);
                        string data_codeactivation = dataReader.GetString(10);
                        string data_codeactivationinformatiq = dataReader.GetString(11);
                        string data_noVendeur = dataReader.GetString(12);
                        bool data_actif = dataReader.GetBoolean(13);
                        int data_IdEquipe = dataReader.GetInt32(14);
                        bool data_AccessReportage = dataReader.GetBoolean(15);
                        bool data_estEquipe = System.Convert.ToBoolean(dataReader.GetInt16(16));
                        bool data_Bloquer = System.Convert.ToBoolean(dataReader.GetInt16(17));
                        int data_IdFournisseurService = dataReader.GetInt32(18);
                        bool data_MotDePasseObligatoire = System.Convert.ToBoolean(dataReader.GetInt16(19));
                        string data_Couleur = dataReader.GetString(20);
                        int data_maximumRabais = dataReader.GetInt32(21);
                        string data_courriel = dataReader.GetString(22);
                        Int16 data_visionVente = dataReader.GetInt16(23);
                        string data_titreEmploye = dataReader.GetString(24);
                        // data_matriculeNIP
                        string data_actif_a_la_recherche = dataReader.GetString(26);
                        Int16 data_PlateformeCourriel = dataReader.GetInt16(27);
                        string data_SignatureCourriel = dataReader.GetString(28);
                        Int16 data_Visibilite = dataReader.GetInt16(29);
                        Int16 data_License = dataReader.GetInt16(30);
                        Int16 data_TypeEmploye = dataReader.GetInt16(31);
                        TimeSpan? data_HeureDebutTravail = dataReader.IsDBNull(32) ? default(TimeSpan?) : dataReader.GetTimeSpan(32);
                        TimeSpan? data_HeureFinTravail = dataReader.IsDBNull(33) ? default(TimeSpan?) : dataReader.GetTimeSpan(33);
                        TimeSpan? data_DuréeMoyenneRDV = dataReader.IsDBNull(34) ? default(TimeSpan?) : dataReader.GetTimeSpan(34);

                        usager = new RENSATIX.Entites.Usager(data_idusager, data_nomusager, data_niveau, data_nom, data_prenom,
                                        data_titulaire, data_administrateur, data_motpasse, data_commission,
                                        (RENSATIX.Entites.Usager.DefaultMenu)data_menudefaut, data_codeactivation, data_codeactivationinformatiq,
                                        data_noVendeur, data_actif, data_IdEquipe, data_AccessReportage, data_estEquipe, data_Bloquer,
                                        data_IdFournisseurService, data_MotDePasseObligatoire, data_Couleur, data_maximumRabais,
                                        data_courriel, data_visionVente, data_titreEmploye, data_actif_a_la_recherche, (RENSATIX.Entites.Usager.PlatformeCourriel)data_PlateformeCourriel,
                                        data_SignatureCourriel, (RENSATIX.Entites.Usager.Visibilite)data_Visibilite, (RENSATIX.Entites.Usager.License)data_License,
                                        (RENSATIX.Entites.Usager.TypeEmploye)data_TypeEmploye, data_HeureDebutTravail, data_HeureFinTravail, data_DuréeMoyenneRDV,
                                        null, Convert.ToBoolean(dataReader.GetInt16(36)));
                    }

                    if (usager != null)
                        RENSATIX.Entites.Usager.MapAdditionalFields(usager, dataReader);
                    // Clear and Close run in the same order as in the other e-mail lookup, only
                    // when no exception was thrown above.
                    cmd.Parameters.Clear();
                    cmd.Connection.Close();

                    return usager;
                }
            }

            /// <summary>
            /// pooling is passed on to Connexion unchanged, so a caller can turn it off for this
            /// single lookup.
            /// </summary>
            public RENSATIX.Entites.Usager GetUsagerParIdFournisseur(int idfournisseur, string database = null, string address = null, bool pooling = true)
            {
                // pooling defaults to true unless the caller passes false, while
                // GetUsagerParCourrielPourAuthentification always passes false to Connexion.
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                    // The id is bound as Int32, so the comparison is numeric. A zero or negative
                    // id is sent as is and returns null unless a row holds that value.
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idfournisseur;
                    // Only the first user linked to this service-provider id is returned. Other
                    // users with the same id are ignored.
                    cmd.CommandText = "SELECT * FROM usager WHERE idfournisseurservice=@id";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = cmd.ExecuteReader();
                    RENSATIX.Entites.Usager usager = null;
                    // Read positions the reader on the first matching row; any later matches stay
                    // unread.
                    if (dataReader.Read())
                    {
                        // Column 18 below is the idfournisseurservice value the query filtered on,
                        // so data_IdFournisseurService always equals idfournisseur whenever a user
                        // is returned.
                        int data_idusager = dataReader.GetInt32(0);
                        string data_nomusager = dataReader.GetString(1);
                        int data_niveau = dataReader.GetInt32(2);
                        string data_nom = dataReader.GetString(3);
                        string data_prenom = dataReader.GetString(4);
                        bool data_titulaire = System.Convert.ToBoolean(dataReader.GetInt16(5));
                        bool data_administrateur = System.Convert.ToBoolean(dataReader.GetInt16(6));
                        string data_motpasse = dataReader.GetString(7);
                        double data_commission = dataReader.GetDouble(8);
                        int data_menudefaut = dataReader.GetInt32(9);
                        string data_codeactivation = dataReader.GetString(10);
                        string data_codeactivationinformatiq = dataReader.GetString(11);
                        string data_noVendeur = dataReader.GetString(12);
                        bool data_actif = dataReader.GetBoolean(13);
                        int data_IdEquipe = dataReader.GetInt32(14);
                        bool data_AccessReportage = dataReader.GetBoolean(15);
                        bool data_estEquipe = System.Convert.ToBoolean(dataReader.GetInt16(16));
                        bool data_Bloquer = System.Convert.ToBoolean(dataReader.GetInt16(17));
                        int data_IdFournisseurService = dataReader.GetInt32(18);
                        bool data_MotDePasseObligatoire = System.Convert.ToBoolean(dataReader.GetInt16(19));
                        string data_Couleur = dataReader.GetString(20);
                        int data_maximumRabais = dataReader.GetInt32(21);
                        string data_courriel = dataReader.GetString(22);
                        Int16 data_visionVente = dataReader.GetInt16(23);
                        string data_titreEmploye = dataReader.GetString(24);
                        // data_matriculeNIP
                        string data_actif_a_la_recherche = dataReader.GetString(26);
                        Int16 data_PlateformeCourriel = dataReader.GetInt16(27);
                        string data_SignatureCourriel = dataReader.GetString(28);
                        Int16 data_Visibilite = dataReader.GetInt16(29);
                        Int16 data_License = dataReader.GetInt16(30);
                        Int16 data_TypeEmploye = dataReader.GetInt16(31);
                        TimeSpan? data_HeureDebutTravail = dataReader.IsDBNull(32) ? default(TimeSpan?) : dataReader.GetTimeSpan(32);
                        TimeSpan? data_HeureFinTravail = dataReader.IsDBNull(33) ? default(TimeSpan?) : dataReader.GetTimeSpan(33);
                        TimeSpan? data_DuréeMoyenneRDV = dataReader.IsDBNull(34) ? default(TimeSpan?) : dataReader.GetTimeSpan(34);

                        usager = new RENSATIX.Entites.Usager(data_idusager, data_nomusager, data_niveau, data_nom, data_prenom,
                                        data_titulaire, data_administrateur, data_motpasse, data_commission,
                                        (RENSATIX.Entites.Usager.DefaultMenu)data_menudefaut, data_codeactivation, data_codeactivationinformatiq,
                                        data_noVendeur, data_actif, data_IdEquipe, data_AccessReportage, data_estEquipe, data_Bloquer,
                                        data_IdFournisseurService, data_MotDePasseObligatoire, data_Couleur, data_maximumRabais,
                                        data_courriel, data_visionVente, data_titreEmploye, data_actif_a_la_recherche, (RENSATIX.Entites.Usager.PlatformeCourriel)data_PlateformeCourriel,
                                        data_SignatureCourriel, (RENSATIX.Entites.Usager.Visibilite)data_Visibilite, (RENSATIX.Entites.Usager.License)data_License,
                                        (RENSATIX.Entites.Usager.TypeEmploye)data_TypeEmploye, data_HeureDebutTravail, data_HeureFinTravail, data_DuréeMoyenneRDV,
                                        null, Convert.ToBoolean(dataReader.GetInt16(36)));
                    }
                    
                    if (usager != null)
                        RENSATIX.Entites.Usager.MapAdditionalFields(usager, dataReader);

                    // Closes before clearing, like GetUsagerParNumeroVendeur, the only other
                    // lookup that uses this order.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // Null here means no user is linked to idfournisseur.
                    return usager;
                }

            }
        }
    }
}
