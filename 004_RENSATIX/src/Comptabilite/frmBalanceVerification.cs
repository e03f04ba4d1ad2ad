/*
 * Shows a trial balance for a chosen fiscal year or period, optionally beside a comparative year
 * or period, plus a detail tab for one account. Both grids run in virtual mode and read lstBalance
 * and lstDetail by row index on demand. Choosing a year or period calls RemplirTbl, which loads
 * balances on the UI thread and then gives a shallow copy to Tsk_GrandLivre on a pool thread. That
 * task merges comparative figures, adjusts the IdCompteBNR account and appends a total row; every
 * UI update is posted back and dropped unless its copy is still copieTache. Clicking an amount
 * saves the selections in the periode/exercice fields and opens the detail tab, and leaving that
 * tab restores them. A separate button compares each account of the external ledger read through
 * Data.acombax with the local entries and writes the differences to an XML file.
 */
using WELMEVEX.Acomba.PocoContext;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

namespace RENSATIX.Comptabilite
{
    public partial class frmBalanceVerification : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Rows of the summary grid, read by index in dgvGrandLivre_CellValueNeeded, so the grid's
        /// row count must match its count. After a load it holds account rows only. Tsk_GrandLivre
        /// later appends the one row whose TypeDeLigne is autre, and the sort, click and report
        /// code set that row apart from the accounts.
        /// </summary>
        private List<CompteGL.AffBalance> lstBalance;
        /// <summary>
        /// Rows of the detail grid for the account whose id is in lblDescriptionCompte.Tag:
        /// database entries followed by the rows RemplirTblDetail builds and marks autre. The
        /// detail sort and the report remove those autre rows, and RemplirTblDetail rebuilds them.
        /// </summary>
        private List<CompteGL.AffBalance.Detail> lstDetail;
        /// <summary>
        /// Every general-ledger account, assigned only in Chargement. GetCompte resolves each
        /// balance row to its account through this list for numbers, descriptions, categories and
        /// sorting. It is not reloaded while the form stays open.
        /// </summary>
        private List<CompteGL> lstComptes;
        /// <summary>
        /// Active currencies. With more than one, the currency column is shown and rows outside the
        /// default currency get an ISO code.
        /// </summary>
        private List<Devise> devisesActives;
        /// <summary>
        /// Selection saved by an amount click that opens the detail tab, together with
        /// periodeComparative, exercice and exerciceComparative.
        /// customTabCtrl1_SelectedIndexChanging writes these back into the combo boxes when the
        /// summary tab returns, then sets them to null. periode is tested before exercice.
        /// </summary>
        private int? periode = null;
        private int? periodeComparative = null;
        private int? exercice = null;
        private int? exerciceComparative = null;
        /// <summary>
        /// Bold font for total and balance rows, built once in Chargement and shared by both
        /// CellFormatting handlers.
        /// </summary>
        private Font bFont;
        /// <summary>
        /// Latest external comparison task, which includes its continuation.
        /// qitmBalanceAcombaX_MenuItemActivated returns early while this task is still waiting.
        /// </summary>
        private Task task;
        /// <summary>
        /// The copy handed to the latest totals task. Updates from older tasks are dropped.
        /// </summary>
        private List<CompteGL.AffBalance> copieTache;
        /// <summary>
        /// Set when the form closes. The comparison loop checks it after each account and returns.
        /// Tsk_GrandLivre does not read it.
        /// </summary>
        private bool canceled;

        #region Constructeur & chargement
        /// <summary>
        /// idPeriode above 0 preselects that period. Otherwise the fiscal year containing today is
        /// chosen, or the newest year when none contains today.
        /// </summary>
        public frmBalanceVerification(int idPeriode = 0)
        {
            InitializeComponent();

            ChargerTraduction();
            // Chargement ends by preselecting a combo value, which fires its handler and loads the
            // summary. The handle does not exist yet, so RemplirTbl starts no totals task;
            // frmBalanceVerification_Shown starts it.
            Chargement(idPeriode);
        }

        private void ChargerTraduction()
        {
            // The designer holds the French texts, and only the English case overwrites them.
            // Headers not listed here keep their designer text.
            if (Langue.IsAnglais())
            {
                Text = "Trial Balance";

                qitmQuitter.Title = "Close";
                qitmConsulter.Title = "Generate on screen / print";
                qitmBalanceAcombaX.Title = "AcombaX Trial Balance";

                label1.Text = "Period";
                label2.Text = "Exercise";

                label3.Text = "Comparative";
                label5.Text = "Period";
                label4.Text = "Exercise";

                tabSommaire.Text = "Trial balance";
                tabDetail.Text = "Detailed";

                ColNumeroCompteSommaire.HeaderText = "Account number";
                ColCompteSommaire.HeaderText = "Account";
                ColDebitSommaire.HeaderText = "Debit";
                ColCréditSommaire.HeaderText = "Credit";

                ColDifference.HeaderText = "Difference";
                ColDebitComparatif.HeaderText = "Debit";
                ColCreditComparatif.HeaderText = "Credit";
                ColDeviseSommaire.HeaderText = "Currency";

                ColTypeTransactionDetail.HeaderText = "Transaction type";
                ColNumeroTransactionDetail.HeaderText = "Number";
                ColDebitDetail.HeaderText = "Debit";
                ColCreditDetail.HeaderText = "Credit";
                ColDevise.HeaderText = "Currency";

                label6.Text = "Until";
                chkAfficherCompteZero.Text = "Show accounts without entries";
            }
        }

        private void Chargement(int idPeriode)
        {
            EvenementControle controle = new EvenementControle(this);
            controle.ActiverEntree(new Control[] { cmbExercice, cmbPeriode, dtpDate.txtDate, cmbExerciceComparatif, cmbPeriodeComparatif });

            // Read once. The zero-balance option and every account lookup use this snapshot.
            lstComptes = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            bFont = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold);

            // Setting today's date and then clearing the text leaves the cutoff field blank.
            // RemplirTbl treats blank text as having no cutoff.
            dtpDate.Date = DateTime.Now;
            dtpDate.txtDate.ResetText();

            devisesActives = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();

            // With a single currency, the currency column stays hidden as set in the designer.
            if (devisesActives.Count > 1)
            {
                ColDeviseSommaire.Visible = true;
            }

            // Liste des périodes
            List<Exercice.Periode> lstPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriodePlusExercice();

            // Periods are listed together with their fiscal year. Binding a DataSource selects the
            // first item, so SelectedIndex is reset to -1 right after to leave nothing chosen.
            cmbPeriode.ValueMember = "IdPeriode";
            cmbPeriode.DisplayMember = "DescriptionPlusExerciceToString";
            cmbPeriode.DataSource = lstPeriode;
            cmbPeriode.SelectedIndex = -1;

            // Liste des exercices
            List<Exercice> lstExercice = Singleton.GetInstance.GetDatabase.GetExercice.GetLstExercice().OrderByDescending(e => e.Fin.Date).ToList();

            // Years are sorted newest first by end date, so index 0 is the most recent year, which
            // the fallback below picks.
            cmbExercice.ValueMember = "IdExercice";
            cmbExercice.DisplayMember = "Description";
            cmbExercice.DataSource = lstExercice;
            cmbExercice.SelectedIndex = -1;

            // The selection handlers are attached only after both lists are bound and cleared, so
            // binding does not trigger a load. The preselection below then fires the matching
            // handler.
            cmbExercice.SelectedIndexChanged += cmbExercice_SelectedIndexChanged;
            cmbPeriode.SelectedIndexChanged += cmbPeriode_SelectedIndexChanged;

            if (idPeriode > 0)
                cmbPeriode.SelectedValue = idPeriode;
            else
            {
                // When no year contains today, GetExerciceParDate's result is null, and the newest
                // year is chosen. With an empty list nothing is selected and the grid stays empty.
                Exercice exerciceEnCours = Singleton.GetInstance.GetDatabase.GetExercice.GetExerciceParDate(DateTime.Now);

                if (exerciceEnCours != null)
                    cmbExercice.SelectedValue = exerciceEnCours.IdExercice;
                else if (cmbExercice.Items.Count > 0)
                    cmbExercice.SelectedIndex = 0;
            }

            // Reloads the open tab when the cutoff field reports a valid date.
            dtpDate.DateValide += dtpDate_DateValide;
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// With loadFromDB true, reloads lstBalance and the comparative list from the database and
        /// starts the totals task. With false, only rebuilds the grid rows from lstBalance as it
        /// stands, which is how the sort handler uses it. The grid is virtual, so adding N empty
        /// rows is enough, and CellValueNeeded supplies their values.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;
            List<CompteGL.AffBalance> lstComparatif = new List<CompteGL.AffBalance>();
            // The current row index is kept, so a reload or a sort keeps the same position
            // selected and scrolled into view when that index still exists.
            int savRowIndex = -1;

            if (dgvGrandLivre.CurrentCell != null)
                savRowIndex = dgvGrandLivre.CurrentCell.RowIndex;

            // Rows are cleared before lstBalance is replaced. They are added back below to match
            // the new count.
            dgvGrandLivre.Rows.Clear();

            int? pIdPeriode = null;
            int? pIdExercice = null;
            Exercice exerEnCours = null;
            Exercice.Periode periodeEnCours = null;
            Exercice exerPrecedent = null;

            // Period path: the previous fiscal year is looked up from the period's own year. Only
            // one of the two combos has a selection at a time, because each selection handler
            // clears the other combo.
            if (cmbPeriode.SelectedValue != null)
            {
                pIdPeriode = Convert.ToInt32(cmbPeriode.SelectedValue);
                periodeEnCours = (Exercice.Periode)cmbPeriode.SelectedItem;
                exerEnCours = Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeEnCours.IdExercice);
                exerPrecedent = Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exerEnCours.Numero);
                exerEnCours = null;
            }

            // Year path: the previous year comes straight from the selected year's Numero.
            if (cmbExercice.SelectedValue != null)
            {
                pIdExercice = Convert.ToInt32(cmbExercice.SelectedValue);
                exerEnCours = (Exercice)cmbExercice.SelectedItem;
                exerPrecedent = Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exerEnCours.Numero);
            }

            if (loadFromDB)
            {
                DateTime? date = null;

                // A cutoff counts only if the field is visible (which happens only with a fiscal
                // year selected), holds text, and is not the DateTime default of 1/1/1.
                if (dtpDate.Visible && !string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) && dtpDate.Date.Date != new DateTime(1, 1, 1).Date)
                    date = dtpDate.Date;

                // With neither a period nor a year selected, nothing is loaded and the grid stays
                // cleared.
                if (pIdPeriode == null && pIdExercice == null)
                    return;

                // A period uses the query without opening-balance computation, and its result is
                // sorted here by account number. A year uses the query that computes opening
                // balances, and keeps the order it returns.
                if (pIdPeriode != null)
                    lstBalance = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstBalanceSansCalculerSoldeOuverture(null, pIdExercice, pIdPeriode, false, date).OrderBy(b => b.GetCompte(lstComptes).Numero).ToList();
                else
                    lstBalance = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstBalanceAvecCalculSoldeOuverture(exerEnCours, date, periodeEnCours);

                // Each account missing from the result gets a row with zero debit and zero credit
                // in its own currency, then the list is sorted again by account number. Example:
                // with accounts 1000, 1100 and 1200 and balances only for 1000 and 1200, a zero
                // row for 1100 is added and lands between them.
                if (chkAfficherCompteZero.Checked)
                {
                    lstComptes.ForEach(c =>
                    {
                        if (!lstBalance.Exists(b => b.IdCompte == c.IdCompteGL))
                        {
                            CompteGL.AffBalance nouveauCompte = new CompteGL.AffBalance(c.IdCompteGL, 0, 0);
                            nouveauCompte.IdDevise = c.IdDevise;
                            lstBalance.Add(nouveauCompte);
                        }
                    });

                    lstBalance = lstBalance.OrderBy(b => b.GetCompte(lstComptes).Numero).ToList();
                }

                // Only rows in a currency other than the default get an ISO code. Rows in the
                // default currency keep the Devise they were built with, so their currency cell
                // shows that value.
                if (devisesActives.Count > 1)
                {
                    RENSATIX.Entites.Parametre.Comptabilite comp = new RENSATIX.Entites.Parametre.Comptabilite();
                    lstBalance.ForEach(gl =>
                    {
                        if (gl.IdDevise != comp.IdDeviseDefaut)
                        {
                            Devise dev = devisesActives.Find(d => d.IdDevise == gl.IdDevise);
                            gl.Devise = dev.IsoCode;
                        }
                    });
                }

                // Index 0 of each comparative list is a placeholder with id 0, so only ids above 0
                // load comparative balances.
                int? pIdPeriodeComparative = null;
                int? pIdExerciceComparative = null;
                Exercice.Periode periodeComparative = null;
                Exercice exerciceComparative = null;

                if (cmbPeriodeComparatif.SelectedValue != null)
                {
                    pIdPeriodeComparative = Convert.ToInt32(cmbPeriodeComparatif.SelectedValue);
                    periodeComparative = (Exercice.Periode)cmbPeriodeComparatif.SelectedItem;
                }

                if (cmbExerciceComparatif.SelectedValue != null)
                {
                    pIdExerciceComparative = Convert.ToInt32(cmbExerciceComparatif.SelectedValue);
                    exerciceComparative = (Exercice)cmbExerciceComparatif.SelectedItem;
                }

                if ((pIdPeriodeComparative != null && pIdPeriodeComparative > 0) || (pIdExerciceComparative != null && pIdExerciceComparative > 0))
                {
                    // For a year comparison with a cutoff, the cutoff's month and day are moved
                    // into the comparative year. The loop walks back one month at a time from that
                    // year's end and stops at the first month equal to the cutoff's month, which
                    // is the latest such month in the year.
                    if (pIdExerciceComparative != null && date != null)
                    {
                        Exercice exComp = Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(pIdExerciceComparative.Value);

                        for (DateTime d = exComp.Fin; d.Date >= exComp.Debut.Date; d = d.AddMonths(-1))
                        {
                            if (d.Month == date.Value.Month)
                            {
                                try
                                {
                                    // A day that does not exist in that month throws, and the
                                    // catch retries with the previous day. Example: a cutoff on
                                    // February 29 against a comparative February with 28 days
                                    // becomes February 28.
                                    date = new DateTime(d.Year, d.Month, date.Value.Day);
                                }
                                catch (ArgumentOutOfRangeException)
                                {
                                    date = new DateTime(d.Year, d.Month, date.Value.AddDays(-1).Day);
                                }

                                break;
                            }
                        }
                    }

                    // The kind of comparative query follows the main selection, not the
                    // comparative one. A main period uses the query without opening balances, and
                    // a main year uses the one that computes them. Both use the possibly shifted
                    // cutoff.
                    if (pIdPeriode != null)
                    {
                        lstComparatif = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstBalanceSansCalculerSoldeOuverture(null, pIdExerciceComparative, pIdPeriodeComparative, false, date);
                    }
                    else
                        lstComparatif = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstBalanceAvecCalculSoldeOuverture(exerciceComparative, date, periodeComparative);
                }
            }

            // Crée un thread pour ne pas attendre le chargement des journaux pour afficher la page
            if (IsHandleCreated && loadFromDB)
            {
                // The comparative indexes are read here on the UI thread, because the task cannot
                // touch the combo boxes. A value above 0 means a real comparative choice.
                int indexPeriodeComparatif = cmbPeriodeComparatif.SelectedIndex;
                int indexExerciceComparatif = cmbExerciceComparatif.SelectedIndex;

                // GetRange returns a new list that holds the same row objects. The task can add to
                // and reorder its own list, while changes to a shared row, such as comparative
                // amounts, also show in lstBalance. Storing the list in copieTache marks this run
                // as the current one.
                List<CompteGL.AffBalance> copie = lstBalance.GetRange(0, lstBalance.Count);
                copieTache = copie;
                // With no year selected, 0 is passed, which turns off the IdCompteBNR adjustment
                // in Tsk_GrandLivre.
                Task.Run(() => Tsk_GrandLivre(copie, lstComparatif, exerPrecedent, indexPeriodeComparatif, indexExerciceComparatif, pIdExercice != null ? pIdExercice.Value : 0));
            }

            // One virtual row is added per entry of lstBalance. After a fresh load the total row
            // is not in the list yet; the task adds its grid row later.
            if (lstBalance.Count > 0)
            {
                dgvGrandLivre.Rows.Add(lstBalance.Count);

                if (savRowIndex >= 0 && savRowIndex < dgvGrandLivre.RowCount)
                {
                    // Any exception while restoring the selection or scroll position is ignored.
                    try
                    {
                        dgvGrandLivre.Rows[savRowIndex].Cells[0].Selected = true;
                        dgvGrandLivre.FirstDisplayedScrollingRowIndex = savRowIndex;
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                    dgvGrandLivre.ClearSelection();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fills the detail tab for one account. With loadFromDB true, it reloads that account's
        /// entries and the label above the grid. With false, it reuses lstDetail, which a sort has
        /// reordered and stripped of autre rows. In both cases the summary rows are computed from
        /// lstDetail and appended, so the list and grid always end with them.
        /// </summary>
        private void RemplirTblDetail(bool loadFromDB, int idCompte)
        {
            Cursor = Cursors.AppStarting;

            int savRowIndex = -1;

            if (dgvDetail.CurrentRow != null)
                savRowIndex = dgvDetail.CurrentRow.Index;

            dgvDetail.Rows.Clear();

            // The account is read from the database for its number, description and category.
            // These drive the labels and choose the debit or credit side.
            CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(idCompte);

            Exercice exerEnCours = null;
            Exercice exerPrecedent = null;
            DateTime? date = null;

            if (loadFromDB)
            {
                int? pIdPeriode = null;
                int? pIdExercice = null;

                if (cmbPeriode.SelectedValue != null)
                {
                    pIdPeriode = Convert.ToInt32(cmbPeriode.SelectedValue);
                    Exercice.Periode periodeEnCours = (Exercice.Periode)cmbPeriode.SelectedItem;
                    exerEnCours = Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeEnCours.IdExercice);
                    exerPrecedent = Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exerEnCours.Numero);
                }

                if (cmbExercice.SelectedValue != null)
                {
                    pIdExercice = Convert.ToInt32(cmbExercice.SelectedValue);
                    exerEnCours = (Exercice)cmbExercice.SelectedItem;
                    exerPrecedent = Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exerEnCours.Numero);
                }

                if (dtpDate.Visible && !string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) && dtpDate.Date.Date != new DateTime(1, 1, 1).Date)
                    date = dtpDate.Date;

                // With neither selection, the grid stays cleared, lstDetail is unchanged and the
                // method returns before the summary rows.
                if (pIdPeriode == null && pIdExercice == null)
                    return;

                lstDetail = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstDetailDeBalance(idCompte, pIdExercice, pIdPeriode, date);
                // The label's Tag carries the account id. A non-null Tag tells other handlers that
                // a detail account is open, and the detail report reads the account from it.
                lblDescriptionCompte.Text = string.Format("{0}\n{1}", compte.Numero, compte.Description);
                lblDescriptionCompte.Tag = compte.IdCompteGL;
            }

            string labelSolde;

            if (Langue.IsAnglais())
                labelSolde = "Balance";
            else
                labelSolde = "Solde";

            // Exercice
            if (cmbExercice.SelectedIndex >= 0)
            {
                // Year mode: the year total leaves out opening entries, while totalCourant, the
                // closing balance, includes them. Example: an opening entry of 1,000 and movements
                // netting 250 give a year total of 250 and a balance of 1,250.
                decimal totalPeriodeCourante = lstDetail.FindAll(d => d.TypeDeTransaction != EcritureComptable.TypeEcritureComptable.ecritureOuverture).Sum(d => d.GetCourant());
                decimal totalCourant = lstDetail.Sum(d => d.GetCourant());
                // While the previous year is not closed, a balance-sheet account (any category
                // other than revenue or expense) takes its balance from GetSoldeParCompte up to
                // the cutoff, and gets a built opening row from last year's balance placed first.
                // With loadFromDB false, exerPrecedent stays null, so an opening row kept through
                // a sort is not inserted again.
                if (exerPrecedent != null && !exerPrecedent.Fermer && compte.CategorieDuCompte != CompteGL.Categorie.revenus && compte.CategorieDuCompte != CompteGL.Categorie.depenses)
                {
                    totalCourant = Singleton.GetInstance.GetDatabase.GetCompteGL.GetSoldeParCompte(compte.IdCompteGL, exerEnCours, date);
                    decimal soldeOuvPrecedent = Singleton.GetInstance.GetDatabase.GetCompteGL.GetSoldeParCompte(compte.IdCompteGL, exerPrecedent);

                    // GetDebitCredit picks the side. The amount goes into that side and the other
                    // side gets 0. The row is typed detail, so it sorts and prints with the
                    // entries.
                    EcritureComptable.Detail.DebitCredit dc = MethodesComptabilite.GetDebitCredit(soldeOuvPrecedent, compte);
                    CompteGL.AffBalance.Detail soldeOuv = new CompteGL.AffBalance.Detail(0, idCompte, exerEnCours.Debut, EcritureComptable.TypeEcritureComptable.ecritureOuverture, string.Empty, Langue.IsAnglais() ? "Opening balance" : "Solde d'ouverture", dc == EcritureComptable.Detail.DebitCredit.debit ? soldeOuvPrecedent : 0, dc == EcritureComptable.Detail.DebitCredit.credit ? soldeOuvPrecedent : 0, string.Empty, false);
                    soldeOuv.TypeDeLigne = CompteGL.AffBalance.TypeLigne.detail;

                    // The row is inserted after the sums above, so it does not change the year
                    // total.
                    lstDetail.Insert(0, soldeOuv);
                }

                EcritureComptable.Detail.DebitCredit totalDC = MethodesComptabilite.GetDebitCredit(totalPeriodeCourante, compte);
                EcritureComptable.Detail.DebitCredit courantDC = MethodesComptabilite.GetDebitCredit(totalCourant, compte);

                string descTotal = string.Format("Total - {0}", cmbExercice.Text);
                string descCourant = string.Format("{0} - {1}", labelSolde, compte.Description);

                // new DateTime(1, 1, 1) is the placeholder date for built rows. Typing them autre
                // makes them bold, places the divider above the first one, and gets them removed
                // before sorting or printing.
                CompteGL.AffBalance.Detail total = new CompteGL.AffBalance.Detail(0, idCompte, new DateTime(1, 1, 1), EcritureComptable.TypeEcritureComptable.ecriture, string.Empty,
                    descTotal, totalDC == EcritureComptable.Detail.DebitCredit.debit ? totalPeriodeCourante : 0, totalDC == EcritureComptable.Detail.DebitCredit.credit ? totalPeriodeCourante : 0, string.Empty, false);
                CompteGL.AffBalance.Detail courant = new CompteGL.AffBalance.Detail(0, idCompte, new DateTime(1, 1, 1), EcritureComptable.TypeEcritureComptable.ecriture, string.Empty,
                    descCourant, courantDC == EcritureComptable.Detail.DebitCredit.debit ? totalCourant : 0, courantDC == EcritureComptable.Detail.DebitCredit.credit ? totalCourant : 0, string.Empty, false);

                total.TypeDeLigne = CompteGL.AffBalance.TypeLigne.autre;
                courant.TypeDeLigne = CompteGL.AffBalance.TypeLigne.autre;

                lstDetail.Add(total);
                lstDetail.Add(courant);
            }
            // Période
            else if (cmbPeriode.SelectedIndex >= 0)
            {
                // Period mode: the carried balance is the sum of this year's entries in earlier
                // periods.
                Exercice.Periode periodeEnCours = (Exercice.Periode)cmbPeriode.SelectedItem;
                Exercice.Periode periodePrecedente = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(periodeEnCours.IdExercice, periodeEnCours.Ordre - 1);

                decimal totalPeriodePrecedente;

                // GetPeriode with Ordre - 1 gives the previous period. When that period belongs to
                // another year and the account is revenue or expense, the carried balance starts
                // at 0.
                if (periodePrecedente.IdExercice != periodeEnCours.IdExercice && (compte.CategorieDuCompte == CompteGL.Categorie.revenus || compte.CategorieDuCompte == CompteGL.Categorie.depenses))
                    totalPeriodePrecedente = 0;
                else
                {
                    List<CompteGL.AffBalance.Detail> lstDetailPeriodePrecedente = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstDetailDeBalance(idCompte, periodeEnCours.IdExercice);
                    // Entries whose Ordre is at or above the current period's are removed, leaving
                    // earlier periods only. Example: for the fourth period, entries of periods 1
                    // to 3 remain.
                    lstDetailPeriodePrecedente.RemoveAll(d => d.Ordre >= periodeEnCours.Ordre);
                    totalPeriodePrecedente = lstDetailPeriodePrecedente.Sum(d => d.GetCourant());
                }

                // After a sort (loadFromDB false), exerPrecedent is still null at this point, so
                // it is looked up from the period's year.
                if (exerPrecedent == null)
                    exerPrecedent = Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeEnCours.IdExercice).Numero);

                // Balance-sheet accounts also carry last year's balance up to the cutoff while
                // that year is not closed.
                if (exerPrecedent != null && !exerPrecedent.Fermer && compte.CategorieDuCompte != CompteGL.Categorie.revenus && compte.CategorieDuCompte != CompteGL.Categorie.depenses)
                {
                    totalPeriodePrecedente += Singleton.GetInstance.GetDatabase.GetCompteGL.GetSoldeParCompte(compte.IdCompteGL, exerPrecedent, date);
                }
                decimal totalPeriodeCourante = lstDetail.Sum(d => d.GetCourant());

                // Example: 400 carried from earlier periods and 150 in this period give a running
                // balance of 550. Three autre rows then show 400, 150 and 550, each in the column
                // GetDebitCredit picks for it.
                decimal totalCourant = totalPeriodePrecedente + totalPeriodeCourante;

                EcritureComptable.Detail.DebitCredit dc = MethodesComptabilite.GetDebitCredit(totalPeriodePrecedente, compte);
                EcritureComptable.Detail.DebitCredit dcTotal = MethodesComptabilite.GetDebitCredit(totalPeriodeCourante, compte);
                EcritureComptable.Detail.DebitCredit dcTotalCourant = MethodesComptabilite.GetDebitCredit(totalCourant, compte);

                string descPeriodePrecedente = string.Format("{0} - {1}", labelSolde, periodePrecedente.Description);
                string descTotal = string.Format("Total - {0}", periodeEnCours.Description);
                string descTotalCourant = string.Format("{0} - {1}", labelSolde, compte.Description);

                CompteGL.AffBalance.Detail periodePreced = new CompteGL.AffBalance.Detail(0, idCompte, new DateTime(1, 1, 1), EcritureComptable.TypeEcritureComptable.ecriture, string.Empty,
                    descPeriodePrecedente, dc == EcritureComptable.Detail.DebitCredit.debit ? totalPeriodePrecedente : 0, dc == EcritureComptable.Detail.DebitCredit.credit ? totalPeriodePrecedente : 0, string.Empty, false);
                CompteGL.AffBalance.Detail total = new CompteGL.AffBalance.Detail(0, idCompte, new DateTime(1, 1, 1), EcritureComptable.TypeEcritureComptable.ecriture, string.Empty,
                    descTotal, dcTotal == EcritureComptable.Detail.DebitCredit.debit ? totalPeriodeCourante : 0, dcTotal == EcritureComptable.Detail.DebitCredit.credit ? totalPeriodeCourante : 0, string.Empty, false);
                CompteGL.AffBalance.Detail totalCour = new CompteGL.AffBalance.Detail(0, idCompte, new DateTime(1, 1, 1), EcritureComptable.TypeEcritureComptable.ecriture, string.Empty,
                    descTotalCourant, dcTotalCourant == EcritureComptable.Detail.DebitCredit.debit ? totalCourant : 0, dcTotalCourant == EcritureComptable.Detail.DebitCredit.credit ? totalCourant : 0, string.Empty, false);

                periodePreced.TypeDeLigne = CompteGL.AffBalance.TypeLigne.autre;
                total.TypeDeLigne = CompteGL.AffBalance.TypeLigne.autre;
                totalCour.TypeDeLigne = CompteGL.AffBalance.TypeLigne.autre;

                lstDetail.Add(periodePreced);
                lstDetail.Add(total);
                lstDetail.Add(totalCour);
            }

            // Rows are added to match lstDetail, which now includes the appended summary rows.
            dgvDetail.Rows.Add(lstDetail.Count);
            InteractionTblDetail();

            if (savRowIndex >= 0 && savRowIndex < dgvDetail.RowCount)
            {
                try
                {
                    dgvDetail.Rows[savRowIndex].Selected = true;
                    dgvDetail.FirstDisplayedScrollingRowIndex = savRowIndex;
                }
                catch (Exception)
                {

                }
            }
            else
                dgvDetail.ClearSelection();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Puts a 3-pixel divider under the row just before the first autre row, so the built
        /// totals stand apart, and stops at that first one. Row 0 is skipped because it has no row
        /// above it. Index i reads lstDetail, so the grid must have exactly lstDetail.Count rows.
        /// </summary>
        private void InteractionTblDetail()
        {
            for (int i = 0; i < dgvDetail.RowCount; i++)
            {
                if (i > 0)
                {
                    if (lstDetail[i].TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre)
                    {
                        dgvDetail.Rows[i - 1].DividerHeight = 3;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread as the comparison's continuation. A count of 0 only shows a
        /// message. Otherwise the user picks a file, the XML is saved there and opened with the
        /// program associated with its extension. Cancelling the dialog drops the result, and
        /// errors from saving or opening are shown as a message.
        /// </summary>
        private void ResultFromThread(int compteur, XmlDocument doc)
        {
            if (compteur == 0)
            {
                string message;

                if (Langue.IsAnglais())
                    message = "No differences detected between Rensatix and AcombaX account balances";
                else
                    message = "Aucunes différences détectées entre les soldes des comptes Rensatix et AcombaX";

                MessageBox.Show(message, "Attention");
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel File (*.xml)| *.xml;";

                if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                    return;

                try
                {
                    doc.Save(saveFileDialog.FileName);

                    Process.Start(saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion

        #region Tâche
        /// <summary>
        /// Runs on a pool thread started by RemplirTbl or the Shown handler. It merges comparative
        /// rows into its own list, applies the IdCompteBNR adjustment, sums the debit and credit
        /// totals, and posts the total row. UI changes go through BeginInvoke. Each one that
        /// touches lstBalance or the grid rows first checks that its copy is still copieTache, so a
        /// newer load discards what an older task sends.
        /// </summary>
        private void Tsk_GrandLivre(List<CompteGL.AffBalance> lstBalance_p, List<CompteGL.AffBalance> lstComparatif, Exercice exerPrecedent, int indexPeriodeComparatif, int indexExerciceComparatif, int idExerciceEnCours)
        {
            // The original reference is kept because lstBalance_p is reassigned to a sorted list
            // below. The staleness checks compare against this reference.
            List<CompteGL.AffBalance> copie = lstBalance_p;

            // The progress maximum is the row count before any comparative-only rows are added.
            proBar.BeginInvoke(new Action(() =>
            {
                proBar.Visible = true;
                proBar.Refresh();
                proBar.EditValue = 0;
                proBar.Properties.Maximum = lstBalance_p.Count();
            }));

            // On ajoute la colonne Comparatif si un éxercice ou une période est sélectionné 
            if (lstComparatif.Count > 0)
            {
                // Accounts present in both lists get the comparative amounts on the shared row
                // object. Accounts present only in the comparative list become comparative-only
                // rows: their amounts move to the comparative fields and the current ones are set
                // to 0. Example: a comparative debit of 300 for an account without a current
                // balance becomes Debit 0 and DebitComparatif 300.
                foreach (CompteGL.AffBalance comparatif in lstComparatif)
                {
                    CompteGL.AffBalance balanceExist = lstBalance_p.Find(b => b.IdCompte == comparatif.IdCompte);

                    if (balanceExist != null)
                    {
                        balanceExist.DebitComparatif = comparatif.Debit;
                        balanceExist.CreditComparatif = comparatif.Credit;

                        // This index is taken from the task's copy. The UI update below uses the
                        // row object itself, which both lists share.
                        int index = lstBalance_p.IndexOf(balanceExist);

                        if (IsHandleCreated)
                        {
                            BeginInvoke(new Action(() =>
                            {
                                if (copie != copieTache)
                                    return;

                                balanceExist.DebitComparatif = comparatif.Debit;
                                balanceExist.CreditComparatif = comparatif.Credit;
                            }));
                        }
                    }
                    else
                    {
                        comparatif.DebitComparatif = comparatif.Debit;
                        comparatif.CreditComparatif = comparatif.Credit;
                        comparatif.Debit = 0;
                        comparatif.Credit = 0;
                        lstBalance_p.Add(comparatif);

                        // On the UI thread, the row is added to lstBalance and to the grid one at
                        // a time, unless a newer load has replaced the copy.
                        if (IsHandleCreated)
                        {
                            BeginInvoke(new Action(() =>
                            {
                                if (copie != copieTache)
                                    return;

                                lstBalance.Add(comparatif);
                                dgvGrandLivre.Rows.Add(1);
                            }));
                        }
                    }
                }

                // Both lists are sorted again by account number so comparative-only rows sit among
                // the others. The task sorts its own list for the totals loop, and the UI thread
                // sorts lstBalance.
                lstBalance_p = lstBalance_p.OrderBy(b => b.GetCompte(lstComptes).Numero).ToList();

                if (IsHandleCreated)
                {
                    BeginInvoke(new Action(() =>
                    {
                        if (copie != copieTache)
                            return;

                        lstBalance = lstBalance.OrderBy(b => b.GetCompte(lstComptes).Numero).ToList();
                        dgvGrandLivre.Refresh();
                    }));
                }
            }

            decimal totalDebit = 0;
            decimal totalDebitComparatif = 0;
            decimal totalCredit = 0;
            decimal totalCreditComparatif = 0;

            // Settings object that supplies the IdCompteBNR id compared below.
            RENSATIX.Entites.Parametre.Comptabilite comp = new RENSATIX.Entites.Parametre.Comptabilite();

            foreach (CompteGL.AffBalance gLivre in lstBalance_p)
            {
                // The adjustment applies only with a fiscal year id above 0 whose previous year is
                // still open, and only to balance-sheet accounts. The row whose IdCompte equals
                // IdCompteBNR receives the previous year's GetBeneficeNet result: on Credit when
                // it is 0 or more, on Debit otherwise. The row is shared with lstBalance, so a
                // grid refresh shows the change.
                if (idExerciceEnCours > 0 && exerPrecedent != null && !exerPrecedent.Fermer)
                {
                    if (gLivre.GetCompte(lstComptes).CategorieDuCompte != CompteGL.Categorie.revenus && gLivre.GetCompte(lstComptes).CategorieDuCompte != CompteGL.Categorie.depenses)
                    {
                        if (gLivre.IdCompte == comp.IdCompteBNR)
                        {
                            decimal benefice = Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetBeneficeNet(exerPrecedent);

                            if (benefice >= 0)
                                gLivre.Credit += benefice;
                            else
                                gLivre.Debit += benefice;

                            if (IsHandleCreated)
                            {
                                dgvGrandLivre.BeginInvoke(new Action(() => dgvGrandLivre.Refresh()));
                            }
                        }
                    }
                }

                // Each row adds the absolute value of GetCourant to the side GetDebitCredit picks.
                // Example: one row classed debit with 500 and one classed credit with -200 give a
                // debit total of 500 and a credit total of 200.
                if (MethodesComptabilite.GetDebitCredit(gLivre.GetCourant(), gLivre.GetCompte(lstComptes)) == EcritureComptable.Detail.DebitCredit.debit)
                    totalDebit += Math.Abs(gLivre.GetCourant());
                else if (MethodesComptabilite.GetDebitCredit(gLivre.GetCourant(), gLivre.GetCompte(lstComptes)) == EcritureComptable.Detail.DebitCredit.credit)
                    totalCredit += Math.Abs(gLivre.GetCourant());

                // Comparative totals are summed only with a real comparative choice. The Shown
                // handler passes -1 for both indexes, so its comparative totals stay 0.
                if (indexPeriodeComparatif > 0 || indexExerciceComparatif > 0)
                {
                    if (MethodesComptabilite.GetDebitCredit(gLivre.GetCourantComparatif(), gLivre.GetCompte(lstComptes)) == EcritureComptable.Detail.DebitCredit.debit)
                        totalDebitComparatif += Math.Abs(gLivre.GetCourantComparatif());
                    else if (MethodesComptabilite.GetDebitCredit(gLivre.GetCourantComparatif(), gLivre.GetCompte(lstComptes)) == EcritureComptable.Detail.DebitCredit.credit)
                        totalCreditComparatif += Math.Abs(gLivre.GetCourantComparatif());
                }

                // Each row advances the progress bar by one step, posted to the UI thread.
                if (proBar.IsHandleCreated)
                {
                    proBar.BeginInvoke(new Action(() =>
                    {
                        proBar.PerformStep();
                        proBar.Update();
                        proBar.Refresh();
                    }));
                }
            }

            // The total row has id 0 and TypeDeLigne autre. CellValueNeeded shows its stored Debit
            // and Credit, CellFormatting makes them bold, and clicks, sorts and reports treat the
            // row apart.
            CompteGL.AffBalance total = new CompteGL.AffBalance(0, totalDebit, totalCredit);
            total.DebitComparatif = totalDebitComparatif;
            total.CreditComparatif = totalCreditComparatif;
            total.TypeDeLigne = CompteGL.AffBalance.TypeLigne.autre;

            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() =>
                {
                    if (copie != copieTache)
                        return;

                    // Appended after any comparative-only rows, so the grid's last row is the
                    // total.
                    lstBalance.Add(total);
                    dgvGrandLivre.Rows.Add(1);

                    dgvGrandLivre.Refresh();
                }));
            }

            if (proBar.IsHandleCreated)
            {
                proBar.BeginInvoke(new Action(() =>
                {
                    // The bar is hidden once every row has stepped it.
                    proBar.Visible = false;
                }));
            }
        }
        #endregion

        #region Événements
        /// <summary>
        /// Choosing a period clears the fiscal year and reloads the summary, and the detail too if
        /// an account is open. It then rebuilds the comparative period list, enabling it and
        /// disabling the comparative year. A null SelectedValue, as when the selection is cleared,
        /// does nothing.
        /// </summary>
        private void cmbPeriode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPeriode.SelectedValue != null)
            {
                // Period and fiscal year are mutually exclusive. Clearing the year makes its
                // handler hide the cutoff date and the AcombaX button. Under Mono a bound list of
                // two or more items cleared once selects its first item again (its position is
                // never -1), which would raise the year's handler on that year: the year is
                // cleared twice with its handler detached, then its handler is run.
                cmbExercice.SelectedIndexChanged -= cmbExercice_SelectedIndexChanged;
                cmbExercice.SelectedIndex = -1;
                cmbExercice.SelectedIndex = -1;
                cmbExercice.SelectedIndexChanged += cmbExercice_SelectedIndexChanged;
                cmbExercice_SelectedIndexChanged(cmbExercice, EventArgs.Empty);

                RemplirTbl(true);

                if (customTabCtrl1.SelectedTab == tabDetail && lblDescriptionCompte.Tag != null)
                    RemplirTblDetail(true, Convert.ToInt32(lblDescriptionCompte.Tag));

                // Both comparative lists are unbound and only the period list is bound again, so
                // the comparative year combo stays empty and disabled while a period is chosen.
                cmbPeriodeComparatif.DataSource = null;
                cmbExerciceComparatif.DataSource = null;

                cmbPeriodeComparatif.Enabled = true;
                cmbExerciceComparatif.Enabled = false;

                Exercice.Periode periodeEnCours = (Exercice.Periode)cmbPeriode.SelectedItem;

                List<Exercice.Periode> lstPeriodeComparatif = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriodePlusExercice();
                // Keeps only periods with the same Ordre in other years, so the comparison is with
                // the same period of another year. A placeholder with id 0 is put first, so index
                // 0 means no comparison.
                lstPeriodeComparatif.RemoveAll(p => p.Ordre != periodeEnCours.Ordre || p.IdExercice == periodeEnCours.IdExercice);
                lstPeriodeComparatif.Insert(0, new Exercice.Periode(0, 0, periodeEnCours.Ordre, new DateTime(1, 1, 1), new DateTime(1, 1, 1), string.Empty, false));

                cmbPeriodeComparatif.ValueMember = "IdPeriode";
                cmbPeriodeComparatif.DisplayMember = "DescriptionPlusExerciceToString";
                cmbPeriodeComparatif.DataSource = lstPeriodeComparatif;
            }
        }

        /// <summary>
        /// Mirror of the period handler for a fiscal year, which also shows the cutoff field and
        /// enables the external comparison button. When the selection is cleared (SelectedValue
        /// null), the button is disabled and the cutoff is hidden and emptied, so RemplirTbl
        /// ignores it.
        /// </summary>
        private void cmbExercice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbExercice.SelectedValue != null)
            {
                // Cleared as the period handler clears the year (Mono).
                cmbPeriode.SelectedIndexChanged -= cmbPeriode_SelectedIndexChanged;
                cmbPeriode.SelectedIndex = -1;
                cmbPeriode.SelectedIndex = -1;
                cmbPeriode.SelectedIndexChanged += cmbPeriode_SelectedIndexChanged;

                RemplirTbl(true);

                if (customTabCtrl1.SelectedTab == tabDetail && lblDescriptionCompte.Tag != null)
                    RemplirTblDetail(true, Convert.ToInt32(lblDescriptionCompte.Tag));

                cmbPeriodeComparatif.DataSource = null;
                cmbExerciceComparatif.DataSource = null;

                cmbPeriodeComparatif.Enabled = false;
                cmbExerciceComparatif.Enabled = true;

                Exercice exerciceEnCours = (Exercice)cmbExercice.SelectedItem;

                // All years except the current one, highest Numero first, with a placeholder of id
                // 0 inserted ahead of them.
                List<Exercice> lstExerciceComparatif = Singleton.GetInstance.GetDatabase.GetExercice.GetLstExercice();
                lstExerciceComparatif.RemoveAll(ex => ex.IdExercice == exerciceEnCours.IdExercice);
                lstExerciceComparatif = lstExerciceComparatif.OrderByDescending(ex => ex.Numero).ToList();
                lstExerciceComparatif.Insert(0, new Exercice(0, 0, string.Empty, new DateTime(1, 1, 1), new DateTime(1, 1, 1), 0, 0, false));

                cmbExerciceComparatif.ValueMember = "IdExercice";
                cmbExerciceComparatif.DisplayMember = "Description";
                cmbExerciceComparatif.DataSource = lstExerciceComparatif;

                label6.Visible = true;
                dtpDate.Visible = true;

                qitmBalanceAcombaX.Enabled = true;
            }
            else
            {
                qitmBalanceAcombaX.Enabled = false;
                label6.Visible = false;
                dtpDate.Visible = false;
                dtpDate.txtDate.ResetText();
            }
        }

        /// <summary>
        /// Starts the totals pass for the initial fiscal year or period, which was not started
        /// while the handle did not exist. The -1 indexes mean no comparative totals.
        /// </summary>
        private void frmBalanceVerification_Shown(object sender, EventArgs e)
        {
            // Paints the form and the grid that is already loaded before the totals task starts.
            Refresh();
            dgvGrandLivre.ClearSelection();

            // A year passes its previous year and its id, so the IdCompteBNR adjustment can run. A
            // period passes null and 0, which skip that adjustment.
            if (cmbExercice.SelectedValue != null)
            {
                Exercice exerEnCours = (Exercice)cmbExercice.SelectedItem;
                Exercice exerPrecedent = Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exerEnCours.Numero);

                List<CompteGL.AffBalance> copie = lstBalance.GetRange(0, lstBalance.Count);
                copieTache = copie;
                Task.Run(() => Tsk_GrandLivre(copie, new List<CompteGL.AffBalance>(), exerPrecedent, -1, -1, exerEnCours.IdExercice));
            }
            else if (cmbPeriode.SelectedValue != null && lstBalance != null)
            {
                List<CompteGL.AffBalance> copie = lstBalance.GetRange(0, lstBalance.Count);
                copieTache = copie;
                Task.Run(() => Tsk_GrandLivre(copie, new List<CompteGL.AffBalance>(), null, -1, -1, 0));
            }
        }

        /// <summary>
        /// Supplies each virtual cell from lstBalance by row index. Account rows put the absolute
        /// current amount in whichever of debit or credit GetDebitCredit picks and leave the other
        /// blank. The autre total row shows its Debit and Credit fields as stored. Comparative and
        /// difference cells stay blank unless a comparative index is above 0.
        /// </summary>
        private void dgvGrandLivre_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstBalance.Count)
            {
                CompteGL.AffBalance balance = lstBalance[e.RowIndex];

                switch (dgvGrandLivre.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroCompteSommaire":
                        if (balance.TypeDeLigne == CompteGL.AffBalance.TypeLigne.detail)
                            e.Value = balance.GetCompte(lstComptes).Numero;
                        break;
                    case "ColCompteSommaire":
                        if (balance.TypeDeLigne == CompteGL.AffBalance.TypeLigne.detail)
                            e.Value = balance.GetCompte(lstComptes).Description;
                        break;
                    case "ColDebitSommaire":
                        if (balance.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre)
                            e.Value = balance.Debit.ToString("N2");
                        else if (MethodesComptabilite.GetDebitCredit(balance.GetCourant(), balance.GetCompte(lstComptes)) == EcritureComptable.Detail.DebitCredit.debit)
                            e.Value = Math.Abs(balance.GetCourant()).ToString("N2");
                        break;
                    case "ColCréditSommaire":
                        if (balance.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre)
                            e.Value = balance.Credit.ToString("N2");
                        else if (MethodesComptabilite.GetDebitCredit(balance.GetCourant(), balance.GetCompte(lstComptes)) == EcritureComptable.Detail.DebitCredit.credit)
                            e.Value = Math.Abs(balance.GetCourant()).ToString("N2");
                        break;
                    // Percent change against the comparative amount, left blank when that amount
                    // is 0. Example: 1,200 now against 1,000 gives 200 / 1,000 = 0.2, shown as
                    // 20.00 % in P2 format. The total row compares its Debit fields only.
                    case "ColDifferencePrc":
                        if (cmbPeriodeComparatif.SelectedIndex > 0 || cmbExerciceComparatif.SelectedIndex > 0)
                        {
                            if (balance.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre)
                            {
                                decimal difference = balance.Debit - balance.DebitComparatif;

                                if (balance.DebitComparatif != 0)
                                    e.Value = (difference / Math.Abs(balance.DebitComparatif)).ToString("P2");
                            }
                            else
                            {
                                decimal difference = balance.GetCourant() - balance.GetCourantComparatif();

                                if (balance.GetCourantComparatif() != 0)
                                    e.Value = (difference / Math.Abs(balance.GetCourantComparatif())).ToString("P2");
                            }
                        }
                        break;
                    case "ColDifference":
                        // Current minus comparative. Example: 1,200 - 1,000 shows 200.00, and a
                        // drop shows a negative value.
                        if (cmbPeriodeComparatif.SelectedIndex > 0 || cmbExerciceComparatif.SelectedIndex > 0)
                        {
                            if (balance.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre)
                                e.Value = (balance.Debit - balance.DebitComparatif).ToString("N2");
                            else
                                e.Value = (balance.GetCourant() - balance.GetCourantComparatif()).ToString("N2");
                        }
                        break;
                    case "ColDebitComparatif":
                        if (cmbPeriodeComparatif.SelectedIndex > 0 || cmbExerciceComparatif.SelectedIndex > 0)
                        {
                            if (balance.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre)
                                e.Value = balance.DebitComparatif.ToString("N2");
                            else if (MethodesComptabilite.GetDebitCredit(balance.GetCourantComparatif(), balance.GetCompte(lstComptes)) == EcritureComptable.Detail.DebitCredit.debit)
                                e.Value = Math.Abs(balance.GetCourantComparatif()).ToString("N2");
                        }
                        break;
                    case "ColCreditComparatif":
                        if (cmbPeriodeComparatif.SelectedIndex > 0 || cmbExerciceComparatif.SelectedIndex > 0)
                        {
                            if (balance.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre)
                                e.Value = balance.CreditComparatif.ToString("N2");
                            else if (MethodesComptabilite.GetDebitCredit(balance.GetCourantComparatif(), balance.GetCompte(lstComptes)) == EcritureComptable.Detail.DebitCredit.credit)
                                e.Value = Math.Abs(balance.GetCourantComparatif()).ToString("N2");
                        }
                        break;
                    case "ColDeviseSommaire":
                        e.Value = balance.Devise;
                        break;
                }
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A left click toggles the order: any state other than ascending becomes ascending, and
        /// ascending becomes descending. Other columns lose their glyph. The total row is taken
        /// out, the accounts are sorted, the total is put back last, and the grid is rebuilt
        /// without a database reload. Debit and credit sort on the stored fields. Columns missing
        /// from the switch keep the current order.
        /// </summary>
        private void dgvGrandLivre_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && lstBalance != null)
            {
                bool asc = false;

                if (dgvGrandLivre.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvGrandLivre.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvGrandLivre.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn col in dgvGrandLivre.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;

                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                CompteGL.AffBalance total = lstBalance.Find(b => b.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre);
                lstBalance.RemoveAll(b => b.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre);

                switch (dgvGrandLivre.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroCompteSommaire":
                        if (asc)
                            lstBalance = lstBalance.OrderBy(r => r.GetCompte(lstComptes).Numero).ToList();
                        else
                            lstBalance = lstBalance.OrderByDescending(r => r.GetCompte(lstComptes).Numero).ToList();
                        break;
                    case "ColCompteSommaire":
                        if (asc)
                            lstBalance = lstBalance.OrderBy(r => r.GetCompte(lstComptes).Description).ToList();
                        else
                            lstBalance = lstBalance.OrderByDescending(r => r.GetCompte(lstComptes).Description).ToList();
                        break;
                    case "ColDebitSommaire":
                        if (asc)
                            lstBalance = lstBalance.OrderBy(r => r.Debit).ToList();
                        else
                            lstBalance = lstBalance.OrderByDescending(r => r.Debit).ToList();
                        break;
                    case "ColCréditSommaire":
                        if (asc)
                            lstBalance = lstBalance.OrderBy(r => r.Credit).ToList();
                        else
                            lstBalance = lstBalance.OrderByDescending(r => r.Credit).ToList();
                        break;
                    case "ColDeviseSommaire":
                        if (asc)
                            lstBalance = lstBalance.OrderBy(r => r.GetDevise.IsoCode).ToList();
                        else
                            lstBalance = lstBalance.OrderByDescending(r => r.GetDevise.IsoCode).ToList();
                        break;
                }

                if (total != null)
                    lstBalance.Add(total);

                RemplirTbl(false);
            }
        }

        /// <summary>
        /// A click on the account number opens the account form. A click on debit or credit opens
        /// the detail tab for the row's account. A click on a comparative debit or credit does the
        /// same for the comparative year or period. Clicks on the total row are ignored.
        /// </summary>
        private void dgvGrandLivre_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstBalance.Count && lstBalance[e.RowIndex].TypeDeLigne != CompteGL.AffBalance.TypeLigne.autre)
            {
                if (dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColNumeroCompteSommaire")
                {
                    frmComptesGL frm = new frmComptesGL(lstBalance[e.RowIndex].GetCompte(lstComptes).Numero);
                    frm.MdiParent = MdiParent;
                    frm.Show();
                }
                else if (dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColDebitSommaire" || dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColCréditSommaire")
                {
                    // The zero-balance option is hidden while the detail tab is shown. Returning
                    // to the summary shows it again.
                    chkAfficherCompteZero.Visible = false;

                    // The comparative handlers are detached so that resetting their combos to the
                    // placeholder below neither hides columns nor reloads. The saved ids let
                    // customTabCtrl1_SelectedIndexChanging restore them later.
                    cmbPeriodeComparatif.SelectedIndexChanged -= cmbPeriodeComparatif_SelectedIndexChanged;
                    cmbExerciceComparatif.SelectedIndexChanged -= cmbExerciceComparatif_SelectedIndexChanged;

                    if (cmbPeriodeComparatif.SelectedValue != null)
                    {
                        periode = Convert.ToInt32(cmbPeriode.SelectedValue);
                        periodeComparative = Convert.ToInt32(cmbPeriodeComparatif.SelectedValue);
                    }

                    if (cmbExerciceComparatif.SelectedValue != null)
                    {
                        exercice = Convert.ToInt32(cmbExercice.SelectedValue);
                        exerciceComparative = Convert.ToInt32(cmbExerciceComparatif.SelectedValue);
                    }

                    if (cmbPeriodeComparatif.Items.Count > 0)
                        cmbPeriodeComparatif.SelectedIndex = 0;

                    if (cmbExerciceComparatif.Items.Count > 0)
                        cmbExerciceComparatif.SelectedIndex = 0;

                    cmbPeriodeComparatif.Enabled = false;
                    cmbExerciceComparatif.Enabled = false;

                    // The tab-change handler cancels any switch to the detail tab, so it is
                    // detached for this switch made from code.
                    customTabCtrl1.SelectedIndexChanging -= customTabCtrl1_SelectedIndexChanging;
                    customTabCtrl1.SelectedTab = tabDetail;
                    customTabCtrl1.SelectedIndexChanging += customTabCtrl1_SelectedIndexChanging;

                    cmbPeriodeComparatif.SelectedIndexChanged += cmbPeriodeComparatif_SelectedIndexChanged;
                    cmbExerciceComparatif.SelectedIndexChanged += cmbExerciceComparatif_SelectedIndexChanged;

                    RemplirTblDetail(true, lstBalance[e.RowIndex].IdCompte);
                }
                else if (dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColDebitComparatif" || dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColCreditComparatif")
                {
                    chkAfficherCompteZero.Visible = false;

                    // In this case the main combo also takes the comparative value, so
                    // RemplirTblDetail reads the comparative year or period. Every combo handler
                    // is detached so none of these changes reloads the summary.
                    cmbPeriode.SelectedIndexChanged -= cmbPeriode_SelectedIndexChanged;
                    cmbExercice.SelectedIndexChanged -= cmbExercice_SelectedIndexChanged;
                    cmbPeriodeComparatif.SelectedIndexChanged -= cmbPeriodeComparatif_SelectedIndexChanged;
                    cmbExerciceComparatif.SelectedIndexChanged -= cmbExerciceComparatif_SelectedIndexChanged;

                    if (cmbPeriodeComparatif.SelectedValue != null)
                    {
                        periode = Convert.ToInt32(cmbPeriode.SelectedValue);
                        periodeComparative = Convert.ToInt32(cmbPeriodeComparatif.SelectedValue);

                        cmbPeriode.SelectedValue = cmbPeriodeComparatif.SelectedValue;
                    }

                    if (cmbExerciceComparatif.SelectedValue != null)
                    {
                        exercice = Convert.ToInt32(cmbExercice.SelectedValue);
                        exerciceComparative = Convert.ToInt32(cmbExerciceComparatif.SelectedValue);

                        cmbExercice.SelectedValue = cmbExerciceComparatif.SelectedValue;
                    }

                    if (cmbPeriodeComparatif.Items.Count > 0)
                        cmbPeriodeComparatif.SelectedIndex = 0;

                    if (cmbExerciceComparatif.Items.Count > 0)
                        cmbExerciceComparatif.SelectedIndex = 0;

                    cmbPeriodeComparatif.Enabled = false;
                    cmbExerciceComparatif.Enabled = false;

                    customTabCtrl1.SelectedIndexChanging -= customTabCtrl1_SelectedIndexChanging;
                    customTabCtrl1.SelectedTab = tabDetail;
                    customTabCtrl1.SelectedIndexChanging += customTabCtrl1_SelectedIndexChanging;

                    cmbPeriode.SelectedIndexChanged += cmbPeriode_SelectedIndexChanged;
                    cmbExercice.SelectedIndexChanged += cmbExercice_SelectedIndexChanged;

                    cmbPeriodeComparatif.SelectedIndexChanged += cmbPeriodeComparatif_SelectedIndexChanged;
                    cmbExerciceComparatif.SelectedIndexChanged += cmbExerciceComparatif_SelectedIndexChanged;

                    RemplirTblDetail(true, lstBalance[e.RowIndex].IdCompte);
                }
            }
        }

        /// <summary>
        /// Rows with Ordre 0 show no date or number. Only rows typed detail show a transaction
        /// type, so autre rows show just a description and amounts. Amounts appear as absolute
        /// values, and zero amounts stay blank.
        /// </summary>
        private void dgvDetail_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetail.Count)
            {
                CompteGL.AffBalance.Detail detail = lstDetail[e.RowIndex];

                switch (dgvDetail.Columns[e.ColumnIndex].Name)
                {
                    case "ColDateDetail":
                        if (detail.TypeDeLigne == CompteGL.AffBalance.TypeLigne.detail && detail.Ordre != 0)
                            e.Value = detail.Date.ToShortDateString();
                        break;
                    case "ColTypeTransactionDetail":
                        if (detail.TypeDeLigne == CompteGL.AffBalance.TypeLigne.detail)
                            e.Value = EcritureComptable.TypeEcritureToString(detail.TypeDeTransaction, detail.ChequeAnnule);
                        break;
                    case "ColNumeroTransactionDetail":
                        if (detail.Ordre != 0)
                            e.Value = detail.Numero;
                        break;
                    case "ColDescriptionDetail":
                        e.Value = detail.Description;
                        break;
                    case "ColDebitDetail":
                        if (detail.Debit != 0)
                            e.Value = Math.Abs(detail.Debit).ToString("N2");
                        break;
                    case "ColCreditDetail":
                        if (detail.Credit != 0)
                            e.Value = Math.Abs(detail.Credit).ToString("N2");
                        break;
                    case "ColDevise":
                        e.Value = detail.Devise;
                        break;
                }
            }
        }

        /// <summary>
        /// Leaving either tab clears the detail label and its Tag, even when the switch is then
        /// cancelled. A switch to the detail tab is cancelled, so the user reaches it only through
        /// an amount click, which detaches this handler. A switch to the summary shows the
        /// zero-balance option, enables the comparative combo for the current kind, and restores
        /// the saved selections with all handlers detached, then reloads once.
        /// </summary>
        private void customTabCtrl1_SelectedIndexChanging(object sender, Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventArgs args)
        {
            lblDescriptionCompte.ResetText();
            lblDescriptionCompte.Tag = null;

            // tabDetail.TabIndex is 2 in the designer, so this test matches tab index 1.
            if (args.NewSelectedIndex == tabDetail.TabIndex - 1)
            {
                args.Cancel = true;
                return;
            }
            else
            {
                chkAfficherCompteZero.Visible = true;

                if (cmbPeriode.SelectedValue != null)
                    cmbPeriodeComparatif.Enabled = true;
                else if (cmbExercice.SelectedValue != null)
                    cmbExerciceComparatif.Enabled = true;

                if (periode != null)
                {
                    cmbPeriode.SelectedIndexChanged -= cmbPeriode_SelectedIndexChanged;
                    cmbExercice.SelectedIndexChanged -= cmbExercice_SelectedIndexChanged;
                    cmbPeriodeComparatif.SelectedIndexChanged -= cmbPeriodeComparatif_SelectedIndexChanged;
                    cmbExerciceComparatif.SelectedIndexChanged -= cmbExerciceComparatif_SelectedIndexChanged;

                    cmbExercice.SelectedIndex = -1;
                    cmbExerciceComparatif.SelectedIndex = -1;

                    cmbPeriode.SelectedValue = periode;
                    periode = null;

                    cmbPeriodeComparatif.SelectedValue = periodeComparative;
                    periodeComparative = null;

                    cmbPeriode.SelectedIndexChanged += cmbPeriode_SelectedIndexChanged;
                    cmbExercice.SelectedIndexChanged += cmbExercice_SelectedIndexChanged;

                    cmbPeriodeComparatif.SelectedIndexChanged += cmbPeriodeComparatif_SelectedIndexChanged;
                    cmbExerciceComparatif.SelectedIndexChanged += cmbExerciceComparatif_SelectedIndexChanged;

                    RemplirTbl(true);
                }
                else if (exercice != null)
                {
                    cmbPeriode.SelectedIndexChanged -= cmbPeriode_SelectedIndexChanged;
                    cmbExercice.SelectedIndexChanged -= cmbExercice_SelectedIndexChanged;
                    cmbPeriodeComparatif.SelectedIndexChanged -= cmbPeriodeComparatif_SelectedIndexChanged;
                    cmbExerciceComparatif.SelectedIndexChanged -= cmbExerciceComparatif_SelectedIndexChanged;

                    cmbPeriode.SelectedIndex = -1;
                    cmbPeriode.SelectedIndex = -1;

                    cmbExercice.SelectedValue = exercice;
                    exercice = null;

                    cmbExerciceComparatif.SelectedValue = exerciceComparative;
                    exerciceComparative = null;

                    cmbPeriode.SelectedIndexChanged += cmbPeriode_SelectedIndexChanged;
                    cmbExercice.SelectedIndexChanged += cmbExercice_SelectedIndexChanged;

                    cmbPeriodeComparatif.SelectedIndexChanged += cmbPeriodeComparatif_SelectedIndexChanged;
                    cmbExerciceComparatif.SelectedIndexChanged += cmbExerciceComparatif_SelectedIndexChanged;

                    RemplirTbl(true);
                }
            }
        }

        /// <summary>
        /// Only the number column opens an entry, and only for transaction types whose enum value
        /// is 0 to 6, opening entries excepted. The entry form is modal. After it closes, the
        /// account's detail is reloaded to show any change.
        /// </summary>
        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetail.Count && dgvDetail.Columns[e.ColumnIndex].Name == "ColNumeroTransactionDetail")
            {
                if ((int)lstDetail[e.RowIndex].TypeDeTransaction >= 0 && (int)lstDetail[e.RowIndex].TypeDeTransaction <= 6 && lstDetail[e.RowIndex].TypeDeTransaction != EcritureComptable.TypeEcritureComptable.ecritureOuverture)
                {
                    frmEcritureComptable frm = new frmEcritureComptable(lstDetail[e.RowIndex].Numero);
                    frm.ShowDialog();

                    RemplirTblDetail(true, lstDetail[e.RowIndex].IdCompte);
                }
            }
        }

        /// <summary>
        /// Uses the same toggle as the summary grid. The autre rows are removed before sorting.
        /// RemplirTblDetail with loadFromDB false then recomputes them from the sorted entries and
        /// appends them, using the account id kept in the label's Tag.
        /// </summary>
        private void dgvDetail_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool asc = false;

                if (dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn col in dgvDetail.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;

                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                lstDetail.RemoveAll(d => d.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre);

                switch (dgvDetail.Columns[e.ColumnIndex].Name)
                {
                    case "ColDateDetail":
                        if (asc)
                            lstDetail = lstDetail.OrderBy(r => r.Date).ToList();
                        else
                            lstDetail = lstDetail.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColTypeTransactionDetail":
                        if (asc)
                            lstDetail = lstDetail.OrderBy(r => EcritureComptable.TypeEcritureToString(r.TypeDeTransaction, r.ChequeAnnule)).ToList();
                        else
                            lstDetail = lstDetail.OrderByDescending(r => EcritureComptable.TypeEcritureToString(r.TypeDeTransaction, r.ChequeAnnule)).ToList();
                        break;
                    case "ColNumeroTransactionDetail":
                        if (asc)
                            lstDetail = lstDetail.OrderBy(r => r.Numero).ToList();
                        else
                            lstDetail = lstDetail.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDescriptionDetail":
                        if (asc)
                            lstDetail = lstDetail.OrderBy(r => r.Description).ToList();
                        else
                            lstDetail = lstDetail.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColDebitDetail":
                        if (asc)
                            lstDetail = lstDetail.OrderBy(r => r.Debit).ToList();
                        else
                            lstDetail = lstDetail.OrderByDescending(r => r.Debit).ToList();
                        break;
                    case "ColCreditDetail":
                        if (asc)
                            lstDetail = lstDetail.OrderBy(r => r.Credit).ToList();
                        else
                            lstDetail = lstDetail.OrderByDescending(r => r.Credit).ToList();
                        break;
                    case "ColDevise":
                        if (asc)
                            lstDetail = lstDetail.OrderBy(r => r.Devise).ToList();
                        else
                            lstDetail = lstDetail.OrderByDescending(r => r.Devise).ToList();
                        break;
                }

                RemplirTblDetail(false, Convert.ToInt32(lblDescriptionCompte.Tag));
            }
        }

        private void dgvDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetail.Count && lstDetail[e.RowIndex].TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre)
            {
                // Every cell of a summary row in the detail grid is drawn bold.
                e.CellStyle.Font = bFont;
            }
        }

        /// <summary>
        /// Prints what the current tab shows. On the summary tab, the comparative report is used
        /// when a comparative index is above 0, and the simple one otherwise. Both receive a copy
        /// of lstBalance without the total row. The detail report receives lstDetail without its
        /// built rows, the year or period, the previous period, the cutoff, and the account taken
        /// from the label's Tag.
        /// </summary>
        private void qitmConsulter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Cursor = Cursors.AppStarting;

            RENSATIX.Entites.Parametre.InfoCompagnie compagnie = new RENSATIX.Entites.Parametre.InfoCompagnie();

            ReportHeader debutRapport = new ReportHeader();

            if (compagnie != null)
                debutRapport.Company = compagnie.Nom;

            // Sommaire
            if (customTabCtrl1.SelectedTab == tabSommaire)
            {
                // Comparatif
                if (cmbPeriodeComparatif.SelectedIndex > 0 || cmbExerciceComparatif.SelectedIndex > 0)
                {
                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerifComparatif.stParametre p = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerifComparatif.stParametre();

                    if (Langue.IsAnglais())
                        debutRapport.Title = "COMPARATIVE TRIAL BALANCE";
                    else
                        debutRapport.Title = "BALANCE DE VÉRIFICATION COMPARATIVE";

                    if (cmbExercice.SelectedIndex >= 0)
                    {
                        // The reference reads as the selected year's name, "vs", then the
                        // comparative year's name.
                        debutRapport.Reference = string.Format("{0} vs {1}", cmbExercice.Text, cmbExerciceComparatif.Text);
                        p.Exercice = (Exercice)cmbExercice.SelectedItem;
                        p.ExerciceComparatif = (Exercice)cmbExerciceComparatif.SelectedItem;
                    }
                    else if (cmbPeriode.SelectedIndex >= 0)
                    {
                        Exercice.Periode periodeEnCours = (Exercice.Periode)cmbPeriode.SelectedItem;
                        Exercice.Periode periodeComp = (Exercice.Periode)cmbPeriodeComparatif.SelectedItem;
                        debutRapport.Reference = string.Format("{0} vs {1}", periodeEnCours.DescriptionPlusExerciceSansPadding, periodeComp.DescriptionPlusExerciceSansPadding);
                        p.Periode = periodeEnCours;
                        p.PeriodeComparatif = periodeComp;
                    }

                    // The comparative report writes the cutoff as month and day only. The simple
                    // and detail reports use the long date format.
                    if (!string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) && dtpDate.Date.Date != new DateTime(1, 1, 1).Date)
                    {
                        if (Langue.IsAnglais())
                            debutRapport.Reference += string.Format(" until {0}", dtpDate.Date.ToString("MMMM dd"));
                        else
                            debutRapport.Reference += string.Format(" jusqu'au {0}", dtpDate.Date.ToString("dd MMMM"));

                        p.Date = dtpDate.Date;
                    }

                    List<CompteGL.AffBalance> glSommaire = lstBalance.GetRange(0, lstBalance.Count);
                    glSommaire.RemoveAll(b => b.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre);

                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerifComparatif xtraBalComp = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerifComparatif(debutRapport, glSommaire, 
                        ColDebitSommaire.HeaderText, ColCréditSommaire.HeaderText, ColDebitComparatif.HeaderText, ColCreditComparatif.HeaderText, p);
                    xtraBalComp.CreateDocument();

                    frmPrint frm = new frmPrint(xtraBalComp);
                    frm.Show();
                }
                else   // Simple
                {
                    if (Langue.IsAnglais())
                        debutRapport.Title = "TRIAL BALANCE";
                    else
                        debutRapport.Title = "BALANCE DE VÉRIFICATION";

                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerif.stParametre p = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerif.stParametre();

                    if (cmbExercice.SelectedIndex >= 0)
                    {
                        debutRapport.Reference = cmbExercice.Text;
                        p.Exercice = (Exercice)cmbExercice.SelectedItem;
                    }
                    else if (cmbPeriode.SelectedIndex >= 0)
                    {
                        Exercice.Periode periodeEnCours = (Exercice.Periode)cmbPeriode.SelectedItem;
                        debutRapport.Reference = periodeEnCours.DescriptionPlusExerciceSansPadding;
                        p.PeriodeDe = periodeEnCours;
                    }

                    if (!string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) && dtpDate.Date.Date != new DateTime(1, 1, 1).Date)
                    {
                        if (Langue.IsAnglais())
                            debutRapport.Reference += string.Format(" until {0}", dtpDate.Date.ToLongDateString());
                        else
                            debutRapport.Reference += string.Format(" jusqu'au {0}", dtpDate.Date.ToLongDateString());

                        p.Date = dtpDate.Date;
                    }

                    List<CompteGL.AffBalance> glSommaire = lstBalance.GetRange(0, lstBalance.Count);
                    glSommaire.RemoveAll(b => b.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre);

                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerif xtraBal = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerif(debutRapport, glSommaire, p);
                    xtraBal.CreateDocument();

                    frmPrint frm = new frmPrint(xtraBal);
                    frm.Show();
                }
            }
            else if (customTabCtrl1.SelectedTab == tabDetail)
            {
                if (Langue.IsAnglais())
                    debutRapport.Title = "TRIAL BALANCE - DETAILED";
                else
                    debutRapport.Title = "BALANCE DE VÉRIFICATION - DÉTAILLÉE";

                Exercice exerciceEnCours = null;
                DateTime? date = null;
                Exercice.Periode periode = null;
                Exercice.Periode periodePrecedente = null;

                if (cmbExercice.SelectedIndex >= 0)
                {
                    debutRapport.Reference = cmbExercice.Text;
                    exerciceEnCours = (Exercice)cmbExercice.SelectedItem;
                }
                else if (cmbPeriode.SelectedIndex >= 0)
                {
                    periode = (Exercice.Periode)cmbPeriode.SelectedItem;
                    periodePrecedente = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(periode.IdExercice, periode.Ordre - 1);
                    debutRapport.Reference = periode.DescriptionPlusExerciceSansPadding;
                }

                if (!string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) && dtpDate.Date.Date != new DateTime(1, 1, 1).Date)
                {
                    if (Langue.IsAnglais())
                        debutRapport.Reference += string.Format(" until {0}", dtpDate.Date.ToLongDateString());
                    else
                        debutRapport.Reference += string.Format(" jusqu'au {0}", dtpDate.Date.ToLongDateString());

                    date = dtpDate.Date;
                }

                List<CompteGL.AffBalance.Detail> glDetail = lstDetail.GetRange(0, lstDetail.Count);
                glDetail.RemoveAll(dtl => dtl.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre);

                RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerifDetail xtraBalDetail = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerifDetail(debutRapport, glDetail, exerciceEnCours, date, periode, periodePrecedente, Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(Convert.ToInt32(lblDescriptionCompte.Tag)));
                xtraBalDetail.CreateDocument();

                frmPrint frm = new frmPrint(xtraBalDetail);
                frm.Show();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Compares, for the selected fiscal year, each account's balance in the external ledger
        /// read through Data.acombax with the sum of the local entries for the same account number.
        /// Accounts that differ are listed in an XML document. The work runs through Task.Run, and
        /// the continuation is scheduled on the UI synchronization context so ResultFromThread can
        /// show dialogs.
        /// </summary>
        private void qitmBalanceAcombaX_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // A continuation task stays WaitingForActivation until it runs, so a click while the
            // previous comparison is still pending returns here.
            if (task?.Status == TaskStatus.WaitingForActivation)
                return;

            // Captured here because this handler runs on the UI thread. ContinueWith uses it to
            // bring the result back.
            TaskScheduler syncContext = TaskScheduler.FromCurrentSynchronizationContext();

            XmlDocument doc = new XmlDocument();
            // compteur and doc are captured by both the task and its continuation. The count of
            // differing accounts decides between a message and a save dialog in ResultFromThread.
            int compteur = 0;

            task = Task.Run(() =>
            {
                Exercice exer_surf = null;

                // Reading the selected year is posted to the UI thread, because the task cannot
                // touch the combo box.
                BeginInvoke(new Action(() =>
                {
                    Cursor = Cursors.AppStarting;
                    exer_surf = (Exercice)cmbExercice.SelectedItem;
                }));

                // Paramètre de l'entête du XML
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The document is empty, so DocumentElement is null and the declaration is simply
                // appended. Query then becomes the root, and each Compte element is added under
                // it.
                XmlElement root = doc.DocumentElement;
                doc.InsertBefore(xmldecl, root);

                // Création du noeud Query
                XmlElement element = doc.CreateElement(string.Empty, "Query", string.Empty);
                doc.AppendChild(element);

                // Connexion à AcombaX
                Data.acombax.DevKey = "<ACOMBAX_DEV_KEY>";
                Data.acombax.Login("supervisor", "<ACOMBAX_PASSWORD>", new RENSATIX.Entites.Parametre().SocieteAcomba);

                // Récupérer l'exercice AcombaX qui convient avec celui de Rensatix
                WELMEVEX.QueryParameters<Exercise> qex = new WELMEVEX.QueryParameters<Exercise>();
                // AcombaX fiscal years are matched to Rensatix years by Number. First() throws if
                // AcombaX has no year with that number.
                qex.AddWhere(ex => ex.Number == exer_surf.Numero);
                var exer_acomba = Data.acombax.Read(qex).First();

                // Récupérer les périodes de l'exercice
                WELMEVEX.QueryParameters<Period> qper = new WELMEVEX.QueryParameters<Period>();
                // Only this year's periods are read. Their ids filter each account's periodic
                // balances below.
                qper.AddWhere(q => q.ExerciseId == exer_acomba.Id);
                var lstPeriode_acomba = Data.acombax.Read(qper).ToList();

                // Récupérer la liste des comptes de AcombaX
                WELMEVEX.QueryParameters<Account> qac = new WELMEVEX.QueryParameters<Account>();
                var lstAccounts = Data.acombax.Read(qac).ToList();

                BeginInvoke(new Action(() =>
                {
                    Cursor = Cursors.Default;
                }));

                // The progress maximum is the number of external accounts, and each one steps the
                // bar once.
                proBar.BeginInvoke(new Action(() =>
                {
                    proBar.Visible = true;
                    proBar.Refresh();
                    proBar.EditValue = 0;
                    proBar.Properties.Maximum = lstAccounts.Count();
                }));

                foreach (var account in lstAccounts)
                {
                    // Solde du compte acomba
                    decimal soldeCompte_acomba = 0;

                    // Récupérer les balances de chaque compte AcombaX
                    WELMEVEX.QueryParameters<AccountPeriodicBalance> qacp = new WELMEVEX.QueryParameters<AccountPeriodicBalance>();
                    qacp.AddWhere(q => q.AccountId == account.Id);
                    var balances = Data.acombax.Read(qacp).ToList();

                    // Balances of periods outside the matched year are skipped. Example: balances
                    // of 100 and 50 in this year's periods and 70 in another year's give 150.
                    foreach (var balance in balances)
                    {
                        if (lstPeriode_acomba.Exists(p => p.Id == balance.PeriodId))
                            soldeCompte_acomba += balance.Balance;
                    }

                    // For the three categories listed, the sign is reversed and zero stays
                    // unchanged. Example: -500 becomes 500, and 300 becomes -300. Other categories
                    // keep their sign before the comparison.
                    if (soldeCompte_acomba < 0 && (account.Category == "300_CAPITAL" || account.Category == "400_INCOME" || account.Category == "200_LIABILITIES"))
                        soldeCompte_acomba = Math.Abs(soldeCompte_acomba);
                    else if (soldeCompte_acomba > 0 && (account.Category == "300_CAPITAL" || account.Category == "400_INCOME" || account.Category == "200_LIABILITIES"))
                        soldeCompte_acomba *= -1;

                    // Récupérer le calcul du compte de Rensatix
                    CompteGL compte_surf = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(account.Number);
                    // The Rensatix side sums every entry of the fiscal year for this account. An
                    // AcombaX account number with no matching Rensatix account cannot be compared
                    // here.
                    List<CompteGL.AffBalance.Detail> lstDetail_surf = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstDetailDeBalance(compte_surf.IdCompteGL, exer_surf.IdExercice);

                    // With the cutoff visible and filled, local entries dated after it are dropped
                    // before summing.
                    if (dtpDate.Visible && !string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) && dtpDate.Date.Date != new DateTime(1, 1, 1).Date)
                        lstDetail_surf.RemoveAll(d => d.Date.Date > dtpDate.Date.Date);

                    decimal soldeCompte_surf = lstDetail_surf.Sum(b => b.GetCourant());

                    // The decimal comparison is exact, so a difference of even 0.01 adds the
                    // account.
                    if (soldeCompte_acomba != soldeCompte_surf)
                    {
                        XmlElement eCompte = doc.CreateElement(string.Empty, "Compte", string.Empty);

                        XmlElement eNumero = doc.CreateElement(string.Empty, "Numero", string.Empty);
                        // Each Compte element holds the local account's number and description,
                        // both balances, and their difference, with amounts formatted N2.
                        eNumero.InnerText = compte_surf.Numero;
                        XmlElement eDescription = doc.CreateElement(string.Empty, "Description", string.Empty);
                        eDescription.InnerText = compte_surf.Description;
                        XmlElement eSoldeRensatix = doc.CreateElement(string.Empty, "SoldeRensatix", string.Empty);
                        eSoldeRensatix.InnerText = soldeCompte_surf.ToString("N2");
                        XmlElement eSoldeAcombax = doc.CreateElement(string.Empty, "SoldeAcombaX", string.Empty);
                        eSoldeAcombax.InnerText = soldeCompte_acomba.ToString("N2");

                        XmlElement eDifference = doc.CreateElement(string.Empty, "Difference", string.Empty);
                        // The difference is Rensatix minus AcombaX. For example, 1,250.00 against
                        // 1,000.00 gives 250.00.
                        eDifference.InnerText = (soldeCompte_surf - soldeCompte_acomba).ToString("N2");

                        eCompte.AppendChild(eNumero);
                        eCompte.AppendChild(eDescription);
                        eCompte.AppendChild(eSoldeRensatix);
                        eCompte.AppendChild(eSoldeAcombax);
                        eCompte.AppendChild(eDifference);

                        doc.DocumentElement.AppendChild(eCompte);

                        compteur++;
                    }

                    // Checked after each account. Once the form is closing, the task returns
                    // without processing further accounts.
                    if (canceled)
                        return;

                    proBar.BeginInvoke(new Action(() =>
                    {
                        proBar.PerformStep();
                        proBar.Update();
                    }));
                }
            }).ContinueWith(r =>
            {
                // A fault shows the innermost exception's message. Otherwise the count and
                // document are handled on the UI thread through syncContext.
                if (r.IsFaulted)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(r.Exception.GetBaseException().Message);
                }
                else
                    ResultFromThread(compteur, doc);
            }, syncContext);
        }

        /// <summary>
        /// On the total row only, the four amount columns are drawn bold in black.
        /// </summary>
        private void dgvGrandLivre_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstBalance.Count && lstBalance[e.RowIndex].TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre)
            {
                if (dgvGrandLivre.Columns[e.ColumnIndex].Name == ColDebitSommaire.Name || dgvGrandLivre.Columns[e.ColumnIndex].Name == ColCréditSommaire.Name || dgvGrandLivre.Columns[e.ColumnIndex].Name == ColDebitComparatif.Name || dgvGrandLivre.Columns[e.ColumnIndex].Name == ColCreditComparatif.Name)
                {
                    e.CellStyle.Font = bFont;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// The summary reloads when it is the open tab. The detail reloads only when an account is
        /// open, as shown by a non-null Tag.
        /// </summary>
        private void dtpDate_DateValide(object sender, EventArgs e)
        {
            if (customTabCtrl1.SelectedTab == tabSommaire)
                RemplirTbl(true);
            else if (customTabCtrl1.SelectedTab == tabDetail && lblDescriptionCompte.Tag != null)
                RemplirTblDetail(true, Convert.ToInt32(lblDescriptionCompte.Tag));
        }

        /// <summary>
        /// Acts only on text the user has changed. An emptied field reloads the open tab without a
        /// cutoff. Filled text is left to the DateValide handler attached in Chargement.
        /// </summary>
        private void dtpDate_Validating(object sender, CancelEventArgs e)
        {
            if (!dtpDate.txtDate.Modified)
                return;

            if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text))
            {
                if (customTabCtrl1.SelectedTab == tabSommaire)
                    RemplirTbl(true);
                else if (customTabCtrl1.SelectedTab == tabDetail && lblDescriptionCompte.Tag != null)
                    RemplirTblDetail(true, Convert.ToInt32(lblDescriptionCompte.Tag));
            }

            // Modified is left true, so the next validation passes the check above again.
            dtpDate.txtDate.Modified = true;
        }

        /// <summary>
        /// Toggling the option reloads the summary, which adds zero rows when it is checked and
        /// drops them otherwise.
        /// </summary>
        private void chkAfficherCompteZero_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl(true);
        }

        private void frmBalanceVerification_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Read by the external comparison loop.
            canceled = true;
        }

        /// <summary>
        /// An index above 0 is a real comparative period. The amount headers then show the start
        /// year of each side, the four comparative columns appear, and the summary reloads to fetch
        /// the comparative amounts. Example: a current period starting in year Y and a comparative
        /// period starting in Y-1 give the headers Debit (Y) and Debit (Y-1).
        /// </summary>
        private void cmbPeriodeComparatif_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPeriodeComparatif.SelectedIndex > 0)
            {
                Exercice.Periode periode = (Exercice.Periode)cmbPeriode.SelectedItem;
                Exercice.Periode periodeComparative = (Exercice.Periode)cmbPeriodeComparatif.SelectedItem;

                if (Langue.IsAnglais())
                {
                    ColDebitSommaire.HeaderText = string.Format("Debit ({0})", periode.Debut.Year);
                    ColCréditSommaire.HeaderText = string.Format("Credit ({0})", periode.Debut.Year);
                    ColDebitComparatif.HeaderText = string.Format("Debit ({0})", periodeComparative.Debut.Year);
                    ColCreditComparatif.HeaderText = string.Format("Credit ({0})", periodeComparative.Debut.Year);
                }
                else
                {
                    ColDebitSommaire.HeaderText = string.Format("Débit ({0})", periode.Debut.Year);
                    ColCréditSommaire.HeaderText = string.Format("Crédit ({0})", periode.Debut.Year);
                    ColDebitComparatif.HeaderText = string.Format("Débit ({0})", periodeComparative.Debut.Year);
                    ColCreditComparatif.HeaderText = string.Format("Crédit ({0})", periodeComparative.Debut.Year);
                }

                ColDifferencePrc.Visible = true;
                ColDifference.Visible = true;
                ColDebitComparatif.Visible = true;
                ColCreditComparatif.Visible = true;

                RemplirTbl(true);
            }
            else
            {
                // For the placeholder or no choice, the headers return to plain text and the
                // comparative columns are hidden without a reload. CellValueNeeded already leaves
                // those cells blank because no comparative index is above 0.
                if (Langue.IsAnglais())
                {
                    ColDebitSommaire.HeaderText = "Debit";
                    ColCréditSommaire.HeaderText = "Credit";
                }
                else
                {
                    ColDebitSommaire.HeaderText = "Débit";
                    ColCréditSommaire.HeaderText = "Crédit";
                }

                ColDifferencePrc.Visible = false;
                ColDifference.Visible = false;
                ColDebitComparatif.Visible = false;
                ColCreditComparatif.Visible = false;
            }
        }

        /// <summary>
        /// Same rule as the comparative period handler, with the headers taken from each fiscal
        /// year's start year.
        /// </summary>
        private void cmbExerciceComparatif_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbExerciceComparatif.SelectedIndex > 0)
            {
                Exercice exercice = (Exercice)cmbExercice.SelectedItem;
                Exercice exerciceComparatif = (Exercice)cmbExerciceComparatif.SelectedItem;

                if (Langue.IsAnglais())
                {
                    ColDebitSommaire.HeaderText = string.Format("Debit ({0})", exercice.Debut.Year);
                    ColCréditSommaire.HeaderText = string.Format("Credit ({0})", exercice.Debut.Year);
                    ColDebitComparatif.HeaderText = string.Format("Debit ({0})", exerciceComparatif.Debut.Year);
                    ColCreditComparatif.HeaderText = string.Format("Credit ({0})", exerciceComparatif.Debut.Year);
                }
                else
                {
                    ColDebitSommaire.HeaderText = string.Format("Débit ({0})", exercice.Debut.Year);
                    ColCréditSommaire.HeaderText = string.Format("Crédit ({0})", exercice.Debut.Year);
                    ColDebitComparatif.HeaderText = string.Format("Débit ({0})", exerciceComparatif.Debut.Year);
                    ColCreditComparatif.HeaderText = string.Format("Crédit ({0})", exerciceComparatif.Debut.Year);
                }

                ColDifferencePrc.Visible = true;
                ColDifference.Visible = true;
                ColDebitComparatif.Visible = true;
                ColCreditComparatif.Visible = true;

                RemplirTbl(true);
            }
            else
            {
                if (Langue.IsAnglais())
                {
                    ColDebitSommaire.HeaderText = "Debit";
                    ColCréditSommaire.HeaderText = "Credit";
                }
                else
                {
                    ColDebitSommaire.HeaderText = "Débit";
                    ColCréditSommaire.HeaderText = "Crédit";
                }

                ColDifferencePrc.Visible = false;
                ColDifference.Visible = false;
                ColDebitComparatif.Visible = false;
                ColCreditComparatif.Visible = false;
            }
        }
        #endregion
    }
}
