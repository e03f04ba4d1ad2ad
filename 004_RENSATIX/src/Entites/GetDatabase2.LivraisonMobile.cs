/*
 * Reads and updates delivery data for the mobile side of the delivery class, always through a
 * MySqlCommand supplied by the caller. Every method adds its parameters, sets CommandText,
 * executes, maps the columns by position, then disposes the reader and clears the parameters so
 * the same command can be reused for the next call. The two Traite methods each run a UNION query
 * that returns header rows (Type 0) and location detail rows (Type 1), ordered so that each header
 * comes just before its details. The other methods set the status of related installation
 * occurrences, or read work-order rows from livraisons_bon_de_travail into BonDeTravail objects or
 * quantity sums.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2 
    {
        public partial class Livraison
        {
            #region Mobile

            /// <summary>
            /// Returns the header and location detail rows of one delivery. When idSucc is
            /// positive, it keeps only stock locations of that branch. When
            /// nepasafficherinstallationtasbleaubord is true, it also drops categories whose
            /// aucune_incidence is 1.
            /// </summary>
            public List<LivraisonsLocalisation.Traite> GetLstTraiteParLivraisonMobile(MySqlCommand commande, int idLiv, int idSucc, bool nepasafficherinstallationtasbleaubord, List<RENSATIX.Entites.TypeEntite> lstStatut, List<RENSATIX.Entites.Succursale> lstSucc, bool estanglais, bool provientfeuilleroute)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                // @idSucc is added only when it is positive, and the SQL fragments that use it are
                // appended under the same test. So zero or a negative value means there is no
                // branch filter.
                if (idSucc > 0)
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                // The first UNION branch builds one header row per transaction line and branch,
                // grouped by iddetail_transac and loc2.idsuccursale, and sums qte_livree over all
                // its stock locations. NumeroStock is the stock number when it is above 1,
                // otherwise the product number. Categories with aucune_incidence = 0 are always
                // excluded by the inner join.
                commande.CommandText = 
                    "SELECT * FROM ( " + // select * from subquery
                    "SELECT l.idlivraisons IdLivraison, ll.iddetail_transac IdDetail, IFNULL(lt.idlocalisation, 0) TraiteLoc, IFNULL(lt.qte_reelle_livre,0) QteExp, dtl.ligne Ligne, " + // Header
                    "IF(stck.numero > 1, stck.numero, p.numero) NumeroStock, " +
                    "p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn, IFNULL(loc.nometagere,'') NomEtage, SUM(ll.qte_livree) QteLivree, IFNULL(lt.qte_reelle_prepare,0) QtePreparee, " +
                    "um.codefr CodeFr, " +
                    "loc2.idsuccursale IdSucc, IFNULL(lt.qte_retourne,0) QteRetourne, IFNULL(lt.date_expedie, '0001-01-01') DateExpedie, IFNULL(lt.qte_reelle_complete, 0) QteComplete, '' Localisation, 0 Type," +
                    "stck.contenant_total PcTotal, 0 LocId,ifnull(dtl.idtransactions_ensemble,0), p.categorieproduit, p.largeur,ifnull(loc.idsuccursale,0) IdSuccPrep, 0 TypeLoc " +
                    " from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons " +
                    "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";
                    // This is appended before the next JOIN, so it extends the ON clause of the
                    // inner join on categories and works as a filter.
                    if(nepasafficherinstallationtasbleaubord)
                        commande.CommandText += "and c.aucune_incidence <> 1 ";
                    commande.CommandText += "join stock as stck on stck.id = dtl.idstock join unite_vente as um on p.unitemesureproduit = um.id join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation ";
                // This becomes part of the inner join's ON clause on loc2, so lines stocked in
                // other branches drop out of the header rows.
                if (idSucc > 0)
                    commande.CommandText += "and loc2.idsuccursale = @idSucc ";
                // The livraison_traite row is matched on delivery, line and branch. When there is
                // none, the IFNULLs give zero quantities, date 0001-01-01 and shelf ''. loc is the
                // shelf recorded on the traite row, and it supplies NomEtage and IdSuccPrep.
                commande.CommandText += "left join livraison_traite as lt on lt.idlivraison = @idLiv and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc2.idsuccursale left join localisation as loc on loc.id = lt.idlocalisation where l.idlivraisons = @idLiv ";

                commande.CommandText += "group by ll.iddetail_transac, loc2.idsuccursale ";

                // The second UNION branch gives one detail row per line and stock location,
                // grouped by iddetail_transac and loc.Id. It uses detail_coupe for both
                // descriptions, the shelf name as Localisation, and the location id and type. Its
                // column count and order must match the header branch.
                commande.CommandText += "union all " +
                    "select l.idlivraisons IdLivraison, ll.iddetail_transac IdDetail, 0 TraiteLoc, 0 QteExp, dtl.ligne Ligne, 0 NumeroStock, ll.detail_coupe DescriptionFr, ll.detail_coupe DescriptionAn, " +
                    "'' NomEtage, ll.qte_livree QteLivree, 0 QtePreparee, um.codefr CodeFr, loc.idsuccursale IdSucc, 0 QteRetourne, '0001-01-01' DateExpedie, 0 QteComplete, " +
                    "IFNULL(loc.nometagere,'') Localisation, 1 Type, 0 PcTotal, loc.id LocId,ifnull(dtl.idtransactions_ensemble,0), p.categorieproduit, p.largeur, 0 IdSuccPrep, loc.Type TypeLoc " +
                    "FROM livraisons AS l JOIN livraisons_localisation AS ll ON ll.idlivraison = l.idlivraisons JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";
                    // This is the same category exclusion as the header branch, so that details
                    // are returned only for lines that also get a header.
                    if(nepasafficherinstallationtasbleaubord)
                        commande.CommandText += "and c.aucune_incidence <> 1  ";
                    commande.CommandText += "JOIN unite_vente AS um ON p.unitemesureproduit = um.id JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock JOIN localisation AS loc ON loc.id = ls.idlocalisation ";
                if (idSucc > 0)
                    commande.CommandText += " and loc.idsuccursale = @idSucc ";
                commande.CommandText += " WHERE l.idlivraisons = @idLiv " +
                    "GROUP BY ll.iddetail_transac , loc.Id";

                // Headers and details take IdSucc from the same branch column. Sorting by Ligne,
                // IdDetail, IdSucc and then Type puts each header (Type 0) directly before its
                // detail rows (Type 1).
                commande.CommandText += " ) as x order by Ligne,IdDetail,IdSucc,Type;";

                // The reader must be disposed before the same command runs another statement.
                MySqlDataReader reader = commande.ExecuteReader();
                List<LivraisonsLocalisation.Traite> lstTraite = new List<LivraisonsLocalisation.Traite>( );
                while (reader.Read())
                {
                    // Columns 0 to 15 are passed to the constructor by position, along with two
                    // fixed true flags, and column 23 (IdSuccPrep) is passed last. Any change to
                    // the select list order must be mirrored here.
                    LivraisonsLocalisation.Traite livtraite = new LivraisonsLocalisation.Traite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                        reader.GetDecimal(3), reader.GetInt32(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetDecimal(9), 
                        reader.GetDecimal(10), reader.GetString(11), reader.GetInt32(12), true, reader.GetDecimal(13), reader.GetDateTime(14), reader.GetDecimal(15), true, lstStatut, lstSucc, estanglais, provientfeuilleroute, reader.GetInt32(23));
                    livtraite.Localisation = reader.GetString(16);
                    // Column 17 is the literal 0 or 1 set by each UNION branch, which gives the
                    // row type.
                    livtraite.TypeLine = (LivraisonsLocalisation.Traite.TypeLigne)reader.GetInt16(17);
                    // Status text is cleared on detail rows, so only header rows carry a status.
                    if (livtraite.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail)
                        livtraite.StatutMobile = livtraite.Statut = string.Empty;
                    livtraite.PcTotal = reader.GetDecimal(18);
                    // IdLocalisation is set only on detail rows, because the header branch returns
                    // a literal 0 for LocId.
                    if (livtraite.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail)
                        livtraite.IdLocalisation = reader.GetInt32(19);
                    livtraite.IdTransactionEnsemble = reader.GetInt32(20);
                    livtraite.IdCategorie = reader.GetInt32(21);
                    livtraite.Largeur = reader.GetDecimal(22);
                    // For a detail row, the name of the branch whose numero equals the row's
                    // IdSuccursale is added to the location. For example, shelf "A-12" in branch
                    // "Nord" becomes "A-12 (Nord)". If no branch matches, the shelf name stays as
                    // it is.
                    if (livtraite.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail && !string.IsNullOrWhiteSpace(livtraite.Localisation))
                    {
                        RENSATIX.Entites.Succursale succ = lstSucc.Find(s => s.numero == livtraite.IdSuccursale);
                        if (succ != null)
                            livtraite.Localisation = string.Format("{0} ({1})", livtraite.Localisation, succ.nom);
                    }
                    // Column 24 is 0 on headers and localisation.Type on details. When it is NULL,
                    // TypeLocalisation keeps its value from the constructor.
                    if (!reader.IsDBNull(24))
                        livtraite.TypeLocalisation = (RENSATIX.Entites.Localisation.Type)reader.GetInt16(24);
                    lstTraite.Add(livtraite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstTraite;
            }

            /// <summary>
            /// Gives statut to the other occurrences of assignment idAss that have no other
            /// delivery linked to them and are not in the status with Numero 5 or 6. Only
            /// occurrences dated from dateLiv up to, but not including, the next later occurrence
            /// that has a delivery are changed. If that later occurrence is three days after
            /// dateLiv, only the occurrences in those three days change. If there is none, the
            /// bound is date plus one day, which every row meets.
            /// </summary>
            public void UpdateOccurenceConnexeLivraisons(MySqlCommand commande, int idlivraison, int statut, int idocc, int idass, List<RENSATIX.Entites.TypeEntite> lstStatut, DateTime dateLiv, bool estlivraisonavantinstallation)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idlivraison;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                // lstStatut must contain entries with Numero 5 and 6. If one is missing, Find
                // returns null and reading Id throws.
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 5).Id;
                commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 6).Id;
                commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idass;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idocc;
                commande.Parameters.Add("@dateLiv", MySqlDbType.DateTime).Value = dateLiv;

                // The count subquery skips occurrences that any delivery other than idLiv points
                // to, through either idoccurence or idoccurence_livraison. The MIN over
                // installationoccurence is wrapped in the derived table sub because MySQL does not
                // let an UPDATE read its own target table directly in a subquery.
                commande.CommandText = "update installationoccurence set statut = @statut where id <> @idOcc and idassignation = @idAss " +
                    " and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep " +
                    " and date >= @dateLiv and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @dateLiv and occ.statut<> @ann and occ.statut<> @rep)as sub)" +
                    ",DATE_ADD(date, INTERVAL 1 DAY));"; 

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Returns true when at least one work-order row of the delivery refers to an
            /// installation detail, which means its id is above 0. LIMIT 1 is used because only
            /// existence matters, and the result is read from HasRows without reading any row.
            /// </summary>
            public bool ComporteInstallationDetaille(MySqlCommand commande, int idLiv)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                commande.CommandText = "select * from livraisons_bon_de_travail where idlivraison = @idLiv and idtransactions_installation_detaille > 0 limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();

                bool aRes = reader.HasRows;

                reader.Dispose();
                commande.Parameters.Clear();
                return aRes;
            }
            /// <summary>
            /// Returns the total quantity put on work orders for one installation detail, over all
            /// deliveries.
            /// </summary>
            public decimal GetQteLivreParInsDetaille(MySqlCommand commande, int idInsDtl)
            {
                commande.Parameters.Add("@idInsDtl", MySqlDbType.Int32).Value = idInsDtl;

                commande.CommandText = "select sum(quantite) from livraisons_bon_de_travail where idtransactions_installation_detaille = @idInsDtl;";

                MySqlDataReader reader = commande.ExecuteReader();

                decimal qte = 0;
                // SUM gives NULL when no rows match, so the method returns 0 in that case.
                if (reader.Read() && !reader.IsDBNull(0))
                    qte = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();
                return qte;
            }
            /// <summary>
            /// This is the same total as GetQteLivreParInsDetaille, but summed over the rows linked
            /// to a control detail.
            /// </summary>
            public decimal GetQteLivreParControleIns(MySqlCommand commande, int idInsCtrl)
            {
                commande.Parameters.Add("@idInsCtrl", MySqlDbType.Int32).Value = idInsCtrl;

                commande.CommandText = "select sum(quantite) from livraisons_bon_de_travail where idtransactions_controle_detail = @idInsCtrl;";

                MySqlDataReader reader = commande.ExecuteReader();

                decimal qte = 0;
                if (reader.Read() && !reader.IsDBNull(0))
                    qte = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();
                return qte;
            }

            /// <summary>
            /// Reads one work order by its key, or returns null when there is no such row. Because
            /// of select *, the table's column order decides the mapping. The first four integer
            /// columns go to the constructor, column 4 is the quantity, and columns 5 to 7 are
            /// nullable.
            /// </summary>
            public Transaction.BonDeTravail GetBonDeTravail(MySqlCommand commande, int idBonTravail)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idBonTravail;

                commande.CommandText = "select * from livraisons_bon_de_travail where idlivraisons_bon_de_travail = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                Transaction.BonDeTravail btr = null;
                if (reader.Read())
                {
                    btr = new Transaction.BonDeTravail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                    btr.Quantite = reader.GetDecimal(4);
                    if (!reader.IsDBNull(5))
                        btr.QuantitePrecedente = reader.GetDecimal(5);
                    if (!reader.IsDBNull(6))
                        btr.DetailCoupe = reader.GetString(6);
                    if (!reader.IsDBNull(7))
                        btr.Pieces = reader.GetString(7);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return btr;
            }

            /// <summary>
            /// Retourne une liste des détails de pile précedements livrés pour la ligne de transaction et pour la livraison
            /// </summary>
            public List<Transaction.BonDeTravail> GetLstDetailParIdLigneTransacEtIdLivraison(MySqlCommand commande, int idLigneTransac, int idLiv)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                // The first branch finds the work orders of this delivery that are linked through
                // the line's installation details. The second finds those linked through its
                // control details. UNION ALL keeps both sets, and both read bdt.* so the row
                // layout matches GetBonDeTravail.
                commande.CommandText = "select bdt.* from transactions_installation_detaille insDtl join livraisons_bon_de_travail as bdt on bdt.idtransactions_installation_detaille = insDtl.idtransactions_installation_detaille and bdt.idlivraison = @idLiv where insDtl.idlignetransaction = @idLigneTransac union all" +
                    " select bdt.* from transactions_controle_detail as insCtrl join livraisons_bon_de_travail as bdt on bdt.idtransactions_controle_detail = insCtrl.idtransactions_controle_detail and bdt.idlivraison = @idLiv where insCtrl.idlignetransaction = @idLigneTransac;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<Transaction.BonDeTravail> lstBon = new List<Transaction.BonDeTravail>();
                // The mapping is the same as in GetBonDeTravail, with NULL optional columns left
                // unset.
                while (reader.Read())
                {
                    Transaction.BonDeTravail btr = new Transaction.BonDeTravail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                    btr.Quantite = reader.GetDecimal(4);
                    if (!reader.IsDBNull(5))
                        btr.QuantitePrecedente = reader.GetDecimal(5);
                    if (!reader.IsDBNull(6))
                        btr.DetailCoupe = reader.GetString(6);
                    if (!reader.IsDBNull(7))
                        btr.Pieces = reader.GetString(7);
                    lstBon.Add(btr);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return lstBon;

            }
            /// <summary>
            /// Retourne les détails livrés ou non livrés comme feuille de route, mais qui ne proviennent pas de la production. Utilisé pour l'importation de la production des installations.
            /// </summary>
            public List<Transaction.BonDeTravail> GetLstDetaillePourImportationParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                // The line id is the only filter, so the summed quantities count work orders from
                // every delivery.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                // The columns are: line id, installation detail id (0 in the control branch),
                // control detail id (0 in the installation branch), product id, product number,
                // description, planned quantity, unit code, and quantity already on work orders.
                // Rows are kept when they have no product or category, or a category whose
                // aucune_incidence is 1 or 3.
                commande.CommandText = "select dtl.idtransactions_detail, ins.idtransactions_installation_detaille, 0, ifnull(ins.idproduit,0), " +
                    " ifnull(p2.numero,''), ins.description, ins.quantite, ifnull(um.codefr, ''), " +
                    " ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_installation_detaille = ins.idtransactions_installation_detaille),0), " +
                    " 1 Type, dtl.ligne Ligne from transactions_detail as dtl join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail left join produit as p2 on p2.id = ins.idproduit left join categories as " +
                    " c2 on c2.idcategories = p2.categorieproduit left join unite_vente as um on um.id = ins.idunite_mesure where dtl.idtransactions_detail = @idLigneTransac " +
                    " and (c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) " + //inclou produtis preparer et installation
                    " union all select dtl.idtransactions_detail, 0, ins.idtransactions_controle_detail, ifnull(ins.idproduit,0), " +
                    " ifnull(p2.numero,''), ins.description, ins.quantite, ifnull(um.codefr, ''), ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_controle_detail = ins.idtransactions_controle_detail),0), " +
                    " 1 Type, dtl.ligne Ligne from transactions_detail as dtl join transactions_controle_detail as ins on ins.idlignetransaction = dtl.idtransactions_detail left join produit as p2 on p2.id = ins.idproduit left join categories as " +
                    " c2 on c2.idcategories = p2.categorieproduit left join unite_vente as um on um.id = ins.idunite_mesure where dtl.idtransactions_detail = @idLigneTransac " + 
                    " and(c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) " + //inclou produtis preparer et installation
                    " order by Ligne, Type;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<Transaction.BonDeTravail> lstBon = new List<Transaction.BonDeTravail>();
                // Each row is built with the ten-argument constructor, and the literal 1 in column
                // 9 becomes the line type.
                while (reader.Read())
                    lstBon.Add(new Transaction.BonDeTravail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3),
                        reader.GetString(4), reader.GetString(5), reader.GetDecimal(6), reader.GetString(7), reader.GetDecimal(8), (Transaction.BonDeTravail.TypeLigne)reader.GetInt16(9)));

                reader.Dispose();
                commande.Parameters.Clear();
                return lstBon;
            }

            #endregion

            /// <summary>
            /// Obtenir la liste des traitées de livraisons par localisation pour plusieurs livraisons ayant les même localisation assignée.
            /// </summary>
            public List<LivraisonsLocalisation.Traite> GetLstTraitePourMultipleLivraisons(MySqlCommand commande, List<int> lstIdLivs, int idSucc, bool nepasafficherinstallationtasbleaubord, List<RENSATIX.Entites.TypeEntite> lstStatut, List<RENSATIX.Entites.Succursale> lstSucc, bool estanglais, bool provientfeuilleroute, string database = null, string address = null)
            {
                // There is no @idLiv parameter here. Delivery ids are written into the WHERE text
                // as integers, and the traite join uses each row's own delivery.
                if (idSucc > 0)
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                // Unlike the single-delivery query, prepared, returned and completed quantities
                // are summed. The header rows are grouped later by dtl.idstock only, so lines
                // sharing a stock merge into one header across all the listed deliveries. Column
                // 25, STOCKID, is added to both branches.
                commande.CommandText =
                    "SELECT * FROM ( " + // select * from subquery
                    "SELECT l.idlivraisons IdLivraison, ll.iddetail_transac IdDetail, IFNULL(lt.idlocalisation, 0) TraiteLoc, IFNULL(lt.qte_reelle_livre,0) QteExp, dtl.ligne Ligne, " + // Header
                    "IF(stck.numero > 1, stck.numero, p.numero) NumeroStock, " +
                    "p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn, IFNULL(loc.nometagere,'') NomEtage, SUM(ll.qte_livree) QteLivree, sum(IFNULL(lt.qte_reelle_prepare,0)) QtePreparee, " +
                    "um.codefr CodeFr, " +
                    "loc2.idsuccursale IdSucc, sum(IFNULL(lt.qte_retourne,0)) QteRetourne, IFNULL(lt.date_expedie, '0001-01-01') DateExpedie, sum(IFNULL(lt.qte_reelle_complete, 0)) QteComplete, '' Localisation, 0 Type," +
                    "stck.contenant_total PcTotal, 0 LocId,ifnull(dtl.idtransactions_ensemble,0), p.categorieproduit, p.largeur,ifnull(loc.idsuccursale,0) IdSuccPrep, 0 TypeLoc, dtl.idstock STOCKID " +
                    " from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons " +
                    "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";
                if (nepasafficherinstallationtasbleaubord)
                    commande.CommandText += "and c.aucune_incidence <> 1 ";
                commande.CommandText += "join stock as stck on stck.id = dtl.idstock join unite_vente as um on p.unitemesureproduit = um.id join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation ";
                if (idSucc > 0)
                    commande.CommandText += "and loc2.idsuccursale = @idSucc ";
                commande.CommandText += "left join livraison_traite as lt on lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc2.idsuccursale left join localisation as loc on loc.id = lt.idlocalisation";

                string where = string.Empty;
                // For ids 12 and 15 this builds " where l.idlivraisons = 12 or l.idlivraisons =
                // 15". With an empty list, where stays empty and neither branch is limited to any
                // delivery.
                foreach (int id in lstIdLivs)
                {
                    if (string.IsNullOrWhiteSpace(where))
                        where += " where l.idlivraisons = " + id;
                    else
                        where += " or l.idlivraisons = " + id;
                }

                // The same where text is appended to both UNION branches, so headers and details
                // cover the same deliveries.
                commande.CommandText += where;
                commande.CommandText += " group by dtl.idstock ";

                // The detail branch sums qte_livree here because its rows are grouped by stock and
                // location over several deliveries.
                commande.CommandText += "union all " +
                    "select l.idlivraisons IdLivraison, ll.iddetail_transac IdDetail, 0 TraiteLoc, 0 QteExp, dtl.ligne Ligne, 0 NumeroStock, ll.detail_coupe DescriptionFr, ll.detail_coupe DescriptionAn, " +
                    "'' NomEtage, sum(ll.qte_livree) QteLivree, 0 QtePreparee, um.codefr CodeFr, loc.idsuccursale IdSucc, 0 QteRetourne, '0001-01-01' DateExpedie, 0 QteComplete, " +
                    "IFNULL(loc.nometagere,'') Localisation, 1 Type, 0 PcTotal, loc.id LocId,ifnull(dtl.idtransactions_ensemble,0), p.categorieproduit, p.largeur,0 IdSuccPrep, loc.Type TypeLoc, dtl.idstock STOCKID " +
                    "FROM livraisons AS l JOIN livraisons_localisation AS ll ON ll.idlivraison = l.idlivraisons JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";
                if (nepasafficherinstallationtasbleaubord)
                    commande.CommandText += "and c.aucune_incidence <> 1  ";
                commande.CommandText += "JOIN unite_vente AS um ON p.unitemesureproduit = um.id JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock JOIN localisation AS loc ON loc.id = ls.idlocalisation ";
                if (idSucc > 0)
                    commande.CommandText += " and loc.idsuccursale = @idSucc ";
                commande.CommandText += where;
                // This gives one detail row per stock and location, added up across the listed
                // deliveries.
                commande.CommandText += " GROUP BY dtl.idstock , loc.Id";

                // Sorting by STOCKID and then Type puts each stock's header row before its
                // location detail rows.
                commande.CommandText += " ) as x order by STOCKID,Type;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<LivraisonsLocalisation.Traite> lstTraite = new List<LivraisonsLocalisation.Traite>();
                while (reader.Read())
                {
                    // This is the same positional mapping as in GetLstTraiteParLivraisonMobile, so
                    // both select lists must keep columns 0 to 24 in the same order.
                    LivraisonsLocalisation.Traite livtraite = new LivraisonsLocalisation.Traite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                        reader.GetDecimal(3), reader.GetInt32(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetDecimal(9),
                        reader.GetDecimal(10), reader.GetString(11), reader.GetInt32(12), true, reader.GetDecimal(13), reader.GetDateTime(14), reader.GetDecimal(15), true, lstStatut, lstSucc, estanglais, provientfeuilleroute, reader.GetInt32(23));
                    livtraite.Localisation = reader.GetString(16);
                    livtraite.TypeLine = (LivraisonsLocalisation.Traite.TypeLigne)reader.GetInt16(17);
                    if (livtraite.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail)
                        livtraite.StatutMobile = livtraite.Statut = string.Empty;
                    livtraite.PcTotal = reader.GetDecimal(18);
                    if (livtraite.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail)
                        livtraite.IdLocalisation = reader.GetInt32(19);
                    livtraite.IdTransactionEnsemble = reader.GetInt32(20);
                    livtraite.IdCategorie = reader.GetInt32(21);
                    livtraite.Largeur = reader.GetDecimal(22);
                    if (livtraite.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail && !string.IsNullOrWhiteSpace(livtraite.Localisation))
                    {
                        RENSATIX.Entites.Succursale succ = lstSucc.Find(s => s.numero == livtraite.IdSuccursale);
                        if (succ != null)
                            livtraite.Localisation = string.Format("{0} ({1})", livtraite.Localisation, succ.nom);
                    }
                    if (!reader.IsDBNull(24))
                        livtraite.TypeLocalisation = (RENSATIX.Entites.Localisation.Type)reader.GetInt16(24);
                    // Column 25 carries dtl.idstock, which groups the rows. It is copied to
                    // IdStock only when it is not NULL.
                    if(!reader.IsDBNull(25))
                        livtraite.IdStock = reader.GetInt32(25);
                    lstTraite.Add(livtraite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstTraite;
            }
        }
    }
}
