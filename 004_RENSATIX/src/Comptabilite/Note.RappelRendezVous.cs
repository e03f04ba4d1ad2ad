/*
 * Persists client-note appointments, the per-user reminders on them, their participants and
 * per-user note reminders to MySQL tables. It also turns appointment statuses and reminder lead
 * times into French or English labels. Most writes come in two forms. One builds its own
 * Connexion, binds its parameters, opens the command's connection, executes and closes it. The
 * other binds and executes on a MySqlCommand the caller supplies, leaving opening, closing and any
 * grouping of several statements to that caller. Both forms clear the parameters after executing,
 * so one command object can carry the next statement under the same parameter names.
 */
using MySqlConnector;
using System;
using System.Linq;
using RENSATIX.Entites;


namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class Note
        {
            /// <summary>
            /// This enum and the four after it have no explicit values, so each member is numbered
            /// from 0 in declaration order.
            /// </summary>
            public enum Module
            {
                client,
                transaction,
            }
            public enum NoteSysteme
            {
                usager,
                nonusager,
                pretafacturer
            }
            public enum Type
            {
                note,
                pieceJointe
            }


            public enum TypeSignature
            {
                livraison,
                cueillette,
                transaction
            }
            public enum TypeVirtualMode
            {
                noteAucuneTransaction,
                enteteTransaction,
                noteTransaction
            }
            public partial class Rappel
            {
                /// <summary>
                /// Removes only the note-reminder row that matches both this reminder's note id and
                /// its user, leaving other users' reminders on the same note in place.
                /// </summary>
                public void DeleteAvecUsager(string database = null, string address = null)
                {
                    using (Connexion connexion = new Connexion(database, address, true))
                    {
                        
                        MySqlCommand commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idNote_rappel", MySqlDbType.Int32).Value = IdNote_Rappel;
                        commande.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;
                        commande.CommandText = "delete from client_s_note_rappel where idnote_rappel = @idNote_rappel and idusager_rappel = @idUsager_rappel;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Runs on the caller's command and does not open or close its connection, so the
                /// caller must have opened it first. The database and address arguments are not
                /// read.
                /// </summary>
                public void DeleteAvecUsager2(MySqlCommand commande, string database = null, string address = null)
                {
                    {

                        commande.Parameters.Add("@idNote_rappel", MySqlDbType.Int32).Value = IdNote_Rappel;
                        commande.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;
                        commande.CommandText = "delete from client_s_note_rappel where idnote_rappel = @idNote_rappel and idusager_rappel = @idUsager_rappel;";
                        commande.ExecuteNonQuery();
                        // If ExecuteNonQuery throws, this line is not reached, and the reused
                        // command keeps these parameters.
                        commande.Parameters.Clear();
                    }
                }
            }
            /// <summary>
            /// One appointment attached to a note, identified by the note id together with an
            /// occurrence id. Its status and reminder lead time are stored as enum integers.
            /// </summary>
            public class RendezVousNote
            {
                /// <summary>
                /// Starts as an empty string in the constructor and is written to the entryID
                /// column by both Insert and Update.
                /// </summary>
                public string EntryID;
                public string Participants;
                /// <summary>
                /// Starts false in the constructor and is not read or written by the other methods
                /// shown here.
                /// </summary>
                public bool requeteParticipantsDone;
                public int IdNote_RV { get; set; }
                public int IdOccurence { get; set; }
                public DateTime DateHeure { get; set; }
                public StatutRV Statut { get; set; }
                public string Lieu { get; set; }
                public DateTime DateHeureFin { get; set; }
                public bool TouteLaJournee { get; set; }
                public TempsRappel RappelTemps { get; set; }
          

                public RendezVousNote(int idnote, int idocc, DateTime heure, StatutRV statut, string lieu, DateTime heurefin, bool journeecomplete, TempsRappel temps)
                {
                    IdNote_RV = idnote;
                    IdOccurence = idocc;
                    DateHeure = heure;
                    Statut = statut;
                    Lieu = lieu;
                    DateHeureFin = heurefin;
                    TouteLaJournee = journeecomplete;
                    RappelTemps = temps;
                    EntryID = string.Empty;
                    requeteParticipantsDone = false;
                }
                /// <summary>
                /// Returns a display label for a status. It uses English when isAnglais is true and
                /// French when it is false. When isAnglais is null, it asks Langue.IsAnglais
                /// instead. For example, StatutRV.annule with isAnglais false gives "Annulé".
                /// </summary>
                public static string TypeStatutToString(StatutRV statut, bool? isAnglais = null)
                {
                    // Once the null case is filled in here, the later isAnglais.Value reads cannot
                    // throw.
                    if (isAnglais == null)
                        isAnglais = Langue.IsAnglais();

                    switch (statut)
                    {
                        case StatutRV.avenir:
                            return isAnglais.Value == true ? "To come" : "À venir";
                        case StatutRV.annule:
                            return isAnglais.Value == true ? "Canceled" : "Annulé";
                        case StatutRV.reporter:
                            return isAnglais.Value == true ? "Postponed" : "Reporté";
                        case StatutRV.complete:
                            return isAnglais.Value == true ? "Done" : "Complété";
                        // A value outside the four declared statuses, such as (StatutRV)7, yields
                        // an empty string.
                        default:
                            return string.Empty;
                    }

                    
                }

                /// <summary>
                /// Works like TypeStatutToString for reminder lead times. TempsRappel.deuxheure
                /// with isAnglais true gives "2 hours before".
                /// </summary>
                public static string TypeTempsRappelToString(TempsRappel temps, bool? isAnglais = null)
                {
                    if (isAnglais == null)
                        isAnglais = Langue.IsAnglais();

                    switch (temps)
                    {
                        case TempsRappel.aucun:
                            return isAnglais.Value == true ? "None" : "Aucun";
                        case TempsRappel.cinqmin:
                            return isAnglais.Value == true ? "5 minutes before" : "5 minutes avant";
                        case TempsRappel.quinzemin:
                            return isAnglais.Value == true ? "15 minutes before" : "15 minutes avant";
                        case TempsRappel.trentemin:
                            return isAnglais.Value == true ? "30 minutes before" : "30 minutes avant";
                        case TempsRappel.uneheure:
                            return isAnglais.Value == true ? "1 hour before" : "1 heure avant";
                        case TempsRappel.deuxheure:
                            return isAnglais.Value == true ? "2 hours before" : "2 heures avant";
                        case TempsRappel.douzeheure:
                            return isAnglais.Value == true ? "12 hours before" : "12 heures avant";
                        case TempsRappel.unjour:
                            return isAnglais.Value == true ? "1 day before" :"1 jour avant";
                        case TempsRappel.deuxjour:
                            return isAnglais.Value == true ? "2 days before" : "2 jours avant";
                        case TempsRappel.troisjour:
                            return isAnglais.Value == true ? "3 days before" : "3 jours avant";
                        case TempsRappel.quatrejours:
                            return isAnglais.Value == true ? "4 days before" : "4 jours avant";
                        case TempsRappel.unesemaine:
                            return isAnglais.Value == true ? "1 week before" : "1 semaine avant";
                        case TempsRappel.deuxsemaine:
                            return isAnglais.Value == true ? "2 weeks before" : "2 semaines avant";
                    }
                    // A value that no case names, such as (TempsRappel)60, falls out of the switch
                    // and gets an empty string.
                    return string.Empty;
                }
                /// <summary>
                /// The row's key comes from IdNote_RV and IdOccurence rather than from the server,
                /// so nothing is read back after the insert. The VALUES list is positional and must
                /// follow the table's column order.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    using (Connexion connexion = new Connexion(database, address, true))
                    {
                        MySqlCommand commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote_RV;
                        commande.Parameters.Add("@idOccurence", MySqlDbType.Int32).Value = IdOccurence;
                        commande.Parameters.Add("@heure", MySqlDbType.DateTime).Value = DateHeure;
                        commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
                        commande.Parameters.Add("@lieu", MySqlDbType.VarChar).Value = Lieu;
                        commande.Parameters.Add("@heurefin", MySqlDbType.DateTime).Value = DateHeureFin;
                        // Convert.ToInt16 maps true to 1 and false to 0 for the journeecomplete
                        // column.
                        commande.Parameters.Add("@journeecomplete", MySqlDbType.Int16).Value = Convert.ToInt16(TouteLaJournee);
                        commande.Parameters.Add("@rappel", MySqlDbType.Int32).Value = (int)RappelTemps;
                        commande.Parameters.Add("@entryid", MySqlDbType.VarChar).Value = EntryID;
                        commande.CommandText = "insert into client_s_note_rendezvous values(@idNote, @idOccurence,@heure,@statut,@lieu,@heurefin,@journeecomplete,@rappel,@entryid);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// The same insert as the overload above, run on the caller's already open command
                /// without opening or closing it.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    {
                        commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote_RV;
                        commande.Parameters.Add("@idOccurence", MySqlDbType.Int32).Value = IdOccurence;
                        commande.Parameters.Add("@heure", MySqlDbType.DateTime).Value = DateHeure;
                        commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
                        commande.Parameters.Add("@lieu", MySqlDbType.VarChar).Value = Lieu;
                        commande.Parameters.Add("@heurefin", MySqlDbType.DateTime).Value = DateHeureFin;
                        commande.Parameters.Add("@journeecomplete", MySqlDbType.Int16).Value = Convert.ToInt16(TouteLaJournee);
                        commande.Parameters.Add("@rappel", MySqlDbType.Int32).Value = (int)RappelTemps;
                        commande.Parameters.Add("@entryid", MySqlDbType.VarChar).Value = EntryID;
                        commande.CommandText = "insert into client_s_note_rendezvous values(@idNote, @idOccurence,@heure,@statut,@lieu,@heurefin,@journeecomplete,@rappel,@entryid);";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// The pooling argument goes to the Connexion as the third argument, where the
                /// other methods here pass true.
                /// </summary>
                public void Update(string database = null, string address = null, bool pooling = true)
                {
                    using (Connexion connexion = new Connexion(database, address, pooling))
                    {
                        MySqlCommand commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote_RV;
                        commande.Parameters.Add("@heure", MySqlDbType.DateTime).Value = DateHeure;
                        commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
                        commande.Parameters.Add("@lieu", MySqlDbType.VarChar).Value = Lieu;
                        commande.Parameters.Add("@heurefin", MySqlDbType.DateTime).Value = DateHeureFin;
                        commande.Parameters.Add("@journeecomplete", MySqlDbType.Int16).Value = Convert.ToInt16(TouteLaJournee);
                        commande.Parameters.Add("@rappel", MySqlDbType.Int32).Value = (int)RappelTemps;
                        commande.Parameters.Add("@entryid", MySqlDbType.VarChar).Value = EntryID;
                        // The set list does not include the occurrence id, so IdOccurence keeps
                        // its inserted value. Nor does it include date_rv: every day of one
                        // appointment has its own row under the same id, with its own start.
                        commande.CommandText = "update client_s_note_rendezvous set statut = @statut," +
                                                                                    "lieu_rencontre = @lieu," +
                                                                                    "date_rv_fin = @heurefin," +
                                                                                    "journeecomplete = @journeecomplete," +
                                                                                    "rappel = @rappel," +
                                                                                    "entryID = @entryid " +
                                                                                    "where idnote_rendezvous = @idNote;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Issues the same UPDATE as the overload above on the caller's open command, and
                /// it likewise touches every occurrence row of the note.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    {
                        commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote_RV;
                        commande.Parameters.Add("@heure", MySqlDbType.DateTime).Value = DateHeure;
                        commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
                        commande.Parameters.Add("@lieu", MySqlDbType.VarChar).Value = Lieu;
                        commande.Parameters.Add("@heurefin", MySqlDbType.DateTime).Value = DateHeureFin;
                        commande.Parameters.Add("@journeecomplete", MySqlDbType.Int16).Value = Convert.ToInt16(TouteLaJournee);
                        commande.Parameters.Add("@rappel", MySqlDbType.Int32).Value = (int)RappelTemps;
                        commande.Parameters.Add("@entryid", MySqlDbType.VarChar).Value = EntryID;
                        commande.CommandText = "update client_s_note_rendezvous set statut = @statut," +
                                                                                    "lieu_rencontre = @lieu," +
                                                                                    "date_rv_fin = @heurefin," +
                                                                                    "journeecomplete = @journeecomplete," +
                                                                                    "rappel = @rappel," +
                                                                                    "entryID = @entryid " +
                                                                                    "where idnote_rendezvous = @idNote;";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Because the filter is the note id alone, every occurrence row of the appointment
                /// is deleted in one statement.
                /// </summary>
                public void Delete(string database = null, string address = null)
                {
                    using (Connexion connexion = new Connexion(database, address, true))
                    {
                        MySqlCommand commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote_RV;
                        commande.CommandText = "delete from client_s_note_rendezvous where idnote_rendezvous = @idNote;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// One user's reminder on an appointment, stored in client_s_note_rendezvous_rappel
                /// under the appointment id and the user id.
                /// </summary>
                public class Rappel
                {
                    public int Idrendezvous_rappel { get; set; }
                    public int IdUsager_Rappel { get; set; }

                    /// <summary>
                    /// Nullable, and passed as is to the DateTime parameter of the insert.
                    /// </summary>
                    public DateTime? Date_Rappel { get; set; }

                    public Rappel(int idrvRp, int idusagerRp, DateTime? date)
                    {
                        Idrendezvous_rappel = idrvRp;
                        IdUsager_Rappel = idusagerRp;
                        Date_Rappel = date;
                    }
                    /// <summary>
                    /// Opens its own connection for a single insert. The overload below does the
                    /// same work on a caller's command.
                    /// </summary>
                    public void Insert(string database = null, string address = null)
                    {
                        using (Connexion connexion = new Connexion(database, address, true))
                        {
                            MySqlCommand commande = connexion.MySqlCommande;

                            commande.Parameters.Add("@idrvRappel", MySqlDbType.Int32).Value = Idrendezvous_rappel;
                            commande.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;
                            commande.Parameters.Add("@date_rappel", MySqlDbType.DateTime).Value = Date_Rappel;
                            commande.CommandText = "insert into client_s_note_rendezvous_rappel values(@idrvRappel, @idUsager_rappel,@date_rappel);";
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                        }
                    }
                    public void Insert(MySqlCommand commande)
                    {
                        {
                            commande.Parameters.Add("@idrvRappel", MySqlDbType.Int32).Value = Idrendezvous_rappel;
                            commande.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;
                            commande.Parameters.Add("@date_rappel", MySqlDbType.DateTime).Value = Date_Rappel;
                            commande.CommandText = "insert into client_s_note_rendezvous_rappel values(@idrvRappel, @idUsager_rappel,@date_rappel);";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                    }
                    /// <summary>
                    /// Filters on the appointment id only, so it removes the reminders of every
                    /// user on that appointment. DeleteAvecUsager removes only this user's
                    /// reminder.
                    /// </summary>
                    public void Delete(string database = null, string address = null)
                    {
                        using (Connexion connexion = new Connexion(database, address, true))
                        {
                            MySqlCommand commande = connexion.MySqlCommande;

                            commande.Parameters.Add("@idrvRappel", MySqlDbType.Int32).Value = Idrendezvous_rappel;
                            commande.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;
                            commande.CommandText = "delete from client_s_note_rendezvous_rappel where idrendezvous = @idrvRappel;";
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                        }
                    }
                    /// <summary>
                    /// Does the same as the Delete above, deleting all users' reminders on the
                    /// appointment, but on the caller's open command.
                    /// </summary>
                    public void Delete(MySqlCommand commande)
                    {
                        {
                            commande.Parameters.Add("@idrvRappel", MySqlDbType.Int32).Value = Idrendezvous_rappel;
                            commande.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;
                            commande.CommandText = "delete from client_s_note_rendezvous_rappel where idrendezvous = @idrvRappel;";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                    }
                    /// <summary>
                    /// Adds the user id to the filter, so only this user's reminder on the
                    /// appointment is removed.
                    /// </summary>
                    public void DeleteAvecUsager(string database = null, string address = null)
                    {
                        using (Connexion connexion = new Connexion(database, address, true))
                        {
                            MySqlCommand commande = connexion.MySqlCommande;

                            commande.Parameters.Add("@idrvRappel", MySqlDbType.Int32).Value = Idrendezvous_rappel;
                            commande.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;
                            commande.CommandText = "delete from client_s_note_rendezvous_rappel where idrendezvous = @idrvRappel and idusager_rappel = @idUsager_rappel;";
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                        }
                    }
                    /// <summary>
                    /// Caller's-command form of the per-user delete above. The connection must
                    /// already be open.
                    /// </summary>
                    public void DeleteAvecUsager(MySqlCommand commande)
                    {
                        {
                            commande.Parameters.Add("@idrvRappel", MySqlDbType.Int32).Value = Idrendezvous_rappel;
                            commande.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;
                            commande.CommandText = "delete from client_s_note_rendezvous_rappel where idrendezvous = @idrvRappel and idusager_rappel = @idUsager_rappel;";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                    }
                }
                /// <summary>
                /// A person attached to a note's appointment, stored in
                /// client_s_note_rendezvous_participants with a key the server generates.
                /// </summary>
                public class Participant
                {
                    public int IdParticipant { get; set; }
                    public int IdNote { get; set; }
                    public string StrParticipant { get; set; }
                    public string Courriel { get; set; }
                    public Participant(int idparticipant, int idnote, string participant, string courriel)
                    {
                        IdNote = idnote;
                        StrParticipant = participant;
                        IdParticipant = idparticipant;
                        Courriel = courriel;
                    }
                    /// <summary>
                    /// Builds its Connexion with only the true argument, passing no database or
                    /// address, unlike the appointment methods.
                    /// </summary>
                    public void Insert()
                    {
                        using (Connexion connexion = new Connexion(true))
                        {
                            MySqlCommand commande = connexion.MySqlCommande;

                            commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                            commande.Parameters.Add("@participant", MySqlDbType.VarChar).Value = StrParticipant;
                            commande.Parameters.Add("@courriel", MySqlDbType.VarChar).Value = Courriel;
                            // The null in third position lets the server generate the participant
                            // key, which is then read back into IdParticipant.
                            commande.CommandText = "insert into client_s_note_rendezvous_participants values(@idNote, @participant,null,@courriel);";
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                            // Convert.ToInt32 throws OverflowException if the generated key
                            // exceeds int.MaxValue.
                            IdParticipant = Convert.ToInt32(commande.LastInsertedId);
                        }
                    }
                    /// <summary>
                    /// This form runs on the caller's open command and also reads the generated key
                    /// from that command's LastInsertedId.
                    /// </summary>
                    public void Insert(MySqlCommand commande)
                    {
                        {
                            commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                            commande.Parameters.Add("@participant", MySqlDbType.VarChar).Value = StrParticipant;
                            commande.Parameters.Add("@courriel", MySqlDbType.VarChar).Value = Courriel;
                            commande.CommandText = "insert into client_s_note_rendezvous_participants values(@idNote, @participant,null,@courriel);";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                            IdParticipant = Convert.ToInt32(commande.LastInsertedId);
                        }
                    }
                    /// <summary>
                    /// Deletes by participant key alone, so IdParticipant must already hold the
                    /// stored key, for example as set by Insert.
                    /// </summary>
                    public void Delete()
                    {
                        using (Connexion connexion = new Connexion(true))
                        {
                            MySqlCommand commande = connexion.MySqlCommande;

                            commande.Parameters.Add("@idParticipant", MySqlDbType.Int32).Value = IdParticipant;
                            commande.CommandText = "delete from client_s_note_rendezvous_participants where idparticipant = @idParticipant;";
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                        }
                    }
                    public void Update()
                    {
                        using (Connexion connexion = new Connexion(true))
                        {
                            MySqlCommand commande = connexion.MySqlCommande;

                            commande.Parameters.Add("@idParticipant", MySqlDbType.Int32).Value = IdParticipant;
                            commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                            commande.Parameters.Add("@participant", MySqlDbType.VarChar).Value = StrParticipant;
                            commande.Parameters.Add("@courriel", MySqlDbType.VarChar).Value = Courriel;
                            // Only the name and email change. The row keeps the note it was
                            // inserted under whatever IdNote now holds.
                            commande.CommandText = "update client_s_note_rendezvous_participants set participant = @participant, courriel = @courriel where idparticipant = @idParticipant;";
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                        }
                    }
                    /// <summary>
                    /// The same update as the overload above, run on the caller's open command.
                    /// </summary>
                    public void Update(MySqlCommand commande)
                    {
                        {
                            commande.Parameters.Add("@idParticipant", MySqlDbType.Int32).Value = IdParticipant;
                            commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                            commande.Parameters.Add("@participant", MySqlDbType.VarChar).Value = StrParticipant;
                            commande.Parameters.Add("@courriel", MySqlDbType.VarChar).Value = Courriel;
                            commande.CommandText = "update client_s_note_rendezvous_participants set participant = @participant, courriel = @courriel where idparticipant = @idParticipant;";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                    }
                }

                /// <summary>
                /// Stored as (int)Statut, so these implicit values 0 to 3 are what the statut
                /// column holds. Reordering the members would change the meaning of existing rows.
                /// </summary>
                public enum StatutRV
                {
                    avenir,
                    reporter,
                    annule,
                    complete

                }

                /// <summary>
                /// The explicit values are stored in the rappel column. By the names, values below
                /// 100 equal a number of minutes, 101 to 112 equal 100 plus a number of hours, and
                /// 1001 to 1014 equal 1000 plus a number of days, so unesemaine is 1007.
                /// </summary>
                public enum TempsRappel
                {
                    aucun = 0,
                    cinqmin = 5,
                    quinzemin = 15,
                    trentemin = 30,
                    uneheure = 101,
                    deuxheure = 102,
                    douzeheure = 112,
                    unjour = 1001,
                    deuxjour = 1002,
                    troisjour = 1003,
                    quatrejours = 1004,
                    unesemaine = 1007,
                    deuxsemaine = 1014
                }
            }
        }
    }
}
