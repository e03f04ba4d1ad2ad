/*
 * Reads client notes, activity notes, transaction signatures and general activities from MySQL and
 * turns each row into a Note or Activite object. Each method creates its own Connexion in a using
 * block, takes its MySqlCommand, binds parameters, sets or appends the SQL text, opens the
 * connection and walks the reader by column ordinal. It then closes the connection and clears the
 * parameters before returning the list. The ordinals read in each loop are tied to the order of
 * columns in that method's select, including the ones expanded from n.*, rv.* or *, so changing a
 * select list or a table's column order shifts every later ordinal. The methods share no state
 * with each other.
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
        public partial class Client
        {
            /// <summary>
            /// Builds a union of up to three row kinds for one client. TypeLigne 0 rows are the
            /// client's notes that have no transaction, and they are emitted only when reference is
            /// blank. TypeLigne 1 rows are one header row per transaction. TypeLigne 2 rows are the
            /// detail notes of those transactions. Word, reference prefix and date filters narrow
            /// the rows, and the final order puts each transaction's header just before its
            /// details.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.Note> GetLstNoteParIdClientUpdate(int idClient, string noteSearch, string reference, string strDateNote)
            {
                // The using block disposes the connexion when the method leaves, whether it
                // returns normally or throws.
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion())
                {
                    // The query text is appended with += to whatever CommandText this command
                    // already holds, so the select parts below are concatenated in the order they
                    // run.
                    MySqlCommand cmd = connexion.MySqlCommande;
                    //Requetes de plusieurs tables
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    if (!String.IsNullOrWhiteSpace(noteSearch))
                        cmd.Parameters.Add("@noteSearch", MySqlDbType.String).Value = String.Format("%{0}%", noteSearch);
                    // The reference becomes a prefix pattern: "AB12" gives "AB12%", so the LIKE at
                    // the header and detail selects matches any reference that starts with AB12.
                    if (!String.IsNullOrWhiteSpace(reference))
                        cmd.Parameters.Add("@reference", MySqlDbType.String).Value = String.Format("{0}%", reference);

                    // A value of 0 in year, month or day means "no filter on that part". These
                    // three values drive both the parameters added below and the SQL clauses added
                    // later.
                    int year = 0;
                    int month = 0;
                    int day = 0;

                    // Only lengths 8 (yyyyMMdd), 6 (yyyyMM) and 4 (yyyy) are split into parts. Any
                    // other length of 4 or more, such as 5 or 7, leaves all three parts at 0, so
                    // no date filter is applied.
                    if (!String.IsNullOrWhiteSpace(strDateNote) && strDateNote.Length >= 4)
                    {

                        { //yyyyMMdd
                            // A FormatException from non-digit text is swallowed, and parts parsed
                            // before the failure keep their values. For a 6-character value whose
                            // last two characters are not digits, year is set before month throws,
                            // so only the year filter applies. A part such as "-1" parses to a
                            // negative number and is ignored by the > 0 checks.
                            try
                            {
                                if (strDateNote.Length == 8)
                                {
                                    year = Convert.ToInt32(strDateNote.Substring(0, 4));
                                    month = Convert.ToInt32(strDateNote.Substring(4, 2));
                                    day = Convert.ToInt32(strDateNote.Substring(6, 2));
                                }
                                else if (strDateNote.Length == 6)//yyyyMM
                                {
                                    year = Convert.ToInt32(strDateNote.Substring(0, 4));
                                    month = Convert.ToInt32(strDateNote.Substring(4, 2));
                                }
                                else if (strDateNote.Length == 4)
                                    year = Convert.ToInt32(strDateNote);
                            }
                            catch (FormatException)
                            {
                            }

                            // Each parameter is added under the same > 0 condition that later adds
                            // its SQL clause, so every @yearNote, @monthNote or @dayNote in the
                            // text has a bound value. The values are not range-checked: a month of
                            // 13 is bound as given and matches no row.
                            if (year > 0)
                                cmd.Parameters.Add("@yearNote", MySqlDbType.Int32).Value = year;
                            if (month > 0)
                                cmd.Parameters.Add("@monthNote", MySqlDbType.Int32).Value = month;
                            if (day > 0)
                                cmd.Parameters.Add("@dayNote", MySqlDbType.Int32).Value = day;
                        }
                    }

                    //Query pour modifier si la reference est rempli
                    if (String.IsNullOrWhiteSpace(reference)) //Reference vide
                    {
                        //La première requete est les notes des clients
                        cmd.CommandText +=
                            "select " +
                            " n.idtransaction IdTransaction, " +
                            " '' Transaction, " +
                            " n.titre, " +
                            " n.note, " +
                            " n.date Date, " +
                            " ifnull(concat(u.prenom, ' ', u.nom), '') Usager, " +
                            "0 TypeLigne, " +
                            "(select count(pj.idnote) from client_s_note_pj as pj where pj.idnote = n.idclient_note) PJ," +
                            "n.idclient_note idNote, " +
                            "n.afficher_facturation Facturation, " +
                            "n.date_modification Modif," +
                            "n.idusager IdUsager," +
                            "n.category Category," +
                            "n.statut Statut," +
                            "n.datecompleteannule DateTerminaison,n.date_du DateDu " +
                            "from client_s_note as n " +
                            "join usager as u on u.id = n.idusager where n.idclient = @idClient and n.idtransaction is null ";

                        // Each space-separated word becomes its own LIKE '%word%' test on note
                        // plus title, and the tests are joined with AND, so a row must contain
                        // every word in any order. For example, "retard facture" gives @noteMot0 =
                        // '%retard%' and @noteMot1 = '%facture%'. Apostrophes inside a word are
                        // replaced by spaces in the pattern.
                        if (!String.IsNullOrWhiteSpace(noteSearch))
                        {
                            string[] arrStrNoteSearch = noteSearch.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            int indexMot = 0;
                            foreach (var n in arrStrNoteSearch)
                            {
                                string nomParam = "@noteMot" + indexMot++;
                                // The detail select further down generates the same @noteMot0,
                                // @noteMot1… names from the same words. This check keeps a single
                                // parameter per name in the collection, and both selects use it.
                                if (!cmd.Parameters.Contains(nomParam))
                                    cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + n.Replace('\'', ' ') + "%";
                                // These conditions land after the first select's WHERE and before
                                // "union all", so they filter only the TypeLigne 0 rows.
                                cmd.CommandText += "and ifnull(concat(n.note,' ',n.titre),'') like " + nomParam + " ";
                            }
                        }
                        // The date clauses reuse the year, month and day parsed above. A date
                        // string that yielded only zeros adds no clause.
                        if (!String.IsNullOrWhiteSpace(strDateNote))
                        {
                            if (year > 0)
                                cmd.CommandText += "and year(n.date) = @yearNote ";
                            if (month > 0)
                                cmd.CommandText += "and month(n.date) = @monthNote ";
                            if (day > 0)
                                cmd.CommandText += "and day(n.date) = @dayNote ";
                        }
                        // "union all" is appended only when the first select was written, so the
                        // text never begins with a union. All three selects produce 16 columns in
                        // the same order, which the union requires.
                        cmd.CommandText += "union all ";
                    }

                    //La seconde table est les notes de transactions
                    cmd.CommandText +=
                        "select " +
                        "n.idtransaction IdTransaction, " +
                        "t.reference Transaction, " +
                        "'', " +
                        "'', " +
                        "null Date, " +
                        "'' Usager, " +
                        "1 TypeLigne, " +
                        "0 PJ, " +
                        "n.idclient_note idNote,'','','','','','','' " +
                        "from client_s_note as n " +
                        "join usager as u on u.id = n.idusager " +
                        "join transactions as t on t.idtransactions = n.idtransaction where n.idclient = @idClient and n.idtransaction is not null ";
                    // The header select gets only the reference filter, not the word or date
                    // filters. A transaction can therefore have a header row while every one of
                    // its detail rows is filtered out.
                    if (!String.IsNullOrWhiteSpace(reference))
                        cmd.CommandText += "and t.reference like @reference ";
                    // Grouping by idtransaction collapses the header select to one row per
                    // transaction. Its empty-string and literal columns fill positions 2 through
                    // 15, so its shape matches the other selects.
                    cmd.CommandText +=
                        "group by n.idtransaction " +
                        "union all " +
                        //La troisième est le details des notes de transactions
                        "select " +
                        "n.idtransaction IdTransaction, " +
                        "t.reference Transaction, " +
                        "n.titre, " +
                        "n.note, " +
                        "n.date Date, " +
                        "ifnull(concat(u.prenom, ' ', u.nom), '') Usager, " +
                        "2 TypeLigne," +
                        "(select count(pj.idnote) from client_s_note_pj as pj where pj.idnote = n.idclient_note) PJ, " +
                        "n.idclient_note idNote," +
                        "n.afficher_facturation Facturation, " +
                        "n.date_modification Modif," +
                        "n.idusager IdUsager," +
                        "n.category Category," +
                        "n.statut Statut," +
                        "n.datecompleteannule DateTerminaison,n.date_du DateDu " +
                        "from client_s_note as n " +
                        "join usager as u on u.id = n.idusager " +
                        "join transactions as t on t.idtransactions = n.idtransaction where n.idclient = @idClient and n.idtransaction is not null ";
                    // The detail rows get the same reference prefix filter, so they come from the
                    // same set of transactions as the header rows.
                    if (!String.IsNullOrWhiteSpace(reference))
                        cmd.CommandText += "and t.reference like @reference ";
                    // The word loop repeats the first select's naming, so @noteMot0 and the
                    // following names refer to the parameters already added there.
                    if (!String.IsNullOrWhiteSpace(noteSearch))
                    {
                        string[] arrStrNoteSearch = noteSearch.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int indexMot = 0;
                        foreach (var n in arrStrNoteSearch)
                        {
                            string nomParam = "@noteMot" + indexMot++;
                            if (!cmd.Parameters.Contains(nomParam))
                                cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + n.Replace('\'', ' ') + "%";
                            cmd.CommandText += "and ifnull(concat(n.note,' ',n.titre),'') like " + nomParam + " ";
                        }
                    }
                    // Date clauses for the detail rows, added under the same conditions as the
                    // parameters.
                    if (!String.IsNullOrWhiteSpace(strDateNote))
                    {
                        if (year > 0)
                            cmd.CommandText += "and year(n.date) = @yearNote ";
                        if (month > 0)
                            cmd.CommandText += "and month(n.date) = @monthNote ";
                        if (day > 0)
                            cmd.CommandText += "and day(n.date) = @dayNote ";
                    }
                    // MySQL sorts NULL first in ascending order, so the client-only notes (NULL
                    // IdTransaction) come first. For each transaction, TypeLigne 1 then puts the
                    // header before the TypeLigne 2 details, and Date desc lists the newest detail
                    // first.
                    cmd.CommandText +=
                        "order by IdTransaction, TypeLigne, Date desc;";

                    // The connection is opened only after the whole text and every parameter are
                    // in place.
                    cmd.Connection.Open();
                    MySqlDataReader mydata = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Client.Note> lstNote = new List<RENSATIX.Comptabilite.Client.Note>();

                    while (mydata.Read())
                    {
                        // Column 6 is the literal TypeLigne 0, 1 or 2, cast to the note's
                        // virtual-mode type.
                        RENSATIX.Comptabilite.Client.Note n = new RENSATIX.Comptabilite.Client.Note((RENSATIX.Comptabilite.Client.Note.TypeVirtualMode)mydata.GetInt16(6));
                        // IdTransaction is NULL for client-only notes, so both transaction fields
                        // keep the defaults the constructor gave them. Otherwise the same value
                        // goes into IdTransaction and IdTransactionNote.
                        if (!mydata.IsDBNull(0))
                        {
                            n.IdTransaction = mydata.GetInt32(0); //Sers aussi pour le Idtransaction;
                            n.IdTransactionNote = (int?)mydata.GetInt32(0);
                        }
                        if (!mydata.IsDBNull(1))
                            n.Transaction = mydata.GetString(1);
                        if (!mydata.IsDBNull(2))
                            n.Titre = mydata.GetString(2);
                        if (!mydata.IsDBNull(3))
                            n.Corps = mydata.GetString(3);
                        if (!mydata.IsDBNull(4))
                            n.Date = mydata.GetDateTime(4);
                        if (!mydata.IsDBNull(5))
                            n.Usager = mydata.GetString(5);
                        // Column 7 holds the attachment count, which is the literal 0 on header
                        // rows, so a header never reports an attachment.
                        if (mydata.GetInt16(7) != 0) //Pieces jointe count
                        {
                            n.hasPieceJointe = true;
                        }
                        else
                        {
                            n.hasPieceJointe = false;
                        }
                        // Column 8 is n.idclient_note in all three selects and is read without a
                        // null check. On a header row the grouped query supplies the value from
                        // one of that transaction's notes.
                        n.IdNote = mydata.GetInt32(8);

                        // On header rows, columns 9 to 15 are empty strings rather than NULL.
                        // IsDBNull alone would let them through, so the whitespace test on the
                        // string form skips them before the typed read.
                        if (!mydata.IsDBNull(9))
                            if (!String.IsNullOrWhiteSpace(mydata.GetString(9)))
                                n.AfficherFacturation = Convert.ToBoolean(mydata.GetInt16(9));

                        // The modification date is read only when column 10 is neither NULL nor
                        // blank, and it stays unset otherwise.
                        if (!mydata.IsDBNull(10))
                            if (!String.IsNullOrWhiteSpace(mydata.GetString(10)))
                                n.DateDeModification = (DateTime?)mydata.GetDateTime(10);
                        // Column 11 is the note author's user id on client and detail rows.
                        if (!mydata.IsDBNull(11))
                            if (!String.IsNullOrWhiteSpace(mydata.GetString(11)))
                                n.IdUsager = mydata.GetInt32(11);

                        // Column 14 is datecompleteannule, and it follows the same two-step check
                        // as the other optional columns.
                        if (!mydata.IsDBNull(14))
                            if (!String.IsNullOrWhiteSpace(mydata.GetString(14)))
                                n.DatecompleteAnnule = (DateTime?)mydata.GetDateTime(14);
                        // Column 15 is date_du.
                        if (!mydata.IsDBNull(15))
                            if (!String.IsNullOrWhiteSpace(mydata.GetString(15)))
                                n.DateDu = (DateTime?)mydata.GetDateTime(15);

                        lstNote.Add(n);
                    }
                    // Clearing the parameters after the read leaves no values from this call on
                    // the command that the connexion provided.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstNote;
                }

            }

            /// <summary>
            /// Loads up to 500 notes of one activity, newest first. Each note carries its
            /// attachment count, its optional rendez-vous, the creator's and modifier's user names,
            /// the participant list and the attachment names. database and address go straight to
            /// the Connexion constructor and are null when the caller omits them.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.Note> GetLstNoteParIdActivite(int idactivite, string database = null, string address = null)
            {
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion(database,address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = idactivite;

                    // The reader expects n.* to fill ordinals 0 to 16, followed by PJ at 17, rv.*
                    // at 18 to 26, the creator name at 27, the modifier name at 28, Participants
                    // at 29 and NomPJ at 30. The inner join on usager drops notes whose creator
                    // has no matching row. The left joins yield NULL rendez-vous columns and a
                    // NULL modifier name when there is no match.
                    cmd.CommandText = "select n.*,(select count(pj.idnote)  from client_s_note_pj as pj where pj.idnote = n.idclient_note) PJ," +
                        "rv.*,u.nomusager,ue.nomusager,if(rv.idnote_rendezvous is null,null,(select group_concat(participant separator ', ') " +
                        "from client_s_note_rendezvous_participants where idnote = rv.idnote_rendezvous)) Participants," +
                        "(select group_concat(pj.nom separator ', ') from client_s_note_pj as pj where pj.idnote = n.idclient_note) NomPJ " +
                        "from client_s_note as n left join client_s_note_rendezvous as rv on rv.idnote_rendezvous = n.idclient_note join usager as u " +
                        "on u.id = n.idusager left join usager as ue on ue.id = n.idusager_modif where n.idactivite = @idActivite order by n.date desc limit 500;";
                    cmd.Connection.Open();
                    MySqlDataReader mydata = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Client.Note> lstNote = new List<RENSATIX.Comptabilite.Client.Note>();

                    while (mydata.Read())
                    {
                        // The constructor reads columns 0 to 7, 10 and 13 with no null checks, so
                        // these note columns must be non-NULL or the typed read throws. Its ninth
                        // argument is always null here.
                        RENSATIX.Comptabilite.Client.Note n = new RENSATIX.Comptabilite.Client.Note(mydata.GetInt32(0), mydata.GetInt32(1), mydata.GetString(2),
                            mydata.GetString(3), mydata.GetDateTime(4), (RENSATIX.Comptabilite.Client.Note.Type)mydata.GetInt16(5), Convert.ToBoolean(mydata.GetInt16(6)), mydata.GetInt32(7), null,
                            (RENSATIX.Comptabilite.Client.Activite.Status)mydata.GetInt16(10), 
                            (RENSATIX.Comptabilite.Client.Activite.Category)mydata.GetInt16(13)

                            );
                        // Column 8 becomes a boolean: 0 gives false and any other value gives
                        // true.
                        n.Statut = Convert.ToBoolean(mydata.GetInt16(8));
                        //Sert a avoir la date de remplacement de la note
                        if (!mydata.IsDBNull(9))
                        {
                            // DateNote is assigned only when column 9 has a value. Otherwise it
                            // keeps whatever the constructor set.
                            n.DateNote = (DateTime?)mydata.GetDateTime(9);
                        }

                        // Column 11 is read with no null check, so it must hold a value for every
                        // note.
                        n.IdUsagerModif = mydata.GetInt32(11);



                        // DateDeModification is set explicitly to null when column 12 is NULL.
                        if (!mydata.IsDBNull(12))
                        {
                            n.DateDeModification = (DateTime?)mydata.GetDateTime(12);
                        }
                        else
                        {
                            n.DateDeModification = null;
                        }

                        // Column 14 is cast straight to NoteSysteme.
                        n.NoteDuSysteme = (RENSATIX.Comptabilite.Client.Note.NoteSysteme)mydata.GetInt16(14);

                        //Modif pour le suivit des commandes
                        n.IdLigneCommande = mydata.GetInt32(15);

                        //Modif pour le non de l'usager de destination dans la note d'activite
                        n.IdUsagerDestination = mydata.GetInt32(16);

                        // Column 17 is the count of client_s_note_pj rows for the note, so a count
                        // of 2 gives true and 0 gives false.
                        if (mydata.GetInt32(17) > 0)
                        {
                            n.hasPieceJointe = true;
                        }
                        else
                        {
                            n.hasPieceJointe = false;
                        }

                        // A non-NULL column 18 means the left join found a rendez-vous. Only then
                        // is rv built, from columns 18 to 25.
                        if (!mydata.IsDBNull(18))
                        {
                            n.rv = new Comptabilite.Client.Note.RendezVousNote(mydata.GetInt32(18), mydata.GetInt32(19), mydata.GetDateTime(20),
                      (RENSATIX.Comptabilite.Client.Note.RendezVousNote.StatutRV)mydata.GetInt16(21), mydata.GetString(22), mydata.GetDateTime(23), Convert.ToBoolean(mydata.GetInt16(24)),
                      (RENSATIX.Comptabilite.Client.Note.RendezVousNote.TempsRappel)mydata.GetInt32(25));
                            // EntryID becomes an empty string rather than null when column 26 is
                            // NULL.
                            if (!mydata.IsDBNull(26))
                            {
                                n.rv.EntryID = mydata.GetString(26);
                            }
                            else
                            {
                                n.rv.EntryID = String.Empty;
                            }
                            // Column 29 is NULL when the rendez-vous has no participant rows, and
                            // Participants is then left unset.
                            if (!mydata.IsDBNull(29))
                                n.rv.Participants = mydata.GetString(29);
                            // The flag is set to true once column 29 has been read, including when
                            // it was NULL.
                            n.rv.requeteParticipantsDone = true;


                        }
                        //Nom Usager
                        n.NomUsager = mydata.GetString(27);
                        // The modifier's name exists only when idusager_modif matched a user
                        // through the left join.
                        if (!mydata.IsDBNull(28))
                            n.NomUsagerModification = mydata.GetString(28);

                        // A note with an empty or whitespace body takes the comma-joined
                        // attachment names instead. For example, attachments named a.pdf and b.pdf
                        // give the body "a.pdf, b.pdf".
                        if (String.IsNullOrWhiteSpace(n.Corps) && !mydata.IsDBNull(30))
                            n.Corps = mydata.GetString(30);

                        lstNote.Add(n);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstNote;
                }
            }

            public List<RENSATIX.Comptabilite.Client.Note> GetLstNotePourActiviteGenerales(int idclient)
            {
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
                    // @type is fixed at 0, so only activities of that type are joined.
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;

                    // The activity join is placed before the rendez-vous and user joins, and the
                    // select list is unchanged, so ordinals 0 to 30 mean the same as in the
                    // activity reader.
                    cmd.CommandText = "select n.*,(select count(pj.idnote)  from client_s_note_pj as pj where pj.idnote = n.idclient_note) PJ," +
                        "rv.*,u.nomusager,ue.nomusager,if(rv.idnote_rendezvous is null,null,(select group_concat(participant separator ', ') " +
                        "from client_s_note_rendezvous_participants where idnote = rv.idnote_rendezvous)) Participants," +
                        "(select group_concat(pj.nom separator ', ') from client_s_note_pj as pj where pj.idnote = n.idclient_note) NomPJ " +
                        "from client_s_note as n " +
                        "join client_s_activite as a on a.idactivite = n.idactivite and a.idclient = @idClient and a.idtransaction = 0 and a.type_activite = @type " +
                        "left join client_s_note_rendezvous as rv on rv.idnote_rendezvous = n.idclient_note join usager as u " +
                        "on u.id = n.idusager left join usager as ue on ue.id = n.idusager_modif order by n.date desc limit 500;";
                    cmd.Connection.Open();
                    MySqlDataReader mydata = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Client.Note> lstNote = new List<RENSATIX.Comptabilite.Client.Note>();

                    while (mydata.Read())
                    {
                        // Columns 0 to 7, 10 and 13 must be non-NULL for the constructor arguments
                        // to read.
                        RENSATIX.Comptabilite.Client.Note n = new RENSATIX.Comptabilite.Client.Note(mydata.GetInt32(0), mydata.GetInt32(1), mydata.GetString(2),
                            mydata.GetString(3), mydata.GetDateTime(4), (RENSATIX.Comptabilite.Client.Note.Type)mydata.GetInt16(5), Convert.ToBoolean(mydata.GetInt16(6)), mydata.GetInt32(7), null,
                            (RENSATIX.Comptabilite.Client.Activite.Status)mydata.GetInt16(10), 
                            (RENSATIX.Comptabilite.Client.Activite.Category)mydata.GetInt16(13)

                            );
                        // Column 8 as a boolean: 0 gives false and any other value gives true.
                        n.Statut = Convert.ToBoolean(mydata.GetInt16(8));
                        //Sert a avoir la date de remplacement de la note
                        if (!mydata.IsDBNull(9))
                        {
                            // DateNote is changed only when column 9 has a value.
                            n.DateNote = (DateTime?)mydata.GetDateTime(9);
                        }

                        // Column 11 is read with no null check.
                        n.IdUsagerModif = mydata.GetInt32(11);



                        // DateDeModification is null when column 12 is NULL.
                        if (!mydata.IsDBNull(12))
                        {
                            n.DateDeModification = (DateTime?)mydata.GetDateTime(12);
                        }
                        else
                        {
                            n.DateDeModification = null;
                        }

                        // Column 14 is cast to NoteSysteme.
                        n.NoteDuSysteme = (RENSATIX.Comptabilite.Client.Note.NoteSysteme)mydata.GetInt16(14);

                        //Modif pour le suivit des commandes
                        n.IdLigneCommande = mydata.GetInt32(15);

                        //Modif pour le non de l'usager de destination dans la note d'activite
                        n.IdUsagerDestination = mydata.GetInt32(16);

                        // Column 17 is the attachment count, and any count above 0 sets the flag.
                        if (mydata.GetInt16(17) > 0)
                        {
                            n.hasPieceJointe = true;
                        }
                        else
                        {
                            n.hasPieceJointe = false;
                        }

                        // rv is built only when the rendez-vous left join matched.
                        if (!mydata.IsDBNull(18))
                        {
                            n.rv = new Comptabilite.Client.Note.RendezVousNote(mydata.GetInt32(18), mydata.GetInt32(19), mydata.GetDateTime(20),
(RENSATIX.Comptabilite.Client.Note.RendezVousNote.StatutRV)mydata.GetInt16(21), mydata.GetString(22), mydata.GetDateTime(23), Convert.ToBoolean(mydata.GetInt16(24)),
(RENSATIX.Comptabilite.Client.Note.RendezVousNote.TempsRappel)mydata.GetInt32(25));
                            // An empty string stands in for a NULL EntryID.
                            if (!mydata.IsDBNull(26))
                            {
                                n.rv.EntryID = mydata.GetString(26);
                            }
                            else
                            {
                                n.rv.EntryID = String.Empty;
                            }
                            // Participants stays unset when column 29 is NULL.
                            if (!mydata.IsDBNull(29))
                                n.rv.Participants = mydata.GetString(29);
                            // The flag is set to true once column 29 has been read.
                            n.rv.requeteParticipantsDone = true;
                        }
                        //Nom Usager
                        n.NomUsager = mydata.GetString(27);
                        // The modifier name is present only when the left join on idusager_modif
                        // matched.
                        if (!mydata.IsDBNull(28))
                            n.NomUsagerModification = mydata.GetString(28);

                        // A blank body is replaced by the attachment names from column 30 when
                        // that column is not NULL.
                        if (String.IsNullOrWhiteSpace(n.Corps) && !mydata.IsDBNull(30))
                            n.Corps = mydata.GetString(30);

                        lstNote.Add(n);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstNote;
                }
            }

            /// <summary>
            /// Turns a transaction's signatures into synthetic Note rows. There is one row per
            /// signed delivery of the transaction, plus one for a pickup signature and one for a
            /// transaction signature when those rows exist. Each union branch produces 19 columns:
            /// the first 16 follow the note ordinals the activity readers use, then the signature
            /// kind, the reference id and the base30 data.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.Note> GetLstNoteSignatureParIdTransaction(int idtransaction)
            {
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idtransaction;
                    // Column 16 tells the branches apart: 0 for a delivery, 1 for a pickup and 2
                    // for a transaction. Column 17 is the delivery id for kind 0 and the
                    // transaction id for kinds 1 and 2. A delivery with a NULL date gets
                    // '0001-01-01', and a pickup always gets that value. The body is "Signature "
                    // followed by the delivery number or the transaction reference.
                    cmd.CommandText =
                        "SELECT 0, 1, 'Signature', CONCAT('Signature ', l.numero), ifnull(sl.date, '0001-01-01'), 0, 0, 0, 1, '0001-01-01', - 1, 1, NULL, 1, 0, 0, 0, sl.idlivraison, sl.base30 FROM livraisons AS l JOIN signature_livraison AS sl ON sl.idlivraison = l.idlivraisons WHERE l.idtransaction = @idTransac " +
                        "UNION ALL " +
                        "SELECT 0, 1, 'Signature', CONCAT('Signature ', t.reference), '0001-01-01', 0, 0, 0, 1, '0001-01-01', - 1, 1, NULL, 1, 0, 0, 1, t.idtransactions, sc.base30 FROM transactions AS t JOIN signature_cueillette AS sc ON sc.idtransaction = t.idtransactions WHERE t.idtransactions = @idTransac " +
                        "UNION ALL " +
                        "SELECT 0, 1, 'Signature', CONCAT('Signature ', t.reference), st.date, 0, 0, 0, 1, '0001-01-01', - 1, 1, NULL, 1, 0, 0, 2, t.idtransactions, st.base30 FROM transactions AS t JOIN signature_transaction AS st ON st.idtransaction = t.idtransactions WHERE t.idtransactions = @idTransac";

                    cmd.Connection.Open();
                    MySqlDataReader mydata = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Client.Note> lstNote = new List<RENSATIX.Comptabilite.Client.Note>();

                    while (mydata.Read())
                    {
                        // The constructor reads the same ordinals as the activity readers, and the
                        // literal columns in the query supply those positions.
                        RENSATIX.Comptabilite.Client.Note n = new RENSATIX.Comptabilite.Client.Note(mydata.GetInt32(0), mydata.GetInt32(1), mydata.GetString(2),
                            mydata.GetString(3), mydata.GetDateTime(4), (RENSATIX.Comptabilite.Client.Note.Type)mydata.GetInt16(5), Convert.ToBoolean(mydata.GetInt16(6)), mydata.GetInt32(7), null,
                            (RENSATIX.Comptabilite.Client.Activite.Status)mydata.GetInt16(10), 
                            (RENSATIX.Comptabilite.Client.Activite.Category)mydata.GetInt16(13)

                            );
                        // Column 8 is the literal 1 in every branch, so Statut is always true.
                        n.Statut = Convert.ToBoolean(mydata.GetInt16(8));
                        //Sert a avoir la date de remplacement de la note
                        if (!mydata.IsDBNull(9))
                        {
                            // Column 9 is a literal and never NULL, so DateNote is always set.
                            n.DateNote = (DateTime?)mydata.GetDateTime(9);
                        }

                        // Column 11 is the literal 1 in every branch.
                        n.IdUsagerModif = mydata.GetInt32(11);



                        // Column 12 is the literal NULL, so this always takes the else branch and
                        // leaves DateDeModification null.
                        if (!mydata.IsDBNull(12))
                        {
                            n.DateDeModification = (DateTime?)mydata.GetDateTime(12);
                        }
                        else
                        {
                            n.DateDeModification = null;
                        }

                        // Column 14 is the literal 0 in every branch.
                        n.NoteDuSysteme = (RENSATIX.Comptabilite.Client.Note.NoteSysteme)mydata.GetInt16(14);

                        //Modif pour le suivit des commandes
                        n.IdLigneCommande = mydata.GetInt32(15);

                        // Savoir que c'est une PJ
                        n.hasPieceJointe = true;
                        // Every signature row is flagged both as having an attachment and as a
                        // signature.
                        n.EstSignature = true;
                        // The kind 0, 1 or 2 from column 16 is cast to TypeSignature.
                        n.TypeDeSignature = (Comptabilite.Client.Note.TypeSignature)mydata.GetInt16(16);
                        // The reference id from column 17 is a delivery id or a transaction id,
                        // depending on the kind.
                        n.ReferenceSignature = mydata.GetInt32(17);
                        // base30 is read with no null check, so a NULL value in a signature table
                        // would throw here.
                        n.SignatureBase30 = mydata.GetString(18); 

                        lstNote.Add(n);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstNote;
                }
            }

            /// <summary>
            /// Lists a client's activities that have no transaction (idtransaction = 0). Grouping
            /// by idtransaction and categorie gives one row per category, and MySQL takes the
            /// non-grouped columns from one row of each group.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.Activite> GetLstActiviteParIdClientDgvGenerales(int idClient, string reference)
            {
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;

                    // SELECT * must supply exactly ordinals 0 to 8 for the reads below, which
                    // places Reference at 9, TypeLigne at 10 and PJ at 11. PJ counts the
                    // client_s_note_pj rows whose idnote equals the activity id.
                    cmd.CommandText +=
                            "SELECT *,'' Reference,0 TypeLigne,(select count(pj.idnote) from client_s_note_pj as pj where pj.idnote = a.idactivite) PJ FROM client_s_activite as a " +
                            " where a.idclient = @idClient and idtransaction = 0 group by a.idtransaction, a.categorie ";

                    // Every row has idtransaction 0 and TypeLigne 0, so the order is effectively
                    // by categorie, then by date_du descending.
                    cmd.CommandText += "order by idtransaction,TypeLigne,categorie,date_du desc ";

                    cmd.Connection.Open();
                    MySqlDataReader mydata = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Client.Activite> lstActivite = new List<RENSATIX.Comptabilite.Client.Activite>();
                    while (mydata.Read())
                    {
                        // The constructor receives column 0, then column 2, then column 1. The
                        // arguments also include columns 3, 4 and 7 as enum casts, column 5 as a
                        // date and column 8, all read with no null checks.
                        RENSATIX.Comptabilite.Client.Activite a = new RENSATIX.Comptabilite.Client.Activite(
                            mydata.GetInt32(0), mydata.GetInt32(2), mydata.GetInt32(1), (RENSATIX.Comptabilite.Client.Activite.Category)mydata.GetInt16(3),
                        (RENSATIX.Comptabilite.Client.Activite.Status)mydata.GetInt16(4), (RENSATIX.Comptabilite.Client.Activite.TypeActivite)mydata.GetInt16(7),
                        mydata.GetDateTime(5), mydata.GetInt32(8));

                        // DateDu is assigned only when column 6 has a value.
                        if (!mydata.IsDBNull(6))
                        {
                            a.DateDu = (DateTime?)mydata.GetDateTime(6);
                        }

                        // Column 9 is the literal '', so IsNullOrEmpty is true for it and
                        // ReferenceTransaction is not assigned from it.
                        if (!mydata.IsDBNull(9))
                        {
                            if (!String.IsNullOrEmpty(mydata.GetString(9)))
                            {
                                a.ReferenceTransaction = Convert.ToString(mydata.GetInt32(9));
                            }
                        }

                        // Column 10 is the literal 0 and is cast to the activity's virtual-mode
                        // type.
                        if (!mydata.IsDBNull(10))
                            a.TypeLigne = (RENSATIX.Comptabilite.Client.Activite.TypeVirtualMode)mydata.GetInt16(10);

                        // Column 11 is the attachment count, and any count above 0 sets
                        // HasPieceJointe.
                        if (mydata.GetInt32(11) > 0)
                        {
                            a.HasPieceJointe = true;
                        }
                        else
                        {
                            a.HasPieceJointe = false;
                        }

                        lstActivite.Add(a);
                    }
                    // The parameters are cleared after reading, as in the other methods.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstActivite;
                }

            }

        }

    }
}
