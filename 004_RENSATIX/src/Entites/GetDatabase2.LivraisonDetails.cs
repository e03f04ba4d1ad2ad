/*
 * Reads and updates delivery records in MySQL: the per-location lines of a delivery, the processed
 * (shipped) quantities in livraison_traite, related deliveries of an installation occurrence, and
 * statuses. Every method works on a MySqlCommand that the caller has already bound to a
 * connection, and possibly a transaction. Each one adds its named parameters, sets CommandText,
 * executes, disposes any reader and clears Parameters, so the same command can be passed to the
 * next call. A connection serves one open reader at a time, so each reader is disposed before its
 * method returns. Several write methods send several semicolon-separated statements in one
 * CommandText, and those run in order.
 */
using RENSATIX.Entites;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Livraison
        {
            #region Liste
            /// <summary>
            /// Returns every livraisons_localisation row for one transaction line across all
            /// deliveries, or an empty list when none match. Columns are read by ordinal from
            /// select *. The mapping therefore depends on the table's column order: the three ids
            /// in the constructor order also used by GetLivraisonLoc, then quantity, cut detail,
            /// pieces and Avant.
            /// </summary>
            public List<LivraisonsLocalisation> GetLstDetailLivraisonParIdLigneTransaction(MySqlCommand commande, int idLigneTransac)
            {
                // The method relies on Parameters being empty on entry, which holds because every
                // method here clears it before returning.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                commande.CommandText = "select * from livraisons_localisation where iddetail_transac = @idLigneTransac;";

                // The reader keeps the connection busy until it is disposed below.
                MySqlDataReader resultat = commande.ExecuteReader();

                List<LivraisonsLocalisation> lstLivLoc = new List<LivraisonsLocalisation>();

                while (resultat.Read())
                {
                    LivraisonsLocalisation livLoc = new LivraisonsLocalisation(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(2));
                    // GetDecimal and GetString throw on NULL, so ordinals 3 to 6 must be non-null.
                    // Only the extra joined columns in other methods are guarded with IsDBNull.
                    livLoc.QteLivree = resultat.GetDecimal(3);
                    livLoc.DetailCoupe = resultat.GetString(4);
                    livLoc.Pieces = resultat.GetString(5);
                    livLoc.Avant = resultat.GetDecimal(6);

                    lstLivLoc.Add(livLoc);
                }

                // The reader is disposed before the parameters are cleared, which frees the
                // connection for the next command issued on it.
                resultat.Dispose();
                commande.Parameters.Clear();

                return lstLivLoc;
            }
            #endregion

            #region Méthode(s)
            /// <summary>
            /// Looks up one delivery line by its three-part key of delivery, transaction line and
            /// location stock. Only the first row is read. The key fields of the returned object
            /// come from the arguments, not from the result set.
            /// </summary>
            public LivraisonsLocalisation GetLivraisonLoc(MySqlCommand commande, int idLiv, int idDtlTransac, int idLocStock)
            {
                commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDtlTransac;

                // The select list is explicit, so ordinals 0 to 3 here map to qte_livree,
                // detail_coupe, pieces and avant, unlike the select * methods where they start at
                // 3.
                commande.CommandText = "select qte_livree, detail_coupe, pieces, avant from livraisons_localisation where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;";

                MySqlDataReader resultat = commande.ExecuteReader();

                // Stays null when Read returns false, which tells the caller that this combination
                // has no row.
                LivraisonsLocalisation livLoc = null;

                if (resultat.Read())
                {
                    livLoc = new LivraisonsLocalisation(idLiv, idDtlTransac, idLocStock);
                    livLoc.QteLivree = resultat.GetDecimal(0);
                    livLoc.DetailCoupe = resultat.GetString(1);
                    livLoc.Pieces = resultat.GetString(2);
                    livLoc.Avant = resultat.GetDecimal(3);
                }

                resultat.Dispose();
                commande.Parameters.Clear();

                return livLoc;
            }
            #endregion

            #region Liste
            /// <summary>
            /// Builds one entry per transaction line of a delivery, holding French and English
            /// product descriptions, the total delivered quantity, an optional image with its MIME
            /// type and an optional unit code.
            /// </summary>
            public List<LivraisonsLocalisation.EnvoieCourriel> GetDetailLivraisonPourEnvoieCourriel(MySqlCommand commande, int idLiv)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
				// @entite is bound to 0 and limits the left-joined image rows by their entite
				// column.
				commande.Parameters.Add("@entite", MySqlDbType.Int16).Value = 0;

                // The group by on delivery and transaction line collapses the several location
                // rows of one line into one result row. The correlated subquery sums qte_livree
                // over all those rows: 2.5 at one location and 1.5 at another give 4, and ifnull
                // turns a missing sum into 0. The inner category join keeps only products whose
                // category passes the mode_reservation / aucune_incidence test, so lines for other
                // products do not appear in the list.
                commande.CommandText = "select p.descriptionfr, p.descriptionan, ifnull(cast((select sum(ll2.qte_livree) from livraisons_localisation as ll2 where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac) as decimal(12,4)),0), img.image, img.mime_type, um.codefr from livraisons_localisation as ll join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) left join unite_vente as um on um.id = dtl.idunite_mesure left join image as img on img.identite = dtl.idproduit and entite = @entite where ll.idlivraison = @idLiv group by ll.idlivraison, ll.iddetail_transac;";

                MySqlDataReader resultat = commande.ExecuteReader();

                List<LivraisonsLocalisation.EnvoieCourriel> lstEnvoieCourriel = new List<LivraisonsLocalisation.EnvoieCourriel>();

                while (resultat.Read())
                {
                    LivraisonsLocalisation.EnvoieCourriel envoieCourriel = new LivraisonsLocalisation.EnvoieCourriel();
                    envoieCourriel.DescriptionFR = resultat.GetString(0);
                    envoieCourriel.DescriptionAN = resultat.GetString(1);
                    // The query casts the sum to decimal(12,4), so GetDecimal reads it directly.
                    envoieCourriel.QuantiteLivree = resultat.GetDecimal(2);
                    // Image and MIME type come from a left join and are null when the product has
                    // no matching image row. The unit at ordinal 5 is also left-joined and is
                    // checked the same way.
                    if (!resultat.IsDBNull(3))
                        envoieCourriel.Image = (byte[])resultat.GetValue(3);
                    if (!resultat.IsDBNull(4))
                        envoieCourriel.MimeType = resultat.GetString(4);
                    if (!resultat.IsDBNull(5))
                        envoieCourriel.UM = resultat.GetString(5);

                    lstEnvoieCourriel.Add(envoieCourriel);
                }

                resultat.Dispose();
                commande.Parameters.Clear();

                return lstEnvoieCourriel;
            }
            #endregion

            #region Liste
            /// <summary>
            /// Retourne la liste des livraisons liées en fonction de l'id de l'occurence installation
            /// </summary>
            /// <param name="idOcc"></param>
            /// <param name="idlivraison"></param>
            /// <returns></returns>
            public List<Livraisons> GetLstLivraisonConnexeParIdOccurenceEtLivraison(MySqlCommand commande, int idOcc, int idlivraison)
            {
                // @idOcc is matched against both occurrence columns, so a delivery tied to the
                // occurrence through either link is returned. The delivery passed as idlivraison
                // is excluded, which leaves only the other deliveries. An empty list means no
                // other delivery shares that occurrence.
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.Parameters.Add("@idlivraison", MySqlDbType.Int32).Value = idlivraison;
                commande.CommandText = "select * from livraisons where (idoccurence = @idOcc or idoccurence_livraison = @idOcc) and idlivraisons != @idlivraison;";

                MySqlDataReader resultat = commande.ExecuteReader();

                List<Livraisons> lstLiv = new List<Livraisons>();

                while (resultat.Read())
                {
                    // The constructor takes ordinals 0, 3, 1, 9 and 11, out of column order.
                    // Column 11 is a small integer cast straight to Livraisons.TypeLivraison, and
                    // an integer-to-enum cast does not throw, so an unlisted value becomes an
                    // unnamed enum value.
                    Livraisons liv = new Livraisons(resultat.GetInt32(0), resultat.GetInt32(3), resultat.GetString(1), resultat.GetInt32(9), (Livraisons.TypeLivraison)resultat.GetInt16(11));
                    liv.IdFournService = resultat.GetInt32(2);
                    liv.Date = resultat.GetDateTime(4);
                    liv.ModeDeLivraison = resultat.GetInt32(5);
                    // Flag columns are stored as small integers. Convert.ToBoolean maps 0 to false
                    // and any other value to true.
                    liv.Imprime = Convert.ToBoolean(resultat.GetInt16(6));
                    liv.Commentaire = resultat.GetString(7);
                    liv.IdOccurence = resultat.GetInt32(8);
                    liv.IdOccurenceLivraison = resultat.GetInt32(10);
                    liv.DocRemis = Convert.ToBoolean(resultat.GetInt16(12));
                    liv.MaterielSurPlace = Convert.ToBoolean(resultat.GetInt16(13));
                    liv.IdSuccursale = resultat.GetInt32(14);
                    // Only ordinals 15 to 17 are read as nullable. When they are NULL the
                    // properties keep their default value.
                    if (!resultat.IsDBNull(15))
                        liv.NbreUnites = resultat.GetString(15);
                    if (!resultat.IsDBNull(16))
                        liv.Etages = resultat.GetString(16);
                    if (!resultat.IsDBNull(17))
                        liv.HeuresReserveAscenceur = resultat.GetString(17);

                    lstLiv.Add(liv);
                }

                resultat.Dispose();
                commande.Parameters.Clear();

                return lstLiv;
            }
            #endregion

            #region Liste
            /// <summary>
            /// Recuperer le détail des livraisons en fonction de l'id de la ligne de transaction et l'id de la livraison
            /// </summary>
            /// <param name="idLigneTransac"></param>
            /// <param name="idlivraison"></param>
            /// <returns></returns>
            public List<LivraisonsLocalisation> GetLstDetailLivraisonParIdLigneTransactionEtLivraison(MySqlCommand commande, int idLigneTransac, int idlivraison)
            {                
                // Returns the lines of one transaction line within one delivery. Each line also
                // carries the branch, location id and location type of its stock location.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idlivraison;

                // ll.* comes first, so its columns keep ordinals 0 to 6 as in
                // GetLstDetailLivraisonParIdLigneTransaction, and the three location columns
                // follow at 7 to 9. Both joins are left joins, so a line whose stock location or
                // location row is missing is still returned with those three fields left unset.
                commande.CommandText = "select ll.*,loc.idsuccursale,loc.id, loc.type from livraisons_localisation as ll left join localisationstock as ls on ls.id = ll.idlocalisation_stock left join localisation as loc on loc.id = ls.idlocalisation where ll.iddetail_transac = @idLigneTransac and ll.idlivraison = @idLiv;";

                MySqlDataReader resultat = commande.ExecuteReader();

                List<LivraisonsLocalisation> lstLivLoc = new List<LivraisonsLocalisation>();

                while (resultat.Read())
                {
                    LivraisonsLocalisation livLoc = new LivraisonsLocalisation(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(2));
                    livLoc.QteLivree = resultat.GetDecimal(3);
                    livLoc.DetailCoupe = resultat.GetString(4);
                    livLoc.Pieces = resultat.GetString(5);
                    livLoc.Avant = resultat.GetDecimal(6);
                    if (!resultat.IsDBNull(7))
                        livLoc.IdSuccursale = resultat.GetInt32(7);
                    if (!resultat.IsDBNull(8))
                        livLoc.IdLocalisation = resultat.GetInt32(8);
					if (!resultat.IsDBNull(9))
					    livLoc.TypeLocalisation = (Entites.Localisation.Type)resultat.GetInt16(9);
				

                    lstLivLoc.Add(livLoc);
                }

                resultat.Dispose();
                commande.Parameters.Clear();

                return lstLivLoc;
            }
            #endregion

            #region Méthode(s)
            /// <summary>
            /// Permet de verifier si une installation est dans un routage
            /// </summary>
            /// <param name="idlivraison"></param>
            /// <returns></returns>
            public bool LivraisonEstDansRoutage(MySqlCommand commande, int idlivraison)
            {
                // Returns true when the delivery appears in at least one routing detail whose
                // occurrence status is neither of the two statuses found by Numero 5 and 6. Those
                // statuses are looked up in the singleton's installation status list.
                commande.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idlivraison;
                // List.Find returns null when no status has that Numero, and reading .Id then
                // throws before the query runs.
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                // limit 1 stops at the first match because only existence matters.
                commande.CommandText = "select rd.idlivraison from routage_detail as rd join installationoccurence as occ on occ.id = rd.idoccurence where rd.idlivraison = @idliv and occ.Statut != @ann and occ.statut != @rep limit 1;";

                MySqlDataReader resultat = commande.ExecuteReader();

                // HasRows is read without calling Read, which is enough to test for at least one
                // row.
                bool isRoutee = resultat.HasRows;

                resultat.Dispose();
                commande.Parameters.Clear();

                return isRoutee;
            }
            #endregion

            #region Méthode(s)
            //detacher l'horaire de la livraison et s'il reste aucune livraison dans l'horaire repositionner les statuts des autres livraisons qui ne sont pas annulées dans les horaires à non planifiée
            public void DetacherLivraisonDeHoraire(MySqlCommand commande, int idLivraison, int reference, List<Entites.TypeEntite> lstStatuts)
            {
                // @ref is matched against installationassignation.noreference. The three status
                // ids are resolved from the caller's list by Numero 1, 5 and 6. A missing Numero
                // makes Find return null and .Id throw, so nothing is executed in that case.
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                commande.Parameters.Add("@att", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 1).Id;
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 5).Id;
                commande.Parameters.Add("@post", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 6).Id;
                // The first statement clears both occurrence links of the delivery, and it must
                // run first: the next two only touch occurrences that, after it, have no delivery
                // linked through either column. The second sets the schedule details of those
                // occurrences to @att, and the third sets the occurrences themselves to @att. Both
                // are limited to assignments with this reference and a type other than 2, and skip
                // statuses @ann and @post. An occurrence whose only delivery was this one now
                // counts 0 and is reset; one still linked elsewhere counts 1 and is left alone.
                commande.CommandText = "update livraisons set idoccurence = 0, idoccurence_livraison = 0 where idlivraisons = @idLiv;" +
                "update installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2 join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail " +
                "set hd.idstatut = @att where occ.statut<> @ann and occ.statut<> @post and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0; " +
                "update installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2 set occ.statut = @att where occ.statut<> @ann and occ.statut<> @post and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            #endregion

            #region Liste
            public List<KeyValuePair<int, DateTime>> GetLstIdStatutParTransaction(MySqlCommand commande, int idTransac)
            {
                // Returns, for each delivery of the transaction, its statut column paired with a
                // date.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@livAvantInst", MySqlDbType.Int16).Value = 2;
                // When the delivery type is 2, the date comes from the occurrence linked through
                // idoccurence_livraison instead of the delivery's own date. If that occurrence row
                // does not exist, the subquery yields NULL.
                commande.CommandText = "select l.statut, if (l.type = 2, (select occ.date from installationoccurence as occ where occ.id = l.idoccurence_livraison), l.date) from livraisons as l where l.idtransaction = @idTransac;";

                MySqlDataReader resultat = commande.ExecuteReader();

                List<KeyValuePair<int, DateTime>> lstLivIdStatut = new List<KeyValuePair<int, DateTime>>();

                while (resultat.Read())
                    lstLivIdStatut.Add(new KeyValuePair<int, DateTime>(resultat.GetInt32(0), (!resultat.IsDBNull(1) ? resultat.GetDateTime(1) : new DateTime(1, 1, 1))));

                resultat.Dispose();
                commande.Parameters.Clear();

                return lstLivIdStatut;
            }
            #endregion

            #region Liste
            public List<string> GetLstNumLivraisonPourTransaction(MySqlCommand commande, int idTransac)
            {
                // Collects the numero of every delivery of the transaction in the order MySQL
                // returns them, since no order by is applied. The list is empty when the
                // transaction has no delivery.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select numero from livraisons where idtransaction = @idTransac;";

                MySqlDataReader resultat = commande.ExecuteReader();

                List<string> lstNumLiv = new List<string>();

                while (resultat.Read())
                {
                    lstNumLiv.Add(resultat.GetString(0));
                }

                resultat.Dispose();
                commande.Parameters.Clear();

                return lstNumLiv;
            }
            #endregion

            #region Méthode(s)
            public void UpdateStatut(MySqlCommand commande, int idLivraison, int idStatut)
            {
                // Sets the status of one delivery. The affected-row count is ignored, so an
                // unknown id changes nothing and raises no error.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLivraison;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
                commande.CommandText = "update livraisons set statut = @statut where idlivraisons = @id;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            #endregion

            #region Méthode(s)
            /// <summary>
            /// Moves the transaction's qualifying deliveries, and the occurrences linked to them,
            /// to the type 7 status with numero 9, then records shipped quantities in
            /// livraison_traite. The occurrence updates run before the delivery update because they
            /// select deliveries by their current status. Once the deliveries hold numero 9, those
            /// joins would match nothing.
            /// </summary>
            public void UpdateStatutExpedieParTransac(MySqlCommand commande, int idTransac, bool nonGestionInventaire)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // One timestamp is taken and shared by every statement, so all rows touched in
                // this call get the same date_expedie.
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;
                // With nonGestionInventaire, deliveries at numero 2, 3 or 8 qualify; otherwise
                // only numero 3 does.
                if (nonGestionInventaire)
                {
                    // The first two statements update occurrences linked through idoccurence and
                    // idoccurence_livraison respectively. The insert adds a livraison_traite row
                    // for each delivery, transaction line and branch lacking one; the left join
                    // with the is null test skips existing rows, so a second run adds nothing. Its
                    // inner joins drop lines without a stock location. Quantities are summed per
                    // branch: 3 and 2 at two locations give 5 delivered, prepared and complete.
                    // The last update raises any lower qte_reelle_livre to qte_reelle_prepare.
                    commande.CommandText = "update installationoccurence as occ join livraisons as l on l.idoccurence = occ.id and l.idtransaction = @idTransac and l.statut in (select id from typeentite where type = 7 and (numero = 3 or numero = 2 or numero = 8)) set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9); " +
                    "update installationoccurence as occ join livraisons as l on l.idoccurence_livraison = occ.id and l.idtransaction = @idTransac and l.statut in (select id from typeentite where type = 7 and (numero = 3 or numero = 2 or numero = 8)) set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9); " +
                    "update livraisons set statut = (select id from typeentite where type = 7 and numero = 9) where idtransaction = @idTransac and statut in (select id from typeentite where type = 7 and (numero = 3 or numero = 2 or numero = 8));" +
                    "INSERT INTO livraison_traite (idlivraison, idlignetransaction, idlocalisation, qte_reelle_livre, qte_reelle_prepare, idsuccursale, qte_retourne, date_expedie, qte_reelle_complete) select l.idlivraisons,ll.iddetail_transac,0,sum(ll.qte_livree),sum(ll.qte_livree),loc.idsuccursale,0,@date,sum(ll.qte_livree) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation left join livraison_traite as lt on lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale and lt.idlivraison = l.idlivraisons where l.idtransaction = @idTransac and lt.idlignetransaction is null group by ll.iddetail_transac,l.idlivraisons,loc.idsuccursale;" +
                    "update livraison_traite as lt join livraisons as l on l.idlivraisons = lt.idlivraison and l.idtransaction = @idTransac set lt.qte_reelle_livre = lt.qte_reelle_prepare, date_expedie = @date where lt.qte_reelle_livre < lt.qte_reelle_prepare; ";
                }
                else
                {
                    // No row is inserted on this path. Only existing livraison_traite rows are
                    // completed: where the delivered quantity is below the prepared one, both the
                    // delivered and the complete quantities are set to the prepared quantity.
                    commande.CommandText = "update installationoccurence as occ join livraisons as l on l.idoccurence = occ.id and l.idtransaction = @idTransac and l.statut = (select id from typeentite where type = 7 and numero = 3) set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9); " +
                    "update installationoccurence as occ join livraisons as l on l.idoccurence_livraison = occ.id and l.idtransaction = @idTransac and l.statut = (select id from typeentite where type = 7 and numero = 3) set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9); " +
                    "update livraisons set statut = (select id from typeentite where type = 7 and numero = 9) where idtransaction = @idTransac and statut = (select id from typeentite where type = 7 and numero = 3);" +
                    "update livraison_traite as lt join livraisons as l on l.idlivraisons = lt.idlivraison and l.idtransaction = @idTransac set lt.qte_reelle_livre = lt.qte_reelle_prepare, lt.qte_reelle_complete = lt.qte_reelle_prepare, date_expedie = @date where lt.qte_reelle_livre < lt.qte_reelle_prepare; ";
                }

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            #endregion

            #region Methode(s)
            /// <summary>
            /// Returns the delivery mode id of the service supplier, or 0 when the supplier has no
            /// row or the value is NULL. Only the first row is read.
            /// </summary>
            public int GetIdModeLivParFS(MySqlCommand commande, int idFournService)
            {
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournService;
                commande.CommandText = "select idmode_livraison from fournisseur_s where idfournisseur = @idFs;";

                MySqlDataReader resultat = commande.ExecuteReader();

                int idModeLiv = 0;
                if (resultat.Read() && !resultat.IsDBNull(0))
                    idModeLiv = resultat.GetInt32(0);

                resultat.Dispose();
                commande.Parameters.Clear();

                return idModeLiv;
            }
            #endregion
            #region Liste
            /// <summary>
            /// Lists the livraison_traite rows of a delivery with select *. The ordinals line up
            /// with the column list of the insert in UpdateStatutExpedieParTransac: delivery,
            /// transaction line, location, delivered, prepared, branch, returned, shipping date,
            /// complete.
            /// </summary>
            public List<LivraisonsLocalisation.Traite> GetLstLivraisonsTraites(MySqlCommand commande, int idLiv)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.CommandText = "select * from livraison_traite where idlivraison = @idLiv;";

                MySqlDataReader resultat = commande.ExecuteReader();

                List<LivraisonsLocalisation.Traite> lstLivLoc = new List<LivraisonsLocalisation.Traite>();

                while (resultat.Read())
                {
                    // The constructor receives the delivery, the transaction line, the branch at
                    // ordinal 5 and the returned quantity at ordinal 6. The remaining fields are
                    // set afterwards.
                    LivraisonsLocalisation.Traite livLoc = new LivraisonsLocalisation.Traite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(5), resultat.GetDecimal(6));
                    livLoc.IdLocalisation = resultat.GetInt32(2);
                    livLoc.QteReelleExpedie = resultat.GetDecimal(3);
                    livLoc.QteReellePrepare = resultat.GetDecimal(4);
                    // GetDateTime throws on NULL, so date_expedie must be set. The insert in
                    // UpdateStatutExpedieParTransac always supplies it.
                    livLoc.DateExpedie = resultat.GetDateTime(7);
                    livLoc.QteReelleComplete = resultat.GetDecimal(8);

                    lstLivLoc.Add(livLoc);
                }

                resultat.Dispose();
                commande.Parameters.Clear();

                return lstLivLoc;
            }
            #endregion

            #region Methode(s)
            /// <summary>
            /// Returns the livraison_traite row for one delivery, transaction line and branch, or
            /// null when there is none. The insert in UpdateStatutExpedieParTransac uses this same
            /// triple to skip rows that already exist, and only the first row is read here.
            /// </summary>
            public LivraisonsLocalisation.Traite GetLivraisonTraite(MySqlCommand commande, int idLiv, int idLigneTransac, int idSucc)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.CommandText = "select * from livraison_traite where idlivraison = @idLiv and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";

                MySqlDataReader resultat = commande.ExecuteReader();

                LivraisonsLocalisation.Traite livLocTraite = null;

                if (resultat.Read())
                {
                    livLocTraite = new LivraisonsLocalisation.Traite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(5), resultat.GetDecimal(6));
                    livLocTraite.IdLocalisation = resultat.GetInt32(2);
                    livLocTraite.QteReelleExpedie = resultat.GetDecimal(3);
                    livLocTraite.QteReellePrepare = resultat.GetDecimal(4);
                    livLocTraite.DateExpedie = resultat.GetDateTime(7);
                    livLocTraite.QteReelleComplete = resultat.GetDecimal(8);
                }

                resultat.Dispose();
                commande.Parameters.Clear();

                return livLocTraite;
            }
            #endregion
        }

    }
}
