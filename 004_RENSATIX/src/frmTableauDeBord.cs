/*
 * Handles the filter controls, tab switching and grouping options of a chart dashboard form. Most
 * filter changes follow one path: the handler resolves its input into fields shared across the
 * form (usagerEnCours, clientEnCours, transacEnCours, fournisseur, fournisseurService, dateDu,
 * dateAu), then calls customTabDashBoard_SelectedIndexChanged. That handler hides every chart and
 * statistic panel and reruns the loaders for the selected tab. Search buttons write the chosen
 * value into a text box, mark it Modified and call the matching Validating handler directly,
 * because those handlers skip unmodified text. GetDates turns the date range into interval
 * boundaries, and CountOccurenceSuivi counts follow-ups per interval. No reload happens while
 * canStartLoading is false.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    namespace CRM
    {
        public partial class frmTableauDeBord : QRibbonForm
        {
            /// <summary>
            /// Counts follow-ups per interval. A list of n boundaries gives n-1 counts, so the
            /// caller must pass at least one boundary, and exactly one boundary gives an empty
            /// result. Example: with boundaries at Sunday A, A+7 and A+14 there are two counts. An
            /// entry dated exactly A+7 is counted in the second interval only. One dated exactly
            /// A+14 is also counted there, because the second interval is the last.
            /// </summary>
            private int[] CountOccurenceSuivi(List<DateTime> date, List<Entites.SuiviTransaction> lst)
            {
                int[] tableau = new int[date.Count - 1];
                for (int i = 0; i < date.Count - 1; i++)
                {
                    // Each bucket includes its lower boundary and excludes its upper one, except
                    // the last bucket, which also includes its upper boundary.
                    tableau[i] = lst.FindAll(n => n.Date >= date[i] && (n.Date < date[i + 1] || (i == date.Count - 2 && n.Date == date[i + 1]))).Count;
                }
                return tableau;
            }
            /// <summary>
            /// Builds ordered boundaries between start_date and end_date for the checked grouping
            /// option, in the form CountOccurenceSuivi expects: each pair of neighbouring entries
            /// bounds one interval. When none of the four options is checked, the list comes back
            /// empty.
            /// </summary>
            private List<DateTime> GetDates(DateTime start_date, DateTime end_date)
            {
                List<DateTime> lstDates = new List<DateTime>();
                if (rdxSemaine.Checked)
                {
                    // Collects every Sunday inside the range. Example: if start is a Wednesday and
                    // end is the Tuesday 13 days later, this finds the Sundays 4 and 11 days after
                    // start.
                    for (DateTime i = start_date; i <= end_date; i = i.AddDays(1))
                    {
                        if (i.DayOfWeek == DayOfWeek.Sunday) lstDates.Add(i.Date);
                    }
                    // Append the first Sunday after end_date, which closes the last week. If
                    // end_date is itself a Sunday, it is already in the list from the loop
                    // above and opens that last week.
                    for (DateTime i = end_date.AddDays(1); i <= end_date.AddDays(7); i = i.AddDays(1))
                    {
                        if (i.DayOfWeek == DayOfWeek.Sunday)
                        {
                            lstDates.Add(i.Date);
                            break;
                        }
                    }
                    // Walks back at most seven days, so it always reaches the Sunday on or before
                    // start_date; inserting it at index 0 opens the first week. In the example,
                    // the Sunday 3 days before start is inserted, giving boundaries at -3, 4, 11
                    // and 18 days, which is three weeks.
                    for (DateTime i = start_date; i >= start_date.AddDays(-7); i = i.AddDays(-1))
                    {
                        if (i.DayOfWeek == DayOfWeek.Sunday)
                        {
                            // When start_date is itself a Sunday inside the range, the first loop
                            // has already added it, and Contains prevents a duplicate boundary.
                            if (!lstDates.Contains(i.Date)) lstDates.Insert(0, i.Date);
                            break;
                        }
                    }
                }
                else if (rdxMois.Checked)
                {
                    // Starting on the first of start_date's month makes the first interval cover
                    // that whole month.
                    DateTime first_date = new DateTime(start_date.Year, start_date.Month, 1);
                    for (DateTime i = first_date; i <= end_date; i = i.AddMonths(1))
                    {
                        lstDates.Add(i);
                        // On the last month start not after end_date, the next month start is also
                        // appended to close the range. Example: start on the 15th of March and end
                        // on the 10th of May gives March 1, April 1, May 1 and June 1, which is
                        // three monthly intervals.
                        if (i.AddMonths(1) > end_date)
                        {
                            lstDates.Add(i.AddMonths(1));
                        }
                    }
                }
                else if (rdxVendeur.Checked)
                {
                    // Produces a single interval spanning the whole range. Because it is the last
                    // interval, CountOccurenceSuivi also counts entries equal to end_date.
                    lstDates.Add(start_date);
                    lstDates.Add(end_date);
                }else if(rdxAnnee.Checked)
                {
                    // Uses the monthly scheme on January 1 of each year. A range that starts in
                    // one year and ends in the next gives three boundaries and two yearly
                    // intervals.
                    DateTime first_date = new DateTime(start_date.Year, 1, 1);
                    for (DateTime i = first_date; i <= end_date; i = i.AddYears(1))
                    {
                        lstDates.Add(i);
                        if (i.AddYears(1) > end_date)
                        {
                            lstDates.Add(i.AddYears(1));
                        }
                    }
                }
                return lstDates;
            }
            /// <summary>
            /// Clears the customer, user and reference boxes, their labels and the three statistic
            /// labels, and drops the current user and customer. Unlike the clear-screen command, it
            /// leaves the transaction, suppliers and dates untouched and does not reload.
            /// </summary>
            private void ViderEtResetFiltres()
            {
                txtClient.ResetText();
                txtUsager.ResetText();
                txtReference.ResetText();
                lblClient.ResetText();
                lblUsager.ResetText();
                labPourcSoumission.ResetText();
                labMoyBv.ResetText();
                labMoySoumission.ResetText();
                usagerEnCours = null;
                clientEnCours = null;
            }
            /// <summary>
            /// Hides all fourteen charts when invisible is true, and otherwise makes the same
            /// fourteen visible. The tab handler calls it with true before running a tab's loaders.
            /// </summary>
            private void rendreInvisibleLesCharts(bool invisible)
            {
                if (invisible)
                {
                    chartASEprobleme.Visible = false;
                    chartLeadGagnes.Visible = false;
                    chartProvenance.Visible = false;
                    chartTransactions1.Visible = false;
                    chartTransactions2.Visible = false;
                    chartTypeLead.Visible = false;
                    chartFournisseurASE.Visible = false;
                    chartFournASE.Visible = false;
                    chartAppelService.Visible = false;
                    chartClientASE.Visible = false;
                    chartFournisseurReq.Visible = false;
                    chartVendeurREQ.Visible = false;
                    chartVendeurCredit.Visible = false;
                    chartCategorieCredit.Visible = false;
                }
                else
                {
                    if (!chartASEprobleme.Visible) chartASEprobleme.Visible = true;
                    if (!chartLeadGagnes.Visible) chartLeadGagnes.Visible = true;
                    if (!chartProvenance.Visible) chartProvenance.Visible = true;
                    if (!chartTransactions1.Visible) chartTransactions1.Visible = true;
                    if (!chartTransactions2.Visible) chartTransactions2.Visible = true;
                    if (!chartTypeLead.Visible) chartTypeLead.Visible = true;
                    if (!chartFournisseurASE.Visible) chartFournisseurASE.Visible = true;
                    if (!chartFournASE.Visible) chartFournASE.Visible = true;
                    if (!chartAppelService.Visible) chartAppelService.Visible = true;
                    if (!chartClientASE.Visible) chartClientASE.Visible = true;
                    if (!chartFournisseurReq.Visible) chartFournisseurReq.Visible = true;
                    if (!chartVendeurREQ.Visible) chartVendeurREQ.Visible = true;
                    if (!chartVendeurCredit.Visible) chartVendeurCredit.Visible = true;
                    if (!chartCategorieCredit.Visible) chartCategorieCredit.Visible = true;
                }
            }
            /// <summary>
            /// Hides both statistic panels; the transactions and ASE branches of the tab handler
            /// position and show their own panel again afterwards.
            /// </summary>
            private void rendreInvisiblePanelDesStats()
            {
                panelStatsASE.Visible = false;
                panelStatsTransaction.Visible = false;
            }
            private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
            {
                this.Close();
            }
            /// <summary>
            /// Refresh reruns the tab handler. That handler ignores sender and e, so calling it
            /// with nulls is how every handler here asks for a reload.
            /// </summary>
            private void qitmRafraichir_MenuItemActivated(object sender, QMenuEventArgs e)
            {
                customTabDashBoard_SelectedIndexChanged(null, null);
            }

            /// <summary>
            /// Resolves the typed reference into transacEnCours and reloads. The search button also
            /// calls it directly with null arguments. It never reads e or sets e.Cancel, so focus
            /// can leave the box even after an invalid reference.
            /// </summary>
            private void txtReference_Validating(object sender, CancelEventArgs e)
            {
                // Only text changed since Modified was last cleared is processed; callers set
                // Modified to true to force a run.
                if (!txtReference.Modified) return;
                if (!string.IsNullOrWhiteSpace(txtReference.Text.Trim()))
                {
                    try
                    {
                        // Convert.ToInt32 throws on non-numeric or out-of-range text. The catch
                        // below turns that into the same message as an unknown reference.
                        var transaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(txtReference.Text.ToString()), null, null);
                        if(transaction == null)
                        {
                            String messageErreur;
                            if(Langue.IsAnglais())
                            {
                                messageErreur = "You must enter a valid transaction reference";
                            }
                            else
                            {
                                messageErreur = "Vous devez saisir une référence de transaction valide";
                            }
                            MessageBox.Show(messageErreur, "Attention");
                            return;
                        }
                        // Only a found transaction replaces transacEnCours and triggers a reload.
                        // On both error paths, the previously selected transaction stays in place.
                        transacEnCours = transaction;
                        customTabDashBoard_SelectedIndexChanged(null, null);
                    }
                    catch (Exception)
                    {
                        // Any exception from parsing or from the lookup lands here. transacEnCours
                        // stays unchanged and no reload runs.
                        String messageErreur;
                        if (Langue.IsAnglais())
                        {
                            messageErreur = "You must enter a valid transaction reference";
                        }
                        else
                        {
                            messageErreur = "Vous devez saisir une référence de transaction valide";
                        }
                        MessageBox.Show(messageErreur, "Attention");
                    }
                }
                else
                {
                    // Empty text removes the reference filter and reloads.
                    transacEnCours = null;
                    customTabDashBoard_SelectedIndexChanged(null, null);
                }
            }

            /// <summary>
            /// Opens the transaction search dialog. For a positive selected id, it loads that
            /// transaction and passes its reference to the Validating handler.
            /// </summary>
            private void btnRechercherRef_Click(object sender, EventArgs e)
            {
                frmRechercheTransaction frmRecherche = new frmRechercheTransaction(false, false);
                frmRecherche.ShowDialog();
                if (frmRecherche.IdTransactionSelectionne > 0)
                {
                    transacEnCours = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(
                        frmRecherche.IdTransactionSelectionne, null, null, true);
                    this.txtReference.Text = transacEnCours.Reference.ToString();
                    // Without marking the box modified, the Validating handler would return at its
                    // first check.
                    txtReference.Modified = true;
                    // The handler looks the transaction up again by reference, sets transacEnCours
                    // and reloads the tab.
                    txtReference_Validating(null, null);
                }
            }

            private void chxDateAu_KeyDown(object sender, KeyEventArgs e)
            {

            }

            private void chxDateDu_KeyDown(object sender, KeyEventArgs e)
            {

            }

            /// <summary>
            /// Puts the chosen customer's number in the box and forces validation, which then looks
            /// the customer up by that number.
            /// </summary>
            private void btnRechercherClient_Click(object sender, EventArgs e)
            {
                Comptabilite.frmRechercheClient frmRecherche = new Comptabilite.frmRechercheClient(false, true);
                frmRecherche.ShowDialog();
                if (frmRecherche.ClientSelectionne != null)
                {
                    txtClient.Text = frmRecherche.ClientSelectionne.Numero;
                    txtClient.Modified = true;
                    txtClient_Validating(null, null);
                }
            }

            /// <summary>
            /// Follows the same pattern for users, using the chosen user's NomUsager as the lookup
            /// text.
            /// </summary>
            private void btnRechercherUsager_Click(object sender, EventArgs e)
            {
                frmRechercheUsagers frmRecherche = new frmRechercheUsagers();
                frmRecherche.ShowDialog();
                if (frmRecherche.usagerSelectionne != null)
                {
                    txtUsager.Text = frmRecherche.usagerSelectionne.NomUsager;
                    txtUsager.Modified = true;
                    txtUsager_Validating(null, null);
                }
            }

            /// <summary>
            /// Resolves the typed user into usagerEnCours. An empty box clears the user filter and
            /// reloads, and a found user also reloads. An unknown user clears the box and label and
            /// shows a message, with no reload on that path.
            /// </summary>
            private void txtUsager_Validating(object sender, CancelEventArgs e)
            {
                if (!txtUsager.Modified) return;
                if (string.IsNullOrWhiteSpace(txtUsager.Text))
                {
                    lblUsager.ResetText();
                    usagerEnCours = null;
                    customTabDashBoard_SelectedIndexChanged(null, null);
                }
                else
                {
                    // A user filter and the per-seller grouping are kept apart: entering a user
                    // switches the grouping to weekly, and checking the per-seller option empties
                    // the user box. Checking rdxSemaine raises the grouping handlers, which can
                    // reload the pie and bar before the lookup below.
                    if (rdxVendeur.Checked) rdxSemaine.Checked = true;
                    Entites.Usager u = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text.Trim(), null, null);
                    if (u != null)
                    {
                        usagerEnCours = u;
                        // Rewrites the box with the stored NomUsager, so whatever input
                        // GetUsagerIndetermine matched is shown as the user name.
                        txtUsager.Text = u.NomUsager;
                        lblUsager.Text = u.Prenom + " " + u.Nom;
                        customTabDashBoard_SelectedIndexChanged(null, null);
                    }
                    else
                    {
                        usagerEnCours = null;
                        txtUsager.ResetText();
                        lblUsager.ResetText();
                        string messageErreur;
                        if (Langue.IsAnglais())
                        {
                            messageErreur = "The user or ID entered is invalid";
                        }
                        else
                        {
                            messageErreur = "Le nom d'usager ou ID saisi n'est pas valide";
                        }
                        MessageBox.Show(messageErreur, "Attention");
                    }
                }
            }

            /// <summary>
            /// Resolves the typed customer number into clientEnCours, with the same empty, found
            /// and unknown paths as the user box.
            /// </summary>
            private void txtClient_Validating(object sender, CancelEventArgs e)
            {
                if (!txtClient.Modified) return;
                if (string.IsNullOrWhiteSpace(txtClient.Text))
                {
                    lblClient.ResetText();
                    clientEnCours = null;
                    customTabDashBoard_SelectedIndexChanged(null, null);
                }
                else
                {
                    Comptabilite.Client c = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim(), null,null);
                    if (c != null)
                    {
                        clientEnCours = c;
                        // Company customers show only Nom; every other customer shows first name,
                        // then last name.
                        if (c.TypeDeClient == Comptabilite.Client.TypeClient.compagnie) lblClient.Text = c.Nom; else lblClient.Text = c.Prenom + " " + c.Nom;
                        customTabDashBoard_SelectedIndexChanged(null, null);
                    }
                    else
                    {
                        clientEnCours = null;
                        lblClient.ResetText();
                        txtClient.ResetText();
                        string messageErreur;
                        if (Langue.IsAnglais())
                        {
                            messageErreur = "The customer name or ID entered is invalid";
                        }
                        else
                        {
                            messageErreur = "Le nom du client ou ID saisi n'est pas valide";
                        }
                        MessageBox.Show(messageErreur, "Attention");
                    }
                }
            }

            private void chxDateDu_Validating(object sender, CancelEventArgs e)
            {
            }

            private void chxDateAu_Validating(object sender, CancelEventArgs e)
            {
            }

            /// <summary>
            /// Clear-screen command. It resets every filter box and label and the shared filter
            /// fields, sets the date pickers to the 30 days ending now, selects the first problem
            /// type, then reloads once.
            /// </summary>
            private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
            {
                txtClient.ResetText();
                txtUsager.ResetText();
                txtReference.ResetText();
                // DateTime.Now keeps the time of day, so the window runs from this moment 30 days
                // ago to this moment.
                DateTime today = DateTime.Now;
                DateTime dateDu = today.AddDays(-30);
                DateTime dateAu = today;
                chxDateDu.Date = dateDu;
                chxDateAu.Date = dateAu;
                lblClient.ResetText();
                lblUsager.ResetText();
                labPourcSoumission.ResetText();
                labMoyBv.ResetText();
                labMoySoumission.ResetText();
                txtFournisseur.ResetText();
                txtFournisseurService.ResetText();
                lblFournisseur.ResetText();
                lblFournisseurService.ResetText();
                cmbTypeProbleme.SelectedIndex = 0;
                usagerEnCours = null;
                fournisseur = null;
                fournisseurService = null;
                clientEnCours = null;
                transacEnCours = null;
                customTabDashBoard_SelectedIndexChanged(null, null);
            }

            /// <summary>
            /// The four grouping handlers share loadBarCalled. Switching between these options
            /// raises CheckedChanged twice: once for the option losing its check and once for the
            /// option gaining it. The first call reloads the pie and bar and sets the flag; the
            /// second only clears the flag, so each switch reloads once.
            /// </summary>
            private void rdxSemaine_CheckedChanged(object sender, EventArgs e)
            {

                if (loadBarCalled)
                {
                    loadBarCalled = false;
                }
                else
                {
                    loadChartPie();
                    loadBar();
                    loadBarCalled = true;
                }
                
            }

            private void rdxMois_CheckedChanged(object sender, EventArgs e)
            {
                if (loadBarCalled)
                {
                    loadBarCalled = false;
                }
                else
                {
                    loadChartPie();
                    loadBar();
                    loadBarCalled = true;
                }
            }

            /// <summary>
            /// Uses the same toggle as the other grouping handlers. When the per-seller option is
            /// checked and a user is entered, the user box is emptied before the reload.
            /// </summary>
            private void rdxVendeur_CheckedChanged(object sender, EventArgs e)
            {
                if (loadBarCalled)
                {
                    loadBarCalled = false;
                }
                else
                {
                    if (rdxVendeur.Checked && !string.IsNullOrWhiteSpace(txtUsager.Text)) txtUsager.Text = "";
                    loadChartPie();
                    loadBar();
                    loadBarCalled = true;
                }
            }

            private void rdxAnnee_CheckedChanged(object sender, EventArgs e)
            {
                if (loadBarCalled)
                {
                    loadBarCalled = false;
                }
                else
                {
                    loadChartPie();
                    loadBar();
                    loadBarCalled = true;
                }
            }

            /// <summary>
            /// The team option only affects the per-seller grouping, so it reloads the bar alone
            /// and only in that mode.
            /// </summary>
            private void chxEquipe_CheckedChanged(object sender, EventArgs e)
            {
                if (!rdxVendeur.Checked) return;
                loadBar();
            }

            /// <summary>
            /// Team inclusion only matters when a user is entered, so without one nothing is
            /// reloaded.
            /// </summary>
            private void chkInclureEquipe_CheckedChanged(object sender, EventArgs e)
            {
                if (string.IsNullOrWhiteSpace(txtUsager.Text)) return;
                customTabDashBoard_SelectedIndexChanged(null, null);
            }

            /// <summary>
            /// Central reload, called with null arguments by the filter handlers. Nothing happens
            /// until canStartLoading is true. It recomputes the dates and hides all statistic
            /// panels and charts. Then the branch for the selected tab calls the resetEtBloquer
            /// helpers with its own flags, positions and shows its panels, and runs its loaders. If
            /// no branch matches, everything stays hidden.
            /// </summary>
            private void customTabDashBoard_SelectedIndexChanged(object sender, EventArgs e)
            {
                if (!canStartLoading) return;
                panelGroupe.Visible = true;
                panelASE.Visible = false;
                setDates();
                rendreInvisiblePanelDesStats();
                rendreInvisibleLesCharts(true);
                // The transactions tab sets no wait cursor. Its statistic panel is placed at (44,
                // 260) and shown only after the loaders have run.
                if (customTabDashBoard.SelectedTab == tabTransactions)
                {
                    resetEtBloquerClient(false);
                    resetEtBloquerUsager(false);
                    resetEtBloquerReference(true);
                    loadChartPie();
                    loadBar();
                    panelStatsTransaction.Location = new Point(44, 260);
                    panelStatsTransaction.Visible = true;
                }
                else if(customTabDashBoard.SelectedTab == tabLead)
                {
                    // The wait cursor is set before the loaders and restored after them.
                    // panelGroupe is hidden on this tab and on every later branch.
                    this.Cursor = Cursors.AppStarting;
                    panelGroupe.Visible = false;
                    resetEtBloquerClient(true);
                    resetEtBloquerUsager(false);
                    resetEtBloquerReference(true);
                    loadProvenanceLead();
                    loadTypeLead();
                    loadLeadGagnes();
                    this.Cursor = Cursors.Default;

                }
                else if(customTabDashBoard.SelectedTab == tabASE)
                {
                    // The ASE tab shows both the filter panel at (44, 176) and its statistic panel
                    // at (44, 265), then runs five loaders.
                    this.Cursor = Cursors.AppStarting;
                    panelGroupe.Visible = false;
                    panelASE.Location = new Point(44, 176);
                    panelASE.Visible = true;
                    panelStatsASE.Location = new Point(44, 265);
                    panelStatsASE.Visible = true;
                    resetEtBloquerClient(false);
                    resetEtBloquerUsager(true);
                    resetEtBloquerReference(true);
                    resetEtBloquerPourRequisition(false);
                    loadTypeAppelASE();
                    loadFournisseurASE();
                    loadFournASE();
                    loadASE();
                    loadClientASE();
                    this.Cursor = Cursors.Default;
                }
                else if(customTabDashBoard.SelectedTab == tabBonRetour)
                {
                    // Reuses panelASE at the same position but shows no statistic panel, and runs
                    // only loadFournisseurReq.
                    this.Cursor = Cursors.AppStarting;
                    panelGroupe.Visible = false;
                    panelASE.Location = new Point(44, 176);
                    panelASE.Visible = true;
                    resetEtBloquerUsager(false);
                    resetEtBloquerClient(true);
                    resetEtBloquerReference(true);
                    resetEtBloquerPourRequisition(true);
                    loadFournisseurReq();
                    this.Cursor = Cursors.Default;
                }else if (customTabDashBoard.SelectedTab == tabNoteCredit)
                {
                    // Shows neither panelASE nor a statistic panel, and runs the two credit
                    // loaders.
                    this.Cursor = Cursors.AppStarting;
                    panelGroupe.Visible = false;
                    resetEtBloquerUsager(false);
                    resetEtBloquerClient(false);
                    resetEtBloquerReference(false);
                    loadVendeurCredit();
                    loadCategorieCredit();
                    this.Cursor = Cursors.Default;
                }
            }

            /// <summary>
            /// Reloads only when the picker's date differs from the dateDu field, so repeated
            /// validation of an unchanged date does nothing. A cleared picker is set to
            /// DateTime.MinValue before that value is copied into dateDu.
            /// </summary>
            private void chxDateDu_DateValide(object sender, EventArgs e)
            {
                if (dateDu == chxDateDu.Date) return;
                if (string.IsNullOrWhiteSpace(chxDateDu.txtDate.Text))
                {
                    chxDateDu.Date = DateTime.MinValue;
                }
                dateDu = chxDateDu.Date;
                customTabDashBoard_SelectedIndexChanged(null, null);
            }

            /// <summary>
            /// Handles the end date the same way, with the dateAu field.
            /// </summary>
            private void chxDateAu_DateValide(object sender, EventArgs e)
            {
                if (dateAu == chxDateAu.Date) return;
                if (string.IsNullOrWhiteSpace(chxDateAu.txtDate.Text))
                {
                    chxDateAu.Date = DateTime.MinValue;
                }
                dateAu = chxDateAu.Date;
                customTabDashBoard_SelectedIndexChanged(null, null);
            }

            /// <summary>
            /// Reloads only the won-leads chart, and does so without checking canStartLoading.
            /// </summary>
            private void chkEquipesSeulementLead_CheckedChanged(object sender, EventArgs e)
            {
                loadLeadGagnes();
            }

            /// <summary>
            /// Uses only the first supplier of the dialog's selection. Its number goes into the box
            /// and validation is forced.
            /// </summary>
            private void btnFournisseurService_Click(object sender, EventArgs e)
            {
                frmRechercheFournService2 frmFourn = new frmRechercheFournService2(false, DateTime.Today.Date, true, frmRechercheFournService2.AppelerPar.autre, true, false);
                frmFourn.ShowDialog();
                if (frmFourn.LstFournSelectionne != null && frmFourn.LstFournSelectionne.Count > 0)
                {
                    Comptabilite.Fournisseur f = frmFourn.LstFournSelectionne[0];
                    if (f != null)
                    {
                        txtFournisseurService.Text = f.Numero;
                        txtFournisseurService.Modified = true;
                        txtFournisseurService_Validating(null, null);
                    }
                }
            }

            /// <summary>
            /// Resolves the service supplier into fournisseurService. Modified is cleared at once,
            /// so later focus changes skip the lookup until the text is edited again. Unlike the
            /// customer and user boxes, an unknown number still triggers a reload, with the
            /// supplier filter removed.
            /// </summary>
            private void txtFournisseurService_Validating(object sender, CancelEventArgs e)
            {
                if (!txtFournisseurService.Modified) return;
                if (!string.IsNullOrWhiteSpace(txtFournisseurService.Text.Trim()))
                {
                    txtFournisseurService.Modified = false;
                    fournisseurService = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurService.Text.Trim(), null, null, 0, null, null);
                    if (fournisseurService != null)
                    {
                        lblFournisseurService.Text = fournisseurService.NomAffichage;
                        customTabDashBoard_SelectedIndexChanged(null, null);
                    }
                    else
                    {
                        lblFournisseurService.ResetText();
                        fournisseurService = null;
                        String messageErreur;
                        if (Langue.IsAnglais())
                        {
                            messageErreur = "The number entered is invalid";
                        }
                        else
                        {
                            messageErreur = "Le numéro du fournisseur saisi n'est pas valide";
                        }
                        MessageBox.Show(messageErreur, "Attention");
                        customTabDashBoard_SelectedIndexChanged(null, null);
                    }
                }
                else
                {
                    txtFournisseurService.Modified = false;
                    fournisseurService = null;
                    lblFournisseurService.ResetText();
                    customTabDashBoard_SelectedIndexChanged(null, null);
                }
            }

            /// <summary>
            /// Follows the same flow for fournisseur, with three differences. The text is passed
            /// untrimmed, the label shows Nom rather than NomAffichage, and Modified is cleared
            /// only when the box is not empty.
            /// </summary>
            private void txtFournisseur_Validating(object sender, CancelEventArgs e)
            {
                if (!txtFournisseur.Modified) return;
                if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
                {
                    fournisseur = null;
                    lblFournisseur.ResetText();

                    customTabDashBoard_SelectedIndexChanged(null, null);
                }
                else
                {
                    txtFournisseur.Modified = false;
                    fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text, null, null, 0, null, null);
                    if (fournisseur != null)
                    {
                        lblFournisseur.Text = fournisseur.Nom;
                        customTabDashBoard_SelectedIndexChanged(null, null);
                    }
                    else
                    {
                        fournisseur = null;
                        lblFournisseur.ResetText();
                        String messageErreur;
                        if (Langue.IsAnglais())
                        {
                            messageErreur = "The number entered is invalid";
                        }
                        else
                        {
                            messageErreur = "Le numéro du fournisseur saisi n'est pas valide";
                        }
                        MessageBox.Show(messageErreur, "Attention");
                        customTabDashBoard_SelectedIndexChanged(null, null);
                    }
                }
            }

            /// <summary>
            /// Passes the chosen supplier's number to the Validating handler, marking the box
            /// modified so that handler does not skip it.
            /// </summary>
            private void btnFournisseur_Click(object sender, EventArgs e)
            {
                Comptabilite.frmRechercheFournisseur frmFourn = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
                frmFourn.ShowDialog();
                if(frmFourn.FournisseurSelectionne != null)
                {
                    this.txtFournisseur.Text = frmFourn.FournisseurSelectionne.Numero;
                    txtFournisseur.Modified = true;
                    txtFournisseur_Validating(null, null);
                }
            }

            /// <summary>
            /// A new problem type reloads four of the ASE charts; loadTypeAppelASE is not rerun.
            /// Nothing loads while canStartLoading is false.
            /// </summary>
            private void cmbTypeProbleme_SelectedIndexChanged(object sender, EventArgs e)
            {
                if (!canStartLoading) return;
                this.Cursor = Cursors.AppStarting;
                loadFournisseurASE();
                loadFournASE();
                loadASE();
                loadClientASE();
                this.Cursor = Cursors.Default;
            }

            /// <summary>
            /// Each view radio button shows its own panel when checked and hides it when unchecked,
            /// so switching views swaps panels. The problem view disables the problem-type combo;
            /// rdbFournisseurASE, rdbFournASE, rdbParAppel and rdbParClient enable it again.
            /// </summary>
            private void rdbProblemeASE_CheckedChanged(object sender, EventArgs e)
            {
                if (rdbProblemeASE.Checked)
                {
                    panelProblemeASE.Visible = true;
                    cmbTypeProbleme.Enabled = false;
                }
                else
                {
                    panelProblemeASE.Visible = false;
                }
            }

            private void rdbFournisseur_CheckedChanged(object sender, EventArgs e)
            {
                if (rdbFournisseurASE.Checked)
                {
                    panelFournisseurASE.Visible = true;
                    cmbTypeProbleme.Enabled = true;
                }
                else
                {
                    panelFournisseurASE.Visible = false;
                }
            }

            private void rdbFournASE_CheckedChanged(object sender, EventArgs e)
            {
                if (rdbFournASE.Checked)
                {
                    panelFournASE.Visible = true;
                    cmbTypeProbleme.Enabled = true;
                }
                else
                {
                    panelFournASE.Visible = false;
                }
            }

            private void rdbParAppel_CheckedChanged(object sender, EventArgs e)
            {
                if(rdbParAppel.Checked)
                {
                    panelAppelService.Visible = true;
                    cmbTypeProbleme.Enabled = true;
                }
                else
                {
                    panelAppelService.Visible = false;
                }
            }

            private void rdbParClient_CheckedChanged(object sender, EventArgs e)
            {
                if(rdbParClient.Checked)
                {
                    panelClientASE.Visible=true;
                    cmbTypeProbleme.Enabled = true;
                }
                else
                {
                    panelClientASE.Visible = false;
                }
            }

            /// <summary>
            /// Uses the same show-and-hide pattern for the requisition views, with no effect on the
            /// problem-type combo.
            /// </summary>
            private void rdbFournisseurREQ_CheckedChanged(object sender, EventArgs e)
            {
                if(rdbFournisseurREQ.Checked)
                {
                    panelFournisseurREQ.Visible = true;
                }
                else
                {
                    panelFournisseurREQ.Visible = false;
                }
            }

            private void rdbVendeurREQ_CheckedChanged(object sender, EventArgs e)
            {
                if(rdbVendeurREQ.Checked)
                {
                    panelVendeurREQ.Visible = true;
                }
                else
                {
                    panelVendeurREQ.Visible = false;
                }
            }

            /// <summary>
            /// Lead views follow the same pattern, showing one of panelUsagerLead and
            /// panelProvenanceEtTypeLead.
            /// </summary>
            private void rdbUsagerLead_CheckedChanged(object sender, EventArgs e)
            {
                if(rdbUsagerLead.Checked)
                {
                    panelUsagerLead.Visible = true;
                }
                else
                {
                    panelUsagerLead.Visible = false;
                }
            }

            private void rdbProvenanceEtType_CheckedChanged(object sender, EventArgs e)
            {
                if(rdbProvenanceEtType.Checked)
                {
                    panelProvenanceEtTypeLead.Visible = true;
                }
                else
                {
                    panelProvenanceEtTypeLead.Visible = false;
                }
            }

            /// <summary>
            /// pbHide and pbShow, together with the two panel click handlers below, keep exactly
            /// one of panelMenuVisible and panelMenuInvisible shown.
            /// </summary>
            private void pbHide_Click(object sender, EventArgs e)
            {
                panelMenuVisible.Visible = false;
                panelMenuInvisible.Visible=true;
            }
            private void pbShow_Click(object sender, EventArgs e)
            {
                panelMenuVisible.Visible=true;
                panelMenuInvisible.Visible = false;
            }

            private void panelMenuInvisible_Click(object sender, EventArgs e)
            {
                panelMenuInvisible.Visible = false;
                panelMenuVisible.Visible = true;
            }

            /// <summary>
            /// Clicking customPanel3 collapses the menu the same way pbHide does.
            /// </summary>
            private void customPanel3_Click(object sender, EventArgs e)
            {
                panelMenuInvisible.Visible = true;
                panelMenuVisible.Visible = false;
            }

            /// <summary>
            /// The credit views swap panelVendeurCredit and panelCategorieCredit with the same
            /// pattern.
            /// </summary>
            private void rdbVendeurCredit_CheckedChanged(object sender, EventArgs e)
            {
                if(rdbVendeurCredit.Checked)
                {
                    panelVendeurCredit.Visible = true;
                }
                else
                {
                    panelVendeurCredit.Visible = false;
                }
            }

            private void rdbCategorieCredit_CheckedChanged(object sender, EventArgs e)
            {
                if (rdbCategorieCredit.Checked)
                {
                    panelCategorieCredit.Visible = true;
                }
                else
                {
                    panelCategorieCredit.Visible = false;
                }
            }

            /// <summary>
            /// The first load when the form appears runs only the pie and bar loaders, not the full
            /// tab handler.
            /// </summary>
            private void frmTableauDeBord_Shown(object sender, EventArgs e)
            {
                if(canStartLoading)
                {
                    loadChartPie();
                    loadBar();
                }
            }

            /// <summary>
            /// Disposes the components container only on explicit disposal, then lets the base form
            /// release the rest.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
