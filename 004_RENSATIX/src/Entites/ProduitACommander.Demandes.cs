/*
 * Reads order requests, their detail lines and urgent order notifications from the MySQL database
 * into entity objects. Each method opens its own Connexion, binds any id as a typed parameter and
 * runs one query. It maps the result columns by position, then closes the connection and clears
 * the parameters before returning. Single-row lookups return null when nothing matches and keep
 * only the first row otherwise; the urgent list returns an empty list instead. Most queries use
 * select *, so the positions read here depend on each table's column order.
 */
using MySqlConnector;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ProduitACommander
        {
            /// <summary>
            /// Returns the request header with this id, or null when none exists. A NULL comment in
            /// column 3 stays null here, while the detail readers below turn it into an empty
            /// string. Column 5 is read as a short and cast to DemandeModification.
            /// </summary>
            public DemandeCommande GetDemande(int idDemande)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@id", MySqlDbType.Int32).Value = idDemande;
                    comm.CommandText = "select * from transactions_commande where idtransactions_commande = @id;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    DemandeCommande demande = null;
                    if (dr.Read())
                    {
                        string strCommentaire = null;
                        if (!dr.IsDBNull(3)) strCommentaire = dr.GetString(3);
                        demande = new DemandeCommande(dr.GetInt32(0), dr.GetDateTime(1), dr.GetDateTime(2), strCommentaire, dr.GetInt32(4), (DemandeCommande.DemandeModification)dr.GetInt16(5));
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return demande;
                }
            }

            /// <summary>
            /// Finds the required date of the order request that owns the detail line for this
            /// transaction line, through the join on idtransactions_commande. Returns null when no
            /// detail line references idLigneTransac; when several do, the first row read wins.
            /// </summary>
            public DateTime? GetDateRequiseParIdLigneTransac(int idLigneTransac)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    comm.CommandText = "select c.date_requise from transactions_commande_detail as dtl" +
                        " join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande" +
                        " where dtl.idlignetransaction = @idLigneTransac;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    DateTime? dateRequise = null;
                    if (dr.Read()) dateRequise = dr.GetDateTime(0);

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return dateRequise;
                }
            }

            /// <summary>
            /// Returns the first detail line for this transaction line that still has traite = 0.
            /// Returns null when none exists or every matching line is processed.
            /// </summary>
            public DemandeCommande.Detail GetDemandeNonTraite(int idLigneTransac)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    comm.CommandText = "select * from transactions_commande_detail where idlignetransaction = @idLigneTransac and traite = 0;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    DemandeCommande.Detail detail = null;
                    if (dr.Read())
                    {
                        string strCommentaire = string.Empty;
                        if (!dr.IsDBNull(3)) strCommentaire = dr.GetString(3);
                        // Column 4 is stored as a small integer: 0 becomes false and any other
                        // value true. Column 5 is cast straight to the Statut enum, so a stored
                        // value with no matching member yields an unnamed enum value.
                        detail = new DemandeCommande.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetDecimal(2), strCommentaire, Convert.ToBoolean(dr.GetInt16(4)), (Detail.Statut)dr.GetInt16(5));
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return detail;
                }
            }

            /// <summary>
            /// Works like GetDemandeNonTraite, but the inner join keeps only lines whose order
            /// header has demande_de_modification greater than 0, so a line on an ordinary request
            /// returns null. The header flag is selected after dtl.*, which puts it at index 8.
            /// </summary>
            public DemandeCommande.Detail GetDemandeModifNonTraite(int idLigneTransac)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    comm.CommandText = "select dtl.*, c.demande_de_modification" +
                        " from transactions_commande_detail as dtl" +
                        " join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande" +
                        " and c.demande_de_modification > 0 where dtl.idlignetransaction = @idLigneTransac and dtl.traite = 0;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    DemandeCommande.Detail detail = null;
                    if (dr.Read())
                    {
                        string strCommentaire = string.Empty;
                        if (!dr.IsDBNull(3)) strCommentaire = dr.GetString(3);
                        detail = new DemandeCommande.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetDecimal(2), strCommentaire, Convert.ToBoolean(dr.GetInt16(4)), (Detail.Statut)dr.GetInt16(5));
                        // Indexes 6 and 7 are the replacement product id and description from
                        // dtl.*; both are optional and left unset when NULL. This reading assumes
                        // the detail table has exactly eight columns; one more column would push
                        // the modification flag off index 8.
                        if (!dr.IsDBNull(6)) detail.IdProduitChangement = dr.GetInt32(6);
                        if (!dr.IsDBNull(7)) detail.DescriptionProduitChangement = dr.GetString(7);
                        detail.DemandeDeModification = (DemandeCommande.DemandeModification)dr.GetInt16(8);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return detail;
                }
            }

            /// <summary>
            /// Returns the first detail line for the transaction line whatever its processed state,
            /// or null.
            /// </summary>
            public DemandeCommande.Detail GetDemandeParIdLigneTransac(int idLigneTransac)
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    comm.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    comm.CommandText = "select * from transactions_commande_detail where idlignetransaction = @idLigneTransac;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    DemandeCommande.Detail detail = null;
                    if (dr.Read())
                    {
                        string strCommentaire = string.Empty;
                        if (!dr.IsDBNull(3)) strCommentaire = dr.GetString(3);
                        detail = new DemandeCommande.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetDecimal(2), strCommentaire, Convert.ToBoolean(dr.GetInt16(4)), (Detail.Statut)dr.GetInt16(5));
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return detail;
                }
            }

            /// <summary>
            /// Fonction qui permet d'obtenir la liste des commnades urgentes
            /// </summary>
            /// <returns>Renvoi la liste des commandes urgente</returns>
            public List<Transaction.ProduitACommander> GetLstCommandeUrgente()
            {
                // Lists unprocessed notifications of type 20 as products to order, joined to their
                // transaction detail and transaction. Product, supplier, seller and unit come
                // through left joins, so a missing one yields '' (or '???' for the seller) instead
                // of dropping the row.
                using (var conn = new Connexion(true))
                {
                    MySqlCommand comm = conn.MySqlCommande;

                    // The remaining quantity is sold minus shipped minus everything already
                    // reserved in transactions_priorite for the same detail, each term defaulting
                    // to 0; e.g. sold 10, shipped 3 and priorities 4 gives 3. Inside the subquery
                    // the alias p means transactions_priorite and shadows the outer produit alias.
                    comm.CommandText = "SELECT n.id, ifnull(p.numero, ''), ifnull(dtl.description, ''), n.numeroreference" +
                        ", ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) - ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0)" +
                        ", n.commentaire, n.date_requise, ifnull(f.nom, ''), ifnull(concat(u.prenom, ' ', u.nom),'???'), dtl.idtransactions_detail, ifnull(um.codefr, '')" +
                        " FROM notification as n" +
                        " join transactions_detail as dtl on dtl.idtransactions_detail = n.idlignetransaction" +
                        " join transactions as t on t.idtransactions = dtl.idtransaction" +
                        " left join usager as u on u.id = t.idusager_vendeur left join produit as p on p.id = dtl.idproduit" +
                        " left join fournisseur_s as f on f.idfournisseur = dtl.idfournisseur" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                        " WHERE n.traite = 0 AND n.type = 20;";
                    comm.Connection.Open();

                    MySqlDataReader dr = comm.ExecuteReader();
                    List<Transaction.ProduitACommander> lst = new List<Transaction.ProduitACommander>();
                    while (dr.Read())
                    {
                        // Constructor arguments follow the select order: notification id, product
                        // number, description, reference, remaining quantity, comment, required
                        // date, supplier name, seller name, detail id and unit code.
                        lst.Add(new Transaction.ProduitACommander(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetDecimal(4), dr.GetString(5), dr.GetDateTime(6), dr.GetString(7), dr.GetString(8), dr.GetInt32(9), dr.GetString(10)));
                    }
                    comm.Connection.Close();
                    comm.Parameters.Clear();

                    return lst;
                }
            }
        }
    }
}
