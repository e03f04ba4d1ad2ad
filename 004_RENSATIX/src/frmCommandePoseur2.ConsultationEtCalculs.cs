/*
 * Builds the consultation grid of a poseur command screen, works out budget, granted, balance and
 * paid amounts for its rows, and creates command detail lines from installations.
 * RemplirTblConsultation loads rows from the database grouped by reference, supplier or
 * installation, following the checked radio button. It puts a summary header row before each group
 * in the shared lstConsultations and adds one grid row per list entry. It then starts background
 * tasks on copies of that list. Each task queries amounts and posts them back to the UI thread,
 * where a result is written only if the same row object is still at the captured index.
 * CalculerInfo does the same arithmetic for one installation into the summary labels, and
 * EnregistrerDetailAuto derives a new detail's quantity and cost from what is not yet granted and
 * inserts it.
 */
using ControlesRensatix;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using RENSATIX.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;
using static RENSATIX.Entites.CommandePoseur;
using Importer = RENSATIX.frmCommandePoseurInstallation.Importer;

namespace RENSATIX
{
    public partial class frmCommandePoseur2 : QRibbonForm
    {
        /// <summary>
        /// Rebuilds the grid from lstConsultations; when loadFromDb is false the list already in
        /// memory is shown again without a query or background recalculation.
        /// </summary>
        private void RemplirTblConsultation(bool loadFromDb)
        {
            // The busy cursor stays until the end of the synchronous part only; the background
            // amount tasks may still be running when it is reset.
            Cursor = Cursors.AppStarting;

            dgvConsultation.Rows.Clear();

            if (loadFromDb)
            {
                // The grouping defaults to reference, so it is also used when neither the supplier
                // nor the installation button is checked.
                Consultation.GrouperPar grouperPar = Consultation.GrouperPar.reference;

                if (rdnFournisseur.Checked)
                {
                    grouperPar = Consultation.GrouperPar.fournisseur;
                }
                else if (rdnInstallation.Checked)
                {
                    grouperPar = Consultation.GrouperPar.installation;
                }

                // A null bound means no limit on that side of the date range passed to the query.
                DateTime? debut = null;
                DateTime? fin = null;

                // A date picker counts as empty when its text is blank or when its date is the
                // first day of year 1, the default DateTime value.
                if (!string.IsNullOrWhiteSpace(dtpDebutConsultation.txtDate.Text) && dtpDebutConsultation.Date.Date != new DateTime(1, 1, 1).Date)
                {
                    debut = dtpDebutConsultation.Date;
                }

                if (!string.IsNullOrWhiteSpace(dtpFinConsultation.txtDate.Text) && dtpFinConsultation.Date.Date != new DateTime(1, 1, 1).Date)
                {
                    fin = dtpFinConsultation.Date;
                }

                // The grouping mode and the transaction line id are passed to the query together
                // with the optional date range.
                lstConsultations = Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetLstConsultationParTransac(idTransaction, grouperPar, debut, fin, idlignetransaction);

                // Only one of these three groupings is built, matching the checked radio button;
                // the other two stay null and are never enumerated.
                IEnumerable<IGrouping<int, Consultation>> grouperParReference = null;
                IEnumerable<IGrouping<int, Consultation>> grouperParFournisseur = null;
                IEnumerable<IGrouping<string, Consultation>> grouperParInstallation = null;

                if (rdnReference.Checked)
                {
                    // Groups by command id for the reference view, by supplier id for the supplier
                    // view and by line text for the installation view.
                    grouperParReference = from ins in lstConsultations
                                          group ins by ins.IdCommandePoseur;
                }
                else if (rdnFournisseur.Checked)
                {
                    grouperParFournisseur = from ins in lstConsultations
                                            group ins by ins.IdFournisseur;
                }
                else if (rdnInstallation.Checked)
                {
                    grouperParInstallation = from ins in lstConsultations
                                             group ins by ins.Ligne;
                }

                // Inserting into lstConsultations inside these loops does not upset the groups,
                // because LINQ grouping reads its whole source into a lookup as soon as
                // enumeration starts.
                if (rdnReference.Checked || rdnFournisseur.Checked)
                {
                    foreach (IGrouping<int, Consultation> g in rdnReference.Checked ? grouperParReference : grouperParFournisseur)
                    {
                        // The first member of each group supplies the header's shared fields, and
                        // the header is inserted at that member's position so it lands just before
                        // it.
                        Consultation cons = g.ToList<Consultation>()[0];
                        int index = lstConsultations.IndexOf(cons);
                        Consultation entete = new Consultation();
                        entete.DebutTravaux = cons.DebutTravaux;
                        entete.FinTravaux = cons.FinTravaux;
                        entete.Fournisseur = cons.Fournisseur;
                        entete.IdCommandePoseur = cons.IdCommandePoseur;
                        entete.IdFournisseur = cons.IdFournisseur;
                        entete.Reference = cons.Reference;
                        // The header total is the sum of the Total of every row in its group, for
                        // example rows of 120.00 and 80.50 give a header of 200.50.
                        entete.TotalEntete = g.ToList<Consultation>().Sum((Consultation d) => d.Total);
                        entete.TypeDeLigne = Consultation.TypeLigne.entete;

                        // Each insert shifts all later rows one place, so the index is looked up
                        // again for every group rather than computed in advance.
                        lstConsultations.Insert(index, entete);
                    }
                }
                else if (rdnInstallation.Checked)
                {
                    foreach(IGrouping<string, Consultation> g in grouperParInstallation)
                    {
                        // Installation headers copy the installation and transaction line ids and
                        // the unit, which Tsk_CalculerInfo needs later to query amounts for the
                        // header.
                        Consultation cons = g.ToList<Consultation>()[0];
                        int index = lstConsultations.IndexOf(cons);
                        Consultation entete = new Consultation();
                        entete.Ligne = cons.Ligne;
                        entete.Code = cons.Code;
                        entete.Installation = cons.Installation;
                        entete.IdInstallationDetaille = cons.IdInstallationDetaille;
                        entete.IdLigneTransaction = cons.IdLigneTransaction;
                        // Same group total as in the other views, summed over every row that
                        // shares this line text.
                        entete.TotalEntete = g.ToList<Consultation>().Sum((d) => d.Total);
                        entete.IdUniteMesure = cons.IdUniteMesure;
                        entete.TypeDeLigne = Consultation.TypeLigne.entete;

                        lstConsultations.Insert(index, entete);
                    }
                }

                // Each view starts two tasks: one for its own header amounts and
                // Tsk_calculerDetailPaye for the paid amount of each detail row.
                if (rdnInstallation.Checked)
                {
                    // GetRange(0, Count) hands each task its own shallow copy of the list, so the
                    // tasks can iterate while the UI thread changes lstConsultations; the rows are
                    // the same objects, which is what the later ReferenceEquals checks compare.
                    var tsk_calculerInfo = Task.Run(
                        () => Tsk_CalculerInfo(lstConsultations.GetRange(0, lstConsultations.Count))
                        );
                    var tsk_calculerPaye = Task.Run(
                        () => Tsk_calculerDetailPaye(lstConsultations.GetRange(0, lstConsultations.Count))
                        );

                    // WhenAll continues on a pool thread, so the final refresh is marshalled to
                    // the grid's UI thread with BeginInvoke.
                    Task.WhenAll(new Task[] { tsk_calculerInfo, tsk_calculerPaye }).ContinueWith(
                        (t) =>
                        {
                            dgvConsultation.BeginInvoke((Action)(() =>
                            {
                                dgvConsultation.Refresh();
                            }));
                        }
                        );
                }
                else if (rdnFournisseur.Checked)
                {
                    // In the supplier view the header task only fills the paid amount per
                    // supplier.
                    var tsk_calculerInfoFourn = Task.Run(
                        () => Tsk_calculerInfoFourn(lstConsultations.GetRange(0, lstConsultations.Count))
                        );
                    var tsk_calculerPaye = Task.Run(
                        () => Tsk_calculerDetailPaye(lstConsultations.GetRange(0, lstConsultations.Count))
                        );

                    Task.WhenAll(new Task[] { tsk_calculerInfoFourn, tsk_calculerPaye }).ContinueWith(
                        (t) =>
                        {
                            dgvConsultation.BeginInvoke((Action)(() =>
                            {
                                dgvConsultation.Refresh();
                            })
                            );
                        });
                }
                else if (rdnReference.Checked)
                {
                    // In the reference view the header task only fills the paid amount per
                    // command.
                    var tsk_calculerInfoCommPos = Task.Run(() => Tsk_calculerInfoCommandePoseur(lstConsultations.GetRange(0, lstConsultations.Count)));
                    var tsk_calculerPaye = Task.Run(() => Tsk_calculerDetailPaye(lstConsultations.GetRange(0, lstConsultations.Count)));

                    Task.WhenAll(new Task[] { tsk_calculerInfoCommPos, tsk_calculerPaye }).ContinueWith(
                        (t) =>
                        {
                            dgvConsultation.BeginInvoke((Action)(() =>
                            {
                                dgvConsultation.Refresh();
                            }));
                        });
                }
            }

            // Affichage des lignes contenu dans la liste lstConsultations

            if (lstConsultations.Count > 0)
            {
                // Adds one blank grid row per list entry, so grid row i stands for
                // lstConsultations[i].
                dgvConsultation.Rows.Add(lstConsultations.Count);

                for (int i = 0; i < dgvConsultation.RowCount; i++)
                {
                    // Row 0 is skipped because there is no row above it to widen.
                    if (i > 0)
                    {
                        if (lstConsultations[i].TypeDeLigne == Consultation.TypeLigne.entete)
                        {
                            // A 3 pixel divider under the row before each header sets groups apart
                            // visually.
                            dgvConsultation.Rows[i - 1].DividerHeight = 3;
                        }
                    }
                }
            }
            // Clearing the selection stops the first added row from showing as selected after the
            // reload.
            dgvConsultation.ClearSelection();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shared handler for the three grouping radio buttons; it runs for the button being
        /// unchecked as well as for the one being checked.
        /// </summary>
        private void CheckChangedEvent(object sender, EventArgs e)
        {
            // Only the newly checked button reloads, so one switch of grouping causes one database
            // load rather than two.
            if (((RadioButton)sender).Checked)
            {
                RemplirTblConsultation(true);
            }

            // Budget, granted and balance columns only make sense per installation, so they are
            // hidden in the reference and supplier views.
            if (rdnReference.Checked || rdnFournisseur.Checked)
            {
                ColBudgetConsultation.Visible = false;
                ColOctroyeConsultation.Visible = false;
                ColBalanceConsulation.Visible = false;

                ColBalanceBudget2.Visible = false;
                ColBudget2.Visible = false;
                ColOctroye2.Visible = false;

                pnlSwitch.Visible = false;
            }
            else
            {
                ColBudgetConsultation.Visible = true;
                ColOctroyeConsultation.Visible = true;
                ColBalanceConsulation.Visible = true;

                ColBalanceBudget2.Visible = true;
                ColBudget2.Visible = true;
                ColOctroye2.Visible = true;

                // The switch panel is hidden in both branches.
                pnlSwitch.Visible = false;
            }
        }

        /// <summary>
        /// Fills the summary labels for a single installation using the same amount rules as
        /// Tsk_CalculerInfo, but synchronously and straight into the labels.
        /// </summary>
        private void CalculerInfo(Installations ins)
        {
            decimal budget = 0m;
            decimal octroye = 0m;
            decimal qte_totale = 0m;
            decimal qte_heure_octroye = 0m;
            decimal paye = 0m;
            string um = string.Empty;

            // A positive installation detail id takes amounts from that detail; otherwise they
            // come from the transaction line itself.
            if (ins.IdInstallationDetaille.HasValue && ins.IdInstallationDetaille.Value > 0)
            {
                var detail = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(ins.IdInstallationDetaille.Value);

                // Budget is quantity times cost rounded to cents, halves away from zero: 3 times
                // 12.345 gives 37.035, shown as 37.04.
                budget = Math.Round(detail.Quantite * detail.Cout, 2, MidpointRounding.AwayFromZero);
                octroye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value);
                qte_heure_octroye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetHeureOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value);
                // The paid amount is queried by both the installation detail and the transaction
                // line.
                paye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParDetail(ins.IdInstallationDetaille, ins.IdLigneTransaction);

                // A quantity above 1 is tracked in units: the granted quantity is the granted
                // hours plus the granted quantity, for example 4 hours and 3 units give 7.
                if (detail.Quantite > 1)
                {
                    qte_totale = detail.Quantite;
                    qte_heure_octroye += Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value);

                    Mesure mesure = null;

                    // The unit code comes from the cached measure list; if no match is found the
                    // unit stays empty and the quantities show with no unit.
                    if (ins.IdUniteMesure > 0)
                        mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == ins.IdUniteMesure);

                    if (mesure != null)
                        um = mesure.Code;
                }
                else
                {
                    // A quantity of 1 or less has no unit balance, so N/A replaces the quantity
                    // labels.
                    um = "N/A";
                }
            }
            else
            {
                // Without an installation detail the transaction line's sold quantity and cost are
                // used, each treated as 0 when missing.
                var detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(ins.IdLigneTransaction, null, null);                

                decimal qte = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
                decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;

                budget = Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                octroye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParTransactionDetail(ins.IdLigneTransaction, 0);
                qte_heure_octroye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetHeureOctroyeParTransactionDetail(ins.IdLigneTransaction);
                                
                paye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParDetail(null, ins.IdLigneTransaction);

                if (qte > 1)
                {
                    qte_totale = qte;
                    qte_heure_octroye += Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParTransactionDetail(ins.IdLigneTransaction);

                    Mesure mesure = null;

                    if (detail.IdUniteMesure.HasValue && detail.IdUniteMesure.Value > 0)
                        mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == detail.IdUniteMesure.Value);

                    if (mesure != null)
                        um = mesure.Code;
                }
                else
                {
                    um = "N/A";
                }
            }

            // Amounts are formatted as currency in the current culture.
            lblBudget.Text = budget.ToString("C");
            lblOctroyé.Text = octroye.ToString("C");
            lblBalance.Text = (budget - octroye).ToString("C");
            lblPaye.Text = paye.ToString("C");

            // A nonzero balance, positive or negative, is highlighted in yellow; zero restores the
            // normal window colour.
            if (budget - octroye != 0)
            {
                lblBalance.BackColor = Color.Yellow;
            }
            else
            {
                lblBalance.BackColor = SystemColors.Window;
            }

            // With N/A all three quantity labels show N/A and the quantity balance colour is left
            // as it was.
            if (um == "N/A")
            {
                lblTotalQte.Text = um;
                lblOctroyeQte.Text = um;
                lblBalanceQte.Text = um;
            }
            else
            {
                lblTotalQte.Text = string.Format("{0} {1}", Methodes.DecimalToString(qte_totale), um);
                lblOctroyeQte.Text = string.Format("{0} {1}", Methodes.DecimalToString(qte_heure_octroye), um);
                // Quantity balance is total minus granted: a total of 10 with 7 granted shows 3
                // and turns yellow.
                lblBalanceQte.Text = string.Format("{0} {1}", Methodes.DecimalToString(qte_totale - qte_heure_octroye), um);

                if (qte_totale - qte_heure_octroye != 0)
                {
                    lblBalanceQte.BackColor = Color.Yellow;
                }
                else
                {
                    lblBalanceQte.BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Background task for the installation view; it repeats the CalculerInfo arithmetic for
        /// each row it keeps and posts the amounts back to the matching rows of lstConsultations.
        /// </summary>
        private void Tsk_CalculerInfo(List<Consultation> lst)
        {
            foreach (Consultation cons in lst)
            {
                // Outside the installation view headers are skipped and detail rows are computed.
                if (cons.TypeDeLigne == Consultation.TypeLigne.entete && !rdnInstallation.Checked)
                {
                    continue;
                }

                // Si l'affichage par installation est coché alors on ne veut pas l'info sur chaque ligne consultation
                if (cons.TypeDeLigne != Consultation.TypeLigne.entete && rdnInstallation.Checked)
                {
                    // In the installation view only headers are computed, since they carry the
                    // installation and transaction line ids copied from their group.
                    continue;
                }

                decimal budget = 0m;
                decimal octroye = 0m;
                decimal qte_totale = 0m;
                decimal qte_octroyee = 0m;
                decimal paye = 0m;
                string um = string.Empty;

                // Same source choice as CalculerInfo, but the id here is not nullable and is only
                // tested for being positive.
                if (cons.IdInstallationDetaille > 0)
                {
                    var detail = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(cons.IdInstallationDetaille);

                    budget = Math.Round(detail.Quantite * detail.Cout, 2, MidpointRounding.AwayFromZero);
                    octroye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParInstallationDetaille(cons.IdInstallationDetaille);
                    qte_octroyee = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetHeureOctroyeParInstallationDetaille(cons.IdInstallationDetaille);
                    paye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParDetail(cons.IdInstallationDetaille, cons.IdLigneTransaction);

                    if (detail.Quantite > 1)
                    {
                        qte_totale = detail.Quantite;
                        qte_octroyee += Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParInstallationDetaille(cons.IdInstallationDetaille);

                        Mesure mesure = null;

                        if (cons.IdUniteMesure > 0)
                            mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == cons.IdUniteMesure);

                        if (mesure != null)
                            um = mesure.Code;
                    }
                    else
                    {
                        // Unlike CalculerInfo, the granted quantity is reset to 0 when the
                        // quantity is 1 or less, so the row holds no stray hour count.
                        qte_octroyee = 0;
                        um = "N/A";
                    }
                }
                else
                {
                    // Transaction line fallback with missing quantity or cost treated as 0, as in
                    // CalculerInfo.
                    var detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(cons.IdLigneTransaction, null, null);

                    decimal qte = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
                    decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;

                    budget = Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    octroye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParTransactionDetail(cons.IdLigneTransaction, 0);
                    qte_octroyee = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetHeureOctroyeParTransactionDetail(cons.IdLigneTransaction);

                    paye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParDetail(null, cons.IdLigneTransaction);

                    if (qte > 1)
                    {
                        qte_totale = qte;
                        qte_octroyee += Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParTransactionDetail(cons.IdLigneTransaction);

                        Mesure mesure = null;

                        if (detail.IdUniteMesure.HasValue && detail.IdUniteMesure.Value > 0)
                            mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == detail.IdUniteMesure.Value);

                        if (mesure != null)
                            um = mesure.Code;
                    }
                    else
                    {
                        qte_octroyee = 0;
                        um = "N/A";
                    }
                }

                // The index is taken in the task's copy, which had the same order as
                // lstConsultations when the copy was made.
                int index = lst.IndexOf(cons);

                // Row writes run on the UI thread through the form's BeginInvoke, so
                // lstConsultations is only changed from that thread.
                BeginInvoke((Action)(() =>
                {
                    try
                    {
                        // A reload that shortened the list makes the index go out of range, and any
                        // other reload puts a different row at that index. Either result is dropped,
                        // because the new load starts its own tasks.
                        Consultation lstRow = lstConsultations[index];
                        // Writing only when the same object sits at that index keeps results from
                        // an older load off the rows of a newer one.
                        if (!ReferenceEquals(lstRow, cons)) return;
                        lstRow.Budget = budget;
                        lstRow.Octroye = octroye;
                        lstRow.Paye = paye;
                        lstRow.QteTotale = qte_totale;
                        lstRow.QteOctroyee = qte_octroyee;
                        // The unit is stored on header rows only.
                        if (lstRow.TypeDeLigne == Consultation.TypeLigne.entete)
                            lstRow.UM = um;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Background task for the supplier view: for each supplier header it queries the amount
        /// paid to that supplier on the current transaction.
        /// </summary>
        private void Tsk_calculerInfoFourn(List<Consultation> lst)
        {
            foreach (Consultation cons in lst)
            {
                // The view is checked again on each row, so headers left after a switch to another
                // view get no query.
                if (rdnFournisseur.Checked && cons.TypeDeLigne == Consultation.TypeLigne.entete)
                {
                    decimal paye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParFournisseur(idTransaction, cons.IdFournisseur);

                    int index = lst.IndexOf(cons);

                    // Posted to the UI thread and guarded by the same range and reference checks
                    // as in Tsk_CalculerInfo.
                    BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            Consultation lstRow = lstConsultations[index];
                            if (!ReferenceEquals(lstRow, cons)) return;
                            lstRow.Paye = paye;
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Runs in every view and fills the paid amount of each non-header row from its command
        /// detail id.
        /// </summary>
        private void Tsk_calculerDetailPaye(List<Consultation> lst)
        {
            foreach (Consultation cons in lst)
            {
                // Headers have no command detail of their own; their paid amount comes from the
                // view's header task.
                if (cons.TypeDeLigne == Consultation.TypeLigne.entete)
                {
                    continue;
                }

                decimal paye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParCommandePoseurDetail(cons.IdCommandePoseurDetail);

                int index = lst.IndexOf(cons);

                BeginInvoke((Action)(() =>
                {
                    try
                    {
                        Consultation lstRow = lstConsultations[index];
                        if (!ReferenceEquals(lstRow, cons)) return;
                        lstRow.Paye = paye;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }));
            }

            // This task refreshes the grid itself as soon as its own posts are queued, in addition
            // to the refresh after both tasks finish.
            dgvConsultation.BeginInvoke((Action)(() =>
            {
                dgvConsultation.Refresh();
            }));
        }

        /// <summary>
        /// Background task for the reference view: for each command header it queries the amount
        /// paid on that command.
        /// </summary>
        private void Tsk_calculerInfoCommandePoseur(List<Consultation> lst)
        {
            foreach (Consultation cons in lst)
            {
                // The reference view is rechecked per row, so a switch of view stops further
                // queries for headers.
                if (rdnReference.Checked && cons.TypeDeLigne == Consultation.TypeLigne.entete)
                {
                    decimal paye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParCommandePoseur(cons.IdCommandePoseur);

                    int index = lst.IndexOf(cons);

                    BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            Consultation lstRow = lstConsultations[index];
                            if (!ReferenceEquals(lstRow, cons)) return;
                            lstRow.Paye = paye;
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Creates one detail line on the current poseur command for the given installation, taking
        /// quantity and cost from what is still not granted, then inserts it.
        /// </summary>
        private void EnregistrerDetailAuto(Installations ins, Importer importeSelon)
        {
            // The supplier is looked up by the number typed in the supplier field, and its type
            // decides whether the line is priced by the hour.
            Comptabilite.Fournisseur frs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim(), null, null);
            Transaction.Detail det = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(ins.IdLigneTransaction, null, null);
            // The new detail is tied to the current command, the transaction line and the
            // installation detail, which may be null.
            var cpd = new CommandePoseur.Detail(0, commandePoseurEnCours.IdCommandePoseur, ins.IdLigneTransaction, null, ins.IdInstallationDetaille);

            if (ins.IdInstallationDetaille.HasValue && ins.IdInstallationDetaille.Value > 0)
            {
                Transaction.InstallationDetaille insdet = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(ins.IdInstallationDetaille.Value);

                // For an employee, cost is the selected hourly rate, and with avecQte the quantity
                // is the detail quantity minus hours already granted, for example 10 minus 4 gives
                // 6.
                if (frs.TypeFournisseur == Comptabilite.Fournisseur.Type.employe)
                {
                    if (cmbTauxHoraire.SelectedItem != null)
                        cpd.Cout = (cmbTauxHoraire.SelectedItem as Comptabilite.Fournisseur.TauxHoraire).Taux;

                    if (importeSelon == Importer.avecQte)
                        cpd.Quantite = insdet.Quantite - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetHeureOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value);
                }
                else
                {
                    // A quantity of exactly 1 is priced as a lump sum: with avecQte the cost is
                    // the detail cost minus the amount already granted, for example 500 minus 200
                    // gives 300.
                    if (insdet.Quantite == 1)
                    {
                        cpd.Quantite = 1;

                        if (importeSelon == Importer.avecQte)
                            cpd.Cout = insdet.Cout - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value);
                    }
                    else if (insdet.Quantite > 1)
                    {
                        // Quantities above 1 keep the unit cost, and with avecQte the quantity is
                        // reduced by the quantity already granted.
                        cpd.Cout = insdet.Cout;

                        if (importeSelon == Importer.avecQte)
                            cpd.Quantite = insdet.Quantite - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value);
                    }
                }

                // The note and then the piece, joined by a space, make up the details text; with
                // no note it starts with a space.
                cpd.Details = string.Empty;

                if (!string.IsNullOrWhiteSpace(insdet.Note))
                    cpd.Details = insdet.Note;

                if (!string.IsNullOrWhiteSpace(insdet.Piece))
                    cpd.Details = cpd.Details + " " + insdet.Piece;
            }
            else
            {
                // Same pricing rules applied to the transaction line, with a missing sold quantity
                // or cost treated as 0.
                if (frs.TypeFournisseur == Comptabilite.Fournisseur.Type.employe)
                {
                    if (cmbTauxHoraire.SelectedItem != null)
                        cpd.Cout = (cmbTauxHoraire.SelectedItem as Comptabilite.Fournisseur.TauxHoraire).Taux;

                    if (importeSelon == Importer.avecQte)
                        cpd.Quantite = (det.QteVendue.HasValue ? det.QteVendue.Value : 0) - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetHeureOctroyeParTransactionDetail(ins.IdLigneTransaction);
                }
                else
                {
                    if (det.QteVendue.HasValue && det.QteVendue.Value == 1)
                    {
                        cpd.Quantite = 1;

                        if (importeSelon == Importer.avecQte)
                            cpd.Cout = (det.Cout.HasValue ? det.Cout.Value : 0m) - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParTransactionDetail(ins.IdLigneTransaction, 0);
                    }
                    else if (det.QteVendue.HasValue && det.QteVendue.Value > 1)
                    {
                        cpd.Cout = det.Cout.HasValue ? det.Cout.Value : 0m;

                        if (importeSelon == Importer.avecQte)
                            cpd.Quantite = (det.QteVendue.HasValue ? det.QteVendue.Value : 0) - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParTransactionDetail(ins.IdLigneTransaction);
                    }
                }

                cpd.Details = string.Empty;

                if (!string.IsNullOrWhiteSpace(det.Note))
                    cpd.Details = det.Note;

                if (!string.IsNullOrWhiteSpace(det.Piece))
                    cpd.Details = cpd.Details + " " + det.Piece;
            }

            // selonLivraison overrides both values computed above with the installation's own
            // quantity and cost.
            if (importeSelon == Importer.selonLivraison)
            {
                cpd.Quantite = ins.Quantite;
                cpd.Cout = ins.Cout;
            }

            // Inserts the finished detail under the current command, passing the form's bloquer
            // value.
            cpd.Insert(commandePoseurEnCours.IdCommandePoseur, bloquer, null, null);
        }
    }
}
