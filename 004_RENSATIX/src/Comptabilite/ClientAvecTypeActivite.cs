/*
 * Finds overdue client activities and past appointments in MySQL, sends CRM notifications for
 * them, re-syncs each activity with its notes, and writes rows of client_s_activite. Each static
 * pass opens its own Connexion, reads rows with a data reader, loads related records through a
 * GetDatabase instance, and writes back through Update, UpdateDansMenu, InsertDuMobile or
 * UpdateStatutDuMobile. The database, address and pooling arguments go down to every nested call,
 * so one pass works on one database. The insert, update and delete statements bind the activity's
 * properties in the table's column order. The overloads that take a MySqlCommand leave opening and
 * closing the connection to the caller.
 */
using RENSATIX.Comptabilite;
using RENSATIX.CRM;
using RENSATIX.Entites;
using System;
using System.Linq;
using System.Text;
using static RENSATIX.CRM.ParametreCrm;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        #region "Code activité sur les clients"

        /// <summary>
        /// Activité sur un client.
        /// </summary>
        public partial class Activite
        {
            /// <summary>
            /// Creates one activity notification for each overdue activity that is not type 2,
            /// addressed to the owner's follow-up responsible. Type 2 activities go through
            /// EnvoyerNotifSurDateActivitePasseASE instead. The query and the checks in the loop
            /// decide which rows qualify. The loop then builds a notification with mostly neutral
            /// fields and a comment in the recipient's language, and inserts it.
            /// </summary>
            public static void EnvoyerNotifSurDateActivitePasse(string database = null, string address = null, bool pooling = true)
            {
                // A single GetDatabase instance serves the parameter lookup and every per-row
                // lookup in the loop below.
                GetDatabase getDatabase = new GetDatabase();

                //Obtenir le paramétre
                ParametreCrm parametre = getDatabase.GetCrm.GetParametre(database, address, pooling);

                using (Connexion connection = new Connexion(database, address, pooling))
                {
                    MySqlConnector.MySqlCommand commande = connection.MySqlCommande;
                    // NbrJoursEnvoyerNotif is a grace period in days and the SQL test is strict.
                    // With a value of 3, an activity due on day D is first picked up on day D+4,
                    // because D+3 < today must hold.
                    commande.Parameters.Add("@nbrJoursNotif", MySqlConnector.MySqlDbType.Int32).Value = parametre.NbrJoursEnvoyerNotif;
                    // Rows whose status equals this value are left out of the scan.
                    commande.Parameters.Add("@comp", MySqlConnector.MySqlDbType.Int16).Value = 5;
                    // Used only inside the sample subquery: a sample counts once its exit date
                    // plus this many days is on or before today.
                    commande.Parameters.Add("@dateEchantillon", MySqlConnector.MySqlDbType.Int32).Value = parametre.NbrJoursDateEchantillon ;

                    // The left join lets through activities that have no notification, or only
                    // processed ones (Traite != 0). The NOT IN subquery drops any activity that
                    // still has an unprocessed type 40 notification, so a pass does not add a
                    // second one while one is open. Rows owned by user 1 and type 2 activities are
                    // left out. For type 3, idtransaction must match a sample with a detail line
                    // whose retour is still '0001-01-01'. GROUP BY idactivite collapses the
                    // duplicates produced by several notification rows.
                    commande.CommandText = "select a.*,p.idusager_responsable_suivis " +
                        "from client_s_activite as a " +
                        "left join notification as n on n.idactivite = a.idactivite " +
                        "join permission as p on p.IdUsager = a.idusager " +
                        "where a.statut != @comp " +
                        "and a.date_du is not null " +
                        "and date_add(a.date_du,interval @nbrJoursNotif day) < date(now()) " +
                        "and (n.Id is null or n.Traite != 0) " +
                        " and a.idusager != 1 " +
                        " and a.idactivite not in (select n1.idactivite from notification as n1 where n1.Traite = 0 and n1.Type = 40) and a.type_activite != 2" +
                        " and if(a.type_activite = 3,a.idtransaction in (SELECT e.idechantillons from echantillons as e join echantillons_detail as ed on ed.idechantillons = e.idechantillons" +
                        " where date_add(e.sortie, interval @dateEchantillon day) <= curdate() and ed.retour = '0001-01-01' group by e.idechantillons),1=1) " +
                        " group by a.idactivite; ";

                    // The reader stays open for the whole loop, and each row triggers further
                    // lookups through getDatabase while it is being read.
                    commande.Connection.Open();
                    MySqlConnector.MySqlDataReader lecteur = commande.ExecuteReader();

                    while (lecteur.Read())
                    {
                        // Column 11 is p.idusager_responsable_suivis, which comes right after the
                        // eleven columns of a.*. Positions 0 to 10 follow the column order used by
                        // Insert: id, client, transaction, category, status, modification date,
                        // due date, type, user, details, note id.
                        int idUserRespoNotif = lecteur.GetInt32(11);

                        // A row with no responsible to notify is skipped; later activities are
                        // still handled in this pass.
                        if (idUserRespoNotif <= 0 && !(parametre.IdUsager_responsableSuivis > 0))
                            continue;


                        // The constructor takes the fixed columns. The nullable due date (column
                        // 6), the details and the note id are assigned later, after the early
                        // skips.
                        Activite act = new Activite(lecteur.GetInt32(0), lecteur.GetInt32(2), lecteur.GetInt32(1),
                            (Category)lecteur.GetInt16(3), (Status)lecteur.GetInt16(4), (TypeActivite)lecteur.GetInt16(7),
                            lecteur.GetDateTime(5), lecteur.GetInt32(8));

                        //Verifie si la transaction est annulé => ne prend pas en compte
                        if (act.TypeAct == TypeActivite.transaction)
                        {
                            // For transaction-type activities, IdTypeActivite holds the
                            // transaction id. A transaction of type annule yields no notification.
                            Transaction trans = getDatabase.GetFacturation.GetTransactionParId(act.IdTypeActivite, database, address, pooling);
                            if (trans.TypeTransaction == Transaction.TypeDeTransaction.annule)
                            {
                                continue;
                            }
                        }

                        //Verifie si l'usager est actif
                        Usager usage = getDatabase.GetUsager.GetUsagerParId(act.IdUsager, database, address, pooling);
                        // A missing or inactive user is skipped, since the comment text below reads
                        // usage.Prenom and usage.Nom.
                        if (usage == null || !usage.Actif)
                            continue;

                        // The SQL already requires date_du to be non-null, so this branch always
                        // runs for rows reaching here. It is what lets DateDu.Value be read when
                        // the comment text is built.
                        if (!lecteur.IsDBNull(6))
                        {
                            act.DateDu = lecteur.GetDateTime(6);
                        }
                        // The details and note id are read only for rows that passed the
                        // transaction and user checks.
                        act.Details_note = lecteur.GetString(9);
                        act.IdNote = lecteur.GetInt32(10);

                        Notification notif = new Notification();
                        notif.IdActivite = act.IdActivite;
                        notif.typeNotification = Notification.TypeNotification.activite;

                        notif.AGroupeUsager = Notification.GroupNotification.aucun;
                        // The permission row's responsible comes first; the CRM parameter is the
                        // fallback. A row with responsible 12 notifies user 12. A row with 0, when
                        // the parameter holds 7, notifies user 7. Both being non-positive was
                        // already skipped above.
                        notif.AUsager = idUserRespoNotif <= 0 ? parametre.IdUsager_responsableSuivis : idUserRespoNotif;

                        // Scheduled and required dates are left at DateTime.MinValue because this
                        // notification carries no deadline of its own.
                        notif.datePrevue = DateTime.MinValue;
                        notif.DateRequise = DateTime.MinValue;

                        // The sender is recorded as user 1, the same value passed to
                        // InsertDuMobile below.
                        notif.DeUsager = 1;

                        //Reglage la date à la date du jour car 
                        //la date du rappel peut avoir été changée
                        //plusieurs fois sans besoin
                        //d'envoyer la notification à chaque changement.
                        notif.Date = DateTime.Now;

                        // No transaction, line or modified value is tied to an activity
                        // notification, so these are zeroed.
                        notif.IdTransactionRetour = 0;
                        notif.ModificationFaite = false;

                        notif.ValeurModifie = 0;
                        notif.IdTransacPrincipale = 0;
                        notif.idLigneTransaction = 0;

                        //Par succursale
                        notif.IdSuccursale = 0;
                        // Zero for both branch fields means the notification is not limited to a
                        // branch.
                        notif.idSuccCible = 0;

                        //Faire le commentaire
                        string str_com = string.Empty;

                        // Gets a human-readable reference for the comment from the record that
                        // IdTypeActivite points to. Each activity type reads a different store and
                        // number field. Types with no branch keep whatever ReferenceTransaction
                        // the activity already had.
                        if (act.TypeAct == TypeActivite.transaction)
                        {
                            act.ReferenceTransaction = Convert.ToString(getDatabase.GetFacturation.GetReferenceParTransac(act.IdTypeActivite, database, address, pooling));
                        }
                        else if (act.TypeAct == TypeActivite.bonRetour)
                        {
                            act.ReferenceTransaction = getDatabase.GetRequisition.GetRequisitionParId(act.IdTypeActivite, database, address, pooling).Numero.ToString();
                        }
                        else if (act.TypeAct == TypeActivite.bonRetourClient)
                        {
                            act.ReferenceTransaction = getDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(act.IdTypeActivite, database, address, pooling).Numero.ToString();
                        }
                        else if (act.TypeAct == TypeActivite.appelService)
                        {
                            act.ReferenceTransaction = getDatabase.GetAppelService.GetAppelServiceParId(act.IdTypeActivite, database, address, pooling).numero.ToString();
                        }
                        else if (act.TypeAct == TypeActivite.echantillon)
                        {
                            act.ReferenceTransaction = getDatabase.GetEchantillon.GetEchantillonParId(act.IdTypeActivite, database, address, pooling).IdEchantillon.ToString();
                        }else if(act.TypeAct == TypeActivite.boncommande)
                        {
                            act.ReferenceTransaction = getDatabase.GetCommande.GetCommandeParId(act.IdTypeActivite, database, address, pooling).NoCommande;
                        }

                        // The recipient, not the activity owner, decides the language of the text.
                        // A true Langue value gives English, anything else gives French.
                        Usager resp = getDatabase.GetUsager.GetUsagerParId(notif.AUsager, database, address, pooling);
                        if (Convert.ToBoolean(resp.Langue)) str_com = "Activity on ";
                        else str_com = "Activité sur ";

                        // Adds the document kind and its reference to the prefix. For a sample
                        // with reference 42 and an English recipient, this gives "Activity on
                        // sample #42".
                        if (act.TypeAct == TypeActivite.transaction)
                        {
                            str_com = str_com + "transaction #" + act.ReferenceTransaction;
                        }
                        else if (act.TypeAct == TypeActivite.bonRetour)
                        {
                            str_com = str_com + (Convert.ToBoolean(resp.Langue) ? "merchandise return #" : "bon de retour #") + act.ReferenceTransaction;

                        }
                        else if (act.TypeAct == TypeActivite.bonRetourClient)
                        {
                            str_com = str_com + (Convert.ToBoolean(resp.Langue) ? "customer merchandise return #" : "bon de retour client #") + act.ReferenceTransaction;
                        }
                        else if (act.TypeAct == TypeActivite.echantillon)
                        {
                            str_com = str_com + (Convert.ToBoolean(resp.Langue) ? "sample #" : "échantillon #") + act.ReferenceTransaction;
                        }
                        else if (act.TypeAct == TypeActivite.appelService)
                        {
                            str_com = str_com + (Convert.ToBoolean(resp.Langue) ? "service call #" : "appel de service #") + act.ReferenceTransaction;
                        }
                        else if (act.TypeAct == TypeActivite.boncommande)
                        {
                            str_com = str_com + (Convert.ToBoolean(resp.Langue) ? "Purchase order #" : "Bon de commande #") + act.ReferenceTransaction;
                        }
                        else
                        {
                            // Any type not listed above is described as a general activity, with
                            // no reference number.
                            str_com += Convert.ToBoolean(resp.Langue) ? "general activity" : "activité générale";
                        }

                        // The sentence ends with the owner's name and the due date in the current
                        // culture's short date format. The owner is usage, not the recipient.
                        if (Convert.ToBoolean(resp.Langue)) str_com = str_com + " not processed by " + usage.Prenom + " " + usage.Nom + " since " + act.DateDu.Value.ToShortDateString();
                        else str_com = str_com + " non traitée par " + usage.Prenom + " " + usage.Nom + " depuis le " + act.DateDu.Value.ToShortDateString();

                        notif.Commentaire = str_com;

                        // Each qualifying row is saved as it is read, so a failure partway through
                        // leaves the earlier notifications already inserted.
                        notif.InsertDuMobile(1, database, address, pooling);
                    }

                    // Parameters are cleared so that the command object from the Connexion carries
                    // no bound values after this pass.
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// s'envoie à un responsable préciser si le paramétrage code activité pas fais par un responsable.
            /// </summary>
            public static void EnvoyerNotifSurDateActivitePasseASE(string database = null, string address = null, bool pooling = true)
            {
                // Same flow as the method above, but only for type 2 activities. They use
                // NbrJoursEnvoyerNotifASE as the grace period and always go to the single ASE
                // responsible from the CRM parameters.
                GetDatabase getDatabase = new GetDatabase();

                //Obtenir le paramétre
                ParametreCrm parametre = getDatabase.GetCrm.GetParametre(database, address, pooling);

                // With no ASE responsible configured there is no recipient, so the pass stops
                // before any query runs.
                if (!(parametre.Idusager_ResponsableASE > 0))
                    return;

                using (Connexion connection = new Connexion(database, address, pooling))
                {
                    MySqlConnector.MySqlCommand commande = connection.MySqlCommande;
                    commande.Parameters.Add("@nbrJoursNotif", MySqlConnector.MySqlDbType.Int32).Value = parametre.NbrJoursEnvoyerNotifASE;
                    // This differs from the general query in four ways: it has no status filter,
                    // no permission join and no sample subquery, and it keeps only type_activite =
                    // 2. The grace-period test, the open-type-40 exclusion and the user 1
                    // exclusion are the same.
                    commande.CommandText = "select a.* " +
                        "from client_s_activite as a " +
                        "left join notification as n on n.idactivite = a.idactivite " +
                        "where a.date_du is not null " +
                        "and date_add(a.date_du,interval @nbrJoursNotif day) < date(now()) " +
                        "and (n.Id is null or n.Traite != 0) " +
                        " and a.idusager != 1 " +
                        " and a.idactivite not in (select n1.idactivite from notification as n1 where n1.Traite = 0 and n1.Type = 40) and a.type_activite = 2" +
                        " group by a.idactivite; ";

                    commande.Connection.Open();
                    MySqlConnector.MySqlDataReader lecteur = commande.ExecuteReader();

                    while (lecteur.Read())
                    {
                        // The columns are the same as in the general pass, except that a.* is the
                        // whole row, so there is no column 11.
                        Activite act = new Activite(lecteur.GetInt32(0), lecteur.GetInt32(2), lecteur.GetInt32(1),
                            (Category)lecteur.GetInt16(3), (Status)lecteur.GetInt16(4), (TypeActivite)lecteur.GetInt16(7),
                            lecteur.GetDateTime(5), lecteur.GetInt32(8));

                        // The SQL excludes null due dates, so DateDu is always filled in before it
                        // is used in the comment text.
                        if (!lecteur.IsDBNull(6))
                        {
                            act.DateDu = lecteur.GetDateTime(6);
                        }

                        //Verifie si l'usager est actif
                        Usager usage = getDatabase.GetUsager.GetUsagerParId(act.IdUsager, database, address, pooling);
                        // Skipping here keeps the missing-user case away from the Prenom and Nom
                        // reads used in the comment.
                        if (usage == null || !usage.Actif)
                            continue;

                        act.Details_note = lecteur.GetString(9);
                        act.IdNote = lecteur.GetInt32(10);

                        Notification notif = new Notification();
                        notif.IdActivite = act.IdActivite;
                        notif.typeNotification = Notification.TypeNotification.activite;

                        notif.AGroupeUsager = Notification.GroupNotification.aucun;
                        // Every notification from this pass goes to the same user, whoever owns
                        // the activity.
                        notif.AUsager = parametre.Idusager_ResponsableASE;

                        notif.datePrevue = DateTime.MinValue;
                        notif.DateRequise = DateTime.MinValue;

                        notif.DeUsager = 1;

                        //Reglage la date à la date du jour car 
                        //la date du rappel peut avoir été changée
                        //plusieurs fois sans besoin
                        //d'envoyer la notification à chaque changement.
                        notif.Date = DateTime.Now;

                        notif.IdTransactionRetour = 0;
                        notif.ModificationFaite = false;

                        notif.ValeurModifie = 0;
                        notif.IdTransacPrincipale = 0;
                        notif.idLigneTransaction = 0;

                        //Par succursale
                        notif.IdSuccursale = 0;
                        notif.idSuccCible = 0;

                        //Faire le commentaire
                        string str_com = string.Empty;

                        // Only service-call references are looked up in this pass. Other types
                        // keep whatever ReferenceTransaction the activity already had.
                        if (act.TypeAct == TypeActivite.appelService)
                        {
                            act.ReferenceTransaction = getDatabase.GetAppelService.GetAppelServiceParId(act.IdTypeActivite, database, address, pooling).numero.ToString();
                        }

                        // The language comes from the ASE responsible. true gives the English
                        // wording, as in the general pass.
                        Usager resp = getDatabase.GetUsager.GetUsagerParId(parametre.Idusager_ResponsableASE, database, address, pooling);
                        if (Convert.ToBoolean(resp.Langue)) str_com = "Activity on ";
                        else str_com = "Activité sur ";

                        // These branches mirror the general pass but have no purchase-order case.
                        // A purchase order here would be worded as a general activity.
                        if (act.TypeAct == TypeActivite.transaction)
                        {
                            str_com = str_com + "transaction #" + act.ReferenceTransaction;
                        }
                        else if (act.TypeAct == TypeActivite.bonRetour)
                        {
                            str_com = str_com + (Convert.ToBoolean(resp.Langue) ? "merchandise return #" : "bon de retour #") + act.ReferenceTransaction;

                        }
                        else if (act.TypeAct == TypeActivite.bonRetourClient)
                        {
                            str_com = str_com + (Convert.ToBoolean(resp.Langue) ? "customer merchandise return #" : "bon de retour client #") + act.ReferenceTransaction;
                        }
                        else if (act.TypeAct == TypeActivite.echantillon)
                        {
                            str_com = str_com + (Convert.ToBoolean(resp.Langue) ? "sample #" : "échantillon #") + act.ReferenceTransaction;
                        }
                        else if (act.TypeAct == TypeActivite.appelService)
                        {
                            str_com = str_com + (Convert.ToBoolean(resp.Langue) ? "service call #" : "appel de service #") + act.ReferenceTransaction;
                        }
                        else
                        {
                            str_com += Convert.ToBoolean(resp.Langue) ? "general activity" : "activité générale";
                        }

                        // Same closing sentence as the general pass: owner's name and due date in
                        // short date format.
                        if (Convert.ToBoolean(resp.Langue)) str_com = str_com + " not processed by " + usage.Prenom + " " + usage.Nom + " since " + act.DateDu.Value.ToShortDateString();
                        else str_com = str_com + " non traitée par " + usage.Prenom + " " + usage.Nom + " depuis le " + act.DateDu.Value.ToShortDateString();

                        notif.Commentaire = str_com;

                        // Inserted at once, with the same sender value 1 as the general pass.
                        notif.InsertDuMobile(1, database, address, pooling);
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Met à jour les activités à traiter à partir de leurs notes.
            /// </summary>
            public static void GetActiviteAtraiter(string database = null, string address = null, bool pooling = true)
            {
                // Makes each activity's due date, status, details, note id and category match its
                // next note. When no next note exists, the activity is closed using its last note.
                // Only activities whose values actually differ are written back through
                // UpdateDansMenu.
                var lstActivite = GetlstActivitesAtraiter(database, address, pooling);

                GetDatabase getDatabase = new GetDatabase();

                foreach (var activite in lstActivite)
                {
                    // Activities in the rencontre category and those with category 0 are not
                    // synchronised. Meetings are closed by UpdateRendezVousPasse instead.
                    if (activite.Categorie != Category.rencontre && activite.Categorie != 0)
                    {
                        // The next note drives the activity while one exists. A null result means
                        // the activity has nothing left to do.
                        Note noteProchain = getDatabase.GetClient.GetProchaineNoteParIdActivite(activite.IdActivite, database, address, pooling);

                        if (noteProchain != null)
                        {
                            //Verifier si l'activité prend les infos de la note

                            DateTime? dateNoteProchaine = noteProchain.DateNote == null ? noteProchain.DateNote : noteProchain.DateNote.Value.Date;
                            // Only the date part is compared. A note at 14:30 and an activity due
                            // at 00:00 on the same day count as equal, so a time-only difference
                            // does not trigger a write. A null on either side stays null and
                            // compares as unequal to a real date.
                            DateTime? dateActiviteProchaine = activite.DateDu == null ? activite.DateDu : activite.DateDu.Value.Date;

                            // Any difference in date, body, category or note id triggers a
                            // rewrite. All four are then copied together, along with the note's
                            // status, so the activity never mixes values from two notes.
                            if (((dateNoteProchaine != dateActiviteProchaine) || (noteProchain.Corps != activite.Details_note)
                                || noteProchain.CategoryNote != activite.Categorie) || noteProchain.IdNote != activite.IdNote)
                            {
                                activite.DateDu = noteProchain.DateNote;
                                activite.Statut = noteProchain.StatutNote;
                                activite.Details_note = noteProchain.Corps;
                                activite.IdNote = noteProchain.IdNote;
                                activite.Categorie = noteProchain.CategoryNote;
                                if (activite.TypeAct == TypeActivite.activiteGenerales)
                                {
                                    // For general activities, ownership follows the note. The
                                    // note's destination user takes it when set (> 0), otherwise
                                    // the note's author. For example, destination 0 and author 9
                                    // gives user 9.
                                    activite.IdUsager = noteProchain.IdUsagerDestination > 0 ? noteProchain.IdUsagerDestination : noteProchain.IdUsager; 
                                }
                                // Written only when something changed, so unchanged activities
                                // cause no database traffic.
                                activite.UpdateDansMenu(database, address, pooling);
                            }
                        }
                        else
                        {
                            // Runs when the activity is still open, or when it is closed but still
                            // has a due date. An activity that is already complete or annulled
                            // with no due date is left as is.
                            if ((activite.Statut != Status.complete && activite.Statut != Status.annule) || activite.DateDu != null)
                            {
                                activite.DateDu = null;
                                activite.Statut = Status.complete;
                                //Aller chercher la derniere note
                                Note derniereNote = getDatabase.GetClient.GetLastNoteParIdActivite(activite.IdActivite, database, address, pooling);

                                // With no last note, the loop moves on before UpdateDansMenu. The
                                // cleared date and complete status set above stay in memory only
                                // and are not saved.
                                if (derniereNote == null)
                                {
                                    continue;
                                }

                                // The closing details come from the last note, so the activity
                                // shows its final note and not an empty text.
                                activite.Details_note = derniereNote.Corps;
                                activite.IdNote = derniereNote.IdNote;
                                activite.Categorie = derniereNote.CategoryNote;
                                if (activite.TypeAct == TypeActivite.activiteGenerales)
                                {
                                    // Same ownership rule as the next-note branch: destination
                                    // user when positive, otherwise the note's author.
                                    activite.IdUsager = derniereNote.IdUsagerDestination > 0 ? derniereNote.IdUsagerDestination : derniereNote.IdUsager;
                                }
                                // Saves the closed state: no due date, complete status and the
                                // last note's details.
                                activite.UpdateDansMenu(database, address, pooling);
                            }
                        }
                    }

                }
            }

            /// <summary>
            /// Mettre à jour les occurences 
            /// passées pour lesquelles aucun rdv n'est attribué à date.
            /// </summary>
            public static void UpdateRendezVousPasse(string database = null, string address = null, bool pooling = true)
            {
                // Closes every pending appointment whose date is before today. It marks the
                // appointment and its note complete, moves the activity to its next appointment or
                // closes it, and marks the linked occurrence and its schedule detail with the
                // status found for installation number 9.
                GetDatabase getDatabase = new GetDatabase();

                //pour la premier période, definir leur statut à occurence passée
                bool EstDerniereApeel = true;

                // One connection feeds the reader. The per-row loads and updates go through
                // getDatabase with the same database arguments.
                using (Connexion connection = new Connexion(database, address, pooling))
                {
                    MySqlConnector.MySqlCommand commande = connection.MySqlCommande;

                    // Only appointments with status 0 whose date is before today are selected. An
                    // appointment later today is not touched until the next day's run.
                    commande.CommandText = "select * from client_s_note_rendezvous where statut = 0"
                        + " and date(date_rv) < date(now())";

                    commande.Connection.Open();
                    MySqlConnector.MySqlDataReader lecteur = commande.ExecuteReader();
                    while (lecteur.Read())
                    {
                        // Columns 0 to 7 map by position to the RendezVousNote constructor. Column
                        // 6 is stored as a small integer and turned into a bool.
                        Note.RendezVousNote rv = new Note.RendezVousNote(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetDateTime(2),
                            (Note.RendezVousNote.StatutRV)lecteur.GetInt16(3), lecteur.GetString(4),
                            lecteur.GetDateTime(5), Convert.ToBoolean(lecteur.GetInt16(6)),
                            (Note.RendezVousNote.TempsRappel)lecteur.GetInt32(7));

                        // A null EntryID becomes an empty string so that later code sees no null.
                        if (!lecteur.IsDBNull(8))
                        {
                            rv.EntryID = lecteur.GetString(8);
                        }
                        else
                        {
                            rv.EntryID = string.Empty;
                        }

                        // The appointment is marked complete in memory first. It is saved only
                        // after its note has been updated.
                        rv.Statut = Note.RendezVousNote.StatutRV.complete;
                        // The appointment's note is closed too: status complete and the Statut
                        // flag set to true.
                        Note noteRv = getDatabase.GetClient.GetNoteParIdNote(rv.IdNote_RV, database, address, pooling);
                        noteRv.StatutNote = Status.complete;
                        noteRv.Statut = true;
                        noteRv.Update(database, address, pooling);

                        rv.Update(database, address, pooling);

                        //Mette à jour la prochaine apel de l'activité concernée
                        Activite act = getDatabase.GetClient.GetActiviteParId(getDatabase.GetClient.GetNoteParIdNote(rv.IdNote_RV,
                             database, address, pooling).IdActivite, database, address, pooling);

                        //Aller chercher le prochain rendez-vous pour l'attribuer à l'activité
                        DateTime? dtNote = getDatabase.GetClient.getProchainDatePourRDV(act.IdActivite, database, address, pooling);

                        // DateTime.MinValue returned by getProchainDatePourRDV means the activity
                        // has no later appointment, so the activity is closed. Any other value,
                        // null included, goes to the reschedule branch.
                        if (dtNote == DateTime.MinValue)
                        {
                            //Aucun prochain rendez-vous : activité complétée
                            act.DateDu =null;
                            // A closed activity keeps no pending note: details empty and note id
                            // 0.
                            act.Statut = Status.complete;
                            //Vider la note
                            act.Details_note = "";
                            act.IdNote = 0;
                            act.DateModification = DateTime.Now;
                            act.Update(database, address, pooling);

                        }
                        else
                        {
                            // The activity is moved to the next appointment date and reopened as
                            // avenir. Its details come from the note of that next appointment.
                            act.DateDu = dtNote;
                            act.Statut = Status.avenir;
                            act.DateModification = DateTime.Now;

                            Note noteDe = getDatabase.GetCrm.getNoteProchainRendezvous(act.IdActivite, database, address, pooling);
                            // Details copied here are stored in upper case.
                            act.Details_note = noteDe.Corps.ToUpper();
                            act.IdNote = noteDe.IdNote;
                            act.Update(database, address, pooling);
                        }

                        //Mettre à jour l'occurence
                        InstallationOccurence occur = getDatabase.GetOccurence.GetOccurenceParId(rv.IdOccurence, database, address, pooling);
                        // The occurrence status becomes the id that GetIdParNumeroInstallation
                        // returns for number 9. The same number 9 goes to UpdateStatutDuMobile
                        // below.
                        occur.Statut = getDatabase.GetTypeEntite.GetIdParNumeroInstallation(9, database, address, pooling);
                        // gererHoraire is false when the current UI culture's two-letter language
                        // is French, and true for any other language.
                        var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

                        bool gererHoraire=false;

                        var langue = culture.TwoLetterISOLanguageName;
                       if(langue.Equals("fr"))
                        {
                            gererHoraire = false;
                        }  
                        else
                        {
                            gererHoraire=true;
                        }

                        // The occurrence is saved with sender 1, status number 9 and the
                        // culture-based gererHoraire flag.
                        occur.UpdateStatutDuMobile(1, 9, gererHoraire, database, address, pooling);

                        // EstDerniereApeel is set to true before the loop and not changed in this
                        // method, so this block runs for every appointment.
                        if (EstDerniereApeel)
                        {
                            // The schedule detail for the occurrence, if there is one, gets the
                            // occurrence's new status. An occurrence with no schedule detail is
                            // skipped.
                            Horaire.HoraireDetail horaire = getDatabase.GetHoraire.GetHoraireDetailParIdOcc(occur.Id, database, address, pooling);
                            if(horaire != null)
                            {
                                horaire.IdStatut = occur.Statut;
                                horaire.Update(database, address, pooling);
                            }
                            
                        }
                        
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }


            }

            #region "Faire les CRUD code activité sur les clients"

            /// <summary>
            /// Ajouter un code activité.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // Inserts this activity as a new row on its own connection. The database-generated
                // id is then put into IdActivite.
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand commande = connection.MySqlCommande;
                    commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = IdTypeActivite;
                    commande.Parameters.Add("@categorie", MySqlConnector.MySqlDbType.Int16).Value = (int)Categorie;
                    commande.Parameters.Add("@statut", MySqlConnector.MySqlDbType.Int16).Value = (int)Statut;
                    commande.Parameters.Add("@dateModif", MySqlConnector.MySqlDbType.DateTime).Value = DateModification;
                    commande.Parameters.Add("@dateDu", MySqlConnector.MySqlDbType.Date).Value = DateDu;
                    commande.Parameters.Add("@typeActivite", MySqlConnector.MySqlDbType.Int16).Value = TypeAct;
                    commande.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@details", MySqlConnector.MySqlDbType.String).Value = Details_note;
                    commande.Parameters.Add("@idnote", MySqlConnector.MySqlDbType.Int32).Value = IdNote;
                    // VALUES follows the table column order. The null first value lets the
                    // database assign the id, which LastInsertedId reports afterwards.
                    commande.CommandText = "insert into client_s_activite values(null, @idClient,@idTransaction,@categorie,@statut,@dateModif,@dateDu,@typeActivite,@idusager,@details,@idnote);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    // LastInsertedId keeps the id of the insert that just ran, so it can still be
                    // read after the connection is closed and the parameters cleared.
                    IdActivite = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// Ajouter un code activité pour une lot d'insertion.
            /// </summary>
            public void Insert2(MySqlConnector.MySqlCommand commande)
            {
                // Batch version of Insert. The caller supplies a command whose connection is
                // already open. This method neither opens nor closes it, so one connection can
                // serve many inserts.
                commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = IdTypeActivite;
                commande.Parameters.Add("@categorie", MySqlConnector.MySqlDbType.Int16).Value = (int)Categorie;
                commande.Parameters.Add("@statut", MySqlConnector.MySqlDbType.Int16).Value = (int)Statut;
                commande.Parameters.Add("@dateModif", MySqlConnector.MySqlDbType.DateTime).Value = DateModification;
                commande.Parameters.Add("@dateDu", MySqlConnector.MySqlDbType.Date).Value = DateDu;
                commande.Parameters.Add("@typeActivite", MySqlConnector.MySqlDbType.Int16).Value = TypeAct;
                commande.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@details", MySqlConnector.MySqlDbType.String).Value = Details_note;
                commande.Parameters.Add("@idnote", MySqlConnector.MySqlDbType.Int32).Value = IdNote;
                commande.CommandText = "insert into client_s_activite values(null, @idClient,@idTransaction,@categorie,@statut,@dateModif,@dateDu,@typeActivite,@idusager,@details,@idnote);";

                // The caller's open connection runs the insert. Any error surfaces to the batch
                // caller.
                commande.ExecuteNonQuery();

                // Clearing is required before the next activity reuses this command, because each
                // call adds the same parameter names again.
                commande.Parameters.Clear();

                // Read after clearing the parameters. The id is that of the row just inserted on
                // this command.
                IdActivite = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Effacer un code activité.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                // Deletes the row whose id equals IdActivite. If no row matches, nothing is
                // removed and no error is raised.
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand commande = connection.MySqlCommande;
                    commande.Parameters.Add("@idActivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;
                    commande.CommandText = "delete from client_s_activite where idactivite = @idActivite;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Effacer un code activité pour un lot de suppression.
            /// </summary>
            public void Delete(MySqlConnector.MySqlCommand commande)
            {
                // Batch delete on a command the caller has opened. The parameters are cleared
                // afterwards so the next call can add @idActivite again.
                commande.Parameters.Add("@idActivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;
                commande.CommandText = "delete from client_s_activite where idactivite = @idActivite;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Édite un ligne d'activité.
            /// </summary>
            public void Update(string database = null, string address = null, bool pooling = true)
            {
                // Overwrites every column of the row matching IdActivite with the object's current
                // values. Callers must load or fill all properties first, or the columns they left
                // unset are saved with those values.
                using (Connexion connection = new Connexion(database, address, pooling))
                {
                    MySqlConnector.MySqlCommand commande = connection.MySqlCommande;
                    commande.Parameters.Add("@idActivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;
                    commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = IdTypeActivite;
                    commande.Parameters.Add("@categorie", MySqlConnector.MySqlDbType.Int16).Value = (int)Categorie;
                    commande.Parameters.Add("@statut", MySqlConnector.MySqlDbType.Int16).Value = (int)Statut;
                    commande.Parameters.Add("@dateModif", MySqlConnector.MySqlDbType.DateTime).Value = DateModification;
                    commande.Parameters.Add("@dateDu", MySqlConnector.MySqlDbType.Date).Value = DateDu;
                    commande.Parameters.Add("@typeActivite", MySqlConnector.MySqlDbType.Int16).Value = TypeAct;
                    commande.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@details", MySqlConnector.MySqlDbType.String).Value = Details_note;
                    commande.Parameters.Add("@idnote", MySqlConnector.MySqlDbType.Int32).Value = IdNote;
                    // The WHERE clause uses only idactivite. An IdActivite of 0 or an unknown id
                    // matches no row and updates nothing.
                    commande.CommandText = "update client_s_activite set idclient = @idClient,idtransaction = @idTransaction,categorie = @categorie, statut = @statut,date_modification = @dateModif,date_du = @dateDu, type_activite = @typeActivite, idusager = @idusager,details_list = @details,id_note = @idnote where idactivite = @idActivite;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            #endregion
        }




        #endregion
    }
}
