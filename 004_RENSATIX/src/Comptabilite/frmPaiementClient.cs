/*
 * A ribbon form for entering a customer payment and spreading it over the customer's open
 * receivable entries. Both constructors build the controls, translate them and then call
 * Chargement, which binds the currency, branch and payment-terminal lists. Chargement then loads
 * one of three things: an existing payment by its number, a customer by number, or a payment
 * handed over from a sale slip, which locks most of the fields. RemplirTbl and
 * RemplirTblPaiementExistant fill the shared list lstInscriptionsClient and add one grid row per
 * list entry, so list index and row index must stay in step. The amount helpers add up each
 * entry's PaiementEnCours against the amount typed in txtMontant, and ValiderMtnSaisi clamps one
 * entry's allocation.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

#endregion

namespace RENSATIX.Comptabilite
{
    public partial class frmPaiementClient : QRibbonForm
    {
        #region Attributs

        /// <summary>
        /// Payment currently loaded; RemplirTblPaiementExistant reads its IdPaiement when
        /// reloading, so it must be set before that call.
        /// </summary>
        private Entites.Transaction.Paiement paiementEnCours;
        /// <summary>
        /// Set only by the sale-slip constructor; when not null, Chargement locks the form and
        /// RemplirTbl keeps only entries of this payment's transaction.
        /// </summary>
        private Entites.Transaction.Paiement paiementDuBonDeVente;
        /// <summary>
        /// Entries shown in the grid, one per row in the same order; null until a fill method loads
        /// it, and only the amount helpers guard against null.
        /// </summary>
        private List<Client.InscriptionClient> lstInscriptionsClient;
        /// <summary>
        /// Reset to false in Chargement together with disabling Save.
        /// </summary>
        private bool isModify;

        #endregion

        #region Controles

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar3;
        private QToolItem qitmPremier;
        private QToolItem qitmPrecedent;
        private QToolItem qitmSuivant;
        private QToolItem qitmDernier;
        private QToolBar qToolBar2;
        private QToolItem qitmSupprimer;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmViderEcran;
        private QToolItem qitmEnregistrer;
        private Button btnRechercherClient;
        private TextBox txtClient;
        private Label label2;
        private Button btnRechercherEcriture;
        private TextBox txtNumero;
        private Label label1;
        private Label label9;
        private Label lblClient;
        private Label label3;
        private ControlesRensatix.ChoixDate dtpDate;
        private Label label4;
        private ComboBox cmbModePaiement;
        private Label label5;
        private Label label6;
        private TextBox txtMontant;
        private Label label7;
        private RichTextBox txtDescription;
        private CustomCtrl.CustomDataGridView dgvFacture;
        private QButton btnTauxActuel;
        private Label lblExplicatifTauxChange;
        private TextBox txtTauxChange;
        private Label lblTauxChange;
        private Label label12;
        private ImageList imgColumnHeader;
        private Label label8;
        private Label label10;
        private Label lblMtnReparti;
        private Label lblMtnNonReparti;
        private Label lblBalanceDu;
        private Label label13;
        private QButton btnModifierPmt;
        private Label lblModifEnCours;
        private Label lblAnnule;
        private ComboBox cmbDevise;
        private ComboBox cmbRecevable;
        private Label label11;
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
        private Label label14;
        private ComboBox cmbSuccursale;
        private QToolItem qitmRenverser;
        private Flickering.CustomPanel pnlCheque;
        private QButton btnAnnulerCheque;
        private TextBox txtCheque;
        private Label label15;
        private QToolBar qToolBarCheque;
        private QToolItem qitmImprimerCheque;
        private CheckBox chkFiltrerParSuccursale;
        private ComboBox cmbTerminalPaiement;
        private Label label41;
        private QToolItem qitmCourriel;
        private CheckBox chkPaiementMoto;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region "Constructeur"

        /// <summary>
        /// Passing an idPaiement above zero loads that payment; otherwise a non-blank numClient
        /// loads that customer; with neither, the form opens empty.
        /// </summary>
        public frmPaiementClient(int idPaiement, string numClient = "")
        {
            // Controls must exist before translation and loading touch them.
            InitializeComponent();
            ChargerTraduction();
            Chargement(idPaiement, numClient);
        }

        public frmPaiementClient(Entites.Transaction.Paiement pmtDuBonDeVente)
        {
            InitializeComponent();
            // Stored before Chargement, whose last branch tests this field; the 0 and empty
            // arguments make sure the earlier branches are skipped.
            paiementDuBonDeVente = pmtDuBonDeVente;
            ChargerTraduction();
            Chargement(0, string.Empty);
        }

        #endregion 'Constructeur

        /// <summary>
        /// Changes texts only when the interface language is English; otherwise the designer texts
        /// stay.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Customer payments";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";
                qitmSupprimer.Title = "Delete";
                qitmRenverser.Title = "Payment reversal";
                lblAnnule.Text = "CANCELED";
                label1.Text = "Number";
                label2.Text = "Customer";
                label7.Text = "Currency";
                lblTauxChange.Text = "Exchange rate";
                label4.Text = "Payment method";
                btnTauxActuel.Text = "Actual rate";
                label6.Text = "Amount";
                lblModifEnCours.Text = "Modification in progress";
                label13.Text = "Balance due";
                label8.Text = "Amount allocated";
                label10.Text = "Unallocated amount";
                ColNumero.HeaderText = "Number";
                ColDevise.HeaderText = "Currency";
                ColTermePaiement.HeaderText = "Payment term & Contractual holdback";
                ColMontant.HeaderText = "Amount";
                ColJours.HeaderText = "Days";
                ColPayé.HeaderText = "Paid";
                ColSolde.HeaderText = "Balance";
                ColPaiement.HeaderText = "Current payment";
                ColEscompte.HeaderText = "Current discount";
                ColNouveauSolde.HeaderText = "New balance";
                label14.Text = "Branch";
                label15.Text = "Check #";
                btnAnnulerCheque.Text = "Cancel check";
                qitmImprimerCheque.Title = "Print check";
                chkFiltrerParSuccursale.Text = "Filter invoices by branch";
                label41.Text = "Payment terminal";
                qitmCourriel.Title = "Email";
                chkPaiementMoto.Text = "Is a remote payment (MOTO)";
            }
        }

        private void Chargement(int idPaiement, string numClient)
        {
            var evenement = new EvenementControle(this);
            evenement.ActiverEntree(txtClient, txtMontant, txtNumero, cmbModePaiement, dtpDate.txtDate, cmbDevise, cmbRecevable, txtTauxChange, cmbSuccursale, chkPaiementMoto);

            // New entries default to the current date and time.
            dtpDate.Date = DateTime.Now;

            cmbDevise.ValueMember = "IdDevise";
            cmbDevise.DisplayMember = "ComboBoxDisplayMember";
            cmbDevise.DataSource = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();

            var comptaParam = new Entites.Parametre.Comptabilite();
            // Per-user accounting preferences for the signed-in user; its
            // PaiementClientFiltrerParSuccursale later presets the branch-filter checkbox.
            var utilisateur = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);

            {
                // The default currency comes from the accounting parameters; if that id is not in
                // the active list, the selection is left as binding set it.
                cmbDevise.SelectedValue = comptaParam.IdDeviseDefaut;
            }

            // Hooked before the loading branches at the end, so the text those branches assign
            // also raises these handlers.
            txtClient.TextChanged += TextChangedEvent;
            txtTauxChange.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtMontant.TextChanged += TextChangedEvent;
            cmbModePaiement.SelectedIndexChanged += TextChangedEvent;
            dtpDate.DateValide += dtpDate_DateValide;

            {
                // With zero or one active currency there is nothing to choose, so the currency,
                // exchange-rate controls and grid column are hidden.
                var lstDevises = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();

                if (lstDevises.Count <= 1)
                {
                    cmbDevise.Visible = false;
                    label7.Visible = false;
                    label12.Visible = false;
                    lblTauxChange.Visible = false;
                    txtTauxChange.Visible = false;
                    btnTauxActuel.Visible = false;
                    ColDevise.Visible = false;
                }
            }

            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            // Only active branches that are not warehouses can be chosen.
            cmbSuccursale.DataSource = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && !s.EstEntrepot);
            var succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == Auth.IdSuccursale);
            // The user's branch is preselected only when it is not a warehouse, since warehouses
            // are absent from the bound list.
            if (succursale != null && !succursale.EstEntrepot)
                cmbSuccursale.SelectedValue = Auth.IdSuccursale;

            var lstTerminauxPaiement = Singleton.GetInstance.GetDatabase.GetPOS.GetLstTerminauxParSuccursale(Auth.IdSuccursale);
            // A placeholder terminal with id 0 and a NONE/AUCUN label is put first, so index 0 is
            // the fallback choice below.
            lstTerminauxPaiement.Insert(0, new Entites.TerminalPaiement(0, Langue.IsAnglais() ? "NONE" : "AUCUN", Entites.TerminalPaiement.Type.pandapay, Auth.IdSuccursale, string.Empty, string.Empty, string.Empty, string.Empty, true));
            cmbTerminalPaiement.DisplayMember = "NomTerminal";
            cmbTerminalPaiement.ValueMember = "IdTerminal";
            cmbTerminalPaiement.DataSource = lstTerminauxPaiement;

            {
                var terminalEnCours = Methodes.LireTerminalPaiement();

                // The stored terminal id is matched as text against each terminal's id; for
                // example, a stored "3" with a terminal of IdTerminal 3 selects it, while a blank
                // or unknown value falls back to the NONE entry. Parsing happens only after a
                // match.
                if (!string.IsNullOrWhiteSpace(terminalEnCours) && lstTerminauxPaiement.Any(t => t.IdTerminal.ToString() == terminalEnCours))
                {
                    cmbTerminalPaiement.SelectedValue = Convert.ToInt32(terminalEnCours);
                }
                else
                {
                    cmbTerminalPaiement.SelectedIndex = 0;
                }
            }

            // Start in entry mode: a number can be searched, and Save stays disabled until
            // something changes.
            txtNumero.Enabled = true;
            btnRechercherEcriture.Enabled = true;
            isModify = false;
            qitmEnregistrer.Enabled = false;

            // Branch choice and filtering are shown only when more than one active non-warehouse
            // branch exists.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1)
            {
                label14.Visible = true;
                cmbSuccursale.Visible = true;
                chkFiltrerParSuccursale.Visible = true;
            }

            // Set before CheckedChanged is hooked, so this preset does not trigger a reload; the
            // branch handler is likewise hooked only after the branch was preselected.
            chkFiltrerParSuccursale.Checked = utilisateur.PaiementClientFiltrerParSuccursale;

            cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;
            chkFiltrerParSuccursale.CheckedChanged += chkFiltrerParSuccursale_CheckedChanged;

            // The three load paths are exclusive and checked in this order: payment id, customer
            // number, sale-slip payment.
            if (idPaiement > 0)
            {
                // The payment is fetched only for its number; loading is then done by the number's
                // Validating handler, called directly with null sender and arguments, after
                // Modified is set as typing would set it.
                var paiement = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPaiementParId(idPaiement);
                txtNumero.Text = paiement.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
            else if (!string.IsNullOrWhiteSpace(numClient))
            {
                txtClient.Text = numClient;
                txtClient.Modified = true;
                txtClient_Validating(null, null);
            }
            else if (paiementDuBonDeVente != null)
            {
                // In sale-slip mode navigation, clearing, number and customer lookup, currency,
                // receivable and discount entry are locked so the payment stays tied to the slip.
                qitmViderEcran.Enabled = false;
                qToolBar3.Enabled = false;

                txtNumero.Enabled = false;
                btnRechercherEcriture.Enabled = false;
                txtClient.Enabled = false;
                btnRechercherClient.Enabled = false;
                cmbDevise.Enabled = false;
                cmbRecevable.Enabled = false;
                ColEscompte.ReadOnly = true;

                var clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(paiementDuBonDeVente.IdClient, null, null, true);

                txtClient.Text = clt.Numero;
                txtClient.Modified = true;
                // The customer is validated before date, method, rate and amount are copied from
                // the slip, and the amount is validated last.
                txtClient_Validating(null, null);

                dtpDate.Date = paiementDuBonDeVente.Date;
                cmbModePaiement.SelectedValue = paiementDuBonDeVente.IdModePaiement;
                // A missing exchange rate leaves the field blank; otherwise it is shown with ten
                // decimals.
                txtTauxChange.Text = paiementDuBonDeVente.ExchangeRate.HasValue ? paiementDuBonDeVente.ExchangeRate.Value.ToString("N10") : string.Empty;
                txtMontant.Text = paiementDuBonDeVente.Montant.ToString("C");
                txtMontant.Modified = true;
                txtMontant_Validating(null, null);
            }
        }

        /// <summary>
        /// Rebuilds the grid for a customer. With loadFromDB false, the current list is reused and
        /// must already be loaded.
        /// </summary>
        private void RemplirTbl(bool loadFromDB, int idClient)
        {
            dgvFacture.Rows.Clear();

            if (loadFromDB)
            {
                var idSuccursale = 0;

                // Branch 0 is passed when the filter is off; otherwise the chosen branch id is
                // passed.
                if (chkFiltrerParSuccursale.Checked)
                    idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);

                lstInscriptionsClient = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscriptionClientParClientPourPaiement(idClient, idSuccursale);

                // For a sale-slip payment only entries of that slip's transaction remain, so the
                // payment can go nowhere else.
                if (paiementDuBonDeVente != null)
                    lstInscriptionsClient.RemoveAll(ins => ins.IdTransaction != paiementDuBonDeVente.IdTransaction);

                // Payment terms are applied only after a fresh load, before rows are added.
                AppliquerTermePaiement();
            }

            if (lstInscriptionsClient.Count > 0)
                dgvFacture.Rows.Add(lstInscriptionsClient.Count);
            // Clears any selection the rebuild left on the grid.
            dgvFacture.ClearSelection();

            label13.Visible = true;
            // Balance due is the sum of every entry's Solde; for example, entries of 100 and -20
            // show 80 in currency format.
            lblBalanceDu.Text = lstInscriptionsClient.Sum(ins => ins.Solde).ToString("C");
        }

        /// <summary>
        /// Rebuilds the grid from the entries already tied to paiementEnCours. Unlike RemplirTbl,
        /// payment terms are applied on every call, after rows are added, and the balance-due label
        /// is not updated.
        /// </summary>
        private void RemplirTblPaiementExistant(bool loadFromDB)
        {
            dgvFacture.Rows.Clear();

            if (loadFromDB)
                lstInscriptionsClient = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscriptionClientParPaiement(paiementEnCours.IdPaiement);

            if (lstInscriptionsClient.Count > 0)
                dgvFacture.Rows.Add(lstInscriptionsClient.Count);
            AppliquerTermePaiement();
            dgvFacture.ClearSelection();
        }

        /// <summary>
        /// Total allocated so far; zero when no list is loaded yet.
        /// </summary>
        private decimal GetMontantReparti()
        {
            if (lstInscriptionsClient == null)
                return decimal.Zero;

            return lstInscriptionsClient.Sum(i => i.PaiementEnCours);
        }

        /// <summary>
        /// Typed amount minus allocations. Passing an entry id leaves that entry out, so a row
        /// being edited is measured against what the other rows leave. For example, amount 500 with
        /// entries of 200 (id 7) and 100 gives 400 when excluding 7 and 200 when excluding none. An
        /// id of 0 or less excludes nothing.
        /// </summary>
        private decimal GetMontantNonReparti(int exclureIdIns)
        {
            var restant = Methodes.champDecimal(txtMontant.Text.Trim());

            if (lstInscriptionsClient == null)
                return restant;

            if (exclureIdIns > 0)
                return restant - lstInscriptionsClient.FindAll(i => i.IdInscriptionClient != exclureIdIns).Sum(i => i.PaiementEnCours);
            else
                return restant - lstInscriptionsClient.Sum(i => i.PaiementEnCours);
        }

        /// <summary>
        /// Refreshes the allocated and unallocated labels; the unallocated label turns green only
        /// when its shown value reads as zero, meaning the payment is fully spread.
        /// </summary>
        private void AfficherMontant()
        {
            lblMtnReparti.Text = GetMontantReparti().ToString("C");
            lblMtnNonReparti.Text = GetMontantNonReparti(0).ToString("C");

            if (Methodes.champDecimal(lblMtnNonReparti.Text) != decimal.Zero)
                lblMtnNonReparti.BackColor = Util.GetCouleurTextbox;
            else
                lblMtnNonReparti.BackColor = Color.LightGreen;
        }

        /// <summary>
        /// Highlights the new-balance cell when it has crossed to the opposite sign of the entry's
        /// original amount. For example, Montant 100 and NouveauSolde -5 is highlighted. Otherwise
        /// the row's normal colour is restored. The list index is used as the grid row index.
        /// </summary>
        private void VerifierNouveauSolde(Client.InscriptionClient ins)
        {
            var index = lstInscriptionsClient.IndexOf(ins);

            if ((ins.Montant > decimal.Zero && ins.NouveauSolde < decimal.Zero) || (ins.Montant < decimal.Zero && ins.NouveauSolde > decimal.Zero))
                dgvFacture.Rows[index].Cells["ColNouveauSolde"].Style.BackColor = Util.GetCouleurTextbox;
            else
                dgvFacture.Rows[index].Cells["ColNouveauSolde"].Style.BackColor = dgvFacture.Rows[index].InheritedStyle.BackColor;
        }

        /// <summary>
        /// Clamps an allocation typed on one entry before storing it. Allocations whose sign
        /// opposes the entry's balance become zero; for example, 20 on a -50 credit becomes 0.
        /// </summary>
        private void ValiderMtnSaisi(decimal encours, Client.InscriptionClient ins)
        {
            var nonReparti = GetMontantNonReparti(ins.IdInscriptionClient);

            if (ins.Solde < decimal.Zero && encours > decimal.Zero)
                encours = default;
            else if (ins.Solde > decimal.Zero && encours < decimal.Zero)
                encours = default;

            // The entry may not exceed what the other rows leave unallocated. For example, amount
            // 500 with 350 used elsewhere caps 200 to 150. The cap is skipped when that remainder
            // is exactly zero.
            if (nonReparti != decimal.Zero && ((nonReparti >= decimal.Zero && encours > nonReparti) || (nonReparti <= decimal.Zero && encours < nonReparti)))
                encours = nonReparti;
            // The entry is then limited to its own balance. For example, 400 against a 300 balance
            // with 500 unallocated becomes 300.
            if (ins.Solde > decimal.Zero && encours > ins.Solde)
                encours = ins.Solde;
            else if (ins.Solde < decimal.Zero && encours < ins.Solde)
                encours = ins.Solde;

            ins.PaiementEnCours = encours;

            // A non-zero allocation marks the entry selected; a zero allocation clears the
            // selection only when no positive discount is entered, so a discount-only entry stays
            // selected.
            if (ins.PaiementEnCours != decimal.Zero)
                ins.Selectionner = true;
            else if (ins.EscompteEnCours <= decimal.Zero)
                ins.Selectionner = false;
        }
    }
}
