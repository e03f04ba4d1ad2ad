/*
 * Loads schedule detail entries from MySQL and maps each result row to a HoraireDetail, with
 * labels in French or English. GetLstHoraireDetail binds the optional parameters first, then
 * builds one SQL text from two SELECT halves joined by UNION ALL. The first half returns one row
 * per detail and delivery, and the second returns one row per detail with the delivery columns set
 * to zero, empty or null. Both halves get the same filters, driven by the arguments and, when
 * horairetoususagers is null, by the current user's supplier and permission in Auth.Usager. The
 * reader loop reads columns by ordinal and drops zero-delivery rows for details it has already
 * read with a delivery.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
#region Namespace à désinstaller
using RENSATIX.VirtualMode;
using System.Data.SqlClient;
using System.Net.Http;
using Google.Cloud.Storage.V1;
using Image = System.Drawing.Image;
using MailKit.Net.Smtp;
using System.Windows.Forms;
using static RENSATIX.Entites.Horaire;
#endregion

namespace RENSATIX.Entites
{
    /// <summary>
    /// La classe GetDatabase.
    /// </summary>
    public partial class GetDatabase
    {
        public partial class Horaire
        {
            /// <summary>
            /// Retourner une liste horaires détails à partir du type d'horaire, de l'identifiant de la succursale, de
            /// l'identifiant du fournisseur, du numéro de client, de l'identifiant de l'usager, de la date de début,
            /// de la date de fin, de la table nomenclature_type_fournisseur_service et de la langue de la situation.
            /// </summary>
            /// <param name="type">Le type d'horaire.</param>
            /// <param name="afficherAnnuleEtReporte">Pour afficher les horaires annulés et reportés.</param>
            /// <param name="idsuccursale">L'identifiant de la succursale.</param>
            /// <param name="idfournisseur">L'identifiant du fournisseur.</param>
            /// <param name="numero">Le numéro du client.</param>
            /// <param name="idusager">L'identifiant de l'usager.</param>
            /// <param name="estAnglais">Si la langue de la situation est l'anglais.</param>
            /// <param name="du">La date de début.</param>
            /// <param name="au">La date de fin.</param>
            /// <param name="lstTypesInstallateur">La table nomenclature_type_fournisseur_service.</param>
            /// <param name="isCrmActif">Si le CRM est actif.</param>
            /// <param name="database">La base de donnée.</param>
            /// <param name="address">L'addresse de la base de donnée.</param>
            /// <param name="idfs">L'identifiant du fournisseur de service.</param>
            /// <param name="horairetoususagers">Pour avoir accès à tous les usagers.</param>
            /// <param name="idVehicule">L'identifiant du véhicule.</param>
            /// <returns>Retourner une liste horaires détails.</returns>
            #region "Liste horaire"
            public List<HoraireDetail> GetLstHoraireDetail(TypeHoraire type, Boolean afficherAnnuleEtReporte, String idsuccursale, String idfournisseur, String numero, String idusager, Boolean estAnglais, DateTime du, DateTime au, List<int> lstTypesInstallateur, Boolean isCrmActif, string database = null, string address = null, int? idfs = null, bool? horairetoususagers = null, int? idVehicule = null)
            {
                // All the work happens inside this using block, so the Connexion is disposed both
                // when the list is returned and when a conversion or the query throws.
                using (Connexion cnn = new Connexion(database, address))
                {
                    // Each optional parameter is added under the same test that later appends the
                    // SQL clause using it. A change to one test must be made to its twin in both
                    // halves of the query as well.
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // @typehoraire is always bound, but the query only refers to it when type is
                    // not tous.
                    cmd.Parameters.Add("@typehoraire", MySqlDbType.Int16).Value = (int)type;
                    // Convert.ToInt32 throws FormatException for non-numeric text, and that
                    // happens before any SQL runs. The same holds for idfournisseur and idusager
                    // below.
                    if (!String.IsNullOrWhiteSpace(idsuccursale))
                        cmd.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = Convert.ToInt32(idsuccursale);
                    // @idfourn is bound whenever idfournisseur is filled in. It is only used when
                    // the caller or the user's permission allows viewing every user's schedule.
                    if (!String.IsNullOrWhiteSpace(idfournisseur))
                        cmd.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = Convert.ToInt32(idfournisseur);
                    // The client number is bound as text and compared as-is with c.numero, with no
                    // conversion.
                    if (!String.IsNullOrWhiteSpace(numero))
                        cmd.Parameters.Add("@numeroclient", MySqlDbType.String).Value = numero;
                    // @idusager filters on the user who owns the schedule entry (h.idusager joined
                    // to u).
                    if (!String.IsNullOrWhiteSpace(idusager))
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = Convert.ToInt32(idusager);
                    // A DateTime.MinValue date means "no bound" and adds a NULL parameter. The WHERE
                    // clause then skips that bound in both halves of the query.
                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.DateTime).Value = du.Date;
                    else
                        cmd.Parameters.Add("@du", MySqlDbType.DateTime).Value = DBNull.Value;
                    // The end bound is exclusive and moved to midnight of the next day, so the
                    // whole last day is included. For example, day D at 14:00 becomes midnight of
                    // D+1, and an occurrence at 23:30 on D still passes occ.date < @au. AddDays
                    // throws ArgumentOutOfRangeException if au falls on the last day DateTime can
                    // hold.
                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.DateTime).Value = au.Date.AddDays(1);
                    else
                        cmd.Parameters.Add("@au", MySqlDbType.DateTime).Value = DBNull.Value;
                    // @idfournUsager defaults to the logged-in user's supplier-service id. An
                    // explicit idfs replaces it, and it is only used when the query is limited to
                    // a single supplier.
                    if (!idfs.HasValue)
                        cmd.Parameters.Add("@idfournUsager", MySqlDbType.Int32).Value = Auth.Usager.IdFournisseurService;
                    else
                        cmd.Parameters.Add("@idfournUsager", MySqlDbType.Int32).Value = idfs.Value;
			        // The vehicle parameter and the vehicle clauses at the end of each half share
			        // this HasValue test, so when no vehicle is given neither is added.
			        if (idVehicule.HasValue)
                        cmd.Parameters.Add("@idvehicule", MySqlDbType.Int32).Value = idVehicule.Value;

                    #region Requête horaire

                    // The reader reads columns by position. Ordinals 0 to 16 come from hd.*
                    // followed by h.*, so they depend on those tables' column order. Ordinals 17
                    // to 54 are the expressions listed here, and both halves must keep the same
                    // count and order. Alias names in the second half have no effect on the
                    // result.
                    cmd.CommandText = "SELECT hd.*,h.*,if(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))),u.NomUsager, succ.Nom,ifnull(t.reference,''),ifnull(hc.description_fr,''),ifnull(hc.description_an,''),group_concat(ifnull(f.numero,'') separator ';'),group_concat(ifnull(f.nom_affichage,f.nom) separator '; '),ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan),c.numero, ifnull(hru.NomUsagers,''), ifnull(hc.couleur,'#337ab7'),if(rdExiste.idoccurence is null, 0, 1),ifnull(tyLiv.Numero,ty.Numero),occ.DateReporte,ifnull(ifnull(l2.idlivraisons,l.idlivraisons),0) Livraisons,ifnull(ifnull(l2.numero,l.numero),'') NumeroLivraison,occ.ordre, ifnull(ifnull(l2.commentaire,l.commentaire),'') CommentaireLiv,CONCAT(IFNULL(t.expedie_a1, ''), ' ', IFNULL(t.expedie_a2, '')),CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal),ifnull(l2.nbre_unites,l.nbre_unites),ifnull(l2.etages,l.etages), ifnull(ifnull(l2.heures_reserve_ascenseur,l.heures_reserve_ascenseur),occ.strtemps_reserve) ";
                    //Modifier la colonne vehicule du type de la requête (td == TypeHoraire.tous || Type == TypeHoraire.Livraison)
                    if (type == TypeHoraire.livraison || type == TypeHoraire.tous)
                    {
                        // For deliveries, the reserved time comes from the route stop (r) when one
                        // exists. Vehicle names come from the route's vehicle (v) and fall back to
                        // the supplier's own vehicle (v2). The aliases r and v are joined later
                        // only for these two types.
                        cmd.CommandText += ", ifnull(r.temps_reserve, occ.TempsReserve),group_concat(ifnull(v.nom,v2.nom) separator '; ') ";
                    }
                    else
                    {
                        // For other types, r and v are not joined, so only the occurrence's
                        // reserved time and the supplier's vehicle can be selected.
                        cmd.CommandText += ",occ.TempsReserve,group_concat(v2.nom separator '; ')";
                    }
                    // Delivery status colour takes precedence over detail status colour. Columns
                    // such as f.idfournisseur are not aggregated, so the GROUP BY returns the
                    // value from one of the grouped supplier rows.
                    cmd.CommandText += ", ifnull(tyLiv.couleur,ty.couleur),pc.Nom AS NomProjetContracteur,ifnull(ifnull(l2.doc_remis,l.doc_remis),0) AS DocRemis, t.idprojet_contracteur, f.idfournisseur, ifnull(f.couleur_horaire,'#337ab7') ";
                    //Si le CRM est actif alors on recherches les notes de rendez-vous sinon on met des valeurs nulles à ses colonnes
                    if (isCrmActif && (type == TypeHoraire.rendezvous || type == TypeHoraire.tous))
                    {
                        // These note columns use aliases crv and cn, which are joined under the
                        // same CRM and type condition further down.
                        cmd.CommandText += ", crv.idnote_rendezvous, cn.titre, crv.statut";
                    }
                    else
                    {
                        // The null placeholders keep the column count equal to the CRM case, so
                        // ordinals 50 to 52 stay valid and the UNION lines up.
                        cmd.CommandText += ", null AS idnote_rendezvous, null, null";
                    }
                    // Each detail is joined to its occurrences through horaire_detail_occurence,
                    // so the date filter applies per occurrence. A detail with several suppliers
                    // gives several rows through hdfs and f, which the GROUP BY folds into the
                    // ';'-separated code and name lists.
                    cmd.CommandText += "  ,occ.id, CONCAT(pc.adresse, ', ', pc.ville, ' ', pc.code_postal, ', ', prs.nom_fr) " +
                        "FROM horaire_detail AS hd " +
                        "JOIN horaire AS h ON h.idhoraire = hd.idhoraire " +
                        "LEFT JOIN transactions AS t ON t.idtransactions = h.idtransaction " +
                        "JOIN client_s AS c ON c.idclient = ifnull(t.idclient,h.idclient) " +
			            "JOIN usager AS u ON u.Id = h.idusager " +
                        "JOIN province_s as pr ON pr.idprovince = c.idprovince " +
                        "JOIN succursale AS succ ON succ.Numero = h.idsuccursale " +
                        "LEFT JOIN projet_contracteur AS pc ON pc.Id = t.idprojet_contracteur " +
                        "LEFT JOIN province_s as prs ON prs.idprovince = pc.idprovince " +
                        "LEFT JOIN horaire_categorie AS hc ON h.idcategorie_horaire = hc.idhoraire_categorie " +
                        "LEFT JOIN (SELECT hr.idhoraire, GROUP_CONCAT(ur.NomUsager SEPARATOR ';') AS NomUsagers FROM horaire_rappel AS hr JOIN usager AS ur ON ur.Id = hr.idusager GROUP BY hr.idhoraire) AS hru ON hru.idhoraire = h.idhoraire " +
                        //Modifier pour joindre avec la table horaire_detail_fournisseur_s pour avoir une relation 1-n avec horaire detail
                        "LEFT JOIN horaire_detail_fournisseur_s AS hdfs ON hdfs.idhoraire_detail = hd.idhoraire_detail " +
                        "LEFT JOIN fournisseur_s as f on f.idfournisseur = hdfs.idfournisseur " +
                        "JOIN typeentite as ty on ty.Type = 7 and ty.Id = hd.idstatut " +
                        "join horaire_detail_occurence as hdo on hdo.idhoraire_detail = hd.idhoraire_detail " +
                        "join installationoccurence as occ on occ.Id = hdo.idoccurence " +
                        "left join vehicule as v2 on v2.idvehicule = f.idvehicule ";

                    // This must match the condition at the column list that selects crv and cn.
                    // Otherwise the query refers to aliases that were never joined.
                    if(isCrmActif && (type == TypeHoraire.rendezvous || type == TypeHoraire.tous))
                    {
                        cmd.CommandText += " LEFT JOIN client_s_note_rendezvous as crv on crv.idoccurence = occ.Id left join client_s_note as cn on cn.idclient_note = crv.idnote_rendezvous ";
                    }

                    // For pickup and appointment entries, the delivery join is inner, so the first
                    // half returns only occurrences that have a delivery row. Values from l2, the
                    // delivery linked through idoccurence_livraison, take precedence over l in
                    // every ifnull pair.
                    if (type == TypeHoraire.cueillette || type == TypeHoraire.rendezvous)
                    {
                        cmd.CommandText += " left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison " +
                            "join livraisons as l on l.idoccurence = occ.id " +
                            "left join livraisons as l2 on l2.idoccurence_livraison = occ.id " +
                            "join typeentite as tyLiv on tyLiv.id = l.statut ";
                    }
                    else if(type == TypeHoraire.installation)
                    {
                        // Installation uses the same inner delivery joins, without joining the
                        // delivery mode.
                        cmd.CommandText +=
                            " join livraisons as l on l.idoccurence = occ.id " +
                            "left join livraisons as l2 on l2.idoccurence_livraison = occ.id " +
                            "join typeentite as tyLiv on tyLiv.id = l.statut ";
                    }
                    else if(type == TypeHoraire.livraison || type == TypeHoraire.tous)
                    {
                        // Here the deliveries are left-joined, but tyLiv is still an inner join on
                        // the delivery status. A row with no delivery at all therefore finds no
                        // status and drops out of the first half, and such occurrences come from
                        // the second half instead.
                        cmd.CommandText += " left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison " +
                            "left join livraisons as l on l.idoccurence = occ.id " +
                            "left join livraisons as l2 on l2.idoccurence_livraison = occ.id " +
                            "join typeentite as tyLiv on tyLiv.id = ifnull(l2.statut,l.statut) " +
                            "left join routage_detail as r on r.idlivraison = ifnull(ifnull(l2.idlivraisons,l.idlivraisons), 0) and r.idoccurence = occ.id " +
                            "left join routage as rr on rr.idroutage = r.idroutage " +
                            "left join vehicule as v on v.idvehicule = rr.idvehicule ";
                    }

                    // The rdExiste derived table holds the distinct occurrence and delivery pairs
                    // found in routage_detail. Column 30 becomes 1 when this exact pair is on a
                    // route, and the loop reads that as EstDansRoutage.
                    cmd.CommandText +=
                        //Sert à déterminer si l'occurence appartient à une tournée avec left join on sinon occ.id est nul dans le SELECT
                        " LEFT JOIN (SELECT DISTINCT idoccurence, idlivraison FROM routage_detail) AS rdExiste ON rdExiste.idoccurence = hdo.idoccurence AND rdExiste.idlivraison = ifnull(ifnull(l2.idlivraisons,l.idlivraisons), 0) ";


                    // The NULL checks let a missing bound pass every row, because the parameters
                    // are bound to DBNull when the dates are DateTime.MinValue.
                    cmd.CommandText += "where (@du IS NULL OR occ.date >= @du) and (@au IS NULL OR occ.date < @au) ";

                    // For tous, all schedule types are returned. For any other value, only rows
                    // whose h.type_horaire equals the numeric value of type are kept.
                    if (type != TypeHoraire.tous)
                        cmd.CommandText += " and h.type_horaire = @typehoraire ";
                    #region Filtres
                    // When afficherAnnuleEtReporte is false, detail statuses numbered 5 and 6 are
                    // dropped. Status 6 is the one whose reported date the loop appends to the
                    // label.
                    if (!afficherAnnuleEtReporte)
                    {
                        //Nouveau filtre remplacer Type != 5 et Type != 6
                        cmd.CommandText += " and ty.Numero != 5 and ty.Numero != 6";
                    }
                    // Branch filter, paired with the @idsucc binding above.
                    if (!String.IsNullOrWhiteSpace(idsuccursale))
                    {
                        cmd.CommandText += " and succ.Numero = @idsucc";
                    }
                    if (!String.IsNullOrWhiteSpace(numero))
                    {
                        cmd.CommandText += " and c.numero = @numeroclient";
                    }
                    if (!String.IsNullOrWhiteSpace(idusager))
                    {
                        cmd.CommandText += " and u.Id = @idusager";
                    }
                    // An explicit horairetoususagers overrides the user's permission. False limits
                    // rows to the supplier in @idfournUsager. True applies @idfourn only when
                    // idfournisseur is filled in. A condition on f is tested per joined supplier
                    // row before grouping, so details with no supplier are dropped, and the
                    // concatenated lists keep only the matching suppliers.
                    if (horairetoususagers.HasValue)
                    {
                        if (!horairetoususagers.Value)
                        {
                            cmd.CommandText += " and f.idfournisseur = @idfournUsager";
                        }
                        else
                        {
                            if (!String.IsNullOrWhiteSpace(idfournisseur))
                            {
                                cmd.CommandText += " and f.idfournisseur = @idfourn";
                            }
                        }
                    }
                    else
                    {
                        // With no explicit choice, the current user's HoraireTousUsagers
                        // permission decides, in the same way as the explicit flag above.
                        if(!Auth.Usager.Permissions.HoraireTousUsagers)
                        {
                            cmd.CommandText += " and f.idfournisseur = @idfournUsager";
                        }
                        else
                        {
                            if (!String.IsNullOrWhiteSpace(idfournisseur))
                            {
                                cmd.CommandText += " and f.idfournisseur = @idfourn";
                            }
                        }
                    }

                    // The list is read without a null check, so a null list throws
                    // NullReferenceException. An empty list adds no condition. The ids are ints,
                    // so concatenating them produces only numeric literals.
                    if(lstTypesInstallateur.Count > 0)
                    {
                        cmd.CommandText += " and (";

                        for(int i = 0; i < lstTypesInstallateur.Count; i++)
                        {
                            // Example: [3, 7] produces " and (f.idtype_fournisseur_service = 3 or
                            // f.idtype_fournisseur_service = 7 ) ".
                            if (i > 0)
                                cmd.CommandText += "or f.idtype_fournisseur_service = " + lstTypesInstallateur[i].ToString() + " ";
                            else
                                cmd.CommandText += "f.idtype_fournisseur_service = " + lstTypesInstallateur[i].ToString() + " ";
                        }

                        cmd.CommandText += ") ";
                    }
                    // For livraison and tous, a row matches when the vehicle is either the route's
                    // vehicle or the supplier's vehicle. Other types have only v2 to test.
                    if (idVehicule.HasValue)
                    {
                        if (type == TypeHoraire.livraison || type == TypeHoraire.tous)
                        {
                            cmd.CommandText += " AND (@idvehicule IS NULL OR v.idvehicule = @idvehicule OR v2.idvehicule = @idvehicule) ";
                        }
                        else
                        {
                            cmd.CommandText += " AND (@idvehicule IS NULL OR v2.idvehicule = @idvehicule) ";
                        }
                    }
                #endregion

                    // Grouping by detail and by delivery id gives one first-half row per delivery
                    // of a detail. When there is no delivery, the detail id is used as the second
                    // key, so those rows collapse to one per detail.
                    cmd.CommandText += " group by hd.idhoraire_detail,ifnull(ifnull(l2.idlivraisons,l.idlivraisons),hd.idhoraire_detail) ";

                    // The second half returns one row per detail with no delivery data. Column 33
                    // is a constant 0, the delivery columns are empty or null, and status text and
                    // number come from the detail's status only. The loop uses the 0 in column 33
                    // to recognise these rows.
                    cmd.CommandText += " union all SELECT hd.*, h.*, if(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))) NomClient, u.NomUsager, succ.Nom, IFNULL(t.reference, '') Reference, IFNULL(hc.description_fr, '') DescriptionFr, IFNULL(hc.description_an, '') DescriptionAn, GROUP_CONCAT(IFNULL(f.numero, '') SEPARATOR ';') FournNumero, GROUP_CONCAT(IFNULL(f.nom_affichage, f.nom) SEPARATOR '; ') NomAffichageFourn, ty.descriptionfr DescriptionStatutFr, ty.descriptionan DescriptionStatutAn, c.numero, IFNULL(hru.NomUsagers, '') NomUsagerHoraire, IFNULL(hc.couleur, '#337ab7')  Couleur, IF(rdExiste.idoccurence IS NULL, 0, 1) NumeroStatut, ty.Numero, occ.DateReporte DateReporte, 0 Livraisons,'' NumeroLivraison,occ.ordre,'' CommentaireLiv,CONCAT(IFNULL(t.expedie_a1, ''), ' ', IFNULL(t.expedie_a2, '')),CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal),null,null,occ.strtemps_reserve ";
                    // The same type split as in the first half applies, so column 42 and column 43
                    // match the first half's expressions and the later route joins.
                    if (type == TypeHoraire.livraison || type == TypeHoraire.tous)
                    {
                        cmd.CommandText += ",ifnull(r.temps_reserve, occ.TempsReserve),group_concat(ifnull(v.nom,v2.nom) separator '; ') ";
                    }
                    else
                    {
                        cmd.CommandText += ",occ.TempsReserve,group_concat(v2.nom separator '; ') ";
                    }
                    // Status colour comes from ty alone, and DocRemis is always 0 here because
                    // there is no delivery to read it from.
                    cmd.CommandText += ",ty.couleur,pc.Nom AS NomProjetContracteur,0 AS DocRemis, t.idprojet_contracteur, f.idfournisseur, ifnull(f.couleur_horaire,'#337ab7') ";
                    //Si le CRM est actif alors on recherches les notes de rendez-vous sinon on met des valeurs nulles à ses colonnes
                    if (isCrmActif && (type == TypeHoraire.rendezvous || type == TypeHoraire.tous))
                    {
                        // This must stay in step with the CRM join appended after the route joins
                        // below.
                        cmd.CommandText += ", crv.idnote_rendezvous, cn.titre, crv.statut ";
                    }
                    else
                    {
                        // These placeholders keep the second half at the same 55 columns as the
                        // first.
                        cmd.CommandText += ", null AS idnote_rendezvous, null, null";
                    }
                    // The base joins are repeated but no delivery tables are joined, so every
                    // detail occurrence appears whether or not it has a delivery. Here rdExiste is
                    // keyed on the occurrence only, so column 30 is 1 when the occurrence is on
                    // any route.
                    cmd.CommandText +=" ,occ.id, CONCAT(pc.adresse, ', ', pc.ville, ' ', pc.code_postal, ', ', prs.nom_fr) " +
                        "FROM horaire_detail AS hd " +
                        "JOIN horaire AS h ON h.idhoraire = hd.idhoraire " +
                        "LEFT JOIN transactions AS t ON t.idtransactions = h.idtransaction " +
                        "JOIN client_s AS c ON c.idclient = ifnull(t.idclient,h.idclient) " +
                        "JOIN usager AS u ON u.Id = h.idusager " +
                        "JOIN succursale AS succ ON succ.Numero = h.idsuccursale  " +
                        "LEFT JOIN projet_contracteur AS pc ON pc.Id = t.idprojet_contracteur " +
                        "LEFT JOIN province_s as prs ON prs.idprovince = pc.idprovince " +
                        "LEFT JOIN horaire_categorie AS hc ON h.idcategorie_horaire = hc.idhoraire_categorie " +
                        "LEFT JOIN (SELECT hr.idhoraire, GROUP_CONCAT(ur.NomUsager SEPARATOR ';') AS NomUsagers FROM horaire_rappel AS hr JOIN usager AS ur ON ur.Id = hr.idusager GROUP BY hr.idhoraire) AS hru ON hru.idhoraire = h.idhoraire " +
                        "LEFT JOIN horaire_detail_fournisseur_s AS hdfs ON hdfs.idhoraire_detail = hd.idhoraire_detail " +
                        "LEFT JOIN fournisseur_s AS f ON f.idfournisseur = hdfs.idfournisseur " +
                        "JOIN typeentite AS ty ON ty.Type = 7 AND ty.Id = hd.idstatut " +
                        "JOIN horaire_detail_occurence AS hdo ON hdo.idhoraire_detail = hd.idhoraire_detail " +
                        "JOIN installationoccurence AS occ ON occ.Id = hdo.idoccurence " +
                        "left join vehicule as v2 on v2.idvehicule = f.idvehicule " +
                        "LEFT JOIN (SELECT DISTINCT idoccurence FROM routage_detail) AS rdExiste ON rdExiste.idoccurence = hdo.idoccurence ";
                    // The route joins match on the occurrence only. An occurrence found in several
                    // routage_detail rows multiplies the rows before grouping, and their vehicle
                    // names end up in one concatenated list.
                    if(type == TypeHoraire.livraison || type == TypeHoraire.tous)
                    {
                        cmd.CommandText += " left join routage_detail as r on r.idoccurence = occ.id left join routage as rr on rr.idroutage = r.idroutage left join vehicule as v on v.idvehicule = rr.idvehicule ";
                    }
                    if (isCrmActif && (type == TypeHoraire.rendezvous || type == TypeHoraire.tous))
                    {
                        cmd.CommandText += " LEFT JOIN client_s_note_rendezvous as crv on crv.idoccurence = occ.Id left join client_s_note as cn on cn.idclient_note = crv.idnote_rendezvous ";
                    }
                    // The same inclusive start and exclusive end as in the first half, using the
                    // same two parameters.
                    cmd.CommandText += " where (@du IS NULL OR occ.date >= @du) and (@au IS NULL OR occ.date < @au) ";
                    if (type != TypeHoraire.tous)
                        cmd.CommandText += " and h.type_horaire = @typehoraire ";
                    #region Filtres
                    // The filters below repeat the first half's filters word for word. Since each
                    // half is filtered on its own, a change must be made in both places.
                    if (!afficherAnnuleEtReporte)
                    {
                        //Nouveau filtre remplacer Type != 5 and Type != 6
                        cmd.CommandText += " and ty.Numero != 5 and ty.Numero != 6";
                    }
                    if (!String.IsNullOrWhiteSpace(idsuccursale))
                    {
                        cmd.CommandText += " and succ.Numero = @idsucc";
                    }
                    if (!String.IsNullOrWhiteSpace(numero))
                    {
                        cmd.CommandText += " and c.numero = @numeroclient";
                    }
                    if (!String.IsNullOrWhiteSpace(idusager))
                    {
                        cmd.CommandText += " and u.Id = @idusager";
                    }
                    if (horairetoususagers.HasValue)
                    {
                        if (!horairetoususagers.Value)
                        {
                            cmd.CommandText += " and f.idfournisseur = @idfournUsager";
                        }
                        else
                        {
                            if (!String.IsNullOrWhiteSpace(idfournisseur))
                            {
                                cmd.CommandText += " and f.idfournisseur = @idfourn";
                            }
                        }
                    }
                    else
                    {
                        if (!Auth.Usager.Permissions.HoraireTousUsagers)
                        {
                            cmd.CommandText += " and f.idfournisseur = @idfournUsager";
                        }
                        else
                        {
                            if (!String.IsNullOrWhiteSpace(idfournisseur))
                            {
                                cmd.CommandText += " and f.idfournisseur = @idfourn";
                            }
                        }
                    }
                    if (lstTypesInstallateur.Count > 0)
                    {
                        cmd.CommandText += " and (";

                        for (int i = 0; i < lstTypesInstallateur.Count; i++)
                        {
                            if (i > 0)
                                cmd.CommandText += "or f.idtype_fournisseur_service = " + lstTypesInstallateur[i].ToString() + " ";
                            else
                                cmd.CommandText += "f.idtype_fournisseur_service = " + lstTypesInstallateur[i].ToString() + " ";
                        }

                        cmd.CommandText += ") ";
                    }
                    // Same vehicle rule as in the first half. For non-delivery types, v is not
                    // joined here, so only v2 is tested.
                    if (idVehicule.HasValue)
                    {
                        if (type == TypeHoraire.livraison || type == TypeHoraire.tous)
                        {
                            cmd.CommandText += " AND (@idvehicule IS NULL OR v.idvehicule = @idvehicule OR v2.idvehicule = @idvehicule) ";
                        }
                        else
                        {
                            cmd.CommandText += " AND (@idvehicule IS NULL OR v2.idvehicule = @idvehicule) ";
                        }
                    }
                    #endregion

                    // Grouping only by detail yields a single second-half row per detail, whatever
                    // its number of occurrences in the date range.
                    cmd.CommandText += " group by hd.idhoraire_detail";
                    #endregion

                    // The connection is opened only after the full SQL text has been built.
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    // Rows are added in the order the reader returns them, and no sorting is done
                    // here.
                    List<HoraireDetail> lstHoraire = new List<HoraireDetail>();
                    // This set holds the ids of details already read with a delivery. The check
                    // below tests it before adding, so a zero-delivery row is dropped only when a
                    // row with a delivery for the same detail was read earlier.
                    HashSet<int>lstIdExisteDeja = new HashSet<int>();
                    while (dr.Read())
                    {
                        // The constructor takes the first six columns of hd.* by position. The
                        // comment is passed as String.Empty and filled in just below from column
                        // 6.
                        HoraireDetail hde = new HoraireDetail(dr.GetInt32(0), dr.GetInt32(1), dr.GetDateTime(2), dr.GetDateTime(3), dr.GetBoolean(4), dr.GetInt32(5), String.Empty);
                        // This is the delivery id. It is 0 in first-half rows without one, and
                        // always 0 in second-half rows.
                        hde.IdLivraison = dr.GetInt32(33);
                        //Ajout ==> Pour éviter d'avoir une occurence POUR INSTALLATION 2 sans livraison 2
                        if (hde.IdLivraison == 0 && type != TypeHoraire.rendezvous && lstIdExisteDeja.Contains(hde.IdHoraireDetail))
                        {
                            // Example: detail 12 with delivery 40 is read first, so 12 is stored.
                            // A later row for detail 12 with delivery 0 is then skipped.
                            // Appointment rows are never skipped.
                            continue;
                        }
                        else
                        {
                            // Only rows that carry a delivery mark their detail as seen, so
                            // several zero-delivery rows read first for a detail are all kept.
                            if(hde.IdLivraison > 0)
                                lstIdExisteDeja.Add(hde.IdHoraireDetail);
                        }
                        //Fin Ajout
                        if (!dr.IsDBNull(6))
                            hde.Commentaire = dr.GetString(6);
                        // From here, ordinals 8 to 16 come from the h.* part of the row.
                        hde.IdClient = dr.GetInt32(8);
                        hde.IdUsager = dr.GetInt32(9);
                        hde.IdSuccursale = dr.GetInt32(10);
                        if (!dr.IsDBNull(11))
                            hde.IdTransaction = dr.GetInt32(11);
                        hde.TypeDeHoraire = (TypeHoraire)dr.GetInt32(12);
                        // The type label and, two lines down, the disposition label are produced
                        // in the requested language by Horaire helpers.
                        hde.TypeHoraireDescription = RENSATIX.Entites.Horaire.GetTypeToString(hde.TypeDeHoraire, estAnglais);
                        hde.DispositionDuMateriel = (DispositionMateriel)dr.GetInt32(13);
                        hde.DispositionDescription = RENSATIX.Entites.Horaire.DispositionDuMaterielToString(hde.DispositionDuMateriel, estAnglais);
                        if (!dr.IsDBNull(14))
                            hde.IdCategorieHoraire = dr.GetInt32(14);
                        if (!dr.IsDBNull(15))
                            hde.Lieu = dr.GetString(15);
                        hde.Rappel = dr.GetInt32(16);
                        hde.NomClient = dr.GetString(17);
                        hde.NomUsager = dr.GetString(18);
                        hde.NomSuccursale = dr.GetString(19);
                        // The reference arrives as text, empty when there is no transaction.
                        // Non-empty text is parsed as an integer, and Convert.ToInt32 throws on
                        // anything else.
                        if (!String.IsNullOrWhiteSpace(dr.GetString(20)))
                        {
                            hde.ReferenceTransaction = Convert.ToInt32(dr.GetString(20));
                        }
                        // Column 21 holds the French category label and column 22 the English one.
                        // Both are empty strings when the row has no category.
                        hde.CategorieHoraireDescription = estAnglais ? dr.GetString(22) : dr.GetString(21);
                        hde.CodeFournisseur = dr.GetString(23);
                        // A single space is the default supplier name and is replaced whenever
                        // column 24 is not null.
                        hde.NomFournisseur = " ";
                        if (!dr.IsDBNull(24))
                            hde.NomFournisseur = dr.GetString(24);
                        // The split follows the ';' separator used in the query. A detail with no
                        // supplier gives a list holding one empty string.
                        hde.FournisseurSelectionnes = hde.CodeFournisseur.Split(';').ToList();
                        hde.StatutDescription = estAnglais ? dr.GetString(26) : dr.GetString(25);
                        hde.NumeroClient = dr.GetString(27);
                        // Column 28 holds the names of the users linked through horaire_rappel,
                        // joined with ';'.
                        hde.UsagerSelectionnes = dr.GetString(28).Split(';').ToList();
                        hde.ImageFournisseur = @"../Images/frm_fournisseur.ico";
                        hde.ReferenceText = string.Empty;
                        // The text is "#" followed by the number. For example, reference 1532
                        // becomes "#1532", and no text is set when there is no reference or it is
                        // not above zero.
                        if (hde.ReferenceTransaction.HasValue && hde.ReferenceTransaction.Value > 0)
                            hde.ReferenceText = "#" + Convert.ToString(hde.ReferenceTransaction.Value);
                        hde.CouleurDetail = dr.GetString(29);
                        // Every detail gets this same fixed recurrence rule, and it is not read
                        // from the row.
                        hde.RecurrenceRule = "FREQ=WEEKLY;BYDAY=MO,FR;WKST=TU;INTERVAL=2;COUNT=32";
                        // Column 30 is the 0 or 1 route flag computed from rdExiste.
                        if (dr.GetInt32(30) > 0)
                            hde.EstDansRoutage = true;
                        else
                            hde.EstDansRoutage = false;
                        hde.AutreCompagnie = false;
                        // Column 31 is the status number, taken from the delivery's status when
                        // there is one and otherwise from the detail's status.
                        hde.NumeroStatut = dr.GetInt16(31);
                        //Mettre la date du statut à côté du statut
                        if(hde.NumeroStatut == 6)
                        {
                            // For status 6, the reported date in column 32 is appended in the
                            // current culture's short date format. It is skipped when the date is
                            // null or DateTime.MinValue.
                            DateTime? dateStatut = null;
                            if (!dr.IsDBNull(32))
                                dateStatut = dr.GetDateTime(32);
                            if (estAnglais)
                                hde.StatutDescription += (dateStatut.HasValue && dateStatut.Value != DateTime.MinValue) ? " " + dateStatut.Value.ToShortDateString() : string.Empty;
                            else
                                hde.StatutDescription += (dateStatut.HasValue && dateStatut.Value != DateTime.MinValue) ? " " + dateStatut.Value.ToShortDateString() : string.Empty;
                        }
                        // The label is upper-cased after the date is appended, so the whole status
                        // text is in capitals.
                        hde.StatutDescription = hde.StatutDescription.ToUpper();
                        // The date and time strings use the current thread culture.
                        hde.DateDebutString = hde.DateDebut.ToLongDateString();
                        hde.HeureDebut = hde.DateDebut.ToShortTimeString();
                        hde.HeureFin = hde.DateFin.ToShortTimeString();
                        if (!dr.IsDBNull(34))
                            hde.NumeroLivraison = dr.GetString(34);
                        // Column 35 is the occurrence's display order.
                        hde.Ordre = dr.GetInt32(35);
                        //Récupérer le commentaire de l'installation
                        String commentaireIns = dr.GetString(36);
                        // A non-blank delivery comment replaces the schedule comment from column
                        // 6. Second-half rows carry an empty comment, so they keep column 6.
                        if (!String.IsNullOrWhiteSpace(commentaireIns))
                            hde.Commentaire = commentaireIns;
                        // When Lieu is blank, the fallback order is the shipping names (column
                        // 37), then the project address (column 54), then the client address
                        // (column 38). Column 37 is " " when both names are empty, so the
                        // whitespace check moves on. The CONCAT addresses become NULL if any part
                        // is NULL, hence the DBNull checks.
                        String expeditionImpos1 = dr.IsDBNull(37) ? String.Empty : dr.GetString(37);
                        String expeditionImpos2 = dr.IsDBNull(38) ? String.Empty : dr.GetString(38);
                        String adresseImpos3 = dr.IsDBNull(54) ? String.Empty : dr.GetString(54);
                        if (String.IsNullOrWhiteSpace(hde.Lieu))
                            hde.Lieu = expeditionImpos1;
                        if (String.IsNullOrWhiteSpace(hde.Lieu))
                            hde.Lieu = adresseImpos3;
                        if (String.IsNullOrWhiteSpace(hde.Lieu))
                            hde.Lieu = expeditionImpos2;
                        // In first-half rows, units and floors come from the delivery. In
                        // second-half rows they are always null, so these fields stay unset.
                        if (!dr.IsDBNull(39))
                            hde.NbreUnites = dr.GetString(39);
                        if (!dr.IsDBNull(40))
                            hde.Etages = dr.GetString(40);
                        // Column 41 is the elevator reservation text from the delivery, falling
                        // back to the occurrence's text form of the reserved time.
                        if (!dr.IsDBNull(41))
                            hde.TempsReserve = dr.GetString(41);
                        // ReserveTemps is set to a half-day value only when the text is built from
                        // the numeric column. An existing text leaves it at Aucun.
                        hde.ReserveTemps = InstallationTemps.Aucun;
                        if (String.IsNullOrWhiteSpace(hde.TempsReserve))
                        {
                            // Column 42 holds the numeric reserved time, cast to InstallationTemps
                            // and turned into text by VmHoraireDuJour.
                            InstallationTemps stringtemps = (InstallationTemps)dr.GetInt16(42);
                            hde.TempsReserve = VmHoraireDuJour.TempsReserveToString2(stringtemps, estAnglais);
                            if (stringtemps == InstallationTemps.ApresMidi || stringtemps == InstallationTemps.AvantMidi)
                                hde.ReserveTemps = stringtemps;
                        }
                        //Si la réservation est journée complète affecter l'enum à Aucun
                        if (hde.AllDay)
                            hde.ReserveTemps = InstallationTemps.Aucun;
                        // A label is prefixed in the chosen language. For example, units "3"
                        // becomes "UNIT: 3" in English or "UNITÉ: 3" in French.
                        if (!String.IsNullOrWhiteSpace(hde.NbreUnites))
                            hde.NbreUnites = (estAnglais ? "UNIT: " : "UNITÉ: ") + hde.NbreUnites;
                        if (!String.IsNullOrWhiteSpace(hde.Etages))
                            hde.Etages = (estAnglais ? "FLOOR: " : "ÉTAGE: ") + hde.Etages;
                        // The vehicle field holds the ';'-separated vehicle names built by the
                        // GROUP_CONCAT for the row's type.
                        if (!dr.IsDBNull(43))
                            hde.Vehicule = dr.GetString(43);
                        if (!dr.IsDBNull(44))
                            hde.CouleurStatut = dr.GetString(44);
                        if (!dr.IsDBNull(45))
                            hde.NomProjetContracteur = dr.GetString(45);
                        // DocRemis is read as a boolean, and second-half rows always return 0,
                        // which is false.
                        if (!dr.IsDBNull(46))
                            hde.DocRemis = dr.GetBoolean(46);
                        if (!dr.IsDBNull(47))
                            hde.IdProjetContracteur = dr.GetInt32(47);
                        if (!dr.IsDBNull(48))
                            hde.IdFournisseur = dr.GetInt32(48);
                        if (!dr.IsDBNull(49))
                            hde.CouleurFournisseur = dr.GetString(49);
                        // Columns 50 to 52 are null unless the CRM note joins were added and a
                        // note exists for the occurrence.
                        if (!dr.IsDBNull(50))
                            hde.IdNoteClient = dr.GetInt32(50);
                        if (!dr.IsDBNull(51))
                            hde.TitreRDV = dr.GetString(51);
                        if (!dr.IsDBNull(52))
                            hde.IdStatutRDV = dr.GetInt32(52);
                        // Column 53 is the occurrence id. It is set on every row because the join
                        // to installationoccurence is inner.
                        if (!dr.IsDBNull(53))
                            hde.IdOccurence = dr.GetInt32(53);
                        lstHoraire.Add(hde);
                    }
                    // The parameters are cleared from the command taken from cnn once the rows
                    // have been read.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // Returns the list, which is empty when no row matched.
                    return lstHoraire;
                }
            }
            #endregion

        }
    }
}
