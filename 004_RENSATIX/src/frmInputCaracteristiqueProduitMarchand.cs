/*
 * Runs a dialog that creates, edits or deletes one characteristic (a filter entry with French and
 * English text and a numbered position). The characteristic belongs either to an approved merchant
 * product or to an option combination. The constructor fixes the mode through Action, and
 * Chargement then lists the filters that can be chosen, drops the ones already attached, and fills
 * the fields and the position list when editing. When a filter is picked in a create mode, its
 * autocomplete suggestions are loaded, and in product creation its text is pre-filled from values
 * worked out during loading. Enregistrer inserts or updates the record through one shared command
 * and shifts the neighbouring positions when the position changes. Supprimer deletes the record
 * and renumbers the rest, and every finished path closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using MySqlConnector;

namespace RENSATIX
{
    /// <summary>
    /// Every constructor sets actionPosee before calling Chargement, because loading, saving,
    /// deleting and the selection handler all branch on it.
    /// </summary>
    public class frmInputCaracteristiqueProduitMarchand : QRibbonForm
    {
        /// <summary>
        /// The creer/modifier pair works on a product through idProduitMarchand and
        /// caracteristique. The PourCombinaison pair works on combinaison and
        /// combinaison_caracteristique. Each mode reads only the fields its own constructor sets.
        /// </summary>
        public enum Action { creer, modifier, creerPourCombinaison, modifierPourCombinaison };
        /// <summary>
        /// Used only in the two product modes; it scopes the lookups, the next-position query and
        /// the renumbering after a delete.
        /// </summary>
        private int idProduitMarchand;
        /// <summary>
        /// Read only by the creer branch of Chargement, to load the stock row that supplies
        /// packaging and quantity values.
        /// </summary>
        private int idProduitMarchandStock;
        /// <summary>
        /// Set only by the second constructor. Modifier mode reads it while loading, saving and
        /// deleting, so it must be passed in for that mode.
        /// </summary>
        private Solvaria_Regroupement.ProduitMarchand.Caracteristique caracteristique;
        private Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison;
        /// <summary>
        /// Set only by the fourth constructor, and required by modifierPourCombinaison in the same
        /// way caracteristique is required by modifier.
        /// </summary>
        private Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique combinaison_caracteristique;
        Action actionPosee;
        /// <summary>
        /// Number of selectable filters left after removing the attached ones; the Shown handler
        /// closes the form when it is zero. In modify modes nothing is removed, so it equals the
        /// full list size.
        /// </summary>
        int caracteristiqueCount;

        // INFORMATION CONTENUE DANS SOLVARIA
        string couleur;
        /// <summary>
        /// These pre-fill values are computed only in the creer branch of Chargement and stay null
        /// in every other mode. The selection handler reads them only when the action is creer.
        /// </summary>
        string collection;
        string dimension;
        string style;
        string poid;
        string nbreUniteFr;
        string nbreUniteAn;
        string qteTotaleFr;
        string qteTotaleAn;
        string umFr;
        string umAn;

        private QRibbonCaption qRibbonCaption1;
        private QButton btnSupprimer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbOrdre;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtOptionAn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOptionFr;
        private QButton btnAnnuler;
        private QButton btnConfirmer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbCaracteristique;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Holds designer components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Used for creer: there is no existing characteristic, only the product and stock ids.
        /// </summary>
        public frmInputCaracteristiqueProduitMarchand(int idProduit_Marchand, int idproduitmarchand_stock, Action action)
        {
            // Controls must exist before Chargement binds and fills them.
            InitializeComponent();
            idProduitMarchand = idProduit_Marchand;
            idProduitMarchandStock = idproduitmarchand_stock;
            actionPosee = action;
            Chargement();
        }
        /// <summary>
        /// Used for modifier; the given characteristic supplies the filter id, both texts and the
        /// current position.
        /// </summary>
        public frmInputCaracteristiqueProduitMarchand(int idProduit_Marchand, int idproduitmarchand_stock, Solvaria_Regroupement.ProduitMarchand.Caracteristique caracteristique, Action action)
        {
            InitializeComponent();
            idProduitMarchand = idProduit_Marchand;
            idProduitMarchandStock = idproduitmarchand_stock;
            this.caracteristique = caracteristique;
            actionPosee = action;
            Chargement();
        }
        /// <summary>
        /// Used for creerPourCombinaison. The product ids stay zero because the combination's three
        /// sub-option ids identify the target.
        /// </summary>
        public frmInputCaracteristiqueProduitMarchand(Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison, Action action)
        {
            InitializeComponent();
            this.combinaison = combinaison;
            actionPosee = action;
            Chargement();
        }
        /// <summary>
        /// Used for modifierPourCombinaison; both the combination and its existing characteristic
        /// are needed to reload and reorder siblings.
        /// </summary>
        public frmInputCaracteristiqueProduitMarchand(Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison, Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique combinaison_caracteristique, Action action)
        {
            InitializeComponent();
            this.combinaison = combinaison;
            this.combinaison_caracteristique = combinaison_caracteristique;
            actionPosee = action;
            Chargement();
        }
        /// <summary>
        /// Loads the filter list, removes duplicates for create modes, computes pre-fill text for
        /// product creation, binds the combo, and for modify modes shows the position and delete
        /// controls and fills them from the existing record.
        /// </summary>
        void Chargement()
        {
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(new System.Windows.Forms.Control[] { txtOptionFr, txtOptionAn, cmbOrdre, cmbCaracteristique });

            List<CaracteristiqueFiltre> caracteristiques = new List<CaracteristiqueFiltre>();

            // The filter catalogue comes from the local database when online sales are run by the
            // merchant, and from RegroupementApi otherwise. Either way it is sorted by name in the
            // interface language.
            if (Singleton.GetInstance.Parametre.EnLigne == VentesEnLigne.parLeMarchand)
                caracteristiques = Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesEtFiltres().OrderBy(c => Langue.IsAnglais() ? c.NomAnglais : c.NomFrancais).ToList();
            else
                caracteristiques = RegroupementApi.GetLstParametreCaracteristique().OrderBy(c => Langue.IsAnglais() ? c.NomAnglais : c.NomFrancais).ToList();


            // A single connection serves all the reads below and is disposed when loading ends.
            using (MySqlConnection cnn = new MySqlConnection(Util.GetConnectionString(null, true, null)))
            {
                if (actionPosee == Action.creer)
                {
                    // Information provenant des futures caracteristiques lorsqu'on informe que le produit a
                    // ete approuve. Cette action demande un comité, alors on a besoin de produire une table tampon
                    // dans laquelle on sauvegarde les informations
                    List<Solvaria_Regroupement.ProduitMarchand.Caracteristique> lstcaracteristique = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetCaracteristiquesParProduitApprouve(cnn, idProduitMarchand);
                    // Removes every filter the approved product already uses, so the same filter
                    // can't be added twice. For example, if filters 3 and 7 are attached, both
                    // disappear from the combo.
                    lstcaracteristique.ForEach(ex => caracteristiques.RemoveAll(c => c.IdCaracteristiqueFiltre == ex.IdCaracteristiqueFiltre));

                    // The approved product and its stock row feed the pre-fill strings built
                    // below.
                    Solvaria_Regroupement.ProduitMarchand produitApprouve = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitApprouve(cnn, idProduitMarchand);
                    Solvaria_Regroupement.ProduitMarchand.Stock stock = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitApprouveStock(cnn, idProduitMarchandStock);

                    // Each text is lower-cased, then its first letter is capitalised; null becomes
                    // empty. "ROUGE FONCE" becomes "Rouge fonce". Below, dimension needs both
                    // sides above zero (30 and 60 give "30 X 60"), and weight needs a positive
                    // value followed by its unit.
                    couleur = FirstCharToUpper(produitApprouve.Couleur == null ? string.Empty : produitApprouve.Couleur.ToLower());

                    // Collection
                    if (!string.IsNullOrWhiteSpace(produitApprouve.Collection))
                        collection = FirstCharToUpper(produitApprouve.Collection.ToLower());
                    else
                        collection = string.Empty;

                    // Dimension
                    dimension = ((produitApprouve.Largeur ?? 0) > 0) && ((produitApprouve.Longueur ?? 0) > 0) ? string.Format("{0} X {1}", produitApprouve.Largeur ?? 0, produitApprouve.Longueur ?? 0) : string.Empty;

                    // Style
                    style = FirstCharToUpper(produitApprouve.Style != null ? produitApprouve.Style.ToLower() : string.Empty);

                    // Poids
                    poid = (produitApprouve.Poid ?? 0) > 0 ? string.Format("{0} {1}", produitApprouve.Poid ?? 0, produitApprouve.UmPoid == null ? string.Empty : produitApprouve.UmPoid.ToString()) : string.Empty;
                    // Nbre unite par emballage / qte total par embalalage / unite de vente
                    nbreUniteFr = string.Empty;
                    // Starts empty so the packaging text is never null when the stock has no unit
                    // count.
                    nbreUniteAn = string.Empty;
                    // Only a positive container total produces text. A total of 12 with unit code
                    // "KG" gives "12 Kg" in French, and the English line does the same with the
                    // English code.
                    qteTotaleFr = (stock.ContenantTotal ?? 0) > 0 ? string.Format("{0} {1}", stock.ContenantTotal ?? 0, FirstCharToUpper(produitApprouve.UmCodeFr == null ? string.Empty : produitApprouve.UmCodeFr.ToLower())) : string.Empty;
                    qteTotaleAn = (stock.ContenantTotal ?? 0) > 0 ? string.Format("{0} {1}", stock.ContenantTotal ?? 0, FirstCharToUpper(produitApprouve.UmCodeAn == null ? string.Empty : produitApprouve.UmCodeAn.ToLower())) : string.Empty;
                    // A product sold by the box shows "Boîte"/"Box"; any other product shows its
                    // unit code, capitalised.
                    umFr = produitApprouve.ControleQuantiteVendue == RENSATIX.Entites.Produit.ControleDeLaQuantite.seVendALaBoite ? "Boîte" : FirstCharToUpper(produitApprouve.UmCodeFr == null ? string.Empty : produitApprouve.UmCodeFr.ToLower());
                    umAn = produitApprouve.ControleQuantiteVendue == RENSATIX.Entites.Produit.ControleDeLaQuantite.seVendALaBoite ? "Box" : FirstCharToUpper(produitApprouve.UmCodeAn == null ? string.Empty : produitApprouve.UmCodeAn.ToLower());

                    // The count and packaging name are joined only when NbreUnite is positive: 6
                    // with "CAISSE" gives "6 Caisse". A null packaging name leaves "6 ", and the
                    // trailing space is trimmed when the text is pre-filled.
                    if ((stock.NbreUnite ?? 0) > 0)
                    {
                        nbreUniteFr = (stock.NbreUnite ?? 0).ToString();
                        nbreUniteAn = (stock.NbreUnite ?? 0).ToString();

                        nbreUniteFr += " " + FirstCharToUpper(produitApprouve.EmballageFr == null ? string.Empty : produitApprouve.EmballageFr.ToLower());
                        nbreUniteAn += " " + FirstCharToUpper(produitApprouve.EmballageAn == null ? string.Empty : produitApprouve.EmballageAn.ToLower());
                    }
                }
                else if (actionPosee == Action.creerPourCombinaison)
                {
                    // For combinations, attached filters are found by the three sub-option ids and
                    // removed the same way.
                    List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique> lstcaracteristique = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetCaracteristiqueParCombinaisonApprouve(cnn, combinaison.IdMarchandSousOption01, combinaison.IdMarchandSousOption02, combinaison.IdMarchandSousOption03);
                    lstcaracteristique.ForEach(ex => caracteristiques.RemoveAll(c => c.IdCaracteristiqueFiltre == ex.IdCaracteristiqueFiltre));
                }

                // The value is the filter id; the displayed text follows the interface language.
                cmbCaracteristique.ValueMember = "IdCaracteristiqueFiltre";
                cmbCaracteristique.DisplayMember = Langue.IsAnglais() ? "NomAnglais" : "NomFrancais";
                // The creer branch runs before this binding, so any SelectedIndexChanged raised
                // here finds the pre-fill fields already set.
                cmbCaracteristique.DataSource = caracteristiques;
                caracteristiqueCount = caracteristiques.Count;

                // The designer hides the position label, its combo and the delete button; only the
                // modify modes reveal them.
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


                // The combo holds the full list in modify mode, so the existing filter id can be
                // selected; the combo is then locked so only the texts and the position can
                // change.
                if (actionPosee == Action.modifier)
                {
                    cmbCaracteristique.SelectedValue = caracteristique.IdCaracteristiqueFiltre;
                    cmbCaracteristique.Enabled = false;
                    txtOptionFr.Text = caracteristique.NomFr;
                    txtOptionAn.Text = caracteristique.NomAn;

                    List<Solvaria_Regroupement.ProduitMarchand.Caracteristique> lsttotalcaracteristique =
                        Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetCaracteristiquesParProduitApprouve(cnn, idProduitMarchand);

                    // Offers positions 1 through N, where N is the product's current
                    // characteristic count. Four characteristics give 1, 2, 3 and 4.
                    for (int i = 1; i <= lsttotalcaracteristique.Count; i++)
                    {
                        cmbOrdre.Items.Add(i);
                    }

                    // Selects the item equal to the record's current position; a match exists only
                    // when Ordre lies within 1..N.
                    cmbOrdre.SelectedItem = caracteristique.Ordre;
                }
                else if (actionPosee == Action.modifierPourCombinaison)
                {
                    // Same setup as product editing, but the sibling list and its count come from
                    // the combination's sub-option ids.
                    cmbCaracteristique.SelectedValue = combinaison_caracteristique.IdCaracteristiqueFiltre;
                    cmbCaracteristique.Enabled = false;
                    txtOptionFr.Text = combinaison_caracteristique.NomFr;
                    txtOptionAn.Text = combinaison_caracteristique.NomAn;

                    List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique> lsttotalcaracteristique =
                        Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetCaracteristiqueParCombinaisonApprouve(cnn, combinaison.IdMarchandSousOption01, combinaison.IdMarchandSousOption02, combinaison.IdMarchandSousOption03);

                    for (int i = 1; i <= lsttotalcaracteristique.Count; i++)
                    {
                        cmbOrdre.Items.Add(i);
                    }

                    cmbOrdre.SelectedItem = combinaison_caracteristique.Ordre;
                }
            }
        }

        /// <summary>
        /// Returns empty for null, empty or whitespace-only input. Otherwise it upper-cases the
        /// first character and keeps the rest as is: "bleu" gives "Bleu" and "x" gives "X".
        /// </summary>
        string FirstCharToUpper(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return string.Empty;

            return input[0].ToString().ToUpper() + (input.Length > 1 ? input.Substring(1) : string.Empty);
        }

        void btnAnnuler_Click(object sender, EventArgs e)
        {
            // Closes without writing anything.
            Close();
        }

        /// <summary>
        /// Writes according to actionPosee on one command opened here, then closes the connection
        /// and the form.
        /// </summary>
        void btnConfirmer_Click(object sender, EventArgs e)
        {
            // Saving goes ahead as long as at least one of the two fields has non-blank text. When
            // both are blank, a warning appears, the French field gets focus and the form stays
            // open.
            if (string.IsNullOrWhiteSpace(txtOptionFr.Text) && string.IsNullOrWhiteSpace(txtOptionAn.Text))
            {
                string msg = "Vous devez saisir la valeur française et anglaise de votre caractéristique dans les champs ci-haut";

                if (Langue.IsAnglais())
                    msg = "You must enter the French and English value of your characteristic in the fields above";

                MessageBox.Show(msg, "Attention");
                txtOptionFr.Focus();
            }
            else
            {
                // Every write in the switch goes through this one open command; it is closed and
                // disposed after the switch.
                Connexion connexion = new Connexion(true);
                connexion.MySqlCommande.Connection.Open();
                MySqlCommand cmd = connexion.MySqlCommande;

                switch (actionPosee)
                {
                    case Action.creer:
                        {
                            Solvaria_Regroupement.ProduitMarchand.Caracteristique caracteristique = new Solvaria_Regroupement.ProduitMarchand.Caracteristique();
                            caracteristique.IdProduitMarchand = idProduitMarchand;
                            caracteristique.IdCaracteristiqueFiltre = Convert.ToInt32(cmbCaracteristique.SelectedValue);
                            caracteristique.NomFr = txtOptionFr.Text.Trim();
                            caracteristique.NomAn = txtOptionAn.Text.Trim();
                            // The position is taken from the database through the same command
                            // before the insert, so the new record goes after the existing ones.
                            caracteristique.Ordre = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProchainOrdreCaracteristiqueApprouve(cmd, idProduitMarchand);

                            caracteristique.InsertApprouve(cmd);
                            break;
                        }
                    // The texts are updated first; the position is handled afterwards, only when
                    // the chosen position differs from the stored one.
                    case Action.modifier:
                        {
                            caracteristique.NomFr = txtOptionFr.Text.Trim();
                            caracteristique.NomAn = txtOptionAn.Text.Trim();

                            caracteristique.UpdateApprouve(cmd);

                            if (caracteristique.Ordre != (int)cmbOrdre.SelectedItem)
                            {
                                // This second connection is used only to read the sibling list;
                                // every position update goes through cmd.
                                using (IDbConnection cnn = new MySqlConnection(Util.GetConnectionString(null, true, null)))
                                {
                                    List<Solvaria_Regroupement.ProduitMarchand.Caracteristique> lsttotalcaracteristique = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetCaracteristiquesParProduitApprouve(cnn, idProduitMarchand);

                                    if ((int)cmbOrdre.SelectedItem < caracteristique.Ordre)
                                    {
                                        foreach (Solvaria_Regroupement.ProduitMarchand.Caracteristique maj in lsttotalcaracteristique.FindAll(o => o.Ordre >= (int)cmbOrdre.SelectedItem && o.Ordre < caracteristique.Ordre))
                                        {
                                            maj.UpdateOrdreApprouve(cmd, maj.Ordre + 1);
                                        }
                                    }
                                    else if ((int)cmbOrdre.SelectedItem > caracteristique.Ordre)
                                    {
                                        foreach (Solvaria_Regroupement.ProduitMarchand.Caracteristique maj in lsttotalcaracteristique.FindAll(o => o.Ordre > caracteristique.Ordre && o.Ordre <= (int)cmbOrdre.SelectedItem))
                                        {
                                            maj.UpdateOrdreApprouve(cmd, maj.Ordre - 1);
                                        }
                                    }

                                    // Set last, after the neighbours have moved, so the target
                                    // position is already free.
                                    caracteristique.UpdateOrdreApprouve(cmd, (int)cmbOrdre.SelectedItem);
                                }
                            }
                            break;
                        }
                    case Action.creerPourCombinaison:
                        {
                            Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique caracteristique = new Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique();
                            // Copying the combination's three sub-option ids is what links the new
                            // record to that combination.
                            caracteristique.IdMarchandSousOption01 = combinaison.IdMarchandSousOption01;
                            caracteristique.IdMarchandSousOption02 = combinaison.IdMarchandSousOption02;
                            caracteristique.IdMarchandSousOption03 = combinaison.IdMarchandSousOption03;
                            caracteristique.IdCaracteristiqueFiltre = Convert.ToInt32(cmbCaracteristique.SelectedValue);
                            caracteristique.NomFr = txtOptionFr.Text.Trim();
                            caracteristique.NomAn = txtOptionAn.Text.Trim();
                            // The next position is computed within this combination only.
                            caracteristique.Ordre = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProchainOrdreCaracteristiquePourCombinaisonApprouve(cmd, combinaison);

                            caracteristique.InsertApprouve(cmd);
                            break;
                        }
                    case Action.modifierPourCombinaison:
                        {
                            combinaison_caracteristique.NomFr = txtOptionFr.Text.Trim();
                            combinaison_caracteristique.NomAn = txtOptionAn.Text.Trim();

                            combinaison_caracteristique.UpdateApprouve(cmd);

                            // The same shift-then-set reordering as product editing, applied to
                            // the combination's siblings.
                            if (combinaison_caracteristique.Ordre != (int)cmbOrdre.SelectedItem)
                            {
                                using (IDbConnection cnn = new MySqlConnection(Util.GetConnectionString(null, true, null)))
                                {
                                    List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique> lsttotalcaracteristique = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetCaracteristiqueParCombinaisonApprouve(cnn, combinaison.IdMarchandSousOption01, combinaison.IdMarchandSousOption02, combinaison.IdMarchandSousOption03);

                                    if ((int)cmbOrdre.SelectedItem < combinaison_caracteristique.Ordre)
                                    {
                                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique maj in lsttotalcaracteristique.FindAll(o => o.Ordre >= (int)cmbOrdre.SelectedItem && o.Ordre < combinaison_caracteristique.Ordre))
                                        {
                                            maj.UpdateOrdreApprouve(cmd, maj.Ordre + 1);
                                        }
                                    }
                                    else if ((int)cmbOrdre.SelectedItem > combinaison_caracteristique.Ordre)
                                    {
                                        foreach (Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique maj in lsttotalcaracteristique.FindAll(o => o.Ordre > combinaison_caracteristique.Ordre && o.Ordre <= (int)cmbOrdre.SelectedItem))
                                        {
                                            maj.UpdateOrdreApprouve(cmd, maj.Ordre - 1);
                                        }
                                    }

                                    combinaison_caracteristique.UpdateOrdreApprouve(cmd, (int)cmbOrdre.SelectedItem);
                                }
                            }
                            break;
                        }
                }


                // Runs only after the switch finishes; the form closes once the writes are done.
                connexion.MySqlCommande.Connection.Close();
                connexion.Dispose();
                Close();
            }
        }

        /// <summary>
        /// Available only in modify modes, since the button stays hidden otherwise. The user must
        /// confirm with the name in the interface language, and answering No returns with the form
        /// open.
        /// </summary>
        void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (actionPosee == Action.modifier)
            {
                string msg = "Désirez-vous supprimer la caractéristique " + caracteristique.NomFr + " ?";

                if (Langue.IsAnglais())
                    msg = "Do you want to remove the characteristic " + caracteristique.NomAn + " ?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                Connexion connexion = new Connexion(true);
                connexion.MySqlCommande.Connection.Open();
                MySqlCommand cmd = connexion.MySqlCommande;

                // The delete comes first, so the renumbering call on the same command runs against
                // the remaining records.
                caracteristique.DeleteApprouve(cmd);
                Singleton.GetInstance.GetDatabase2.GetSolvaRia.ResequencerOrdreCaracteristiqueApprouve(cmd, idProduitMarchand);

                connexion.MySqlCommande.Connection.Close();
                connexion.Dispose();
            }
            else if (actionPosee == Action.modifierPourCombinaison)
            {
                string msg = "Désirez-vous supprimer la caractéristique " + combinaison_caracteristique.NomFr + " ?";

                if (Langue.IsAnglais())
                    msg = "Do you want to remove the characteristic " + combinaison_caracteristique.NomAn + " ?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                Connexion connexion = new Connexion(true);
                connexion.MySqlCommande.Connection.Open();
                MySqlCommand cmd = connexion.MySqlCommande;

                combinaison_caracteristique.DeleteApprouve(cmd);
                // The combination is passed so the renumbering covers only that combination's
                // characteristics.
                Singleton.GetInstance.GetDatabase2.GetSolvaRia.ResequencerOrdreCombinaisonCaracteristiqueApprouve(cmd, combinaison);

                connexion.MySqlCommande.Connection.Close();
                connexion.Dispose();
            }
            // Reached after a confirmed delete and closes the form.
            Close();
        }

        /// <summary>
        /// Loads autocomplete suggestions for the chosen filter, clears both text fields and, in
        /// product creation, pre-fills them from the approved product.
        /// </summary>
        void cmbCaracteristique_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Modify modes return here so the text loaded from the existing record isn't wiped.
            if (actionPosee == Action.modifier || actionPosee == Action.modifierPourCombinaison)
                return;
            // Guards against events raised while there is no selection, such as an empty list
            // during binding.
            if (cmbCaracteristique.SelectedValue == null) return;

            // Setting null drops the previous filter's suggestions; the getter then supplies an
            // empty collection for AddRange.
            txtOptionFr.AutoCompleteCustomSource = null;
            txtOptionAn.AutoCompleteCustomSource = null;

            CaracteristiqueFiltre caracteristique = (CaracteristiqueFiltre)cmbCaracteristique.SelectedItem;

            Connexion connexion = new Connexion(true);
            connexion.MySqlCommande.Connection.Open();
            MySqlCommand cmd = connexion.MySqlCommande;

            // Suggestions come per language for the chosen filter id, fetched on a short-lived
            // connection.
            txtOptionFr.AutoCompleteCustomSource.AddRange(Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetCaracteristiqueCustomSourceFr(cmd, caracteristique.IdCaracteristiqueFiltre));
            txtOptionAn.AutoCompleteCustomSource.AddRange(Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetCaracteristiqueCustomSourceAn(cmd, caracteristique.IdCaracteristiqueFiltre));

            connexion.MySqlCommande.Connection.Close();
            connexion.Dispose();

            // Clears any text from the previous selection before a possible pre-fill.
            txtOptionFr.ResetText();
            txtOptionAn.ResetText();

            // Pre-fill happens only for creer and only when the filter maps to a product
            // attribute, since the source fields are null in other modes. Collection, colour,
            // dimension, weight and style put the same text in both languages; packaging, total
            // quantity and sale unit use separate French and English strings.
            if (actionPosee == Action.creer && caracteristique.CaracteristiqueDeRensatix != CaracteristiqueFiltre.CaracteristiqueRensatix.na)
            {
                switch (caracteristique.CaracteristiqueDeRensatix)
                {
                    case CaracteristiqueFiltre.CaracteristiqueRensatix.collection: txtOptionFr.Text = collection.Trim(); txtOptionAn.Text = collection.Trim(); break;
                    case CaracteristiqueFiltre.CaracteristiqueRensatix.couleur: txtOptionFr.Text = couleur.Trim(); txtOptionAn.Text = couleur.Trim(); break;
                    case CaracteristiqueFiltre.CaracteristiqueRensatix.dimension: txtOptionFr.Text = dimension.Trim(); txtOptionAn.Text = dimension.Trim(); break;
                    case CaracteristiqueFiltre.CaracteristiqueRensatix.nbreUniteParEmballage: txtOptionFr.Text = nbreUniteFr.Trim(); txtOptionAn.Text = nbreUniteAn.Trim(); break;
                    case CaracteristiqueFiltre.CaracteristiqueRensatix.poid: txtOptionFr.Text = poid.Trim(); txtOptionAn.Text = poid.Trim(); break;
                    case CaracteristiqueFiltre.CaracteristiqueRensatix.QteTotalParEmballage: txtOptionFr.Text = qteTotaleFr.Trim(); txtOptionAn.Text = qteTotaleAn.Trim(); break;
                    case CaracteristiqueFiltre.CaracteristiqueRensatix.style: txtOptionFr.Text = style.Trim(); txtOptionAn.Text = style.Trim(); break;
                    case CaracteristiqueFiltre.CaracteristiqueRensatix.uniteDeVente: txtOptionFr.Text = umFr.Trim(); txtOptionAn.Text = umAn.Trim(); break;
                }
            }
        }

        /// <summary>
        /// Checks right after the form appears: with no filter left to choose, it warns and closes.
        /// </summary>
        void frmInputCaracteristiqueProduit_Shown(object sender, EventArgs e)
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

        /// <summary>
        /// Releases the designer container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The delete button and the position label and combo start hidden. Both
        /// text boxes accept at most 45 characters and suggest from a custom source, and the
        /// buttons, the filter combo and Shown are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.btnSupprimer = new Qios.DevSuite.Components.QButton();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbOrdre = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOptionAn = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOptionFr = new System.Windows.Forms.TextBox();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnConfirmer = new Qios.DevSuite.Components.QButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCaracteristique = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            //
            // qRibbonCaption1
            //
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(507, 23);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.Text = "Caractéristique";
            //
            // btnSupprimer
            //
            this.btnSupprimer.Image = null;
            this.btnSupprimer.Location = new System.Drawing.Point(72, 212);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(92, 23);
            this.btnSupprimer.TabIndex = 18;
            this.btnSupprimer.TabStop = false;
            this.btnSupprimer.Text = "Supprimer";
            this.btnSupprimer.Visible = false;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 176);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 15);
            this.label4.TabIndex = 17;
            this.label4.Text = "Ordre";
            this.label4.Visible = false;
            //
            // cmbOrdre
            //
            this.cmbOrdre.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbOrdre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrdre.FormattingEnabled = true;
            this.cmbOrdre.Location = new System.Drawing.Point(124, 173);
            this.cmbOrdre.MaxLength = 45;
            this.cmbOrdre.Name = "cmbOrdre";
            this.cmbOrdre.Size = new System.Drawing.Size(40, 23);
            this.cmbOrdre.TabIndex = 3;
            this.cmbOrdre.Visible = false;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 15);
            this.label3.TabIndex = 16;
            this.label3.Text = "Anglais";
            //
            // txtOptionAn
            //
            this.txtOptionAn.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtOptionAn.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtOptionAn.Location = new System.Drawing.Point(124, 144);
            this.txtOptionAn.MaxLength = 45;
            this.txtOptionAn.Name = "txtOptionAn";
            this.txtOptionAn.Size = new System.Drawing.Size(366, 21);
            this.txtOptionAn.TabIndex = 2;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 15);
            this.label2.TabIndex = 13;
            this.label2.Text = "Français";
            //
            // txtOptionFr
            //
            this.txtOptionFr.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtOptionFr.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtOptionFr.Location = new System.Drawing.Point(124, 115);
            this.txtOptionFr.MaxLength = 45;
            this.txtOptionFr.Name = "txtOptionFr";
            this.txtOptionFr.Size = new System.Drawing.Size(366, 21);
            this.txtOptionFr.TabIndex = 1;
            //
            // btnAnnuler
            //
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(415, 212);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 15;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            //
            // btnConfirmer
            //
            this.btnConfirmer.Image = null;
            this.btnConfirmer.Location = new System.Drawing.Point(334, 212);
            this.btnConfirmer.Name = "btnConfirmer";
            this.btnConfirmer.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmer.TabIndex = 4;
            this.btnConfirmer.Text = "Enregistrer";
            this.btnConfirmer.Click += new System.EventHandler(this.btnConfirmer_Click);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(264, 15);
            this.label1.TabIndex = 12;
            this.label1.Text = "Veuillez saisir la caractéristique désirée";
            //
            // cmbCaracteristique
            //
            this.cmbCaracteristique.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCaracteristique.FormattingEnabled = true;
            this.cmbCaracteristique.Location = new System.Drawing.Point(124, 76);
            this.cmbCaracteristique.Name = "cmbCaracteristique";
            this.cmbCaracteristique.Size = new System.Drawing.Size(366, 23);
            this.cmbCaracteristique.TabIndex = 0;
            this.cmbCaracteristique.SelectedIndexChanged += new System.EventHandler(this.cmbCaracteristique_SelectedIndexChanged);
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 15);
            this.label5.TabIndex = 20;
            this.label5.Text = "Caractéristique";
            //
            // frmInputCaracteristiqueProduitMarchand
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 244);
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbCaracteristique);
            this.Controls.Add(this.btnSupprimer);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbOrdre);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOptionAn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOptionFr);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnConfirmer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmInputCaracteristiqueProduit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Caractéristique";
            this.Shown += new System.EventHandler(this.frmInputCaracteristiqueProduit_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
