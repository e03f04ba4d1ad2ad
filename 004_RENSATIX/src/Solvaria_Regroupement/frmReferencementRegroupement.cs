/*
 * Lets the user link the banner's categories, units of measure and suppliers to the client's own
 * records, saving each link as a Referencement row. The constructor only translates captions and
 * prepares the font and toolbar; the data is loaded in the Shown handler through RemplirTbl, which
 * fills three lists, auto-matches what it can and sizes the three virtual-mode grids. The
 * CellValueNeeded and CellFormatting handlers read those lists by row index, and the
 * CellContentClick handlers open a picker, insert or update the reference, then patch the list
 * item in memory. Confirm runs ValiderSiReferencementEffectues and raises ReferencementEffectues
 * only when every required link exists.
 */
using DevExpress.XtraPdfViewer;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.SolvaRia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmReferencementRegroupement : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Set to true only by the Confirm button after validation passes; closing through Fermer
        /// or the window frame leaves it false.
        /// </summary>
        public bool ReferencementEffectues = false;
        /// <summary>
        /// Backing list for dgvCategories: grid row i shows element i, so the list order fixed in
        /// RemplirTbl is the display order and must not change without resizing the grid.
        /// </summary>
        private List<CategorieRegroupement> lstCategories = null;
        private List<UMRegroupement> lstUMs = null;
        private List<FournisseurNonSynchronise> lstFournisseurs = null;
        /// <summary>
        /// Cache of saved references, used to decide between Insert and Update when a link is made;
        /// it is reloaded after every insert so the new row can be found and updated on a later
        /// click instead of being inserted a second time.
        /// </summary>
        private List<Referencement> lstReferencements = null;
        /// <summary>
        /// Client id passed to the Methodes lookups of banner data and to the supplier exclusion
        /// dialog.
        /// </summary>
        private int idclientencours;
        /// <summary>
        /// Underlined font shared by every clickable cell, created once in Chargement rather than
        /// on each CellFormatting call.
        /// </summary>
        private Font refFont;
        /// <summary>
        /// Profit margin entries; a supplier counts as having a price agreement when any entry for
        /// it has EscPrix or MajCout above zero.
        /// </summary>
        private List<Entites.Categories.MargeProfit> lstMargeProfit;

        /// <summary>
        /// InitializeComponent must run first because ChargerTraduction and Chargement write to
        /// controls it creates; no database data is read until the form is shown.
        /// </summary>
        public frmReferencementRegroupement(int idclient)
        {
            InitializeComponent();
            this.idclientencours = idclient;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only English overrides are set here; the French captions come from InitializeComponent,
        /// so the French display relies on leaving those designer values intact.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Cross-reference";

                qitmFermer.Title = "Close";
                qitmConfirmer.Title = "Confirm";

                this.tabFournisseur.Text = "Supplier";
                this.tabCategorie.Text = "Category";
                this.tabUniteVente.Text = "Unit of measure";

                ColFournisseur.HeaderText = "Your supplier";
                ColFournisseurRegroupement.HeaderText = "Banner supplier";
                ColCategorie.HeaderText = "Your category";
                ColCategorieRegroupement.HeaderText = "Banner category";
                ColUM.HeaderText = "Your unit of measure";
                ColUMRegroupement.HeaderText = "Banner unit of measure";
                qitmExclureDesFournisseurs.Title = "Exclude suppliers from synchronization";
                ColEntenteDePrix.HeaderText = "Price agreement";
            }
        }

        private void Chargement()
        {
            refFont = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            // The supplier exclusion toolbar is hidden for the solvaria banner, where supplier
            // links and price agreements are not required by Confirm.
            if (Singleton.GetInstance.RegroupementDuClient == ControleRensatix.Regroupement.solvaria)
                qToolBar2.Visible = false;
        }

        /// <summary>
        /// Rebuilds all three lists from the database, so it can be called again (as after the
        /// exclusion dialog) and every in-memory link state is replaced by what the database and
        /// the matching rules produce. The cursor is switched to AppStarting for the duration.
        /// </summary>
        private void RemplirTbl()
        {
            this.Cursor = Cursors.AppStarting;
            // Loaded before the matching loops because each loop consults saved references for its
            // own TypeErreur.
            this.lstReferencements = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstReferencement(null, null, true);
            // Only the client's purchase-type suppliers are candidates for supplier matching.
            List<Fournisseur> lstFournsClient = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseurParType(Fournisseur.Type.achat, false, null, null);
            List<Entites.Categories> lstCatsClient = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(null, null, true);
            List<Mesure> lstUnitesVenteClient = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente(null, null, true);
            // Kept in the field so the click handlers can recompute price agreement state without
            // another query.
            lstMargeProfit = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitComplet();

            //Categories
            lstCategories = Methodes.GetLstCategorieRegroupement(idclientencours, Singleton.GetInstance.RegroupementDuClient).OrderBy(c => Langue.IsAnglais() ? c.DescriptionAn : c.DescriptionFr).ToList();
            // Rows were sorted by the description in the current language, which also sets the
            // grid order. Each banner category is first matched by name, then possibly by a saved
            // reference, and ends up with a display value in VotreCategorie or stays unlinked.
            lstCategories.ForEach(cat =>
            {
                // Case-insensitive comparison in all four French/English combinations, so a banner
                // category "Viandes"/"Meats" matches a client category whose English description
                // is "MEATS"; Find keeps the first client category that matches.
                Entites.Categories catMarchand = lstCatsClient.Find(c => c.DescriptionFr.ToUpper() == cat.DescriptionFr.ToUpper() || c.DescriptionAn.ToUpper() == cat.DescriptionAn.ToUpper() || c.DescriptionFr.ToUpper() == cat.DescriptionAn.ToUpper() || c.DescriptionAn.ToUpper() == cat.DescriptionFr.ToUpper());
                // For the solvaria banner, a case-insensitive description match in either language
                // is enough on its own. For any other banner, a saved reference is always
                // consulted and, when it points to an existing category, replaces the name match.
                if (catMarchand == null || Singleton.GetInstance.RegroupementDuClient != ControleRensatix.Regroupement.solvaria)
                {
                    // The saved value is compared with either banner description, upper-cased on
                    // both sides, so a reference stored under the French text still matches
                    // whatever case it was saved in.
                    Referencement refer = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.categorie && (r.ValeurXml.ToUpper() == cat.DescriptionAn.ToUpper() || r.ValeurXml.ToUpper() == cat.DescriptionFr.ToUpper()));
                    if (refer != null)
                    {
                        // A reference whose target category no longer exists is ignored, and any
                        // name match found above is kept.
                        Entites.Categories clientCat = lstCatsClient.Find(c => c.IdCategorie == refer.IdEntiteRensatix);
                        if (clientCat != null)
                        {
                            catMarchand = clientCat;
                            // ValeurReferencement marks that the link came from a saved reference
                            // rather than from a name match.
                            cat.ValeurReferencement = true;
                        }
                    }
                }
                if (catMarchand != null)
                {
                    // An empty VotreCategorie is what both the grid prompt and the validation
                    // treat as unlinked.
                    cat.VotreCategorie = Langue.IsAnglais() ? catMarchand.DescriptionAn : catMarchand.DescriptionFr;
                }
            });
            // In virtual mode the rows hold no data; only their count matters, and CellValueNeeded
            // supplies the text. Rows.Add(int) rejects a count below one, hence the guard for an
            // empty list.
            dgvCategories.Rows.Clear();
            if (lstCategories.Count > 0)
                dgvCategories.Rows.Add(lstCategories.Count);
            // Leaves no cell highlighted after the reload.
            dgvCategories.ClearSelection();

            //Unités
            this.lstUMs = Methodes.GetLstUniteVenteRegroupement(idclientencours, Singleton.GetInstance.RegroupementDuClient).OrderBy(c => Langue.IsAnglais() ? c.CodeAn : c.CodeFr).ToList();
            // Same three-step rule as categories, using the client's Code (French) and CodeAn
            // against the banner's CodeFr and CodeAn.
            lstUMs.ForEach(um =>
            {
                // Any pairing of French and English codes counts, case-insensitively; the first
                // client unit found wins.
                Mesure mesureMarchand = lstUnitesVenteClient.Find(u => u.Code.ToUpper() == um.CodeFr.ToUpper() || u.CodeAn.ToUpper() == um.CodeAn.ToUpper() || u.Code.ToUpper() == um.CodeAn.ToUpper() || u.CodeAn.ToUpper() == um.CodeFr.ToUpper());
                // The same rule as for categories: for solvaria, a code match is kept; otherwise a
                // saved reference takes precedence when its unit still exists.
                if (mesureMarchand == null || Singleton.GetInstance.RegroupementDuClient != ControleRensatix.Regroupement.solvaria)
                {
                    // References for units are looked up against either banner code, upper-cased.
                    Referencement refer = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.um && (r.ValeurXml.ToUpper() == um.CodeFr.ToUpper() || r.ValeurXml.ToUpper() == um.CodeAn.ToUpper()));
                    if (refer != null)
                    {
                        Mesure clientMesure = lstUnitesVenteClient.Find(u => u.Id == refer.IdEntiteRensatix);
                        if (clientMesure != null)
                        {
                            mesureMarchand = clientMesure;
                            um.ValeurReferencement = true;
                        }
                    }
                }
                if (mesureMarchand != null)
                {
                    // Display value follows the current language; empty means the unit stays
                    // unlinked.
                    um.VotreCode = Langue.IsAnglais() ? mesureMarchand.CodeAn : mesureMarchand.Code;
                }
            });
            // Same grid sizing as for categories, guarded because Rows.Add(int) needs at least one
            // row.
            dgvUniteMesure.Rows.Clear();
            if (lstUMs.Count > 0)
                dgvUniteMesure.Rows.Add(lstUMs.Count);
            dgvUniteMesure.ClearSelection();

            //Fournisseur
            this.lstFournisseurs = Methodes.GetLstFournisseurRegroupementPourSynchronisation(idclientencours, Singleton.GetInstance.RegroupementDuClient).OrderBy(f => f.NomFournisseur).ToList().FindAll(f => f.NePasSynchroniser == false);
            // Suppliers flagged NePasSynchroniser were filtered out above, so excluded suppliers
            // never appear or take part in validation. One opened connection is shared by every
            // reference inserted during the loop and is closed after it.
            Connexion sqlHelper = new Connexion(true);
            sqlHelper.MySqlCommande.Connection.Open();
            lstFournisseurs.ForEach(fourn =>
            {
                // Exact, case-sensitive comparison of the client supplier number with the banner
                // supplier number.
                Fournisseur fournMarchand = lstFournsClient.Find(f => f.Numero == fourn.NumeroFournisseur);
                // Supplier numbers are matched exactly on the first pass. For non-solvaria banners,
                // a saved reference is then tried and overrides that match.
                if (fournMarchand == null || Singleton.GetInstance.RegroupementDuClient != ControleRensatix.Regroupement.solvaria)
                {
                    // Supplier references are keyed by the upper-cased banner supplier number, the
                    // same key the click handler writes.
                    Referencement refer = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == fourn.NumeroFournisseur.ToUpper());
                    if (refer != null)
                    {
                        Fournisseur clientFourn = lstFournsClient.Find(f => f.IdFournisseur == refer.IdEntiteRensatix);
                        if (clientFourn != null)
                        {
                            fournMarchand = clientFourn;
                            fourn.ValeurReferencement = true;
                        }
                    }
                }
                // Last fallback, run for every banner: a case-insensitive name match accepted only
                // when exactly one client supplier has that name. With two client suppliers named
                // "ACME" the row stays unlinked for the user to resolve.
                if (fournMarchand == null)
                {
                    var listeFournMarchand = lstFournsClient.FindAll(f => f.Nom.ToUpper() == fourn.NomFournisseur.ToUpper());
                    if (listeFournMarchand.Count == 1)
                    {
                        fournMarchand = listeFournMarchand.First();
                        // The name match is saved at once as a reference, so on the next load step
                        // two finds it even if a second supplier with the same name is later
                        // added.
                        Referencement refer = new Referencement(0, fourn.NumeroFournisseur.ToUpper(), fournMarchand.IdFournisseur, Erreur.Type.fournisseur);
                        refer.Insert(sqlHelper.MySqlCommande);
                        fourn.ValeurReferencement = true;
                    }
                }
                    
                if (fournMarchand != null)
                {
                    fourn.VotreFournisseur = fournMarchand.Nom;
                    // The client supplier number is what the price agreement column later uses to
                    // open the supplier.
                    fourn.NumeroFournisseurMarchand = fournMarchand.Numero;

                    // Example: a margin entry for this supplier with EscPrix 0 and MajCout 2 is
                    // enough to mark the agreement as configured.
                    if (lstMargeProfit.Any(m => m.IdFournisseur == fournMarchand.IdFournisseur && (m.EscPrix > 0 || m.MajCout > 0)))
                    {
                        fourn.EntentePrixConfiguree = true;
                    }
                }
            });
            // The connection is closed and released once the loop has finished all its inserts.
            sqlHelper.MySqlCommande.Connection.Close();
            sqlHelper.Dispose();
            // Reloaded so references inserted by the name fallback are in the cache, letting a
            // later click update them rather than insert duplicates.
            this.lstReferencements = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstReferencement(null, null, true);
            dgvFournisseurs.Rows.Clear();
            // Grid sized to the filtered supplier list, guarded for an empty list.
            if (lstFournisseurs.Count > 0)
                dgvFournisseurs.Rows.Add(lstFournisseurs.Count);
            dgvFournisseurs.ClearSelection();
            // Restores the normal cursor once every grid has been sized.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Checks, in this order: unlinked suppliers, suppliers without a price agreement, unlinked
        /// categories, then unlinked units. It stops at the first failing group, switches to its
        /// tab and scrolls to the first incomplete row. The two supplier checks are skipped
        /// entirely for the solvaria banner.
        /// </summary>
        private bool ValiderSiReferencementEffectues()
        {
            // The first unlinked supplier decides the row to show; the banner test is evaluated
            // after the list scan, so the scan runs for every banner.
            if (lstFournisseurs.Any(c => String.IsNullOrWhiteSpace(c.VotreFournisseur)) && Singleton.GetInstance.RegroupementDuClient != ControleRensatix.Regroupement.solvaria)
            {
                // Any failure while switching tab or scrolling is swallowed, and the method still
                // reports the group as incomplete.
                int index = lstFournisseurs.IndexOf(lstFournisseurs.Find(c => String.IsNullOrWhiteSpace(c.VotreFournisseur)));
                try
                {
                    customTabCtrl7.SelectedTab = tabFournisseur;
                    dgvFournisseurs.FirstDisplayedScrollingRowIndex = index;
                }
                catch { }
                return false;
            }
            else if (lstFournisseurs.Any(c => c.EntentePrixConfiguree == false) && Singleton.GetInstance.RegroupementDuClient != ControleRensatix.Regroupement.solvaria)
            {
                // Reached only when every supplier is linked, so the first row without a
                // configured price agreement is shown.
                int index = lstFournisseurs.IndexOf(lstFournisseurs.Find(c => c.EntentePrixConfiguree == false));
                try
                {
                    customTabCtrl7.SelectedTab = tabFournisseur;
                    dgvFournisseurs.FirstDisplayedScrollingRowIndex = index;
                }
                catch { }
                return false;
            }
            else if (lstCategories.Any(c => String.IsNullOrWhiteSpace(c.VotreCategorie)))
            {
                // Categories are checked for every banner, solvaria included.
                int index = lstCategories.IndexOf(lstCategories.Find(c => String.IsNullOrWhiteSpace(c.VotreCategorie)));
                
                try
                {
                    customTabCtrl7.SelectedTab = tabCategorie;
                    dgvCategories.FirstDisplayedScrollingRowIndex = index;
                }
                catch { }
                return false;
            }
            else if (lstUMs.Any(c => String.IsNullOrWhiteSpace(c.VotreCode)))
            {
                // Units are the last group checked; they are only reached when suppliers and
                // categories already pass.
                int index = lstUMs.IndexOf(lstUMs.Find(c => String.IsNullOrWhiteSpace(c.VotreCode)));
                try
                {
                    customTabCtrl7.SelectedTab = tabUniteVente;
                    dgvUniteMesure.FirstDisplayedScrollingRowIndex = index;
                }
                catch { }
                return false;
            }
            else
            {
                // True only when no group stopped the checks above.
                return true;
            }
        }

        /// <summary>
        /// Loading here, not in the constructor, lets the form appear before the database calls
        /// run; the instructions message is shown modally after the grids are filled.
        /// </summary>
        private void frmReferencementRegroupement_Shown(object sender, EventArgs e)
        {
            RemplirTbl();

            string msg = "Pour bénéficier de la synchronisation des mises à jour de produits, vous devez effectuer des référencements entre vos données et ceux provenant de la bannière. Veuillez effectuer ou valider tous les référencements sur les fournisseurs, catégories et unités de mesure, puis cliquer sur confirmer une fois que vous aurez terminé." + Environment.NewLine + Environment.NewLine + "Assurez-vous d'exclure tous les fournisseurs que ne vous ne voulez pas que les produits soit synchronisés.";
            if (Langue.IsAnglais())
                msg = "To benefit from product update synchronization, you must create cross-references between your data and that from the banner. Please create or validate all references for suppliers, categories, and units of measure, then click confirm once you have finished." + Environment.NewLine + Environment.NewLine + "Be sure to exclude any suppliers whose products you do not want to be synchronized.";
            MessageBox.Show(msg, "Attention");
        }

        /// <summary>
        /// Virtual-mode supplier: the row index selects the list item and the column is chosen by
        /// its Name, so renaming a designer column would leave that column blank.
        /// </summary>
        private void dgvFournisseurs_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < lstFournisseurs.Count && e.RowIndex > -1)
            {
                FournisseurNonSynchronise fourn = lstFournisseurs[e.RowIndex];
                switch (dgvFournisseurs.Columns[e.ColumnIndex].Name)
                {
                    case "ColFournisseurRegroupement":
                        e.Value = fourn.NomFournisseur;
                        break;

                    case "ColFournisseur":
                        // An unlinked supplier shows a prompt instead of an empty cell; validation
                        // reads VotreFournisseur, not this text, so the prompt never counts as a
                        // link.
                        if (!String.IsNullOrWhiteSpace(fourn.VotreFournisseur))
                        {
                            e.Value = fourn.VotreFournisseur;
                        }
                        else
                        {
                            if (Langue.IsAnglais()) e.Value = "Link your corresponding supplier";
                            else e.Value = "Associer votre fournisseur correspondant";
                        }
                        break;
                    case "ColEntenteDePrix":
                        // Text depends only on EntentePrixConfiguree, which is recomputed after
                        // each link or price agreement dialog.
                        if (fourn.EntentePrixConfiguree)
                        {
                            if (Langue.IsAnglais())
                                e.Value = "Price agreements configured";
                            else
                                e.Value = "Ententes de prix configurées";
                        }
                        else
                        {
                            if (Langue.IsAnglais()) e.Value = "Configure price agreements";
                            else e.Value = "Configurer les ententes de prix";
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Same virtual-mode pattern for categories: banner description in the current language,
        /// then the linked category or a link prompt.
        /// </summary>
        private void dgvCategories_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < lstCategories.Count && e.RowIndex > -1)
            {
                CategorieRegroupement cat = lstCategories[e.RowIndex];
                switch (dgvCategories.Columns[e.ColumnIndex].Name)
                {
                    case "ColCategorieRegroupement":
                        e.Value = Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr;
                        break;

                    case "ColCategorie":
                        if (!String.IsNullOrWhiteSpace(cat.VotreCategorie))
                        {
                            e.Value = cat.VotreCategorie;
                        }
                        else
                        {
                            if (Langue.IsAnglais()) e.Value = "Link your corresponding category";
                            else e.Value = "Associer votre catégorie correspondante";
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Same virtual-mode pattern for units: banner code in the current language, then the
        /// linked unit or a link prompt.
        /// </summary>
        private void dgvUniteMesure_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < lstUMs.Count && e.RowIndex > -1)
            {
                UMRegroupement um = lstUMs[e.RowIndex];
                switch (dgvUniteMesure.Columns[e.ColumnIndex].Name)
                {
                    case "ColUMRegroupement":
                        e.Value = Langue.IsAnglais() ? um.CodeAn : um.CodeFr;
                        break;

                    case "ColUM":
                        if (!String.IsNullOrWhiteSpace(um.VotreCode))
                        {
                            e.Value = um.VotreCode;
                        }
                        else
                        {
                            if (Langue.IsAnglais()) e.Value = "Link your corresponding unit of measure";
                            else e.Value = "Associer votre unité de mesure correspondante";
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Colours encode state: an unlinked supplier cell and an unconfigured agreement get
        /// Util.GetCouleurTextbox, a configured agreement is light green. Both clickable columns
        /// get the underlined font and HotTrack colour so they read as links.
        /// </summary>
        private void dgvFournisseurs_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < lstFournisseurs.Count && e.RowIndex > -1)
            {
                FournisseurNonSynchronise fourn = lstFournisseurs[e.RowIndex];
                if (String.IsNullOrWhiteSpace(fourn.VotreFournisseur) && dgvFournisseurs.Columns[e.ColumnIndex].Name == ColFournisseur.Name)
                {
                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                }
                // The two price agreement branches are exclusive on EntentePrixConfiguree, so each
                // agreement cell gets exactly one background.
                if (!fourn.EntentePrixConfiguree && dgvFournisseurs.Columns[e.ColumnIndex].Name == ColEntenteDePrix.Name)
                {
                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                }
                else if(fourn.EntentePrixConfiguree && dgvFournisseurs.Columns[e.ColumnIndex].Name == ColEntenteDePrix.Name)
                {
                    e.CellStyle.BackColor = Color.LightGreen;
                }
                // Applied regardless of state, so a linked supplier remains clickable for
                // relinking.
                if (dgvFournisseurs.Columns[e.ColumnIndex].Name == ColFournisseur.Name || dgvFournisseurs.Columns[e.ColumnIndex].Name == ColEntenteDePrix.Name)
                {
                    e.CellStyle.Font = refFont;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
            }
        }

        /// <summary>
        /// Highlights an unlinked category cell and styles the whole client column as a link.
        /// </summary>
        private void dgvCategories_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < lstCategories.Count && e.RowIndex > -1)
            {
                CategorieRegroupement cat = lstCategories[e.RowIndex];
                if (String.IsNullOrWhiteSpace(cat.VotreCategorie) && dgvCategories.Columns[e.ColumnIndex].Name == ColCategorie.Name)
                {
                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                }
                if (dgvCategories.Columns[e.ColumnIndex].Name == ColCategorie.Name)
                {
                    e.CellStyle.Font = refFont;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
            }
        }

        /// <summary>
        /// Highlights an unlinked unit cell and styles the whole client unit column as a link.
        /// </summary>
        private void dgvUniteMesure_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstUMs.Count)
            {
                UMRegroupement um = lstUMs[e.RowIndex];
                if (String.IsNullOrWhiteSpace(um.VotreCode) && dgvUniteMesure.Columns[e.ColumnIndex].Name == ColUM.Name)
                {
                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                }
                if (dgvUniteMesure.Columns[e.ColumnIndex].Name == ColUM.Name)
                {
                    e.CellStyle.Font = refFont;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
            }
        }

        /// <summary>
        /// The client supplier column opens a supplier picker and saves the chosen link; the price
        /// agreement column opens the linked supplier's record. Clicks on the banner column do
        /// nothing.
        /// </summary>
        private void dgvFournisseurs_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < lstFournisseurs.Count && e.RowIndex > -1)
            {
                FournisseurNonSynchronise fourn = lstFournisseurs[e.RowIndex];
                if (dgvFournisseurs.Columns[e.ColumnIndex].Name == ColFournisseur.Name)
                {
                    frmRechercheFournisseur frmFourn = new frmRechercheFournisseur(false, false, false, true);
                    frmFourn.ShowDialog();
                    // Closing the picker without a selection leaves the row and the database
                    // untouched.
                    if (frmFourn.FournisseurSelectionne != null)
                    {
                        // Same key as RemplirTbl uses, so a link found or auto-saved there is
                        // updated rather than duplicated.
                        Referencement refer = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == fourn.NumeroFournisseur.ToUpper());
                        if (refer == null)
                        {
                            refer = new Referencement(0, fourn.NumeroFournisseur.ToUpper(), frmFourn.FournisseurSelectionne.IdFournisseur, Erreur.Type.fournisseur);
                            // Inserted with a new id of zero, then the cache is reloaded so this
                            // reference can be found and updated on the next click.
                            refer.Insert();
                            lstReferencements = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstReferencement(null, null, true);
                        }
                        else
                        {
                            // An existing reference is retargeted to the newly picked supplier and
                            // saved in place.
                            refer.IdEntiteRensatix = frmFourn.FournisseurSelectionne.IdFournisseur;
                            refer.Update();
                        }

                        // Patching the list item is enough for the display, since the grid reads
                        // its values from the list.
                        fourn.VotreFournisseur = frmFourn.FournisseurSelectionne.Nom;
                        fourn.NumeroFournisseurMarchand = frmFourn.FournisseurSelectionne.Numero;

                        // Uses the cached margins; choosing a supplier without a qualifying entry
                        // turns a configured agreement back to unconfigured.
                        if (lstMargeProfit.Any(m => m.IdFournisseur == frmFourn.FournisseurSelectionne.IdFournisseur && (m.EscPrix > 0 || m.MajCout > 0)))
                        {
                            fourn.EntentePrixConfiguree = true;
                        }
                        else
                        {
                            fourn.EntentePrixConfiguree = false;
                        }

                        // Shows the saved label, then hides it three seconds later from a pool
                        // thread. BeginInvoke runs the hide on the UI thread, and the
                        // IsHandleCreated check skips it once the label's handle no longer exists.
                        if (Langue.IsAnglais()) lblEnregistre.Text = "Saved!";
                        else lblEnregistre.Text = "Enregistré!";
                        lblEnregistre.Visible = true;
                        lblEnregistre.Refresh();
                        Task.Run(new Action(() =>
                        {
                            Thread.Sleep(3000);
                            if (lblEnregistre.IsHandleCreated)
                            {
                                lblEnregistre.BeginInvoke(new Action(() =>
                                {
                                    lblEnregistre.Visible = false;
                                    lblEnregistre.Refresh();
                                }));
                            }
                        }));
                    }
                }
                else if (dgvFournisseurs.Columns[e.ColumnIndex].Name == ColEntenteDePrix.Name)
                {
                    // NumeroFournisseurMarchand is only set by a match or a link, so an unlinked
                    // row gets a message instead of a dialog.
                    if (String.IsNullOrWhiteSpace(fourn.NumeroFournisseurMarchand))
                    {
                        string msg = "Vous devez d'abord associer un fournisseur avant de configurer les ententes de prix.";
                        if (Langue.IsAnglais()) msg = "You must first link a supplier before configuring price agreements.";
                        MessageBox.Show(msg, "Attention");
                    }
                    else
                    {
                        // The supplier is fetched again by number; if none is found, nothing opens
                        // and the flag keeps its value.
                        Fournisseur clientFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(fourn.NumeroFournisseurMarchand);
                        if (clientFournisseur != null)
                        {
                            // After the supplier dialog closes, margins are reloaded from the
                            // database so agreements added or removed there are reflected in the
                            // flag.
                            frmFournisseur frmClientFourn = new frmFournisseur(clientFournisseur.IdFournisseur, frmFournisseur.FenetreAppeler.fournisseur, true, true, false);
                            frmClientFourn.ShowDialog();

                            lstMargeProfit = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitComplet();
                            if (lstMargeProfit.Any(m => m.IdFournisseur == clientFournisseur.IdFournisseur && (m.EscPrix > 0 || m.MajCout > 0)))
                            {
                                fourn.EntentePrixConfiguree = true;
                            }
                            else
                            {
                                fourn.EntentePrixConfiguree = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the client category column reacts; the picker result is cast to Entites.Categories,
        /// matching the referencementCat search mode requested.
        /// </summary>
        private void dgvCategories_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < lstCategories.Count && e.RowIndex > -1)
            {
                CategorieRegroupement cat = lstCategories[e.RowIndex];
                if (dgvCategories.Columns[e.ColumnIndex].Name == ColCategorie.Name)
                {
                    frmRechercheCategoriesUM frmCatUm = new frmRechercheCategoriesUM(frmRechercheCategoriesUM.Recherche.referencementCat);
                    frmCatUm.ShowDialog();
                    if (frmCatUm.Selectionne != null)
                    {
                        Entites.Categories catselect = (Entites.Categories)frmCatUm.Selectionne;

                        // Looks up against either banner description, the same way RemplirTbl
                        // does.
                        Referencement refer = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.categorie && (r.ValeurXml.ToUpper() == cat.DescriptionFr.ToUpper() || r.ValeurXml.ToUpper() == cat.DescriptionAn.ToUpper()));
                        if (refer == null)
                        {
                            // New category references are stored under the banner's French
                            // description as is; lookups upper-case both sides, so the case of
                            // that stored text does not matter.
                            refer = new Referencement(0, cat.DescriptionFr, catselect.IdCategorie,Erreur.Type.categorie);
                            refer.Insert();
                            lstReferencements = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstReferencement(null, null, true);
                        }
                        else
                        {
                            refer.IdEntiteRensatix = catselect.IdCategorie;
                            refer.Update();
                        }

                        // The display value comes from the picked category's Description, and a
                        // non-empty value is what validation requires.
                        cat.VotreCategorie = catselect.Description;

                        // Same three-second saved label as for suppliers.
                        if (Langue.IsAnglais()) lblEnregistre.Text = "Saved!";
                        else lblEnregistre.Text = "Enregistré!";
                        lblEnregistre.Visible = true;
                        lblEnregistre.Refresh();
                        Task.Run(new Action(() =>
                        {
                            Thread.Sleep(3000);
                            if (lblEnregistre.IsHandleCreated)
                            {
                                lblEnregistre.BeginInvoke(new Action(() =>
                                {
                                    lblEnregistre.Visible = false;
                                    lblEnregistre.Refresh();
                                }));
                            }
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Only the client unit column reacts; the picker runs in referencementUM mode and its
        /// result is cast to Mesure.
        /// </summary>
        private void dgvUniteMesure_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstUMs.Count)
            {
                UMRegroupement um = lstUMs[e.RowIndex];
                if (dgvUniteMesure.Columns[e.ColumnIndex].Name == ColUM.Name)
                {
                    frmRechercheCategoriesUM frmUM = new frmRechercheCategoriesUM(frmRechercheCategoriesUM.Recherche.referencementUM);
                    frmUM.ShowDialog();
                    if (frmUM.Selectionne != null)
                    {
                        Mesure mesureSelect = (Mesure)frmUM.Selectionne;

                        Referencement refer = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.um && (r.ValeurXml.ToUpper() == um.CodeFr.ToUpper() || r.ValeurXml.ToUpper() == um.CodeAn.ToUpper()));
                        if (refer == null)
                        {
                            // New unit references are stored under the banner's French code; the
                            // lookup above matches either code, case-insensitively.
                            refer = new Referencement(0, um.CodeFr, mesureSelect.Id,Erreur.Type.um);
                            refer.Insert();
                            lstReferencements = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstReferencement(null, null, true);
                        }
                        else
                        {
                            refer.IdEntiteRensatix = mesureSelect.Id;
                            refer.Update();
                        }

                        // Display code follows the current language, as in RemplirTbl.
                        um.VotreCode = Langue.IsAnglais() ? mesureSelect.CodeAn : mesureSelect.Code;

                        // Same three-second saved label as the other grids.
                        if (Langue.IsAnglais()) lblEnregistre.Text = "Saved!";
                        else lblEnregistre.Text = "Enregistré!";
                        lblEnregistre.Visible = true;
                        lblEnregistre.Refresh();
                        Task.Run(new Action(() =>
                        {
                            Thread.Sleep(3000);
                            if (lblEnregistre.IsHandleCreated)
                            {
                                lblEnregistre.BeginInvoke(new Action(() =>
                                {
                                    lblEnregistre.Visible = false;
                                    lblEnregistre.Refresh();
                                }));
                            }
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Closes without setting ReferencementEffectues, so it stays false.
        /// </summary>
        private void qitmFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // On failure the validation has already moved to the offending tab and row before this
            // message appears.
            if (ValiderSiReferencementEffectues() == false)
            {
                string msg = "Certains référencements n'ont pas été effectués. Veuillez effectuez les référencement restants.";
                if (Langue.IsAnglais()) msg = "Some cross-references have not been made. Please make the remaining cross-references.";
                MessageBox.Show(msg,"Attention");
            }
            else
            {
                // Set before Close so the flag is already true when the form closes.
                ReferencementEffectues = true;
                this.Close();
            }
        }

        /// <summary>
        /// Exclusions are made in a separate dialog; RemplirTbl then rebuilds every list, so newly
        /// excluded suppliers drop out of the grid and out of validation.
        /// </summary>
        private void qitmExclureDesFournisseurs_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmFournisseurNonSynchronise frmFourn = new frmFournisseurNonSynchronise(false, idclientencours);
            frmFourn.ShowDialog();
            RemplirTbl();
        }
    }
}
