/*
 * Database operations for e-commerce order grouping data: CommandeECommerce.Update saves an
 * order's merchant-notified flag, RemboursementMarchand records a merchant refund keyed by its
 * payment id with the supplier invoice and supplier payment ids tied to it, and Fournisseur links
 * a client to a supplier. PaiementEnMagasin only carries values and has no database code. Each
 * method either opens its own Connexion and closes it after the statement, or runs on a
 * caller-supplied command whose connection is already open, and every one clears its parameters
 * after executing so the command can be reused.
 */
using MySqlConnector;
using System;
using System.Linq;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class Regroupement
        {
            /// <summary>
            /// Values are fixed explicitly, with NA as 0, which is also what an unassigned field of
            /// this type holds.
            /// </summary>
            public enum TypeDetaillant
            {
                NA = 0
                , rensatix = 1
                , acomba = 2
            }

            public partial class CommandeECommerce
            {
                /// <summary>
                /// Writes only the notifier column of the row whose shopify_order_id equals
                /// ShopifyId, with MarchandNotifie sent as an Int16 parameter; when no row has that
                /// id nothing changes and no error is raised.
                /// </summary>
                public void Update(string database = null, string address = null)
                {
                    using (var db = new Connexion(database, address))
                    {
                        MySqlCommand commande = db.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int64).Value = ShopifyId;
                        commande.Parameters.Add("@marchand_notifie", MySqlDbType.Int16).Value = MarchandNotifie;

                        commande.CommandText = "update client_s_regroupement_commande_ecomm set notifier = @marchand_notifie where shopify_order_id = @id;";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();

                    }
                }

                /// <summary>
                /// One merchant refund, identified by its payment id string; the order id is fixed
                /// at construction while the supplier invoice and supplier payment ids can be set
                /// later and saved through the update methods.
                /// </summary>
                public class RemboursementMarchand
                {
                    public string ShopifyPaymentId { get; }
                    public long ShopifyOrderId { get; }
                    public int? IdFactureFournisseur { get; set; }
                    public int? IdPaiementFournisseur { get; set; }

                    public RemboursementMarchand(string shopifyPaymentId, long shopifyOrderId)
                    {
                        ShopifyPaymentId = shopifyPaymentId;
                        ShopifyOrderId = shopifyOrderId;
                    }

                    /// <summary>
                    /// Inserts the refund on a connection from Connexion(true). Nonpositive
                    /// supplier ids are first turned into null: IdFactureFournisseur = 0 gives
                    /// CompareTo 0, which is &lt;= 0, so it becomes null, while a null id stays
                    /// null.
                    /// </summary>
                    public void Insert()
                    {
                        if (IdFactureFournisseur?.CompareTo(0) <= 0)
                            IdFactureFournisseur = null;

                        if (IdPaiementFournisseur?.CompareTo(0) <= 0)
                            IdPaiementFournisseur = null;

                        using (var db = new Connexion(true))
                        {
                            MySqlCommand commande = db.MySqlCommande;
                            commande.Parameters.Add("@ShopifyPaymentId", MySqlDbType.String).Value = ShopifyPaymentId;
                            commande.Parameters.Add("@ShopifyOrderId", MySqlDbType.Int64).Value = ShopifyOrderId;
                            commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFactureFournisseur;
                            commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiementFournisseur;
                            // With no column list, the values go in the order payment id, order
                            // id, supplier invoice id, supplier payment id, so they must follow
                            // the table's column order.
                            commande.CommandText = "insert into client_s_regroupement_commande_ecomm_remboursement_marchand values(@ShopifyPaymentId,@ShopifyOrderId,@idFact,@idPmt);";

                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();

                            commande.Parameters.Clear();
                        }
                    }

                    /// <summary>
                    /// Same insert and null rules on a caller-supplied command whose connection is
                    /// already open and is left open for further statements.
                    /// </summary>
                    public void Insert(MySqlCommand commande)
                    {
                        if (IdFactureFournisseur?.CompareTo(0) <= 0)
                            IdFactureFournisseur = null;

                        if (IdPaiementFournisseur?.CompareTo(0) <= 0)
                            IdPaiementFournisseur = null;

                        commande.Parameters.Add("@ShopifyPaymentId", MySqlDbType.String).Value = ShopifyPaymentId;
                        commande.Parameters.Add("@ShopifyOrderId", MySqlDbType.Int64).Value = ShopifyOrderId;
                        commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFactureFournisseur;
                        commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiementFournisseur;
                        commande.CommandText = "insert into client_s_regroupement_commande_ecomm_remboursement_marchand values(@ShopifyPaymentId,@ShopifyOrderId,@idFact,@idPmt);";

                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }

                    /// <summary>
                    /// Tells whether a row with this payment id is already stored by running a
                    /// select and checking HasRows; the row contents are never read.
                    /// </summary>
                    public bool Exist()
                    {
                        using (var db = new Connexion(true))
                        {
                            MySqlCommand commande = db.MySqlCommande;
                            commande.Parameters.Add("@id", MySqlDbType.String).Value = ShopifyPaymentId;
                            commande.CommandText = "select shopify_payment_id from client_s_regroupement_commande_ecomm_remboursement_marchand where shopify_payment_id = @id;";

                            commande.Connection.Open();
                            var da = commande.ExecuteReader();
                            bool bRowExist = da.HasRows;
                            commande.Connection.Close();
                            commande.Parameters.Clear();
                            return bRowExist;
                        }
                    }

                    /// <summary>
                    /// The reader is disposed before returning because a MySQL connection allows
                    /// only one open reader at a time, so the caller's next command on the same
                    /// connection would fail while it stayed open.
                    /// </summary>
                    public bool Exist(MySqlCommand commande)
                    {
                        commande.Parameters.Add("@id", MySqlDbType.String).Value = ShopifyPaymentId;
                        commande.CommandText = "select shopify_payment_id from client_s_regroupement_commande_ecomm_remboursement_marchand where shopify_payment_id = @id;";

                        var da = commande.ExecuteReader();
                        bool bRowExist = da.HasRows;
                        da.Dispose();
                        commande.Parameters.Clear();
                        return bRowExist;
                    }

                    /// <summary>
                    /// True only when the stored row has a supplier invoice id greater than 0; a
                    /// NULL idfacture_fournisseur fails the comparison, so a refund inserted
                    /// without an invoice counts as having none.
                    /// </summary>
                    public bool FactureFournisseurExist(MySqlCommand commande)
                    {
                        commande.Parameters.Add("@id", MySqlDbType.String).Value = ShopifyPaymentId;
                        commande.CommandText = "select shopify_payment_id from client_s_regroupement_commande_ecomm_remboursement_marchand where shopify_payment_id = @id and idfacture_fournisseur > 0;";

                        var da = commande.ExecuteReader();
                        var bRowExist = da.HasRows;
                        da.Dispose();
                        commande.Parameters.Clear();
                        return bRowExist;
                    }

                    /// <summary>
                    /// Reads IdFactureFournisseur.Value, so the id must be set first; a null id,
                    /// including one cleared by Insert for being 0 or less, throws
                    /// InvalidOperationException before any SQL runs.
                    /// </summary>
                    public void UpdateFactureFournisseur(MySqlCommand commande)
                    {
                        commande.Parameters.Add("@id", MySqlDbType.String).Value = ShopifyPaymentId;
                        commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFactureFournisseur.Value;
                        commande.CommandText = "update client_s_regroupement_commande_ecomm_remboursement_marchand set idfacture_fournisseur = @idFact where shopify_payment_id = @id;";

                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }

                    /// <summary>
                    /// Same precondition for IdPaiementFournisseur; only the row with this payment
                    /// id is updated.
                    /// </summary>
                    public void UpdatePaiementFournisseur(MySqlCommand commande)
                    {
                        commande.Parameters.Add("@id", MySqlDbType.String).Value = ShopifyPaymentId;
                        commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiementFournisseur.Value;
                        commande.CommandText = "update client_s_regroupement_commande_ecomm_remboursement_marchand set idpaiement_fournisseur = @idPmt where shopify_payment_id = @id;";

                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Value holder for an in-store payment: only IdPaiement is fixed at construction,
                /// and the nullable fields stay null until assigned.
                /// </summary>
                public class PaiementEnMagasin
                {
                    public int IdPaiement { get; }
                    public string ShopifyPaymentId { get; set; } = null;
                    public DateTime? Date { get; set; } = null;
                    public decimal? Montant { get; set; } = null;
                    public string ModePaiement { get; set; } = null;
                    public bool PmtEnMagasin { get; set; }
                    public long ShopifyOrderId { get; set; }

                    public PaiementEnMagasin(int idPmt)
                    {
                        IdPaiement = idPmt;
                    }
                }
            }

            /// <summary>
            /// Pairs a client id with a supplier id, both fixed at construction.
            /// </summary>
            public class Fournisseur
            {
                public int IdClient { get; }
                public int IdFournisseur { get; }

                public Fournisseur(int idClient, int idFourn)
                {
                    IdClient = idClient;
                    IdFournisseur = idFourn;
                }

                /// <summary>
                /// Inserts the pair as a new row on a connection from Connexion(true), values in
                /// the order client id then supplier id with no column list.
                /// </summary>
                public void Insert()
                {
                    using (var db = new Connexion(true))
                    {
                        MySqlCommand commande = db.MySqlCommande;
                        commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                        commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                        commande.CommandText = "insert into client_s_regroupement_fournisseur values(@idClient,@idFourn);";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();
                    }
                }
            }
        }
    }
}
