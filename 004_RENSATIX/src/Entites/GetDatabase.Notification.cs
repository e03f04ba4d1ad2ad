/*
 * Reads and updates notification records and product-return data in the MySQL database, using a
 * short-lived connection for each call. Each method sets parameters on the command of a new
 * Connexion, opens the connection, runs one statement, then closes it; all but the return-list
 * query also clear the parameters before the using block disposes the Connexion. The two
 * notification list readers map the columns of select * by position, so they depend on the table's
 * column order rather than on column names. GetLstProduitRetourne builds a filtered union query
 * piece by piece, and parameters added while writing the first half are reused by name in the
 * second.
 */
using MySqlConnector;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Notification
        {
            /// <summary>
            /// Returns every notification with the given reference number and type, or an empty
            /// list when none match. Only the activity column (position 25) is checked for NULL;
            /// the other columns are read with typed getters and no NULL check, so they must hold
            /// values for a row to be read.
            /// </summary>
            public List<Entites.Notification> GetLstNotificationParNumReferenceEtType(string numReference, Entites.Notification.TypeNotification type,                                                                                   string database = null, string address = null)
            {
                using (Connexion Cnn = new Connexion(database, address))
                {
                    MySqlCommand Cmd = Cnn.MySqlCommande;

                    Cmd.Parameters.Add("@num", MySqlDbType.String).Value = numReference;
                    // The enum is compared as its integer value, and the same column is cast back
                    // to the enum when each row is read.
                    Cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    Cmd.CommandText = "select * from notification where numeroreference = @num and type = @type;";

                    Cmd.Connection.Open();
                    MySqlDataReader Reader = Cmd.ExecuteReader();
                    List<Entites.Notification> Lst = new List<Entites.Notification>();

                    while (Reader.Read())
                    {
                        Entites.Notification Notif = new Entites.Notification();
                        Notif.Id = Reader.GetInt32(0);
                        Notif.Date = Reader.GetDateTime(1);
                        Notif.typeNotification = (Entites.Notification.TypeNotification)Reader.GetInt32(2);
                        Notif.DeUsager = Reader.GetInt32(3);
                        Notif.AUsager = Reader.GetInt32(4);
                        Notif.AGroupeUsager = (Entites.Notification.GroupNotification)Reader.GetInt16(5);
                        Notif.Lu = Reader.GetInt32(6);
                        // The treated flag is stored as an integer, and Convert.ToBoolean turns
                        // any non-zero value into true.
                        Notif.Traite = Convert.ToBoolean(Reader.GetInt32(7));
                        Notif.typeTransaction = (Entites.Notification.TypeTransaction)Reader.GetInt32(8);
                        Notif.numReference = Reader.GetString(9);
                        Notif.DateLu = Reader.GetDateTime(10);
                        Notif.DateTraite = Reader.GetDateTime(11);
                        Notif.LuPar = Reader.GetInt32(12);
                        Notif.TraitePar = Reader.GetInt32(13);
                        Notif.Commentaire = Reader.GetString(14);
                        Notif.idLigneTransaction = Reader.GetInt32(15);
                        Notif.datePrevue = Reader.GetDateTime(16);
                        Notif.commentaireGlobal = Reader.GetString(17);
                        Notif.idSuccCible = Reader.GetInt32(18);
                        Notif.IdTransacPrincipale = Reader.GetInt32(19);
                        Notif.IdSuccursale = Reader.GetInt32(20);
                        Notif.DateRequise = Reader.GetDateTime(21);
                        Notif.ValeurModifie = Reader.GetFloat(22);
                        Notif.ModificationFaite = Convert.ToBoolean(Reader.GetInt16(23));
                        Notif.IdTransactionRetour = Reader.GetInt32(24);

                        // A NULL activity id becomes 0, so 0 on the entity means no activity.
                        if (!Reader.IsDBNull(25)) Notif.IdActivite = Reader.GetInt32(25);
                        else Notif.IdActivite = 0;

                        Lst.Add(Notif);
                    }
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();
                    return Lst;
                }
            }

            /// <summary>
            /// Sets or clears the modification-done flag of one notification by id. The bool is
            /// written as 0 or 1, matching the integer column that the readers turn back into a
            /// bool. An unknown id updates no row and raises no error.
            /// </summary>
            public void UpdateModifFaite(int idNotif, bool faite, string database = null, string address = null)
            {
                using (Connexion Cnn = new Connexion(database, address))
                {
                    MySqlCommand Cmd = Cnn.MySqlCommande;

                    Cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idNotif;
                    Cmd.Parameters.Add("@faite", MySqlDbType.Int16).Value = Convert.ToInt16(faite);
                    Cmd.CommandText = "update notification set modification_faite = @faite where id = @id;";

                    Cmd.Connection.Open();
                    Cmd.ExecuteNonQuery();
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Links a return record in notification_retour to a transaction id. Unlike the methods
            /// that take database and address, this one builds its Connexion without arguments.
            /// </summary>
            public void UpdateTransactionDuRetour(int idRetour, int idTransac)
            {
                using (Connexion Cnn = new Connexion())
                {
                    MySqlCommand Cmd = Cnn.MySqlCommande;

                    Cmd.Parameters.Add("@idRetour", MySqlDbType.Int32).Value = idRetour;
                    Cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Cmd.CommandText = "update notification_retour set idtransaction = @idTransac where idnotification_retour = @idRetour;";

                    Cmd.Connection.Open();
                    Cmd.ExecuteNonQuery();
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes every notification of the given type attached to one transaction line. Both
            /// conditions must match, so notifications of other types on the same line are kept.
            /// </summary>
            public void SupprimerNotifParTypeEtIdLigneTransac(Entites.Notification.TypeNotification type, int idLigneTransac)
            {
                using (Connexion Cnn = new Connexion())
                {
                    MySqlCommand Cmd = Cnn.MySqlCommande;

                    Cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    Cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac; 
                    Cmd.CommandText = "delete from notification where type = @type and idlignetransaction = @idLigneTransac;";

                    Cmd.Connection.Open();
                    Cmd.ExecuteNonQuery();
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Reports whether a return has no product left untreated. The query looks for at most
            /// one product row with traite = 0: finding one gives false and finding none gives
            /// true, which includes a return that has no product rows at all.
            /// </summary>
            public bool EstTraiteEnEntier(int idRetour)
            {
                using (Connexion Cnn = new Connexion())
                {
                    MySqlCommand Cmd = Cnn.MySqlCommande;
                    Cmd.Parameters.Add("@idRetour", MySqlDbType.Int32).Value = idRetour;
                    Cmd.CommandText = "select idnotification_retour_produit from notification_retour_produit where idnotification_retour = @idRetour and traite = 0 limit 1;";

                    Cmd.Connection.Open();
                    MySqlDataReader Reader = Cmd.ExecuteReader();
                    bool b = Reader.HasRows ? false : true;

                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();

                    return b;
                }
            }

            /// <summary>
            /// Returns the untreated notifications of one activity, mapped the same way as
            /// GetLstNotificationParNumReferenceEtType except for the reference number, which is
            /// NULL-checked here.
            /// </summary>
            public List<Entites.Notification> GetLstNotificationNonTraiteParIdActivite(int idactivite)
            {
                using (Connexion Cnn = new Connexion())
                {
                    MySqlCommand Cmd = Cnn.MySqlCommande;

                    Cmd.Parameters.Add("@idactivite", MySqlDbType.String).Value = idactivite;
                    Cmd.CommandText = "select * from notification where idactivite = @idactivite and Traite = 0";

                    Cmd.Connection.Open();
                    MySqlDataReader Reader = Cmd.ExecuteReader();
                    List<Entites.Notification> Lst = new List<Entites.Notification>();

                    while (Reader.Read())
                    {
                        Entites.Notification Notif = new Entites.Notification();
                        Notif.Id = Reader.GetInt32(0);
                        Notif.Date = Reader.GetDateTime(1);
                        Notif.typeNotification = (Entites.Notification.TypeNotification)Reader.GetInt32(2);
                        Notif.DeUsager = Reader.GetInt32(3);
                        Notif.AUsager = Reader.GetInt32(4);
                        Notif.AGroupeUsager = (Entites.Notification.GroupNotification)Reader.GetInt16(5);
                        Notif.Lu = Reader.GetInt32(6);
                        Notif.Traite = Convert.ToBoolean(Reader.GetInt32(7));
                        Notif.typeTransaction = (Entites.Notification.TypeTransaction)Reader.GetInt32(8);
                        // The reference starts empty and is overwritten only when the column holds
                        // a value, so a NULL gives an empty string instead of an exception from
                        // GetString.
                        Notif.numReference = string.Empty;

                        if (!Reader.IsDBNull(9)) Notif.numReference = Reader.GetString(9);

                        Notif.DateLu = Reader.GetDateTime(10);
                        Notif.DateTraite = Reader.GetDateTime(11);
                        Notif.LuPar = Reader.GetInt32(12);
                        Notif.TraitePar = Reader.GetInt32(13);
                        Notif.Commentaire = Reader.GetString(14);
                        Notif.idLigneTransaction = Reader.GetInt32(15);
                        Notif.datePrevue = Reader.GetDateTime(16);
                        Notif.commentaireGlobal = Reader.GetString(17);
                        Notif.idSuccCible = Reader.GetInt32(18);
                        Notif.IdTransacPrincipale = Reader.GetInt32(19);
                        Notif.IdSuccursale = Reader.GetInt32(20);
                        Notif.DateRequise = Reader.GetDateTime(21);
                        Notif.ValeurModifie = Reader.GetFloat(22);
                        Notif.ModificationFaite = Convert.ToBoolean(Reader.GetInt16(23));
                        Notif.IdTransactionRetour = Reader.GetInt32(24);

                        if (!Reader.IsDBNull(25)) Notif.IdActivite = Reader.GetInt32(25);
                        else Notif.IdActivite = 0;

                        Lst.Add(Notif);
                    }
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();
                    return Lst;
                }
            }

            /// <summary>
            /// Builds one union query that lists returned products: one header row per return (Type
            /// 0) and one row per returned product (Type 1). Every filter is optional, and a blank
            /// string, an idSucc of 0 or less, or an unparsable date leaves that filter out. When
            /// affProduitTraite is false, only untreated products are listed, and only for returns
            /// that still have an untreated user row with groupe_notification 4.
            /// </summary>
            public List<VmProduitRetourne> GetLstProduitRetourne(string date, string pclient, string pAdr, string preference, string prod, int idSucc, bool affProduitTraite)
            {
                // Zero means not filtered; each date part becomes a parameter and a condition only
                // when it parses to a positive value.
                int year = 0, month = 0, day = 0;

                using (Connexion Cnn = new Connexion())
                {
                    MySqlCommand Cmd = Cnn.MySqlCommande;

                    // The date is read as digits: 8 characters give year, month and day, 6 give
                    // year and month, and 4 give the year alone. Any other length of at least 4,
                    // such as 5 or 7, sets nothing.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        // A non-numeric piece throws FormatException, which is swallowed here.
                        // Parts parsed before it keep their values, so with an 8-character value
                        // whose month part is not digits, only the year filter applies.
                        try
                        {
                            if (date.Length == 8)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                                day = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4) year = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }

                        // A month or day written as 00 parses to 0 and is dropped, just like a
                        // missing part.
                        if (year > 0) Cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (month > 0) Cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0) Cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }

                    if (!string.IsNullOrWhiteSpace(pclient))
                    {
                        // The client text is matched two ways: as a prefix of the client number
                        // and as a substring of "prenom nom". For the input Ab, the two values are
                        // Ab% and %Ab%.
                        Cmd.Parameters.Add("@noClient", MySqlDbType.String).Value = $"{pclient}%";
                        Cmd.Parameters.Add("@client", MySqlDbType.String).Value = $"%{pclient}%";
                    }

                    if (!string.IsNullOrWhiteSpace(preference)) Cmd.Parameters.Add("@ref", MySqlDbType.String).Value = $"{preference}%";

                    if (idSucc > 0) Cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // First half of the union: one header row per return. The literals null, '', 0
                    // and '' fill the line, product, quantity and unit positions so that the
                    // column count and order match the product half. Unlike the product rows, the
                    // address here has the detail appended.
                    Cmd.CommandText = $"select dtl.idnotification_retour IdRetour, r.idtransaction, r.date Date, r.client, concat(r.adresse_livraison, ' ', r.detail), t.reference, null Ligne, '', 0, '', s.nom, 0 Type " +
                                           $"from notification_retour_produit as dtl " +
                                               $"join notification_retour as r on r.idnotification_retour = dtl.idnotification_retour ";

                    // This inner join drops any return that has no untreated user row with
                    // groupe_notification 4.
                    if (!affProduitTraite) Cmd.CommandText += $"join notification_retour_usager as u on u.idnotification_retour = dtl.idnotification_retour and u.groupe_notification = 4 and u.traite = 0 ";

                    // The date and branch conditions are appended to the ON clause of the last
                    // join written, which is the user join or, when treated products are shown,
                    // the return join. As inner-join conditions, they drop returns outside the
                    // date and branch.
                    if (year > 0) Cmd.CommandText += "and year(r.date) = @year ";

                    if (month > 0) Cmd.CommandText += "and month(r.date) = @month ";

                    if (day > 0) Cmd.CommandText += "and day(r.date) = @day ";

                    if (idSucc > 0) Cmd.CommandText += "and r.idsuccursale = @idSucc ";


                    // Each space-separated word gets its own parameter, and every word must appear
                    // somewhere in the delivery address. The input A B gives @adr0 = %A% and @adr1
                    // = %B%. The parameters are added only here and are referenced by name again
                    // in the second half.
                    if (!string.IsNullOrWhiteSpace(pAdr))
                    {
                        string[] stArr = pAdr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < stArr.Length; i++)
                        {
                            Cmd.Parameters.Add($"@adr{i}", MySqlDbType.String).Value = $"%{stArr[i]}%";
                            Cmd.CommandText += $"and r.adresse_livraison like @adr{i} ";
                        }
                    }

                    // This inner join to the client table keeps only returns whose client matches
                    // either the number prefix or the name substring.
                    if (!string.IsNullOrWhiteSpace(pclient))
                        Cmd.CommandText += "join client_s as c on c.idclient = r.idclient and (c.numero like @noClient or concat(ifnull(c.prenom,''), ' ', ifnull(c.nom,'')) like @client) ";

                    // With a reference filter, the transaction join is inner and drops returns
                    // without a matching transaction. Otherwise a left join keeps those returns
                    // with a NULL reference, which is read back as null below.
                    if (!string.IsNullOrWhiteSpace(preference)) Cmd.CommandText += "join transactions as t on t.idtransactions = r.idtransaction and t.reference like @ref ";
                    else Cmd.CommandText += "left join transactions as t on t.idtransactions = r.idtransaction ";

                    Cmd.CommandText += "join succursale as s on s.numero = r.idsuccursale ";

                    // Writing where 1 = 1 gives the product conditions that follow a WHERE clause
                    // to attach their leading "and" to.
                    if (!affProduitTraite) Cmd.CommandText += "where dtl.traite = 0 ";
                    else Cmd.CommandText += "where 1 = 1 ";

                    // Product words are split the same way as address words, so every word must
                    // occur in the product name. The @prod parameters are added only here and are
                    // reused in the second half.
                    if (!string.IsNullOrWhiteSpace(prod))
                    {
                        string[] stArr = prod.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < stArr.Length; i++)
                        {
                            Cmd.Parameters.Add($"@prod{i}", MySqlDbType.String).Value = $"%{stArr[i]}%";
                            Cmd.CommandText += $"and dtl.produit like @prod{i} ";
                        }
                    }

                    // Grouping by return id collapses each return's products into its single
                    // header row. The second half repeats the same filters for the product rows,
                    // but takes the transaction id and line number from the transaction detail
                    // rather than from the return.
                    Cmd.CommandText += "group by dtl.idnotification_retour " +
                                         $"union all select dtl.idnotification_retour IdRetour, dtlTransac.idtransaction, r.date Date, r.client, r.adresse_livraison, t.reference, dtlTransac.ligne Ligne, dtl.produit, dtl.quantite, ifnull(um.codefr, ''), s.nom, 1 Type from notification_retour_produit as dtl " +
                                     "join notification_retour as r on r.idnotification_retour = dtl.idnotification_retour ";

                    if (!affProduitTraite) Cmd.CommandText += $"join notification_retour_usager as u on u.idnotification_retour = dtl.idnotification_retour and u.groupe_notification = 4 and u.traite = 0 ";

                    if (year > 0) Cmd.CommandText += "and year(r.date) = @year ";

                    if (month > 0) Cmd.CommandText += "and month(r.date) = @month ";

                    if (day > 0) Cmd.CommandText += "and day(r.date) = @day ";

                    if (idSucc > 0) Cmd.CommandText += "and r.idsuccursale = @idSucc ";

                    if (!string.IsNullOrWhiteSpace(pAdr))
                    {
                        string[] stArr = pAdr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < stArr.Length; i++)
                        {
                            Cmd.CommandText += $"and r.adresse_livraison like @adr{i} ";
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(pclient))
                        Cmd.CommandText += "join client_s as c on c.idclient = r.idclient and (c.numero like @noClient or concat(ifnull(c.prenom,''), ' ', ifnull(c.nom,'')) like @client) ";

                    if (!string.IsNullOrWhiteSpace(preference)) Cmd.CommandText += "join transactions as t on t.idtransactions = r.idtransaction and t.reference like @ref ";
                    else Cmd.CommandText += "left join transactions as t on t.idtransactions = r.idtransaction ";

                    // The left joins keep product rows that have no transaction line or no unit.
                    // For those rows the line stays NULL, and ifnull turns a missing unit code
                    // into an empty string.
                    Cmd.CommandText += "left join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                                       "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                       "join succursale as s on s.numero = r.idsuccursale ";

                    if (!affProduitTraite) Cmd.CommandText += "where dtl.traite = 0 ";
                    else Cmd.CommandText += "where 1 = 1 ";

                    if (!string.IsNullOrWhiteSpace(prod))
                    {
                        string[] stArr = prod.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < stArr.Length; i++)
                        {
                            Cmd.CommandText += $"and dtl.produit like @prod{i} ";
                        }
                    }

                    // Newest returns come first. Within a return, Type 0 sorts before Type 1 so
                    // the header leads, and the product rows follow in line order.
                    Cmd.CommandText += "order by Date desc, IdRetour, Type, Ligne;";

                    Cmd.Connection.Open();
                    MySqlDataReader Reader = Cmd.ExecuteReader();
                    List<VmProduitRetourne> lst = new List<VmProduitRetourne>();

                    while (Reader.Read())
                    {
                        // Columns that can be NULL (transaction, client, address, reference, line)
                        // are read into nullable locals. The remaining columns are read directly;
                        // in header rows, the union's literal values fill the product, quantity
                        // and unit positions.
                        int? idTransac = null, reference = null, ligne = null;
                        string client = null, adresse = null;

                        if (!Reader.IsDBNull(1)) idTransac = Reader.GetInt32(1);

                        if (!Reader.IsDBNull(3)) client = Reader.GetString(3);

                        if (!Reader.IsDBNull(4)) adresse = Reader.GetString(4);

                        if (!Reader.IsDBNull(5)) reference = Reader.GetInt32(5);

                        if (!Reader.IsDBNull(6)) ligne = Reader.GetInt32(6);

                        // The quantity is read as a decimal, and the last column is cast to
                        // VmProduitRetourne.TypeLigne: 0 for header rows and 1 for product rows.
                        lst.Add(new VmProduitRetourne(Reader.GetInt32(0), idTransac, Reader.GetDateTime(2), client, adresse, reference, ligne, Reader.GetString(7), Reader.GetDecimal(8), Reader.GetString(9), Reader.GetString(10),
                            (VmProduitRetourne.TypeLigne)Reader.GetInt16(11)));
                    }

                    Cmd.Connection.Close();

                    return lst;
                }
            }

            /// <summary>
            /// Returns the redirection recorded for a user, or null when there is none; if several
            /// rows match, only the first one is read. The pooling flag is passed to the Connexion
            /// together with database and address.
            /// </summary>
            public Entites.Usager.Redirection GetRedirection(int idUsagerARediriger, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion Cnn = new Connexion(database, address, pooling))
                {
                    MySqlCommand Cmd = Cnn.MySqlCommande;

                    Cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idUsagerARediriger;
                    Cmd.CommandText = "select * from redirection where idusager_rediriger = @id;";

                    Cmd.Connection.Open();
                    MySqlDataReader Reader = Cmd.ExecuteReader();
                    Entites.Usager.Redirection Redirection = null;

                    if (Reader.Read())
                    {
                        Redirection = new Entites.Usager.Redirection(Reader.GetInt32(0))
                        {
                            IdUsagerDesRedirections = Reader.GetInt32(1),
                            Du = Reader.GetDateTime(2),
                            Au = Reader.GetDateTime(3),
                            StatutDesRedirections = (Entites.Usager.Redirection.Statut)Reader.GetInt16(4)
                        };
                    }

                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();

                    return Redirection;
                }
            }
        }
    }
}
