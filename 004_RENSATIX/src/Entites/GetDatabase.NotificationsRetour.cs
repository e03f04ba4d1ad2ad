/*
 * Reads and writes notification data in a MySQL database: return notices and their products, the
 * stock locations those products were put back into, user-to-group memberships, and general
 * notification rows looked up by transaction line, reference number or type. Every method follows
 * the same pattern. It creates a Connexion in a using block, takes its MySqlCommand and binds
 * typed parameters, then opens the connection and runs its statement. EnregistrerGroupNotif may
 * run a select and then an insert. Rows are mapped to entity objects by column position, then the
 * connection is closed and the parameters cleared. No state is kept between calls, and methods
 * without database and address parameters build Connexion with true.
 */
using ControlesRensatix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Notification
        {
            #region "Retour"
            /// <summary>
            /// Loads one return notice by its id, or returns null when no row matches. Columns are
            /// read by position, so the table's column order must stay fixed. Columns 0, 1 and 10
            /// are read as ints and column 8 as a date, directly, so they must hold values. Columns
            /// 2 to 7, 9 and 11 may be NULL and map to nullable values.
            /// </summary>
            public global::RENSATIX.Entites.Notification.Retour GetRetour(int idRetour, string database = null, string address = null)
            {
                global::RENSATIX.Entites.Notification.Retour retour = null;

                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idRetour;
                    cmd.CommandText = "select * from notification_retour where idnotification_retour = @id;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();

                    // Only the first row is mapped; any further matching rows are ignored.
                    if (dr.Read())
                    {
                        // Each nullable column is checked with IsDBNull first, because GetInt32 or
                        // GetString on a NULL value throws. A NULL client id, for example, becomes
                        // a null int? instead.
                        int? id_client = null;
                        if (!dr.IsDBNull(2))
                        {
                            id_client = dr.GetInt32(2);
                        }

                        int? id_fournisseur = null;
                        if (!dr.IsDBNull(3))
                        {
                            id_fournisseur = dr.GetInt32(3);
                        }

                        string prenom_nom = null;
                        if (!dr.IsDBNull(4))
                        {
                            prenom_nom = dr.GetString(4);
                        }

                        string telephone = null;
                        if (!dr.IsDBNull(5))
                        {
                            telephone = dr.GetString(5);
                        }

                        string email = null;
                        if (!dr.IsDBNull(6))
                        {
                            email = dr.GetString(6);
                        }

                        string commentaire = null;
                        if (!dr.IsDBNull(7))
                        {
                            commentaire = dr.GetString(7);
                        }

                        int? IdUsagerTraite = null;
                        if (!dr.IsDBNull(9))
                        {
                            IdUsagerTraite = dr.GetInt32(9);
                        }

                        int? idUsagerRetourMarchandise = null;
                        if (!dr.IsDBNull(11))
                        {
                            idUsagerRetourMarchandise = dr.GetInt32(11);
                        }

                        // Constructor arguments follow the column order 0 to 11, with the nullable
                        // locals filling the positions that may be NULL.
                        retour = new global::RENSATIX.Entites.Notification.Retour(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            id_client,
                            id_fournisseur,
                            prenom_nom,
                            telephone,
                            email,
                            commentaire,
                            dr.GetDateTime(8),
                            IdUsagerTraite,
                            dr.GetInt32(10),
                            idUsagerRetourMarchandise
                            );
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }

                return retour;
            }

            /// <summary>
            /// Lists the untreated products (traite = 0) of one return notice. Each product also
            /// carries its delivery number, transaction line number, unit code, total relocated
            /// quantity and the comma-separated shelf names it was relocated to. The list is empty
            /// when nothing matches.
            /// </summary>
            public List<global::RENSATIX.Entites.Notification.Retour.Produit> GetLstProduitsParRetour(int idRetour, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idRetour", MySqlConnector.MySqlDbType.Int32).Value = idRetour;
                    // The select list is r.* followed by five computed columns, which the reader
                    // expects at indexes 8 to 12. So notification_retour_produit must have exactly
                    // eight columns, 0 to 7, and adding one would shift every later index. The
                    // left joins keep products with no delivery, transaction line or unit, and
                    // ifnull turns those misses into '' or 0 so GetString and GetInt32 never meet
                    // NULL. The correlated sum has no ifnull, so it is NULL when the product has
                    // no localisation rows.
                    cmd.CommandText = @"select r.*, ifnull(l.numero, ''), ifnull(dtl.ligne, 0), ifnull(um.codefr, ''),(select sum(quantite) from notification_retour_produit_localisation where idnotification_retour_produit = r.idnotification_retour_produit), ifnull((select group_concat(loc.nometagere separator ', ') from notification_retour_produit_localisation as nrpl join localisationstock as ls on ls.id = nrpl.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation where nrpl.idnotification_retour_produit = r.idnotification_retour_produit), '')
from notification_retour_produit as r  
left join livraisons as l on l.idlivraisons = r.idlivraison
left join transactions_detail as dtl on dtl.idtransactions_detail = r.idlignetransaction
left join unite_vente as um on um.id = r.idunite_mesure
where r.idnotification_retour = @idRetour and traite = 0;";



                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();

                    List<global::RENSATIX.Entites.Notification.Retour.Produit> liste = new List<global::RENSATIX.Entites.Notification.Retour.Produit>();
                    while (dr.Read())
                    {
                        // Columns 4, 5 and 6 (transaction line, line number, unit) may be NULL in
                        // notification_retour_produit and map to nullable ints.
                        int? idTransaction = null;
                        if (!dr.IsDBNull(4))
                        {
                            idTransaction = dr.GetInt32(4);
                        }

                        int? numeroLigne = null;
                        if (!dr.IsDBNull(5))
                        {
                            numeroLigne = dr.GetInt32(5);
                        }

                        int? idUniteMesure = null;
                        if (!dr.IsDBNull(6))
                        {
                            idUniteMesure = dr.GetInt32(6);
                        }

                        // Column 7 is read as Int16, and Convert.ToBoolean makes 0 false and any
                        // other value true. Columns 8, 9 and 10 are the ifnull-defaulted join
                        // values.
                        global::RENSATIX.Entites.Notification.Retour.Produit produit = new global::RENSATIX.Entites.Notification.Retour.Produit(
                           dr.GetInt32(0),
                           dr.GetInt32(1),
                           dr.GetString(2),
                           dr.GetDecimal(3),
                           idTransaction,
                           numeroLigne,
                           idUniteMesure,
                           Convert.ToBoolean(dr.GetInt16(7)),
                           dr.GetString(8),
                           dr.GetInt32(9),
                           dr.GetString(10)
                           );

                        // The sum is NULL when no localisation row exists for the product, and
                        // QteRelocalise is then left at the Produit default. Example: localisation
                        // rows of 2 and 1.5 give 3.5.
                        if (!dr.IsDBNull(11))
                            produit.QteRelocalise = dr.GetDecimal(11);
                        // group_concat is wrapped in ifnull, so this is an empty string when
                        // nothing was relocated, otherwise something like "A1, B3".
                        produit.LocalisationRelocalise = dr.GetString(12);

                        liste.Add(produit);
                    }



                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return liste;
                }
            }

            /// <summary>
            /// Finds an untreated return-product row on a transaction line whose quantity equals
            /// the given decimal exactly, or returns null when none does. Without an order by, the
            /// server decides which row comes first when several match. Example: with pending rows
            /// of 3 and 5 on the line, asking for 5 returns the second row's id, and asking for 4
            /// returns null.
            /// </summary>
            public int? GetIdNotificationRetourProduitParLigneTransactionEtQuantite(int idlignetransaction, decimal quantite, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idligneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idlignetransaction;
                    cmd.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = quantite;
                    cmd.CommandText = "select r.idnotification_retour_produit from notification_retour_produit as r where r.idlignetransaction = @idligneTransaction and r.traite = 0 and r.quantite = @qte;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();

                    int? idNotifRetour = null;
                    if (dr.Read())
                    {
                        // Checked even though the id column is selected, so a NULL value yields
                        // null rather than throwing.
                        if (!dr.IsDBNull(0))
                        {
                            idNotifRetour = dr.GetInt32(0);
                        }
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return idNotifRetour;
                }
            }

            /// <summary>
            /// Lists every localisation row of one return product, mapping columns 0, 1 and 2 of
            /// select * as two ints and a decimal. The table's column order must therefore stay
            /// fixed. The list is empty when the product has none.
            /// </summary>
            public List<global::RENSATIX.Entites.Notification.Retour.Produit.Localisation> GetLstLocalisationPourNotificationProduitRetour(int idnotification_produit_retour, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idnotification_produit_retour", MySqlConnector.MySqlDbType.Int32).Value = idnotification_produit_retour;
                    cmd.CommandText = @"select * from notification_retour_produit_localisation where 
  idnotification_retour_produit = @idnotification_produit_retour;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();

                    List<global::RENSATIX.Entites.Notification.Retour.Produit.Localisation> lstLoc = new List<global::RENSATIX.Entites.Notification.Retour.Produit.Localisation>();
                    while (dr.Read())
                    {
                        lstLoc.Add(new global::RENSATIX.Entites.Notification.Retour.Produit.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetDecimal(2)
                            ));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstLoc;
                }
            }

            /// <summary>
            /// Sums the quantities relocated for one return product. An aggregate without group by
            /// always yields one row, and ifnull turns its NULL into 0 when no rows match, so
            /// GetDecimal never reads NULL. Example: rows of 2 and 3 give 5, and no rows gives 0.
            /// </summary>
            public decimal GetSommeRelocaliseParNotificationProduitRetour(int idnotification_produit_retour, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idnotification_produit_retour", MySqlConnector.MySqlDbType.Int32).Value = idnotification_produit_retour;
                    cmd.CommandText = "select ifnull(sum(quantite),0) from notification_retour_produit_localisation where  idnotification_retour_produit = @idnotification_produit_retour;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();

                    decimal qte = 0;
                    if (dr.Read())
                    {
                        qte = dr.GetDecimal(0);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return qte;
                }
            }


            /// <summary>
            /// Sums quantities of return-product rows on one transaction line that are still
            /// untreated; treated rows are left out. Example: pending rows of 4 and 1 plus a
            /// treated row of 2 give 5, and no pending rows gives 0.
            /// </summary>
            public decimal GetSommeQteDejaRetourneEntrepotNonTraite(int idlignetransaction, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idlignetransaction", MySqlConnector.MySqlDbType.Int32).Value = idlignetransaction;
                    cmd.CommandText = "select ifnull(sum(quantite),0) from notification_retour_produit where  idlignetransaction = @idlignetransaction and traite = 0;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();

                    decimal qte = 0;
                    if (dr.Read())
                    {
                        qte = dr.GetDecimal(0);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return qte;
                }
            }

            #endregion

            /// <summary>
            /// Reads the group ids of a user and casts each int to GroupNotification. A C# enum
            /// cast does not check that the value is a defined member, so an id with no matching
            /// member still ends up in the list. The list is empty when the user belongs to no
            /// group, and pooling is passed on to Connexion.
            /// </summary>
            public List<global::RENSATIX.Entites.Notification.GroupNotification> GetLstGroupeNotifParUsager(int idUsager, bool pooling = true, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUsager;
                    cmd.CommandText = "select idgroupe from usager_groupe where idusager = @idUser;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();

                    List<global::RENSATIX.Entites.Notification.GroupNotification> list = new List<global::RENSATIX.Entites.Notification.GroupNotification>();
                    while (dr.Read())
                    {
                        list.Add((global::RENSATIX.Entites.Notification.GroupNotification)dr.GetInt32(0));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return list;
                }
            }

            /// <summary>
            /// Loads one notification by Id, mapping columns 0 to 25 by position, or returns null
            /// when no row matches. Only columns 9, 14, 24 and 25 are null-checked; the others are
            /// read directly and must hold values. Columns 24 and 25 turn NULL into 0.
            /// </summary>
            public global::RENSATIX.Entites.Notification GetNotificationParId(int id, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                    cmd.CommandText = "SELECT * FROM notification WHERE Id=@id";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                    global::RENSATIX.Entites.Notification notification = null;
                    if (dr.Read())
                    {
                        notification = new global::RENSATIX.Entites.Notification();
                        notification.Id = dr.GetInt32(0);
                        notification.Date = dr.GetDateTime(1);
                        notification.typeNotification = (global::RENSATIX.Entites.Notification.TypeNotification)dr.GetInt32(2);
                        notification.DeUsager = dr.GetInt32(3);
                        notification.AUsager = dr.GetInt32(4);
                        // Column 5 is read as Int16 before the enum cast, so the column type must
                        // match that reader call.
                        notification.AGroupeUsager = (global::RENSATIX.Entites.Notification.GroupNotification)dr.GetInt16(5);
                        notification.Lu = dr.GetInt32(6);
                        // Convert.ToBoolean gives false for 0 and true for any other value; column
                        // 23 below is converted the same way from Int16.
                        notification.Traite = Convert.ToBoolean(dr.GetInt32(7));
                        notification.typeTransaction = (global::RENSATIX.Entites.Notification.TypeTransaction)dr.GetInt32(8);
                        if (!dr.IsDBNull(9))
                            notification.numReference = dr.GetString(9);
                        notification.DateLu = dr.GetDateTime(10);
                        notification.DateTraite = dr.GetDateTime(11);
                        notification.LuPar = dr.GetInt32(12);
                        notification.TraitePar = dr.GetInt32(13);
                        if (!dr.IsDBNull(14))
                            notification.Commentaire = dr.GetString(14);
                        notification.idLigneTransaction = dr.GetInt32(15);
                        notification.datePrevue = dr.GetDateTime(16);
                        notification.commentaireGlobal = dr.GetString(17);
                        notification.idSuccCible = dr.GetInt32(18);
                        notification.IdTransacPrincipale = dr.GetInt32(19);
                        notification.IdSuccursale = dr.GetInt32(20);
                        notification.DateRequise = dr.GetDateTime(21);
                        notification.ValeurModifie = dr.GetFloat(22);
                        notification.ModificationFaite = Convert.ToBoolean(dr.GetInt16(23));
                        notification.IdTransactionRetour = dr.IsDBNull(24) ? 0 : dr.GetInt32(24);

                        if (!dr.IsDBNull(25))
                            notification.IdActivite = dr.GetInt32(25);
                        else
                            notification.IdActivite = 0;
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return notification;
                }
            }

            /// <summary>
            /// Adds or removes a user's membership in one group. When value is false the pair is
            /// deleted, and deleting an absent pair does nothing. When value is true the pair is
            /// inserted only if it is absent, so repeated calls never create a duplicate.
            /// </summary>
            public void EnregistrerGroupNotif(int idUsager, bool value, global::RENSATIX.Entites.Notification.GroupNotification grp)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUsager;
                    // The enum is sent as its underlying int under an Int16 parameter type.
                    cmd.Parameters.Add("@grp", MySqlConnector.MySqlDbType.Int16).Value = (int)grp;

                    if (!value)
                    {
                        cmd.CommandText = "delete from usager_groupe where idusager = @idUser and idgroupe = @grp;";
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                    else
                    {
                        cmd.CommandText = "select idusager from usager_groupe where idusager = @idUser and idgroupe = @grp;";
                        cmd.Connection.Open();
                        MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                        // HasRows tells whether the pair already exists without reading any row.
                        if (!dr.HasRows)
                        {
                            // The reader is disposed before ExecuteNonQuery because MySqlConnector
                            // refuses to run another command on a connection that still has an
                            // open data reader.
                            dr.Dispose();
                            // An insert without a column list needs a value for every column, so
                            // usager_groupe has exactly these two columns, in the order user id
                            // then group id.
                            cmd.CommandText = "insert into usager_groupe values(@idUser, @grp);";
                            cmd.ExecuteNonQuery();
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }

                }
            }

            /// <summary>
            /// Deletes untreated notifications of type 17 tied to one transaction line. Treated
            /// ones are kept, and nothing happens when none match.
            /// </summary>
            public void DeleteNotifRetourMarchandise(int idLigneTransac, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.CommandText = "delete from notification where type = 17 and traite = 0 and idlignetransaction = @idLigneTransac;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Marks every notification of the given type on a transaction line as treated,
            /// stamping the current local time and the logged-in user's id from Auth.Usager. There
            /// is no traite filter, so rows already treated get their date and user replaced. When
            /// no row matches, nothing changes.
            /// </summary>
            public void NotificationTraite(int idLigneTransaction, global::RENSATIX.Entites.Notification.TypeNotification type)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;

                    cmd.Parameters.Add("@traite", MySqlConnector.MySqlDbType.Int32).Value = 1;
                    cmd.Parameters.Add("@dateTraite", MySqlConnector.MySqlDbType.Date).Value = DateTime.Now;
                    cmd.Parameters.Add("@traitePar", MySqlConnector.MySqlDbType.Int32).Value = Auth.Usager.Id;
                    cmd.CommandText = "update notification set traite = @traite, datetraite = @dateTraite, traitepar = @traitePar where idlignetransaction = @idLigneTransac and type = @type;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns true when at least one notification exists for the line and type, whether
            /// treated or not. HasRows answers without reading any row.
            /// </summary>
            public bool ExistParIdLigneTransacEtTypeNotif(int idLigneTransaction, global::RENSATIX.Entites.Notification.TypeNotification type, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
                    cmd.CommandText = "select id from notification where idlignetransaction = @idLigneTransac and type = @type";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                    bool stat = dr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return stat;
                }
            }

            /// <summary>
            /// Matches the product id against the valeur_modifie column and counts only untreated
            /// rows.
            /// </summary>
            public bool ExistParIdProduitEtTypeNotif(int idProd, global::RENSATIX.Entites.Notification.TypeNotification type)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProd;
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
                    cmd.CommandText = "select id from notification where valeur_modifie = @idProd and type = @type and traite = 0;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                    bool stat = dr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return stat;
                }

            }

            /// <summary>
            /// Returns true for any notification with this reference and type, whatever its
            /// treatment state.
            /// </summary>
            public bool ExistParNumReferenceEtTypeNotif(string num, global::RENSATIX.Entites.Notification.TypeNotification type)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
                    cmd.CommandText = "select id from notification where numeroreference = @num and type = @type;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                    bool stat = dr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return stat;
                }
            }

            /// <summary>
            /// Narrower than ExistParNumReferenceEtTypeNotif: the notification must also be
            /// untreated and addressed to the given user through AUsager.
            /// </summary>
            public bool ExistNonTraiteParNumReferenceEtTypeNotif(string num, global::RENSATIX.Entites.Notification.TypeNotification type, int idusager, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
                    cmd.Parameters.Add("@usager", MySqlConnector.MySqlDbType.Int32).Value = idusager;
                    cmd.CommandText = "select id from notification where numeroreference = @num and type = @type and AUsager = @usager and Traite = 0;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                    bool stat = dr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return stat;
                }
            }

            /// <summary>
            /// Returns the date of the type 23 notification with the highest id for the reference.
            /// When none exists it returns new DateTime(1, 1, 1), which equals DateTime.MinValue
            /// and marks the no-match case.
            /// </summary>
            public DateTime GetDateSuiviLivraison(string numReference)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numReference;
                    cmd.CommandText = "select date from notification where numeroreference = @num and type = 23 order by id desc limit 1;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                    DateTime date = new DateTime(1, 1, 1);
                    if (dr.Read())
                        date = dr.GetDateTime(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return date;
                }
            }

            /// <summary>
            /// Deletes every notification with this reference and type, treated or not. No error is
            /// raised when nothing matches.
            /// </summary>
            public void SupprimerNotifParRefEtType(string numRef, global::RENSATIX.Entites.Notification.TypeNotification type, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numRef;
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
                    cmd.CommandText = "delete from notification where numeroreference = @num and type = @type;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
    }
}
