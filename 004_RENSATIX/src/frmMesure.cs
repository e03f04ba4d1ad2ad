/*
 * Edits one measurement form ("bon de mesure") for a transaction: a virtual-mode grid of detail
 * lines, plus a supplier/employee, a comment, a "measurements received" flag and an optional link
 * to a scheduled occurrence. One constructor takes a ready detail list; the other fills a combo
 * box with the transaction's measures, and the combo's "All" entry shows every detail read-only.
 * The grid never holds data itself: CellValueNeeded reads from lstDtlMesure and CellValuePushed
 * writes back into it, so the row count must be rebuilt whenever the list changes.
 * qitmEnregistrer_MenuItemActivated is the central save, and most other actions call it first and
 * then check idMesureEnCours to learn whether the save went through.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Properties;
using Microsoft.VisualBasic;
using Syncfusion.Pdf;
using System.IO;
using RENSATIX.PDF;

namespace RENSATIX
{
    public partial class frmMesure : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Attributs
        /// <summary>
        /// Backing store for the virtual grid: grid row i always shows lstDtlMesure[i], so any add
        /// or remove must be followed by clearing and re-adding the grid rows.
        /// </summary>
        private List<MesuresSurface.Detail> lstDtlMesure;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrReparation;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmEnregistrer;
        private QToolItem qitmImprimer;
        private QToolItem qitmImporterBV;
        private CustomDataGridView dgvDetail;
        private QToolItem qitmImprimerCourriel;
        private Label label1;
        private TextBox txtFS;
        private Button btnRechercherFS;
        private ComboBox cmbLstMesures;
        private Label lblFS;
        private Button btnAjouterAHoraire;
        private CheckBox chkMesuresRecues;
        /// <summary>
        /// Id of the measure being edited; 0 means it has not been saved yet, and several actions
        /// stop when it is still 0 after a save attempt.
        /// </summary>
        private int idMesureEnCours;
        private Label lblNumero;
        private Label label2;
        private RichTextBox txtCommentaire;
        /// <summary>
        /// Transaction whose lines are measured; supplies the id, client and reference used when
        /// saving, scheduling and printing.
        /// </summary>
        private Transaction transactionEnCours;
        /// <summary>
        /// Id of the scheduled occurrence linked to this measure; 0 means none, and this value is
        /// written to the measure on every save.
        /// </summary>
        private int idOccurenceEnCours = 0;
        private DataGridViewTextBoxColumn ColIdLigneTransaction;
        private DataGridViewTextBoxColumn ColLigne;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColQteVendu;
        private DataGridViewTextBoxColumn ColUm;
        private DataGridViewTextBoxColumn ColMesure;
        private DataGridViewTextBoxColumn ColDetail;
        private DataGridViewTextBoxColumn ColMtnInsPrevue;
        private DataGridViewImageColumn ColConditions;
        private DataGridViewImageColumn ColSupprimer;
        private QToolItem qitmImporterNotePiece;
        private Label label3;
        private Label lblDateMesure;
        private Label lbltempsReserve;
        private Label label5;
        private Button btnSupprimerOccurence;
        #endregion

        #region New
        /// <summary>
        /// Opens the form on a detail list supplied by the caller. The combo box stays hidden here,
        /// so the conditions and delete icons are always shown, and the measure only gets an id on
        /// its first save.
        /// </summary>
        public frmMesure(List<MesuresSurface.Detail> lst, Transaction transac)
        {

            InitializeComponent();
            dgvDetail.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            lstDtlMesure = lst;
            transactionEnCours = transac;

            Chargement();

            

            // Virtual mode: adding this many empty rows is enough, because the cell values come
            // from lstDtlMesure through CellValueNeeded.
            dgvDetail.Rows.Add(lstDtlMesure.Count);

            for (int idTransacEnsemble = 0, ligne = 0, i = 0; i < dgvDetail.RowCount; i++)
            {
                if (lstDtlMesure[i].IdTransactionEnsemble != 0 && lstDtlMesure[i].IdTransactionEnsemble != idTransacEnsemble)
                {
                    idTransacEnsemble = lstDtlMesure[i].IdTransactionEnsemble;
                    ligne = 0;
                }

                if (lstDtlMesure[i].IdTransactionEnsemble > 0)
                {
                    ligne++;
                    lstDtlMesure[i].LigneAffichage = lstDtlMesure[i].Ligne.ToString() + "." + ligne.ToString();
                }

            }
        }

        #endregion

        #region Constructeurs
        /// <summary>
        /// Utilisé pour visualiser la liste des mesures d'une transaction
        /// </summary>
        /// <param name="transac"></param>
        public frmMesure(Transaction transac)
        {
            InitializeComponent();
            dgvDetail.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            transactionEnCours = transac;

            Chargement();

            // Measures already recorded for this transaction; each becomes one entry of the combo
            // box.
            List<MesuresSurface> mesure = MesuresSurface.GetLstMesureParIdTransaction(transactionEnCours.IdTransaction);
            
            if (Langue.IsAnglais())
            {
                // Placeholder with id 0 at index 0 stands for the "All" view; the selection
                // handler tests SelectedIndex == 0 to load every detail of the transaction and
                // lock editing.
                mesure.Insert(0, new MesuresSurface(0, transactionEnCours.IdTransaction, "All"));
            }
            else
            {
                mesure.Insert(0, new MesuresSurface(0, transactionEnCours.IdTransaction, "Tous"));
            }
            cmbLstMesures.DisplayMember = "Numero";
            cmbLstMesures.ValueMember = "idMesure";
            // Binding the list selects its first entry, which raises SelectedIndexChanged and
            // loads the "All" view.
            cmbLstMesures.DataSource = mesure;
            // Making the combo visible changes CellValueNeeded: the icons in columns 8 and 9 are
            // then shown only when a specific measure, not "All", is selected.
            cmbLstMesures.Visible = true; 

        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Méthode qui exécute les algorithmes de chargement.
        /// </summary>
        private void Chargement()
        {
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(txtFS);
            Traduction();
        }

        /// <summary>
        /// Read-only state used for the "All" view: turns off every action and makes the Mesure,
        /// Détail and labour cost cells (columns 5, 6, 7) read-only. It works row by row, so it
        /// must run after the grid rows have been added.
        /// </summary>
        private void BloquerChamp()
        {
            this.qitmEnregistrer.Enabled = false;
            this.qitmImporterBV.Enabled = false;
            this.qitmImprimer.Enabled = false;
            this.qitmImprimerCourriel.Enabled = false;
            this.btnAjouterAHoraire.Enabled = false;
            this.qitmImporterNotePiece.Enabled = false;
            this.txtFS.Enabled = false;
            this.btnRechercherFS.Enabled = false;
            this.chkMesuresRecues.Enabled = false;
            this.txtCommentaire.Enabled = false;
            this.btnSupprimerOccurence.Enabled = false;

            for (int i = 0; i < dgvDetail.RowCount; i++)
            {
                dgvDetail.Rows[i].Cells[5].ReadOnly = true;
                dgvDetail.Rows[i].Cells[6].ReadOnly = true;
                dgvDetail.Rows[i].Cells[7].ReadOnly = true;
            }
            
        }

        /// <summary>
        /// Reverse of BloquerChamp, used when one measure is selected. It re-enables the supplier
        /// box too, so a caller that has a linked occurrence must disable it again afterwards.
        /// </summary>
        private void DebloquerChamp()
        {
            this.qitmEnregistrer.Enabled = true;
            this.qitmImporterBV.Enabled = true;
            this.qitmImprimer.Enabled = true;
            this.qitmImprimerCourriel.Enabled = true;
            this.btnAjouterAHoraire.Enabled = true;
            this.qitmImporterNotePiece.Enabled = true;
            this.txtFS.Enabled = true;
            this.btnRechercherFS.Enabled = true;
            this.chkMesuresRecues.Enabled = true;
            this.txtCommentaire.Enabled = true;
            this.btnSupprimerOccurence.Enabled = true;

            for (int i = 0; i < dgvDetail.RowCount; i++)
            {
                dgvDetail.Rows[i].Cells[5].ReadOnly = false;
                dgvDetail.Rows[i].Cells[6].ReadOnly = false;
                dgvDetail.Rows[i].Cells[7].ReadOnly = false;
            }

        }

        /// <summary>
        /// After the rows are rebuilt, colours the conditions cell of each row that has
        /// installation conditions stored for its transaction line, and recomputes the "Ligne.n"
        /// numbering the same way the first constructor does, since the list may have been
        /// reloaded.
        /// </summary>
        private void PossedeCondition()
        {
            for (int idTransacEnsemble = 0, ligne = 0, i = 0; i < dgvDetail.RowCount; i++)
            {

                if (MesuresSurface.Conditions.Exist(lstDtlMesure[i].IdLigneTransaction))
                {
                    dgvDetail.Rows[i].Cells[8].Style.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    dgvDetail.Rows[i].Cells[8].Style.BackColor = SystemColors.ButtonFace;
                }

                if (lstDtlMesure[i].IdTransactionEnsemble != 0 && lstDtlMesure[i].IdTransactionEnsemble != idTransacEnsemble)
                {
                    idTransacEnsemble = lstDtlMesure[i].IdTransactionEnsemble;
                    ligne = 0;
                }

                if (lstDtlMesure[i].IdTransactionEnsemble > 0)
                {
                    ligne++;
                    lstDtlMesure[i].LigneAffichage = lstDtlMesure[i].Ligne.ToString() + "." + ligne.ToString();
                }

            }
        }

        /// <summary>
        /// Méthode qui traduit la fiche
        /// </summary>
        private void Traduction()
        {
            qitmQuitter.Title = Strings.en_CA.Mesure.Fermer;
            qitmEnregistrer.Title = Strings.en_CA.Mesure.Enregistrer;
            qitmImprimer.Title = Strings.en_CA.Mesure.Imprimer;
            qitmImprimerCourriel.Title = Strings.en_CA.Mesure.Courriel;
            qitmImporterBV.Title = Strings.en_CA.Mesure.ImporterBV;
            chkMesuresRecues.Text = Strings.en_CA.Mesure.MesuresRecues;
            label2.Text = Strings.en_CA.Mesure.Commentaire;
            label3.Text = Strings.en_CA.Mesure.DateMesure;
            label5.Text = Strings.en_CA.Mesure.TempsReserve;
            this.btnAjouterAHoraire.Text = Strings.en_CA.Mesure.AjouterHoraire;
            this.Text = Strings.en_CA.Mesure.NomMesure;
            this.dgvDetail.Columns[1].HeaderText = Strings.en_CA.Mesure.Ligne;
            this.dgvDetail.Columns[2].HeaderText = Strings.en_CA.Mesure.Description;
            this.dgvDetail.Columns[3].HeaderText = Strings.en_CA.Mesure.QteCommande;
            this.dgvDetail.Columns[4].HeaderText = Strings.en_CA.Mesure.UM;
            this.dgvDetail.Columns[5].HeaderText = Strings.en_CA.Mesure.NomMesure;
            this.dgvDetail.Columns[6].HeaderText = Strings.en_CA.Mesure.Detail;
            this.dgvDetail.Columns[7].HeaderText = Strings.en_CA.Mesure.CoutMainDoeuvre;
            if (Langue.IsAnglais())
                toolTip1.SetToolTip(this.btnSupprimerOccurence, "Remove that date scheduled from the measure form");
            else
                toolTip1.SetToolTip(this.btnSupprimerOccurence, "Retirer cette date prévue à l'horaire du bon de mesure");
            // The notes import title, the conditions header and the supplier label are set only in
            // English; in French they keep the designer text.
            if (Langue.IsAnglais())
            {
                qitmImporterNotePiece.Title = "Import notes and rooms";
                this.dgvDetail.Columns[8].HeaderText = "Installation requirements";
                this.label1.Text = "Subcontractor / Employee";
            }
        }

        #endregion

        #region Événements

        /// <summary>
        /// Supplies each grid cell from lstDtlMesure; the row bound check guards against rows
        /// outside the list.
        /// </summary>
        private void dgvDetail_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDtlMesure.Count)
            {
                switch (e.ColumnIndex)
                {
                    // Hidden column: ensemble lines show their "Ligne.n" text, other lines their
                    // transaction line id.
                    case 0:
                        if (lstDtlMesure[e.RowIndex].IdTransactionEnsemble > 0)
                            e.Value = lstDtlMesure[e.RowIndex].LigneAffichage;
                        else
                            e.Value = lstDtlMesure[e.RowIndex].IdLigneTransaction;
                        break;
                    case 1:
                        e.Value = lstDtlMesure[e.RowIndex].Ligne;
                        break;
                    case 2:
                        e.Value = lstDtlMesure[e.RowIndex].Description;
                        break;
                    case 3:
                        e.Value = Methodes.DecimalToString(lstDtlMesure[e.RowIndex].QteCommande);
                        break;
                    case 4:
                        e.Value = lstDtlMesure[e.RowIndex].UM;
                        break;
                    case 5:
                        e.Value = lstDtlMesure[e.RowIndex].Mesure;
                        break;
                    case 6:
                        e.Value = lstDtlMesure[e.RowIndex].Details;
                        break;
                    case 7:
                        // Formatted as currency with the current culture, so it is display text;
                        // edits to this column come back through CellValuePushed and are parsed
                        // there.
                        e.Value = lstDtlMesure[e.RowIndex].MtnInstallationPrevue.ToString("C");
                        break;
                    case 8:
                        // An empty hidden combo has SelectedIndex -1, so the icons show in the
                        // list-based constructor; in browse mode they are hidden only for the
                        // "All" entry.
                        if (cmbLstMesures.SelectedIndex > 0 || cmbLstMesures.Visible == false)
                            e.Value = Resources.roadworks;
                        break;
                    case 9:
                        if (cmbLstMesures.SelectedIndex > 0 || cmbLstMesures.Visible == false)
                            e.Value = Resources.supprimer;
                        break;

                }
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        private void frmMesure_Shown(object sender, EventArgs e)
        {
            dgvDetail.ClearSelection();
        }

        /// <summary>
        /// Writes user edits back into the list; only the three editable columns are handled, and
        /// nothing reaches the database until a save.
        /// </summary>
        private void dgvDetail_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDtlMesure.Count)
            {
                switch (e.ColumnIndex)
                {
                    case 5:
                        // A cleared cell pushes null; it is stored as an empty string, and text is
                        // stored in upper case.
                        if (e.Value == null) e.Value = string.Empty;
                        lstDtlMesure[e.RowIndex].Mesure = e.Value.ToString().ToUpper();
                        break;
                    case 6:
                        if (e.Value == null) e.Value = string.Empty;
                        lstDtlMesure[e.RowIndex].Details = e.Value.ToString().ToUpper();
                        break;
                    case 7:
                        // Negative amounts are stored as 0; for example an entry of -5 becomes 0.
                        float val = Methodes.champFloat(e.Value);
                        if (val < 0) val = 0;
                        lstDtlMesure[e.RowIndex].MtnInstallationPrevue = val;
                        break;
                }
            }
        }

        /// <summary>
        /// Checks the supplier number typed in txtFS. A blank box clears the name label; an unknown
        /// number clears it and puts focus back on the box with its text selected; a known one
        /// shows the display name (or the plain name when that is blank) and rewrites the box with
        /// the stored number. The arguments are not used, so callers pass null.
        /// </summary>
        private void txtFS_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFS.Text))
            {
                lblFS.ResetText();
            }
            else
            {
                Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFS.Text);
                if (fournisseur == null)
                {
                    lblFS.ResetText();
                    txtFS.Focus();
                    txtFS.SelectAll();
                }
                else {
                    lblFS.Text = string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.Nom : fournisseur.NomAffichage;
                    txtFS.Text = fournisseur.Numero;

                }
            }

        }

        /// <summary>
        /// Opens the supplier search dialog and uses only the first selected supplier, then runs
        /// the validation to fill the name label.
        /// </summary>
        private void btnRechercherFS_Click(object sender, EventArgs e)
        {
            frmRechercheFournService2 frm = new frmRechercheFournService2(false, DateTime.Now, true, frmRechercheFournService2.AppelerPar.autre, false, false);
            frm.ShowDialog();
            if (frm.LstFournSelectionne != null && frm.LstFournSelectionne.Count > 0)
            {
                Comptabilite.Fournisseur fournisseur = frm.LstFournSelectionne[0];
                if (fournisseur != null)
                {
                    txtFS.Text = fournisseur.Numero;
                    txtFS_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// F1 in the supplier box opens the same search as the magnifier button.
        /// </summary>
        private void txtFS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercherFS_Click(null, null);
        }

        /// <summary>
        /// Saves the measure header and then every detail line. Without a known supplier it only
        /// highlights txtFS (txtFS_TextChanged removes the highlight) and leaves idMesureEnCours
        /// unchanged, which is how callers detect a failed save.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFS.Text.Trim());
            if (fournisseur == null || string.IsNullOrWhiteSpace(txtFS.Text))
            {
                txtFS.Focus();
                txtFS.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                Cursor = Cursors.AppStarting;
                // The number is left empty here; on insert the stored number is read back into
                // lblNumero.
                MesuresSurface mesure = new MesuresSurface(idMesureEnCours, transactionEnCours.IdTransaction, string.Empty);
                mesure.IdFournisseurService = fournisseur.IdFournisseur;
                mesure.IdOccurence = idOccurenceEnCours;
                mesure.MesuresRecues = chkMesuresRecues.Checked;
                mesure.Commentaire = txtCommentaire.Text.Trim();
                // First save inserts and keeps the new id, so later saves update the same record.
                if (idMesureEnCours == 0)
                {
                    mesure.Insert();
                    idMesureEnCours = mesure.IdMesure;
                    lblNumero.Text = mesure.Numero;
                }
                else
                    mesure.Update();
                // Commits a cell still in edit so CellValuePushed copies its value into the list
                // before the details are written.
                if (dgvDetail.IsCurrentCellDirty) dgvDetail.EndEdit();
                // Existing detail lines are updated; new ones are tied to this measure's id before
                // being inserted.
                foreach (var m in lstDtlMesure)
                {
                    if (m.Exist())
                        m.Update();
                    else
                    {
                        m.IdMesure = mesure.IdMesure;
                        m.Insert();
                    }
                }
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Picks or creates a schedule occurrence for this measure. The list is filtered by the
        /// typed supplier when one is found, and otherwise opened with no supplier filter.
        /// </summary>
        private void btnAjouterAHoraire_Click(object sender, EventArgs e)
        {
            Comptabilite.Fournisseur fr = null;
            if (!string.IsNullOrWhiteSpace(txtFS.Text))
                fr = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFS.Text.Trim());
            Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);
            string nomClient = client.Nom;
            // Individual clients are shown as "first name last name"; other client types use the
            // name alone.
            if (client.TypeDeClient == Comptabilite.Client.TypeClient.particulier)
                nomClient = client.Prenom + ' ' + client.Nom;

            frmLstOccurences frm;
            if (fr == null)
                frm = new frmLstOccurences(transactionEnCours.Reference, nomClient, frmLstOccurences.Provenance.mesure, transactionEnCours.TypeTransaction, client.Numero, frmLstOccurences.TypeAffiche.aucun, false, 0);
            else
                frm = new frmLstOccurences(transactionEnCours.Reference, nomClient, frmLstOccurences.Provenance.mesure, transactionEnCours.TypeTransaction, fr.IdFournisseur, client.Numero);
            frm.ShowDialog();
            int idLigneSelectionnee = frm.IdOccurrenceSelectionnee;
            // When the dialog returns no selection and the measure is already saved, the
            // occurrence stored on the measure is used, so the labels are refreshed from it;
            // without either the method stops.
            if (frm.IdOccurrenceSelectionnee <= 0)
            {
                if (idMesureEnCours > 0)
                {
                    MesuresSurface mesure = MesuresSurface.GetMesureParId(idMesureEnCours);
                    idLigneSelectionnee = mesure.IdOccurence;
                }
            }
            if (idLigneSelectionnee <= 0)
                return;
            var occur = InstallationOccurence.GetOccurenceParId(idLigneSelectionnee);
            idOccurenceEnCours = occur.Id;

            // The occurrence's supplier replaces whatever was typed, and the supplier fields are
            // locked while an occurrence is linked.
            var cb = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(occur.IdFournService);
            if (cb != null)
            {
                txtFS.Text = cb.Numero;
                lblFS.Text = string.IsNullOrWhiteSpace(cb.NomAffichage) ? cb.Nom : cb.NomAffichage;
                txtFS.Enabled = false;
                btnRechercherFS.Enabled = false;
            }

            lblDateMesure.Text = occur.Date.ToLongDateString();
            // A zero reserved time with a text value shows the text; otherwise the formatted time
            // is shown.
            if (occur.TempsReserve == 0 && !string.IsNullOrWhiteSpace(occur.StrTempsReserve))
            {
                lbltempsReserve.Text = occur.StrTempsReserve;
            }
            else {
                lbltempsReserve.Text = occur.TempsReserveToString();
            }

            // Saving right away stores the occurrence link; on a new measure this also creates it,
            // provided the supplier is known.
            qitmEnregistrer_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Reloads the form for the chosen combo entry: every header field is cleared first, then
        /// the details of the whole transaction (entry 0) or of one measure are loaded, and the
        /// grid rows are rebuilt from the new list.
        /// </summary>
        private void cmbLstMesures_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblDateMesure.ResetText();
            lbltempsReserve.ResetText();
            txtFS.ResetText();
            lblFS.ResetText();
            chkMesuresRecues.Checked = false;
            lblNumero.ResetText();
            txtCommentaire.ResetText();
            lstDtlMesure = new List<MesuresSurface.Detail>();

            if (cmbLstMesures.SelectedIndex == 0)
                lstDtlMesure = MesuresSurface.Detail.GetLstDetailParTransacPourVirtualMode(transactionEnCours.IdTransaction);
            else
                lstDtlMesure = MesuresSurface.Detail.GetLstDetailParMesurePourVirtualMode(Convert.ToInt32(cmbLstMesures.SelectedValue));

            dgvDetail.Rows.Clear();
            if (lstDtlMesure.Count > 0)
            {
                dgvDetail.Rows.Add(lstDtlMesure.Count);
                dgvDetail.ClearSelection();

            }

            // Runs before BloquerChamp or DebloquerChamp so the colours and numbering apply to the
            // fresh rows.
            PossedeCondition();
            if (cmbLstMesures.SelectedIndex == 0)
            {
                // "All" is not a real measure, so the ids are zeroed and editing is locked.
                idMesureEnCours = 0;
                idOccurenceEnCours = 0;
                BloquerChamp();
            }
            else
            {
                MesuresSurface mesure = MesuresSurface.GetMesureParId(Convert.ToInt32(cmbLstMesures.SelectedValue));
                idMesureEnCours = mesure.IdMesure;
                idOccurenceEnCours = mesure.IdOccurence;
                lblNumero.Text = mesure.Numero;
                txtCommentaire.Text = mesure.Commentaire;
                chkMesuresRecues.Checked = mesure.MesuresRecues;
                Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(mesure.IdFournisseurService);
                txtFS.Text = fournisseur.Numero;
                lblFS.Text = string.IsNullOrWhiteSpace(fournisseur.NomAffichage)?fournisseur.Nom:fournisseur.NomAffichage;
                DebloquerChamp();
                // With a linked occurrence the date and reserved time are shown, and the supplier
                // stays locked because it comes from the occurrence.
                if (idOccurenceEnCours > 0)
                {
                    var occur = InstallationOccurence.GetOccurenceParId(idOccurenceEnCours);
                    lblDateMesure.Text = occur.Date.ToLongDateString();
                    if (occur.TempsReserve == 0 && !string.IsNullOrWhiteSpace(occur.StrTempsReserve))
                    {
                        lbltempsReserve.Text = occur.StrTempsReserve;
                    }
                    else
                    {
                        lbltempsReserve.Text = occur.TempsReserveToString();
                    }
                    txtFS.Enabled = false;
                    btnRechercherFS.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Handles clicks on the icon columns: 8 opens installation conditions, 9 removes a line.
        /// Nothing happens in the "All" view.
        /// </summary>
        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && (e.ColumnIndex == 9 || e.ColumnIndex == 8))
            {
                if (cmbLstMesures.SelectedIndex == 0)
                    return;

                if (e.ColumnIndex == 8)
                {
                    // Conditions are edited for a saved measure, so it saves first and stops if
                    // the save failed.
                    qitmEnregistrer_MenuItemActivated(null, null);
                    if (idMesureEnCours == 0) return;
                    frmLstConditionsMesure frm = new frmLstConditionsMesure(lstDtlMesure[e.RowIndex].IdLigneTransaction);
                    frm.ShowDialog();
                    // Recolours the conditions cells, since the dialog may have added or removed
                    // conditions.
                    PossedeCondition();
                    dgvDetail.ClearSelection();

                }
                else if (e.ColumnIndex == 9)
                {
                    string stringMessage;
                    if (Langue.IsAnglais())
                        stringMessage = "Do you want to delete this retail line from the current measure form?";
                    else
                        stringMessage = "Désirez-vous supprimer cette ligne de détail du bon de mesure en cours?";

                    if (MessageBox.Show(stringMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                    // The stored detail and its conditions are deleted only if the line exists in
                    // the database; an unsaved line is just dropped from the list.
                    var dtl =
                        MesuresSurface.Detail.GetDetailParIdLigneTransac(lstDtlMesure[e.RowIndex].IdLigneTransaction);
                    if (dtl != null)
                    {
                        dtl.Delete();
                        MesuresSurface.Conditions.SupprimerConditions(dtl.IdLigneTransaction);
                    }

                    // Removing from the list shifts later rows up, so the grid rows are rebuilt
                    // from the new count.
                    lstDtlMesure.RemoveAt(e.RowIndex);
                    dgvDetail.Rows.Clear();
                    if (lstDtlMesure.Count > 0)
                    {
                        dgvDetail.Rows.Add(lstDtlMesure.Count);
                        PossedeCondition();
                        dgvDetail.ClearSelection();
                    }
                }
            }
        }

        /// <summary>
        /// Asks for an output (printer, screen, PDF or email), saves the measure, then builds the
        /// report from the measure and details read back from the database, so the output shows the
        /// stored data. A cancelled dialog or a failed save stops before any output.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmImpressionDialog frm = null;
            if (Langue.IsAnglais())
                frm = new frmImpressionDialog(frmImpressionDialog.quelRapport.mesure, "Measure", false);
            else
                frm = new frmImpressionDialog(frmImpressionDialog.quelRapport.mesure, "Mesure", false);
            frm.ShowDialog();

            if (frm.SortieSelectionnee == frmImpressionDialog.Sortie.annule)
                return;

            PrinterSettings settings = new PrinterSettings();
            settings.PrinterName = frm.ImprimanteChoisie;
            settings.Copies = frm.NbrCopies;
            // Landscape pages are set on the printer settings handed to the print document.
            settings.DefaultPageSettings.Landscape = true;
            qitmEnregistrer_MenuItemActivated(null, null);
            if (idMesureEnCours == 0) return;
            MesuresSurface mesure = MesuresSurface.GetMesureParId(idMesureEnCours);

            ImpTransaction tran = new ImpTransaction(ImpTransaction.AppelePar.mesure, mesure.Numero, transactionEnCours.Reference.ToString(), settings);
            tran.MesureSurface = mesure;
            tran.LstDtlMesure = MesuresSurface.Detail.GetLstDetailParMesurePourVirtualMode(mesure.IdMesure);
            if (frm.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                tran.Print();
            else if (frm.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
            {
                PrintPreviewDialog ppd = new PrintPreviewDialog();
                foreach (Control c in ppd.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                ppd.MdiParent = this.MdiParent;
                ppd.PrintPreviewControl.AutoZoom = false;
                ppd.PrintPreviewControl.Zoom = 1;
                ppd.WindowState = FormWindowState.Maximized;
                // The same print document is used for the preview as for printing.
                ppd.Document = (PrintDocument)tran;
                ppd.Show();
            }
            else if (frm.SortieSelectionnee == frmImpressionDialog.Sortie.pdf)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = "c:\\";
                sfd.Filter = "PDF files (*.pdf)|*.pdf";
                if (sfd.ShowDialog().Equals(DialogResult.Cancel))
                    return;
                Cursor = Cursors.AppStarting;
                // PDF output uses a separate report builder that returns a Syncfusion PdfDocument,
                // which is written to the chosen file; any error while writing is shown in a
                // message box.
                ImpTransac tranSync = new ImpTransac(ImpTransac.AppelePar.mesure);
                PdfDocument pdf = tranSync.ImprimerMesure(mesure, MesuresSurface.Detail.GetLstDetailParMesurePourVirtualMode(mesure.IdMesure));
                try
                {
                    FileStream writer = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write);
                    pdf.Save(writer);
                    writer.Close();
                    Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message);
                }
            }
            else if (frm.SortieSelectionnee == frmImpressionDialog.Sortie.courriel)
                qitmImprimerCourriel_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Saves, then opens the mail client addressed to the measure's supplier with a subject and
        /// content built from the stored measure and details.
        /// </summary>
        private void qitmImprimerCourriel_MenuItemActivated(object sender, QMenuEventArgs e)
        {

            qitmEnregistrer_MenuItemActivated(null, null);
            if (idMesureEnCours == 0) return;
            MesuresSurface mesure = MesuresSurface.GetMesureParId(idMesureEnCours);
            Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(mesure.IdFournisseurService);

            // With no email on file, the user is asked for one; an empty answer cancels, otherwise
            // it is set on the supplier and UpdateCourriel is called before sending.
            if (string.IsNullOrWhiteSpace(fournisseur.Courriel))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "This service provider doesn't have an email. Please enter a valid email address.";
                else
                    message = "Ce fournisseur de service ne possède pas de courriel. Veuillez saisir une adresse de courriel valide.";
                string courriel = Interaction.InputBox(message, "Attention");
                if (string.IsNullOrWhiteSpace(courriel))
                    return;
                fournisseur.Courriel = courriel;
                fournisseur.UpdateCourriel();
            }
            ImpTransac tranSync = new ImpTransac(ImpTransac.AppelePar.mesure);
            Methodes.OuvrirClientDeMessagerie(
                new List<string> { fournisseur.Courriel },
                Langue.IsAnglais()
                    ? "Measurement"
                    : "Mesure",
                tranSync.ImprimerMesurePourCourriel(mesure, MesuresSurface.Detail.GetLstDetailParMesurePourVirtualMode(mesure.IdMesure)));
        }

        /// <summary>
        /// Saves first so imported lines have a measure id, then lets the user pick transaction
        /// lines to add. Each picked line is inserted into the database at once, unlike grid edits,
        /// which wait for the next save.
        /// </summary>
        private void qitmImporterBV_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            qitmEnregistrer_MenuItemActivated(null, null);
            if (idMesureEnCours == 0) return;
            frmImporter frmImporter = new frmImporter(frmImporter.AppelePar.mesure, transactionEnCours.IdTransaction, idMesureEnCours);
            frmImporter.ShowDialog();
            // Stops when the dialog returns no list or nothing is ticked.
            if (frmImporter.LstVmImporter == null ||
                frmImporter.LstVmImporter.Count(im => im.Selectionner) <= 0) return;

            foreach (var importer in frmImporter.LstVmImporter.FindAll(im => im.Selectionner))
            {
                var dtl = new MesuresSurface.Detail(idMesureEnCours, importer.IdLigneTransaction);
                dtl.Ligne = importer.Ligne;
                dtl.Description = importer.Description;
                dtl.QteCommande = importer.QteComm;
                dtl.UM = importer.UM;
                dtl.Insert();
                lstDtlMesure.Add(dtl);
            }
            dgvDetail.Rows.Clear();
            if (lstDtlMesure.Count > 0)
                dgvDetail.Rows.Add(lstDtlMesure.Count);
            dgvDetail.ClearSelection();
        }

        /// <summary>
        /// Appends each line's parts and notes to its Details text, skipping lines that have
        /// neither. For example, empty Details with Pieces "A" and empty Notes gives "A | ", and
        /// Details "X" gives "X | A | ". Each run appends again, and the text is stored only on the
        /// next save.
        /// </summary>
        private void qitmImporterNotePiece_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (lstDtlMesure == null) return;
            foreach (var dtl in lstDtlMesure)
            {
                if (string.IsNullOrWhiteSpace(dtl.Pieces) && string.IsNullOrWhiteSpace(dtl.Notes)) continue;
                if (string.IsNullOrWhiteSpace(dtl.Details))
                    dtl.Details = dtl.Pieces + " | " + dtl.Notes;
                else
                    dtl.Details += " | " + dtl.Pieces + " | " + dtl.Notes;
            }

            // Repainting makes the virtual grid ask for the changed Details values again.
            Refresh();
        }

        /// <summary>
        /// Unlinks the scheduled occurrence, frees the supplier fields and saves so the measure is
        /// stored with occurrence 0; if the save fails for lack of a supplier, the link is cleared
        /// only on the form.
        /// </summary>
        private void btnSupprimerOccurence_Click(object sender, EventArgs e)
        {
            idOccurenceEnCours = 0;
            lblDateMesure.ResetText();
            lbltempsReserve.ResetText();
            txtFS.Enabled = true;
            btnRechercherFS.Enabled = true;
            qitmEnregistrer_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Removes the highlight that a failed save puts on the supplier box as soon as the user
        /// types.
        /// </summary>
        private void txtFS_TextChanged(object sender, EventArgs e)
        {
            txtFS.BackColor = SystemColors.Window;
        }
        #endregion

    }
}
