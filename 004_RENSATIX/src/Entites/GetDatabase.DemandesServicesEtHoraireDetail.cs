/*
 * Reads service requests and schedule details from a MySQL database, and updates schedule-detail
 * statuses around a delivery. Every method follows the same path. It opens a fresh Connexion,
 * takes its MySqlCommand and binds typed parameters. It then runs one statement, maps each row by
 * column position onto Horaire.HoraireDetail or a related object, closes the connection and clears
 * the parameters. The only outside state read is the signed-in user in Auth.Usager and the status
 * list held by Singleton.GetInstance; the methods do not call each other and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MySqlConnector;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Horaire
        {

            /// <summary>
            /// Builds one filtered SELECT over service requests joined to transaction, client,
            /// seller, supplier and branch, and returns one HoraireDetail per request ordered by
            /// start date. Each string filter that is null or whitespace is skipped. The numeric
            /// ones are parsed with Convert.ToInt32, so a non-numeric value throws FormatException.
            /// lstTypesInstallateur must not be null; an empty list adds no type filter.
            /// </summary>
            public List<Entites.Horaire.HoraireDetail> GetListeDemandeServices(String idsuccursale, String idfournisseur, String numero, string idusager, bool estAnglais, DateTime? du, DateTime? au, List<int> lstTypesInstallateur, string database = null, string address = null, int? idfs = null, bool? horairetoususagers = null, bool nePasAfficherRefuse = false, bool nePasAfficherALhohaire = false, bool nePasAfficherTraite = false)
            {

                // The using block disposes the Connexion even when the query or a row read throws;
                // the explicit Close further down is reached only on success.
                using (Connexion cnn = new Connexion(database, address))
                {
                    // Each parameter is bound under the same condition as the clause that uses it,
                    // except @idfournUsager, which is always bound so either supplier-restriction
                    // branch below can reference it.
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Both bounds are truncated to midnight. The end bound is the following
                    // midnight, compared strictly, so entries ending any time that day are included.
                    if (du != null)
                        cmd.Parameters.Add("@du", MySqlDbType.DateTime).Value = du.Value.Date;
                    if (au != null)
                        cmd.Parameters.Add("@au", MySqlDbType.DateTime).Value = au.Value.Date.AddDays(1);

                    if (!String.IsNullOrWhiteSpace(idsuccursale))
                        cmd.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = Convert.ToInt32(idsuccursale);

                    if (!String.IsNullOrWhiteSpace(idfournisseur))
                        cmd.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = Convert.ToInt32(idfournisseur);

                    // The client number is bound as text, unlike the other string filters, which
                    // are parsed to integers.
                    if (!String.IsNullOrWhiteSpace(numero))
                        cmd.Parameters.Add("@numeroclient", MySqlDbType.VarChar).Value = numero;

                    if (!String.IsNullOrWhiteSpace(idusager))
                        cmd.Parameters.Add("@idusager_vendeur", MySqlDbType.Int32).Value = Convert.ToInt32(idusager);

                    // When no idfs is given, the signed-in user's own service supplier id is used
                    // for the restriction applied further down.
                    if(idfs == null)
                        cmd.Parameters.Add("@idfournUsager", MySqlDbType.Int32).Value = Auth.Usager.IdFournisseurService;
                    else
                        cmd.Parameters.Add("@idfournUsager", MySqlDbType.Int32).Value = idfs.Value;

                    // The value 3 is compared against di.statut, so requests with that status are
                    // excluded only when nePasAfficherRefuse is true.
                    if (nePasAfficherRefuse)
                        cmd.Parameters.Add("@statutRefuse", MySqlDbType.Int32).Value = 3;


                    // The loop below reads this select list by ordinal, so its order is fixed: 0
                    // is the request id, 3 and 4 the dates, 5 the comment, 7 the status, 15 a
                    // constant empty string, 18 the shipping lines, 19 the client address and 25
                    // the processed flag. Inserting or moving a column shifts every later index.
                    // WHERE 1=1 lets each optional filter be appended the same way with AND.
                    cmd.CommandText = "SELECT di.iddemande_installation, di.idtransaction, di.numero, di.datedebut, di.datefin, di.commentaire, di.demande_modifie, di.statut, di.idusager_creation, di.date_creation," +
                                        " di.idhoraire, di.idfournisseur, t.reference, ifnull(f.nom_affichage, f.nom), f.couleur_horaire, '', c.nom, u.NomUsager, CONCAT(IFNULL(t.expedie_a1, ''), ' ', IFNULL(t.expedie_a2, '')),CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal), succ.Nom, pc.Nom AS NomProjetContracteur, t.idprojet_contracteur, t.idclient, di.commentaire_fournisseur,di.traite " +
                                        " FROM transactions_demande_installation di " +
                                        " JOIN transactions t ON t.idtransactions = di.idtransaction " +
                                        " JOIN client_s c ON c.idclient = t.idclient " +
                                        " JOIN usager u ON u.Id = t.idusager_vendeur " +
                                        " JOIN fournisseur_s f ON f.idfournisseur = di.idfournisseur " +
                                        " JOIN succursale AS succ ON succ.Numero = t.idsuccursale " +
                                        " LEFT JOIN projet_contracteur AS pc ON pc.Id = t.idprojet_contracteur " +
                                        " WHERE 1=1 ";
                    // Start and end are filtered independently. With only du, requests starting on
                    // or after that midnight are kept; with only au, requests ending before the
                    // following midnight are kept.
                    if (du != null)
                        cmd.CommandText += " and di.datedebut >= @du";
                    if (au != null)
                        cmd.CommandText += " and di.datefin < @au";
                    if (!String.IsNullOrWhiteSpace(idsuccursale))
                        cmd.CommandText += " AND t.idsuccursale = @idsucc";
                    if (!String.IsNullOrWhiteSpace(numero))
                        cmd.CommandText += " AND c.numero = @numeroclient";
                    if (!String.IsNullOrWhiteSpace(idusager))
                        cmd.CommandText += " AND u.Id = @idusager_vendeur";
                    if (!String.IsNullOrWhiteSpace(idfournisseur))
                        cmd.CommandText += " AND f.idfournisseur = @idfourn";
                    if (nePasAfficherRefuse)
                        cmd.CommandText += " AND di.statut != @statutRefuse";
                    if (nePasAfficherALhohaire)
                        cmd.CommandText += " AND di.idhoraire is null";
                    if (nePasAfficherTraite)
                        cmd.CommandText += " AND di.traite = 0";

                    // An explicit horairetoususagers overrides the user's HoraireTousUsagers
                    // permission. When the effective value is false, only the user's supplier is
                    // shown; when true, the idfournisseur filter applies only if one was given.
                    // Example: horairetoususagers null, permission off, idfs 12 gives
                    // f.idfournisseur = 12.
                    if (horairetoususagers != null)
                    {
                        if (!horairetoususagers.Value)
                            cmd.CommandText += " AND f.idfournisseur = @idfournUsager";
                        else
                        {
                            if (!String.IsNullOrWhiteSpace(idfournisseur))
                                cmd.CommandText += " AND f.idfournisseur = @idfourn";
                        }
                    }
                    else
                    {
                        if (!Auth.Usager.Permissions.HoraireTousUsagers)
                            cmd.CommandText += " AND f.idfournisseur = @idfournUsager";
                        else
                        {
                            if (!String.IsNullOrWhiteSpace(idfournisseur))
                                cmd.CommandText += " AND f.idfournisseur = @idfourn";
                        }
                    }
                    //Informations pour filtrage par type installateur
                    if (lstTypesInstallateur.Count > 0)
                    {
                        // Each type gets its own numbered parameter, and the terms are OR-ed
                        // inside one parenthesised group so the group stays bound to the AND.
                        // Example: the list [2, 5] appends AND ( f.idtype_fournisseur_service =
                        // @typeInstallateur0  OR f.idtype_fournisseur_service = @typeInstallateur1
                        // ), with the two parameters set to 2 and 5.
                        cmd.CommandText += " AND (";
                        for (int i = 0; i < lstTypesInstallateur.Count; i++)
                        {
                            int typeInstallateur = lstTypesInstallateur[i];
                            string nomParametre = "@typeInstallateur" + i.ToString();
                            cmd.Parameters.Add(nomParametre, MySqlDbType.Int32).Value = typeInstallateur;
                            // Only the first term goes without the OR prefix.
                            if (i > 0)
                                cmd.CommandText += " OR f.idtype_fournisseur_service = " + nomParametre + " ";
                            else
                                cmd.CommandText += " f.idtype_fournisseur_service = " + nomParametre + " ";
                        }
                        cmd.CommandText += ") ";
                    }
                    cmd.CommandText += " ORDER BY di.datedebut;";

                    cmd.Connection.Open();
                    MySqlDataReader dt = cmd.ExecuteReader();
                    List<Entites.Horaire.HoraireDetail> lst = new List<Entites.Horaire.HoraireDetail>();
                    while (dt.Read())
                    {
                        // The constructor receives the request id, a zero, the start and end
                        // dates, false, another zero, and the comment (or "" when it is NULL). The
                        // remaining fields are assigned one by one below, with nullable columns
                        // checked by IsDBNull first.
                        Entites.Horaire.HoraireDetail horDetail = new Entites.Horaire.HoraireDetail(dt.GetInt32(0), 0, dt.GetDateTime(3), dt.GetDateTime(4), false, 0, dt.IsDBNull(5) ? "" : dt.GetString(5));
                        horDetail.IdTransaction = dt.GetInt32(1);
                        if(!dt.IsDBNull(2))
                            horDetail.NumeroDemande = dt.GetString(2);
                        // demande_modifie is read as a 16-bit integer, and any nonzero value
                        // becomes true.
                        if (!dt.IsDBNull(6))
                            horDetail.DemandeServiceMisAJour = Convert.ToBoolean(dt.GetInt16(6));

                        //Statut de la demande
                        if (!dt.IsDBNull(7))
                        {
                            // The raw status integer is cast to the Statut enum and also kept
                            // unchanged in StatutDemandeServiceINT; the description text is
                            // localized by estAnglais.
                            Transaction.DemandeInstallation.Statut statut = (Transaction.DemandeInstallation.Statut)dt.GetInt32(7);
                            horDetail.StatutDescription = Entites.Transaction.DemandeInstallation.StatutToString(statut, estAnglais);
                            horDetail.StatutDemandeServiceINT = dt.GetInt32(7);
                            // accepte, envoye and refuse each get their own hex color string.
                            // Every other value, including integers outside the enum, gets the
                            // default. A NULL status leaves both description and color unset.
                            switch (statut)
                            {
                                case Transaction.DemandeInstallation.Statut.accepte:
                                    horDetail.CouleurStatut = "#28a745";
                                    break;
                                case Transaction.DemandeInstallation.Statut.envoye:
                                    horDetail.CouleurStatut = "#ffc107";
                                    break;
                                case Transaction.DemandeInstallation.Statut.refuse:
                                    horDetail.CouleurStatut = "#dc3545";
                                    break;
                                default:
                                    horDetail.CouleurStatut = "#ffffff";
                                    break;
                            }
                        }

                        if (!dt.IsDBNull(10))
                            horDetail.IdHoraire = dt.GetInt32(10);
                        // Columns 11, 20 and 23 are read without a null check, so a NULL in any of
                        // them throws while reading the row.
                        horDetail.IdFournisseur = dt.GetInt32(11);
                        if (!dt.IsDBNull(12))
                            horDetail.ReferenceTransaction = dt.GetInt32(12);
                        if (!dt.IsDBNull(13))
                            horDetail.NomFournisseur = dt.GetString(13);
                        if (!dt.IsDBNull(14))
                            horDetail.CouleurFournisseur = dt.GetString(14);
                        // Column 15 is the literal '' in the SELECT, so NumeroLivraison receives
                        // an empty string for every row.
                        if (!dt.IsDBNull(15))
                            horDetail.NumeroLivraison = dt.GetString(15);
                        if (!dt.IsDBNull(16))
                            horDetail.NomClient = dt.GetString(16);
                        if (!dt.IsDBNull(17))
                            horDetail.NomUsager = dt.GetString(17);
                        // Lieu takes the shipping lines first and the client address only if that
                        // is blank. Column 18 wraps both lines in IFNULL, so it is never NULL.
                        // When both lines are missing it is a single space, which counts as blank
                        // and falls through to the address.
                        string lieu1 = dt.GetString(18);
                        string lieu2 = dt.GetString(19);
                        if (String.IsNullOrWhiteSpace(horDetail.Lieu))
                            horDetail.Lieu = lieu1;
                        if (String.IsNullOrWhiteSpace(horDetail.Lieu))
                            horDetail.Lieu = lieu2;

                        horDetail.NomSuccursale = dt.GetString(20);
                        if (!dt.IsDBNull(21))
                            horDetail.NomProjetContracteur = dt.GetString(21);
                        if (!dt.IsDBNull(22))
                            horDetail.IdProjetContracteur = dt.GetInt32(22);
                        horDetail.IdClient = dt.GetInt32(23);

                        if (!dt.IsDBNull(24))
                            horDetail.ReponseFournisseur = dt.GetString(24);

                        // The processed flag leaves the status untouched and only appends a
                        // localized suffix to the description. If the status column was NULL, the
                        // description ends up as the suffix alone.
                        if (!dt.IsDBNull(25) && dt.GetBoolean(25))
                        {
                            if (estAnglais)
                                horDetail.StatutDescription += " (Processed)";
                            else
                                horDetail.StatutDescription += " (Traitée)";
                        }

                        lst.Add(horDetail);
                    }
                    // The connection is closed and the command's parameters cleared before the
                    // list is returned.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns the occurrence link for a schedule detail, or null when none exists. The
            /// loop overwrites on every row, so when several rows match, the last one read wins.
            /// Because of select *, the table's first two columns in their defined order go to the
            /// constructor.
            /// </summary>
            public Entites.Horaire.HoraireDetail.HoraireDetailOccurence GetHoraireOccurenceParIdHoraireDetail(int idhoraire_detail, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = idhoraire_detail;
                    cmd.CommandText = "select * from horaire_detail_occurence where idhoraire_detail = @idhoraire_detail";
                    cmd.Connection.Open();
                    MySqlDataReader dt = cmd.ExecuteReader();
                    Entites.Horaire.HoraireDetail.HoraireDetailOccurence hOccur = null;
                    while (dt.Read())
                    {
                        hOccur = new Entites.Horaire.HoraireDetail.HoraireDetailOccurence(dt.GetInt32(0), dt.GetInt32(1));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return hOccur;
                }
            }

            /// <summary>
            /// Returns idoccurence from the first row linked to the schedule detail, or 0 when
            /// there is none; any further rows are ignored.
            /// </summary>
            public int GetIdOccurenceParIdHoraireDetail(int idhorairedetail, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idhorairedetail", MySqlDbType.Int32).Value = idhorairedetail;
                    cmd.CommandText = "select idoccurence from horaire_detail_occurence where idhoraire_detail = @idhorairedetail";
                    cmd.Connection.Open();
                    MySqlDataReader dt = cmd.ExecuteReader();
                    int idoccurence = 0;
                    if (dt.Read())
                    {
                       idoccurence = dt.GetInt32(0);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return idoccurence;
                }
            }

            /// <summary>
            /// Same pattern, keyed by idhoraire: returns idassignation from the first matching
            /// occurrence row, or 0 when nothing matches. The local named idoccurence holds that
            /// assignation id here.
            /// </summary>
            public int GetIdAssignationParIdHoraire(int idhoraire, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = idhoraire;
                    cmd.CommandText = "select idassignation from horaire_detail_occurence where idhoraire = @idhoraire";
                    cmd.Connection.Open();
                    MySqlDataReader dt = cmd.ExecuteReader();
                    int idoccurence = 0;
                    if (dt.Read())
                    {
                        idoccurence = dt.GetInt32(0);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return idoccurence;
                }
            }

            /// <summary>
            /// Returns every detail row of the given schedule; an unknown id yields an empty list.
            /// Columns 0 to 5 of hd.* go to the constructor by position, and column 6 becomes
            /// Commentaire when not NULL, so the mapping depends on the table's column order.
            /// </summary>
            public List<Entites.Horaire.HoraireDetail> GetLstHoraireDetailParIdHoraire(int idhoraire, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idhor", MySqlDbType.Int32).Value = idhoraire;
                    cmd.CommandText = "SELECT hd.* from horaire_detail as hd join horaire as h on h.idhoraire = hd.idhoraire where h.idhoraire = @idhor";
                    cmd.Connection.Open();
                    MySqlDataReader dt = cmd.ExecuteReader();
                    List<Entites.Horaire.HoraireDetail> lstHeureDetails = new List<Entites.Horaire.HoraireDetail>();
                    while (dt.Read())
                    {
                        Entites.Horaire.HoraireDetail horaireDt = new Entites.Horaire.HoraireDetail(dt.GetInt32(0), dt.GetInt32(1), dt.GetDateTime(2), dt.GetDateTime(3), dt.GetBoolean(4), dt.GetInt32(5), string.Empty);
                        if (!dt.IsDBNull(6))
                        {
                            horaireDt.Commentaire = dt.GetString(6);
                        }
                        lstHeureDetails.Add(horaireDt);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstHeureDetails;
                }
            }

            /// <summary>
            /// Finds the schedule detail linked to an occurrence id through
            /// horaire_detail_occurence; the pooling flag is passed to Connexion with database and
            /// address. Only the first row is mapped, and null is returned when nothing matches.
            /// </summary>
            public Entites.Horaire.HoraireDetail GetHoraireDetailParIdOcc(int idocc, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion cnn = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idocc", MySqlDbType.Int32).Value = idocc;
                    cmd.CommandText = "SELECT hd.* from horaire_detail as hd join horaire_detail_occurence as hdc on hdc.idhoraire_detail = hd.idhoraire_detail where hdc.idoccurence = @idocc";
                    cmd.Connection.Open();
                    MySqlDataReader dt = cmd.ExecuteReader();
                    Entites.Horaire.HoraireDetail horaireDt = null;
                    if (dt.Read())
                    {
                        horaireDt = new Entites.Horaire.HoraireDetail(dt.GetInt32(0), dt.GetInt32(1), dt.GetDateTime(2), dt.GetDateTime(3), dt.GetBoolean(4), dt.GetInt32(5), string.Empty);
                        if (!dt.IsDBNull(6))
                        {
                            horaireDt.Commentaire = dt.GetString(6);
                        }
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return horaireDt;
                }
            }

            /// <summary>
            /// Loads one schedule detail by its own id, with the same positional mapping as the
            /// other readers here; returns null when the id does not exist.
            /// </summary>
            public Entites.Horaire.HoraireDetail GetHoraireDetailParIdHoraireDtl(int idhoraire_detail, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = idhoraire_detail;
                    cmd.CommandText = "SELECT hd.* from horaire_detail as hd  where hd.idhoraire_detail = @idhoraire_detail";
                    cmd.Connection.Open();
                    MySqlDataReader dt = cmd.ExecuteReader();
                    Entites.Horaire.HoraireDetail hoDetail = null;
                    if (dt.Read())
                    {
                        hoDetail = new Entites.Horaire.HoraireDetail(dt.GetInt32(0), dt.GetInt32(1), dt.GetDateTime(2), dt.GetDateTime(3), dt.GetBoolean(4), dt.GetInt32(5), string.Empty);
                        if (!dt.IsDBNull(6))
                        {
                            hoDetail.Commentaire = dt.GetString(6);
                        }
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return hoDetail;
                }
            }

            /// <summary>
            /// Lists a transaction's schedule details with localized type and status text, grouped
            /// supplier names and a delivery number. When idfournisseur is above zero, only details
            /// linked to that supplier are kept.
            /// </summary>
            public List<Entites.Horaire.HoraireDetail> GetLstHoraireDetailParIdTransac(int idtransaction, bool estAnglais, int idfournisseur = 0, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;
                        if (idfournisseur > 0)
                            cmd.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = idfournisseur;
                    // hd.* fills indexes 0 to 6, so the added columns start at 7: place, schedule
                    // type, supplier names joined with "; ", French and English status text,
                    // status number and delivery number. A delivery reached through
                    // idoccurence_livraison (l2) takes precedence over one through idoccurence
                    // (l). When a delivery exists, its status type replaces the detail's own
                    // (typeentite Type 7). The inner joins to the occurrence tables drop details
                    // with no occurrence.
                    cmd.CommandText = "SELECT hd.*,ifnull(h.lieu,''),h.type_horaire, group_concat(ifnull(f.nom_affichage,f.nom) separator '; '), ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan), ifnull(tyLiv.Numero, ty.Numero), ifnull(l2.numero,l.numero) from horaire_detail as hd join horaire as h on h.idhoraire = hd.idhoraire LEFT JOIN horaire_detail_fournisseur_s AS hdfs ON hdfs.idhoraire_detail = hd.idhoraire_detail LEFT JOIN fournisseur_s as f on f.idfournisseur = hdfs.idfournisseur JOIN typeentite as ty on ty.Type = 7 and ty.Id = hd.idstatut join horaire_detail_occurence as hdo on hdo.idhoraire_detail = hd.idhoraire_detail join installationoccurence as occ on occ.Id = hdo.idoccurence left join livraisons as l on l.idoccurence = occ.id left join livraisons as l2 on l2.idoccurence_livraison = occ.id left join typeentite as tyLiv on tyLiv.id = ifnull(l2.statut,l.statut) where h.idtransaction = @idtransaction ";
                    if(idfournisseur > 0)
                    {
                        // Filtering on hdfs in the WHERE clause also drops details with no
                        // supplier link, which the LEFT JOIN alone would have kept.
                        cmd.CommandText += " and hdfs.idfournisseur = @idfournisseur ";
                    }
                    // Grouping by detail, then by delivery id with the detail id as fallback,
                    // gives one row for a detail without a delivery and one row per delivery
                    // otherwise. group_concat merges the supplier names within each group;
                    // example: a detail with suppliers A and B and no delivery yields one row
                    // named "A; B".
                    cmd.CommandText += " group by hd.idhoraire_detail,ifnull(ifnull(l2.idlivraisons,l.idlivraisons),hd.idhoraire_detail)";
                    cmd.Connection.Open();
                    MySqlDataReader dt = cmd.ExecuteReader();
                    List<Entites.Horaire.HoraireDetail> horaireDetail = new List<Entites.Horaire.HoraireDetail>();
                    while (dt.Read())
                    {
                        Entites.Horaire.HoraireDetail horaire = new Entites.Horaire.HoraireDetail(dt.GetInt32(0), dt.GetInt32(1), dt.GetDateTime(2), dt.GetDateTime(3), dt.GetBoolean(4), dt.GetInt32(5), string.Empty);
                        if (!dt.IsDBNull(6))
                        {
                            horaire.Commentaire = dt.GetString(6);
                        }
                        horaire.Lieu = dt.GetString(7);
                        horaire.TypeDeHoraire = (Entites.Horaire.TypeHoraire)dt.GetInt16(8);
                        horaire.TypeHoraireDescription = Entites.Horaire.GetTypeToString(horaire.TypeDeHoraire, estAnglais);
                        horaire.NomFournisseur = string.Empty;
                        if(!dt.IsDBNull(9))
                            horaire.NomFournisseur = dt.GetString(9);
                        // Index 10 is the French text and 11 the English one; both are read
                        // without a null check.
                        if(!estAnglais)
                            horaire.StatutDescription = dt.GetString(10);
                        else
                            horaire.StatutDescription = dt.GetString(11);
                        if(!dt.IsDBNull(12))
                            horaire.NumeroStatut = dt.GetInt32(12);

                        if (!dt.IsDBNull(13))
                            horaire.NumeroLivraison = dt.GetString(13);

                        // These display strings use the current thread culture's long-date and
                        // short-time patterns.
                        horaire.DateDebutString = horaire.DateDebut.ToLongDateString();
                        horaire.HeureDebut = horaire.DateDebut.ToShortTimeString();
                        horaire.HeureFin = horaire.DateFin.ToShortTimeString();

                        horaireDetail.Add(horaire);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return horaireDetail;
                }
            }

            /// <summary>
            /// Sets a status on the schedule details of other occurrences in the same assignment,
            /// dated from dateLiv up to the next delivered occurrence. A matched occurrence must
            /// differ from idOcc, have no delivery other than idLiv, and not carry either excluded
            /// status.
            /// </summary>
            public void UpdateHoraireDtlPourLivraison(int idLiv, int idOcc, int idAss, int statut, DateTime dateLiv, bool estInstalationAvantOccurence)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idAss;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    cmd.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                    cmd.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                    cmd.Parameters.Add("@date", MySqlDbType.DateTime).Value = dateLiv;
                    // The two excluded statuses are looked up in the cached status list by Numero
                    // 5 and 6 and bound by Id. If either is absent, Find returns null and reading
                    // Id throws NullReferenceException before the query runs.
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    cmd.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                    // The upper bound is the earliest date after dateLiv of an occurrence in the
                    // same assignment that has a delivery and no excluded status. Example: dateLiv
                    // on day 1 and the next delivered occurrence on day 10 updates occurrences
                    // from day 1 up to, but not including, day 10. With no such occurrence, the
                    // bound is the occurrence's own date plus one day, which every occurrence
                    // passes, so all later matches are updated.
                    cmd.CommandText = "update  horaire_detail as hd join horaire_detail_occurence as hdc on hdc.idhoraire_detail = hd.idhoraire_detail join installationoccurence as occ on occ.id = hdc.idoccurence " +
                         "set hd.idstatut = @statut " +
                         "where occ.id <> @idOcc and occ.idassignation = @idAss and " +
                         "(select count(idlivraisons) from livraisons as liv where liv.idlivraisons <> @idLiv and (liv.idoccurence = occ.id or liv.idoccurence_livraison = id)) = 0 " +
                         "and occ.statut <> @ann and occ.statut <> @rep " +
                         "and occ.date >= @date and occ.date < ifnull((select sub.DateLiv from " +
                         "(select min(occur.date) DateLiv " +
                         " from livraisons as l join installationoccurence as occur on (l.idoccurence = occur.id or l.idoccurence_livraison = occur.id) and occur.idassignation = @idAss where occur.date > @date and occur.statut<> @ann and occur.statut<> @rep) as sub),DATE_ADD(occ.date, INTERVAL 1 DAY));";
                    cmd.Connection.Open();
                    MySqlDataReader dt = cmd.ExecuteReader();
                    // Nothing is returned; the connection is closed right after execution and the
                    // parameters cleared.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
    }
}
