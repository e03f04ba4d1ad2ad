/*
 * Reads unhandled notifications from MySQL for two menus, and loads the per-user rows of return
 * notifications. The two list methods first fetch the user's notification groups, then build one
 * UNION ALL statement. Its branches are, in order: notifications and return rows addressed to
 * those groups (only when the user has any), the user's own notifications and return rows, and
 * solvaria files with errors for users holding the right permission. Each method opens a
 * Connexion, binds only the parameters its filters use, maps every row by column index into a
 * Notification, then closes the connection and clears the parameters. The three Retour.Usager
 * readers select rows from notification_retour_usager by row id, by return id, or the return's row
 * that has no group.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using static RENSATIX.Entites.Notification;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Notification
        {
            /// <summary>
            /// Récupérer les notifications à afficher dans le Menu Mobile, en fonction du regroupement.
            /// </summary>
            public List<RENSATIX.Entites.Notification> GetLstNotificationMobile(int idUsager, string reference, int idSucc, bool isAnglais, Comptabilite.Client.ControleRensatix.Regroupement regroupement, bool pooling = true, 
                string? database = default, string? address = default)
            {
                // The group list comes from a separate call made before this connection opens,
                // using the same pooling, database and address. Its count alone decides whether
                // the two group branches are written into the statement.
                List<RENSATIX.Entites.Notification.GroupNotification> lstGrpNotif = GetLstGroupeNotifParUsager(idUsager, pooling, database, address);
                using Connexion connexion = new(database, address, pooling);
                // The command comes from the connection, not from a new object. Its text and
                // parameters are set below, and the parameters are cleared again before the method
                // returns.
                MySqlCommand cmd = connexion.MySqlCommande;
                // @idUser is bound unconditionally because three branches always reference it,
                // whatever the filters: the personal notification branch, the personal return
                // branch and the solvaria branch.
                cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
                // @idSucc and @ref are bound only when their filter applies. Every "and ... =
                // @idSucc" or "@ref" clause below must stay under the same condition, or the
                // command would reference an unbound parameter.
                if (idSucc > 0)
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                // A null, empty or whitespace reference means no reference filter, not a match on
                // an empty reference.
                if (!string.IsNullOrWhiteSpace(reference))
                    cmd.Parameters.Add("@ref", MySqlDbType.String).Value = reference;

                // Users with no notification groups skip both group branches entirely. The query
                // then starts at the personal branch, which is why that branch begins with SELECT
                // and not with a union.
                if (lstGrpNotif.Count > 0)
                {
                    // The flag marks whether the loop is writing the first group condition. It is
                    // reset before the second loop so that the return branch opens its own
                    // parenthesis.
                    bool first = true;
                    // First branch: unhandled notifications of any user, kept only when addressed
                    // to one of the user's groups. The left joins keep a notification whose
                    // reference has no transaction, and client and seller then come back as empty
                    // strings. The client name is nom alone when type_client is 1, otherwise
                    // prenom, a space and nom. For example, prenom Ana and nom Roy give "Ana Roy".
                    // The four zero literals fill indexes 26 to 29, which only return rows use. A
                    // plain notification therefore reads back IdNotifRetourUsager 0, both "by
                    // other" flags false, and TypeVirtuel 0.
                    cmd.CommandText = "SELECT n.*, 0, 0, 0, 0, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') FROM notification as n " +
                        "left join transactions as t on t.reference = n.numeroreference " +
                        "left join client_s as c on c.idclient = t.idclient " +
                        "left join usager as vendeur on vendeur.id = t.idusager_vendeur " +
                        "WHERE n.traite = 0 ";
                    if (idSucc > 0)
                    {
                        cmd.CommandText += "and n.idsuccursale = @idSucc ";
                    }
                    if (!string.IsNullOrWhiteSpace(reference))
                    {
                        cmd.CommandText += "and n.numeroreference = @ref ";
                    }
                    // Group values go into the text as integer literals taken from the enum, not
                    // as parameters. With two groups that cast to 2 and 5, the loop writes "AND
                    // (n.AGroupeUsager = 2 OR n.AGroupeUsager = 5 ", and the next statement closes
                    // the parenthesis.
                    foreach (GroupNotification grpNotif in lstGrpNotif)
                    {
                        if (first)
                        {
                            // Only the first group opens the parenthesis with AND, and each later
                            // group adds OR. The ") union all" that follows closes it. This is
                            // only valid because lstGrpNotif has at least one element, which the
                            // Count check guarantees; an empty list would leave an unmatched ")".
                            cmd.CommandText += $"AND (n.AGroupeUsager = {(int)grpNotif} ";
                            first = false;
                            continue;
                        }
                        cmd.CommandText += $"OR n.AGroupeUsager = {(int)grpNotif} ";
                    }
                    // Every branch of this union must yield the same column count and order as
                    // "n.*, 0, 0, 0, 0, client, seller", because the reader maps columns by index
                    // (0 to 31). A column added to the notification table shifts every index after
                    // it and needs a matching literal in each branch.
                    cmd.CommandText += ") union all " +
                        "select 0, r.date, 34, r.de_usager, ifnull(u.a_usager, 0), ifnull(u.groupe_notification, 0), u.lu, u.traite, 1, ifnull(t.reference, 0), '0001-01-01', '0001-01-01', 0, 0, '', 0, '0001-01-01', '', 0, 0, r.idsuccursale, '0001-01-01', 0, 0, 0,0, u.idnotification_retour_usager, ifnull((select lu from notification_retour_usager where idnotification_retour = r.idnotification_retour and groupe_notification is null and a_usager > 0 limit 1), 0), ifnull((select traite from notification_retour_usager where idnotification_retour = r.idnotification_retour and groupe_notification is null and a_usager > 0 limit 1), 0), 1, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') " +
                        "from notification_retour_usager as u " +
                        "join notification_retour as r " +
                        "on r.idnotification_retour = u.idnotification_retour " +
                        "left join transactions as t on t.idtransactions = r.idtransaction " +
                        "left join client_s as c on c.idclient = t.idclient " +
                        "left join usager as vendeur on vendeur.id = t.idusager_vendeur " +
                        "where u.traite = 0 ";
                    // The return branch just written gives every row type 34, transaction type 1
                    // and TypeVirtuel 1. It fills the unused columns with zeros, empty strings and
                    // '0001-01-01'. Its columns 27 and 28 come from the same return's row that is
                    // addressed to a user and has no group. Group members therefore see whether
                    // that user already read or handled the return, and get 0 when no such row
                    // exists.
                    if (idSucc > 0)
                    {
                        cmd.CommandText += "and r.idsuccursale = @idSucc ";
                    }
                    if (!string.IsNullOrWhiteSpace(reference))
                    {
                        // Return rows are matched by reference through the transaction join. When
                        // a return has no transaction, t.reference is null, so such rows drop out
                        // as soon as a reference is given.
                        cmd.CommandText += "and t.reference = @ref ";
                    }
                    // Without this reset, the second loop would start with OR and no opening
                    // parenthesis, and the ") union all" after it would be unmatched.
                    first = true;
                    // The same integers are compared with u.groupe_notification. With groups 2 and
                    // 5, the group return branch ends in "and (u.groupe_notification = 2 OR
                    // u.groupe_notification = 5 )".
                    foreach (GroupNotification grpNotif in lstGrpNotif)
                    {
                        if (first)
                        {
                            cmd.CommandText += $"and (u.groupe_notification = {(int)grpNotif} ";
                            first = false;
                            continue;
                        }
                        cmd.CommandText += $"OR u.groupe_notification = {(int)grpNotif} ";
                    }
                    // The trailing union all joins the group part to the personal branch appended
                    // next.
                    cmd.CommandText += ") union all ";
                }
                // Personal branch: the same column list as the first branch, restricted to
                // notifications whose AUsager is this user, whatever their group. This branch is
                // always written, so the statement always has at least this branch and the ones
                // after it.
                cmd.CommandText += 
                        "SELECT n.*, 0, 0, 0, 0, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') FROM notification as n " +
                        "left join transactions as t on t.reference = n.numeroreference " +
                        "left join client_s as c on c.idclient = t.idclient " +
                        "left join usager as vendeur on vendeur.id = t.idusager_vendeur " +
                        "WHERE n.traite = 0 " +
                        "AND n.AUsager = @idUser ";
                if (idSucc > 0)
                {
                    cmd.CommandText += "and n.idsuccursale = @idSucc ";
                }
                if (!string.IsNullOrWhiteSpace(reference))
                {
                    cmd.CommandText += "and n.numeroreference = @ref ";
                }
                // Here it is reversed: this branch covers the user's personal return rows, and
                // columns 27 and 28 come from the group-addressed row of the same return. A seller
                // therefore sees whether the group already read or handled it. If no group row
                // exists, ifnull yields 0.
                cmd.CommandText +=
                    "UNION ALL select 0, r.date, 34, r.de_usager, ifnull(u.a_usager, 0), ifnull(u.groupe_notification, 0), u.lu, u.traite, 1, ifnull(t.reference, 0), '0001-01-01', '0001-01-01', 0, 0, '', 0, '0001-01-01', '', 0, 0, r.idsuccursale, '0001-01-01', 0, 0, 0,0, u.idnotification_retour_usager, ifnull((select u2.lu from notification_retour_usager as u2 where u2.idnotification_retour = r.idnotification_retour and u2.groupe_notification > 0 and u2.a_usager is null limit 1), 0), ifnull((select u2.traite from notification_retour_usager as u2 where u2.idnotification_retour = r.idnotification_retour and u2.groupe_notification > 0 and u2.a_usager is null limit 1), 0), 1, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') " +
                    "from notification_retour_usager as u " +
                    "join notification_retour as r " +
                    "on r.idnotification_retour = u.idnotification_retour " +
                    "left join transactions as t on t.idtransactions = r.idtransaction " +
                    "left join client_s as c on c.idclient = t.idclient " +
                    "left join usager as vendeur on vendeur.id = t.idusager_vendeur " +
                    "where u.traite = 0 and u.a_usager = @idUser ";
                // Only rows that target this user directly pass the a_usager test. Return rows
                // addressed solely to a group never reach this branch, even when the user belongs
                // to that group; they come from the group return branch instead.
                if (idSucc > 0)
                {
                    cmd.CommandText += "and r.idsuccursale = @idSucc ";
                }
                if (!string.IsNullOrWhiteSpace(reference))
                {
                    cmd.CommandText += "and t.reference = @ref ";
                }
                // ajouter les erreurs de solvaria
                cmd.CommandText += " union all select fl.idsolvaria, fl.date, 39, 1, u.id, 0, 0, 0, 0, '', '0001-01-01', '0001-01-01', 0, 0, '', 0, '0001-01-01', fl.fichier, 0, 0, 0, '0001-01-01', 0, 0, 0, 0, 0, 0, 0,0, '','' from solvaria as fl join solvaria_erreur as err on err.idsolvaria = fl.idsolvaria join usager as u on u.id = @idUser join permission as p on p.idusager = u.id where p.administrator = 1 or p.notif_update_regroupement = 1 group by fl.idsolvaria;";
                // The connection opens only once the text is complete. The last branch, added just
                // before, gives one row per solvaria file that has at least one solvaria_erreur
                // row, because grouping on fl.idsolvaria collapses several errors into one row.
                // Those rows appear only when a permission row of @idUser has administrator or
                // notif_update_regroupement set. The branch ignores idSucc and reference, and its
                // type column is always 39.
                connexion.MySqlConnection.Open();
                // The statement has no ORDER BY, so the list is not sorted by date. Rows come in
                // whatever order MySQL returns for the union.
                MySqlDataReader reader = cmd.ExecuteReader();
                // When no branch yields a row, the method returns an empty list, never null.
                List<RENSATIX.Entites.Notification> lstNotification = new List<RENSATIX.Entites.Notification>();
                // Every row is read the same way whichever branch produced it, so each branch's
                // literals decide the values. A return row gets Id 0 and '0001-01-01' dates, and
                // takes IdSuccursale from the return. A solvaria row carries its file name in
                // commentaireGlobal at index 17 and gets an empty Client.
                while (reader.Read())
                {
                    // The cast on column 5 uses GetInt16 while the others use GetInt32, following
                    // the column types of the notification table. The literals in the other
                    // branches must read back the same way.
                    RENSATIX.Entites.Notification notif = new()
                    {
                        Id = reader.GetInt32(0),
                        Date = reader.GetDateTime(1),
                        typeNotification = (TypeNotification)reader.GetInt32(2),
                        DeUsager = reader.GetInt32(3),
                        AUsager = reader.GetInt32(4),
                        AGroupeUsager = (GroupNotification)reader.GetInt16(5),
                        Lu = reader.GetInt32(6),
                        Traite = Convert.ToBoolean(reader.GetInt32(7)),
                        typeTransaction = (Entites.Notification.TypeTransaction)reader.GetInt32(8),
                        numReference = reader.IsDBNull(9) ? null : reader.GetString(9),
                        DateLu = reader.GetDateTime(10),
                        DateTraite = reader.GetDateTime(11),
                        LuPar = reader.GetInt32(12),
                        TraitePar = reader.GetInt32(13),
                        Commentaire = reader.IsDBNull(14) ? null : reader.GetString(14),
                        idLigneTransaction = reader.GetInt32(15),
                        datePrevue = reader.GetDateTime(16),
                        commentaireGlobal = reader.GetString(17),
                        idSuccCible = reader.GetInt32(18),
                        IdTransacPrincipale = reader.GetInt32(19),
                        IdSuccursale = reader.GetInt32(20),
                        DateRequise = reader.GetDateTime(21),
                        ValeurModifie = reader.GetFloat(22),
                        ModificationFaite = Convert.ToBoolean(reader.GetInt16(23)),
                        IdTransactionRetour = reader.GetInt32(24),
                        IdActivite = reader.IsDBNull(25) ? 0 : reader.GetInt32(25),
                        IdNotifRetourUsager = reader.GetInt32(26),
                        LuParAutre = Convert.ToBoolean(reader.GetInt16(27)),
                        TraiteParAutre = Convert.ToBoolean(reader.GetInt16(28)),
                        TypeVirtuelDeLaNotif = (TypeVirtuel)reader.GetInt16(29),
                        Client = (TypeNotification)reader.GetInt32(2) == TypeNotification.solvaria ? string.Empty : reader.GetString(30),
                        Vendeur = reader.GetString(31),
                    };
                    // The label depends on the grouping, so the same type can read differently
                    // between menus.
                    notif.TypeNotificationString = RENSATIX.Entites.Notification.TypeNotifToString(notif.typeNotification, regroupement, isAnglais);
                    // gestion de la notif retournée
                    if (notif.typeNotification == TypeNotification.produitARetourner)
                    {
                        // Notices of products to return have their comment replaced by fixed text
                        // in the chosen language, and whatever column 14 held is discarded. The
                        // check uses the enum value read from column 2, after the label has been
                        // computed.
                        if (isAnglais)
                        {
                            notif.Commentaire = "Merchandise has been returned to the warehouse for one of your customers. Please process this return.";
                        }
                        else
                        {
                            notif.Commentaire = "Un retour de marchandise a été retourné à l'entrepôt pour un de vos client. SVP traiter ce retour.";
                        }
                    }
                    // Rows are added in reader order; no deduplication is done here.
                    lstNotification.Add(notif);
                }
                // The connection is closed explicitly before the using declaration disposes it at
                // the end of the method.
                connexion.MySqlConnection.Close();
                // Clearing the parameters lets the command object from the connection be reused
                // without duplicate parameter names.
                cmd.Parameters.Clear();
                // The caller gets fully built objects. Nothing stays open once the method returns.
                return lstNotification;
            }

            /// <summary>
            /// Rafraichir les notifications de l'usager du comptoir
            /// </summary>
            public List<RENSATIX.Entites.Notification> RafraichirNotificationMenuComptoir(string reference, int idSucc, bool pooling = true)
            {
                // The counter menu always works for the current counter user rather than a passed
                // id. It uses the default connection and builds the same union as the mobile
                // query, so both must be kept in step column by column.
                List<GroupNotification> lstGrpNotif = GetLstGroupeNotifParUsager(Auth.UsagerComptoir.Id, pooling);
                using Connexion connexion = new(pooling);
                // The construction matches the mobile query, but Connexion gets no database or
                // address arguments, so its defaults choose the server.
                MySqlCommand cmd = connexion.MySqlCommande;
                // Both the group lookup and @idUser use Auth.UsagerComptoir.Id, so the query runs
                // for whichever counter user is set when the method is called.
                cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = Auth.UsagerComptoir.Id;
                if (idSucc > 0)
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                if (!string.IsNullOrWhiteSpace(reference))
                    cmd.Parameters.Add("@ref", MySqlDbType.String).Value = reference;

                // As in the mobile query, a counter user with no groups gets only the personal
                // branches and the solvaria branch.
                if (lstGrpNotif.Count > 0)
                {
                    bool first = true;
                    // The column list must stay identical to every other branch, because the
                    // reader below maps the same indexes, 0 to 30.
                    cmd.CommandText = "SELECT n.*, 0, 0, 0, 0, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') FROM notification as n " +
                        "left join transactions as t on t.reference = n.numeroreference " +
                        "left join client_s as c on c.idclient = t.idclient " +
                        "left join usager as vendeur on vendeur.id = t.idusager_vendeur " +
                        "WHERE n.traite = 0 ";
                    if (idSucc > 0)
                    {
                        cmd.CommandText += "and n.idsuccursale = @idSucc ";
                    }
                    if (!string.IsNullOrWhiteSpace(reference))
                    {
                        cmd.CommandText += "and n.numeroreference = @ref ";
                    }
                    // Group values are written as literals here too. Groups 2 and 5 give "AND
                    // (n.AGroupeUsager = 2 OR n.AGroupeUsager = 5 ".
                    foreach (GroupNotification grpNotif in lstGrpNotif)
                    {
                        if (first)
                        {
                            cmd.CommandText += $"AND (n.AGroupeUsager = {(int)grpNotif} ";
                            first = false;
                            continue;
                        }
                        cmd.CommandText += $"OR n.AGroupeUsager = {(int)grpNotif} ";
                    }
                    // This group return branch takes columns 27 and 28 from the return's
                    // user-addressed row, which has no group, with 0 when no such row exists.
                    cmd.CommandText += ") union all " +
                        "select 0, r.date, 34, r.de_usager, ifnull(u.a_usager, 0), ifnull(u.groupe_notification, 0), u.lu, u.traite, 1, ifnull(t.reference, 0), '0001-01-01', '0001-01-01', 0, 0, '', 0, '0001-01-01', '', 0, 0, r.idsuccursale, '0001-01-01', 0, 0, 0,0, u.idnotification_retour_usager, ifnull((select lu from notification_retour_usager where idnotification_retour = r.idnotification_retour and groupe_notification is null and a_usager > 0 limit 1), 0), ifnull((select traite from notification_retour_usager where idnotification_retour = r.idnotification_retour and groupe_notification is null and a_usager > 0 limit 1), 0), 1, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') " +
                        "from notification_retour_usager as u " +
                        "join notification_retour as r " +
                        "on r.idnotification_retour = u.idnotification_retour " +
                        "left join transactions as t on t.idtransactions = r.idtransaction " +
                        "left join client_s as c on c.idclient = t.idclient " +
                        "left join usager as vendeur on vendeur.id = t.idusager_vendeur " +
                        "where u.traite = 0 ";
                    if (idSucc > 0)
                    {
                        cmd.CommandText += "and r.idsuccursale = @idSucc ";
                    }
                    if (!string.IsNullOrWhiteSpace(reference))
                    {
                        cmd.CommandText += "and t.reference = @ref ";
                    }
                    // The reset makes the return branch open its own parenthesis, matching the ")
                    // union all " written after the loop.
                    first = true;
                    foreach (GroupNotification grpNotif in lstGrpNotif)
                    {
                        if (first)
                        {
                            cmd.CommandText += $"and (u.groupe_notification = {(int)grpNotif} ";
                            first = false;
                            continue;
                        }
                        cmd.CommandText += $"OR u.groupe_notification = {(int)grpNotif} ";
                    }
                    // The trailing union all connects to the personal branch that follows, so that
                    // branch must begin with SELECT.
                    cmd.CommandText += ") union all ";
                }
                // The personal branch is always written, restricted to notifications addressed to
                // the counter user.
                cmd.CommandText +=
                        "SELECT n.*, 0, 0, 0, 0, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') FROM notification as n " +
                        "left join transactions as t on t.reference = n.numeroreference " +
                        "left join client_s as c on c.idclient = t.idclient " +
                        "left join usager as vendeur on vendeur.id = t.idusager_vendeur " +
                        "WHERE n.traite = 0 " +
                        "AND n.AUsager = @idUser ";
                if (idSucc > 0)
                {
                    cmd.CommandText += "and n.idsuccursale = @idSucc ";
                }
                if (!string.IsNullOrWhiteSpace(reference))
                {
                    cmd.CommandText += "and n.numeroreference = @ref ";
                }
                // The personal return branch keeps only rows addressed to the counter user.
                // Columns 27 and 28 come from the return's group row, which has no user, with 0
                // when none exists.
                cmd.CommandText +=
                    "UNION ALL select 0, r.date, 34, r.de_usager, ifnull(u.a_usager, 0), ifnull(u.groupe_notification, 0), u.lu, u.traite, 1, ifnull(t.reference, 0), '0001-01-01', '0001-01-01', 0, 0, '', 0, '0001-01-01', '', 0, 0, r.idsuccursale, '0001-01-01', 0, 0, 0,0, u.idnotification_retour_usager, ifnull((select u2.lu from notification_retour_usager as u2 where u2.idnotification_retour = r.idnotification_retour and u2.groupe_notification > 0 and u2.a_usager is null limit 1), 0), ifnull((select u2.traite from notification_retour_usager as u2 where u2.idnotification_retour = r.idnotification_retour and u2.groupe_notification > 0 and u2.a_usager is null limit 1), 0), 1, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(vendeur.prenom, ' ', vendeur.nom),'') " +
                    "from notification_retour_usager as u " +
                    "join notification_retour as r " +
                    "on r.idnotification_retour = u.idnotification_retour " +
                    "left join transactions as t on t.idtransactions = r.idtransaction " +
                    "left join client_s as c on c.idclient = t.idclient " +
                    "left join usager as vendeur on vendeur.id = t.idusager_vendeur " +
                    "where u.traite = 0 and u.a_usager = @idUser ";
                if (idSucc > 0)
                {
                    cmd.CommandText += "and r.idsuccursale = @idSucc ";
                }
                if (!string.IsNullOrWhiteSpace(reference))
                {
                    cmd.CommandText += "and t.reference = @ref ";
                }
                // ajouter les erreurs de solvaria
                cmd.CommandText += " union all select fl.idsolvaria, fl.date, 39, 1, u.id, 0, 0, 0, 0, '', '0001-01-01', '0001-01-01', 0, 0, '', 0, '0001-01-01', fl.fichier, 0, 0, 0, '0001-01-01', 0, 0, 0, 0, 0, 0, 0,0, '','' from solvaria as fl join solvaria_erreur as err on err.idsolvaria = fl.idsolvaria join usager as u on u.id = @idUser join permission as p on p.idusager = u.id where p.administrator = 1 or p.notif_update_regroupement = 1 group by fl.idsolvaria;";

                // Here too the solvaria rows appear only for an administrator or a user with
                // notif_update_regroupement set, and they ignore the branch and reference filters.
                connexion.MySqlConnection.Open();
                // The results follow union order, with no sorting applied.
                MySqlDataReader reader = cmd.ExecuteReader();
                List<RENSATIX.Entites.Notification> lstNotification = new List<RENSATIX.Entites.Notification>();
                // Column 31 is still selected so that every branch keeps the same shape, but it is
                // not read.
                while (reader.Read())
                {
                    // This mapping leaves Vendeur unset and applies neither a type label nor the
                    // return message. Counter notices keep the values the row gives them.
                    RENSATIX.Entites.Notification notif = new()
                    {
                        Id = reader.GetInt32(0),
                        Date = reader.GetDateTime(1),
                        typeNotification = (TypeNotification)reader.GetInt32(2),
                        DeUsager = reader.GetInt32(3),
                        AUsager = reader.GetInt32(4),
                        AGroupeUsager = (GroupNotification)reader.GetInt16(5),
                        Lu = reader.GetInt32(6),
                        Traite = Convert.ToBoolean(reader.GetInt32(7)),
                        typeTransaction = (Entites.Notification.TypeTransaction)reader.GetInt32(8),
                        numReference = reader.IsDBNull(9) ? null : reader.GetString(9),
                        DateLu = reader.GetDateTime(10),
                        DateTraite = reader.GetDateTime(11),
                        LuPar = reader.GetInt32(12),
                        TraitePar = reader.GetInt32(13),
                        Commentaire = reader.IsDBNull(14) ? null : reader.GetString(14),
                        idLigneTransaction = reader.GetInt32(15),
                        datePrevue = reader.GetDateTime(16),
                        commentaireGlobal = reader.GetString(17),
                        idSuccCible = reader.GetInt32(18),
                        IdTransacPrincipale = reader.GetInt32(19),
                        IdSuccursale = reader.GetInt32(20),
                        DateRequise = reader.GetDateTime(21),
                        ValeurModifie = reader.GetFloat(22),
                        ModificationFaite = Convert.ToBoolean(reader.GetInt16(23)),
                        IdTransactionRetour = reader.GetInt32(24),
                        IdActivite = reader.IsDBNull(25) ? 0 : reader.GetInt32(25),
                        IdNotifRetourUsager = reader.GetInt32(26),
                        LuParAutre = Convert.ToBoolean(reader.GetInt16(27)),
                        TraiteParAutre = Convert.ToBoolean(reader.GetInt16(28)),
                        TypeVirtuelDeLaNotif = (TypeVirtuel)reader.GetInt16(29),
                        Client = (TypeNotification)reader.GetInt32(2) == TypeNotification.solvaria ? string.Empty : reader.GetString(30),
                    };

                    // Each row is kept as read, including return and solvaria rows built from the
                    // literal columns.
                    lstNotification.Add(notif);
                }
                // The connection is closed before the using declaration disposes it.
                connexion.MySqlConnection.Close();
                // The parameters are cleared so that the command from the connection holds no
                // leftover names.
                cmd.Parameters.Clear();
                // The result is empty, not null, when no branch matches.
                return lstNotification;
            }

            /// <summary>
            /// Retourner le retour usager correspondant à l'identifiant en paramètre
            /// </summary>
            public RENSATIX.Entites.Notification.Retour.Usager? GetRetourUsager(int idRetourUsager, string? database = default, string? address = default)
            {
                using Connexion connexion = new(database, address); ;
                // Each call uses its own Connexion built from the given database and address.
                // Pooling is left to the Connexion default.
                MySqlCommand cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idRetourUsager;
                // Because of select *, the mapping depends on the table's column order. Indexes 0
                // and 1 are read as integers, 2 and 3 as the nullable user and group, and 4 and 5
                // as flags.
                cmd.CommandText = "select * from notification_retour_usager where idnotification_retour_usager = @id;";
                connexion.MySqlConnection.Open();
                MySqlDataReader reader = cmd.ExecuteReader();
                RENSATIX.Entites.Notification.Retour.Usager? retourUsager = null;
                // At most one row can match the primary key. When nothing matches, the result is
                // null.
                if (reader.Read()) 
                {
                    int? idUsager = null;
                    // Columns 2 (a_usager) and 3 (groupe_notification) are nullable. A row targets
                    // either a user or a group, and a null maps to a null id or a null group
                    // rather than to 0.
                    if (!reader.IsDBNull(2))
                        idUsager = reader.GetInt32(2);
                    GroupNotification? groupNotification = null;
                    if (!reader.IsDBNull(3))
                        groupNotification = (GroupNotification)reader.GetInt16(3);

                    // The flags at 4 and 5 are read as 16-bit integers and converted to booleans,
                    // so any nonzero value becomes true.
                    retourUsager = new(reader.GetInt32(0), reader.GetInt32(1), idUsager, groupNotification, Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5))); 
                }
                // The reader is not read past the first row before the connection closes.
                connexion.MySqlConnection.Close();
                cmd.Parameters.Clear();
                // The result is null when no row has this id.
                return retourUsager;
            }

            /// <summary>
            /// Retourner les retours usagers en fonction du retour en paramètre
            /// </summary>
            public List<RENSATIX.Entites.Notification.Retour.Usager> GetRetourUsagerParIdRetour(int idRetour, string? database = default, string? address = default)
            {
                using Connexion connexion = new(database, address); ;
                // The command comes from the new connection; its single parameter is cleared
                // before returning.
                MySqlCommand cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@idRetour", MySqlDbType.Int32).Value = idRetour;
                // Every row of the return comes back, both group rows and user rows. An unknown id
                // gives an empty list.
                cmd.CommandText = "select * from notification_retour_usager where idnotification_retour = @idRetour;";


                connexion.MySqlConnection.Open();
                MySqlDataReader reader = cmd.ExecuteReader();
                List<RENSATIX.Entites.Notification.Retour.Usager> lstRetourUsager = new();
                // Each row is mapped like GetRetourUsager: the null user or group stays null
                // rather than becoming 0.
                while (reader.Read())
                {
                    int? idUsager = null;
                    if (!reader.IsDBNull(2))
                        idUsager = reader.GetInt32(2);
                    GroupNotification? groupNotification = null;
                    if (!reader.IsDBNull(3))
                        groupNotification = (GroupNotification)reader.GetInt16(3);

                    // The arguments follow the column order of the table: 0 and 1 as integers, the
                    // nullable user and group, then the two flags at 4 and 5.
                    RENSATIX.Entites.Notification.Retour.Usager retourUsager = new(reader.GetInt32(0), reader.GetInt32(1), idUsager, groupNotification, Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)));
                    lstRetourUsager.Add(retourUsager);
                }
                // The connection is closed once every row has been read into the list.
                connexion.MySqlConnection.Close();
                cmd.Parameters.Clear();
                // The caller receives the list in reader order, since the query has no ORDER BY.
                return lstRetourUsager;
            }

            /// <summary>
            /// Retourner le retour usager du vendeur en fonction du retour en paramètre
            /// </summary>
            public RENSATIX.Entites.Notification.Retour.Usager? GetRetourUsagerVendeurParIdRetour(int idRetour, string? database = default, string? address = default)
            {
                using Connexion connexion = new(database, address); ;
                // The connection follows the same pattern as the other readers: a fresh Connexion,
                // one parameter, and an explicit close before returning.
                MySqlCommand cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@idRetour", MySqlDbType.Int32).Value = idRetour;
                // The seller's row is the one with no group. Only the first matching row is
                // returned, and the result is null if the return has none.
                cmd.CommandText = "select * from notification_retour_usager where idnotification_retour = @idRetour and groupe_notification is null;";


                connexion.MySqlConnection.Open();
                MySqlDataReader reader = cmd.ExecuteReader();
                RENSATIX.Entites.Notification.Retour.Usager? retourUsager = null;
                // If several group-less rows exist for the return, only the first one read is
                // used.
                if (reader.Read())
                {
                    int? idUsager = null;
                    if (!reader.IsDBNull(2))
                        idUsager = reader.GetInt32(2);
                    GroupNotification? groupNotification = null;
                    if (!reader.IsDBNull(3))
                        groupNotification = (GroupNotification)reader.GetInt16(3);

                    // The group column is null here by the query's filter, so the group argument
                    // is always null for this result.
                    retourUsager = new(reader.GetInt32(0), reader.GetInt32(1), idUsager, groupNotification, Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)));
                }
                // The reader is abandoned after at most one row and the connection is closed.
                connexion.MySqlConnection.Close();
                cmd.Parameters.Clear();
                // The result is null when the return has no row without a group.
                return retourUsager;
            }
         }
    }
}
