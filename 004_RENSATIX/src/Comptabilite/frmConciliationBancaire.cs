/*
 * Runs the bank reconciliation screen. A bank account and a statement date (or a saved
 * reconciliation number) drive AfficherConciliation, which fills conciliationEnCours and
 * lstDetails from the database. The virtual-mode grid reads and writes lstDetails row by row,
 * where ticking a line marks it as no longer outstanding. Enregistrer writes the header and then
 * rewrites every detail row, and printing saves first when the period is open. The fields
 * conciliationEnCours, lstDetails and isModify are shared by every handler, and each action that
 * would discard the screen first checks isModify and offers to save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using ControlesRensatix;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX.Comptabilite
{
    public partial class frmConciliationBancaire : QRibbonForm
    {
        #region Variables
        /// <summary>
        /// Null while the shown lines are not saved as a reconciliation. AfficherConciliation sets
        /// it when a record exists for the date and account, and Enregistrer sets it after Insert.
        /// Next, previous, delete and print all start from it, and ViderEcran sets it back to null.
        /// </summary>
        private ConciliationBancaire conciliationEnCours;
        /// <summary>
        /// Backing list of the virtual-mode grid: grid row i always shows lstDetails[i]. Any
        /// reorder, removal or replacement must therefore be followed by RemplirTbl. Sorting
        /// replaces the list with a new instance rather than reordering it in place.
        /// </summary>
        private List<ConciliationBancaire.AffConciliation> lstDetails;
        /// <summary>
        /// True when the screen holds unsaved work. Text edits in the balance and deposit fields,
        /// checkbox changes and a freshly loaded reconciliation that has no saved record all set
        /// it. Every path that reloads, clears or closes the screen tests it first.
        /// </summary>
        private bool isModify;
        private object token;
        /// <summary>
        /// Account id and date that the current lstDetails was loaded for. When Enregistrer creates
        /// a new reconciliation it uses these values instead of the fields, so the header matches
        /// the lines on screen even if the fields were edited without a reload.
        /// </summary>
        private int idCompteAffiche;
        private DateTime dateAffichee;
        #endregion

        /// <summary>
        /// Order matters here: InitializeComponent must create the controls before the translation
        /// and Chargement touch them.
        /// </summary>
        public frmConciliationBancaire()
        {
            InitializeComponent();
            //Initialisation variables
            token = new object();

            ChargerTraduction();

            Chargement();
        }

        /// <summary>
        /// The designer texts are French, so only the English case overrides them. Headers and
        /// labels that are not listed here keep their designer text in both languages.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Bank reconciliation";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";
                qitmImprimer.Title = "Print";
                qitmSupprimer.Title = "Delete";
                label1.Text = "Reconciliation";
                label2.Text = "Bank account";
                label3.Text = "Ending bank statement balance";
                label7.Text = "Outstanding deposit ($)";
                ColNumero.HeaderText = "Number";
                ColCheque.HeaderText = "Check";
                ColDebit.HeaderText = "Debit";
                ColCredit.HeaderText = "Credit";
                qitmMasquerLignesCochees.Title = "Hide checked lines";
                qitmRafraichir.Title = "Refresh";
            }
        }

        /// <summary>
        /// Wires the runtime behaviour that the designer does not hold: the entry handling on the
        /// five input fields, the default date and the handlers that mark the screen as modified.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(new Control[] { txtNumero, dtpDate.txtDate, txtCompteBancaire, txtSoldeReleve, txtDepot });
            // The date is set before the DateValide handler is attached below, so this first
            // assignment cannot reach dtpDate_DateValide and start a load at startup.
            dtpDate.Date = DateTime.Now;
            ColSelectionner.ToolTipText = Langue.IsAnglais() ? "Checked = No longer outstanding" : "Coché = N'est plus en circulation";

            // From here on, every text change in the balance or deposit field counts as a
            // modification, including changes made by code in AfficherConciliation and ViderEcran.
            // Those methods therefore reset isModify and the buttons after they write to the
            // fields.
            txtSoldeReleve.TextChanged += TextChangedEvent;
            txtDepot.TextChanged += TextChangedEvent;
            dtpDate.DateValide += dtpDate_DateValide;
        }

        /// <summary>
        /// Vide tous les champs d'écran
        /// </summary>
        private void ViderEcran()
        {
            //Réinitialise contrôles
            txtNumero.ResetText();
            // The number field is cleared first. Because this method runs on the UI thread, no
            // grid repaint can occur between clearing the rows and nulling lstDetails further
            // down.
            txtCompteBancaire.ResetText();
            lblCompteBancaire.ResetText();
            dtpDate.Date = DateTime.Now;
            txtSoldeReleve.ResetText();
            dgvEcriture.Rows.Clear();
            txtDepot.ResetText();
            conciliationEnCours = null;
            lstDetails = null;
            //Initialisation variables
            EnableStateField(true);
            // This must come after the ResetText calls above. Clearing a non-empty balance or
            // deposit field raises TextChangedEvent, which sets isModify and enables Save and
            // Print. Without this reset, an emptied screen would still ask to be saved.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmImprimer.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmRafraichir.Enabled = false;
        }

        /// <summary>
        /// Shared handler for the balance and deposit fields. It removes the warning colour that
        /// Util.GetCouleurTextbox may have applied and marks the reconciliation as modified, so
        /// Save and Print become available.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            qitmEnregistrer.Enabled = true;
            qitmImprimer.Enabled = true;
            isModify = true;
        }

        /// <summary>
        /// Affiche la conciliation pour le compte, l'année et le mois choisi
        /// </summary>
        private bool AfficherConciliation()
        {
            // Returns false without changing the screen when the date is blank or equals the
            // default DateTime, when the account field is blank, or when no account matches the
            // number. It returns true once the data has been loaded. Callers read "true with
            // conciliationEnCours still null" as a new, unsaved reconciliation.
            if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
                return false;
            else if (string.IsNullOrWhiteSpace(txtCompteBancaire.Text))
                return false;

            CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteBancaire.Text.Trim());

            if (compte == null)
                return false;
            else
            {
                // Loading replaces the screen, so pending changes are offered for saving first. If
                // the user answers No, the changes are dropped. If the save fails, the method
                // returns false and the current display stays.
                if (isModify)
                {
                    string message;

                    if (Langue.IsAnglais())
                        message = string.Format("Some changes have been made to the current reconciliation (# {0}). Do you want to save?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);
                    else
                        message = string.Format("Certaines modifications ont été apporté à la conciliation en cours (# {0}). Désirez-vous enregistrer?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);

                    //Si on avait des changement non sauvegardé, on demander si on veut le sauvegardé
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        //Sauvegarde
                        if (!Enregistrer(false))
                            return false;
                    }
                }

                Cursor = Cursors.AppStarting;

                // At most one reconciliation is looked up per date and account. A null result
                // means the date is being reconciled for the first time.
                conciliationEnCours = Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetConciliationParDateEtCompte(dtpDate.Date, compte.IdCompteGL);

                if (conciliationEnCours != null)
                {
                    // These assignments raise TextChangedEvent and set isModify. For a saved
                    // reconciliation that flag is cleared again further down.
                    txtNumero.Text = conciliationEnCours.Numero.ToString();
                    txtSoldeReleve.Text = conciliationEnCours.SoldeReleveBancaire.ToString("C");
                    txtDepot.Text = conciliationEnCours.DepotEnCirculation.ToString("C");
                }
                else
                {
                    txtNumero.ResetText();
                    txtSoldeReleve.ResetText();
                    txtDepot.ResetText();
                }

                // Loads the candidate lines for the date and account. The call receives the loaded
                // reconciliation's id, or 0 when there is none.
                lstDetails = Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetLstDetailParDateEtCompte(dtpDate.Date, compte.IdCompteGL, conciliationEnCours != null ? conciliationEnCours.IdConciliationBancaire : 0);
                idCompteAffiche = compte.IdCompteGL;
                dateAffichee = dtpDate.Date;

                if (conciliationEnCours != null)
                {
                    // For a saved reconciliation, its own recorded lines are added to the
                    // candidates, and the combined list is then ordered by date. For example,
                    // candidates dated the 5th and the 20th plus a saved line dated the 12th come
                    // out as 5, 12, 20.
                    lstDetails.AddRange(Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetLstDetailParConciliation(conciliationEnCours.IdConciliationBancaire, compte.IdCompteGL));
                    //Ordonne la liste par date
                    lstDetails = lstDetails.OrderBy(d => d.Date).ToList();
                }

                RemplirTbl();

                // Refresh becomes available once an account and date have been loaded, even when
                // no saved reconciliation exists.
                qitmRafraichir.Enabled = true;
                //Si on affiche le contenu d'une conciliation enregistré par l'utilisateur
                if (conciliationEnCours != null)
                {
                    //Désactive le bouton enregistrer si c'est une enregistrement existant
                    qitmEnregistrer.Enabled = false;
                    // Clears the modification flag that the text assignments above had set,
                    // because the values shown are exactly those that are stored.
                    isModify = false;

                    qitmSupprimer.Enabled = true;
                    qitmImprimer.Enabled = true;

                    // A reconciliation whose date falls in a closed period is shown read-only. The
                    // date, account, balance and checkbox column are locked, while a null period
                    // leaves everything editable.
                    Exercice.Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(conciliationEnCours.Date);

                    if (periode != null && periode.Fermer)
                        EnableStateField(false);
                    else
                        EnableStateField(true);

                    // GetRange copies the list, so the background task walks a snapshot. The UI
                    // thread can meanwhile sort or replace lstDetails without disturbing the loop.
                    List<ConciliationBancaire.AffConciliation> tmp = lstDetails.GetRange(0, lstDetails.Count);
                    // This runs off the UI thread, so it must not touch controls directly. The
                    // method below marshals list and grid changes through BeginInvoke.
                    System.Threading.Tasks.Task.Run(() => TransactionQuiNeSontPlusEnCirculation(tmp, conciliationEnCours.Date));
                }

                // Restored only on the path that set it. The early returns above happen before the
                // cursor is changed.
                Cursor = Cursors.Default;
                return true;
            }
        }

        /// <summary>
        /// Enregistre les modification apporté à la conciliation en cours.
        /// </summary>
        /// <returns>Retourne true si la conciliation a été enregistré avec succès</returns>
        private bool Enregistrer(bool viderEcran)
        {
            // Commits a checkbox edit that is still in progress, so its value reaches lstDetails
            // through CellValuePushed before the lines are written.
            if (dgvEcriture.IsCurrentCellDirty)
                dgvEcriture.EndEdit();

            CompteGL compte = null;

            // Each failed check paints the field in the warning colour, moves focus to it and
            // returns false before anything is written to the database.
            if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpDate.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDate.txtDate.Focus();
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtCompteBancaire.Text))
            {
                txtCompteBancaire.BackColor = Util.GetCouleurTextbox;
                txtCompteBancaire.Focus();
                return false;
            }
            else
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteBancaire.Text.Trim());

                //comte doit obligatoirement être non null car déja vérifier avant mais on sais jamai!
                if (compte == null)
                {
                    txtCompteBancaire.BackColor = Util.GetCouleurTextbox;
                    txtCompteBancaire.Focus();
                    return false;
                }
                else
                {
                    // From this point the save proceeds and the method returns true.
                    Cursor = Cursors.AppStarting;

                    //conciliationEnCours pas déja enregistré
                    if (conciliationEnCours == null)
                    {
                        // First save: the header is created and inserted. Its account and date
                        // come from idCompteAffiche and dateAffichee when lines are loaded, and
                        // otherwise from the fields. The balance and deposit are parsed by
                        // champDecimal.
                        conciliationEnCours = new ConciliationBancaire(0, lstDetails != null ? idCompteAffiche : compte.IdCompteGL, 0, lstDetails != null ? dateAffichee : dtpDate.Date, Methodes.champDecimal(txtSoldeReleve.Text.Trim()), Methodes.champDecimal(txtDepot.Text.Trim()));
                        conciliationEnCours.Insert();
                    }
                    else
                    {
                        //Update solde and depot
                        conciliationEnCours.SoldeReleveBancaire = Methodes.champDecimal(txtSoldeReleve.Text.Trim());
                        // An existing reconciliation only gets its balance and deposit updated.
                        // Its account and date are not rewritten.
                        conciliationEnCours.DepotEnCirculation = Methodes.champDecimal(txtDepot.Text.Trim());
                        conciliationEnCours.UpdateSoldeEtDepot();
                    }

                    // All existing detail rows are removed and rebuilt from lstDetails. Each save
                    // therefore fully replaces the stored lines, and unticking a line is persisted
                    // as well as ticking it.
                    conciliationEnCours.DeleteDetail();

                    if (lstDetails != null)
                    {
                        // A line dated even one day after the reconciliation date is skipped and
                        // never stored. A line whose module and type match none of the three
                        // branches below is not stored either.
                        foreach (ConciliationBancaire.AffConciliation dtl in lstDetails)
                        {
                            //Empêche d'enregistré une transaction postérieure à la date de la conciliation.
                            if (dtl.Date.Date > conciliationEnCours.Date.Date)
                                continue;
                            else if (dtl.Module == EcritureComptable.Module.comptabilite)
                            {
                                // Accounting-module lines are linked through the journal entry
                                // detail id.
                                ConciliationBancaire.Detail cd = new ConciliationBancaire.Detail(0, conciliationEnCours.IdConciliationBancaire);
                                cd.IdEcritureComptableDetail = dtl.IdDetail;
                                cd.NestPlusEnCirculation = dtl.NestPlusEnCirculation;
                                cd.Insert();
                            }
                            else if (dtl.Module == EcritureComptable.Module.fournisseur && (dtl.TypeInscription == EcritureComptable.TypeInscription.depot || dtl.TypeInscription == EcritureComptable.TypeInscription.paiement || dtl.TypeInscription == EcritureComptable.TypeInscription.remboursement))
                            {
                                // Supplier deposits, payments and refunds are linked through the
                                // supplier payment id.
                                ConciliationBancaire.Detail cd = new ConciliationBancaire.Detail(0, conciliationEnCours.IdConciliationBancaire);
                                cd.IdFournisseurPaiement = dtl.IdDetail;
                                cd.NestPlusEnCirculation = dtl.NestPlusEnCirculation;
                                cd.Insert();
                            }
                            else if (dtl.Module == EcritureComptable.Module.fournisseur && (dtl.TypeInscription == EcritureComptable.TypeInscription.facture || dtl.TypeInscription == EcritureComptable.TypeInscription.credit))
                            {
                                // Supplier invoices and credits are linked through the invoice id
                                // and also keep their amount and debit/credit side on the detail
                                // row.
                                ConciliationBancaire.Detail cd = new ConciliationBancaire.Detail(0, conciliationEnCours.IdConciliationBancaire);
                                cd.IdFournisseurFacture = dtl.IdDetail;
                                cd.NestPlusEnCirculation = dtl.NestPlusEnCirculation;
                                cd.Montant = dtl.Montant;
                                cd.DebitCredit = dtl.DebitCredit;
                                cd.Insert();
                            }
                        }
                    }

                    // The Save menu passes true, so the screen is cleared after saving. The save
                    // prompts pass false, because their callers go on to load, clear or close the
                    // screen themselves.
                    if (viderEcran)
                        ViderEcran();

                    Cursor = Cursors.Default;
                    return true;
                }
            }
        }

        /// <summary>
        /// In virtual mode, Rows.Add(count) only creates empty rows, and each cell value is later
        /// pulled from lstDetails by CellValueNeeded. The row count therefore has to equal the list
        /// length. An empty list leaves the grid empty.
        /// </summary>
        private void RemplirTbl()
        {
            dgvEcriture.Rows.Clear();

            if (lstDetails.Count > 0)
            {
                dgvEcriture.Rows.Add(lstDetails.Count);
                InteractionTbl();
                dgvEcriture.ClearSelection();
            }
        }

        /// <summary>
        /// Walks every row by index and relies on row i matching lstDetails[i]. When hiding is
        /// switched on, lines ticked as no longer outstanding are hidden and all other lines are
        /// shown. The tooltip is set only on the rows that are shown.
        /// </summary>
        private void InteractionTbl()
        {
            for (int i = 0; i < dgvEcriture.RowCount; i++)
            {
                if (qitmMasquerLignesCochees.Checked && lstDetails[i].NestPlusEnCirculation)
                    dgvEcriture.Rows[i].Visible = false;
                else
                {
                    dgvEcriture.Rows[i].Visible = true;
                    dgvEcriture.Rows[i].Cells["ColSelectionner"].ToolTipText = Langue.IsAnglais() ? "Checked = No longer outstanding" : "Coché = N'est plus en circulation";
                }
            }
        }

        /// <summary>
        /// Locks or unlocks the fields that define the reconciliation together with the checkbox
        /// column. The number field and the deposit field are not affected.
        /// </summary>
        private void EnableStateField(bool state)
        {
            dtpDate.txtDate.Enabled = state;
            txtCompteBancaire.Enabled = state;
            txtSoldeReleve.Enabled = state;
            btnRechercherCompteBancaire.Enabled = state;
            ColSelectionner.ReadOnly = !state;
        }

        /// <summary>
        /// For each line already linked to a saved detail (IdDetailConciliationBancaire &gt; 0),
        /// the database is asked whether that detail is already reconciled as of this date. If it
        /// is, the detail is deleted, dropped from lstDetails and the grid rows are rebuilt. The row
        /// count then stays equal to the list length that the virtual-mode grid indexes into.
        /// </summary>
        private void TransactionQuiNeSontPlusEnCirculation(List<ConciliationBancaire.AffConciliation> lst, DateTime date)
        {
            foreach (ConciliationBancaire.AffConciliation dtl in lst.FindAll(d => d.IdDetailConciliationBancaire > 0))
            {
                if (Singleton.GetInstance.GetDatabase.GetConciliationBancaire.DejaConcilie(dtl.IdDetailConciliationBancaire, date.Date))
                {
                    dtl.Delete();

                    // lstDetails and the grid are read and replaced on the UI thread, so the
                    // removal is queued there with BeginInvoke without blocking this worker. A
                    // list that no longer holds the line is left as it is.
                    dgvEcriture.BeginInvoke(new Action(() =>
                    {
                        // RemoveAll matches on the detail id rather than on the object. The
                        // removal therefore still works after sorting or a reload has replaced
                        // lstDetails with a new list that holds the same line.
                        if (lstDetails != null && lstDetails.RemoveAll(d => d.IdDetailConciliationBancaire == dtl.IdDetailConciliationBancaire) > 0)
                            RemplirTbl();
                    }));
                }
            }
        }
        #region Event
        #region Menu
        /// <summary>
        /// Closing goes through frmConciliationBancaire_FormClosing, which offers to save pending
        /// changes.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clears the screen after the usual save prompt. If the requested save fails, nothing is
        /// cleared.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;

                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current reconciliation (# {0}). Do you want to save?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);
                else
                    message = string.Format("Certaines modifications ont été apporté à la conciliation en cours (# {0}). Désirez-vous enregistrer?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);

                //Si on avait des changement non sauvegardé, on demander si on veut le sauvegardé
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    //Sauvegarde
                    if (!Enregistrer(false))
                        return;
                }
            }
            ViderEcran();
        }

        /// <summary>
        /// Saves and then clears the screen. Whatever Enregistrer returns is not used here.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Enregistrer(true);
        }

        /// <summary>
        /// Clears the screen and loads the first reconciliation. Modified must be set, because
        /// txtNumero_Validating returns at once when the field is unchanged. The null arguments are
        /// harmless, since that handler reads neither of them.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;

                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current reconciliation (# {0}). Do you want to save?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);
                else
                    message = string.Format("Certaines modifications ont été apporté à la conciliation en cours (# {0}). Désirez-vous enregistrer?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);

                //Si on avait des changement non sauvegardé, on demander si on veut le sauvegardé
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    //Sauvegarde
                    if (!Enregistrer(false))
                        return;
                }
            }

            ViderEcran();
            ConciliationBancaire cb = Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetPremiereConciliation();

            if (cb != null)
            {
                txtNumero.Text = cb.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Same flow as the first-record button, but loads the last reconciliation.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;

                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current reconciliation (# {0}). Do you want to save?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);
                else
                    message = string.Format("Certaines modifications ont été apporté à la conciliation en cours (# {0}). Désirez-vous enregistrer?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);

                //Si on avait des changement non sauvegardé, on demander si on veut le sauvegardé
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    //Sauvegarde
                    if (!Enregistrer(false))
                        return;
                }
            }

            ViderEcran();
            ConciliationBancaire cb = Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetDerniereConciliation();

            if (cb != null)
            {
                txtNumero.Text = cb.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Needs a loaded reconciliation, because the next one is found relative to its number.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (conciliationEnCours == null)
                return;

            if (isModify)
            {
                string message;

                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current reconciliation (# {0}). Do you want to save?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);
                else
                    message = string.Format("Certaines modifications ont été apporté à la conciliation en cours (# {0}). Désirez-vous enregistrer?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);

                //Si on avait des changement non sauvegardé, on demander si on veut le sauvegardé
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    //Sauvegarde
                    if (!Enregistrer(false))
                        return;
                }
            }

            // The current number is read before ViderEcran, because ViderEcran sets
            // conciliationEnCours to null.
            ConciliationBancaire cb = Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetSuivanteConciliation(conciliationEnCours.Numero);
            ViderEcran();

            if (cb != null)
            {
                txtNumero.Text = cb.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Mirror of the next button. It looks up the reconciliation before the current number, and
        /// reads that number before the screen is cleared.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (conciliationEnCours == null)
                return;

            if (isModify)
            {
                string message;

                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current reconciliation (# {0}). Do you want to save?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);
                else
                    message = string.Format("Certaines modifications ont été apporté à la conciliation en cours (# {0}). Désirez-vous enregistrer?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);

                //Si on avait des changement non sauvegardé, on demander si on veut le sauvegardé
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    //Sauvegarde
                    if (!Enregistrer(false))
                        return;
                }
            }

            ConciliationBancaire cb = Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetPrecedenteConciliation(conciliationEnCours.Numero);
            ViderEcran();

            if (cb != null)
            {
                txtNumero.Text = cb.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Deletion needs a saved reconciliation and is refused when its date lies in a closed
        /// period. Otherwise it asks for confirmation, deletes the record and clears the screen.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (conciliationEnCours == null)
                return;

            string message;
            RENSATIX.Entites.Parametre.Comptabilite comptabilite = new RENSATIX.Entites.Parametre.Comptabilite((string)null, (string)null);
            // The period is taken from the reconciliation's stored date, not from the date field.
            Exercice.Periode p = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(conciliationEnCours.Date);

            if (p != null && p.Fermer)
            {
                if (Langue.IsAnglais())
                    message = string.Format("This period {0} - {1} is closed. You can not delete this reconciliation.", p.Debut.ToShortDateString(), p.Fin.ToShortDateString());
                else
                    message = string.Format("Cette période {0} - {1} est fermé. Vous ne pouvez pas supprimer cette conciliation.", p.Debut.ToShortDateString(), p.Fin.ToShortDateString());

                MessageBox.Show(message, "Attention");
            }
            else
            {
                if (Langue.IsAnglais())
                    message = "Do you want to delete this reconciliation?";
                else
                    message = "Désirez-vous supprimer cette conciliation?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                // The screen is cleared because the record it showed no longer exists.
                conciliationEnCours.Delete();
                ViderEcran();
            }
        }

        /// <summary>
        /// Printing needs an accounting period for the date shown. In an open period the
        /// reconciliation is saved first, so the report always reflects stored data.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Exercice.Periode p = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);

            // With no period for the date, only a message is shown and nothing is saved.
            if (p == null)
            {
                string sMessage;

                if (Langue.IsAnglais())
                    sMessage = "The accounting period to which the date of the bank reconciliation refers does not exist. Please generate your fiscal year.";
                else
                    sMessage = "La période comptable à laquelle la date de la conciliation bancaire fait référence n'existe pas. Veuillez générer votre exercice financier.";

                MessageBox.Show(sMessage, "Attention");
            }
            else
            {
                // In a closed period nothing is saved, so only a reconciliation that is already
                // loaded can be printed.
                if (!p.Fermer)
                {
                    if (!Enregistrer(false))
                        return;
                }

                // After a successful save this is never null. It can only be null here when the
                // period is closed and no saved reconciliation was loaded.
                if (conciliationEnCours == null)
                    return;

                // The save above may have created the record, so its new number is shown and the
                // screen is marked as unmodified.
                qitmEnregistrer.Enabled = false;
                isModify = false;
                txtNumero.Text = conciliationEnCours.Numero.ToString();
                Cursor = Cursors.AppStarting;

                // The account is fetched by the stored id, because its category decides below
                // whether amounts are negated.
                CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(conciliationEnCours.IdCompteBancaire);

                InfoCompagnie ic = new InfoCompagnie((string)null, (string)null, true);
                Rapports.ReportHeader reportHeader = new Rapports.ReportHeader();

                if (ic != null)
                    reportHeader.Company = ic.Nom;

                reportHeader.FromDate = dtpDate.Date;
                // The report reference combines the account number with its description label, as
                // shown on screen.
                reportHeader.Reference = string.Format("{0} {1}", txtCompteBancaire.Text, lblCompteBancaire.Text);

                if (Langue.IsAnglais())
                    reportHeader.Title = "BANK RECONCILIATION";
                else
                    reportHeader.Title = "CONCILIATION BANCAIRE";

                //Ne conserve que les transaction qui apparèsse sur la conciliation.
                List<ConciliationBancaire.AffConciliation> ecrituresEnCirculation = lstDetails.FindAll(dtl => !dtl.NestPlusEnCirculation);

                // Sorts each outstanding line into one of three report groups. Supplier deposits
                // and payments, and any cheque-type entry, count as payments. Supplier refunds
                // count as refunds. Everything else counts as a journal entry.
                ecrituresEnCirculation.ForEach(c =>
                {
                    if ((c.Module == EcritureComptable.Module.fournisseur && (c.TypeInscription == EcritureComptable.TypeInscription.depot || c.TypeInscription == EcritureComptable.TypeInscription.paiement))
                        || c.TypeEcriture == EcritureComptable.TypeEcritureComptable.cheque)
                        c.GroupeEnCirculation = ConciliationBancaire.AffConciliation.GroupeCirculation.paiement;
                    else if (c.Module == EcritureComptable.Module.fournisseur && c.TypeInscription == EcritureComptable.TypeInscription.remboursement)
                        c.GroupeEnCirculation = ConciliationBancaire.AffConciliation.GroupeCirculation.remboursement;
                    else
                        c.GroupeEnCirculation = ConciliationBancaire.AffConciliation.GroupeCirculation.ecriture;
                });

                //Seul ce type de compte ont le montant inverser (au dela de 2 entiers perte ces proriété) 
                if (compte.CategorieDuCompte != CompteGL.Categorie.actif && compte.CategorieDuCompte != CompteGL.Categorie.depenses)
                {
                    //Inverse les montant 
                    ecrituresEnCirculation.ForEach(c =>
                    {
                        // For accounts that are neither assets nor expenses, journal-entry amounts
                        // are negated for the report. For example, an entry of -250 prints as 250,
                        // while payments and refunds keep their sign.
                        if (c.GroupeEnCirculation == ConciliationBancaire.AffConciliation.GroupeCirculation.ecriture)
                            c.Montant *= -1;
                    });
                }

                // The report receives the outstanding lines together with a copy of the full list,
                // so that it has every line as well as the ones still in circulation.
                XtraRapportComptabilite.XtraConciliationBancaire xcb = new XtraRapportComptabilite.XtraConciliationBancaire(reportHeader, ecrituresEnCirculation, lstDetails.GetRange(0, lstDetails.Count), conciliationEnCours);

                xcb.CreateDocument();

                frmPrint frm = new frmPrint(xcb);
                frm.Show();

                //Seul ce type de compte ont le montant inverser (au dela de 2 entiers perte ces proriété) 
                if (compte.CategorieDuCompte != CompteGL.Categorie.actif && compte.CategorieDuCompte != CompteGL.Categorie.depenses)
                {
                    //Inverse les montant 
                    ecrituresEnCirculation.ForEach(c =>
                    {
                        // Runs after CreateDocument has read the values and negates the same lines
                        // again. The amounts go back to their stored sign before the next save or
                        // print.
                        if (c.GroupeEnCirculation == ConciliationBancaire.AffConciliation.GroupeCirculation.ecriture)
                            c.Montant *= -1;
                    });
                }

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Flips the hide-checked option and reapplies row visibility without reloading.
        /// </summary>
        private void qitmMasquerLignesCochees_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            QMenuItem mnu = qitmMasquerLignesCochees;
            mnu.Checked = !mnu.Checked;
            InteractionTbl();
        }

        /// <summary>
        /// Reloads from the database for the current account and date. AfficherConciliation offers
        /// to save pending changes first.
        /// </summary>
        private void qitmRafraichir_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            AfficherConciliation();
        }
        #endregion

        /// <summary>
        /// Runs only when the user or code has changed the field. Modified is cleared up front, so
        /// leaving the field again without typing does nothing.
        /// </summary>
        private void txtCompteBancaire_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCompteBancaire.Modified)
                return;

            txtCompteBancaire.Modified = false;

            // Clearing the account empties the grid and forgets the loaded reconciliation, but
            // leaves lstDetails and isModify as they are.
            if (string.IsNullOrWhiteSpace(txtCompteBancaire.Text))
            {
                dgvEcriture.Rows.Clear();
                conciliationEnCours = null;
                lblCompteBancaire.ResetText();
            }
            else
            {
                CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteBancaire.Text.Trim());

                if (compte != null)
                {
                    Devise devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(compte.IdDevise);
                    // The field is rewritten with the stored account number and the label shows
                    // the description with the currency's ISO code, for example "Operations
                    // (CAD)".
                    txtCompteBancaire.Text = compte.Numero;
                    lblCompteBancaire.Text = string.Format("{0} ({1})", compte.Description, devise.IsoCode);

                    // A load that finds no saved reconciliation is treated as new work, so Save
                    // and Print are enabled and closing will prompt.
                    if (AfficherConciliation() && conciliationEnCours == null)
                    {
                        qitmEnregistrer.Enabled = true;
                        qitmImprimer.Enabled = true;
                        isModify = true;
                    }
                }
                else
                {
                    // An unknown number is flagged, selected for retyping, and the label and grid
                    // are cleared.
                    txtCompteBancaire.BackColor = Util.GetCouleurTextbox;
                    txtCompteBancaire.Focus();
                    txtCompteBancaire.SelectAll();
                    lblCompteBancaire.ResetText();
                    dgvEcriture.Rows.Clear();
                    conciliationEnCours = null;
                }
            }
        }

        private void btnRechercherCompteBancaire_Click(object sender, EventArgs e)
        {
            // Modal search. If it is closed without a choice, the field is left untouched.
            frmRechercheCompteGL frm = new frmRechercheCompteGL(false);
            frm.ShowDialog();

            if (frm.CompteSelectionne == null)
                return;

            txtCompteBancaire.Text = frm.CompteSelectionne.Numero;
            // Setting Modified forces txtCompteBancaire_Validating to process the chosen number
            // instead of returning early.
            txtCompteBancaire.Modified = true;
            txtCompteBancaire_Validating(null, null);
        }

        /// <summary>
        /// Runs each time the date control reports a valid date. A blank or default date is only
        /// flagged, and no load takes place.
        /// </summary>
        private void dtpDate_DateValide(object sender, EventArgs e)
        {
            dtpDate.txtDate.BackColor = SystemColors.Window;

            if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpDate.txtDate.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                dtpDate.txtDate.BackColor = SystemColors.Window;

                Exercice.Periode p = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
                string sMessage;

                //Validation période 
                if (conciliationEnCours == null && p != null && p.Fermer)
                {
                    if (Langue.IsAnglais())
                        sMessage = string.Format("This period {0} - {1} is closed", p.Debut.ToShortDateString(), p.Fin.ToShortDateString());
                    else
                        sMessage = string.Format("Cette période {0} - {1} est fermé", p.Debut.ToShortDateString(), p.Fin.ToShortDateString());

                    MessageBox.Show(sMessage, "Attention");
                    dtpDate.txtDate.Focus();
                    dtpDate.txtDate.SelectAll();
                    dtpDate.Date = DateTime.Now;
                }
                else
                {
                    //Vérifie si il existe une conciliation à cette date pour le compte bancaire
                    if (isModify && !string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) && dtpDate.Date.Date != new DateTime(1, 1, 1).Date && !string.IsNullOrWhiteSpace(txtCompteBancaire.Text))
                    {
                        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteBancaire.Text.Trim());

                        if (compte != null && compte.CompteBancaire)
                        {
                            ConciliationBancaire cb = Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetConciliationParDateEtCompte(dtpDate.Date, compte.IdCompteGL);

                            if (cb != null)
                            {
                                if (Langue.IsAnglais())
                                    sMessage = "A bank reconciliation already exists for this account on this date. Do you want to view the existing conciliation? *** if you say yes you will lose the modifications in progress.";
                                else
                                    sMessage = "Une conciliation bancaire existe déjà pour ce compte à cette date. Désirez-vous afficher la conciliation existante? *** Attention, si vous dites oui vous perdrez les modifications en cours.";

                                // Yes clears isModify, so AfficherConciliation below loads the
                                // existing record without asking to save. No restores the last
                                // accepted date from Tag and stops.
                                if (MessageBox.Show(sMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    isModify = false;
                                else if (dtpDate.Tag != null)
                                {
                                    // The handler is detached while the date is restored, so the
                                    // assignment does not run this method again.
                                    dtpDate.DateValide -= dtpDate_DateValide;
                                    dtpDate.Date = Convert.ToDateTime(dtpDate.Tag);
                                    dtpDate.DateValide += dtpDate_DateValide;
                                    return;
                                }
                            }
                        }
                    }

                    // Tag keeps the last date that was accepted, so a later refusal can return to
                    // it.
                    dtpDate.Tag = dtpDate.Date;

                    // As with the account field, a load that finds no saved reconciliation marks
                    // the screen as new work.
                    if (AfficherConciliation() && conciliationEnCours == null)
                    {
                        qitmEnregistrer.Enabled = true;
                        qitmImprimer.Enabled = true;
                        isModify = true;
                    }
                }
            }
        }

        /// <summary>
        /// Supplies each virtual cell from lstDetails[RowIndex]. The bounds check skips header
        /// requests and any row beyond the list.
        /// </summary>
        private void dgvEcriture_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                ConciliationBancaire.AffConciliation dtl = lstDetails[e.RowIndex];

                switch (dgvEcriture.Columns[e.ColumnIndex].Name)
                {
                    case "ColType":
                        e.Value = EcritureComptable.TypeEcritureToString(dtl.TypeEcriture, dtl.ChequeAnnule);
                        break;
                    case "ColDate":
                        e.Value = dtl.Date.ToShortDateString();
                        break;
                    case "ColNumero":
                        e.Value = dtl.Numero;
                        break;
                    case "ColCheque":
                        e.Value = dtl.Cheque;
                        break;
                    case "ColDescription":
                        // Supplier deposits and payments show the payment method after the
                        // description, separated by " | ".
                        if (dtl.Module == EcritureComptable.Module.fournisseur && (dtl.TypeInscription == EcritureComptable.TypeInscription.depot || dtl.TypeInscription == EcritureComptable.TypeInscription.paiement))
                            e.Value = string.Format("{0} | {1}", dtl.Description, dtl.ModePaiement);
                        else
                            e.Value = dtl.Description;
                        break;
                    case "ColDebit":
                        // The absolute amount appears only in the column that matches the line's
                        // side, and the other column stays blank. For example, a debit of -125.5
                        // shows 125.50 under Débit with the current culture's group and decimal
                        // separators.
                        if (dtl.DebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            e.Value = Math.Abs(dtl.Montant).ToString("N2");
                        break;
                    case "ColCredit":
                        if (dtl.DebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            e.Value = Math.Abs(dtl.Montant).ToString("N2");
                        break;
                    case "ColSelectionner":
                        // The checkbox shows whether the line is no longer outstanding.
                        e.Value = dtl.NestPlusEnCirculation;
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces the empty header of the checkbox column with the first image of
        /// imgColumnHeader, centred horizontally, and marks the cell as handled so the default
        /// header is not drawn.
        /// </summary>
        private void dgvEcriture_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvEcriture.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point p = e.CellBounds.Location;
                // For example, a 30-pixel column with a 16-pixel image gives an offset of (30 -
                // 16) / 2 = 7.
                int x = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                p.X += x;
                p.Y = e.CellBounds.Location.Y + ((dgvEcriture.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 8); //8 = Height / 2

                imgColumnHeader.Draw(e.Graphics, p, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sorts lstDetails itself, because the grid is virtual, and then rebuilds the rows.
        /// Columns that are not sortable are ignored, which by default includes the checkbox
        /// column.
        /// </summary>
        private void dgvEcriture_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvEcriture.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable && lstDetails != null)
            {
                bool isAscending = false;

                // The first click on a column sorts ascending, and the next click on the same
                // column sorts descending.
                if (dgvEcriture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    isAscending = true;
                    dgvEcriture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvEcriture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Only the clicked column keeps a sort arrow.
                foreach (DataGridViewColumn colonne in dgvEcriture.Columns)
                {
                    if (colonne.Index != e.ColumnIndex)
                        colonne.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvEcriture.Columns[e.ColumnIndex].Name)
                {
                    case "ColType":
                        if (isAscending)
                            lstDetails = lstDetails.OrderBy(r => EcritureComptable.TypeEcritureToString(r.TypeEcriture, r.ChequeAnnule)).ToList();
                        else
                            lstDetails = lstDetails.OrderByDescending(r => EcritureComptable.TypeEcritureToString(r.TypeEcriture, r.ChequeAnnule)).ToList();
                        break;
                    case "ColDate":
                        if (isAscending)
                            lstDetails = lstDetails.OrderBy(r => r.Date).ToList();
                        else
                            lstDetails = lstDetails.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColNumero":
                        if (isAscending)
                            lstDetails = lstDetails.OrderBy(r => r.Numero).ToList();
                        else
                            lstDetails = lstDetails.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColCheque":
                        if (isAscending)
                            lstDetails = lstDetails.OrderBy(r => r.Cheque).ToList();
                        else
                            lstDetails = lstDetails.OrderByDescending(r => r.Cheque).ToList();
                        break;
                    case "ColDescription":
                        if (isAscending)
                            lstDetails = lstDetails.OrderBy(r => r.Description).ToList();
                        else
                            lstDetails = lstDetails.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColDebit":
                        // Lines on the other side sort with a key of 0. Ascending by debit
                        // therefore puts every credit line first, followed by debits from smallest
                        // to largest absolute amount.
                        if (isAscending)
                            lstDetails = lstDetails.OrderBy(r => r.DebitCredit == EcritureComptable.Detail.DebitCredit.debit ? Math.Abs(r.Montant) : 0).ToList();
                        else
                            lstDetails = lstDetails.OrderByDescending(r => r.DebitCredit == EcritureComptable.Detail.DebitCredit.debit ? Math.Abs(r.Montant) : 0).ToList();
                        break;
                    case "ColCredit":
                        if (isAscending)
                            lstDetails = lstDetails.OrderBy(r => r.DebitCredit == EcritureComptable.Detail.DebitCredit.credit ? Math.Abs(r.Montant) : 0).ToList();
                        else
                            lstDetails = lstDetails.OrderByDescending(r => r.DebitCredit == EcritureComptable.Detail.DebitCredit.credit ? Math.Abs(r.Montant) : 0).ToList();
                        break;
                    default:
                        break;
                }
                // Rebuilding keeps row i aligned with the reordered lstDetails[i] and reapplies
                // the hide setting.
                RemplirTbl();
            }
        }

        /// <summary>
        /// Permet d'accéder aux transaction en cliquant directement sur le numéro (sa te ouvre le dialogue spécifique du type de l'ecriture)
        /// </summary>     
        private void dgvEcriture_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the number column reacts. It opens the matching screen modally: accounting
            // entries by number, and supplier lines by their detail id.
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                ConciliationBancaire.AffConciliation dtl = lstDetails[e.RowIndex];

                switch (dgvEcriture.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (dtl.Module == EcritureComptable.Module.comptabilite)
                        {
                            frmEcritureComptable frm = new frmEcritureComptable(dtl.Numero);
                            frm.ShowDialog();
                        }
                        else if (dtl.Module == EcritureComptable.Module.fournisseur)
                        {
                            // Deposits, payments and refunds open the supplier payment screen,
                            // while invoices and credits open the supplier invoice screen.
                            if (dtl.TypeInscription == EcritureComptable.TypeInscription.depot || dtl.TypeInscription == EcritureComptable.TypeInscription.paiement || dtl.TypeInscription == EcritureComptable.TypeInscription.remboursement)
                            {
                                frmPaiementFournisseur frm = new frmPaiementFournisseur(dtl.IdDetail, string.Empty);
                                frm.ShowDialog();
                            }
                            else if (dtl.TypeInscription == EcritureComptable.TypeInscription.facture || dtl.TypeInscription == EcritureComptable.TypeInscription.credit)
                            {
                                frmFactureFournisseur frm = new frmFactureFournisseur(dtl.IdDetail);
                                frm.ShowDialog();
                            }
                        }
                        break;
                }
            }
        }

        private void dgvEcriture_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Writes a checkbox change back to lstDetails and marks the screen as modified. The
            // other columns are read-only, so they never push values.
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                ConciliationBancaire.AffConciliation dtl = lstDetails[e.RowIndex];

                switch (dgvEcriture.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        dtl.NestPlusEnCirculation = Convert.ToBoolean(e.Value);
                        // Queued with BeginInvoke, so rows are hidden or shown after the grid has
                        // finished handling the pushed value.
                        dgvEcriture.BeginInvoke(new Action(() => { InteractionTbl(); }));
                        qitmEnregistrer.Enabled = true;
                        qitmImprimer.Enabled = true;
                        isModify = true;
                        break;
                }
            }
        }

        /// <summary>
        /// A double left-click on the checkbox header ticks or unticks every line at once. This
        /// does nothing when the date lies in a closed period or the list is empty.
        /// </summary>
        private void dgvEcriture_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Double clic gauche
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && lstDetails != null && lstDetails.Count > 0)
            {
                if (e.RowIndex == -1 && e.RowIndex < lstDetails.Count && dgvEcriture.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    //Vérifie si on est pas dans une période fermé
                    Exercice.Periode p = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);

                    if (p != null && p.Fermer)
                        return;

                    // The new state is the opposite of the first line's state. If the first line
                    // is ticked, all lines become unticked, and the other way round.
                    bool state = !lstDetails[0].NestPlusEnCirculation;
                    lstDetails.ForEach(dtl => dtl.NestPlusEnCirculation = state);
                    qitmEnregistrer.Enabled = true;
                    qitmImprimer.Enabled = true;
                    isModify = true;
                    // Repaints the grid, so every visible cell is fetched again through
                    // CellValueNeeded. Rows are not hidden or shown again here.
                    dgvEcriture.Refresh();
                }
            }
        }

        /// <summary>
        /// With unsaved changes, answering Yes saves, and a failed save cancels the close so the
        /// data stays on screen. Answering No closes without saving.
        /// </summary>
        private void frmConciliationBancaire_FormClosing(object sender, FormClosingEventArgs e)
        {
            //On vérifi si on n'a pas oublié d'enregistré nos modification, si sa oublie on préfère réenregistré plutôt que d'avoir à resaisire les données!!! \o/
            if (isModify)
            {
                string message;

                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current reconciliation (# {0}). Do you want to save?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);
                else
                    message = string.Format("Certaines modifications ont été apporté à la conciliation en cours (# {0}). Désirez-vous enregistrer?", conciliationEnCours != null ? conciliationEnCours.Numero.ToString() : string.Empty);

                //Si on avait des changement non sauvegardé, on demander si on veut le sauvegardé
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    //Sauvegarde
                    if (!Enregistrer(false))
                        e.Cancel = true;
                }
            }
        }

        private void txtCompteBancaire_TextChanged(object sender, EventArgs e)
        {
            // Removes the warning colour as soon as the account text changes.
            txtCompteBancaire.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Loads a reconciliation by its number. An empty field clears the whole screen, and text
        /// that is not an integer, or a number with no match, is flagged in the warning colour.
        /// </summary>
        private void txtNumero_Validating(object sender, CancelEventArgs e)
        {
            if (!txtNumero.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderEcran();
                return;
            }

            int numero;

            try
            {
                // Convert.ToInt32 throws FormatException for non-numeric text, which the catch
                // below turns into the warning colour.
                numero = Convert.ToInt32(txtNumero.Text.Trim());
            }
            catch (FormatException) { txtNumero.BackColor = Util.GetCouleurTextbox; txtNumero.Focus(); txtNumero.SelectAll(); return; }

            ConciliationBancaire cb = Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetConciliationParNumero(numero);

            if (cb == null)
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                txtNumero.SelectAll();
            }
            else
            {
                CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(cb.IdCompteBancaire);
                Devise devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(compte.IdDevise);

                // The date is set with the handler detached, so DateValide does not start its own
                // prompts and load before the account is filled in.
                dtpDate.DateValide -= dtpDate_DateValide;
                dtpDate.Date = cb.Date;
                dtpDate.DateValide += dtpDate_DateValide;
                txtCompteBancaire.Text = compte.Numero;
                lblCompteBancaire.Text = string.Format("{0} ({1})", compte.Description, devise.IsoCode);
                // The date and account now match the record, so AfficherConciliation finds this
                // same reconciliation and its lines.
                AfficherConciliation();
                // Cleared only after a successful load, so a failed lookup is tried again on the
                // next validation.
                txtNumero.Modified = false;
            }
        }

        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            txtNumero.BackColor = SystemColors.Window;
        }

        private void btnRechercherConciliation_Click(object sender, EventArgs e)
        {
            // Modal search. If no choice is made, the field is left as it is.
            frmRechercheConciliationBancaire frm = new frmRechercheConciliationBancaire();
            frm.ShowDialog();

            if (frm.ConciliationSelectionnee == null)
                return;

            txtNumero.Text = frm.ConciliationSelectionnee.Numero.ToString();
            // Forces txtNumero_Validating to load the selected number.
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }

        #endregion
        /// <summary>
        /// Rewrites the balance as currency with two decimals. The value returned by champDecimal
        /// is formatted with the current culture, for example 1234.5 shows as $1,234.50 under
        /// en-US.
        /// </summary>
        private void txtSoldeReleve_Validating(object sender, CancelEventArgs e)
        {
            if (!txtSoldeReleve.Modified)
                return;

            decimal montant = Methodes.champDecimal(txtSoldeReleve.Text.Trim()); //Convertie avant pour enlevé le symbole de monnaie (ex: $)
            txtSoldeReleve.Text = montant.ToString("C2");
            txtSoldeReleve.Modified = false;
        }

        /// <summary>
        /// Same reformatting as for the balance. Rewriting the text raises TextChangedEvent, which
        /// keeps the screen marked as modified.
        /// </summary>
        private void txtDepot_Validating(object sender, CancelEventArgs e)
        {
            if (!txtDepot.Modified)
                return;

            decimal montant = Methodes.champDecimal(txtDepot.Text.Trim()); //Convertie avant pour enlevé le symbole de monnaie (ex: $)
            txtDepot.Text = montant.ToString("C2");
            txtDepot.Modified = false;
        }

        #region DesignerGeneratedCode
        /// <summary>
        /// A checkbox cell only commits its value when the edit ends. Ending the edit on the
        /// content click pushes the new value at once through CellValuePushed.
        /// </summary>
        private void dgvEcriture_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                switch (dgvEcriture.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        dgvEcriture.EndEdit();
                        break;
                }
            }
        }
        #endregion
    }
}
