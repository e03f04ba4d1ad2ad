/*
 * Holds one notification row and writes it to the notification table. Beside it are tables that
 * turn a type, group or transaction kind into a label or icon, and classes that store merchandise
 * returns with their recipients, products and stock locations. Every insert method binds all
 * fields to one parameter set and writes a first row. It then overwrites the recipient and group
 * parameters to add rows for the billing or delivery group and for a transaction's redirection
 * user or team, and finally writes a row for the recipient's own redirection. A push carrying the
 * new row id follows each row, sent on a background task. Methods that take a MySqlCommand need
 * its connection open and clear its parameters when done; the others open and close their own
 * Connexion.
 */
using WELMEVEX.Acomba.PocoContext;
using RENSATIX.CatalalogueProduitFournisseur;
using static RENSATIX.Comptabilite.Client;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;

namespace RENSATIX.Entites
{
    /// <summary>
    /// One row of the notification table. Each recipient, whether a person, a responsible group, a
    /// redirected user or a team member, gets its own row. One logical alert can therefore produce
    /// several rows, each with its own id and push.
    /// </summary>
    public class Notification
    {
        /// <summary>
        /// Row id. Update, Supprimer, NotificationLu and NotificationTraite find their row by it.
        /// The insert methods let the database choose the id and never copy it back here, so after
        /// an insert this field still holds whatever the caller set.
        /// </summary>
        public int Id;
        /// <summary>
        /// Creation time, bound as a full DateTime by Update and every insert. FormattedDate shows
        /// only the day and, unlike the two other formatted dates, has no MinValue check, so an
        /// unset Date displays as 0001-01-01.
        /// </summary>
        public DateTime Date;
        /// <summary>
        /// Sender id. Every row an insert fans out carries this same value; only the recipient and
        /// group parameters change between rows.
        /// </summary>
        public int DeUsager;
        /// <summary>
        /// A value above 0 lets the insert methods look up a transaction redirection and a personal
        /// redirection. It is also compared with the acting user, so the seller copy of a billing
        /// or delivery alert is not sent to the person who caused it.
        /// </summary>
        public int AUsager;
        /// <summary>
        /// Group recipient. Rows sent to a group store AUsager = 0, and rows sent to a person store
        /// group 0. The insert methods switch between the two by overwriting these two parameters.
        /// </summary>
        public GroupNotification AGroupeUsager;
        /// <summary>
        /// Read state, kept as an int rather than a bool, and bound as Int32 by Update, the inserts
        /// and NotificationLu.
        /// </summary>
        public int Lu;
        /// <summary>
        /// Stored as 0 or 1. Update and the inserts convert it with Convert.ToInt32, and
        /// NotificationTraite binds the bool to an Int32 parameter.
        /// </summary>
        public bool Traite;
        /// <summary>
        /// Written to the numeroReference column. The insert methods also read the part before its
        /// first dash as a transaction number, to find that transaction's redirection user or team;
        /// a blank value skips that step.
        /// </summary>
        public string numReference;
        /// <summary>
        /// The insert methods replace a null here with an empty string on the object itself, so
        /// after any insert call this field is never null.
        /// </summary>
        public string commentaireGlobal;
        /// <summary>
        /// Bound as a full DateTime by Update and the inserts, but as a Date by NotificationLu,
        /// which therefore keeps only the day.
        /// </summary>
        public DateTime DateLu;
        /// <summary>
        /// Same split as DateLu: a full DateTime in Update and the inserts, and the day only in
        /// NotificationTraite.
        /// </summary>
        public DateTime DateTraite;
        public int LuPar;
        public int TraitePar;
        /// <summary>
        /// Written as given everywhere except the main rows of Insert2, which keep at most its
        /// first 500 characters.
        /// </summary>
        public string Commentaire;
        /// <summary>
        /// Chooses the insert route. dossierPretAFacturer takes the billing path; nonExpedie,
        /// expedie, suiviLivraison and livraisonReporte take the delivery path;
        /// NotificationEnvoyeeAuVendeur decides whether a transaction redirection gets a copy. Each
        /// path applies only while its notification setting is on, and otherwise the type falls to
        /// the single-row case.
        /// </summary>
        public TypeNotification typeNotification;
        /// <summary>
        /// Written as its int value to the TypeTransaction column.
        /// TypeTransactionToTypeTransactionNotification derives it from a transaction's own type.
        /// </summary>
        public TypeTransaction typeTransaction;
        public int idLigneTransaction;
        public DateTime datePrevue;
        public DateTime DateRequise;
        public int idSuccCible;
        public int IdActivite { get; set; }
        public int IdTransacPrincipale;
        public int IdSuccursale;
        public float ValeurModifie;
        public bool ModificationFaite;
        public int IdTransactionRetour;
        public TypeVirtuel TypeVirtuelDeLaNotif;
        public int IdNotifRetourUsager;
        public bool LuParAutre;
        public bool TraiteParAutre;
        public string Client;
        public string Vendeur;
        public string TypeNotificationString;

        /// <summary>
        /// These values are written to the AGroupeUsager column as integers, so an existing number
        /// must never be renumbered. There is no member for 0; a stored 0 means "no group".
        /// </summary>
        public enum GroupNotification
        {
            /// <summary>
            /// The fan-out code writes these numbers directly. The billing path stores 5
            /// (responsableFacturation) and the delivery path stores 6 (responsableSuiviLivraison)
            /// in the group rows it adds, whatever group the caller chose.
            /// </summary>
            commande = 1, inventaire = 2, appelService = 3,
            retourMarchandise = 4, responsableFacturation = 5,
            responsableSuiviLivraison = 6, responsableEntrepot = 7,
            responsableRamasseChezFournisseur = 8,
            commandeEnLigne = 9,
            comptePayPal = 10,
            commandeClient = 11,
            cleActivation = 12,
            responsableFabrication = 13,
            /// <summary>
            /// aucun is 0, the group value that the redirection and team copies write when they
            /// turn a group-addressed parameter set back into a person row.
            /// </summary>
            aucun = 0
        }

        /// <summary>
        /// IdActivite 0 means "no activity". Every insert turns it into SQL NULL instead of writing
        /// 0.
        /// </summary>
        public Notification()
        {
            // Every other field keeps its language default: 0 for numbers, false for flags, null
            // for strings and DateTime.MinValue for dates. FormattedDatePrevue and
            // FormattedDateRequise show that last value as empty.
            IdActivite = 0;
        }

        /// <summary>
        /// Keeps year, month and day and drops the time. The digits are zero-padded, so the strings
        /// sort in date order.
        /// </summary>
        public string FormattedDate { get { return Date.ToString("yyyy-MM-dd"); } }
        /// <summary>
        /// DateTime.MinValue is the "not set" marker for this date, so it displays as an empty
        /// string rather than 0001-01-01.
        /// </summary>
        public string FormattedDatePrevue { get { return datePrevue == DateTime.MinValue ? string.Empty : datePrevue.ToString("yyyy-MM-dd"); } }
        /// <summary>
        /// Same MinValue rule as FormattedDatePrevue.
        /// </summary>
        public string FormattedDateRequise { get { return DateRequise == DateTime.MinValue ? string.Empty : DateRequise.ToString("yyyy-MM-dd"); } }

        /// <summary>
        /// The label comes from the current UI language, not the recipient's. Unknown values,
        /// including 0, give an empty string.
        /// </summary>
        public static string GroupeNotificationToString(GroupNotification groupe)
        {
            // One English and one French label per named group. A number with no member, such as
            // (GroupNotification)14, falls to the default.
            switch (groupe)
            {
                case GroupNotification.commande:
                    return Langue.IsAnglais() ? "Person in charge of purchases" : "Responsable des achats";
                case GroupNotification.inventaire:
                    return Langue.IsAnglais() ? "Inter-branch transfer" : "Transfert inter-succursale";
                case GroupNotification.appelService:
                    return Langue.IsAnglais() ? "After-sales service" : "Service après-vente";
                case GroupNotification.retourMarchandise:
                    return Langue.IsAnglais() ? "Return merchandise" : "Retour de marchandise";
                case GroupNotification.responsableFacturation:
                    return Langue.IsAnglais() ? "Person in charge of billing" : "Responsable de la facturation";
                case GroupNotification.responsableSuiviLivraison:
                    return Langue.IsAnglais() ? "Person in charge of preparations, deliveries and scheduler follow-up" : "Responsable du suivi des préparations, livraisons et l'horaire";
                case GroupNotification.responsableEntrepot:
                    return Langue.IsAnglais() ? "Person in charge of the warehouse" : "Responsable de l'entrepôt";
                case GroupNotification.responsableRamasseChezFournisseur:
                    return Langue.IsAnglais() ? "Person in charge of orders picked up at supplier" : "Responsable des commandes ramassées chez le fournisseur";
                case GroupNotification.commandeEnLigne:
                    return Langue.IsAnglais() ? "Person in charge of online orders" : "Responsable des commandes en ligne";
                case GroupNotification.comptePayPal:
                    return Langue.IsAnglais() ? "Person in charge of online payments" : "Responsable des paiements en ligne";
                case GroupNotification.commandeClient:
                    return Langue.IsAnglais() ? "Person in charge of customer orders" : "Responsable des commandes client";
                case GroupNotification.cleActivation:
                    return Langue.IsAnglais() ? "Person in charge of activation keys" : "Responsable des clés d'activation";
                case GroupNotification.responsableFabrication:
                    return Langue.IsAnglais() ? "Person in charge of production" : "Responsable de la fabrication";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Rewrites every column except the ones only set at creation: ValeurModifie, the fixed
        /// column after it, IdTransactionRetour and IdActivite. Opens and closes its own
        /// connection.
        /// </summary>
        public void Update()
        {
            // The Connexion is disposed at the end of the using block, and its connection is
            // opened here only around the single statement.
            using (Connexion connexion = new Connexion())
            {
                MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;

                // @id feeds only the WHERE clause; every other parameter feeds one column of the
                // SET list.
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
                commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.DateTime).Value = Date;
                // Enum fields are written as their numbers. For example, a dossierPretAFacturer
                // notification stores Type 25, and a facture transaction stores TypeTransaction 3.
                commande.Parameters.Add("@Type", MySqlConnector.MySqlDbType.Int32).Value = (int)typeNotification;
                commande.Parameters.Add("@DeUsager", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
                commande.Parameters.Add("@AUsager", MySqlConnector.MySqlDbType.Int32).Value = AUsager;
                // Sent as Int16, so group values must stay within the short range. The enum
                // currently tops out at 13.
                commande.Parameters.Add("@AGroupeUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)AGroupeUsager;
                commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
                // Convert.ToInt32 turns true into 1 and false into 0, matching the integer column.
                commande.Parameters.Add("@Traite", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(Traite);
                commande.Parameters.Add("@TypeTransaction", MySqlConnector.MySqlDbType.Int32).Value = (int)typeTransaction;
                // numReference reaches the numeroReference column through a parameter named
                // @Transaction, so the SQL text and this name must change together.
                commande.Parameters.Add("@Transaction", MySqlConnector.MySqlDbType.String).Value = numReference;
                commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.DateTime).Value = DateLu;
                commande.Parameters.Add("@DateTraite", MySqlConnector.MySqlDbType.DateTime).Value = DateTraite;
                commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;
                commande.Parameters.Add("@TraitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;
                commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
                // The SQL text spells this parameter @idlignetransaction and the next one
                // @dateprevue, in lower case. They bind through the same name matching, regardless
                // of case, that NotificationLu relies on for @Lupar.
                commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@datePrevue", MySqlConnector.MySqlDbType.DateTime).Value = datePrevue;
                commande.Parameters.Add("@commentaireGlobal", MySqlConnector.MySqlDbType.String).Value = commentaireGlobal;
                commande.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
                commande.Parameters.Add("@idTransacPrin", MySqlConnector.MySqlDbType.Int32).Value = IdTransacPrincipale;
                commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@dateReq", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;

                // Matched by Id only. If Id is 0 or unknown, nothing changes and no error is
                // raised.
                commande.CommandText = "UPDATE notification SET Date=@Date, Type=@Type, DeUsager=@DeUsager, AUsager = @AUsager, AGroupeUsager=@AGroupeUsager, Lu=@Lu, Traite=@Traite, TypeTransaction=@TypeTransaction, numeroReference=@Transaction, DateLu=@DateLu, DateTraite=@DateTraite, LuPar= @LuPar, TraitePar=@TraitePar, Commentaire=@Commentaire, idlignetransaction = @idlignetransaction, dateprevue = @dateprevue, commentaire_global = @commentaireGlobal, idsuccursale_cible = @idSuccCible, idtransac_principale = @idTransacPrin, idsuccursale = @idSucc, date_requise = @dateReq WHERE Id=@id;";
                // Open, execute and close run in sequence without a try block. If ExecuteNonQuery
                // throws, Close and Parameters.Clear are skipped and only the Connexion's disposal
                // runs.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                // Leaves the command with no parameters, the state every method here expects
                // before it adds its own.
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same update on a command the caller owns. The connection must already be open, and any
        /// transaction on it applies. Parameters are cleared afterwards so the command can be
        /// reused.
        /// </summary>
        public void Update(MySqlConnector.MySqlCommand commande)
        {
            // Parameters are added, not replaced, so the command must arrive with none of these
            // names bound. The methods in this class that take a command all clear it before
            // returning, so chaining them on one command works.
            commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
            commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.DateTime).Value = Date;
            commande.Parameters.Add("@Type", MySqlConnector.MySqlDbType.Int32).Value = (int)typeNotification;
            commande.Parameters.Add("@DeUsager", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
            commande.Parameters.Add("@AUsager", MySqlConnector.MySqlDbType.Int32).Value = AUsager;
            commande.Parameters.Add("@AGroupeUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)AGroupeUsager;
            commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
            commande.Parameters.Add("@Traite", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(Traite);
            commande.Parameters.Add("@TypeTransaction", MySqlConnector.MySqlDbType.Int32).Value = (int)typeTransaction;
            commande.Parameters.Add("@Transaction", MySqlConnector.MySqlDbType.String).Value = numReference;
            commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.DateTime).Value = DateLu;
            commande.Parameters.Add("@DateTraite", MySqlConnector.MySqlDbType.DateTime).Value = DateTraite;
            commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;
            commande.Parameters.Add("@TraitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;
            commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
            commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
            commande.Parameters.Add("@datePrevue", MySqlConnector.MySqlDbType.DateTime).Value = datePrevue;
            commande.Parameters.Add("@commentaireGlobal", MySqlConnector.MySqlDbType.String).Value = commentaireGlobal;
            commande.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
            commande.Parameters.Add("@idTransacPrin", MySqlConnector.MySqlDbType.Int32).Value = IdTransacPrincipale;
            commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
            commande.Parameters.Add("@dateReq", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;

            // Same text as the self-contained Update, so a column change has to be made in both
            // copies.
            commande.CommandText = "UPDATE notification SET Date=@Date, Type=@Type, DeUsager=@DeUsager, AUsager = @AUsager, AGroupeUsager=@AGroupeUsager, Lu=@Lu, Traite=@Traite, TypeTransaction=@TypeTransaction, numeroReference=@Transaction, DateLu=@DateLu, DateTraite=@DateTraite, LuPar= @LuPar, TraitePar=@TraitePar, Commentaire=@Commentaire, idlignetransaction = @idlignetransaction, dateprevue = @dateprevue, commentaire_global = @commentaireGlobal, idsuccursale_cible = @idSuccCible, idtransac_principale = @idTransacPrin, idsuccursale = @idSucc, date_requise = @dateReq WHERE Id=@id;";
            // Runs on the caller's open connection and inside any transaction set on the command.
            // Nothing is opened or closed here, so the caller decides when the change is
            // committed.
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Creates the notification and fans it out. The steps are: an optional row to AUsager; a
        /// row to the billing or delivery group for those types; rows for the redirection user or
        /// team set on the referenced transaction; and finally a row for AUsager's personal
        /// redirection. Each inserted row triggers its own push. pooling is passed to every
        /// connection opened here.
        /// </summary>
        public void Insert(bool pooling = true)
        {
            // commentaire_global is written as-is, so null is replaced with an empty string before
            // any row is built.
            if (commentaireGlobal == null) commentaireGlobal = string.Empty;
            // Stays true unless the seller copy for billing or delivery is disabled by settings.
            // When false, the personal redirection at the end is skipped, because the seller was
            // never meant to get the alert.
            bool envoyerAuRedirige = true;
            // pooling goes to this Connexion and, at the end, to the personal redirection lookup
            // and its own Connexion, so every connection of one call uses the same choice.
            using (Connexion connexion = new Connexion(pooling))
            {
                MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;

                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
                commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.DateTime).Value = Date;
                commande.Parameters.Add("@Type", MySqlConnector.MySqlDbType.Int32).Value = (int)typeNotification;
                commande.Parameters.Add("@DeUsager", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
                // Later steps overwrite this parameter, never the AUsager field, so every later
                // test of AUsager still sees the caller's recipient. For example, after the
                // billing group row the parameter holds 0 while the field still holds 12.
                commande.Parameters.Add("@AUsager", MySqlConnector.MySqlDbType.Int32).Value = AUsager;
                // The group parameter starts from the caller's value and is changed by the billing
                // and delivery steps. Which step ran first therefore decides the group that a
                // later row inherits when it does not set its own.
                commande.Parameters.Add("@AGroupeUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)AGroupeUsager;
                commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
                commande.Parameters.Add("@Traite", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(Traite);
                commande.Parameters.Add("@TypeTransaction", MySqlConnector.MySqlDbType.Int32).Value = (int)typeTransaction;
                commande.Parameters.Add("@Transaction", MySqlConnector.MySqlDbType.String).Value = numReference;
                commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.DateTime).Value = DateLu;
                commande.Parameters.Add("@DateTraite", MySqlConnector.MySqlDbType.DateTime).Value = DateTraite;
                commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;
                commande.Parameters.Add("@TraitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;
                commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
                commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@datePrevue", MySqlConnector.MySqlDbType.DateTime).Value = datePrevue;
                commande.Parameters.Add("@commentaireGlobal", MySqlConnector.MySqlDbType.String).Value = commentaireGlobal;
                commande.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
                commande.Parameters.Add("@idTransacPrin", MySqlConnector.MySqlDbType.Int32).Value = IdTransacPrincipale;
                commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@dateReq", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;
                commande.Parameters.Add("@valeurMod", MySqlConnector.MySqlDbType.Float).Value = ValeurModifie;
                commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdTransactionRetour;
                // A zero activity id is stored as NULL, so the activity column holds either NULL
                // or a real id.
                if (IdActivite == 0)
                    commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = null;
                else
                    commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;

                // Positional INSERT without a column list. The value order must match the
                // notification table's column order exactly; adding a column to the table breaks
                // this statement. The null first value lets the database assign the id, and the
                // literal 0 fills the column between valeurMod and idRetour.
                commande.CommandText = "INSERT INTO notification VALUES (null, @Date, @Type, @DeUsager,@AUsager, @AGroupeUsager, @Lu, @Traite, @TypeTransaction, @Transaction, @DateLu, @DateTraite, @LuPar, @TraitePar, @Commentaire, @idlignetransaction, @dateprevue, @commentaireGlobal, @idSuccCible, @idTransacPrin, @idSucc, @dateReq, @valeurMod, 0, @idRetour,@idactivite);";

                // Billing alerts, when billing notifications are enabled in settings. The seller
                // may get a copy, and the billing group always gets one.
                if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && Singleton.GetInstance.Parametre.NotificationFacturation)
                {
                    // The seller copy is skipped when the current user is the recipient, so people
                    // are not notified of their own action.
                    if (Singleton.GetInstance.Parametre.NotifierVendeurFacturation && Auth.Usager.Id != AUsager)
                    {
                        // The connection is opened and closed around each statement. The same
                        // command, with the same parameters, is executed several times below.
                        commande.Connection.Open();
                        // Seller copy. At this point the parameters still hold the caller's
                        // AUsager and group, so this row goes to the original recipient exactly as
                        // the caller built it.
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        // LastInsertedId is the id of the row just inserted, so it must be read
                        // right after ExecuteNonQuery and before the next insert.
                        SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                    }
                    else if (!Singleton.GetInstance.Parametre.NotifierVendeurFacturation)
                            envoyerAuRedirige = false;

                    // Turns the same parameter set into a group row. AUsager 0 plus the billing
                    // group makes it a group notification. Every later insert in this method
                    // inherits these values unless it overwrites them.
                    commande.Parameters["@AUsager"].Value = 0;
                    // 5 is responsableFacturation. Example: AUsager 12, acting user 7, both
                    // billing settings on. The seller row goes to user 12 with the caller's group,
                    // then this row goes to group 5 with AUsager 0.
                    commande.Parameters["@AGroupeUsager"].Value = (int)GroupNotification.responsableFacturation;
                    // The group row follows whether or not a seller row was written. When
                    // NotifierVendeurFacturation is on but the acting user is AUsager, no seller
                    // row is written, yet envoyerAuRedirige stays true, so AUsager's personal
                    // redirection still gets its copy at the end. Only turning the setting off
                    // suppresses that copy.
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                }
                else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                   typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte)
                   && Singleton.GetInstance.Parametre.NotificationLivraison)
                {
                    // If the caller already addressed the delivery group, the seller copy is
                    // skipped. The group row below would otherwise be created twice, once with the
                    // caller's group and once with the forced group.
                    if (Singleton.GetInstance.Parametre.NotifierVendeurLivraison && Auth.Usager.Id != AUsager
                        && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                    {
                        // Seller copy for a shipping type, again with the caller's AUsager and
                        // group still in the parameters.
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                    }
                    else if (!Singleton.GetInstance.Parametre.NotifierVendeurLivraison)
                            envoyerAuRedirige = false;

                    // The group row is always written for these types, even when the seller copy
                    // was skipped.
                    commande.Parameters["@AUsager"].Value = 0;
                    // 6 is responsableSuiviLivraison. Example: expedie with AUsager 12, acting
                    // user 7, group 0 and NotifierVendeurLivraison on writes a row to user 12,
                    // then this row to group 6.
                    commande.Parameters["@AGroupeUsager"].Value = (int)GroupNotification.responsableSuiviLivraison;
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                }
                else
                {
                    // Every other type writes exactly one row from the caller's values, as does a
                    // billing or delivery type whose notification setting is off. For example,
                    // AUsager 0 with group commandeEnLigne writes a single row for group 9 and
                    // nothing for any person, and the redirection steps below are skipped because
                    // AUsager is 0.
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                }

                // Transaction-level redirection only applies to person-addressed types that
                // concern the seller and that carry a transaction reference.
                if(AUsager > 0 && NotificationEnvoyeeAuVendeur(typeNotification) && !string.IsNullOrWhiteSpace(numReference))
                {
                    // The reference may carry a suffix after a dash. Only the leading part is the
                    // transaction number; for example, "1234-2" becomes 1234.
                    string refTr = numReference;
                    // Example: a reference that starts with a dash, such as "-7", becomes an empty
                    // string here. Convert.ToInt32 then throws on it, and idTr stays 0.
                    if (refTr.Contains("-"))
                        refTr = refTr.Remove(refTr.IndexOf("-"));

                    int idTr = 0;
                    // A reference that is not numeric, or too large for an int, leaves idTr at 0,
                    // and the redirection step is skipped without error.
                    try { idTr = Convert.ToInt32(refTr); }
                    catch (Exception) { }

                    // A reference of "0" parses but stops here too, so only a positive transaction
                    // number reaches the lookup.
                    if (idTr > 0)
                    {
                        // commande is not passed to this lookup or to the two below, so the insert
                        // text and the parameters bound on it stay in place for the rows that
                        // follow. The null arguments leave the database choice to
                        // GetTransactionParRef.
                        var transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(idTr, null, null);
                        // A redirection id of null or 0 means the transaction has no redirection.
                        if (transaction != null && transaction.IdUsagerNotifRedirection.GetValueOrDefault() > 0)
                        {
                            // The redirection id can name a single user or a team; EstEquipe tells
                            // the two apart.
                            Usager usagerRedir = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transaction.IdUsagerNotifRedirection.Value, null, null);
                            if (usagerRedir != null)
                            {
                                // A team redirection creates one row per member. A single user
                                // redirection creates one row for that user.
                                if (usagerRedir.EstEquipe)
                                {
                                    // One row per returned member; an empty team writes nothing.
                                    var lstUsager = Singleton.GetInstance.GetDatabase.GetEquipe.GetLstMembres(usagerRedir.Id, null, null);
                                    // Members go through the same billing/delivery rules as the
                                    // seller, compared against each member's own IdVendeur. The
                                    // parameters still hold whatever the earlier steps left in
                                    // them, so each branch sets AUsager and, where needed, resets
                                    // the group to 0.
                                    lstUsager.ForEach(m => 
                                    {
                                        // Example for a billing notification with both settings on
                                        // and acting user 7: members with IdVendeur 7 and 9
                                        // produce one row, for 9. With NotifierVendeurFacturation
                                        // off, no member gets a row.
                                        if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && Singleton.GetInstance.Parametre.NotificationFacturation)
                                        {
                                            if (Singleton.GetInstance.Parametre.NotifierVendeurFacturation && Auth.Usager.Id != m.IdVendeur)
                                            {
                                                // The member's IdVendeur, not the team's id, becomes
                                                // the recipient.
                                                commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                                // Group 0 makes this a personal row again, after the
                                                // billing step forced the billing group.
                                                commande.Parameters["@AGroupeUsager"].Value = 0;
                                                commande.Connection.Open();
                                                commande.ExecuteNonQuery();
                                                commande.Connection.Close();
                                                SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                            }
                                        }
                                        else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                                           typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte)
                                           && Singleton.GetInstance.Parametre.NotificationLivraison)
                                        {
                                            // Same self-notification and group-already-addressed
                                            // exclusions as the main delivery step, applied per
                                            // member.
                                            if (Singleton.GetInstance.Parametre.NotifierVendeurLivraison && Auth.Usager.Id != m.IdVendeur
                                                && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                                            {
                                                // Example: an expedie notification whose caller
                                                // already chose group 6 writes no member rows at
                                                // all, since the main step already produced that
                                                // group row.
                                                commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                                commande.Parameters["@AGroupeUsager"].Value = 0;
                                                commande.Connection.Open();
                                                commande.ExecuteNonQuery();
                                                commande.Connection.Close();
                                                SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                            }
                                        }
                                        else
                                        {
                                            // The group parameter is not reset here. For these
                                            // types it still holds the caller's original
                                            // AGroupeUsager, because only the billing and delivery
                                            // branches above change it.
                                            commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                            // This branch has no acting-user check, so for these
                                            // types a member who is the acting user still gets a
                                            // row.
                                            commande.Connection.Open();
                                            commande.ExecuteNonQuery();
                                            commande.Connection.Close();
                                            SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                        }
                                    });
                                }
                                else
                                {
                                    // The single redirection user goes through the same three-way
                                    // split as team members, compared by its own Id instead of an
                                    // IdVendeur.
                                    if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && Singleton.GetInstance.Parametre.NotificationFacturation)
                                    {
                                        if (Singleton.GetInstance.Parametre.NotifierVendeurFacturation && Auth.Usager.Id != usagerRedir.Id)
                                        {
                                            // The billing step left 5 in the group parameter, so
                                            // this reset is what makes the row a personal one.
                                            commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                            commande.Parameters["@AGroupeUsager"].Value = 0;
                                            commande.Connection.Open();
                                            commande.ExecuteNonQuery();
                                            commande.Connection.Close();
                                            SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                        }
                                    }
                                    else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                                       typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte)
                                       && Singleton.GetInstance.Parametre.NotificationLivraison)
                                    {
                                        if (Singleton.GetInstance.Parametre.NotifierVendeurLivraison && Auth.Usager.Id != usagerRedir.Id
                                            && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                                        {
                                            // Likewise resets the 6 left by the delivery step.
                                            commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                            commande.Parameters["@AGroupeUsager"].Value = 0;
                                            commande.Connection.Open();
                                            commande.ExecuteNonQuery();
                                            commande.Connection.Close();
                                            SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                        }
                                    }
                                    else
                                    {
                                        // No acting-user check and no group reset. The row goes to
                                        // usagerRedir.Id even when that is the acting user, with
                                        // the caller's original group still bound.
                                        commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                        commande.Connection.Open();
                                        commande.ExecuteNonQuery();
                                        commande.Connection.Close();
                                        SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                    }
                                }
                            }
                        }
                    }
                }

                // Cleared before the using block ends. The redirection step below builds a new
                // command on a fresh connection.
                commande.Parameters.Clear();
            }

            // Personal redirection of the original recipient. It is looked up by AUsager, not by
            // the transaction, and it is separate from the transaction redirection above.
            if (AUsager > 0 & envoyerAuRedirige)
            {
                // Runs after the first Connexion has been disposed. It is keyed by the original
                // AUsager field, uses the same pooling choice, and passes null for the two middle
                // arguments.
                var redirection = Singleton.GetInstance.GetDatabase.GetNotification.GetRedirection(AUsager, null, null, pooling);
                // Statut aucun means no redirection is configured, so no connection is opened.
                if (redirection != null && redirection.StatutDesRedirections != Usager.Redirection.Statut.aucune)
                {
                    // A fresh Connexion, because the first one ended with its using block.
                    using (Connexion connexion = new Connexion(pooling))
                    {
                        MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;

                        // The parameters are rebuilt from the fields rather than reused, so the 0
                        // recipient and forced groups set during the fan-out cannot leak into this
                        // row.
                        commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
                        commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.DateTime).Value = Date;
                        commande.Parameters.Add("@Type", MySqlConnector.MySqlDbType.Int32).Value = (int)typeNotification;
                        commande.Parameters.Add("@DeUsager", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
                        // The only change from the original row: the recipient becomes the
                        // redirection target. The group keeps the caller's value.
                        commande.Parameters.Add("@AUsager", MySqlConnector.MySqlDbType.Int32).Value = redirection.IdUsagerDesRedirections;
                        commande.Parameters.Add("@AGroupeUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)AGroupeUsager;
                        commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
                        commande.Parameters.Add("@Traite", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(Traite);
                        commande.Parameters.Add("@TypeTransaction", MySqlConnector.MySqlDbType.Int32).Value = (int)typeTransaction;
                        commande.Parameters.Add("@Transaction", MySqlConnector.MySqlDbType.String).Value = numReference;
                        commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.DateTime).Value = DateLu;
                        commande.Parameters.Add("@DateTraite", MySqlConnector.MySqlDbType.DateTime).Value = DateTraite;
                        commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;
                        commande.Parameters.Add("@TraitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;
                        commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
                        commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                        commande.Parameters.Add("@datePrevue", MySqlConnector.MySqlDbType.DateTime).Value = datePrevue;
                        commande.Parameters.Add("@commentaireGlobal", MySqlConnector.MySqlDbType.String).Value = commentaireGlobal;
                        commande.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
                        commande.Parameters.Add("@idTransacPrin", MySqlConnector.MySqlDbType.Int32).Value = IdTransacPrincipale;
                        commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
                        commande.Parameters.Add("@dateReq", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;
                        commande.Parameters.Add("@valeurMod", MySqlConnector.MySqlDbType.Float).Value = ValeurModifie;
                        commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdTransactionRetour;
                        // Same NULL rule for a zero activity id as in the first insert.
                        if (IdActivite == 0)
                            commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = null;
                        else
                            commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;

                        // The same positional statement appears eight times in this class, twice
                        // in each insert method. A change to the notification columns must be made
                        // in every copy.
                        commande.CommandText = "INSERT INTO notification VALUES (null, @Date, @Type, @DeUsager,@AUsager, @AGroupeUsager, @Lu, @Traite, @TypeTransaction, @Transaction, @DateLu, @DateTraite, @LuPar, @TraitePar, @Commentaire, @idlignetransaction, @dateprevue, @commentaireGlobal, @idSuccCible, @idTransacPrin, @idSucc, @dateReq, @valeurMod, 0, @idRetour,@idactivite);";
                        // Opened before the status test, so the connection is opened even when the
                        // period test then writes nothing.
                        commande.Connection.Open();
                        // "toujours" always inserts. "pourUnePeriode" inserts only when today
                        // falls within the range, with both end dates included and compared by
                        // calendar day. For example, a range of the 3rd to the 5th includes the
                        // 5th at any hour.
                        if (redirection.StatutDesRedirections == Usager.Redirection.Statut.toujours)
                            commande.ExecuteNonQuery();
                        else if (redirection.StatutDesRedirections == Usager.Redirection.Statut.pourUnePeriode && DateTime.Now.Date >= redirection.Du.Date && DateTime.Now.Date <= redirection.Au.Date)
                            commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                        SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                    }
                }
            }
        }

        /// <summary>
        /// Same fan-out as Insert, but on a command the caller supplies with its connection already
        /// open. No connection is opened or closed for the main inserts, so they take part in any
        /// transaction on that command. Only the transaction lookup uses a second connection.
        /// </summary>
        public void Insert2(MySqlConnector.MySqlCommand commande)
        {
            // The replacement changes the object's own field, so the caller sees an empty string
            // afterwards.
            if (commentaireGlobal == null) commentaireGlobal = string.Empty;
            // Set to false only when the relevant seller setting is off. It gates the personal
            // redirection at the end, but not the transaction redirection, which always runs when
            // its own conditions hold.
            bool envoyerAuRedirige = true;

            // Added to the caller's command, which must arrive with no parameters. They stay bound
            // through the whole fan-out and are cleared before the redirection lookup.
            commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
            commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.DateTime).Value = Date;
            commande.Parameters.Add("@Type", MySqlConnector.MySqlDbType.Int32).Value = (int)typeNotification;
            commande.Parameters.Add("@DeUsager", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
            commande.Parameters.Add("@AUsager", MySqlConnector.MySqlDbType.Int32).Value = AUsager;
            commande.Parameters.Add("@AGroupeUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)AGroupeUsager;
            commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
            commande.Parameters.Add("@Traite", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(Traite);
            commande.Parameters.Add("@TypeTransaction", MySqlConnector.MySqlDbType.Int32).Value = (int)typeTransaction;
            commande.Parameters.Add("@Transaction", MySqlConnector.MySqlDbType.String).Value = numReference;
            commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.DateTime).Value = DateLu;
            commande.Parameters.Add("@DateTraite", MySqlConnector.MySqlDbType.DateTime).Value = DateTraite;
            commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;
            commande.Parameters.Add("@TraitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;
            // Comments are capped at 500 characters in this path only. For example, a
            // 650-character comment is stored as its first 500 characters. Null passes through
            // unchanged.
            commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire == null ? Commentaire : Commentaire.Substring(0, Math.Min(500, Commentaire.Length));
            commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
            commande.Parameters.Add("@datePrevue", MySqlConnector.MySqlDbType.DateTime).Value = datePrevue;
            // Same 500-character cap for the global comment. It is never null here because of the
            // replacement above.
            commande.Parameters.Add("@commentaireGlobal", MySqlConnector.MySqlDbType.String).Value = commentaireGlobal == null ? commentaireGlobal : commentaireGlobal.Substring(0, Math.Min(500, commentaireGlobal.Length));
            commande.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
            commande.Parameters.Add("@idTransacPrin", MySqlConnector.MySqlDbType.Int32).Value = IdTransacPrincipale;
            commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
            commande.Parameters.Add("@dateReq", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;
            commande.Parameters.Add("@valeurMod", MySqlConnector.MySqlDbType.Float).Value = ValeurModifie;
            commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdTransactionRetour;
            if (IdActivite == 0)
                commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = null;
            else
                commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;

            // Same positional statement as in Insert, so the same column order rule applies.
            commande.CommandText = "INSERT INTO notification VALUES (null, @Date, @Type, @DeUsager,@AUsager, @AGroupeUsager, @Lu, @Traite, @TypeTransaction, @Transaction, @DateLu, @DateTraite, @LuPar, @TraitePar, @Commentaire, @idlignetransaction, @dateprevue, @commentaireGlobal, @idSuccCible, @idTransacPrin, @idSucc, @dateReq, @valeurMod, 0, @idRetour,@idactivite);";

            // Same billing routing as in Insert. Each ExecuteNonQuery runs directly on the
            // caller's command.
            if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && Singleton.GetInstance.Parametre.NotificationFacturation)
            {
                // Compared with Auth.Usager.Id, the session user, as in Insert.
                if (Singleton.GetInstance.Parametre.NotifierVendeurFacturation && Auth.Usager.Id != AUsager)
                {
                    // The push is sent as soon as the row is inserted, even if the caller later
                    // rolls back its transaction.
                    commande.ExecuteNonQuery();
                    SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                }
                else if (!Singleton.GetInstance.Parametre.NotifierVendeurFacturation)
                    envoyerAuRedirige = false;

                // Overwritten in place as in Insert, so every later row inherits 0 and 5 unless it
                // sets its own values.
                commande.Parameters["@AUsager"].Value = 0;
                commande.Parameters["@AGroupeUsager"].Value = (int)GroupNotification.responsableFacturation;
                // The group row runs on the caller's command, with no connection handling around
                // it.
                commande.ExecuteNonQuery();
                SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
            }
            else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                   typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte)
                   && Singleton.GetInstance.Parametre.NotificationLivraison)
            {
                // Same delivery conditions as Insert, including the skip when the caller already
                // chose group 6.
                if (Singleton.GetInstance.Parametre.NotifierVendeurLivraison && Auth.Usager.Id != AUsager
                        && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                {
                    commande.ExecuteNonQuery();
                    SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                }
                else if (!Singleton.GetInstance.Parametre.NotifierVendeurLivraison)
                            envoyerAuRedirige = false;

                // The delivery group row is written even when the seller row was skipped.
                commande.Parameters["@AUsager"].Value = 0;
                commande.Parameters["@AGroupeUsager"].Value = (int)GroupNotification.responsableSuiviLivraison;
                commande.ExecuteNonQuery();
                SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
            }
            else
            {
                // One row for every other type, and for billing or delivery types whose setting is
                // off.
                commande.ExecuteNonQuery();
                SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
            }

            // The transaction redirection runs before the parameters are cleared, because its rows
            // reuse them and change only the recipient and group.
            if (AUsager > 0 && NotificationEnvoyeeAuVendeur(typeNotification) && !string.IsNullOrWhiteSpace(numReference))
            {
                string refTr = numReference;
                // The same rule as in Insert: only the part before the first dash is the
                // transaction number.
                if (refTr.Contains("-"))
                    refTr = refTr.Remove(refTr.IndexOf("-"));

                int idTr = 0;
                try { idTr = Convert.ToInt32(refTr); }
                catch (Exception) { }

                if (idTr > 0)
                {
                    // The lookups use their own connection, opened and closed here, so they do not
                    // disturb the parameters and text of the caller's command. They read committed
                    // data only, not rows inserted earlier in the caller's transaction.
                    using (Connexion connexion = new Connexion())
                    {
                        // The lookup connection is opened by hand and closed at the end of the
                        // block. If a lookup throws, Close is skipped and only the Connexion's
                        // disposal runs.
                        connexion.MySqlCommande.Connection.Open();
                        // The GetDatabase2 variants take the command to run on. Here that is the
                        // lookup connection's command, never the caller's.
                        var transaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(connexion.MySqlCommande, idTr);
                        if (transaction != null && transaction.IdUsagerNotifRedirection.GetValueOrDefault() > 0)
                        {
                            Usager usagerRedir = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(connexion.MySqlCommande, transaction.IdUsagerNotifRedirection.Value);
                            if (usagerRedir != null)
                            {
                                if (usagerRedir.EstEquipe)
                                {
                                    // Team members are read on the same lookup command while its
                                    // connection is still open.
                                    var lstUsager = Singleton.GetInstance.GetDatabase2.GetEquipe.GetLstMembres(connexion.MySqlCommande, usagerRedir.Id);
                                    // Same per-member rules as in Insert, using the shared
                                    // parameters of the caller's command.
                                    lstUsager.ForEach(m =>
                                    {
                                        if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && Singleton.GetInstance.Parametre.NotificationFacturation)
                                        {
                                            if (Singleton.GetInstance.Parametre.NotifierVendeurFacturation && Auth.Usager.Id != m.IdVendeur)
                                            {
                                                // Rows are still inserted through the caller's
                                                // command, while the lookup connection stays open
                                                // beside it.
                                                commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                                commande.Parameters["@AGroupeUsager"].Value = 0;
                                                commande.ExecuteNonQuery();
                                                SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                            }
                                        }
                                        else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                                        typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte)
                                        && Singleton.GetInstance.Parametre.NotificationLivraison)
                                        {
                                            if (Singleton.GetInstance.Parametre.NotifierVendeurLivraison && Auth.Usager.Id != m.IdVendeur
                                                && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                                            {
                                                commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                                commande.Parameters["@AGroupeUsager"].Value = 0;
                                                commande.ExecuteNonQuery();
                                                SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                            }
                                        }
                                        else
                                        {
                                            // No acting-user check here, as in Insert.
                                            commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                            commande.ExecuteNonQuery();
                                            SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                        }
                                    });
                                }
                                else
                                {
                                    if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && Singleton.GetInstance.Parametre.NotificationFacturation)
                                    {
                                        if (Singleton.GetInstance.Parametre.NotifierVendeurFacturation && Auth.Usager.Id != usagerRedir.Id)
                                        {
                                            // Resets the group left at 5 by the billing step.
                                            commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                            commande.Parameters["@AGroupeUsager"].Value = 0;
                                            commande.ExecuteNonQuery();
                                            SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                        }
                                    }
                                    else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                                       typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte)
                                       && Singleton.GetInstance.Parametre.NotificationLivraison)
                                    {
                                        if (Singleton.GetInstance.Parametre.NotifierVendeurLivraison && Auth.Usager.Id != usagerRedir.Id
                                            && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                                        {
                                            // Resets the group left at 6 by the delivery step.
                                            commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                            commande.Parameters["@AGroupeUsager"].Value = 0;
                                            commande.ExecuteNonQuery();
                                            SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                        }
                                    }
                                    else
                                    {
                                        // Keeps the caller's group and has no acting-user check.
                                        commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                        commande.ExecuteNonQuery();
                                        SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                                    }
                                }
                            }
                        }
                        // Closes only the lookup connection; the caller's connection stays open.
                        connexion.MySqlCommande.Connection.Close();
                    }
                }
            }

            // Must run before GetRedirection, which uses the same command and would otherwise see
            // the insert parameters still attached.
            commande.Parameters.Clear();

            if (AUsager > 0 & envoyerAuRedirige)
            {
                // Read through the caller's command, inside its transaction if it has one.
                var redirection = Singleton.GetInstance.GetDatabase2.GetNotification.GetRedirection(commande, AUsager);
                // The redirected row is rebuilt from scratch with the recipient replaced. These
                // rows are not capped at 500 characters.
                if (redirection != null && redirection.StatutDesRedirections != Usager.Redirection.Statut.aucune)
                {
                    // Rebuilt from the fields after the clear, on the caller's command, so nothing
                    // set during the fan-out carries over.
                    commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
                    commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.DateTime).Value = Date;
                    commande.Parameters.Add("@Type", MySqlConnector.MySqlDbType.Int32).Value = (int)typeNotification;
                    commande.Parameters.Add("@DeUsager", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
                    commande.Parameters.Add("@AUsager", MySqlConnector.MySqlDbType.Int32).Value = redirection.IdUsagerDesRedirections;
                    commande.Parameters.Add("@AGroupeUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)AGroupeUsager;
                    commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
                    commande.Parameters.Add("@Traite", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(Traite);
                    commande.Parameters.Add("@TypeTransaction", MySqlConnector.MySqlDbType.Int32).Value = (int)typeTransaction;
                    commande.Parameters.Add("@Transaction", MySqlConnector.MySqlDbType.String).Value = numReference;
                    commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.DateTime).Value = DateLu;
                    commande.Parameters.Add("@DateTraite", MySqlConnector.MySqlDbType.DateTime).Value = DateTraite;
                    commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;
                    commande.Parameters.Add("@TraitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;
                    commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
                    commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                    commande.Parameters.Add("@datePrevue", MySqlConnector.MySqlDbType.DateTime).Value = datePrevue;
                    commande.Parameters.Add("@commentaireGlobal", MySqlConnector.MySqlDbType.String).Value = commentaireGlobal;
                    commande.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
                    commande.Parameters.Add("@idTransacPrin", MySqlConnector.MySqlDbType.Int32).Value = IdTransacPrincipale;
                    commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
                    commande.Parameters.Add("@dateReq", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;
                    commande.Parameters.Add("@valeurMod", MySqlConnector.MySqlDbType.Float).Value = ValeurModifie;
                    commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdTransactionRetour;
                    if (IdActivite == 0)
                        commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = null;
                    else
                        commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;

                    // Same positional statement, now with the redirection target as the recipient.
                    commande.CommandText = "INSERT INTO notification VALUES (null, @Date, @Type, @DeUsager,@AUsager, @AGroupeUsager, @Lu, @Traite, @TypeTransaction, @Transaction, @DateLu, @DateTraite, @LuPar, @TraitePar, @Commentaire, @idlignetransaction, @dateprevue, @commentaireGlobal, @idSuccCible, @idTransacPrin, @idSucc, @dateReq, @valeurMod, 0, @idRetour,@idactivite);";
                    // Same inclusive, day-based period test as in Insert.
                    if (redirection.StatutDesRedirections == Usager.Redirection.Statut.toujours)
                        commande.ExecuteNonQuery();
                    else if (redirection.StatutDesRedirections == Usager.Redirection.Statut.pourUnePeriode && DateTime.Now.Date >= redirection.Du.Date && DateTime.Now.Date <= redirection.Au.Date)
                        commande.ExecuteNonQuery();
                    // Cleared before the push, so the caller gets its command back with no
                    // parameters.
                    commande.Parameters.Clear();
                    SendPushNotification(Convert.ToInt32(commande.LastInsertedId), Util.DatabaseLoggedOn);
                }
            }
        }

        /// <summary>
        /// Variant for calls without a logged-in session, such as from a mobile client. idusager
        /// replaces the current user for the self-notification check. Settings and data come from
        /// the given database and address instead of the process-wide singleton.
        /// </summary>
        public void InsertDuMobile(int idusager, string database = null, string address = null, bool pooling = true)
        {
            // The acting user is idusager instead of Auth.Usager, so nothing here reads the
            // session user.
            if (commentaireGlobal == null) commentaireGlobal = string.Empty;
            bool envoyerAuRedirige = true;
            // A new GetDatabase instance serves the lookups, so they can be pointed at database
            // and address instead of going through the singleton.
            GetDatabase getDatabase = new GetDatabase();
            // Settings are loaded from the target database, so the billing and delivery switches
            // are those of that database.
            Parametre param = new Parametre(database, address, pooling);
            // database, address and pooling go to every Connexion opened here, so all rows of one
            // call land in the same target.
            using (Connexion connexion = new Connexion(database, address, pooling))
            {
                MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;

                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
                commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.DateTime).Value = Date;
                commande.Parameters.Add("@Type", MySqlConnector.MySqlDbType.Int32).Value = (int)typeNotification;
                commande.Parameters.Add("@DeUsager", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
                commande.Parameters.Add("@AUsager", MySqlConnector.MySqlDbType.Int32).Value = AUsager;
                commande.Parameters.Add("@AGroupeUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)AGroupeUsager;
                commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
                commande.Parameters.Add("@Traite", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(Traite);
                commande.Parameters.Add("@TypeTransaction", MySqlConnector.MySqlDbType.Int32).Value = (int)typeTransaction;
                commande.Parameters.Add("@Transaction", MySqlConnector.MySqlDbType.String).Value = numReference;
                commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.DateTime).Value = DateLu;
                commande.Parameters.Add("@DateTraite", MySqlConnector.MySqlDbType.DateTime).Value = DateTraite;
                commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;
                commande.Parameters.Add("@TraitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;
                commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
                commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@datePrevue", MySqlConnector.MySqlDbType.DateTime).Value = datePrevue;
                commande.Parameters.Add("@commentaireGlobal", MySqlConnector.MySqlDbType.String).Value = commentaireGlobal;
                commande.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
                commande.Parameters.Add("@idTransacPrin", MySqlConnector.MySqlDbType.Int32).Value = IdTransacPrincipale;
                commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@dateReq", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;
                commande.Parameters.Add("@valeurMod", MySqlConnector.MySqlDbType.Float).Value = ValeurModifie;
                commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdTransactionRetour;
                if (IdActivite == 0)
                    commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = null;
                else
                    commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;

                commande.CommandText = "INSERT INTO notification VALUES (null, @Date, @Type, @DeUsager,@AUsager, @AGroupeUsager, @Lu, @Traite, @TypeTransaction, @Transaction, @DateLu, @DateTraite, @LuPar, @TraitePar, @Commentaire, @idlignetransaction, @dateprevue, @commentaireGlobal, @idSuccCible, @idTransacPrin, @idSucc, @dateReq, @valeurMod, 0, @idRetour,@idactivite);";

                // Same billing routing as Insert, with idusager as the acting user.
                if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && param.NotificationFacturation)
                {
                    // Example: idusager 7 and AUsager 7 with NotifierVendeurFacturation on skip
                    // the seller row. envoyerAuRedirige stays true, so user 7's personal
                    // redirection still gets a copy.
                    if (param.NotifierVendeurFacturation && idusager != AUsager)
                    {
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        // Pushes are sent for the database that received the row.
                        SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                    }
                    else if (!param.NotifierVendeurFacturation)
                        envoyerAuRedirige = false;
                    // The group row follows in every case, with settings from param rather than
                    // Singleton.GetInstance.Parametre.
                    commande.Parameters["@AUsager"].Value = 0;
                    commande.Parameters["@AGroupeUsager"].Value = (int)GroupNotification.responsableFacturation;
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    // Pushes here pass the database argument as given, where Insert passes
                    // Util.DatabaseLoggedOn.
                    SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                }
                else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                   typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte) && param.NotificationLivraison)
                {
                    // Same delivery routing as Insert, with idusager as the acting user.
                    if (param.NotifierVendeurLivraison && idusager != AUsager
                        && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                    {
                        // Seller copy on the target database, with the caller's AUsager and group.
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                    }
                    else if (!param.NotifierVendeurLivraison)
                        envoyerAuRedirige = false;

                    // Group 6 is written on the target database even when no seller row was.
                    commande.Parameters["@AUsager"].Value = 0;
                    commande.Parameters["@AGroupeUsager"].Value = (int)GroupNotification.responsableSuiviLivraison;
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                }
                else
                {
                    // Single row for all other types, or when the type's setting in param is off.
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                }

                // Transaction redirection, with lookups done against the same database and
                // address.
                if (AUsager > 0 && NotificationEnvoyeeAuVendeur(typeNotification) && !string.IsNullOrWhiteSpace(numReference))
                {
                    string refTr = numReference;
                    // Only the part before the first dash is kept.
                    if (refTr.Contains("-"))
                        refTr = refTr.Remove(refTr.IndexOf("-"));

                    int idTr = 0;
                    // Non-numeric references leave idTr at 0, and the step is skipped.
                    try { idTr = Convert.ToInt32(refTr); }
                    catch (Exception) { }

                    // A reference of "0", or one that failed to parse, stops here.
                    if (idTr > 0)
                    {
                        // Looked up with the same database and address, so the transaction and its
                        // redirection come from the target database.
                        var transaction = getDatabase.GetFacturation.GetTransactionParRef(idTr, database, address);
                        if (transaction != null && transaction.IdUsagerNotifRedirection.GetValueOrDefault() > 0)
                        {
                            // The fourth argument is passed only on this lookup, not on the
                            // transaction or team lookups beside it.
                            Usager usagerRedir = getDatabase.GetUsager.GetUsagerParId(transaction.IdUsagerNotifRedirection.Value, database, address, true);
                            if (usagerRedir != null)
                            {
                                if (usagerRedir.EstEquipe)
                                {
                                    // Members are read from the target database too.
                                    var lstUsager = getDatabase.GetEquipe.GetLstMembres(usagerRedir.Id, database, address);
                                    lstUsager.ForEach(m =>
                                    {
                                        // The lambda captures param, so each member is judged by
                                        // the target database's settings.
                                        if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && param.NotificationFacturation)
                                        {
                                            if (param.NotifierVendeurFacturation && idusager != m.IdVendeur)
                                            {
                                                // The member's IdVendeur becomes the recipient, and
                                                // group 0 undoes the 5 left by the billing step.
                                                commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                                commande.Parameters["@AGroupeUsager"].Value = 0;
                                                commande.Connection.Open();
                                                commande.ExecuteNonQuery();
                                                commande.Connection.Close();
                                                SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                                            }
                                        }
                                        else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                                           typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte) && param.NotificationLivraison)
                                        {
                                            if (param.NotifierVendeurLivraison && idusager != m.IdVendeur
                                                && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                                            {
                                                // Same reset, for the 6 left by the delivery step.
                                                commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                                commande.Parameters["@AGroupeUsager"].Value = 0;
                                                commande.Connection.Open();
                                                commande.ExecuteNonQuery();
                                                commande.Connection.Close();
                                                SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                                            }
                                        }
                                        else
                                        {
                                            // No check against idusager for these types.
                                            commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                            commande.Connection.Open();
                                            commande.ExecuteNonQuery();
                                            commande.Connection.Close();
                                            SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                                        }
                                    });
                                }
                                else
                                {
                                    if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && param.NotificationFacturation)
                                    {
                                        // Compared with idusager, not the session user.
                                        if (param.NotifierVendeurFacturation && idusager != usagerRedir.Id)
                                        {
                                            commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                            commande.Parameters["@AGroupeUsager"].Value = 0;
                                            commande.Connection.Open();
                                            commande.ExecuteNonQuery();
                                            commande.Connection.Close();
                                            SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                                        }
                                    }
                                    else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                                       typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte) && param.NotificationLivraison)
                                    {
                                        if (param.NotifierVendeurLivraison && idusager != usagerRedir.Id
                                            && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                                        {
                                            // Resets the group left at 6.
                                            commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                            commande.Parameters["@AGroupeUsager"].Value = 0;
                                            commande.Connection.Open();
                                            commande.ExecuteNonQuery();
                                            commande.Connection.Close();
                                            SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                                        }
                                    }
                                    else
                                    {
                                        // Keeps the caller's group and has no check against
                                        // idusager.
                                        commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                        commande.Connection.Open();
                                        commande.ExecuteNonQuery();
                                        commande.Connection.Close();
                                        SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                                    }
                                }
                            }
                        }
                    }
                }
                // Cleared before the Connexion is disposed. The personal redirection binds its own
                // parameters on a new command.
                commande.Parameters.Clear();
            }

            // Logical AND here, where Insert and Insert2 use the non-short-circuit &. The result
            // is the same for these two bool operands.
            if (AUsager > 0 && envoyerAuRedirige)
            {
                // Looked up on the target database with the same pooling choice.
                var redirection = getDatabase.GetNotification.GetRedirection(AUsager, database, address, pooling);
                // A missing redirection row, or the aucune status, ends the method here.
                if (redirection != null && redirection.StatutDesRedirections != Usager.Redirection.Statut.aucune)
                {
                    // A second Connexion with the same database, address and pooling.
                    using (Connexion connexion = new Connexion(database, address, pooling))
                    {
                        MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
                        commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.DateTime).Value = Date;
                        commande.Parameters.Add("@Type", MySqlConnector.MySqlDbType.Int32).Value = (int)typeNotification;
                        commande.Parameters.Add("@DeUsager", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
                        // The recipient is the redirection target; every other value comes from
                        // the fields, as at the start.
                        commande.Parameters.Add("@AUsager", MySqlConnector.MySqlDbType.Int32).Value = redirection.IdUsagerDesRedirections;
                        commande.Parameters.Add("@AGroupeUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)AGroupeUsager;
                        commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
                        commande.Parameters.Add("@Traite", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(Traite);
                        commande.Parameters.Add("@TypeTransaction", MySqlConnector.MySqlDbType.Int32).Value = (int)typeTransaction;
                        commande.Parameters.Add("@Transaction", MySqlConnector.MySqlDbType.String).Value = numReference;
                        commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.DateTime).Value = DateLu;
                        commande.Parameters.Add("@DateTraite", MySqlConnector.MySqlDbType.DateTime).Value = DateTraite;
                        commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;
                        commande.Parameters.Add("@TraitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;
                        commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
                        commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                        commande.Parameters.Add("@datePrevue", MySqlConnector.MySqlDbType.DateTime).Value = datePrevue;
                        commande.Parameters.Add("@commentaireGlobal", MySqlConnector.MySqlDbType.String).Value = commentaireGlobal;
                        commande.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
                        commande.Parameters.Add("@idTransacPrin", MySqlConnector.MySqlDbType.Int32).Value = IdTransacPrincipale;
                        commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
                        commande.Parameters.Add("@dateReq", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;
                        commande.Parameters.Add("@valeurMod", MySqlConnector.MySqlDbType.Float).Value = ValeurModifie;
                        commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdTransactionRetour;
                        if (IdActivite == 0)
                            commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = null;
                        else
                            commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;

                        commande.CommandText = "INSERT INTO notification VALUES (null, @Date, @Type, @DeUsager,@AUsager, @AGroupeUsager, @Lu, @Traite, @TypeTransaction, @Transaction, @DateLu, @DateTraite, @LuPar, @TraitePar, @Commentaire, @idlignetransaction, @dateprevue, @commentaireGlobal, @idSuccCible, @idTransacPrin, @idSucc, @dateReq, @valeurMod, 0, @idRetour,@idactivite);";

                        // Opened before the status test, so it is opened even when the period test
                        // writes nothing.
                        commande.Connection.Open();
                        // Same inclusive, day-based period test as in Insert.
                        if (redirection.StatutDesRedirections == Usager.Redirection.Statut.toujours)
                            commande.ExecuteNonQuery();
                        else if (redirection.StatutDesRedirections == Usager.Redirection.Statut.pourUnePeriode && DateTime.Now.Date >= redirection.Du.Date && DateTime.Now.Date <= redirection.Au.Date)
                            commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                        // The push again names the database argument as given.
                        SendPushNotification(Convert.ToInt32(commande.LastInsertedId), database);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the real push sender. The overload below exists so a caller can pass a different
        /// dispatcher.
        /// </summary>
        public void InsertDuMobile2(MySqlConnector.MySqlCommand commande, int idusager)
        {
            // SendPushNotification fits Action<int, string>: the row id first, then the database
            // name.
            InsertDuMobile2(commande, idusager, SendPushNotification);
        }

        /// <summary>
        /// Same fan-out as InsertDuMobile, on a caller-owned open command. Every push goes through
        /// dispatchPush with the new row id and the command's current database name.
        /// </summary>
        public void InsertDuMobile2(MySqlConnector.MySqlCommand commande, int idusager, Action<int, string> dispatchPush)
        {
            // Checked before anything is written, so a missing dispatcher never leaves a partial
            // set of rows.
            if (dispatchPush == null)
                throw new ArgumentNullException(nameof(dispatchPush));

            // Replaces null on the object itself, as the other inserts do.
            if (commentaireGlobal == null) commentaireGlobal = string.Empty;
            bool envoyerAuRedirige = true;
            // GetDatabase2's methods take a command, so every lookup here runs on the caller's
            // connection.
            GetDatabase2 getDatabase = new GetDatabase2();
            // Settings are read through the caller's command, so they come from the same database
            // and transaction.
            Parametre param = new Parametre(commande);
            // Added to the caller's command, which must arrive with no parameters.
            commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
            commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.DateTime).Value = Date;
            commande.Parameters.Add("@Type", MySqlConnector.MySqlDbType.Int32).Value = (int)typeNotification;
            commande.Parameters.Add("@DeUsager", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
            commande.Parameters.Add("@AUsager", MySqlConnector.MySqlDbType.Int32).Value = AUsager;
            commande.Parameters.Add("@AGroupeUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)AGroupeUsager;
            commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
            commande.Parameters.Add("@Traite", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(Traite);
            commande.Parameters.Add("@TypeTransaction", MySqlConnector.MySqlDbType.Int32).Value = (int)typeTransaction;
            commande.Parameters.Add("@Transaction", MySqlConnector.MySqlDbType.String).Value = numReference;
            commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.DateTime).Value = DateLu;
            commande.Parameters.Add("@DateTraite", MySqlConnector.MySqlDbType.DateTime).Value = DateTraite;
            commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;
            commande.Parameters.Add("@TraitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;
            commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
            commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
            commande.Parameters.Add("@datePrevue", MySqlConnector.MySqlDbType.DateTime).Value = datePrevue;
            commande.Parameters.Add("@commentaireGlobal", MySqlConnector.MySqlDbType.String).Value = commentaireGlobal;
            commande.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
            commande.Parameters.Add("@idTransacPrin", MySqlConnector.MySqlDbType.Int32).Value = IdTransacPrincipale;
            commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
            commande.Parameters.Add("@dateReq", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;
            commande.Parameters.Add("@valeurMod", MySqlConnector.MySqlDbType.Float).Value = ValeurModifie;
            commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdTransactionRetour;
            if (IdActivite == 0)
                commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = null;
            else
                commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;

            // Same positional statement as the other inserts.
            commande.CommandText = "INSERT INTO notification VALUES (null, @Date, @Type, @DeUsager,@AUsager, @AGroupeUsager, @Lu, @Traite, @TypeTransaction, @Transaction, @DateLu, @DateTraite, @LuPar, @TraitePar, @Commentaire, @idlignetransaction, @dateprevue, @commentaireGlobal, @idSuccCible, @idTransacPrin, @idSucc, @dateReq, @valeurMod, 0, @idRetour,@idactivite);";

            if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && param.NotificationFacturation)
            {
                // Example: idusager 7 and AUsager 12 with both billing settings on write a row to
                // user 12 and then a row to group 5, each followed by one dispatchPush call.
                if (param.NotifierVendeurFacturation && idusager != AUsager)
                {
                    commande.ExecuteNonQuery();
                    // The database name is taken from the open connection, so pushes target the
                    // database that actually received the row.
                    dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
                }
                else if (!param.NotifierVendeurFacturation)
                    envoyerAuRedirige = false;

                // Overwritten in place, so later rows inherit 0 and 5 unless they set their own
                // values.
                commande.Parameters["@AUsager"].Value = 0;
                commande.Parameters["@AGroupeUsager"].Value = (int)GroupNotification.responsableFacturation;
                commande.ExecuteNonQuery();
                dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
            }
            else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                   typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte) && param.NotificationLivraison)
            {
                // Same delivery conditions, with idusager as the acting user.
                if (param.NotifierVendeurLivraison && idusager != AUsager
                        && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                {
                    commande.ExecuteNonQuery();
                    dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
                }
                else if (!param.NotifierVendeurLivraison)
                    envoyerAuRedirige = false;

                // The group row is written even when the seller row was skipped.
                commande.Parameters["@AUsager"].Value = 0;
                commande.Parameters["@AGroupeUsager"].Value = (int)GroupNotification.responsableSuiviLivraison;
                commande.ExecuteNonQuery();
                dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
            }
            else
            {
                // Other types write one row. The database name is read from the connection at each
                // call.
                commande.ExecuteNonQuery();
                dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
            }

            // Runs before the parameters are cleared, because its rows reuse them.
            if (AUsager > 0 && NotificationEnvoyeeAuVendeur(typeNotification) && !string.IsNullOrWhiteSpace(numReference))
            {
                // Example: "88-1" becomes "88", which then parses as transaction 88.
                string refTr = numReference;
                if (refTr.Contains("-"))
                    refTr = refTr.Remove(refTr.IndexOf("-"));

                int idTr = 0;
                // A failed parse leaves idTr at 0 and skips the lookups.
                try { idTr = Convert.ToInt32(refTr); }
                catch (Exception) { }

                // Only a positive number reaches the lookups; "0" stops here as well.
                if (idTr > 0)
                {
                    // A second command on the same connection keeps the caller's command text and
                    // parameters intact during the lookups.
                    using (var innerCommand = commande.Connection.CreateCommand())
                    {
                        // Shares the caller's transaction, which the connection requires for any
                        // command run while a transaction is open. It also lets the lookups see
                        // uncommitted changes.
                        innerCommand.Transaction = commande.Transaction;
                        // Read on innerCommand, so the caller's CommandText, still the insert
                        // statement, stays in place for the rows below.
                        var transaction = getDatabase.GetFacturation.GetTransactionParRef(innerCommand, idTr);
                        if (transaction != null && transaction.IdUsagerNotifRedirection.GetValueOrDefault() > 0)
                        {
                            // Uses the same innerCommand, and therefore the same connection and
                            // transaction.
                            Usager usagerRedir = getDatabase.GetUsager.GetUsagerParId(innerCommand, transaction.IdUsagerNotifRedirection.Value);
                            if (usagerRedir != null)
                            {
                                if (usagerRedir.EstEquipe)
                                {
                                    // Members come from innerCommand too, which is disposed when
                                    // its using block ends.
                                    var lstUsager = getDatabase.GetEquipe.GetLstMembres(innerCommand, usagerRedir.Id);
                                    // Same per-member rules, with idusager as the acting user.
                                    lstUsager.ForEach(m =>
                                    {
                                        if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && param.NotificationFacturation)
                                        {
                                            if (param.NotifierVendeurFacturation && idusager != m.IdVendeur)
                                            {
                                                // Member rows still execute on commande, so the
                                                // insert text and its parameters must be intact at
                                                // this point.
                                                commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                                commande.Parameters["@AGroupeUsager"].Value = 0;
                                                commande.ExecuteNonQuery();
                                                dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
                                            }
                                        }
                                        else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                                           typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte) && param.NotificationLivraison)
                                        {
                                            if (param.NotifierVendeurLivraison && idusager != m.IdVendeur
                                                && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                                            {
                                                commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                                commande.Parameters["@AGroupeUsager"].Value = 0;
                                                commande.ExecuteNonQuery();
                                                dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
                                            }
                                        }
                                        else
                                        {
                                            // No check against idusager in this branch.
                                            commande.Parameters["@AUsager"].Value = m.IdVendeur;
                                            commande.ExecuteNonQuery();
                                            dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
                                        }
                                    });
                                }
                                else
                                {
                                    if (typeNotification == Notification.TypeNotification.dossierPretAFacturer && param.NotificationFacturation)
                                    {
                                        if (param.NotifierVendeurFacturation && idusager != usagerRedir.Id)
                                        {
                                            // Resets the group left at 5 by the billing step.
                                            commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                            commande.Parameters["@AGroupeUsager"].Value = 0;
                                            commande.ExecuteNonQuery();
                                            dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
                                        }
                                    }
                                    else if ((typeNotification == Notification.TypeNotification.nonExpedie || typeNotification == Notification.TypeNotification.expedie ||
                                       typeNotification == Notification.TypeNotification.suiviLivraison || typeNotification == Notification.TypeNotification.livraisonReporte)
                                       && param.NotificationLivraison)
                                    {
                                        if (param.NotifierVendeurLivraison && idusager != usagerRedir.Id
                                            && AGroupeUsager != GroupNotification.responsableSuiviLivraison)
                                        {
                                            // Resets the group left at 6 by the delivery step.
                                            commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                            commande.Parameters["@AGroupeUsager"].Value = 0;
                                            commande.ExecuteNonQuery();
                                            dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
                                        }
                                    }
                                    else
                                    {
                                        // Keeps the caller's group and has no check against
                                        // idusager.
                                        commande.Parameters["@AUsager"].Value = usagerRedir.Id;
                                        commande.ExecuteNonQuery();
                                        dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Cleared before GetRedirection reuses the command.
            commande.Parameters.Clear();

            // envoyerAuRedirige is false only when a seller setting in param is off.
            if (AUsager > 0 && envoyerAuRedirige)
            {
                // Read through the caller's command, which is why the parameters were cleared just
                // before.
                var redirection = getDatabase.GetNotification.GetRedirection(commande, AUsager);
                // A missing redirection row, or the aucune status, ends the method here.
                if (redirection != null && redirection.StatutDesRedirections != Usager.Redirection.Statut.aucune)
                {
                    commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
                    commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.DateTime).Value = Date;
                    commande.Parameters.Add("@Type", MySqlConnector.MySqlDbType.Int32).Value = (int)typeNotification;
                    commande.Parameters.Add("@DeUsager", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
                    // The recipient is the redirection target; all other values are rebuilt from
                    // the fields.
                    commande.Parameters.Add("@AUsager", MySqlConnector.MySqlDbType.Int32).Value = redirection.IdUsagerDesRedirections;
                    commande.Parameters.Add("@AGroupeUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)AGroupeUsager;
                    commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
                    commande.Parameters.Add("@Traite", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(Traite);
                    commande.Parameters.Add("@TypeTransaction", MySqlConnector.MySqlDbType.Int32).Value = (int)typeTransaction;
                    commande.Parameters.Add("@Transaction", MySqlConnector.MySqlDbType.String).Value = numReference;
                    commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.DateTime).Value = DateLu;
                    commande.Parameters.Add("@DateTraite", MySqlConnector.MySqlDbType.DateTime).Value = DateTraite;
                    commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;
                    commande.Parameters.Add("@TraitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;
                    commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
                    commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                    commande.Parameters.Add("@datePrevue", MySqlConnector.MySqlDbType.DateTime).Value = datePrevue;
                    commande.Parameters.Add("@commentaireGlobal", MySqlConnector.MySqlDbType.String).Value = commentaireGlobal;
                    commande.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
                    commande.Parameters.Add("@idTransacPrin", MySqlConnector.MySqlDbType.Int32).Value = IdTransacPrincipale;
                    commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
                    commande.Parameters.Add("@dateReq", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;
                    commande.Parameters.Add("@valeurMod", MySqlConnector.MySqlDbType.Float).Value = ValeurModifie;
                    commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdTransactionRetour;
                    if (IdActivite == 0)
                        commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = null;
                    else
                        commande.Parameters.Add("@idactivite", MySqlConnector.MySqlDbType.Int32).Value = IdActivite;

                    // Same positional statement as the other inserts.
                    commande.CommandText = "INSERT INTO notification VALUES (null, @Date, @Type, @DeUsager,@AUsager, @AGroupeUsager, @Lu, @Traite, @TypeTransaction, @Transaction, @DateLu, @DateTraite, @LuPar, @TraitePar, @Commentaire, @idlignetransaction, @dateprevue, @commentaireGlobal, @idSuccCible, @idTransacPrin, @idSucc, @dateReq, @valeurMod, 0, @idRetour,@idactivite);";
                    // Same inclusive, day-based period test as in Insert.
                    if (redirection.StatutDesRedirections == Usager.Redirection.Statut.toujours)
                        commande.ExecuteNonQuery();
                    else if (redirection.StatutDesRedirections == Usager.Redirection.Statut.pourUnePeriode && DateTime.Now.Date >= redirection.Du.Date && DateTime.Now.Date <= redirection.Au.Date)
                        commande.ExecuteNonQuery();
                    // Cleared before the push, so the caller gets its command back with no
                    // parameters.
                    commande.Parameters.Clear();
                    // The database name comes from the connection, as it does for every other row
                    // in this method.
                    dispatchPush(Convert.ToInt32(commande.LastInsertedId), commande.Connection.Database);
                }
            }
        }

        /// <summary>
        /// Deletes this row only. Copies created for groups, teams or redirections are separate
        /// rows and stay.
        /// </summary>
        public void Supprimer()
        {
            // Default database only; no overload takes a database, an address or a command.
            using (Connexion connexion = new Connexion())
            {
                var commande = connexion.MySqlCommande;

                // An Id of 0, or one that is not in the table, deletes nothing and raises no
                // error.
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
                commande.CommandText = "delete from notification where id = @id;";
                // Opened only around the statement, as in Update.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes only the read state (Lu, DateLu, LuPar) for this row. It can target another
        /// database or address.
        /// </summary>
        public void NotificationLu(string database = null, string address = null)
        {
            // database and address go to Connexion as given; a call with no arguments passes null
            // for both.
            using (Connexion connexion = new Connexion(database, address))
            {
                var commande = connexion.MySqlCommande;

                // All values come from the fields as they stand, so the caller must set Lu, DateLu
                // and LuPar first.
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
                commande.Parameters.Add("@Lu", MySqlConnector.MySqlDbType.Int32).Value = Lu;
                // Sent as a Date parameter, so only the day portion is passed.
                commande.Parameters.Add("@DateLu", MySqlConnector.MySqlDbType.Date).Value = DateLu;
                commande.Parameters.Add("@LuPar", MySqlConnector.MySqlDbType.Int32).Value = LuPar;

                // The SQL names @Lupar while the parameter is @LuPar. This relies on the provider
                // matching parameter names regardless of case.
                commande.CommandText = "update notification set lu = @Lu, datelu = @DateLu, lupar = @Lupar where id = @id;";
                commande.Connection.Open();
                // Matched by Id only, so the copies of this notification in other rows keep their
                // own read state.
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes only the processed state for this row, on the default database.
        /// </summary>
        public void NotificationTraite()
        {
            // Unlike NotificationLu, this takes no database or address argument.
            using (Connexion connexion = new Connexion())
            {
                var commande = connexion.MySqlCommande;

                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
                // The bool is bound to an Int32 parameter; the provider converts it to 0 or 1.
                commande.Parameters.Add("@traite", MySqlConnector.MySqlDbType.Int32).Value = Traite;
                // Sent as a Date parameter, so only the day portion is passed.
                commande.Parameters.Add("@dateTraite", MySqlConnector.MySqlDbType.Date).Value = DateTraite;
                // The user id written to traitepar.
                commande.Parameters.Add("@traitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;

                // Only these three columns change; the rest of the row is untouched, and an
                // unknown Id changes nothing.
                commande.CommandText = "update notification set traite = @traite, datetraite = @dateTraite, traitepar = @traitePar where id = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same as NotificationTraite, on a command the caller owns with its connection already
        /// open.
        /// </summary>
        public void NotificationTraite(MySqlConnector.MySqlCommand commande)
        {
            // Added to the caller's command, which must be open and have no leftover parameters.
            commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = Id;
            commande.Parameters.Add("@traite", MySqlConnector.MySqlDbType.Int32).Value = Traite;
            commande.Parameters.Add("@dateTraite", MySqlConnector.MySqlDbType.Date).Value = DateTraite;
            commande.Parameters.Add("@traitePar", MySqlConnector.MySqlDbType.Int32).Value = TraitePar;

            commande.CommandText = "update notification set traite = @traite, datetraite = @dateTraite, traitepar = @traitePar where id = @id;";
            // No open or close, so the update joins any transaction on the command.
            commande.ExecuteNonQuery();
            // Cleared for the caller's next use of the command.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// A merchandise return header. Optional references use null instead of 0 or blank text, so
        /// the insert writes SQL NULL for anything absent.
        /// </summary>
        public class Retour
        {
            /// <summary>
            /// DebuggerBrowsable Never hides this backing field in the debugger, so only the
            /// IdTransaction property shows, and it already reports the normalized value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly int? idTransac;
            /// <summary>
            /// Hidden the same way, behind IdClient.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly int? idclient;
            /// <summary>
            /// Hidden behind IdFournisseurService.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly int? idfs;
            /// <summary>
            /// Hidden behind IdRequisitionFournisseur.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly int? idreq;
            /// <summary>
            /// The only settable property, because Insert replaces it with the generated id.
            /// </summary>
            public int IdRetour { get; set; }
            /// <summary>
            /// Get-only, so these values cannot change after construction.
            /// </summary>
            public int DeUsager { get; }
            public int? IdTransaction => idTransac;
            public int? IdClient => idclient;
            public string Client { get; }
            public string Livraison { get; }
            public string AdresseLivraison { get; }
            public string Detail { get; }
            public DateTime Date { get; }
            public int? IdFournisseurService => idfs;
            /// <summary>
            /// A plain int, so 0 is written as 0 rather than turned into NULL like the nullable
            /// ids.
            /// </summary>
            public int idSuccursale { get; }
            public int? IdRequisitionFournisseur => idreq;

            /// <summary>
            /// Normalizing happens after assignment. A caller passing 0 or blank text gets null
            /// from the matching property, never the raw value.
            /// </summary>
            public Retour(int idRetour, int deUser, int? idTransac, int? idClient, string client, string liv, string adrLiv, string detail, DateTime date, int? idFs, int idSucc, int? idrequisitionFourn)
            {
                IdRetour = idRetour;
                DeUsager = deUser;
                // this. is needed because the parameter has the same name as the field.
                this.idTransac = idTransac;
                this.idclient = idClient;
                Client = client;
                Livraison = liv;
                AdresseLivraison = adrLiv;
                Detail = detail;
                Date = date;
                this.idfs = idFs;
                idSuccursale = idSucc;
                this.idreq = idrequisitionFourn;

                // 0 means "no transaction". It is stored as NULL, for example so a reference to
                // another table can stay empty.
                if (IdTransaction.HasValue && IdTransaction.Value == 0)
                    this.idTransac = null;

                // Example: idClient 0 gives IdClient null, while idClient 15 stays 15. Negative
                // values are kept as given.
                if (IdClient.HasValue && IdClient.Value == 0)
                    idclient = null;

                // Whitespace-only text is treated as missing. For example, "  " is stored as NULL,
                // not as spaces.
                if (string.IsNullOrWhiteSpace(Client))
                    Client = null;

                // The same rule for the delivery text: null, empty and whitespace-only all become
                // null.
                if (string.IsNullOrWhiteSpace(Livraison))
                    Livraison = null;

                if (string.IsNullOrWhiteSpace(AdresseLivraison))
                    AdresseLivraison = null;

                // The same rule for the detail text.
                if (string.IsNullOrWhiteSpace(Detail))
                    Detail = null;

                // 0 supplier ids become null, as with the transaction id.
                if (IdFournisseurService.HasValue && IdFournisseurService.Value == 0)
                    idfs = null;

                // A requisition id of 0 becomes null too; only exactly 0 counts as missing.
                if (IdRequisitionFournisseur.HasValue && IdRequisitionFournisseur.Value == 0)
                    idreq = null;
            }

            /// <summary>
            /// Positional insert: the value order must match the notification_retour columns.
            /// IdRetour is refreshed with the generated id, which must be known before products or
            /// recipients can reference this return.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // database and address choose where the row goes. Produit.Insert has no such
                // arguments and always uses the default.
                using (Connexion connexion = new Connexion(database, address))
                {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@deUser", MySqlConnector.MySqlDbType.Int32).Value = DeUsager;
                    commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = IdTransaction;
                    commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@client", MySqlConnector.MySqlDbType.String).Value = Client;
                    commande.Parameters.Add("@liv", MySqlConnector.MySqlDbType.String).Value = Livraison;
                    commande.Parameters.Add("@adrLiv", MySqlConnector.MySqlDbType.String).Value = AdresseLivraison;
                    commande.Parameters.Add("@dtl", MySqlConnector.MySqlDbType.String).Value = Detail;
                    // Bound as Date, so the time of day is dropped.
                    commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = Date;
                    commande.Parameters.Add("@idFs", MySqlConnector.MySqlDbType.Int32).Value = IdFournisseurService;
                    // idSuccursale is always written, 0 included.
                    commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSuccursale;
                    commande.Parameters.Add("@idReqFournisseur", MySqlConnector.MySqlDbType.Int32).Value = IdRequisitionFournisseur;

                    commande.CommandText = "insert into notification_retour values(null, @deUser, @idTransac, @idClient, @client, @liv, @adrLiv, @dtl, @date, @idFs, @idSucc,@idReqFournisseur);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    // Read after Parameters.Clear; clearing parameters does not reset
                    // LastInsertedId.
                    IdRetour = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// One recipient of a return: either a person (AUsager) or a group
            /// (GroupeNotification), with its own read and processed flags.
            /// </summary>
            public class Usager
            {
                /// <summary>
                /// Hidden in the debugger behind AUsager, which reports the normalized value.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private readonly int? idUser;
                /// <summary>
                /// Generated row id. UpdateLu and UpdateTraite match on it, and Insert does not
                /// fill it in.
                /// </summary>
                public int IdRetourUsager { get; }
                /// <summary>
                /// Written as given. Retour.Insert is the method that fills a return's IdRetour
                /// with its generated id.
                /// </summary>
                public int IdRetour { get; }
                public int? AUsager => idUser;
                /// <summary>
                /// Nullable, so a person recipient can carry no group at all; Insert writes that as
                /// NULL.
                /// </summary>
                public Notification.GroupNotification? GroupeNotification { get; }
                public bool Lu { get; }
                public bool Traite { get; }

                /// <summary>
                /// Example: aUser 0 with grNotif retourMarchandise gives AUsager null and
                /// GroupeNotification 4, a group recipient.
                /// </summary>
                public Usager(int idRetourUser, int idRetour, int? aUser, Notification.GroupNotification? grNotif, bool lu, bool traite)
                {
                    IdRetourUsager = idRetourUser;
                    IdRetour = idRetour;
                    idUser = aUser;
                    GroupeNotification = grNotif;
                    Lu = lu;
                    Traite = traite;

                    // 0 means a group recipient, and it is stored as NULL.
                    if (AUsager.HasValue && AUsager.Value == 0)
                        idUser = null;
                }

                /// <summary>
                /// Writes one recipient row on its own connection. The generated id is not read
                /// back into IdRetourUsager.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    // The nullable enum is converted to a nullable int, so "no group" is written
                    // as NULL rather than 0.
                    int? grNotifTemp = null;
                    // Example: responsableEntrepot is written as 7, and no group as NULL.
                    if (GroupeNotification.HasValue)
                        grNotifTemp = (int)GroupeNotification.Value;

                    using (Connexion connexion = new Connexion(database, address))
                    {
                        var commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdRetour;
                        commande.Parameters.Add("@aUser", MySqlConnector.MySqlDbType.Int32).Value = AUsager;
                        commande.Parameters.Add("@grNotif", MySqlConnector.MySqlDbType.Int16).Value = grNotifTemp;
                        // Flags are stored as 0/1 small integers.
                        commande.Parameters.Add("@lu", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(Lu);
                        commande.Parameters.Add("@traite", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(Traite);

                        // Positional: null id, return id, user, group, then the two flags.
                        commande.CommandText = "insert into notification_retour_usager values(null, @idRetour, @aUser, @grNotif, @lu, @traite);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Sets only the read flag, to 1. There is no way back to unread here.
                /// </summary>
                public void UpdateLu(string database = null, string address = null)
                {
                    // Can target another database; the row is found by IdRetourUsager.
                    using (Connexion connexion = new Connexion(database, address))
                    {
                        var commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdRetourUsager;
                        // Written as the constant 1; the Lu property is neither read nor changed.
                        commande.CommandText = "update notification_retour_usager set lu = 1 where idnotification_retour_usager = @id;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Sets only the processed flag, to 1. It always uses the default database, unlike
                /// UpdateLu.
                /// </summary>
                public void UpdateTraite()
                {
                    using (Connexion connexion = new Connexion())
                    {
                        var commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdRetourUsager;
                        // The constant 1 again; the object's Traite is not consulted.
                        commande.CommandText = "update notification_retour_usager set traite = 1 where idnotification_retour_usager = @id;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
            }

            /// <summary>
            /// One product line of a return. IdProduit is the generated row id, filled in by
            /// Insert.
            /// </summary>
            public class Produit
            {
                /// <summary>
                /// Hidden in the debugger behind IdUniteMesure.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private readonly int? idum;
                /// <summary>
                /// Hidden behind IdLivraison.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private readonly int? idliv;
                /// <summary>
                /// Hidden behind IdLigneTransaction.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private readonly int? idligne;
                /// <summary>
                /// Filled only by the longer constructor, together with Ligne and UM.
                /// </summary>
                public string Livraison;
                public string UM;
                public string CodeProduit;
                /// <summary>
                /// LocalisationRelocalise, QteRelocalise and Selectionne are not set by this class.
                /// </summary>
                public string LocalisationRelocalise;
                public int Ligne;
                public decimal QteRelocalise;
                public bool Selectionne;
                /// <summary>
                /// Settable because Insert writes the generated id back.
                /// </summary>
                public int IdProduit { get; set; }
                public int IdRetour { get; }
                public string StrProduit { get; }
                /// <summary>
                /// Bound as Decimal, so fractional quantities keep their digits.
                /// </summary>
                public decimal Quantite { get; }
                public int? IdUniteMesure => idum;
                public int? IdLivraison => idliv;
                public int? IdLigneTransaction => idligne;
                public bool traite { get; }

                /// <summary>
                /// Unit-of-measure ids of 0 or below count as "no unit", while delivery and line
                /// ids count as missing only at exactly 0.
                /// </summary>
                public Produit(int idProd, int idRetour, string prod, decimal qte, int? idUM, int? idLiv, int? idLigneTransac, bool traite)
                {
                    IdProduit = idProd;
                    IdRetour = idRetour;
                    StrProduit = prod;
                    Quantite = qte;
                    idum = idUM;
                    idliv = idLiv;
                    idligne = idLigneTransac;
                    this.traite = traite;

                    // Example: idUM -1 and idUM 0 both become null, but idLiv -1 stays -1.
                    if (IdUniteMesure.HasValue && IdUniteMesure.Value <= 0)
                        idum = null;

                    if (IdLivraison.HasValue && IdLivraison.Value == 0)
                        idliv = null;

                    if (IdLigneTransaction.HasValue && IdLigneTransaction.Value == 0)
                        idligne = null;
                }

                /// <summary>
                /// Adds the display-only fields (delivery label, line number, unit label). These
                /// are not part of the insert.
                /// </summary>
                public Produit(int idProd, int idRetour, string prod, decimal qte, int? idUM, int? idLiv, int? idLigneTransac, bool traite, string liv, int ligne, string um)
                {
                    // Same assignments as the short constructor, before the three display fields
                    // are added.
                    IdProduit = idProd;
                    IdRetour = idRetour;
                    StrProduit = prod;
                    Quantite = qte;
                    idum = idUM;
                    idliv = idLiv;
                    idligne = idLigneTransac;
                    this.traite = traite;
                    Livraison = liv;
                    Ligne = ligne;
                    UM = um;

                    // The normalization repeats the short constructor's rules, so a change to one
                    // set must be made in both.
                    if (IdUniteMesure.HasValue && IdUniteMesure.Value <= 0)
                        idum = null;

                    if (IdLivraison.HasValue && IdLivraison.Value == 0)
                        idliv = null;

                    if (IdLigneTransaction.HasValue && IdLigneTransaction.Value == 0)
                        idligne = null;
                }

                /// <summary>
                /// Default database only. The line is written for IdRetour, which must already hold
                /// the return's id.
                /// </summary>
                public void Insert()
                {
                    using (Connexion connexion = new Connexion())
                    {
                        var commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdRetour;
                        commande.Parameters.Add("@prod", MySqlConnector.MySqlDbType.String).Value = StrProduit;
                        commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;
                        // Absent ids are bound as null, which the statement writes as NULL.
                        commande.Parameters.Add("@idUm", MySqlConnector.MySqlDbType.Int32).Value = IdUniteMesure;
                        commande.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = IdLivraison;
                        commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;

                        // The last column is always inserted as 0, so a new product line always
                        // starts as not processed, whatever the traite flag says.
                        commande.CommandText = "insert into notification_retour_produit values(null, @idRetour, @prod, @qte, @idUm, @idLiv, @idLigneTransac, 0);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                        // The generated id is stored back so that Localisation rows can reference
                        // this product.
                        IdProduit = Convert.ToInt32(commande.LastInsertedId);
                    }
                }

                /// <summary>
                /// Same insert on a command the caller owns with its connection already open.
                /// </summary>
                public void Insert(MySqlConnector.MySqlCommand commande)
                {
                    // Runs on the caller's open command, so the line joins any transaction there.
                    commande.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = IdRetour;
                    commande.Parameters.Add("@prod", MySqlConnector.MySqlDbType.String).Value = StrProduit;
                    commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;
                    commande.Parameters.Add("@idUm", MySqlConnector.MySqlDbType.Int32).Value = IdUniteMesure;
                    commande.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = IdLivraison;
                    commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;

                    // Same text as the other Insert, with the same 0 in the last column.
                    commande.CommandText = "insert into notification_retour_produit values(null, @idRetour, @prod, @qte, @idUm, @idLiv, @idLigneTransac, 0);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    // Read after Parameters.Clear, as in the other Insert.
                    IdProduit = Convert.ToInt32(commande.LastInsertedId);
                }

                /// <summary>
                /// Quantity of a returned product placed at one stock location. A row is identified
                /// by the pair (IdNotificationRetourProduit, IdLocStock), so each location appears
                /// at most once per product.
                /// </summary>
                public class Localisation
                {
                    /// <summary>
                    /// Together with IdLocStock, the key that Update, UpdateIdLocStock and Delete
                    /// match on.
                    /// </summary>
                    public int IdNotificationRetourProduit { get; set; }
                    /// <summary>
                    /// Changing this on the object before Update or Delete makes them look for a
                    /// different row.
                    /// </summary>
                    public int IdLocStock { get; set; }
                    /// <summary>
                    /// The only value Update writes.
                    /// </summary>
                    public decimal Quantite { get; set; }
                    /// <summary>
                    /// These fields are for display only and are never written by this class.
                    /// </summary>
                    public int IdLigneTransaction;
                    public int IdStock;
                    public int IdLocalisation;
                    public int IdSuccursale;
                    public string NomLocalisation;
                    public int Index;

                    /// <summary>
                    /// Takes only the three stored columns; the display fields keep their defaults.
                    /// </summary>
                    public Localisation(int idnotifretourproduit, int idlocstock, decimal qte)
                    {
                        IdNotificationRetourProduit = idnotifretourproduit;
                        IdLocStock = idlocstock;
                        Quantite = qte;
                    }

                    /// <summary>
                    /// Writes one (product, location) pair. The product id is the one
                    /// Produit.Insert writes back to IdProduit.
                    /// </summary>
                    public void Insert(string database = null, string address = null)
                    {
                        using (Connexion connexion = new Connexion(database, address))
                        {
                            var commande = connexion.MySqlCommande;
                            commande.Parameters.Add("@idnotifretourproduit", MySqlConnector.MySqlDbType.Int32).Value = IdNotificationRetourProduit;
                            commande.Parameters.Add("@idlocstock", MySqlConnector.MySqlDbType.Int32).Value = IdLocStock;
                            // Decimal, so fractional quantities are kept.
                            commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;

                            // The table has no generated id, and the value order matches its three
                            // columns.
                            commande.CommandText = "insert into notification_retour_produit_localisation values(@idnotifretourproduit, @idlocstock, @qte);";
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                        }
                    }

                    /// <summary>
                    /// On the caller's open command. Nothing is opened or closed, and the
                    /// parameters are cleared afterwards.
                    /// </summary>
                    public void Insert(MySqlConnector.MySqlCommand commande)
                    {
                        commande.Parameters.Add("@idnotifretourproduit", MySqlConnector.MySqlDbType.Int32).Value = IdNotificationRetourProduit;
                        commande.Parameters.Add("@idlocstock", MySqlConnector.MySqlDbType.Int32).Value = IdLocStock;
                        commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;

                        commande.CommandText = "insert into notification_retour_produit_localisation values(@idnotifretourproduit, @idlocstock, @qte);";

                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }

                    /// <summary>
                    /// Changes only the quantity of the (product, location) pair. If the pair does
                    /// not exist, nothing changes.
                    /// </summary>
                    public void Update(string database = null, string address = null)
                    {
                        // Only quantite changes; both key values come from the object.
                        using (Connexion connexion = new Connexion(database, address))
                        {
                            var commande = connexion.MySqlCommande;
                            commande.Parameters.Add("@idnotifretourproduit", MySqlConnector.MySqlDbType.Int32).Value = IdNotificationRetourProduit;
                            commande.Parameters.Add("@idlocstock", MySqlConnector.MySqlDbType.Int32).Value = IdLocStock;
                            commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;

                            // Example: Quantite 2.5 with product 40 and location 3 sets only the
                            // (40, 3) row to 2.5. A (40, 4) row is left alone.
                            commande.CommandText = "update notification_retour_produit_localisation set quantite = @qte where idnotification_retour_produit = @idnotifretourproduit and idlocalisation_stock = @idlocstock;";
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                        }
                    }

                    /// <summary>
                    /// Moves the quantity to another stock location. It needs the current
                    /// IdLocStock to find the row. The object's IdLocStock is not updated
                    /// afterwards, so the caller must set it before any further update or delete.
                    /// </summary>
                    public void UpdateIdLocStock(int nouveauIdLocStock, string database = null, string address = null)
                    {
                        // Opens its own connection on the given database and address.
                        using (Connexion connexion = new Connexion(database, address))
                        {
                            var commande = connexion.MySqlCommande;
                            commande.Parameters.Add("@idnotifretourproduit", MySqlConnector.MySqlDbType.Int32).Value = IdNotificationRetourProduit;
                            commande.Parameters.Add("@idlocstock", MySqlConnector.MySqlDbType.Int32).Value = IdLocStock;
                            // The new id is bound as a Decimal parameter; the integer value is
                            // written unchanged.
                            commande.Parameters.Add("@newidlocstock", MySqlConnector.MySqlDbType.Decimal).Value = nouveauIdLocStock;

                            // The WHERE uses the old IdLocStock and the SET uses the new one. For
                            // example, moving product 40 from location 3 to 8 rewrites the (40, 3)
                            // row as (40, 8).
                            commande.CommandText = "update notification_retour_produit_localisation set idlocalisation_stock = @newidlocstock where idnotification_retour_produit = @idnotifretourproduit and idlocalisation_stock = @idlocstock;";
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                        }
                    }

                    /// <summary>
                    /// Same move, on a command the caller owns with its connection already open.
                    /// </summary>
                    public void UpdateIdLocStock(MySqlConnector.MySqlCommand commande, int nouveauIdLocStock)
                    {
                        // Caller-owned open command, with the same old-id and new-id rule.
                        commande.Parameters.Add("@idnotifretourproduit", MySqlConnector.MySqlDbType.Int32).Value = IdNotificationRetourProduit;
                        commande.Parameters.Add("@idlocstock", MySqlConnector.MySqlDbType.Int32).Value = IdLocStock;
                        commande.Parameters.Add("@newidlocstock", MySqlConnector.MySqlDbType.Decimal).Value = nouveauIdLocStock;

                        commande.CommandText = "update notification_retour_produit_localisation set idlocalisation_stock = @newidlocstock where idnotification_retour_produit = @idnotifretourproduit and idlocalisation_stock = @idlocstock;";

                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }

                    /// <summary>
                    /// Removes only the (product, location) pair; the product line stays.
                    /// </summary>
                    public void Delete(string database = null, string address = null)
                    {
                        // A pair that does not exist deletes nothing.
                        using (Connexion connexion = new Connexion(database, address))
                        {
                            var commande = connexion.MySqlCommande;

                            commande.Parameters.Add("@idnotifretourproduit", MySqlConnector.MySqlDbType.Int32).Value = IdNotificationRetourProduit;
                            commande.Parameters.Add("@idlocstock", MySqlConnector.MySqlDbType.Int32).Value = IdLocStock;

                            commande.CommandText = "delete from notification_retour_produit_localisation where idnotification_retour_produit = @idnotifretourproduit and idlocalisation_stock = @idlocstock;";
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converti un type notification (Type) en type notification (String).
        /// </summary>
        public static string TypeNotifToString(TypeNotification typeNotification, ControleRensatix.Regroupement regroupement, bool? isAnglais = null)
        {
            // A null isAnglais means "use the current UI language".
            isAnglais = isAnglais ?? Langue.IsAnglais();
            // Every member of TypeNotification has a case here, so the default is reached only by
            // a number with no member, such as (TypeNotification)1.
            switch (typeNotification)
            {
                case TypeNotification.commandeAnnulee:
                    // isAnglais is never null here because of the ?? above, so reading Value
                    // cannot throw.
                    if (isAnglais.Value)
                        return "Order cancelled";
                    else
                        return "Commande annulée";
                case TypeNotification.commandePlacee:
                    if (isAnglais.Value)
                        return "Order placed";
                    else
                        return "Commande placée";
                case TypeNotification.prixInferieur:
                    if (isAnglais.Value)
                        return "Lower price";
                    else
                        return "Prix inférieur";
                case TypeNotification.recu:
                    if (isAnglais.Value)
                        return "Final reception";
                    else
                        return "Commande reçue";
                case TypeNotification.changementQte:
                    if (isAnglais.Value)
                        return "Change of quantity";
                    else
                        return "Changement de quantité";
                // The same text is used in both languages.
                case TypeNotification.backOrder:
                    if (isAnglais.Value)
                        return "BackOrder";
                    else
                        return "BackOrder";
                case TypeNotification.aLivrer:
                    if (isAnglais.Value)
                        return "To Be Shipped";
                    else
                        return "À livrer";
                case TypeNotification.livre:
                    if (isAnglais.Value)
                        return "Deliver";
                    else
                        return "Livrer";
                case TypeNotification.perso:
                    if (isAnglais.Value)
                        return "Personal";
                    else
                        return "Personnel";
                case TypeNotification.horaireModifier:
                    if (isAnglais.Value)
                        return "Schedule modified";
                    else
                        return "Horaire modifié";
                // aTransferer has its own label, distinct from transfere and enTransfert below.
                case TypeNotification.aTransferer:
                    if (isAnglais.Value)
                        return "To transfer";
                    else
                        return "À transférer";
                case TypeNotification.transfere:
                    if (isAnglais.Value)
                        return "Application for transfer of goods";
                    else
                        return "Demande de transfert de marchandise";
                case TypeNotification.enTransfert:
                    if (isAnglais.Value)
                        return "Good in transfer";
                    else
                        return "Marchandise en transfert";
                case TypeNotification.transfertAnnule:
                    if (isAnglais.Value)
                        return "Transfer cancelled";
                    else
                        return "Transfert annulé";
                case TypeNotification.appelService:
                    if (isAnglais.Value)
                        return "Service call";
                    else
                        return "Appel de service";
                case TypeNotification.avisera:
                    if (isAnglais.Value)
                        return "Will advise";
                    else
                        return "Avisera";
                case TypeNotification.receptionPartielle:
                    if (isAnglais.Value)
                        return "Partial reception";
                    else
                        return "Réception partielle";
                case TypeNotification.commandeUrgente:
                    if (isAnglais.Value)
                        return "Urgent Order";
                    else
                        return "Commande urgente";
                // The four delivery-routed types, 21 to 24, each have their own label.
                case TypeNotification.nonExpedie:
                    if (isAnglais.Value)
                        return "Delivery not shipped";
                    else
                        return "Livraison non expédiée";
                case TypeNotification.expedie:
                    if (isAnglais.Value)
                        return "Delivery shipped";
                    else
                        return "Livraison expédiée";
                case TypeNotification.suiviLivraison:
                    if (isAnglais.Value)
                        return "Delivery slips follow-up";
                    else
                        return "Suivi des bons de livraison";
                case TypeNotification.livraisonReporte:
                    if (isAnglais.Value)
                        return "Delivery/Installation postponed";
                    else
                        return "Livraison/Installation reportée";
                // The billing-routed type, 25.
                case TypeNotification.dossierPretAFacturer:
                    if (isAnglais.Value)
                        return "Ready to be billed";
                    else
                        return "Dossier prêt à facturer";
                case TypeNotification.livraisonModifier:
                    if (isAnglais.Value)
                        return "Modified delivery";
                    else
                        return "Livraison modifiée";
                case TypeNotification.qteModifieApresCommande:
                    if (isAnglais.Value)
                        return "Quantity changed after the purchase order";
                    else
                        return "Quantité modifiée après la commande";
                case TypeNotification.rammaseChezFourn:
                    if (isAnglais.Value)
                        return "Customer picks up at supplier";
                    else
                        return "Client ramasse chez le fournisseur";
                case TypeNotification.livraisonAnnule:
                    if (isAnglais.Value)
                        return "Delivery slip canceled";
                    else
                        return "Bon de livraison annulé";
                case TypeNotification.retourRelocalise:
                    if (isAnglais.Value)
                        return "Merchandise return relocated";
                    else
                        return "Retour de marchandise relocalisé";
                case TypeNotification.coutModifie:
                    if (isAnglais.Value)
                        return "Cost modified";
                    else
                        return "Coût modifié";
                case TypeNotification.commandeConfirmeParVendeur:
                    if (isAnglais.Value)
                        return "Reserve confirmed by the salesperson. Must be ordered.";
                    else
                        return "Réserve confirmée par le vendeur. Doit être commandée.";
                case TypeNotification.commandeReserveChezFournAnnule:
                    if (isAnglais.Value)
                        return "Reserve at supplier's place canceled";
                    else
                        return "Réserve chez le fournisseur annulée";
                case TypeNotification.produitARetourner:
                    if (isAnglais.Value)
                        return "Return of merchandise to warehouse";
                    else
                        return "Retour de marchandise à l'entrepôt";
                // Three return types share the same label.
                case TypeNotification.RetourSansCrediter:
                    if (isAnglais.Value)
                        return "Merchandise return";
                    else
                        return "Retour de marchandise";
                case TypeNotification.groupeRetourMarchandise:
                    if (isAnglais.Value)
                        return "Merchandise return";
                    else
                        return "Retour de marchandise";
                case TypeNotification.retourMarchandise:
                    if (isAnglais.Value)
                        return "Merchandise return";
                    else
                        return "Retour de marchandise";
                case TypeNotification.ruptureDeStock:
                    if (isAnglais.Value)
                        return "Out of stock";
                    else
                        return "Rupture de stock";
                case TypeNotification.produitDisponibleEnCommandeDirecte:
                    if (isAnglais.Value)
                        return "Available product";
                    else
                        return "Produit disponible";
                case TypeNotification.paiementEnLigneMiseAJour:
                    if (isAnglais.Value)
                        return "Online payment";
                    else
                        return "Paiement en ligne";
                // This type takes its label from the grouping argument rather than from this
                // table.
                case TypeNotification.solvaria:
                    // isAnglais is not passed on, so this label follows RegroupementToString
                    // alone.
                    return ControleRensatix.RegroupementToString(regroupement);
                case TypeNotification.activite:
                    if (isAnglais.Value)
                        return "Activity";
                    else
                        return "Activités";
                case TypeNotification.nonlivreparlelivreur:
                    if (isAnglais.Value)
                        return "Undelivered products";
                    else
                        return "Produits non livrés par le livreur";
                case TypeNotification.nouvellelivraison:
                    if (isAnglais.Value)
                        return "New delivery";
                    else
                        return "Nouvelles livraisons";
                case TypeNotification.manqueQuantiteTransaction:
                    if (isAnglais.Value)
                        return "Reserved quantity unavailable";
                    else
                        return "Quantité réservée indisponible";
                case TypeNotification.manqueQuantiteLivraison:
                    if (isAnglais.Value)
                        return "Quantity not shipped unavailable";
                    else
                        return "Quantité non expédiée indisponible";
                case TypeNotification.inventaireCamion:
                    if (isAnglais.Value)
                        return "Truck inventory";
                    else
                        return "Inventaire Camion";
                case TypeNotification.commandeConfirmeParFournisseur:
                    if (isAnglais.Value)
                        return "Order confirmed";
                    else
                        return "Commande confirmée";
                case TypeNotification.ajoutsProduitsApresConfirmation:
                    if (isAnglais.Value)
                        return "Products added to the order";
                    else
                        return "Produits ajoutés dans la commande";
                case TypeNotification.demandeCleActivation:
                    if (isAnglais.Value)
                        return "Activation key request";
                    else
                        return "Demande de clé d'activation";
                // Pending, approved and rejected online products all show the same "to approve"
                // label.
                case TypeNotification.produitEnLigneAApprouver:
                case TypeNotification.produitEnLigneApprouver:
                case TypeNotification.produitEnLigneRejeter:
                    if (isAnglais.Value)
                        return "Products to be approved for online sale";
                    else
                        return "Produits à approuver pour la vente en ligne";
                // Observation is the same word in both languages.
                case TypeNotification.nouvelleObservation:
                    if (isAnglais.Value)
                        return "Observation";
                    else
                        return "Observation";
                case TypeNotification.commandeDateExpeditionModifie:
                    if (isAnglais.Value)
                        return "Required date or status changed";
                    else
                        return "Date requise ou statut modifié";
                case TypeNotification.nouvelleTache:
                    if (isAnglais.Value)
                        return "Project task";
                    else
                        return "Tâche - projet";
                case TypeNotification.demandeDeService:
                    if (isAnglais.Value)
                        return "Service request";
                    else
                        return "Demande de service";
                case TypeNotification.nouvelleDepense:
                    // From here the cases use the conditional operator; the result is the same as
                    // the if and else form above.
                    return isAnglais.Value ? "New expense" : "Nouvelle dépense";
                case TypeNotification.rappelObservation:
                    return isAnglais.Value ? "Observation reminder" : "Rappel d'observation";
                case TypeNotification.rappelTache:
                    return isAnglais.Value ? "Task reminder" : "Rappel de tâche";
                // approbationfabrication is 59. The approved, complete and canceled fabrication
                // cases below are 61, 62 and 63.
                case TypeNotification.approbationfabrication:
                    return isAnglais.Value ? "Production request" : "Demande de fabrication";
                case TypeNotification.modificationApporteTransaction:
                    return isAnglais.Value ? "New changes to the transaction" : "Nouveaux changements dans la transaction";
                case TypeNotification.fabricationapprouve:
                    return isAnglais.Value ? "Production request approved" : "Demande de fabrication approuvée";
                case TypeNotification.fabricationtermine:
                    return isAnglais.Value ? "Production complete" : "Fabrication terminée";
                case TypeNotification.fabricationrejete:
                    return isAnglais.Value ? "Production canceled" : "Fabrication annulée";
                // 64, the highest type value.
                case TypeNotification.enAttenteFacturation:
                    return isAnglais.Value ? "Pending billing" : "En attente de facturation";
                // Type values with no label, such as aTransferer, show an empty string.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Converti un type notification (type) en son icone correspondant d'awesome font (String)
        /// </summary>
        public static string TypeNotifToIcon(TypeNotification typeNotification)
        {
            // Two members, perso and aTransferer, have no case and get an empty string, as does
            // any number with no member.
            switch (typeNotification)
            {
                case TypeNotification.commandeAnnulee:
                    return "fas fa-minus-circle";
                case TypeNotification.commandePlacee:
                // Types that share an icon fall through to the same return.
                case TypeNotification.commandeConfirmeParVendeur:
                    return "fas fa-clipboard-list";
                case TypeNotification.prixInferieur:
                case TypeNotification.coutModifie:
                    return "fas fa-money-check-alt";
                case TypeNotification.livre:
                case TypeNotification.recu:
                    return "fas fa-truck";
                case TypeNotification.changementQte:
                case TypeNotification.produitDisponibleEnCommandeDirecte:
                    return "fas fa-boxes";
                case TypeNotification.retourMarchandise:
                case TypeNotification.groupeRetourMarchandise:
                case TypeNotification.RetourSansCrediter:
                    return "fas fa-box-open";
                case TypeNotification.backOrder:
                    // backOrder uses the regular style prefix, where most others use fas or
                    // fa-solid.
                    return "fa-regular fa-clipboard";
                case TypeNotification.horaireModifier:
                    return "fas fa-calendar-plus";
                case TypeNotification.aLivrer:
                case TypeNotification.expedie:
                    return "fas fa-truck-moving";
                case TypeNotification.enTransfert:
                case TypeNotification.transfertAnnule:
                case TypeNotification.transfere:
                    return "fas fa-store";
                case TypeNotification.appelService:
                    return "fas fa-headset";
                case TypeNotification.avisera:
                case TypeNotification.commandeUrgente:
                    return "fas fa-exclamation";
                case TypeNotification.receptionPartielle:
                    // receptionPartielle gets the same truck icon as livre and recu, from a
                    // separate case.
                    return "fas fa-truck";
                case TypeNotification.nonExpedie:
                    // nonExpedie shares the exclamation icon of avisera and commandeUrgente.
                    return "fas fa-exclamation";
                case TypeNotification.suiviLivraison:
                    return "fas fa-phone";
                case TypeNotification.livraisonReporte:
                    return "fas fa-calendar-plus";
                case TypeNotification.dossierPretAFacturer:
                    return "fas fa-money-bill";
                case TypeNotification.livraisonModifier:
                case TypeNotification.qteModifieApresCommande:
                case TypeNotification.ruptureDeStock:
                    return "fas fa-exclamation-circle";
                case TypeNotification.rammaseChezFourn:
                    return "fas fa-car";
                case TypeNotification.livraisonAnnule:
                case TypeNotification.commandeReserveChezFournAnnule:
                    return "fas fa-window-close";
                case TypeNotification.retourRelocalise:
                    return "fas fa-dolly-flatbed";
                case TypeNotification.produitARetourner:
                    return "fas fa-dolly";
                case TypeNotification.paiementEnLigneMiseAJour:
                    // The fab prefix marks a brand icon.
                    return "fab fa-paypal";
                case TypeNotification.solvaria:
                    return "fas fa-building";
                case TypeNotification.activite:
                    return "fas fa-tasks";
                case TypeNotification.nonlivreparlelivreur:
                    return "fas fa-truck-loading";
                case TypeNotification.nouvellelivraison:
                    return "fas fa-truck";
                case TypeNotification.manqueQuantiteTransaction:
                    return "fas fa-shopping-cart";
                case TypeNotification.manqueQuantiteLivraison:
                    return "fas fa-truck-moving";
                case TypeNotification.inventaireCamion:
                    return "fas fa-truck-loading";
                case TypeNotification.commandeConfirmeParFournisseur:
                    return "fas fa-clipboard-check";
                case TypeNotification.ajoutsProduitsApresConfirmation:
                    return "fas fa-box";
                case TypeNotification.demandeCleActivation:
                    return "fas fa-key";
                case TypeNotification.produitEnLigneAApprouver:
                    return "fas fa-shopping-cart";
                case TypeNotification.produitEnLigneApprouver:
                    return "fas fa-cart-plus";
                case TypeNotification.produitEnLigneRejeter:
                    return "fas fa-times";
                case TypeNotification.nouvelleObservation:
                    // Observations and their reminders share the briefcase icon; tasks and their
                    // reminders share the list icon.
                    return "fa-solid fa-briefcase";
                case TypeNotification.rappelObservation:
                    return "fa-solid fa-briefcase";
                case TypeNotification.commandeDateExpeditionModifie:
                    return "fa-solid fa-calendar-day";
                case TypeNotification.nouvelleTache:
                    return "fa-solid fa-table-list";
                case TypeNotification.rappelTache:
                    return "fa-solid fa-table-list";
                case TypeNotification.demandeDeService:
                    return "fa-solid fa-helmet-safety";
                case TypeNotification.nouvelleDepense:
                    return "fa-solid fa-dollar-sign";
                case TypeNotification.approbationfabrication:
                    // All four fabrication types share the gears icon.
                    return "fa-solid fa-gears";
                case TypeNotification.modificationApporteTransaction:
                    return "fa-solid fa-file-pen";
                case TypeNotification.fabricationapprouve:
                    return "fa-solid fa-gears";
                case TypeNotification.fabricationrejete:
                    return "fa-solid fa-gears";
                case TypeNotification.fabricationtermine:
                    return "fa-solid fa-gears";
                case TypeNotification.enAttenteFacturation:
                    return "fa-solid fa-file-invoice-dollar";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a transaction type to the smaller set stored on notifications. Service calls,
        /// not-applicable and unknown types all become aucun. Direct invoices become facture.
        /// </summary>
        public static TypeTransaction TypeTransactionToTypeTransactionNotification(Transaction.TypeDeTransaction type)
        {
            // Example: factureDirecte gives facture, stored as 3, and appelservice gives aucun,
            // stored as 0.
            switch (type)
            {
                // annule maps to factureAnnulee, stored as 5.
                case Transaction.TypeDeTransaction.annule:
                    return TypeTransaction.factureAnnulee;
                case Transaction.TypeDeTransaction.appelservice:
                case Transaction.TypeDeTransaction.nonapplicable:
                    return TypeTransaction.aucun;
                case Transaction.TypeDeTransaction.bonDeVente:
                    return TypeTransaction.bonDeVente;
                case Transaction.TypeDeTransaction.facture:
                case Transaction.TypeDeTransaction.factureDirecte:
                    return TypeTransaction.facture;
                case Transaction.TypeDeTransaction.soumission:
                    return TypeTransaction.soumission;
                default:
                    // factureNonTransferee (6) is never produced by this mapping.
                    return TypeTransaction.aucun;
            }
        }

        /// <summary>
        /// Stored as integers in the TypeTransaction column. There is no member for 4, and existing
        /// numbers must not change.
        /// </summary>
        public enum TypeTransaction
        {
            aucun = 0, soumission = 1, bonDeVente = 2, facture = 3, factureAnnulee = 5,
            /// <summary>
            /// factureNonTransferee is 6, the highest value.
            /// </summary>
            factureNonTransferee = 6
        };

        /// <summary>
        /// Stored as integers in the notification Type column, so existing numbers must never
        /// change. There is no member for 1. The three fabrication members have no explicit value
        /// and follow on from 60 as 61, 62 and 63. Inserting a member before them would shift their
        /// stored values.
        /// </summary>
        public enum TypeNotification
        {
            /// <summary>
            /// commandePlacee is 0, so a zero Type column reads back as an order placed rather than
            /// as no type.
            /// </summary>
            commandePlacee = 0, commandeAnnulee = 2, perso = 3, aLivrer = 4, livre = 5,
            recu = 6, prixInferieur = 7, changementQte = 8, retourMarchandise = 9, backOrder = 10,
            horaireModifier = 11, aTransferer = 12, enTransfert = 13, transfertAnnule = 14,
            transfere = 15, appelService = 16, groupeRetourMarchandise = 17, avisera = 18,
            /// <summary>
            /// nonExpedie to livraisonReporte (21 to 24) are the delivery-routed types in every
            /// insert method, and dossierPretAFacturer (25) is the billing-routed one.
            /// </summary>
            receptionPartielle = 19, commandeUrgente = 20, nonExpedie = 21, expedie = 22,
            suiviLivraison = 23, livraisonReporte = 24, dossierPretAFacturer = 25,
            livraisonModifier = 26, qteModifieApresCommande = 27, rammaseChezFourn = 28,
            livraisonAnnule = 29, retourRelocalise = 30, coutModifie = 31,
            commandeConfirmeParVendeur = 32, commandeReserveChezFournAnnule = 33,
            produitARetourner = 34, ruptureDeStock = 35, produitDisponibleEnCommandeDirecte = 36,
            /// <summary>
            /// solvaria (39) is the only type whose label comes from the regrouping argument.
            /// </summary>
            RetourSansCrediter = 37, paiementEnLigneMiseAJour = 38, solvaria = 39,
            activite = 40, nonlivreparlelivreur = 41, nouvellelivraison = 42,
            manqueQuantiteTransaction = 43, manqueQuantiteLivraison = 44, inventaireCamion = 45,
            commandeConfirmeParFournisseur = 46, ajoutsProduitsApresConfirmation = 47,
            demandeCleActivation = 48, produitEnLigneAApprouver = 49, produitEnLigneApprouver = 50,
            produitEnLigneRejeter = 51, nouvelleObservation = 52, commandeDateExpeditionModifie = 53,
            nouvelleTache = 54, demandeDeService = 55, nouvelleDepense = 56, rappelTache = 57, rappelObservation = 58,
            approbationfabrication = 59, modificationApporteTransaction = 60,
            fabricationapprouve, fabricationtermine, fabricationrejete,
            /// <summary>
            /// Given explicitly as 64, so it keeps its value even if the members before it shift.
            /// </summary>
            enAttenteFacturation = 64
        }

        public enum TypeVirtuel
        {
            /// <summary>
            /// normal is 0, which is also the value TypeVirtuelDeLaNotif holds on a new
            /// Notification.
            /// </summary>
            normal = 0, retour = 1
        }

        /// <summary>
        /// Types for which a transaction's redirection user or team also gets a copy. Any type not
        /// listed here is never copied to a transaction redirection.
        /// </summary>
        public static bool NotificationEnvoyeeAuVendeur(TypeNotification typeNotification)
        {
            // Example: commandeUrgente (20) is not listed, so no transaction redirection copy is
            // made even with a valid reference. expedie (22) is listed and gets one.
            switch (typeNotification)
            {
                case TypeNotification.commandePlacee:
                case TypeNotification.commandeAnnulee:
                case TypeNotification.recu:
                case TypeNotification.prixInferieur:
                case TypeNotification.changementQte:
                case TypeNotification.retourMarchandise:
                case TypeNotification.backOrder:
                case TypeNotification.horaireModifier:
                case TypeNotification.enTransfert:
                case TypeNotification.transfertAnnule:
                case TypeNotification.transfere:
                case TypeNotification.avisera:
                case TypeNotification.receptionPartielle:
                case TypeNotification.nonExpedie:
                case TypeNotification.expedie:
                case TypeNotification.suiviLivraison:
                case TypeNotification.livraisonReporte:
                case TypeNotification.dossierPretAFacturer:
                case TypeNotification.commandeReserveChezFournAnnule:
                case TypeNotification.produitDisponibleEnCommandeDirecte:
                case TypeNotification.manqueQuantiteTransaction:
                case TypeNotification.inventaireCamion:
                case TypeNotification.demandeDeService:
                case TypeNotification.modificationApporteTransaction:
                case TypeNotification.fabricationapprouve:
                case TypeNotification.fabricationtermine:
                case TypeNotification.fabricationrejete:
                    return true;
            }
            // Any other value, including numbers with no member, returns false.
            return false;
        }

        /// <summary>
        /// Sent as an int to the global push endpoint, so these numbers must stay stable.
        /// </summary>
        public enum PushNotificationType
        {
            /// <summary>
            /// SendPushNotificationGlobal takes its push type as a plain int; these members name
            /// values for that argument.
            /// </summary>
            retourmarchandise = 0, cueilletteapreparer = 1, nouvelledatehoraire = 2,
            fabricationapprobation = 3, fabricationerreur = 4,
        }

        /// <summary>
        /// Fire and forget: the caller continues at once. Failures inside the task are never
        /// observed, so an insert is not rolled back when a push fails. Ids of 0 or below, such as
        /// when no row was inserted, send nothing.
        /// </summary>
        public static void SendPushNotification(int notificationid, string database)
        {
            // For example, an id of 0 returns before any task starts, so nothing is posted.
            if (notificationid <= 0)
                return;

            // Task.Run queues the send on the thread pool, and the returned task is not kept.
            Task.Run(() =>
            {
                // A client is built on each call for the given database name.
                var httpClient = CatalogueProduit.BuildHttpClientNotification(database);
                // The endpoint name is appended directly to BaseAddress, so the base address must
                // end with a slash.
                var url = httpClient.BaseAddress + "SendPushNotification";
                // PushParameter<int> wraps the single row id as the JSON body.
                var parameters = new PushParameter<int>(notificationid);
                // Blocking on .Result is confined to the background task, so the caller is not
                // blocked.
                var response = httpClient.PostAsJsonAsync(url, parameters).Result;
            });
        }

        /// <summary>
        /// Push not tied to a stored notification. Titles and text are given in both languages, and
        /// the recipient is either a user or a group. Same fire-and-forget behaviour as
        /// SendPushNotification.
        /// </summary>
        public static void SendPushNotificationGlobal(string titreFr, string commentaireFr, string titreAn, string commentaireAn, string tagnotif
        , int ausager, int agroupe_usager, string database, int typepushnotif, bool notifpoincon = false)
        {
            // No id check here, so every call posts.
            Task.Run(() =>
            {
                var httpClient = CatalogueProduit.BuildHttpClientNotification(database);
                var url = httpClient.BaseAddress + "SendPushNotificationGlobal";
                // The argument order must match the type arguments of PushParameters: user, group,
                // the four texts, tag, flag, then push type.
                var parameters = new PushParameters<int, int, string, string, string, string, string, bool, int>(ausager, agroupe_usager, titreFr,
                commentaireFr, titreAn, commentaireAn, tagnotif, notifpoincon, typepushnotif);
                // Blocks only the background task, as in SendPushNotification.
                var response = httpClient.PostAsJsonAsync(url, parameters).Result;
            });
        }
    }
}
