/*
 * Lets the user choose report columns, a sort order and a page orientation for a list of
 * profitability lines, then either shows a print preview or exports the lines to Excel or PDF. The
 * constructor stores its inputs and calls ChargerTraduction and then Chargement, which fills the
 * column checklist from the Profitabilite enum and ticks each entry from the user's saved
 * RapportColonne settings. Every tick change is written back at once by lstBoxColonnes_ItemCheck.
 * The print, Excel and PDF actions all read the ticked columns through ColonnesSelectionnees and
 * order the lines through SortResult, using the shared sortedResult that lblTrierPar_Click
 * updates. In afficherMasquerColonnes mode the form only edits the saved column choices, with the
 * sort, orientation and output controls hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Data;
using System.Diagnostics;
using DevExpress.Spreadsheet;

namespace RENSATIX
{
    public partial class frmProfitabiliteImpression : QRibbonForm
    {
        /// <summary>
        /// Selects the form's mode: impression offers sorting, orientation and output, while
        /// afficherMasquerColonnes only edits which columns are shown, and each mode filters a
        /// different set of columns out of the checklist.
        /// </summary>
        public enum Action { impression, afficherMasquerColonnes }

        /// <summary>
        /// Mode chosen by the caller; read by Chargement to decide which controls and columns
        /// appear.
        /// </summary>
        private Action actionUsager;
        /// <summary>
        /// Source transaction; its TypeTransaction filters the column list and it is passed on to
        /// the printed report.
        /// </summary>
        private Entites.Transaction transaction;
        /// <summary>
        /// Lines to print or export. GenererFichierExcel replaces this field with its sorted copy,
        /// so later actions start from the last Excel or PDF order.
        /// </summary>
        private List<Entites.Transaction.ProfitabiliteDetail> lstDetail;
        /// <summary>
        /// Current sort column and direction, shared by the sort label, the sort dialog and
        /// SortResult; starts as ascending by line number.
        /// </summary>
        private frmTrierPar.SortedResult sortedResult;
        /// <summary>
        /// Passed unchanged to the printed report.
        /// </summary>
        private frmProfitabilite frmProfitabilite;
        /// <summary>
        /// Passed to the report and to ProfitabiliteDetail.GetValue, so it changes the values those
        /// produce.
        /// </summary>
        private bool profitSurProvision;

        /// <summary>
        /// The caller supplies the mode, the transaction, its detail lines, the parent form and the
        /// profit flag; all are kept in fields for the later actions.
        /// </summary>
        public frmProfitabiliteImpression(Action action, Entites.Transaction transaction, List<Entites.Transaction.ProfitabiliteDetail> lstDetail, frmProfitabilite frmProfitabilite, bool profitSurProvision)
        {
            // Must run first so every control exists before the translation and loading steps set
            // their text and visibility.
            InitializeComponent();

            actionUsager = action;
            this.transaction = transaction;
            this.lstDetail = lstDetail;
            this.frmProfitabilite = frmProfitabilite;
            this.profitSurProvision = profitSurProvision;

            // Runs before Chargement because Chargement may replace the form title and label1 for
            // column mode; in the other order the translated defaults would overwrite them.
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Replaces the designer's French captions with English ones when the English language is
        /// active; otherwise the designer text stays.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Print / Export settings";
                qitmFermer.Title = "Close";
                qitmImprimer.Title = "Generate on screen / Print";
                qitmExporterExcel.Title = "Export to Excel";
                qitmExporterPdf.Title = "Export to PDF";
                label2.Text = "Sort by";
                rdnPaysage.Text = "Landscape";
                label1.Text = "Include / Exclude";
            }
        }

        /// <summary>
        /// Sets the default sort, adapts the layout to the mode, builds the checklist rows and
        /// ticks each from the user's saved choices.
        /// </summary>
        private void Chargement()
        {
            // Default sort is ascending by line number, and the label shows the column name
            // followed by the direction text.
            sortedResult = new frmTrierPar.SortedResult(SortOrder.Ascending, Entites.Usager.RapportColonne.Profitabilite.ligne);
            lblTrierPar.Text = Entites.Usager.RapportColonne.ProfitabiliteToString((Entites.Usager.RapportColonne.Profitabilite)sortedResult.Column) + " - " + sortedResult.SortOrderToString();

            // Column mode hides the sort, orientation and output toolbars, leaving only the
            // checklist and the close button.
            if (actionUsager == Action.afficherMasquerColonnes)
            {
                if (Langue.IsAnglais())
                {
                    this.Text = "Show / Hide columns";
                    label1.Text = "Show / Hide";
                }
                else
                {
                    this.Text = "Afficher / Masquer les colonnes";
                    label1.Text = "Afficher / Masquer";
                }

                label2.Visible = false;
                lblTrierPar.Visible = false;
                label4.Visible = false;
                rdnPaysage.Visible = false;
                rdnPortrait.Visible = false;
                qToolBar1.Visible = false;
                qToolBar2.Visible = false;

                // Shrinks the form by 95 pixels to take up the space freed by the hidden top
                // controls.
                this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - 95);
            }

            
            // The table backs the checklist: ID holds the enum value as a number and Description
            // its display text, so each row can be mapped back to a column later.
            var dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            // Rows follow Enum.GetValues order, which becomes the order of the ticked items and
            // therefore of the columns in every report and export.
            foreach (Entites.Usager.RapportColonne.Profitabilite r in Enum.GetValues(typeof(Entites.Usager.RapportColonne.Profitabilite)))
            {
                // Quotes (soumission) leave out the budget, budget variation and all three
                // installation columns.
                if (transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission && ((r == Entites.Usager.RapportColonne.Profitabilite.variationCoutBudget) || (r == Entites.Usager.RapportColonne.Profitabilite.coutBudgetSoumission) || (r == Entites.Usager.RapportColonne.Profitabilite.installationOctroye || r == Entites.Usager.RapportColonne.Profitabilite.installationOctroyeEngage || r == Entites.Usager.RapportColonne.Profitabilite.installationOctroyePaye)))
                {
                    continue;
                }

                // Print mode leaves out the three modified columns (markup, sale price and total).
                if (actionUsager == Action.impression && (r == Entites.Usager.RapportColonne.Profitabilite.majorationModifie || r == Entites.Usager.RapportColonne.Profitabilite.prixDeVenteModifie || r == Entites.Usager.RapportColonne.Profitabilite.prixTotalModifie))
                {
                    continue;
                }

                // Column mode leaves out the two profit columns, so they cannot be shown or hidden
                // from here.
                if (actionUsager == Action.afficherMasquerColonnes && (r == Entites.Usager.RapportColonne.Profitabilite.profit || r == Entites.Usager.RapportColonne.Profitabilite.profitBrute))
                {
                    continue;
                }

                dt.Rows.Add((int)r, Entites.Usager.RapportColonne.ProfitabiliteToString(r));
            }

            // ValueMember and DisplayMember are set after DataSource; the list items are
            // DataRowView objects, which the ID lookups below rely on.
            lstBoxColonnes.DataSource = dt;
            lstBoxColonnes.ValueMember = "ID";
            lstBoxColonnes.DisplayMember = "Description";

            // Loads the current user's saved column choices, one boolean property per column.
            Entites.Usager.RapportColonne colonne = new Entites.Usager.RapportColonne(Auth.Usager.Id);
            // The ItemCheck handler is already attached, so each SetItemChecked that changes a box
            // raises it and writes that same value back through the matching Update method.
            for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
            {
                // Reads the numeric ID from the row and casts it back to the enum value that chose
                // the row.
                Entites.Usager.RapportColonne.Profitabilite d = (Entites.Usager.RapportColonne.Profitabilite)Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[i])["ID"]);
                switch (d)
                {
                    case Entites.Usager.RapportColonne.Profitabilite.coutBudgetSoumission:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteCoutBudgetSoumission);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.coutTotal:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteCoutTotal);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.coutUnitaire:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteCoutUnitaire);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.description:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteDescription);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.escompte:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteEscompte);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.installationOctroye:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteInstallationOctroye);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.installationOctroyeEngage:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteInstallationOctroyeEngage);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.installationOctroyePaye:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteInstallationOctroyePaye);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.ligne:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteLigne);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.majorationModifie:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteMajorationModifie);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.majorationOriginale:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteMajorationOriginale);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.prixDeVente:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabilitePrixVente);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.prixDeVenteModifie:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabilitePrixVenteModifie);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.prixTotalActuel:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabilitePrixTotalActuel);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.prixTotalModifie:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabilitePrixTotalModifie);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.provision:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteProvision);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.quantite:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteQuantite);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.variationCoutBudget:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteVariationCoutBudget);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.profit:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteProfit);
                        break;
                    case Entites.Usager.RapportColonne.Profitabilite.profitBrute:
                        lstBoxColonnes.SetItemChecked(i, colonne.ProfitabiliteProfitBrute);
                        break;
                    // Columns with no saved setting are left unticked.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the ticked columns in list order, minus the cost columns when the user lacks the
        /// VoirCoutProduits permission.
        /// </summary>
        private List<Entites.Usager.RapportColonne.Profitabilite> ColonnesSelectionnees()
        {
            List<Entites.Usager.RapportColonne.Profitabilite> lst = new List<Entites.Usager.RapportColonne.Profitabilite>();

            // CheckedItems keeps the checklist order, so the returned columns follow the enum
            // order used to build it.
            foreach (var checkedItem in lstBoxColonnes.CheckedItems)
            {
                Entites.Usager.RapportColonne.Profitabilite d = (Entites.Usager.RapportColonne.Profitabilite)Convert.ToInt16(((DataRowView)checkedItem)["ID"]);
                // Cost-related columns (budget, total and unit cost, the three installation
                // columns and budget variation) are dropped even if ticked, so users without that
                // permission never get cost figures.
                if (!Auth.Usager.Permissions.VoirCoutProduits && (d == Entites.Usager.RapportColonne.Profitabilite.coutBudgetSoumission || d == Entites.Usager.RapportColonne.Profitabilite.coutTotal || d == Entites.Usager.RapportColonne.Profitabilite.coutUnitaire || d == Entites.Usager.RapportColonne.Profitabilite.installationOctroye || d == Entites.Usager.RapportColonne.Profitabilite.installationOctroyeEngage || d == Entites.Usager.RapportColonne.Profitabilite.installationOctroyePaye || d == Entites.Usager.RapportColonne.Profitabilite.variationCoutBudget))
                {
                    continue;
                }

                lst.Add(d);
            }

            return lst;
        }

        /// <summary>
        /// Reorders the list by the column in sortedResult; ref lets the caller's variable receive
        /// the new list that OrderBy/ToList builds. If Column is not a Profitabilite value, or it
        /// has no case, the list is left as it was.
        /// </summary>
        private void SortResult(ref List<Entites.Transaction.ProfitabiliteDetail> dtls)
        {
            object b = sortedResult.Column;
            if (sortedResult.Column is Entites.Usager.RapportColonne.Profitabilite)
            {
                switch ((Entites.Usager.RapportColonne.Profitabilite)b)
                {
                    case Entites.Usager.RapportColonne.Profitabilite.coutBudgetSoumission:
                        // Each case sorts by the value the column shows; the ascending and
                        // descending branches use the same key. OrderBy is stable, so lines with
                        // equal keys keep their prior order.
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.Budget).ToList(); else dtls = dtls.OrderByDescending(d => d.Budget).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.coutTotal:
                        // Total cost is quantity times (unit cost plus provision); for example 3 ×
                        // (100 + 10) = 330.
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.QteVendue * (d.Cout + d.Provision)).ToList(); else dtls = dtls.OrderByDescending(d => d.QteVendue * (d.Cout + d.Provision)).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.coutUnitaire:
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.Cout).ToList(); else dtls = dtls.OrderByDescending(d => d.Cout).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.description:
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.Description).ToList(); else dtls = dtls.OrderByDescending(d => d.Description).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.escompte:
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.Escompte).ToList(); else dtls = dtls.OrderByDescending(d => d.Escompte).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.installationOctroye:
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.Octroye).ToList(); else dtls = dtls.OrderByDescending(d => d.Octroye).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.installationOctroyeEngage:
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.OctroyeEngage).ToList(); else dtls = dtls.OrderByDescending(d => d.OctroyeEngage).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.installationOctroyePaye:
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.OctroyePaye).ToList(); else dtls = dtls.OrderByDescending(d => d.OctroyePaye).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.ligne:
                        // Lines with no number sort last either way: 9999 puts them after lower
                        // numbers when ascending, and -1 puts them after non-negative numbers when
                        // descending.
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.Ligne ?? 9999).ToList(); else dtls = dtls.OrderByDescending(d => d.Ligne ?? -1).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.majorationOriginale:
                        // Original markup is (price − provision − cost) / cost; for price 150,
                        // provision 10 and cost 100 that is 40 / 100 = 0.4. A zero cost gives 0
                        // instead of dividing by zero.
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.Cout != 0 ? (d.Prix - d.Provision - d.Cout) / d.Cout : 0).ToList(); else dtls = dtls.OrderByDescending(d => d.Cout != 0 ? (d.Prix - d.Provision - d.Cout) / d.Cout : 0).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.prixDeVente:
                        // Sale price is the price less its discount rate: 200 − 200 × 0.1 = 180.
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.Prix - d.Prix * d.Escompte).ToList(); else dtls = dtls.OrderByDescending(d => d.Prix - d.Prix * d.Escompte).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.prixTotalActuel:
                        // Current total is quantity times the discounted price: 3 × 180 = 540.
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.QteVendue * (d.Prix - d.Prix * d.Escompte)).ToList(); else dtls = dtls.OrderByDescending(d => d.QteVendue * (d.Prix - d.Prix * d.Escompte)).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.provision:
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.Provision).ToList(); else dtls = dtls.OrderByDescending(d => d.Provision).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.quantite:
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.QteVendue).ToList(); else dtls = dtls.OrderByDescending(d => d.QteVendue).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.variationCoutBudget:
                        // Variation is the total cost rounded to two decimals, minus the budget,
                        // divided by the budget. A null budget counts as 0, and a zero budget
                        // gives 0: cost 330 with budget 300 gives 30 / 300 = 0.1.
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => { var coutTotal = Math.Round(d.QteVendue * (d.Cout + d.Provision), 2, MidpointRounding.AwayFromZero); var budget = (d.Budget == null ? 0 : (decimal)d.Budget); var variation = coutTotal - budget; return budget != 0 ? variation / budget : 0; }).ToList();
                        else dtls = dtls.OrderByDescending(d => { var coutTotal = Math.Round(d.QteVendue * (d.Cout + d.Provision), 2, MidpointRounding.AwayFromZero); var budget = (d.Budget == null ? 0 : (decimal)d.Budget); var variation = coutTotal - budget; return budget != 0 ? variation / budget : 0; }).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.profit:
                        // Profit is the discounted sales total minus the total cost: 540 − 330 =
                        // 210 in the example above.
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => { var coutTotal = (d.QteVendue * (d.Cout + d.Provision)); var venteTotal = (d.QteVendue * (d.Prix - d.Prix * d.Escompte)); return venteTotal - coutTotal; }).ToList();
                        else dtls = dtls.OrderByDescending(d => { var coutTotal = (d.QteVendue * (d.Cout + d.Provision)); var venteTotal = (d.QteVendue * (d.Prix - d.Prix * d.Escompte)); return venteTotal - coutTotal; }).ToList(); break;
                    case Entites.Usager.RapportColonne.Profitabilite.profitBrute:
                        // Gross margin is (price − provision − cost) / price: 40 / 150 ≈ 0.267 for
                        // the markup example, with 0 when the price is zero.
                        if (sortedResult.SortOrder == SortOrder.Ascending) dtls = dtls.OrderBy(d => d.Prix != 0 ? (d.Prix - d.Provision - d.Cout) / d.Prix : 0).ToList(); else dtls = dtls.OrderByDescending(d => d.Prix != 0 ? (d.Prix - d.Provision - d.Cout) / d.Prix : 0).ToList(); break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a workbook with one header row of column names and then one row per detail line,
        /// updating the progress bar as each cell is written. The Excel and PDF exports both rely
        /// on it.
        /// </summary>
        private Workbook GenererFichierExcel()
        {
            this.Cursor = Cursors.AppStarting;

            List<Entites.Usager.RapportColonne.Profitabilite> tblColonnes = ColonnesSelectionnees();
            // Sorts the field itself, so it is replaced by the sorted list. Unlike printing, empty
            // and group-total lines are not removed here.
            SortResult(ref lstDetail);

            // One step per header cell plus one per data cell; 5 columns and 20 lines give 5 + 20
            // × 5 = 105 steps.
            progressBarControl1.Properties.Maximum = tblColonnes.Count + (lstDetail.Count * tblColonnes.Count);
            progressBarControl1.EditValue = 0;
            progressBarControl1.Visible = true;

            var book = new Workbook();
            // A new workbook already has a first worksheet, and all data goes there.
            Worksheet ws = book.Worksheets[0];

            for (int i = 0; i < tblColonnes.Count; i++)
            {
                ws.Cells[0, i].Value = Entites.Usager.RapportColonne.ProfitabiliteToString(tblColonnes[i]);
                // Header cells take the built-in Heading3 style.
                ws.Cells[0, i].Style = book.Styles[BuiltInStyleId.Heading3];

                progressBarControl1.PerformStep();
                // Update repaints the bar right away because this loop runs on the UI thread.
                progressBarControl1.Update();
            }

            // Data starts on row 1, below the header row 0.
            int rowIndex = 1;
            foreach (var ligne in lstDetail)
            {
                for (int i = 0; i < tblColonnes.Count; i++)
                {
                    // The detail line computes each cell's value for the column, taking the profit
                    // flag into account.
                    ws.Cells[rowIndex, i].SetValue(ligne.GetValue(tblColonnes[i], profitSurProvision));

                    progressBarControl1.PerformStep();
                    progressBarControl1.Update();
                }

                rowIndex++;
            }

            // Sizes every written column, indexes 0 through count − 1, to fit its content.
            ws.Columns.AutoFit(0, tblColonnes.Count - 1);

            progressBarControl1.Visible = false;
            this.Cursor = Cursors.Default;

            return book;
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves a checkbox change straight to the user's stored column settings; nothing is saved
        /// when the form closes.
        /// </summary>
        private void lstBoxColonnes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Entites.Usager.RapportColonne colonne = new Entites.Usager.RapportColonne(Auth.Usager.Id);

            // e.Index gives the row whose check is changing; its ID maps it back to the enum
            // column.
            Entites.Usager.RapportColonne.Profitabilite c = (Entites.Usager.RapportColonne.Profitabilite)Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[e.Index])["ID"]);
            switch (c)
            {
                case Entites.Usager.RapportColonne.Profitabilite.coutBudgetSoumission:
                    // e.NewValue is the state being applied, since ItemCheck fires before the box
                    // changes; Unchecked converts to false and Checked to true.
                    colonne.UpdateProfitabiliteCoutBudgetSoumission(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.coutTotal:
                    colonne.UpdateProfitabiliteCoutTotal(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.coutUnitaire:
                    colonne.UpdateProfitabiliteCoutUnitaire(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.description:
                    colonne.UpdateProfitabiliteDescription(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.escompte:
                    colonne.UpdateProfitabiliteEscompte(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.installationOctroye:
                    colonne.UpdateProfitabiliteInstallationOctroye(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.ligne:
                    colonne.UpdateProfitabiliteLigne(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.majorationModifie:
                    colonne.UpdateProfitabiliteMajorationModifie(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.majorationOriginale:
                    colonne.UpdateProfitabiliteMajorationOriginale(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.prixDeVente:
                    colonne.UpdateProfitabilitePrixVente(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.prixDeVenteModifie:
                    colonne.UpdateProfitabilitePrixVenteModifie(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.prixTotalActuel:
                    colonne.UpdateProfitabilitePrixTotalActuel(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.prixTotalModifie:
                    colonne.UpdateProfitabilitePrixTotalModifie(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.provision:
                    colonne.UpdateProfitabiliteProvision(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.quantite:
                    colonne.UpdateProfitabiliteQuantite(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.variationCoutBudget:
                    colonne.UpdateProfitabiliteVariationCoutBudget(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.installationOctroyeEngage:
                    colonne.UpdateProfitabiliteInstallationOctroyeEngage(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.installationOctroyePaye:
                    colonne.UpdateProfitabiliteInstallationOctroyePaye(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.profit:
                    colonne.UpdateProfitabiliteProfit(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.Profitabilite.profitBrute:
                    colonne.UpdateProfitabiliteProfitBrute(Convert.ToBoolean(e.NewValue));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the print report from a filtered, sorted copy of the lines and shows it in a
        /// preview window.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            
            // GetRange makes a new list, so the removal and sorting below leave the field's list
            // and its order untouched.
            List<Entites.Transaction.ProfitabiliteDetail> dtls = lstDetail.GetRange(0, lstDetail.Count);
            // Empty lines and group totals are left out of the printed report.
            dtls.RemoveAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ligneVide || d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.totalGroupe);
            
            List<Entites.Usager.RapportColonne.Profitabilite> rapportColonne = ColonnesSelectionnees();
            SortResult(ref dtls);

            // Passes the landscape choice as a flag, so the portrait button matters only through
            // being the other option.
            Impression.Client.XtraProfitabilite xtraProfitabilite = new Impression.Client.XtraProfitabilite(transaction, rapportColonne, dtls, frmProfitabilite, profitSurProvision, rdnPaysage.Checked);
            // The document is created before the preview form gets it.
            xtraProfitabilite.CreateDocument();
            frmPrint frmPrint = new frmPrint(xtraProfitabilite);
            // Shown without blocking, so this form stays usable while the preview is open.
            frmPrint.Show();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the sort dialog modally and then reads its result, however the dialog was closed.
        /// </summary>
        private void lblTrierPar_Click(object sender, EventArgs e)
        {
            var frm = new frmTrierPar(sortedResult, typeof(Entites.Usager.RapportColonne.Profitabilite));
            frm.ShowDialog();
            sortedResult = frm.SortedResultUser;

            // Same caption format as set in Chargement: column name, a dash, then the direction.
            lblTrierPar.Text = Entites.Usager.RapportColonne.ProfitabiliteToString((Entites.Usager.RapportColonne.Profitabilite)sortedResult.Column) + " - " + sortedResult.SortOrderToString();
        }

        /// <summary>
        /// Asks for an .xlsx path, builds the workbook, saves it and launches the saved file.
        /// </summary>
        private void qitmExporterExcel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            SaveFileDialog fd = new SaveFileDialog();
            fd.Filter = "Excel Files | *.xlsx";
            // Cancelling returns before any workbook is built, so the sort and progress bar are
            // untouched.
            if (fd.ShowDialog().Equals(DialogResult.Cancel))
            { return; }

            // Built outside the try, so only errors from saving or opening the file are shown in a
            // message box.
            var book = GenererFichierExcel();
            try
            {
                book.SaveDocument(fd.FileName);
                Process.Start(fd.FileName);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur"); }
        }

        /// <summary>
        /// Same flow as the Excel export, but the workbook is written as PDF using the chosen
        /// orientation.
        /// </summary>
        private void qitmExporterPdf_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            SaveFileDialog fd = new SaveFileDialog();
            fd.Filter = "Pdf Files | *.pdf";
            if (fd.ShowDialog().Equals(DialogResult.Cancel))
            { return; }

            var book = GenererFichierExcel();
            try
            {
                // Orientation is applied to the first worksheet's page setup just before the
                // export, since the workbook is built without it.
                book.Worksheets[0].ActiveView.Orientation = rdnPaysage.Checked ? PageOrientation.Landscape : PageOrientation.Portrait;
                book.ExportToPdf(fd.FileName);
                Process.Start(fd.FileName);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur"); }
        }
    }
}
