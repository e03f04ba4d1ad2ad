/*
 * Edits one product option combination: the inventory product it is linked to, its cost, price and
 * weight, its online images and their order, its characteristics, and an optional delayed online
 * sale date. The constructor keeps the combination, switches labels to English when needed, and
 * Chargement fills every control from it. Linking a product through txtProduit_Validating copies
 * cost, price and weight from that product and locks those fields; an empty or unknown product
 * number unlinks and unlocks them. Enregistrer checks the fields, writes them onto the combination
 * and calls its Update, while images, image order and characteristics are written at once by their
 * own handlers and dialogs. The caracteristiques list backs the virtual-mode grid and is refilled
 * by RemplirTblCaracteristique after every change.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmCombinaison : QRibbonForm
    {
        /// <summary>
        /// The combination being edited. Every loader reads its ids and values, and Enregistrer
        /// writes the edited values back onto this object before calling its Update.
        /// </summary>
        private Entites.Produit.Option.Combinaison combinaison;
        /// <summary>
        /// Data behind dgvCaracteristique in virtual mode: list index i is grid row i. The grid's
        /// row count is always set from this list's Count, so the two must be refreshed together.
        /// </summary>
        private List<Entites.Produit.Option.Combinaison.Caracteristique> caracteristiques;
        /// <summary>
        /// True once any tracked control changed after loading or after the last successful save.
        /// FormClosing reads it to decide whether to offer saving.
        /// </summary>
        private bool isModify;

        public frmCombinaison(Entites.Produit.Option.Combinaison combinaison)
        {
            // Must run first so that every control exists before the steps below use them.
            InitializeComponent();
            // Stored before ChargerTraduction and Chargement, because Chargement reads the
            // combination from start to end.
            this.combinaison = combinaison;
            ChargerTraduction();
            Chargement();
        }

        #region Méthode
        /// <summary>
        /// Only replaces texts when the interface is English. In French the designer texts stay as
        /// they are, so a new control needs its French text in the designer and its English text
        /// here.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Combination";
                label1.Text = "Combination : ";
                label2.Text = "Product";
                label9.Text = "* Limit of one image per combination (Shopify limit)";
                label3.Text = "Cost";
                label4.Text = "Price";
                label5.Text = "Weight";
                btnAjouterImage.Text = "Add";
                mnuSupprimerPhoto.Text = "Remove";
                lblOrdreEnregistre.Text = "Order saved";
                chkRetarderVenteEnLigne.Text = "Delay online sale";
                label10.Text = "Characteristic";
                btnAjouterCaracteristique.Text = "Add characteristic / filter";
                ColCaracteristique.HeaderText = "Characteristic";
                ColValeurFrCarac.HeaderText = "French value";
                ColValeurAnCarac.HeaderText = "English value";
                label35.Text = "Effective date online";
                btnImporterCaracteristique.Text = "Import master product characteristics";
            }
        }

        private void Chargement()
        {
            var evenementcontrol = new EvenementControle(this);
            evenementcontrol.ActiverEntree(txtProduit, txtCout, txtPrix, txtPoid, cmbPoid);

            // Setting a date and then clearing the text box leaves the picker blank. Enregistrer
            // tests txtDate.Text, so no date is stored unless a loaded value or the user fills it.
            dtpDateEnVigueurEnLigne.Date = DateTime.Now;
            dtpDateEnVigueurEnLigne.txtDate.ResetText();

            // These handlers are attached before the fields are filled below, so loading itself
            // marks the form modified. The last two lines of Chargement reset isModify and the
            // save item to undo that.
            txtProduit.TextChanged += TextChangedEvent;
            txtCout.TextChanged += TextChangedEvent;
            txtPrix.TextChanged += TextChangedEvent;
            txtPoid.TextChanged += TextChangedEvent;
            chkRetarderVenteEnLigne.CheckedChanged += TextChangedEvent;
            dtpDateEnVigueurEnLigne.txtDate.TextChanged += TextChangedEvent;
            // Cost and price are reformatted as money when focus leaves them, in addition to the
            // TextChanged tracking above.
            txtCout.Validating += TextValidatingMoneyEvent;
            txtPrix.Validating += TextValidatingMoneyEvent;

            // The delay option and its date panel stay hidden (designer default) unless this
            // singleton flag is set.
            if (Singleton.GetInstance.GetSiegeSolvariaActif)
            {
                chkRetarderVenteEnLigne.Visible = true;
                pnlEntreEnVigueurEnLigne.Visible = true;
            }

            // Data source for the weight unit list. Column ID holds the enum value as int and
            // Description holds the enum itself, which displays through its text.
            DataTable dtbPoid = new DataTable();
            dtbPoid.Columns.Add("ID", typeof(int));
            dtbPoid.Columns.Add("Description");
            // Row with ID -1 and an empty text stands for "no unit". Enregistrer turns -1 back
            // into a null unit.
            dtbPoid.Rows.Add(-1, string.Empty);
            foreach (var mesure in Enum.GetValues(typeof(Entites.Produit.MesurePoid)).Cast<Entites.Produit.MesurePoid>())
            {
                dtbPoid.Rows.Add((int)mesure, mesure);
            }
            cmbPoid.ValueMember = "ID";
            cmbPoid.DisplayMember = "Description";
            cmbPoid.DataSource = dtbPoid;
            // Starts with nothing selected. A stored or product unit, if any, is selected further
            // down.
            cmbPoid.SelectedIndex = -1;

            // Builds the heading by joining up to three sub-option names with " / " and skipping
            // blank ones. Example: "Rouge", "", "Grand" gives "Rouge / Grand"; "", "", "Grand"
            // gives "Grand". When all three are blank, the first value is kept as it is.
            string sTemp;
            if (Langue.IsAnglais())
            {
                sTemp = combinaison.SousOption01An;
                // When the text so far is blank, the second name replaces it instead of being
                // appended, so the heading never starts with " / ".
                if (!string.IsNullOrWhiteSpace(combinaison.SousOption02An) && !string.IsNullOrWhiteSpace(sTemp))
                    sTemp += " / " + combinaison.SousOption02An;
                else if (!string.IsNullOrWhiteSpace(combinaison.SousOption02An))
                    sTemp = combinaison.SousOption02An;

                if (!string.IsNullOrWhiteSpace(combinaison.SousOption03An) && !string.IsNullOrWhiteSpace(sTemp))
                    sTemp += " / " + combinaison.SousOption03An;
                else if (!string.IsNullOrWhiteSpace(combinaison.SousOption03An))
                    sTemp = combinaison.SousOption03An;

            }
            else
            {
                // French names, with the same joining rule as the English branch.
                sTemp = combinaison.SousOption01Fr;
                if (!string.IsNullOrWhiteSpace(combinaison.SousOption02Fr) && !string.IsNullOrWhiteSpace(sTemp))
                    sTemp += " / " + combinaison.SousOption02Fr;
                else if (!string.IsNullOrWhiteSpace(combinaison.SousOption02Fr))
                    sTemp = combinaison.SousOption02Fr;
                
                if (!string.IsNullOrWhiteSpace(combinaison.SousOption03Fr) && !string.IsNullOrWhiteSpace(sTemp))
                    sTemp += " / " + combinaison.SousOption03Fr;
                else if (!string.IsNullOrWhiteSpace(combinaison.SousOption03Fr))
                    sTemp = combinaison.SousOption03Fr;
            }
            lblCombinaison.Text = sTemp;

            // Loads the images already attached to this combination.
            RafraichirListViewImage();

            var parametre = new Parametre.ParametreEnLigne();
            // The one-image-per-combination note only shows when multiple images per variant are
            // not enabled in the online settings.
            label9.Visible = !parametre.MultiImageVariant;

            // With characteristics turned off, their controls are hidden and the form shrinks to
            // 809 by 320, which leaves out the area below the image list.
            if (!parametre.CaracteristiqueActif)
            {
                label10.Visible = false;
                btnAjouterCaracteristique.Visible = false;
                dgvCaracteristique.Visible = false;
                this.Size = new Size(809, 320);
            }

            // A linked product has an id above 0. An id of 0 or null means unlinked, which is also
            // what Enregistrer stores when no product is found.
            if (combinaison.IdProduit != null && combinaison.IdProduit.Value > 0)
            {
                Entites.Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(combinaison.IdProduit.Value, null, null);
                txtProduit.Text = produit.numero;
                // txtProduit_Validating returns at once unless Modified is true, so the flag is
                // set by hand before calling it with null arguments.
                txtProduit.Modified = true;
                // Refills cost, price and weight from the product rather than from the
                // combination's stored values, and locks them. The handle is not created yet
                // during construction, so the delayed-sale prompts inside are skipped.
                txtProduit_Validating(null, null);
            }
            else
            {
                // Unlinked: stored values are shown, money in currency format with two decimals
                // ("C2") and weight as a plain number with two decimals ("N2").
                txtCout.Text = combinaison.Cout.ToString("C2");
                txtPrix.Text = combinaison.Prix.ToString("C2");
                if (combinaison.Poid != null)
                    txtPoid.Text = combinaison.Poid.Value.ToString("N2");
                if (combinaison.UniteMesurePoid != null)
                    cmbPoid.SelectedValue = (int)combinaison.UniteMesurePoid.Value;
            }
            // The handler is detached while the stored state is applied, so its checks (product
            // required, not yet synced) cannot reject or alter the saved setting during loading.
            chkRetarderVenteEnLigne.CheckedChanged -= chkRetarderVenteEnLigne_CheckedChanged;
            chkRetarderVenteEnLigne.Checked = combinaison.RetarderSynchro;
            // The date is only editable while the delay is checked.
            dtpDateEnVigueurEnLigne.Enabled = chkRetarderVenteEnLigne.Checked;
            // A stored date is shown only when the delay is on. Otherwise the picker stays blank,
            // so saving again stores no date.
            if(combinaison.DateEnVigueurEnLigne != null && chkRetarderVenteEnLigne.Checked)
                dtpDateEnVigueurEnLigne.Date = combinaison.DateEnVigueurEnLigne.Value;
            chkRetarderVenteEnLigne.CheckedChanged += chkRetarderVenteEnLigne_CheckedChanged;


            // Fills caracteristiques and sizes the grid before it first asks for cell values.
            RemplirTblCaracteristique();

            // Clears the modified state caused by filling the controls above, so opening and
            // closing without edits does not prompt.
            isModify = false;
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// Shared by the text boxes, the checkbox and the date text box, so sender is cast to
        /// Control. It also clears the error colour that Enregistrer or txtProduit_Validating set.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            qitmEnregistrer.Enabled = true;
            isModify = true;
        }

        /// <summary>
        /// Runs on leaving cost or price. It does nothing unless the text was edited since the last
        /// pass, so tabbing through does not reformat.
        /// </summary>
        private void TextValidatingMoneyEvent(object sender, CancelEventArgs e)
        {
            TextBox txtMoney = sender as TextBox;
            // Also avoids reparsing text that this method itself has just written.
            if (!txtMoney.Modified)
                return;

            txtMoney.Modified = false;

            // The parsed amount is clamped to zero and shown in the current culture's currency
            // format with two decimals. Example: a parsed -3 becomes 0 and is shown as zero
            // currency.
            decimal amount = Methodes.champDecimal(txtMoney.Text.Trim());
            if (amount < 0)
                amount = 0;
            txtMoney.Text = amount.ToString("C2");
        }

        /// <summary>
        /// Fields are disabled while a product is linked because their values then come from that
        /// product.
        /// </summary>
        private void EnabledState(bool state)
        {
            txtCout.Enabled = state;
            txtPrix.Enabled = state;
            txtPoid.Enabled = state;
            cmbPoid.Enabled = state;
        }

        /// <summary>
        /// Used when the product link is rejected or removed. The reset texts fire
        /// TextChangedEvent, so the form counts as modified.
        /// </summary>
        private void ViderChamp()
        {
            txtCout.ResetText();
            txtPrix.ResetText();
            txtPoid.ResetText();
            cmbPoid.SelectedIndex = -1;
            lblSynchro.Visible = false;
            // Unchecking runs chkRetarderVenteEnLigne_CheckedChanged, which disables and clears
            // the date picker.
            chkRetarderVenteEnLigne.Checked = false;
        }

        /// <summary>
        /// Returns false and highlights the first invalid field, or writes everything onto the
        /// combination, calls Update and returns true. Callers rely on this result to keep the form
        /// open or to clear the modified state.
        /// </summary>
        private bool Enregistrer()
        {
            decimal cout = Methodes.champDecimal(txtCout.Text.Trim());
            decimal prix = Methodes.champDecimal(txtPrix.Text.Trim());
            decimal poid = Methodes.champDecimal(txtPoid.Text.Trim());
            Entites.Produit.MesurePoid? mesurePoid = null;
            // No selection or the -1 "no unit" row both give a null unit.
            if (cmbPoid.SelectedValue != null && Convert.ToInt32(cmbPoid.SelectedValue) != -1)
                mesurePoid = (Entites.Produit.MesurePoid)Convert.ToInt32(cmbPoid.SelectedValue);

            // Cost is checked before price, so only one field is flagged at a time. Both must be
            // above zero, while weight is not checked.
            if (cout <= 0)
            {
                txtCout.BackColor = Util.GetCouleurTextbox;
                txtCout.Focus();
                txtCout.SelectAll();
                return false;
            }
            else if (prix <= 0)
            {
                txtPrix.BackColor = Util.GetCouleurTextbox;
                txtPrix.Focus();
                txtPrix.SelectAll();
                return false;
            }
            else
            {
                // The product is looked up again by the number in the box. A blank or unknown
                // number stores IdProduit 0, which Chargement treats as unlinked.
                Entites.Produit produit = null;
                if(!string.IsNullOrWhiteSpace(txtProduit.Text))
                    produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim(), null, null);
                combinaison.IdProduit = produit != null ? produit.id : 0;
                combinaison.Cout = cout;
                combinaison.Prix = prix;
                combinaison.Poid = poid;
                combinaison.UniteMesurePoid = mesurePoid;
                combinaison.RetarderSynchro = chkRetarderVenteEnLigne.Checked;
                // A date is saved only when the picker shows text and its date is not 1/1/0001.
                // Otherwise it is null. Unchecking the delay clears the text, so an unchecked
                // delay always saves no date.
                if (!string.IsNullOrWhiteSpace(dtpDateEnVigueurEnLigne.txtDate.Text) && dtpDateEnVigueurEnLigne.Date.Date != new DateTime(1, 1, 1).Date)
                    combinaison.DateEnVigueurEnLigne = dtpDateEnVigueurEnLigne.Date;
                else combinaison.DateEnVigueurEnLigne = null;

                // Called only after every property above is set, so the save sees the complete
                // edit.
                combinaison.Update();
                return true;
            }
        }

        /// <summary>
        /// Rebuilds the image list from the database. The ListView items and the ImageList are
        /// cleared together because each item points to its picture by position (Images.Count - 1
        /// at the time it was added).
        /// </summary>
        private void RafraichirListViewImage()
        {
            // Each item's Tag holds the image id, which removal, double-click and drag reordering
            // read back.
            lstViewImgEnLigne.Items.Clear();
            lstViewImgEnLigne.BorderStyle = BorderStyle.FixedSingle;
            imgLstPhotoEnLigne.Images.Clear();

            foreach (Entites.Image image in Singleton.GetInstance.GetDatabase.GetImage.GetLstImageEnLigneParCombinaison(combinaison.IdSousOption01, combinaison.IdSousOption02, combinaison.IdSousOption03, null, null))
            {
                // Stored bytes are decoded into a thumbnail. URL images get a generic icon. Images
                // of any other type are left out.
                if (image.TypeDeImage == Entites.Image.TypeImage.blob)
                {
                    using (MemoryStream mem = new MemoryStream(image.ByteImage))
                    {
                        imgLstPhotoEnLigne.Images.Add(System.Drawing.Image.FromStream(mem));
                        // Item text is the order number in parentheses followed by the alt text.
                        // Example: Ordre 2 and AltText "Front" give "(2)Front".
                        ListViewItem lwi = new ListViewItem(
                                                "(" + image.Ordre.ToString() + ")" + image.AltText,
                                                imgLstPhotoEnLigne.Images.Count - 1)
                        {
                            Tag = image.IdImage,
                        };
                        lstViewImgEnLigne.Items.Add(lwi);
                    }
                }
                else if (image.TypeDeImage == Entites.Image.TypeImage.url)
                {
                    // URL images show their address as the item text, with no order prefix.
                    imgLstPhotoEnLigne.Images.Add(Properties.Resources.addon_domains_png_32x32);
                    ListViewItem lwi = new ListViewItem(
                                            image.URL,
                                            imgLstPhotoEnLigne.Images.Count - 1)
                    {
                        Tag = image.IdImage,
                    };
                    lstViewImgEnLigne.Items.Add(lwi);
                }
            }

            // The border only marks an empty list and is removed once it has items.
            if (lstViewImgEnLigne.Items.Count > 0)
                lstViewImgEnLigne.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Reloads the characteristics and sizes the virtual grid to match. Existing rows are
        /// removed first, so the grid never shows rows beyond the new list.
        /// </summary>
        private void RemplirTblCaracteristique()
        {
            dgvCaracteristique.Rows.Clear();
            // With the merchant online mode the per-combination query is used, in any other mode
            // the grouping query.
            if (Singleton.GetInstance.Parametre.EnLigne == Parametre.VentesEnLigne.parLeMarchand)
            {
                caracteristiques = Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesParCombinaisonPourAffichage(combinaison);
            }
            else
            {
                caracteristiques = Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesParCombinaisonPourAffichageRegroupement(combinaison);
            }

            // Rows.Add(int) throws for a count of zero, hence the guard. Empty rows are created
            // and their texts come from dgvCaracteristique_CellValueNeeded.
            if (caracteristiques.Count > 0)
            {
                dgvCaracteristique.Rows.Add(caracteristiques.Count);
            }
            // Leaves no row highlighted after a reload.
            dgvCaracteristique.ClearSelection();
        }
        #endregion

        #region Event
        /// <summary>
        /// Closing goes through frmCombinaison_FormClosing, which offers to save pending edits.
        /// </summary>
        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Explains in the current language why a product link is needed to manage this
        /// combination's inventory.
        /// </summary>
        private void btnHelpProduit_Click(object sender, EventArgs e)
        {
            string sMsg;
            string sTitre;

            if (Langue.IsAnglais())
            {
                sTitre = "Manage the inventory";
                sMsg = "If you wish to manage the inventory of this combination, you must associate it with an existing product in your inventory.";
            }
            else
            {
                sTitre = "Gérer l'inventaire";
                sMsg = "Si vous désirez gérer l'inventaire de cette combinaison, vous devez l'associer à un produit existant dans votre inventaire.";
            }

            MessageBox.Show(sMsg, 
                sTitre, 
                MessageBoxButtons.OK, 
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// Resolves the typed number to a product and fills cost, price and weight from it, or
        /// unlinks on failure. Chargement and btnRechercherProduit_Click also call it directly with
        /// null arguments after setting Modified.
        /// </summary>
        private void txtProduit_Validating(object sender, CancelEventArgs e)
        {
            // Skips unedited text, so leaving the field without changes keeps the current link and
            // values.
            if (!txtProduit.Modified)
                return;

            txtProduit.Modified = false;
            Entites.Stock stock = null;
            Entites.Produit produit = null;

            // The lookup can return a Produit, a Stock or null.
            var infoproduit = Methodes.GetProduitStock(txtProduit.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, false, false);

            if (infoproduit == null)
            {
                // Only non-blank text is coloured, so clearing the box is a plain unlink rather
                // than an error. In both cases fields are cleared and re-enabled.
                if (!string.IsNullOrWhiteSpace(txtProduit.Text))
                    txtProduit.BackColor = Util.GetCouleurTextbox;
                txtProduit.Focus();
                txtProduit.SelectAll();
                lblProduit.ResetText();
                ViderChamp();
                EnabledState(true);
                return;
            }
            else
            {
                // Exact type comparisons: any other returned type leaves both variables null and
                // is handled as not found below.
                if (infoproduit.GetType() == typeof(Entites.Produit))
                    produit = (Entites.Produit)infoproduit;
                else if (infoproduit.GetType() == typeof(Entites.Stock))
                    stock = (Entites.Stock)infoproduit;
            }

            // A stock record is turned into its product. The stock itself is kept and later
            // supplies the cost and price.
            if (produit == null && stock != null)
                produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stock.id, null, null);

            if (produit == null)
            {
                if (!string.IsNullOrWhiteSpace(txtProduit.Text))
                    txtProduit.BackColor = Util.GetCouleurTextbox;
                txtProduit.Focus();
                txtProduit.SelectAll();
                lblProduit.ResetText();
                ViderChamp();
                EnabledState(true);
                return;
            }
            else
            {
                // A product already sold online on its own must be confirmed. Yes turns off its
                // individual online sale at once, before any save; No clears the box and the
                // fields, so the combination stays unlinked.
                if (Singleton.GetInstance.GetDatabase.GetProduit.SeVendEnLigne(produit.id))
                {
                    string sMsgSeVendEnLigne;
                    if (Langue.IsAnglais())
                        sMsgSeVendEnLigne = "This product is currently sold online individually. You cannot offer a product both as a standalone item and as an option for another product. If you choose to add it as an option, the standalone item will be automatically removed from your Shopify store on the next sync. Do you wish to continue ?";
                    else sMsgSeVendEnLigne = "Ce produit est actuellement vendu en ligne à l'unité. Vous ne pouvez pas proposer un produit à la fois sous forme d'article individuel et sous forme d'option d'un autre produit. Si vous décidez de l'ajouter comme option, l'article individuel sera automatiquement retiré de votre boutique Shopify lors de la prochaine synchronisation. Désirez-vous continuer ?";

                    if (MessageBox.Show(sMsgSeVendEnLigne, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        Singleton.GetInstance.GetDatabase.GetProduit.DesactiverLaVenteEnLigne(produit.id);

                        if (Langue.IsAnglais())
                            sMsgSeVendEnLigne = "Individual product deactivated from online store.";
                        else sMsgSeVendEnLigne = "Produit individuel désactivé de la vente en ligne.";
                        MessageBox.Show(sMsgSeVendEnLigne, "Attention");
                    }
                    else
                    {
                        txtProduit.ResetText();
                        lblProduit.ResetText();
                        ViderChamp();
                        EnabledState(true);
                        return;
                    }
                }

                // The category decides where the cost comes from, further down.
                Entites.Categories cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produit.categorie, null, null);

                // Without a stock from the lookup, the product's latest stock record is used.
                if (stock == null)
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produit.id, null, null);

                // Replaces whatever was typed with the product's own number.
                txtProduit.Text = produit.numero;
                lblProduit.Text = Langue.IsAnglais() ? produit.descriptionAn : produit.descriptionFr;
                // Categories in reserveQteDisponible mode use the product's average cost; every
                // other mode uses the purchase cost of the chosen stock record.
                txtCout.Text = (cat.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible ? produit.coutMoyen : stock.coutAchat).ToString("C2");
                // The price always comes from the stock record's retail price.
                txtPrix.Text = stock.PrixDetail.ToString("C2");
                if (produit.Poid != null)
                    txtPoid.Text = produit.Poid.Value.ToString("N2");
                if (produit.UniteMesurePoid != null)
                    cmbPoid.SelectedValue = (int)produit.UniteMesurePoid.Value;

                if (Langue.IsAnglais())
                    lblSynchro.Text = "* The cost, price and weight are synchronized with the product " + produit.numero;
                else
                    lblSynchro.Text = "* Le coût, prix et poid sont synchronisés avec le produit " + produit.numero;
                lblSynchro.Visible = true;

                // Locked while linked. ViderChamp and EnabledState(true) on the failure paths undo
                // this.
                EnabledState(false);

                // During construction the handle does not exist yet, so the delay prompts below
                // only appear when the user links a product, not when an already linked
                // combination is loaded.
                if (IsHandleCreated)//Form existe au moment de cet event...
                {
                    if (Singleton.GetInstance.GetSiegeSolvariaActif)
                    {
                        // Only offered when the delay is not already on, and only when the master
                        // product itself delays its online sale.
                        if(!chkRetarderVenteEnLigne.Checked)
                        {
                            //Verfication si le produit maître retarde la vente éventuellement
                            if (combinaison.RetarderLaSynchroProduitMaitre())
                            {
                                string inputRetarderVente;
                                if(Langue.IsAnglais())
                                    inputRetarderVente = "Would you like to delay the online sale of this combination ?";
                                else inputRetarderVente = "Désirez-vous retarder la vente en ligne de cette combinaison ?";
                                if (MessageBox.Show(inputRetarderVente, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    // Checking the box runs
                                    // chkRetarderVenteEnLigne_CheckedChanged, which enables the
                                    // date picker so the master product's date can be placed in
                                    // it.
                                    chkRetarderVenteEnLigne.Checked = true;
                                    //Voir s'il y a une date d'entré en vigueur
                                    DateTime? dateEnVigueur = combinaison.GetDateEnVigueurEnLigneProduitMaitre();
                                    if (dateEnVigueur != null)
                                    {
                                        if (Langue.IsAnglais())
                                            inputRetarderVente = "Do you want to save the effective date online of the master product in this combination ("+dateEnVigueur.Value.ToLongDateString()+") ?";
                                        else inputRetarderVente = "Désirez-vous enregistrer la date en vigueur en ligne du produit maître dans cette combinaison ("+ dateEnVigueur.Value.ToLongDateString() + ") ?";
                                        // The master date is copied only after a second
                                        // confirmation. Otherwise the picker stays as it was.
                                        if (MessageBox.Show(inputRetarderVente, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                            dtpDateEnVigueurEnLigne.Date = dateEnVigueur.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Weight is clamped to zero and shown with two decimals in the current culture. Example: a
        /// parsed 1.5 is shown as 1.50.
        /// </summary>
        private void txtPoid_Validating(object sender, CancelEventArgs e)
        {
            if (!txtPoid.Modified)
                return;

            txtPoid.Modified = false;
            // Same edited-only guard and clamping as the money fields, but without a currency
            // sign.
            decimal poid = Methodes.champDecimal(txtPoid.Text.Trim());
            if (poid < 0)
                poid = 0;
            txtPoid.Text = poid.ToString("N2");
        }

        /// <summary>
        /// The unit list has no TextChanged tracking, so this marks the edit. It also fires while
        /// Chargement binds and selects values, which the reset at the end of Chargement undoes.
        /// </summary>
        private void cmbPoid_SelectedIndexChanged(object sender, EventArgs e)
        {
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Opens the search window modally and then takes the same path as typing a number by hand.
        /// </summary>
        private void btnRechercherProduit_Click(object sender, EventArgs e)
        {
            frmRechercheInv3 frmrecherche = new frmRechercheInv3(null, false, false, false);
            frmrecherche.ShowDialog();

            // Nothing changes when the search closes without a selection.
            if (frmrecherche.ProduitSelectionne != null)
            {
                txtProduit.Text = frmrecherche.ProduitSelectionne.CodeProduit;
                txtProduit.Modified = true;
                txtProduit_Validating(null, null);
            }
        }

        /// <summary>
        /// With pending edits the user may save first. Yes with a failed check cancels the close so
        /// the highlighted field can be fixed; No closes and keeps nothing.
        /// </summary>
        private void frmCombinaison_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string msg;
                //Vous avez effectué des modifications. Désirez-vous enregistrer ?
                if (Langue.IsAnglais())
                    msg = "Some changes have been made to the current combination. Do you want to save?";
                else msg = "Certaines modifications ont été apporté à la combinaison en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // Closing the form by any route passes here, including the Close in
                    // qitmQuit_MenuItemActivated.
                    if (!Enregistrer())
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The modified state is cleared only after a successful save, so a failed check keeps the
        /// save item enabled.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (Enregistrer())
            {
                // Stops the closing prompt for changes already saved.
                isModify = false;
                qitmEnregistrer.Enabled = false;
            }
        }

        private void btnAjouterImage_Click(object sender, EventArgs e)
        {
            // The dialog gets the combination and the current number of images. The list is
            // reloaded after it closes, whatever was done there.
            frmSelectionnerImage frmSelectionnerImage = new frmSelectionnerImage(combinaison, lstViewImgEnLigne.Items.Count);
            frmSelectionnerImage.ShowDialog();
            RafraichirListViewImage();
        }

        /// <summary>
        /// Detaches the selected image from the combination after confirmation. The item is removed
        /// from the view without a reload, so the order numbers in the remaining texts stay as
        /// loaded.
        /// </summary>
        private void mnuSupprimerPhoto_Click(object sender, EventArgs e)
        {
            string msg;
            if (Langue.IsAnglais())
                msg = "Do you want to remove this image from the combination?";
            else msg = "Désirez-vous retirer cette image de la combinaison?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // The menu is only shown by lstViewImgEnLigne_MouseClick when exactly one item is
            // selected.
            ListViewItem lvi = lstViewImgEnLigne.SelectedItems[0];
            if (lvi.Tag != null)
                combinaison.DeleteImage(Convert.ToInt32(lvi.Tag));

            // Only the ListView item is removed; its picture stays in the ImageList until the next
            // refresh.
            lstViewImgEnLigne.Items.Remove(lvi);
        }

        private void lstViewImgEnLigne_MouseClick(object sender, MouseEventArgs e)
        {
            // A single right click with exactly one selected item shows the remove menu at the
            // pointer. The menu is not bound to the list, so this is the only way it opens.
            if (e.Clicks == 1 && e.Button == MouseButtons.Right)
            {
                if (lstViewImgEnLigne.SelectedItems.Count == 1)
                {
                    contextMenuStrip2.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// The dialog creates a characteristic for this combination, and the grid is reloaded
        /// afterwards, whatever the dialog did.
        /// </summary>
        private void btnAjouterCaracteristique_Click(object sender, EventArgs e)
        {
            frmInputCaracteristiqueProduit frmInput = new frmInputCaracteristiqueProduit(combinaison, frmInputCaracteristiqueProduit.Action.creerPourCombinaison);
            frmInput.ShowDialog();
            RemplirTblCaracteristique();
        }

        /// <summary>
        /// Supplies cell texts for the virtual grid from caracteristiques, row by row. The delete
        /// column is not handled, so it keeps the image set in the designer.
        /// </summary>
        private void dgvCaracteristique_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips header cells (-1) and any index beyond the current list.
            if (e.RowIndex <= -1 || e.RowIndex >= caracteristiques.Count)
                return;

            var caracteristique = caracteristiques[e.RowIndex];

            // The English or French characteristic name follows the interface language; the two
            // value columns always show both languages.
            switch (dgvCaracteristique.Columns[e.ColumnIndex].Name)
            {
                case "ColCaracteristique":
                    e.Value = Langue.IsAnglais() ? caracteristique.CaracteristiqueAnToString : caracteristique.CaracteristiqueFrToString;
                    break;
                case "ColValeurFrCarac":
                    e.Value = caracteristique.NomFr;
                    break;
                case "ColValeurAnCarac":
                    e.Value = caracteristique.NomAn;
                    break;
            }
        }

        /// <summary>
        /// Double-clicking a data row opens the edit dialog for that characteristic, then the grid
        /// is reloaded.
        /// </summary>
        private void dgvCaracteristique_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= caracteristiques.Count)
                return;

            Entites.Produit.Option.Combinaison.Caracteristique caracteristique = caracteristiques[e.RowIndex];
            frmInputCaracteristiqueProduit inputCaracteristique
                = new frmInputCaracteristiqueProduit(combinaison, caracteristique, frmInputCaracteristiqueProduit.Action.modifierPourCombinaison);
            inputCaracteristique.ShowDialog();
            RemplirTblCaracteristique();
        }

        /// <summary>
        /// Only a click in the delete column removes a characteristic, after confirmation. The name
        /// in the question follows the interface language.
        /// </summary>
        private void dgvCaracteristique_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= caracteristiques.Count)
                return;

            // Clicks in any other column do nothing here; editing happens on double-click.
            if (dgvCaracteristique.Columns[e.ColumnIndex].Name != "ColSupprimerCaracteristique")
                return;

            Entites.Produit.Option.Combinaison.Caracteristique caracteristique = caracteristiques[e.RowIndex];
            string msg;
            if (Langue.IsAnglais())
                msg = $"Do you want to remove the characteristic {caracteristique.NomAn} ?";
            else msg = $"Désirez-vous supprimer la caractéristique {caracteristique.NomFr} ?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Deleting leaves a gap in the order numbers, so the remaining characteristics of the
            // combination are renumbered before the reload.
            caracteristique.Delete();
            Entites.Singleton.GetInstance.GetDatabase.GetProduit.ResequencerOrdreCombinaisonCaracteristique(combinaison); // Resequencer l'ordre
            RemplirTblCaracteristique();
        }

        /// <summary>
        /// The dragged ListViewItem itself is the drag data; DragDrop reads it back by type. Only a
        /// move is offered.
        /// </summary>
        private void lstViewImgEnLigne_ItemDrag(object sender, ItemDragEventArgs e)
        {
            lstViewImgEnLigne.DoDragDrop(e.Item, DragDropEffects.Move);
        }
        /// <summary>
        /// Accepts whatever the source allows, which here is Move.
        /// </summary>
        private void lstViewImgEnLigne_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        private void lstViewImgEnLigne_DragOver(object sender, DragEventArgs e)
        {
            // Retrieve the client coordinates of the mouse position.
            Point targetPoint = lstViewImgEnLigne.PointToClient(new Point(e.X, e.Y));

            // Retrieve the index of the item closest to the mouse pointer.
            int targetIndex = lstViewImgEnLigne.InsertionMark.NearestIndex(targetPoint);
            // Confirm that the mouse pointer is not over the dragged item.
            if (targetIndex > -1)
            {
                // Determine whether the mouse pointer is to the left or
                // the right of the midpoint of the closest item and set
                // the InsertionMark.AppearsAfterItem property accordingly.
                Rectangle itemBounds = lstViewImgEnLigne.GetItemRect(targetIndex);
                // Example: bounds with Left 100 and Width 96 have their midpoint at 148; a pointer
                // at X 150 puts the mark after the item, one at X 140 before it.
                if (targetPoint.X > itemBounds.Left + (itemBounds.Width / 2))
                {
                    lstViewImgEnLigne.InsertionMark.AppearsAfterItem = true;
                }
                else
                {
                    lstViewImgEnLigne.InsertionMark.AppearsAfterItem = false;
                }
            }

            // Set the location of the insertion mark. If the mouse is
            // over the dragged item, the targetIndex value is -1 and
            // the insertion mark disappears.
            lstViewImgEnLigne.InsertionMark.Index = targetIndex;
        }

        /// <summary>
        /// Hides the mark when the pointer leaves, so a later drop with no mark is ignored by
        /// lstViewImgEnLigne_DragDrop.
        /// </summary>
        private void lstViewImgEnLigne_DragLeave(object sender, EventArgs e)
        {
            lstViewImgEnLigne.InsertionMark.Index = -1;
        }

        /// <summary>
        /// Moves the item in the list, then writes the new order of every image to the database at
        /// once. This does not go through Enregistrer and does not set isModify. The "(n)" prefixes
        /// in the item texts keep their old numbers until the list is refreshed.
        /// </summary>
        private void lstViewImgEnLigne_DragDrop(object sender, DragEventArgs e)
        {
            // Retrieve the index of the insertion mark;
            int targetIndex = lstViewImgEnLigne.InsertionMark.Index;
            // If the insertion mark is not visible, exit the method.
            if (targetIndex == -1)
            {
                return;
            }

            // Busy cursor for the reordering and the database writes, restored at the end.
            this.Cursor = Cursors.AppStarting;

            // If the insertion mark is to the right of the item with
            // the corresponding index, increment the target index.
            if (lstViewImgEnLigne.InsertionMark.AppearsAfterItem)
            {
                targetIndex++;
            }

            // Retrieve the dragged item.
            ListViewItem draggedItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));

            // Insert a copy of the dragged item at the target index.
            // A copy must be inserted before the original item is removed
            // to preserve item index values. 
            lstViewImgEnLigne.Items.Insert(targetIndex, (ListViewItem)draggedItem.Clone());

            // Remove the original copy of the dragged item.
            lstViewImgEnLigne.Items.Remove(draggedItem);

            // One command is used for every row: the three sub-option ids are set once, and only
            // the image id and order change inside the loop.
            using (Connexion cnn = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = cnn.MySqlCommande;
                // Rows are matched on the three sub-option ids plus the image id.
                cmd.Parameters.Add("@idOpt01", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption01;
                cmd.Parameters.Add("@idOpt02", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption02;
                cmd.Parameters.Add("@idOpt03", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdSousOption03;
                cmd.Parameters.Add("@idImg", MySqlConnector.MySqlDbType.Int32);
                cmd.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int16);
                cmd.CommandText = "update produit_sous_option_combinaison_image " +
                    "set ordre = @ordre " +
                    "where " +
                    "idsous_option_01 = @idOpt01 and " +
                    "idsous_option_02 = @idOpt02 and " +
                    "idsous_option_03 = @idOpt03 and " +
                    "idimage = @idImg;";
                // The connection is opened once for all updates.
                cmd.Connection.Open();
                foreach(ListViewItem lvi in lstViewImgEnLigne.Items)
                {
                    // Tag holds the image id set in RafraichirListViewImage.
                    cmd.Parameters["@idImg"].Value = (int)lvi.Tag;
                    // Order numbers start at 1. Example: dragging the third of three images to the
                    // front writes 1 for it, then 2 and 3 for the other two in their new
                    // positions.
                    cmd.Parameters["@ordre"].Value = lvi.Index + 1;
                    cmd.ExecuteNonQuery();
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }

            //Préviens l'utilisateur que l'ordre à été enregistré
            lblOrdreEnregistre.Visible = true;
            //Thread pour cacherle message après 3 secondes
            Task.Run(() =>
            {
                // Waits on a worker thread, so the interface stays responsive during the 3
                // seconds.
                System.Threading.Thread.Sleep(3000);
                if (IsHandleCreated)
                {
                    // Controls may only be changed on their own thread, so the hide is sent back
                    // through BeginInvoke. The handle check skips it when the form no longer has a
                    // handle.
                    lblOrdreEnregistre.BeginInvoke(new MethodInvoker(() =>
                    {
                        lblOrdreEnregistre.Visible = false;
                    }));
                }
            });

            // The cursor is restored right away; the label is hidden later by the task.
            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Checking requires a resolvable product number and a combination that has not been synced
        /// yet. Rejecting sets Checked back to false, which runs this handler again with the box
        /// unchecked.
        /// </summary>
        private void chkRetarderVenteEnLigne_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRetarderVenteEnLigne.Checked)
            {
                Entites.Produit produit = null;
                if (!string.IsNullOrWhiteSpace(txtProduit.Text))
                    produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim(), null, null);
                // The product is looked up again from the box rather than taken from the
                // combination, so an unsaved link also counts.
                if (produit == null)
                {
                    string sMsg;
                    if(Langue.IsAnglais())
                        sMsg = "You must first associate a product with this combination before you can use this function";
                    else sMsg = "Vous devez d'abord associer un produit à cette combinaison avant de pouvoir utiliser cette fonction";
                    MessageBox.Show(sMsg, "Attention");
                    chkRetarderVenteEnLigne.Checked = false;
                    return;
                }

                // A ShopifyVariant above zero is taken to mean the combination already exists
                // online, so its sale can no longer be delayed.
                if (combinaison.ShopifyVariant > 0)
                {
                    string sMsg;
                    if (Langue.IsAnglais())
                        sMsg = "This combination is already synced to shopify. Unable to delay online sale.";
                    else sMsg = "Cette combinaison est déjà synchronisée vers Shopify. Impossible de retarder la vente en ligne.";
                    MessageBox.Show(sMsg, "Attention");
                    chkRetarderVenteEnLigne.Checked = false;
                    return;
                }
            }

            // The picker follows the box, and unchecking clears its text so Enregistrer stores no
            // date.
            dtpDateEnVigueurEnLigne.Enabled = chkRetarderVenteEnLigne.Checked;
            if (!dtpDateEnVigueurEnLigne.Enabled)
                dtpDateEnVigueurEnLigne.txtDate.ResetText();
        }

        /// <summary>
        /// Copies the master product's characteristics onto the combination after confirmation.
        /// Only characteristics the combination does not have yet are added; existing ones keep
        /// their values and order.
        /// </summary>
        private void btnImporterCaracteristique_Click(object sender, EventArgs e)
        {
            //Désirez-vous importer les caractéristiques du produit maître?
            string inputMsg = "";
            if (Langue.IsAnglais())
                inputMsg = "Do you want to import the characteristics of the master product ?";
            else inputMsg = "Désirez-vous importer les caractéristiques du produit maître ?";

            if (MessageBox.Show(inputMsg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            this.Cursor = Cursors.AppStarting;

            // One connection and command are shared by the lookup, the existence checks and the
            // inserts.
            using (Connexion cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();
                foreach (Entites.Produit.Caracteristique caracteristiqueprod in Singleton.GetInstance.GetDatabase2.GetProduit.GetCaracteristiquesParProduit(cnn.MySqlCommande, combinaison.IdProduitMaitre))
                {
                    //Vérifier si n'est pas déjà attribué dans la combinaison
                    var caracteristiqueCombinaison = new Entites.Produit.Option.Combinaison.Caracteristique(combinaison.IdSousOption01, combinaison.IdSousOption02, combinaison.IdSousOption03, caracteristiqueprod.IdCaracteristique);
                    // A characteristic is identified by the three sub-option ids plus the
                    // characteristic id, so running the import twice adds nothing new.
                    if (!caracteristiqueCombinaison.Exist(cnn.MySqlCommande))
                    {
                        caracteristiqueCombinaison.NomFr = caracteristiqueprod.NomFr;
                        caracteristiqueCombinaison.NomAn = caracteristiqueprod.NomAn;
                        // Each new row is placed after the existing ones, and the next order
                        // number is asked for again for every insert.
                        caracteristiqueCombinaison.Ordre = Singleton.GetInstance.GetDatabase2.GetProduit.GetProchainOrdreCaracteristiquePourCombinaison(cnn.MySqlCommande, combinaison);
                        caracteristiqueCombinaison.Insert(cnn.MySqlCommande);
                    }
                }
                cnn.MySqlCommande.Connection.Close();
            }
            RemplirTblCaracteristique();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the double-clicked image with the system's default handler. The image is read
        /// again from the database by the id in Tag, and nothing happens when it no longer exists.
        /// </summary>
        private void lstViewImgEnLigne_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lstViewImgEnLigne.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lstViewImgEnLigne.SelectedItems[0];
                // The double-click selects the item under the pointer first, so the selected item
                // is the one clicked.
                Entites.Image image = Singleton.GetInstance.GetDatabase.GetImage.GetImageParIdImage(Convert.ToInt32(lvi.Tag), null, null);
                if(image == null)
                    return;

                this.Cursor = Cursors.AppStarting;
                // URLs are opened directly. Stored bytes are written to a temporary file first.
                // Errors are shown as a message, and the cursor is restored on every path.
                if (image.TypeDeImage == Entites.Image.TypeImage.url)
                {
                    try
                    {
                        Process.Start(image.URL);
                        this.Cursor = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(ex.Message,Langue.IsAnglais() ? "Error" : "Erreur");
                    }
                }
                else if (image.TypeDeImage == Entites.Image.TypeImage.blob)
                {
                    //Determiner le type MIME
                    string sPath = Path.GetTempPath() + "img-surf" + MimeTypes.MimeTypeMap.GetExtension(image.MimeType);
                    // The temporary name is always "img-surf" plus the extension for the image's
                    // MIME type, and FileMode.Create overwrites the previous file. The stream is
                    // closed before the file is opened.
                    using (FileStream fstream = new FileStream(sPath, FileMode.Create, FileAccess.ReadWrite))
                    {
                        fstream.Write(image.ByteImage, 0, image.ByteImage.Length);
                        fstream.Flush();
                    }
                    try
                    {
                        // The default program for the file's extension opens the written copy.
                        Process.Start(sPath);
                        this.Cursor = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                    }
                }
            }
        }
        #endregion
    }

}
