/*
 * Edits a branch's delivery zones: each zone has a name, an outer radius in km, up to three pairs
 * of minimum order price and delivery fee, and a note. A read-only virtual grid lists the saved
 * zones sorted by radius, and the form above it edits either a new zone or one loaded by
 * double-click. Fields hold the zone being edited (null means a new one), the list behind the grid
 * and a dirty flag that every input's change handler sets. Tier 2 can only be enabled after a
 * positive tier 1 fee, and tier 3 only after a positive tier 2 fee. Save, clear and close all pass
 * through Enregistrer, which validates, writes to the database and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmZoneLivraison : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region variable
        /// <summary>
        /// Merchant-group id read from the company settings in Chargement; it is passed with the
        /// branch number when looking up, listing and creating zones.
        /// </summary>
        private int IdClient = 0;
        private Entites.Succursale succursaleSelectionner;
        /// <summary>
        /// Zone being edited; null means the form holds a new zone. Enregistrer creates it on first
        /// save and ViderEcran resets it to null.
        /// </summary>
        private Comptabilite.Client.Regroupement.Succursale.ZoneLivraison zoneEnCours = null;
        /// <summary>
        /// Backing list for the virtual-mode grid: row i of DgvLivraisons shows lstZones[i]. It
        /// stays null until the first RemplirTbl call from the Shown handler.
        /// </summary>
        private List<Comptabilite.Client.Regroupement.Succursale.ZoneLivraison> lstZones = null;
        /// <summary>
        /// Set by any input change and cleared after a save, a clear or a load. The close and clear
        /// handlers use it to offer saving first.
        /// </summary>
        private bool isModify = false;
        #endregion
        #region constructeur
        public frmZoneLivraison(Succursale succursale)
        {
            // Controls must exist before the branch label, the translated texts and the event
            // wiring in the next calls can touch them.
            InitializeComponent();
            this.succursaleSelectionner = succursale;
            ChargerTraduction();
            // Change handlers are attached here, after InitializeComponent has set its initial
            // values, so building the form does not mark it as modified.
            Chargement();
        }
        #endregion
        #region fonctions
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Configure delivery zones - Fees && Delimitation of deliveries";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";
                lblTitre.Text = "New fees && Delimitation";
                label1.Text = "Delivery area name";
                label2.Text = "Delivery radius up to";
                label3.Text = "Minimum order price ($)";
                label4.Text = "Delivery fee ($)";
                label5.Text = "Additional information";
                label6.Text = "* This message will appear at checkout and in the order confirmation notification.";
                label8.Text = "Existing fees && delimitation";
                ColNom.HeaderText = "Delivery area name";
                ColRayon.HeaderText = "Radius";
                ColPrixMinimum.HeaderText = "Minimum order price";
                ColFrais.HeaderText = "Delivery fee";
                ColInfo.HeaderText = "Additional information";
                chkFraisLivraison02.Text = "Add a second delivery fee";
                chkFraisLivraison03.Text = "Add a third delivery fee";
                label7.Text = "Minimum order price ($)";
                label11.Text = "Delivery fee ($)";
                label12.Text = "Minimum order price ($)";
                label13.Text = "Delivery fee ($)";
                ColPrixMin02.HeaderText = "Minimum order price";
                ColFrais02.HeaderText = "Delivery fee";
                ColPrixMin03.HeaderText = "Minimum order price";
                ColFrais03.HeaderText = "Delivery fee";
            }
        }
        private void Chargement()
        {
            // The grid is left out of this list; only the editing inputs are passed.
            EvenementControle Evenement = new EvenementControle(this); //activer Entree sur tous les controles
            Evenement.ActiverEntree(new Control[] { txtNom, numRayon, txtPrixMin, txtFrais, txtInfo, txtPrixMin02, txtFrais02, txtPrixMin03, txtFrais03 });
            if (succursaleSelectionner != null)
                lblSuccursale.Text = (Langue.IsAnglais() ? "Branch : " : "Succursale : ") + succursaleSelectionner.nom;
            txtNom.TextChanged += new EventHandler(TextChangedEvent);
            numRayon.ValueChanged += new EventHandler(TextChangedEvent);
            txtPrixMin.TextChanged += new EventHandler(TextChangedEvent);
            txtFrais.TextChanged += new EventHandler(TextChangedEvent);
            txtInfo.TextChanged += new EventHandler(TextChangedEvent);
            txtPrixMin02.TextChanged += new EventHandler(TextChangedEvent);
            txtFrais02.TextChanged += new EventHandler(TextChangedEvent);
            txtPrixMin03.TextChanged += new EventHandler(TextChangedEvent);
            txtFrais03.TextChanged += new EventHandler(TextChangedEvent);
            // These handlers are added after the designer's per-field Validating handlers, so
            // those run first and see the text as the user typed it, before it is reformatted as
            // currency.
            txtPrixMin.Validating += new System.ComponentModel.CancelEventHandler(MoneyValidatingEvent);
            txtFrais.Validating += new System.ComponentModel.CancelEventHandler(MoneyValidatingEvent);
            txtPrixMin02.Validating += new System.ComponentModel.CancelEventHandler(MoneyValidatingEvent);
            txtFrais02.Validating += new System.ComponentModel.CancelEventHandler(MoneyValidatingEvent);
            txtPrixMin03.Validating += new System.ComponentModel.CancelEventHandler(MoneyValidatingEvent);
            txtFrais03.Validating += new System.ComponentModel.CancelEventHandler(MoneyValidatingEvent);

            ColRayon.ToolTipText = Langue.IsAnglais() ? "Delivery radius up to" : "Rayon de livraison jusqu'à";
            ColPrixMinimum.ToolTipText = Langue.IsAnglais() ? "Minimum order price" : "Prix minimum de la commande";
            ColFrais.ToolTipText = Langue.IsAnglais() ? "Delivery price" : "Frais de livraison";

            // Only the group merchant id is read from these settings; the meaning of the
            // constructor arguments is not shown here.
            Entites.Parametre.InfoCompagnie infoCompagnie = new Entites.Parametre.InfoCompagnie(null, null, true);
            IdClient = infoCompagnie.IdMarchandRegroupement;
        }
        /// <summary>
        /// Shared by every input: it clears any error highlight that Enregistrer set on the control
        /// and enables Save.
        /// </summary>
        private void TextChangedEvent(Object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }
        /// <summary>
        /// Normalises a money field when it loses focus: negative amounts become zero and the value
        /// is shown in the current culture's currency format, so typing -5 gives the zero currency
        /// string. Validation is never cancelled, so focus always moves on.
        /// </summary>
        private void MoneyValidatingEvent(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal nombre = Methodes.champDecimal(((Control)sender).Text.Trim());
            if (nombre < 0) nombre = 0;
            ((Control)sender).Text = nombre.ToString("C");
        }
        /// <summary>
        /// Returns true only when the zone was written. On any failed check the inputs are kept, so
        /// the closing handler can cancel the close and the clear handler can skip the clear.
        /// Checks run in order and stop at the first failure: name, radius, tier order, then radius
        /// uniqueness.
        /// </summary>
        private bool Enregistrer()
        {
            if (string.IsNullOrWhiteSpace(txtNom.Text))
            {
                txtNom.BackColor = Util.GetCouleurTextbox;
                txtNom.Focus();
                return false;
            }
            else if (numRayon.Value <= 0)
            {
                numRayon.BackColor = Util.GetCouleurTextbox;
                numRayon.Focus();
                return false;
            }
            // check pour que les montants minimum soient dans la bonne "order"
            else if (Methodes.champDecimal(txtFrais02.Text.Trim()) > 0 && (Methodes.champDecimal(txtPrixMin02.Text.Trim()) <= Methodes.champDecimal(txtPrixMin.Text.Trim())))
            {
                string message = "";
                if (Langue.IsAnglais())
                    message = "The minimum order price of the second delivery fee must be greater than " + Methodes.champDecimal(txtPrixMin.Text.Trim()).ToString("C");
                else
                    message = "Le prix minimum du deuxième frais de livraison doit être supérieur à " + Methodes.champDecimal(txtPrixMin.Text.Trim()).ToString("C");
                MessageBox.Show(message, "Attention");
                return false;
            }
            else if (Methodes.champDecimal(txtFrais03.Text.Trim()) > 0 && (Methodes.champDecimal(txtPrixMin03.Text.Trim()) <= Methodes.champDecimal(txtPrixMin02.Text.Trim())))
            {
                string message = "";
                if (Langue.IsAnglais())
                    message = "The minimum order price of the third delivery fee must be greater than " + Methodes.champDecimal(txtPrixMin02.Text.Trim()).ToString("C");
                else
                    message = "Le prix minimum du troisième frais de livraison doit être supérieur à " + Methodes.champDecimal(txtPrixMin02.Text.Trim()).ToString("C");
                MessageBox.Show(message, "Attention");
                return false;
            }
            //check pour s'assurer de ne pas entrer un rayon identique à un déjà existant
            else
            {
                // Without a branch, both the branch number and the client id sent to the duplicate
                // check stay 0.
                int siegeNum = 0;
                int intClient = 0;
                if (succursaleSelectionner != null)
                {
                    siegeNum = succursaleSelectionner.numero;
                    intClient = this.IdClient;
                }
                // Passing the current zone id, or 0 for a new zone, keeps a zone being edited from
                // matching its own saved radius.
                if (Singleton.GetInstance.GetDatabase.GetClient.ZoneLivraisonRayonExist(zoneEnCours != null ? zoneEnCours.IdZoneLivraison : 0, siegeNum, intClient, Convert.ToInt32(numRayon.Value)))
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "A " + Convert.ToInt32(numRayon.Value).ToString() + " km radius delimitation already exists";
                    else
                        message = "Une délimitation au rayon " + Convert.ToInt32(numRayon.Value).ToString() + " km existe déjà";
                    MessageBox.Show(message, "Attention");
                    return false;
                }
                else
                {
                    // A new zone is created only at save time. Without a branch it is created with
                    // branch and client 0.
                    if (zoneEnCours == null)
                    {
                        if (succursaleSelectionner != null)
                            zoneEnCours = new Comptabilite.Client.Regroupement.Succursale.ZoneLivraison(0, succursaleSelectionner.numero, IdClient);
                        else
                            zoneEnCours = new Comptabilite.Client.Regroupement.Succursale.ZoneLivraison(0, 0, 0);
                    }

                    //reset zone
                    zoneEnCours.Nom = txtNom.Text.Trim();
                    // Every field is copied from the form, so fields of a hidden tier are saved
                    // with whatever value their emptied boxes give.
                    zoneEnCours.Rayon = Convert.ToInt32(numRayon.Value);
                    zoneEnCours.PrixMinimum = Methodes.champDecimal(txtPrixMin.Text.Trim());
                    zoneEnCours.FraisLivraison = Methodes.champDecimal(txtFrais.Text.Trim());
                    zoneEnCours.PrixMinimum02 = Methodes.champDecimal(txtPrixMin02.Text.Trim());
                    zoneEnCours.FraisLivraison02 = Methodes.champDecimal(txtFrais02.Text.Trim());
                    zoneEnCours.PrixMinimum03 = Methodes.champDecimal(txtPrixMin03.Text.Trim());
                    zoneEnCours.FraisLivraison03 = Methodes.champDecimal(txtFrais03.Text.Trim());
                    zoneEnCours.InformationSupplementaire = txtInfo.Text.Trim();
                    // A positive id means the zone came from the database by double-click; Version
                    // is increased before Update. New zones get the next id from the database
                    // before Insert.
                    if (zoneEnCours.IdZoneLivraison > 0)
                    {
                        zoneEnCours.Version++;
                        zoneEnCours.Update();
                    }
                    else
                    {
                        zoneEnCours.IdZoneLivraison = Singleton.GetInstance.GetDatabase.GetClient.GetProchainIdZoneLivraison();
                        zoneEnCours.Insert();
                    }

                    // Clearing comes before reloading, so after a successful save the form is back
                    // in new-zone mode with isModify false.
                    ViderEcran();
                    RemplirTbl(true);

                    return true;
                }
            }
        }
        /// <summary>
        /// Resets the form to new-zone mode. isModify is cleared last on purpose: ResetText and the
        /// radius change fire TextChangedEvent, which sets it again.
        /// </summary>
        private void ViderEcran()
        {
            txtNom.ResetText();
            numRayon.Value = 0;
            txtPrixMin.ResetText();
            txtFrais.ResetText();
            txtInfo.ResetText();
            chkFraisLivraison02.Checked = false;
            // The handler is also called directly because assigning false to a box that is already
            // unchecked raises no CheckedChanged. That call clears the tier 2 boxes, unchecks tier
            // 3 and disables the panel.
            chkFraisLivraison02_CheckedChanged(null, null);
            chkFraisLivraison03.Checked = false;
            chkFraisLivraison03_CheckedChanged(null, null);
            lblTitre.Text = Langue.IsAnglais() ? "New fees && Delimitation" : "Nouveau frais && Délimitation";
            lblTitre.ForeColor = SystemColors.ControlText;
            zoneEnCours = null;
            isModify = false;
            qitmEnregistrer.Enabled = false;
        }
        /// <summary>
        /// Rebuilds the virtual grid. With loadFromDb false, the current lstZones is shown again
        /// without a database query.
        /// </summary>
        private void RemplirTbl(bool loadFromDb)
        {
            this.Cursor = Cursors.AppStarting;
            DgvLivraisons.Rows.Clear();
            {
                if (loadFromDb)
                {
                    // When the GetSiegeSolvariaActif flag is set, the zones for the whole group are
                    // listed instead of this branch's zones.
                    if (!Singleton.GetInstance.GetSiegeSolvariaActif)
                        lstZones = Singleton.GetInstance.GetDatabase.GetClient.GetLstZoneLivraison(succursaleSelectionner.numero, IdClient);
                    else
                        lstZones = Singleton.GetInstance.GetDatabase.GetClient.GetLstZoneLivraisonDuRegroupement();
                    // Sorting by outer radius lets each zone's lower bound follow from the one
                    // before it. Example: radii 5, 10 and 20 get RayonDe 0, 6 and 11, and are
                    // shown as 0 - 5, 6 - 10 and 11 - 20 km.
                    lstZones = lstZones.OrderBy(z => z.Rayon).ToList();
                    int rayonDe = 0;
                    foreach (var z in lstZones)
                    {
                        z.RayonDe = rayonDe;
                        rayonDe = z.Rayon + 1;
                    }
                }

                // The grid only gets a row count here; cell contents come from
                // DgvLivraisons_CellValueNeeded. The guard is needed because adding a count of
                // zero rows throws.
                if (lstZones.Count > 0)
                    DgvLivraisons.Rows.Add(lstZones.Count);
            }
            // Clearing the default selection keeps the first row from looking chosen after a
            // reload.
            DgvLivraisons.ClearSelection();
            this.Cursor = Cursors.Default;
        }
        #endregion
        #region event
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Closing goes through frmZoneLivraison_FormClosing, which handles unsaved changes.
            this.Close();
        }
        /// <summary>
        /// Answering No closes without saving. Answering Yes closes only if Enregistrer succeeds,
        /// so a failed check keeps the form open with the inputs intact.
        /// </summary>
        private void frmZoneLivraison_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string strMessage = "";
                if (Langue.IsAnglais())
                    strMessage = "Some changes have been made to the current delivery charges. Do you want to save ?";
                else
                    strMessage = "Certaines modifications ont été apporté au frais de livraison en cours. Désirez-vous enregistrer ?";
                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Same save prompt as on close. A failed save returns early, so nothing the user typed is
        /// lost.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string strMessage = "";
                if (Langue.IsAnglais())
                    strMessage = "Some changes have been made to the current delivery charges. Do you want to save ?";
                else
                    strMessage = "Certaines modifications ont été apporté au frais de livraison en cours. Désirez-vous enregistrer ?";
                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }
            ViderEcran();
        }
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Enregistrer();
        }
        /// <summary>
        /// Refresh paints the form before the database load in RemplirTbl, so the window does not
        /// appear blank while zones are fetched.
        /// </summary>
        private void frmZoneLivraison_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl(true);
        }
        /// <summary>
        /// Supplies each virtual cell from lstZones[RowIndex] by matching the column name.
        /// ColSupprimer falls to the default branch and shows the image set on the column.
        /// </summary>
        private void DgvLivraisons_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstZones.Count)
            {
                var zone = lstZones[e.RowIndex];
                switch (DgvLivraisons.Columns[e.ColumnIndex].Name)
                {
                    case "ColNom":
                        {
                            e.Value = zone.Nom;
                            break;
                        }
                    case "ColRayon":
                        {
                            // RayonDe is only set by RemplirTbl, so ranges shown here depend on
                            // the list being sorted there.
                            e.Value = zone.RayonDe.ToString() + " - " + zone.Rayon.ToString() + " km";
                            break;
                        }
                    case "ColPrixMinimum":
                        {
                            // Null amounts leave the cell blank instead of showing a zero amount.
                            if (zone.PrixMinimum.HasValue)
                                e.Value = zone.PrixMinimum.Value.ToString("C");
                            break;
                        }
                    case "ColFrais":
                        {
                            if (zone.FraisLivraison.HasValue)
                                e.Value = zone.FraisLivraison.Value.ToString("C");
                            break;
                        }
                    case "ColPrixMin02":
                        {
                            if (zone.PrixMinimum02.HasValue)
                                e.Value = zone.PrixMinimum02.Value.ToString("C");
                            break;
                        }
                    case "ColFrais02":
                        {
                            if (zone.FraisLivraison02.HasValue)
                                e.Value = zone.FraisLivraison02.Value.ToString("C");
                            break;
                        }
                    case "ColPrixMin03":
                        {
                            if (zone.PrixMinimum03.HasValue)
                                e.Value = zone.PrixMinimum03.Value.ToString("C");
                            break;
                        }
                    case "ColFrais03":
                        {
                            if (zone.FraisLivraison03.HasValue)
                                e.Value = zone.FraisLivraison03.Value.ToString("C");
                            break;
                        }
                    case "ColInfo":
                        {
                            if (zone.InformationSupplementaire != null)
                                e.Value = zone.InformationSupplementaire;
                            break;
                        }
                    default:
                        break;
                }
            }
        }
        private void DgvLivraisons_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Requiring one selected row skips header double-clicks and the case where no row is
            // selected.
            if (e.RowIndex > -1 && lstZones != null && DgvLivraisons.SelectedRows.Count == 1)
            {
                // Clears any previous edit first. The zone is then fetched again by id instead of
                // reusing the list item, so editing works on its own object.
                ViderEcran();
                zoneEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetZoneLivraison(lstZones[e.RowIndex].IdZoneLivraison);
                // Order matters: the tier 1 fee must be in its box before tier 2 is checked, and
                // the tier 2 fee before tier 3 is checked, because each CheckedChanged handler
                // refuses to check its box when the previous fee is not positive.
                txtNom.Text = zoneEnCours.Nom;
                numRayon.Value = zoneEnCours.Rayon;
                txtInfo.Text = zoneEnCours.InformationSupplementaire;
                if (zoneEnCours.PrixMinimum.HasValue)
                    txtPrixMin.Text = zoneEnCours.PrixMinimum.Value.ToString("C");
                if (zoneEnCours.FraisLivraison.HasValue)
                    txtFrais.Text = zoneEnCours.FraisLivraison.Value.ToString("C");
                // Tier 2 is only shown when its minimum is above zero. A stored tier 2 fee with a
                // zero minimum stays hidden.
                if (zoneEnCours.PrixMinimum02.HasValue && zoneEnCours.PrixMinimum02.Value > 0)
                {
                    chkFraisLivraison02.Checked = true;
                    txtPrixMin02.Text = zoneEnCours.PrixMinimum02.Value.ToString("C");
                    if (zoneEnCours.FraisLivraison02.HasValue)
                        txtFrais02.Text = zoneEnCours.FraisLivraison02.Value.ToString("C");
                }
                if (zoneEnCours.PrixMinimum03.HasValue && zoneEnCours.PrixMinimum03.Value > 0)
                {
                    chkFraisLivraison03.Checked = true;
                    txtPrixMin03.Text = zoneEnCours.PrixMinimum03.Value.ToString("C");
                    if (zoneEnCours.FraisLivraison03.HasValue)
                        txtFrais03.Text = zoneEnCours.FraisLivraison03.Value.ToString("C");
                }
                lblTitre.Text = (Langue.IsAnglais() ? "Edit " : "Modifier ") + zoneEnCours.Nom;
                lblTitre.ForeColor = Color.DarkRed;
                // Filling the inputs fired TextChangedEvent for each one. The dirty flag and Save
                // are reset afterwards, so a freshly loaded zone counts as unchanged.
                isModify = false;
                qitmEnregistrer.Enabled = false;
            }
        }
        /// <summary>
        /// The grid is read-only, but clicks are still raised, so clicking the delete column
        /// removes that row's zone.
        /// </summary>
        private void DgvLivraisons_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstZones.Count)
                switch (DgvLivraisons.Columns[e.ColumnIndex].Name)
                {
                    case "ColSupprimer":
                        {
                            string strMessage;
                            if (Langue.IsAnglais())
                                strMessage = "Do you want to remove this delivery charge and delimitation ?";
                            else
                                strMessage = "Désirez-vous supprimer ce frais et délimitation de livraison ?";
                            if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                            // The list index matches the grid row because rows are generated from
                            // lstZones in the same order.
                            Comptabilite.Client.Regroupement.Succursale.ZoneLivraison zoneASuppr = lstZones[e.RowIndex];
                            zoneASuppr.Delete();

                            // Reloading from the database rebuilds the rows and the RayonDe ranges
                            // without the deleted zone.
                            RemplirTbl(true);
                            break;
                        }
                    default:
                        break;
                }

        }
        /// <summary>
        /// Tier 2 can only be enabled after a positive tier 1 fee. Unchecking it clears both tier 2
        /// boxes and, in cascade, turns tier 3 off.
        /// </summary>
        private void chkFraisLivraison02_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFraisLivraison02.Checked)
            {
                if (Methodes.champDecimal(txtFrais.Text.Trim()) <= 0)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must add a first shipping fee first";
                    else
                        message = "Vous devez ajouter un premier frais de livraison d'abord";
                    MessageBox.Show(message, "Attention");
                    // Resetting the box raises this handler again, which then takes the unchecked
                    // path and clears tier 2 and tier 3.
                    chkFraisLivraison02.Checked = false;
                }
            }
            else
            {
                txtFrais02.ResetText();
                txtPrixMin02.ResetText();
                chkFraisLivraison03.Checked = false;
                chkFraisLivraison03_CheckedChanged(null, null);
            }
            // The panel always follows the final state of the box, including after a refusal or a
            // direct call with null arguments.
            pnlFraisLivraison02.Enabled = chkFraisLivraison02.Checked;
        }
        /// <summary>
        /// Same pattern as tier 2, but it depends on a positive tier 2 fee and has no tier below it
        /// to cascade to.
        /// </summary>
        private void chkFraisLivraison03_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFraisLivraison03.Checked)
            {
                if (Methodes.champDecimal(txtFrais02.Text.Trim()) <= 0)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must add a second shipping fee first";
                    else
                        message = "Vous devez ajouter un deuxième frais de livraison d'abord";
                    MessageBox.Show(message, "Attention");
                    chkFraisLivraison03.Checked = false;
                }
            }
            else
            {
                txtFrais03.ResetText();
                txtPrixMin03.ResetText();
            }
            pnlFraisLivraison03.Enabled = chkFraisLivraison03.Checked;
        }
        /// <summary>
        /// Modified is true only after the user edits the box since the last check. Clearing it
        /// keeps the same value from being handled again on later focus changes.
        /// </summary>
        private void txtFrais_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtFrais.Modified) return;
            txtFrais.Modified = false;
            // With no positive first fee, the extra tiers are switched off. The direct calls cover
            // boxes that were already unchecked, which raise no event.
            if (Methodes.champDecimal(txtFrais.Text.Trim()) <= 0)
            {
                chkFraisLivraison02.Checked = false;
                chkFraisLivraison02_CheckedChanged(null, null);
                chkFraisLivraison03.Checked = false;
                chkFraisLivraison03_CheckedChanged(null, null);
            }
        }
        private void txtFrais02_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtFrais02.Modified) return;
            txtFrais02.Modified = false;
            // A zero second fee turns tier 3 off. A positive one with no minimum only shows a
            // warning; the value is kept and focus moves on.
            if (Methodes.champDecimal(txtFrais02.Text.Trim()) <= 0)
            {
                chkFraisLivraison03.Checked = false;
                chkFraisLivraison03_CheckedChanged(null, null);
            }
            else
            {
                if (Methodes.champDecimal(txtPrixMin02.Text.Trim()) <= 0)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must have a minimum order price to be able to use this delivery fee";
                    else
                        message = "Vous devez avoir un prix minimum à la commande pour pouvoir utiliser ce frais de livraison";
                    MessageBox.Show(message, "Attention");
                }
            }
        }
        private void txtPrixMin02_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtPrixMin02.Modified) return;
            txtPrixMin02.Modified = false;
            // Warns only; validation is not cancelled. At save time, Enregistrer refuses this
            // ordering only when a second fee is set.
            if (Methodes.champDecimal(txtPrixMin02.Text.Trim()) <= Methodes.champDecimal(txtPrixMin.Text.Trim()))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "The minimum order price must be greater than " + Methodes.champDecimal(txtPrixMin.Text.Trim()).ToString("C");
                else
                    message = "Le prix minimum de la commande doit être supérieur à " + Methodes.champDecimal(txtPrixMin.Text.Trim()).ToString("C");
                MessageBox.Show(message, "Attention");
            }
        }
        private void txtPrixMin03_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtPrixMin03.Modified) return;
            txtPrixMin03.Modified = false;
            // Compared with the second minimum, matching the tier 3 check in Enregistrer; like the
            // other warnings it does not block focus.
            if (Methodes.champDecimal(txtPrixMin03.Text.Trim()) <= Methodes.champDecimal(txtPrixMin02.Text.Trim()))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "The minimum order price must be greater than " + Methodes.champDecimal(txtPrixMin02.Text.Trim()).ToString("C");
                else
                    message = "Le prix minimum de la commande doit être supérieur à " + Methodes.champDecimal(txtPrixMin02.Text.Trim()).ToString("C");
                MessageBox.Show(message, "Attention");
            }
        }
        private void txtFrais03_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtFrais03.Modified) return;
            txtFrais03.Modified = false;
            // Warns only when a fee is entered with no minimum; a zero fee with no minimum is
            // accepted silently.
            if (Methodes.champDecimal(txtFrais03.Text.Trim()) > 0 && Methodes.champDecimal(txtPrixMin03.Text.Trim()) <= 0)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You must have a minimum order price to be able to use this delivery fee";
                else
                    message = "Vous devez avoir un prix minimum à la commande pour pouvoir utiliser ce frais de livraison";
                MessageBox.Show(message, "Attention");
            }
        }
        #endregion
    }
}
