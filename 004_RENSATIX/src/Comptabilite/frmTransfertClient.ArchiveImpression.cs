/*
 * Turns the customer-transfer data already held by the form (lstInscriptions, lstJournalVente,
 * lstInscriptionsGL, lstGrandLivre, lstPaiements) into print previews, and lets the user reprint a
 * past transfer from its archive. Every preview handler follows the same steps: build a
 * ReportHeader from the company name, a date and a title in English or French; filter the list to
 * its detail rows; generate the document; then open it in a non-modal frmPrint window. The
 * CellFormatting handlers index those same lists by grid row and apply the shared fonts bFont and
 * rFont. SizeChanged lines the filter controls up over the grid columns. The menu handlers switch
 * to the GL entries tab or change the "transfer only invoices" mode and save that choice for the
 * current user.
 */
using WELMEVEX;
using Microsoft.Win32;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Parametre.Comptabilite;
using RENSATIX.Rapports;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Usager = RENSATIX.Entites.Parametre.Comptabilite.Usager;
using static RENSATIX.Comptabilite.Client.TransfertClient;
using Paiement = RENSATIX.Comptabilite.Client.TransfertClient.Paiement;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertClient : QRibbonForm
    {
        #region Menu d'Archive
        /// <summary>
        /// Reprints an archived transfer. The search dialog is modal, so the selection is read only
        /// after it closes. Nothing happens if no archive was chosen. One header object is shared
        /// by two reports. Each report's document is generated before the title is overwritten for
        /// the next one, so moving a CreateDocument call below the following title change would
        /// alter what that report is generated with.
        /// </summary>
        private void qitmArchive_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            //Montrer la liste des archives de transferts client
            frmRechercheArchiveTransfertClient frm = new frmRechercheArchiveTransfertClient(frmRechercheArchiveTransfertClient.Archive.client);
            // ShowDialog blocks until the search window closes. ArchiveSelectionne stays null when
            // the user leaves without picking an archive, which skips the whole block.
            frm.ShowDialog();

            if (frm.ArchiveSelectionne != null)
            {
                //Montrer le curseur de chargement
                this.Cursor = Cursors.AppStarting;

                //Obtenir les infos de la compagnie
                InfoCompagnie infosComp = new InfoCompagnie(null, null, true);

                //Entèter de rapport
                RENSATIX.Rapports.ReportHeader entete = new RENSATIX.Rapports.ReportHeader();
                // The company name goes into the header. The date comes from the selected archive,
                // not from the form's date picker, so a reprint shows the archived transfer's own
                // date.
                if (infosComp != null) entete.Company = infosComp.Nom;
                // Because FromDate is taken from frm.ArchiveSelectionne.Date, the header date
                // matches the archive being reprinted.
                entete.FromDate = frm.ArchiveSelectionne.Date;
                //Entete des rapports
                if (Langue.IsAnglais())
                    entete.Title = String.Format($"CUSTOMERS ENTRIES - ARCHIVE # {frm.ArchiveSelectionne.Numero}");
                else
                    entete.Title = String.Format($"INSCRIPTIONS CLIENTS - ARCHIVE # {frm.ArchiveSelectionne.Numero}");

                #region Création des inscriptions GL
                // GL entries are reloaded from the database by archive id rather than taken from
                // lstInscriptionsGL, which holds the current transfer. The list is passed to the
                // report unfiltered, while the live preview below keeps only detail rows.
                List<Client.TransfertClient.InscriptionGL> lstInscriptionGL = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscriptionGLPourArchive(frm.ArchiveSelectionne.IdArchive);

                // The document is generated now, while the header title still reads "entries",
                // before the same header is retitled for the ledger.
                RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraInscriptionsGL rapportIGL = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraInscriptionsGL(entete, lstInscriptionGL);
                rapportIGL.CreateDocument();
                #endregion

                #region Création du grand livre
                // Ledger lines for the archive are fetched by the same IdArchive, so both
                // sub-reports describe one archived transfer.
                List<Client.TransfertClient.GrandLivre> lstGrandLivre = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTransfertClient.GetGrandLivrePourArchive(frm.ArchiveSelectionne.IdArchive);

                //Entete des rapports
                if (Langue.IsAnglais())
                    entete.Title = String.Format($"CUSTOMER GENERAL LEDGER - ARCHIVE # {frm.ArchiveSelectionne.Numero}");
                else
                    entete.Title = String.Format($"GRAND LIVRE CLIENT - ARCHIVE # {frm.ArchiveSelectionne.Numero}");

                // This is built with the header that now carries the ledger title. Generating it
                // here gives the second report its own title.
                RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraGrandLivre rapportGL = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraGrandLivre(entete, lstGrandLivre);
                rapportGL.CreateDocument();
                #endregion

                // The combined report receives only the two already-generated reports. Its first
                // three arguments are passed as null.
                RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraTransfertClient rapport = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraTransfertClient(null, null, null, rapportIGL, rapportGL);

                // Show is non-modal, so the cursor is reset as soon as the preview window opens,
                // not when it is closed.
                frmPrint frm2 = new frmPrint(rapport);
                frm2.Show();

                //Enlever le curseur de chargement
                this.Cursor = Cursors.Default;
            }
        }
        #endregion


        #region Affichage de textes spécifique dans les datagridview
        /// <summary>
        /// Grid rows map one-to-one onto lstInscriptions by index. The guard drops the header row
        /// (index -1) and any index past the list, for example while the grid holds more rows than
        /// the list. Only rows of type entete, and only in the receivable and amount columns, get
        /// bFont. Every other cell keeps the grid's default style.
        /// </summary>
        private void dgvInscriptions_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //Validation de l'index de la ligne
            if (e.RowIndex <= -1 || e.RowIndex >= lstInscriptions.Count) return;

            //Affichage spécifique pour le Dgv de la liste des factures (lstInscriptions)
            if (lstInscriptions[e.RowIndex].TypeDeLigne == Client.TransfertClient.Inscription.TypeLigne.entete)
            {
                // Columns are matched by their designer Name. If a column is renamed, these cells
                // silently lose the special font, and no error is raised.
                if (dgvInscriptions.Columns[e.ColumnIndex].Name == "ColRecevableInscription" ||
                    dgvInscriptions.Columns[e.ColumnIndex].Name == "ColSousTotalInscription" ||
                    dgvInscriptions.Columns[e.ColumnIndex].Name == "ColTPSInscription" ||
                    dgvInscriptions.Columns[e.ColumnIndex].Name == "ColTVPInscription" ||
                    dgvInscriptions.Columns[e.ColumnIndex].Name == "ColTotal")
                    //Affichage en gros
                    e.CellStyle.Font = bFont;
            }
        } 
        #endregion

        #region Listes de factures
        /// <summary>
        /// Impression (aperçu) de la liste de factures
        /// </summary>
        private void btnImprimerListeFactures_Click(object sender, EventArgs e)
        {
            //Validation des données de la liste est faite dans la méthode
            if (lstInscriptions == null || lstInscriptions.Count <= 0) return;

            //Montrer le curseur de chargement
            this.Cursor = Cursors.AppStarting;

            //Obtenir les infos de la compagnie
            InfoCompagnie infosComp = new InfoCompagnie(null, null, true);

            //Entèter de rapport
            ReportHeader entete = new ReportHeader();
            // The company name comes from InfoCompagnie. The date shown is the current transfer
            // date from dtpInscription, not a date taken from the data.
            if (infosComp != null) entete.Company = infosComp.Nom;
            // All the live previews in this file use dtpInscription.Date as FromDate. Changing the
            // picker after loading the lists changes the printed date but not the data.
            entete.FromDate = dtpInscription.Date;
            //Entete des rapports
            if (Langue.IsAnglais()) entete.Title = String.Format("LIST OF INVOICES - CUSTOMER");
            else entete.Title = String.Format("LISTE DES FACTURES - CLIENT");

            // Only detail rows reach the report. Header and total rows that exist just for the
            // grid display are removed by FindAll. An empty list returns early above, but a list
            // with no detail rows still produces an empty report.
            RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraListeFacture rapport = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraListeFacture(entete, lstInscriptions.FindAll((ins) => ins.TypeDeLigne == Client.TransfertClient.Inscription.TypeLigne.detail), true);
            // The group ordering is turned off before CreateDocument. Calling it after the
            // document is generated would be too late to affect the preview.
            rapport.DisableGroupOrder();
            // The document must be generated before frmPrint receives the report.
            rapport.CreateDocument();

            // The preview window is independent of this form. Several previews can be open at
            // once.
            frmPrint frm = new frmPrint(rapport);
            frm.Show();

            //Enlever le curseur de chargement
            this.Cursor = Cursors.Default;

        }
        #endregion

        #region Journal de ventes
        /// <summary>
        /// Impression (aperçu) du journal des ventes
        /// </summary>
        private void btnImprimerJournalVente_Click(object sender, EventArgs e)
        {
            //Validation des données du journal des ventes
            if (lstJournalVente == null || lstJournalVente.Count <= 0) return;

            //Montrer le curseur de chargement
            this.Cursor = Cursors.AppStarting;

            //Obtenir les infos de la compagnie
            InfoCompagnie infosComp = new InfoCompagnie(null, null, true);

            //Entèter de rapport
            ReportHeader entete = new ReportHeader();
            if (infosComp != null) entete.Company = infosComp.Nom;
            entete.FromDate = dtpInscription.Date;
            //Entete des rapports
            if (Langue.IsAnglais()) entete.Title = String.Format("SALES JOURNAL");
            else entete.Title = String.Format("JOURNAL DES VENTES");

            // As with the invoice list, only detail rows are kept. Category and total rows in
            // lstJournalVente are display rows for the grid.
            RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraJournalVente rapport = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraJournalVente(entete, lstJournalVente.FindAll((j) => j.TypeDeLigne == Client.TransfertClient.JournalVente.TypeLigne.detail));
            // Category sorting is turned off before the document is built, so it has to stay above
            // CreateDocument.
            rapport.DisableCategorieSortOrder();
            rapport.CreateDocument();

            frmPrint frm = new frmPrint(rapport);
            frm.Show();

            //Enlever le curseur de chargement
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Liste des inscriptions faites au grand livre client
        /// <summary>
        /// Impression de l'aperçu des inscriptions GL
        /// </summary>
        private void btnImprimerInscriptions_Click(object sender, EventArgs e)
        {
            //Validation des données de la liste est faite dans la méthode
            if (lstInscriptionsGL == null || lstInscriptionsGL.Count <= 0) return;

            //Montrer le curseur de chargement
            this.Cursor = Cursors.AppStarting;

            //Obtenir les infos de la compagnie
            InfoCompagnie infosComp = new InfoCompagnie(null, null, true);

            //Entèter de rapport
            ReportHeader entete = new ReportHeader();
            if (infosComp != null) entete.Company = infosComp.Nom;
            entete.FromDate = dtpInscription.Date;
            //Entete des rapports
            if (Langue.IsAnglais()) entete.Title = String.Format("ENTRIES - CUSTOMER");
            else entete.Title = String.Format("INSCRIPTIONS - CLIENT");

            // Only detail GL entries are printed. The report is forced to portrait here, while the
            // archived reprint leaves its orientation unchanged.
            RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraInscriptionsGL rapport = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraInscriptionsGL(entete, lstInscriptionsGL.FindAll((ins) => ins.TypeDeLigne == Client.TransfertClient.InscriptionGL.TypeLigne.detail));
            // Landscape is set before CreateDocument, because page layout is fixed when the
            // document is generated.
            rapport.Landscape = false;
            rapport.CreateDocument();

            frmPrint frm = new frmPrint(rapport);
            frm.Show();

            //Enlever le curseur de chargement
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Liste des inscriptions faites au grand livre client
        /// <summary>
        /// Impression de l'aperçu du grand livre
        /// </summary>
        private void btnImprimerGrandLivre_Click(object sender, EventArgs e)
        {
            //Validation des données de la liste est faite dans la méthode
            if (lstGrandLivre == null || lstGrandLivre.Count <= 0) return;

            //Montrer le curseur de chargement
            this.Cursor = Cursors.AppStarting;

            //Obtenir les infos de la compagnie
            InfoCompagnie infosComp = new InfoCompagnie(null, null, true);

            //Entèter de rapport
            ReportHeader entete = new ReportHeader();
            if (infosComp != null) entete.Company = infosComp.Nom;
            entete.FromDate = dtpInscription.Date;
            //Entete des rapports
            if (Langue.IsAnglais()) entete.Title = String.Format("GENERAL LEDGER - CUSTOMER");
            else entete.Title = String.Format("GRAND LIVRE - CLIENT");

            // Header rows of lstGrandLivre, the ones the grid makes clickable through
            // dgvGrandLivre_CellClick, are left out. The ledger preview gets only detail lines.
            RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraGrandLivre rapport = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraGrandLivre(entete, lstGrandLivre.FindAll((gl) => gl.TypeDeLigne == Client.TransfertClient.GrandLivre.TypeLigne.detail));
            // Portrait orientation must be set before the document is generated.
            rapport.Landscape = false;
            rapport.CreateDocument();

            frmPrint frm = new frmPrint(rapport);
            frm.Show();

            //Enlever le curseur de chargement
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Liste des paiements
        /// <summary>
        /// Impression (aperçu) de la liste des paiements
        /// </summary>
        private void btnImprimerListePaiements_Click(object sender, EventArgs e)
        {
            //Validation du contenu de la liste
            if (lstPaiements == null || lstPaiements.Count <= 0) return;

            //Montrer le curseur de chargement
            this.Cursor = Cursors.AppStarting;

            //Obtenir les infos de la compagnie
            InfoCompagnie infosComp = new InfoCompagnie(null, null, true);

            //Entèter de rapport
            ReportHeader entete = new ReportHeader();
            if (infosComp != null) entete.Company = infosComp.Nom;
            entete.FromDate = dtpInscription.Date;
            //Entete des rapports
            if (Langue.IsAnglais()) entete.Title = String.Format("LIST OF PAYMENTS - CUSTOMER");
            else entete.Title = String.Format("LISTE DES PAIEMENTS - CLIENT");

            // Payment detail rows only. Per-day total rows and other row types in lstPaiements are
            // grid display rows.
            RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraListePaiement rapport = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraListePaiement(entete, lstPaiements.FindAll((p) => p.TypeDeLigne == Paiement.TypeLigne.detail));
            // The same checkbox that controls the grid's per-day totals decides the report's
            // grouping. When it is unchecked, the group by date is removed, so the preview matches
            // what the grid shows.
            if (!chkTotalPaiementParJour.Checked) rapport.RemoveGroupByDate();
            // Both changes to the report's structure happen before CreateDocument, which fixes the
            // layout.
            rapport.DisableSortOrder();
            rapport.CreateDocument();
            
            frmPrint frm = new frmPrint(rapport);
            frm.Show();

            //Enlever le curseur de chargement
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Affichage de textes spécifique dans les datagridview
        /// <summary>
        /// Row index maps onto lstPaiements, and the guard drops the header row and out-of-range
        /// indexes. In the client column, rows of type autre get bFont. The amount, discount and
        /// mode columns then style detail rows according to chkTotalPaiementParJour. The checkbox
        /// is read on every formatting pass, so toggling it only shows after the grid repaints.
        /// </summary>
        private void dgvPaiements_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //Validation de l'index de la ligne
            if (e.RowIndex <= -1 || e.RowIndex >= lstPaiements.Count) return;

            //Affichage spécifique pour le Dgv de la liste des paiements (lstPaiements)
            if (dgvPaiements.Columns[e.ColumnIndex].Name == "ColClientPaiement")
                if (lstPaiements[e.RowIndex].TypeDeLigne == Client.TransfertClient.Paiement.TypeLigne.autre)
                //Affichage en gros
                e.CellStyle.Font = bFont;

            // The else belongs to the inner if, because the outer if has no braces. For a detail
            // row in this column: checkbox checked gives rFont, unchecked gives bFont. Non-detail
            // rows keep their style. For example, a detail row with per-day totals on gets rFont,
            // which leaves the daily total rows as the ones that stand out.
            if(dgvPaiements.Columns[e.ColumnIndex].Name == "ColMontantPaiement")
                if ((chkTotalPaiementParJour.Checked && lstPaiements[e.RowIndex].TypeDeLigne == Client.TransfertClient.Paiement.TypeLigne.detail))
                    e.CellStyle.Font = rFont;
                else
                {
                    // This is reached when the row is not a detail row or the box is checked.
                    // Checking for detail again with the box unchecked singles out the "no daily
                    // totals" case, where detail lines are the only amounts and get bFont.
                    if ((!chkTotalPaiementParJour.Checked && lstPaiements[e.RowIndex].TypeDeLigne == Client.TransfertClient.Paiement.TypeLigne.detail))
                        e.CellStyle.Font = bFont;
                }

            // Same rule as the amount column, applied to the discount column: rFont for detail
            // rows when daily totals are on, bFont when they are off.
            if (dgvPaiements.Columns[e.ColumnIndex].Name == "ColEscomptePaiement")
                if ((chkTotalPaiementParJour.Checked && lstPaiements[e.RowIndex].TypeDeLigne == Paiement.TypeLigne.detail))
                    e.CellStyle.Font = rFont;
                else
                {
                    // Non-detail rows reach this branch too, but fail the detail test and keep
                    // their style.
                    if ((!chkTotalPaiementParJour.Checked && lstPaiements[e.RowIndex].TypeDeLigne == Client.TransfertClient.Paiement.TypeLigne.detail))
                        e.CellStyle.Font = bFont;
                }

            // Same rule again for the payment mode column, so the three value columns of a detail
            // row always share one font.
            if (dgvPaiements.Columns[e.ColumnIndex].Name == "ColModePaiement")
                if ((chkTotalPaiementParJour.Checked && lstPaiements[e.RowIndex].TypeDeLigne == Paiement.TypeLigne.detail))
                    e.CellStyle.Font = rFont;
                else
                {
                    // Only detail rows with daily totals off get bFont here.
                    if ((!chkTotalPaiementParJour.Checked && lstPaiements[e.RowIndex].TypeDeLigne == Client.TransfertClient.Paiement.TypeLigne.detail))
                        e.CellStyle.Font = bFont;
                }
        } 
        #endregion

        #region Affichage de textes spécifique dans les datagridview
        /// <summary>
        /// Here the test is inverted compared with the other grids. Every row that is not a detail
        /// row gets bFont, whatever the column, so all category and total rows of the sales journal
        /// stand out across the whole row.
        /// </summary>
        private void dgvJournalVente_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //Validation de l'index de la ligne
            if (e.RowIndex <= -1 || e.RowIndex >= lstJournalVente.Count) return;

            //Affichage spécifique pour le Dgv du journal des ventes (lstJournalVente)
            if (lstJournalVente[e.RowIndex].TypeDeLigne != Client.TransfertClient.JournalVente.TypeLigne.detail)
                //Affichage en gros
                e.CellStyle.Font = bFont;
                
        }
        #endregion

        #region Evenement SizeChanged de la fenêtre
        /// <summary>
        /// Gérer le redimensionnement des contrôles quand la fenêtre est redimensionnée
        /// </summary>
        private void frmTransfertClient_SizeChanged(object sender, EventArgs e)
        {
            #region Liste de factures
            // Each filter control above a grid takes its column's width minus 2. Its X is the
            // previous control's X plus that control's width plus 2, so the controls follow the
            // columns from left to right. For example, with the receivable combo hidden and
            // ColTypeInscription 100 wide, cmbTypeLstFactures sits at X 0 with width 98, and
            // txtFactureLstFactures starts at 0+98+2 = 100. Each line reads the control placed
            // just before it, so the statements must stay in column order. Combos sit at Y 15 and
            // text boxes at Y 17.
            if (cmbRecevableLstFactures.Visible) cmbRecevableLstFactures.Width = dgvInscriptions.Columns["ColRecevableInscription"].Width - 2;

            // With the receivable combo hidden, the type combo moves to X 0 and takes the first
            // slot. Every following control shifts left with it.
            cmbTypeLstFactures.Width = dgvInscriptions.Columns["ColTypeInscription"].Width - 2;
            if (cmbRecevableLstFactures.Visible) cmbTypeLstFactures.Location = new Point(cmbRecevableLstFactures.Location.X + cmbRecevableLstFactures.Width + 2, 15);
            else cmbTypeLstFactures.Location = new Point(0, 15);

            // The text boxes in this row use Y 17, two pixels below the combos at Y 15.
            txtFactureLstFactures.Width = dgvInscriptions.Columns["ColNumeroInscriptions"].Width - 2;
            txtFactureLstFactures.Location = new Point(cmbTypeLstFactures.Location.X + cmbTypeLstFactures.Width + 2, 17);

            txtDateLstFactures.Width = dgvInscriptions.Columns["ColDateInscription"].Width - 2;
            txtDateLstFactures.Location = new Point(txtFactureLstFactures.Location.X + txtFactureLstFactures.Width + 2, 17);

            txtReferenceLstFactures.Width = dgvInscriptions.Columns["ColReferenceInscription"].Width - 2;
            txtReferenceLstFactures.Location = new Point(txtDateLstFactures.Location.X + txtDateLstFactures.Width + 2, 17);

            txtClientLstFactures.Width = dgvInscriptions.Columns["ColClientInscription"].Width - 2;
            txtClientLstFactures.Location = new Point(txtReferenceLstFactures.Location.X + txtReferenceLstFactures.Width + 2, 17);

            txtVendeurLstFactures.Width = dgvInscriptions.Columns["ColVendeurInscription"].Width - 2;
            txtVendeurLstFactures.Location = new Point(txtClientLstFactures.Location.X + txtClientLstFactures.Width + 2, 17);

            txtSousTotalLstFactures.Width = dgvInscriptions.Columns["ColSousTotalInscription"].Width - 2;
            txtSousTotalLstFactures.Location = new Point(txtVendeurLstFactures.Location.X + txtVendeurLstFactures.Width + 2, 17);

            txtTPSLstFactures.Width = dgvInscriptions.Columns["ColTPSInscription"].Width - 2;
            txtTPSLstFactures.Location = new Point(txtSousTotalLstFactures.Location.X + txtSousTotalLstFactures.Width + 2, 17);

            txtTVPLstFactures.Width = dgvInscriptions.Columns["ColTVPInscription"].Width - 2;
            txtTVPLstFactures.Location = new Point(txtTPSLstFactures.Location.X + txtTPSLstFactures.Width + 2, 17);

            txtTotalLstFactures.Width = dgvInscriptions.Columns["ColTotal"].Width - 2;
            txtTotalLstFactures.Location = new Point(txtTVPLstFactures.Location.X + txtTVPLstFactures.Width + 2, 17);

            // The sales type combo comes right after the total column.
            cmbTypeVente.Width = dgvInscriptions.Columns["ColTypeVente"].Width - 2;
            cmbTypeVente.Location = new Point(txtTotalLstFactures.Location.X + txtTotalLstFactures.Width + 2, 15);

            // The currency combo is only resized and moved while it is visible. A hidden combo
            // keeps its last size and position.
            if (cmbDeviseLstFactures.Visible)
            {
                cmbDeviseLstFactures.Width = dgvInscriptions.Columns["ColDeviseInscription"].Width - 2;
                cmbDeviseLstFactures.Location = new Point(txtTotalLstFactures.Location.X + txtTotalLstFactures.Width + 2, 15);
            }
            #endregion

            #region Journal de ventes
            // The sales journal row follows the same chain as the invoice row: the receivable
            // combo first if visible, then the category combo at X 0 or right after it.
            if (cmbRecevableJournalVente.Visible) cmbRecevableJournalVente.Width = dgvJournalVente.Columns["ColRecevableJournal"].Width - 2;

            cmbCategorieJournalVente.Width = dgvJournalVente.Columns["ColCategorieJournal"].Width - 2;
            if (cmbRecevableJournalVente.Visible) cmbCategorieJournalVente.Location = new Point(cmbRecevableJournalVente.Location.X + cmbRecevableJournalVente.Width + 2, 15);
            else cmbCategorieJournalVente.Location = new Point(0, 15);

            // Each journal text box takes the position right after the control before it, with the
            // same 2-pixel gap.
            txtFactureJournalVente.Width = dgvJournalVente.Columns["ColFactureJournal"].Width - 2;
            txtFactureJournalVente.Location = new Point(cmbCategorieJournalVente.Location.X + cmbCategorieJournalVente.Width + 2, 17);

            txtProduitJournalVente.Width = dgvJournalVente.Columns["ColProduitJournal"].Width - 2;
            txtProduitJournalVente.Location = new Point(txtFactureJournalVente.Location.X + txtFactureJournalVente.Width + 2, 17);

            txtStockJournalVente.Width = dgvJournalVente.Columns["ColStockJournal"].Width - 2;
            txtStockJournalVente.Location = new Point(txtProduitJournalVente.Location.X + txtProduitJournalVente.Width + 2, 17);

            txtVenteJournalVente.Width = dgvJournalVente.Columns["ColCompteVenteJournal"].Width - 2;
            txtVenteJournalVente.Location = new Point(txtStockJournalVente.Location.X + txtStockJournalVente.Width + 2, 17);

            // Sale amount follows the sale account, and the purchase account and purchase amount
            // follow after it, in grid column order.
            txtVenteMtnJournalVente.Width = dgvJournalVente.Columns["ColMtnVenteJournal"].Width - 2;
            txtVenteMtnJournalVente.Location = new Point(txtVenteJournalVente.Location.X + txtVenteJournalVente.Width + 2, 17);

            txtAchatJournalVente.Width = dgvJournalVente.Columns["ColCompteAchatJournal"].Width - 2;
            txtAchatJournalVente.Location = new Point(txtVenteMtnJournalVente.Location.X + txtVenteMtnJournalVente.Width + 2, 17);

            txtAchatMtnJournalVente.Width = dgvJournalVente.Columns["ColMtnAchatJournal"].Width - 2;
            txtAchatMtnJournalVente.Location = new Point(txtAchatJournalVente.Location.X + txtAchatJournalVente.Width + 2, 17);


            if (cmbDeviseJournalVente.Visible)
            {
                cmbDeviseJournalVente.Width = dgvJournalVente.Columns["ColDeviseJournal"].Width - 2;
                // The majoration and gross profit columns have no filter control. Their widths are
                // added so the currency combo lands over ColDeviseJournal. For example, with the
                // purchase amount box at X 500 and width 78, and the two columns 80 and 90 wide,
                // the combo goes to X 500+78+80+90+2 = 750.
                cmbDeviseJournalVente.Location = new Point(txtAchatMtnJournalVente.Location.X + txtAchatMtnJournalVente.Width + dgvJournalVente.Columns["ColMajorationJournal"].Width + dgvJournalVente.Columns["ColProfitBruteJournal"].Width + 2, 15);
            }
            #endregion

            #region Liste de Paiements
            // The payments row has the same first two slots: the receivable combo if visible, then
            // the type combo at X 0 or after it.
            if (cmbRecevableLstPaiements.Visible) cmbRecevableLstPaiements.Width = dgvPaiements.Columns["ColRecevablePaiement"].Width - 2;

            cmbTypeLstPaiements.Width = dgvPaiements.Columns["ColTypePaiement"].Width - 2;
            if (cmbRecevableLstPaiements.Visible) cmbTypeLstPaiements.Location = new Point(cmbRecevableLstPaiements.Location.X + cmbRecevableLstPaiements.Width + 2, 15);
            else cmbTypeLstPaiements.Location = new Point(0, 15);

            // The remaining payment filters chain from the type combo in grid column order:
            // invoice, reference, reference date, client number, client, paid date and amount.
            txtFactureLstPaiements.Width = dgvPaiements.Columns["ColFacturePaiement"].Width - 2;
            txtFactureLstPaiements.Location = new Point(cmbTypeLstPaiements.Location.X + cmbTypeLstPaiements.Width + 2, 17);

            txtReferenceLstPaiements.Width = dgvPaiements.Columns["ColReferencePaiement"].Width - 2;
            txtReferenceLstPaiements.Location = new Point(txtFactureLstPaiements.Location.X + txtFactureLstPaiements.Width + 2, 17);

            txtDateRefLstPaiements.Width = dgvPaiements.Columns["ColDateRefPaiement"].Width - 2;
            txtDateRefLstPaiements.Location = new Point(txtReferenceLstPaiements.Location.X + txtReferenceLstPaiements.Width + 2, 17);

            txtNumeroClientPaiement.Width = dgvPaiements.Columns["ColNumeroClientPaiement"].Width - 2;
            txtNumeroClientPaiement.Location = new Point(txtDateRefLstPaiements.Location.X + txtDateRefLstPaiements.Width + 2, 17);

            txtClientLstPaiements.Width = dgvPaiements.Columns["ColClientPaiement"].Width - 2;
            txtClientLstPaiements.Location = new Point(txtNumeroClientPaiement.Location.X + txtNumeroClientPaiement.Width + 2, 17);

            txtDatePayeLstPaiements.Width = dgvPaiements.Columns["ColDatePayePaiement"].Width - 2;
            txtDatePayeLstPaiements.Location = new Point(txtClientLstPaiements.Location.X + txtClientLstPaiements.Width + 2, 17);

            // The amount box width follows ColMontantPaiement. Its position chains from the paid
            // date box.
            txtMontantLstPaiements.Width = dgvPaiements.Columns["ColMontantPaiement"].Width - 2;

            txtMontantLstPaiements.Location = new Point(txtDatePayeLstPaiements.Location.X + txtDatePayeLstPaiements.Width + 2, 17);

            // The mode combo follows the currency combo when that one is visible, and otherwise
            // follows the amount box directly. The mode combo is therefore sized and placed in
            // both branches.
            if (cmbDeviseLstPaiements.Visible)
            {
                cmbDeviseLstPaiements.Width = dgvPaiements.Columns["ColDevisePaiement"].Width - 2;
                cmbDeviseLstPaiements.Location = new Point(txtMontantLstPaiements.Location.X + txtMontantLstPaiements.Width + 2, 17);

                cmbModePaiementLstPaiements.Width = dgvPaiements.Columns["ColModePaiement"].Width - 2;
                cmbModePaiementLstPaiements.Location = new Point(cmbDeviseLstPaiements.Location.X + cmbDeviseLstPaiements.Width + 2, 17);
            }
            else
            {
                // With the currency hidden, the mode combo takes the slot right after the amount
                // box.
                cmbModePaiementLstPaiements.Width = dgvPaiements.Columns["ColModePaiement"].Width - 2;
                cmbModePaiementLstPaiements.Location = new Point(txtMontantLstPaiements.Location.X + txtMontantLstPaiements.Width + 2, 17);
            }

            // The user filter always chains from the mode combo, so it must come after both
            // branches above.
            txtUsagerLstPaiements.Width = dgvPaiements.Columns["ColUsagerPaiement"].Width - 2;
            txtUsagerLstPaiements.Location = new Point(cmbModePaiementLstPaiements.Location.X + cmbModePaiementLstPaiements.Width + 2, 17);

            #endregion

            #region Liste des inscriptions GL
            // The GL entries row sits lower, with combos at Y 28 and text boxes at Y 30, and uses
            // the same width-minus-2 and chained X rule.
            if (cmbRecevableInscription.Visible) cmbRecevableInscription.Width = dgvInscriptionsGL.Columns["ColRecevableInscriptionGL"].Width - 2;

            cmbTypeInscription.Width = dgvInscriptionsGL.Columns["ColTypeInscriptionGL"].Width - 2;
            if (cmbRecevableInscription.Visible) cmbTypeInscription.Location = new Point(cmbRecevableInscription.Location.X + cmbRecevableInscription.Width + 2, 28);
            else cmbTypeInscription.Location = new Point(0, 28);

            // The number, invoice, date, client, account number, account and amount boxes follow
            // in grid column order. Each one depends on the control placed just before it.
            txtNumeroInscription.Width = dgvInscriptionsGL.Columns["ColNumeroInscriptionGL"].Width - 2;
            txtNumeroInscription.Location = new Point(cmbTypeInscription.Location.X + cmbTypeInscription.Width + 2, 30);

            txtFactureInscription.Width = dgvInscriptionsGL.Columns["ColNumeroFactureInscriptionGL"].Width - 2;
            txtFactureInscription.Location = new Point(txtNumeroInscription.Location.X + txtNumeroInscription.Width + 2, 30);

            txtDateInscription.Width = dgvInscriptionsGL.Columns["ColDateInscriptionGL"].Width - 2;
            txtDateInscription.Location = new Point(txtFactureInscription.Location.X + txtFactureInscription.Width + 2, 30);

            txtClientInscription.Width = dgvInscriptionsGL.Columns["ColClientInscriptionGL"].Width - 2;
            txtClientInscription.Location = new Point(txtDateInscription.Location.X + txtDateInscription.Width + 2, 30);

            txtNoCompteInscription.Width = dgvInscriptionsGL.Columns["ColNumeroCompteInscriptionGL"].Width - 2;
            txtNoCompteInscription.Location = new Point(txtClientInscription.Location.X + txtClientInscription.Width + 2, 30);

            txtCompteInscription.Width = dgvInscriptionsGL.Columns["ColCompteInscriptionGL"].Width - 2;
            txtCompteInscription.Location = new Point(txtNoCompteInscription.Location.X + txtNoCompteInscription.Width + 2, 30);

            txtMontantInscription.Width = dgvInscriptionsGL.Columns["ColMontantInscriptionGL"].Width - 2;
            txtMontantInscription.Location = new Point(txtCompteInscription.Location.X + txtCompteInscription.Width + 2, 30);
            // The currency combo is only moved while visible. It takes the slot right after the GL
            // amount box.
            if (cmbDeviseInscription.Visible)
            {
                cmbDeviseInscription.Width = dgvInscriptionsGL.Columns["ColDeviseInscriptionGL"].Width - 2;
                cmbDeviseInscription.Location = new Point(txtMontantInscription.Location.X + txtMontantInscription.Width + 2, 28);
            }
            #endregion

            #region Labels
            // The labels sit 4 pixels right of the left edge of their date boxes. These lines must
            // run after the date boxes are placed, or they would use the old positions.
            label8.Location = new Point(txtDateInscription.Location.X + 4, 19);
            label7.Location = new Point(txtDatePayeLstPaiements.Location.X + 4, 6);
            label6.Location = new Point(txtDateRefLstPaiements.Location.X + 4, 6);
            label5.Location = new Point(txtDateLstFactures.Location.X + 4, 6);
            #endregion
        } 
        #endregion

        #region Evenement du CellClick du Dgv de GL
        /// <summary>
        /// Only clicks on a header row of lstGrandLivre, in the ColCompteGL column, do anything.
        /// The guard also drops the header row, the row-header column (-1) and out-of-range
        /// indexes. The row's account number is copied into the GL entries account filter box, and
        /// the view switches to the GL entries tab.
        /// </summary>
        private void dgvGrandLivre_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //Validation des index de la ligne et colonne cliqués
            if (e.RowIndex <= -1 || e.RowIndex >= lstGrandLivre.Count || e.ColumnIndex <= -1 || e.ColumnIndex >= dgvGrandLivre.Columns.Count) return;

            //Validation de la ligne cliquée
            if (lstGrandLivre[e.RowIndex].TypeDeLigne == Client.TransfertClient.GrandLivre.TypeLigne.entete)
            {
                //Validation de la colonne cliquée
                if (dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColCompteGL")
                {
                    // TextChangedEvent is detached so the assignment below does not raise it.
                    // Removing a new EventHandler instance works because delegates compare equal
                    // by target and method. The handler is attached again right after, so typing
                    // in the box still triggers it.
                    txtNoCompteInscription.TextChanged -= new EventHandler(TextChangedEvent);
                    // NoCompte of the clicked header row becomes the filter text.
                    txtNoCompteInscription.Text = lstGrandLivre[e.RowIndex].NoCompte;
                    // Reattached even when the text did not change. The single -= above keeps it
                    // from being subscribed twice.
                    txtNoCompteInscription.TextChanged += new EventHandler(TextChangedEvent);

                    // The tab is selected after the text is set, so the GL entries tab opens with
                    // the account already in its filter box.
                    customTabCtrl1.SelectedTab = tabInscriptionsGL;
                }
            }
        } 
        #endregion

        #region Ajouter le menu de transfert de seulement factures ou seulement paiements
        /// <summary>
        /// Toggles the "transfer only invoices" mode and saves it for the logged-in user. The four
        /// inclusion checkboxes are cleared on every toggle. If the item ends up checked, the
        /// payments-only item is cleared, the payments tab, label4 and the checkboxes are hidden,
        /// and seulementFactures is saved. If both items end up unchecked, everything is shown
        /// again and na is saved. If this item is unchecked while the payments-only item stays
        /// checked, neither block runs. The GL grid is refreshed only when its tab is showing.
        /// </summary>
        private void qitmTransfererSeulementFacture_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region FACTURE
            // This object is used only to save the user's choice through
            // UpdateTransfererSeulement_c, once in each of the two blocks below.
            Usager usagerActuelTransf = new Usager(1, Auth.Usager.Id);

            //Décocher les options d'inscription
            chkInclureGainsPertes.Checked = false;
            // The clearing runs before the toggle and in both directions. When the mode is turned
            // off and the boxes are shown again, they come back unchecked.
            chkInclureInscriptionPaiement.Checked = false;
            chkInclureInscriptionTransaction.Checked = false;
            chkInclureReglementEscompte.Checked = false;

            //Checker le menu de transfert de seulement les factures
            qitmTransfererSeulementFacture.Checked = !qitmTransfererSeulementFacture.Checked;
            // This reads the state just toggled above. Checking it means invoices-only mode was
            // just switched on.
            if (qitmTransfererSeulementFacture.Checked)
            {
                //Décocher le menu de transfert de seulement les paiements
                qitmTransfererSeulementPaiement.Checked = false;

                //Montrer et cacher les tabs
                tabInscriptions.TabVisible = true;
                tabJournalVentes.TabVisible = true;
                // In invoices-only mode the invoice list and sales journal stay visible, while the
                // payments tab is hidden.
                tabPaiements.TabVisible = false;
                label4.Visible = false;
                //Cacher les checkbox
                chkInclureGainsPertes.Visible = false;
                // The inclusion options are hidden while in this mode, after being unchecked
                // above, so they cannot take part in an invoices-only transfer.
                chkInclureInscriptionPaiement.Visible = false;
                chkInclureInscriptionTransaction.Visible = false;
                chkInclureReglementEscompte.Visible = false;

                //Update benef
                usagerActuelTransf.UpdateTransfererSeulement_c(Usager.TransfererSeulement.seulementFactures);
            }
            #endregion

            #region Les deux sont vides
            // This runs after the first block, so it also covers turning invoices-only mode off
            // while payments-only mode is unchecked. Every tab, label4 and all four checkboxes are
            // shown again.
            if (!qitmTransfererSeulementFacture.Checked && !qitmTransfererSeulementPaiement.Checked)
            {
                tabInscriptions.TabVisible = true;
                tabJournalVentes.TabVisible = true;
                tabPaiements.TabVisible = true;
                label4.Visible = true;
                chkInclureGainsPertes.Visible = true;
                chkInclureInscriptionPaiement.Visible = true;
                chkInclureInscriptionTransaction.Visible = true;
                chkInclureReglementEscompte.Visible = true;

                // Saving na records that neither "transfer only" mode is active for this user.
                usagerActuelTransf.UpdateTransfererSeulement_c(Usager.TransfererSeulement.na);
            }
            #endregion

            //Rafraichir tblGL si on est dessus
            if (customTabCtrl1.SelectedTab == tabGrandLivre) RemplirTblGrandLivre(true);
        }
        #endregion
    }
}
