/*
 * A dialog that creates, renames, reorders and deletes an option or sub-option of a merchant
 * product, and keeps the product's combination rows in step with those changes. The constructor
 * stores the product, stock, option and sub-option ids, the option's slot and an Action, then
 * Chargement fills the controls for that Action. Saving runs through btnConfirmer_Click and
 * deleting through btnSupprimer_Click. Both write through a Connexion command and read through a
 * separate MySqlConnection. A combination holds one sub-option id per option slot 1 to 3, with 0
 * for an empty slot. CreerCombinaison adds rows for a new sub-option, VerifierNombreCombinaison
 * counts them against a cap of 100 beforehand, and UpdateCombinaisons moves ids between slots when
 * options are reordered or deleted.
 */
using DevExpress.XtraEditors;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Solvaria_Regroupement;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmInputOptionProduitMarchand : QRibbonForm
    {
        /// <summary>
        /// Product whose options, combinations, retail price and weight all the queries and writes
        /// here work on.
        /// </summary>
        private int idProduitMarchand;
        /// <summary>
        /// Stock row read only by CreerCombinaison, which copies its CoutAchat into the Cout of
        /// each new combination.
        /// </summary>
        private int idProduitMarchandStock;
        /// <summary>
        /// Slot of the option being handled, from 1 to 3. It chooses which of a combination's three
        /// sub-option ids CreerCombinaison and VerifierNombreCombinaison fill, and which slot
        /// btnSupprimer clears. It is also the Ordre given to a newly created option.
        /// </summary>
        private int ordre;
        /// <summary>
        /// The option being edited, or the parent option of the sub-option being created or edited.
        /// Nothing in the creer_option path reads it.
        /// </summary>
        private int idOption;
        /// <summary>
        /// Sub-option loaded, renamed and deleted by the modifier_sousoption paths; the other modes
        /// do not read it.
        /// </summary>
        private int idSousOption;
        /// <summary>
        /// Chooses what Chargement shows and which branch the save and delete handlers take.
        /// </summary>
        private Action actionPosee;

        /// <summary>
        /// Translation runs before Chargement, so the mode-specific title and label1 text that
        /// Chargement sets replace the generic translated text instead of being overwritten by it.
        /// </summary>
        public frmInputOptionProduitMarchand(int idProduitMarchand, int idProduitMarchandStock, int ordre, int idOption, int idSousOption, Action action)
        {
            InitializeComponent();
            this.idProduitMarchand = idProduitMarchand;
            this.idProduitMarchandStock = idProduitMarchandStock;
            this.ordre = ordre;
            this.idOption = idOption;
            this.idSousOption = idSousOption;
            actionPosee = action;

            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// The designer already holds the French texts, so only the English case changes anything.
        /// Texts that Chargement sets later are not handled here.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                label1.Text = "Please enter the name of the desired option";
                label2.Text = "French";
                label3.Text = "English";
                label4.Text = "Order";
                btnSupprimer.Text = "Delete";
                btnConfirmer.Text = "Save";
                btnAnnuler.Text = "Cancel";
            }
        }

        /// <summary>
        /// Prepares the dialog for actionPosee. Creating a sub-option shows the parent option's
        /// name in the title. Creating an option offers four suggested names in each language. The
        /// two edit modes preload the stored names and the current order. The designer hides the
        /// delete button and the order picker, so this method reveals them where the mode needs
        /// them. Any Action that matches no branch leaves the designer's layout unchanged.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(txtOptionFr, txtOptionAn, cmbOrdre);

            using IDbConnection cnn = new MySqlConnection(Util.GetConnectionString());
            // All reads in this method go through cnn, which the using declaration disposes when
            // the method returns.
            if (actionPosee == Action.creer_sousoption)
            {
                // Only the parent option's names are used, to build the window title and the
                // prompt in the current language.
                Solvaria_Regroupement.ProduitMarchand.Option option =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetOptionParOptionApprouve(cnn, idOption);
                if (Langue.IsAnglais())
                {
                    Text = $"Add {option.NomAn}";
                    label1.Text = $"Please enter the name of the desired {option.NomAn}";
                }
                else
                {
                    Text = $"Ajouter {option.NomFr}";
                    label1.Text = $"Veuillez saisir le nom du {option.NomFr} désiré";
                }
            }
            else if (actionPosee == Action.creer_option)
            {
                // Suggested option names. Each list is added both as dropdown items and as the
                // custom autocomplete source that the designer selects, so typing "Co" in the
                // French box proposes "Couleur". The two boxes are independent: picking a French
                // name does not fill the English box.
                List<string> optionsNomFr = new List<string> { "Taille", "Couleur", "Matériel", "Style" };
                List<string> optionsNomAn = new List<string> { "Size", "Color", "Material", "Style" };

                txtOptionFr.Items.AddRange(optionsNomFr.ToArray());
                txtOptionAn.Items.AddRange(optionsNomAn.ToArray());
                txtOptionFr.AutoCompleteCustomSource.AddRange(optionsNomFr.ToArray());
                txtOptionAn.AutoCompleteCustomSource.AddRange(optionsNomAn.ToArray());
            }
            else if (actionPosee == Action.modifier_option)
            {
                // Loaded for its two names and for its Ordre, which preselects the order picker.
                Solvaria_Regroupement.ProduitMarchand.Option option =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetOptionParOptionApprouve(cnn, idOption);

                txtOptionFr.Text = option.NomFr;
                txtOptionAn.Text = option.NomAn;

                if (Langue.IsAnglais())
                {
                    Text = $"Edit {option.NomAn}";
                    label1.Text = "Modify the name, change the order or delete the desired option";
                }
                else
                {
                    Text = $"Modifier {option.NomFr}";
                    label1.Text = "Modifier le nom, changer l'ordre ou supprimer l'option désirée";
                }

                // The slots offered are always 1, 2 and 3, whatever the number of options. The
                // save handler ignores a slot greater than the product's option count. The items
                // are boxed ints, so setting SelectedItem to the int option.Ordre selects the
                // equal item, and the save handler can unbox it with (int).
                cmbOrdre.Items.Add(1);
                cmbOrdre.Items.Add(2);
                cmbOrdre.Items.Add(3);
                cmbOrdre.SelectedItem = option.Ordre;

                // Only this mode makes the order label and picker visible; the designer sets all
                // three controls hidden.
                label4.Visible = true;
                cmbOrdre.Visible = true;
                btnSupprimer.Visible = true;
            }
            else if (actionPosee == Action.modifier_sousoption)
            {
                // Loaded for its names and its Ordre, both shown in the controls below.
                Solvaria_Regroupement.ProduitMarchand.Option.SousOption sousOption =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetSousOptionParIDSousOptionApprouve(cnn, idSousOption);

                txtOptionFr.Text = sousOption.NomFr;
                txtOptionAn.Text = sousOption.NomAn;

                if (Langue.IsAnglais())
                {
                    Text = $"Edit {sousOption.NomAn}";
                    label1.Text = $"Modify the name, change the order or delete {sousOption.NomAn}";
                }
                else
                {
                    Text = $"Modifier {sousOption.NomFr}";
                    label1.Text = $"Modifier le nom, changer l'ordre ou supprimer {sousOption.NomFr}";
                }

                // The sub-options of the parent option decide how many order values the picker
                // gets.
                List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOptions =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetSousOptionsParOptionApprouve(cnn, idOption);

                // One value per sub-option, starting at 1: four sub-options give 1, 2, 3, 4.
                for (int i = 1; i <= sousOptions.Count; i++)
                {
                    cmbOrdre.Items.Add(i);
                }

                cmbOrdre.SelectedItem = sousOption.Ordre;
                // Only the delete button is shown. label4 and cmbOrdre keep the designer's hidden
                // state in this mode, and the save handler never reads the order for sub-options.
                btnSupprimer.Visible = true;
            }
        }

        /// <summary>
        /// Inserts the combination rows a newly stored sub-option needs. The sub-option goes into
        /// the slot given by ordre. The other two slots take every sub-option of the product's
        /// other options, or 0 where an option is missing or has none. When rows already exist for
        /// that slot, their ids are updated instead of new rows being inserted. Every inserted row
        /// gets the stock's purchase cost and the product's retail price, weight and weight unit.
        /// </summary>
        void CreerCombinaison(Solvaria_Regroupement.ProduitMarchand.Option.SousOption sous_option)
        {
            // All writes in this method go through this opened command. The reads below use cnn, a
            // separate connection.
            Connexion cnxn = new Connexion(true);
            cnxn.MySqlCommande.Connection.Open();
            MySqlCommand cmd = cnxn.MySqlCommande;

            using IDbConnection cnn = new MySqlConnection(Util.GetConnectionString());
            // The product and stock are loaded once here. Their values are copied into each
            // combination built below.
            Solvaria_Regroupement.ProduitMarchand produit =
                Singleton.GetInstance
                         .GetDatabase2
                         .GetSolvaRia
                         .GetProduitApprouve(cnn, idProduitMarchand);

            Solvaria_Regroupement.ProduitMarchand.Stock stock =
                Singleton.GetInstance
                         .GetDatabase2
                         .GetSolvaRia
                         .GetProduitApprouveStock(cnn, idProduitMarchandStock);

            List<Solvaria_Regroupement.ProduitMarchand.Option> options =
                Singleton.GetInstance
                         .GetDatabase2
                         .GetSolvaRia
                         .GetOptionsParProduitApprouve(cnn, idProduitMarchand);

            // Drops the sub-option's own option, so options holds only the product's other
            // options. An empty list means this option is the only one.
            options.RemoveAll(o => o.IdMarchandOption == sous_option.IdMarchandOption);

            // Si c'est la première option/sous-option ajoutée... on simplement ajouté la combinaison avec la sous-option à l'ordre
            if (options.Count <= 0)
            {
                Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison;

                // The constructor takes the slot 1, 2 and 3 ids in that order, then the product.
                // Any ordre other than 1 or 2 puts the sub-option in slot 3.
                if (ordre == 1)
                {
                    combinaison =
                        new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                            sous_option.IdMarchandSousOption, 0, 0, idProduitMarchand);
                }
                else if (ordre == 2)
                {
                    combinaison =
                        new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                            0, sous_option.IdMarchandSousOption, 0, idProduitMarchand);
                }
                else
                {
                    combinaison =
                        new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                            0, 0, sous_option.IdMarchandSousOption, idProduitMarchand);
                }

                // These same four values are set on every combination this method inserts,
                // whatever branch builds it.
                combinaison.Cout = stock.CoutAchat;
                combinaison.Prix = produit.PrixDetail;
                combinaison.Poid = produit.Poid;
                combinaison.UniteMesurePoid = produit.UmPoid;
                combinaison.InsertApprouve(cmd);
            }
            else
            {
                // Si l'ordre est 1... Il faut vérifier s'il existe déjà des combinaison avec 01 - 0 - 0
                if (ordre == 1)
                {
                    // This query decides between updating and inserting for slot 1. When it
                    // returns rows, the new sub-option is written into the product's existing
                    // combinations and nothing is inserted.
                    List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> combinaisons =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetCombinaisonsApprouveParProduitEtIdSousOption01AZero(cnn, idProduitMarchand);

                    // Si ses combinaisons existent déjà... On met à jour les id sous option (change seulement la première sous option... donc la première sous option peut seulement être de l'ordre 1)
                    if (combinaisons.Count > 0)
                    {
                        // Writes the new id into slot 1 for the whole product in a single call,
                        // before the per-row calls below.
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .UpdateIdSousOption01(cmd, idProduitMarchand, sous_option.IdMarchandSousOption);

                        // Runs for each combination returned above, passing the new id and the
                        // slot. The list was read before the product-wide update, so each object
                        // still holds the ids it had then.
                        combinaisons.ForEach(c => { c.UpdateCombinaisonPKImageEtCaracteristiqueApprouve(cmd, sous_option.IdMarchandSousOption, ordre); });
                    }
                    else
                    {
                        // With no such rows, new rows form a cross product: the new sub-option is
                        // fixed in slot 1 and paired with each sub-option of the options in slots
                        // 2 and 3. For example, 3 sub-options in slot 2 and 2 in slot 3 give 3 × 2
                        // = 6 inserts. Three in slot 2 and none in slot 3 give 3 inserts with slot
                        // 3 at 0.
                        Solvaria_Regroupement.ProduitMarchand.Option option2 =
                            options.Find(opt => opt.Ordre == 2);

                        Solvaria_Regroupement.ProduitMarchand.Option option3 =
                            options.Find(opt => opt.Ordre == 3);

                        // Both lists start empty, so a missing option counts as having no
                        // sub-options in the tests below.
                        List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption2 =
                            new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                        List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption3 =
                            new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                        if (option2 != null) sousOption2 =
                            Singleton.GetInstance
                                     .GetDatabase2
                                     .GetSolvaRia
                                     .GetSousOptionsParOptionApprouve(cnn, option2.IdMarchandOption);

                        if (option3 != null) sousOption3 =
                            Singleton.GetInstance
                                     .GetDatabase2
                                     .GetSolvaRia
                                     .GetSousOptionsParOptionApprouve(cnn, option3.IdMarchandOption);

                        // S'il y a une sous option aux op2 et op3...
                        if (option2 != null && sousOption2.Count > 0 && option3 != null && sousOption3.Count > 0)
                        {
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption2 in sousOption2)
                            {
                                foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption3 in sousOption3)
                                {
                                    Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                        new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                            sous_option.IdMarchandSousOption,
                                            sOption2.IdMarchandSousOption,
                                            sOption3.IdMarchandSousOption,
                                            idProduitMarchand);

                                    combinaison.Cout = stock.CoutAchat;
                                    combinaison.Prix = produit.PrixDetail;
                                    combinaison.Poid = produit.Poid;
                                    combinaison.UniteMesurePoid = produit.UmPoid;
                                    combinaison.InsertApprouve(cmd);
                                }
                            }
                        }
                        // Il y a seulement une sous option... en op2
                        else if (option2 != null && sousOption2.Count > 0)
                        {
                            // Slot 3 is empty or missing, so one row is inserted per slot 2
                            // sub-option, with slot 3 at 0.
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption2 in sousOption2)
                            {
                                Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                    new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                        sous_option.IdMarchandSousOption,
                                        sOption2.IdMarchandSousOption,
                                        0,
                                        idProduitMarchand);

                                combinaison.Cout = stock.CoutAchat;
                                combinaison.Prix = produit.PrixDetail;
                                combinaison.Poid = produit.Poid;
                                combinaison.UniteMesurePoid = produit.UmPoid;
                                combinaison.InsertApprouve(cmd);
                            }
                        }
                        // Il y en a seulement en option3
                        else if (option3 != null && sousOption3.Count > 0)
                        {
                            // Slot 2 is empty or missing, so one row is inserted per slot 3
                            // sub-option, with slot 2 at 0.
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption3 in sousOption3)
                            {
                                Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                    new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                        sous_option.IdMarchandSousOption,
                                        0,
                                        sOption3.IdMarchandSousOption,
                                        idProduitMarchand);

                                combinaison.Cout = stock.CoutAchat;
                                combinaison.Prix = produit.PrixDetail;
                                combinaison.Poid = produit.Poid;
                                combinaison.UniteMesurePoid = produit.UmPoid;
                                combinaison.InsertApprouve(cmd);
                            }
                        }
                        // Il y a seulement la combinaison principale
                        else
                        {
                            // Neither other slot has sub-options, so a single row carries only the
                            // new sub-option.
                            Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                    sous_option.IdMarchandSousOption,
                                    0,
                                    0,
                                    idProduitMarchand);

                            combinaison.Cout = stock.CoutAchat;
                            combinaison.Prix = produit.PrixDetail;
                            combinaison.Poid = produit.Poid;
                            combinaison.UniteMesurePoid = produit.UmPoid;
                            combinaison.InsertApprouve(cmd);
                        }
                    }
                }
                else if (ordre == 2)
                {
                    // Si l'ordre est 2... Il faut vérifier s'il existe déjà des combinaison avec 0 - 02 - 0
                    List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> combinaisons =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetCombinaisonsApprouveParProduitEtIdSousOption02AZero(cnn, idProduitMarchand);

                    // Si ses combinaisons existent déjà... On met à jour les id sous option (change seulement la deuxième sous option)
                    if (combinaisons.Count > 0)
                    {
                        // Same as the slot 1 case, but for slot 2: the new id goes into slot 2
                        // across the product, then each returned row is passed on.
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .UpdateIdSousOption02(cmd, idProduitMarchand, sous_option.IdMarchandSousOption);

                        combinaisons.ForEach(c => { c.UpdateCombinaisonPKImageEtCaracteristiqueApprouve(cmd, sous_option.IdMarchandSousOption, ordre); });
                    }
                    else
                    {
                        // Cross product with the new sub-option fixed in slot 2, paired with the
                        // sub-options of the slot 1 and slot 3 options. For example, 2 × 4
                        // sub-options give 8 rows.
                        Solvaria_Regroupement.ProduitMarchand.Option option1 =
                            options.Find(opt => opt.Ordre == 1);

                        Solvaria_Regroupement.ProduitMarchand.Option option3 =
                            options.Find(opt => opt.Ordre == 3);

                        List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption1 =
                            new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                        List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption3 =
                            new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                        if (option1 != null) sousOption1 =
                            Singleton.GetInstance
                                     .GetDatabase2
                                     .GetSolvaRia
                                     .GetSousOptionsParOptionApprouve(cnn, option1.IdMarchandOption);

                        if (option3 != null) sousOption3 =
                            Singleton.GetInstance
                                     .GetDatabase2
                                     .GetSolvaRia
                                     .GetSousOptionsParOptionApprouve(cnn, option3.IdMarchandOption);

                        if (option1 != null && sousOption1.Count > 0 && option3 != null && sousOption3.Count > 0)
                        {
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption1 in sousOption1)
                            {
                                foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption3 in sousOption3)
                                {
                                    Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                        new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                            sOption1.IdMarchandSousOption,
                                            sous_option.IdMarchandSousOption,
                                            sOption3.IdMarchandSousOption,
                                            idProduitMarchand);

                                    combinaison.Cout = stock.CoutAchat;
                                    combinaison.Prix = produit.PrixDetail;
                                    combinaison.Poid = produit.Poid;
                                    combinaison.UniteMesurePoid = produit.UmPoid;
                                    combinaison.InsertApprouve(cmd);
                                }
                            }
                        }
                        else if (option1 != null && sousOption1.Count > 0)
                        {
                            // Only slot 1 has sub-options, so each row is (slot 1 sub-option, new
                            // sub-option, 0).
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption1 in sousOption1)
                            {
                                Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                    new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                        sOption1.IdMarchandSousOption,
                                        sous_option.IdMarchandSousOption,
                                        0,
                                        idProduitMarchand);

                                combinaison.Cout = stock.CoutAchat;
                                combinaison.Prix = produit.PrixDetail;
                                combinaison.Poid = produit.Poid;
                                combinaison.UniteMesurePoid = produit.UmPoid;
                                combinaison.InsertApprouve(cmd);
                            }
                        }
                        else if (option3 != null && sousOption3.Count > 0)
                        {
                            // Only slot 3 has sub-options, so each row is (0, new sub-option, slot
                            // 3 sub-option).
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption3 in sousOption3)
                            {
                                Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                    new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                        0,
                                        sous_option.IdMarchandSousOption,
                                        sOption3.IdMarchandSousOption,
                                        idProduitMarchand);

                                combinaison.Cout = stock.CoutAchat;
                                combinaison.Prix = produit.PrixDetail;
                                combinaison.Poid = produit.Poid;
                                combinaison.UniteMesurePoid = produit.UmPoid;
                                combinaison.InsertApprouve(cmd);
                            }
                        }
                        else
                        {
                            // No other slot has sub-options, so one row is (0, new sub-option, 0).
                            Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                    0,
                                    sous_option.IdMarchandSousOption,
                                    0,
                                    idProduitMarchand);

                            combinaison.Cout = stock.CoutAchat;
                            combinaison.Prix = produit.PrixDetail;
                            combinaison.Poid = produit.Poid;
                            combinaison.UniteMesurePoid = produit.UmPoid;
                            combinaison.InsertApprouve(cmd);
                        }
                    }
                }
                else if (ordre == 3)
                {
                    // Si l'ordre est 3... Il faut vérifier s'il existe déjà des combinaison avec 0 - 0 - 03
                    List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> combinaisons =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetCombinaisonsApprouveParProduitEtIdSousOption03AZero(cnn, idProduitMarchand);

                    // Si ses combinaisons existent déjà... On met à jour les id sous option (change seulement la troisième sous option)
                    if (combinaisons.Count > 0)
                    {
                        // Slot 3 version of the same update: the new id goes into slot 3 across
                        // the product, then each returned row is passed on.
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .UpdateIdSousOption03(cmd, idProduitMarchand, sous_option.IdMarchandSousOption);

                        combinaisons.ForEach(c => { c.UpdateCombinaisonPKImageEtCaracteristiqueApprouve(cmd, sous_option.IdMarchandSousOption, ordre); });
                    }
                    else
                    {
                        // Cross product with the new sub-option fixed in slot 3, paired with the
                        // sub-options of the slot 1 and slot 2 options.
                        Solvaria_Regroupement.ProduitMarchand.Option option1 =
                            options.Find(opt => opt.Ordre == 1);

                        Solvaria_Regroupement.ProduitMarchand.Option option2 =
                            options.Find(opt => opt.Ordre == 2);

                        List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption1 =
                            new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                        List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption2 =
                            new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                        if (option1 != null) sousOption1 =
                            Singleton.GetInstance
                                     .GetDatabase2
                                     .GetSolvaRia
                                     .GetSousOptionsParOptionApprouve(cnn, option1.IdMarchandOption);

                        if (option2 != null) sousOption2 =
                            Singleton.GetInstance
                                     .GetDatabase2
                                     .GetSolvaRia
                                     .GetSousOptionsParOptionApprouve(cnn, option2.IdMarchandOption);

                        if (option1 != null && sousOption1.Count > 0 && option2 != null && sousOption2.Count > 0)
                        {
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption1 in sousOption1)
                            {
                                foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption2 in sousOption2)
                                {
                                    Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                        new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                            sOption1.IdMarchandSousOption,
                                            sOption2.IdMarchandSousOption,
                                            sous_option.IdMarchandSousOption,
                                            idProduitMarchand);

                                    combinaison.Cout = stock.CoutAchat;
                                    combinaison.Prix = produit.PrixDetail;
                                    combinaison.Poid = produit.Poid;
                                    combinaison.UniteMesurePoid = produit.UmPoid;
                                    combinaison.InsertApprouve(cmd);
                                }
                            }
                        }
                        else if (option1 != null && sousOption1.Count > 0)
                        {
                            // Only slot 1 has sub-options, so each row is (slot 1 sub-option, 0,
                            // new sub-option).
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption1 in sousOption1)
                            {
                                Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                    new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                        sOption1.IdMarchandSousOption,
                                        0,
                                        sous_option.IdMarchandSousOption,
                                        idProduitMarchand);

                                combinaison.Cout = stock.CoutAchat;
                                combinaison.Prix = produit.PrixDetail;
                                combinaison.Poid = produit.Poid;
                                combinaison.UniteMesurePoid = produit.UmPoid;
                                combinaison.InsertApprouve(cmd);
                            }
                        }
                        else if (option2 != null && sousOption2.Count > 0)
                        {
                            // Only slot 2 has sub-options, so each row is (0, slot 2 sub-option,
                            // new sub-option).
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption2 in sousOption2)
                            {
                                Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                    new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                        0,
                                        sOption2.IdMarchandSousOption,
                                        sous_option.IdMarchandSousOption,
                                        idProduitMarchand);

                                combinaison.Cout = stock.CoutAchat;
                                combinaison.Prix = produit.PrixDetail;
                                combinaison.Poid = produit.Poid;
                                combinaison.UniteMesurePoid = produit.UmPoid;
                                combinaison.InsertApprouve(cmd);
                            }
                        }
                        else
                        {
                            // No other slot has sub-options, so one row is (0, 0, new sub-option).
                            Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison =
                                new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison(
                                    0,
                                    0,
                                    sous_option.IdMarchandSousOption,
                                    idProduitMarchand);

                            combinaison.Cout = stock.CoutAchat;
                            combinaison.Prix = produit.PrixDetail;
                            combinaison.Poid = produit.Poid;
                            combinaison.UniteMesurePoid = produit.UmPoid;
                            combinaison.InsertApprouve(cmd);
                        }
                    }
                }
            }

            // Closes the write connection opened at the start. cnn is disposed separately by its
            // using declaration when the method returns.
            cnxn.MySqlCommande.Connection.Close();
            cnxn.Dispose();
        }

        /// <summary>
        /// Predicts how many rows CreerCombinaison would add for this sub-option by walking the
        /// same branches and counting instead of inserting. It adds the product's current
        /// combination count, then refuses totals above 100 with a message. Example: 60 existing
        /// rows with 4 and 5 sub-options in the other two slots give 60 + 20 = 80, so it returns
        /// true. The same options with 90 existing rows give 110, so it shows the message and
        /// returns false.
        /// </summary>
        bool VerifierNombreCombinaison(Solvaria_Regroupement.ProduitMarchand.Option.SousOption sous_option)
        {
            using IDbConnection cnn = new MySqlConnection(Util.GetConnectionString());
            int nbreCombinaisonTotal = 0;

            List<Solvaria_Regroupement.ProduitMarchand.Option> options =
                Singleton.GetInstance
                         .GetDatabase2
                         .GetSolvaRia
                         .GetOptionsParProduitApprouve(cnn, idProduitMarchand);

            // Same filter as CreerCombinaison, so both methods take the same branch for the same
            // data.
            options.RemoveAll(o => o.IdMarchandOption == sous_option.IdMarchandOption);

            // Si utilisé la première fois... ca va faire un produit de taille 2, combinaison principale, taille
            if (options.Count <= 0)
            {
                // CreerCombinaison inserts exactly one row when no other option exists.
                nbreCombinaisonTotal++;
            }
            else if (ordre == 1)
            {
                // When this query returns rows, CreerCombinaison only updates ids, so the empty
                // branch below adds nothing to the count.
                List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> combinaisons =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetCombinaisonsApprouveParProduitEtIdSousOption01AZero(cnn, idProduitMarchand);

                // Si ses combinaisons existent déjà... On les utilise pour mettre à jour les PK
                if (combinaisons.Count > 0)
                {
                    // Ne rien faire...
                }
                else
                {
                    Solvaria_Regroupement.ProduitMarchand.Option option2 =
                            options.Find(opt => opt.Ordre == 2);

                    Solvaria_Regroupement.ProduitMarchand.Option option3 =
                        options.Find(opt => opt.Ordre == 3);

                    List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption2 =
                        new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                    List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption3 =
                        new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                    if (option2 != null) sousOption2 =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetSousOptionsParOptionApprouve(cnn, option2.IdMarchandOption);

                    if (option3 != null) sousOption3 =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetSousOptionsParOptionApprouve(cnn, option3.IdMarchandOption);

                    // Counts one per pair, matching the nested inserts: 3 and 2 sub-options add 6.
                    if (option2 != null && sousOption2.Count > 0 && option3 != null && sousOption3.Count > 0)
                    {
                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption2 in sousOption2)
                        {
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption3 in sousOption3)
                            {
                                nbreCombinaisonTotal++;
                            }
                        }
                    }
                    else if (option2 != null && sousOption2.Count > 0)
                    {
                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption2 in sousOption2)
                        {
                            nbreCombinaisonTotal++;
                        }
                    }
                    else if (option3 != null && sousOption3.Count > 0)
                    {
                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption3 in sousOption3)
                        {
                            nbreCombinaisonTotal++;
                        }
                    }
                    else
                    {
                        // Matches the single row that holds only the new sub-option.
                        nbreCombinaisonTotal++;
                    }
                }
            }
            else if (ordre == 2)
            {
                // Slot 2 counterpart: existing rows add nothing, otherwise the count follows the
                // slot 1 and slot 3 sub-options.
                List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> combinaisons =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetCombinaisonsApprouveParProduitEtIdSousOption02AZero(cnn, idProduitMarchand);

                if (combinaisons.Count > 0)
                {
                    // Ne rien faire...
                }
                else
                {
                    Solvaria_Regroupement.ProduitMarchand.Option option1 =
                            options.Find(opt => opt.Ordre == 1);

                    Solvaria_Regroupement.ProduitMarchand.Option option3 =
                        options.Find(opt => opt.Ordre == 3);

                    List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption1 =
                        new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                    List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption3 =
                        new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                    if (option1 != null) sousOption1 =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetSousOptionsParOptionApprouve(cnn, option1.IdMarchandOption);

                    if (option3 != null) sousOption3 =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetSousOptionsParOptionApprouve(cnn, option3.IdMarchandOption);

                    if (option1 != null && sousOption1.Count > 0 && option3 != null && sousOption3.Count > 0)
                    {
                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption1 in sousOption1)
                        {
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption3 in sousOption3)
                            {
                                nbreCombinaisonTotal++;
                            }
                        }
                    }
                    else if (option1 != null && sousOption1.Count > 0)
                    {
                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption1 in sousOption1)
                        {
                            nbreCombinaisonTotal++;
                        }
                    }
                    else if (option3 != null && sousOption3.Count > 0)
                    {
                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption3 in sousOption3)
                        {
                            nbreCombinaisonTotal++;
                        }
                    }
                    else
                    {
                        nbreCombinaisonTotal++;
                    }
                }
            }
            else if (ordre == 3)
            {
                // Slot 3 counterpart: existing rows add nothing, otherwise the count follows the
                // slot 1 and slot 2 sub-options.
                List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> combinaisons =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetCombinaisonsApprouveParProduitEtIdSousOption03AZero(cnn, idProduitMarchand);

                if (combinaisons.Count > 0)
                {
                    // Ne rien faire...
                }
                else
                {
                    Solvaria_Regroupement.ProduitMarchand.Option option1 =
                            options.Find(opt => opt.Ordre == 1);

                    Solvaria_Regroupement.ProduitMarchand.Option option2 =
                        options.Find(opt => opt.Ordre == 2);

                    List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption1 =
                        new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                    List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOption2 =
                        new List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

                    if (option1 != null) sousOption1 =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetSousOptionsParOptionApprouve(cnn, option1.IdMarchandOption);

                    if (option2 != null) sousOption2 =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetSousOptionsParOptionApprouve(cnn, option2.IdMarchandOption);

                    if (option1 != null && sousOption1.Count > 0 && option2 != null && sousOption2.Count > 0)
                    {
                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption1 in sousOption1)
                        {
                            foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption2 in sousOption2)
                            {
                                nbreCombinaisonTotal++;
                            }
                        }
                    }
                    else if (option1 != null && sousOption1.Count > 0)
                    {
                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption1 in sousOption1)
                        {
                            nbreCombinaisonTotal++;
                        }
                    }
                    else if (option2 != null && sousOption2.Count > 0)
                    {
                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.SousOption sOption2 in sousOption2)
                        {
                            nbreCombinaisonTotal++;
                        }
                    }
                    else
                    {
                        nbreCombinaisonTotal++;
                    }
                }
            }

            // The predicted rows are added to the rows the product already has. This count comes
            // through GetDatabase, by product id only, not through cnn.
            nbreCombinaisonTotal += Singleton.GetInstance.GetDatabase.GetSolvaRia.GetNbreCombinaisonsParProduitApprouve(idProduitMarchand);

            // The limit is strict: a total of exactly 100 passes, and 101 is refused.
            if (nbreCombinaisonTotal > 100)
            {
                string msg = Langue.IsAnglais() ? "Unable to save this option because you will exceed the limit of possible combinations (Shopify limit of 100 combinations)" : "Impossible d'enregistrer cette option car vous allez dépasser la limite de combinaisons possibles (limite Shopify de 100 combinaisons)";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rewrites the three sub-option ids of every combination of the product after options
        /// change slots. For each option whose Ordre differs from its NouveauOrdre, the id in its
        /// old slot is copied into its new slot. Values are always read from the combination's
        /// stored ids, never from the partly rebuilt ones, so a rotation loses nothing. A positive
        /// ordreSupprimer marks a deletion and clears the slots beyond the remaining option count.
        /// </summary>
        void UpdateCombinaisons(List<Solvaria_Regroupement.ProduitMarchand.Option> options, int ordreSupprimer = -1)
        {
            Connexion cnxn = new Connexion(true);
            cnxn.MySqlCommande.Connection.Open();
            MySqlCommand cmd = cnxn.MySqlCommande;

            using IDbConnection cnn = new MySqlConnection(Util.GetConnectionString());
            // Every combination of the product is rewritten, whether or not its ids move.
            List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> combinaisons =
                Singleton.GetInstance
                         .GetDatabase2
                         .GetSolvaRia
                         .GetCombinaisonsParProduitApprouve(cnn, idProduitMarchand);

            foreach (Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison in combinaisons)
            {
                // Start from the current ids. A slot that no moved option targets keeps its value.
                int ordre01 = combinaison.IdMarchandSousOption01;
                int ordre02 = combinaison.IdMarchandSousOption02;
                int ordre03 = combinaison.IdMarchandSousOption03;

                foreach (Solvaria_Regroupement.ProduitMarchand.Option option in options)
                {
                    // An option whose NouveauOrdre is outside 1 to 3, or whose old and new slots
                    // pair in no case below, leaves all three values unchanged.
                    if (option.Ordre != option.NouveauOrdre)
                    {
                        // Example: moves 1→2, 2→3 and 3→1 turn (a, b, c) into (c, a, b). Each
                        // value comes from the stored slot, not from ordre01..ordre03.
                        if (option.NouveauOrdre == 1)
                        {
                            if (option.Ordre == 2)
                            {
                                ordre01 = combinaison.IdMarchandSousOption02;
                            }
                            else if (option.Ordre == 3)
                            {
                                ordre01 = combinaison.IdMarchandSousOption03;
                            }
                        }
                        else if (option.NouveauOrdre == 2)
                        {
                            if (option.Ordre == 1)
                            {
                                ordre02 = combinaison.IdMarchandSousOption01;
                            }
                            else if (option.Ordre == 3)
                            {
                                ordre02 = combinaison.IdMarchandSousOption03;
                            }
                        }
                        else if (option.NouveauOrdre == 3)
                        {
                            if (option.Ordre == 1)
                            {
                                ordre03 = combinaison.IdMarchandSousOption01;
                            }
                            else if (option.Ordre == 2)
                            {
                                ordre03 = combinaison.IdMarchandSousOption02;
                            }
                        }
                    }
                }

                // After a deletion that leaves two options, slot 3 belongs to none. Example:
                // deleting slot 2 of three moves option 3 to slot 2. The loop turns (a, 0, c) into
                // (a, c, c), and this line makes it (a, c, 0).
                if (options.Count == 2 && ordreSupprimer > 0) ordre03 = 0;

                // With one option left, only slot 1 stays filled.
                if (options.Count == 1 && ordreSupprimer > 0)
                {
                    ordre02 = 0;
                    ordre03 = 0;
                }

                // Writes the rebuilt ids through the shared command, once per combination.
                combinaison.UpdateCombinaisonPKApprouve(cmd, ordre01, ordre02, ordre03);
            }

            // Closes the write connection; cnn is disposed by its using declaration.
            cnxn.MySqlCommande.Connection.Close();
            cnxn.Dispose();
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            // Closes without writing anything.
            Close();
        }

        /// <summary>
        /// Saves according to actionPosee. It checks the trimmed names for a duplicate first. It
        /// then inserts or updates the option or sub-option, and for a new sub-option also creates
        /// its combinations. For an edited option whose slot changed, it reorders the options and
        /// moves combination ids. It closes the form when it succeeds.
        /// </summary>
        private void btnConfirmer_Click(object sender, EventArgs e)
        {
            // The save is refused only when both names are blank. One language alone is accepted,
            // and the blank one is saved as an empty string after Trim.
            if (string.IsNullOrWhiteSpace(txtOptionFr.Text) && string.IsNullOrWhiteSpace(txtOptionAn.Text))
            {
                string msg = Langue.IsAnglais() ? "You must enter the name of your option / sub-option in the fields above" : "Vous devez saisir le nom de votre option / sous-option dans les champs ci-haut";

                MessageBox.Show(msg, "Attention");
                txtOptionFr.Focus();
            }
            else
            {
                // Every early return below closes and disposes this connection before leaving.
                Connexion cnxn = new Connexion(true);
                cnxn.MySqlCommande.Connection.Open();
                MySqlCommand cmd = cnxn.MySqlCommande;

                if (actionPosee == Action.creer_option)
                {
                    // The duplicate check runs before anything is written, so a refused name
                    // leaves the database unchanged. Creation passes 0 where the edit branch
                    // passes idOption.
                    if (Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .ExistOptionApprouve(cmd, idProduitMarchand, 0, txtOptionFr.Text.Trim(), txtOptionAn.Text.Trim()))
                    {
                        string msg = Langue.IsAnglais() ? "This option already exists. Unable to re-create this option." : "Cette option existe déjà. Impossible de créer de nouveau cette option.";

                        cnxn.MySqlCommande.Connection.Close();
                        cnxn.Dispose();

                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    // Id 0 is passed for a row not yet stored, and the slot comes from the
                    // caller's ordre. No combinations are created here; CreerCombinaison runs only
                    // when sub-options are added.
                    Solvaria_Regroupement.ProduitMarchand.Option option =
                        new Solvaria_Regroupement.ProduitMarchand.Option(0, idProduitMarchand);
                    option.Ordre = ordre;
                    option.NomFr = txtOptionFr.Text.Trim();
                    option.NomAn = txtOptionAn.Text.Trim();
                    option.InsertApprouve(cmd);
                }
                else if (actionPosee == Action.creer_sousoption)
                {
                    if (Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .ExistSousOptionApprouve(cmd, idOption, 0, txtOptionFr.Text.Trim(), txtOptionAn.Text.Trim()))
                    {
                        string msg = Langue.IsAnglais() ? "This sub-option already exists. Unable to re-create this sub-option." : "Cette sous-option existe déjà. Impossible de créer de nouveau cette sous-option.";

                        cnxn.MySqlCommande.Connection.Close();
                        cnxn.Dispose();
                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    // Built before the limit check. VerifierNombreCombinaison reads only its
                    // IdMarchandOption, so no name or order is needed yet.
                    Solvaria_Regroupement.ProduitMarchand.Option.SousOption sousOption =
                        new Solvaria_Regroupement.ProduitMarchand.Option.SousOption(0, idOption);

                    // The limit is checked before any insert, so a refused sub-option writes
                    // nothing. The form then closes instead of staying open for another try.
                    if (!VerifierNombreCombinaison(sousOption))
                    {
                        cnxn.MySqlCommande.Connection.Close();
                        cnxn.Dispose();
                        Close();
                        return;
                    }

                    // The order comes from the database for this option, not from cmbOrdre, which
                    // stays hidden in this mode.
                    sousOption.Ordre =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetProchainOrdreSousOptionApprouve(cmd, idOption);
                    sousOption.NomFr = txtOptionFr.Text.Trim();
                    sousOption.NomAn = txtOptionAn.Text.Trim();
                    // Inserted before CreerCombinaison, which reads this same object's ids to
                    // build the new combination rows.
                    sousOption.InsertApprouve(cmd);

                    // Créer la ou les combinaisons dans chaque cas d'ajout
                    CreerCombinaison(sousOption);
                }
                else if (actionPosee == Action.modifier_option)
                {
                    if (Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .ExistOptionApprouve(cmd, idProduitMarchand, idOption, txtOptionFr.Text.Trim(), txtOptionAn.Text.Trim()))
                    {
                        string msg = Langue.IsAnglais() ? "This option already exists. Unable to re-create this option." : "Cette option existe déjà. Impossible de créer de nouveau cette option.";

                        cnxn.MySqlCommande.Connection.Close();
                        cnxn.Dispose();
                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    using IDbConnection cnn = new MySqlConnection(Util.GetConnectionString());
                    // Reloaded so that Ordre holds the stored slot for the comparison below, while
                    // the names come from the text boxes.
                    Solvaria_Regroupement.ProduitMarchand.Option option =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetOptionParOptionApprouve(cnn, idOption);

                    option.NomFr = txtOptionFr.Text.Trim();
                    option.NomAn = txtOptionAn.Text.Trim();
                    option.UpdateApprouve(cmd);

                    // Reordering happens only when a slot different from the stored one was
                    // picked. A rename alone stops after UpdateApprouve.
                    if (option.Ordre != (int)cmbOrdre.SelectedItem)
                    {
                        // Si ça se peut, on fait l'update de l'ordre des options et des combinaisons
                        List<Solvaria_Regroupement.ProduitMarchand.Option> options =
                            Singleton.GetInstance
                                     .GetDatabase2
                                     .GetSolvaRia
                                     .GetOptionsParProduitApprouve(cnn, idProduitMarchand);

                        // A slot beyond the number of options is ignored. With 2 options, picking
                        // 3 saves only the names.
                        if (options.Count >= (int)cmbOrdre.SelectedItem)
                        {
                            // Moving earlier pushes the options between the new and old slots one
                            // step later. Example: moving slot 3 to 1 turns the options at 1 and 2
                            // into 2 and 3.
                            if ((int)cmbOrdre.SelectedItem < option.Ordre)
                            {
                                foreach (Solvaria_Regroupement.ProduitMarchand.Option o in
                                    options.FindAll(o => o.Ordre >= (int)cmbOrdre.SelectedItem &&
                                                         o.Ordre < option.Ordre))
                                {
                                    o.UpdateOrdreApprouve(cmd, o.Ordre + 1);
                                    // NouveauOrdre is what UpdateCombinaisons compares with Ordre
                                    // to decide where each option's ids go.
                                    o.NouveauOrdre = o.Ordre + 1;
                                }
                            }
                            else if ((int)cmbOrdre.SelectedItem > option.Ordre)
                            {
                                // Moving later pulls the options between the old and new slots one
                                // step earlier. Example: moving slot 1 to 3 turns 2 and 3 into 1
                                // and 2.
                                foreach (Solvaria_Regroupement.ProduitMarchand.Option o in
                                    options.FindAll(o => o.Ordre > option.Ordre &&
                                                         o.Ordre <= (int)cmbOrdre.SelectedItem))
                                {
                                    o.UpdateOrdreApprouve(cmd, o.Ordre - 1);
                                    o.NouveauOrdre = o.Ordre - 1;
                                }
                            }

                            // The edited option is written to its new slot only after the others
                            // have moved. Its own entry in options must also get a NouveauOrdre
                            // for its ids to move.
                            option.UpdateOrdreApprouve(cmd, (int)cmbOrdre.SelectedItem);
                            Solvaria_Regroupement.ProduitMarchand.Option toFindNouvelOrdre = options.Find(o => o.IdMarchandOption == option.IdMarchandOption);
                            if (toFindNouvelOrdre != null) toFindNouvelOrdre.NouveauOrdre = (int)cmbOrdre.SelectedItem;
                            // Called only after every order is written and every NouveauOrdre is
                            // set. No ordreSupprimer is passed, so no slot is cleared.
                            UpdateCombinaisons(options);
                        }
                    }
                }
                else if (actionPosee == Action.modifier_sousoption)
                {
                    if (Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .ExistSousOptionApprouve(cmd, idOption, idSousOption, txtOptionFr.Text.Trim(), txtOptionAn.Text.Trim()))
                    {
                        string msg = Langue.IsAnglais() ? "This sub-option already exists. Unable to re-create this sub-option." : "Cette sous-option existe déjà. Impossible de créer de nouveau cette sous-option.";

                        cnxn.MySqlCommande.Connection.Close();
                        cnxn.Dispose();
                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    using IDbConnection cnn = new MySqlConnection(Util.GetConnectionString());
                    // Only the names change for a sub-option; its stored order is left as it is.
                    Solvaria_Regroupement.ProduitMarchand.Option.SousOption sousOption =
                        Singleton.GetInstance
                                 .GetDatabase2
                                 .GetSolvaRia
                                 .GetSousOptionParIDSousOptionApprouve(cnn, idSousOption);

                    sousOption.NomFr = txtOptionFr.Text.Trim();
                    sousOption.NomAn = txtOptionAn.Text.Trim();

                    sousOption.UpdateApprouve(cmd);
                }

                // Reached after each successful branch, and also when actionPosee matches none of
                // them.
                cnxn.MySqlCommande.Connection.Close();
                cnxn.Dispose();
                Close();
            }
        }

        /// <summary>
        /// Deletes the edited option or sub-option after a yes/no confirmation, handling their
        /// combination rows first. For an option, its sub-options are processed in descending
        /// Ordre. The later options then move one slot earlier, and UpdateCombinaisons moves their
        /// ids to match. For a sub-option, only its own rows and the sub-option itself are
        /// affected.
        /// </summary>
        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            Connexion cnxn = new Connexion(true);
            cnxn.MySqlCommande.Connection.Open();
            MySqlCommand cmd = cnxn.MySqlCommande;

            using IDbConnection cnn = new MySqlConnection(Util.GetConnectionString());
            if (actionPosee == Action.modifier_option)
            {
                Solvaria_Regroupement.ProduitMarchand.Option option =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetOptionParOptionApprouve(cnn, idOption);

                string msg = Langue.IsAnglais() ? $"Do you want to remove the option {option.NomAn} ?" : $"Désirez-vous supprimer l'option {option.NomFr} ?";

                // Answering No returns before any write.
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOptions =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetSousOptionsParOptionApprouve(cnn, idOption)
                             .OrderByDescending(d => d.Ordre)
                             .ToList();

                // Index of the last sub-option visited, which has the lowest Ordre. It is -1 when
                // the option has no sub-options, and the loop then does nothing.
                int maxOrdre = sousOptions.Count - 1;

                for (int i = 0; i < sousOptions.Count; i++)
                {
                    // Si c'est la dernière sousOption à parcourir (on vérifie les sousOptions en ordre descendant)... Donc s'il y en a plus d'une... on peut supprimer les combinaisons
                    // En mettant l'id sousOption en 0
                    if (i == maxOrdre)
                    {
                        // The last sub-option's rows are not deleted directly. Its slot is zeroed
                        // with UpdateCombinaisonAZeroApprouve, then DeleteApprouveCombinaisonAZero
                        // runs for the product. Every other sub-option's rows go through
                        // DeleteCombinaisonApprouve.
                        sousOptions[i].UpdateCombinaisonAZeroApprouve(cmd, ordre, idProduitMarchand);
                        Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.DeleteApprouveCombinaisonAZero(cmd, idProduitMarchand);
                    }
                    else
                    {
                        sousOptions[i].DeleteCombinaisonApprouve(cmd, ordre);
                    }
                }

                // The option row is deleted after its sub-options' combinations are handled and
                // before the product's remaining options are read below.
                option.DeleteApprouve(cmd);

                // Update les options uterieures de -1 (on shift les options vers la gauche)
                // 1 -> 2 -> 3 suppression de 2 
                // 1 -> reste 2
                // 3 passe maintenant au 2 (sans modifier les combinaisons)
                List<Solvaria_Regroupement.ProduitMarchand.Option> options =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetOptionsParProduitApprouve(cnn, idProduitMarchand);

                // Only options after the deleted slot move. Example: deleting slot 1 of 1, 2, 3
                // moves the other two to 1 and 2.
                foreach (Solvaria_Regroupement.ProduitMarchand.Option o in
                    options.FindAll(o => o.Ordre > option.Ordre))
                {
                    o.UpdateOrdreApprouve(cmd, o.Ordre - 1);
                    o.NouveauOrdre = o.Ordre - 1;
                }

                // Any positive ordreSupprimer makes UpdateCombinaisons clear the slots beyond the
                // remaining options after it moves the ids.
                UpdateCombinaisons(options, option.Ordre);

                Close();
            }
            else if (actionPosee == Action.modifier_sousoption)
            {
                Solvaria_Regroupement.ProduitMarchand.Option.SousOption sousOption =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetSousOptionParIDSousOptionApprouve(cnn, idSousOption);

                string msg = Langue.IsAnglais() ? $"Do you want to remove the option {sousOption.NomAn} ?" : $"Désirez-vous supprimer l'option {sousOption.NomFr} ?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> sousOptions =
                    Singleton.GetInstance
                             .GetDatabase2
                             .GetSolvaRia
                             .GetSousOptionsParOptionApprouve(cnn, idOption);

                // When this is the only sub-option of its option, or the list is empty, the slot
                // is zeroed and DeleteApprouveCombinaisonAZero runs, as in the last step of an
                // option delete. Otherwise only this sub-option's rows are deleted.
                if (sousOptions.Count <= 1)
                {
                    sousOption.UpdateCombinaisonAZeroApprouve(cmd, ordre, idProduitMarchand);
                    Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.DeleteApprouveCombinaisonAZero(cmd, idProduitMarchand);
                }
                else
                {
                    sousOption.DeleteCombinaisonApprouve(cmd, ordre);
                }

                // The sub-option row goes after its combinations. The remaining sub-options keep
                // their stored Ordre values.
                sousOption.DeleteApprouve(cmd);

                Close();
            }

            // Closes the write connection once either branch has finished.
            cnxn.MySqlCommande.Connection.Close();
            cnxn.Dispose();
        }

        /// <summary>
        /// The four modes the caller picks through the constructor. They drive Chargement and both
        /// button handlers.
        /// </summary>
        public enum Action
        {
            creer_option,
            modifier_option,
            creer_sousoption,
            modifier_sousoption
        }
    }
}
