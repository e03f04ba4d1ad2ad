/*
 * Loads active users from the MySQL usager table and turns each row into a
 * RENSATIX.Entites.Usager. The rows are chosen either by a permission column in the permission or
 * permission_comptabilite tables, or by the Actif, EstEquipe and Modele flags. Each method opens a
 * Connexion in a using block, sets SQL text on its MySqlCommand, opens the connection and walks
 * the reader row by row. Each row is read by column ordinal into locals and passed to the long
 * Usager constructor. The new object then goes with the reader, still on the same row, to
 * Usager.MapAdditionalFields before it is added to the list. Because fields are read by position
 * from u.* or *, every method depends on the usager table keeping the same column order.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Usager
        {
            /// <summary>
            /// Returns users with u.actif = 1, Modele 0 and Id above 0 whose permission row has the
            /// column named by colPermission set to the required value. database, address and
            /// pooling go straight to the Connexion constructor. A null colPermission throws
            /// NullReferenceException at the Equals call before any SQL is built. The query is a
            /// JOIN, so a user with several matching permission rows appears once per row, each as
            /// a separate Usager.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetLstUsagerParPermission(string colPermission, string? database = null, string? address = null, bool pooling = true)
            {
                // The using block disposes the Connexion when the method returns, including when a
                // read inside the loop throws.
                using (Connexion monDbContext = new Connexion(database, address, pooling))
                {
                    // The command comes from the context, so its Connection is the one opened
                    // before the read and closed after the loop.
                    MySqlCommand cmd = monDbContext.MySqlCommande;
                    //Construis le texte sql en fonction de la colonne de permission
                    if (colPermission.Equals("VendreProduitSousMarge"))
                    {
                        // The Equals comparison is ordinal and case-sensitive, so only the exact
                        // text VendreProduitSousMarge selects this branch, which matches the value
                        // 2. Any other spelling, such as vendreproduitsousmarge, falls to the else
                        // branch and matches 1. The column name sits between backticks with each
                        // inner backtick doubled, so a`b becomes `a``b` and stays one identifier.
                        cmd.CommandText = "SELECT u.* FROM usager as u JOIN permission AS p ON p.IdUsager = u.Id WHERE u.Modele=0 AND u.Id > 0 AND p.`" + colPermission?.Replace("`", "``") + "`=2 and u.actif = 1;";
                    }
                    else
                    {
                        // Same SQL as the branch above except that the permission column must
                        // equal 1.
                        cmd.CommandText = "SELECT u.* FROM usager as u JOIN permission AS p ON p.IdUsager = u.Id WHERE u.Modele=0 AND u.Id > 0 AND p.`" + colPermission?.Replace("`", "``") + "`=1 and u.actif = 1;";
                    }

                    // The connection must be open before ExecuteReader, which throws
                    // InvalidOperationException on a closed connection.
                    cmd.Connection.Open();
                    // The reader is forward-only and holds the connection until the loop has
                    // consumed every row.
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    // Starts empty, so a query that matches nothing returns an empty list, never
                    // null.
                    List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                    // Read moves to the next row and returns false after the last one, which ends
                    // the loop.
                    while (rdr.Read())
                    {
                        // Ordinals follow the column order of usager as returned by u.*; selecting
                        // only u.* keeps the permission columns out, so positions match a plain
                        // SELECT * on usager. None of the string or numeric getters before ordinal
                        // 32 check for NULL, so a NULL in any of them makes the read throw and no
                        // list is returned.
                        int id = rdr.GetInt32(0);
                        string noUsager = rdr.GetString(1);
                        int employe = rdr.GetInt32(2);
                        string nom = rdr.GetString(3);
                        string prenom = rdr.GetString(4);
                        // Stored as a small integer and turned into bool by Convert.ToBoolean,
                        // which gives true for any nonzero value: 1 or 2 give true, 0 gives false.
                        bool changerMotPasseAuProchainEssai = Convert.ToBoolean(rdr.GetInt16(5));
                        bool permettreMotPasseIllimite = Convert.ToBoolean(rdr.GetInt16(6));
                        string commentaire = rdr.GetString(7);
                        double image = rdr.GetDouble(8);
                        // Casting an int to an enum does not validate it, so a stored number with
                        // no matching DefaultMenu member is kept as that number.
                        var defaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)rdr.GetInt32(9);
                        string courriel = rdr.GetString(10);
                        string telephoneBureau = rdr.GetString(11);
                        string telephoneCellulaire = rdr.GetString(12);
                        // Read with GetBoolean directly, unlike the neighbouring flags that go
                        // through GetInt16 and Convert.ToBoolean.
                        var estUnRepresentant = rdr.GetBoolean(13);
                        var concepteurEtiquetteGraphique = rdr.GetInt32(14);
                        var estNouveau = rdr.GetBoolean(15);
                        var estCommunicationAuto = Convert.ToBoolean(rdr.GetInt16(16));
                        var permettreTelechargePackingAuto = Convert.ToBoolean(rdr.GetInt16(17));
                        int idIPImprimanteColis = rdr.GetInt32(18);
                        var ipIsStaticImprimanteColis = Convert.ToBoolean(rdr.GetInt16(19));
                        string portTCPImprimanteColis = rdr.GetString(20);

                        // Ordinal 25 is not read into a local; the next read, urlMiniSite, uses
                        // ordinal 26.
                        int modele = rdr.GetInt32(21);
                        string ipImprimanteFacture = rdr.GetString(22);
                        short modeleImprimanteFacture = rdr.GetInt16(23);
                        string portTCPImprimanteClient = rdr.GetString(24);
                        string urlMiniSite = rdr.GetString(26);
                        // platform, visibilityPlatform, licensePlateform and typeEmploye are read
                        // as short and only cast to their enums inside the constructor call, again
                        // without range checks.
                        short platform = rdr.GetInt16(27);
                        string appToken = rdr.GetString(28);
                        short visibilityPlatform = rdr.GetInt16(29);
                        short licensePlateform = rdr.GetInt16(30);
                        short typeEmploye = rdr.GetInt16(31);
                        // These three time columns may hold NULL. IsDBNull is checked first, so
                        // NULL becomes a null TimeSpan instead of an exception, and a stored
                        // 08:30:00 becomes a TimeSpan of 8 hours 30 minutes.
                        TimeSpan? validityStart = rdr.IsDBNull(32) ? (TimeSpan?)null : rdr.GetTimeSpan(32);
                        TimeSpan? validityStop = rdr.IsDBNull(33) ? (TimeSpan?)null : rdr.GetTimeSpan(33);
                        TimeSpan? validityResetValue = rdr.IsDBNull(34) ? (TimeSpan?)null : rdr.GetTimeSpan(34);
						// Arguments are positional and follow the constructor's parameter order,
						// so adding or moving a column means editing this list in step. After
						// validityResetValue come a null, a bool from ordinal 36 where any nonzero
						// value gives true, and two more nulls. Ordinal 35 is not read here.
						RENSATIX.Entites.Usager? usager = new(id,
                                                              noUsager,
                                                              employe,
                                                              nom,
                                                              prenom,
                                                              changerMotPasseAuProchainEssai,
                                                              permettreMotPasseIllimite,
                                                              commentaire,
                                                              image,
                                                              defaultMenu,
                                                              courriel,
                                                              telephoneBureau,
                                                              telephoneCellulaire,
                                                              estUnRepresentant,
                                                              concepteurEtiquetteGraphique,
                                                              estNouveau,
                                                              estCommunicationAuto,
                                                              permettreTelechargePackingAuto,
                                                              idIPImprimanteColis,
                                                              ipIsStaticImprimanteColis,
                                                              portTCPImprimanteColis,
                                                              modele,
                                                              ipImprimanteFacture,
                                                              modeleImprimanteFacture,
                                                              portTCPImprimanteClient,
                                                              urlMiniSite,
                                                              (RENSATIX.Entites.Usager.PlatformeCourriel)platform,
                                                              appToken,
                                                              (RENSATIX.Entites.Usager.Visibilite)visibilityPlatform,
                                                              (RENSATIX.Entites.Usager.License)licensePlateform,
                                                              (RENSATIX.Entites.Usager.TypeEmploye)typeEmploye,
                                                              validityStart,
                                                              validityStop,
                                                              validityResetValue,
                                                              null,
                                                              Convert.ToBoolean(rdr.GetInt16(36)),
                                                              null,
                                                              null);
                        // MapAdditionalFields gets the reader while it still sits on this row, so
                        // it sees the same record the constructor was built from; moving this call
                        // after the next Read would mix two rows.
                        if (usager != null)
                            RENSATIX.Entites.Usager.MapAdditionalFields(usager, rdr);
                        // Rows are added in reader order, and this query has no ORDER BY, so the
                        // list order is whatever MySQL returns.
                        lstUsager.Add(usager);
                    }
                    // Reached only when the loop ends normally; if a read throws, this Close is
                    // skipped and only the using block's disposal runs.
                    cmd.Connection.Close();
                    // The list holds one Usager per returned row, duplicates from the join
                    // included.
                    return lstUsager;
                }
            }

            /// <summary>
            /// Works like GetLstUsagerParPermission but joins permission_comptabilite and tests the
            /// column for 1, with no column that uses a different value. It takes no database or
            /// address and builds its Connexion from the single argument true. With no Equals
            /// check, a null colPermission does not throw in C# before the query runs.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetLstUsagerParPermissionComptable(string colPermission)
            {


                // The Connexion is built from the single argument true, the same call
                // GetListeUsagersActifsSansEquipeAvecModele uses, while GetLstUsagerParPermission
                // passes database, address and pooling.
                using (Connexion monDbContext = new Connexion(true))
                {
                    MySqlCommand cmd = monDbContext.MySqlCommande;
                    // The permission column is quoted with doubled backticks exactly as in the
                    // non-accounting method, and the same actif, Modele and Id conditions apply to
                    // u.
                    cmd.CommandText = "SELECT u.* FROM usager as u JOIN permission_comptabilite AS p ON p.IdUsager = u.Id WHERE u.Modele=0 AND u.Id > 0 AND p.`" + colPermission?.Replace("`", "``") + "`=1 and u.actif = 1;";
                    // Opening must precede ExecuteReader on the next line.
                    cmd.Connection.Open();
                    // The reader stays open on this connection until Close below.
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    // An empty list is returned when no accounting permission row matches.
                    List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                    // One iteration per joined row, so a user with two matching
                    // permission_comptabilite rows is built twice.
                    while (rdr.Read())
                    {
                        // Same ordinals as the other methods: u.* keeps the
                        // permission_comptabilite columns out of the row, so positions line up
                        // with the usager table alone.
                        int id = rdr.GetInt32(0);
                        string noUsager = rdr.GetString(1);
                        int employe = rdr.GetInt32(2);
                        string nom = rdr.GetString(3);
                        string prenom = rdr.GetString(4);
                        // Convert.ToBoolean maps 0 to false and any other short to true.
                        bool changerMotPasseAuProchainEssai = Convert.ToBoolean(rdr.GetInt16(5));
                        bool permettreMotPasseIllimite = Convert.ToBoolean(rdr.GetInt16(6));
                        string commentaire = rdr.GetString(7);
                        double image = rdr.GetDouble(8);
                        var defaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)rdr.GetInt32(9);
                        // GetString throws if the column is NULL, so these text columns must hold
                        // a value, possibly empty, for the row to load.
                        string courriel = rdr.GetString(10);
                        string telephoneBureau = rdr.GetString(11);
                        string telephoneCellulaire = rdr.GetString(12);
                        var estUnRepresentant = rdr.GetBoolean(13);
                        var concepteurEtiquetteGraphique = rdr.GetInt32(14);
                        var estNouveau = rdr.GetBoolean(15);
                        var estCommunicationAuto = Convert.ToBoolean(rdr.GetInt16(16));
                        var permettreTelechargePackingAuto = Convert.ToBoolean(rdr.GetInt16(17));
                        int idIPImprimanteColis = rdr.GetInt32(18);
                        var ipIsStaticImprimanteColis = Convert.ToBoolean(rdr.GetInt16(19));
                        string portTCPImprimanteColis = rdr.GetString(20);

                        // Read without a NULL check; with Modele = 0 in the WHERE clause, every
                        // returned row has 0 here.
                        int modele = rdr.GetInt32(21);
                        string ipImprimanteFacture = rdr.GetString(22);
                        short modeleImprimanteFacture = rdr.GetInt16(23);
                        string portTCPImprimanteClient = rdr.GetString(24);
                        // Ordinal 26 for urlMiniSite; 25 is not read, as in the other methods.
                        string urlMiniSite = rdr.GetString(26);
                        short platform = rdr.GetInt16(27);
                        string appToken = rdr.GetString(28);
                        short visibilityPlatform = rdr.GetInt16(29);
                        short licensePlateform = rdr.GetInt16(30);
                        short typeEmploye = rdr.GetInt16(31);
                        // NULL stays null for these TimeSpan values instead of throwing.
                        TimeSpan? validityStart = rdr.IsDBNull(32) ? (TimeSpan?)null : rdr.GetTimeSpan(32);
                        TimeSpan? validityStop = rdr.IsDBNull(33) ? (TimeSpan?)null : rdr.GetTimeSpan(33);
                        TimeSpan? validityResetValue = rdr.IsDBNull(34) ? (TimeSpan?)null : rdr.GetTimeSpan(34);
						// Same argument list as the other three methods; when the Usager
						// constructor changes, all four calls must change together.
						RENSATIX.Entites.Usager? usager = new(id,
                                                              noUsager,
                                                              employe,
                                                              nom,
                                                              prenom,
                                                              changerMotPasseAuProchainEssai,
                                                              permettreMotPasseIllimite,
                                                              commentaire,
                                                              image,
                                                              defaultMenu,
                                                              courriel,
                                                              telephoneBureau,
                                                              telephoneCellulaire,
                                                              estUnRepresentant,
                                                              concepteurEtiquetteGraphique,
                                                              estNouveau,
                                                              estCommunicationAuto,
                                                              permettreTelechargePackingAuto,
                                                              idIPImprimanteColis,
                                                              ipIsStaticImprimanteColis,
                                                              portTCPImprimanteColis,
                                                              modele,
                                                              ipImprimanteFacture,
                                                              modeleImprimanteFacture,
                                                              portTCPImprimanteClient,
                                                              urlMiniSite,
                                                              (RENSATIX.Entites.Usager.PlatformeCourriel)platform,
                                                              appToken,
                                                              (RENSATIX.Entites.Usager.Visibilite)visibilityPlatform,
                                                              (RENSATIX.Entites.Usager.License)licensePlateform,
                                                              (RENSATIX.Entites.Usager.TypeEmploye)typeEmploye,
                                                              validityStart,
                                                              validityStop,
                                                              validityResetValue,
                                                              null,
                                                              Convert.ToBoolean(rdr.GetInt16(36)),
                                                              null,
                                                              null);
                        // The reader is still on the current row, so any extra fields come from
                        // the same record.
                        if (usager != null)
                            RENSATIX.Entites.Usager.MapAdditionalFields(usager, rdr);
                        // Rows are kept in reader order; this query also has no ORDER BY.
                        lstUsager.Add(usager);
                    }
                    // Closes the connection after the last row; the using block then disposes the
                    // context.
                    cmd.Connection.Close();
                    // The caller receives the list even when it is empty.
                    return lstUsager;
                }
            }
            /// <summary>
            /// Returns users with Modele 0, Id above 0 and Actif 1 whose EstEquipe is 0, sorted by
            /// NomUsager. It reads usager alone without a join, so each matching usager row appears
            /// once. database and address are passed through to Connexion.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetListeUsagersActifsSansEquipe(string? database = null, string? address = null)
            {


                // Only database and address are passed; unlike GetLstUsagerParPermission, no
                // pooling argument is given here.
                using (Connexion monDbContext = new(database, address))
                {
                    // The command is tied to the connection that the context owns.
                    MySqlCommand cmd = monDbContext.MySqlCommande;
                    // ORDER BY NomUsager fixes the list order, sorted by that column under its
                    // collation rather than in storage order.
                    cmd.CommandText = "SELECT * FROM usager WHERE Modele = 0 AND Id > 0 AND Actif = 1 AND EstEquipe = 0 ORDER BY NomUsager";
                    // The connection must be open before the reader is requested.
                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    // No matching users gives an empty list.
                    List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                    while (rdr.Read())
                    {
                        // Same ordinal layout as the permission queries, here taken from SELECT *
                        // on usager directly.
                        int id = rdr.GetInt32(0);
                        string noUsager = rdr.GetString(1);
                        int employe = rdr.GetInt32(2);
                        string nom = rdr.GetString(3);
                        string prenom = rdr.GetString(4);
                        bool changerMotPasseAuProchainEssai = Convert.ToBoolean(rdr.GetInt16(5));
                        bool permettreMotPasseIllimite = Convert.ToBoolean(rdr.GetInt16(6));
                        string commentaire = rdr.GetString(7);
                        double image = rdr.GetDouble(8);
                        var defaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)rdr.GetInt32(9);
                        string courriel = rdr.GetString(10);
                        string telephoneBureau = rdr.GetString(11);
                        string telephoneCellulaire = rdr.GetString(12);
                        var estUnRepresentant = rdr.GetBoolean(13);
                        var concepteurEtiquetteGraphique = rdr.GetInt32(14);
                        var estNouveau = rdr.GetBoolean(15);
                        var estCommunicationAuto = Convert.ToBoolean(rdr.GetInt16(16));
                        var permettreTelechargePackingAuto = Convert.ToBoolean(rdr.GetInt16(17));
                        int idIPImprimanteColis = rdr.GetInt32(18);
                        var ipIsStaticImprimanteColis = Convert.ToBoolean(rdr.GetInt16(19));
                        string portTCPImprimanteColis = rdr.GetString(20);

                        // The WHERE clause keeps only Modele = 0, so this value is 0 for every row
                        // returned.
                        int modele = rdr.GetInt32(21);
                        string ipImprimanteFacture = rdr.GetString(22);
                        short modeleImprimanteFacture = rdr.GetInt16(23);
                        string portTCPImprimanteClient = rdr.GetString(24);
                        string urlMiniSite = rdr.GetString(26);
                        short platform = rdr.GetInt16(27);
                        string appToken = rdr.GetString(28);
                        short visibilityPlatform = rdr.GetInt16(29);
                        short licensePlateform = rdr.GetInt16(30);
                        short typeEmploye = rdr.GetInt16(31);
                        // NULL time values become null rather than throwing.
                        TimeSpan? validityStart = rdr.IsDBNull(32) ? (TimeSpan?)null : rdr.GetTimeSpan(32);
                        TimeSpan? validityStop = rdr.IsDBNull(33) ? (TimeSpan?)null : rdr.GetTimeSpan(33);
                        TimeSpan? validityResetValue = rdr.IsDBNull(34) ? (TimeSpan?)null : rdr.GetTimeSpan(34);
						// Positional arguments must stay aligned with the constructor's
						// parameters.
						RENSATIX.Entites.Usager? usager = new(id,
                                                              noUsager,
                                                              employe,
                                                              nom,
                                                              prenom,
                                                              changerMotPasseAuProchainEssai,
                                                              permettreMotPasseIllimite,
                                                              commentaire,
                                                              image,
                                                              defaultMenu,
                                                              courriel,
                                                              telephoneBureau,
                                                              telephoneCellulaire,
                                                              estUnRepresentant,
                                                              concepteurEtiquetteGraphique,
                                                              estNouveau,
                                                              estCommunicationAuto,
                                                              permettreTelechargePackingAuto,
                                                              idIPImprimanteColis,
                                                              ipIsStaticImprimanteColis,
                                                              portTCPImprimanteColis,
                                                              modele,
                                                              ipImprimanteFacture,
                                                              modeleImprimanteFacture,
                                                              portTCPImprimanteClient,
                                                              urlMiniSite,
                                                              (RENSATIX.Entites.Usager.PlatformeCourriel)platform,
                                                              appToken,
                                                              (RENSATIX.Entites.Usager.Visibilite)visibilityPlatform,
                                                              (RENSATIX.Entites.Usager.License)licensePlateform,
                                                              (RENSATIX.Entites.Usager.TypeEmploye)typeEmploye,
                                                              validityStart,
                                                              validityStop,
                                                              validityResetValue,
                                                              null,
                                                              Convert.ToBoolean(rdr.GetInt16(36)),
                                                              null,
                                                              null);
                        // Extra fields are mapped from the current row before the reader advances.
                        if (usager != null)
                            RENSATIX.Entites.Usager.MapAdditionalFields(usager, rdr);
                        // Order here follows NomUsager because of the ORDER BY.
                        lstUsager.Add(usager);
                    }
                    // Closes the connection once the last row has been read.
                    cmd.Connection.Close();
                    // Leaves the command's parameter collection empty after use; this method adds
                    // no parameters itself.
                    cmd.Parameters.Clear();
                    // The list is sorted by NomUsager and may be empty.
                    return lstUsager;
                }
            }
            /// <summary>
            /// Same filter as GetListeUsagersActifsSansEquipe without the Modele = 0 condition, so
            /// rows with any Modele value are returned. It takes no database or address and builds
            /// its Connexion from true.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetListeUsagersActifsSansEquipeAvecModele()
            {


                // Connexion is built from the single argument true, as in
                // GetLstUsagerParPermissionComptable.
                using (Connexion monDbContext = new(true))
                {
                    MySqlCommand cmd = monDbContext.MySqlCommande;
                    // Only Id above 0, Actif 1 and EstEquipe 0 restrict the rows; the result is
                    // ordered by NomUsager.
                    cmd.CommandText = "SELECT * FROM usager WHERE Id > 0 AND Actif = 1 AND EstEquipe = 0 ORDER BY NomUsager";
                    cmd.Connection.Open();
                    // The reader holds the connection until the loop finishes.
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    // An empty result gives an empty list.
                    List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                    while (rdr.Read())
                    {
                        // Same column positions as the other methods, read from SELECT * on
                        // usager.
                        int id = rdr.GetInt32(0);
                        string noUsager = rdr.GetString(1);
                        int employe = rdr.GetInt32(2);
                        string nom = rdr.GetString(3);
                        string prenom = rdr.GetString(4);
                        bool changerMotPasseAuProchainEssai = Convert.ToBoolean(rdr.GetInt16(5));
                        bool permettreMotPasseIllimite = Convert.ToBoolean(rdr.GetInt16(6));
                        string commentaire = rdr.GetString(7);
                        double image = rdr.GetDouble(8);
                        var defaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)rdr.GetInt32(9);
                        string courriel = rdr.GetString(10);
                        string telephoneBureau = rdr.GetString(11);
                        string telephoneCellulaire = rdr.GetString(12);
                        var estUnRepresentant = rdr.GetBoolean(13);
                        var concepteurEtiquetteGraphique = rdr.GetInt32(14);
                        var estNouveau = rdr.GetBoolean(15);
                        var estCommunicationAuto = Convert.ToBoolean(rdr.GetInt16(16));
                        var permettreTelechargePackingAuto = Convert.ToBoolean(rdr.GetInt16(17));
                        int idIPImprimanteColis = rdr.GetInt32(18);
                        var ipIsStaticImprimanteColis = Convert.ToBoolean(rdr.GetInt16(19));
                        string portTCPImprimanteColis = rdr.GetString(20);

                        // With no Modele condition in the query, this is whatever each row stores,
                        // and it is passed unchanged to the constructor; GetInt32 still throws on
                        // NULL.
                        int modele = rdr.GetInt32(21);
                        string ipImprimanteFacture = rdr.GetString(22);
                        short modeleImprimanteFacture = rdr.GetInt16(23);
                        string portTCPImprimanteClient = rdr.GetString(24);
                        string urlMiniSite = rdr.GetString(26);
                        short platform = rdr.GetInt16(27);
                        string appToken = rdr.GetString(28);
                        short visibilityPlatform = rdr.GetInt16(29);
                        short licensePlateform = rdr.GetInt16(30);
                        short typeEmploye = rdr.GetInt16(31);
                        // NULL time columns become null TimeSpan values.
                        TimeSpan? validityStart = rdr.IsDBNull(32) ? (TimeSpan?)null : rdr.GetTimeSpan(32);
                        TimeSpan? validityStop = rdr.IsDBNull(33) ? (TimeSpan?)null : rdr.GetTimeSpan(33);
                        TimeSpan? validityResetValue = rdr.IsDBNull(34) ? (TimeSpan?)null : rdr.GetTimeSpan(34);
						// Same constructor call as the other methods, including the bool taken
						// from ordinal 36.
						RENSATIX.Entites.Usager? usager = new(id,
                                                              noUsager,
                                                              employe,
                                                              nom,
                                                              prenom,
                                                              changerMotPasseAuProchainEssai,
                                                              permettreMotPasseIllimite,
                                                              commentaire,
                                                              image,
                                                              defaultMenu,
                                                              courriel,
                                                              telephoneBureau,
                                                              telephoneCellulaire,
                                                              estUnRepresentant,
                                                              concepteurEtiquetteGraphique,
                                                              estNouveau,
                                                              estCommunicationAuto,
                                                              permettreTelechargePackingAuto,
                                                              idIPImprimanteColis,
                                                              ipIsStaticImprimanteColis,
                                                              portTCPImprimanteColis,
                                                              modele,
                                                              ipImprimanteFacture,
                                                              modeleImprimanteFacture,
                                                              portTCPImprimanteClient,
                                                              urlMiniSite,
                                                              (RENSATIX.Entites.Usager.PlatformeCourriel)platform,
                                                              appToken,
                                                              (RENSATIX.Entites.Usager.Visibilite)visibilityPlatform,
                                                              (RENSATIX.Entites.Usager.License)licensePlateform,
                                                              (RENSATIX.Entites.Usager.TypeEmploye)typeEmploye,
                                                              validityStart,
                                                              validityStop,
                                                              validityResetValue,
                                                              null,
                                                              Convert.ToBoolean(rdr.GetInt16(36)),
                                                              null,
                                                              null);
                        // The current row is still under the reader when the extra fields are
                        // mapped.
                        if (usager != null)
                            RENSATIX.Entites.Usager.MapAdditionalFields(usager, rdr);
                        // Users come out in NomUsager order, rows with any Modele value mixed
                        // together.
                        lstUsager.Add(usager);
                    }
                    // Closes after the loop; not reached if a read throws.
                    cmd.Connection.Close();
                    // Empties the command's parameters; none were added in this method.
                    cmd.Parameters.Clear();
                    return lstUsager;
                }
            }

            /// <summary>
            /// Returns users with Modele 0, Id above 0 and Actif 1, whatever their EstEquipe value,
            /// sorted by NomUsager. database and address go to Connexion.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetListeUsagersActifs(string? database = null, string? address = null)
            {


                // Only database and address are passed to Connexion, as in
                // GetListeUsagersActifsSansEquipe.
                using (Connexion monDbContext = new(database, address))
                {
                    MySqlCommand cmd = monDbContext.MySqlCommande;
                    // Differs from GetListeUsagersActifsSansEquipe only by dropping EstEquipe = 0,
                    // so this list also includes the users that method leaves out.
                    cmd.CommandText = "SELECT * FROM usager WHERE Modele = 0 AND Id > 0 AND Actif = 1 ORDER BY NomUsager";
                    cmd.Connection.Open();
                    // The reader must be drained before the connection is closed below.
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    // An empty list means no active user matched.
                    List<RENSATIX.Entites.Usager> lstUsager = new List<RENSATIX.Entites.Usager>();
                    while (rdr.Read())
                    {
                        // Column positions match the other methods because the same usager table
                        // is read with SELECT *.
                        int id = rdr.GetInt32(0);
                        string noUsager = rdr.GetString(1);
                        int employe = rdr.GetInt32(2);
                        string nom = rdr.GetString(3);
                        string prenom = rdr.GetString(4);
                        bool changerMotPasseAuProchainEssai = Convert.ToBoolean(rdr.GetInt16(5));
                        bool permettreMotPasseIllimite = Convert.ToBoolean(rdr.GetInt16(6));
                        string commentaire = rdr.GetString(7);
                        double image = rdr.GetDouble(8);
                        var defaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)rdr.GetInt32(9);
                        string courriel = rdr.GetString(10);
                        string telephoneBureau = rdr.GetString(11);
                        string telephoneCellulaire = rdr.GetString(12);
                        var estUnRepresentant = rdr.GetBoolean(13);
                        var concepteurEtiquetteGraphique = rdr.GetInt32(14);
                        var estNouveau = rdr.GetBoolean(15);
                        var estCommunicationAuto = Convert.ToBoolean(rdr.GetInt16(16));
                        var permettreTelechargePackingAuto = Convert.ToBoolean(rdr.GetInt16(17));
                        int idIPImprimanteColis = rdr.GetInt32(18);
                        var ipIsStaticImprimanteColis = Convert.ToBoolean(rdr.GetInt16(19));
                        string portTCPImprimanteColis = rdr.GetString(20);

                        // This method reads a NULL Modele as 0, while the other methods call
                        // GetInt32 directly on ordinal 21.
                        int modele = rdr.IsDBNull(21) ? 0 : rdr.GetInt32(21);
                        string ipImprimanteFacture = rdr.GetString(22);
                        short modeleImprimanteFacture = rdr.GetInt16(23);
                        string portTCPImprimanteClient = rdr.GetString(24);
                        string urlMiniSite = rdr.GetString(26);
                        short platform = rdr.GetInt16(27);
                        string appToken = rdr.GetString(28);
                        short visibilityPlatform = rdr.GetInt16(29);
                        short licensePlateform = rdr.GetInt16(30);
                        short typeEmploye = rdr.GetInt16(31);
                        // Here too NULL becomes null for the three TimeSpan values.
                        TimeSpan? validityStart = rdr.IsDBNull(32) ? (TimeSpan?)null : rdr.GetTimeSpan(32);
                        TimeSpan? validityStop = rdr.IsDBNull(33) ? (TimeSpan?)null : rdr.GetTimeSpan(33);
                        TimeSpan? validityResetValue = rdr.IsDBNull(34) ? (TimeSpan?)null : rdr.GetTimeSpan(34);
						// Keep this argument list identical to the other three calls when the
						// constructor changes.
						RENSATIX.Entites.Usager? usager = new(id,
                                                              noUsager,
                                                              employe,
                                                              nom,
                                                              prenom,
                                                              changerMotPasseAuProchainEssai,
                                                              permettreMotPasseIllimite,
                                                              commentaire,
                                                              image,
                                                              defaultMenu,
                                                              courriel,
                                                              telephoneBureau,
                                                              telephoneCellulaire,
                                                              estUnRepresentant,
                                                              concepteurEtiquetteGraphique,
                                                              estNouveau,
                                                              estCommunicationAuto,
                                                              permettreTelechargePackingAuto,
                                                              idIPImprimanteColis,
                                                              ipIsStaticImprimanteColis,
                                                              portTCPImprimanteColis,
                                                              modele,
                                                              ipImprimanteFacture,
                                                              modeleImprimanteFacture,
                                                              portTCPImprimanteClient,
                                                              urlMiniSite,
                                                              (RENSATIX.Entites.Usager.PlatformeCourriel)platform,
                                                              appToken,
                                                              (RENSATIX.Entites.Usager.Visibilite)visibilityPlatform,
                                                              (RENSATIX.Entites.Usager.License)licensePlateform,
                                                              (RENSATIX.Entites.Usager.TypeEmploye)typeEmploye,
                                                              validityStart,
                                                              validityStop,
                                                              validityResetValue,
                                                              null,
                                                              Convert.ToBoolean(rdr.GetInt16(36)),
                                                              null,
                                                              null);
                        // The extra fields are read from the same row before the next Read.
                        if (usager != null)
                            RENSATIX.Entites.Usager.MapAdditionalFields(usager, rdr);
                        // Users are added in NomUsager order.
                        lstUsager.Add(usager);
                    }
                    // Closes the connection after the last row.
                    cmd.Connection.Close();
                    // The parameter collection is emptied even though this query uses none.
                    cmd.Parameters.Clear();
                    // Returns the sorted list, empty when nothing matches.
                    return lstUsager;
                }
            }
        }
    }
}
