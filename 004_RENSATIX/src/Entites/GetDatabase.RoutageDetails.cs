/*
 * Loads the stops of delivery routes (routage_detail rows) together with client, status, signature
 * and shipping-stage data, and turns each row into a Routage.Detail ready to display in French or
 * English. GetLstDetailParRoutage selects the stops of one route or of one delivery.
 * GetLstDetailRoutageParDate selects the stops of every route on a given day, optionally for one
 * service supplier. Both run the same SELECT column list, append their filters to the command
 * text, open the connection held by a Connexion, and map each reader row through the same status,
 * colour, user and comment rules.
 */
using System;
using System.Linq;
using MySqlConnector;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Routage
        public partial class Routage
        {
            /// <summary>
            /// Returns the stops of route idRoutage when idlivraison &lt;= 0, or of delivery
            /// idlivraison when it is positive; in the delivery case idRoutage plays no part in the
            /// filter. The anglais flag drives the override status text, the user line and the
            /// extra labels, while the first status text follows Langue.IsAnglais(). The database
            /// and address arguments are passed to Connexion unchanged.
            /// </summary>
            public List<RENSATIX.Entites.Routage.Detail> GetLstDetailParRoutage(int idRoutage, bool anglais, int idlivraison = 0, DateTime? datelivraison = null,
                                                bool ignorerdateliv = false, string database = null, string address = null)
            {
                // The using block disposes the Connexion when it exits, even when the query or a
                // read throws before the explicit Close below.
                using (Connexion ConnexionCourante = new Connexion(database, address))
                {
                    MySqlCommand LaCommande = ConnexionCourante.MySqlCommande;

                    // @idRoutage is bound even in the delivery branch, where the WHERE text never
                    // references it.
                    LaCommande.Parameters.Add("@idRoutage", MySqlDbType.Int32).Value = idRoutage;
                    // Used by the date subquery. For a delivery whose type differs from
                    // livraisonAvantInstallation it returns the delivery's own date; otherwise it
                    // returns the date of the occurrence linked through idoccurence_livraison.
                    LaCommande.Parameters.Add("@livavantinstallation", MySqlDbType.Int16).Value = Livraisons.TypeLivraison.livraisonAvantInstallation;

                    // datelivraison is read only in this branch, so it must have a value whenever
                    // idlivraison > 0 and ignorerdateliv is false. When ignorerdateliv is true the
                    // date filter is not added and a null is bound instead.
                    if (idlivraison > 0)
                    {
                        LaCommande.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idlivraison;
                        LaCommande.Parameters.Add("@dateliv", MySqlDbType.DateTime).Value = ignorerdateliv ? (object)DBNull.Value : datelivraison.Value.Date;
                    }

                    // When type_client is 1, the client name is nom alone; otherwise prenom and
                    // nom are joined by a space, so "Anne" and "Roy" give "Anne Roy" and a missing
                    // prenom gives " Roy". The status columns prefer the delivery's typeentite row
                    // and fall back to the occurrence's. The user column takes the first positive
                    // id among completion, shipping and preparation. The user date takes the first
                    // non-null of the three dates, chosen by its own checks. "WHERE 1=1" lets
                    // every filter below start with " and ".
                    LaCommande.CommandText =
                        "SELECT r.*, IFNULL(l.numero, ''), IF(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))), " +
                        "IF(IFNULL(tyLiv.numero, ty.numero) = '9' OR IFNULL(tyLiv.numero, ty.numero) = '10', 1, 0), IFNULL(tyLiv.DescriptionFr, ty.DescriptionFr), " +
                        "IFNULL(tyLiv.DescriptionAn, ty.DescriptionAn), ins.noreference, IFNULL(tyLiv.Numero, ty.Numero), IF(sl.idlivraison IS NULL, 0, 1), ty.Numero, " +
                        "ty.DescriptionFr, ty.DescriptionAn, IF(l.numero IS NULL, occ.DateReporte, (SELECT IF(liv.type != @livavantinstallation, liv.date, " +
                        "(SELECT IFNULL(occliv.date, NULL) FROM installationoccurence AS occliv WHERE occliv.Id = liv.idoccurence_livraison)) " +
                        "FROM livraisons AS liv WHERE liv.idlivraisons = l.idlivraisons)) , if(l.idlivraisons is not null and li.idlivraisons is not null , if(li.idusager_complete > 0 ,(select ifnull(u.NomUsager,'') from usager as u where u.Id = li.idusager_complete), if(li.idusager_expedie > 0, (select ifnull(u.NomUsager,'') from usager as u where u.Id = li.idusager_expedie),if(li.idusager_preparation > 0, (select ifnull(u.NomUsager,'') from usager as u where u.Id = li.idusager_preparation),''))) ,''), ifnull( if(li.date_complete is not null,li.date_complete,if(li.date_expedie is not null,li.date_expedie,li.date_preparation)) ,NULL) ,l.nbre_unites , l.etages, l.heures_reserve_ascenseur " +
                        "FROM routage_detail AS r JOIN routage as rt on rt.idroutage = r.idroutage JOIN client_s AS c ON c.idclient = r.idclient " +
                        "JOIN installationoccurence AS occ ON occ.id = r.idoccurence JOIN installationassignation AS ins ON ins.id = occ.idassignation " +
                        "JOIN typeentite AS ty ON ty.id = occ.statut LEFT JOIN livraisons AS l ON l.idlivraisons = r.idlivraison LEFT JOIN typeentite AS tyLiv ON tyLiv.id = l.statut " +
                        "LEFT JOIN signature_livraison AS sl ON sl.idLivraison = r.idlivraison " +
                        "LEFT JOIN livraisons_information as li on li.idlivraisons = l.idlivraisons " +
                        "WHERE 1=1 ";

                    // Example: idlivraison = 0 keeps only the rows of route @idRoutage.
                    // idlivraison = 42 with ignorerdateliv false keeps the rows for delivery 42
                    // whose route falls on the same calendar day as @dateliv.
                    if (idlivraison <= 0)
                        LaCommande.CommandText += " and r.idroutage = @idRoutage ";
                    else
                    {
                        // "l.idlivraisons is not null" drops stops whose delivery id matches no
                        // livraisons row, so only stops with an existing delivery are returned.
                        LaCommande.CommandText += " and r.idlivraison = @idliv and l.idlivraisons is not null ";
                        if(!ignorerdateliv)
                            LaCommande.CommandText += " and date(rt.date) = date(@dateliv) ";
                    }

                    // Stops are sorted by reserved time slot, then by their order inside that
                    // slot.
                    LaCommande.CommandText += " ORDER BY r.temps_reserve , r.ordre; ";

                    LaCommande.Connection.Open();
                    MySqlDataReader reader = LaCommande.ExecuteReader();
                    // Stays empty, not null, when no row matches.
                    var Details = new List<RENSATIX.Entites.Routage.Detail>();

                    // The long date and time in the user line are formatted with these fixed
                    // cultures, whatever the thread culture is. The short date added to a status
                    // uses the current culture.
                    var cultureanglais = new CultureInfo("en-US");
                    var culturefranc= new CultureInfo("fr-FR");

                    ///0-IdRoutageDetail, 1-IdRoutage, 2-idOccurence, 3-ordre, 4-adresse, 5-temps_reserve, 6-heure, 7-commentaire, 8-idClient, 9-idLivraison, 
                    //10-NumLivraison, 11-NomClient, 12-Complete, 13-TypeStatutFr, 14-TypeStatutAn, 15-Reference, 16-NumeroStatut, 17-LivraisonSigne, 18-ty.Numero
                    //19-ty.DescriptionFr, 20-ty.DescriptionAn, 21-Date statut (livraison, dateReporte), 22-usager, 23-date usager, 24-nb unité, 25-nb étage, 26-nb heure
                    while (reader.Read())
                    {
                        // The identifiers come from columns 0, 1, 2, 8 and 9 of r.*, so the
                        // mapping depends on the column order of routage_detail; adding or moving
                        // a column there shifts every ordinal read below.
                        RENSATIX.Entites.Routage.Detail Detail = new RENSATIX.Entites.Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                        Detail.Ordre = reader.GetInt16(3);
                        Detail.Adresse = reader.GetString(4);
                        // temps_reserve is read as a 16-bit integer and cast straight to
                        // InstallationTemps, which the Aucun check further down compares against.
                        Detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        Detail.Heure = reader.GetString(6);
                        Detail.Commentaire = reader.GetString(7);
                        Detail.NumeroLivraison = reader.GetString(10);
                        Detail.NomClient = reader.GetString(11);
                        // Column 12 is 1 when the effective status number (the delivery's, else
                        // the occurrence's) is '9' or '10'.
                        Detail.Complete = Convert.ToBoolean(reader.GetInt16(12));

                        // This first status text follows Langue.IsAnglais(), not the anglais
                        // argument. The override below replaces it when its condition holds.
                        if (Langue.IsAnglais())
                            Detail.Statut = reader.GetString(14);
                        else
                            Detail.Statut = reader.GetString(13);

                        // noreference is read as an integer and stored as its decimal text.
                        Detail.Reference = Convert.ToString(reader.GetInt32(15));
                        // Set before the hours check below, which can blank it again.
                        Detail.TempsReserveString = InstallationOccurence.TempsReserveToString(Detail.TempsReserve);
                        Detail.NumeroStatut = reader.GetInt16(16);
                        // True when at least one signature_livraison row exists for the stop's
                        // delivery.
                        Detail.LivraisonSigne = Convert.ToBoolean(reader.GetInt16(17));

                        // TypeNumero is always the occurrence's own status number, while
                        // NumeroStatut may have come from the delivery's status.
                        int TypeNumero = reader.GetInt16(18);
                        Detail.CouleurStatut = "white";
                        Detail.InformationUsager = string.Empty;

                        // When the occurrence status is 5 or 6, or the effective status is 10, the
                        // occurrence's status replaces the delivery's. Example: a delivery status
                        // of 10 with occurrence status 3 gives NumeroStatut 3 and the occurrence
                        // description with no date, because a date is added only for type 6.
                        if (TypeNumero == 5 || TypeNumero == 6 || Detail.NumeroStatut == 10)
                        {
                            DateTime? dateStatut = null;
                            // Column 21 can be NULL, and then no date is added to the status.
                            if(!reader.IsDBNull(21))
                                dateStatut = reader.GetDateTime(21);

                            Detail.NumeroStatut = TypeNumero;
                            if (anglais)
                                Detail.Statut = reader.GetString(20) + (TypeNumero == 6 ? (dateStatut == null ? string.Empty : " " + dateStatut.Value.ToShortDateString()) : string.Empty);
                            else
                                Detail.Statut = reader.GetString(19) + (TypeNumero == 6 ? (dateStatut == null ? string.Empty : " " + dateStatut.Value.ToShortDateString()) : string.Empty);
                        }

                        //STATUT
                        if (Detail.NumeroStatut == 9)
                        {
                            // The colour is chosen after the override, so NumeroStatut holds the
                            // occurrence number when the override ran. 9 gives lightgreen, 5 or 6
                            // gives red, and any other value keeps the white set above.
                            Detail.CouleurStatut = "lightgreen";
                        }
                        else if (Detail.NumeroStatut == 5 || Detail.NumeroStatut == 6)
                        {
                            Detail.CouleurStatut = "red";
                        }

                        // Upper-casing comes after any date suffix, so the whole label is in
                        // capitals.
                        Detail.Statut = Detail.Statut.ToUpper();

                        // The user line is skipped for occurrence status 5 or 6. Otherwise it
                        // needs a non-blank user name and a non-null user date. In English, user
                        // "marc" becomes " BY MARC ON <long date> AT <long time>".
                        if (TypeNumero != 5 && TypeNumero != 6)
                        {
                            // The SQL's '' fallbacks give an empty string, not NULL, when the stop
                            // has no delivery or no livraisons_information row.
                            string usager = reader.GetString(22);
                            if (!string.IsNullOrWhiteSpace(usager) && !reader.IsDBNull(23))
                            {
                                Detail.InformationUsager = (anglais ? " by " : " par ") + usager;
                                var DateUsager = reader.GetDateTime(23);

                                if (anglais)
                                    Detail.InformationUsager += " on " + DateUsager.ToString(cultureanglais.DateTimeFormat.LongDatePattern, cultureanglais) + " at " + DateUsager.ToString(cultureanglais.DateTimeFormat.LongTimePattern, cultureanglais);
                                else
                                    Detail.InformationUsager += " le " + DateUsager.ToString(culturefranc.DateTimeFormat.LongDatePattern, culturefranc) + " à " + DateUsager.ToString(culturefranc.DateTimeFormat.LongTimePattern, culturefranc);

                                // Upper-casing after the concatenation turns the whole line into
                                // capitals, including day and month names.
                                Detail.InformationUsager = Detail.InformationUsager.ToUpper();
                            }
                        }

                        // Columns 24 to 26 come from the delivery row and are NULL when the stop
                        // has no delivery, which leaves these empty defaults.
                        string unite = string.Empty, etage = string.Empty, heure = string.Empty;
                        if (!reader.IsDBNull(24)) unite = reader.GetString(24);
                        if (!reader.IsDBNull(25)) etage = reader.GetString(25);
                        if (!reader.IsDBNull(26)) heure = reader.GetString(26);

                        // Extras are added with a " / " separator. In English, Commentaire "Porte
                        // B" with unit "12" and floor "3" becomes "Porte B / UNIT: 12 / FLOOR: 3".
                        // Blank values add nothing.
                        if (!string.IsNullOrWhiteSpace(unite)) Detail.Commentaire += " / "+(anglais ? "UNIT: " : "UNITÉ: ") + unite;
                        if (!string.IsNullOrWhiteSpace(etage)) Detail.Commentaire += " / " + (anglais ? "FLOOR: " : "ÉTAGE: ") + etage;
                        if (!string.IsNullOrWhiteSpace(heure))
                        {
                            // The heures_reserve_ascenseur value extends Heure; for example
                            // "08:00" and "2" give "08:00 / 2".
                            Detail.Heure += " / " + heure;

                            // With no reserved slot (Aucun), the slot label is blanked and only
                            // the extended Heure text is shown.
                            if (Detail.TempsReserve == InstallationTemps.Aucun)
                                Detail.TempsReserveString = string.Empty;
                        }

                        Details.Add(Detail);
                    }

                    // The parameters are cleared after the reads, so the command held by the
                    // Connexion keeps none of these bindings.
                    LaCommande.Connection.Close();
                    LaCommande.Parameters.Clear();

                    return Details;
                }
            }

            /// <summary>
            /// Returns every stop of every route whose date falls on the calendar day of
            /// dateroutage. When idfourn &gt; 0 it keeps only routes of that service supplier; 0 or
            /// a negative value applies no supplier filter. Here every language choice, including
            /// the first status text and the slot label, follows the anglais argument.
            /// </summary>
            public List<RENSATIX.Entites.Routage.Detail> GetLstDetailRoutageParDate(DateTime dateroutage, int idfourn, bool anglais, string database = null, string address = null)
            {
                using (Connexion ConnexionCourante = new Connexion(database, address))
                {
                    MySqlCommand LaCommande = ConnexionCourante.MySqlCommande;

                    // Only the day matters, because the WHERE clause compares date(rout.date) with
                    // date(@date); the time part of dateroutage has no effect.
                    LaCommande.Parameters.Add("@date", MySqlDbType.DateTime).Value = dateroutage;
                    LaCommande.Parameters.Add("@livavantinstallation", MySqlDbType.Int16).Value = Livraisons.TypeLivraison.livraisonAvantInstallation;
                    // @fourn is bound only when the supplier filter below is added, under the same
                    // condition.
                    if (idfourn > 0) LaCommande.Parameters.Add("@fourn", MySqlDbType.Int32).Value = idfourn;

                    // Same column list and ordinals as GetLstDetailParRoutage. Here routage is
                    // joined as rout and the day filter is fixed in the WHERE text, so the
                    // optional filter appends with " and ".
                    LaCommande.CommandText =
                    "SELECT r.*, IFNULL(l.numero, ''), IF(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))), " +
                    "IF(IFNULL(tyLiv.numero, ty.numero) = '9' OR IFNULL(tyLiv.numero, ty.numero) = '10', 1, 0), IFNULL(tyLiv.DescriptionFr, ty.DescriptionFr), " +
                    "IFNULL(tyLiv.DescriptionAn, ty.DescriptionAn), ins.noreference, IFNULL(tyLiv.Numero, ty.Numero), IF(sl.idlivraison IS NULL, 0, 1), ty.Numero, " +
                    "ty.DescriptionFr, ty.DescriptionAn, IF(l.numero IS NULL, occ.DateReporte, (SELECT IF(liv.type != @livavantinstallation, liv.date, " +
                    "(SELECT IFNULL(occliv.date, NULL) FROM installationoccurence AS occliv WHERE occliv.Id = liv.idoccurence_livraison)) " +
                    "FROM livraisons AS liv WHERE liv.idlivraisons = l.idlivraisons)) , if(l.idlivraisons is not null and li.idlivraisons is not null , if(li.idusager_complete > 0 ,(select ifnull(u.NomUsager,'') from usager as u where u.Id = li.idusager_complete), if(li.idusager_expedie > 0, (select ifnull(u.NomUsager,'') from usager as u where u.Id = li.idusager_expedie),if(li.idusager_preparation > 0, (select ifnull(u.NomUsager,'') from usager as u where u.Id = li.idusager_preparation),''))) ,''), ifnull( if(li.date_complete is not null,li.date_complete,if(li.date_expedie is not null,li.date_expedie,li.date_preparation)) ,NULL) ,l.nbre_unites , l.etages, l.heures_reserve_ascenseur " +
                    "FROM routage_detail AS r " +
                    "JOIN client_s AS c ON c.idclient = r.idclient JOIN installationoccurence AS occ ON occ.id = r.idoccurence " +
                    "JOIN installationassignation AS ins ON ins.id = occ.idassignation join routage as rout on rout.idroutage = r.idroutage " +
                    "JOIN typeentite AS ty ON ty.id = occ.statut LEFT JOIN livraisons AS l ON l.idlivraisons = r.idlivraison LEFT JOIN typeentite AS tyLiv ON tyLiv.id = l.statut " +
                    "LEFT JOIN signature_livraison AS sl ON sl.idLivraison = r.idlivraison " +
                    "LEFT JOIN livraisons_information as li on li.idlivraisons = l.idlivraisons " +
                    "WHERE date(rout.date) = date(@date) ";

                    // Example: idfourn = 7 keeps routes whose idfournisseur_service is 7, and
                    // idfourn = 0 keeps every supplier's routes for that day.
                    if (idfourn>0) LaCommande.CommandText += " and rout.idfournisseur_service = @fourn ";

                    // The sort does not group by route, so stops of different routes in the same
                    // time slot are interleaved by their ordre values.
                    LaCommande.CommandText += " ORDER BY r.temps_reserve , r.ordre;";

                    LaCommande.Connection.Open();
                    MySqlDataReader reader = LaCommande.ExecuteReader();
                    var Details = new List<RENSATIX.Entites.Routage.Detail>();

                    // Fixed cultures for the long date and time of the user line, independent of
                    // the thread culture.
                    var cultureanglais = new CultureInfo("en-US");
                    var culturefrancais = new CultureInfo("fr-FR");

                    ///0-IdRoutageDetail, 1-IdRoutage, 2-idOccurence, 3-ordre, 4-adresse, 5-temps_reserve, 6-heure, 7-commentaire, 8-idClient, 9-idLivraison, 
                    //10-NumLivraison, 11-NomClient, 12-Complete, 13-TypeStatutFr, 14-TypeStatutAn, 15-Reference, 16-NumeroStatut, 17-LivraisonSigne, 18-ty.Numero
                    //19-ty.DescriptionFr, 20-ty.DescriptionAn, 21-Date statut (livraison, dateReporte), 22-usager, 23-date usager, 24-nb unité, 25-nb étage, 26-nb heure
                    while (reader.Read())
                    {
                        // Same ordinals as in the first method, so they also depend on the column
                        // order of routage_detail.
                        RENSATIX.Entites.Routage.Detail Detail = new RENSATIX.Entites.Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                        Detail.Ordre = reader.GetInt16(3);
                        Detail.Adresse = reader.GetString(4);
                        Detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        Detail.Heure = reader.GetString(6);
                        Detail.Commentaire = reader.GetString(7);
                        Detail.NumeroLivraison = reader.GetString(10);
                        Detail.NomClient = reader.GetString(11);
                        Detail.Complete = Convert.ToBoolean(reader.GetInt16(12));

                        // The first status text uses the anglais argument here.
                        if (anglais)
                            Detail.Statut = reader.GetString(14);
                        else
                            Detail.Statut = reader.GetString(13);

                        Detail.Reference = Convert.ToString(reader.GetInt32(15));
                        // The mobile label takes the language explicitly. The hours check below
                        // can still blank it when the slot is Aucun.
                        Detail.TempsReserveString = InstallationOccurence.TempsReserveToStringMobile(Detail.TempsReserve, anglais);
                        Detail.NumeroStatut = reader.GetInt16(16);
                        Detail.LivraisonSigne = Convert.ToBoolean(reader.GetInt16(17));
                        int TypeNumero = reader.GetInt16(18);
                        Detail.CouleurStatut = "white";
                        Detail.InformationUsager = string.Empty;

                        // Same override as in GetLstDetailParRoutage: the occurrence status
                        // replaces the delivery's for occurrence status 5 or 6 or effective status
                        // 10, and only type 6 adds the short date.
                        if (TypeNumero == 5 || TypeNumero == 6 || Detail.NumeroStatut == 10)
                        {
                            DateTime? dateStatut = null;
                            if (!reader.IsDBNull(21))
                                dateStatut = reader.GetDateTime(21);

                            Detail.NumeroStatut = TypeNumero;
                            if (anglais)
                                Detail.Statut = reader.GetString(20) + (TypeNumero == 6 ? (dateStatut == null ? string.Empty : " " + dateStatut.Value.ToShortDateString()) : string.Empty);
                            else
                                Detail.Statut = reader.GetString(19) + (TypeNumero == 6 ? (dateStatut == null ? string.Empty : " " + dateStatut.Value.ToShortDateString()) : string.Empty);
                        }

                        //STATUT
                        if (Detail.NumeroStatut == 9)
                        {
                            // Colour uses NumeroStatut after the override: 9 gives lightgreen, 5
                            // or 6 gives red, and anything else stays white.
                            Detail.CouleurStatut = "lightgreen";
                        }
                        else if (Detail.NumeroStatut == 5 || Detail.NumeroStatut == 6)
                        {
                            Detail.CouleurStatut = "red";
                        }

                        // Upper-cased after any date suffix is added.
                        Detail.Statut = Detail.Statut.ToUpper();

                        //USAGER
                        if (TypeNumero != 5 && TypeNumero != 6)
                        {
                            // The user is taken only when the occurrence status is neither 5 nor
                            // 6, the name is not blank and the user date is not NULL.
                            string usager = reader.GetString(22);
                            if (!string.IsNullOrWhiteSpace(usager) && !reader.IsDBNull(23))
                            {
                                Detail.InformationUsager = (anglais ? " by " : " par ") + reader.GetString(22);
                                var DateUsager = reader.GetDateTime(23);

                                if (anglais)
                                    Detail.InformationUsager += " on " + DateUsager.ToString(cultureanglais.DateTimeFormat.LongDatePattern, cultureanglais) + " at " + DateUsager.ToString(cultureanglais.DateTimeFormat.LongTimePattern, cultureanglais);
                                else
                                    Detail.InformationUsager += " le " + DateUsager.ToString(culturefrancais.DateTimeFormat.LongDatePattern, culturefrancais) + " à " + DateUsager.ToString(culturefrancais.DateTimeFormat.LongTimePattern, culturefrancais);

                                // The whole user line, month and day names included, ends up in
                                // capitals.
                                Detail.InformationUsager = Detail.InformationUsager.ToUpper();
                            }
                        }

                        // These stay empty when the stop has no delivery row, because columns 24
                        // to 26 are then NULL.
                        string unite = string.Empty, etage = string.Empty, heure = string.Empty;
                        if (!reader.IsDBNull(24)) unite = reader.GetString(24);
                        if (!reader.IsDBNull(25)) etage = reader.GetString(25);
                        if (!reader.IsDBNull(26)) heure = reader.GetString(26);

                        // Each non-blank extra adds a " / LABEL: value" segment to Commentaire,
                        // with the label in the chosen language.
                        if (!string.IsNullOrWhiteSpace(unite)) Detail.Commentaire += " / " + (anglais ? "UNIT: " : "UNITÉ: ") + unite;
                        if (!string.IsNullOrWhiteSpace(etage)) Detail.Commentaire += " / " + (anglais ? "FLOOR: " : "ÉTAGE: ") + etage;
                        if (!string.IsNullOrWhiteSpace(heure))
                        {
                            Detail.Heure += " / " + heure;

                            // With no reserved slot, the mobile slot label is cleared once reserve
                            // hours are shown in Heure.
                            if (Detail.TempsReserve == InstallationTemps.Aucun)
                                Detail.TempsReserveString = string.Empty;
                        }

                        Details.Add(Detail);
                    }

                    // The parameters are cleared after the reads, so the command held by the
                    // Connexion keeps none of these bindings.
                    LaCommande.Connection.Close();
                    LaCommande.Parameters.Clear();

                    return Details;
                }
            }
        }
        #endregion
    }
}
