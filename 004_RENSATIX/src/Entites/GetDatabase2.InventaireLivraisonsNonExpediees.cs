/*
 * Finds delivery lines whose delivered quantity has not been fully shipped, and sums stock
 * quantities per branch, from MySQL tables. Each method takes a MySqlCommand from the caller, adds
 * its parameters, builds CommandText, reads the rows into view models or structs, then disposes
 * the reader and clears the parameters so the same command can be reused by the next call. Shipped
 * and prepared quantities are prorated in SQL: the quantity recorded in livraison_traite for a
 * branch is multiplied by this group's share of that delivery line's delivered total. Groups where
 * delivered minus shipped is zero are dropped by the HAVING clause.
 */
using WELMEVEX;
using ClosedXML.Excel;
using ControlesRensatix;
using DevExpress.Drawing;
using DevExpress.XtraExport;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MySqlConnector;
using MySqlConnector.Authentication;
using Newtonsoft.Json;
using RENSATIX.Entites;
using Syncfusion.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net.Mime;
using MailKit.Security;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Inventaire
        {
            /// <summary>
            /// Returns the unshipped delivery groups of one stock, one entry per delivery, stock
            /// location and transaction line, optionally limited to one branch. The command must
            /// arrive without parameters of these names, because they are added without clearing
            /// first.
            /// </summary>
            public List<VMLivraison> GetLstLivraisonNonExpedieDetailleParStockMobileExclureCommande(MySqlCommand commande, int idStck, int idSucc, int idStatutInstallationAttente, Boolean estanglais)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = idStatutInstallationAttente;
                // These three values limit loc.Type to 0, 1 and 4 in the join below; they are
                // bound as parameters rather than written into the SQL text.
                commande.Parameters.Add("@localisation", MySqlDbType.Int16).Value = 0;
                commande.Parameters.Add("@commandeprep", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@retour", MySqlDbType.Int16).Value = 4;
                // @idSucc is only bound when idSucc is above zero, and the SQL text that refers to
                // it is only appended under the same test, so the two checks must stay in step;
                // with zero or a negative id no branch filter applies.
                if (idSucc > 0)
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                // Column order matters because the reader reads by index: 0 to 11 feed the
                // VMLivraison constructor, 12 is l.type, 13 to 16 are ids and the seller name, and
                // 17 is the preparation location id. A missing delivery occurrence yields
                // '0001-01-01', which is tested later as a sentinel. Column 6 joins every
                // livraison_traite location name for this delivery and line with commas, or gives
                // '' when there is none.
                commande.CommandText = "select ll.idlivraison, l.numero, ifnull(occLiv.date, '0001-01-01') DateLivraison, l.date DateInstallation, loc.nometagere Loc, " +
                                        "sum(cast(ll.qte_livree as decimal(12, 4))) Livre, ifnull((select group_concat(cp.nometagere separator ', ') from livraison_traite as lt join localisation as cp on cp.id = lt.idlocalisation " +
                                        "where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac), ''), " +
                                        "ifnull((select cast(lt.qte_reelle_prepare * (sum(cast(ll.qte_livree as decimal(12, 4))) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) " +
                                        "from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation " +
                                        "where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) as decimal(12, 4)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac " +
                                        "and lt.idsuccursale = loc.idsuccursale),0), " +
                                        "ifnull((select cast(lt.qte_reelle_livre * (sum(cast(ll.qte_livree as decimal(12, 4))) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) " +
                                        "from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation " +
                                        "where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) as decimal(12, 4)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac " +
                                        "and lt.idsuccursale = loc.idsuccursale),0) Exp, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, " +
                                        "ifnull(um.codefr, ''),l.type,ll.iddetail_transac,ll.idlocalisation_stock,loc.Id ,concat(u.prenom, ' ', u.nom), " +
                                        "ifnull((select lt.idlocalisation from livraison_traite as lt join localisation as cp on cp.id = lt.idlocalisation where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac ";
                // With a branch given, the preparation location id in column 17 comes only from
                // locations of that branch.
                if (idSucc > 0)
                    commande.CommandText += " and cp.idsuccursale = @idSucc ";
                // Deliveries with status 0 or the waiting status are left out; typeentite gives
                // the French and English status text, and usager gives the seller name shown in
                // column 16.
                commande.CommandText += "), 0) from transactions_detail as dtl " +
                                        "join livraisons_localisation as ll on ll.iddetail_transac = dtl.idtransactions_detail " +
                                        "join transactions as t on t.idtransactions = dtl.idtransaction " +
                                        "join usager as u on u.Id = t.idusager_vendeur " +
                                        "join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> 0 and l.statut <> @enAtt " +
                                        "left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison " +
                                        "join typeentite as ty on ty.id = l.statut join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                        "join localisation as loc on loc.id = ls.idlocalisation and (loc.Type =  @localisation or loc.Type = @commandeprep or loc.Type = @retour) ";
                // Keeps only stock locations of the requested branch.
                if (idSucc > 0)
                    commande.CommandText += "and loc.idsuccursale = @idSucc ";
                // Grouping is per delivery, location and transaction line. Exp is rounded to 4
                // places before the comparison, so a prorated value such as 2.99999 against a
                // delivered 3.0000 counts as fully shipped and the row is dropped.
                commande.CommandText += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                        "where dtl.idstock = @idStck and ll.qte_livree >= 0  group by ll.idlivraison, ls.idlocalisation, ll.iddetail_transac having Livre - round(Exp,4) <> 0;";

                // Any reader left open on the connection must be closed before this runs, since a
                // connection carries one open reader at a time.
                MySqlDataReader reader = commande.ExecuteReader();
                List<VMLivraison> lst = new List<VMLivraison>();

                while (reader.Read())
                {
                    // Indices 0 to 11 must match the SELECT order above; a NULL in any of them
                    // would make these typed getters throw, which is why the SQL wraps the
                    // nullable ones in IFNULL.
                    VMLivraison vm = new VMLivraison(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2), reader.GetDateTime(3), reader.GetString(4), reader.GetDecimal(5), reader.GetString(6),
                                                    reader.GetDecimal(7), reader.GetDecimal(8), reader.GetString(9), reader.GetString(10), reader.GetString(11));
                    // The '0001-01-01' sentinel means no delivery occurrence; DateLivraisonMobile
                    // is then left unset instead of showing that date.
                    if (vm.DateLivraison.Date != new DateTime(1, 1, 1).Date)
                        vm.DateLivraisonMobile = vm.DateLivraison.ToLongDateString();
                    vm.DateInstallationMobile = vm.Date.ToLongDateString();
                    vm.LocalisationMobile = vm.Localisation;
                    // The mobile fields hold display text of the form "quantity unit", built with
                    // Methodes.DecimalToString and the unit code from column 11.
                    vm.QteLivreeVendeurMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteLivreParVendeur), vm.UM);
                    vm.EmplacementCPMobile = vm.EmplCommPrep;
                    vm.QtePrepareMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QtePrepare), vm.UM);
                    vm.QteExpedieMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteExpedie), vm.UM);
                    // Unshipped quantity is delivered by the seller minus shipped; for example 10
                    // delivered and 3 shipped gives "7" followed by the unit, and 7 in the decimal
                    // field below.
                    vm.QteNonExpedieeMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteLivreParVendeur - vm.QteExpedie), vm.UM);
                    vm.QteNonExpedieDecimal = vm.QteLivreParVendeur - vm.QteExpedie;
                    vm.StatutMobile = estanglais ? vm.StatutAn : vm.StatutFr;
                    // Column 12 is l.type: when it is 2 the list date is the delivery occurrence
                    // date, otherwise it is vm.Date.
                    if (reader.GetInt16(12) == 2)
                    {
                        vm.DateMobile = vm.DateLivraison;
                    }
                    else
                    {
                        vm.DateMobile = vm.Date;
                    }
                    // Columns 13 to 17 carry the transaction line, the stock location row, the
                    // location, the seller name and the preparation location (0 when none).
                    vm.IdLigneTransaction = reader.GetInt32(13);
                    vm.IdLocStock = reader.GetInt32(14);
                    vm.IdLocalisation = reader.GetInt32(15);
                    vm.NomVendeur = reader.GetString(16);
                    vm.IdLocalisationPrep = reader.GetInt32(17);
                    lst.Add(vm);
                }

                // The reader is disposed and the parameters cleared so the caller can run another
                // query on the same command and connection.
                reader.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Returns the quantity of one stock held in locations of type 5 of one branch, as the
            /// sum of localisationstock.quantite. SUM yields NULL when no row matches, and the
            /// IsDBNull check turns that into 0.
            /// </summary>
            public decimal GetQteEnTransfertParStckEtSucc(MySqlCommand commande, int idStck, int idSucc)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.CommandText = "select sum(ls.quantite) " +
                                        "from localisationstock as ls " +
                                        "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.type = 5 where ls.idstock = @idStck;";

                MySqlDataReader reader = commande.ExecuteReader();
                decimal d = 0;

                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        d = reader.GetDecimal(0);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return d;
            }
            public List<frmRechercheInv3.Stock> GetLstStockParProduitEtSucc(MySqlCommand commande, int idProd, int idSucc, bool avecQteEnMain, bool avecQteEnReserve, bool avecQteEnCommande, bool avecQteDispo, bool vendusEnLigneSeulement, bool vendusEnLotSeulement)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.CommandText = "select @idSucc Succ, stck.id, stck.numero NumStck, stck.lotteinture, ifnull((select group_concat(l.nometagere separator ', ') from localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.quantite <> 0 and ls.idstock = stck.id and l.idsuccursale = @idSucc), '') " +
                                        ", ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.idstock = stck.id and l.idsuccursale = @idSucc), 0) EnMain " +
                                        ", ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = stck.id and p.idsuccursale = @idSucc), 0) Reserve " +
                                        ", ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @idSucc and dtl.service = 0 and dtl.est_backorder <> 3), 0) Commande " +
                                        ", stck.prixdetail, f.nom, stck.prix_liquidation, 1 Type " +
                                        "from stock as stck " +
                                        "left join fournisseur_s as f on f.numero = stck.fournisseur " +
                                        "where stck.idproduit = @idProd ";
                if (vendusEnLigneSeulement)
                    commande.CommandText += "and stck.en_ligne = 1 ";
                if (vendusEnLotSeulement)
                    commande.CommandText += "and stck.vend_en_lot = 1 ";
                // The chosen tests are joined with OR in a HAVING clause that refers to the select
                // aliases. Example: avecQteEnMain and avecQteDispo give "having ifnull(EnMain,0)
                // != 0 or ifnull(EnMain,0) - ifnull(Reserve,0) + ifnull(Commande,0) > 0". With no
                // flag set, no HAVING is added and every stock of the product is returned.
                if (avecQteEnMain || avecQteEnReserve || avecQteEnCommande || avecQteDispo)
                {
                    commande.CommandText += "having ";
                    string condition = string.Empty;
                    if (avecQteEnMain)
                    {
                        // "or " is only put before the second and later tests, so the clause never
                        // starts with it.
                        if (!string.IsNullOrWhiteSpace(condition)) condition += "or ";
                        condition += "ifnull(EnMain,0) != 0 ";
                    }
                    if (avecQteEnReserve)
                    {
                        if (!string.IsNullOrWhiteSpace(condition)) condition += "or ";
                        condition += "ifnull(Reserve,0) > 0 ";
                    }

                    if (avecQteEnCommande)
                    {
                        if (!string.IsNullOrWhiteSpace(condition)) condition += "or ";
                        condition += "ifnull(Commande,0) > 0 ";
                    }

                    if (avecQteDispo)
                    {
                        if (!string.IsNullOrWhiteSpace(condition)) condition += "or ";
                        // Available quantity is on hand minus reserved plus on order; for example
                        // 10 - 4 + 2 = 8, which is above 0, so the row is kept.
                        condition += "ifnull(EnMain,0) - ifnull(Reserve,0) + ifnull(Commande,0) > 0 ";
                    }

                    commande.CommandText += condition;
                }
                // Rows come back from the highest stock number down.
                commande.CommandText += "order by NumStck desc;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<frmRechercheInv3.Stock> lst = new List<frmRechercheInv3.Stock>();

                while (reader.Read())
                {
                    frmRechercheInv3.Stock stock = new frmRechercheInv3.Stock();
                    stock.IdSuccursale = reader.GetInt32(0);
                    stock.IdStock = reader.GetInt32(1);
                    stock.NumeroStock = reader.GetInt32(2);
                    stock.DyeLot = reader.GetString(3);
                    stock.Localisation = reader.GetString(4);
                    stock.EnMain = reader.GetDecimal(5);
                    stock.Reserve = reader.GetDecimal(6);
                    stock.Commande = reader.GetDecimal(7);
                    stock.Prix = reader.GetDecimal(8);
                    // The supplier join is a left join and prix_liquidation may be NULL; in those
                    // cases the fields keep their default values.
                    if (!reader.IsDBNull(9))
                        stock.Fournisseur = reader.GetString(9);
                    if (!reader.IsDBNull(10))
                        stock.PrixLiquidation = reader.GetDecimal(10);
                    // The constant 1 from the SQL is cast to the Stock.Type enum.
                    stock.TypeLigne = (frmRechercheInv3.Stock.Type)reader.GetInt16(11);
                    lst.Add(stock);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lst;
            }
            /// <summary>
            /// Returns unshipped quantities summed per stock, branch and location for every
            /// product, with no stock or branch filter. The waiting status is the installation
            /// status whose Numero is 1; if the singleton list holds none, Find returns null and
            /// reading .Id throws.
            /// </summary>
            public List<GetDatabase.StructLivraisonNonExpedie> GetLstLivraisonNonExpedie(MySqlCommand commande)
            {
                commande.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;
                // The inner query computes delivered and prorated shipped quantities per stock,
                // delivery, branch, location and transaction line, and keeps only groups where
                // they differ, without rounding here. The outer query then adds those groups up
                // per stock, branch and location. Unlike the other listings, this one applies no
                // location-type filter.
                commande.CommandText = "select IdProd, IdStck, IdSuc, IdLoc, Loc, sum(Livre), sum(Exp) from (select dtl.idproduit IdProd, dtl.idstock IdStck, loc.idsuccursale IdSuc, ls.idlocalisation IdLoc,  loc.nometagere Loc, " +
                                        "sum(cast(ll.qte_livree as decimal(12, 4))) Livre ,ifnull((select cast(lt.qte_reelle_livre * (sum(cast(ll.qte_livree as decimal(12, 4))) / " +
                                        "(select SUM(if (loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale , cast(ll2.qte_livree as decimal(12, 4)),if (loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12, 4)),0))) " +
                                        "from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation " +
                                        "where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac) ) as decimal(12, 4)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison " +
                                        "and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0) Exp from transactions_detail as dtl " +
                                        "join livraisons_localisation as ll on ll.iddetail_transac = dtl.idtransactions_detail " +
                                        "join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> 0 and l.statut<> @enAtt  " +
                                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and ll.qte_livree >= 0 group by dtl.idstock, ll.idlivraison, loc.idsuccursale, ls.idlocalisation, ll.iddetail_transac having Livre - Exp <> 0) x group by IdStck, IdSuc, IdLoc;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<GetDatabase.StructLivraisonNonExpedie> lst = new List<GetDatabase.StructLivraisonNonExpedie>();

                while (reader.Read())
                {
                    GetDatabase.StructLivraisonNonExpedie vm = new GetDatabase.StructLivraisonNonExpedie();
                    // Each column is checked for NULL, so a missing value leaves that struct field
                    // at its default.
                    if (!reader.IsDBNull(0))
                        vm.IdProduit = reader.GetInt32(0);
                    if (!reader.IsDBNull(1))
                        vm.IdStock = reader.GetInt32(1);
                    if (!reader.IsDBNull(2))
                        vm.IdSuccursale = reader.GetInt32(2);
                    if (!reader.IsDBNull(3))
                        vm.IdLocalisation = reader.GetInt32(3);
                    if (!reader.IsDBNull(4))
                        vm.Localisation = reader.GetString(4);
                    decimal Livre = 0;
                    decimal Exp = 0;
                    if (!reader.IsDBNull(5))
                        Livre = reader.GetDecimal(5);
                    if (!reader.IsDBNull(6))
                        Exp = reader.GetDecimal(6);
                    // QteNonExpedie is the summed delivered minus shipped; for example 12
                    // delivered and 5 shipped across the grouped rows give 7.
                    vm.QteNonExpedie = Livre - Exp;
                    lst.Add(vm);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Returns the unshipped delivery groups of one stock across all branches, with the
            /// same columns as the first listing plus the branches of the preparation and stock
            /// locations. Every livraison_traite lookup here is limited to the stock location's own
            /// branch. So column 6 is a single preparation location name, not a comma-joined list.
            /// </summary>
            public List<VMLivraison> GetLstLivraisonNonExpedieDetailleParStockMobileExclureCommande2(MySqlCommand commande, int idStck, int idStatutInstallationAttente, Boolean estanglais)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = idStatutInstallationAttente;
                commande.Parameters.Add("@localisation", MySqlDbType.Int16).Value = 0;
                commande.Parameters.Add("@commandeprep", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@retour", MySqlDbType.Int16).Value = 4;
                // Column 18 is the branch of the preparation location, or 0 when the branch has no
                // livraison_traite row. Column 19 is the stock location's branch. The location
                // join has no type or branch condition, so every location type is included.
                commande.CommandText = "SELECT ll.idlivraison, l.numero, IFNULL(occLiv.date, '0001-01-01') DateLivraison, l.date DateInstallation, loc.nometagere Loc, SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) Livre, IFNULL((SELECT cp.nometagere FROM livraison_traite AS lt JOIN localisation AS cp ON cp.id = lt.idlocalisation WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), ''), IFNULL((SELECT CAST(lt.qte_reelle_prepare * (SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) / (SELECT SUM(IF(loc2.idsuccursale IS NOT NULL AND lt.idsuccursale = loc2.idsuccursale, CAST(ll2.qte_livree AS DECIMAL (12 , 4 )), IF(loc2.idsuccursale IS NULL, CAST(ll2.qte_livree AS DECIMAL (12 , 4 )), 0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (12 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0), IFNULL((SELECT CAST(lt.qte_reelle_livre * (SUM(CAST(ll.qte_livree AS DECIMAL (12 , 4 ))) / (SELECT SUM(IF(loc2.idsuccursale IS NOT NULL AND lt.idsuccursale = loc2.idsuccursale, CAST(ll2.qte_livree AS DECIMAL (12 , 4 )), IF(loc2.idsuccursale IS NULL, CAST(ll2.qte_livree AS DECIMAL (12 , 4 )), 0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (12 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0) Exp, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, IFNULL(um.codefr, ''), l.type, ll.iddetail_transac, ll.idlocalisation_stock, loc.Id, CONCAT(u.prenom, ' ', u.nom), IFNULL((SELECT lt.idlocalisation FROM livraison_traite AS lt JOIN localisation AS cp ON cp.id = lt.idlocalisation WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0), IFNULL((SELECT cp.idsuccursale FROM livraison_traite AS lt JOIN localisation AS cp ON cp.id = lt.idlocalisation WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0),loc.idsuccursale FROM transactions_detail AS dtl JOIN livraisons_localisation AS ll ON ll.iddetail_transac = dtl.idtransactions_detail JOIN transactions AS t ON t.idtransactions = dtl.idtransaction JOIN usager AS u ON u.Id = t.idusager_vendeur JOIN livraisons AS l ON l.idlivraisons = ll.idlivraison AND l.statut <> 0 AND l.statut <> @enAtt LEFT JOIN installationoccurence AS occLiv ON occLiv.id = l.idoccurence_livraison JOIN typeentite AS ty ON ty.id = l.statut JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock JOIN localisation AS loc ON loc.id = ls.idlocalisation LEFT JOIN unite_vente AS um ON um.id = dtl.idunite_mesure WHERE dtl.idstock = @idStck AND ll.qte_livree >= 0 GROUP BY ll.idlivraison , ls.idlocalisation , ll.iddetail_transac HAVING Livre - ROUND(Exp, 4) <> 0;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<VMLivraison> lst = new List<VMLivraison>();

                while (reader.Read())
                {
                    // Indices 0 to 11 must match the SELECT order; the same constructor mapping as
                    // the branch-filtered listing applies.
                    VMLivraison vm = new VMLivraison(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2), reader.GetDateTime(3), reader.GetString(4), reader.GetDecimal(5), reader.GetString(6),
                                                    reader.GetDecimal(7), reader.GetDecimal(8), reader.GetString(9), reader.GetString(10), reader.GetString(11));
                    // The '0001-01-01' sentinel means no delivery occurrence; DateLivraisonMobile
                    // is then left unset.
                    if (vm.DateLivraison.Date != new DateTime(1, 1, 1).Date)
                        vm.DateLivraisonMobile = vm.DateLivraison.ToLongDateString();
                    vm.DateInstallationMobile = vm.Date.ToLongDateString();
                    vm.LocalisationMobile = vm.Localisation;
                    vm.QteLivreeVendeurMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteLivreParVendeur), vm.UM);
                    vm.EmplacementCPMobile = vm.EmplCommPrep;
                    vm.QtePrepareMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QtePrepare), vm.UM);
                    vm.QteExpedieMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteExpedie), vm.UM);
                    vm.QteNonExpedieeMobile = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteLivreParVendeur - vm.QteExpedie), vm.UM);
                    // Unshipped quantity is delivered by the seller minus shipped; for example 5
                    // minus 5 would give 0, but such rows are already removed by HAVING.
                    vm.QteNonExpedieDecimal = vm.QteLivreParVendeur - vm.QteExpedie;
                    vm.StatutMobile = estanglais ? vm.StatutAn : vm.StatutFr;
                    // When l.type is 2 the list date is the delivery occurrence date, otherwise it
                    // is vm.Date.
                    if (reader.GetInt16(12) == 2)
                    {
                        vm.DateMobile = vm.DateLivraison;
                    }
                    else
                    {
                        vm.DateMobile = vm.Date;
                    }
                    vm.IdLigneTransaction = reader.GetInt32(13);
                    vm.IdLocStock = reader.GetInt32(14);
                    vm.IdLocalisation = reader.GetInt32(15);
                    vm.NomVendeur = reader.GetString(16);
                    vm.IdLocalisationPrep = reader.GetInt32(17);
                    // IdSuccursalePreparation and IdSuccursaleLoc come from columns 18 and 19; the
                    // preparation branch is 0 when nothing has been prepared for that branch.
                    vm.IdSuccursalePreparation = reader.GetInt32(18);
                    vm.IdSuccursaleLoc = reader.GetInt32(19);
                    lst.Add(vm);
                }

                // The reader is disposed and the parameters cleared so the command can be reused
                // by the next query.
                reader.Dispose();
                commande.Parameters.Clear();

                return lst;
            }
        }

    }
}
