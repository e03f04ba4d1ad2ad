/*
 * Shows the gaps passed in, one row each, lets the user tick some of them, and on confirmation
 * rewrites each ticked row's cost to its granted amount and logs the change. The constructor
 * builds lstInstallations by querying through the shared MySqlCommand, before the form is shown.
 * The grid runs in virtual mode: it holds only a row count, and CellValueNeeded and
 * CellValuePushed read and write lstInstallations by row index. Sorting replaces the list and
 * refills the grid. The cancel item closes the form with AnnuleFacturation set to true; the other
 * two exits leave it false.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;

namespace RENSATIX
{
    public partial class frmTransactionGestionInstallation : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Identifies the transaction that Confirmer loads once, for its branch, type and id, when
        /// writing tracking and daily entries.
        /// </summary>
        int idTransaction = 0;
        /// <summary>
        /// One entry per gap, in display order: grid row i shows element i, so any reordering of
        /// this list must be followed by RemplirTbl.
        /// </summary>
        private System.Collections.Generic.List<Entites.CommandePoseur.Consultation> lstInstallations;

        /// <summary>
        /// Passed in by the caller and reused for every read and write on this form; the form
        /// neither opens nor disposes it.
        /// </summary>
        MySqlCommand commande;

        /// <summary>
        /// Set to true only by the cancel item just before closing; every other way of closing,
        /// including the window's close box, leaves it false.
        /// </summary>
        public bool AnnuleFacturation = false;

        /// <summary>
        /// InitializeComponent must run before ChargerTraduction and Chargement because both use
        /// the controls and the command it depends on. Chargement queries the database here, so a
        /// database error surfaces while the form is being built, not when it is shown.
        /// </summary>
        public frmTransactionGestionInstallation(MySqlCommand commande, int idTransac, System.Collections.Generic.List<Methodes.stGestionInstallation> lstEcarts, bool factureEnEntier)
        {
            InitializeComponent();
            this.commande = commande;
            idTransaction = idTransac;

            ChargerTraduction();

            Chargement(lstEcarts);

            // Hides the cancel item, leaving only the "do nothing" and "confirm" items as exits.
            if (factureEnEntier)
                qitmAnnuler.Visible = false;
        }

        /// <summary>
        /// Builds one Consultation per gap. When the gap carries a positive IdInstallationDetaille,
        /// values come from that detailed installation; otherwise they come from the transaction
        /// line itself. Both branches read the granted amount, the paid amount and the granted
        /// quantity through GetCommandePoseur.
        /// </summary>
        private void Chargement(System.Collections.Generic.List<Methodes.stGestionInstallation> lstEcarts)
        {

            lstInstallations = new System.Collections.Generic.List<Entites.CommandePoseur.Consultation>();

            foreach (Methodes.stGestionInstallation ecart in lstEcarts)
            {
                // The line is always loaded. The detailed branch still needs it for its line
                // number and as a fallback unit of measure.
                Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, ecart.IdLigneTransaction);
                Entites.Transaction.InstallationDetaille insDetaille = null;

                // A null, zero or negative id means the gap concerns the whole line, so
                // insDetaille stays null and the else branch below is taken.
                if (ecart.IdInstallationDetaille != null && ecart.IdInstallationDetaille > 0)
                    insDetaille = Entites.Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetInstallationDetaille(commande, ecart.IdInstallationDetaille.Value);

                Entites.Mesure mUniteMesure = null;
                // The detailed installation's unit takes precedence over the line's unit. If
                // neither is set or found in LstMesures, UM stays an empty string and quantities
                // show with no unit.
                if (insDetaille != null && insDetaille.IdUniteMesure != null)
                    mUniteMesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == insDetaille.IdUniteMesure);
                else if (dtlTransac.IdUniteMesure != null)
                    mUniteMesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.Value);

                string UM = string.Empty;
                if (mUniteMesure != null)
                    UM = mUniteMesure.Code;

                Entites.CommandePoseur.Consultation ins = new Entites.CommandePoseur.Consultation();
                if (insDetaille != null)
                {
                    Entites.Produit installation = null;
                    if (insDetaille.IdProduit != null && insDetaille.IdProduit > 0)
                        installation = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, insDetaille.IdProduit.Value);
                    ins.Code = installation != null ? installation.numero : string.Empty;
                    ins.Installation = insDetaille.Description;
                    ins.Cout = insDetaille.Cout;
                    // A positive value here is what later sends Confirmer into its
                    // detailed-installation branch.
                    ins.IdInstallationDetaille = ecart.IdInstallationDetaille.Value;
                    ins.IdLigneTransaction = insDetaille.IdLigneTransaction;
                    ins.Ligne = string.Format("{0}.{1}", dtlTransac.Ligne, insDetaille.Ordre);
                    ins.Octroye = Entites.Singleton.GetInstance.GetDatabase2.GetCommandePoseur.GetOctroyeParInstallationDetaille(commande, insDetaille.IdInsDetaille);
                    ins.Paye = Entites.Singleton.GetInstance.GetDatabase2.GetCommandePoseur.GetPayeParDetail(commande, insDetaille.IdInsDetaille, insDetaille.IdLigneTransaction);
                    // Hours granted are added to the granted quantity, so 2 units plus 1.5 hours
                    // show as 3.50.
                    ins.QteOctroyee = Entites.Singleton.GetInstance.GetDatabase2.GetCommandePoseur.GetQteOctroyeParInstallationDetaille(commande, insDetaille.IdInsDetaille);
                    ins.QteOctroyee += Entites.Singleton.GetInstance.GetDatabase2.GetCommandePoseur.GetHeureOctroyeParInstallationDetaille(commande, insDetaille.IdInsDetaille);
                    ins.Quantite = insDetaille.Quantite;
                    ins.UM = UM;
                }
                else
                {
                    Entites.Produit produitDetail = null;
                    if (dtlTransac.IdProduit != null && dtlTransac.IdProduit > 0)
                        produitDetail = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlTransac.IdProduit.Value);
                    ins.Code = produitDetail != null ? produitDetail.numero : string.Empty;
                    ins.Installation = dtlTransac.Description;
                    ins.Cout = dtlTransac.Cout.HasValue ? dtlTransac.Cout.Value : 0;
                    // Zero marks a line-level entry; Confirmer tests IdInstallationDetaille > 0 to
                    // pick its branch.
                    ins.IdInstallationDetaille = 0;
                    ins.IdLigneTransaction = dtlTransac.IdLigneTransaction;
                    ins.Ligne = dtlTransac.Ligne.ToString();
                    ins.Octroye = Entites.Singleton.GetInstance.GetDatabase2.GetCommandePoseur.GetOctroyeParTransactionDetail(commande, dtlTransac.IdLigneTransaction, 0);
                    ins.Paye = Entites.Singleton.GetInstance.GetDatabase2.GetCommandePoseur.GetPayeParDetail(commande, null, dtlTransac.IdLigneTransaction);
                    ins.QteOctroyee = Entites.Singleton.GetInstance.GetDatabase2.GetCommandePoseur.GetQteOctroyeParTransactionDetail(commande, dtlTransac.IdLigneTransaction);
                    ins.QteOctroyee += Entites.Singleton.GetInstance.GetDatabase2.GetCommandePoseur.GetHeureOctroyeParTransactionDetail(commande, dtlTransac.IdLigneTransaction);
                    // A missing sold quantity or cost is taken as 0, so Total and Difference are
                    // computed from zero for that row.
                    ins.Quantite = dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0;
                    ins.UM = UM;
                }
                lstInstallations.Add(ins);
            }
        }

        /// <summary>
        /// Replaces the French designer texts with English ones when Langue.IsAnglais is true;
        /// otherwise the designer texts stay as they are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Installations management";
                qitmAnnuler.Title = "Cancel invoice";
                qitmNeRienFaire.Title = "Do not change anything";
                qitmConfirmer.Title = "Edit selected costs";
                label1.Text = "The cost of your subsequent installations does not correspond to the total allocated in your installations management.\nDo you want to change the costs so that they reflect what you have granted?";
                ColLigne.HeaderText = "Line";
                ColQteVendue.HeaderText = "Sold Qty";
                ColCoutUnitaire.HeaderText = "Unit cost";
                ColQteOctroye.HeaderText = "Granted Qty";
                ColOctroye.HeaderText = "Granted";
                ColDifference.HeaderText = "Difference";
                ColPayeAuFS.HeaderText = "Paid to S.P.";
            }
        }

        /// <summary>
        /// Clears the rows and adds Count empty rows; in virtual mode the grid then asks
        /// CellValueNeeded for each visible cell's value. The Count check is needed because
        /// Rows.Add(int) throws when given a count below 1. ClearSelection keeps any row from
        /// appearing selected after a fill.
        /// </summary>
        private void RemplirTbl()
        {
            this.Cursor = Cursors.AppStarting;
            dgvInstallations.Rows.Clear();
            if (lstInstallations.Count > 0)
                dgvInstallations.Rows.Add(lstInstallations.Count);
            dgvInstallations.ClearSelection();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets the flag first so that it is already true when the form closes.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            AnnuleFacturation = true;
            this.Close();
        }

        /// <summary>
        /// Repaints the form first, then fills the grid, so the window appears before the rows are
        /// drawn.
        /// </summary>
        private void frmTransactionGestionInstallation_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl();
        }

        /// <summary>
        /// Maps the requested column, by name, to a formatted value from the matching list entry.
        /// The index check skips header requests and any index outside the list.
        /// </summary>
        private void dgvInstallations_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count)
            {
                Entites.CommandePoseur.Consultation consultation = lstInstallations[e.RowIndex];
                switch (dgvInstallations.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        e.Value = consultation.Ligne;
                        break;
                    case "ColCode":
                        e.Value = consultation.Code;
                        break;
                    case "ColInstallation":
                        e.Value = consultation.Installation;
                        break;
                    case "ColQteVendue":
                        e.Value = string.Format("{0} {1}", consultation.Quantite.ToString("N2"), consultation.UM);
                        break;
                    case "ColCoutUnitaire":
                        e.Value = consultation.Cout.ToString("C");
                        break;
                    case "ColTotal":
                        // The total is rounded to cents with midpoints away from zero: 3 × 12.345
                        // = 37.035 gives 37.04, which is then formatted as currency in the current
                        // culture.
                        e.Value = (Math.Round(consultation.Quantite * consultation.Cout, 2, MidpointRounding.AwayFromZero)).ToString("C");
                        break;
                    case "ColQteOctroye":
                        e.Value = string.Format("{0} {1}", consultation.QteOctroyee.ToString("N2"), consultation.UM);
                        break;
                    case "ColOctroye":
                        e.Value = (consultation.Octroye).ToString("C");
                        break;
                    case "ColDifference":
                        // Uses the same rounded total minus the granted amount: with a total of
                        // 37.04 and 30.00 granted, this shows 7.04. A negative result means more
                        // was granted than the line costs.
                        e.Value = (Math.Round(consultation.Quantite * consultation.Cout, 2, MidpointRounding.AwayFromZero) - consultation.Octroye).ToString("C");
                        break;
                    case "ColPayeAuFS":
                        e.Value = consultation.Paye.ToString("C");
                        break;
                    case "ColSelectionner":
                        e.Value = consultation.Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// Closing without changes requires the "ModifierCoutTransportBV" authorization. When it is
        /// refused, the form stays open and the user must choose another item.
        /// </summary>
        private void qitmNeRienFaire_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (!frmAutorisation.Autoriser("ModifierCoutTransportBV", string.Empty))
                return;

            this.Close();
        }

        /// <summary>
        /// Only the selection column is editable, so it is the only column written back. Ticking a
        /// row is refused with a message when its granted amount is below its paid amount: with 80
        /// granted and 100 paid, the box stays unticked. Unticking is always accepted.
        /// </summary>
        private void dgvInstallations_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count)
            {
                if (dgvInstallations.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    bool select = Convert.ToBoolean(e.Value);
                    if (select && lstInstallations[e.RowIndex].Octroye < lstInstallations[e.RowIndex].Paye)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "The cost can not be less than the amount paid to the service provider";
                        else
                            message = "Le coûtant ne peut pas être inférieur au montant payé au fournisseur de service";
                        MessageBox.Show(message, "Attention");
                        select = false;
                    }
                    lstInstallations[e.RowIndex].Selectionner = select;
                }
            }
        }

        /// <summary>
        /// EndEdit commits the checkbox as soon as it is clicked, so CellValuePushed runs right
        /// away rather than only when the current cell changes.
        /// </summary>
        private void dgvInstallations_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count)
            {
                if (dgvInstallations.Columns[e.ColumnIndex].Name == "ColSelectionner")
                    dgvInstallations.EndEdit();
            }
        }

        /// <summary>
        /// Sorts lstInstallations by the clicked column on a left click. Columns whose SortMode is
        /// NotSortable are ignored. The switch has no case for the selection column, so a click on
        /// it would only refill the grid.
        /// </summary>
        private void dgvInstallations_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvInstallations.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool ascending = false;
                // A column that shows no glyph or a descending glyph sorts ascending; one that
                // already shows ascending sorts descending. The glyph on every other column is
                // then cleared.
                if (dgvInstallations.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvInstallations.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvInstallations.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                foreach (DataGridViewColumn col in dgvInstallations.Columns)
                {
                    if (col.Index != e.ColumnIndex)
                    {
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }
                // Each case builds a new list with OrderBy and ToList. The Selectionner flags
                // travel with their entries, so the ticks follow their rows through the sort.
                switch (dgvInstallations.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        if (ascending)
                            lstInstallations = lstInstallations.OrderBy(r => r.Ligne).ToList();
                        else
                            lstInstallations = lstInstallations.OrderByDescending(r => r.Ligne).ToList();
                        break;
                    case "ColCode":
                        if (ascending)
                            lstInstallations = lstInstallations.OrderBy(r => r.Code).ToList();
                        else
                            lstInstallations = lstInstallations.OrderByDescending(r => r.Code).ToList();
                        break;
                    case "ColInstallation":
                        if (ascending)
                            lstInstallations = lstInstallations.OrderBy(r => r.Installation).ToList();
                        else
                            lstInstallations = lstInstallations.OrderByDescending(r => r.Installation).ToList();
                        break;
                    case "ColQteVendue":
                        if (ascending)
                            lstInstallations = lstInstallations.OrderBy(r => r.Quantite).ToList();
                        else
                            lstInstallations = lstInstallations.OrderByDescending(r => r.Quantite).ToList();
                        break;
                    case "ColCoutUnitaire":
                        if (ascending)
                            lstInstallations = lstInstallations.OrderBy(r => r.Cout).ToList();
                        else
                            lstInstallations = lstInstallations.OrderByDescending(r => r.Cout).ToList();
                        break;
                    case "ColTotal":
                        if (ascending)
                            lstInstallations = lstInstallations.OrderBy(r => Math.Round(r.Quantite * r.Cout, 2, MidpointRounding.AwayFromZero)).ToList();
                        else
                            lstInstallations = lstInstallations.OrderByDescending(r => Math.Round(r.Quantite * r.Cout, 2, MidpointRounding.AwayFromZero)).ToList();
                        break;
                    case "ColQteOctroye":
                        if (ascending)
                            lstInstallations = lstInstallations.OrderBy(r => r.QteOctroyee).ToList();
                        else
                            lstInstallations = lstInstallations.OrderByDescending(r => r.QteOctroyee).ToList();
                        break;
                    case "ColOctroye":
                        if (ascending)
                            lstInstallations = lstInstallations.OrderBy(r => r.Octroye).ToList();
                        else
                            lstInstallations = lstInstallations.OrderByDescending(r => r.Octroye).ToList();
                        break;
                    case "ColDifference":
                        if (ascending)
                            lstInstallations = lstInstallations.OrderBy(r => Math.Round(r.Quantite * r.Cout, 2, MidpointRounding.AwayFromZero) - r.Octroye).ToList();
                        else
                            lstInstallations = lstInstallations.OrderByDescending(r => Math.Round(r.Quantite * r.Cout, 2, MidpointRounding.AwayFromZero) - r.Octroye).ToList();
                        break;
                    case "ColPayeAuFS":
                        if (ascending)
                            lstInstallations = lstInstallations.OrderBy(r => r.Paye).ToList();
                        else
                            lstInstallations = lstInstallations.OrderByDescending(r => r.Paye).ToList();
                        break;
                }
                // Refilling is needed so that row indexes line up with the new order of the list.
                RemplirTbl();
            }
        }

        /// <summary>
        /// Replaces the empty header of the selection column with image 0 of imgColumnHeader. The
        /// image is centred horizontally and placed 7 pixels above the header's vertical middle.
        /// For example, with a 30-pixel cell and a 16-pixel image the offset is 7; with a 24-pixel
        /// header the image is drawn 5 pixels below the cell's top.
        /// </summary>
        private void dgvInstallations_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvInstallations.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);

                Point point = e.CellBounds.Location;

                var ofsetX = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                point.X += ofsetX;

                var checkboxHeight = dgvInstallations.Columns["ColSelectionner"].HeaderCell.Size.Height / 2;

                point.Y += (checkboxHeight - 7);

                imgColumnHeader.Draw(e.Graphics, point, 0);
                // Marking the event handled stops the grid from painting its default header over
                // the image.
                e.Handled = true;
            }
        }

        /// <summary>
        /// A double-click on any column header ticks or unticks every row. The target state is the
        /// opposite of the first entry's flag. Each row that cannot be ticked because its granted
        /// amount is below its paid amount shows its own message and stays unticked. Refresh then
        /// repaints the grid, which reads the new flags through CellValueNeeded.
        /// </summary>
        private void dgvInstallations_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && lstInstallations != null)
            {
                if (lstInstallations.Count > 0)
                {
                    bool state = !lstInstallations[0].Selectionner;
                    lstInstallations.ForEach(delegate (Entites.CommandePoseur.Consultation ins)
                    {
                        if (state && ins.Octroye < ins.Paye)
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "The cost can not be less than the amount paid to the service provider";
                            else
                                message = "Le coûtant ne peut pas être inférieur au montant payé au fournisseur de service";
                            MessageBox.Show(message, "Attention");
                            ins.Selectionner = false;
                        }
                        else
                            ins.Selectionner = state;
                    });
                    dgvInstallations.Refresh();
                }
            }
        }

        /// <summary>
        /// Commits any pending checkbox edit so the last click is counted. The user must then have
        /// at least one ticked row, the "ModifierCoutTransportBV" authorization and a Yes answer.
        /// Each ticked row then has its cost set to the granted amount, and the change in the line
        /// total is recorded.
        /// </summary>
        private void qitmConfirmer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Used as the new sold quantity when a line with a quantity other than 1 is collapsed
            // in the line-level branch.
            int quantiteGlobalOctroye = 1;
            if (dgvInstallations.IsCurrentCellDirty)
                dgvInstallations.EndEdit();

            string message;
            if (lstInstallations.Count(ins => ins.Selectionner) <= 0)
            {
                if (Langue.IsAnglais())
                    message = "You must select at least one installation";
                else
                    message = "Vous devez sélectionner au moins une installation";
                MessageBox.Show(message, "Attention");
                return;
            }

            if (!frmAutorisation.Autoriser("ModifierCoutTransportBV", string.Empty))
                return;

            if (Langue.IsAnglais())
                message = "Do you want to proceed with the selected installations?";
            else
                message = "Désirez-vous procéder avec les installations sélectionnées?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            this.Cursor = Cursors.AppStarting;
            Entites.Transaction transac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, idTransaction);
            foreach (Entites.CommandePoseur.Consultation ins in lstInstallations.FindAll(ins => ins.Selectionner))
            {
                // Repeats the paid-amount rule checked when ticking; a row that fails it is
                // skipped without any message.
                if (ins.Octroye >= ins.Paye)
                {
                    Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, ins.IdLigneTransaction);
                    // In this branch the old total is taken from the transaction line, not from
                    // the detailed installation, because UpdatePrixDePose below rewrites the line.
                    // The tracking entry then records how the line's total changed.
                    if (ins.IdInstallationDetaille > 0)
                    {
                        decimal quantiteVendue = dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0;
                        decimal totalNotreCote = Math.Round(quantiteVendue * (dtlTransac.Cout.HasValue ? dtlTransac.Cout.Value : 0), 2, MidpointRounding.AwayFromZero);

                        Entites.Transaction.InstallationDetaille insDetaille = Entites.Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetInstallationDetaille(commande, ins.IdInstallationDetaille);
                        // When the quantity is 1, only the cost changes. Otherwise the detailed
                        // installation is collapsed to a quantity of 1, with the granted amount as
                        // its cost and the former extended price as its price, so the selling
                        // total is kept. For example, 4 at a price of 25 becomes 1 at 100.
                        if (insDetaille.Quantite == 1)
                        {
                            insDetaille.Cout = ins.Octroye;
                            insDetaille.UpdateCout(commande);
                        }
                        else
                        {
                            decimal prix = Math.Round(insDetaille.Quantite * (insDetaille.Prix.HasValue ? insDetaille.Prix.Value : 0), 2, MidpointRounding.AwayFromZero);
                            insDetaille.Quantite = 1;
                            insDetaille.Cout = ins.Octroye;
                            insDetaille.Prix = prix;
                            insDetaille.Update(commande);
                        }

                        // Called after the detailed installation is saved; the line is then
                        // reloaded so its new quantity and cost can be read.
                        Methodes.UpdatePrixDePose(commande, transac, ins.IdLigneTransaction);

                        dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, ins.IdLigneTransaction);
                        quantiteVendue = dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0;
                        decimal totalNotreCoteModifie = Math.Round(quantiteVendue * (dtlTransac.Cout.HasValue ? dtlTransac.Cout.Value : 0), 2, MidpointRounding.AwayFromZero);
                        Entites.SuiviTransaction.Detail suivi = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction
                            , Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.changementCout, transac.IdSuccursale, transac.IdTransaction, commande);
                        // Records the new line total minus the old one: if 3 × 40 = 120 becomes
                        // 150, this stores 30.
                        suivi.ValeurModifie = totalNotreCoteModifie - totalNotreCote;
                        suivi.Insert2(commande);
                        // Daily entries are written for every transaction type except soumission;
                        // the tracking entry above is written for all types.
                        if (transac.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission)
                        {
                            Entites.Transaction.DuJour jour = new Entites.Transaction.DuJour(0, transac.IdTransaction, DateTime.Now, totalNotreCoteModifie - totalNotreCote, 0
                                , transac.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.modificationCout, transac.IdSuccursale);
                            jour.Insert2(commande, null, null);
                        }
                    }
                    else
                    {
                        // The line-level branch applies the same collapse to the transaction line
                        // itself. After the update, the new total always equals the granted
                        // amount, because the quantity ends at 1 either way.
                        decimal quantiteVendue = dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0;
                        decimal totalNotreCote = Math.Round(quantiteVendue * (dtlTransac.Cout.HasValue ? dtlTransac.Cout.Value : 0), 2, MidpointRounding.AwayFromZero);

                        if (quantiteVendue == 1)
                        {
                            dtlTransac.Cout = ins.Octroye;
                            dtlTransac.UpdateCout(commande);
                        }
                        else
                        {
                            decimal prix = Math.Round(quantiteVendue * (dtlTransac.Prix.HasValue ? dtlTransac.Prix.Value : 0), 2, MidpointRounding.AwayFromZero);
                            dtlTransac.QteVendue = quantiteGlobalOctroye;
                            dtlTransac.Cout = ins.Octroye;
                            dtlTransac.Prix = prix;
                            dtlTransac.Update2(commande, null, null);
                        }

                        Entites.SuiviTransaction.Detail suivi = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction
                            , Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.changementCout, transac.IdSuccursale, transac.IdTransaction, commande);
                        // Stores the granted amount minus the old total: a line of 2 × 45 = 90
                        // with 100 granted stores 10.
                        suivi.ValeurModifie = ins.Octroye - totalNotreCote;
                        suivi.Insert2(commande);
                        if (transac.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission)
                        {
                            Entites.Transaction.DuJour jour = new Entites.Transaction.DuJour(0, transac.IdTransaction, DateTime.Now, ins.Octroye - totalNotreCote, 0
                                , transac.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.modificationCout, transac.IdSuccursale);
                            jour.Insert2(commande, null, null);
                        }
                    }
                }
            }

            // Closes after all writes are done; AnnuleFacturation is left false on this path.
            this.Cursor = Cursors.Default;
            this.Close();
        }

    }
}
