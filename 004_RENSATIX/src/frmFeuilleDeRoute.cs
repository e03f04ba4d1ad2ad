/*
 * Lets a user build, edit, save and print the routing sheet of one day: a service provider, a
 * vehicle and an ordered list of deliveries shown in a virtual-mode grid. The grid holds no data
 * of its own. lstLivraison is its only source: RemplirTbl sizes the grid to it,
 * dgvLivraison_CellValueNeeded reads each cell from it, and dgvLivraison_CellValuePushed writes
 * edits back. Changing the date or the selected existing sheet reloads that list, and the isModify
 * flag, raised by ModifyEvent and cleared by each refill, decides whether a save prompt comes
 * first. Enregistrer writes the sheet and its lines and moves each delivery to the sheet's
 * provider, while ticking the completed box writes delivery status and quantities straight away.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmFeuilleDeRoute : QRibbonForm
    {
        #region Fields and constants

        /// <summary>
        /// Id of the sheet to preselect when the form is shown; 0 means none.
        /// </summary>
        private int idroutage = 0;

        /// <summary>
        /// Unsaved-changes flag. ModifyEvent and imports set it; every refill, sheet load and save
        /// clears it. It is checked before switching date or sheet and when closing.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// True only while RemplirTbl rebuilds the rows, so dgvLivraison_CellValuePushed ignores
        /// the writes the rebuild triggers.
        /// </summary>
        private bool afficherTblEnCours;
        /// <summary>
        /// Lines shown in the grid, in display order: row i shows element i. Date switches, sheet
        /// loads, sorting and the hide filter replace the whole list rather than editing it.
        /// </summary>
        private List<VirtualMode.VmHoraireDuJour> lstLivraison;
        /// <summary>
        /// Full line list saved aside while postponed or cancelled lines are hidden.
        /// </summary>
        private List<VirtualMode.VmHoraireDuJour> lstLivraisonTotal;
        /// <summary>
        /// Date of the sheet. The parameterless constructor leaves it at default(DateTime), and
        /// frmBLRegroupe_Shown uses that value to tell how the form was opened.
        /// </summary>
        private DateTime dateEnCours;

        #endregion

        #region Class constructors

        /// <summary>
        /// Entry point with no date: dateEnCours keeps its default value, so frmBLRegroupe_Shown
        /// takes its last branch and loads the sheets of the calendar's current selection.
        /// </summary>
        public frmFeuilleDeRoute()
        {
            InitializeComponent();
            // Overrides the MultiSelect value set in InitializeComponent, so qitmTempsReserve can
            // apply one reserved time to several selected rows at once.
            dgvLivraison.MultiSelect = true;
            ChargerTraductions();
            Chargement();
        }

        /// <summary>
        /// Opened with deliveries already picked for a date. The list becomes the sheet's content,
        /// and frmBLRegroupe_Shown locks the form to that date by hiding day navigation and the
        /// existing-sheet picker.
        /// </summary>
        public frmFeuilleDeRoute(List<VirtualMode.VmHoraireDuJour> lstLivraison, DateTime dateEnCours)
        {
            InitializeComponent();
            this.lstLivraison = lstLivraison;
            this.dateEnCours = dateEnCours;
            dgvLivraison.MultiSelect = true;

            // The DateSelected handler is detached while the date is set. That handler replaces
            // lstLivraison with an empty list, so it must not run against the list just passed in.
            monthCalendar1.DateSelected -= monthCalendar1_DateSelected;
            monthCalendar1.SetDate(this.dateEnCours);
            monthCalendar1.DateSelected += monthCalendar1_DateSelected;

            // Import is enabled here because this path starts with content. On other paths it is
            // enabled only once an existing sheet is selected.
            qitmImporter.Enabled = true;
            ChargerTraductions();
            Chargement();
        }

        /// <summary>
        /// Opens an existing sheet: frmBLRegroupe_Shown loads the sheets of dateEnCours, then
        /// selects routageid in cmbFeuilleDeRoute.
        /// </summary>
        public frmFeuilleDeRoute(DateTime dateEnCours, int routageid)
        {
            InitializeComponent();
            this.dateEnCours = dateEnCours;
            this.idroutage = routageid;
            dgvLivraison.MultiSelect = true;
            ChargerTraductions();
            Chargement();
        }

        /// <summary>
        /// Opens on a given date with no sheet selected; frmBLRegroupe_Shown loads that date's
        /// sheets.
        /// </summary>
        public frmFeuilleDeRoute(DateTime dateEnCours)
        {
            InitializeComponent();
            this.dateEnCours = dateEnCours;
            dgvLivraison.MultiSelect = true;
            ChargerTraductions();
            Chargement();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Default texts come from InitializeComponent and the en_CA string resources, and are
        /// replaced only when the UI language is English. The column lookups rely on the column
        /// names set in InitializeComponent.
        /// </summary>
        private void ChargerTraductions()
        {
            lblVehiculeUtilise.Text = Strings.en_CA.GestionBonLivraison.VehiculeUtilise;

            qitmImprimer.Title = Strings.en_CA.GestionBonLivraison.Imprimer;

            if (Langue.IsAnglais())
            {
                Text = "Routing sheet";

                qitmImporter.Title = "Import from schedule";

                label1.Text = "Existing routing sheet";
                label2.Text = "Check to indicate delivery is complete";
                qitmTempsReserve.Title = "Reserved time";

                dgvLivraison.Columns["ColOrdre"].HeaderText = "Order";
                dgvLivraison.Columns["ColLivraison"].HeaderText = "Delivery";
                dgvLivraison.Columns["ColClient"].HeaderText = "Customer";
                dgvLivraison.Columns["ColAdresse"].HeaderText = "Delivery address (Right-click = Google map)";
                dgvLivraison.Columns["ColTempsReserve"].HeaderText = "Reserved time";
                dgvLivraison.Columns["ColHeure"].HeaderText = "Time (Optional)";
                dgvLivraison.Columns["ColCommentaire"].HeaderText = "Comment";
                ColReporte.HeaderText = "Postponed / cancelled";
                chkMasquerReporte.Text = "Hide postponed and cancelled deliveries";
                label5.Text = "Service provider / Employee";
            }
        }

        /// <summary>
        /// Wires change tracking, binds the vehicle list and applies permission limits. It must run
        /// after InitializeComponent, because it uses the controls created there.
        /// </summary>
        private void Chargement()
        {
            EvenementControle eventControle = new EvenementControle(this);
            eventControle.ActiverEntree(new Control[] { txtFs, cmbVehicule });
            // From here on, any change to the provider text or the vehicle choice marks the sheet
            // as modified.
            cmbVehicule.SelectedIndexChanged += ModifyEvent;
            txtFs.TextChanged += ModifyEvent;

            cmbVehicule.DisplayMember = "Nom";
            cmbVehicule.ValueMember = "IdVehicule";
            cmbVehicule.DataSource = Entites.Vehicule.GetLstVehiculesPourCmb(null, null);
            // Binding the DataSource and then clearing the selection both raise
            // SelectedIndexChanged, which runs ModifyEvent. isModify is reset right after, so a
            // freshly opened form does not count as modified.
            cmbVehicule.SelectedIndex = -1;
            isModify = false;

            // The sheet combo shows and returns the sheet id. Its data is bound later, per date,
            // in monthCalendar1_DateSelected.
            cmbFeuilleDeRoute.DisplayMember = "IdRoutage";
            cmbFeuilleDeRoute.ValueMember = "IdRoutage";

            // Pour le mode lite, enlever les permissions
            if (!Auth.Usager.Permissions.FeuilleRoute || Auth.Usager.Licence == Entites.Usager.License.lite)
            {
                // Without the permission, or under the lite licence, the grid becomes read-only,
                // the delete column is hidden and the provider and vehicle cannot be changed.
                qitmImporter.Visible = false;
                qitmEnregistrer.Visible = false;
                dgvLivraison.ReadOnly = true;
                dgvLivraison.Columns["ColSupprimer"].Visible = false;
                txtFs.Enabled = false;
                btnRechercherFs.Enabled = false;
                cmbVehicule.Enabled = false;
            }
        }

        /// <summary>
        /// Marks the sheet dirty and enables save. It runs as an event handler and is also called
        /// directly with a null sender.
        /// </summary>
        private void ModifyEvent(object sender, EventArgs e)
        {
            // Restores the normal background that Enregistrer's validation gives to an empty or
            // unknown field.
            if (sender != null) ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the grid from lstLivraison. In virtual mode only the row count is set, and
        /// CellValueNeeded supplies the values on demand. It ends by clearing isModify, so callers
        /// that change data must call ModifyEvent or set the flag after it.
        /// </summary>
        private void RemplirTbl()
        {
            afficherTblEnCours = true;
            dgvLivraison.Rows.Clear();
            if (lstLivraison.Count > 0)
            {
                // Adds one row per line at once; with an empty list the grid stays cleared.
                dgvLivraison.Rows.Add(lstLivraison.Count);

                // Must follow Rows.Add, because it styles rows by index against lstLivraison.
                SeparerParTempsReserve();
                dgvLivraison.ClearSelection();
            }

            afficherTblEnCours = false;
            isModify = false;
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// Groups lines by reserved time, keeps their existing order inside each group, then
        /// renumbers them 1..n. Example: A(time 2, order 1), B(time 1, order 2), C(time 1, order 3)
        /// become B=1, C=2, A=3. The refill at the end clears isModify.
        /// </summary>
        private void ReorderTbl()
        {
            lstLivraison = lstLivraison.OrderBy(l => (int)l.TempsReserve).ThenBy(l => l.Ordre).ToList();

            int ordre = 1;
            lstLivraison.ForEach(l =>
            {
                l.Ordre = ordre;
                ordre++;
            });

            RemplirTbl();
        }

        /// <summary>
        /// Paints completed rows light green and puts a 10-pixel divider under the last row of each
        /// reserved-time group. Example: times 1, 1, 2 put a divider under row 1. It relies on the
        /// rows being grouped by reserved time, as ReorderTbl leaves them, and -1 marks that no row
        /// has been seen yet.
        /// </summary>
        private void SeparerParTempsReserve()
        {
            int tempsReserve = -1;
            for (var i = 0; i < dgvLivraison.RowCount; i++)
            {
                if (lstLivraison[i].Complete)
                {
                    foreach (DataGridViewCell cell in dgvLivraison.Rows[i].Cells)
                        cell.Style.BackColor = Color.LightGreen;
                }

                if (tempsReserve == -1)
                {
                    tempsReserve = (int)lstLivraison[i].TempsReserve;
                    continue;
                }

                // Temps réservé différent, séparation
                if ((int)lstLivraison[i].TempsReserve != tempsReserve)
                {
                    // i - 1 is never negative, because the first row always takes the continue
                    // above.
                    dgvLivraison.Rows[i - 1].DividerHeight = 10;
                    tempsReserve = (int)lstLivraison[i].TempsReserve;
                }
            }
        }

        /// <summary>
        /// Validates the header, then saves the sheet and each line, and returns false without
        /// writing anything when a check fails. The checks run in order: provider number present,
        /// provider found, vehicle selected, then reserved times. Each failure highlights and
        /// focuses the control at fault. On success it reloads the date and reselects the saved
        /// sheet.
        /// </summary>
        private bool Enregistrer()
        {
            // Pour éviter un bug lors de l'affichage de la col complété
            if (dgvLivraison.IsCurrentCellDirty) dgvLivraison.EndEdit();

            Comptabilite.Fournisseur fournServ;
            if (string.IsNullOrWhiteSpace(txtFs.Text))
            {
                txtFs.BackColor = Util.GetCouleurTextbox;
                txtFs.Focus();
                return false;
            }

            // The trimmed number is looked up again here rather than trusting lblFs, so a number
            // typed but never validated is still checked.
            fournServ = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFs.Text.Trim());
            if (fournServ == null)
            {
                txtFs.BackColor = Util.GetCouleurTextbox;
                txtFs.Focus();
                txtFs.SelectAll();
                return false;
            }

            // Opening the dropdown points the user straight at the missing vehicle.
            if (cmbVehicule.SelectedIndex == -1)
            {
                cmbVehicule.BackColor = Util.GetCouleurTextbox;
                cmbVehicule.Focus();
                cmbVehicule.DroppedDown = true;
                return false;
            }

            // Unless the IgnorerTempsReserve setting is on, a single line with
            // InstallationTemps.Aucun blocks the save.
            if (!Entites.Singleton.GetInstance.Parametre.IgnorerTempsReserve &&
                lstLivraison.Count(l => l.TempsReserve == Entites.InstallationTemps.Aucun) > 0)
            {
                string msg = "Toutes les livraisons doivent posséder un temps réservé";
                if (Langue.IsAnglais()) msg = "All deliveries must have a reserved time";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            Cursor = Cursors.AppStarting;

            Entites.Routage routage;
            // A sheet selected in the combo is reloaded and updated; otherwise a new one is built
            // for dateEnCours. The detail rows below use routage.IdRoutage, so the header must be
            // inserted or updated first.
            if (cmbFeuilleDeRoute.SelectedIndex >= 0)
                routage = Entites.Routage.GetRoutage((int)cmbFeuilleDeRoute.SelectedValue);
            else
                routage = new Entites.Routage(0, dateEnCours);

            routage.IdFournisseurService = fournServ.IdFournisseur;
            routage.IdVehicule = (int)cmbVehicule.SelectedValue;
            if (routage.IdRoutage <= 0)
                routage.Insert();
            else
                routage.Update();

            foreach (var livraison in lstLivraison)
            {
                Entites.Routage.Detail dtl;
                // Lines already saved are reloaded by IdDtlRoutage and updated. New lines are
                // built from the delivery number, client and occurrence, then inserted.
                if (livraison.IdDtlRoutage > 0)
                    dtl = Entites.Routage.Detail.GetDetail(livraison.IdDtlRoutage);
                else
                    dtl = new Entites.Routage.Detail(0, routage.IdRoutage, Entites.Livraisons.GetIdLivraisonParNumero(livraison.Livraison), livraison.IdClient, livraison.IdOccurence);
                // Same address rule as the grid and the map search: an edited ExpediaA wins over
                // the client's address when it is not blank.
                dtl.Adresse = !string.IsNullOrWhiteSpace(livraison.ExpediaA) ? livraison.ExpediaA : livraison.AdresseClient;
                dtl.Commentaire = livraison.Commentaire;
                dtl.Heure = livraison.Heure;
                dtl.Ordre = livraison.Ordre;
                dtl.TempsReserve = livraison.TempsReserve;

                if (dtl.IdDetail <= 0)
                    dtl.Insert();
                else
                    dtl.Update();

                // changement du fournisseur
                var oLivre = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(livraison.Livraison);
                // Runs only when the delivery's recorded provider differs from the sheet's
                // provider, so resaving an unchanged sheet skips all reassignment.
                if (oLivre != null && oLivre.IdFournService != fournServ.IdFournisseur)
                {
                    // Livraison reconnus avant 
                    if (oLivre.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        // The delivery's links of the additional-provider type are deleted before
                        // the new one is inserted.
                        Entites.Singleton.GetInstance.GetDatabase.GetLivraison.DeleteFournisseurServiceParLivraison(oLivre.IdLivraison,
                                                       Entites.Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                        Entites.Livraisons.FournisseurService fournLivraison = new Entites.Livraisons.FournisseurService(oLivre.IdLivraison,
                                                       fournServ.IdFournisseur, Entites.Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                        fournLivraison.Insert();

                        // L'occurrence qui permet un fait une livraison avant installation, et donc l'installation
                        var oOccurence = Entites.InstallationOccurence.GetOccurenceParId(oLivre.IdOccurenceLivraison);
                        // The assignation is read here because the notification and tracking below
                        // need its client number and reference.
                        var oAssignation = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(oOccurence.IdAssignation);

                        // The occurrence's own provider field and its provider link rows are both
                        // replaced with the new provider.
                        oOccurence.IdFournService = fournServ.IdFournisseur;
                        oOccurence.UpdateFourn();

                        Entites.Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(oOccurence.Id);
                        Entites.InstallationOccurence.FournisseurService fournOccurence =
                            new Entites.InstallationOccurence.FournisseurService(oOccurence.Id, fournServ.IdFournisseur);
                        fournOccurence.Insert();


                        // The schedule detail may be absent. Only when it is found are its
                        // providers replaced with the new one.
                        var oHorDetail = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(oOccurence.Id, null, null, true);
                        if (oHorDetail != null)
                        {
                            oHorDetail.DeleteFournisseurs();

                            Entites.Horaire.HoraireDetail.HoraireDetailFournisseur oHorFourn =
                                new Entites.Horaire.HoraireDetail.HoraireDetailFournisseur(oHorDetail.IdHoraireDetail, fournServ.IdFournisseur);
                            oHorFourn.Insert();
                        }

                        // A notification goes out only when the occurrence falls on today's date.
                        // It uses a separate connection, opened just before the call and closed
                        // just after.
                        if (DateTime.Now.Date == oOccurence.Date.Date)
                        {
                            Connexion dtbs = new Connexion(true);
                            dtbs.MySqlCommande.Connection.Open();

                            Methodes.EnvoyerNotificationNouvelleDateHoraire(dtbs.MySqlCommande, fournServ.IdFournisseur,
                                Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(dtbs.MySqlCommande, oAssignation.NoClient));

                            dtbs.MySqlCommande.Connection.Close();
                            dtbs.Dispose();
                        }

                        // Suivi pour la git
                        Entites.SuiviHoraire suivi = new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, oAssignation.NoReference,
                                                   Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(oAssignation.NoClient),
                                                   oAssignation.IdUsagerVendeur, oOccurence.IdFournService,
                                                   oOccurence.Statut, oOccurence.Date, oAssignation.TypeDAssignation, oAssignation.IdSuccursale,
                                                   Entites.SuiviHoraire.Action.changementFS, Entites.SuiviHoraire.Provenance.livraisonEnCours);
                    }
                    else
                    {
                        // Ordinary delivery: the provider is stored on the delivery itself, its
                        // provider links are deleted and a single default-type link is inserted.
                        oLivre.IdFournService = fournServ.IdFournisseur;
                        oLivre.UpdateFournService();

                        Entites.Singleton.GetInstance.GetDatabase.GetLivraison.DeleteFournisseurServiceParLivraison(oLivre.IdLivraison);
                        Entites.Livraisons.FournisseurService fournLivraison = new Entites.Livraisons.FournisseurService(oLivre.IdLivraison,
                                                      fournServ.IdFournisseur, Entites.Livraisons.FournisseurService.Type.defaut);
                        fournLivraison.Insert();

                        // L'occurence de livraison
                        if (oLivre.IdOccurence > 0)
                        {
                            // Same occurrence, link, schedule and same-day notification steps as
                            // the branch above, applied to the delivery's IdOccurence and only
                            // when it has one.
                            Entites.InstallationOccurence oOccurenceLivraison = Entites.InstallationOccurence.GetOccurenceParId(oLivre.IdOccurence);
                            var oAssignation = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(oOccurenceLivraison.IdAssignation);


                            oOccurenceLivraison.IdFournService = fournServ.IdFournisseur;
                            oOccurenceLivraison.UpdateFourn();

                            Entites.Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(oOccurenceLivraison.Id);
                            Entites.InstallationOccurence.FournisseurService fournOccurence =
                                new Entites.InstallationOccurence.FournisseurService(oOccurenceLivraison.Id, fournServ.IdFournisseur);
                            fournOccurence.Insert();


                            var oHorDetailL = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(oOccurenceLivraison.Id, null, null, true);
                            if (oHorDetailL != null)
                            {
                                oHorDetailL.DeleteFournisseurs();

                                Entites.Horaire.HoraireDetail.HoraireDetailFournisseur oHorFourn =
                                    new Entites.Horaire.HoraireDetail.HoraireDetailFournisseur(oHorDetailL.IdHoraireDetail, fournServ.IdFournisseur);
                                oHorFourn.Insert();
                            }

                            if (DateTime.Now.Date == oOccurenceLivraison.Date.Date)
                            {
                                Connexion dtbs = new Connexion(true);
                                dtbs.MySqlCommande.Connection.Open();

                                Methodes.EnvoyerNotificationNouvelleDateHoraire(dtbs.MySqlCommande, fournServ.IdFournisseur,
                                    Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(dtbs.MySqlCommande, oAssignation.NoClient));

                                dtbs.MySqlCommande.Connection.Close();
                                dtbs.Dispose();
                            }

                            // Suivi pour la git
                            Entites.SuiviHoraire suivi = new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, oAssignation.NoReference,
                                                   Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(oAssignation.NoClient),
                                                   oAssignation.IdUsagerVendeur, oOccurenceLivraison.IdFournService,
                                                   oOccurenceLivraison.Statut, oOccurenceLivraison.Date, oAssignation.TypeDAssignation, oAssignation.IdSuccursale,
                                                   Entites.SuiviHoraire.Action.changementFS, Entites.SuiviHoraire.Provenance.livraisonEnCours);

                            // Also passes the new provider to the CommandePoseur and
                            // MesuresSurface records tied to that occurrence.
                            Entites.CommandePoseur.UpdateFourn(oOccurenceLivraison.Id, fournServ.IdFournisseur);
                            Entites.MesuresSurface.UpdateFourn(oOccurenceLivraison.Id, fournServ.IdFournisseur);
                        }
                    }
                }

                // The delivery's own comment is overwritten only by a non-blank sheet comment that
                // differs ignoring case. Clearing a comment on the sheet therefore leaves the
                // delivery's comment unchanged.
                if (oLivre != null && !string.IsNullOrWhiteSpace(dtl.Commentaire) && oLivre.Commentaire.ToUpper() != dtl.Commentaire.ToUpper())
                {
                    oLivre.Commentaire = dtl.Commentaire;
                    oLivre.UpdateCommentaire();
                }
            }

            isModify = false;
            qitmEnregistrer.Enabled = false;

            // Called with null arguments as a plain reset. isModify was just cleared, so no prompt
            // appears; the grid is emptied and the date's sheet list is reloaded, now including a
            // sheet just inserted.
            monthCalendar1_DateSelected(null, null);
            // Selecting the saved sheet raises cmbFeuilleDeRoute_SelectedIndexChanged when the
            // index changes, which reloads its lines from the database.
            cmbFeuilleDeRoute.SelectedValue = routage.IdRoutage;

            Cursor = Cursors.Default;
            return true;
        }

        #endregion
        #region Events

        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Enregistrer gives its own failure feedback, either a highlighted control or a
            // message box.
            if (!Enregistrer())
            {
            }
        }

        private void frmBLRegroupe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No closes without saving. Answering Yes closes only when the save
            // succeeds, because a failed Enregistrer cancels the close.
            if (isModify)
            {
                var message = "Certaines modifications ont été apporté au bon de livraison sommaire en cours. Désirez-vous enregistrer?";
                if (Langue.IsAnglais()) message = "Some changes have been made to the current summary delivery slip. Do you want to save?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Picks the initial content from how the form was built: a dateEnCours of 1/1/1, which is
        /// default(DateTime), means no date was given.
        /// </summary>
        private void frmBLRegroupe_Shown(object sender, EventArgs e)
        {
            // Routing constructor: loads the date's sheets, then selects the requested one. The
            // reset leaves lstLivraison non-null, so the next branch also runs in this case and
            // locks the form to that date.
            if ((dateEnCours.Date != new DateTime(1, 1, 1).Date) && (idroutage > 0))
            {
                monthCalendar1.SelectionStart = dateEnCours;
                monthCalendar1_DateSelected(null, null);
                cmbFeuilleDeRoute.SelectedValue = idroutage;
            }
            // List constructor, and the routing case above: hides day navigation and the sheet
            // picker, detaches the label's calendar click, then shows lstLivraison.
            if (dateEnCours.Date != new DateTime(1, 1, 1).Date && lstLivraison != null)
            {
                if (Langue.IsAnglais()) lblDateEnCours.Text = string.Format("Routing of {0}", dateEnCours.ToLongDateString());
                else lblDateEnCours.Text = string.Format("Routage du {0}", dateEnCours.ToLongDateString());

                btnDatePrecedente.Visible = false;
                btnDateSuivante.Visible = false;
                label1.Visible = false;
                cmbFeuilleDeRoute.Visible = false;

                lblDateEnCours.Cursor = Cursors.Default;
                lblDateEnCours.Click -= lblDateEnCours_Click;

                RemplirTbl();
            }
            else if (dateEnCours.Date != new DateTime(1, 1, 1).Date)
            {
                // Date only: selects it and loads that date's sheets.
                monthCalendar1.SelectionStart = dateEnCours;
                monthCalendar1_DateSelected(null, null);
            }
            else
                monthCalendar1_DateSelected(null, null);

            // Leaves no row highlighted when the form first appears.
            dgvLivraison.ClearSelection();
        }

        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Printing saves first, so nothing is printed when validation fails.
            if (!Enregistrer())
                return;

            Entites.Routage oRoutage;
            // Prints the selected sheet, or the one from GetLastRoutage when none is selected.
            if (cmbFeuilleDeRoute.SelectedIndex >= 0)
                oRoutage = Entites.Routage.GetRoutage((int)cmbFeuilleDeRoute.SelectedValue);
            else
                oRoutage = Entites.Routage.GetLastRoutage();

            PDF.ImpTransac imp = new PDF.ImpTransac(PDF.ImpTransac.AppelePar.feuilleDeRoute);
            PdfDocument document = imp.ImprimerFeuilleDeRoute(oRoutage, lstLivraison);
            try
            {
                // The PDF goes to the temp folder as FR-<id>.pdf, replacing an earlier print of
                // the same sheet, and opens with the system's default handler for PDF files.
                var pdfPath = String.Format("{0}\\FR-{1}.pdf", Path.GetTempPath(), oRoutage.IdRoutage);
                FileStream fs = new FileStream(pdfPath, FileMode.Create, FileAccess.Write);
                document.Save(fs);
                fs.Close();

                Process.Start(pdfPath);
            }
            catch (Exception msg)
            {
                // A failure writing or opening the file is shown to the user instead of being
                // thrown.
                MessageBox.Show(msg.Message);
            }
        }

        /// <summary>
        /// Virtual-mode source of every cell: reads lstLivraison[row] on demand, by column name.
        /// The bounds check skips header cells (row -1) and any row past the end of the list.
        /// </summary>
        private void dgvLivraison_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstLivraison.Count)
            {
                var livraison = lstLivraison[e.RowIndex];
                switch (dgvLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColOrdre":
                        e.Value = livraison.Ordre;
                        break;
                    case "ColLivraison":
                        e.Value = livraison.Livraison;
                        break;
                    case "ColClient":
                        e.Value = livraison.Client;
                        break;
                    case "ColAdresse":
                        e.Value = !string.IsNullOrWhiteSpace(livraison.ExpediaA) ? livraison.ExpediaA : livraison.AdresseClient;
                        break;
                    case "ColTempsReserve":
                        e.Value = livraison.TempsReserveToString();
                        break;
                    case "ColHeure":
                        e.Value = livraison.Heure;
                        break;
                    case "ColCommentaire":
                        {
                            e.Value = livraison.Commentaire;
                            break;
                        }
                    case "ColReporte":
                        e.Value = livraison.ReporteAnnule;
                        break;
                    case "ColComplete":
                        e.Value = livraison.Complete;
                        break;
                }
            }
        }

        /// <summary>
        /// Looks up a provider number only when the text was changed by the user or flagged as
        /// modified. It does not use e, which lets btnRechercherFs_Click call it with null
        /// arguments.
        /// </summary>
        private void txtFs_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtFs.Modified) return;

            if (string.IsNullOrWhiteSpace(txtFs.Text))
            {
                // A blank number clears the provider name shown beside it.
                lblFs.ResetText();
                return;
            }

            Comptabilite.Fournisseur fourn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFs.Text.Trim());
            if (fourn == null)
            {
                lblFs.ResetText();
                txtFs.BackColor = Util.GetCouleurTextbox;
                txtFs.Focus();
                txtFs.SelectAll();
            }
            else
            {
                // Replaces the typed text with the stored Numero and preselects the provider's
                // vehicle when it has one. Both changes can raise ModifyEvent.
                txtFs.Text = fourn.Numero;
                if (!string.IsNullOrWhiteSpace(fourn.NomAffichage)) lblFs.Text = fourn.NomAffichage;
                else lblFs.Text = fourn.Nom;

                if (fourn.IdVehicule > 0) cmbVehicule.SelectedValue = fourn.IdVehicule;
            }
        }

        private void txtFs_TextChanged(object sender, EventArgs e)
        {
            // Clears the highlight from Util.GetCouleurTextbox as soon as the text changes.
            txtFs.BackColor = SystemColors.Window;
        }

        private void btnRechercherFs_Click(object sender, EventArgs e)
        {
            // Opens a provider search for dateEnCours and keeps only the first provider selected
            // there.
            frmRechercheFournService2 frmRecFourn = new frmRechercheFournService2(false, dateEnCours, false,
                frmRechercheFournService2.AppelerPar.autre, true, false);
            frmRecFourn.ShowDialog();
            if (frmRecFourn.LstFournSelectionne != null && frmRecFourn.LstFournSelectionne.Count > 0)
            {
                Comptabilite.Fournisseur oFourn = frmRecFourn.LstFournSelectionne[0];
                if (oFourn != null)
                {
                    txtFs.Text = oFourn.Numero;
                    // Setting Modified makes txtFs_Validating look the number up instead of
                    // returning at its first check.
                    txtFs.Modified = true;
                    txtFs_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Handles the clicks that act on a row: choosing a reserved time, opening the delivery
        /// document, or removing the row from the sheet. Header clicks and rows past the list are
        /// ignored.
        /// </summary>
        private void dgvLivraison_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstLivraison.Count)
            {
                VirtualMode.VmHoraireDuJour oHoraireDuJour = lstLivraison[e.RowIndex];
                switch (dgvLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColTempsReserve":
                        {
                            // Users without the permission, and postponed or cancelled deliveries,
                            // cannot change the reserved time.
                            if (!Auth.Usager.Permissions.FeuilleRoute) return;
                            if (oHoraireDuJour.ReporteAnnule) return;
                            frmSelectionnerTempsReserve frmTemps = new frmSelectionnerTempsReserve();
                            frmTemps.ShowDialog();
                            if (frmTemps.Annuler) return;
                            oHoraireDuJour.TempsReserve = (Entites.InstallationTemps)frmTemps.TempsReserve;
                            // ReorderTbl moves the row into its new time group and refills the
                            // grid, which clears isModify. ModifyEvent must therefore come after
                            // it.
                            ReorderTbl();
                            ModifyEvent(null, null);
                            break;
                        }
                    case "ColLivraison":
                        {

                            // Opens the delivery slip for the clicked delivery number in
                            // modification mode. Nothing happens if no delivery has that number.
                            var transac = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstLivraison[e.RowIndex].Livraison);
                            if (transac != null)
                            {
                                frmBonPreparation frmBLivraison = new frmBonPreparation(transac.IdTransaction, frmBonPreparation.Action.modification,
                                   frmBonPreparation.AppelePar.livraison, lstLivraison[e.RowIndex].Livraison);
                                frmBLivraison.ShowDialog();
                            }
                            break;
                        }
                    case "ColSupprimer":
                        {
                            // Postponed or cancelled lines cannot be removed from the sheet.
                            if (oHoraireDuJour.ReporteAnnule) break;
                            string message = "Désirez-vous supprimer cette livraison de la feuille de route en cours?";
                            if (Langue.IsAnglais()) message = "Would you like to delete this delivery from the current routing sheet?";
                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                            // DeleteDtlRoutage is called right away, outside the save flow. The
                            // remaining lines are then renumbered from 1, and lines already saved
                            // have their new order written at once. Example: removing order 2 of 4
                            // turns the old 3 and 4 into 2 and 3.
                            lstLivraison[e.RowIndex].DeleteDtlRoutage();
                            lstLivraison.RemoveAt(e.RowIndex);

                            int ordre = 1;
                            lstLivraison.ForEach(l =>
                            {
                                l.Ordre = ordre;
                                if (l.IdDtlRoutage > 0)
                                    l.UpdateOrdreDtlRoutage();

                                ordre++;
                            });
                            RemplirTbl();
                            break;
                        }
                }
            }
        }

        private void lblDateEnCours_Click(object sender, EventArgs e)
        {
            // Shows the calendar just below the date label; monthCalendar1_MouseLeave hides it
            // again.
            monthCalendar1.Location = new Point(lblDateEnCours.Location.X, lblDateEnCours.Location.Y + 5);
            monthCalendar1.Visible = true;
        }

        private void monthCalendar1_MouseLeave(object sender, System.EventArgs e)
        {
            monthCalendar1.Visible = false;
        }

        /// <summary>
        /// Switches the form to the calendar's date. It is also called with null arguments after
        /// saving, by the date buttons and when the form is shown. With unsaved changes the user
        /// may save first: a failed save aborts the switch, while answering No discards the
        /// changes.
        /// </summary>
        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (isModify)
            {
                string message = "Certaines modifications ont été apporté au bon de livraison sommaire en cours. Désirez-vous enregistrer?";
                if (Langue.IsAnglais()) message = "Some changes have been made to the current summary delivery slip. Do you want to save?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) return;
                }
            }

            // Read from the calendar and not from e, so the method also works when called with
            // null arguments.
            dateEnCours = monthCalendar1.SelectionStart;

            if (Langue.IsAnglais()) lblDateEnCours.Text = string.Format("Routing of {0}", dateEnCours.ToLongDateString());
            else lblDateEnCours.Text = string.Format("Routage du {0}", dateEnCours.ToLongDateString());
            txtFs.ResetText();
            lblFs.ResetText();
            cmbVehicule.SelectedIndex = -1;
            dgvLivraison.Rows.Clear();
            lstLivraison = new List<VirtualMode.VmHoraireDuJour>();
            // The data source is cleared and the members set again before the new list is bound.
            // Binding a non-empty list selects its first item, so
            // cmbFeuilleDeRoute_SelectedIndexChanged can load the date's first sheet straight
            // away.
            cmbFeuilleDeRoute.DataSource = null;
            cmbFeuilleDeRoute.DisplayMember = "IdRoutage";
            cmbFeuilleDeRoute.ValueMember = "IdRoutage";
            isModify = false;
            qitmEnregistrer.Enabled = false;

            cmbFeuilleDeRoute.DataSource = Entites.Routage.GetLstRoutageParDate(dateEnCours);
            monthCalendar1.Visible = false;
        }

        /// <summary>
        /// Moves one day back from the calendar's selection and applies it as if the user had
        /// picked it; btnDateSuivante_Click does the same one day forward.
        /// </summary>
        private void btnDatePrecedente_Click(object sender, EventArgs e)
        {
            monthCalendar1.SelectionStart = monthCalendar1.SelectionStart.AddDays(-1);
            monthCalendar1_DateSelected(null, null);
        }

        private void btnDateSuivante_Click(object sender, EventArgs e)
        {
            monthCalendar1.SelectionStart = monthCalendar1.SelectionStart.AddDays(1);
            monthCalendar1_DateSelected(null, null);
        }

        /// <summary>
        /// Loads the chosen existing sheet: its provider, its vehicle and its lines from the
        /// database. A cleared selection (index -1) only disables import.
        /// </summary>
        private void cmbFeuilleDeRoute_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFeuilleDeRoute.SelectedIndex == -1)
            {
                qitmImporter.Enabled = false;
                return;
            }

            if (isModify)
            {
                string message = "Certaines modifications ont été apporté au bon de livraison sommaire en cours. Désirez-vous enregistrer?";
                if (Langue.IsAnglais()) message = "Some changes have been made to the current summary delivery slip. Do you want to save?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) return;
                }
            }

            // Import is offered only to users with the routing-sheet permission.
            if (Auth.Usager.Permissions.FeuilleRoute) qitmImporter.Enabled = true;
            var oRoutage = Entites.Routage.GetRoutage((int)cmbFeuilleDeRoute.SelectedValue);
            var oFourServ = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(oRoutage.IdFournisseurService);

            txtFs.Text = oFourServ.Numero;
            lblFs.Text = !string.IsNullOrWhiteSpace(oFourServ.NomAffichage) ? oFourServ.NomAffichage : oFourServ.Nom;
            cmbVehicule.SelectedValue = oRoutage.IdVehicule;

            // The lines come back from the database in the sheet's saved order.
            lstLivraison = Entites.Routage.Detail.GetLstHoraireLivraison(oRoutage.IdRoutage);
            RemplirTbl();

            // lstLivraisonTotal is emptied before the hide filter is applied, so unchecking the
            // box merges nothing back from an earlier sheet. When the box is checked, the handler
            // first takes a new snapshot of this sheet.
            lstLivraisonTotal = new List<VirtualMode.VmHoraireDuJour>();
            chkMasquerReporte_CheckedChanged(null, null);

            // Filling the provider and vehicle above raised ModifyEvent. The flag is cleared so
            // that loading a sheet alone never prompts for saving.
            isModify = false;
            qitmEnregistrer.Enabled = false;
        }

        private void qitmImporter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Opens the schedule for dateEnCours with the current lines, then appends the
            // deliveries picked there.
            frmHoraire frmHor = new frmHoraire(dateEnCours, lstLivraison);
            frmHor.ShowDialog();
            if (frmHor.LstImportationSelectionne != null && frmHor.LstImportationSelectionne.Count > 0)
            {
                // New lines are numbered after the last line's order, so ReorderTbl places them
                // after the existing lines of the same reserved time. Example: with 3 lines, two
                // imports get orders 4 and 5 before regrouping.
                int i = 1;
                VirtualMode.VmHoraireDuJour oLastLivraison = null;
                if (lstLivraison.Count > 0) oLastLivraison = lstLivraison.Last();
                if (oLastLivraison != null)
                {
                    i = oLastLivraison.Ordre;
                    i++;
                }
                foreach (VirtualMode.VmHoraireDuJour hor in frmHor.LstImportationSelectionne)
                {
                    hor.Ordre = i;
                    lstLivraison.Add(hor);
                    i++;
                }

                ReorderTbl();
                // Set after ReorderTbl, because its refill clears the flag.
                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
        }

        private void qitmGoogleMap_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            try
            {
                // Opens the map service's home page in the default browser; a failure is shown to
                // the user rather than thrown.
                Process.Start("https://www.google.ca/maps");
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message, "Attention");
            }
        }

        private void dgvLivraison_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only right-clicks on data rows are handled; header clicks and left clicks pass
            // through.
            if (e.RowIndex <= -1 || e.Button != MouseButtons.Right) return;

            if (dgvLivraison.Columns[e.ColumnIndex].Name != "ColAdresse") return;
            // Selecting only the clicked address cell ensures that mnuMapAdresseLivraison_Click
            // finds exactly one selected cell.
            dgvLivraison.ClearSelection();
            dgvLivraison.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
            contextMenuStrip1.Show(Cursor.Position);
        }

        private void mnuMapAdresseLivraison_Click(object sender, EventArgs e)
        {
            // Does nothing unless exactly one cell is selected, because the row to map comes from
            // that cell.
            if (dgvLivraison.SelectedCells.Count != 1) return;

            try
            {
                VirtualMode.VmHoraireDuJour oHoraireDuJour = lstLivraison[dgvLivraison.SelectedCells[0].RowIndex];
                // Searches the map service for the row's address, using ExpediaA when it is set
                // and the client address otherwise.
                string url = string.Format("https://www.google.ca/maps/search/{0}",
                    !string.IsNullOrWhiteSpace(oHoraireDuJour.ExpediaA) ? oHoraireDuJour.ExpediaA : oHoraireDuJour.AdresseClient);
                Process.Start(url);
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message, "Attention");
            }
        }

        private void dgvLivraison_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstLivraison.Count) return;
            switch (dgvLivraison.Columns[e.ColumnIndex].Name)
            {
                case "ColComplete":
                    // Ends the edit as soon as the completed box is clicked, so
                    // dgvLivraison_CellValuePushed runs at once instead of when the cell loses
                    // focus.
                    dgvLivraison.EndEdit();
                    break;
            }
        }

        /// <summary>
        /// Hides or shows postponed and cancelled lines. Checking the box saves the full list into
        /// lstLivraisonTotal and keeps only active lines. Unchecking puts the postponed lines from
        /// that snapshot back at the front, and ReorderTbl then sorts them into place by reserved
        /// time and order.
        /// </summary>
        private void chkMasquerReporte_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMasquerReporte.Checked)
            {
                lstLivraisonTotal = new List<VirtualMode.VmHoraireDuJour>();
                lstLivraisonTotal.InsertRange(0, lstLivraison);
                lstLivraison = lstLivraison.FindAll(l => !l.ReporteAnnule);

                ReorderTbl();
                RemplirTbl();
            }
            else
            {
                lstLivraison.InsertRange(0, lstLivraisonTotal.FindAll(l => l.ReporteAnnule));
                ReorderTbl();
                RemplirTbl();
            }
        }

        private void qitmTempsReserve_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // At least one cell must be selected, because the reserved time is applied per row of
            // the selected cells.
            if (dgvLivraison.SelectedCells.Count <= 0)
            {
                string msg = "Veuillez sélectionner des livraisons";
                if (Langue.IsAnglais()) msg = "Please select deliveries";
                MessageBox.Show(msg, "Attention");
                return;
            }

            frmSelectionnerTempsReserve frmTemps = new frmSelectionnerTempsReserve();
            frmTemps.ShowDialog();
            if (frmTemps.Annuler) return;
            // Every row with a selected cell gets the chosen time, except postponed or cancelled
            // ones. Several selected cells in one row simply set it again.
            foreach (DataGridViewCell dgvCell in dgvLivraison.SelectedCells)
            {
                if (lstLivraison[dgvCell.RowIndex].ReporteAnnule) continue;
                lstLivraison[dgvCell.RowIndex].TempsReserve = (Entites.InstallationTemps)frmTemps.TempsReserve;
            }
            // ReorderTbl regroups the rows by their new times; ModifyEvent follows because the
            // refill cleared the flag.
            ReorderTbl();
            ModifyEvent(null, null);
        }

        /// <summary>
        /// Writes a grid edit back to lstLivraison. Edits are ignored for header rows, for rows
        /// past the list, while RemplirTbl rebuilds the rows, and for null values. Ordre, Adresse,
        /// Heure and Commentaire change only the list and end in ModifyEvent; Complete writes to
        /// the database straight away and returns before that.
        /// </summary>
        private void dgvLivraison_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstLivraison.Count || afficherTblEnCours) return;
            if (e.Value == null) return;

            #region Col Ordre
            if (dgvLivraison.Columns[e.ColumnIndex].Name == "ColOrdre")
            {
                // Text that is not a whole number becomes 0 and is ignored, as is any order below
                // 1. An order above the last line's order is capped to that order.
                var txt = ((string)e.Value).ToUpper();
                int ordreDesire = 0;
                try
                {
                    ordreDesire = Convert.ToInt32(txt);
                }
                catch (FormatException) { }

                if (ordreDesire <= 0)
                    return;

                var livraison = lstLivraison[e.RowIndex];
                if (ordreDesire > lstLivraison.Last().Ordre) ordreDesire = lstLivraison.Last().Ordre;
                if (ordreDesire == livraison.Ordre) return;

                // Moves the row to the desired position by shifting the lines in between by one
                // step. Example with orders 1..5, moving the line at order 2 to 4: the lines at 3
                // and 4 become 2 and 3, and the moved line becomes 4. This relies on list position
                // i holding order i + 1, as ReorderTbl leaves it.
                var dtlLivraisonADeplacer = lstLivraison.Find(dtl => dtl.Ordre == ordreDesire);

                // Si nouvelle position > ordre actuel, on remonte vers le bas
                if (ordreDesire > livraison.Ordre)
                {
                    for (var i = e.RowIndex + 1; i <= lstLivraison.IndexOf(dtlLivraisonADeplacer); i++)
                    {
                        lstLivraison[i].Ordre -= 1;
                    }
                }
                // Sinon on descend vers le haut
                else
                {
                    for (var i = e.RowIndex - 1; i >= lstLivraison.IndexOf(dtlLivraisonADeplacer); i--)
                    {
                        lstLivraison[i].Ordre += 1;
                    }
                }

                // The moved line takes the reserved time of the line it displaced, so the time
                // groups stay together after sorting by order.
                livraison.TempsReserve = dtlLivraisonADeplacer.TempsReserve;
                livraison.Ordre = ordreDesire;

                lstLivraison = lstLivraison.OrderBy(l => l.Ordre).ToList();
                RemplirTbl();
            }
            #endregion
            #region Col Adresse
            else if (dgvLivraison.Columns[e.ColumnIndex].Name == "ColAdresse")
            {
                if (lstLivraison[e.RowIndex].ReporteAnnule) return;
                // An address longer than 500 characters is refused with a message, and the stored
                // value stays as it was.
                if (((string)e.Value).Length > 500)
                {
                    string message = "Maximum 500 caractères";
                    if (Langue.IsAnglais()) message = "Maximum 500 characters";
                    MessageBox.Show(message, "Attention");
                    return;
                }
                lstLivraison[e.RowIndex].ExpediaA = (string)e.Value;
            }
            #endregion
            #region Col Heure
            else if (dgvLivraison.Columns[e.ColumnIndex].Name == "ColHeure")
            {
                if (lstLivraison[e.RowIndex].ReporteAnnule) return;
                // Heure is limited to 45 characters; a longer value is refused with a message.
                if (((string)e.Value).Length > 45)
                {
                    string message = "Maximum 45 caractères";
                    if (Langue.IsAnglais()) message = "Maximum 45 characters";
                    MessageBox.Show(message, "Attention");
                    return;
                }
                lstLivraison[e.RowIndex].Heure = (string)e.Value;
            }
            #endregion
            #region Col Commentaire
            else if (dgvLivraison.Columns[e.ColumnIndex].Name == "ColCommentaire")
            {
                if (lstLivraison[e.RowIndex].ReporteAnnule) return;
                // Comments follow the same 500-character limit as addresses.
                if (((string)e.Value).Length > 500)
                {
                    string message = "Maximum 500 caractères";
                    if (Langue.IsAnglais()) message = "Maximum 500 characters";
                    MessageBox.Show(message, "Attention");
                    return;
                }
                lstLivraison[e.RowIndex].Commentaire = (string)e.Value;
            }
            #endregion
            #region Col Complete
            else if (dgvLivraison.Columns[e.ColumnIndex].Name == "ColComplete")
            {
                // Completing a line takes effect at once: delivery status, completed and returned
                // quantities and completion info are written here, not by Enregistrer. Postponed
                // or cancelled lines are left untouched.
                if (lstLivraison[e.RowIndex].ReporteAnnule) return;
                lstLivraison[e.RowIndex].Complete = (bool)e.Value;

                var oLivre = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstLivraison[e.RowIndex].Livraison);
                int IdStatutLivraison;
                // The new status is found by its Numero in LstStatutInstallation. Checking gives
                // 9, or 10 when the delivery's status is 7. Unchecking gives 4, or 7 when the
                // status is 10, or 1 when no delivery record exists.
                if (lstLivraison[e.RowIndex].Complete)
                {
                    IdStatutLivraison = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id;
                    if (oLivre != null && (oLivre.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id))
                        IdStatutLivraison = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id;
                }
                else
                {
                    IdStatutLivraison = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id;
                    if (oLivre != null && (oLivre.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id))
                        IdStatutLivraison = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id;
                    else if (oLivre == null)
                        IdStatutLivraison = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;
                }

                if (oLivre != null)
                {
                    List<Entites.LivraisonsLocalisation.Traite> recordset = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonsTraites(oLivre.IdLivraison);

                    // Au cas qu'ils aient cliqué sur Complété sans avoir rien expédié
                    if (lstLivraison[e.RowIndex].Complete && recordset.Count(c => c.QteReelleExpedie > 0) == 0)
                    {
                        // Only the list value is reverted, and no status or quantity is written in
                        // this case.
                        lstLivraison[e.RowIndex].Complete = false;
                        string message = "Impossible de compléter car aucune quantité n'a été expédiée";
                        if (Langue.IsAnglais()) message = "Impossible to complete because no quantity has been shipped";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    // For each line with a shipped quantity, checking sets the completed quantity
                    // to the shipped quantity and unchecking sets it to 0, and the change is
                    // logged. Example: shipped 5, completed 2: checking logs +3 and sets 5;
                    // unchecking from 5 logs -5 and sets 0. A change of 0 is saved without a log
                    // entry.
                    recordset.FindAll(t => t.QteReelleExpedie > 0).ForEach(t =>
                    {
                        decimal qteCompleATraite = 0;
                        if (lstLivraison[e.RowIndex].Complete)
                        {
                            qteCompleATraite = t.QteReelleExpedie - t.QteReelleComplete;
                            t.QteReelleComplete = t.QteReelleExpedie;
                        }
                        else
                        {
                            qteCompleATraite = -1 * t.QteReelleComplete;
                            t.QteReelleComplete = 0;
                        }

                        if (qteCompleATraite != 0)
                        {
                            var suivi = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, t.IdLivraison, t.IdLigneTransaction, t.IdSuccursale, Auth.Usager.Id, DateTime.Now,
                                   Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(qteCompleATraite));
                            suivi.Insert();
                        }

                        t.UpdateComplete();
                    });

                    if (lstLivraison[e.RowIndex].Complete)
                    {
                        // For these two delivery types, completed header lines get a returned
                        // quantity of the seller's delivered quantity minus the completed
                        // quantity; 10 delivered and 8 completed give 2. For other types, returns
                        // above 0 are reset to 0.
                        if (oLivre.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison ||
                            oLivre.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                        {
                            Entites.LivraisonsLocalisation.Traite.GetLstTraiteParLivraison(oLivre.IdLivraison).Where(l => l.QteReelleComplete > 0 &&
                            l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).ToList().ForEach(t =>
                            {
                                if (t.QteRetourne > 0) t.QteRetourne = 0;
                                t.QteRetourne = t.QteLivreParVendeur - t.QteReelleComplete;
                                t.UpdateRetourne();
                            });
                        }
                        else
                        {
                            // REMETTRE LA STAT DE LIVRAISON
                            recordset.FindAll(t => t.QteRetourne > 0).ForEach(t =>
                            {
                                t.QteRetourne = 0;
                                t.UpdateRetourne();
                            });
                        }

                        // Records who completed the delivery and when, creating the information
                        // row if none exists yet.
                        var info = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(oLivre.IdLivraison);
                        if (info == null)
                        {
                            info = new Entites.Livraisons.Information(oLivre.IdLivraison, 0, null, Auth.Usager.Id, DateTime.Now, 0, null);
                            info.Insert();
                        }
                        else
                        {
                            info.IdUsagerComplete = Auth.Usager.Id;
                            info.DateComplete = DateTime.Now;
                            info.Update();
                        }
                    }
                    else
                    {
                        // Unchecking computes returns against the shipped quantity instead of the
                        // completed one; 10 delivered and 7 shipped give 3.
                        if (oLivre.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison ||
                            oLivre.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                        {
                            Entites.LivraisonsLocalisation.Traite.GetLstTraiteParLivraison(oLivre.IdLivraison).Where(l =>
                            l.QteReelleExpedie > 0 &&
                            l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).ToList().ForEach(t =>
                            {
                                if (t.QteRetourne > 0) t.QteRetourne = 0;
                                t.QteRetourne = t.QteLivreParVendeur - t.QteReelleExpedie;
                                t.UpdateRetourne();
                            });
                        }
                        else
                        {
                            // REMETTRE LA STAT DE LIVRAISON
                            recordset.FindAll(t => t.QteRetourne > 0).ForEach(t =>
                            {
                                t.QteRetourne = 0;
                                t.UpdateRetourne();
                            });
                        }

                        // The completion user and date are cleared only when an information row
                        // already exists.
                        var info = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(oLivre.IdLivraison);
                        if (info != null)
                        {
                            info.IdUsagerComplete = 0;
                            info.DateComplete = null;
                            info.Update();
                        }
                    }
                }

                // Without a delivery record, -1 is passed as its id and the occurrence is taken
                // from the list line. Both date arguments are default(DateTime).
                Entites.Livraisons.UpdateStatutEtDate(oLivre?.IdLivraison ?? -1, IdStatutLivraison, oLivre?.IdOccurence ?? lstLivraison[e.RowIndex].IdOccurence, new DateTime(1, 1, 1),
                    oLivre?.IdOccurenceLivraison ?? 0, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraisonEnCours);

                // Recolours the row straight away rather than waiting for SeparerParTempsReserve
                // on the next refill.
                foreach (DataGridViewCell cell in dgvLivraison.Rows[e.RowIndex].Cells)
                {
                    if ((bool)e.Value)
                        cell.Style.BackColor = Color.LightGreen;
                    else
                        cell.Style.BackColor = SystemColors.Window;
                }

                if ((bool)e.Value)
                {
                    if (Langue.IsAnglais()) lblLivraisonComplete.Text = "Delivery completed";
                    else lblLivraisonComplete.Text = "Livraison complété";
                }
                else
                {
                    if (Langue.IsAnglais()) lblLivraisonComplete.Text = "Delivery pending";
                    else lblLivraisonComplete.Text = "Livraison en attente";
                }

                lblLivraisonComplete.Visible = true;
                // The confirmation label is hidden 3 seconds later from a pool thread. BeginInvoke
                // moves that change back to the UI thread, and the IsHandleCreated check skips it
                // once the label no longer has a window handle.
                System.Threading.Tasks.Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(3000);
                    if (lblLivraisonComplete.IsHandleCreated)
                    {
                        lblLivraisonComplete.BeginInvoke(new Action(() =>
                        {
                            lblLivraisonComplete.Visible = false;
                        }));
                    }
                });
                // Returns without ModifyEvent, because these changes are already saved to the
                // database.
                return;
            }
            #endregion

            // Reached after accepted Ordre, Adresse, Heure and Commentaire edits; refused ones
            // return earlier. For Ordre it runs after RemplirTbl has cleared the flag, so the move
            // still counts as unsaved.
            ModifyEvent(null, null);
        }

        #endregion
    }
}
