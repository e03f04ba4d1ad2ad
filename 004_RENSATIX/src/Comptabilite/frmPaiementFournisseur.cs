/*
 * Windows Forms screen that creates, edits, deletes and reverses supplier payments, spreads each
 * payment over the supplier's open invoices, cancels or prints cheques, and sends payment notices.
 * Invoices live in lstFacturesFournisseur. The virtual-mode grid reads them through
 * CellValueNeeded and writes edits back through CellValuePushed, and the allocated and unallocated
 * totals are computed from that list. paiementEnCours is null while a new payment is being entered
 * and holds the loaded payment otherwise. isModify marks unsaved edits, so each screen change
 * first offers to save. Enregistrer checks the input, then writes the payment, its invoice lines
 * and its ledger entries over one open connection.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Properties;
using Stream = System.IO.Stream;
using Paiement = RENSATIX.Comptabilite.Fournisseur.Paiement;
using FactureFournisseur = RENSATIX.Comptabilite.Fournisseur.FactureFournisseur;
using static RENSATIX.Comptabilite.Fournisseur;

#endregion

namespace RENSATIX.Comptabilite
{
    /// <summary>
    ///     Description résumée de frmPaiementFournisseur.
    /// </summary>
    public class frmPaiementFournisseur : QRibbonForm
    {
        /// <summary>
        /// Payment loaded by number, or null while a new one is being entered. Most handlers branch
        /// on this null to tell editing from creation. Enregistrer adopts a newly saved payment
        /// here when it keeps the screen, and ViderEcran clears it.
        /// </summary>
        private Paiement paiementEnCours;
        /// <summary>
        /// Invoices shown in the grid, one per row in the same order: row i of dgvFacture is item i
        /// here. Each item also carries the in-progress payment, discount and selection flag, so
        /// this list, not the grid cells, is what Enregistrer saves. Sorting replaces it with a
        /// reordered copy, and ViderEcran sets it to null.
        /// </summary>
        private List<FactureFournisseur> lstFacturesFournisseur;
        /// <summary>
        /// Unsaved-changes flag. Edit handlers set it. A load, a save that keeps the screen and a
        /// clear reset it. While it is set, clearing, closing, navigating or loading another number
        /// first asks whether to save.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// True only around the per-row calls made by the select-all double-click on the selection
        /// header. It lets the payment-date check in CellValuePushed skip its message box instead
        /// of showing it once per invoice.
        /// </summary>
        private bool nePasAfficherMsg;

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmViderEcran;
        private QToolItem qitmEnregistrer;
        private QToolBar qToolBar3;
        private QToolItem qitmPremier;
        private QToolItem qitmPrecedent;
        private QToolItem qitmSuivant;
        private QToolItem qitmDernier;
        private QToolBar qToolBar2;
        private QToolItem qitmSupprimer;
        private QButton btnTauxActuel;
        private Label lblExplicatifTauxChange;
        private TextBox txtTauxChange;
        private Label lblTauxChange;
        private Label label12;
        private RichTextBox txtDescription;
        private Label label5;
        private ComboBox cmbModePaiement;
        private Label label4;
        private ControlesRensatix.ChoixDate dtpDate;
        private Label label3;
        private Label lblFournisseur;
        private Button btnRechercherFournisseur;
        private TextBox txtFournisseur;
        private Label label2;
        private Button btnRechercherEcriture;
        private TextBox txtNumero;
        private Label label1;
        private Label label9;
        private QButton btnModifierPmt;
        private Label lblBalanceDu;
        private Label label13;
        private Label lblMtnNonReparti;
        private Label lblMtnReparti;
        private Label label10;
        private Label label8;
        private CustomDataGridView dgvFacture;
        private TextBox txtMontant;
        private Label label6;
        private Label lblModifEnCours;
        private ImageList imgColumnHeader;
        private CheckBox chkPmtAttenteAutorisation;
        private QToolBar qToolBar4;
        private QToolItem qitmEnvoyerAvisPaiement;
        private TextBox txtCheque;
        private Label label14;
        private QButton btnAnnulerCheque;
        private QToolBar qToolBar5;
        private QToolItem qitmImprimerCheque;
        private Label lblDevise;
        /// <summary>
        /// Grid columns. Their Name strings (ColPaiement, ColSelectionner and so on) are matched
        /// literally in CellValueNeeded, CellValuePushed, the sort handler, the header painter and
        /// DgvFactureReadOnly, so a column renamed in the designer must be renamed in those switch
        /// statements as well.
        /// </summary>
        private DataGridViewImageColumn ColEnSuspens;
        private DataGridViewTextBoxColumn ColNumero;
        private DataGridViewTextBoxColumn ColDate;
        private DataGridViewTextBoxColumn ColJours;
        private DataGridViewTextBoxColumn ColType;
        private DataGridViewTextBoxColumn ColDevise;
        private DataGridViewTextBoxColumn ColTermePaiement;
        private DataGridViewTextBoxColumn ColMontant;
        private DataGridViewTextBoxColumn ColPayé;
        private DataGridViewTextBoxColumn ColSolde;
        private DataGridViewTextBoxColumn ColPaiement;
        private DataGridViewTextBoxColumn ColEscompte;
        private DataGridViewTextBoxColumn ColNouveauSolde;
        private DataGridViewCheckBoxColumn ColSelectionner;
        private Label label15;
        private ComboBox cmbSuccursale;
        private QToolItem qitmRenverser;
        private CheckBox chkFiltrerParSuccursale;
        /// <summary>
        /// Container for the tool items and the image list created by the designer; Dispose
        /// releases it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        ///     Constructeur pour la création d'un nouveau paiement
        /// </summary>
        public frmPaiementFournisseur(int idPmt = 0, string numFourn = "")
        {
            // InitializeComponent must run first because both calls below set properties on the
            // controls it creates. Translation runs before Chargement, so text that the loading
            // triggered by Chargement writes later, such as the form title set by
            // txtNumero_Validating, is not overwritten by ChargerTraduction.
            InitializeComponent();

            ChargerTraduction();
            // idPmt takes precedence over numFourn: when both are given, only the payment is
            // loaded.
            Chargement(idPmt, numFourn);
        }

        #region Chargement

        /// <summary>
        /// Replaces the French designer texts with English ones when the interface language is
        /// English. In French nothing changes, so the designer strings serve as the French version.
        /// Texts set later at run time, such as the title, button captions and messages, pick their
        /// language separately with their own Langue.IsAnglais() tests.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Supplier payments";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";
                qitmSupprimer.Title = "Delete";
                qitmRenverser.Title = "Payment reversal";

                label1.Text = "Number";
                label2.Text = "Supplier";
                label6.Text = "Amount";
                lblTauxChange.Text = "Exchange rate";
                btnTauxActuel.Text = "Actual rate";
                label4.Text = "Payment method";
                chkPmtAttenteAutorisation.Text = "Payment pending for authorization";
                lblModifEnCours.Text = "Modification in progress";
                label13.Text = "Balance due";
                label8.Text = "Amount allocated";
                label10.Text = "Unallocated amount";

                ColNumero.HeaderText = "Number";
                ColDevise.HeaderText = "Currency";
                ColTermePaiement.HeaderText = "Payment term";
                ColMontant.HeaderText = "Amount";
                ColJours.HeaderText = "Days";
                ColPayé.HeaderText = "Paid";
                ColSolde.HeaderText = "Balance";
                ColPaiement.HeaderText = "Current payment";
                ColEscompte.HeaderText = "Current discount";
                ColNouveauSolde.HeaderText = "New balance";

                qitmEnvoyerAvisPaiement.Title = "Payment notice";
                qitmImprimerCheque.Title = "Print check";
                btnAnnulerCheque.Text = "Cancel check";
                label14.Text = "Check #";

                label15.Text = "Branch";
                chkFiltrerParSuccursale.Text = "Filter invoices by branch";
            }
        }

        /// <summary>
        /// Sets up a new screen: default date, permission-driven options, event wiring, branch list
        /// and filter preference, then optionally loads a payment or supplier passed to the
        /// constructor. Several handlers are attached only after their control has its starting
        /// value, so those assignments do not mark the form modified or reload the invoices.
        /// </summary>
        private void Chargement(int idPmt, string numFourn)
        {
            EvenementControle ctrEvent = new EvenementControle(this);
            ctrEvent.ActiverEntree(txtFournisseur, txtMontant, txtNumero, cmbModePaiement, dtpDate.txtDate,
                txtTauxChange, txtCheque, cmbSuccursale);

            // The DateValide handler is attached only further down, so this default cannot reach
            // dtpDate_DateValide and its period checks.
            dtpDate.Date = DateTime.Now;

            #region Permission utilisateur

            // Accounting permissions for the current user and that user's own accounting settings.
            // The settings object is used only to restore the branch-filter checkbox further down.
            Permission.Comptabilite permCompta =
                Entites.Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(Auth.Usager.Id);
            Parametre.Comptabilite.Usager param_comptaUsager =
                new Parametre.Comptabilite.Usager(1, Auth.Usager.Id);

            // A user without the right to leave payments pending authorization gets the box ticked
            // and locked. Enregistrer still stores PaiementAutorise = false for that user's new
            // payments, whatever the box shows, except non-refund cheque payments, which it marks
            // authorized.
            if (!permCompta.AutoriserPmtAttente)
            {
                chkPmtAttenteAutorisation.Enabled = false;
                chkPmtAttenteAutorisation.Checked = true;
            }

            #endregion

            // Any edit of these fields marks the form modified through TextChangedEvent. txtNumero
            // is not among them because changing it means loading another payment.
            txtFournisseur.TextChanged += TextChangedEvent;
            txtTauxChange.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            chkPmtAttenteAutorisation.CheckedChanged += TextChangedEvent;
            dtpDate.DateValide += dtpDate_DateValide;
            cmbModePaiement.SelectedIndexChanged += cmbModePaiement_SelectedIndexChanged;

            // The currency column becomes visible only when more than one active currency exists;
            // otherwise it keeps its designer state, hidden.
            List<Devise> lstDevises = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            if (lstDevises.Count > 1) ColDevise.Visible = true;

            // Cheque setup for a payment mode already selected at this point. It shows the
            // cheque-number controls and, when the box is empty, fills in the next cheque number
            // of the mode's ledger account. The cancel-cheque button stays disabled because no
            // saved payment is loaded yet.
            ModePaiement modPaiement = null;
            if (cmbModePaiement.SelectedValue != null)
                modPaiement =
                    Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(
                        (int) cmbModePaiement.SelectedValue);
            if (modPaiement != null && modPaiement.TypeDePaiement == ModePaiement.Type.cheque)
            {
                label14.Visible = true;
                txtCheque.Visible = true;
                btnAnnulerCheque.Visible = true;
                qToolBar5.Visible = true;
                btnAnnulerCheque.Enabled = false;
                Payable.ModePaiement modPaieGL = (Payable.ModePaiement) cmbModePaiement.SelectedItem;
                if (string.IsNullOrWhiteSpace(txtCheque.Text))
                    txtCheque.Text =
                        Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetProchainNumeroCheque(
                            modPaieGL.IdCompteGL).ToString();
            }

            // The branch combo lists only active branches that are not warehouses, keyed by
            // numero. The branch controls stay hidden when there is at most one such branch, but
            // the combo is still bound, so its SelectedValue still feeds IdSuccursale on save.
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.DataSource =
                Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && !s.EstEntrepot);
            if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1)
            {
                label15.Visible = true;
                cmbSuccursale.Visible = true;
                chkFiltrerParSuccursale.Visible = true;
            }

            // The saved filter preference is restored before the CheckedChanged handler is
            // attached, so startup neither writes the preference back nor reloads invoices.
            chkFiltrerParSuccursale.Checked = param_comptaUsager.PaiementFournisseurFiltrerParSuccursale;
            cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;
            chkFiltrerParSuccursale.CheckedChanged += chkFiltrerParSuccursale_CheckedChanged;

            #region Modification facture

            // Loading goes through the same validation handlers the user triggers. Modified is set
            // first because both handlers return at once when it is false.
            if (idPmt > 0)
            {
                Paiement pmt =
                    Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetPaiementParId(idPmt);
                txtNumero.Text = pmt.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
            else if (!string.IsNullOrWhiteSpace(numFourn))
            {
                txtFournisseur.Text = numFourn;
                txtFournisseur.Modified = true;
                txtFournisseur_Validating(null, null);
            }

            #endregion
        }

        /// <summary>
        /// Fills the grid for a new payment from the supplier's invoices open for payment. The grid
        /// runs in virtual mode, so only the row count is set here and cells are read from
        /// lstFacturesFournisseur by dgvFacture_CellValueNeeded. With loadFromDB false the current
        /// list is redisplayed as it is, which is how a sort refreshes the grid; idFourn is then
        /// not used.
        /// </summary>
        private void RemplirTbl(bool loadFromDB, int idFourn)
        {
            dgvFacture.Rows.Clear();
            if (loadFromDB)
            {
                // 0 is passed as the branch when the filter box is unticked; otherwise the
                // selected branch number is passed.
                int idSuccursale = 0;
                if (chkFiltrerParSuccursale.Checked) idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                lstFacturesFournisseur =
                    Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur
                        .GetLstFacturesParFournisseurPourPaiement(idFourn, idSuccursale);
                // Payment terms are evaluated against the payment date on screen;
                // dtpDate_DateValide repeats this when that date changes.
                MethodesComptabilite.AppliquerTermePaiement(lstFacturesFournisseur, dtpDate.Date);
            }

            // An empty list still leaves the grid cleared and shows a balance due of zero below.
            if (lstFacturesFournisseur.Count > 0)
            {
                // Creates that many empty rows in one call; their values come from the list on
                // demand.
                dgvFacture.Rows.Add(lstFacturesFournisseur.Count);
                for (int i = 0; i < dgvFacture.RowCount; i++)
                {
                    #region Facture en suspens et ou retenue contractuelle

                    // A withheld invoice takes precedence: its tooltip mentions only the
                    // withholding even when it also has a contractual holdback. The exclamation
                    // icon for both cases comes from CellValueNeeded.
                    if (lstFacturesFournisseur[i].Retenir)
                    {
                        dgvFacture.Rows[i].Cells["ColEnSuspens"].ToolTipText =
                            Langue.IsAnglais() ? "Withhold invoice / credit" : "Facture / Crédit en suspens";
                    }
                    else if (lstFacturesFournisseur[i].RetenueContractuelle.HasValue &&
                             lstFacturesFournisseur[i].RetenueContractuelle.Value > 0)
                    {
                        dgvFacture.Rows[i].Cells["ColEnSuspens"].ToolTipText =
                            (Langue.IsAnglais() ? "Contractual holdback " : "Retenue contractuelle ") + "(" +
                            Methodes.PourcentageToString(lstFacturesFournisseur[i].RetenueContractuelle.Value) + ")";
                    }

                    #endregion
                }

                // Keeps any row from looking chosen after the rows are recreated.
                dgvFacture.ClearSelection();
            }

            label13.Visible = true;
            // Balance due is the sum of Solde over every listed invoice, selected or not. For
            // example, balances of 500, 250 and -100 give 650.
            lblBalanceDu.Text = lstFacturesFournisseur.Sum(ins => ins.Solde).ToString("C");
        }

        /// <summary>
        /// Same as RemplirTbl, but reads through the given command on GetDatabase2, so callers that
        /// already hold an open connection reuse it instead of opening another.
        /// </summary>
        private void RemplirTbl2(MySqlCommand commande, bool loadFromDB, int idFourn)
        {
            dgvFacture.Rows.Clear();
            if (loadFromDB)
            {
                int idSuccursale = 0;
                if (chkFiltrerParSuccursale.Checked) idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                lstFacturesFournisseur =
                    Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur
                        .GetLstFacturesParFournisseurPourPaiement(commande, idFourn, idSuccursale);
                MethodesComptabilite.AppliquerTermePaiement(commande, lstFacturesFournisseur, dtpDate.Date);
            }

            if (lstFacturesFournisseur.Count > 0)
            {
                dgvFacture.Rows.Add(lstFacturesFournisseur.Count);
                for (int i = 0; i < dgvFacture.RowCount; i++)
                {
                    #region Facture en suspens et ou retenue contractuelle

                    if (lstFacturesFournisseur[i].Retenir)
                    {
                        dgvFacture.Rows[i].Cells["ColEnSuspens"].ToolTipText =
                            Langue.IsAnglais() ? "Withhold invoice / credit" : "Facture / Crédit en suspens";
                    }
                    else if (lstFacturesFournisseur[i].RetenueContractuelle.HasValue &&
                             lstFacturesFournisseur[i].RetenueContractuelle.Value > 0)
                    {
                        dgvFacture.Rows[i].Cells["ColEnSuspens"].ToolTipText =
                            (Langue.IsAnglais() ? "Contractual holdback " : "Retenue contractuelle ") + "(" +
                            Methodes.PourcentageToString(lstFacturesFournisseur[i].RetenueContractuelle.Value) + ")";
                    }

                    #endregion
                }

                dgvFacture.ClearSelection();
            }

            label13.Visible = true;
            lblBalanceDu.Text = lstFacturesFournisseur.Sum(ins => ins.Solde).ToString("C");
        }

        /// <summary>
        /// Fills the grid for a loaded payment with the invoices attached to it. Unlike RemplirTbl
        /// it leaves the balance-due label untouched; txtNumero_Validating hides that label before
        /// calling the connection-sharing variant.
        /// </summary>
        private void RemplirTblPaiementExistant(bool loadFromDB)
        {
            dgvFacture.Rows.Clear();
            if (loadFromDB)
            {
                lstFacturesFournisseur =
                    Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacturesParPaiement(
                        paiementEnCours.IdPaiement);
                MethodesComptabilite.AppliquerTermePaiement(lstFacturesFournisseur, dtpDate.Date);
            }

            if (lstFacturesFournisseur.Count > 0)
            {
                dgvFacture.Rows.Add(lstFacturesFournisseur.Count);
                for (int i = 0; i < dgvFacture.RowCount; i++)
                {
                    #region Facture en suspens et ou retenue contractuelle

                    if (lstFacturesFournisseur[i].Retenir)
                    {
                        dgvFacture.Rows[i].Cells["ColEnSuspens"].ToolTipText =
                            Langue.IsAnglais() ? "Withhold invoice / credit" : "Facture / Crédit en suspens";
                    }
                    else if (lstFacturesFournisseur[i].RetenueContractuelle.HasValue &&
                             lstFacturesFournisseur[i].RetenueContractuelle.Value > 0)
                    {
                        dgvFacture.Rows[i].Cells["ColEnSuspens"].ToolTipText =
                            (Langue.IsAnglais() ? "Contractual holdback " : "Retenue contractuelle ") + "(" +
                            Methodes.PourcentageToString(lstFacturesFournisseur[i].RetenueContractuelle.Value) + ")";
                    }

                    #endregion
                }

                dgvFacture.ClearSelection();
            }
        }

        /// <summary>
        /// Connection-sharing variant of RemplirTblPaiementExistant, used while a payment is loaded
        /// and when the branch filter changes.
        /// </summary>
        private void RemplirTblPaiementExistant2(MySqlCommand commande, bool loadFromDB)
        {
            dgvFacture.Rows.Clear();
            if (loadFromDB)
            {
                lstFacturesFournisseur =
                    Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur.GetLstFacturesParPaiement(commande,
                        paiementEnCours.IdPaiement);
                MethodesComptabilite.AppliquerTermePaiement(commande, lstFacturesFournisseur, dtpDate.Date);
            }

            if (lstFacturesFournisseur.Count > 0)
            {
                dgvFacture.Rows.Add(lstFacturesFournisseur.Count);
                for (int i = 0; i < dgvFacture.RowCount; i++)
                {
                    #region Facture en suspens et ou retenue contractuelle

                    if (lstFacturesFournisseur[i].Retenir)
                    {
                        dgvFacture.Rows[i].Cells["ColEnSuspens"].ToolTipText =
                            Langue.IsAnglais() ? "Withhold invoice / credit" : "Facture / Crédit en suspens";
                    }
                    else if (lstFacturesFournisseur[i].RetenueContractuelle.HasValue &&
                             lstFacturesFournisseur[i].RetenueContractuelle.Value > 0)
                    {
                        dgvFacture.Rows[i].Cells["ColEnSuspens"].ToolTipText =
                            (Langue.IsAnglais() ? "Contractual holdback " : "Retenue contractuelle ") + "(" +
                            Methodes.PourcentageToString(lstFacturesFournisseur[i].RetenueContractuelle.Value) + ")";
                    }

                    #endregion
                }

                dgvFacture.ClearSelection();
            }
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Shows the exchange-rate input only when the ledger account of the chosen payment mode is
        /// in a different currency from the selected invoices. The first selected invoice decides
        /// the currency; CellValuePushed refuses selections that mix currencies, so all selected
        /// invoices share it. With no selection or no mode, the controls are hidden and the rate
        /// text is cleared, so a rate typed earlier is lost.
        /// </summary>
        private void ValiderSiTauxDeChange()
        {
            // Without a list, meaning no supplier has been chosen yet, the controls are left as
            // they are.
            if (lstFacturesFournisseur == null) return;
            List<FactureFournisseur> lstSelectionner = lstFacturesFournisseur.FindAll(f => f.Selectionner);
            if (lstSelectionner.Count > 0 && cmbModePaiement.SelectedItem != null)
            {
                Payable.ModePaiement modPaiement = (Payable.ModePaiement) cmbModePaiement.SelectedItem;
                int idDevise = lstSelectionner.Select(f => f.IdDevise).First();
                // Opens its own connection; the overload below takes a command from a caller that
                // already has one open.
                using (Connexion maCnx = new Connexion(true))
                {
                    maCnx.MySqlCommande.Connection.Open();
                    CompteGL compteGl =
                        Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(maCnx.MySqlCommande,
                            modPaiement.IdCompteGL);
                    if (compteGl.IdDevise == idDevise)
                    {
                        label12.Visible = false;
                        lblTauxChange.Visible = false;
                        txtTauxChange.Visible = false;
                        btnTauxActuel.Visible = false;
                        lblExplicatifTauxChange.Visible = false;
                        lblExplicatifTauxChange.ResetText();
                        txtTauxChange.ResetText();
                    }
                    else
                    {
                        label12.Visible = true;
                        lblTauxChange.Visible = true;
                        txtTauxChange.Visible = true;
                        btnTauxActuel.Visible = true;
                        lblExplicatifTauxChange.Visible = true;
                    }

                    maCnx.MySqlCommande.Connection.Close();
                }
            }
            else
            {
                label12.Visible = false;
                lblTauxChange.Visible = false;
                txtTauxChange.Visible = false;
                btnTauxActuel.Visible = false;
                lblExplicatifTauxChange.Visible = false;
                lblExplicatifTauxChange.ResetText();
                txtTauxChange.ResetText();
            }
        }

        /// <summary>
        /// Same visibility rule as the parameterless overload, with the account read through the
        /// caller's open command. Callers are expected to have bound and selected a payment mode
        /// first, as txtNumero_Validating does before calling it.
        /// </summary>
        private void ValiderSiTauxDeChange(MySqlCommand commande)
        {
            if (lstFacturesFournisseur == null) return;
            List<FactureFournisseur> lstSelectionner = lstFacturesFournisseur.FindAll(f => f.Selectionner);
            if (lstSelectionner.Count > 0)
            {
                Payable.ModePaiement modPaiement = (Payable.ModePaiement) cmbModePaiement.SelectedItem;
                int idDevise = lstSelectionner.Select(f => f.IdDevise).First();
                CompteGL compteGl =
                    Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande,
                        modPaiement.IdCompteGL);
                if (compteGl.IdDevise == idDevise)
                {
                    label12.Visible = false;
                    lblTauxChange.Visible = false;
                    txtTauxChange.Visible = false;
                    btnTauxActuel.Visible = false;
                    lblExplicatifTauxChange.Visible = false;
                    lblExplicatifTauxChange.ResetText();
                    txtTauxChange.ResetText();
                }
                else
                {
                    label12.Visible = true;
                    lblTauxChange.Visible = true;
                    txtTauxChange.Visible = true;
                    btnTauxActuel.Visible = true;
                    lblExplicatifTauxChange.Visible = true;
                }
            }
            else
            {
                label12.Visible = false;
                lblTauxChange.Visible = false;
                txtTauxChange.Visible = false;
                btnTauxActuel.Visible = false;
                lblExplicatifTauxChange.Visible = false;
                lblExplicatifTauxChange.ResetText();
                txtTauxChange.ResetText();
            }
        }

        /// <summary>
        /// Sum of PaiementEnCours over every invoice in the list, selected or not; 0 when there is
        /// no list. AfficherMontant shows it as the allocated amount.
        /// </summary>
        private decimal GetMontantReparti()
        {
            return lstFacturesFournisseur == null
                ? 0
                : lstFacturesFournisseur.Sum(i => i.PaiementEnCours);
        }

        /// <summary>
        ///     Retourne le montant non-réparti
        /// </summary>
        /// <param name="exclureIdFact">Exclure le montant en cours pour cette facture</param>
        private decimal GetMontantNonReparti(int exclureIdFact)
        {
            // The amount in txtMontant minus what is allocated. With exclureIdFact > 0, that
            // invoice's own allocation is left out, which gives the room still open for it. For
            // example, an amount of 100 with allocations of 60 and 30 returns 10, or 40 when the
            // invoice holding 30 is excluded. Only the full-sum path rounds to cents, half away
            // from zero.
            decimal montant = Methodes.champDecimal(txtMontant.Text.Trim());
            if (lstFacturesFournisseur == null) return montant;
            if (exclureIdFact > 0)
                return montant -
                       lstFacturesFournisseur.FindAll(i => i.IdFacture != exclureIdFact)
                           .Sum(i => i.PaiementEnCours);

            decimal sumPmt = Math.Round(lstFacturesFournisseur.Sum(i => i.PaiementEnCours), 2,
                MidpointRounding.AwayFromZero);
            return montant - sumPmt;
        }

        /// <summary>
        /// Refreshes the allocated and unallocated labels and the cheque controls after any
        /// allocation change. txtMontant is overwritten with the allocated total before the
        /// unallocated amount is computed, so that figure compares the formatted total, re-read
        /// from text, with the cent-rounded sum. A non-zero result turns the label to the warning
        /// colour; zero turns it green.
        /// </summary>
        private void AfficherMontant()
        {
            lblMtnReparti.Text = GetMontantReparti().ToString("C");
            txtMontant.Text = GetMontantReparti().ToString("C");
            lblMtnNonReparti.Text = GetMontantNonReparti(0).ToString("C");
            if (Methodes.champDecimal(lblMtnNonReparti.Text) != 0)
                lblMtnNonReparti.BackColor = Util.GetCouleurTextbox;
            else
                lblMtnNonReparti.BackColor = Color.LightGreen;

            #region Changer visibilité chèque

            // A negative total is a refund, for which no cheque is issued, so the cheque controls
            // are hidden. Otherwise they are shown for a cheque-type mode. This method does not
            // hide them for other modes; cmbModePaiement_SelectedIndexChanged does that.
            if (Methodes.champDecimal(txtMontant.Text) < 0)
            {
                label14.Visible = false;
                txtCheque.Visible = false;
                btnAnnulerCheque.Visible = false;
                qToolBar5.Visible = false;
            }
            else if (cmbModePaiement.SelectedValue != null)
            {
                ModePaiement modPmt =
                    Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(
                        Convert.ToInt32(cmbModePaiement.SelectedValue));
                if (modPmt.TypeDePaiement == ModePaiement.Type.cheque)
                {
                    label14.Visible = true;
                    txtCheque.Visible = true;
                    btnAnnulerCheque.Visible = true;
                    qToolBar5.Visible = true;
                }
            }

            #endregion
        }

        /// <summary>
        /// Connection-sharing variant of AfficherMontant; only the payment-mode lookup uses the
        /// given command.
        /// </summary>
        private void AfficherMontant(MySqlCommand commande)
        {
            lblMtnReparti.Text = GetMontantReparti().ToString("C");
            txtMontant.Text = GetMontantReparti().ToString("C");
            lblMtnNonReparti.Text = GetMontantNonReparti(0).ToString("C");
            if (Methodes.champDecimal(lblMtnNonReparti.Text) != 0)
                lblMtnNonReparti.BackColor = Util.GetCouleurTextbox;
            else
                lblMtnNonReparti.BackColor = Color.LightGreen;

            #region Changer visibilité chèque

            if (Methodes.champDecimal(txtMontant.Text) < 0)
            {
                label14.Visible = false;
                txtCheque.Visible = false;
                btnAnnulerCheque.Visible = false;
                qToolBar5.Visible = false;
            }
            else if (cmbModePaiement.SelectedValue != null)
            {
                ModePaiement modPmt =
                    Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(commande,
                        Convert.ToInt32(cmbModePaiement.SelectedValue));
                if (modPmt.TypeDePaiement == ModePaiement.Type.cheque)
                {
                    label14.Visible = true;
                    txtCheque.Visible = true;
                    btnAnnulerCheque.Visible = true;
                    qToolBar5.Visible = true;
                }
            }

            #endregion
        }

        /// <summary>
        /// Colours the new-balance cell when paying would flip the invoice's sign, for example
        /// Total 100 with NouveauSolde -5, or Total -40 with NouveauSolde 3. Otherwise it restores
        /// the row's inherited colour. The row index is the invoice's index in the list, which
        /// matches the grid row because both share one order.
        /// </summary>
        private void VerifierNouveauSolde(FactureFournisseur fact)
        {
            int idxFact = lstFacturesFournisseur.IndexOf(fact);
            if ((fact.Total > 0 && fact.NouveauSolde < 0)
                || (fact.Total < 0 && fact.NouveauSolde > 0))
                dgvFacture.Rows[idxFact].Cells["ColNouveauSolde"].Style.BackColor = Util.GetCouleurTextbox;
            else
                dgvFacture.Rows[idxFact].Cells["ColNouveauSolde"].Style.BackColor =
                    dgvFacture.Rows[idxFact].InheritedStyle.BackColor;
        }

        /// <summary>
        /// Clamps an amount entered for one invoice and stores it as that invoice's
        /// PaiementEnCours. The steps run in a fixed order: sign check, then the cap by the
        /// unallocated room, then the cap by the balance.
        /// </summary>
        private void ValiderMtnSaisi(decimal encours, FactureFournisseur fact)
        {
            decimal mtnNonReparti = Methodes.champDecimal(lblMtnNonReparti.Text.Trim());
            decimal mtnPourCetteFact = GetMontantNonReparti(fact.IdFacture);
            // An amount whose sign is opposite to the balance becomes 0. For example, a balance of
            // -20 with 10 entered gives 0.
            if (fact.Solde < 0 && encours > 0) encours = 0;
            else if (fact.Solde > 0 && encours < 0) encours = 0;
            // The amount is capped by the room left for this invoice, in whichever direction that
            // room points. For example, room 40 with 70 entered gives 40.
            if ((mtnPourCetteFact >= 0 && encours > mtnPourCetteFact)
                || (mtnPourCetteFact <= 0 && encours < mtnPourCetteFact))
                encours = mtnPourCetteFact;
            // The amount is then capped by the balance. For example, a balance of 50 with room 60
            // and 70 entered ends at 50.
            if (fact.Solde > 0 && encours > fact.Solde) encours = fact.Solde;
            else if (fact.Solde < 0 && encours < fact.Solde) encours = fact.Solde;

            fact.PaiementEnCours = encours;
            // A non-zero result selects the invoice. Zero deselects it only when no positive
            // discount remains on it.
            if (fact.PaiementEnCours != 0) fact.Selectionner = true;
            else if (fact.EscompteEnCours <= 0) fact.Selectionner = false;
        }

        /// <summary>
        /// Validates the screen and saves the payment over one open connection, returning true only
        /// when it was written. viderEcran chooses between clearing the screen and keeping the
        /// saved payment loaded. nePasAfficherFenetreCheque skips the supplier-cheque dialog for
        /// refunds, which the reversal command uses. Each failed check focuses or colours the
        /// offending control, shows a message where needed, and returns false before anything is
        /// written.
        /// </summary>
        private bool Enregistrer(bool viderEcran, bool nePasAfficherFenetreCheque = false)
        {
            #region Initialisation

            // An empty list lets the checks below reach the empty-payment message instead of
            // failing on a null list.
            if (lstFacturesFournisseur == null) lstFacturesFournisseur = new List<FactureFournisseur>();
            // Commits a pending grid edit so that CellValuePushed updates the list before the
            // totals are read.
            if (dgvFacture.IsCurrentCellDirty) dgvFacture.EndEdit();

            #endregion

            using (Connexion maCnx = new Connexion(true))
            {
                maCnx.MySqlCommande.Connection.Open();

                // Settings and permissions are read through the open command, so the whole save
                // uses one connection.
                Parametre.Comptabilite param_compta =
                    new Parametre.Comptabilite(maCnx.MySqlCommande, null, null);
                Permission.Comptabilite permCompta =
                    Entites.Singleton.GetInstance.GetDatabase2.GetPermission.GetPermissionComptable(
                        maCnx.MySqlCommande, Auth.Usager.Id);
                #region Vérification

                Fournisseur fourn = null;
                // -1 stands for a new payment number. For a loaded payment its stored number is
                // used instead, whatever the text box holds.
                int numeroPmt = Convert.ToInt32(string.IsNullOrWhiteSpace(txtNumero.Text)
                    ? (-1).ToString()
                    : txtNumero.Text.Trim());
                if (paiementEnCours != null) numeroPmt = paiementEnCours.Numero;
                // Payment and discount totals cover selected invoices only.
                decimal montantPmt =
                    lstFacturesFournisseur.FindAll(p => p.Selectionner).Sum(p => p.PaiementEnCours);
                decimal montantEscPmt =
                    lstFacturesFournisseur.FindAll(p => p.Selectionner).Sum(p => p.EscompteEnCours);
                string numeroChequeFournisseur =
                    paiementEnCours != null ? paiementEnCours.NumeroChequeFournisseur : null;

                // A negative total makes the payment a refund. Unless suppressed, the refund
                // dialog asks for the supplier's cheque number, starting from the one stored on
                // the loaded payment, and cancelling it aborts the save.
                Paiement.Type typePaiement = Paiement.Type.paiement;
                if (montantPmt < 0) typePaiement = Paiement.Type.remboursement;
                //Décaissement
                if (montantPmt < 0 && !nePasAfficherFenetreCheque)
                {
                    typePaiement = Paiement.Type.remboursement;
                    frmPaiementFournisseurMsg msgFrm = new frmPaiementFournisseurMsg(numeroChequeFournisseur);
                    msgFrm.ShowDialog();
                    if (msgFrm.Output == frmPaiementFournisseurMsg.Resultat.annuler)
                    {
                        maCnx.MySqlCommande.Connection.Close();
                        return false;
                    }

                    // The number entered in the dialog replaces the stored supplier cheque number
                    // for this save.
                    numeroChequeFournisseur = msgFrm.NumeroCheque;
                }

                #region Verifier les erreurs globales

                // Global checks run in this order: supplier entered, date set, supplier exists, a
                // period exists for the date, the period is open, a payment mode is chosen. A date
                // equal to DateTime's minimum counts as missing.
                if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
                {
                    //Mettre le textbox en couleur rouge
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtFournisseur.Focus();
                    maCnx.MySqlCommande.Connection.Close();
                    return false;
                }

                if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
                {
                    //Mettre le textbox en couleur rouge
                    dtpDate.txtDate.BackColor = Util.GetCouleurTextbox;
                    dtpDate.txtDate.Focus();
                    maCnx.MySqlCommande.Connection.Close();
                    return false;
                }

                // The supplier is read again by its number at save time instead of relying on the
                // lookup made when the field was validated.
                fourn = Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(
                    maCnx.MySqlCommande, txtFournisseur.Text.Trim());
                if (fourn == null)
                {
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtFournisseur.Focus();
                    txtFournisseur.SelectAll();
                    maCnx.MySqlCommande.Connection.Close();
                    return false;
                }

                // The accounting period is the one containing the payment date: a fiscal year must
                // exist for it and the period must be open. Unlike dtpDate_DateValide, this check
                // also applies when an existing payment is edited.
                Exercice.Periode pEnCours =
                    Entites.Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(
                        maCnx.MySqlCommande, dtpDate.Date);
                if (pEnCours == null)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg =
                            "This period does not exist. You must create a new fiscal year. " +
                            "To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                    else
                        msg =
                            "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. " +
                            "Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";

                    MessageBox.Show(msg, "Attention");
                    maCnx.MySqlCommande.Connection.Close();
                    maCnx.MySqlCommande.Connection.Close();
                    return false;
                }

                if (pEnCours.Fermer)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = string.Format("This period {0} - {1} is closed",
                            pEnCours.Debut.ToShortDateString(), pEnCours.Fin.ToShortDateString());
                    else
                        msg = string.Format("Cette période {0} - {1} est fermé",
                            pEnCours.Debut.ToShortDateString(), pEnCours.Fin.ToShortDateString());

                    MessageBox.Show(msg, "Attention");
                    dtpDate.txtDate.Focus();
                    dtpDate.txtDate.SelectAll();
                    maCnx.MySqlCommande.Connection.Close();
                    return false;
                }

                // The combo is dropped down to prompt for a choice.
                if (cmbModePaiement.SelectedValue == null)
                {
                    cmbModePaiement.BackColor = Util.GetCouleurTextbox;
                    cmbModePaiement.Focus();
                    cmbModePaiement.DroppedDown = true;
                    return false;
                }

                #endregion

                // Cheque text that is empty or not a number leaves 0, which the cheque-required
                // check below rejects for cheque payments. A number above Int32.MaxValue is
                // refused with its own message.
                int numeroCheque = 0;
                try
                {
                    numeroCheque = Convert.ToInt32(txtCheque.Text.Trim());
                }
                catch (FormatException)
                {
                    //Jamais passé dans le text_changed quand l'input n'est pas un nombre
                }
                catch (OverflowException)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "The maximum check number is 2147483647. Please enter a number below this maximum.";
                    else
                        msg =
                            "Le numéro de chèque maximum est 2147483647. Svp veuillez saisir un numéro en dessous de ce maximum.";
                    MessageBox.Show(msg, "Attention");
                    return false;
                }


                // modPaieGL is the combo item that links the mode to a ledger account. modPaie is
                // the mode's own record, whose type decides whether a cheque is involved.
                Payable.ModePaiement modPaieGL = (Payable.ModePaiement) cmbModePaiement.SelectedItem;
                ModePaiement modPaie =
                    Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(
                        maCnx.MySqlCommande, Convert.ToInt32(cmbModePaiement.SelectedValue));
                // Non-refund cheque payments need a positive cheque number that
                // NumeroChequeUtilise does not report as used on the mode's ledger account. The
                // loaded payment's id, or 0 for a new one, is passed along with the account and
                // number.
                if (typePaiement != Paiement.Type.remboursement && modPaie.TypeDePaiement == ModePaiement.Type.cheque
                                                                && numeroCheque <= 0)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You must enter a check number";
                    else
                        msg = "Vous devez saisir un numéro de chèque";
                    MessageBox.Show(msg, "Attention");
                    txtCheque.Focus();
                    return false;
                }

                if (typePaiement != Paiement.Type.remboursement && modPaie.TypeDePaiement == ModePaiement.Type.cheque
                                                                && Entites.Singleton.GetInstance.GetDatabase2
                                                                    .GetEcritureComptable.NumeroChequeUtilise(
                                                                        maCnx.MySqlCommande,
                                                                        0,
                                                                        paiementEnCours != null
                                                                            ? paiementEnCours.IdPaiement
                                                                            : 0, 0,
                                                                        modPaieGL.IdCompteGL, numeroCheque))
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This check has already been used";
                    else
                        msg = "Ce chèque a déjà été utilisé";
                    MessageBox.Show(msg, "Attention");
                    txtCheque.Focus();
                    txtCheque.SelectAll();
                    return false;
                }


                // The whole amount must be allocated: any non-zero unallocated amount, even one
                // cent, blocks the save.
                if (GetMontantNonReparti(0) != 0)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "The payment amount is not distributed in full";
                    else
                        msg = "Le montant du paiement n'est pas réparti en entier";
                    MessageBox.Show(msg, "Attention");
                    return false;
                }

                // At least one invoice must be selected.
                if (lstFacturesFournisseur.Count(i => i.Selectionner) == 0)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Your paiement is empty";
                    else
                        msg = "Votre paiement est vide";
                    MessageBox.Show(msg, "Attention");
                    return false;
                }

                // All selected invoices share one currency, so the first one's is used.
                int idDevise =
                    lstFacturesFournisseur.FindAll(f => f.Selectionner).Select(f => f.IdDevise)
                        .First();
                bool isPmtTauxDeChange = false;
                //Vérifier si c'est un paiement avec devise différente
                Payable payableFournisseur =
                    Entites.Singleton.GetInstance.GetDatabase2.GetPayable.GetPayableParId(maCnx.MySqlCommande,
                        fourn.IdPayable);
                CompteGL compteGl =
                    Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(maCnx.MySqlCommande,
                        modPaieGL.IdCompteGL);
                // Exchange handling applies unless the bank account, the invoices and the
                // supplier's payable are all in the default currency. For example, with default
                // currency D and the payable, account and invoices all in F, the flag is true, but
                // the rate check below demands a rate only when the account and invoice currencies
                // differ, so here the typed text, possibly 0, is stored as is.
                if (compteGl.IdDevise != idDevise
                    || compteGl.IdDevise != payableFournisseur.IdDevise ||
                    payableFournisseur.IdDevise != param_compta.IdDeviseDefaut)
                    isPmtTauxDeChange = true;
                if (isPmtTauxDeChange && compteGl.IdDevise != idDevise &&
                    Methodes.champDecimal(txtTauxChange.Text) <= 0)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You must enter a currency exchange rate";
                    else
                        msg = "Vous devez saisir un taux de change";
                    MessageBox.Show(msg, "Attention");
                    txtTauxChange.Focus();
                    return false;
                }

                #endregion

                #region Enregistrer le Paiement

                // The cursor is reset only after the using block, on the success path.
                Cursor = Cursors.AppStarting;
                // If a payment with this number exists, this is an edit: its header is rewritten,
                // and its detail lines are deleted and recreated below from the current selection.
                // Otherwise a new payment is inserted; for a new payment numeroPmt is -1.
                Paiement paiement =
                    Entites.Singleton.GetInstance.GetDatabase2.GetPaiementFournisseur.GetPaiementParNumero(
                        maCnx.MySqlCommande,
                        numeroPmt);
                if (paiement != null)
                {
                    //Modifier le paiement
                    paiement.IdModePaiement = Convert.ToInt32(cmbModePaiement.SelectedValue);
                    paiement.Date = dtpDate.Date;
                    paiement.Montant = montantPmt;
                    paiement.Escompte = montantEscPmt;
                    paiement.IdPeriode = pEnCours.IdPeriode;
                    paiement.Description = txtDescription.Text.Trim();
                    // The rate is stored only for exchange payments and is 0 otherwise; the
                    // reversal command later reads it back to decide whether the payment used a
                    // rate.
                    paiement.ExchangeRate = isPmtTauxDeChange
                        ? Methodes.champDecimal(txtTauxChange.Text.Trim())
                        : 0;
                    paiement.IdUsager = Auth.Usager.Id;
                    paiement.TypePaiement = typePaiement;
                    paiement.NumeroChequeFournisseur = numeroChequeFournisseur;
                    paiement.IdDevise = idDevise;
                    // IdSuccursale comes from the branch combo even when the branch controls are
                    // hidden.
                    paiement.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                    // Non-refund cheque payments store the cheque number and are marked
                    // authorized; every other case stores no cheque number.
                    if (typePaiement != Paiement.Type.remboursement &&
                        modPaie.TypeDePaiement == ModePaiement.Type.cheque)
                    {
                        paiement.NumeroCheque = numeroCheque;
                        paiement.PaiementAutorise = true;
                    }
                    else
                    {
                        paiement.NumeroCheque = null;
                    }

                    paiement.Update2(maCnx.MySqlCommande);
                    // The old detail lines are removed before new ones are inserted from the
                    // current selection further down.
                    paiement.DeleteDetail2(maCnx.MySqlCommande);
                }
                else
                {
                    // A new payment object is filled field by field and then inserted.
                    paiement = new Paiement(0, 0);
                    paiement.IdFournisseur = fourn.IdFournisseur;
                    paiement.IdPayable = fourn.IdPayable;
                    paiement.IdPeriode = pEnCours.IdPeriode;
                    paiement.IdModePaiement = Convert.ToInt32(cmbModePaiement.SelectedValue);
                    paiement.Date = dtpDate.Date;
                    paiement.Montant = montantPmt;
                    paiement.Escompte = montantEscPmt;
                    paiement.Description = txtDescription.Text.Trim();
                    paiement.ExchangeRate = isPmtTauxDeChange
                        ? Methodes.champDecimal(txtTauxChange.Text.Trim())
                        : 0;
                    paiement.IdUsager = Auth.Usager.Id;
                    paiement.TypePaiement = typePaiement;
                    paiement.NumeroChequeFournisseur = numeroChequeFournisseur;
                    paiement.IdDevise = idDevise;
                    paiement.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                    // Users without the pending-authorization right create payments with
                    // PaiementAutorise = false; others get the opposite of the checkbox. The
                    // cheque branch below then overrides this to true.
                    if (!permCompta.AutoriserPmtAttente) paiement.PaiementAutorise = false;
                    else paiement.PaiementAutorise = !chkPmtAttenteAutorisation.Checked;

                    if (typePaiement != Paiement.Type.remboursement &&
                        modPaie.TypeDePaiement == ModePaiement.Type.cheque)
                    {
                        paiement.NumeroCheque = numeroCheque;
                        paiement.PaiementAutorise = true;
                    }
                    else
                    {
                        paiement.NumeroCheque = null;
                    }

                    // Insert2 runs before the detail lines, which need paiement.IdPaiement. The
                    // account's cheque counter is advanced only for new cheque payments; an edit
                    // leaves the counter as it is.
                    paiement.Insert2(maCnx.MySqlCommande);
                    if (typePaiement != Paiement.Type.remboursement &&
                        modPaie.TypeDePaiement == ModePaiement.Type.cheque)
                        //incrémenter le numéro de chèque
                        Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.IncrementNumeroCheque(
                            maCnx.MySqlCommande, modPaieGL.IdCompteGL, numeroCheque);
                }

                // One detail line per selected invoice, carrying its payment and discount.
                List<FactureFournisseur> lstFactASauvegarder = lstFacturesFournisseur.FindAll(d => d.Selectionner);
                foreach (FactureFournisseur fact in lstFactASauvegarder)
                {
                    Paiement.Detail detPaiement = new Paiement.Detail(0, paiement.IdPaiement, fact.IdFacture,
                        fact.PaiementEnCours, fact.EscompteEnCours);
                    detPaiement.Insert(maCnx.MySqlCommande);
                }

                // Ledger entries are generated last, from the saved payment and the currency
                // decision made above; the rate passed is 0 when no exchange applies.
                MethodesComptabilite.GenererInscriptionPaiementFournisseur(maCnx.MySqlCommande, paiement, fourn,
                    param_compta, payableFournisseur, compteGl, isPmtTauxDeChange,
                    isPmtTauxDeChange ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0);

                #endregion

                maCnx.MySqlCommande.Connection.Close();

                #region Vider l'écran

                // Clearing is used by the Save command and the save prompts. Keeping the payment
                // loaded is used before printing, notices and reversal, which then reread the
                // payment by the number put back in txtNumero.
                if (viderEcran)
                {
                    ViderEcran(string.Empty);
                    txtNumero.Focus();
                }
                else
                {
                    // The saved number goes back into the re-enabled box so that follow-up
                    // commands can reread the payment by number.
                    txtNumero.Text = paiement.Numero.ToString();
                    txtNumero.Enabled = true;
                    btnRechercherEcriture.Enabled = true;
                    isModify = false;
                    qitmEnregistrer.Enabled = false;
                    // Only a new payment is adopted as paiementEnCours here; a loaded one keeps
                    // the object read when it was loaded.
                    if (paiementEnCours == null) paiementEnCours = paiement;
                }

                #endregion
            } //Fin du using
            Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Returns the screen to an empty new-payment state, with numero left in the number box;
        /// txtNumero_Validating passes the typed number when no payment matches it. The
        /// pending-authorization box is reset from the permission, and the payment-mode list stays
        /// unbound until a supplier is chosen.
        /// </summary>
        private void ViderEcran(string numero)
        {
            Permission.Comptabilite permCompta =
                Entites.Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(Auth.Usager.Id);
            #region Vider

            // Both the loaded payment and the invoice list become null, which most handlers treat
            // as nothing to act on.
            paiementEnCours = null;
            lstFacturesFournisseur = null;
            dgvFacture.Rows.Clear();

            txtNumero.Text = numero;
            txtFournisseur.ResetText();
            lblFournisseur.ResetText();
            txtMontant.ResetText();
            txtDescription.ResetText();
            dtpDate.Date = DateTime.Now;
            lblMtnNonReparti.ResetText();
            lblMtnNonReparti.BackColor = SystemColors.Window;
            lblMtnReparti.ResetText();
            lblMtnReparti.BackColor = SystemColors.Window;
            lblBalanceDu.ResetText();
            label13.Visible = false;
            btnModifierPmt.Visible = false;
            chkPmtAttenteAutorisation.Checked = !permCompta.AutoriserPmtAttente;
            // With the list unbound, cmbModePaiement_SelectedIndexChanged returns at once whenever
            // it fires.
            cmbModePaiement.DataSource = null;
            lblDevise.Visible = false;
            label12.Visible = false;
            lblTauxChange.Visible = false;
            txtTauxChange.Visible = false;
            btnTauxActuel.Visible = false;
            lblExplicatifTauxChange.Visible = false;
            lblExplicatifTauxChange.ResetText();
            txtTauxChange.ResetText();
            txtCheque.ResetText();

            #endregion

            // Unlocks the editing controls. The cancel-cheque button is disabled right after
            // because no saved payment is loaded.
            EnableStateField(true);
            btnAnnulerCheque.Enabled = false;
            #region Paramètrage

            // The number field is re-enabled here because the resets above can go through
            // TextChangedEvent, which locks it.
            txtNumero.Enabled = true;
            btnRechercherEcriture.Enabled = true;
            cmbSuccursale.Enabled = true;
            chkFiltrerParSuccursale.Enabled = true;
            // Cleared after the resets above, which can raise TextChangedEvent through the
            // description and the pending box and would otherwise leave the empty screen marked
            // modified.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmEnvoyerAvisPaiement.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmRenverser.Enabled = false;
            txtNumero.Modified = false;
            txtFournisseur.Enabled = true;
            btnRechercherFournisseur.Enabled = true;

            // A new payment is allocated in the grid, so its three input columns are opened.
            DgvFactureReadOnly(false);

            #endregion

            #region Changer button modifier

            // The button caption and title return to their neutral forms; txtNumero_Validating
            // sets a typed title when a payment is loaded.
            btnModifierPmt.Text = Langue.IsAnglais() ? "Edit payment" : "Modifier ce paiement";
            lblModifEnCours.Visible = false;
            Text = Langue.IsAnglais() ? "Payment" : "Paiement";

            #endregion

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.Focus();
                qitmEnregistrer.Enabled = false;
                isModify = false;
            }
        }

        /// <summary>
        /// Enables or disables the fields that edit a loaded payment. This method only ever enables
        /// the cancel-cheque button, and only for a loaded payment whose cheque is not cancelled.
        /// The pending-authorization box follows state only for users holding that right; for
        /// others it stays disabled.
        /// </summary>
        private void EnableStateField(bool state)
        {
            Permission.Comptabilite permCompta =
                Entites.Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(Auth.Usager.Id);
            qitmSupprimer.Enabled = state;
            dtpDate.Enabled = state;
            cmbModePaiement.Enabled = state;
            txtDescription.Enabled = state;
            btnModifierPmt.Enabled = state;
            txtCheque.Enabled = state;
            txtTauxChange.Enabled = state;
            btnTauxActuel.Enabled = state;
            if (paiementEnCours != null && !paiementEnCours.ChequeAnnule) btnAnnulerCheque.Enabled = true;

            if (!permCompta.AutoriserPmtAttente) chkPmtAttenteAutorisation.Enabled = false;
            else chkPmtAttenteAutorisation.Enabled = state;
        }

        /// <summary>
        /// Shared TextChanged and CheckedChanged handler. It clears the error colour on the sender,
        /// locks the number field and its search button so another payment cannot be loaded over
        /// the edit, and marks the form modified.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control) sender).BackColor = SystemColors.Window;
            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
            qitmEnvoyerAvisPaiement.Enabled = true;
        }

        /// <summary>
        /// Switches the grid between view and edit mode. In edit mode only the payment, discount
        /// and selection columns accept input; every other column is set read-only one by one.
        /// </summary>
        private void DgvFactureReadOnly(bool readonly_)
        {
            if (readonly_) dgvFacture.ReadOnly = true;
            else
            {
                dgvFacture.ReadOnly = false;
                foreach (DataGridViewColumn col in dgvFacture.Columns)
                    if (col.Name == "ColPaiement" || col.Name == "ColEscompte" || col.Name == "ColSelectionner")
                        col.ReadOnly = false;
                    else col.ReadOnly = true;
            }
        }

        #endregion

        #region Événements UI

        #region Menu & MenuItem

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Runs when the date control reports a valid date. A missing period warns and stops. A
        /// closed period is refused, and the date reset to today, only while no payment is loaded.
        /// Payment terms are then recomputed for the new date, and each selected invoice dated
        /// after the payment is deselected with its amounts cleared.
        /// </summary>
        private void dtpDate_DateValide(object sender, EventArgs e)
        {
            dtpDate.txtDate.BackColor = SystemColors.Window;
            Exercice.Periode pEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date, null, null);
            if (pEnCours == null)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg =
                        "This period does not exist. You must create a new fiscal year. " +
                        "To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else
                    msg =
                        "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. " +
                        "Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (paiementEnCours == null && pEnCours != null && pEnCours.Fermer)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("This period {0} - {1} is closed",
                        pEnCours.Debut.ToShortDateString(), pEnCours.Fin.ToShortDateString());
                else
                    msg = string.Format("Cette période {0} - {1} est fermé",
                        pEnCours.Debut.ToShortDateString(), pEnCours.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                dtpDate.txtDate.Focus();
                dtpDate.txtDate.SelectAll();
                dtpDate.Date = DateTime.Now;
                return;
            }

            MethodesComptabilite.AppliquerTermePaiement(lstFacturesFournisseur,
                dtpDate.Date);
            if (lstFacturesFournisseur != null)
            {
                // For example, moving the payment two days before a selected invoice's date drops
                // that invoice from the allocation.
                lstFacturesFournisseur.FindAll(f => f.Selectionner && f.Date.Date > dtpDate.Date.Date)
                    .ForEach(f =>
                    {
                        f.PaiementEnCours = 0;
                        f.EscompteEnCours = 0;
                        f.Selectionner = false;
                    });
            }

            // Makes the virtual grid ask CellValueNeeded again for the cleared amounts and the new
            // terms.
            dgvFacture.Refresh();
            AfficherMontant();
            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
            qitmEnvoyerAvisPaiement.Enabled = true;
        }

        /// <summary>
        /// Looks up the typed supplier when the text was changed. An inactive or unknown number is
        /// coloured and selected for retyping. For an active supplier the name is shown and any
        /// billing note is displayed. For a new payment, the supplier's payment modes are bound,
        /// with its default mode preselected when set, and its open invoices are loaded. A loaded
        /// payment keeps its invoices; its supplier box is locked while loaded.
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFournisseur.Modified) return;
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                lblFournisseur.ResetText();
                return;
            }

            using (Connexion maCnx = new Connexion(true))
            {
                maCnx.MySqlCommande.Connection.Open();
                Fournisseur fourn =
                    Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(
                        maCnx.MySqlCommande,
                        txtFournisseur.Text.Trim());
                if (fourn != null)
                {
                    if (!fourn.Actif)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "This supplier is inactive";
                        else
                            msg = "Ce fournisseur est inactif";
                        MessageBox.Show(msg, "Attention");
                        lblFournisseur.ResetText();
                        txtFournisseur.BackColor = Util.GetCouleurTextbox;
                        txtFournisseur.Focus();
                        txtFournisseur.SelectAll();
                    }
                    else
                    {
                        lblFournisseur.Text = fourn.Nom;

                        #region Note à la facturation

                        // The supplier's billing note, when present, is shown on each successful
                        // validation.
                        string noteFacturation =
                            Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetNoteALaFacturation(
                                maCnx.MySqlCommande, fourn.IdFournisseur);
                        if (!string.IsNullOrWhiteSpace(noteFacturation))
                        {
                            string caption = "Note fournisseur";
                            if (Langue.IsAnglais())
                                caption = "Supplier note";
                            MessageBox.Show(noteFacturation, caption);
                        }

                        #endregion

                        if (paiementEnCours == null)
                        {
                            #region Obtenir les modes de paiements

                            List<Payable.ModePaiement> lstModePaiement =
                                Entites.Singleton.GetInstance.GetDatabase2.GetPayable.GetLstModePaiementParIdPayable(
                                    maCnx.MySqlCommande,
                                    fourn.IdPayable);
                            cmbModePaiement.ValueMember = "IdModePaiement";
                            cmbModePaiement.DisplayMember = "ComboBoxDisplayMember";
                            cmbModePaiement.DataSource = lstModePaiement;
                            // Binding and selecting raise cmbModePaiement_SelectedIndexChanged,
                            // which sets up the cheque fields and marks the form modified.
                            if (fourn.IdModePaiement.HasValue && fourn.IdModePaiement.Value > 0)
                                cmbModePaiement.SelectedValue = fourn.IdModePaiement.Value;

                            #endregion

                            RemplirTbl2(maCnx.MySqlCommande, true, fourn.IdFournisseur);
                        }
                    }
                }
                else
                {
                    lblFournisseur.ResetText();
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtFournisseur.Focus();
                    txtFournisseur.SelectAll();
                }

                maCnx.MySqlCommande.Connection.Close();
            }

            // Modified is cleared so that leaving the box again without typing does not reload the
            // supplier.
            txtFournisseur.Modified = false;
            txtFournisseur.Focus();
        }

        /// <summary>
        /// Supplies cell values in virtual mode: each request maps the row index to the same index
        /// in lstFacturesFournisseur. Requests outside the list get no value.
        /// </summary>
        private void dgvFacture_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (!(e.RowIndex > -1 && lstFacturesFournisseur != null) ||
                !(e.RowIndex < lstFacturesFournisseur.Count)) return;
            FactureFournisseur facture = lstFacturesFournisseur[e.RowIndex];
            switch (dgvFacture.Columns[e.ColumnIndex].Name)
            {
                case "ColEnSuspens":
                    // Withheld invoices and positive holdbacks both get the exclamation icon; the
                    // tooltip set when the grid is filled tells them apart.
                    if (facture.Retenir ||
                        (facture.RetenueContractuelle.HasValue && facture.RetenueContractuelle.Value > 0))
                        e.Value = Resources.exclamation;
                    break;
                case "ColNumero":
                    e.Value = facture.Numero;
                    break;
                case "ColDate":
                    e.Value = facture.Date.ToShortDateString();
                    break;
                case "ColJours":
                    // Age in days from the invoice date to now, time of day included.
                    // Convert.ToInt32 rounds half to even, so 10.5 days shows 10.
                    e.Value = Convert.ToInt32((DateTime.Now - facture.Date).TotalDays);
                    break;
                case "ColType":
                    // Type text built from the invoice type and entry mode, the same text used
                    // when sorting by this column.
                    e.Value = FactureFournisseur.TypeFactureToString(facture.TypeFacture,
                        facture.ModeInscription, false);
                    break;
                case "ColDevise":
                    e.Value = facture.Devise;
                    break;
                case "ColTermePaiement":
                    e.Value = facture.TermePaiement;
                    break;
                case "ColMontant":
                    e.Value = facture.Total.ToString("C");
                    break;
                case "ColPayé":
                    e.Value = facture.Paye.ToString("C");
                    break;
                case "ColSolde":
                    e.Value = facture.Solde.ToString("C");
                    break;
                // A zero payment or discount shows an empty cell rather than a formatted zero.
                case "ColPaiement":
                    if (facture.PaiementEnCours != 0)
                        e.Value = facture.PaiementEnCours.ToString("C");
                    break;
                case "ColEscompte":
                    if (facture.EscompteEnCours != 0)
                        e.Value = facture.EscompteEnCours.ToString("C");
                    break;
                case "ColNouveauSolde":
                    // The new balance appears only while the grid is editable and the invoice has
                    // a payment or discount, so it is hidden while a saved payment is viewed.
                    if (!dgvFacture.ReadOnly && (facture.PaiementEnCours != 0 || facture.EscompteEnCours != 0))
                        e.Value = facture.NouveauSolde.ToString("C");
                    break;
                case "ColSelectionner":
                    e.Value = facture.Selectionner;
                    break;
            }
        }

        /// <summary>
        /// Replaces the empty header of the selection column with the first image of
        /// imgColumnHeader, centred horizontally and placed 8 pixels above the header's vertical
        /// middle. All other headers and all data cells are drawn normally.
        /// </summary>
        private void dgvFacture_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || dgvFacture.Columns[e.ColumnIndex].Name != "ColSelectionner") return;
            e.PaintBackground(e.ClipBounds, false);
            Point p = e.CellBounds.Location;
            int x = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
            p.X += x;
            p.Y += dgvFacture.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 -
                   8;
            imgColumnHeader.Draw(e.Graphics, p, 0);
            e.Handled = true;
        }

        /// <summary>
        /// Supplier search dialog; a chosen supplier goes through the same validation as a typed
        /// number.
        /// </summary>
        private void btnRechercherFournisseur_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false);
            frm.ShowDialog();
            // Closing the dialog without a choice leaves the supplier unchanged.
            if (frm.FournisseurSelectionne == null) return;
            txtFournisseur.Text = frm.FournisseurSelectionne.Numero;
            txtFournisseur.Modified = true;
            txtFournisseur_Validating(null, null);
        }

        /// <summary>
        /// Sorts lstFacturesFournisseur itself, because in virtual mode the grid only shows the
        /// list in its order. The first click on a column sorts ascending, the next descending, and
        /// so on. The days, currency and terms columns have no case below, so they get the glyph
        /// but keep the order.
        /// </summary>
        private void dgvFacture_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvFacture.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable
                                              && lstFacturesFournisseur != null)
            {
                #region Direction du tri

                bool ascending = false;
                if (dgvFacture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection !=
                    SortOrder.Ascending)
                {
                    ascending = true;
                    dgvFacture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection =
                        SortOrder.Ascending;
                }
                else
                {
                    dgvFacture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection =
                        SortOrder.Descending;
                }

                // Other headers lose their glyph, so only the sorted column shows one, and its
                // state is what the next click reads.
                foreach (DataGridViewColumn column in dgvFacture.Columns)
                {
                    if (column.Index == e.ColumnIndex) continue;
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                #endregion

                switch (dgvFacture.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (ascending)
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderBy(r => r.Numero)
                                    .ToList();
                        else
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderByDescending(r => r.Numero)
                                    .ToList();
                        break;
                    case "ColDate":
                        if (ascending)
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderBy(r => r.Date)
                                    .ToList();
                        else
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderByDescending(r => r.Date)
                                    .ToList();
                        break;
                    case "ColType":
                        if (ascending)
                            lstFacturesFournisseur =
                                lstFacturesFournisseur
                                    .OrderBy(r =>
                                        FactureFournisseur.TypeFactureToString(r.TypeFacture, r.ModeInscription,
                                            false))
                                    .ToList();
                        else
                            lstFacturesFournisseur =
                                lstFacturesFournisseur
                                    .OrderByDescending(r =>
                                        FactureFournisseur.TypeFactureToString(r.TypeFacture, r.ModeInscription,
                                            false))
                                    .ToList();
                        break;
                    case "ColMontant":
                        if (ascending)
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderBy(r => r.Total)
                                    .ToList();
                        else
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderByDescending(r => r.Total)
                                    .ToList();
                        break;
                    case "ColPayé":
                        if (ascending)
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderBy(r => r.Paye)
                                    .ToList();
                        else
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderByDescending(r => r.Paye)
                                    .ToList();
                        break;
                    case "ColSolde":
                        if (ascending)
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderBy(r => r.Solde)
                                    .ToList();
                        else
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderByDescending(r => r.Solde)
                                    .ToList();
                        break;
                    case "ColPaiement":
                        if (ascending)
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderBy(r => r.PaiementEnCours)
                                    .ToList();
                        else
                            lstFacturesFournisseur =
                                lstFacturesFournisseur
                                    .OrderByDescending(r => r.PaiementEnCours).ToList();
                        break;
                    case "ColEscompte":
                        if (ascending)
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderBy(r => r.EscompteEnCours)
                                    .ToList();
                        else
                            lstFacturesFournisseur =
                                lstFacturesFournisseur
                                    .OrderByDescending(r => r.EscompteEnCours).ToList();
                        break;
                    case "ColNouveauSolde":
                        if (ascending)
                            lstFacturesFournisseur =
                                lstFacturesFournisseur.OrderBy(r => r.NouveauSolde)
                                    .ToList();
                        else
                            lstFacturesFournisseur =
                                lstFacturesFournisseur
                                    .OrderByDescending(r => r.NouveauSolde).ToList();
                        break;
                }

                // Redraws from the reordered list without reloading; the supplier id is not used
                // in that mode. Selection and amounts live on each invoice object, so they follow
                // the sort.
                RemplirTbl(false, 0);
            }
        }

        /// <summary>
        /// Reformats a changed amount as currency and refreshes the totals.
        /// </summary>
        private void txtMontant_Validating(object sender, CancelEventArgs e)
        {
            if (!txtMontant.Modified) return;
            txtMontant.Text = Methodes.champDecimal(txtMontant.Text.Trim()).ToString("C");
            txtMontant.Modified = false;
            AfficherMontant();
        }

        /// <summary>
        /// Write-back from the virtual grid: an edited cell is stored on the invoice at the same
        /// index. Edits to an invoice dated after the payment date are refused, silently during
        /// select-all. Each accepted edit marks the form modified and locks the number field.
        /// </summary>
        private void dgvFacture_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (!(e.RowIndex > -1 && e.RowIndex < lstFacturesFournisseur.Count)) return;
            FactureFournisseur fact = lstFacturesFournisseur[e.RowIndex];

            #region Vérifier date facture

            // The date check runs before the switch, so a refused edit leaves the invoice
            // untouched.
            if (!nePasAfficherMsg && dtpDate.Date.Date < fact.Date.Date)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "The date of payment must be equal to or greater than the date of the invoice";
                else
                    msg = "La date du paiement doit être égale ou supérieure à la date de la facture";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (nePasAfficherMsg && dtpDate.Date.Date < fact.Date.Date)
            {
                return;
            }

            #endregion

            switch (dgvFacture.Columns[e.ColumnIndex].Name)
            {
                case "ColPaiement":
                    // A typed payment is stored as entered. Non-zero selects the invoice; zero
                    // deselects it only when no positive discount remains.
                    decimal paiementEnCours = Methodes.champDecimal(e.Value);
                    fact.PaiementEnCours = paiementEnCours;
                    if (fact.PaiementEnCours != 0)
                    {
                        fact.Selectionner = true;
                    }
                    else
                    {
                        if (fact.EscompteEnCours <= 0) fact.Selectionner = false;
                    }

                    // Refresh first so the grid re-reads the list, then the totals and the
                    // new-balance colour for this row are updated.
                    dgvFacture.Refresh();
                    AfficherMontant();
                    VerifierNouveauSolde(fact);

                    #region Valider si c'est un taux de change

                    // The selection may have changed, so the rate controls are evaluated again.
                    ValiderSiTauxDeChange();

                    #endregion

                    break;
                case "ColEscompte":
                    decimal escompteEnCours = Methodes.champDecimal(e.Value);
                    // A discount whose sign is opposite to the invoice total becomes 0: total 100
                    // with discount -5, or total -100 with discount 5, both give 0.
                    // AfficherMontant is not called in this case; the allocated total only sums
                    // PaiementEnCours.
                    if (fact.Total < 0
                        ? escompteEnCours > 0
                        : false) escompteEnCours = 0;
                    else if (fact.Total > 0 && escompteEnCours < 0) escompteEnCours = 0;
                    fact.EscompteEnCours = escompteEnCours;
                    if (fact.EscompteEnCours != 0)
                    {
                        fact.Selectionner = true;
                    }
                    else
                    {
                        if (fact.PaiementEnCours == 0) fact.Selectionner = false;
                    }

                    dgvFacture.Refresh();
                    VerifierNouveauSolde(fact);

                    #region Valider si c'est un taux de change

                    ValiderSiTauxDeChange();

                    #endregion

                    break;
                case "ColSelectionner":
                    bool selectionner = Convert.ToBoolean(e.Value);
                    if (selectionner)
                    {
                        #region Vérifier si devise sélectionné est la même pour le reste

                        // The invoice being ticked is added to those already selected. If this
                        // makes more than one currency group, the tick is refused and the invoice
                        // stays unselected. Adding an invoice that is already selected does not
                        // change the group count.
                        List<FactureFournisseur> lstSelectionner =
                            lstFacturesFournisseur.FindAll(f => f.Selectionner);
                        lstSelectionner.Add(fact);
                        IEnumerable<IGrouping<int, FactureFournisseur>> groupFacture =
                            lstSelectionner.GroupBy(f => f.IdDevise);
                        if (groupFacture.Count() > 1)
                        {
                            string msg;
                            if (Langue.IsAnglais())
                                msg = "You cannot pay different currencies for the same payment";
                            else
                                msg = "Vous ne pouvez pas payer différentes devises pour le même paiement";
                            MessageBox.Show(msg, "Attention");
                            dgvFacture.Refresh();
                            return;
                        }

                        #endregion

                        // Default allocation when an invoice is ticked. With a suggested discount,
                        // that discount is taken and the rest of the balance is paid: balance 1000
                        // with discount 20 gives a payment of 980. Otherwise the suggested payment
                        // is used, or else the full balance.
                        if (fact.EscompteSuggere != 0)
                        {
                            fact.EscompteEnCours = fact.EscompteSuggere;
                            fact.PaiementEnCours = fact.Solde - fact.EscompteEnCours;
                        }
                        else if (fact.PaiementSuggere != 0) 
                            fact.PaiementEnCours = fact.PaiementSuggere;
                        else 
                            fact.PaiementEnCours = fact.Solde;

                        #region Soustraire retenue contractuelle
                            
                        // On an invoice with nothing paid yet (Solde equals Total), the
                        // contractual holdback share of the total is kept back. For example, total
                        // 1000 at a rate of 0.10 takes 100 off, leaving 900; the share is rounded
                        // to cents, half away from zero.
                        if (fact.RetenueContractuelle.HasValue && fact.RetenueContractuelle.Value > 0 && fact.Solde == fact.Total)
                        {
                            decimal montantRetenu =
                                Math.Round(fact.Total * fact.RetenueContractuelle.Value, 2, MidpointRounding.AwayFromZero);
                            fact.PaiementEnCours -= montantRetenu;
                        }
                            
                        #endregion
                    }
                    else
                    {
                        // Unticking clears both amounts.
                        fact.PaiementEnCours = 0;
                        fact.EscompteEnCours = 0;
                    }

                    // Stored after the amounts, so the currency check above counted only the
                    // previous selection plus this invoice.
                    fact.Selectionner = selectionner;

                    #region Valider si c'est un taux de change

                    ValiderSiTauxDeChange();

                    #endregion

                    dgvFacture.Refresh();
                    AfficherMontant();
                    break;
            }

            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Ticking a checkbox cell only marks the cell dirty. EndEdit commits it at once, so
        /// CellValuePushed updates the list and totals on the click itself.
        /// </summary>
        private void dgvFacture_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!(e.RowIndex > -1 && e.RowIndex < lstFacturesFournisseur.Count) ||
                dgvFacture.Columns[e.ColumnIndex].Name != "ColSelectionner") return;
            dgvFacture.EndEdit();
        }

        /// <summary>
        /// Double-clicking the selection header ticks or unticks every invoice; the first invoice's
        /// current state decides which. Each row goes through CellValuePushed exactly as a click
        /// would, so suggested amounts, holdbacks and the currency check apply per row. The date
        /// message is suppressed, but a currency mismatch still shows its message for each refused
        /// row.
        /// </summary>
        private void dgvFacture_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2
                                              && lstFacturesFournisseur != null && lstFacturesFournisseur.Count > 0)
            {
                if (e.RowIndex != -1 || e.RowIndex >= lstFacturesFournisseur.Count ||
                    dgvFacture.Columns[e.ColumnIndex].Name != "ColSelectionner") return;
                bool selectionner = !lstFacturesFournisseur[0].Selectionner;
                foreach (FactureFournisseur facture in lstFacturesFournisseur)
                {
                    DataGridViewCellValueEventArgs arg = new DataGridViewCellValueEventArgs(
                        dgvFacture.Columns["ColSelectionner"].Index, lstFacturesFournisseur.IndexOf(facture))
                    {
                        Value = selectionner
                    };
                    // The flag is set and cleared around each single call, so no other path sees
                    // it set.
                    nePasAfficherMsg = true;
                    dgvFacture_CellValuePushed(dgvFacture, arg);
                    nePasAfficherMsg = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Save command: saves, then clears the screen.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Enregistrer(true);
        }

        /// <summary>
        /// With unsaved changes, the user may save first. A failed save keeps the screen as it is;
        /// answering No discards the edits.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format(
                        "Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    msg = string.Format(
                        "Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            ViderEcran(string.Empty);
        }

        /// <summary>
        /// A Yes whose save fails cancels the close so the edits are not lost; No closes without
        /// saving.
        /// </summary>
        private void frmPaiementFournisseur_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format(
                        "Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    msg = string.Format(
                        "Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Only digits and control keys such as backspace are accepted.
        /// </summary>
        private void txtNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true;
        }

        /// <summary>
        /// Loads the payment whose number was typed, after offering to save pending changes. Blank
        /// text clears the screen. Zero, negative or unreadable numbers colour the box. A number
        /// with no payment clears the screen but keeps the number, coloured. A found payment fills
        /// every field, shows its invoices read-only, and decides from its cheque state and the
        /// ledger settings whether it can still be edited.
        /// </summary>
        private void txtNumero_Validating(object sender, CancelEventArgs e)
        {
            if (!txtNumero.Modified) return;
            #region Message si une fiche est sur le point d'être remplacée

            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format(
                        "Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    msg = string.Format(
                        "Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            #endregion

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderEcran(string.Empty);
                return;
            }

            // Unreadable or too-large input leaves 0, which is treated as invalid below.
            int numero = 0;
            try
            {
                numero = Convert.ToInt32(txtNumero.Text.Trim());
            }
            catch (FormatException)
            {
                //Jamais passé dans le text_changed quand l'input n'est pas un nombre
            }
            catch (OverflowException)
            {
                //Nombre trop grand
            }

            if (numero <= 0)
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                txtNumero.SelectAll();
            }
            else
            {
                using (Connexion maCnx = new Connexion(true))
                {
                    maCnx.MySqlCommande.Connection.Open();
                    // paiementEnCours is replaced here, even by null when no payment has the
                    // number; the else branch then clears the screen.
                    paiementEnCours =
                        Entites.Singleton.GetInstance.GetDatabase2.GetPaiementFournisseur.GetPaiementParNumero(
                            maCnx.MySqlCommande, numero);
                    if (paiementEnCours != null)
                    {
                        #region Charger le paiement

                        txtNumero.Text = paiementEnCours.Numero.ToString();
                        dtpDate.Date = paiementEnCours.Date;
                        txtDescription.Text = paiementEnCours.Description;
                        // A stored exchange rate is shown with ten decimals; a missing one leaves
                        // the box empty.
                        txtTauxChange.Text = paiementEnCours.ExchangeRate.HasValue
                            ? paiementEnCours.ExchangeRate.Value.ToString("N10")
                            : string.Empty;
                        chkPmtAttenteAutorisation.Checked = !paiementEnCours.PaiementAutorise;

                        // The handler is detached while the branch is set, so loading does not
                        // reload the invoices or mark the form modified.
                        cmbSuccursale.SelectedIndexChanged -= cmbSuccursale_SelectedIndexChanged;
                        cmbSuccursale.SelectedValue = paiementEnCours.IdSuccursale;
                        cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;

                        Fournisseur fournisseur =
                            Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(
                                maCnx.MySqlCommande,
                                paiementEnCours.IdFournisseur, false);
                        // Supplier number and name come from the stored payment; the supplier box
                        // is locked further down.
                        txtFournisseur.Text = fournisseur.Numero;
                        lblFournisseur.Text = fournisseur.Nom;

                        #region Obtenir les modes de paiements

                        List<Payable.ModePaiement> lstModePaiement =
                            Entites.Singleton.GetInstance.GetDatabase2.GetPayable.GetLstModePaiementParIdPayable(
                                maCnx.MySqlCommande, fournisseur.IdPayable);
                        // When the payment's mode is no longer in the payable's regular list, it
                        // is looked up in the list returned with false and added, so the combo can
                        // still show the mode the payment was saved with.
                        if (
                            !lstModePaiement.Exists(mp => mp.IdModePaiement == paiementEnCours.IdModePaiement))
                        {
                            List<Payable.ModePaiement> lstModePaiement2 =
                                Entites.Singleton.GetInstance.GetDatabase2.GetPayable.GetLstModePaiementParIdPayable(
                                    maCnx.MySqlCommande, fournisseur.IdPayable, false);
                            Payable.ModePaiement modPaieManquant =
                                lstModePaiement2.Find(mp => mp.IdModePaiement == paiementEnCours.IdModePaiement);
                            if (modPaieManquant != null) lstModePaiement.Add(modPaieManquant);
                        }

                        cmbModePaiement.ValueMember = "IdModePaiement";
                        cmbModePaiement.DisplayMember = "ComboBoxDisplayMember";
                        cmbModePaiement.DataSource = lstModePaiement;
                        // Selecting the stored mode raises the mode handler, which shows the
                        // cheque controls and marks the form modified. Because a payment is
                        // loaded, that handler does not replace the cheque number.
                        cmbModePaiement.SelectedValue = paiementEnCours.IdModePaiement;

                        #endregion

                        txtMontant.Text = paiementEnCours.Montant.ToString("C");
                        // Only a positive stored cheque number is shown, and the cancel-cheque
                        // button is enabled for it.
                        if (paiementEnCours.NumeroCheque.HasValue && paiementEnCours.NumeroCheque > 0)
                        {
                            txtCheque.Text = paiementEnCours.NumeroCheque.Value.ToString();
                            btnAnnulerCheque.Enabled = true;
                        }

                        // Balance due is hidden for a saved payment, whose list holds only its own
                        // invoices.
                        label13.Visible = false;
                        lblBalanceDu.ResetText();
                        RemplirTblPaiementExistant2(maCnx.MySqlCommande, true);
                        ValiderSiTauxDeChange(maCnx.MySqlCommande);
                        AfficherMontant(maCnx.MySqlCommande);
                        btnModifierPmt.Visible = true;

                        txtFournisseur.Enabled = false;
                        btnRechercherFournisseur.Enabled = false;
                        txtTauxChange.Enabled = false;
                        btnTauxActuel.Enabled = false;
                        cmbSuccursale.Enabled = false;
                        chkFiltrerParSuccursale.Enabled = false;

                        // Running the rate validation again rebuilds the two-way explanatory label
                        // for the stored rate.
                        if (!string.IsNullOrWhiteSpace(txtTauxChange.Text))
                        {
                            txtTauxChange.Modified = true;
                            txtTauxChange_Validating(null, null);
                        }

                        // A loaded payment stays read-only until btnModifierPmt switches it to
                        // edit mode.
                        DgvFactureReadOnly(true);

                        Parametre.Comptabilite paramCompta =
                            new Parametre.Comptabilite(maCnx.MySqlCommande, null, null);
                        // Editing stays locked when the cheque is cancelled, when ledger impact is
                        // immediate and the payment's period is closed, or when entries are
                        // transferred and this payment is already in the ledger.
                        if (paiementEnCours.ChequeAnnule)
                            EnableStateField(false);
                        else if (paramCompta.ImpactGL ==
                                 Parametre.Comptabilite.ImpactAuGL.immediat &&
                                 Entites.Singleton.GetInstance.GetDatabase2.GetExercice.PeriodeFerme(
                                     maCnx.MySqlCommande, paiementEnCours.IdPeriode))
                            EnableStateField(false);
                        else if (paramCompta.ImpactGL ==
                                 Parametre.Comptabilite.ImpactAuGL.transfere &&
                                 paiementEnCours.InscritGL)
                            EnableStateField(false);
                        else EnableStateField(true);

                        #region Changer button modifier

                        btnModifierPmt.Text = Langue.IsAnglais() ? "Edit payment" : "Modifier ce paiement";
                        lblModifEnCours.Visible = false;
                        // The title shows the payment type, a cancelled cheque replaces it, and
                        // any supplier cheque number is appended. For example, a refund with
                        // supplier cheque 123 reads "Payment - Reimbursement Supplier check # 123"
                        // in English.
                        switch (paiementEnCours.TypePaiement)
                        {
                            case Paiement.Type.depot:
                                Text =
                                    Langue.IsAnglais() ? "Payment - Deposit" : "Paiement - Dépôt";
                                break;
                            case Paiement.Type.paiement:
                                Text =
                                    Langue.IsAnglais() ? "Payment - Cashing" : "Paiement - Encaissement";
                                break;
                            case Paiement.Type.remboursement:
                                Text =
                                    Langue.IsAnglais()
                                        ? "Payment - Reimbursement"
                                        : "Paiement - Remboursement";
                                break;
                        }

                        if (paiementEnCours.ChequeAnnule)
                            Text =
                                Langue.IsAnglais()
                                    ? "Payment - Canceled check"
                                    : "Paiement - Chèque annulé";
                        if (!string.IsNullOrWhiteSpace(paiementEnCours.NumeroChequeFournisseur))
                            Text += string.Format("{0} # {1}",
                                Langue.IsAnglais() ? " Supplier check" : " Chèque fournisseur",
                                paiementEnCours.NumeroChequeFournisseur);

                        #endregion

                        #endregion

                        btnModifierPmt.Focus();
                        txtNumero.Enabled = true;
                        btnRechercherEcriture.Enabled = true;
                        qitmRenverser.Enabled = true;
                        qitmEnregistrer.Enabled = false;
                        qitmEnvoyerAvisPaiement.Enabled = true;
                        // Cleared last, because filling the fields above raised TextChangedEvent
                        // and the payment-mode handler, which set it.
                        isModify = false;
                    } //Fin Charger le paiement
                    else
                    {
                        ViderEcran(txtNumero.Text.Trim());
                        txtNumero.BackColor = Util.GetCouleurTextbox;
                        txtNumero.Focus();
                        txtNumero.SelectAll();
                    }

                    maCnx.MySqlCommande.Connection.Close();
                } //fin using

                txtNumero.Modified = false;
            }
        }

        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            txtNumero.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Offers to save, then clears the screen and loads the first payment. ViderEcran also
        /// resets isModify, so txtNumero_Validating does not ask a second time.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region Message si une fiche est sur le point d'être remplacée

            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format(
                        "Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    msg = string.Format(
                        "Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            #endregion

            ViderEcran(string.Empty);
            Paiement pEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetPremierPaiement();
            if (pEnCours != null)
            {
                txtNumero.Text = pEnCours.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Same sequence as the first-payment command, for the last payment.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region Message si une fiche est sur le point d'être remplacée

            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format(
                        "Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    msg = string.Format(
                        "Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            #endregion

            ViderEcran(string.Empty);
            Paiement pEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetDernierPaiement();
            if (pEnCours != null)
            {
                txtNumero.Text = pEnCours.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Moves to the payment after the number on screen. Nothing happens, and the screen is not
        /// cleared, when the box is empty or no payment has that number.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region Message si une fiche est sur le point d'être remplacée

            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format(
                        "Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    msg = string.Format(
                        "Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            #endregion

            Paiement pEnCours = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;

            pEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetPaiementParNumero(
                    Convert.ToInt32(txtNumero.Text.Trim()));
            if (pEnCours == null) return;

            ViderEcran(string.Empty);
            pEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetSuivantPaiement(
                    pEnCours.Numero);
            if (pEnCours != null)
            {
                txtNumero.Text = pEnCours.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Moves to the previous payment, with the same guards as the next-payment command.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region Message si une fiche est sur le point d'être remplacée

            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format(
                        "Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    msg = string.Format(
                        "Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            #endregion

            Paiement pEnCours = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;
            pEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetPaiementParNumero(
                    Convert.ToInt32(txtNumero.Text.Trim()));
            if (pEnCours == null) return;

            ViderEcran(string.Empty);
            pEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetPrecedentPaiement(
                    pEnCours.Numero);
            if (pEnCours != null)
            {
                txtNumero.Text = pEnCours.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Payment search dialog; a chosen payment loads through txtNumero_Validating.
        /// </summary>
        private void btnRechercherEcriture_Click(object sender, EventArgs e)
        {
            frmRecherchePaiementFournisseur frm = new frmRecherchePaiementFournisseur();
            frm.ShowDialog();
            if (frm.PaiementSelectionne == null) return;
            txtNumero.Text = frm.PaiementSelectionne.Numero.ToString();
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }

        /// <summary>
        /// Toggles editing of a loaded payment. Entering edit mode removes this payment's amounts
        /// from each invoice's Paye: Paye 600 with a payment of 200 and a discount of 10 becomes
        /// 390. It then adds the supplier's other open invoices not already listed and unlocks the
        /// grid. Leaving edit mode asks for confirmation and reloads the payment from the database,
        /// discarding the in-memory changes.
        /// </summary>
        private void btnModifierPmt_Click(object sender, EventArgs e)
        {
            if (paiementEnCours == null || lstFacturesFournisseur == null) return;
            // A read-only grid means view mode, so the click enters edit mode; an editable grid
            // means the user is leaving it.
            if (dgvFacture.ReadOnly)
            {
                //Éditer le paiement
                lstFacturesFournisseur.ForEach(p =>
                {
                    //Soustraire le montant du paiement du payé
                    p.Paye -= p.PaiementEnCours + p.EscompteEnCours;
                });
                int idSuccursale = 0;
                if (chkFiltrerParSuccursale.Checked) idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                // The supplier's open invoices, filtered by branch when the box is ticked;
                // invoices already on the payment are not added twice.
                List<FactureFournisseur> lstFactUpdate =
                    Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur
                        .GetLstFacturesParFournisseurPourPaiement(paiementEnCours.IdFournisseur, idSuccursale);
                foreach (FactureFournisseur fact in lstFactUpdate)
                {
                    if (lstFacturesFournisseur.Exists(p => p.IdFacture == fact.IdFacture)) continue;
                    lstFacturesFournisseur.Add(fact);
                }

                // Terms are recomputed over the merged list for the current date.
                MethodesComptabilite.AppliquerTermePaiement(lstFacturesFournisseur,
                    dtpDate.Date);
                RemplirTblPaiementExistant(false);
                btnTauxActuel.Enabled = true;
                txtTauxChange.Enabled = true;
                cmbSuccursale.Enabled = true;
                chkFiltrerParSuccursale.Enabled = true;
                DgvFactureReadOnly(false);
                btnModifierPmt.Text = Langue.IsAnglais() ? "Discard changes" : "Annuler les modifications";
                lblModifEnCours.Visible = true;
            }
            else
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Do you want to cancel the changes made to the current payment?";
                else
                    msg = "Désirez-vous annuler les modifications apportées au paiement en cours?";
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                // isModify is cleared first so the reload does not offer to save the changes being
                // discarded.
                isModify = false;
                txtNumero.Text = paiementEnCours.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
                txtNumero.Enabled = true;
                btnRechercherEcriture.Enabled = true;
            }
        }

        /// <summary>
        /// Deletes the loaded payment after checks. Deletion is refused when ledger impact is
        /// immediate and the period of its date is closed, or when entries are transferred and the
        /// payment is already in the ledger. It warns without refusing when the payment was
        /// reversed or its cheque or direct deposit was already printed or sent, then asks for
        /// confirmation.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (paiementEnCours == null) return;
            string msg;
            Parametre.Comptabilite paramCompta = new Parametre.Comptabilite(null, null);
            Exercice.Periode periodeEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(paiementEnCours.Date);
            if (paramCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat && periodeEnCours != null && periodeEnCours.Fermer)
            {
                if (Langue.IsAnglais())
                    msg = string.Format("This period {0} - {1} is closed. You can not delete this payment.",
                        periodeEnCours.Debut.ToShortDateString(), periodeEnCours.Fin.ToShortDateString());
                else
                    msg = string.Format("Cette période {0} - {1} est fermé. Vous ne pouvez pas supprimer ce paiement.",
                        periodeEnCours.Debut.ToShortDateString(), periodeEnCours.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (paramCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.transfere && paiementEnCours.InscritGL)
            {
                if (Langue.IsAnglais())
                    msg = "This payment can not be deleted as it is registered in the ledger";
                else
                    msg = "Ce paiement ne peut pas être supprimé car il est inscrit au grand livre";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (paiementEnCours.EstRenverser())
            {
                if (Langue.IsAnglais())
                    msg = "Please note, this payment has been reversed. Make sure to remove the reversed one as well.";
                else
                    msg =
                        "Attention, ce paiement a été renversé. Assurez-vous de supprimer aussi le renversement.";
                MessageBox.Show(msg, "Attention");
            }

            if (paiementEnCours.ImprimerEnvoyer)
            {
                ModePaiement modP = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement
                    .GetModePaiementParId(paiementEnCours.IdModePaiement);
                if (modP.TypeDePaiement == ModePaiement.Type.cheque)
                {
                    if (Langue.IsAnglais())
                        msg = "*** Warning, This check has already been printed";
                    else
                        msg = "*** Attention, ce chèque a déjà été imprimé";

                    MessageBox.Show(msg, "Attention");
                }
                else if (modP.TypeDePaiement == ModePaiement.Type.depotDirect)
                {
                    if (Langue.IsAnglais())
                        msg = "*** Warning, This direct deposit has already been processed";
                    else
                        msg = "*** Attention, ce dépôt direct a déjà été traité";

                    MessageBox.Show(msg, "Attention");
                }
            }

            if (Langue.IsAnglais())
                msg = "Do you want to delete this payment?";
            else
                msg = "Désirez-vous supprimer ce paiement?";
            if (MessageBox.Show(msg, "Attention",
                MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            // The delete runs on the payment object, and the screen is then cleared.
            paiementEnCours.Delete();
            ViderEcran(string.Empty);
        }

        /// <summary>
        /// Normalises a changed rate: a negative value becomes 0 and the text is rewritten with ten
        /// decimals. The label then shows both directions between the bank account's currency A and
        /// the invoices' currency B: a rate of 1.25 gives "1 A = 1.2500000000 B" and "1 B =
        /// 0.8000000000 A". A zero rate shows 0 for the inverse instead of dividing by zero. At
        /// least one invoice must be selected.
        /// </summary>
        private void txtTauxChange_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTauxChange.Modified) return;
            if (lstFacturesFournisseur == null) return;
            List<FactureFournisseur> lstSelectionner =
                lstFacturesFournisseur.FindAll(f => f.Selectionner);
            if (!(lstSelectionner.Count > 0))
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Please select at least one invoice from the bottom table first";
                else
                    msg = "Veuillez tout d'abord sélectionner au moins une facture dans le tableau du bas";
                MessageBox.Show(msg, "Attention");
                return;
            }

            decimal taux = Methodes.champDecimal(txtTauxChange.Text.Trim());
            if (taux < 0) taux = 0;
            txtTauxChange.Text = taux.ToString("N10");
            txtTauxChange.Modified = false;

            using (Connexion maCnx = new Connexion(true))
            {
                maCnx.MySqlCommande.Connection.Open();
                int idDevise = lstSelectionner.Select(f => f.IdDevise).First();
                Devise devise = Entites.Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(
                    maCnx.MySqlCommande, idDevise);
                Payable.ModePaiement modPaiement = (Payable.ModePaiement) cmbModePaiement.SelectedItem;
                CompteGL compteGl =
                    Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(maCnx.MySqlCommande,
                        modPaiement.IdCompteGL);
                Devise deviseCompte = Entites.Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(
                    maCnx.MySqlCommande, compteGl.IdDevise);
                decimal tauxInverse = taux != 0 ? 1 / taux : 0;
                lblExplicatifTauxChange.Text = string.Format("1 {0} = {1} {2}", deviseCompte.IsoCode,
                    taux.ToString("N10"), devise.IsoCode);
                lblExplicatifTauxChange.Text += string.Format("{0}1 {1} = {2} {3}", Environment.NewLine,
                    devise.IsoCode, tauxInverse.ToString("N10"), deviseCompte.IsoCode);
                maCnx.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Offers the current market rate from the account's currency to the selected invoices'
        /// currency, with the hour it was last refreshed in the title. OK copies it into the rate
        /// box and runs the same validation as a typed rate; a null result does nothing.
        /// </summary>
        private void btnTauxActuel_Click(object sender, EventArgs e)
        {
            if (lstFacturesFournisseur == null) return;
            List<FactureFournisseur> lstSelectionner =
                lstFacturesFournisseur.FindAll(f => f.Selectionner);
            if (!(lstSelectionner.Count > 0))
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Please select at least one invoice from the bottom table first";
                else
                    msg = "Veuillez tout d'abord sélectionner au moins une facture dans le tableau du bas";
                MessageBox.Show(msg, "Attention");
                return;
            }

            using (Connexion maCnx = new Connexion(true))
            {
                #region on crée des objets

                maCnx.MySqlCommande.Connection.Open();
                int idDevise = lstSelectionner.Select(f => f.IdDevise).First();
                Devise deviseFacture = Entites.Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(
                    maCnx.MySqlCommande, idDevise);
                Payable.ModePaiement modPaiement = (Payable.ModePaiement) cmbModePaiement.SelectedItem;
                CompteGL compteGl =
                    Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(maCnx.MySqlCommande,
                        modPaiement.IdCompteGL);
                Devise devise = Entites.Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(
                    maCnx.MySqlCommande, compteGl.IdDevise);

                maCnx.MySqlCommande.Connection.Close();

                #endregion

                // GetExchangeRate takes no command; the connection has already been closed above.
                MethodesComptabilite.stExchangeRate? stER =
                    MethodesComptabilite.GetExchangeRate(devise.IdDevise, deviseFacture.IdDevise);
                if (stER != null)
                {
                    string msg = string.Format(Langue.IsAnglais()
                                     ? "Here is the current exchange rate : 1 {0} = {1} {2}"
                                     : "Voici le taux de change actuel : 1 {0} = {1} {2}",
                        devise.IsoCode,
                        stER.Value.Rate.ToString("N10"),
                        deviseFacture.IsoCode);
                    if (
                        MessageBox.Show(msg,
                                string.Format("{0} - {1}",
                                    Langue.IsAnglais() ? "Exchange rate" : "Taux de change",
                                    stER.Value.LastRefreshed.ToString("yyyy-MM-dd HH:00")), MessageBoxButtons
                                    .OKCancel)
                            .Equals(DialogResult.OK))
                    {
                        txtTauxChange.Text = stER.Value.Rate.ToString("N10");
                        txtTauxChange.Modified = true;
                        txtTauxChange_Validating(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Clicking an invoice number opens that invoice in its own window inside the same MDI
        /// parent.
        /// </summary>
        private void dgvFacture_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || dgvFacture.Columns[e.ColumnIndex].Name != "ColNumero") return;
            FactureFournisseur fact = lstFacturesFournisseur[e.RowIndex];
            frmFactureFournisseur frm = new frmFactureFournisseur(fact.IdFacture);
            frm.MdiParent = MdiParent;
            frm.Show();
        }

        /// <summary>
        /// Sends the payment notice by e-mail. In an open period the screen is saved first without
        /// clearing, so txtNumero holds the saved number; in a closed period the stored payment is
        /// used as it is. Refunds get no notice.
        /// </summary>
        private void qitmEnvoyerAvisPaiement_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string msg;
            Exercice.Periode periodeEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date, null);
            if (periodeEnCours == null)
            {
                if (Langue.IsAnglais())
                    msg =
                        "This period does not exist. You must create a new fiscal year. " +
                        "To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else
                    msg =
                        "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. " +
                        "Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";

                MessageBox.Show(msg, "Attention");
                return;
            }

            if (!periodeEnCours.Fermer)
            {
                //Enregistrer pour les changements qui aurait pû être fait
                if (!Enregistrer(false)) return;
            }

            // An empty number means nothing has been saved, for example a new payment dated in a
            // closed period, so there is nothing to send.
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;
            Paiement pmt =
                Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetPaiementParNumero(
                    Convert.ToInt32(txtNumero.Text.Trim()));

            if (pmt.TypePaiement == Paiement.Type.remboursement)
            {
                if (Langue.IsAnglais())
                    msg = "You can not send a payment notice for a refund";
                else
                    msg = "Vous ne pouvez pas envoyer un avis de paiement pour un remboursement";

                MessageBox.Show(msg, "Attention");
                return;
            }

            #region Creer le dictionnaire du fournisseur et paiements

            Fournisseur fournisseur =
                Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(pmt.IdFournisseur,
                    true);
            // The mail form takes payments grouped by supplier; here that is one supplier with one
            // payment.
            Dictionary<Fournisseur, List<Paiement>> dicPmt =
                new Dictionary<Fournisseur, List<Paiement>>();
            List<Paiement> lstPmt = new List<Paiement> {pmt};
            dicPmt.Add(fournisseur, lstPmt);

            #endregion

            frmEnvoyerCourrielAutomatique frm =
                new frmEnvoyerCourrielAutomatique(dicPmt,
                    frmEnvoyerCourrielAutomatique.Entities.fournisseur,
                    frmEnvoyerCourrielAutomatique.PieceJointe.avisDePaiement, null, paiementEnCours);
            frm.ShowDialog();
        }

        /// <summary>
        /// Adjusts the screen to the chosen payment mode. Cheque modes show the cheque controls,
        /// and a new payment gets the account's next cheque number; other modes hide them and clear
        /// the number. The currency label appears when the mode's account is not in the default
        /// currency. The rate controls are then evaluated again and the form is marked modified.
        /// </summary>
        private void cmbModePaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbModePaiement.BackColor = SystemColors.Window;
            // Null while the list is unbound, for example after ViderEcran sets DataSource to
            // null.
            if (cmbModePaiement.SelectedValue == null) return;

            Payable.ModePaiement modPaiementGL = (Payable.ModePaiement) cmbModePaiement.SelectedItem;
            using (Connexion maCnx = new Connexion(true))
            {
                maCnx.MySqlCommande.Connection.Open();
                ModePaiement modPaie =
                    Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(
                        maCnx.MySqlCommande,
                        modPaiementGL.IdModePaiement);
                if (modPaie.TypeDePaiement == ModePaiement.Type.cheque)
                {
                    label14.Visible = true;
                    txtCheque.Visible = true;
                    btnAnnulerCheque.Visible = true;
                    qToolBar5.Visible = true;
                    if (paiementEnCours == null)
                    {
                        txtCheque.Text =
                            Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetProchainNumeroCheque(
                                maCnx.MySqlCommande, modPaiementGL.IdCompteGL).ToString();
                        btnAnnulerCheque.Enabled = false;
                    }
                    else btnAnnulerCheque.Enabled = true;
                }
                else
                {
                    label14.Visible = false;
                    txtCheque.Visible = false;
                    btnAnnulerCheque.Visible = false;
                    qToolBar5.Visible = false;
                    txtCheque.ResetText();
                }

                Parametre.Comptabilite param_compta = new Parametre.Comptabilite(maCnx.MySqlCommande, null, null);
                CompteGL comptGL = Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(
                    maCnx.MySqlCommande, modPaiementGL.IdCompteGL);
                if (comptGL.IdDevise != param_compta.IdDeviseDefaut)
                {
                    Devise devise = Entites.Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(
                        maCnx.MySqlCommande, comptGL.IdDevise);
                    lblDevise.Text = (Langue.IsAnglais() ? "Currency : " : "Devise : ") + devise.IsoCode;
                    lblDevise.Visible = true;
                }
                else lblDevise.Visible = false;

                maCnx.MySqlCommande.Connection.Close();
            }

            ValiderSiTauxDeChange();
            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        private void txtMontant_TextChanged(object sender, EventArgs e)
        {
            txtMontant.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Checks a changed cheque number against numbers already used on the mode's ledger
        /// account, warning and selecting the text when it is taken. Modified is cleared first, so
        /// the check runs once per edit. Without a payment mode the number is cleared. A number too
        /// large for an int is replaced by the account's next cheque number.
        /// </summary>
        private void txtCheque_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCheque.Modified) return;
            txtCheque.Modified = false;
            if (string.IsNullOrWhiteSpace(txtCheque.Text)) return;
            Payable.ModePaiement modPaieGL = (Payable.ModePaiement) cmbModePaiement.SelectedItem;
            if (modPaieGL == null)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Please enter your supplier and payment method first";
                else
                    msg = "Veuillez saisir votre fournisseur et mode de paiement d'abord";
                MessageBox.Show(msg, "Attention");
                txtCheque.ResetText();
                return;
            }

            try
            {
                int numeroCheque = Convert.ToInt32(txtCheque.Text.Trim());
                if (Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.NumeroChequeUtilise(0,
                    paiementEnCours != null ? paiementEnCours.IdPaiement : 0,
                    0,
                    modPaieGL.IdCompteGL, numeroCheque))
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This check has already been used";
                    else
                        msg = "Ce chèque a déjà été utilisé";
                    MessageBox.Show(msg, "Attention");
                    txtCheque.Focus();
                    txtCheque.SelectAll();
                }
            }
            catch (OverflowException)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Invalid check number";
                else
                    msg = "Numéro de chèque invalide";
                MessageBox.Show(msg, "Attention");
                txtCheque.Text =
                    Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetProchainNumeroCheque(modPaieGL.IdCompteGL)
                        .ToString();
            }
        }

        private void txtCheque_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true;
        }

        /// <summary>
        /// Cancels the loaded payment's cheque; a cheque already cancelled is refused. If its
        /// period is closed or it is already in the ledger, a reversal entry swaps debit and credit
        /// on each of the payment's ledger lines, so a debit of 500 becomes a credit of 500.
        /// Otherwise ChequeAZero is called instead. In both cases the payment is then marked
        /// cancelled and the screen cleared.
        /// </summary>
        private void btnAnnulerCheque_Click(object sender, EventArgs e)
        {
            if (paiementEnCours == null) return;
            string msg;
            if (paiementEnCours.ChequeAnnule)
            {
                if (Langue.IsAnglais())
                    msg = "This check has already been canceled";
                else
                    msg = "Ce chèque a déjà été annulé";
                MessageBox.Show(msg, "Attention");
                return;
            }

            Exercice.Periode periodeEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(paiementEnCours.IdPeriode);
            // The confirmation wording depends on why a reversal entry is needed; answering No
            // leaves the cheque untouched.
            if (periodeEnCours.Fermer)
            {
                if (Langue.IsAnglais())
                    msg =
                        "This check will be canceled and you will not be able to reactivate it. " +
                        "A reversal entry will be generated since the accounting period is closed. " +
                        "Do you want to continue?";
                else
                    msg =
                        "Ce chèque sera annulé et vous ne pourrez plus le réactiver. Une écriture de renversement sera générée puisque la période est fermée. Désirez-vous continuer?";
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }
            else if (paiementEnCours.InscritGL)
            {
                if (Langue.IsAnglais())
                    msg =
                        "This check will be canceled and you will not be able to reactivate it. " +
                        "A reversal entry will be generated since this check is transferred to general ledger." +
                        " Do you want to continue?";
                else
                    msg =
                        "Ce chèque sera annulé et vous ne pourrez plus le réactiver. Une écriture de renversement sera générée puisque ce chèque est transféré au grand livre. Désirez-vous continuer?";
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }

            //generer une ecriture comptable si fermé ou inscritGL
            if (periodeEnCours.Fermer || paiementEnCours.InscritGL)
            {
                //Code pour generer une écriture comptable
                int idPeriode = periodeEnCours.IdPeriode;
                DateTime dateEcriture = paiementEnCours.Date;
                if (periodeEnCours.Fermer)
                {
                    // The entry is dated today and posted in the period containing today; when
                    // only InscritGL applies, it keeps the payment's date and period.
                    DateTime dateAjdh = DateTime.Now;
                    Exercice.Periode periodeAjdh =
                        Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dateAjdh,
                            null);
                    idPeriode = periodeAjdh.IdPeriode;
                    dateEcriture = dateAjdh;
                }

                string descr = Langue.IsAnglais()
                    ? string.Format("Reversal of supplier payment # {0}", paiementEnCours.Numero)
                    : string.Format("Renversement du paiement fournisseur # {0}", paiementEnCours.Numero);
                Payable payable =
                    Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(paiementEnCours.IdPayable);
                // Header of the reversal entry, in the payable's currency, carrying the payment's
                // exchange rate and branch; the detail lines follow.
                EcritureComptable ecrGl = new EcritureComptable(0, 0, idPeriode,
                    payable.IdDevise, dateEcriture, descr, paiementEnCours.ExchangeRate,
                    EcritureComptable.Module.fournisseur, EcritureComptable.TypeEcritureComptable.ecriture,
                    false, false, paiementEnCours.IdSuccursale);
                ecrGl.Insert();

                List<Paiement.GL> lstGlPmt =
                    Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstPaiementGL(
                        paiementEnCours.IdPaiement);
                foreach (Paiement.GL glPmt in lstGlPmt)
                {
                    CompteGL compteGlPmt =
                        Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(glPmt.IdCompte, null,
                            null);
                    EcritureComptable.Detail ecrGlDetail = new EcritureComptable.Detail(0,
                        ecrGl.IdEcritureComptable, glPmt.IdCompte, 0,
                        glPmt.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit
                            ? EcritureComptable.Detail.DebitCredit.debit
                            : EcritureComptable.Detail.DebitCredit.credit, glPmt.Ordre);
                    // The amount keeps the original line's value and only the side changes;
                    // SetMontant also receives the category of that line's account.
                    ecrGlDetail.SetMontant(glPmt.GetMontant(false), ecrGlDetail.EcritureDebitCredit,
                        compteGlPmt.CategorieDuCompte);
                    ecrGlDetail.Insert();
                }
            }
            else
            {
                if (Langue.IsAnglais())
                    msg = "This check will be canceled. You will not be able to reactivate this check. Do you want to continue?";
                else
                    msg = "Ce chèque sera annulé. Vous ne pourrez plus réactiver ce chèque. Désirez-vous continuer?";
                if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                paiementEnCours.ChequeAZero();
            }

            // Marks the cheque cancelled on both paths. ViderEcran then empties the screen, so the
            // payment must be loaded again to see its new state.
            paiementEnCours.AnnulerCheque();
            ViderEcran(string.Empty);
            isModify = false;
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// A branch change reloads invoices only while filtering by branch. For a loaded payment,
        /// its own invoices are kept and the chosen branch's open invoices are added; for a new
        /// payment, the supplier's invoices for that branch replace the list. The form is marked
        /// modified in either case.
        /// </summary>
        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            using (Connexion maCnx = new Connexion(true))
            {
                maCnx.MySqlCommande.Connection.Open();
                if (paiementEnCours != null && chkFiltrerParSuccursale.Checked)
                {
                    lstFacturesFournisseur = Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur
                        .GetLstFacturesParPaiement(maCnx.MySqlCommande, paiementEnCours.IdPaiement);
                    int idSuccursale = 0;
                    if (chkFiltrerParSuccursale.Checked) idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                    List<FactureFournisseur> lstFactUpdate = Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur
                        .GetLstFacturesParFournisseurPourPaiement(maCnx.MySqlCommande, paiementEnCours.IdFournisseur,
                            idSuccursale);
                    foreach (FactureFournisseur fact in lstFactUpdate)
                    {
                        if (lstFacturesFournisseur.Exists(p => p.IdFacture == fact.IdFacture)) continue;
                        lstFacturesFournisseur.Add(fact);
                    }

                    MethodesComptabilite.AppliquerTermePaiement(lstFacturesFournisseur,
                        dtpDate.Date);
                    RemplirTblPaiementExistant(false);
                }
                else if (!string.IsNullOrWhiteSpace(txtFournisseur.Text) && chkFiltrerParSuccursale.Checked)
                {
                    Fournisseur fourn =
                        Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                    if (fourn != null)
                        RemplirTbl(true, fourn.IdFournisseur);
                }

                maCnx.MySqlCommande.Connection.Close();
            }

            isModify = true;
            qitmEnregistrer.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reverses a loaded payment with a new opposite payment dated today. If the original
        /// period is open, the screen is saved first without the supplier-cheque dialog and the
        /// payment reread. Today's period must exist and be open. The new payment negates the
        /// amount and discount: 500 becomes -500 and is typed as a refund, while a -200 refund
        /// becomes a 200 payment. It copies mode, rate, currency and branch, and gets negated
        /// detail lines and its own ledger entries before the original is flagged reversed.
        /// </summary>
        private void qitmRenverser_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (paiementEnCours == null) return;
            string msg;
            // A payment already reversed cannot be reversed again.
            if (paiementEnCours.Renverser)
            {
                if (Langue.IsAnglais())
                    msg = "This payment has already been reversed";
                else
                    msg = "Ce paiement a déjà été renversé";
                MessageBox.Show(msg, "Attention");
                return;
            }

            Exercice.Periode periodeEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(paiementEnCours.IdPeriode);
            if (periodeEnCours != null && !periodeEnCours.Fermer)
            {
                if (!Enregistrer(false, true)) return;
            }

            // Reread so the reversal copies the values just saved rather than those held since the
            // payment was loaded.
            paiementEnCours =
                Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur
                    .GetPaiementParId(paiementEnCours.IdPaiement);

            Exercice.Periode periodeEnCours2 =
                Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now, null);
            if (periodeEnCours2 == null)
            {
                if (Langue.IsAnglais())
                    msg =
                        "This period does not exist. You must create a new fiscal year. " +
                        "To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else
                    msg =
                        "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. " +
                        "Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";

                MessageBox.Show(msg, "Attention");
                return;
            }

            if (periodeEnCours2.Fermer)
            {
                if (Langue.IsAnglais())
                    msg = string.Format("This period {0} - {1} is closed", periodeEnCours2.Debut.ToShortDateString(),
                        periodeEnCours2.Fin.ToShortDateString());
                else
                    msg = string.Format("Cette période {0} - {1} est fermé", periodeEnCours2.Debut.ToShortDateString(),
                        periodeEnCours2.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (Langue.IsAnglais())
                msg = "Do you want to reverse this payment?";
            else
                msg = "Désirez-vous renverser ce paiement?";
            if (MessageBox.Show(msg, "Attention",
                MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            Cursor = Cursors.AppStarting;

            using (Connexion maCnx = new Connexion(true))
            {
                maCnx.MySqlCommande.Connection.Open();
                Permission.Comptabilite permCompta =
                    Entites.Singleton.GetInstance.GetDatabase2.GetPermission.GetPermissionComptable(
                        maCnx.MySqlCommande,
                        Auth.Usager.Id);
                string descrRenver = Langue.IsAnglais()
                    ? string.Format("Reversal of payment # {0}", paiementEnCours.Numero)
                    : string.Format("Renversement du paiement # {0}", paiementEnCours.Numero);
                Paiement pmt = new Paiement(0, 0)
                {
                    IdFournisseur = paiementEnCours.IdFournisseur,
                    IdPayable = paiementEnCours.IdPayable,
                    IdPeriode = periodeEnCours2.IdPeriode,
                    IdModePaiement = paiementEnCours.IdModePaiement,
                    Date = DateTime.Now,
                    Montant = paiementEnCours.Montant * -1,
                    Escompte = paiementEnCours.Escompte.HasValue ? paiementEnCours.Escompte.Value * -1 : 0,
                    Description = descrRenver,
                    ExchangeRate = paiementEnCours.ExchangeRate,
                    IdUsager = Auth.Usager.Id,
                    TypePaiement = paiementEnCours.Montant * -1 >= 0 ? Paiement.Type.paiement : Paiement.Type.remboursement,
                    IdDevise = paiementEnCours.IdDevise,
                    IdSuccursale = paiementEnCours.IdSuccursale
                };
                // Same authorization rule as for a new payment in Enregistrer, without the cheque
                // override.
                if (!permCompta.AutoriserPmtAttente) pmt.PaiementAutorise = false;
                else pmt.PaiementAutorise = !chkPmtAttenteAutorisation.Checked;
                pmt.Insert2(maCnx.MySqlCommande);
                List<Paiement.Detail> lstDetPaie =
                    Entites.Singleton.GetInstance.GetDatabase2.GetPaiementFournisseur.GetLstDetailPaiement(
                        maCnx.MySqlCommande, paiementEnCours.IdPaiement);
                foreach (Paiement.Detail det in lstDetPaie)
                {
                    // Each original detail line gets a mirror line on the same invoice with
                    // negated amount and discount; 300 paid with a discount of 5 becomes -300 and
                    // -5.
                    Paiement.Detail detPmtRenverser = new Paiement.Detail(0, pmt.IdPaiement, det.IdFacture,
                        det.Montant * -1, det.Escompte.HasValue ? det.Escompte.Value * -1 : 0);
                    detPmtRenverser.Insert(maCnx.MySqlCommande);
                }

                Fournisseur fourn = Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur
                    .GetFournisseurParId(maCnx.MySqlCommande, pmt.IdFournisseur, false);
                Parametre.Comptabilite paramCompta =
                    new Parametre.Comptabilite(maCnx.MySqlCommande, null, null);
                Payable payableFournisseur =
                    Entites.Singleton.GetInstance.GetDatabase2.GetPayable
                        .GetPayableParId(maCnx.MySqlCommande, pmt.IdPayable);
                Payable.ModePaiement modPaieGL = Entites.Singleton.GetInstance.GetDatabase2.GetPayable
                    .GetModePaiementParIdMPEtIdPayable(maCnx.MySqlCommande, pmt.IdModePaiement, pmt.IdPayable);
                CompteGL compteGl =
                    Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL
                        .GetCompteParId(maCnx.MySqlCommande, modPaieGL.IdCompteGL);

                // The reversal reuses the original's stored rate; a non-zero stored rate is
                // treated as an exchange payment.
                bool isPmtTauxDeChange = pmt.ExchangeRate.HasValue && pmt.ExchangeRate.Value != 0;

                MethodesComptabilite.GenererInscriptionPaiementFournisseur(maCnx.MySqlCommande, pmt, fourn,
                    paramCompta, payableFournisseur, compteGl, isPmtTauxDeChange,
                    pmt.ExchangeRate.HasValue ? pmt.ExchangeRate.Value : 0);
                // The original is flagged reversed on the same command, after the new payment and
                // its entries exist.
                paiementEnCours.RenverserPaiement(maCnx.MySqlCommande);

                maCnx.MySqlCommande.Connection.Close();
            }

            // The screen is cleared; the reversal is reached by loading its own number.
            ViderEcran(string.Empty);
            isModify = false;
            qitmEnregistrer.Enabled = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Saves the filter preference for the user, then reloads. A loaded payment keeps its
        /// invoices and gains the open ones, from the chosen branch when filtering. A new payment
        /// reloads the supplier's invoices. Unlike the branch combo handler, this one does not mark
        /// the form modified.
        /// </summary>
        private void chkFiltrerParSuccursale_CheckedChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            using (Connexion maCnx = new Connexion(true))
            {
                maCnx.MySqlCommande.Connection.Open();
                Parametre.Comptabilite.Usager param_comptaUsager =
                    new Parametre.Comptabilite.Usager(maCnx.MySqlCommande, 1, Auth.Usager.Id);
                param_comptaUsager.UpdatePaiementFournisseurFiltrerParSuccursale(maCnx.MySqlCommande,
                    chkFiltrerParSuccursale.Checked);

                if (paiementEnCours != null)
                {
                    lstFacturesFournisseur = Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur
                        .GetLstFacturesParPaiement(maCnx.MySqlCommande, paiementEnCours.IdPaiement);
                    int idSuccursale = 0;
                    if (chkFiltrerParSuccursale.Checked) idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                    List<FactureFournisseur> lstFactUpdate = Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur
                        .GetLstFacturesParFournisseurPourPaiement(maCnx.MySqlCommande, paiementEnCours.IdFournisseur,
                            idSuccursale);
                    foreach (FactureFournisseur fact in lstFactUpdate)
                    {
                        if (lstFacturesFournisseur.Exists(p => p.IdFacture == fact.IdFacture)) continue;
                        lstFacturesFournisseur.Add(fact);
                    }

                    MethodesComptabilite.AppliquerTermePaiement(maCnx.MySqlCommande, lstFacturesFournisseur,
                        dtpDate.Date);
                    RemplirTblPaiementExistant2(maCnx.MySqlCommande, false);
                }
                else if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                {
                    Fournisseur fourn =
                        Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(
                            maCnx.MySqlCommande,
                            txtFournisseur.Text.Trim());
                    if (fourn != null)
                        RemplirTbl2(maCnx.MySqlCommande, true, fourn.IdFournisseur);
                }

                maCnx.MySqlCommande.Connection.Close();
            }

            Cursor = Cursors.Default;
        }

        #region Impression du chèque

        /// <summary>
        /// Prints the cheque for the current payment. A new payment is saved first; a loaded one is
        /// saved only when its period is open, otherwise the stored payment is printed as it is.
        /// Refunds have no cheque.
        /// </summary>
        private void qitmImprimerCheque_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (paiementEnCours != null)
            {
                Exercice.Periode pEnCours =
                    Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(paiementEnCours.IdPeriode);
                if (pEnCours != null && !pEnCours.Fermer && !Enregistrer(false, false)) return;
            }
            else
            {
                if (!Enregistrer(false, false)) return;
            }

            // Nothing to print when no number is on screen.
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;

            string msg;
            Paiement pmt =
                Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetPaiementParNumero(
                    Convert.ToInt32(txtNumero.Text.Trim()));

            if (pmt.TypePaiement == Paiement.Type.remboursement)
            {
                if (Langue.IsAnglais())
                    msg = "You can not print a check for a refund type payment";
                else
                    msg = "Vous ne pouvez pas imprimer un chèque pour un paiement de type remboursement";

                MessageBox.Show(msg, "Attention");
                return;
            }

            #region Charger les variables

            // Everything below is read by the payment's ids through separate calls, without a
            // shared command.
            Fournisseur fourn =
                Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(pmt.IdFournisseur,
                    true);
            Parametre.Comptabilite paramCompta = new Parametre.Comptabilite(null, null);
            Payable payableFournisseur =
                Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(pmt.IdPayable);
            Payable.ModePaiement modPaieGL =
                Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetModePaiementParIdMPEtIdPayable(pmt.IdModePaiement,
                    pmt.IdPayable);
            CompteGL compteGl = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(
                modPaieGL.IdCompteGL, null, null);
            Pays pays =
                Entites.Singleton.GetInstance.GetDatabase.GetPays.GetPaysParId(fourn.IdPays, null, null);
            Province province =
                Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(fourn.IdProvince, null,
                    null);

            decimal montant = pmt.Montant;
            decimal escompte = pmt.Escompte.HasValue ? pmt.Escompte.Value : 0;
            // A foreign-currency payment drawn on a default-currency account has its amounts
            // divided by the stored rate and rounded to cents; for example, 135.00 at a rate of
            // 1.35 prints 100.00.
            if (pmt.IdDevise != paramCompta.IdDeviseDefaut && compteGl.IdDevise == paramCompta.IdDeviseDefaut)
            {
                //Convertir en devise de base puisque le compte de banque est en devise de base
                montant = Math.Round(pmt.Montant / pmt.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                escompte = Math.Round((pmt.Escompte.HasValue ? pmt.Escompte.Value : 0) /
                                      pmt.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
            }

            #endregion

            // Data printed on the cheque face. The province shows its code when one exists, or
            // else its name in the interface language.
            RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.Cheque cheque =
                new RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.Cheque
                {
                    Adresse = fourn.Adresse,
                    Beneficiaire = fourn.Nom,
                    ChequeAnnule = pmt.ChequeAnnule,
                    CodePostal = fourn.CodePostal,
                    Commentaire = pmt.Description,
                    DatePaiement = pmt.Date,
                    NumeroCheque = pmt.NumeroCheque.Value.ToString(),
                    NumeroPaiement = pmt.Numero.ToString(),
                    Pays = Langue.IsAnglais() ? pays.NomAn : pays.NomFr,
                    Province =
                        !string.IsNullOrWhiteSpace(province.IsoCode) ? province.IsoCode :
                        Langue.IsAnglais() ? province.NomAn : province.NomFr,
                    Telephone = fourn.GetTelephonePrincipal(),
                    TotalCheque = montant,
                    TotalEscompte = escompte,
                    TotalPaiementPlusEscompte = montant + escompte,
                    Ville = fourn.Ville
                };

            DevExpress.XtraReports.UI.XtraReport rapport;
            // When the payable has a default cheque template, the report language follows the
            // template and its layout is loaded. Without one, the interface language picks the
            // built-in French or English report.
            if (payableFournisseur.IdChequeFournisseurDefaut > 0)
            {
                RENSATIX.Comptabilite.Template templateCheque =
                    Entites.Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(
                        payableFournisseur.IdChequeFournisseurDefaut, null, null);
                if (templateCheque.Langue == Entites.Parametre.Langue.anglais)
                    rapport =
                        new RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque.XtraChequeAn(
                            Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur
                                .GetLstFacturePayeesParPaiementAn(pmt.IdPaiement, paramCompta.IdDeviseDefaut),
                            0, 0, 1, cheque, templateCheque.Fichier);
                else rapport = new RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque.XtraChequeFr(
                    Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstFacturePayeesParPaiement(
                        pmt.IdPaiement, paramCompta.IdDeviseDefaut), 0, 0, 1, cheque, templateCheque.Fichier);

                // The template bytes hold the report layout, loaded over the report just built.
                using (Stream fileS = new System.IO.MemoryStream(templateCheque.Fichier))
                {
                    rapport.LoadLayoutFromXml(fileS, false);
                }
            }
            else
            {
                if (Langue.IsAnglais())
                    rapport = new RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque.XtraChequeAn(
                        Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur
                            .GetLstFacturePayeesParPaiementAn(pmt.IdPaiement, paramCompta.IdDeviseDefaut), 0, 0, 1,
                        cheque, null);
                else
                    rapport =
                        new RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque.XtraChequeFr(
                            Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur
                                .GetLstFacturePayeesParPaiement(pmt.IdPaiement, paramCompta.IdDeviseDefaut), 0, 0,
                            1, cheque, null);
            }

            // Builds the pages so the watermarks below can be assigned one page at a time.
            rapport.CreateDocument();

            // A cancelled cheque gets the cancelled mark on every page; otherwise each page after
            // the first gets DUPLICATA and page one stays unmarked.
            string watermarkText = "DUPLICATA";
            int currPage = 1;
            if (cheque.ChequeAnnule)
            {
                watermarkText = Langue.IsAnglais() ? "CANCELED" : "ANNULÉ";
                currPage = 0;
            }

            for (int i = currPage; i < rapport.Pages.Count; i++)
            {
                rapport.Pages[i].AssignWatermark(MethodesComptabilite.CreateTextWatermark(watermarkText));
            }

            // The payment is flagged as printed before the preview opens, whether or not the user
            // then prints.
            pmt.UpdateImprimerEnvoyer();
            frmPrint frm = new frmPrint(rapport);
            frm.ShowDialog();
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Standard designer disposal: releases the components container on explicit disposal, then
        /// disposes the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The grid is set to VirtualMode and wired to the
        /// CellValueNeeded and CellValuePushed handlers that map rows to lstFacturesFournisseur.
        /// txtMontant starts disabled, and the cheque, rate and branch controls start hidden until
        /// the code above shows them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPaiementFournisseur));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            qRibbonCaption1 = new QRibbonCaption();
            qToolBar1 = new QToolBar();
            qitmQuitter = new QToolItem(components);
            qitmViderEcran = new QToolItem(components);
            qitmEnregistrer = new QToolItem(components);
            qToolBar3 = new QToolBar();
            qitmPremier = new QToolItem(components);
            qitmPrecedent = new QToolItem(components);
            qitmSuivant = new QToolItem(components);
            qitmDernier = new QToolItem(components);
            qToolBar2 = new QToolBar();
            qitmSupprimer = new QToolItem(components);
            qitmRenverser = new QToolItem(components);
            btnTauxActuel = new QButton();
            lblExplicatifTauxChange = new Label();
            txtTauxChange = new TextBox();
            lblTauxChange = new Label();
            label12 = new Label();
            txtDescription = new RichTextBox();
            label5 = new Label();
            cmbModePaiement = new ComboBox();
            label4 = new Label();
            label3 = new Label();
            lblFournisseur = new Label();
            btnRechercherFournisseur = new Button();
            txtFournisseur = new TextBox();
            label2 = new Label();
            btnRechercherEcriture = new Button();
            txtNumero = new TextBox();
            label1 = new Label();
            label9 = new Label();
            btnModifierPmt = new QButton();
            lblBalanceDu = new Label();
            label13 = new Label();
            lblMtnNonReparti = new Label();
            lblMtnReparti = new Label();
            label10 = new Label();
            label8 = new Label();
            txtMontant = new TextBox();
            label6 = new Label();
            lblModifEnCours = new Label();
            imgColumnHeader = new ImageList(components);
            chkPmtAttenteAutorisation = new CheckBox();
            dtpDate = new ControlesRensatix.ChoixDate();
            qToolBar4 = new QToolBar();
            qitmEnvoyerAvisPaiement = new QToolItem(components);
            txtCheque = new TextBox();
            label14 = new Label();
            btnAnnulerCheque = new QButton();
            qToolBar5 = new QToolBar();
            qitmImprimerCheque = new QToolItem(components);
            lblDevise = new Label();
            label15 = new Label();
            cmbSuccursale = new ComboBox();
            dgvFacture = new CustomDataGridView();
            ColEnSuspens = new DataGridViewImageColumn();
            ColNumero = new DataGridViewTextBoxColumn();
            ColDate = new DataGridViewTextBoxColumn();
            ColJours = new DataGridViewTextBoxColumn();
            ColType = new DataGridViewTextBoxColumn();
            ColDevise = new DataGridViewTextBoxColumn();
            ColTermePaiement = new DataGridViewTextBoxColumn();
            ColMontant = new DataGridViewTextBoxColumn();
            ColPayé = new DataGridViewTextBoxColumn();
            ColSolde = new DataGridViewTextBoxColumn();
            ColPaiement = new DataGridViewTextBoxColumn();
            ColEscompte = new DataGridViewTextBoxColumn();
            ColNouveauSolde = new DataGridViewTextBoxColumn();
            ColSelectionner = new DataGridViewCheckBoxColumn();
            chkFiltrerParSuccursale = new CheckBox();
            ((ISupportInitialize) qRibbonCaption1).BeginInit();
            ((ISupportInitialize) dgvFacture).BeginInit();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new Size(1094, 28);
            qRibbonCaption1.TabIndex = 45;
            qRibbonCaption1.Text = "Paiements fournisseur";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new Point(-2, 27);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new Size(254, 30);
            qToolBar1.TabIndex = 52;
            qToolBar1.TabStop = false;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new QMenuItem[] {qitmQuitter, qitmViderEcran, qitmEnregistrer});
            // 
            // qitmQuitter
            // 
            qitmQuitter.Icon = (Icon) resources.GetObject("qitmQuitter.Icon");
            qitmQuitter.Title = "Fermer";
            qitmQuitter.MenuItemActivated += new QMenuEventHandler(qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            qitmViderEcran.Icon = (Icon) resources.GetObject("qitmViderEcran.Icon");
            qitmViderEcran.Title = "Vider écran";
            qitmViderEcran.MenuItemActivated += new QMenuEventHandler(qitmViderEcran_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            qitmEnregistrer.Enabled = false;
            qitmEnregistrer.Icon = (Icon) resources.GetObject("qitmEnregistrer.Icon");
            qitmEnregistrer.Title = "Enregistrer";
            qitmEnregistrer.MenuItemActivated += new QMenuEventHandler(qitmEnregistrer_MenuItemActivated);
            // 
            // qToolBar3
            // 
            qToolBar3.Configuration.CanClose = false;
            qToolBar3.Configuration.CanCustomize = false;
            qToolBar3.Configuration.CanMove = false;
            qToolBar3.Configuration.MinimumItemHeight = 28;
            qToolBar3.LocalFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            qToolBar3.Location = new Point(489, 27);
            qToolBar3.Name = "qToolBar3";
            qToolBar3.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar3.RequestedPosition = 2;
            qToolBar3.RowIndex = 0;
            qToolBar3.Size = new Size(101, 30);
            qToolBar3.TabIndex = 54;
            qToolBar3.TabStop = false;
            qToolBar3.Text = "Outils";
            qToolBar3.ToolBarIndex = 0;
            qToolBar3.ToolItems.AddRange(new QMenuItem[] {qitmPremier, qitmPrecedent, qitmSuivant, qitmDernier});
            // 
            // qitmPremier
            // 
            qitmPremier.Icon = (Icon) resources.GetObject("qitmPremier.Icon");
            qitmPremier.Title = "";
            qitmPremier.MenuItemActivated += new QMenuEventHandler(qitmPremier_MenuItemActivated);
            // 
            // qitmPrecedent
            // 
            qitmPrecedent.Icon = (Icon) resources.GetObject("qitmPrecedent.Icon");
            qitmPrecedent.Title = "";
            qitmPrecedent.MenuItemActivated += new QMenuEventHandler(qitmPrecedent_MenuItemActivated);
            // 
            // qitmSuivant
            // 
            qitmSuivant.Icon = (Icon) resources.GetObject("qitmSuivant.Icon");
            qitmSuivant.MenuItemActivated += new QMenuEventHandler(qitmSuivant_MenuItemActivated);
            // 
            // qitmDernier
            // 
            qitmDernier.Icon = (Icon) resources.GetObject("qitmDernier.Icon");
            qitmDernier.MenuItemActivated += new QMenuEventHandler(qitmDernier_MenuItemActivated);
            // 
            // qToolBar2
            // 
            qToolBar2.Configuration.CanClose = false;
            qToolBar2.Configuration.CanCustomize = false;
            qToolBar2.Configuration.CanMove = false;
            qToolBar2.Location = new Point(258, 27);
            qToolBar2.Name = "qToolBar2";
            qToolBar2.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar2.RequestedPosition = 2;
            qToolBar2.RowIndex = 0;
            qToolBar2.Size = new Size(225, 30);
            qToolBar2.TabIndex = 53;
            qToolBar2.TabStop = false;
            qToolBar2.Text = "Outils";
            qToolBar2.ToolBarIndex = 0;
            qToolBar2.ToolItems.AddRange(new QMenuItem[] {qitmSupprimer, qitmRenverser});
            // 
            // qitmSupprimer
            // 
            qitmSupprimer.Enabled = false;
            qitmSupprimer.Icon = (Icon) resources.GetObject("qitmSupprimer.Icon");
            qitmSupprimer.Title = "Supprimer";
            qitmSupprimer.MenuItemActivated += new QMenuEventHandler(qitmSupprimer_MenuItemActivated);
            // 
            // qitmRenverser
            // 
            qitmRenverser.Enabled = false;
            qitmRenverser.Icon = (Icon) resources.GetObject("qitmRenverser.Icon");
            qitmRenverser.Title = "Renverser";
            qitmRenverser.MenuItemActivated += new QMenuEventHandler(qitmRenverser_MenuItemActivated);
            // 
            // btnTauxActuel
            // 
            btnTauxActuel.Image = null;
            btnTauxActuel.Location = new Point(289, 153);
            btnTauxActuel.Name = "btnTauxActuel";
            btnTauxActuel.Size = new Size(70, 21);
            btnTauxActuel.TabIndex = 134;
            btnTauxActuel.TabStop = false;
            btnTauxActuel.Text = "Taux actuel";
            btnTauxActuel.Visible = false;
            btnTauxActuel.Click += new EventHandler(btnTauxActuel_Click);
            // 
            // lblExplicatifTauxChange
            // 
            lblExplicatifTauxChange.AutoSize = true;
            lblExplicatifTauxChange.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            lblExplicatifTauxChange.Location = new Point(383, 153);
            lblExplicatifTauxChange.Name = "lblExplicatifTauxChange";
            lblExplicatifTauxChange.Size = new Size(0, 13);
            lblExplicatifTauxChange.TabIndex = 133;
            lblExplicatifTauxChange.Visible = false;
            // 
            // txtTauxChange
            // 
            txtTauxChange.BackColor = SystemColors.Window;
            txtTauxChange.ForeColor = SystemColors.ControlText;
            txtTauxChange.Location = new Point(386, 131);
            txtTauxChange.Name = "txtTauxChange";
            txtTauxChange.Size = new Size(133, 21);
            txtTauxChange.TabIndex = 4;
            txtTauxChange.TextAlign = HorizontalAlignment.Right;
            txtTauxChange.Visible = false;
            txtTauxChange.Validating += new CancelEventHandler(txtTauxChange_Validating);
            // 
            // lblTauxChange
            // 
            lblTauxChange.AutoSize = true;
            lblTauxChange.Location = new Point(286, 135);
            lblTauxChange.Name = "lblTauxChange";
            lblTauxChange.Size = new Size(95, 15);
            lblTauxChange.TabIndex = 132;
            lblTauxChange.Text = "Taux de change";
            lblTauxChange.Visible = false;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            label12.ForeColor = Color.DarkRed;
            label12.Location = new Point(277, 136);
            label12.Name = "label12";
            label12.Size = new Size(15, 20);
            label12.TabIndex = 135;
            label12.Text = "*";
            label12.Visible = false;
            // 
            // txtDescription
            // 
            txtDescription.Location = new Point(664, 103);
            txtDescription.MaxLength = 1000;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(418, 51);
            txtDescription.TabIndex = 6;
            txtDescription.Text = "";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(547, 106);
            label5.Name = "label5";
            label5.Size = new Size(69, 15);
            label5.TabIndex = 130;
            label5.Text = "Description";
            // 
            // cmbModePaiement
            // 
            cmbModePaiement.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbModePaiement.FormattingEnabled = true;
            cmbModePaiement.Location = new Point(664, 75);
            cmbModePaiement.Name = "cmbModePaiement";
            cmbModePaiement.Size = new Size(190, 23);
            cmbModePaiement.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(547, 78);
            label4.Name = "label4";
            label4.Size = new Size(111, 15);
            label4.TabIndex = 129;
            label4.Text = "Mode de paiement";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(286, 78);
            label3.Name = "label3";
            label3.Size = new Size(33, 15);
            label3.TabIndex = 128;
            label3.Text = "Date";
            // 
            // lblFournisseur
            // 
            lblFournisseur.BackColor = Color.FromArgb(224, 224, 224);
            lblFournisseur.BorderStyle = BorderStyle.Fixed3D;
            lblFournisseur.ForeColor = SystemColors.HotTrack;
            lblFournisseur.Location = new Point(289, 104);
            lblFournisseur.Name = "lblFournisseur";
            lblFournisseur.Size = new Size(230, 21);
            lblFournisseur.TabIndex = 127;
            lblFournisseur.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnRechercherFournisseur
            // 
            btnRechercherFournisseur.Cursor = Cursors.Hand;
            btnRechercherFournisseur.FlatAppearance.BorderSize = 0;
            btnRechercherFournisseur.FlatStyle = FlatStyle.Flat;
            btnRechercherFournisseur.Image = Resources.magnifier;
            btnRechercherFournisseur.Location = new Point(229, 102);
            btnRechercherFournisseur.Name = "btnRechercherFournisseur";
            btnRechercherFournisseur.Size = new Size(23, 23);
            btnRechercherFournisseur.TabIndex = 125;
            btnRechercherFournisseur.TabStop = false;
            btnRechercherFournisseur.UseVisualStyleBackColor = true;
            btnRechercherFournisseur.Click += new EventHandler(btnRechercherFournisseur_Click);
            // 
            // txtFournisseur
            // 
            txtFournisseur.CharacterCasing = CharacterCasing.Upper;
            txtFournisseur.Location = new Point(83, 103);
            txtFournisseur.Name = "txtFournisseur";
            txtFournisseur.Size = new Size(140, 21);
            txtFournisseur.TabIndex = 0;
            txtFournisseur.Validating += new CancelEventHandler(txtFournisseur_Validating);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 106);
            label2.Name = "label2";
            label2.Size = new Size(72, 15);
            label2.TabIndex = 124;
            label2.Text = "Fournisseur";
            // 
            // btnRechercherEcriture
            // 
            btnRechercherEcriture.Cursor = Cursors.Hand;
            btnRechercherEcriture.FlatAppearance.BorderSize = 0;
            btnRechercherEcriture.FlatStyle = FlatStyle.Flat;
            btnRechercherEcriture.Image = Resources.magnifier;
            btnRechercherEcriture.Location = new Point(229, 74);
            btnRechercherEcriture.Name = "btnRechercherEcriture";
            btnRechercherEcriture.Size = new Size(23, 23);
            btnRechercherEcriture.TabIndex = 123;
            btnRechercherEcriture.TabStop = false;
            btnRechercherEcriture.UseVisualStyleBackColor = true;
            btnRechercherEcriture.Click += new EventHandler(btnRechercherEcriture_Click);
            // 
            // txtNumero
            // 
            txtNumero.Location = new Point(83, 75);
            txtNumero.Name = "txtNumero";
            txtNumero.Size = new Size(140, 21);
            txtNumero.TabIndex = 8;
            txtNumero.TextChanged += new EventHandler(txtNumero_TextChanged);
            txtNumero.KeyPress += new KeyPressEventHandler(txtNumero_KeyPress);
            txtNumero.Validating += new CancelEventHandler(txtNumero_Validating);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 78);
            label1.Name = "label1";
            label1.Size = new Size(52, 15);
            label1.TabIndex = 122;
            label1.Text = "Numéro";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            label9.ForeColor = Color.DarkRed;
            label9.Location = new Point(1, 107);
            label9.Name = "label9";
            label9.Size = new Size(15, 20);
            label9.TabIndex = 126;
            label9.Text = "*";
            // 
            // btnModifierPmt
            // 
            btnModifierPmt.Image = null;
            btnModifierPmt.Location = new Point(15, 231);
            btnModifierPmt.Name = "btnModifierPmt";
            btnModifierPmt.Size = new Size(208, 21);
            btnModifierPmt.TabIndex = 147;
            btnModifierPmt.TabStop = false;
            btnModifierPmt.Text = "Modifier ce paiement";
            btnModifierPmt.Visible = false;
            btnModifierPmt.Click += new EventHandler(btnModifierPmt_Click);
            // 
            // lblBalanceDu
            // 
            lblBalanceDu.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            lblBalanceDu.Location = new Point(956, 182);
            lblBalanceDu.Name = "lblBalanceDu";
            lblBalanceDu.Size = new Size(126, 15);
            lblBalanceDu.TabIndex = 146;
            lblBalanceDu.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            label13.Location = new Point(817, 182);
            label13.Name = "label13";
            label13.Size = new Size(79, 15);
            label13.TabIndex = 145;
            label13.Text = "Balance dû";
            // 
            // lblMtnNonReparti
            // 
            lblMtnNonReparti.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            lblMtnNonReparti.Location = new Point(959, 235);
            lblMtnNonReparti.Name = "lblMtnNonReparti";
            lblMtnNonReparti.Size = new Size(123, 15);
            lblMtnNonReparti.TabIndex = 144;
            lblMtnNonReparti.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblMtnReparti
            // 
            lblMtnReparti.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            lblMtnReparti.Location = new Point(956, 214);
            lblMtnReparti.Name = "lblMtnReparti";
            lblMtnReparti.Size = new Size(126, 15);
            lblMtnReparti.TabIndex = 143;
            lblMtnReparti.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            label10.Location = new Point(817, 235);
            label10.Name = "label10";
            label10.Size = new Size(133, 15);
            label10.TabIndex = 142;
            label10.Text = "Montant non réparti";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            label8.Location = new Point(817, 214);
            label8.Name = "label8";
            label8.Size = new Size(105, 15);
            label8.TabIndex = 141;
            label8.Text = "Montant réparti";
            // 
            // txtMontant
            // 
            txtMontant.CharacterCasing = CharacterCasing.Upper;
            txtMontant.Enabled = false;
            txtMontant.Location = new Point(83, 204);
            txtMontant.Name = "txtMontant";
            txtMontant.Size = new Size(140, 21);
            txtMontant.TabIndex = 7;
            txtMontant.TabStop = false;
            txtMontant.TextAlign = HorizontalAlignment.Right;
            txtMontant.TextChanged += new EventHandler(txtMontant_TextChanged);
            txtMontant.Validating += new CancelEventHandler(txtMontant_Validating);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(12, 207);
            label6.Name = "label6";
            label6.Size = new Size(52, 15);
            label6.TabIndex = 140;
            label6.Text = "Montant";
            // 
            // lblModifEnCours
            // 
            lblModifEnCours.AutoSize = true;
            lblModifEnCours.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            lblModifEnCours.ForeColor = Color.DarkRed;
            lblModifEnCours.Location = new Point(286, 233);
            lblModifEnCours.Name = "lblModifEnCours";
            lblModifEnCours.Size = new Size(163, 17);
            lblModifEnCours.TabIndex = 148;
            lblModifEnCours.Text = "Modification en cours";
            lblModifEnCours.Visible = false;
            // 
            // imgColumnHeader
            // 
            imgColumnHeader.ImageStream = (ImageListStreamer) resources.GetObject("imgColumnHeader.ImageStream");
            imgColumnHeader.TransparentColor = Color.Transparent;
            imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // chkPmtAttenteAutorisation
            // 
            chkPmtAttenteAutorisation.AutoSize = true;
            chkPmtAttenteAutorisation.Location = new Point(550, 162);
            chkPmtAttenteAutorisation.Name = "chkPmtAttenteAutorisation";
            chkPmtAttenteAutorisation.Size = new Size(237, 19);
            chkPmtAttenteAutorisation.TabIndex = 149;
            chkPmtAttenteAutorisation.TabStop = false;
            chkPmtAttenteAutorisation.Text = "Paiement en attente d'une autorisation";
            chkPmtAttenteAutorisation.UseVisualStyleBackColor = true;
            chkPmtAttenteAutorisation.Visible = false;
            // 
            // dtpDate
            // 
            dtpDate.CalendrierOuvert = false;
            dtpDate.Date = new DateTime(2018, 3, 8, 0, 0, 0, 0);
            dtpDate.DateSaisie = null;
            dtpDate.DateTexte = null;
            dtpDate.Font = new Font("Microsoft Sans Serif", 8.25F);
            dtpDate.FormatAfficheDate = null;
            dtpDate.Location = new Point(325, 75);
            dtpDate.MinimumSize = new Size(23, 23);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(146, 23);
            dtpDate.TabIndex = 3;
            // 
            // qToolBar4
            // 
            qToolBar4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            qToolBar4.Configuration.CanClose = false;
            qToolBar4.Configuration.CanCustomize = false;
            qToolBar4.Configuration.CanMove = false;
            qToolBar4.Location = new Point(947, 27);
            qToolBar4.Name = "qToolBar4";
            qToolBar4.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar4.RequestedPosition = 2;
            qToolBar4.RowIndex = 0;
            qToolBar4.Size = new Size(135, 30);
            qToolBar4.TabIndex = 150;
            qToolBar4.TabStop = false;
            qToolBar4.Text = "Outils";
            qToolBar4.ToolBarIndex = 0;
            qToolBar4.ToolItems.AddRange(new QMenuItem[] {qitmEnvoyerAvisPaiement});
            // 
            // qitmEnvoyerAvisPaiement
            // 
            qitmEnvoyerAvisPaiement.Enabled = false;
            qitmEnvoyerAvisPaiement.Icon = (Icon) resources.GetObject("qitmEnvoyerAvisPaiement.Icon");
            qitmEnvoyerAvisPaiement.Title = "Avis de paiement";
            qitmEnvoyerAvisPaiement.MenuItemActivated += new QMenuEventHandler(qitmEnvoyerAvisPaiement_MenuItemActivated);
            // 
            // txtCheque
            // 
            txtCheque.BackColor = SystemColors.Window;
            txtCheque.ForeColor = SystemColors.ControlText;
            txtCheque.Location = new Point(386, 204);
            txtCheque.Name = "txtCheque";
            txtCheque.Size = new Size(133, 21);
            txtCheque.TabIndex = 7;
            txtCheque.Visible = false;
            txtCheque.KeyPress += new KeyPressEventHandler(txtCheque_KeyPress);
            txtCheque.Validating += new CancelEventHandler(txtCheque_Validating);
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(286, 207);
            label14.Name = "label14";
            label14.Size = new Size(58, 15);
            label14.TabIndex = 152;
            label14.Text = "# chèque";
            label14.Visible = false;
            // 
            // btnAnnulerCheque
            // 
            btnAnnulerCheque.Image = null;
            btnAnnulerCheque.Location = new Point(550, 204);
            btnAnnulerCheque.Name = "btnAnnulerCheque";
            btnAnnulerCheque.Size = new Size(138, 21);
            btnAnnulerCheque.TabIndex = 153;
            btnAnnulerCheque.TabStop = false;
            btnAnnulerCheque.Text = "Annuler ce chèque";
            btnAnnulerCheque.Visible = false;
            btnAnnulerCheque.Click += new EventHandler(btnAnnulerCheque_Click);
            // 
            // qToolBar5
            // 
            qToolBar5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            qToolBar5.Configuration.CanClose = false;
            qToolBar5.Configuration.CanCustomize = false;
            qToolBar5.Configuration.CanMove = false;
            qToolBar5.Location = new Point(806, 27);
            qToolBar5.Name = "qToolBar5";
            qToolBar5.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar5.RequestedPosition = 2;
            qToolBar5.RowIndex = 0;
            qToolBar5.Size = new Size(135, 30);
            qToolBar5.TabIndex = 154;
            qToolBar5.TabStop = false;
            qToolBar5.Text = "Outils";
            qToolBar5.ToolBarIndex = 0;
            qToolBar5.ToolItems.AddRange(new QMenuItem[] {qitmImprimerCheque});
            // 
            // qitmImprimerCheque
            // 
            qitmImprimerCheque.Icon = (Icon) resources.GetObject("qitmImprimerCheque.Icon");
            qitmImprimerCheque.Title = "Imprimer chèque";
            qitmImprimerCheque.MenuItemActivated += new QMenuEventHandler(qitmImprimerCheque_MenuItemActivated);
            // 
            // lblDevise
            // 
            lblDevise.AutoSize = true;
            lblDevise.Location = new Point(878, 78);
            lblDevise.Name = "lblDevise";
            lblDevise.Size = new Size(79, 15);
            lblDevise.TabIndex = 155;
            lblDevise.Text = "Devise : USD";
            lblDevise.Visible = false;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(12, 135);
            label15.Name = "label15";
            label15.Size = new Size(68, 15);
            label15.TabIndex = 155;
            label15.Text = "Succursale";
            label15.Visible = false;
            // 
            // cmbSuccursale
            // 
            cmbSuccursale.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSuccursale.FormattingEnabled = true;
            cmbSuccursale.Location = new Point(83, 131);
            cmbSuccursale.Name = "cmbSuccursale";
            cmbSuccursale.Size = new Size(140, 23);
            cmbSuccursale.TabIndex = 156;
            cmbSuccursale.Visible = false;
            // 
            // dgvFacture
            // 
            dgvFacture.AllowUserToAddRows = false;
            dgvFacture.AllowUserToDeleteRows = false;
            dgvFacture.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            dgvFacture.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvFacture.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvFacture.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvFacture.BackgroundColor = SystemColors.ButtonHighlight;
            dgvFacture.BorderStyle = BorderStyle.None;
            dgvFacture.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvFacture.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvFacture.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFacture.Columns.AddRange(new DataGridViewColumn[]
            {
                ColEnSuspens, ColNumero, ColDate, ColJours, ColType, ColDevise, ColTermePaiement, ColMontant, ColPayé,
                ColSolde, ColPaiement, ColEscompte, ColNouveauSolde, ColSelectionner
            });
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvFacture.DefaultCellStyle = dataGridViewCellStyle3;
            dgvFacture.EnableHeadersVisualStyles = false;
            dgvFacture.GridColor = SystemColors.ButtonHighlight;
            dgvFacture.Location = new Point(15, 253);
            dgvFacture.MultiSelect = false;
            dgvFacture.Name = "dgvFacture";
            dgvFacture.RowHeadersVisible = false;
            dgvFacture.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvFacture.Size = new Size(1067, 329);
            dgvFacture.TabIndex = 138;
            dgvFacture.TabStop = false;
            dgvFacture.VirtualMode = true;
            dgvFacture.CellClick += new DataGridViewCellEventHandler(dgvFacture_CellClick);
            dgvFacture.CellContentClick += new DataGridViewCellEventHandler(dgvFacture_CellContentClick);
            dgvFacture.CellPainting += new DataGridViewCellPaintingEventHandler(dgvFacture_CellPainting);
            dgvFacture.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvFacture_CellValueNeeded);
            dgvFacture.CellValuePushed += new DataGridViewCellValueEventHandler(dgvFacture_CellValuePushed);
            dgvFacture.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgvFacture_ColumnHeaderMouseClick);
            dgvFacture.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(dgvFacture_ColumnHeaderMouseDoubleClick);
            // 
            // ColEnSuspens
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            ColEnSuspens.DefaultCellStyle = dataGridViewCellStyle4;
            ColEnSuspens.HeaderText = "";
            ColEnSuspens.Name = "ColEnSuspens";
            ColEnSuspens.ReadOnly = true;
            ColEnSuspens.Width = 30;
            // 
            // ColNumero
            // 
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte) (0)));
            dataGridViewCellStyle5.ForeColor = SystemColors.HotTrack;
            ColNumero.DefaultCellStyle = dataGridViewCellStyle5;
            ColNumero.HeaderText = "Numéro";
            ColNumero.Name = "ColNumero";
            ColNumero.ReadOnly = true;
            ColNumero.Width = 80;
            // 
            // ColDate
            // 
            ColDate.HeaderText = "Date";
            ColDate.Name = "ColDate";
            ColDate.ReadOnly = true;
            ColDate.Width = 80;
            // 
            // ColJours
            // 
            ColJours.HeaderText = "Jrs";
            ColJours.Name = "ColJours";
            ColJours.ReadOnly = true;
            ColJours.Width = 30;
            // 
            // ColType
            // 
            ColType.HeaderText = "Type";
            ColType.Name = "ColType";
            ColType.ReadOnly = true;
            ColType.Width = 80;
            // 
            // ColDevise
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColDevise.DefaultCellStyle = dataGridViewCellStyle6;
            ColDevise.HeaderText = "Devise";
            ColDevise.Name = "ColDevise";
            ColDevise.ReadOnly = true;
            ColDevise.Visible = false;
            ColDevise.Width = 50;
            // 
            // ColTermePaiement
            // 
            ColTermePaiement.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColTermePaiement.HeaderText = "Terme de paiement";
            ColTermePaiement.Name = "ColTermePaiement";
            ColTermePaiement.ReadOnly = true;
            // 
            // ColMontant
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColMontant.DefaultCellStyle = dataGridViewCellStyle7;
            ColMontant.HeaderText = "Montant";
            ColMontant.Name = "ColMontant";
            ColMontant.ReadOnly = true;
            // 
            // ColPayé
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColPayé.DefaultCellStyle = dataGridViewCellStyle8;
            ColPayé.HeaderText = "Payé";
            ColPayé.Name = "ColPayé";
            ColPayé.ReadOnly = true;
            // 
            // ColSolde
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColSolde.DefaultCellStyle = dataGridViewCellStyle9;
            ColSolde.HeaderText = "Solde";
            ColSolde.Name = "ColSolde";
            ColSolde.ReadOnly = true;
            // 
            // ColPaiement
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColPaiement.DefaultCellStyle = dataGridViewCellStyle10;
            ColPaiement.HeaderText = "Paiement en cours";
            ColPaiement.Name = "ColPaiement";
            // 
            // ColEscompte
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColEscompte.DefaultCellStyle = dataGridViewCellStyle11;
            ColEscompte.HeaderText = "Escompte en cours";
            ColEscompte.Name = "ColEscompte";
            // 
            // ColNouveauSolde
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColNouveauSolde.DefaultCellStyle = dataGridViewCellStyle12;
            ColNouveauSolde.HeaderText = "Nouveau solde";
            ColNouveauSolde.Name = "ColNouveauSolde";
            ColNouveauSolde.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            ColSelectionner.HeaderText = "";
            ColSelectionner.Name = "ColSelectionner";
            ColSelectionner.Width = 30;
            // 
            // chkFiltrerParSuccursale
            // 
            chkFiltrerParSuccursale.AutoSize = true;
            chkFiltrerParSuccursale.Location = new Point(15, 162);
            chkFiltrerParSuccursale.Name = "chkFiltrerParSuccursale";
            chkFiltrerParSuccursale.Size = new Size(205, 19);
            chkFiltrerParSuccursale.TabIndex = 157;
            chkFiltrerParSuccursale.Text = "Filtrer les factures par succursale";
            chkFiltrerParSuccursale.UseVisualStyleBackColor = true;
            chkFiltrerParSuccursale.Visible = false;
            // 
            // frmPaiementFournisseur
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1094, 594);
            Controls.Add(chkFiltrerParSuccursale);
            Controls.Add(lblDevise);
            Controls.Add(cmbSuccursale);
            Controls.Add(label15);
            Controls.Add(btnAnnulerCheque);
            Controls.Add(txtCheque);
            Controls.Add(label14);
            Controls.Add(chkPmtAttenteAutorisation);
            Controls.Add(btnModifierPmt);
            Controls.Add(lblBalanceDu);
            Controls.Add(label13);
            Controls.Add(lblMtnNonReparti);
            Controls.Add(lblMtnReparti);
            Controls.Add(label10);
            Controls.Add(label8);
            Controls.Add(dgvFacture);
            Controls.Add(txtMontant);
            Controls.Add(label6);
            Controls.Add(lblModifEnCours);
            Controls.Add(btnTauxActuel);
            Controls.Add(lblExplicatifTauxChange);
            Controls.Add(txtTauxChange);
            Controls.Add(lblTauxChange);
            Controls.Add(txtDescription);
            Controls.Add(label5);
            Controls.Add(cmbModePaiement);
            Controls.Add(label4);
            Controls.Add(dtpDate);
            Controls.Add(label3);
            Controls.Add(lblFournisseur);
            Controls.Add(btnRechercherFournisseur);
            Controls.Add(txtFournisseur);
            Controls.Add(label2);
            Controls.Add(btnRechercherEcriture);
            Controls.Add(txtNumero);
            Controls.Add(label1);
            Controls.Add(label9);
            Controls.Add(qRibbonCaption1);
            Controls.Add(qToolBar3);
            Controls.Add(qToolBar2);
            Controls.Add(qToolBar1);
            Controls.Add(qToolBar4);
            Controls.Add(qToolBar5);
            Controls.Add(label12);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            Icon = (Icon) resources.GetObject("$this.Icon");
            Name = "frmPaiementFournisseur";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Paiements fournisseur";
            FormClosing += new FormClosingEventHandler(frmPaiementFournisseur_FormClosing);
            ((ISupportInitialize) qRibbonCaption1).EndInit();
            ((ISupportInitialize) dgvFacture).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
