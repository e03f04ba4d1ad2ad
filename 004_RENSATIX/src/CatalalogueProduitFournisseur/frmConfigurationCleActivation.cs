/*
 * Shows the supplier product-catalog configurations in a virtual-mode grid and lets the user link
 * each catalog to an existing supplier, enter an activation key or open login settings, and
 * request keys by email. On Shown, RemplirTbl builds lstConfiguration from the database, adds
 * placeholder entries for supplier types and internal catalogs, sorts it, and creates one empty
 * grid row per entry. The grid then pulls every displayed value through CellValueNeeded by row
 * index, so row i always shows lstConfiguration[i]. The click and edit handlers change those same
 * entries in place and save them through Insert or Update on the entry. Except for internal
 * catalogs, editing is gated by PeutConfigurerFournisseur, and
 * qitmEnvoyerDemande_MenuItemActivated mails every selected entry while driving a progress bar.
 */
using Microsoft.VisualBasic;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Province = RENSATIX.Comptabilite.Province;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    /// <summary>
    /// A ribbon form whose grid holds no data of its own: all cell contents, colours and checkbox
    /// states are derived on demand from the entries in lstConfiguration.
    /// </summary>
    public class frmConfigurationCleActivation : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Variables
        /// <summary>
        /// Backing store of the virtual grid, one entry per row and in the same order. Null until
        /// RemplirTbl first runs on Shown, and replaced by a new list on each refill, which drops
        /// unsaved in-memory changes such as selections.
        /// </summary>
        private List<Fournisseur.CatalogueFournisseur> lstConfiguration;
        /// <summary>
        /// Underlined font given by CellFormatting to cells that act as links; it is built once in
        /// Chargement and shared by every formatting call, so no font is allocated for each painted
        /// cell.
        /// </summary>
        private Font refFont;
        #endregion

        #region Contrôles
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmEnvoyerDemande;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvConfiguration;
        private System.Windows.Forms.CheckBox chkCourielPersonnel;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private DevExpress.XtraEditors.ProgressBarControl proBar;
        private System.Windows.Forms.Label lblCourrielEnvoye;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseurAssocie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCleactivation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCourriel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.DataGridViewImageColumn ColOuvrirBoiteMessagerie;
        private Qios.DevSuite.Components.QToolItem qitmDocumentation;
        private Qios.DevSuite.Components.QToolItem qitmAbonnement;
        /// <summary>
        /// Owns the tool items and the image list created in InitializeComponent, and is released
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructeur
        /// <summary>
        /// InitializeComponent must run first, because ChargerTraduction writes into the controls
        /// it creates. The grid is not filled here; that waits for the Shown event.
        /// </summary>
        public frmConfigurationCleActivation()
        {
            InitializeComponent();

            ChargerTraduction();

            Chargement();
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// The designer texts are French. When the language is English, the visible texts are
        /// replaced here. Column Name values are left unchanged, so the handlers that switch on
        /// column names still match.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Product catalog configuration";
                qitmQuitter.Title = "Close";
                qitmEnvoyerDemande.Title = "Send an activation key request to the selected suppliers by email";
                chkCourielPersonnel.Text = "Use my user's email to request the activation keys";
                ColFournisseur.HeaderText = "Supplier with product catalog";
                ColCleactivation.HeaderText = "Activation Key";
                ColFournisseurAssocie.HeaderText = "Your supplier";
                ColCourriel.HeaderText = "Email";
                lblCourrielEnvoye.Text = "Email sent";
                label1.Text = "In order to have access to the product catalog and the synchronization of purchase orders from the suppliers below, please communicate with them in order to obtain your activation key and then configure it in the \"Activation key\" column.";
                qitmAbonnement.Title = "Subscription";
            }
        }
        /// <summary>
        /// Only the shared link font is prepared here; the configuration data is loaded later by
        /// RemplirTbl.
        /// </summary>
        private void Chargement()
        {
            refFont = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
        }
        /// <summary>
        /// Rebuilds lstConfiguration and the grid rows. It reads the saved configurations and adds
        /// an unsaved placeholder for each allowed supplier type that has none. It then adds or
        /// drops internal-catalog entries depending on the module, and sorts the list. Finally it
        /// replaces the checkbox cell with a read-only cell on rows that must not be selectable.
        /// </summary>
        private void RemplirTbl()
        {
            // The busy cursor is restored at the end of this method.
            Cursor = Cursors.AppStarting;

            // The rows are cleared before the list is replaced, so that the virtual grid does not
            // ask for values of rows that belong to the old list.
            dgvConfiguration.Rows.Clear();

            // On affiche la configuration de la base de données
            lstConfiguration = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstConfigurationCatalogueFournisseurAffichage(null, null);

            // Ajouter tous les fournisseurs qui ne sont pas encore dans la configuration
            foreach (Fournisseur.CatalogueFournisseur.FournisseurType fType in (Fournisseur.CatalogueFournisseur.FournisseurType[])Enum.GetValues(typeof(Fournisseur.CatalogueFournisseur.FournisseurType)))
            {
                // The enum member with value zero never gets a row. Internal catalogs are skipped
                // here because they are added per company further down.
                if (fType == 0)// Le premier élément
                        continue;
                else if (fType == Fournisseur.CatalogueFournisseur.FournisseurType.interne)// Les catalogues internes sont gérés plus bas
                        continue;
                else if (fType == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio || fType == Fournisseur.CatalogueFournisseur.FournisseurType.grandeurflooring || fType == Fournisseur.CatalogueFournisseur.FournisseurType.lumenprojet)
                {
                    // These three types only lose the automatic placeholder. A saved configuration
                    // of one of them, already returned by the database query, stays in the list
                    // and is shown.
                    continue;
                }

                // When the distributor module is active, only the types accepted by
                // FournisseurPourNosDistributeurs get a placeholder.
                if (Singleton.GetInstance.GetModuleDistributeurActif && !Fournisseur.CatalogueFournisseur.FournisseurPourNosDistributeurs(fType))
                {
                    //frmConfigurationCleActivation n'est pas paramètré pour suivre le paramétrage des distibuteur.
                    //Je l'ai seulement activé ici dans le cas ou celui tente de la rouvire car certains fournisseur
                    //on d'autre restriction notament fenvevio et lumen qui peuvent aussi avoir d'autre soucie car ils sont 
                    //distributeur parfois pour des produits de rensatix et lorsque ce cas est present, en ce moment avec cette methode
                    //c'est non pris en compte donc des problème sont prevue mais pour l'instant on garde le code comme sa car c'est 
                    //jamais rapporté par les utilisateur.
                    continue;
                }

                // One placeholder at most per type: a type that is already present, saved or added
                // earlier in this loop, is not added again.
                if (!lstConfiguration.Exists(c => c.TypeFournisseur == fType))
                {
                    // This entry is not saved yet. The click handlers call Insert only once a
                    // supplier has been linked to it.
                    Fournisseur.CatalogueFournisseur fConfig = new Fournisseur.CatalogueFournisseur(0, string.Empty, fType, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                    lstConfiguration.Add(fConfig);
                }
            }

            // Ajouter les catalogues de produits internes
            if (Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                // Each company returned here gets exactly one internal entry, matched on its
                // Database value.
                var lstCompagnies = CatalogueProduit.GetLstCompagnieAvecCatalogueInterne();
                lstCompagnies.ForEach(c =>
                {
                    // This lookup compares Database exactly. The RemoveAll below compares the
                    // lower-cased values instead.
                    Fournisseur.CatalogueFournisseur config = lstConfiguration.Find(co => co.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.interne && co.Database == c.Database);
                    if (config == null)
                    {
                        // A new internal entry carries the company's Database, so the saving code
                        // later finds it by Database together with type.
                        config = new Fournisseur.CatalogueFournisseur(0, string.Empty, Fournisseur.CatalogueFournisseur.FournisseurType.interne, c.Database, string.Empty, string.Empty, string.Empty, string.Empty);
                        // The company name is stored for display; CellValueNeeded and the supplier
                        // search prefer it over NomFournisseur.
                        config.NomFournisseurInterne = c.NomCompagnie;
                        lstConfiguration.Add(config); // Ajouter dans la lstConfiguration car après le TU ça va donner une erreur
                    }
                    else
                        config.NomFournisseurInterne = c.NomCompagnie;
                });

                // Internal entries whose database belongs to no returned company are dropped. For
                // example, a saved internal entry for database "b" is removed when the only
                // company returned has database "A".
                lstConfiguration.RemoveAll(c => c.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.interne && lstCompagnies.Count(cc => cc.Database.ToLower() == c.Database.ToLower()) == 0);
            }
            else
                lstConfiguration.RemoveAll(c => c.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.interne);

            // Sorting sets the row order for good, because rows are matched to entries by index.
            // Internal entries are sorted by NomFournisseur, even though the grid shows
            // NomFournisseurInterne for them.
            lstConfiguration = lstConfiguration.OrderBy(d => d.NomFournisseur).ToList();

            // With no entries the grid stays empty and CellValueNeeded is never asked for values.
            if (lstConfiguration.Count > 0)
            {
                // In virtual mode these rows start empty; their contents come from
                // CellValueNeeded.
                dgvConfiguration.Rows.Add(lstConfiguration.Count);
                // The loop runs over the grid rows, which at this point number exactly
                // lstConfiguration.Count, so index i refers to the same entry in both.
                for (int i = 0; i < dgvConfiguration.RowCount; i++)
                {
                    if (lstConfiguration[i].TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.prosol)
                    {
                        // prosol rows show a help image instead of a checkbox; CellContentClick
                        // opens the documentation for it.
                        dgvConfiguration.Rows[i].Cells["ColSelectionner"] = new DataGridViewImageCell();
                        dgvConfiguration.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                    }
                    else if (Fournisseur.CatalogueFournisseur.FournisseurLumen(lstConfiguration[i].TypeFournisseur) && !string.IsNullOrWhiteSpace(lstConfiguration[i].UsernameFournisseur) && !string.IsNullOrWhiteSpace(lstConfiguration[i].PasswordFournisseur) && !string.IsNullOrWhiteSpace(lstConfiguration[i].NumeroClientFournisseur))
                    {
                        // A lumen-type entry with username, password and client number all filled
                        // counts as configured. Its checkbox becomes a blank read-only text cell,
                        // because CellValueNeeded returns no value for it.
                        dgvConfiguration.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                        dgvConfiguration.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                    }
                    else if (lstConfiguration[i].TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio && !string.IsNullOrWhiteSpace(lstConfiguration[i].UsernameFournisseur) && !string.IsNullOrWhiteSpace(lstConfiguration[i].PasswordFournisseur))
                    {
                        // Fenvevio needs only a username and password to count as configured; no
                        // client number is checked.
                        dgvConfiguration.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                        dgvConfiguration.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                    }
                    else if (lstConfiguration[i].IdFournisseur > 0 && !string.IsNullOrWhiteSpace(lstConfiguration[i].CleActivation))
                    {
                        // A linked entry that already has a key can no longer be selected for a
                        // key request. CellValuePushed makes the same cell swap right after a key
                        // is saved.
                        dgvConfiguration.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                        dgvConfiguration.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                    }
                }
            }

            // Without this, the grid would open with its first cell highlighted.
            dgvConfiguration.ClearSelection();

            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Enables the grid and the send button when either catalog module is active, or when the
        /// subscription text is not blank. They are disabled only when neither module is active and
        /// the text is blank.
        /// </summary>
        private void RefreshAbonnement()
        {
            // Récupérer les informations de l'abonnement
            string str = CatalogueProduit.GetAbonnementCatalogueFournisseur();
            // The subscription text is fetched on every call, but it is only looked at when
            // neither module is active.
            if (Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                dgvConfiguration.Enabled = true;
                qitmEnvoyerDemande.Enabled = true;
            }
            else if (string.IsNullOrWhiteSpace(str))
            {
                // Nothing else changes when editing is turned off: the rows stay visible, only
                // read-only.
                dgvConfiguration.Enabled = false;
                qitmEnvoyerDemande.Enabled = false;
            }
            else if (!string.IsNullOrWhiteSpace(str) || Singleton.GetInstance.GetModuleCatalogueFournisseurActif)
            {
                // Reached only with neither module active and a non-blank subscription text.
                dgvConfiguration.Enabled = true;
                qitmEnvoyerDemande.Enabled = true;
            }
        }
        /// <summary>
        /// This is the gate for every supplier-catalog change. Callers exempt internal catalogs
        /// and, when it fails, open the subscription dialog instead.
        /// </summary>
        private bool PeutConfigurerFournisseur()
        {
            if (Singleton.GetInstance.GetModuleCatalogueFournisseurActif || CatalogueProduit.AbonnementCatalogueFournisseurActif())
                return true;

            return false;
        }
        #endregion

        #region Événements
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The form keeps no unsaved state of its own: keys and links are saved at the moment
            // they are entered.
            Close();
        }

        /// <summary>
        /// Filling on Shown means the form is already on screen while the busy cursor shows. The
        /// subscription state is applied after the rows exist.
        /// </summary>
        private void frmConfigurationCleActivation_Shown(object sender, EventArgs e)
        {
            RemplirTbl();

            // Mise à jour de l'abnnement
            RefreshAbonnement();
        }

        /// <summary>
        /// Virtual-mode source of every cell value. The value is derived from the entry at the row
        /// index and chosen by column name. When no value is assigned the cell stays empty, which
        /// is how unselectable checkboxes and the mail icon disappear.
        /// </summary>
        private void dgvConfiguration_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The inner bound check also stops reads past the list when the grid asks for values
            // between a row clear and a refill.
            if (e.RowIndex > -1)// Pour éviter le bug lors du clic sur le premier élément
                if (e.RowIndex < lstConfiguration.Count && e.RowIndex > -1)// Appeler deux fois après un remove ou un clear
                {
                    // The column name, not the index, decides the value, so the switch keeps
                    // working if columns are reordered.
                    Fournisseur.CatalogueFournisseur c = lstConfiguration[e.RowIndex];
                    switch (dgvConfiguration.Columns[e.ColumnIndex].Name)
                    {
                        // Fournisseur
                        case "ColFournisseur":
                            // Internal catalogs show the company name; every other type shows the
                            // supplier-type name.
                            if (string.IsNullOrWhiteSpace(c.NomFournisseurInterne))
                                e.Value = c.NomFournisseur;
                            else
                                e.Value = c.NomFournisseurInterne;
                            break;
                        // Clé activation
                        case "ColCleactivation":
                            // Login-based types show a link text instead of a key. Clicking it
                            // opens the supplier form in CellClick, and CellValuePushed refuses
                            // typed input for them.
                            if (Fournisseur.CatalogueFournisseur.FournisseurLumen(c.TypeFournisseur) || c.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
                            {
                                if (Langue.IsAnglais())
                                    e.Value = "Configure login information";
                                else
                                    e.Value = "Configurer les informations de connexion";
                            }
                            else
                                e.Value = c.CleActivation;
                            break;
                        // Fournisseur associé
                        case "ColFournisseurAssocie":
                            // An unlinked entry shows a prompt text that CellFormatting styles as
                            // a link and CellClick turns into a supplier search.
                            if (c.IdFournisseur > 0)
                                e.Value = c.FournisseurConfigure;
                            else if (Langue.IsAnglais())
                                e.Value = "Link an existing supplier";
                            else
                                e.Value = "Associer un fournisseur existant";
                            break;
                        // Courriel
                        case "ColCourriel":
                            // Shown only if the column is made visible; the designer hides it.
                            e.Value = c.Courriel;
                            break;
                        // Selection
                        case "ColSelectionner":
                            // A value is supplied only for rows that may be selected: linked and
                            // not yet configured. For keyed types this means no key; for lumen
                            // types, any login field missing; for fenvevio, username or password
                            // missing. Configured rows get no value, which matches the text cells
                            // set by RemplirTbl.
                            if (c.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.prosol)// image
                                e.Value = Properties.Resources.help16x16;
                            else if (Fournisseur.CatalogueFournisseur.FournisseurLumen(c.TypeFournisseur))
                            {
                                // Same completeness test as in RemplirTbl, so a lumen row keeps
                                // its checkbox value until username, password and client number
                                // are all filled.
                                if (string.IsNullOrWhiteSpace(c.UsernameFournisseur) || string.IsNullOrWhiteSpace(c.PasswordFournisseur) || string.IsNullOrWhiteSpace(c.NumeroClientFournisseur))
                                {
                                    if (c.IdFournisseur > 0)
                                        e.Value = c.Selectionne;
                                }
                            }
                            else if (c.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
                            {
                                if (string.IsNullOrWhiteSpace(c.UsernameFournisseur) || string.IsNullOrWhiteSpace(c.PasswordFournisseur))
                                {
                                    if (c.IdFournisseur > 0)
                                        e.Value = c.Selectionne;
                                }
                            }
                            else if (c.IdFournisseur > 0 && string.IsNullOrWhiteSpace(c.CleActivation))
                                e.Value = c.Selectionne;
                            // Selectionne is bool, so a selectable row shows the checkbox ticked
                            // exactly when the entry is selected.
                            break;
                        // Icone mais template
                        case "ColOuvrirBoiteMessagerie":
                            // Login-based types get the mail icon when username or password is
                            // blank, without looking at the client number; CellClick returns early
                            // for them. Other non-prosol types get it while no key is stored.
                            if (Fournisseur.CatalogueFournisseur.FournisseurLumen(c.TypeFournisseur) || c.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
                            {
                                if (string.IsNullOrWhiteSpace(c.UsernameFournisseur) || string.IsNullOrWhiteSpace(c.PasswordFournisseur))
                                    e.Value = Properties.Resources.mail_yellow;
                            }
                            else if (c.TypeFournisseur != Fournisseur.CatalogueFournisseur.FournisseurType.prosol && string.IsNullOrWhiteSpace(c.CleActivation))
                                e.Value = Properties.Resources.mail_yellow;
                            // An image cell given no value shows nothing, because the designer
                            // sets NullValue to null for this column.
                            break;
                    }
                }
        }

        /// <summary>
        /// Replaces the default painting of the selection column's header with the first image of
        /// imgColumnHeader, centred horizontally. Double-clicking that header toggles every linked
        /// row.
        /// </summary>
        private void dgvConfiguration_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvConfiguration.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                // Only the background is painted, so the empty header text does not cover the
                // image.
                e.PaintBackground(e.ClipBounds, false);

                Point p = e.CellBounds.Location;
                // With a 30-pixel column and a 16-pixel image, w = (30 - 16) / 2 = 7, so the image
                // starts 7 pixels into the cell.
                var w = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;

                p.X += w;
                p.Y += dgvConfiguration.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 - 6;// Centre dans la case
                imgColumnHeader.Draw(e.Graphics, p, 0);

                // Marking the event handled stops the grid from painting the header again on top
                // of the image.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles clicks on the checkbox or image itself. prosol rows open help. Other rows toggle
        /// Selectionne, and an unlinked row first has to be linked through the supplier search,
        /// which also saves the entry.
        /// </summary>
        private void dgvConfiguration_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Selectionner
            if (e.RowIndex > -1 && e.RowIndex < lstConfiguration.Count && dgvConfiguration.Columns[e.ColumnIndex].Name == ColSelectionner.Name)
            {
                // The entry is changed in place; the grid reads it back through CellValueNeeded.
                var conf = lstConfiguration[e.RowIndex];
                if (conf.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.prosol)
                {
                    // Which document opens depends only on the UI language; Process.Start hands
                    // the link to the shell.
                    if (Langue.IsAnglais())
                        Process.Start("https://docs.google.com/document/d/1U5-5CZl4fOHbcoRydI1HOHUfxxVhKAdinH8s4EkHlE8/edit?usp=sharing");
                    else
                        Process.Start("https://docs.google.com/document/d/1CoANhHeKaxedP1NytDFY9h0g_1XFPlelEDwFy2xb6vc/edit?usp=sharing");

                    return;
                }
                else
                {
                    // Without a subscription, only internal catalogs may be selected. Any other
                    // type opens the subscription dialog and stays unselected.
                    if (conf.TypeFournisseur != Fournisseur.CatalogueFournisseur.FournisseurType.interne && !PeutConfigurerFournisseur())
                    {
                        // Null arguments are accepted because that handler reads neither of them.
                        qitmAbonnement_MenuItemActivated(null, null);
                        conf.Selectionne = false;
                        dgvConfiguration.Refresh();
                        return;// Sort de la fonction
                    }

                    // Unticking is always allowed, even for an unlinked entry.
                    if (conf.Selectionne)
                        conf.Selectionne = false;
                    else
                    {
                        // Ticking needs a linked supplier. Otherwise the user is warned and sent
                        // to the supplier search.
                        if (conf.IdFournisseur > 0)
                            conf.Selectionne = true;
                        else
                        {
                            string warnMsg = "Veuillez svp associer un fournisseur";

                            if (Langue.IsAnglais())
                                warnMsg = "Please link your supplier";

                            MessageBox.Show(warnMsg, "Attention");

                            // The search is prefilled with the type's search text or, for an
                            // internal catalog, with the company name.
                            string typeFourn = Fournisseur.CatalogueFournisseur.TypeFournisseurToStringPourRecherche(conf.TypeFournisseur);
                            if (!string.IsNullOrWhiteSpace(conf.NomFournisseurInterne))
                                typeFourn = conf.NomFournisseurInterne;

                            // The search runs modally; FournisseurSelectionne stays null when the
                            // user cancels, and then nothing changes.
                            frmRechercheFournisseur requete = new frmRechercheFournisseur(typeFourn, false, false, false);
                            requete.ShowDialog();
                            if (requete.FournisseurSelectionne != null)
                            {
                                int idfourn = requete.FournisseurSelectionne.IdFournisseur;
                                // A supplier may be linked to only one catalog entry. Choosing one
                                // that is already used leaves this entry unlinked and unselected.
                                if (lstConfiguration.Find(c => c.IdFournisseur == idfourn) != null)
                                {
                                    string msg = "Le fournisseur sélectionné a déjà été associé";

                                    if (Langue.IsAnglais())
                                        msg = "The selected supplier has already been linked";

                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                // The link is set in memory before the save, since Insert or
                                // UpdateFournisseurEtCleParType writes this entry.
                                conf.IdFournisseur = requete.FournisseurSelectionne.IdFournisseur;
                                conf.FournisseurConfigure = requete.FournisseurSelectionne.Nom;

                                // The saved configuration is looked up by Database and type: none
                                // found means Insert, otherwise the stored supplier and key for
                                // that type are updated. All four linking flows in this form use
                                // this same rule.
                                var existant = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(conf.Database, conf.TypeFournisseur);
                                if (existant == null)
                                    conf.Insert();
                                else
                                    conf.UpdateFournisseurEtCleParType();

                                // The supplier's email replaces the entry's email only when it is
                                // not blank. It is set after the save call above.
                                if (!string.IsNullOrWhiteSpace(requete.FournisseurSelectionne.Courriel))
                                    conf.Courriel = requete.FournisseurSelectionne.Courriel;

                                // A newly linked entry is selected at once, so it takes part in
                                // the next key request.
                                conf.Selectionne = true;
                            }
                        }
                    }

                    // Commits the checkbox edit, so the grid redraws the cell from Selectionne
                    // instead of keeping its own pending value.
                    dgvConfiguration.EndEdit();
                }
            }
        }

        /// <summary>
        /// Colours a whole row green once it is linked and configured, and styles two kinds of
        /// cells as links: the associated-supplier cell of an unlinked row, and the key cell of a
        /// login-based type.
        /// </summary>
        private void dgvConfiguration_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstConfiguration.Count)
            {
                // Formatting follows the entry, so a background or style disappears as soon as the
                // entry changes and the grid repaints.
                var conf = lstConfiguration[e.RowIndex];
                // Green marks a linked row that has either a key or a complete login; Fenvevio
                // needs no client number. An unlinked row is never green.
                if ((!string.IsNullOrWhiteSpace(conf.CleActivation) || (!string.IsNullOrWhiteSpace(conf.UsernameFournisseur) && !string.IsNullOrWhiteSpace(conf.PasswordFournisseur) && (!string.IsNullOrWhiteSpace(conf.NumeroClientFournisseur) || conf.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio))) && conf.IdFournisseur > 0)
                {
                    // Background cell color
                    e.CellStyle.BackColor = Color.LightGreen;
                }

                // Example: an unlinked lumen row gets the underlined HotTrack style in both its
                // supplier and key cells, and its background stays default because IdFournisseur
                // is 0.
                if ((conf.IdFournisseur == 0 && dgvConfiguration.Columns[e.ColumnIndex].Name == ColFournisseurAssocie.Name) || ((Fournisseur.CatalogueFournisseur.FournisseurLumen(conf.TypeFournisseur) || conf.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio) && dgvConfiguration.Columns[e.ColumnIndex].Name == ColCleactivation.Name))
                {
                    // Couleur de texte
                    e.CellStyle.Font = refFont;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
            }
        }

        /// <summary>
        /// Handles a click anywhere in a cell: editing the email, opening login settings, linking
        /// or relinking a supplier, and preparing a key-request email in the mail client.
        /// </summary>
        private void dgvConfiguration_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and indexes past the list are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstConfiguration.Count)
            {
                var conf = lstConfiguration[e.RowIndex];
                // The selection column is excluded here because CellContentClick applies the same
                // subscription gate to it. Internal catalogs are never gated.
                if (dgvConfiguration.Columns[e.ColumnIndex].Name != ColSelectionner.Name && conf.TypeFournisseur != Fournisseur.CatalogueFournisseur.FournisseurType.interne && !PeutConfigurerFournisseur())
                {
                    // Unlike the checkbox handler, nothing on the entry is reset here; the click
                    // is simply not acted on.
                    qitmAbonnement_MenuItemActivated(null, null);
                    return;// Sort de la fonction
                }

                switch (dgvConfiguration.Columns[e.ColumnIndex].Name)
                {
                    // Modifier le courriel
                    case "ColCourriel":
                        // The designer hides this column, so this case runs only if it is made
                        // visible.
                        string strCourriel;
                        string strTexte;
                        if (Langue.IsAnglais())
                        {
                            strCourriel = "Recipient's email address";
                            strTexte = "Send to this email address for this time only";
                        }
                        else
                        {
                            strCourriel = "Adresse courriel du destinataire";
                            strTexte = "Envoyer à cette adresse courriel pour cette fois-ci seulement";
                        }

                        // InputBox returns an empty string on cancel, and a blank answer leaves
                        // the email unchanged. No save call is made here, so the new address lives
                        // only in this list until the next refill.
                        string strCourrielPerso = Interaction.InputBox(strTexte, strCourriel, lstConfiguration.ElementAt(e.RowIndex).Courriel);
                        if (!string.IsNullOrWhiteSpace(strCourrielPerso))
                        {
                            lstConfiguration.ElementAt(e.RowIndex).Courriel = strCourrielPerso;
                            dgvConfiguration.Refresh();
                        }
                        break;

                    // Saisir la clé d'activation
                    case "ColCleactivation":
                        // Only login-based types react to a click here. Keys of other types are
                        // typed into the cell and handled by CellValuePushed.
                        if (Fournisseur.CatalogueFournisseur.FournisseurLumen(conf.TypeFournisseur) || conf.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
                        {
                            // Modifier le username et password 
                            int idfourn = conf.IdFournisseur;
                            // An unlinked entry must be linked before its login settings can be
                            // opened.
                            if (idfourn == 0)
                            {
                                string msg = "Veuillez svp associer un fournisseur avant de configurer les informations de connexion";

                                if (Langue.IsAnglais())
                                    msg = "Please link your supplier before configuring the login information";

                                MessageBox.Show(msg, "Attention");

                                string typeFournisseur = Fournisseur.CatalogueFournisseur.TypeFournisseurToStringPourRecherche(conf.TypeFournisseur);
                                if (!string.IsNullOrWhiteSpace(conf.NomFournisseurInterne))
                                    typeFournisseur = conf.NomFournisseurInterne;

                                frmRechercheFournisseur requete = new frmRechercheFournisseur(typeFournisseur, false, false, false);
                                requete.ShowDialog();
                                // Cancelling the search stops here, and the supplier form is not
                                // opened.
                                if (requete.FournisseurSelectionne == null)
                                    return;
                                idfourn = requete.FournisseurSelectionne.IdFournisseur;
                                // Saved only when a different supplier was chosen. The duplicate
                                // check below keeps each supplier linked to at most one entry.
                                if (idfourn != conf.IdFournisseur)
                                {
                                    if (lstConfiguration.Find(c => c.IdFournisseur == idfourn) != null)
                                    {
                                        string msgErr = "Le fournisseur sélectionné a déjà été associé";
                                        if (Langue.IsAnglais())
                                            msgErr = "The selected supplier has already been linked";
                                        MessageBox.Show(msgErr, "Attention");
                                        return;
                                    }

                                    conf.IdFournisseur = requete.FournisseurSelectionne.IdFournisseur;
                                    conf.FournisseurConfigure = requete.FournisseurSelectionne.Nom;

                                    // Same save rule as everywhere else: Insert when nothing is
                                    // stored for this Database and type, otherwise
                                    // UpdateFournisseurEtCleParType.
                                    var existant = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(conf.Database, conf.TypeFournisseur);
                                    if (existant == null)
                                        conf.Insert();
                                    else
                                        conf.UpdateFournisseurEtCleParType();

                                    if (!string.IsNullOrWhiteSpace(requete.FournisseurSelectionne.Courriel))
                                        conf.Courriel = requete.FournisseurSelectionne.Courriel;

                                    dgvConfiguration.Refresh();
                                }
                            }
                            // Login details are edited in the supplier form. The list is then
                            // reloaded, so credentials saved there change the colours and
                            // checkboxes, and unsaved selections and emails are dropped.
                            if (idfourn > 0)
                            {
                                frmFournisseur fournisseur = new frmFournisseur(idfourn, frmFournisseur.FenetreAppeler.fournisseur);
                                fournisseur.ShowDialog();
                                RemplirTbl();
                            }
                        }
                        break;

                    // Associer le fournisseur
                    case "ColFournisseurAssocie":
                        // Relinking is allowed even when the entry already has a supplier.
                        string typeFournisseur2 = Fournisseur.CatalogueFournisseur.TypeFournisseurToStringPourRecherche(conf.TypeFournisseur);
                        if (!string.IsNullOrWhiteSpace(conf.NomFournisseurInterne))
                            typeFournisseur2 = conf.NomFournisseurInterne;

                        frmRechercheFournisseur requete2 = new frmRechercheFournisseur(typeFournisseur2, false, false, false);
                        requete2.ShowDialog();
                        if (requete2.FournisseurSelectionne == null)
                            return;
                        int idfourn2 = requete2.FournisseurSelectionne.IdFournisseur;
                        // Picking the supplier already linked changes nothing and skips the
                        // duplicate message.
                        if (idfourn2 == conf.IdFournisseur)
                            return;
                        // Any other entry already using the chosen supplier blocks the change, so
                        // each supplier stays on at most one entry.
                        if (lstConfiguration.Find(c => c.IdFournisseur == idfourn2) != null)
                        {
                            string msg = "Le fournisseur sélectionné a déjà été associé";

                            if (Langue.IsAnglais())
                                msg = "The selected supplier has already been linked";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        conf.IdFournisseur = requete2.FournisseurSelectionne.IdFournisseur;
                        conf.FournisseurConfigure = requete2.FournisseurSelectionne.Nom;
                        // Saves the new link with the same Database-and-type rule as the other
                        // flows.
                        var existant2 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(conf.Database, conf.TypeFournisseur);
                        if (existant2 == null)
                            conf.Insert();
                        else
                            conf.UpdateFournisseurEtCleParType();

                        if (!string.IsNullOrWhiteSpace(requete2.FournisseurSelectionne.Courriel))
                            conf.Courriel = requete2.FournisseurSelectionne.Courriel;

                        // Repaints so that the new supplier name and the green or link styling are
                        // shown.
                        dgvConfiguration.Refresh();
                        break;

                    // Ouvrir le template du courriel
                    case "ColOuvrirBoiteMessagerie":
                        // The mail icon acts only for key-based types that still lack a key;
                        // login-based types, prosol and rows with a stored key return.
                        if (Fournisseur.CatalogueFournisseur.FournisseurLumen(conf.TypeFournisseur) || conf.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
                        {
                            return;
                        }
                        else if (conf.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.prosol)
                            return;

                        if (conf.IdFournisseur > 0 && !string.IsNullOrWhiteSpace(conf.CleActivation))
                            return;

                        // An unlinked entry is linked first. Cancelling the search, or picking a
                        // supplier already used, ends the click with no mail prepared.
                        if (conf.IdFournisseur <= 0)
                        {
                            string msg = "Veuillez svp associer un fournisseur avant de configurer la clé d'activation";

                            if (Langue.IsAnglais())
                                msg = "Please link your supplier before configuring the activation key";

                            MessageBox.Show(msg, "Attention");

                            var typeFournisseur = Fournisseur.CatalogueFournisseur.TypeFournisseurToStringPourRecherche(conf.TypeFournisseur);
                            if (!string.IsNullOrWhiteSpace(conf.NomFournisseurInterne))
                                typeFournisseur = conf.NomFournisseurInterne;

                            frmRechercheFournisseur requete = new frmRechercheFournisseur(typeFournisseur, false, false, false);
                            requete.ShowDialog();
                            if (requete.FournisseurSelectionne != null)
                            {
                                int idfourn = requete.FournisseurSelectionne.IdFournisseur;
                                if (lstConfiguration.Find(c => c.IdFournisseur == idfourn) != null)
                                {
                                    string msg2 = "Le fournisseur sélectionné a déjà été associé";

                                    if (Langue.IsAnglais())
                                        msg2 = "The selected supplier has already been linked";

                                    MessageBox.Show(msg2, "Attention");
                                    return;
                                }

                                conf.IdFournisseur = requete.FournisseurSelectionne.IdFournisseur;
                                conf.FournisseurConfigure = requete.FournisseurSelectionne.Nom;

                                // The link is saved before the mail is built, because the message
                                // needs the linked supplier's language.
                                var existant = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(conf.Database, conf.TypeFournisseur);
                                if (existant == null)
                                    conf.Insert();
                                else
                                    conf.UpdateFournisseurEtCleParType();

                                if (!string.IsNullOrWhiteSpace(requete.FournisseurSelectionne.Courriel))
                                    conf.Courriel = requete.FournisseurSelectionne.Courriel;
                            }
                            else
                                return;
                        }

                        // Construire le template du courriel
                        Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(conf.IdFournisseur, false);
                        // Subject and body follow the linked supplier's language. A supplier in
                        // any other language leaves both empty.
                        string strSubject = string.Empty;
                        string strBody = string.Empty;
                        // Company details are read once and appear in the body: name, address,
                        // province name, postal code, email and phone.
                        var infoComp = new Entites.Parametre.InfoCompagnie(null, null, true);
                        Province prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(infoComp.IdProvince);
                        // The main phone is formatted only when it is present; the validity flag
                        // returned by formatTelephone is not used.
                        string retAreaCode = infoComp.GetTelephonePrincipal();
                        if (!string.IsNullOrWhiteSpace(retAreaCode))
                        {
                            bool res = false;
                            retAreaCode = Methodes.formatTelephone(retAreaCode, ref res);
                        }
                        if (fourn.Langue == Entites.Parametre.Langue.anglais)
                        {
                            strSubject = "Access to the supplier catalog - " + infoComp.Nom;
                            strBody = "Good day, " + Environment.NewLine + Environment.NewLine + "We would like to have access to your product catalog as well as syncing purchase orders from Rensatix into your system. Can you please provide us with the activation key associated with our client in your Rensatix system?";
                            strBody += Environment.NewLine + Environment.NewLine + "Here are our coordonates:";
                            strBody += Environment.NewLine + Environment.NewLine + infoComp.Nom;
                            strBody += Environment.NewLine + infoComp.Adresse + ", " + infoComp.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(infoComp.IdProvince) + ")\n" + infoComp.CodePostal;
                            if (!string.IsNullOrWhiteSpace(infoComp.Courriel))
                                strBody += Environment.NewLine + infoComp.Courriel;
                            strBody += Environment.NewLine + retAreaCode;
                            strBody += Environment.NewLine + Environment.NewLine + "Thanks";
                        }
                        else if (fourn.Langue == Entites.Parametre.Langue.francais)
                        {
                            strSubject = "Accès au catalogue fournisseur - " + infoComp.Nom;
                            strBody = "Bonjour, " + Environment.NewLine + Environment.NewLine + "Nous voudrions avoir accès à votre catalogue de produits ainsi qu'à la synchronisation des bons de commande à partir de Rensatix dans votre système. Pouvez-vous s'il vous plaît nous fournir la clé d'activation associée à notre client dans votre système Rensatix?";
                            strBody += Environment.NewLine + Environment.NewLine + "Voici nos coordonnées:";
                            strBody += Environment.NewLine + Environment.NewLine + infoComp.Nom;
                            strBody += Environment.NewLine + infoComp.Adresse + ", " + infoComp.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(infoComp.IdProvince) + ")\n" + infoComp.CodePostal;
                            if (!string.IsNullOrWhiteSpace(infoComp.Courriel))
                                strBody += Environment.NewLine + infoComp.Courriel;
                            strBody += Environment.NewLine + retAreaCode;
                            strBody += Environment.NewLine + Environment.NewLine + "Merci";
                        }

                        // Recipients come from the catalog service for this entry's company. When
                        // that list is empty, the entry's own email is the fallback, and when that
                        // is blank too the list stays empty.
                        List<string> lstCourrielsTo = CatalogueProduit.GetLstCourrielsCleActivation(conf.GetCompagnie);
                        if (lstCourrielsTo.Count <= 0)
                        {
                            if (!string.IsNullOrWhiteSpace(conf.Courriel))
                                lstCourrielsTo.Add(conf.Courriel);
                        }

                        // The message goes to the mail-client helper. Unlike the bulk send,
                        // nothing here reports success, and the notification below is always
                        // inserted.
                        Methodes.OuvrirClientDeMessageriePourSuiviCRM(lstCourrielsTo, strSubject, strBody, string.Empty, null);

                        // Inserer une notification pour que CatalogueProduit nous envoi une copie des catalogues
                        CatalogueProduit.InsererNotifPourDemandeCleActivation(conf.GetCompagnie, Auth.Usager.StrNomComplet, Auth.Usager.Courriel, infoComp.Nom);
                        // The notification is inserted with the current user's name and email and
                        // the company name.
                        break;
                }
            }
        }

        /// <summary>
        /// Runs when a typed value is committed. Only the activation-key column is handled;
        /// selection changes go through CellContentClick. The flow is: reject login-based types,
        /// check the subscription, link if needed, then validate and save the key once.
        /// </summary>
        private void dgvConfiguration_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Clé d'activation
            if (e.RowIndex > -1 && e.RowIndex < lstConfiguration.Count && dgvConfiguration.Columns[e.ColumnIndex].Name == ColCleactivation.Name)
            {
                // Entries are looked up by row index, which is valid because the list order was
                // fixed when the rows were created.
                Fournisseur.CatalogueFournisseur conf = lstConfiguration[e.RowIndex];
                // Login-based types keep their credentials in the supplier form, so typed text is
                // refused.
                if (Fournisseur.CatalogueFournisseur.FournisseurLumen(conf.TypeFournisseur) || conf.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
                {
                    string msg = "Ce fournisseur utilise un nom d'utilisateur/mot de passe.";

                    if (Langue.IsAnglais())
                        msg = "This supplier uses username/password.";

                    MessageBox.Show(msg, "Attention");
                    return;
                }
                // Internal catalogs skip the subscription check, as in every other handler.
                if (conf.TypeFournisseur != Fournisseur.CatalogueFournisseur.FournisseurType.interne && !PeutConfigurerFournisseur())
                {
                    qitmAbonnement_MenuItemActivated(null, null);
                    return;// Sort de la fonction
                }

                // Associer un fournisseur si pas fait auparavant
                if (conf.IdFournisseur <= 0)
                {
                    // A key cannot be saved on an unlinked entry. Linking is forced first, and
                    // cancelling it discards the typed key.
                    string msg = "Veuillez svp associer un fournisseur avant de configurer la clé d'activation";

                    if (Langue.IsAnglais())
                        msg = "Please link your supplier before configuring the activation key";

                    MessageBox.Show(msg, "Attention");

                    var typeFournisseur = Fournisseur.CatalogueFournisseur.TypeFournisseurToStringPourRecherche(conf.TypeFournisseur);
                    if (!string.IsNullOrWhiteSpace(conf.NomFournisseurInterne))
                        typeFournisseur = conf.NomFournisseurInterne;

                    frmRechercheFournisseur requete = new frmRechercheFournisseur(typeFournisseur, false, false, false);
                    requete.ShowDialog();
                    if (requete.FournisseurSelectionne != null)
                    {
                        int idfourn = requete.FournisseurSelectionne.IdFournisseur;
                        // Picking a supplier already linked elsewhere also discards the typed key.
                        if (lstConfiguration.Find(c => c.IdFournisseur == idfourn) != null)
                        {
                            string msgErr = "Le fournisseur sélectionné a déjà été associé";

                            if (Langue.IsAnglais())
                                msgErr = "The selected supplier has already been linked";

                            MessageBox.Show(msgErr, "Attention");
                            return;
                        }

                        conf.IdFournisseur = requete.FournisseurSelectionne.IdFournisseur;
                        conf.FournisseurConfigure = requete.FournisseurSelectionne.Nom;
                        // The link is saved before the key check below, so a rejected key still
                        // leaves the entry linked.
                        var existant = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(conf.Database, conf.TypeFournisseur);
                        if (existant == null)
                            conf.Insert();
                        else
                            conf.UpdateFournisseurEtCleParType();

                        if (!string.IsNullOrWhiteSpace(requete.FournisseurSelectionne.Courriel))
                            conf.Courriel = requete.FournisseurSelectionne.Courriel;
                    }
                    else
                        return;
                }

                // Saisir la clé
                string cleAct = Convert.ToString(e.Value);
                // A key can be set only once. An entry that already has a key refuses changes,
                // except prosol entries, whose key can be replaced.
                if (string.IsNullOrWhiteSpace(conf.CleActivation) || conf.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.prosol)
                {
                    //verifier si la cle activation existe chez le foutnisseur avant de passer a l'enregistrement rensatix
                    if (Fournisseur.CatalogueFournisseur.FournisseurRensatix(conf.TypeFournisseur))
                    {
                        // For the supplier types selected by the check above, the key is verified
                        // on the supplier side first. It is rejected when it is unknown there, or
                        // when it is already active with the same value ignoring case and
                        // whitespace, unless this installation is the group's head office.
                        string msg = string.Empty;
                        UserSql.ConfigurationFournisseur configFournisseur = UserSql.GetCleActivationFournisseur(cleAct.Trim(), conf.GetCompagnie);
                        if (configFournisseur == null)
                        {
                            msg = "La clé d'activation saisie n'existe pas chez le fournisseur";
                            if (Langue.IsAnglais())
                                msg = "The activation key entered does not exist at the supplier";
                        }
                        else if (configFournisseur.Active && configFournisseur.CleActivation.Trim().ToLower() == cleAct.Trim().ToLower() && !Singleton.GetInstance.EstSiegeSocialRegroupement)
                        {
                            msg = "La clé d'activation saisie a déjà été activée chez le fournisseur";
                            if (Langue.IsAnglais())
                                msg = "The activation key entered is already activated at the supplier";
                        }
                        // A non-empty message means the key was rejected. Nothing is saved and the
                        // cell keeps showing the old value, which CellValueNeeded reads from the
                        // entry.
                        if (!string.IsNullOrWhiteSpace(msg))
                        {
                            MessageBox.Show(msg, "Attention");
                            return;
                        }
                    }

                    // The key is stored trimmed, so " abc " is saved as "abc". This trimmed value
                    // is also what gets activated.
                    conf.CleActivation = cleAct.Trim();
                    // A full Update is used here rather than UpdateFournisseurEtCleParType,
                    // because this saves the newly entered key.
                    var existant = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(conf.Database, conf.TypeFournisseur);
                    if (existant == null)
                        conf.Insert();
                    else
                        conf.Update();

                    //activer le programme chez le foutnisseur
                    UserSql.ActiverCleFournisseur(conf.CleActivation, conf.GetCompagnie);

                    // Once a key is stored the row stops being selectable, in the same way
                    // RemplirTbl marks configured rows. prosol rows keep their help image.
                    if (conf.TypeFournisseur != Fournisseur.CatalogueFournisseur.FournisseurType.prosol)
                        dgvConfiguration.Rows[lstConfiguration.IndexOf(conf)].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                }
                else
                {
                    // Reached when a key already exists on a non-prosol entry; the typed value is
                    // ignored.
                    string msg = "Vous ne pouvez pas modifier une configuration existante";

                    if (Langue.IsAnglais())
                        msg = "You cannot change an existing configuration";

                    MessageBox.Show(msg, "Attention");
                }
            }
        }

        private void dgvConfiguration_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The grid raises this event for any mouse button; only a left double click toggles
            // the selection.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                // Sélection multiple
                if (dgvConfiguration.Columns[e.ColumnIndex].Name == ColSelectionner.Name && lstConfiguration != null && lstConfiguration.Count > 0)
                {
                    // The new state is the inverse of the first linked entry, in list order. For
                    // example, when the first linked entry is unselected, every allowed linked
                    // entry becomes selected, whatever its own state was.
                    bool select = false;
                    //le cas ou admin pas d'abonnement , il peut faire un double clique - now accorder acces
                    bool aUnAbonnementValide = PeutConfigurerFournisseur();
                    // The loop only reads the first match and then breaks. With no linked entry,
                    // select stays false and the second loop does nothing.
                    foreach (Fournisseur.CatalogueFournisseur c in lstConfiguration.FindAll(c => c.IdFournisseur > 0))
                    {
                        select = !c.Selectionne;
                        break;
                    }

                    foreach (Fournisseur.CatalogueFournisseur c in lstConfiguration.FindAll(c => c.IdFournisseur > 0))
                    {
                        // Without a subscription, non-internal entries keep their current state;
                        // only internal catalogs are toggled.
                        if (!aUnAbonnementValide && c.TypeFournisseur != Fournisseur.CatalogueFournisseur.FournisseurType.interne)
                        {
                            //le cas ou admin pas d'abonnement , il peut faire un double clique - j'ajoute cette regle -ne pas associer fournisseur prosol
                        }
                        else
                            // Ceci cause la mise à jour automatique du serveur
                            c.Selectionne = select;
                    }

                    // Ends any pending checkbox edit so the repaint shows the new Selectionne
                    // values.
                    dgvConfiguration.EndEdit();
                    dgvConfiguration.Refresh();
                }
            }
        }

        private void dgvConfiguration_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Sans cela, il y a une erreur lors de l'utilisation de F4 pour effacer des valeurs à cause de colonnes en readonly
        }

        /// <summary>
        /// Emails a key request to every selected entry after a confirmation. It shows progress,
        /// stops at the first failed send, inserts a notification for each supplier that was
        /// mailed, and briefly shows a "sent" label when the last result is a success.
        /// </summary>
        private void qitmEnvoyerDemande_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            #region Validations
            string msg;
            // With nothing selected the user is told so and no company data is read.
            if (lstConfiguration.Count(c => c.Selectionne) <= 0)
            {
                if (Langue.IsAnglais())
                    msg = "You must select at least one supplier";
                else
                    msg = "Vous devez sélectionner au moins un fournisseur";

                MessageBox.Show(msg, "Attention");
                return;
            }
            #endregion

            if (Langue.IsAnglais())
                msg = "Would you like to send a email to all selected suppliers?";
            else
                msg = "Désirez-vous envoyer un courriel à tous les fournisseurs sélectionnés?";

            // Answering No cancels before any email is sent or any notification is inserted.
            if (MessageBox.Show(msg, "Attention", System.Windows.Forms.MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                return;

            // Récupérer les informations de la compagnie
            var infoComp = new Entites.Parametre.InfoCompagnie(null, null, true);
            Province prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(infoComp.IdProvince);
            // Company data and the formatted phone are read once and reused for every supplier's
            // message.
            string retAreaCode = infoComp.GetTelephonePrincipal();
            if (!string.IsNullOrWhiteSpace(retAreaCode))
            {
                bool res = false;
                retAreaCode = Methodes.formatTelephone(retAreaCode, ref res);
            }

            Cursor = Cursors.AppStarting;

            // Afficher la barre de progression
            proBar.Visible = true;
            // Refreshing forces the bar to draw before the loop runs on the UI thread.
            proBar.Refresh();

            proBar.EditValue = 0;
            // The designer's step is 1, so each supplier mailed moves the bar by one. Example:
            // three selected entries give a maximum of 3.
            proBar.Properties.Maximum = lstConfiguration.Count(c => c.Selectionne);
            // Stays false when no selected entry gets an email sent, and then the success message
            // is not shown.
            bool success = false;
            // Envoyer des courriels seulement aux configurations selectionnées
            foreach (Fournisseur.CatalogueFournisseur fconfigSelect in lstConfiguration.FindAll(c => c.Selectionne))
            {
                // Unlinked entries are skipped without advancing the progress bar.
                if (fconfigSelect.IdFournisseur <= 0)
                    continue;

                Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(fconfigSelect.IdFournisseur, false);
                string strSubject = string.Empty;
                string strBody = string.Empty;
                // The language comes from the linked supplier record. Languages other than English
                // and French leave the subject and body empty.
                if (fourn.Langue == Entites.Parametre.Langue.anglais)
                {
                    strSubject = "Access to the supplier catalog - " + infoComp.Nom;
                    strBody = "Good day, " + Environment.NewLine + Environment.NewLine + "We would like to have access to your product catalog as well as syncing purchase orders from Rensatix into your system. Can you please provide us with the activation key associated with our client in your Rensatix system?";
                    strBody += Environment.NewLine + Environment.NewLine + "Here are our coordonates:";
                    strBody += Environment.NewLine + Environment.NewLine + infoComp.Nom;
                    strBody += Environment.NewLine + infoComp.Adresse + ", " + infoComp.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(infoComp.IdProvince) + ")\n" + infoComp.CodePostal;
                    if (!string.IsNullOrWhiteSpace(infoComp.Courriel))
                        strBody += Environment.NewLine + infoComp.Courriel;
                    strBody += Environment.NewLine + retAreaCode;
                    strBody += Environment.NewLine + Environment.NewLine + "Thanks";
                }
                else if (fourn.Langue == Entites.Parametre.Langue.francais)
                {
                    strSubject = "Accès au catalogue fournisseur - " + infoComp.Nom;
                    strBody = "Bonjour, " + Environment.NewLine + Environment.NewLine + "Nous voudrions avoir accès à votre catalogue de produits ainsi qu'à la synchronisation des bons de commande à partir de Rensatix dans votre système. Pouvez-vous s'il vous plaît nous fournir la clé d'activation associée à notre client dans votre système Rensatix?";
                    strBody += Environment.NewLine + Environment.NewLine + "Voici nos coordonnées:";
                    strBody += Environment.NewLine + Environment.NewLine + infoComp.Nom;
                    strBody += Environment.NewLine + infoComp.Adresse + ", " + infoComp.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(infoComp.IdProvince) + ")\n" + infoComp.CodePostal;
                    if (!string.IsNullOrWhiteSpace(infoComp.Courriel))
                        strBody += Environment.NewLine + infoComp.Courriel;
                    strBody += Environment.NewLine + retAreaCode;
                    strBody += Environment.NewLine + Environment.NewLine + "Merci";
                }
                // The message is sent as plain text with no HTML alternate view.
                AlternateView avHtml = null;
                bool isBodyHtml = false;

                // Envoyé courriel
                List<string> lstCourrielsTo = CatalogueProduit.GetLstCourrielsCleActivation(fconfigSelect.GetCompagnie);
                // Same recipient rule as the mail icon: the catalog-service list first, then the
                // entry's own email as a fallback.
                if (lstCourrielsTo.Count <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(fconfigSelect.Courriel))
                        lstCourrielsTo.Add(fconfigSelect.Courriel);
                }
                // Each recipient gets a separate send, and the first failure stops the remaining
                // recipients of this supplier.
                foreach (string strCourriel in lstCourrielsTo)
                {
                    // The checkbox state is passed along, so the user's own email is used when the
                    // box is ticked.
                    success = Methodes.EnvoyerCourrielAutomatique(strCourriel, strSubject, strBody, false, false, chkCourielPersonnel.Checked, null, null, isBodyHtml, avHtml);
                    if (!success) { break; }
                }
                // A failure ends the whole run. Suppliers already mailed keep their notifications,
                // and the failing supplier gets none.
                if (!success) { break; }

                // Inserer une notification pour que CatalogueProduit nous envoi une copie des catalogues
                CatalogueProduit.InsererNotifPourDemandeCleActivation(fconfigSelect.GetCompagnie, Auth.Usager.StrNomComplet, Auth.Usager.Courriel, infoComp.Nom);

                // Progression
                proBar.PerformStep();
                // Update repaints the bar right away, since the loop blocks the message pump.
                proBar.Update();
            }

            // The bar is hidden whether or not every send succeeded.
            proBar.Visible = false;
            // success holds the result of the last send attempted in the loop.
            if (success)
            {
                if (Langue.IsAnglais())
                    msg = "Emails sent";
                else
                    msg = "Courriels envoyés";

                MessageBox.Show(msg);

                // Afficher temporairement Courriel envoyés
                if (Langue.IsAnglais())
                    lblCourrielEnvoye.Text = "Emails sent";
                else
                    lblCourrielEnvoye.Text = "Courriels envoyés";
                // Refresh paints the label at once, before the timed hide is started.
                lblCourrielEnvoye.Visible = true;
                lblCourrielEnvoye.Refresh();

                // The delay runs on a pool thread so the form stays responsive; BeginInvoke brings
                // the hide back onto the UI thread.
                Task.Run(() =>
                {
                    Thread.Sleep(3000);
                    // Checking for a handle avoids invoking on a label whose window was already
                    // destroyed because the form closed within the three seconds.
                    if (lblCourrielEnvoye.IsHandleCreated)
                        lblCourrielEnvoye.BeginInvoke(new Action(() =>
                        {
                            lblCourrielEnvoye.Visible = false;
                            lblCourrielEnvoye.Refresh();
                        }));
                });
            }
            Cursor = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Opens the English or French documentation link through the shell, chosen by the UI
        /// language.
        /// </summary>
        private void qitmDocumentation_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (Langue.IsAnglais())
            {
                Process.Start("https://docs.google.com/document/d/1mWRjqMSEA9E47_RJSnsZkhx_Y3m6dZZh6_qR6jZOiGU/edit?usp=sharing");
            }
            else
            {
                Process.Start("https://docs.google.com/document/d/1--K5MdnSMXk2-2ZDKpr6b9VLljv2nAh_RHtt7j3Qu6I/edit?usp=sharing");
            }
        }

        /// <summary>
        /// The designer hides this tool item, so this handler is mostly reached from the
        /// subscription gates, which call it with null arguments. RefreshAbonnement runs only when
        /// the dialog reports a successful subscription.
        /// </summary>
        private void qitmAbonnement_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmAbonnementCatalogueProduit abonnement = new frmAbonnementCatalogueProduit();
            abonnement.ShowDialog();

            if (abonnement.AbonnementReussi)
            {
                RefreshAbonnement();
            }
        }

        #region Designer
        /// <summary>
        /// Releases the components container, and with it the tool items and the image list, before
        /// the base form disposes its controls.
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
        /// Creates and lays out the controls and wires every grid event. VirtualMode being true is
        /// what routes grid data through CellValueNeeded and CellValuePushed. The column Name
        /// values set here are the strings the handlers switch on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigurationCleActivation));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnvoyerDemande = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDocumentation = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAbonnement = new Qios.DevSuite.Components.QToolItem(this.components);
            this.chkCourielPersonnel = new System.Windows.Forms.CheckBox();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.proBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblCourrielEnvoye = new System.Windows.Forms.Label();
            this.dgvConfiguration = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseurAssocie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCleactivation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCourriel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColOuvrirBoiteMessagerie = new System.Windows.Forms.DataGridViewImageColumn();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfiguration)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(952, 28);
            this.qRibbonCaption1.TabIndex = 137;
            this.qRibbonCaption1.Text = "Configuration catalogue de produits";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(686, 30);
            this.qToolBar1.TabIndex = 170;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmEnvoyerDemande,
            this.qitmDocumentation,
            this.qitmAbonnement});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmEnvoyerDemande
            // 
            this.qitmEnvoyerDemande.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnvoyerDemande.Icon")));
            this.qitmEnvoyerDemande.Title = "Envoyer une demande de clé d'activation aux fournisseurs sélectionnés par courriel";
            this.qitmEnvoyerDemande.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnvoyerDemande_MenuItemActivated);
            // 
            // qitmDocumentation
            // 
            this.qitmDocumentation.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDocumentation.Icon")));
            this.qitmDocumentation.Title = "Documentation";
            this.qitmDocumentation.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDocumentation_MenuItemActivated);
            // 
            // qitmAbonnement
            // 
            this.qitmAbonnement.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAbonnement.Icon")));
            this.qitmAbonnement.Title = "Abonnement";
            this.qitmAbonnement.Visible = false;
            this.qitmAbonnement.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAbonnement_MenuItemActivated);
            // 
            // chkCourielPersonnel
            // 
            this.chkCourielPersonnel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCourielPersonnel.AutoSize = true;
            this.chkCourielPersonnel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCourielPersonnel.Location = new System.Drawing.Point(458, 114);
            this.chkCourielPersonnel.Name = "chkCourielPersonnel";
            this.chkCourielPersonnel.Size = new System.Drawing.Size(488, 19);
            this.chkCourielPersonnel.TabIndex = 329;
            this.chkCourielPersonnel.Text = "Utiliser le courriel de mon usager pour la demande des clés d'activation";
            this.chkCourielPersonnel.UseVisualStyleBackColor = true;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // proBar
            // 
            this.proBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.proBar.Location = new System.Drawing.Point(133, 115);
            this.proBar.Name = "proBar";
            this.proBar.Properties.EndColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.proBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.proBar.Properties.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.proBar.Properties.Step = 1;
            this.proBar.Size = new System.Drawing.Size(246, 18);
            this.proBar.TabIndex = 330;
            this.proBar.Visible = false;
            // 
            // lblCourrielEnvoye
            // 
            this.lblCourrielEnvoye.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCourrielEnvoye.AutoSize = true;
            this.lblCourrielEnvoye.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCourrielEnvoye.Location = new System.Drawing.Point(7, 115);
            this.lblCourrielEnvoye.Name = "lblCourrielEnvoye";
            this.lblCourrielEnvoye.Size = new System.Drawing.Size(120, 15);
            this.lblCourrielEnvoye.TabIndex = 331;
            this.lblCourrielEnvoye.Text = "Courriels envoyés";
            this.lblCourrielEnvoye.Visible = false;
            // 
            // dgvConfiguration
            // 
            this.dgvConfiguration.AllowUserToAddRows = false;
            this.dgvConfiguration.AllowUserToDeleteRows = false;
            this.dgvConfiguration.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvConfiguration.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvConfiguration.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvConfiguration.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvConfiguration.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvConfiguration.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConfiguration.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvConfiguration.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfiguration.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFournisseur,
            this.ColFournisseurAssocie,
            this.ColCleactivation,
            this.ColCourriel,
            this.ColSelectionner,
            this.ColOuvrirBoiteMessagerie});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConfiguration.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvConfiguration.EnableHeadersVisualStyles = false;
            this.dgvConfiguration.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvConfiguration.Location = new System.Drawing.Point(5, 139);
            this.dgvConfiguration.MultiSelect = false;
            this.dgvConfiguration.Name = "dgvConfiguration";
            this.dgvConfiguration.RowHeadersVisible = false;
            this.dgvConfiguration.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvConfiguration.Size = new System.Drawing.Size(941, 441);
            this.dgvConfiguration.TabIndex = 171;
            this.dgvConfiguration.TabStop = false;
            this.dgvConfiguration.VirtualMode = true;
            this.dgvConfiguration.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConfiguration_CellClick);
            this.dgvConfiguration.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConfiguration_CellContentClick);
            this.dgvConfiguration.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvConfiguration_CellFormatting);
            this.dgvConfiguration.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvConfiguration_CellPainting);
            this.dgvConfiguration.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvConfiguration_CellValueNeeded);
            this.dgvConfiguration.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvConfiguration_CellValuePushed);
            this.dgvConfiguration.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvConfiguration_ColumnHeaderMouseDoubleClick);
            this.dgvConfiguration.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvConfiguration_DataError);
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.HeaderText = "Fournisseur offrant le catalogue";
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            this.ColFournisseur.Width = 200;
            // 
            // ColFournisseurAssocie
            // 
            this.ColFournisseurAssocie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseurAssocie.HeaderText = "Votre fournisseur";
            this.ColFournisseurAssocie.Name = "ColFournisseurAssocie";
            this.ColFournisseurAssocie.ReadOnly = true;
            // 
            // ColCleactivation
            // 
            this.ColCleactivation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ColCleactivation.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCleactivation.HeaderText = "Clé d'activation";
            this.ColCleactivation.Name = "ColCleactivation";
            // 
            // ColCourriel
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColCourriel.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColCourriel.HeaderText = "Courriel";
            this.ColCourriel.Name = "ColCourriel";
            this.ColCourriel.ReadOnly = true;
            this.ColCourriel.Visible = false;
            this.ColCourriel.Width = 160;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // ColOuvrirBoiteMessagerie
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = null;
            this.ColOuvrirBoiteMessagerie.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColOuvrirBoiteMessagerie.HeaderText = "";
            this.ColOuvrirBoiteMessagerie.Name = "ColOuvrirBoiteMessagerie";
            this.ColOuvrirBoiteMessagerie.ReadOnly = true;
            this.ColOuvrirBoiteMessagerie.Width = 30;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(636, 51);
            this.label1.TabIndex = 332;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // frmConfigurationCleActivation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(952, 592);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.proBar);
            this.Controls.Add(this.lblCourrielEnvoye);
            this.Controls.Add(this.dgvConfiguration);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.chkCourielPersonnel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConfigurationCleActivation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration catalogue de produits";
            this.Shown += new System.EventHandler(this.frmConfigurationCleActivation_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfiguration)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
