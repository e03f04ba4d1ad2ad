/*
 * Migrates exported project, transaction and product files into the database, and runs import jobs
 * on background threads that report progress to this form. The migration reads semicolon-separated
 * files of active projects and per-project transactions, writes four intermediate CSV files under
 * the params folder, then, unless the log-only box is ticked, creates clients, contractor
 * projects, sales transactions, invoices, expense lines and detail lines inside one MySQL
 * transaction. The product import reads a tab-separated list and inserts one product and one stock
 * row per entry. The button handlers start threads on static importers that receive this form;
 * SetMax, SetProgress and SetQuantite marshal their updates to the UI thread.
 * Entites.Importation.isClosing is a shared static flag that the start handlers clear and the
 * cancel button sets.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENSATIX.Entites;
using MySqlConnector;
using System.Threading;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;
using System.Globalization;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        #region Code temporaire

        /// <summary>
        /// Runs in four stages: parse the active-project file, parse the transaction file, write
        /// the CSV files, then load the database one active project at a time. The file paths come
        /// from the text boxes, so they must point to readable files before the call.
        /// </summary>
        private void MigrerCommandeEnCoursJALRINEX()
        {
            // Every line written below uses a quantity of one, so each line carries its whole
            // amount in Cout or Prix rather than a unit price.
            int quantite = 1;

            // Rows of the active-project file; the database stage creates one sales transaction
            // per entry in this list.
            List<JALRINEXEntry> projetsActif = new List<JALRINEXEntry>();
            // Transaction rows from the second file, each tagged with the project number of the
            // last project heading seen before it.
            List<JALRINEXEntry> transactionsProjetActif = new List<JALRINEXEntry>();
            // Projects that appear in the transaction file but not in the active list; they are
            // only written to projets-inactif.csv.
            List<JALRINEXEntry> projetsInactif = new List<JALRINEXEntry>();

            // Code-to-description lookup filled from the product file; the database stage throws
            // when a transaction uses a code missing from it.
            List<ProduitAcomba> listeProduits = new List<ProduitAcomba>();

            // Each row is split on ';' and indexed up to column 11, so a row with fewer fields
            // throws IndexOutOfRangeException and stops the migration.
            using (StreamReader sr = new StreamReader(txtFichierProjetsActif.Text))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] cells = line.Split(';');
                    // A blank project number marks a continuation row. If such a row came first,
                    // Last() on the empty list would throw InvalidOperationException.
                    if (String.IsNullOrWhiteSpace(cells[1]))
                    {
                        if (!String.IsNullOrWhiteSpace(cells[2]))
                        {
                            // Il s'agit du deuxième rang du nom de projet
                            // On doit remplacer le projet à ce moment
                            // Étape nécessaire pour les projets avec un nom de projet sur deux rangs
                            (projetsActif.Last()).Projet += " " + cells[2];
                        }
                    }
                    else
                    {
                        JALRINEXEntry entry = new JALRINEXEntry();
                        entry.NumeroProjet = cells[1];
                        entry.Projet = cells[2];
                        entry.NumeroClient = cells[3];
                        entry.Client = cells[4];
                        // The cost column is required: Convert.ToDecimal throws FormatException on
                        // a blank cell. Invariant culture means '.' is the decimal separator, so a
                        // value written with a decimal comma would not be read as a fraction.
                        entry.Coutant = Convert.ToDecimal(cells[7], CultureInfo.InvariantCulture);
                        // Blank sale and invoice cells become zero, unlike the cost cell above.
                        entry.Vendant = !String.IsNullOrWhiteSpace(cells[9]) ? Convert.ToDecimal(cells[9], CultureInfo.InvariantCulture) : 0;
                        entry.Facturer = !String.IsNullOrWhiteSpace(cells[11]) ? Convert.ToDecimal(cells[11], CultureInfo.InvariantCulture) : 0;
                        projetsActif.Add(entry);
                    }
                }
            }

            // Overwrites the file in UTF-8 under params in the application folder. That folder
            // must already exist, or the StreamWriter constructor throws
            // DirectoryNotFoundException.
            using (StreamWriter sw = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "params", "projets-actif.csv"), false, System.Text.Encoding.UTF8))
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                sw.WriteLine("Numéro projet;Projet;Numéro client;Client;Coutant;Vendant;Facturé");
                // Invariant formatting keeps '.' as the decimal separator, so the output matches
                // the way the input was parsed.
                projetsActif.ForEach((p) => sw.WriteLine(string.Format(culture, "{0};{1};{2};{3};{4};{5};{6}", p.NumeroProjet, p.Projet, p.NumeroClient, p.Client, p.Coutant, p.Vendant, p.Facturer)));
                sw.Flush();
            }

            // Parses the file as a small state machine. Project heading rows set the current
            // project, and each following transaction row inherits it until the next heading.
            using (StreamReader sr = new StreamReader(txtFichierTECProjet.Text))
            {
                string currentNumeroProjet = String.Empty;
                string currentProjet = String.Empty;
                // Column shifts found from the header row. They stay 0 until a row starting with
                // "Date" is seen.
                int offsetIndex1 = 0;
                int offsetIndex2 = 0;
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] cells = line.Split(';');
                    // A row blank in both column 0 and column 2 carries neither a date nor a
                    // project number.
                    if (String.IsNullOrWhiteSpace(cells[0]) && String.IsNullOrWhiteSpace(cells[2]))
                    {
                        continue; // Ligne vide
                    }
                    else if (cells[0].Equals("Date"))
                    {
                        // Ligne d'entête
                        // Par défaut le fichier "Coûts des ventes par client.csv" de Acomba a une colonne en moins que "Coût des ventes par client (identique sauf unité de mesure).csv"
                        offsetIndex1 = cells[3].Equals("N° transaction") ? 0 : 1;
                        // Example: if "N° transaction" is at index 3, offsetIndex1 is 0 and the
                        // check reads cells[8]. If that cell holds "Coûtant", offsetIndex2 is 0
                        // and the cost is read from column 9; otherwise the cost moves to column
                        // 10. In the other export layout offsetIndex1 is 1, so the cost is read
                        // from column 10 or 11.
                        offsetIndex2 = offsetIndex1 + (cells[8 + offsetIndex1].Equals("Coûtant") ? 0 : 1); // Gestion des messages blancs ou du nom des champs modifiés
                    }
                    else if (!String.IsNullOrWhiteSpace(cells[2]))
                    {
                        // On a determiné que les lignes avec une colonne 2 non nulle sont les lignes annoncant le no du projet courant
                        currentNumeroProjet = cells[2];
                        // The project name uses only the first offset; the amount columns below
                        // use the second one.
                        currentProjet = cells[4 + offsetIndex1]; // Gestion pour des cas où la colonne 4 soit une ou deux colonnes avant la colonne 4
                    }
                    else
                    {
                        // Ligne avec transaction
                        JALRINEXEntry entry = new JALRINEXEntry();
                        // The date must be exactly two-digit day, two-digit month and four-digit
                        // year separated by '/'. Anything else throws FormatException.
                        entry.Date = DateTime.ParseExact(cells[0], "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        entry.Transaction = cells[3 + offsetIndex1];
                        entry.NumeroProjet = currentNumeroProjet;
                        entry.Projet = currentProjet;
                        entry.CodeProduit = cells[7 + offsetIndex1];
                        // As in the first file, the cost cell is required while blank sale and
                        // invoice cells default to zero.
                        entry.Coutant = Convert.ToDecimal(cells[9 + offsetIndex2], CultureInfo.InvariantCulture);
                        entry.Vendant = !String.IsNullOrWhiteSpace(cells[12 + offsetIndex2]) ? Convert.ToDecimal(cells[12 + offsetIndex2], CultureInfo.InvariantCulture) : 0;
                        entry.Facturer = !String.IsNullOrWhiteSpace(cells[14 + offsetIndex2]) ? Convert.ToDecimal(cells[14 + offsetIndex2], CultureInfo.InvariantCulture) : 0;

                        if (entry.Coutant == 0 && entry.Vendant == 0 && entry.Facturer == 0)
                        {
                            continue; // Certains projets ont des transactions à zéro qu'on doit ignorer
                        }

                        transactionsProjetActif.Add(entry);
                    }
                }
            }

            // One CSV row per kept transaction, in file order. This output and the ones below are
            // the only results when the log-only box is ticked.
            using (StreamWriter sw = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "params", "projets-detail.csv"), false, System.Text.Encoding.UTF8))
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                sw.WriteLine("Transaction;Numéro projet;Code produit;Coutant;Vendant;Facturé");
                transactionsProjetActif.ForEach((p) => sw.WriteLine(string.Format(culture, "{0};{1};{2};{3};{4};{5}", p.Transaction, p.NumeroProjet, p.CodeProduit, p.Coutant, p.Vendant, p.Facturer)));
                sw.Flush();
            }

            using (StreamWriter sw = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "params", "projets-sommaire.csv"), false, System.Text.Encoding.UTF8))
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                sw.WriteLine("Numéro projet;Projet;Coutant;Vendant;Facturé");

                // Groups transactions by project number and sums the three amounts per group.
                // Example: two rows with costs 40 and 60 give a cost of 100 for that project.
                foreach (var pair in (from p in transactionsProjetActif
                                      group p by p.NumeroProjet))
                {
                    List<JALRINEXEntry> transactions = pair.ToList();
                    decimal coutant = transactions.Sum(p => p.Coutant);
                    decimal vendant = transactions.Sum(p => p.Vendant);
                    decimal facturation = transactions.Sum(p => p.Facturer);

                    // A project number that has transactions but no row in the active list is
                    // treated as inactive. Its name is taken from the first grouped transaction,
                    // since there is no active entry to read it from.
                    JALRINEXEntry entry = projetsActif.Find(p => p.NumeroProjet == pair.Key);
                    if (entry == null)
                    {
                        JALRINEXEntry newEntry = new JALRINEXEntry();
                        newEntry.NumeroProjet = pair.Key;
                        newEntry.Projet = transactions.First().Projet;
                        newEntry.Coutant = coutant;
                        newEntry.Vendant = vendant;
                        newEntry.Facturer = facturation;
                        projetsInactif.Add(newEntry);
                    }

                    // The name column is blank for inactive projects, which marks them in the
                    // summary file.
                    sw.WriteLine(string.Format(culture, "{0};{1};{2};{3};{4}", pair.Key, (entry != null ? entry.Projet : String.Empty), coutant, vendant, facturation)); // Si le projet est null : projet inactif à importer
                }

                sw.Flush();
            }

            // Written after the summary loop, because projetsInactif is only filled inside that
            // loop.
            using (StreamWriter sw = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "params", "projets-inactif.csv"), false, System.Text.Encoding.UTF8))
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                sw.WriteLine("Numéro projet;Projet;Coutant;Vendant;Facturé");
                projetsInactif.ForEach((p) => sw.WriteLine(string.Format(culture, "{0};{1};{2};{3};{4}", p.NumeroProjet, p.Projet, p.Coutant, p.Vendant, p.Facturer)));
                sw.Flush();
            }

            // Here the product file is read as two tab-separated columns, code and description.
            // ImporterListeDeProduits also reads a third column from the same file.
            using (StreamReader sr = new StreamReader(txtFichierListeProduits.Text))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] cells = line.Split('\t');
                    listeProduits.Add(new ProduitAcomba(cells[0], cells[1]));
                }
            }

            int nombreTransactions = transactionsProjetActif.Count;
            int nombreTransactionsDistinctes = (from p in transactionsProjetActif
                                                group p by p.Transaction).Count();


            // With the log-only box ticked, the method stops after the CSV files and reads the
            // product list, but never opens a database connection.
            if (chkGenererLogsMigrationTEC.Checked)
                return;

            // Import des données dans la bd
            List<ProjetContracteur> lstProjetAjoute = new List<ProjetContracteur>();
            int counter = 0;
            // The progress bar counts active projects and advances once per project, after all of
            // that project's rows have been inserted.
            SetMax(projetsActif.Count);
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();

                // The default receivable is read before the transaction starts. It supplies
                // payment terms and a tax group when a client has none.
                var comptabilite = new Entites.Parametre.Comptabilite(c.MySqlCommande);
                var recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(c.MySqlCommande, comptabilite.IdRecevableDefaut);

                var lstProd = Singleton.GetInstance.GetDatabase2.GetProduit.GetLstProduits(c.MySqlCommande);
                // Every insert for every project runs in this single transaction. If an exception
                // escapes, the transaction is disposed without a commit, and MySqlConnector rolls
                // it back, so no project is partly written.
                using (MySqlTransaction myTrans = c.MySqlCommande.Connection.BeginTransaction())
                {
                    // The helpers below all receive c.MySqlCommande, so attaching the transaction
                    // here enlists every statement they run.
                    c.MySqlCommande.Transaction = myTrans;

                    foreach (JALRINEXEntry projet in projetsActif)
                    {
                        // On prépare un BV avec toutes les transactions du projet en cours


                        // Récupérer les transactions du projet à l'aide du numéro
                        List<JALRINEXEntry> transactions = transactionsProjetActif.FindAll(p => p.NumeroProjet == projet.NumeroProjet);


                        // Récupérer les informations sur le client
                        Comptabilite.Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(c.MySqlCommande, projet.NumeroClient);
                        // When no client has this number, one is created from the project row with
                        // id 0 and empty address fields. Insert is then expected to give it the
                        // IdClient used below.
                        if (client == null)
                        {
                            client = new Comptabilite.Client(0, projet.NumeroClient);
                            client.Nom = projet.Client;
                            client.TypeDeClient = Comptabilite.Client.TypeClient.compagnie;
                            client.Adresse = string.Empty;
                            client.Ville = string.Empty;
                            client.CodePostal = string.Empty;
                            client.NumeroDOS = string.Empty;
                            client.Insert(c.MySqlCommande);
                        }

                        // Récupérer la date de création la plus ancienne des transactions
                        var t0 = transactions.Count > 0 ? transactions.OrderBy(d => d.Date).First().Date : DateTime.Now;

                        // transactions sans prix, on elmine les TE03
                        var lstTransactionsTE03 = transactions.FindAll(d => (d.Coutant != 0) && (d.Vendant == 0) && (d.Facturer == 0));
                        // Removes cost-only rows (cost set, no sale, no invoice), which were
                        // copied into lstTransactionsTE03 just before. Example: cost 40 with sale
                        // 0 and invoice 0 becomes an expense line, while cost 40 with sale 60
                        // stays a regular line.
                        transactions.RemoveAll(d => (d.Coutant != 0) && (d.Vendant == 0) && (d.Facturer == 0));


                        int idProjetContracteur = 0;
                        // Project numbers with this prefix get no contractor project; their number
                        // and name go into the ship-to fields instead.
                        if (!projet.NumeroProjet.StartsWith("26APS"))
                        {
                            // Substring throws ArgumentOutOfRangeException for a project number
                            // shorter than nine characters.
                            string number = projet.NumeroProjet.Substring(0, 9);
                            var pc = lstProjetAjoute.Find(p => p.Num == number);

                            if (pc == null)
                            {
                                pc = new ProjetContracteur(0, projet.Projet);
                                pc.Num = number;
                                pc.IdClient = client.IdClient;
                                pc.StatutProjet = ProjetContracteur.Statut.encours;
                                // The creation date is the earliest transaction date, or the
                                // current time when the project has no transactions left.
                                pc.DateCreation = t0;
                                pc.IdUsager = Auth.Usager.Id;
                                pc.Adresse = string.Empty;
                                pc.Ville = string.Empty;
                                pc.CodePostal = string.Empty;
                                pc.Insert(c.MySqlCommande);

                                lstProjetAjoute.Add(pc);
                            }

                            idProjetContracteur = pc.Id;
                        }


                        // The next transaction number is fetched and incremented through the same
                        // command, so it runs inside the open MySQL transaction.
                        RENSATIX.Entites.Transaction trans = new RENSATIX.Entites.Transaction(0, Parametre.GetProchainTransactionEtIncrementerAvecMySqlTransaction(c.MySqlCommande), Singleton.GetInstance.SuccursaleActive.numero, Auth.Usager.Id, client.IdClient, Entites.Transaction.TypeDeTransaction.bonDeVente, t0);

                        if (projet.NumeroProjet.StartsWith("26APS"))
                        {
                            trans.ExpedieA1 = projet.NumeroProjet;
                            // Removes the project number from the name. Example: a name that
                            // starts with the number followed by a label keeps only the label and
                            // its leading space.
                            trans.ExpedieA2 = projet.Projet.Replace(projet.NumeroProjet, "");
                        }


                        trans.IdProjetContracteur = idProjetContracteur;
                        trans.IdRecevable = comptabilite.IdRecevableDefaut;
                        // The client's own terms and tax group take priority, with the receivable
                        // defaults used only when the client has no value.
                        trans.IdTermePaiement = client.IdTermePaiement.HasValue == true ? client.IdTermePaiement : recevable.IdTermePaiementDefaut;
                        trans.IdTaxeGroupe = client.IdTaxeGroupe.HasValue == true ? client.IdTaxeGroupe.Value : recevable.IdGroupeTaxeDefaut;

                        trans.Insert(c.MySqlCommande);


                        // Created after trans.Insert because it needs the IdTransaction assigned
                        // by that insert.
                        var flagger = new FlaggerBvJalrinex(trans.IdTransaction);
                        flagger.Insert(c.MySqlCommande);



                        // An idFacture of 0 means no invoice. Lines with no invoiced amount also
                        // get 0.
                        int idFacture = 0;
                        decimal subTotal = 0;
                        RENSATIX.Entites.Transaction.Facture facture = null;

                        // S'il y a des factures (qui sont toutes au même numéro), il faut créer une facture
                        if (transactions.Sum(d => d.Facturer) != 0)
                        {
                            // The invoice date is the earliest date among rows that have an
                            // invoiced amount.
                            var df = transactions.FindAll(d => d.Facturer != 0).OrderBy(d => d.Date).First().Date;

                            // Création de la facture
                            facture = new RENSATIX.Entites.Transaction.Facture(0, trans.IdTransaction, Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(c.MySqlCommande).ToString(), string.Empty, df, decimal.Zero, decimal.Zero, decimal.Zero, string.Empty, string.Empty, string.Empty, RENSATIX.Entites.Transaction.Facture.TypeDeFacture.globale, false, null, 0);
                            // The invoice is inserted with zero totals. Those totals are filled in
                            // at the end of this project, once subTotal is known.
                            facture.Insert2(c.MySqlCommande);

                            idFacture = facture.IdFacture;
                        }

                        // On boucle les transactions TE03 par codes de produit pour les coûts des dépenses.
                        foreach (var lt in from p in lstTransactionsTE03
                                                        group p by p.CodeProduit)
                        {
                            // One expense line per product code, combining all cost-only rows that
                            // share that code.
                            var newlstTransactions = lt.ToList();                            
                            ProduitAcomba prod_acomba = listeProduits.Find(p => p.Code == newlstTransactions.First().CodeProduit);
                            if (prod_acomba == null) 
                            {
                                throw new System.Exception("Produit inexistant | Code : " + newlstTransactions.First().CodeProduit);
                            }

                            // Les codes des produit a remplacer c'est inpliquer par l'utilisation des cod de stock 
                            string codeProduit = prod_acomba.Code;
                            // These two codes are replaced as written before looking up the
                            // product by number.
                            if(codeProduit == "1800") codeProduit = "A72";
                            if(codeProduit == "1810") codeProduit = "A32";

                            Produit sur_prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(c.MySqlCommande, codeProduit);
                            Stock stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParIdProduit(c.MySqlCommande, sur_prod.id);

                            // Expense lines pass 0 as the line number, while regular lines below
                            // take the next number from GetProchaineLigne.
                            Entites.Transaction.Detail ligne = new RENSATIX.Entites.Transaction.Detail(0, trans.IdTransaction, idFacture, 0);
                            ligne.IdProduit = sur_prod.id;
                            ligne.IdStock = stock.id;
                            ligne.QteVendue = quantite;
                            // Example: three cost-only rows of one code costing 10, 15 and 5
                            // become one line with a quantity of 1 and a cost of 30.
                            ligne.Cout = newlstTransactions.Sum(d => d.Coutant); ;
                            ligne.Description = prod_acomba.Description.Trim().ToUpper();
                            ligne.EstUneDepense = true;
                            ligne.Insert2(c.MySqlCommande);

                            // Insert la ligne de depense sur la transaction
                            var depense = new RENSATIX.Entites.Transaction.Depense(0);
                            // Links to the IdLigneTransaction assigned by the insert above and
                            // uses the earliest date in the group as the timestamp.
                            depense.IdLigneTransaction = ligne.IdLigneTransaction;
                            depense.IdUsager = Auth.Usager.Id;
                            depense.TimeStamp = newlstTransactions.OrderBy(d => d.Date).First().Date;
                            depense.Insert(c.MySqlCommande);

                        }



                        // Création des transactions (regroupé et facturé ou non)
                        foreach (JALRINEXEntry dtl in transactions)
                        {
                            // A code missing from the product list aborts the migration, and
                            // everything done so far is rolled back with the open transaction.
                            ProduitAcomba prod_acomba = listeProduits.Find(p => p.Code == dtl.CodeProduit);
                            if (prod_acomba == null) 
                            {
                                throw new System.Exception("Produit inexistant | Code : " + dtl.CodeProduit);
                            }

                            // Cas d'anomalie: transactions à zéro
                            if (dtl.Coutant != 0 && dtl.Vendant == 0 && dtl.Facturer == 0)
                            {
                                throw new Exception();
                            }

                            // A line is attached to the invoice only when its own invoiced amount
                            // is non-zero. Otherwise it gets invoice id 0.
                            RENSATIX.Entites.Transaction.Detail ligne = new RENSATIX.Entites.Transaction.Detail(0, trans.IdTransaction, (dtl.Facturer != 0 ? idFacture : 0), Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchaineLigne(c.MySqlCommande, trans.IdTransaction));
                            ligne.QteVendue = quantite;
                            ligne.Cout = dtl.Coutant;
                            // The invoiced amount wins over the sale amount. Example: sale 120
                            // with invoice 0 gives a price of 120; sale 120 with invoice 110 gives
                            // 110.
                            ligne.Prix = ligne.PrixRegulier = dtl.Facturer != 0 ? dtl.Facturer : (decimal?)dtl.Vendant;

                            ligne.Description = prod_acomba.Description.Trim().ToUpper();

                            ligne.Insert2(c.MySqlCommande);

                            // Only invoiced amounts reach the subtotal, so sale-only lines and
                            // expense lines do not affect the invoice totals.
                            subTotal += dtl.Facturer;
                        }

                        // Mise à jour des montants de la facture (s'il y en a une)
                        if (facture != null)
                        {
                            // Sous-total
                            RENSATIX.Entites.GetDatabase.StructTotaux totaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal2(c.MySqlCommande, subTotal, subTotal, trans.IdTransaction);
                            // Taxes and their labels are derived from the accumulated subtotal,
                            // then written over the zero totals the invoice was inserted with.
                            facture.UpdateTotaux2(c.MySqlCommande, totaux.soustotal, totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2, null, null);
                        }

                        counter++;
                        SetProgress(counter);
                        SetQuantite(counter.ToString() + "/" + projetsActif.Count.ToString());
                    }

                    // With the no-commit box ticked, the transaction is disposed uncommitted and
                    // rolled back, so a full run can be tried without keeping any data.
                    if (!chkNePasCommitMigrationTEC.Checked)
                        myTrans.Commit();
                    // Commit ou Rollback de la transaction
                }
                c.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Each row of the tab-separated file needs three columns: code, description and category
        /// code. Products and stock are inserted in a single transaction that is committed once,
        /// after the last row.
        /// </summary>
        private void ImporterListeDeProduits()
        {
            List<ProduitAcomba> listeProduits = new List<ProduitAcomba>();
            using (StreamReader sr = new StreamReader(txtFichierListeProduits.Text))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] cells = line.Split('\t');
                    listeProduits.Add(new ProduitAcomba(cells[0], cells[1], cells[2]));
                }
            }

            int counter = 0;
            SetMax(listeProduits.Count);
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                using (MySqlTransaction myTrans = c.MySqlCommande.Connection.BeginTransaction())
                {
                    c.MySqlCommande.Transaction = myTrans;

                    foreach (ProduitAcomba prod_acomba in listeProduits)
                    {
                        // A category code missing from LstCategories2 leaves categorie null, which
                        // throws NullReferenceException on the next line.
                        var categorie = Singleton.GetInstance.LstCategories2.Find(cat => cat.Code == prod_acomba.CodeCategorieRensatix);
                        // Every product uses the first measure of type chaque. The description is
                        // passed for both description arguments.
                        var produit = new Produit(prod_acomba.Code, prod_acomba.Description, prod_acomba.Description, string.Empty, string.Empty, Singleton.GetInstance.LstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.chaque).Id, categorie.IdCategorie, 0, 0, string.Empty);
                        produit.actif = true;
                        produit.CUP = string.Empty;
                        produit.Style = string.Empty;
                        produit.Couleur = string.Empty;
                        produit.Insert(c.MySqlCommande);

                        var stock = new Stock();
                        stock.idProduit = produit.id;
                        // Stock number is 0 for categories in genereStock mode, and 1 for every
                        // other category.
                        stock.numero = categorie.ModeDeReservation == Categories.ModeReservation.genereStock ? 0 : 1;
                        stock.lotTeinture = string.Empty;
                        stock.etiquette = string.Empty;
                        stock.bonCommande = string.Empty;
                        stock.fournisseur = string.Empty;
                        stock.Insert(c.MySqlCommande);

                        counter++;
                        SetProgress(counter);
                        SetQuantite(counter.ToString() + "/" + listeProduits.Count.ToString());
                    }

                    // Reached only if every row succeeded. An exception before this point leaves
                    // the transaction uncommitted.
                    myTrans.Commit();
                    // Commit ou Rollback de la transaction
                }
                c.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// The branch count is parsed on the UI thread, so non-numeric text throws FormatException
        /// before any thread starts.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Entites.Importation importation = new Entites.Importation();

            Entites.Importation.isClosing = false;
            Entites.Importation.nombreSuccursale = Convert.ToInt32(txtSuccursale.Text);
            // newThread is a shared field, so each launch replaces the reference to any earlier
            // thread. The form is passed to the importer for progress callbacks.
            newThread = new Thread(() => importation.ImpProduitsetStocks(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_produit.txt", this));
            newThread.Start();
            // Toggles the enabled state of the form's buttons and colours this one green to show
            // the import was launched.
            SetButtons(this); btnInventaire.BackColor = Color.Green;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Entites.Importation.ImporterCategories(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_categorie.txt", this));
            newThread.Start();
            SetButtons(this); btnCategories.BackColor = Color.Green; ;
        }

        private void btnMesures_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Entites.Importation.ImporterMesures(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_um.txt", this));
            newThread.Start();
            SetButtons(this); btnMesures.BackColor = Color.Green; ;
        }
        #endregion

        /// <summary>
        /// Only sets the shared static flag; the running thread itself is not touched here.
        /// </summary>
        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = true;
        }
        #region Contrôle

        /// <summary>
        /// Uses BeginInvoke, so the worker does not wait for the repaint. Values above Maximum are
        /// dropped, because assigning them to Value would throw ArgumentOutOfRangeException.
        /// </summary>
        public void SetProgress(int value)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                var del = new myDelegate(SetProgress);
                this.BeginInvoke(del, new Object[] { value });
            }
            else
            {
                if (value > pbQuantite.Maximum)
                {
                    return;
                }
                pbQuantite.Value = value;
                this.pbQuantite.Update();
            }
        }

        /// <summary>
        /// Checks the progress bar's InvokeRequired; the label belongs to the same form and thread.
        /// Invoke blocks the worker until the label is updated.
        /// </summary>
        public void SetQuantite(string message)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                var del = new myLabelDelegate(SetQuantite);
                this.Invoke(del, new Object[] { message });
            }
            else
            {
                lblQuantite.Text = message;
                lblQuantite.Update();
            }
        }

        /// <summary>
        /// Invoke is synchronous, so the new maximum is in place before the worker queues any
        /// SetProgress call that relies on it.
        /// </summary>
        public void SetMax(int value)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                var del = new myMaxDelegate(SetMax);
                this.Invoke(del, new Object[] { value });
            }
            else
            {
                pbQuantite.Maximum = value;
                this.pbQuantite.Update();
            }

        }

        /// <summary>
        /// The value argument is never used. This overload only moves the toggle onto the UI thread
        /// before calling SetButtons(Form).
        /// </summary>
        public void SetButtons(int value)
        {
            if (this.btnCategories.InvokeRequired || this.btnMesures.InvokeRequired || this.btnInventaire.InvokeRequired)
            {
                var del = new myButtonDelegate(SetButtons);
                this.Invoke(del, new Object[] { value });
            }
            else
            {
                SetButtons(this);
            }
        }

        /// <summary>
        /// Flips the Enabled state of every top-level button except btnAnnuler, so calling it twice
        /// restores the earlier state. Buttons placed inside containers are not in frm.Controls and
        /// are left unchanged.
        /// </summary>
        private void SetButtons(Form frm)
        {
            foreach (Control c in frm.Controls)
            {
                if (c is Button && c.Name != "btnAnnuler")
                {
                    c.Enabled = c.Enabled == true ? false : true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Follows the same pattern as the other launch buttons: clear the cancel flag, start a
        /// thread on the availability file, then toggle the buttons.
        /// </summary>
        private void btnDisponibilite_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Entites.Importation.ImporterDisponibilites(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_dispo.txt", this));
            newThread.Start();
            SetButtons(this); btnDisponibilite.BackColor = Color.Green; ;
        }
    }
}
