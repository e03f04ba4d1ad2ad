/*
 * A dialog that replaces the key code or number of one business record: a product, customer,
 * supplier, service provider, G.L. account, tax, tax group, payment term, supplier invoice,
 * category, user, product set or manufacturing process. Each constructor stores the record in its
 * own field, sets appelerPar to name the kind, shows the current code and copies it into the
 * public Code field, and swaps the labels to English or to the matching French wording. Confirm
 * trims the typed text, rejects it if it is blank or already used for that kind, then writes the
 * change through the record's own update method or a database helper. After a successful write it
 * copies the new code into Code and closes. Cancel closes with Code still holding the old value,
 * so the caller reads Code once the form has closed to learn the outcome.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Ensemble_produits;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmChangerCodeProduit : QRibbonForm
    {

        #region Variables membres

        /// <summary>
        /// Tells the confirm handler which kind of record the form was opened for. Each constructor
        /// sets one value, and the handler's if/else chain branches on it to pick the duplicate
        /// check and the update call.
        /// </summary>
        public enum AppelerPar
        {
            produit,
            client,
            fournisseur,
            fs,
            compteGL,
            taxe,
            groupeTaxe,
            termePaiement,
            factureFournisseur,
            categorie,
            usager,
            ensembleproduit,
            procedefabrication
        }

        /// <summary>
        /// Only the field that matches appelerPar is assigned by the constructor that was used; the
        /// other record fields stay null, and each confirm branch reads only its own field.
        /// </summary>
        Produit produit;
        Client client;
        Fournisseur fournisseur;
        AppelerPar appelerPar;
        FournisseurService fournService;
        CompteGL compteGL;
        Taxe taxe;
        Taxe.Groupe groupeTaxe;
        TermePaiement termePaiement;
        Fournisseur.FactureFournisseur factureFournisseur;
        Categories categorie;
        Usager usager;
        EnsembleProduit ensembleProduit;
        ProcedeFabrication procedeFabrication;

        /// <summary>
        /// Starts as the record's current code. It is replaced by the trimmed new code only after a
        /// confirm gets past its duplicate check and update; on cancel, a blank entry or a
        /// duplicate it keeps the starting value.
        /// </summary>
        public string Code;

        #endregion

        #region Constructeurs

        /// <summary>
        /// The designer's texts are already the French product wording, so this constructor has
        /// only an English branch. Both Code and the read-only label take prod.numero.
        /// </summary>
        public frmChangerCodeProduit(Produit prod)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.produit;
            this.produit = prod;
            this.Code = prod.numero;
            this.lblCodeActuelle.Text = prod.numero;

            // The English branch also retitles both toolbar items, because the designer gives them
            // the French titles Annuler and Confirmer; the French branches of the other
            // constructors leave those titles alone.
            if (Langue.IsAnglais())
            {
                this.Text = "Change product code";
                label1.Text = "Actual code";
                label2.Text = "New code";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }

        }

        /// <summary>
        /// For a customer the key is client.Numero. The French branch replaces the designer's
        /// "code" wording with "numéro", since the designer texts describe a product.
        /// </summary>
        public frmChangerCodeProduit(Client client)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.client;
            this.client = client;
            this.Code = client.Numero;
            this.lblCodeActuelle.Text = client.Numero;

            if (Langue.IsAnglais())
            {
                this.Text = "Change customer number";
                label1.Text = "Actual number";
                label2.Text = "New number";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de numéro de client";
                label1.Text = "Numéro actuel";
                label2.Text = "Nouveau numéro";
            }
        }

        /// <summary>
        /// Code and the label are read through the field that was just assigned, so they hold the
        /// same value as fourn.Numero.
        /// </summary>
        public frmChangerCodeProduit(Fournisseur fourn)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.fournisseur;
            this.fournisseur = fourn;
            this.Code = fournisseur.Numero;
            this.lblCodeActuelle.Text = fournisseur.Numero;

            if (Langue.IsAnglais())
            {
                this.Text = "Change supplier number";
                label1.Text = "Actual number";
                label2.Text = "New number";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de numéro de fournisseur";
                label1.Text = "Numéro actuel";
                label2.Text = "Nouveau numéro";
            }
        }

        /// <summary>
        /// A service provider is keyed by its Code property. The French title speaks of a number
        /// while the French labels keep the word "code".
        /// </summary>
        public frmChangerCodeProduit(FournisseurService fs)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.fs;
            this.fournService = fs;
            this.Code = fs.Code;
            this.lblCodeActuelle.Text = fournService.Code;

            if (Langue.IsAnglais())
            {
                this.Text = "Change service provider code";
                label1.Text = "Actual code";
                label2.Text = "New code";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de numéro de fournisseur de service";
                label1.Text = "Code actuel";
                label2.Text = "Nouveau code";
            }
        }

        /// <summary>
        /// G.L. accounts, taxes, tax groups and payment terms all follow the same pattern: the
        /// record's Numero is shown and copied into Code, and the labels speak of a number.
        /// </summary>
        public frmChangerCodeProduit(CompteGL compteGL)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.compteGL;
            this.compteGL = compteGL;
            this.Code = compteGL.Numero;
            this.lblCodeActuelle.Text = compteGL.Numero;

            if (Langue.IsAnglais())
            {
                this.Text = "Change g.l. account number";
                label1.Text = "Actual number";
                label2.Text = "New number";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de numéro de compte g.l.";
                label1.Text = "Numéro actuel";
                label2.Text = "Nouveau numéro";
            }
        }

        /// <summary>
        /// Tax records are keyed by Numero; the confirm branch for taxe uses the tax table's own
        /// ExistParNumero check.
        /// </summary>
        public frmChangerCodeProduit(Taxe taxe)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.taxe;
            this.taxe = taxe;
            this.Code = taxe.Numero;
            this.lblCodeActuelle.Text = taxe.Numero;

            if (Langue.IsAnglais())
            {
                this.Text = "Change tax number";
                label1.Text = "Actual number";
                label2.Text = "New number";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de numéro de taxe";
                label1.Text = "Numéro actuel";
                label2.Text = "Nouveau numéro";
            }
        }

        /// <summary>
        /// Taxe.Groupe is a separate kind from Taxe, with its own enum value and field, so the
        /// confirm handler checks and updates it apart from single taxes.
        /// </summary>
        public frmChangerCodeProduit(Taxe.Groupe groupeTaxe)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.groupeTaxe;
            this.groupeTaxe = groupeTaxe;
            this.Code = groupeTaxe.Numero;
            this.lblCodeActuelle.Text = groupeTaxe.Numero;

            if (Langue.IsAnglais())
            {
                this.Text = "Change group tax number";
                label1.Text = "Actual number";
                label2.Text = "New number";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de numéro de groupe de taxe";
                label1.Text = "Numéro actuel";
                label2.Text = "Nouveau numéro";
            }
        }

        /// <summary>
        /// Payment terms are keyed by Numero, like the other accounting records above.
        /// </summary>
        public frmChangerCodeProduit(TermePaiement terme)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.termePaiement;
            this.termePaiement = terme;
            this.Code = terme.Numero;
            this.lblCodeActuelle.Text = terme.Numero;

            if (Langue.IsAnglais())
            {
                this.Text = "Change payment term number";
                label1.Text = "Actual number";
                label2.Text = "New number";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de numéro de terme de paiement";
                label1.Text = "Numéro actuel";
                label2.Text = "Nouveau numéro";
            }
        }

        /// <summary>
        /// The supplier invoice is kept whole because the confirm branch needs its IdFournisseur
        /// for the duplicate check, not just its number.
        /// </summary>
        public frmChangerCodeProduit(Fournisseur.FactureFournisseur factFourn)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.factureFournisseur;
            this.factureFournisseur = factFourn;
            this.Code = factFourn.Numero;
            this.lblCodeActuelle.Text = factFourn.Numero;

            if (Langue.IsAnglais())
            {
                this.Text = "Change invoice number";
                label1.Text = "Actual number";
                label2.Text = "New number";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de numéro de facture";
                label1.Text = "Numéro actuel";
                label2.Text = "Nouveau numéro";
            }
        }

        /// <summary>
        /// Categories are keyed by their Code property, although every label shown to the user
        /// speaks of a number.
        /// </summary>
        public frmChangerCodeProduit(Categories categorie)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.categorie;
            this.categorie = categorie;
            this.Code = this.categorie.Code;
            this.lblCodeActuelle.Text = this.categorie.Code;

            if (Langue.IsAnglais())
            {
                this.Text = "Change category number";
                label1.Text = "Actual number";
                label2.Text = "New number";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de numéro de catégorie";
                label1.Text = "Numéro actuel";
                label2.Text = "Nouveau numéro";
            }
        }

        /// <summary>
        /// For a user the value being edited is the login name NomUsager, and the confirm branch
        /// checks it against existing user names rather than codes.
        /// </summary>
        public frmChangerCodeProduit(Usager user)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.usager;
            this.usager = user;
            this.Code = usager.NomUsager;
            this.lblCodeActuelle.Text = usager.NomUsager;

            if (Langue.IsAnglais())
            {
                this.Text = "Change username";
                label1.Text = "Actual username";
                label2.Text = "New username";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de nom d'utilisateur";
                label1.Text = "Nom actuel";
                label2.Text = "Nouveau nom";
            }
        }

        /// <summary>
        /// A product set is keyed by CodeEnsemble. The confirm branch checks a new set code against
        /// product codes as well as set codes.
        /// </summary>
        public frmChangerCodeProduit(EnsembleProduit ensemble)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.ensembleproduit;
            this.ensembleProduit = ensemble;
            this.Code = ensembleProduit.CodeEnsemble;
            this.lblCodeActuelle.Text = ensembleProduit.CodeEnsemble;

            if (Langue.IsAnglais())
            {
                this.Text = "Change the set code";
                label1.Text = "Actual code";
                label2.Text = "New code";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de code d'ensemble";
                label1.Text = "Code actuel";
                label2.Text = "Nouveau Code";
            }
        }

        /// <summary>
        /// A manufacturing process is keyed by Code. Its confirm branch is the only one that opens
        /// and closes its own database connection.
        /// </summary>
        public frmChangerCodeProduit(ProcedeFabrication procedefabrication)
        {
            InitializeComponent();
            this.appelerPar = AppelerPar.procedefabrication;
            this.procedeFabrication = procedefabrication;
            this.Code = procedeFabrication.Code;
            this.lblCodeActuelle.Text = procedeFabrication.Code;

            if (Langue.IsAnglais())
            {
                this.Text = "Change the process code";
                label1.Text = "Actual code";
                label2.Text = "New code";
                qitmConfirmer.Title = "Confirm";
                qitmQuit.Title = "Cancel";
            }
            else
            {
                this.Text = "Changer de code de procédé";
                label1.Text = "Code actuel";
                label2.Text = "Nouveau Code";
            }
        }

        /// <summary>
        /// Cette méthode permet de quitter le formulaire actuel sans sauvegarder.
        /// </summary>
        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Closes without touching the record or Code, so Code still equals the code shown when
            // the form opened.
            this.Close();
        }

        #endregion

        /// <summary>
        /// Removes the error tint that the confirm handler puts on the box after a blank or
        /// duplicate entry, as soon as the user edits the text.
        /// </summary>
        private void txtNouveauCode_TextChanged(object sender, EventArgs e)
        {
            this.txtNouveauCode.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Cette méthode permet de valider les directives de modification.
        /// </summary>
        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Blank or whitespace-only entries are refused without a message: the box is tinted
            // and focused, nothing is written and the form stays open.
            if (string.IsNullOrWhiteSpace(this.txtNouveauCode.Text))
            {
                // Util.GetCouleurTextbox is the error tint used on every rejected entry in this
                // handler; TextChanged resets it to the normal window color.
                this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                this.txtNouveauCode.Focus();
            }
            else
            {
                // Each branch below tests the trimmed text for a clash within its kind. On a clash
                // it shows a message, tints the box, selects its text and returns before any
                // write, so the user can type again without reopening the form.
                if (appelerPar == AppelerPar.produit)
                {
                    string code;
                    // Product codes and set codes are tested against each other: a new product
                    // code is refused when it is already a product code or a set code. The set
                    // branch further down makes the same two tests.
                    if (Singleton.GetInstance.GetDatabase.GetProduit.ExistParCode(txtNouveauCode.Text.Trim()))
                    {
                        if (Langue.IsAnglais()) code = "This code already exists"; else code = "Ce code existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    // This local hides the ensembleProduit field, which stays null for a product
                    // anyway; here it only holds the lookup result, and a non-null result means
                    // the code is taken.
                    EnsembleProduit ensembleProduit;

                    ensembleProduit = Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(txtNouveauCode.Text.Trim());
                    if (ensembleProduit != null)
                    {
                        if (Langue.IsAnglais()) code = "This code already exists as a set code"; else code = "Ce code existe déjà comme un code d'ensemble";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    // A change record keeping the old product number is written only when
                    // GetProduitSolvariaChangement returns null for this product and the argument
                    // 1. So if a product is renamed several times, the first old number recorded
                    // is kept and is not overwritten. This runs before UpdateCodeProduit so that
                    // this.produit.numero still holds the old code.
                    Produit.ProduitSolvariaChangement produitSolvariaC = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetProduitSolvariaChangement(this.produit.id, 1);
                    if (produitSolvariaC == null)
                    {
                        // The change record takes the product id, the product's current number and
                        // the CodeProduit change type, then Insert writes it.
                        produitSolvariaC = new Produit.ProduitSolvariaChangement(this.produit.id, this.produit.numero, Produit.ProduitSolvariaChangement.TypeChangement.CodeProduit);
                        produitSolvariaC.Insert();
                    }
                    // The product row is updated by id with the trimmed text, not through the
                    // Produit object held by the form.
                    Singleton.GetInstance.GetDatabase.GetProduit.UpdateCodeProduit(this.produit.id, txtNouveauCode.Text.Trim());
                }

                else if (appelerPar == AppelerPar.client)
                {
                    // Customer numbers are checked with ExisteParNum on the trimmed text; the
                    // rename goes ahead only when no customer holds that number.
                    if (Singleton.GetInstance.GetDatabase.GetClient.ExisteParNum(txtNouveauCode.Text.Trim()))
                    {
                        string code;
                        if (Langue.IsAnglais()) code = "This number already exist"; else code = "Ce numéro existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }
                    // The three dependent tables are matched by this.client.Numero, the current
                    // number, so they are rewritten before the client itself is renamed. Renaming
                    // C100 to C200 first moves the AppelService, InstallationAssignation and
                    // RabaisEntete rows from C100 to C200, then calls UpdateNumero.
                    AppelService.UpdateNumClient(this.client.Numero, this.txtNouveauCode.Text.Trim());
                    InstallationAssignation.UpdateNumClient(this.client.Numero, this.txtNouveauCode.Text.Trim());
                    RabaisEntete.UpdateNumClient(this.client.Numero, this.txtNouveauCode.Text.Trim());

                    this.client.UpdateNumero(txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.fournisseur)
                {
                    // Supplier numbers are checked with ExisteParNum on the trimmed text before
                    // anything that refers to the supplier is changed.
                    if (Singleton.GetInstance.GetDatabase.GetFournisseur.ExisteParNum(txtNouveauCode.Text.Trim()))
                    {
                        string code;
                        if (Langue.IsAnglais()) code = "This code already exist"; else code = "Ce code existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }
                    // As for customers, the linked AppelService, CommandeFournisseur and Stock
                    // entries are matched by the supplier's current number and rewritten before
                    // the supplier's own UpdateNumero call.
                    AppelService.UpdateNumFournisseur(this.fournisseur.Numero, this.txtNouveauCode.Text.Trim());
                    CommandeFournisseur.UpdateNumFournisseur(this.fournisseur.Numero, this.txtNouveauCode.Text.Trim());
                    Stock.UpdateNumFournisseur(this.fournisseur.Numero, this.txtNouveauCode.Text.Trim());
                    this.fournisseur.UpdateNumero(txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.fs)
                {
                    // Service providers use static helpers on FournisseurService for both the
                    // existence check and the update, rather than the shared database singleton.
                    if (FournisseurService.IsExisteParCode(txtNouveauCode.Text.Trim()))
                    {
                        string code;
                        if (Langue.IsAnglais()) code = "This code already exist"; else code = "Ce code existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }
                    // The update is keyed by the provider's Id, so the old code is not needed as a
                    // search key here.
                    FournisseurService.UpdateCode(this.fournService.Id, this.txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.compteGL)
                {
                    // Account numbers are checked with ExistParNumero; the account object then
                    // saves its own new number.
                    if (Singleton.GetInstance.GetDatabase.GetCompteGL.ExistParNumero(txtNouveauCode.Text.Trim()))
                    {
                        string code;
                        if (Langue.IsAnglais()) code = "This number already exist"; else code = "Ce numéro existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    this.compteGL.UpdateNumero(txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.taxe)
                {
                    if (Singleton.GetInstance.GetDatabase.GetTaxe.ExistParNumero(txtNouveauCode.Text.Trim()))
                    {
                        string code;
                        if (Langue.IsAnglais()) code = "This number already exist"; else code = "Ce numéro existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    this.taxe.UpdateNumero(txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.groupeTaxe)
                {
                    // Tax groups have their own GroupeExistParNumero check, separate from the
                    // single-tax ExistParNumero used in the branch above.
                    if (Singleton.GetInstance.GetDatabase.GetTaxe.GroupeExistParNumero(txtNouveauCode.Text.Trim()))
                    {
                        string code;
                        if (Langue.IsAnglais()) code = "This number already exist"; else code = "Ce numéro existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    this.groupeTaxe.UpdateNumero(txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.termePaiement)
                {
                    // Payment terms are checked with ExistParNumero before the term object saves
                    // its new number.
                    if (Singleton.GetInstance.GetDatabase.GetTermePaiement.ExistParNumero(txtNouveauCode.Text.Trim()))
                    {
                        string code;
                        if (Langue.IsAnglais()) code = "This number already exist"; else code = "Ce numéro existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    this.termePaiement.UpdateNumero(txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.factureFournisseur)
                {
                    // The invoice number is checked together with the invoice's IdFournisseur, not
                    // by number alone.
                    if (Singleton.GetInstance.GetDatabase.GetFactureFournisseur.ExistParNumero(txtNouveauCode.Text.Trim(), this.factureFournisseur.IdFournisseur))
                    {
                        string code;
                        if (Langue.IsAnglais()) code = "This number already exist"; else code = "Ce numéro existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    this.factureFournisseur.UpdateNumero(txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.categorie)
                {
                    // Categories are checked with ExisteParNumero before the category object saves
                    // its new code.
                    if (Singleton.GetInstance.GetDatabase.GetCategorie.ExisteParNumero(txtNouveauCode.Text.Trim()))
                    {
                        string code;
                        if (Langue.IsAnglais()) code = "This number already exist"; else code = "Ce numéro existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    this.categorie.UpdateNumero(txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.usager)
                {
                    // User names are checked with ExisteParNomUtilisateur; on success the user
                    // object saves the new name through UpdateNomUtilisateur.
                    if (Singleton.GetInstance.GetDatabase.GetUsager.ExisteParNomUtilisateur(txtNouveauCode.Text.Trim()))
                    {
                        string code;
                        if (Langue.IsAnglais()) code = "This username already exist"; else code = "Ce nom d'utilisateur existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    this.usager.UpdateNomUtilisateur(txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.ensembleproduit)
                {
                    EnsembleProduit ensembleProduit;
                    string code;
                    // Mirror of the product branch: a new set code is refused if it is already a
                    // product code, and then if it is already another set code.
                    if (Singleton.GetInstance.GetDatabase.GetProduit.ExistParCode(txtNouveauCode.Text.Trim()))
                    {
                        if (Langue.IsAnglais()) code = "This code already exists as a product"; else code = "Ce code existe déjà comme produit";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    ensembleProduit = Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(txtNouveauCode.Text.Trim());
                    if (ensembleProduit != null)
                    {
                        if (Langue.IsAnglais()) code = "This code set already exists"; else code = "Ce code d'ensemble existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    // The set object saves its own new code; no change record is written in this
                    // branch, unlike the product branch.
                    this.ensembleProduit.UpdateCodeEnsemble(txtNouveauCode.Text.Trim());
                }
                else if (appelerPar == AppelerPar.procedefabrication)
                {
                    // This branch manages its own connection: Connexion(true) is opened here, its
                    // MySqlCommande is passed to both the lookup and the update, and it is closed
                    // and disposed on the clash path before returning as well as after the update.
                    Connexion connexion = new Connexion(true);
                    connexion.MySqlCommande.Connection.Open();
                    // The lookup goes through GetDatabase2 and the command opened above; a
                    // non-null result means another process already uses the code.
                    ProcedeFabrication procedeFabrication = Singleton.GetInstance.GetDatabase2.GetFabrication.GetProcedeFabricationParCode(connexion.MySqlCommande, txtNouveauCode.Text.Trim());
                    if (procedeFabrication != null)
                    {
                        connexion.MySqlCommande.Connection.Close();
                        connexion.Dispose();
                        string code;
                        if (Langue.IsAnglais()) code = "This code set already exists"; else code = "Ce code de procédé existe déjà";
                        MessageBox.Show(code, "Attention");
                        this.txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                        this.txtNouveauCode.Focus();
                        this.txtNouveauCode.SelectAll();
                        return;
                    }

                    // The new code is written into the ProcedeFabrication object given to the
                    // constructor before UpdateCode saves it, so the caller's object carries the
                    // new code too. ToUpper is applied here, while Code below receives the trimmed
                    // text without it.
                    this.procedeFabrication.Code = txtNouveauCode.Text.Trim().ToUpper();
                    this.procedeFabrication.UpdateCode(connexion.MySqlCommande);
                    connexion.MySqlCommande.Connection.Close();
                    connexion.Dispose();

                }

                // Reached only after the matched branch has done its update without returning
                // early; the caller reads Code after Close to get the trimmed new value.
                this.Code = txtNouveauCode.Text.Trim();
                this.Close();
            }
        }
    }
}
