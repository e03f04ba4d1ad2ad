/*
 * Runs one-off migrations and bulk maintenance from button handlers. Several handlers only start a
 * migration routine on a thread-pool task. One handler copies each supplier's payment term onto
 * that supplier's invoices that lack one, reusing a single parameterized UPDATE. Two handlers move
 * a whole product category, or change a category's reservation mode: they check inventory
 * quantities, ask for confirmation, then reshape the products' stock rows according to the old and
 * new modes. The last two read a CSV file, match its header against an English or French column
 * list, and check required fields on every row before handing the lines to a background import.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX.Entites;
using System.Linq;
using WELMEVEX;
using System.Threading.Tasks;
using Syncfusion.XlsIO;
using System.Web;
using System.Web.UI;
using System.Text;
using System.IO;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.GetDatabase;
using static RENSATIX.Comptabilite.Fournisseur;
using DevExpress.ClipboardSource.SpreadsheetML;
using FactureFournisseur = RENSATIX.Comptabilite.Fournisseur.FactureFournisseur;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Produit = RENSATIX.Entites.Produit;
using Stock = RENSATIX.Entites.Stock;
using LocalisationStock = RENSATIX.Entites.LocalisationStock;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
	/// <summary>
	/// Copies each supplier's payment term onto its invoices whose term is still empty. It runs on
	/// the calling thread, and invoices that already carry a term are never touched.
	/// </summary>
	private void btnMigrerTermePmtPayable_Click(object sender, EventArgs e)
        {
            // Both lists are loaded up front so each invoice is matched to its supplier in memory;
            // only the UPDATE statements go to the database.
            List<Fournisseur> Lstfourn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false);
            List<FactureFournisseur> factures = Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacture();

            int count = 0;
            // The progress maximum is the count of all invoices, while the loop below visits only
            // the invoices without a term.
            SetMax(factures.Count);
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand mySqlCommand = connexion.MySqlCommande;
                // The parameters are declared once with their types, and only their values change
                // per invoice, so one command object serves every UPDATE on the single connection
                // opened below.
                mySqlCommand.Parameters.Add("@id", MySqlDbType.Int32);
                mySqlCommand.Parameters.Add("@idTerme", MySqlDbType.Int32);
                mySqlCommand.CommandText = "update fournisseur_s_facture set idterme_paiement = @idTerme where idfacture = @id;";
                mySqlCommand.Connection.Open();

                foreach (FactureFournisseur fact in factures.FindAll(f => !f.IdTermePaiement.HasValue))
                {
                    Fournisseur fourn = Lstfourn.Find(f => f.IdFournisseur == fact.IdFournisseur);

                    // A supplier with no term of its own has nothing to copy, so its invoice is
                    // only counted for progress and keeps an empty term.
                    if (!fourn.IdTermePaiement.HasValue)
                    {
                        count += 1;
                        SetProgress(count);
                        SetQuantite(count.ToString() + "/" + factures.Count.ToString());
                        continue;
                    }

                    mySqlCommand.Parameters["@id"].Value = fact.IdFacture;
                    mySqlCommand.Parameters["@idTerme"].Value = fourn.IdTermePaiement;
                    mySqlCommand.ExecuteNonQuery();

                    count += 1;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + factures.Count.ToString());
                }
                mySqlCommand.Connection.Close();
                mySqlCommand.Parameters.Clear();
            }
        }

        private void btnMigrerPmtFournisseur_Click(object sender, EventArgs e)
        {
            // Each of these handlers starts its migration on a thread-pool task and returns at
            // once; the task is not awaited, so the button does not wait for the migration to
            // finish.
            Task.Run(() => MigrerPaiementFournisseur());
        }

        private void btnMigrerContactDepotDirect_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerContactDepotDirect());
        }

        private void btnMigrerConciliationBancaire_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerConciliationBancaire());
        }

        private void btnMigrerParametrageTaxe_Click(object sender, EventArgs e)
        {
            Task.Run(() => MigrerParametrageDeclarationTaxe());
        }


        /// <summary>
        /// Moves every product of one category to another. Two category dialogs come first, then a
        /// blocking quantity check when leaving an inventory-affecting mode for nonApplicable, then
        /// a confirmation. The pair of modes then decides whether one bulk update is enough or each
        /// product's stock rows must be collapsed.
        /// </summary>
        private void btnChangerProduitDeCategorie_Click(object sender, EventArgs e)
        {
            string sMessage = "Veuillez sélectionner la catégorie des produits à modifier";
            System.Windows.Forms.MessageBox.Show(sMessage);
            frmRechercheCategories frm = new frmRechercheCategories(false, false);
            frm.ShowDialog();
            // Closing the dialog without a choice leaves CategorieSelectionnee null, which ends
            // the handler before anything is read or written.
            if (frm.CategorieSelectionnee == null) return;
            RENSATIX.Entites.Categories categorieDepart = frm.CategorieSelectionnee;
            sMessage = "Veuillez sélectionner la nouvelle catégorie";
            System.Windows.Forms.MessageBox.Show(sMessage);
            frm = new frmRechercheCategories(false, false);
            frm.ShowDialog();
            if (frm.CategorieSelectionnee == null) return;
            RENSATIX.Entites.Categories categorieArriver = frm.CategorieSelectionnee;

            // Going from any inventory-affecting mode to nonApplicable requires every product in
            // the source category to have zero on hand, reserved and on order. The first product
            // with a nonzero quantity aborts before any write; for example, one product with 2 on
            // order stops the whole move.
            if (categorieDepart.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable &&
                categorieArriver.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable)
            {
                List<Produit> lstProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitParCategorie(categorieDepart.IdCategorie);
                int count = 0;
                SetMax(lstProduit.Count);
                SetQuantite("Validation");
                this.Cursor = System.Windows.Forms.Cursors.AppStarting;
                foreach (Produit p in lstProduit)
                {
                    Entites.GetDatabase.StructInventaire structInventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduit(p.id);
                    if ((structInventaire.enmain != 0 ||
                        structInventaire.reserve != 0) ||
                        structInventaire.encommande != 0)
                    {
                        sMessage = "Vous devez annuler toutes les quantités en main, en réserve et en commande pour tous les produits avant de pouvoir passer d'une catégorie qui génère de l'incidence en inventaire à une catégorie qui n'en génère pas.";
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        System.Windows.Forms.MessageBox.Show(sMessage, "Attention");
                        return;
                    }
                    count += 1;
                    SetProgress(count);
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }

            // Confirmation comes after validation, so answering No also leaves the data exactly as
            // it was.
            sMessage = "Désirez-vous passer à la catégorie " + categorieArriver.DescriptionFr + " pour tous les produits de la catégorie " + categorieDepart.DescriptionFr + "?";
            if (System.Windows.Forms.MessageBox.Show(sMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            // These pairs keep the stock rows' shape: either the mode is the same on both sides,
            // or the move is between reserveQteDisponible and nonApplicable. Only the product
            // category changes, in one call for the whole category.
            if ((categorieDepart.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable &&
                categorieArriver.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable) ||
                (categorieDepart.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock &&
                categorieArriver.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock) ||
                (categorieDepart.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible &&
                categorieArriver.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible) ||
                (categorieDepart.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible &&
                categorieArriver.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable) ||
                (categorieDepart.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable &&
                categorieArriver.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible)
                )
            {
                Entites.Singleton.GetInstance.GetDatabase.GetProduit.UpdateCategorieproduitPourTouteUneCategorie(categorieDepart.IdCategorie, categorieArriver.IdCategorie);
            }
            else if (categorieDepart.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock &&
                    (categorieArriver.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible ||
                    categorieArriver.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable))
            {
                // The product list is read again because the earlier list exists only inside the
                // validation block.
                List<Produit> lstProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitParCategorie(categorieDepart.IdCategorie);
                int count = 0;
                SetMax(lstProduit.Count);
                SetQuantite("Validation");
                this.Cursor = System.Windows.Forms.Cursors.AppStarting;
                foreach (Produit p in lstProduit)
                {
                    List<Stock> lstStock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetLstStockParProduit(p.id);
                    // The stock numbered 1 is kept when present, otherwise the first one returned.
                    // A product with no stock at all is only counted and keeps its old category.
                    Stock st = lstStock.Find(stck => stck.numero == 1);
                    if (st == null && lstStock.Count > 0) st = lstStock.First();
                    if (st == null)
                    {
                        count += 1;
                        SetProgress(count);
                        SetQuantite(count.ToString() + "/" + lstProduit.Count.ToString());
                        continue;
                    }
                    UpdateNumeroStock(st.id, 0);
                    // Setting the kept row's number to 0 in memory keeps it out of the numero > 1
                    // filter below. For example, if the fallback picked a stock numbered 3, that
                    // stock would otherwise be deleted along with the others.
                    st.numero = 0;
                    foreach (Stock s in lstStock.FindAll(s => s.numero > 1))
                    {
                        // Every other stock numbered above 1 is deleted, with the kept stock's id
                        // passed along; rows already numbered 0 are left in place.
                        DeleteStock(s.id, st.id);
                    }
                    // Here the category changes one product at a time, after that product's stocks
                    // are collapsed, instead of through the bulk update.
                    UpdateCategorieProduit(p.id, categorieArriver.IdCategorie);
                    count += 1;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + lstProduit.Count.ToString());
                }
            }

            sMessage = "Changement terminé";
            System.Windows.Forms.MessageBox.Show(sMessage);

        }

        /// <summary>
        /// Changes the reservation mode of one category and reshapes the stock rows of its products
        /// to match. The steps run in order: category dialog, mode prompt, the same zero-quantity
        /// guard as the category move, confirmation, then the branch chosen by the old and new
        /// modes.
        /// </summary>
        private void btnChangerModeDeReservationCategorie_Click(object sender, EventArgs e)
        {
            string sMessage = "Veuillez sélectionner la catégorie de produit à modifier";
            System.Windows.Forms.MessageBox.Show(sMessage);
            frmRechercheCategories frm = new frmRechercheCategories(false, false);
            frm.ShowDialog();
            if (frm.CategorieSelectionnee == null) return;
            RENSATIX.Entites.Categories categorie = frm.CategorieSelectionnee;
            sMessage = "Veuillez sélectionner le nouveau mode de réservation";
            System.Windows.Forms.MessageBox.Show(sMessage);

            RENSATIX.Entites.Categories.ModeReservation? modeDeReservation = null;
            // The typed text is converted to an integer and cast straight to the enum. Empty or
            // non-numeric text raises FormatException, which leaves the mode null and ends the
            // handler with nothing changed.
            string returnValue = Microsoft.VisualBasic.Interaction.InputBox("[0] Génère un numéro de stock\n[2] Réserve les quantités disponibles", "", "", -1, -1);
            try
            {
                modeDeReservation = (Entites.Categories.ModeReservation)Convert.ToInt32(returnValue);
            }
            catch (FormatException)
            {

            }
            if (modeDeReservation == null) return;

            // Same guard as in the category move: switching to nonApplicable from an
            // inventory-affecting mode requires zero on hand, reserved and on order for every
            // product.
            if (categorie.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable &&
                modeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable)
            {
                List<Produit> lstProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitParCategorie(categorie.IdCategorie);
                int count = 0;
                SetMax(lstProduit.Count);
                SetQuantite("Validation");
                this.Cursor = System.Windows.Forms.Cursors.AppStarting;
                foreach (Produit p in lstProduit)
                {
                    Entites.GetDatabase.StructInventaire structInventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduit(p.id);
                    if ((structInventaire.enmain != 0 ||
                        structInventaire.reserve != 0) ||
                        structInventaire.encommande != 0)
                    {
                        sMessage = "Vous devez annuler toutes les quantités en main, en réserve et en commande pour tous les produits avant de pouvoir passer d'une catégorie qui génère de l'incidence en inventaire à une catégorie qui n'en génère pas.";
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        System.Windows.Forms.MessageBox.Show(sMessage, "Attention");
                        return;
                    }
                    count += 1;
                    SetProgress(count);
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }

            sMessage = "Désirez-vous passer au mode de réservation " + modeDeReservation.ToString() + " pour tous les produits de la catégorie " + categorie.DescriptionFr + "?";
            if (System.Windows.Forms.MessageBox.Show(sMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            // Choosing the mode the category already has writes nothing, yet the handler still
            // ends with the completion message.
            if ((categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable &&
                modeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable) ||
                (categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock &&
                modeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock) ||
                (categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible &&
                modeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible)
                )
            {

            }
            else if ((categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible &&
                modeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable) ||
                (categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable &&
                modeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible))
            {
                UpdateModeReservation(modeDeReservation.Value, categorie.IdCategorie);
            }
            else if (categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock &&
                modeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible)
            {
                List<Produit> lstProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitParCategorie(categorie.IdCategorie);
                int count = 0;
                SetMax(lstProduit.Count);
                SetQuantite("Validation");
                this.Cursor = System.Windows.Forms.Cursors.AppStarting;
                UpdateModeReservation(modeDeReservation.Value, categorie.IdCategorie);
                foreach (Produit p in lstProduit)
                {
                    List<Stock> lstStocks = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetLstStockParProduit(p.id);
                    // The stock with the highest id becomes the surviving row for the product.
                    Stock stockPrincipal = lstStocks.Find(s => s.id == lstStocks.Max(ss => ss.id));

                    foreach (Stock s in lstStocks)
                    {
                        if (s.id == stockPrincipal.id) continue;

                        // A secondary stock's online-stock and Shopify image links move to the
                        // survivor only when the survivor has none of its own; otherwise the
                        // secondary's link is deleted. The survivor therefore ends with at most
                        // one of each. Both checks run before DeleteStock removes the secondary
                        // row.
                        if (StockEnLigneExist(s.id))
                        {
                            if (!StockEnLigneExist(stockPrincipal.id)) UpdateStockEnLigne(s.id, stockPrincipal.id);
                            else DeleteStockEnLigne(s.id);
                        }
                        if (ImageShopifyExist(s.id))
                        {
                            if (!ImageShopifyExist(stockPrincipal.id)) UpdateImageShopify(s.id, stockPrincipal.id);
                            else DeleteImageShopify(s.id);
                        }
                        DeleteStock(s.id, stockPrincipal.id);
                    }

                    // The survivor is renumbered 0, and the product's average cost is set to the
                    // survivor's purchase cost.
                    UpdateNumeroStock(stockPrincipal.id, 0);
                    UpdateCoutMoyen(p.id, stockPrincipal.coutAchat);

                    // After the merge, the survivor may hold several rows for the same location.
                    // Each group of two or more rows is replaced by one row with the summed
                    // quantity: for example, rows of 3 and 2 at one location become one row of 5,
                    // and a location with a single row is left as is.
                    List<LocalisationStock> lstLocalisationStock = GetLocalisationStock(stockPrincipal.id);
                    var lstGroupBy = lstLocalisationStock.GroupBy(l => l.idLocalisation);
                    foreach (var lst in lstGroupBy)
                    {
                        if (lst.ToList().Count <= 1) continue;
                        decimal qteAdditionne = lst.ToList().Sum(l => l.quantite);
                        DeleteLocalisationStock(stockPrincipal.id, lst.Key);
                        InsertLocalisationStock(stockPrincipal.id, lst.Key, qteAdditionne);
                    }

                    count += 1;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + lstProduit.Count.ToString());
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            else if ((categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible ||
                    categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable) &&
                    modeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock)
            {
                List<Produit> lstProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitParCategorie(categorie.IdCategorie);
                int count = 0;
                SetMax(lstProduit.Count);
                SetQuantite("Validation");
                this.Cursor = System.Windows.Forms.Cursors.AppStarting;
                UpdateModeReservation(modeDeReservation.Value, categorie.IdCategorie);
                foreach (Produit p in lstProduit)
                {
                    Stock stockPrincipal = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(p.id);
                    UpdateNumeroStock(stockPrincipal.id, Entites.Parametre.GetProchainNoStockEtIncrementer());
                    stockPrincipal.numero = 1;
                    stockPrincipal.id = 0;
                    Stock.EnregistrerStock(stockPrincipal);
                    count += 1;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + lstProduit.Count.ToString());
                }
            }

            sMessage = "Changement terminé";
            System.Windows.Forms.MessageBox.Show(sMessage);
        }

        /// <summary>
        /// Checks a chart-of-accounts CSV before starting its import in the background. Any problem
        /// shows a message in the interface language and stops before the import starts.
        /// </summary>
        private void btnMigrerGLAccountExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "CSV files (*.csv)|*.csv";
            if (ofd.ShowDialog().Equals(DialogResult.Cancel)) return;

            List<string> lines;
            try
            {
                // The whole file is read into memory as UTF-8; a read failure such as a missing or
                // locked file shows the exception message and stops.
                lines = File.ReadAllLines(ofd.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }
            // Fewer than two lines means there is at most a header, so there is nothing to import.
            if (lines.Count <= 1)
            {
                string message;
                if (Langue.IsAnglais()) message = "The file is empty";
                else message = "Le fichier est vide";
                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }

            string[] enFormat = new string[] { "Account number", "Description", "Category", "Currency", "Is a bank account" };
            string[] frFormat = new string[] { "Numéro de compte", "Description", "Catégorie", "Devise", "Est un compte bancaire" };

            // Lines are split on every comma with no quote handling. The header must equal one of
            // the two column lists exactly, in order and in case, and either language is accepted
            // whatever the current interface language.
            if (!lines[0].Split(',').SequenceEqual(enFormat) &&
                !lines[0].Split(',').SequenceEqual(frFormat))
            {

                string message;
                if (Langue.IsAnglais()) message = "Invalid format";
                else message = "Format invalide";
                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }

            string[] split;
            // Every data row is validated before the import starts, so a single bad row rejects
            // the whole file.
            foreach (string line in lines.GetRange(1, lines.Count - 1))
            {
                split = line.Split(',');
                // Account number, description and category are required; a blank or
                // whitespace-only value in any of them stops the check with a matching message.
                if (string.IsNullOrWhiteSpace(split[0]))
                {
                    string message;
                    if (Langue.IsAnglais()) message = "Some lines do not have an account number";
                    else message = "Certaines lignes n'ont pas de numéro de compte";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
                if (string.IsNullOrWhiteSpace(split[1]))
                {
                    string message;
                    if (Langue.IsAnglais()) message = "Some lines do not have a description";
                    else message = "Certaines lignes n'ont pas de description";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
                if (string.IsNullOrWhiteSpace(split[2]))
                {
                    string message;
                    if (Langue.IsAnglais()) message = "Some lines do not have a category";
                    else message = "Certaines lignes n'ont pas de catégorie";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }

                // Only these ten exact category words are accepted, in English or French, and each
                // valid one just moves on to the next row. Anything else, such as Asset or revenu,
                // counts as a typo and stops the check.
                if (split[2] == "Actif" ||
                    split[2] == "Assets")
                {

                }
                else if (split[2] == "Passif" ||
                        split[2] == "Liabilities")
                {
                    continue;
                }
                else if (split[2] == "Capital" ||
                        split[2] == "Equity")
                {
                    continue;
                }
                else if (split[2] == "Income" ||
                        split[2] == "Revenu")
                {
                    continue;
                }
                else if (split[2] == "Expenses" ||
                        split[2] == "Depense")
                {
                    continue;
                }
                else
                {
                    string message;
                    if (Langue.IsAnglais()) message = "Some lines have typos in their category";
                    else message = "Certaines lignes ont des catégories avec faute de frappe";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
            }

            // The validated lines, header included, go to the import task, which is not awaited.
            Task.Run(() => MigrerGLAccountsExcel(lines));
        }

        /// <summary>
        /// Checks a customer CSV the same way before starting its background import.
        /// </summary>
        private void btnMigrerClientsExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "CSV files (*.csv)|*.csv";
            if (ofd.ShowDialog().Equals(DialogResult.Cancel)) return;

            List<string> lines;
            try
            {
                lines = File.ReadAllLines(ofd.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            if (lines.Count <= 1)
            {
                string message;
                if (Langue.IsAnglais()) message = "The file is empty";
                else message = "Le fichier est vide";
                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }

            // The header has 38 columns. The phone group (number, extension, type) appears twice
            // and the five-field contact group three times, so column names repeat and only
            // position tells them apart.
            string[] enFormat = new string[] {"CUSTOMER NUMBER", "TYPE", "LANGUAGE", "FIRST NAME", "LAST NAME", "ADDRESS", "CITY", "COUNTRY", "PROVINCE / STATE",
                                               "ZIP CODE", "SORT KEY", "EMAIL", "WEBSITE", "PHONE NUMBER", "PHONE EXTENSION", "PHONE TYPE", "PHONE NUMBER", "PHONE EXTENSION",
                                               "PHONE TYPE", "CREDIT", "CREDIT LIMIT", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.",
                                               "CONTACT DEPARTMENT", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "CONTACT DEPARTMENT",
                                               "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "CONTACT DEPARTMENT", "NOTES",
                                               "CUSTOMER SINCE (yyyy-mm-dd)"};

            string[] frFormat = new string[] {"NUMÉRO DE CLIENT", "TYPE", "LANGUE", "PRÉNOM", "NOM", "ADRESSE", "VILLE", "PAYS", "PROVINCE / ÉTAT", "CODE POSTAL",
                                               "CLÉ DE TRI", "COURRIEL", "SITE WEB", "TÉLÉPHONE", "POSTE", "TYPE TÉLÉPHONE", "TÉLÉPHONE", "POSTE", "TYPE TÉLÉPHONE",
                                               "CRÉDIT", "LIMITE DE CRÉDIT", "NOM CONTACT", "COURRIEL CONTACT", "TÉLÉPHONE CONTACT", "NUMÉRO DE POSTE CONTACT",
                                               "DÉPARTEMENT CONTACT", "NOM CONTACT", "COURRIEL CONTACT", "TÉLÉPHONE CONTACT", "NUMÉRO DE POSTE CONTACT",
                                               "DÉPARTEMENT CONTACT", "NOM CONTACT", "COURRIEL CONTACT", "TÉLÉPHONE CONTACT", "NUMÉRO DE POSTE CONTACT",
                                               "DÉPARTEMENT CONTACT", "NOTE", "CLIENT DEPUIS (aaaa-mm-jj)" };

            if(!lines[0].Split(',').SequenceEqual(enFormat) &&
                !lines[0].Split(',').SequenceEqual(frFormat))
            {

                string message;
                if (Langue.IsAnglais()) message = "Invalid format";
                else message = "Format invalide";
                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }

            string[] split;
            foreach (string line in lines.GetRange(1, lines.Count - 1))
            {
                split = line.Split(',');
                // Only the customer number in column 0 and the last name in column 4 are required;
                // the remaining columns are not checked before the import.
                if (string.IsNullOrWhiteSpace(split[0]))
                {
                    string message;
                    if (Langue.IsAnglais()) message = "Some lines do not have a customer number";
                    else message = "Certaines lignes n'ont pas de numéro de client";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
                if (string.IsNullOrWhiteSpace(split[4]))
                {
                    string message;
                    if (Langue.IsAnglais()) message = "Some lines do not have a last name";
                    else message = "Certaines lignes n'ont pas de nom";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
            }

            // The whole list, header row included, goes to the import task, and the handler
            // returns without waiting for it.
            Task.Run(() => MigrerCustomerExcel(lines));
        }
    }
}
