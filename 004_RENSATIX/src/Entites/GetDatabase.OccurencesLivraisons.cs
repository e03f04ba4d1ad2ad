/*
 * Reads installation occurrences, their deliveries and their linked suppliers from a MySQL
 * database, and runs delivery-ordering statements. Each method opens its own Connexion in a using
 * block and binds parameters on that connexion's MySqlCommand. It runs one SQL statement, maps
 * each row by column position into InstallationOccurence or Fournisseur objects, then closes the
 * connection and clears the parameters. Cancelled-type statuses are excluded by looking up the
 * statuses whose Numero is 5 or 6. That lookup uses the Singleton's LstStatutInstallation, except
 * in the mobile variant, which takes the list as an argument. Methods that accept database and
 * address pass them to Connexion to reach a connection chosen by the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using MySqlConnector;
using Tipe = System.Collections.Generic.List<RENSATIX.Entites.TypeEntite>;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Occurence
        {
            /// <summary>
            /// Returns the first occurrence that meets every condition at once. It is linked to
            /// supplier idFournisseur through installationoccurence_fs. Its assignation has
            /// noreference equal to reference, and a type that is neither 2 nor typeEnCours. Its
            /// status is neither Numero 5 nor Numero 6. No livraisons row points at it through
            /// idoccurence or idoccurence_livraison. Returns null when nothing matches. The SQL has
            /// no ORDER BY, so when several rows match, the database decides which one comes back.
            /// </summary>
            public InstallationOccurence GetOccurenceNonLieALivraison(int idLivraison, int reference, InstallationAssignation.Type typeEnCours, int idFournisseur)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                    cmd.Parameters.Add("@att", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;
                    // Find returns null when no status has the wanted Numero, and reading .Id then
                    // throws. LstStatutInstallation must therefore hold statuses numbered 5 and 6.
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    cmd.Parameters.Add("@post", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                    // The enum is cast to int and bound as a byte, so typeEnCours must fit in a
                    // byte. Assignations of this type are excluded, in addition to type 2.
                    cmd.Parameters.Add("@typeEnCours", MySqlDbType.Byte).Value = (int)typeEnCours;
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    // The correlated count is zero only when no delivery references the occurrence
                    // in either column. A delivery that names the occurrence only in
                    // idoccurence_livraison still disqualifies it.
                    cmd.CommandText = "select occ.* " +
                                      "from installationoccurence as occ " +
                                            "join installationoccurence_fs as fs " +
                                                "on fs.idoccurence = occ.id " +
                                                    "and fs.idfournisseur = @idFourn " +
                                          "join installationassignation as ins " +
                                            "on ins.id = occ.idassignation " +
                                                "and ins.noreference = @ref " +
                                                "and ins.type <> 2 " +
                                                "and ins.type <> @typeEnCours " +
                                      "where occ.statut <> @ann " +
                                            "and occ.statut <> @post " +
                                            "and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    InstallationOccurence occ = null;
                    // Only one row is read, even when the query returns more.
                    if (dr.Read())
                    {
                        // Columns are mapped by position in installationoccurence: 0 to 12, then
                        // 15 and 16, go to the constructor. There is no IsDBNull check, so a NULL
                        // in any of these string, date or int columns makes the reader throw.
                        occ = new InstallationOccurence(dr.GetInt32(0), dr.GetInt32(1), dr.GetDateTime(2), (InstallationTemps)dr.GetInt32(3),
                                                     dr.GetInt32(4), dr.GetInt32(5), dr.GetString(6), dr.GetDateTime(7),
                                                      dr.GetDateTime(8), dr.GetDateTime(9), dr.GetDateTime(10), dr.GetDateTime(11), dr.GetDateTime(12), dr.GetString(15), dr.GetInt32(16));
                        // Columns 13 and 14 are set through properties after construction rather
                        // than passed to the constructor.
                        occ.IdFournService = dr.GetInt32(13);
                        occ.IdUsagerAnnulation = dr.GetInt32(14);
                    }
                    // The connection is closed and the parameters are cleared before return. The
                    // using block then disposes the Connexion, even if an earlier step threw.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return occ;
                }
            }


            /// <summary>
            /// Méthode qui retourne une occurence connaissant son Id
            /// </summary>
            public InstallationOccurence GetOccurenceParId(int ceId, string database = null, string address = null, bool pooling = true)
            {
                // Unlike the other methods, this one lets the caller set pooling. Null database
                // and address are passed through to Connexion unchanged.
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // The lookup is by primary key, so at most one row is expected. It uses the
                    // same positional mapping as GetOccurenceNonLieALivraison, and returns null
                    // for an unknown id.
                    cmd.CommandText = "SELECT * FROM installationoccurence WHERE Id = @Id";
                    cmd.Parameters.Add("@Id", MySqlDbType.Int32);
                    cmd.Parameters["@Id"].Value = ceId;
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    InstallationOccurence occ = null;
                    if (dr.Read())
                    {
                        occ = new InstallationOccurence(dr.GetInt32(0), dr.GetInt32(1), dr.GetDateTime(2), (InstallationTemps)dr.GetInt32(3),
                                                     dr.GetInt32(4), dr.GetInt32(5), dr.GetString(6), dr.GetDateTime(7),
                                                      dr.GetDateTime(8), dr.GetDateTime(9), dr.GetDateTime(10), dr.GetDateTime(11), dr.GetDateTime(12), dr.GetString(15), dr.GetInt32(16));
                        occ.IdFournService = dr.GetInt32(13);
                        occ.IdUsagerAnnulation = dr.GetInt32(14);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return occ;
                }
            }

            #region Livraisons


            /// <summary>
            /// Retoune les occurences pour une journee précise - livraison
            /// </summary>
            public List<InstallationOccurence> GetLstOccurenceLivraisonsParDate( DateTime date)
            {
                // Lists the occurrences of type-1 assignations on one calendar day, leaving out
                // statuses numbered 5 and 6. They are ordered by TempsReserve, then by ordre.
                using (Connexion connexion = new Connexion(true))
                {

                    MySqlCommand cmd = connexion.MySqlCommande;
                    // Only the date part is bound, and the SQL compares date(occ.date). An
                    // occurrence at 14:30 on that day therefore matches, whatever time the
                    // argument carries.
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    // The assignation type is fixed at 1 here rather than passed in. Every
                    // returned row is later tagged as a delivery without reading the type back.
                    cmd.Parameters.Add("@type", MySqlDbType.Byte).Value = 1;
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    cmd.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;

                    // The sort puts rows in reserved-time order first. Within the same
                    // TempsReserve, the stored ordre column decides the sequence.
                    cmd.CommandText = "select occ.* "+
                                      "from installationoccurence as occ "+
                                      "join installationassignation as ins "+
                                      "on ins.id = occ.idassignation "+
                                      "and ins.type = @type "+
                                      "where date(occ.date) = date(@date) and occ.statut != @ann " +
                                      "and occ.statut != @rep " +
                                      "order by TempsReserve,ordre ;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    // When nothing matches, the result is an empty list, never null.
                    List<InstallationOccurence> lstOccurence = new List<InstallationOccurence>(); // Liste a renvoyer
                    while (dr.Read())
                    {
                        InstallationOccurence occ = new InstallationOccurence(dr.GetInt32(0), dr.GetInt32(1), dr.GetDateTime(2), (InstallationTemps)dr.GetInt32(3),
                                                     dr.GetInt32(4), dr.GetInt32(5), dr.GetString(6), dr.GetDateTime(7),
                                                      dr.GetDateTime(8), dr.GetDateTime(9), dr.GetDateTime(10), dr.GetDateTime(11), dr.GetDateTime(12), dr.GetString(15), dr.GetInt32(16));
                        occ.IdFournService = dr.GetInt32(13);
                        occ.IdUsagerAnnulation = dr.GetInt32(14);
                        // TypeAssignation is not in occ.*, so it is set here from the type-1
                        // filter the query already applied.
                        occ.TypeAssignation = InstallationAssignation.Type.livraison;
                        lstOccurence.Add(occ);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstOccurence;
                }
            }

            /// <summary>
            /// Runs the same query as GetLstOccurenceLivraisonsParDate. The caller supplies the
            /// status list and the target database and address instead of relying on the Singleton,
            /// and pooling is always on.
            /// </summary>
            public List<InstallationOccurence> GetLstOccurenceLivraisonsParDateMobile(DateTime date,Tipe lstStatuts, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {

                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    cmd.Parameters.Add("@type", MySqlDbType.Byte).Value = 1;
                    // lstStatuts must not be null and must contain statuses with Numero 5 and 6.
                    // Otherwise Find returns null and .Id throws.
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 5).Id;
                    cmd.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 6).Id;

                    cmd.CommandText = "select occ.* " +
                                      "from installationoccurence as occ " +
                                      "join installationassignation as ins " +
                                      "on ins.id = occ.idassignation " +
                                      "and ins.type = @type " +
                                      "where date(occ.date) = date(@date) and occ.statut != @ann " +
                                      "and occ.statut != @rep " +
                                      "order by TempsReserve,ordre ;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<InstallationOccurence> lstOccurence = new List<InstallationOccurence>(); // Liste a renvoyer
                    while (dr.Read())
                    {
                        InstallationOccurence occ = new InstallationOccurence(dr.GetInt32(0), dr.GetInt32(1), dr.GetDateTime(2), (InstallationTemps)dr.GetInt32(3),
                                                     dr.GetInt32(4), dr.GetInt32(5), dr.GetString(6), dr.GetDateTime(7),
                                                      dr.GetDateTime(8), dr.GetDateTime(9), dr.GetDateTime(10), dr.GetDateTime(11), dr.GetDateTime(12), dr.GetString(15), dr.GetInt32(16));
                        occ.IdFournService = dr.GetInt32(13);
                        occ.IdUsagerAnnulation = dr.GetInt32(14);
                        occ.TypeAssignation = InstallationAssignation.Type.livraison;
                        lstOccurence.Add(occ);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstOccurence;
                }
            }
            /// <summary>
            /// Retourne la date maximum pour les occurences de type livraisons :
            /// </summary>
            public DateTime GetMaxDateLivraison()
            {
                // Returns the latest Date among occurrences of type-1 assignations whose status is
                // neither Numero 5 nor Numero 6.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@type", MySqlDbType.Byte).Value = 1;
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    cmd.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                    // max() always returns one row. That row holds NULL when no occurrence
                    // qualifies, and the IsDBNull check below covers this case.
                    cmd.CommandText = "select max(occ.Date) " +
                                      "from installationoccurence as occ " +
                                      "join installationassignation as ins " +
                                      "on ins.id = occ.idassignation " +
                                      "and ins.type = @type "+
                                      "where occ.statut != @ann "+
                                      "and occ.statut != @rep;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    // DateTime.Now is the fallback when no delivery occurrence exists. A caller
                    // cannot tell that case apart from a real maximum that happens to equal the
                    // current time.
                    DateTime date = DateTime.Now;
                    if (dr.Read() && !dr.IsDBNull(0))
                    {
                        date = dr.GetDateTime(0);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return date;
                }
            }

            /// <summary>
            /// Insérer l'ordre des occurences si c'est une ordonnance pour des livraisons.
            /// </summary>
            public void OrdonnerOccurenceLivraison(string commandtext, string database = null, string address = null)
            {
                // Executes the caller's SQL text exactly as given, with no parameters bound. Any
                // ids or order values must already be written into commandtext.
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.CommandText = commandtext;
                    cmd.Connection.Open();
                    // ExecuteNonQuery's affected-row count is discarded, so a statement that
                    // updates nothing passes silently.
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
            #endregion
            /// <summary>
            /// Méthode qui renvoi les occurences connexes (fait partie de la même assignation) à partir de celle en cours
            /// On renvoi aussi les livraisons connexes.
            /// </summary>
            public List<InstallationOccurence> GetLstOccurenceConnexeParIdAssignation(int idAss)
            {
                // Builds one list mixing occurrence lines and delivery lines for an assignation,
                // leaving out occurrences with statuses numbered 5 or 6. Delivery lines are tagged
                // through TypeDeLigne.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idassignation", MySqlDbType.Int32).Value = idAss;
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    cmd.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                    // The first UNION branch gives one row per occurrence. Its TypeLine is 0, its
                    // Fs column joins supplier names with ';', using nom_affichage when set and
                    // nom otherwise, and its delivery columns are placeholders. The second branch
                    // gives one row per occurrence and delivery pair, with TypeLine 1, that
                    // delivery's numero, status, date, type and idoccurence_livraison. Sorting by
                    // date, id, then TypeLine puts each occurrence line directly before its
                    // delivery lines. For example, an occurrence with two deliveries yields three
                    // consecutive rows. The inner joins to typeentite drop rows whose status has
                    // no typeentite entry.
                    cmd.CommandText = "select * from (select occ.*,ins.Type TypeAssignation,0 TypeLine,'' NumLiv," +
                                      "(select ifnull(group_concat(ifnull(f.nom_affichage, f.nom) separator ';'), '') from installationoccurence_fs as occfs join fournisseur_s as f on f.idfournisseur = occfs.idfournisseur where occfs.idoccurence = occ.id ) Fs," +
                                      "ifnull(tyOcc.descriptionfr, '') StatutFr, ifnull(tyOcc.descriptionan, '') StatutAn,0 IdStatut,null DateLiv,0 TypeLiv,0 Idocc_Liv from installationoccurence as occ "+
                                      "join installationassignation as ins "+
                                      "on ins.id = occ.idassignation "+
                                      "join typeentite as tyOcc on tyOcc.id = occ.statut "+
                                      " where ins.id = @idassignation "+
                                      "and occ.statut != @ann and occ.statut != @rep "+
                                      "union all "+
                                      "select occ.*,ins.Type TypeAssignation,1 TypeLine,l.numero NumLiv," +
                                      "'' Fs," +
                                      "ifnull(tyLiv.descriptionfr, '') StatutFr, ifnull(tyLiv.descriptionan, '') StatutAn,l.statut IdStatut,l.date DateLiv, l.type TypeLiv,l.idoccurence_livraison Idocc_Liv from installationoccurence as occ "+
                                      "join installationassignation as ins "+
                                      "on ins.id = occ.idassignation "+
                                      "join livraisons as l "+
                                      "on l.idoccurence = occ.id or l.idoccurence_livraison = occ.id "+
                                      "join typeentite as tyLiv on tyLiv.id = l.statut "+
                                      " where ins.id = @idassignation "+
                                      "and occ.statut != @ann and occ.statut != @rep) as x order by x.date,x.id,x.TypeLine";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<InstallationOccurence> lstOccurence = new List<InstallationOccurence>(); // Liste a renvoyer
                    // Only occurrence lines are numbered, from 1 upward in sorted order. In rows
                    // for occurrence A, delivery A1 and occurrence B, A gets 1 and B gets 2, while
                    // A1 keeps the default Compteur.
                    int compteur = 1;
                    while (dr.Read())
                    {
                        InstallationOccurence occ = new InstallationOccurence(dr.GetInt32(0), dr.GetInt32(1), dr.GetDateTime(2), (InstallationTemps)dr.GetInt32(3),
                                                     dr.GetInt32(4), dr.GetInt32(5), dr.GetString(6), dr.GetDateTime(7),
                                                      dr.GetDateTime(8), dr.GetDateTime(9), dr.GetDateTime(10), dr.GetDateTime(11), dr.GetDateTime(12), dr.GetString(15), dr.GetInt32(16));
                        occ.IdFournService = dr.GetInt32(13);
                        occ.IdUsagerAnnulation = dr.GetInt32(14);
                        // Columns 17 onward are the extra ones the SELECT adds after occ.*, so the
                        // first 17 columns must stay in place for these indexes to hold.
                        occ.TypeAssignation = (InstallationAssignation.Type)dr.GetInt16(17);
                        // The literal 0 or 1 from the UNION branch is cast to TypeLigne here. That
                        // value is what the occurence and livraison checks below test against.
                        occ.TypeDeLigne = (InstallationOccurence.TypeLigne)dr.GetInt16(18);
                        occ.NumLivraison = dr.GetString(19);
                        // NewDate starts equal to the stored Date for every line.
                        occ.NewDate = occ.Date;
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                        {
                            // Occurrence lines start out selected. Delivery lines keep whatever
                            // default Selectionne has.
                            occ.Selectionne = true;
                            occ.Compteur = compteur;
                            compteur++;
                        }
                        // Delivery lines carry an empty supplier string, because their branch
                        // selects ''.
                        occ.Fournisseur = dr.GetString(20);
                        // Column 22 holds the English description and column 21 the French one.
                        // Each has already been turned into '' by ifnull when missing.
                        if (Langue.IsAnglais()) occ.StatutDescription = dr.GetString(22);
                        else occ.StatutDescription = dr.GetString(21);
                        // For occurrence lines, columns 23 to 26 are placeholders, 0 or null, so
                        // they are only read for delivery lines.
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.livraison)
                        {
                            // For a delivery line, Statut is overwritten with the delivery's own
                            // status, replacing the occurrence status read from column 4.
                            occ.Statut = dr.GetInt32(23);
                            // l.date may be NULL, in which case DateLiv keeps its default.
                            if (!dr.IsDBNull(24)) occ.DateLiv = dr.GetDateTime(24);
                            occ.TypeLiv = (Livraisons.TypeLivraison)dr.GetInt32(25);
                            occ.IdOccLiv = dr.GetInt32(26);
                        }
                        lstOccurence.Add(occ);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstOccurence;
                }
            
            }

            /// <summary>
            /// Méthode qui vérifie si une autre occurence de la même assignation que celle entrée en paramètres est active.
            /// </summary>
            public bool OccurenceADateConnexeActive(int idocc,int idass)
            {
                // Returns true when the assignation idass has at least one occurrence, other than
                // idocc, whose status is neither Numero 5 nor Numero 6. Nothing checks that idocc
                // actually belongs to idass.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idocc", MySqlDbType.Int32).Value = idocc;
                    cmd.Parameters.Add("@idass", MySqlDbType.Int32).Value = idass;
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    cmd.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                    cmd.CommandText = "select occ.id from installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation where occ.statut != @ann and occ.statut != @rep and occ.id <> @idocc and ins.id = @idass";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    bool vrai = false;
                    // Only HasRows is inspected and no row is read, so the answer depends purely
                    // on whether any matching id exists.
                    if (dr.HasRows) vrai = true;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return vrai;
                }
            }
            /// <summary>
            /// Méthode qui revoit les fournisseurs(services) assignés à une occurence
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur> GetLstFournisseursParIdOccurence(int idOcc, string database = null, string address = null)
            {
                // Lists every supplier linked to the occurrence through installationoccurence_fs,
                // mapping fournisseur_s columns 0 to 40 by position. Returns an empty list when no
                // link exists.
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idOcc;
                    cmd.CommandText = "select f.* from installationoccurence_fs as occ " +
                                      "join fournisseur_s as f on f.idfournisseur = occ.idfournisseur " +
                                      "where occ.idoccurence = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Fournisseur> lstFournisseurs = new List<RENSATIX.Comptabilite.Fournisseur>();
                    while (dr.Read())
                    {
                        // Columns 1 to 7, 11 to 13, 16, 23 and 40 are read without an IsDBNull
                        // check, so they must be non-null. Every other column is only assigned
                        // when not NULL, so the property keeps its default otherwise.
                        RENSATIX.Comptabilite.Fournisseur fournisseur = new RENSATIX.Comptabilite.Fournisseur(dr.GetInt32(0), dr.GetString(1));
                        fournisseur.Nom = dr.GetString(2);
                        fournisseur.Adresse = dr.GetString(3);
                        fournisseur.Ville = dr.GetString(4);
                        fournisseur.IdPays = dr.GetInt32(5);
                        fournisseur.IdProvince = dr.GetInt32(6);
                        fournisseur.CodePostal = dr.GetString(7);
                        if (!dr.IsDBNull(8)) fournisseur.CleTri = dr.GetString(8);
                        if (!dr.IsDBNull(9)) fournisseur.Courriel = dr.GetString(9);
                        if (!dr.IsDBNull(10)) fournisseur.SiteWeb = dr.GetString(10);
                        fournisseur.TypeFournisseur = (RENSATIX.Comptabilite.Fournisseur.Type)dr.GetInt16(11);
                        fournisseur.Langue = (Parametre.Langue)dr.GetInt16(12);
                        // Convert.ToBoolean turns any non-zero short into true and zero into
                        // false. DesactiverCourrielAutomatique below is converted the same way.
                        fournisseur.Actif = Convert.ToBoolean(dr.GetInt16(13));
                        if (!dr.IsDBNull(14)) fournisseur.IdTaxeGroupe = dr.GetInt32(14);
                        if (!dr.IsDBNull(15)) fournisseur.IdTermePaiement = dr.GetInt32(15);
                        // IdPayable is read as a 16-bit value, unlike the other Id columns, which
                        // are read as Int32.
                        fournisseur.IdPayable = dr.GetInt16(16);
                        if (!dr.IsDBNull(17)) fournisseur.IdModePaiement = dr.GetInt32(17);
                        if (!dr.IsDBNull(18)) fournisseur.IdCompteAchat = dr.GetInt32(18);
                        if (!dr.IsDBNull(19)) fournisseur.IdPayeA = dr.GetInt32(19);
                        if (!dr.IsDBNull(20)) fournisseur.NumeroTPS = dr.GetString(20);
                        if (!dr.IsDBNull(21)) fournisseur.NumeroTVQ = dr.GetString(21);
                        if (!dr.IsDBNull(22)) fournisseur.LimiteAchat = dr.GetDecimal(22);
                        fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(dr.GetInt16(23));
                        if (!dr.IsDBNull(24)) fournisseur.IdTypeFournisseurService = dr.GetInt32(24);
                        if (!dr.IsDBNull(25)) fournisseur.IdModeLivraison = dr.GetInt32(25);
                        if (!dr.IsDBNull(26)) fournisseur.IdVehicule = dr.GetInt32(26);
                        if (!dr.IsDBNull(27)) fournisseur.TypeIdentificationFournisseur = (RENSATIX.Comptabilite.Fournisseur.TypeIdentification)dr.GetInt16(27);
                        if (!dr.IsDBNull(28)) fournisseur.NumeroIdentification = dr.GetString(28);
                        if (!dr.IsDBNull(29)) fournisseur.NumeroRBQ = dr.GetString(29);
                        if (!dr.IsDBNull(30)) fournisseur.NumeroCCQ = dr.GetString(30);
                        if (!dr.IsDBNull(31)) fournisseur.NumeroNEQ = dr.GetString(31);
                        if (!dr.IsDBNull(32)) fournisseur.Escompte = dr.GetDecimal(32);
                        if (!dr.IsDBNull(33)) fournisseur.InstitutionDD = dr.GetString(33);
                        if (!dr.IsDBNull(34)) fournisseur.SuccursaleDD = dr.GetString(34);
                        if (!dr.IsDBNull(35)) fournisseur.CompteDD = dr.GetString(35);
                        if (!dr.IsDBNull(36)) fournisseur.EscompteCoutImport = dr.GetDecimal(36);
                        if (!dr.IsDBNull(37)) fournisseur.MargePrixImport = dr.GetDecimal(37);
                        if (!dr.IsDBNull(38)) fournisseur.NomAffichage = dr.GetString(38);
                        if (!dr.IsDBNull(39)) fournisseur.Commentaire = dr.GetString(39);
                        // Column 40 is cast to InstallationAssignation.Type and stored as
                        // TypeHoraire. Its numeric values must therefore match that enum.
                        fournisseur.TypeHoraire = (InstallationAssignation.Type)dr.GetInt16(40);
                        lstFournisseurs.Add(fournisseur);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstFournisseurs;
                }
            }
        }
    }
}
