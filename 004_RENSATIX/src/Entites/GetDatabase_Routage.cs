/*
 * Reads delivery routing data from MySQL and maps each result row onto Routage.Detail or Routage
 * objects. Every method follows the same pattern: open a Connexion in a using block, bind typed
 * parameters on its MySqlCommande, set the SQL, open the connection, read rows by column position,
 * then close the connection and clear the parameters. The first method is the only one that builds
 * display text from several sources: localised status, a status colour, the last user to act, the
 * address and extra comments. The others map routage_detail or routage rows directly, so their
 * column indexes depend on the tables' column order.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Routage
        {
            #region "TABLE: ROUTAGE_DETAIL"
            /// <summary>
            /// Post: Retourne toutes les livraisons sans routage
            /// </summary>
            /// <param name="dateactuel">La date actuel pour la date de livaison</param>
            /// <param name="anglais">Frçançais = false; Anglais = true</param>
            /// <returns>Retourne une liste de détails de routage</returns>
            public List<Entites.Routage.Detail> GetLstLivraisonSansRoutageParDate(DateTime dateactuel, bool anglais, List<Entites.TypeEntite> lstStatut, int idlivraison = 0, string database = null, string address = null)
            {
                // The using block disposes the Connexion on every exit, including an exception
                // thrown before the explicit Close further down.
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    // MySqlDbType.Date keeps only the calendar day; the WHERE clause also wraps it
                    // in date().
                    mySqlCommande.Parameters.Add("@dateactuel", MySqlDbType.Date).Value = dateactuel;
                    // Limits the assignation join to delivery-type assignations.
                    mySqlCommande.Parameters.Add("@livraison", MySqlDbType.Int16).Value = InstallationAssignation.Type.livraison;
                    // lstStatut must contain entries with Numero 5 and 6. If one is missing, Find
                    // returns null and reading Id throws before any query runs. Their Ids are the
                    // occurrence status values excluded here and in the routageactif subquery.
                    mySqlCommande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 5).Id;
                    mySqlCommande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 6).Id;
                    // @idliv is bound only when a positive id is given, matching the optional
                    // filter appended after the main SQL.
                    if (idlivraison > 0)
                    {
                        mySqlCommande.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idlivraison;
                    }
                    // A delivery row matches an occurrence through either idoccurence or
                    // idoccurence_livraison. Left-joined tables (delivery status, signature,
                    // delivery information, transaction, routing) may be absent. routageactif
                    // lists deliveries that have a routing detail whose occurrence is not in
                    // either excluded status. Because it joins on rd.idlivraison, one such detail
                    // excludes every row of that delivery. Deliveries with no routing detail pass,
                    // as do deliveries whose routing occurrences are all in the excluded statuses.
                    mySqlCommande.CommandText =
                                                "SELECT 0, 0, l.idlivraisons, 0, CONCAT(IFNULL(t.expedie_a1, ''), ' ', IFNULL(t.expedie_a2, '')), occ.TempsReserve, '', ifnull(l.commentaire,occ.commentaire), c.idclient, occ.id, IFNULL(l.numero, ''), IF(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))), IF(IFNULL(tyLiv.numero, ty.numero) = '9' OR IFNULL(tyLiv.numero, ty.numero) = '10', 1, 0), IFNULL(tyLiv.DescriptionFr, ty.DescriptionFr), IFNULL(tyLiv.DescriptionAn, ty.DescriptionAn), ins.noreference, IFNULL(tyLiv.Numero, ty.Numero), IF(sl.idlivraison IS NULL, 0, 1), ty.Numero, ty.DescriptionFr, ty.DescriptionAn, occ.date, IF(li.idlivraisons IS NOT NULL, IF(li.idusager_complete > 0, (SELECT IFNULL(u.NomUsager, '') FROM usager AS u WHERE u.Id = li.idusager_complete), IF(li.idusager_expedie > 0, (SELECT IFNULL(u.NomUsager, '') FROM usager AS u WHERE u.Id = li.idusager_expedie), IF(li.idusager_preparation > 0, (SELECT IFNULL(u.NomUsager, '') FROM usager AS u WHERE u.Id = li.idusager_preparation), ''))), ''), IFNULL(IF(li.date_complete IS NOT NULL, li.date_complete, IF(li.date_expedie IS NOT NULL, li.date_expedie, li.date_preparation)), NULL), CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal),l.nbre_unites,l.etages,l.heures_reserve_ascenseur FROM installationoccurence AS occ " +
                                                "JOIN installationassignation AS ins ON ins.id = occ.idassignation AND ins.type = @livraison " +
                                                "JOIN client_s AS c ON ins.NoClient = c.numero " +
                                                "JOIN typeentite AS ty ON ty.id = occ.statut " +
                                                "JOIN livraisons AS l ON l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id " +
                                                "LEFT JOIN typeentite AS tyLiv ON tyLiv.id = l.statut " +
                                                "LEFT JOIN signature_livraison AS sl ON sl.idLivraison = l.idlivraisons " +
                                                "LEFT JOIN livraisons_information AS li ON li.idlivraisons = l.idlivraisons " +
                                                "LEFT JOIN transactions AS t ON t.reference = ins.noreference "
                                                + "LEFT JOIN routage_detail AS rd ON rd.idlivraison = l.idlivraisons "
                                                + "LEFT JOIN installationoccurence AS occ_r ON occ_r.id = rd.idoccurence "
                                                + "LEFT JOIN (SELECT rdt.idlivraison Liv FROM routage_detail AS rdt JOIN installationoccurence AS insocc ON rdt.idoccurence = insocc.id WHERE insocc.statut != @ann AND insocc.statut != @rep) AS routageactif ON routageactif.Liv = rd.idlivraison "
                                                +"WHERE occ.date = date(@dateactuel) AND occ.Statut != @ann AND occ.statut != @rep AND (routageactif.Liv IS NULL) ";
                    // With idlivraison at 0 or below, every qualifying delivery of the day is
                    // returned.
                    if (idlivraison > 0)
                        mySqlCommande.CommandText += " and  l.idlivraisons = @idliv ";
                    // GROUP BY collapses the duplicate rows produced by several routing details or
                    // other one-to-many joins into one row per delivery. Ordering by reserved time
                    // and then occurrence order gives the list sequence.
                    mySqlCommande.CommandText += " GROUP BY l.idlivraisons ORDER BY occ.TempsReserve,occ.ordre;";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader reader = mySqlCommande.ExecuteReader();
                    List<Entites.Routage.Detail> lstDetail = new List<Entites.Routage.Detail>();
                    // en-US and fr-FR cultures are used only to format the user action date, for
                    // English and French respectively.
                    CultureInfo usCulture = new CultureInfo("en-US");
                    CultureInfo canadaCulture = new CultureInfo("fr-FR");
                    while (reader.Read())
                    {
                        // The SQL supplies constants for columns 0, 1 and 3 (0) and for column 6
                        // (''). A detail built here therefore has no routing ids, Ordre 0 and an
                        // empty Heure. Only the delivery id (2), client id (8) and occurrence id
                        // (9) carry data.
                        Entites.Routage.Detail detail = new Entites.Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                        detail.Ordre = reader.GetInt16(3);
                        detail.Adresse = reader.GetString(4);
                        detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        detail.Heure = reader.GetString(6);
                        // The SQL falls back to the occurrence comment when the delivery comment
                        // is NULL; the result can still be NULL, hence the check.
                        detail.Commentaire = reader.IsDBNull(7) ? string.Empty : reader.GetString(7);
                        detail.NumeroLivraison = reader.GetString(10);
                        detail.NomClient = reader.GetString(11);
                        // Column 12 is 1 when the effective status Numero (delivery status, else
                        // occurrence status) is '9' or '10'.
                        detail.Complete = Convert.ToBoolean(reader.GetInt16(12));
                        // Columns 13 and 14 hold the French and English descriptions of the
                        // effective status, delivery status first.
                        if (anglais)
                            detail.Statut = reader.GetString(14);
                        else
                            detail.Statut = reader.GetString(13);
                        // Column 15 (ins.noreference) is read as an integer and stored as text.
                        detail.Reference = Convert.ToString(reader.GetInt32(15));
                        // Computed before the elevator-hour handling below, which may blank it.
                        detail.TempsReserveString = InstallationOccurence.TempsReserveToStringMobile(detail.TempsReserve, anglais);
                        detail.NumeroStatut = reader.GetInt16(16);
                        detail.LivraisonSigne = Convert.ToBoolean(reader.GetInt16(17));
                        // Column 18 is always the occurrence's own status Numero, unlike column
                        // 16, which prefers the delivery status.
                        int numeroStatut = reader.GetInt16(18);
                        detail.CouleurStatut = "white";
                        detail.InformationUsager = string.Empty;
                        // The occurrence status overrides the delivery status when the occurrence
                        // is cancelled or postponed (annule, reporte), or when the delivery status
                        // is complete. In those cases Statut and NumeroStatut show the
                        // occurrence's values.
                        if (numeroStatut == (int)Entites.TypeEntite.Numerotation.annule || numeroStatut == (int)Entites.TypeEntite.Numerotation.reporte || detail.NumeroStatut == (int)Entites.TypeEntite.Numerotation.complete)
                        {
                            // Column 21 is occ.date. It is appended to the status text only for
                            // postponed occurrences, giving "<description> <short date>"; a NULL
                            // date adds nothing.
                            DateTime? deRep = null;
                            if(!reader.IsDBNull(21))
                               deRep = reader.GetDateTime(21);
                            detail.NumeroStatut = numeroStatut;
                            if (anglais)
                                detail.Statut = reader.GetString(20) + (numeroStatut == (int)Entites.TypeEntite.Numerotation.reporte ? (!deRep.HasValue ? string.Empty : " " + deRep.Value.ToShortDateString()) : string.Empty);
                            else
                                detail.Statut = reader.GetString(19) + (numeroStatut == (int)Entites.TypeEntite.Numerotation.reporte ? (!deRep.HasValue ? string.Empty : " " + deRep.Value.ToShortDateString()) : string.Empty);
                        }

                        // Colour follows the final NumeroStatut: 9 gives lightgreen, annule or
                        // reporte gives red, and anything else keeps the white set above.
                        if (detail.NumeroStatut == 9)
                        {
                            detail.CouleurStatut = "lightgreen";
                        }
                        else if (detail.NumeroStatut == (int)Entites.TypeEntite.Numerotation.annule || detail.NumeroStatut == (int)Entites.TypeEntite.Numerotation.reporte)
                        {
                            detail.CouleurStatut = "red";
                        }

                        // Upper-casing happens after the date suffix is added, so that suffix is
                        // upper-cased too.
                        detail.Statut = detail.Statut.ToUpper();

                        //Ajoute l'information de l'usager seulement si le statut n'est ni annulé ni reporté
                        if (!(numeroStatut == (int)Entites.TypeEntite.Numerotation.annule || numeroStatut == (int)Entites.TypeEntite.Numerotation.reporte))
                        {
                            // Column 22 names the user of the latest recorded step: completion
                            // user if set, else shipping, else preparation, else ''. Column 23 is
                            // the matching completion, shipping or preparation date.
                            string initialesUs = reader.GetString(22);
                            DateTime? date = reader.IsDBNull(23) ? null : (DateTime?)reader.GetDateTime(23);
                            // The user text is added only when both a non-blank name and a date
                            // exist; otherwise InformationUsager stays empty.
                            if (!string.IsNullOrWhiteSpace(initialesUs) && !reader.IsDBNull(23))
                            {
                                detail.InformationUsager = (anglais ? " by " : " par ") + initialesUs;
                                // Uses the long date and long time patterns of the chosen culture,
                                // producing " by NAME on <date> at <time>" in English or " par
                                // NAME le <date> à <time>" in French, before upper-casing.
                                detail.InformationUsager += anglais ? $" on {date.Value.ToString(usCulture.DateTimeFormat.LongDatePattern, usCulture)} at {date.Value.ToString(usCulture.DateTimeFormat.LongTimePattern, usCulture)}" : $" le {date.Value.ToString(canadaCulture.DateTimeFormat.LongDatePattern, canadaCulture)} à {date.Value.ToString(canadaCulture.DateTimeFormat.LongTimePattern, canadaCulture)}";
                                detail.InformationUsager = detail.InformationUsager.ToUpper();
                            }
                        }

                        // Column 4 concatenates the two shipping lines with a space, so two empty
                        // lines give " ". IsNullOrWhiteSpace treats that as blank and falls back
                        // to the client address in column 24.
                        if (string.IsNullOrWhiteSpace(detail.Adresse))
                            detail.Adresse = reader.GetString(24);

                        string unite = string.Empty;
                        string etage = string.Empty;
                        string heureAscenseur = string.Empty;
                        // Units, floors and elevator hours are nullable and stay empty strings
                        // when NULL.
                        if (!reader.IsDBNull(25)) unite = reader.GetString(25);
                        if (!reader.IsDBNull(26)) etage = reader.GetString(26);
                        if (!reader.IsDBNull(27)) heureAscenseur = reader.GetString(27);
                        // Each non-blank value is appended to the comment with a " / " separator
                        // and a localised label. For example, unit 4 and floor 2 in English give
                        // "<comment> / UNIT: 4 / FLOOR: 2".
                        if (!string.IsNullOrWhiteSpace(unite))
                            detail.Commentaire += $" / {(anglais ? "UNIT: " : "UNITÉ: ")}{unite}";
                        if (!string.IsNullOrWhiteSpace(etage))
                            detail.Commentaire += $" / {(anglais ? "FLOOR: " : "ÉTAGE: ")}{etage}";
                        // Elevator hours go into Heure, which starts as '' from the query, so the
                        // result is " / <hours>".
                        if (!string.IsNullOrWhiteSpace(heureAscenseur))
                        {
                            detail.Heure += $" / {heureAscenseur}";
                            // With no reserved time slot, the slot text is cleared so only the
                            // elevator hours show.
                            if (detail.TempsReserve == InstallationTemps.Aucun)
                                detail.TempsReserveString = string.Empty;
                        }
                        lstDetail.Add(detail);
                    }
                    // Closing here returns the connection before the list leaves the using block;
                    // the reader is not explicitly closed first.
                    mySqlCommande.Connection.Close();
                    // Clearing leaves the command without parameters once the method returns.
                    mySqlCommande.Parameters.Clear();
                    return lstDetail;
                }
            }

            /// <summary>
            /// Post: Retourne tous les informations de chaque détai d'un Routage mixte
            /// </summary>
            public List<Entites.Routage.Detail> GetLstDetailParRoutageMixte(int idRoutage, string database = null, string address = null)
            {
                // The same open/bind/read/close pattern as the first method, mapping raw
                // routage_detail columns without any joins.
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idroutage", MySqlDbType.Int32).Value = idRoutage;
                    // select * makes every GetXxx index below depend on routage_detail's column
                    // order; adding or reordering table columns shifts the mapping.
                    mySqlCommande.CommandText = "select * from routage_detail where idroutage = @idroutage;";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader reader = mySqlCommande.ExecuteReader();
                    List<Entites.Routage.Detail> lstDetail = new List<Entites.Routage.Detail>();
                    while (reader.Read())
                    {
                        // Columns 0, 1, 2, 8 and 9 feed the constructor, in the same positions the
                        // first method fills with constants or joined ids.
                        Entites.Routage.Detail detail = new Entites.Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                        detail.Ordre = reader.GetInt16(3);
                        detail.Adresse = reader.GetString(4);
                        detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        detail.Heure = reader.GetString(6);
                        // Unlike the first method, column 7 is read without a NULL check.
                        detail.Commentaire = reader.GetString(7);
                        lstDetail.Add(detail);
                    }
                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return lstDetail;
                }
            }

            /// <summary>
            /// Post: Retourne tous les informations de chaque détai d'une occurrence
            /// </summary>
            public List<Entites.Routage.Detail> GetLstDetailParOccurence(int idOcc, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                    // Returns every routing detail linked to the occurrence, whatever the
                    // occurrence's status.
                    mySqlCommande.CommandText = "select * from routage_detail where idoccurence = @idOcc;";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader reader = mySqlCommande.ExecuteReader();
                    List<Entites.Routage.Detail> lstDetail = new List<Entites.Routage.Detail>();
                    while (reader.Read())
                    {
                        Entites.Routage.Detail detail = new Entites.Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                        detail.Ordre = reader.GetInt16(3);
                        detail.Adresse = reader.GetString(4);
                        detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        detail.Heure = reader.GetString(6);
                        detail.Commentaire = reader.GetString(7);
                        lstDetail.Add(detail);
                    }
                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return lstDetail;
                }
            }
            /// <summary>
            /// Post: Retourne tous les informations de chaque détai d'une occurrence et livraison
            /// </summary>
            public List<Entites.Routage.Detail> GetLstDetailParOccurenceEtLivraison(int idOcc, int idlivraison, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                    mySqlCommande.Parameters.Add("@livraison", MySqlDbType.Int32).Value = idlivraison;
                    // Both conditions must hold, so the list is usually zero or one detail, though
                    // duplicates are returned if present.
                    mySqlCommande.CommandText = "select * from routage_detail where idoccurence = @idOcc and idlivraison = @livraison;";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader reader = mySqlCommande.ExecuteReader();
                    List<Entites.Routage.Detail> lstDetail = new List<Entites.Routage.Detail>();
                    while (reader.Read())
                    {
                        Entites.Routage.Detail detail = new Entites.Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                        detail.Ordre = reader.GetInt16(3);
                        detail.Adresse = reader.GetString(4);
                        detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        detail.Heure = reader.GetString(6);
                        detail.Commentaire = reader.GetString(7);
                        lstDetail.Add(detail);
                    }
                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return lstDetail;
                }
            }

            /// <summary>
            /// Post: Retourne tous les informations dapres sont Id
            /// </summary>
            public Entites.Routage.Detail GetDetailParId(int idDtlRoutage, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtlRoutage;
                    // Looks up one routing detail by its own primary id.
                    mySqlCommande.CommandText = "select * from routage_detail where idroutage_detail = @idDtl;";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader reader = mySqlCommande.ExecuteReader();
                    Entites.Routage.Detail detail = null;
                    // Only the first row is read; with no match the method returns null.
                    if (reader.Read())
                    {
                        detail = new Entites.Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                        detail.Ordre = reader.GetInt16(3);
                        detail.Adresse = reader.GetString(4);
                        detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        detail.Heure = reader.GetString(6);
                        detail.Commentaire = reader.GetString(7);
                    }
                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return detail;
                }
            }

            /// <summary>
            /// Returns the routing detail of a delivery whose occurrence is not in either excluded
            /// status, or null. lstStatut must hold entries with Numero 5 and 6, as in the first
            /// method.
            /// </summary>
            public Entites.Routage.Detail GetRoutageDetailParIdLivraison(int idlivraison, List<Entites.TypeEntite> lstStatut, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idlivraison;
                    mySqlCommande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 5).Id;
                    mySqlCommande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 6).Id;
                    // The join to installationoccurence exists only to apply the status filter.
                    // limit 1 has no ORDER BY, so if several details qualify, which one is
                    // returned is unspecified.
                    mySqlCommande.CommandText = "select rd.* from routage_detail as rd join installationoccurence as occ on occ.id = rd.idoccurence where rd.idlivraison = @idliv and occ.Statut != @ann and occ.statut != @rep limit 1;";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader reader = mySqlCommande.ExecuteReader();
                    Entites.Routage.Detail detail = null;
                    if (reader.Read())
                    {
                        detail = new Entites.Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                        detail.Ordre = reader.GetInt16(3);
                        detail.Adresse = reader.GetString(4);
                        detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        detail.Heure = reader.GetString(6);
                        detail.Commentaire = reader.GetString(7);
                    }
                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return detail;
                }
            }

            /// <summary>
            /// Same lookup as the delivery version but keyed by occurrence id, returning null when
            /// none qualifies.
            /// </summary>
            public Entites.Routage.Detail GetRoutageDetailParIdOccurence(int idoccurence, List<Entites.TypeEntite> lstStatut, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idocc", MySqlDbType.Int32).Value = idoccurence;
                    mySqlCommande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 5).Id;
                    mySqlCommande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 6).Id;
                    // Filters on the occurrence's own status through the join. limit 1 without
                    // ordering keeps an arbitrary row if the occurrence has several details.
                    mySqlCommande.CommandText = "select rd.* from routage_detail as rd join installationoccurence as occ on occ.id = rd.idoccurence where rd.idoccurence = @idocc and occ.Statut != @ann and occ.statut != @rep limit 1;";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader reader = mySqlCommande.ExecuteReader();
                    Entites.Routage.Detail detail = null;
                    if (reader.Read())
                    {
                        detail = new Entites.Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                        detail.Ordre = reader.GetInt16(3);
                        detail.Adresse = reader.GetString(4);
                        detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        detail.Heure = reader.GetString(6);
                        detail.Commentaire = reader.GetString(7);
                    }
                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return detail;
                }
            }

            /// <summary>
            /// Same parameters, query and mapping as GetRoutageDetailParIdLivraison, returning the
            /// first qualifying detail or null.
            /// </summary>
            public Entites.Routage.Detail GetRoutageDetailParIdLivraisonMobile(int idlivraison, List<Entites.TypeEntite> lstStatut, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idlivraison;
                    mySqlCommande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 5).Id;
                    mySqlCommande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 6).Id;
                    // Selects only rd.*, so the column indexes below match the other
                    // routage_detail readers.
                    mySqlCommande.CommandText = "select rd.* from routage_detail as rd join installationoccurence as occ on occ.id = rd.idoccurence where rd.idlivraison = @idliv and occ.Statut != @ann and occ.statut != @rep limit 1;";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader reader = mySqlCommande.ExecuteReader();
                    Entites.Routage.Detail detail = null;
                    if (reader.Read())
                    {
                        detail = new Entites.Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                        detail.Ordre = reader.GetInt16(3);
                        detail.Adresse = reader.GetString(4);
                        detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        detail.Heure = reader.GetString(6);
                        detail.Commentaire = reader.GetString(7);
                    }
                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return detail;
                }
            }

            #endregion
            #region"GET JOINTURE"

            /// <summary>
            /// Retourne la liste des routage à partir d'une date.
            /// </summary>
            public List<Entites.Routage> GetLstRoutageParDate(DateTime date, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    // date.Date drops the time part before binding, and the SQL compares only the
                    // date part of r.date.
                    mySqlCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    // The inner join drops routages without a matching supplier. The display name
                    // prefers nom_affichage and falls back to nom.
                    mySqlCommande.CommandText = "select r.*,ifnull(f.nom_affichage,f.nom) from routage as r join fournisseur_s as f on f.idfournisseur = r.idfournisseur_service where date(r.date) = date(@date);";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader reader = mySqlCommande.ExecuteReader();
                    List<Entites.Routage> lstRout = new List<Entites.Routage>();
                    while (reader.Read())
                    {
                        // Reading the supplier name at index 4 assumes routage has exactly four
                        // columns: 0 routage id, 1 supplier id, 2 vehicle id, 3 date.
                        Entites.Routage rout = new Entites.Routage(reader.GetInt32(0), reader.GetDateTime(3));
                        rout.IdFournisseurService = reader.GetInt32(1);
                        rout.IdVehicule = reader.GetInt32(2);
                        // DisplayValue reads "<routage id> - <supplier name>"; for example,
                        // routage 12 with supplier display name "Nord" gives "12 - Nord".
                        rout.DisplayValue = rout.IdRoutage.ToString() + " - " + reader.GetString(4);
                        lstRout.Add(rout);
                    }
                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return lstRout;
                }
            }
            #endregion
        }
    }
}
