/*
 * Saves client notes, their attachments and their reminders to MySQL, and sorts mixed lists of
 * notes and transaction reminders. Note.Update tidies a few fields on the instance and then
 * rewrites one client_s_note row. Other Note methods check for a duplicate title, and move or
 * delete the signed-in user's reminder rows in two reminder tables. PieceJointe and Rappel insert
 * and delete their own rows. Most writes come in two forms: one opens and closes its own
 * Connexion, and the other runs on a MySqlCommand supplied by the caller, whose connection must
 * already be open. The comparers order rows that may be either a Client.Note or an
 * Entites.Transaction.Rappel by one column each.
 */
#region Using
using MySqlConnector;
using System;
using System.Collections;
using static RENSATIX.Comptabilite.Client.Activite;
#endregion
namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// For updating two tables (client_s_note and client_s_note_pj).
    /// 1. Update/Add a note in the table client_s_note.
    /// 2. Add pj in the table client_s_note_pj.
    /// </summary>
    public partial class Client
    {
        #region Classes
        /// <summary>
        /// Note client S_Note
        /// </summary>
        public partial class Note
        {
            #region Methods
            /// <summary>
            /// Update the whole table except database id.
            /// </summary>
            public void Update(string database = null, string address = null, bool pooling = true)
            {
                // Update changes three fields on this instance before writing, so the caller sees
                // the new values afterwards. A reminder date that falls on 1 January of year 1,
                // the default DateTime, counts as no reminder and becomes null. Only .Date is
                // compared, so the time part of that default value does not matter.
                if (DateRappel != null && DateRappel.Value.Date == new DateTime(0001, 1, 1).Date)
                    DateRappel = null;

                // Any id of zero or below, such as 0 or -1, becomes null, so "no transaction" has
                // a single form.
                if (IdTransactionNote <= 0)
                    IdTransactionNote = null;

                // When Statut is true, the order-line link is reset before it is bound, so a note
                // with Statut true is always stored with id_ligne_commande = 0.
                if (Statut)
                    IdLigneCommande = 0;

                // Each call opens its own Connexion with the given database, address and pooling
                // choice. The using block disposes it even when the query throws. Use Update2 when
                // the write must share a command and connection with other statements.
                using (Connexion connexion = new(database, address, pooling))
                {
                    // The command comes from the Connexion, so its Connection is the one that
                    // Connexion created for these arguments.
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    // Parameters are bound by name, so the order of these Add calls does not
                    // matter to the SQL below.
                    mySqlCommand.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                    mySqlCommand.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = IdUsager;
                    mySqlCommand.Parameters.Add("@note", MySqlDbType.Text).Value = Corps;
                    mySqlCommand.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                    mySqlCommand.Parameters.Add("@titre", MySqlDbType.Text).Value = Titre;
                    // The enum is cast to int, so the database holds its numeric value, not its
                    // name.
                    mySqlCommand.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeNote;
                    // Convert.ToInt16 on a bool gives 1 for true and 0 for false. Statut on the
                    // @statut line goes through the same mapping with Convert.ToInt32.
                    mySqlCommand.Parameters.Add("@affFact", MySqlDbType.Int16).Value = Convert.ToInt16(AfficherFacturation);
                    mySqlCommand.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = IdActivite;
                    mySqlCommand.Parameters.Add("@statut", MySqlDbType.Int16).Value = Convert.ToInt32(Statut);
                    mySqlCommand.Parameters.Add("@statutnote", MySqlDbType.Int32).Value = Convert.ToInt32(StatutNote);
                    mySqlCommand.Parameters.Add("@datenote", MySqlDbType.DateTime).Value = DateNote;
                    mySqlCommand.Parameters.Add("@idusager_modif", MySqlDbType.Int32).Value = IdUsagerModif;
                    mySqlCommand.Parameters.Add("@dateModif", MySqlDbType.DateTime).Value = DateDeModification;
                    mySqlCommand.Parameters.Add("@categoryNote", MySqlDbType.Int32).Value = Convert.ToInt32(CategoryNote);
                    mySqlCommand.Parameters.Add("@noteSystem", MySqlDbType.Int32).Value = (int)NoteDuSysteme;
                    // This value is 0 whenever Statut is true, because of the reset done before
                    // the connection was opened.
                    mySqlCommand.Parameters.Add("@idligne_commande", MySqlDbType.Int32).Value = IdLigneCommande;
                    mySqlCommand.Parameters.Add("@idusager_destination", MySqlDbType.Int32).Value = IdUsagerDestination;

                    // Rewrites the listed columns of the row whose idclient_note equals IdNote. If
                    // no row has that id, the statement changes nothing and raises no error. The
                    // column name system is wrapped in backticks so MySQL reads it as an
                    // identifier.
                    mySqlCommand.CommandText = "update client_s_note set note = @note," +
                                                               "statut = @statut," +
                                                               "date_note = @datenote, " +
                                                               "statut_note = @statutnote," +
                                                               "idusager_modif = @idusager_modif," +
                                                               "date_modif = @dateModif," +
                                                               "categorie_note = @categoryNote," +
                                                               "`system` = @noteSystem," +
                                                               "afficher_facturation = @affFact," +
                                                               "id_ligne_commande = @idligne_commande," +
                                                               "idusager_destination = @idusager_destination," +
                                                               "titre = @titre " +
                                                               "where idclient_note = @idNote";

                    // The connection is opened only once the command is fully built, and it is
                    // closed as soon as the statement has run.
                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    // Clearing the parameters leaves the command empty, so any later use of the
                    // same command starts without this call's values.
                    mySqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Update the whole table except database id.
            /// </summary>
            public void Update2(MySqlCommand commande, string database = null, string address = null, bool pooling = true)
            {
                // Same field changes as in Update, made on the instance before binding, so both
                // paths store the same values.
                if (DateRappel != null && DateRappel.Value.Date == new DateTime(0001, 1, 1).Date)
                    DateRappel = null;

                if (IdTransactionNote <= 0)
                    IdTransactionNote = null;

                if (Statut)
                    IdLigneCommande = 0;

                // Update2 runs on the caller's command. Its connection must already be open, and
                // it is left open afterwards, which lets several writes run one after another on
                // one connection or transaction.
                commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@note", MySqlDbType.Text).Value = Corps;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                commande.Parameters.Add("@titre", MySqlDbType.Text).Value = Titre;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeNote;
                commande.Parameters.Add("@affFact", MySqlDbType.Int16).Value = Convert.ToInt16(AfficherFacturation);
                commande.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = IdActivite;
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = Convert.ToInt32(Statut);
                commande.Parameters.Add("@statutnote", MySqlDbType.Int32).Value = Convert.ToInt32(StatutNote);
                commande.Parameters.Add("@datenote", MySqlDbType.DateTime).Value = DateNote;
                commande.Parameters.Add("@idusager_modif", MySqlDbType.Int32).Value = IdUsagerModif;
                commande.Parameters.Add("@dateModif", MySqlDbType.DateTime).Value = DateDeModification;
                commande.Parameters.Add("@categoryNote", MySqlDbType.Int32).Value = Convert.ToInt32(CategoryNote);
                commande.Parameters.Add("@noteSystem", MySqlDbType.Int32).Value = (int)NoteDuSysteme;
                commande.Parameters.Add("@idligne_commande", MySqlDbType.Int32).Value = IdLigneCommande;
                commande.Parameters.Add("@idusager_destination", MySqlDbType.Int32).Value = IdUsagerDestination;

                // Same statement as in Update: the row is chosen by idclient_note = @idNote.
                commande.CommandText = "update client_s_note set note = @note," +
                                                            "statut = @statut," +
                                                            "date_note = @datenote, " +
                                                            "statut_note = @statutnote," +
                                                            "idusager_modif = @idusager_modif," +
                                                            "date_modif = @dateModif," +
                                                            "categorie_note = @categoryNote," +
                                                            "`system` = @noteSystem," +
                                                            "afficher_facturation = @affFact," +
                                                            "id_ligne_commande = @idligne_commande," +
                                                            "idusager_destination = @idusager_destination," +
                                                            "titre = @titre " +
                                                            "where idclient_note = @idNote";

                // No Open or Close here; if the caller's connection is closed, ExecuteNonQuery
                // fails.
                commande.ExecuteNonQuery();
                // Clearing after execution lets the caller hand the same command to the next
                // method without this call's parameters sitting beside the new ones.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Reports whether the client IdClient already has a note with this title and type. The
            /// note is tied to the client through its activity: the join keeps only notes whose
            /// client_s_activite row carries that idclient.
            /// </summary>
            public bool Exist()
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    mySqlCommand.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    mySqlCommand.Parameters.Add("@titre", MySqlDbType.Text).Value = Titre;
                    mySqlCommand.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeNote;

                    // Title and type must both match exactly. A note with the same title but
                    // another type does not count.
                    mySqlCommand.CommandText = "select n.idclient_note from client_s_note as n join client_s_activite as ac on ac.idactivite = n.idactivite and ac.idclient = @idClient where n.titre = @titre and n.type = @type;";

                    mySqlCommand.Connection.Open();
                    MySqlDataReader dataReader = mySqlCommand.ExecuteReader();
                    // HasRows is read while the connection is still open. One matching row or many
                    // both give true, and none gives false.
                    bool existe = dataReader.HasRows;
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                    return existe;
                }
            }
            /// <summary>
            /// Moves the signed-in user's reminder for this note to the given date. Only the row
            /// for Auth.Usager.Id changes, so other users' reminders on the same note keep their
            /// dates. If the user has no reminder row, nothing is created.
            /// </summary>
            public void PostPone(DateTime date, string database = null, string address = null)
            {
                using (Connexion connexion = new(database, address, pooling: true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    mySqlCommand.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                    // The new date is bound with its time part, so both date and hour of the
                    // reminder are replaced.
                    mySqlCommand.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                    mySqlCommand.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = Auth.Usager.Id;

                    mySqlCommand.CommandText = "update client_s_note_rappel set date_rappel = @date where idnote_rappel = @idNote and idusager_rappel = @idUsager;";

                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                }
            }
            /// <summary>
            /// Static form of PostPone for callers that hold only ids. The note, the user and the
            /// new date come from the arguments, not from an instance or the signed-in user.
            /// </summary>
            public static void PostPoneNoteClient(int idNote, DateTime nouvelleDate, int idUsager, string database = null, string address = null)
            {
                using (Connexion connexion = new(database, address, pooling: true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    mySqlCommand.Parameters.Add("@idNote", MySqlDbType.Int32).Value = idNote;
                    mySqlCommand.Parameters.Add("@nouvelleDate", MySqlDbType.DateTime).Value = nouvelleDate;
                    mySqlCommand.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;

                    mySqlCommand.CommandText = "UPDATE client_s_note_rappel SET date_rappel = @nouvelleDate WHERE idnote_rappel = @idNote AND idusager_rappel = @idUsager;";

                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// PostPone on a caller-supplied command whose connection is already open. The
            /// connection stays open, and the parameters are cleared so the command can be reused.
            /// </summary>
            public void PostPone2(MySqlCommand commande, DateTime date, string database = null, string address = null)
            {
                commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = Auth.Usager.Id;

                commande.CommandText = "update client_s_note_rappel set date_rappel = @date where idnote_rappel = @idNote and idusager_rappel = @idUsager;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

            }

            /// <summary>
            /// Same as PostPone, but on the rendezvous reminder table, where IdNote is matched
            /// against idrendezvous.
            /// </summary>
            public void PostPoneRv(DateTime date, string database = null, string address = null)
            {
                using (Connexion connexion = new(database, address, pooling: true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    mySqlCommand.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                    mySqlCommand.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                    mySqlCommand.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = Auth.Usager.Id;

                    // Only the signed-in user's row for this rendezvous is changed; a missing row
                    // is not inserted.
                    mySqlCommand.CommandText = "update client_s_note_rendezvous_rappel as r set date_rappel = @date where idrendezvous = @idNote and idusager_rappel = @idUsager;";

                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                }
            }

            /// <summary>
            /// Static form of PostPoneRv: the rendezvous id, the user and the date are all passed
            /// in.
            /// </summary>
            public static void PostPoneRendezVous(int idNote, DateTime nouvelleDate, int idUsager, string database = null, string address = null)
            {
                using (Connexion connexion = new(database, address, pooling: true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    mySqlCommand.Parameters.Add("@idNote", MySqlDbType.Int32).Value = idNote;
                    mySqlCommand.Parameters.Add("@nouvelleDate", MySqlDbType.DateTime).Value = nouvelleDate;
                    mySqlCommand.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;

                    mySqlCommand.CommandText = "UPDATE client_s_note_rendezvous_rappel AS r SET date_rappel = @nouvelleDate WHERE idrendezvous = @idNote AND idusager_rappel = @idUsager;";

                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }
            /// <summary>
            /// Removes only the signed-in user's reminder for this rendezvous, matched through
            /// idrendezvous = IdNote. Reminders of other users on the same rendezvous remain.
            /// </summary>
            public void DeleteReminderRV(string database = null, string address = null)
            {
                using (Connexion connexion = new(database, address, pooling: true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    mySqlCommand.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                    mySqlCommand.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = Auth.Usager.Id;

                    mySqlCommand.CommandText = "delete from client_s_note_rendezvous_rappel where idrendezvous = @idNote and idusager_rappel = @idUsager;";

                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Static form of DeleteReminderRV, for callers that pass the rendezvous id and the
            /// user id explicitly.
            /// </summary>
            public static void DeleteReminderRVClient(int idNote, int idUsager, string database = null, string address = null)
            {
                using (Connexion connexion = new(database, address, pooling: true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    mySqlCommand.Parameters.Add("@idNote", MySqlDbType.Int32).Value = idNote;
                    mySqlCommand.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;

                    mySqlCommand.CommandText = "delete from client_s_note_rendezvous_rappel where idrendezvous = @idNote and idusager_rappel = @idUsager;";

                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }
            #endregion
            #region Class
            /// <summary>
        /// Classe pour le tri des rendez-vous dans la colonne Référence.
        /// </summary>
        public sealed class MyComparer : IComparer
        {
            /// <summary>
            /// The constructor is private and a single instance is exposed through Comparer. The
            /// comparer keeps no state, so that one instance can serve every sort.
            /// </summary>
            private MyComparer() { }
            public int Compare(object? x, object? y)
            {
                // On object, == compares references, so an item compared with itself gives 0. A
                // null item sorts before any other.
                if (x == y) return 0;
                if (x is null) return -1;
                if (y is null) return 1;

                // An item may be a Client.Note or an Entites.Transaction.Rappel, so both kinds can
                // share one list. Anything that is not a Note is cast with as to Rappel, so an
                // item of a third type becomes null and reading its property throws
                // NullReferenceException.
                string refX = x is Client.Note ? (x as Client.Note).ReferenceTransaction : (x as Entites.Transaction.Rappel).ReferenceTransaction;
                string refY = y is Client.Note ? (y as Client.Note).ReferenceTransaction : (y as Entites.Transaction.Rappel).ReferenceTransaction;
                // string.CompareTo compares with the current culture's rules. A null reference on
                // the left throws, while a null on the right compares as smaller than any text.
                return refX.CompareTo(refY);
            }
            public static MyComparer Comparer { get; } = new();
        }

        /// <summary>
        /// Classe pour le tri des rendez-vous dans la colonne Client.
        /// </summary>
        public sealed class MyComparerDetailsClient : IComparer
        {
            /// <summary>
            /// Same singleton pattern as MyComparer; callers use MyComparerDetailsClient.Comparer.
            /// </summary>
            private MyComparerDetailsClient() { }
            public int Compare(object? x, object? y)
            {
                if (x == y) return 0;
                if (x is null) return -1;
                if (y is null) return 1;

                // Notes supply NomClient and reminders supply DetailsClient, so both kinds are
                // ordered together by that client text.
                string refX = x is Client.Note ? (x as Client.Note).NomClient : (x as Entites.Transaction.Rappel).DetailsClient;
                string refY = y is Client.Note ? (y as Client.Note).NomClient : (y as Entites.Transaction.Rappel).DetailsClient;
                return refX.CompareTo(refY);
            }
            public static MyComparerDetailsClient Comparer { get; } = new();
        }

        /// <summary>
        /// Classe pour le tri des rendez-vous dans la colonne Rappel.
        /// </summary>
        public sealed class MyComparerDetailsRappel : IComparer
        {
            private MyComparerDetailsRappel() { }
            public int Compare(object? x, object? y)
            {
                if (x == y) return 0;
                if (x is null) return -1;
                if (y is null) return 1;

                // Notes supply Corps and reminders supply Commentaire, so the note body and the
                // reminder comment are compared as one column.
                string refX = x is Client.Note ? (x as Client.Note).Corps : (x as Entites.Transaction.Rappel).Commentaire;
                string refY = y is Client.Note ? (y as Client.Note).Corps : (y as Entites.Transaction.Rappel).Commentaire;
                return refX.CompareTo(refY);
            }
            public static MyComparerDetailsRappel Comparer { get; } = new();
        }

        /// <summary>
        /// Classe pour le tri des rendez-vous dans la colonne date.
        /// </summary>
        public sealed class MyComparerDate : IComparer
        {
            private MyComparerDate() { }
            public int Compare(object? x, object? y)
            {
                if (x == y) return 0;
                if (x is null) return -1;
                if (y is null) return 1;

                // DateRappel.Value throws InvalidOperationException when a note has no reminder
                // date, so every note sorted with this comparer must have one. Example: a note
                // dated 2 March against a reminder dated 5 March gives a negative result, so the
                // note comes first.
                DateTime refX = x is Client.Note ? (x as Client.Note).DateRappel.Value : (x as Entites.Transaction.Rappel).Date;
                DateTime refY = y is Client.Note ? (y as Client.Note).DateRappel.Value : (y as Entites.Transaction.Rappel).Date;
                return refX.CompareTo(refY);
            }
            public static MyComparerDate Comparer { get; } = new();
        }

        /// <summary>
        /// Classe pour le tri des rendez-vous dans la colonne type.
        /// </summary>
        public sealed class MyComparerType : IComparer
        {
            private MyComparerType() { }
            public int Compare(object? x, object? y)
            {
                if (x == y) return 0;
                if (x is null) return -1;
                if (y is null) return 1;

                // Both kinds expose a property named TypeRappel, and these are compared as text
                // with the current culture.
                string refX = x is Client.Note ? (x as Client.Note).TypeRappel : (x as Entites.Transaction.Rappel).TypeRappel;
                string refY = y is Client.Note ? (y as Client.Note).TypeRappel : (y as Entites.Transaction.Rappel).TypeRappel;
                return refX.CompareTo(refY);
            }
            public static MyComparerType Comparer { get; } = new();
        }

        /// <summary>
        /// Classe pour le tri des rendez-vous dans la colonne retard.
        /// </summary>
        public sealed class MyComparerRetard : IComparer
        {
            private MyComparerRetard() { }
            public int Compare(object? x, object? y)
            {
                if (x == y) return 0;
                if (x is null) return -1;
                if (y is null) return 1;

                // Retard is an int on both kinds, so this is a plain numeric order. Example: 3
                // against 7 gives -1, so the smaller delay comes first.
                int refX = x is Client.Note ? (x as Client.Note).Retard : (x as Entites.Transaction.Rappel).Retard;
                int refY = y is Client.Note ? (y as Client.Note).Retard : (y as Entites.Transaction.Rappel).Retard;
                return refX.CompareTo(refY);
            }
            public static MyComparerRetard Comparer { get; } = new();
        }

        #endregion
        /// <summary>
        /// Class PieceJointe.
        /// </summary>
        public class PieceJointe
        {
            #region Attributes
            /// <summary>
            /// Numéro de la piece jointe.
            /// </summary>
            public int IdPJ { get; set; }

            /// <summary>
            /// Le numéro du note assigner.
            /// </summary>
            public int IdNote { get; }

            /// <summary>
            /// Le nom de la piece jointe.
            /// </summary>
            public string Nom { get; }

            /// <summary>
            /// La piece de jointe.
            /// </summary>
            public Byte[] PieceJointe_Blob { get; }

            /// <summary>
            /// L'extension du fichier.
            /// </summary>
            public string Extension { get; }
            #endregion
            #region Constructor
            /// <summary>
            /// Constructeur des pieces jointes pour un note de client.
            /// </summary>
            /// <param name="idPj"></param>
            /// <param name="idNote"></param>
            /// <param name="nom"></param>
            /// <param name="pj_blob"></param>
            /// <param name="extension"></param>
            public PieceJointe(int idPj, int idNote, string nom, Byte[] pj_blob, string extension)
            {
                // IdPJ is the only property with a setter. It keeps the given value until Insert
                // replaces it with the key the database generated.
                IdPJ = idPj;
                IdNote = idNote;
                Nom = nom;
                PieceJointe_Blob = pj_blob;
                Extension = extension;
            }
            #endregion
            #region Methods
            /// <summary>
            /// Insert a new pj in the database.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion connexion = new(database, address, pooling: true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    // The attachment bytes are bound as a Blob and sent as they are; the name and
                    // the extension go as text.
                    mySqlCommand.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                    mySqlCommand.Parameters.Add("@nom", MySqlDbType.Text).Value = Nom;
                    mySqlCommand.Parameters.Add("@pj", MySqlDbType.Blob).Value = PieceJointe_Blob;
                    mySqlCommand.Parameters.Add("@ext", MySqlDbType.Text).Value = Extension;

                    // The insert is positional, so the values must follow the column order of
                    // client_s_note_pj. The null in the first position leaves the key to the
                    // server, and LastInsertedId below returns the value it chose.
                    mySqlCommand.CommandText = "insert into client_s_note_pj values(null, @idNote, @nom, @pj, @ext);";

                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();

                    // LastInsertedId stays on the command after execution, so reading it after
                    // Close and Parameters.Clear still gives this insert's id. Example: IdPJ is 0
                    // before the call and the new row's key after it.
                    IdPJ = Convert.ToInt32(mySqlCommand.LastInsertedId);
                }
            }

            /// <summary>
            /// The same insert run on the caller's open command; IdPJ is updated from that
            /// command's LastInsertedId.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                commande.Parameters.Add("@nom", MySqlDbType.Text).Value = Nom;
                commande.Parameters.Add("@pj", MySqlDbType.Blob).Value = PieceJointe_Blob;
                commande.Parameters.Add("@ext", MySqlDbType.Text).Value = Extension;

                commande.CommandText = "insert into client_s_note_pj values(null, @idNote, @nom, @pj, @ext);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                IdPJ = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Delete a database id.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion connexion = new(database, address, pooling: true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    // IdPJ must hold the key of a stored row, for example one set by Insert;
                    // otherwise both deletes match nothing.
                    mySqlCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPJ;

                    // Two statements in one round trip. The first removes the attachment row; the
                    // second removes rows in livraisons_piece_jointe that carry the same id.
                    // Outside a transaction, a failure in the second statement leaves the first
                    // deletion in place.
                    mySqlCommand.CommandText = "delete from client_s_note_pj where idclient_s_note_pj = @id; delete from livraisons_piece_jointe where idpiece_jointe = @id; ";

                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// The same two deletes on the caller's open command; parameters are cleared afterwards
            /// for reuse.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPJ;

                commande.CommandText = "delete from client_s_note_pj where idclient_s_note_pj = @id; delete from livraisons_piece_jointe where idpiece_jointe = @id; ";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            #endregion
        }
        /// <summary>
        /// Class Rappel. (La date du rappel de l'utilisateur)
        /// </summary>
        public partial class Rappel
        {
            #region Attributes
            /// <summary>
            /// Numéro du note du rappel.
            /// </summary>
            public int IdNote_Rappel { get; set; }
            /// <summary>
            /// Numéro de l'usager du rappel.
            /// </summary>
            public int IdUsager_Rappel { get; set; }
            /// <summary>
            /// Date du rappel.
            /// </summary>
            public DateTime? Date_Rappel { get; set; } = null;
            #endregion
            #region Constructor
            /// <summary>
            /// Stores the three values as given; a null date stays null until Insert binds it.
            /// </summary>
            public Rappel(int idnoteRp, int idusagerRp, DateTime? date)
            {
                IdNote_Rappel = idnoteRp;
                IdUsager_Rappel = idusagerRp;
                Date_Rappel = date;
            }
            #endregion
            #region Methods
            /// <summary>
            /// Insert the rappel.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion connexion = new(database, address, pooling: true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    mySqlCommand.Parameters.Add("@idNote_rappel", MySqlDbType.Int32).Value = IdNote_Rappel;
                    mySqlCommand.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;
                    mySqlCommand.Parameters.Add("@date_rappel", MySqlDbType.DateTime).Value = Date_Rappel;

                    // Positional insert: the values go to client_s_note_rappel in column order,
                    // which must be note id, user id, then date.
                    mySqlCommand.CommandText = "insert into client_s_note_rappel values(@idNote_rappel, @idUsager_rappel,@date_rappel);";

                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Insert on the caller's open command; the connection is neither opened nor closed
            /// here.
            /// </summary>
            public void Insert2(MySqlCommand commande, string database = null, string address = null)
            {
                commande.Parameters.Add("@idNote_rappel", MySqlDbType.Int32).Value = IdNote_Rappel;
                commande.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;
                commande.Parameters.Add("@date_rappel", MySqlDbType.DateTime).Value = Date_Rappel;

                commande.CommandText = "insert into client_s_note_rappel values(@idNote_rappel, @idUsager_rappel,@date_rappel);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Delete the rappel.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion connexion = new(database, address, pooling: true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;

                    mySqlCommand.Parameters.Add("@idNote_rappel", MySqlDbType.Int32).Value = IdNote_Rappel;
                    mySqlCommand.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;

                    // Matches on the note id alone, so the reminders of every user for this note
                    // are removed, not only the row of IdUsager_Rappel.
                    mySqlCommand.CommandText = "delete from client_s_note_rappel where idnote_rappel = @idNote_rappel;";

                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Delete on the caller's open command, with the same note-only filter as Delete.
            /// </summary>
            public void Delete2(MySqlCommand commande, string database = null, string address = null)
            {
                commande.Parameters.Add("@idNote_rappel", MySqlDbType.Int32).Value = IdNote_Rappel;
                commande.Parameters.Add("@idUsager_rappel", MySqlDbType.Int32).Value = IdUsager_Rappel;

                commande.CommandText = "delete from client_s_note_rappel where idnote_rappel = @idNote_rappel;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }
    }
    #endregion
}
}
