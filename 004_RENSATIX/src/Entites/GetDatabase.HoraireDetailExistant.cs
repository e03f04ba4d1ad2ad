/*
 * Loads one schedule detail with its schedule, client, user, branch, category, suppliers, status,
 * occurrence and delivery data, and maps it into a HoraireDetail. The SQL text is assembled step
 * by step: the selected columns, joins and filters change with the schedule type, with isCrmActif,
 * and with whether a delivery number is given. The reader maps result columns by position, from 0
 * to 53. Every branch of the query builder must therefore yield the same columns in the same
 * order, so a column added in one place needs a matching column everywhere else. Only the first
 * row read is mapped, and labels are built in English or French according to estAnglais.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Drawing.Imaging;
using Interfaces;
using Newtonsoft.Json;
using RENSATIX.Services;
using MySqlConnector;
using static RENSATIX.Entites.Horaire;
using System.Data.Common;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {

        public partial class Horaire
        {
            /// <summary>
            /// Recupère les details de l'horaire existant
            /// </summary>
            public HoraireDetail GetHoraireDetailExistant(int idhorairedtl, TypeHoraire type, string numeroLivraison, bool estAnglais, bool isCrmActif, string database = null, string address = null)
            {
                using (Connexion cx = new Connexion(database, address))
                {
                    // The command comes from the Connexion object, and all three parameters are
                    // bound before the text is built. @numeroLivraison is bound even when the text
                    // never uses it.
                    MySqlCommand commande = cx.MySqlCommande;
                    commande.Parameters.Add("@idhorairedtl", MySqlDbType.Int32).Value = idhorairedtl;
                    commande.Parameters.Add("@typehoraire", MySqlDbType.Int16).Value = (int)type;
                    commande.Parameters.Add("@numeroLivraison", MySqlDbType.String).Value = numeroLivraison;

                    // This column list fixes the indexes read later. hd.* and h.* fill columns 0
                    // to 16, and the client display name is column 17. For a company client
                    // (type_client = 1) that name is just nom; otherwise it is "prenom nom". Where
                    // both l2 and l exist, the ifnull(l2.x, l.x) pattern prefers the linked
                    // delivery (l2) over the occurrence's own delivery (l).
                    commande.CommandText = "SELECT hd.*,h.*,if(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))),u.NomUsager, succ.Nom,ifnull(t.reference,''),ifnull(hc.description_fr,''),ifnull(hc.description_an,''),group_concat(ifnull(f.numero,'') separator ';'),group_concat(ifnull(f.nom_affichage,f.nom) separator '; '),ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan),c.numero, ifnull((select GROUP_CONCAT(ur.NomUsager SEPARATOR ';') from horaire_rappel as hr join usager as ur on ur.Id = hr.idusager where hr.idhoraire = h.idhoraire),''), ifnull(hc.couleur,'#337ab7'),(select count(idoccurence) from routage_detail where idoccurence = hdo.idoccurence and idlivraison = ifnull(ifnull(l2.idlivraisons,l.idlivraisons), 0)),ifnull(tyLiv.Numero,ty.Numero),occ.DateReporte,ifnull(ifnull(l2.idlivraisons,l.idlivraisons),0) Livraisons,ifnull(ifnull(l2.numero,l.numero),'') NumeroLivraison,occ.ordre, ifnull(ifnull(l2.commentaire,l.commentaire),'') CommentaireLiv,CONCAT(IFNULL(t.expedie_a1, ''), ' ', IFNULL(t.expedie_a2, '')),CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal),ifnull(l2.nbre_unites,l.nbre_unites),ifnull(l2.etages,l.etages), ifnull(ifnull(l2.heures_reserve_ascenseur,l.heures_reserve_ascenseur),occ.strtemps_reserve) ";

                    // These two type-dependent expressions become columns 42 (reserve time code)
                    // and 43 (vehicle names). Only the livraison form may use r and v, because
                    // only the livraison join block joins them.
                    if (type == TypeHoraire.livraison)
                    {
                        commande.CommandText += ", ifnull(r.temps_reserve, occ.TempsReserve),group_concat(ifnull(v.nom,v2.nom) separator '; ') ";
                    }
                    else
                    {
                        commande.CommandText += ",occ.TempsReserve,group_concat(v2.nom separator '; ')";
                    }
                    // Columns 44 to 49 are the status colour, the contractor project name,
                    // DocRemis, the contractor project id, the supplier id and the supplier
                    // schedule colour.
                    commande.CommandText += ", ifnull(tyLiv.couleur,ty.couleur),pc.Nom AS NomProjetContracteur,ifnull(ifnull(l2.doc_remis,l.doc_remis),0) AS DocRemis, t.idprojet_contracteur, f.idfournisseur, f.couleur_horaire";

                    // Note de rencontre
                    if (isCrmActif && type == TypeHoraire.rendezvous)
                    {
                        commande.CommandText += ", crv.idnote_rendezvous, cn.titre, crv.statut";
                    }
                    else
                    {
                        // The three null placeholders keep the column count the same as in the CRM
                        // branch, so occ.id stays at index 53 in both cases.
                        commande.CommandText += ", null AS idnote_rendezvous, null, null";
                    }

                    // The client is taken from the transaction when there is one, and otherwise
                    // from the schedule itself. The supplier join can give several rows per
                    // detail, which the later group by folds into one, with group_concat
                    // collecting supplier numbers, names and vehicles.
                    commande.CommandText += "  ,occ.id FROM horaire_detail AS hd " +
                    "JOIN horaire AS h ON h.idhoraire = hd.idhoraire " +
                    "LEFT JOIN transactions AS t ON t.idtransactions = h.idtransaction " +
                    "JOIN client_s AS c ON c.idclient = ifnull(t.idclient,h.idclient) " +
                    "JOIN usager AS u ON u.Id = h.idusager " +
                    "JOIN succursale AS succ ON succ.Numero = h.idsuccursale " +
                    " LEFT JOIN projet_contracteur AS pc ON pc.Id = t.idprojet_contracteur " +
                    "LEFT JOIN horaire_categorie AS hc ON h.idcategorie_horaire = hc.idhoraire_categorie " +
                    "LEFT JOIN horaire_detail_fournisseur_s AS hdfs ON hdfs.idhoraire_detail = hd.idhoraire_detail " +
                    "LEFT JOIN fournisseur_s as f on f.idfournisseur = hdfs.idfournisseur " +
                    "JOIN typeentite as ty on ty.Type = 7 and ty.Id = hd.idstatut " +
                    "join horaire_detail_occurence as hdo on hdo.idhoraire_detail = hd.idhoraire_detail " +
                    "join installationoccurence as occ on occ.Id = hdo.idoccurence " +
                    "left join vehicule as v2 on v2.idvehicule = f.idvehicule ";

                    //client_s_note_rendezvous
                    if (isCrmActif && type == TypeHoraire.rendezvous)
                    {
                        commande.CommandText += " LEFT JOIN client_s_note_rendezvous as crv on crv.idoccurence = occ.Id left join client_s_note as cn on cn.idclient_note = crv.idnote_rendezvous ";
                    }

                    // For cueillette, rendezvous and installation, livraisons l is an inner join.
                    // A detail whose occurrence has no delivery therefore gets no row from this
                    // first SELECT.
                    if (type == TypeHoraire.cueillette || type == TypeHoraire.rendezvous)
                    {
                        commande.CommandText += " left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison join livraisons as l on l.idoccurence = occ.id left join livraisons as l2 on l2.idoccurence_livraison = occ.id join typeentite as tyLiv on tyLiv.id = l.statut ";
                    }
                    else if (type == TypeHoraire.installation)
                    {
                        commande.CommandText += " join livraisons as l on l.idoccurence = occ.id left join livraisons as l2 on l2.idoccurence_livraison = occ.id join typeentite as tyLiv on tyLiv.id = l.statut ";
                    }
                    else if (type == TypeHoraire.livraison)
                    {
                        // For livraison the deliveries are left joined, but tyLiv is still an
                        // inner join on ifnull(l2.statut, l.statut). If neither delivery exists,
                        // that value is null and the row is dropped. Routing rows are matched on
                        // both the delivery id and the occurrence, and the vehicle comes from the
                        // routing.
                        commande.CommandText += " left join mode_livraison as ml on ml.idmode_livraison = occ.modelivraison left join livraisons as l on l.idoccurence = occ.id left join livraisons as l2 on l2.idoccurence_livraison = occ.id join typeentite as tyLiv on tyLiv.id = ifnull(l2.statut,l.statut) left join routage_detail as r on r.idlivraison = ifnull(ifnull(l2.idlivraisons,l.idlivraisons), 0) and r.idoccurence = occ.id left join routage as rr on rr.idroutage = r.idroutage left join vehicule as v on v.idvehicule = rr.idvehicule ";
                    }

                    commande.CommandText += "where hd.idhoraire_detail = @idhorairedtl ";

                    // The delivery-number filter is applied only to this first SELECT. When a
                    // number is given, the fallback SELECT below is not added at all.
                    if (!string.IsNullOrWhiteSpace(numeroLivraison))
                        commande.CommandText += " and ifnull(l2.numero,l.numero) = @numeroLivraison ";

                    // Grouping by the detail id collapses the one-row-per-supplier fan-out into a
                    // single row per detail.
                    commande.CommandText += " group by hd.idhoraire_detail ";

                    if (string.IsNullOrWhiteSpace(numeroLivraison))
                    {
                        // This fallback SELECT joins no delivery tables. It returns the same 54
                        // columns, using literals where delivery data would be: 0 for the delivery
                        // id, '' for the delivery number and comment, and null for units and
                        // floors. The status text, number and colour come from ty only, and the
                        // routing count covers every delivery of the occurrence. The client is
                        // joined through h.idclient only.
                        commande.CommandText += " union all " + "SELECT hd.*, h.*, if(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))) NomClient, u.NomUsager, succ.Nom, IFNULL(t.reference, '') Reference, IFNULL(hc.description_fr, '') DescriptionFr, IFNULL(hc.description_an, '') DescriptionAn, GROUP_CONCAT(IFNULL(f.numero, '') SEPARATOR ';') FournNumero, GROUP_CONCAT(IFNULL(f.nom_affichage, f.nom) SEPARATOR '; ') NomAffichageFourn, ty.descriptionfr DescriptionStatutFr, ty.descriptionan DescriptionStatutAn, c.numero, IFNULL((SELECT GROUP_CONCAT(ur.NomUsager SEPARATOR ';') FROM horaire_rappel AS hr JOIN usager AS ur ON ur.Id = hr.idusager WHERE hr.idhoraire = h.idhoraire), '') NomUsagerHoraire, IFNULL(hc.couleur, '#337ab7')  Couleur, (SELECT COUNT(idoccurence) FROM routage_detail WHERE idoccurence = hdo.idoccurence) NumeroStatut, ty.Numero, occ.DateReporte DateReporte, 0 Livraisons,'' NumeroLivraison,occ.ordre,'' CommentaireLiv,CONCAT(IFNULL(t.expedie_a1, ''), ' ', IFNULL(t.expedie_a2, '')),CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal),null,null,occ.strtemps_reserve " +
                         //ajout de r.temps_reserve dans le select si le type est livraison (ça permet de ne pas avoir d'erreur lors de l'appel de la methode sur un type different)
                         (type == TypeHoraire.livraison ? ",ifnull(r.temps_reserve, occ.TempsReserve),group_concat(ifnull(v.nom,v2.nom) separator '; ') " : ",occ.TempsReserve,group_concat(v2.nom separator '; ') ") +
                         ",ty.couleur,pc.Nom AS NomProjetContracteur,0 AS DocRemis, t.idprojet_contracteur, f.idfournisseur, f.couleur_horaire ";

                        // Note de rencontre
                        if (isCrmActif && type == TypeHoraire.rendezvous)
                        {
                            commande.CommandText += ", crv.idnote_rendezvous, cn.titre, crv.statut";
                        }
                        else
                        {
                            commande.CommandText += ", null AS idnote_rendezvous, null, null";
                        }

                        commande.CommandText +=" ,occ.id FROM horaire_detail AS hd " +
                        "JOIN horaire AS h ON h.idhoraire = hd.idhoraire " +
                        "JOIN client_s AS c ON c.idclient = h.idclient " +
                        "JOIN usager AS u ON u.Id = h.idusager " +
                        "JOIN succursale AS succ ON succ.Numero = h.idsuccursale " +
                        "LEFT JOIN transactions AS t ON t.idtransactions = h.idtransaction " +
                        "LEFT JOIN projet_contracteur AS pc ON pc.Id = t.idprojet_contracteur " +
                        "LEFT JOIN horaire_categorie AS hc ON h.idcategorie_horaire = hc.idhoraire_categorie " +
                        "LEFT JOIN horaire_detail_fournisseur_s AS hdfs ON hdfs.idhoraire_detail = hd.idhoraire_detail " +
                        "LEFT JOIN fournisseur_s AS f ON f.idfournisseur = hdfs.idfournisseur " +
                        "JOIN typeentite AS ty ON ty.Type = 7 AND ty.Id = hd.idstatut " +
                        "JOIN horaire_detail_occurence AS hdo ON hdo.idhoraire_detail = hd.idhoraire_detail " +
                        "JOIN installationoccurence AS occ ON occ.Id = hdo.idoccurence " +
                        "left join vehicule as v2 on v2.idvehicule = f.idvehicule ";

                        //client_s_note_rendezvous
                        if (isCrmActif && type == TypeHoraire.rendezvous)
                        {
                            commande.CommandText += " LEFT JOIN client_s_note_rendezvous as crv on crv.idoccurence = occ.Id left join client_s_note as cn on cn.idclient_note = crv.idnote_rendezvous ";
                        }
                        // Without the delivery id here, every routing row of the occurrence
                        // matches. The group_concat in column 43 can then list several vehicles.
                        if (type == TypeHoraire.livraison)
                        {
                            commande.CommandText += " left join routage_detail as r on r.idoccurence = occ.id left join routage as rr on rr.idroutage = r.idroutage left join vehicule as v on v.idvehicule = rr.idvehicule ";
                        }


                        commande.CommandText += " where hd.idhoraire_detail = @idhorairedtl";
                        commande.CommandText += " group by hd.idhoraire_detail ";
                    }

                    commande.Connection.Open();
                    var dr = commande.ExecuteReader();
                    HoraireDetail traite = null;
                    // Only the first row read is mapped, even when both SELECTs of the union
                    // return a row.
                    if (dr.Read())
                    {
                        traite = new HoraireDetail(dr.GetInt32(0), dr.GetInt32(1), dr.GetDateTime(2), dr.GetDateTime(3), dr.GetBoolean(4), dr.GetInt32(5), string.Empty);

                        // Column 33 is 0 when no delivery was found, because of the ifnull in the
                        // first SELECT and the literal 0 in the second.
                        traite.IdLivraison = dr.GetInt32(33);

                        if (!dr.IsDBNull(6))
                            traite.Commentaire = dr.GetString(6);

                        traite.IdClient = dr.GetInt32(8);
                        traite.IdUsager = dr.GetInt32(9);
                        traite.IdSuccursale = dr.GetInt32(10);
                        if (!dr.IsDBNull(11))
                            traite.IdTransaction = dr.GetInt32(11);

                        traite.TypeDeHoraire = (TypeHoraire)dr.GetInt32(12);
                        traite.TypeHoraireDescription = GetTypeToString(traite.TypeDeHoraire, estAnglais);

                        traite.DispositionDuMateriel = (DispositionMateriel)dr.GetInt32(13);
                        traite.DispositionDescription = DispositionDuMaterielToString(traite.DispositionDuMateriel, estAnglais);

                        if (!dr.IsDBNull(14))
                            traite.IdCategorieHoraire = dr.GetInt32(14);

                        if (!dr.IsDBNull(15))
                            traite.Lieu = dr.GetString(15);

                        traite.Rappel = dr.GetInt32(16);   
                        traite.NomClient = dr.GetString(17);
                        traite.NomUsager = dr.GetString(18);
                        traite.NomSuccursale = dr.GetString(19);

                        // Column 20 is never null because of the ifnull in the SQL. A blank
                        // reference leaves ReferenceTransaction unset, and a non-numeric value
                        // makes Convert.ToInt32 throw a FormatException.
                        if (!string.IsNullOrWhiteSpace(dr.GetString(20)))
                        {
                            traite.ReferenceTransaction = Convert.ToInt32(dr.GetString(20));
                        }

                        traite.CategorieHoraireDescription = estAnglais ? dr.GetString(22) : dr.GetString(21);
                        traite.CodeFournisseur = dr.GetString(23);
                        // Column 24 is a group_concat of possibly null names and can itself be
                        // null when no supplier is linked, so a single space is kept as the
                        // default.
                        traite.NomFournisseur = " ";
                        if (!dr.IsDBNull(24))
                            traite.NomFournisseur = dr.GetString(24);

                        // Example: "12;15" gives ["12", "15"]. When no supplier is linked, the
                        // ifnull makes the text "", so the list holds one empty string.
                        traite.FournisseurSelectionnes = traite.CodeFournisseur.Split(';').ToList();

                        traite.StatutDescription = estAnglais ? dr.GetString(26) : dr.GetString(25);
                        traite.NumeroClient = dr.GetString(27);

                        // Column 28 is wrapped in ifnull, so a schedule with no reminder users
                        // gives a list with one empty string.
                        traite.UsagerSelectionnes = dr.GetString(28).Split(';').ToList();
                        traite.ImageFournisseur = "../Images/frm_fournisseur.ico";
                        traite.ReferenceText = string.Empty;

                        // Example: a reference of 1234 gives "#1234". A reference of 0 or less
                        // leaves the text empty.
                        if (traite.ReferenceTransaction.HasValue && traite.ReferenceTransaction.Value > 0)
                            traite.ReferenceText = "#" + Convert.ToString(traite.ReferenceTransaction.Value);

                        traite.CouleurDetail = dr.GetString(29);

                        // This recurrence rule is a fixed string set on every record and is not
                        // read from the database.
                        traite.RecurrenceRule = "FREQ=WEEKLY;BYDAY=MO,FR;WKST=TU;INTERVAL=2;COUNT=32";

                        // Column 30 counts routing rows for the occurrence. In the first SELECT
                        // the count is limited to the found delivery id, and in the fallback it
                        // covers every delivery of the occurrence.
                        if (!dr.IsDBNull(30) && dr.GetInt32(30) > 0)
                            traite.EstDansRoutage = true;
                        else
                            traite.EstDansRoutage = false;

                        traite.AutreCompagnie = false;

                        traite.NumeroStatut = dr.GetInt16(31);

                        // When the status number is 6, the reported date from column 32 is
                        // appended after a space as a short date in the current culture. This
                        // happens only if that date is present and not DateTime.MinValue. Both
                        // language branches do the same thing.
                        if (traite.NumeroStatut == 6)
                        {
                            DateTime? dtReporte = null;
                            if (!dr.IsDBNull(32))
                                dtReporte = dr.GetDateTime(32);

                            if (estAnglais)
                                traite.StatutDescription += dtReporte.HasValue && dtReporte.Value != DateTime.MinValue ? " " + dtReporte.Value.ToShortDateString() : string.Empty;
                            else

                                traite.StatutDescription += dtReporte.HasValue && dtReporte.Value != DateTime.MinValue ? " " + dtReporte.Value.ToShortDateString() : string.Empty;
                        }

                        // Uppercasing happens after the date is appended, so the whole label, date
                        // included, is converted.
                        traite.StatutDescription = traite.StatutDescription.ToUpper();
                        traite.DateDebutString = traite.DateDebut.ToLongDateString();
                        traite.HeureDebut = traite.DateDebut.ToShortTimeString();
                        traite.HeureFin = traite.DateFin.ToShortTimeString();

                        if (!dr.IsDBNull(34))
                            traite.NumeroLivraison = dr.GetString(34);

                        if (!dr.IsDBNull(35))
                            traite.Ordre = dr.GetInt32(35);

                        // Column 36 is never null. The delivery comment replaces the detail
                        // comment only when it is non-blank, and the fallback SELECT always yields
                        // '', which keeps the detail comment.
                        string commentaireEtCommentaireD = dr.GetString(36);
                        if (!string.IsNullOrWhiteSpace(commentaireEtCommentaireD))
                            traite.Commentaire = commentaireEtCommentaireD;

                        // Column 37 is never null but can be a single space when both shipping
                        // lines are null, which the whitespace test below treats as empty. Column
                        // 38 comes from a MySQL CONCAT, which returns NULL when any part is null,
                        // hence the IsDBNull check.
                        string expedie = dr.GetString(37);
                        string destinataire = dr.IsDBNull(38) ? string.Empty : dr.GetString(38);

                        // The location falls back in order: the schedule's own location, then the
                        // shipping lines, then the client address.
                        if (string.IsNullOrWhiteSpace(traite.Lieu))
                            traite.Lieu = expedie;

                        if (string.IsNullOrWhiteSpace(traite.Lieu))
                            traite.Lieu = destinataire;

                        if (!dr.IsDBNull(39))
                            traite.NbreUnites = dr.GetString(39);

                        if (!dr.IsDBNull(40))
                            traite.Etages = dr.GetString(40);

                        // Column 41 holds the elevator reservation hours when a delivery has them,
                        // and otherwise the occurrence's reserve-time text.
                        if (!dr.IsDBNull(41))
                            traite.TempsReserve = dr.GetString(41);

                        traite.ReserveTemps = InstallationTemps.Aucun;

                        // When no reserve-time text exists, the numeric code in column 42 is
                        // converted to a label. ReserveTemps is set only for the morning and
                        // afternoon values, and every other value leaves it at Aucun.
                        if (string.IsNullOrWhiteSpace(traite.TempsReserve))
                        {
                            InstallationTemps TempsReserve = (InstallationTemps)dr.GetInt16(42);

                            traite.TempsReserve = VirtualMode.VmHoraireDuJour.TempsReserveToString2(TempsReserve, estAnglais);

                            if (TempsReserve == InstallationTemps.ApresMidi || TempsReserve == InstallationTemps.AvantMidi)
                                traite.ReserveTemps = TempsReserve;
                        }

                        // This runs after the reserve-time step, so an all-day detail always ends
                        // with ReserveTemps set to Aucun.
                        if (traite.AllDay)
                            traite.ReserveTemps = InstallationTemps.Aucun;

                        // Example: "3" becomes " / UNITÉ: 3" in French and " / UNIT: 3" in
                        // English. Floors are formatted the same way with ÉTAGE or FLOOR.
                        if (!string.IsNullOrWhiteSpace(traite.NbreUnites))
                            traite.NbreUnites = " / " + (estAnglais ? "UNIT: " : "UNITÉ: ") + traite.NbreUnites;

                        if (!string.IsNullOrWhiteSpace(traite.Etages))
                            traite.Etages = " / " + (estAnglais ? "FLOOR: " : "ÉTAGE: ") + traite.Etages;

                        // For livraison, column 43 lists the routing vehicle, or the supplier's
                        // vehicle when there is none. For other types it lists only the supplier
                        // vehicles.
                        if (!dr.IsDBNull(43))
                            traite.Vehicule = dr.GetString(43);

                        if (!dr.IsDBNull(44))
                            traite.CouleurStatut = dr.GetString(44);

                        if (!dr.IsDBNull(45))
                            traite.NomProjetContracteur = dr.GetString(45);

                        // DocRemis comes from the delivery in the first SELECT and is the literal
                        // 0 in the fallback.
                        if (!dr.IsDBNull(46))
                            traite.DocRemis = dr.GetBoolean(46);

                        if (!dr.IsDBNull(47))
                            traite.IdProjetContracteur = dr.GetInt32(47);

                        if (!dr.IsDBNull(48))
                            traite.IdFournisseur = dr.GetInt32(48);

                        if (!dr.IsDBNull(49))
                            traite.CouleurFournisseur = dr.GetString(49);

                    // Columns 50 to 52 are non-null only when isCrmActif is true and the type is
                    // rendezvous. In every other case the SQL selects null placeholders for them.
                    if (!dr.IsDBNull(50))
                        traite.IdNoteClient = dr.GetInt32(50);

                    if (!dr.IsDBNull(51))
                        traite.TitreRDV = dr.GetString(51);

                    if (!dr.IsDBNull(52))
                        traite.IdStatutRDV = dr.GetInt32(52);

                    // Column 53 is the occurrence id, and it is selected in both SELECTs.
                    if (!dr.IsDBNull(53))
                        traite.IdOccurence = dr.GetInt32(53);
                }

                    // The connection is closed and the parameters cleared before the result is
                    // returned. The returned value is null when no row was read.
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return traite;

                }
            }
        }
    }
}
