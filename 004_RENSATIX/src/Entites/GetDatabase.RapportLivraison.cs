/*
 * Builds a delivery mileage report from schedule details. A two-part UNION ALL query pulls each
 * detail with its routing stop, vehicles, project and branch addresses, filtered by type, dates,
 * branch, client, user, supplier and vehicles. The rows become KilometreParcouruLivraison objects,
 * and their distinct addresses are geocoded in one call. The province returned for each address
 * both labels the row and drives the optional province filter. Rows are then cut into runs by
 * routing and, inside each run, into one section per province, where branch depart and return rows
 * are added and leg distances come from CalculerDistanceKm.
 */
using Google.Apis.Storage.v1.Data;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using Qios.DevSuite.Components.Marquee;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using RENSATIX;
using Newtonsoft.Json;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase.Usager;
using System.Resources;
using System.Text;
using static RENSATIX.Entites.GetDatabase.Horaire;
using static RENSATIX.Entites.Horaire;
using RENSATIX.Rapports.Gestion;
using RENSATIX.Rapports;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Horaire
        {
            /// <summary>
            /// Each optional filter is left out when its argument is a blank string, a default
            /// DateTime, or a null or empty list. idfs replaces the signed-in user's service
            /// supplier id. horairetoususagers, when set, replaces the HoraireTousUsagers
            /// permission in deciding whether rows are limited to that supplier. database and
            /// address go to Connexion and to the province lookup.
            /// </summary>
            public List<KilometreParcouruLivraison> GetLstRapportLivraison(Entites.Horaire.TypeHoraire type,
                                                                            bool afficherAnnuleEtReporte,
                                                                            string idsuccursale,
                                                                            string idfournisseur,
                                                                            string numero, string idusager,
                                                                            bool estAnglais,
                                                                            DateTime du, DateTime au,
                                                                            List<int> lstTypesInstallateur,
                                                                            bool isCrmActif,
                                                                            string database = null,
                                                                            string address = null,
                                                                            int? idfs = null,
                                                                            bool? horairetoususagers = null,
                                                                            List<int> idProvinces = null,
                                                                            List<int> idVehicules = null)
            {
                // The command, its parameters and the reader all come from this connection; the
                // SQL text is assembled step by step on cmd.CommandText before the connection is
                // opened further down.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // @typehoraire is bound in every case but is referenced in the WHERE clauses
                    // only when type is not tous.
                    cmd.Parameters.Add("@typehoraire", MySqlDbType.Int16).Value = (int)type;
                    // Ids arrive as strings and pass through Convert.ToInt32, which throws
                    // FormatException on non-numeric text; each parameter is added under the same
                    // test that later appends its WHERE clause, so no clause names an unbound
                    // parameter.
                    if (!string.IsNullOrWhiteSpace(idsuccursale)) cmd.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = Convert.ToInt32(idsuccursale);
                    if (!string.IsNullOrWhiteSpace(idfournisseur)) cmd.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = Convert.ToInt32(idfournisseur);
                    if (!string.IsNullOrWhiteSpace(numero)) cmd.Parameters.Add("@numeroclient", MySqlDbType.String).Value = numero;
                    if (!string.IsNullOrWhiteSpace(idusager)) cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = Convert.ToInt32(idusager);
                    // A date whose day equals default(DateTime) means that bound is not applied,
                    // both here and in the WHERE clauses.
                    if (du.Date != new DateTime()) cmd.Parameters.Add("@du", MySqlDbType.DateTime).Value = du.Date;
                    // @au is moved one day past au so the later strict "< date(@au)" test still
                    // keeps the whole last day: with du on day D and au on day D+3, @au is D+4 and
                    // occurrences dated D through D+3 are kept.
                    if (au.Date != new DateTime()) cmd.Parameters.Add("@au", MySqlDbType.DateTime).Value = au.Date.AddDays(1);
                    // @idfournUsager is bound even when no clause below uses it; it is referenced
                    // only when rows are limited to a single supplier.
                    if (!idfs.HasValue)
                        cmd.Parameters.Add("@idfournUsager", MySqlDbType.Int32).Value = Auth.Usager.IdFournisseurService;
                    else
                        cmd.Parameters.Add("@idfournUsager", MySqlDbType.Int32).Value = idfs.Value;
                    // condVehicules stays null when no vehicle is selected, which later keeps the
                    // vehicle IN clause out of both halves of the union.
                    string condVehicules = null;
                    if (idVehicules != null && idVehicules.Count > 0)
                    {
                        // One placeholder per selected vehicle, named by position: three vehicles
                        // give "@idvehicule0,@idvehicule1,@idvehicule2", which is spliced into the
                        // SQL text while the ids themselves stay bound as parameters.
                        condVehicules = string.Join(",", idVehicules.Select((v, idx) => $"@idvehicule{idx}"));
                        for (int vi = 0; vi < idVehicules.Count; vi++)
                        {
                            string pname = $"@idvehicule{vi}";
                            // The Contains check keeps AddWithValue from adding a name that the
                            // parameter collection already holds.
                            if (!cmd.Parameters.Contains(pname)) cmd.Parameters.AddWithValue(pname, idVehicules[vi]);
                        }
                    }

                    // Both SELECT blocks of the union must keep these 13 columns in this order,
                    // because the reader uses positions 0 to 12: stop address, schedule place, end
                    // date, branch name, final branch id, final branch address, shipping lines,
                    // client address, vehicle names, project name, project address, routing id and
                    // stop order. Here the final branch comes from l2, else l, else the
                    // transaction. IFNULL inside CONCAT keeps one missing part from turning the
                    // whole address NULL, and MIN picks one value per group.
                    cmd.CommandText = "SELECT r.adresse,h.lieu, hd.date_fin, succ.Nom,coalesce(IFNULL(l2.idsuccursale,l.idsuccursale),t.idsuccursale)  AS IdSuccursaleFinal, MIN(CONCAT(IFNULL(succFinal.adresse,''), ', ', IFNULL(succFinal.ville,''), ' ', IFNULL(succFinal.code_postal,''))) AS AdresseSuccursaleFinal, CONCAT(IFNULL(t.expedie_a1, ''), ' ', IFNULL(t.expedie_a2, '')), CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal, ', ', pr.nom_fr) ";

                    // ✅ On garde aussi le libellé des véhicules si c’est une livraison
                    if (type == Entites.Horaire.TypeHoraire.livraison || type == Entites.Horaire.TypeHoraire.tous)
                    {
                        // The v alias exists only when vehicule is joined for livraison or tous;
                        // other types select an empty string so the column count matches.
                        // GROUP_CONCAT joins the vehicle names found in the group with "; ".
                        cmd.CommandText += ", IFNULL(GROUP_CONCAT(v.nom SEPARATOR '; '), '') ";
                    }
                    else
                        cmd.CommandText += ", '' ";

                    // représentant du projet
                    cmd.CommandText += ", pc.Nom AS NomProjetContracteur, CONCAT(pc.adresse, ', ', pc.ville, ' ', pc.code_postal, ', ', prs.nom_fr), rr.idroutage, r.ordre ";

                    // Inner joins drop details lacking a schedule, client, user, client province,
                    // branch, occurrence or a typeentite status row of Type 7; transaction,
                    // project, category and supplier are optional. hdfs and f link a detail to its
                    // suppliers and back the supplier filters.
                    cmd.CommandText += "  FROM horaire_detail AS hd JOIN horaire AS h ON h.idhoraire = hd.idhoraire JOIN client_s AS c ON c.idclient = h.idclient JOIN usager AS u ON u.Id = h.idusager JOIN province_s AS pr ON pr.idprovince = c.idprovince JOIN succursale AS succ ON succ.Numero = h.idsuccursale LEFT JOIN transactions AS t ON t.idtransactions = h.idtransaction LEFT JOIN projet_contracteur AS pc ON pc.Id = t.idprojet_contracteur LEFT JOIN horaire_categorie AS hc ON h.idcategorie_horaire = hc.idhoraire_categorie JOIN typeentite AS ty ON ty.Type = 7 AND ty.Id = hd.idstatut JOIN horaire_detail_occurence AS hdo ON hdo.idhoraire_detail = hd.idhoraire_detail JOIN installationoccurence AS occ ON occ.Id = hdo.idoccurence LEFT JOIN province_s AS prs ON prs.idprovince = pc.idprovince LEFT JOIN horaire_detail_fournisseur_s AS hdfs ON hdfs.idhoraire_detail = hd.idhoraire_detail LEFT JOIN fournisseur_s AS f ON f.idfournisseur = hdfs.idfournisseur ";

                    // ✅ Pour les livraisons : ajouter mode_livraison, livraisons, routage_detail, vehicule
                    if (type == Entites.Horaire.TypeHoraire.livraison || type == Entites.Horaire.TypeHoraire.tous)
                    {
                        // For livraison and tous, the inner join on tyLiv needs a status from l2
                        // or l, so an occurrence without such a delivery status drops out of this
                        // half. routage_detail must match both that delivery and the occurrence,
                        // and the vehicle is taken from the stop's routing.
                        cmd.CommandText += " LEFT JOIN mode_livraison AS ml ON ml.idmode_livraison = occ.modelivraison LEFT JOIN livraisons AS l ON l.idoccurence = occ.id LEFT JOIN livraisons AS l2 ON l2.idoccurence_livraison = occ.id JOIN typeentite AS tyLiv ON tyLiv.id = IFNULL(l2.statut, l.statut) LEFT JOIN routage_detail AS r ON r.idlivraison = IFNULL(IFNULL(l2.idlivraisons, l.idlivraisons), 0) AND r.idoccurence = occ.id LEFT JOIN routage AS rr ON rr.idroutage = r.idroutage left JOIN vehicule AS v ON v.idvehicule = rr.idvehicule LEFT JOIN succursale AS succFinal ON succFinal.Numero = coalesce(IFNULL(l2.idsuccursale,l.idsuccursale),t.idsuccursale)  ";
                    }
                    else
                    {
                        // Other schedule types join the same delivery and routing tables without
                        // the status, delivery-mode and vehicle joins, so schedules with no
                        // delivery are kept; when neither l nor l2 matches, the routage_detail
                        // delivery id is compared to 0.
                        cmd.CommandText += " LEFT JOIN livraisons AS l ON l.idoccurence = occ.id LEFT JOIN livraisons AS l2 ON l2.idoccurence_livraison = occ.id LEFT JOIN routage_detail AS r ON r.idlivraison = IFNULL(IFNULL(l2.idlivraisons, l.idlivraisons), 0) AND r.idoccurence = occ.id LEFT JOIN routage AS rr ON rr.idroutage = r.idroutage LEFT JOIN succursale AS succFinal ON succFinal.Numero = coalesce(IFNULL(l2.idsuccursale,l.idsuccursale),t.idsuccursale)  ";
                    }

                    // "1=1" lets every later condition be appended the same way with a leading
                    // "and".
                    cmd.CommandText += " where 1=1 ";
                    // Comparing date() values on both sides ignores the time of day of the
                    // occurrence and of the bounds.
                    if (du.Date != new DateTime()) cmd.CommandText += " and date(occ.date) >= date(@du) ";
                    if (au.Date != new DateTime()) cmd.CommandText += " and date(occ.date) < date(@au) ";

                    // tous skips this clause and keeps every schedule type.
                    if (!(type == Entites.Horaire.TypeHoraire.tous))
                        cmd.CommandText += " and h.type_horaire = @typehoraire ";

                    // Status numbers 5 and 6 of the joined typeentite row are excluded unless
                    // afficherAnnuleEtReporte is true.
                    if (!afficherAnnuleEtReporte)
                    {
                        cmd.CommandText += " and ty.Numero != 5 and ty.Numero != 6";
                    }

                    if (!string.IsNullOrWhiteSpace(idsuccursale))
                    {
                        cmd.CommandText += " and succ.Numero = @idsucc";
                    }
                    if (!string.IsNullOrWhiteSpace(numero))
                    {
                        cmd.CommandText += " and c.numero = @numeroclient";
                    }

                    if (!string.IsNullOrWhiteSpace(idusager))
                    {
                        cmd.CommandText += " and u.Id = @idusager";
                    }

                    // An explicit horairetoususagers wins over the user's HoraireTousUsagers
                    // permission. False, or no permission, limits rows to @idfournUsager, which is
                    // idfs or the user's service supplier. True, or the permission, filters by
                    // @idfourn only when idfournisseur was given; otherwise no supplier filter
                    // applies.
                    if (horairetoususagers.HasValue)
                    {
                        if (!horairetoususagers.Value)
                        {
                            cmd.CommandText += " and f.idfournisseur = @idfournUsager";
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(idfournisseur))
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
                            if (!string.IsNullOrWhiteSpace(idfournisseur))
                            {
                                cmd.CommandText += " and f.idfournisseur = @idfourn";
                            }
                        }
                    }

                    // The vehicle clause is appended only for the types that join v; for other
                    // types the selected vehicle ids stay bound but unused.
                    if (type == Entites.Horaire.TypeHoraire.livraison || type == Entites.Horaire.TypeHoraire.tous)
                    {
                        // ⭐ Filtre véhicule sur les véhicules sélectionnés
                        if (!string.IsNullOrEmpty(condVehicules))
                        {
                            cmd.CommandText += " AND v.idvehicule IN (" + condVehicules + ") ";
                        }
                    }

                    // Gives one row per detail and delivery: the key is the delivery id from l2,
                    // else l, else the detail id itself. A detail with two deliveries therefore
                    // yields two rows, and one without a delivery yields a single row.
                    cmd.CommandText += " group by hd.idhoraire_detail,ifnull(ifnull(l2.idlivraisons,l.idlivraisons),hd.idhoraire_detail) ";

                    // Second half of the union: stops are matched to routings directly by
                    // occurrence instead of through a delivery, and the final branch id and
                    // address are those of the schedule's own branch.
                    cmd.CommandText += " UNION ALL SELECT r.adresse,h.lieu, hd.date_fin, succ.Nom,h.idsuccursale AS IdSuccursaleFinal, MIN(CONCAT(IFNULL(succFinal.adresse, ''), ', ', IFNULL(succFinal.ville, ''), ' ', IFNULL(succFinal.code_postal, ''))) AS AdresseSuccursaleFinal, CONCAT(IFNULL(t.expedie_a1, ''), ' ', IFNULL(t.expedie_a2, ' ')), CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal, ', ', pr.nom_fr) ";

                    // ✅ Même chose dans le second bloc de l’union
                    if (type == Entites.Horaire.TypeHoraire.livraison || type == Entites.Horaire.TypeHoraire.tous)
                    {
                        cmd.CommandText += " , IFNULL(GROUP_CONCAT(v.nom SEPARATOR '; '), '') ";
                    }
                    else
                        cmd.CommandText += " , '' ";

                    // représentant du projet
                    cmd.CommandText += ",pc.Nom AS NomProjetContracteur,  CONCAT(pc.adresse,  ', ',  pc.ville, ' ', pc.code_postal, ', ', prs.nom_fr), rr.idroutage, r.ordre ";

                    cmd.CommandText += " FROM horaire_detail AS hd JOIN horaire AS h ON h.idhoraire = hd.idhoraire JOIN client_s AS c ON c.idclient = h.idclient JOIN usager AS u ON u.Id = h.idusager JOIN province_s AS pr ON pr.idprovince = c.idprovince JOIN succursale AS succ ON succ.Numero = h.idsuccursale LEFT JOIN transactions AS t ON t.idtransactions = h.idtransaction LEFT JOIN projet_contracteur AS pc ON pc.Id = t.idprojet_contracteur LEFT JOIN horaire_categorie AS hc ON h.idcategorie_horaire = hc.idhoraire_categorie JOIN typeentite AS ty ON ty.Type = 7 AND ty.Id = hd.idstatut JOIN horaire_detail_occurence AS hdo ON hdo.idhoraire_detail = hd.idhoraire_detail JOIN installationoccurence AS occ ON occ.Id = hdo.idoccurence LEFT JOIN province_s AS prs ON prs.idprovince = pc.idprovince LEFT JOIN horaire_detail_fournisseur_s AS hdfs ON hdfs.idhoraire_detail = hd.idhoraire_detail LEFT JOIN fournisseur_s AS f ON f.idfournisseur = hdfs.idfournisseur ";

                    if (type == Entites.Horaire.TypeHoraire.livraison || type == Entites.Horaire.TypeHoraire.tous)
                    {
                        // Unlike the first half, this half has no delivery or status join, so
                        // occurrences without any delivery can still appear here with their
                        // routing stop and vehicle.
                        cmd.CommandText += " left join routage_detail as r on r.idoccurence = occ.id left join routage as rr on rr.idroutage = r.idroutage left join vehicule as v on v.idvehicule = rr.idvehicule  LEFT JOIN succursale AS succFinal ON succFinal.Numero = h.idsuccursale ";
                    }
                    else
                    {
                        cmd.CommandText += " left join routage_detail as r on r.idoccurence = occ.id left join routage as rr on rr.idroutage = r.idroutage LEFT JOIN succursale AS succFinal ON succFinal.Numero = h.idsuccursale ";
                    }

                    // The WHERE clauses repeat those of the first block, so both halves are
                    // filtered by the same conditions and parameters.
                    cmd.CommandText += " where 1=1 ";
                    if (du.Date != new DateTime()) cmd.CommandText += " and date(occ.date) >= date(@du) ";
                    if (au.Date != new DateTime()) cmd.CommandText += " and date(occ.date) < date(@au) ";

                    if (!(type == Entites.Horaire.TypeHoraire.tous))
                        cmd.CommandText += " and h.type_horaire = @typehoraire ";

                    if (!afficherAnnuleEtReporte)
                    {
                        cmd.CommandText += " and ty.Numero != 5 and ty.Numero != 6";
                    }

                    if (!string.IsNullOrWhiteSpace(idsuccursale))
                    {
                        cmd.CommandText += " and succ.Numero = @idsucc";
                    }
                    if (!string.IsNullOrWhiteSpace(numero))
                    {
                        cmd.CommandText += " and c.numero = @numeroclient";
                    }

                    if (!string.IsNullOrWhiteSpace(idusager))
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
                            if (!string.IsNullOrWhiteSpace(idfournisseur))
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
                            if (!string.IsNullOrWhiteSpace(idfournisseur))
                            {
                                cmd.CommandText += " and f.idfournisseur = @idfourn";
                            }
                        }
                    }

                    if (type == Entites.Horaire.TypeHoraire.livraison || type == Entites.Horaire.TypeHoraire.tous)
                    {
                        // ⭐ Filtre véhicule sur les véhicules sélectionnés
                        if (!string.IsNullOrEmpty(condVehicules))
                        {
                            cmd.CommandText += " AND v.idvehicule IN (" + condVehicules + ") ";
                        }
                    }

                    // Grouping by detail alone gives one row per schedule detail in this half,
                    // with the vehicle names of its matching routings concatenated.
                    cmd.CommandText += " group by hd.idhoraire_detail";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // The province list fetched with argument 38 serves twice: converting the
                    // selected ids to ISO codes, and turning geocoded codes into localized names.
                    GetDatabase.Province provincesDB = new GetDatabase.Province();
                    List<Comptabilite.Province> lstProvinces = provincesDB.GetLstProvincesParPays(38, estAnglais, database, address);

                    // ⭐ Filtre provinces : convertit idProvinces en codes ISO
                    List<string> isoProvincesAGarder = null;
                    if (idProvinces != null && idProvinces.Count > 0)
                    {
                        // Selected ids become ISO codes through lstProvinces; ids absent from that
                        // list or without a code are dropped, and if none remain no province
                        // filter applies at all.
                        isoProvincesAGarder = lstProvinces.Where(p => idProvinces.Contains(p.IdProvince))
                            .Select(p => p.IsoCode)
                            .Where(code => !string.IsNullOrWhiteSpace(code))
                            .Distinct()
                            .ToList();
                    }

                    // ⭐ Normalise les codes ISO
                    if (isoProvincesAGarder != null && isoProvincesAGarder.Count > 0)
                    {
                        // Codes are trimmed and upper-cased, matching the normalization applied to
                        // the geocoder's code before the set lookup.
                        isoProvincesAGarder = isoProvincesAGarder
                            .Select(code => (code ?? "").Trim().ToUpperInvariant())
                            .Where(code => code.Length > 0)
                            .Distinct()
                            .ToList();
                    }

                    // The set compares case-insensitively; filtrerParProvince is true only when at
                    // least one code survived, so a selection that resolves to no code shows every
                    // province.
                    HashSet<string> codesAGarder = (isoProvincesAGarder != null && isoProvincesAGarder.Count > 0)
                        ? new HashSet<string>(isoProvincesAGarder.Where(code => !string.IsNullOrWhiteSpace(code)).Select(code => code.Trim().ToUpperInvariant()), StringComparer.OrdinalIgnoreCase)
                        : null;
                    bool filtrerParProvince = codesAGarder != null && codesAGarder.Count > 0;

                    List<KilometreParcouruLivraison> returnlist = new List<KilometreParcouruLivraison>();

                    // Columns are read by position, so they must follow the SELECT order shared by
                    // both halves of the union.
                    while (reader.Read())
                    {
                        KilometreParcouruLivraison kilometreRoutage = new KilometreParcouruLivraison();


                        if (!reader.IsDBNull(0)) kilometreRoutage.AdresseRoutage = reader.GetString(0);
                        if (!reader.IsDBNull(1)) kilometreRoutage.AdresseALHoraire = reader.GetString(1);

                        kilometreRoutage.Date = reader.GetDateTime(2);

                        if (!reader.IsDBNull(3)) kilometreRoutage.NomSuccursale = reader.GetString(3);
                        if (!reader.IsDBNull(4)) kilometreRoutage.IdSuccursale = reader.GetInt32(4);

                        // A NULL branch address becomes an empty string, which the routing loop
                        // then skips when it searches for the first usable departure address.
                        if (!reader.IsDBNull(5))
                            kilometreRoutage.AdresseSuccursale = reader.GetString(5);
                        else
                            kilometreRoutage.AdresseSuccursale = string.Empty;

                        if (!reader.IsDBNull(6)) kilometreRoutage.AdresseTransaction = reader.GetString(6);
                        if (!reader.IsDBNull(7)) kilometreRoutage.AdresseClient = reader.GetString(7);

                        // ✅ Champ Vehicule : on utilise le GROUP_CONCAT si dispo
                        if (!reader.IsDBNull(8))
                        {
                            var libVehicules = reader.GetString(8);
                            // A NULL or blank vehicle list becomes the localized no-vehicle text,
                            // so rows of types without the vehicle join carry that text.
                            kilometreRoutage.Vehicule = !string.IsNullOrWhiteSpace(libVehicules)
                                ? libVehicules
                                : (estAnglais ? "No vehicle" : "Aucun véhicule");
                        }
                        else
                        {
                            kilometreRoutage.Vehicule = estAnglais ? "No vehicle" : "Aucun véhicule";
                        }

                        // représentant du projet
                        var nomProjet = (!reader.IsDBNull(9)) ? reader.GetString(9) : null;
                        // A missing or blank project name becomes the localized no-project text
                        // rather than staying null.
                        kilometreRoutage.Projet = !string.IsNullOrWhiteSpace(nomProjet)
                            ? nomProjet
                            : (estAnglais ? "No project" : "Aucun projet");

                        // adresse du projet
                        if(!reader.IsDBNull(10)) kilometreRoutage.AdresseProjetContracteur = reader.GetString(10);

                        // IdRoutage is null when the row has no routing; the sorting and grouping
                        // below treat null the same as 0.
                        if(!reader.IsDBNull(11)) kilometreRoutage.IdRoutage = reader.GetInt32(11);
                        else kilometreRoutage.IdRoutage = null;

                        if (!reader.IsDBNull(12)) kilometreRoutage.Ordre = reader.GetInt32(12);

                        returnlist.Add(kilometreRoutage);
                    }

                    // Closed after the loop because the reader reads through this connection;
                    // clearing leaves the command with no bound parameters.
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // Nullable ordering puts rows without a routing first, then groups routing
                    // stops by id and orders them by Ordre.
                    returnlist = returnlist.OrderBy(x => x.IdRoutage).ThenBy(x => x.Ordre).ToList();

                    // ⭐ Géocode toutes les adresses puis filtre par province, puis regroupe à nouveau.

                    // 1. Géocoder toutes les adresses uniques en lot
                    var toutesAdressesUniques = returnlist
                        .Where(x => !string.IsNullOrWhiteSpace(x.GetAdresse))
                        .Select(x => x.GetAdresse)
                        .Distinct()
                        .ToList();
                    // Duplicate addresses are geocoded once; the returned dictionary is then
                    // looked up with the same address string for each row.
                    var adressesGeoCodees = KilometreParcouruLivraison.GeocoderEtExtraireProvinces(toutesAdressesUniques);

                    // 2. Assigner la province + filtrer par sélection
                    var returnlistAvecProvince = new List<KilometreParcouruLivraison>();
                    foreach (var item in returnlist)
                    {
                        string adresse = item.GetAdresse;
                        // Rows without an address skip geocoding and the province filter, so they
                        // stay in the report under the unknown-province text with the "(adresse
                        // vide)" marker that the distance code below checks.
                        if (string.IsNullOrWhiteSpace(adresse))
                        {
                            item.Province = estAnglais ? "Unknown province" : "Province inconnue";
                            item.AdressePourAffichage = "(adresse vide)";
                            returnlistAvecProvince.Add(item);
                            continue;
                        }

                        ProvinceLookupResult lookupResult;
                        if (adressesGeoCodees.TryGetValue(adresse, out lookupResult)
                            && !string.IsNullOrWhiteSpace(lookupResult.ProvinceCode))
                        {
                            // The geocoder's code is normalized like the selected codes so the set
                            // lookup and the name match agree.
                            string codeIso = lookupResult.ProvinceCode.Trim().ToUpperInvariant();

                            // ⭐ FILTRE PAR PROVINCE
                            // Si aucune province sélectionnée : aucune filtration.
                            if (filtrerParProvince && !codesAGarder.Contains(codeIso))
                                continue;

                            // The province name comes from the province list by ISO code, in the
                            // report language; a code absent from the list is shown as the code
                            // itself.
                            var matched = lstProvinces.FirstOrDefault(p =>
                                string.Equals(p.IsoCode, codeIso, StringComparison.OrdinalIgnoreCase));
                            item.Province = matched != null
                                ? (estAnglais ? matched.NomAn : matched.NomFr)
                                : codeIso;
                            item.AdressePourAffichage = adresse;
                            returnlistAvecProvince.Add(item);
                        }
                        else
                        {
                            // Géocodage sans succès : affiché avec province inconnue
                            item.Province = estAnglais ? "Unknown province" : "Province inconnue";
                            // Rows whose lookup failed or returned no code stay in the report
                            // whatever provinces were selected; their display address carries the
                            // lookup error, or "non traitée" when the address had no dictionary
                            // entry.
                            item.AdressePourAffichage = adresse + " (" + (lookupResult != null ? lookupResult.Erreur : "non traitée") + ")";
                            returnlistAvecProvince.Add(item);
                        }
                    }

                    // 3. Re-trier par routage puis par ordre.
                    returnlistAvecProvince = returnlistAvecProvince
                        .OrderBy(x => x.IdRoutage ?? 0)
                        .ThenBy(x => x.Ordre)
                        .ToList();

                    // 4. ⭐ REGROUPEMENT PAR (routage + province).
                    // On isole les arrêts d'un même routage dans une même province
                    // pour calculer les km cumulatifs correctement.
                    var returnlistFinal = new List<KilometreParcouruLivraison>();

                    // The re-sort on IdRoutage ?? 0 makes the rows of one routing contiguous and
                    // merges null and 0 into a single unrouted run; this loop depends on that,
                    // since it scans forward only while the id stays equal.
                    int i2 = 0;
                    while (i2 < returnlistAvecProvince.Count)
                    {
                        int? idRoutageGroupe = returnlistAvecProvince[i2].IdRoutage;
                        int idRoutage = idRoutageGroupe ?? 0;

                        // Prendre tous les items du même routage
                        var itemsDuRoutage = new List<KilometreParcouruLivraison>();
                        int j = i2;
                        // j stops at the first row of the next routing, which becomes the next i2.
                        while (j < returnlistAvecProvince.Count
                               && (returnlistAvecProvince[j].IdRoutage ?? 0) == idRoutage)
                        {
                            itemsDuRoutage.Add(returnlistAvecProvince[j]);
                            j++;
                        }

                        // Id 0 or null stands for stops outside any routing sheet: they get no
                        // branch depart or return rows, and each is measured from its own branch.
                        bool estHorsRoutage = (idRoutage == 0);
                        string libelleRoutage = estHorsRoutage
                            ? (estAnglais ? "Not in a routing sheet" : "Aucune feuille de route")
                            : (estAnglais ? "Routing #" + idRoutage : "Routage #" + idRoutage);

                        foreach (var it in itemsDuRoutage)
                            it.LibelleRoutage = libelleRoutage;

                        string succursaleAdresseRoutage = "";
                        // Vehicle, start date and end date come from the first and last rows in
                        // Ordre order, and the departure address is the first non-blank
                        // AdresseSuccursale found in the run.
                        string vehiculeRoutage = itemsDuRoutage.Count > 0 ? itemsDuRoutage[0].Vehicule : "";
                        DateTime dateDebutRoutage = itemsDuRoutage.Count > 0 ? itemsDuRoutage[0].Date : DateTime.MinValue;
                        DateTime dateFinRoutage = itemsDuRoutage.Count > 0 ? itemsDuRoutage[itemsDuRoutage.Count - 1].Date : DateTime.MinValue;
                        for (int p = 0; p < itemsDuRoutage.Count; p++)
                        {
                            if (!string.IsNullOrWhiteSpace(itemsDuRoutage[p].AdresseSuccursale))
                            {
                                succursaleAdresseRoutage = itemsDuRoutage[p].AdresseSuccursale;
                                break;
                            }
                        }

                        // Regrouper par province DANS ce routage
                        var provincesDistinctes = itemsDuRoutage
                            .Select(x => string.IsNullOrWhiteSpace(x.Province)
                                       ? (estAnglais ? "Unknown province" : "Province inconnue")
                                       : x.Province)
                            .Distinct(StringComparer.OrdinalIgnoreCase)
                            .ToList();

                        // Provinces are handled in the order they first appear in the run.
                        // Example: routing 12 with stop A in P1 (Ordre 1), B in P2 (Ordre 2) and C
                        // in P1 (Ordre 3) gives a P1 section of depart, A, C, return and a P2
                        // section of depart, B, return; C's leg is measured from A, not from B.
                        foreach (var prov in provincesDistinctes)
                        {
                            var itemsDeLaProvince = itemsDuRoutage
                                .Where(x => string.Equals(x.Province, prov, StringComparison.OrdinalIgnoreCase))
                                .OrderBy(x => x.Ordre)
                                .ToList();
                            // Guards a province label that no row carries, such as the
                            // unknown-province text produced for a blank Province.
                            if (itemsDeLaProvince.Count == 0)
                                continue;

                            // Pour les routages "hors" (idRoutage=0) on n'ajoute pas
                            // de segment de départ depuis la succursale.
                            if (!estHorsRoutage && !string.IsNullOrWhiteSpace(succursaleAdresseRoutage))
                            {
                                // Ordre int.MinValue makes this branch row sort before every stop
                                // of its section in the final ordering; its distance is 0.
                                var segDepart = new KilometreParcouruLivraison();
                                segDepart.IdRoutage = idRoutage;
                                segDepart.Ordre = int.MinValue;
                                segDepart.Date = dateDebutRoutage;
                                segDepart.AdressePourAffichage = succursaleAdresseRoutage;
                                segDepart.Vehicule = vehiculeRoutage;
                                segDepart.Province = prov;
                                segDepart.EstSuccursale = true;
                                segDepart.Kilometre = 0m;
                                segDepart.LibelleRoutage = libelleRoutage;
                                returnlistFinal.Add(segDepart);
                            }

                            // Calcul des km cumulatifs pour cette province
                            // - Routage standard : depuis la succursale
                            // - Routage hors (idRoutage=0) : depuis la succursale de chaque arrêt
                            string precedenteAdresse = estHorsRoutage ? null : succursaleAdresseRoutage;

                            // For a routing, each stop's Kilometre is the leg from the previous
                            // kept address in the section, starting at the branch; for unrouted
                            // stops it is the distance from that stop's own branch, independent of
                            // the stop before.
                            for (int k = 0; k < itemsDeLaProvince.Count; k++)
                            {
                                var item = itemsDeLaProvince[k];
                                item.EstSuccursale = false;
                                item.Province = prov;
                                item.LibelleRoutage = libelleRoutage;

                                // ⭐ DEDUP : skip si l'item duplique la precedente
                                // (meme adresse affichee consecutive dans la meme province).
                                string adrActu = (item.AdressePourAffichage ?? "").Trim();
                                string adrPrec = (precedenteAdresse ?? "").Trim();
                                // A stop whose display address equals the previous one, ignoring
                                // case and surrounding spaces, is dropped from the report rather
                                // than given 0 km; in a routing this includes a first stop located
                                // at the branch address itself.
                                if (!string.IsNullOrWhiteSpace(adrActu)
                                    && !string.IsNullOrWhiteSpace(adrPrec)
                                    && string.Equals(adrActu, adrPrec, StringComparison.OrdinalIgnoreCase))
                                {
                                    continue;
                                }

                                decimal km = 0m;

                                if (estHorsRoutage)
                                {
                                    // Blank addresses and the "(adresse vide)" marker leave
                                    // Kilometre at 0.
                                    if (!string.IsNullOrWhiteSpace(item.AdresseSuccursale)
                                        && !string.IsNullOrWhiteSpace(item.AdressePourAffichage)
                                        && item.AdressePourAffichage != "(adresse vide)")
                                    {
                                        double? kmDouble = KilometreParcouruLivraison.CalculerDistanceKm(
                                            item.AdresseSuccursale,
                                            item.AdressePourAffichage);
                                        // A null result from CalculerDistanceKm is reported as 0
                                        // km.
                                        km = kmDouble.HasValue ? (decimal)kmDouble.Value : 0m;
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrWhiteSpace(precedenteAdresse)
                                        && !string.IsNullOrWhiteSpace(item.AdressePourAffichage)
                                        && item.AdressePourAffichage != "(adresse vide)")
                                    {
                                        double? kmDouble = KilometreParcouruLivraison.CalculerDistanceKm(
                                            precedenteAdresse,
                                            item.AdressePourAffichage);
                                        km = kmDouble.HasValue ? (decimal)kmDouble.Value : 0m;
                                        precedenteAdresse = item.AdressePourAffichage;
                                    }
                                }

                                item.Kilometre = km;
                                returnlistFinal.Add(item);
                                // Set even when no distance was computed, so the next stop's leg
                                // and the duplicate test start from this row's display address.
                                precedenteAdresse = item.AdressePourAffichage;
                            }

                            // Ligne retour Succursale en fin de chaque tronçon province
                            // (pas de retour pour routages "hors")
                            if (!estHorsRoutage && !string.IsNullOrWhiteSpace(succursaleAdresseRoutage))
                            {
                                // Ordre int.MaxValue sorts this closing row after every stop of
                                // its section. Its leg runs from the last kept stop, or from the
                                // branch to itself when every stop of the section was dropped.
                                var segRetour = new KilometreParcouruLivraison();
                                segRetour.IdRoutage = idRoutage;
                                segRetour.Ordre = int.MaxValue;
                                segRetour.Date = dateFinRoutage;
                                segRetour.AdressePourAffichage = succursaleAdresseRoutage;
                                segRetour.Vehicule = vehiculeRoutage;
                                segRetour.Province = prov;
                                segRetour.EstSuccursale = true;
                                segRetour.LibelleRoutage = libelleRoutage;

                                if (!string.IsNullOrWhiteSpace(precedenteAdresse))
                                {
                                    double? kmDouble = KilometreParcouruLivraison.CalculerDistanceKm(
                                        precedenteAdresse,
                                        succursaleAdresseRoutage);
                                    segRetour.Kilometre = kmDouble.HasValue ? (decimal)kmDouble.Value : 0m;
                                }
                                else
                                {
                                    segRetour.Kilometre = 0m;
                                }

                                returnlistFinal.Add(segRetour);
                            }
                        }

                        // Jumps to the first row of the next routing, so each row is placed in
                        // exactly one run.
                        i2 = j;
                    }

                    // ⭐ TRI FINAL : regroupement par Province puis par Routage
                    // (routages avant les arrêts hors feuille de route, puis par ordre).
                    returnlistFinal = returnlistFinal
                        .OrderBy(x => x.Province ?? string.Empty)
                        .ThenBy(x => (x.IdRoutage.HasValue && x.IdRoutage.Value != 0) ? 0 : 1)
                        .ThenBy(x => x.IdRoutage ?? 0)
                        .ThenBy(x => x.Ordre)
                        .ToList();

                    // Sorting by Province, then routed before unrouted, then routing id and Ordre
                    // rebuilds each section with its depart row first and its return row last;
                    // LINQ OrderBy is stable, so unrouted stops with equal Ordre keep their
                    // earlier order.
                    return returnlistFinal;
                }
            }
        }
    }
}
