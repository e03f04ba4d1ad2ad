/*
 * Holds one client note together with its reminder, appointment, signature and display data, and
 * writes it to or removes it from the client_s_note table and its related tables through
 * MySqlConnector. Each database action comes in two forms: one opens its own Connexion, runs the
 * statement and closes it, while the form taking a MySqlCommand runs on the caller's command
 * without opening or closing its connection, so several actions can share one connection. Every
 * form adds named parameters, executes, then clears the parameters so the command can be reused.
 * Inserting stores the generated key back into IdNote, which the delete methods then use to choose
 * the rows.
 */
using MySqlConnector;
using System;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        #region Note
        public partial class Note
        {
            #region Property
            #region Particular Type Rappel
            /// <summary>
            /// Key of the row in client_s_note; both insert methods overwrite it with the key the
            /// server generated, and every note delete uses it to choose the rows.
            /// </summary>
            public int IdNote { get; set; }
            /// <summary>
            /// Read-only after construction: only the constructor taking idClient sets it, and the
            /// other two leave it at 0.
            /// </summary>
            public int IdClient { get; }
            public int IdUsager { get; set; }
            public string Titre { get; set; }
            public string Corps { get; set; }

            public DateTime Date { get; set; }

            /// <summary>
            /// Read-only; set by the two constructors that take a Type and left at its default by
            /// the TypeVirtualMode constructor.
            /// </summary>
            public Type TypeDeNote { get; }

            public bool AfficherFacturation { get; set; } = false;

            public DateTime? DateRappel { get; set; } = null;
            public int IdUsagerRappel { get; set; }
            public int? IdTransactionNote { get; set; } = null;
            public DateTime? DateDeModification { get; set; } = null;
            public DateTime? DateNote { get; set; } = null;
            public DateTime? DatecompleteAnnule { get; set; } = null;
            public DateTime? DateDu { get; set; }
            public Activite.Status StatutNote { get; set; }
            public bool? Vu { get; set; } = null;
            public int IdActivite { get; set; }
            public int IdUsagerModif { get; set; }
            public Activite.Category CategoryNote { get; set; }
            public NoteSysteme NoteDuSysteme { get; set; }
            public int IdLigneCommande { get; set; } = 0; /* identifiant de la commande inscrit dans la note */
            public int IdUsagerDestination { get; set; } = 0; /* identifiant de l'usager destinataire du message */
            public bool hasPieceJointe { get; set; } = false;
            public int IdNotePJ { get; set; } = 0;
            #endregion
            #region TypeClient
            public string Usager;
            public string Transaction;
            public string Info;
            public Module ModuleNote;
            public int IdTransaction;
            public int Retard;
            public TypeVirtualMode TypeLigne;
            public string NomClient;
            public DateTime? DateDuVm = null;
            public bool Statut; /* -> rappel completer = 1 */ public bool EstRV; public string ReferenceTransaction; public string TypeRappel; public DateTime DateDebut; public DateTime DateFin; public TypeSignature TypeDeSignature; public int ReferenceSignature;

            #region Support for Client Note
            /// <summary>
            /// RendezVous
            /// </summary>
            public RendezVousNote rv;
            public bool EstSignature { get; set; } = false;
            public string NomUsager { get; set; }
            public string NomUsagerModification { get; set; }
            /// <summary>
            /// complete, Annuler ou En cours
            /// </summary>
            public string StatutRV { get; set; }
            public DateTime DateDebutRV { get; set; }
            public DateTime DateFinRV { get; set; }
            public string DateDebutRVString { get; set; }
            public string DateFinRVString { get; set; }
            public string LieuRV { get; set; }
            public string ParticipantRV { get; set; }
            public string CategorieString { get; set; }
            public string StatutString { get; set; }

            #region ImagesSource
            public string ImageSrc { get; set; }
            public string ImageEnteteFC { get; set; }
            public string ImageStatutFC { get; set; }
            public string ImagePJ { get; set; }
            public string ImageStatut { get; set; }
            #endregion

            #region date_for_usage
            public string DateActivite { get; set; }

            public string DateCreation { get; set; }
            #endregion

            public string SignatureBase30;

            #endregion
            #endregion
            #endregion
            #region Constructor
            /// <summary>
            /// Builds a note tied to a client; activity, status and category fields keep their
            /// defaults, and the note is marked as a user note with no order line or recipient
            /// (both 0).
            /// </summary>
            public Note(int idNote, int idClient, int idUsager, string titre, string note, DateTime date, Type type, bool affFacturation)
            {
                IdNote = idNote;
                IdClient = idClient;
                IdUsager = idUsager;
                Titre = titre;
                Corps = note;
                Date = date;
                TypeDeNote = type;
                this.AfficherFacturation = affFacturation;
                this.Statut = false;
                this.NoteDuSysteme = NoteSysteme.usager;
                this.IdLigneCommande = 0;
                this.IdUsagerDestination = 0;
            }
            /// <summary>
            /// Builds a bare row identified only by its TypeVirtualMode; ids stay 0, strings stay
            /// null, TypeDeNote keeps its default value and Statut is false.
            /// </summary>
            public Note(TypeVirtualMode typeLigne)
            {
                TypeLigne = typeLigne;
                this.Statut = false;
            }

            /// <summary>
            /// Builds a note tied to an activity: IdClient stays 0, the modifier id is reset to 0
            /// with no modification date, and the note is marked as a user note with no order line
            /// or recipient.
            /// </summary>
            public Note(int idclient_note, int idusager, string titre, string note, DateTime date, Type type, bool affFacturation, int idactivite, DateTime? datenote, Activite.Status statutnote, Activite.Category cat)
            {
                IdNote = idclient_note;
                IdUsager = idusager;
                Titre = titre;
                Corps = note;
                Date = date;
                TypeDeNote = type;
                this.AfficherFacturation = affFacturation;
                this.IdActivite = idactivite;
                this.Statut = false;
                this.DateNote = datenote;
                this.StatutNote = statutnote;
                this.IdUsagerModif = 0;
                this.DateDeModification = null;
                this.CategoryNote = cat;
                this.NoteDuSysteme = NoteSysteme.usager;
                this.IdLigneCommande = 0;
                this.IdUsagerDestination = 0;
            }
            #endregion

            #region Methodes
            /// <summary>
            /// Inserts the note on its own connection, then sets IdNote to the key the server
            /// generated for the new row.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // A reminder date whose date part is the default DateTime date, 1 January of year
                // 1, is treated as unset and becomes null.
                if (DateRappel?.Date == new DateTime().Date)
                    DateRappel = null;

                // A nonpositive transaction id becomes null: for 0, CompareTo gives 0 and 0 <= 0
                // is true, so it is cleared; a null id stays null because the lifted comparison
                // yields false.
                if (IdTransactionNote?.CompareTo(0) <= 0)
                    IdTransactionNote = null;

                using (var db = new Connexion(database, address))
                {
                    MySqlCommand sqlCommand = db.MySqlCommande;
                    sqlCommand.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = IdUsager;
                    sqlCommand.Parameters.Add("@note", MySqlDbType.String).Value = Corps;
                    sqlCommand.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                    sqlCommand.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                    // Enums go in as their integer values, so renumbering Type, Activite.Status,
                    // Activite.Category or NoteSysteme changes the meaning of rows already stored.
                    sqlCommand.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeNote;
                    // AfficherFacturation is already a bool, so Convert.ToBoolean passes it
                    // through unchanged.
                    sqlCommand.Parameters.Add("@affFact", MySqlDbType.Int16).Value = Convert.ToBoolean(AfficherFacturation);
                    sqlCommand.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = IdActivite;
                    // Statut is stored as 0 or 1; every constructor starts it at false.
                    sqlCommand.Parameters.Add("@statut", MySqlDbType.Int32).Value = Convert.ToInt32(Statut);
                    sqlCommand.Parameters.Add("@statutnote", MySqlDbType.Int32).Value = Convert.ToInt32(StatutNote);
                    sqlCommand.Parameters.Add("@datenote", MySqlDbType.DateTime).Value = DateNote;
                    sqlCommand.Parameters.Add("@idusager_modif", MySqlDbType.Int32).Value = IdUsagerModif;
                    sqlCommand.Parameters.Add("@dateModif", MySqlDbType.DateTime).Value = DateDeModification;
                    sqlCommand.Parameters.Add("@categoryNote", MySqlDbType.Int32).Value = Convert.ToInt32(CategoryNote); ;
                    sqlCommand.Parameters.Add("@noteSystem", MySqlDbType.Int16).Value = (int)NoteDuSysteme;
                    sqlCommand.Parameters.Add("@idligne_commande", MySqlDbType.Int32).Value = IdLigneCommande;
                    sqlCommand.Parameters.Add("@idusagerdestination", MySqlDbType.Int32).Value = IdUsagerDestination;
                    // The insert names no columns, so the values must follow the table's column
                    // order exactly; the leading null lets the server assign the key that
                    // LastInsertedId reads afterwards.
                    sqlCommand.CommandText = "insert into client_s_note values(null,@idUsager,@titre, @note, @date, @type, @affFact,@idActivite,@statut,@datenote,@statutnote,@idusager_modif,@dateModif,@categoryNote,@noteSystem,@idligne_commande,@idusagerdestination);";

                    sqlCommand.Connection.Open();
                    sqlCommand.ExecuteNonQuery();
                    sqlCommand.Connection.Close();

                    sqlCommand.Parameters.Clear();
                    // LastInsertedId comes from the insert just executed, so it can still be read
                    // after the connection is closed and the parameters cleared.
                    IdNote = Convert.ToInt32(sqlCommand.LastInsertedId);
                }
            }

            /// <summary>
            /// Same insert on a caller-supplied command whose connection must already be open; this
            /// method neither opens nor closes it, so the caller can run further statements on that
            /// connection. Parameters are cleared only when the execute succeeds.
            /// </summary>
            public void Insert2(MySqlCommand commande)
            {
                if (DateRappel?.Date == new DateTime().Date)
                    DateRappel = null;

                if (IdTransactionNote?.CompareTo(0) <= 0)
                    IdTransactionNote = null;

                commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = Corps;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeNote;
                commande.Parameters.Add("@affFact", MySqlDbType.Int16).Value = Convert.ToBoolean(AfficherFacturation);
                commande.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = IdActivite;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = Convert.ToInt32(Statut);
                commande.Parameters.Add("@statutnote", MySqlDbType.Int32).Value = Convert.ToInt32(StatutNote);
                commande.Parameters.Add("@datenote", MySqlDbType.DateTime).Value = DateNote;
                commande.Parameters.Add("@idusager_modif", MySqlDbType.Int32).Value = IdUsagerModif;
                commande.Parameters.Add("@dateModif", MySqlDbType.DateTime).Value = DateDeModification;
                commande.Parameters.Add("@categoryNote", MySqlDbType.Int32).Value = Convert.ToInt32(CategoryNote); ;
                commande.Parameters.Add("@noteSystem", MySqlDbType.Int16).Value = (int)NoteDuSysteme;
                commande.Parameters.Add("@idligne_commande", MySqlDbType.Int32).Value = IdLigneCommande;
                commande.Parameters.Add("@idusagerdestination", MySqlDbType.Int32).Value = IdUsagerDestination;
                commande.CommandText = "insert into client_s_note values(null,@idUsager,@titre, @note, @date, @type, @affFact,@idActivite,@statut,@datenote,@statutnote,@idusager_modif,@dateModif,@categoryNote,@noteSystem,@idligne_commande,@idusagerdestination);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                // The key is read right away, before the caller's next execute on this command
                // replaces LastInsertedId.
                IdNote = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Removes the note chosen by IdNote, its attachment rows and orphaned activities in
            /// one batch of four statements run on its own connection.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (var db = new Connexion(database, address))
                {
                    MySqlCommand sqlCommand = db.MySqlCommande;
                    sqlCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = IdNote;
                    // Order matters: the note row goes first so the activity cleanup, which
                    // deletes every client_s_activite row no longer referenced by any note, sees
                    // it gone; the livraisons_piece_jointe rows are found through a join on
                    // client_s_note_pj, so they must be deleted before the client_s_note_pj rows
                    // that join needs.
                    sqlCommand.CommandText = "delete from client_s_note where idclient_note = @id; delete activite from client_s_activite as activite where (select count(n.idclient_note) from client_s_note as n where n.idactivite = activite.idactivite) = 0;delete lpj.* from livraisons_piece_jointe as lpj join client_s_note_pj as pj on pj.idclient_s_note_pj = lpj.idpiece_jointe where pj.idnote = @id;delete from client_s_note_pj where idnote = @id;";

                    sqlCommand.Connection.Open();
                    sqlCommand.ExecuteNonQuery();
                    sqlCommand.Connection.Close();
                    sqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Runs the delete batch on a caller-supplied, already open command, but without the
            /// livraisons_piece_jointe step, so rows linked to the note's attachments there stay in
            /// place.
            /// </summary>
            public void Delete2(MySqlCommand commande, string database = null, string address = null)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdNote;
                commande.CommandText = "delete from client_s_note where idclient_note = @id; delete activite from client_s_activite as activite where (select count(n.idclient_note) from client_s_note as n where n.idactivite = activite.idactivite) = 0;delete from client_s_note_pj where idnote = @id;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Removes only the signed-in user's reminder for this note: the user id comes from
            /// Auth.Usager.Id and the connection from Connexion(true).
            /// </summary>
            public void DeleteReminder(string database = null, string address = null)
            {

                using (var db = new Connexion(true))
                {
                    MySqlCommand sqlCommand = db.MySqlCommande;
                    sqlCommand.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                    sqlCommand.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = Auth.Usager.Id;
                    sqlCommand.CommandText = "delete from client_s_note_rappel where idnote_rappel = @idNote and idusager_rappel = @idUsager;";

                    sqlCommand.Connection.Open();
                    sqlCommand.ExecuteNonQuery();
                    sqlCommand.Connection.Close();
                    sqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Static form that removes the reminder of the given user on the given note id, on a
            /// Connexion built from database and address; other users' reminders for that note
            /// remain.
            /// </summary>
            public static void DeleteReminderClient(int idNote, int idUsager, string database = null, string address = null)
            {

                using (var db = new Connexion(database, address))
                {
                    MySqlCommand sqlCommand = db.MySqlCommande;
                    sqlCommand.Parameters.Add("@idNote", MySqlDbType.Int32).Value = idNote;
                    sqlCommand.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
                    sqlCommand.CommandText = "delete from client_s_note_rappel where idnote_rappel = @idNote and idusager_rappel = @idUsager;";

                    sqlCommand.Connection.Open();
                    sqlCommand.ExecuteNonQuery();
                    sqlCommand.Connection.Close();
                    sqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same reminder delete on a caller-supplied open command, for the user id passed in
            /// rather than the signed-in user.
            /// </summary>
            public void DeleteReminder2(MySqlCommand commande, int idusager)
            {
                commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idusager;
                commande.CommandText = "delete from client_s_note_rappel where idnote_rappel = @idNote and idusager_rappel = @idUsager;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }
        #endregion
    }
}
