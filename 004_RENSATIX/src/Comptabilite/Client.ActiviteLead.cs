/*
 * Reads and writes client activities in the client_s_activite table and leads in the
 * client_s_activite_lead table through MySqlConnector. It also supplies the enums whose integer
 * values are stored in those tables, bilingual display strings for lead values, and comparers for
 * sorting activity lists. Most database methods come in pairs. One overload opens its own
 * Connexion, runs a single statement and closes it. The other uses a MySqlCommand the caller
 * supplies and never opens or closes its connection, so several writes can share one connection.
 * Every method binds parameters, sets CommandText and executes, then clears the parameters so the
 * command can be reused. Regroupement is a small holder of client grouping data.
 */
using MySqlConnector;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class Activite
        {
            #region Propriétés

            /// <summary>
            /// Values 0 to 4 match the first five members of Status, so casting between the two
            /// enums keeps the same meaning.
            /// </summary>
            public enum StatusAfficher

            {
                nonSpecifie,
                actionRequise,
                enCours,
                prioritaire,
                arecontacter,
            }

            /// <summary>
            /// The first five values are 0 to 4 as in Status, and the explicit 12 makes avisera,
            /// backorder and reserve equal 12, 13 and 14, the same numbers they have in Status. A
            /// cast between the two enums therefore maps these members one to one.
            /// </summary>
            public enum StatusAfficherBonCommande

            {
                nonSpecifie,
                actionRequise,
                enCours,
                prioritaire,
                arecontacter,
                avisera = 12,
                backorder,
                reserve
            }

            /// <summary>
            /// The explicit 2 and 4 make suivi = 2, projet = 4, appel = 5, email = 6 and tache = 7,
            /// which are the same numbers these members have in Category.
            /// </summary>
            public enum CategorySuivi

            {
                suivi = 2,
                projet = 4,
                appel,
                email,
                tache,
            }

            /// <summary>
            /// Values 0 to 3 line up with the first four members of Category.
            /// </summary>
            public enum CategoryAfficher
            {
                nouveauLead,
                note,
                suivi,
                rencontre
            }

            /// <summary>
            /// Stored as a number in the categorie column through an (int) cast, so inserting or
            /// reordering members changes what existing rows mean.
            /// </summary>
            public enum Category
            {
                nouveauLead,
                note,
                suivi,
                rencontre,
                projet,
                appel,
                email,
                tache,
                prDevis,
                noteAuto,
                aucun,
                non_specifiee,
                piceJointe,
                rencontreTelephonique
            }

            /// <summary>
            /// Stored as a number in the statut column; GetlstActivitesAtraiter compares rows
            /// against complete (5) and annule (6).
            /// </summary>
            public enum Status
            {
                nonSpecifie,
                actionRequise,
                enCours,
                prioritaire,
                arecontacter,
                complete,
                annule,
                enAttente,
                avenir,
                reporter,
                entransit,
                ouvert,
                avisera,
                backorder,
                reserve,
                migrationavenir,
                migrationarriere,
                avenirprospection,
                avenircontact,
                arriereprospection,
                au_dossier,
                proposition_envoyee,
                nouveau_contact,
                propriete_dassurance
            }

            /// <summary>
            /// The explicit numbers give activiteGenerales 0, transaction 1, appelService 2,
            /// echantillon 3, bonRetour 4, boncommande 5, bonRetourClient 6, none 7 and
            /// rdvAppelService 8. The query in GetlstActivitesAtraiter leaves out type_activite 2,
            /// 4 and 6, and UpdateNewLeadAtransaction writes the literal 1.
            /// </summary>
            public enum TypeActivite
            {
                activiteGenerales,
                transaction,
                appelService,
                bonRetour = 4,
                echantillon = 3,
                boncommande = 5,
                bonRetourClient,
                none,
                rdvAppelService
            }

            /// <summary>
            /// Rewrites every column of the activity row from the current property values on the
            /// caller's command, which must already have an open connection. date_modification
            /// takes DateModification as it stands rather than the current time, and IdTypeActivite
            /// goes into the idtransaction column. The database, address and pooling arguments are
            /// not read here.
            /// </summary>
            public void Update2(MySqlCommand commande, string database = null, string address = null, bool pooling = true)

            {
                commande.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = IdActivite;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = IdTypeActivite;
                commande.Parameters.Add("@categorie", MySqlDbType.Int16).Value = (int)Categorie;
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
                commande.Parameters.Add("@dateModif", MySqlDbType.DateTime).Value = DateModification;
                commande.Parameters.Add("@dateDu", MySqlDbType.Date).Value = DateDu;
                commande.Parameters.Add("@typeActivite", MySqlDbType.Int16).Value = TypeAct;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@details", MySqlDbType.Text).Value = Details_note;
                commande.Parameters.Add("@idnote", MySqlDbType.Int32).Value = IdNote;
                commande.CommandText = "update client_s_activite set idclient = @idClient,idtransaction = @idTransaction,categorie = @categorie, statut = @statut,date_modification = @dateModif,date_du = @dateDu, type_activite = @typeActivite, idusager = @idusager,details_list = @details,id_note = @idnote where idactivite = @idActivite;";
                commande.ExecuteNonQuery();
                // Clearing the parameters lets the next statement on the same command add
                // @idActivite and the other names again from an empty list.
                commande.Parameters.Clear();
            }


            /// <summary>
            /// Opens its own connection and writes only statut, date_du, details_list, idusager,
            /// categorie and id_note. idclient, idtransaction, date_modification and type_activite
            /// keep their stored values.
            /// </summary>
            public void UpdateDansMenu(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion laConnexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand Cmd = laConnexion.MySqlCommande;
                    Cmd.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = IdActivite;
                    Cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
                    Cmd.Parameters.Add("@dateDu", MySqlDbType.Date).Value = DateDu;
                    Cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    Cmd.Parameters.Add("@details", MySqlDbType.Text).Value = Details_note;
                    Cmd.Parameters.Add("@categorie", MySqlDbType.Int16).Value = (int)Categorie;
                    Cmd.Parameters.Add("@idnote", MySqlDbType.Int32).Value = IdNote;
                    Cmd.CommandText = "update client_s_activite set  statut = @statut,date_du = @dateDu,details_list = @details,idusager = @idusager,categorie = @categorie,id_note = @idnote where idactivite = @idActivite;";
                    Cmd.Connection.Open();
                    Cmd.ExecuteNonQuery();
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();
                }
            }


            /// <summary>
            /// Links the activity to the transaction idtransaction. It sets type_activite to 1
            /// (TypeActivite.transaction) and stamps date_modification with the current local time.
            /// details_list and id_note are left as they are in the row.
            /// </summary>
            public void UpdateNewLeadAtransaction(int idtransaction, string database = null, string address = null)
            {
                using (Connexion laConnexion = new Connexion(database, address))
                {
                    MySqlCommand Cmd = laConnexion.MySqlCommande;
                    Cmd.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = IdActivite;
                    Cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    Cmd.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idtransaction;
                    Cmd.Parameters.Add("@categorie", MySqlDbType.Int16).Value = (int)Categorie;
                    Cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
                    Cmd.Parameters.Add("@dateModif", MySqlDbType.DateTime).Value = DateTime.Now;
                    Cmd.Parameters.Add("@dateDu", MySqlDbType.Date).Value = DateDu;
                    Cmd.Parameters.Add("@typeActivite", MySqlDbType.Int16).Value = 1;
                    Cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    Cmd.CommandText = "update client_s_activite set idclient = @idClient,idtransaction = @idTransaction,categorie = @categorie, statut = @statut,date_modification = @dateModif,date_du = @dateDu, type_activite = @typeActivite, idusager = @idusager where idactivite = @idActivite;";
                    // The in-memory IdTypeActivite is assigned before the statement runs, so it
                    // already holds the new transaction id if ExecuteNonQuery throws.
                    IdTypeActivite = idtransaction;
                    Cmd.Connection.Open();
                    Cmd.ExecuteNonQuery();
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();
                }
            }


            /// <summary>
            /// Same update as the overload above, but on the caller's command. The caller opens and
            /// closes the connection, so this can share it with other writes, for example inserting
            /// the transaction first.
            /// </summary>
            public void UpdateNewLeadAtransaction(MySqlCommand commande, int idtransaction)
            {
                commande.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = IdActivite;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idtransaction;
                commande.Parameters.Add("@categorie", MySqlDbType.Int16).Value = (int)Categorie;
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
                commande.Parameters.Add("@dateModif", MySqlDbType.DateTime).Value = DateTime.Now;
                commande.Parameters.Add("@dateDu", MySqlDbType.Date).Value = DateDu;
                commande.Parameters.Add("@typeActivite", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                commande.CommandText = "update client_s_activite set idclient = @idClient,idtransaction = @idTransaction,categorie = @categorie, statut = @statut,date_modification = @dateModif,date_du = @dateDu, type_activite = @typeActivite, idusager = @idusager where idactivite = @idActivite;";
                IdTypeActivite = idtransaction;
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns the activities that still need attention, each with its id, due date,
            /// details, type, user, category and current note id. Rows of type 2, 4 and 6 are
            /// skipped. Opens and closes its own connection.
            /// </summary>
            public static List<Activite> GetlstActivitesAtraiter(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion laConnexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand Cmd = laConnexion.MySqlCommande;
                    Cmd.Parameters.Add("@complete", MySqlDbType.Int16).Value = (int)Status.complete;
                    Cmd.Parameters.Add("@annule", MySqlDbType.Int16).Value = (int)Status.annule;
                    // NoteEnCours counts the activity's notes with statut 0. ProchainIdNote is one
                    // row taken by LIMIT 1 from the union of up to four candidates: an open note
                    // dated today, the oldest open note dated before today, the earliest dated
                    // after today, and one undated. HAVING, which MySQL lets refer to these
                    // aliases, keeps completed or cancelled activities only if NoteEnCours > 0. It
                    // keeps an activity only if the chosen note differs from id_note. Example: a
                    // completed activity with two open notes passes the first test; if
                    // ProchainIdNote is 17 and id_note is also 17, the row is dropped. ifnull
                    // turns a missing note into 0, so an activity with no open note and id_note 0
                    // is dropped too.
                    Cmd.CommandText = "select idactivite,date_du,details_list,type_activite,idusager,categorie,id_note,(select count(idclient_note) from client_s_note as n where n.idactivite = a.idactivite and n.statut = 0) NoteEnCours,a.statut,(SELECT idclient_note FROM ((SELECT *FROM client_s_note AS n WHERE n.idactivite = a.idactivite AND n.statut = 0 AND n.date_note = DATE(CURDATE()) ORDER BY n.date_note LIMIT 1) UNION DISTINCT (SELECT *FROM client_s_note AS n WHERE n.idactivite = a.idactivite AND n.statut = 0 AND n.date_note < DATE(CURDATE()) ORDER BY n.date_note LIMIT 1) UNION DISTINCT (SELECT *FROM client_s_note AS n WHERE n.idactivite = a.idactivite AND n.statut = 0 AND n.date_note > DATE(CURDATE()) ORDER BY n.date_note LIMIT 1) UNION DISTINCT (SELECT *FROM client_s_note AS n WHERE n.idactivite = a.idactivite AND n.statut = 0 AND n.date_note IS NULL ORDER BY n.date_note LIMIT 1)) AS selection LIMIT 1) ProchainIdNote from client_s_activite as a where type_activite != 2 and type_activite != 4 and type_activite != 6 having if(a.statut = @complete or a.statut = @annule,NoteEnCours > 0,1=1) and ifnull(ProchainIdNote,0) != a.id_note;";
                    Cmd.Connection.Open();
                    MySqlDataReader reader = Cmd.ExecuteReader();
                    List<Activite> lstActivite = new List<Activite>();
                    while (reader.Read())
                    {
                        // The loop reads columns 0 and 2 to 6 positionally: idactivite,
                        // details_list, type_activite, idusager, categorie and id_note. Column 1
                        // is read below, and NoteEnCours, statut and ProchainIdNote are selected
                        // only for the HAVING filter. Reordering the select list would shift these
                        // indexes.
                        Activite activ = new Activite(reader.GetInt32(0),null,reader.GetString(2),(TypeActivite)reader.GetInt16(3),reader.GetInt32(4),(Category)reader.GetInt16(5),reader.GetInt32(6));
                        // date_du may be NULL; in that case DateDu keeps whatever the constructor
                        // gave it.
                        if (!reader.IsDBNull(1))
                            activ.DateDu = reader.GetDateTime(1);
                        lstActivite.Add(activ);
                    }
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();
                    return lstActivite;
                }
            }

            /// <summary>
            /// Singleton IComparer for non-generic sorts, reached through the Comparer property
            /// because the constructor is private. Two nulls or the same reference compare equal,
            /// and a null sorts before any non-null item.
            /// </summary>
            public sealed class MyComparer : IComparer
            {
                private MyComparer()
                {

                }

                public int Compare(object x, object y)
                {
                    if (x == y)
                        return 0;
                    if (x == null)
                        return -1;
                    if (y == null)
                        return 1;

                    // The object has to be either an Activite or an RENSATIX.Entites.Transaction,
                    // because anything else fails the cast. An Activite sorts by IdTypeActivite
                    // and a transaction by IdTransaction, so mixed lists group by the linked
                    // transaction id.
                    int xEntete = x is Activite ? ((Activite)x).IdTypeActivite : ((RENSATIX.Entites.Transaction)x).IdTransaction;
                    int yEntete = y is Activite ? ((Activite)y).IdTypeActivite : ((RENSATIX.Entites.Transaction)y).IdTransaction;
                    return xEntete.CompareTo(yEntete);
                }

                /// <summary>
                /// Created once when the class is first used and shared by every sort.
                /// </summary>
                public static MyComparer Comparer { get; } = new MyComparer();
            }

            /// <summary>
            /// Orders Activite and Transaction items by their Details text with string.CompareTo,
            /// which compares using the current culture. The null handling is the same as in
            /// MyComparer.
            /// </summary>
            public sealed class MyComparerDetails : IComparer
            {
                private MyComparerDetails()
                {

                }

                public int Compare(object x, object y)
                {
                    if (x == y)
                        return 0;
                    if (x == null)
                        return -1;
                    if (y == null)
                        return 1;

                    // Any item that is not an Activite is cast to Transaction, so a list holding a
                    // third type throws InvalidCastException here.
                    string xdetail = x is Activite ? ((Activite)x).Details : ((RENSATIX.Entites.Transaction)x).Details;
                    string ydetail = y is Activite ? ((Activite)y).Details : ((RENSATIX.Entites.Transaction)y).Details;
                    return xdetail.CompareTo(ydetail);
                }

                public static MyComparerDetails Comparer { get; } = new MyComparerDetails();
            }

            /// <summary>
            /// Orders by client name: Activite.NomClient or Transaction.Client, compared with the
            /// current culture.
            /// </summary>
            public sealed class MyComparerClient : IComparer
            {
                private MyComparerClient()
                {

                }

                public int Compare(object x, object y)
                {
                    if (x == y)
                        return 0;
                    if (x == null)
                        return -1;
                    if (y == null)
                        return 1;

                    string xClient = x is Activite ? ((Activite)x).NomClient : ((RENSATIX.Entites.Transaction)x).Client;
                    string yClient = y is Activite ? ((Activite)y).NomClient : ((RENSATIX.Entites.Transaction)y).Client;
                    return xClient.CompareTo(yClient);
                }

                public static MyComparerClient Comparer { get; } = new MyComparerClient();
            }


            /// <summary>
            /// Orders by date: Activite.DateDuVm or Transaction.DateReq. Both are nullable, and
            /// .Value throws InvalidOperationException for an item without a date, so every
            /// non-null item in the list must carry one.
            /// </summary>
            public sealed class MyComparerDate : IComparer
            {
                private MyComparerDate()
                {

                }

                public int Compare(object x, object y)
                {
                    if (x == y)
                        return 0;
                    if (x == null)
                        return -1;
                    if (y == null)
                        return 1;

                    DateTime xDate = x is Activite ? ((Activite)x).DateDuVm.Value : ((RENSATIX.Entites.Transaction)x).DateReq.Value;
                    DateTime yDate = y is Activite ? ((Activite)y).DateDuVm.Value : ((RENSATIX.Entites.Transaction)y).DateReq.Value;
                    return xDate.CompareTo(yDate);
                }

                public static MyComparerDate Comparer { get; } = new MyComparerDate();
            }

            /// <summary>
            /// Orders by the person responsible: Activite.Usager against Transaction.Vendeur,
            /// compared as culture-sensitive strings.
            /// </summary>
            public sealed class MyComparerUsager : IComparer
            {
                private MyComparerUsager()
                {

                }

                public int Compare(object x, object y)
                {
                    if (x == y)
                        return 0;
                    if (x == null)
                        return -1;
                    if (y == null)
                        return 1;

                    string xusager = x is Activite ? ((Activite)x).Usager : ((RENSATIX.Entites.Transaction)x).Vendeur;
                    string yusager = y is Activite ? ((Activite)y).Usager : ((RENSATIX.Entites.Transaction)y).Vendeur;
                    return xusager.CompareTo(yusager);
                }

                public static MyComparerUsager Comparer { get; } = new MyComparerUsager();
            }


            /// <summary>
            /// Holds one row of client_s_activite_lead, tied to an activity through idActivite.
            /// IdLead is filled in by Insert, and Update and Delete find the row by it.
            /// </summary>
            public class Lead
            {
                public int IdLead { get; set; }

                public TypeLead typeLead { get; set; }
                public string message { get; set; }
                public int idActivite { get; set; }
                public DateTime DateCreation { get; set; }
                public int IdUsager { get; set; }
                public Provenance ProvenanceLead { get; set; }

                /// <summary>
                /// The arguments are assigned in the same order as the properties listed above.
                /// </summary>
                public Lead(int idlead, TypeLead type, string mess, int idact, DateTime date, int idusager, Provenance Provenance)
                {
                    IdLead = idlead;
                    typeLead = type;
                    message = mess;
                    idActivite = idact;
                    DateCreation = date;
                    IdUsager = idusager;
                    ProvenanceLead = Provenance;
                }

                #region Propriétés

                /// <summary>
                /// Latitude, Longitude and Ville_geo are not written by the Insert or Update
                /// methods in this class.
                /// </summary>
                public decimal Latitude { get; set; }
                public decimal Longitude { get; set; }
                public string Ville_geo { get; set; }

                #endregion
                public enum TypeLead
                {
                    /// <summary>
                    /// Stored as a number in type_lead, so the explicit values 4, 6, 7 and 8 must
                    /// stay as they are for existing rows to read back correctly.
                    /// </summary>
                    leadperdu = 4, leadgagne = 6, leadpotentiel = 7, NA = 8
                }

                public enum Provenance
                {
                    /// <summary>
                    /// Implicit numbering gives walkin 0 through courriel 6. assurance = 8 restarts
                    /// the count, so radio 9, evenement 10, panneaupublicitaire 11 and
                    /// reseauxsociaux 12 follow. NA = 7 fills the gap. The number is what the
                    /// provenance column stores.
                    /// </summary>
                    walkin, reference, publicite, television, coldcall, internet, courriel, assurance = 8, radio, evenement, panneaupublicitaire, reseauxsociaux, NA = 7
                }

                /// <summary>
                /// Picks English or French text through Langue.IsAnglais() at call time. NA gives
                /// "N/A" in both languages, and any number outside the enum, such as (TypeLead)5,
                /// gives an empty string.
                /// </summary>
                public static string TypeLeadTostring(TypeLead type)
                {
                    switch (type)
                    {
                        case TypeLead.leadperdu:
                            return Langue.IsAnglais() ? "Lost lead" : "Lead perdu";
                        case TypeLead.leadgagne:
                            return Langue.IsAnglais() ? "Lead won" : "Lead gagné";
                        case TypeLead.leadpotentiel:
                            return Langue.IsAnglais() ? "Potential lead" : "Lead potentiel";
                        case TypeLead.NA:
                            return "N/A";
                        default:
                            return string.Empty;
                    }
                }

                /// <summary>
                /// Label for a lead source in the interface language. Cold call, Internet, Radio
                /// and N/A read the same in both languages; a value not in the enum returns an
                /// empty string.
                /// </summary>
                public static string ProvenanceToString(Provenance app)
                {
                    switch (app)
                    {
                        case Provenance.coldcall:
                            return "Cold call";
                        case Provenance.courriel:
                            return Langue.IsAnglais() ? "Email" : "Courriel";
                        case Provenance.reference:
                            return Langue.IsAnglais() ? "Referral" : "Référence";
                        case Provenance.publicite:
                            return Langue.IsAnglais() ? "Advertisement" : "Publicité";
                        case Provenance.television:
                            return Langue.IsAnglais() ? "Television" : "Télévision";
                        case Provenance.internet:
                            return "Internet";
                        case Provenance.walkin:
                            return Langue.IsAnglais() ? "Walk in" : "Visite en magasin";
                        case Provenance.assurance:
                            return Langue.IsAnglais() ? "Insurance" : "Assurance";
                        case Provenance.radio:
                            return "Radio";
                        case Provenance.evenement:
                            return Langue.IsAnglais() ? "Event" : "Évènement";
                        case Provenance.panneaupublicitaire:
                            return Langue.IsAnglais() ? "Advertising billboard" : "Panneau publicitaire";
                        case Provenance.reseauxsociaux:
                            return Langue.IsAnglais() ? "Social network" : "Réseaux sociaux";
                        case Provenance.NA:
                            return "N/A";
                        default:
                            return string.Empty;
                    }
                }

                /// <summary>
                /// Same texts as TypeLeadTostring, but the language comes from the isAnglais
                /// argument instead of Langue, so callers without that global setting can choose
                /// it.
                /// </summary>
                public static string TypeLeadTostringMobile(TypeLead type, bool isAnglais)
                {
                    switch (type)
                    {
                        case TypeLead.leadperdu:
                            return isAnglais ? "Lost lead" : "Lead perdu";
                        case TypeLead.leadgagne:
                            return isAnglais ? "Lead won" : "Lead gagné";
                        case TypeLead.leadpotentiel:
                            return isAnglais ? "Potential lead" : "Lead potentiel";
                        case TypeLead.NA:
                            return "N/A";
                        default:
                            return string.Empty;
                    }
                }

                /// <summary>
                /// Same texts as ProvenanceToString, with the language supplied by the caller; only
                /// the order of the cases differs.
                /// </summary>
                public static string ProvenanceToStringMobile(Provenance app, bool isAnglais)
                {
                    switch (app)
                    {
                        case Provenance.coldcall:
                            return "Cold call";
                        case Provenance.courriel:
                            return isAnglais ? "Email" : "Courriel";
                        case Provenance.reference:
                            return isAnglais ? "Referral" : "Référence";
                        case Provenance.publicite:
                            return isAnglais ? "Advertisement" : "Publicité";
                        case Provenance.television:
                            return isAnglais ? "Television" : "Télévision";
                        case Provenance.internet:
                            return "Internet";
                        case Provenance.walkin:
                            return isAnglais ? "Walk in" : "Visite en magasin";
                        case Provenance.assurance:
                            return isAnglais ? "Insurance" : "Assurance";
                        case Provenance.radio:
                            return "Radio";
                        case Provenance.evenement:
                            return isAnglais ? "Event" : "Évènement";
                        case Provenance.NA:
                            return "N/A";
                        case Provenance.panneaupublicitaire:
                            return isAnglais ? "Advertising billboard" : "Panneau publicitaire";
                        case Provenance.reseauxsociaux:
                            return isAnglais ? "Social network" : "Réseaux sociaux";
                        default:
                            return string.Empty;
                    }
                }

                /// <summary>
                /// Inserts the lead on its own connection. The VALUES list has no column names, so
                /// its order must match the table's column order. The leading null leaves the first
                /// column to the database, and the id it generates is read back afterwards.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    using (Connexion laConnexion = new Connexion(database, address))
                    {
                        MySqlCommand Cmd = laConnexion.MySqlCommande;
                        Cmd.Parameters.Add("@typeLead", MySqlDbType.Int16).Value = (int)typeLead;
                        Cmd.Parameters.Add("@message", MySqlDbType.Text).Value = message;
                        Cmd.Parameters.Add("@idactivite", MySqlDbType.Int32).Value = idActivite;
                        Cmd.Parameters.Add("@datecreation", MySqlDbType.DateTime).Value = DateCreation;
                        Cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                        Cmd.Parameters.Add("@provenance", MySqlDbType.Int16).Value = (int)ProvenanceLead;
                        Cmd.CommandText = "insert into client_s_activite_lead values(null, @typeLead, @message,@idactivite,@datecreation,@idusager,@provenance);";
                        Cmd.Connection.Open();
                        Cmd.ExecuteNonQuery();
                        Cmd.Connection.Close();
                        Cmd.Parameters.Clear();
                        // LastInsertedId stays on the command after execution, so it is still
                        // available once the connection is closed. Convert.ToInt32 throws
                        // OverflowException if the generated id exceeds int range.
                        IdLead = Convert.ToInt32(Cmd.LastInsertedId);
                    }
                }

                /// <summary>
                /// Insert on the caller's already open command, so the lead can be written
                /// alongside other statements on one connection. IdLead is set from the id the
                /// command just generated.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@typeLead", MySqlDbType.Int16).Value = (int)typeLead;
                    commande.Parameters.Add("@message", MySqlDbType.Text).Value = message;
                    commande.Parameters.Add("@idactivite", MySqlDbType.Int32).Value = idActivite;
                    commande.Parameters.Add("@datecreation", MySqlDbType.DateTime).Value = DateCreation;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@provenance", MySqlDbType.Int16).Value = (int)ProvenanceLead;
                    commande.CommandText = "insert into client_s_activite_lead values(null, @typeLead, @message,@idactivite,@datecreation,@idusager,@provenance);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    IdLead = Convert.ToInt32(commande.LastInsertedId);
                }

                /// <summary>
                /// Deletes the row whose idlead equals IdLead; if no row matches, the statement
                /// affects nothing and no error is raised.
                /// </summary>
                public void Delete(string database = null, string address = null)
                {
                    using (Connexion laConnexion = new Connexion(database, address))
                    {
                        MySqlCommand Cmd = laConnexion.MySqlCommande;
                        Cmd.Parameters.Add("@idLead", MySqlDbType.Int32).Value = IdLead;
                        Cmd.CommandText = "delete from client_s_activite_lead where idlead = @idLead;";
                        Cmd.Connection.Open();
                        Cmd.ExecuteNonQuery();
                        Cmd.Connection.Close();
                        Cmd.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Delete on the caller's command, which must already be open.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idLead", MySqlDbType.Int32).Value = IdLead;
                    commande.CommandText = "delete from client_s_activite_lead where idlead = @idLead;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }


                /// <summary>
                /// Overwrites every column of the lead row except idlead with the current property
                /// values, so fields left unset on this object replace what is stored.
                /// </summary>
                public void Update(string database = null, string address = null)
                {
                    using (Connexion laConnexion = new Connexion(database, address))
                    {
                        MySqlCommand Cmd = laConnexion.MySqlCommande;
                        Cmd.Parameters.Add("@idLead", MySqlDbType.Int32).Value = IdLead;
                        Cmd.Parameters.Add("@typeLead", MySqlDbType.Int16).Value = (int)typeLead;
                        Cmd.Parameters.Add("@message", MySqlDbType.Text).Value = message;
                        Cmd.Parameters.Add("@idactivite", MySqlDbType.Int32).Value = idActivite;
                        Cmd.Parameters.Add("@datecreation", MySqlDbType.DateTime).Value = DateCreation;
                        Cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                        Cmd.Parameters.Add("@provenance", MySqlDbType.Int16).Value = (int)ProvenanceLead;
                        Cmd.CommandText = "update client_s_activite_lead set type_lead = @typeLead,message = @message, idactivite = @idactivite,date_creation = @datecreation, provenance = @provenance,idusager = @idusager where idlead = @idLead ;";
                        Cmd.Connection.Open();
                        Cmd.ExecuteNonQuery();
                        Cmd.Connection.Close();
                        Cmd.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Same full-row update on the caller's command; the caller opens and closes the
                /// connection.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idLead", MySqlDbType.Int32).Value = IdLead;
                    commande.Parameters.Add("@typeLead", MySqlDbType.Int16).Value = (int)typeLead;
                    commande.Parameters.Add("@message", MySqlDbType.Text).Value = message;
                    commande.Parameters.Add("@idactivite", MySqlDbType.Int32).Value = idActivite;
                    commande.Parameters.Add("@datecreation", MySqlDbType.DateTime).Value = DateCreation;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@provenance", MySqlDbType.Int16).Value = (int)ProvenanceLead;
                    commande.CommandText = "update client_s_activite_lead set type_lead = @typeLead,message = @message, idactivite = @idactivite,date_creation = @datecreation, provenance = @provenance,idusager = @idusager where idlead = @idLead ;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }

            public enum TypeVirtualMode
            {
                noteAucuneTransaction,
                enteteTransaction,
                noteTransaction
            }
        }

        public partial class Regroupement
        {
            #region Propriétés
            public int IdClient { get; set; }
            public TypeDetaillant TypeDeDetaillant { get; set; }
            public string NumeroAcomba { get; set; }

            public string UrlHandle { get; set; }
            public string NomSurShopify { get; set; }
            #endregion

            /// <summary>
            /// Sets the client id, retailer type and account number. UrlHandle and NomSurShopify
            /// stay null until assigned.
            /// </summary>
            public Regroupement(int idclient, TypeDetaillant type, string numeroacomba)
            {
                this.IdClient = idclient;
                this.TypeDeDetaillant = type;
                this.NumeroAcomba = numeroacomba;
            }
        }
        #endregion
    }
}
