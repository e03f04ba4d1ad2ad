/*
 * Manages a product's options and their sub-options in the dialog: each has a French and an
 * English name, and the Action passed to the constructor selects whether one is created, edited,
 * reordered or deleted. The constructor stores the ids, applies the English labels when needed,
 * then Chargement prefills the fields and shows the order and delete controls for the edit modes.
 * btnConfirmer_Click checks for duplicate names, then inserts or updates through the entities and
 * the shared Singleton database. Adding a sub-option is first checked against a ceiling of 2048
 * product combinations. Reordering or deleting an option shifts the other options' Ordre values,
 * and UpdateCombinaisons then moves each stored combination's three sub-option ids to match the
 * new positions.
 */
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmInputOptionProduit : QRibbonForm
    {
        /// <summary>
        /// Selects what the dialog does: the two creer values add a new option or sub-option, while
        /// the two modifier values prefill an existing one and also enable its deletion.
        /// </summary>
        public enum Action { creer_option, modifier_option, creer_sousoption, modifier_sousoption };

        /// <summary>
        /// Product whose options, sub-options and combinations are read and rewritten by every
        /// action.
        /// </summary>
        private int idProduit;
        /// <summary>
        /// Position 1 to 3 of the option concerned: the Ordre given to a new option, or, for
        /// sub-option actions and option deletion, the option's position, which picks the
        /// combination column that is counted, created or cleared.
        /// </summary>
        private int ordre;
        /// <summary>
        /// Option being edited, or the parent option of the sub-option being created or edited.
        /// </summary>
        private int idOption;
        /// <summary>
        /// Read only in the modifier_sousoption paths of loading, saving and deleting.
        /// </summary>
        private int idSousOption;
        private Action actionPosee;

        /// <summary>
        /// Translation runs before Chargement so that the per-action captions and instructions set
        /// there replace the generic English text of label1.
        /// </summary>
        public frmInputOptionProduit(int idProduit, int ordre, int idOption, int idSousOption, Action action)
        {
            InitializeComponent();
            this.idProduit = idProduit;
            this.ordre = ordre;
            this.idOption = idOption;
            this.idSousOption = idSousOption;
            actionPosee = action;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only switches to English; the French texts come from the designer, so nothing changes
        /// when the language is French.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.label1.Text = "Please enter the name of the desired option";
                this.label2.Text = "French";
                this.label3.Text = "English";
                this.label4.Text = "Order";
                this.btnSupprimer.Text = "Delete";
                this.btnConfirmer.Text = "Save";
                this.btnAnnuler.Text = "Cancel";
            }
        }

        private void Chargement()
        {
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(new Control[] { txtOptionFr, txtOptionAn, cmbOrdre });

            // Each case sets the caption, the instruction and any prefilled values for one action;
            // no case reads the database for creer_option.
            switch (actionPosee)
            {
                case Action.creer_sousoption:
                    // The parent option is loaded only to put its name in the caption and the
                    // instruction, e.g. adding under an option named Taille gives the caption
                    // Ajouter Taille.
                    Produit.Option option = Singleton.GetInstance.GetDatabase.GetProduit.GetOption(idOption);

                    if (Langue.IsAnglais())
                    {
                        this.Text = "Add " + option.NomAn;
                        this.label1.Text = "Please enter the name of the desired " + option.NomAn;
                    }
                    else
                    {
                        this.Text = "Ajouter " + option.NomFr;
                        this.label1.Text = "Veuillez saisir le nom du " + option.NomFr + " désiré";

                    };
                    break;

                case Action.creer_option:
                    // The two lists are paired by index, so the French and English suggestions
                    // stay aligned; they feed both the drop-down items and the SuggestAppend
                    // autocomplete source set in the designer.
                    List<string> nomFr = new List<string> { "Taille", "Couleur", "Matériel", "Style" };
                    List<string> nomAn = new List<string> { "Size", "Color", "Material", "Style" };

                    // Ajoute chez les Combobox
                    txtOptionFr.Items.AddRange(nomFr.ToArray());
                    txtOptionAn.Items.AddRange(nomAn.ToArray());

                    // Ajoute pour l'autocomplete
                    txtOptionFr.AutoCompleteCustomSource.AddRange(nomFr.ToArray());
                    txtOptionAn.AutoCompleteCustomSource.AddRange(nomAn.ToArray());
                    break;

                case Action.modifier_option:
                    // Existing names are prefilled, so saving without edits keeps them as they
                    // are.
                    Produit.Option option1 = Singleton.GetInstance.GetDatabase.GetProduit.GetOption(idOption);

                    txtOptionFr.Text = option1.NomFr;
                    txtOptionAn.Text = option1.NomAn;

                    if (Langue.IsAnglais())
                    {
                        this.Text = "Edit " + option1.NomAn;
                        this.label1.Text = "Modify the name, change the order or delete the desired option";
                    }
                    else
                    {
                        this.Text = "Modifier " + option1.NomFr;
                        this.label1.Text = "Modifier le nom, changer l'ordre ou supprimer l'option désirée";
                    }

                    // Options occupy positions 1 to 3 only, so the choices are fixed; SelectedItem
                    // matches the boxed integer Ordre by value, so an option at order 2 selects
                    // the item 2.
                    cmbOrdre.Items.Add(1); cmbOrdre.Items.Add(2); cmbOrdre.Items.Add(3);
                    cmbOrdre.SelectedItem = option1.Ordre;
                    // The order controls and the delete button are hidden in the designer and
                    // shown here; for the sub-option edit mode only the delete button is shown.
                    label4.Visible = true;
                    cmbOrdre.Visible = true;
                    btnSupprimer.Visible = true;
                    break;

                case Action.modifier_sousoption:
                    Produit.Option.SousOption sousoption = Singleton.GetInstance.GetDatabase.GetProduit.GetSousOption(idSousOption);

                    txtOptionFr.Text = sousoption.NomFr;
                    txtOptionAn.Text = sousoption.NomAn;

                    if (Langue.IsAnglais())
                    {
                        this.Text = "Edit " + sousoption.NomAn;
                        this.label1.Text = "Modify the name, change the order or delete " + sousoption.NomAn;
                    }
                    else
                    {
                        this.Text = "Modifier " + sousoption.NomFr;
                        this.label1.Text = "Modifier le nom, changer l'ordre ou supprimer " + sousoption.NomFr;
                    }


                    // One order choice per existing sub-option of the parent: with 4 sub-options
                    // the items are 1, 2, 3 and 4.
                    List<Produit.Option.SousOption> listeOptions = Singleton.GetInstance.GetDatabase.GetProduit.GetSousOptionsParOption(idOption);

                    for (int i = 1; i <= listeOptions.Count; i++)
                    {
                        cmbOrdre.Items.Add(i);
                    }

                    cmbOrdre.SelectedItem = sousoption.Ordre;
                    btnSupprimer.Visible = true;
                    break;
            }


        }

        /// <summary>
        /// Permet de vérifier le nombre de combinaison possible en incluant la sous-option passée en param
        /// </summary>
        /// <param name="sous_option">Sous-option à ajouter</param>
        /// <returns>Vrai si la limite de combinaisons n'est pas dépassée</returns>
        private bool VerifierNombreCombinaison(Produit.Option.SousOption sous_option)
        {
            // Counts only the combinations the new sub-option would add; the product's existing
            // total is added at the end before comparing with the limit.
            int nbCombinaison = 0;
            // Removing every option whose IdOption equals the sub-option's leaves the other
            // options, whose sub-options the new one would be combined with.
            List<Produit.Option> optionsEnExclusant = Singleton.GetInstance.GetDatabase.GetProduit
                .GetOptionsParProduit(idProduit);
            // Se fait retirer l'option en cours pour avoir un portrait sans elle
            optionsEnExclusant
                .RemoveAll(o => o.IdOption == sous_option.IdOption);

            // With no other option the new sub-option forms one combination on its own, hence the
            // final else adding 1.
            if (optionsEnExclusant.Count > 0)
            {
                // Si la sous-option ajoutée au 1e ordre (si l'option existe, patch les combinaisons)
                if (ordre == 1)
                {
                    // When this query returns rows, nothing is counted for position 1 and only the
                    // existing total is compared; when it is empty, the new sub-option pairs with
                    // every mix of the sub-options at positions 2 and 3.
                    List<Produit.Option.Combinaison> listeCombinaison = Singleton.GetInstance.GetDatabase.GetProduit.GetCombinaisonsParProduitEtIdSousOption01AZero(idProduit);

                    if (listeCombinaison.Count <= 0)
                    {
                        // Partners are looked up by position, so only options at positions 2 and 3
                        // take part in the count.
                        Produit.Option option2 = optionsEnExclusant
                            .Find(opt => opt.Ordre == 2);
                        Produit.Option option3 = optionsEnExclusant
                            .Find(opt => opt.Ordre == 3);
                        // The lists start empty so that the checks below can read Count when a
                        // partner option is absent.
                        List<Produit.Option.SousOption> sousOptions2 = new List<Produit.Option.SousOption>();
                        List<Produit.Option.SousOption> sousOptions3 = new List<Produit.Option.SousOption>();

                        if (option2 != null)
                            sousOptions2 = Singleton.GetInstance
                                .GetDatabase.GetProduit.GetSousOptionsParOption(option2.IdOption);

                        if (option3 != null)
                            sousOptions3 = Singleton.GetInstance
                                .GetDatabase.GetProduit.GetSousOptionsParOption(option3.IdOption);

                        //Verifier les combinaisons possibles actuelles sans la sousOption01 enAjout
                        if (option2 != null && sousOptions2.Count > 0 && option3 != null && sousOptions3.Count > 0)
                        {
                            // The nested loops count the product of the two list sizes: 4
                            // sub-options at position 2 and 5 at position 3 add 20 combinations.
                            foreach (Produit.Option.SousOption s2 in sousOptions2)
                            {
                                foreach (Produit.Option.SousOption s3 in sousOptions3)
                                {
                                    nbCombinaison++;
                                }
                            }
                        }
                        else if (option2 != null && sousOptions2.Count > 0)
                        {
                            // Only one partner position has sub-options, so each of its
                            // sub-options yields one new combination.
                            foreach (Produit.Option.SousOption s2 in sousOptions2)
                            {
                                nbCombinaison++;
                            }
                        }
                        else if (option3 != null && sousOptions3.Count > 0)
                        {
                            foreach (Produit.Option.SousOption s3 in sousOptions3)
                            {
                                nbCombinaison++;
                            }
                        }
                        else nbCombinaison++;
                    }
                    // Si la sous-option ajoutée au 2e ordre (si l'option existe, patch les combinaisons)
                }
                else if (ordre == 2)
                {
                    // Same counting as for position 1, with positions 1 and 3 as the partners of a
                    // sub-option added at position 2.
                    List<Produit.Option.Combinaison> listeCombinaison = Singleton.GetInstance.GetDatabase.GetProduit.GetCombinaisonsParProduitEtIdSousOption02AZero(idProduit);

                    if (listeCombinaison.Count <= 0)
                    {
                        Produit.Option option1 = optionsEnExclusant
                            .Find(opt => opt.Ordre == 1);
                        Produit.Option option3 = optionsEnExclusant
                            .Find(opt => opt.Ordre == 3);
                        List<Produit.Option.SousOption> sousOptions1 = new List<Produit.Option.SousOption>();
                        List<Produit.Option.SousOption> sousOptions3 = new List<Produit.Option.SousOption>();

                        if (option1 != null)
                            sousOptions1 = Singleton.GetInstance
                                .GetDatabase.GetProduit.GetSousOptionsParOption(option1.IdOption);

                        if (option3 != null)
                            sousOptions3 = Singleton.GetInstance
                                .GetDatabase.GetProduit.GetSousOptionsParOption(option3.IdOption);

                        //Verifier les combinaisons possibles actuelles sans la sousOption02 enAjout
                        if (option1 != null && sousOptions1.Count > 0 && option3 != null && sousOptions3.Count > 0)
                        {
                            foreach (Produit.Option.SousOption s1 in sousOptions1)
                            {
                                foreach (Produit.Option.SousOption s3 in sousOptions3)
                                {
                                    nbCombinaison++;
                                }
                            }
                        }
                        else if (option1 != null && sousOptions1.Count > 0)
                        {
                            foreach (Produit.Option.SousOption s1 in sousOptions1)
                            {
                                nbCombinaison++;
                            }
                        }
                        else if (option3 != null && sousOptions3.Count > 0)
                        {
                            foreach (Produit.Option.SousOption s3 in sousOptions3)
                            {
                                nbCombinaison++;
                            }
                        }
                        else nbCombinaison++;
                    }
                    // Si la sous-option ajoutée au 3e ordre (si l'option existe, patch les combinaisons)
                }
                else if (ordre == 3)
                {
                    // Same counting for position 3, with positions 1 and 2 as partners; an ordre
                    // outside 1 to 3 adds nothing in any branch.
                    List<Produit.Option.Combinaison> listeCombinaison = Singleton.GetInstance.GetDatabase.GetProduit.GetCombinaisonsParProduitEtIdSousOption03AZero(idProduit);

                    if (listeCombinaison.Count <= 0)
                    {
                        Produit.Option option1 = optionsEnExclusant
                            .Find(opt => opt.Ordre == 1);
                        Produit.Option option2 = optionsEnExclusant
                            .Find(opt => opt.Ordre == 2);
                        List<Produit.Option.SousOption> sousOptions1 = new List<Produit.Option.SousOption>();
                        List<Produit.Option.SousOption> sousOptions2 = new List<Produit.Option.SousOption>();

                        if (option1 != null)
                            sousOptions1 = Singleton.GetInstance
                                .GetDatabase.GetProduit.GetSousOptionsParOption(option1.IdOption);

                        if (option2 != null)
                            sousOptions2 = Singleton.GetInstance
                                .GetDatabase.GetProduit.GetSousOptionsParOption(option2.IdOption);

                        //Verifier les combinaisons possibles actuelles sans la sousOption03 enAjout
                        if (option1 != null && sousOptions1.Count > 0 && option2 != null && sousOptions2.Count > 0)
                        {
                            foreach (Produit.Option.SousOption s1 in sousOptions1)
                            {
                                foreach (Produit.Option.SousOption s2 in sousOptions2)
                                {
                                    nbCombinaison++;
                                }
                            }
                        }
                        else if (option1 != null && sousOptions1.Count > 0)
                        {
                            foreach (Produit.Option.SousOption s1 in sousOptions1)
                            {
                                nbCombinaison++;
                            }
                        }
                        else if (option2 != null && sousOptions2.Count > 0)
                        {
                            foreach (Produit.Option.SousOption s2 in sousOptions2)
                            {
                                nbCombinaison++;
                            }
                        }
                        else nbCombinaison++;
                    }
                }

            }
            else nbCombinaison++;

            // Adds the combinations already stored for the product: e.g. 20 new plus 2030 existing
            // gives 2050, which exceeds 2048 and refuses the save.
            nbCombinaison += Singleton.GetInstance.GetDatabase.GetProduit.GetNbreCombinaisonsParProduit(idProduit);

            // A total of exactly 2048 is still accepted; only a total above it is refused.
            if (nbCombinaison > 2048)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Unable to save this option because you will exceed the limit of possible combinations (Shopify limit of 2048 combinations)";
                else
                    message = "Impossible d'enregistrer cette option car vous allez dépasser la limite de combinaisons possibles (limite Shopify de 2048 combinaisons)";

                MessageBox.Show(message, "Attention");
                // On false the caller closes the dialog without inserting the sub-option.
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Rewrites every combination of the product so that each moved option's sub-option id
        /// follows it from its Ordre column to its NouveauOrdre column, then clears trailing
        /// columns after a deletion. Values are always read from the combination's stored fields,
        /// not from the locals being rebuilt, so swaps do not overwrite each other: moving option A
        /// from 1 to 2 and option B from 2 to 1 turns ids (7, 9, 0) into (9, 7, 0). An
        /// ordreSupprimer above zero marks a call made after a deletion.
        /// </summary>
        private void UpdateCombinaisons(List<Produit.Option> options, int ordreSupprimer = -1)
        {
            List<Produit.Option.Combinaison> combinaisons = Singleton.GetInstance
                .GetDatabase.GetProduit.GetCombinaisonsParProduit(idProduit);

            foreach (Produit.Option.Combinaison combinaison in combinaisons)
            {
                // Columns of options that did not move keep their current values.
                int IdSousOption01 = combinaison.IdSousOption01;
                int IdSousOption02 = combinaison.IdSousOption02;
                int IdSousOption03 = combinaison.IdSousOption03;

                foreach (Produit.Option option in options)
                {

                    // An option whose NouveauOrdre is not 1, 2 or 3 matches no branch and leaves
                    // the columns unchanged.
                    if (option.Ordre != option.NouveauOrdre)
                    {
                        if (option.NouveauOrdre == 1)
                        {
                            if (option.Ordre == 2)
                            {
                                IdSousOption01 = combinaison.IdSousOption02;
                            }
                            else if (option.Ordre == 3)
                            {
                                IdSousOption01 = combinaison.IdSousOption03;
                            }
                        }
                        else if (option.NouveauOrdre == 2)
                        {
                            if (option.Ordre == 1)
                            {
                                IdSousOption02 = combinaison.IdSousOption01;
                            }
                            else if (option.Ordre == 3)
                            {
                                IdSousOption02 = combinaison.IdSousOption03;
                            }
                        }
                        else if (option.NouveauOrdre == 3)
                        {
                            if (option.Ordre == 1)
                            {
                                IdSousOption03 = combinaison.IdSousOption01;
                            }
                            else if (option.Ordre == 2)
                            {
                                IdSousOption03 = combinaison.IdSousOption02;
                            }
                        }
                    }
                }

                // À la suppression, il ne reste que deux options : la 3e colonne de la combinaison est mise à zéro
                if (options.Count == 2 && ordreSupprimer > 0)
                    IdSousOption03 = 0;

                // S'ASSURE QU'ON A UNE OPTION, PAS PLUS ET PAS MOINS
                if (options.Count == 1 && ordreSupprimer > 0)
                {
                    IdSousOption02 = 0;
                    IdSousOption03 = 0;
                }

                // Written once per combination, after all options have been applied to the three
                // locals.
                combinaison.UpdateCombinaisonPK(IdSousOption01, IdSousOption02, IdSousOption03);
            }
        }

        /// <summary>
        /// Fermer sans prendre l'entrée
        /// </summary>
        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            // Nothing has been written at this point, so closing discards the input.
            Close();
        }



        private void btnConfirmer_Click(object sender, EventArgs e)
        {
            // Blocks only when both names are blank; one filled name is enough to save, and the
            // other is stored as an empty trimmed string.
            if (string.IsNullOrWhiteSpace(txtOptionFr.Text) && string.IsNullOrWhiteSpace(txtOptionAn.Text))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You must enter the name of your option / sub-option in the fields above";
                else
                    message = "Vous devez saisir le nom de votre option / sous-option dans les champs ci-haut";

                MessageBox.Show(message, "Attention");
                // Focus returns to the French field so that a name can be typed right away.
                txtOptionFr.Focus();
                return;
            }

            switch (actionPosee)
            {
                #region OPTION

                // The duplicate check passes 0 as its second argument when creating and the edited
                // option's id when modifying; names are trimmed both for the check and for the
                // stored values.
                case Action.creer_option:
                    //Validation de l'existence
                    if (Singleton.GetInstance.GetDatabase.GetProduit.ExistOption(idProduit, 0, txtOptionFr.Text.Trim(), txtOptionAn.Text.Trim()))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "This option already exists. Unable to re-create this option.";
                        else
                            message = "Cette option existe déjà. Impossible de créer de nouveau cette option.";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    // A new option gets 0 as its id and takes the position received by the
                    // constructor.
                    Produit.Option option = new Produit.Option(0, idProduit);

                    option.Ordre = ordre;
                    option.NomFr = txtOptionFr.Text.Trim();
                    option.NomAn = txtOptionAn.Text.Trim();

                    option.Insert();

                    break;

                case Action.creer_sousoption:
                    //Validation de l'existence
                    if (Singleton.GetInstance.GetDatabase.GetProduit.ExistSousOption(idOption, 0, txtOptionFr.Text.Trim(), txtOptionAn.Text.Trim()))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "This sub-option already exists. Unable to re-create this sub-option.";
                        else
                            message = "Cette sous-option existe déjà. Impossible de créer de nouveau cette sous-option.";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    // The sub-option is built before the limit check because
                    // VerifierNombreCombinaison reads its IdOption to exclude the parent option.
                    Produit.Option.SousOption sousOption_nouvelle = new Produit.Option.SousOption(0, idOption);

                    // Over the limit, the dialog closes with nothing inserted, after the message
                    // shown by VerifierNombreCombinaison.
                    if (!VerifierNombreCombinaison(sousOption_nouvelle))
                    {
                        Close();
                        return;
                    }

                    // One Connexion and its MySqlCommande serve the next-order lookup, the insert
                    // and the combination creation, all on the connection opened here and closed
                    // before disposal.
                    using (Connexion db = new Connexion(true))
                    {
                        db.MySqlCommande.Connection.Open();
                        // The new sub-option is placed after its siblings by taking the next order
                        // from GetDatabase2 rather than a choice from the user.
                        sousOption_nouvelle.Ordre = Singleton.GetInstance
                            .GetDatabase2.GetProduit.GetProchainOrdreSousOption(db.MySqlCommande, idOption);
                        sousOption_nouvelle.NomFr = txtOptionFr.Text.Trim();
                        sousOption_nouvelle.NomAn = txtOptionAn.Text.Trim();

                        sousOption_nouvelle.Insert(db.MySqlCommande);
                        // Runs after Insert, with ordre giving the combination column that the
                        // sub-option takes.
                        Methodes.CreerCombinaison(db.MySqlCommande, sousOption_nouvelle, idProduit, ordre);
                        db.MySqlCommande.Connection.Close();
                    }
                    break;

                case Action.modifier_option:
                    //Validation de l'existence
                    if (Singleton.GetInstance.GetDatabase.GetProduit.ExistOption(idProduit, idOption, txtOptionFr.Text.Trim(), txtOptionAn.Text.Trim()))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "This option already exists. Unable to re-create this option.";
                        else
                            message = "Cette option existe déjà. Impossible de créer de nouveau cette option.";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    // Names are saved before any reordering, so a name change persists even when
                    // the chosen order is not applied.
                    Produit.Option option1 = Singleton.GetInstance.GetDatabase.GetProduit.GetOption(idOption);
                    option1.NomFr = txtOptionFr.Text.Trim();
                    option1.NomAn = txtOptionAn.Text.Trim();
                    option1.Update();


                    // Reordering is skipped when the chosen position equals the current one.
                    if (option1.Ordre != (int)cmbOrdre.SelectedItem)
                    {
                        List<Produit.Option> options = Singleton.GetInstance.GetDatabase.GetProduit.GetOptionsParProduit(idProduit);

                        // The chosen position must exist among the product's options: with two
                        // options, picking 3 leaves every order unchanged.
                        if (options.Count >= (int)cmbOrdre.SelectedItem)
                        {
                            if ((int)cmbOrdre.SelectedItem < option1.Ordre)
                            {
                                // Moving up shifts the options between the new and the old
                                // position down one slot: moving the option at 3 to 1 moves 1 to 2
                                // and 2 to 3.
                                foreach (Produit.Option o in options.FindAll(o => o.Ordre >= (int)cmbOrdre.SelectedItem && o.Ordre < option1.Ordre))
                                {
                                    o.UpdateOrdre(o.Ordre + 1);
                                    o.NouveauOrdre = o.Ordre + 1;
                                }

                            }

                            else if ((int)cmbOrdre.SelectedItem > option1.Ordre)
                            {
                                // Moving down shifts the options between the old and the new
                                // position up one slot: moving 1 to 3 moves 2 to 1 and 3 to 2.
                                foreach (Produit.Option o in options.FindAll(o => o.Ordre > option1.Ordre && o.Ordre <= (int)cmbOrdre.SelectedItem))
                                {
                                    o.UpdateOrdre(o.Ordre - 1);
                                    o.NouveauOrdre = o.Ordre - 1;
                                }
                            }

                            // The edited option is written last, into the slot freed by the shift
                            // above.
                            option1.UpdateOrdre((int)cmbOrdre.SelectedItem);

                            // The edited option is found again in options because
                            // UpdateCombinaisons reads only that list; without NouveauOrdre set on
                            // it, its column would stay in place.
                            Produit.Option optionNorth = options.Find(o => o.IdOption == option1.IdOption);
                            if (optionNorth != null) optionNorth.NouveauOrdre = (int)cmbOrdre.SelectedItem;

                            //Mise à jour des combinaisons
                            UpdateCombinaisons(options);
                        }
                    }
                    break;

                case Action.modifier_sousoption:
                    // Only the two names of a sub-option are updated on save, after the same
                    // trimmed duplicate check.
                    if (Singleton.GetInstance.GetDatabase.GetProduit.ExistSousOption(idOption, idSousOption, txtOptionFr.Text.Trim(), txtOptionAn.Text.Trim()))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "This sub-option already exists. Unable to re-create this sub-option.";
                        else
                            message = "Cette sous-option existe déjà. Impossible de créer de nouveau cette sous-option.";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                    Produit.Option.SousOption sousOption = Singleton.GetInstance.GetDatabase.GetProduit.GetSousOption(idSousOption);
                    sousOption.NomFr = txtOptionFr.Text.Trim();
                    sousOption.NomAn = txtOptionAn.Text.Trim();
                    sousOption.Update();

                    break;
                    #endregion
            }

            // Successful saves end here; the validation failures above return with the dialog
            // still open, except the combination limit case, which closes it itself.
            Close();
        }


        /// <summary>
        /// Boutton pour supprimer une option (produit) ou sous option
        /// </summary>
        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            // Suppression de l'option (produit)
            if (actionPosee == Action.modifier_option)
            {
                //Demande de confirmation
                Produit.Option option = Singleton.GetInstance.GetDatabase.GetProduit.GetOption(idOption);

                string message;
                if (Langue.IsAnglais())
                    message = "Do you want to remove the option " + option.NomAn + " ?";
                else
                    message = "Désirez-vous supprimer l'option " + option.NomFr + " ?";

                // Answering No leaves everything in place; the removals below happen only after
                // Yes.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                //Update les 0 dans Combinaisons si possible
                List<Produit.Option.SousOption> listeSousOptionsDescOrdre = Singleton.GetInstance
                    .GetDatabase.GetProduit.GetSousOptionsParOption(idOption)
                    .OrderByDescending(d => d.Ordre)
                    .ToList();
                // Sub-options are sorted from highest to lowest Ordre, so the last index holds the
                // lowest-ordered one; with no sub-options lastIndex is -1 and the loop does
                // nothing.
                int lastIndex = listeSousOptionsDescOrdre.Count - 1;

                for (int i = 0; i < listeSousOptionsDescOrdre.Count; i++)
                {
                    // Every sub-option but the last has its combinations deleted. The last one
                    // instead has its column zeroed in the product's combinations, then
                    // DeleteCombinaisonAZero runs for the product. With orders 3, 2 and 1, orders
                    // 3 and 2 are deleted and order 1 is zeroed.
                    if (i == lastIndex)
                    {
                        listeSousOptionsDescOrdre[i].UpdateCombinaisonAZero(ordre, idProduit);
                        Produit.Option.Combinaison.DeleteCombinaisonAZero(idProduit);
                    }
                    else listeSousOptionsDescOrdre[i].DeleteCombinaison(ordre);
                }

                //Supprimer option
                option.Delete();

                //Mise à jour des combinaisons
                List<Produit.Option> options = Singleton.GetInstance.GetDatabase.GetProduit.GetOptionsParProduit(idProduit);

                // Options after the deleted position move up one slot, e.g. deleting position 1 of
                // 3 turns 2 and 3 into 1 and 2; NouveauOrdre records the target for
                // UpdateCombinaisons.
                foreach (Produit.Option o in options.FindAll(o => o.Ordre > option.Ordre))
                {
                    o.UpdateOrdre(o.Ordre - 1);
                    o.NouveauOrdre = o.Ordre - 1;
                }

                // Passing the deleted position marks a deletion, so trailing columns are cleared:
                // with two options left, columns 2 and 3 shift to 1 and 2 and column 3 becomes 0.
                UpdateCombinaisons(options, option.Ordre);

                Close();
            }
            // Suppression de la sous-option
            else if (actionPosee == Action.modifier_sousoption)
            {
                //Demande de confirmation
                Produit.Option.SousOption sousOption = Singleton.GetInstance
                    .GetDatabase.GetProduit.GetSousOption(idSousOption);

                string message;
                if (Langue.IsAnglais())
                    message = "Do you want to remove the option " + sousOption.NomAn + " ?";
                else
                    message = "Désirez-vous supprimer l'option " + sousOption.NomFr + " ?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                //Update les 0 dans Combinaisons si possible
                List<Produit.Option.SousOption> listeSousOptions = Singleton.GetInstance
                    .GetDatabase.GetProduit.GetSousOptionsParOption(idOption);

                // A sole sub-option has its column zeroed and then DeleteCombinaisonAZero runs, as
                // for the last sub-option in the option branch; with siblings left, its own
                // combinations are deleted instead.
                if (listeSousOptions.Count <= 1)
                {
                    sousOption.UpdateCombinaisonAZero(ordre, idProduit);
                    Produit.Option.Combinaison.DeleteCombinaisonAZero(idProduit);
                }
                else sousOption.DeleteCombinaison(ordre);

                //Supprimer l'option
                sousOption.Delete();

                Close();
            }
        }
    }
}
