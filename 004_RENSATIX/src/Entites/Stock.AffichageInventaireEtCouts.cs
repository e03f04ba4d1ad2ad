/*
 * Fills a WinForms DataGridView with inventory figures per branch and per location, and reads or
 * updates cost, transport price, supplier and last-cost values in the MySQL `stock` table. The two
 * display methods walk the branch list held by the singleton. For each branch they add a coloured
 * summary row followed by indented detail rows, and they return a two-element array holding the
 * on-hand total and the available total. Queries come in two shapes: some run on the shared
 * `connexion` object, opening and closing it around a reader; others take a caller's MySqlCommand,
 * dispose their reader and leave the connection state to the caller.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class Stock
    {
        /// <summary>
        /// Permet d'afficher l'inventaire avec la livraison non expediee dans un DGV.
        /// </summary>
        /// <param name="dgvInventaire"></param>
        /// <param name="IdStock"></param>
        /// <param name="idSucc">Permet d'afficher l'inventaire pour toute les succursales en passant 0.</param>
        [Obsolete]
        public static decimal[] AfficherInventaireAvecNonExpedie(DataGridView dgvInventaire, int IdStock, int idSucc)
        {
            // The grid is cleared before the IdStock check, so passing 0 leaves an empty grid and
            // returns {0, 0}.
            dgvInventaire.Rows.Clear();
            if (IdStock == 0)
                return new decimal[2];
            else
            {
                // Location quantities for this stock are fetched once and reused for every branch;
                // the inner loop filters them by idSuccursale.
                List<LocalisationStock> listeLoc = Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetListeLocParIdStock(IdStock);
                //On va chercher toute les livraisons prevue pour ce stock.
                List<GetDatabase.StructLivraisonNonExpedie> lstLivNonExp = Singleton.GetInstance.GetDatabase.GetInventaire.GetLstLivraisonNonExpedieParIdStckMobile(IdStock, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id);
                int index;
                // Index 0 sums on-hand and index 1 sums available over the branches shown. For
                // example, branches with on-hand 10 and 5 and available 8 and 3 give {15, 11}.
                decimal[] totalInv = new decimal[2]; //On va calculer le cumulatif pour chaque succursale.
                foreach (var succ in Singleton.GetInstance.LstSuccursales)
                {
                    // An idSucc of 0 or less keeps every branch; a positive value keeps only the
                    // branch whose numero equals it.
                    if (idSucc > 0)
                        if (idSucc != succ.numero)
                            continue;
                    GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(IdStock, succ.numero, false);
                    index = dgvInventaire.Rows.Add();
                    // Summary rows use Util.GetCouleurTextbox and detail rows use
                    // Control.DefaultBackColor, which is how the two levels are told apart in the
                    // grid.
                    dgvInventaire.Rows[index].DefaultCellStyle.BackColor = Util.GetCouleurTextbox;
                    dgvInventaire.Rows[index].Cells[0].Value = succ.nom;
                    dgvInventaire.Rows[index].Cells[1].Value = Methodes.DecimalToString(inv.enmain);
                    totalInv[0] += inv.enmain;
                    // This sums every non-shipped delivery of the branch before the location loop
                    // removes any, so the branch total includes them all.
                    dgvInventaire.Rows[index].Cells[2].Value = Methodes.DecimalToString(lstLivNonExp.FindAll(l => l.IdSuccursale == succ.numero).Sum(l => l.QteNonExpedie)); //Ligne pour les livraisons non expediee
                    dgvInventaire.Rows[index].Cells[3].Value = Methodes.DecimalToString(inv.reserve); //Ligne pour les reservations.
                    // The product id is looked up from the stock id again for each branch. Only
                    // element 0 of the returned minimum array is shown here.
                    dgvInventaire.Rows[index].Cells[4].Value = Methodes.DecimalToString(Convert.ToDecimal(Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetMinimumSuccursale(Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(IdStock), succ.numero)[0]));
                    dgvInventaire.Rows[index].Cells[5].Value = Methodes.DecimalToString(inv.encommande);
                    dgvInventaire.Rows[index].Cells[6].Value = Methodes.DecimalToString(inv.disponible);
                    totalInv[1] += inv.disponible; //aded to the total
                    // Numeric columns 1 to 6 are right-aligned; column 0 keeps the default
                    // alignment for the name.
                    dgvInventaire.Rows[index].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    //Loop through all location per succusale and display it.
                    foreach (LocalisationStock locs in listeLoc)
                        if (locs.idSuccursale == succ.numero && locs.quantite != 0)
                        {
                            // One detail row is added for each location of this branch whose
                            // quantity is non-zero.
                            index = dgvInventaire.Rows.Add();
                            Localisation loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locs.idLocalisation);
                            dgvInventaire.Rows[index].DefaultCellStyle.BackColor = Control.DefaultBackColor;
                            // The English label is used only for the three order, transfer and
                            // fabrication location types when the UI is in English. Every other
                            // type shows Nom. The five spaces indent the row under its branch.
                            if ((loc.TypeDeLocalisation == Localisation.Type.enCommande || loc.TypeDeLocalisation == Localisation.Type.enTransfert
                                || loc.TypeDeLocalisation == Localisation.Type.enfabrication) && Langue.IsAnglais())
                                dgvInventaire.Rows[index].Cells[0].Value = "     " + loc.Anglais;
                            else
                                dgvInventaire.Rows[index].Cells[0].Value = "     " + loc.Nom;
                            dgvInventaire.Rows[index].Cells[1].Value = Methodes.DecimalToString(locs.quantite);
                            // Non-shipped quantity for exactly this location, summed across
                            // deliveries that target it.
                            dgvInventaire.Rows[index].Cells[2].Value = Methodes.DecimalToString(lstLivNonExp.FindAll(l => l.IdLocalisation == locs.idLocalisation).Sum(l => l.QteNonExpedie)); //Ligne pour les livraisons non expediee
                            // Columns 5 and 6 are blanked on detail rows; columns 3 and 4 are left
                            // without a value.
                            dgvInventaire.Rows[index].Cells[5].Value = "";
                            dgvInventaire.Rows[index].Cells[6].Value = "";
                            dgvInventaire.Rows[index].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvInventaire.Rows[index].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvInventaire.Rows[index].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvInventaire.Rows[index].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvInventaire.Rows[index].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvInventaire.Rows[index].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            // Removing the deliveries already shown here means the loop below only
                            // sees deliveries whose location had no non-zero quantity row. For
                            // example, a delivery to a location holding 0 survives and gets its
                            // own row.
                            lstLivNonExp.RemoveAll(l => l.IdLocalisation == locs.idLocalisation); // Pour ne plus l'afficher.
                        }
                    //Ajoute les livraisons non expedié si elle existe et non placé dans la localisation
                    foreach (GetDatabase.StructLivraisonNonExpedie nonExp in lstLivNonExp.FindAll(l => l.IdSuccursale == succ.numero))
                    {
                        // Each remaining delivery for this branch becomes its own row, with
                        // on-hand forced to 0 and the delivery quantity in column 2.
                        index = dgvInventaire.Rows.Add();
                        Localisation loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(nonExp.IdLocalisation);
                        dgvInventaire.Rows[index].DefaultCellStyle.BackColor = Control.DefaultBackColor;
                        if ((loc.TypeDeLocalisation == Localisation.Type.enCommande || loc.TypeDeLocalisation == Localisation.Type.enTransfert
                                || loc.TypeDeLocalisation == Localisation.Type.enfabrication) && Langue.IsAnglais())
                            dgvInventaire.Rows[index].Cells[0].Value = "     " + loc.Anglais;
                        else
                            dgvInventaire.Rows[index].Cells[0].Value = "     " + loc.Nom;
                        dgvInventaire.Rows[index].Cells[1].Value = Methodes.DecimalToString(0);
                        dgvInventaire.Rows[index].Cells[2].Value = Methodes.DecimalToString(nonExp.QteNonExpedie); //Ligne pour les livraisons non expediee
                        dgvInventaire.Rows[index].Cells[5].Value = "";
                        dgvInventaire.Rows[index].Cells[6].Value = "";
                        dgvInventaire.Rows[index].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[index].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[index].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[index].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[index].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[index].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
                // Clearing the selection after the fill means no row appears highlighted when the
                // grid is first displayed.
                dgvInventaire.ClearSelection();
                return totalInv;
            }
        }

        /// <summary>
        /// Charge l'inventaire dans le dgv avec succursale et max.
        /// </summary>
        /// <returns>The inventaire avec max.</returns>
        /// <param name="dgvInventaire">Dgv inventaire.</param>
        /// <param name="IdStock">Id stock.</param>
        public static decimal[] AfficherInventaireAvecMax(MySqlCommand commande, DataGridView dgvInventaire, int idProduit, int IdStock, int idSucc)
        {
            // An IdStock of 0 selects the product view, which shows each branch and its stocks.
            // Any other value selects the stock view, which shows each branch and its locations.
            // Both views return {on-hand total, available total}.
            dgvInventaire.Rows.Clear();
            if (IdStock == 0)
            {
                decimal[] tot = new decimal[2];
                // Only branches whose statut is true are listed here.
                foreach (var succ in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut))
                {
                    if (idSucc > 0)
                        if (idSucc != succ.numero)
                            continue;
                    // The GetDatabase2 calls run on the caller's command, so that command's
                    // connection must already be usable.
                    GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduitEtSucc(commande, idProduit, succ.numero, false);
                    int index;
                    index = dgvInventaire.Rows.Add();
                    dgvInventaire.Rows[index].DefaultCellStyle.BackColor = Util.GetCouleurTextbox;
                    dgvInventaire.Rows[index].Cells[0].Value = succ.nom;
                    dgvInventaire.Rows[index].Cells[1].Value = Methodes.DecimalToString(inv.enmain);
                    dgvInventaire.Rows[index].Cells[2].Value = Methodes.DecimalToString(inv.reserve);
                    dgvInventaire.Rows[index].Cells[3].Value = Methodes.DecimalToString(inv.encommande);
                    dgvInventaire.Rows[index].Cells[4].Value = Methodes.DecimalToString(inv.disponible);
                    // Totals accumulate over the branches shown, in the same way as the stock view
                    // below.
                    tot[0] += inv.enmain;
                    tot[1] += inv.disponible;
                    // Element 0 of the returned pair goes to column 5 and element 1 to column 6 of
                    // the branch row.
                    double[] min = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetMinimumSuccursale(commande, idProduit, succ.numero);
                    dgvInventaire.Rows[index].Cells[5].Value = Methodes.DecimalToString(Convert.ToDecimal(min[0]));
                    dgvInventaire.Rows[index].Cells[6].Value = Methodes.DecimalToString(Convert.ToDecimal(min[1]));
                    dgvInventaire.Rows[index].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // One row per stock of the product in this branch. The boolean flags are
                    // passed exactly as the query helper expects them.
                    List<frmRechercheInv3.Stock> lstStock = Singleton.GetInstance.GetDatabase2.GetInventaire.GetLstStockParProduitEtSucc(commande, idProduit, succ.numero, 
                        false, false, false, true, false, false);
                    // Stock number 1 is dropped only when another stock number exists. Stocks 1, 2
                    // and 3 display as 2 and 3, while a product with only stock 1 still shows it.
                    if (lstStock.Count(s => s.NumeroStock != 1) > 0)
                        lstStock.RemoveAll(s => s.NumeroStock == 1);//On efface le stock premier dont l'utilisation ne sert plus a rien
                    foreach (var stck in lstStock)
                    {
                        index = dgvInventaire.Rows.Add();
                        dgvInventaire.Rows[index].DefaultCellStyle.BackColor = Control.DefaultBackColor;
                        // In this view, column 0 of a detail row holds the stock number instead of
                        // a location name.
                        dgvInventaire.Rows[index].Cells[0].Value = stck.NumeroStock;
                        dgvInventaire.Rows[index].Cells[1].Value = Methodes.DecimalToString(stck.EnMain);
                        dgvInventaire.Rows[index].Cells[2].Value = Methodes.DecimalToString(stck.Reserve);
                        dgvInventaire.Rows[index].Cells[3].Value = Methodes.DecimalToString(stck.Commande);
                        dgvInventaire.Rows[index].Cells[4].Value = Methodes.DecimalToString(stck.Disponible);
                        dgvInventaire.Rows[index].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[index].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[index].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[index].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[index].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
                // The header is renamed because detail rows here are stock numbers. The stock view
                // below sets it back to a location title.
                dgvInventaire.Columns[0].HeaderText = "Stock";
                dgvInventaire.ClearSelection();
                return tot;
            }
            else
            {
                // Location quantities for the given stock, filtered per branch in the inner loop.
                List<LocalisationStock> listeLoc = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetListeLocParIdStock(commande, IdStock);
                int index;
                decimal[] tot = new decimal[2];
                foreach (var succ in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut))
                {
                    if (idSucc > 0)
                        if (idSucc != succ.numero)
                            continue;
                    //AJOUTER TOTAL DE LA SUCCURSALE
                    GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, IdStock, succ.numero, false);
                    index = dgvInventaire.Rows.Add();
                    dgvInventaire.Rows[index].DefaultCellStyle.BackColor = Util.GetCouleurTextbox;
                    dgvInventaire.Rows[index].Cells[0].Value = succ.nom;
                    dgvInventaire.Rows[index].Cells[1].Value = Methodes.DecimalToString(inv.enmain);
                    dgvInventaire.Rows[index].Cells[2].Value = Methodes.DecimalToString(inv.reserve);
                    dgvInventaire.Rows[index].Cells[3].Value = Methodes.DecimalToString(inv.encommande);
                    dgvInventaire.Rows[index].Cells[4].Value = Methodes.DecimalToString(inv.disponible);
                    tot[0] += inv.enmain;
                    tot[1] += inv.disponible;
                    // The minimum pair uses the idProduit argument, not a product derived from
                    // IdStock, so the caller must pass the product that owns the stock.
                    double[] min = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetMinimumSuccursale(commande, idProduit, succ.numero);
                    dgvInventaire.Rows[index].Cells[5].Value = Methodes.DecimalToString(Convert.ToDecimal(min[0]));
                    dgvInventaire.Rows[index].Cells[6].Value = Methodes.DecimalToString(Convert.ToDecimal(min[1]));
                    dgvInventaire.Rows[index].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvInventaire.Rows[index].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    //LOOP À TRAVERS LES LOCALISATIONS
                    foreach (LocalisationStock locs in listeLoc)
                        if (locs.idSuccursale == succ.numero)
                        {
                            // Locations holding zero are skipped, so empty locations produce no
                            // row.
                            if (locs.quantite == 0)
                                continue;
                            index = dgvInventaire.Rows.Add();
                            Localisation loc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, locs.idLocalisation);
                            dgvInventaire.Rows[index].DefaultCellStyle.BackColor = Control.DefaultBackColor;
                            if ((loc.TypeDeLocalisation == Localisation.Type.enCommande || loc.TypeDeLocalisation == Localisation.Type.enTransfert
                                || loc.TypeDeLocalisation == Localisation.Type.enfabrication) && Langue.IsAnglais())
                                dgvInventaire.Rows[index].Cells[0].Value = "     " + loc.Anglais;
                            else
                                dgvInventaire.Rows[index].Cells[0].Value = "     " + loc.Nom;
                            dgvInventaire.Rows[index].Cells[1].Value = Methodes.DecimalToString(locs.quantite);
                            // Columns 4 and 5 are blanked on location rows; columns 2, 3 and 6
                            // receive no value.
                            dgvInventaire.Rows[index].Cells[4].Value = "";
                            dgvInventaire.Rows[index].Cells[5].Value = "";
                            dgvInventaire.Rows[index].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvInventaire.Rows[index].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvInventaire.Rows[index].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvInventaire.Rows[index].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvInventaire.Rows[index].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                }
                // The header follows the UI language, because rows under each branch are locations
                // in this view.
                dgvInventaire.Columns[0].HeaderText = (Langue.IsAnglais()) ? "Location" : "Localisation";
                dgvInventaire.ClearSelection();
                return tot;
            }
        }

        /// <summary>
        /// Returns {coutachat, prixdetail} for the stock, or {0, 0} when no row matches the id.
        /// </summary>
        public static double[] GetStockCoutEtPrixParId(int idStock)
        {
            connexion.Commande.CommandText = "select coutachat, prixdetail from stock where id = " + idStock.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            double[] res = new double[2];
            if (reader.Read())
            {
                res[0] = reader.GetDouble(0);
                res[1] = reader.GetDouble(1);
            }
            connexion.Fermer();
            return res;
        }

        /// <summary>
        /// Retourne l'id du dernier stock pour le produit passé en paramètre.
        /// </summary>
        /// <param name="idProduit"></param>
        /// <returns></returns>
        public static int GetIdDernierStckPourProduit(int idProduit)
        {
            // max(id) yields NULL when the product has no stock; the IsDBNull check turns that
            // into 0, so 0 means "none". The result is the stock with the highest id.
            connexion.Commande.CommandText = "select max(id) from stock where idproduit = " + idProduit + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            int res = 0;
            if (reader.Read() && !reader.IsDBNull(0))
                res = reader.GetInt32(0);
            connexion.Fermer();
            return res;
        }
        /// <summary>
        /// Retourne l'id du dernier stock pour le produit passé en paramètre.
        /// </summary>
        /// <param name="idProduit"></param>
        /// <returns></returns>
        public static int GetIdDernierStckPourProduit2(MySqlCommand commande, int idProduit)
        {
            // Same query on the caller's command: nothing is opened or closed here. The reader is
            // disposed so the connection can run its next command, and parameters are cleared so
            // leftovers do not reach the caller's next query.
            commande.CommandText = "select max(id) from stock where idproduit = " + idProduit + ";";
            MySqlDataReader reader = commande.ExecuteReader();
            int res = 0;
            if (reader.Read() && !reader.IsDBNull(0))
                res = reader.GetInt32(0);
            reader.Dispose();
            commande.Parameters.Clear();
            return res;
        }

        /// <summary>
        /// Builds partial Stock objects with only five fields filled. en_ligne is read as a small
        /// integer, and any non-zero value becomes true.
        /// </summary>
        public static List<Stock> GetLstNumStckFournEtCoutParIdProduit(int idProduit)
        {
            connexion.Commande.CommandText = "select id, numero, fournisseur, coutachat, en_ligne from stock where idproduit = " + idProduit + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            List<Stock> lst = new List<Stock>();
            while (reader.Read())
            {
                Stock s = new Stock();
                s.id = reader.GetInt32(0);
                s.numero = reader.GetInt32(1);
                s.fournisseur = reader.GetString(2);
                s.coutAchat = reader.GetDouble(3);
                s.VenduEnLigne = Convert.ToBoolean(reader.GetInt16(4));
                lst.Add(s);
            }
            connexion.Fermer();
            return lst;
        }

        /// <summary>
        /// Returns 0 when no stock has this id; the caller's command is left open and its
        /// parameters are cleared.
        /// </summary>
        public static double GetCoutParIdStock2(MySqlCommand commande, int idStock)
        {
            commande.CommandText = "select coutachat from stock where id = " + idStock + ";";
            MySqlDataReader reader = commande.ExecuteReader();
            double cout = 0;
            if (reader.Read())
                cout = reader.GetDouble(0);
            reader.Dispose();
            commande.Parameters.Clear();
            return cout;
        }
        /// <summary>
        /// Transport price of the stock through the shared connection, 0 when the id is absent.
        /// </summary>
        public static double GetFTParIdStock(int idStock)
        {
            connexion.Commande.CommandText = "select prixtransport from stock where id = " + idStock + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            double cout = 0;
            if (reader.Read())
                cout = reader.GetDouble(0);
            connexion.Fermer();
            return cout;
        }
        /// <summary>
        /// Command-taking twin of GetFTParIdStock, with the same 0 default and the same parameter
        /// clearing.
        /// </summary>
        public static double GetFTParIdStock2(MySqlCommand commande, int idStock)
        {
            commande.CommandText = "select prixtransport from stock where id = " + idStock + ";";
            MySqlDataReader reader = commande.ExecuteReader();
            double cout = 0;
            if (reader.Read())
                cout = reader.GetDouble(0);
            reader.Dispose();
            commande.Parameters.Clear();
            return cout;
        }

        /// <summary>
        /// Méthode qui retourne les stocks qui ont de la quantité pour un produit.
        /// </summary>
        /// <param name="idProduit"></param>
        /// <returns></returns>
        public static List<Stock> GetLstStockAvecQteParProduit(int idProduit)
        {
            // The inner join on localisationstock with quantite <> 0 keeps only stocks that hold
            // quantity somewhere. group by stck.id collapses the duplicates produced when several
            // locations qualify, and stocks come out highest numero first.
            connexion.Commande.CommandText = "select stck.* "
                + "from produit as p "
                + "join stock as stck on stck.idproduit = p.id "
                + "join localisationstock as ls on ls.idstock = stck.id and ls.quantite <> 0 "
                + "where p.id = " + idProduit + " "
                + "group by stck.id "
                + "order by stck.numero desc;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            List<Stock> lst = new List<Stock>();
            while (reader.Read())
            {
                // select stck.* is read by position, so ordinals 0 to 24 follow the stock table's
                // column order, and adding or reordering columns shifts them.
                decimal? Longueur;
                decimal? Largeur;
                DateTime? dateReception;
                string affectation = string.Empty;
                Longueur = null;
                // Columns 20, 21 and 22 may be NULL and map to null. Column 24 maps NULL to an
                // empty string instead.
                if (!reader.IsDBNull(20))
                    Longueur = reader.GetDecimal(20);
                Largeur = null;
                if (!reader.IsDBNull(21))
                    Largeur = reader.GetDecimal(21);
                dateReception = null;
                if (!reader.IsDBNull(22))
                    dateReception = reader.GetDateTime(22);
                if (!reader.IsDBNull(24))
                    affectation = reader.GetString(24);

                // Arguments are passed positionally to the full Stock constructor. The three
                // small-integer flags become booleans by non-zero test, while column 23 is read
                // directly as a boolean.
                Stock stock = new Stock(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDateTime(3), reader.GetDateTime(4), reader.GetString(5), reader.GetString(6), 
                    reader.GetDouble(7), reader.GetDecimal(8), reader.GetString(9), reader.GetString(10), reader.GetDouble(11), reader.GetDouble(12), reader.GetInt32(13), reader.GetDouble(14),
                    reader.GetDecimal(15), reader.GetDecimal(16), Convert.ToBoolean(reader.GetInt16(17)), Convert.ToBoolean(reader.GetInt16(18)), Convert.ToBoolean(reader.GetInt16(19)),
                    Longueur, Largeur, dateReception, reader.GetBoolean(23), affectation);
                lst.Add(stock);
            }
            connexion.Fermer();
            return lst;
        }

        /// <summary>
        /// Méthode qui permet de retourner tout les stocks du logiciel. (L'id, l'idProduit, le numero, le fournisseur, le lot de la teinture)
        /// </summary>
        /// <returns></returns>
        public static List<Stock> GetLstStockPourRecherche()
        {
            // Only the five search fields are filled on each Stock; the other members keep their
            // default values.
            connexion.Commande.CommandText = "select id, idproduit idProd, numero, fournisseur, lotteinture from stock;";
            MySqlDataReader reader = connexion.ExecuteReader();
            List<Stock> lst = new List<Stock>();
            while (reader.Read())
            {
                Stock stock = new Stock();
                stock.id = reader.GetInt32(0);
                stock.idProduit = reader.GetInt32(1);
                stock.numero = reader.GetInt32(2);
                stock.fournisseur = reader.GetString(3);
                stock.lotTeinture = reader.GetString(4);
                lst.Add(stock);
            }
            connexion.Fermer();
            return lst;
        }

        /// <summary>
        /// Copies dernier_cout back into coutachat only when dernier_cout is non-zero, so a zero
        /// last cost leaves the current cost untouched.
        /// </summary>
        public static void RemettreLeDernierCout(MySqlCommand commande, int idStock)
        {
            commande.CommandText = "update stock set coutachat = dernier_cout where id = " + idStock + " and dernier_cout != 0;";
            commande.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns 0 when no row matches. The caller's command keeps its connection, and its
        /// parameters are not cleared here.
        /// </summary>
        public static double GetDernierCout(MySqlCommand commande, int idStock)
        {
            commande.CommandText = "select dernier_cout from stock where id = " + idStock + ";";
            MySqlDataReader reader = commande.ExecuteReader();
            double cout = 0;
            if (reader.Read())
                cout = reader.GetDouble(0);
            reader.Dispose();
            return cout;
        }

        /// <summary>
        /// Shared-connection variant of GetDernierCout, with the same 0 default.
        /// </summary>
        public static double GetDernierCout(int idStock)
        {
            connexion.Commande.CommandText = "select dernier_cout from stock where id = " + idStock + ";";
            MySqlDataReader reader = connexion.ExecuteReader();
            double cout = 0;
            if (reader.Read())
                cout = reader.GetDouble(0);
            connexion.Fermer();
            return cout;
        }

        /// <summary>
        /// Procedure qui permute le code fournisseur.
        /// </summary>
        /// <param name="vieux"></param>
        /// <param name="nouveau"></param>
        public static void UpdateNumFournisseur(string vieux, string nouveau)
        {
            // Values are bound as parameters on the shared command. Because the match uses LIKE, %
            // or _ inside the old code can match several supplier codes, and every matching stock
            // row is updated.
            connexion.Commande.Parameters.Add("@vieux", MySqlDbType.String).Value = vieux;
            connexion.Commande.Parameters.Add("@nouveau", MySqlDbType.String).Value = nouveau;
            connexion.Commande.CommandText = "update stock set fournisseur = @nouveau where fournisseur like @vieux;";
            connexion.ExecuteNonQuery();
        }

        public static object[] GetFournParIdProduit(int idProd, string codeProduit, DateTime date)
        {
            connexion.Commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
            connexion.Commande.Parameters.Add("@prod", MySqlDbType.String).Value = codeProduit;
            // Picks the supplier name of the highest-id stock of the product that has a matching
            // supplier, since the join is inner. It pairs that name with the eval_detaille
            // quantity for the product code on the same calendar day as date, falling back to ''
            // and 0. The subquery must find at most one row for that day.
            connexion.Commande.CommandText = "select ifnull(f.nom, ''), ifnull((select e.quantite from eval_detaille as e where e.produit = @prod and date(e.date) = date(@date)), 0) from stock as stck "
                + "join fournisseur as f on f.numero = stck.fournisseur "
                + "where stck.idproduit = @idProd "
                + "order by stck.id desc limit 1;";
            MySqlDataReader reader = connexion.ExecuteReader();
            // Defaults are returned unchanged when the product has no stock joined to a supplier.
            object[] args = new object[] { string.Empty, 0 };
            if (reader.Read())
            {
                args[0] = reader.GetString(0);
                // GetValue returns the database's own type boxed, so callers must convert args[1]
                // rather than cast it to int.
                args[1] = reader.GetValue(1);
            }
            connexion.Fermer();
            // Clearing the three parameters keeps their names from colliding with the next query
            // run on the shared command.
            connexion.ViderParametres();
            return args;
        }
    }
}
