/*
 * Maintenance routines for the import form that repair or rewrite stock-location, product,
 * category, client and stock rows in the MySQL database. The batch routines each open one
 * Connexion, read their work list first, then loop over it and report progress through SetMax,
 * SetProgress and SetQuantite. Three of them run their writes inside a single MySqlTransaction
 * that is committed only after the last item. The single-row Update/Delete/Insert methods open and
 * close their own connection per call. The helpers that take a MySqlCommand run on the caller's
 * open connection and transaction and clear their parameters so the same command can be reused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Singleton;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        /// <summary>
        /// Removes extra localisationstock rows that share the same stock and location. It keeps
        /// one row per pair, deletes the rest one by one, and appends a CSV line per deleted row to
        /// params\doublons-locstock.log. It does not use a database transaction, so rows already
        /// deleted stay deleted if a later pair throws.
        /// </summary>
        private void SupprimerDoublonLocalisationStock()
        {
            // The log is opened in append mode, so each run adds a new header line below the rows
            // of earlier runs rather than replacing the file.
            using (StreamWriter sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + @"params\doublons-locstock.log", true))
            {
                sw.WriteLine("Code, Description, Catégorie, Localisation, Quantité");
                sw.Flush();
            }

            using (Connexion cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();

                cnn.MySqlCommande.CommandText =
                    "SELECT idstock, idlocalisation, count(idlocalisation) as C FROM garvevik.localisationstock group by idstock, idlocalisation having C > 1;";

                // The duplicate pairs are fully read into memory and the reader is disposed before
                // any other command runs, since a MySQL connection accepts only one open reader at
                // a time.
                MySqlDataReader res = cnn.MySqlCommande.ExecuteReader();

                // One (idstock, idlocalisation) pair per row, so a stock duplicated in two
                // different locations yields two entries with the same key.
                List<KeyValuePair<int, int>> doubles = new List<KeyValuePair<int, int>>();

                while (res.Read())
                    doubles.Add(new KeyValuePair<int, int>(res.GetInt32(0), res.GetInt32(1)));

                res.Dispose();

                int compteur = 0;
                // The progress maximum is the number of duplicate pairs, not the number of rows
                // that will be deleted.
                SetMax(doubles.Count);

                foreach (var pair in doubles)
                {
                    // The product and category lookups only feed the log line; the deletion itself
                    // depends only on the stock id and location id of the pair.
                    Entites.Produit produit = GetInstance.GetDatabase2.GetProduit.GetProduitParIdStck(cnn.MySqlCommande, pair.Key);
                    Categories cat = GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                    List<LocalisationStock> locations =
                        GetInstance.GetDatabase2.GetLocalisationStock.GetListeLocParIdStockSansCondition(
                            cnn.MySqlCommande, pair.Key);
                    // All location rows of this stock are loaded, then narrowed to the duplicated
                    // location, because one stock can have rows in several locations and only rows
                    // of pair.Value are touched.
                    var positions = locations.FindAll(l => l.idLocalisation == pair.Value);

                    // If the lookup returns nothing for this location, the pair is skipped without
                    // adding parameters, so nothing has to be cleared before continue, and the
                    // progress counter is not advanced.
                    if (positions.Count <= 0)
                        continue;

                    // The row kept is whichever comes first in the list returned by the lookup;
                    // every other row of the same stock and location is deleted.
                    LocalisationStock first = positions.First();

                    // The parameter is added once per pair and only its value changes inside the
                    // loop below.
                    cnn.MySqlCommande.Parameters.Add("@id", DbType.Int32);
                    cnn.MySqlCommande.Parameters.Add("@idAGarder", DbType.Int32).Value = first.Id;

                    foreach (LocalisationStock loc in locations.FindAll(l => l.idLocalisation == pair.Value))
                    {
                        if (loc.Id == first.Id)
                            continue;

                        // Each deleted row gets its own log line before the delete runs, so the
                        // file records what was removed even if the delete then fails.
                        using (StreamWriter sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + @"params\doublons-locstock.log", true))
                        {
                            // Commas are stripped from the description and a decimal comma in the
                            // quantity becomes a dot, keeping exactly five comma-separated
                            // columns; for example a quantity printed as 2,5 is written as 2.5.
                            sw.WriteLine(
                                $"{produit.numero},{produit.descriptionFr.Replace(",", "")},{cat.DescriptionFr},{loc.idLocalisation},{loc.quantite.ToString().Replace(',', '.')}");
                            sw.Flush();
                        }

                        cnn.MySqlCommande.Parameters["@id"].Value = loc.Id;
                        cnn.MySqlCommande.CommandText =
                            "delete from localisationstock where id = @id;";
                        cnn.MySqlCommande.ExecuteNonQuery();
                    }

                    // Clearing here lets the next pair add parameters under the same names again
                    // on the shared command.
                    cnn.MySqlCommande.Parameters.Clear();

                    compteur++;
                    SetProgress(compteur);
                    SetQuantite(compteur + "/" + doubles.Count);
                }

                cnn.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Rebuilds transactions_priorite_originale for the selected transaction detail lines. Each
        /// line's existing rows are deleted and new ones are written from its delivery locations,
        /// numbered 1, 2, 3 and so on in the order the deliveries are returned. All writes share
        /// one transaction, so either every line is rebuilt or, on an exception, none are.
        /// </summary>
        private void ReajusterTransactionPrioriteOriginale()
        {
            using (Connexion cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();

                MySqlCommand cmd = cnn.MySqlCommande;
                // The two filter values are passed as parameters and compared in the query below
                // against categories.mode_reservation and transactions.type_transaction.
                cmd.Parameters.Add("@na", DbType.Int16).Value = 3;
                cmd.Parameters.Add("@bv", MySqlDbType.Int32).Value = 2;

                // The query keeps detail lines with no invoice, whose product category has a
                // mode_reservation other than @na, of transactions whose type is @bv. The inner
                // join on livraisons_localisation keeps only lines with at least one delivery
                // location, and the group by makes each detail id appear once.
                cmd.CommandText =
                    "select dtl.idtransactions_detail from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and dtl.idfacture is null join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> @na join livraisons_localisation as ll on ll.iddetail_transac = dtl.idtransactions_detail where t.type_transaction = @bv group by dtl.idtransactions_detail;";

                MySqlDataReader res = cmd.ExecuteReader();
                List<int> idLignes = new List<int>();

                while (res.Read())
                    idLignes.Add(res.GetInt32(0));

                // The reader must be disposed before the per-line commands below reuse the same
                // connection.
                res.Dispose();

                // The selection parameters are removed because the helpers called in the loop add
                // their own parameters, such as @id, on this same command.
                cmd.Parameters.Clear();

                using (MySqlTransaction transaction = cnn.MySqlCommande.Connection.BeginTransaction())
                {
                    // The command must carry the open transaction; MySqlConnector rejects commands
                    // on a connection whose active transaction is not assigned to them.
                    cmd.Transaction = transaction;

                    int compteur = 0;
                    SetMax(idLignes.Count);
                    foreach (int idLigne in idLignes)
                    {
                        // Old rows are deleted before the inserts so the line ends up with only
                        // the freshly numbered set; without this, rerunning the routine would add
                        // a second set of rows.
                        SupprimerPrioriteOriginale(cmd, idLigne);

                        List<LivraisonsLocalisation> livraisons = GetLivraisonLocalisationParIdLigneTransaction(cmd, idLigne);
                        DetailCommande ligneCommande = GetInstance.GetDatabase2.GetCommandeFournisseur.GetDetailCommandeParIdLigneTransaction(cmd, idLigne);
                        // The priority restarts at 1 for each detail line; a line with three
                        // deliveries gets rows with priorities 1, 2 and 3.
                        int priorite = 1;

                        foreach (LivraisonsLocalisation liv in livraisons)
                        {
                            PrioriteOriginal prio = new PrioriteOriginal(0, liv.IdLivraison, idLigne,
                                liv.IdLocalisationStock,
                                liv.IdSuccursale, liv.DateLivraison, priorite, liv.QteLivree,
                                Entites.Transaction.Priorite.ReserveSur.inventaire);

                            // The supplier-order line id is filled in only when one is linked to
                            // this transaction line; otherwise the value set by the constructor is
                            // left.
                            if (ligneCommande != null)
                                prio.IdLigneCommande = ligneCommande.idLigneCommande;

                            prio.Insert2(cmd);

                            priorite++;
                        }

                        compteur++;
                        SetProgress(compteur);
                        SetQuantite(compteur + "/" + idLignes.Count);
                    }

                    // Commit happens once after all lines; an exception before this point leaves
                    // the using block, and disposing an uncommitted MySqlTransaction rolls it
                    // back.
                    transaction.Commit();
                }

                cnn.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Updates the two private-brand columns of products from semicolon-separated lines, one
        /// product per line with the product number in the first field. The first line is treated
        /// as a header and skipped, so the list must hold at least that line; with an empty list,
        /// GetRange(1, -1) throws.
        /// </summary>
        private void MAJProduitsViaExcel(List<string> lines)
        {
            int compteur = 0;
            SetMax(lines.Count - 1);

            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Connection.Open();

                using (MySqlTransaction transaction = cnn.MySqlCommande.Connection.BeginTransaction())
                {
                    cnn.MySqlCommande.Transaction = transaction;

                    // Each data line needs at least three fields; a shorter line throws on
                    // datas[1] or datas[2], and the whole batch is rolled back because Commit is
                    // not reached.
                    foreach (string line in lines.GetRange(1, lines.Count - 1))
                    {
                        string[] datas = line.Split(';');
                        // The lookup runs on the same command and transaction, so it reads the
                        // database as modified by earlier lines of this batch.
                        Entites.Produit p = GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(cmd, datas[0]);

                        // Product numbers not found are skipped silently but still count toward
                        // progress; for a file with a header and 10 lines, progress always reaches
                        // 10/10.
                        if (p != null)
                        {
                            cmd.Parameters.Add("@idProd", DbType.Int32).Value = p.id;
                            cmd.Parameters.Add("@mfr", DbType.String).Value = datas[1];
                            cmd.Parameters.Add("@man", DbType.String).Value = datas[2];

                            cmd.CommandText =
                                "update produit set marquepriveefr = @mfr, marquepriveean = @man where id = @idProd;";
                            cmd.ExecuteNonQuery();

                            // Parameters are cleared after each update so the next line can add
                            // the same three names again.
                            cmd.Parameters.Clear();
                        }

                        compteur++;
                        SetProgress(compteur);
                        SetQuantite(compteur + "/" + (lines.Count - 1));
                    }

                    transaction.Commit();
                }

                cnn.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Assigns a seller to each client from comma-separated lines holding a client number and a
        /// seller number. Every line, the first included, is processed, and all updates share one
        /// transaction.
        /// </summary>
        private void AssocierVendeurAuClient(List<string> lines)
        {
            int compteur = 0;
            SetMax(lines.Count - 1);

            using (Connexion cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();

                using (MySqlTransaction transaction = cnn.MySqlCommande.Connection.BeginTransaction())
                {
                    cnn.MySqlCommande.Transaction = transaction;

                    foreach (string line in lines)
                    {
                        string[] datas = line.Split(',');
                        string noClient = datas[0];
                        string noAssocies = datas[1];

                        Client client = GetInstance.GetDatabase2.GetClient.GetClientParNumero(cnn.MySqlCommande, noClient);

                        // An unknown client number throws, which skips Commit, so the updates made
                        // for earlier lines are rolled back with the transaction.
                        if (client == null)
                        {
                            throw new Exception();
                        }

                        Usager usr = GetInstance.GetDatabase2.GetUsager.GetUsagerParNumeroVendeur(cnn.MySqlCommande, noAssocies);

                        // An unknown seller number aborts the whole batch in the same way.
                        if (usr == null)
                        {
                            throw new Exception();
                        }

                        // The user's internal id, not the seller number read from the file, is
                        // what gets stored on the client.
                        client.UpdateVendeur(cnn.MySqlCommande, usr.Id);

                        compteur++;
                        SetProgress(compteur);
                        SetQuantite(compteur + "/" + (lines.Count - 1));
                    }

                    transaction.Commit();
                }

                cnn.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Sets stock.numero for one stock id on a connection opened and closed inside this call;
        /// no row changes if the id does not exist.
        /// </summary>
        public void UpdateNumeroStock(int idStck, int numero)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = numero;

                cmd.CommandText =
                    "update stock set numero = @num where id = @idStck;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Moves one product to another category by writing the category id directly; the id is not
        /// checked against the categories table here.
        /// </summary>
        public void UpdateCategorieProduit(int idProd, int idCat)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;

                cmd.CommandText =
                    "update produit set categorieproduit = @idCat where id = @idProd;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// The enum is stored as its integer value, so the numeric values of
        /// Categories.ModeReservation must match what mode_reservation holds in the table.
        /// </summary>
        public void UpdateModeReservation(Categories.ModeReservation nouveau_mode, int idCategorie)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
                cmd.Parameters.Add("@mode", MySqlDbType.Int16).Value = (int)nouveau_mode;

                cmd.CommandText =
                    "update categories set mode_reservation = @mode where idcategories = @idCat;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Merges one stock id into another: every listed reference to idStck is repointed to
        /// nouveau_id_stck, then the stock row itself is deleted. All statements are sent in one
        /// command text and run by a single ExecuteNonQuery.
        /// </summary>
        public void DeleteStock(int idStck, int nouveau_id_stck)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                cmd.Parameters.Add("@nouveauIdStck", MySqlDbType.Int32).Value = nouveau_id_stck;

                // The delete is placed last so the reassigned rows no longer point at the removed
                // id. transfert_stock and transfertdirect_stock each hold two stock columns, so
                // each gets two updates. stock_en_ligne and image_shopifyid_stock are not in this
                // list; separate methods below repoint or delete those rows.
                cmd.CommandText =
                    "update detail_commande set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update localisationstock set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update mouvementinv set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update reception set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update requisitions_detail set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update transactions_detail set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update reparations_details set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update stock_note set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update stock_pj set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update transfert_detail set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update transfert_stock set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update transfert_stock set idvieux_stock = @nouveauIdStck where idvieux_stock = @idStck;" +
                    "update transfertdirect_stock set idstock = @nouveauIdStck where idstock = @idStck;" +
                    "update transfertdirect_stock set idvieux_stock = @nouveauIdStck where idvieux_stock = @idStck;" +
                    " delete from stock where id = @idStck;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns true when stock_en_ligne has at least one row for the stock id, using HasRows
        /// without reading any row.
        /// </summary>
        public bool StockEnLigneExist(int idStck)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                cmd.CommandText =
                    "select idstock from stock_en_ligne where idstock = @idStck;";

                cmd.Connection.Open();
                MySqlDataReader res = cmd.ExecuteReader();
                bool exist = res.HasRows;
                cmd.Connection.Close();

                cmd.Parameters.Clear();

                return exist;
            }
        }

        /// <summary>
        /// Repoints stock_en_ligne rows from the stock being removed to the stock being kept; all
        /// matching rows are moved, not just one.
        /// </summary>
        public void UpdateStockEnLigne(int idStckASupprimer, int idStckAConserver)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStckASupprimer", MySqlDbType.Int32).Value = idStckASupprimer;
                cmd.Parameters.Add("@idStckAConserver", MySqlDbType.Int32).Value = idStckAConserver;

                cmd.CommandText =
                    "update stock_en_ligne set idstock = @idStckAConserver where idstock = @idStckASupprimer;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes every stock_en_ligne row for the stock id.
        /// </summary>
        public void DeleteStockEnLigne(int idStck)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                cmd.CommandText =
                    "delete from stock_en_ligne where idstock = @idStck;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns true when image_shopifyid_stock has at least one row for the stock id.
        /// </summary>
        public bool ImageShopifyExist(int idStck)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                cmd.CommandText =
                    "select idstock from image_shopifyid_stock where idstock = @idStck;";

                cmd.Connection.Open();
                MySqlDataReader res = cmd.ExecuteReader();
                bool exist = res.HasRows;
                cmd.Connection.Close();

                cmd.Parameters.Clear();

                return exist;
            }
        }

        /// <summary>
        /// Repoints every image_shopifyid_stock row of the stock being removed to the stock being
        /// kept.
        /// </summary>
        public void UpdateImageShopify(int idStckASupprimer, int idStckAConserver)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStckASupprimer", MySqlDbType.Int32).Value = idStckASupprimer;
                cmd.Parameters.Add("@idStckAConserver", MySqlDbType.Int32).Value = idStckAConserver;

                cmd.CommandText =
                    "update image_shopifyid_stock set idstock = @idStckAConserver where idstock = @idStckASupprimer;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes every image_shopifyid_stock row for the stock id.
        /// </summary>
        public void DeleteImageShopify(int idStck)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                cmd.CommandText =
                    "delete from image_shopifyid_stock where idstock = @idStck;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Loads every location row of one stock into LocalisationStock objects, in the order the
        /// server returns them.
        /// </summary>
        public List<LocalisationStock> GetLocalisationStock(int idStck)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                // Because the query uses select *, the GetXxx calls below read by position and
                // depend on the table's column order being id, idlocalisation, idstock, quantite,
                // then the inventory date.
                cmd.CommandText =
                    "select * from localisationstock where idstock = @idStck;";

                cmd.Connection.Open();
                MySqlDataReader res = cmd.ExecuteReader();

                List<LocalisationStock> lst = new List<LocalisationStock>();

                while (res.Read())
                {
                    LocalisationStock loc = new LocalisationStock();
                    loc.Id = res.GetInt32(0);
                    loc.idLocalisation = res.GetInt32(1);
                    loc.idStock = res.GetInt32(2);
                    loc.quantite = res.GetDecimal(3);
                    loc.PriseInventaire = res.GetDateTime(4);

                    lst.Add(loc);
                }

                cmd.Connection.Close();

                cmd.Parameters.Clear();

                return lst;
            }
        }

        /// <summary>
        /// Deletes every row for this stock in this location at once, so duplicate rows for the
        /// pair are all removed together.
        /// </summary>
        public void DeleteLocalisationStock(int idStck, int idLocalisation)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                cmd.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;

                cmd.CommandText =
                    "delete from localisationstock where idstock = @idStck and idlocalisation = @idLoc;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Adds one location row for a stock with the given quantity.
        /// </summary>
        public void InsertLocalisationStock(int idStck, int idLocalisation, decimal qte)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                cmd.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                cmd.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;

                // The insert lists no column names, so values go in by position: null for the id
                // column, then location, stock, quantity and the server's current date as the
                // inventory date.
                cmd.CommandText =
                    "insert into localisationstock values(null, @idLoc, @idStck, @qte, curdate());";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes the average cost of one product; the value is sent as a MySQL double.
        /// </summary>
        public void UpdateCoutMoyen(int idProduit, double coutMoyen)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                cmd.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = coutMoyen;

                cmd.CommandText =
                    "update produit set coutmoyen = @coutMoyen where id = @idProd;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Flags the product's produit_solvaria row as hors_programme and sets its short name in
        /// the same update. It runs on the caller's command, so the caller must open the connection
        /// and may wrap it in a transaction; nothing changes if the product has no produit_solvaria
        /// row.
        /// </summary>
        public void HorsProgramme(MySqlCommand commande, int idProduit, string nomAbreger)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = nomAbreger;

            commande.CommandText =
                "update produit_solvaria set hors_programme = 1, nom_produit_abreger = @nom where idproduit = @id;";
            commande.ExecuteNonQuery();

            // Clearing leaves the caller's command free to add @id and @nom again on the next
            // call.
            commande.Parameters.Clear();
        }


        /// <summary>
        /// Same pattern as HorsProgramme, but sets concept_f to 1 instead.
        /// </summary>
        public void ConceptF(MySqlCommand commande, int idProduit, string nomAbreger)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = nomAbreger;

            commande.CommandText =
                "update produit_solvaria set concept_f = 1, nom_produit_abreger = @nom where idproduit = @id;";
            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Updates only the short name, leaving both flags untouched.
        /// </summary>
        public void NomAbreger(MySqlCommand commande, int idProduit, string nomAbreger)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = nomAbreger;

            commande.CommandText =
                "update produit_solvaria set nom_produit_abreger = @nom where idproduit = @id;";
            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Builds a comma-separated list of labels naming where a product is still referenced, or
        /// returns an empty string when it is referenced nowhere. It uses the caller's command and
        /// open connection.
        /// </summary>
        private string ProduitUtiliserDansLeSysteme(MySqlCommand commande, int idProd)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idProd;
            // Each union branch returns one labelled row per group. Tables with idproduit group by
            // product and give at most one label each. Branches reached through stock group by
            // stock id, so a product with two online stocks yields 'Se vend en ligne' twice. A
            // product found in detail_commande and transactions_detail gives 'Commande,
            // Transactions client'; group_concat has no order by, so label order is not fixed.
            commande.CommandText =
                "select group_concat(Res separator ', ') from (select idproduit, 'Entente de référencement' Res from client_s_entente_referencement_produit where idproduit = @id group by idproduit union all select idproduit, 'Commande' from detail_commande where idproduit = @id group by idproduit union all select idproduit, 'Ensemble produit' from ensemble_produit_detail where idproduit = @id group by idproduit union all select idproduit, 'Entente de prix client' from entente_prix_client_produit where idproduit = @id group by idproduit union all select idstock, 'Bon de retour' from requisitions_detail as r join stock as stck on stck.id = r.idstock and stck.idproduit = @id group by idstock union all select id, 'Se vend en ligne' from stock as stck where stck.idproduit = @id and stck.en_ligne = 1 group by id union all select idproduit, 'Transactions client' from transactions_detail where idproduit = @id group by idproduit union all select idstock, 'Transfert inter-succursale' from transfert_stock as r join stock as stck on stck.id = r.idstock and stck.idproduit = @id group by idstock union all select idstock, 'Transfert inter-succursale' from transfertdirect_stock as r join stock as stck on stck.id = r.idstock and stck.idproduit = @id group by idstock) x";

            MySqlDataReader res = commande.ExecuteReader();
            string str = string.Empty;

            // group_concat over zero rows returns NULL, which is why the null check is needed to
            // keep the empty-string result.
            if (res.Read() && !res.IsDBNull(0))
                str = res.GetString(0);

            // The reader is disposed before returning because the caller's command and connection
            // are reused right after.
            res.Dispose();

            commande.Parameters.Clear();

            return str;
        }

        /// <summary>
        /// Deletes every original-priority row of one transaction detail line on the caller's
        /// command, so the delete joins whatever transaction that command carries.
        /// </summary>
        private void SupprimerPrioriteOriginale(MySqlCommand commande, int idLigneTransaction)
        {
            commande.Parameters.Add("@id", DbType.Int32).Value = idLigneTransaction;
            commande.CommandText = "delete from transactions_priorite_originale where idtransactions_detail = @id;";
            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }
    }
}
