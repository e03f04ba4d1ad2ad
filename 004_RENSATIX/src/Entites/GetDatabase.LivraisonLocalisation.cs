/*
 * Reads delivery records and their per-location lines from MySQL for the nested Livraison part of
 * GetDatabase, returning entity objects, counts, dates or yes/no answers. Every method follows the
 * same sequence: open a Connexion in a using block, bind typed parameters, set the SQL, open the
 * connection, read, close the connection and clear the parameters. Status ids are not hard-coded;
 * they are looked up by their Numero in a status list, usually the one held by
 * Singleton.GetInstance, so that list must already contain those entries. Results are built by
 * column position, so each mapping depends on the table's column order.
 */
using WELMEVEX;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static RENSATIX.Entites.LivraisonsLocalisation;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Livraison
        {
            #region GET

            /// <summary>
            /// Retourne la liste des livraison avec des fournisseurs non lié à l'installation
            /// </summary>
            /// <returns>Liste de livraisons</returns>
            public List<Livraisons> GetLstLivraisonAvecFournisseurAbsentPourScript()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // Each status is found by its Numero and its Id is bound. There is no fallback
                    // if a Numero is missing from LstStatutInstallation, so all four statuses (5,
                    // 1, 9 and 6) must be loaded before this runs.
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    cmd.Parameters.Add("@att", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;
                    cmd.Parameters.Add("@comp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id;
                    cmd.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                    // The cutoff is one calendar month before the current local time, time of day
                    // included. Because the SQL uses a strict occ.Date > @date, an occurrence
                    // exactly at the cutoff is excluded.
                    cmd.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now.AddMonths(-1);
                    // The LEFT JOIN with fs.idoccurence IS NULL keeps only occurrences that have
                    // no installationoccurence_fs row. The two halves differ only in how the
                    // delivery is linked: through idoccurence or through idoccurence_livraison.
                    // UNION ALL keeps duplicates, so a delivery linked to qualifying occurrences
                    // through both columns is returned twice. Occurrences whose statut is NULL
                    // also drop out, since != against NULL is never true.
                    cmd.CommandText = "SELECT l.* FROM installationoccurence AS occ LEFT JOIN installationoccurence_fs AS fs ON occ.id = fs.idoccurence JOIN livraisons AS l ON l.idoccurence = occ.id WHERE occ.statut != @ann AND occ.statut != @att AND occ.statut != @comp AND occ.statut != @rep AND fs.idoccurence IS NULL AND occ.Date > @date " +
                        "union all SELECT l.* FROM installationoccurence AS occ LEFT JOIN installationoccurence_fs AS fs ON occ.id = fs.idoccurence JOIN livraisons AS l ON l.idoccurence_livraison = occ.id WHERE occ.statut != @ann AND occ.statut != @att AND occ.statut != @comp AND occ.statut != @rep AND fs.idoccurence IS NULL AND occ.Date > @date  ;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Livraisons> retour = new List<Livraisons>();

                    while (reader.Read())
                    {
                        // Columns are read by position from l.*, so this depends on the livraisons
                        // column order. Column 11 is read as a 16-bit integer and cast to the
                        // TypeLivraison enum.
                        Livraisons liv = new Livraisons(reader.GetInt32(0), reader.GetInt32(3), reader.GetString(1), reader.GetInt32(9), (Livraisons.TypeLivraison)reader.GetInt16(11));
                        // Columns 2 and 4 to 14 are read without null checks, so a NULL in any of
                        // them throws during the read loop.
                        liv.IdFournService = reader.GetInt32(2);
                        liv.Date = reader.GetDateTime(4);
                        liv.ModeDeLivraison = reader.GetInt32(5);
                        // Convert.ToBoolean on the Int16 gives true for any nonzero value, so 1
                        // and 2 both map to true.
                        liv.Imprime = Convert.ToBoolean(reader.GetInt16(6));
                        liv.Commentaire = reader.GetString(7);
                        liv.IdOccurence = reader.GetInt32(8);
                        liv.IdOccurenceLivraison = reader.GetInt32(10);
                        liv.DocRemis = Convert.ToBoolean(reader.GetInt16(12));
                        liv.MaterielSurPlace = Convert.ToBoolean(reader.GetInt16(13));
                        liv.IdSuccursale = reader.GetInt32(14);

                        // Only the last three columns are optional. When one is NULL, its property
                        // keeps whatever the Livraisons constructor left there.
                        if (!reader.IsDBNull(15))
                            liv.NbreUnites = reader.GetString(15);

                        if (!reader.IsDBNull(16))
                            liv.Etages = reader.GetString(16);

                        if (!reader.IsDBNull(17))
                            liv.HeuresReserveAscenceur = reader.GetString(17);

                        retour.Add(liv);
                    }
                    // Closing the connection also ends the reader, which is never closed on its
                    // own. Clearing the parameters leaves the shared MySqlCommande without this
                    // query's bindings.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return retour;

                }
            }
            #endregion

            #region Livraison Connex
            /// <summary>
            /// Retourne la liste de sous livraisons avec un idOcc ou un idLivraison liees à une livraison parent par son id
            /// </summary>
            /// <param name="idOcc">Id occurence</param>
            /// <param name="idlivraison">Id Livraison</param>
            /// <param name="database">Nom base de donnee</param>
            /// <param name="address">Addresse pour connexion</param>
            /// <returns></returns>
            public List<Livraisons> GetLstLivraisonConnexeParIdOccurenceEtLivraison(int idOcc, int idlivraison, string database = null, string address = null)
            {
                // The database and address arguments go straight to Connexion, so null selects
                // whatever that class does by default.
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                    cmd.Parameters.Add("@idlivraison", MySqlDbType.Int32).Value = idlivraison;
                    // A delivery is related when either of its occurrence columns equals idOcc,
                    // and the caller's own delivery is left out. For example, idOcc 12 and
                    // idlivraison 40 return every delivery tied to occurrence 12 in either role
                    // except delivery 40. Because this is one SELECT with OR, a row matching both
                    // columns appears only once.
                    cmd.CommandText = "select * from livraisons where (idoccurence = @idOcc or idoccurence_livraison = @idOcc) and idlivraisons != @idlivraison;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Livraisons> retour = new List<Livraisons>();

                    while (reader.Read())
                    {
                        // Same positional mapping as the script query above. Columns 13 and 14 are
                        // assigned in the opposite order, which does not change the result.
                        Livraisons liv = new Livraisons(reader.GetInt32(0), reader.GetInt32(3), reader.GetString(1), reader.GetInt32(9), (Livraisons.TypeLivraison)reader.GetInt16(11));
                        liv.IdFournService = reader.GetInt32(2);
                        liv.Date = reader.GetDateTime(4);
                        liv.ModeDeLivraison = reader.GetInt32(5);
                        liv.Imprime = Convert.ToBoolean(reader.GetInt16(6));
                        liv.Commentaire = reader.GetString(7);
                        liv.IdOccurence = reader.GetInt32(8);
                        liv.IdOccurenceLivraison = reader.GetInt32(10);
                        liv.DocRemis = Convert.ToBoolean(reader.GetInt16(12));
                        liv.IdSuccursale = reader.GetInt32(14);
                        liv.MaterielSurPlace = Convert.ToBoolean(reader.GetInt16(13));

                        if (!reader.IsDBNull(15))
                            liv.NbreUnites = reader.GetString(15);

                        if (!reader.IsDBNull(16))
                            liv.Etages = reader.GetString(16);

                        if (!reader.IsDBNull(17))
                            liv.HeuresReserveAscenceur = reader.GetString(17);

                        retour.Add(liv);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return retour;
                }
            }

            #endregion

            #region Livraison

            /// <summary>
            /// Counts distinct transaction lines, not units, for every delivery carrying this
            /// numero. Only localisation rows with qte_livree &gt; 0 count, and only products whose
            /// category has mode_reservation other than 3 or aucune_incidence equal to 5. For
            /// example, two location rows for line A plus one for line B give 2.
            /// </summary>
            public int GetNbreProduitParNumero(string num, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = num;
                    cmd.CommandText = "select count(distinct ll.iddetail_transac) from livraisons as l " +
                        "join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons and ll.qte_livree > 0 " +
                        "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac " +
                        "join produit as p on p.id = dtl.idproduit " +
                        "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) " +
                        "where l.numero = @num;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    int qte = 0;

                    // When no row comes back, or the count is NULL, the method returns 0.
                    if (reader.Read() && !reader.IsDBNull(0))
                        qte = reader.GetInt32(0);

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return qte;
                }
            }

            /// <summary>
            /// Returns the date of a delivery whose numero matches num.
            /// </summary>
            public DateTime GetDateParNumero(string num, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = num;
                    // The filter is LIKE, so % and _ inside num act as wildcards. With no ORDER
                    // BY, if several deliveries match, only the first row the server returns is
                    // used.
                    cmd.CommandText = "select date from livraisons where numero like @num;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // DateTime(1, 1, 1) equals DateTime.MinValue and signals that no delivery
                    // matched. A NULL date in a matching row throws in GetDateTime instead.
                    DateTime date = new DateTime(1, 1, 1);

                    if (reader.Read())
                        date = reader.GetDateTime(0);

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return date;
                }
            }
            #endregion

            #region Livraison Localisation

            /// <summary>
            /// Retourne l'entite LivraisonsLocalisation de l'id localisation stock, id ligne transaction et id de la livraison
            /// </summary>
            /// <param name="idLiv">Id de la livraison</param>
            /// <param name="idDtlTransac">Id de la ligne de transaction</param>
            /// <param name="idLocStock">Id de la localisation stock</param>
            /// <param name="database">Nom de la base de donnee</param>
            /// <param name="address">adresse Sql</param>
            /// <returns></returns>
            public LivraisonsLocalisation GetLivraisonLoc(int idLiv, int idDtlTransac, int idLocStock, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDtlTransac;
                    // The three ids together pick the line. If several rows share them, only the
                    // first one read is used.
                    cmd.CommandText = "select qte_livree, detail_coupe, pieces, avant from livraisons_localisation where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // The method returns null when no line matches, so callers must check for it.
                    LivraisonsLocalisation loc = null;

                    if (reader.Read())
                    {
                        // The key fields come from the arguments rather than from the reader,
                        // because the SELECT returns only the four data columns.
                        loc = new LivraisonsLocalisation(idLiv, idDtlTransac, idLocStock);
                        loc.QteLivree = reader.GetDecimal(0);
                        // detail_coupe and pieces are read without null checks, so a NULL in
                        // either throws.
                        loc.DetailCoupe = reader.GetString(1);
                        loc.Pieces = reader.GetString(2);
                        loc.Avant = reader.GetDecimal(3);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return loc;
                }
            }

            /// <summary>
            /// Retourne vrai si une livraison est attachee a une occurence avec un statut differnet de l'annulation ou du remplacement
            /// </summary>
            /// <param name="idlivraison">Id livraison</param>
            /// <param name="database">Nom base de donnee</param>
            /// <param name="address">addresse connexion</param>
            /// <returns></returns>
            public bool LivraisonEstDansRoutage(int idlivraison, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idlivraison;
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    cmd.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                    // LIMIT 1 is enough because only the existence of a row is used. Routing rows
                    // whose occurrence has the status numbered 5 or 6 are ignored.
                    cmd.CommandText = "select rd.idlivraison from routage_detail as rd "
                        + "join installationoccurence as occ on occ.id = rd.idoccurence "
                        + "where rd.idlivraison = @idliv and occ.Statut != @ann and occ.statut != @rep limit 1;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // HasRows is checked without calling Read, so no data is consumed. The answer
                    // depends only on whether the query produced any row.
                    bool retour = reader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return retour;
                }
            }

            /// <summary>
            /// Retourne vrai si une livraison est attachee a une occurence avec un statut differnet de l'annulation ou du remplacement
            /// </summary>
            /// <param name="idlivraison">Id livraison</param>
            /// <param name="database">Nom base de donnee</param>
            /// <param name="address">addresse connexion</param>
            /// <returns></returns>
            public bool LivraisonEstDansRoutageMobile(int idlivraison, List<Entites.TypeEntite> lstStatut , string database = null, string address = null)
            {
                // Same query as LivraisonEstDansRoutage, but the caller supplies the status list
                // instead of reading Singleton. That list must contain entries with Numero 5 and
                // 6.
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idlivraison;
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 5).Id;
                    cmd.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 6).Id;
                    cmd.CommandText = "select rd.idlivraison from routage_detail as rd "
                        + "join installationoccurence as occ on occ.id = rd.idoccurence "
                        + "where rd.idlivraison = @idliv and occ.Statut != @ann and occ.statut != @rep limit 1;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    bool retour = reader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return retour;
                }
            }

            /// <summary>
            /// Retourne vrai si la ligne de livraison existe dans la bonne succursale pour la transaction
            /// </summary>
            /// <param name="idLivraison">Id livraison</param>
            /// <param name="idLigneTransaction">Id de la ligne de transaction</param>
            /// <param name="idLocalisationStock">Id de la localisation stock</param>
            /// <param name="database">Nom base de donnee</param>
            /// <param name="address">addresse connexion</param>
            /// <returns></returns>
            public bool LivraisonLocalisationExist(int idLivraison, int idLigneTransaction, int idLocalisationStock, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    cmd.Parameters.Add("@idVieuxLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
                    // This is a pure existence test on the same three-part key GetLivraisonLoc
                    // reads. The ids are bound under the parameter name @idVieuxLocStck as they
                    // stand.
                    cmd.CommandText = "select idlivraison from livraisons_localisation where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idVieuxLocStck;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    bool retour = reader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return retour;
                }
            }

            /// <summary>
            /// Retourne la liste des foramtages d'information afin de l'intégrer dans le courriel 
            /// </summary>
            /// <param name="idLiv"> Id livraison</param>
            /// <param name="database">Nom base de donnee</param>
            /// <param name="address">addresse connexion</param>
            /// <returns></returns>
            public List<EnvoieCourriel> GetDetailLivraisonPourEnvoieCourriel(int idLiv, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    // Entity 0 is the value the image joins filter on, for both the product image
                    // and the master-product image.
                    cmd.Parameters.Add("@entite", MySqlDbType.Int16).Value = 0;
                    // GROUP BY on delivery and transaction line gives one row per line. The
                    // correlated subquery sums qte_livree over all location rows of that line,
                    // casts it to decimal(12,4) and turns NULL into 0. For example, rows of 2 and
                    // 1.5 for one line give 3.5000. The product's own image is preferred, and the
                    // image of its master product, through produit_sous_option_combinaison, is
                    // used only when the product has none. The unit code falls back to an empty
                    // string.
                    cmd.CommandText = "select p.descriptionfr, p.descriptionan, ifnull(cast((select sum(ll2.qte_livree) from livraisons_localisation as ll2 where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac) as decimal(12, 4)),0), ifnull(img.image, img2.image), ifnull(img.mime_type, img2.mime_type), ifnull(um.codefr,'')" +
                        " from livraisons_localisation as ll join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit" +
                        " join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5)" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure " +
                        " left join image as img on img.identite = dtl.idproduit and img.entite = @entite " +
                        " left join produit_sous_option_combinaison as comb on comb.idproduit = dtl.idproduit left join image as img2 on img2.identite = comb.idproduit_maitre and img2.entite = @entite" +
                        " where ll.idlivraison = @idLiv group by ll.idlivraison, ll.iddetail_transac;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<EnvoieCourriel> retour = new List<EnvoieCourriel>();

                    while (reader.Read())
                    {
                        EnvoieCourriel envoi = new EnvoieCourriel();
                        // The French and English descriptions are read without null checks, so a
                        // product with a NULL description throws here.
                        envoi.DescriptionFR = reader.GetString(0);
                        envoi.DescriptionAN = reader.GetString(1);
                        envoi.QuantiteLivree = reader.GetDecimal(2);
                        // Image and MimeType are left unset when no image was found through either
                        // join.
                        if (!reader.IsDBNull(3))
                            envoi.Image = (byte[])reader.GetValue(3);
                        if (!reader.IsDBNull(4))
                            envoi.MimeType = reader.GetString(4);
                        envoi.UM = reader.GetString(5);
                        retour.Add(envoi);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return retour;
                }
            }

            public bool LivraisonPCompleteeExiste(DateTime? aPartireDe, List<DateTime> lstDates, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // The status with Numero 10 is required in the singleton list; its Id is
                    // compared with the delivery's own statut.
                    cmd.Parameters.Add("@pCom", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 10).Id;
                    cmd.Parameters.Add("@typeLivAvantIns", MySqlDbType.Int32).Value = Livraisons.TypeLivraison.livraisonAvantInstallation;
                    // @date is bound only when a start date is given. It is referenced in the SQL
                    // only when lstDates is empty.
                    if (aPartireDe != null)
                        cmd.Parameters.Add("@date", MySqlDbType.Date).Value = aPartireDe.Value.Date;
                    // This first branch covers every delivery type except
                    // livraisonAvantInstallation, and it filters on the delivery's own date.
                    cmd.CommandText = "select l.idlivraisons from livraisons as l where l.statut = @pCom and l.type != @typeLivAvantIns ";
                    // A non-empty lstDates takes priority and matches those exact days, ignoring
                    // aPartireDe. Otherwise aPartireDe gives an on-or-after filter, and with
                    // neither there is no date filter at all.
                    if (lstDates != null && lstDates.Count > 0)
                    {
                        cmd.CommandText += "and (";
                        bool first = true;
                        foreach (DateTime dt in lstDates)
                        {
                            if (first)
                            {
                                // Dates are written into the SQL as literals in yyyy-MM-dd form
                                // rather than bound as parameters. With two dates the clause reads
                                // and (date(l.date) = 'first' or date(l.date) = 'second') with
                                // those two days filled in.
                                cmd.CommandText += string.Format("date(l.date) = '{0}' ", dt.ToString("yyyy-MM-dd"));
                                first = false;
                            }
                            else
                                cmd.CommandText += string.Format("or date(l.date) = '{0}' ", dt.ToString("yyyy-MM-dd"));
                        }
                        cmd.CommandText += ") ";
                    }
                    else if (aPartireDe != null)
                        cmd.CommandText += "and date(l.date) >= date(@date) ";

                    // The second branch takes only livraisonAvantInstallation deliveries and
                    // filters on the date of the occurrence linked through idoccurence_livraison
                    // instead of the delivery date. A delivery of that type with no such
                    // occurrence is never found.
                    cmd.CommandText += " union all select l.idlivraisons from livraisons as l join installationoccurence as occ on occ.id = l.idoccurence_livraison where l.statut = @pCom and l.type = @typeLivAvantIns ";
                    if (lstDates != null && lstDates.Count > 0)
                    {
                        cmd.CommandText += "and (";
                        bool first = true;
                        foreach (DateTime dt in lstDates)
                        {
                            if (first)
                            {
                                cmd.CommandText += string.Format("date(occ.date) = '{0}' ", dt.ToString("yyyy-MM-dd"));
                                first = false;
                            }
                            else
                                cmd.CommandText += string.Format("or date(occ.date) = '{0}' ", dt.ToString("yyyy-MM-dd"));
                        }
                        cmd.CommandText += ") ";
                    }
                    else if (aPartireDe != null)
                        cmd.CommandText += "and date(occ.date) >= date(@date) ";

                    // In MySQL, a LIMIT after the last unparenthesized SELECT of a UNION applies
                    // to the whole combined result, so at most one id is returned.
                    cmd.CommandText += "limit 1";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // The result is true as soon as either branch finds a delivery.
                    bool retour = reader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return retour;
                }
            }


            #endregion

            #region Livraison transferer succursale
            /// <summary>
            /// Retourne vrai si la livraison contient des produits provenant d'une autre succursale
            /// </summary>
            /// <param name="idlivraison"> Id livraison</param>
            /// <param name="database">Nom base de donnee</param>
            /// <param name="address">addresse connexion</param>
            /// <returns></returns>
            public bool LivraisonATransferer(int idlivraison, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idlivraison;
                    // Stock locations whose type is 2 are never counted as coming from another
                    // branch.
                    cmd.Parameters.Add("@enComm", MySqlDbType.Int16).Value = 2;
                    // A row qualifies when the stock location belongs to a branch other than the
                    // delivery's. Any livraison_traite row for that line in the source branch must
                    // be absent or point to a location that is also outside the delivery's branch.
                    // Deliveries with idsuccursale 0 or below never qualify. For example, a
                    // delivery in branch 3 drawing stock from branch 7 returns true. If that
                    // line's traite row already names a location in branch 3, the row is excluded.
                    cmd.CommandText = "select l.idlivraisons from livraisons as l " +
                        "join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons " +
                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                        "join localisation as loc on loc.id = ls.idlocalisation " +
                        "left join livraison_traite as ln on ln.idlivraison = l.idlivraisons and ln.idlignetransaction = ll.iddetail_transac and ln.idsuccursale = loc.idsuccursale " +
                        "left join localisation as loc2 on loc2.id = ln.idlocalisation " +
                        "where loc.idsuccursale != l.idsuccursale and loc.type <> @enComm and if(loc2.id is null,1=1,loc2.idsuccursale != l.idsuccursale) " +
                        "and l.idsuccursale > 0 and l.idlivraisons = @idLiv limit 1;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    bool retour = reader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return retour;
                }
            }

            /// <summary>
            /// Retourne la liste des produits traites pour la livraison
            /// </summary>
            /// <param name="idLiv"> Id livraison</param>
            /// <param name="database">Nom base de donnee</param>
            /// <param name="address">addresse connexion</param>
            /// <returns></returns>
            public List<Traite> GetLstLivraisonsTraites(int idLiv, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    // select * is read by position below, so the livraison_traite column order
                    // matters.
                    cmd.CommandText = "select * from livraison_traite where idlivraison = @idLiv;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Traite> retour = new List<Traite>();

                    while (reader.Read())
                    {
                        // The constructor takes columns 0, 1, 5 and 6, and the remaining columns
                        // are set as properties. None of the reads checks for NULL, so a NULL in
                        // columns 2 to 8, such as an empty expedition date, throws.
                        Traite envoi = new Traite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(5), reader.GetDecimal(6));
                        envoi.IdLocalisation = reader.GetInt32(2);
                        envoi.QteReelleExpedie = reader.GetDecimal(3);
                        envoi.QteReellePrepare = reader.GetDecimal(4);
                        envoi.DateExpedie = reader.GetDateTime(7);
                        envoi.QteReelleComplete = reader.GetDecimal(8);
                        retour.Add(envoi);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return retour;
                }
            }
            #endregion
        }
    }
}
