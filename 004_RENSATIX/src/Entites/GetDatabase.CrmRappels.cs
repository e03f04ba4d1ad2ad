/*
 * Reads and updates CRM reminder data in a MySQL database: per-user mail file entries, mail
 * permissions, the refresh timestamp, several kinds of per-user reminders (transaction reminders,
 * supplier notes, schedule reminders, supplier attestations) and client activity reminders. Each
 * method that builds SQL here opens its own Connexion inside a using block and binds typed
 * parameters. It reads any rows by column position into domain objects, then clears the parameters
 * and closes the connection before returning. The reminder readers share a futur flag: false
 * appends a date filter so only reminders due by the current time come back, while true also
 * returns future ones. The two UpdateActivite overloads refresh an activity from its next pending
 * note, or from its latest note when none is pending, then save it.
 */
using RENSATIX.Comptabilite;
using RENSATIX.CRM;
using System;
using System.Collections.Generic;
using static RENSATIX.Comptabilite.Client;
using Activite = RENSATIX.Comptabilite.Client.Activite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Crm
        {

            /// <summary>
            /// Returns one user's mail file entries ordered by file name, with the user's name
            /// taken from the usager join; an unknown user gives an empty list. Columns 0, 1, 2 and
            /// 4 of the parameter table feed the constructor and column 5 is NomUsager, so a change
            /// to that table's column order or count shifts these indices.
            /// </summary>
            public List<ParametreCrm.FichierPST> GetLstFichiersPSTparIdUsager(int idusager)
            {
                using (Connexion cn = new Connexion(true))
                {
                    var commande = cn.MySqlCommande;
                    commande.Parameters.Add("@idUsager", MySqlConnector.MySqlDbType.Int32).Value = idusager;
                    commande.CommandText = "select p.*,u.NomUsager from parametres_crm_fichier_thunderbird " +
                                            " as p join usager as u on u.Id = p.idusager " +
                                            "where p.idusager = @idUsager order by nom_fichier;";
                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    List<ParametreCrm.FichierPST> lstpsts = new List<ParametreCrm.FichierPST>();
                    while (reader.Read())
                    {
                        ParametreCrm.FichierPST pst = new ParametreCrm.FichierPST(reader.GetInt32(0), reader.GetString(1),
                                                                                    reader.GetString(2), reader.GetInt32(4));
                        pst.NomUsager = reader.GetString(5);
                        lstpsts.Add(pst);
                    }
                    commande.Parameters.Clear();
                    commande.Connection.Close();

                    return lstpsts;
                }
            }

            /// <summary>
            /// Writes the given timestamp into dernier_refresh_pst_file of the parametres_crm row
            /// whose id is 1. Only that single settings row is touched, and nothing changes if that
            /// row does not exist.
            /// </summary>
            public void UpdateDernierRefreshPSTFile(DateTime date)
            {
                using (Connexion cn = new Connexion(true))
                {
                    var commande = cn.MySqlCommande;
                    commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = date;
                    commande.CommandText = "update parametres_crm set dernier_refresh_pst_file = @date where idparametres_crm = 1;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Loads every row of parametre_permission_courriels with no filter or ordering, so the
            /// list order is whatever the server returns. Columns 0 and 1 are read as integers and
            /// columns 2 and 3 as strings.
            /// </summary>
            public List<ParametreCrm.PermissionCourriel> GetLstPermissions()
            {
                using (Connexion cn = new Connexion(true))
                {
                    var commande = cn.MySqlCommande;
                    commande.CommandText = "select * from parametre_permission_courriels;";
                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    List<ParametreCrm.PermissionCourriel> lstpermissions = new List<ParametreCrm.PermissionCourriel>();
                    while (reader.Read())
                    {
                        ParametreCrm.PermissionCourriel permission = new ParametreCrm.PermissionCourriel(reader.GetInt32(0),
                                                                                   reader.GetInt32(1),
                                                                                   reader.GetString(2),
                                                                                   reader.GetString(3));
                        lstpermissions.Add(permission);
                    }
                    commande.Parameters.Clear();
                    commande.Connection.Close();
                    return lstpermissions;
                }
            }



            /// <summary>
            /// Refreshes an activity's status, due date, note text, note id and category from its
            /// notes, then stamps DateModification and calls Update. This overload goes through
            /// GetDatabase, while the overload below does the same work through GetDatabase2 on a
            /// command supplied by the caller.
            /// </summary>
            public void UpdateActivite(Activite activite)
            {

                // A null result means there is no next note and selects the fallback branch below.
                Note note = Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(activite.IdActivite);

                if (note != null)
                {
                    activite.Statut = note.StatutNote;
                    activite.DateDu = note.DateNote;
                    activite.Details_note = note.Corps;
                    activite.IdNote = note.IdNote;
                    activite.Categorie = note.CategoryNote;
                }
                else
                {
                    // Without a next note the activity is marked complete and its due date
                    // cleared. The text, id and category then come from the latest note, whose
                    // fields are used without a null check, so the activity must have at least one
                    // note here.
                    activite.Statut = Activite.Status.complete;
                    activite.DateDu = null;
                    Note cmpnote = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(activite.IdActivite);
                    activite.Details_note = cmpnote.Corps;
                    activite.IdNote = cmpnote.IdNote;
                    activite.Categorie = cmpnote.CategoryNote;
                }

                // DateModification is set before Update so that the new timestamp is on the object
                // when the save runs.
                activite.DateModification = DateTime.Now;
                activite.Update();
            }

            /// <summary>
            /// Same refresh as the overload above, but both note lookups and the final Update2 run
            /// on the caller's MySqlCommand. The caller therefore owns that command and its
            /// connection, and it must stay usable across all three calls.
            /// </summary>
            public void UpdateActivite(MySqlConnector.MySqlCommand commande, Activite activite)
            {
                Note note = Singleton.GetInstance.GetDatabase2.GetClient.GetProchaineNoteParIdActivite(commande, activite.IdActivite);

                if (note != null)
                {
                    activite.Statut = note.StatutNote;
                    activite.DateDu = note.DateNote;
                    activite.Details_note = note.Corps;
                    activite.IdNote = note.IdNote;
                    activite.Categorie = note.CategoryNote;
                }
                else
                {
                    activite.Statut = Activite.Status.complete;
                    activite.DateDu = null;
                    Note cmpnote = Singleton.GetInstance.GetDatabase2.GetClient.GetLastNoteParIdActivite(commande, activite.IdActivite);
                    activite.Details_note = cmpnote.Corps;
                    activite.IdNote = cmpnote.IdNote;
                    activite.Categorie = cmpnote.CategoryNote;
                }

                activite.DateModification = DateTime.Now;
                activite.Update2(commande);
            }


            /// <summary>
            ///  Parametre database et address sont a null par defaut pour se connecter a la db par defaut,
            ///  sinon, les valeurs sont passees pour se connecter a une autre db.
            /// </summary>
            public List<Transaction.Rappel> GetLstRappelATraiterParUsager(int idUser, bool futur, bool pooling = true, string database = null, string address = null)
            {
                // The Connexion is built from database, address and pooling. The same three values
                // are also forwarded to every per-reminder lookup below.
                using (Connexion cn = new Connexion(database, address, pooling))
                {
                    var commande = cn.MySqlCommande;
                    commande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUser;
                    commande.CommandText = "select * from transactions_rappel where idusager = @idUser ";

                    // With futur false, the current time is bound and only reminders dated on or
                    // before it are kept. With futur true the statement has no date bound and no
                    // terminating semicolon.
                    if (!futur)
                    {
                        commande.Parameters.Add("@now", MySqlConnector.MySqlDbType.DateTime).Value = DateTime.Now;
                        commande.CommandText += "and date <= @now; ";
                    }

                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    List<Transaction.Rappel> lstrappel = new List<Transaction.Rappel>();
                    // A separate GetDatabase instance serves the transaction and client lookups
                    // made for each row while this reader is still open.
                    GetDatabase get = new GetDatabase();

                    while (reader.Read())
                    {
                        // Column 5 may be NULL, so the stored delay is read as a nullable int
                        // before construction. It can be replaced below by the delay computed from
                        // the date.
                        int? retard = null;
                        if (!reader.IsDBNull(5))
                            retard = reader.GetInt32(5);
                        Transaction.Rappel rappel = new Transaction.Rappel(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDateTime(3), reader.GetString(4).Trim(), retard, reader.GetInt32(6));

                        // Only a positive IdTransaction ties the reminder to a transaction. A
                        // value of zero or below leaves the reference and the client details as
                        // empty strings rather than null.
                        if (rappel.IdTransaction > 0)
                        {
                            rappel.ReferenceTransaction = get.GetFacturation.GetReferenceParTransac(rappel.IdTransaction, database, address, pooling).ToString();
                        }
                        else
                        {
                            rappel.ReferenceTransaction = "";
                        }

                        // For a linked reminder, the transaction and its client are fetched to
                        // build a two-part text: "Reference - Name - " on the first line, then the
                        // four ExpedieA lines separated by tabs. A company client shows only Nom,
                        // and any other type shows Prenom then Nom. Trim removes the trailing tabs
                        // left when the last address lines are empty.
                        if (rappel.IdTransaction > 0)
                        {
                            Entites.Transaction tran = get.GetFacturation.GetTransactionParId(rappel.IdTransaction, database, address, pooling);
                            RENSATIX.Comptabilite.Client cli = get.GetClient.GetClientParId(tran.IdClient, database, address, pooling);
                            string info = string.Empty;


                            info = string.Format("{0} - {1} - ", tran.Reference, cli.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? cli.Nom : cli.Prenom + " " + cli.Nom);
                            info += string.Format("\n{0}", tran.ExpedieA1);
                            info += string.Format("\t{0}", tran.ExpedieA2);
                            info += string.Format("\t{0}", tran.ExpedieA3);
                            info += string.Format("\t{0}", tran.ExpedieA4);

                            rappel.DetailsClient = info.Trim();
                        }
                        else
                        {
                            rappel.DetailsClient = "";
                        }

                        // The delay in whole days is recomputed from the reminder date, and
                        // TimeSpan.Days truncates toward zero. A reminder 2 days 5 hours old gets
                        // Retard 2. One due 6 hours from now gives 0 and still gets Retard 0. One
                        // due 3 days ahead gives -3 and keeps the value read from column 5.
                        int nbjours = (DateTime.Now - rappel.Date).Days;
                        if (!(nbjours < 0))
                            rappel.Retard = nbjours;

                        lstrappel.Add(rappel);
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return lstrappel;
                }
            }

            /// <summary>
            ///  Parametre database et address sont a null par defaut pour se connecter a la db par defaut,
            ///  sinon, les valeurs sont passees pour se connecter a une autre db.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur.Note> GetLstRappelFournisseur(int idUser, bool futur, bool pooling = true, string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address, pooling))
                {
                    var commande = cn.MySqlCommande;
                    commande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUser;
                    commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = DateTime.Now;
                    commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int32).Value = 0;
                    // Only type 0 notes that have a reminder date and are assigned to this user
                    // are selected. With futur false, the reminder must also be due by now.
                    commande.CommandText = "select n.*, f.nom from fournisseur_s_note as n join fournisseur_s as f on f.idfournisseur = n.idfournisseur where n.type = @type and n.date_rappel is not null and n.idusager_rappel = @idUser ";

                    if (!futur)
                    {
                        commande.CommandText += "and n.date_rappel <= @date; ";
                    }

                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    List<RENSATIX.Comptabilite.Fournisseur.Note> lstnote = new List<RENSATIX.Comptabilite.Fournisseur.Note>();

                    while (reader.Read())
                    {
                        // Columns 0 to 7 feed the constructor: column 6 is cast to the note Type
                        // enum and column 7 is converted from a small integer to bool, where zero
                        // is false and anything else is true. Column 10 holds a compressed
                        // attachment that is decompressed only when present, and column 11 is the
                        // supplier name from the join.
                        RENSATIX.Comptabilite.Fournisseur.Note note = new RENSATIX.Comptabilite.Fournisseur.Note(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetString(4), reader.GetDateTime(5), (RENSATIX.Comptabilite.Fournisseur.Note.Type)reader.GetInt16(6), Convert.ToBoolean(reader.GetInt16(7)), null);
                        if (!reader.IsDBNull(8)) note.DateRappel = reader.GetDateTime(8);
                        note.IdUsagerRappel = reader.GetInt32(9);
                        if (!reader.IsDBNull(10))
                            note.PieceJointe = Methodes.DeCompressByteArray((byte[])reader.GetValue(10));
                        note.Fournisseur = reader.GetString(11);
                        note.DetailsClient = string.Format("{0} - {1}", note.Fournisseur, note.Titre);

                        // The delay counts from midnight of the reminder day rather than from its
                        // exact time. A reminder today at 15:00 read at 10:00 gives 10 hours, so
                        // Days is 0 and Retard is 0. One due yesterday at 23:00 read today at
                        // 01:00 gives 25 hours, so Days is 1.
                        int nbjours = (DateTime.Now - note.DateRappel.Value.Date).Days;
                        if (!(nbjours < 0))
                            note.Retard = nbjours;

                        lstnote.Add(note);
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return lstnote;
                }
            }

            /// <summary>
            ///  Parametre database et address sont a null par defaut pour se connecter a la db par defaut,
            ///  sinon, les valeurs sont passees pour se connecter a une autre db.
            /// </summary>
            public List<Entites.Horaire.HoraireRappel> GetLstRappelHoraire(int idUser, bool futur, bool pooling = true, string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address, pooling))
                {
                    var commande = cn.MySqlCommande;
                    commande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUser;
                    commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = DateTime.Now;
                    // Each schedule reminder is inner-joined to its schedule and client, while
                    // details and transaction are left-joined so reminders without them still
                    // appear with NULL comment, reference and transaction id. The client name is
                    // nom alone (empty if null) when type_client is 1, otherwise prenom and nom
                    // joined by a space; CONCAT yields NULL if either part is NULL.
                    commande.CommandText = "SELECT hr.idhoraire, hr.idusager, hr.date_rappel, hd.commentaire, t.reference, " +
                                            " IF(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(c.prenom, ' ', c.nom)) AS NomClient," +
                                            " h.idtransaction " +
                                            "FROM horaire_rappel AS hr JOIN horaire AS h ON hr.idhoraire = h.idhoraire " +
                                            "LEFT JOIN horaire_detail AS hd ON h.idhoraire = hd.idhoraire " +
                                                    " LEFT JOIN transactions AS t ON h.idtransaction = t.idtransactions " +
                                                    "JOIN client_s AS c ON h.idclient = c.idclient" +
                                            " WHERE hr.idusager = @idUser ";

                    if (!futur)
                    {
                        // No semicolon here, because further conditions and the GROUP BY are
                        // appended after this.
                        commande.CommandText += "and hr.date_rappel <= @date ";
                    }

                    // A detail without a start date always passes. Otherwise only the date part of
                    // date_debut is compared with the current datetime, so a detail starting later
                    // today still passes because its midnight is before now.
                    commande.CommandText += " and if(hd.date_debut is null,1=1,date(hd.date_debut) <= @date) ";
                    // The left join on horaire_detail can yield several rows per schedule, and
                    // grouping keeps one row per idhoraire. Ordering by date_rappel puts the
                    // oldest reminder first.
                    commande.CommandText += " GROUP BY hr.idhoraire ORDER BY hr.date_rappel ASC;";

                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    List<Entites.Horaire.HoraireRappel> lstnote = new List<Entites.Horaire.HoraireRappel>();

                    while (reader.Read())
                    {
                        Entites.Horaire.HoraireRappel rappel = new Entites.Horaire.HoraireRappel(reader.GetInt32(0), reader.GetInt32(1),
                                                                                reader.GetDateTime(2));
                        // Columns 3 to 6 can be NULL because of the left joins or the CONCAT, so
                        // each is checked and mapped to null instead of being read directly.
                        rappel.Commentaire = reader.IsDBNull(3) ? null : reader.GetString(3);
                        rappel.Reference = reader.IsDBNull(4) ? (int?)null : reader.GetInt32(4);
                        rappel.NomClient = reader.IsDBNull(5) ? null : reader.GetString(5);
                        rappel.IdTransaction = reader.IsDBNull(6) ? (int?)null : reader.GetInt32(6);

                        lstnote.Add(rappel);
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return lstnote;
                }
            }

            /// <summary>
            ///  Parametre database et address sont a null par defaut pour se connecter a la db par defaut,
            ///  sinon, les valeurs sont passees pour se connecter a une autre db.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur.Attestation> GetLstRappelAttestationFournisseur(int idUser, bool futur, bool pooling = true, string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address, pooling))
                {
                    var commande = cn.MySqlCommande;
                    commande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUser;
                    commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = DateTime.Now;
                    commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int32).Value = 0;
                    // Only attestations assigned to this user with rappel_traiter 0 are read.
                    // Column 12 is the supplier label: nom alone when nom_affichage is empty or
                    // null, otherwise "nom - nom_affichage".
                    commande.CommandText = "select att.*, if (f.nom_affichage = '' or f.nom_affichage is null, f.nom, concat(f.nom, ' - ', f.nom_affichage)) from fournisseur_s_attestation as att join fournisseur_s as f on f.idfournisseur = att.idfournisseur where att.idusager_rappel = @idUser and att.rappel_traiter = 0 ";

                    if (!futur)
                    {
                        commande.CommandText += "and att.date_rappel <= @date; ";
                    }

                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    List<RENSATIX.Comptabilite.Fournisseur.Attestation> lstatt = new List<RENSATIX.Comptabilite.Fournisseur.Attestation>();
                    while (reader.Read())
                    {
                        RENSATIX.Comptabilite.Fournisseur.Attestation attestation = new RENSATIX.Comptabilite.Fournisseur.Attestation(reader.GetInt32(0), reader.GetInt32(1));
                        attestation.DateRecu = reader.GetDateTime(2);
                        attestation.DateEcheance = reader.GetDateTime(3);
                        if (!reader.IsDBNull(4))
                            attestation.DateValidation = reader.GetDateTime(4);
                        if (!reader.IsDBNull(5))
                            attestation.Note = reader.GetString(5);
                        // Column 6 is cast to the Statut enum, and column 9, a small integer,
                        // becomes RappelTraiter through Convert.ToBoolean.
                        attestation.StatutAttestation = (RENSATIX.Comptabilite.Fournisseur.Attestation.Statut)reader.GetInt16(6);
                        if (!reader.IsDBNull(7))
                            attestation.PieceJointe = reader.GetString(7);
                        attestation.IdUsagerRappel = reader.GetInt32(8);
                        attestation.RappelTraiter = Convert.ToBoolean(reader.GetInt16(9));
                        if (!reader.IsDBNull(10))
                            attestation.DateRappel = reader.GetDateTime(10);
                        // The attachment file in column 11 is stored compressed and is
                        // decompressed only when not NULL. Column 7 is kept as a plain string.
                        if (!reader.IsDBNull(11))
                            attestation.FichierPieceJointe = Methodes.DeCompressByteArray((byte[])reader.GetValue(11));
                        attestation.Fournisseur = reader.GetString(12);
                        // The reminder text starts with an English or French label chosen by
                        // Langue.IsAnglais, then the long form of DateEcheance, then a blank line
                        // and the note. A null Note formats as empty text.
                        attestation.DetailsRappel = string.Format("{0} : {1}\n\n{2}", Langue.IsAnglais() ? "Due date" : "Date d'échéance", attestation.DateEcheance.ToLongDateString(), attestation.Note);

                        // This is the same whole-day delay as in the other readers, measured from
                        // the exact reminder time. A reminder more than a day ahead gives a
                        // negative count, and Retard is not set here.
                        int nbjours = (DateTime.Now - attestation.DateRappel).Days;
                        if (!(nbjours < 0))
                            attestation.Retard = nbjours;

                        lstatt.Add(attestation);
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return lstatt;
                }
            }

            /// <summary>
            /// Returns the most recent note of the activity by n.date, joined to its reminder row,
            /// or null when no row matches. Because the join is inner, a note without a reminder
            /// row also gives null. Status comes from column 10, category from column 13 and the
            /// optional note date from column 9 of the joined row.
            /// </summary>
            public RENSATIX.Comptabilite.Client.Note GetLastNoteParIdActivite(int idactivite)
            {
                using (Connexion cn = new Connexion(true))
                {
                    var commande = cn.MySqlCommande;
                    commande.Parameters.Add("@idActivite", MySqlConnector.MySqlDbType.Int32).Value = idactivite;
                    commande.CommandText = "select * from client_s_note as n " +
                                            "join client_s_note_rappel as r on n.idactivite = r.idnote_rappel  where n.idactivite = @idActivite order by n.date desc limit 1";
                    commande.Connection.Open();

                    var reader = commande.ExecuteReader();
                    Note note = null;

                    if (reader.Read())
                    {
                        note = new RENSATIX.Comptabilite.Client.Note(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2),
                                        reader.GetString(3), reader.GetDateTime(4), (RENSATIX.Comptabilite.Client.Note.Type)reader.GetInt16(5),
                                        Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7), null, (Activite.Status)
                                        reader.GetInt16(10), (Activite.Category)reader.GetInt16(13));

                        if (!reader.IsDBNull(9))
                        {
                            note.DateNote = reader.GetDateTime(9);
                        }
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return note;
                }
            }

            /// <summary>
            /// Returns the client activities whose reminder is assigned to the user. Each row adds
            /// PJ, a count of the activity's attachments in client_s_note_pj, and DR, the reminder
            /// date. With futur false, only reminders due by now are kept.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.Activite> GetLstNoteRappel(int idUser, bool futur)
            {
                using (Connexion cn = new Connexion(true))
                {
                    var commande = cn.MySqlCommande;
                    commande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idUser;
                    commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = DateTime.Now;
                    commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int32).Value = 0;
                    commande.CommandText = "select a.*,(select count(pj.idnote) from client_s_note_pj as pj where pj.idnote = a.idactivite) PJ,date_rappel DR from client_s_activite as a join client_s_note_rappel as r on a.idactivite = r.idnote_rappel where r.idusager_rappel = @idUser ";

                    if (!futur)
                    {
                        commande.CommandText += "and date_rappel <= @date; ";
                    }

                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    List<RENSATIX.Comptabilite.Client.Activite> lstnote = new List<RENSATIX.Comptabilite.Client.Activite>();

                    while (reader.Read())
                    {
                        // Columns 2 and 1 are passed to the constructor in that order. Column 3 is
                        // cast to Category, 4 to Status and 7 to TypeActivite, column 5 is read as
                        // a date and column 8 as an int. The due date in column 6 is set only when
                        // not NULL.
                        RENSATIX.Comptabilite.Client.Activite note = new RENSATIX.Comptabilite.Client.Activite(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(1),
                            (Activite.Category)reader.GetInt16(3), (Activite.Status)reader.GetInt16(4), (Activite.TypeActivite)reader.GetInt16(7), reader.GetDateTime(5),
                            reader.GetInt32(8));

                        if (!reader.IsDBNull(6))
                        {
                            note.DateDu = reader.GetDateTime(6);
                        }

                        // Column 9 is the PJ attachment count, so any count above zero, for
                        // example 3, sets HasPieceJointe to true, and 0 sets it to false.
                        if (reader.GetInt32(9) > 0)
                        {
                            note.HasPieceJointe = true;
                        }
                        else
                        {
                            note.HasPieceJointe = false;
                        }

                        // Column 10 is DR, the reminder date, and it is set only when not NULL.
                        if (!reader.IsDBNull(10))
                            note.DateRappel = reader.GetDateTime(10);

                        lstnote.Add(note);
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return lstnote;
                }
            }
        }
    }
}
