/*
 * Shows a dialog where the user picks a characteristic and enters its French and English values,
 * either for a product (creer, modifier) or for one option combination of a product
 * (creerPourCombinaison, modifierPourCombinaison). Each constructor stores the context it
 * receives, then calls ChargerTraduction and Chargement in that order. Chargement builds the list
 * of characteristics and, in creer mode, works out suggested values from the product and its
 * latest stock. Choosing a characteristic loads autocomplete lists and fills in those suggestions.
 * Saving or deleting writes to the database and renumbers the Ordre of sibling rows, and the Shown
 * handler closes the dialog at once when the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using Caracteristique = RENSATIX.Entites.Produit.Caracteristique;

namespace RENSATIX
{
    public partial class frmInputCaracteristiqueProduit : QRibbonForm
    {
        /// <summary>
        /// Selects which context fields are filled and which branch runs in Chargement,
        /// btnConfirmer_Click and btnSupprimer_Click. creer and modifier work on idProduit, with
        /// modifier also needing caracteristique. The two combination modes work on combinaison,
        /// with modifierPourCombinaison also needing combinaison_caracteristique.
        /// </summary>
        public enum Action { creer, modifier, creerPourCombinaison, modifierPourCombinaison };
        private int idProduit;
        private Caracteristique caracteristique;
        private Entites.Produit.Option.Combinaison combinaison;
        private Entites.Produit.Option.Combinaison.Caracteristique combinaison_caracteristique;
        private Action actionPosee;
        /// <summary>
        /// Number of entries left in cmbCaracteristique after filtering;
        /// frmInputCaracteristiqueProduit_Shown closes the dialog when it is zero.
        /// </summary>
        private int caracteristiqueCount;
        /// <summary>
        /// Suggested values, computed only in creer mode inside Chargement and read only in creer
        /// mode by cmbCaracteristique_SelectedIndexChanged; in the other modes they stay null.
        /// </summary>
        private string couleur, collection, dimension, style, poid, nbreUniteFr, nbreUniteAn, qteTotaleFr, qteTotaleAn, umFr, umAn;

        /// <summary>
        /// Creation for a product: only idProduit is set, and caracteristique stays null.
        /// </summary>
        public frmInputCaracteristiqueProduit(int idProduit, Action action)
        {
            InitializeComponent();

            this.idProduit = idProduit;
            this.actionPosee = action;
            // ChargerTraduction must run before Chargement, because Chargement overwrites label1
            // in the modify modes and would otherwise be undone by the translation.
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Modification of an existing product characteristic; caracteristique supplies the id,
        /// names and current Ordre shown in the dialog.
        /// </summary>
        public frmInputCaracteristiqueProduit(int idProduit, Caracteristique caracteristique, Action action)
        {
            InitializeComponent();

            this.idProduit = idProduit;
            this.caracteristique = caracteristique;
            actionPosee = action;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Creation for a combination; idProduit stays 0 and only combinaison is used.
        /// </summary>
        public frmInputCaracteristiqueProduit(Entites.Produit.Option.Combinaison combinaison, Action action)
        {
            InitializeComponent();

            this.combinaison = combinaison;
            this.actionPosee = action;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Modification of a combination characteristic; combinaison is needed to list its siblings
        /// for reordering and resequencing.
        /// </summary>
        public frmInputCaracteristiqueProduit(Entites.Produit.Option.Combinaison combinaison, Entites.Produit.Option.Combinaison.Caracteristique combinaison_caracteristique, Action action)
        {
            InitializeComponent();

            this.combinaison = combinaison;
            this.combinaison_caracteristique = combinaison_caracteristique;
            this.actionPosee = action;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only switches to English when needed, since the designer texts are already in French.
        /// label5 and the ribbon caption are not translated here.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Characteristic";
                label1.Text = "Please enter the desired characteristic";
                label2.Text = "French";
                label3.Text = "English";
                label4.Text = "Order";
                btnSupprimer.Text = "Delete";
                btnConfirmer.Text = "Save";
                btnAnnuler.Text = "Cancel";
            }
        }

        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);

            // Passes the four input controls to EvenementControle, bound to this form.
            evenementControle.ActiverEntree(new Control[] { txtOptionFr, txtOptionAn, cmbOrdre, cmbCaracteristique });

            // Caractéristique
            List<Entites.Parametre.CaracteristiqueFiltre> caracteristiques = new List<Entites.Parametre.CaracteristiqueFiltre>();

            // The list of available characteristics comes from the local database when online
            // sales are handled by the merchant, and from RegroupementApi otherwise. Both lists
            // are sorted by the name in the current display language.
            if (Singleton.GetInstance.Parametre.EnLigne == Entites.Parametre.VentesEnLigne.parLeMarchand)
            {
                caracteristiques = Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesEtFiltres().OrderBy(c => Langue.IsAnglais() ? c.NomAnglais : c.NomFrancais).ToList();
            }
            else
            {
                caracteristiques = Entites.RegroupementApi.GetLstParametreCaracteristique().OrderBy(c => Langue.IsAnglais() ? c.NomAnglais : c.NomFrancais).ToList();
            }

            // Removes characteristics the product already has, matching IdCaracteristiqueFiltre
            // against IdCaracteristique, so the same one cannot be added twice. The modify modes
            // skip this filter, so the characteristic being edited stays in the list.
            if (actionPosee == Action.creer) // Quand on veut ajouter une caractéristique à un produit
            {
                List<Caracteristique> caracteristiquesProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesParProduit(idProduit);
                caracteristiquesProduit.ForEach(ex => caracteristiques.RemoveAll(c => c.IdCaracteristiqueFiltre == ex.IdCaracteristique));

                // Valeurs à proposer pour les caractéristiques de Rensatix
                Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit);
                // The latest stock record and the product's unit of measure feed the quantity and
                // unit suggestions below.
                Stock stockActuel = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(idProduit);
                Mesure um = Singleton.GetInstance.LstMesures.Find(m => m.Id == produit.uniteMesure);

                // Collection is replaced with an empty string when null so the ToLower call below
                // can run.
                if (produit.Collection == null)
                    produit.Collection = string.Empty;

                couleur = FirstCharToUpper(produit.Couleur.ToLower());
                collection = FirstCharToUpper(produit.Collection.ToLower());
                // Both sides must be positive: Largeur 24 and Longueur 36 give "24 X 36", and
                // either side at 0 gives an empty suggestion.
                dimension = (produit.Largeur > 0 && produit.Longueur > 0) ? $"{produit.Largeur} X {produit.Longueur}" : string.Empty;
                style = FirstCharToUpper(produit.Style.ToLower());
                // A missing or zero weight gives an empty suggestion; otherwise it is the weight
                // followed by a space and UniteMesurePoid.
                poid = (produit.Poid.GetValueOrDefault() > 0) ? $"{produit.Poid} {produit.UniteMesurePoid}" : string.Empty;
                nbreUniteFr = string.Empty;
                nbreUniteAn = string.Empty;
                // ContenantTotal 12 with a unit code "ML" gives "12 Ml" (Code for French, CodeAn
                // for English); a total of 0 gives an empty string.
                qteTotaleFr = (stockActuel.ContenantTotal > 0) ? $"{stockActuel.ContenantTotal} {FirstCharToUpper(um.Code.ToLower())}" : string.Empty;
                qteTotaleAn = (stockActuel.ContenantTotal > 0) ? $"{stockActuel.ContenantTotal} {FirstCharToUpper(um.CodeAn.ToLower())}" : string.Empty;
                // Products sold by the box always suggest the fixed word "Boîte"/"Box"; the others
                // suggest their unit code with only the first letter in capitals.
                umFr = (produit.ControleQuantite == Produit.ControleDeLaQuantite.seVendALaBoite) ? "Boîte" : FirstCharToUpper(um.Code.ToLower());
                umAn = (produit.ControleQuantite == Produit.ControleDeLaQuantite.seVendALaBoite) ? "Box" : FirstCharToUpper(um.CodeAn.ToLower());

                // NbreUnite 6 with a purchase unit described as "CAISSE" gives "6 Caisse". If no
                // UAchat matches, the suggestion is just "6"; when NbreUnite is 0, both values
                // stay empty.
                if (stockActuel.NbreUnite > 0)
                {
                    UAchat ua = Singleton.GetInstance.LstUAchats.Find(u => u.id == produit.IdUniteAchat);
                    nbreUniteFr = stockActuel.NbreUnite.ToString();
                    nbreUniteAn = stockActuel.NbreUnite.ToString();

                    if (ua != null)
                    {
                        nbreUniteFr += $" {FirstCharToUpper(ua.descriptionFr.ToLower())}";
                        nbreUniteAn += $" {FirstCharToUpper(ua.descriptionAn.ToLower())}";
                    }                    
                }
            }
            else if (actionPosee == Action.creerPourCombinaison) // Quand on veut ajouter une caractéristique à une combinaison
            {
                // Same duplicate filter as for products, applied against the characteristics
                // already attached to this combination.
                List<Entites.Produit.Option.Combinaison.Caracteristique> caracteristiquesCombinaison = Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesParCombinaison(combinaison);
                caracteristiquesCombinaison.ForEach(ex => caracteristiques.RemoveAll(c => c.IdCaracteristiqueFiltre == ex.IdCaracteristique));
            }

            // ValueMember and DisplayMember are set before DataSource so the binding uses them
            // from the start. SelectedValue then gives IdCaracteristiqueFiltre, which is read by
            // Convert.ToInt32 on save and assigned in the modify modes. Binding can select the
            // first item and raise SelectedIndexChanged, which is why the suggestion fields above
            // are filled before this point.
            cmbCaracteristique.ValueMember = "IdCaracteristiqueFiltre";
            cmbCaracteristique.DisplayMember = Langue.IsAnglais() ? "NomAnglais" : "NomFrancais";
            cmbCaracteristique.DataSource = caracteristiques;
            caracteristiqueCount = caracteristiques.Count;

            // The order combo and the delete button are hidden in the designer and shown only when
            // an existing row is edited.
            if (actionPosee == Action.modifier || actionPosee == Action.modifierPourCombinaison)
            {
                label4.Visible = true;
                cmbOrdre.Visible = true;
                btnSupprimer.Visible = true;

                if (Langue.IsAnglais())
                    label1.Text = "Modify the selected characteristic";
                else
                    label1.Text = "Modifier la caractéristique sélectionnée";
            }

            if (actionPosee == Action.modifier)
            {
                // Selects and locks the characteristic being edited. The SelectedIndexChanged
                // handler returns early in this mode, so it neither clears nor replaces the names
                // set just below.
                cmbCaracteristique.SelectedValue = caracteristique.IdCaracteristique;
                cmbCaracteristique.Enabled = false;

                txtOptionFr.Text = caracteristique.NomFr;
                txtOptionAn.Text = caracteristique.NomAn;

                List<Caracteristique> caracteristiques3 = Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesParProduit(idProduit);

                // Offers the positions 1 to N, where N is the product's current number of
                // characteristics; with 4 characteristics the choices are 1, 2, 3 and 4, and the
                // current Ordre is preselected.
                for (int i = 1; i <= caracteristiques3.Count; i++)
                {
                    cmbOrdre.Items.Add(i);
                }

                cmbOrdre.SelectedItem = caracteristique.Ordre;
            }
            else if (actionPosee == Action.modifierPourCombinaison)
            {
                cmbCaracteristique.SelectedValue = combinaison_caracteristique.IdCaracteristique;
                cmbCaracteristique.Enabled = false;

                txtOptionFr.Text = combinaison_caracteristique.NomFr;
                txtOptionAn.Text = combinaison_caracteristique.NomAn;

                List<Entites.Produit.Option.Combinaison.Caracteristique> caracteristiques4 = Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesParCombinaison(combinaison);

                // Same 1-to-N position list, counted over the combination's characteristics.
                for (int i = 1; i <= caracteristiques4.Count; i++)
                {
                    cmbOrdre.Items.Add(i);
                }

                cmbOrdre.SelectedItem = combinaison_caracteristique.Ordre;
            }
        }

        /// <summary>
        /// Returns an empty string for null or blank input and otherwise capitalises only the first
        /// character. Callers lowercase the input first, so "BLEU MARINE" becomes "Bleu marine".
        /// </summary>
        private string FirstCharToUpper(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return String.Empty;

            return input[0].ToString().ToUpper() + (input.Length > 1 ? input.Substring(1) : String.Empty);
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            // Fermeture du formulaire
            Close();
        }

        /// <summary>
        /// Validates the input, writes according to actionPosee, then closes the dialog. An early
        /// return on validation keeps the dialog open.
        /// </summary>
        private void btnConfirmer_Click(object sender, EventArgs e)
        {
            string msg;

            // The save is refused only when both fields are blank; a single filled language is
            // accepted.
            if (string.IsNullOrWhiteSpace(txtOptionFr.Text) && string.IsNullOrWhiteSpace(txtOptionAn.Text))
            {
                if (Langue.IsAnglais())
                    msg = "You must enter the French and English value of your characteristic in the fields above";
                else
                    msg = "Vous devez saisir la valeur française et anglaise de votre caractéristique dans les champs ci-haut";

                MessageBox.Show(msg, "Attention");
                txtOptionFr.Focus();
                return;
            }

            if (actionPosee == Action.creer) // Création d'une caractéristique
            {
                // Every query for a product creation goes through one opened Connexion and its
                // MySqlCommande.
                using (Connexion maConnexion = new Connexion(true))
                {
                    maConnexion.MySqlCommande.Connection.Open();

                    Entites.Produit.Caracteristique caracteristiqueResult = new Entites.Produit.Caracteristique(idProduit, Convert.ToInt32(cmbCaracteristique.SelectedValue));
                    caracteristiqueResult.NomFr = txtOptionFr.Text.Trim();
                    caracteristiqueResult.NomAn = txtOptionAn.Text.Trim();
                    // The next free Ordre is read before Insert, so the new characteristic goes to
                    // the end of the product's list.
                    caracteristiqueResult.Ordre = Singleton.GetInstance.GetDatabase2.GetProduit.GetProchainOrdreCaracteristique(maConnexion.MySqlCommande, idProduit);
                    caracteristiqueResult.Insert(maConnexion.MySqlCommande);

                    // S'il y a au moins une combinaison
                    if (Singleton.GetInstance.GetDatabase2.GetProduit.GetNbreCombinaisonsParProduit(maConnexion.MySqlCommande, idProduit) > 0)
                    {
                        if (Langue.IsAnglais())
                            msg = "Would you like to add this feature to the product combinations ?";
                        else
                            msg = "Désirez-vous ajouter cette caractéristique aux combinaisons du produit ?";

                        // Doit ajouter la caractéristique aux combinaisons?
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            this.Cursor = Cursors.AppStarting;

                            // Reccueille les combinaisons du produit à l'étude
                            foreach (Entites.Produit.Option.Combinaison comb in Singleton.GetInstance.GetDatabase2.GetProduit.GetCombinaisonsParProduit(maConnexion.MySqlCommande, idProduit))
                            {
                                // Définition de la caractéristique pour l'objet combinaison en cours d'analyse
                                Entites.Produit.Option.Combinaison.Caracteristique combCaracteristique = new Entites.Produit.Option.Combinaison.Caracteristique(comb.IdSousOption01, comb.IdSousOption02, comb.IdSousOption03, caracteristiqueResult.IdCaracteristique);

                                // La combinaison en cours d'analyse ne possède pas encore cette caractéristique
                                if (!combCaracteristique.Exist(maConnexion.MySqlCommande))
                                {
                                    combCaracteristique.NomFr = caracteristiqueResult.NomFr;
                                    combCaracteristique.NomAn = caracteristiqueResult.NomAn;
                                    combCaracteristique.Ordre = Singleton.GetInstance.GetDatabase2.GetProduit.GetProchainOrdreCaracteristiquePourCombinaison(maConnexion.MySqlCommande, comb);
                                    combCaracteristique.Insert(maConnexion.MySqlCommande);
                                }
                            }


                            this.Cursor = Cursors.Default;
                        }
                    }

                    maConnexion.MySqlCommande.Connection.Close();
                }
            }
            else if (actionPosee == Action.modifier) // Modification d'une caractéristique
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    maConnexion.MySqlCommande.Connection.Open();

                    caracteristique.NomFr = txtOptionFr.Text.Trim();
                    caracteristique.NomAn = txtOptionAn.Text.Trim();
                    caracteristique.Update(maConnexion.MySqlCommande);

                    // Si l'ordre à changé
                    if (caracteristique.Ordre != (int)cmbOrdre.SelectedItem)
                    {
                        List<Caracteristique> caracteristiquesProduit = Singleton.GetInstance.GetDatabase2.GetProduit.GetCaracteristiquesParProduit(maConnexion.MySqlCommande, idProduit);

                        // On remonte l'ordre de la caractéristique
                        if ((int)cmbOrdre.SelectedItem < caracteristique.Ordre)
                        {
                            foreach (Caracteristique cara in caracteristiquesProduit.FindAll(o => o.Ordre >= (int)cmbOrdre.SelectedItem && o.Ordre < caracteristique.Ordre))
                            {
                                cara.UpdateOrdre(maConnexion.MySqlCommande, (cara.Ordre + 1));
                            }
                        }
                        // On descend l'ordre de la caractéristique
                        else if ((int)cmbOrdre.SelectedItem > caracteristique.Ordre)
                        {
                            foreach (Caracteristique cara in caracteristiquesProduit.FindAll(o => o.Ordre > caracteristique.Ordre && o.Ordre <= (int)cmbOrdre.SelectedItem))
                            {
                                cara.UpdateOrdre(maConnexion.MySqlCommande, (cara.Ordre - 1));
                            }
                        }

                        caracteristique.UpdateOrdre(maConnexion.MySqlCommande, (int)cmbOrdre.SelectedItem);
                    }

                    // S'il y a au moins une combinaison
                    if (Singleton.GetInstance.GetDatabase2.GetProduit.GetNbreCombinaisonsParProduit(maConnexion.MySqlCommande, idProduit) > 0)
                    {
                        if (Langue.IsAnglais())
                            msg = "Do you want to apply the change to product combinations ?";
                        else
                            msg = "Désirez-vous appliquer la modification aux combinaisons du produit ?";

                        // Doit appliquer la modification aux combinaisons?
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            this.Cursor = Cursors.AppStarting;

                            // Reccueille les combinaisons du produit à l'étude
                            foreach (Entites.Produit.Option.Combinaison comb in Singleton.GetInstance.GetDatabase2.GetProduit.GetCombinaisonsParProduit(maConnexion.MySqlCommande, idProduit))
                            {
                                // Définition de la caractéristique pour l'objet combinaison en cours d'analyse
                                Entites.Produit.Option.Combinaison.Caracteristique combCaracteristique = new Entites.Produit.Option.Combinaison.Caracteristique(comb.IdSousOption01, comb.IdSousOption02, comb.IdSousOption03, caracteristique.IdCaracteristique);
                                combCaracteristique.NomFr = caracteristique.NomFr;
                                combCaracteristique.NomAn = caracteristique.NomAn;
                                combCaracteristique.Update(maConnexion.MySqlCommande);
                            }


                            this.Cursor = Cursors.Default;
                        }
                    }

                    maConnexion.MySqlCommande.Connection.Close();
                }
            }
            else if (actionPosee == Action.creerPourCombinaison) // Création d'une caractéristique pour combinaison
            {
                // Combination creation works without a shared Connexion, through GetDatabase and
                // the parameterless Insert and Update calls. The new row gets the next Ordre
                // within this combination.
                Entites.Produit.Option.Combinaison.Caracteristique caracteristiqueResult = new Entites.Produit.Option.Combinaison.Caracteristique(combinaison.IdSousOption01, combinaison.IdSousOption02, combinaison.IdSousOption03, Convert.ToInt32(cmbCaracteristique.SelectedValue));
                caracteristiqueResult.NomFr = txtOptionFr.Text.Trim();
                caracteristiqueResult.NomAn = txtOptionAn.Text.Trim();
                caracteristiqueResult.Ordre = Singleton.GetInstance.GetDatabase.GetProduit.GetProchainOrdreCaracteristiquePourCombinaison(combinaison);

                caracteristiqueResult.Insert();
            }
            else if (actionPosee == Action.modifierPourCombinaison) // Modification d'une caractéristique pour combinaison
            {
                combinaison_caracteristique.NomFr = txtOptionFr.Text.Trim();
                combinaison_caracteristique.NomAn = txtOptionAn.Text.Trim();
                combinaison_caracteristique.Update();

                // Si l'ordre à changé
                if (combinaison_caracteristique.Ordre != (int)cmbOrdre.SelectedItem)
                {
                    // Same gap-free shifting as for products, limited to the characteristics of
                    // this combination.
                    List<Entites.Produit.Option.Combinaison.Caracteristique> caracteristiquesCombinaison = Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesParCombinaison(combinaison);

                    // On remonte l'ordre de la caractéristique
                    if ((int)cmbOrdre.SelectedItem < combinaison_caracteristique.Ordre)
                    {
                        foreach (Entites.Produit.Option.Combinaison.Caracteristique cara in caracteristiquesCombinaison.FindAll(o => o.Ordre >= (int)cmbOrdre.SelectedItem && o.Ordre < combinaison_caracteristique.Ordre))
                        {
                            cara.UpdateOrdre(cara.Ordre + 1);
                        }
                    }
                    // On descend l'ordre de la caractéristique
                    else if ((int)cmbOrdre.SelectedItem > combinaison_caracteristique.Ordre)
                    {
                        foreach (Entites.Produit.Option.Combinaison.Caracteristique cara in caracteristiquesCombinaison.FindAll(o => o.Ordre > combinaison_caracteristique.Ordre && o.Ordre <= (int)cmbOrdre.SelectedItem))
                        {
                            cara.UpdateOrdre(cara.Ordre - 1);
                        }
                    }

                    combinaison_caracteristique.UpdateOrdre((int)cmbOrdre.SelectedItem);
                }
            }

            // Fermeture du formulaire
            Close();
        }

        /// <summary>
        /// Deletes only in the modify modes; in the create modes the button stays hidden and the
        /// handler just closes the dialog. Answering No returns before the Close call, so the
        /// dialog stays open.
        /// </summary>
        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (actionPosee == Action.modifier)
            {
                string msg;

                if (Langue.IsAnglais())
                    msg = "Do you want to remove the characteristic " + caracteristique.NomAn + " ?";
                else
                    msg = "Désirez-vous supprimer la caractéristique " + caracteristique.NomFr + " ?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    return;

                caracteristique.Delete();
                // After the delete, the product's remaining characteristics are resequenced
                // through ResequencerOrdreCaracteristique, using idProduit.
                Singleton.GetInstance.GetDatabase.GetProduit.ResequencerOrdreCaracteristique(idProduit);
            }
            else if (actionPosee == Action.modifierPourCombinaison)
            {
                string msg;

                if (Langue.IsAnglais())
                    msg = "Do you want to remove the characteristic " + combinaison_caracteristique.NomAn + " ?";
                else
                    msg = "Désirez-vous supprimer la caractéristique " + combinaison_caracteristique.NomFr + " ?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    return;

                combinaison_caracteristique.Delete();
                Singleton.GetInstance.GetDatabase.GetProduit.ResequencerOrdreCombinaisonCaracteristique(combinaison);
            }

            // Fermeture du formulaire
            Close();
        }

        /// <summary>
        /// Reloads the autocomplete lists and the suggested value for the new selection. It returns
        /// early in the modify modes, where the combo is locked and the saved names must be kept.
        /// It also returns when nothing is selected, such as an empty list.
        /// </summary>
        private void cmbCaracteristique_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (actionPosee == Action.modifier || actionPosee == Action.modifierPourCombinaison)
                return;

            if (cmbCaracteristique.SelectedValue == null)
                return;

            // Collecte les options disponibles pour cette caractérisque
            txtOptionFr.AutoCompleteCustomSource = null;
            txtOptionAn.AutoCompleteCustomSource = null;

            Entites.Parametre.CaracteristiqueFiltre caracteristiqueFiltre = (Entites.Parametre.CaracteristiqueFiltre)cmbCaracteristique.SelectedItem;

            txtOptionFr.AutoCompleteCustomSource.AddRange(Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiqueCustomSourceFr(caracteristiqueFiltre.IdCaracteristiqueFiltre));
            txtOptionAn.AutoCompleteCustomSource.AddRange(Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiqueCustomSourceAn(caracteristiqueFiltre.IdCaracteristiqueFiltre));

            // Clears any value typed or suggested for the previous selection before a new
            // suggestion is applied.
            txtOptionFr.ResetText();
            txtOptionAn.ResetText();

            // Propose automatiquement la valeur de la caractéristique en lien avec Rensatix
            if (actionPosee == Action.creer && caracteristiqueFiltre.CaracteristiqueDeRensatix != Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.na)
            {
                switch (caracteristiqueFiltre.CaracteristiqueDeRensatix)
                {
                    case Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.collection:
                        txtOptionFr.Text = collection.Trim();
                        txtOptionAn.Text = collection.Trim();
                        break;
                    case Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.couleur:
                        txtOptionFr.Text = couleur.Trim();
                        txtOptionAn.Text = couleur.Trim();
                        break;
                    case Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.dimension:
                        txtOptionFr.Text = dimension.Trim();
                        txtOptionAn.Text = dimension.Trim();
                        break;                    
                    case Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.nbreUniteParEmballage:
                        txtOptionFr.Text = nbreUniteFr.Trim();
                        txtOptionAn.Text = nbreUniteAn.Trim();
                        break;
                    case Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.poid:
                        txtOptionFr.Text = poid.Trim();
                        txtOptionAn.Text = poid.Trim();
                        break;
                    case Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.QteTotalParEmballage:
                        txtOptionFr.Text = qteTotaleFr.Trim();
                        txtOptionAn.Text = qteTotaleAn.Trim();
                        break;
                    case Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.style:
                        txtOptionFr.Text = style.Trim();
                        txtOptionAn.Text = style.Trim();
                        break;                    
                    case Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.uniteDeVente:
                        txtOptionFr.Text = umFr.Trim();
                        txtOptionAn.Text = umAn.Trim();
                        break;
                }
            }
        }

        /// <summary>
        /// Runs once the dialog is shown. When no characteristic is left, it warns and closes right
        /// away; in the modify modes the list is not filtered, so this only happens when the source
        /// list itself is empty.
        /// </summary>
        private void frmInputCaracteristiqueProduit_Shown(object sender, EventArgs e)
        {
            if (caracteristiqueCount <= 0)
            {
                string msg = "Il n'existe plus aucune caractéristique pouvant être ajouté pour ce produit";

                if (Langue.IsAnglais())
                    msg = "There are no more characteristic that can be added for this product";

                MessageBox.Show(msg, "Attention");
                Close();
            }
        }
    }
}
