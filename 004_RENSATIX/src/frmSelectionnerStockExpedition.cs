/*
 * Lets the user spread the quantity of one stock line being prepared for shipment over other
 * stocks of the same product in the signed-in branch. The constructor stores the inputs,
 * translates the labels, then fills the grid from the inventory query, locking rows whose cost is
 * above the transaction line's cost unless the distributor module is active. Each cell edit clamps
 * the entered quantity against availability, on-hand and the target, and CalculerQteDistribue
 * keeps the totals in sync. Selecting validates the total, builds LstSelectionne from the rows
 * with a quantity, and may ask for confirmation on dye lot or an on-order location before closing.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmSelectionnerStockExpedition : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// The stock being replaced: its id is excluded from the grid, its product drives every
        /// lookup, and its dye lot is compared at selection.
        /// </summary>
        private Entites.Stock stck;
        /// <summary>
        /// Target quantity; the sum of the quantity column is capped at this value on each edit and
        /// checked against it on selection.
        /// </summary>
        private decimal qte;
        private int succursale;
        /// <summary>
        /// Used once, to load the transaction detail whose cost is the ceiling for selectable rows.
        /// </summary>
        private int IdLigneTransaction;
        /// <summary>
        /// The current location, shown in the info label and tested for the on-order type when
        /// selecting.
        /// </summary>
        private int idLocalisation;
        /// <summary>
        /// The form's result: null until selection succeeds, and set back to null when the user
        /// declines a confirmation.
        /// </summary>
        public List<LocStock> LstSelectionne;
        /// <summary>
        /// Rows as loaded; selection maps grid rows back to these by idlocstock.
        /// </summary>
        private List<LocStock> lstInventaire;
        public struct Selection
        {
            public int IdLocalisation;
            public int IdSuccursale;
            public int IdStock;
            public decimal Quantite;
            /// <summary>
            /// Parameter order differs from field order: quantity is second and branch third, so
            /// positional calls must follow this signature.
            /// </summary>
            public Selection(int idLoc, decimal qte, int idSucc, int idstock)
            {
                IdLocalisation = idLoc;
                Quantite = qte;
                IdSuccursale = idSucc;
                IdStock = idstock;
            }

        }
        /// <summary>
        /// One stock at one location; the two constructors fill different subsets of the fields.
        /// </summary>
        public class LocStock
        {
            public int idstock;
            public int idlocalisation;
            public int idlocstock;
            public int idsuccursale;
            public string lotteinture;
            public string nomlocalisation;
            public bool peutSelectionner;
            public string tooltiptext;
            public int numerostock { get; set; }
            public decimal enmain { get; set; }
            public decimal reserve { get; set; }
            public decimal encommande { get; set; }
            public decimal disponible { get; set; }
            public decimal disponibleIncluantCommande { get; set; }
            public decimal cout { get; set; }
            public decimal enmainloc { get; set; }
            public decimal qtesaisie { get; set; }
            public bool selectionne { get; set; }

            /// <summary>
            /// Loading constructor: copies the figures and derives both availability values, each
            /// rounded to 4 decimals away from zero.
            /// </summary>
            public LocStock(int idStck, int numero, string lotTeinture, decimal enMain, decimal res, decimal enComm, Entites.Parametre.CalculQuantiteDisponible calculQteDisp, decimal cout, int idloc, decimal enmainlocalisation, int idlocstock, string nomloc)
            {
                idstock = idStck;
                numerostock = numero;
                lotteinture = lotTeinture;
                enmain = enMain;
                reserve = res;
                encommande = enComm;
                this.cout = cout;
                idlocalisation = idloc;
                this.idlocstock = idlocstock;
                enmainloc = enmainlocalisation;
                nomlocalisation = nomloc;
                disponibleIncluantCommande = Math.Round(enmain - reserve + encommande, 4, MidpointRounding.AwayFromZero);
                // With enMain 10, res 3 and enComm 5, disponibleIncluantCommande is 12, while
                // disponible is 7 under exclureEnCommande and 12 otherwise.
                if (calculQteDisp == Entites.Parametre.CalculQuantiteDisponible.exclureEnCommande)
                    disponible = Math.Round(enmain - reserve, 4, MidpointRounding.AwayFromZero);
                else
                    disponible = Math.Round(enmain - reserve + encommande, 4, MidpointRounding.AwayFromZero);
            }
            /// <summary>
            /// Result constructor used at selection: the parameter enmain goes to enmainloc, and
            /// reserve, disponible and enmain stay 0.
            /// </summary>
            public LocStock(int idStck, int numero, string lotTeinture, decimal cout, int idloc, decimal enmain, int idlocstock, decimal qte)
            {
                idstock = idStck;
                numerostock = numero;
                lotteinture = lotTeinture;
                this.cout = cout;
                idlocalisation = idloc;
                this.idlocstock = idlocstock;
                enmainloc = enmain;
                qtesaisie = qte;
            }
            public LocStock()
            {
            }
        }
        /// <summary>
        /// ChargerTraduction reads stck and Chargement reads qte, stck and idLocalisation, so both
        /// must run after these assignments.
        /// </summary>
        public frmSelectionnerStockExpedition(Entites.Stock stck, decimal qte, int succ, int idLigneTransac, int idlocalisation)
        {
            InitializeComponent();
            this.stck = stck;
            this.qte = qte;
            succursale = succ;
            IdLigneTransaction = idLigneTransac;
            idLocalisation = idlocalisation;
            ChargerTraduction();
            Chargement();
        }
        private void Chargement()
        {
            // The cost column is hidden as soon as either signed-in user is present without the
            // cost permission, even if the other one has it.
            if (Auth.Usager != null && !Auth.Usager.Permissions.VoirCoutProduits)
                ColCout.Visible = false;
            else if (Auth.UsagerComptoir != null && !Auth.UsagerComptoir.Permissions.VoirCoutProduits)
                ColCout.Visible = false;
            lblQteAPreparer.Text = Methodes.DecimalToString(qte);
            lblStockEnCours.Text = "Stock #" + stck.numero;
            // The grid is still empty here, so this shows 0 distributed and the full target as
            // remaining.
            CalculerQteDistribue();
            if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                // The distributor module lists stock by on-hand and keeps the reserved column; the
                // other branch lists available stock and hides it.
                lstInventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetLstStockEnMainParSuccPourExpeditionExclureResCommande(stck.idProduit, Auth.IdSuccursale, Entites.Singleton.GetInstance.Parametre.LocRetourBloque, true);
            }
            else
            {
                lstInventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetLstStockDisponibleParSuccPourExpeditionExclureResCommande(stck.idProduit, Auth.IdSuccursale, Entites.Singleton.GetInstance.Parametre.LocRetourBloque, true);
                ColQteReserve.Visible = false;
            }
            Entites.Transaction.Detail detTrans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(IdLigneTransaction, null, null);
            foreach (LocStock loc in lstInventaire)
            {
                // The stock being replaced is never offered as its own substitute.
                if (loc.idstock == this.stck.id)
                    continue;
                int rowIndex = dgvInventaire.Rows.Add();
                // The hidden id column is the only link from a grid row back to its lstInventaire
                // entry at selection.
                dgvInventaire.Rows[rowIndex].Cells[ColIdLocStck.Index].Value = loc.idlocstock;
                dgvInventaire.Rows[rowIndex].Cells[ColStock.Index].Value = loc.numerostock;
                dgvInventaire.Rows[rowIndex].Cells[ColQteReserve.Index].Value = Methodes.DecimalToString(loc.reserve);
                dgvInventaire.Rows[rowIndex].Cells[ColQteDisponible.Index].Value = Methodes.DecimalToString(loc.disponible);
                dgvInventaire.Rows[rowIndex].Cells[ColCout.Index].Value = loc.cout.ToString("C2");
                dgvInventaire.Rows[rowIndex].Cells[ColLotTeinture.Index].Value = loc.lotteinture;
                dgvInventaire.Rows[rowIndex].Cells[ColLocalisation.Index].Value = loc.nomlocalisation;
                dgvInventaire.Rows[rowIndex].Cells[ColQteEnMain.Index].Value = Methodes.DecimalToString(loc.enmainloc);
                dgvInventaire.Rows[rowIndex].Cells[ColSelectionne.Index].Value = false;
                // Reserved quantities are styled like links because clicking them opens the
                // reservation detail in CellContentClick.
                dgvInventaire.Rows[rowIndex].Cells[ColQteReserve.Index].Style.ForeColor = SystemColors.HotTrack;
                dgvInventaire.Rows[rowIndex].Cells[ColQteReserve.Index].Style.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline);
                // Outside the distributor module, a row is locked when the transaction cost is
                // below its cost: cost 4.00 against 5.50 locks it, equal costs do not, and a null
                // cost counts as 0.
                if (detTrans.Cout.GetValueOrDefault() < loc.cout && !(Entites.Singleton.GetInstance.GetModuleDistributeurActif))
                {
                    // The row highlight only appears when the cost column is visible.
                    if (ColCout.Visible) dgvInventaire.Rows[rowIndex].DefaultCellStyle.BackColor = Util.GetCouleurTextbox;
                    dgvInventaire.Rows[rowIndex].Cells[ColQte.Index].Style.BackColor = Color.LightGray;
                    if (Langue.IsAnglais()) dgvInventaire.Rows[rowIndex].Cells[ColQte.Index].ToolTipText = "You cannot select a stock with a cost greater than the current stock. ";
                    else dgvInventaire.Rows[rowIndex].Cells[ColQte.Index].ToolTipText = "Vous ne pouvez pas sélectionner un stock avec un coûtant supérieur au stock en cours. ";
                    if (Langue.IsAnglais()) dgvInventaire.Rows[rowIndex].Cells[ColCout.Index].ToolTipText = "You cannot select a stock with a cost greater than the current stock. ";
                    else dgvInventaire.Rows[rowIndex].Cells[ColCout.Index].ToolTipText = "Vous ne pouvez pas sélectionner un stock avec un coûtant supérieur au stock en cours. ";
                    // && binds tighter than ||, so the current cost is appended only for a user
                    // who is present and allowed to see costs.
                    if (Auth.Usager != null && Auth.Usager.Permissions.VoirCoutProduits || Auth.UsagerComptoir != null && Auth.UsagerComptoir.Permissions.VoirCoutProduits)
                    {
                        if (Langue.IsAnglais()) dgvInventaire.Rows[rowIndex].Cells[ColQte.Index].ToolTipText += "The current cost is " + detTrans.Cout.GetValueOrDefault().ToString("C2");
                        else dgvInventaire.Rows[rowIndex].Cells[ColQte.Index].ToolTipText += "Le coût actuel est de " + detTrans.Cout.GetValueOrDefault().ToString("C2");
                        if (Langue.IsAnglais()) dgvInventaire.Rows[rowIndex].Cells[ColCout.Index].ToolTipText += "The current cost is " + detTrans.Cout.GetValueOrDefault().ToString("C2");
                        else dgvInventaire.Rows[rowIndex].Cells[ColCout.Index].ToolTipText += "Le coût actuel est de " + detTrans.Cout.GetValueOrDefault().ToString("C2");
                    }
                    // Replacing the checkbox with a text cell removes the tick box on locked rows,
                    // and the legend explains the highlight.
                    dgvInventaire.Rows[rowIndex].Cells[ColQte.Index].ReadOnly = true;
                    dgvInventaire.Rows[rowIndex].Cells[ColSelectionne.Index] = new DataGridViewTextBoxCell();
                    dgvInventaire.Rows[rowIndex].Cells[ColSelectionne.Index].ReadOnly = true;
                    lblLegende.Visible = true;
                }
            }
            // The measure code labels the quantity in the info line.
            Entites.Mesure mesure = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParIdStock(stck.id);
            if (Langue.IsAnglais()) lblInfoProduit.Text = "Current location: " + Methodes.DecimalToString(qte) + " " + mesure.Code + " in " + Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(idLocalisation).Nom;
            else lblInfoProduit.Text = "Localisation actuelle: " + Methodes.DecimalToString(qte) + " " + mesure.Code + " dans " + Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(idLocalisation).Nom;
        }
        private void ChargerTraduction()
        {
            Entites.Categories cat = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParIdProduit(stck.idProduit);
            // The dye-lot header depends on the product category's lot type and is set in both
            // languages; the other captions keep their French designer text unless English is
            // active.
            ColLotTeinture.HeaderText = Entites.Categories.TypeLotToString(cat.TypeDeLot, Langue.IsAnglais());
            if (Langue.IsAnglais())
            {
                this.Text = "Select a stock";
                qitmAnnuler.Title = "Cancel";
                qitmSelectionner.Title = "Select";
                label1.Text = "Quantity to prepare";
                label3.Text = "Quantity distributed";
                label2.Text = "Quantity remaining";
                ColCout.HeaderText = "Cost";
                ColLocalisation.HeaderText = "Location";
                ColQteEnMain.HeaderText = "Qty on hand";
                ColQte.HeaderText = "Qty to enter";
                ColQteDisponible.HeaderText = "Qty available";
                ColQteReserve.HeaderText = "Qty reserved";

                lblLegende.Text = "The cost of stocks on the lines in red is greater from the one in the transaction. It is therefore impossible to select these stocks.";
            }
        }
        /// <summary>
        /// Sums the quantity column over all rows, shows distributed and remaining, and colours the
        /// distributed label: target 10 with entries 4 and 6 gives 10 distributed, 0 remaining,
        /// green; 12 gives remaining -2 and the highlight colour.
        /// </summary>
        private decimal CalculerQteDistribue()
        {
            // This local shadows the field; this.qte below is the target.
            decimal qte = 0;
            foreach (DataGridViewRow row in dgvInventaire.Rows)
            {
                qte += Methodes.champDecimal(row.Cells[ColQte.Index].Value);
            }
            lblQteDistribuee.Text = Methodes.DecimalToString(qte);
            lblQteRestante.Text = Methodes.DecimalToString(this.qte - qte);
            if (qte > this.qte) lblQteDistribuee.BackColor = Util.GetCouleurTextbox;
            else if (qte == this.qte) lblQteDistribuee.BackColor = System.Drawing.Color.LightGreen;
            else lblQteDistribuee.BackColor = System.Drawing.Color.Transparent;
            return qte;
        }

        /// <summary>
        /// Closes without touching LstSelectionne.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }
        private void frmSelectionnerStockExpedition_Shown(object sender, EventArgs e)
        {
            // Puts the first row's quantity cell in focus so typing starts there.
            if (dgvInventaire.Rows.Count > 0)
                dgvInventaire.Rows[0].Cells[ColQte.Index].Selected = true;
        }

        /// <summary>
        /// Runs after any cell edit and rewrites the row's quantity. Example: target 10, stock #12
        /// available 9 at two locations A (on hand 5) and B (on hand 8), A holds 5 and the user
        /// types 7 in B: the same-stock sum is 12, so 3 is removed giving 4; other rows total 5,
        /// and 5+4 stays within 10; 4 is under 8, so B becomes 4.
        /// </summary>
        private void dgvInventaire_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            decimal qtesaisie = Methodes.champDecimal(dgvInventaire.Rows[e.RowIndex].Cells[ColQte.Index].Value);
            if (qtesaisie < 0) qtesaisie = 0;
            // Kept because the grid still holds this value, so it is subtracted to get the other
            // rows' total.
            decimal qteLastValue = qtesaisie;
            decimal qteSaisieStock = 0; decimal qteEnMain = 0;
            // The same stock can appear on several rows, one per location, so its entries and
            // on-hand are summed by stock number.
            foreach (DataGridViewRow row in dgvInventaire.Rows)
                if (Convert.ToString(row.Cells[ColStock.Index].Value) != Convert.ToString(dgvInventaire.Rows[e.RowIndex].Cells[ColStock.Index].Value)) continue;
                else
                {
                    qteSaisieStock += Methodes.champDecimal(row.Cells[ColQte.Index].Value);
                    qteEnMain += Methodes.champDecimal(row.Cells[ColQteEnMain.Index].Value);
                }
            if (!Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                // Availability is per stock, so the edited row's available value caps the total
                // entered across all its locations.
                if (qteSaisieStock > Methodes.champDecimal(dgvInventaire.Rows[e.RowIndex].Cells[ColQteDisponible.Index].Value))
                    qtesaisie -= qteSaisieStock - Methodes.champDecimal(dgvInventaire.Rows[e.RowIndex].Cells[ColQteDisponible.Index].Value);
            }
            else
            {
                if (qteSaisieStock > qteEnMain)
                    qtesaisie -= qteSaisieStock - qteEnMain;
            }
            // Removing an overage can push the value below zero when other rows already exceed the
            // limit.
            if (qtesaisie < 0) qtesaisie = 0;
            //verifications...
            Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stck.idProduit);
            Entites.Categories ocat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            // May change the quantity in place according to the product, stock and category.
            Methodes.AjusterQuantite(prod, stck, ocat, ref qtesaisie);
            // The grid still holds the raw entry, so subtracting it leaves the total of the other
            // rows.
            decimal qteAutresLignes = CalculerQteDistribue() - qteLastValue;
            if (qteAutresLignes + qtesaisie > this.qte)
            {
                qtesaisie -= (qteAutresLignes + qtesaisie) - this.qte;
            }
            // Finally no location can give more than it has on hand.
            if (qtesaisie > Methodes.champDecimal(dgvInventaire.Rows[e.RowIndex].Cells[ColQteEnMain.Index].Value))
                qtesaisie = Methodes.champDecimal(dgvInventaire.Rows[e.RowIndex].Cells[ColQteEnMain.Index].Value);
            dgvInventaire.Rows[e.RowIndex].Cells[ColQte.Index].Value = Methodes.DecimalToString(qtesaisie);
            CalculerQteDistribue();
        }

        /// <summary>
        /// Acts only on data rows in the checkbox or reserved columns.
        /// </summary>
        private void dgvInventaire_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || (dgvInventaire.Columns[e.ColumnIndex].Name != ColSelectionne.Name && dgvInventaire.Columns[e.ColumnIndex].Name != ColQteReserve.Name))
                return;
            if (dgvInventaire.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
            {
                // Value still holds the state before this click, so a ticked box being cleared
                // zeroes the quantity and an unticked one fills it with the location's on-hand.
                if (Convert.ToBoolean(dgvInventaire.Rows[e.RowIndex].Cells[ColSelectionne.Index].Value))
                {
                    dgvInventaire.Rows[e.RowIndex].Cells[ColQte.Index].Value = 0;
                }
                else
                {
                    dgvInventaire.Rows[e.RowIndex].Cells[ColQte.Index].Value = dgvInventaire.Rows[e.RowIndex].Cells[ColQteEnMain.Index].Value;
                }
                // Ending the edit raises CellEndEdit for this row, which clamps the filled
                // quantity by the same rules as typing.
                dgvInventaire.EndEdit();
            }
            else if (dgvInventaire.Columns[e.ColumnIndex].Name == ColQteReserve.Name)
            {
                // Zero reserved has nothing to show; otherwise the stock is found by number and
                // its reservation detail opens modally.
                if (Convert.ToDecimal(dgvInventaire.Rows[e.RowIndex].Cells[ColQteReserve.Index].Value) <= 0) return;
                Entites.Stock stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParNumero(Convert.ToInt32(dgvInventaire.Rows[e.RowIndex].Cells[ColStock.Index].Value));
                frmReserveEtQteVendue frmRes = new frmReserveEtQteVendue(stock.idProduit, stock.id);
                frmRes.ShowDialog();
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Commits a pending edit first so its clamped value is counted.
            if (dgvInventaire.IsCurrentCellDirty) dgvInventaire.EndEdit();
            decimal qteDistriuee = CalculerQteDistribue();
            if (qteDistriuee > qte)
            {
                string a = string.Empty;
                if (Langue.IsAnglais()) a = "The quantity distributed cannot be greater than the quantity to prepare";
                else a = "La quantité distribuée ne peut pas être supérieure à la quantité à préparer";
                MessageBox.Show(a, "Attention");
                return;
            }
            else if (qteDistriuee == 0)
            {
                string a = string.Empty;
                if (Langue.IsAnglais()) a = "Please select the locations where the product is taken";
                else a = "Veuillez sélectionner les localisations où le produit est pris";
                MessageBox.Show(a, "Attention");
                return;
            }
            LstSelectionne = new List<LocStock>();
            foreach (DataGridViewRow row in dgvInventaire.Rows)
            {
                // Rows with no positive quantity are not part of the selection.
                if (Methodes.champDouble(row.Cells[ColQte.Index].Value) <= 0) continue;
                // Each row is mapped back by idlocstock to its loaded record, then copied with the
                // entered quantity.
                LocStock stck = lstInventaire.Find(i => i.idlocstock == Convert.ToInt32(row.Cells[ColIdLocStck.Index].Value));
                LocStock locStock = new LocStock(stck.idstock, stck.numerostock, stck.lotteinture, stck.cout, stck.idlocalisation, stck.enmainloc, stck.idlocstock, Methodes.champDecimal(row.Cells[ColQte.Index].Value));
                LstSelectionne.Add(locStock);
            }
            // Only when the stock being replaced has a dye lot, any selected row with a different
            // lot, ignoring case, asks for confirmation; No clears the result.
            if (!(string.IsNullOrWhiteSpace(stck.lotTeinture)) && LstSelectionne.Find(s => s.lotteinture.ToUpper() != stck.lotTeinture.ToUpper()) != null)
            {
                string str = "Certain(s) stock(s) sélectionné(s) ont un lot de teinture différent du stock dans le bon de préparation (" + stck.lotTeinture + "). Désirez-vous continuer?";
                if (Langue.IsAnglais()) str = "Some selected stock(s) have a dye lot different from the stock in the preparation slip (" + stck.lotTeinture + "). Do you want to continue?";
                if (MessageBox.Show(str, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                {
                    LstSelectionne = null;
                    return;
                }
            }
            Entites.Localisation localisation = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(idLocalisation);
            // For an on-order location, each selected stock's total is checked against on-hand
            // minus reserved: on hand 10, reserved 4 and 7 entered exceeds 6.
            if (localisation.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
            {
                var stockGroup = LstSelectionne.GroupBy(g => new { g.idstock });
                bool boolAlertementAffiche = false;
                foreach (var group in stockGroup)
                {
                    var qtesaisie = LstSelectionne.FindAll(q => q.idstock == group.Key.idstock).Sum(q => q.qtesaisie);
                    Entites.GetDatabase.StructInventaire stInv = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSuccExclureReserveSurCommandeAvecQteEnMainPositive(group.Key.idstock, Auth.IdSuccursale, Entites.Singleton.GetInstance.Parametre.LocRetourBloque, true);
                    var qteDispoExclNonEnCommande = stInv.enmain - stInv.reserve;
                    // Only the first exceeding stock warns and opens the reservation dialog;
                    // cancelling it clears the result.
                    if (qtesaisie > qteDispoExclNonEnCommande && !boolAlertementAffiche)
                    {
                        var tpMesure = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParIdStock(group.Key.idstock);
                        var entStock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(group.Key.idstock);
                        string strQD = string.Format("La quantité distribuée ({0}) dans le stock  #{1} est supérieure à la quantité disponible en inventaire ({2}). ", Methodes.DecimalToString(qtesaisie) + " " + tpMesure.Code, entStock.numero, Methodes.DecimalToString(qteDispoExclNonEnCommande) + " " + tpMesure.Code);
                        if (Langue.IsAnglais()) strQD = string.Format("The quantity allocated ({0}) in  stock  #{1} is greater than the quantity available in inventory ({2}). ", Methodes.DecimalToString(qtesaisie) + " " + tpMesure.CodeAn, entStock.numero, Methodes.DecimalToString(qteDispoExclNonEnCommande) + " " + tpMesure.CodeAn);

                        MessageBox.Show(strQD, "Attention");
                        frmIgnorerReserve frmIgnRes = new frmIgnorerReserve(entStock.idProduit);
                        frmIgnRes.ShowDialog();
                        if (frmIgnRes.Action == frmIgnorerReserve.ActionPosee.annule)
                        {
                            LstSelectionne = null;
                            return;
                        }
                        boolAlertementAffiche = true;
                    }
                }
            }
            // Reached only after every check passed, with LstSelectionne filled.
            Close();
        }

        /// <summary>
        /// An attached handler, even empty, stops the grid from showing its default error dialog on
        /// formatting or parsing errors.
        /// </summary>
        private void dgvInventaire_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
    }
}
