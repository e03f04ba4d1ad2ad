/*
 * Reads CRM reminder notes, note attachments and shift data from MySQL and turns each result row
 * into Note, Note_PJ, Shift or Shift.Log objects. Every method except the command-taking GetLogs
 * overload opens its own Connexion and runs one or two parameterized queries. Columns are read by
 * position, so the column order of each SELECT, and of the tables read with n.*, must stay in step
 * with the reader indices. GetLstNoteRV enriches each note through further lookups on one
 * GetDatabase instance and passes along the same database, address and pooling values. None of the
 * shift readers load pauses, and only GetDernierShift fills the work types.
 */
using WELMEVEX;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using static RENSATIX.Comptabilite.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static RENSATIX.Entites.Paiement;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Crm : GetDatabase
        {
            /// <summary>
            /// Returns the open reminders assigned to idUser from both appointment reminders and
            /// plain note reminders. With futur false, only those due at or before now are kept;
            /// with futur true, every open reminder is returned whatever its date. database,
            /// address and pooling pick the connection and are passed on to every lookup made for
            /// each note.
            /// </summary>
            public List<Note> GetLstNoteRV(int idUser, bool futur, bool pooling = true, string database = null, string address = null)
            {
                // One GetDatabase instance serves the per-row lookups for the activity, the
                // reference and the client below.
                GetDatabase gd = new GetDatabase();

                using (Connexion connection = new Connexion(database, address, pooling))
                {
                    MySqlCommand command = connection.MySqlCommande;
                    command.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;
                    command.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;
                    // Notes whose status is cancelled or complete are excluded in both halves of
                    // the union.
                    command.Parameters.Add("@annule", MySqlDbType.Int16).Value = Activite.Status.annule;
                    command.Parameters.Add("@complete", MySqlDbType.Int16).Value = Activite.Status.complete;
                    // The first half tags appointment reminders with TypeNote 1 and the second
                    // tags plain reminders with 0. The outer select filters on the reminder's
                    // user, so the date condition can be appended after it. Because n.* comes
                    // first, date_rappel sits at index 17 and TypeNote at 19 only while
                    // client_s_note has 17 columns; adding a column there shifts both.
                    command.CommandText = $@"select * from (SELECT n.*,r.date_rappel,r.idusager_rappel,1 TypeNote from client_s_note as n join client_s_note_rendezvous_rappel as r on r.idrendezvous = n.idclient_note where n.statut_note != @annule and n.statut_note != @complete union all SELECT n.*,r.date_rappel,r.idusager_rappel,0 TypeNote from client_s_note as n join client_s_note_rappel as r on r.idnote_rappel = n.idclient_note where n.statut_note != @annule and n.statut_note != @complete) as sel where idusager_rappel = @idUser ";
                    if (futur == false)
                    {
                        // This is appended with a leading 'and', which relies on the base query
                        // ending with a space after its where clause.
                        command.CommandText += "and date_rappel <= @date; ";
                    }
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Note> LstNote = new List<Note>();

                    while (reader.Read())
                    {
                        Note note;
                        Activite ac;
                        Comptabilite.Client et;
                        int delai;
                        // The constructor gets null for the note date, which is then filled from
                        // column 9 only when that column is not NULL.
                        note = new Note(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3).Trim(), reader.GetDateTime(4), (Note.Type)reader.GetInt16(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7), (DateTime?)null, (Activite.Status)reader.GetInt16(10), (Activite.Category)reader.GetInt16(13));
                        if (!reader.IsDBNull(9))
                            note.DateNote = reader.GetDateTime(9);
                        note.IdUsagerModif = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            note.DateDeModification = reader.GetDateTime(12);
                        else
                            note.DateDeModification = null;

                        // DateRappel comes from the joined reminder row, not from client_s_note
                        // itself.
                        note.DateRappel = reader.GetDateTime(17);
                        // TypeNote 1 marks rows from the appointment reminder table, so EstRV is
                        // true for those.
                        note.EstRV = reader.GetBoolean(19);
                        // The activity type decides which document's number becomes
                        // ReferenceTransaction; activity types not listed below get an empty
                        // string.
                        ac = gd.GetClient.GetActiviteParId(note.IdActivite, database, address, pooling);
                        if (ac.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction)
                            note.ReferenceTransaction = Convert.ToString(gd.GetFacturation.GetReferenceParTransac(ac.IdTypeActivite, database, address, pooling));
                        else if (ac.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
                            note.ReferenceTransaction = gd.GetRequisition.GetRequisitionParId(ac.IdTypeActivite, database, address, pooling).Numero.ToString();
                        else if (ac.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                            note.ReferenceTransaction = gd.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ac.IdTypeActivite, database, address, pooling).Numero.ToString();
                        else if (ac.TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                            note.ReferenceTransaction = gd.GetAppelService.GetAppelServiceParId(ac.IdTypeActivite, database, address, pooling).numero.ToString();
                        else if (ac.TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon)
                            note.ReferenceTransaction = gd.GetEchantillon.GetEchantillonParId(ac.IdTypeActivite, database, address, pooling).IdEchantillon.ToString();
                        else if (ac.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
                            note.ReferenceTransaction = gd.GetCommande.GetCommandeParId(ac.IdTypeActivite, database, address, pooling).NoCommande;
                        else
                            note.ReferenceTransaction = "";
                        // The client is found in two steps, activity to client id and then client
                        // by id. Trim removes the space left when Prenom is empty, so an empty
                        // Prenom yields just Nom with no leading space.
                        et = gd.GetClient.GetClientParId(gd.GetClient.getIdClientParIdActivite(note.IdActivite, database, address, pooling), database, address, pooling);
                        note.NomClient = (et.Prenom + " " + et.Nom).Trim();

                        // The reminder date is cut to midnight but now is not, and TimeSpan.Days
                        // truncates toward zero. A reminder on the 10th read at 09:00 on the 12th
                        // gives 2, and one due later today gives 0. One due tomorrow and read
                        // today also gives 0, since that difference is less than a day below zero.
                        delai = (DateTime.Now - note.DateRappel.Value.Date).Days;
                        // Only a delay of 0 or more is written to Retard; other notes keep
                        // whatever value the constructor set.
                        if (delai >= 0)
                            note.Retard = delai;
                        LstNote.Add(note);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return LstNote;
                }
            }

            /// <summary>
            /// Lists notes of the given type that record a non-empty attachment path but have
            /// nothing stored in piece_jointe. In SQL, CheminPieceJointe != '' is not true for a
            /// NULL path either, so rows with a NULL path are left out too.
            /// </summary>
            public List<Note_PJ> GetLstNotesPJPourScripCloudPieceJointes(Note_PJ.TypeNote type)
            {

                // Unlike the other readers here, this method takes no database or address, only
                // the pooling flag.
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;
                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    command.CommandText = $@"select n.* from note_pj as n where n.TypeNote = @type and n.piece_jointe is null and n.CheminPieceJointe != '';";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    List<Note_PJ> LstNotePJ = new List<Note_PJ>();

                    while (reader.Read())
                    {
                        byte[] nf = null;
                        // Column 9 is decompressed only when present; a NULL leaves the last
                        // constructor argument null.
                        if (!reader.IsDBNull(9))
                            nf = Methodes.DeCompressByteArray((byte[])reader.GetValue(9));
                        // Columns are read by position, so this depends on the column order of
                        // note_pj matching the constructor's arguments.
                        LstNotePJ.Add(new Note_PJ(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetDateTime(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), nf));
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return LstNotePJ;
                }
            }
        }

        public partial class Shift : GetDatabase
        {
            /// <summary>
            /// Obtient tous les logs d'activité d'un shift.
            /// </summary>
            public List<Entites.Shift.Log> GetLogs(int idShift, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    // The overload below rejects a connection that is not open, so it is opened
                    // first.
                    connexion.MySqlCommande.Connection.Open();
                    return GetLogs(connexion.MySqlCommande, idShift);
                }
            }

            /// <summary>
            /// Reads a shift's logs through a caller's open connection without touching the
            /// caller's command. A new command is created on the same connection, so the caller's
            /// text and parameters stay as they were. Throws ArgumentNullException for a null
            /// command and InvalidOperationException when the connection is missing or not open.
            /// </summary>
            public List<Entites.Shift.Log> GetLogs(MySqlCommand command, int idShift)
            {
                if (command == null)
                    throw new ArgumentNullException(nameof(command));
                if (command.Connection == null || command.Connection.State != ConnectionState.Open)
                    throw new InvalidOperationException("An open caller-owned connection is required.");
                using (MySqlCommand logCommand = command.Connection.CreateCommand())
                {
                    // MySqlConnector requires a command run inside an active transaction to carry
                    // that transaction, so it is copied along with the timeout; when the caller
                    // has no transaction, this is simply null.
                    logCommand.Transaction = command.Transaction;
                    logCommand.CommandTimeout = command.CommandTimeout;
                    // The LEFT JOIN keeps logs whose user is NULL or absent from usager, leaving
                    // NomUsager null. Rows come newest first, and id_log breaks ties between
                    // entries with the same date_operation.
                    logCommand.CommandText = @"SELECT l.id_log, l.id_shift, l.idpause, l.operation, l.id_usager, l.date_operation, l.motif, u.nomusager
						FROM shift_log l LEFT JOIN usager u ON u.id = l.id_usager
						WHERE l.id_shift = @id_shift ORDER BY l.date_operation DESC, l.id_log DESC";
                    logCommand.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = idShift;
                    List<Entites.Shift.Log> logs = new List<Entites.Shift.Log>();
                    using (MySqlDataReader reader = logCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // idpause, id_usager and motif are nullable. operation is cast
                            // straight to ShiftLogOperation, so a stored value with no matching
                            // member becomes an undefined enum value rather than an error.
                            logs.Add(new Entites.Shift.Log(
                                reader.GetInt64(0), reader.GetInt32(1),
                                reader.IsDBNull(2) ? (int?)null : reader.GetInt32(2),
                                (Entites.Shift.ShiftLogOperation)reader.GetInt32(3),
                                reader.IsDBNull(4) ? (int?)null : reader.GetInt32(4),
                                reader.GetDateTime(5),
                                reader.IsDBNull(6) ? null : reader.GetString(6))
                            { NomUsager = reader.IsDBNull(7) ? null : reader.GetString(7) });
                        }
                    }
                    return logs;
                }
            }

            /// <summary>
            /// Returns the user's latest open shift, meaning one with no heure_depart, with its
            /// work types loaded. Returns null when the user has no open shift; pauses are never
            /// read.
            /// </summary>
            public Entites.Shift GetDernierShift(int idUsager, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    // If several shifts are open, ordering by heure_arrivee DESC with LIMIT 1
                    // keeps the one with the latest arrival.
                    command.CommandText = @" SELECT s.id_shift, s.id_projet, s.heure_arrivee, s.note, s.id_appelservice, s.idprojet_batiment FROM shift s WHERE s.id_usager = @idUsager AND s.heure_depart IS NULL ORDER BY s.heure_arrivee DESC
					LIMIT 1";
                    command.Parameters.AddWithValue("@idUsager", idUsager);

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Entites.Shift shift = null;
                    if (reader.Read())
                    {
                        int? idProjet = reader.IsDBNull(1) ? (int?)null : reader.GetInt32(1);
                        string note = reader.IsDBNull(3) ? null : reader.GetString(3);
                        int? idAppel = reader.IsDBNull(4) ? (int?)null : reader.GetInt32(4);
                        int? idProjetBatiment = reader.IsDBNull(5) ? (int?)null : reader.GetInt32(5);

                        shift = new Entites.Shift(reader.GetInt32(0), idUsager,
                            idProjet, reader.GetDateTime(2), note, new List<Entites.Shift.Pause>(), new List<int>(), idAppel, idProjetBatiment);
                    }
                    // The reader must be closed before the same connection runs the work type
                    // query, since a MySQL connection allows only one open reader at a time.
                    reader.Close();

                    // With no open shift, the second query is skipped and null is returned.
                    if (shift != null)
                    {
                        // Charger les types de travail
                        command.Parameters.Clear();
                        // The earlier @idUsager parameter has just been cleared, so the reused
                        // command carries only @idShift.
                        command.Parameters.AddWithValue("@idShift", shift.IdShift);
                        command.CommandText = @"SELECT id_type_travail FROM type_travail_shift WHERE id_shift = @idShift";
                        List<int> typesTravail = new List<int>();
                        using (MySqlDataReader readerTypes = command.ExecuteReader())
                        {
                            while (readerTypes.Read())
                            {
                                // NULL type ids are skipped instead of making GetInt32 fail.
                                if (!readerTypes.IsDBNull(0))
                                    typesTravail.Add(readerTypes.GetInt32(0));
                            }
                        }
                        shift.TypesTravail = typesTravail;
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return shift;
                }
            }

            /// <summary>
            /// Unlike GetDernierShift, this picks the user's highest id_shift whether or not that
            /// shift is closed. It does not read heure_depart, leaves pauses and work types empty,
            /// and returns null when the user has no shift.
            /// </summary>
            public Entites.Shift GetDernierShiftUsager(int idUsager, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.CommandText = @"
						SELECT s.id_shift, s.id_projet, s.heure_arrivee, s.note, s.id_appelservice, s.idprojet_batiment
						FROM shift s
						WHERE s.id_usager = @idUsager
						ORDER BY s.id_shift DESC
						LIMIT 1";
                    command.Parameters.AddWithValue("@idUsager", idUsager);

                    command.Connection.Open();
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        // With no row, the connection is closed and null is returned before any
                        // column is read.
                        if (!reader.Read())
                        {
                            command.Connection.Close();
                            command.Parameters.Clear();
                            return null;
                        }

                        int idShift = reader.GetInt32(0);
                        int? idProjet = reader.IsDBNull(1) ? (int?)null : reader.GetInt32(1);
                        DateTime heureArrivee = reader.GetDateTime(2);
                        string note = reader.IsDBNull(3) ? null : reader.GetString(3);
                        int? idAppel = reader.IsDBNull(4) ? (int?)null : reader.GetInt32(4);
                        int? idProjetBatiment = reader.IsDBNull(5) ? (int?)null : reader.GetInt32(5);

                        var shift = new Entites.Shift(idShift, idUsager, idProjet, heureArrivee, note, new List<Entites.Shift.Pause>(), new List<int>(), idAppel, idProjetBatiment);

                        command.Connection.Close();
                        command.Parameters.Clear();

                        return shift;
                    }
                }
            }

            /// <summary>
            /// Returns every shift of the user, highest id_shift first, with HeureDepart taken from
            /// the row and left null while a shift is open. Pauses and work types stay empty, and a
            /// user with no shifts gets an empty list.
            /// </summary>
            public List<Entites.Shift> GetShiftsByIdUsager(int idUsager, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.CommandText = @"
            SELECT s.id_shift, s.id_projet, s.heure_arrivee, s.heure_depart, s.note, s.id_appelservice, s.idprojet_batiment
            FROM shift s
            WHERE s.id_usager = @idUsager
            ORDER BY s.id_shift DESC";
                    command.Parameters.AddWithValue("@idUsager", idUsager);

                    command.Connection.Open();
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        List<Entites.Shift> shifts = new List<Entites.Shift>();

                        while (reader.Read())
                        {
                            int idShift = reader.GetInt32(0);
                            int? idProjet = reader.IsDBNull(1) ? (int?)null : reader.GetInt32(1);
                            DateTime heureArrivee = reader.GetDateTime(2);
                            DateTime? heureDepart = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                            string note = reader.IsDBNull(4) ? null : reader.GetString(4);
                            int? idAppel = reader.IsDBNull(5) ? (int?)null : reader.GetInt32(5);
                            int? idProjetBatiment = reader.IsDBNull(6) ? (int?)null : reader.GetInt32(6);

                            var shift = new Entites.Shift(idShift, idUsager, idProjet, heureArrivee, note, new List<Entites.Shift.Pause>(), new List<int>(), idAppel, idProjetBatiment)
                            {
                                HeureDepart = heureDepart
                            };
                            shifts.Add(shift);
                        }

                        command.Connection.Close();
                        command.Parameters.Clear();

                        return shifts;
                    }
                }
            }

            // Ramene, pour une periode [startDate, exclusiveEndDate[, les shifts avec les heures
            // payees (regulier/demi/double) et le nom du client, sans charger pauses ni types de travail.
            public List<Entites.Shift> GetPoinconShiftHistory(int idUsager, DateTime startDate, DateTime exclusiveEndDate, string database = null, string address = null)
            {
                // A user id of zero or less, or an end that is not after the start, is rejected
                // before any connection is opened.
                if (idUsager <= 0) throw new ArgumentOutOfRangeException(nameof(idUsager));
                if (exclusiveEndDate <= startDate) throw new ArgumentOutOfRangeException(nameof(exclusiveEndDate));
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    // The client comes from the first non-null of three sources: the transaction
                    // whose reference matches the service call's assignation, then the shift's own
                    // transaction, then the project's client. type_client 1 shows only nom, while
                    // other types join prenom and nom with a space. The joins can yield several
                    // rows per shift, so GROUP BY keeps one row per shift and MAX picks the
                    // greatest client string among them.
                    command.CommandText = @"
						SELECT s.id_shift, s.id_usager, s.heure_arrivee, s.heure_depart, s.note,
							s.heure_regulier, s.heure_demi, s.heure_double,
							MAX(IF(c.type_client = 1, IFNULL(c.nom, ''),
								CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, '')))) AS Client
						FROM shift AS s
						LEFT JOIN projet_contracteur AS p ON p.Id = s.id_projet
						LEFT JOIN installationoccurence AS occ ON s.id_appelservice = occ.Id
						LEFT JOIN installationassignation AS ass ON occ.idassignation = ass.id
						LEFT JOIN transactions AS t ON ass.noreference = t.reference
						LEFT JOIN transactions AS t2 ON t2.idtransactions = s.idtransaction
						LEFT JOIN client_s AS c ON c.idclient = IFNULL(t.idclient, IFNULL(t2.idclient, p.idclient))
						WHERE s.id_usager = @idUsager
							AND s.heure_arrivee >= @startDate
							AND s.heure_arrivee < @exclusiveEndDate
						GROUP BY s.id_shift, s.id_usager, s.heure_arrivee, s.heure_depart, s.note,
							s.heure_regulier, s.heure_demi, s.heure_double
						ORDER BY s.heure_arrivee DESC, s.id_shift DESC;";
                    command.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
                    // @startDate is inclusive and @exclusiveEndDate is exclusive, so consecutive
                    // periods such as the 1st to the 8th and the 8th to the 15th never count a
                    // shift twice.
                    command.Parameters.Add("@startDate", MySqlDbType.DateTime).Value = startDate;
                    command.Parameters.Add("@exclusiveEndDate", MySqlDbType.DateTime).Value = exclusiveEndDate;

                    List<Entites.Shift> shifts = new List<Entites.Shift>();
                    command.Connection.Open();
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A client whose type is not 1 and whose prenom and nom are both NULL
                            // comes back as a single space. The whitespace test below turns that
                            // into an empty string, as it does a NULL.
                            string client = reader.IsDBNull(8) ? "" : reader.GetString(8);
                            // The shift is built with an object initializer rather than the full
                            // constructor. The paid hour columns are read as TimeSpan and stay
                            // null when NULL, while a NULL note becomes an empty string.
                            shifts.Add(new Entites.Shift
                            {
                                IdShift = reader.GetInt32(0),
                                IdUsager = reader.GetInt32(1),
                                HeureArrivee = reader.GetDateTime(2),
                                HeureDepart = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                                Note_Shift = reader.IsDBNull(4) ? "" : reader.GetString(4),
                                HeureRegulier = reader.IsDBNull(5) ? (TimeSpan?)null : reader.GetTimeSpan(5),
                                HeureDemi = reader.IsDBNull(6) ? (TimeSpan?)null : reader.GetTimeSpan(6),
                                HeureDouble = reader.IsDBNull(7) ? (TimeSpan?)null : reader.GetTimeSpan(7),
                                Client = string.IsNullOrWhiteSpace(client) ? "" : client
                            });
                        }
                    }
                    return shifts;
                }
            }
        }
    }
}
