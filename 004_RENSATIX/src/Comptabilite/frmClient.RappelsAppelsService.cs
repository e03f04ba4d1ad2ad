/*
 * Handles the grids and tab switching on the client form for reminders, service calls and the
 * other tabs. Both header-click handlers flip a sort glyph, reorder the backing list
 * (lstRappelsEnCours or lstAppelService) in memory, clear the other glyphs and then redraw the
 * grid. That keeps row indexes in step with list positions, which the cell handlers rely on when
 * they read lstRappelsEnCours[e.RowIndex] or lstAppelService[e.RowIndex]. Clicking a reference
 * cell opens the activity's source form. Double-clicking a reminder loads it into the note tab
 * through shared fields (ActiviteEnCours, currentIdType, currentType and others). Tab changes set
 * moduleEnCours and fill that tab's table, and some tabs skip the refill when their module is
 * already current.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler;
using Microsoft.VisualBasic.FileIO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components.Ribbon.Elements;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Linq.Helpers;
using ControlesRensatix;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        /// <summary>
        /// The glyph on the clicked header decides the new direction. A column showing None or
        /// Descending becomes ascending, and one showing Ascending becomes descending. So a first
        /// click sorts ascending, a second click descending, and a third click ascending again.
        /// </summary>
        private void dgvRappels_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the left button sorts. Right or middle clicks leave the glyphs and the order as
            // they are.
            if (e.Button == MouseButtons.Left)
            {
                // A NotSortable column is ignored entirely: no glyph changes and no redraw.
                if (dgvRappels.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    bool asc = false;
                    if (dgvRappels.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        asc = true;
                        dgvRappels.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        dgvRappels.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }
                    // Resetting every other header matters for the toggle. If another column kept
                    // an Ascending glyph, its next click would sort descending first instead of
                    // ascending.
                    foreach (DataGridViewColumn dataGridViewColumn in dgvRappels.Columns)
                    {
                        if (dataGridViewColumn.Index != e.ColumnIndex)
                        {
                            dataGridViewColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                        }
                    }
                    // Sorting happens on the list, not on the grid, so these case labels must
                    // match the designer column names. An unmatched name falls to default: the
                    // glyph still changes but the order stays the same. OrderBy and
                    // OrderByDescending are stable, so rows with equal keys keep their previous
                    // relative order.
                    switch (dgvRappels.Columns[e.ColumnIndex].Name)
                    {
                        case "ColReference":
                            
                            if (asc)
                                lstRappelsEnCours = lstRappelsEnCours.OrderBy(r => r.ReferenceTransaction).ToList();
                            else
                                lstRappelsEnCours = lstRappelsEnCours.OrderByDescending(r => r.ReferenceTransaction).ToList();
                            break;
                        case "ColTypeRappel":
                            if (asc)
                                lstRappelsEnCours = lstRappelsEnCours.OrderBy(r => r.TypeRappel).ToList();
                            else
                                lstRappelsEnCours = lstRappelsEnCours.OrderByDescending(r => r.TypeRappel).ToList();
                            break;
                        case "ColDateRappel":
                            if (asc)
                                lstRappelsEnCours = lstRappelsEnCours.OrderBy(r => r.DateRappel).ToList();
                            else
                                lstRappelsEnCours = lstRappelsEnCours.OrderByDescending(r => r.DateRappel).ToList();
                            break;
                        case "ColRappel":
                            if (asc)
                                lstRappelsEnCours = lstRappelsEnCours.OrderBy(r => r.DetailsRappel).ToList();
                            else
                                lstRappelsEnCours = lstRappelsEnCours.OrderByDescending(r => r.DetailsRappel).ToList();
                            break;
                        case "ColDestinataireRappel":
                            if (asc)
                                lstRappelsEnCours = lstRappelsEnCours.OrderBy(r => r.Usager_rappel).ToList();
                            else
                                lstRappelsEnCours = lstRappelsEnCours.OrderByDescending(r => r.Usager_rappel).ToList();
                            break;
                        default:
                            
                            break;
                    }
                    // Redraws from the reordered list so that the row a later click lands on is
                    // the same item in lstRappelsEnCours.
                    RemplirTblRappels(false);
                }
            }
        }

        /// <summary>
        /// A single click reacts only on the reference column and opens the source document of the
        /// reminder's activity as a modal dialog. Activity types not listed below do nothing.
        /// </summary>
        private void dgvRappels_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //varification que l'emplacement de la sourie est dans les limites du tableau
            if (e.RowIndex > -1 && e.RowIndex < lstRappelsEnCours.Count)
            {
                // Other columns are left to the double-click handler, which excludes this column.
                // The two gestures therefore never act on the same cell.
                if (dgvRappels.Columns[e.ColumnIndex].Name == "ColReference")
                {
                    var act = lstRappelsEnCours[e.RowIndex];

                    // Only the transaction branch refreshes the note and message table after its
                    // dialog closes. The other branches leave the form's tables as they were.
                    if (act.TypeAct == Client.Activite.TypeActivite.transaction)
                    {
                        frmTransaction2 frmTransaction2 = new frmTransaction2(act.IdTypeActivite);
                        frmTransaction2.ShowDialog();
                        RemplirTblNoteMessage(true);
                    }
                    else if (act.TypeAct == Client.Activite.TypeActivite.bonRetour)
                    {

                        // The requisition is looked up by the activity id, and its Numero, not the
                        // id, is what the form receives.
                        frmRequisition2 frmRequisition = new frmRequisition2(Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(act.IdTypeActivite).Numero, false);
                        frmRequisition.ShowDialog();
                    }
                    else if (act.TypeAct == Client.Activite.TypeActivite.bonRetourClient)
                    {

                        // The supplier requisition form receives the whole object loaded by id
                        // rather than a number.
                        frmRequisitionFournisseur frmRequisition = new frmRequisitionFournisseur(Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(act.IdTypeActivite));
                        frmRequisition.ShowDialog();
                    }
                    else if (act.TypeAct == Client.Activite.TypeActivite.appelService)
                    {
                        // Service calls in the rencontre category use the two-argument constructor
                        // with true. Every other category uses the single-argument one.
                        if (act.Categorie == Client.Activite.Category.rencontre)
                        {
                            frmAppelService frmAppelService = new frmAppelService(act.IdTypeActivite, true);
                            frmAppelService.ShowDialog();
                        }
                        else
                        {
                            frmAppelService frmAppelService = new frmAppelService(act.IdTypeActivite);
                            frmAppelService.ShowDialog();
                        }
                    }
                    else if (act.TypeAct == Client.Activite.TypeActivite.echantillon)
                    {
                        // The samples form takes the activity id as a string.
                        frmEchantillons frmEchantillons = new frmEchantillons(act.IdTypeActivite.ToString());
                        frmEchantillons.ShowDialog();
                    }
                    else if (act.TypeAct == Client.Activite.TypeActivite.boncommande)
                    {
                        // The order is loaded by id before the form opens. The third argument is
                        // true exactly when the user lacks the CommandeDirecte permission.
                        CommandeFournisseur commande = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(act.IdTypeActivite, null, null, true);
                        frmBonDeCommande bonDeCommande = new frmBonDeCommande(commande, frmBonDeCommande.Provenance.historique, !Auth.Usager.Permissions.CommandeDirecte);
                        bonDeCommande.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// A double-click on any column except the reference column either opens a service call or
        /// makes the reminder the current activity in the note tab.
        /// </summary>
        private void dgvRappels_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //varification que l'emplacement de la sourie est dans les limites du tableau
            if (e.RowIndex > -1 && e.RowIndex < lstRappelsEnCours.Count)
            {
                if (dgvRappels.Columns[e.ColumnIndex].Name != "ColReference")
                {
                    var act = lstRappelsEnCours[e.RowIndex];

                    // A null entry in the list is skipped silently.
                    if (act != null)
                    {
                        // Service calls open their own form, using the same category split as the
                        // single-click handler, and never touch the note state.
                        if (act.TypeAct == Client.Activite.TypeActivite.appelService)
                        {
                            if (act.Categorie == Client.Activite.Category.rencontre)
                            {
                                frmAppelService frmAppelService = new frmAppelService(act.IdTypeActivite, true);
                                frmAppelService.ShowDialog();
                            }
                            else
                            {
                                frmAppelService frmAppelService = new frmAppelService(act.IdTypeActivite);
                                frmAppelService.ShowDialog();
                            }
                        }
                        else
                        {
                            // The note fields are cleared first so that text from the previously
                            // selected activity does not carry over to the new one.
                            ViderNote();
                            // These fields are shared with the rest of the form and describe the
                            // selected activity. currentStatut is reset to -1 on every selection.
                            ActiviteEnCours = act;
                            currentIdType = act.IdTypeActivite;
                            currentCategory = (int)act.Categorie;
                            currentStatut = -1;
                            currentType = (int)act.TypeAct;
                            // Selecting tabNote raises SelectedIndexChanged, which sets
                            // moduleEnCours to notesEtSuivis before the references below are
                            // loaded.
                            customTabCtrl1.SelectedTab = tabNote;
                            // A type value of 1 is handled as a transaction. Its Reference is
                            // fetched from the database and shown in the caption, and any order
                            // number is cleared.
                            if (currentType == 1)
                            {
                                referenceTransaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(act.IdTypeActivite, null, null, true).Reference;
                                // The status bar caption is written only once the DevExpress
                                // components are initialized, so this works before they exist.
                                if (devExpressComponentsInitialized)
                                    this.barStaticTransaction.Caption = "Transaction #" + referenceTransaction.ToString();
                                referenceCommande = "";
                            }
                            else if (currentType == 5) //type5 commande fournisseur
                            {
                                // For type 5 the order number is loaded and the transaction
                                // reference is zeroed. The caption is not updated here, so it
                                // keeps whatever text it had before.
                                referenceCommande = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(act.IdTypeActivite, null, null, true).NoCommande;
                                referenceTransaction = 0;
                            }
                            else
                            {
                                // Any other type clears both references and, when possible, the
                                // caption.
                                referenceCommande = "";
                                referenceTransaction = 0;
                                if (devExpressComponentsInitialized)
                                    this.barStaticTransaction.Caption = "";  //Titre de la page
                            }

                            // Runs only after every current* field and reference is set, because
                            // it and the message refresh read that state. premiereSelection is
                            // cleared between the two calls.
                            activerContenuActivite();
                            premiereSelection = false;
                            RemplirTblNoteMessage(true);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Supplies each cell on demand from lstAppelService at the same row index. Rows outside
        /// the list and unknown column names leave the cell empty.
        /// </summary>
        private void dgvAppelService_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstAppelService.Count)
            {
                var GSA = lstAppelService[e.RowIndex];

                switch (dgvAppelService.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroAS":
                        e.Value = GSA.Numero;
                        break;
                    case "ColDateAS":
                        // Dates are shown as short date strings in the current culture.
                        e.Value = GSA.Date.ToShortDateString();
                        break;
                    case "ColStatutAS":
                        e.Value = GSA.Statut;
                        break;
                    case "ColTypeAS":
                        // The type label follows the interface language: TypeAn in English, TypeFr
                        // otherwise.
                        if (Langue.IsAnglais())
                            e.Value = GSA.TypeAn;
                        else
                            e.Value = GSA.TypeFr;
                        break;
                    case "ColDescriptionAS":
                        e.Value = GSA.Description;
                        break;
                    case "ColDateSuivi":
                        // DateTime.MinValue stands for "no follow-up date" and leaves the cell
                        // blank. Sorting uses the raw value, so those rows come first in ascending
                        // order.
                        if (GSA.DateSuivi != DateTime.MinValue)
                        {
                            e.Value = GSA.DateSuivi.ToShortDateString();
                        }
                        break;
                    case "ColReferenceASE":
                        e.Value = GSA.Reference;
                        break;
                    case "ColFournisseur":
                        e.Value = GSA.FournisseurService;
                        break;
                    case "ColRepresentant":
                        e.Value = GSA.Representant;
                        break;
                    default:
                        break;
                }
            }
        }

        //Modifier l'affichage de l'outil
        private void customTabCtrl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The busy cursor is shown for the whole switch, and every early return below resets
            // it to Default.
            this.Cursor = Cursors.AppStarting;
            // Leaving the email tab resets the filter box's Modified flag. Without this, the
            // Modified check below would suppress the email reload on a later return.
            if (customTabCtrl1.SelectedTab != tabHistoriqueCourriels)
            {
                txtEmailFiltres.Modified = false;
            }
            // Every branch requires a current client. With none, the tab change only flips the
            // cursor.
            if (clientEnCours != null && customTabCtrl1.SelectedTab == tabRappels)
            {
                moduleEnCours = Module.rappels;
                // The reminders tab has no guard, so its table is refilled each time it is
                // selected.
                RemplirTblRappels(true);
            }
            else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabAppelsService)
            {
                // If the service-call module is already current, the list is not refetched and the
                // window is not resized again.
                if (moduleEnCours == Module.listeAppelsDeService)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                moduleEnCours = Module.listeAppelsDeService;
                // The window gets a fixed size first, and then the size-changed handler runs to
                // lay out the controls for it.
                this.Size = new Size(1244, 682);
                RemplirTblAppelsService(true);
                frmClient_SizeChanged(null, null);
            }
            else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabTransactionsAct)
            {
                // The transactions tab uses the notesEtSuivis module, the same value as tabNote,
                // and always refills its table.
                moduleEnCours = Module.notesEtSuivis;
                RemplirTblTransac(true);
                frmClient_SizeChanged(null, null);
            }
            else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabHistoriqueCourriels)
            {
                if (moduleEnCours == Module.historiqueDesCourriels)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                // The module is recorded before the Modified check. When the filter was edited,
                // the table is not reloaded, and a later return to this tab is caught by the guard
                // above.
                moduleEnCours = Module.historiqueDesCourriels;
                if (txtEmailFiltres.Modified)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                // Unlike the other tabs, the email history maximizes the window rather than
                // setting a fixed size.
                this.WindowState = FormWindowState.Maximized;
                frmClient_SizeChanged(null, null);
                RemplirTblCourriels(true);
            }
            else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabContact)
            {
                // The contact tab only records the module and loads nothing.
                moduleEnCours = Module.client;
            }
            else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabTransactionEnCours)
            {
                // Same guard as for service calls: reselecting the current module does not reload
                // the table.
                if (moduleEnCours == Module.transactionsEnCours)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                // Here the size is set before the module, but both still happen before the refill
                // and the layout call.
                this.Size = new Size(1244, 682);
                moduleEnCours = Module.transactionsEnCours;
                RemplirTblTransactionEnCours(true);
                frmClient_SizeChanged(null, null);
            }
            else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabNotes)
            {
                // The notes tab shares Module.client with the contact tab, and in addition reloads
                // the notes.
                moduleEnCours = Module.client;
                RemplirTblNotes();
            }
            else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabNote)
            {
                moduleEnCours = Module.notesEtSuivis;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A null list stops the handler before any glyph changes. Otherwise it uses the same
        /// three-state toggle as the reminders header handler.
        /// </summary>
        private void dgvAppelService_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lstAppelService == null)
                return;
            if (e.Button == MouseButtons.Left)
            {
                if (dgvAppelService.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    bool asc = false;
                    if (dgvAppelService.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        asc = true;
                        dgvAppelService.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        dgvAppelService.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }
                    foreach (DataGridViewColumn dataGridViewColumn in dgvAppelService.Columns)
                    {
                        if (dataGridViewColumn.Index != e.ColumnIndex)
                        {
                            dataGridViewColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                        }
                    }
                    switch (dgvAppelService.Columns[e.ColumnIndex].Name)
                    {
                        case "ColNumeroAS":
                            if (asc)
                                lstAppelService = lstAppelService.OrderBy(r => r.Numero).ToList();
                            else
                                lstAppelService = lstAppelService.OrderByDescending(r => r.Numero).ToList();
                            break;
                        case "ColDateAS":
                            if (asc)
                                lstAppelService = lstAppelService.OrderBy(r => r.Date).ToList();
                            else
                                lstAppelService = lstAppelService.OrderByDescending(r => r.Date).ToList();
                            break;
                        case "ColStatutAS":
                            if (asc)
                                lstAppelService = lstAppelService.OrderBy(r => r.Statut).ToList();
                            else
                                lstAppelService = lstAppelService.OrderByDescending(r => r.Statut).ToList();
                            break;
                        // The type column sorts on the same language field the cells display, so
                        // the visible order matches the visible text.
                        case "ColTypeAS":
                            if (Langue.IsAnglais())
                            {
                                if (asc)
                                    lstAppelService = lstAppelService.OrderBy(r => r.TypeAn).ToList();
                                else
                                    lstAppelService = lstAppelService.OrderByDescending(r => r.TypeAn).ToList();
                            }
                            else
                            {
                                if (asc)
                                    lstAppelService = lstAppelService.OrderBy(r => r.TypeFr).ToList();
                                else
                                    lstAppelService = lstAppelService.OrderByDescending(r => r.TypeFr).ToList();
                            }
                            break;
                        case "ColDescriptionAS":
                            if (asc)
                                lstAppelService = lstAppelService.OrderBy(r => r.Description).ToList();
                            else
                                lstAppelService = lstAppelService.OrderByDescending(r => r.Description).ToList();
                            break;
                        // Follow-up dates sort on the raw value, so rows without a date (MinValue)
                        // come first in ascending order.
                        case "ColDateSuivi":
                            if (asc)
                                lstAppelService = lstAppelService.OrderBy(r => r.DateSuivi).ToList();
                            else
                                lstAppelService = lstAppelService.OrderByDescending(r => r.DateSuivi).ToList();
                            break;
                        case "ColReferenceASE":
                            if (asc)
                                lstAppelService = lstAppelService.OrderBy(r => r.Reference).ToList();
                            else
                                lstAppelService = lstAppelService.OrderByDescending(r => r.Reference).ToList();
                            break;
                        case "ColFournisseur":
                            if (asc)
                                lstAppelService = lstAppelService.OrderBy(r => r.FournisseurService).ToList();
                            else
                                lstAppelService = lstAppelService.OrderByDescending(r => r.FournisseurService).ToList();
                            break;
                        case "ColRepresentant":
                            if (asc)
                                lstAppelService = lstAppelService.OrderBy(r => r.Representant).ToList();
                            else
                                lstAppelService = lstAppelService.OrderByDescending(r => r.Representant).ToList();
                            break;
                        default:
                            
                            break;
                    }
                    // The busy cursor surrounds the redraw, which reuses the in-memory order and
                    // passes false.
                    this.Cursor = Cursors.AppStarting;
                    RemplirTblAppelsService(false);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The number column opens the service call after an authorization check, and the reference
        /// column opens the linked transaction. Other columns do nothing.
        /// </summary>
        private void dgvAppelService_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //varification que l'emplacement de la sourie est dans les limites du tableau
            if (e.RowIndex > -1 && e.RowIndex < lstAppelService.Count)
            {
                switch (dgvAppelService.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroAS":
                        // Without the AppelDeService authorization the click is ignored before the
                        // row is even read.
                        if (!frmAutorisation.Autoriser("AppelDeService"))
                            return;
                        var GSA = lstAppelService[e.RowIndex];
                        //Appel service
                        AppelService GSAppel = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(Convert.ToInt32(GSA.Numero));
                        if (GSAppel == null)
                            return;
                        frmAppelService frmAppelService = new frmAppelService(GSAppel.id, false);
                        frmAppelService.ShowDialog();
                        this.Cursor = Cursors.AppStarting;
                        // After the dialog the list is refilled with true, unlike the header sort,
                        // so edits made in the dialog appear.
                        RemplirTblAppelsService(true);
                        this.Cursor = Cursors.Default;
                        break;
                    case "ColReferenceASE":
                        var GSA2 = lstAppelService[e.RowIndex];
                        // A blank reference means no linked transaction, so nothing happens.
                        if (!string.IsNullOrWhiteSpace(GSA2.Reference))
                        {
                            //Transaction
                            int refTransaction;
                            // Only a numeric reference is used. For example, "1045" looks up
                            // transaction reference 1045, while a non-numeric value, or a
                            // reference with no transaction, just ends the click.
                            if (!int.TryParse(GSA2.Reference, out refTransaction))
                                break;
                            var TRA = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(refTransaction);
                            if (TRA == null)
                                break;
                            frmTransaction2 frmTransaction2 = new frmTransaction2(TRA.IdTransaction);
                            // The service-call table is not refreshed after the transaction dialog
                            // closes.
                            frmTransaction2.ShowDialog();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
