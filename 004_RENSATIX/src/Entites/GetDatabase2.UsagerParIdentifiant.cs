/*
 * Loads user records from the MySQL usager table into RENSATIX.Entites.Usager objects. It looks up
 * a single user by service-provider id, user name or seller number, and it builds lists of users
 * filtered by a permission column or by having a seller number. Each query method takes a
 * MySqlCommand from the caller, sets its text (plus one parameter for single lookups) and runs it.
 * It maps each row by column position into the long Usager constructor, then passes the reader,
 * still on that row, to Usager.MapAdditionalFields. Single lookups read only the first row and
 * return null when nothing matches. They also dispose the reader and clear the command's
 * parameters, which lets GetUsagerIndetermine run two lookups in a row on one command. The same
 * mapping block appears in six methods, so a change to the table's column order has to be made in
 * all of them.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Usager
        {
            /// <summary>
            /// Returns the first usager row whose idfournisseurservice equals idfournisseur, or
            /// null when no row matches. Afterwards the command's parameters are cleared, but its
            /// CommandText is left set to this query.
            /// </summary>
            public RENSATIX.Entites.Usager GetUsagerParIdFournisseur(MySqlCommand commande, int idfournisseur)
            {
                // The id is bound as a typed Int32 parameter rather than spliced into the SQL. The
                // name @id must match the placeholder in the query text set on the next line.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idfournisseur;
                commande.CommandText = "SELECT * FROM usager WHERE idfournisseurservice=@id";
                // Runs on the caller's connection, which must be open. The reader stays open until
                // it is disposed below, and MapAdditionalFields must run before that because it is
                // handed this reader.
                MySqlDataReader mySqlDataReader = commande.ExecuteReader();
                // Stays null when the query returns no row, which is how the method reports "not
                // found".
                RENSATIX.Entites.Usager usager = (RENSATIX.Entites.Usager)null;
                // There is only one Read: if several users share the same provider id, only the
                // first row the server returns is mapped and the rest are ignored.
                if(mySqlDataReader.Read())
                {
                    // All reads are by ordinal against SELECT *, so they depend on the physical
                    // column order of the usager table. Inserting a column anywhere before
                    // position 36 shifts every later index and breaks the mapping.
                    int id = mySqlDataReader.GetInt32(0);
                    // GetString, GetInt32 and the other typed getters throw on a NULL value, so
                    // every column read this way must be non-NULL in the row. Only ordinals 32 to
                    // 34 are checked with IsDBNull first.
                    string nomUsager = mySqlDataReader.GetString(1);
                    int noVendeur = mySqlDataReader.GetInt32(2);
                    string mdp = mySqlDataReader.GetString(3);
                    string permission = mySqlDataReader.GetString(4);
                    // The flag is stored as a small integer and read with GetInt16.
                    // Convert.ToBoolean turns 0 into false and any other value into true, so 1 and
                    // 2 both give true.
                    bool debug = Convert.ToBoolean(mySqlDataReader.GetInt16(5));
                    bool utilisePrixSPecial = Convert.ToBoolean(mySqlDataReader.GetInt16(6));
                    string nomAssistant = mySqlDataReader.GetString(7);
                    double miseAJourAssistant = mySqlDataReader.GetDouble(8);
                    // The integer is cast straight to the enum. C# does not check that it names a
                    // defined member, so an unknown value such as 99 is carried through unchanged.
                    RENSATIX.Entites.Usager.DefaultMenu theDefaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)mySqlDataReader.GetInt32(9);
                    string url = mySqlDataReader.GetString(10);
                    string xAPIKey = mySqlDataReader.GetString(11);
                    string Peripherique_CPC = mySqlDataReader.GetString(12);
                    // Ordinals 13 and 15 are read with GetBoolean, letting the connector convert
                    // the column value. The other flags use GetInt16 followed by
                    // Convert.ToBoolean.
                    bool quaiteCoteInverse = mySqlDataReader.GetBoolean(13);
                    int tarification = mySqlDataReader.GetInt32(14);
                    bool actif = mySqlDataReader.GetBoolean(15);
                    bool partageIdPos = Convert.ToBoolean(mySqlDataReader.GetInt16(16));
                    bool afficherNoVendeur = Convert.ToBoolean(mySqlDataReader.GetInt16(17));
                    int idFournisseurService = mySqlDataReader.GetInt32(18);
                    bool rapportUsagerFacturatiton = Convert.ToBoolean(mySqlDataReader.GetInt16(19));
                    string nomContact = mySqlDataReader.GetString(20);
                    int noDevisDefaut = mySqlDataReader.GetInt32(21);
                    string idPeripheriqueCpc = mySqlDataReader.GetString(22);
                    // The value is read as 16 bits and widened to int. The (int)(short) cast at
                    // the constructor call narrows it back, which leaves it unchanged since it
                    // came from a short: 7 stays 7.
                    int idCompagnieImprimanteCPC = mySqlDataReader.GetInt16(23);
                    string urlLienSAGE = mySqlDataReader.GetString(24);
                    // The ordinal jumps from 24 to 26, so column 25 is not passed to the
                    // constructor by this mapping.
                    string courrielPersonalise = mySqlDataReader.GetString(26);
                    int idPlateformeCourriel = mySqlDataReader.GetInt16(27);
                    string idReceveurTaches = mySqlDataReader.GetString(28);
                    int isVisible = mySqlDataReader.GetInt16(29);
                    int License = (int)mySqlDataReader.GetInt16(30);
                    int TypeEmploye = mySqlDataReader.GetInt16(31);
                    TimeSpan? LettreTaxeDébut;
                    // The three time columns at ordinals 32 to 34 may be NULL. IsDBNull yields an
                    // empty TimeSpan? with HasValue false; otherwise the TIME value, for example
                    // 08:30:00, is wrapped. heure is a temporary reused for all three.
                    TimeSpan? heure = !mySqlDataReader.IsDBNull(32) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(32)) : new TimeSpan?();
                    LettreTaxeDébut = heure;
                    TimeSpan? LettreTaxeFin;
                    heure = !mySqlDataReader.IsDBNull(33) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(33)) : new TimeSpan?();
                    LettreTaxeFin = heure;
                    TimeSpan? LettreTaxeMove;
                    heure = !mySqlDataReader.IsDBNull(34) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(34)) : new TimeSpan?();
                    LettreTaxeMove = heure;
                    // loginNuage, aucunId and ticketSeparator are not read from the row, so the
                    // constructor always receives null for these three here.
                    string loginNuage = (string)null;
                    // Ordinal 36 follows 34, so column 35 is not read by this mapping.
                    bool archiveActif = Convert.ToBoolean(mySqlDataReader.GetInt16(36));
                    int? aucunId = new int?();
                    string ticketSeparator = (string)null;
                    // The arguments are positional and must stay in the constructor's order. The
                    // three enum casts keep whatever integer the row held.
                    usager = new RENSATIX.Entites.Usager(id, nomUsager, noVendeur, mdp, permission, debug, utilisePrixSPecial, nomAssistant, miseAJourAssistant, theDefaultMenu, url, xAPIKey, Peripherique_CPC, quaiteCoteInverse, tarification, actif, partageIdPos, afficherNoVendeur, idFournisseurService, rapportUsagerFacturatiton, nomContact, noDevisDefaut, idPeripheriqueCpc, (int)(short)idCompagnieImprimanteCPC, urlLienSAGE, courrielPersonalise, (RENSATIX.Entites.Usager.PlatformeCourriel)idPlateformeCourriel, idReceveurTaches, (RENSATIX.Entites.Usager.Visibilite)isVisible, (RENSATIX.Entites.Usager.License)License, (RENSATIX.Entites.Usager.TypeEmploye)TypeEmploye, LettreTaxeDébut, LettreTaxeFin, LettreTaxeMove, loginNuage, archiveActif, aucunId, ticketSeparator);
                }
                // The reader is still positioned on the matched row, so this call works on the
                // same row whose columns were just read. It is skipped when nothing matched.
                if(usager != null)
                    RENSATIX.Entites.Usager.MapAdditionalFields(usager, mySqlDataReader);
                // Disposing closes the reader, and the connection cannot run another command while
                // a reader is open. GetUsagerIndetermine relies on this between its two lookups.
                mySqlDataReader.Dispose();
                ((MySqlCommand)commande).Parameters.Clear();
                // Returns either a fully mapped Usager or null. The caller still owns the command
                // and its connection.
                return usager;
            }

            /// <summary>
            /// Looks a user up by name, ignoring case and surrounding spaces in the search text: "
            /// admin " becomes "ADMIN" and matches a stored "Admin" through UPPER(NomUsager).
            /// Returns null when nothing matches.
            /// </summary>
            public RENSATIX.Entites.Usager GetUsagerParNomUsager(MySqlCommand commande, string nomUsager)
            {
                // nomUsager must not be null, since Trim is called on it. Only the input is
                // trimmed; the query does not trim the stored value, so " Admin" in the table
                // would not match.
                commande.Parameters.Add("@nomUsager", MySqlDbType.String).Value = nomUsager.Trim().ToUpper();
                // Applying UPPER to the column as well as to the parameter makes the comparison
                // case-insensitive whatever the column's collation is.
                commande.CommandText = "SELECT * FROM usager WHERE UPPER(NomUsager)=@nomUsager";
                MySqlDataReader mySqlDataReader = commande.ExecuteReader();
                RENSATIX.Entites.Usager usager = (RENSATIX.Entites.Usager)null;
                // Only the first matching row is used. Stored names that differ only in case all
                // match, and the server decides which one comes first.
                if(mySqlDataReader.Read())
                {
                    int id = mySqlDataReader.GetInt32(0);
                    // nomUsager1 holds the name as stored, with its original case. The returned
                    // object receives this value, not the trimmed, upper-cased search text.
                    string nomUsager1 = mySqlDataReader.GetString(1);
                    int noVendeur = mySqlDataReader.GetInt32(2);
                    string mdp = mySqlDataReader.GetString(3);
                    string permission = mySqlDataReader.GetString(4);
                    bool debug = Convert.ToBoolean(mySqlDataReader.GetInt16(5));
                    bool utilisePrixSPecial = Convert.ToBoolean(mySqlDataReader.GetInt16(6));
                    string nomAssistant = mySqlDataReader.GetString(7);
                    double miseAJourAssistant = mySqlDataReader.GetDouble(8);
                    RENSATIX.Entites.Usager.DefaultMenu theDefaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)mySqlDataReader.GetInt32(9);
                    string url = mySqlDataReader.GetString(10);
                    string xAPIKey = mySqlDataReader.GetString(11);
                    string Peripherique_CPC = mySqlDataReader.GetString(12);
                    bool quaiteCoteInverse = mySqlDataReader.GetBoolean(13);
                    int tarification = mySqlDataReader.GetInt32(14);
                    bool actif = mySqlDataReader.GetBoolean(15);
                    bool partageIdPos = Convert.ToBoolean(mySqlDataReader.GetInt16(16));
                    bool afficherNoVendeur = Convert.ToBoolean(mySqlDataReader.GetInt16(17));
                    int idFournisseurService = mySqlDataReader.GetInt32(18);
                    bool rapportUsagerFacturatiton = Convert.ToBoolean(mySqlDataReader.GetInt16(19));
                    string nomContact = mySqlDataReader.GetString(20);
                    int noDevisDefaut = mySqlDataReader.GetInt32(21);
                    string idPeripheriqueCpc = mySqlDataReader.GetString(22);
                    int idCompagnieImprimanteCPC = mySqlDataReader.GetInt16(23);
                    string urlLienSAGE = mySqlDataReader.GetString(24);
                    string courrierPersonalise = mySqlDataReader.GetString(26);
                    int idPlateformeCourriel = mySqlDataReader.GetInt16(27);
                    string idReceveurTaches = mySqlDataReader.GetString(28);
                    int isVisible = mySqlDataReader.GetInt16(29);
                    int License = (int)mySqlDataReader.GetInt16(30);
                    int TypeEmploye = mySqlDataReader.GetInt16(31);
                    TimeSpan? LettreTaxeDébut;
                    TimeSpan? heure = !mySqlDataReader.IsDBNull(32) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(32)) : new TimeSpan?();
                    LettreTaxeDébut = heure;
                    TimeSpan? LettreTaxeFin;
                    heure = !mySqlDataReader.IsDBNull(33) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(33)) : new TimeSpan?();
                    LettreTaxeFin = heure;
                    TimeSpan? LettreTaxeMove;
                    heure = !mySqlDataReader.IsDBNull(34) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(34)) : new TimeSpan?();
                    LettreTaxeMove = heure;
                    string loginNuage = (string)null;
                    bool archiveActif = Convert.ToBoolean(mySqlDataReader.GetInt16(36));
                    int? aucunId = new int?();
                    string ticketSeparator = (string)null;
                    // The constructor call is the same as in GetUsagerParIdFournisseur, apart from
                    // the names of the two string locals.
                    usager = new RENSATIX.Entites.Usager(id, nomUsager1, noVendeur, mdp, permission, debug, utilisePrixSPecial, nomAssistant, miseAJourAssistant, theDefaultMenu, url, xAPIKey, Peripherique_CPC, quaiteCoteInverse, tarification, actif, partageIdPos, afficherNoVendeur, idFournisseurService, rapportUsagerFacturatiton, nomContact, noDevisDefaut, idPeripheriqueCpc, (int)(short)idCompagnieImprimanteCPC, urlLienSAGE, courrierPersonalise, (RENSATIX.Entites.Usager.PlatformeCourriel)idPlateformeCourriel, idReceveurTaches, (RENSATIX.Entites.Usager.Visibilite)isVisible, (RENSATIX.Entites.Usager.License)License, (RENSATIX.Entites.Usager.TypeEmploye)TypeEmploye, LettreTaxeDébut, LettreTaxeFin, LettreTaxeMove, loginNuage, archiveActif, aucunId, ticketSeparator);
                }
                if(usager != null)
                    RENSATIX.Entites.Usager.MapAdditionalFields(usager, mySqlDataReader);
                // The reader is disposed and the parameters cleared, as in the provider-id lookup.
                // GetUsagerIndetermine depends on both, because it reuses this command for a
                // second query right after.
                mySqlDataReader.Dispose();
                ((MySqlCommand)commande).Parameters.Clear();
                return usager;
            }

            /// <summary>
            /// Looks a user up by seller number. The number arrives as a string and is bound as a
            /// string parameter against NoVendeur, which is read back as an int at ordinal 2. MySQL
            /// converts the string to a number for the comparison, so "042" matches 42.
            /// </summary>
            public RENSATIX.Entites.Usager GetUsagerParNumeroVendeur(MySqlCommand commande, string numeroVendeur)
            {
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = numeroVendeur;
                commande.CommandText = "SELECT * FROM usager WHERE NoVendeur=@numero";
                MySqlDataReader mySqlDataReader = commande.ExecuteReader();

                RENSATIX.Entites.Usager usager = (RENSATIX.Entites.Usager)null;
                // HasRows is checked first, and a single Read then moves onto the first row. The
                // outcome is the same as the Read-in-if form of the other lookups: one row at
                // most, null otherwise.
                if(mySqlDataReader.HasRows)
                {
                    mySqlDataReader.Read();
                    int id = mySqlDataReader.GetInt32(0);
                    string nomUsager = mySqlDataReader.GetString(1);
                    int noVendeur = mySqlDataReader.GetInt32(2);
                    string mdp = mySqlDataReader.GetString(3);
                    string permission = mySqlDataReader.GetString(4);
                    bool debug = Convert.ToBoolean(mySqlDataReader.GetInt16(5));
                    bool utilisePrixSPecial = Convert.ToBoolean(mySqlDataReader.GetInt16(6));
                    string nomAssistant = mySqlDataReader.GetString(7);
                    double miseAJourAssistant = mySqlDataReader.GetDouble(8);
                    RENSATIX.Entites.Usager.DefaultMenu theDefaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)mySqlDataReader.GetInt32(9);
                    string url = mySqlDataReader.GetString(10);
                    string xAPIKey = mySqlDataReader.GetString(11);
                    string Peripherique_CPC = mySqlDataReader.GetString(12);
                    bool quaiteCoteInverse = mySqlDataReader.GetBoolean(13);
                    int tarification = mySqlDataReader.GetInt32(14);
                    bool actif = mySqlDataReader.GetBoolean(15);
                    bool partageIdPos = Convert.ToBoolean(mySqlDataReader.GetInt16(16));
                    bool afficherNoVendeur = Convert.ToBoolean(mySqlDataReader.GetInt16(17));
                    int idFournisseurService = mySqlDataReader.GetInt32(18);
                    bool rapportUsagerFacturatiton = Convert.ToBoolean(mySqlDataReader.GetInt16(19));
                    string nomContact = mySqlDataReader.GetString(20);
                    int noDevisDefaut = mySqlDataReader.GetInt32(21);
                    string idPeripheriqueCpc = mySqlDataReader.GetString(22);
                    int idCompagnieImprimanteCPC = mySqlDataReader.GetInt16(23);
                    string urlLienSAGE = mySqlDataReader.GetString(24);
                    string courrierPersonalise = mySqlDataReader.GetString(26);
                    int idPlateformeCourriel = mySqlDataReader.GetInt16(27);
                    string idReceveurTaches = mySqlDataReader.GetString(28);
                    int isVisible = mySqlDataReader.GetInt16(29);
                    int License = (int)mySqlDataReader.GetInt16(30);
                    int TypeEmploye = mySqlDataReader.GetInt16(31);
                    TimeSpan? LettreTaxeDébut;
                    TimeSpan? heure = !mySqlDataReader.IsDBNull(32) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(32)) : new TimeSpan?();
                    LettreTaxeDébut = heure;
                    TimeSpan? LettreTaxeFin;
                    heure = !mySqlDataReader.IsDBNull(33) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(33)) : new TimeSpan?();
                    LettreTaxeFin = heure;
                    TimeSpan? LettreTaxeMove;
                    heure = !mySqlDataReader.IsDBNull(34) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(34)) : new TimeSpan?();
                    LettreTaxeMove = heure;
                    string loginNuage = (string)null;
                    bool archiveActif = Convert.ToBoolean(mySqlDataReader.GetInt16(36));
                    int? aucunId = new int?();
                    string ticketSeparator = (string)null;

                    // The mapped values pass through unchanged; the seller number used in the
                    // search is not stored, only the value read from the row.
                    usager = new RENSATIX.Entites.Usager(id, nomUsager, noVendeur, mdp, permission, debug, utilisePrixSPecial, nomAssistant, miseAJourAssistant, theDefaultMenu, url, xAPIKey, Peripherique_CPC, quaiteCoteInverse, tarification, actif, partageIdPos, afficherNoVendeur, idFournisseurService, rapportUsagerFacturatiton, nomContact, noDevisDefaut, idPeripheriqueCpc, (int)(short)idCompagnieImprimanteCPC, urlLienSAGE, courrierPersonalise, (RENSATIX.Entites.Usager.PlatformeCourriel)idPlateformeCourriel, idReceveurTaches, (RENSATIX.Entites.Usager.Visibilite)isVisible, (RENSATIX.Entites.Usager.License)License, (RENSATIX.Entites.Usager.TypeEmploye)TypeEmploye, LettreTaxeDébut, LettreTaxeFin, LettreTaxeMove, loginNuage, archiveActif, aucunId, ticketSeparator);
                }
                if(usager != null)
                    RENSATIX.Entites.Usager.MapAdditionalFields(usager, mySqlDataReader);
                // Disposal and clearing happen in the same order as in the other single lookups,
                // so this method can also be followed by another query on the same command.
                mySqlDataReader.Dispose();
                ((MySqlCommand)commande).Parameters.Clear();
                return usager;
            }

            /// <summary>
            /// Tries the search text as a user name first and, only when that finds nobody, as a
            /// seller number, on the same command. For "105", a user named 105 wins over the user
            /// whose seller number is 105. Returns null when both lookups miss.
            /// </summary>
            public RENSATIX.Entites.Usager GetUsagerIndetermine(MySqlCommand commande, string recherche)
            {
                // This chain works because GetUsagerParNomUsager disposes its reader and clears
                // its @nomUsager parameter before returning, leaving the command ready for the
                // second query.
                RENSATIX.Entites.Usager usager = this.GetUsagerParNomUsager(commande, recherche);
                if(usager == null)
                    usager = this.GetUsagerParNumeroVendeur(commande, recherche);
                return usager;
            }

            /// <summary>
            /// Lists active, non-model users (Modele=0, Id &gt; 0, actif = 1) whose
            /// permission-table column named by colPermission holds the required level.
            /// colPermission is a column name, not a value, so it cannot be a query parameter and
            /// is spliced into the SQL inside backticks.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetLstUsagerParPermission(MySqlCommand commande, string colPermission)
            {
                // VendreProduitSousMarge is the one column tested for the value 2; every other
                // column is tested for 1. colPermission must not be null, since Equals is called
                // on it.
                if(colPermission.Equals("VendreProduitSousMarge"))
                    commande.CommandText = "SELECT * FROM usager JOIN permission AS p ON p.IdUsager = usager.Id WHERE usager.Modele=0 AND usager.Id > 0 AND p.`" + colPermission.Replace("`", "``") + "`=2 and usager.actif = 1;";
                else
                    commande.CommandText = "SELECT * FROM usager JOIN permission AS p ON p.IdUsager = usager.Id WHERE usager.Modele=0 AND usager.Id > 0 AND p.`" + colPermission.Replace("`", "``") + "`=1 and usager.actif = 1;";
                // SELECT * over this join returns the usager columns first and the permission
                // columns after them. Ordinals 0 to 36 therefore still point at usager columns,
                // and the mapping below needs no change.
                MySqlDataReader mySqlDataReader = commande.ExecuteReader();
                // An empty list, not null, is returned when no user qualifies.
                List<RENSATIX.Entites.Usager> usagerList = new List<RENSATIX.Entites.Usager>();
                // One Usager is built per row and added in the order the server returns the rows.
                // The query has no ORDER BY, so that order is not fixed.
                while (mySqlDataReader.Read())
                {
                    // The mapping is identical to the single lookups. A column change in the
                    // usager table must be mirrored here as well.
                    int id = mySqlDataReader.GetInt32(0);
                    string nomUsager = mySqlDataReader.GetString(1);
                    int noVendeur = mySqlDataReader.GetInt32(2);
                    string mdp = mySqlDataReader.GetString(3);
                    string permission = mySqlDataReader.GetString(4);
                    bool debug = Convert.ToBoolean(mySqlDataReader.GetInt16(5));
                    bool utilisePrixSPecial = Convert.ToBoolean(mySqlDataReader.GetInt16(6));
                    string nomAssistant = mySqlDataReader.GetString(7);
                    double miseAJourAssistant = mySqlDataReader.GetDouble(8);
                    RENSATIX.Entites.Usager.DefaultMenu theDefaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)mySqlDataReader.GetInt32(9);
                    string url = mySqlDataReader.GetString(10);
                    string xAPIKey = mySqlDataReader.GetString(11);
                    string Peripherique_CPC = mySqlDataReader.GetString(12);
                    bool quaiteCoteInverse = mySqlDataReader.GetBoolean(13);
                    int tarification = mySqlDataReader.GetInt32(14);
                    bool actif = mySqlDataReader.GetBoolean(15);
                    bool partageIdPos = Convert.ToBoolean(mySqlDataReader.GetInt16(16));
                    bool afficherNoVendeur = Convert.ToBoolean(mySqlDataReader.GetInt16(17));
                    int idFournisseurService = mySqlDataReader.GetInt32(18);
                    bool rapportUsagerFacturatiton = Convert.ToBoolean(mySqlDataReader.GetInt16(19));
                    string nomContact = mySqlDataReader.GetString(20);
                    int noDevisDefaut = mySqlDataReader.GetInt32(21);
                    string idPeripheriqueCpc = mySqlDataReader.GetString(22);
                    int idCompagnieImprimanteCPC = mySqlDataReader.GetInt16(23);
                    string urlLienSAGE = mySqlDataReader.GetString(24);
                    string courrierPersonalise = mySqlDataReader.GetString(26);
                    int idPlateformeCourriel = mySqlDataReader.GetInt16(27);
                    string idReceveurTaches = mySqlDataReader.GetString(28);
                    int isVisible = mySqlDataReader.GetInt16(29);
                    int License = (int)mySqlDataReader.GetInt16(30);
                    int TypeEmploye = mySqlDataReader.GetInt16(31);
                    TimeSpan? LettreTaxeDébut;
                    TimeSpan? heure = !mySqlDataReader.IsDBNull(32) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(32)) : new TimeSpan?();
                    LettreTaxeDébut = heure;
                    TimeSpan? LettreTaxeFin;
                    heure = !mySqlDataReader.IsDBNull(33) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(33)) : new TimeSpan?();
                    LettreTaxeFin = heure;
                    TimeSpan? LettreTaxeMove;
                    heure = !mySqlDataReader.IsDBNull(34) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(34)) : new TimeSpan?();
                    LettreTaxeMove = heure;
                    string loginNuage = (string)null;
                    bool archiveActif = Convert.ToBoolean(mySqlDataReader.GetInt16(36));
                    int? aucunId = new int?();
                    string ticketSeparator = (string)null;
                    RENSATIX.Entites.Usager usager = new RENSATIX.Entites.Usager(id, nomUsager, noVendeur, mdp, permission, debug, utilisePrixSPecial, nomAssistant, miseAJourAssistant, theDefaultMenu, url, xAPIKey, Peripherique_CPC, quaiteCoteInverse, tarification, actif, partageIdPos, afficherNoVendeur, idFournisseurService, rapportUsagerFacturatiton, nomContact, noDevisDefaut, idPeripheriqueCpc, (int)(short)idCompagnieImprimanteCPC, urlLienSAGE, courrierPersonalise, (RENSATIX.Entites.Usager.PlatformeCourriel)idPlateformeCourriel, idReceveurTaches, (RENSATIX.Entites.Usager.Visibilite)isVisible, (RENSATIX.Entites.Usager.License)License, (RENSATIX.Entites.Usager.TypeEmploye)TypeEmploye, LettreTaxeDébut, LettreTaxeFin, LettreTaxeMove, loginNuage, archiveActif, aucunId, ticketSeparator);
                    // MapAdditionalFields finishes each row before the next Read moves the reader
                    // on, so it always works on the row just mapped.
                    if(usager != null)
                        RENSATIX.Entites.Usager.MapAdditionalFields(usager, mySqlDataReader);
                    usagerList.Add(usager);
                }
                // No parameters were added, so, unlike the single lookups, there is nothing to
                // clear. The command's text stays set to this query.
                mySqlDataReader.Dispose();
                return usagerList;
            }

            /// <summary>
            /// Works like GetLstUsagerParPermission but checks the permission_comptabilite table.
            /// It always requires the value 1, with no column treated specially.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetLstUsagerParPermissionComptable(MySqlCommand commande, string colPermission)
            {
                // u.* limits the result to usager columns, so the ordinals match the table
                // directly. A null colPermission is replaced by an empty string before the
                // backticks are doubled, so Replace is never called on null.
                commande.CommandText = "SELECT u.* FROM usager as u JOIN permission_comptabilite AS p ON p.IdUsager = u.Id WHERE u.Modele=0 AND u.Id > 0 AND p.`" + (colPermission ?? string.Empty).Replace("`", "``") + "`=1 and u.actif = 1;";
                MySqlDataReader mySqlDataReader = commande.ExecuteReader();
                List<RENSATIX.Entites.Usager> usagerList = new List<RENSATIX.Entites.Usager>();
                // Rows are read until the reader is exhausted, giving one list entry per
                // qualifying user.
                while (mySqlDataReader.Read())
                {
                    // The column layout is shared with the other methods, so keep this block in
                    // step with them when the table changes.
                    int id = mySqlDataReader.GetInt32(0);
                    string nomUsager = mySqlDataReader.GetString(1);
                    int noVendeur = mySqlDataReader.GetInt32(2);
                    string mdp = mySqlDataReader.GetString(3);
                    string permission = mySqlDataReader.GetString(4);
                    bool debug = Convert.ToBoolean(mySqlDataReader.GetInt16(5));
                    bool utilisePrixSPecial = Convert.ToBoolean(mySqlDataReader.GetInt16(6));
                    string nomAssistant = mySqlDataReader.GetString(7);
                    double miseAJourAssistant = mySqlDataReader.GetDouble(8);
                    RENSATIX.Entites.Usager.DefaultMenu theDefaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)mySqlDataReader.GetInt32(9);
                    string url = mySqlDataReader.GetString(10);
                    string xAPIKey = mySqlDataReader.GetString(11);
                    string Peripherique_CPC = mySqlDataReader.GetString(12);
                    bool quaiteCoteInverse = mySqlDataReader.GetBoolean(13);
                    int tarification = mySqlDataReader.GetInt32(14);
                    bool actif = mySqlDataReader.GetBoolean(15);
                    bool partageIdPos = Convert.ToBoolean(mySqlDataReader.GetInt16(16));
                    bool afficherNoVendeur = Convert.ToBoolean(mySqlDataReader.GetInt16(17));
                    int idFournisseurService = mySqlDataReader.GetInt32(18);
                    bool rapportUsagerFacturatiton = Convert.ToBoolean(mySqlDataReader.GetInt16(19));
                    string nomContact = mySqlDataReader.GetString(20);
                    int noDevisDefaut = mySqlDataReader.GetInt32(21);
                    string idPeripheriqueCpc = mySqlDataReader.GetString(22);
                    int idCompagnieImprimanteCPC = mySqlDataReader.GetInt16(23);
                    string urlLienSAGE = mySqlDataReader.GetString(24);
                    string courrierPersonalise = mySqlDataReader.GetString(26);
                    int idPlateformeCourriel = mySqlDataReader.GetInt16(27);
                    string idReceveurTaches = mySqlDataReader.GetString(28);
                    int isVisible = mySqlDataReader.GetInt16(29);
                    int License = (int)mySqlDataReader.GetInt16(30);
                    int TypeEmploye = mySqlDataReader.GetInt16(31);
                    TimeSpan? LettreTaxeDébut;
                    TimeSpan? heure = !mySqlDataReader.IsDBNull(32) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(32)) : new TimeSpan?();
                    LettreTaxeDébut = heure;
                    TimeSpan? LettreTaxeFin;
                    heure = !mySqlDataReader.IsDBNull(33) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(33)) : new TimeSpan?();
                    LettreTaxeFin = heure;
                    TimeSpan? LettreTaxeMove;
                    heure = !mySqlDataReader.IsDBNull(34) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(34)) : new TimeSpan?();
                    LettreTaxeMove = heure;
                    string loginNuage = (string)null;
                    bool archiveActif = Convert.ToBoolean(mySqlDataReader.GetInt16(36));
                    int? aucunId = new int?();
                    string ticketSeparator = (string)null;
                    RENSATIX.Entites.Usager usager = new RENSATIX.Entites.Usager(id, nomUsager, noVendeur, mdp, permission, debug, utilisePrixSPecial, nomAssistant, miseAJourAssistant, theDefaultMenu, url, xAPIKey, Peripherique_CPC, quaiteCoteInverse, tarification, actif, partageIdPos, afficherNoVendeur, idFournisseurService, rapportUsagerFacturatiton, nomContact, noDevisDefaut, idPeripheriqueCpc, (int)(short)idCompagnieImprimanteCPC, urlLienSAGE, courrierPersonalise, (RENSATIX.Entites.Usager.PlatformeCourriel)idPlateformeCourriel, idReceveurTaches, (RENSATIX.Entites.Usager.Visibilite)isVisible, (RENSATIX.Entites.Usager.License)License, (RENSATIX.Entites.Usager.TypeEmploye)TypeEmploye, LettreTaxeDébut, LettreTaxeFin, LettreTaxeMove, loginNuage, archiveActif, aucunId, ticketSeparator);
                    // The extra mapping runs per row, while the reader still sits on that row.
                    if(usager != null)
                        RENSATIX.Entites.Usager.MapAdditionalFields(usager, mySqlDataReader);
                    usagerList.Add(usager);
                }
                // The list is fully built before it is returned, so the caller never holds an open
                // reader from this command.
                mySqlDataReader.Dispose();
                return usagerList;
            }

            /// <summary>
            /// Lists every active user whose novendeur is not an empty string. No permission is
            /// involved.
            /// </summary>
            public List<RENSATIX.Entites.Usager> GetListeUsagersVendeur(MySqlCommand commande)
            {
                // Unlike the permission lists, this query does not exclude Modele rows or Id
                // values of zero or below, so any active user passing the novendeur test is
                // returned.
                commande.CommandText = "SELECT * FROM usager WHERE novendeur <> '' and actif = 1;";
                MySqlDataReader mySqlDataReader = commande.ExecuteReader();
                List<RENSATIX.Entites.Usager> usagerList = new List<RENSATIX.Entites.Usager>();
                // Each row is mapped with the same ordinals as the other methods and added to the
                // list in server order.
                while (mySqlDataReader.Read())
                {
                    // Ordinal 0 is read as the user id; the rest of this block mirrors the other
                    // mappings one-to-one.
                    int id = mySqlDataReader.GetInt32(0);
                    string nomUsager = mySqlDataReader.GetString(1);
                    int noVendeur = mySqlDataReader.GetInt32(2);
                    string mdp = mySqlDataReader.GetString(3);
                    string permission = mySqlDataReader.GetString(4);
                    bool debug = Convert.ToBoolean(mySqlDataReader.GetInt16(5));
                    bool utilisePrixSPecial = Convert.ToBoolean(mySqlDataReader.GetInt16(6));
                    string nomAssistant = mySqlDataReader.GetString(7);
                    double miseAJourAssistant = mySqlDataReader.GetDouble(8);
                    RENSATIX.Entites.Usager.DefaultMenu theDefaultMenu = (RENSATIX.Entites.Usager.DefaultMenu)mySqlDataReader.GetInt32(9);
                    string url = mySqlDataReader.GetString(10);
                    string xAPIKey = mySqlDataReader.GetString(11);
                    string Peripherique_CPC = mySqlDataReader.GetString(12);
                    bool quaiteCoteInverse = mySqlDataReader.GetBoolean(13);
                    int tarification = mySqlDataReader.GetInt32(14);
                    bool actif = mySqlDataReader.GetBoolean(15);
                    bool partageIdPos = Convert.ToBoolean(mySqlDataReader.GetInt16(16));
                    bool afficherNoVendeur = Convert.ToBoolean(mySqlDataReader.GetInt16(17));
                    int idFournisseurService = mySqlDataReader.GetInt32(18);
                    bool rapportUsagerFacturatiton = Convert.ToBoolean(mySqlDataReader.GetInt16(19));
                    string nomContact = mySqlDataReader.GetString(20);
                    int noDevisDefaut = mySqlDataReader.GetInt32(21);
                    string idPeripheriqueCpc = mySqlDataReader.GetString(22);
                    int idCompagnieImprimanteCPC = mySqlDataReader.GetInt16(23);
                    string urlLienSAGE = mySqlDataReader.GetString(24);
                    string courrierPersonalise = mySqlDataReader.GetString(26);
                    int idPlateformeCourriel = mySqlDataReader.GetInt16(27);
                    string idReceveurTaches = mySqlDataReader.GetString(28);
                    int isVisible = mySqlDataReader.GetInt16(29);
                    int License = (int)mySqlDataReader.GetInt16(30);
                    int TypeEmploye = mySqlDataReader.GetInt16(31);
                    TimeSpan? LettreTaxeDébut;
                    TimeSpan? heure = !mySqlDataReader.IsDBNull(32) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(32)) : new TimeSpan?();
                    LettreTaxeDébut = heure;
                    TimeSpan? LettreTaxeFin;
                    heure = !mySqlDataReader.IsDBNull(33) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(33)) : new TimeSpan?();
                    LettreTaxeFin = heure;
                    TimeSpan? LettreTaxeMove;
                    heure = !mySqlDataReader.IsDBNull(34) ? new TimeSpan?(mySqlDataReader.GetTimeSpan(34)) : new TimeSpan?();
                    LettreTaxeMove = heure;
                    string loginNuage = (string)null;
                    bool archiveActif = Convert.ToBoolean(mySqlDataReader.GetInt16(36));
                    int? aucunId = new int?();
                    string ticketSeparator = (string)null;
                    RENSATIX.Entites.Usager usager = new RENSATIX.Entites.Usager(id, nomUsager, noVendeur, mdp, permission, debug, utilisePrixSPecial, nomAssistant, miseAJourAssistant, theDefaultMenu, url, xAPIKey, Peripherique_CPC, quaiteCoteInverse, tarification, actif, partageIdPos, afficherNoVendeur, idFournisseurService, rapportUsagerFacturatiton, nomContact, noDevisDefaut, idPeripheriqueCpc, (int)(short)idCompagnieImprimanteCPC, urlLienSAGE, courrierPersonalise, (RENSATIX.Entites.Usager.PlatformeCourriel)idPlateformeCourriel, idReceveurTaches, (RENSATIX.Entites.Usager.Visibilite)isVisible, (RENSATIX.Entites.Usager.License)License, (RENSATIX.Entites.Usager.TypeEmploye)TypeEmploye, LettreTaxeDébut, LettreTaxeFin, LettreTaxeMove, loginNuage, archiveActif, aucunId, ticketSeparator);
                    if(usager != null)
                        RENSATIX.Entites.Usager.MapAdditionalFields(usager, mySqlDataReader);
                    // Every mapped row is added, so the list has one entry per row returned by the
                    // query.
                    usagerList.Add(usager);
                }
                // The reader is disposed once all rows are mapped, which frees the connection for
                // the caller's next command.
                mySqlDataReader.Dispose();
                return usagerList;
            }
        }
    }
}
