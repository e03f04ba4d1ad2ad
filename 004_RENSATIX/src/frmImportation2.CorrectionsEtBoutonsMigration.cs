/*
 * Defining TRACE here turns on any System.Diagnostics.Trace calls compiled in this file, whatever
 * the project settings say.
 */
#define TRACE
#nullable enable
using WELMEVEX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using RENSATIX.Entites;
using MySqlConnector;
using System.Net.Http;
using Microsoft.Identity.Client;
using Microsoft.VisualBasic;

namespace RENSATIX
{
    public partial class frmImportation2: Form
    {
        /// <summary>
        /// Runs on the caller's command, so that command's connection must already be open. At the
        /// end it clears every parameter, including any the caller added before the call. Column
        /// positions are fixed: idsuccursale and the delivery date are read at ordinals 7 and 8.
        /// That is correct only while ll.* expands to exactly seven columns in the order the
        /// constructor and initializer expect.
        /// </summary>
        private List<Entites.LivraisonsLocalisation> GetLivraisonLocalisationParIdLigneTransaction(MySqlCommand commande, int idLigneTransac)
        {
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

            commande.CommandText = "select ll.*, loc.idsuccursale, l.date from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation join livraisons as l on l.idlivraisons = ll.idlivraison where ll.iddetail_transac = @idLigneTransac;";

            MySqlDataReader reader = commande.ExecuteReader();

            List<Entites.LivraisonsLocalisation> livraisonLocalisation = new List<Entites.LivraisonsLocalisation>();
            while (reader.Read())
            {
                Entites.LivraisonsLocalisation livLocalisation = new Entites.LivraisonsLocalisation(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2))
                {
                    QteLivree = reader.GetDecimal(3),
                    DetailCoupe = reader.GetString(4),
                    Pieces = reader.GetString(5),
                    Avant = reader.GetDecimal(6),
                    IdSuccursale = reader.GetInt32(7),
                    DateLivraison = reader.GetDateTime(8)
                };
                livraisonLocalisation.Add(livLocalisation);
            }
            // The reader has to be closed before the shared command can run another query on the
            // same connection, so callers can reuse the command afterwards.
            reader.Dispose();

            commande.Parameters.Clear();

            return livraisonLocalisation;
        }

        /// <summary>
        /// Works in two passes over the transactions of types 1 and 2, and moves the progress bar
        /// through each pass. The first pass loads their detail lines that have a product. The
        /// second pass skips clients flagged AppliquerRabaisFacturation and, for each remaining
        /// line, looks up the product, stock and category. Every query shares one command and one
        /// open connection.
        /// </summary>
        private void EntentePrixLorribex()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                commande.CommandText = "select idtransactions, reference, idclient, type_transaction from transactions where type_transaction = 1 or type_transaction = 2;";
                commande.Connection!.Open();

                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Transaction> transactions = new List<Entites.Transaction>();
                while (reader.Read())
                {
                    // The query selects no date, so DateTime.Now fills that constructor argument.
                    // The reference column is read as an Int32.
                    transactions.Add(new Entites.Transaction(reader.GetInt32(0), reader.GetInt32(1), 0, 0, reader.GetInt32(2), (Entites.Transaction.TypeDeTransaction)reader.GetInt16(3), DateTime.Now));
                }
                reader.Dispose();

                // The parameter is added once and only its value changes for each transaction, so
                // the same command text runs repeatedly.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32);

                commande.CommandText = "select idtransactions_detail, idtransaction, idproduit, idstock, prix, description from transactions_detail where idtransaction = @idTransac and idproduit is not null;";
                List<Entites.Transaction.Detail> transactions_detail = new List<Entites.Transaction.Detail>();
                int compteur = 0;
                
                SetMax(transactions.Count);

                // The lambda reassigns the outer reader variable and disposes it on each
                // iteration. Each transaction's reader is therefore closed before the next
                // ExecuteReader call.
                transactions.ForEach(t =>
                {
                    compteur++;
                    commande.Parameters["@idTransac"]!.Value = t.IdTransaction;
                    reader = commande.ExecuteReader();
                    while (reader.Read())
                    {
                        Entites.Transaction.Detail detail = new Entites.Transaction.Detail(reader.GetInt32(0), reader.GetInt32(1), null, 0)
                        {
                            IdProduit = reader.GetInt32(2)
                        };
                        // Nullable columns are assigned only when present, so a NULL stock, price
                        // or description keeps the Detail's default value.
                        if (!reader.IsDBNull(3)) detail.IdStock = reader.GetInt32(3);
                        if (!reader.IsDBNull(4)) detail.Prix = reader.GetDecimal(4);
                        if (!reader.IsDBNull(5)) detail.Description = reader.GetString(5);
                        transactions_detail.Add(detail);
                    }
                    reader.Dispose();

                    SetProgress(compteur);
                    SetQuantite(compteur + "/" + transactions.Count);
                });
                
                // The counter and maximum are reset so the second pass drives the progress bar
                // from the start again.
                compteur = 0;

                SetMax(transactions.Count);

                foreach (Entites.Transaction t in transactions)
                {
                    compteur++;

                    // The client lookup reuses the open command and connection of this method.
                    Comptabilite.Client c = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, t.IdClient);
                    // Skipped clients still advance the progress, so the counter reaches
                    // transactions.Count at the end.
                    if (c.AppliquerRabaisFacturation)
                    {
                        SetProgress(compteur);
                        SetQuantite(compteur + "/" + transactions.Count);
                        continue;
                    }

                    // FindAll scans the whole detail list for each transaction, so the cost grows
                    // with transactions times lines.
                    foreach (Entites.Transaction.Detail detail in transactions_detail.FindAll(tmp => tmp.IdTransaction == t.IdTransaction))
                    {
                        Entites.Produit? produit = null;
                        Entites.Stock? stock = null;
                        Entites.Categories? categorie = null;

                        // An id of zero or below is treated as absent, just like a missing one.
                        if (detail.IdProduit.HasValue && detail.IdProduit.Value > 0) produit = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, detail.IdProduit.Value);
                        if (detail.IdStock.HasValue && detail.IdStock.Value > 0) stock = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, detail.IdStock.Value);

                        // check categorie
                        if (produit != null) categorie = Entites.Singleton.GetInstance.LstCategories2.Find(tmp => tmp.IdCategorie == produit.categorie);

                        // si pas de stock, trouver le plus eleve pour la description
                        if (produit != null && stock == null) stock = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierStockPourProduit(commande, produit.id);

                        // A line is processed only when its product, stock and category all
                        // resolved; otherwise it is passed over silently.
                        if (produit == null || stock == null || categorie == null) continue;

                        decimal prixISO = 0;

                        if (prixISO > 0 && prixISO < detail.Prix)
                        {
                            using (StreamWriter writer = new StreamWriter(Environment.CurrentDirectory + "//logs//ententeprix.csv", true, Encoding.UTF8))
                            {
                                writer.WriteLine(t.Reference + "," + c.Nom + "," + detail.Description + "," + detail.Prix.ToString()!.Replace(",", ".") + "," + prixISO.ToString().Replace(",", "."));
                            }
                        }
                    }

                    SetProgress(compteur);
                    SetQuantite(compteur + "/" + transactions.Count);
                }

                commande.Connection!.Close();
            }
        }

        private partial class JumelerStock
        {
            public int IdProduit { get; set; }
            public int IdStock { get; set; }
            public string LotTeinture { get; set; }
            /// <summary>
            /// Cout is part of the grouping key, so two stock rows merge only when their purchase
            /// costs compare exactly equal as doubles.
            /// </summary>
            public double Cout { get; set; }
            public int Numero { get; set; }
            public string CodeProduit { get; set; }
            public string Produit { get; set; }
        }

        /// <summary>
        /// Merges stock rows of the same product that share a dye lot and a cost. The query returns
        /// only rows numbered above 1, for products in categories with mode_reservation 0 that have
        /// more than one such row. In each group the highest IdStock is kept. Every other row has
        /// its online-stock and image references moved or dropped, is deleted, and is logged to
        /// CSV. Afterwards, the kept stock's location rows are collapsed to one row per location.
        /// </summary>
        private void JumelerStockMemeLot()
        {
            List<JumelerStock> lst = new List<JumelerStock>();

            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.CommandText = "select p.id, stck.id, stck.LotTeinture, stck.CoutAchat, stck.numero, p.numero, p.descriptionfr from produit as p join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation = 0 join stock as stck on stck.idproduit = p.id and stck.numero > 1 where(select count(stck2.id) from stock as stck2 where stck2.idproduit = p.id and stck2.numero > 1) > 1;";
                commande.Connection!.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                while (reader.Read())
                {
                    JumelerStock j = new JumelerStock();
                    j.IdProduit = reader.GetInt32(0);
                    j.IdStock = reader.GetInt32(1);
                    j.LotTeinture = reader.GetString(2);
                    j.Cout = reader.GetDouble(3);
                    j.Numero = reader.GetInt32(4);
                    j.CodeProduit = reader.GetString(5);
                    j.Produit = reader.GetString(6);
                    lst.Add(j);
                }
                commande.Connection!.Close();
            }

            // The anonymous-type key compares by value. For example, rows of product 5 with lot
            // "A" and cost 12.5 and ids 40 and 41 form one group.
            var grouped = lst.GroupBy(c => new { c.IdProduit, c.LotTeinture, c.Cout });
            
            int? index = 0;

            // GroupBy is deferred, so each Count() call, here and inside the loop, runs the
            // grouping over lst again.
            SetMax(grouped.Count());

            foreach (var pair in grouped)
            {
                index++;
                SetProgress((int)index);
                SetQuantite(index + "/" + grouped.Count());

                // The row with the largest IdStock survives; with ids 40 and 41, row 41 is kept
                // and row 40 is merged into it. A group always has a maximum, which justifies the
                // null-forgiving operator.
                JumelerStock stockAGarder = pair.ToList().Find(s => s.IdStock == pair.ToList().Max(ss => ss.IdStock))!;

                foreach (JumelerStock stock in pair.ToList())
                {
                    if (stock.IdStock == stockAGarder.IdStock) continue;

                    // update le stock en ligne
                    if (StockEnLigneExist(stock.IdStock))
                    {
                        // When the kept stock already has an online entry, the duplicate's entry
                        // is deleted rather than moved, so the kept stock ends up with a single
                        // entry.
                        if (!StockEnLigneExist(stockAGarder.IdStock)) UpdateStockEnLigne(stock.IdStock, stockAGarder.IdStock);
                        else DeleteStockEnLigne(stock.IdStock);
                    }

                    // update image shopify
                    if (ImageShopifyExist(stock.IdStock))
                    {
                        // Same rule for images: move the image to the kept stock if it has none,
                        // otherwise delete the duplicate's image.
                        if (!ImageShopifyExist(stockAGarder.IdStock)) UpdateImageShopify(stock.IdStock, stockAGarder.IdStock);
                        else DeleteImageShopify(stock.IdStock);
                    }
                   

                    // Runs only after the removed stock's online and image references have been
                    // moved or deleted. The kept id is passed along with the removed one.
                    DeleteStock(stock.IdStock, stockAGarder.IdStock);

                    // ecrire dans un fichier
                    using (StreamWriter s = new StreamWriter(Environment.CurrentDirectory + "//logs//suppressionstock.csv", true, Encoding.UTF8))
                    {
                        // Each log row holds the product code, the description, the removed stock
                        // number and the kept stock number.
                        s.WriteLine(stock.CodeProduit + "," + stock.Produit + "," + stock.Numero.ToString() + "," + stockAGarder.Numero.ToString());
                    }
                }

                // A location with two or more rows for the kept stock becomes one row holding the
                // summed quantity. For example, rows of 3 and 2.5 at location 7 become a single
                // row of 5.5.
                List<LocalisationStock> locstck = GetLocalisationStock(stockAGarder.IdStock);
                var locationStockParLocalisation = locstck.GroupBy(l => l.idLocalisation);
                foreach (var grouped2 in locationStockParLocalisation)
                {
                    if (grouped2.ToList().Count <= 1) continue;

                    decimal quantite = grouped2.ToList().Sum(l => l.quantite);

                    // Deleting before inserting leaves the inserted row as the only one for this
                    // stock and location.
                    DeleteLocalisationStock(stockAGarder.IdStock, grouped2.Key);
                    InsertLocalisationStock(stockAGarder.IdStock, grouped2.Key, quantite);
                }
            }
        }

        /// <summary>
        /// Compares location-stock rows taken on one fixed inventory day in the main database with
        /// rows taken on another fixed day in a second database. That second database is named by
        /// the ConnexionCorrigerErreur setting. Rows are matched on location and stock. When the
        /// quantities differ by more than zero and less than one, the main row takes the other
        /// database's quantity and the change is logged.
        /// </summary>
        private void CorrigerErreur()
        {
            List<LocalisationStock> lstLorribex = new List<LocalisationStock>();
            List<LocalisationStock> lstTmp = new List<LocalisationStock>();
            
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                // lorribex
                commande.CommandText = "select * from localisationstock where date(priseinventaire) = '2022-03-01';";
                commande.Connection!.Open();

                MySqlDataReader reader = commande.ExecuteReader();
                while (reader.Read())
                {
                    // select * is read by position, so the constructor receives columns 0 to 4 in
                    // table order: id, two ids, quantity and inventory date.
                    lstLorribex.Add(new LocalisationStock(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDecimal(3), reader.GetDateTime(4)));
                }
                commande.Connection!.Close();
            }

            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                // This swaps in a separate connection built from the app setting, so the second
                // query reads the other database instead of the one Connexion opened.
                commande.Connection = new MySqlConnection(System.Configuration.ConfigurationManager.AppSettings["ConnexionCorrigerErreur"]);
                // lorribex
                commande.CommandText = "select * from localisationstock where date(priseinventaire) = '2022-03-02';";
                commande.Connection!.Open();

                MySqlDataReader reader = commande.ExecuteReader();
                while (reader.Read())
                {
                    lstTmp.Add(new LocalisationStock(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDecimal(3), reader.GetDateTime(4)));
                }
                commande.Connection!.Close();
            }

            using (StreamWriter writer = new StreamWriter(Environment.CurrentDirectory + "//logs//corrigererreur.csv", true, Encoding.UTF8))
            {
                // The file is opened in append mode, so every run adds another header line before
                // its rows.
                writer.WriteLine("Id LocStck Lorribex,Id LocStck Temp,Qte Lorribex,Diff,Qte Tmp");
            }

            int compteur = 0;

            SetMax(lstLorribex.Count);

            foreach (LocalisationStock loc_lorribex in lstLorribex)
            {
                compteur++;
                SetProgress(compteur);
                SetQuantite(compteur + "/" + lstLorribex.Count);

                // A linear search over the second list for each main row; rows without a match are
                // skipped.
                LocalisationStock? loc_tmp = lstTmp.Find(l => l.idLocalisation == loc_lorribex.idLocalisation && l.idStock == loc_lorribex.idStock);

                if (loc_tmp == null) continue;
                if (loc_lorribex.quantite == 0 && loc_tmp.quantite == 0) continue;

                // For example, 4.25 against 4.00 gives a diff of 0.25, and the main row is set to
                // 4.00. A diff of 2 (10 against 12) falls outside the branch below and leaves the
                // row unchanged.
                decimal diff = Math.Abs(loc_lorribex.quantite - loc_tmp.quantite);

                if (diff == 0) continue;

                if (diff < 1)
                {
                    // Each correction opens its own connection and runs one parameterized update
                    // by row id.
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand commande = connexion.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = loc_lorribex.Id;
                        commande.Parameters.Add("@qte",MySqlDbType.Decimal).Value = loc_tmp.quantite;
                        commande.CommandText = "update localisationstock set quantite = @qte where id = @id;";
                        commande.Connection!.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection!.Close();
                        commande.Parameters.Clear();
                    }

                    using (StreamWriter writer = new StreamWriter(Environment.CurrentDirectory + "//logs//corrigererreur.csv", true, Encoding.UTF8))
                    {
                        // Commas are replaced by dots so that a comma decimal separator does not
                        // split a number across CSV columns.
                        writer.WriteLine(loc_lorribex.Id.ToString() + "," + loc_tmp.Id.ToString() + "," + Methodes.DecimalToString(loc_lorribex.quantite).Replace(',', '.') + "," + Methodes.DecimalToString(diff).Replace(',', '.') + "," + Methodes.DecimalToString(loc_tmp.quantite).Replace(',', '.'));
                    }

                    continue;
                }
                
            }
        }

        /// <summary>
        /// Converts a French or English contact-type label into the enum. Matching is exact and
        /// case-sensitive; "Marketing" serves both languages. Null, blank or unrecognized text
        /// returns aucun.
        /// </summary>
        private Entites.Parametre.TypeContact GetTypeContact(string cell)
        {
            // types de contact
            Entites.Parametre.TypeContact typeContact = Entites.Parametre.TypeContact.aucun;

            if (!string.IsNullOrWhiteSpace(cell) && (cell == "Achats" || cell == "Purchases")) typeContact = Entites.Parametre.TypeContact.achats;
            else if (!string.IsNullOrWhiteSpace(cell) && (cell == "Chargé de projet" || cell == "Project Manager")) typeContact = Entites.Parametre.TypeContact.chargeProjet;
            else if (!string.IsNullOrWhiteSpace(cell) && (cell == "Comptabilité" || cell == "Accounting")) typeContact = Entites.Parametre.TypeContact.comptabilite;
            else if (!string.IsNullOrWhiteSpace(cell) && (cell == "Confirmation de commande" || cell == "Order Confirmation")) typeContact = Entites.Parametre.TypeContact.confirmationCommande;
            else if (!string.IsNullOrWhiteSpace(cell) && (cell == "Contremaître" || cell == "Foreman")) typeContact = Entites.Parametre.TypeContact.contremaitreProjet;
            else if (!string.IsNullOrWhiteSpace(cell) && (cell == "Coordonnateur de projet" || cell == "Dispatch")) typeContact = Entites.Parametre.TypeContact.coordonnateurProjet;
            else if (!string.IsNullOrWhiteSpace(cell) && (cell == "Dépôt direct" || cell == "Direct deposit")) typeContact = Entites.Parametre.TypeContact.depotDirect;
            else if (!string.IsNullOrWhiteSpace(cell) && cell == "Marketing") typeContact = Entites.Parametre.TypeContact.marketing;
            else if (!string.IsNullOrWhiteSpace(cell) && (cell == "Propriétaire" || cell == "Owner")) typeContact = Entites.Parametre.TypeContact.proprietaire;
            else if (!string.IsNullOrWhiteSpace(cell) && (cell == "Représentant" || cell == "Representative")) typeContact = Entites.Parametre.TypeContact.représentant;
            else if (!string.IsNullOrWhiteSpace(cell) && (cell == "Retour de marchandise" || cell == "Merchandise return")) typeContact = Entites.Parametre.TypeContact.retourMarchandise;
            else if (!string.IsNullOrWhiteSpace(cell) && (cell == "Ventes" || cell == "Sales")) typeContact = Entites.Parametre.TypeContact.ventes;

            return typeContact;
        }

        private void btnUTF8_Click(object sender, EventArgs e)
        {
            // Runs on the thread pool so the form stays responsive. The handler returns at once
            // and does not wait for the work to finish.
            Task.Run(() => TableToUTF8());
        }

        private void btnMigrerModePmtEtTaxes_Click(object sender, EventArgs e)
        {
            // Answering No cancels before anything is written to the database.
            if(MessageBox.Show("Vous devez avoir fait la synchronisation des modes de paiment et taxes acombaX avant ce processus. Désirez-vous continuer?", "*** Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                // All four inserts go in one execution and run in order. taxe_s must be filled
                // before the last insert, whose subquery looks up idtaxe by tax number.
                // Payment-type names map to codes 0 to 7, and any unlisted name maps to 5. An
                // empty French description falls back to the English one. The cast to decimal(5,5)
                // stores rates with five decimals and a magnitude below one.
                commande.CommandText = "insert into mode_paiement_s " +
                    "select idmodepaiement, if (descriptionfr = '', DescriptionAn, descriptionfr), if (type = 'PaymentModeType.Cash', 0, if (type = 'PaymentModeType.Check', 1, if (type = 'PaymentModeType.DirectPayment', 2, if (type = 'PaymentModeType.DirectDeposit', 3, if (type = 'PaymentModeType.CreditCard', 4, if (type = 'PaymentModeType.Web', 5, if (type = 'PaymentModeType.User', 6, if (type = 'PaymentModeType.PreAuthorizedDebit', 7, 5)))))))), 1 from modePaiement;" +
                    "insert into taxe_s(numero, description, abbreviation, numero_taxe_entreprise, taux, idcompte_percue, idcompte_paye, iddevise, inclure_declaration_tps, inclure_declaration_tvq) select distinct(t.numero), t.description, '', null, cast(t.taxrate as decimal(5, 5)), 0, 0, 102, 0, 0 from groupetaxes_detail as t;" +
                    "insert into taxe_s_groupe select idgroupetaxes, abreviation, description, '', 1, 0, null from groupetaxes;" +
                    "insert into taxe_s_groupe_detail select dtl.idgrouptaxes, (select t.idtaxe from taxe_s as t where t.numero = dtl.numero limit 1), dtl.ordre from groupetaxes_detail as dtl;";

                commande.Connection!.Open();
                commande.ExecuteNonQuery();
                commande.Connection!.Close();
            }

            // Appears only after ExecuteNonQuery returns, because this handler runs the script
            // synchronously on the UI thread.
            MessageBox.Show("Script complété");
        }

        private void btnMigrerTermePaiement_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerTermePaiement());
        }

        private void btnMigrerDevise_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerDevise());
        }

        private void btnMigrerCompteGL_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerCompteGL());
        }

        private void btnMigrerExerciceEtPeriode_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerExerciseAndPeriod());
        }

        private void btnMigrerRecevable_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerRecevable());
        }

        private void btnMigrerPayable_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerPayable());
        }

        private void btnMigrerChampManquantTaxe_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerChampManquantsTaxe());
        }

        private void btnMigrerClientRecevable_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerClientRecevable());
        }

        private void btnMigrerecritureComptable_Click(object sender, EventArgs e)
        {
            // The checkbox is read here on the UI thread, before the task starts, to choose
            // between the whole migration and the per-fiscal-year migration.
            if(!chkParAnnee.Checked) Task.Run(() => MigrerEcritureComptable());
            else Task.Run(() => MigrerEcritureComptableParExercice());
        }

        private void btnMigrerInscriptionClient_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerInscriptionClient());
        }

        private void btnMigrerPaiementClient_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerPaiementClient());
        }

        private void btnAgeDesComptes_Click(object sender, EventArgs e)
        {
            // Unlike the other buttons, this one runs its work directly on the UI thread, so the
            // form blocks until it finishes.
            AgeDesComptes_Xml();
        }

        private void btnMigrerAgeCompte_Click(object sender, EventArgs e)
        {
            Task.Run(() => AgeDesComptes());
        }

        private void btnMigrerChampManquantFourn_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerChampManquantFourn());
        }

        private void btnMigrerFactureFournisseur_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerPayableAcombaX());
        }

        private void btnAjouterTotauxFactureFournisseur_Click(object sender, EventArgs e)
        {
            // The list is captured by both lambdas. Because it is passed by ref, a list replaced
            // inside AjouterTotauxFactureFournisseur is also the one the continuation writes out.
            List<string> erreur = new List<string>();
            // ContinueWith runs whether the task completes or fails, so the log is written in
            // either case.
            Task.Run(() => { AjouterTotauxFactureFournisseur(ref erreur); }).ContinueWith(tsk =>
            {
                // BeginInvoke moves the file write onto the UI thread and does not block the
                // continuation thread.
                this.BeginInvoke(new Action(() =>
                {
                    // This StreamWriter constructor overwrites erreur.log in the current directory
                    // on each run instead of appending.
                    using (StreamWriter sw = new StreamWriter(".\\erreur.log"))
                    {
                        erreur.ForEach(l => sw.WriteLine(l));
                        sw.Flush();
                    }
                }));
            });
        }
    }
}
#nullable disable
