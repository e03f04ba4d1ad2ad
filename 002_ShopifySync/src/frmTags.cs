/*
 * Runs a dialog for choosing the tag format, viewing each tag's current values and asking for a
 * tag synchronisation. The constructor applies English texts when needed, then Chargement loads
 * the saved tag type and fills the grid with one row per Synchronisation.Tags value. Selecting a
 * row runs the matching query against the MySQL database and shows the values as one
 * comma-separated string that can be copied to the clipboard. Changing a radio button saves the
 * tag type at once. The synchronisation itself is not run here: confirming only sets
 * StartSynchroTag and closes the form.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ShopifySync
{
    public partial class frmTags : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private string surf_connectionstring;
        private bool isAnglais;
        private int idClientRensatix;
        /// <summary>
        /// Set to true only after the user confirms with Yes in btnSynchroniserTags_Click; any
        /// other way of closing leaves it false.
        /// </summary>
        public bool StartSynchroTag;

        public frmTags(string surf_connectionstring, bool isAnglais, int idClientRensatix)
        {
            InitializeComponent();
            this.surf_connectionstring = surf_connectionstring;
            this.isAnglais = isAnglais;
            this.idClientRensatix = idClientRensatix;
            // The designer texts are French, so this only overrides them in English mode. It runs
            // before Chargement, which sorts the grid rows by labels in the same language.
            ChargerTraduction();
            Chargement();
        }

        private void ChargerTraduction()
        {
            if (this.isAnglais)
            {
                this.qitmQuit.Title = "Close";
                this.btnCopier.Text = "Copy";
                this.lblcopie.Text = "Copied ..";
                this.label3.Text = "The values of the different tags are synchronized by product with the online store and are saved in the Shopify product file (\"Tags\" field). The values contained in the \"Tags\" field can be used to integrate filters into your collections (categories) pages. Please refer to your theme's documentation or to an expert to add filters to your collections page.";
                this.label4.Text = "The section below allows you to copy the values of each of the tags and all you have to do is paste them into your Shopify theme at the requested location.";
                this.label5.Text = "Depending on your theme, the way you use tags to display filters may differ. Please refer to your theme's documentation or to an expert if necessary.";
                this.label6.Text = "Tag type";
                this.rdnTagSimple.Text = "Simple (Ex: white)";
                this.rdnTagGroupe.Text = "Grouped (Ex: color_white)";
                this.label7.Text = "* If you have no idea, just leave it to simple";
                this.lblEnregistre.Text = "Saved ..";
                this.btnSynchroniserTags.Text = "Sync tags in Shopify";
            }
        }

        private void Chargement()
        {
            // Only the stored online parameters are read from this instance, so the three other
            // constructor arguments are passed as null.
            var synchro = new Synchronisation(surf_connectionstring, null, null, null, idClientRensatix);
            // The designer checks rdnTagSimple by default, so only the grouped case needs a
            // change. The radio handlers are not attached yet, so this does not save anything or
            // show the saved label.
            if (synchro.GetParametreEnLigne().TypeDeTags == Poco.Parametre.TypeTags.taggroupe)
            {
                this.rdnTagGroupe.Checked = true;
            }
            int Nrow;
            // Rows are ordered by their label in the current language, so row order can differ
            // between French and English.
            foreach (Synchronisation.Tags type in ((Synchronisation.Tags[])Enum.GetValues(typeof(Synchronisation.Tags))).OrderBy(t => Synchronisation.TagToString(t, this.isAnglais)))
            {
                Nrow = dgvTags.Rows.Add();
                // The enum's int value is stored in the cell Tag. dgvTags_SelectionChanged casts
                // it back, so the switch does not depend on the displayed, upper-cased label.
                dgvTags.Rows[Nrow].Cells[0].Tag = (int)type;
                dgvTags.Rows[Nrow].Cells[0].Value = Synchronisation.TagToString(type, this.isAnglais).ToUpper();
            }

            // Handlers are attached only after the initial check state is set. If they were
            // attached earlier, loading a grouped setting would fire rdnTagGroupe_CheckedChanged
            // and write the value back.
            this.rdnTagSimple.CheckedChanged += new System.EventHandler(this.rdnTagSimple_CheckedChanged);
            this.rdnTagGroupe.CheckedChanged += new System.EventHandler(this.rdnTagGroupe_CheckedChanged);
        }

        private void EnregistrerTypeTag(Poco.Parametre.TypeTags type)
        {
            // Only the row with idparametre = 1 is updated. If that row does not exist, nothing is
            // saved.
            string reqUpdate = "update parametre_en_ligne set type_tags = @type where idparametre = 1;";
            using (IDbConnection con = new MySqlConnector.MySqlConnection(surf_connectionstring))
            {
                if (con.State == ConnectionState.Closed) con.Open();

                DynamicParameters dParam = new DynamicParameters();
                // The enum is written as its integer value, typed Int16.
                dParam.Add("@type", (int)type, DbType.Int16, ParameterDirection.Input);
                con.Execute(reqUpdate, dParam);
            }
        }

        private string GetColorValues()
        {
            // Distinct non-empty colours of products that have stock flagged en_ligne = 1, sorted
            // alphabetically.
            string req = "select distinct(p.couleur) from stock as stck join produit as p on p.id = stck.idproduit and p.couleur <> '' where stck.en_ligne = 1 order by p.couleur;";
            using (IDbConnection con = new MySqlConnector.MySqlConnection(surf_connectionstring))
            {
                if (con.State == ConnectionState.Closed) con.Open();

                IEnumerable<string> res = con.Query<string>(req);
                string couleur = string.Empty;
                // The first value is added alone and later ones get a ", " prefix; for example,
                // blanc and noir give "blanc, noir". An empty result returns an empty string.
                res.ToList().ForEach(c => couleur += (string.IsNullOrWhiteSpace(couleur) ? c : ", " + c));
                return couleur;
            }
        }
        
        private string GetStyleValues()
        {
            // Uses the same join and row filter as GetColorValues (online stock, non-empty colour)
            // but selects distinct styles.
            string req = "select distinct(p.style) from stock as stck join produit as p on p.id = stck.idproduit and p.couleur <> '' where stck.en_ligne = 1 order by p.style;";
            using (IDbConnection con = new MySqlConnector.MySqlConnection(surf_connectionstring))
            {
                if (con.State == ConnectionState.Closed) con.Open();

                IEnumerable<string> res = con.Query<string>(req);
                string style = string.Empty;
                res.ToList().ForEach(c => style += (string.IsNullOrWhiteSpace(style) ? c : ", " + c));
                return style;
            }
        }
        
        private string GetCollectionValues()
        {
            // Uses the same join and filter again, selecting distinct collections.
            string req = "select distinct(p.collection) from stock as stck join produit as p on p.id = stck.idproduit and p.couleur <> '' where stck.en_ligne = 1 order by p.collection;";
            using (IDbConnection con = new MySqlConnector.MySqlConnection(surf_connectionstring))
            {
                if (con.State == ConnectionState.Closed) con.Open();

                IEnumerable<string> res = con.Query<string>(req);
                string collection = string.Empty;
                res.ToList().ForEach(c => collection += (string.IsNullOrWhiteSpace(collection) ? c : ", " + c));
                return collection;
            }
        }
        
        private string GetDimensionValues()
        {
            // A dimension is built as largeur + 'X' + longueur only when both are non-zero; for
            // example, 80 and 120 give "80X120". Otherwise it is '' and HAVING drops it. Sorting
            // is on the text, so "100X200" comes before "80X120".
            string req = "select distinct(if (p.largeur <> 0 and p.longueur <> 0, concat(p.largeur,'X',p.longueur),'')) Dimension from stock as stck join produit as p on p.id = stck.idproduit and p.couleur <> '' where stck.en_ligne = 1 having Dimension<> '' order by Dimension;";
            using (IDbConnection con = new MySqlConnector.MySqlConnection(surf_connectionstring))
            {
                if (con.State == ConnectionState.Closed) con.Open();

                IEnumerable<string> res = con.Query<string>(req);
                string dimension = string.Empty;
                res.ToList().ForEach(c => dimension += (string.IsNullOrWhiteSpace(dimension) ? c : ", " + c));
                return dimension;
            }
        }
        
        private string GetSousCategoriesValues()
        {
            // Sub-categories are read straight from categories_sous_categories, so they are not
            // limited to online stock, and they always use the French description, even in English
            // mode.
            string req = "select descriptionfr from categories_sous_categories order by descriptionfr;";
            using (IDbConnection con = new MySqlConnector.MySqlConnection(surf_connectionstring))
            {
                if (con.State == ConnectionState.Closed) con.Open();

                IEnumerable<string> res = con.Query<string>(req);
                string souscat = string.Empty;
                res.ToList().ForEach(c => souscat += (string.IsNullOrWhiteSpace(souscat) ? c : ", " + c));
                return souscat;
            }
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void frmTags_Shown(object sender, EventArgs e)
        {
            // Clearing the selection before subscribing keeps the grid's automatic first-row
            // selection from running a query. txtValeurs stays empty until the user picks a tag.
            dgvTags.ClearSelection();
            dgvTags.SelectionChanged += new System.EventHandler(dgvTags_SelectionChanged);
        }

        private void dgvTags_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentCell is null when no cell is selected.
            if (dgvTags.CurrentCell == null) return;
            // A Tags value with no case below leaves txtValeurs showing its previous text.
            switch ((Synchronisation.Tags)(int)dgvTags.CurrentCell.Tag)
            {
                case Synchronisation.Tags.couleur:
                    txtValeurs.Text = GetColorValues();
                    break;
                case Synchronisation.Tags.style:
                    txtValeurs.Text = GetStyleValues();
                    break;
                case Synchronisation.Tags.Collection:
                    txtValeurs.Text = GetCollectionValues();
                    break;
                case Synchronisation.Tags.Dimension:
                    txtValeurs.Text = GetDimensionValues();
                    break;
                case Synchronisation.Tags.souscategorie:
                    txtValeurs.Text = GetSousCategoriesValues();
                    break;
            }
        }

        private void btnCopier_Click(object sender, EventArgs e)
        {
            // The empty or whitespace check runs before any clipboard call, so a blank box only
            // shows the warning.
            if (string.IsNullOrWhiteSpace(txtValeurs.Text))
            {
                string message;
                if (this.isAnglais)
                {
                    message = "There is nothing to copy";
                }
                else
                {
                    message = "Il n'y a rien à copier";
                }
                MessageBox.Show(message, "Attention");
                return;
            }

            this.Cursor = Cursors.AppStarting;
            Clipboard.SetText(txtValeurs.Text);
            this.Cursor = Cursors.Default;

            lblcopie.Visible = true;
            // Waits three seconds on a worker thread, then hides the label through BeginInvoke on
            // the UI thread. The IsHandleCreated check skips the hide once the form's handle no
            // longer exists.
            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(3000);
                if (this.IsHandleCreated)
                {
                    lblcopie.BeginInvoke(new Action(() => { lblcopie.Visible = false; }));
                }
            }
                    );
        }

        /// <summary>
        /// Switching options raises CheckedChanged on both radio buttons. Only the one that became
        /// checked saves, but both show lblEnregistre and start their own three-second hide.
        /// </summary>
        private void rdnTagSimple_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdnTagSimple.Checked)
            {
                // The saved value is written straight to the database, before and independently of
                // any synchronisation request.
                EnregistrerTypeTag(Poco.Parametre.TypeTags.tagsimple);
            }
            lblEnregistre.Visible = true;
            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(3000);
                if (this.IsHandleCreated)
                {
                    lblEnregistre.BeginInvoke(new Action(() => { lblEnregistre.Visible = false; }));
                }
            }
                    );
        }

        /// <summary>
        /// Mirrors rdnTagSimple_CheckedChanged for the grouped format.
        /// </summary>
        private void rdnTagGroupe_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdnTagGroupe.Checked)
            {
                EnregistrerTypeTag(Poco.Parametre.TypeTags.taggroupe);
            }
            lblEnregistre.Visible = true;
            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(3000);
                if (this.IsHandleCreated)
                {
                    lblEnregistre.BeginInvoke(new Action(() => { lblEnregistre.Visible = false; }));
                }
            }
                    );
        }

        private void btnSynchroniserTags_Click(object sender, EventArgs e)
        {
            string message;

            if (this.isAnglais)
            {
                message = "Warning, synchronizing the tags to the Shopify store will overwrite the existing tags. If you made any changes to the tags in Shopify product listings, you will lose them. Do you want to continue?";
            }
            else
            {
                message = "Attention, synchroniser les tags à la boutique Shopify écrasera les tags existants. Si vous aviez fait des modifications aux tags dans les fiches produit Shopify, vous les perderez. Désirez-vous continuer ?";
            }
            // Only an explicit No cancels. Yes falls through to setting the flag.
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }

            // The flag is set before Close so it is already true when the form finishes closing.
            this.StartSynchroTag = true;
            this.Close();
        }
    }
}
