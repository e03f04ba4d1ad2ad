/*
 * Reads and writes rows of the MySQL tables livraisons_localisation, livraison_traite and
 * livraison_traite_suivi, and sums their quantity columns for given transaction lines, deliveries
 * and idsuccursale values. Most operations exist twice. One form opens its own Connexion, runs one
 * statement and closes it. The other runs on a MySqlCommand supplied by the caller, whose
 * connection must already be open, and clears that command's parameters afterwards so the caller
 * can reuse it. LivraisonsLocalisation holds one livraisons_localisation row; the nested Traite
 * holds one livraison_traite row plus display values and a status picked by DeterminerStatut or
 * its list-based twins; SuiviTraite appends log rows.
 */
using MySqlConnector;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Each instance stands for one livraisons_localisation row, identified by the triple
    /// idlivraison, iddetail_transac and idlocalisation_stock; every UPDATE and DELETE issued from
    /// an instance matches on all three. The key fields have getters only, so outside this class
    /// they come from the constructor. Only UpdateIdLocStockMobile and the four-parameter
    /// UpdateIdLocStock overload move idLocalisationStock to a new value afterwards.
    /// </summary>
    public class LivraisonsLocalisation
    {
        /// <summary>
        /// Key part matched against the idlivraison column in every statement built from an
        /// instance.
        /// </summary>
        private int idLivraison;
        public int IdLivraison
        {
            get { return idLivraison; }
        }

        private int idDetailTransaction;
        public int IdDetailTransaction
        {
            get { return idDetailTransaction; }
        }

        /// <summary>
        /// Key part matched against idlocalisation_stock, and the only key field this class
        /// rewrites after construction (in UpdateIdLocStockMobile and the four-parameter
        /// UpdateIdLocStock).
        /// </summary>
        private int idLocalisationStock;
        public int IdLocalisationStock
        {
            get { return idLocalisationStock; }
        }

        /// <summary>
        /// Written to qte_livree by Insert, Update and the UpdateQteLivree family. UpdateQuantite
        /// writes its argument instead and leaves this field unchanged, so after UpdateQuantite(5)
        /// the database holds 5 while QteLivree still holds the old value.
        /// </summary>
        private decimal qteLivree;
        public decimal QteLivree
        {
            get { return qteLivree; }
            set { qteLivree = value; }
        }

        /// <summary>
        /// NumeroLivraison, Localisation, IdSuccursale, IdLocalisation, TypeLocalisation and
        /// DateLivraison travel with the row, but no statement in this class reads or writes them,
        /// so setting them never reaches the database through these methods.
        /// </summary>
        public string NumeroLivraison;

        public string Localisation;
        public int IdSuccursale;
        public int IdLocalisation;
        public Localisation.Type TypeLocalisation;
        public DateTime DateLivraison;

        /// <summary>
        /// Sets only the three key parts. qteLivree and avant start at 0, and detailCoupe and
        /// pieces start at null, which the write methods turn into empty strings before binding.
        /// </summary>
        public LivraisonsLocalisation(int idLiv, int idDtlTransac, int IdLocStock)
        {
            idLivraison = idLiv;
            idDetailTransaction = idDtlTransac;
            idLocalisationStock = IdLocStock;
        }


        /// <summary>
        /// Inserts this row through a Connexion created and disposed here, so the statement runs on
        /// its own connection rather than on a command the caller holds; Insert2 is the form that
        /// takes the caller's command. Parameter values are taken from the fields at the moment of
        /// the call.
        /// </summary>
        public void Insert()
        {
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                c.MySqlCommande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDetailTransaction;
                c.MySqlCommande.Parameters.Add("@idLocStock", MySqlDbType.Int32).Value = idLocalisationStock;
                c.MySqlCommande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteLivree;

                // A null detailCoupe is replaced by an empty string before binding, and the
                // replacement is stored back in the field, so after the call DetailCoupe returns
                // "" rather than null. Rows written this way keep detail_coupe non-null, which
                // matters to GetLstLivLocParIdLigneCommande because GetString throws on a NULL
                // column.
                if (detailCoupe is null)
                    detailCoupe = string.Empty;

                c.MySqlCommande.Parameters.Add("@detailCoupe", MySqlDbType.String).Value = detailCoupe;

                // Same null-to-empty rule for pieces, again written back into the field so the
                // object and the stored row agree.
                if (pieces is null)
                    pieces = string.Empty;

                c.MySqlCommande.Parameters.Add("@piece", MySqlDbType.String).Value = pieces;

                c.MySqlCommande.Parameters.Add("@avant", MySqlDbType.Decimal).Value = avant;

                // The VALUES list is positional. The table must therefore have exactly seven
                // columns in the order idlivraison, iddetail_transac, idlocalisation_stock,
                // qte_livree, detail_coupe, pieces, avant, which are the names Update uses. Adding
                // or reordering a column in livraisons_localisation makes this statement fail or
                // put values into the wrong columns.
                c.MySqlCommande.CommandText = "insert into livraisons_localisation values(@idLiv, @idDtlTransac, @idLocStock, @qte, @detailCoupe, @piece, @avant);";
                // The connection is opened just before execution and closed right after. If
                // ExecuteNonQuery throws, the Close and Clear lines are skipped and only the using
                // block's Dispose of the Connexion runs.
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same INSERT as Insert, but on a command supplied by the caller. It neither opens nor
        /// closes the connection, so that connection must already be open, because ADO.NET commands
        /// throw on a closed connection. Several writes can then share one command and one
        /// connection.
        /// </summary>
        public void Insert2(MySqlCommand commande)
        {
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDetailTransaction;
            commande.Parameters.Add("@idLocStock", MySqlDbType.Int32).Value = idLocalisationStock;
            commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteLivree;

            if (detailCoupe is null)
                detailCoupe = string.Empty;

            commande.Parameters.Add("@detailCoupe", MySqlDbType.String).Value = detailCoupe;

            if (pieces is null)
                pieces = string.Empty;

            commande.Parameters.Add("@piece", MySqlDbType.String).Value = pieces;

            commande.Parameters.Add("@avant", MySqlDbType.Decimal).Value = avant;


            commande.CommandText = "insert into livraisons_localisation values(@idLiv, @idDtlTransac, @idLocStock, @qte, @detailCoupe, @piece, @avant);";
            commande.ExecuteNonQuery();
            // Clearing matters because the caller reuses the command: the next method adds its own
            // parameters under names such as @idLiv, and leftovers from this call would collide
            // with them. If ExecuteNonQuery throws, this line is not reached and the seven
            // parameters stay on the command.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Same INSERT as Insert, but the Connexion is built from the optional database and address
        /// arguments; null for both is passed to the Connexion constructor as is.
        /// </summary>
        public void InsertMobile(string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address, true))
            {
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                c.MySqlCommande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDetailTransaction;
                c.MySqlCommande.Parameters.Add("@idLocStock", MySqlDbType.Int32).Value = idLocalisationStock;
                c.MySqlCommande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteLivree;

                if (detailCoupe is null)
                    detailCoupe = string.Empty;

                c.MySqlCommande.Parameters.Add("@detailCoupe", MySqlDbType.String).Value = detailCoupe;

                if (pieces is null)
                    pieces = string.Empty;

                c.MySqlCommande.Parameters.Add("@piece", MySqlDbType.String).Value = pieces;

                c.MySqlCommande.Parameters.Add("@avant", MySqlDbType.Decimal).Value = avant;

                c.MySqlCommande.CommandText = "insert into livraisons_localisation values(@idLiv, @idDtlTransac, @idLocStock, @qte, @detailCoupe, @piece, @avant);";
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Overwrites qte_livree, detail_coupe, pieces and avant of the row matched by the three
        /// key parts; the key columns themselves are not changed. If no row matches, zero rows are
        /// affected and nothing reports it, since the count returned by ExecuteNonQuery is
        /// discarded.
        /// </summary>
        public void Update()
        {
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                c.MySqlCommande.Parameters.Add("@idDtlTr", MySqlDbType.Int32).Value = idDetailTransaction;
                c.MySqlCommande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
                c.MySqlCommande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteLivree;

                if (detailCoupe is null)
                    detailCoupe = string.Empty;

                c.MySqlCommande.Parameters.Add("@detailCoupe", MySqlDbType.String).Value = detailCoupe;

                if (pieces is null)
                    pieces = string.Empty;

                c.MySqlCommande.Parameters.Add("@piece", MySqlDbType.String).Value = pieces;

                c.MySqlCommande.Parameters.Add("@avant", MySqlDbType.Decimal).Value = avant;

                c.MySqlCommande.CommandText = "update livraisons_localisation set qte_livree = @qte, detail_coupe = @detailCoupe, pieces = @piece, avant = @avant where idlivraison = @idLiv and iddetail_transac = @idDtlTr and idlocalisation_stock = @idLocStck;";
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Command-based twin of Update, with the same null-to-empty rule and the same full-key
        /// WHERE; opening and closing the connection is left to the caller.
        /// </summary>
        public void Update2(MySqlCommand commande)
        {
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@idDtlTr", MySqlDbType.Int32).Value = idDetailTransaction;
            commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
            commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteLivree;

            if (detailCoupe is null)
                detailCoupe = string.Empty;

            commande.Parameters.Add("@detailCoupe", MySqlDbType.String).Value = detailCoupe;

            if (pieces is null)
                pieces = string.Empty;

            commande.Parameters.Add("@piece", MySqlDbType.String).Value = pieces;

            commande.Parameters.Add("@avant", MySqlDbType.Decimal).Value = avant;


            commande.CommandText = "update livraisons_localisation set qte_livree = @qte, detail_coupe = @detailCoupe, pieces = @piece, avant = @avant where idlivraison = @idLiv and iddetail_transac = @idDtlTr and idlocalisation_stock = @idLocStck;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Sets qte_livree to the qte argument rather than to this object's qteLivree, and leaves
        /// the field as it was. For example, with QteLivree = 8, UpdateQuantite(5) stores 5 while
        /// QteLivree still reads 8 until the caller assigns it.
        /// </summary>
        public void UpdateQuantite(decimal qte)
        {
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;
                c.MySqlCommande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;

                c.MySqlCommande.CommandText = "update livraisons_localisation set qte_livree = @qte where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;";
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Command-based twin of UpdateQuantite(decimal); the caller's connection must be open, and
        /// the command comes back without parameters.
        /// </summary>
        public void UpdateQuantite(MySqlCommand commande, decimal qte)
        {
            commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;
            commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;

            commande.CommandText = "update livraisons_localisation set qte_livree = @qte where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        public void UpdateIdLocStock(int idLocStock)
        {
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;
                c.MySqlCommande.Parameters.Add("@idVieuxLocStck", MySqlDbType.Int32).Value = idLocalisationStock;

                // Matching on the old value is what makes this a move of one specific row. When
                // idLocStock equals the current value, the statement writes the same value back
                // and the row is unchanged.
                c.MySqlCommande.CommandText = "update livraisons_localisation set idlocalisation_stock = @idLocStck where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idVieuxLocStck;";
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Command-based twin of UpdateIdLocStock(int), which also leaves the field at the old id.
        /// A call with exactly a command and an int binds here rather than to the four-parameter
        /// overload further down, because C# prefers the candidate that needs no default arguments.
        /// </summary>
        public void UpdateIdLocStock(MySqlCommand commande, int idLocStock)
        {
            commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;
            commande.Parameters.Add("@idVieuxLocStck", MySqlDbType.Int32).Value = idLocalisationStock;


            commande.CommandText = "update livraisons_localisation set idlocalisation_stock = @idLocStck where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idVieuxLocStck;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Removes the livraisons_localisation row and, in the same command text, the
        /// transactions_priorite_originale rows for the same delivery, transaction line and stock
        /// location. MySqlConnector sends the two statements together and they execute in order.
        /// </summary>
        public void Delete()
        {
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                c.MySqlCommande.Parameters.Add("@idDtlTr", MySqlDbType.Int32).Value = idDetailTransaction;
                c.MySqlCommande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
                // @idDtlTr and @idLigneTransac carry the same idDetailTransaction; the first
                // matches iddetail_transac in livraisons_localisation and the second matches
                // idtransactions_detail in transactions_priorite_originale.
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;

                c.MySqlCommande.CommandText = "delete from livraisons_localisation where idlivraison = @idLiv and iddetail_transac = @idDtlTr and idlocalisation_stock = @idLocStck;" +
                    "delete from transactions_priorite_originale where idlivraison = @idLiv and idtransactions_detail = @idLigneTransac and idlocalisation_stock = @idLocStck;";
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Command-based twin of Delete, running both DELETE statements on the caller's open
        /// connection.
        /// </summary>
        public void Delete2(MySqlCommand commande)
        {
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@idDtlTr", MySqlDbType.Int32).Value = idDetailTransaction;
            commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;

            commande.CommandText = "delete from livraisons_localisation where idlivraison = @idLiv and iddetail_transac = @idDtlTr and idlocalisation_stock = @idLocStck;" +
               "delete from transactions_priorite_originale where idlivraison = @idLiv and idtransactions_detail = @idLigneTransac and idlocalisation_stock = @idLocStck;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Same move as UpdateIdLocStock, on a Connexion built from database and address, but it
        /// also stores idLocStock in the field so that later calls on this object address the moved
        /// row.
        /// </summary>
        public void UpdateIdLocStockMobile(int idLocStock, string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address, true))
            {
                c.MySqlCommande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;
                c.MySqlCommande.Parameters.Add("@idVieuxLocStck", MySqlDbType.Int32).Value = idLocalisationStock;

                c.MySqlCommande.CommandText = "update livraisons_localisation set idlocalisation_stock = @idLocStck where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idVieuxLocStck;";
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();

                // Assigned only after ExecuteNonQuery returns. If the statement throws, the field
                // keeps the old id, which still matches the row as it is stored.
                idLocalisationStock = idLocStock;
            }
        }

        /// <summary>
        /// Command-based move that also updates the field. A call with only a command and an int
        /// resolves to the two-parameter UpdateIdLocStock above, which keeps the old id in the
        /// field; this overload is chosen only when a database or address argument is also passed.
        /// </summary>
        public void UpdateIdLocStock(MySqlCommand commande, int idLocStock, string database = null, string address = null)
        {
            commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;
            commande.Parameters.Add("@idVieuxLocStck", MySqlDbType.Int32).Value = idLocalisationStock;

            commande.CommandText = "update livraisons_localisation set idlocalisation_stock = @idLocStck where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idVieuxLocStck;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            idLocalisationStock = idLocStock;
        }

        /// <summary>
        /// Writes this object's qteLivree to qte_livree for the row matched by the three key parts,
        /// on a Connexion built from database and address. Unlike UpdateQuantite, the value comes
        /// from the field, so QteLivree must be set first.
        /// </summary>
        public void UpdateQteLivreeMobile(string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address, true))
            {
                c.MySqlCommande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;
                c.MySqlCommande.Parameters.Add("@qtelivre", MySqlDbType.Float).Value = qteLivree;
                c.MySqlCommande.CommandText = "update livraisons_localisation set qte_livree = @qtelivre where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;";
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same statement as UpdateQteLivreeMobile, on a Connexion(true) connection.
        /// </summary>
        public void UpdateQteLivree()
        {
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;
                c.MySqlCommande.Parameters.Add("@qtelivre", MySqlDbType.Float).Value = qteLivree;
                c.MySqlCommande.CommandText = "update livraisons_localisation set qte_livree = @qtelivre where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;";
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Command-based twin of UpdateQteLivree; the caller keeps the connection open and gets the
        /// command back without parameters.
        /// </summary>
        public void UpdateQteLivree(MySqlCommand commande)
        {
            commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;
            commande.Parameters.Add("@qtelivre", MySqlDbType.Float).Value = qteLivree;
            commande.CommandText = "update livraisons_localisation set qte_livree = @qtelivre where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Deletes only the livraisons_localisation row for the three key parts. Unlike Delete and
        /// DeleteLivLoc, it issues no DELETE on transactions_priorite_originale, so rows there for
        /// the same key remain.
        /// </summary>
        public void DeleteMobile(string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address, true))
            {
                c.MySqlCommande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocalisationStock;
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDetailTransaction;
                c.MySqlCommande.Parameters.Add("@qtelivre", MySqlDbType.Float).Value = qteLivree;
                c.MySqlCommande.CommandText = "delete from livraisons_localisation where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;";
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
            }
        }

        public static bool DetailExistant(int idLiv, int idDtlTransac)
        {
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDtlTransac;
                c.MySqlCommande.CommandText = "select iddetail_transac from livraisons_localisation where idlivraison = @idLiv and idDetail_transac = @idLigneTransac limit 1;";
                c.MySqlCommande.Connection.Open();
                MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                // Only the presence of rows is used; the reader is never advanced, and HasRows is
                // read before the connection is closed.
                bool existant = read.HasRows;
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
                return existant;
            }
        }

        /// <summary>
        /// Extra row values: avant maps to the avant column, detailCoupe to detail_coupe and pieces
        /// to pieces. The two strings stay null until they are set or until a write method replaces
        /// null with an empty string.
        /// </summary>
        private decimal avant;
        private string detailCoupe;
        private string pieces;

        public decimal Avant
        {
            get { return avant; }
            set { avant = value; }
        }

        public string DetailCoupe
        {
            get { return detailCoupe; }
            set { detailCoupe = value; }
        }

        public string Pieces
        {
            get { return pieces; }
            set { pieces = value; }
        }


        /// <summary>
        /// Lists the livraisons_localisation rows at one stock location for every transaction
        /// detail that transactions_priorite_originale ties to the given idlignecommande. Each row
        /// becomes a full LivraisonsLocalisation with its quantities and texts; the list is empty
        /// when nothing matches.
        /// </summary>
        public static List<LivraisonsLocalisation> GetLstLivLocParIdLigneCommande(int idLigneCommande, int idLocStock)
        {
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                c.MySqlCommande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStock;
                // transactions_priorite_originale serves only to find the detail lines. GROUP BY
                // keeps one ll row per (idlivraison, iddetail_transac) however many og rows match.
                // The stock-location test sits in the ON clause, and for an inner join that
                // removes non-matching rows just as a WHERE would.
                c.MySqlCommande.CommandText = "select ll.* from transactions_priorite_originale as og " +
                    "join livraisons_localisation as ll on ll.iddetail_transac = og.idtransactions_detail and ll.idlocalisation_stock = @idLocStck " +
                    "where og.idlignecommande = @idLigneComm group by ll.idlivraison, ll.iddetail_transac;";
                c.MySqlCommande.Connection.Open();
                MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                List<LivraisonsLocalisation> lstLivLoc = new List<LivraisonsLocalisation>();
                while (read.Read())
                {
                    // Columns are read by position from ll.*, so this mapping depends on
                    // livraisons_localisation's column order: 0 idlivraison, 1 iddetail_transac, 2
                    // idlocalisation_stock, 3 qte_livree, 4 detail_coupe, 5 pieces, 6 avant, the
                    // order Insert writes. GetString throws when column 4 or 5 is NULL.
                    LivraisonsLocalisation livLoc = new LivraisonsLocalisation(read.GetInt32(0), read.GetInt32(1), read.GetInt32(2));
                    livLoc.qteLivree = read.GetDecimal(3);
                    livLoc.detailCoupe = read.GetString(4);
                    livLoc.pieces = read.GetString(5);
                    livLoc.avant = read.GetDecimal(6);
                    lstLivLoc.Add(livLoc);
                }
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
                return lstLivLoc;
            }
        }

        /// <summary>
        /// Total qte_livree over every delivery and stock location of one transaction detail line.
        /// Example: rows holding 3.5 and 1.5 give 5.0, and a line with no rows gives 0.
        /// </summary>
        public static decimal GetQuantiteLivreParIdDtlTransac(int idDtlTransac, string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address, true))
            {
                c.MySqlCommande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
                c.MySqlCommande.CommandText = "select sum(qte_livree) from livraisons_localisation where iddetail_transac = @idDtlTransac;";
                c.MySqlCommande.Connection.Open();
                MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                decimal qte = 0;
                // SUM over no rows still returns one row holding NULL, so Read succeeds. The
                // IsDBNull test is what turns the empty case into 0 instead of an exception from
                // GetDecimal.
                if (read.Read() && !read.IsDBNull(0))
                    qte = read.GetDecimal(0);
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
                return qte;
            }
        }

        /// <summary>
        /// Command-based twin of GetQuantiteLivreParIdDtlTransac; the caller's connection must be
        /// open.
        /// </summary>
        public static decimal GetQuantiteLivreParIdDtlTransac2(MySqlCommand commande, int idDtlTransac)
        {
            commande.Parameters.Add("@idDtlTransac", MySqlDbType.Int32).Value = idDtlTransac;
            commande.CommandText = "select sum(qte_livree) from livraisons_localisation where iddetail_transac = @idDtlTransac;";
            MySqlDataReader read = commande.ExecuteReader();

            decimal qte = 0;
            if (read.Read() && !read.IsDBNull(0))
                qte = read.GetDecimal(0);
            // The reader is disposed before returning because a MySQL connection allows only one
            // open reader at a time. Leaving it open would make the caller's next command on this
            // connection fail.
            read.Dispose();
            commande.Parameters.Clear();

            return qte;
        }

        /// <summary>
        /// Same total narrowed to one delivery: sums qte_livree for the pair (iddetail_transac,
        /// idlivraison) across stock locations, and returns 0 when no row matches.
        /// </summary>
        public static decimal GetQuantiteLivreParIdDtlTransacEtIdLivraison(int idDtlTransac, int idLiv, string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address, true))
            {
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDtlTransac;
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                c.MySqlCommande.CommandText = "select sum(qte_livree) from livraisons_localisation where iddetail_transac = @idLigneTransac and idlivraison = @idLiv;";
                c.MySqlCommande.Connection.Open();
                MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                decimal qte = 0;
                if (read.Read() && !read.IsDBNull(0))
                    qte = read.GetDecimal(0);
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
                return qte;
            }
        }

        /// <summary>
        /// Command-based twin of the delivery-and-line total; it disposes its reader for the same
        /// reason as GetQuantiteLivreParIdDtlTransac2.
        /// </summary>
        public static decimal GetQuantiteLivreParIdDtlTransacEtIdLivraison(MySqlCommand commande, int idDtlTransac, int idLiv)
        {
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDtlTransac;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.CommandText = "select sum(qte_livree) from livraisons_localisation where iddetail_transac = @idLigneTransac and idlivraison = @idLiv;";
            MySqlDataReader read = commande.ExecuteReader();

            decimal qte = 0;
            if (read.Read() && !read.IsDBNull(0))
                qte = read.GetDecimal(0);
            read.Dispose();
            commande.Parameters.Clear();

            return qte;
        }

        /// <summary>
        /// Narrows the delivery-and-line total to one idsuccursale by following
        /// idlocalisation_stock to localisationstock and then to localisation. Example: a line
        /// delivered from two locations of idsuccursale 1 (2 and 3) and one of idsuccursale 2 (4)
        /// gives 5 for idsuccursale 1 and 4 for idsuccursale 2.
        /// </summary>
        public static decimal GetQuantiteLivreParIdDtlTransacEtIdLivraisonEtSuccursale(MySqlCommand commande, int idDtlTransac, int idLiv, int idsuccursale)
        {
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDtlTransac;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idsuccursale;
            commande.CommandText = "select sum(ll.qte_livree) from livraisons_localisation as ll join localisationstock as ls on ll.idlocalisation_stock = ls.id join localisation as l on l.id = ls.idlocalisation " +
                "where ll.iddetail_transac = @idLigneTransac and ll.idlivraison = @idLiv and l.idsuccursale = @idSucc;";
            MySqlDataReader read = commande.ExecuteReader();

            decimal qte = 0;
            if (read.Read() && !read.IsDBNull(0))
                qte = read.GetDecimal(0);
            read.Dispose();
            commande.Parameters.Clear();

            return qte;
        }

        /// <summary>
        /// Sums qte_reelle_livre from livraison_traite, not livraisons_localisation, for one
        /// transaction line across all deliveries and idsuccursale values. It returns 0 when the
        /// sum is NULL.
        /// </summary>
        public static decimal GetTotalExpedieParIdLigneTransac(int idLigneTransac, string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address, true))
            {
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                c.MySqlCommande.CommandText = "select sum(qte_reelle_livre) from livraison_traite where idlignetransaction = @idLigneTransac;";
                c.MySqlCommande.Connection.Open();
                MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                decimal qte = 0;
                if (read.Read() && !read.IsDBNull(0))
                    qte = read.GetDecimal(0);
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
                return qte;
            }
        }

        /// <summary>
        /// Command-based twin of GetTotalExpedieParIdLigneTransac, disposing its reader before
        /// clearing parameters.
        /// </summary>
        public static decimal GetTotalExpedieParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
        {
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
            commande.CommandText = "select sum(qte_reelle_livre) from livraison_traite where idlignetransaction = @idLigneTransac;";
            MySqlDataReader read = commande.ExecuteReader();

            decimal qte = 0;
            if (read.Read() && !read.IsDBNull(0))
                qte = read.GetDecimal(0);
            read.Dispose();
            commande.Parameters.Clear();

            return qte;
        }

        /// <summary>
        /// Same qte_reelle_livre sum limited to one delivery; the rows added up are those of each
        /// idsuccursale for that delivery and line.
        /// </summary>
        public static decimal GetTotalExpedieParIdLigneTransacEtIdLivraison(MySqlCommand commande, int idDtlTransac, int idLiv)
        {
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDtlTransac;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.CommandText = "select sum(qte_reelle_livre) from livraison_traite where idlignetransaction = @idLigneTransac and idlivraison = @idLiv;";
            MySqlDataReader read = commande.ExecuteReader();

            decimal qte = 0;
            if (read.Read() && !read.IsDBNull(0))
                qte = read.GetDecimal(0);
            read.Dispose();
            commande.Parameters.Clear();

            return qte;
        }

        /// <summary>
        /// Like GetTotalExpedieParIdLigneTransacEtIdLivraison, but it sums qte_reelle_prepare.
        /// </summary>
        public static decimal GetTotalPrepareParIdLigneTransacEtIdLivraison(MySqlCommand commande, int idDtlTransac, int idLiv)
        {
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idDtlTransac;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.CommandText = "select sum(qte_reelle_prepare) from livraison_traite where idlignetransaction = @idLigneTransac and idlivraison = @idLiv;";
            MySqlDataReader read = commande.ExecuteReader();

            decimal qte = 0;
            if (read.Read() && !read.IsDBNull(0))
                qte = read.GetDecimal(0);
            read.Dispose();
            commande.Parameters.Clear();

            return qte;
        }

        /// <summary>
        /// Static form of Delete for callers that hold the three key parts but no instance. It
        /// removes the livraisons_localisation row and the matching transactions_priorite_originale
        /// rows in one command text.
        /// </summary>
        public static void DeleteLivLoc(int idLiv, int idLigneTransac, int idLocStck, string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address, true))
            {
                c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                c.MySqlCommande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStck;
                c.MySqlCommande.CommandText = "delete from livraisons_localisation where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;" +
                    "delete from transactions_priorite_originale where idlivraison = @idLiv and idtransactions_detail = @idLigneTransac and idlocalisation_stock = @idLocStck;";
                c.MySqlCommande.Connection.Open();
                c.MySqlCommande.ExecuteNonQuery();
                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Command-based twin of DeleteLivLoc, on the caller's open connection.
        /// </summary>
        public static void DeleteLivLoc(MySqlCommand commande, int idLiv, int idLigneTransac, int idLocStck)
        {
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
            commande.Parameters.Add("@idLocStck", MySqlDbType.Int32).Value = idLocStck;
            commande.CommandText = "delete from livraisons_localisation where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;" +
                "delete from transactions_priorite_originale where idlivraison = @idLiv and idtransactions_detail = @idLigneTransac and idlocalisation_stock = @idLocStck;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// One livraison_traite row, keyed by idlivraison, idlignetransaction and idsuccursale
        /// (every UPDATE and DELETE here matches all three), plus display values: product texts,
        /// formatted mobile strings, strike-out flags and a status. Row readers build it with the
        /// four-argument constructor and then set the remaining private fields directly. List
        /// queries build it with the long constructors, which also derive the flags and the status.
        /// </summary>
        public class Traite
        {
            /// <summary>
            /// The three key fields have getters only; outside this class they come only from a
            /// constructor, so a Traite keeps addressing the same livraison_traite row.
            /// </summary>
            private int idLivraison;
            public int IdLivraison
            {
                get { return idLivraison; }
            }

            private int idLigneTransaction;
            public int IdLigneTransaction
            {
                get { return idLigneTransaction; }
            }

            /// <summary>
            /// Written to the idlocalisation column. AnnulerEmplacementPrepare sets that column to
            /// 0 without touching this field.
            /// </summary>
            private int idLocalisation;
            public int IdLocalisation
            {
                get { return idLocalisation; }
                set { idLocalisation = value; }
            }

            /// <summary>
            /// Maps to the qte_reelle_livre column; the status methods receive it as
            /// qteReelleExpedie.
            /// </summary>
            private decimal qteReelleExpedie;
            public decimal QteReelleExpedie
            {
                get { return qteReelleExpedie; }
                set { qteReelleExpedie = value; }
            }

            private decimal qteReellePrepare;
            public decimal QteReellePrepare
            {
                get { return qteReellePrepare; }
                set { qteReellePrepare = value; }
            }

            /// <summary>
            /// Maps to qte_retourne. Among the write methods only Insert, UpdateRetourne and
            /// UpdatePlusRetourne send it; Update leaves that column alone.
            /// </summary>
            private decimal qteRetourne;
            public decimal QteRetourne
            {
                get { return qteRetourne; }
                set { qteRetourne = value; }
            }

            /// <summary>
            /// Set from p.categorieproduit and p.largeur by the union queries in
            /// GetLstTraiteParLivraison.
            /// </summary>
            public int IdCategorie { get; set; }

            public decimal Largeur { get; set; }

            private int idSuccursale;
            public int IdSuccursale
            {
                get { return idSuccursale; }
            }

            private DateTime dateExpedie;
            public DateTime DateExpedie
            {
                get { return dateExpedie; }
                set { dateExpedie = value; }
            }

            private decimal qteReelleComplete;
            public decimal QteReelleComplete
            {
                get { return qteReelleComplete; }
                set { qteReelleComplete = value; }
            }

            /// <summary>
            /// Display values filled by the long constructors and the list queries; none of them is
            /// written to livraison_traite.
            /// </summary>
            public int Ligne;
            public int IdTransactionEnsemble;
            public int IdStock;
            public string Produit;
            public string DescriptionFr;
            public string DescriptionAn;
            public string Emplacement;
            public string UM;
            public string Succursale;
            public string SuccursalePrepare;
            public string Statut;
            public string LigneAffichage;
            public string Localisation;
            /// <summary>
            /// QteLivreParVendeur holds the line's qte_livree (summed on header rows) and is the
            /// target every stored quantity is compared with for the strike-out flags and the
            /// status. The three *Actuel fields start as copies of the stored quantities, taken at
            /// construction or load time.
            /// </summary>
            public decimal QteLivreParVendeur;
            public decimal QteCompActuel;
            public decimal QteExpActuel;
            public decimal QtePrepActuel;
            public decimal ContenantTotal;
            public decimal NbreUnite;

            /// <summary>
            /// Flags default to false. The constructors only ever set StrikeoutPrepare and
            /// StrikeoutExpedie to true, never back to false.
            /// </summary>
            public bool SelectionnePrepare;
            public bool SelectionneExpedie;
            public bool StrikeoutPrepare;
            public bool StrikeoutExpedie;
            /// <summary>
            /// The values 0 (entete) and 1 (detail) match the Type literal of the two halves of the
            /// union query in GetLstTraiteParLivraison, which casts that column straight to
            /// TypeLigne. Reordering the members would swap header and detail rows.
            /// </summary>
            public enum TypeLigne { entete, detail }
            public TypeLigne TypeLine;

            /// <summary>
            /// Cast from p.boite_complete in the Connexion-based GetLstTraiteParLivraison; the
            /// command-based variant does not select that column and leaves the default.
            /// </summary>
            public Produit.ControleDeLaQuantite ControleQuantite;

            /// <summary>
            /// Minimal constructor for the row readers: it sets the key parts and qteRetourne, and
            /// leaves the quantities and idLocalisation at 0 and dateExpedie at DateTime.MinValue
            /// until the caller assigns them.
            /// </summary>
            public Traite(int idLiv, int idLigneTransac, int idSucc, decimal qteRetourne)
            {
                this.idLivraison = idLiv;
                this.idLigneTransaction = idLigneTransac;
                this.idSuccursale = idSucc;
                this.qteRetourne = qteRetourne;
            }

            /// <summary>
            /// Parameterless form; the key fields stay 0.
            /// </summary>
            public Traite()
            {
            }

            /// <summary>
            /// Builds a display row from a list query and derives the strike-out flags, the two
            /// succursale names and Statut from the quantities. It reads Singleton.GetInstance for
            /// the succursale list and the status list, so that state must be loaded before any
            /// list query that calls this constructor runs.
            /// </summary>
            public Traite(int idLiv, int idLigneTransac, int idLoc, decimal qteReelleLivre,
                int ligne, string prod, string descripFr, string descripAn, string empl, decimal qteExpParVendeur,
                decimal qteReellePrep, string um, int idSucc, bool selectionner, decimal qteRetourne, DateTime dateExp, decimal qteComplete,
                string nomloc, int idSuccPrep)
            {
                this.idLivraison = idLiv;
                this.idLigneTransaction = idLigneTransac;
                this.idLocalisation = idLoc;
                this.qteReelleExpedie = qteReelleLivre;
                this.Ligne = ligne;
                this.Produit = prod;
                this.DescriptionFr = descripFr;
                this.DescriptionAn = descripAn;
                this.Emplacement = empl;
                this.QteLivreParVendeur = qteExpParVendeur;
                this.qteReellePrepare = qteReellePrep;
                this.UM = um;
                this.idSuccursale = idSucc;
                this.qteRetourne = qteRetourne;
                this.dateExpedie = dateExp;
                this.qteReelleComplete = qteComplete;
                this.Localisation = nomloc;
                // A flag is set when its quantity reaches QteLivreParVendeur. Example:
                // QteLivreParVendeur 10 with QteReellePrepare 10 and QteReelleExpedie 6 sets
                // StrikeoutPrepare only. With QteLivreParVendeur 0 both flags are set, since 0 >=
                // 0.
                if (QteReellePrepare >= QteLivreParVendeur)
                    StrikeoutPrepare = true;

                if (QteReelleExpedie >= QteLivreParVendeur)
                    StrikeoutExpedie = true;

                // Succursale entries are matched on numero; when none matches idSucc, the field
                // stays null. The same variable is reused for idSuccPrep, which some callers pass
                // as 0.
                Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc);
                if (succ != null)
                    this.Succursale = succ.nom;

                succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSuccPrep);
                if (succ != null)
                    SuccursalePrepare = succ.nom;

                // The conditional runs only one DeterminerStatut call. If LstStatutInstallation
                // has no entry for the Numero that the quantities select, Find returns null and
                // reading the description throws NullReferenceException.
                Statut = Langue.IsAnglais() ? DeterminerStatut(qteExpParVendeur, qteReellePrepare, qteReelleExpedie, qteReelleComplete).DescriptionAn
                    : DeterminerStatut(qteExpParVendeur, qteReellePrepare, qteReelleExpedie, qteReelleComplete).DescriptionFr;
            }

            #region Mobile

            /// <summary>
            /// Mobile display properties, filled only by the mobile constructor below; the long
            /// non-mobile constructor leaves them at their defaults.
            /// </summary>
            public string ProduitMobile { get; set; }
            public int LigneMobile { get; set; }
            public string DescriptionMobile { get; set; }
            public string QteExpedieMobile { get; set; }
            public string QteReellePrepareeMobile { get; set; }
            public string QteReelleExpedieMobile { get; set; }
            public string QteReelleCompleteMobile { get; set; }
            public bool EstExpedieMobile { get; set; }
            public bool EstPrepareMobile { get; set; }
            public string StatutMobile { get; set; }
            public string EmplacementMobile { get; set; }
            public bool EstCompleteMobile { get; set; }
            public bool EstRetourneMobile { get; set; }
            /// <summary>
            /// Numero of the TypeEntite picked by the status method, kept next to the localized
            /// Statut text.
            /// </summary>
            public int NumeroStatut { get; set; }
            public decimal PcTotal { get; set; }
            public Localisation.Type TypeLocalisation { get; set; }
            public bool PeutSelectionnerStockDifferent { get; set; }

            /// <summary>
            /// Mobile counterpart of the long constructor. It takes the status list, the succursale
            /// list and the language flag as arguments instead of reading Singleton or Langue, then
            /// fills the mobile strings and booleans. With no nomloc argument, Localisation stays
            /// null here.
            /// </summary>
            public Traite(int idLiv, int idLigneTransac, int idLoc, decimal qteReelleLivre,
                int ligne, string prod, string descripFr, string descripAn, string empl, decimal qteExpParVendeur,
                decimal qteReellePrep, string um, int idSucc, bool selectionner, decimal qteRetourne, DateTime dateExp, decimal qteComplete, bool Mobile,
                List<TypeEntite> lstStatut, List<Succursale> lstSucc, bool anglais, bool provientfeuilleroute, int idSuccPrep)
            {
                this.idLivraison = idLiv;
                this.idLigneTransaction = idLigneTransac;
                this.idLocalisation = idLoc;
                this.qteReelleExpedie = qteReelleLivre;
                this.Ligne = ligne;
                this.Produit = prod;
                this.DescriptionFr = descripFr;
                this.DescriptionAn = descripAn;
                this.Emplacement = empl;
                this.QteLivreParVendeur = qteExpParVendeur;
                this.qteReellePrepare = qteReellePrep;
                this.UM = um;
                this.idSuccursale = idSucc;
                this.qteRetourne = qteRetourne;
                this.dateExpedie = dateExp;
                this.qteReelleComplete = qteComplete;
                if (QteReellePrepare >= QteLivreParVendeur)
                    StrikeoutPrepare = true;

                if (QteReelleExpedie >= QteLivreParVendeur)
                    StrikeoutExpedie = true;

                Succursale succ = lstSucc.Find(s => s.numero == idSucc);
                if (succ != null)
                    this.Succursale = succ.nom;

                succ = lstSucc.Find(s => s.numero == idSuccPrep);
                if (succ != null)
                    SuccursalePrepare = succ.nom;

                // provientfeuilleroute chooses DeterminerStatutMobileFeuilleRoute over
                // DeterminerStatutMobile. Both apply the same ordered checks to the same seven
                // Numero values, so for equal inputs the chosen TypeEntite is the same.
                if (provientfeuilleroute)
                {
                    TypeEntite te = DeterminerStatutMobileFeuilleRoute(qteExpParVendeur, qteReellePrepare, qteReelleExpedie, qteReelleComplete, lstStatut);
                    Statut = anglais ? te.DescriptionAn : te.DescriptionFr;
                    NumeroStatut = te.Numero;
                }
                else
                {
                    TypeEntite te = DeterminerStatutMobile(qteExpParVendeur, qteReellePrepare, qteReelleExpedie, qteReelleComplete, lstStatut);
                    Statut = anglais ? te.DescriptionAn : te.DescriptionFr;
                    NumeroStatut = te.Numero;
                }

                LigneMobile = Ligne;
                ProduitMobile = Produit;
                DescriptionMobile = anglais ? DescriptionAn : DescriptionFr;
                // Each quantity becomes the Methodes.DecimalToString text, a space and UM. The
                // prepared, shipped and completed strings stay empty when their quantity is zero,
                // while QteExpedieMobile is always filled, even for 0.
                QteExpedieMobile = $"{Methodes.DecimalToString(QteLivreParVendeur)} {UM}";
                QteReellePrepareeMobile = string.Empty;
                if (qteReellePrepare != 0)
                    QteReellePrepareeMobile = $"{Methodes.DecimalToString(qteReellePrepare)} {UM}";
                QteReelleExpedieMobile = string.Empty;
                if (QteReelleExpedie != 0)
                    QteReelleExpedieMobile = $"{Methodes.DecimalToString(QteReelleExpedie)} {UM}";
                QteReelleCompleteMobile = string.Empty;
                if (qteReelleComplete != 0)
                    QteReelleCompleteMobile = $"{Methodes.DecimalToString(qteReelleComplete)} {UM}";
                // EstExpedieMobile and EstPrepareMobile are straight copies of the two strike-out
                // flags computed above.
                if (StrikeoutExpedie)
                    EstExpedieMobile = true;
                else
                    EstExpedieMobile = false;
                if (StrikeoutPrepare)
                    EstPrepareMobile = true;
                else
                    EstPrepareMobile = false;
                StatutMobile = Statut;
                // Location text appears only when Emplacement is not blank, formatted as
                // Emplacement followed by SuccursalePrepare in parentheses. If no succursale
                // matched idSuccPrep, the null interpolates as empty parentheses. Otherwise
                // EmplacementMobile stays null.
                if (!string.IsNullOrWhiteSpace(Emplacement))
                    EmplacementMobile = $"{Emplacement} ({SuccursalePrepare})";
                // Complete requires a non-zero shipped quantity that the completed quantity
                // reaches. Example: QteReelleExpedie 5 and QteReelleComplete 5 give true;
                // QteReelleExpedie 0 gives false even though 0 >= 0.
                if (QteReelleComplete >= QteReelleExpedie && QteReelleExpedie != 0)
                    EstCompleteMobile = true;
                else
                    EstCompleteMobile = false;
                EstRetourneMobile = false;
                // Snapshots of the three stored quantities, taken at construction.
                QteExpActuel = QteReelleExpedie;
                QtePrepActuel = QteReellePrepare;
                QteCompActuel = QteReelleComplete;
            }

            /// <summary>
            /// Sets idlocalisation to 0 in the database row for this key. The idLocalisation field
            /// is not changed, so a later Update or UpdatePlusRetourne from this object writes the
            /// old location id back.
            /// </summary>
            public void AnnulerEmplacementPrepare(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = IdLivraison;
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    c.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    c.MySqlCommande.CommandText = "update livraison_traite set idlocalisation = 0 where idlivraison = @idLiv and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                    c.MySqlCommande.Connection.Open();
                    c.MySqlCommande.ExecuteNonQuery();
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                }
            }

            #endregion

            /// <summary>
            /// Inserts this row with a positional VALUES list. The order idlivraison,
            /// idlignetransaction, idlocalisation, qte_reelle_livre, qte_reelle_prepare,
            /// idsuccursale, qte_retourne, date_expedie, qte_reelle_complete is the one
            /// GetLstTraiteParIdLigneTransac reads back by index 0 to 8, so the table's column
            /// order must stay this way for both.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    c.MySqlCommande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                    c.MySqlCommande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteReelleExpedie;
                    c.MySqlCommande.Parameters.Add("@qtePrep", MySqlDbType.Decimal).Value = qteReellePrepare;
                    c.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    c.MySqlCommande.Parameters.Add("@qteRetourne", MySqlDbType.Decimal).Value = qteRetourne;
                    // dateExpedie is bound as MySqlDbType.Date. A Traite built with the short
                    // constructor and never given a date sends DateTime.MinValue.
                    c.MySqlCommande.Parameters.Add("@dateExp", MySqlDbType.Date).Value = dateExpedie;
                    c.MySqlCommande.Parameters.Add("@qteCmpl", MySqlDbType.Decimal).Value = QteReelleComplete;

                    c.MySqlCommande.CommandText = "insert into livraison_traite values(@idLiv, @idLigneTransac, @idLoc, @qte, @qtePrep, @idSucc, @qteRetourne, @dateExp, @qteCmpl);";
                    c.MySqlCommande.Connection.Open();
                    c.MySqlCommande.ExecuteNonQuery();
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command-based twin of Insert, for the caller's open connection.
            /// </summary>
            public void Insert2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteReelleExpedie;
                commande.Parameters.Add("@qtePrep", MySqlDbType.Decimal).Value = qteReellePrepare;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@qteRetourne", MySqlDbType.Decimal).Value = qteRetourne;
                commande.Parameters.Add("@dateExp", MySqlDbType.Date).Value = dateExpedie;
                commande.Parameters.Add("@qteCmpl", MySqlDbType.Decimal).Value = QteReelleComplete;

                commande.CommandText = "insert into livraison_traite values(@idLiv, @idLigneTransac, @idLoc, @qte, @qtePrep, @idSucc, @qteRetourne, @dateExp, @qteCmpl);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Overwrites qte_reelle_livre, idlocalisation, qte_reelle_prepare, date_expedie and
            /// qte_reelle_complete for the row keyed by this object. qte_retourne is not in the SET
            /// list; UpdateRetourne or UpdatePlusRetourne change it.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    c.MySqlCommande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                    c.MySqlCommande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteReelleExpedie;
                    c.MySqlCommande.Parameters.Add("@qtePrep", MySqlDbType.Decimal).Value = qteReellePrepare;
                    c.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    c.MySqlCommande.Parameters.Add("@dateExp", MySqlDbType.Date).Value = dateExpedie;
                    c.MySqlCommande.Parameters.Add("@qteCmpl", MySqlDbType.Decimal).Value = QteReelleComplete;

                    c.MySqlCommande.CommandText = "update livraison_traite set qte_reelle_livre = @qte, idlocalisation = @idLoc, " +
                        "qte_reelle_prepare = @qtePrep, date_expedie = @dateExp, qte_reelle_complete = @qteCmpl where idlivraison = @idLiv "
                        + "and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                    c.MySqlCommande.Connection.Open();
                    c.MySqlCommande.ExecuteNonQuery();
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command-based twin of Update, with the same SET list.
            /// </summary>
            public void Update2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteReelleExpedie;
                commande.Parameters.Add("@qtePrep", MySqlDbType.Decimal).Value = qteReellePrepare;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@dateExp", MySqlDbType.Date).Value = dateExpedie;
                commande.Parameters.Add("@qteCmpl", MySqlDbType.Decimal).Value = QteReelleComplete;

                commande.CommandText = "update livraison_traite set qte_reelle_livre = @qte, idlocalisation = @idLoc, " +
                    "qte_reelle_prepare = @qtePrep, date_expedie = @dateExp, qte_reelle_complete = @qteCmpl where idlivraison = @idLiv "
                    + "and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes only qte_retourne for the keyed row, leaving every other column as stored.
            /// </summary>
            public void UpdateRetourne(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    c.MySqlCommande.Parameters.Add("@qteretourne", MySqlDbType.Decimal).Value = qteRetourne;
                    c.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                    c.MySqlCommande.CommandText = "update livraison_traite set qte_retourne = @qteretourne where idlivraison = @idLiv "
                        + "and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                    c.MySqlCommande.Connection.Open();
                    c.MySqlCommande.ExecuteNonQuery();
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command-based twin of UpdateRetourne.
            /// </summary>
            public void UpdateRetourne(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@qteretourne", MySqlDbType.Decimal).Value = qteRetourne;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                commande.CommandText = "update livraison_traite set qte_retourne = @qteretourne where idlivraison = @idLiv "
                    + "and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Update plus qte_retourne: writes all six non-key values in one statement.
            /// </summary>
            public void UpdatePlusRetourne(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    c.MySqlCommande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                    c.MySqlCommande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteReelleExpedie;
                    c.MySqlCommande.Parameters.Add("@qtePrep", MySqlDbType.Decimal).Value = qteReellePrepare;
                    c.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    c.MySqlCommande.Parameters.Add("@dateExp", MySqlDbType.Date).Value = dateExpedie;
                    c.MySqlCommande.Parameters.Add("@qteCmpl", MySqlDbType.Decimal).Value = QteReelleComplete;
                    c.MySqlCommande.Parameters.Add("@qteretourne", MySqlDbType.Decimal).Value = qteRetourne;

                    c.MySqlCommande.CommandText = "update livraison_traite set qte_reelle_livre = @qte, idlocalisation = @idLoc, " +
                        "qte_reelle_prepare = @qtePrep, date_expedie = @dateExp, qte_reelle_complete = @qteCmpl,qte_retourne = @qteretourne where idlivraison = @idLiv "
                        + "and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                    c.MySqlCommande.Connection.Open();
                    c.MySqlCommande.ExecuteNonQuery();
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command-based twin of UpdatePlusRetourne.
            /// </summary>
            public void UpdatePlusRetourne(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteReelleExpedie;
                commande.Parameters.Add("@qtePrep", MySqlDbType.Decimal).Value = qteReellePrepare;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@dateExp", MySqlDbType.Date).Value = dateExpedie;
                commande.Parameters.Add("@qteCmpl", MySqlDbType.Decimal).Value = QteReelleComplete;
                commande.Parameters.Add("@qteretourne", MySqlDbType.Decimal).Value = qteRetourne;

                commande.CommandText = "update livraison_traite set qte_reelle_livre = @qte, idlocalisation = @idLoc, " +
                    "qte_reelle_prepare = @qtePrep, date_expedie = @dateExp, qte_reelle_complete = @qteCmpl,qte_retourne = @qteretourne where idlivraison = @idLiv "
                    + "and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes only qte_reelle_complete for the keyed row.
            /// </summary>
            public void UpdateComplete(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    c.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    c.MySqlCommande.Parameters.Add("@qteCmpl", MySqlDbType.Decimal).Value = QteReelleComplete;

                    c.MySqlCommande.CommandText = "update livraison_traite set qte_reelle_complete = @qteCmpl where idlivraison = @idLiv "
                        + "and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                    c.MySqlCommande.Connection.Open();
                    c.MySqlCommande.ExecuteNonQuery();
                    c.MySqlCommande.Connection.Close();
                }
            }

            /// <summary>
            /// Command-based twin of UpdateComplete, clearing the caller's command afterwards.
            /// </summary>
            public void UpdateComplete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@qteCmpl", MySqlDbType.Decimal).Value = QteReelleComplete;

                commande.CommandText = "update livraison_traite set qte_reelle_complete = @qteCmpl where idlivraison = @idLiv "
                    + "and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes the single livraison_traite row for this delivery, line and idsuccursale.
            /// DeleteTraite removes every idsuccursale of a line, and DeleteParLivraison removes
            /// every row of a delivery.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    c.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                    c.MySqlCommande.CommandText = "delete from livraison_traite where idlivraison = @idLiv and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                    c.MySqlCommande.Connection.Open();
                    c.MySqlCommande.ExecuteNonQuery();
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command-based twin of Delete.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.idLivraison;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                commande.CommandText = "delete from livraison_traite where idlivraison = @idLiv and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Loads the livraison_traite row for the given key into a new Traite and returns it,
            /// or returns null when no row matches. The key comes from the arguments; the instance
            /// this is called on is neither read nor changed.
            /// </summary>
            public Traite GetNonExpMobile(int idLiv, int idLigneTransac, int idSucc, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    c.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    c.MySqlCommande.CommandText = "select qte_reelle_livre, idlocalisation, qte_reelle_prepare, qte_retourne, date_expedie, qte_reelle_complete" +
                        " from livraison_traite where idlivraison = @idLiv and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                    c.MySqlCommande.Connection.Open();
                    MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                    Traite t = null;
                    if (read.Read())
                    {
                        // The select list fixes the indexes: 0 qte_reelle_livre, 1 idlocalisation,
                        // 2 qte_reelle_prepare, 3 qte_retourne, 4 date_expedie, 5
                        // qte_reelle_complete. A NULL in any of them makes the matching Get call
                        // throw. If several rows match, only the first is used.
                        t = new Traite(idLiv, idLigneTransac, idSucc, read.GetDecimal(3));
                        t.qteReelleExpedie = read.GetDecimal(0);
                        t.idLocalisation = read.GetInt32(1);
                        t.qteReellePrepare = read.GetDecimal(2);
                        t.dateExpedie = read.GetDateTime(4);
                        t.qteReelleComplete = read.GetDecimal(5);
                    }
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return t;
                }
            }

            /// <summary>
            /// Static form of GetNonExpMobile on a Connexion(true) connection; it returns null when
            /// the key has no row.
            /// </summary>
            public static Traite GetNonExp(int idLiv, int idLigneTransac, int idSucc)
            {
                using (Connexion c = new Connexion(true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    c.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    c.MySqlCommande.CommandText = "select qte_reelle_livre, idlocalisation, qte_reelle_prepare, qte_retourne, date_expedie, qte_reelle_complete" +
                        " from livraison_traite where idlivraison = @idLiv and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                    c.MySqlCommande.Connection.Open();
                    MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                    Traite t = null;
                    if (read.Read())
                    {
                        t = new Traite(idLiv, idLigneTransac, idSucc, read.GetDecimal(3));
                        t.qteReelleExpedie = read.GetDecimal(0);
                        t.idLocalisation = read.GetInt32(1);
                        t.qteReellePrepare = read.GetDecimal(2);
                        t.dateExpedie = read.GetDateTime(4);
                        t.qteReelleComplete = read.GetDecimal(5);
                    }
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return t;
                }
            }

            /// <summary>
            /// Command-based form. The reader is disposed before returning so that the caller's
            /// connection can run its next command.
            /// </summary>
            public static Traite GetNonExp(MySqlCommand commande, int idLiv, int idLigneTransac, int idSucc)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.CommandText = "select qte_reelle_livre, idlocalisation, qte_reelle_prepare, qte_retourne, date_expedie, qte_reelle_complete" +
                    " from livraison_traite where idlivraison = @idLiv and idlignetransaction = @idLigneTransac and idsuccursale = @idSucc;";
                MySqlDataReader read = commande.ExecuteReader();

                Traite t = null;
                if (read.Read())
                {
                    t = new Traite(idLiv, idLigneTransac, idSucc, read.GetDecimal(3));
                    t.qteReelleExpedie = read.GetDecimal(0);
                    t.idLocalisation = read.GetInt32(1);
                    t.qteReellePrepare = read.GetDecimal(2);
                    t.dateExpedie = read.GetDateTime(4);
                    t.qteReelleComplete = read.GetDecimal(5);
                }
                read.Dispose();
                commande.Parameters.Clear();
                return t;
            }

            /// <summary>
            /// Removes every livraison_traite row of one delivery, for all lines and idsuccursale
            /// values.
            /// </summary>
            public static void DeleteParLivraison(int idLiv, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                    c.MySqlCommande.CommandText = "delete from livraison_traite where idlivraison = @idLiv;";
                    c.MySqlCommande.Connection.Open();
                    c.MySqlCommande.ExecuteNonQuery();
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command-based twin of DeleteParLivraison.
            /// </summary>
            public static void DeleteParLivraison(MySqlCommand commande, int idLiv)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                commande.CommandText = "delete from livraison_traite where idlivraison = @idLiv;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Resets qte_reelle_livre, qte_reelle_complete and qte_retourne to 0 and date_expedie
            /// to DateTime.MinValue on every row of the delivery. The rows themselves,
            /// qte_reelle_prepare and idlocalisation are kept. DateTime.MinValue is 0001-01-01, the
            /// date the list queries substitute for a NULL date_expedie, so reset rows and missing
            /// rows read back alike for that column.
            /// </summary>
            public static void DeleteExpeditionEtCompleteParLivraison(MySqlCommand commande, int idLiv)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.MinValue;

                commande.CommandText = "update livraison_traite set qte_reelle_livre = 0,qte_reelle_complete = 0,qte_retourne = 0,date_expedie = @date where idlivraison = @idLiv;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns every livraison_traite row of one transaction line, one Traite per delivery
            /// and idsuccursale, in the order the server returns them; the list is empty when there
            /// are none.
            /// </summary>
            public static List<Traite> GetLstTraiteParIdLigneTransac(int idLigneTransaction)
            {
                using (Connexion c = new Connexion(true))
                {
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    c.MySqlCommande.CommandText = "select * from livraison_traite where idlignetransaction = @idLigneTransac;";
                    c.MySqlCommande.Connection.Open();
                    MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                    List<Traite> lstTraite = new List<Traite>();
                    while (read.Read())
                    {
                        // SELECT * is read by index in the table's column order: 0 idlivraison, 1
                        // idlignetransaction, 2 idlocalisation, 3 qte_reelle_livre, 4
                        // qte_reelle_prepare, 5 idsuccursale, 6 qte_retourne, 7 date_expedie, 8
                        // qte_reelle_complete, which is the order Insert writes.
                        Traite t = new Traite(read.GetInt32(0), read.GetInt32(1), read.GetInt32(5), read.GetDecimal(6));
                        t.idLocalisation = read.GetInt32(2);
                        t.qteReelleExpedie = read.GetDecimal(3);
                        t.qteReellePrepare = read.GetDecimal(4);
                        t.dateExpedie = read.GetDateTime(7);
                        t.qteReelleComplete = read.GetDecimal(8);
                        lstTraite.Add(t);
                    }
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return lstTraite;
                }
            }

            /// <summary>
            /// Command-based twin; the reader is disposed before the parameters are cleared.
            /// </summary>
            public static List<Traite> GetLstTraiteParIdLigneTransac(MySqlCommand commande, int idLigneTransaction)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.CommandText = "select * from livraison_traite where idlignetransaction = @idLigneTransac;";
                MySqlDataReader read = commande.ExecuteReader();

                List<Traite> lstTraite = new List<Traite>();
                while (read.Read())
                {
                    Traite t = new Traite(read.GetInt32(0), read.GetInt32(1), read.GetInt32(5), read.GetDecimal(6));
                    t.idLocalisation = read.GetInt32(2);
                    t.qteReelleExpedie = read.GetDecimal(3);
                    t.qteReellePrepare = read.GetDecimal(4);
                    t.dateExpedie = read.GetDateTime(7);
                    t.qteReelleComplete = read.GetDecimal(8);
                    lstTraite.Add(t);
                }
                read.Dispose();
                commande.Parameters.Clear();
                return lstTraite;
            }

            /// <summary>
            /// Builds the list for one delivery. Each transaction detail and idsuccursale gets a
            /// header row carrying the summed qte_livree and the livraison_traite values. Detail
            /// rows follow it, one per stock location, each carrying that location's qte_livree and
            /// detail_coupe text. A positive idSucc limits both parts to that idsuccursale; zero or
            /// a negative value returns all of them.
            /// </summary>
            public static List<Traite> GetLstTraiteParLivraison(int idLiv, int idSucc)
            {
                using (Connexion c = new Connexion(true))
                {
                    // @idSucc is added only when the filter text that uses it is appended below;
                    // both depend on the same idSucc > 0 test.
                    if (idSucc > 0)
                        c.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    // First half (Type 0) gives one row per iddetail_transac and idsuccursale.
                    // loc2 is the stock location's localisation and gives IdSucc. lt is
                    // left-joined so lines without a livraison_traite row still appear, and IFNULL
                    // turns its missing values into 0, '' or '0001-01-01'. loc is the location
                    // stored in lt.idlocalisation and supplies NomEtage and IdSuccPrep. Literal
                    // columns keep the column count equal to the second half, as UNION ALL
                    // requires.
                    c.MySqlCommande.CommandText = "SELECT * FROM ( "
        + "SELECT l.idlivraisons IdLivraison, ll.iddetail_transac IdDetail, IFNULL(lt.idlocalisation, 0) TraiteLoc, IFNULL(lt.qte_reelle_livre, 0) QteExp, dtl.ligne Ligne, " +
        "IF(stck.numero > 1, stck.numero, p.numero) NumeroStock, p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn, " +
        "IFNULL(loc.nometagere, '') NomEtage, SUM(ll.qte_livree) QteLivree, IFNULL(lt.qte_reelle_prepare, 0) QtePreparee, um.codefr CodeFr, " +
        "loc2.idsuccursale IdSucc, IFNULL(lt.qte_retourne, 0) QteRetourne, IFNULL(lt.date_expedie, '0001-01-01') DateExpedie, IFNULL(lt.qte_reelle_complete, 0) QteComplete, " +
        "'' Localisation, 0 Type,ifnull(dtl.idtransactions_ensemble,0), p.categorieproduit, p.largeur,0 LocId,ifnull(loc.idsuccursale,0) IdSuccPrep, " +
        "0 TypeLoc, p.boite_complete, stck.contenant_total, stck.nbre_unite " +
        "from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons " +
        "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac " +
        "join produit as p on p.id = dtl.idproduit " +
        "join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";

                    // The category join already requires aucune_incidence <> 0. When the active
                    // succursale has NePasAfficherInstallationTableauDeBord set, rows whose
                    // category has 1 there are dropped too. The same condition is added to the
                    // second half so that headers and details agree.
                    if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord)
                        c.MySqlCommande.CommandText += "and c.aucune_incidence <> 1 ";

                    c.MySqlCommande.CommandText += "join stock as stck on stck.id = dtl.idstock " +
                        "join unite_vente as um on p.unitemesureproduit = um.id " +
                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                        "join localisation as loc2 on loc2.id = ls.idlocalisation ";

                    // The idsuccursale test is appended to the ON clause of the inner join on
                    // loc2, which drops non-matching rows just as a WHERE would. It has to be
                    // appended here, before the left joins, because the text is built in order.
                    if (idSucc > 0)
                        c.MySqlCommande.CommandText += "and loc2.idsuccursale = @idSucc ";

                    // lt is joined on delivery, line and loc2's idsuccursale, the same three
                    // columns every Traite write matches on. The UNION ALL second half (Type 1)
                    // emits one row per iddetail_transac and localisation id, with zeros for all
                    // livraison_traite quantities, detail_coupe in both description columns, and
                    // the location's nometagere, id and Type.
                    c.MySqlCommande.CommandText += "left join livraison_traite as lt on lt.idlivraison = @idLiv and lt.idlignetransaction = ll.iddetail_transac " +
                    "and lt.idsuccursale = loc2.idsuccursale " +
                    "left join localisation as loc on loc.id = lt.idlocalisation " +
                    "where l.idlivraisons = @idLiv " +
                    "group by ll.iddetail_transac, loc2.idsuccursale " +

                    " union all " +

                    "select l.idlivraisons IdLivraison, ll.iddetail_transac IdDetail, 0 TraiteLoc, 0 QteExp, dtl.ligne Ligne, 0 NumeroStock, " +
                    "ll.detail_coupe DescriptionFr, ll.detail_coupe DescriptionAn, '' NomEtage, " +
                    "ll.qte_livree QteLivree, 0 QtePreparee, um.codefr CodeFr, loc.idsuccursale IdSucc, 0 QteRetourne, '0001-01-01' " +
                    "DateExpedie, 0 QteComplete, IFNULL(loc.nometagere, '') Localisation, 1 Type," +
                    "ifnull(dtl.idtransactions_ensemble,0), p.categorieproduit, p.largeur, loc.id LocId,0 IdSuccPrep, loc.Type TypeLoc, p.boite_complete, stck.contenant_total, stck.nbre_unite " +
                    "FROM livraisons AS l JOIN livraisons_localisation AS ll ON ll.idlivraison = l.idlivraisons " +
                    "JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = ll.iddetail_transac " +
                    "join produit as p on p.id = dtl.idproduit " +
                    "join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";

                    if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord)
                        c.MySqlCommande.CommandText += "and c.aucune_incidence <> 1  ";

                    c.MySqlCommande.CommandText += "join stock as stck on stck.id = dtl.idstock " +
                    "JOIN unite_vente AS um ON p.unitemesureproduit = um.id " +
                    "JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock " +
                    "JOIN localisation AS loc ON loc.id = ls.idlocalisation ";

                    if (idSucc > 0)
                        c.MySqlCommande.CommandText += " and loc.idsuccursale = @idSucc ";

                    c.MySqlCommande.CommandText += " WHERE l.idlivraisons = @idLiv GROUP BY ll.iddetail_transac , loc.Id";

                    c.MySqlCommande.CommandText += " ) as x order by Ligne,IdDetail,IdSucc,Type;";
                    c.MySqlCommande.Connection.Open();
                    MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                    var lstTraite = new List<Traite>();
                    while (read.Read())
                    {
                        // Mapping by index: 2 TraiteLoc to idLocalisation, 3 QteExp, 9 QteLivree,
                        // 10 QtePreparee, 12 IdSucc, 13 QteRetourne, 14 DateExpedie, 15
                        // QteComplete, 16 Localisation and 22 IdSuccPrep. Column 5 (NumeroStock)
                        // is read as the product string. The constructor computes Statut from
                        // these values for both row types.
                        Traite t = new Traite(read.GetInt32(0), read.GetInt32(1), read.GetInt32(2), read.GetDecimal(3),
                            read.GetInt32(4), read.GetString(5), read.GetString(6), read.GetString(7), read.GetString(8), read.GetDecimal(9),
                            read.GetDecimal(10), read.GetString(11), read.GetInt32(12), true, read.GetDecimal(13), read.GetDateTime(14), read.GetDecimal(15), read.GetString(16), read.GetInt32(22));
                        t.QteExpActuel = t.QteReelleExpedie;
                        t.QtePrepActuel = t.QteReellePrepare;
                        // Type is read as Int16 and cast to TypeLigne. Detail rows then drop the
                        // status text, because their livraison_traite quantities are all literal
                        // zeros and would otherwise show the Numero 2 status.
                        t.TypeLine = (Traite.TypeLigne)read.GetInt16(17);
                        if (t.TypeLine == Traite.TypeLigne.detail)
                            t.Statut = string.Empty;
                        t.IdTransactionEnsemble = read.GetInt32(18);
                        t.IdCategorie = read.GetInt32(19);
                        t.Largeur = read.GetDecimal(20);
                        // Detail rows have TraiteLoc 0, so their IdLocalisation is replaced by
                        // LocId, the localisation id the row stands for; header rows keep the
                        // value read from livraison_traite.
                        if (t.TypeLine == Traite.TypeLigne.detail)
                            t.IdLocalisation = read.GetInt32(21);
                        // TypeLoc is 0 on every header row and loc.Type on detail rows. It is cast
                        // only when not NULL; otherwise TypeLocalisation keeps its default.
                        if (!read.IsDBNull(23))
                            t.TypeLocalisation = (Localisation.Type)read.GetInt16(23);
                        // ControleQuantite, ContenantTotal and NbreUnite come from columns 24 to
                        // 26, which only this variant selects.
                        t.ControleQuantite = (Produit.ControleDeLaQuantite)read.GetInt16(24);
                        t.ContenantTotal = read.GetDecimal(25);
                        t.NbreUnite = read.GetDecimal(26);
                        lstTraite.Add(t);
                    }
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return lstTraite;
                }
            }

            /// <summary>
            /// Same union query on the caller's open command, taking the active succursale as
            /// succActive instead of reading Singleton. Its select lists stop at TypeLoc and its
            /// second half has no stock join, so ControleQuantite, ContenantTotal and NbreUnite
            /// keep their defaults. The long constructor it calls still reads Singleton for names
            /// and statuses.
            /// </summary>
            public static List<Traite> GetLstTraiteParLivraison(MySqlCommand commande, int idLiv, int idSucc, Succursale succActive)
            {
                if (idSucc > 0)
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.CommandText = "SELECT * FROM ( "
        + "SELECT l.idlivraisons IdLivraison, ll.iddetail_transac IdDetail, IFNULL(lt.idlocalisation, 0) TraiteLoc, IFNULL(lt.qte_reelle_livre, 0) QteExp, dtl.ligne Ligne, " +
        "IF(stck.numero > 1, stck.numero, p.numero) NumeroStock, p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn, " +
        "IFNULL(loc.nometagere, '') NomEtage, SUM(ll.qte_livree) QteLivree, IFNULL(lt.qte_reelle_prepare, 0) QtePreparee, um.codefr CodeFr, " +
        "loc2.idsuccursale IdSucc, IFNULL(lt.qte_retourne, 0) QteRetourne, IFNULL(lt.date_expedie, '0001-01-01') DateExpedie, IFNULL(lt.qte_reelle_complete, 0) QteComplete, " +
        "'' Localisation, 0 Type,ifnull(dtl.idtransactions_ensemble,0), p.categorieproduit, p.largeur,0 LocId,ifnull(loc.idsuccursale,0) IdSuccPrep, " +
        "0 TypeLoc " +
        "from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons " +
        "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac " +
        "join produit as p on p.id = dtl.idproduit " +
        "join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";

                if (succActive.NePasAfficherInstallationTableauDeBord)
                    commande.CommandText += "and c.aucune_incidence <> 1 ";

                commande.CommandText += "join stock as stck on stck.id = dtl.idstock " +
                    "join unite_vente as um on p.unitemesureproduit = um.id " +
                    "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                    "join localisation as loc2 on loc2.id = ls.idlocalisation ";

                if (idSucc > 0)
                    commande.CommandText += "and loc2.idsuccursale = @idSucc ";

                commande.CommandText += "left join livraison_traite as lt on lt.idlivraison = @idLiv and lt.idlignetransaction = ll.iddetail_transac " +
                "and lt.idsuccursale = loc2.idsuccursale " +
                "left join localisation as loc on loc.id = lt.idlocalisation " +
                "where l.idlivraisons = @idLiv " +
                "group by ll.iddetail_transac, loc2.idsuccursale " +

                " union all " +

                "select l.idlivraisons IdLivraison, ll.iddetail_transac IdDetail, 0 TraiteLoc, 0 QteExp, dtl.ligne Ligne, 0 NumeroStock, " +
                "ll.detail_coupe DescriptionFr, ll.detail_coupe DescriptionAn, '' NomEtage, " +
                "ll.qte_livree QteLivree, 0 QtePreparee, um.codefr CodeFr, loc.idsuccursale IdSucc, 0 QteRetourne, '0001-01-01' " +
                "DateExpedie, 0 QteComplete, IFNULL(loc.nometagere, '') Localisation, 1 Type," +
                "ifnull(dtl.idtransactions_ensemble,0), p.categorieproduit, p.largeur, loc.id LocId,0 IdSuccPrep, loc.Type TypeLoc " +
                "FROM livraisons AS l JOIN livraisons_localisation AS ll ON ll.idlivraison = l.idlivraisons " +
                "JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = ll.iddetail_transac " +
                "join produit as p on p.id = dtl.idproduit " +
                "join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";

                if (succActive.NePasAfficherInstallationTableauDeBord)
                    commande.CommandText += "and c.aucune_incidence <> 1  ";

                commande.CommandText += "JOIN unite_vente AS um ON p.unitemesureproduit = um.id " +
                "JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock " +
                "JOIN localisation AS loc ON loc.id = ls.idlocalisation ";

                if (idSucc > 0)
                    commande.CommandText += " and loc.idsuccursale = @idSucc ";

                commande.CommandText += " WHERE l.idlivraisons = @idLiv GROUP BY ll.iddetail_transac , loc.Id";

                commande.CommandText += " ) as x order by Ligne,IdDetail,IdSucc,Type;";
                // Only one reader may be open on the connection, so the reader is disposed after
                // the loop, before the parameters are cleared.
                MySqlDataReader read = commande.ExecuteReader();

                var lstTraite = new List<Traite>();
                while (read.Read())
                {
                    Traite t = new Traite(read.GetInt32(0), read.GetInt32(1), read.GetInt32(2), read.GetDecimal(3),
                        read.GetInt32(4), read.GetString(5), read.GetString(6), read.GetString(7), read.GetString(8), read.GetDecimal(9),
                        read.GetDecimal(10), read.GetString(11), read.GetInt32(12), true, read.GetDecimal(13), read.GetDateTime(14), read.GetDecimal(15), read.GetString(16), read.GetInt32(22));
                    t.QteExpActuel = t.QteReelleExpedie;
                    t.QtePrepActuel = t.QteReellePrepare;
                    t.TypeLine = (Traite.TypeLigne)read.GetInt16(17);
                    if (t.TypeLine == Traite.TypeLigne.detail)
                        t.Statut = string.Empty;
                    t.IdTransactionEnsemble = read.GetInt32(18);
                    t.IdCategorie = read.GetInt32(19);
                    t.Largeur = read.GetDecimal(20);
                    if (t.TypeLine == Traite.TypeLigne.detail)
                        t.IdLocalisation = read.GetInt32(21);
                    if (!read.IsDBNull(23))
                        t.TypeLocalisation = (Localisation.Type)read.GetInt16(23);
                    lstTraite.Add(t);
                }
                read.Dispose();
                commande.Parameters.Clear();
                return lstTraite;
            }

            /// <summary>
            /// Header rows only. This is the first half of the union query without the idSucc
            /// filter, the literal columns or the detail rows, ordered by line and detail id.
            /// Localisation is passed as an empty string and idSuccPrep as 0, so SuccursalePrepare
            /// is set only if some succursale has numero 0.
            /// </summary>
            public static List<Traite> GetLstTraiteParLivraison(int idLiv)
            {
                using (Connexion c = new Connexion(true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    c.MySqlCommande.CommandText = "select l.idlivraisons, ll.iddetail_transac, " +
                        "ifnull(lt.idlocalisation, 0), ifnull(lt.qte_reelle_livre, 0), " +
                        "dtl.ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, " +
                        "ifnull(loc.nometagere, ''), sum(ll.qte_livree), ifnull(lt.qte_reelle_prepare, 0), um.codefr, loc2.idsuccursale, " +
                        "ifnull(lt.qte_retourne, 0), ifnull(lt.date_expedie, '0001-01-01'), ifnull(lt.qte_reelle_complete, 0) " +
                        "from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons " +
                        "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac " +
                        "join produit as p on p.id = dtl.idproduit " +
                        "join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";

                    if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord)
                        c.MySqlCommande.CommandText += "and c.aucune_incidence <> 1 ";

                    c.MySqlCommande.CommandText += "join stock as stck on stck.id = dtl.idstock " +
                        "join unite_vente as um on p.unitemesureproduit = um.id " +
                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                        "join localisation as loc2 on loc2.id = ls.idlocalisation " +
                    "left join livraison_traite as lt on lt.idlivraison = @idLiv and lt.idlignetransaction = ll.iddetail_transac " +
                        "and lt.idsuccursale = loc2.idsuccursale " +
                        "left join localisation as loc on loc.id = lt.idlocalisation " +
                    "where l.idlivraisons = @idLiv " +
                    "group by ll.iddetail_transac, loc2.idsuccursale " +
                    " order by dtl.ligne,dtl.idtransactions_detail; ";
                    c.MySqlCommande.Connection.Open();
                    MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                    var lstTraite = new List<Traite>();
                    while (read.Read())
                    {
                        lstTraite.Add(new Traite(read.GetInt32(0), read.GetInt32(1), read.GetInt32(2), read.GetDecimal(3),
                            read.GetInt32(4), read.GetString(5), read.GetString(6), read.GetString(7), read.GetString(8), read.GetDecimal(9),
                            read.GetDecimal(10), read.GetString(11), read.GetInt32(12), false, read.GetDecimal(13), read.GetDateTime(14), read.GetDecimal(15), string.Empty, 0));
                    }
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return lstTraite;
                }
            }

            /// <summary>
            /// Sums qte_retourne over every delivery and idsuccursale of a transaction line; the
            /// result is 0 when nothing is stored.
            /// </summary>
            public static decimal GetTotalARetourner(int idLigneTransac)
            {
                using (Connexion c = new Connexion(true))
                {
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    c.MySqlCommande.CommandText = "select sum(qte_retourne) from livraison_traite where idlignetransaction = @idLigneTransac;";
                    c.MySqlCommande.Connection.Open();
                    MySqlDataReader read = c.MySqlCommande.ExecuteReader();

                    decimal qte = 0;
                    if (read.Read() && !read.IsDBNull(0))
                        qte = read.GetDecimal(0);
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return qte;
                }
            }

            /// <summary>
            /// Deletes the livraison_traite rows of one delivery and line across all idsuccursale
            /// values.
            /// </summary>
            public static void DeleteTraite(int idLiv, int idLigneTransac)
            {
                using (Connexion c = new Connexion(true))
                {
                    c.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    c.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    c.MySqlCommande.CommandText = "delete from livraison_traite where idlivraison = @idLiv and idlignetransaction = @idLigneTransac;";
                    c.MySqlCommande.Connection.Open();
                    c.MySqlCommande.ExecuteNonQuery();
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command-based twin of DeleteTraite.
            /// </summary>
            public static void DeleteTraite(MySqlCommand commande, int idLiv, int idLigneTransac)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "delete from livraison_traite where idlivraison = @idLiv and idlignetransaction = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Picks a status from Singleton's LstStatutInstallation by Numero, testing the latest
            /// stage first: completion, then qteReelleExpedie, then preparation. Each stage is
            /// split into reaching qteLivreParVendeur or only being started. Example with a target
            /// of 10: complete 3 gives Numero 10; expedie 10 gives 4; expedie 4 gives 7, even with
            /// prepare 10; prepare 10 alone gives 3; prepare 2 gives 8; all zero gives 2.
            /// </summary>
            public static TypeEntite DeterminerStatut(decimal qteLivreParVendeur, decimal qteReellePrepare, decimal qteReelleExpedie, decimal qteReelleComplete)
            {
                TypeEntite statPasCommence = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2);
                TypeEntite statTermPrepare = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3);
                TypeEntite statPreExpedie = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4);
                TypeEntite statCommencePrepare = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7);
                TypeEntite statPartPrepare = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8);
                TypeEntite statComplete = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9);
                TypeEntite statCmplPartielle = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10);
                // A positive completed quantity always decides the result, so a line never reports
                // a preparation status once any completion is recorded. With a target of 0, every
                // positive quantity counts as reached, and any Numero missing from the list makes
                // that branch return null.
                if (qteReelleComplete > 0 && qteReelleComplete >= qteLivreParVendeur)
                    return statComplete;
                else if (qteReelleComplete > 0)
                    return statCmplPartielle;
                else if (qteReelleExpedie > 0 && qteReelleExpedie >= qteLivreParVendeur)
                    return statPreExpedie;
                else if (qteReelleExpedie > 0)
                    return statCommencePrepare;
                else if (qteReellePrepare > 0 && qteReellePrepare >= qteLivreParVendeur)
                    return statTermPrepare;
                else if (qteReellePrepare > 0)
                    return statPartPrepare;
                return statPasCommence;
            }

            /// <summary>
            /// Same branches as DeterminerStatut, but the status entries come from lstStatut, so no
            /// Singleton state is needed. A missing Numero returns null, and the mobile constructor
            /// then throws when it reads the description.
            /// </summary>
            public static TypeEntite DeterminerStatutMobile(decimal qteLivreParVendeur, decimal qteReellePrepare, decimal qteReelleExpedie, decimal qteReelleComplete, List<TypeEntite> lstStatut)
            {
                TypeEntite statPasCommence = lstStatut.Find(s => s.Numero == 2);
                TypeEntite statTermPrepare = lstStatut.Find(s => s.Numero == 3);
                TypeEntite statPreExpedie = lstStatut.Find(s => s.Numero == 4);
                TypeEntite statCommencePrepare = lstStatut.Find(s => s.Numero == 7);
                TypeEntite statPartPrepare = lstStatut.Find(s => s.Numero == 8);
                TypeEntite statComplete = lstStatut.Find(s => s.Numero == 9);
                TypeEntite statCmplPartielle = lstStatut.Find(s => s.Numero == 10);
                if (qteReelleComplete > 0 && qteReelleComplete >= qteLivreParVendeur)
                    return statComplete;
                else if (qteReelleComplete > 0)
                    return statCmplPartielle;
                else if (qteReelleExpedie > 0 && qteReelleExpedie >= qteLivreParVendeur)
                    return statPreExpedie;
                else if (qteReelleExpedie > 0)
                    return statCommencePrepare;
                else if (qteReellePrepare > 0 && qteReellePrepare >= qteLivreParVendeur)
                    return statTermPrepare;
                else if (qteReellePrepare > 0)
                    return statPartPrepare;
                return statPasCommence;
            }

            /// <summary>
            /// Same ordered checks and the same seven Numero values as DeterminerStatutMobile; the
            /// mobile constructor selects it when provientfeuilleroute is true.
            /// </summary>
            public static TypeEntite DeterminerStatutMobileFeuilleRoute(decimal qteLivreParVendeur, decimal qteReellePrepare, decimal qteReelleExpedie, decimal qteReelleComplete, List<TypeEntite> lstStatut)
            {
                TypeEntite statPasCommence = lstStatut.Find(s => s.Numero == 2);
                TypeEntite statTermPrepare = lstStatut.Find(s => s.Numero == 3);
                TypeEntite statPreExpedie = lstStatut.Find(s => s.Numero == 4);
                TypeEntite statCommencePrepare = lstStatut.Find(s => s.Numero == 7);
                TypeEntite statPartPrepare = lstStatut.Find(s => s.Numero == 8);
                TypeEntite statComplete = lstStatut.Find(s => s.Numero == 9);
                TypeEntite statCmplPartielle = lstStatut.Find(s => s.Numero == 10);
                if (qteReelleComplete > 0 && qteReelleComplete >= qteLivreParVendeur)
                    return statComplete;
                else if (qteReelleComplete > 0)
                    return statCmplPartielle;
                else if (qteReelleExpedie > 0 && qteReelleExpedie >= qteLivreParVendeur)
                    return statPreExpedie;
                else if (qteReelleExpedie > 0)
                    return statCommencePrepare;
                else if (qteReellePrepare > 0 && qteReellePrepare >= qteLivreParVendeur)
                    return statTermPrepare;
                else if (qteReellePrepare > 0)
                    return statPartPrepare;
                return statPasCommence;
            }

            /// <summary>
            /// One livraison_traite_suivi log entry for a delivery, line and idsuccursale, holding
            /// IdUsager, Date, the ActionPosee and the text in Valeur. Insert writes the entry and
            /// then fills IdSuiviTraite with the id the server generated.
            /// </summary>
            public class SuiviTraite
            {
                public int IdSuiviTraite { get; set; }
                public int IdLivraison { get; set; }
                public int IdLigneTransaction { get; set; }
                public int IdSuccursale { get; set; }
                public int IdUsager { get; set; }
                public DateTime Date { get; set; }
                public string Valeur { get; set; }
                public ActionPosee Action { get; set; }

                /// <summary>
                /// Display values that Insert does not write.
                /// </summary>
                public decimal QteActuelle;
                public string ProduitStock;
                public string Description;
                public string NomUsager;
                public int Ligne;

                /// <summary>
                /// Copies every argument; Insert and Insert2 overwrite idsuivi with the generated
                /// id.
                /// </summary>
                public SuiviTraite(int idsuivi, int idliv, int idlignetransac, int idsucc, int iduser,
                    DateTime date, ActionPosee actionposee, string val)
                {
                    IdSuiviTraite = idsuivi;
                    IdLivraison = idliv;
                    IdLigneTransaction = idlignetransac;
                    IdSuccursale = idsucc;
                    IdUsager = iduser;
                    Date = date;
                    Valeur = val;
                    Action = actionposee;
                }

                public enum ActionPosee { QtePrepareeModifie, QteExpedieModifie, QteCompleteModifie, ChoixLocalisation }

                public string ActionPoseeString
                {
                    get
                    {
                        return ActionPoseeToString(Action);
                    }
                }
                /// <summary>
                /// Maps each action to French or English text according to Langue.IsAnglais(). A
                /// value outside the four members, such as one cast from another integer, returns
                /// an empty string.
                /// </summary>
                public static string ActionPoseeToString(ActionPosee type)
                {
                    switch (type)
                    {
                        case ActionPosee.QtePrepareeModifie:
                            return Langue.IsAnglais() ? "Quantity prepared" : "Quantité préparée";
                        case ActionPosee.QteExpedieModifie:
                            return Langue.IsAnglais() ? "Quandity shipped" : "Quantité expédiée";
                        case ActionPosee.QteCompleteModifie:
                            return Langue.IsAnglais() ? "Quantity delivered" : "Quantité livrée";
                        case ActionPosee.ChoixLocalisation:
                            return Langue.IsAnglais() ? "Choice of location (preparation)" : "Choix de l'emplacement (préparation)";
                    }
                    return string.Empty;
                }

                /// <summary>
                /// The null first value lets the server assign the id column, and VALUES is
                /// positional, so the table's column order must match this list. After execution
                /// the command's LastInsertedId holds that id; it is read after Close and Clear and
                /// narrowed to int.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    using (Connexion c = new Connexion(database, address, true))
                    {
                        c.MySqlCommande.Parameters.Add("@idliv", MySqlDbType.Int32).Value = IdLivraison;
                        c.MySqlCommande.Parameters.Add("@idlignetransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                        c.MySqlCommande.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = IdSuccursale;
                        c.MySqlCommande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                        c.MySqlCommande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                        c.MySqlCommande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)Action;
                        c.MySqlCommande.Parameters.Add("@val", MySqlDbType.String).Value = Valeur;

                        c.MySqlCommande.CommandText = "insert into livraison_traite_suivi values(null,@idliv, @idlignetransac, @idsucc, @idusager, @date, @action, @val);";
                        c.MySqlCommande.Connection.Open();
                        c.MySqlCommande.ExecuteNonQuery();
                        c.MySqlCommande.Connection.Close();
                        c.MySqlCommande.Parameters.Clear();

                        IdSuiviTraite = (int)c.MySqlCommande.LastInsertedId;
                    }
                }

                /// <summary>
                /// Command-based twin of Insert. LastInsertedId is read from the caller's command
                /// right after this INSERT, so it holds the id this statement generated.
                /// </summary>
                public void Insert2(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idliv", MySqlDbType.Int32).Value = IdLivraison;
                    commande.Parameters.Add("@idlignetransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = IdSuccursale;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                    commande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)Action;
                    commande.Parameters.Add("@val", MySqlDbType.String).Value = Valeur;

                    commande.CommandText = "insert into livraison_traite_suivi values(null,@idliv, @idlignetransac, @idsucc, @idusager, @date, @action, @val);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();

                    IdSuiviTraite = (int)commande.LastInsertedId;
                }
            }
        }

        /// <summary>
        /// Plain holder for one product entry: descriptions in two languages, a quantity with UM,
        /// and an image as bytes with its MimeType. No method in this file fills or reads it.
        /// </summary>
        public class EnvoieCourriel
        {
            public string DescriptionFR { get; set; }
            public string DescriptionAN { get; set; }
            public decimal QuantiteLivree { get; set; }
            public byte[] Image { get; set; }
            public string MimeType { get; set; }
            public string UM { get; set; }

            public EnvoieCourriel()
            {
            }
        }

        /// <summary>
        /// Plain holder of delivery, line and stock-location ids, quantity, date, number, comment,
        /// status texts in two languages, location text, UM, delivery type and a selection flag; no
        /// statement in this file reads or writes it.
        /// </summary>
        public class DiviserLigne
        {
            public int IdLivraison;
            public int IdLigneTransaction;
            public int IdLocalisationStock;
            public decimal Quantite;
            public DateTime Date;
            public string Numero;
            public string Commentaire;
            public string StatutFr;
            public string StatutAn;
            public string Localisation;
            public string UM;
            public Livraisons.TypeLivraison Type;
            public bool Selectionner;
        }
    }
}
