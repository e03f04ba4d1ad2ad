/*
 * Fills and styles the schedule form's four grids (installations, deliveries, pick-ups and
 * appointments) and sets the form's English captions. Rafraichir picks the grid of the selected
 * tab and hands it to RemplirTbl. RemplirTbl queries that tab's rows for the current date and
 * filters into a list field, appends rows from each other company in lstHoraireAutresCompagnies,
 * and adds that many empty rows. The matching FormaterTbl method then walks the rows with the same
 * index into that list, so the list and the row count must stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using RENSATIX.Entites;
using RENSATIX.Properties;
using RENSATIX.VirtualMode;
using Google.Cloud.Storage.V1;

namespace RENSATIX
{
    #region FRMHORAIRE
    public partial class frmHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region CONTROLE
        /// <summary>
        /// Sets the captions for the current language. Captions taken from
        /// Strings.en_CA.HoraireAjout are applied in every language. The captions after that are
        /// hard-coded English and are applied only when Langue.IsAnglais() is true; otherwise the
        /// designer texts stay as they are.
        /// </summary>
        private void Traduction()
        {
            rdnDateMultiple.Text = Strings.en_CA.HoraireAjout.DateMultiple;
            rdnDateSimple.Text = Strings.en_CA.HoraireAjout.DateSimple;
            lblSemaineTousLes.Text = Strings.en_CA.HoraireAjout.TousLes;
            chkLundi.Text = Strings.en_CA.HoraireAjout.LundiShort;
            chkMardi.Text = Strings.en_CA.HoraireAjout.MardiShort;
            chkMercredi.Text = Strings.en_CA.HoraireAjout.MercrediShort;
            chkJeudi.Text = Strings.en_CA.HoraireAjout.JeudiShort;
            chkVendredi.Text = Strings.en_CA.HoraireAjout.VendrediShort;
            chkSamedi.Text = Strings.en_CA.HoraireAjout.SamediShort;
            chkDimanche.Text = Strings.en_CA.HoraireAjout.DimancheShort;
            lblSemainePendant.Text = Strings.en_CA.HoraireAjout.Pendant;
            lblSemaineAPartirDu.Text = Strings.en_CA.HoraireAjout.SemaineAPartirDu;
            lblNombreJourPendant.Text = Strings.en_CA.HoraireAjout.Pendant;
            lblNombreJourAPartirDu.Text = Strings.en_CA.HoraireAjout.JoursAPartirDu;
            lblReference.Text = Strings.en_CA.HoraireAjout.Reference;
            lblClient.Text = Strings.en_CA.HoraireAjout.Client;
            lblVendeurEntete.Text = Strings.en_CA.HoraireAjout.Vendeur;
            lblCommentaire.Text = Strings.en_CA.HoraireAjout.Commentaire;
            lblTempsReserve.Text = Strings.en_CA.HoraireAjout.TempsReserve;
            lblModeLivraison.Text = Strings.en_CA.HoraireAjout.ModeLivraison;
            lblType.Text = Strings.en_CA.HoraireAjout.Type;
            btnModifierClient.Text = Strings.en_CA.HoraireAjout.CreerModifier;
            lblLibelleAu.Text = Strings.en_CA.HoraireAjout.Au;
            // Column headers are looked up by column name, so each name here must match a column
            // defined in the designer.
            if (Langue.IsAnglais())
            {
                lblFournService.Text = "Service Prov. / Employee";
                qTabLivraison.Text = "Delivery";
                qtabCueillette.Text = "Pick up";
                qTabRendezVous.Text = "Appointment";
                Text = "Schedule";
                qitmFiltrer.Title = "Filter";
                label1.Text = "Status";
                label2.Text = "Mode of delivery";
                qToolItem1.Title = "Routing sheet";
                qitmCreerFeuilleRoute.Title = "Create a new routing sheet";
                qitmConsulterFeuilleRoute.Title = "View existing routing sheet";
                qitmAjouterDansFeuilleRoute.Title = "Add in an existing routing sheet";
                lblLibelleDu.Text = "As from";
                label7.Text = "Arrangement of the material";
                rdnNonApplicable.Text = "Not applicable";
                // These two radio captions come from DispositionDuMaterielToString instead of
                // literals, so they read the same as that enum's text elsewhere.
                rdnMaterielSurPlace.Text = Entites.InstallationAssignation.DispositionDuMaterielToString(
                    Entites.InstallationAssignation.DispositionMateriel.materielSurPlace);
                rdnRammasseParFS.Text = Entites.InstallationAssignation.DispositionDuMaterielToString(
                    Entites.InstallationAssignation.DispositionMateriel.aRamasserParFS);
                lblCategorieHoraire.Text = "Schedule category";
                qitmConfigurationImp.Title = "Printer Configuration";
                qitmFloatingWindow.Title = "Floating window";
                dgvInstallation.Columns["ColReferenceIns"].HeaderText = "Reference";
                dgvInstallation.Columns["ColStatutIns"].HeaderText = "Status";
                dgvInstallation.Columns["ColClientIns"].HeaderText = "Customer";
                dgvInstallation.Columns["ColVendeurIns"].HeaderText = "Salesperson";
                dgvInstallation.Columns["ColFSIns"].HeaderText = "S.P. / Employee";
                dgvInstallation.Columns["ColModeLivraisonIns"].HeaderText = "Material";
                dgvInstallation.Columns["ColTempsReserveIns"].HeaderText = "Reserved time";
                dgvInstallation.Columns["ColLivraisonIns"].HeaderText = "Delivery";
                dgvInstallation.Columns["ColDirectivesIns"].HeaderText = "Instructions and plans submitted";
                dgvInstallation.Columns["ColCommentaireIns"].HeaderText = "Comment";
                dgvInstallation.Columns["ColSuccursaleIns"].HeaderText = "Branch";
                dgvInstallation.Columns["ColDateConnexeIns"].HeaderText = "Related dates";

                // ColOrdre is reached through its field rather than by name; RemplirTbl also hides
                // or shows it.
                dgvLivraison.Columns["ColReference"].HeaderText = "Reference";
                ColOrdre.HeaderText = "Order";
                dgvLivraison.Columns["ColStatut"].HeaderText = "Status";
                dgvLivraison.Columns["ColClient"].HeaderText = "Customer";
                dgvLivraison.Columns["ColVendeur"].HeaderText = "Salesperson";
                dgvLivraison.Columns["ColFS"].HeaderText = "S.P. / Employee";
                dgvLivraison.Columns["ColModeLivraison"].HeaderText = "Delivery mode";
                dgvLivraison.Columns["ColVehicule"].HeaderText = "Vehicle";
                dgvLivraison.Columns["ColTempsReserve"].HeaderText = "Reserved time";
                dgvLivraison.Columns["ColLivraison"].HeaderText = "Delivery";
                dgvLivraison.Columns["ColDirective"].HeaderText = "Instructions and plans submitted";
                dgvLivraison.Columns["ColAdresse"].HeaderText = "Delivery address (Right-click = Google map)";
                dgvLivraison.Columns["ColCommentaire"].HeaderText = "Comment";
                dgvLivraison.Columns["ColSuccursale"].HeaderText = "Branch";
                dgvLivraison.Columns["ColDateConnexe"].HeaderText = "Related dates";
                dgvLivraison.Columns["ColItineraire"].HeaderText = "Routing sheet";

                dgvCueillette.Columns["ColReferenceCuei"].HeaderText = "Reference";
                dgvCueillette.Columns["ColStatutCuei"].HeaderText = "Status";
                dgvCueillette.Columns["ColClientCuei"].HeaderText = "Customer";
                dgvCueillette.Columns["ColVendeurCuei"].HeaderText = "Salesperson";
                dgvCueillette.Columns["ColFSCuei"].HeaderText = "S.P. / Employee";
                dgvCueillette.Columns["ColModeLivraisonCuei"].HeaderText = "Delivery mode";
                dgvCueillette.Columns["ColTempsReserveCuei"].HeaderText = "Reserved time";
                dgvCueillette.Columns["ColLivraisonCuei"].HeaderText = "Delivery";
                dgvCueillette.Columns["ColDirectivesCuei"].HeaderText = "Instructions and plans submitted";
                dgvCueillette.Columns["ColCommentaireCuei"].HeaderText = "Comment";
                dgvCueillette.Columns["ColSuccursaleCuei"].HeaderText = "Branch";
                dgvCueillette.Columns["ColDateConnexeCuei"].HeaderText = "Related dates";

                dgvRendezVous.Columns["ColReferenceRV"].HeaderText = "Reference";
                dgvRendezVous.Columns["ColStatutRV"].HeaderText = "Status";
                dgvRendezVous.Columns["ColClientRV"].HeaderText = "Customer";
                dgvRendezVous.Columns["ColVendeurRV"].HeaderText = "Salesperson";
                dgvRendezVous.Columns["ColFSRV"].HeaderText = "S.P. / Employee";
                dgvRendezVous.Columns["ColModeLivraisonRV"].HeaderText = "Delivery mode";
                dgvRendezVous.Columns["ColTempsReserveRV"].HeaderText = "Reserved time";
                dgvRendezVous.Columns["ColLivraisonRV"].HeaderText = "Delivery";
                dgvRendezVous.Columns["ColDirectivesRV"].HeaderText = "Instructions and plans submitted";
                dgvRendezVous.Columns["ColCommentaireRV"].HeaderText = "Comment";
                dgvRendezVous.Columns["ColSuccursaleRV"].HeaderText = "Branch";
                dgvRendezVous.Columns["ColDateConnexeRV"].HeaderText = "Related dates";
                dgvRendezVous.Columns["ColLieuRV"].HeaderText = "Location";
            }
        }
        /// <summary>
        /// Reloads only the grid on the selected tab. The other grids keep their rows until their
        /// tab is refreshed. The AppStarting cursor marks the work in progress, and the default
        /// cursor comes back when the fill returns.
        /// </summary>
        public void Rafraichir()
        {
            Cursor = Cursors.AppStarting;
            // If the selected tab is none of these four, nothing is reloaded.
            if (qTabControl1.SelectedTab == qTabInstallation) RemplirTbl(dgvInstallation);
            else if (qTabControl1.SelectedTab == qTabLivraison) RemplirTbl(dgvLivraison);
            else if (qTabControl1.SelectedTab == qtabCueillette) RemplirTbl(dgvCueillette);
            else if (qTabControl1.SelectedTab == qTabRendezVous) RemplirTbl(dgvRendezVous);
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Receives the grid as object and casts it with "as", so the caller must pass a
        /// DataGridView. Which query runs depends on the selected tab, not on the grid passed, so
        /// the two must agree. Each branch replaces its list field, adds one empty row per entry,
        /// and calls its FormaterTbl method.
        /// </summary>
        private void RemplirTbl(object sender)
        {
            var dgv = sender as DataGridView;
            // Clears the old rows first, so the rows added below match the new list exactly and
            // row idx means list entry idx.
            dgv.Rows.Clear();
            // Gives the queries an empty list rather than null when no installer types have been
            // chosen.
            if (LstTypesInstallateur == null) LstTypesInstallateur = new List<TypeEntite>();
            if (qTabControl1.SelectedTab == qTabInstallation)//pour les installations
            {

                lstInstallations = VmHoraireDuJour.GetLstHoraireInstallation(DateEnCours, AfficherAnnule, IdFournEnCours,
                    NumeroClientEnCours, IdVendeurEnCours, LstTypesInstallateur);
                // Rows of each other company are appended after the local rows, one company at a
                // time in the order of lstHoraireAutresCompagnies, each queried through its own
                // Database with the same date and filters.
                lstHoraireAutresCompagnies.ForEach(h => {
                    lstInstallations.AddRange(VmHoraireDuJour.GetLstHoraireAutreCompagnieRequete(h.Database,
                        DateEnCours, AfficherAnnule, IdFournEnCours, NumeroClientEnCours, IdVendeurEnCours, Auth.Usager, Langue.IsAnglais(),
                        Singleton.GetInstance.GetCrmActif, InstallationAssignation.Type.installation));
                });
                // Rows are added empty and in one call. With zero entries no row is added, and the
                // formatter's loop does not run.
                if (lstInstallations.Count > 0) dgv.Rows.Add(lstInstallations.Count);
                FormaterTblInstallation();
            }
            else if (qTabControl1.SelectedTab == qTabLivraison)//pour les livraisons
            {
                lstLivraisons = VmHoraireDuJour.GetLstHoraireLivraison(DateEnCours, AfficherAnnule, IdFournEnCours,
                    NumeroClientEnCours, IdVendeurEnCours, LstTypesInstallateur);
                // A schedule line whose OrdreLivraison is 0 makes the code call
                // OrdonnerOccurenceLivraison for the date. It then reloads the list, so the grid
                // uses the values as they stand after that call.
                if (lstLivraisons.Find(l => l.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire && l.OrdreLivraison == 0) != null)
                {
                    Methodes.OrdonnerOccurenceLivraison(DateEnCours);
                    lstLivraisons = VmHoraireDuJour.GetLstHoraireLivraison(DateEnCours, AfficherAnnule, IdFournEnCours,
                        NumeroClientEnCours, IdVendeurEnCours, LstTypesInstallateur);
                }
                // Other-company rows are appended after any reordering, so
                // OrdonnerOccurenceLivraison never touches them here, and they always follow the
                // local rows.
                lstHoraireAutresCompagnies.ForEach(h => {
                    lstLivraisons.AddRange(VmHoraireDuJour.GetLstHoraireAutreCompagnieRequete(h.Database,
                        DateEnCours, AfficherAnnule, IdFournEnCours, NumeroClientEnCours, IdVendeurEnCours,
                        Auth.Usager, Langue.IsAnglais(), Singleton.GetInstance.GetCrmActif, InstallationAssignation.Type.livraison));
                });
                if (lstLivraisons.Count > 0) dgv.Rows.Add(lstLivraisons.Count);
                FormaterTblLivraison();
                // The Order column is shown only while no routing exists for DateEnCours.
                if (Singleton.GetInstance.GetDatabase.GetRoutage.RoutageExisteParDate(DateEnCours))
                    ColOrdre.Visible = false;
                else ColOrdre.Visible = true;
            }
            else if (qTabControl1.SelectedTab == qtabCueillette)//section cueillette
            {
                lstCueillettes = VmHoraireDuJour.GetLstHoraireCueilletteOuRV(DateEnCours, AfficherAnnule, IdFournEnCours,
                    NumeroClientEnCours, IdVendeurEnCours, InstallationAssignation.Type.cueillette, LstTypesInstallateur);
                lstHoraireAutresCompagnies.ForEach(h => {
                    lstCueillettes.AddRange(VmHoraireDuJour.GetLstHoraireAutreCompagnieRequete(h.Database,
                        DateEnCours, AfficherAnnule, IdFournEnCours, NumeroClientEnCours, IdVendeurEnCours,
                        Auth.Usager, Langue.IsAnglais(), Singleton.GetInstance.GetCrmActif, InstallationAssignation.Type.cueillette));
                });
                if (lstCueillettes.Count > 0) dgv.Rows.Add(lstCueillettes.Count);
                FormaterTblCueillette();
            }
            else if (qTabControl1.SelectedTab == qTabRendezVous) //pour les rv
            {
                lstRendezVous = VmHoraireDuJour.GetLstHoraireCueilletteOuRV(DateEnCours,
                    AfficherAnnule, IdFournEnCours, NumeroClientEnCours, IdVendeurEnCours,
                    InstallationAssignation.Type.rendezvous, LstTypesInstallateur);
                // With the CRM flag on, the local appointments are sorted by DateDebutRV. Each
                // other company's block is sorted the same way, but on its own. The full list is
                // therefore sorted within each block, not across blocks. For example, local 10:00
                // and 14:00 followed by another company's 09:00 stay in that order.
                if (Singleton.GetInstance.GetCrmActif)
                {
                    lstRendezVous = lstRendezVous.OrderBy(d => d.DateDebutRV).ToList();
                }
                lstHoraireAutresCompagnies.ForEach(h => {
                    var lstRVAC = VmHoraireDuJour.GetLstHoraireAutreCompagnieRequete(h.Database,
                        DateEnCours, AfficherAnnule, IdFournEnCours, NumeroClientEnCours, IdVendeurEnCours,
                        Auth.Usager, Langue.IsAnglais(), Singleton.GetInstance.GetCrmActif,
                        InstallationAssignation.Type.rendezvous);
                    if (Singleton.GetInstance.GetCrmActif)
                    {
                        lstRVAC = lstRVAC.OrderBy(d => d.DateDebutRV).ToList();
                    }
                    lstRendezVous.AddRange(lstRVAC);
                });
                if (lstRendezVous.Count > 0) dgv.Rows.Add(lstRendezVous.Count);
                // The delivery and instructions columns are hidden on the appointment grid every
                // time it is filled.
                ColLivraisonRV.Visible = false;
                ColDirectivesRV.Visible = false;
                FormaterTblRendezVous();
            }
            // Clears the selection, so no row is highlighted after a reload.
            dgv.ClearSelection();
        }
        /// <summary>
        /// Styles each delivery row from lstLivraisons[idx]. It relies on RemplirTbl having added
        /// exactly lstLivraisons.Count rows. The steps run in a fixed order: the group divider,
        /// then the other-company greying, then the styling by line type. Later steps overwrite the
        /// cell colors set by earlier ones.
        /// </summary>
        private void FormaterTblLivraison()
        {
            // Looks up the statuses whose Numero is 5 and 6 and keeps their Id. Rows in either
            // status later lose their editable cells.
            int idStatutEnRoute = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
            int idStatutLivre = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
            // i holds the group key of the previous row. The value -1 means no row has been seen
            // yet, and -5 is the key for any line that is not a schedule line. A schedule line's
            // key is its TempsReserve cast to int.
            int i = -1;
            for (int idx = 0; idx < dgvLivraison.RowCount; idx++)
            {
                if (i == -1)
                {
                    if (lstLivraisons[idx].TypeDeLigne != VmHoraireDuJour.TypeLigne.horaire)
                        i = -5;
                    else i = (int)lstLivraisons[idx].TempsReserve;
                }
                else
                {
                    int z;
                    if (lstLivraisons[idx].TypeDeLigne != VmHoraireDuJour.TypeLigne.horaire)
                        z = -5;
                    else z = (int)lstLivraisons[idx].TempsReserve;
                    // When the key changes, the row above gets a 10-pixel divider to separate the
                    // groups. For example, with keys 2, 2, 4, the change is found at idx 2, so row
                    // 1 gets the divider.
                    if (z != i)
                    {
                        dgvLivraison.Rows[idx - 1].DividerHeight = 10;
                        i = (int)lstLivraisons[idx].TempsReserve;
                    }
                }
                // Rows from another company become read-only and greyed. Swapping in plain text
                // cells for the modify and routing cells means that row no longer shows a control
                // of the column's own kind.
                if (lstLivraisons[idx].AutreCompagnie)
                {
                    dgvLivraison.Rows[idx].Cells["ColModifier"] = new DataGridViewTextBoxCell();
                    dgvLivraison.Rows[idx].Cells["ColItineraire"] = new DataGridViewTextBoxCell();
                    dgvLivraison.Rows[idx].Cells["ColItineraire"].ReadOnly = true;
                    dgvLivraison.Rows[idx].Cells["ColDirective"].ReadOnly = true;
                    dgvLivraison.Rows[idx].Cells["ColCommentaire"].ReadOnly = true;
                    foreach (DataGridViewCell c in dgvLivraison.Rows[idx].Cells)
                    {
                        c.Style.BackColor = SystemColors.ButtonFace;
                        c.Style.ForeColor = SystemColors.ControlDarkDark;
                    }
                }
                // Lines that are not schedule lines get text cells in place of the modify, routing
                // and instructions cells. Their comment is made read-only, and the whole row takes
                // the textbox color.
                if (lstLivraisons[idx].TypeDeLigne != VmHoraireDuJour.TypeLigne.horaire)
                {
                    dgvLivraison.Rows[idx].Cells["ColModifier"] = new DataGridViewTextBoxCell();
                    dgvLivraison.Rows[idx].Cells["ColItineraire"] = new DataGridViewTextBoxCell();
                    dgvLivraison.Rows[idx].Cells["ColDirective"] = new DataGridViewTextBoxCell();
                    dgvLivraison.Rows[idx].Cells["ColItineraire"].ReadOnly = true;
                    dgvLivraison.Rows[idx].Cells["ColDirective"].ReadOnly = true;
                    dgvLivraison.Rows[idx].Cells["ColCommentaire"].ReadOnly = true;
                    foreach (DataGridViewCell c in dgvLivraison.Rows[idx].Cells)
                        c.Style.BackColor = Util.GetCouleurTextbox;
                }
                else if (lstLivraisons[idx].TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire)
                {
                    dgvLivraison.Rows[idx].Cells["ColStatut"].Style.BackColor = lstLivraisons[idx].ToCouleurStatut();
                    dgvLivraison.Rows[idx].Cells["ColModeLivraison"].Style.BackColor = lstLivraisons[idx].ToCouleurModeLivraison();
                    // Rows in either of the two statuses found above lose their modify, routing
                    // and instructions controls. The routing and instructions cells are also made
                    // read-only.
                    if (lstLivraisons[idx].IdStatut == idStatutEnRoute || lstLivraisons[idx].IdStatut == idStatutLivre)
                    {
                        dgvLivraison.Rows[idx].Cells["ColModifier"] = new DataGridViewTextBoxCell();
                        dgvLivraison.Rows[idx].Cells["ColItineraire"] = new DataGridViewTextBoxCell();
                        dgvLivraison.Rows[idx].Cells["ColDirective"] = new DataGridViewTextBoxCell();
                        dgvLivraison.Rows[idx].Cells["ColItineraire"].ReadOnly = true;
                        dgvLivraison.Rows[idx].Cells["ColDirective"].ReadOnly = true;
                    }
                    else
                    {
                        // Without a Livraison value, the instructions cell becomes a read-only
                        // text cell.
                        if (string.IsNullOrWhiteSpace(lstLivraisons[idx].Livraison))
                        {
                            dgvLivraison.Rows[idx].Cells["ColDirective"] = new DataGridViewTextBoxCell();
                            dgvLivraison.Rows[idx].Cells["ColDirective"].ReadOnly = true;
                        }
                        // An Ordre above zero means the row is already placed on a routing sheet.
                        // The routing cell then shows an accept image instead of a check box. The
                        // image is set as NullValue; the value handler also gives it as the value.
                        if (lstLivraisons[idx].Ordre > 0)
                        {
                            var chk = new DataGridViewImageCell();
                            chk.Style.NullValue = Resources.accept16x16;
                            dgvLivraison.Rows[idx].Cells["ColItineraire"] = chk;
                        }
                    }
                    // A completed row is filled with its status color across every cell. This
                    // overrides the mode color and any greying set above.
                    if (lstLivraisons[idx].Complete)
                        foreach (DataGridViewCell c in dgvLivraison.Rows[idx].Cells)
                            c.Style.BackColor = lstLivraisons[idx].ToCouleurStatut();
                }
                // The tooltip of the provider cell shows the full NomFS for every row.
                dgvLivraison.Rows[idx].Cells["ColFS"].ToolTipText = lstLivraisons[idx].NomFS;
            }
        }
        /// <summary>
        /// Styles the installation grid with the same rules as the delivery grid: row idx maps to
        /// lstInstallations[idx], and the divider is keyed by reserved time. Here only the status
        /// cell is colored, and no status, order or completion rules apply.
        /// </summary>
        private void FormaterTblInstallation()
        {
            int i = -1;
            for (int idx = 0; idx < dgvInstallation.RowCount; idx++)
            {
                // Same grouping as for deliveries: -1 before the first row, -5 for non-schedule
                // lines, otherwise TempsReserve. A key change puts a 10-pixel divider under the
                // previous row.
                if (i == -1)
                {
                    if (lstInstallations[idx].TypeDeLigne != VmHoraireDuJour.TypeLigne.horaire)
                        i = -5;
                    else i = (int)lstInstallations[idx].TempsReserve;
                }
                else
                {
                    int z;
                    if (lstInstallations[idx].TypeDeLigne != VmHoraireDuJour.TypeLigne.horaire)
                        z = -5;
                    else z = (int)lstInstallations[idx].TempsReserve;
                    if (z != i)
                    {
                        dgvInstallation.Rows[idx - 1].DividerHeight = 10;
                        i = (int)lstInstallations[idx].TempsReserve;
                    }
                }
                // Other-company rows lose their modify control. Their instructions and comment
                // cells become read-only, and the row is greyed.
                if (lstInstallations[idx].AutreCompagnie)
                {
                    dgvInstallation.Rows[idx].Cells["ColModifierIns"] = new DataGridViewTextBoxCell();
                    dgvInstallation.Rows[idx].Cells["ColDirectivesIns"].ReadOnly = true;
                    dgvInstallation.Rows[idx].Cells["ColCommentaireIns"].ReadOnly = true;
                    foreach (DataGridViewCell c in dgvInstallation.Rows[idx].Cells)
                    {
                        c.Style.BackColor = SystemColors.ButtonFace;
                        c.Style.ForeColor = SystemColors.ControlDarkDark;
                    }
                }
                // Non-schedule lines get text cells in place of the modify and instructions cells,
                // plus a read-only comment and the textbox color on every cell.
                if (lstInstallations[idx].TypeDeLigne != VmHoraireDuJour.TypeLigne.horaire)
                {
                    dgvInstallation.Rows[idx].Cells["ColModifierIns"] = new DataGridViewTextBoxCell();
                    dgvInstallation.Rows[idx].Cells["ColDirectivesIns"] = new DataGridViewTextBoxCell();
                    dgvInstallation.Rows[idx].Cells["ColDirectivesIns"].ReadOnly = true;
                    dgvInstallation.Rows[idx].Cells["ColCommentaireIns"].ReadOnly = true;
                    foreach (DataGridViewCell c in dgvInstallation.Rows[idx].Cells)
                        c.Style.BackColor = Util.GetCouleurTextbox;
                }
                else if (lstInstallations[idx].TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire)
                {
                    dgvInstallation.Rows[idx].Cells["ColStatutIns"].Style.BackColor = lstInstallations[idx].ToCouleurStatut();
                    // Without a Livraison value, the instructions cell keeps its cell type but is
                    // made read-only.
                    if (string.IsNullOrWhiteSpace(lstInstallations[idx].Livraison))
                    {
                        dgvInstallation.Rows[idx].Cells["ColDirectivesIns"].ReadOnly = true;
                    }
                }
                dgvInstallation.Rows[idx].Cells["ColFSIns"].ToolTipText = lstInstallations[idx].NomFS;
            }
        }
        /// <summary>
        /// Styles the pick-up grid from lstCueillettes using the same steps as installations. The
        /// difference is that schedule lines also get the mode-of-delivery color on
        /// ColModeLivraisonCuei.
        /// </summary>
        private void FormaterTblCueillette()
        {
            int i = -1;
            for (int idx = 0; idx < dgvCueillette.RowCount; idx++)
            {
                // Same grouping: -1 before the first row, -5 for non-schedule lines, and
                // TempsReserve for schedule lines. A change in key adds a 10-pixel divider under
                // the row above.
                if (i == -1)
                {
                    if (lstCueillettes[idx].TypeDeLigne != VmHoraireDuJour.TypeLigne.horaire)
                        i = -5;
                    else i = (int)lstCueillettes[idx].TempsReserve;
                }
                else
                {
                    int z;
                    if (lstCueillettes[idx].TypeDeLigne != VmHoraireDuJour.TypeLigne.horaire)
                        z = -5;
                    else z = (int)lstCueillettes[idx].TempsReserve;
                    if (z != i)
                    {
                        dgvCueillette.Rows[idx - 1].DividerHeight = 10;
                        i = (int)lstCueillettes[idx].TempsReserve;
                    }
                }
                // Other-company rows lose the modify control, get read-only instructions and
                // comment cells, and are greyed. The status and mode colors below can still
                // recolor those two cells.
                if (lstCueillettes[idx].AutreCompagnie)
                {
                    dgvCueillette.Rows[idx].Cells["ColModifierCuei"] = new DataGridViewTextBoxCell();
                    dgvCueillette.Rows[idx].Cells["ColDirectivesCuei"].ReadOnly = true;
                    dgvCueillette.Rows[idx].Cells["ColCommentaireCuei"].ReadOnly = true;
                    foreach (DataGridViewCell c in dgvCueillette.Rows[idx].Cells)
                    {
                        c.Style.BackColor = SystemColors.ButtonFace;
                        c.Style.ForeColor = SystemColors.ControlDarkDark;
                    }
                }
                // Non-schedule lines get plain text cells in place of the modify and instructions
                // cells, and every cell takes the textbox color.
                if (lstCueillettes[idx].TypeDeLigne != VmHoraireDuJour.TypeLigne.horaire)
                {
                    dgvCueillette.Rows[idx].Cells["ColModifierCuei"] = new DataGridViewTextBoxCell();
                    dgvCueillette.Rows[idx].Cells["ColDirectivesCuei"] = new DataGridViewTextBoxCell();
                    dgvCueillette.Rows[idx].Cells["ColDirectivesCuei"].ReadOnly = true;
                    dgvCueillette.Rows[idx].Cells["ColCommentaireCuei"].ReadOnly = true;
                    foreach (DataGridViewCell c in dgvCueillette.Rows[idx].Cells)
                        c.Style.BackColor = Util.GetCouleurTextbox;
                }
                else if (lstCueillettes[idx].TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire)
                {
                    dgvCueillette.Rows[idx].Cells["ColStatutCuei"].Style.BackColor = lstCueillettes[idx].ToCouleurStatut();
                    dgvCueillette.Rows[idx].Cells["ColModeLivraisonCuei"].Style.BackColor = lstCueillettes[idx].ToCouleurModeLivraison();
                    // Without a Livraison value, the instructions cell is only made read-only; its
                    // cell type is left as is.
                    if (string.IsNullOrWhiteSpace(lstCueillettes[idx].Livraison))
                    {
                        dgvCueillette.Rows[idx].Cells["ColDirectivesCuei"].ReadOnly = true;
                    }
                }
                dgvCueillette.Rows[idx].Cells["ColFSCuei"].ToolTipText = lstCueillettes[idx].NomFS;
            }
        }
        #endregion//fin des methodes pour remplir les tableaux
    }
    #endregion
}
