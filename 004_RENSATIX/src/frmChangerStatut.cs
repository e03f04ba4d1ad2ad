/*
 * Lets the user change the status of a schedule booking or of a delivery still waiting to go out,
 * in one of two modes set by whichever constructor runs. Each constructor builds the controls,
 * stores the mode in appelePar, applies English texts and calls Chargement, which fills the status
 * list and hooks StatutSelectedIndexChanged. Changing the status resizes the window, enables tabs
 * and swaps message texts, while the two date pickers check delivery and installation dates
 * against each other. The confirm toolbar item writes the result: in agenda mode it updates or
 * postpones the occurrence, and in delivery mode it sends postponement notifications and calls
 * Livraisons.UpdateStatutEtDate, then closes the form. The delivery-line grid runs in virtual mode
 * over lstLivNonExp, and its CellValuePushed handler keeps each line's actual quantity and check
 * box in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using RENSATIX.Entites;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public class frmChangerStatut : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Which entry point opened the form. The constructor sets it once, and the loading,
        /// status-change, date-check and confirm handlers branch on it, so a new mode needs a
        /// branch in each of them.
        /// </summary>
        public enum AppelePar
        {
            agenda,
            livraisonNonSorti

        }

        /// <summary>
        /// Occurrence edited in agenda mode. Only the agenda constructor assigns it, so in delivery
        /// mode it stays null and only the agenda branches read it.
        /// </summary>
        InstallationOccurence occurence;
        AppelePar appelePar;
        /// <summary>
        /// Delivery-mode identifiers from the second constructor. They stay 0 in agenda mode and
        /// are forwarded unchanged to Livraisons.UpdateStatutEtDate on confirm.
        /// </summary>
        int idLivraison;
        int idOccurence;
        int idOccurenceLivraison;
        /// <summary>
        /// Backing store for the virtual-mode grid dgvLigneLivraison: a grid row index is used
        /// directly as an index into this list by CellValueNeeded and CellValuePushed. Confirming
        /// status 7 or 8 requires at least one entry with Selectionner set.
        /// </summary>
        List<VmLivNonExpedie> lstLivNonExp = new List<VmLivNonExpedie>();
        /// <summary>
        /// Numero of the status selected when the form opened in delivery mode, captured before the
        /// change handler is attached.
        /// </summary>
        int numeroStatutPrecedent;

        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private ComboBox cmbStatut;
        private Label label1;
        private Label label2;
        private ControlesRensatix.ChoixDate dtpDateDeReport;
        private Button btnEnregistrer;
        private ComboBox cmbLoc;
        private Label label3;
        private Qios.DevSuite.Components.QToolItem qitmEtiquette;
        private DataGridView dgvLigneLivraison;
        private Label lblMsgPExp;
        private DataGridViewTextBoxColumn ColLigne;
        private DataGridViewTextBoxColumn ColProduit;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColQteLivreParVendeur;
        private DataGridViewTextBoxColumn ColQteExp;
        private DataGridViewCheckBoxColumn ColSelectionner;
        private ControlesRensatix.ChoixDate dtpDateIns;
        private Label label4;
        private Label label5;
        private Label label6;
        private Qios.DevSuite.Components.QToolItem qitmNotifDeSuivi;
        private TabControl tabControl1;
        private TabPage tabProduitsPExp;
        private TabPage tabEmplCommandePrep;
        private DataGridView dgvEmplProduit;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn ColEmpl;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewImageColumn ColSupprimer;
        private Button btnSelectAll;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private Qios.DevSuite.Components.QToolItem qitmParamImprimante;
        private CheckBox chkAffProdExp;
        /// <summary>
        /// Designer container for the toolbar items. Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region agenda
        /// <summary>
        /// Agenda entry point. occ must not be null, because Chargement selects occ.Statut in the
        /// combo. The 0 passed to Chargement is ignored in this mode.
        /// </summary>
        public frmChangerStatut(InstallationOccurence occ)
        {
            InitializeComponent();
            this.occurence = occ;
            appelePar = AppelePar.agenda;
            ChargerTraduction();
            Chargement(0);
        }
        #endregion

        #region livraisonNonSorti
        /// <summary>
        /// Delivery entry point. statut is matched against the Id values of the status list, not
        /// their Numero. idOcc and idOccLiv are passed on untouched to
        /// Livraisons.UpdateStatutEtDate when the user confirms.
        /// </summary>
        public frmChangerStatut(int idLiv, int statut, int idOcc, int idOccLiv)
        {
            InitializeComponent();
            idLivraison = idLiv;
            idOccurence = idOcc;
            idOccurenceLivraison = idOccLiv;
            appelePar = AppelePar.livraisonNonSorti;
            ChargerTraduction();
            Chargement(statut);
        }
        #endregion

        /// <summary>
        /// Both pickers default to today, then the mode branch may overwrite them with stored dates
        /// and fills the status combo. The statut argument is used only in delivery mode.
        /// </summary>
        private void Chargement(int statut)
        {
            dtpDateDeReport.Date = DateTime.Now;
            dtpDateIns.Date = DateTime.Now;
            // Agenda mode: the full installation status list, minus the filtered numbers, with the
            // current occurrence status selected.
            if (appelePar == AppelePar.agenda)
            {
                var lst = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetlstEntiteInstallation();
                // In agenda mode the statuses numbered 7 and 8 are taken out of this list. Number 5
                // (cancel) and number 6 (postpone) are still handled in the confirm handler
                // through their Numero, so that handler's branches must stay aligned with this
                // filter.
                lst.RemoveAll(s => s.Numero >= 7 && s.Numero <= 8);
                if (Langue.IsAnglais())
                    cmbStatut.DisplayMember = "DescriptionAn";
                else
                    cmbStatut.DisplayMember = "DescriptionFr";
                cmbStatut.ValueMember = "Id";
                cmbStatut.DataSource = lst;
                // The handler is attached before SelectedValue is set. When the stored status is
                // not the item bound first, this raises the handler and shows or hides the
                // postpone date for that status.
                cmbStatut.SelectedIndexChanged += StatutSelectedIndexChanged;
                cmbStatut.SelectedValue = occurence.Statut;
                // Compact height: only the status row and, for status 6, the postpone date are
                // meant to show, and the tab area lies below the visible part.
                Size = new Size(320, 140);
                qitmParamImprimante.Visible = false;
                if (Langue.IsAnglais())
                    label5.Text = "Confirm status";
                else
                    label5.Text = "Confirmer le statut";
            }
            else if (appelePar == AppelePar.livraisonNonSorti)
            {
                qitmEtiquette.Visible = true;
                label2.Visible = true;
                dtpDateDeReport.Visible = true;
                qitmNotifDeSuivi.Visible = true;

                cmbLoc.DisplayMember = "Nom";
                cmbLoc.ValueMember = "Id";
                // Location choices are limited to the floor locations of the user's current branch
                // (Auth.IdSuccursale).
                cmbLoc.DataSource = Localisation.GetListeLocalisationsPlancher(Auth.IdSuccursale);

                var liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                // Ordinary delivery: only one date is edited, dtpDateDeReport, preset to the
                // delivery's own date.
                if (liv.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    if (Langue.IsAnglais())
                        label2.Text = "Postpone";
                    else
                        label2.Text = "Reporter au";
                    dtpDateDeReport.Date = liv.Date;
                }
                else
                {
                    if (Langue.IsAnglais())
                    {
                        label2.Text = "Postpone this delivery";
                        label4.Text = "Postpone this installation";
                    }
                    else
                    {
                        label2.Text = "Reporter cette livraison";
                        label4.Text = "Reporter cette installation";
                    }
                    // If no occurrence is found, the picker keeps today's date set at the top of
                    // Chargement.
                    var occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurenceLivraison);
                    if (occ != null)
                        dtpDateDeReport.Date = occ.Date;
                    dtpDateIns.Date = liv.Date;
                    dtpDateIns.Visible = true;
                    label4.Visible = true;
                }

                if (Langue.IsAnglais())
                    cmbStatut.DisplayMember = "DescriptionAn";
                else
                    cmbStatut.DisplayMember = "DescriptionFr";
                cmbStatut.ValueMember = "Id";
                // Delivery mode uses its own status list. The handler is attached after the
                // initial selection, so loading shows no reminder box and no resize.
                // frmChangerStatut_Shown lays the form out for the starting status instead.
                cmbStatut.DataSource = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetlstEntiteInstallationPourLivNonSorti();
                cmbStatut.SelectedValue = statut;
                // The cast and .Numero only work when statut matches an Id in the list, so that
                // SelectedItem is a TypeEntite.
                numeroStatutPrecedent = ((TypeEntite)cmbStatut.SelectedItem).Numero;
                cmbStatut.SelectedIndexChanged += StatutSelectedIndexChanged;
            }

            var ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { cmbStatut, dtpDateDeReport.txtDate, cmbLoc });
        }

        /// <summary>
        /// Saves a copy of the edited occurrence with only the date replaced, under the same
        /// assignment, and returns the new id from Ajouter. The postpone path calls it before
        /// changing occurence.Statut, so the copy keeps the status the booking had before it was
        /// postponed. For delivery assignments the occurrences of the new date are reordered
        /// afterwards.
        /// </summary>
        private int EnregistrerOccurence(DateTime date, InstallationAssignation ass, SuiviHoraire.Provenance prov)
        {
            InstallationOccurence occ = new InstallationOccurence();
            occ.Commentaire = occurence.Commentaire;
            occ.Date = date;
            occ.IdAssignation = occurence.IdAssignation;
            occ.Statut = occurence.Statut;
            occ.IdFournService = occurence.IdFournService;
            occ.ModeLivraison = occurence.ModeLivraison;
            occ.TempsReserve = occurence.TempsReserve;

            SuiviHoraire sh = new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, ass.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(ass.NoClient), ass.IdUsagerVendeur, occ.IdFournService, occ.Statut, occ.Date, ass.TypeDAssignation, ass.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, prov);

            var id = occ.Ajouter(occurence.IdAssignation);

            if (ass.TypeDAssignation == InstallationAssignation.Type.livraison)
                Methodes.OrdonnerOccurenceLivraison(date);

            return id;
        }

        /// <summary>
        /// Only English texts are set here, because the French texts are the designer defaults. The
        /// grid column indexes 0–4 follow the order in which InitializeComponent adds the columns.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Change status";
                label1.Text = "Status";
                label2.Text = "Postpone date";
                label5.Text = "Confirm status and date of delivery/installation";
                label6.Text = "Confirm the location of the prepared order";
                btnEnregistrer.Text = "Confirm";
                tabEmplCommandePrep.Text = "Location of the prepared order";
                qitmQuitter.Title = "Cancel";
                label3.Text = "Location";
                qitmEtiquette.Title = "Tag";
                lblMsgPExp.Text = "Please select deliveries that are not or that are partially shipped and a notification will be sent to the salesperson";
                qitmNotifDeSuivi.Title = "Send a follow-up notification to the salesperson";
                dgvLigneLivraison.Columns[0].HeaderText = "Line";
                dgvLigneLivraison.Columns[1].HeaderText = "Product/Stock";
                dgvLigneLivraison.Columns[2].HeaderText = "Description";
                dgvLigneLivraison.Columns[3].HeaderText = "Qty shipped by the salesperson";
                dgvLigneLivraison.Columns[4].HeaderText = "Actual qte shipped";
                dgvEmplProduit.Columns[0].HeaderText = "Line";
                dgvEmplProduit.Columns[1].HeaderText = "Product/Stock";
                dgvEmplProduit.Columns[2].HeaderText = "Description";
                dgvEmplProduit.Columns[3].HeaderText = "Location";
                qitmConfirmer.Title = "Confirm";
                qitmParamImprimante.Title = "Printing settings";
            }
        }

        /// <summary>
        /// Looks up the Numero of the selected Id and rearranges the form for it. In delivery mode,
        /// numbers 2, 3 and 7/8 have their own layouts, and any other number falls into the
        /// catch-all branch that disables the tabs. In agenda mode, only number 6 shows the
        /// postpone date. The grids are emptied at the end in every case.
        /// </summary>
        private void StatutSelectedIndexChanged(object sender, EventArgs e)
        {
            ((Control)lblMsgPExp).Visible = false;
            var numero = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetNumeroParId(Convert.ToInt32(cmbStatut.SelectedValue));
            // Status numbers 4 and 7 in delivery mode show a reminder, but only when a "delivery
            // modified" notification already exists for this delivery's number.
            if (appelePar == AppelePar.livraisonNonSorti && (numero == 4 || numero == 7))
            {
                var idsNotif = Singleton.GetInstance.GetDatabase.GetNotification.ExistParNumReferenceEtTypeNotif(Livraisons.GetNumeroParLivraison(idLivraison), Notification.TypeNotification.livraisonModifier);
                if (idsNotif)
                {
                    string message;
                    string titre;
                    if (Langue.IsAnglais())
                    {
                        titre = "Reminder";
                        message = "Make sure you have considered the changes";
                    }
                    else
                    {
                        titre = "Rappel";
                        message = "Assurez vous d'avoir tenu compte des modifications";
                    }
                    // The box appears only while this form is the application's active form.
                    if (ActiveForm == this)
                        MessageBox.Show(message, titre);
                }
            }
            // Number 2 keeps the 140-pixel height, so the tab area stays off screen. Number 3
            // opens the prepared-order location tab at the full 603 height.
            if (appelePar == AppelePar.livraisonNonSorti && numero == 2)
                Size = new Size(1021, 140);
            else if (appelePar == AppelePar.livraisonNonSorti && numero == 3)
            {
                tabControl1.Enabled = true;
                tabControl1.SelectedTab = tabEmplCommandePrep;
                Size = new Size(1021, 603);
            }
            else if (appelePar == AppelePar.livraisonNonSorti && (numero == 7 || numero == 8))
            {
                ((Control)lblMsgPExp).Visible = true;
                tabControl1.Enabled = true;
                tabControl1.SelectedTab = tabProduitsPExp;
                Size = new Size(1021, 603);
                if (numero == 7)
                {
                    if (Langue.IsAnglais())
                    {
                        lblMsgPExp.Text = "Please select products that are not or that are partially shipped and a notification will be sent to the salesperson";
                        tabProduitsPExp.Text = "Partially shipped delivery";
                        dgvLigneLivraison.Columns[4].HeaderText = "Actual qty shipped";
                    }
                    else
                    {
                        lblMsgPExp.Text = "Veuillez sélectionner les produits aucunement ou partiellement expédiés et une notification sera envoyée au vendeur";
                        tabProduitsPExp.Text = "Livraison partiellement expédiée";
                        dgvLigneLivraison.Columns[4].HeaderText = "Qté réelle exp.";
                    }
                }
                else if (numero == 8)
                {
                    if (Langue.IsAnglais())
                    {
                        lblMsgPExp.Text = "Please select and confirm the products quantity that have not been prepared. Example: Backorder, product not arrived yet etc.";
                        tabProduitsPExp.Text = "Partially prepared delivery";
                        dgvLigneLivraison.Columns[4].HeaderText = "Actual qty prep.";
                    }
                    else
                    {
                        lblMsgPExp.Text = "Veuillez sélectionner et confirmer la quantité des produits qui n'ont pas été préparé. Exemple : Produit bo, produit non arrivé etc.";
                        tabProduitsPExp.Text = "Livraison partiellement préparée";
                        dgvLigneLivraison.Columns[4].HeaderText = "Qté réelle prép.";
                    }
                }
            }
            else if (appelePar == AppelePar.livraisonNonSorti)
            {
                tabControl1.Enabled = false;
                Size = new Size(1021, 603);
            }
            else if (appelePar == AppelePar.agenda && numero == 6)
            {
                label2.Visible = true;
                dtpDateDeReport.Visible = true;
            }
            else if (appelePar == AppelePar.agenda)
            {
                label2.Visible = false;
                dtpDateDeReport.Visible = false;
            }
            RemplirTbl();
        }

        /// <summary>
        /// Clears the rows of both grids. It runs after each status change, when the form is shown
        /// and when chkAffProdExp is toggled.
        /// </summary>
        void RemplirTbl()
        {
            dgvEmplProduit.Rows.Clear();
            dgvLigneLivraison.Rows.Clear();
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lays the form out for the status it opened with, because in delivery mode the change
        /// handler was attached after that selection and has not run for it. Unlike that handler,
        /// it shows chkAffProdExp for number 7. It only resizes for number 2, leaving the
        /// designer's 1015×597 client size otherwise.
        /// </summary>
        private void frmChangerStatut_Shown(object sender, EventArgs e)
        {
            if (appelePar == AppelePar.livraisonNonSorti)
            {
                TypeEntite statutPrecedent = (TypeEntite)cmbStatut.SelectedItem;
                if (statutPrecedent.Numero == 2)
                    Size = new Size(1021, 140);
                else if (statutPrecedent.Numero == 3)
                    tabControl1.SelectedTab = tabEmplCommandePrep;
                else if (statutPrecedent.Numero == 4)
                    tabControl1.Enabled = false;
                else if (statutPrecedent.Numero == 7)
                {
                    chkAffProdExp.Visible = true;
                    lblMsgPExp.Visible = true;
                    if (Langue.IsAnglais())
                    {
                        lblMsgPExp.Text = "Please select products that are not or that are partially shipped and a notification will be sent to the salesperson";
                        tabProduitsPExp.Text = "Partially shipped delivery";
                        dgvLigneLivraison.Columns[4].HeaderText = "Actual qty shipped";
                    }
                    else
                    {
                        lblMsgPExp.Text = "Veuillez sélectionner les produits aucunement ou partiellement expédiés et une notification sera envoyée au vendeur";
                        tabProduitsPExp.Text = "Livraison partiellement expédiée";
                        dgvLigneLivraison.Columns[4].HeaderText = "Qté réelle exp.";
                    }
                }
                else if (statutPrecedent.Numero == 8)
                {
                    lblMsgPExp.Visible = true;
                    if (Langue.IsAnglais())
                    {
                        lblMsgPExp.Text = "Please select and confirm the products quantity that have not been prepared. Example: Backorder, product not arrived yet etc.";
                        tabProduitsPExp.Text = "Partially prepared delivery";
                        dgvLigneLivraison.Columns[4].HeaderText = "Actual qty prep.";
                    }
                    else
                    {
                        lblMsgPExp.Text = "Veuillez sélectionner et confirmer la quantité des produits qui n'ont pas été préparé. Exemple : Produit bo, produit non arrivé etc.";
                        tabProduitsPExp.Text = "Livraison partiellement préparée";
                        dgvLigneLivraison.Columns[4].HeaderText = "Qté réelle prép.";
                    }
                }
            }
            RemplirTbl();
            dgvLigneLivraison.ClearSelection();
            dgvEmplProduit.ClearSelection();
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            dgvEmplProduit.Refresh();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Prints the shipping label for this delivery. The dialog is preset to the user's label
        /// printer when one is set, and cancelling stops here. The report is built once with
        /// CreateDocument, then Print is called once per requested copy: Copies = 3 runs the loop
        /// three times, and 0 prints nothing.
        /// </summary>
        private void qitmEtiquette_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            PrintDialog pDialog = new PrintDialog();

            if (!string.IsNullOrWhiteSpace(Auth.Usager.ImprimanteEtiquetteExpedition))
                pDialog.PrinterSettings.PrinterName = Auth.Usager.ImprimanteEtiquetteExpedition;

            if (pDialog.ShowDialog().Equals(DialogResult.Cancel))
                return;

            var livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
            Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(livraison.IdTransaction);
            Impression.XtraEtiquetteExpedition xtraReportEtiquette = new Impression.XtraEtiquetteExpedition(livraison, transac, 0, Langue.IsAnglais(), Auth.IdSuccursale);
            xtraReportEtiquette.PrinterName = pDialog.PrinterSettings.PrinterName;
            xtraReportEtiquette.CreateDocument();
            var nbreCopy = pDialog.PrinterSettings.Copies;
            while (nbreCopy > 0)
            {
                xtraReportEtiquette.Print(pDialog.PrinterSettings.PrinterName);
                --nbreCopy;
            }
        }

        /// <summary>
        /// Virtual-mode read. The column index picks a field of lstLivNonExp[row], and rows outside
        /// the list get no value. Columns 3 and 4 are float quantities converted to decimal for
        /// Methodes.DecimalToString. Column 3 is the fixed reference quantity, and column 4 is the
        /// editable actual quantity.
        /// </summary>
        private void dgvLigneLivraison_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstLivNonExp.Count)
                return;

            switch (e.ColumnIndex)
            {
                case 0:
                    e.Value = lstLivNonExp[e.RowIndex].Ligne;
                    break;
                case 1:
                    e.Value = lstLivNonExp[e.RowIndex].Produit;
                    break;
                case 2:
                    if (Langue.IsAnglais())
                        e.Value = lstLivNonExp[e.RowIndex].DescriptionAn;
                    else
                        e.Value = lstLivNonExp[e.RowIndex].DescriptionFr;
                    break;
                case 3:
                    e.Value = Methodes.DecimalToString(Convert.ToDecimal(lstLivNonExp[e.RowIndex].QteLivreFixe));
                    break;
                case 4:
                    e.Value = Methodes.DecimalToString(Convert.ToDecimal(lstLivNonExp[e.RowIndex].QteLivre));
                    break;
                case 5:
                    e.Value = lstLivNonExp[e.RowIndex].Selectionner;
                    break;
            }
        }

        /// <summary>
        /// Before-installation deliveries only: the delivery date may not be later than the
        /// installation occurrence's date. Example: installation on the 10th and a choice of the
        /// 12th shows the warning and restores the stored delivery occurrence date. The colour
        /// reset at the end runs in agenda mode, with no selected status, or when a
        /// before-installation delivery passes the check.
        /// </summary>
        private void dtpDateDeReport_DateValide(object sender, EventArgs e)
        {
            if (appelePar == AppelePar.livraisonNonSorti && cmbStatut.SelectedItem != null)
            {
                Livraisons liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                if (liv.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                    return;
                // Here the installation occurrence (IdOccurence) is the bound, while the restore
                // value comes from the delivery occurrence (IdOccurenceLivraison).
                InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurence);
                if (occ != null && dtpDateDeReport.Date > occ.Date)
                {
                    string message;
                    if (Langue.IsAnglais())
                    {
                        message = "You can not select a delivery dated after an installation";
                    }
                    else
                    {
                        message = "Vous ne pouvez pas sélectionner une livraison datée après l'installation";
                    }
                    MessageBox.Show(message, "Attention");
                    dtpDateDeReport.Date = InstallationOccurence.GetDate(liv.IdOccurenceLivraison);
                    return;
                }

            }
            dtpDateDeReport.txtDate.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Mirror of the postpone-date check: the installation date may not be earlier than the
        /// delivery occurrence's date. On a violation the picker goes back to the installation
        /// occurrence's stored date and the highlight is left as it is.
        /// </summary>
        private void dtpDateIns_DateValide(object sender, EventArgs e)
        {
            if (appelePar == AppelePar.livraisonNonSorti && cmbStatut.SelectedItem != null)
            {
                Livraisons liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                if (liv.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                    return;
                InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurenceLivraison);
                if (occ != null && dtpDateIns.Date < occ.Date)
                {
                    string message;
                    if (Langue.IsAnglais())
                    {
                        message = "You can not select an installation dated before a delivery";
                    }
                    else
                    {
                        message = "Vous ne pouvez pas sélectionner une installation datée avant la livraison";
                    }
                    MessageBox.Show(message, "Attention");
                    dtpDateIns.Date = InstallationOccurence.GetDate(liv.IdOccurence);
                    return;
                }
            }
            dtpDateIns.txtDate.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Clicking the check box column makes the quantity cell of the same row the selected cell.
        /// Header clicks (row -1) and other columns are ignored.
        /// </summary>
        private void dgvLigneLivraison_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.ColumnIndex != 5)
                return;
            dgvLigneLivraison.Rows[e.RowIndex].Cells[4].Selected = true;
        }

        /// <summary>
        /// After a Yes, inserts a follow-up notification for the salesperson of the delivery's
        /// transaction, then runs the confirm handler with null arguments to apply the status and
        /// dates and close the form. The notification is inserted before that call, so it stays
        /// even if the confirm handler stops on one of its checks.
        /// </summary>
        private void qitmNotifDeSuivi_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string message;
            if (Langue.IsAnglais())
                message = "Would you like to send a follow-up notification to the salesperson and confirm the status and date?";
            else
                message = "Désirez-vous envoyer une notification de suivi au vendeur et confirmer le statut et la date?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            Transactionsss transac = Transactionsss.GetTransactionParIdLivraison(idLivraison);
            Notification notif = new Notification();
            notif.AUsager = transac.IdUsagerVendeur;
            if (Langue.IsAnglais())
                notif.Commentaire = "This delivery is still in the warehouse. A follow-up with the customer must be done.";
            else
                notif.Commentaire = "Cette livraison est toujours dans l'entrepôt. Un suivi avec le client doit être fait.";
            notif.commentaireGlobal = string.Empty;
            notif.Date = DateTime.Now;
            notif.DeUsager = Auth.Usager.Id;
            notif.idLigneTransaction = 0;
            notif.numReference = Livraisons.GetNumeroParLivraison(idLivraison);
            notif.typeNotification = Notification.TypeNotification.suiviLivraison;
            notif.typeTransaction = transac.typeTransaction;
            notif.IdSuccursale = Auth.IdSuccursale;
            notif.Insert(true);
            qitmConfirmer_MenuItemActivated(null, null);
        }

        /// <summary>
        /// While status number 3 is selected, the products tab cannot be chosen, so the location
        /// tab stays in front.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            var idStatut = Convert.ToInt32(cmbStatut.SelectedValue);
            var numStatut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetNumeroParId(idStatut);
            if (numStatut == 3 && e.TabPage == tabProduitsPExp)
                e.Cancel = true;
        }

        private void dgvEmplProduit_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
        }

        private void dgvEmplProduit_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
        }

        private void dgvEmplProduit_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.ColumnIndex != 5)
                return;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the label printing settings as a modal dialog.
        /// </summary>
        private void qitmParamImprimante_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmParametresImpressionEtiquette form = new frmParametresImpressionEtiquette();
            form.ShowDialog();
        }

        /// <summary>
        /// Toggling the "show shipped products" box clears both grids through RemplirTbl.
        /// </summary>
        private void chkAffProdExp_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        /// <summary>
        /// Applies the chosen status for the current mode and closes the form. Each early return
        /// (blocked cancel, suspended date, empty date, no selected line) leaves the form open with
        /// nothing written past that point.
        /// </summary>
        private void qitmConfirmer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (appelePar == AppelePar.agenda)
            {
                TypeEntite statut = (TypeEntite)cmbStatut.SelectedItem;
                // The transaction is looked up only when the assignment has a reference. That
                // reference must parse as an int, or Convert.ToInt32 throws. A null transac later
                // just skips the salesperson notification.
                var assig = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occurence.IdAssignation);
                Transaction transac = null;
                if (!string.IsNullOrWhiteSpace(assig.NoReference))
                    transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(assig.NoReference));
                if (statut.Numero != 6)
                {
                    // Cancelling is refused while deliveries, installer orders or measure forms
                    // are attached. Each check shows its own message and adds to the counter, so
                    // the user sees every reason before the return. Example: an attached delivery
                    // and an attached measure give two boxes, quantAnnulE = 2, and nothing is
                    // saved.
                    if (statut.Numero == 5)
                    {
                        int quantAnnulE = 0;
                        string message;
                        if (Livraisons.ExisteParOccurence(occurence.Id))
                        {
                            if (Langue.IsAnglais())
                                message = "You can not cancel this date : " + occurence.Date.ToShortDateString() + ". One or many delivery slips are attached";
                            else
                                message = "Vous ne pouvez pas annuler cette date : " + occurence.Date.ToShortDateString() + ". Une ou plusieurs livraisons y sont associées.";
                            MessageBox.Show(message, "Attention");
                            ++quantAnnulE;
                        }
                        if (CommandePoseur.ExisteParOccurence(occurence.Id))
                        {
                            if (Langue.IsAnglais())
                                message = "You can not cancel this date : " + occurence.Date.ToShortDateString() + ". One or many installer work orders are attached";
                            else
                                message = "Vous ne pouvez pas annuler cette date : " + occurence.Date.ToShortDateString() + ". Un ou plusieurs bons de commande fournisseur de service y sont associés.";
                            MessageBox.Show(message, "Attention");
                            ++quantAnnulE;
                        }
                        if (MesuresSurface.ExisteParOccurence(occurence.Id))
                        {
                            if (Langue.IsAnglais())
                                message = "You can not cancel this date : " + occurence.Date.ToShortDateString() + ". One or many measures form are attached";
                            else
                                message = "Vous ne pouvez pas annuler cette date : " + occurence.Date.ToShortDateString() + ". Un ou plusieurs bons de mesure y sont associés.";
                            MessageBox.Show(message, "Attention");
                            ++quantAnnulE;
                        }
                        if (quantAnnulE > 0)
                            return;
                    }

                    // The status is saved before the log entry and notification are built, so both
                    // carry the new status.
                    occurence.Statut = statut.Id;
                    occurence.UpdateStatut();

                    // The log action is annule for status 5 and changementStatut for any other
                    // status except 6.
                    var act = SuiviHoraire.Action.changementStatut;
                    if (statut.Numero == 5)
                        act = SuiviHoraire.Action.annule;
                    SuiviHoraire sh = new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur, occurence.IdFournService, occurence.Statut, occurence.Date, assig.TypeDAssignation, assig.IdSuccursale, act, SuiviHoraire.Provenance.horaire);

                    // The description array is indexed by language, [1] for English and [0] for
                    // French.
                    if (transac != null)
                    {
                        Notification notification = new Notification();
                        notification.AGroupeUsager = default(Notification.GroupNotification);
                        notification.AUsager = transac.IdUsagerVendeur;
                        notification.Date = DateTime.Now;
                        notification.DeUsager = Auth.Usager.Id;
                        notification.numReference = transac.Reference.ToString();
                        notification.typeNotification = Notification.TypeNotification.horaireModifier;
                        notification.IdSuccursale = transac.IdSuccursale;
                        if (Langue.IsAnglais())
                            notification.Commentaire = "A booking to the schedule, dated " + occurence.Date.ToShortDateString() + ", was modify. New status : " + Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(occurence.Statut)[1];
                        else
                            notification.Commentaire = "Une assignation à l'horaire, prévue le : " + occurence.Date.ToShortDateString() + ", a été modifiée. Nouveau statut : " + Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(occurence.Statut)[0];
                        notification.commentaireGlobal = notification.Commentaire;
                        notification.Insert(true);
                    }
                }
                else
                {
                    // Postponing is refused when the target date is blocked for this assignment
                    // type.
                    if (Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtpDateDeReport.Date, assig.TypeDAssignation))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "You can not add to the schedule since these " + InstallationAssignation.GetTypeToString(assig.TypeDAssignation) + " are suspended";
                        else
                            message = "Vous ne pouvez pas ajouter à l'horaire puisque les " + InstallationAssignation.GetTypeToString(assig.TypeDAssignation) + " sont suspendu(es)";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    // The Id of the status numbered 6 comes from the cached list. Find returns
                    // null if no such status exists, and .Id would then throw.
                    var statutR = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                    SuiviHoraire sh = new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur, occurence.IdFournService, statutR, occurence.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.reporte, SuiviHoraire.Provenance.horaire);

                    // Order matters: the copy is created first (still with the old status) to get
                    // its id. The old occurrence is then marked postponed to the chosen date.
                    // Finally, linked deliveries, installer orders and measures are moved to the
                    // new id. Reordering uses the old occurrence date, while EnregistrerOccurence
                    // has already reordered the new date.
                    var idNouvOccurence = EnregistrerOccurence(dtpDateDeReport.Date, assig, SuiviHoraire.Provenance.horaire);

                    occurence.Statut = statut.Id;
                    occurence.UpdateStatutReporte(dtpDateDeReport.Date);

                    if (assig.TypeDAssignation == InstallationAssignation.Type.livraison)
                        Methodes.OrdonnerOccurenceLivraison(occurence.Date);

                    Livraisons.UpdateDate(occurence.Id, dtpDateDeReport.Date, idNouvOccurence);
                    CommandePoseur.UpdateDate(occurence.Id, dtpDateDeReport.Date, idNouvOccurence);
                    MesuresSurface.UpdateDate(occurence.Id, idNouvOccurence);

                    // Unlike the status-only notification, this text also ends with the occurrence
                    // comment.
                    if (transac != null)
                    {
                        Notification notification = new Notification();
                        notification.AGroupeUsager = default(Notification.GroupNotification);
                        notification.AUsager = transac.IdUsagerVendeur;
                        notification.commentaireGlobal = string.Empty;
                        notification.Date = DateTime.Now;
                        notification.DeUsager = Auth.Usager.Id;
                        notification.numReference = transac.Reference.ToString();
                        notification.typeNotification = Notification.TypeNotification.horaireModifier;
                        notification.IdSuccursale = transac.IdSuccursale;
                        if (Langue.IsAnglais())
                            notification.Commentaire = "A booking to the schedule, dated " + occurence.Date.ToShortDateString() + ", was modify. New status : " + Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(occurence.Statut)[1] + " " + occurence.Commentaire;
                        else
                            notification.Commentaire = "Une assignation à l'horaire, prévue le : " + occurence.Date.ToShortDateString() + ", a été modifiée. Nouveau statut : " + Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(occurence.Statut)[0] + " " + occurence.Commentaire;
                        notification.commentaireGlobal = notification.Commentaire;
                        notification.Insert(true);
                    }
                }
            }
            else if (appelePar == AppelePar.livraisonNonSorti)
            {
                // Delivery mode works from the selected status number, the delivery and its
                // transaction.
                int numStatut = ((TypeEntite)cmbStatut.SelectedItem).Numero;
                var transac = Transactionsss.GetTransactionParIdLivraison(idLivraison);
                var livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                // Ending a pending edit pushes the typed quantity into lstLivNonExp through
                // CellValuePushed before the selected lines are counted.
                if ((numStatut == 7 || numStatut == 8) && dgvLigneLivraison.IsCurrentCellDirty)
                    dgvLigneLivraison.EndEdit();
                // True only for numbers 7 and 8 when the postpone date is empty, or the
                // installation date is empty on a before-installation delivery, or no line is
                // selected. It blocks the postponement notifications. The 7 and 8 blocks below
                // then stop with a highlight or a message. Example: status 7 with nothing checked
                // sends no notification, then asks for at least one line.
                bool saisieIncomplete = (numStatut == 7 || numStatut == 8) && (string.IsNullOrWhiteSpace(dtpDateDeReport.txtDate.Text) || (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && string.IsNullOrWhiteSpace(dtpDateIns.txtDate.Text)) || lstLivNonExp.FindAll(d => d.Selectionner == true).Count <= 0);
                // Ordinary delivery: a notification is sent only when the postpone date differs
                // from the delivery date, comparing date parts only, so a time-of-day difference
                // does not count.
                if (!saisieIncomplete && livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation && livraison.Date.Date != dtpDateDeReport.Date.Date)
                {
                    Entites.Notification notification = new Entites.Notification();
                    notification.AUsager = transac.IdUsagerVendeur;
                    string message;
                    if (Langue.IsAnglais())
                        message = "This delivery/installation dated " + livraison.Date.ToLongDateString() + " has been postponed to " + dtpDateDeReport.Date.ToLongDateString();
                    else
                        message = "Cette livraison/installation datant du " + livraison.Date.ToLongDateString() + " a été reportée au " + dtpDateDeReport.Date.ToLongDateString();
                    notification.Commentaire = message;
                    notification.commentaireGlobal = string.Empty;
                    notification.Date = DateTime.Now;
                    notification.DeUsager = Auth.Usager.Id;
                    notification.numReference = livraison.Numero;
                    notification.typeNotification = Entites.Notification.TypeNotification.livraisonReporte;
                    notification.typeTransaction = transac.typeTransaction;
                    notification.IdSuccursale = Auth.IdSuccursale;
                    notification.datePrevue = dtpDateDeReport.Date;
                    notification.Insert(true);
                }
                else if (!saisieIncomplete && livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    if (livraison.Date.Date != dtpDateIns.Date.Date)
                    {
                        Entites.Notification notification = new Entites.Notification();
                        notification.AUsager = transac.IdUsagerVendeur;
                        string message;
                        if (Langue.IsAnglais())
                            message = "This installation dated " + livraison.Date.ToLongDateString() + " has been postponed to " + dtpDateIns.Date.ToLongDateString();
                        else
                            message = "Cette installation datant du " + livraison.Date.ToLongDateString() + " a été reportée au " + dtpDateIns.Date.ToLongDateString();
                        notification.Commentaire = message;
                        notification.commentaireGlobal = string.Empty;
                        notification.Date = DateTime.Now;
                        notification.DeUsager = Auth.Usager.Id;
                        notification.numReference = livraison.Numero;
                        notification.typeNotification = Entites.Notification.TypeNotification.livraisonReporte;
                        notification.typeTransaction = transac.typeTransaction;
                        notification.IdSuccursale = Auth.IdSuccursale;
                        notification.datePrevue = dtpDateIns.Date;
                        notification.Insert(true);
                    }

                    var occLiv = InstallationOccurence.GetOccurenceParId(livraison.IdOccurenceLivraison);
                    if (occLiv != null && occLiv.Date.Date != dtpDateDeReport.Date.Date)
                    {
                        Entites.Notification notification = new Entites.Notification();
                        notification.AUsager = transac.IdUsagerVendeur;
                        string message;
                        if (Langue.IsAnglais())
                            message = "This delivery dated " + occLiv.Date.ToLongDateString() + " has been postponed to " + dtpDateDeReport.Date.ToLongDateString();
                        else
                            message = "Cette livraison datant du " + occLiv.Date.ToLongDateString() + " a été reportée au " + dtpDateDeReport.Date.ToLongDateString();
                        notification.Commentaire = message;
                        notification.commentaireGlobal = string.Empty;
                        notification.Date = DateTime.Now;
                        notification.DeUsager = Auth.Usager.Id;
                        notification.numReference = livraison.Numero;
                        notification.typeNotification = Entites.Notification.TypeNotification.livraisonReporte;
                        notification.typeTransaction = transac.typeTransaction;
                        notification.IdSuccursale = Auth.IdSuccursale;
                        notification.datePrevue = dtpDateDeReport.Date;
                        notification.Insert(true);
                    }
                }

                // Status 7 runs the same checks as saisieIncomplete, but with feedback. An empty
                // date gets the highlight colour and focus, and no selected line gets a message.
                if (numStatut == 7)
                {
                    if (dgvLigneLivraison.IsCurrentCellDirty)
                        dgvLigneLivraison.EndEdit();
                    if (string.IsNullOrWhiteSpace(dtpDateDeReport.txtDate.Text))
                    {
                        dtpDateDeReport.txtDate.BackColor = Util.GetCouleurTextbox;
                        dtpDateDeReport.Focus();
                        return;
                    }
                    if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && string.IsNullOrWhiteSpace(dtpDateIns.txtDate.Text))
                    {
                        dtpDateIns.txtDate.BackColor = Util.GetCouleurTextbox;
                        dtpDateIns.Focus();
                        return;
                    }
                    var lstQteChang = lstLivNonExp.FindAll(d => d.Selectionner == true);

                    if (lstQteChang.Count <= 0)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "You must select at least one non-delivered line";
                        else
                            message = "Vous devez sélectionner au moins une ligne non expédiée";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    // The question depends on two settings. With NotificationLivraison and
                    // NotifierVendeurLivraison both on, it names the follow-up person and the
                    // salesperson. With only the first on, it names the follow-up person. With the
                    // first off, it names only the salesperson.
                    DialogResult result;
                    string message2;
                    if (Singleton.GetInstance.Parametre.NotificationLivraison)
                    {
                        if (Langue.IsAnglais())
                            message2 = "Do you want to send a \"delivery not shipped\" notification to the person in charge of deliveries follow-up";
                        else
                            message2 = "Désirez-vous envoyer une notification de « livraison non expédiée » au responsable du suivi des livraisons";
                        if (Singleton.GetInstance.Parametre.NotifierVendeurLivraison)
                        {
                            if (Langue.IsAnglais())
                                message2 += " and the salesperson?";
                            else
                                message2 += " et au vendeur?";
                        }
                        else
                            message2 += "?";
                    }
                    else if (Langue.IsAnglais())
                        message2 = "Do you want to send a \"delivery not shipped\" notification to the salesperson?";
                    else
                        message2 = "Désirez-vous envoyer une notification de « livraison non expédiée » au vendeur?";
                    result = MessageBox.Show(message2, "Attention", MessageBoxButtons.YesNo);

                    // An ordinary delivery sends the postpone date (date part only) and new
                    // DateTime(1,1,1), the earliest DateTime value, as the second date. A
                    // before-installation delivery sends the installation date and then the
                    // postponed delivery date.
                    if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                        Livraisons.UpdateStatutEtDate(idLivraison, Convert.ToInt32(cmbStatut.SelectedValue), idOccurence, dtpDateDeReport.Date.Date, idOccurenceLivraison, new DateTime(1, 1, 1), SuiviHoraire.Provenance.livraisonEnCours);
                    else
                        Livraisons.UpdateStatutEtDate(idLivraison, Convert.ToInt32(cmbStatut.SelectedValue), idOccurence, dtpDateIns.Date, idOccurenceLivraison, dtpDateDeReport.Date, SuiviHoraire.Provenance.livraisonEnCours);
                }
                else if (numStatut == 8)
                {
                    if (dgvLigneLivraison.IsCurrentCellDirty)
                        dgvLigneLivraison.EndEdit();
                    if (string.IsNullOrWhiteSpace(dtpDateDeReport.txtDate.Text))
                    {
                        dtpDateDeReport.txtDate.BackColor = Util.GetCouleurTextbox;
                        dtpDateDeReport.Focus();
                        return;
                    }
                    if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && string.IsNullOrWhiteSpace(dtpDateIns.txtDate.Text))
                    {
                        dtpDateIns.txtDate.BackColor = Util.GetCouleurTextbox;
                        dtpDateIns.Focus();
                        return;
                    }
                    var lstQteChang = lstLivNonExp.FindAll(d => d.Selectionner == true);

                    if (lstQteChang.Count <= 0)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "You must select at least one unprepared delivery";
                        else
                            message = "Vous devez sélectionner au moins une livraison non préparée";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                    if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                        Livraisons.UpdateStatutEtDate(idLivraison, Convert.ToInt32(cmbStatut.SelectedValue), idOccurence, dtpDateDeReport.Date.Date, idOccurenceLivraison, new DateTime(1, 1, 1), SuiviHoraire.Provenance.livraisonEnCours);
                    else
                        Livraisons.UpdateStatutEtDate(idLivraison, Convert.ToInt32(cmbStatut.SelectedValue), idOccurence, dtpDateIns.Date, idOccurenceLivraison, dtpDateDeReport.Date, SuiviHoraire.Provenance.livraisonEnCours);
                }
                else
                {
                    if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                        Livraisons.UpdateStatutEtDate(idLivraison, Convert.ToInt32(cmbStatut.SelectedValue), idOccurence, dtpDateDeReport.Date.Date, idOccurenceLivraison, new DateTime(1, 1, 1), SuiviHoraire.Provenance.livraisonEnCours);
                    else
                        Livraisons.UpdateStatutEtDate(idLivraison, Convert.ToInt32(cmbStatut.SelectedValue), idOccurence, dtpDateIns.Date, idOccurenceLivraison, dtpDateDeReport.Date, SuiviHoraire.Provenance.livraisonEnCours);
                    // For status 4, the ready-to-bill notification is sent only when
                    // IsEntirelyShipped returns true, and that check runs after the status update.
                    if (numStatut == 4)
                    {
                        if (Transactionsss.IsEntirelyShipped(transac.Id))
                        {
                            Notification notification = new Notification();
                            notification.AUsager = transac.IdUsagerVendeur;
                            if (Langue.IsAnglais())
                                notification.Commentaire = "According to our information, everything has been shipped and the purchase agreement is ready to be billed unless change from your part";
                            else
                                notification.Commentaire = "Selon nos informations, tout a été expédié et le dossier est prêt à être facturé à moins de changement de votre part";
                            notification.commentaireGlobal = string.Empty;
                            notification.Date = DateTime.Now;
                            notification.DeUsager = Auth.Usager.Id;
                            notification.numReference = transac.Reference.ToString();
                            notification.typeNotification = Notification.TypeNotification.dossierPretAFacturer;
                            notification.typeTransaction = transac.typeTransaction;
                            notification.IdSuccursale = Auth.IdSuccursale;
                            notification.Insert(true);
                        }
                    }
                }
            }
            // Reached only when no check above returned early.
            Close();
        }

        /// <summary>
        /// Keeps a line's actual quantity (column 4) and check box (column 5) in step by calling
        /// itself. Example with a fixed quantity of 5: checking an untouched line pushes 0 to
        /// column 4, which stops because the line is already selected. Unchecking then pushes 5
        /// back, which stops because the line is no longer selected. A null value is ignored.
        /// </summary>
        private void dgvLigneLivraison_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.Value == null)
                return;
            if (e.ColumnIndex == 4)
            {
                // Negative entries become 0 before the product rules are applied.
                decimal qte = Methodes.champDecimal(e.Value);
                if (qte < 0)
                    qte = 0;

                Transaction.Detail det = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstLivNonExp[e.RowIndex].IdLigneTransaction);
                Produit prod = null;
                // A product is loaded only for a positive IdProduit, and a stock only for a
                // positive IdStock. The category needs a product. A product line without a stock
                // id falls back to the product's latest stock.
                if (det.IdProduit.HasValue && det.IdProduit.Value > 0)
                    prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(det.IdProduit.Value);
                Stock stk = null;
                if (det.IdStock.HasValue && det.IdStock.Value > 0)
                    stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(det.IdStock.Value);
                Categories cat = null;
                if (prod != null)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                if (stk == null && prod != null)
                    stk = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                // AjusterQuantite may change qte through ref, so the cap below is applied to the
                // adjusted value.
                Methodes.AjusterQuantite(prod, stk, cat, ref qte, false, false);

                // The actual quantity never exceeds the fixed quantity. Example: fixed 10 and
                // typed 12 gives 10, which equals the fixed value and unchecks a selected line.
                if (qte > Convert.ToDecimal(lstLivNonExp[e.RowIndex].QteLivreFixe))
                    qte = Convert.ToDecimal(lstLivNonExp[e.RowIndex].QteLivreFixe);

                lstLivNonExp[e.RowIndex].QteLivre = (float)qte;
                if (qte == Convert.ToDecimal(lstLivNonExp[e.RowIndex].QteLivreFixe) && lstLivNonExp[e.RowIndex].Selectionner == true)
                {
                    var evArg = new DataGridViewCellValueEventArgs(5, e.RowIndex);
                    evArg.Value = false;
                    dgvLigneLivraison_CellValuePushed(null, evArg);
                }
                else if (qte < Convert.ToDecimal(lstLivNonExp[e.RowIndex].QteLivreFixe) && lstLivNonExp[e.RowIndex].Selectionner == false)
                {
                    var evArg = new DataGridViewCellValueEventArgs(5, e.RowIndex);
                    evArg.Value = true;
                    dgvLigneLivraison_CellValuePushed(null, evArg);
                }
            }
            else if (e.ColumnIndex == 5)
            {
                // The cast requires a bool. The internal calls push true, false or the column 4
                // values, so only column 5 pushes reach this cast.
                lstLivNonExp[e.RowIndex].Selectionner = (bool)e.Value;
                if ((bool)e.Value == true && lstLivNonExp[e.RowIndex].QteLivre == lstLivNonExp[e.RowIndex].QteLivreFixe)
                {
                    var evArg = new DataGridViewCellValueEventArgs(4, e.RowIndex);
                    evArg.Value = 0;
                    dgvLigneLivraison_CellValuePushed(null, evArg);
                }
                else if ((bool)e.Value == false && lstLivNonExp[e.RowIndex].QteLivre != lstLivNonExp[e.RowIndex].QteLivreFixe)
                {
                    var evArg = new DataGridViewCellValueEventArgs(4, e.RowIndex);
                    evArg.Value = lstLivNonExp[e.RowIndex].QteLivreFixe;
                    dgvLigneLivraison_CellValuePushed(null, evArg);
                }
            }
            // Repaints the whole form, so the grid asks CellValueNeeded again and shows the values
            // changed by the recursive calls.
            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Column order fixes the indexes used in code: dgvLigneLivraison is
        /// line, product, description, fixed quantity, editable actual quantity and check box, at
        /// 0–5. Both grids use VirtualMode, so their cells come only from the CellValueNeeded
        /// handlers. The mode-specific controls (label and follow-up toolbar items, both date
        /// pickers, label2, label4, lblMsgPExp, chkAffProdExp) start hidden until Chargement or the
        /// status handlers show them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangerStatut));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEtiquette = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmNotifDeSuivi = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmParamImprimante = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.cmbStatut = new ComboBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.btnEnregistrer = new Button();
            this.cmbLoc = new ComboBox();
            this.label3 = new Label();
            this.dgvLigneLivraison = new DataGridView();
            this.ColLigne = new DataGridViewTextBoxColumn();
            this.ColProduit = new DataGridViewTextBoxColumn();
            this.ColDescription = new DataGridViewTextBoxColumn();
            this.ColQteLivreParVendeur = new DataGridViewTextBoxColumn();
            this.ColQteExp = new DataGridViewTextBoxColumn();
            this.ColSelectionner = new DataGridViewCheckBoxColumn();
            this.lblMsgPExp = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.tabControl1 = new TabControl();
            this.tabProduitsPExp = new TabPage();
            this.tabEmplCommandePrep = new TabPage();
            this.btnSelectAll = new Button();
            this.dgvEmplProduit = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.ColEmpl = new DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            this.ColSupprimer = new DataGridViewImageColumn();
            this.dtpDateIns = new ControlesRensatix.ChoixDate();
            this.dtpDateDeReport = new ControlesRensatix.ChoixDate();
            this.chkAffProdExp = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLigneLivraison)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabProduitsPExp.SuspendLayout();
            this.tabEmplCommandePrep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmplProduit)).BeginInit();
            this.SuspendLayout();
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Dock = DockStyle.Top;
            this.qToolBar1.Location = new Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new Size(1015, 30);
            this.qToolBar1.TabIndex = 105;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmConfirmer,
            this.qitmEtiquette,
            this.qitmNotifDeSuivi,
            this.qitmParamImprimante});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.ItemName = "qQuitter";
            this.qitmQuitter.Title = "Annuler";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // qitmEtiquette
            // 
            this.qitmEtiquette.Icon = ((Icon)(resources.GetObject("qitmEtiquette.Icon")));
            this.qitmEtiquette.Title = "Étiquette";
            this.qitmEtiquette.Visible = false;
            this.qitmEtiquette.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEtiquette_MenuItemActivated);
            // 
            // qitmNotifDeSuivi
            // 
            this.qitmNotifDeSuivi.Icon = ((Icon)(resources.GetObject("qitmNotifDeSuivi.Icon")));
            this.qitmNotifDeSuivi.Title = "Envoyer une notification de suivi au vendeur";
            this.qitmNotifDeSuivi.Visible = false;
            this.qitmNotifDeSuivi.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmNotifDeSuivi_MenuItemActivated);
            // 
            // qitmParamImprimante
            // 
            this.qitmParamImprimante.Icon = ((Icon)(resources.GetObject("qitmParamImprimante.Icon")));
            this.qitmParamImprimante.Title = "Paramètres d'impression";
            this.qitmParamImprimante.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmParamImprimante_MenuItemActivated);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(1015, 28);
            this.qRibbonCaption1.TabIndex = 104;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = "Changer de statut";
            // 
            // cmbStatut
            // 
            this.cmbStatut.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStatut.FormattingEnabled = true;
            this.cmbStatut.Location = new Point(7, 107);
            this.cmbStatut.Name = "cmbStatut";
            this.cmbStatut.Size = new Size(140, 23);
            this.cmbStatut.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 92);
            this.label1.Name = "label1";
            this.label1.Size = new Size(38, 15);
            this.label1.TabIndex = 107;
            this.label1.Text = "Statut";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(157, 92);
            this.label2.Name = "label2";
            this.label2.Size = new Size(85, 15);
            this.label2.TabIndex = 108;
            this.label2.Text = "Date de report";
            this.label2.Visible = false;
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.Cursor = Cursors.Hand;
            this.btnEnregistrer.FlatAppearance.BorderSize = 0;
            this.btnEnregistrer.FlatStyle = FlatStyle.Flat;
            this.btnEnregistrer.Image = Properties.Resources.accept16x16;
            this.btnEnregistrer.Location = new Point(229, 48);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new Size(86, 32);
            this.btnEnregistrer.TabIndex = 3;
            this.btnEnregistrer.TabStop = false;
            this.btnEnregistrer.Text = "Confirmer";
            this.btnEnregistrer.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnEnregistrer.UseVisualStyleBackColor = true;
            this.btnEnregistrer.Click += new EventHandler(this.btnEnregistrer_Click);
            // 
            // cmbLoc
            // 
            this.cmbLoc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLoc.FormattingEnabled = true;
            this.cmbLoc.Location = new Point(16, 54);
            this.cmbLoc.Name = "cmbLoc";
            this.cmbLoc.Size = new Size(207, 23);
            this.cmbLoc.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 39);
            this.label3.Name = "label3";
            this.label3.Size = new Size(132, 15);
            this.label3.TabIndex = 111;
            this.label3.Text = "Empl de la commande";
            // 
            // dgvLigneLivraison
            // 
            this.dgvLigneLivraison.AllowUserToAddRows = false;
            this.dgvLigneLivraison.AllowUserToDeleteRows = false;
            this.dgvLigneLivraison.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvLigneLivraison.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLigneLivraison.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvLigneLivraison.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLigneLivraison.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLigneLivraison.Columns.AddRange(new DataGridViewColumn[] {
            this.ColLigne,
            this.ColProduit,
            this.ColDescription,
            this.ColQteLivreParVendeur,
            this.ColQteExp,
            this.ColSelectionner});
            this.dgvLigneLivraison.Location = new Point(8, 6);
            this.dgvLigneLivraison.MultiSelect = false;
            this.dgvLigneLivraison.Name = "dgvLigneLivraison";
            this.dgvLigneLivraison.RowHeadersVisible = false;
            this.dgvLigneLivraison.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvLigneLivraison.Size = new Size(974, 400);
            this.dgvLigneLivraison.TabIndex = 114;
            this.dgvLigneLivraison.TabStop = false;
            this.dgvLigneLivraison.VirtualMode = true;
            this.dgvLigneLivraison.CellContentClick += new DataGridViewCellEventHandler(this.dgvLigneLivraison_CellContentClick);
            this.dgvLigneLivraison.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvLigneLivraison_CellValueNeeded);
            this.dgvLigneLivraison.CellValuePushed += new DataGridViewCellValueEventHandler(this.dgvLigneLivraison_CellValuePushed);
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.Width = 50;
            // 
            // ColProduit
            // 
            this.ColProduit.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduit.FillWeight = 0.3F;
            this.ColProduit.HeaderText = "Produit/Stock";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 0.7F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColQteLivreParVendeur
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColQteLivreParVendeur.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColQteLivreParVendeur.HeaderText = "Qté exp. par le vendeur";
            this.ColQteLivreParVendeur.Name = "ColQteLivreParVendeur";
            this.ColQteLivreParVendeur.ReadOnly = true;
            this.ColQteLivreParVendeur.Width = 140;
            // 
            // ColQteExp
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ColQteExp.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColQteExp.HeaderText = "Qté réelle exp.";
            this.ColQteExp.Name = "ColQteExp";
            this.ColQteExp.Width = 115;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // lblMsgPExp
            // 
            this.lblMsgPExp.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgPExp.Location = new Point(541, 101);
            this.lblMsgPExp.Name = "lblMsgPExp";
            this.lblMsgPExp.Size = new Size(462, 65);
            this.lblMsgPExp.TabIndex = 115;
            this.lblMsgPExp.Text = "Veuillez sélectionner les produits aucunement ou partiellement expédiés et une notification sera envoyée au vendeur";
            this.lblMsgPExp.TextAlign = ContentAlignment.MiddleLeft;
            this.lblMsgPExp.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(309, 92);
            this.label4.Name = "label4";
            this.label4.Size = new Size(85, 15);
            this.label4.TabIndex = 117;
            this.label4.Text = "Date de report";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(4, 66);
            this.label5.Name = "label5";
            this.label5.Size = new Size(333, 15);
            this.label5.TabIndex = 118;
            this.label5.Text = "Confirmer le statut et la date de livraison/installation";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(13, 13);
            this.label6.Name = "label6";
            this.label6.Size = new Size(333, 17);
            this.label6.TabIndex = 120;
            this.label6.Text = "Confirmer l'emplacement de la commande préparée";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabProduitsPExp);
            this.tabControl1.Controls.Add(this.tabEmplCommandePrep);
            this.tabControl1.Location = new Point(7, 145);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(996, 440);
            this.tabControl1.TabIndex = 121;
            this.tabControl1.Selecting += new TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabProduitsPExp
            // 
            this.tabProduitsPExp.BackColor = SystemColors.ControlLight;
            this.tabProduitsPExp.Controls.Add(this.dgvLigneLivraison);
            this.tabProduitsPExp.Location = new Point(4, 24);
            this.tabProduitsPExp.Name = "tabProduitsPExp";
            this.tabProduitsPExp.Padding = new Padding(3);
            this.tabProduitsPExp.Size = new Size(988, 412);
            this.tabProduitsPExp.TabIndex = 0;
            this.tabProduitsPExp.Text = "Livraison partiellement expédiée";
            // 
            // tabEmplCommandePrep
            // 
            this.tabEmplCommandePrep.BackColor = SystemColors.ControlLight;
            this.tabEmplCommandePrep.Controls.Add(this.btnSelectAll);
            this.tabEmplCommandePrep.Controls.Add(this.dgvEmplProduit);
            this.tabEmplCommandePrep.Controls.Add(this.label6);
            this.tabEmplCommandePrep.Controls.Add(this.label3);
            this.tabEmplCommandePrep.Controls.Add(this.btnEnregistrer);
            this.tabEmplCommandePrep.Controls.Add(this.cmbLoc);
            this.tabEmplCommandePrep.Location = new Point(4, 24);
            this.tabEmplCommandePrep.Name = "tabEmplCommandePrep";
            this.tabEmplCommandePrep.Padding = new Padding(3);
            this.tabEmplCommandePrep.Size = new Size(988, 412);
            this.tabEmplCommandePrep.TabIndex = 1;
            this.tabEmplCommandePrep.Text = "Emplacement de la commande préparée";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Cursor = Cursors.Hand;
            this.btnSelectAll.FlatAppearance.BorderSize = 0;
            this.btnSelectAll.FlatStyle = FlatStyle.Flat;
            this.btnSelectAll.Image = Properties.Resources.multiSelect;
            this.btnSelectAll.Location = new Point(916, 46);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new Size(40, 34);
            this.btnSelectAll.TabIndex = 122;
            this.btnSelectAll.TabStop = false;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new EventHandler(this.btnSelectAll_Click);
            // 
            // dgvEmplProduit
            // 
            this.dgvEmplProduit.AllowUserToAddRows = false;
            this.dgvEmplProduit.AllowUserToDeleteRows = false;
            this.dgvEmplProduit.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvEmplProduit.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvEmplProduit.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            this.dgvEmplProduit.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvEmplProduit.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEmplProduit.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.ColEmpl,
            this.dataGridViewCheckBoxColumn1,
            this.ColSupprimer});
            this.dgvEmplProduit.Location = new Point(16, 83);
            this.dgvEmplProduit.MultiSelect = false;
            this.dgvEmplProduit.Name = "dgvEmplProduit";
            this.dgvEmplProduit.RowHeadersVisible = false;
            this.dgvEmplProduit.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvEmplProduit.Size = new Size(966, 323);
            this.dgvEmplProduit.TabIndex = 121;
            this.dgvEmplProduit.TabStop = false;
            this.dgvEmplProduit.VirtualMode = true;
            this.dgvEmplProduit.CellClick += new DataGridViewCellEventHandler(this.dgvEmplProduit_CellClick);
            this.dgvEmplProduit.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvEmplProduit_CellValueNeeded);
            this.dgvEmplProduit.CellValuePushed += new DataGridViewCellValueEventHandler(this.dgvEmplProduit_CellValuePushed);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Ligne";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 0.3F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Produit/Stock";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 0.7F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Description";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // ColEmpl
            // 
            this.ColEmpl.HeaderText = "Emplacement";
            this.ColEmpl.Name = "ColEmpl";
            this.ColEmpl.ReadOnly = true;
            this.ColEmpl.Width = 160;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Width = 30;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // dtpDateIns
            // 
            this.dtpDateIns.CalendrierOuvert = false;
            this.dtpDateIns.Date = new DateTime(2015, 8, 21, 0, 0, 0, 0);
            this.dtpDateIns.DateSaisie = null;
            this.dtpDateIns.DateTexte = null;
            this.dtpDateIns.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateIns.FormatAfficheDate = null;
            this.dtpDateIns.Location = new Point(312, 107);
            this.dtpDateIns.MinimumSize = new Size(23, 23);
            this.dtpDateIns.Name = "dtpDateIns";
            this.dtpDateIns.Size = new Size(146, 23);
            this.dtpDateIns.TabIndex = 116;
            this.dtpDateIns.Visible = false;
            this.dtpDateIns.DateValide += new EventHandler(this.dtpDateIns_DateValide);
            // 
            // dtpDateDeReport
            // 
            this.dtpDateDeReport.CalendrierOuvert = false;
            this.dtpDateDeReport.Date = new DateTime(2015, 8, 21, 0, 0, 0, 0);
            this.dtpDateDeReport.DateSaisie = null;
            this.dtpDateDeReport.DateTexte = null;
            this.dtpDateDeReport.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateDeReport.FormatAfficheDate = null;
            this.dtpDateDeReport.Location = new Point(160, 107);
            this.dtpDateDeReport.MinimumSize = new Size(23, 23);
            this.dtpDateDeReport.Name = "dtpDateDeReport";
            this.dtpDateDeReport.Size = new Size(146, 23);
            this.dtpDateDeReport.TabIndex = 1;
            this.dtpDateDeReport.Visible = false;
            this.dtpDateDeReport.DateValide += new EventHandler(this.dtpDateDeReport_DateValide);
            // 
            // chkAffProdExp
            // 
            this.chkAffProdExp.AutoSize = true;
            this.chkAffProdExp.Location = new Point(545, 66);
            this.chkAffProdExp.Name = "chkAffProdExp";
            this.chkAffProdExp.Size = new Size(185, 19);
            this.chkAffProdExp.TabIndex = 122;
            this.chkAffProdExp.TabStop = false;
            this.chkAffProdExp.Text = "Afficher les produits expédiés";
            this.chkAffProdExp.UseVisualStyleBackColor = true;
            this.chkAffProdExp.Visible = false;
            this.chkAffProdExp.CheckedChanged += new EventHandler(this.chkAffProdExp_CheckedChanged);
            // 
            // frmChangerStatut
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1015, 597);
            this.Controls.Add(this.chkAffProdExp);
            this.Controls.Add(this.lblMsgPExp);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.dtpDateIns);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpDateDeReport);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbStatut);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.label5);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmChangerStatut";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Changer de statut";
            this.Shown += new EventHandler(this.frmChangerStatut_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLigneLivraison)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabProduitsPExp.ResumeLayout(false);
            this.tabEmplCommandePrep.ResumeLayout(false);
            this.tabEmplCommandePrep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmplProduit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
