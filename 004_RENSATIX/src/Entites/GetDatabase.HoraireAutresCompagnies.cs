/*
 * Loads schedule details marked as belonging to other companies for a date range. It builds one
 * MySQL query from two SELECTs joined by UNION ALL and maps each row, by column position, into a
 * HoraireDetail object. The first SELECT joins deliveries, routing and vehicles according to the
 * schedule type and yields one row per detail and delivery. The second yields one row per detail,
 * with delivery fields set to zero, empty or NULL. Both SELECTs get the same optional filters on
 * branch, client number, user and supplier. While reading, the code drops a zero-delivery row for
 * a detail already read with a delivery, except for rendezvous, and fills display text in French
 * or English.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MySqlConnector;
using DevExpress.XtraReports;
using System.Net.NetworkInformation;
using WELMEVEX;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.DXErrorProvider;
using Dapper;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe mère qui permet d'acquérir la liste d'éléments d'une table de la base de données.
    /// </summary>
    public partial class GetDatabase
    {
        /// <summary>
        /// Les requêtes SQL utilisées pour acquérir la liste d'horaire détail.
        /// </summary>
        public partial class Horaire
        {
            public List<Entites.Horaire.HoraireDetail> GetLstHoraireDetailAutresCompagnies(string database, string adresseip, Entites.Horaire.TypeHoraire type, bool afficherAnnuleEtReporte, string idsuccursale, string idfournisseur, 
                string numero, string idusager, bool estAnglais, DateTime du, DateTime au, bool isCrmActif, int? idfs = null, bool? horairetoususagers = null)
            {
                // The command used throughout belongs to this connection object; its connection is
                // opened only once the whole SQL text is built.
                using (Connexion dc = new Connexion(database, adresseip, true)) 
                {
                    MySqlCommand command = dc.MySqlCommande;
                    // This parameter is always added, but the SQL compares against it only when
                    // type is not tous.
                    command.Parameters.Add("@typehoraire", MySqlDbType.Int16).Value = (int)type;

                    // Each optional parameter is added only when its filter text is present, and
                    // the matching WHERE clause below is appended under the same test, so the SQL
                    // never names a parameter that was not added.
                    if (!string.IsNullOrWhiteSpace(idsuccursale)) command.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = Convert.ToInt32(idsuccursale);
                    if (!string.IsNullOrWhiteSpace(idfournisseur)) command.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = Convert.ToInt32(idfournisseur);
                    if (!string.IsNullOrWhiteSpace(numero)) command.Parameters.Add("@numeroclient", MySqlDbType.String).Value = numero;
                    if (!string.IsNullOrWhiteSpace(idusager)) command.Parameters.Add("@idusager", MySqlDbType.Int32).Value = Convert.ToInt32(idusager);

                    // @au is midnight on the day after au, and the WHERE uses occ.date < @au, so
                    // the range covers all of du's day through all of au's day; for example au at
                    // 15:30 becomes midnight the next day, and an occurrence at 18:00 on the au
                    // day still matches.
                    command.Parameters.Add("@du", MySqlDbType.DateTime).Value = du.Date;
                    command.Parameters.Add("@au", MySqlDbType.DateTime).Value = au.Date.AddDays(1);
                    // When idfs is null the current user's supplier id is used; this value matters
                    // only when the supplier filter below limits rows to @idfournUsager.
                    if (!idfs.HasValue) command.Parameters.Add("@idfournUsager", MySqlDbType.Int32).Value = Auth.Usager.IdFournisseurService;
                    else command.Parameters.Add("@idfournUsager", MySqlDbType.Int32).Value = idfs.Value;

                    // First SELECT, one row per detail and delivery. The column order fixes the
                    // ordinals read below: 17 client name, 20 reference, 23 and 24 supplier codes
                    // and names, 30 routing flag, 31 status number, 33 delivery id, and so on. For
                    // delivery fields, the l2 row, linked by idoccurence_livraison, takes priority
                    // over the l row.
                    command.CommandText = "SELECT hd.*,h.*,if(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))),u.NomUsager, succ.Nom,ifnull(t.reference,''),ifnull(hc.description_fr,''),ifnull(hc.description_an,''),group_concat(ifnull(f.numero,'') separator ';'),group_concat(ifnull(f.nom_affichage,f.nom) separator '; '),ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan),c.numero, ifnull(hru.NomUsagers,''), ifnull(hc.couleur,'#337ab7'),if(rdExiste.idoccurence is null, 0, 1),ifnull(tyLiv.Numero,ty.Numero),occ.DateReporte,ifnull(ifnull(l2.idlivraisons,l.idlivraisons),0) Livraisons,ifnull(ifnull(l2.numero,l.numero),'') NumeroLivraison,occ.ordre,ifnull(ifnull(l2.commentaire, l.commentaire),'') CommentaireLiv,CONCAT(IFNULL(t.expedie_a1, ''), ' ', IFNULL(t.expedie_a2, '')),CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal),ifnull(l2.nbre_unites,l.nbre_unites),ifnull(l2.etages,l.etages), ifnull(ifnull(l2.heures_reserve_ascenseur,l.heures_reserve_ascenseur),occ.strtemps_reserve) ";
                    // For livraison and tous, the reserved time prefers the routing detail value
                    // and vehicles come from the route, falling back to the supplier's vehicle;
                    // other types see only the supplier's vehicle. Aliases r and v exist only
                    // through the matching joins in the type switch below, so the two must change
                    // together.
                    if (type == Entites.Horaire.TypeHoraire.livraison || type == Entites.Horaire.TypeHoraire.tous) { command.CommandText += ",ifnull(r.temps_reserve, occ.TempsReserve),group_concat(ifnull(v.nom,v2.nom) separator ';') "; }
                    else { command.CommandText += ",occ.TempsReserve,group_concat(v2.nom separator ';') "; }
                    // Column 44 is the status colour, taken from the delivery status when there is
                    // one. Columns 48 and 49 give a supplier id and its schedule colour, with the
                    // same default colour code as the category colour.
                    command.CommandText += ", ifnull(tyLiv.couleur,ty.couleur), pc.Nom AS NomProjetContracteur,ifnull(ifnull(l2.doc_remis,l.doc_remis),0) AS DocRemis, t.idprojet_contracteur, f.idfournisseur, ifnull(f.couleur_horaire,'#337ab7') ";
                    // Columns 50 to 52 come from the rendezvous note only when CRM is active and
                    // the type can include rendezvous; otherwise three NULL placeholders keep the
                    // column count unchanged for the UNION and the reader.
                    if (isCrmActif && (type == Entites.Horaire.TypeHoraire.rendezvous || type == Entites.Horaire.TypeHoraire.tous))
                        command.CommandText += ", crv.idnote_rendezvous, cn.titre, crv.statut";
                    else
                        command.CommandText += ", null AS idnote_rendezvous , null, null";
                    // Inner joins on client, client province, user, branch, detail status
                    // (typeentite type 7), the detail-to-occurrence link and the occurrence drop
                    // any detail missing one of them. The client comes from the transaction when
                    // there is one, else from the schedule. Supplier joins are LEFT, so details
                    // without a supplier still appear with NULL supplier columns.
                    command.CommandText += " ,occ.id, CONCAT(pc.adresse, ', ', pc.ville, ' ', pc.code_postal, ', ', prs.nom_fr) FROM horaire_detail AS hd JOIN horaire AS h ON h.idhoraire = hd.idhoraire LEFT JOIN transactions AS t ON t.idtransactions = h.idtransaction JOIN client_s AS c ON c.idclient = ifnull(t.idclient,h.idclient) JOIN usager AS u ON u.Id = h.idusager JOIN province_s as pr ON pr.idprovince = c.idprovince JOIN succursale AS succ ON succ.Numero = h.idsuccursale "
                        + " LEFT JOIN projet_contracteur AS pc ON pc.Id = t.idprojet_contracteur LEFT JOIN province_s as prs ON prs.idprovince = pc.idprovince LEFT JOIN horaire_categorie AS hc ON h.idcategorie_horaire = hc.idhoraire_categorie LEFT JOIN (SELECT hr.idhoraire, GROUP_CONCAT(ur.NomUsager SEPARATOR ';') AS NomUsagers FROM horaire_rappel AS hr JOIN usager AS ur ON ur.Id = hr.idusager GROUP BY hr.idhoraire) AS hru ON hru.idhoraire = h.idhoraire "
                        + "LEFT JOIN horaire_detail_fournisseur_s AS hdfs ON hdfs.idhoraire_detail = hd.idhoraire_detail LEFT JOIN fournisseur_s as f on f.idfournisseur = hdfs.idfournisseur JOIN typeentite as ty on ty.Type = 7 and ty.Id = hd.idstatut join horaire_detail_occurence as hdo on hdo.idhoraire_detail = hd.idhoraire_detail join installationoccurence as occ on occ.Id = hdo.idoccurence left join vehicule as v2 on v2.idvehicule = f.idvehicule ";
                    // These joins supply crv and cn for columns 50 to 52 and must use the same
                    // condition as the column choice above.
                    if (isCrmActif && (type == Entites.Horaire.TypeHoraire.rendezvous || type == Entites.Horaire.TypeHoraire.tous))
                        command.CommandText += " LEFT JOIN client_s_note_rendezvous as crv on crv.idoccurence = occ.Id left join client_s_note as cn on cn.idclient_note = crv.idnote_rendezvous ";
                    // Delivery joins depend on the type. For cueillette, rendezvous and
                    // installation, livraisons is inner joined, so only occurrences with a
                    // delivery row come out of this SELECT. For livraison and tous it is left
                    // joined, but tyLiv is still inner joined on the l2 or l status, so a row with
                    // no status from either delivery is dropped; routing detail, route and vehicle
                    // are joined only for these two types.
                    if (type == Entites.Horaire.TypeHoraire.cueillette || type == Entites.Horaire.TypeHoraire.rendezvous) command.CommandText += " left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison " + " join livraisons as l on l.idoccurence = occ.id left join livraisons as l2 on l2.idoccurence_livraison = occ.id join typeentite as tyLiv on tyLiv.id = l.statut ";
                    else if (type == Entites.Horaire.TypeHoraire.installation)  command.CommandText += " join livraisons as l on l.idoccurence = occ.id left join livraisons as l2 on l2.idoccurence_livraison = occ.id join typeentite as tyLiv on tyLiv.id = l.statut ";
                    else if (type == Entites.Horaire.TypeHoraire.livraison  || type == Entites.Horaire.TypeHoraire.tous) command.CommandText += " left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison left join livraisons as l on l.idoccurence = occ.id left join livraisons as l2 on l2.idoccurence_livraison = occ.id join typeentite as tyLiv on tyLiv.id = ifnull(l2.statut, l.statut) left join routage_detail as r on r.idlivraison = ifnull(ifnull(l2.idlivraisons,l.idlivraisons), 0) and r.idoccurence = occ.id left join routage as rr on rr.idroutage = r.idroutage left join vehicule as v on v.idvehicule = rr.idvehicule ";
                    // rdExiste matches on occurrence and delivery id (0 without a delivery), so
                    // column 30 is 1 only when that exact pair is in routage_detail; DISTINCT
                    // keeps the join from multiplying rows.
                    command.CommandText += " LEFT JOIN (SELECT DISTINCT idoccurence, idlivraison FROM routage_detail) AS rdExiste ON rdExiste.idoccurence = hdo.idoccurence AND rdExiste.idlivraison = ifnull(ifnull(l2.idlivraisons,l.idlivraisons), 0) ";
                    // The filters below are repeated in the same form for the second SELECT, so a
                    // change here must be made there as well.
                    command.CommandText += "where occ.date >= @du and occ.date < @au ";
                    if (type != Entites.Horaire.TypeHoraire.tous) command.CommandText += " and h.type_horaire = @typehoraire ";
                    // Statuses numbered 5 and 6 on the detail status are excluded unless
                    // afficherAnnuleEtReporte is true.
                    if (!afficherAnnuleEtReporte) { command.CommandText += " and ty.Numero != 5 and ty.Numero != 6"; }
                    if (!string.IsNullOrWhiteSpace(idsuccursale)) { command.CommandText += " and succ.Numero = @idsucc"; }
                    if (!string.IsNullOrWhiteSpace(numero)) { command.CommandText += " and c.numero = @numeroclient"; }
                    if (!string.IsNullOrWhiteSpace(idusager)) { command.CommandText += " and u.Id = @idusager"; }

                    // An explicit horairetoususagers value wins over the user's permission. False,
                    // or a missing permission, limits rows to the @idfournUsager supplier. True,
                    // or the permission present, filters on idfournisseur only when one was given
                    // and otherwise leaves suppliers unfiltered. Because f comes from a LEFT JOIN,
                    // either supplier filter also removes details without a supplier.
                    if (horairetoususagers.HasValue)
                    {
                        if (!horairetoususagers.Value)
                        {
                            command.CommandText += " and f.idfournisseur = @idfournUsager";
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(idfournisseur)) { command.CommandText += " and f.idfournisseur = @idfourn"; }
                        }
                    }
                    else
                    {
                        if (!Auth.Usager.Permissions.HoraireTousUsagers)
                        {
                            command.CommandText += " and f.idfournisseur = @idfournUsager";
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(idfournisseur)) { command.CommandText += " and f.idfournisseur = @idfourn"; }
                        }
                    }

                    // Grouping by detail and by delivery id, or by the detail id when there is no
                    // delivery, gives a separate row per delivery of a detail, while GROUP_CONCAT
                    // merges that row's suppliers and vehicles into separated text.
                    command.CommandText += " group by hd.idhoraire_detail,ifnull(ifnull(l2.idlivraisons,l.idlivraisons),hd.idhoraire_detail)";

                    // Second SELECT, the same details without delivery data. Delivery id is 0,
                    // delivery number and comment are empty, units and floors are NULL, and status
                    // text and colour come from the detail status alone. UNION ALL matches columns
                    // by position, so this list must keep the same count and order as the first
                    // SELECT.
                    command.CommandText += " union all SELECT hd.*, h.*, if(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))) NomClient, u.NomUsager, succ.Nom, IFNULL(t.reference, '') Reference, IFNULL(hc.description_fr, '') DescriptionFr, IFNULL(hc.description_an, '') DescriptionAn, GROUP_CONCAT(IFNULL(f.numero, '') SEPARATOR ';') FournNumero, GROUP_CONCAT(IFNULL(f.nom_affichage, f.nom) SEPARATOR '; ') NomAffichageFourn, ty.descriptionfr DescriptionStatutFr, ty.descriptionan DescriptionStatutAn, c.numero, IFNULL(hru.NomUsagers, '') NomUsagerHoraire, IFNULL(hc.couleur, '#337ab7')  Couleur, IF(rdExiste.idoccurence IS NULL, 0, 1) NumeroStatut, ty.Numero, occ.DateReporte DateReporte, 0 Livraisons,'' NumeroLivraison,occ.ordre,'' CommentaireLiv,CONCAT(IFNULL(t.expedie_a1, ''), ' ', IFNULL(t.expedie_a2, '')),CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal),null,null,occ.strtemps_reserve ";
                    if (type == Entites.Horaire.TypeHoraire.livraison  || type == Entites.Horaire.TypeHoraire.tous) { command.CommandText += ",ifnull(r.temps_reserve, occ.TempsReserve),group_concat(ifnull(v.nom,v2.nom) SEPARATOR '; ')  "; }
                    else { command.CommandText += ",occ.TempsReserve,group_concat(v2.nom SEPARATOR '; ')  "; }
                    command.CommandText += ",ty.couleur, pc.Nom AS NomProjetContracteur,0 AS DocRemis, t.idprojet_contracteur, f.idfournisseur, ifnull(f.couleur_horaire,'#337ab7') ";
                    if (isCrmActif && (type == Entites.Horaire.TypeHoraire.rendezvous || type == Entites.Horaire.TypeHoraire.tous))
                        command.CommandText += ", crv.idnote_rendezvous, cn.titre, crv.statut ";
                    else
                        command.CommandText += ", null AS idnote_rendezvous, null, null";
                    // Same joins as the first SELECT except the client province and all delivery
                    // tables. rdExiste here matches on occurrence only, so column 30 is 1 when the
                    // occurrence has any routing detail.
                    command.CommandText += " ,occ.id, CONCAT(pc.adresse, ', ', pc.ville, ' ', pc.code_postal, ', ', prs.nom_fr) FROM horaire_detail AS hd JOIN horaire AS h ON h.idhoraire = hd.idhoraire LEFT JOIN transactions AS t ON t.idtransactions = h.idtransaction JOIN client_s AS c ON c.idclient = ifnull(t.idclient,h.idclient) JOIN usager AS u ON u.Id = h.idusager JOIN succursale AS succ ON succ.Numero = h.idsuccursale "
                        + " LEFT JOIN projet_contracteur AS pc ON pc.Id = t.idprojet_contracteur LEFT JOIN province_s as prs ON prs.idprovince = pc.idprovince LEFT JOIN horaire_categorie AS hc ON h.idcategorie_horaire = hc.idhoraire_categorie LEFT JOIN (SELECT hr.idhoraire, GROUP_CONCAT(ur.NomUsager SEPARATOR ';') AS NomUsagers FROM horaire_rappel AS hr JOIN usager AS ur ON ur.Id = hr.idusager GROUP BY hr.idhoraire) AS hru ON hru.idhoraire = h.idhoraire "
                        + "LEFT JOIN horaire_detail_fournisseur_s AS hdfs ON hdfs.idhoraire_detail = hd.idhoraire_detail LEFT JOIN fournisseur_s AS f ON f.idfournisseur = hdfs.idfournisseur JOIN typeentite AS ty ON ty.Type = 7 AND ty.Id = hd.idstatut JOIN horaire_detail_occurence AS hdo ON hdo.idhoraire_detail = hd.idhoraire_detail JOIN installationoccurence AS occ ON occ.Id = hdo.idoccurence left join vehicule as v2 on v2.idvehicule = f.idvehicule LEFT JOIN (SELECT DISTINCT idoccurence FROM routage_detail) AS rdExiste ON rdExiste.idoccurence = hdo.idoccurence  ";

                    if (isCrmActif && (type == Entites.Horaire.TypeHoraire.rendezvous || type == Entites.Horaire.TypeHoraire.tous))
                        command.CommandText += " LEFT JOIN client_s_note_rendezvous as crv on crv.idoccurence = occ.Id left join client_s_note as cn on cn.idclient_note = crv.idnote_rendezvous ";
                    // Routing joins for livraison and tous match on occurrence alone and are
                    // required by the reserved time and vehicle columns chosen just above.
                    if (type == Entites.Horaire.TypeHoraire.livraison  || type == Entites.Horaire.TypeHoraire.tous) command.CommandText += " left join routage_detail as r on r.idoccurence = occ.id left join routage as rr on rr.idroutage = r.idroutage left join vehicule as v on v.idvehicule = rr.idvehicule ";

                    command.CommandText += "where occ.date >= @du and occ.date < @au ";
                    if (type != Entites.Horaire.TypeHoraire.tous) command.CommandText += " and h.type_horaire = @typehoraire ";
                    if (!afficherAnnuleEtReporte) { command.CommandText += " and ty.Numero != 5 and ty.Numero != 6"; }
                    if (!string.IsNullOrWhiteSpace(idsuccursale)) { command.CommandText += " and succ.Numero = @idsucc"; }
                    if (!string.IsNullOrWhiteSpace(numero)) { command.CommandText += " and c.numero = @numeroclient"; }
                    if (!string.IsNullOrWhiteSpace(idusager)) { command.CommandText += " and u.Id = @idusager"; }
                    if (horairetoususagers.HasValue)
                    {
                        if (!horairetoususagers.Value)
                        {
                            command.CommandText += " and f.idfournisseur = @idfournUsager";
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(idfournisseur)) { command.CommandText += " and f.idfournisseur = @idfourn"; }
                        }
                    }
                    else
                    {
                        if (!Auth.Usager.Permissions.HoraireTousUsagers)
                        {
                            command.CommandText += " and f.idfournisseur = @idfournUsager";
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(idfournisseur)) { command.CommandText += " and f.idfournisseur = @idfourn"; }
                        }
                    }
                    // Grouping by detail alone gives at most one row per detail from this SELECT.
                    command.CommandText += " group by hd.idhoraire_detail";

                    dc.MySqlCommande.Connection.Open();
                    // Rows come in the order the server returns them, since the query has no ORDER
                    // BY.
                    var rdr = dc.MySqlCommande.ExecuteReader();
                    List<Entites.Horaire.HoraireDetail> lst = new List<Entites.Horaire.HoraireDetail>();
                    // Holds ids of details already read with a delivery id greater than 0.
                    HashSet<int> idSeenHoraireDetail = new HashSet<int>();
                    while (rdr.Read())
                    {
                        // The constructor takes columns 0 to 5. Positions 0 to 16 come from hd.*
                        // and h.*, so adding a column to horaire_detail or horaire shifts every
                        // ordinal read below.
                        Entites.Horaire.HoraireDetail item = new Entites.Horaire.HoraireDetail(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetDateTime(2), rdr.GetDateTime(3), rdr.GetBoolean(4), rdr.GetInt32(5), string.Empty);
                        item.IdLivraison = rdr.GetInt32(33);
                        // A zero-delivery row, which the second SELECT gives for every detail, is
                        // skipped when the same detail was already read with a delivery, so it
                        // does not duplicate the delivery rows; for rendezvous it is kept. The
                        // check only looks at rows read earlier.
                        if (item.IdLivraison == 0 && type != Entites.Horaire.TypeHoraire.rendezvous && idSeenHoraireDetail.Contains(item.IdHoraireDetail)) continue;
                        if (item.IdLivraison > 0) idSeenHoraireDetail.Add(item.IdHoraireDetail);
                        if (!rdr.IsDBNull(6)) item.Commentaire = rdr.GetString(6);
                        item.IdClient = rdr.GetInt32(8);
                        item.IdUsager = rdr.GetInt32(9);
                        item.IdSuccursale = rdr.GetInt32(10);
                        if (!rdr.IsDBNull(11)) item.IdTransaction = rdr.GetInt32(11);
                        item.TypeDeHoraire = (Entites.Horaire.TypeHoraire)rdr.GetInt32(12);
                        item.TypeHoraireDescription = Entites.Horaire.GetTypeToString(item.TypeDeHoraire, estAnglais);
                        item.DispositionDuMateriel = (Entites.Horaire.DispositionMateriel)rdr.GetInt32(13);
                        item.DispositionDescription = Entites.Horaire.DispositionDuMaterielToString(item.DispositionDuMateriel, estAnglais);
                        if (!rdr.IsDBNull(14)) item.IdCategorieHoraire = rdr.GetInt32(14);
                        if (!rdr.IsDBNull(15)) item.Lieu = rdr.GetString(15);
                        item.Rappel = rdr.GetInt32(16);
                        item.NomClient = rdr.GetString(17);
                        item.NomUsager = rdr.GetString(18);
                        item.NomSuccursale = rdr.GetString(19);
                        // Column 20 is the transaction reference or an empty string; a non-empty
                        // value must be numeric, since Convert.ToInt32 throws otherwise.
                        if (!string.IsNullOrWhiteSpace(rdr.GetString(20)))
                        {
                            item.ReferenceTransaction = Convert.ToInt32(rdr.GetString(20));
                        }
                        item.CategorieHoraireDescription = estAnglais ? rdr.GetString(22) : rdr.GetString(21);
                        item.CodeFournisseur = rdr.GetString(23);
                        // A single space stands in when column 24 is NULL, meaning no supplier
                        // name was concatenated.
                        item.NomFournisseur = " ";
                        if (!rdr.IsDBNull(24)) item.NomFournisseur = rdr.GetString(24);
                        // Splitting the codes on ';' gives one entry per supplier. An empty string
                        // still gives a list with one empty entry, as column 28 does below when
                        // there are no reminder users.
                        item.FournisseurSelectionnes = item.CodeFournisseur.Split(';').ToList();
                        item.StatutDescription = estAnglais ? rdr.GetString(26) : rdr.GetString(25);
                        item.NumeroClient = rdr.GetString(27);
                        item.UsagerSelectionnes = rdr.GetString(28).Split(';').ToList();
                        item.ImageFournisseur = "../Images/frm_fournisseur.ico";
                        item.ReferenceText = string.Empty;
                        // ReferenceText stays empty unless the reference is positive; for example
                        // 1042 becomes #1042.
                        if (item.ReferenceTransaction.HasValue && item.ReferenceTransaction.Value > 0) item.ReferenceText = "#" + Convert.ToString(item.ReferenceTransaction.Value);
                        item.CouleurDetail = rdr.GetString(29);
                        // Every item receives this same constant rule.
                        item.RecurrenceRule = "FREQ=WEEKLY;BYDAY=MO,FR;WKST=TU;INTERVAL=2;COUNT=32";
                        // Column 30 is the 0 or 1 routing flag computed through rdExiste.
                        if (rdr.GetInt32(30) > 0) item.EstDansRoutage = true;
                        else item.EstDansRoutage = false;
                        item.AutreCompagnie = true;
                        item.NumeroStatut = rdr.GetInt16(31);
                        // For status number 6, the report date in column 32 is appended after TO
                        // or AU, unless it is NULL or DateTime.MinValue. The whole text, suffix
                        // included, is then upper-cased.
                        if (item.NumeroStatut == 6)
                        {
                            DateTime? dateRep = null;
                            if (!rdr.IsDBNull(32)) dateRep = rdr.GetDateTime(32);
                            if (estAnglais) item.StatutDescription += (dateRep != null && dateRep != DateTime.MinValue) ? " TO " + dateRep.Value.ToShortDateString() : string.Empty;
                            else item.StatutDescription += (dateRep != null && dateRep != DateTime.MinValue) ? " AU " + dateRep.Value.ToShortDateString() : string.Empty;
                        }

                        item.StatutDescription = item.StatutDescription.ToUpper();

                        // These display strings use the current culture's long date and short time
                        // formats.
                        item.DateDebutString = item.DateDebut.ToLongDateString();
                        item.HeureDebut = item.DateDebut.ToShortTimeString();
                        item.HeureFin = item.DateFin.ToShortTimeString();
                        item.NumeroLivraison = rdr.GetString(34);
                        item.Ordre = rdr.GetInt32(35);                         
                        // A non-blank delivery comment from column 36 overrides the comment read
                        // from column 6.
                        var valCommentaire = rdr.GetString(36);
                        if (!string.IsNullOrWhiteSpace(valCommentaire)) item.Commentaire = valCommentaire;
                        // Location fallback order: the schedule's own location, then the shipping
                        // lines (37), then the project address (54), then the client address (38).
                        // Column 37 is never NULL but is a single space when both lines are
                        // missing, which IsNullOrWhiteSpace treats as empty. Columns 38 and 54 are
                        // NULL when any concatenated part is NULL, since MySQL CONCAT returns NULL
                        // then.
                        var valLieuLiv = rdr.IsDBNull(37) ? string.Empty : rdr.GetString(37);
                        var valLieuHor = rdr.IsDBNull(38) ? string.Empty : rdr.GetString(38);
                        var valLieuProjetC = rdr.IsDBNull(54) ? string.Empty : rdr.GetString(54);

                        if (string.IsNullOrWhiteSpace(item.Lieu)) item.Lieu = valLieuLiv;
                        if (string.IsNullOrWhiteSpace(item.Lieu)) item.Lieu = valLieuProjetC;
                        if (string.IsNullOrWhiteSpace(item.Lieu)) item.Lieu = valLieuHor;
                        if (!rdr.IsDBNull(39)) item.NbreUnites = rdr.GetString(39);
                        if (!rdr.IsDBNull(40)) item.Etages = rdr.GetString(40);
                        // Column 41 is text: the delivery's elevator reserve hours or the
                        // occurrence's text reserve. When it is blank, the numeric reserve in
                        // column 42 is turned into text, and only AvantMidi or ApresMidi set
                        // ReserveTemps; any other value leaves Aucun.
                        if (!rdr.IsDBNull(41)) item.TempsReserve = rdr.GetString(41);
                        item.ReserveTemps = InstallationTemps.Aucun;
                        if (string.IsNullOrWhiteSpace(item.TempsReserve))
                        {
                            var val = (InstallationTemps)rdr.GetInt16(42);
                            item.TempsReserve = RENSATIX.VirtualMode.VmHoraireDuJour.TempsReserveToString2(val, estAnglais);
                            if (val == InstallationTemps.ApresMidi || val == InstallationTemps.AvantMidi) item.ReserveTemps = val;
                        }

                        // An all-day item never keeps a morning or afternoon reserve.
                        if (item.AllDay) item.ReserveTemps = InstallationTemps.Aucun;
                        // Prefixes are added only to non-blank values, so a blank unit count or
                        // floor stays blank.
                        if (!string.IsNullOrWhiteSpace(item.NbreUnites)) item.NbreUnites = (estAnglais ? "UNIT: " : "UNITÉ: ") + item.NbreUnites;
                        if (!string.IsNullOrWhiteSpace(item.Etages)) item.Etages = (estAnglais ? "FLOOR: " : "ÉTAGE: ") + item.Etages;
                        // Column 43 holds the concatenated vehicle names and is NULL when no
                        // vehicle matched.
                        if (!rdr.IsDBNull(43)) item.Vehicule = rdr.GetString(43);
                        if (!rdr.IsDBNull(44)) item.CouleurStatut = rdr.GetString(44);
                        if (!rdr.IsDBNull(45)) item.NomProjetContracteur = rdr.GetString(45);
                        if (!rdr.IsDBNull(46)) item.DocRemis = rdr.GetBoolean(46);
                        if (!rdr.IsDBNull(47)) item.IdProjetContracteur = rdr.GetInt32(47);
                        if (!rdr.IsDBNull(48)) item.IdFournisseur = rdr.GetInt32(48);
                        if (!rdr.IsDBNull(49)) item.CouleurFournisseur = rdr.GetString(49);

                        // Columns 50 to 52 are NULL unless the CRM joins were included, and these
                        // fields then stay unset.
                        if (!rdr.IsDBNull(50)) item.IdNoteClient = rdr.GetInt32(50);
                        if (!rdr.IsDBNull(51)) item.TitreRDV = rdr.GetString(51);
                        if (!rdr.IsDBNull(52)) item.IdStatutRDV = rdr.GetInt32(52);
                        if (!rdr.IsDBNull(53)) item.IdOccurence = rdr.GetInt32(53);
                        
                        lst.Add(item);
                    }
                    // Closing and clearing the parameters happen only on the normal path, after
                    // every row is read; the list is returned even when empty.
                    dc.MySqlCommande.Connection.Close();
                    dc.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
