using ControlesRensatix;
using DevExpress.XtraEditors;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Usager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmRapportClient : QRibbonForm
    {
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmGenerer;
        private DevExpress.XtraEditors.ListBoxControl lstBoxRapport;
        private RENSATIX.Flickering.CustomPanel pnlPrincipal;
        private System.Windows.Forms.Label lblEtLesFactures;
        private ControlesRensatix.ChoixDate dtpDate;
        private System.Windows.Forms.Label lblRapport;
        private System.Windows.Forms.Label lblToutesFacturesSaisies;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numCycle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRechercherClientA;
        private System.Windows.Forms.TextBox txtClientA;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRechercherClientDe;
        private System.Windows.Forms.TextBox txtClientDe;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private RENSATIX.Flickering.CustomPanel pnlAgeDesComptes;
        private System.Windows.Forms.RadioButton rdnTousAgeDesComptes;
        private System.Windows.Forms.RadioButton rdnSeulementDepotAgeDesComptes;
        private System.Windows.Forms.RadioButton rdnSeulementFacturesAgesDesComptes;
        private System.Windows.Forms.CheckBox chkNePasImpCompteCrediteur;
        private Qios.DevSuite.Components.QToolItem qitmEnvoyerCourriel;
        private RENSATIX.Flickering.CustomPanel customPanel1;
        private System.Windows.Forms.RadioButton rdnTrierNomClient;
        private System.Windows.Forms.RadioButton rdnTrierNumClient;
        private RENSATIX.Flickering.CustomPanel pnlReleve;
        private System.Windows.Forms.Button btnRechercherClientAReleve;
        private System.Windows.Forms.TextBox txtClientAReleve;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnRechercherClientDeReleve;
        private System.Windows.Forms.TextBox txtClientDeReleve;
        private System.Windows.Forms.Label label11;
        private ControlesRensatix.ChoixDate dtpAu;
        private System.Windows.Forms.Label label9;
        private ControlesRensatix.ChoixDate dtpDu;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chkGroupeParTransaction;
        private RENSATIX.Flickering.CustomPanel pnlListeClient;
        private System.Windows.Forms.CheckBox chkInactifListe;
        private System.Windows.Forms.CheckBox chkActifListe;
        private RENSATIX.Flickering.CustomPanel customPanel3;
        private System.Windows.Forms.RadioButton rdnTrierNomClientListe;
        private System.Windows.Forms.RadioButton rdnTrierNumeroClientListe;
        private System.Windows.Forms.Button btnRechercherClientAListe;
        private System.Windows.Forms.TextBox txtClientAListe;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnRechercherClientDeListe;
        private System.Windows.Forms.TextBox txtClientDeListe;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnRechercherUsager;
        private System.Windows.Forms.TextBox txtVendeurListe;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblVendeur;
        private RENSATIX.Flickering.CustomPanel pnlFiltreFacture;
        private System.Windows.Forms.Label lblVendeurReleve;
        private System.Windows.Forms.Button btnRechercherVendeurReleve;
        private System.Windows.Forms.TextBox txtVendeurReleve;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox chkCredits;
        private System.Windows.Forms.CheckBox chkFactures;
        private RENSATIX.Flickering.CustomPanel pnlFiltrePaiement;
        private System.Windows.Forms.CheckBox chkRemboursement;
        private System.Windows.Forms.CheckBox chkPaiement;
        private System.Windows.Forms.CheckBox chkDepot;
        private System.Windows.Forms.ComboBox cmbModePaiement;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox chkPmtAnnule;
        private System.Windows.Forms.CheckBox chkEchantillon;
        private System.Windows.Forms.CheckBox chkExclureFacturesPayees;
        private System.Windows.Forms.CheckBox chkGrouperParMois;
        private System.Windows.Forms.CheckBox chkGrouperParAnnee;
        private System.Windows.Forms.RadioButton rdnTrierNumVendeur;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbTypeDeClient;
        private System.Windows.Forms.RadioButton rdnTrierCleTri;
        private System.Windows.Forms.CheckBox chkSautPageVendeur;
        private System.Windows.Forms.RadioButton rdnGenererEnDateDu;
        private System.Windows.Forms.RadioButton rdnGenererPourUnePeriode;
        private System.Windows.Forms.Label label21;
        private RENSATIX.Flickering.CustomPanel pnlAppelsService;
        private ControlesRensatix.ChoixDate dteDateAu;
        private System.Windows.Forms.Label label22;
        private ControlesRensatix.ChoixDate dteDateDu;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.RadioButton radTous;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.RadioButton radFerme;
        private System.Windows.Forms.RadioButton radEnAttente;
        private System.Windows.Forms.RadioButton radOuvert;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnRechercherFourn;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.Label lblFournisseur;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnRechercheClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button btnRechercheFournisseurService;
        private System.Windows.Forms.TextBox txtFournisseurService;
        private System.Windows.Forms.Label lblNomFournisseurService;
        private System.Windows.Forms.ComboBox cbTypeAppel;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label30;
        private RENSATIX.Flickering.CustomPanel pnlInclureExclure;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckedListBox chkInclureExclure;
        private System.Windows.Forms.ComboBox cmbTypeVente;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.CheckBox chkExclureFacturesTaxees;
        private System.Windows.Forms.CheckBox chkInclureContactCourriel;
        private RENSATIX.Flickering.CustomPanel pnlSuccursale;
        private System.Windows.Forms.CheckBox chkGrouperParProjet;
        private System.Windows.Forms.Button btnRechercherProjet;
        private System.Windows.Forms.TextBox txtProjet;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnRechercherProjetAS;
        private System.Windows.Forms.TextBox txtProjetAS;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnRechercherProjetFactPmtRelever;
        private System.Windows.Forms.TextBox txtProjetFactPmtRelever;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox cmbBanniere;
        private System.Windows.Forms.RadioButton rdnTrierParBanniere;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.CheckBox chkExclureInscriptions;
        private System.Windows.Forms.CheckBox chkSeulementInscriptions;
        private System.Windows.Forms.CheckBox chkGrouperParProvince;
#if false // déjà déclaré dans frmRapportClient.Designer.cs
        private System.ComponentModel.IContainer components = null;
#endif

        /// <summary>
        /// When seulementEtatDeCompte is true, the report list holds only the statement-of-account
        /// entry and batch email is hidden at the end of loading.
        /// </summary>
        public frmRapportClient(bool seulementEtatDeCompte = false)
        {
            InitializeComponent();
            // The panel locations set after InitializeComponent override the designer positions so
            // the report panels overlay the same area to the right of the report list. Only one of
            // them is made visible at a time by lstBoxRapport_SelectedIndexChanged.
            Size = new System.Drawing.Size(1100, 600);
            pnlReleve.Location = new System.Drawing.Point(259, 100);
            pnlListeClient.Location = new System.Drawing.Point(259, 100);
            pnlFiltrePaiement.Location = new System.Drawing.Point(287, 102);
            pnlAppelsService.Location = new System.Drawing.Point(259, 100);
            // Translation runs before Chargement because Chargement and the selection handler rely
            // on texts and lists that are already localized. Without the English branch, the
            // designer's French texts stay in place.
            ChargerTraduction();
            Chargement(seulementEtatDeCompte);
        }
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Customer report";
                qitmQuitter.Title = "Close";
                qitmGenerer.Title = "Generate on screen / print";
                qitmEnvoyerCourriel.Title = "Email in batch";
                label5.Text = "Reports";
                label6.Text = "Filters";
                lblToutesFacturesSaisies.Text = "All entries entered as of";
                lblEtLesFactures.Text = "and entries before this date will be included in the report";
                label3.Text = "Customer from";
                label4.Text = "To";
                label1.Text = "Cycle of";
                label2.Text = "Days";
                chkNePasImpCompteCrediteur.Text = "Do not print accounts to credit";
                rdnSeulementFacturesAgesDesComptes.Text = "Only invoices";
                rdnSeulementDepotAgeDesComptes.Text = "Only deposits";
                rdnTousAgeDesComptes.Text = "All";
                rdnTrierNumClient.Text = "Sort by customer number";
                rdnTrierNomClient.Text = "Sort by customer name";
                rdnTrierCleTri.Text = "Sort by sort key";
                rdnTrierNumVendeur.Text = "Sort by salesperson number";
                label8.Text = "Period from";
                label9.Text = "To";
                label11.Text = "Customer from";
                label10.Text = "To";
                chkGroupeParTransaction.Text = "Group by transaction";
                label15.Text = "Customer from";
                label14.Text = "To";
                label16.Text = "Salesperson";
                rdnTrierNumeroClientListe.Text = "Sort by customer number";
                rdnTrierNomClientListe.Text = "Sort by customer name";
                chkActifListe.Text = "Active";
                chkInactifListe.Text = "Inactive";
                label18.Text = "Salesperson";
                chkFactures.Text = "Invoice";
                chkCredits.Text = "Credit";
                label17.Text = "Payment method";
                // Payment type captions come from Paiement.TypeToString, so they follow that
                // method's wording rather than a literal here.
                chkDepot.Text = RENSATIX.Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.depot);
                chkPaiement.Text = RENSATIX.Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.paiement);
                chkRemboursement.Text = RENSATIX.Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.remboursement);
                chkPmtAnnule.Text = RENSATIX.Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.annule);
                chkEchantillon.Text = "Sample";
                chkGrouperParAnnee.Text = "Group by year";
                chkGrouperParMois.Text = "Group by month";
                chkExclureFacturesPayees.Text = "Exclude paid invoices";
                label20.Text = "Customer type";
                chkSautPageVendeur.Text = "Break page";
                label21.Text = "Generate report for a period or as of";
                rdnGenererPourUnePeriode.Text = "Generate for a period";
                rdnGenererEnDateDu.Text = "Generate as of (shows only invoices with balance)";
                label22.Text = "From";
                label23.Text = "To";
                label24.Text = "Status";
                label27.Text = "Service Provider";
                label26.Text = "Customer";
                label25.Text = "Supplier";
                label28.Text = "Type";
                label30.Text = "Branch";
                label29.Text = "Include / Exclude";
                label31.Text = "Sales type";
                chkExclureFacturesTaxees.Text = "Exclude taxed invoices";
                chkInclureContactCourriel.Text = "Include contacts and emails";
                label32.Text = "Project";
                chkGrouperParProjet.Text = "Group by project";
                label33.Text = "Project";
                label34.Text = "Project";
                label35.Text = "Buying group / Region";
                label36.Text = "Include customer";
                rdnTrierParBanniere.Text = "Sort by buying group / region";
                chkExclureInscriptions.Text = "Exclude entries";
                chkSeulementInscriptions.Text = "Only entries";
                chkGrouperParProvince.Text = "Group by province";
            }
        }
        private void Chargement(bool seulementEtatDeCompte)
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(dtpDate.txtDate, txtClientA, txtClientDe, numCycle, dtpDu.txtDate, dtpAu.txtDate,
                txtClientDeReleve, txtClientAReleve, txtClientAListe, txtClientDeListe, txtVendeurListe, txtVendeurReleve,
                cmbModePaiement, txtFournisseurService, txtClient, dteDateAu.txtDate, dteDateDu.txtDate, cbTypeAppel, txtFournisseur, cmbSuccursale,
                txtProjet, txtProjetAS, txtProjetFactPmtRelever);
            // Each date picker is first given today's date, then its text is cleared. The optional
            // period filters therefore start empty, while dtpDate keeps today as the as-of date.
            dtpDate.Date = DateTime.Now;
            dtpDu.Date = DateTime.Now;
            dtpAu.Date = DateTime.Now;
            dteDateAu.Date = DateTime.Now;
            dteDateDu.Date = DateTime.Now;
            dtpDu.txtDate.ResetText();
            dtpAu.txtDate.ResetText();
            dteDateAu.txtDate.ResetText();
            dteDateDu.txtDate.ResetText();
            var dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            if (!seulementEtatDeCompte)
            {
                // Reports are listed alphabetically by their display name in the current language,
                // not in enum order, so the list position says nothing about the enum value.
                foreach (Client.RapportClient.Rapports r in Enum.GetValues(typeof(Client.RapportClient.Rapports)).Cast<Client.RapportClient.Rapports>().OrderBy(t => Client.RapportClient.RapportsToString(t)))
                {
                    dt.Rows.Add((int)r, Client.RapportClient.RapportsToString(r));
                }
            }
            else
                dt.Rows.Add(0, Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.etatDeCompte));
            lstBoxRapport.ValueMember = "ID";
            lstBoxRapport.DisplayMember = "Description";
            lstBoxRapport.DataSource = dt;
            var lst = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);
            // A ModePaiement with id 0 is inserted first to act as the blank "no payment method
            // filter" choice.
            lst.Insert(0, new ModePaiement(0));
            cmbModePaiement.ValueMember = "IdModePaiement";
            cmbModePaiement.DisplayMember = "Nom";
            cmbModePaiement.DataSource = lst;
            dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            // An ID of -1 with an empty description means no customer type filter, and is kept
            // apart from every real TypeClient value.
            dt.Rows.Add(-1, string.Empty);
            foreach (Client.TypeClient t in Enum.GetValues(typeof(Client.TypeClient)).Cast<Client.TypeClient>())
            {
                dt.Rows.Add((int)t, Client.TypeClientToString(t));
            }
            cmbTypeDeClient.ValueMember = "ID";
            cmbTypeDeClient.DisplayMember = "Description";
            cmbTypeDeClient.DataSource = dt;

            //branches
            dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            dt.Rows.Add(-1, Langue.IsAnglais() ? "All branches" : "Toutes les succursales");
            // Warehouses are excluded. With one or zero real branches the branch filter is hidden
            // and only the "All branches" row (-1) stays bound.
            var lstSuccursale = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales().FindAll(s => !s.EstEntrepot);

            if (lstSuccursale.Count > 1)
            {
                lstSuccursale.ForEach(s => dt.Rows.Add(s.numero, Methodes.ToLowerFirstLetterCapitalize(s.nom)));
            }
            else
                pnlSuccursale.Visible = false;

            cmbSuccursale.ValueMember = "ID";
            cmbSuccursale.DisplayMember = "Description";
            cmbSuccursale.DataSource = dt;

            //appels service
            cbTypeAppel.Items.Add("");
            // The leading empty item lets the service-call type filter be left unset.
            cbTypeAppel.Items.AddRange(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(RENSATIX.Entites.TypesEntite.AppelService).ToArray());
            cbTypeAppel.Text = "";

            //liste facture
            dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            foreach (RapportColonne.ListeFactureClient t in Enum.GetValues(typeof(RapportColonne.ListeFactureClient)).Cast<RapportColonne.ListeFactureClient>().OrderBy(t => RapportColonne.ListeFactureClientToString(t)))
            {
                dt.Rows.Add((int)t, RapportColonne.ListeFactureClientToString(t));
            }
            chkInclureExclure.DataSource = dt;
            chkInclureExclure.ValueMember = "ID";
            chkInclureExclure.DisplayMember = "Description";
            // The initial checked state of each include/exclude column comes from the current
            // user's saved RapportColonne settings.
            var rapport = new RapportColonne(Auth.Usager.Id);
            for (int i = 0; i < chkInclureExclure.Items.Count; i++)
            {
                // The ID column holds the enum value as a string in the DataTable, so it is
                // converted back before the cast.
                var colonneCourante = (RapportColonne.ListeFactureClient)Convert.ToInt16(((System.Data.DataRowView)chkInclureExclure.Items[i])["ID"]);
                // Enum values without a case here start unchecked.
                switch (colonneCourante)
                {
                    case RapportColonne.ListeFactureClient.client:
                        chkInclureExclure.SetItemChecked(i, rapport.ListeFactureClientClient);
                        break;
                    case RapportColonne.ListeFactureClient.commandeClient:
                        chkInclureExclure.SetItemChecked(i, rapport.ListeFactureClientCommandeClient);
                        break;
                    case RapportColonne.ListeFactureClient.reference:
                        chkInclureExclure.SetItemChecked(i, rapport.ListeFactureClientReference);
                        break;
                    case RapportColonne.ListeFactureClient.type:
                        chkInclureExclure.SetItemChecked(i, rapport.ListeFactureClientType);
                        break;
                    case RapportColonne.ListeFactureClient.vendeur:
                        chkInclureExclure.SetItemChecked(i, rapport.ListeFactureClientVendeur);
                        break;
                }
            }
            // The handler is attached only after the initial SetItemChecked calls, so loading the
            // saved settings does not fire it and write the same values back.
            chkInclureExclure.ItemCheck += chkInclureExclure_ItemCheck;

            //facturation type
            var typeDeVente = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(RENSATIX.Entites.TypesEntite.Batiment).OrderBy(ty => Langue.IsAnglais() ? ty.DescriptionAn : ty.DescriptionFr).ToList();
            // An empty TypeEntite at index 0 is the blank "no sales type" choice; the same pattern
            // is used for the buying group below.
            typeDeVente.Insert(0, new TypeEntite());

            cmbTypeVente.ValueMember = "Id";
            cmbTypeVente.DisplayMember = "Description";
            cmbTypeVente.DataSource = typeDeVente;

            //banniere
            var lstBaniere = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(RENSATIX.Entites.TypesEntite.banniere).OrderBy(ty => Langue.IsAnglais() ? ty.DescriptionAn : ty.DescriptionFr).ToList();
            lstBaniere.Insert(0, new TypeEntite());

            cmbBanniere.ValueMember = "Id";
            // The buying group list shows the raw French or English description property, while
            // the sales type list binds to Description.
            cmbBanniere.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            cmbBanniere.DataSource = lstBaniere;

            // Without the distributor module, the buying group sort and filter are hidden
            // entirely.
            if (!RENSATIX.Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                rdnTrierParBanniere.Visible = false;
                label35.Visible = false;
                cmbBanniere.Visible = false;
            }

            if (seulementEtatDeCompte)
                qitmEnvoyerCourriel.Visible = false;
        }
        /// <summary>
        /// Removes every (IdRecevable, IdClient) pair whose invoice balances minus deposit amounts
        /// come out negative, i.e. accounts in credit. It mutates the list passed in, so the
        /// caller's list is filtered in place.
        /// </summary>
        private void NePasImprimerCompteCrediteur(List<Client.RapportClient> lst)
        {
            //Retire le compte à crédit
            var rapClientAEnlever = new List<int[]>();
            var tmpGroupTransaction = lst.GroupBy(ins => ins.IdRecevable);
            foreach (var tmpTransaction in tmpGroupTransaction)
            {
                // Nested grouping: the net is computed per client within each IdRecevable. The
                // same client under two different IdRecevable values is judged separately.
                var transaction = tmpTransaction.ToList().GroupBy(ins => ins.IdClient); //Clients
                foreach (var trans in transaction)
                {
                    var factures = trans.ToList().FindAll(ins => ins.TypeTransaction == Client.RapportClient.Type.transaction); //Seulement les factures
                    var depot = trans.ToList().FindAll(ins => ins.TypeTransaction == Client.RapportClient.Type.depot); //Seulement les dépots/acomptes
                    // Only invoice Solde and deposit Montant count; rows of any other
                    // TypeTransaction are ignored in the net but still removed with their pair.
                    // Example: invoices with balances 100 and 50 and a deposit of 200 give 150 -
                    // 200 = -50, so the pair is dropped.
                    var total = factures.Sum(t => t.Solde) - depot.Sum(d => d.Montant);
                    // A net of exactly zero is kept; only a strictly negative total marks the
                    // account for removal.
                    if (total < 0)
                        rapClientAEnlever.Add(new int[] { tmpTransaction.Key, trans.Key });
                }
            }

            // Each pair removes all matching rows with RemoveAll, so iteration order does not
            // affect the result. Walking backwards is not required here because rapClientAEnlever
            // itself is never modified inside the loop.
            for (int a = rapClientAEnlever.Count - 1; a > -1; a--)
            {
                var pair = rapClientAEnlever.ElementAt(a);
                lst.RemoveAll(ins => ins.IdRecevable == pair[0] && ins.IdClient == pair[1]);
            }
        }
        private void PeriodeOuDateDuVisible(bool visible)
        {
            label21.Visible = visible;
            rdnGenererPourUnePeriode.Visible = visible;
            rdnGenererEnDateDu.Visible = visible;
        }
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Every optional panel and option is first reset to hidden or default, then the selected
        /// report turns on only its own controls. Any new report or panel must be added to both the
        /// reset list and a case below.
        /// </summary>
        private void lstBoxRapport_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlPrincipal.Visible = false;
            pnlReleve.Visible = false;
            pnlListeClient.Visible = false;
            lblRapport.ResetText();
            pnlAgeDesComptes.Visible = false;
            qitmEnvoyerCourriel.Visible = false;
            chkGroupeParTransaction.Visible = false;
            pnlFiltreFacture.Visible = false;
            pnlFiltrePaiement.Visible = false;
            pnlAppelsService.Visible = false;
            // The period/as-of choice is visible by default and hidden only for the payment list.
            PeriodeOuDateDuVisible(true);
            pnlInclureExclure.Visible = false;
            rdnTrierNumVendeur.Visible = false;
            // The credit account option is visible by default and hidden only for holdbacks.
            chkNePasImpCompteCrediteur.Visible = true;
            // SelectedIndex is -1 while the list is rebinding or empty; everything then stays
            // hidden and the title stays blank.
            if (lstBoxRapport.SelectedIndex > -1)
            {
                var rapport = (Client.RapportClient.Rapports)Convert.ToInt32(lstBoxRapport.SelectedValue);
                switch (rapport)
                {
                    case Client.RapportClient.Rapports.ageDesComptes:
                        pnlAgeDesComptes.Visible = true;
                        pnlPrincipal.Visible = true;
                        chkSautPageVendeur.Visible = true;
                        rdnTrierNumVendeur.Visible = true;
                        break;
                    case Client.RapportClient.Rapports.etatDeCompte:
                        qitmEnvoyerCourriel.Visible = true;
                        pnlPrincipal.Visible = true;
                        chkSautPageVendeur.Visible = false;
                        break;
                    case Client.RapportClient.Rapports.releveClient:
                        chkGroupeParTransaction.Visible = true;
                        pnlReleve.Visible = true;
                        break;
                    case Client.RapportClient.Rapports.listeDesClients:
                        pnlListeClient.Visible = true;
                        break;
                    case Client.RapportClient.Rapports.listeDesFactures:
                        pnlFiltreFacture.Visible = true;
                        pnlReleve.Visible = true;
                        pnlInclureExclure.Visible = true;
                        break;
                    case Client.RapportClient.Rapports.listeDesPaiements:
                        pnlFiltrePaiement.Visible = true;
                        pnlReleve.Visible = true;
                        PeriodeOuDateDuVisible(false);
                        // The payment list always runs for a period: the choice is hidden, and the
                        // period option is forced so an earlier as-of selection does not carry
                        // over.
                        rdnGenererPourUnePeriode.Checked = true;
                        break;
                    case Client.RapportClient.Rapports.retenueContractuelle:
                        pnlPrincipal.Visible = true;
                        chkNePasImpCompteCrediteur.Visible = false;
                        chkSautPageVendeur.Visible = false;
                        break;
                    case Client.RapportClient.Rapports.appelsService:
                        pnlAppelsService.Visible = true;
                        break;
                }

                // pnlSuccursale is one shared control that is moved into the visible report's
                // panel and placed 40 pixels under that panel's project field. Reports with no
                // case here leave it wherever it was last added, inside a panel that is now
                // hidden.
                switch (rapport)
                {
                    case Client.RapportClient.Rapports.etatDeCompte:
                    case Client.RapportClient.Rapports.ageDesComptes:
                        pnlPrincipal.Controls.Add(pnlSuccursale);
                        pnlSuccursale.Location = new System.Drawing.Point(pnlSuccursale.Location.X, txtProjet.Location.Y  + 40);
                        break;
                    case Client.RapportClient.Rapports.releveClient:
                    case Client.RapportClient.Rapports.listeDesFactures:
                    case Client.RapportClient.Rapports.listeDesPaiements:
                        pnlReleve.Controls.Add(pnlSuccursale);
                        pnlSuccursale.Location = new System.Drawing.Point(pnlSuccursale.Location.X, txtProjetFactPmtRelever.Location.Y + 40);
                        break;
                    case Client.RapportClient.Rapports.appelsService:
                        pnlAppelsService.Controls.Add(pnlSuccursale);
                        pnlSuccursale.Location = new System.Drawing.Point(pnlSuccursale.Location.X, txtProjetAS.Location.Y+40);
                        break;
                }

                lblRapport.Text = Client.RapportClient.RapportsToString(rapport);
            }
        }
        /// <summary>
        /// Entering only the starting customer turns the range into that single customer. An "To"
        /// value already present is not overwritten.
        /// </summary>
        private void txtClientDe_Validating(object sender, CancelEventArgs e)
        {
            //si le txtClientA est vide, met les memes valeur que le txtClientDe
            if (!string.IsNullOrWhiteSpace(txtClientDe.Text) && string.IsNullOrWhiteSpace(txtClientA.Text))
                txtClientA.Text = txtClientDe.Text;
        }
        private void btnRechercherClientDe_Click(object sender, EventArgs e)
        {
            // The search dialog is modal, so the selection is read only after it closes. A null
            // selection, for example after a cancel, leaves both fields unchanged.
            var frmRecherche = new frmRechercheClient(false, true);
            frmRecherche.ShowDialog();
            if (frmRecherche.ClientSelectionne != null)
            {
                txtClientDe.Text = frmRecherche.ClientSelectionne.Numero;
                if (string.IsNullOrWhiteSpace(txtClientA.Text))
                    txtClientA.Text = frmRecherche.ClientSelectionne.Numero;
            }
        }
    }
}
