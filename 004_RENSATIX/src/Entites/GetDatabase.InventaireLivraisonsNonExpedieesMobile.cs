/*
 * Queries MySQL for deliveries whose quantities were allocated to stock locations but are not yet
 * fully shipped, and turns each result row into a VMLivraison carrying display strings for mobile
 * screens. The three methods follow one pattern: create a Connexion, bind parameters, set one
 * aggregated SELECT, open the connection, map each row, then close the connection and clear the
 * parameters. They differ in the row filter (a stock item or a single location), the grouping, an
 * optional branch restriction and the extra columns they read. In every query the shipped quantity
 * of a group is a proportional share of the processed quantity recorded in livraison_traite for
 * the location's branch.
 */
using DevExpress.XtraRichEdit.Layout.Engine;
using ShopifySync;
using RENSATIX.Entites;
using RENSATIX.Properties;
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Data;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using static RENSATIX.Entites.GetDatabase;
using static RENSATIX.Entites.GetDatabase.Inventaire;
using static RENSATIX.Properties.Resources;
using static RENSATIX.Entites.Transaction;
 
namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region -- Inventaire ---
   
        public partial class Inventaire
        {
          
            /// <summary>
            /// liste des livraisons non expedier detailler par stock, livraison
            /// preparee et livre
            /// </summary>
            /// <param name="idStck"></param>
            /// <param name="estanglais"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public List<VMLivraison> GetLstLivraisonNonExpedieDetailleParStockMobileExclureCommande2(int idStck, int idStatutInstallationAttente, bool estanglais, string database = null, string address = null)
            {
                // A new Connexion is created per call and disposed by the using block; its command
                // object holds both the parameters and the SQL text set below.
                using (Connexion myConnexion = new Connexion(database, address))
                {
                    myConnexion.MySqlCommande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = idStck;
                    // The join on livraisons drops deliveries whose status is 0 or equal to this
                    // waiting-installation status id.
                    myConnexion.MySqlCommande.Parameters.Add("@enAtt", MySqlConnector.MySqlDbType.Int32).Value = idStatutInstallationAttente;
                    myConnexion.MySqlCommande.Parameters.Add("@localisation", MySqlConnector.MySqlDbType.Int16).Value = 0;
                    myConnexion.MySqlCommande.Parameters.Add("@commandeprep", MySqlConnector.MySqlDbType.Int16).Value = 1;
                    myConnexion.MySqlCommande.Parameters.Add("@retour", MySqlConnector.MySqlDbType.Int16).Value = 4;
                    // Rows of livraisons_localisation for the stock item, with non-negative
                    // quantities, are grouped per delivery, location and transaction line. Livre
                    // sums the delivered quantity. Exp takes the processed quantity from
                    // livraison_traite for the location's branch and scales it by this group's
                    // share of the line's quantity. That total counts rows in the same branch or
                    // rows with no location. Example: 10 processed, 6 at location A and 4 at
                    // location B in that branch, so A gets Exp 6 and B gets Exp 4. HAVING keeps
                    // only groups where Livre differs from Exp rounded to four places.
                    myConnexion.MySqlCommande.CommandText = "SELECT ll.idlivraison, l.numero, IFNULL(occLiv.date, '0001-01-01') DateLivraison, l.date DateInstallation, loc.nometagere Loc, SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) Livre, IFNULL((SELECT cp.nometagere FROM livraison_traite AS lt JOIN localisation AS cp ON cp.id = lt.idlocalisation WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), ''), IFNULL((SELECT CAST(lt.qte_reelle_prepare * (SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) / (SELECT SUM(IF(loc2.idsuccursale IS NOT NULL AND lt.idsuccursale = loc2.idsuccursale, CAST(ll2.qte_livree AS DECIMAL (12 , 4 )), IF(loc2.idsuccursale IS NULL, CAST(ll2.qte_livree AS DECIMAL (12 , 4 )), 0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (12 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0), IFNULL((SELECT CAST(lt.qte_reelle_livre * (SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) / (SELECT SUM(IF(loc2.idsuccursale IS NOT NULL AND lt.idsuccursale = loc2.idsuccursale, CAST(ll2.qte_livree AS DECIMAL (12 , 4 )), IF(loc2.idsuccursale IS NULL, CAST(ll2.qte_livree AS DECIMAL (12 , 4 )), 0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (12 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0) Exp, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, IFNULL(um.codefr, ''), l.type, ll.iddetail_transac, ll.idlocalisation_stock, loc.Id, CONCAT(u.prenom, ' ', u.nom), IFNULL((SELECT lt.idlocalisation FROM livraison_traite AS lt JOIN localisation AS cp ON cp.id = lt.idlocalisation WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0), IFNULL((SELECT cp.idsuccursale FROM livraison_traite AS lt JOIN localisation AS cp ON cp.id = lt.idlocalisation WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0),loc.idsuccursale FROM transactions_detail AS dtl JOIN livraisons_localisation AS ll ON ll.iddetail_transac = dtl.idtransactions_detail JOIN transactions AS t ON t.idtransactions = dtl.idtransaction JOIN usager AS u ON u.Id = t.idusager_vendeur JOIN livraisons AS l ON l.idlivraisons = ll.idlivraison AND l.statut <> 0 AND l.statut <> @enAtt LEFT JOIN installationoccurence AS occLiv ON occLiv.id = l.idoccurence_livraison JOIN typeentite AS ty ON ty.id = l.statut JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock JOIN localisation AS loc ON loc.id = ls.idlocalisation LEFT JOIN unite_vente AS um ON um.id = dtl.idunite_mesure WHERE dtl.idstock = @idStck AND ll.qte_livree >= 0 GROUP BY ll.idlivraison , ls.idlocalisation , ll.iddetail_transac HAVING Livre - ROUND(Exp, 4) <> 0;";
                    // The connection is opened explicitly here and closed explicitly after the
                    // loop.
                    myConnexion.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader data = myConnexion.MySqlCommande.ExecuteReader();
                    List<VMLivraison> list = new List<VMLivraison>();
                    while (data.Read())
                    {
                        // The first twelve columns go by position to the VMLivraison constructor,
                        // so reordering the SELECT list changes what each property receives. The
                        // IFNULL wrappers in the query supply empty strings or zeros where joined
                        // data is missing, which the typed getters need.
                        VMLivraison t = new VMLivraison(data.GetInt32(0), data.GetString(1), data.GetDateTime(2), data.GetDateTime(3), data.GetString(4), data.GetDecimal(5), data.GetString(6), data.GetDecimal(7),
                                                        data.GetDecimal(8), data.GetString(9), data.GetString(10), data.GetString(11));
                        // 0001-01-01 is what the query substitutes when no delivery occurrence is
                        // linked; in that case DateLivraisonMobile is left unset.
                        if (t.DateLivraison.Date != new DateTime(1, 1, 1).Date)
                            t.DateLivraisonMobile = t.DateLivraison.ToLongDateString();
                        // ToLongDateString formats with the current culture, so the text depends
                        // on the device's language settings.
                        t.DateInstallationMobile = t.Date.ToLongDateString();
                        t.LocalisationMobile = t.Localisation;
                        // Each quantity is rendered as the number followed by the unit code; when
                        // the line has no sale unit the code is empty and only the number and a
                        // trailing space remain.
                        t.QteLivreeVendeurMobile = $"{t.QteLivreParVendeur.DecimalToString()} {t.UM}";
                        t.EmplacementCPMobile = t.EmplCommPrep;
                        t.QtePrepareMobile = $"{t.QtePrepare.DecimalToString()} {t.UM}";
                        t.QteExpedieMobile = $"{t.QteExpedie.DecimalToString()} {t.UM}";
                        // The remaining quantity is delivered minus shipped, e.g. Livre 10 and Exp
                        // 6 give "4" plus the unit. This uses the unrounded Exp, while the HAVING
                        // filter compared Livre with Exp rounded to four places.
                        t.QteNonExpedieeMobile = $"{(t.QteLivreParVendeur - t.QteExpedie).DecimalToString()} {t.UM}";
                        t.QteNonExpedieDecimal = (t.QteLivreParVendeur - t.QteExpedie);
                        t.StatutMobile = estanglais ? t.StatutAn : t.StatutFr;
                        // Column 12 is l.type. Deliveries made before installation use the
                        // delivery date, which can be the 0001-01-01 placeholder; all other types
                        // use the installation date.
                        if (data.GetInt16(12) == (short)Livraisons.TypeLivraison.livraisonAvantInstallation)
                        {
                            t.DateMobile = t.DateLivraison;
                        }
                        else
                        {
                            t.DateMobile = t.Date;
                        }
                        // Columns 13 to 19 are set after construction: transaction line id, stock
                        // location id, location id, seller full name, and the preparation location
                        // id and branch. Those last two are 0 when no livraison_traite row
                        // matches. The last column is the branch of the stock location.
                        t.IdLigneTransaction = data.GetInt32(13);
                        t.IdLocStock = data.GetInt32(14);
                        t.IdLocalisation = data.GetInt32(15);
                        t.NomVendeur = data.GetString(16);
                        t.IdLocalisationPrep = data.GetInt32(17);
                        t.IdSuccursalePreparation = data.GetInt32(18);
                        t.IdSuccursaleLoc = data.GetInt32(19);
                        list.Add(t);
                    }
                    myConnexion.MySqlCommande.Connection.Close();
                    myConnexion.MySqlCommande.Parameters.Clear();

                    // An empty list is returned when no group is left unshipped.
                    return list;
                }
            }
         
            /// <summary>
            /// liste des livraisons en attente de livraison d'un stock
            /// detaillé par stock, mobile
            /// </summary>
            /// <param name="idStck"></param>
            /// <param name="idSucc"></param>
            /// <param name="idStatutInstallationAttente"></param>
            /// <param name="estanglais"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public List<VMLivraison> GetLstLivraisonNonExpedieDetailleParStockGrouByLigneTransacMobile(int idStck, int idSucc, int idStatutInstallationAttente, bool estanglais, string database = null, string address = null)
            {
                // Same connection pattern as the method above. This query adds no seller join and
                // reads fewer columns.
                using (Connexion myConnexion = new Connexion(database, address))
                {
                    myConnexion.MySqlCommande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = idStck;
                    myConnexion.MySqlCommande.Parameters.Add("@enAtt", MySqlConnector.MySqlDbType.Int32).Value = idStatutInstallationAttente;

                    // @idSucc is bound only for a positive branch id; the matching SQL condition
                    // is appended under the same test below, so both checks must stay in step.
                    if (idSucc > 0)
                        myConnexion.MySqlCommande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    // Preparation location names are joined with ", " through GROUP_CONCAT, so
                    // several processed rows produce one string. Two extra columns follow loc.Id:
                    // a repeated Livre and ExpedieTotal, the whole processed quantity cast to two
                    // decimals. Neither is read into the result; they exist for the HAVING clause.
                    // The text stops right after the localisation join so that an appended
                    // condition becomes part of that ON clause.
                    myConnexion.MySqlCommande.CommandText = "SELECT ll.idlivraison, l.numero, IFNULL(occLiv.date, '0001-01-01') DateLivraison, l.date DateInstallation, loc.nometagere Loc, SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) Livre, IFNULL((SELECT GROUP_CONCAT(cp.nometagere SEPARATOR ', ') FROM livraison_traite AS lt JOIN localisation AS cp ON cp.id = lt.idlocalisation WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac  and lt.idsuccursale = loc.idsuccursale), ''), IFNULL((SELECT CAST(lt.qte_reelle_prepare * (SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) / (SELECT SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (12 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0), IFNULL((SELECT CAST(lt.qte_reelle_livre * (SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) / (SELECT SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (12 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0) Exp, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, IFNULL(um.codefr, ''), l.type, ll.iddetail_transac, ll.idlocalisation_stock, loc.Id, SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) Livre, IFNULL((SELECT CAST(lt.qte_reelle_livre AS DECIMAL (12 , 2 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale ), 0) ExpedieTotal FROM transactions_detail AS dtl JOIN livraisons_localisation AS ll ON ll.iddetail_transac = dtl.idtransactions_detail JOIN livraisons AS l ON l.idlivraisons = ll.idlivraison AND l.statut <> 0 AND l.statut <> @enAtt LEFT JOIN installationoccurence AS occLiv ON occLiv.id = l.idoccurence_livraison JOIN typeentite AS ty ON ty.id = l.statut JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock JOIN localisation AS loc ON loc.id = ls.idlocalisation ";
                    // With a branch id the condition joins the localisation ON clause, dropping
                    // locations of other branches. The second statement on this line runs whatever
                    // the test gives. Groups are per delivery, location and dtl.ligne. HAVING also
                    // demands Exp equal ExpedieTotal, keeping a group only when it holds the whole
                    // processed quantity or none has been processed. Example: Exp 6 of
                    // ExpedieTotal 10 is dropped; Exp 10 of 10 with Livre 12 is kept.
                    if (idSucc > 0)
                        myConnexion.MySqlCommande.CommandText += "and loc.idsuccursale = @idSucc "; myConnexion.MySqlCommande.CommandText += "left join unite_vente as um on um.id = dtl.idunite_mesure where dtl.idstock = @idStck and ll.qte_livree >= 0 group by ll.idlivraison, ls.idlocalisation,dtl.ligne having Livre - round(Exp,4) <> 0 and round(Exp,4) = round(ExpedieTotal,4);";
                    // The reader is obtained after opening and is consumed fully before the
                    // connection is closed.
                    myConnexion.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader data = myConnexion.MySqlCommande.ExecuteReader();
                    List<VMLivraison> list = new List<VMLivraison>();
                    while (data.Read())
                    {
                        // Column order must match the constructor's parameter order, as in the
                        // first method; only the first sixteen columns are read here.
                        VMLivraison t = new VMLivraison(data.GetInt32(0), data.GetString(1), data.GetDateTime(2), data.GetDateTime(3), data.GetString(4), data.GetDecimal(5), data.GetString(6), data.GetDecimal(7),
                                                        data.GetDecimal(8), data.GetString(9), data.GetString(10), data.GetString(11));
                        // Short date strings here, unlike the long format of the first method;
                        // both follow the current culture.
                        if (t.DateLivraison.Date != new DateTime(1, 1, 1).Date)
                            t.DateLivraisonMobile = t.DateLivraison.ToShortDateString();
                        t.DateInstallationMobile = t.Date.ToShortDateString();
                        t.LocalisationMobile = t.Localisation;
                        t.QteLivreeVendeurMobile = $"{t.QteLivreParVendeur.DecimalToString()} {t.UM}";
                        t.EmplacementCPMobile = t.EmplCommPrep;
                        t.QtePrepareMobile = $"{t.QtePrepare.DecimalToString()} {t.UM}";
                        t.QteExpedieMobile = $"{t.QteExpedie.DecimalToString()} {t.UM}";
                        // The status label follows the requested language; no non-shipped quantity
                        // fields are filled in this method.
                        t.StatutMobile = estanglais ? t.StatutAn : t.StatutFr;
                        // Delivery-before-installation rows take the delivery date for DateMobile;
                        // every other type takes the installation date.
                        if (data.GetInt16(12) == (short)Livraisons.TypeLivraison.livraisonAvantInstallation)
                        {
                            t.DateMobile = t.DateLivraison;
                        }
                        else
                        {
                            t.DateMobile = t.Date;
                        }
                        // Only the line, stock location and location ids are added after
                        // construction; seller and preparation branch data are not queried here.
                        t.IdLigneTransaction = data.GetInt32(13);
                        t.IdLocStock = data.GetInt32(14);
                        t.IdLocalisation = data.GetInt32(15);
                        list.Add(t);
                    }
                    // Closing and clearing parameters after reading leaves the command without
                    // this call's bindings.
                    myConnexion.MySqlCommande.Connection.Close();
                    myConnexion.MySqlCommande.Parameters.Clear();

                    // The list holds one entry per delivery, location and line group that passed
                    // the HAVING filter, and is empty when none do.
                    return list;
                }
            }

            /// <summary>
            /// liste des livraisons en attente de livraison d'une localisation
            /// detaillé par localisation
            /// </summary>
            /// <param name="idLoc"></param>
            /// <param name="idSucc"></param>
            /// <param name="idStatutInstallationAttente"></param>
            /// <param name="estanglais"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public List<VMLivraison> GetLstLivraisonNonExpedieDetailleParLocGroupByLigneTransac(int idLoc, int idSucc, int idStatutInstallationAttente, bool estanglais, string database = null, string address = null)
            {
                // Same flow as the stock-based method above, but rows are selected by one location
                // instead of a stock item.
                using (Connexion myConnexion = new Connexion(database, address))
                {
                    // @idLoc restricts the query to stock allocations whose location id matches.
                    myConnexion.MySqlCommande.Parameters.Add("@idLoc", MySqlConnector.MySqlDbType.Int32).Value = idLoc;
                    myConnexion.MySqlCommande.Parameters.Add("@enAtt", MySqlConnector.MySqlDbType.Int32).Value = idStatutInstallationAttente;

                    // The optional branch parameter is bound only for a positive id, matching the
                    // conditional SQL fragment appended below.
                    if (idSucc > 0)
                        myConnexion.MySqlCommande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    // Same SELECT list as the stock-based grouped method, including GROUP_CONCAT
                    // of preparation locations, the repeated Livre and ExpedieTotal. The text
                    // again stops after the localisation join so the branch condition can be
                    // appended into it.
                    myConnexion.MySqlCommande.CommandText = "SELECT ll.idlivraison, l.numero, IFNULL(occLiv.date, '0001-01-01') DateLivraison, l.date DateInstallation, loc.nometagere Loc, SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) Livre, IFNULL((SELECT GROUP_CONCAT(cp.nometagere SEPARATOR ', ') FROM livraison_traite AS lt JOIN localisation AS cp ON cp.id = lt.idlocalisation WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale), ''), IFNULL((SELECT CAST(lt.qte_reelle_prepare * (SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) / (SELECT SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (12 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0), IFNULL((SELECT CAST(lt.qte_reelle_livre * (SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) / (SELECT SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (12 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0) Exp, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, IFNULL(um.codefr, ''), l.type, ll.iddetail_transac, ll.idlocalisation_stock, loc.Id, SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) Livre, IFNULL((SELECT CAST(lt.qte_reelle_livre AS DECIMAL (12 , 2 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale ), 0) ExpedieTotal FROM transactions_detail AS dtl JOIN livraisons_localisation AS ll ON ll.iddetail_transac = dtl.idtransactions_detail JOIN livraisons AS l ON l.idlivraisons = ll.idlivraison AND l.statut <> 0 AND l.statut <> @enAtt LEFT JOIN installationoccurence AS occLiv ON occLiv.id = l.idoccurence_livraison JOIN typeentite AS ty ON ty.id = l.statut JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock JOIN localisation AS loc ON loc.id = ls.idlocalisation ";
                    // The WHERE filters on loc.id instead of dtl.idstock. With a branch id the
                    // extra condition narrows the localisation join first. The same HAVING keeps
                    // groups that are not fully shipped and whose share Exp equals the full
                    // processed quantity ExpedieTotal, both rounded to four places.
                    if (idSucc > 0)
                        myConnexion.MySqlCommande.CommandText += "and loc.idsuccursale = @idSucc "; myConnexion.MySqlCommande.CommandText += "left join unite_vente as um on um.id = dtl.idunite_mesure where loc.id = @idLoc and ll.qte_livree >= 0 group by ll.idlivraison, ls.idlocalisation,dtl.ligne having Livre - round(Exp,4) <> 0 and round(Exp,4) = round(ExpedieTotal,4);";
                    // The connection opens only after the command text is complete, including the
                    // optional branch fragment.
                    myConnexion.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader data = myConnexion.MySqlCommande.ExecuteReader();
                    List<VMLivraison> list = new List<VMLivraison>();
                    while (data.Read())
                    {
                        // The first twelve columns map positionally into the constructor; IFNULL
                        // in the SQL guards the string and decimal columns against missing joins.
                        VMLivraison t = new VMLivraison(data.GetInt32(0), data.GetString(1), data.GetDateTime(2), data.GetDateTime(3), data.GetString(4), data.GetDecimal(5), data.GetString(6), data.GetDecimal(7),
                                                        data.GetDecimal(8), data.GetString(9), data.GetString(10), data.GetString(11));
                        // The placeholder 0001-01-01 marks a delivery without an occurrence, so
                        // DateLivraisonMobile stays unset for it.
                        if (t.DateLivraison.Date != new DateTime(1, 1, 1).Date)
                            t.DateLivraisonMobile = t.DateLivraison.ToShortDateString();
                        t.DateInstallationMobile = t.Date.ToShortDateString();
                        // Location, preparation location text and quantities are copied into the
                        // mobile display fields, each quantity followed by the unit code.
                        t.LocalisationMobile = t.Localisation;
                        t.QteLivreeVendeurMobile = $"{t.QteLivreParVendeur.DecimalToString()} {t.UM}";
                        t.EmplacementCPMobile = t.EmplCommPrep;
                        t.QtePrepareMobile = $"{t.QtePrepare.DecimalToString()} {t.UM}";
                        t.QteExpedieMobile = $"{t.QteExpedie.DecimalToString()} {t.UM}";
                        t.StatutMobile = estanglais ? t.StatutAn : t.StatutFr;
                        // A delivery-before-installation type shows its delivery date; other types
                        // show the installation date.
                        if (data.GetInt16(12) == (short)Livraisons.TypeLivraison.livraisonAvantInstallation)
                        {
                            t.DateMobile = t.DateLivraison;
                        }
                        else
                        {
                            t.DateMobile = t.Date;
                        }
                        // Ids from columns 13 to 15 let callers link each entry back to its
                        // transaction line, stock location and location.
                        t.IdLigneTransaction = data.GetInt32(13);
                        t.IdLocStock = data.GetInt32(14);
                        t.IdLocalisation = data.GetInt32(15);
                        list.Add(t);
                    }
                    myConnexion.MySqlCommande.Connection.Close();
                    myConnexion.MySqlCommande.Parameters.Clear();

                    // Returns the grouped entries for this location, or an empty list when every
                    // group is fully shipped or filtered out.
                    return list;
                }
            }
        }
        #endregion
    }
}
