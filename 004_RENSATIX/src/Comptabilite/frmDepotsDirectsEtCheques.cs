/*
 * Lists supplier payments that are waiting to go out by direct deposit or by cheque, and lets the
 * user filter, select and order them. It then either builds a direct deposit file for a chosen
 * bank account or prints the selected cheques. The grid runs in virtual mode: lstPaiements is its
 * only data, dgvPaiements_CellValueNeeded reads it row by row and RemplirTbl rebuilds it. The
 * token lock guards that list against the two background tasks RemplirTbl starts, one to flag
 * missing supplier banking data and one to count cheque pages. Typing in the header filter boxes
 * restarts a 500 ms timer whose callback reloads the list on the UI thread, and in direct deposit
 * mode payments load only when txtBanque holds the number of a bank GL account.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite.XtraRapportFournisseur;
using RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Parametre.Comptabilite;
using RENSATIX.Flickering;
using RENSATIX.Rapports;
using DialogResult = System.Windows.Forms.DialogResult;
using Label = System.Windows.Forms.Label;
using Point = System.Drawing.Point;
using Timer = System.Threading.Timer;
using Cheque = RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.Cheque;

#endregion

namespace RENSATIX.Comptabilite;

/// <summary>
/// Ribbon form hosting both payment modes: chkModePaiement unchecked means direct deposit and
/// checked means cheque, and every loader and action tests it to pick its path.
/// </summary>
public class frmDepotsDirectsEtCheques : QRibbonForm
{
    /// <summary>
    /// Backing list of the virtual grid, where row i shows lstPaiements[i]. Loads and sorts assign
    /// a new list rather than editing this one, so code that must find a payment's row looks it up
    /// in the current list.
    /// </summary>
    private List<Fournisseur.Paiement> lstPaiements = new();
    /// <summary>
    /// Lock object shared by the UI thread and the background tasks that write NbrePage and
    /// ChampManquantDepotDirect. Chargement creates it, and the constructor runs Chargement before
    /// any of those tasks can start.
    /// </summary>
    private object token;

    private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
    private Qios.DevSuite.Components.QToolBar qToolBar1;
    private Qios.DevSuite.Components.QToolItem qitmQuitter;
    private Qios.DevSuite.Components.QToolItem qitmViderEcran;
    private Qios.DevSuite.Components.QToolItem qitmDepotDirect;
    private System.Windows.Forms.Label lblDescription;
    private System.Windows.Forms.Button btnRechercherCompteBancaire;
    private System.Windows.Forms.TextBox txtBanque;
    private System.Windows.Forms.Label label3;
    private RENSATIX.CustomCtrl.CustomDataGridView dgvPaiements;
    private RENSATIX.CustomCtrl.CustomSwitch chkModePaiement;
    private System.Windows.Forms.Label lblModePaiement;
    private Qios.DevSuite.Components.QToolItem qitmImprimerCheque;
    private System.Windows.Forms.ImageList imgColumnHeader;
    private RENSATIX.Flickering.CustomPanel customPanel1;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label lblCentreTraitement;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label lblInstitution;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label lblUrl;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label lblNoEmetteur;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label lblUsername;
    private System.Windows.Forms.Label lblNoFichier;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label lblCompte;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label lblSuccursale;
    private System.Windows.Forms.Label label5;
    private Qios.DevSuite.Components.QToolBar qToolBar2;
    private Qios.DevSuite.Components.QToolItem qitmArchive;
    private System.Windows.Forms.ComboBox cmbPayable;
    private System.Windows.Forms.ComboBox cmbType;
    private System.Windows.Forms.TextBox txtFournisseur;
    private System.Windows.Forms.TextBox txtPaiement;
    private System.Windows.Forms.TextBox txtDate;
    private System.Windows.Forms.TextBox txtDescription;
    private System.Windows.Forms.TextBox txtMontant;
    private System.Windows.Forms.TextBox txtEscompte;
    private System.Windows.Forms.TextBox txtUsager;
    private System.Windows.Forms.Label label1;
    private Qios.DevSuite.Components.QToolItem qitmTestTransmission;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox cmbImprimante;
    private System.Windows.Forms.Label lblTotal;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColOrdre;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColNbrePage;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColPayable;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColTypePaiement;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColPaiement;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColCheque;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColMontant;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColEscompte;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColDevise;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
    private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
    private System.Windows.Forms.TextBox txtCheque;
    private System.Windows.Forms.ComboBox cmbTray;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TextBox txtEmplDepotDirect;
    private System.Windows.Forms.Button btnEmplDepotDirect;
    private System.Windows.Forms.ToolTip toolTip1;
    private Qios.DevSuite.Components.QToolItem qitmOperationsSpeciales;
    private Qios.DevSuite.Components.QMenuItem qitmRetirer;
    private System.ComponentModel.IContainer components = null;

    #region INITIALISATIONS

    /// <summary>
    /// The order matters: InitializeComponent creates every control, ChargerTraduction relabels
    /// them, and Chargement binds data and may validate a preset bank account, which needs both
    /// steps done.
    /// </summary>
    public frmDepotsDirectsEtCheques()
    {
        InitializeComponent();
        ChargerTraduction();
        Chargement();
    }

    /// <summary>
    /// The French texts come from the designer, so only the English case needs work here.
    /// </summary>
    private void ChargerTraduction()
    {
        if (Langue.IsAnglais())
        {
            // In WinForms text a doubled ampersand shows as a single "&" instead of marking a
            // keyboard mnemonic.
            Text = "Direct deposit && Check";
            ((QMenuItem) qitmQuitter).Title = "Close";
            ((QMenuItem) qitmViderEcran).Title = "Empty screen";
            ((QMenuItem) qitmDepotDirect).Title = "Send";
            ((QMenuItem) qitmImprimerCheque).Title = "Print check";
            lblModePaiement.Text = "Direct deposit";
            label3.Text = "Bank";
            label14.Text = "Financial institution";
            label15.Text = "Treatment center";
            label10.Text = "Issuing organization number";
            label5.Text = "Branch";
            label2.Text = "Account";
            label7.Text = "File number";
            label12.Text = "Online processing url";
            label16.Text = "Username";
            label1.Text = "(YYYYMMDD)";
            ColFournisseur.HeaderText = "Supplier";
            ColPaiement.HeaderText = "Payment";
            ColMontant.HeaderText = "Amount";
            ColEscompte.HeaderText = "Discount";
            ColDevise.HeaderText = "Currency";
            ColUsager.HeaderText = "User";
            ((QMenuItem) qitmTestTransmission).Title = "Transmission test";
            label4.Text = "Printer";
            ColOrdre.HeaderText = "Order";
            ColNbrePage.HeaderText = "Number of pages";
            ColCheque.HeaderText = "Check";
            label6.Text = "Tray";
            label8.Text = "Location of the generated file";
            ((QMenuItem) qitmOperationsSpeciales).Title = "Special operations";
            qitmRetirer.Title = "Remove from list";
        }
    }

    /// <summary>
    /// Fills the combo boxes, hides columns that a single payable or currency makes pointless,
    /// wires the filter events and preselects the direct deposit account if one is configured.
    /// </summary>
    private void Chargement()
    {
        EvenementControle evt = new(this);
        evt.ActiverEntree(txtBanque, cmbPayable, cmbType, txtDate, txtDescription, txtEscompte, txtFournisseur, txtMontant, txtPaiement, txtUsager, cmbImprimante,
            txtCheque);

        // The switch starts unchecked, that is in direct deposit mode, so the cheque-only columns
        // and filter box start hidden.
        VisibleField(false);

        // Must exist before the preset account below is validated, because that load can start
        // tasks that lock on it.
        token = new object();

        ColOrdre.ToolTipText = Langue.IsAnglais() ? "Print order" : "Ordre d'impression";
        ColNbrePage.ToolTipText = Langue.IsAnglais() ? "Number of pages used" : "Nombre de pages utilisé";

        foreach (string ip in PrinterSettings.InstalledPrinters) cmbImprimante.Items.Add(ip);
        PrinterSettings psPrinter = new();
        // A new PrinterSettings names the system default printer. Selecting it raises
        // cmbImprimante_SelectedIndexChanged, which fills the tray list.
        cmbImprimante.SelectedItem = psPrinter.PrinterName;

        List<Payable> lstPayable = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(true);
        // With at most one payable the filter and column offer no choice, so both are hidden, and
        // frmDepotsDirectsEtCheques_SizeChanged then lays out cmbType from the grid's left edge.
        if (lstPayable.Count <= 1)
        {
            cmbPayable.Visible = false;
            ColPayable.Visible = false;
        }

        // Blank first entry with IdPayable 0, inserted after the count test so it is not counted
        // as a payable. Convert.ToInt32(cmbPayable.SelectedValue) yields 0 when it is chosen, and
        // qitmViderEcran_MenuItemActivated returns to it with index 0.
        lstPayable.Insert(0, new Payable(0, 0, string.Empty, 0, 0, 0, 0, 0, 0, true));
        cmbPayable.ValueMember = "IdPayable";
        cmbPayable.DisplayMember = "ComboBoxDisplayMember";
        cmbPayable.DataSource = lstPayable;

        // Source of the type filter. Columns added by name only are string columns, so the blank
        // row's -1 is stored as "-1", and Convert.ToInt32 turns it back into -1 for the query.
        DataTable dtType = new();
        dtType.Columns.Add("ID");
        dtType.Columns.Add("Description");

        dtType.Rows.Add(-1, string.Empty);
        // One row per enum value, keyed by its int and labelled by
        // Fournisseur.Paiement.TypeToString.
        foreach (Fournisseur.Paiement.Type el in Enum.GetValues(typeof(Fournisseur.Paiement.Type)).Cast<Fournisseur.Paiement.Type>())
            dtType.Rows.Add((int) el, Fournisseur.Paiement.TypeToString(el));

        cmbType.ValueMember = "ID";
        cmbType.DisplayMember = "Description";
        cmbType.DataSource = dtType;

        List<Devise> lstDevise = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
        // With a single active currency the column is hidden, and the layout code then skips its
        // width when it places txtUsager.
        if (lstDevise.Count <= 1) ColDevise.Visible = false;

        RENSATIX.Entites.Parametre.Comptabilite.Usager usager = new(1, Auth.Usager.Id);
        // Shows the folder saved for the current user; btnEmplDepotDirect_Click saves a new
        // choice.
        if (!string.IsNullOrWhiteSpace(usager.EmplacementFichierDepotDirect)) txtEmplDepotDirect.Text = usager.EmplacementFichierDepotDirect;

        // Wired after the data sources are set, so the binding above schedules no reload.
        // TextChangedEvent also ignores changes made while the control does not hold focus.
        txtPaiement.TextChanged += TextChangedEvent;
        txtCheque.TextChanged += TextChangedEvent;
        txtFournisseur.TextChanged += TextChangedEvent;
        txtEscompte.TextChanged += TextChangedEvent;
        txtDate.TextChanged += TextChangedEvent;
        txtDescription.TextChanged += TextChangedEvent;
        txtUsager.TextChanged += TextChangedEvent;
        txtMontant.TextChanged += TextChangedEvent;
        cmbType.SelectedIndexChanged += TextChangedEvent;
        cmbPayable.SelectedIndexChanged += TextChangedEvent;

        // Preselects the GL account returned for direct deposit, if there is one.
        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetComptePourDepotDirect();
        if (compte != null)
        {
            txtBanque.Text = compte.Numero;
            // Assigning Text clears Modified in WinForms, and txtBanque_Validating returns at once
            // while Modified is false. The flag is therefore set back before the direct call, and
            // the same pattern follows each code-driven change of txtBanque.
            txtBanque.Modified = true;
            txtBanque_Validating(null, null);
        }
    }

    /// <summary>
    /// Rebuilds the grid rows. With loadFromDB true it queries payments for the current mode and
    /// filters; with false it only redraws the current lstPaiements, as after a header sort. Either
    /// way it restarts the matching background task.
    /// </summary>
    private void RemplirTbl(bool loadFromDB)
    {
        Cursor = Cursors.AppStarting;

        // Clearing first drops every row with its cell styles, including the missing-info color,
        // which the restarted task paints again.
        dgvPaiements.Rows.Clear();
        if (loadFromDB)
        {
            // Direct deposit branch. It queries only when txtBanque holds a bank GL account, and
            // passes that account's currency id so only payments in that currency are requested;
            // the cheque number filter is sent as 0.
            if (!chkModePaiement.Checked)
            {
                CompteGL compte = null;
                if (!string.IsNullOrWhiteSpace(txtBanque.Text)) compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtBanque.Text.Trim());

                if (compte != null && compte.CompteBancaire)
                    lstPaiements = Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstPaiementsPourDepotDirectEtCheque(
                        chkModePaiement.Checked ? ModePaiement.Type.cheque : ModePaiement.Type.depotDirect, compte.IdDevise, Convert.ToInt32(cmbPayable.SelectedValue),
                        Convert.ToInt32(cmbType.SelectedValue),
                        txtFournisseur.Text.Trim(), txtPaiement.Text.Trim(), 0, txtDate.Text.Trim(), txtDescription.Text.Trim(),
                        Methodes.champDecimal(txtMontant.Text.Trim()),
                        Methodes.champDecimal(txtEscompte.Text.Trim()), txtUsager.Text.Trim());
                else
                {
                    // No usable bank account, so the list and grid stay empty.
                    lstPaiements = new List<Fournisseur.Paiement>();
                    dgvPaiements.Rows.Clear();
                }
            }
            else
            {
                // Cheque branch. A cheque number filter that does not parse leaves NumeroCheque at
                // 0, the same value sent when the box is empty.
                int NumeroCheque = 0;
                if (!string.IsNullOrWhiteSpace(txtCheque.Text))
                    try
                    {
                        NumeroCheque = Convert.ToInt32(txtCheque.Text.Trim());
                    }
                    catch (FormatException)
                    {
                    }

                // The cheque query passes 0 as currency id instead of an account's currency.
                lstPaiements = Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstPaiementsPourDepotDirectEtCheque(
                    chkModePaiement.Checked ? ModePaiement.Type.cheque : ModePaiement.Type.depotDirect, 0, Convert.ToInt32(cmbPayable.SelectedValue),
                    Convert.ToInt32(cmbType.SelectedValue),
                    txtFournisseur.Text.Trim(), txtPaiement.Text.Trim(), NumeroCheque, txtDate.Text.Trim(), txtDescription.Text.Trim(),
                    Methodes.champDecimal(txtMontant.Text.Trim()),
                    Methodes.champDecimal(txtEscompte.Text.Trim()), txtUsager.Text.Trim());
                // Sorted by cheque number ascending. Under LINQ's default comparer for a nullable
                // key, payments without a cheque number come first.
                lstPaiements = lstPaiements.OrderBy(p => p.NumeroCheque).ToList();
            }
        }

        if (lstPaiements.Count > 0)
        {
            // In virtual mode Rows.Add(n) creates n empty rows, and their values come from
            // dgvPaiements_CellValueNeeded.
            dgvPaiements.Rows.Add(lstPaiements.Count);
            // Each task gets a GetRange copy, so its loop runs over a fixed list even if a later
            // sort or reload replaces lstPaiements.
            if (!chkModePaiement.Checked)
                Task.Run(() => ChampManquantDepotDirect(lstPaiements.GetRange(0, lstPaiements.Count)));
            else Task.Run(() => NbreDePageUtilise(lstPaiements.GetRange(0, lstPaiements.Count)));
        }

        dgvPaiements.ClearSelection();

        Cursor = Cursors.Default;
    }


    /// <summary>
    /// Resets the bank panel and empties the list and grid. It is used whenever txtBanque holds no
    /// usable bank account, so no payment of a previous account stays selectable.
    /// </summary>
    private void ViderInfoBanque()
    {
        lblInstitution.ResetText();
        lblCentreTraitement.ResetText();
        lblSuccursale.ResetText();
        lblCompte.ResetText();
        lblNoFichier.ResetText();
        lblUrl.ResetText();
        lblUsername.ResetText();
        lblNoEmetteur.ResetText();
        lstPaiements = new List<Fournisseur.Paiement>();
        dgvPaiements.Rows.Clear();
        customPanel1.Visible = false;
    }

    /// <summary>
    /// Runs on a thread pool task started by RemplirTbl in direct deposit mode. Suppliers with
    /// InstitutionDD, CompteDD and SuccursaleDD all filled are skipped; for any other, the payment
    /// gets ChampManquantDepotDirect and its row is painted. qitmDepotDirect_MenuItemActivated
    /// refuses to send while a selected payment carries that flag.
    /// </summary>
    private void ChampManquantDepotDirect(List<Fournisseur.Paiement> lst)
    {
        using (Connexion conn = new(true))
        {
            // One connection is opened for the whole loop, passed to each supplier lookup and
            // closed after it.
            conn.MySqlCommande.Connection.Open();

            foreach (Fournisseur.Paiement pmt in lst)
            {
                Fournisseur fournisseur =
                    Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(conn.MySqlCommande, pmt.IdFournisseur, false);

                if (!string.IsNullOrWhiteSpace(fournisseur.InstitutionDD) && !string.IsNullOrWhiteSpace(fournisseur.CompteDD) &&
                    !string.IsNullOrWhiteSpace(fournisseur.SuccursaleDD))
                    continue;

                // The flag is set on the payment itself. The index is taken in the current
                // lstPaiements, so a re-sort is followed and a reloaded list gives -1.
                int rowIndex;
                lock (token)
                {
                    pmt.ChampManquantDepotDirect = true;
                    rowIndex = lstPaiements.IndexOf(pmt);
                }

                // Payments no longer in the current list (-1) or beyond the row count are skipped
                // without painting.
                if (rowIndex >= dgvPaiements.Rows.Count || !(rowIndex > -1)) continue;

                // Grid cells belong to the UI thread, so the styling is posted with BeginInvoke,
                // and the task does not wait for it.
                dgvPaiements.BeginInvoke(new Action(() =>
                {
                    // The row count is checked again here because a reload can clear the grid
                    // between posting and running.
                    if (rowIndex >= dgvPaiements.Rows.Count) return;
                    foreach (DataGridViewCell item in dgvPaiements.Rows[rowIndex].Cells)
                    {
                        // Each cell gets Util.GetCouleurTextbox as background and a tooltip, in
                        // the UI language, naming the supplier record section to complete.
                        item.Style.BackColor = Util.GetCouleurTextbox;
                        if (Langue.IsAnglais())
                            item.ToolTipText =
                                "Missing information. Can not send a direct deposit for this payment. You must complete the information in the \"Direct Deposit\" section of the supplier record.";
                        else
                            item.ToolTipText =
                                "Information manquante. Impossible d'envoyer un dépôt direct pour ce paiement. Vous devez compléter l'information dans la section « Dépôt direct » de la fiche fournisseur.";
                    }
                }));
            }

            conn.MySqlCommande.Connection.Close();
        }
    }

    #endregion

    #region EVENEMENTS

    #region Timer

    /// <summary>
    /// Delay in milliseconds between the last filter edit and the reload.
    /// </summary>
    private static int VALIDATION_DELAY = 500;

    /// <summary>
    /// A System.Threading.Timer through the alias at the top, so TimerElapsed runs on a thread pool
    /// thread, not the UI thread.
    /// </summary>
    private Timer timer = null;

    /// <summary>
    /// Disposing first makes the timer fire once even though it was created with a period; the
    /// reload runs after that.
    /// </summary>
    private void TimerElapsed(object obj)
    {
        DisposeTimer();
        CheckSyntaxAndReport();
    }

    private void DisposeTimer()
    {
        if (timer != null)
        {
            timer.Dispose();
            timer = null;
        }
    }

    /// <summary>
    /// Skips the reload once the form is closed or has no handle, since Invoke needs a live handle.
    /// Invoke blocks the timer thread until RemplirTbl finishes.
    /// </summary>
    private void CheckSyntaxAndReport()
    {
        if (IsDisposed || !IsHandleCreated) return;
        //L'invoke permet d'executer le code dans le thread principal du programme (UI thread) 
        //Une exception survient si le code n'est pas executer dans le thread principal
        Invoke(new Action(() => { RemplirTbl(true); }));
    }


    /// <summary>
    /// Every filter box and combo box shares this handler. Each edit disposes the pending timer and
    /// starts a new one, so typing "abc" with 100 ms between keys reloads only once, 500 ms after
    /// the "c".
    /// </summary>
    private void TextChangedEvent(object sender, EventArgs e)
    {
        Control txt = sender as Control;

        // A change made while the control does not contain focus, such as code setting a value or
        // a data source, schedules nothing.
        if (!txt.ContainsFocus) return;

        //Sert à invalider un timer précédent
        DisposeTimer();

        //Démarrage d'un timer permattant d'écrire plus d'une touche à la fois,
        //commande actif après VALIDATION_DELAY millisecondes
        timer = new Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
    }

    #endregion

    /// <summary>
    /// Direct deposit total. It sums Montant of the selected payments under the lock and formats it
    /// as currency in the current culture, so 100.00 and 25.50 selected show 125.50. In cheque mode
    /// the label is cleared. It is called after every selection change.
    /// </summary>
    private void CalculerTotalDepotDirect()
    {
        if (chkModePaiement.Checked)
        {
            lblTotal.ResetText();
        }
        else
        {
            lock (token)
            {
                lblTotal.Text = lstPaiements.FindAll(p => p.Selectionner).Sum(p => p.Montant).ToString("C");
            }
        }
    }

    /// <summary>
    /// Shows or hides the cheque-only columns and filter box together.
    /// frmDepotsDirectsEtCheques_SizeChanged reads ColOrdre.Visible and ColCheque.Visible to lay
    /// out the filter boxes.
    /// </summary>
    private void VisibleField(bool visible)
    {
        ColOrdre.Visible = visible;
        ColNbrePage.Visible = visible;
        ColCheque.Visible = visible;
        txtCheque.Visible = visible;
    }

    /// <summary>
    /// Background step for cheque mode: it renders each cheque with GenererCheque only to read its
    /// page count, and stores that in NbrePage for the ColNbrePage cell. The payment's index in the
    /// snapshot addresses lstPaiements, and an index outside the current list falls into the empty
    /// catch. A final posted Refresh repaints all cells once every cheque is counted.
    /// </summary>
    private void NbreDePageUtilise(List<Fournisseur.Paiement> lstPmts)
    {
        foreach (Fournisseur.Paiement pmt in lstPmts)
        {
            XtraReport rpt = GenererCheque(pmt);
            int rowIndex = lstPmts.IndexOf(pmt);
            lock (token)
            {
                try
                {
                    lstPaiements[rowIndex].NbrePage = rpt.Pages.Count;
                }
                catch (Exception)
                {
                }
            }
        }

        dgvPaiements.BeginInvoke(new Action(() => { dgvPaiements.Refresh(); }));
    }

    /// <summary>
    /// Builds and renders the cheque report for one payment from its supplier, payable, payment
    /// mode, GL account, country and province records. Both the page count and printing use it, so
    /// they see the same layout.
    /// </summary>
    private XtraReport GenererCheque(Fournisseur.Paiement pmt)
    {
        Fournisseur pds = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(pmt.IdFournisseur);
        RENSATIX.Entites.Parametre.Comptabilite Compta = new();
        Payable pay = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(pmt.IdPayable);
        Payable.ModePaiement modePmt = Singleton.GetInstance.GetDatabase.GetPayable.GetModePaiementParIdMPEtIdPayable(pmt.IdModePaiement, pmt.IdPayable);
        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(modePmt.IdCompteGL);
        Pays pays = Singleton.GetInstance.GetDatabase.GetPays.GetPaysParId(pds.IdPays);
        Province province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(pds.IdProvince);

        decimal totalChequeUtilise = pmt.Montant;
        decimal escompteUtilise = pmt.Escompte ?? decimal.Zero;

        // Amounts are converted only when the payment is in a foreign currency and the paying
        // account is in the default one. Each is divided by ExchangeRate and rounded to cents away
        // from zero: 130.00 at rate 1.30 gives 100.00, and a quotient of 1.005 gives 1.01.
        if (pmt.IdDevise != Compta.IdDeviseDefaut && compte.IdDevise == Compta.IdDeviseDefaut)
        {
            totalChequeUtilise = Math.Round(pmt.Montant / pmt.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
            escompteUtilise = Math.Round((pmt.Escompte ?? decimal.Zero) / pmt.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
        }

        // Province prints the ISO code when there is one, otherwise the name in the UI language.
        // TotalPaiementPlusEscompte adds the amount and the discount as converted above.
        Cheque cheque = new()
        {
            Adresse = pds.Adresse,
            Beneficiaire = pds.Nom,
            ChequeAnnule = pmt.ChequeAnnule,
            CodePostal = pds.CodePostal,
            Commentaire = pmt.Description,
            DatePaiement = pmt.Date,
            NumeroPaiement = pmt.Numero.ToString(),
            Pays = Langue.IsAnglais() ? pays.NomAn : pays.NomFr,
            Province = !string.IsNullOrWhiteSpace(province.IsoCode) ? province.IsoCode : Langue.IsAnglais() ? province.NomAn : province.NomFr,
            Telephone = pds.GetTelephonePrincipal(),
            TotalCheque = totalChequeUtilise,
            TotalEscompte = escompteUtilise,
            TotalPaiementPlusEscompte = totalChequeUtilise + escompteUtilise,
            Ville = pds.Ville
        };
        if (pmt.NumeroCheque.HasValue) cheque.NumeroCheque = pmt.NumeroCheque.Value.ToString();

        XtraReport chqDeposit;
        string watermakLbl;
        int start;

        // When the payable names a default cheque template, the template's own language picks the
        // English or French report, and its stored layout bytes are loaded over the default
        // design. Otherwise the UI language picks the report, which keeps its built-in layout.
        if (pay.IdChequeFournisseurDefaut > 0)
        {
            Template template = Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(pay.IdChequeFournisseurDefaut);

            if (template.Langue == RENSATIX.Entites.Parametre.Langue.anglais)
                chqDeposit = new XtraChequeAn(
                    Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstFacturePayeesParPaiementAn(pmt.IdPaiement, Compta.IdDeviseDefaut),
                    0, 0, 1, cheque, template.Fichier);
            else
                chqDeposit = new XtraChequeFr(
                    Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstFacturePayeesParPaiement(pmt.IdPaiement, Compta.IdDeviseDefaut), 0, 0, 1,
                    cheque, template.Fichier);

            using (MemoryStream ms = new(template.Fichier))
            {
                chqDeposit.LoadLayoutFromXml(ms);
            }
        }
        else
        {
            if (Langue.IsAnglais())
                chqDeposit = new XtraChequeAn(
                    Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstFacturePayeesParPaiementAn(pmt.IdPaiement, Compta.IdDeviseDefaut), 0, 0, 1,
                    cheque);
            else
                chqDeposit = new XtraChequeFr(
                    Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstFacturePayeesParPaiement(pmt.IdPaiement, Compta.IdDeviseDefaut), 0, 0, 1,
                    cheque);
        }

        // CreateDocument builds the pages. Pages is empty before this call, so both the watermark
        // loop and the page count depend on it.
        chqDeposit.CreateDocument();

        // The first page stays clean and later pages get "DUPLICATA"; for a cancelled cheque every
        // page from index 0 gets the localized cancelled label. On a three-page normal cheque,
        // pages 1 and 2 are marked.
        watermakLbl = "DUPLICATA";
        start = 1;
        if (cheque.ChequeAnnule)
        {
            watermakLbl = Langue.IsAnglais() ? "CANCELED" : "ANNULÉ";
            start = 0;
        }

        for (int I = start; I < chqDeposit.Pages.Count; I++)
        {
            chqDeposit.Pages[I].AssignWatermark(MethodesComptabilite.CreateTextWatermark(watermakLbl));
        }

        return chqDeposit;
    }

    #endregion

    #region ACTIONS

    private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
    {
        Close();
    }

    #region txtBanque_Validating

    /// <summary>
    /// Looks up the typed GL account and either fills the bank panel and loads its payments, or
    /// clears them. The Validating event calls it, and so does code with null arguments; it never
    /// reads sender or e and never cancels validation.
    /// </summary>
    private void txtBanque_Validating(object sender, CancelEventArgs e)
    {
        // Without an edit since the last run it returns at once, so leaving the box unchanged does
        // not query again. The flag is cleared before any other work.
        if (!txtBanque.Modified) return;
        txtBanque.Modified = false;

        if (string.IsNullOrWhiteSpace(txtBanque.Text))
        {
            ViderInfoBanque();
            lblDescription.ResetText();
        }
        else
        {
            CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtBanque.Text.Trim());
            // For an unknown number the box is highlighted, gets focus back and has its text
            // selected for retyping.
            if (compte == null)
            {
                ViderInfoBanque();
                txtBanque.BackColor = Util.GetCouleurTextbox;
                txtBanque.Focus();
                txtBanque.SelectAll();
                lblDescription.ResetText();
            }
            else
            {
                // A GL account that is not a bank account is refused with a message, and the box
                // is emptied.
                if (!compte.CompteBancaire)
                {
                    string str;
                    if (Langue.IsAnglais()) str = "You must select a bank account";
                    else str = "Vous devez sélectionner un compte bancaire";

                    MessageBox.Show(str, "Attention");
                    ViderInfoBanque();
                    txtBanque.ResetText();
                    txtBanque.Focus();
                    lblDescription.ResetText();
                }
                else
                {
                    #region Préparation de l'affichage des infos bancaire

                    lblDescription.Text = compte.Description;

                    // Institution and processing centre are optional; each label is cleared when
                    // its id is missing or its lookup returns nothing.
                    InstitutionFinanciere institution = null;
                    if (compte.IdInstitutionFinanciere.HasValue)
                        institution = Singleton.GetInstance.GetDatabase.GetInstitutionFinanciere.GetInstitutionFinanciereParId(compte.IdInstitutionFinanciere.Value);

                    if (institution != null) lblInstitution.Text = institution.ComboBoxDisplay;
                    else lblInstitution.ResetText();

                    InstitutionFinanciere.Centrale centrale = null;
                    if (compte.IdCentraleDeTraitement.HasValue)
                        centrale = Singleton.GetInstance.GetDatabase.GetInstitutionFinanciere.GetCentraleParId(compte.IdCentraleDeTraitement.Value);

                    if (centrale != null) lblCentreTraitement.Text = centrale.ComboBoxDisplay;
                    else lblCentreTraitement.ResetText();

                    lblSuccursale.Text = compte.NumeroSuccursale;
                    lblCompte.Text = compte.NumeroCompte;
                    // A missing file number is shown as 1.
                    lblNoFichier.Text = (compte.NumeroFichierDDFournisseur.HasValue ? compte.NumeroFichierDDFournisseur.Value : 1).ToString();
                    lblUrl.Text = compte.UrlTraitementEnLigne;
                    lblUsername.Text = compte.UsernameDepotDirect;
                    lblNoEmetteur.Text = compte.NumeroOrganismeEmetteur;
                    customPanel1.Visible = true;

                    // Loads the payments for the accepted account.
                    RemplirTbl(true);

                    #endregion
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Any edit removes the error highlight that validation may have set.
    /// </summary>
    private void txtBanque_TextChanged(object sender, EventArgs e)
    {
        txtBanque.BackColor = SystemColors.Window;
    }

    /// <summary>
    /// Opens the account search. On a pick it sets the number and validates at once, without
    /// waiting for focus to leave the box.
    /// </summary>
    private void btnRechercherCompteBancaire_Click(object sender, EventArgs e)
    {
        frmRechercheCompteGL pRecherche = new(true);
        pRecherche.ShowDialog();

        if (pRecherche.CompteSelectionne == null) return;

        txtBanque.Text = pRecherche.CompteSelectionne.Numero;
        txtBanque.Modified = true;
        txtBanque_Validating(null, null);
    }

    /// <summary>
    /// Virtual-mode source of every cell value, read by column name from the payment at the row
    /// index. Row indexes outside lstPaiements get no value.
    /// </summary>
    private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
        if (e.RowIndex <= -1 || !(e.RowIndex < lstPaiements.Count))
            return;

        Fournisseur.Paiement pmt;
        lock (token)
        {
            pmt = lstPaiements[e.RowIndex];
        }

        switch (dgvPaiements.Columns[e.ColumnIndex].Name)
        {
            case "ColOrdre":
                // Order shows only for selected payments, and page count only once the background
                // count has stored a positive number. Discount shows only when non-zero, and
                // amounts use the current culture's currency format.
                if (pmt.Selectionner) e.Value = pmt.Ordre;
                break;
            case "ColNbrePage":
                if (pmt.NbrePage > 0) e.Value = pmt.NbrePage;
                break;
            case "ColPayable":
                e.Value = pmt.Payable;
                break;
            case "ColTypePaiement":
                e.Value = Fournisseur.Paiement.TypeToString(pmt.TypePaiement);
                break;
            case "ColFournisseur":
                e.Value = pmt.Fournisseur;
                break;
            case "ColPaiement":
                e.Value = pmt.Numero;
                break;
            case "ColCheque":
                e.Value = pmt.NumeroCheque;
                break;
            case "ColDate":
                e.Value = pmt.Date.ToShortDateString();
                break;
            case "ColModePaiement":
                e.Value = pmt.ModePaiement;
                break;
            case "ColDescription":
                e.Value = pmt.Description;
                break;
            case "ColMontant":
                e.Value = pmt.Montant.ToString("C");
                break;
            case "ColEscompte":
                if (pmt.Escompte.HasValue && pmt.Escompte.Value != decimal.Zero) e.Value = pmt.Escompte.Value.ToString("C");
                break;
            case "ColDevise":
                e.Value = pmt.Devise;
                break;
            case "ColUsager":
                e.Value = pmt.Usager;
                break;
            case "ColSelectionner":
                // For a checkbox cell the value is the selection flag; for any other cell type the
                // payment is deselected instead.
                if (dgvPaiements.Rows[e.RowIndex].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                    e.Value = pmt.Selectionner;
                else
                    pmt.Selectionner = false;
                break;
        }
    }

    /// <summary>
    /// Switches the screen between modes. Checked shows printer, tray and cheque columns and hides
    /// the bank fields, the folder picker and the archive toolbar; unchecked does the reverse. The
    /// filter boxes are then laid out again, since column visibility moved them, and the list is
    /// reloaded for the new mode.
    /// </summary>
    private void chkModePaiement_CheckedChanged(object sender, EventArgs e)
    {
        lblTotal.ResetText();

        if (chkModePaiement.Checked)
        {
            lblModePaiement.Text = Langue.IsAnglais() ? "Check" : "Chèque";
            ((QMenuItem) qitmDepotDirect).Visible = false;
            ((QMenuItem) qitmImprimerCheque).Visible = true;
            ((Control) qToolBar2).Visible = false;
            customPanel1.Visible = false;
            label4.Visible = true;
            cmbImprimante.Visible = true;
            label6.Visible = true;
            cmbTray.Visible = true;
            label3.Visible = false;
            txtBanque.Visible = false;
            btnRechercherCompteBancaire.Visible = false;
            lblDescription.Visible = false;
            label8.Visible = false;
            txtEmplDepotDirect.Visible = false;
            btnEmplDepotDirect.Visible = false;
            VisibleField(true);
            RemplirTbl(true);
        }
        else
        {
            lblModePaiement.Text = Langue.IsAnglais() ? "Direct deposit" : "Dépôt direct";
            ((QMenuItem) qitmDepotDirect).Visible = true;
            ((QMenuItem) qitmImprimerCheque).Visible = false;
            ((Control) qToolBar2).Visible = true;
            customPanel1.Visible = true;
            label4.Visible = false;
            cmbImprimante.Visible = false;
            label6.Visible = false;
            cmbTray.Visible = false;
            label3.Visible = true;
            txtBanque.Visible = true;
            btnRechercherCompteBancaire.Visible = true;
            lblDescription.Visible = true;
            label8.Visible = true;
            txtEmplDepotDirect.Visible = true;
            btnEmplDepotDirect.Visible = true;
            VisibleField(false);
        }

        frmDepotsDirectsEtCheques_SizeChanged(null, null);
        RemplirTbl(true);
    }

    /// <summary>
    /// Receives the committed checkbox value. Deselecting sets the payment's order to 0 and
    /// renumbers the remaining selected payments 1..n in their old order, so orders 1, 2, 3 with 2
    /// cleared become 1, 2. Then the total is updated and the grid repainted so ColOrdre shows the
    /// new numbers.
    /// </summary>
    private void dgvPaiements_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
    {
        if (e.RowIndex <= -1 || !(e.RowIndex < lstPaiements.Count))
            return;

        Fournisseur.Paiement pmt;
        lock (token)
        {
            pmt = lstPaiements[e.RowIndex];
        }

        switch (dgvPaiements.Columns[e.ColumnIndex].Name)
        {
            case "ColSelectionner":
                pmt.Selectionner = Convert.ToBoolean(e.Value);

                // The maximum includes the payment itself, which is already flagged; with others
                // at 1 and 2 and its own order at 0, it gets 3.
                if (pmt.Selectionner)
                    pmt.Ordre = lstPaiements.FindAll(p => p.Selectionner).Max(p => p.Ordre) + 1;
                else
                {
                    pmt.Ordre = 0;
                    int? ordre = 1;
                    foreach (Fournisseur.Paiement p in lstPaiements.FindAll(p => p.Selectionner).OrderBy(r => r.Ordre))
                    {
                        p.Ordre = ordre.Value;
                        ordre++;
                    }
                }

                CalculerTotalDepotDirect();
                dgvPaiements.Refresh();
                break;
        }
    }

    /// <summary>
    /// Replaces the header of the selection column with image 0 of imgColumnHeader. The image is
    /// centered horizontally and drawn 8 px above the header's vertical middle, and Handled stops
    /// the default header drawing. Other cells paint normally.
    /// </summary>
    private void dgvPaiements_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        if (e.RowIndex != -1 || dgvPaiements.Columns[e.ColumnIndex].Name != "ColSelectionner") return;

        e.PaintBackground(e.ClipBounds, false);

        Point pt = e.CellBounds.Location;
        int offsetx = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
        pt.X += offsetx;
        pt.Y = pt.Y + (dgvPaiements.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 - 8);
        imgColumnHeader.Draw(e.Graphics, pt, 0);
        e.Handled = true;
    }

    /// <summary>
    /// On a left click on a sortable header the order is ascending, unless the column already shows
    /// ascending, in which case it is descending; other glyphs are cleared. lstPaiements is
    /// replaced by a sorted copy, since LINQ ordering is stable, and the rows are redrawn without a
    /// query, so selection flags and order numbers stay with their payments.
    /// </summary>
    private void dgvPaiements_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && dgvPaiements.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
        {
            bool isAsc = false;

            if (dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
            {
                isAsc = true;
                dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
            else
            {
                dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }

            foreach (DataGridViewColumn column in dgvPaiements.Columns)
            {
                if (column.Index != e.ColumnIndex) column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }

            // Sort keys match what the cells show; for example the type column sorts by the
            // TypeToString text, not by enum value.
            switch (dgvPaiements.Columns[e.ColumnIndex].Name)
            {
                case "ColPayable":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.Payable).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.Payable).ToList();
                    break;
                case "ColTypePaiement":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => Fournisseur.Paiement.TypeToString(r.TypePaiement)).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => Fournisseur.Paiement.TypeToString(r.TypePaiement)).ToList();
                    break;
                case "ColFournisseur":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.Fournisseur).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.Fournisseur).ToList();
                    break;
                case "ColPaiement":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.Numero).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.Numero).ToList();
                    break;
                case "ColCheque":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.NumeroCheque).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.NumeroCheque).ToList();
                    break;
                case "ColDate":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.Date).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.Date).ToList();
                    break;
                case "ColModePaiement":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.ModePaiement).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.ModePaiement).ToList();
                    break;
                case "ColDescription":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.Description).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.Description).ToList();
                    break;
                case "ColMontant":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.Montant).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.Montant).ToList();
                    break;
                case "ColEscompte":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.Escompte).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.Escompte).ToList();
                    break;
                case "ColDevise":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.Devise).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.Devise).ToList();
                    break;
                case "ColUsager":
                    if (isAsc) lstPaiements = lstPaiements.OrderBy(r => r.Usager).ToList();
                    else lstPaiements = lstPaiements.OrderByDescending(r => r.Usager).ToList();
                    break;
            }

            // RemplirTbl(false) also restarts the background task, which repaints missing-info
            // rows at their new positions.
            RemplirTbl(false);
        }
    }

    /// <summary>
    /// A double-click on the selection header sets every row to one state, the opposite of the
    /// first payment's. Selected payments are numbered 1..n in list order, so after sorting by
    /// supplier the cheques print in supplier order. Header events carry RowIndex -1, which the
    /// second guard requires.
    /// </summary>
    private void dgvPaiements_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left || e.Clicks != 2 || lstPaiements == null || !(lstPaiements.Count > 0)) return;

        if (e.RowIndex != -1 || e.RowIndex >= lstPaiements.Count) return;

        if (dgvPaiements.Columns[e.ColumnIndex].Name != "ColSelectionner") return;

        bool state = !lstPaiements[0].Selectionner;
        int ordre = 1;


        lstPaiements.ForEach(p =>
        {
            p.Selectionner = state;

            if (p.Selectionner)
            {
                p.Ordre = ordre;
                ordre++;
            }
            else p.Ordre = 0;
        });

        CalculerTotalDepotDirect();
        dgvPaiements.Refresh();
    }

    /// <summary>
    /// A click on a supplier or payment cell opens that record modally, then reloads from the
    /// database so edits such as completed banking information show at once.
    /// </summary>
    private void dgvPaiements_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex <= -1 || !(e.RowIndex < lstPaiements.Count))
            return;

        Fournisseur.Paiement pmt = lstPaiements[e.RowIndex];

        switch (dgvPaiements.Columns[e.ColumnIndex].Name)
        {
            case "ColFournisseur":
                frmFournisseur frmPDS = new(pmt.IdFournisseur);
                frmPDS.ShowDialog();

                RemplirTbl(true);
                break;
            case "ColPaiement":
                frmPaiementFournisseur frmPmt = new(pmt.IdPaiement);
                frmPmt.ShowDialog();

                RemplirTbl(true);
                break;
        }
    }

    /// <summary>
    /// Sends the selected payments by direct deposit after checks in this order: account entered,
    /// account found, account deposit fields complete, at least one payment selected, no selected
    /// payment flagged for missing supplier data, and user confirmation. A failed
    /// EnvoyerDepotDirect stops before any archive or status write.
    /// </summary>
    private void qitmDepotDirect_MenuItemActivated(object sender, QMenuEventArgs e)
    {
        // Commits a pending checkbox edit so Selectionner matches the screen before anything is
        // counted.
        if (dgvPaiements.IsCurrentCellDirty) dgvPaiements.EndEdit();

        if (string.IsNullOrWhiteSpace(txtBanque.Text))
        {
            txtBanque.BackColor = Util.GetCouleurTextbox;
            txtBanque.Focus();
        }
        else
        {
            CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtBanque.Text.Trim());

            if (compte == null)
            {
                txtBanque.BackColor = Util.GetCouleurTextbox;
                txtBanque.Focus();
                txtBanque.SelectAll();
                return;
            }

            // If any deposit field of the account is missing, the GL account editor opens and the
            // account is then validated again to refresh the panel and list. Nothing is sent in
            // this call.
            if (!compte.IdInstitutionFinanciere.HasValue || !compte.IdCentraleDeTraitement.HasValue ||
                string.IsNullOrWhiteSpace(compte.NumeroCompte) || string.IsNullOrWhiteSpace(compte.NumeroSuccursale) ||
                string.IsNullOrWhiteSpace(compte.NumeroOrganismeEmetteur) ||
                !compte.NumeroFichierDDFournisseur.HasValue)
            {
                string str;
                if (Langue.IsAnglais()) str = "Essential information is missing. Please complete the information in the \"Direct Deposit\" section.";
                else str = "De l'information essentielle est manquante. Veuillez compléter l'information de la section « Dépôt direct ».";
                MessageBox.Show(str, "Attention");

                frmComptesGL frmComptes = new(compte.Numero);
                frmComptes.ShowDialog();
                txtBanque.Modified = true;
                txtBanque_Validating(null, null);
            }
            else if (lstPaiements.Count(p => p.Selectionner) <= 0)
            {
                string str;
                if (Langue.IsAnglais()) str = "You must select at least one payment";
                else str = "Vous devez sélectionner au moins un paiement";
                MessageBox.Show(str, "Attention");
            }
            else if (lstPaiements.Count(p => p.Selectionner && p.ChampManquantDepotDirect) > 0)
            {
                string str;
                if (Langue.IsAnglais())
                    str =
                        "You cannot send by direct deposit if your supplier's banking information has not been completed beforehand. Suppliers whose information is missing are identified in red in the table. You can fill in the missing information from the supplier record \"Direct deposit\" tab.";
                else
                    str =
                        "Vous ne pouvez pas envoyer par dépôt direct si l'information bancaire de votre fournisseur n'a pas été au préalable rempli. Les fournisseurs dont l'information est manquante sont identifiés en rouge dans le tableau. Vous pouvez remplir l'information manquante à partir de la fiche fournisseur onglet \"Dépôt direct\".";
                MessageBox.Show(str, "Attention");
            }
            else
            {
                string str;
                if (Langue.IsAnglais()) str = "Do you want to send by direct deposit the selected payments? This action is irreversible.";
                else str = "Désirez-vous envoyer par dépôt direct les paiements sélectionnés? Cette action est irréversible.";
                if (MessageBox.Show(str, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                Cursor = Cursors.AppStarting;

                string fileName = string.Empty;
                // fileName comes back by ref, and is then copied to the clipboard and shown to the
                // user.
                bool success = MethodesComptabilite.EnvoyerDepotDirect(compte, lstPaiements.FindAll(p => p.Selectionner), ref fileName);

                if (!success)
                {
                    Cursor = Cursors.Default;
                    return;
                }

                InstitutionFinanciere instFinance =
                    Singleton.GetInstance.GetDatabase.GetInstitutionFinanciere.GetInstitutionFinanciereParId(compte.IdInstitutionFinanciere.Value);
                InstitutionFinanciere.Centrale centrale = Singleton.GetInstance.GetDatabase.GetInstitutionFinanciere.GetCentraleParId(compte.IdCentraleDeTraitement.Value);
                Devise devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(compte.IdDevise);
                // The archive record stores both the display text and the ids of institution,
                // centre and currency, together with the file number used for this file.
                Fournisseur.ArchiveDepotDirect historique = new(0, compte.NumeroFichierDDFournisseur.Value, DateTime.Now, instFinance.ComboBoxDisplay,
                    compte.NumeroSuccursale, compte.NumeroCompte, centrale.ComboBoxDisplay, compte.NumeroOrganismeEmetteur, devise.IsoCode, compte.IdCompteGL,
                    compte.IdInstitutionFinanciere.Value, compte.IdCentraleDeTraitement.Value, compte.IdDevise);
                // Insert runs before the detail loop, whose rows take historique.IdArchive.
                historique.Insert();

                // Each selected payment is marked with UpdateImprimerEnvoyer and archived with the
                // supplier's banking fields as they read at this moment.
                lstPaiements.FindAll(s => s.Selectionner).ForEach(p =>
                {
                    p.UpdateImprimerEnvoyer();

                    Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(p.IdFournisseur, false);
                    Fournisseur.ArchiveDepotDirect.Detail detail = new(0, historique.IdArchive, p.IdFournisseur, p.IdPaiement, p.Fournisseur,
                        p.Reference,
                        fournisseur.InstitutionDD, fournisseur.SuccursaleDD, fournisseur.CompteDD, p.Montant, p.Date);
                    detail.Insert();
                });

                // Incremented after the archive is written, so the archive keeps the number that
                // went into this file.
                compte.IncrementNumeroFichierDDFournisseur();
                Cursor = Cursors.Default;

                Clipboard.SetText(fileName);

                string message;
                if (Langue.IsAnglais())
                    message =
                        $"Your file has been successfully generated and is accessible from clipboard or this location : {fileName}. All you have to do is send it using your financial institution's web portal.";
                else
                    message =
                        $"Votre fichier a été généré avec succès et est accessible à partir du presse-papiers ou de cette emplacement : {fileName} . Il ne vous reste plus qu'à l'envoyer à l'aide du portail web de votre institution financière.";

                string titre;
                if (Langue.IsAnglais()) titre = "Successful operation";
                else titre = "Opération réussie";
                MessageBox.Show(message, titre);

                // Groups the selected payments by supplier id, so the mail form gets one entry per
                // supplier holding all of that supplier's payments.
                Dictionary<Fournisseur, List<Fournisseur.Paiement>> dic = new();
                IEnumerable<IGrouping<int, Fournisseur.Paiement>> lstPmtGrouped = lstPaiements.FindAll(s => s.Selectionner).GroupBy(p => p.IdFournisseur);
                foreach (IGrouping<int, Fournisseur.Paiement> grouping in lstPmtGrouped)
                {
                    Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(grouping.Key);
                    dic.Add(fournisseur, grouping.ToList());
                }

                frmEnvoyerCourrielAutomatique frmMail = new(dic, frmEnvoyerCourrielAutomatique.Entities.fournisseur,
                    frmEnvoyerCourrielAutomatique.PieceJointe.avisDePaiement, historique, default);
                frmMail.ShowDialog();

                // If the account has a processing URL it is opened, with the deposit username
                // appended as code_usager when one is set. Any failure is only shown in a message.
                if (!string.IsNullOrWhiteSpace(compte.UrlTraitementEnLigne))
                {
                    try
                    {
                        if (string.IsNullOrWhiteSpace(compte.UsernameDepotDirect))
                            Process.Start(compte.UrlTraitementEnLigne);
                        else
                            Process.Start($"{compte.UrlTraitementEnLigne}?code_usager={compte.UsernameDepotDirect}");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }

                RemplirTbl(true);
            }
        }
    }

    /// <summary>
    /// An empty handler keeps the grid from showing its default error dialog on cell data errors.
    /// </summary>
    private void dgvPaiements_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    /// <summary>
    /// Lets the user pick a past deposit archive and shows its report non-modally. The header holds
    /// the company name, the archive date and a title with the archive's file number, and the body
    /// holds the detail rows stored when the file was sent.
    /// </summary>
    private void qitmArchive_MenuItemActivated(object sender, QMenuEventArgs e)
    {
        frmRechercheArchiveDDFournisseur pRecherche = new();
        pRecherche.ShowDialog();

        if (pRecherche.ArchiveSelectionnee == null) return;

        Cursor = Cursors.AppStarting;

        InfoCompagnie compagnie = new(null, null, true);
        ReportHeader header = new();
        if (compagnie != null) header.Company = compagnie.Nom;
        header.FromDate = pRecherche.ArchiveSelectionnee.Date;
        if (Langue.IsAnglais()) header.Title = $"DIRECT DEPOSIT - ARCHIVE # {pRecherche.ArchiveSelectionnee.NumeroFichier}";
        else header.Title = $"DÉPÔT DIRECT - ARCHIVE # {pRecherche.ArchiveSelectionnee.NumeroFichier}";

        List<Fournisseur.ArchiveDepotDirect.Detail> lstArchiveDetail =
            Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstArchiveDetailParArchive(pRecherche.ArchiveSelectionnee.IdArchive);
        XtraArchiveDepotDirect rptArchive = new(header, lstArchiveDetail, pRecherche.ArchiveSelectionnee);
        rptArchive.CreateDocument();
        frmPrint print = new(rptArchive);
        print.Show();
        Cursor = Cursors.Default;
    }

    /// <summary>
    /// Keeps the filter boxes above their columns at y = 257: each box is 2 px narrower than its
    /// column and starts 2 px after the previous one. In cheque mode with the grid at x 15 and the
    /// payable filter shown, cmbPayable starts at 15 + 30 + 30 = 75. A 100 px payable column makes
    /// it 98 wide, so cmbType starts at 175. Fill columns change width on resize, which is why this
    /// runs on every size change.
    /// </summary>
    private void frmDepotsDirectsEtCheques_SizeChanged(object sender, EventArgs e)
    {
        if (cmbPayable.Visible)
        {
            cmbPayable.Width = dgvPaiements.Columns["ColPayable"].Width - 2;
            if (ColOrdre.Visible) cmbPayable.Location = new Point(dgvPaiements.Location.X + ColOrdre.Width + ColNbrePage.Width, 257);
            else cmbPayable.Location = new Point(dgvPaiements.Location.X, 257);

            cmbType.Width = dgvPaiements.Columns["ColTypePaiement"].Width - 2;
            cmbType.Location = new Point(cmbPayable.Location.X + cmbPayable.Width + 2, 257);
        }
        else
        {
            // Without the payable filter, cmbType takes the first position.
            cmbType.Width = dgvPaiements.Columns["ColTypePaiement"].Width - 2;
            if (ColOrdre.Visible) cmbType.Location = new Point(dgvPaiements.Location.X + ColOrdre.Width + ColNbrePage.Width, 257);
            else cmbType.Location = new Point(dgvPaiements.Location.X, 257);
        }

        txtFournisseur.Width = dgvPaiements.Columns["ColFournisseur"].Width - 2;
        txtFournisseur.Location = new Point(cmbType.Location.X + cmbType.Width + 2, 257);

        txtPaiement.Width = dgvPaiements.Columns["ColPaiement"].Width - 2;
        txtPaiement.Location = new Point(txtFournisseur.Location.X + txtFournisseur.Width + 2, 257);

        // txtCheque sits between the payment and date boxes only in cheque mode.
        if (ColCheque.Visible)
        {
            txtCheque.Width = dgvPaiements.Columns["ColCheque"].Width - 2;
            txtCheque.Location = new Point(txtPaiement.Location.X + txtPaiement.Width + 2, 257);

            txtDate.Width = dgvPaiements.Columns["ColDate"].Width - 2;
            txtDate.Location = new Point(txtCheque.Location.X + txtCheque.Width + 2, 257);
        }
        else
        {
            txtDate.Width = dgvPaiements.Columns["ColDate"].Width - 2;
            txtDate.Location = new Point(txtPaiement.Location.X + txtPaiement.Width + 2, 257);
        }

        txtDescription.Width = dgvPaiements.Columns["ColDescription"].Width - 2;
        txtDescription.Location = new Point(txtDate.Location.X + txtDate.Width + 2, 257);

        txtMontant.Width = dgvPaiements.Columns["ColMontant"].Width - 2;
        txtMontant.Location = new Point(txtDescription.Location.X + txtDescription.Width + 2, 257);

        txtEscompte.Width = dgvPaiements.Columns["ColEscompte"].Width - 2;
        txtEscompte.Location = new Point(txtMontant.Location.X + txtMontant.Width + 2, 257);

        txtUsager.Width = dgvPaiements.Columns["ColUsager"].Width - 2;
        // The currency column has no filter box, so when it is shown its width is left as a gap
        // before txtUsager.
        if (ColDevise.Visible) txtUsager.Location = new Point(txtEscompte.Location.X + txtEscompte.Width + ColDevise.Width + 2, 257);
        else txtUsager.Location = new Point(txtEscompte.Location.X + txtEscompte.Width + 2, 257);

        // The date-format hint follows txtDate, 8 px in.
        label1.Location = new Point(txtDate.Location.X + 8, label1.Location.Y);
    }

    /// <summary>
    /// Lays out again once the form is shown, when the fill columns have their final widths.
    /// </summary>
    private void frmDepotsDirectsEtCheques_Shown(object sender, EventArgs e)
    {
        frmDepotsDirectsEtCheques_SizeChanged(null, null);
    }

    /// <summary>
    /// Clears the filter boxes and returns both combo boxes to their blank first entry. Each change
    /// here is made by code, so TextChangedEvent's focus test decides whether a reload follows.
    /// </summary>
    private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
    {
        cmbPayable.SelectedIndex = 0;
        cmbType.SelectedIndex = 0;
        txtFournisseur.ResetText();
        txtPaiement.ResetText();
        txtDate.ResetText();
        txtDescription.ResetText();
        txtMontant.ResetText();
        txtEscompte.ResetText();
        txtUsager.ResetText();
    }

    /// <summary>
    /// After confirmation, prints the selected cheques in Ordre to the chosen printer and tray, one
    /// report per payment. A payment is marked with UpdateImprimerEnvoyer only after Print returns,
    /// so one whose print throws stays unmarked while the loop goes on. The list is reloaded at the
    /// end.
    /// </summary>
    private void qitmImprimerCheque_MenuItemActivated(object sender, QMenuEventArgs e)
    {
        if (dgvPaiements.IsCurrentCellDirty) dgvPaiements.EndEdit();

        if (lstPaiements.Count(p => p.Selectionner) <= 0)
        {
            string str;
            if (Langue.IsAnglais()) str = "You must select at least one check";
            else str = "Vous devez sélectionner au moins un chèque";
            MessageBox.Show(str, "Attention");
            return;
        }

        string reponse;
        if (Langue.IsAnglais())
            reponse = $"Do you want to print the selected checks? This action is irreversible.\n\nSelected printer : {(string) cmbImprimante.SelectedItem}";
        else
            reponse =
                $"Désirez-vous imprimer les chèques sélectionnés? Cette action est irréversible.\n\nImprimante sélectionnée : {(string) cmbImprimante.SelectedItem}";
        // The tray appears in the confirmation only when one is chosen.
        if (cmbTray.SelectedItem != null)
        {
            if (Langue.IsAnglais()) reponse += $"\nSelected Tray : {(string) cmbTray.SelectedItem}";
            else reponse += $"\nBac sélectionné : {(string) cmbTray.SelectedItem}";
        }

        if (MessageBox.Show(reponse, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            return;

        Cursor = Cursors.AppStarting;

        foreach (Fournisseur.Paiement pmt in lstPaiements.FindAll(p => p.Selectionner).OrderBy(p => p.Ordre))
        {
            XtraReport chqDeposit = GenererCheque(pmt);

            try
            {
                ReportPrintTool printTool = new(chqDeposit, false);
                printTool.PrinterSettings.PrinterName = (string) cmbImprimante.SelectedItem;
                // With no tray chosen, the print uses the printer's own default paper source.
                if (cmbTray.SelectedItem != null)
                    printTool.PrinterSettings.DefaultPageSettings.PaperSource = Methodes.GetPaperSource((string) cmbImprimante.SelectedItem, (string) cmbTray.SelectedItem);
                printTool.Print();

                pmt.UpdateImprimerEnvoyer();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        Cursor = Cursors.Default;
        RemplirTbl(true);
    }

    /// <summary>
    /// Writes a test deposit file for the account in txtBanque, with each invoice from
    /// GetLstFacturesPourTestDepotDirect at 1.00. It makes the same account checks as a real send
    /// but writes no archive, updates no payment and does not increment the file number. The file
    /// goes to the user's saved folder or the temp folder, the folder path goes to the clipboard,
    /// and the processing URL is opened as after a send.
    /// </summary>
    private void qitmTestTransmission_MenuItemActivated(object sender, QMenuEventArgs e)
    {
        if (string.IsNullOrWhiteSpace(txtBanque.Text))
        {
            txtBanque.BackColor = Util.GetCouleurTextbox;
            txtBanque.Focus();
        }
        else
        {
            CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtBanque.Text.Trim());
            if (compte == null)
            {
                txtBanque.BackColor = Util.GetCouleurTextbox;
                txtBanque.Focus();
                txtBanque.SelectAll();
                return;
            }

            if (!compte.IdInstitutionFinanciere.HasValue || !compte.IdCentraleDeTraitement.HasValue ||
                string.IsNullOrWhiteSpace(compte.NumeroCompte) || string.IsNullOrWhiteSpace(compte.NumeroSuccursale) ||
                string.IsNullOrWhiteSpace(compte.NumeroOrganismeEmetteur) ||
                !compte.NumeroFichierDDFournisseur.HasValue)
            {
                string str;
                if (Langue.IsAnglais()) str = "Essential information is missing. Please complete the information in the \"Direct Deposit\" section.";
                else str = "De l'information essentielle est manquante. Veuillez compléter l'information de la section « Dépôt direct ».";
                MessageBox.Show(str, "Attention");

                frmComptesGL frmComptes = new(compte.Numero);
                frmComptes.ShowDialog();
                txtBanque.Modified = true;
                txtBanque_Validating(null, null);
                return;
            }

            Cursor = Cursors.AppStarting;
            // Only the in-memory account gets file number 1; the method makes no call that saves
            // it.
            compte.NumeroFichierDDFournisseur = 1;

            InstitutionFinanciere instFinance =
                Singleton.GetInstance.GetDatabase.GetInstitutionFinanciere.GetInstitutionFinanciereParId(compte.IdInstitutionFinanciere.Value);
            InstitutionFinanciere.Centrale centrale = Singleton.GetInstance.GetDatabase.GetInstitutionFinanciere.GetCentraleParId(compte.IdCentraleDeTraitement.Value);
            Devise devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(compte.IdDevise);
            InfoCompagnie info = new(null, null, true);
            RENSATIX.Entites.Parametre.Comptabilite.Usager usager = new(1, Auth.Usager.Id);

            // nbrOperation numbers the A, C and Z records, and ordreOperation numbers the payment
            // segments. nbrPmtEsc and totalMontant feed the Z totals, and countFnr is the length
            // written so far on the current C line.
            int nbrOperation = 1, ordreOperation = 1;
            int nbrPmtEsc = 0;
            decimal totalMontant = 0;
            int countFnr = 0;

            string fichierGenerer = string.Empty;

            // The file number is written as 4 digits, so 1 becomes "0001"; institution number
            // "001" gets 0 instead.
            if (instFinance.Numero == "001") compte.NumeroFichierDDFournisseur = 0;

            // For institution number "003", a fixed line is written before the header.
            if (instFinance.Numero == "003")
            {
                fichierGenerer += "$$AAPDCPA1464[TEST[NL$$\r\n";
            }

            // Ligne entête
            fichierGenerer += string.Format("A{0}{1}{2}0{3}{4}{5}{6}{7}{8}\r\n",
                nbrOperation.ToString().PadLeft(9, '0'),
                compte.NumeroOrganismeEmetteur.PadLeft(10, '0'),
                compte.NumeroFichierDDFournisseur.Value.ToString().PadLeft(4, '0'),
                DateTime.Now.ToString("yy"),
                DateTime.Now.DayOfYear.ToString().PadLeft(3, '0'),
                centrale.Numero.PadLeft(5, '0'),
                "".PadLeft(20, ' '),
                Methodes.TruncateString(devise.IsoCode, 3).PadLeft(3, ' '),
                "".PadLeft(1406, ' '));
            // The A header just built is 1+9+10+4+1+2+3+5+20+3+1406 = 1464 characters: record
            // number 1, originator number, file number, a 0, two-digit year, three-digit day of
            // year, processing centre, a blank field, currency code and trailing blanks. The count
            // moves to 2 for the first C line.
            nbrOperation++;

            #region Facture

            List<Fournisseur.FactureFournisseur> lstFacture = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacturesPourTestDepotDirect();

            foreach (Fournisseur.FactureFournisseur fact in lstFacture)
            {
                Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(fact.IdFournisseur, false);

                // A new C line starts with "C", its record number, the originator and the file
                // number, 1+9+10+4 = 24 characters, hence countFnr = 24.
                if (countFnr == 0)
                {
                    fichierGenerer += string.Format("C{0}{1}{2}", nbrOperation.ToString().PadLeft(9, '0'), compte.NumeroOrganismeEmetteur.PadLeft(10, '0'),
                        compte.NumeroFichierDDFournisseur.Value.ToString().PadLeft(4, '0'));
                    countFnr = 24;
                }

                // The amount 1 formats as "1.00" in the invariant culture, and removing the
                // separators leaves "100" in cents, which is padded to "0000000100".
                decimal montant = 1;
                var montantxx = montant.ToString("N2", CultureInfo.InvariantCulture.NumberFormat);
                if (montantxx.Contains(',')) montantxx = montantxx.Replace(",", "");
                if (montantxx.Contains('.')) montantxx = montantxx.Replace(".", "");
                if (montantxx.Contains(' ')) montantxx = montantxx.Replace(" ", "");

                // Segment fields in order: type code, amount, payment date as year and day of
                // year, supplier institution, branch and account, zero fillers, the company's
                // short name, then supplier and company names, each cut to 30 characters with É
                // changed to E. These are followed by originator, sequence number, the company's
                // institution, branch and account, and blank and zero fillers. The pad calls never
                // shorten a value.
                fichierGenerer += string.Format("{0}{1}0{2}{3}0{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}0{14}{15}{16}{17}{18}{19}{20}",
                    InstitutionFinanciere.TYPE_OPERATION_PMT_FACTURE,
                    montantxx.PadLeft(10, '0'),
                    DateTime.Now.Date.ToString("yy"),
                    DateTime.Now.Date.DayOfYear.ToString().PadLeft(3, '0'),
                    fourn.InstitutionDD.PadLeft(3, '0'),
                    fourn.SuccursaleDD.PadLeft(5, '0'),
                    fourn.CompteDD.PadRight(12, ' '),
                    "".PadLeft(22, '0'),
                    "".PadLeft(3, '0'),
                    info.NomAbrege.Trim().PadRight(15, ' '),
                    Methodes.TruncateString(fourn.Nom, 30).Replace('É', 'E').PadRight(30, ' '),
                    Methodes.TruncateString(info.Nom, 30).Replace('É', 'E').PadRight(30, ' '),
                    compte.NumeroOrganismeEmetteur.PadLeft(10, '0'),
                    ordreOperation.ToString().PadRight(19, ' '),
                    instFinance.Numero.PadLeft(3, '0'),
                    compte.NumeroSuccursale.Trim().PadLeft(5, '0'),
                    compte.NumeroCompte.Trim().PadRight(12, ' '),
                    "".PadRight(15, ' '),
                    "".PadRight(22, ' '),
                    "".PadRight(2, ' '),
                    "".PadRight(11, '0'));

                totalMontant += montant;
                nbrPmtEsc++;

                ordreOperation++;
                // The counter adds 240 per segment, so 24 + 6 × 240 = 1464, and a C line is closed
                // after six segments; the next invoice opens a new C line with the next record
                // number.
                countFnr += 240;

                if (countFnr == 1464)
                {
                    fichierGenerer += "\r\n";
                    countFnr = 0;
                    nbrOperation++;
                }
            }

            // A partly filled last C line is padded with spaces to 1464, so two invoices leave
            // countFnr at 504 and add 960 spaces. With no invoices, a whole blank line of 1464
            // spaces is written.
            if (countFnr > 0 || lstFacture.Count == 0) fichierGenerer += string.Format("{0}\r\n", "".PadRight(1464 - countFnr, ' '));

            #endregion

            // Counts that last line so the Z record gets the next number; two invoices give A = 1,
            // C = 2, Z = 3.
            if (countFnr > 0 || lstFacture.Count == 0) nbrOperation++;
            // The total is formatted as cents like the amounts, so three invoices give 3.00, then
            // "300", padded to 14 digits.
            var totalMontant2 = totalMontant.ToString("N2", CultureInfo.InvariantCulture.NumberFormat);
            if (totalMontant2.Contains(',')) totalMontant2 = totalMontant2.Replace(",", "");
            if (totalMontant2.Contains('.')) totalMontant2 = totalMontant2.Replace(".", "");
            if (totalMontant2.Contains(' ')) totalMontant2 = totalMontant2.Replace(" ", "");

            // The Z trailer holds the record number, originator and file number, two zero fields,
            // the total and the count of payment segments, four more zero fields and blanks, again
            // 1+9+10+4+14+8+14+8+14+8+14+8+1352 = 1464 characters.
            fichierGenerer += string.Format("Z{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}\r\n",
                nbrOperation.ToString().PadLeft(9, '0'),
                compte.NumeroOrganismeEmetteur.PadLeft(10, '0'),
                compte.NumeroFichierDDFournisseur.Value.ToString().PadLeft(4, '0'),
                "".PadRight(14, '0'),
                "".PadRight(8, '0'),
                totalMontant2.PadLeft(14, '0'),
                nbrPmtEsc.ToString().PadLeft(8, '0'),
                "".PadLeft(14, '0'),
                "".PadLeft(8, '0'),
                "".PadLeft(14, '0'),
                "".PadLeft(8, '0'),
                "".PadLeft(1352, ' '));

            // The folder comes from the saved user setting, not from txtEmplDepotDirect.
            string folder;
            if (string.IsNullOrWhiteSpace(usager.EmplacementFichierDepotDirect))
            {
                folder = Path.GetTempPath();
            }
            else
            {
                folder = usager.EmplacementFichierDepotDirect;
            }

            try
            {
                if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
                // The file is named "test", except for institution number "006", whose name is a
                // fixed prefix plus the first five characters of the originator number. The text
                // is written with Encoding.Default.
                if (instFinance.Numero != "006")
                    File.WriteAllText($"{folder}\\test", fichierGenerer, Encoding.Default);
                else
                {
                    File.WriteAllText($"{folder}\\tt03800{compte.NumeroOrganismeEmetteur.Substring(0, 5)}.txt", fichierGenerer, Encoding.Default);
                }
            }
            catch (Exception ex)
            {
                // Any folder or write error is shown, and the method stops before the success
                // message.
                MessageBox.Show(ex.Message);
                Cursor = Cursors.Default;
                return;
            }

            Cursor = Cursors.Default;

            // The clipboard gets the folder, not the full file path as after a real send.
            Clipboard.SetText(folder);

            string message;
            if (Langue.IsAnglais())
                message =
                    $"Your file has been successfully generated and is accessible from clipboard or this location : {folder}. All you have to do is send it using your financial institution's web portal.";
            else
                message =
                    $"Votre fichier a été généré avec succès et est accessible à partir du presse-papiers ou de cette emplacement : {folder} . Il ne vous reste plus qu'à l'envoyer à l'aide du portail web de votre institution financière.";

            string titre;
            if (Langue.IsAnglais()) titre = "Successful operation";
            else titre = "Opération réussie";
            MessageBox.Show(message, titre);

            if (!string.IsNullOrWhiteSpace(compte.UrlTraitementEnLigne))
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(compte.UsernameDepotDirect))
                        Process.Start(compte.UrlTraitementEnLigne);
                    else
                        Process.Start($"{compte.UrlTraitementEnLigne}?code_usager={compte.UsernameDepotDirect}");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }

    /// <summary>
    /// Commits a checkbox click at once, so CellValuePushed runs on the click instead of when the
    /// cell loses focus.
    /// </summary>
    private void dgvPaiements_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex <= -1 || !(e.RowIndex < lstPaiements.Count))
            return;

        switch (dgvPaiements.Columns[e.ColumnIndex].Name)
        {
            case "ColSelectionner":
                dgvPaiements.EndEdit();
                break;
        }
    }

    /// <summary>
    /// Refills the tray list from the selected printer's paper sources. The list is cleared first
    /// and nothing is selected, so printing uses the printer's default source until a tray is
    /// picked.
    /// </summary>
    private void cmbImprimante_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cmbImprimante.SelectedIndex == -1) return;

        cmbTray.Items.Clear();

        PrinterSettings printerSettings = new();
        printerSettings.PrinterName = (string) cmbImprimante.SelectedItem;

        foreach (PaperSource ps in printerSettings.PaperSources)
        {
            cmbTray.Items.Add(ps.SourceName);
        }
    }

    /// <summary>
    /// Saves the chosen folder for the current user, which the test transmission reads back. The
    /// tooltip lets the full path be read on hover in the read-only box.
    /// </summary>
    private void btnEmplDepotDirect_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog browser = new();

        if (browser.ShowDialog().Equals(DialogResult.Cancel)) return;

        txtEmplDepotDirect.Text = browser.SelectedPath;
        toolTip1.SetToolTip(txtEmplDepotDirect, txtEmplDepotDirect.Text);

        RENSATIX.Entites.Parametre.Comptabilite.Usager usager = new(1, Auth.Usager.Id);
        usager.UpdateEmplacementFichierDepotDirect(txtEmplDepotDirect.Text);
    }

    /// <summary>
    /// Marks the selected payments with the same UpdateImprimerEnvoyer update that a send or print
    /// uses, but without producing a file or cheque. All updates share one open connection, and the
    /// list is then reloaded from the database.
    /// </summary>
    private void qitmRetirer_MenuItemActivated(object sender, QMenuEventArgs e)
    {
        if (lstPaiements.Count(p => p.Selectionner) <= 0)
        {
            string str;
            if (Langue.IsAnglais()) str = "You must select at least one payment";
            else str = "Vous devez sélectionner au moins un paiement";
            MessageBox.Show(str, "Attention");
            return;
        }

        string question;
        if (Langue.IsAnglais())
            question = "Do you want to remove the selected payments from the list? This action does not delete payments.";
        else question = "Désirez-vous retirer de la liste les paiements sélectionnés ? Cette action ne supprime pas les paiements.";

        if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            return;

        Cursor = Cursors.AppStarting;

        using (Connexion conn = new(true))
        {
            conn.MySqlCommande.Connection.Open();

            foreach (Fournisseur.Paiement pmt in lstPaiements.FindAll(p => p.Selectionner))
            {
                pmt.UpdateImprimerEnvoyer(conn.MySqlCommande);
            }

            conn.MySqlCommande.Connection.Close();
        }

        RemplirTbl(true);
    }

    #endregion

    /// <summary>
    /// Releases the designer components, such as the tool items, image list and tooltip, then lets
    /// the base form dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDepotsDirectsEtCheques));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDepotDirect = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimerCheque = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnRechercherCompteBancaire = new System.Windows.Forms.Button();
            this.txtBanque = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblModePaiement = new System.Windows.Forms.Label();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmOperationsSpeciales = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmTestTransmission = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmArchive = new Qios.DevSuite.Components.QToolItem(this.components);
            this.cmbPayable = new System.Windows.Forms.ComboBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.txtPaiement = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtMontant = new System.Windows.Forms.TextBox();
            this.txtEscompte = new System.Windows.Forms.TextBox();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbImprimante = new System.Windows.Forms.ComboBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtCheque = new System.Windows.Forms.TextBox();
            this.cmbTray = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtEmplDepotDirect = new System.Windows.Forms.TextBox();
            this.btnEmplDepotDirect = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.qitmRetirer = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.lblUrl = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblNoEmetteur = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblNoFichier = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblCompte = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSuccursale = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblCentreTraitement = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblInstitution = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.chkModePaiement = new RENSATIX.CustomCtrl.CustomSwitch();
            this.dgvPaiements = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColOrdre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNbrePage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPayable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCheque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMontant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscompte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDevise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.customPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(994, 28);
            this.qRibbonCaption1.TabIndex = 47;
            this.qRibbonCaption1.Text = "Dépôts directs && Chèques";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QMenuItemPosition.First;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(288, 30);
            this.qToolBar1.TabIndex = 54;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QToolItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmDepotDirect,
            this.qitmImprimerCheque});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmDepotDirect
            // 
            this.qitmDepotDirect.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDepotDirect.Icon")));
            this.qitmDepotDirect.Title = "Envoyer";
            this.qitmDepotDirect.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDepotDirect_MenuItemActivated);
            // 
            // qitmImprimerCheque
            // 
            this.qitmImprimerCheque.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimerCheque.Icon")));
            this.qitmImprimerCheque.Title = "Imprimer chèque";
            this.qitmImprimerCheque.Visible = false;
            this.qitmImprimerCheque.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimerCheque_MenuItemActivated);
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.SystemColors.Control;
            this.lblDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescription.Location = new System.Drawing.Point(119, 100);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(200, 21);
            this.lblDescription.TabIndex = 69;
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteBancaire
            // 
            this.btnRechercherCompteBancaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteBancaire.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteBancaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteBancaire.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteBancaire.Location = new System.Drawing.Point(296, 74);
            this.btnRechercherCompteBancaire.Name = "btnRechercherCompteBancaire";
            this.btnRechercherCompteBancaire.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherCompteBancaire.TabIndex = 68;
            this.btnRechercherCompteBancaire.TabStop = false;
            this.btnRechercherCompteBancaire.UseVisualStyleBackColor = true;
            this.btnRechercherCompteBancaire.Click += new System.EventHandler(this.btnRechercherCompteBancaire_Click);
            // 
            // txtBanque
            // 
            this.txtBanque.Location = new System.Drawing.Point(119, 76);
            this.txtBanque.Name = "txtBanque";
            this.txtBanque.Size = new System.Drawing.Size(171, 21);
            this.txtBanque.TabIndex = 0;
            this.txtBanque.TextChanged += new System.EventHandler(this.txtBanque_TextChanged);
            this.txtBanque.Validating += new System.ComponentModel.CancelEventHandler(this.txtBanque_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 15);
            this.label3.TabIndex = 67;
            this.label3.Text = "Banque";
            // 
            // lblModePaiement
            // 
            this.lblModePaiement.AutoSize = true;
            this.lblModePaiement.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModePaiement.Location = new System.Drawing.Point(585, 33);
            this.lblModePaiement.Name = "lblModePaiement";
            this.lblModePaiement.Size = new System.Drawing.Size(116, 25);
            this.lblModePaiement.TabIndex = 72;
            this.lblModePaiement.Text = "Dépôt direct";
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Configuration.ExpandOnItemClick = true;
            this.qToolBar2.Location = new System.Drawing.Point(726, 28);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = Qios.DevSuite.Components.QMenuItemPosition.First;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(239, 30);
            this.qToolBar2.TabIndex = 319;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QToolItem[] {
            this.qitmOperationsSpeciales,
            this.qitmArchive});
            // 
            // qitmOperationsSpeciales
            // 
            this.qitmOperationsSpeciales.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmOperationsSpeciales.Icon")));
            this.qitmOperationsSpeciales.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmTestTransmission,
            this.qitmRetirer});
            this.qitmOperationsSpeciales.Title = "Opérations spéciales";
            // 
            // qitmTestTransmission
            // 
            this.qitmTestTransmission.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTestTransmission.Icon")));
            this.qitmTestTransmission.Title = "Test de transmission";
            this.qitmTestTransmission.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmTestTransmission_MenuItemActivated);
            // 
            // qitmArchive
            // 
            this.qitmArchive.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmArchive.Icon")));
            this.qitmArchive.Title = "Archive";
            this.qitmArchive.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmArchive_MenuItemActivated);
            // 
            // cmbPayable
            // 
            this.cmbPayable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayable.FormattingEnabled = true;
            this.cmbPayable.Location = new System.Drawing.Point(74, 257);
            this.cmbPayable.Name = "cmbPayable";
            this.cmbPayable.Size = new System.Drawing.Size(97, 23);
            this.cmbPayable.TabIndex = 2;
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(174, 257);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(78, 23);
            this.cmbType.TabIndex = 3;
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.Location = new System.Drawing.Point(253, 257);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(85, 21);
            this.txtFournisseur.TabIndex = 4;
            // 
            // txtPaiement
            // 
            this.txtPaiement.Location = new System.Drawing.Point(339, 257);
            this.txtPaiement.Name = "txtPaiement";
            this.txtPaiement.Size = new System.Drawing.Size(68, 21);
            this.txtPaiement.TabIndex = 5;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(480, 257);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(78, 21);
            this.txtDate.TabIndex = 7;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(560, 257);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(82, 21);
            this.txtDescription.TabIndex = 8;
            // 
            // txtMontant
            // 
            this.txtMontant.Location = new System.Drawing.Point(644, 257);
            this.txtMontant.Name = "txtMontant";
            this.txtMontant.Size = new System.Drawing.Size(88, 21);
            this.txtMontant.TabIndex = 9;
            this.txtMontant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtEscompte
            // 
            this.txtEscompte.Location = new System.Drawing.Point(734, 257);
            this.txtEscompte.Name = "txtEscompte";
            this.txtEscompte.Size = new System.Drawing.Size(68, 21);
            this.txtEscompte.TabIndex = 10;
            this.txtEscompte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtUsager
            // 
            this.txtUsager.Location = new System.Drawing.Point(854, 257);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(101, 21);
            this.txtUsager.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(488, 244);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 320;
            this.label1.Text = "(AAAAMMJJ)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 15);
            this.label4.TabIndex = 321;
            this.label4.Text = "Imprimante";
            this.label4.Visible = false;
            // 
            // cmbImprimante
            // 
            this.cmbImprimante.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImprimante.FormattingEnabled = true;
            this.cmbImprimante.Location = new System.Drawing.Point(88, 76);
            this.cmbImprimante.Name = "cmbImprimante";
            this.cmbImprimante.Size = new System.Drawing.Size(200, 23);
            this.cmbImprimante.TabIndex = 1;
            this.cmbImprimante.Visible = false;
            this.cmbImprimante.SelectedIndexChanged += new System.EventHandler(this.cmbImprimante_SelectedIndexChanged);
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(292, 33);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(0, 20);
            this.lblTotal.TabIndex = 322;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCheque
            // 
            this.txtCheque.Location = new System.Drawing.Point(410, 257);
            this.txtCheque.Name = "txtCheque";
            this.txtCheque.Size = new System.Drawing.Size(68, 21);
            this.txtCheque.TabIndex = 6;
            // 
            // cmbTray
            // 
            this.cmbTray.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTray.FormattingEnabled = true;
            this.cmbTray.Location = new System.Drawing.Point(88, 105);
            this.cmbTray.Name = "cmbTray";
            this.cmbTray.Size = new System.Drawing.Size(200, 23);
            this.cmbTray.TabIndex = 323;
            this.cmbTray.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 108);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 15);
            this.label6.TabIndex = 324;
            this.label6.Text = "Bac";
            this.label6.Visible = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 131);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 36);
            this.label8.TabIndex = 325;
            this.label8.Text = "Emplacement du fichier généré";
            // 
            // txtEmplDepotDirect
            // 
            this.txtEmplDepotDirect.Location = new System.Drawing.Point(119, 138);
            this.txtEmplDepotDirect.Name = "txtEmplDepotDirect";
            this.txtEmplDepotDirect.ReadOnly = true;
            this.txtEmplDepotDirect.Size = new System.Drawing.Size(336, 21);
            this.txtEmplDepotDirect.TabIndex = 326;
            // 
            // btnEmplDepotDirect
            // 
            this.btnEmplDepotDirect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEmplDepotDirect.FlatAppearance.BorderSize = 0;
            this.btnEmplDepotDirect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEmplDepotDirect.Image = global::RENSATIX.Properties.Resources.folder_search;
            this.btnEmplDepotDirect.Location = new System.Drawing.Point(461, 137);
            this.btnEmplDepotDirect.Name = "btnEmplDepotDirect";
            this.btnEmplDepotDirect.Size = new System.Drawing.Size(23, 23);
            this.btnEmplDepotDirect.TabIndex = 327;
            this.btnEmplDepotDirect.TabStop = false;
            this.btnEmplDepotDirect.UseVisualStyleBackColor = true;
            this.btnEmplDepotDirect.Click += new System.EventHandler(this.btnEmplDepotDirect_Click);
            // 
            // qitmRetirer
            // 
            this.qitmRetirer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRetirer.Icon")));
            this.qitmRetirer.Title = "Retirer de la liste";
            this.qitmRetirer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRetirer_MenuItemActivated);
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.lblUrl);
            this.customPanel1.Controls.Add(this.label12);
            this.customPanel1.Controls.Add(this.lblNoEmetteur);
            this.customPanel1.Controls.Add(this.label10);
            this.customPanel1.Controls.Add(this.lblUsername);
            this.customPanel1.Controls.Add(this.lblNoFichier);
            this.customPanel1.Controls.Add(this.label7);
            this.customPanel1.Controls.Add(this.lblCompte);
            this.customPanel1.Controls.Add(this.label2);
            this.customPanel1.Controls.Add(this.lblSuccursale);
            this.customPanel1.Controls.Add(this.label5);
            this.customPanel1.Controls.Add(this.label16);
            this.customPanel1.Controls.Add(this.lblCentreTraitement);
            this.customPanel1.Controls.Add(this.label15);
            this.customPanel1.Controls.Add(this.lblInstitution);
            this.customPanel1.Controls.Add(this.label14);
            this.customPanel1.Location = new System.Drawing.Point(492, 67);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(463, 139);
            this.customPanel1.TabIndex = 73;
            this.customPanel1.Visible = false;
            // 
            // lblUrl
            // 
            this.lblUrl.Location = new System.Drawing.Point(204, 104);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(256, 15);
            this.lblUrl.TabIndex = 63;
            this.lblUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(27, 104);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(171, 15);
            this.label12.TabIndex = 62;
            this.label12.Text = "Url du traitement en ligne";
            // 
            // lblNoEmetteur
            // 
            this.lblNoEmetteur.Location = new System.Drawing.Point(219, 89);
            this.lblNoEmetteur.Name = "lblNoEmetteur";
            this.lblNoEmetteur.Size = new System.Drawing.Size(241, 15);
            this.lblNoEmetteur.TabIndex = 61;
            this.lblNoEmetteur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(27, 89);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(186, 15);
            this.label10.TabIndex = 60;
            this.label10.Text = "No de l\'organisme émetteur";
            // 
            // lblUsername
            // 
            this.lblUsername.Location = new System.Drawing.Point(150, 119);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(310, 15);
            this.lblUsername.TabIndex = 59;
            this.lblUsername.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNoFichier
            // 
            this.lblNoFichier.Location = new System.Drawing.Point(122, 74);
            this.lblNoFichier.Name = "lblNoFichier";
            this.lblNoFichier.Size = new System.Drawing.Size(338, 15);
            this.lblNoFichier.TabIndex = 58;
            this.lblNoFichier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(27, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 15);
            this.label7.TabIndex = 57;
            this.label7.Text = "No de fichier";
            // 
            // lblCompte
            // 
            this.lblCompte.Location = new System.Drawing.Point(89, 59);
            this.lblCompte.Name = "lblCompte";
            this.lblCompte.Size = new System.Drawing.Size(371, 15);
            this.lblCompte.TabIndex = 56;
            this.lblCompte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(27, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 15);
            this.label2.TabIndex = 55;
            this.label2.Text = "Compte";
            // 
            // lblSuccursale
            // 
            this.lblSuccursale.Location = new System.Drawing.Point(111, 44);
            this.lblSuccursale.Name = "lblSuccursale";
            this.lblSuccursale.Size = new System.Drawing.Size(349, 15);
            this.lblSuccursale.TabIndex = 54;
            this.lblSuccursale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(27, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 15);
            this.label5.TabIndex = 53;
            this.label5.Text = "Succursale";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(27, 119);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(117, 15);
            this.label16.TabIndex = 51;
            this.label16.Text = "Nom d\'utilisateur";
            // 
            // lblCentreTraitement
            // 
            this.lblCentreTraitement.Location = new System.Drawing.Point(171, 29);
            this.lblCentreTraitement.Name = "lblCentreTraitement";
            this.lblCentreTraitement.Size = new System.Drawing.Size(289, 15);
            this.lblCentreTraitement.TabIndex = 50;
            this.lblCentreTraitement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(27, 29);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(138, 15);
            this.label15.TabIndex = 49;
            this.label15.Text = "Centre de traitement";
            // 
            // lblInstitution
            // 
            this.lblInstitution.Location = new System.Drawing.Point(171, 14);
            this.lblInstitution.Name = "lblInstitution";
            this.lblInstitution.Size = new System.Drawing.Size(289, 15);
            this.lblInstitution.TabIndex = 48;
            this.lblInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(27, 14);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(138, 15);
            this.label14.TabIndex = 47;
            this.label14.Text = "Institution financière";
            // 
            // chkModePaiement
            // 
            this.chkModePaiement.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkModePaiement.AutoSize = true;
            this.chkModePaiement.BackColor = System.Drawing.Color.Transparent;
            this.chkModePaiement.FlatAppearance.BorderColor = System.Drawing.Color.RoyalBlue;
            this.chkModePaiement.FlatAppearance.BorderSize = 2;
            this.chkModePaiement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkModePaiement.Location = new System.Drawing.Point(520, 33);
            this.chkModePaiement.Name = "chkModePaiement";
            this.chkModePaiement.Padding = new System.Windows.Forms.Padding(6);
            this.chkModePaiement.Size = new System.Drawing.Size(100, 25);
            this.chkModePaiement.TabIndex = 71;
            this.chkModePaiement.TabStop = false;
            this.chkModePaiement.Text = "customSwitch1";
            this.chkModePaiement.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkModePaiement.UseVisualStyleBackColor = false;
            this.chkModePaiement.CheckedChanged += new System.EventHandler(this.chkModePaiement_CheckedChanged);
            // 
            // dgvPaiements
            // 
            this.dgvPaiements.AllowUserToAddRows = false;
            this.dgvPaiements.AllowUserToDeleteRows = false;
            this.dgvPaiements.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPaiements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPaiements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPaiements.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPaiements.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPaiements.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPaiements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaiements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColOrdre,
            this.ColNbrePage,
            this.ColPayable,
            this.ColTypePaiement,
            this.ColFournisseur,
            this.ColPaiement,
            this.ColCheque,
            this.ColDate,
            this.ColDescription,
            this.ColMontant,
            this.ColEscompte,
            this.ColDevise,
            this.ColUsager,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPaiements.EnableHeadersVisualStyles = false;
            this.dgvPaiements.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.Location = new System.Drawing.Point(15, 282);
            this.dgvPaiements.MultiSelect = false;
            this.dgvPaiements.Name = "dgvPaiements";
            this.dgvPaiements.RowHeadersVisible = false;
            this.dgvPaiements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPaiements.Size = new System.Drawing.Size(970, 440);
            this.dgvPaiements.TabIndex = 70;
            this.dgvPaiements.TabStop = false;
            this.dgvPaiements.VirtualMode = true;
            this.dgvPaiements.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPaiements_CellClick);
            this.dgvPaiements.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPaiements_CellContentClick);
            this.dgvPaiements.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvPaiements_CellPainting);
            this.dgvPaiements.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValueNeeded);
            this.dgvPaiements.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValuePushed);
            this.dgvPaiements.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPaiements_ColumnHeaderMouseClick);
            this.dgvPaiements.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPaiements_ColumnHeaderMouseDoubleClick);
            this.dgvPaiements.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvPaiements_DataError);
            // 
            // ColOrdre
            // 
            this.ColOrdre.HeaderText = "Ordre";
            this.ColOrdre.Name = "ColOrdre";
            this.ColOrdre.ReadOnly = true;
            this.ColOrdre.Width = 30;
            // 
            // ColNbrePage
            // 
            this.ColNbrePage.HeaderText = "Nbre. page";
            this.ColNbrePage.Name = "ColNbrePage";
            this.ColNbrePage.ReadOnly = true;
            this.ColNbrePage.Width = 30;
            // 
            // ColPayable
            // 
            this.ColPayable.HeaderText = "Payable";
            this.ColPayable.Name = "ColPayable";
            this.ColPayable.ReadOnly = true;
            // 
            // ColTypePaiement
            // 
            this.ColTypePaiement.HeaderText = "Type";
            this.ColTypePaiement.Name = "ColTypePaiement";
            this.ColTypePaiement.ReadOnly = true;
            this.ColTypePaiement.Width = 80;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColFournisseur.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColFournisseur.HeaderText = "Fournisseur";
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            // 
            // ColPaiement
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColPaiement.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColPaiement.HeaderText = "Paiement";
            this.ColPaiement.Name = "ColPaiement";
            this.ColPaiement.ReadOnly = true;
            this.ColPaiement.Width = 70;
            // 
            // ColCheque
            // 
            this.ColCheque.HeaderText = "Chèque";
            this.ColCheque.Name = "ColCheque";
            this.ColCheque.ReadOnly = true;
            this.ColCheque.Width = 70;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 80;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColMontant
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMontant.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColMontant.HeaderText = "Montant";
            this.ColMontant.Name = "ColMontant";
            this.ColMontant.ReadOnly = true;
            this.ColMontant.Width = 90;
            // 
            // ColEscompte
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEscompte.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColEscompte.HeaderText = "Escompte";
            this.ColEscompte.Name = "ColEscompte";
            this.ColEscompte.ReadOnly = true;
            this.ColEscompte.Width = 70;
            // 
            // ColDevise
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDevise.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColDevise.HeaderText = "Devise";
            this.ColDevise.Name = "ColDevise";
            this.ColDevise.ReadOnly = true;
            this.ColDevise.Width = 50;
            // 
            // ColUsager
            // 
            this.ColUsager.HeaderText = "Usager";
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmDepotsDirectsEtCheques
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 734);
            this.Controls.Add(this.btnEmplDepotDirect);
            this.Controls.Add(this.txtEmplDepotDirect);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbTray);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtCheque);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.cmbImprimante);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.txtEscompte);
            this.Controls.Add(this.txtMontant);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtPaiement);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.cmbPayable);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.lblModePaiement);
            this.Controls.Add(this.chkModePaiement);
            this.Controls.Add(this.dgvPaiements);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnRechercherCompteBancaire);
            this.Controls.Add(this.txtBanque);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDepotsDirectsEtCheques";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dépôts directs && Chèques";
            this.Shown += new System.EventHandler(this.frmDepotsDirectsEtCheques_Shown);
            this.SizeChanged += new System.EventHandler(this.frmDepotsDirectsEtCheques_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    #endregion
}
