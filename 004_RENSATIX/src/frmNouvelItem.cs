/*
 * Creates a product, or updates an existing one found by its number, from a supplier order line.
 * The constructors fill the form from their arguments. Chargement binds the lists and loads
 * reference data from the database, and ChargerDetails copies fields from a supplier catalogue
 * product when one is held in produitFournisseur. Validating and change handlers keep cost, retail
 * price and PDSF consistent through Methodes.DeterminerMargeProfit, and they convert catalogue
 * prices when the unit of measure changes type. Confirming checks the inputs, saves the product,
 * its stock record and its per-branch minimums, then sets newProduit, Cout and Prix for the caller
 * and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Db = RENSATIX.Entites.Singleton;
using Class = RENSATIX.Entites;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    public partial class frmNouvelItem : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Branch id given to the stock record that is created when the product is new.
        /// </summary>
        private int succursale;
        /// <summary>
        /// Id of the transaction line whose price and discount Chargement shows; only values above
        /// zero trigger that lookup.
        /// </summary>
        private int idLigneTransaction;
        private string noFournisseur;//Sert uniquement en mode création et quand la fonction de détection automatique du type de sous-contrat est activé
        private Entites.CommandeFournisseur commande;//Sert uniquement en mode création et quand le fournisseur est en USD et que l'on trouve le produit dans le catalogue du fournisseur
        /// <summary>
        /// Catalogue product for the entered number. The constructors keep it only when its
        /// CodeProduitCompagnie matches the number, ignoring case. Most handlers below act on it
        /// only while that match still holds, because the user can retype the number afterwards.
        /// </summary>
        private CatalogueProduit.Product produitFournisseur;
        /// <summary>
        /// Results read by the caller once the dialog has closed. newProduit stays null unless
        /// confirmation saved a product. Cout is the cost as typed, in the order's currency. Prix
        /// is the retail price that was stored or found.
        /// </summary>
        public Produit newProduit = null;
        public double Cout;
        public double Prix;
        /// <summary>
        /// Prefills the number and description. Chargement must run before ChargerDetails because
        /// it binds the unit and weight lists whose SelectedValue ChargerDetails sets.
        /// </summary>
        public frmNouvelItem(string numProduit, string description, int idSuccursale, Entites.CommandeFournisseur commande, string noFourn, CatalogueProduit.Product prodFournisseur, int idLigneTransaction)
        {
            InitializeComponent();
            if (!String.IsNullOrWhiteSpace(numProduit))
                txtNoProduit.Text = numProduit.ToUpper();
            if (!String.IsNullOrWhiteSpace(description))
                txtDescription.Text = description;
            // numProduit is trimmed and upper-cased only for this comparison; the textbox keeps
            // the upper-cased form without trimming.
            if (prodFournisseur != null && prodFournisseur.CodeProduitCompagnie.ToUpper() == numProduit.Trim().ToUpper())
                produitFournisseur = prodFournisseur;
            succursale = idSuccursale;
            this.commande = commande;
            noFournisseur = noFourn;
            this.idLigneTransaction = idLigneTransaction;
            // The constructor arguments must already be in the fields here, because Chargement
            // reads idLigneTransaction and commande, and ChargerDetails reads noFournisseur.
            Chargement();
            ChargerDetails();
        }

        /// <summary>
        /// Variant that also receives a unit code and a cost. The cost is shown first, so
        /// ChargerDetails may replace it with the catalogue cost. The unit is selected last, after
        /// binding; by then Chargement has reattached cboUM_SelectedIndexChanged, so this selection
        /// runs the catalogue conversion logic.
        /// </summary>
        public frmNouvelItem(string numProduit, int idSuccursale, string UniteMesure, string description, Entites.CommandeFournisseur commande, double cout, string noFourn, CatalogueProduit.Product prodFournisseur, int idLigneTransaction)
        {
            InitializeComponent();
            if (!String.IsNullOrWhiteSpace(numProduit))
                txtNoProduit.Text = numProduit.ToUpper();
            if (prodFournisseur != null && prodFournisseur.CodeProduitCompagnie.ToUpper() == numProduit.Trim().ToUpper())
                produitFournisseur = prodFournisseur;
            succursale = idSuccursale;
            noFournisseur = noFourn;
            this.idLigneTransaction = idLigneTransaction;
            txtDescription.Text = description;
            this.commande = commande;
            // The cost is shown as currency text, which later handlers parse back through
            // Methodes.champDecimal.
            txtCout.Text = cout.ToString("C");
            Chargement();
            ChargerDetails();
            // The unit is matched by its Code only; when no unit has that code, the combo stays
            // blank and confirmation will ask for one.
            Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(me => me.Code == UniteMesure);
            if (mesure != null)
                cboUM.SelectedValue = mesure.Id;
        }

        /// <summary>
        /// Runs once from each constructor. It translates the captions, binds every lookup list,
        /// fills one minimum row per active branch, and, on a single database connection, loads the
        /// transaction line, the cost currency label and the suggestion lists.
        /// </summary>
        private void Chargement()
        {
            Traduction();
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(new Control[] { txtNoProduit, txtCouleur, txtDescription, txtDescriptionAnglaise, txtLargeur, txtLongueur, txtMarquePrive, txtQteBoite,
                txtStyle,cboCategorie,cboUM,cmboxQteContenant,txtCout,txtPiedCarreTotal,txtPrix, txtPoid, cmbPoid, txtNbreBoiteParPalette,txtEpaisseur,txtCup,txtMultipleDe,
            cmbEmplacementPlancher, cmbFabricant, cmbImportateurOuAgent, cmbPays, cmbTypeVente,txtPDSF,txtCouvrance,txtFacteurMultipleProcede});
            cboCategorie.ValueMember = "IdCategorie";
            // The display column follows the interface language, matching the sort order used just
            // below.
            cboCategorie.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            // Only categories that have a reservation mode, or whose no-inventory-impact setting
            // is serviceCommandee or nonGestionInventaire, are offered. They are sorted by their
            // description in the current language.
            cboCategorie.DataSource = Db.GetInstance.LstCategories2.FindAll
                (c => c.ModeDeReservation != Categories.ModeReservation.nonApplicable || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                .OrderBy(cc => Langue.IsAnglais() ? cc.DescriptionAn : cc.DescriptionFr).ToList();
            // This handler is attached in addition to the designer's
            // cboCategorie_SelectedIndexChanged_1, so both run on every selection change. Because
            // it is attached before SelectedIndex is set to -1 below, that reset already runs it
            // and disables chkProduitSansReserve.
            cboCategorie.SelectedIndexChanged += cboCategorie_SelectedIndexChanged;


            // GetRange makes a copy, so the blank entry inserted at index 0 does not end up in the
            // shared Db list.
            List<Class.UAchat> LstUniteAchat = Db.GetInstance.LstUAchats.GetRange(0, Db.GetInstance.LstUAchats.Count);
            LstUniteAchat.Insert(0, new Entites.UAchat());
            cmboxQteContenant.ValueMember = "id";
            cmboxQteContenant.DisplayMember = "Description";
            cmboxQteContenant.DataSource = LstUniteAchat;

            // Detached while binding and resetting, so that filling the combo neither opens the
            // conversion dialog nor recomputes catalogue prices. It is reattached once
            // SelectedIndex is -1.
            cboUM.SelectedIndexChanged -= cboUM_SelectedIndexChanged;
            cboUM.DisplayMember = "DescriptionCMB";
            cboUM.ValueMember = "Id";
            cboUM.DataSource = Db.GetInstance.LstMesures;

            // Starts with no category, container or unit chosen, which forces an explicit choice.
            // Confirmation rejects a missing category or unit.
            cboCategorie.SelectedIndex = -1;
            cmboxQteContenant.SelectedIndex = -1;
            cboUM.SelectedIndex = -1;
            cboUM.SelectedIndexChanged += cboUM_SelectedIndexChanged;

            // Weight units come from the MesurePoid enum, preceded by a row with ID -1 and empty
            // text. Confirmation reads the unit only when SelectedIndex is above 0, so that first
            // row means that no unit is set.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            dt.Rows.Add(-1, String.Empty);
            foreach (Produit.MesurePoid m in Enum.GetValues(typeof(Produit.MesurePoid)).Cast<Produit.MesurePoid>())
            {
                dt.Rows.Add((int)m, m);
            }
            cmbPoid.ValueMember = "ID";
            cmbPoid.DisplayMember = "Description";
            cmbPoid.DataSource = dt;

            // Without the manufacturing module, label16, the process factor box and its help
            // button are hidden.
            if (!Db.GetInstance.GetModuleFabricationActif)
                label16.Visible = txtFacteurMultipleProcede.Visible = btnHelpFacteurMultipleProcedes.Visible = false;

            // These five boxes share TextBoxValidating, which clamps negative values to zero and
            // reformats the text.
            txtQteBoite.Validating += new System.ComponentModel.CancelEventHandler(TextBoxValidating);
            txtLongueur.Validating += new System.ComponentModel.CancelEventHandler(TextBoxValidating);
            txtLargeur.Validating += new System.ComponentModel.CancelEventHandler(TextBoxValidating);
            txtPiedCarreTotal.Validating += new System.ComponentModel.CancelEventHandler(TextBoxValidating);
            txtMultipleDe.Validating += new System.ComponentModel.CancelEventHandler(TextBoxValidating);

            // One grid row is added per active branch. Each row holds the name, a minimum and a
            // maximum starting as "0.00" text, and the branch numero in hidden column 3. The save
            // loop and txtNoProduit_Validating use that hidden value as the branch id.
            foreach (Entites.Succursale succ in Db.GetInstance.LstSuccursales.FindAll(s => s.statut == true))
            {
                int index = dgvMinimum.Rows.Add();
                dgvMinimum.Rows[index].Cells[0].Value = succ.nom;
                dgvMinimum.Rows[index].Cells[1].Value = (0).ToString("N2");
                dgvMinimum.Rows[index].Cells[2].Value = (0).ToString("N2");
                dgvMinimum.Rows[index].Cells[3].Value = succ.numero;
            }

            // One connection serves all the lookups below; it is closed explicitly before the
            // using block disposes of it.
            using (Connexion connexionMySql = new Connexion(true))
            {
                connexionMySql.MySqlCommande.Connection.Open();
                if (idLigneTransaction > 0)
                {
                    RENSATIX.Entites.Transaction.Detail detail = Db.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(connexionMySql.MySqlCommande, idLigneTransaction);
                    if (detail != null)
                    {
                        // A missing price or discount counts as zero, and a zero discount leaves
                        // txtEscompte blank.
                        decimal prixDetail = detail.Prix.HasValue ? detail.Prix.Value : 0;
                        decimal escompte = detail.Escompte.HasValue ? detail.Escompte.Value : 0;
                        txtPrixDetail.Text = prixDetail.ToString("C");
                        if (escompte != 0)
                            txtEscompte.Text = escompte.ToString("P");
                    }
                }

                Entites.Parametre.Comptabilite parametreComptabilite = new Entites.Parametre.Comptabilite(connexionMySql.MySqlCommande);
                bool isDeviseForeign = false;
                // The order is in a foreign currency when its currency differs from the accounting
                // default. In that case the cost label shows the currency's IsoCode in parentheses
                // after "Cost" or "Coût".
                if (commande != null && commande.IdDevise != parametreComptabilite.IdDeviseDefaut)
                    isDeviseForeign = true;
                if (isDeviseForeign)
                {
                    Devise parDevise = Db.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(connexionMySql.MySqlCommande, commande.IdDevise);
                    label2.Text = (Langue.IsAnglais() ? "Cost (" : " Coût (") + parDevise.IsoCode + ")";
                }

                // The four free-text combos get the existing distinct values both as items and as
                // autocomplete suggestions. They start unselected, so their text is empty.
                string[] emplacementPlancherDistinct = Db.GetInstance.GetDatabase2.GetProduit.GetEmplacementPlancherDistinct(connexionMySql.MySqlCommande);
                cmbEmplacementPlancher.Items.AddRange(emplacementPlancherDistinct);
                cmbEmplacementPlancher.AutoCompleteCustomSource.AddRange(emplacementPlancherDistinct);
                cmbEmplacementPlancher.SelectedIndex = -1;

                string[] typeVenteDistinct = Db.GetInstance.GetDatabase2.GetProduit.GetTypeVenteDistinct(connexionMySql.MySqlCommande);
                cmbTypeVente.Items.AddRange(typeVenteDistinct);
                cmbTypeVente.AutoCompleteCustomSource.AddRange(typeVenteDistinct);
                cmbTypeVente.SelectedIndex = -1;

                string[] fabricantDistinct = Db.GetInstance.GetDatabase2.GetProduit.GetFabricantDistinct(connexionMySql.MySqlCommande, "");
                cmbFabricant.Items.AddRange(fabricantDistinct);
                cmbFabricant.AutoCompleteCustomSource.AddRange(fabricantDistinct);
                cmbFabricant.SelectedIndex = -1;

                string[] importateurDistinct = Db.GetInstance.GetDatabase2.GetProduit.GetImportateurDistinct(connexionMySql.MySqlCommande);
                cmbImportateurOuAgent.Items.AddRange(importateurDistinct);
                cmbImportateurOuAgent.AutoCompleteCustomSource.AddRange(importateurDistinct);
                cmbImportateurOuAgent.SelectedIndex = -1;

                // Countries are bound by IdPays. Autocomplete uses the names in the current
                // language, which matches the DisplayMember.
                List<Comptabilite.Pays> lstPays = Db.GetInstance.GetDatabase2.GetPays.GetLstPays(connexionMySql.MySqlCommande, Langue.IsAnglais());
                cmbPays.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
                cmbPays.ValueMember = "IdPays";
                cmbPays.DataSource = lstPays;
                AutoCompleteStringCollection source2 = new AutoCompleteStringCollection();
                source2.AddRange(Langue.IsAnglais() ? lstPays.Select(p => p.NomAn).ToArray() : lstPays.Select(p => p.NomFr).ToArray());
                cmbPays.AutoCompleteCustomSource = source2;
                cmbPays.SelectedIndex = -1;

                connexionMySql.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Applies the translated captions. The designer texts are French; in English mode the
        /// remaining labels and column headers are replaced with fixed English strings.
        /// </summary>
        private void Traduction()
        {
            label1.Text = Strings.en_CA.NouvelItem.NoProd;
            label2.Text = Strings.en_CA.NouvelItem.Cout;
            lblStyle.Text = Strings.en_CA.NouvelItem.Style;
            lblCouleur.Text = Strings.en_CA.NouvelItem.Couleur;
            lblDescription.Text = Strings.en_CA.NouvelItem.Description;
            lblMarquePrive.Text = Strings.en_CA.NouvelItem.MarquePrivee;
            lblCategorie.Text = Strings.en_CA.NouvelItem.Categorie;
            lblUM.Text = Strings.en_CA.NouvelItem.UniteMesure;
            lblLongueur.Text = Strings.en_CA.NouvelItem.Longueur;
            lblLargeur.Text = Strings.en_CA.NouvelItem.Largeur;

            if (Langue.IsAnglais())
            {
                this.Text = "New product";
                label4.Text = "English description";
                chkBoiteComplete.Text = "Sells by the box";
                chkProduitSansReserve.Text = "Product without reserve";
                dgvMinimum.Columns[1].HeaderText = "Minimum qty in inv.";
                dgvMinimum.Columns[2].HeaderText = "Maximum qty in inv.";
                chkMultipleDe.Text = "Sells in multiples of";
                label11.Text = "Retail price";
                lblQteBoite.Text = "No. of units / Packaging";
                label3.Text = "No. of box / pallet";
                label24.Text = "Weight";
                // Narrows the weight box by 10 and moves it 10 to the right so its right edge
                // stays put: X 805 with width 60 becomes X 815 with width 50, and both end at 865.
                txtPoid.Size = new System.Drawing.Size(txtPoid.Size.Width - 10, txtPoid.Size.Height);
                txtPoid.Location = new System.Drawing.Point(txtPoid.Location.X + 10, txtPoid.Location.Y);
                label12.Text = "Thickness";
                lblCUP.Text = "UPC / Bar code";
                label37.Text = "Showroom location";
                label38.Text = "Type of sale";
                label40.Text = "Country of origin";
                label39.Text = "Manufacturer";
                label41.Text = "Manufacturing agent or importer";
                label13.Text = "Unit price in the transaction";
                label14.Text = "Discount in the transaction";
                label15.Text = "MSRP";
                label16.Text = "Coverage";
                label55.Text = "Process factor";
            }
        }

        /// <summary>
        /// Fills the form from produitFournisseur when either catalogue module is active and a
        /// catalogue product is held. The catalogue cost is written for any product. The other
        /// fields are written only when the number is not yet a product, looked up with the last
        /// argument true, so an existing product keeps the data loaded for it.
        /// </summary>
        private void ChargerDetails()
        {
            // Hidden first, so that a stale supplier category disappears when no catalogue product
            // applies.
            lblCategorieProduitFournisseur.Visible = false;
            if ((!(Db.GetInstance.GetModuleCatalogueFournisseurActif || Db.GetInstance.GetModuleCatalogueInterneActif)) || produitFournisseur == null)
                return;

            Class.Produit produit = null;
            if (!String.IsNullOrWhiteSpace(txtNoProduit.Text))
                produit = Db.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtNoProduit.Text, null, null, true);

            // Overwrites any cost already shown, including one that txtNoProduit_Validating loaded
            // from an existing product's last stock.
            txtCout.Text = produitFournisseur.Cout.ToString("C");
            if (produit == null)
            {
                // For a new product, the catalogue MSRP becomes the proposed retail price.
                txtPrix.Text = produitFournisseur.MSRP.ToString("C");
                if (String.IsNullOrWhiteSpace(txtDescription.Text))
                {
                    txtDescription.Text = produitFournisseur.TitleFr.ToUpper();
                }
                else
                {
                    // A different existing description is replaced only if the user agrees; the
                    // comparison ignores case.
                    if (txtDescription.Text.ToUpper() != produitFournisseur.TitleFr.ToUpper())
                    {
                        string msg = "Désirez-vous mettre à jour la description actuelle avec celle du fournisseur?";
                        if (Langue.IsAnglais())
                            msg = "Would you like to update the current description with that of the supplier?";
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                        {
                            txtDescription.Text = produitFournisseur.TitleFr.ToUpper();
                        }
                    }
                }
                // The English description, style, colour, barcode and manufacturer are copied in
                // upper case. Empty catalogue values leave those boxes as they are.
                txtDescriptionAnglaise.Text = produitFournisseur.TitleAn.ToUpper();

                if (!String.IsNullOrEmpty(produitFournisseur.Style))
                    txtStyle.Text = produitFournisseur.Style.ToUpper();
                if (!String.IsNullOrEmpty(produitFournisseur.Couleur))
                    txtCouleur.Text = produitFournisseur.Couleur.ToUpper();
                if (!String.IsNullOrEmpty(produitFournisseur.CodeBarre))
                    txtCup.Text = produitFournisseur.CodeBarre.ToUpper();
                if (!String.IsNullOrEmpty(produitFournisseur.Fabricant))
                    cmbFabricant.Text = produitFournisseur.Fabricant.ToUpper();
                // Catalogue quantities of zero or less leave their boxes unchanged.
                if (produitFournisseur.NbreUnite > 0)
                    txtQteBoite.Text = Methodes.DecimalToString(produitFournisseur.NbreUnite);
                if (produitFournisseur.QteTotal > 0)
                {
                    txtPiedCarreTotal.Text = Methodes.DecimalToString(produitFournisseur.QteTotal);
                }
                if (produitFournisseur.NbreBoiteParPalette > 0)
                    txtNbreBoiteParPalette.Text = Methodes.DecimalToString(produitFournisseur.NbreBoiteParPalette);

                decimal longueur = produitFournisseur.Longueur;
                decimal largeur = produitFournisseur.Largeur;
                // The supplier is looked up by noFournisseur so that its catalogue configuration
                // can decide whether the dimensions need converting.
                Comptabilite.Fournisseur fournisseur = Db.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(noFournisseur, null, null);
                if (fournisseur != null)
                {
                    Comptabilite.Fournisseur.CatalogueFournisseur conf = Db.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(fournisseur.IdFournisseur, null, null);
                    if (conf != null && conf.TypeFournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.cerodem)
                    //Il y a lieu pour certain fournisseur de convertir les centimètres en pouce donc si le fournisseur se dans longueur et largeur pour J4057 en Cm alors diviser par 2.54
                    {
                        // For example, a catalogue length of 30 becomes 30 / 2.54 = 11.811...,
                        // rounded to 11.81.
                        longueur = Math.Round(longueur / 2.54M, 2, MidpointRounding.AwayFromZero);
                        largeur = Math.Round(largeur / 2.54M, 2, MidpointRounding.AwayFromZero);
                    }
                }

                // The tests use the catalogue's unconverted values, but the boxes receive the
                // converted ones.
                if (produitFournisseur.Longueur > 0)
                    txtLongueur.Text = Methodes.DecimalToString(longueur);
                if (produitFournisseur.Largeur > 0)
                    txtLargeur.Text = Methodes.DecimalToString(largeur);
                if (produitFournisseur.Epaisseur > 0)
                    txtEpaisseur.Text = Methodes.DecimalToString(produitFournisseur.Epaisseur);
                if (produitFournisseur.Poids > 0)
                    txtPoid.Text = Methodes.DecimalToString(produitFournisseur.Poids);
                // The weight unit is selected by the enum's integer value, which matches the ID
                // column built in Chargement.
                if (produitFournisseur.UniteMesurePoids.HasValue)
                    cmbPoid.SelectedValue = (int)produitFournisseur.UniteMesurePoids.Value;

                // List.Find returns the first unit, in list order, for which any one of these
                // tests holds. A unit that only shares the measure type can therefore be picked
                // ahead of a later unit whose code matches.
                Mesure parMesure = Db.GetInstance.LstMesures.Find(c => c.Code == produitFournisseur.CodeUmFr || c.CodeAn == produitFournisseur.CodeUmAn || c.Code == produitFournisseur.CodeUmAn || c.CodeAn == produitFournisseur.CodeUmFr || c.Description == produitFournisseur.UmDescriptionFr || c.Description == produitFournisseur.UmDescriptionAn || c.DescriptionAn == produitFournisseur.UmDescriptionFr || c.DescriptionAn == produitFournisseur.UmDescriptionAn || c.TypeMesure == produitFournisseur.TypeMesure);
                if (parMesure != null)
                    cboUM.SelectedValue = parMesure.Id;
                // The English text is used only in English mode with a non-blank CategorieAn;
                // every other case shows the French category.
                if (Langue.IsAnglais() && !String.IsNullOrWhiteSpace(produitFournisseur.CategorieAn))
                {
                    lblCategorieProduitFournisseur.Visible = true;
                    lblCategorieProduitFournisseur.Text = "Category at the supplier: " + produitFournisseur.CategorieAn;
                }
                else
                {
                    lblCategorieProduitFournisseur.Visible = true;
                    lblCategorieProduitFournisseur.Text = "Catégorie chez le fournisseur: " + produitFournisseur.CategorieFr;
                }
            }
        }

        /// <summary>
        /// Shared by the pack quantity, length, width, total and multiple boxes. It parses the text
        /// with Methodes.champDouble, clamps a negative result to zero and writes the value back
        /// through DecimalToString. It never cancels, so focus can always leave the box.
        /// </summary>
        private void TextBoxValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox box = sender as TextBox;
            double champ = Methodes.champDouble(box.Text);
            if (champ < 0)
                champ = 0;
            box.Text = Methodes.DecimalToString(Convert.ToDecimal(champ));
        }

        protected override bool ProcessTabKey(bool forward)
        {
            return base.ProcessTabKey(forward);

        }

        /// <summary>
        /// Shows the chosen unit's code in the total label. When a matching catalogue product is
        /// held, it converts the catalogue cost and MSRP into the newly chosen unit.
        /// </summary>
        private void cboUM_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the unit from the database by the selected id; when no unit is found, the
            // label and prices are left unchanged.
            Mesure newUm = Db.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(Convert.ToInt32(cboUM.SelectedValue), null, null);
            if (newUm != null)
                lblPiedCarreTotal.Text = newUm.Code + " total";

            if ((Db.GetInstance.GetModuleCatalogueFournisseurActif || Db.GetInstance.GetModuleCatalogueInterneActif) && newUm != null && produitFournisseur != null && produitFournisseur.CodeProduitCompagnie.ToUpper() == txtNoProduit.Text.ToUpper())
            {
                // Prices are recomputed on a copy, so produitFournisseur keeps the catalogue's own
                // values, and each later unit change starts from them rather than from an earlier
                // conversion.
                CatalogueProduit.Product temporaireProduitFournisseur = new CatalogueProduit.Product();
                temporaireProduitFournisseur.CodeUM = produitFournisseur.CodeUM;
                temporaireProduitFournisseur.MSRP = produitFournisseur.MSRP;
                temporaireProduitFournisseur.Cout = produitFournisseur.Cout;
                temporaireProduitFournisseur.QteTotal = produitFournisseur.QteTotal;
                temporaireProduitFournisseur.CodeProduitCompagnie = produitFournisseur.CodeProduitCompagnie;
                temporaireProduitFournisseur.Largeur = produitFournisseur.Largeur;
                // When the measure types differ, for example square feet in the catalogue and a
                // box-type unit chosen, the user confirms the total quantity and width in
                // frmConversionPrixCout. Cancelling leaves cost and price unchanged, while the new
                // unit stays selected.
                if (newUm != null && produitFournisseur.TypeMesure != newUm.TypeMesure)
                {
                    frmConversionPrixCout frmConversion = new frmConversionPrixCout(Methodes.champDecimal(txtLargeur.Text), Methodes.champDecimal(txtPiedCarreTotal.Text), lblPiedCarreTotal.Text, newUm.TypeMesure, produitFournisseur.TypeMesure, Langue.IsAnglais() ? newUm.CodeAn : newUm.Code, produitFournisseur.CodeUM);
                    frmConversion.ShowDialog();
                    if (frmConversion.Cancel) return;

                    txtPiedCarreTotal.Text = Methodes.DecimalToString(frmConversion.QteTotale);
                    // The width is taken back only when either side is piedlineraire.
                    if (produitFournisseur.TypeMesure == Entites.Mesure.TypeUniteMesure.piedlineraire || newUm.TypeMesure == Entites.Mesure.TypeUniteMesure.piedlineraire)
                    {
                        txtLargeur.Text = Methodes.DecimalToString(frmConversion.Largeur);
                    }
                }
                // Cost and MSRP are converted from the catalogue unit to the chosen unit, using
                // the total quantity and width now in the boxes, and shown with two decimals.
                Methodes.GetReelCostEtPrix(ref temporaireProduitFournisseur, temporaireProduitFournisseur.CodeUM, newUm, Methodes.champDecimal(txtPiedCarreTotal.Text), Methodes.champDecimal(txtLargeur.Text), produitFournisseur.TypeMesure);
                txtCout.Text = temporaireProduitFournisseur.Cout.ToString("C2");
                txtPrix.Text = temporaireProduitFournisseur.MSRP.ToString("C2");
            }
        }

        /// <summary>
        /// Confirm button. The checks run in order and the first failure stops without saving.
        /// After that come the catalogue and supplier-control checks, then the product, its stock
        /// and its branch minimums are saved, the results are set and the form closes.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // An empty number only gets the highlight colour, without a message.
            if (String.IsNullOrWhiteSpace(txtNoProduit.Text))
            {
                txtNoProduit.BackColor = Util.GetCouleurTextbox;
                return;
            }
            // Repeats the textbox's 40-character MaxLength, which does not limit text that code
            // assigns to the box.
            if (txtNoProduit.Text.Length > 40)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "The product code cannot exceed 40 characters";
                else
                    msg = "Le code de produit ne peut pas dépasser 40 caractères";
                MessageBox.Show(msg, "Attention");
                txtNoProduit.BackColor = Util.GetCouleurTextbox;
                txtNoProduit.Focus();
            }
            else if (cboCategorie.SelectedValue == null || cboUM.SelectedValue == null)
            {
                // Both the category and the unit are required before anything is saved.
                MessageBox.Show(Langue.GetChaine("CategorieUVenteExiges"), Langue.GetChaine("erreur"));
            }
            else if (Methodes.champDouble(txtCout.Text) < 0)
            {
                txtCout.BackColor = Util.GetCouleurTextbox;
            }
            else if (chkBoiteComplete.Checked && Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "The parameter \"Sells to the box\" is checked and therefore it is mandatory to enter the total square foot for this product";
                else
                    msg = "Le paramètre « Se vend à la boîte » est coché et donc il est obligatoire de saisir le pied carré total pour ce produit";
                MessageBox.Show(msg, "Attention");
                txtPiedCarreTotal.Focus();
                txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
            }
            else if (chkMultipleDe.Checked && Methodes.champDouble(txtMultipleDe.Text) <= 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "The parameter \"Sells in multiples of\" is checked and therefore it is mandatory to enter the multiple quantity for this product";
                else
                    msg = "Le paramètre « Se vend en multiple » est coché et donc il est obligatoire de saisir la quantité en multiple pour ce produit";
                MessageBox.Show(msg, "Attention");
                txtMultipleDe.Focus();
                txtMultipleDe.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                // With a matching catalogue product, two more inputs may be required before
                // saving: a total quantity per package and, when linear feet are involved, a
                // width.
                RENSATIX.Entites.Mesure parUM = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(Convert.ToInt32(cboUM.SelectedValue), null, null);
                if ((Db.GetInstance.GetModuleCatalogueFournisseurActif || Db.GetInstance.GetModuleCatalogueInterneActif) && parUM != null && produitFournisseur != null && produitFournisseur.CodeProduitCompagnie.ToUpper() == txtNoProduit.Text.ToUpper())
                {
                    // The total quantity is required when the chosen and catalogue measure types
                    // differ, the total is zero or less, and an area or linear type is involved.
                    // That means the chosen type is piedcarre, piedlineraire or vergecarre, or the
                    // catalogue type is piedcarre or piedlineraire. A catalogue vergecarre, or a
                    // catalogue piedcarre with a chosen vergecarre, needs no total. For example, a
                    // catalogue piedcarre with a box-type unit chosen and an empty total shows the
                    // message.
                    if (!((parUM.TypeMesure != Entites.Mesure.TypeUniteMesure.piedcarre && parUM.TypeMesure != Entites.Mesure.TypeUniteMesure.piedlineraire && parUM.TypeMesure != Entites.Mesure.TypeUniteMesure.vergecarre
                        && produitFournisseur.TypeMesure != Entites.Mesure.TypeUniteMesure.piedcarre && produitFournisseur.TypeMesure != Entites.Mesure.TypeUniteMesure.piedlineraire) || produitFournisseur.TypeMesure == Entites.Mesure.TypeUniteMesure.vergecarre)
                        && Methodes.champDecimal(txtPiedCarreTotal.Text) <= 0
                        && (produitFournisseur.TypeMesure != Entites.Mesure.TypeUniteMesure.piedcarre || parUM.TypeMesure != Entites.Mesure.TypeUniteMesure.vergecarre)
                        && (parUM.TypeMesure != Entites.Mesure.TypeUniteMesure.piedcarre || produitFournisseur.TypeMesure != Entites.Mesure.TypeUniteMesure.vergecarre)
                        && parUM.TypeMesure != produitFournisseur.TypeMesure)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "The total quantity per package is required for conversion purposes when synchronizing the order";
                        else
                            msg = "La quantité totale par emballage est obligatoire à des fins de conversion lors de la synchronisation de la commande";
                        MessageBox.Show(msg, "Attention");
                        txtPiedCarreTotal.Focus();
                        txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                        return;
                    }
                    // When either side is piedlineraire and the types differ, a width above zero
                    // is required.
                    if ((parUM.TypeMesure == Entites.Mesure.TypeUniteMesure.piedlineraire || produitFournisseur.TypeMesure == Entites.Mesure.TypeUniteMesure.piedlineraire) && Methodes.champDecimal(txtLargeur.Text) <= 0 && parUM.TypeMesure != produitFournisseur.TypeMesure)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "The width (inches) is mandatory";
                        else
                            msg = "La largeur (en pouces) est obligatoire";
                        MessageBox.Show(msg, "Attention");
                        txtLargeur.Focus();
                        txtLargeur.BackColor = Util.GetCouleurTextbox;
                        return;
                    }
                }


                // If the supplier has a quantity-sold control set for the chosen category, the
                // checkbox state is compared with it. On a mismatch the user may adopt the
                // supplier's control; answering No saves the user's own setting.
                Comptabilite.Fournisseur leFournisseur = Db.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(noFournisseur, null, null);
                if (leFournisseur != null)
                {
                    Entites.Categories.ControleQteVendueFournisseur controleQteVendueFournisseurParCategorieFounisseur = Db.GetInstance.GetDatabase.GetCategorie.GetControleQteVendue(Convert.ToInt32(cboCategorie.SelectedValue), leFournisseur.IdFournisseur);
                    if (controleQteVendueFournisseurParCategorieFounisseur != null)
                    {
                        // Box selling is tested first, then selling in multiples, with none as the
                        // fallback, the same precedence used when the product is filled below.
                        Entites.Produit.ControleDeLaQuantite controle = Entites.Produit.ControleDeLaQuantite.aucun;
                        if (chkBoiteComplete.Checked)
                            controle = Entites.Produit.ControleDeLaQuantite.seVendALaBoite;
                        else if (chkMultipleDe.Checked)
                            controle = Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe;

                        if (controle != controleQteVendueFournisseurParCategorieFounisseur.ControleQteVendue)
                        {
                            string msg = "Le fournisseur sélectionné a été configuré pour que le contrôle de la quantité vendue de la catégorie choisie soit « " +
                                Entites.Produit.ControleDeLaQuantiteVendueToString(controleQteVendueFournisseurParCategorieFounisseur.ControleQteVendue) + " » , désirez-vous l'appliquer?";
                            if (Langue.IsAnglais())
                                msg = "The selected supplier  has been configured so that the control of the quantity sold of the chosen category is \" " +
                                Entites.Produit.ControleDeLaQuantiteVendueToString(controleQteVendueFournisseurParCategorieFounisseur.ControleQteVendue) + " \" , would you like to apply it?";
                            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                            {
                                if (controleQteVendueFournisseurParCategorieFounisseur.ControleQteVendue == Entites.Produit.ControleDeLaQuantite.aucun)
                                {
                                    chkBoiteComplete.Checked = false;
                                    chkMultipleDe.Checked = false;
                                }
                                else if (controleQteVendueFournisseurParCategorieFounisseur.ControleQteVendue == Entites.Produit.ControleDeLaQuantite.seVendALaBoite)
                                {
                                    // The handler is detached while the boxes are set here and
                                    // reattached on both exits, so it stays subscribed exactly
                                    // once. The early return keeps the dialog open with the total
                                    // highlighted.
                                    chkBoiteComplete.CheckedChanged -= new System.EventHandler(chkBoiteComplete_CheckedChanged);
                                    chkBoiteComplete.Checked = true;
                                    chkMultipleDe.Checked = false;
                                    if (Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
                                    {
                                        txtPiedCarreTotal.Focus();
                                        txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                                        chkBoiteComplete.CheckedChanged += new System.EventHandler(chkBoiteComplete_CheckedChanged);
                                        return;
                                    }
                                    chkBoiteComplete.CheckedChanged += new System.EventHandler(chkBoiteComplete_CheckedChanged);
                                }
                                else if (controleQteVendueFournisseurParCategorieFounisseur.ControleQteVendue == Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                                {
                                    // Same pattern for selling in multiples. The box is enabled
                                    // directly because chkMultipleDe_CheckedChanged, which would
                                    // enable it, is detached at this point.
                                    chkMultipleDe.CheckedChanged -= new System.EventHandler(chkMultipleDe_CheckedChanged);
                                    chkMultipleDe.Checked = true;
                                    chkBoiteComplete.Checked = false;
                                    txtMultipleDe.Enabled = true;
                                    if (Methodes.champDouble(txtMultipleDe.Text) <= 0)
                                    {
                                        txtMultipleDe.Focus();
                                        txtMultipleDe.BackColor = Util.GetCouleurTextbox;
                                        chkMultipleDe.CheckedChanged += new System.EventHandler(chkMultipleDe_CheckedChanged);
                                        return;
                                    }
                                    chkMultipleDe.CheckedChanged += new System.EventHandler(chkMultipleDe_CheckedChanged);
                                }
                            }

                        }
                    }
                }

                // An existing product with this number is updated in place; otherwise a new one is
                // created, which also gets a first stock record below.
                bool nouveau = false;
                Class.Produit produit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtNoProduit.Text.Trim(), null, null);
                if (produit == null)
                {
                    produit = new Class.Produit();
                    nouveau = true;
                }

                produit.numero = txtNoProduit.Text.Trim();
                produit.descriptionFr = txtDescription.Text;
                // A blank English description falls back to the French one. The private brand is
                // stored in both languages from the single box.
                if (String.IsNullOrWhiteSpace(txtDescriptionAnglaise.Text))
                    produit.descriptionAn = txtDescription.Text;
                else
                    produit.descriptionAn = txtDescriptionAnglaise.Text.Trim();
                produit.marquePriveeFr = txtMarquePrive.Text;
                produit.marquePriveeAn = txtMarquePrive.Text;
                produit.uniteMesure = Convert.ToInt32(cboUM.SelectedValue);
                produit.categorie = Convert.ToInt32(cboCategorie.SelectedValue);
                produit.Style = txtStyle.Text.Trim();
                produit.Couleur = txtCouleur.Text.Trim();
                produit.Longueur = Methodes.champFloat(txtLongueur.Text);
                produit.Largeur = Methodes.champFloat(txtLargeur.Text);
                produit.IdUniteAchat = Convert.ToInt32(cmboxQteContenant.SelectedValue);
                produit.IgnorerReserve = chkProduitSansReserve.Checked;
                produit.actif = true;
                produit.Poid = Methodes.champDecimal(txtPoid.Text.Trim());
                produit.CUP = txtCup.Text.Trim();
                produit.Epaisseur = Methodes.champDecimal(txtEpaisseur.Text.Trim());
                produit.EnMultipleDe = Methodes.champDecimal(txtMultipleDe.Text.Trim());
                produit.EmplacementPlancher = cmbEmplacementPlancher.Text.Trim();
                produit.TypeVente = cmbTypeVente.Text.Trim();
                produit.Fabricant = cmbFabricant.Text.Trim();
                produit.Importateur = cmbImportateurOuAgent.Text.Trim();
                produit.PDSF = Methodes.champDecimal(txtPDSF.Text.Trim());
                produit.Couvrance = Methodes.champDecimal(txtCouvrance.Text.Trim());
                produit.FacteurMultipleProcede = Methodes.champDecimal(txtFacteurMultipleProcede.Text.Trim());
                // No country selected stores a null country id.
                if (cmbPays.SelectedValue != null)
                    produit.IdPays = Convert.ToInt32(cmbPays.SelectedValue);
                else
                    produit.IdPays = null;
                // Index 0 is the blank weight row, so the unit is set only for a real choice.
                // Otherwise an existing product keeps its previous unit.
                if (cmbPoid.SelectedIndex > 0)
                    produit.UniteMesurePoid = (Produit.MesurePoid)Convert.ToInt32(cmbPoid.SelectedValue);
                if (!chkBoiteComplete.Checked && !chkMultipleDe.Checked)
                    produit.ControleQuantite = Entites.Produit.ControleDeLaQuantite.aucun;
                else if (chkBoiteComplete.Checked)
                    produit.ControleQuantite = Entites.Produit.ControleDeLaQuantite.seVendALaBoite;
                else if (chkMultipleDe.Checked)
                    produit.ControleQuantite = Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe;
                // CUP and URL are never left null; a new product's URL becomes an empty string.
                if (produit.CUP == null)
                    produit.CUP = String.Empty;
                if (produit.URL == null)
                    produit.URL = String.Empty;



                // Foreign-currency orders store the cost divided by the order's ExchangeRate,
                // rounded to cents: 13.00 typed with a rate of 1.30 is stored as 10.00, while Cout
                // keeps 13.00. txtNoProduit_Validating multiplies by the same rate to show it
                // again.
                Entites.Parametre.Comptabilite paramComptabilite = new Entites.Parametre.Comptabilite();
                bool isDevise = false;
                if (commande != null && commande.IdDevise != paramComptabilite.IdDeviseDefaut)
                    isDevise = true;
                // Zero for default-currency orders; the rate is used only in the division guarded
                // by isDevise.
                decimal negociants = isDevise ? commande.ExchangeRate.Value : 0;
                double facCoutAchatEnDeviseSansTransport = Methodes.champDouble(txtCout.Text.Trim());
                double coutAchat = Methodes.champDouble(txtCout.Text.Trim());
                if (isDevise)
                    coutAchat = Convert.ToDouble(Math.Round(Convert.ToDecimal(coutAchat) / negociants, 2, MidpointRounding.AwayFromZero));

                // The category also supplies CalculProfit, used below when no retail price was
                // typed.
                RENSATIX.Entites.Categories ParCategorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                if (ParCategorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible
                    && produit.coutMoyen <= 0)//Le cout moyen doit être initialisé à la création du produit mais uniquement pour les produits dont la catégorie est « En inventaire (réservation de la quantité disponible) »
                    produit.coutMoyen = coutAchat;

                // The product is saved first so that produit.id is set for the stock,
                // synchronisation and minimum records that follow.
                Class.Produit.EnregistrerProduit(produit);
                if (nouveau)
                {
                    Class.Stock nouveauStock = new Class.Stock();
                    nouveauStock.idProduit = produit.id;

                    if (RENSATIX.Entites.Singleton.GetInstance.EstSiegeSocialRegroupement && RENSATIX.Entites.Singleton.GetInstance.SynchronisationProduitRegroupement)//Si module E-Solvaria actif et que la succursale est siège social regroupement alors on ajoute déjà aux changement qui seront synchronisés sur le cloud
                    {
                        // The change record is only added when this branch is the group head
                        // office and product synchronisation is on.
                        Produit.ProduitSolvariaChangement prodFloChang = new Produit.ProduitSolvariaChangement(produit.id, "1", Produit.ProduitSolvariaChangement.TypeChangement.NouveauProduit);
                        prodFloChang.Insert();
                    }

                    if (RENSATIX.Entites.Singleton.GetInstance.SynchronisationProduitRegroupement)
                    {
                        RENSATIX.Entites.Produit.ProduitSolvaria prodFlo = new RENSATIX.Entites.Produit.ProduitSolvaria(produit.id, RENSATIX.Entites.Produit.StatutSolvaria.nonApplicable, null, false, false, RENSATIX.Entites.Singleton.GetInstance.EstSiegeSocialRegroupement, false);
                        prodFlo.Insert();
                    }

                    // A stock numero of 1 is used for genereStock categories and 0 otherwise.
                    Class.Categories parCat = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                    if (parCat != null && parCat.ModeDeReservation == Class.Categories.ModeReservation.genereStock)
                        nouveauStock.numero = 1;
                    else
                        nouveauStock.numero = 0;
                    nouveauStock.dateDebut = DateTime.Now;
                    nouveauStock.lotTeinture = "";
                    nouveauStock.etiquette = "";
                    nouveauStock.quantiteDebut = 0;
                    nouveauStock.bonCommande = string.Empty;
                    nouveauStock.IdSuccursale = succursale;
                    // The pack quantity, total per package and boxes per pallet are stored on the
                    // stock record, not on the product.
                    nouveauStock.NbreUnite = Methodes.champDecimal(txtQteBoite.Text);
                    nouveauStock.ContenantTotal = Methodes.champDecimal(txtPiedCarreTotal.Text);
                    nouveauStock.BoiteParPalette = Methodes.champDecimal(txtNbreBoiteParPalette.Text.Trim());
                    // A null supplier number is stored as an empty string.
                    if (noFournisseur == null)
                        noFournisseur = String.Empty;
                    nouveauStock.fournisseur = noFournisseur;
                    nouveauStock.prixTransport = 0;
                    nouveauStock.coutAchat = coutAchat;
                    // The purchase cost and the last cost both start at the converted cost.
                    nouveauStock.DernierCout = coutAchat;
                    // A typed price above zero takes precedence. Otherwise the retail price is
                    // derived from the cost and the category's CalculProfit through
                    // Methodes.CalculDetail.
                    if (Methodes.champDecimal(txtPrix.Text.Trim()) > 0)
                        nouveauStock.PrixDetail = Methodes.champDouble(txtPrix.Text.Trim());
                    else
                        nouveauStock.PrixDetail = Convert.ToDouble(Methodes.CalculDetail(Convert.ToDecimal(coutAchat), ParCategorie.CalculProfit, 0));


                    Prix = nouveauStock.PrixDetail;
                    Class.Stock.EnregistrerStock(nouveauStock);
                    // The saved stock's id is read back by product id and stock numero.
                    nouveauStock.id = Class.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduitetNumStock(nouveauStock.numero, produit.id).id;
                    //On fait cela ici afin que dans la procèdure de mise à jour des prix des catégories de produits par rabais ce nouveau stock se trouve à être mis à jour
                    if (parCat != null && parCat.ModeDeReservation == Class.Categories.ModeReservation.genereStock)
                    {
                        //Cette méthode ne met pas à jour les prix détail des catégories de produits par rabais!!!
                        RENSATIX.Entites.Stock.UpdatePrixDetailSurTousLesStock(nouveauStock.idProduit, nouveauStock.PrixDetail);
                    }
                }
                else
                {
                    // For an existing product, its last stock is updated. Prix takes the typed
                    // price if it is above zero, else the last stock's price; with neither, it
                    // keeps its current value.
                    Class.Stock stock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produit.id, null, null);
                    if (Methodes.champDecimal(txtPrix.Text.Trim()) > 0)
                        Prix = Methodes.champDouble(txtPrix.Text.Trim());
                    else if (stock != null)
                        Prix = stock.PrixDetail;
                    if (stock != null)
                    {
                        stock.NbreUnite = Methodes.champDecimal(txtQteBoite.Text);
                        stock.ContenantTotal = Methodes.champDecimal(txtPiedCarreTotal.Text);
                        stock.BoiteParPalette = Methodes.champDecimal(txtNbreBoiteParPalette.Text.Trim());
                        // On a cost change, the previous cost moves into DernierCout before the
                        // new one is stored.
                        if (coutAchat != stock.coutAchat)
                        {
                            stock.DernierCout = stock.coutAchat;
                            stock.coutAchat = coutAchat;
                        }
                        if (Prix != stock.PrixDetail)
                            stock.PrixDetail = Prix;
                        Class.Stock.EnregistrerStock(stock);
                    }
                }

                // Commits a cell still being edited, so CellEndEdit normalises it before the
                // values are read.
                if (dgvMinimum.IsCurrentCellDirty)
                    dgvMinimum.EndEdit();
                for (int index = 0; index < dgvMinimum.RowCount; index++)
                {
                    // The hidden column holds the branch numero set in Chargement, stored there as
                    // an int.
                    int idSucc = (int)dgvMinimum.Rows[index].Cells[3].Value;
                    Class.SuccursaleProduit minParSuccProd = new RENSATIX.Entites.SuccursaleProduit(idSucc, produit.id);
                    minParSuccProd.Minimum = Methodes.champDouble((string)dgvMinimum.Rows[index].Cells[1].Value);
                    minParSuccProd.Maximum = Methodes.champDouble((string)dgvMinimum.Rows[index].Cells[2].Value);
                    // A minimum of zero deletes the branch's record, whatever the maximum.
                    // Otherwise the record is updated if it exists and inserted if not.
                    if (minParSuccProd.Minimum == 0)
                        minParSuccProd.Delete();
                    else if (minParSuccProd.Exist())
                        minParSuccProd.Update();
                    else if (minParSuccProd.Minimum != 0)
                        minParSuccProd.Insert();
                }
                // The results are set only here, just before closing, so every early return above
                // leaves newProduit as it was.
                newProduit = produit;
                Cout = facCoutAchatEnDeviseSansTransport;
                Close();
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs only after a user edit, or when cboCategorie_SelectedIndexChanged_1 sets Modified.
        /// A negative cost is clamped to zero. The retail price is recomputed from the cost for the
        /// selected category, supplier and manufacturer, taking the currency and rate into account,
        /// and the cost is rewritten as currency.
        /// </summary>
        private void txtCout_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtCout.Modified)
                return;

            decimal cout = Methodes.champDecimal(txtCout.Text.Trim());
            if (cout < 0)
                cout = 0;

            if (cboCategorie.SelectedIndex >= 0)
            {
                Entites.Parametre.Comptabilite paramComptabilite = new Entites.Parametre.Comptabilite();
                bool isDevise = false;
                if (commande != null && commande.IdDevise != paramComptabilite.IdDeviseDefaut)
                    isDevise = true;
                decimal negociants = isDevise ? commande.ExchangeRate.Value : 0;

                decimal sansEscompte;
                decimal prix;
                (sansEscompte, prix) = Methodes.DeterminerMargeProfit(cout, Methodes.champDecimal(txtPrix.Text.Trim()), 0, Convert.ToInt32(cboCategorie.SelectedValue), noFournisseur, Methodes.MontantValide.cout, false, RENSATIX.Entites.Produit.TypeConversion.na, cmbFabricant.Text, isDevise, negociants);
                // A computed price of zero or less leaves the current price in place.
                if (prix > 0)
                    txtPrix.Text = prix.ToString("C");
            }
            // Keeps the catalogue MSRP in line with the price shown while the unit has the
            // catalogue's measure type, so a later unit change converts from this price.
            if ((Db.GetInstance.GetModuleCatalogueFournisseurActif || Db.GetInstance.GetModuleCatalogueInterneActif) && produitFournisseur != null && produitFournisseur.CodeProduitCompagnie.ToUpper() == txtNoProduit.Text.ToUpper())
            {
                RENSATIX.Entites.Mesure newUm = Db.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(Convert.ToInt32(cboUM.SelectedValue), null, null);
                if (newUm != null && newUm.TypeMesure == produitFournisseur.TypeMesure && Methodes.champDecimal(txtPrix.Text) > 0)
                    produitFournisseur.MSRP = Methodes.champDecimal(txtPrix.Text);
            }

            txtCout.Text = cout.ToString("C");
            // Reset after the rewrite, so tabbing through without editing does not recompute.
            txtCout.Modified = false;
        }

        private void txtCout_TextChanged(object sender, EventArgs e)
        {
            txtCout.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Also called directly by btnInventaire_Click, because setting Text from code does not
        /// raise Validating. A known number fills the form from the product, its last stock and its
        /// branch minimums, and locks the category; an unknown number unlocks it. Then, with a
        /// catalogue module active, a catalogue product is fetched when the held one does not
        /// match, and ChargerDetails applies it.
        /// </summary>
        private void txtNoProduit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtNoProduit.Text))
            {
                cboCategorie.Enabled = true;
                return;
            }
            Class.Produit prod = Db.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtNoProduit.Text, null, null);
            if (prod != null)
            {
                if (!prod.actif)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This product is inactive. Do you want to activate it again?";
                    else
                        msg = "Ce produit est inactif. Désirez-vous l'activer de nouveau?";
                    // Answering No clears the number. Yes reactivates the product and saves it
                    // immediately, before confirmation.
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                    {
                        txtNoProduit.ResetText();
                        txtNoProduit.Focus();
                        return;
                    }
                    else
                    {
                        prod.actif = true;
                        Class.Produit.EnregistrerProduit(prod);
                    }
                }

                Class.Categories cateProduit = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                // A product whose category's AucuneIncidenceEnInv is other than nonApplicable,
                // serviceCommandee or nonGestionInventaire is refused, and the number is cleared.
                if (cateProduit.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonApplicable && cateProduit.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.serviceCommandee && cateProduit.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                {
                    MessageBox.Show(Langue.GetChaine("ProduitNonCommandable"), "Attention");
                    txtNoProduit.ResetText();
                    txtNoProduit.Focus();
                    return;
                }

                Entites.Parametre.Comptabilite paramComptabilite = new Entites.Parametre.Comptabilite();
                bool isDevise = false;
                if (commande != null && commande.IdDevise != paramComptabilite.IdDeviseDefaut)
                    isDevise = true;
                decimal negociants = isDevise ? commande.ExchangeRate.Value : 0;

                // Setting the category and unit below raises their change handlers, which can
                // propose a price or convert catalogue amounts.
                txtPDSF.Text = prod.PDSF.GetValueOrDefault().ToString("C");
                cmbFabricant.Text = prod.Fabricant;
                cmbEmplacementPlancher.Text = prod.EmplacementPlancher;
                cmbTypeVente.Text = prod.TypeVente;
                cmbPays.Text = prod.PaysFournisseur;
                cmbImportateurOuAgent.Text = prod.Importateur;
                txtCouleur.Text = prod.Couleur;
                txtStyle.Text = prod.Style;
                txtLongueur.Text = prod.Longueur.ToString("N2");
                txtLargeur.Text = prod.Largeur.ToString("N2");
                cboCategorie.SelectedValue = prod.categorie;
                cboUM.SelectedValue = prod.uniteMesure;
                cmboxQteContenant.SelectedValue = prod.IdUniteAchat;
                chkProduitSansReserve.Checked = prod.IgnorerReserve;
                txtPoid.Text = (prod.Poid.HasValue ? prod.Poid.Value : 0).ToString("N2");
                txtEpaisseur.Text = (prod.Epaisseur.HasValue ? prod.Epaisseur.Value : 0).ToString("N2");
                if (prod.EnMultipleDe.HasValue)
                    txtMultipleDe.Text = Methodes.DecimalToString(prod.EnMultipleDe.Value);
                txtCup.Text = prod.CUP;
                if (prod.Couvrance.HasValue)
                    txtCouvrance.Text = Methodes.DecimalToString(prod.Couvrance.Value);
                if (prod.FacteurMultipleProcede.HasValue)
                    txtFacteurMultipleProcede.Text = Methodes.DecimalToString(prod.FacteurMultipleProcede.Value);
                if (prod.UniteMesurePoid.HasValue)
                    cmbPoid.SelectedValue = (int)prod.UniteMesurePoid.Value;
                else
                    cmbPoid.SelectedIndex = -1;

                // Both boxes are cleared first so that the stored control alone decides. Checking
                // one box runs its handler, which clears the other.
                chkBoiteComplete.Checked = false;
                chkMultipleDe.Checked = false;
                if (prod.ControleQuantite == RENSATIX.Entites.Produit.ControleDeLaQuantite.seVendALaBoite)
                    chkBoiteComplete.Checked = true;
                else if (prod.ControleQuantite == RENSATIX.Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                    chkMultipleDe.Checked = true;

                // The description and private brand are loaded in the interface language only.
                if (Langue.IsAnglais())
                {
                    txtDescription.Text = prod.descriptionAn;
                    txtMarquePrive.Text = prod.marquePriveeAn;
                }
                else
                {
                    txtDescription.Text = prod.descriptionFr;
                    txtMarquePrive.Text = prod.marquePriveeFr;
                }

                RENSATIX.Entites.Stock leDernierStock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id, null, null);
                if (leDernierStock != null)
                {
                    double coutAchat = leDernierStock.coutAchat;
                    // The reverse of the save conversion: a stored 10.00 with a rate of 1.30 is
                    // shown as 13.00.
                    if (isDevise)
                        coutAchat = Convert.ToDouble(Math.Round(Convert.ToDecimal(coutAchat) * negociants, 2, MidpointRounding.AwayFromZero));

                    txtCout.Text = coutAchat.ToString("C");
                    txtPrix.Text = leDernierStock.PrixDetail.ToString("C");
                    txtQteBoite.Text = Methodes.DecimalToString(leDernierStock.NbreUnite);
                    txtPiedCarreTotal.Text = Methodes.DecimalToString(leDernierStock.ContenantTotal);
                    txtNbreBoiteParPalette.Text = (leDernierStock.BoiteParPalette.HasValue ? leDernierStock.BoiteParPalette.Value : 0).ToString("N2");
                }
                // The category of an existing product cannot be changed here.
                cboCategorie.Enabled = false;

                // Each stored minimum goes into the grid row whose hidden column holds the same
                // branch id. Minimums for branches without a row are skipped.
                foreach (Class.SuccursaleProduit min in Db.GetInstance.GetDatabase.GetProduit.GetLstMinParProduit(prod.id))
                {
                    for (int i = 0; i < dgvMinimum.RowCount; ++i)
                    {
                        if ((int)dgvMinimum.Rows[i].Cells[3].Value == min.IdSuccursale)
                        {
                            dgvMinimum.Rows[i].Cells[1].Value = Methodes.DecimalToString(Convert.ToDecimal(min.Minimum));
                            dgvMinimum.Rows[i].Cells[2].Value = Methodes.DecimalToString(Convert.ToDecimal(min.Maximum));
                            break;
                        }
                    }
                }
            }
            else
                cboCategorie.Enabled = true;

            if (Db.GetInstance.GetModuleCatalogueFournisseurActif || Db.GetInstance.GetModuleCatalogueInterneActif)
            {
                this.Cursor = Cursors.AppStarting;
                // Fetches from the supplier's catalogue only when no catalogue product is held or
                // the held one is for another number. The result may be null, in which case
                // ChargerDetails returns early.
                if (produitFournisseur == null || produitFournisseur.CodeProduitCompagnie.ToUpper() != txtNoProduit.Text.ToUpper())
                {
                    Comptabilite.Fournisseur retournerFournisseur = Db.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(noFournisseur, null, null);
                    if (retournerFournisseur != null)
                    {
                        Comptabilite.Fournisseur.CatalogueFournisseur conf = Db.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(retournerFournisseur.IdFournisseur, null, null);
                        if (conf != null && Methodes.EstCatalogueConfigured(conf))
                        {
                            Connexion connexionMySql = new Connexion(true);
                            connexionMySql.MySqlCommande.Connection.Open();
                            CatalogueProduit.Product retourner = Methodes.GetProduitFournisseurCatalogue(connexionMySql.MySqlCommande, conf.TypeFournisseur, txtNoProduit.Text.Trim(), conf.CleActivation, conf.GetCompagnie, retournerFournisseur, null, null, null, null, null);
                            connexionMySql.MySqlCommande.Connection.Close();
                            connexionMySql.Dispose();
                            produitFournisseur = retourner;
                        }
                    }
                }
                // Runs even when nothing new was fetched, so the held catalogue product's cost
                // replaces the one just loaded.
                ChargerDetails();
                this.Cursor = Cursors.Default;
            }
        }

        private void txtNoProduit_TextChanged(object sender, EventArgs e)
        {
            txtNoProduit.BackColor = System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// When another product has this style, its dimensions, category, units, multiple, private
        /// brand and last-stock pack data are copied. The description, cost and price are not
        /// touched. Setting the category and unit runs their change handlers as well.
        /// </summary>
        private void txtStyle_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtStyle.Text))
                return;

            Produit prod = Db.GetInstance.GetDatabase.GetProduit.GetProduitParStyle(txtStyle.Text.Trim());
            if (prod != null)
            {
                txtStyle.Text = prod.Style;
                txtLongueur.Text = prod.Longueur.ToString("F");
                txtLargeur.Text = prod.Largeur.ToString("F");
                cboCategorie.SelectedValue = prod.categorie;
                cboUM.SelectedValue = prod.uniteMesure;
                cmboxQteContenant.SelectedValue = prod.IdUniteAchat;
                if (prod.EnMultipleDe.HasValue)
                    txtMultipleDe.Text = Methodes.DecimalToString(prod.EnMultipleDe.Value);
                if (Langue.IsAnglais())
                    txtMarquePrive.Text = prod.marquePriveeAn;
                else
                    txtMarquePrive.Text = prod.marquePriveeFr;
                Class.Stock leDernierStock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id, null, null);
                if (leDernierStock != null)
                {
                    txtQteBoite.Text = Methodes.DecimalToString(leDernierStock.NbreUnite);
                    txtPiedCarreTotal.Text = Methodes.DecimalToString(leDernierStock.ContenantTotal);
                }
            }
        }

        /// <summary>
        /// Keeps the two selling modes exclusive, and points the user to the total when box selling
        /// is turned on without one.
        /// </summary>
        private void chkBoiteComplete_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoiteComplete.Checked)
                chkMultipleDe.Checked = false;

            if (chkBoiteComplete.Checked && Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
            {
                txtPiedCarreTotal.Focus();
                txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
            }
        }

        private void txtPiedCarreTotal_TextChanged(object sender, EventArgs e)
        {
            txtPiedCarreTotal.BackColor = System.Drawing.SystemColors.Window;
        }

        private void txtNoProduit_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Empêcher l'utilisateur d'utiliser *%  dans le numero de produit compte tenu que ces caractères sont utilisés pour gérer la recherche par intervalle dans la requêtes SQL
            if (e.KeyChar == '*' || e.KeyChar == '%')
                e.Handled = true;
        }

        /// <summary>
        /// Attached in Chargement. "Product without reserve" is available only for categories with
        /// reserveQteDisponible; in other cases it is cleared and disabled.
        /// </summary>
        private void cboCategorie_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboCategorie.SelectedIndex == -1)
            {
                chkProduitSansReserve.Checked = false;
                chkProduitSansReserve.Enabled = false;
            }
            else
            {
                Class.Categories cateProduit = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cboCategorie.SelectedValue));
                if (cateProduit.ModeDeReservation != Class.Categories.ModeReservation.reserveQteDisponible)
                {
                    chkProduitSansReserve.Checked = false;
                    chkProduitSansReserve.Enabled = false;
                }
                else
                    chkProduitSansReserve.Enabled = true;
                // A price is proposed from the cost only while no price is set. For example, a
                // cost of 10 with an empty price gets a computed price, while a price already
                // above zero is kept. This call passes no currency or rate.
                decimal cout = Methodes.champDecimal(txtCout.Text.Trim());
                decimal prix = Methodes.champDecimal(txtPrix.Text.Trim());
                if (cout > 0 && prix <= 0)
                {
                    decimal sansEscompte;
                    (sansEscompte, prix) = Methodes.DeterminerMargeProfit(cout, prix, 0, Convert.ToInt32(cboCategorie.SelectedValue), noFournisseur, Methodes.MontantValide.cout, false, RENSATIX.Entites.Produit.TypeConversion.na, cmbFabricant.Text, false, 0);
                    if (prix > 0)
                        txtPrix.Text = prix.ToString("C");
                }
                // The catalogue MSRP follows the price when the chosen unit has the catalogue's
                // measure type.
                if ((Db.GetInstance.GetModuleCatalogueFournisseurActif || Db.GetInstance.GetModuleCatalogueInterneActif) && produitFournisseur != null && produitFournisseur.CodeProduitCompagnie.ToUpper() == txtNoProduit.Text.ToUpper())
                {
                    Entites.Mesure parUM = Db.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(Convert.ToInt32(cboUM.SelectedValue), null, null);
                    if (parUM != null && parUM.TypeMesure == produitFournisseur.TypeMesure && Methodes.champDecimal(txtPrix.Text) > 0)
                        produitFournisseur.MSRP = Methodes.champDecimal(txtPrix.Text);
                }
            }
        }

        /// <summary>
        /// Clears the selection the grid makes when it is first shown.
        /// </summary>
        private void frmNouvelItem_Shown(object sender, EventArgs e)
        {
            dgvMinimum.ClearSelection();
        }

        /// <summary>
        /// Only the minimum and maximum columns are normalised, and negative values become zero.
        /// </summary>
        private void dgvMinimum_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || (e.ColumnIndex != 1 && e.ColumnIndex != 2))
                return;

            double val = Methodes.champDouble((string)dgvMinimum.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            if (val < 0) val = 0;
            // Raising a minimum above the maximum raises the maximum too: a minimum of 10 against
            // a maximum of 5 writes "10.00" into the maximum.
            if (e.ColumnIndex == 1)
            {
                double min = Methodes.champDouble((string)dgvMinimum.Rows[e.RowIndex].Cells[2].Value);
                if (val > min)
                {
                    dgvMinimum.Rows[e.RowIndex].Cells[2].Value = val.ToString("N2");
                }
            }
            else if (e.ColumnIndex == 2)
            {
                // A non-zero maximum below the minimum is refused with a message and replaced by
                // the minimum. A maximum of zero is accepted as it is.
                double max = Methodes.champDouble((string)dgvMinimum.Rows[e.RowIndex].Cells[1].Value);
                if (val != 0 && val < max)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "The maximum quantity must be greater or equal than the minimum quantity";
                    else
                        msg = "La quantité maximum doit être supérieure ou égale à la quantité minimum";
                    MessageBox.Show(msg, "Attention");
                    val = max;
                }
            }
            // Written back as text through DecimalToString, which is what the save loop casts and
            // parses.
            dgvMinimum.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Methodes.DecimalToString(Convert.ToDecimal(val));
        }

        /// <summary>
        /// txtMultipleDe can be edited only while selling in multiples; turning that on clears box
        /// selling and highlights an empty multiple.
        /// </summary>
        private void chkMultipleDe_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMultipleDe.Checked)
            {
                chkBoiteComplete.Checked = false;
                txtMultipleDe.Enabled = true;
            }
            else
            {
                txtMultipleDe.Enabled = false;
            }
            if (chkMultipleDe.Checked && Methodes.champDouble(txtMultipleDe.Text) <= 0)
            {
                txtMultipleDe.Focus();
                txtMultipleDe.BackColor = Util.GetCouleurTextbox;
            }
        }

        /// <summary>
        /// Runs only after edits. It clamps the price at zero, shows it as currency, and updates
        /// the catalogue MSRP under the same measure-type rule as txtCout_Validating. No other
        /// amount is recomputed.
        /// </summary>
        private void txtPrix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtPrix.Modified)
                return;

            txtPrix.Modified = false;
            decimal prix = Methodes.champDecimal(txtPrix.Text.Trim());
            if (prix < 0) prix = 0;
            txtPrix.Text = prix.ToString("C");

            if ((Db.GetInstance.GetModuleCatalogueFournisseurActif || Db.GetInstance.GetModuleCatalogueInterneActif) && produitFournisseur != null && produitFournisseur.CodeProduitCompagnie.ToUpper() == txtNoProduit.Text.ToUpper())
            {
                RENSATIX.Entites.Mesure newUm = Db.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(Convert.ToInt32(cboUM.SelectedValue), null, null);
                if (newUm != null && newUm.TypeMesure == produitFournisseur.TypeMesure)
                    produitFournisseur.MSRP = prix;
            }
        }

        /// <summary>
        /// Reformats on every validation, edited or not, with two decimals and negatives turned
        /// into zero.
        /// </summary>
        private void txtNbreBoiteParPalette_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal nbre = Methodes.champDecimal(txtNbreBoiteParPalette.Text.Trim());
            if (nbre < 0) nbre = 0;
            txtNbreBoiteParPalette.Text = nbre.ToString("N2");
        }

        /// <summary>
        /// Reformats the weight to two decimals through champDecimal.
        /// </summary>
        private void txtPoid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            txtPoid.Text = Methodes.champDecimal(txtPoid.Text).ToString("N2");
        }

        /// <summary>
        /// Price list. In directory mode, a file chosen from the configured directory is started as
        /// a process; otherwise the frmListeDePrix dialog is shown modally.
        /// </summary>
        private void qitmListePrix_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Entites.Parametre parametre = new Entites.Parametre();
            if (parametre.ListePrixModeRepertoire)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Liste de prix";
                ofd.Filter = "";
                ofd.InitialDirectory = parametre.RepertoireListeDePrix;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string nomFichier = ofd.FileName;
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo = new System.Diagnostics.ProcessStartInfo(nomFichier);
                    p.Start();
                }
            }
            else
            {
                frmListeDePrix frm = new frmListeDePrix();
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Runs only after edits; it clamps negative values to zero and reformats through
        /// DecimalToString.
        /// </summary>
        private void txtEpaisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtEpaisseur.Modified)
                return;
            txtEpaisseur.Modified = true;
            decimal val = Methodes.champDecimal(txtEpaisseur.Text.Trim());
            if (val < 0) val = 0;
            txtEpaisseur.Text = Methodes.DecimalToString(val);
        }

        /// <summary>
        /// Wired in the designer. With a matching catalogue product and a cost present, a category
        /// change forces txtCout_Validating to recompute the price for the new category. It passes
        /// null arguments, which that method does not read. It only reacts when an entry after
        /// index 0 is selected.
        /// </summary>
        private void cboCategorie_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (cboCategorie.SelectedIndex > 0 && produitFournisseur != null && produitFournisseur.CodeProduitCompagnie.ToUpper() == txtNoProduit.Text.ToUpper() && !String.IsNullOrWhiteSpace(txtCout.Text))
            {
                txtCout.Modified = true;
                txtCout_Validating(null, null);
            }
        }

        private void txtLargeur_TextChanged(object sender, EventArgs e)
        {
            txtLargeur.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// A manufacturer change recomputes the cost from the PDSF with MontantValide.prix and no
        /// currency. The first tuple element is taken as the cost, and a result of zero or less
        /// leaves the cost unchanged.
        /// </summary>
        private void cmbFabricant_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(cmbFabricant.Text))
                return;

            if (cboCategorie.SelectedIndex >= 0)
            {
                decimal sansEscompte;
                decimal cout;
                (cout, sansEscompte) = Methodes.DeterminerMargeProfit(Methodes.champDecimal(txtCout.Text.Trim()), Methodes.champDecimal(txtPDSF.Text.Trim()), 0, Convert.ToInt32(cboCategorie.SelectedValue), noFournisseur, Methodes.MontantValide.prix, false, RENSATIX.Entites.Produit.TypeConversion.na, cmbFabricant.Text, false, 0);
                if (cout > 0)
                    txtCout.Text = cout.ToString("C");
            }
        }

        /// <summary>
        /// After an edit, derives the cost from the PDSF. If a cost results and no price is set
        /// yet, it then derives the price from that cost, this time with the currency and rate. The
        /// PDSF itself is clamped at zero and shown as currency.
        /// </summary>
        private void txtPDSF_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtPDSF.Modified)
                return;
            txtPDSF.Modified = false;
            decimal pdsfPrice = Methodes.champDecimal(txtPDSF.Text.Trim());
            if (pdsfPrice < 0) pdsfPrice = 0;

            if (cboCategorie.SelectedIndex >= 0)
            {
                decimal cout;
                decimal prix;
                (cout, prix) = Methodes.DeterminerMargeProfit(Methodes.champDecimal(txtCout.Text.Trim()), pdsfPrice, 0, Convert.ToInt32(cboCategorie.SelectedValue), noFournisseur, Methodes.MontantValide.prix, false, RENSATIX.Entites.Produit.TypeConversion.na, cmbFabricant.Text, false, 0);
                if (cout > 0)
                {
                    txtCout.Text = cout.ToString("C");
                    // A price that is already set is kept; only an empty or zero price gets
                    // proposed.
                    if (Methodes.champDecimal(txtPrix.Text) <= 0)
                    {
                        Entites.Parametre.Comptabilite paramComptabilite = new Entites.Parametre.Comptabilite();
                        bool isDevise = false;
                        if (commande != null && commande.IdDevise != paramComptabilite.IdDeviseDefaut)
                            isDevise = true;
                        decimal negociants = isDevise ? commande.ExchangeRate.Value : 0;

                        (cout, prix) = Methodes.DeterminerMargeProfit(cout, Methodes.champDecimal(txtPrix.Text.Trim()), 0, Convert.ToInt32(cboCategorie.SelectedValue), noFournisseur, Methodes.MontantValide.cout, false, RENSATIX.Entites.Produit.TypeConversion.na, cmbFabricant.Text, isDevise, negociants);
                        if (prix > 0)
                            txtPrix.Text = prix.ToString("C");
                    }
                }
            }
            txtPDSF.Text = pdsfPrice.ToString("C");
        }

        /// <summary>
        /// Shows a bilingual explanation of the process factor.
        /// </summary>
        private void btnHelpFacteurMultipleProcedes_Click(object sender, EventArgs e)
        {
            string msg = "Nombre de fois qu’un procédé de fabrication doit être appliqué à ce produit lors de la facturation. Le coût et le prix des procédés seront multipliés par ce facteur.";
            if (Langue.IsAnglais())
                msg = "Number of times a manufacturing process must be applied to this product during billing. The cost and price of the processes will be multiplied by this factor.";
            MessageBox.Show(msg, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Same pattern as the thickness box: runs only after edits, clamps at zero and reformats.
        /// </summary>
        private void txtCouvrance_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtCouvrance.Modified)
                return;
            txtCouvrance.Modified = true;
            decimal val = Methodes.champDecimal(txtCouvrance.Text.Trim());
            if (val < 0) val = 0;
            txtCouvrance.Text = Methodes.DecimalToString(val);
        }

        /// <summary>
        /// Same pattern for the process factor.
        /// </summary>
        private void txtFacteurMultipleProcede_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtFacteurMultipleProcede.Modified)
                return;
            txtFacteurMultipleProcede.Modified = true;
            decimal val = Methodes.champDecimal(txtFacteurMultipleProcede.Text.Trim());
            if (val < 0) val = 0;
            txtFacteurMultipleProcede.Text = Methodes.DecimalToString(val);
        }

        private void txtMultipleDe_TextChanged(object sender, EventArgs e)
        {
            txtMultipleDe.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Searches the inventory using the description, or the English description in English mode
        /// when it is filled. A pick sets the number and produitFournisseur, which is null when an
        /// internal product was chosen, and then runs the number validation to fill the form.
        /// </summary>
        private void btnInventaire_Click(object sender, EventArgs e)
        {
            string description = txtDescription.Text;
            if (Langue.IsAnglais() && !String.IsNullOrWhiteSpace(txtDescriptionAnglaise.Text))
                description = txtDescriptionAnglaise.Text;
            frmRechercheInv3 frm = new frmRechercheInv3(true, false, description, false, false, false);
            frm.ShowDialog();
            if (frm.ProduitSelectionne == null && frm.ProduitFournisseurSelectionne == null)
                return;
            if (frm.ProduitSelectionne != null)
                txtNoProduit.Text = frm.ProduitSelectionne.CodeProduit;
            else if (frm.ProduitFournisseurSelectionne != null)
                txtNoProduit.Text = frm.ProduitFournisseurSelectionne.CodeProduitCompagnie;
            // Replaces any held catalogue product, so txtNoProduit_Validating fetches a new one
            // when this is null or does not match.
            produitFournisseur = frm.ProduitFournisseurSelectionne;
            txtNoProduit_Validating(null, null);
        }
    }
}
