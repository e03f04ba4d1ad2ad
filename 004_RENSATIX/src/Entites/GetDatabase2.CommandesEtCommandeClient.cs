/*
 * Reads purchase-order, receipt, customer-order and invoice rows from MySQL through a MySqlCommand
 * that the caller supplies and reuses. Each method follows the same sequence: add parameters, set
 * CommandText, run a reader, map rows by column position into view models or entities, dispose the
 * reader, then clear the parameters. Clearing at the end leaves the command empty for the next
 * call, so the methods can run one after another on the same command. If a query throws, the
 * disposal and the clear are skipped, and the parameters stay on the command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.Entites
{
	partial class GetDatabase2
	{
		public partial class Facturation
		{
			#region AVEC CACHE
			/// <summary>
			/// Finds purchase-order lines for a sale line through two paths. The first matches
			/// order lines whose sequence_bv holds the sale line id. The second goes through
			/// transactions_priorite to order lines whose sequence_bv is 0. Both branches select
			/// the same eleven columns in the same order, which union all needs and which the
			/// constructor below reads by index.
			/// </summary>
			public List<VMCommandes> GetLstCommandeParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
			{
				// An id of 0 returns an empty list without querying. The first branch would
				// otherwise match every order line with sequence_bv = 0, which is the value the
				// second branch treats as not linked.
				if (idLigneTransac == 0)
					return new List<VMCommandes>();

				commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
				// The group by applies only to the second branch. Several priority rows that point
				// at one order line collapse to one row, while direct matches are never grouped.
				commande.CommandText = "select c.nocommande, f.nom, c.date, c.confirme, dtl.qtecommande, dtl.qterecu, dtl.datelivraisonprevue, um.codefr, dtl.est_backorder, concat(u.prenom, ' ', u.nom), s.nom " +
					"from detail_commande as dtl " +
					"join commande as c on c.id = dtl.idcommande " +
					"join unite_vente as um on um.id = dtl.idumesure " +
					"join usager as u on u.id = c.usager " +
					"join succursale as s on s.numero = c.idsuccursale " +
					"join fournisseur_s as f on f.numero = c.fournisseur " +
					"where dtl.sequence_bv = @idLigneTransac and dtl.qtecommande > 0 /*and dtl.est_backorder <> 3*/ " +
					"union all " +
					"select c.nocommande, f.nom, c.date, c.confirme, dtl.qtecommande, dtl.qterecu, dtl.datelivraisonprevue, um.codefr, dtl.est_backorder, concat(u.prenom, ' ', u.nom), s.nom " +
					"from transactions_priorite as p " +
					"join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 /*and dtl.est_backorder <> 3*/ " +
					"join commande as c on c.id = dtl.idcommande " +
					"join unite_vente as um on um.id = dtl.idumesure " +
					"join usager as u on u.id = c.usager " +
					"join succursale as s on s.numero = c.idsuccursale " +
					"join fournisseur_s as f on f.numero = c.fournisseur " +
					"where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 " +
					"group by p.idlignecommande;";

				// MySqlConnector allows one open reader per connection, so this reader must be
				// disposed before the command runs again.
				MySqlDataReader dr = commande.ExecuteReader();
				List<VMCommandes> lstCommande = new List<VMCommandes>();
				while (dr.Read())
				{
					// Column 3 is read as a small integer, and Convert.ToBoolean maps any nonzero
					// value to true. Column 8 is cast straight to DetailCommande.Type.
					lstCommande.Add(new VMCommandes(
						dr.GetString(0),
						dr.GetString(1),
						dr.GetDateTime(2),
						Convert.ToBoolean(dr.GetInt16(3)),
						dr.GetDecimal(4),
						dr.GetDecimal(5),
						dr.GetDateTime(6),
						dr.GetString(7),
						(DetailCommande.Type)dr.GetInt16(8),
						dr.GetString(9),
						dr.GetString(10)));
				}
				dr.Dispose();

				// Removing @idLigneTransac here lets the next method add a parameter with the same
				// name to an empty collection.
				commande.Parameters.Clear();

				return lstCommande;
			}

			/// <summary>
			/// Uses the same two paths as GetLstCommandeParIdLigneTransac, joined to rappel rows
			/// that have traite = 0 and a nonblank comment. In the first branch, an order line with
			/// three such rappels yields three rows. In the grouped second branch, it yields one
			/// row per order line.
			/// </summary>
			public List<VMCommandes> GetLstCommentaireBackOrderAviseraParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
			{
				// Same zero guard as above, for the same reason.
				if (idLigneTransac == 0)
					return new List<VMCommandes>();

				commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
				commande.CommandText = "select c.nocommande, b.commentaire " +
					"from detail_commande as dtl " +
					"join commande as c on c.id = dtl.idcommande " +
					"join rappel as b on b.iddetail_commande = dtl.idlignecommande and b.traite = 0 and b.commentaire <> '' " +
					"where dtl.sequence_bv = @idLigneTransac and dtl.qtecommande > 0 " +
					"union all " +
					"select c.nocommande, b.commentaire " +
					"from transactions_priorite as p " +
					"join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 " +
					"join commande as c on c.id = dtl.idcommande " +
					"join rappel as b on b.iddetail_commande = dtl.idlignecommande and b.traite = 0 and b.commentaire <> '' " +
					"where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 " +
					"group by p.idlignecommande;";

				MySqlDataReader dr = commande.ExecuteReader();
				List<VMCommandes> lstCommande = new List<VMCommandes>();
				// Each row fills only the order number and the comment, through the two-argument
				// VMCommandes constructor.
				while (dr.Read())
					lstCommande.Add(new VMCommandes(
						dr.GetString(0),
						dr.GetString(1)));
				dr.Dispose();

				commande.Parameters.Clear();

				return lstCommande;
			}

			/// <summary>
			/// Returns pending change requests for a sale line: detail rows with traite = 0 whose
			/// header has demande_de_modification &gt; 0. There is no zero guard here, so any id is
			/// queried as given.
			/// </summary>
			public List<Transaction.ProduitACommander> GetLstDemandeDeModifParIdLigneTransaction(MySqlCommand commande, int idLigneTransac)
			{
				commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
				// The ifnull wrappers turn missing supplier, product, unit and text values into
				// empty strings, so GetString never sees null in those columns. The left joins
				// keep the row when the supplier, replacement product or unit is absent.
				commande.CommandText = "select c.date, ifnull(c.commentaire, ''), dtl.quantite, ifnull(um.codefr, ''), c.date_requise, ifnull(dtl.instruction, ''), dtl.statut, ifnull(f.nom, ''), c.demande_de_modification, dtl.idtransactions_commande, ifnull(p.numero, ''), ifnull(dtl.description_produit_changement, '') " +
					"from transactions_commande_detail as dtl " +
					"join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande and c.demande_de_modification > 0 " +
					"join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
					"left join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur " +
					"left join produit as p on p.id = dtl.idproduit_changement " +
					"left join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
					"where dtl.idlignetransaction = @idLigneTransac and dtl.traite = 0;";

				MySqlDataReader dr = commande.ExecuteReader();
				List<Transaction.ProduitACommander> lstBackOrders = new List<Transaction.ProduitACommander>();
				while (dr.Read())
				{
					// Columns 6 and 8 are small integers cast to the Statut and
					// DemandeModification enums. The column order in the select must stay aligned
					// with these indexes.
					Transaction.ProduitACommander p = new Transaction.ProduitACommander(
						dr.GetDateTime(0),
						dr.GetString(1),
						dr.GetDecimal(2),
						dr.GetString(3),
						dr.GetDateTime(4),
						dr.GetString(5),
						(Transaction.Detail.Statut)dr.GetInt16(6),
						dr.GetString(7),
						(Transaction.DemandeCommande.DemandeModification)dr.GetInt16(8));
					// IdDemande comes from the request header id, so every detail line of one
					// request carries the same value.
					p.IdDemande = dr.GetInt32(9);
					p.NumeroProduit = dr.GetString(10);
					p.DescriptionProduit = dr.GetString(11);
					lstBackOrders.Add(p);
				}
				dr.Dispose();

				commande.Parameters.Clear();

				return lstBackOrders;
			}

			public List<VMReception> GetLstReceptionParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
			{
				// The enum values are passed as Int16 parameters and compared with reception.type.
				// This way the first two branches keep only order receipts, and the third keeps
				// only transfer receipts.
				commande.Parameters.Add("@comm", MySqlDbType.Int16).Value = Entites.Reception.TypeReception.commande;
				commande.Parameters.Add("@trans", MySqlDbType.Int16).Value = Entites.Reception.TypeReception.transfert;
				commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
				// Three sources are combined: receipts on order lines tied to the sale line
				// directly, receipts on lines tied through transactions_priorite, and transfer
				// receipts. The outer group by IdLocRec keeps one row per receipt location, so a
				// location reached by both order paths appears once. Transfer rows carry their
				// own reception_loc id, so each transfer receipt keeps its own row.
				commande.CommandText = "select Date, NoCommande, Fourn, Qte, UM, Loc, Suc, TypeComm, IdLocRec from (" +
					"select r.date Date, c.nocommande NoCommande, f.nom Fourn, dtl.quantite Qte, um.codefr UM, l.nometagere Loc, s.nom Suc, r.type TypeComm, dtl.idreception_loc IdLocRec " +
					"from detail_commande as dtlComm " +
					"join reception as r on r.idligne = dtlComm.idlignecommande and r.type = @comm " +
					"join reception_loc as dtl on dtl.idreception = r.idreception " +
					"join commande as c on c.id = dtlComm.idcommande " +
					"join fournisseur_s as f on f.numero = c.fournisseur " +
					"join unite_vente as um on um.id = dtlComm.idumesure " +
					"join localisation as l on l.id = dtl.idlocalisation " +
					"join succursale as s on s.numero = l.idsuccursale " +
					"where dtlComm.sequence_bv = @idLigneTransac " +
					"union all " +
					"select r.date Date, c.nocommande NoCommande, f.nom Fourn, dtl.quantite Qte, um.codefr UM, l.nometagere Loc, s.nom Suc, r.type TypeComm, dtl.idreception_loc " +
					"from transactions_priorite as p " +
					"join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande " +
					"join reception as r on r.idligne = dtlComm.idlignecommande and r.type = @comm " +
					"join reception_loc as dtl on dtl.idreception = r.idreception " +
					"join commande as c on c.id = dtlComm.idcommande " +
					"join fournisseur_s as f on f.numero = c.fournisseur " +
					"join unite_vente as um on um.id = dtlComm.idumesure " +
					"join localisation as l on l.id = dtl.idlocalisation " +
					"join succursale as s on s.numero = l.idsuccursale " +
					"where p.idtransactions_detail = @idLigneTransac " +
					"union all " +
					"select r.date Date, t.numero NoCommande, '' Fourn, dtlLoc.quantite Qte, ifnull(um.codefr, '') UM, l.nometagere Loc, s.nom Suc, r.type TypeComm, dtlLoc.idreception_loc IdLocRec " +
					"from transfert_detail as dtl " +
					"join reception as r on r.idligne = dtl.idtransfert_detail and r.type = @trans " +
					"join reception_loc as dtlLoc on dtlLoc.idreception = r.idreception " +
					"join transfert as t on t.idtransfert = dtl.idtransfert " +
					"join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
					"left join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
					"join localisation as l on l.id = dtlLoc.idlocalisation " +
					"join succursale as s on s.numero = l.idsuccursale " +
					"where dtl.idlignetransaction = @idLigneTransac" +
					") x group by IdLocRec;";

				// IdLocRec, column 8, exists only for the outer group by and is never read below.
				MySqlDataReader dr = commande.ExecuteReader();
				List<VMReception> lstBackOrders = new List<VMReception>();
				while (dr.Read())
				{
					// Column 7 comes back as reception.type and is cast back to TypeReception, so
					// callers can tell order receipts from transfer receipts. Transfer rows carry
					// an empty supplier name.
					lstBackOrders.Add(new VMReception(
						dr.GetDateTime(0),
						dr.GetString(1),
						dr.GetString(2),
						dr.GetDecimal(3),
						dr.GetString(4),
						dr.GetString(5),
						dr.GetString(6),
						(Entites.Reception.TypeReception)dr.GetInt16(7)));
				}
				dr.Dispose();

				commande.Parameters.Clear();

				return lstBackOrders;
			}
			#endregion

			/// <summary>
			/// Maps a select * result by position, so the first eight columns of
			/// transactions_commande_client must keep their order and be non-null. Returns null
			/// when no row matches, and reads only the first row when several match.
			/// </summary>
			public CommandeClientRecu GetCommandeClientParIdTransaction(MySqlCommand commande, int idtransaction)
			{
				commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idtransaction;
				commande.CommandText = "select * from transactions_commande_client where idtransaction = @idTransac;";

				MySqlDataReader dr = commande.ExecuteReader();
				CommandeClientRecu cmdClient = null;
				if (dr.Read())
				{
					// The six trailing nulls are placeholders for the modification and approval
					// fields. Each one is filled below only when its column, 8 to 13, is non-null.
					cmdClient = new CommandeClientRecu(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetInt32(5), dr.GetString(6), dr.GetDateTime(7),
						null, null, null, null, null, null);
					if (!dr.IsDBNull(8))
						cmdClient.IdUsagerModification = dr.GetInt32(8);
					if (!dr.IsDBNull(9))
						cmdClient.NomUsagerModification = dr.GetString(9);
					if (!dr.IsDBNull(10))
						cmdClient.CourrielUsagerModification = dr.GetString(10);
					if (!dr.IsDBNull(11))
						cmdClient.DateUsagerModification = dr.GetDateTime(11);
					if (!dr.IsDBNull(12))
						cmdClient.IdUsagerApprobation = dr.GetInt32(12);
					if (!dr.IsDBNull(13))
						cmdClient.DateApprobation = dr.GetDateTime(13);
				}
				dr.Dispose();

				commande.Parameters.Clear();

				return cmdClient;
			}

			/// <summary>
			/// Same positional mapping over transactions_detail_commande_client. Columns 6 to 10,
			/// 12, 15 and 16 are optional and set after construction. The remaining columns are
			/// read directly, so a null in them throws. Returns null when the sale line has no row.
			/// </summary>
			public Transaction.Detail.CommandeClient GetDetailCommandeClientParIdLigneTransaction(MySqlCommand commande, int idlignetransaction)
			{
				commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idlignetransaction;
				commande.CommandText = "select * from transactions_detail_commande_client where idlignetransaction = @idLigneTransac;";

				MySqlDataReader dr = commande.ExecuteReader();
				Transaction.Detail.CommandeClient cmdClient = null;
				if (dr.Read())
				{
					// Index 11, 13 and 14 booleans and index 17 and 18 are passed to the
					// constructor. Skipped indexes receive null here and are assigned from the
					// reader below.
					cmdClient = new Transaction.Detail.CommandeClient(dr.GetInt32(0), dr.GetInt32(1), dr.GetDecimal(2), dr.GetBoolean(3), dr.GetDateTime(4), dr.GetBoolean(5), null, null, null, null, null, dr.GetBoolean(11),
						null, dr.GetBoolean(13), dr.GetBoolean(14), null, null, dr.GetInt32(17), dr.GetString(18));
					if (!dr.IsDBNull(6))
						cmdClient.IdUsagerClient = dr.GetInt32(6);
					if (!dr.IsDBNull(7))
						cmdClient.NomUsagerClient = dr.GetString(7);
					if (!dr.IsDBNull(8))
						cmdClient.Courriel = dr.GetString(8);
					if (!dr.IsDBNull(9))
						cmdClient.ModeLivraison = dr.GetString(9);
					if (!dr.IsDBNull(10))
						cmdClient.DateDemandeAjustement = dr.GetDateTime(10);
					if (!dr.IsDBNull(12))
						cmdClient.CommentaireDetaillant = dr.GetString(12);
					if (!dr.IsDBNull(15))
						cmdClient.IdUsagerApprouve = dr.GetInt32(15);
					if (!dr.IsDBNull(16))
						cmdClient.DateApprouve = dr.GetDateTime(16);
				}
				dr.Dispose();

				commande.Parameters.Clear();

				return cmdClient;
			}

			/// <summary>
			/// Same mapping as GetDetailCommandeClientParIdLigneTransaction, but the row is
			/// selected by transaction id together with iddetail_commande instead of by sale line.
			/// </summary>
			public Transaction.Detail.CommandeClient GetDetailCommandeClientParIdTransactionEtIdLigneCommande(MySqlCommand commande, int idtransaction, int idlignecommande)
			{
				commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idtransaction;
				commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idlignecommande;
				commande.CommandText = "select * from transactions_detail_commande_client where idtransaction = @idTransac and iddetail_commande = @idLigneCommande;";

				MySqlDataReader dr = commande.ExecuteReader();
				Transaction.Detail.CommandeClient cmdClient = null;
				if (dr.Read())
				{
					cmdClient = new Transaction.Detail.CommandeClient(dr.GetInt32(0), dr.GetInt32(1), dr.GetDecimal(2), dr.GetBoolean(3), dr.GetDateTime(4), dr.GetBoolean(5), null, null, null, null, null, dr.GetBoolean(11),
						null, dr.GetBoolean(13), dr.GetBoolean(14), null, null, dr.GetInt32(17), dr.GetString(18));
					if (!dr.IsDBNull(6))
						cmdClient.IdUsagerClient = dr.GetInt32(6);
					if (!dr.IsDBNull(7))
						cmdClient.NomUsagerClient = dr.GetString(7);
					if (!dr.IsDBNull(8))
						cmdClient.Courriel = dr.GetString(8);
					if (!dr.IsDBNull(9))
						cmdClient.ModeLivraison = dr.GetString(9);
					if (!dr.IsDBNull(10))
						cmdClient.DateDemandeAjustement = dr.GetDateTime(10);
					if (!dr.IsDBNull(12))
						cmdClient.CommentaireDetaillant = dr.GetString(12);
					if (!dr.IsDBNull(15))
						cmdClient.IdUsagerApprouve = dr.GetInt32(15);
					if (!dr.IsDBNull(16))
						cmdClient.DateApprouve = dr.GetDateTime(16);
				}
				dr.Dispose();

				commande.Parameters.Clear();

				return cmdClient;
			}

			/// <summary>
			/// Filters on idtransaction, so the list holds every customer-order detail row of the
			/// transaction, each mapped with the same optional-column rules as the single-row
			/// readers above.
			/// </summary>
			public List<Transaction.Detail.CommandeClient> GetLstDetailCommandeClientParIdLigneTransaction(MySqlCommand commande, int idtransaction)
			{
				commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idtransaction;
				commande.CommandText = "select tdcc.* from transactions_detail_commande_client as tdcc where tdcc.idtransaction = @idTransac;";

				MySqlDataReader dr = commande.ExecuteReader();
				List<Transaction.Detail.CommandeClient> cmdClient = new List<Transaction.Detail.CommandeClient>();
				while (dr.Read())
				{
					Transaction.Detail.CommandeClient cmd = new Transaction.Detail.CommandeClient(dr.GetInt32(0), dr.GetInt32(1), dr.GetDecimal(2), dr.GetBoolean(3), dr.GetDateTime(4), dr.GetBoolean(5), null, null, null, null, null, dr.GetBoolean(11),
						null, dr.GetBoolean(13), dr.GetBoolean(14), null, null, dr.GetInt32(17), dr.GetString(18));
					if (!dr.IsDBNull(6))
						cmd.IdUsagerClient = dr.GetInt32(6);
					if (!dr.IsDBNull(7))
						cmd.NomUsagerClient = dr.GetString(7);
					if (!dr.IsDBNull(8))
						cmd.Courriel = dr.GetString(8);
					if (!dr.IsDBNull(9))
						cmd.ModeLivraison = dr.GetString(9);
					if (!dr.IsDBNull(10))
						cmd.DateDemandeAjustement = dr.GetDateTime(10);
					if (!dr.IsDBNull(12))
						cmd.CommentaireDetaillant = dr.GetString(12);
					if (!dr.IsDBNull(15))
						cmd.IdUsagerApprouve = dr.GetInt32(15);
					if (!dr.IsDBNull(16))
						cmd.DateApprouve = dr.GetDateTime(16);
					cmdClient.Add(cmd);
				}
				dr.Dispose();

				commande.Parameters.Clear();

				return cmdClient;
			}

			/// <summary>
			/// Permet d'obtenir toutes les factures des 10 dernières années depuis le 1er janvier.
			/// </summary>
			/// <param name="commande"></param>
			/// <returns></returns>
			public List<Transaction.Facture> GetLstFacturesDixDernieresAnnees(MySqlCommand commande)
			{
				// The parameter is typed as a date, so only the calendar day of the cutoff is
				// sent.
				MySqlParameter param = commande.Parameters.Add("@min", DbType.Date);

				// The cutoff is built from local time: for a current year Y, subtracting ten years
				// and resetting to January 1 gives January 1 of Y − 10. Every invoice from that
				// day onward is therefore returned, which covers up to nearly eleven calendar
				// years.
				DateTime dt = DateTime.Now;
				dt = dt.AddYears(-10);
				dt = new DateTime(dt.Year, 1, 1);

				param.Value = dt.Date;

				// date(date) drops the time part of each stored timestamp, so an invoice made at
				// any hour on the cutoff day is included.
				commande.CommandText = "select * from transactions_facture where date(date) >= @min;";

				MySqlDataReader dr = commande.ExecuteReader();
				List<Transaction.Facture> lstFact = new List<Transaction.Facture>();
				while (dr.Read())
				{
					// Columns 3, 10, 12 and 13 may be null and are read into nullable locals
					// first, because the constructor takes them as null or a value.
					string cmdClient = null;
					if (!dr.IsDBNull(3))
						cmdClient = dr.GetString(3);
					string noRecu = null;
					if (!dr.IsDBNull(10))
						noRecu = dr.GetString(10);
					bool? payTerme = null;
					// Column 12 is stored as a small integer. Convert.ToBoolean treats 0 as false
					// and any other value as true.
					if (!dr.IsDBNull(12))
						payTerme = Convert.ToBoolean(dr.GetInt16(12));
					decimal? rabais = null;
					if (!dr.IsDBNull(13))
						rabais = dr.GetDecimal(13);
						// Columns 0 to 2, 4 to 9, 11 and 14 are read without null checks, so a
						// null in any of them throws. Column 11 is cast to TypeDeFacture.
						lstFact.Add(new Transaction.Facture(
							dr.GetInt32(0),
							dr.GetInt32(1),
							dr.GetString(2),
							cmdClient,
							dr.GetDateTime(4),
							dr.GetDecimal(5),
							dr.GetDecimal(6),
							dr.GetDecimal(7),
							dr.GetString(8),
							dr.GetString(9),
							noRecu,
							(Transaction.Facture.TypeDeFacture)dr.GetInt16(11),
							payTerme,
							rabais,
							dr.GetInt32(14)));
				}
				dr.Dispose();

				commande.Parameters.Clear();

				return lstFact;
			}
		}
	}
}
