/*
 * Lists the scheduled occurrences of one transaction reference in a virtual-mode grid, with each
 * occurrence followed by its delivery rows, and lets the user open, edit, print or pick one of
 * them. A constructor stores the reference, the origin (Provenance) and the display filter, then
 * calls Chargement. Chargement fills the grid through ChargerTbl, applies English labels and binds
 * the active branches to the combo box. The Shown handler then hides toolbar items and controls
 * according to the origin. ChargerTbl replaces the shared occurences list, and the grid's
 * CellValueNeeded, CellFormatting and CellClick handlers read that list by row index, so the
 * grid's row count must match it. When the form closes, the picked occurrence and branch are left
 * in the two public fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    /// <summary>
    /// Cette fenêtre répertorie toutes les assignations de la transaction actuelle
    /// </summary>
    public partial class frmLstOccurences : QRibbonForm
    {
        /// <summary>
        /// Result of the form: the Id of the picked occurrence. It stays 0 when the form is closed
        /// without a valid pick, or when the picked occurrence is canceled or postponed.
        /// </summary>
        public int IdOccurrenceSelectionnee = 0;
        /// <summary>
        /// Branch number taken from cmbSuccursale when a pick succeeds. It stays null on every
        /// other path.
        /// </summary>
        public int? IdSuccursaleSelectionner = null;

        /// <summary>
        /// Transaction reference whose schedule is listed. It is passed to every query and to the
        /// web schedule.
        /// </summary>
        int reference = 0;
        /// <summary>
        /// Service provider filter, used only by the seulementTransacFsDateEtType query and by the
        /// mesure and commandePoseur web schedule calls. At 0 or below, the provider list sent to
        /// the query is left empty.
        /// </summary>
        int idFs = 0;
        Provenance provenance;
        /// <summary>
        /// Checked only against annule, which disables adding a new schedule entry.
        /// </summary>
        Transaction.TypeDeTransaction typeTransac;
        string noClient;
        /// <summary>
        /// Display filter. It is sent to the occurrence query and to the web schedule, and it
        /// chooses the window title and the branch label. The second constructor never sets it, so
        /// it keeps the enum default aucun.
        /// </summary>
        TypeAffiche typeAffiche;
        Livraisons.TypeLivraison typeLivraison;
        /// <summary>
        /// Date and schedule type (typeIns) used only when typeAffiche is
        /// seulementTransacFsDateEtType.
        /// </summary>
        DateTime date;
        InstallationAssignation.Type typeIns;
        public enum TypeAffiche { aucun, tous, seulementLivraison, seulementInstallation, seulementCueillette, livraisonEtInstallation, seulementTransacFsDateEtType }
        /// <summary>
        /// Backing store of the virtual grid: row i of dgvOccurences shows occurences[i]. Rows of
        /// the same occurrence share one Id and are expected to be contiguous. ChargerTbl replaces
        /// the list on every reload.
        /// </summary>
        List<InstallationOccurence> occurences;

        public enum Provenance { transaction = 0, livraison = 1, commandePoseur = 3, mesure = 4 }

        /// <summary>
        /// Main constructor. When idSuccursale is positive it preselects that branch. FormatPetit
        /// hides the reserved-time, last-change and calendar columns and shrinks the window to
        /// 1000x500.
        /// </summary>
        public frmLstOccurences(int reference, string client, Provenance prov, Transaction.TypeDeTransaction type, string noClient, TypeAffiche afficher, bool FormatPetit, int idSuccursale)
        {
            InitializeComponent();
            this.reference = reference;
            provenance = prov;
            typeTransac = type;
            this.noClient = noClient;
            typeAffiche = afficher;
            Chargement(client);
            // This runs after Chargement because the combo box only gets its DataSource at the end
            // of Chargement. Setting SelectedValue before the list is bound would not pick an
            // item.
            if (idSuccursale > 0) cmbSuccursale.SelectedValue = idSuccursale;
            if (FormatPetit)
            {
                ColTemps.Visible = false;
                ColDernierChangement.Visible = false;
                ColAffAssignation.Visible = false;
                Size = new Size(1000, 500);
            }
        }

        /// <summary>
        /// Constructor without a display filter: typeAffiche stays aucun, so none of the title
        /// branches in Chargement apply, and no branch is preselected.
        /// </summary>
        public frmLstOccurences(int reference, string client, Provenance prov, Transaction.TypeDeTransaction type, int idFs, string noClient)
        {
            InitializeComponent();
            this.idFs = idFs;
            this.reference = reference;
            provenance = prov;
            typeTransac = type;
            this.noClient = noClient;
            Chargement(client);
        }
        /// <param name="date">Utilisé spécifiquement pour l'affichage des assignations pour les attestations. On affiche toutes les assignations de la transaction pour le FS pour cette date</param>
        /// <param name="idFs">Utilisé spécifiquement pour l'affichage des assignations pour les attestations. On affiche toutes les assignations de la transaction pour le FS pour cette date</param>
        /// <param name="typeIns">Utilisé spécifiquement pour l'affichage des assignations pour les attestations. On affiche toutes les assignations de la transaction pour le FS pour cette date</param>
        public frmLstOccurences(int reference, string client, Provenance prov, Transaction.TypeDeTransaction type, string noClient, TypeAffiche afficher, DateTime date, int idFs, InstallationAssignation.Type typeIns, int idSuccursale)
        {
            // Used for attestations: typeAffiche is normally seulementTransacFsDateEtType here, so
            // ChargerTbl loads by provider, date and schedule type instead of by reference alone.
            // All fields must be set before Chargement, because Chargement loads the grid
            // immediately.
            InitializeComponent();
            this.reference = reference;
            provenance = prov;
            typeTransac = type;
            this.noClient = noClient;
            typeAffiche = afficher;
            this.date = date;
            this.idFs = idFs;
            this.typeIns = typeIns;
            Chargement(client);
            if (idSuccursale > 0) cmbSuccursale.SelectedValue = idSuccursale;
        }

        void Chargement(string client)
        {
            // Replaces the designer's alternating row colour with an empty style, so rows keep the
            // default background. Delivery rows are then told apart only by the grey colour set in
            // CellFormatting.
            dgvOccurences.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();

            // The table is loaded before the labels. The checkboxes are still unchecked at this
            // point, so the first load leaves out canceled or postponed entries and includes
            // related transactions.
            ChargerTbl();

            // Traduction sets English defaults for the title and the add button. The typeAffiche
            // branches below run after it so they can override those two texts; reversing the
            // order would lose the specific wording.
            Traduction();

            #region Titre
            if (Langue.IsAnglais())
            {
                lblRef.Text = "Reference : " + reference;
                lblClient.Text = "Customer : " + client;
            }
            else
            {
                lblRef.Text = "Référence : " + reference;
                lblClient.Text = "Client : " + client;
            }
            #endregion

            if (typeTransac == Transaction.TypeDeTransaction.annule)
                qnouvelleAssignation.Enabled = false;

            // Window title, message and add-button caption depend on the filter. Values such as
            // aucun, seulementCueillette or livraisonEtInstallation match no branch and keep the
            // texts set by Traduction or the designer.
            if (typeAffiche == TypeAffiche.tous || typeAffiche == TypeAffiche.seulementTransacFsDateEtType)
            {
                if (Langue.IsAnglais())
                {
                    Text = "Select a delivery or installation date";
                    lblMsg.Text = "Select a delivery or installation date";
                    qnouvelleAssignation.Title = "Add a new installation or delivery to the schedule";
                }
                else
                {
                    Text = "Sélectionner une date de livraison ou installation";
                    lblMsg.Text = "Sélectionner une date de livraison ou installation";
                    qnouvelleAssignation.Title = "Ajouter une nouvelle installation ou livraison à l'horaire";
                }
            }
            else if (typeAffiche == TypeAffiche.seulementInstallation)
            {
                if (Langue.IsAnglais())
                {
                    Text = "Select an installation date";
                    lblMsg.Text = "Select an installation date";
                    qnouvelleAssignation.Title = "Add a new installation to the schedule";
                }
                else
                {
                    Text = "Sélectionner une date d'installation";
                    lblMsg.Text = "Sélectionner une date d'installation";
                    qnouvelleAssignation.Title = "Ajouter une nouvelle installation à l'horaire";
                }
            }
            else if (typeAffiche == TypeAffiche.seulementLivraison)
            {
                if (Langue.IsAnglais())
                {
                    Text = "Select a delivery date";
                    lblMsg.Text = "Select a delivery date";
                    qnouvelleAssignation.Title = "Add a new delivery to the schedule";
                }
                else
                {
                    Text = "Sélectionner une date de livraison";
                    lblMsg.Text = "Sélectionner une date de livraison";
                    qnouvelleAssignation.Title = "Ajouter une nouvelle livraison à l'horaire";
                }
            }

            #region Succursale
            // Only active branches (statut true) are offered. ValueMember numero is the value
            // later read into IdSuccursaleSelectionner and matched by the constructors'
            // idSuccursale.
            List<Succursale> lstSuccursale = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true);
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.DataSource = lstSuccursale;
            #endregion
        }

        /// <summary>
        /// Cette fonction remplie la liste box
        /// </summary>
        private void ChargerTblVieux()
        {
            Connexion mysql = new Connexion(true); mysql.MySqlCommande.Connection.Open();
            List<InstallationOccurence> lstOccurences = new List<InstallationOccurence>();
            if (typeAffiche != TypeAffiche.seulementTransacFsDateEtType)
                lstOccurences = InstallationOccurence.GetLstOccurencesParReference(mysql.MySqlCommande, reference, typeAffiche, chkAfficherAnnuleReporte.Checked, RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation, chkExclureTransactionAssocier.Checked);
            else
            {
                List<Fournisseur> lstFs = new List<Fournisseur>();
                if (idFs > 0)
                {
                    Fournisseur fs = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(mysql.MySqlCommande, idFs);
                    lstFs.Add(fs);
                }
                lstOccurences = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurence(mysql.MySqlCommande, reference, lstFs, date, typeIns);
            }
            dgvOccurences.Rows.Clear();
            int compteur = 1;
            foreach (InstallationOccurence occ in lstOccurences)
            {
                int index = dgvOccurences.Rows.Add();

                dgvOccurences.Rows[index].Cells[0].Value = occ.IdAssignation;
                dgvOccurences.Rows[index].Cells[1].Value = occ.Id;
                dgvOccurences.Rows[index].Cells[2].Value = compteur;

                List<Fournisseur> lstFS = Singleton.GetInstance.GetDatabase2.GetOccurence.GetLstFournisseursParIdOccurence(mysql.MySqlCommande, occ.Id);
                string strFourn = string.Empty;
                foreach (Fournisseur fs in lstFS)
                {
                    strFourn += string.Format("{0};", string.IsNullOrWhiteSpace(fs.NomAffichage) ? fs.Nom : fs.NomAffichage);
                }
                dgvOccurences.Rows[index].Cells[3].Value = strFourn;

                dgvOccurences.Rows[index].Cells[4].Value = occ.StatutToString();
                dgvOccurences.Rows[index].Cells[4].Style.BackColor = InstallationOccurence.ToCouleurStatut(mysql.MySqlCommande, occ.Statut);
                dgvOccurences.Rows[index].Cells[5].Value = occ.Date.ToLongDateString();
                dgvOccurences.Rows[index].Cells[8].Value = string.Empty;
                ModeLivraison mod = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == occ.ModeLivraison);
                if (mod != null)
                {
                    if (Langue.IsAnglais()) dgvOccurences.Rows[index].Cells[9].Value = mod.Anglais;
                    else dgvOccurences.Rows[index].Cells[9].Value = mod.Francais;
                    dgvOccurences.Rows[index].Cells[9].Style.BackColor = ColorTranslator.FromHtml(mod.Couleur);
                }

                //Expédié à / Commentaire
                string strCommenatire = string.Empty;
                if (!string.IsNullOrWhiteSpace(occ.ExpedieA))
                {
                    strCommenatire = (Langue.IsAnglais() ? "SHIPPED TO: " : "EXPÉDIÉ À: ") + occ.ExpedieA;
                }
                if (!string.IsNullOrWhiteSpace(occ.Commentaire))
                {
                    if (!string.IsNullOrWhiteSpace(strCommenatire)) strCommenatire += Environment.NewLine + Environment.NewLine;
                    strCommenatire += (Langue.IsAnglais() ? "COMMENT: " : "COMMENTAIRE: ") + occ.Commentaire;
                }
                dgvOccurences.Rows[index].Cells[10].Value = strCommenatire;

                dgvOccurences.Rows[index].Cells[11].Value = InstallationAssignation.GetTypeToString(occ.TypeAssignation);

                List<Livraisons> lstLiv = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLivAvecTempsReserve(mysql.MySqlCommande, occ.Id);
                if (lstLiv.Count == 0) dgvOccurences.Rows[index].Cells[13].Value = Properties.Resources.calendar_edit;

                DateTime lastChange = new DateTime(1, 1, 1);
                switch (occ.Statut)
                {
                    case 0:
                    case 1: //en attente
                        lastChange = occ.DateChangement;
                        break;
                    case 2:
                        lastChange = occ.DateLivre;
                        break;
                    case 3://prépare
                        lastChange = occ.DatePrepare;
                        break;
                    case 4://sortie
                        lastChange = occ.DateSorti;
                        break;
                    case 5://annulé
                        lastChange = occ.DateAnnule;
                        break;
                    case 6://reporté
                        lastChange = occ.DateReporte;
                        break;
                    default:
                        lastChange = occ.DateChangement;
                        break;
                }
                if (lastChange.Date != new DateTime(1, 1, 1).Date) dgvOccurences.Rows[index].Cells[12].Value = lastChange.ToLongDateString();
                if (lstLiv.Count == 0) dgvOccurences.Rows[index].DividerHeight = 5;

                if (lstLiv.Count > 0)
                {
                    //contient les livraisons
                    bool existCom = false;
                    int iLivrison = index;
                    foreach (Livraisons liv in lstLiv)
                    {
                        index = dgvOccurences.Rows.Add();

                        dgvOccurences.Rows[index].Cells[0].Value = occ.IdAssignation;
                        dgvOccurences.Rows[index].Cells[1].Value = occ.Id;
                        dgvOccurences.Rows[index].Cells[6].Value = liv.Numero;
                        if (string.IsNullOrWhiteSpace(liv.TempsReserve) || occ.TypeAssignation != InstallationAssignation.Type.livraison) liv.TempsReserve = occ.TempsReserveToString();
                        dgvOccurences.Rows[index].Cells[8].Value = liv.TempsReserve;
                        dgvOccurences.Rows[index].Cells[10].Value = liv.Commentaire;
                        if (!string.IsNullOrWhiteSpace(liv.Commentaire)) existCom = true;
                        dgvOccurences.Rows[index].DividerHeight = 1;

                        dgvOccurences.Rows[index].Cells[13].Value = Properties.Resources.calendar_edit;

                        foreach (DataGridViewCell cell in dgvOccurences.Rows[index].Cells)
                        {
                            cell.Style.BackColor = SystemColors.ButtonFace;
                        }
                    }
                    if (existCom)
                    {
                        dgvOccurences.Rows[iLivrison].Cells[10].Value = string.Empty;
                    }
                }
                if (occ.TransactionAssocier)
                {
                    foreach (DataGridViewCell cell in dgvOccurences.Rows[index].Cells)
                    {
                        cell.Style.BackColor = SystemColors.GradientInactiveCaption;
                    }
                }
                if (lstLiv.Count > 0) dgvOccurences.Rows[index].DividerHeight = 5;
                compteur++;
            }
            mysql.MySqlCommande.Connection.Close();
            mysql.Dispose();
        }
        void ChargerTbl()
        {
            // Reloads the grid from the database. In virtual mode only a row count is added here;
            // the cell values are produced on demand by dgvOccurences_CellValueNeeded from
            // occurences.
            Cursor = Cursors.AppStarting;

            // Rows are cleared before the list is replaced, so the grid never holds more rows than
            // occurences while the query runs.
            dgvOccurences.Rows.Clear();
            using (Connexion mysql = new Connexion(true))
            {
                mysql.MySqlCommande.Connection.Open();
                // Every filter except seulementTransacFsDateEtType loads by reference, passing the
                // two checkbox states and the status list. The attestation filter loads by
                // reference, provider, date and schedule type.
                if (typeAffiche != TypeAffiche.seulementTransacFsDateEtType)
                    occurences = InstallationOccurence.GetLstOccurencesParReference(mysql.MySqlCommande, reference, typeAffiche, chkAfficherAnnuleReporte.Checked, RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation, chkExclureTransactionAssocier.Checked);
                else
                {
                    List<Fournisseur> lstFs = new List<Fournisseur>();
                    if (idFs > 0)
                    {
                        Fournisseur fs = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(mysql.MySqlCommande, idFs);
                        lstFs.Add(fs);
                    }
                    occurences = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurence(mysql.MySqlCommande, reference, lstFs, date, typeIns);
                }
                // The connection is closed explicitly, and the using block still disposes the
                // Connexion if the query throws.
                mysql.MySqlCommande.Connection.Close();
            }
            if (occurences.Count > 0)
            {
                // Adds exactly occurences.Count empty rows, which keeps the row index equal to the
                // list index for every handler.
                dgvOccurences.Rows.Add(occurences.Count);

                // Draws a 5-pixel divider under the last row of each occurrence group. For Ids [7,
                // 7, 9], row 1 gets the divider because row 2 starts Id 9. The final row never
                // gets one.
                for (int i = 0; i < dgvOccurences.RowCount; i++)
                {
                    if (i > 0 && occurences[i].Id != occurences[i - 1].Id)
                        dgvOccurences.Rows[i - 1].DividerHeight = 5;
                }
            }
            // Clears selection so no row looks picked after a reload. Otherwise the Select button
            // could act on a row the user never chose.
            dgvOccurences.ClearSelection();

            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Only the English case is handled here; the French texts come from the designer. Column
        /// indexes 1 to 9 follow the designer's column order, ColFourn through
        /// ColDernierChangement, so reordering columns there would mislabel headers.
        /// </summary>
        void Traduction()
        {
            if (Langue.IsAnglais())
            {
                qnouvelleAssignation.Title = "Add to schedule";
                dgvOccurences.Columns[1].HeaderText = "Service provider";
                dgvOccurences.Columns[2].HeaderText = "Status";
                dgvOccurences.Columns[3].HeaderText = "Date of booking";
                dgvOccurences.Columns[4].HeaderText = "Delivery";
                dgvOccurences.Columns[5].HeaderText = "Reserved time";
                dgvOccurences.Columns[6].HeaderText = "Delivery mode";
                dgvOccurences.Columns[7].HeaderText = "Shipped to / Comment";
                dgvOccurences.Columns[8].HeaderText = "Schedule type";
                dgvOccurences.Columns[9].HeaderText = "Modified";

                
                qitmSelectionner.Title = "Select";
                Text = "Schedule of the transaction";
                qImprimer.Title = "Print";
                chkAfficherAnnuleReporte.Text = "Show canceled or postponed booking";
                chkExclureTransactionAssocier.Text = "Exclude schedule from related transactions";
                lblTransactionAssocier.Text = "Related transactions";
            }
        }
        /// <summary>
        /// Adjusts the toolbar and controls according to the caller. For transaction, the Select
        /// button and branch picker are hidden. For livraison, printing, adding and the filters are
        /// hidden. For commandePoseur, printing and the branch picker are hidden. For mesure,
        /// nothing is changed.
        /// </summary>
        private void frmLstOccurences_Shown(object sender, EventArgs e)
        {
            dgvOccurences.ClearSelection();

            //en fonction de ce qui a appelé le formulaire on change certains réglages (modification de texte et de visibilité de menu item)
            if (provenance == Provenance.transaction)
            {
                qitmSelectionner.Visible = false;
                lblSuccursale.Visible = false;
                cmbSuccursale.Visible = false;
            }
            else if (provenance == Provenance.livraison)
            {
                qImprimer.Visible = false;
                qnouvelleAssignation.Visible = false;
                chkAfficherAnnuleReporte.Visible = false;
                chkExclureTransactionAssocier.Visible = false;
                lblTransactionAssocier.Visible = false;
                // With livraison and tous, there is nothing to pick: Select and the branch picker
                // are hidden, and double-click is blocked in dgvOccurences_DoubleClick as well.
                if (typeAffiche == TypeAffiche.tous)
                {
                    qitmSelectionner.Visible = false;
                    lblSuccursale.Visible = false;
                    cmbSuccursale.Visible = false;
                }
                else
                {
                    string strDesc = string.Empty;
                    // The branch label wording depends on whether stock leaves from the branch
                    // (deliveries) or is picked up there (installations and pickups). Other
                    // filters leave strDesc empty, so the label is blanked.
                    switch (typeAffiche)
                    {
                        case TypeAffiche.seulementLivraison:
                        case TypeAffiche.livraisonEtInstallation:

                            if (Langue.IsAnglais()) strDesc = "From what location will the stock leave";
                            else strDesc = "De quel emplacement le stock partira-t-il";


                            break;
                        case TypeAffiche.seulementInstallation:
                        case TypeAffiche.seulementCueillette:

                            if (Langue.IsAnglais()) strDesc = "Where will the stock be picked up";
                            else strDesc = "À quel emplacement le stock sera-t-il ramassé";

                            break;
                    }
                    lblSuccursale.Text = strDesc;
                }

            }
            else if (provenance == Provenance.commandePoseur)
            {
                qImprimer.Visible = false;
                lblSuccursale.Visible = false;
                cmbSuccursale.Visible = false;
            }
        }

        private void qbtnQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Cette fonction ouvre la fenêtre de l'horaire web pour ajouter une nouvelle assignation de type installation
        /// </summary>
        private void qnouvelleAssignation_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // From a transaction, the web schedule is opened for a new installation, then the list
            // is reloaded so the new entry shows. The form stays open.
            if (provenance == Provenance.transaction)
            {
                Methodes.OuvrirHoraireWeb(Convert.ToInt16(InstallationAssignation.Type.installation), DateTime.Now, reference, frmHoraire.ModeOuverture.avecReference, typeAffiche, true, 0, string.Empty, 0, string.Empty, MdiParent, true, true);
                this.Focus();
                ChargerTbl();
                dgvOccurences.ClearSelection();
            }
            else if (provenance == Provenance.livraison)
            {
                // From a delivery, the first Id returned by the web schedule becomes the selection
                // and the form closes. An empty result returns early and keeps the form open with
                // no selection.
                List<int> lst = Methodes.OuvrirHoraireWeb(Convert.ToInt16(InstallationAssignation.Type.installation), DateTime.Now, reference, frmHoraire.ModeOuverture.avecReferencePourLivraison, typeAffiche, true, 0, string.Empty, 0, string.Empty, MdiParent, true, true);
                if (lst.Count <= 0) return;
                IdOccurrenceSelectionnee = lst[0];
                Close();
            }
            else if (provenance == Provenance.mesure)
            {
                // For measurements the entry type is rendezvous, and the web schedule receives the
                // provider, the client number and the transaction's seller.
                Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(reference);
                List<int> lst = Methodes.OuvrirHoraireWeb(Convert.ToInt16(InstallationAssignation.Type.rendezvous), DateTime.Now, reference, frmHoraire.ModeOuverture.avecMesure, TypeAffiche.aucun, true, idFs, noClient, transac.IdUsagerVendeur, string.Empty, MdiParent, true, true);
                if (lst.Count <= 0) return;
                IdOccurrenceSelectionnee = lst[0];
                Close();
            }
            else if (provenance == Provenance.commandePoseur)
            {
                // Same flow as mesure, but it creates an installation in avecCommandePoseur mode.
                Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(reference);
                List<int> lst = Methodes.OuvrirHoraireWeb(Convert.ToInt16(InstallationAssignation.Type.installation), DateTime.Now, reference, frmHoraire.ModeOuverture.avecCommandePoseur, TypeAffiche.aucun, true, idFs, noClient, transac.IdUsagerVendeur, string.Empty, MdiParent, true, true);
                if (lst.Count <= 0) return;
                IdOccurrenceSelectionnee = lst[0];
                Close();
            }
        }
        /// <summary>
        /// Only two columns react to clicks: the calendar icon opens the assignment editor, and a
        /// delivery number opens the preparation slip. Clicks on any other column return
        /// immediately.
        /// </summary>
        private void dgvOccurences_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < occurences.Count)
            {
                InstallationOccurence occ = occurences[e.RowIndex];
                switch (dgvOccurences.Columns[e.ColumnIndex].Name)
                {
                    case "ColAffAssignation": //calendrier
                        // On an occurrence row that has delivery rows, no icon is drawn, so the
                        // click is ignored. Those occurrences are edited from their delivery rows
                        // instead.
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                        {
                            //on affiche uniquement l'assignation si elle ne contient pas de ligne de livraison
                            if (occurences.Count(o => o.Id == occ.Id && o.TypeDeLigne == InstallationOccurence.TypeLigne.livraison) > 0)
                                return;
                        }
                        break;
                    case "ColLivraison":
                        // Delivery-number cells are empty on occurrence rows, so those clicks do
                        // nothing.
                        if (string.IsNullOrWhiteSpace(occ.NumLivraison))
                            return;

                        //livraison
                        int idTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(reference);
                        // The slip is opened for modification and shown modally. The grid is
                        // reloaded afterwards because the slip may change the delivery rows.
                        frmBonPreparation bon = new frmBonPreparation(idTransac, frmBonPreparation.Action.modification, frmBonPreparation.AppelePar.livraison, occ.NumLivraison);
                        bon.ShowDialog();
                        ChargerTbl(); //reload
                        return;
                    default:
                        return;
                }



                // Appointments (rendezvous) can always be opened. Other types require the
                // HoraireModifier permission, and otherwise the click is ignored.
                if (occ.TypeAssignation == InstallationAssignation.Type.rendezvous || Auth.Usager.Permissions.HoraireModifier)
                {
                    // Loads the full assignment, which holds the seller used for the ownership
                    // check below.
                    InstallationAssignation ass = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occ.IdAssignation, null, null);

                    //on prend la liste des équipes du vendeur connecté
                    List<Equipe> lstEqVendConn = Equipe.getListeEquipesParVendeur(Auth.Usager.Id);

                    //on vérifie si le vendeur connecté est en droit de modifier l'assignation
                    if (ass.TypeDAssignation != InstallationAssignation.Type.rendezvous && ass.IdUsagerVendeur != Auth.Usager.Id && lstEqVendConn.Count(eq=>eq.Id==ass.IdUsagerVendeur) <= 0 && !frmAutorisation.Autoriser("modif_assignations", string.Empty)) return;

                    // Because of short-circuit evaluation, frmAutorisation.Autoriser is only
                    // called when the assignment is not an appointment, the user is not its
                    // seller, and no team of the user has that Id. A refused prompt ends the click
                    // with no change.
                    Livraisons liv = null;
                    if (!string.IsNullOrWhiteSpace(occ.NumLivraison))
                        liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(occ.NumLivraison);
                    // Delivery rows carry NumLivraison, so the editor receives that delivery. For
                    // occurrence rows, or a number with no matching delivery, the editor opens on
                    // the occurrence alone.
                    if (liv == null)
                    {
                        frmModifierOccurence modifier = new frmModifierOccurence(ass.Id, occ.Id);
                        modifier.ShowDialog();
                    }
                    else
                    {
                        frmModifierOccurence modifier = new frmModifierOccurence(ass.Id, occ.Id, liv);
                        modifier.ShowDialog();
                    }
                    // Reloads after the modal editor closes, so status, dates and delivery rows
                    // reflect any saved change.
                    ChargerTbl(); //reload

                }
            }
        }
        private void qImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Printing uses only occurrence rows, one HoraireJour per occurrence. Each one needs
            // an extra assignment lookup, all over the same open connection.
            Cursor = Cursors.AppStarting; //wait cursor

            //on prend les occurences (les lignes de livraison sont enlevées)
            List<HoraireJour> lstOccu = new List<HoraireJour>();
            using (Connexion mysql = new Connexion(true))
            {
                mysql.MySqlCommande.Connection.Open();
                foreach (InstallationOccurence occ in occurences.FindAll(o => o.TypeDeLigne == InstallationOccurence.TypeLigne.occurence))
                {
                    HoraireJour hj = new HoraireJour();
                    InstallationAssignation ass = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(mysql.MySqlCommande, occ.IdAssignation);

                    hj.commentaire = occ.Commentaire;
                    hj.date = occ.Date;
                    hj.dateAnnule = occ.DateAnnule;
                    hj.dateChangement = occ.DateChangement;
                    hj.dateLivre = occ.DateLivre;
                    hj.datePrepare = occ.DatePrepare;
                    hj.dateReporte = occ.DateReporte;
                    hj.dateSorti = occ.DateSorti;
                    hj.id = occ.Id;
                    hj.idAssignation = occ.IdAssignation;
                    hj.idFournisseurService = occ.IdFournService;
                    hj.idStatut = occ.Statut;
                    hj.idUsagerVendeur = ass.IdUsagerVendeur;
                    hj.modeLivraison = occ.ModeLivraison;
                    hj.noClient = ass.NoClient;
                    hj.ordre = ass.Ordre;
                    // NoReference is converted to int here, so the report receives a numeric
                    // reference.
                    hj.reference = Convert.ToInt32(ass.NoReference);
                    hj.succursale = ass.IdSuccursale;
                    hj.tempsReserve = occ.TempsReserve;

                    lstOccu.Add(hj);
                }
                mysql.MySqlCommande.Connection.Close();
            }
            // The cursor is restored before the dialog opens, because the dialog is modal.
            Cursor = Cursors.Default; //normal cursor

            // No report is shown when there are no occurrence rows.
            if (lstOccu.Count > 0)
            {
                frmImpressionDialog fi = new frmImpressionDialog(frmImpressionDialog.quelRapport.Horaire, "Liste des installations", ImpRapport.Horaire.Date, lstOccu, DateTime.Now, DateTime.Now);
                fi.ShowDialog();
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The grid allows a single selected cell, so SelectedCells[0] gives the chosen row. A
            // delivery row shares its parent's Id, so picking it picks the parent occurrence.
            if (dgvOccurences.SelectedCells.Count > 0)
            {
                
                InstallationOccurence occ = occurences[dgvOccurences.SelectedCells[0].RowIndex];
                if (occ == null)
                {
                    IdOccurrenceSelectionnee = 0;
                }
                else
                {
                    IdOccurrenceSelectionnee = occ.Id;

                    //on vérifie que le statut de l'assignation n'est pas  5:annulé ou 6:reporté
                    int statutEntite = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetNumeroParId(occ.Statut);
                    if(statutEntite == 5 || statutEntite == 6)
                    {
                        string strMsg = null;
                        if (Langue.IsAnglais()) strMsg = "You can not select this date because it is canceled or postponed";
                        else strMsg = "Vous ne pouvez pas sélectionner cette date puisqu'elle est annulée ou reportée";
                        MessageBox.Show(strMsg, "Attention");
                        IdOccurrenceSelectionnee = 0;
                    }
                    else
                    {
                        // Convert.ToInt32 returns 0 when SelectedValue is null, so a form with no
                        // branch selected still closes with IdSuccursaleSelectionner set to 0.
                        IdSuccursaleSelectionner = Convert.ToInt32(cmbSuccursale.SelectedValue);

                        Close();
                    }
                }
            }
        }

        private void dgvOccurences_DoubleClick(object sender, EventArgs e)
        {
            // This matches Shown, which hides Select for livraison with tous. Double-click then
            // calls the Select handler, which does not use its sender or event arguments.
            if (provenance == Provenance.livraison && typeAffiche == TypeAffiche.tous) return;

            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void chkExclureTransactionAssocier_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is read inside ChargerTbl, so a reload is enough to apply the
            // filter.
            ChargerTbl(); //reload
        }

        /// <summary>
        /// Supplies every cell value of the virtual grid from occurences[row]. Occurrence rows show
        /// the counter, status, date, mode, type and last change. Delivery rows show the delivery
        /// number, reserved time and delivery comment. The provider is shown on both kinds of row.
        /// </summary>
        private void dgvOccurences_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < occurences.Count)
            {
                InstallationOccurence occ = occurences[e.RowIndex];
                switch (dgvOccurences.Columns[e.ColumnIndex].Name)
                {
                    case "ColCompteur":
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                            e.Value = occ.Compteur;
                        break;
                    case "ColFourn":
                        e.Value = occ.Fournisseur;
                        break;
                    case "ColStatut":
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                        {
                            if (occ.GetStatut != null) e.Value = Langue.IsAnglais() ? occ.GetStatut.DescriptionAn : occ.GetStatut.DescriptionFr;
                        }
                        break;
                    case "ColDate":
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                            e.Value = occ.Date.ToLongDateString();
                        break;
                    case "ColLivraison":
                        e.Value = occ.NumLivraison;
                        break;
                    case "ColTemps":
                        // Reserved time is shown only on delivery rows. It is rebuilt from the
                        // occurrence when the stored text is blank or when the assignment is not a
                        // delivery type, and the result is cached back into StrTempsReserve.
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.livraison)
                        {
                            if (string.IsNullOrWhiteSpace(occ.StrTempsReserve) || occ.TypeAssignation != InstallationAssignation.Type.livraison) occ.StrTempsReserve = occ.TempsReserveToString();
                            e.Value = occ.StrTempsReserve;
                        }
                        break;
                    case "ColModeLiv":
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                        {
                            // A mode of 0 or below, or one missing from LstModeLivraison, leaves
                            // the cell empty.
                            if (occ.ModeLivraison > 0)
                            {
                                ModeLivraison mod = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == occ.ModeLivraison);
                                if (mod != null) e.Value = Langue.IsAnglais() ? mod.Anglais : mod.Francais;
                            }
                        }
                        break;
                    case "ColCommentaire":
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                        {
                            //on affiche la description de l'ocurrence uniquement s'il n'y a pas de ligne de livraison
                            if (occurences.Count(o => o.Id == occ.Id && o.TypeDeLigne == InstallationOccurence.TypeLigne.livraison) == 0)
                            {
                                string strCommenatire = string.Empty;
                                if (!string.IsNullOrWhiteSpace(occ.ExpedieA))
                                {
                                    strCommenatire = (Langue.IsAnglais() ? "SHIPPED TO: " : "EXPÉDIÉ À: ") + occ.ExpedieA;
                                }
                                if (!string.IsNullOrWhiteSpace(occ.Commentaire))
                                {
                                    if (!string.IsNullOrWhiteSpace(strCommenatire)) strCommenatire += Environment.NewLine + Environment.NewLine;
                                    strCommenatire += (Langue.IsAnglais() ? "COMMENT: " : "COMMENTAIRE: ") + occ.Commentaire;
                                }

                                e.Value = strCommenatire;
                            }
                        }
                        else if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.livraison)
                            e.Value = occ.Commentaire;
                        break;
                    case "ColTypeHoraire":
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                            e.Value = InstallationAssignation.GetTypeToString(occ.TypeAssignation);
                        break;
                    case "ColDernierChangement":
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                        {
                            DateTime lastChange = new DateTime(1, 1, 1);
                            // The date shown depends on the raw Statut value; values outside 0 to
                            // 6 fall back to DateChangement.
                            switch (occ.Statut)
                            {
                                case 0:
                                case 1://en attente
                                    lastChange = occ.DateChangement;
                                    break;
                                case 2:
                                    lastChange = occ.DateLivre;
                                    break;
                                case 3://prépare
                                    lastChange = occ.DatePrepare;
                                    break;
                                case 4://sortie
                                    lastChange = occ.DateSorti;
                                    break;
                                case 5://annulé
                                    lastChange = occ.DateAnnule;
                                    break;
                                case 6://reporté
                                    lastChange = occ.DateReporte;
                                    break;
                                default:
                                    lastChange = occ.DateChangement;
                                    break;
                            }
                            // A date still at year 1 means no date was recorded, so the cell stays
                            // blank instead of showing that default.
                            if (lastChange.Date != new DateTime(1, 1, 1).Date) e.Value = lastChange.ToLongDateString();
                        }
                        break;
                    case "ColAffAssignation":
                        // Starts from Util.ImageVide so that cells without an icon still receive
                        // an image value. The calendar icon is then added on delivery rows, and on
                        // occurrence rows that have no delivery rows, which are the same rows
                        // CellClick accepts.
                        e.Value = Util.ImageVide;
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                        {
                            if (occurences.Count(o => o.Id == occ.Id && o.TypeDeLigne == InstallationOccurence.TypeLigne.livraison) == 0) e.Value = Properties.Resources.calendar_edit;
                        }
                        else if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.livraison)
                            e.Value = Properties.Resources.calendar_edit;

                        break;
                }
            }

        }

        /// <summary>
        /// Colours cells during painting. Delivery rows get a grey (ButtonFace) background on every
        /// cell, and on occurrence rows the status cell takes the status's HTML colour. The
        /// row-range check guards against events for rows beyond occurences.
        /// </summary>
        private void dgvOccurences_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < occurences.Count)
            {

                InstallationOccurence occ = occurences[e.RowIndex];

                //pour colorer les lignes de livraison
                if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.livraison) e.CellStyle.BackColor = SystemColors.ButtonFace;

                switch (dgvOccurences.Columns[e.ColumnIndex].Name)
                {
                    case "ColStatut":
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                        {
                            if (occ.GetStatut != null)
                            {
                                e.CellStyle.BackColor = ColorTranslator.FromHtml(occ.GetStatut.Couleur);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void chkAfficherAnnuleReporte_CheckedChanged(object sender, EventArgs e)
        {
            // The state of chkAfficherAnnuleReporte is passed to the query inside ChargerTbl, so
            // canceled and postponed entries appear or disappear on reload.
            ChargerTbl();
        }
    }
}
