/*
 * Shows the rejected products of one imported SolvaRia file, selected by idSolvaria, and lets the
 * user map each unknown category, unit of measure or supplier to an existing record, or fix a
 * supplier's price agreement, before the products are reinjected. Errors are loaded from the
 * database into lstErreurs when the form is shown, and the grid reads its cells from that list by
 * row index. The four mapping dictionaries start null and are filled as the user clicks cells.
 * After each change, RemplirCouleurTbl and CalculerCorrection rebuild the colours and the
 * corrected count, and the reinjection button is enabled only when every error counts as
 * corrected. Reinjection saves the mappings, reads the serialized product file from cloud storage
 * or from its database copy, and processes every error's product inside one database transaction.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using RENSATIX.Entites;
using FichierBin = RENSATIX.Entites.SolvaRia.FichierBin;
using Image = System.Drawing.Image;
using Erreur = RENSATIX.Entites.SolvaRia.Erreur;

#endregion

namespace RENSATIX
{
    public partial class frmSolvariaErreur : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Variable

        /// <summary>
        /// Key of the imported file being corrected. It is used to load its errors, its file record
        /// and its stored binary copy.
        /// </summary>
        private int idSolvaria;
        /// <summary>
        /// Errors in display order: grid row i shows element i. Sorting replaces this list with a
        /// reordered one, and the Erreur objects also hold the corrected texts shown in the grid.
        /// </summary>
        private List<Erreur> lstErreurs;
        /// <summary>
        /// Maps a category description from the file to the IdCategorie the user chose. It stays
        /// null until the first category mapping, so every reader checks for null first.
        /// </summary>
        private Dictionary<string, int> lstReferencementCategorie;
        /// <summary>
        /// Maps a unit code from the file to the Id of the unit the user chose. It is null until
        /// the first unit mapping.
        /// </summary>
        private Dictionary<string, int> lstReferencementUM;
        /// <summary>
        /// Maps a supplier number from the file to the IdFournisseur the user chose. It is null
        /// until the first supplier mapping.
        /// </summary>
        private Dictionary<string, int> lstReferencementFournisseur;
        /// <summary>
        /// Maps a (supplier number, category description) pair to the supplier id for
        /// price-agreement errors whose reloaded agreement qualifies. It is used to colour and
        /// count corrections.
        /// </summary>
        private Dictionary<Tuple<string, string>, int> lstErreursEntenteDePrix;

        #endregion

        #region Constructeur

        /// <summary>
        /// Stores the file id and sets the captions. The grid itself is only filled later, when the
        /// form is shown.
        /// </summary>
        public frmSolvariaErreur(int idSolvaria)
        {
            this.InitializeComponent();
            this.idSolvaria = idSolvaria;
            this.ChargerTraduction();
            // Sets the variable for the whole process, so the storage client built at reinjection
            // finds its credentials file in the params folder under the application directory.
            Environment.SetEnvironmentVariable(
                "GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");
        }

        #endregion

        #region Methode

        /// <summary>
        /// Cette méthode permet de charger la traduction
        /// </summary>
        private void ChargerTraduction()
        {
            // The English branch sets every caption. The French branch sets only the title and
            // tooltip and leaves the other texts as InitializeComponent set them.
            if (Langue.IsAnglais())
            {
                // The title puts the client's grouping name, from RegroupementToString, before a
                // fixed text, and the same string goes to both the form and the ribbon caption.
                this.Text = this.qRibbonCaption1.Text = string.Format(
                    "{0} - Cross-reference / Errors detected",
                    RENSATIX.Comptabilite.Client.ControleRensatix.RegroupementToString(Entites.Singleton.GetInstance.RegroupementDuClient));
                this.qitmFermer.Title = "Close";
                this.qitmCorrigerErreurs.Title = "Generate cross-references / correct errors";
                this.label2.Text = "Number of rejected products";
                this.label3.Text = "Number of corrected products";
                this.label1.Text = "*** Click on the red squares to correct the erroneous referencing or errors detected";
                this.ColProduit.HeaderText = "Product";
                this.colCategorie.HeaderText = "Category";
                this.ColFournisseur.HeaderText = "Supplier";
                this.ColErreur.HeaderText = "Error";
                
                this.toolTip1.SetToolTip(this.lblNbreErreur, "Next error");
            }
            else
            {
                this.Text = this.qRibbonCaption1.Text = string.Format(
                    "{0} - Référencement / Erreurs détectées",
                    RENSATIX.Comptabilite.Client.ControleRensatix.RegroupementToString(Entites.Singleton.GetInstance.RegroupementDuClient));

                this.toolTip1.SetToolTip(this.lblNbreErreur, "Prochaine erreur");
            }
        }

        /// <summary>
        /// Cette méthode permet de remplir la table des erreurs
        /// </summary>
        /// <param name="loadFromDb">Si <c>True</c> va cherhcher les erreurs sur le <c>BD</c> sinon il recharge le tableau.</param>
        private void RemplirTbl(bool loadFromDb)
        {
            // Called with true once when the form is shown, and with false after a sort. The false
            // path reuses lstErreurs, so corrections stored on the Erreur objects and in the maps
            // survive.
            this.Cursor = Cursors.AppStarting;
            // The rows are cleared first so that the row count can be set again to match the list
            // exactly.
            this.dgvErreurs.Rows.Clear();

            //Recherche les erreurs
            if (loadFromDb)
            {
                // Fresh Erreur objects replace the list. Any corrected texts kept on earlier
                // objects are lost, but the mapping dictionaries are not touched.
                this.lstErreurs = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstErreursParFichier(this.idSolvaria);

                #region Trouver les erreurs de fournisseurs pas de 'synchro'
                RENSATIX.Entites.Parametre.InfoCompagnie parametre = new RENSATIX.Entites.Parametre.InfoCompagnie();
                // Grouping suppliers for synchronization. Here they are used only to replace each
                // error's NomFournisseurRegroupement with the name of the supplier whose number
                // matches.
                var lstFournAIgnorer = Methodes.GetLstFournisseurRegroupementPourSynchronisation(parametre.IdMarchandRegroupement, Entites.Singleton.GetInstance.RegroupementDuClient);
                //Va mettre à jour les noms de fournisseur qui ont le même numéro
                this.lstErreurs.ForEach((err) =>
                {
                    // Errors without a supplier number keep the name they came with.
                    if (!string.IsNullOrWhiteSpace(err.NumeroFournisseur))
                    {
                        // The comparison ignores case, so an error number "ab12" matches a
                        // supplier "AB12". Find keeps the first match only.
                        var fourn = lstFournAIgnorer.Find(f => f.NumeroFournisseur.ToLower() == err.NumeroFournisseur.ToLower());
                        if (fourn != null)
                            err.NomFournisseurRegroupement = fourn.NomFournisseur;
                    }
                });

                #endregion
            }
            
            // With an empty list the grid stays empty and CalculerCorrection is not called, so the
            // labels and the reinjection button keep their earlier state.
            if (this.lstErreurs.Count > 0)
            {
                //Remplir tableau
                this.dgvErreurs.Rows.Add(this.lstErreurs.Count);

                #region Refresh correction/couleur

                //Mettre à jour les couleurs des erreurs
                this.RemplirCouleurTbl();
                //Chercher les erreurs corrigés et en afficher le nombre
                this.CalculerCorrection();

                #endregion
                // Leaves no row highlighted after the refill.
                this.dgvErreurs.ClearSelection();
            }

            // Restores the cursor set at the start, after the grid and counters are refreshed.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Cette méthode permet de remplir la couleur dans le tableau avec des correction
        /// </summary>
        private void RemplirCouleurTbl()
        {
            // Indexes lstErreurs with the grid row index, which relies on both having the same
            // length. Only the column tied to the error's type is coloured: green when the error's
            // key is in the matching map, and the default textbox colour otherwise.
            for (int i = 0; i < this.dgvErreurs.RowCount; i++)
            {
                //Type d'erreur disponible pour un référencement
                switch (this.lstErreurs[i].TypeErreur)
                {
                    // A category error is green once its description is a key of the category map.
                    // Choosing one category therefore turns every error with that description
                    // green at once.
                    case Erreur.Type.categorie:
                        if (this.lstReferencementCategorie != null && this.lstReferencementCategorie.ContainsKey(this.lstErreurs[i].DescriptionCategorie))
                            this.dgvErreurs.Rows[i].Cells["colCategorie"].Style.BackColor = Color.LightGreen;
                        else
                            this.dgvErreurs.Rows[i].Cells["colCategorie"].Style.BackColor = Util.GetCouleurTextbox;
                        break;
                    // A supplier error is keyed by supplier number, although the cell shows the
                    // supplier's name.
                    case Erreur.Type.fournisseur:
                        if (this.lstReferencementFournisseur != null && this.lstReferencementFournisseur.ContainsKey(this.lstErreurs[i].NumeroFournisseur))
                            this.dgvErreurs.Rows[i].Cells["ColFournisseur"].Style.BackColor = Color.LightGreen;
                        else
                            this.dgvErreurs.Rows[i].Cells["ColFournisseur"].Style.BackColor = Util.GetCouleurTextbox;
                        break;
                    // A unit error is keyed by the raw unit code from the file.
                    case Erreur.Type.um:
                        if (this.lstReferencementUM != null && this.lstReferencementUM.ContainsKey(this.lstErreurs[i].CodeUM))
                            this.dgvErreurs.Rows[i].Cells["ColUM"].Style.BackColor = Color.LightGreen;
                        else
                            this.dgvErreurs.Rows[i].Cells["ColUM"].Style.BackColor = Util.GetCouleurTextbox;
                        break;
                    // Price-agreement errors colour the supplier column and are keyed by the
                    // (supplier number, category description) pair. Tuple compares by value, so a
                    // newly built tuple finds the stored entry.
                    case Erreur.Type.ententedeprix:
                        if (this.lstErreursEntenteDePrix != null &&
                            this.lstErreursEntenteDePrix.ContainsKey(new Tuple<string, string>(this.lstErreurs[i].NumeroFournisseur, this.lstErreurs[i].DescriptionCategorie)))
                            this.dgvErreurs.Rows[i].Cells["ColFournisseur"].Style.BackColor = Color.LightGreen;
                        else
                            this.dgvErreurs.Rows[i].Cells["ColFournisseur"].Style.BackColor = Util.GetCouleurTextbox;
                        break;
                }
            }
        }

        /// <summary>
        /// Cette méthode permet de calculer le nombre d'erreurs corrigé
        /// </summary>
        private int CalculerCorrection()
        {
            // Counts errors whose key is present in the map for their type, so one mapping can
            // correct many errors. For example, with 5 errors where 3 share the mapped category
            // "X" and 2 units are unmapped, nbr is 3. A type outside these four cases is never
            // counted.
            int nbr = 0;
            foreach (var err in this.lstErreurs)
            {
                switch (err.TypeErreur)
                {
                    // Each case first checks its map for null, because a map exists only after the
                    // user makes the first choice of that kind.
                    case Erreur.Type.categorie:
                        if (this.lstReferencementCategorie != null)
                        {
                            if (this.lstReferencementCategorie.ContainsKey(err.DescriptionCategorie))
                                nbr++;
                        }
                        break;
                    case Erreur.Type.fournisseur:
                        if (this.lstReferencementFournisseur != null)
                        {
                            if (this.lstReferencementFournisseur.ContainsKey(err.NumeroFournisseur))
                                nbr++;
                        }
                        break;
                    case Erreur.Type.um:
                        if (this.lstReferencementUM != null)
                        {
                            if (this.lstReferencementUM.ContainsKey(err.CodeUM))
                                nbr++;
                        }
                        break;
                    case Erreur.Type.ententedeprix:
                        if (this.lstErreursEntenteDePrix != null)
                        {
                            // Builds the same pair that the price-agreement handler stores, so the
                            // lookup matches by value.
                            if (this.lstErreursEntenteDePrix.ContainsKey(new Tuple<string, string>(err.NumeroFournisseur, err.DescriptionCategorie)))
                                nbr++;
                        }
                        break;
                }
            }

            //Nombre d'erreur
            this.lblNbreErreur.Text = this.lstErreurs.Count.ToString();
            //Nombre corrigé
            this.lblNbreCorrection.Text = nbr.ToString();
            //Si on a corrigé le nombre d'erreur
            if (nbr == this.lstErreurs.Count)
            {
                this.lblNbreCorrection.BackColor = Color.LightGreen;
                this.qitmCorrigerErreurs.Enabled = true;  //Allume le bouton de réinjection
            }
            else
            {
                this.lblNbreCorrection.BackColor = Util.GetCouleurTextbox;
                this.qitmCorrigerErreurs.Enabled = false;  //Éteint le bouton de réinjection
            }

            // The reinjection handler compares this value with the error count before going on.
            return nbr;
        }
        #endregion

        /// <summary>
        /// Cette méthode permet de fermer le formulaire
        /// </summary>
        private void qitmFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Closes without saving. Any mappings chosen so far exist only in memory.
            this.Close();
        }

        /// <summary>
        /// Cette méthode permet de remplir le tableau au chargmenet du formulaire
        /// </summary>
        private void frmSolvariaErreur_Shown(object sender, EventArgs e)
        {
            // Paints the form before the database load, which can take a while. This is the only
            // place that loads errors from the database.
            this.Refresh();
            this.RemplirTbl(true);
        }

        /// <summary>
        /// Cette méthode permet de charger les produits dans le tableau
        /// </summary>
        private void dgvErreurs_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Aucune valeur pour une ligne hors de la liste
            if (e.RowIndex <= -1)
                return;

            // Rows beyond the end of the list get no value.
            if (e.RowIndex >= this.lstErreurs.Count)
                return;

            // The value depends on the column's Name. A column not listed below leaves e.Value
            // unset.
            Erreur err = this.lstErreurs[e.RowIndex];
            //Chargement des données
            switch (this.dgvErreurs.Columns[e.ColumnIndex].Name)
            {
                case "ColProduit":
                    e.Value = err.CodeProduit;
                    break;
                case "ColDescription":
                    // The description follows the current interface language, as does the sort on
                    // this column.
                    if (Langue.IsAnglais())
                        e.Value = err.DescriptionAnProduit;
                    else
                        e.Value = err.DescriptionFrProduit;
                    break;
                case "colCategorie": //Référencement de la catégorie
                    // A corrected category is shown as "original = correction", for example
                    // "FRUITS = Fruits frais". Otherwise only the original description appears.
                    if (!string.IsNullOrWhiteSpace(err.CategorieCorrige))
                        e.Value = string.Format("{0} = {1}", err.DescriptionCategorie, err.CategorieCorrige);
                    else
                        e.Value = err.DescriptionCategorie;
                    break;
                case "ColUM": //Référencement de la Um
                    // A corrected unit shows the file's code followed by the chosen unit's Code.
                    if (!string.IsNullOrWhiteSpace(err.UMCorrige))
                        e.Value = string.Format("{0} = {1}", err.CodeUM, err.UMCorrige);
                    else
                        e.Value = err.CodeUM;
                    break;
                case "ColFournisseur": //Référencement Fournisseur
                    // The test uses FournisseurCorrige (the number) but the text shows the names.
                    // Price-agreement corrections set only EntenteCorrige, so those rows never
                    // show an "=".
                    if (!string.IsNullOrWhiteSpace(err.FournisseurCorrige))
                        e.Value = string.Format("{0} = {1}", err.NomFournisseurRegroupement, err.NomFournisseurCorrige);
                    else
                        e.Value = err.NomFournisseurRegroupement;
                    break;
                case "ColErreur":
                    // The error type is shown through Erreur.TypeErreurToString, the same text the
                    // ColErreur sort uses.
                    e.Value = Erreur.TypeErreurToString(err.TypeErreur);
                    break;
            }
        }

        /// <summary>
        /// Cette méthode permet de trier le tableau selon la colonne cliquée
        /// </summary>
        private void dgvErreurs_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the left button sorts. A column that is not already ascending sorts ascending,
            // and a second click on it sorts descending.
            if (e.Button == MouseButtons.Left)//Clic gauche
            {
                bool asc = false;
                // The header glyph is the only record of the current direction, so the toggle
                // reads it back here.
                if (this.dgvErreurs.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    this.dgvErreurs.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    this.dgvErreurs.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                //Enlever le sort sur les autres colonne
                foreach (DataGridViewColumn col in this.dgvErreurs.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;

                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Each case replaces lstErreurs with a new ordered list built from the same Erreur
                // objects. Corrections therefore follow their rows, and the maps stay valid.
                switch (this.dgvErreurs.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduit":
                        if (asc) 
                            this.lstErreurs = this.lstErreurs.OrderBy(r => r.CodeProduit).ToList();
                        else
                            this.lstErreurs = this.lstErreurs.OrderByDescending(r => r.CodeProduit).ToList();
                        break;
                    case "ColDescription":
                        // Sorts on the description in the language that the grid is showing.
                        if (Langue.IsAnglais())
                        {
                            if (asc)
                                this.lstErreurs = this.lstErreurs.OrderBy(r => r.DescriptionAnProduit).ToList();
                            else
                                this.lstErreurs = this.lstErreurs.OrderByDescending(r => r.DescriptionAnProduit).ToList();
                        }
                        else
                        {
                            if (asc)
                                this.lstErreurs = this.lstErreurs.OrderBy(r => r.DescriptionFrProduit).ToList();
                            else
                                this.lstErreurs = this.lstErreurs.OrderByDescending(r => r.DescriptionFrProduit).ToList();
                        }
                        break;
                    case "colCategorie": //Référencement de la catégorie
                        if (asc)
                            this.lstErreurs = this.lstErreurs.OrderBy(r => r.DescriptionCategorie).ToList();
                        else
                            this.lstErreurs = this.lstErreurs.OrderByDescending(r => r.DescriptionCategorie).ToList();
                        break;
                    case "ColUM": //Référencement de la Um
                        if (asc)
                            this.lstErreurs = this.lstErreurs.OrderBy(r => r.CodeUM).ToList();
                        else
                            this.lstErreurs = this.lstErreurs.OrderByDescending(r => r.CodeUM).ToList();
                        break;
                    case "ColFournisseur": //Référencement Fournisseur
                        // This column is sorted by supplier number, although its cells show
                        // supplier names.
                        if (asc)
                            this.lstErreurs = this.lstErreurs.OrderBy(r => r.NumeroFournisseur).ToList();
                        else
                            this.lstErreurs = this.lstErreurs.OrderByDescending(r => r.NumeroFournisseur).ToList();
                        break;
                    case "ColErreur":
                        if (asc)
                            this.lstErreurs = this.lstErreurs.OrderBy(r => Erreur.TypeErreurToString(r.TypeErreur)).ToList();
                        else
                            this.lstErreurs = this.lstErreurs.OrderByDescending(r => Erreur.TypeErreurToString(r.TypeErreur)).ToList();
                        break;
                }
                // Redraws from the reordered list without going back to the database.
                this.RemplirTbl(false);
            }
        }

        /// <summary>
        /// Cette méthode permet d'ouvrir une fenetre de recherche pour le référencement d'une catégorie, d'une UM ou d'un fournisseur
        /// Puis de changer la couleur de la cellule
        /// </summary>
        private void dgvErreurs_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //Si la case n'est pas sur une erreur de la liste
            if (e.RowIndex <= -1 || e.RowIndex == this.lstErreurs.Count)
                return;

            // What happens depends on both the clicked column and the error's type. A click on a
            // column that does not match the row's error type does nothing.
            Erreur erreur = this.lstErreurs[e.RowIndex];

            switch (this.dgvErreurs.Columns[e.ColumnIndex].Name)
            {
                // The category column reacts only to category errors. It opens the search in
                // category-mapping mode.
                case "colCategorie":

                    //Si l'erreur n'est pas une erreur de catégorie 
                    if (erreur.TypeErreur != Erreur.Type.categorie)
                        return;

                    //Ouvrir le formulaire de recherche de catégorie et UM
                    frmRechercheCategoriesUM frm = new frmRechercheCategoriesUM(frmRechercheCategoriesUM.Recherche.referencementCat);
                    // The search is modal, and a null Selectionne afterwards means nothing was
                    // chosen, so the maps stay unchanged.
                    frm.ShowDialog();
                    //Si on est ok
                    if (frm.Selectionne == null)
                        return;

                    // The map is created on first use. Until then, the colouring and counting code
                    // treat this kind of error as uncorrected.
                    if (this.lstReferencementCategorie == null)
                        this.lstReferencementCategorie = new Dictionary<string, int>();

                    Categories cat = (Categories)frm.Selectionne;
                    // Keyed by the file's description, so one choice covers every error with that
                    // description. Choosing again replaces the earlier id.
                    if (this.lstReferencementCategorie.ContainsKey(erreur.DescriptionCategorie))
                        this.lstReferencementCategorie[erreur.DescriptionCategorie] = cat.IdCategorie;
                    else
                        this.lstReferencementCategorie.Add(erreur.DescriptionCategorie, cat.IdCategorie);

                    // The corrected text is stored on every matching error, so the grid, the
                    // confirmation message and the next-error search all see it.
                    string strCatCorrige = Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr;
                    //Enregistre le nom de la catégorie corrigé dans les erreur qui ont la même catégorie
                    this.lstErreurs.FindAll(err => err.DescriptionCategorie == erreur.DescriptionCategorie)
                        .ForEach(err => err.CategorieCorrige = strCatCorrige);

                    //Intinialise la couleur 
                    this.RemplirCouleurTbl();
                    //Cherche nombre d'erreur corrigé
                    this.CalculerCorrection();
                    break;
                // The unit column reacts only to unit errors. It opens the same search form in
                // unit-mapping mode.
                case "ColUM":
                    //Si l'erreur n'est pas une erreur de U.M. 
                    if (erreur.TypeErreur != Erreur.Type.um)
                        return;

                    //Ouvrir le formulaire de recherche de catégorie et UM
                    frmRechercheCategoriesUM frm1 = new frmRechercheCategoriesUM(frmRechercheCategoriesUM.Recherche.referencementUM);
                    frm1.ShowDialog();
                    //Si on est ok
                    if (frm1.Selectionne == null)
                        return;

                    if (this.lstReferencementUM == null)
                        this.lstReferencementUM = new Dictionary<string, int>();

                    // The selected object is a Mesure. Its Id goes into the map and its Code
                    // becomes the displayed correction.
                    Mesure um = (Mesure)frm1.Selectionne;
                    if (this.lstReferencementUM.ContainsKey(erreur.CodeUM))
                        this.lstReferencementUM[erreur.CodeUM] = um.Id;
                    else
                        this.lstReferencementUM.Add(erreur.CodeUM, um.Id);

                    //Enregistre le nom de la UM corrigé dans les erreur qui ont la même UM
                    this.lstErreurs.FindAll(err => err.CodeUM == erreur.CodeUM)
                        .ForEach((err) => err.UMCorrige = um.Code);

                    //Intinialise la couleur 
                    this.RemplirCouleurTbl();
                    //Cherche nombre d'erreur corrigé
                    this.CalculerCorrection();
                    break;
                case "ColFournisseur":
                    //Ouvrir le formulaire de recherche de fournisseur
                    if (erreur.TypeErreur == Erreur.Type.fournisseur)
                    {
                        // Supplier errors open a supplier search. A null FournisseurSelectionne
                        // afterwards means nothing was chosen.
                        RENSATIX.Comptabilite.frmRechercheFournisseur frm2 = new RENSATIX.Comptabilite.frmRechercheFournisseur(false, false, false, false);
                        frm2.ShowDialog();
                        //Si on est ok
                        if (frm2.FournisseurSelectionne == null)
                            return;

                        if (this.lstReferencementFournisseur == null)
                            this.lstReferencementFournisseur = new Dictionary<string, int>();

                        var fourn = frm2.FournisseurSelectionne;
                        // Keyed by the file's supplier number. Every error with that number
                        // receives both the chosen supplier's number and its name.
                        if (this.lstReferencementFournisseur.ContainsKey(erreur.NumeroFournisseur))
                            this.lstReferencementFournisseur[erreur.NumeroFournisseur] = fourn.IdFournisseur;
                        else
                            this.lstReferencementFournisseur.Add(erreur.NumeroFournisseur, fourn.IdFournisseur);

                        //Enregistre le fournisseur corrigé dans les erreur qui ont le même fournisseur
                        this.lstErreurs.FindAll(err => err.NumeroFournisseur == erreur.NumeroFournisseur)
                            .ForEach(err =>
                            {
                                err.FournisseurCorrige = fourn.Numero;
                                err.NomFournisseurCorrige = fourn.Nom;
                            });

                        //Intinialise la couleur 
                        this.RemplirCouleurTbl();
                        //Cherche nombre d'erreur corrigé
                        this.CalculerCorrection();
                    }
                    else if (erreur.TypeErreur == Erreur.Type.ententedeprix)
                    {
                        // Price-agreement errors open no search. The supplier is looked up by its
                        // number, and if none is found the click does nothing.
                        var fourn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(erreur.NumeroFournisseur);
                        if (fourn != null)
                        {
                            //Charger fiche fournisseur pour modifier ententes de prix
                            RENSATIX.Comptabilite.frmFournisseur frm3 = new RENSATIX.Comptabilite.frmFournisseur(
                                fourn.IdFournisseur, RENSATIX.Comptabilite.frmFournisseur.FenetreAppeler.fournisseur, true, true);
                            // The supplier record opens modally so the user can edit its price
                            // agreements. The agreements are reloaded afterwards whether or not
                            // anything changed.
                            frm3.ShowDialog();

                            //Recharger les ententes de prix du fournisseur, modifiées ou non
                            var ententesPrixFournisseur = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitParFournisseur(fourn.IdFournisseur, null, null, true);
                            //Pour chacun des groupe de produit pas référencer sur le fournisseur
                            this.lstErreurs.FindAll(err => err.NumeroFournisseur == erreur.NumeroFournisseur)
                                            .GroupBy(err => err.DescriptionCategorie).ToList().ForEach(err2 =>
                                            {
                                                //Trouver la catégorie en référence
                                                var categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.Description == err2.Key);
                                                // This supplier's errors are grouped by category
                                                // description, and each group's category is found in
                                                // LstCategories2 by description. A description with
                                                // no match leaves that group uncorrected.
                                                if (categorie != null)
                                                {
                                                    if (this.lstErreursEntenteDePrix == null)
                                                        this.lstErreursEntenteDePrix = new Dictionary<Tuple<string, string>, int>();

                                                    //Trouver si l'entente de prix est bonne
                                                    var entenCat = ententesPrixFournisseur.Find(pr => pr.IdCategorie == categorie.IdCategorie);
                                                    // A category counts as corrected only when its
                                                    // reloaded agreement has EscPrix or MajCout above
                                                    // zero. For example, EscPrix null and MajCout 2
                                                    // qualifies, but both 0 or both null does not.
                                                    if (entenCat != null)
                                                    {
                                                        //Si on a une entente de prix ou de coût on va utiliser celle-ci comme correction
                                                        if ((entenCat.EscPrix > 0 && entenCat.EscPrix != null) || (entenCat.MajCout > 0 && entenCat.MajCout != null))
                                                        {
                                                            //Tuple<NumeroFournisseur, NomCategorie> = idFournisseur
                                                            var key = new Tuple<string, string>(erreur.NumeroFournisseur, categorie.Description);
                                                            // The key uses categorie.Description, which equals
                                                            // the group key because the category was found by
                                                            // that description. The value is the supplier id.
                                                            if (this.lstErreursEntenteDePrix.ContainsKey(key)) //Même se qui est définis on le change
                                                                this.lstErreursEntenteDePrix[key] = fourn.IdFournisseur;
                                                            else
                                                                this.lstErreursEntenteDePrix.Add(key, fourn.IdFournisseur);

                                                            //Enregistre l'entente corrigée dans les erreurs du même fournisseur et de la même catégorie
                                                            this.lstErreurs.FindAll(err => err.NumeroFournisseur == erreur.NumeroFournisseur && err.DescriptionCategorie == categorie.Description)
                                                                .ForEach(err => err.EntenteCorrige = fourn.Numero);
                                                        }
                                                    }
                                                }

                                            });

                            //Intinialise la couleur
                            this.RemplirCouleurTbl();
                            //Cherche nombre d'erreur corrigé
                            this.CalculerCorrection();
                        }
                    }
                    // Every handled case refreshes the colours and the count itself, so nothing
                    // else runs after the switch.
                    break;
            }
        }
        /// <summary>
        /// Cette méthode permet de corriger les erreurs de référencement et insérer les produits au réfrénecement
        /// </summary>
        private void qitmCorrigerErreurs_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The count is recomputed from the maps instead of relying on the button's state. This
            // both checks completeness and refreshes the labels.
            int nbrErreur = this.CalculerCorrection();
            //Avertissement s'il manque des erreurs à corriger
            if (nbrErreur != this.lstErreurs.Count)
            {
                string strMsg;
                if (Langue.IsAnglais())
                    strMsg = "You have not corrected all rejected products";
                else
                    strMsg = "Vous n'avez pas corrigé tous les produits rejetés";
                MessageBox.Show(strMsg, "Attention");
            }
            else
            {
                // The confirmation lists each category, unit and supplier mapping as "original =
                // corrected". Price-agreement corrections are not listed.
                string strMsg;
                if (Langue.IsAnglais())
                    strMsg = "*** Warning, this action is irreversible. After confirming this message, all missing products will be created in your inventory according to the generated cross-reference. Cross-reference : \n\n";
                else
                    strMsg = "*** Attention, cette action est irréversible. Après avoir confirmer ce message, tous les produits manquants seront créés dans votre inventaire selon le référencement généré. Référencement : \n\n";

                #region Compléter message d'alerte

                //Référencement des catégories
                if (this.lstReferencementCategorie != null)
                {
                    // The text comes from the first error with the key. The click handler wrote
                    // the same corrected text on all errors sharing that key.
                    foreach (KeyValuePair<string, int> pair in this.lstReferencementCategorie)
                    {
                        var erreurCat = this.lstErreurs.Find(er => er.DescriptionCategorie == pair.Key);
                        strMsg += string.Format("\t{0} = {1}\n", erreurCat.DescriptionCategorie, erreurCat.CategorieCorrige);
                    }
                }
                //Référencement des UM
                if (this.lstReferencementUM != null)
                {
                    foreach (KeyValuePair<string, int> pair in this.lstReferencementUM)
                    {
                        var erreurUM = this.lstErreurs.Find(er => er.CodeUM == pair.Key);
                        strMsg += string.Format("\t{0} = {1}\n", erreurUM.CodeUM, erreurUM.UMCorrige);
                    }
                }
                //Référencement des Fournisseurs
                if (this.lstReferencementFournisseur != null)
                {
                    // Suppliers are listed by their grouping name, followed by the chosen
                    // supplier's name.
                    foreach (KeyValuePair<string, int> pair in this.lstReferencementFournisseur)
                    {
                        var erreurFourn = this.lstErreurs.Find(er => er.NumeroFournisseur == pair.Key);
                        strMsg += string.Format("\t{0} = {1}\n", erreurFourn.NomFournisseurRegroupement, erreurFourn.NomFournisseurCorrige);
                    }
                }
                #endregion
                //Bouton ok ou annuler
                if (MessageBox.Show(strMsg, "Attention", MessageBoxButtons.OKCancel).Equals(DialogResult.Cancel))
                    return;
                // Choosing Cancel returned above, so from here on the mappings are written.
                this.Cursor = Cursors.AppStarting;

                #region Enregistrer les référencements

                //Sauvegarde de référencement s'il a été appliqué
                if (this.lstReferencementCategorie != null)
                {
                    // Each mapping is saved as a Referencement with id 0, the file's key text, the
                    // chosen id and the error type. These inserts run before the transaction below
                    // is opened.
                    foreach (var categorie in this.lstReferencementCategorie)
                    {
                        RENSATIX.Entites.SolvaRia.Referencement newRef = new RENSATIX.Entites.SolvaRia.Referencement(0, categorie.Key, categorie.Value, Erreur.Type.categorie);
                        newRef.Insert();
                    }
                }
                if (this.lstReferencementUM != null)
                {
                    foreach (var um in this.lstReferencementUM)
                    {
                        Entites.SolvaRia.Referencement newRef = new Entites.SolvaRia.Referencement(0, um.Key, um.Value, Erreur.Type.um);
                        newRef.Insert();
                    }
                }
                if (this.lstReferencementFournisseur != null)
                {
                    foreach (var fournisseur in this.lstReferencementFournisseur)
                    {
                        Entites.SolvaRia.Referencement newRef = new Entites.SolvaRia.Referencement(0, fournisseur.Key, fournisseur.Value, Erreur.Type.fournisseur);
                        newRef.Insert();
                    }
                }
                #endregion

                //Charger le fichier
                Entites.SolvaRia fichierSolvaria = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetFichierSolvaRia(this.idSolvaria);

                #region Charger les données importante pour mise a jours
                // Reference data is loaded once and passed to every product, instead of being
                // queried for each error.
                var lstCategorie = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie();
                var lstMesure = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente();
                var lstFournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false);
                var lstFournActifs = lstFournisseur.FindAll(f => f.Actif);
                // Loaded after the inserts above, so the newly saved mappings are part of the
                // reference list each product is processed with.
                var lstRef = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstReferencement();
                var lstUaReg = Entites.Singleton.GetInstance.GetDatabase.GetUniteAchat.GetListeUniteAchat();
                var infoParametre = new Entites.Parametre.InfoCompagnie();
                // Keeps only the grouping suppliers flagged NePasSynchroniser.
                var lstFournNePasSync = Methodes.GetLstFournisseurRegroupementPourSynchronisation(infoParametre.IdMarchandRegroupement, Entites.Singleton.GetInstance.RegroupementDuClient)
                        .FindAll(f => f.NePasSynchroniser);

                //Barre de progression
                this.proBar.Visible = true;
                this.proBar.Refresh();
                this.proBar.EditValue = 0;
                // The maximum is the error count, and the bar is stepped once per error, whether
                // or not its product is found.
                this.proBar.Properties.Maximum = this.lstErreurs.Count;
                #endregion

                #region Mise à jour des produits
                // Any failure in the download, the fallback, the deserialization or the
                // transaction ends in the catch below, which shows a generic message. The form
                // closes in both cases.
                try
                {
                    using (WebClient wclient = new WebClient())
                    {
                        // With EmulatorOrProduction, the client uses a storage emulator when the
                        // environment configures one, and otherwise production with the
                        // credentials variable set in the constructor.
                        var cloudStorage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormatter =
                            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        // The binder limits which types the formatter may create from the file.
                        binFormatter.Binder = new ProduitBinder();
                        using (MemoryStream mem = new MemoryStream())
                        {
                            //Cloud aller cherche le stream qui se trouve a cette adresse 
                            try
                            {
                                cloudStorage.DownloadObject(
                                    "rensatix-storage",
                                    string.Format("Synchronisation/{0}/{1}", Comptabilite.Client.ControleRensatix.GetPathSynchronisationMiseAJour(Entites.Singleton.GetInstance.RegroupementDuClient), fichierSolvaria.Fichier),
                                    mem);
                                mem.Seek(0, SeekOrigin.Begin);
                            }
                            catch (Exception ex)
                            {
                                //Charger le fichier binaire dans la BD si le fichier est en format xml ou xlsx simple
                                FichierBin fichBin = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetFichierBinParIdSolvaria(fichierSolvaria.IdSolvaRia);
                                // On any download error, the file's binary copy stored in the
                                // database is used instead. If there is none, the download
                                // exception goes to the outer catch.
                                if (fichBin == null)
                                    throw ex;
                                else
                                {
                                    mem.Write(fichBin.Fichier, 0, fichBin.Fichier.Length);
                                    // Rewinds after writing, for the same reason as after the
                                    // download.
                                    mem.Seek(0, SeekOrigin.Begin);
                                }
                            }

                            //extraire Objet Entity
                            List<Produit> lstProduit = (List<Produit>)binFormatter.Deserialize(mem);

                            #region Charger des variables dont on a besoin pour tout le regroupement
                            // The header item (entete) is passed with every product. Find returns
                            // null if the file has none.
                            var produitParent = lstProduit.Find((p) => p.TypeProduit == Produit.TypeProduitSolvaria.entete);

                            // Users holding this permission are passed along with each product.
                            var lstNotif = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetLstUsagerParPermission("notif_update_regroupement");
                            bool estChefSolvaRia = Entites.Singleton.GetInstance.EstSiegeSocialRegroupement;
                            Entites.ModuleRensatix infoModule = new Entites.ModuleRensatix { Regroupement = (int)Entites.Singleton.GetInstance.RegroupementDuClient, EstBureauChefRegroupement = Entites.Singleton.GetInstance.EstSiegeSocialRegroupement };
                            var param = Entites.Singleton.GetInstance.Parametre;
                            // The user id falls back to 1 when neither a regular user nor a
                            // counter user is logged in. A regular user takes precedence.
                            int idUsager = 1;
                            if (Auth.Usager != null)
                                idUsager = Auth.Usager.Id;
                            else if (Auth.UsagerComptoir != null)
                                idUsager = Auth.UsagerComptoir.Id;
                            #endregion

                            // One transaction covers all products. It commits only after every
                            // error is processed, and any exception rolls back the whole batch.
                            using (var transaction = new Connexion(true))
                            {
                                var cmd = transaction.MySqlCommande;
                                cmd.Connection.Open();
                                var connInterne = cmd.Connection.BeginTransaction();
                                cmd.Transaction = connInterne;
                                try
                                {
                                    foreach (var erreur in this.lstErreurs)//Identifier le produit dans l'objet Entity
                                    {
                                        #region Chercher le produit Solvaria
                                        // Only items of type produit are matched, by number and
                                        // ignoring case, so "abc-1" matches "ABC-1". An error
                                        // whose product is missing only advances the bar.
                                        var produit = lstProduit.Find((pr) => pr.TypeProduit == Produit.TypeProduitSolvaria.produit &&
                                            pr.numero.ToUpper() == erreur.CodeProduit.ToUpper());
                                        if (produit == null)
                                        {
                                            this.proBar.PerformStep();
                                            this.proBar.Update();
                                            continue;
                                        }
                                        #endregion

                                        #region Traiter infos du produit et le mettre à jours s'il existe, sinon le créer.
                                        // Updates or creates the product through the shared
                                        // command, so its writes belong to the open transaction.
                                        // It receives the full error list and the current error.
                                        Entites.SolvaRia.TraiterProduitMiseAJour(
                                       cmd,
                                       produit,
                                       produitParent,
                                       fichierSolvaria,
                                       lstCategorie,
                                       lstMesure,
                                       lstFournisseur,
                                       lstFournActifs,
                                       lstRef,
                                       lstUaReg,
                                       lstNotif,
                                       Auth.IdSuccursale,
                                       infoParametre,
                                       param,
                                       infoModule,
                                       estChefSolvaRia,
                                       lstFournNePasSync,
                                       idUsager,
                                       this.lstErreurs,
                                       erreur);
                                        this.proBar.PerformStep();
                                        this.proBar.Update();
                                        #endregion
                                    }
                                    // Reached only if no product threw, so the batch is saved as a
                                    // whole.
                                    connInterne.Commit();
                                }
                                catch
                                {
                                    try
                                    {
                                        // A failing rollback is ignored, so that throw below
                                        // rethrows the original exception to the outer catch.
                                        connInterne.Rollback();
                                    }
                                    catch
                                    { }
                                    throw;
                                }
                                finally
                                {
                                    // The connection is closed after a commit or a rollback alike.
                                    cmd.Connection.Close();
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    string strMsgErreur;
                    if (Langue.IsAnglais())
                        strMsgErreur = ("An error has occurred");
                    else
                        strMsgErreur = ("Une erreur s'est produite");
                    MessageBox.Show(strMsgErreur, Langue.IsAnglais() ? "Error" : "Erreur");
                }

                #endregion
                this.Cursor = Cursors.Default;
                // The form closes after both success and error, so the user has to reopen it to
                // see any errors that remain.
                this.Close();
            }
        }

        /// <summary>
        /// Cette méthode permet de naviguer sur la prochaine erreur
        /// </summary>
        private void lblNbreErreur_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            // The search starts at the row after the current cell, or at row 1 when there is none,
            // and wraps to 0 past the last row.
            int rowIndex = 0;
            if (this.dgvErreurs.CurrentCell != null)
                rowIndex = this.dgvErreurs.CurrentCell.RowIndex;

            rowIndex++;

            if (rowIndex >= this.dgvErreurs.RowCount)
                rowIndex = 0;

            // It scans forward only to the end, without wrapping. For example, with 10 rows and
            // the current row at 8, only row 9 is checked. Corrections are judged from the
            // *Corrige texts, not from the maps.
            for (int i = rowIndex; i < this.dgvErreurs.RowCount; i++)
            {
                var erreur = this.lstErreurs[i];
                if ((erreur.TypeErreur == Erreur.Type.categorie && string.IsNullOrWhiteSpace(erreur.CategorieCorrige)) ||
                    (erreur.TypeErreur == Erreur.Type.um && string.IsNullOrWhiteSpace(erreur.UMCorrige)) ||
                    (erreur.TypeErreur == Erreur.Type.fournisseur && string.IsNullOrWhiteSpace(erreur.FournisseurCorrige)) ||
                    (erreur.TypeErreur == Erreur.Type.ententedeprix && string.IsNullOrWhiteSpace(erreur.EntenteCorrige))
                    )
                {
                    // Selects the row's first cell and scrolls so that the row becomes the first
                    // one visible.
                    this.dgvErreurs.Rows[i].Cells[0].Selected = true;
                    //Scroller au prochain
                    this.dgvErreurs.FirstDisplayedScrollingRowIndex = i;
                    break;
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Limite les types acceptés lors de la lecture du fichier de synchronisation
        /// </summary>
        internal sealed class ProduitBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Resolves the name without throwing. An unresolved or disallowed type raises
            /// SerializationException, which aborts deserialization and reaches the outer catch of
            /// the reinjection.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), false);
                if (type == null || !EstTypePermis(type))
                    throw new System.Runtime.Serialization.SerializationException(typeName);
                return type;
            }

            /// <summary>
            /// Arrays are checked by their element type. Generics are limited to List&lt;&gt; and
            /// Nullable&lt;&gt; with allowed arguments, so List&lt;Produit&gt; passes while
            /// Dictionary&lt;string, int&gt; fails.
            /// </summary>
            private static bool EstTypePermis(Type type)
            {
                if (type.IsArray)
                    return EstTypePermis(type.GetElementType());
                if (type.IsGenericType)
                {
                    Type def = type.GetGenericTypeDefinition();
                    if (def != typeof(List<>) && def != typeof(Nullable<>))
                        return false;
                    return type.GetGenericArguments().All(EstTypePermis);
                }
                // Any other type must be a primitive, an enum, string, decimal, DateTime, TimeSpan
                // or Guid, or come from the assembly that defines Produit.
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                    type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid) ||
                    type.Assembly == typeof(Produit).Assembly;
            }
        }
    }
}
