/*
 * Button handlers for one-off maintenance scripts on the import form. Each handler works directly
 * against the MySQL database through Connexion commands, and appends its results or skipped items
 * to text or CSV files. One handler moves reservation priorities from branch 1 to branch 3 when
 * branch 1 stock cannot cover them. Others compare a supplier's products with a CSV list, swap
 * Shopify product handles between an archived and an online product through GraphQL, pass each
 * known code of a "Code,Nom abreger" CSV to HorsProgramme, NomAbreger or ConceptF, and deactivate
 * listed suppliers. The progress handlers call SetMax once before their loop, then SetProgress and
 * SetQuantite once per item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using WELMEVEX;
using Microsoft.VisualBasic.FileIO;
using MySqlConnector;
using ShopifySync;
using static ShopifySync.Poco.GraphQL;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        /// <summary>
        /// For each stock reserved on inventory at branch 1, compares the total reserved with
        /// branch 1 on-hand stock. Branch 3 takes over as much of the shortfall as its own on-hand
        /// stock covers, and the rest is appended to script-enmain.txt. Example: 10 reserved and 4
        /// on hand at branch 1 give a shortfall of 6. With 2 on hand at branch 3, reservations for
        /// 2 units move to branch 3 and "DÉTRUIRE #&lt;idstock&gt; 4" is written.
        /// </summary>
        private void btnMAJIdSuccTransactionPriorite_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;

            List<Entites.Transaction.Priorite> priorites = new List<Entites.Transaction.Priorite>();
            // Branch 1 is the branch whose reservations are checked, and branch 3 is the branch
            // that takes over what it can cover.
            int idSuccursaleActuel = 1;
            int idSuccIndustriel = 3;

            // This second connection stays open for the whole loop and serves the inventory and
            // billing lookups and the priority updates. The reader connection below is kept for
            // the select and the direct reassign update, and this one is closed and disposed only
            // after the using block ends.
            Connexion connexion = new Connexion(true);
            connexion.MySqlCommande.Connection.Open();

            using (Connexion connexionReader = new Connexion(true))
            {
                MySqlCommand cmdReader = connexionReader.MySqlCommande;

                cmdReader.Parameters.Add("@idSuccIndustriel", MySqlDbType.Int32).Value = idSuccIndustriel;
                // Added without a value; it is set for each priority just before the reassign
                // update further down.
                cmdReader.Parameters.Add("@idTransacPriorite", MySqlDbType.Int32);

                // Only priorities whose transaction line has a stock are loaded, so every priority
                // in the list has an IdStock to group on.
                cmdReader.CommandText = "select tp.*, dtl.idstock " +
                                        "from transactions_priorite as tp " +
                                        "join transactions_detail as dtl on dtl.idtransactions_detail = tp.idtransactions_detail " +
                                        "where dtl.idstock is not null ;";

                cmdReader.Connection.Open();

                MySqlDataReader reader = cmdReader.ExecuteReader();

                while (reader.Read())
                {
                    // The positional reads assume the transactions_priorite columns come first, in
                    // table order, with idstock appended as column 9. Columns 2, 3 and 9 may be
                    // null and are only copied when present.
                    Entites.Transaction.Priorite priorite = new Entites.Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Entites.Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    if (!reader.IsDBNull(2)) priorite.IdLigneCommande = reader.GetInt32(2);
                    if (!reader.IsDBNull(3)) priorite.IdLigneTransfert = reader.GetInt32(3);
                    if (!reader.IsDBNull(9)) priorite.IdStock = reader.GetInt32(9);
                    priorites.Add(priorite);
                }
                // The reader must be disposed before the same command runs ExecuteNonQuery in the
                // loop, because a connection cannot execute another command while a reader is
                // still open on it.
                reader.Dispose();

                // Keeps only branch 1 priorities whose reserve-on value is 0 and groups them by
                // stock. The grouping is lazy, so it is evaluated once for the count and again in
                // the foreach. The loop changes quantities but not the fields filtered on, so both
                // passes yield the same groups.
                var stockIdEnCommandeGroup = priorites.FindAll(p => (int) p.QteReserveSur == 0 && p.IdSuccursale == idSuccursaleActuel).GroupBy(g => new { g.IdStock });

                int currentProgress = 0;
                int max = stockIdEnCommandeGroup.ToList().Count;
                SetMax(max);

                foreach (var group in stockIdEnCommandeGroup)
                {
                    currentProgress++;
                    SetProgress(currentProgress);
                    SetQuantite(currentProgress + "/" + max);

                    // Total quantity reserved at branch 1 for this stock. This is the amount
                    // branch 1 on-hand stock must cover.
                    decimal totalCommande = priorites.FindAll(p => (int) p.QteReserveSur == 0 && p.IdSuccursale == idSuccursaleActuel && p.IdStock == group.Key.IdStock).Sum(p => p.Quantite);
                    // Branch 1 on-hand quantity for the stock, fetched with
                    // Parametre.LocRetourBloque and false passed to the inventory lookup.
                    var infosInvLanaudiere = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSuccSansLocSpeciaux(connexion.MySqlCommande, group.Key.IdStock, idSuccursaleActuel, Singleton.GetInstance.Parametre.LocRetourBloque, false);

                    // Branch 1 already covers every reservation for this stock, so nothing moves
                    // and nothing is written.
                    if (infosInvLanaudiere.enmain >= totalCommande) continue;

                    // From here this variable holds the quantity whose reservations still have to
                    // leave branch 1. It starts as the full shortfall.
                    decimal qteOriginalInvLanaudiere = totalCommande - infosInvLanaudiere.enmain;
                    var infosInvIndustriel = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSuccSansLocSpeciaux(connexion.MySqlCommande, group.Key.IdStock, idSuccIndustriel, Singleton.GetInstance.Parametre.LocRetourBloque, false);

                    decimal qteAppliquer = 0;
                    // Branch 3 covers the whole shortfall, so all of it moves and nothing is left
                    // over for the script file.
                    if (infosInvIndustriel.enmain >= qteOriginalInvLanaudiere) qteAppliquer = 0;
                    else
                    {
                        // Branch 3 covers only its on-hand quantity. The excess goes to the file,
                        // and only that covered quantity moves. Example: shortfall 6 and 2 on hand
                        // give 4 to apply and 2 to move.
                        qteAppliquer = qteOriginalInvLanaudiere - infosInvIndustriel.enmain;
                        qteOriginalInvLanaudiere = infosInvIndustriel.enmain;
                    }

                    // When branch 3 has nothing on hand, no reservation moves, but the uncovered
                    // amount is still written to the file below.
                    if (qteOriginalInvLanaudiere > 0)
                    {
                        // Priorities are visited in the order the select returned them, and each
                        // one absorbs as much of the remaining quantity as it holds.
                        foreach (var priorite in priorites.FindAll(p => (int)p.QteReserveSur == 0 && p.IdSuccursale == idSuccursaleActuel && p.IdStock == group.Key.IdStock))
                        {
                            // The detail line and its transaction supply the stock id and the
                            // transaction reference needed by the update and insert calls.
                            var transactionDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(connexion.MySqlCommande, priorite.IdLigneTransaction);
                            var transaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(connexion.MySqlCommande, transactionDetail.IdTransaction);

                            // The priority is larger than what remains. It is split: it keeps the
                            // difference at branch 1, and a new branch 3 priority takes the
                            // remainder. Example: a priority of 5 with 2 remaining becomes 3, and
                            // a new priority of 2 is inserted.
                            if (priorite.Quantite > qteOriginalInvLanaudiere)
                            {
                                priorite.Quantite -= qteOriginalInvLanaudiere;
                                priorite.UpdateQte2(connexion.MySqlCommande, priorite.Quantite, false, transaction.Reference);
                                // The new branch 3 priority starts with id 0, the current time and
                                // the moved quantity, and is reserved on inventory.
                                Entites.Transaction.Priorite prioriteIndustriel = new Entites.Transaction.Priorite(0, transactionDetail.IdLigneTransaction, idSuccIndustriel, DateTime.Now, 0, qteOriginalInvLanaudiere, Entites.Transaction.Priorite.ReserveSur.inventaire);
                                prioriteIndustriel.InsertSansOrdre2(connexion.MySqlCommande, transactionDetail.IdStock.Value, true, transaction.Reference);

                                // The split absorbed the whole remainder, so the check below ends
                                // the loop.
                                qteOriginalInvLanaudiere = 0;
                            }
                            else
                            {
                                // The whole priority fits in the remainder, so its row is
                                // reassigned to branch 3 in place rather than split. The select
                                // has already been read, so the reader command can be reused for
                                // this update.
                                qteOriginalInvLanaudiere -= priorite.Quantite;
                                cmdReader.Parameters["@idTransacPriorite"].Value = priorite.IdPriorite;
                                cmdReader.CommandText = "update transactions_priorite set idsuccursale = @idSuccIndustriel where idtransactions_priorite = @idTransacPriorite;";
                                cmdReader.ExecuteNonQuery();
                            }

                            // Stops once the covered quantity has been fully moved. Later
                            // priorities stay at branch 1.
                            if (qteOriginalInvLanaudiere <= 0) break;
                        }
                    }

                    // Only the part that neither branch can cover is appended. The file is opened
                    // in append mode for each stock, so earlier runs accumulate in it.
                    if (qteAppliquer > 0)
                    {
                        using (StreamWriter w = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params/script-enmain.txt", true))
                        {
                            w.WriteLine("DÉTRUIRE #" + group.Key.IdStock + " " + qteAppliquer);
                            w.Flush();
                        }
                    }
                }

                cmdReader.Connection.Close();
            }

            Cursor = Cursors.Default;
            connexion.MySqlCommande.Connection.Close();
            connexion.Dispose();
            // The message only appears once every group is processed and both connections are
            // closed.
            MessageBox.Show("Terminé");
        }

        /// <summary>
        /// Lists the products of a chosen supplier whose number does not appear in the first column
        /// of a CSV. Each missing product is appended to pde.csv as number, description and
        /// category.
        /// </summary>
        private void btnPlancherAlnoDor_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "csv files (*.csv)|*.csv";
            if (dialog.ShowDialog().Equals(DialogResult.Cancel)) return;

            List<string> contenu = new List<string>();

            using (StreamReader reader = new StreamReader(dialog.FileName))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    contenu.Add(line);
                }
            }

            // The first line is treated as a header. The file must contain at least one line for
            // this removal to succeed.
            contenu.RemoveAt(0);

            List<Entites.Produit> produitsFavorisDE = new List<Entites.Produit>();
            foreach (string item in contenu)
            {
                // Splitting on every comma means fields must not contain commas. Each row needs at
                // least five fields, because column 4 holds the description.
                string[] line = item.Split(',');
                Entites.Produit produit = new Entites.Produit();
                produit.numero = line[0];
                produit.descriptionFr = line[4];
                produitsFavorisDE.Add(produit);
            }

            // The supplier search dialog decides which supplier's products are compared. Closing
            // it without a selection ends the script before any query runs.
            Comptabilite.frmRechercheFournisseur frmRechercheFournisseur = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
            frmRechercheFournisseur.ShowDialog();
            if (frmRechercheFournisseur.FournisseurSelectionne == null) return;

            List <Entites.Produit> produitsPlancher = new List<Entites.Produit>();

            using (Connexion connexionReader = new Connexion(true))
            {
                MySqlCommand cmdReader = connexionReader.MySqlCommande;
                cmdReader.Parameters.Add("@fourn", MySqlDbType.String).Value = frmRechercheFournisseur.FournisseurSelectionne.Numero;
                // Grouping by stck.idproduit returns one row per product, even when the supplier
                // has several stock rows for it.
                cmdReader.CommandText = "select p.numero, p.descriptionfr, c.descriptionfr " +
                                        "from stock as stck " +
                                        "join produit as p on p.id = stck.idproduit " +
                                        "join categories as c on c.idcategories = p.categorieproduit " +
                                        "where stck.fournisseur = @fourn " +
                                        "group by stck.idproduit;";
                cmdReader.Connection.Open();

                MySqlDataReader reader = cmdReader.ExecuteReader();
                while (reader.Read())
                {
                    Entites.Produit produit = new Entites.Produit();
                    produit.numero = reader.GetString(0);
                    produit.descriptionFr = reader.GetString(1);
                    produit.CategorieFr = reader.GetString(2);
                    produitsPlancher.Add(produit);
                }

                cmdReader.Connection.Close();
                cmdReader.Parameters.Clear();
            }

            foreach (var produit in produitsPlancher)
            {
                // Matching uses exact, case-sensitive equality on the product number.
                if (produitsFavorisDE.Exists(p => p.numero == produit.numero)) continue;

                using (StreamWriter w = new StreamWriter("C:\\Users\\utilisateur\\Desktop\\pde.csv", true))
                {
                    // Commas are stripped from the description so each output line keeps three
                    // columns. The category is written unchanged.
                    w.WriteLine(produit.numero + "," + produit.descriptionFr.Replace(",","") + "," + produit.CategorieFr);
                    w.Flush();
                }
            }
        }

        /// <summary>
        /// Reads product numbers from the first CSV column and processes each distinct number once.
        /// It renames the archived Shopify product's handle with an "-archived" suffix, then gives
        /// the original handle to the online product and stores the matching URL in
        /// stock.url_handle. Every skipped number is logged to syrivik.txt with its reason.
        /// </summary>
        private void btnSyriVikShopify_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "csv files (*.csv)|*.csv";
            if (dialog.ShowDialog().Equals(DialogResult.Cancel)) return;

            List<string> contenu = new List<string>();

            using (StreamReader reader = new StreamReader(dialog.FileName))
            {
                // The counter exists only to skip the first line, which is taken as a header.
                int n = 0;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (n == 0)
                    {
                        n++;
                        continue;
                    }

                    string[] split = line.Split(',');
                    contenu.Add(split[0]);

                    n++;
                }
            }

            // Synchronisation supplies the online parameters and an HTTP client set up for the
            // shop's GraphQL endpoint. Every Shopify call below goes through this client.
            Synchronisation frmSynchro = new Synchronisation(Util.GetConnectionString(null, true, null), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametre = frmSynchro.GetParametreEnLigne();
            var httpClient = frmSynchro.BuildHttpClientGraphQL(parametre, Synchronisation.Boutique.Solvaria);

            using (Connexion connexionReader = new Connexion(true))
            {
                MySqlCommand cmdReader = connexionReader.MySqlCommande;
                cmdReader.Parameters.Add("@produit", MySqlDbType.String);
                cmdReader.Parameters.Add("@idStck", MySqlDbType.String);
                cmdReader.Parameters.Add("@handle", MySqlDbType.String);
                cmdReader.Connection.Open();

                // Grouping removes duplicate numbers. Count() re-enumerates the grouping each time
                // it is called for the progress label.
                var stockEnCommandeGroup = contenu.GroupBy(c => c);

                int currentProgress = 0;
                SetMax(stockEnCommandeGroup.Count());

                foreach (var group in stockEnCommandeGroup)
                {
                    cmdReader.Parameters["@produit"].Value = group.Key;
                    // A product can have several stock rows, each with its own stock_en_ligne row,
                    // so several records may come back for one number.
                    cmdReader.CommandText = "select p.id, stck.id, param.shopify_id, param.shopify_id_archived, stck.en_ligne, stck.url_handle " +
                                            "from produit as p " +
                                            "join stock as stck on stck.idproduit = p.id " +
                                            "join stock_en_ligne as param on param.idstock = stck.id " +
                                            "where p.numero = @produit;";

                    MySqlDataReader reader = cmdReader.ExecuteReader();
                    List<StockSyriVik> stocks = new List<StockSyriVik>();
                    while (reader.Read())
                    {
                        StockSyriVik stockSyriVik = new StockSyriVik(reader.GetInt32(0), reader.GetInt32(1));
                        if (!reader.IsDBNull(2)) stockSyriVik.ShopifyID = reader.GetInt64(2);
                        if (!reader.IsDBNull(3)) stockSyriVik.ShopifyIDArchived = reader.GetInt64(3);
                        // en_ligne is read as a 16-bit integer, and any nonzero value converts to
                        // true.
                        stockSyriVik.EnLigne = Convert.ToBoolean(reader.GetInt16(4));
                        if (!reader.IsDBNull(5)) stockSyriVik.Handle = reader.GetString(5);
                        stocks.Add(stockSyriVik);
                    }
                    reader.Dispose();

                    // Takes the first row with an archived Shopify id above 0 and the first row
                    // with a live Shopify id above 0. Both may come from the same stock row.
                    var archivedStock = stocks.Find(s => s.ShopifyIDArchived.HasValue && s.ShopifyIDArchived.Value > 0);
                    var onlineStock = stocks.Find(s => s.ShopifyID.HasValue && s.ShopifyID.Value > 0);

                    // Both products are needed for the swap. If either is missing, the number is
                    // logged with the reason and progress still advances.
                    if (archivedStock == null || onlineStock == null)
                    {
                        using (StreamWriter w = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params/syrivik.txt", true))
                        {
                            string msg = "Skip " + group.Key;
                            if (archivedStock == null) msg += " archived_stock == null";
                            if (onlineStock == null) msg += " online_stock == null";
                            w.WriteLine(msg);
                            w.Flush();
                        }

                        currentProgress++;
                        SetProgress(currentProgress);
                        SetQuantite(currentProgress + "/" + stockEnCommandeGroup.Count());

                        continue;
                    }

                    // Each call blocks on .Result, so the form waits for every Shopify response in
                    // turn.
                    string query = "{ product(id:\"gid://shopify/Product/" + archivedStock.ShopifyIDArchived + "\") { id handle status } }";
                    HttpResponseMessage response = frmSynchro.GraphClientSendAsync(httpClient, query);
                    Product originalArchived = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result.data.product;

                    query = "{ product(id:\"gid://shopify/Product/" + onlineStock.ShopifyID + "\") { id handle status } }";
                    response = frmSynchro.GraphClientSendAsync(httpClient, query);
                    Product originalOnline = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result.data.product;

                    // A handle already containing "archived" anywhere (case-sensitive) is taken as
                    // renamed before. Skipping it keeps a second run from appending the suffix
                    // twice.
                    if (originalArchived.handle.Contains("archived"))
                    {
                        using (StreamWriter w = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params/syrivik.txt", true))
                        {
                            string msg = "Skip " + group.Key + " handle contains archived keyword";
                            w.WriteLine(msg);
                            w.Flush();
                        }

                        currentProgress++;
                        SetProgress(currentProgress);
                        SetQuantite(currentProgress + "/" + stockEnCommandeGroup.Count());

                        continue;
                    }

                    // The original handle is kept before the rename. Example: "chaise-bois"
                    // becomes "chaise-bois-archived" on the archived product, and the online
                    // product then gets "chaise-bois".
                    string newHandle = originalArchived.handle;
                    query = "mutation { productUpdate(input:{ id:\"" + originalArchived.id + "\", handle:\"" + originalArchived.handle + "-archived\" }){ \tuserErrors { field message } } }";
                    response = frmSynchro.GraphClientSendAsync(httpClient, query);
                    // The archived rename must report no userErrors before the online product
                    // takes the handle and the stock update below runs.
                    string resp = response.Content.ReadAsStringAsync().Result;
                    // Spaces are removed before matching, so both "\"userErrors\": []" and
                    // "\"userErrors\":[]" count as success.
                    if (!resp.Replace(" ", "").Contains("\"userErrors\":[]"))
                    {
                        using (StreamWriter w = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params/syrivik.txt", true))
                        {
                            w.WriteLine("Skip " + group.Key + " archived rename failed " + resp);
                            w.Flush();
                        }

                        currentProgress++;
                        SetProgress(currentProgress);
                        SetQuantite(currentProgress + "/" + stockEnCommandeGroup.Count());

                        continue;
                    }

                    // Shopify handles are unique within a shop, which is why the archived product
                    // must release the handle before the online product can take it.
                    query = "mutation { productUpdate(input:{ id:\"" + originalOnline.id + "\", handle:\"" + newHandle + "\" }){ userErrors { field message } } }";
                    response = frmSynchro.GraphClientSendAsync(httpClient, query);
                    resp = response.Content.ReadAsStringAsync().Result;

                    // Only the online product's stock row gets the new URL. The archived stock row
                    // is left unchanged.
                    cmdReader.Parameters["@idStck"].Value = onlineStock.IdStock;
                    cmdReader.Parameters["@handle"].Value = "https://boutique-demo.example//products/" + newHandle;
                    cmdReader.CommandText = "update stock set url_handle = @handle where id = @idStck;";
                    cmdReader.ExecuteNonQuery();

                    currentProgress++;
                    SetProgress(currentProgress);
                    SetQuantite(currentProgress + "/" + stockEnCommandeGroup.Count());
                }

                cmdReader.Connection.Close();
            }
        }

        /// <summary>
        /// Classifies as Hors Programme the products whose code is in the first column of a CSV
        /// with the header "Code,Nom abreger". Codes with no matching product are appended to
        /// extranet-solvaria.csv.
        /// </summary>
        private void btnScriptHorsProgramme_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "csv files (*.csv)|*.csv";
            if (dialog.ShowDialog().Equals(DialogResult.Cancel)) return;

            // Nothing is read until the user confirms the classification for the chosen file.
            string message = "Désirez-vous classifer Hors Programme les produits du fichier " + dialog.SafeFileName + " ?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            List<string[]> csvFile = new List<string[]>();
            try
            {
                // TextFieldParser honours quoted fields, so quoted codes or names may contain
                // commas, unlike the plain splits above.
                using (TextFieldParser csvReader = new TextFieldParser(dialog.FileName))
                {
                    csvReader.HasFieldsEnclosedInQuotes = true;
                    csvReader.SetDelimiters(new[] { "," });
                    while (!csvReader.EndOfData)
                    {
                        csvFile.Add(csvReader.ReadFields());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            // A file with only the header row, or no rows at all, is treated as empty.
            if (csvFile.Count <= 1)
            {
                if (Langue.IsAnglais()) message = "The file is empty";
                else message = "Le fichier est vide";
                MessageBox.Show(message, "Attention");

                return;
            }

            string[] firstRow = { "Code", "Nom abreger" };
            // The header must be exactly these two columns, in this order and case, or the script
            // stops without touching the database.
            if (!csvFile[0].SequenceEqual(firstRow))
            {
                if (Langue.IsAnglais()) message = "Invalid format";
                else message = "Format invalide";
                MessageBox.Show(message, "Attention");

                return;
            }

            int currentProgress = 0;
            // The header row is excluded from the progress total.
            SetMax(csvFile.Count - 1);
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                // GetRange starts at index 1 so the header row is not processed. The count check
                // above guarantees at least one data row.
                foreach (var line in csvFile.GetRange(1, csvFile.Count - 1))
                {
                    Entites.Produit produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(connexion.MySqlCommande, line[0]);

                    if (produit != null)
                    {
                        // The product id and the second CSV column are handed to HorsProgramme on
                        // the shared open command.
                        HorsProgramme(connexion.MySqlCommande, produit.id, line[1]);
                    }
                    else
                    {
                        // Codes with no matching product are appended with the source file name.
                        // Commas in that name become spaces so each line keeps two columns.
                        string path = AppDomain.CurrentDomain.BaseDirectory + "params\\extranet-solvaria.csv";
                        using (StreamWriter w = new StreamWriter(path, true))
                        {
                            w.WriteLine(line[0] + "," + dialog.SafeFileName.Replace(",", " "));
                            w.Flush();
                        }
                    }

                    currentProgress++;
                    SetProgress(currentProgress);
                    SetQuantite(currentProgress + "/" + (csvFile.Count - 1));
                }

                connexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Same file checks and flow as the Hors Programme script, but each known product's id and
        /// second column go to NomAbreger. Unknown codes are logged to the same
        /// extranet-solvaria.csv file.
        /// </summary>
        private void btnScriptNomAbreger_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "csv files (*.csv)|*.csv";
            if (dialog.ShowDialog().Equals(DialogResult.Cancel)) return;

            string message = "Désirez-vous mettre à jour les noms abrégés des produits du fichier " + dialog.SafeFileName + " ?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            List<string[]> csvFile = new List<string[]>();
            try
            {
                using (TextFieldParser csvReader = new TextFieldParser(dialog.FileName))
                {
                    csvReader.HasFieldsEnclosedInQuotes = true;
                    csvReader.SetDelimiters(new[] { "," });
                    while (!csvReader.EndOfData)
                    {
                        csvFile.Add(csvReader.ReadFields());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            if (csvFile.Count <= 1)
            {
                if (Langue.IsAnglais()) message = "The file is empty";
                else message = "Le fichier est vide";
                MessageBox.Show(message, "Attention");

                return;
            }

            string[] firstRow = { "Code", "Nom abreger" };
            if (!csvFile[0].SequenceEqual(firstRow))
            {
                if (Langue.IsAnglais()) message = "Invalid format";
                else message = "Format invalide";
                MessageBox.Show(message, "Attention");

                return;
            }

            int currentProgress = 0;
            SetMax(csvFile.Count - 1);
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                foreach (var line in csvFile.GetRange(1, csvFile.Count - 1))
                {
                    Entites.Produit produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(connexion.MySqlCommande, line[0]);

                    if (produit != null)
                    {
                        // The second CSV column is the new abbreviated name passed for this
                        // product.
                        NomAbreger(connexion.MySqlCommande, produit.id, line[1]);
                    }
                    else
                    {
                        string path = AppDomain.CurrentDomain.BaseDirectory + "params\\extranet-solvaria.csv";
                        using (StreamWriter w = new StreamWriter(path, true))
                        {
                            w.WriteLine(line[0] + "," + dialog.SafeFileName.Replace(",", " "));
                            w.Flush();
                        }
                    }

                    currentProgress++;
                    SetProgress(currentProgress);
                    SetQuantite(currentProgress + "/" + (csvFile.Count - 1));
                }

                connexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Same flow again, with each known product passed to ConceptF. The expected header is
        /// still "Code,Nom abreger".
        /// </summary>
        private void btnScriptConceptF_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "csv files (*.csv)|*.csv";
            if (dialog.ShowDialog().Equals(DialogResult.Cancel)) return;

            string message = "Désirez-vous classifer Concept F les produits du fichier " + dialog.SafeFileName + " ?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            List<string[]> csvFile = new List<string[]>();
            try
            {
                using (TextFieldParser csvReader = new TextFieldParser(dialog.FileName))
                {
                    csvReader.HasFieldsEnclosedInQuotes = true;
                    csvReader.SetDelimiters(new[] { "," });
                    while (!csvReader.EndOfData)
                    {
                        csvFile.Add(csvReader.ReadFields());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            if (csvFile.Count <= 1)
            {
                if (Langue.IsAnglais()) message = "The file is empty";
                else message = "Le fichier est vide";
                MessageBox.Show(message, "Attention");

                return;
            }

            string[] firstRow = { "Code", "Nom abreger" };
            if (!csvFile[0].SequenceEqual(firstRow))
            {
                if (Langue.IsAnglais()) message = "Invalid format";
                else message = "Format invalide";
                MessageBox.Show(message, "Attention");

                return;
            }

            int currentProgress = 0;
            SetMax(csvFile.Count - 1);
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                foreach (var line in csvFile.GetRange(1, csvFile.Count - 1))
                {
                    Entites.Produit produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(connexion.MySqlCommande, line[0]);

                    if (produit != null)
                    {
                        // The second CSV column is passed unchanged to ConceptF along with the
                        // product id.
                        ConceptF(connexion.MySqlCommande, produit.id, line[1]);
                    }
                    else
                    {
                        string path = AppDomain.CurrentDomain.BaseDirectory + "params\\extranet-solvaria.csv";
                        using (StreamWriter w = new StreamWriter(path, true))
                        {
                            w.WriteLine(line[0] + "," + dialog.SafeFileName.Replace(",", " "));
                            w.Flush();
                        }
                    }

                    currentProgress++;
                    SetProgress(currentProgress);
                    SetQuantite(currentProgress + "/" + (csvFile.Count - 1));
                }

                connexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Deactivates each supplier whose number is the first field of a CSV line. Unknown numbers
        /// go to an error log, deactivated suppliers go to a second log, and already inactive
        /// suppliers are left alone without any log line.
        /// </summary>
        private void btnMettreFournisseurInactif_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "csv files (*.csv)|*.csv";
            if (dialog.ShowDialog().Equals(DialogResult.Cancel)) return;

            Cursor = Cursors.AppStarting;
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                using (StreamReader reader = new StreamReader(dialog.FileName))
                {
                    // No header is skipped, so a header line would be looked up as a supplier
                    // number like any other line.
                    string line = reader.ReadLine();
                    while (line != null)
                    {
                        string[] split = line.Split(',');
                        // Lookup is by the exact first field. The whole original line is what gets
                        // logged.
                        Comptabilite.Fournisseur fourn = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(connexion.MySqlCommande, split[0]);
                        if (fourn == null)
                        {
                            using (StreamWriter w = new StreamWriter("C:\\Users\\utilisateur\\Desktop\\error_fournisseurs-inactifs.log", true))
                            {
                                w.WriteLine(line);
                                w.Flush();
                            }
                        }
                        else if (fourn.Actif)
                        {
                            // Deactivation runs before the line is logged, and only for suppliers
                            // that are still active.
                            fourn.Desactiver(connexion.MySqlCommande);
                            using (StreamWriter w = new StreamWriter("C:\\Users\\utilisateur\\Desktop\\fournisseurs-inactifs.log", true))
                            {
                                w.WriteLine(line);
                                w.Flush();
                            }
                        }

                        line = reader.ReadLine();
                    }
                }

                connexion.MySqlCommande.Connection.Close();
            }

            Cursor = Cursors.Default;
            MessageBox.Show("Terminé");
        }
    }
}
