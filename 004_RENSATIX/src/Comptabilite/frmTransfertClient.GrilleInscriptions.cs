/*
 * Drives the inscriptions grid of the client transfer form and the fiscal period controls beside
 * it. The grid works in virtual mode: dgvInscriptions_CellValueNeeded reads every cell from
 * lstInscriptions, and sorting reorders that list and then calls RemplirTblInscription(false) to
 * redraw it. Picking a fiscal year loads its open periods into cmbPeriode, and the
 * transfer-by-period radio button shows those controls and saves the choice for the connected
 * user. At Shown, the user's saved settings are applied before the date, cmbSuccursale and
 * daily-grouping handlers are attached, and then only the active tab is filled.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre.Comptabilite;
using static RENSATIX.Entites.Transaction;
using Usager = RENSATIX.Entites.Parametre.Comptabilite.Usager;
using Facture = RENSATIX.Entites.Transaction.Facture;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Client.TransfertClient;

namespace RENSATIX.Comptabilite {
    public partial class frmTransfertClient : Qios.DevSuite.Components.Ribbon.QRibbonForm {
        #region Inscriptions
        /// <summary>
        /// Reloads cmbPeriode with the open periods of the selected fiscal year, and returns early
        /// while no year is selected, for example during binding.
        /// </summary>
        private void cmbExercice_SelectedIndexChanged(object sender, EventArgs e) {
            if (cmbExercice.SelectedIndex <= -1 || cmbExercice.SelectedValue == null) return;
            // Clearing DataSource first lets ValueMember and DisplayMember be set without being
            // checked against the old list, so the new list is bound only once they name IdPeriode
            // and Ordre.
            cmbPeriode.DataSource = null;
            cmbPeriode.ValueMember = "IdPeriode";
            cmbPeriode.DisplayMember = "Ordre";
            cmbPeriode.DataSource = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriodeOuvertParExercice(Convert.ToInt32(cmbExercice.SelectedValue));
        }

        /// <summary>
        /// Shows the selected period's Description in lblPeriode, or clears the label when no
        /// period is selected, such as right after cmbPeriode is rebound.
        /// </summary>
        private void cmbPeriode_SelectedIndexChanged(object sender, EventArgs e) {
            if (cmbPeriode.SelectedIndex <= -1 || cmbPeriode.SelectedValue == null) {
                lblPeriode.ResetText();
            }
            else {
                Exercice.Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(Convert.ToInt32(cmbPeriode.SelectedValue));

                lblPeriode.Text = periode.Description;
            }
        }

        /// <summary>
        /// Shows or hides the five period controls and saves periode or dateInscription as the
        /// connected user's transfer mode. The save runs on every change of the button, whether the
        /// user or code changed it.
        /// </summary>
        private void rdnTransfererSelonPeriode_CheckedChanged(object sender, EventArgs e) {
            Usager.TransfereSelon transfereSlon;
            if (rdnTransfererSelonPeriode.Checked) {
                cmbExercice.Visible = true;
                cmbPeriode.Visible = true;
                lblPeriode.Visible = true;
                label2.Visible = true;
                label3.Visible = true;
                transfereSlon = Usager.TransfereSelon.periode;
            }
            else {
                cmbExercice.Visible = false;
                cmbPeriode.Visible = false;
                lblPeriode.Visible = false;
                label2.Visible = false;
                label3.Visible = false;
                transfereSlon = Usager.TransfereSelon.dateInscription;
            }

            // on enregistre le choix pour l'usager connteccter seulement
            Usager transfetTransfererSelonPeriode = new Usager(1, Auth.Usager.Id);
            transfetTransfererSelonPeriode.UpdateTransfereSelon_c(transfereSlon);
        }

        #endregion

        /// <summary>
        /// Virtual-mode callback that fills one cell from lstInscriptions. The row index is checked
        /// against the list so that a row outside it yields an empty cell instead of an exception.
        /// Type and date appear only on detail lines and Recevable only on header lines; the other
        /// text columns appear on both.
        /// </summary>
        private void dgvInscriptions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            if (e.RowIndex <= -1 || e.RowIndex >= lstInscriptions.Count) return;
            Inscription ins = lstInscriptions[e.RowIndex];
            switch (dgvInscriptions.Columns[e.ColumnIndex].Name) {
                case "ColTypeInscription":
                    if (ins.TypeDeLigne == Inscription.TypeLigne.detail)
                        e.Value = InscriptionClient.TypeToString(ins.TypeInscription);
                    break;
                case "ColRecevableInscription":
                    if (ins.TypeDeLigne == Inscription.TypeLigne.entete) {
                        e.Value = ins.Recevable;
                    }
                    break;
                case "ColNumeroInscriptions":
                    e.Value = ins.Numero;
                    break;
                case "ColDateInscription":
                    if (ins.TypeDeLigne == Inscription.TypeLigne.detail)
                        e.Value = ins.Date.ToShortDateString();
                    break;
                case "ColReferenceInscription":
                    e.Value = ins.Reference;
                    break;
                case "ColClientInscription":
                    e.Value = ins.NomClient;
                    break;
                case "ColVendeurInscription":
                    e.Value = ins.NomVendeur;
                    break;
                case "ColDeviseInscription":
                    e.Value = ins.Devise;
                    break;
                case "ColSousTotalInscription":
                    // Null and zero amounts leave the cell empty; "C" formats with the current
                    // culture's currency symbol.
                    if (ins.SousTotal != null && ins.SousTotal != 0)
                        e.Value = ins.SousTotal.Value.ToString("C");
                    break;
                case "ColTPSInscription":
                    if (ins.Taxe1 != null && ins.Taxe1 != 0)
                        e.Value = ins.Taxe1.Value.ToString("C");
                    break;
                case "ColTVPInscription":
                    if (ins.Taxe2 != null && ins.Taxe2 != 0)
                        e.Value = ins.Taxe2.Value.ToString("C");
                    break;
                case "ColTotal":
                    // Total is tested only against zero, so a zero total stays blank while
                    // negative totals are still shown.
                    if (ins.Total != 0)
                        e.Value = ins.Total.ToString("C");
                    break;
                case "ColTypeVente":
                    e.Value = ins.TypeVente;
                    break;
                // A known Profit is shown as a percentage only when Total is positive, e.g. 0.5
                // gives "50.00 %" in most cultures. While Profit is null and the line has an
                // invoice, a task is started and this request leaves the cell empty. The computed
                // value appears only when the grid asks for the cell again, and each request made
                // while Profit is still null starts another task.
                case "ColProfit":
                    if (ins.Profit != null) {
                        if (ins.Total > 0)
                            e.Value = ins.Profit.Value.ToString("P2");
                    }
                    else {
                        if (ins.IdFacture != null) {
                            Task.Run(() => {
                                int? idFacture;
                                decimal sousTotal;
                                // IdFacture and SousTotal are read under the token lock, and the
                                // result is written under the same lock further down, so the task
                                // does not race with other code that takes token on the same
                                // inscription.
                                lock (token) {
                                    idFacture = ins.IdFacture.Value;
                                    sousTotal = ins.SousTotal ?? 0;
                                }

                                // The per-invoice cost is tried first; when it is zero or
                                // negative, the flat-rate cost for the same invoice is used
                                // instead.
                                decimal totalCout = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotalCoutParFacture(idFacture.Value);
                                if (totalCout <= 0) {
                                    totalCout = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotalCoutParFactureForfaitaire(idFacture.Value);
                                }

                                // on omet les taxes pour le profit
                                // si le sous total < 0 et total cout < 0 ==> profit negatif
                                decimal diffCoutVsPrix = sousTotal - totalCout;
                                // The profit is the margin over cost: a subtotal of 150 and a cost
                                // of 100 give (150 - 100) / 100 = 0.5. When the cost is zero there
                                // is nothing to divide by, so the default of 1 stays and is shown
                                // as 100 %.
                                decimal profit = 1;
                                if (totalCout != 0) {
                                    profit = diffCoutVsPrix / totalCout;
                                    // When both values are negative the ratio turns positive: -150
                                    // and -100 give (-150 + 100) / -100 = 0.5. It is flipped to
                                    // -0.5 so that such a line shows a negative profit.
                                    if (sousTotal < 0 && totalCout < 0 && profit > 0) profit *= -1;
                                }
                                lock (token) {
                                    ins.Profit = profit;
                                }
                            });
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Maximizes and repaints the form, then applies the connected user's saved transfer
        /// settings and fills the active tab once.
        /// </summary>
        private void frmTransfertClient_Shown(object sender, EventArgs e) {
            WindowState = FormWindowState.Maximized;
            Refresh();
            #region Inscriptions
            Usager usager = new Usager(1, Auth.Usager.Id);
            // The menu handlers are called with null arguments to apply the saved "invoices only"
            // or "payments only" mode as if the user had chosen it. The daily payment grouping
            // checkbox is made visible only in payments mode.
            if (usager.TransfererSeulement_c == Usager.TransfererSeulement.seulementFactures) {
                qitmTransfererSeulementFacture_MenuItemActivated(null, null);
            }
            else if (usager.TransfererSeulement_c == Usager.TransfererSeulement.seulementPaiements) {
                chkTotalPaiementParJour.Visible = true;
                qitmTransfererSeulementPaiement_MenuItemActivated(null, null);
            }
            //Initialisation du chxoix de succursale
            cmbSuccursale.SelectedValue = usager.IdSuccursaleTransfertClient;
            chkTotalPaiementParJour.Checked = usager.PaiementGrouperParJour_transfertClient;

            //REmpli le tableau selon le tab selectionner
            if (customTabCtrl1.SelectedTab == tabInscriptions)
                RemplirTblInscription(true);
            else if (customTabCtrl1.SelectedTab == tabPaiements)
                RemplirTblPaiement(true);
            //On peut gerer l'evenement change date ici
            dtpInscription.DateValide += dtpInscription_DateValide;
            // These handlers are attached only after the saved cmbSuccursale value and checkbox
            // state have been assigned, so those assignments do not start another reload beyond
            // the one just done.
            cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;
            chkTotalPaiementParJour.CheckedChanged += chkTotalPaiementParJour_CheckedChanged;

            // Runs the resize logic once so that the layout matches the maximized window.
            frmTransfertClient_SizeChanged(null, null);

            #endregion
        }

        /// <summary>
        /// Sorts lstInscriptions on a left click of a column header, toggling the direction, and
        /// then redraws the grid.
        /// </summary>
        private void dgvInscriptions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                bool ascending = false;
                // Ascending is chosen whenever the glyph is not already Ascending, so the first
                // click on a column sorts ascending and later clicks alternate.
                if (dgvInscriptions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending) {
                    ascending = true;
                    dgvInscriptions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else {
                    dgvInscriptions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Clears the glyph on every other column so that only the clicked column shows a
                // direction.
                foreach (DataGridViewColumn col in dgvInscriptions.Columns) {
                    if (col.Index == e.ColumnIndex) { }
                    else
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // Every sort orders by IdRecevable ascending first, so the clicked column only
                // orders rows within each IdRecevable group. For the Recevable column the
                // direction applies to IdRecevable itself. ColTypeVente and ColProfit have no case
                // here, so clicking them changes only the glyph and the list keeps its current
                // order.
                switch (dgvInscriptions.Columns[e.ColumnIndex].Name) {
                    case "ColTypeInscription":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => InscriptionClient.TypeToString(r.TypeInscription)).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => InscriptionClient.TypeToString(r.TypeInscription)).ToList();
                        break;
                    case "ColRecevableInscription":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.IdRecevable).ToList();
                        break;
                    case "ColNumeroInscriptions":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => r.Numero).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDateInscription":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => r.Date).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Date).ToList();
                        break;
                    case "ColReferenceInscription":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => r.Reference).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Reference).ToList();
                        break;
                    case "ColClientInscription":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => r.NomClient).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.NomClient).ToList();
                        break;
                    case "ColVendeurInscription":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => r.NomVendeur).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.NomVendeur).ToList();
                        break;
                    case "ColDeviseInscription":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => r.Devise).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Devise).ToList();
                        break;
                    case "ColSousTotalInscription":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => r.SousTotal).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.SousTotal).ToList();
                        break;
                    case "ColTPSInscription":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => r.Taxe1).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Taxe1).ToList();
                        break;
                    case "ColTVPInscription":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => r.Taxe2).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Taxe2).ToList();
                        break;
                    case "ColTotal":
                        if (ascending)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenBy(r => r.Total).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Total).ToList();
                        break;
                }
                // Redraws from the reordered list; the other calls in this file pass true after
                // data may have changed.
                RemplirTblInscription(false);
            }
        }

        /// <summary>
        /// A click on the Numero cell opens the source document: the invoice's transaction or
        /// multi-transaction when the line has an invoice, otherwise the inscription form. The grid
        /// is then reloaded.
        /// </summary>
        private void dgvInscriptions_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (!(e.RowIndex > -1 && e.RowIndex < lstInscriptions.Count)) return;
            if (dgvInscriptions.Columns[e.ColumnIndex].Name != "ColNumeroInscriptions") return;
            Inscription ins = lstInscriptions[e.RowIndex];
            // An IdFacture that is null or not positive falls through to the inscription form,
            // which is opened with IdInscription.
            if (ins.IdFacture.HasValue && ins.IdFacture > 0) {
                Facture fac = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(ins.IdFacture.Value);
                if (fac.IdTransaction > 0) {
                    frmTransaction2 frmTransaction = new frmTransaction2(fac.IdTransaction);
                    frmTransaction.ShowDialog();
                }
                else if (fac.IdMultiTransaction > 0) {
                    // A multi-transaction needs the facturation_multitransaction permission; when
                    // it is refused the method returns before the reload.
                    if (!frmAutorisation.AutoriserPermissionComptabilite("facturation_multitransaction")) return;
                    frmMultiTransaction ftt = new frmMultiTransaction(fac.IdMultiTransaction);
                    ftt.ShowDialog();
                }
            }
            else {
                frmInscriptionClient frmInsCli = new frmInscriptionClient(ins.IdInscription);
                frmInsCli.ShowDialog();
            }
            // Reloads after any dialog, since the document opened may have been edited.
            RemplirTblInscription(true);
        }

        /// <summary>
        /// Runs when dtpInscription holds a valid date and resets the text box colour to normal. It
        /// checks that the date falls in an existing period, then refills whichever tab is
        /// selected.
        /// </summary>
        private void dtpInscription_DateValide(object sender, EventArgs e) {
            dtpInscription.txtDate.BackColor = System.Drawing.SystemColors.Window;
            Exercice.Periode Periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpInscription.Date);
            // No period covers the date, so a warning in the current language is shown and the
            // date is set back to today.
            if (Periode == null) {
                string mess;
                if (Langue.IsAnglais())
                    mess = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else
                    mess =
                        "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                MessageBox.Show(mess, "Attention");
                dtpInscription.Date = DateTime.Now;
            }
            else {
                // When transferring by period and the date's period differs from the selected one,
                // the user is offered that period. cmbExercice is set first, because its handler
                // rebinds cmbPeriode with that year's open periods, so the new IdPeriode can then
                // be selected in the rebound list.
                if (Periode != null && rdnTransfererSelonPeriode.Checked && Periode.IdPeriode != Convert.ToInt32(cmbPeriode.SelectedValue)) {
                    string mess;
                    if (Langue.IsAnglais())
                        mess = $"Would you like to change your desired period for this one # {Periode.Ordre} {Periode.Description} ?";
                    else
                        mess = $"Désirez-vous modifier votre periode désirée pour celle-ci # {Periode.Ordre} {Periode.Description} ?";
                    if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes)) {
                        cmbExercice.SelectedValue = Periode.IdExercice;
                        cmbPeriode.SelectedValue = Periode.IdPeriode;
                    }
                }
                // Only the selected tab is refilled; the other tabs keep their data until
                // something refills them.
                if (customTabCtrl1.SelectedTab == tabInscriptions)
                    RemplirTblInscription(true);
                else if (customTabCtrl1.SelectedTab == tabInscriptionsGL)
                    RemplirTblInscriptionGL(true);
                else if (customTabCtrl1.SelectedTab == tabJournalVentes)
                    RemplirTblJournalVente(true);
                else if (customTabCtrl1.SelectedTab == tabPaiements)
                    RemplirTblPaiement(true);
                else if (customTabCtrl1.SelectedTab == tabGrandLivre)
                    RemplirTblGrandLivre(true);
            }
        }
    }
}
