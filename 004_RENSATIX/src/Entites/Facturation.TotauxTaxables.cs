/*
 * Reads invoice and transaction totals, and the detail lines an invoice displays, from MySQL
 * through a command object the caller supplies. Each method puts its parameters and SQL on that
 * shared command, runs a reader, reads one row or all rows, releases the reader and clears the
 * parameters, so the next call can reuse the command and its connection. The three taxable totals
 * use the same per-line formula: the discounted unit price rounded to two decimals, times
 * quantity, rounded again. The display method merges several row kinds into one ordered list.
 */
using MySqlConnector;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
	public partial class GetDatabase2
	{
		public partial class Facturation
		{
			/// <summary>
			/// Sums the taxable amount of one invoice's lines. For example, prix 10.00, escompte
			/// 0.15 and qte 3 give 8.50 × 3 = 25.50. A line whose product is absent from produit
			/// still counts as taxable, because the left join leaves p.id null. ifnull makes an
			/// invoice with no taxable lines yield 0, so GetDecimal(0) never meets a NULL.
			/// </summary>
			public decimal GetTotauxTaxableParIdFacture(MySqlCommand commande, int idFacture)
			{
				// The name must match @idFacture in the SQL. The parameter is removed again after
				// the read so the command carries nothing into the next call.
				commande.Parameters.Add("@idFacture", MySqlDbType.Int32).Value = idFacture;
				commande.CommandText = "select " +
				"ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) " +
				"from transactions_detail as dtl " +
				"left join produit as p on p.id = dtl.idproduit " +
				"where dtl.idfacture = @idFacture and (p.id is null or p.non_taxable = 0);";

				MySqlDataReader reader = commande.ExecuteReader();

				decimal totalTaxable = 0;

				// An aggregate with no GROUP BY returns exactly one row, so the zero default only
				// matters if no row comes back.
				if(reader.Read())
				{
					totalTaxable = reader.GetDecimal(0);
				}

				// MySqlConnector allows one open reader per connection, so the reader must be
				// released before the shared command runs another query.
				reader.Dispose();
				commande.Parameters.Clear();

				return totalTaxable;
			}
			/// <summary>
			/// Uses the same formula as GetTotauxTaxableParIdFacture but filters on idtransaction.
			/// It therefore covers every line of the transaction, whichever invoice the line
			/// belongs to.
			/// </summary>
			public decimal GetTotauxTaxableParIdTransac(MySqlCommand commande, int idTransac)
			{
				commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
				commande.CommandText = "select " +
				"ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) " +
				"from transactions_detail as dtl " +
				"left join produit as p on p.id = dtl.idproduit " +
				"where dtl.idtransaction = @idTransac and (p.id is null or p.non_taxable = 0);";

				MySqlDataReader reader = commande.ExecuteReader();

				decimal totalTaxable = 0;

				if(reader.Read())
				{
					totalTaxable = reader.GetDecimal(0);
				}

				reader.Dispose();
				commande.Parameters.Clear();

				return totalTaxable;
			}
			/// <summary>
			/// Taxable total over explicit detail-line ids. The ids are appended as an OR chain, so
			/// [5, 9] yields "and ( dtl.idtransactions_detail = 5 or dtl.idtransactions_detail = 9
			/// );". An id that matches no line adds nothing.
			/// </summary>
			public decimal GetTotauxTaxableParLstLignesDetail(MySqlCommand commande, List<int> lstIdLignes)
			{
				commande.CommandText = "select " +
				"ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) " +
				"from transactions_detail as dtl " +
				"left join produit as p on p.id = dtl.idproduit " +
				"where (p.id is null or p.non_taxable = 0) ";

				// The base WHERE is left open here. The "and (" added in this branch is closed by
				// the " );" appended after the loop.
				if(lstIdLignes.Count > 0)
				{
					commande.CommandText += " and (";
				}
				else
				{
					// An empty list returns before the command is executed. The CommandText set
					// above stays on the command, but no parameters are added.
					return 0M;
				}

				// The flag keeps "or" off the first id, so the chain never starts with a dangling
				// operator.
				bool premiereIteration = true;

				foreach(int idLigne in lstIdLignes)
				{
					if(premiereIteration)
						commande.CommandText += " dtl.idtransactions_detail =  " + idLigne;
					else
						commande.CommandText += " or dtl.idtransactions_detail =  " + idLigne;

					premiereIteration = false;
				}
				commande.CommandText += " );";

				MySqlDataReader reader = commande.ExecuteReader();

				decimal totalTaxable = 0;

				if(reader.Read())
				{
					totalTaxable = reader.GetDecimal(0);
				}

				reader.Dispose();
				// This method adds no parameters; clearing keeps the command in the same state the
				// other methods leave it in.
				commande.Parameters.Clear();

				return totalTaxable;
			}

			/// <summary>
			/// Sums the discounted line amounts of a transaction, keeping lines with no category
			/// and lines whose category has aucune_incidence other than 0. Null quantity, price or
			/// discount count as 0. Unlike the taxable totals, it rounds the discount amount to two
			/// decimals before subtracting it from the price.
			/// </summary>
			public decimal GetSousTotalSansEscompteSurVente(MySqlCommand commande, int idTransaction)
			{
				commande.Parameters.Add("@idTransac", DbType.Int32).Value = idTransaction;
				// @esc is fixed at 0 and compared with categories.aucune_incidence, so only
				// categories flagged 0 are excluded.
				commande.Parameters.Add("@esc", DbType.Int16).Value = 0;
				commande.CommandText = "select " +
				"sum(cast( ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.prix,0) - cast(ifnull(dtl.prix,0) * ifnull(dtl.escompte,0) as decimal(10,2)) ) as decimal(10,2))) " +
				"from transactions_detail as dtl " +
				"left join produit as p on p.id = dtl.idproduit " +
				"left join categories as c on c.idcategories = p.categorieproduit " +
				"where dtl.idtransaction = @idTransac and(" +
				"c.idcategories is null or (c.idcategories is not null and c.aucune_incidence<> @esc));";

				MySqlDataReader reader = commande.ExecuteReader();

				decimal totalTransaction = 0;

				// SUM is not wrapped in ifnull here, so a transaction with no matching lines
				// returns NULL. This check keeps the result at 0.
				if(reader.Read() && !reader.IsDBNull(0))
					totalTransaction = reader.GetDecimal(0);

				reader.Close();
				commande.Parameters.Clear();

				return totalTransaction;
			}
			/// <summary>
			/// Sums the same line amount, but only for lines whose product belongs to a category
			/// with aucune_incidence = 0. The inner joins drop lines with no product or no
			/// category, which GetSousTotalSansEscompteSurVente keeps.
			/// </summary>
			public decimal GetTotalEscompteSurVente(MySqlCommand commande, int idTransaction, int idLigneEnCours)
			{
				commande.Parameters.Add("@idTransac", DbType.Int32).Value = idTransaction;
				// The line with this id is left out of the sum. An id not on the transaction
				// leaves out nothing.
				commande.Parameters.Add("@idLigneTransac", DbType.Int32).Value = idLigneEnCours;
				commande.Parameters.Add("@esc", DbType.Int16).Value = 0;
				commande.CommandText = "select " +
				"sum(cast( ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.prix,0) - cast(ifnull(dtl.prix,0) * ifnull(dtl.escompte,0) as decimal(10,2)) ) as decimal(10,2))) " +
				"from transactions_detail as dtl " +
				"join produit as p on p.id = dtl.idproduit " +
				"join categories as c on c.idcategories = p.categorieproduit " +
					  "and c.aucune_incidence = @esc " +
				"where dtl.idtransaction = @idTransac and dtl.idtransactions_detail <> @idLigneTransac;";

				MySqlDataReader reader = commande.ExecuteReader();

				decimal totalTransaction = 0;

				if(reader.Read() && !reader.IsDBNull(0))
					totalTransaction = reader.GetDecimal(0);

				reader.Close();
				commande.Parameters.Clear();

				return totalTransaction;
			}
			/// <summary>
			/// Returns one invoice's display rows as a UNION ALL of row kinds tagged in column 25.
			/// The tags are 0 for a group header, 1 for a product set, 2 for a set note, 3 for a
			/// detail line, 4 for a line note and 6 for a group subtotal. Every branch must keep
			/// the same 33 columns in the same order, because the reader maps columns by position.
			/// Sorting by Ordre, then Ligne with NULLs last, then id, then Type, puts headers
			/// (Ligne 0) first, each note after its line, and subtotals (Ligne NULL) last in each
			/// group.
			/// </summary>
			public List<Transaction.Detail> GetLstDetailParFacturePourAffichage(MySqlCommand commande, int idTransac, int idFacture)
			{
				commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
				commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;

				// A group header appears only if at least one detail line of this invoice is in
				// that group.
				commande.CommandText = "SELECT 0 IdDetailTransac, 0 Ligne, NULL, grTransac.nom, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, '', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL, grTransac.ordre Ordre, grTransac.idgroupe_transaction, NULL, NULL, 0 Type, NULL, NULL,NULL,NULL,NULL,NULL,NULL "
										 + "FROM transactions_groupe AS grTransac "
										 + "WHERE grTransac.idtransaction = @idTransac AND IFNULL((SELECT COUNT(dtl.idtransactions_detail) "
										 +                                                         "FROM transactions_detail AS dtl "
										 +                                                         "WHERE dtl.idfacture = @idFact "
										 +                                                               "AND dtl.idgroupe = grTransac.idgroupe_transaction), 0) > 0 ";

				// GROUP BY collapses each product set to one row, taking Ligne and
				// retenue_contractuelle from one of its joined detail lines. The second branch
				// adds a note row only when the set's note or piece is non-empty.
				commande.CommandText += " UNION ALL "
										 + "SELECT 0 IdDetailTransac, "
										 + "tdl.ligne Ligne, "
										 + "ep.code_ensemble, "
										 + "tep.description, "
										 + "tep.quantite, "
										 + "NULL, "
										 + "NULL, "
										 + "NULL, "
										 + "NULL, "
										 + "NULL, "
										 + "tep.prix, "
										 + "NULL, NULL, NULL, NULL, NULL, NULL, "
										 + "tep.note, "
										 + "tep.piece, "
										 + "NULL, "
										 + "NULL, "
										 + "(SELECT grTransac.ordre FROM transactions_groupe AS grTransac "
										 +                       "WHERE grTransac.idgroupe_transaction = tdl.idgroupe) Ordre, "
										 + "tdl.idgroupe, "
										 + "NULL, "
										 + "NULL, "
										 + "1 Type, "
										 + "tep.idtransactions_ensemble, "
										 + "tep.prix, NULL, NULL, tdl.retenue_contractuelle, NULL, NULL "
										 + "FROM transactions_ensemble_produit AS tep "
										 + "JOIN ensemble_produit AS ep ON ep.idensemble = tep.idensemble "
										 + "JOIN transactions_detail AS tdl ON tdl.idtransactions_ensemble = tep.idtransactions_ensemble "
										 + "WHERE tep.idtransaction = @idTransac AND IFNULL((SELECT COUNT(dtl.idtransactions_detail) "
										 +                                                 "FROM transactions_detail AS dtl "
										 +                                                 "WHERE dtl.idfacture = @idFact "
										 +                                                       "AND dtl.idtransactions_ensemble = tep.idtransactions_ensemble), 0) > 0 "
										 + "GROUP BY tep.idtransactions_ensemble "
										 + "UNION ALL "
										 + "SELECT 0 IdDetailTransac, "
										 + "tdl.ligne Ligne, "
										 + "NULL, "
										 + "CONCAT(IFNULL(tep.note, ''), ' ', IFNULL(tep.piece, '')), NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, '', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL, "
										 + "(SELECT grTransac.ordre FROM transactions_groupe AS grTransac "
										 +                       "WHERE grTransac.idgroupe_transaction = tdl.idgroupe) Ordre, "
										 + "tdl.idgroupe, NULL, NULL, 2 Type, tep.idtransactions_ensemble, NULL, NULL, NULL, tdl.retenue_contractuelle, NULL, NULL "
										 + "FROM transactions_ensemble_produit AS tep "
										 + "JOIN transactions_detail AS tdl ON tdl.idtransactions_ensemble = tep.idtransactions_ensemble WHERE (tep.note <> '' OR tep.piece <> '') AND tep.idtransaction = @idTransac "
										 + "AND IFNULL((SELECT COUNT(dtl.idtransactions_detail) FROM transactions_detail AS dtl WHERE dtl.idfacture = @idFact "
										 +                                                          "AND dtl.idtransactions_ensemble = tep.idtransactions_ensemble), 0) > 0 "
										 + "GROUP BY tep.idtransactions_ensemble ";

				// Detail lines exclude expense lines (est_une_depense). The code column shows the
				// stock numero when it is above 1, otherwise the product numero. escompte is
				// multiplied by 100 to give a percentage. Column 31 lists fabrication process
				// codes, each followed by its option in parentheses. Column 32 is filled only for
				// categories with aucune_incidence = 1. Subtotal rows sum each group's non-expense
				// line totals for this invoice.
				commande.CommandText += " UNION ALL "
										 + "SELECT dtl.idtransactions_detail IdDetailTransac, "
										 + "dtl.ligne Ligne, "
										 + "IF(stck.numero > 1, stck.numero, p.numero), "
										 + "dtl.description, "
										 + "dtl.qte_vendue, "
										 + "dtl.qte_expedie, "
										 +	"(SELECT SUM(p.quantite) FROM transactions_priorite AS p WHERE p.idtransactions_detail = dtl.idtransactions_detail), "
										 + "um.codefr, "
										 + "dtl.prix, "
										 + "dtl.escompte * 100, "
										 + "dtl.prix - CAST(dtl.prix * IFNULL(dtl.escompte, 0) AS DECIMAL (10 , 3 )), "
										 + "CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix * IFNULL(dtl.escompte, 0)) AS DECIMAL (10 , 2 )) AS DECIMAL (10 , 2 )), "
										 + "IFNULL(p.marquepriveefr, ''), IFNULL(p.marquepriveean, ''), " +
										 "dtl.idproduit, dtl.idstock, dtl.cout, dtl.note, dtl.piece, dtl.provision_transport, dtl.idunite_mesure, "
										 + "(SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, "
										 + "dtl.idgroupe, dtl.idfournisseur, dtl.idfacture, 3 Type, dtl.idtransactions_ensemble, dtl.prix_regulier,dtl.statut_commande,dtl.date_expedition,dtl.retenue_contractuelle, "
										 + "(select GROUP_CONCAT(CONCAT(pf.code, IF(tdpf.option_supplementaire IS NOT NULL AND tdpf.option_supplementaire <> '', CONCAT(' (', tdpf.option_supplementaire, ')'), '')) SEPARATOR ', ')" +
										 " from transactions_detail_procede_fabrication as tdpf join procede_fabrication as pf on pf.idprocede = tdpf.idprocede_fabrication" +
										 " where tdpf.idtransactions_detail = dtl.idtransactions_detail), " +
										 "if(c.idcategories is not null and c.aucune_incidence = 1,(select sum(comm_dtl.quantite) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail),null) " +

										 " FROM transactions_detail AS dtl " +
										 "LEFT JOIN produit AS p ON p.id = dtl.idproduit " +
										 "LEFT JOIN stock AS stck ON stck.id = dtl.idstock " +
										 "LEFT JOIN unite_vente AS um ON um.id = dtl.idunite_mesure LEFT JOIN categories as c on c.idcategories = p.CategorieProduit " +
										 "WHERE dtl.idfacture = @idFact and dtl.est_une_depense = 0 "
										 + "UNION ALL "
										 + "SELECT dtl.idtransactions_detail IdDetailTransac, dtl.ligne Ligne, NULL, CONCAT(IFNULL(dtl.note, ''), ' ', IFNULL(dtl.piece, '')), "
										 + "NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, '', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL, (SELECT grTransac.ordre FROM transactions_groupe AS grTransac " +
										 									"WHERE grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, dtl.idgroupe, NULL, NULL, 4 Type, dtl.idtransactions_ensemble, NULL,dtl.statut_commande,dtl.date_expedition, dtl.retenue_contractuelle, NULL, NULL " +
										 "FROM transactions_detail AS dtl " +
										 "WHERE dtl.idfacture = @idFact " +
										 "AND (dtl.note <> '' OR dtl.piece <> '' or dtl.statut_commande is not null or dtl.date_expedition is not null) "

				/*
				 *	Lignes de sous-total des groupes
				*/
				+ "UNION ALL " +
				"SELECT 0 IdDetailTransac, NULL Ligne, NULL, grTransac.nom, NULL, NULL, NULL, NULL, NULL, NULL, NULL, " +
				"(SELECT SUM(CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix * IFNULL(dtl.escompte, 0)) AS DECIMAL (10 , 2 )) AS DECIMAL (10 , 2 ))) " +
				"FROM transactions_detail AS dtl WHERE dtl.idfacture = @idFact AND dtl.idgroupe = grTransac.idgroupe_transaction AND dtl.est_une_depense = 0), " +
				"'', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL, grTransac.ordre Ordre, grTransac.idgroupe_transaction, NULL, NULL, 6 Type, NULL, NULL, NULL, NULL,NULL, NULL, NULL " +
				"FROM transactions_groupe AS grTransac " +
				"WHERE grTransac.idtransaction = @idTransac AND IFNULL((SELECT COUNT(dtl.idtransactions_detail) FROM transactions_detail AS dtl WHERE dtl.idfacture = @idFact " +
				                                                                                                   "AND dtl.idgroupe = grTransac.idgroupe_transaction), 0) > 0 " +
				"ORDER BY ISNULL(Ordre) , Ordre , ISNULL(Ligne) , Ligne ," +
				"IdDetailTransac , Type;";

				MySqlDataReader reader = commande.ExecuteReader();

				List <Transaction.Detail> lstTransactionDetail = new List<Transaction.Detail>();

				while(reader.Read())
				{
					// Subtotal rows carry a NULL Ligne and are given 0 here.
					int ligne = 0;

					if(!reader.IsDBNull(1)) ligne = reader.GetInt32(1);

					int? idGroupe = null;

					if(!reader.IsDBNull(24))
						idGroupe = reader.GetInt32(24);

					// Column 0 is 0 on every row that is not a detail line.
					Transaction.Detail dtl = new Transaction.Detail(reader.GetInt32(0), idTransac, idGroupe, ligne);

					if(!reader.IsDBNull(2)) dtl.ProduitStock = reader.GetString(2);
					if(!reader.IsDBNull(3)) dtl.Description = reader.GetString(3);
					if(!reader.IsDBNull(4)) dtl.QteVendue = reader.GetDecimal(4);
					if(!reader.IsDBNull(5)) dtl.QteExpedie = reader.GetDecimal(5);
					if(!reader.IsDBNull(6)) dtl.QteReserve = reader.GetDecimal(6);
					if(!reader.IsDBNull(7)) dtl.UM = reader.GetString(7);
					if(!reader.IsDBNull(8)) dtl.Prix = reader.GetDecimal(8);
					if(!reader.IsDBNull(9)) dtl.Escompte = reader.GetDecimal(9);
					if(!reader.IsDBNull(10)) dtl.PrixVente = reader.GetDecimal(10);
					if(!reader.IsDBNull(11)) dtl.Total = reader.GetDecimal(11);
					if(!reader.IsDBNull(12)) dtl.MarquePriveeFr = reader.GetString(12);
					if(!reader.IsDBNull(13)) dtl.MarquePriveeAn = reader.GetString(13);
					if(!reader.IsDBNull(14)) dtl.IdProduit = reader.GetInt32(14);
					if(!reader.IsDBNull(15)) dtl.IdStock = reader.GetInt32(15);
					if(!reader.IsDBNull(16)) dtl.Cout = reader.GetDecimal(16);
					if(!reader.IsDBNull(17)) dtl.Note = reader.GetString(17);
					if(!reader.IsDBNull(18)) dtl.Piece = reader.GetString(18);
					if(!reader.IsDBNull(19)) dtl.ProvisionTransport = reader.GetDecimal(19);
					if(!reader.IsDBNull(20)) dtl.IdUniteMesure = reader.GetInt32(20);
					if(!reader.IsDBNull(21)) dtl.Ordre = reader.GetInt32(21);
					if(!reader.IsDBNull(22)) dtl.IdGroupe = reader.GetInt32(22);
					if(!reader.IsDBNull(23)) dtl.IdFournisseur = reader.GetInt32(23);
					// Read without a null check because every branch of the union puts a literal
					// type there.
					dtl.TypeLigne = (Transaction.Detail.TypeDeLigne)reader.GetInt16(25);
					if(!reader.IsDBNull(26)) dtl.IdTransactionEnsemble = reader.GetInt32(26);
					if(!reader.IsDBNull(27)) dtl.PrixRegulier = reader.GetDecimal(27);

					if(!reader.IsDBNull(28)) dtl.StatutDeLaCommande = (Transaction.Detail.StatutCommande)reader.GetInt16(28);
					if(!reader.IsDBNull(29)) dtl.DateExpedition = reader.GetDateTime(29);
					// Stored as an integer, so any non-zero value becomes true.
					if(!reader.IsDBNull(30)) dtl.RetenueContractuelle = System.Convert.ToBoolean(reader.GetInt16(30));
					if(!reader.IsDBNull(31)) dtl.ProcedesAFabriquer = reader.GetString(31);
					if(!reader.IsDBNull(32)) dtl.QteOctroye = reader.GetDecimal(32);

					lstTransactionDetail.Add(dtl);
				}

				// Released before the list is returned, so the caller can run the next query on
				// the same connection.
				reader.Dispose();
				commande.Parameters.Clear();

				return lstTransactionDetail;
			}
		}
	}
}
