/*
 * Reads from a MySQL database the delivered quantities that have not yet been fully shipped.
 * Results come either summed per localisation or listed per delivery, localisation and transaction
 * line. Each method works on its own Connexion in the same order: bind parameters to
 * db.MySqlCommande, build the command text, open the connection, read every row into a new list,
 * then close the connection and clear the parameters. The shipped quantity is worked out in SQL by
 * sharing the branch's qte_reelle_livre from livraison_traite across the quantities delivered to
 * each localisation of that delivery line. Two methods return StructLivraisonNonExpedie totals,
 * and three return Transaction.VMLivraison rows; the mobile variants also fill display strings on
 * those rows.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using static RENSATIX.Entites.GetDatabase;

namespace RENSATIX.Entites
{
	public partial class GetDatabase
	{
		public partial class Inventaire
		{
            /// <summary>
            /// Sums, per stock id, what was delivered to one localisation and what of it was
            /// shipped, keeping only delivery groups that are not fully shipped. The caller passes
            /// in the connection target and the status to exclude.
            /// </summary>
            public List<StructLivraisonNonExpedie> GetLstLivraisonNonExpedieParIdLocalisationPourGestionLoc(int idLocalisation, int idStatutInstallationAttente, string database = null, string address = null)
            {
                using (Connexion db = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                    // Deliveries whose status is 0 or @enAtt are dropped in the join on
                    // livraisons, so they add nothing to any total.
                    cmd.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = idStatutInstallationAttente;
                    // The inner query groups by delivery, branch, localisation and dtl.ligne. Exp
                    // gives this localisation its share of the branch's shipped quantity: with 6
                    // delivered here, 4 elsewhere in the branch and 5 shipped, Exp is 5 * 6 / 10 =
                    // 3, while ExpedieTotal stays 5. Exp = ExpedieTotal therefore keeps a group
                    // only when its delivered quantity is the branch's whole for that line, or
                    // when both are 0 because no livraison_traite row exists. For example, 10
                    // delivered and 4 shipped at a single localisation gives Exp 4 and passes. The
                    // outer query then sums by IdStock, and a null stock id counts as 0.
                    cmd.CommandText = "SELECT IdSuc, IdLoc, Loc, SUM(Livre), SUM(Exp),IdStock " +
                                      "FROM (SELECT loc.idsuccursale IdSuc, ls.idlocalisation IdLoc, loc.nometagere Loc, dtl.ligne Ligne, ll.idlivraison IdLiv,ifnull(dtl.idstock,0) IdStock, SUM(CAST(ll.qte_livree AS DECIMAL (10 , 4 ))) Livre, IFNULL((SELECT CAST(lt.qte_reelle_livre AS DECIMAL (10 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale ), 0) ExpedieTotal, IFNULL((SELECT CAST(lt.qte_reelle_livre * (SUM(CAST(ll.qte_livree AS DECIMAL (10 , 4 ))) / (SELECT SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (10 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale ), 0) Exp FROM transactions_detail AS dtl JOIN livraisons_localisation AS ll ON ll.iddetail_transac = dtl.idtransactions_detail JOIN livraisons AS l ON l.idlivraisons = ll.idlivraison AND l.statut <> 0 AND l.statut <> @enAtt JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock JOIN localisation AS loc ON loc.id = ls.idlocalisation WHERE loc.Id = @idLoc and ll.qte_livree >= 0  GROUP BY ll.idlivraison , loc.idsuccursale , ls.idlocalisation,dtl.ligne HAVING Livre - Exp <> 0 and Exp = ExpedieTotal) x GROUP BY IdStock";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<StructLivraisonNonExpedie> lstResultat = new List<StructLivraisonNonExpedie>();
                    while (r.Read())
                    {
                        StructLivraisonNonExpedie struc = new StructLivraisonNonExpedie();
                        // Each column is tested for null before it is read, so a null leaves that
                        // field as the new instance has it.
                        if (!r.IsDBNull(0))
                            struc.IdSuccursale = r.GetInt32(0);
                        if (!r.IsDBNull(1))
                            struc.IdLocalisation = r.GetInt32(1);
                        if (!r.IsDBNull(2))
                            struc.Localisation = r.GetString(2);
                        decimal qteLiv = 0;
                        decimal qteExpedie = 0;
                        if (!r.IsDBNull(3))
                            qteLiv = r.GetDecimal(3);
                        if (!r.IsDBNull(4))
                            qteExpedie = r.GetDecimal(4);
                        // With Livre 10 and Exp 4, the quantity still to ship is 6; a null in
                        // either sum counts as 0.
                        struc.QteNonExpedie = qteLiv - qteExpedie;
                        if (!r.IsDBNull(5))
                            struc.IdStock = r.GetInt32(5);
                        lstResultat.Add(struc);
                    }
                    // These steps run only when reading ends without an exception; otherwise only
                    // the disposal of Connexion by the using block runs. Clearing leaves the
                    // command without the parameters added above.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResultat;
                }
            }
            /// <summary>
            /// Gives the same kind of total for one product across every localisation. Rows are
            /// summed per branch and localisation with no stock id. The method uses the default
            /// Connexion and looks up the excluded status itself.
            /// </summary>
            public List<StructLivraisonNonExpedie> GetLstLivraisonNonExpedieParIdProduit(int idProduit)
			{
				using (Connexion db = new Connexion(true))
				{
					MySqlCommand cmd = db.MySqlCommande;
					cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
					// The excluded status is the Id of the entry in LstStatutInstallation whose
					// Numero is 1.
					cmd.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;
					// Here the inner groups are per delivery, branch, localisation and transaction
					// line. A group is kept whenever Livre - Exp is not 0, with no comparison
					// against the full shipped quantity. The denominator counts a delivery row
					// when its localisation is in the shipped branch or has a null branch; rows of
					// other branches count 0. For example, 3 and 7 delivered in one branch plus 5
					// in another, with 4 shipped by the first branch, give Exp values of 1.2 and
					// 2.8. Loc is not aggregated because it follows IdLoc.
					cmd.CommandText = "select IdSuc, IdLoc, Loc, sum(Livre), sum(Exp) from (select loc.idsuccursale IdSuc, ls.idlocalisation IdLoc, loc.nometagere Loc, sum(cast(ll.qte_livree as decimal(12,4))) Livre, ifnull((select cast(lt.qte_reelle_livre * (sum(cast(ll.qte_livree as decimal(12,4))) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac) ) as decimal(12,4)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0) Exp from transactions_detail as dtl join livraisons_localisation as ll on ll.iddetail_transac = dtl.idtransactions_detail join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> 0 and l.statut <> @enAtt join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation  where dtl.idproduit = @idProd and ll.qte_livree >= 0  group by ll.idlivraison, loc.idsuccursale, ls.idlocalisation, ll.iddetail_transac having Livre - Exp <> 0) x group by IdSuc, IdLoc;";
					cmd.Connection.Open();
					MySqlDataReader r = cmd.ExecuteReader();
					List<StructLivraisonNonExpedie> lstResultat = new List<StructLivraisonNonExpedie>();
					while (r.Read())
					{
						StructLivraisonNonExpedie struc = new StructLivraisonNonExpedie();
						if (!r.IsDBNull(0))
							struc.IdSuccursale = r.GetInt32(0);
						if (!r.IsDBNull(1))
							struc.IdLocalisation = r.GetInt32(1);
						if (!r.IsDBNull(2))
							struc.Localisation = r.GetString(2);
						decimal qteLiv = 0;
                        decimal qteExpedie = 0;
                        if (!r.IsDBNull(3))
                            qteLiv = r.GetDecimal(3);
                        if (!r.IsDBNull(4))
                            qteExpedie = r.GetDecimal(4);
                        // This is the amount left to ship at this branch and localisation, summed
                        // over all the product's deliveries and lines.
                        struc.QteNonExpedie = qteLiv - qteExpedie;
                        lstResultat.Add(struc);
					}
					cmd.Connection.Close();
					cmd.Parameters.Clear();
					return lstResultat;
				}
			}
            /// <summary>
            /// Lists, for one stock id, each delivery line that is still not fully shipped, one row
            /// per delivery, localisation and transaction line. A positive idSucc limits the rows
            /// to one branch; zero or less keeps every branch.
            /// </summary>
            public List<Transaction.VMLivraison> GetLstLivraisonNonExpedieDetailleParStock(int idStck, int idSucc)
            {
                using (Connexion db = new Connexion(true))
                {
                    MySqlCommand cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;
                    // The parameter and the SQL that uses it are added under the same test, so the
                    // text never refers to a parameter that was not bound.
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // The column order must match the positional arguments of the VMLivraison
                    // constructor below. Column 2 becomes 0001-01-01 when the delivery has no
                    // occurrence. Column 6 joins with commas the names of the localisations
                    // recorded in livraison_traite for this line and branch, or is empty when
                    // there are none. Columns 7 and 8 share out the prepared and shipped
                    // quantities the same way Exp does, but without decimal casts.
                    cmd.CommandText = "select ll.idlivraison, l.numero, ifnull(occLiv.date, '0001-01-01') DateLivraison, l.date DateInstallation, loc.nometagere Loc, sum(ll.qte_livree) Livre, ifnull((select group_concat(cp.nometagere separator ', ') from livraison_traite as lt join localisation as cp on cp.id = lt.idlocalisation where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac  and lt.idsuccursale = loc.idsuccursale), ''), ifnull((select lt.qte_reelle_prepare * (sum(ll.qte_livree) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,ll2.qte_livree,if(loc2.idsuccursale is null,ll2.qte_livree,0))) from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0), ifnull((select lt.qte_reelle_livre * (sum(ll.qte_livree) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,ll2.qte_livree,if(loc2.idsuccursale is null,ll2.qte_livree,0))) from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0) Exp, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, ifnull(um.codefr, '') " +
                        "from transactions_detail as dtl " +
                        "join livraisons_localisation as ll on ll.iddetail_transac = dtl.idtransactions_detail " +
                        "join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> 0 and l.statut <> @enAtt " +
                        "left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison " +
                        "join typeentite as ty on ty.id = l.statut " +
                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                        "join localisation as loc on loc.id = ls.idlocalisation ";
                    // This text extends the ON clause of the localisation join, so it must be
                    // appended right after that join and before the unite_vente join. Because the
                    // join is inner, it drops localisations of other branches.
                    if (idSucc > 0)
                        cmd.CommandText += "and loc.idsuccursale = @idSucc ";
                    // Exp is rounded to 4 places before it is compared with Livre. unite_vente is
                    // left-joined, so a line without a unit still appears with an empty code.
                    cmd.CommandText += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                        "where dtl.idstock = @idStck and ll.qte_livree >= 0  group by ll.idlivraison, ls.idlocalisation, ll.iddetail_transac having Livre - round(Exp,4) <> 0;";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<Transaction.VMLivraison> lstResultat = new List<Transaction.VMLivraison>();
                    while (r.Read())
                    {
                        // Columns 6 and 11 are wrapped in ifnull in the query, so they always hold
                        // a string when GetString reads them.
                        lstResultat.Add(new Transaction.VMLivraison(r.GetInt32(0), r.GetString(1), r.GetDateTime(2), r.GetDateTime(3),
                            r.GetString(4), r.GetDecimal(5), r.GetString(6), r.GetDecimal(7), r.GetDecimal(8),
                            r.GetString(9), r.GetString(10), r.GetString(11)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResultat;
                }
            }

             /// <summary>
             /// Returns the same rows as the non-mobile method, plus delivery type, transaction
             /// line, localisation-stock and localisation ids. The caller supplies the excluded
             /// status and the connection target, and display texts are built in the language that
             /// estanglais selects.
             /// </summary>
             public List<Transaction.VMLivraison> GetLstLivraisonNonExpedieDetailleParStockMobile(int idStck, int idSucc, int idStatutInstallationAttente,
                 bool estanglais, string database = null, string address = null)
            {
               
                using (Connexion db = new Connexion(database,address, true))
                {
                    
                    MySqlCommand cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = idStatutInstallationAttente;
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // The query matches the non-mobile one, with l.type, ll.iddetail_transac,
                    // ll.idlocalisation_stock and loc.Id appended as columns 12 to 15.
                    cmd.CommandText = "select ll.idlivraison, l.numero, ifnull(occLiv.date, '0001-01-01') DateLivraison, l.date DateInstallation, loc.nometagere Loc, sum(ll.qte_livree) Livre, ifnull((select group_concat(cp.nometagere separator ', ') from livraison_traite as lt join localisation as cp on cp.id = lt.idlocalisation where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac  and lt.idsuccursale = loc.idsuccursale), ''), ifnull((select lt.qte_reelle_prepare * (sum(ll.qte_livree) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,ll2.qte_livree,if(loc2.idsuccursale is null,ll2.qte_livree,0))) from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0), ifnull((select lt.qte_reelle_livre * (sum(ll.qte_livree) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,ll2.qte_livree,if(loc2.idsuccursale is null,ll2.qte_livree,0))) from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0) Exp, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, ifnull(um.codefr, ''),l.type,ll.iddetail_transac,ll.idlocalisation_stock,loc.Id " +
                    "from transactions_detail as dtl " +
                    "join livraisons_localisation as ll on ll.iddetail_transac = dtl.idtransactions_detail " +
                    "join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> 0 and l.statut <> @enAtt " +
                    "left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison " +
                    "join typeentite as ty on ty.id = l.statut " +
                    "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                    "join localisation as loc on loc.id = ls.idlocalisation ";
                    // As in the non-mobile method, this text must stay between the localisation
                    // join and the unite_vente join.
                    if (idSucc > 0)
                        cmd.CommandText += "and loc.idsuccursale = @idSucc ";
                    cmd.CommandText += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                        "where dtl.idstock = @idStck and ll.qte_livree >= 0  group by ll.idlivraison, ls.idlocalisation, ll.iddetail_transac having Livre - round(Exp,4) <> 0;";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<Transaction.VMLivraison> lstResultat = new List<Transaction.VMLivraison>();
                    while (r.Read())
                    {
                        Transaction.VMLivraison vm = new Transaction.VMLivraison(r.GetInt32(0), r.GetString(1), r.GetDateTime(2), r.GetDateTime(3),
                            r.GetString(4), r.GetDecimal(5), r.GetString(6), r.GetDecimal(7), r.GetDecimal(8),
                            r.GetString(9), r.GetString(10), r.GetString(11));
                        // The query yields 0001-01-01 when no occurrence exists, and in that case
                        // DateLivraisonMobile is not set here.
                        if (vm.DateLivraison.Date != new DateTime(1, 1, 1).Date)
                            vm.DateLivraisonMobile = vm.DateLivraison.ToShortDateString();
                        vm.DateInstallationMobile = vm.Date.ToShortDateString();
                        vm.LocalisationMobile = vm.Localisation;
                        vm.QteLivreeVendeurMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteLivreParVendeur), vm.UM);
                        vm.EmplacementCPMobile = vm.EmplCommPrep;
                        vm.QtePrepareMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QtePrepare), vm.UM);
                        vm.QteExpedieMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteExpedie), vm.UM);
                        // With 10 delivered, 4 shipped and unit code pc, this text is 6 as
                        // formatted by Methodes.DecimalToString, then a space, then pc.
                        vm.QteNonExpedieeMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteLivreParVendeur - vm.QteExpedie), vm.UM);
                        vm.StatutMobile = estanglais ? vm.StatutAn : vm.StatutFr;
                        // Column 12 is the delivery type. Type 2 shows the delivery date and any
                        // other type shows the installation date, so a type-2 delivery without an
                        // occurrence gets 0001-01-01.
                        if (r.GetInt16(12) == 2)
                        {
                            vm.DateMobile = vm.DateLivraison;
                        }
                        else
                        {
                            vm.DateMobile = vm.Date;
                        }
                        // These three ids are inner-join keys in the query, so a returned row
                        // never has them null.
                        vm.IdLigneTransaction = r.GetInt32(13);
                        vm.IdLocStock = r.GetInt32(14);
                        vm.IdLocalisation = r.GetInt32(15);
                        lstResultat.Add(vm);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResultat;
                }
            }

            /// <summary>
            /// Extends the mobile list with the seller's name and the localisation recorded in
            /// livraison_traite. It keeps only localisations whose Type is one of three bound
            /// values.
            /// </summary>
            public List<Transaction.VMLivraison> GetLstLivraisonNonExpedieDetailleParStockMobileExclureCommande(int idStck, int idSucc, int idStatutInstallationAttente,
                 bool estanglais, string database = null, string address=null)
            {

                using (Connexion db = new Connexion(database, address, true))
                {

                    MySqlCommand cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = idStatutInstallationAttente;
                    // These three values are the only localisation Type values that the
                    // localisation join accepts.
                    cmd.Parameters.Add("@localisation", MySqlDbType.Int16).Value = 0;
                    cmd.Parameters.Add("@commandeprep", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@retour", MySqlDbType.Int16).Value = 4;
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // The text ends inside the last column's subquery, which the next lines
                    // complete with a branch condition and close with "), 0)"; changing that order
                    // leaves the SQL unbalanced. Unlike the other detailed queries, the
                    // localisation-names column has no branch condition, so it lists names from
                    // every branch's livraison_traite row for the line. Amounts are cast to
                    // decimal(12, 4).
                    cmd.CommandText = "select ll.idlivraison, l.numero, ifnull(occLiv.date, '0001-01-01') DateLivraison, l.date DateInstallation, loc.nometagere Loc, sum(cast(ll.qte_livree as decimal(12, 4))) Livre, ifnull((select group_concat(cp.nometagere separator ', ') from livraison_traite as lt join localisation as cp on cp.id = lt.idlocalisation where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac), ''), ifnull((select cast(lt.qte_reelle_prepare * (sum(cast(ll.qte_livree as decimal(12, 4))) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) as decimal(12, 4)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0), ifnull((select cast(lt.qte_reelle_livre * (sum(cast(ll.qte_livree as decimal(12, 4))) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) as decimal(12, 4)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0) Exp, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, ifnull(um.codefr, ''),l.type,ll.iddetail_transac,ll.idlocalisation_stock,loc.Id ,concat(u.prenom, ' ', u.nom), ifnull((select lt.idlocalisation from livraison_traite as lt join localisation as cp on cp.id = lt.idlocalisation where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac ";
                    // When a branch is given, the recorded localisation must belong to it.
                    // Otherwise lt's branch must match the branch of the delivered localisation.
                    if (idSucc > 0)
                        cmd.CommandText += " and cp.idsuccursale = @idSucc ";
                    else
                        cmd.CommandText += " and lt.idsuccursale = loc.idsuccursale ";
                    // Column 17 falls back to 0 when no livraison_traite row matches. The
                    // transactions and usager joins are inner, so a line whose transaction or
                    // seller has no row is dropped.
                    cmd.CommandText += "), 0) " +
                    "from transactions_detail as dtl " +
                    "join livraisons_localisation as ll on ll.iddetail_transac = dtl.idtransactions_detail " +
                    "join transactions as t on t.idtransactions = dtl.idtransaction " +
                    "join usager as u on u.Id = t.idusager_vendeur " +
                    "join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> 0 and l.statut <> @enAtt " +
                    "left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison " +
                    "join typeentite as ty on ty.id = l.statut " +
                    "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                    "join localisation as loc on loc.id = ls.idlocalisation and (loc.Type =  @localisation or loc.Type = @commandeprep or loc.Type = @retour) ";
                    if (idSucc > 0)
                        cmd.CommandText += "and loc.idsuccursale = @idSucc ";
                    cmd.CommandText += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                        "where dtl.idstock = @idStck and ll.qte_livree >= 0  group by ll.idlivraison, ls.idlocalisation, ll.iddetail_transac having Livre - round(Exp,4) <> 0;";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<Transaction.VMLivraison> lstResultat = new List<Transaction.VMLivraison>();
                    while (r.Read())
                    {
                        Transaction.VMLivraison vm = new Transaction.VMLivraison(r.GetInt32(0), r.GetString(1), r.GetDateTime(2), r.GetDateTime(3),
                            r.GetString(4), r.GetDecimal(5), r.GetString(6), r.GetDecimal(7), r.GetDecimal(8),
                            r.GetString(9), r.GetString(10), r.GetString(11));
                        // Dates here use the long format, while the other mobile method uses the
                        // short one.
                        if (vm.DateLivraison.Date != new DateTime(1, 1, 1).Date)
                            vm.DateLivraisonMobile = vm.DateLivraison.ToLongDateString();
                        vm.DateInstallationMobile = vm.Date.ToLongDateString();
                        vm.LocalisationMobile = vm.Localisation;
                        vm.QteLivreeVendeurMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteLivreParVendeur), vm.UM);
                        vm.EmplacementCPMobile = vm.EmplCommPrep;
                        vm.QtePrepareMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QtePrepare), vm.UM);
                        vm.QteExpedieMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteExpedie), vm.UM);
                        vm.QteNonExpedieeMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteLivreParVendeur - vm.QteExpedie), vm.UM);
                        // The amount left to ship is also kept as a number alongside its display
                        // text.
                        vm.QteNonExpedieDecimal = vm.QteLivreParVendeur - vm.QteExpedie;
                        vm.StatutMobile = estanglais ? vm.StatutAn : vm.StatutFr;
                        if (r.GetInt16(12) == 2)
                        {
                            vm.DateMobile = vm.DateLivraison;
                        }
                        else
                        {
                            vm.DateMobile = vm.Date;
                        }
                        vm.IdLigneTransaction = r.GetInt32(13);
                        vm.IdLocStock = r.GetInt32(14);
                        vm.IdLocalisation = r.GetInt32(15);
                        // Column 16 is the seller's first and last name joined by a space. Column
                        // 17 is the localisation id taken from livraison_traite, or 0.
                        vm.NomVendeur = r.GetString(16);
                        vm.IdLocalisationPrep = r.GetInt32(17);
                        lstResultat.Add(vm);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResultat;
                }
            }
        }
    }
}
