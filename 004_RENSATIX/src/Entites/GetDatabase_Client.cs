/*
 * Reads client notes and the records attached to them from MySQL tables: attachments, reminders,
 * appointments, participants, client activities and transactions. Each method works alone. It
 * opens its own Connexion, binds typed parameters on the command that Connexion exposes, runs a
 * single select, and maps each row by column position into a Comptabilite model object. Because
 * most queries use select * and read columns by index, every method depends on the column order of
 * its table. Single-object lookups return null when no row matches, and getProchainDatePourRDV
 * returns its default date in that case. List lookups return an empty list, and the two existence
 * checks return false. The methods share no state between calls.
 */
using System;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Client
        {
            /// <summary>
            /// Retournes un liste piece jointe parIdNote.
            /// </summary>
            public System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.PieceJointe> GetLstPieceJointe(int idNote, string database = null, string address = null)
            {
                // The Connexion is created inside a using block, so it is disposed when the method
                // returns or throws. The database and address arguments pass straight through. The
                // third argument takes the same value that getProchainDatePourRDV fills from its
                // pooling parameter.
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    // The command object comes from the Connexion, and the whole query below is
                    // built on it: parameters, text, opening and reading.
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    // The note id is bound as a typed Int32 parameter, so the value never becomes
                    // part of the SQL text.
                    cmd.Parameters.Add("@idNote", MySqlConnector.MySqlDbType.Int32).Value = idNote;

                    // The columns are read by position below, so client_s_note_pj must keep this
                    // order: integers at 0 and 1, a string at 2, the binary content at 3 and a
                    // string at 4.
                    cmd.CommandText = "select * from client_s_note_pj where idnote = @idNote;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.PieceJointe> _lstPieceJointe
                        = new System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.PieceJointe>();

                    // Each matching row becomes one PieceJointe. When the note has no attachment
                    // the loop never runs, and an empty list is returned rather than null. Column
                    // 3 is cast straight to byte[] from GetValue, so that column must hold binary
                    // data for the cast to succeed.
                    while (rdr.Read())
                        _lstPieceJointe.Add
                            (
                            new RENSATIX.Comptabilite.Client.Note.PieceJointe
                            (
                                rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetString(2), (byte[])rdr.GetValue(3),
                                rdr.GetString(4)
                            )
                        );
                    // The connection is closed explicitly and the parameter collection is emptied
                    // before returning. The using block then disposes the Connexion.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _lstPieceJointe;
                }
            }

            /// <summary>
            ///     Retourne une piece jointe à partir de l'id de la note.
            /// </summary>
            public Comptabilite.Client.Note.PieceJointe GetPieceJointeParIdNote(int idNote, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idNote", MySqlConnector.MySqlDbType.Int32).Value = idNote;

                    // This is the same query as GetLstPieceJointe, but only one row is kept.
                    cmd.CommandText = "select * from client_s_note_pj where idnote = @idNote;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    Comptabilite.Client.Note.PieceJointe _pieceJointe = null;
                    // The query has no ORDER BY, so when a note has several attachments the one
                    // returned is the first row the server yields. With no attachment the method
                    // returns null.
                    if (rdr.Read())
                        _pieceJointe = new Comptabilite.Client.Note.PieceJointe
                            (rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetString(2), (byte[])rdr.GetValue(3),
                                rdr.GetString(4));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _pieceJointe;
                }
            }

            /// <summary>
            ///     Retourne une piece jointe à partir de l'id de la piece jointe.
            /// </summary>
            public Comptabilite.Client.Note.PieceJointe GetPieceJointeParIdPJ(int idPJ, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idPJ", MySqlConnector.MySqlDbType.Int32).Value = idPJ;

                    // The filter uses the attachment's own key column, idclient_s_note_pj, rather
                    // than the note id, so at most one row is expected.
                    cmd.CommandText = "select * from client_s_note_pj where idclient_s_note_pj = @idPJ;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    Comptabilite.Client.Note.PieceJointe _pieceJointe = null;
                    // Returns null when no attachment has this id. The column mapping is the same
                    // as in the two methods above.
                    if (rdr.Read())
                        _pieceJointe = new Comptabilite.Client.Note.PieceJointe
                            (rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetString(2), (byte[])rdr.GetValue(3),
                                rdr.GetString(4));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _pieceJointe;
                }
            }

            public System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.Rappel> GetLstUsagersRappel(
                int idNote)
            {
                // This uses the one-argument Connexion constructor, so unlike the methods that
                // take database and address, this lookup cannot be sent to another database or
                // address.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idNote", MySqlConnector.MySqlDbType.Int32).Value = idNote;
                    // Reminders are matched on idnote_rappel. Each row maps two integer columns (0
                    // and 1) and a date-time (column 2) into a Note.Rappel.
                    cmd.CommandText = "select * from client_s_note_rappel where idnote_rappel = @idNote;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.Rappel> _lstRappel
                        = new System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.Rappel>();

                    // Every reminder row of the note is added. The list is empty when none
                    // matches.
                    while (rdr.Read())
                        _lstRappel.Add
                        (
                            new RENSATIX.Comptabilite.Client.Note.Rappel
                            (
                                rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetDateTime(2)
                            )
                        );
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _lstRappel;
                }
            }

            /// <summary>
            /// Returns the first appointment linked to a note, or null when there is none. The same
            /// row mapping is repeated in GetRendezVousParOccurence and GetlstRendezVousParIdnote,
            /// so any change to the columns of client_s_note_rendezvous must be made in all three.
            /// </summary>
            public Comptabilite.Client.Note.RendezVousNote GetRendezVousParIdnote(int idNote)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idNote;
                    cmd.CommandText = "select * from client_s_note_rendezvous where idnote_rendezvous = @id;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    Comptabilite.Client.Note.RendezVousNote _note = null;
                    if (rdr.Read())
                    {
                        // Column 3 is read as Int16 and cast to StatutRV, and column 7 is read as
                        // Int32 and cast to TempsRappel. A C# enum cast accepts any number, so an
                        // unknown stored code gives an enum value with no named member instead of
                        // an error. Column 6 becomes a bool through Convert.ToBoolean: 0 gives
                        // false, and 1 or any other non-zero value gives true.
                        _note = new Comptabilite.Client.Note.RendezVousNote(rdr.GetInt32(0), rdr.GetInt32(1),
                            rdr.GetDateTime(2),
                            (Comptabilite.Client.Note.RendezVousNote.StatutRV)rdr.GetInt16(3), rdr.GetString(4),
                            rdr.GetDateTime(5),
                            Convert.ToBoolean(rdr.GetInt16(6)), (Comptabilite.Client.Note.RendezVousNote.TempsRappel)rdr.GetInt32(7));

                        // Column 8 is the only column checked for NULL. A NULL EntryID becomes an
                        // empty string, so a returned appointment always carries a non-null
                        // EntryID.
                        if (!rdr.IsDBNull(8))
                        {
                            _note.EntryID = rdr.GetString(8);
                        }
                        else
                        {
                            _note.EntryID = string.Empty;
                        }
                    }


                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _note;
                }
            }
            /// <summary>
            /// Uses the same mapping as GetRendezVousParIdnote, but finds the appointment by its
            /// idoccurence column and accepts database and address overrides.
            /// </summary>
            public Comptabilite.Client.Note.RendezVousNote GetRendezVousParOccurence(int idoccurence, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idocc", MySqlConnector.MySqlDbType.Int32).Value = idoccurence;
                    cmd.CommandText = "select * from client_s_note_rendezvous where idoccurence = @idocc;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    Comptabilite.Client.Note.RendezVousNote _note = null;
                    // Only the first matching row is read. Returns null when no appointment has
                    // this occurrence id.
                    if (rdr.Read())
                    {
                        _note = new Comptabilite.Client.Note.RendezVousNote(rdr.GetInt32(0), rdr.GetInt32(1),
                            rdr.GetDateTime(2),
                            (Comptabilite.Client.Note.RendezVousNote.StatutRV)rdr.GetInt16(3), rdr.GetString(4),
                            rdr.GetDateTime(5),
                            Convert.ToBoolean(rdr.GetInt16(6)), (Comptabilite.Client.Note.RendezVousNote.TempsRappel)rdr.GetInt32(7));

                        if (!rdr.IsDBNull(8))
                        {
                            _note.EntryID = rdr.GetString(8);
                        }
                        else
                        {
                            _note.EntryID = string.Empty;
                        }
                    }


                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _note;
                }
            }

            /// <summary>
            /// Returns every appointment of a note. GetRendezVousParIdnote runs the same query but
            /// stops at the first row.
            /// </summary>
            public System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.RendezVousNote> GetlstRendezVousParIdnote(int idNote, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idNote;
                    cmd.CommandText = "select * from client_s_note_rendezvous where idnote_rendezvous = @id;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.RendezVousNote> _lstNote = new System.Collections
                        .Generic.List<RENSATIX.Comptabilite.Client.Note.RendezVousNote>();

                    // Each row is mapped and its EntryID normalised before it is added. The list
                    // is empty when the note has no appointment.
                    while (rdr.Read())
                    {
                        Comptabilite.Client.Note.RendezVousNote _note = new Comptabilite.Client.Note.RendezVousNote(rdr.GetInt32(0),
                            rdr.GetInt32(1),
                            rdr.GetDateTime(2),
                            (Comptabilite.Client.Note.RendezVousNote.StatutRV)rdr.GetInt16(3), rdr.GetString(4),
                            rdr.GetDateTime(5),
                            Convert.ToBoolean(rdr.GetInt16(6)), (Comptabilite.Client.Note.RendezVousNote.TempsRappel)rdr.GetInt32(7));

                        if (!rdr.IsDBNull(8))
                        {
                            _note.EntryID = rdr.GetString(8);
                        }
                        else
                        {
                            _note.EntryID = string.Empty;
                        }

                        // The note is added only after EntryID is set, so every element in the
                        // list has a non-null EntryID.
                        _lstNote.Add(_note);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _lstNote;
                }
            }

            public System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.RendezVousNote.Participant> getLstParticipantParIdNote(
                int idNote)
            {
                // This also uses the one-argument Connexion constructor, so participants are
                // always read from the database that constructor targets.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idNote;
                    // Participants are matched on the idnote column of
                    // client_s_note_rendezvous_participants. The argument is therefore a note id,
                    // not an appointment id.
                    cmd.CommandText = "select * from client_s_note_rendezvous_participants where idnote = @id;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.RendezVousNote.Participant> _lstParticipant
                        = new System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.RendezVousNote.Participant>();

                    while (rdr.Read())
                    {
                        // The Participant constructor receives column 2 first, then columns 0, 1
                        // and 3. Its argument order differs from the table's column order, so keep
                        // the two in step if either changes.
                        Comptabilite.Client.Note.RendezVousNote.Participant _participant =
                            new Comptabilite.Client.Note.RendezVousNote.Participant(rdr.GetInt32(2),
                                rdr.GetInt32(0), rdr.GetString(1), rdr.GetString(3));

                        _lstParticipant.Add(_participant);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _lstParticipant;
                }
            }

            public System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.RendezVousNote.Rappel> getLstUsagersRappelParIdRendezvous(
                int idnoteRv)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idnoteRv;
                    // Reminders are matched on the idrendezvous column, so the value passed as
                    // idnoteRv is compared with that column.
                    cmd.CommandText = "select * from client_s_note_rendezvous_rappel where idrendezvous = @id;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    System.Collections.Generic.List<RENSATIX.Comptabilite.Client.Note.RendezVousNote.Rappel>
                        _lstRappel = new System.Collections
                            .Generic.List<RENSATIX.Comptabilite.Client.Note.RendezVousNote.Rappel>();

                    // Each row gives a RendezVousNote.Rappel from two integers and a date-time.
                    // The list is empty when nothing matches.
                    while (rdr.Read())
                    {
                        Comptabilite.Client.Note.RendezVousNote.Rappel rappel =
                            new Comptabilite.Client.Note.RendezVousNote.Rappel(rdr.GetInt32(0), rdr.GetInt32(1),
                                rdr.GetDateTime(2));

                        _lstRappel.Add(rappel);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _lstRappel;
                }
            }

            /// <summary>
            /// Retourne la prochaine date pour le rendez-vous
            /// Valeur de retour On vas retourner DateTime.MinValue si il n'y en a pas.
            /// </summary>
            public System.DateTime getProchainDatePourRDV(int idactivite, string database = null, string address = null,bool pooling = true)
            {
                // Here the third Connexion argument comes from the caller's pooling parameter,
                // which defaults to true, instead of being fixed.
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idactivite;
                    // The join links each note of the activity to its appointments. An appointment
                    // counts only when its statut is 0 and date_rv is on or after curdate().
                    // Sorting ascending with limit 1 gives the nearest one. curdate() compares as
                    // midnight of the current day, so an appointment at 08:00 earlier today still
                    // qualifies when date_rv holds a time.
                    cmd.CommandText =
                                "SELECT r.date_rv FROM client_s_note as n join client_s_note_rendezvous as r on r.idnote_rendezvous = n.idclient_note where n.idactivite = @id and r.statut = 0 and r.date_rv >= curdate() order by date_RV limit 1; ";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    // default(DateTime) equals DateTime.MinValue, which callers receive when no
                    // appointment qualifies.
                    System.DateTime _note = default(System.DateTime);
                    if (rdr.Read())
                    {
                        _note = rdr.GetDateTime(0);
                    }


                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _note;
                }
            }

            /// <summary>
            /// Retourne une note a partir d'un id note.
            /// </summary>
            public Comptabilite.Client.Note GetNoteParIdNote(int idNote, string database = null,
                string address = null, bool pooling = true)
            {
                // As in getProchainDatePourRDV, the caller controls the pooling argument given to
                // the Connexion.
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idNote;

                    cmd.CommandText = "select * from client_s_note where idclient_note = @id;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    Comptabilite.Client.Note _note = null;
                    if (rdr.Read())
                    {
                        // Columns 0 to 7, 10 and 13 go to the constructor, with null passed
                        // between columns 7 and 10. Columns 8, 9, 11, 12, 14, 15 and 16 are
                        // assigned afterwards. Columns 5, 10 and 13 are Int16 values cast to
                        // enums, and column 6 becomes a bool through Convert.ToBoolean.
                        _note = new Comptabilite.Client.Note(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetString(2),
                            rdr.GetString(3), rdr.GetDateTime(4),
                            (Comptabilite.Client.Note.Type)rdr.GetInt16(5), Convert.ToBoolean(rdr.GetInt16(6)),
                            rdr.GetInt32(7), null, (Comptabilite.Client.Activite.Status)rdr.GetInt16(10),
                            (Comptabilite.Client.Activite.Category)rdr.GetInt16(13));

                        // Test avant d'assigner la date de la note
                        if (!rdr.IsDBNull(9))
                        {
                            // When column 9 is NULL, DateNote keeps the value the constructor gave
                            // it.
                            _note.DateNote = rdr.GetDateTime(9);
                        }

                        // statut 0 gives false and any non-zero value gives true. Other methods
                        // here filter on statut = 0.
                        _note.Statut = Convert.ToBoolean(rdr.GetInt16(8));

                        _note.IdUsagerModif = rdr.GetInt32(11);


                        // Test avant d'assigner la date de modif

                        if (!rdr.IsDBNull(12))
                        {
                            // Column 12 is nullable in the table. When it is NULL,
                            // DateDeModification is set to null explicitly, so the property's type
                            // must accept null.
                            _note.DateDeModification = rdr.GetDateTime(12);
                        }
                        else
                        {
                            _note.DateDeModification = null;
                        }

                        // Column 14 is cast to NoteSysteme in the same way as the other enum
                        // columns. Columns 11, 15 and 16 are read as integers without a NULL
                        // check, so the mapping expects them to be filled.
                        _note.NoteDuSysteme = (Comptabilite.Client.Note.NoteSysteme)rdr.GetInt16(14);

                        _note.IdLigneCommande = rdr.GetInt32(15);
                        _note.IdUsagerDestination = rdr.GetInt32(16);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _note;
                }
            }

            /// <summary>
            /// Retourne la note a partir de l'id de la ligne de commande(idenference)
            /// </summary>
            public Comptabilite.Client.Note GetNoteParIdLigneCommande(int idLigne, string database = null,
                string address = null)
            {
                using (Connexion connexion = new Connexion(database, address,true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idLigne;

                    // Only notes with statut 0 are searched. A note for this IdLigneCommande whose
                    // statut is non-zero is never returned. The first matching row wins, and the
                    // method returns null when none matches.
                    cmd.CommandText = "select * from client_s_note where id_ligne_commande = @id and statut = 0;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    Comptabilite.Client.Note _note = null;
                    if (rdr.Read())
                    {
                        // This mapping is identical to GetNoteParIdNote, including the order of
                        // the follow-up assignments.
                        _note = new Comptabilite.Client.Note(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetString(2),
                            rdr.GetString(3), rdr.GetDateTime(4),
                            (Comptabilite.Client.Note.Type)rdr.GetInt16(5), Convert.ToBoolean(rdr.GetInt16(6)),
                            rdr.GetInt32(7), null, (Comptabilite.Client.Activite.Status)rdr.GetInt16(10),
                            (Comptabilite.Client.Activite.Category)rdr.GetInt16(13));

                        // DateNote is assigned only when column 9 has a value. Otherwise it keeps
                        // what the constructor set.
                        if (!rdr.IsDBNull(9))
                        {
                            _note.DateNote = rdr.GetDateTime(9);
                        }

                        _note.Statut = Convert.ToBoolean(rdr.GetInt16(8));

                        _note.IdUsagerModif = rdr.GetInt32(11);

                        // Test avant d'assigner la date de modif

                        if (!rdr.IsDBNull(12))
                        {
                            // A NULL column 12 clears DateDeModification instead of leaving any
                            // constructor value.
                            _note.DateDeModification = rdr.GetDateTime(12);
                        }
                        else
                        {
                            _note.DateDeModification = null;
                        }

                        _note.NoteDuSysteme = (Comptabilite.Client.Note.NoteSysteme)rdr.GetInt16(14);

                        _note.IdLigneCommande = rdr.GetInt32(15);
                        _note.IdUsagerDestination = rdr.GetInt32(16);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _note;
                }
            }

            /// <summary>
            /// Retourne null si la note activite new lead est introuvable.
            /// </summary>
            public Comptabilite.Client.Note GetNoteParIdClientEtNewLead(int idClient)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    // @newLead is bound to 0 and compared with the category column. Only notes of
                    // the client whose category code is 0 can match.
                    cmd.Parameters.Add("@newLead", MySqlConnector.MySqlDbType.Int32).Value = 0;
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;

                    cmd.CommandText =
                        "select * from client_s_note where category = @newLead and idclient = @idClient ;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    Comptabilite.Client.Note _note = null;
                    // Only the first matching row is mapped. Returns null when the client has no
                    // such note.
                    if (rdr.Read())
                    {
                        // This row is read with the same column layout as GetNoteParIdNote.
                        _note = new Comptabilite.Client.Note(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetString(2),
                            rdr.GetString(3), rdr.GetDateTime(4),
                            (Comptabilite.Client.Note.Type)rdr.GetInt16(5), Convert.ToBoolean(rdr.GetInt16(6)),
                            rdr.GetInt32(7), null, (Comptabilite.Client.Activite.Status)rdr.GetInt16(10),
                            (Comptabilite.Client.Activite.Category)rdr.GetInt16(13));

                        if (!rdr.IsDBNull(9))
                        {
                            _note.DateNote = rdr.GetDateTime(9);
                        }

                        _note.Statut = Convert.ToBoolean(rdr.GetInt16(8));

                        _note.IdUsagerModif = rdr.GetInt32(11);

                        // Test avant d'assigner la date de modif
                        if (!rdr.IsDBNull(12))
                        {
                            _note.DateDeModification = rdr.GetDateTime(12);
                        }
                        else
                        {
                            _note.DateDeModification = null;
                        }

                        _note.NoteDuSysteme = (Comptabilite.Client.Note.NoteSysteme)rdr.GetInt16(14);

                        _note.IdLigneCommande = rdr.GetInt32(15);
                        _note.IdUsagerDestination = rdr.GetInt32(16);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _note;
                }
            }

            /// <summary>
            /// Retourne si une transaction existe pour l'Id Client spécifié.
            /// Si le paramètre idtransaction est supérieur à 0, cette transaction est ignorée.
            /// </summary>
            public bool NewLeadExistParIdClient(int idClient, int idtransaction = 0, string database = null,
                string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@newLead", MySqlConnector.MySqlDbType.Int32).Value = 0;
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    // The @idTransaction parameter and its SQL condition sit behind the same test,
                    // so they are added together or not at all. For example, with idClient 12 and
                    // idtransaction 5, any transaction of client 12 other than 5 gives true. With
                    // idtransaction 0, any transaction of client 12 gives true.
                    if (idtransaction > 0)
                        cmd.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = idtransaction;

                    cmd.CommandText =
                        "select * from transactions as t where t.idclient = @idClient ";
                    if (idtransaction > 0)
                        cmd.CommandText +=
                            "and idtransactions != @idTransaction ;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    bool _note = false;
                    // HasRows only reports whether at least one row came back. No row is read, so
                    // the selected columns do not matter.
                    if (rdr.HasRows) _note = true;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return _note;
                }
            }

            /// <summary>
            /// Retourne si des notes d'autre usager sont encore non complétées.
            /// </summary>
            public bool ExisteNotesParAutreUsagerNonCompletees(int idusager, int idactivite,
                int idnoteaignorer, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = idusager;
                    cmd.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = idactivite;
                    cmd.Parameters.Add("@idnote", MySqlConnector.MySqlDbType.Int32).Value = idnoteaignorer;

                    // A note counts when all of these hold: its statut is 0, date_note is set, it
                    // belongs to the activity, the user is neither its idusager nor its
                    // idusager_destination, and it is not the note to ignore. For example, with
                    // idusager 3, a pending dated note written by user 7 and sent to user 9
                    // counts. The same note sent to user 3 does not.
                    cmd.CommandText =
                        "select n.idclient_note from client_s_note as n where n.statut = 0 and n.date_note is not null and n.idactivite= @idactivite and n.idusager != @idusager and n.idusager_destination != @idusager and n.idclient_note != @idnote";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    bool utilisateurtrouve = false;
                    // The result is true as soon as one such note exists. An activity whose other
                    // notes are all completed or undated gives false.
                    if (rdr.HasRows) utilisateurtrouve = true;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return utilisateurtrouve;
                }
            }

            /// <summary>
            /// Returns the first activity of the client with categorie 0, idtransaction 0 and
            /// type_activite 0, or null when none exists.
            /// </summary>
            public Comptabilite.Client.Activite ActiviteTransactionIsNullParIdClient(int idClient,
                string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@newLead", MySqlConnector.MySqlDbType.Int32).Value = 0;
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;

                    cmd.CommandText =
                        "select * from client_s_activite where categorie = @newLead and idclient = @idClient and  idtransaction = 0 and type_activite = 0 ;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader rdr = cmd.ExecuteReader();

                    Comptabilite.Client.Activite _activite = null;
                    if (rdr.Read())
                    {
                        // Column 2 goes to the constructor's second position and column 1 to the
                        // third. Columns 3, 4 and 7 are Int16 values cast to enums, column 5 is a
                        // date-time, and column 8 is an integer.
                        _activite = new Comptabilite.Client.Activite(rdr.GetInt32(0), rdr.GetInt32(2), rdr.GetInt32(1),
                            (Comptabilite.Client.Activite.Category)rdr.GetInt16(3),
                            (Comptabilite.Client.Activite.Status)rdr.GetInt16(4),
                            (Comptabilite.Client.Activite.TypeActivite)rdr.GetInt16(7), rdr.GetDateTime(5), rdr.GetInt32(8));

                        // DateDu is set only when column 6 is not NULL. Columns 9 and 10 are read
                        // afterwards without a NULL check.
                        if (!rdr.IsDBNull(6))
                        {
                            _activite.DateDu = rdr.GetDateTime(6);
                        }

                        _activite.Details_note = rdr.GetString(9);
                        _activite.IdNote = rdr.GetInt32(10);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return _activite;
                }
            }
        }

    }
}
