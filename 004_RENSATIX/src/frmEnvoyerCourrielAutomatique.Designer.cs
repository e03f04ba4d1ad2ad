using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Comptabilite;
using RENSATIX.Comptabilite.XtraCourrielPersonnalise;
using RENSATIX.Comptabilite.XtraRapportClient.Rapport;
using RENSATIX.Comptabilite.XtraRapportFournisseur;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Impression.Client;
using RENSATIX.Rapports;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using Microsoft.VisualBasic;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;

namespace RENSATIX
{
    public class frmEnvoyerCourrielAutomatique : QRibbonForm
    {
        public enum Entities
        {
            client,
            fournisseur
        }
        public enum PieceJointe
        {
            aucune,
            etatDeCompte,
            avisDePaiement,
            ententeDePrixClient,
            facture
        }


        private List<Comptabilite.Client> lstClients = null;
        private List<Comptabilite.Client> lstClientsOriginal = null;
        private Dictionary<Comptabilite.Fournisseur, List<Comptabilite.Fournisseur.Paiement>> lstPaiementsFournisseur = null;
        Comptabilite.Fournisseur.Paiement paiementFournisseurEnCours = null;
        Comptabilite.Fournisseur.ArchiveDepotDirect archiveDepotDirect = null;
        List<Transaction.Facture> factures_client = null;

        bool grouperParProjet;
        Entities entite;
        PieceJointe pj;
        DateTime dateRapport;
        int cycle;
        int idSuccursale;
        int idProjet;

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmEnvoyer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEntite;
        private ImageList imgColumnHeader;
        private Label label1;
        private Label label2;
        private ComboBox cmbTypeClient;
        private DevExpress.XtraEditors.ProgressBarControl proBar;
        private Label lblCourrielEnvoye;
        private QToolItem qitmImprimer;
        private ComboBox cmbModele;
        private Label label3;
        private QToolItem qitmImpAvisDePmt;
        private QToolItem qToolItem1;
        private CheckBox chkAccuseLecture;
        private CheckBox chkAccuseReception;
        private DataGridViewTextBoxColumn ColNumeroEntite;
        private DataGridViewTextBoxColumn ColEntite;
        private DataGridViewTextBoxColumn ColTypeEntite;
        private DataGridViewTextBoxColumn ColCourriel;
        private DataGridViewComboBoxColumn ColModele;
        private DataGridViewTextBoxColumn ColSolde;
        private DataGridViewTextBoxColumn ColEscompte;
        private DataGridViewTextBoxColumn ColEntente;
        private DataGridViewCheckBoxColumn ColSelectionner;
        private CheckBox chkEnvoyerderniereEntente;
        private CheckBox chkCourielPersonnel;
        private Button btnTest;
        private System.ComponentModel.IContainer components = null;

        public frmEnvoyerCourrielAutomatique(List<Comptabilite.Client> lstClients, Entities entite, PieceJointe pj, DateTime dateRapport, int cycle, int idSuccursale, bool grouperParProjet, int idProjet, List<Transaction.Facture> factures_client=null)
        {
            InitializeComponent();
            this.lstClientsOriginal = lstClients.GetRange(0, lstClients.Count);
            this.lstClients = lstClients.GetRange(0, lstClients.Count);
            this.factures_client = factures_client;
            this.idProjet = idProjet;
            this.grouperParProjet = grouperParProjet;
            this.entite = entite;
            this.pj = pj;
            this.dateRapport = dateRapport;
            this.cycle = cycle;
            this.idSuccursale = idSuccursale;

            ChargerTraduction();
            Chargement();
        }

        public frmEnvoyerCourrielAutomatique(List<Comptabilite.Client> lstClients, Entities entite, PieceJointe pj)
        {
            InitializeComponent();
            this.lstClientsOriginal = lstClients.GetRange(0, lstClients.Count);
            this.lstClients = lstClients.GetRange(0, lstClients.Count);
            this.entite = entite;
            this.pj = pj;
            ChargerTraduction();
            Chargement();
        }

        public frmEnvoyerCourrielAutomatique(Dictionary<Comptabilite.Fournisseur, List<Comptabilite.Fournisseur.Paiement>> lstPaiementsFournisseur, Entities entite, PieceJointe pj, Comptabilite.Fournisseur.ArchiveDepotDirect archive, Comptabilite.Fournisseur.Paiement pmtEnCours = null)
        {
            InitializeComponent();
            this.lstPaiementsFournisseur = lstPaiementsFournisseur;
            this.paiementFournisseurEnCours = pmtEnCours;
            this.entite = entite;
            this.pj = pj;
            this.archiveDepotDirect = archive;
            if (archiveDepotDirect == null)
                qitmImprimer.Visible = false;
            ChargerTraduction();
            Chargement();
        }

        private void ChargerTraduction()
        {
            if (pj == PieceJointe.avisDePaiement)
                chkCourielPersonnel.Text = "Utiliser le courriel de mon usager pour l'envoi des avis de paiement";
            else if (pj == PieceJointe.ententeDePrixClient)
                chkCourielPersonnel.Text = "Utiliser le courriel de mon usager pour l'envoi des ententes de prix client";
            else if (pj == PieceJointe.etatDeCompte)
                chkCourielPersonnel.Text = "Utiliser le courriel de mon usager pour l'envoi des états de compte";

            if (Langue.IsAnglais())
            {
                qitmQuitter.Title = "Close";
                qitmEnvoyer.Title = "Send by email";
                qitmImprimer.Title = "Print";

                label1.Text = "*** The email address is based on the type of customer. If the client is an individual, the selected email address will be the main email in the client's record. If the customer is a company, the email address selected will be the email of the contact whose department is \"Accounting\". All customers who do not have an email will be ignored.";
                label2.Text = "Customer type";
                label3.Text = "Template";
                ColCourriel.HeaderText = "Email";
                ColSolde.HeaderText = "Balance";
                ColEscompte.HeaderText = "Discount";
                ColModele.HeaderText = "Template";
                chkAccuseReception.Text = "Request an acknowledgment of receipt";
                chkAccuseLecture.Text = "Request an acknowledgment of reading";
                ColEntente.HeaderText = "Agreement";
                chkEnvoyerderniereEntente.Text = "Send only the last agreement";

                if (pj == PieceJointe.avisDePaiement)
                    chkCourielPersonnel.Text = "Use my user's email  to send payment notices";
                else if (pj == PieceJointe.ententeDePrixClient)
                    chkCourielPersonnel.Text = "Use my user's email  to send customer price agreements";
                else if (pj == PieceJointe.etatDeCompte)
                    chkCourielPersonnel.Text = "Use my user's email  to send account statements";
            }
        }

        private void Chargement()
        {
            if (entite == Entities.client)
            {
                qitmImpAvisDePmt.Visible = false;
                qToolItem1.Visible = false;

                if (pj == PieceJointe.facture)
                    qitmImprimer.Visible = false;

                if (Langue.IsAnglais())
                {
                    ColEntite.HeaderText = "Customer";
                    ColNumeroEntite.HeaderText = "Number";
                    ColTypeEntite.HeaderText = "Customer type";

                    if (pj == PieceJointe.etatDeCompte)
                    {
                        this.Text = "Account Statement - Print / Email in batch";
                        qitmImprimer.Title = "Print account statements";
                        qitmEnvoyer.Title = "Send account statements by email";
                    }
                    else if (pj == PieceJointe.ententeDePrixClient)
                    {
                        this.Text = "Customer Price Agreement - Print / Email in batch";
                        qitmImprimer.Title = "Print agreements";
                        qitmEnvoyer.Title = "Send agreements by email";

                        label1.Text = "*** The email address is based on the type of customer. If the client is an individual, the selected email address will be the main email in the client's record. If the customer is a company, the email address selected will be the email of the contact whose department is \"Purchase\". All customers who do not have an email will be ignored.";
                    }
                    else if (pj == PieceJointe.facture)
                    {
                        this.Text = "Invoice - Email in batch";
                        qitmImprimer.Title = "Print invoices";
                        qitmEnvoyer.Title = "Send invoices by email";
                    }
                }
                else
                {
                    ColEntite.HeaderText = "Client";
                    ColNumeroEntite.HeaderText = "Numéro";
                    ColTypeEntite.HeaderText = "Type de client";

                    if (pj == PieceJointe.etatDeCompte)
                    {
                        this.Text = "État de compte - Imprimer / Courriel en lot";
                        qitmImprimer.Title = "Imprimer états de compte";
                        qitmEnvoyer.Title = "Envoyer états de compte par courriel";
                    }
                    else if (pj == PieceJointe.ententeDePrixClient)
                    {
                        this.Text = "Entente de prix client - Imprimer / Courriel en lot";
                        qitmImprimer.Title = "Imprimer les ententes";
                        qitmEnvoyer.Title = "Envoyer les ententes par courriel";

                        label1.Text = "*** L'adresse courriel est basée sur le type de client. Si le client est un particulier, l'adresse courriel sélectionnée sera le courriel principal dans la fiche du client. Si le client est une compagnie, l'adresse courriel sélectionnée sera le courriel du contact dont son département est « Achat ». Tous les clients n'ayant pas de courriel seront ignorés.";
                    }
                    else if (pj == PieceJointe.facture)
                    {
                        this.Text = "Facture - Courriel en lot";
                        qitmImprimer.Title = "Imprimer les factures";
                        qitmEnvoyer.Title = "Envoyer factures par courriel";
                    }
                }

                DataTable dtTypeClient = new DataTable();
                dtTypeClient.Columns.Add("ID");
                dtTypeClient.Columns.Add("Description");

                dtTypeClient.Rows.Add(0, Langue.IsAnglais()?"All":"Tous");
                foreach (Comptabilite.Client.TypeClient item in Enum.GetValues(typeof(Comptabilite.Client.TypeClient)).Cast<Comptabilite.Client.TypeClient>())
                {
                    dtTypeClient.Rows.Add((int)item, Comptabilite.Client.TypeClientToString(item));
                }
                cmbTypeClient.ValueMember = "ID";
                cmbTypeClient.DisplayMember = "Description";
                cmbTypeClient.DataSource = dtTypeClient;


                if (pj == PieceJointe.etatDeCompte)
                {
                    List<Comptabilite.Template> lstTmp = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Comptabilite.Template.Type.etatDeCompteClient, Auth.Usager.Id);
                    if (lstTmp.Count > 0)
                    {
                        label3.Visible = true;
                        ColModele.Visible = true;
                        cmbModele.Visible = true;
                        ColModele.FlatStyle = FlatStyle.Flat;
                        ColModele.ValueMember = "IdTemplate";
                        ColModele.DisplayMember = "Nom";
                        ColModele.DataSource = lstTmp;
                        cmbModele.ValueMember = "IdTemplate";
                        cmbModele.DisplayMember = "Nom";
                        cmbModele.DataSource = lstTmp.GetRange(0, lstTmp.Count);
                    }
                }
                else if (pj == PieceJointe.ententeDePrixClient)
                {
                    List<Comptabilite.Template> lstTmp = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Comptabilite.Template.Type.ententeDePrixClient, Auth.Usager.Id);
                    if (lstTmp.Count > 0)
                    {
                        label3.Visible = true;
                        ColModele.Visible = true;
                        cmbModele.Visible = true;
                        ColModele.FlatStyle = FlatStyle.Flat;
                        ColModele.ValueMember = "IdTemplate";
                        ColModele.DisplayMember = "Nom";
                        ColModele.DataSource = lstTmp;

                        cmbModele.ValueMember = "IdTemplate";
                        cmbModele.DisplayMember = "Nom";
                        cmbModele.DataSource = lstTmp.GetRange(0, lstTmp.Count);
                    }
                    ColSolde.Visible = false;
                    ColEntente.Visible = true;
                    chkEnvoyerderniereEntente.Visible = true;
                }
            }
            else if (entite == Entities.fournisseur)
            {
                if (Langue.IsAnglais())
                {
                    ColEntite.HeaderText = "Supplier";
                    ColNumeroEntite.HeaderText = "Direct deposit date";
                    ColSolde.HeaderText = "Amount";

                    label1.Text = "*** The email address used is that of the supplier's \"Direct Deposit\" contact. All suppliers without email will be ignored.";
                    this.Text = "Payment notice - Print / Email in batch";
                    qitmImprimer.Title = "Print summary";
                    qitmImpAvisDePmt.Title = "Print payment notices";
                    qitmEnvoyer.Title = "Send payment notices by email";
                }
                else
                {
                    ColEntite.HeaderText = "Fournisseur";
                    ColNumeroEntite.HeaderText = "Date du dépôt direct";
                    ColSolde.HeaderText = "Montant";

                    label1.Text = "*** L'adresse courriel utilisée est celle du contact « Dépôt direct » du fournisseur. Tous les fournisseurs n'ayant pas de courriel seront ignorés.";
                    this.Text = "Avis de paiement - Imprimer / Courriel en lot";
                    qitmImprimer.Title = "Imprimer sommaire";
                }

                ColEscompte.Visible = true;
                ColTypeEntite.Visible = false;
                cmbTypeClient.Visible = false;
                label2.Visible = false;

                if (paiementFournisseurEnCours != null)
                    qToolItem1.Visible = false;
                else
                    ColNumeroEntite.Visible = false;

                ColSolde.DefaultCellStyle.Font = ColEscompte.DefaultCellStyle.Font;
                ColSolde.DefaultCellStyle.ForeColor = ColEscompte.DefaultCellStyle.ForeColor;

                if (pj == PieceJointe.avisDePaiement)
                {
                    List<Comptabilite.Template> lstTmp = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Comptabilite.Template.Type.avisPaiementFourn, Auth.Usager.Id);
                    if (lstTmp.Count > 0)
                    {
                        label3.Visible = true;
                        ColModele.Visible = true;
                        cmbModele.Visible = true;
                        ColModele.FlatStyle = FlatStyle.Flat;
                        ColModele.ValueMember = "IdTemplate";
                        ColModele.DisplayMember = "Nom";
                        ColModele.DataSource = lstTmp;

                        cmbModele.ValueMember = "IdTemplate";
                        cmbModele.DisplayMember = "Nom";
                        cmbModele.DataSource = lstTmp.GetRange(0, lstTmp.Count);

                        cmbModele.Location = new Point(dgvEntite.Location.X + ColNumeroEntite.Width + ColEntite.Width + ColTypeEntite.Width + ColCourriel.Width, cmbModele.Location.Y);
                        label3.Location = new Point(cmbModele.Location.X, label3.Location.Y);
                    }
                }
            }

            RENSATIX.Entites.Parametre.Comptabilite.Usager parametre = new RENSATIX.Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);

            if (pj == PieceJointe.avisDePaiement)
                chkCourielPersonnel.Checked = parametre.CourrielPersonnelAvisPaiement;
            else if (pj == PieceJointe.ententeDePrixClient)
                chkCourielPersonnel.Checked = parametre.CourrielPersonnelEntentePrixClient;
            else if (pj == PieceJointe.etatDeCompte || pj == PieceJointe.facture)
                chkCourielPersonnel.Checked = parametre.CourrielPersonnelEtatCompte;
        }

        private void RemplirTblClient()
        {
            Cursor = Cursors.AppStarting;

            dgvEntite.Rows.Clear();

            if (lstClients.Count > 0)
                dgvEntite.Rows.Add(lstClients.Count);

            dgvEntite.ClearSelection();
            Cursor = Cursors.Default;
        }

        private void RemplirTblPaiementsFournisseur()
        {
            Cursor = Cursors.AppStarting;

            dgvEntite.Rows.Clear();

            if (lstPaiementsFournisseur.Count > 0)
                dgvEntite.Rows.Add(lstPaiementsFournisseur.Count);

            dgvEntite.ClearSelection();
            Cursor = Cursors.Default;
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        private void dgvEntite_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1)
                return;
            if (entite == Entities.client)
            {
                if (e.RowIndex >= lstClients.Count)
                    return;
                Comptabilite.Client c = lstClients[e.RowIndex];
                switch (dgvEntite.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroEntite":
                        e.Value = c.Numero;
                        break;
                    case "ColEntite":
                        e.Value = c.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? c.Nom : c.Prenom + " " + c.Nom;
                        break;
                    case "ColTypeEntite":
                        e.Value = Comptabilite.Client.TypeClientToString(c.TypeDeClient);
                        break;
                    case "ColCourriel":
                        e.Value = c.Courriel;
                        break;
                    case "ColModele":
                        e.Value = c.IdModele;
                        break;
                    case "ColSolde":
                        e.Value = c.Solde.ToString("C");
                        break;
                    case "ColEntente":
                        e.Value = c.Ententes;
                        break;
                    case "ColSelectionner":
                        e.Value = c.Selectionner;
                        break;
                }
            }
            if (pj == PieceJointe.avisDePaiement)
            {
                if (e.RowIndex >= lstPaiementsFournisseur.Count)
                    return;

                KeyValuePair<Fournisseur, List<Fournisseur.Paiement>> p = lstPaiementsFournisseur.ElementAt(e.RowIndex);
                switch (dgvEntite.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroEntite":
                        if (paiementFournisseurEnCours != null)
                            e.Value = paiementFournisseurEnCours.Date.ToShortDateString();
                        break;
                    case "ColEntite":
                        e.Value = p.Key.Nom;
                        break;
                    case "ColCourriel":
                        e.Value = p.Key.CourrielDepotDirect;
                        break;
                    case "ColModele":
                        e.Value = p.Key.IdModele;
                        break;
                    case "ColSolde":
                        e.Value = p.Value.Sum(c => (c!=null? c.Montant :0)).ToString("C");
                        break;
                    case "ColEscompte":
                        e.Value = p.Value.Sum(c => (c != null && c.Escompte.HasValue ? c.Escompte.Value : 0)).ToString("C");
                        break;
                    case "ColSelectionner":
                        e.Value = p.Key.Selectionner;
                        break;
                }
            }
        }

        private void frmEnvoyerCourrielAutomatique_Shown(object sender, EventArgs e)
        {
            Refresh();

            if (entite == Entities.client)
            {
                cmbModele.Location = new Point(dgvEntite.Location.X + ColNumeroEntite.Width + ColEntite.Width + ColTypeEntite.Width + ColCourriel.Width, cmbModele.Location.Y);
                label3.Location = new Point(cmbModele.Location.X, label3.Location.Y);
                RemplirTblClient();
            }
            if (pj == PieceJointe.avisDePaiement)
            {
                cmbModele.Location = new Point(dgvEntite.Location.X + ColNumeroEntite.Width + ColEntite.Width + ColCourriel.Width, cmbModele.Location.Y);
                label3.Location = new Point(cmbModele.Location.X, label3.Location.Y);
                RemplirTblPaiementsFournisseur();
            }
        }

        private void dgvEntite_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1)
                return;
            if (entite == Entities.client)
            {
                if (e.RowIndex >= lstClients.Count)
                    return;
                switch (dgvEntite.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        lstClients[e.RowIndex].Selectionner = Convert.ToBoolean(e.Value);
                        break;
                    case "ColModele":
                        lstClients[e.RowIndex].IdModele = Convert.ToInt32(e.Value);
                        break;
                }
            }
            if (pj == PieceJointe.avisDePaiement)
            {
                if (e.RowIndex >= lstPaiementsFournisseur.Count)
                    return;

                switch (dgvEntite.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        lstPaiementsFournisseur.ElementAt(e.RowIndex).Key.Selectionner = Convert.ToBoolean(e.Value);
                        break;
                    case "ColModele":
                        lstPaiementsFournisseur.ElementAt(e.RowIndex).Key.IdModele = Convert.ToInt32(e.Value);
                        break;
                }
            }
        }

        private void dgvEntite_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left &&
                e.Clicks == 1 &&
                dgvEntite.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool blnAscending = false;
                if (dgvEntite.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    blnAscending = true;
                    dgvEntite.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvEntite.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn col in dgvEntite.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;

                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                if (entite == Entities.client)
                {
                    switch (dgvEntite.Columns[e.ColumnIndex].Name)
                    {
                        case "ColNumeroEntite":
                            if (blnAscending)
                                lstClients = lstClients.OrderBy(r => r.Numero).ToList();
                            else
                                lstClients = lstClients.OrderByDescending(r => r.Numero).ToList();
                            break;
                        case "ColEntite":
                            if (blnAscending)
                                lstClients = lstClients.OrderBy(r => r.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? r.Nom : r.Prenom + " " + r.Nom).ToList();
                            else
                                lstClients = lstClients.OrderByDescending(r => r.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? r.Nom : r.Prenom + " " + r.Nom).ToList();
                            break;
                        case "ColTypeEntite":
                            if (blnAscending)
                                lstClients = lstClients.OrderBy(r => Comptabilite.Client.TypeClientToString(r.TypeDeClient)).ToList();
                            else
                                lstClients = lstClients.OrderByDescending(r => Comptabilite.Client.TypeClientToString(r.TypeDeClient)).ToList();
                            break;
                        case "ColCourriel":
                            if (blnAscending)
                                lstClients = lstClients.OrderBy(r => r.Courriel).ToList();
                            else
                                lstClients = lstClients.OrderByDescending(r => r.Courriel).ToList();
                            break;
                        case "ColSolde":
                            if (blnAscending)
                                lstClients = lstClients.OrderBy(r => r.Solde).ToList();
                            else
                                lstClients = lstClients.OrderByDescending(r => r.Solde).ToList();
                            break;
                    }
                    RemplirTblClient();
                }
            }
        }

        private void dgvEntite_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvEntite.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point point = e.CellBounds.Location;
                int offsetX = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                point.X += offsetX;
                point.Y += (dgvEntite.Columns["ColSelectionner"].HeaderCell.Size.Height/2)-6;
                imgColumnHeader.Draw(e.Graphics, point, 0);
                e.Handled = true;
            }
        }

        private void dgvEntite_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Clicks != 2)
                return;

            if (dgvEntite.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                if (entite == Entities.client && lstClients != null)
                {
                    List<Comptabilite.Client> lst;

                    if (cmbTypeClient.SelectedIndex <= 0)
                        lst = lstClients;
                    else
                        lst = lstClients.FindAll(c => (int)c.TypeDeClient == Convert.ToInt32(cmbTypeClient.SelectedValue));

                    if (lst.Count > 0)
                    {
                        bool state = lst.First().Selectionner;
                        lst.ForEach(c => c.Selectionner = !state);
                        dgvEntite.Refresh();
                    }
                }
                if (pj == PieceJointe.avisDePaiement)
                {
                    bool state = !lstPaiementsFournisseur.ElementAt(0).Key.Selectionner;
                    foreach (var item in lstPaiementsFournisseur)
                    {
                        item.Key.Selectionner = state;
                    }
                    dgvEntite.Refresh();
                }
            }
        }

        private void dgvEntite_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1)
                return;
            if (entite == Entities.client)
            {
                if (e.RowIndex >= lstClients.Count)
                    return;

                switch (dgvEntite.Columns[e.ColumnIndex].Name)
                {
                    case "ColSolde":
                        Cursor = Cursors.AppStarting;

                        List<Comptabilite.Client.RapportClient> lstRapportClient = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(dateRapport, lstClients[e.RowIndex].Numero, lstClients[e.RowIndex].Numero, Comptabilite.Client.RapportClient.TriePar.numero, idSuccursale, grouperParProjet, idProjet);
                        MethodesComptabilite.HandleZeroResult(lstRapportClient, lstClients[e.RowIndex].Numero, lstClients[e.RowIndex].Numero);

                        ProjetContracteur projet = null;
                        if (idProjet > 0)
                            projet = Singleton.GetInstance.GetDatabase.GetProjet.GetProjet(idProjet);

                        InfoCompagnie infoc = new InfoCompagnie();
                        ReportHeader rapHeader = new ReportHeader();
                        rapHeader.Company = infoc.Nom;
                        rapHeader.CompanyAddress1 = infoc.Adresse;
                        rapHeader.CompanyAddress2 = string.Format("{0} ({1}) {2}", infoc.Ville, infoc.GetProvince().NomAn, infoc.CodePostal);
                        rapHeader.CompanyPhone = infoc.GetTelephonePrincipal();
                        rapHeader.FromDate = dateRapport;
                        rapHeader.Title = Comptabilite.Client.RapportClient.RapportsToString(Comptabilite.Client.RapportClient.Rapports.etatDeCompte).ToUpper();

                        if (projet != null)
                            rapHeader.ProjectName = projet.Nom;

                        XtraEtatDeCompte etatDeCompte = new XtraEtatDeCompte(rapHeader, lstRapportClient, cycle);
                        if (!grouperParProjet)
                            etatDeCompte.RemoveGroupProjet();
                        else
                            etatDeCompte.RemoveGroupTypeTransaction();
                        etatDeCompte.CreateDocument();

                        Cursor = Cursors.Default;

                        frmPrint frmPrint = new frmPrint(etatDeCompte);
                        frmPrint.Show();
                        break;
                    case "ColEntite":
                        {
                            frmClient frmClient = new frmClient(frmClient.Module.client, lstClients[e.RowIndex].Numero, frmClient.ActionApresEnregistrement.fermer);
                            frmClient.ShowDialog();
                            Comptabilite.Client c = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(lstClients[e.RowIndex].IdClient);
                            if (c.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                            {
                                List<Comptabilite.Client.Contact> lstContact = new List<Comptabilite.Client.Contact>();
                                if (pj == PieceJointe.etatDeCompte)
                                {
                                    lstContact = Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsParClientEtDepartement(lstClients[e.RowIndex].IdClient, TypeContact.comptabilite);
                                }
                                else if (pj == PieceJointe.ententeDePrixClient)
                                {
                                    lstContact = Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsParClientEtDepartement(lstClients[e.RowIndex].IdClient, TypeContact.achats);
                                }
                                if (lstContact.Count(co => !string.IsNullOrWhiteSpace(co.Courriel)) > 0)
                                    c.Courriel = lstContact.First(co => !string.IsNullOrWhiteSpace(co.Courriel)).Courriel;
                                else
                                    c.Courriel = string.Empty;
                            }
                            lstClients[e.RowIndex].Courriel = c.Courriel;
                            lstClients[e.RowIndex].TypeDeClient = c.TypeDeClient;
                            lstClients[e.RowIndex].Prenom = c.Prenom;
                            lstClients[e.RowIndex].Nom = c.Nom;
                            dgvEntite.Refresh();
                            break;
                        }
                    case "ColCourriel":
                        {
                            string txtReceipientAdresse;
                            string titreDiag;

                            if (Langue.IsAnglais())
                            {
                                titreDiag = "Recipient's email address";
                                txtReceipientAdresse = "Send to this email address for this time only";
                            }
                            else
                            {
                                titreDiag = "Adresse courriel du destinataire";
                                txtReceipientAdresse = "Envoyer à cette adresse courriel pour cette fois-ci seulement";
                            }

                            string courriel = Microsoft.VisualBasic.Interaction.InputBox(txtReceipientAdresse, titreDiag, lstClients[e.RowIndex].Courriel);

                            if (!string.IsNullOrWhiteSpace(courriel))
                            {
                                lstClients[e.RowIndex].Courriel = courriel;
                                dgvEntite.Refresh();
                            }
                        }
                        break;
                }
            }
            else if (entite == Entities.fournisseur)
            {
                if (e.RowIndex >= lstPaiementsFournisseur.Count)
                    return;

                switch (dgvEntite.Columns[e.ColumnIndex].Name)
                {
                    case "ColEntite":
                        frmFournisseur frmFournisseur = new frmFournisseur(lstPaiementsFournisseur.ElementAt(e.RowIndex).Key.IdFournisseur, frmFournisseur.FenetreAppeler.fournisseur, false);
                        frmFournisseur.ShowDialog();

                        List<Comptabilite.Fournisseur.Contact> lst = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstContactsParFournisseur(lstPaiementsFournisseur.ElementAt(e.RowIndex).Key.IdFournisseur);
                        Comptabilite.Fournisseur.Contact dep = lst.Find(c => c.TypeDeContact == TypeContact.depotDirect);
                        if (dep != null)
                            lstPaiementsFournisseur.ElementAt(e.RowIndex).Key.CourrielDepotDirect = dep.Courriel;
                        else
                            lstPaiementsFournisseur.ElementAt(e.RowIndex).Key.CourrielDepotDirect = string.Empty;
                        dgvEntite.Refresh();
                        break;
                    case "ColCourriel":
                        {
                            string txtReceipientAdresse;
                            string titreDiag;

                            if (Langue.IsAnglais())
                            {
                                titreDiag = "Recipient's email address";
                                txtReceipientAdresse = "Send to this email address for this time only";
                            }
                            else
                            {
                                titreDiag = "Adresse courriel du destinataire";
                                txtReceipientAdresse = "Envoyer à cette adresse courriel pour cette fois-ci seulement";
                            }

                            string courriel = Microsoft.VisualBasic.Interaction.InputBox(txtReceipientAdresse, titreDiag, lstPaiementsFournisseur.ElementAt(e.RowIndex).Key.CourrielDepotDirect);
                            if (!string.IsNullOrWhiteSpace(courriel))
                            {
                                lstPaiementsFournisseur.ElementAt(e.RowIndex).Key.CourrielDepotDirect = courriel;
                                dgvEntite.Refresh();
                            }
                        }
                        break;
                }
            }
        }

        private void cmbTypeClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (entite == Entities.client && lstClients != null)
            {
                if (cmbTypeClient.SelectedIndex == -1) return;

                if (cmbTypeClient.SelectedIndex == 0)
                    lstClients = lstClientsOriginal.GetRange(0, lstClientsOriginal.Count);
                else
                {
                    lstClients = lstClientsOriginal.GetRange(0, lstClientsOriginal.Count);
                    lstClients = lstClients.FindAll(c => (int)c.TypeDeClient == Convert.ToInt32(cmbTypeClient.SelectedValue));
                }

                RemplirTblClient();
                dgvEntite.Refresh();
            }
        }

        private void qitmEnvoyer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (dgvEntite.IsCurrentCellDirty)
                dgvEntite.EndEdit();

            RENSATIX.Entites.Parametre.Comptabilite.Usager parametre = new RENSATIX.Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);

            if (pj == PieceJointe.avisDePaiement)
            {
                if (parametre.CourrielPersonnelAvisPaiement != chkCourielPersonnel.Checked)
                    parametre.UpdateUtiliserCourrielPersonnelAvisPaiement(chkCourielPersonnel.Checked);
            }
            else if (pj == PieceJointe.ententeDePrixClient)
            {
                if (parametre.CourrielPersonnelEntentePrixClient != chkCourielPersonnel.Checked)
                    parametre.UpdateUtiliserCourrielPersonnelEntentePrixClient(chkCourielPersonnel.Checked);
            }
            else if (pj == PieceJointe.etatDeCompte)
            {
                if (parametre.CourrielPersonnelEtatCompte != chkCourielPersonnel.Checked)
                    parametre.UpdateUtiliserCourrielPersonnelEtatDeCompte(chkCourielPersonnel.Checked);
            }

            if (entite == Entities.client)
            {
                string s;

                if (lstClients.Count(c => c.Selectionner) <= 0)
                {
                    if (Langue.IsAnglais())
                        s = "You must select at least one customer";
                    else
                        s = "Vous devez sélectionner au moins un client";

                    MessageBox.Show(s, "Attention");
                    return;
                }

                if (pj == PieceJointe.etatDeCompte)
                {
                    if (Langue.IsAnglais())
                        s = "Would you like to send the account statement to all selected customers?";
                    else
                        s = "Désirez-vous envoyer l'état de compte à tous les clients sélectionnés?";
                }
                else if (pj == PieceJointe.ententeDePrixClient)
                {
                    if (Langue.IsAnglais())
                        s = "Would you like to send the customer price agreements to all selected customers?";
                    else
                        s = "Désirez-vous envoyer les ententes de prix à tous les clients sélectionnés?";
                }
                else
                {
                    if (Langue.IsAnglais())
                        s = "Would you like to send a email to all selected customers?";
                    else
                        s = "Désirez-vous envoyer un courriel à tous les clients sélectionnés?";
                }

                if (MessageBox.Show(s, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                Cursor = Cursors.AppStarting;

                if (pj == PieceJointe.etatDeCompte)
                {
                    int? idModelePdf = null;
                    int? idModelePdfVerso = null;
                    DialogResult res = DialogResult.No;

                    if (pj == PieceJointe.etatDeCompte)
                    {
                        string titreDiag;

                        if (Langue.IsAnglais())
                        {
                            s = "Would you like to attach invoices and credits to the account statement?";
                            titreDiag = "Attach invoices and credits";
                        }
                        else
                        {
                            s = "Désirez-vous joindre les factures et crédits à l'état de compte?";
                            titreDiag = "Joindre les factures et crédits";
                        }

                        res = MessageBox.Show(s, titreDiag, MessageBoxButtons.YesNo);
                        if (res == DialogResult.Yes)
                        {
                            List<Template> lst = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Comptabilite.Template.Type.conditionsDeVente, Auth.Usager.Id);
                            var tmp = lst.Find(t => t.AffichageDefault == Template.AffichageParDefault.facture);
                            if (tmp == null && lst.Count > 0)
                                tmp = lst.First();
                            if (tmp != null)
                                idModelePdf = tmp.IdTemplate;

                            lst = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Comptabilite.Template.Type.conditionsDeVenteVerso, Auth.Usager.Id);
                            var tmp2 = lst.Find(t => t.AffichageDefault == Template.AffichageParDefault.facture);
                            if (tmp2 == null && lst.Count > 0)
                                tmp2 = lst.First();
                            if (tmp2 != null)
                                idModelePdfVerso = tmp2.IdTemplate;
                        }
                    }

                    ProjetContracteur projet = null;
                    if (idProjet > 0)
                        projet = Singleton.GetInstance.GetDatabase.GetProjet.GetProjet(idProjet);

                    InfoCompagnie infoc = new InfoCompagnie();
                    ReportHeader rapHeader = new ReportHeader();
                    rapHeader.Company = infoc.Nom;
                    rapHeader.CompanyAddress1 = infoc.Adresse;
                    rapHeader.CompanyAddress2 = string.Format("{0} ({1}) {2}", infoc.Ville, infoc.GetProvince().NomAn, infoc.CodePostal);
                    rapHeader.CompanyPhone = infoc.GetTelephonePrincipal();
                    rapHeader.FromDate = dateRapport;
                    rapHeader.Title = Comptabilite.Client.RapportClient.RapportsToString(Comptabilite.Client.RapportClient.Rapports.etatDeCompte).ToUpper();

                    if (projet != null)
                        rapHeader.ProjectName = projet.Nom;

                    DirectoryInfo tmpDir = null;

                    try
                    {
                        tmpDir = Directory.CreateDirectory(string.Format("{0}\\{1}", Path.GetTempPath(), Langue.IsAnglais()?"AccountStatement":"EtatDeCompte"));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        Cursor = Cursors.Default;
                        return;
                    }

                    proBar.Visible = true;
                    proBar.Refresh();
                    proBar.EditValue = 0;
                    proBar.Properties.Maximum = lstClients.Count(c => c.Selectionner && !string.IsNullOrWhiteSpace(c.Courriel));

                    foreach (Comptabilite.Client client in lstClients.FindAll(c => c.Selectionner && !string.IsNullOrWhiteSpace(c.Courriel)))
                    {
                        List<Comptabilite.Client.RapportClient> lstRapportClient = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(dateRapport, client.Numero, client.Numero, Comptabilite.Client.RapportClient.TriePar.numero, idSuccursale, grouperParProjet, idProjet);
                        MethodesComptabilite.HandleZeroResult(lstRapportClient, client.Numero, client.Numero);

                        XtraEtatDeCompte etatDeCompte = new XtraEtatDeCompte(rapHeader, lstRapportClient, cycle);

                        if (!grouperParProjet)
                            etatDeCompte.RemoveGroupProjet();
                        else
                            etatDeCompte.RemoveGroupTypeTransaction();
                        etatDeCompte.CreateDocument();
                        etatDeCompte.DisplayName = Comptabilite.Client.RapportClient.RapportsToString(Comptabilite.Client.RapportClient.Rapports.etatDeCompte, client.LangueDuClient);

                        //Export en pdf
                        try
                        {
                            etatDeCompte.ExportToPdf(string.Format("{0}\\{1}.pdf", tmpDir.FullName, etatDeCompte.DisplayName));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            continue;
                        }



                        string title = Comptabilite.Client.RapportClient.RapportsToString(Comptabilite.Client.RapportClient.Rapports.etatDeCompte, client.LangueDuClient);
                        AlternateView alt = null;
                        bool isHtml = false;

                        if (client.IdModele == null)
                        {
                            if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
                                s = string.Format("Dear customer,\n Here is your statement dated {0} (see attachment).", dateRapport.ToLongDateString());
                            else
                                s = string.Format("Cher client,\n Voici votre état de compte en date du {0} (voir pièce jointe).", dateRapport.ToLongDateString());
                        }
                        else
                        {
                            Template t = Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(client.IdModele.Value);
                            XtraReport x_report;

                            if (t.Langue == Entites.Parametre.Langue.anglais)
                                x_report = new XtraEtatDeCompteAn();
                            else
                                x_report = new XtraEtatDeCompteFr();
                            using (MemoryStream memStream = new MemoryStream(t.Fichier))
                            {
                                x_report.LoadLayoutFromXml(memStream);
                            }
                            if (t.Langue == Entites.Parametre.Langue.anglais)
                                ((XtraEtatDeCompteAn)x_report).SetClient(client, dateRapport);
                            else
                                ((XtraEtatDeCompteFr)x_report).SetClient(client, dateRapport);
                            x_report.CreateDocument();

                            alt = x_report.ExportToMail();
                            using (MemoryStream msHTML = new MemoryStream())
                            {
                                x_report.ExportToHtml(msHTML);
                                msHTML.Position = 0;
                                byte[] buffer = new byte[msHTML.Length];

                                //Récupère le charset utilisé dans le modèle de courriel
                                Encoding encoding = System.Text.Encoding.GetEncoding(alt.ContentType.CharSet);
                                s = encoding.GetString(buffer, 0, msHTML.Read(buffer, 0, buffer.Length));
                            }
                            isHtml = true;
                        }

                        List<System.Net.Mail.Attachment> lstAttachment = new List<System.Net.Mail.Attachment>();
                        lstAttachment.Add(new System.Net.Mail.Attachment(string.Format("{0}\\{1}.pdf", tmpDir.FullName, etatDeCompte.DisplayName)));

                        List<MemoryStream> lstPdfs = null;
                        if (res == DialogResult.Yes)
                        {
                            lstPdfs = new List<MemoryStream>();
                            foreach (Comptabilite.Client.RapportClient r in lstRapportClient)
                            {
                                if (r.IdInscriptionClient == 0)
                                    continue;

                                Transaction.Facture facture = null;
                                Comptabilite.Client.InscriptionClient inscription = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParId(r.IdInscriptionClient);
                                if (inscription.IdFacture != null && inscription.IdFacture.Value > 0)
                                    facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(inscription.IdFacture.Value);

                                if (facture != null)
                                {
                                    Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(facture.IdTransaction);

                                    byte[] data = Methodes.ImprimerTransaction(trans, facture.IdFacture, frmImpTransaction.Choix.pdfMs, false, idModelePdf, idModelePdfVerso, null, true, true, true, false, false, false, true, false);
                                    MemoryStream stream = new MemoryStream(data);
                                    lstPdfs.Add(stream);
                                    lstAttachment.Add(new System.Net.Mail.Attachment(stream, string.Format("{0}.pdf", facture.Numero), "application/pdf"));
                                }
                                else
                                {
                                    byte[] data = Methodes.ImprimerTransaction(null, 0, frmImpTransaction.Choix.pdfMs, false, idModelePdf, idModelePdfVerso, null, true, true, true, false, false, false, true, false, inscription);
                                    MemoryStream stream = new MemoryStream(data);
                                    lstPdfs.Add(stream);
                                    lstAttachment.Add(new System.Net.Mail.Attachment(stream, string.Format("{0}.pdf", inscription.Numero), "application/pdf"));
                                }
                            }
                        }

                        Methodes.EnvoyerCourrielAutomatique(client.Courriel, title, s, chkAccuseReception.Checked, chkAccuseLecture.Checked, chkCourielPersonnel.Checked, null, lstAttachment, isHtml, alt);
                        if (lstPdfs != null)
                        {
                            foreach (MemoryStream ms in lstPdfs)
                            {
                                ms.Close();
                                ms.Dispose();
                            }
                        }

                        proBar.PerformStep();
                        proBar.Update();
                    }

                    if (lstClients.Count(c => c.Selectionner && string.IsNullOrWhiteSpace(c.Courriel)) > 0)
                    {
                        if (Langue.IsAnglais())
                            s = "Would you like to print account statements of the selected customers who do not have an email?";
                        else
                            s = "Désirez-vous imprimer les états de compte des clients sélectionnés n'ayant pas de courriel?";

                        bool envoi = true;
                        if (MessageBox.Show(s, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            envoi = false;
                        }

                        PrintDialog printDialog = new PrintDialog();
                        if (printDialog.ShowDialog().Equals(DialogResult.Cancel))
                        {
                            envoi = false;
                        }

                        if (envoi)
                        {
                            proBar.Visible = true;
                            proBar.Refresh();
                            proBar.EditValue = 0;
                            proBar.Properties.Maximum = lstClients.Count(c => c.Selectionner && string.IsNullOrWhiteSpace(c.Courriel));

                            foreach (Comptabilite.Client client in lstClients.FindAll(c => c.Selectionner && string.IsNullOrWhiteSpace(c.Courriel)))
                            {
                                List<Comptabilite.Client.RapportClient> lstRapportClient = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(dateRapport, client.Numero, client.Numero, Comptabilite.Client.RapportClient.TriePar.numero, idSuccursale, grouperParProjet, idProjet);
                                XtraEtatDeCompte etatDeCompte = new XtraEtatDeCompte(rapHeader, lstRapportClient, cycle);
                                if (!grouperParProjet)
                                    etatDeCompte.RemoveGroupProjet();
                                else
                                    etatDeCompte.RemoveGroupTypeTransaction();
                                etatDeCompte.CreateDocument();

                                etatDeCompte.DisplayName = string.Format("{0}_{1}", client.Numero, DateTime.Now.ToString("yyyyMMdd"));

                                ReportPrintTool printTool = new ReportPrintTool(etatDeCompte);
                                printTool.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                                printTool.PrinterSettings.Copies = printDialog.PrinterSettings.Copies;
                                printTool.Print();

                                proBar.PerformStep();
                                proBar.Update();
                            }
                        }
                    }
                }
                else if (pj == PieceJointe.ententeDePrixClient)
                {
                    DirectoryInfo tmpDir = null;
                    try
                    {
                        tmpDir = Directory.CreateDirectory(string.Format("{0}\\{1}", Path.GetTempPath(), Langue.IsAnglais() ? "CustomerPriceAgreement" : "EntenteDePrixClient"));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }

                    proBar.Visible = true;
                    proBar.Refresh();
                    proBar.EditValue = 0;
                    proBar.Properties.Maximum = lstClients.Count(c => c.Selectionner && !string.IsNullOrWhiteSpace(c.Courriel));

                    using (Connexion database = new Connexion(true))
                    {
                        database.MySqlCommande.Connection.Open();
                        List<EntentePrixClient> lstEntentes = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstEntentes(database.MySqlCommande);

                        foreach (Comptabilite.Client client in lstClients.FindAll(c => c.Selectionner && !string.IsNullOrWhiteSpace(c.Courriel)))
                        {
                            List<System.Net.Mail.Attachment> lstAttachment = new List<System.Net.Mail.Attachment>();
                            var lstProduits = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstProduitsPourImpression(database.MySqlCommande, client.IdClient);
                            var lstCategories = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstCategoriesPourImpression(database.MySqlCommande, client.IdClient);

                            lstProduits = lstProduits.OrderBy(c => c.IdEntente).ThenBy(c => client.LangueDuClient == Entites.Parametre.Langue.anglais ? c.DescriptionProduitAn : c.DescriptionProduitFr).ToList();
                            lstCategories = lstCategories.OrderBy(c => c.IdEntente).ThenBy(c => client.LangueDuClient == Entites.Parametre.Langue.anglais ? c.DescriptionCategorieAn : c.DescriptionCategorieFr).ToList();

                            List<int> lstId = lstProduits.Select(p => p.IdEntente).ToList();
                            lstId.AddRange(lstCategories.Select(c => c.IdEntente).ToList());

                            var groupes = lstId.GroupBy(id => id);

                            if (chkEnvoyerderniereEntente.Checked)
                            {
                                List<EntentePrixClient> lst = new List<EntentePrixClient>();
                                foreach (var pair in groupes)
                                {
                                    lst.Add(lstEntentes.Find(ent => ent.IdEntente == pair.Key));
                                }
                                DateTime date = lst.Max(ent => ent.Date);
                                lstId = lst.FindAll(ent => ent.Date.Date == date.Date).Select(ent => ent.IdEntente).ToList();
                                groupes = lstId.GroupBy(id => id);
                            }

                            foreach (var pair in groupes)
                            {
                                EntentePrixClient entente = lstEntentes.Find(ent => ent.IdEntente == pair.Key);
                                XtraEntentePrix etat = new XtraEntentePrix(entente, client, lstProduits.FindAll(p => p.IdEntente == pair.Key), lstCategories.FindAll(c => c.IdEntente == pair.Key));
                                etat.CreateDocument();

                                etat.DisplayName = string.Format("{0} {1}", entente.Nom, DateTime.Now.ToString("yyyyMMddHHmmssffff"));
                                try
                                {
                                    etat.ExportToPdf(string.Format("{0}\\{1}.pdf", tmpDir.FullName, etat.DisplayName));
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message);
                                    continue;
                                }
                                lstAttachment.Add(new System.Net.Mail.Attachment(string.Format("{0}\\{1}.pdf", tmpDir.FullName, etat.DisplayName)));
                            }

                            string title;
                            if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
                                title = "Price Agreement";
                            else
                                title = "Entente de prix";

                            AlternateView alt = null;
                            bool isHtml = false;

                            if (client.IdModele == null)
                            {
                                if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
                                    s = "Dear customer,\n Here is your price agreements with us (see attachment).";
                                else
                                    s = "Cher client,\n Voici vos ententes de prix avec nous (voir pièce jointe).";
                            }
                            else
                            {
                                Template t = Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(client.IdModele.Value);
                                XtraReport x_report;

                                if (t.Langue == Entites.Parametre.Langue.anglais)
                                    x_report = new XtraEtatDeCompteAn();
                                else
                                    x_report = new XtraEtatDeCompteFr();
                                using (MemoryStream memStream = new MemoryStream(t.Fichier))
                                {
                                    x_report.LoadLayoutFromXml(memStream);
                                }
                                if (t.Langue == Entites.Parametre.Langue.anglais)
                                    ((XtraEtatDeCompteAn)x_report).SetClient(client, dateRapport);
                                else
                                    ((XtraEtatDeCompteFr)x_report).SetClient(client, dateRapport);
                                x_report.CreateDocument();

                                alt = x_report.ExportToMail();
                                using (MemoryStream msHTML = new MemoryStream())
                                {
                                    x_report.ExportToHtml(msHTML);
                                    msHTML.Position = 0;
                                    byte[] buffer = new byte[msHTML.Length];

                                    //Récupère le charset utilisé dans le modèle de courriel
                                    Encoding encoding = System.Text.Encoding.GetEncoding(alt.ContentType.CharSet);
                                    s = encoding.GetString(buffer, 0, msHTML.Read(buffer, 0, buffer.Length));
                                }
                                isHtml = true;
                            }

                            Methodes.EnvoyerCourrielAutomatique(client.Courriel, title, s, chkAccuseReception.Checked, chkAccuseLecture.Checked, chkCourielPersonnel.Checked, null, lstAttachment, isHtml, alt);
                            proBar.PerformStep();
                            proBar.Update();
                        }
                        database.MySqlCommande.Connection.Close();
                    }
                }
                else if (pj == PieceJointe.facture)
                {
                    int? idModelePdf = null;
                    int? idModelePdfVerso = null;

                    List<Template> lst = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Comptabilite.Template.Type.conditionsDeVente, Auth.Usager.Id);
                    var tmp = lst.Find(t => t.AffichageDefault == Template.AffichageParDefault.facture);
                    if (tmp == null && lst.Count > 0)
                        tmp = lst.First();
                    if (tmp != null)
                        idModelePdf = tmp.IdTemplate;

                    lst = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Comptabilite.Template.Type.conditionsDeVenteVerso, Auth.Usager.Id);
                    var tmp2 = lst.Find(t => t.AffichageDefault == Template.AffichageParDefault.facture);
                    if (tmp2 == null && lst.Count > 0)
                        tmp2 = lst.First();
                    if (tmp2 != null)
                        idModelePdfVerso = tmp2.IdTemplate;

                    proBar.Visible = true;
                    proBar.Refresh();
                    proBar.EditValue = 0;
                    proBar.Properties.Maximum = lstClients.Count(c => c.Selectionner && !string.IsNullOrWhiteSpace(c.Courriel));

                    foreach (Comptabilite.Client client in lstClients.FindAll(c => c.Selectionner && !string.IsNullOrWhiteSpace(c.Courriel)))
                    {
                        List<System.Net.Mail.Attachment> lstAttachment = new List<System.Net.Mail.Attachment>();

                        List<MemoryStream> lstPdfs = new List<MemoryStream>();
                        foreach (Transaction.Facture facture in factures_client.FindAll(f => f.IdClient == client.IdClient))
                        {
                            Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(facture.IdTransaction);

                            byte[] data = Methodes.ImprimerTransaction(trans, facture.IdFacture, frmImpTransaction.Choix.pdfMs, false, idModelePdf, idModelePdfVerso, null, true, true, true, false, false, false, true, false);
                            MemoryStream stream = new MemoryStream(data);
                            lstPdfs.Add(stream);
                            lstAttachment.Add(new System.Net.Mail.Attachment(stream, string.Format("{0}.pdf", facture.Numero), "application/pdf"));
                        }

                        string title, body;

                        if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
                            title = "Rensatix invoice";
                        else
                            title = "Facture Rensatix";

                        if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
                            body = "Dear customer,\n Here is your Rensatix invoice for the year " + DateTime.Now.Year + " (see attachment).";
                        else
                            body = "Cher client,\n Voici votre facture Rensatix pour l'année " + DateTime.Now.Year + " (voir pièce jointe).";

                        Methodes.EnvoyerCourrielAutomatique(client.Courriel, title, body, chkAccuseReception.Checked, chkAccuseLecture.Checked, chkCourielPersonnel.Checked, null, lstAttachment, false, null);

                        if (lstPdfs != null)
                        {
                            foreach (MemoryStream ms in lstPdfs)
                            {
                                ms.Close();
                                ms.Dispose();
                            }
                        }

                        proBar.PerformStep();
                        proBar.Update();
                    }
                }

                proBar.Visible = false;

                if (Langue.IsAnglais())
                    s = "Emails sent";
                else
                    s = "Courriels envoyés";

                MessageBox.Show(s);

                if (Langue.IsAnglais())
                    lblCourrielEnvoye.Text = "Emails sent";
                else
                    lblCourrielEnvoye.Text = "Courriels envoyés";
                lblCourrielEnvoye.Visible = true;
                lblCourrielEnvoye.Refresh();
                Task.Run(() =>
                {
                    Thread.Sleep(3000);
                    if (lblCourrielEnvoye.IsHandleCreated)
                    {
                        lblCourrielEnvoye.BeginInvoke((Action)(() =>
                        {
                            lblCourrielEnvoye.Visible = false;
                            lblCourrielEnvoye.Refresh();
                        }));
                    }
                });

                Cursor = Cursors.Default;
            }
            else if (pj == PieceJointe.avisDePaiement)
            {
                string s;

                if (lstPaiementsFournisseur.Count(c => c.Key.Selectionner) <= 0)
                {
                    if (Langue.IsAnglais())
                        s = "You must select at least one supplier";
                    else
                        s = "Vous devez sélectionner au moins un fournisseur";

                    MessageBox.Show(s, "Attention");
                }
                else
                {
                    if (Langue.IsAnglais())
                        s = "Would you like to send a payment notice to all selected suppliers?";
                    else
                        s = "Désirez-vous envoyer un avis de paiement à tous les fournisseurs sélectionnés?";

                    if (MessageBox.Show(s, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    Cursor = Cursors.AppStarting;

                    DirectoryInfo tmpDir = null;
                    try
                    {
                        tmpDir = Directory.CreateDirectory(string.Format("{0}\\{1}", Path.GetTempPath(), Langue.IsAnglais() ? "PaymentNotice" : "AvisPaiement"));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        Cursor = Cursors.Default;
                        return;
                    }

                    proBar.Visible = true;
                    proBar.Refresh();
                    proBar.EditValue = 0;
                    proBar.Properties.Maximum = lstPaiementsFournisseur.Count(c => c.Key.Selectionner && !string.IsNullOrWhiteSpace(c.Key.CourrielDepotDirect));
                    foreach (var pair in lstPaiementsFournisseur)
                    {
                        if (!pair.Key.Selectionner || string.IsNullOrWhiteSpace(pair.Key.CourrielDepotDirect))
                            continue;

                        string modePaiement = string.Empty;
                        int? noCheque = null;
                        if (pair.Value.Count > 0)
                        {
                            ModePaiement m = Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(pair.Value[0].IdModePaiement);
                            if (m != null)
                                modePaiement = m.Nom;
                            else if (!string.IsNullOrWhiteSpace(pair.Value[0].ModePaiement))
                                modePaiement = pair.Value[0].ModePaiement;
                            noCheque = pair.Value[0].NumeroCheque;
                        }

                        List<Fournisseur.Paiement.Detail> lst = new List<Fournisseur.Paiement.Detail>();
                        foreach (Fournisseur.Paiement p in pair.Value)
                            lst.AddRange(Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstDetailPaiementPourAvisPaiement(p.IdPaiement));

                        XtraAvisPaiement rep = new XtraAvisPaiement(pair.Key, lst, modePaiement, noCheque);
                        rep.CreateDocument();
                        rep.DisplayName = string.Format("{0}_{1}", pair.Key.Numero, DateTime.Now.ToString("yyyyMMdd"));
                        try
                        {
                            rep.ExportToPdf(string.Format("{0}\\{1}.pdf", tmpDir.FullName, rep.DisplayName));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            continue;
                        }

                        string title;
                        if (pair.Key.Langue == Entites.Parametre.Langue.anglais)
                            title = "Payment Notice";
                        else
                            title = "Avis de paiement";

                        AlternateView alt = null;
                        bool isHtml = false;

                        if (pair.Key.IdModele == null)
                        {
                            if (pair.Key.Langue == Entites.Parametre.Langue.anglais)
                                s = string.Format("Dear supplier,\n Here is a payment notice sent on {0} (see attachment).", DateTime.Now.ToLongDateString());
                            else
                                s = string.Format("Cher fournisseur,\n Voici un avis de paiement envoyé en date du {0} (voir pièce jointe).", DateTime.Now.ToLongDateString());
                        }
                        else
                        {
                            DateTime date = pair.Value.Max(c => c.Date);

                            Template t = Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(pair.Key.IdModele.Value);
                            XtraReport x_report;

                            if (t.Langue == Entites.Parametre.Langue.anglais)
                                x_report = new XtraAvisDePaiementAn();
                            else
                                x_report = new XtraAvisDePaiementFr();
                            using (MemoryStream memStream = new MemoryStream(t.Fichier))
                            {
                                x_report.LoadLayoutFromXml(memStream);
                            }
                            if (t.Langue == Entites.Parametre.Langue.anglais)
                                ((XtraAvisDePaiementAn)x_report).SetFournisseur(pair.Key, date);
                            else
                                ((XtraAvisDePaiementFr)x_report).SetFournisseur(pair.Key, date);
                            x_report.CreateDocument();

                            alt = x_report.ExportToMail();
                            using (MemoryStream msHTML = new MemoryStream())
                            {
                                x_report.ExportToHtml(msHTML);
                                msHTML.Position = 0;
                                byte[] buffer = new byte[msHTML.Length];

                                //Récupère le charset utilisé dans le modèle de courriel
                                Encoding encoding = System.Text.Encoding.GetEncoding(alt.ContentType.CharSet);
                                s = encoding.GetString(buffer, 0, msHTML.Read(buffer, 0, buffer.Length));
                            }
                            isHtml = true;
                        }

                        List<System.Net.Mail.Attachment> lstAttachment = new List<System.Net.Mail.Attachment>();
                        lstAttachment.Add(new System.Net.Mail.Attachment(string.Format("{0}\\{1}.pdf", tmpDir.FullName, rep.DisplayName)));

                        Methodes.EnvoyerCourrielAutomatique(pair.Key.CourrielDepotDirect, title, s, chkAccuseReception.Checked, chkAccuseLecture.Checked, chkCourielPersonnel.Checked, null, lstAttachment, isHtml, alt);
                        proBar.PerformStep();
                        proBar.Update();
                    }

                    if (lstPaiementsFournisseur.Count(c => c.Key.Selectionner && string.IsNullOrWhiteSpace(c.Key.CourrielDepotDirect)) > 0)
                    {
                        if (Langue.IsAnglais())
                            s = "Would you like to print payment notices of the selected suppliers who do not have an email?";
                        else
                            s = "Désirez-vous imprimer les avis de paiement des fournisseurs sélectionnés n'ayant pas de courriel?";

                        bool envoi = true;
                        if (MessageBox.Show(s, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            envoi = false;
                        }

                        PrintDialog printDialog = new PrintDialog();
                        if (printDialog.ShowDialog().Equals(DialogResult.Cancel))
                        {
                            envoi = false;
                        }

                        if (envoi)
                        {
                            proBar.Visible = true;
                            proBar.Refresh();
                            proBar.EditValue = 0;
                            proBar.Properties.Maximum = lstPaiementsFournisseur.Count(c => c.Key.Selectionner && string.IsNullOrWhiteSpace(c.Key.CourrielDepotDirect));

                            foreach (var pair in lstPaiementsFournisseur)
                            {
                                if (!pair.Key.Selectionner || !string.IsNullOrWhiteSpace(pair.Key.CourrielDepotDirect))
                                    continue;

                                string modePaiement = string.Empty;
                                int? noCheque = null;
                                if (pair.Value.Count > 0)
                                {
                                    ModePaiement m = Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(pair.Value[0].IdModePaiement);
                                    if (m != null)
                                        modePaiement = m.Nom;
                                    noCheque = pair.Value[0].NumeroCheque;
                                }

                                List<Fournisseur.Paiement.Detail> lst = new List<Fournisseur.Paiement.Detail>();
                                foreach (Fournisseur.Paiement p in pair.Value)
                                    lst.AddRange(Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstDetailPaiementPourAvisPaiement(p.IdPaiement));

                                XtraAvisPaiement rep = new XtraAvisPaiement(pair.Key, lst, modePaiement, noCheque);
                                rep.CreateDocument();

                                rep.DisplayName = string.Format("{0}_{1}", pair.Key.Numero, DateTime.Now.ToString("yyyyMMdd"));
                                ReportPrintTool printTool = new ReportPrintTool(rep);
                                printTool.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                                printTool.PrinterSettings.Copies = printDialog.PrinterSettings.Copies;
                                printTool.Print();

                                proBar.PerformStep();
                                proBar.Update();
                            }
                        }
                    }

                    proBar.Visible = false;

                    if (Langue.IsAnglais())
                        s = "Payment notices sent";
                    else
                        s = "Avis de paiement envoyés";

                    MessageBox.Show(s);

                    if (Langue.IsAnglais())
                        lblCourrielEnvoye.Text = "Payment notices sent";
                    else
                        lblCourrielEnvoye.Text = "Avis de paiement envoyés";
                    lblCourrielEnvoye.Visible = true;
                    lblCourrielEnvoye.Refresh();
                    Task.Run(() =>
                    {
                        Thread.Sleep(3000);
                        if (lblCourrielEnvoye.IsHandleCreated)
                        {
                            lblCourrielEnvoye.BeginInvoke((Action)(() =>
                            {
                                lblCourrielEnvoye.Visible = false;
                                lblCourrielEnvoye.Refresh();
                            }));
                        }
                    });

                    Cursor = Cursors.Default;
                }
            }
        }

        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (dgvEntite.IsCurrentCellDirty)
                dgvEntite.EndEdit();

            if (entite == Entities.client && pj == PieceJointe.etatDeCompte)
            {
                string s;

                if (lstClients.Count(c => c.Selectionner) <= 0)
                {
                    if (Langue.IsAnglais())
                        s = "You must select at least one customer";
                    else
                        s = "Vous devez sélectionner au moins un client";

                    MessageBox.Show(s, "Attention");
                    return;
                }

                if (pj == PieceJointe.etatDeCompte)
                {
                    if (Langue.IsAnglais())
                        s = "Would you like to print the account statement to all selected customers?";
                    else
                        s = "Désirez-vous imprimer l'état de compte pour tous les clients sélectionnés?";
                }
                else
                {
                    if (Langue.IsAnglais())
                        s = "Would you like to print to all selected customers?";
                    else
                        s = "Désirez-vous envoyer un courriel à tous les clients sélectionnés?";
                }

                if (MessageBox.Show(s, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                PrintDialog printDialog = new PrintDialog();
                if (printDialog.ShowDialog().Equals(DialogResult.Cancel))
                    return;

                Cursor = Cursors.AppStarting;

                ProjetContracteur projet = null;
                if (idProjet > 0)
                    projet = Singleton.GetInstance.GetDatabase.GetProjet.GetProjet(idProjet);

                InfoCompagnie infoc = new InfoCompagnie();
                ReportHeader rapHeader = new ReportHeader();
                rapHeader.Company = infoc.Nom;
                rapHeader.CompanyAddress1 = infoc.Adresse;
                rapHeader.CompanyAddress2 = string.Format("{0} ({1}) {2}", infoc.Ville, infoc.GetProvince().NomAn, infoc.CodePostal);
                rapHeader.CompanyPhone = infoc.GetTelephonePrincipal();
                rapHeader.FromDate = dateRapport;
                rapHeader.Title = Comptabilite.Client.RapportClient.RapportsToString(Comptabilite.Client.RapportClient.Rapports.etatDeCompte).ToUpper();

                if (projet != null)
                    rapHeader.ProjectName = projet.Nom;

                proBar.Visible = true;
                proBar.Refresh();
                proBar.EditValue = 0;
                proBar.Properties.Maximum = lstClients.Count(c => c.Selectionner);

                foreach (Comptabilite.Client client in lstClients.FindAll(c => c.Selectionner))
                {
                    List<Comptabilite.Client.RapportClient> lstRapportClient = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(dateRapport, client.Numero, client.Numero, Comptabilite.Client.RapportClient.TriePar.numero, idSuccursale, grouperParProjet, idProjet);
                    MethodesComptabilite.HandleZeroResult(lstRapportClient, client.Numero, client.Numero);

                    XtraEtatDeCompte etatDeCompte = new XtraEtatDeCompte(rapHeader, lstRapportClient, cycle);
                    if (!grouperParProjet)
                        etatDeCompte.RemoveGroupProjet();
                    else
                        etatDeCompte.RemoveGroupTypeTransaction();
                    etatDeCompte.CreateDocument();


                    etatDeCompte.DisplayName = string.Format("{0}_{1}", client.Numero, DateTime.Now.ToString("yyyyMMdd"));

                    ReportPrintTool printTool = new ReportPrintTool(etatDeCompte);
                    printTool.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                    printTool.PrinterSettings.Copies = printDialog.PrinterSettings.Copies;
                    printTool.Print();

                    proBar.PerformStep();
                    proBar.Update();
                }

                proBar.Visible = false;
                Cursor = Cursors.Default;
            }
            else if (entite == Entities.client && pj == PieceJointe.ententeDePrixClient)
            {
                string s;

                if (lstClients.Count(c => c.Selectionner) <= 0)
                {
                    if (Langue.IsAnglais())
                        s = "You must select at least one customer";
                    else
                        s = "Vous devez sélectionner au moins un client";

                    MessageBox.Show(s, "Attention");
                    return;
                }

                if (Langue.IsAnglais())
                    s = "Would you like to print the price agreement to all selected customers ?";
                else
                    s = "Désirez-vous imprimer la liste de prix pour tous les clients sélectionnés ?";

                if (MessageBox.Show(s, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                PrintDialog printDialog = new PrintDialog();
                if (printDialog.ShowDialog().Equals(DialogResult.Cancel))
                    return;
                Cursor = Cursors.AppStarting;
                proBar.Visible = true;
                proBar.Refresh();
                proBar.EditValue = 0;
                proBar.Properties.Maximum = lstClients.Count(c => c.Selectionner);

                using (Connexion database = new Connexion(true))
                {
                    database.MySqlCommande.Connection.Open();
                    List<EntentePrixClient> lstEntentes = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstEntentesValide(database.MySqlCommande);

                    foreach (Comptabilite.Client client in lstClients.FindAll(c => c.Selectionner))
                    {
                        var lstProduits = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstProduitsPourImpression(database.MySqlCommande, client.IdClient);
                        var lstCategories = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstCategoriesPourImpression(database.MySqlCommande, client.IdClient);

                        lstProduits = lstProduits.OrderBy(c => c.IdEntente).ThenBy(c => client.LangueDuClient == Entites.Parametre.Langue.anglais ? c.DescriptionProduitAn : c.DescriptionProduitFr).ToList();
                        lstCategories = lstCategories.OrderBy(c => c.IdEntente).ThenBy(c => client.LangueDuClient == Entites.Parametre.Langue.anglais ? c.DescriptionCategorieAn : c.DescriptionCategorieFr).ToList();

                        List<int> lstId = lstProduits.Select(p => p.IdEntente).ToList();
                        lstId.AddRange(lstCategories.Select(c => c.IdEntente).ToList());

                        var groupes = lstId.GroupBy(id => id);

                        if (chkEnvoyerderniereEntente.Checked)
                        {
                            List<EntentePrixClient> lst = new List<EntentePrixClient>();
                            foreach (var pair in groupes)
                            {
                                EntentePrixClient ententeTrouvee = lstEntentes.Find(ent => ent.IdEntente == pair.Key);
                                if (ententeTrouvee != null)
                                    lst.Add(ententeTrouvee);
                            }
                            DateTime date = lst.Count > 0 ? lst.Max(ent => ent.Date) : DateTime.MinValue;

                            lstId = lst.FindAll(ent => ent.Date.Date == date.Date).Select(ent => ent.IdEntente).ToList();
                            groupes = lstId.GroupBy(id => id);
                        }

                        foreach (var pair in groupes)
                        {
                            EntentePrixClient entente = lstEntentes.Find(ent => ent.IdEntente == pair.Key);

                            if (entente == null)
                                continue;

                            XtraEntentePrix etat = new XtraEntentePrix(entente, client, lstProduits.FindAll(p => p.IdEntente == pair.Key), lstCategories.FindAll(c => c.IdEntente == pair.Key));

                            etat.CreateDocument();

                            etat.DisplayName = string.Format("{0}_{1}", client.Numero, DateTime.Now.ToString("yyyyMMdd"));
                            ReportPrintTool printTool = new ReportPrintTool(etat);
                            printTool.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                            printTool.PrinterSettings.Copies = printDialog.PrinterSettings.Copies;
                            printTool.Print();
                        }

                        proBar.PerformStep();
                        proBar.Update();
                    }
                    database.MySqlCommande.Connection.Close();
                }

                proBar.Visible = false;
                Cursor = Cursors.Default;
            }
            else if (pj == PieceJointe.avisDePaiement)
            {
                Cursor = Cursors.AppStarting;

                InfoCompagnie infoc = new InfoCompagnie();
                ReportHeader rapHeader = new ReportHeader();
                if (infoc != null)
                    rapHeader.Company = infoc.Nom;

                rapHeader.FromDate = archiveDepotDirect.Date;
                if (Langue.IsAnglais())
                    rapHeader.Title = string.Format("DIRECT DEPOSIT - ARCHIVE # {0}", archiveDepotDirect.NumeroFichier);
                else
                    rapHeader.Title = string.Format("DÉPÔT DIRECT - ARCHIVE # {0}", archiveDepotDirect.NumeroFichier);

                List<Comptabilite.Fournisseur.ArchiveDepotDirect.Detail> lstDetail = Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstArchiveDetailParArchive(archiveDepotDirect.IdArchive);

                XtraArchiveDepotDirect rep = new XtraArchiveDepotDirect(rapHeader, lstDetail, archiveDepotDirect);
                rep.CreateDocument();

                frmPrint frmPrint = new frmPrint(rep);
                frmPrint.Show();
                Cursor = Cursors.Default;
            }
        }

        private void cmbModele_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pj == PieceJointe.etatDeCompte || pj == PieceJointe.ententeDePrixClient)
            {
                if (lstClients == null)
                    return;

                int? idModele = null;
                if (cmbModele.SelectedValue != null)
                    idModele = Convert.ToInt32(cmbModele.SelectedValue);

                lstClients.ForEach(c => c.IdModele = idModele);
                dgvEntite.Refresh();
            }
            else if (pj == PieceJointe.avisDePaiement)
            {
                if (lstPaiementsFournisseur == null)
                    return;

                int? idModele = null;
                if (cmbModele.SelectedValue != null)
                    idModele = Convert.ToInt32(cmbModele.SelectedValue);

                foreach(var pair in lstPaiementsFournisseur)
                {
                    pair.Key.IdModele = idModele;
                }
                dgvEntite.Refresh();
            }
        }


        private void btnTest_Click(object sender, EventArgs e)
        {
            RENSATIX.Entites.Parametre.Comptabilite.Usager parametre = new RENSATIX.Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);

            int? idModelePdf = null;
            int? idModelePdfVerso = null;
            DialogResult res = DialogResult.No;
            string s;
            string titreDiag;

            if (pj == PieceJointe.etatDeCompte)
            {
                if (Langue.IsAnglais())
                {
                    s = "Would you like to attach invoices and credits to the account statement?";
                    titreDiag = "Attach invoices and credits";
                }
                else
                {
                    s = "Désirez-vous joindre les factures et crédits à l'état de compte?";
                    titreDiag = "Joindre les factures et crédits";
                }

                res = MessageBox.Show(s, titreDiag, MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    List<Template> lst = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Comptabilite.Template.Type.conditionsDeVente, Auth.Usager.Id);
                    var tmp = lst.Find(t => t.AffichageDefault == Template.AffichageParDefault.facture);
                    if (tmp == null && lst.Count > 0)
                        tmp = lst.First();
                    if (tmp != null)
                        idModelePdf = tmp.IdTemplate;

                    lst = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Comptabilite.Template.Type.conditionsDeVenteVerso, Auth.Usager.Id);
                    var tmp2 = lst.Find(t => t.AffichageDefault == Template.AffichageParDefault.facture);
                    if (tmp2 == null && lst.Count > 0)
                        tmp2 = lst.First();
                    if (tmp2 != null)
                        idModelePdfVerso = tmp2.IdTemplate;
                }
            }

            ProjetContracteur projet = null;
            if (idProjet > 0)
                projet = Singleton.GetInstance.GetDatabase.GetProjet.GetProjet(idProjet);

            InfoCompagnie infoc = new InfoCompagnie();
            ReportHeader rapHeader = new ReportHeader();
            rapHeader.Company = infoc.Nom;
            rapHeader.CompanyAddress1 = infoc.Adresse;
            rapHeader.CompanyAddress2 = string.Format("{0} ({1}) {2}", infoc.Ville, infoc.GetProvince().NomAn, infoc.CodePostal);
            rapHeader.CompanyPhone = infoc.GetTelephonePrincipal();
            rapHeader.FromDate = dateRapport;
            rapHeader.Title = Comptabilite.Client.RapportClient.RapportsToString(Comptabilite.Client.RapportClient.Rapports.etatDeCompte).ToUpper();

            if (projet != null)
                rapHeader.ProjectName = projet.Nom;

            DirectoryInfo tmpDir = null;

            try
            {
                tmpDir = Directory.CreateDirectory(string.Format("{0}\\{1}", Path.GetTempPath(), Langue.IsAnglais() ? "AccountStatement" : "EtatDeCompte"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Cursor = Cursors.Default;
                return;
            }

            proBar.Visible = true;
            proBar.Refresh();
            proBar.EditValue = 0;
            proBar.Properties.Maximum = lstClients.Count(c => c.Selectionner && !string.IsNullOrWhiteSpace(c.Courriel));

            foreach (Comptabilite.Client client in lstClients.FindAll(c => c.Selectionner && !string.IsNullOrWhiteSpace(c.Courriel)))
            {
                List<Comptabilite.Client.RapportClient> lstRapportClient = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(dateRapport, client.Numero, client.Numero, Comptabilite.Client.RapportClient.TriePar.numero, idSuccursale, grouperParProjet, idProjet);
                MethodesComptabilite.HandleZeroResult(lstRapportClient, client.Numero, client.Numero);

                XtraEtatDeCompte etatDeCompte = new XtraEtatDeCompte(rapHeader, lstRapportClient, cycle);

                if (!grouperParProjet)
                    etatDeCompte.RemoveGroupProjet();
                else
                    etatDeCompte.RemoveGroupTypeTransaction();
                etatDeCompte.CreateDocument();
                etatDeCompte.DisplayName = Comptabilite.Client.RapportClient.RapportsToString(Comptabilite.Client.RapportClient.Rapports.etatDeCompte, client.LangueDuClient);

                //Export en pdf
                try
                {
                    etatDeCompte.ExportToPdf(string.Format("{0}\\{1}.pdf", tmpDir.FullName, etatDeCompte.DisplayName));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    continue;
                }



                string title = Comptabilite.Client.RapportClient.RapportsToString(Comptabilite.Client.RapportClient.Rapports.etatDeCompte, client.LangueDuClient);
                AlternateView alt = null;
                bool isHtml = false;

                if (client.IdModele == null)
                {
                    if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
                        s = string.Format("Dear customer,\n Here is your statement dated {0} (see attachment).", dateRapport.ToLongDateString());
                    else
                        s = string.Format("Cher client,\n Voici votre état de compte en date du {0} (voir pièce jointe).", dateRapport.ToLongDateString());
                }
                else
                {
                    Template t = Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(client.IdModele.Value);
                    XtraReport x_report;

                    if (t.Langue == Entites.Parametre.Langue.anglais)
                        x_report = new XtraEtatDeCompteAn();
                    else
                        x_report = new XtraEtatDeCompteFr();
                    using (MemoryStream memStream = new MemoryStream(t.Fichier))
                    {
                        x_report.LoadLayoutFromXml(memStream);
                    }
                    if (t.Langue == Entites.Parametre.Langue.anglais)
                        ((XtraEtatDeCompteAn)x_report).SetClient(client, dateRapport);
                    else
                        ((XtraEtatDeCompteFr)x_report).SetClient(client, dateRapport);
                    x_report.CreateDocument();

                    alt = x_report.ExportToMail();
                    using (MemoryStream msHTML = new MemoryStream())
                    {
                        x_report.ExportToHtml(msHTML);
                        msHTML.Position = 0;
                        byte[] buffer = new byte[msHTML.Length];

                        //Récupère le charset utilisé dans le modèle de courriel
                        Encoding encoding = System.Text.Encoding.GetEncoding(alt.ContentType.CharSet);
                        s = encoding.GetString(buffer, 0, msHTML.Read(buffer, 0, buffer.Length));
                    }
                    isHtml = true;
                }

                List<System.Net.Mail.Attachment> lstAttachment = new List<System.Net.Mail.Attachment>();
                lstAttachment.Add(new System.Net.Mail.Attachment(string.Format("{0}\\{1}.pdf", tmpDir.FullName, etatDeCompte.DisplayName)));

                List<MemoryStream> lstPdfs = null;
                if (res == DialogResult.Yes)
                {
                    lstPdfs = new List<MemoryStream>();
                    foreach (Comptabilite.Client.RapportClient r in lstRapportClient)
                    {
                        if (r.IdInscriptionClient == 0)
                            continue;

                        Transaction.Facture facture = null;
                        Comptabilite.Client.InscriptionClient inscription = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParId(r.IdInscriptionClient);
                        if (inscription.IdFacture != null && inscription.IdFacture.Value > 0)
                            facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(inscription.IdFacture.Value);

                        if (facture != null)
                        {
                            Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(facture.IdTransaction);

                            byte[] data = Methodes.ImprimerTransaction(trans, facture.IdFacture, frmImpTransaction.Choix.pdfMs, false, idModelePdf, idModelePdfVerso, null, true, true, true, false, false, false, true, false);
                            MemoryStream stream = new MemoryStream(data);
                            lstPdfs.Add(stream);
                            lstAttachment.Add(new System.Net.Mail.Attachment(stream, string.Format("{0}.pdf", facture.Numero), "application/pdf"));
                        }
                        else
                        {
                            byte[] data = Methodes.ImprimerTransaction(null, 0, frmImpTransaction.Choix.pdfMs, false, idModelePdf, idModelePdfVerso, null, true, true, true, false, false, false, true, false, inscription);
                            MemoryStream stream = new MemoryStream(data);
                            lstPdfs.Add(stream);
                            lstAttachment.Add(new System.Net.Mail.Attachment(stream, string.Format("{0}.pdf", inscription.Numero), "application/pdf"));
                        }
                    }
                }

                if (lstPdfs != null)
                {
                    foreach (MemoryStream ms in lstPdfs)
                    {
                        ms.Close();
                        ms.Dispose();
                    }
                }
                if (lstAttachment != null)
                {
                    foreach (System.Net.Mail.Attachment ms in lstAttachment)
                    {
                        ms.Dispose();
                    }
                }

                proBar.PerformStep();
                proBar.Update();
            }

        }

        private void qitmImpAvisDePmt_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (dgvEntite.IsCurrentCellDirty)
                dgvEntite.EndEdit();

            string s;

            if (lstPaiementsFournisseur.Count(c => c.Key.Selectionner) <= 0)
            {
                if (Langue.IsAnglais())
                    s = "You must select at least one supplier";
                else
                    s = "Vous devez sélectionner au moins un fournisseur";

                MessageBox.Show(s, "Attention");
            }
            else
            {
                if (Langue.IsAnglais())
                    s = "Would you like to print a payment notice for all selected suppliers?";
                else
                    s = "Désirez-vous imprimer un avis de paiement pour tous les fournisseurs sélectionnés?";

                if (MessageBox.Show(s, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                PrintDialog printDialog = new PrintDialog();
                if (printDialog.ShowDialog().Equals(DialogResult.Cancel))
                    return;
                Cursor = Cursors.AppStarting;

                proBar.Visible = true;
                proBar.Refresh();
                proBar.EditValue = 0;
                proBar.Properties.Maximum = lstPaiementsFournisseur.Count(c => c.Key.Selectionner);

                foreach (var pair in lstPaiementsFournisseur)
                {
                    if (!pair.Key.Selectionner)
                        continue;

                    string modePaiement = string.Empty;
                    int? noCheque = null;
                    if (pair.Value.Count > 0)
                    {
                        ModePaiement m = Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(pair.Value[0].IdModePaiement);
                        if (m != null)
                            modePaiement = m.Nom;
                        else if (!string.IsNullOrWhiteSpace(pair.Value[0].ModePaiement))
                            modePaiement = pair.Value[0].ModePaiement;
                        noCheque = pair.Value[0].NumeroCheque;
                    }

                    List<Fournisseur.Paiement.Detail> lst = new List<Fournisseur.Paiement.Detail>();
                    foreach (Fournisseur.Paiement p in pair.Value)
                        lst.AddRange(Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstDetailPaiementPourAvisPaiement(p.IdPaiement));

                    XtraAvisPaiement rep = new XtraAvisPaiement(pair.Key, lst, modePaiement, noCheque);
                    rep.CreateDocument();

                    rep.DisplayName = string.Format("{0}_{1}", pair.Key.Numero, DateTime.Now.ToString("yyyyMMdd"));
                    ReportPrintTool printTool = new ReportPrintTool(rep);
                    printTool.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                    printTool.PrinterSettings.Copies = printDialog.PrinterSettings.Copies;
                    printTool.Print();

                    proBar.PerformStep();
                    proBar.Update();
                }

                proBar.Visible = false;
                Cursor = Cursors.Default;
            }
        }

        private void chkEnvoyerderniereEntente_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnvoyerderniereEntente.Checked)
            {
                using (Connexion database = new Connexion(true))
                {
                    database.MySqlCommande.Connection.Open();

                    lstClients = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstClientAvecEntente(database.MySqlCommande, true);
                    foreach (var client in lstClients)
                    {
                        if (client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                        {
                            List<Comptabilite.Client.Contact> cons = Singleton.GetInstance.GetDatabase2.GetClient.GetLstContactsParClientEtDepartement(database.MySqlCommande, client.IdClient, TypeContact.achats);
                            if (cons.Count(c => !string.IsNullOrWhiteSpace(c.Courriel)) > 0)
                                client.Courriel = cons.First(c => !string.IsNullOrWhiteSpace(c.Courriel)).Courriel;
                            else
                                client.Courriel = string.Empty;
                        }
                    }
                    database.MySqlCommande.Connection.Close();
                }
            }
            else
                lstClients = lstClientsOriginal.GetRange(0, lstClientsOriginal.Count);

            RemplirTblClient();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnvoyerCourrielAutomatique));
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
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolItem1 = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImpAvisDePmt = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnvoyer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbTypeClient = new System.Windows.Forms.ComboBox();
            this.proBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblCourrielEnvoye = new System.Windows.Forms.Label();
            this.cmbModele = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkAccuseLecture = new System.Windows.Forms.CheckBox();
            this.chkAccuseReception = new System.Windows.Forms.CheckBox();
            this.chkEnvoyerderniereEntente = new System.Windows.Forms.CheckBox();
            this.chkCourielPersonnel = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.dgvEntite = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumeroEntite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEntite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeEntite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCourriel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModele = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColSolde = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscompte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEntente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntite)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(994, 28);
            this.qRibbonCaption1.TabIndex = 38;
            this.qRibbonCaption1.Text = "Envoyer les courriels en lot";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(739, 30);
            this.qToolBar1.TabIndex = 39;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmImprimer,
            this.qToolItem1,
            this.qitmImpAvisDePmt,
            this.qitmEnvoyer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qToolItem1
            // 
            this.qToolItem1.IsSeparator = true;
            // 
            // qitmImpAvisDePmt
            // 
            this.qitmImpAvisDePmt.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImpAvisDePmt.Icon")));
            this.qitmImpAvisDePmt.Title = "Imprimer avis de paiement";
            this.qitmImpAvisDePmt.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImpAvisDePmt_MenuItemActivated);
            // 
            // qitmEnvoyer
            // 
            this.qitmEnvoyer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnvoyer.Icon")));
            this.qitmEnvoyer.Title = "Envoyer avis de paiement par courriel";
            this.qitmEnvoyer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnvoyer_MenuItemActivated);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(458, 83);
            this.label1.TabIndex = 40;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(846, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 15);
            this.label2.TabIndex = 41;
            this.label2.Text = "Type de client";
            // 
            // cmbTypeClient
            // 
            this.cmbTypeClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTypeClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeClient.FormattingEnabled = true;
            this.cmbTypeClient.Location = new System.Drawing.Point(849, 139);
            this.cmbTypeClient.Name = "cmbTypeClient";
            this.cmbTypeClient.Size = new System.Drawing.Size(130, 23);
            this.cmbTypeClient.TabIndex = 42;
            this.cmbTypeClient.TabStop = false;
            this.cmbTypeClient.SelectedIndexChanged += new System.EventHandler(this.cmbTypeClient_SelectedIndexChanged);
            // 
            // proBar
            // 
            this.proBar.Location = new System.Drawing.Point(492, 62);
            this.proBar.Name = "proBar";
            this.proBar.Properties.EndColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.proBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.proBar.Properties.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.proBar.Properties.Step = 1;
            this.proBar.Size = new System.Drawing.Size(246, 18);
            this.proBar.TabIndex = 318;
            this.proBar.Visible = false;
            // 
            // lblCourrielEnvoye
            // 
            this.lblCourrielEnvoye.AutoSize = true;
            this.lblCourrielEnvoye.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCourrielEnvoye.Location = new System.Drawing.Point(489, 80);
            this.lblCourrielEnvoye.Name = "lblCourrielEnvoye";
            this.lblCourrielEnvoye.Size = new System.Drawing.Size(120, 15);
            this.lblCourrielEnvoye.TabIndex = 319;
            this.lblCourrielEnvoye.Text = "Courriels envoyés";
            this.lblCourrielEnvoye.Visible = false;
            // 
            // cmbModele
            // 
            this.cmbModele.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbModele.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModele.FormattingEnabled = true;
            this.cmbModele.Location = new System.Drawing.Point(708, 139);
            this.cmbModele.Name = "cmbModele";
            this.cmbModele.Size = new System.Drawing.Size(130, 23);
            this.cmbModele.TabIndex = 321;
            this.cmbModele.TabStop = false;
            this.cmbModele.Visible = false;
            this.cmbModele.SelectedIndexChanged += new System.EventHandler(this.cmbModele_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(705, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 15);
            this.label3.TabIndex = 320;
            this.label3.Text = "Modèle";
            this.label3.Visible = false;
            // 
            // chkAccuseLecture
            // 
            this.chkAccuseLecture.AutoSize = true;
            this.chkAccuseLecture.Location = new System.Drawing.Point(752, 53);
            this.chkAccuseLecture.Name = "chkAccuseLecture";
            this.chkAccuseLecture.Size = new System.Drawing.Size(201, 19);
            this.chkAccuseLecture.TabIndex = 322;
            this.chkAccuseLecture.Text = "Demander un accusé de lecture";
            this.chkAccuseLecture.UseVisualStyleBackColor = true;
            // 
            // chkAccuseReception
            // 
            this.chkAccuseReception.AutoSize = true;
            this.chkAccuseReception.Location = new System.Drawing.Point(752, 34);
            this.chkAccuseReception.Name = "chkAccuseReception";
            this.chkAccuseReception.Size = new System.Drawing.Size(215, 19);
            this.chkAccuseReception.TabIndex = 323;
            this.chkAccuseReception.Text = "Demander un accusé de réception";
            this.chkAccuseReception.UseVisualStyleBackColor = true;
            // 
            // chkEnvoyerderniereEntente
            // 
            this.chkEnvoyerderniereEntente.AutoSize = true;
            this.chkEnvoyerderniereEntente.Location = new System.Drawing.Point(752, 73);
            this.chkEnvoyerderniereEntente.Name = "chkEnvoyerderniereEntente";
            this.chkEnvoyerderniereEntente.Size = new System.Drawing.Size(236, 19);
            this.chkEnvoyerderniereEntente.TabIndex = 324;
            this.chkEnvoyerderniereEntente.Text = "Envoyer seulement la dernière entente";
            this.chkEnvoyerderniereEntente.UseVisualStyleBackColor = true;
            this.chkEnvoyerderniereEntente.Visible = false;
            this.chkEnvoyerderniereEntente.CheckedChanged += new System.EventHandler(this.chkEnvoyerderniereEntente_CheckedChanged);
            // 
            // chkCourielPersonnel
            // 
            this.chkCourielPersonnel.AutoSize = true;
            this.chkCourielPersonnel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCourielPersonnel.Location = new System.Drawing.Point(14, 143);
            this.chkCourielPersonnel.Name = "chkCourielPersonnel";
            this.chkCourielPersonnel.Size = new System.Drawing.Size(415, 19);
            this.chkCourielPersonnel.TabIndex = 325;
            this.chkCourielPersonnel.Text = "Utiliser le courriel de mon usager pour l'envoie des courriels";
            this.chkCourielPersonnel.UseVisualStyleBackColor = true;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(907, 98);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 326;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // dgvEntite
            // 
            this.dgvEntite.AllowUserToAddRows = false;
            this.dgvEntite.AllowUserToDeleteRows = false;
            this.dgvEntite.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEntite.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEntite.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEntite.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEntite.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEntite.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntite.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEntite.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntite.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumeroEntite,
            this.ColEntite,
            this.ColTypeEntite,
            this.ColCourriel,
            this.ColModele,
            this.ColSolde,
            this.ColEscompte,
            this.ColEntente,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntite.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEntite.EnableHeadersVisualStyles = false;
            this.dgvEntite.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntite.Location = new System.Drawing.Point(14, 168);
            this.dgvEntite.MultiSelect = false;
            this.dgvEntite.Name = "dgvEntite";
            this.dgvEntite.RowHeadersVisible = false;
            this.dgvEntite.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEntite.Size = new System.Drawing.Size(965, 557);
            this.dgvEntite.TabIndex = 0;
            this.dgvEntite.TabStop = false;
            this.dgvEntite.VirtualMode = true;
            this.dgvEntite.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntite_CellClick);
            this.dgvEntite.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvEntite_CellPainting);
            this.dgvEntite.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEntite_CellValueNeeded);
            this.dgvEntite.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEntite_CellValuePushed);
            this.dgvEntite.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntite_ColumnHeaderMouseClick);
            this.dgvEntite.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntite_ColumnHeaderMouseDoubleClick);
            // 
            // ColNumeroEntite
            // 
            this.ColNumeroEntite.HeaderText = "Column1";
            this.ColNumeroEntite.Name = "ColNumeroEntite";
            this.ColNumeroEntite.ReadOnly = true;
            // 
            // ColEntite
            // 
            this.ColEntite.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColEntite.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColEntite.HeaderText = "Column1";
            this.ColEntite.Name = "ColEntite";
            this.ColEntite.ReadOnly = true;
            // 
            // ColTypeEntite
            // 
            this.ColTypeEntite.HeaderText = "Column1";
            this.ColTypeEntite.Name = "ColTypeEntite";
            this.ColTypeEntite.ReadOnly = true;
            // 
            // ColCourriel
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColCourriel.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColCourriel.HeaderText = "Courriel";
            this.ColCourriel.Name = "ColCourriel";
            this.ColCourriel.ReadOnly = true;
            this.ColCourriel.Width = 140;
            // 
            // ColModele
            // 
            this.ColModele.HeaderText = "Modèle";
            this.ColModele.Name = "ColModele";
            this.ColModele.Visible = false;
            this.ColModele.Width = 140;
            // 
            // ColSolde
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColSolde.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColSolde.HeaderText = "Solde";
            this.ColSolde.Name = "ColSolde";
            this.ColSolde.ReadOnly = true;
            // 
            // ColEscompte
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEscompte.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColEscompte.HeaderText = "Escompte";
            this.ColEscompte.Name = "ColEscompte";
            this.ColEscompte.ReadOnly = true;
            this.ColEscompte.Visible = false;
            this.ColEscompte.Width = 80;
            // 
            // ColEntente
            // 
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColEntente.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColEntente.HeaderText = "Entente";
            this.ColEntente.Name = "ColEntente";
            this.ColEntente.ReadOnly = true;
            this.ColEntente.Visible = false;
            this.ColEntente.Width = 200;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmEnvoyerCourrielAutomatique
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 734);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.chkCourielPersonnel);
            this.Controls.Add(this.chkEnvoyerderniereEntente);
            this.Controls.Add(this.chkAccuseReception);
            this.Controls.Add(this.chkAccuseLecture);
            this.Controls.Add(this.cmbModele);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.proBar);
            this.Controls.Add(this.cmbTypeClient);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvEntite);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblCourrielEnvoye);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEnvoyerCourrielAutomatique";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Envoyer les courriels en lot";
            this.Shown += new System.EventHandler(this.frmEnvoyerCourrielAutomatique_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
