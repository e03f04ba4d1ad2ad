/*
 * Reads data about sale transactions and their lines from MySQL and maps each result row to a
 * view-model object: supplier orders, order and transfer requests, reminders, receptions and
 * linked extra transactions. Every method runs the same sequence. It creates a Connexion, takes
 * its MySqlCommande, adds typed parameters and sets a query. It then opens the connection, reads
 * rows by column ordinal into a new list, closes the connection and clears the parameters. Because
 * rows are read by position, the column order of each select and of every union branch must match
 * the reader indexes and the constructor argument order. No state is kept between calls, and
 * several queries reach order lines two ways: directly through detail_commande.sequence_bv or
 * through transactions_priorite.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Facturation
        {
            /// <summary>
            /// Returns one flat list for a transaction in which each supplier order appears as a
            /// Type 0 header row followed by its Type 1 line rows. The final order by idComm, Type
            /// is what places the header first. The header branch groups by c.id, so an order
            /// linked to several reserved sale lines still gets one header. Example: order 40
            /// reserved for two sale lines yields header 40, line, line, then the rows of the next
            /// order id.
            /// </summary>
            public List<Transaction.VMCommandes> GetLstReserveChezFournPourBv(int idTransac)
            {
                // The Connexion is created inside a using block, so it is disposed both on return
                // and when a read throws.
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;

                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                    // Both branches keep only sale lines whose order request has status 22 and
                    // whose order detail has est_backorder = 3. This is what picks out goods
                    // reserved at the supplier.
                    cmd.Parameters.Add("@statut", MySqlConnector.MySqlDbType.Int16).Value = 22;

                    // Header rows (Type 0) and line rows (Type 1) share one column list. Unused
                    // columns are filled with 0, '' or '0001-01-01' so the union lines up and the
                    // reader can read every column by the same index and type.
                    cmd.CommandText = "select c.id IdComm, c.nocommande, f.nom, c.date, c.confirme, 0, '', '', 0, 0, '0001-01-01', '', 0, concat(u.prenom, ' ', u.nom), s.nom, 0, 0, 0, 0 Type from transactions_detail as dtl join detail_commande as dtlComm on dtlComm.sequence_bv = dtl.idtransactions_detail and dtlComm.qtecommande > 0 and dtlComm.est_backorder = 3 join transactions_commande_detail as demande on demande.idlignetransaction = dtl.idtransactions_detail and demande.statut = @statut join commande as c on c.id = dtlComm.idcommande join fournisseur_s as f on f.numero = c.fournisseur join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join produit as p on p.id = dtlComm.idproduit where dtl.idtransaction = @idTransac group by c.id " +
                        "union all " +
                        "select dtlComm.idcommande IdComm, '', '', '0001-01-01', 0, dtl.ligne, if (stck.numero > 1, stck.numero, p.numero), dtl.description, dtlComm.qtecommande, dtlComm.qterecu, dtlComm.datelivraisonprevue, um.codefr, dtlComm.est_backorder, '', '', p.id, ifnull(stck.id, 0), dtl.idtransactions_detail, 1 Type from transactions_detail as dtl join detail_commande as dtlComm on dtlComm.sequence_bv = dtl.idtransactions_detail and dtlComm.qtecommande > 0 and dtlComm.est_backorder = 3 join transactions_commande_detail as demande on demande.idlignetransaction = dtl.idtransactions_detail and demande.statut = @statut join produit as p on p.id = dtlComm.idproduit left join stock as stck on stck.id = dtlComm.idstock join unite_vente as um on um.id = dtlComm.idumesure where dtl.idtransaction = @idTransac " +
                        "order by idComm, Type;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.VMCommandes> lst = new List<Transaction.VMCommandes>();

                    // Columns are read by ordinal. A column added or moved in one union branch
                    // shifts every later value into the wrong constructor argument, or makes a
                    // typed Get call throw. Header rows reach this constructor with 0 and empty
                    // strings in the line fields, and line rows with empty strings in the order
                    // fields.
                    while (reader.Read())
                    {
                        // Column 12 is read as Int16 and cast to DetailCommande.Type. Column 18 is
                        // cast to VMCommandes.TypeLigne, so Type 0 is a header row and Type 1 is a
                        // line row.
                        lst.Add(new Transaction.VMCommandes(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDateTime(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5), reader.GetString(6), reader.GetString(7) ,reader.GetDecimal(8), reader.GetDecimal(9),
                            reader.GetDateTime(10), reader.GetString(11), (Entites.DetailCommande.Type)(int)reader.GetInt16(12), reader.GetString(13), reader.GetString(14), reader.GetInt32(15), reader.GetInt32(16), reader.GetInt32(17), (Transaction.VMCommandes.TypeLigne)(int)reader.GetInt16(18)));
                    }

                    cmd.Connection.Close();
                    // Parameters are cleared after the query, presumably so the command object can
                    // be reused without leftover parameters. Connexion's own behaviour is not
                    // shown here.
                    cmd.Parameters.Clear();

                    // The list is empty, never null, when no sale line of the transaction has a
                    // reserved order line.
                    return lst;
                }
            }


            /// <summary>
            /// Returns the pending requests for one sale line from two sources: order requests in
            /// transactions_commande_detail and transfer requests in transactions_transfert_detail.
            /// The transfer branch has no status or supplier, so it supplies the literal status 1
            /// and an empty supplier name, and only untreated transfer requests (traite = 0)
            /// appear. The supplier comes from the sale line's idfournisseur through a left join,
            /// so it is empty when the line has none.
            /// </summary>
            public List<Transaction.ProduitACommander> GetLstDemandeParIdLigneTransaction(int idLigneTransac)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;

                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                    // Requests with status 22 are excluded here. Only untreated requests that are
                    // not change requests (demande_de_modification = 0) are returned.
                    cmd.Parameters.Add("@statut", MySqlConnector.MySqlDbType.Int16).Value = 22;


                    // Text columns are wrapped in ifnull so each GetString call below receives a
                    // string instead of NULL. The two dates are not wrapped and are read with
                    // GetDateTime as they are.
                    cmd.CommandText = "select c.date, ifnull(c.commentaire, ''), dtl.quantite, ifnull(um.codefr, ''), c.date_requise, ifnull(dtl.instruction, ''), dtl.statut, ifnull(f.nom, '') from transactions_commande_detail as dtl join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande and c.demande_de_modification = 0 join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction left join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur left join unite_vente as um on um.id = dtlTransac.idunite_mesure where dtl.idlignetransaction = @idLigneTransac and dtl.traite = 0 and dtl.statut <> @statut " +
                                     "union all " +
                                     "select c.date, ifnull(c.commentaire, ''), dtl.quantite, ifnull(um.codefr, ''), c.date_requise, ifnull(dtl.instruction, ''), 1, '' from transactions_transfert_detail as dtl join transactions_transfert as c on c.idtransactions_transfert = dtl.idtransactions_transfert join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction left join unite_vente as um on um.id = dtlTransac.idunite_mesure where dtl.idlignetransaction = @idLigneTransac and dtl.traite = 0;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.ProduitACommander> lst = new List<Transaction.ProduitACommander>();

                    // Column 6 is read as Int16 and cast through int to Detail.Statut; every
                    // transfer row yields the value 1.
                    while (reader.Read())
                        lst.Add(new Transaction.ProduitACommander(reader.GetDateTime(0), reader.GetString(1), reader.GetDecimal(2), reader.GetString(3), reader.GetDateTime(4), reader.GetString(5), (Entites.Transaction.Detail.Statut)(int)reader.GetInt16(6), reader.GetString(7)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }



            /// <summary>
            /// Returns the same columns and row mapping as GetLstDemandeParIdLigneTransaction, so
            /// both lists build ProduitACommander through the same constructor. The transfer branch
            /// also drops its traite filter, so handled transfer requests appear too.
            /// </summary>
            public List<Transaction.ProduitACommander> GetLstDemandeParIdLigneTransactionIgnorerTraite(int idLigneTransac)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;

                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                    // @statut is referenced only by the order-request branch; the transfer branch
                    // has no status condition.
                    cmd.Parameters.Add("@statut", MySqlConnector.MySqlDbType.Int16).Value = 22;


                    // This differs from GetLstDemandeParIdLigneTransaction only by dropping the
                    // traite = 0 filter and the demande_de_modification = 0 condition. Handled
                    // requests and change requests are therefore included, but status 22 is still
                    // excluded.
                    cmd.CommandText = "select c.date, ifnull(c.commentaire, ''), dtl.quantite, ifnull(um.codefr, ''), c.date_requise, ifnull(dtl.instruction, ''), dtl.statut, ifnull(f.nom, '') from transactions_commande_detail as dtl join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction left join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur left join unite_vente as um on um.id = dtlTransac.idunite_mesure where dtl.idlignetransaction = @idLigneTransac and dtl.statut <> @statut " +
                                     "union all " +
                                     "select c.date, ifnull(c.commentaire, ''), dtl.quantite, ifnull(um.codefr, ''), c.date_requise, ifnull(dtl.instruction, ''), 1, '' from transactions_transfert_detail as dtl join transactions_transfert as c on c.idtransactions_transfert = dtl.idtransactions_transfert join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction left join unite_vente as um on um.id = dtlTransac.idunite_mesure where dtl.idlignetransaction = @idLigneTransac;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.ProduitACommander> lst = new List<Transaction.ProduitACommander>();

                    while (reader.Read())
                        lst.Add(new Transaction.ProduitACommander(reader.GetDateTime(0), reader.GetString(1), reader.GetDecimal(2), reader.GetString(3), reader.GetDateTime(4), reader.GetString(5), (Entites.Transaction.Detail.Statut)(int)reader.GetInt16(6), reader.GetString(7)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }



            /// <summary>
            /// Returns change requests for one sale line, with three extra fields set on each
            /// result after construction. There is no transfer branch and no status filter, so
            /// untreated change requests of any status, 22 included, appear.
            /// </summary>
            public List<Transaction.ProduitACommander> GetLstDemandeDeModifParIdLigneTransaction(int idLigneTransac)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;

                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;

                    // Only change requests (demande_de_modification > 0) that are still untreated
                    // are returned. The replacement product number and description are empty when
                    // no replacement product is set.
                    cmd.CommandText = "select c.date, ifnull(c.commentaire, ''), dtl.quantite, ifnull(um.codefr, ''), c.date_requise, ifnull(dtl.instruction, ''), dtl.statut, ifnull(f.nom, ''), c.demande_de_modification, dtl.idtransactions_commande, ifnull(p.numero, ''), ifnull(dtl.description_produit_changement, '') from transactions_commande_detail as dtl join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande and c.demande_de_modification > 0 join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction left join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur left join produit as p on p.id = dtl.idproduit_changement left join unite_vente as um on um.id = dtlTransac.idunite_mesure where dtl.idlignetransaction = @idLigneTransac and dtl.traite = 0;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.ProduitACommander> lst = new List<Transaction.ProduitACommander>();

                    while (reader.Read())
                    {
                        // Column 8 is demande_de_modification cast to DemandeModification. The
                        // join condition c.demande_de_modification > 0 means the value 0 never
                        // reaches this cast.
                        Transaction.ProduitACommander d = new Transaction.ProduitACommander(reader.GetDateTime(0), reader.GetString(1), reader.GetDecimal(2), reader.GetString(3), reader.GetDateTime(4), reader.GetString(5), (Entites.Transaction.Detail.Statut)(int)reader.GetInt16(6), reader.GetString(7), (Entites.Transaction.DemandeCommande.DemandeModification)(int)reader.GetInt16(8));
                        // IdDemande is the request header id from transactions_commande, not the
                        // detail row id. NumeroProduit and DescriptionProduit describe the
                        // replacement product and are empty strings when none is set.
                        d.IdDemande = reader.GetInt32(9);
                        d.NumeroProduit = reader.GetString(10);
                        d.DescriptionProduit = reader.GetString(11);
                        lst.Add(d);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }




            /// <summary>
            /// Returns the supplier order lines that serve one sale line, each with ordered and
            /// received quantities, expected delivery date, unit code, backorder type, ordering
            /// user and branch. Only order lines with qtecommande &gt; 0 are returned, and lines of
            /// every est_backorder value, 3 included, appear.
            /// </summary>
            public List<Transaction.VMCommandes> GetLstCommandeParIdLigneTransac(int idLigneTransac)
            {
                // Id 0 returns an empty list without querying. In the second branch an id of 0
                // would otherwise match order lines linked through transactions_priorite rows
                // whose own line id is 0.
                if (idLigneTransac == 0)
                    return new List<Transaction.VMCommandes>();

                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;

                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;

                    // The first branch finds orders linked directly to the sale line via
                    // sequence_bv. The second finds unlinked order lines (sequence_bv = 0)
                    // assigned to it through transactions_priorite, one row per order line.
                    cmd.CommandText = "select c.nocommande, f.nom, c.date, c.confirme, dtl.qtecommande, dtl.qterecu, dtl.datelivraisonprevue, um.codefr, dtl.est_backorder, concat(u.prenom, ' ', u.nom), s.nom from detail_commande as dtl join commande as c on c.id = dtl.idcommande join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur_s as f on f.numero = c.fournisseur where dtl.sequence_bv = @idLigneTransac and dtl.qtecommande > 0 /*and dtl.est_backorder <> 3*/ " +
                        "union all " +
                        "select c.nocommande, f.nom, c.date, c.confirme, dtl.qtecommande, dtl.qterecu, dtl.datelivraisonprevue, um.codefr, dtl.est_backorder, concat(u.prenom, ' ', u.nom), s.nom from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 /*and dtl.est_backorder <> 3*/ join commande as c on c.id = dtl.idcommande join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur_s as f on f.numero = c.fournisseur where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.VMCommandes> lst = new List<Transaction.VMCommandes>();

                    while (reader.Read())
                    {
                        // This eleven-value VMCommandes constructor carries no ids or row type.
                        // Column 3 (confirme) is read as Int16 and converted, so any nonzero value
                        // becomes true. Column 8 is cast through int to DetailCommande.Type.
                        lst.Add(new Transaction.VMCommandes(reader.GetString(0), reader.GetString(1), reader.GetDateTime(2), Convert.ToBoolean(reader.GetInt16(3)), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDateTime(6), reader.GetString(7), (Entites.DetailCommande.Type)(int)reader.GetInt16(8), reader.GetString(9), reader.GetString(10)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }


            /// <summary>
            /// Returns pending reminder comments for the order lines serving one sale line, reached
            /// through the same two paths as GetLstCommandeParIdLigneTransac. The first branch is
            /// not grouped, so a directly linked order line with several pending commented
            /// reminders gives one row per reminder. The second branch groups by order line and
            /// keeps one row for each.
            /// </summary>
            public List<Transaction.VMCommandes> GetLstCommentaireBackOrderAviseraParIdLigneTransac(int idLigneTransac)
            {
                // The same zero-id guard applies here as in GetLstCommandeParIdLigneTransac.
                if (idLigneTransac == 0)
                    return new List<Transaction.VMCommandes>();

                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;

                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;

                    // Only reminders still pending (traite = 0) that have a non-empty comment are
                    // returned, each paired with its order number.
                    cmd.CommandText = "select c.nocommande, b.commentaire from detail_commande as dtl join commande as c on c.id = dtl.idcommande join rappel as b on b.iddetail_commande = dtl.idlignecommande and b.traite = 0 and b.commentaire <> '' where dtl.sequence_bv = @idLigneTransac and dtl.qtecommande > 0 " +
                        "union all " +
                        "select c.nocommande, b.commentaire from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 join commande as c on c.id = dtl.idcommande join rappel as b on b.iddetail_commande = dtl.idlignecommande and b.traite = 0 and b.commentaire <> '' where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.VMCommandes> lst = new List<Transaction.VMCommandes>();

                    // The two-value constructor receives only the order number and the reminder
                    // comment.
                    while (reader.Read())
                        lst.Add(new Transaction.VMCommandes(reader.GetString(0), reader.GetString(1)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }


            /// <summary>
            /// Returns the location-level receptions for one sale line from three sources. These
            /// are order receptions on directly linked order lines, order receptions on lines
            /// reached through transactions_priorite, and transfer receptions on transfert_detail
            /// lines pointing at the sale line. Unlike the order queries above, the
            /// transactions_priorite branch here does not require sequence_bv = 0 or
            /// idlignecommande &gt; 0. Because the outer query groups on IdLocRec, a reception
            /// location reached by both order branches appears once.
            /// </summary>
            public List<Transaction.VMReception> GetLstReceptionParIdLigneTransac(int idLigneTransac)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;

                    // The reception type parameters come from the enum, so the SQL filters stay in
                    // step with the values cast back when reading column 7.
                    cmd.Parameters.Add("@comm", MySqlConnector.MySqlDbType.Int16).Value = Entites.Reception.TypeReception.commande;
                    cmd.Parameters.Add("@trans", MySqlConnector.MySqlDbType.Int16).Value = Entites.Reception.TypeReception.transfert;
                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;

                    // Rows are grouped by IdLocRec, one row per reception location. Transfer
                    // rows carry their own reception location id, so each transfer reception
                    // keeps its own row.
                    cmd.CommandText = "select Date, NoCommande, Fourn, Qte, UM, Loc, Suc, TypeComm, IdLocRec from (select r.date Date, c.nocommande NoCommande, f.nom Fourn, dtl.quantite Qte, um.codefr UM, l.nometagere Loc, s.nom Suc, r.type TypeComm, dtl.idreception_loc IdLocRec from detail_commande as dtlComm join reception as r on r.idligne = dtlComm.idlignecommande and r.type = @comm join reception_loc as dtl on dtl.idreception = r.idreception join commande as c on c.id = dtlComm.idcommande join fournisseur_s as f on f.numero = c.fournisseur join unite_vente as um on um.id = dtlComm.idumesure join localisation as l on l.id = dtl.idlocalisation join succursale as s on s.numero = l.idsuccursale where dtlComm.sequence_bv = @idLigneTransac " +
                        "union all " +
                        "select r.date Date, c.nocommande NoCommande, f.nom Fourn, dtl.quantite Qte, um.codefr UM, l.nometagere Loc, s.nom Suc, r.type TypeComm, dtl.idreception_loc from transactions_priorite as p join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande join reception as r on r.idligne = dtlComm.idlignecommande and r.type = @comm join reception_loc as dtl on dtl.idreception = r.idreception join commande as c on c.id = dtlComm.idcommande join fournisseur_s as f on f.numero = c.fournisseur join unite_vente as um on um.id = dtlComm.idumesure join localisation as l on l.id = dtl.idlocalisation join succursale as s on s.numero = l.idsuccursale where p.idtransactions_detail = @idLigneTransac " +
                        "union all " +
                        "select r.date Date, t.numero NoCommande, '' Fourn, dtlLoc.quantite Qte, ifnull(um.codefr, '') UM, l.nometagere Loc, s.nom Suc, r.type TypeComm, dtlLoc.idreception_loc IdLocRec from transfert_detail as dtl join reception as r on r.idligne = dtl.idtransfert_detail and r.type = @trans join reception_loc as dtlLoc on dtlLoc.idreception = r.idreception join transfert as t on t.idtransfert = dtl.idtransfert join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction left join unite_vente as um on um.id = dtlTransac.idunite_mesure join localisation as l on l.id = dtlLoc.idlocalisation join succursale as s on s.numero = l.idsuccursale where dtl.idlignetransaction = @idLigneTransac) x group by IdLocRec;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.VMReception> lst = new List<Transaction.VMReception>();

                    while (reader.Read())
                    {
                        // Transfer rows carry the transfer number in the NoCommande position and
                        // an empty supplier. Column 7 holds r.type and is cast back to
                        // TypeReception, which tells order receptions from transfer receptions.
                        lst.Add(new Transaction.VMReception(reader.GetDateTime(0), reader.GetString(1), reader.GetString(2), reader.GetDecimal(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), (Entites.Reception.TypeReception)(int)reader.GetInt16(7)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }


            /// <summary>
            /// Returns the transactions linked to idTransacIni through transactions_extra, in both
            /// directions. The first branch lists extras whose initial transaction is idTransacIni,
            /// and the second lists the initial transactions for which it is the extra. Each row
            /// carries the transaction id, reference, date, invoice number and invoice date, a
            /// client name, the seller's full name, taxable and non-taxable subtotals, the
            /// transaction type and the first two tax rates of its tax group.
            /// </summary>
            public List<Transaction.Extra.VM> GetLstExtra(int idTransacIni, string database = null, string address = null)
            {
                // A null database or address is passed straight to Connexion. This lets the list
                // be read from a database other than the one used for the current connection.
                using (Connexion connect = new Connexion(database, address, true))
                {
                    var cmd = connect.MySqlCommande;

                    // The one parameter is matched against idtransaction_initial in the first
                    // branch and against idtransaction_extra in the second.
                    cmd.Parameters.Add("@idTransacIni", MySqlConnector.MySqlDbType.Int32).Value = idTransacIni;

                    // Each subtotal rounds the discounted unit price to 2 decimals before
                    // multiplying, then rounds the line. Example: price 10.00, escompte 0.15, qty
                    // 3 gives 8.50 * 3 = 25.50. Lines with no product row count as taxable.
                    cmd.CommandText = "select t.idtransactions, t.reference, t.date_transaction, ifnull(t.facture, ''), ifnull(f.date, '0001-01-01'), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), ifnull((select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and (p.id is null or p.non_taxable = 0)), 0) STTaxable, ifnull((select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit and p.non_taxable = 1 where dtl.idtransaction = t.idtransactions), 0) STNonTaxable, t.type_transaction, ifnull((select tx.taux from taxe_s_groupe_detail as dtl_tx join taxe_s as tx on tx.idtaxe = dtl_tx.idtaxe where dtl_tx.idtaxe_groupe = t.idtaxe_groupe and dtl_tx.ordre = 1),0) Taux1, ifnull((select tx.taux from taxe_s_groupe_detail as dtl_tx join taxe_s as tx on tx.idtaxe = dtl_tx.idtaxe where dtl_tx.idtaxe_groupe = t.idtaxe_groupe and dtl_tx.ordre = 2),0) Taux2 from transactions_extra as ex join transactions as t on t.idtransactions = ex.idtransaction_extra join usager as u on u.id = t.idusager_vendeur join client_s as c on c.idclient = t.idclient left join transactions_facture as f on f.numero = t.facture where idtransaction_initial = @idTransacIni " +
                                      "union all " +
                                      "select t.idtransactions, t.reference, t.date_transaction, ifnull(t.facture, ''), ifnull(f.date, '0001-01-01'), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), ifnull((select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and (p.id is null or p.non_taxable = 0)), 0) STTaxable, ifnull((select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit and p.non_taxable = 1 where dtl.idtransaction = t.idtransactions), 0) STNonTaxable, t.type_transaction, ifnull((select tx.taux from taxe_s_groupe_detail as dtl_tx join taxe_s as tx on tx.idtaxe = dtl_tx.idtaxe where dtl_tx.idtaxe_groupe = t.idtaxe_groupe and dtl_tx.ordre = 1),0) Taux1, ifnull((select tx.taux from taxe_s_groupe_detail as dtl_tx join taxe_s as tx on tx.idtaxe = dtl_tx.idtaxe where dtl_tx.idtaxe_groupe = t.idtaxe_groupe and dtl_tx.ordre = 2),0) Taux2 from transactions_extra as ex join transactions as t on t.idtransactions = ex.idtransaction_initial join usager as u on u.id = t.idusager_vendeur join client_s as c on c.idclient = t.idclient left join transactions_facture as f on f.numero = t.facture where idtransaction_extra = @idTransacIni;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.Extra.VM> lst = new List<Transaction.Extra.VM>();

                    // The invoice date falls back to 0001-01-01 when no transactions_facture row
                    // matches. A client of type_client 1 shows the name alone, and other clients
                    // show first and last name. Taux1 and Taux2 are the rates with ordre 1 and 2
                    // in the tax group, or 0 when absent, and arrive as columns 10 and 11.
                    while (reader.Read())
                    {
                        // Column 1 (reference) is read as Int32, so a non-numeric reference would
                        // make this read fail.
                        lst.Add(new Transaction.Extra.VM(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetDateTime(4), reader.GetString(5), reader.GetString(6), reader.GetDecimal(7), reader.GetDecimal(8), (Entites.Transaction.TypeDeTransaction)(int)reader.GetInt16(9), reader.GetDecimal(10), reader.GetDecimal(11)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            /// Returns null when no link row exists for this pair of ids.
            /// </summary>
            public Transaction.Extra GetExtra(int idTransacIni, int idTransacExtra)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;

                    // Both ids must match the same row, so passing them in swapped roles finds no
                    // row and the method returns null.
                    cmd.Parameters.Add("@idTransacIni", MySqlConnector.MySqlDbType.Int32).Value = idTransacIni;
                    cmd.Parameters.Add("@idTransacExtra", MySqlConnector.MySqlDbType.Int32).Value = idTransacExtra;

                    // select * depends on column order. The first two columns of
                    // transactions_extra are read as the two Int32 ids passed to the Extra
                    // constructor.
                    cmd.CommandText = "select * from transactions_extra where idtransaction_initial = @idTransacIni and idtransaction_extra = @idTransacExtra;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    Transaction.Extra extra = null;

                    // Only the first row is read, and the resulting Extra holds just the two ids
                    // from columns 0 and 1.
                    if (reader.Read())
                        extra = new Transaction.Extra(reader.GetInt32(0), reader.GetInt32(1));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return extra;
                }
            }
        }
    }
}
