/*
 * Queries delivered quantities, the livraisons_localisation rows, for transfer lines and order
 * lines. Most queries take the current transaction detail line and, through UNION ALL, add the
 * deliveries of other transaction lines that transactions_priorite_originale links to the same
 * transfer line or order line. Those other lines exclude the current one, so its deliveries are
 * counted only in the first branch. Results come in three shapes: a summed decimal, display rows
 * (delivery number, shelf name, quantity), or full LivraisonsLocalisation objects read by column
 * position. Every method opens its own Connexion, binds parameters, reads, then closes the
 * connection and clears the parameters before returning.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Reception
        {
            /// <summary>Retourne la quantité déjà livrée pour une commande de transfert, excluant une ligne de transaction donnée.</summary>
            /// <param name="idDetailTransfert">L'id transfert_detail.</param>
            /// <param name="idDtlTransac">L'id de ligne de transaction actuelle à exclure du calcul.</param>
            /// <returns>Retourne la quantité totale déjà livrée pour un transfert</returns>
            public decimal GetQuantiteLivreParTransfert(int idDetailTransfert, int idDtlTransac = 0)
            {
                // With the default idDtlTransac of 0, the first branch looks for rows with
                // iddetail_transac 0, and the second keeps every linked line whose id differs from
                // 0.
                using (Connexion databaseConnection = new Connexion())
                {
                    MySqlCommand myQuery = databaseConnection.MySqlCommande;
                    myQuery.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                    myQuery.Parameters.Add("@idLigneTr", MySqlDbType.Int32).Value = idDetailTransfert;
                    // 5 is compared with localisation.type in both branches, so only deliveries
                    // into locations of that type are counted.
                    myQuery.Parameters.Add("@typeTransfert", MySqlDbType.Int32).Value = 5;

                    // The outer SUM adds up the derived table x. Its first branch holds the
                    // current line's deliveries and its second the deliveries of the other lines
                    // tied to the same transfert_detail. The group by belongs to the second SELECT
                    // only; it keeps one row per delivery, line and stock location when the join
                    // to transactions_priorite_originale repeats them. Example: the current line
                    // delivered 3, and two linked lines delivered 2 and 4, giving 3 + 2 + 4 = 9.
                    myQuery.CommandText = "SELECT SUM(Qte) FROM " +
                        // livLoc for actual
                                          "(SELECT IFNULL(ll.qte_livree, 0) Qte FROM livraisons_localisation AS ll " +
                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
												"join localisation as l on l.id = ls.idlocalisation and l.type = @typeTransfert " +
                        "WHERE ll.iddetail_transac = @idDtlTransac " +
                        // livLoc for priority other lines linked to the transfert line
                        "UNION ALL " +
                        "SELECT IFNULL(ll.qte_livree, 0) Qte FROM transactions_priorite_originale AS og " +
                        "JOIN livraisons_localisation AS ll ON ll.iddetail_transac = og.idtransactions_detail " +
                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
												"join localisation as l on l.id = ls.idlocalisation and l.type = @typeTransfert " +
                        "WHERE og.idtransfert_detail = @idLigneTr and og.idtransactions_detail <> @idDtlTransac " +
												"group by ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock) x";

                    myQuery.Connection.Open();

                    MySqlDataReader myReader = myQuery.ExecuteReader();
                    decimal livree = 0;
                    // SUM over an empty set is NULL, so with no matching delivery the IsDBNull
                    // test leaves the result at 0 and GetDecimal is not called.
                    if (myReader.Read() && !myReader.IsDBNull(0))
                    {
                        livree = myReader.GetDecimal(0);
                    }

                    myQuery.Connection.Close();
                    myQuery.Parameters.Clear();

                    return livree;
                }
            }

						/// <summary>Retourne la quantité déjà livrée qui reste en localisation 'En commande' pour une commande de transfert ou de facture, excluant une ligne de transaction donné.</summary>
						/// <param name="database">Le nom de la base de données.</param>
						/// <param name="address">L'adresse IP de la base de données.</param>
						/// <param name="idLigneTransac">L'id de ligne de transaction actuelle à exclure du calcul.</param>
						/// <returns>Retourne la quantité livrée restant en localisation 'En commande'</returns>
						public decimal GetQuantiteLivreDansLocalisationEnCommandeParIdLigneTransac(int idLigneTransac, string database = null, string address = null)
						{
							using (Connexion databaseConnection = new Connexion(database: database, address: address))
							{
								MySqlCommand myQuery = databaseConnection.MySqlCommande;
								// Unlike the transfer version, each branch sums its own rows with
								// ifnull(sum(...), 0), so x always holds two numeric rows. The
								// second branch finds the order line through detail_commande whose
								// sequence_bv equals the current line id, then the other lines
								// tied to that order line. Example: 5 units on the current line
								// plus 3 on linked lines gives 8.
								myQuery.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idLigneTransac;

								// Compare avec type En commande
								myQuery.CommandText = "select sum(Qte) from (select ifnull(sum(ll.qte_livree), 0) Qte from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as l on l.id = ls.idlocalisation and l.type = 2 where ll.iddetail_transac = @idDtlTransac " +
									"union all " +
									"select ifnull(sum(ll.qte_livree), 0) Qte from detail_commande as dtlComm join transactions_priorite_originale as p on p.idlignecommande = dtlComm.idlignecommande and p.idtransactions_detail<> @idDtlTransac join livraisons_localisation as ll on ll.iddetail_transac = p.idtransactions_detail join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as l on l.id = ls.idlocalisation and l.type = 2 where dtlComm.sequence_bv = @idDtlTransac) x";

								myQuery.Connection.Open();

								MySqlDataReader myReader = myQuery.ExecuteReader();

								decimal livree = 0;
								// The outer sum of two ifnull values is normally numeric; the
								// IsDBNull test still guards the read.
								if (myReader.Read() && !myReader.IsDBNull(0))
								{
									livree = myReader.GetDecimal(0);
								}

								myQuery.Connection.Close();
								myQuery.Parameters.Clear();

								return livree;
							}
						}

						/// <summary>
						/// Returns one display row per delivery to a location of type 5, following
						/// the same two branches as GetQuantiteLivreParTransfert but without
						/// summing. The join to livraisons supplies the delivery number, so a
						/// delivery location row with no matching livraisons row is left out here.
						/// </summary>
						public List<LivraisonsLocalisation> GetLstLivLocPourAffichageParTransfert(int idDetailTransfert, int idDtlTransac, string database = null, string address = null)
            {
                using (Connexion databaseConnection = new Connexion(database: database, address: address))
                {
                    MySqlCommand myQuery = databaseConnection.MySqlCommande;
                    myQuery.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                    myQuery.Parameters.Add("@idLigneTr", MySqlDbType.Int32).Value = idDetailTransfert;
                    myQuery.Parameters.Add("@typeTransfert", MySqlDbType.Int32).Value = 5;

                    // STRAIGHT_JOIN makes MySQL join the tables in the order they are written
                    // instead of choosing its own order. The group by at the end applies to the
                    // second SELECT only.
                    myQuery.CommandText = "select STRAIGHT_JOIN l.numero, loc.nometagere, ll.qte_livree from livraisons_localisation as ll " +
												"join livraisons as l on l.idlivraisons = ll.idlivraison " +
												"join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
												"join localisation as loc on loc.id = ls.idlocalisation and loc.type = @typeTransfert " +
                        "WHERE ll.iddetail_transac = @idDtlTransac " +
                        "UNION ALL " +
											"select STRAIGHT_JOIN l.numero, loc.nometagere, ll.qte_livree from transactions_priorite_originale AS og " +
											"JOIN livraisons_localisation AS ll ON ll.iddetail_transac = og.idtransactions_detail " +
											"join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
											"join localisation as loc on loc.id = ls.idlocalisation and loc.type = @typeTransfert " +
											"join livraisons as l on l.idlivraisons = ll.idlivraison " +
                        "WHERE og.idtransfert_detail = @idLigneTr and og.idtransactions_detail <> @idDtlTransac " +
												"group by ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock;";

                    myQuery.Connection.Open();

                    MySqlDataReader myReader = myQuery.ExecuteReader();

                    List<LivraisonsLocalisation> lstLivLoc = new List<LivraisonsLocalisation>();
                    while (myReader.Read())
                    {
                        // Only NumeroLivraison, Localisation and QteLivree come from the row;
                        // every id given to the constructor is 0.
                        LivraisonsLocalisation livLoc = new LivraisonsLocalisation(0, 0, 0); // constructeur avec param met this pointer idLocStock à 0 et non -1
                        livLoc.NumeroLivraison = myReader.GetString(0);
                        livLoc.Localisation = myReader.GetString(1);
                        livLoc.QteLivree = myReader.GetDecimal(2);
                        lstLivLoc.Add(livLoc);
                    }

                    myQuery.Connection.Close();
                    myQuery.Parameters.Clear();

                    return lstLivLoc;
                }
            }

						/// <summary>Retourne les détails livraison liés à l'idDetailTransac, pour affichage dans le PanelLocalisation.</summary>
						/// <param name="database">Le nom de la base de données.</param>
						/// <param name="address">L'adresse IP de la base de données.</param>
						public List<LivraisonsLocalisation> GetLstLivLocPourAffichageParCommande(int idLigneCommande, int idLigneTransaction, string database = null, string address = null)
						{
							// Same shape as GetLstLivLocPourAffichageParTransfert, but the other
							// lines are tied by og.idlignecommande and the location type is 2. The
							// order line id is given by the caller rather than found through
							// detail_commande.
							using (Connexion databaseConnection = new Connexion(database: database, address: address))
							{
								MySqlCommand myQuery = databaseConnection.MySqlCommande;
								myQuery.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idLigneTransaction;
								myQuery.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
								myQuery.Parameters.Add("@typeComm", MySqlDbType.Int32).Value = 2;

								myQuery.CommandText = "select STRAIGHT_JOIN l.numero, loc.nometagere, ll.qte_livree from livraisons_localisation as ll " +
									"join livraisons as l on l.idlivraisons = ll.idlivraison " +
									"join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
									"join localisation as loc on loc.id = ls.idlocalisation and loc.type = @typeComm " +
										"WHERE ll.iddetail_transac = @idDtlTransac " +
										"UNION ALL " +
								"select STRAIGHT_JOIN l.numero, loc.nometagere, ll.qte_livree from transactions_priorite_originale AS og " +
								"JOIN livraisons_localisation AS ll ON ll.iddetail_transac = og.idtransactions_detail " +
								"join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
								"join localisation as loc on loc.id = ls.idlocalisation and loc.type = @typeComm " +
								"join livraisons as l on l.idlivraisons = ll.idlivraison " +
									"WHERE og.idlignecommande = @idLigneComm and og.idtransactions_detail <> @idDtlTransac " +
								"group by ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock;";

								myQuery.Connection.Open();

								MySqlDataReader myReader = myQuery.ExecuteReader();

								List<LivraisonsLocalisation> lstLivLoc = new List<LivraisonsLocalisation>();
								while (myReader.Read())
								{
									LivraisonsLocalisation livLoc = new LivraisonsLocalisation(0, 0, 0); // constructeur avec param met this pointer idLocStock à 0 et non -1
									livLoc.NumeroLivraison = myReader.GetString(0);
									livLoc.Localisation = myReader.GetString(1);
									livLoc.QteLivree = myReader.GetDecimal(2);
									lstLivLoc.Add(livLoc);
								}

								myQuery.Connection.Close();
								myQuery.Parameters.Clear();

								return lstLivLoc;
							}
						}

						/// <summary>Retourne la liste de LivraisonsLocalisation pour une ligne de transaction de commande et l'ID du localisation_stock.</summary>
						/// <param name="database">Le nom de la base de données.</param>
						/// <param name="address">L'adresse IP de la base de données.</param>
						public List<LivraisonsLocalisation> GetLstLivLocParIdDtlTransacEtIdLocStock(int idDtlTransac, int idLocStock, string database = null, string address = null)
            {
                using (Connexion databaseConnection = new Connexion(database: database, address: address))
                {
                    MySqlCommand myQuery = databaseConnection.MySqlCommande;
                    myQuery.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                    myQuery.Parameters.Add("@idLocStock", MySqlDbType.Int32).Value = idLocStock;

                    // The first branch takes the current line's rows at this stock location. The
                    // second takes rows at the same location from other lines tied to the order
                    // line whose detail_commande.sequence_bv equals the current line id. The group
                    // by applies to the second branch only. Both branches return
                    // livraisons_localisation columns in table order, which the positional reads
                    // below depend on.
                    myQuery.CommandText = "select * from livraisons_localisation where iddetail_transac = @idDtlTransac and idlocalisation_stock = @idLocStock " +
                        "union all " +
                        "select ll.* from detail_commande as dtlComm join transactions_priorite_originale as p on p.idlignecommande = dtlComm.idlignecommande and p.idtransactions_detail<> @idDtlTransac join livraisons_localisation as ll on ll.iddetail_transac = p.idtransactions_detail and ll.idlocalisation_stock = @idLocStock where dtlComm.sequence_bv = @idDtlTransac " +
                        "group by ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock;";

                    myQuery.Connection.Open();

                    MySqlDataReader myReader = myQuery.ExecuteReader();

                    List<LivraisonsLocalisation> lstLivLoc = new List<LivraisonsLocalisation>();
                    while (myReader.Read())
                    {
                        // The first three columns go to the constructor in table order; columns 3
                        // to 6 fill QteLivree, DetailCoupe, Pieces and Avant.
                        LivraisonsLocalisation livLoc = new LivraisonsLocalisation(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2));
                        livLoc.QteLivree = myReader.GetDecimal(3);
                        livLoc.DetailCoupe = myReader.GetString(4);
                        livLoc.Pieces = myReader.GetString(5);
                        livLoc.Avant = myReader.GetDecimal(6);
                        lstLivLoc.Add(livLoc);
                    }

                    myQuery.Connection.Close();
                    myQuery.Parameters.Clear();

                    return lstLivLoc;
                }
            }

						/// <summary>Retourne la liste de LivraisonsLocalisation pour une ligne de transaction de transfert et l'ID du localisation_stock.</summary>
						/// <param name="database">Le nom de la base de données.</param>
						/// <param name="address">L'adresse IP de la base de données.</param>
						public List<LivraisonsLocalisation> GetLstLivLocParIdDtlTransacEtIdLocStockTransfert(int idDtlTransac, int idLocStock, string database = null, string address = null)
						{
							// Differs from GetLstLivLocParIdDtlTransacEtIdLocStock only in how the
							// second branch reaches the other lines; the first branch and the row
							// mapping are the same.
							using (Connexion databaseConnection = new Connexion(database: database, address: address))
							{
								MySqlCommand myQuery = databaseConnection.MySqlCommande;
								myQuery.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
								myQuery.Parameters.Add("@idLocStock", MySqlDbType.Int32).Value = idLocStock;

								// The other lines are reached through
								// transfert_detail.idlignetransaction. The group by keeps a
								// delivery reached through several joined priority rows only
								// once.
								myQuery.CommandText = "SELECT * FROM livraisons_localisation WHERE iddetail_transac = @idDtlTransac AND idlocalisation_stock = @idLocStock " +
									"UNION ALL " +
									"SELECT ll.* " +
									"FROM transfert_detail AS dtlTr " +
									"JOIN transactions_priorite_originale AS p ON p.idtransfert_detail = dtlTr.idtransfert_detail AND p.idtransactions_detail <> @idDtlTransac " +
									"JOIN livraisons_localisation AS ll ON ll.iddetail_transac = p.idtransactions_detail AND ll.idlocalisation_stock = @idLocStock " +
									"WHERE dtlTr.idlignetransaction = @idDtlTransac " +
									"group by ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock;";

								myQuery.Connection.Open();

								MySqlDataReader myReader = myQuery.ExecuteReader();

								List<LivraisonsLocalisation> lstLivLoc = new List<LivraisonsLocalisation>();
								while (myReader.Read())
								{
									LivraisonsLocalisation livLoc = new LivraisonsLocalisation(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2));
									livLoc.QteLivree = myReader.GetDecimal(3);
									livLoc.DetailCoupe = myReader.GetString(4);
									livLoc.Pieces = myReader.GetString(5);
									livLoc.Avant = myReader.GetDecimal(6);
									lstLivLoc.Add(livLoc);
								}

								myQuery.Connection.Close();
								myQuery.Parameters.Clear();

								return lstLivLoc;
							}
						}

						/// <summary>Retourne la liste de LivraisonsLocalisation pour une ligne de commande et l'ID du localisation_stock.</summary>
						/// <param name="database">Le nom de la base de données.</param>
						/// <param name="address">L'adresse IP de la base de données.</param>
						public List<LivraisonsLocalisation> GetLstLivLocParIdLigneCommande(int idLigneCommande, int idLocStock, string database = null, string address = null)
						{
							using (Connexion databaseConnection = new Connexion(database: database, address: address))
							{
								MySqlCommand myQuery = databaseConnection.MySqlCommande;
								myQuery.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
								myQuery.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;

								// There is no separate branch for a current line: every line tied
								// to the order line is included. The stock location is fixed by
								// the join, so grouping on delivery and line alone keeps one row
								// per pair. Example: a delivery reached through two priority rows
								// for the same line appears once.
								myQuery.CommandText = "select ll.* from transactions_priorite_originale as og " +
									"join livraisons_localisation as ll on ll.iddetail_transac = og.idtransactions_detail and ll.idlocalisation_stock = @idLocStck " +
									"where og.idlignecommande = @idLigneComm group by ll.idlivraison, ll.iddetail_transac;";

								myQuery.Connection.Open();

								MySqlDataReader myReader = myQuery.ExecuteReader();

								List<LivraisonsLocalisation> lstLivLoc = new List<LivraisonsLocalisation>();
								while (myReader.Read())
								{
									LivraisonsLocalisation livLoc = new LivraisonsLocalisation(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2));
									livLoc.QteLivree = myReader.GetDecimal(3);
									livLoc.DetailCoupe = myReader.GetString(4);
									livLoc.Pieces = myReader.GetString(5);
									livLoc.Avant = myReader.GetDecimal(6);
									lstLivLoc.Add(livLoc);
								}

								myQuery.Connection.Close();
								myQuery.Parameters.Clear();

								return lstLivLoc;
							}
						}

						/// <summary>Retourne la liste de LivraisonsLocalisation pour la localisation_stock sélectionnée.</summary>
						/// <param name="database">Le nom de la base de données.</param>
						/// <param name="address">L'adresse IP de la base de données.</param>
						public List<LivraisonsLocalisation> GetLstLivLocParIdLocStock(int idLocStock, string database = null, string address = null)
						{
							using (Connexion databaseConnection = new Connexion(database: database, address: address))
							{
								MySqlCommand myQuery = databaseConnection.MySqlCommande;
								myQuery.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;

								// Every delivery row at the stock location is returned, whatever
								// line it belongs to, with no grouping.
								myQuery.CommandText = "select ll.* from livraisons_localisation as ll where ll.idlocalisation_stock = @idLocStck;";

								myQuery.Connection.Open();

								MySqlDataReader myReader = myQuery.ExecuteReader();

								List<LivraisonsLocalisation> lstLivLoc = new List<LivraisonsLocalisation>();
								while (myReader.Read())
								{
									// Same positional mapping as the other full-row readers, so a
									// change to the livraisons_localisation column order affects
									// all of them.
									LivraisonsLocalisation livLoc = new LivraisonsLocalisation(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2));
									livLoc.QteLivree = myReader.GetDecimal(3);
									livLoc.DetailCoupe = myReader.GetString(4);
									livLoc.Pieces = myReader.GetString(5);
									livLoc.Avant = myReader.GetDecimal(6);
									lstLivLoc.Add(livLoc);
								}

								myQuery.Connection.Close();
								myQuery.Parameters.Clear();

								return lstLivLoc;
							}
						}
					}
				}
			}
