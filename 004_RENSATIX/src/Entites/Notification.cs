/*
 * Reads and updates user notifications stored in MySQL. The refresh method first looks up the
 * current user's notification groups. The groups decide whether group notifications and group
 * return rows enter a single union query. Direct notifications, direct return rows and solvaria
 * error files follow in the same query. Each row is read by position into a Notification, so every
 * select must give the same columns in the same order. The batch method marks a list of
 * notifications as handled in one update statement.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySqlConnector;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Notification
        {
            #region ... Constructor ...

            public Notification() { }

            #endregion

            #region ... Methods ...

            /// <summary>
            /// Gathers the current user's untreated notifications. These are group notifications
            /// for each group the user belongs to, group return notifications, notifications
            /// addressed to the user directly, return notifications addressed to the user, and
            /// solvaria error notices for users holding the admin or regrouping permission. idSucc
            /// of 0 or less and a blank reference disable their filters.
            /// </summary>
            public List<RENSATIX.Entites.Notification> RafraichirNotification(string reference, int idSucc, bool pooling = true)
            {
                // The group lookup runs before this method's connection is opened and gets the
                // same pooling flag.
                List<Entites.Notification.GroupNotification> lstGroupe = GetLstGroupeNotifParUsager(Auth.Usager.Id, pooling);

                using (Connexion cnn = new Connexion(pooling))
                {
                    MySqlCommand mySqlCommande = cnn.MySqlCommande;
                    // @idUser, @idSucc and @ref are each added once and reused by every select
                    // that tests them.
                    mySqlCommande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = Auth.Usager.Id;
                    if (idSucc > 0) mySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    if (!string.IsNullOrWhiteSpace(reference)) mySqlCommande.Parameters.Add("@ref", MySqlDbType.String).Value = reference;

                    // With no groups, both group selects are left out, since their OR lists would
                    // have nothing inside the parentheses.
                    if (lstGroupe.Count > 0)
                    {
                        bool first = true;
                        // The four zeros fill the return-only columns (IdNotifRetourUsager,
                        // LuParAutre, TraiteParAutre, TypeVirtuelDeLaNotif). The last two columns
                        // give the client and salesperson names, blank when no transaction
                        // matches. A type_client of 1 shows only nom; other types show prenom and
                        // nom.
                        mySqlCommande.CommandText = "SELECT n.*, 0, 0, 0, 0, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') FROM notification as n left join transactions as t on t.reference = n.numeroreference left join client_s as c on c.idclient = t.idclient left join usager as vendeur on vendeur.id = t.idusager_vendeur WHERE n.traite = 0 ";
                        if (idSucc > 0) mySqlCommande.CommandText += "and n.idsuccursale = @idSucc ";
                        if (!string.IsNullOrWhiteSpace(reference)) mySqlCommande.CommandText += "and n.numeroreference = @ref ";
                        // Opens a parenthesis before the first group and joins the rest with OR;
                        // the next literal adds the closing parenthesis. Example: groups with
                        // values 2 and 5 give AND (n.AGroupeUsager = 2 OR n.AGroupeUsager = 5 ).
                        foreach (Entites.Notification.GroupNotification idgroupe in lstGroupe)
                        {
                            if (first)
                            {
                                mySqlCommande.CommandText += $"AND (n.AGroupeUsager = {(int)idgroupe} ";
                                first = false;
                            }
                            else mySqlCommande.CommandText += $"OR n.AGroupeUsager = {(int)idgroupe} ";
                        }

                        // Return notifications are reshaped into the notification column layout:
                        // type 34, typeTransaction 1, TypeVirtuel 1, plus placeholder dates and
                        // zeros. For a group row, LuParAutre and TraiteParAutre come from the same
                        // return's row addressed to a single user, or 0 if there is none.
                        mySqlCommande.CommandText += ") union all select 0, r.date, 34, r.de_usager, ifnull(u.a_usager, 0), ifnull(u.groupe_notification, 0), u.lu, u.traite, 1, ifnull(t.reference, 0), '0001-01-01', '0001-01-01', 0, 0, '', 0, '0001-01-01', '', 0, 0, r.idsuccursale, '0001-01-01', 0, 0, 0,0, u.idnotification_retour_usager, ifnull((select lu from notification_retour_usager where idnotification_retour = r.idnotification_retour and groupe_notification is null and a_usager > 0), 0), ifnull((select traite from notification_retour_usager where idnotification_retour = r.idnotification_retour and groupe_notification is null and a_usager > 0), 0), 1, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') from notification_retour_usager as u join notification_retour as r on r.idnotification_retour = u.idnotification_retour left join transactions as t on t.idtransactions = r.idtransaction left join client_s as c on c.idclient = t.idclient left join usager as vendeur on vendeur.id = t.idusager_vendeur where u.traite = 0 ";
                        if (idSucc > 0) mySqlCommande.CommandText += "and r.idsuccursale = @idSucc ";
                        if (!string.IsNullOrWhiteSpace(reference)) mySqlCommande.CommandText += "and t.reference = @ref ";

                        // Reset so the second OR list also opens its own parenthesis.
                        first = true;
                        foreach (Entites.Notification.GroupNotification idgroupe in lstGroupe)
                        {
                            if (first)
                            {
                                mySqlCommande.CommandText += $"and (u.groupe_notification = {(int)idgroupe} ";
                                first = false;
                            }
                            else mySqlCommande.CommandText += $"OR u.groupe_notification = {(int)idgroupe} ";
                        }
                        // Ending with union all makes the direct-user select below the next member
                        // of the same statement.
                        mySqlCommande.CommandText += ") union all ";
                    }
                    // Notifications addressed to the user directly; this part is added whether or
                    // not the user has groups.
                    mySqlCommande.CommandText += "SELECT n.*, 0, 0, 0, 0, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') FROM notification as n left join transactions as t on t.reference = n.numeroreference left join client_s as c on c.idclient = t.idclient left join usager as vendeur on vendeur.id = t.idusager_vendeur WHERE n.traite = 0 AND n.AUsager = @idUser ";
                    if (idSucc > 0) mySqlCommande.CommandText += "and n.idsuccursale = @idSucc ";
                    if (!string.IsNullOrWhiteSpace(reference)) mySqlCommande.CommandText += "and n.numeroreference = @ref ";

                    // The user's own return rows take LuParAutre and TraiteParAutre from the group
                    // row of the same return (groupe_notification above 0, no user). This mirrors
                    // the group case above.
                    mySqlCommande.CommandText += "union all select 0, r.date, 34, r.de_usager, ifnull(u.a_usager, 0), ifnull(u.groupe_notification, 0), u.lu, u.traite, 1, ifnull(t.reference, 0), '0001-01-01', '0001-01-01', 0, 0, '', 0, '0001-01-01', '', 0, 0, r.idsuccursale, '0001-01-01', 0, 0, 0,0, u.idnotification_retour_usager, ifnull((select u2.lu from notification_retour_usager as u2 where u2.idnotification_retour = r.idnotification_retour and u2.groupe_notification > 0 and u2.a_usager is null), 0), ifnull((select u2.traite from notification_retour_usager as u2 where u2.idnotification_retour = r.idnotification_retour and u2.groupe_notification > 0 and u2.a_usager is null), 0), 1, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') from notification_retour_usager as u join notification_retour as r on r.idnotification_retour = u.idnotification_retour left join transactions as t on t.idtransactions = r.idtransaction left join client_s as c on c.idclient = t.idclient left join usager as vendeur on vendeur.id = t.idusager_vendeur where u.traite = 0 and u.a_usager = @idUser ";
                    if (idSucc > 0) mySqlCommande.CommandText += "and r.idsuccursale = @idSucc ";
                    if (!string.IsNullOrWhiteSpace(reference)) mySqlCommande.CommandText += "and t.reference = @ref ";

                    // A solvaria file gets one row no matter how many errors it has, because of
                    // the group by, and it is tagged as type 39. The where clause tests only the
                    // permission flags, so one row is produced for each permission row that
                    // matches.
                    mySqlCommande.CommandText += " union all select fl.idsolvaria, fl.date, 39, 1, u.id, 0, 0, 0, 0, '', '0001-01-01', '0001-01-01', 0, 0, '', 0, '0001-01-01', fl.fichier, 0, 0, 0, '0001-01-01', 0, 0, 0, 0, 0, 0, 0,0, '','' from solvaria as fl join solvaria_erreur as err on err.idsolvaria = fl.idsolvaria join usager as u on u.id = @idUser join permission as p on p.idusager = u.id where p.administrator = 1 or p.notif_update_regroupement = 1 group by fl.idsolvaria;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader dataReader = mySqlCommande.ExecuteReader();

                    List<RENSATIX.Entites.Notification> lstRetour = new List<RENSATIX.Entites.Notification>();
                    while (dataReader.Read())
                    {
                        RENSATIX.Entites.Notification notification = new RENSATIX.Entites.Notification();
                        notification.Id = dataReader.GetInt32(0);
                        notification.Date = dataReader.GetDateTime(1);
                        // Return rows carry the fixed type 34 and solvaria rows 39, both set in
                        // their selects.
                        notification.typeNotification = (Entites.Notification.TypeNotification)dataReader.GetInt32(2);
                        notification.DeUsager = dataReader.GetInt32(3);
                        notification.AUsager = dataReader.GetInt32(4);
                        notification.AGroupeUsager = (Entites.Notification.GroupNotification)dataReader.GetInt16(5);
                        notification.Lu = dataReader.GetInt32(6);
                        notification.Traite = Convert.ToBoolean(dataReader.GetInt32(7));
                        notification.typeTransaction = (Entites.Notification.TypeTransaction)dataReader.GetInt32(8);
                        // Return rows fall back to 0 when they have no transaction; solvaria rows
                        // give an empty string.
                        if (!dataReader.IsDBNull(9)) notification.numReference = dataReader.GetString(9);
                        notification.DateLu = dataReader.GetDateTime(10);
                        notification.DateTraite = dataReader.GetDateTime(11);
                        notification.LuPar = dataReader.GetInt32(12);
                        notification.TraitePar = dataReader.GetInt32(13);
                        if (!dataReader.IsDBNull(14)) notification.Commentaire = dataReader.GetString(14);
                        notification.idLigneTransaction = dataReader.GetInt32(15);
                        notification.datePrevue = dataReader.GetDateTime(16);
                        // For solvaria rows this column carries the file name.
                        notification.commentaireGlobal = dataReader.GetString(17);
                        notification.idSuccCible = dataReader.GetInt32(18);
                        notification.IdTransacPrincipale = dataReader.GetInt32(19);
                        // Return rows give the return's branch here; solvaria rows give 0.
                        notification.IdSuccursale = dataReader.GetInt32(20);
                        notification.DateRequise = dataReader.GetDateTime(21);
                        notification.ValeurModifie = dataReader.GetFloat(22);
                        notification.ModificationFaite = Convert.ToBoolean(dataReader.GetInt16(23));
                        notification.IdTransactionRetour = dataReader.GetInt32(24);
                        // A null activity is stored explicitly as 0.
                        if (!dataReader.IsDBNull(25)) notification.IdActivite = dataReader.GetInt32(25);
                        else notification.IdActivite = 0;
                        notification.IdNotifRetourUsager = dataReader.GetInt32(26);
                        // Notification rows select 0 for both, so these are false for everything
                        // but return rows.
                        notification.LuParAutre = Convert.ToBoolean(dataReader.GetInt16(27));
                        notification.TraiteParAutre = Convert.ToBoolean(dataReader.GetInt16(28));
                        notification.TypeVirtuelDeLaNotif = (Entites.Notification.TypeVirtuel)dataReader.GetInt16(29);

                        // Only rows that are not solvaria read the client name. For solvaria rows
                        // it is forced to empty.
                        if (notification.typeNotification != Entites.Notification.TypeNotification.solvaria) notification.Client = dataReader.GetString(30);
                        else notification.Client = string.Empty;

                        // No special case here; solvaria rows already select an empty string in
                        // this column.
                        notification.Vendeur = dataReader.GetString(31);

                        lstRetour.Add(notification);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();

                    return lstRetour;
                }
            }

            /// <summary>
            /// Sets traite, the handled date and the handling user on every listed notification in
            /// one statement. It returns an empty list in every case, so callers get no rows back.
            /// </summary>
            public List<RENSATIX.Entites.Notification> UpdateNotificationEnBatch(List<int> lstidNotif, bool traite, DateTime datetraite, int idUsager, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand mySqlCommande = cnn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@traite", MySqlDbType.Int32).Value = traite;
                    mySqlCommande.Parameters.Add("@dateTraite", MySqlDbType.Date).Value = datetraite;
                    mySqlCommande.Parameters.Add("@traitePar", MySqlDbType.Int32).Value = idUsager;
                    mySqlCommande.CommandText = "UPDATE notification SET traite = @traite, datetraite = @dateTraite, traitepar = @traitePar WHERE id IN (";

                    string ids = string.Empty;
                    // An empty list returns before the connection is opened, because IN () would
                    // not be valid SQL.
                    if (lstidNotif.Count > 0)
                    {
                        // Ids go into the IN list as integer text. Example: 4, 7 and 9 build
                        // "4,7,9," and the trim leaves WHERE id IN (4,7,9).
                        foreach (int id in lstidNotif)
                        {
                            ids += id.ToString() + ",";
                        }
                        ids = ids.TrimEnd(',');
                    }
                    else
                    {
                        return new List<RENSATIX.Entites.Notification>();
                    }

                    mySqlCommande.CommandText += ids + ")";

                    mySqlCommande.Connection.Open();
                    // The number of changed rows is not checked; ids that match nothing are
                    // skipped silently.
                    mySqlCommande.ExecuteNonQuery();
                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();

                    return new List<RENSATIX.Entites.Notification>();
                }
            }
            #endregion
        }
    }
}
