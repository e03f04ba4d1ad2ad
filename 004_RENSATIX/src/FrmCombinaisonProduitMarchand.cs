/*
 * Edits one combination of a merchant product: its sub-option description, linked product code,
 * cost, price, weight and unit, images and characteristics. The constructor stores the combination
 * and the merchant and stock IDs, then Chargement fills the controls and wires change tracking, so
 * any text edit or unit change sets isModify and enables the save button. Linking a product goes
 * through txtProduit_Validating or the search button; both fill produitSelectionne and
 * stockSelectionne and copy the product's cost, price and weight into the fields, and Enregistrer
 * then writes the combination and, when a stock was chosen, marks that stock approved. Image
 * removal, image reordering and characteristic deletion write to the database at once. After the
 * add or edit dialogs close, the lists are reloaded from the database.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Solvaria_Regroupement;
using System.Collections.Generic;
using RENSATIX.Entites;
using System.IO;
using System.Threading.Tasks;
using System.Drawing;

namespace RENSATIX
{
    public partial class frmCombinaisonProduitMarchand : QRibbonForm
    {
        /// <summary>
        /// The combination being edited. Enregistrer copies the form values into this same object
        /// before UpdateApprouve, and it is passed as-is to the image and characteristic dialogs.
        /// </summary>
        private Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison;
        /// <summary>
        /// Backing list for the virtual-mode characteristic grid; CellValueNeeded, CellClick and
        /// CellDoubleClick index it by row. It is only reloaded when online sales are set to
        /// parLeMarchand, otherwise it keeps its previous value, which is null at first.
        /// </summary>
        private List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique> caracteristiques;
        /// <summary>
        /// Set together with stockSelectionne only after a product link passes every check;
        /// txtProduit_Validating clears both before it looks anything up.
        /// </summary>
        private Solvaria_Regroupement.ProduitMarchand produitSelectionne;
        /// <summary>
        /// Read by Enregistrer: when null, the combination is saved with IdProduitMarchandStock 0
        /// and no stock row is updated. Only the two link handlers in this form assign it.
        /// </summary>
        private Solvaria_Regroupement.ProduitMarchand.Stock stockSelectionne;
        /// <summary>
        /// Restricts product lookups by code to this merchant's products and is passed to the
        /// search dialog.
        /// </summary>
        private int idMarchand;
        /// <summary>
        /// Passed unchanged to frmApprobationProduitMarchand each time the search dialog opens.
        /// </summary>
        private int idProduitMarchandStock;

        /// <summary>
        /// True once the user edits a field or the unit; FormClosing asks to save only when it is
        /// set, and a successful save clears it.
        /// </summary>
        private bool isModify;

        /// <summary>
        /// InitializeComponent must run first so the controls exist; the English labels are applied
        /// before Chargement fills the data.
        /// </summary>
        public frmCombinaisonProduitMarchand(Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison, int idmarchand, int idproduitmarchandstock)
        {
            this.InitializeComponent();

            this.combinaison = combinaison;
            this.idMarchand = idmarchand;
            this.idProduitMarchandStock = idproduitmarchandstock;

            ChargerTraduction();
            Chargement();
        }

        #region ChargerTraduction

        /// <summary>
        /// Only swaps the designer's French captions for English; in French mode the designer text
        /// stays as it is.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Combination";

                this.label1.Text = "Combination : ";
                this.label2.Text = "Product";
                this.label9.Text = "* Limit of one image per combination (Shopify limit)"; 
                this.label3.Text = "Cost";
                this.label4.Text = "Price";
                this.label5.Text = "Weight";
                this.btnAjouterImage.Text = "Add";
                this.mnuSupprimerPhoto.Text = "Remove";
                this.lblOrdreEnregistre.Text = "Order saved";
            }
        }

        #endregion ChargerTraduction

        #region Charger

        /// <summary>
        /// The TextChanged handlers are attached before the fields are filled, so the fills below
        /// raise them too; the last two lines undo that so the form opens unmodified.
        /// </summary>
        private void Chargement()
        {
            //surveiller les modifications
            EvenementControle evenementActiver = new EvenementControle(this);
            evenementActiver.ActiverEntree(this.txtProduit, this.txtCout, this.txtPrix, this.txtPoid, this.cmbPoid);
            // The same handler serves all four text boxes: it clears an error highlight and flags
            // the form as modified.
            this.txtProduit.TextChanged += new EventHandler(this.TextChangedEvent);
            this.txtCout.TextChanged += new EventHandler(this.TextChangedEvent);
            this.txtPrix.TextChanged += new EventHandler(this.TextChangedEvent);
            this.txtPoid.TextChanged += new EventHandler(this.TextChangedEvent);

            // Only cost and price get the money formatting; the weight box has its own Validating
            // handler from the designer.
            this.txtCout.Validating += new System.ComponentModel.CancelEventHandler(this.TextValidatingMoneyEvent);
            this.txtPrix.Validating += new System.ComponentModel.CancelEventHandler(this.TextValidatingMoneyEvent);

            #region Initialise Unit Mesure Poid
            // The unit combo is bound to a small table: a first row with ID -1 and an empty
            // description means no unit, followed by one row per MesurePoid value with its integer
            // value as ID. Enregistrer maps -1 back to a null unit.
            System.Data.DataTable tableauo = new System.Data.DataTable();
            tableauo.Columns.Add("ID", typeof(int));
            tableauo.Columns.Add("Description");

            tableauo.Rows.Add(-1, string.Empty);
            foreach (Entites.Produit.MesurePoid valeurEnum in Enum.GetValues(typeof(Entites.Produit.MesurePoid)).Cast<Entites.Produit.MesurePoid>())
            {
                tableauo.Rows.Add((int)valeurEnum, valeurEnum);
            }

            cmbPoid.ValueMember = "ID";
            cmbPoid.DisplayMember = "Description";
            cmbPoid.DataSource = tableauo;
            // Starts with nothing selected; a saved unit is applied further down.
            cmbPoid.SelectedIndex = -1;

            #endregion

            // Joins up to three sub-option names in the current language with " / ", skipping
            // blank ones. For example "Red", "", "Large" gives "Red / Large", and "", "Blue", ""
            // gives "Blue", because a blank running description takes the next name alone.
            string description = string.Empty;
            if (Langue.IsAnglais())
            {
                description = combinaison.SousOption01An;
                if(!string.IsNullOrWhiteSpace(combinaison.SousOption02An) && !string.IsNullOrWhiteSpace(description))
                    description = $"{description} / {combinaison.SousOption02An}";
                else if (!string.IsNullOrWhiteSpace(combinaison.SousOption02An))
                    description = combinaison.SousOption02An;

                if (!string.IsNullOrWhiteSpace(combinaison.SousOption03An) && !string.IsNullOrWhiteSpace(description))
                    description = $"{description} / {combinaison.SousOption03An}";
                else if (!string.IsNullOrWhiteSpace(combinaison.SousOption03An))
                    description = combinaison.SousOption03An;
            }
            else //francais
            {
                description = combinaison.SousOption01Fr;
                if (!string.IsNullOrWhiteSpace(combinaison.SousOption02Fr) && !string.IsNullOrWhiteSpace(description))
                    description = $"{description} / {combinaison.SousOption02Fr}";
                else if (!string.IsNullOrWhiteSpace(combinaison.SousOption02Fr))
                    description = combinaison.SousOption02Fr;

                if (!string.IsNullOrWhiteSpace(combinaison.SousOption03Fr) && !string.IsNullOrWhiteSpace(description))
                    description = $"{description} / {combinaison.SousOption03Fr}";
                else if (!string.IsNullOrWhiteSpace(combinaison.SousOption03Fr))
                    description = combinaison.SousOption03Fr;
            }
            
            this.lblCombinaison.Text = description;

            //charger les images
            RafraichirListViewImage();

            // The note about one image per combination is only shown when multiple images per
            // variant are not enabled in the online settings.
            Entites.Parametre.ParametreEnLigne parametreEnLigne = new Entites.Parametre.ParametreEnLigne(null, null, true);
            label9.Visible = !parametreEnLigne.MultiImageVariant;

            // This assignment raises TextChanged; the flag it sets is cleared at the end of this
            // method.
            txtProduit.Text = combinaison.CodeProduit;
            using (var connexionLocal = new MySqlConnector.MySqlConnection(Util.GetConnectionString(null, true)))
            {
                // Looks up the saved code among this merchant's products only to show its
                // description; when nothing is found the description label stays empty.
                ProduitMarchand produit = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitMarchandParCodeProduitEtIdMarchand(connexionLocal, txtProduit.Text.Trim(), idMarchand);
                if (produit != null)
                {
                    lblProduit.Text = Langue.IsAnglais() ? produit.DescriptionAn : produit.DescriptionFr;
                }
            }

            // Stored as currency text ("C2"); Enregistrer parses it back with
            // Methodes.champDecimal.
            txtCout.Text = combinaison.Cout.ToString("C2");
            txtPrix.Text = combinaison.Prix.ToString("C2");

            // Weight and unit are nullable; when unset the box stays empty and the combo stays on
            // no selection.
            if (combinaison.Poid != null)
                this.txtPoid.Text = combinaison.Poid.Value.ToString("N2");

            // SelectedValue matches the integer ID column of the bound table.
            if (combinaison.UniteMesurePoid != null)
                this.cmbPoid.SelectedValue = (int)combinaison.UniteMesurePoid.Value;

            //Caractéristique
            RemplirTblCaracteristique();

            // Resets the flags raised by the programmatic fills above, so only the user's own
            // edits count as changes.
            this.isModify = false;
            this.qitmEnregistrer.Enabled = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Restores the normal background after Enregistrer or a link failure painted the field
        /// with Util.GetCouleurTextbox.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            this.qitmEnregistrer.Enabled = true;
            this.isModify = true;
        }

        /// <summary>
        /// Acts only when the user typed in the box: Modified is reset first so a later validation
        /// without new typing does nothing. A value parsed as negative becomes 0 and the text is
        /// reformatted as currency; the event is never cancelled, so focus can always leave.
        /// </summary>
        private void TextValidatingMoneyEvent(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox textBoxSender = sender as TextBox;
            if (!textBoxSender.Modified) return;
            textBoxSender.Modified = false;

            decimal cout = Methodes.champDecimal(textBoxSender.Text.Trim());
            if (cout < 0) cout = 0;
            textBoxSender.Text = cout.ToString("C2");
        }

        /// <summary>
        /// Toggles the four value fields together; every call in this form passes true.
        /// </summary>
        private void EnabledState(bool state)
        {
            this.txtCout.Enabled = state;
            this.txtPrix.Enabled = state;
            this.txtPoid.Enabled = state;
            this.cmbPoid.Enabled = state;
        }

        /// <summary>
        /// Clears cost, price, weight and unit; these resets can raise TextChanged and
        /// SelectedIndexChanged, which mark the form as modified.
        /// </summary>
        private void ViderChamp()
        {
            this.txtCout.ResetText();
            this.txtPrix.ResetText();
            this.txtPoid.ResetText();
            this.cmbPoid.SelectedIndex = -1;
            this.lblSynchro.Visible = false;
        }

        #endregion

        #region Methode

        /// <summary>
        /// Returns false without writing anything when cost or price is zero or less, highlighting
        /// and focusing that field; cost is checked first, so with both invalid only cost is
        /// flagged. Otherwise copies the form values into the combination, writes it and, when a
        /// stock was linked in this session, marks that stock approved.
        /// </summary>
        private bool Enregistrer()
        {
            decimal cout = Methodes.champDecimal(this.txtCout.Text.Trim());
            decimal prix = Methodes.champDecimal(this.txtPrix.Text.Trim());
            decimal poid = Methodes.champDecimal(this.txtPoid.Text.Trim());
            Entites.Produit.MesurePoid? umPoid = null;
            // The -1 row is the empty choice, so it leaves the unit null.
            if (cmbPoid.SelectedValue != null && Convert.ToInt32(cmbPoid.SelectedValue) != -1)
                umPoid = (Entites.Produit.MesurePoid)Convert.ToInt32(cmbPoid.SelectedValue);

            if (cout <= 0)
            {
                this.txtCout.BackColor = Util.GetCouleurTextbox;
                this.txtCout.Focus();
                this.txtCout.SelectAll();
                return false;
            }
            else if (prix <= 0)
            {
                this.txtPrix.BackColor = Util.GetCouleurTextbox;
                this.txtPrix.Focus();
                this.txtPrix.SelectAll();
                return false;
            }

            //Vérifier le bon produit 
            var produit = !string.IsNullOrWhiteSpace(this.txtProduit.Text) ? Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(this.txtProduit.Text.Trim(),null, null,true) : null;

            // Drops the saved product ID when the combination had one and its saved code differs,
            // trimmed and ignoring case, from the text box. With IdProduit 42 and CodeProduit
            // "ABC", the text "xyz" gives null while "abc" keeps 42.
            combinaison.IdProduit = (combinaison.IdProduit > 0 && !string.IsNullOrWhiteSpace(combinaison.CodeProduit) && combinaison.CodeProduit.Trim().ToLower() != this.txtProduit.Text.Trim().ToLower()) ? null : combinaison.IdProduit;
            // Saved as 0 whenever no product was linked through this form's handlers, even if the
            // combination had a stock before.
            combinaison.IdProduitMarchandStock = this.stockSelectionne != null ? this.stockSelectionne.IdProduitMarchandStock : 0;
            combinaison.CodeProduit = this.txtProduit.Text.Trim().ToUpper();
            combinaison.Cout = cout;
            combinaison.Prix = prix; 
            combinaison.Poid = poid;
            combinaison.UniteMesurePoid = umPoid;

            //Lancer la requete
            Connexion mysql = new Connexion(true);
            mysql.MySqlCommande.Connection.Open();

            // The combination update and the stock update below share one open command and
            // connection.
            combinaison.UpdateApprouve(mysql.MySqlCommande);

            if (this.stockSelectionne != null)
            {
                // The linked stock is marked approved and not rejected before it is written.
                this.stockSelectionne.Approuve = true;
                this.stockSelectionne.Rejette = false;
                this.stockSelectionne.UpdateStockMarchand(mysql.MySqlCommande);
            }

            mysql.MySqlCommande.Connection.Close();
            mysql.Dispose();
            mysql = null;

            return true;
        }

        /// <summary>
        /// Rebuilds the list view and its image list from the database. Both are cleared first, so
        /// each item's image index is simply the last image added (Count - 1) and the two stay
        /// aligned. Item text is the order in parentheses followed by the alt text, e.g. order 2
        /// with alt "Front" gives "(2)Front". Tag holds the image ID that delete and reorder use.
        /// </summary>
        private void RafraichirListViewImage()
        {
            lstViewImgEnLigne.Items.Clear();
            // The border shows only while the list is empty and is removed at the end once items
            // exist.
            lstViewImgEnLigne.BorderStyle = BorderStyle.FixedSingle;

            imgLstPhotoEnLigne.Images.Clear();

            Connexion mysql = new Connexion(true);
            mysql.MySqlCommande.Connection.Open();
            // Images are selected by the combination's three sub-option IDs.
            foreach (var item in Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetLstImageProduitApprouveParCombinaison(mysql.MySqlCommande, 
                combinaison.IdMarchandSousOption01, combinaison.IdMarchandSousOption02, combinaison.IdMarchandSousOption03))
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(item.ByteImage))
                {
                    imgLstPhotoEnLigne.Images.Add(System.Drawing.Image.FromStream(ms));

                    var listViewItem = new ListViewItem("(" + item.Ordre.ToString() + ")" + item.AltText, imgLstPhotoEnLigne.Images.Count - 1);
                    listViewItem.Tag = item.IdMarchandImage;
                    lstViewImgEnLigne.Items.Add(listViewItem);
                }
            }
            mysql.MySqlCommande.Connection.Close();
            mysql.Dispose();
            mysql = null;

            if (lstViewImgEnLigne.Items.Count > 0)
                lstViewImgEnLigne.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// The grid runs in virtual mode: this only creates as many blank rows as there are
        /// characteristics, and CellValueNeeded supplies the text by row index.
        /// </summary>
        private void RemplirTblCaracteristique()
        {
            this.dgvCaracteristique.Rows.Clear();
            // Characteristics are reloaded only when online sales are handled by the merchant; in
            // any other mode the previous list, null at first, is reused.
            if (Singleton.GetInstance.Parametre.EnLigne == Entites.Parametre.VentesEnLigne.parLeMarchand)
            {
                using (var connexionLocal = new MySqlConnector.MySqlConnection(Util.GetConnectionString(null, true)))
                {
                    caracteristiques = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetCaracteristiquesParCombinaisonApprouvePourAffichage(connexionLocal, this.combinaison);
                }
            }

            // Rows.Add(int) requires a count of at least 1, so an empty or null list adds no rows.
            if (caracteristiques != null && caracteristiques.Count > 0)
            {
                dgvCaracteristique.Rows.Add(caracteristiques.Count);
            }

            // Leaves no row highlighted after each reload.
            dgvCaracteristique.ClearSelection();
        }

        #endregion

        /// <summary>
        /// Closing raises FormClosing, which offers to save unsaved changes.
        /// </summary>
        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        #region Associer un produit 

        /// <summary>
        /// Explains in a message box that the combination must be linked to an existing product for
        /// its inventory to be managed.
        /// </summary>
        private void btnHelpProduit_Click(object sender, EventArgs e)
        {
            string message, caption;
            if (Langue.IsAnglais())
            {
                caption = "Manage the inventory";
                message = "If you wish to manage the inventory of this combination, you must associate it with an existing product.";
            }
            else
            {
                caption = "Gérer l'inventaire";
                message = "Si vous désirez gérer l'inventaire de cette combinaison, vous devez l'associer à un produit existant.";
            }


            System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Runs only when the user typed in the box. An unknown code clears the values but keeps
        /// the typed text. Zero or several stocks open the search dialog prefilled with the code;
        /// exactly one stock is taken directly, and when the code differs from the saved one it is
        /// refused if that stock already belongs to a combination or already has an online ID.
        /// Every refusal or cancel clears the code and the values.
        /// </summary>
        private void txtProduit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.txtProduit.Modified) return;
            this.txtProduit.Modified = false;

            Solvaria_Regroupement.ProduitMarchand.Stock stockTemp = null;
            Solvaria_Regroupement.ProduitMarchand produitTemp = null;

            this.produitSelectionne = null;
            this.stockSelectionne = null;

            using (var connexionLocal = new MySqlConnector.MySqlConnection(Util.GetConnectionString(null, true)))
            {
                produitTemp = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitMarchandParCodeProduitEtIdMarchand(connexionLocal, this.txtProduit.Text.Trim(), this.idMarchand);
                if (produitTemp == null)
                {
                    this.lblProduit.ResetText();
                    this.ViderChamp();
                    this.EnabledState(true);
                    return;
                }

                List<Solvaria_Regroupement.ProduitMarchand.Stock> lstStock = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetLstProduitMarchandStockParProduit(connexionLocal, produitTemp.IdProduitMarchand);
                // A count of zero also goes to the search dialog, not just several stocks.
                if (lstStock.Count != 1) 
                {
                    //afficher la fenetre de recherche
                    frmApprobationProduitMarchand approbationProduitMarchand = new frmApprobationProduitMarchand(this.idMarchand, produitTemp.CodeProduit, this.idProduitMarchandStock);
                    approbationProduitMarchand.ShowDialog();
                    // Cancelling the dialog leaves produitSelectionne null, so the link is
                    // abandoned and the fields are cleared.
                    if (approbationProduitMarchand.produitSelectionne == null)
                    {
                        if (!string.IsNullOrWhiteSpace(this.txtProduit.Text))
                            this.txtProduit.BackColor = Util.GetCouleurTextbox;

                        this.txtProduit.Focus();
                        this.txtProduit.SelectAll();
                        this.lblProduit.ResetText();
                        this.txtProduit.ResetText();
                        this.ViderChamp();
                        this.EnabledState(true);
                        return;
                    }

                    // The stock comes from the dialog's choice, while produitTemp stays the
                    // product found by the typed code.
                    stockTemp = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitMarchandStock(connexionLocal, approbationProduitMarchand.produitSelectionne.IdMarchandStock);
                }
                else // prende le premier stock ldisponible
                {
                    stockTemp = lstStock[0];

                    // The two link checks run only when the code differs from the combination's
                    // saved code, trimmed and ignoring case, so relinking the same product skips
                    // them.
                    if (string.IsNullOrWhiteSpace(combinaison.CodeProduit) || combinaison.CodeProduit.Trim().ToLower() != this.txtProduit.Text.Trim().ToLower())
                    {
                        //verifier que le nouveau produit n'est pas deja associer a un autre produit
                        Connexion mysqlTemp = new Connexion(true);
                        mysqlTemp.MySqlCommande.Connection.Open();
                        var mysqlCmd = mysqlTemp.MySqlCommande;

                        // A positive ID means this stock is already used in a combination; 0 or
                        // less lets the link go on.
                        int idProduitTemp = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetIdProduitMaitreDansCombinaisonParIdStock(mysqlCmd, stockTemp.IdProduitMarchandStock);

                        mysqlTemp.MySqlCommande.Connection.Close();
                        mysqlTemp.Dispose();
                        mysqlTemp = null;

                        if(idProduitTemp > 0)
                        {
                            string title = "Ce code fait déjà parti d'une combinaison dans un autre produit, impossible de lier à cette combinaison";
                            if (Langue.IsAnglais())
                                title = "This code is already part of a combination in another product, it is impossible to link to this combination";
                                                  

                            System.Windows.Forms.MessageBox.Show(title);

                            if (!string.IsNullOrWhiteSpace(this.txtProduit.Text))
                                this.txtProduit.BackColor = Util.GetCouleurTextbox;

                            this.txtProduit.Focus();
                            this.txtProduit.SelectAll();
                            this.lblProduit.ResetText();
                            this.txtProduit.ResetText();
                            this.ViderChamp();
                            this.EnabledState(true);
                            return;
                        }

                        // A stock with a positive ShopifyID already exists online and cannot be
                        // linked here.
                        var stockLocal = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitApprouveStock(connexionLocal, stockTemp.IdProduitMarchandStock);
                        if (stockLocal != null && stockLocal.ShopifyID.HasValue && stockLocal.ShopifyID.Value > 0)
                        {
                            string title = "Ce code de produit est déjà synchronisé en ligne, impossible de lier à cette combinaison";
                            if (Langue.IsAnglais())
                                title = "This product code is already synced online, it cannot be linked to this combination";


                            System.Windows.Forms.MessageBox.Show(title);

                            if (!string.IsNullOrWhiteSpace(this.txtProduit.Text))
                                this.txtProduit.BackColor = Util.GetCouleurTextbox;

                            this.txtProduit.Focus();
                            this.txtProduit.SelectAll();
                            this.lblProduit.ResetText();
                            this.txtProduit.ResetText();
                            this.ViderChamp();
                            this.EnabledState(true);
                            return;
                        }
                    }
                }
            }
            
                       
            if (produitTemp == null || stockTemp == null)
                return;

            // Only reached when both lookups succeeded, so the product and stock are always
            // assigned as a pair.
            this.produitSelectionne = produitTemp;
            this.stockSelectionne = stockTemp;

            //Faire le changement
            this.txtProduit.Text = produitTemp.CodeProduit;
            this.lblProduit.Text = Langue.IsAnglais() ? produitTemp.DescriptionAn : produitTemp.DescriptionFr;
            // Uses the average cost when it is set and positive, otherwise the stock's purchase
            // cost. CoutMoyen 12.50 gives 12.50; a null or 0 CoutMoyen falls back to CoutAchat.
            this.txtCout.Text = (produitTemp.CoutMoyen > 0 && produitTemp.CoutMoyen != null ? produitTemp.CoutMoyen.Value : stockTemp.CoutAchat).ToString("C2");
            this.txtPrix.Text = produitTemp.PrixDetail.ToString("C2");
            // Weight and unit are overwritten only when the product has them; otherwise the values
            // already in the fields stay.
            if (produitTemp.Poid != null)
                this.txtPoid.Text = produitTemp.Poid.Value.ToString("N2");
            if (produitTemp.UmPoid != null)
                this.cmbPoid.SelectedValue = (int)produitTemp.UmPoid.Value;

            this.EnabledState(true);
        }

        /// <summary>
        /// Same pattern as the money handler but with two decimals ("N2") and no currency sign; a
        /// value parsed as negative becomes 0.
        /// </summary>
        private void txtPoid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.txtPoid.Modified) return;
            this.txtPoid.Modified = false;

            decimal poid = Methodes.champDecimal(this.txtPoid.Text.Trim());
            if (poid < 0) poid = 0;
            this.txtPoid.Text = poid.ToString("N2");
        }

        /// <summary>
        /// Also fires when the form loads, on a programmatic SelectedValue and on ViderChamp, so
        /// those count as changes too.
        /// </summary>
        private void cmbPoid_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Opens the search dialog with no code. Cancel leaves the form untouched; a choice loads
        /// the product and stock by the chosen IDs, applies the same two link checks as
        /// txtProduit_Validating when the code differs, then copies the values in the same way.
        /// </summary>
        private void btnRechercherProduit_Click(object sender, EventArgs e)
        {
            //afficher la fenetre de recherche
            frmApprobationProduitMarchand approbationProduitMarchand = new frmApprobationProduitMarchand(this.idMarchand, string.Empty, this.idProduitMarchandStock);
            approbationProduitMarchand.ShowDialog();
            if (approbationProduitMarchand.produitSelectionne == null)
                return;

            Solvaria_Regroupement.ProduitMarchand produitTemp = null;
            Solvaria_Regroupement.ProduitMarchand.Stock stockTemp = null;

            using (var connexionLocal = new MySqlConnector.MySqlConnection(Util.GetConnectionString(null, true)))
            {
                produitTemp = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitMarchand(connexionLocal, approbationProduitMarchand.produitSelectionne.IdProduitMarchand);
                stockTemp = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitMarchandStock(connexionLocal, approbationProduitMarchand.produitSelectionne.IdMarchandStock);

                // Compared trimmed and ignoring case, so choosing the product already linked skips
                // both checks.
                if (string.IsNullOrWhiteSpace(combinaison.CodeProduit) || combinaison.CodeProduit.Trim().ToLower() != produitTemp.CodeProduit.Trim().ToLower())
                {
                    //verifier que le nouveau produit n'est pas deja associer a un autre produit
                    Connexion mysqlTemp = new Connexion(true);
                    mysqlTemp.MySqlCommande.Connection.Open();
                    var mysqlCmd = mysqlTemp.MySqlCommande;

                    int idProduitTemp = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetIdProduitMaitreDansCombinaisonParIdStock(mysqlCmd, stockTemp.IdProduitMarchandStock);

                    mysqlTemp.MySqlCommande.Connection.Close();
                    mysqlTemp.Dispose();
                    mysqlTemp = null;

                    // Each refusal clears the code, the description and the values, the same as in
                    // txtProduit_Validating.
                    if (idProduitTemp > 0)
                    {
                        string title = "Ce code fait déjà parti d'une combinaison dans un autre produit, impossible de lier à cette combinaison";
                        if (Langue.IsAnglais())
                            title = "This code is already part of a combination in another product, it is impossible to link to this combination";


                        System.Windows.Forms.MessageBox.Show(title);

                        if (!string.IsNullOrWhiteSpace(this.txtProduit.Text))
                            this.txtProduit.BackColor = Util.GetCouleurTextbox;

                        this.txtProduit.Focus();
                        this.txtProduit.SelectAll();
                        this.lblProduit.ResetText();
                        this.txtProduit.ResetText();
                        this.ViderChamp();
                        this.EnabledState(true);
                        return;
                    }

                    var stockLocal = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitApprouveStock(connexionLocal, stockTemp.IdProduitMarchandStock);
                    if (stockLocal != null && stockLocal.ShopifyID.HasValue && stockLocal.ShopifyID.Value > 0)
                    {
                        string title = "Ce code de produit est déjà synchronisé en ligne, impossible de lier à cette combinaison";
                        if (Langue.IsAnglais())
                            title = "This product code is already synced online, it cannot be linked to this combination";


                        System.Windows.Forms.MessageBox.Show(title);

                        if (!string.IsNullOrWhiteSpace(this.txtProduit.Text))
                            this.txtProduit.BackColor = Util.GetCouleurTextbox;

                        this.txtProduit.Focus();
                        this.txtProduit.SelectAll();
                        this.lblProduit.ResetText();
                        this.txtProduit.ResetText();
                        this.ViderChamp();
                        this.EnabledState(true);
                        return;
                    }
                }                
            }            

            // Assigned only after both checks pass, so Enregistrer links this stock.
            this.produitSelectionne = produitTemp;
            this.stockSelectionne = stockTemp;

            //Faire le changement
            this.txtProduit.Text = produitTemp.CodeProduit;
            this.lblProduit.Text = Langue.IsAnglais() ? produitTemp.DescriptionAn : produitTemp.DescriptionFr;
            // Same cost rule as in txtProduit_Validating: a positive average cost first, otherwise
            // the purchase cost.
            this.txtCout.Text = (produitTemp.CoutMoyen > 0 && produitTemp.CoutMoyen != null ? produitTemp.CoutMoyen.Value : stockTemp.CoutAchat).ToString("C2");
            this.txtPrix.Text = produitTemp.PrixDetail.ToString("C2");
            if (produitTemp.Poid != null)
                this.txtPoid.Text = produitTemp.Poid.Value.ToString("N2");
            if (produitTemp.UmPoid != null)
                this.cmbPoid.SelectedValue = (int)produitTemp.UmPoid.Value;
        }

        #endregion Associer un produit

        #region btn Enregistrer

        /// <summary>
        /// Asks only when there are unsaved changes. Yes with a failed save cancels the close so
        /// the highlighted field can be fixed; No closes without saving.
        /// </summary>
        private void frmCombinaison_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.isModify)
            {
                string caption;

                if (Langue.IsAnglais())
                    caption =  "Some changes have been made to the current combination. Do you want to save?";
                else 
                    caption = "Certaines modifications ont été apporté à la combinaison en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(caption, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!this.Enregistrer())
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The flag and the button are reset only on success; after a validation failure the button
        /// stays enabled.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (Enregistrer())
            {
                this.isModify = false;
                this.qitmEnregistrer.Enabled = false;
            }
        }

        #endregion btn Enregistrer

        #region Onglet Image

        /// <summary>
        /// The dialog gets the combination and the current image count; the list is rebuilt after
        /// it closes whatever the user did.
        /// </summary>
        private void btnAjouterImage_Click(object sender, EventArgs e)
        {
            frmSelectionnerImage aSelectionnerImage = new frmSelectionnerImage(this.combinaison, this.imgLstPhotoEnLigne.Images.Count);
            aSelectionnerImage.ShowDialog();
            RafraichirListViewImage();
        }

        /// <summary>
        /// Reached only through the context menu, which MouseClick opens only when exactly one item
        /// is selected, so SelectedItems[0] exists.
        /// </summary>
        private void mnuSupprimerPhoto_Click(object sender, EventArgs e)
        {
            string title;
            if (Langue.IsAnglais())
                title = "Do you want to remove this image from the combination?";
            else
                title = "Désirez-vous retirer cette image de la combinaison?";


            if (MessageBox.Show(title, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            ListViewItem listViewItem = lstViewImgEnLigne.SelectedItems[0];
            Connexion mysql = new Connexion(true);
            mysql.MySqlCommande.Connection.Open();

            // Tag holds the image ID set in RafraichirListViewImage.
            if (listViewItem.Tag != null)
                    combinaison.DeleteImageApprouve(mysql.MySqlCommande, Convert.ToInt32(listViewItem.Tag));

            mysql.MySqlCommande.Connection.Close();
            mysql.Dispose();
            mysql = null;

            // Only the list item is removed locally; the list is not reloaded from the database
            // and the image stays in imgLstPhotoEnLigne.
            lstViewImgEnLigne.Items.Remove(listViewItem);
        }

        private void lstViewImgEnLigne_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a single right-click with exactly one selected image opens the menu, at the
            // cursor.
            if (e.Clicks != 1 || e.Button != MouseButtons.Right)
                return;

            if (lstViewImgEnLigne.SelectedItems.Count != 1)
                return;

            contextMenuStrip2.Show(Cursor.Position);
        }

        #endregion Onglet Image

        #region Caracteristique

        /// <summary>
        /// Opens the characteristic dialog in create mode for this combination, then reloads the
        /// grid.
        /// </summary>
        private void btnAjouterCaracteristique_Click(object sender, EventArgs e)
        {
            frmInputCaracteristiqueProduitMarchand aCaracteristique = new frmInputCaracteristiqueProduitMarchand(this.combinaison, frmInputCaracteristiqueProduitMarchand.Action.creerPourCombinaison);
            aCaracteristique.ShowDialog();
            RemplirTblCaracteristique();
        }

        private void dgvCaracteristique_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Ignores header cells (row -1) and rows beyond the list. The delete column has no
            // case here, so it keeps the column's image.
            if (e.RowIndex <= -1 || e.RowIndex >= caracteristiques.Count) return;
            Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique caracteristique = caracteristiques[e.RowIndex];

            switch (dgvCaracteristique.Columns[e.ColumnIndex].Name)
            {
                case "ColCaracteristique":
                    // The name column follows the interface language; the two value columns always
                    // show French and English.
                    e.Value = (Langue.IsAnglais() == true) ? caracteristique.CaracteristiqueAnToString : caracteristique.CaracteristiqueFrToString;
                    break;
                case "ColValeurFrCarac":
                    e.Value = caracteristique.NomFr;
                    break;
                case "ColValeurAnCarac":
                    e.Value = caracteristique.NomAn;
                    break;
            }
        }

        private void dgvCaracteristique_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a header does nothing; a row opens the dialog in edit mode for that
            // characteristic, then the grid is reloaded.
            if (e.RowIndex <= -1 || e.RowIndex >= caracteristiques.Count) return;
            Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique caracteristique = caracteristiques[e.RowIndex];
            frmInputCaracteristiqueProduitMarchand aCaracteristique = new frmInputCaracteristiqueProduitMarchand(this.combinaison, caracteristique, frmInputCaracteristiqueProduitMarchand.Action.modifierPourCombinaison);
            aCaracteristique.ShowDialog();
            RemplirTblCaracteristique();
        }

        private void dgvCaracteristique_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the delete image column of a data row act; clicks elsewhere are
            // ignored.
            if (e.RowIndex <= -1 || e.RowIndex >= caracteristiques.Count) return;
            if (dgvCaracteristique.Columns[e.ColumnIndex].Name != "ColSupprimerCaracteristique") return;
            Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique caracteristique = caracteristiques[e.RowIndex];

            string title;
            if (Langue.IsAnglais())
                title = "Do you want to remove the characteristic " + caracteristique.NomAn + " ?";
            else 
                title = "Désirez-vous supprimer la caractéristique " + caracteristique.NomFr + " ?";


            if (MessageBox.Show(title, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            Connexion mysql = new Connexion(true);
            mysql.MySqlCommande.Connection.Open();
            // The delete runs first and the order is resequenced right after on the same open
            // connection, so the remaining characteristics are renumbered without the removed one.
            caracteristique.DeleteApprouve(mysql.MySqlCommande);
            Singleton.GetInstance.GetDatabase2.GetSolvaRia.ResequencerOrdreCombinaisonCaracteristiqueApprouve(mysql.MySqlCommande, this.combinaison);
            mysql.MySqlCommande.Connection.Close();
            mysql.Dispose();
            mysql = null;

            this.RemplirTblCaracteristique();
        }

        #endregion Caracteristique

        #region "drag and drop" image

        /// <summary>
        /// Starts a move drag that carries the ListViewItem itself, which DragDrop reads back by
        /// type.
        /// </summary>
        private void lstViewImgEnLigne_ItemDrag(object sender, ItemDragEventArgs e)
        {
            lstViewImgEnLigne.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void lstViewImgEnLigne_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever effect the source offers, which for ItemDrag is Move.
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Converts screen coordinates to client ones and puts the insertion mark on the nearest
        /// item, after it when the cursor is past its middle. For an item at Left 100 and Width 96
        /// the middle is 148, so X 150 marks after it. Index -1 hides the mark.
        /// </summary>
        private void lstViewImgEnLigne_DragOver(object sender, DragEventArgs e)
        {
            Point location = lstViewImgEnLigne.PointToClient(new Point(e.X, e.Y));
            int itemIndex = lstViewImgEnLigne.InsertionMark.NearestIndex(location);

            if (itemIndex > -1)
            {
                Rectangle ItemBounds = lstViewImgEnLigne.GetItemRect(itemIndex);
                if (location.X > ItemBounds.Left + (ItemBounds.Width / 2))
                {
                    lstViewImgEnLigne.InsertionMark.AppearsAfterItem = true;
                }
                else
                {
                    lstViewImgEnLigne.InsertionMark.AppearsAfterItem = false;
                }
            }
            lstViewImgEnLigne.InsertionMark.Index = itemIndex;
        }

        private void lstViewImgEnLigne_DragLeave(object sender, EventArgs e)
        {
            // Hides the mark so a drop outside the list does nothing in DragDrop.
            lstViewImgEnLigne.InsertionMark.Index = -1;
        }

        /// <summary>
        /// Moves the dragged item to the marked place, then saves every item's position as its
        /// order. With A, B, C and A dropped after C, dropIndex becomes 3, inserting gives A, B, C,
        /// A' and removing A gives B, C, A', saved as orders 1, 2 and 3.
        /// </summary>
        private void lstViewImgEnLigne_DragDrop(object sender, DragEventArgs e)
        {
            int dropIndex = lstViewImgEnLigne.InsertionMark.Index;

            if (dropIndex == -1)
                return;

            this.Cursor = Cursors.AppStarting;
            if (lstViewImgEnLigne.InsertionMark.AppearsAfterItem)
            {
                dropIndex++;
            }

            ListViewItem dragItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            // A ListViewItem cannot be in the list twice, so a clone is inserted before the
            // original is removed; the loop reads each item's Tag, so the clone must carry the
            // image ID.
            lstViewImgEnLigne.Items.Insert(dropIndex, (ListViewItem)dragItem.Clone());
            lstViewImgEnLigne.Items.Remove(dragItem);

            using (var connexion = new Connexion(true))
            {
                MySqlConnector.MySqlCommand mysqlCmd = connexion.MySqlCommande;
                mysqlCmd.Parameters.Add("@idOpt01", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdMarchandSousOption01;
                mysqlCmd.Parameters.Add("@idOpt02", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdMarchandSousOption02;
                mysqlCmd.Parameters.Add("@idOpt03", MySqlConnector.MySqlDbType.Int32).Value = combinaison.IdMarchandSousOption03;
                mysqlCmd.Parameters.Add("@idImg", MySqlConnector.MySqlDbType.Int32);
                mysqlCmd.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int16);
                // One parameterized UPDATE is reused for every item; only @idImg and @ordre change
                // between runs.
                mysqlCmd.CommandText = "update produit_approuve_sous_option_combinaison_image set ordre = @ordre where idapprouve_sous_option_01 = @idOpt01 and idapprouve_sous_option_02 = @idOpt02 and idapprouve_sous_option_03 = @idOpt03 and idimage = @idImg;";

                //modifier l'ordre dans la base de donnée
                mysqlCmd.Connection.Open();
                foreach (ListViewItem viewItem in lstViewImgEnLigne.Items)
                {
                    mysqlCmd.Parameters["@idImg"].Value = (int)viewItem.Tag;
                    mysqlCmd.Parameters["@ordre"].Value = viewItem.Index + 1; //plus 1 car base a 0
                    mysqlCmd.ExecuteNonQuery();
                }
                mysqlCmd.Connection.Close();

                mysqlCmd.Parameters.Clear();
            }

            // Shows the saved-order label for 3 seconds. The background task sleeps, then hides it
            // through BeginInvoke because controls must be changed on the UI thread, and skips
            // this once the form's handle no longer exists.
            lblOrdreEnregistre.Visible = true;
            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(3000);//3 secondes
                if (base.IsHandleCreated)
                {
                    lblOrdreEnregistre.BeginInvoke((MethodInvoker)delegate { lblOrdreEnregistre.Visible = false; });
                }
            });
            this.Cursor = Cursors.Default;
        }

        #endregion
    }
}
