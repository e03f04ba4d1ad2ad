/*
 * Reads and updates client activities, their notes and their reminders in a MySQL database through
 * MySqlConnector, each method using its own Connexion. Every method follows one sequence: bind
 * typed parameters on the Connexion's command, set the SQL, open the connection, run a reader or a
 * non-query, close the connection, then clear the parameters before the using block disposes the
 * Connexion. Activite objects are built from client_s_activite rows by column positions 0 to 10,
 * and Note objects from client_s_note rows by positions 0 to 16, so the column order of those
 * tables fixes every index. The query methods return null, false, 0 or an empty list when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Entites;
using System.Net.Http;
using Ionic.Zip;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Client
        {
            /// <summary>
            /// Tells whether at least one activity matches the client, transaction, category and
            /// activity type exactly. HasRows is checked without fetching a row, so the selected
            /// columns are never used.
            /// </summary>
            public bool GetActiviteExist(int idclient, int idtransaction, int categorie, int type)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idclient;
                    _ = cmd.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.String).Value = idtransaction;
                    _ = cmd.Parameters.Add("@categorie", MySqlConnector.MySqlDbType.Int16).Value = categorie;
                    _ = cmd.Parameters.Add("@typeAct", MySqlConnector.MySqlDbType.Int16).Value = type;

                    // All four filters must match. A category of 2 matches only 2 here, while
                    // GetActiviteParCtc widens 2 to a group of categories.
                    cmd.CommandText = "select * from client_s_activite where idclient = @idClient and idtransaction = @idTransaction " +
                        "and categorie = @categorie and type_activite = @typeAct;";
                    conn.MySqlCommande.Connection.Open();
                    var reader = conn.MySqlCommande.ExecuteReader();
                    // HasRows becomes true as soon as the result has one row, so duplicate
                    // activities don't change the answer.
                    var hasInfos = reader.HasRows;
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return hasInfos;
                }
            }

            /// <summary>
            /// Same existence test as GetActiviteExist but with no category argument: an activity
            /// of any category other than 0, 1 and 3 counts.
            /// </summary>
            public bool GetActiviteExistPourSuivi(int idclient, int idtransaction, int type)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idclient;
                    _ = cmd.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.String).Value = idtransaction;
                    _ = cmd.Parameters.Add("@typeAct", MySqlConnector.MySqlDbType.Int16).Value = type;

                    // With 0, 1 and 3 excluded, categories such as 2, 4, 5, 6 and 7 make the
                    // result true. Those are the values that GetActiviteParCtc groups under its
                    // suivi parameter.
                    cmd.CommandText = "select * from client_s_activite where idclient = @idClient and idtransaction = @idTransaction " +
                        "and type_activite = @typeAct and categorie != 0 and categorie != 1  and categorie != 3;";
                    conn.MySqlCommande.Connection.Open();
                    var reader = conn.MySqlCommande.ExecuteReader();
                    var hasInfos = reader.HasRows;
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return hasInfos;
                }
            }

            /// <summary>
            /// Builds every reminder of one client as an Activite carrying the reminder's date,
            /// user, kind and note text. It covers both reminders attached to activity notes and
            /// reminders attached to appointment notes.
            /// </summary>
            public List<Activite> GetLstRappelParIdClient(int idClient)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;

                    // The first branch links client_s_note_rappel to a note by idnote_rappel, and
                    // that note to its activity. The second branch links
                    // client_s_note_rendezvous_rappel by idrendezvous. Each branch tags its rows
                    // with a constant TypeActivite of 0 or 1, and union all keeps rows from both.
                    // The client filter sits on the outer select, so it applies to both branches.
                    // Columns 0 to 10 come from a.*, then 11 is date_rappel, 12 idusager_rappel,
                    // 13 the tag and 14 the note text.
                    cmd.CommandText = "select * from (select a.*,r.date_rappel,r.idusager_rappel,0 TypeActivite,n.note from client_s_activite as a join client_s_note as n join client_s_note_rappel as r on r.idnote_rappel = n.idclient_note and n.idactivite = a.idactivite union all select a.*,rv.date_rappel,rv.idusager_rappel, 1 TypeActivite,n.note from client_s_note_rendezvous_rappel as rv join client_s_note as n on n.idclient_note = rv.idrendezvous join client_s_activite as a on a.idactivite = n.idactivite) as sel where sel.idclient = @idClient; ";
                    conn.MySqlCommande.Connection.Open();
                    var reader = conn.MySqlCommande.ExecuteReader();
                    var lstActivite = new List<Activite>();
                    while (reader.Read())
                    {
                        // Columns 0 to 10 map the activity the same way as in the other methods.
                        // Column 2 is passed before column 1, and column 5 must hold a date while
                        // column 6 may be NULL.
                        var act = new Activite(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(1),
                            (Activite.Category)reader.GetInt16(3),
                            (Activite.Status)reader.GetInt16(4),
                            (Activite.TypeActivite)reader.GetInt16(7),
                            reader.GetDateTime(5),
                            reader.GetInt32(8));
                        // DateDu is set only when column 6 holds a value; otherwise it keeps what
                        // the constructor gave it.
                        if (!reader.IsDBNull(6)) { act.DateDu = reader.GetDateTime(6); }
                        // Column 9 is read with no null check, and the typed getters throw on
                        // database NULL, so a NULL there aborts the whole list.
                        act.Details_note = reader.GetString(9);
                        act.IdNote = reader.GetInt32(10);
                        act.DateRappel = reader.GetDateTime(11);
                        // The user name is looked up once per row from idusager_rappel, so a
                        // client with many reminders causes as many lookups.
                        act.Usager_rappel = Entites.Usager.GetNomUsagerParId(reader.GetInt32(12));
                        // The tag from column 13 chooses the label. A tag of 0 gives "Activité" or
                        // "Activity" depending on Langue.IsAnglais(); any other value gives
                        // "Rendez-vous" or "Appointment".
                        if (reader.GetInt32(13) == 0) { if (!Langue.IsAnglais()) act.TypeRappel = "Activité"; else act.TypeRappel = "Activity"; }
                        else { if (!Langue.IsAnglais()) act.TypeRappel = "Rendez-vous"; else act.TypeRappel = "Appointment"; }
                        // DetailsRappel receives n.note from column 14. This is separate from
                        // Details_note, which is column 9 of the activity row.
                        act.DetailsRappel = reader.GetString(14);
                        lstActivite.Add(act);
                    }
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstActivite;
                }
            }

            /// <summary>
            /// Returns the newest note of one activity, along with whether it has attachments, or
            /// null when the activity has no note. The database, address and pooling arguments are
            /// passed unchanged to Connexion.
            /// </summary>
            public Note GetLastNoteParIdActivite(int idactivite, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idActivite", MySqlConnector.MySqlDbType.Int32).Value = idactivite;

                    // The correlated subquery counts the note's rows in client_s_note_pj and
                    // appears as PJ, at index 17, after the 17 columns of n.*. Ordering uses
                    // n.date, while the two Prochaine methods order by n.date_note.
                    cmd.CommandText = "select n.*,(select count(pj.idnote)  from client_s_note_pj as pj where pj.idnote = n.idclient_note) PJ  from client_s_note as n  where n.idactivite = @idActivite order by n.date desc limit 1";
                    conn.MySqlCommande.Connection.Open();
                    var reader = conn.MySqlCommande.ExecuteReader();
                    Note note = null;
                    if (reader.Read())
                    {
                        // The constructor receives null for its nullable date. The real date_note
                        // from column 9 is applied afterwards, and only when it isn't NULL.
                        note = new Note(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDateTime(4),
                                        (Note.Type)reader.GetInt16(5),
                                        Convert.ToBoolean(reader.GetInt16(6)),
                                        reader.GetInt32(7), (DateTime?)null,
                                        (Activite.Status)reader.GetInt16(10),
                                       (Activite.Category)((Activite.Category)reader.GetInt16(13)));
                        if (!reader.IsDBNull(9)) { note.DateNote = reader.GetDateTime(9); }
                        note.IdUsagerModif = reader.GetInt32(11);
                        // DateDeModification is assigned null explicitly when column 12 is NULL,
                        // so it is null exactly when the row has no value there.
                        if (!reader.IsDBNull(12)) { note.DateDeModification = reader.GetDateTime(12); }
                        else { note.DateDeModification = null; }
                        // Columns 14 and 15 are not read here, so NoteDuSysteme and
                        // IdLigneCommande are not filled from the row. The two Prochaine methods
                        // do fill them.
                        note.IdUsagerDestination = reader.GetInt32(16);
                        // Example: a note with three rows in client_s_note_pj gives PJ = 3 and
                        // hasPieceJointe true; a note with none gives 0 and false.
                        if (reader.GetInt32(17) > 0) note.hasPieceJointe = true;
                        else note.hasPieceJointe = false;
                    }
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return note;
                }
            }

            /// <summary>
            /// Picks one open note (statut 0) of an activity from up to four candidates: the
            /// earliest due today, the earliest overdue, the earliest due after today, and one with
            /// no date_note. Returns null when the activity has no open note.
            /// </summary>
            public Note GetProchaineNoteParIdActivite(int idactivite, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion conn = new Connexion(database, address, pooling: pooling))
                {
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idActivite", MySqlConnector.MySqlDbType.Int32).Value = idactivite;

                    // Each branch compares date(date_note) with CURDATE(), so time of day is
                    // ignored. A note due today at 08:00 still lands in the today branch at 17:00,
                    // and one due yesterday lands in the past branch. Each branch is limited to
                    // one row, and the outer limit 1 keeps a single row of the union.
                    cmd.CommandText = "SELECT * FROM ((SELECT * FROM client_s_note AS n WHERE n.idactivite = @idActivite AND n.statut = 0 AND date(n.date_note) = DATE(CURDATE()) ORDER BY n.date_note LIMIT 1) UNION DISTINCT (SELECT * FROM client_s_note AS n WHERE n.idactivite = @idActivite AND n.statut = 0 AND date(n.date_note) < DATE(CURDATE()) ORDER BY n.date_note LIMIT 1) UNION DISTINCT (SELECT * FROM client_s_note AS n WHERE n.idactivite = @idActivite AND n.statut = 0 AND date(n.date_note) > DATE(CURDATE()) ORDER BY n.date_note LIMIT 1) UNION DISTINCT (SELECT * FROM client_s_note AS n WHERE n.idactivite = @idActivite AND n.statut = 0 AND n.date_note IS NULL ORDER BY n.date_note LIMIT 1)) AS selection limit 1";
                    conn.MySqlCommande.Connection.Open();
                    var reader = conn.MySqlCommande.ExecuteReader();
                    Note note = null;
                    if (reader.Read())
                    {
                        note = new Note(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDateTime(4),
                                        (Note.Type)reader.GetInt16(5),
                                        Convert.ToBoolean(reader.GetInt16(6)),
                                        reader.GetInt32(7), (DateTime?)null,
                                        (Activite.Status)reader.GetInt16(10),
                                        (Activite.Category)((Activite.Category)reader.GetInt16(13)));
                        // DateNote is taken from column 9 only when it isn't NULL, so an undated
                        // candidate comes back with DateNote as the constructor left it.
                        if (!reader.IsDBNull(9)) { note.DateNote = reader.GetDateTime(9); }
                        note.IdUsagerModif = reader.GetInt32(11);
                        if (!reader.IsDBNull(12)) { note.DateDeModification = reader.GetDateTime(12); }
                        else { note.DateDeModification = null; }
                        // Column 14 is cast to Note.NoteSysteme. A C# enum cast doesn't check the
                        // value, so an integer outside the enum is kept as a plain number.
                        note.NoteDuSysteme = (Note.NoteSysteme)reader.GetInt32(14);
                        note.IdLigneCommande = reader.GetInt32(15);
                        note.IdUsagerDestination = reader.GetInt32(16);
                    }
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return note;
                }
            }

            /// <summary>
            /// Makes the same four-candidate choice as GetProchaineNoteParIdActivite, but over the
            /// notes of every activity of the client whose activity type is 0 or 1. Notes whose
            /// category is 0 or 3 are left out.
            /// </summary>
            public Note GetProchaineNoteParIdClient(int idClient)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    // These four parameters hold fixed values rather than arguments. The SQL uses
                    // them only in the activity-type and note-category filters.
                    _ = cmd.Parameters.Add("@typeGenerale", MySqlConnector.MySqlDbType.Int16).Value = 0;
                    _ = cmd.Parameters.Add("@typeTransac", MySqlConnector.MySqlDbType.Int16).Value = 1;
                    _ = cmd.Parameters.Add("@nouveauLead", MySqlConnector.MySqlDbType.Int16).Value = 0;
                    _ = cmd.Parameters.Add("@rencontre", MySqlConnector.MySqlDbType.Int16).Value = 3;

                    // The client and activity-type filters sit in each branch's join condition, so
                    // a note whose activity belongs to another client or type never joins.
                    // Example: a client with one overdue open note and one undated open note
                    // yields two candidate rows, and the outer limit 1 returns one of them.
                    cmd.CommandText = "select * from ((select n.* from client_s_note as n join client_s_activite as ac on ac.idactivite = n.idactivite and ac.idclient = @idClient and(ac.type_activite = @typeGenerale " +
                        "or ac.type_activite = @typeTransac) where n.statut = 0 and date(n.date_note) = date(curdate()) and n.categorie_note <> @nouveauLead and n.categorie_note <> @rencontre order by n.date_note limit 1) " +
                        "union distinct(select n.* from client_s_note as n join client_s_activite as ac on ac.idactivite = n.idactivite and ac.idclient = @idClient and(ac.type_activite = @typeGenerale " +
                        "or ac.type_activite = @typeTransac) where n.statut = 0 and date(n.date_note) < date(curdate()) and n.categorie_note <> @nouveauLead and n.categorie_note <> @rencontre order by n.date_note limit 1) " +
                        "union distinct(select n.* from client_s_note as n join client_s_activite as ac on ac.idactivite = n.idactivite and ac.idclient = @idClient and(ac.type_activite = @typeGenerale " +
                        "or ac.type_activite = @typeTransac) where n.statut = 0 and date(n.date_note) > date(curdate()) and n.categorie_note <> @nouveauLead and n.categorie_note <> @rencontre order by n.date_note limit 1) " +
                        "union distinct(select n.* from client_s_note as n join client_s_activite as ac on ac.idactivite = n.idactivite and ac.idclient = @idClient and(ac.type_activite = @typeGenerale " +
                        "or ac.type_activite = @typeTransac) where n.statut = 0 and n.date_note is null and n.categorie_note <> @nouveauLead and n.categorie_note <> @rencontre order by n.date_note limit 1)) as selection limit 1;";
                    conn.MySqlCommande.Connection.Open();
                    var reader = conn.MySqlCommande.ExecuteReader();
                    Note note = null;
                    if (reader.Read())
                    {
                        note = new Note(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDateTime(4),
                                        (Note.Type)reader.GetInt16(5),
                                        Convert.ToBoolean(reader.GetInt16(6)),
                                        reader.GetInt32(7), (DateTime?)null,
                                        (Activite.Status)reader.GetInt16(10),
                                        (Activite.Category)((Activite.Category)reader.GetInt16(13)));
                        if (!reader.IsDBNull(9)) { note.DateNote = reader.GetDateTime(9); }
                        note.IdUsagerModif = reader.GetInt32(11);
                        if (!reader.IsDBNull(12)) { note.DateDeModification = reader.GetDateTime(12); }
                        else { note.DateDeModification = null; }
                        // NoteDuSysteme and IdLigneCommande are filled here just as in
                        // GetProchaineNoteParIdActivite, so both Prochaine methods return the same
                        // fields.
                        note.NoteDuSysteme = (Note.NoteSysteme)reader.GetInt32(14);
                        note.IdLigneCommande = reader.GetInt32(15);
                        note.IdUsagerDestination = reader.GetInt32(16);
                    }
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return note;
                }
            }

            /// <summary>
            /// Lists every activity of one client for one transaction and activity type. An empty
            /// list means none matched.
            /// </summary>
            public List<Activite> GetLstActivitesToUpdatePourTransac(int idclient, int idtransaction, int type, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    #region
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idclient;
                    _ = cmd.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = idtransaction;
                    _ = cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = type;

                    // There is no order by, so the list follows whatever order the server returns.
                    cmd.CommandText = "select a.* from client_s_activite as a where a.idclient = @idClient and a.idtransaction = @idTransaction and a.type_activite = @type; ";

                    conn.MySqlCommande.Connection.Open();
                    var reader = conn.MySqlCommande.ExecuteReader();
                    List<Activite> lstActivite = new List<Activite>();
                    while (reader.Read())
                    {
                        Activite act = new Activite(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(1),
                            (Activite.Category)reader.GetInt16(3),
                            (Activite.Status)reader.GetInt16(4),
                            (Activite.TypeActivite)reader.GetInt16(7),
                            reader.GetDateTime(5),
                            reader.GetInt32(8));
                        // Uses the same optional DateDu and column mapping as
                        // GetLstRappelParIdClient, without the reminder columns, because only a.*
                        // is selected.
                        if (!reader.IsDBNull(6)) { act.DateDu = reader.GetDateTime(6); }
                        act.Details_note = reader.GetString(9);
                        act.IdNote = reader.GetInt32(10);
                        lstActivite.Add(act);
                    }
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstActivite;
                    #endregion
                }
            }

            /// <summary>
            /// Returns true when the client's transaction, for the given activity type, has at
            /// least one note with statut 0 and system 0.
            /// </summary>
            public bool ExisteNoteNonSystemeNonCompletePourTransac(int idclient, int idtransaction, int type, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    #region
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idclient;
                    _ = cmd.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = idtransaction;
                    _ = cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = type;

                    // limit 1 stops at the first match. The returned id is never read; only
                    // whether a row came back matters.
                    cmd.CommandText = "select n.idclient_note from client_s_activite as a " +
                        "join client_s_note as n on n.idactivite = a.idactivite where a.idclient = @idClient and a.idtransaction = @idTransaction and a.type_activite = @type and n.statut = 0 and n.system = 0 limit 1; ";

                    conn.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = conn.MySqlCommande.ExecuteReader();
                    var existenote = false;
                    if (reader.Read())
                    {
                        existenote = true;
                    }
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return existenote;
                    #endregion
                }
            }

            /// <summary>
            /// Reassigns to another user every purchase-order activity tied to the order whose
            /// referencerensatix equals the given reference.
            /// </summary>
            public void UpdateUsagerActiviteBonCommande(int idusager, int referencetransaction, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = idusager;
                    _ = cmd.Parameters.Add("@referencetransaction", MySqlConnector.MySqlDbType.Int32).Value = referencetransaction;
                    _ = cmd.Parameters.Add("@typecommande", MySqlConnector.MySqlDbType.Int16).Value = Activite.TypeActivite.boncommande;

                    // The purchase order is found by its referencerensatix and linked by c.id to
                    // activities of the purchase-order type. Every matching activity gets the new
                    // user; none match gives no change and no error.
                    cmd.CommandText = "update commande as c join client_s_activite as a on a.idtransaction = c.id and a.type_activite = @typecommande set a.idusager = @idusager where c.referencerensatix = @referencetransaction; ";

                    conn.MySqlCommande.Connection.Open();
                    // The count of updated rows returned by ExecuteNonQuery is discarded, so
                    // callers can't tell whether any activity changed.
                    cmd.ExecuteNonQuery();

                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns the first activity of a transaction that matches a category and an activity
            /// type, restricted to a client when one is given, or null when none matches.
            /// </summary>
            public Activite GetActiviteParCtc(int idclient, int idtransaction, int category, int type, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address, pooling: true))
                {
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idclient;
                    _ = cmd.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = idtransaction;
                    _ = cmd.Parameters.Add("@categorie", MySqlConnector.MySqlDbType.Int16).Value = category;
                    _ = cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = type;
                    // The five values 2, 7, 5, 4 and 6 feed the MySQL IF below. Only a requested
                    // category equal to @suivi changes how categories are matched.
                    _ = cmd.Parameters.Add("@suivi", MySqlConnector.MySqlDbType.Int16).Value = 2;
                    _ = cmd.Parameters.Add("@tache", MySqlConnector.MySqlDbType.Int16).Value = 7;
                    _ = cmd.Parameters.Add("@appel", MySqlConnector.MySqlDbType.Int16).Value = 5;
                    _ = cmd.Parameters.Add("@projet", MySqlConnector.MySqlDbType.Int16).Value = 4;
                    _ = cmd.Parameters.Add("@email", MySqlConnector.MySqlDbType.Int16).Value = 6;
                    // IF(@categorie = @suivi, ..., ...) turns a requested category of 2 into a
                    // match on any of 2, 7, 5, 4 or 6; any other category must match exactly.
                    // Example: category 5 finds only rows with categorie 5, while category 2 also
                    // finds those rows.
                    cmd.CommandText = "select a.* from client_s_activite as a where " +
                        " idtransaction = @idTransaction and if(@categorie = @suivi, categorie = @suivi or categorie = @tache or categorie = @appel or categorie = @projet or categorie = @email," +
                        "categorie = @categorie) and type_activite = @type ";
                    // The client filter is appended only for a positive id, so 0 or a negative id
                    // searches every client of the transaction. The fixed SQL ends with a space,
                    // which keeps the appended "and" separated from @type.
                    if (idclient > 0)
                    {
                        cmd.CommandText += "and idclient = @idClient";
                    }
                    conn.MySqlCommande.Connection.Open();
                    var reader = conn.MySqlCommande.ExecuteReader();
                    Activite act = null;
                    // Only the first row is read and the query has no order by, so when several
                    // activities match, the server decides which one comes back.
                    if (reader.Read())
                    {
                        act = new Activite(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(1),
                            (Activite.Category)reader.GetInt16(3),
                            (Activite.Status)reader.GetInt16(4),
                            (Activite.TypeActivite)reader.GetInt16(7),
                            reader.GetDateTime(5),
                            reader.GetInt32(8));
                        if (!reader.IsDBNull(6)) { act.DateDu = reader.GetDateTime(6); }
                        act.Details_note = reader.GetString(9);
                        act.IdNote = reader.GetInt32(10);
                    }
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return act;
                }
            }

            /// <summary>
            /// Returns the first activity of a client's transaction and activity type whose
            /// category is anything except 0, 1 and 3, or null when there is none.
            /// </summary>
            public Activite GetActiviteParCtcPourSuivi(int idclient, int idtransaction, int category, int type)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idclient;
                    _ = cmd.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = idtransaction;
                    _ = cmd.Parameters.Add("@categorie", MySqlConnector.MySqlDbType.Int16).Value = category;
                    _ = cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = type;

                    // Uses the same filters as GetActiviteExistPourSuivi, so when this returns
                    // null, that method returns false for the same client, transaction and type.
                    cmd.CommandText = "select a.* from client_s_activite as a where idclient = @idClient and idtransaction = @idTransaction and categorie != 0 and categorie != 1 and categorie != 3 and type_activite = @type; ";

                    conn.MySqlCommande.Connection.Open();
                    var reader = conn.MySqlCommande.ExecuteReader();
                    Activite act = null;
                    if (reader.Read())
                    {
                        act = new Activite(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(1),
                            (Activite.Category)reader.GetInt16(3),
                            (Activite.Status)reader.GetInt16(4),
                            (Activite.TypeActivite)reader.GetInt16(7),
                            reader.GetDateTime(5),
                            reader.GetInt32(8));
                        if (!reader.IsDBNull(6)) { act.DateDu = reader.GetDateTime(6); }
                        act.Details_note = reader.GetString(9);
                        act.IdNote = reader.GetInt32(10);
                    }
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return act;
                }
            }

            /// <summary>
            /// Returns the id of the client that owns an activity, or 0 when no activity has that
            /// id, so a result of 0 can't be told apart from a stored client id of 0.
            /// </summary>
            public int getIdClientParIdActivite(int idactivite, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    var cmd = conn.MySqlCommande;
                    _ = cmd.Parameters.Add("@idActivite", MySqlConnector.MySqlDbType.Int32).Value = idactivite;

                    cmd.CommandText = "select idclient from client_s_activite where idactivite = @idActivite ";
                    conn.MySqlCommande.Connection.Open();
                    var reader = conn.MySqlCommande.ExecuteReader();
                    int idclient = 0;
                    if (reader.Read())
                    {
                        idclient = reader.GetInt32(0);
                    }
                    conn.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return idclient;
                }
            }

        }
    }
}
