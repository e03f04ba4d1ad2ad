/*
 * Lets the user build, browse and delete cash-discrepancy records. A virtual-mode grid lists
 * invoices with a nonzero discrepancy for the chosen branch, and those under the configured
 * threshold are ticked in advance. Saving writes one record per receivable, with a detail row per
 * ticked invoice and two ledger lines for the summed amount. lstFactures is the single source for
 * the grid: CellValueNeeded reads it, CellValuePushed writes to it, and RemplirTbl rebuilds either
 * the list from the database or just the rows after a reorder. ecartEnCours holds the record being
 * viewed (null while building a new one), and isModify flags unsaved ticks. The clear, close,
 * navigation and number-entry paths ask to save first when it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace RENSATIX.Comptabilite
{
    public partial class frmEcartCaisse : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Constructeur

        /// <summary>
        /// An idEcartCaisse of 0 (the default) opens the form on a new, empty discrepancy, and a
        /// positive id loads that record in Chargement. Translation runs first, so captions are
        /// final before any data is shown.
        /// </summary>
        public frmEcartCaisse(int idEcartCaisse = 0)
        {
            this.InitializeComponent();

            #region Traduction

            this.ChargerTraduction();

            #endregion

            this.Chargement(idEcartCaisse);
        }

        #endregion

        #region Traduction

        /// <summary>
        /// Only the English case changes text; the French captions come from the designer settings.
        /// A new control with visible text therefore needs its English override added here.
        /// ColDate, ColTotal and label3 keep their designer text in both languages.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais() == true)
            {
                this.Text = "Balance discrepancy";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";
                qitmSupprimer.Title = "Delete";
                qitmParametres.Title = "Settings";

                this.label1.Text = "Discrepancy";
                this.label2.Text = "Period";
                this.label4.Text = "Receivable";
                this.ColFacture.HeaderText = "Invoice";
                this.ColClient.HeaderText = "Customer";
                this.ColPaye.HeaderText = "Paid";
                this.ColEcart.HeaderText = "Difference";
                this.label5.Text = "Branch";
            }
        }

        #endregion

        #region Variables et propriétés privées

        /// <summary>
        /// Backing list for the virtual-mode grid: row i of dgvFactures displays lstFactures[i].
        /// Any reorder or rebuild of this list has to be followed by RemplirTbl so rows and items
        /// stay aligned.
        /// </summary>
        private List<Client.EcartCaisse.Detail> lstFactures;
        /// <summary>
        /// Record currently displayed. Null means the screen is building a new discrepancy, which
        /// changes how RemplirTbl filters the list and whether the parameters dialog re-ticks rows.
        /// </summary>
        private Client.EcartCaisse ecartEnCours;
        /// <summary>
        /// Set only when a checkbox value is pushed from the grid. It is cleared on load, on clear
        /// and after a successful save (through ViderEcran), and the save prompts in the clear,
        /// close and navigation handlers depend on it.
        /// </summary>
        private Boolean isModify;
        #endregion

        #region Methodes privées

        /// <summary>
        /// Wires input events, fills the branch list and, for a positive id, shows that record's
        /// header. The invoice list itself is not filled here; frmEcartDeCaisse_Shown calls
        /// RemplirTbl(true) once the form is visible.
        /// </summary>
        private void Chargement(Int32 idEcartCaisse)
        {
            #region Variables

            EvenementControle evenement = new EvenementControle(this);

            #endregion

            #region Activer les événements

            evenement.ActiverEntree(this.txtNumero, this.cmbSuccursale);

            #endregion

            #region Succursale

            this.cmbSuccursale.ValueMember = "numero";
            this.cmbSuccursale.DisplayMember = "nom";
            // Only active branches that are not warehouses are offered. The numero value member is
            // what RemplirTbl and Enregistrer read back through SelectedValue.
            this.cmbSuccursale.DataSource = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true && s.EstEntrepot == false);

            // With a single eligible branch the selector stays hidden and the bound first item
            // serves as the selection. With two or more branches the user sees the selector and
            // can change it.
            if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut == true && s.EstEntrepot == false) > 1)
            {
                this.label5.Visible = true;
                this.cmbSuccursale.Visible = true;
            }

            #endregion

            #region EcartCaisse

            if (idEcartCaisse > 0)
            {
                // The lookup may return null for an unknown id, in which case the form opens
                // exactly as if the id were 0.
                ecartEnCours = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetEcartCaisse(idEcartCaisse);
                if (ecartEnCours != null)
                {
                    this.txtNumero.Text = ecartEnCours.Numero.ToString();
                    // Period and receivable are fetched by the ids stored on the record, and only
                    // their descriptions are displayed.
                    Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(ecartEnCours.IdPeriode);
                    Recevable recevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(ecartEnCours.IdRecevable);

                    this.lblDate.Text = ecartEnCours.Date.ToLongDateString();
                    this.lblPeriode.Text = periode.Description;
                    this.lblRecevable.Text = recevable.Description;

                    // The saved branch is selected before the SelectedIndexChanged handler is
                    // attached at the end of this method, so this selection does not trigger a
                    // reload.
                    this.cmbSuccursale.SelectedValue = ecartEnCours.IdSuccursale;
                    this.label2.Visible = true;
                    this.label3.Visible = true;
                    this.label4.Visible = true;
                    // An existing record is tied to its branch, so the selector is locked. Save
                    // switched off and isModify false make the loaded state the clean baseline.
                    this.cmbSuccursale.Enabled = false;
                    this.qitmEnregistrer.Enabled = false;
                    this.isModify = false;
                    // Supprimer is switched on here, but EnableStateField just below rewrites it,
                    // so its final state comes from the period and ledger checks.
                    this.qitmSupprimer.Enabled = true;

                    Entites.Parametre.Comptabilite parComptable = new Entites.Parametre.Comptabilite();

                    // Locking rule: a closed period makes the record read-only, and so does an
                    // immediate-ledger setting combined with a record already posted (InscritGL).
                    // Otherwise ticks and deletion are allowed. txtNumero_Validating repeats this
                    // same rule.
                    if (Entites.Singleton.GetInstance.GetDatabase.GetExercice.PeriodeFerme(ecartEnCours.IdPeriode) == true)
                    {
                        EnableStateField(false);
                    }
                    else if (parComptable.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat && ecartEnCours.InscritGL == true)
                    {
                        EnableStateField(false);
                    }
                    else
                    {
                        EnableStateField(true);
                    }
                }
            }
            #endregion

            // Attached last so that the DataSource assignment and the SelectedValue set above
            // cannot start a reload before the form is shown.
            this.cmbSuccursale.SelectedIndexChanged += this.cmbSuccursale_SelectedIndexChanged;
        }

        /// <summary>
        /// With loadFromDb true, lstFactures is rebuilt from the database for the selected branch;
        /// with false, the current list (after a header sort) is kept and only the rows are
        /// recreated. Either way the grid is cleared first and then gets one blank row per item,
        /// and dgvFactures_CellValueNeeded supplies the cell contents later.
        /// </summary>
        private void RemplirTbl(Boolean loadFromDb)
        {
            this.Cursor = Cursors.AppStarting;

            this.dgvFactures.Rows.Clear();

            if (loadFromDb == true)
            {
                if (ecartEnCours == null)
                {
                    // New discrepancy: candidate invoices for the selected branch, requested
                    // without a record id.
                    lstFactures = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetLstFactures(Convert.ToInt32(this.cmbSuccursale.SelectedValue));

                    // Keeps only nonzero discrepancies from -999 to 999 inclusive. For example,
                    // 0.35, -12 and 999 stay, while 0, 1000 and -1000.01 are dropped.
                    lstFactures.RemoveAll(f => f.Ecart == 0 || f.Ecart > 999 || f.Ecart < -999);

                    // Smallest absolute discrepancy first; the pre-selection loop below relies on
                    // this order to stop early.
                    lstFactures = lstFactures.OrderBy(f => Math.Abs(f.Ecart)).ToList();

                    Entites.Parametre.Comptabilite parComptable = new Entites.Parametre.Comptabilite();
                    // Ticks rows while the absolute discrepancy is strictly below the EcartCaisse
                    // setting, and stops at the first row that reaches it. With a threshold of 5
                    // and discrepancies 0.10, -2, 4.99, 5, -6, the first three are ticked and the
                    // loop breaks on 5.
                    foreach (Client.EcartCaisse.Detail d in lstFactures)
                    {
                        if (Math.Abs(d.Ecart) < parComptable.EcartCaisse)
                        {
                            d.Selectionner = true;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Save becomes available only when something was pre-ticked. ViderEcran
                    // switches it off again when nothing was.
                    if (lstFactures.Count(d => d.Selectionner == true) > 0)
                    {
                        this.qitmEnregistrer.Enabled = true;
                    }
                }
                else
                {
                    // Existing record: this overload also receives the record id, and the items
                    // carry an IdEcartCaisse that the filter below compares with it.
                    lstFactures = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetLstFactures(Convert.ToInt32(this.cmbSuccursale.SelectedValue), ecartEnCours.IdEcartCaisse);

                    // Drops zero discrepancies except those belonging to this record, so this
                    // record's own invoices still appear while unrelated zero rows do not. Neither
                    // the ±999 bound nor the pre-ticking applies on this path; Selectionner stays
                    // as loaded.
                    lstFactures.RemoveAll(f => f.Ecart == 0 && f.IdEcartCaisse != ecartEnCours.IdEcartCaisse);

                    lstFactures = lstFactures.OrderBy(f => Math.Abs(f.Ecart)).ToList();
                }
            }

            // Rows.Add(count) creates count blank rows in one call. The guard avoids calling it
            // with zero, which the grid rejects, so an empty list leaves an empty grid.
            if (lstFactures.Count > 0)
            {
                this.dgvFactures.Rows.Add(lstFactures.Count);
            }

            // No cell is left selected after the rebuild.
            this.dgvFactures.ClearSelection();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Resets to a new discrepancy. It forgets the current record and puts numero in the text
        /// box: empty for a plain clear, or an unknown number the user typed. It then hides the
        /// header labels, unlocks the branch and ticks, and reloads the candidate list with its
        /// pre-selection.
        /// </summary>
        private void ViderEcran(String numero)
        {
            ecartEnCours = null;
            this.txtNumero.Text = numero;
            // Modified is cleared so the text just set is not treated as user input by
            // txtNumero_Validating.
            this.txtNumero.Modified = false;
            this.label2.Visible = false;
            this.label3.Visible = false;
            this.label4.Visible = false;
            this.lblDate.ResetText();
            this.lblPeriode.ResetText();
            this.lblRecevable.ResetText();
            this.cmbSuccursale.Enabled = true;
            this.EnableStateField(true);
            // ecartEnCours is already null here, so RemplirTbl takes the new-discrepancy path and
            // may enable Save; the check below turns it off when nothing was pre-ticked. isModify
            // is cleared after the reload because pre-ticking is not a user change.
            this.RemplirTbl(true);
            this.isModify = false;
            // Runs after EnableStateField(true), which had enabled it; a new screen has no record
            // to delete.
            this.qitmSupprimer.Enabled = false;

            if (lstFactures.Count(d => d.Selectionner == true) == 0)
            {
                this.qitmEnregistrer.Enabled = false;
            }

            // Focus moves to the number box only on a plain clear. When an unknown number is kept,
            // the caller handles focus and highlighting.
            if (String.IsNullOrWhiteSpace(txtNumero.Text) == true)
            {
                this.txtNumero.Focus();
            }
        }

        /// <summary>
        /// Validates, asks for confirmation, then writes the ticked invoices and returns true. Any
        /// failed check or a No answer returns false without writing anything, and callers use that
        /// to stay on the record or to cancel closing. On success the screen is cleared and
        /// reloaded.
        /// </summary>
        private Boolean Enregistrer()
        {
            #region Validation

            // Commits a checkbox still being edited, so its value is pushed into lstFactures
            // before the ticked rows are counted.
            if (this.dgvFactures.IsCurrentCellDirty == true)
                this.dgvFactures.EndEdit();

            Entites.Parametre.Comptabilite ParAstComptable = new Entites.Parametre.Comptabilite();

            // A typed number must belong to an existing record; otherwise the box is highlighted
            // and saving stops without a message. An empty box means a new record.
            if (String.IsNullOrWhiteSpace(this.txtNumero.Text) == false)
            {
                if (Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetEcartCaisseParNumero(Convert.ToInt32(this.txtNumero.Text.Trim())) == null)
                {
                    this.txtNumero.BackColor = Util.GetCouleurTextbox;
                    this.txtNumero.Focus();
                    this.txtNumero.SelectAll();
                    return false;
                }
            }

            // The period comes from today's date, not from the invoices. A missing or closed
            // period stops the save with an explanation.
            Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);

            String message;

            if (periode == null)
            {
                if (Langue.IsAnglais() == true)
                    message = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else
                    message = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";

                MessageBox.Show(message, "Attention");
                return false;
            }

            // A closed period stops the save, like a missing period.
            if (periode.Fermer == true)
            {
                if (Langue.IsAnglais() == true)
                    message = String.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                else
                    message = String.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());

                MessageBox.Show(message, "Attention");
                return false;
            }

            // At least one ticked row is required.
            if (lstFactures.Count(d => d.Selectionner == true) == 0)
            {
                if (Langue.IsAnglais() == true)
                    message = "You must select at least one balance discrepancy";
                else
                    message = "Vous devez sélectionner au moins un écart de caisse";

                MessageBox.Show(message, "Attention");
                return false;
            }

            if (Langue.IsAnglais() == true)
                message = "Do you want to generate a balance discrepancy";
            else
                message = "Désirez-vous générer un écart de caisse?";

            // Answering No returns false, which callers handle like a failed save.
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return false;

            #endregion

            this.Cursor = Cursors.AppStarting;

            // An empty box gives 0, while a loaded record always uses its own number instead of
            // the text.
            Int32 numero = Convert.ToInt32(String.IsNullOrWhiteSpace(this.txtNumero.Text) ? 0.ToString() : this.txtNumero.Text.Trim());

            if (ecartEnCours != null)
            {
                numero = ecartEnCours.Numero;
            }

            // Ticked invoices are grouped by receivable, and each group gets its own record under
            // the same number, found with GetEcartCaisseParNumero(numero, receivable). For
            // example, ticks on invoices of receivables 3, 3 and 7 give two groups: one with two
            // details and one with one.
            IEnumerable<IGrouping<Int32, Client.EcartCaisse.Detail>> groupFactures = lstFactures.FindAll(f => f.Selectionner == true).GroupBy(f => f.IdRecevable);

            foreach (IGrouping<Int32, Client.EcartCaisse.Detail> lstFactureParRecevable in groupFactures)
            {
                Client.EcartCaisse ecart = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetEcartCaisseParNumero(numero, lstFactureParRecevable.Key);

                // Existing record for this receivable: its period and date move to the current
                // ones, and its old details and ledger lines are deleted before new ones are
                // written. A second save therefore replaces the entries rather than adding to
                // them.
                if (ecart != null)
                {
                    ecart.IdPeriode = periode.IdPeriode;
                    ecart.Date = DateTime.Now;
                    ecart.Update();
                    ecart.DeleteDetailEtGL();
                }
                else
                {
                    // New record for the receivable in the selected branch; both boolean arguments
                    // are true exactly when the ledger impact setting is immediat. Insert must run
                    // before the details are written, because they use ecart.IdEcartCaisse.
                    ecart = new Client.EcartCaisse(0, 0, lstFactureParRecevable.Key, periode.IdPeriode, DateTime.Now, (ParAstComptable.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat), (ParAstComptable.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat), Convert.ToInt32(this.cmbSuccursale.SelectedValue));
                    ecart.Insert();
                }

                // total is the signed sum of the group's discrepancies; for example 0.30 + -0.05 +
                // 1.20 gives 1.45.
                Decimal total = 0;
                foreach (Client.EcartCaisse.Detail facture in lstFactureParRecevable.ToList())
                {
                    // One detail per ticked invoice, storing the invoice id and its discrepancy
                    // under the record.
                    Client.EcartCaisse.Detail detail = new Client.EcartCaisse.Detail(0, ecart.IdEcartCaisse, facture.IdFacture, facture.Ecart);
                    detail.Insert();

                    total = total + facture.Ecart;
                }

                // Each group gets two ledger lines: one on the receivable's accounts-receivable
                // account and one on its rounding account.
                Recevable recevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(lstFactureParRecevable.Key);

                CompteGL compteCaleElect = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(recevable.IdCompteARecevoir);
                CompteGL compteArrondi = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(recevable.IdCompteArrondissement);

                // The receivable line is a credit when total is positive and a debit otherwise;
                // the rounding line below is a debit unless total is negative. For a total of 1.45
                // the receivable is credited and rounding debited; for -2.00 the receivable is
                // debited and rounding credited.
                EcritureComptable.Detail.DebitCredit sens1 = EcritureComptable.Detail.DebitCredit.debit;
                Decimal montant1 = total;

                if (montant1 > 0)
                    sens1 = EcritureComptable.Detail.DebitCredit.credit;

                // SetMontant receives the amount by reference along with the direction and the
                // account category. Whatever value montant1 holds after the call is the one
                // stored.
                MethodesComptabilite.SetMontant(ref montant1, sens1, compteCaleElect.CategorieDuCompte);
                Client.EcartCaisse.GL glCaleElect = new Client.EcartCaisse.GL(0, ecart.IdEcartCaisse, recevable.IdCompteARecevoir, 1, montant1, sens1);
                glCaleElect.Insert();

                EcritureComptable.Detail.DebitCredit sens2 = EcritureComptable.Detail.DebitCredit.debit;
                Decimal montant2 = total;

                if (montant2 < 0)
                    sens2 = EcritureComptable.Detail.DebitCredit.credit;

                MethodesComptabilite.SetMontant(ref montant2, sens2, compteArrondi.CategorieDuCompte);
                Client.EcartCaisse.GL glArrondi = new Client.EcartCaisse.GL(0, ecart.IdEcartCaisse, compteArrondi.IdCompteGL, 2, montant2, sens2);
                glArrondi.Insert();
            }

            // Clearing reloads the candidate list and resets isModify, so the save prompts
            // elsewhere do not fire again for what was just written.
            this.ViderEcran(String.Empty);

            this.Cursor = Cursors.Default;

            return true;
        }

        /// <summary>
        /// true allows deletion and ticking. false disables Supprimer and makes the selection
        /// column read-only, which is how closed or posted records are locked. Callers that want
        /// Supprimer off on a new screen set it after this call.
        /// </summary>
        private void EnableStateField(Boolean state)
        {
            this.qitmSupprimer.Enabled = state;
            this.ColSelectionner.ReadOnly = !state;
        }

        #endregion

        #region Event handlers

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refresh paints the form before the first list load, then the list is filled for the
        /// selected branch or the loaded record.
        /// </summary>
        private void frmEcartDeCaisse_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            this.RemplirTbl(true);
        }

        /// <summary>
        /// Virtual-mode source: each cell value is read from lstFactures at the row index. The
        /// bounds check skips header requests (RowIndex -1) and indexes past the end of the list.
        /// Amounts are formatted as currency in the current culture.
        /// </summary>
        private void dgvFactures_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstFactures.Count)
            {
                Client.EcartCaisse.Detail ecatCaisse = lstFactures[e.RowIndex];

                switch (this.dgvFactures.Columns[e.ColumnIndex].Name)
                {
                    case "ColFacture":
                        e.Value = ecatCaisse.Facture;
                        break;

                    case "ColDate":
                        e.Value = ecatCaisse.DateFacture.ToShortDateString();
                        break;

                    case "ColClient":
                        e.Value = ecatCaisse.Client;
                        break;

                    case "ColTotal":
                        e.Value = ecatCaisse.Total.ToString("C");
                        break;

                    case "ColPaye":
                        e.Value = ecatCaisse.Paye.ToString("C");
                        break;

                    case "ColEcart":
                        e.Value = ecatCaisse.Ecart.ToString("C");
                        break;

                    case "ColSelectionner":
                        e.Value = ecatCaisse.Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// Only the selection column is editable. Its new value is written back to the list item,
        /// marks the screen modified and enables saving; pushes from other columns are ignored.
        /// </summary>
        private void dgvFactures_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstFactures.Count)
            {
                if (this.dgvFactures.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    lstFactures[e.RowIndex].Selectionner = Convert.ToBoolean(e.Value);
                    isModify = true;
                    this.qitmEnregistrer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Left clicks on sortable headers toggle direction: ascending unless the column already
        /// shows ascending, in which case descending. Other columns lose their glyph. The list is
        /// reordered and the rows rebuilt without a reload, so ticks are kept.
        /// </summary>
        private void dgvFactures_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Columns whose SortMode is NotSortable are skipped entirely.
                if (this.dgvFactures.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    Boolean orderByAsc = false;

                    if (this.dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        orderByAsc = true;
                        this.dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        this.dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }

                    foreach (DataGridViewColumn col in this.dgvFactures.Columns)
                    {
                        if (col.Index != e.ColumnIndex)
                        {
                            col.HeaderCell.SortGlyphDirection = SortOrder.None;
                        }
                    }

                    switch (this.dgvFactures.Columns[e.ColumnIndex].Name)
                    {
                        case "ColFacture":
                            if (orderByAsc == true)
                                lstFactures = lstFactures.OrderBy(r => r.Facture).ToList();
                            else
                                lstFactures = lstFactures.OrderByDescending(r => r.Facture).ToList();
                            break;

                        case "ColDate":
                            if (orderByAsc == true)
                                lstFactures = lstFactures.OrderBy(r => r.DateFacture).ToList();
                            else
                                lstFactures = lstFactures.OrderByDescending(r => r.DateFacture).ToList();
                            break;

                        case "ColClient":
                            if (orderByAsc == true)
                                lstFactures = lstFactures.OrderBy(r => r.Client).ToList();
                            else
                                lstFactures = lstFactures.OrderByDescending(r => r.Client).ToList();
                            break;

                        case "ColTotal":
                            if (orderByAsc == true)
                                lstFactures = lstFactures.OrderBy(r => r.Total).ToList();
                            else
                                lstFactures = lstFactures.OrderByDescending(r => r.Total).ToList();
                            break;

                        case "ColPaye":
                            if (orderByAsc == true)
                                lstFactures = lstFactures.OrderBy(r => r.Paye).ToList();
                            else
                                lstFactures = lstFactures.OrderByDescending(r => r.Paye).ToList();
                            break;

                        // Discrepancy sorts by absolute value, as in the initial load, so -3 falls
                        // between 2 and 4.
                        case "ColEcart":
                            if (orderByAsc == true)
                                lstFactures = lstFactures.OrderBy(r => Math.Abs(r.Ecart)).ToList();
                            else
                                lstFactures = lstFactures.OrderByDescending(r => Math.Abs(r.Ecart)).ToList();
                            break;
                    }

                    // Any other column name leaves the order unchanged, but the rows are still
                    // rebuilt from the list.
                    this.RemplirTbl(false);
                }
            }
        }

        /// <summary>
        /// Clicking an invoice number opens its transaction in a modal window. Afterwards the list
        /// is rebuilt from the database, so ticks return to what loading assigns.
        /// </summary>
        private void dgvFactures_CellClick(object sender, DataGridViewCellEventArgs e)
        {
           
            if (e.RowIndex > -1 && e.RowIndex < lstFactures.Count)
            {
                if (this.dgvFactures.Columns[e.ColumnIndex].Name == "ColFacture")
                {
                    var facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(lstFactures[e.RowIndex].IdFacture);
                    frmTransaction2 recherche = new frmTransaction2(facture.IdTransaction);
                    recherche.ShowDialog();
                    RemplirTbl(true);
                }
            }
        }

        /// <summary>
        /// After the settings dialog closes, a new discrepancy's rows are re-ticked against the
        /// threshold read again. The loop only adds ticks and stops at the first row at or above
        /// the threshold, relying on ascending absolute order, so after a header sort by another
        /// column it may stop earlier. A loaded record is left untouched.
        /// </summary>
        private void qitmParametres_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmEcartCaisseParametre parametre = new frmEcartCaisseParametre();
            parametre.ShowDialog();

            if (ecartEnCours == null)
            {
                Entites.Parametre.Comptabilite parComptable = new Entites.Parametre.Comptabilite();
                foreach (Client.EcartCaisse.Detail d in lstFactures)
                {
                    if (Math.Abs(d.Ecart) < parComptable.EcartCaisse)
                    {
                        d.Selectionner = true;
                    }
                    else
                    {
                        break;
                    }
                }

                // Refresh makes the grid request its cell values again, so the new ticks appear.
                this.dgvFactures.Refresh();
            }
        }

        /// <summary>
        /// Offers to save unsaved ticks first. A failed save keeps the screen as it is, while No
        /// discards the ticks and clears.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify == true)
            {
                String message;
                if (Langue.IsAnglais() == true)
                    message = String.Format("Some changes have been made to the current balance discrepancy (# {0}). Do you want to save?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté à l'écart de caisse en cours (# {0}). Désirez-vous enregistrer?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (this.Enregistrer() == false)
                        return;
                }
            }
            this.ViderEcran(String.Empty);
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Enregistrer();
        }

        /// <summary>
        /// Commits a checkbox click at once, so CellValuePushed updates the list and the Save
        /// button without waiting for the cell to lose focus.
        /// </summary>
        private void dgvFactures_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgvFactures.Columns[e.ColumnIndex].Name == "ColSelectionner")
                this.dgvFactures.EndEdit();
        }

        /// <summary>
        /// Central loader for a record number, which runs only when the text was changed. The
        /// navigation and search handlers set Modified and call it with null arguments, so this
        /// method must not use sender or e. It offers to save first; then an empty box clears, a
        /// known number loads and locks per the period and ledger rules, and an unknown one is kept
        /// and highlighted.
        /// </summary>
        private void txtNumero_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.txtNumero.Modified == false)
                return;

            if (isModify == true)
            {
                String message;
                if (Langue.IsAnglais() == true)
                    message = String.Format("Some changes have been made to the current balance discrepancy (# {0}). Do you want to save?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté à l'écart de caisse en cours (# {0}). Désirez-vous enregistrer?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (this.Enregistrer() == false)
                        return;
                }
            }

            if (String.IsNullOrWhiteSpace(this.txtNumero.Text) == true)
            {
                this.ViderEcran(String.Empty);
            }
            else
            {
                // Looks up the record by number without a receivable, the same call Enregistrer
                // uses to validate the box.
                ecartEnCours = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetEcartCaisseParNumero(Convert.ToInt32(this.txtNumero.Text.Trim()));

                if (ecartEnCours != null)
                {
                    this.txtNumero.Text = ecartEnCours.Numero.ToString();
                    Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(ecartEnCours.IdPeriode);
                    Recevable recevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(ecartEnCours.IdRecevable);

                    this.lblDate.Text = ecartEnCours.Date.ToLongDateString();
                    this.lblPeriode.Text = periode.Description;
                    this.lblRecevable.Text = recevable.Description;

                    // The handler is detached while the branch is set, so the change does not
                    // reload the list. RemplirTbl runs once explicitly below, after ecartEnCours
                    // is set, so it takes the existing-record path.
                    this.cmbSuccursale.SelectedIndexChanged -= this.cmbSuccursale_SelectedIndexChanged;
                    this.cmbSuccursale.SelectedValue = ecartEnCours.IdSuccursale;
                    this.cmbSuccursale.SelectedIndexChanged += this.cmbSuccursale_SelectedIndexChanged;

                    this.label2.Visible = true;
                    this.label3.Visible = true;
                    this.label4.Visible = true;
                    this.cmbSuccursale.Enabled = false;

                    this.RemplirTbl(true);
                    // Set after RemplirTbl so the loaded record starts unmodified with saving off.
                    this.qitmEnregistrer.Enabled = false;
                    this.isModify = false;
                    this.qitmSupprimer.Enabled = true;

                    Entites.Parametre.Comptabilite parComptable = new Entites.Parametre.Comptabilite();

                    // Same lock rule as in Chargement: a closed period, or immediate ledger impact
                    // with a posted record, turns ticks and deletion off.
                    if (Entites.Singleton.GetInstance.GetDatabase.GetExercice.PeriodeFerme(ecartEnCours.IdPeriode) == true)
                    {
                        EnableStateField(false);
                    }
                    else if (parComptable.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat && ecartEnCours.InscritGL == true)
                    {
                        EnableStateField(false);
                    }
                    else
                    {
                        EnableStateField(true);
                    }
                }
                else
                {
                    // Unknown number: ViderEcran keeps the typed text and shows new-discrepancy
                    // candidates, and the highlight then flags the number.
                    this.ViderEcran(this.txtNumero.Text.Trim());
                    this.txtNumero.BackColor = Util.GetCouleurTextbox;
                    this.txtNumero.Focus();
                    this.txtNumero.SelectAll();
                }

                // Reset so the same text is not processed again on the next validation.
                this.txtNumero.Modified = false;
            }
        }

        /// <summary>
        /// If the user accepts the save but it fails, the close is cancelled so the ticks are not
        /// lost. Answering No closes without saving.
        /// </summary>
        private void frmEcartCaisse_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify == true)
            {
                String message;
                if (Langue.IsAnglais() == true)
                    message = String.Format("Some changes have been made to the current balance discrepancy (# {0}). Do you want to save?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté à l'écart de caisse en cours (# {0}). Désirez-vous enregistrer?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (this.Enregistrer() == false)
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The first, last, previous and next handlers share one pattern. Each offers to save,
        /// finds the target record, puts its number in the box, marks it modified and runs
        /// txtNumero_Validating to load it. With no result the screen is left unchanged.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify == true)
            {
                String message;
                if (Langue.IsAnglais() == true)
                    message = String.Format("Some changes have been made to the current balance discrepancy (# {0}). Do you want to save?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté à l'écart de caisse en cours (# {0}). Désirez-vous enregistrer?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (this.Enregistrer() == false)
                        return;
                }
            }

            Client.EcartCaisse premierEcartCaisse = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetPremiereEcartCaisse();
            if (premierEcartCaisse != null)
            {
                this.txtNumero.Text = premierEcartCaisse.Numero.ToString();
                this.txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void qitmDernier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify == true)
            {
                String message;
                if (Langue.IsAnglais() == true)
                    message = String.Format("Some changes have been made to the current balance discrepancy (# {0}). Do you want to save?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté à l'écart de caisse en cours (# {0}). Désirez-vous enregistrer?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (this.Enregistrer() == false)
                        return;
                }
            }

            Client.EcartCaisse derniereEcartCaisse = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetDerniereEcartCaisse();
            if (derniereEcartCaisse != null)
            {
                this.txtNumero.Text = derniereEcartCaisse.Numero.ToString();
                this.txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void qitmPrecedent_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify == true)
            {
                String message;
                if (Langue.IsAnglais() == true)
                    message = String.Format("Some changes have been made to the current balance discrepancy (# {0}). Do you want to save?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté à l'écart de caisse en cours (# {0}). Désirez-vous enregistrer?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (this.Enregistrer() == false)
                        return;
                }
            }

            Client.EcartCaisse ecartCaisse = null;

            // Previous needs the current, existing number as its anchor; with an empty box or an
            // unknown number nothing happens.
            if (String.IsNullOrWhiteSpace(this.txtNumero.Text) == true)
                return;

            ecartCaisse = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetEcartCaisseParNumero(Convert.ToInt32(this.txtNumero.Text.Trim()));

            if (ecartCaisse == null)
                return;

            // The neighbour is found from the current record's Numero.
            ecartCaisse = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetPrecedentEcartCaisse(ecartCaisse.Numero);
            
            if (ecartCaisse != null)
            {
                this.txtNumero.Text = ecartCaisse.Numero.ToString();
                this.txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void qitmSuivant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify == true)
            {
                String message;
                if (Langue.IsAnglais() == true)
                    message = String.Format("Some changes have been made to the current balance discrepancy (# {0}). Do you want to save?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté à l'écart de caisse en cours (# {0}). Désirez-vous enregistrer?",
                    ecartEnCours != null ? ecartEnCours.Numero.ToString() : this.txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (this.Enregistrer() == false)
                        return;
                }
            }

            Client.EcartCaisse ecartCaisse = null;

            // Same anchor rule as for previous: an empty or unknown number makes this a no-op.
            if (String.IsNullOrWhiteSpace(this.txtNumero.Text) == true)
                return;

            ecartCaisse = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetEcartCaisseParNumero(Convert.ToInt32(this.txtNumero.Text.Trim()));

            if (ecartCaisse == null)
                return;

            ecartCaisse = Entites.Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetSuivantEcartCaisse(ecartCaisse.Numero);
            
            if (ecartCaisse != null)
            {
                this.txtNumero.Text = ecartCaisse.Numero.ToString();
                this.txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Deletes the loaded record after checks. With immediate ledger impact, a closed period or
        /// a posted record blocks deletion with a message; under other ledger settings neither
        /// check applies here. A confirmed deletion clears the screen.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (ecartEnCours == null)
                return;

            String message;
            Entites.Parametre.Comptabilite parComptable = new Entites.Parametre.Comptabilite();

            // periode may be null, and the check below tests for that before reading Fermer.
            Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(ecartEnCours.IdPeriode);

            if (parComptable.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat && periode != null && periode.Fermer == true)
            {
                if (Langue.IsAnglais() == true)
                    message = String.Format("This period {0} - {1} is closed. You can not delete this balance discrepancy.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                else
                    message = String.Format("Cette période {0} - {1} est fermé. Vous ne pouvez pas supprimer cette ecart de caisse.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());

                MessageBox.Show(message, "Attention");
                return;
            }

            if (parComptable.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat && ecartEnCours.InscritGL == true)
            {
                if (Langue.IsAnglais() == true)
                    message = "This balance discrepancy can not be deleted as it is registered in the ledger";
                else
                    message = "Cette écart de caisse ne peut pas être supprimée car elle est inscrite au grand livre";

                MessageBox.Show(message, "Attention");
                return;
            }

            if (Langue.IsAnglais() == true)
                message = "Do you want to delete this balance discrepancy?";
            else
                message = "Désirez-vous supprimer cette écart de caisse?";


            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            ecartEnCours.Delete();
            this.ViderEcran(String.Empty);
        }
        #endregion

        /// <summary>
        /// Opens a modal search. EcartCaisseSelectionnee stays null when the user picks nothing,
        /// and then the screen is untouched. A chosen record is loaded through
        /// txtNumero_Validating, which also offers to save pending ticks.
        /// </summary>
        private void btnRechercherEcart_Click(object sender, EventArgs e)
        {
            frmRechercheEcartCaisse recherche = new frmRechercheEcartCaisse();
            recherche.ShowDialog();
            if (recherche.EcartCaisseSelectionnee != null)
            {
                this.txtNumero.Text = recherche.EcartCaisseSelectionnee.Numero.ToString();
                this.txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Changing branch rebuilds the list from the database for the new branch, with fresh
        /// pre-ticks on a new discrepancy. The selector is disabled while a record is loaded, and
        /// txtNumero_Validating detaches this handler while it sets the branch.
        /// </summary>
        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTbl(true);
        }

    }
}
