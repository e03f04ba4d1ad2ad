/*
 * Reads the installation occurrences of one assignation type over a date range and returns them as
 * flat Semaine rows for a schedule grid. There are three loaders. The first queries the current
 * database, with a query whose text depends on the signed-in user's HoraireTousUsagers permission
 * and on the filters given. The second posts the same filters as JSON to the web API and
 * deserializes the answer. The third runs a similar query against another company's database using
 * the permission and user passed in. Both SQL loaders open the command's connection only after the
 * text is final, then map each reader row by column position into the constructor and a few fields
 * set afterwards.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using RENSATIX.Entites;

namespace RENSATIX.BO
{
    /// <summary>
    /// One schedule row: a single occurrence of an installation assignation, flattened with display
    /// text, colors and counts. Rows are built either from a query row or by JSON deserialization
    /// of the API response, so the public fields are what the deserializer fills.
    /// </summary>
    public class Semaine
    {
        #region :::[VARIABLES]:::::::::::::::::::::::::::::::::::::::::::::::::::
        /// <summary>
        /// Id of the assignation (ins.id); several rows share it when the assignation has several
        /// occurrences inside the queried range.
        /// </summary>
        public int IdAssignation;
        /// <summary>
        /// Id of the occurrence (occ.id); the SQL loaders group by it, so it appears once in a list
        /// they return.
        /// </summary>
        public int idOccurence;
        /// <summary>
        /// Installer names; in the all-users query several installers on one occurrence are joined
        /// with ';', e.g. two installers give "A;B", and an occurrence with no installer gives an
        /// empty string.
        /// </summary>
        public string FournService;
        public string Client;
        public string Reference;
        /// <summary>
        /// Seller's first and last name, or "???" when the assignation has no matching seller user,
        /// since the concat of the left-joined null names is null and coalesce replaces it.
        /// </summary>
        public string Vendeur;
        /// <summary>
        /// Status description in French or English, chosen once when the row is read, not when it
        /// is displayed.
        /// </summary>
        public string Statut;
        /// <summary>
        /// Parsed from the status type's stored HTML color string with ColorTranslator.FromHtml.
        /// </summary>
        public System.Drawing.Color CouleurStatut;
        public DateTime Date;
        public RENSATIX.Entites.InstallationTemps tempsReserve;
        /// <summary>
        /// Reserved-time text read from the occurrence; TempsReserveToString builds its label from
        /// the tempsReserve enum instead, not from this text.
        /// </summary>
        public string StrTempsReserve;
        /// <summary>
        /// Number of occurrences of the same assignation dated inside the queried range, limited to
        /// the filtered installer when one is given; 1 means this occurrence is the only one in the
        /// range.
        /// </summary>
        public int AssMultiple;
        /// <summary>
        /// Rank of this occurrence among its assignation's occurrences in the range, counted by
        /// day. Example: occurrences on Monday, Wednesday and Friday give AssMultiple 3 and Ordre
        /// 1, 2 and 3; two occurrences on the same Monday both get 2 because the count compares
        /// dates only.
        /// </summary>
        public int Ordre;
        public int Index;
        /// <summary>
        /// Set to true only by the other-company database loader.
        /// </summary>
        public bool AutreCompagnie;
        /// <summary>
        /// Name of the database the row was read from; set together with AutreCompagnie.
        /// </summary>
        public string Database;
        /// <summary>
        /// Delivery number, taken first from a delivery linked through idoccurence_livraison, then
        /// from one linked through idoccurence, else empty; the other-company loader always passes
        /// an empty string.
        /// </summary>
        public string Livraison;
        /// <summary>
        /// Schedule category color string, empty when the occurrence is not tied to a schedule with
        /// a category.
        /// </summary>
        public string CouleurCategorie;
        /// <summary>
        /// The transaction's two ship-to lines joined by a space; the local loader overwrites it
        /// with Lieu whenever Lieu is not blank.
        /// </summary>
        public string ExpedieA;
        /// <summary>
        /// Meeting place from the rendezvous note; in the local loader it falls back to the
        /// schedule's own location when the note gives none.
        /// </summary>
        public string Lieu;
        public Entites.InstallationAssignation.DispositionMateriel DispositionDuMateriel;
        public string VilleClient;
        public string AdresseClient;
        /// <summary>
        /// Meeting date from the rendezvous note, or the fixed date the query puts in when no note
        /// row exists or the note table is not joined.
        /// </summary>
        public DateTime DateDebutRdv;
        /// <summary>
        /// Filled only by the local loader; other-company rows leave it null.
        /// </summary>
        public string Commentaire;
        #endregion

        /// <summary>
        /// Copies its arguments into fields without checks. Commentaire, DispositionDuMateriel,
        /// DateDebutRdv, Lieu, AutreCompagnie, Database and Index keep their defaults, so the
        /// loaders set them after construction. The argument order follows the local loader's
        /// columns 0 to 18.
        /// </summary>
        public Semaine(int idAss, string fs, string client, string vendeur, string reference
            , string statut, System.Drawing.Color couleur, DateTime date, int idOcc, RENSATIX.Entites.InstallationTemps tempsRes, string strTempsRes
            , int assMul, int ordre, string livraison, string couleurCat, string expa, string adresseclient, string villeclient)
        {
            this.IdAssignation = idAss;
            this.FournService = fs;
            this.Client = client;
            this.Vendeur = vendeur;
            this.Reference = reference;
            this.Statut = statut;
            this.CouleurStatut = couleur;
            this.Date = date;
            this.idOccurence = idOcc;
            this.tempsReserve = tempsRes;
            this.StrTempsReserve = strTempsRes;
            this.AssMultiple = assMul;
            this.Ordre = ordre;
            this.Livraison = livraison;
            this.CouleurCategorie = couleurCat;
            this.ExpedieA = expa;
            this.AdresseClient = adresseclient;
            this.VilleClient = villeclient;
        }

        #region :::[METHODES PUBLIQUES]:::::::::::::::::::::::::::::::::::::::::
        /// <summary>
        /// Loads the occurrences of one assignation type dated from debut to fin inclusive, by
        /// whole days, from the current database. A user with HoraireTousUsagers gets the filtered
        /// query, where an id of zero or less means no filter on it. Any other user gets only
        /// occurrences assigned to their own installer; in that case idClient, idVendeur,
        /// afficherAnnule and lstTypesInstallateur play no part in the query.
        /// </summary>
        public static List<Semaine> GetLstAssignationParJourEtType(DateTime debut, DateTime fin, RENSATIX.Entites.InstallationAssignation.Type type, int idFs, int idClient, int idVendeur, bool afficherAnnule, List<RENSATIX.Entites.TypeEntite> lstTypesInstallateur)
        {
            // The using block disposes the connection object even if building the query, executing
            // it or reading a row throws before the Close below.
            using (Connexion con = new Connexion(true))
            {
                MySqlConnector.MySqlCommand Cmd = con.MySqlCommande;
                // Both bounds are sent as dates and compared through date(), so the time of day in
                // debut or fin never narrows the range.
                Cmd.Parameters.Add("@debut", MySqlConnector.MySqlDbType.Date).Value = debut.Date;
                Cmd.Parameters.Add("@fin", MySqlConnector.MySqlDbType.Date).Value = fin.Date;
                // All six parameters are added up front, even when the final query text does not
                // refer to some of them.
                Cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
                Cmd.Parameters.Add("@idFs", MySqlConnector.MySqlDbType.Int32).Value = idFs;
                Cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                Cmd.Parameters.Add("@idVendeur", MySqlConnector.MySqlDbType.Int32).Value = idVendeur;

                if (Auth.Usager.Permissions.HoraireTousUsagers == true)
                {
                    // The select list order is fixed because the read loop fetches columns by
                    // position, 0 to 23; adding, removing or moving a column here means shifting
                    // every index in that loop.
                    Cmd.CommandText = "select " +
                                    "ins.id, " +
                                    "ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') as fsNom, " +
                                    "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                                    "coalesce(concat(u.prenom, ' ', u.nom), '???'), " +
                                    "ins.noreference, " +
                                    "ty.descriptionfr, " +
                                    "ty.descriptionan, " +
                                    "ty.couleur, " +
                                    "occ.date, " +
                                    "occ.id idOcc, " +
                                    "occ.tempsreserve, " +
                                    "occ.strtemps_reserve, " +
                                    "(select count(id) from installationoccurence as o ";

                    // The installer filter is repeated inside both counting subqueries, so
                    // AssMultiple and ordre count only that installer's occurrences, consistent
                    // with the rows the outer joins return.
                    if (idFs > 0)
                        Cmd.CommandText += "join installationoccurence_fs as occFs2 on occFs2.idoccurence = o.id and occFs2.idfournisseur = @idFs ";

                    // Counts the assignation's occurrences anywhere in the range, regardless of
                    // this row's own date.
                    Cmd.CommandText += "where o.idassignation = occ.idassignation and date(o.date) >= date(@debut) and date(o.date) <= date(@fin)";

                    Cmd.CommandText += ") AssMultiple, "
                                        + "(select count(id) from installationoccurence as o ";

                    if (idFs > 0)
                        Cmd.CommandText += "join installationoccurence_fs as occFs2 on occFs2.idoccurence = o.id and occFs2.idfournisseur = @idFs ";

                    // The upper bound is this row's own date, which turns the count into the row's
                    // rank within the range.
                    Cmd.CommandText += "where o.idassignation = occ.idassignation and date(o.date) >= date(@debut) and date(o.date) <= date(occ.date)";
                    
                    // The delivery found through idoccurence_livraison (l2) is preferred over the
                    // one found through idoccurence (l).
                    Cmd.CommandText += ") ordre," +
                                        "ifnull(l2.numero,ifnull(l.numero,'')), " +
                                        "ifnull(hc.couleur,''), " +
                                        "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')), " +
                                        "c.adresse,c.ville,occ.commentaire,ins.disposition_materiel,ifnull(crv.date_rv,'1111-11-11') DateRendezVous,ifnull(crv.lieu_rencontre,''),h.lieu " +
                                      " from installationoccurence as occ " +
                                      "join installationassignation as ins on ins.id = occ.idassignation " +
                                      "join client_s as c on c.numero = ins.noclient " +
                                      "left join usager as u on u.id = ins.idusagervendeur ";

                    // With neither an installer nor an installer-type filter, the installer tables
                    // are left-joined, so occurrences without an installer still appear with an
                    // empty fsNom. Either filter switches to inner joins, which drop occurrences
                    // that have no matching installer.
                    if (idFs <= 0 && lstTypesInstallateur.Count <= 0)
                        Cmd.CommandText += "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id " +
                                            "left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                    else
                    {
                        Cmd.CommandText += "join installationoccurence_fs as occFs on occFs.idoccurence = occ.id ";
                        
                        if (idFs > 0)
                            Cmd.CommandText += "and occFs.idfournisseur = @idFs ";

                        Cmd.CommandText += "join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                        
                        // The types are added as an OR group on the installer join. Example: types
                        // with ids 3 and 8 append "and (fs.idtype_fournisseur_service = 3 or
                        // fs.idtype_fournisseur_service = 8 ) ".
                        if(lstTypesInstallateur.Count > 0)
                        {
                            Cmd.CommandText += "and (";
                            for(int i = 0; i < lstTypesInstallateur.Count; i++)
                            {
                                if (i > 0)
                                    Cmd.CommandText += "or fs.idtype_fournisseur_service = " + lstTypesInstallateur[i].Id + " ";
                                else
                                    Cmd.CommandText += "fs.idtype_fournisseur_service = " + lstTypesInstallateur[i].Id + " ";
                            }
                            Cmd.CommandText += ") ";
                        }
                    }

                    // The rendezvous note table is joined only when CRM is active and the type is
                    // rendezvous; in that case the rows are later ordered by meeting date.
                    if (RENSATIX.Entites.Singleton.GetInstance.GetCrmActif && type == RENSATIX.Entites.InstallationAssignation.Type.rendezvous)
                    {
                        Cmd.CommandText += " left join client_s_note_rendezvous as crv on crv.idoccurence = occ.id ";
                    }
                    else
                    {
                        // A cross join with a one-row derived table keeps crv.date_rv and
                        // crv.lieu_rencontre valid in the select list when the note table is
                        // absent, giving every row the fixed date and an empty meeting place.
                        Cmd.CommandText += " join (select '1111-11-11' date_rv,'' lieu_rencontre) as crv on 1 = 1 ";
                    }

                    // The category color is reached through occurrence, schedule detail, schedule
                    // and category. The ship-to lines come from the transaction whose reference
                    // equals the assignation's reference number.
                    Cmd.CommandText += "join typeentite as ty on ty.id = occ.statut " +
                                      "left join livraisons as l on l.idoccurence = occ.id " +
                                      "left join livraisons as l2 on l2.idoccurence_livraison = occ.id " +
                                      "left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id " +
                                      "left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail " +
                                      "left join horaire as h on h.idhoraire = hd.idhoraire " +
                                      "left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire " +
                                      "left join transactions as t on t.reference = ins.NoReference " +
                                      "where date(occ.date) >= date(@debut) " +
                                      "and date(occ.date) <= date(@fin) " +
                                      "and ins.type = @type ";

                    // The client filter matches c.idclient, while the join from the assignation to
                    // the client uses c.numero.
                    if (idClient > 0)
                        Cmd.CommandText += "and c.idclient = @idClient ";

                    // The seller filter also accepts the Id of each Equipe returned for that
                    // seller. Example: seller 12 with Equipe ids 15 and 20 appends "and (u.id =
                    // @idVendeur or u.id = 15 or u.id = 20 ) ".
                    if (idVendeur > 0)
                    {
                        Cmd.CommandText += "and (u.id = @idVendeur ";
                        List<RENSATIX.Entites.Equipe> lstMembres = RENSATIX.Entites.Equipe.getListeEquipesParVendeur(idVendeur);
                        foreach (RENSATIX.Entites.Equipe eq in lstMembres)
                        {
                            Cmd.CommandText += string.Format("or u.id = {0} ", eq.Id);
                        }
                        Cmd.CommandText += ") ";
                    }

                    // When afficherAnnule is false, occurrences whose status is either of the
                    // typeentite rows with type 7 and numero 5 or 6 are excluded; both lookups are
                    // subqueries on the status table.
                    if (!afficherAnnule) Cmd.CommandText += "and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5) " +
                                                           "and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 6) ";

                    // Grouping by occ.id turns the extra rows produced by several installers,
                    // deliveries or schedules into one row per occurrence, and group_concat
                    // gathers the installer names across them.
                    if (RENSATIX.Entites.Singleton.GetInstance.GetCrmActif && type == RENSATIX.Entites.InstallationAssignation.Type.rendezvous)
                        Cmd.CommandText += "group by occ.id order by DateRendezVous,ins.noreference, occ.statut;";
                    else
                        Cmd.CommandText += "group by occ.id order by ins.noreference/* AssMultiple desc*/, occ.statut;";
                }
                else
                {
                    // The idFs argument is replaced by the signed-in user's installer id, and the
                    // inner join below uses it, so only that installer's occurrences come back.
                    Cmd.Parameters["@idFs"].Value = Auth.Usager.IdFournisseurService;
                    // The columns keep the same order as in the privileged query so that the
                    // shared read loop works. fsNom here holds only the single joined installer's
                    // display name, and the note table is always left-joined whatever the CRM
                    // flag.
                    Cmd.CommandText = "select " +
                                    "ins.id, " +
                                    "ifnull(fs.nom_affichage, '') as fsNom, " +
                                    "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                                    "coalesce(concat(u.prenom, ' ', u.nom), '???'), " +
                                    "ins.noreference, " +
                                    "ty.descriptionfr, " +
                                    "ty.descriptionan, " +
                                    "ty.couleur, " +
                                    "occ.date, " +
                                    "occ.id idOcc, " +
                                    "occ.tempsreserve, " +
                                    "occ.strtemps_reserve, (" +
                                    "select " +
                                    "count(id) " +
                                    "from installationoccurence as o " +
                                    "where o.idassignation = occ.idassignation " +
                                    "and date(o.date) >= date(@debut) " +
                                    "and date(o.date) <= date(@fin)) AssMultiple, " +
                                    "(" +
                                    "select " +
                                    "count(id) " +
                                    "from installationoccurence as o " +
                                    "where o.idassignation = occ.idassignation " +
                                    "and date(o.date) >= date(@debut) " +
                                    "and date(o.date) <= date(occ.date)" +
                                    ") ordre," +
                                    "ifnull(l2.numero,ifnull(l.numero,'')), " +
                                    "ifnull(hc.couleur,''), " +
                                    "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')), " +
                                    "c.adresse,c.ville,occ.commentaire,ins.disposition_materiel," +
                                    "ifnull(crv.date_rv,'1111-11-11'), " +
                                    "ifnull(crv.lieu_rencontre,'') ," +
                                    "h.lieu " +
                                      "from installationoccurence as occ " +
                                      "join installationassignation as ins on ins.id = occ.idassignation " +
                                      "join client_s as c on c.numero = ins.noclient " +
                                      "left join usager as u on u.id = ins.idusagervendeur " +
                                      "join installationoccurence_fs as occFs on occFs.idoccurence = occ.id " +
                                          "and occFs.idfournisseur = @idFs " +
                                      "join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur " +
                                      "join typeentite as ty on ty.id = occ.statut " +
                                      "left join livraisons as l on l.idoccurence = occ.id " +
                                      "left join livraisons as l2 on l2.idoccurence_livraison = occ.id " +
                                      "left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id " +
                                      "left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail " +
                                      "left join horaire as h on h.idhoraire = hd.idhoraire " +
                                      "left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire " +
                                      "left join transactions as t on t.reference = ins.NoReference " +
                                      "left join client_s_note_rendezvous as crv on crv.idoccurence = occ.id " +
                                      "where date(occ.date) >= date(@debut) " +
                                      "and date(occ.date) <= date(@fin) " +
                                      "and ins.type = @type " +
                                      "group by occ.id" +
                                      " order by ins.noreference /*AssMultiple desc*/, occ.statut;";
                }

                // The connection is opened only now, after the query text is final.
                Cmd.Connection.Open();
                MySqlConnector.MySqlDataReader dr = Cmd.ExecuteReader();

                List<Semaine> lstass = new List<Semaine>();
                while (dr.Read())
                {
                    string desc;
                    // Columns 5 and 6 hold the French and English status descriptions; the current
                    // UI language picks one.
                    if (Langue.IsAnglais())
                        desc = dr.GetString(6);
                    else
                        desc = dr.GetString(5);
                    Semaine ass = new Semaine(
                        dr.GetInt32(0),
                        dr.GetString(1),
                        dr.GetString(2),
                        dr.GetString(3),
                        Convert.ToString(dr.GetInt32(4)),//Reference
                        desc,//statut
                        System.Drawing.ColorTranslator.FromHtml(dr.GetString(7)),
                        dr.GetDateTime(8),//Date occurence
                        dr.GetInt32(9),//idOccurence
                        (RENSATIX.Entites.InstallationTemps)dr.GetInt16(10),
                        dr.GetString(11),
                        dr.GetInt32(12),
                        dr.GetInt32(13),
                        dr.GetString(14),
                        dr.GetString(15),
                        dr.GetString(16),
                        dr.GetString(17),
                        dr.GetString(18)
                        );

                    // Columns 19 to 23 are not constructor arguments and are set on the new
                    // object.
                    ass.Commentaire = dr.GetString(19);
                    ass.DispositionDuMateriel = (Entites.InstallationAssignation.DispositionMateriel)dr.GetInt16(20);
                    ass.DateDebutRdv = dr.GetDateTime(21);
                    ass.Lieu = dr.GetString(22);
                    // A meeting place from the note wins. When it is blank, the schedule's
                    // location is used; that column is checked for NULL because the schedule is
                    // left-joined and the column has no ifnull.
                    if (string.IsNullOrWhiteSpace(ass.Lieu) && !dr.IsDBNull(23))
                        ass.Lieu = dr.GetString(23);
                    // Any non-blank location replaces the ship-to text, so ExpedieA then holds the
                    // location rather than the transaction lines.
                    if (!string.IsNullOrWhiteSpace(ass.Lieu))
                        ass.ExpedieA = ass.Lieu;

                    lstass.Add(ass);
                }
                Cmd.Connection.Close();
                Cmd.Parameters.Clear();

                return lstass;
            }
        }
        /// <summary>
        /// Gets another company's rows through the web API instead of a direct database connection.
        /// The filters, the signed-in user's id, the language and the CRM flag go into an
        /// HoraireAutreCompagnie object, which is posted as JSON. The method returns an empty list
        /// when the response is not a success status.
        /// </summary>
        public static List<Semaine> GetLstAssignationParJourEtTypeAutreCompagnieRequete(string database, DateTime debut, DateTime fin, RENSATIX.Entites.InstallationAssignation.Type type, int idFs, int idClient, int idVendeur, bool afficherAnnule, bool isAnglais, bool crmActif)
        {
            List<Semaine> lstAffaire = new List<Semaine>();

            RENSATIX.VirtualMode.VmHoraireDuJour.HoraireAutreCompagnie vmHoraireGenereUneSemaine = new RENSATIX.VirtualMode.VmHoraireDuJour.HoraireAutreCompagnie(database, debut, fin, afficherAnnule, idFs, string.Empty, idClient, idVendeur, Auth.Usager.Id,isAnglais,crmActif,type);
            // The client is built by a catalogue helper with a token; the same token is also sent
            // in a Token header on the request below.
            System.Net.Http.HttpClient httpClient = RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.BuildHttpClientRensatix("API_TOKEN_PLACEHOLDER");
            httpClient.BaseAddress = new Uri(Util.GetUriApiWebAppAddress());
            // The endpoint name is added by plain string concatenation, so the configured base
            // address must end with its own slash for the path to join correctly.
            string lienApi = httpClient.BaseAddress?.ToString() + "GetLstHoraireAutresCompagnieSemaine";
            var requestMessage = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, lienApi);
            requestMessage.Headers.Add("Token", "API_TOKEN_PLACEHOLDER");


            // Newtonsoft serializes the view model's public members as the request body, in UTF-8
            // JSON.
            var vmSerialized = Newtonsoft.Json.JsonConvert.SerializeObject(vmHoraireGenereUneSemaine);
            System.Net.Http.StringContent value = new System.Net.Http.StringContent(vmSerialized, System.Text.Encoding.UTF8, "application/json");
            requestMessage.Content = value;

            // Blocks the calling thread until the response arrives. A failure status keeps the
            // empty list, while a network failure is thrown from .Result wrapped in an
            // AggregateException.
            var responseMessage = httpClient.SendAsync(requestMessage).Result;
            if (responseMessage != null && responseMessage.IsSuccessStatusCode)
            {
                // The JSON is deserialized straight into Semaine objects, so the field names above
                // must match the names in the API's response.
                lstAffaire = responseMessage.Content.ReadAsAsync<List<Semaine>>().Result;
            }


            return lstAffaire;
        }
        /// <summary>
        /// Runs a query of the same shape as the local loader against another database at the given
        /// address. The permission, user, language and CRM flag come in as arguments instead of
        /// from the session, and there is no installer-type filter. The select list has fewer
        /// columns: no delivery number, comment, material disposition or schedule location. Each
        /// row is marked with AutreCompagnie and the database name.
        /// </summary>
        public static List<Semaine> GetLstAssignationParJourEtTypeAutreCompagnie(string database, string address, DateTime debut, DateTime fin, RENSATIX.Entites.InstallationAssignation.Type type, int idFs, int idClient, int idVendeur, bool afficherAnnule, Permission permission, Usager usager, bool isAnglais, bool crmActif)
        {
            List<Semaine> lstAffaire = new List<Semaine>();

            // The connection targets the given database and address rather than the default one.
            using (Connexion con = new Connexion(database, address, true))
            {
                MySqlConnector.MySqlCommand Cmd = con.MySqlCommande;
                Cmd.Parameters.Add("@debut", MySqlConnector.MySqlDbType.Date).Value = debut.Date;
                Cmd.Parameters.Add("@fin", MySqlConnector.MySqlDbType.Date).Value = fin.Date;
                Cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
                Cmd.Parameters.Add("@idFs", MySqlConnector.MySqlDbType.Int32).Value = idFs;
                Cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                Cmd.Parameters.Add("@idVendeur", MySqlConnector.MySqlDbType.Int32).Value = idVendeur;

                if (permission.HoraireTousUsagers == true)
                {
                    Cmd.CommandText = "select " +
                                    "ins.id, " +
                                    "ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') as fsNom, " +
                                    "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                                    "coalesce(concat(u.prenom, ' ', u.nom), '???'), " +
                                    "ins.noreference, " +
                                    "ty.descriptionfr, " +
                                    "ty.descriptionan, " +
                                    "ty.couleur, " +
                                    "occ.date, " +
                                    "occ.id idOcc, " +
                                    "occ.tempsreserve, " +
                                    "occ.strtemps_reserve, " +
                                    "(select count(id) from installationoccurence as o ";

                    if (idFs > 0)
                        Cmd.CommandText += "join installationoccurence_fs as occFs2 on occFs2.idoccurence = o.id and occFs2.idfournisseur = @idFs ";

                    Cmd.CommandText += "where o.idassignation = occ.idassignation and date(o.date) >= date(@debut) and date(o.date) <= date(@fin)";

                    Cmd.CommandText += ") AssMultiple, "
                                        + "(select count(id) from installationoccurence as o ";

                    if (idFs > 0)
                        Cmd.CommandText += "join installationoccurence_fs as occFs2 on occFs2.idoccurence = o.id and occFs2.idfournisseur = @idFs ";

                    Cmd.CommandText += "where o.idassignation = occ.idassignation and date(o.date) >= date(@debut) and date(o.date) <= date(occ.date)";

                    // From here the columns differ from the local loader: 14 is the category
                    // color, 15 the ship-to text, 16 the address, 17 the city, 18 the meeting date
                    // and 19 the meeting place.
                    Cmd.CommandText += ") ordre," +
                                        "ifnull(hc.couleur,''), " +
                                        "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')), " +
                                        "c.adresse,c.ville, " +
                                        "ifnull(crv.date_rv,'1111-11-11') DateRendezVous, " +
                                        "ifnull(crv.lieu_rencontre,'') " +
                                      " from installationoccurence as occ " +
                                      "join installationassignation as ins on ins.id = occ.idassignation " +
                                      "join client_s as c on c.numero = ins.noclient " +
                                      "left join usager as u on u.id = ins.idusagervendeur ";

                    // Only the installer id decides between left and inner joins here, since this
                    // loader takes no installer-type list.
                    if (idFs <= 0)
                        Cmd.CommandText += "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id " +
                                            "left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                    else
                        Cmd.CommandText += "join installationoccurence_fs as occFs on occFs.idoccurence = occ.id " +
                                                      "and occFs.idfournisseur = @idFs " +
                                                      "join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";

                    // The CRM flag is the crmActif argument, not the session singleton the local
                    // loader reads.
                    if (crmActif && type == RENSATIX.Entites.InstallationAssignation.Type.rendezvous)
                    {
                        Cmd.CommandText += " left join client_s_note_rendezvous as crv on crv.idoccurence = occ.id ";
                    }
                    else
                    {
                        Cmd.CommandText += " join (select '1111-11-11' date_rv,'' lieu_rencontre) as crv on 1 = 1 ";
                    }

                    Cmd.CommandText += "join typeentite as ty on ty.id = occ.statut " +
                                      "left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id " +
                                      "left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail " +
                                      "left join horaire as h on h.idhoraire = hd.idhoraire " +
                                      "left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire " +
                                      "left join transactions as t on t.reference = ins.NoReference " +
                                      "where date(occ.date) >= date(@debut) " +
                                      "and date(occ.date) <= date(@fin) " +
                                      "and ins.type = @type ";

                    if (idClient > 0)
                        Cmd.CommandText += "and c.idclient = @idClient ";

                    if (idVendeur > 0)
                    {
                        Cmd.CommandText += "and (u.id = @idVendeur ";
                        List<RENSATIX.Entites.Equipe> lstMembres = RENSATIX.Entites.Equipe.getListeEquipesParVendeur(idVendeur);
                        foreach (RENSATIX.Entites.Equipe eq in lstMembres)
                        {
                            Cmd.CommandText += string.Format("or u.id = {0} ", eq.Id);
                        }
                        Cmd.CommandText += ") ";
                    }

                    if (!afficherAnnule) Cmd.CommandText += "and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5) " +
                                                           "and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 6) ";

                    if (crmActif && type == RENSATIX.Entites.InstallationAssignation.Type.rendezvous)
                        Cmd.CommandText += "group by occ.id order by DateRendezVous,ins.noreference, occ.statut;";
                    else
                        Cmd.CommandText += "group by occ.id order by ins.noreference/* AssMultiple desc*/, occ.statut;";
                }
                else
                {
                    // This takes the installer id from the usager argument, not from the
                    // signed-in user.
                    Cmd.Parameters["@idFs"].Value = usager.IdFournisseurService;
                    // The column order matches the privileged branch of this method, so the shared
                    // read loop below works for both.
                    Cmd.CommandText = "select " +
                                    "ins.id, " +
                                    "ifnull(fs.nom_affichage, '') as fsNom, " +
                                    "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                                    "coalesce(concat(u.prenom, ' ', u.nom), '???'), " +
                                    "ins.noreference, " +
                                    "ty.descriptionfr, " +
                                    "ty.descriptionan, " +
                                    "ty.couleur, " +
                                    "occ.date, " +
                                    "occ.id idOcc, " +
                                    "occ.tempsreserve, " +
                                    "occ.strtemps_reserve, (" +
                                    "select " +
                                    "count(id) " +
                                    "from installationoccurence as o " +
                                    "where o.idassignation = occ.idassignation " +
                                    "and date(o.date) >= date(@debut) " +
                                    "and date(o.date) <= date(@fin)) AssMultiple, " +
                                    "(" +
                                    "select " +
                                    "count(id) " +
                                    "from installationoccurence as o " +
                                    "where o.idassignation = occ.idassignation " +
                                    "and date(o.date) >= date(@debut) " +
                                    "and date(o.date) <= date(occ.date)" +
                                    ") ordre," +
                                    "ifnull(hc.couleur,''), " +
                                    "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')), " +
                                    "c.adresse,c.ville, " +
                                    "ifnull(crv.date_rv,'1111-11-11') DateRendezVous, " +
                                      "ifnull(crv.lieu_rencontre,'') " +
                                      "from installationoccurence as occ " +
                                      "join installationassignation as ins on ins.id = occ.idassignation " +
                                      "join client_s as c on c.numero = ins.noclient " +
                                      "left join usager as u on u.id = ins.idusagervendeur " +
                                      "join installationoccurence_fs as occFs on occFs.idoccurence = occ.id " +
                                          "and occFs.idfournisseur = @idFs " +
                                      "join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur " +
                                      "join typeentite as ty on ty.id = occ.statut " +
                                      "left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id " +
                                      "left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail " +
                                      "left join horaire as h on h.idhoraire = hd.idhoraire " +
                                      "left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire " +
                                      "left join transactions as t on t.reference = ins.NoReference " +
                                      "left join client_s_note_rendezvous as crv on crv.idoccurence = occ.id " +
                                      "where date(occ.date) >= date(@debut) " +
                                      "and date(occ.date) <= date(@fin) " +
                                      "and ins.type = @type ";

                    // This branch groups by occurrence, so an occurrence with several installer,
                    // category or note matches gives one row.
                    if (crmActif && type == RENSATIX.Entites.InstallationAssignation.Type.rendezvous)
                        Cmd.CommandText += " group by occ.id order by DateRendezVous,AssMultiple desc, occ.statut;";
                    else
                        Cmd.CommandText += " group by occ.id order by AssMultiple desc, occ.statut;";
                }
                Cmd.Connection.Open();
                MySqlConnector.MySqlDataReader dr = Cmd.ExecuteReader();

                lstAffaire = new List<Semaine>();
                while (dr.Read())
                {
                    string desc;
                    // The language comes from the isAnglais argument, not from the current UI
                    // setting.
                    if (isAnglais)
                        desc = dr.GetString(6);
                    else
                        desc = dr.GetString(5);
                    // string.Empty fills the delivery-number argument because this select has no
                    // such column, so every later argument comes from a column one index lower
                    // than in the local loader.
                    Semaine ass = new Semaine(
                       dr.GetInt32(0),
                        dr.GetString(1),
                        dr.GetString(2),
                        dr.GetString(3),
                        Convert.ToString(dr.GetInt32(4)),//Reference
                        desc,//statut
                        System.Drawing.ColorTranslator.FromHtml(dr.GetString(7)),
                        dr.GetDateTime(8),//Date occurence
                        dr.GetInt32(9),//idOccurence
                        (RENSATIX.Entites.InstallationTemps)dr.GetInt16(10),
                        dr.GetString(11),
                        dr.GetInt32(12),
                        dr.GetInt32(13),
                        string.Empty,
                        dr.GetString(14),
                        dr.GetString(15),
                        dr.GetString(16),
                        dr.GetString(17)
                        );
                    // Column 18 is the meeting date or the fixed fallback date, and column 19 is
                    // the meeting place. Unlike the local loader, ExpedieA is not replaced by the
                    // place.
                    ass.DateDebutRdv = dr.GetDateTime(18);
                    ass.Lieu = dr.GetString(19);
                    ass.AutreCompagnie = true;
                    ass.Database = database;
                    lstAffaire.Add(ass);
                }
                Cmd.Connection.Close();
                Cmd.Parameters.Clear();

                return lstAffaire;
            }
        }
        /// <summary>
        /// Turns tempsReserve into a French or English label according to the current UI language.
        /// Aucun and any value not listed both give "None" or "Aucun".
        /// </summary>
        public string TempsReserveToString()
        {
            switch (this.tempsReserve)
            {
                case RENSATIX.Entites.InstallationTemps.ApresMidi:
                    if (Langue.IsAnglais())
                        return "Afternoon";
                    else
                        return "Après-midi";
                case RENSATIX.Entites.InstallationTemps.Aucun:
                    if (Langue.IsAnglais())
                        return "None";
                    else
                        return "Aucun";
                case RENSATIX.Entites.InstallationTemps.AvantMidi:
                    if (Langue.IsAnglais())
                        return "Before noon";
                    else
                        return "Avant-midi";
                case RENSATIX.Entites.InstallationTemps.JourneeComplete:
                    if (Langue.IsAnglais())
                        return "Full day";
                    else
                        return "Journée complète";
                case RENSATIX.Entites.InstallationTemps.DansLaJournee:
                    if (Langue.IsAnglais())
                        return "During the day";
                    else
                        return "Durant la journée";
                default:
                    if (Langue.IsAnglais())
                        return "None";
                    else
                        return "Aucun";
            }
        }
        #endregion
    }
}
