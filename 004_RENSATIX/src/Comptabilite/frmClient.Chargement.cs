/*
 * Prepares the client form before it is shown. It first shows, hides or moves controls according
 * to the active modules, the licence and the user's permissions. It then opens a single database
 * connection and uses it to load the parameters, lookup lists and defaults into the combo boxes,
 * list boxes and the category grid. Input handlers are wired in stages so that filling the
 * controls does not count as a user edit. The three search combo handlers are detached at the
 * start and reattached as the last step. The form is left unmodified, with saving disabled.
 */
using WELMEVEX.Core;
using RENSATIX.CRM;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void Chargement()
        {

            // The CRM flag is stored in crmActif for later use. With the CRM on, the notes tab is
            // hidden; with it off, chkDesactiverSuivis stays visible but cannot be changed.
            crmActif = Entites.Singleton.GetInstance.GetCrmActif;
            if (Entites.Singleton.GetInstance.GetCrmActif)
                tabNotes.TabVisible = false;
            else
                chkDesactiverSuivis.Enabled = false;

            // Without the distributor module, the transport tab, the merchant and carrier account
            // fields with their help buttons, the banner choice and the product catalogue tab are
            // all hidden.
            if (!Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                tabTransport.TabVisible = false;
                label69.Visible = false;
                label71.Visible = false;
                txtCompteMarchand.Visible = false;
                txtCompteTransporteur.Visible = false;
                btnHelpCompteMarchand.Visible = false;
                btnHelpCompteTransporteur.Visible = false;
                label62.Visible = false;
                cmbBanniere.Visible = false;
                lblChangementBanniere.Visible = false;
                tabCatalogueProduit.TabVisible = false;
            }
            if (!Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif)
            {
                pnlCatalogueProduit.Enabled = false;
                this.pnlRepresentantVentes.Visible = true;
                // The sales-representative panel is moved to a fixed position, taking the place of
                // the hidden category options panel.
                this.pnlRepresentantVentes.Location = new Point(29, 121);
                pnlCategoriesOptions.Visible = false;
            }
            else if (moduleEnCours == Module.client)
            {
                tabCatalogueProduit.TabVisible = true;
            }

            // The three search handlers are detached while the DataSource of these combos is set.
            // Binding a ComboBox changes its selected index and would otherwise run the searches
            // with half-loaded data. They are reattached at the end of the method.
            cmbTypeAct.SelectedIndexChanged -= cmbTypeAct_SelectedIndexChanged;
            cmbStatutSearch.SelectedIndexChanged -= cmbStatutSearch_SelectedIndexChanged;
            cmbCategorieSearch.SelectedIndexChanged -= cmbCategorieSearch_SelectedIndexChanged;

            var La = new EvenementControle(this);
            // The same control list is passed in one call; the order of the arguments is the order
            // written here.
            La.ActiverEntree(txtCleTri, txtCodePostal, txtCourriel, txtNom, txtNumero, txtPrenom, txtSiteWeb,
                             txtVille, cmbLangue, cmbPays, cmbProvince, cmbTypeClient, cmbTypeVente, cmbRecevable,
                             txtVendeur, txtFacturerA, cmbCredit, txtLimiteCredit, cmbGroupeTaxe, cmbTermePaiement,
                             txtTaxe, txtNumeroExemption, txtNomContact, txtCourrielContact, txtTelephoneContact,
                             txtPosteContact, cmbTypeContact, txtRetenue, txtNEQ, txtSearchRefTransac, txtEmailFiltres,
                             txtDateRappelSearch, txtDateModifSearch, txtTypeASE,
                             txtRepresentantASE, txtRefASE, txtNumeroASE, txtFournisseurASE, txtDescriptionASE, txtDateSuiviASE, txtDateOuvertureASE, txtDateFactureTransac,
                             txtDateTransac, txtFactureTransac, txtLivreATransac, txtVendeurTransac, txtReferenceTransac, cmbStatutASE, txtNumeroAcomba, txtNumeroDos, txtFiltrerSuivis, cmbBanniere, txtTransporteur, cmbFrequenceTransport, cmbModePaiementTransport,
                            txtChargeTransport, txtCompteMarchand, txtCompteTransporteur, txtAdresseExpedition, txtVilleExpedition, txtCodePostalExpedition, cmbPaysExpedition, cmbProvinceExpedition, txtNomMarchandEnLigne, dtpDateEntente.txtDate, dtpValideJusquau.txtDate, txtReferencementPrct, txtRistournePrct);

            // The lite licence hides the e-mail history tab.
            if (Auth.Usager.Licence == Usager.License.lite)
            {
                tabHistoriqueCourriels.TabVisible = false;
            }

            this.dtpDateEntente.Date = DateTime.Now;
            this.dtpValideJusquau.Date = DateTime.Now;
            this.dtpDateEntente.txtDate.ResetText();
            this.dtpValideJusquau.txtDate.ResetText();


            // Starts the contact list empty; contacts are added later, not during loading.
            lstContacts = new List<Client.Contact>();

            btnAjouterRappel.Visible = false;
            btnAjouterRappelLieTransaction.Visible = false;

            // PJnoteEnCours and textChangedNumero are reset here so that every load starts with no
            // pending note attachments and no manual number edit.
            PJnoteEnCours = false;          //flag précisant qu'il y a des PJ de notes en cours.
            textChangedNumero = false;      //flag précisant de si le numero du client a été modifié à la main.
            labUsager.Text = "";
            labDate.Text = "";

            // Every search field shares TextChangedEventSearch. These are attached with +=, so
            // calling Chargement a second time would attach each one twice.
            txtFiltrerSuivis.TextChanged += TextChangedEventSearch;
            txtEmailFiltres.TextChanged += TextChangedEventSearch;
            txtSearchRefTransac.TextChanged += TextChangedEventSearch;
            txtDateModifSearch.TextChanged += TextChangedEventSearch;
            txtDateRappelSearch.TextChanged += TextChangedEventSearch;
            txtTypeASE.TextChanged += TextChangedEventSearch;
            txtRepresentantASE.TextChanged += TextChangedEventSearch;
            txtRefASE.TextChanged += TextChangedEventSearch;
            txtNumeroASE.TextChanged += TextChangedEventSearch;
            txtFournisseurASE.TextChanged += TextChangedEventSearch;
            txtDescriptionASE.TextChanged += TextChangedEventSearch;
            txtDateSuiviASE.TextChanged += TextChangedEventSearch;
            txtDateOuvertureASE.TextChanged += TextChangedEventSearch;
            txtDateFactureTransac.TextChanged += TextChangedEventSearch;
            txtDateTransac.TextChanged += TextChangedEventSearch;
            txtFactureTransac.TextChanged += TextChangedEventSearch;
            txtLivreATransac.TextChanged += TextChangedEventSearch;
            txtReferenceTransac.TextChanged += TextChangedEventSearch;
            txtVendeurTransac.TextChanged += TextChangedEventSearch;


            Connexion g = new Connexion(true);
            g.MySqlCommande.Connection.Open();
            // The parameters read here drive several choices later in the method: the
            // transport-fee panel, the default month count, division billing, online sales and the
            // panel controlled by MarchandDrataRa.
            Entites.Parametre Param = new Entites.Parametre(g.MySqlCommande, null, null, true);

            // Any configured transport-fee product id (greater than 0) hides the transport-fee
            // panel; 0 or a negative id leaves it visible.
            if (Param.IdProduitFraisTransport > 0)
                pnlFraisTransport.Visible = false;


            //nb jour facturé par défaut 
            nudDernierMois.Value = Param.DernierMoisParDefault;

            // premiereSelection stays true unless the form was opened on an activity, a nonzero
            // transaction reference or a non-blank order reference. In that case the activity
            // content is loaded at once, with the open command, and the flag is cleared.
            premiereSelection = true;
            if ((ActiviteEnCours != null || referenceTransaction != 0) || !string.IsNullOrWhiteSpace(referenceCommande))
            {
                activerContenuActivite2(g.MySqlCommande);
                premiereSelection = false;
            }

            dateChangeOnpop = false;

            lstPjsGlobal = new List<CRM.VmHistoriqueCourriel.PieceJointe>();

            // Captions for the status updates are copied into a list once, here.
            lstCaptionStatut = Client.Activite.GetStatutUpdateToString().ToList();
            lstUsagers = new List<Usager>();

            // Resets the state for activity and status editing so that no change or completion is
            // pending when the form opens.
            changeStatut = false;
            completeClicked = false;
            currentIdType = 0;

            //notes
            bfont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold | FontStyle.Underline);
            // These fonts and the gray colour are created once per load and reused by the note
            // display and the category grid cells.
            gray = Color.FromArgb(64, 64, 64);
            fNote = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            notesGenerales = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            itemCheck = new System.Drawing.Font("Tahoma", 8, FontStyle.Regular);

            nouvelactiviteClicked = false;

            dgvCategories.CellFormatting -= dgvCategories_CellFormatting;

            //ajout des colonnes pour les categories
            foreach (string str in Client.Activite.GetCategoriesString())
            {
                // Each category string becomes a read-only, centred, fill-width column. The column
                // name is "Col" followed by the text with its spaces removed, so a category named
                // "A B" gets the column "ColAB".
                DataGridViewColumn newColumn = new DataGridViewTextBoxColumn();
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.HeaderText = str;
                newColumn.Name = "Col" + str.Replace(" ", string.Empty);
                newColumn.ReadOnly = true;
                newColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                newColumn.DefaultCellStyle.Font = notesGenerales;
                int index = dgvCategories.Columns.Add(newColumn);
            }

            // The grid has a single row that acts as a strip of category labels. The row is at
            // least 30 pixels high and has no selection after loading.
            dgvCategories.Rows.Add();
            dgvCategories.ClearSelection();
            dgvCategories.Rows[0].MinimumHeight = 30;
            labTypeTransaction.Visible = false;
            // The current category starts at 0, and the status and type start at -1, which stands
            // for no status or type chosen yet.
            currentCategory = 0;
            currentStatut = -1;
            currentType = -1;

            // The four flag arrays have one entry per category string, so index i in each array
            // lines up with grid column i filled below.
            isFilled = new bool[Client.Activite.GetCategoriesString().Length];
            activiteAvenir = new bool[Client.Activite.GetCategoriesString().Length];
            activitePasser = new bool[Client.Activite.GetCategoriesString().Length];
            activitePresent = new bool[Client.Activite.GetCategoriesString().Length];

            // Cell i of the single row receives the i-th category string, in the same order in
            // which the columns were added above.
            int i = 0;
            foreach (string str in Client.Activite.GetCategoriesString())
            {
                dgvCategories.Rows[0].Cells[i].Value = str;
                i++;
            }
            dgvCategories.ClearSelection();
            dgvCategories.CellFormatting += dgvCategories_CellFormatting;

            rappelClicked = false;
            #region Commboboxes

            //pays
            List<Pays> LstPays = Entites.Singleton.GetInstance.GetDatabase2.GetPays.GetLstPays(g.MySqlCommande, Langue.IsAnglais());

            // Each country is displayed by its English or French name, according to the interface
            // language, and bound by IdPays. The same names feed the auto-complete list.
            this.cmbPays.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbPays.ValueMember = "IdPays";
            this.cmbPays.DataSource = LstPays;
            AutoCompleteStringCollection stringCollectionCombo = new AutoCompleteStringCollection();
            stringCollectionCombo.AddRange(Langue.IsAnglais() ? LstPays.Select(p => p.NomAn).ToArray() : LstPays.Select(p => p.NomFr).ToArray());
            cmbPays.AutoCompleteCustomSource = stringCollectionCombo;

            this.cmbPaysExpedition.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbPaysExpedition.ValueMember = "IdPays";
            // GetRange(0, Count) gives the shipping combo its own list object. Two ComboBoxes
            // bound to the same list share one currency position, so picking a billing country
            // would otherwise also move the shipping country. The auto-complete collection,
            // however, is shared.
            this.cmbPaysExpedition.DataSource = LstPays.GetRange(0, LstPays.Count);
            cmbPaysExpedition.AutoCompleteCustomSource = stringCollectionCombo;

            //type de client
            DataTable dtTypeClient = new DataTable();
            // This ID column is typed int, so SelectedValue returns an int. The category, status,
            // activity-type, phone-type, filter and ASE tables below use untyped columns and hold
            // their IDs as strings.
            dtTypeClient.Columns.Add("ID", typeof(int));
            dtTypeClient.Columns.Add("Description");
            foreach (Client.TypeClient leTypeClient in (Client.TypeClient[])Enum.GetValues(typeof(Client.TypeClient)))
            {
                dtTypeClient.Rows.Add(new object[] { (int)leTypeClient, Client.TypeClientToString(leTypeClient) });
            }
            this.cmbTypeClient.DisplayMember = "Description";
            this.cmbTypeClient.ValueMember = "ID";
            this.cmbTypeClient.DataSource = dtTypeClient;

            //categorie
            dtTypeClient = new DataTable();
            dtTypeClient.Columns.Add("ID");
            dtTypeClient.Columns.Add("Description");
            // A row holding only an empty ID puts a blank choice at index 0, with a null
            // Description, so the category search can mean "any category".
            dtTypeClient.Rows.Add(new object[] { "" });
            foreach (Client.Activite.Category valeur in (Client.Activite.Category[])Enum.GetValues(typeof(Client.Activite.Category)))
            {
                // Each Category value is stored as its int, with the text from TypeCategory; null
                // is passed as the second argument.
                dtTypeClient.Rows.Add(new object[] { (int)valeur, Client.Activite.TypeCategory(valeur, null) });
            }
            this.cmbCategorieSearch.DisplayMember = "Description";
            this.cmbCategorieSearch.ValueMember = "ID";
            this.cmbCategorieSearch.DataSource = dtTypeClient;

            //statut
            dtTypeClient = new DataTable();
            dtTypeClient.Columns.Add("ID");
            dtTypeClient.Columns.Add("Description");
            // Same pattern as the category search: a blank first row, then one row per Status
            // value.
            dtTypeClient.Rows.Add(new object[] { "" });
            foreach (Client.Activite.Status valeur in (Client.Activite.Status[])Enum.GetValues(typeof(Client.Activite.Status)))
            {
                dtTypeClient.Rows.Add(new object[] { (int)valeur, Client.Activite.TypeStatut(valeur, null) });
            }
            this.cmbStatutSearch.DisplayMember = "Description";
            this.cmbStatutSearch.ValueMember = "ID";
            this.cmbStatutSearch.DataSource = dtTypeClient;

            //langue
            dtTypeClient = new DataTable();
            // One row per language value, shown through LangueToString and bound by its int.
            dtTypeClient.Columns.Add("ID", typeof(int));
            dtTypeClient.Columns.Add("Description");
            foreach (Parametre.Langue valeur in (Parametre.Langue[])Enum.GetValues(typeof(Parametre.Langue)))
            {
                dtTypeClient.Rows.Add(new object[] { (int)valeur, Parametre.LangueToString(valeur) });
            }
            this.cmbLangue.DisplayMember = "Description";
            this.cmbLangue.ValueMember = "ID";
            this.cmbLangue.DataSource = dtTypeClient;

            //Cmb type de vente
            List<TypeEntite> listeType = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetListeType(g.MySqlCommande);
            // Only building-type entities are kept, sorted by the description in the current
            // language. An empty entity with id 0 is inserted first and selected, so a new client
            // starts with no sale type.
            List<TypeEntite> listeType2 = listeType.FindAll(t => t.Type == TypesEntite.Batiment).OrderBy(v => Langue.IsAnglais() ? v.DescriptionAn : v.DescriptionFr).ToList();
            listeType2.Insert(0, new TypeEntite(0, string.Empty, string.Empty, TypesEntite.Batiment, 0));
            this.cmbTypeVente.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            this.cmbTypeVente.ValueMember = "Id";
            this.cmbTypeVente.DataSource = listeType2;
            this.cmbTypeVente.SelectedIndex = 0;

            //type de contact telephone
            dtTypeClient = new DataTable();
            dtTypeClient.Columns.Add("ID");
            dtTypeClient.Columns.Add("Description");
            // Phone types are explicitly ordered by their int value. This table feeds the
            // ColTypePhone grid column rather than a combo box.
            foreach (Parametre.TypeTelephone valeurTypeTel in ((Parametre.TypeTelephone[])Enum.GetValues(typeof(Parametre.TypeTelephone))).OrderBy(t => (int)t))
            {
                dtTypeClient.Rows.Add(new object[] { (int)valeurTypeTel, Parametre.TypeTelephoneToString(valeurTypeTel) });
            }
            this.ColTypePhone.DisplayMember = "Description";
            this.ColTypePhone.ValueMember = "ID";
            this.ColTypePhone.DataSource = dtTypeClient;

            //Lead type
            dtTypeClient = new DataTable();
            // Lead types and provenances each get one row per enum value, bound by int, with no
            // blank row.
            dtTypeClient.Columns.Add("ID", typeof(int));
            dtTypeClient.Columns.Add("Description");
            foreach (Client.Activite.Lead.TypeLead valeurTypeLead in (Client.Activite.Lead.TypeLead[])Enum.GetValues(typeof(Client.Activite.Lead.TypeLead)))
            {
                dtTypeClient.Rows.Add(new object[] { (int)valeurTypeLead, Client.Activite.Lead.TypeLeadTostring(valeurTypeLead) });
            }
            this.cmbLeadType.DisplayMember = "Description";
            this.cmbLeadType.ValueMember = "ID";
            this.cmbLeadType.DataSource = dtTypeClient;

            //Provenance
            dtTypeClient = new DataTable();
            dtTypeClient.Columns.Add("ID", typeof(int));
            dtTypeClient.Columns.Add("Description");
            foreach (Client.Activite.Lead.Provenance valeurTypeProvenance in (Client.Activite.Lead.Provenance[])Enum.GetValues(typeof(Client.Activite.Lead.Provenance)))
            {
                dtTypeClient.Rows.Add(new object[] { (int)valeurTypeProvenance, Client.Activite.Lead.ProvenanceToString(valeurTypeProvenance) });
            }
            this.cmbProvenance.DisplayMember = "Description";
            this.cmbProvenance.ValueMember = "ID";
            this.cmbProvenance.DataSource = dtTypeClient;

            //cmb taxe group
            this.cmbGroupeTaxe.DisplayMember = "Abreviation";
            this.cmbGroupeTaxe.ValueMember = "IdGroupe";
            this.cmbGroupeTaxe.DataSource = Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetLstGroupeTaxe(g.MySqlCommande);
            lblGroupeTaxe.Text = ((Taxe.Groupe)cmbGroupeTaxe.SelectedItem).Description;

            //termes de paiement
            this.cmbTermePaiement.DisplayMember = "ComboBoxDisplayMember";
            this.cmbTermePaiement.ValueMember = "IdTermePaiement";
            this.cmbTermePaiement.DataSource = Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetLstTermePaiement(g.MySqlCommande);
            lblTermePaiement.Text = ((TermePaiement)cmbTermePaiement.SelectedItem).Description;

            //Recevable
            this.cmbRecevable.DisplayMember = "ComboBoxDisplayMember";
            // Receivables are bound with no label update and no blank choice.
            this.cmbRecevable.ValueMember = "IdRecevable";
            this.cmbRecevable.DataSource = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstRecevables(g.MySqlCommande);

            //credit
            this.cmbCredit.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            this.cmbCredit.ValueMember = "IdCredit";
            this.cmbCredit.DataSource = Entites.Singleton.GetInstance.GetDatabase2.GetCredit.GetLstCredit(g.MySqlCommande);
            if (Langue.IsAnglais())
                lblCredit.Text = "No authorization or verification.";
            else
                lblCredit.Text = "Aucune autorisation ni vérification.";

            //TYPE D'AFFAIRE
            dtTypeClient = new DataTable();
            dtTypeClient.Columns.Add("ID", typeof(int));
            dtTypeClient.Columns.Add("Description");
            // Contact types are sorted by their display text, not their numeric value, so the list
            // order follows the current language.
            foreach (Parametre.TypeContact valeur in ((Parametre.TypeContact[])Enum.GetValues(typeof(Parametre.TypeContact))).OrderBy(t => Parametre.TypeDeContactToString(t)))
            {
                dtTypeClient.Rows.Add(new object[] { (int)valeur, Parametre.TypeDeContactToString(valeur) });
            }
            this.cmbTypeContact.DisplayMember = "Description";
            this.cmbTypeContact.ValueMember = "ID";
            this.cmbTypeContact.DataSource = dtTypeClient;

            //TYPE ACTIVITE
            dtTypeClient = new DataTable();
            dtTypeClient.Columns.Add("ID");
            dtTypeClient.Columns.Add("Description");
            dtTypeClient.Rows.Add(new object[] { "" });
            foreach (Client.Activite.TypeActivite valeur in (Client.Activite.TypeActivite[])Enum.GetValues(typeof(Client.Activite.TypeActivite)))
            {
                // The empty branch skips bonRetourClient when the distributor module is off. Every
                // other activity type gets a row after the blank first row.
                if (!Entites.Singleton.GetInstance.GetModuleDistributeurActif && valeur == Client.Activite.TypeActivite.bonRetourClient) { }
                else
                    dtTypeClient.Rows.Add(new object[] { (int)valeur, Client.Activite.TypeActiviteString(valeur) });
            }
            this.cmbTypeAct.DisplayMember = "Description";
            this.cmbTypeAct.ValueMember = "ID";
            this.cmbTypeAct.DataSource = dtTypeClient;

            //ENVOYE/RECU
            dtTypeClient = new DataTable();
            dtTypeClient.Columns.Add("ID");
            dtTypeClient.Columns.Add("Description");
            // Fixed choices 0, 1 and 2 (all, received, sent) are written in the interface
            // language.
            if (Langue.IsAnglais())
            {
                dtTypeClient.Rows.Add(new object[] { 0, "All" });
                dtTypeClient.Rows.Add(new object[] { 1, "Received" });
                dtTypeClient.Rows.Add(new object[] { 2, "Sent" });
            }
            else
            {
                dtTypeClient.Rows.Add(new object[] { 0, "Tous" });
                dtTypeClient.Rows.Add(new object[] { 1, "Reçu" });
                dtTypeClient.Rows.Add(new object[] { 2, "Envoyé" });
            }
            // E-mail sorting starts in descending order.
            ordreCroissant = false;
            this.cmbEnvoyerRecu.DisplayMember = "Description";
            this.cmbEnvoyerRecu.ValueMember = "ID";
            this.cmbEnvoyerRecu.DataSource = dtTypeClient;

            //FILTRE 
            dtTypeClient = new DataTable();
            dtTypeClient.Columns.Add("ID");
            dtTypeClient.Columns.Add("Description");
            // One row per e-mail filter value, with its text from FiltreToString.
            foreach (FiltreCourriel valeur in (FiltreCourriel[])Enum.GetValues(typeof(FiltreCourriel)))
            {
                dtTypeClient.Rows.Add(new object[] { (int)valeur, FiltreToString(valeur) });
            }
            this.cmbFiltre.DisplayMember = "Description";
            this.cmbFiltre.ValueMember = "ID";
            this.cmbFiltre.DataSource = dtTypeClient;

            //statut  ASE
            dtTypeClient = new DataTable();
            dtTypeClient.Columns.Add("ID");
            dtTypeClient.Columns.Add("Description");
            // -1 marks the blank choice at index 0. Setting SelectedIndex to 5 then selects the
            // fifth StatutASE value in Enum.GetValues order, which needs at least five enum
            // values.
            dtTypeClient.Rows.Add(new object[] { -1, "" });
            foreach (StatutASE valeur in (StatutASE[])Enum.GetValues(typeof(StatutASE)))
            {
                dtTypeClient.Rows.Add(new object[] { (int)valeur, StatutASEToString(valeur) });
            }
            this.cmbStatutASE.DisplayMember = "Description";
            this.cmbStatutASE.ValueMember = "ID";
            this.cmbStatutASE.DataSource = dtTypeClient;
            this.cmbStatutASE.SelectedIndex = 5;

            //FILTRE BANNIERE
            List<TypeEntite> listeBanniere = listeType.FindAll(t => t.Type == TypesEntite.banniere).OrderBy(b => Langue.IsAnglais() ? b.DescriptionAn : b.DescriptionFr).ToList();
            cmbBanniere.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            cmbBanniere.ValueMember = "Id";
            cmbBanniere.DataSource = listeBanniere;
            cmbBanniere.SelectedIndex = -1;
            cmbBanniere.AutoCompleteCustomSource.AddRange(listeBanniere.Select(b => Langue.IsAnglais() ? b.DescriptionAn : b.DescriptionFr).ToArray());

            //Frequence
            List<TypeEntite> listeFrequence = listeType.FindAll(t => t.Type == TypesEntite.FrequenceEF).OrderBy(f => Langue.IsAnglais() ? f.DescriptionAn : f.DescriptionFr).ToList();
            cmbFrequenceTransport.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            cmbFrequenceTransport.ValueMember = "Id";
            cmbFrequenceTransport.DataSource = listeFrequence;
            cmbFrequenceTransport.SelectedIndex = -1;
            cmbFrequenceTransport.AutoCompleteCustomSource.AddRange(listeFrequence.Select(f => Langue.IsAnglais() ? f.DescriptionAn : f.DescriptionFr).ToArray());


            //mode de paiement
            DataTable dtMode = new DataTable();
            dtMode.Columns.Add("ID");
            dtMode.Columns.Add("Description");
            // -1 with an empty description gives a blank payment mode at index 0, ahead of the
            // ModeDePaiement values.
            dtMode.Rows.Add(new object[] { -1, "" });
            foreach (Client.EntenteTransport.ModeDePaiement valeur in (Client.EntenteTransport.ModeDePaiement[])Enum.GetValues(typeof(Client.EntenteTransport.ModeDePaiement)))
            {
                dtMode.Rows.Add(new object[] { (int)valeur, Client.EntenteTransport.ModeDePaiementToString(valeur) });
            }
            this.cmbModePaiementTransport.DisplayMember = "Description";
            this.cmbModePaiementTransport.ValueMember = "ID";
            this.cmbModePaiementTransport.DataSource = dtMode;

            //Division
            if (!Param.FacturationParDivision)
            {
                this.label56.Visible = false;
                this.label57.Visible = false;
            }
            else
            {
                InitializedDivisions();
                ChargementDivisions();
                // The division list is bound through Properties and refreshed explicitly after
                // InitializedDivisions and ChargementDivisions have run.
                this.cmbDivisions.Properties.DisplayMember = "Nom";
                this.cmbDivisions.Properties.ValueMember = "IdDivision";
                this.cmbDivisions.Properties.DataSource = Entites.Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage();
                this.cmbDivisions.Properties.RefreshDataSource();
            }

            //VENTES EN LIGNE poour le siege
            if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif && Param.EnLigne == Parametre.VentesEnLigne.parLeMarchand)
                pnlVenteEnLigneMarchand.Visible = true;

            if (Entites.Singleton.GetInstance.SynchronisationProduitRegroupement)
                pnlConfigMarchand.Visible = true;

            // btnExclureFournisseur becomes visible for every grouping other than solvaria.
            if (Entites.Singleton.GetInstance.RegroupementDuClient != Client.ControleRensatix.Regroupement.solvaria)
                this.btnExclureFournisseur.Visible = true;
            #endregion


            #region Listbox

            //// ajouter les catégories

            List<Categories> listeCategorie = Entites.Singleton.GetInstance.LstCategories2.FindAll(c => c.ModeDeReservation != Categories.ModeReservation.nonApplicable || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                                                      .OrderBy(d => d.Description).ToList();

            DataTable dtCategorie = new DataTable();
            dtCategorie.Columns.Add("ID");
            dtCategorie.Columns.Add("Description");

            foreach (Categories cat in listeCategorie)
            {
                dtCategorie.Rows.Add(new object[] { cat.IdCategorie, cat.Description });
            }

            // Here DataSource is set before ValueMember and DisplayMember, the reverse of the
            // combo boxes above.
            this.lstBoxCategories.DataSource = dtCategorie;
            this.lstBoxCategories.ValueMember = "ID";
            this.lstBoxCategories.DisplayMember = "Description";


            // Each list column is made 20 pixels wider than the value returned by getMaxTextWidth
            // for this list.
            this.lstBoxCategories.ColumnWidth = getMaxTextWidth(lstBoxCategories) + 20;

            #endregion


            #region Positionnement des filtres de la liste de transactions
            // Each filter is two pixels narrower than its grid column. Its X position is the left
            // edge of header cell n plus the width of the column before it, which places it over
            // the next column. For example, header cell 0 at x=40 with ColDetailsTransac 100 wide
            // puts cmbCategorieSearch at x=140.
            this.cmbCategorieSearch.Width = this.dgvLstTransactions.Columns["ColCategorieTransac"].Width - 2;
            this.cmbCategorieSearch.Location = new Point(this.dgvLstTransactions.GetCellDisplayRectangle(0, -1, false).Location.X + this.dgvLstTransactions.Columns["ColDetailsTransac"].Width, 22);

            this.cmbStatutSearch.Width = this.dgvLstTransactions.Columns["ColStatutTransac"].Width - 2;
            this.cmbStatutSearch.Location = new Point(this.dgvLstTransactions.GetCellDisplayRectangle(1, -1, false).Location.X + this.dgvLstTransactions.Columns["ColCategorieTransac"].Width, 22);

            this.txtDateModifSearch.Width = this.dgvLstTransactions.Columns["ColDateModifTransac"].Width - 2;
            // The two date filters sit at y=24 instead of 22 and follow the same rule, using
            // header cells 2 and 3.
            this.txtDateModifSearch.Location = new Point(this.dgvLstTransactions.GetCellDisplayRectangle(2, -1, false).Location.X + this.dgvLstTransactions.Columns["ColStatutTransac"].Width, 24);

            this.txtDateRappelSearch.Width = this.dgvLstTransactions.Columns["ColDateRappelTransac"].Width - 2;
            this.txtDateRappelSearch.Location = new Point(this.dgvLstTransactions.GetCellDisplayRectangle(3, -1, false).Location.X + this.dgvLstTransactions.Columns["ColDateModifTransac"].Width, 24);
            #endregion


            #region events saisie



            //Client
            this.chkActif.CheckedChanged += TextChangedEvent;
            // Edit handlers are attached only after all lists are bound, so filling the combo
            // boxes above does not reach TextChangedEvent.
            this.txtPrenom.TextChanged += TextChangedEvent;
            this.txtAdresse.TextChanged += TextChangedEvent;
            this.txtVille.TextChanged += TextChangedEvent;
            this.cmbProvince.SelectedIndexChanged += TextChangedEvent;
            this.txtCodePostal.TextChanged += TextChangedEvent;
            this.txtCleTri.TextChanged += TextChangedEvent;
            this.txtCourriel.TextChanged += TextChangedEvent;
            this.txtSiteWeb.TextChanged += TextChangedEvent;
            this.cmbTypeClient.SelectedIndexChanged += TextChangedEvent;
            this.cmbLangue.SelectedIndexChanged += TextChangedEvent;
            this.cmbTypeVente.SelectedIndexChanged += TextChangedEvent;
            this.chkCompteACharge.CheckedChanged += TextChangedEvent;
            this.chkAppliquerRabaisClient.CheckedChanged += TextChangedEvent;
            this.txtVendeur.TextChanged += TextChangedEvent;
            this.txtFacturerA.TextChanged += TextChangedEvent;
            this.txtLimiteCredit.TextChanged += TextChangedEvent;
            this.chkDesactiverCourriel.CheckedChanged += TextChangedEvent;
            this.txtNEQ.TextChanged += TextChangedEvent;
            this.rdnImprimerCodeProduit.CheckedChanged += TextChangedEvent;
            this.clientRensatix.CheckedChanged += TextChangedEvent;
            this.clientAcomba.CheckedChanged += TextChangedEvent;
            this.txtNumeroAcomba.TextChanged += TextChangedEvent;
            this.txtNumeroDos.TextChanged += TextChangedEvent;
            this.cmbBanniere.TextChanged += TextChangedEvent;
            this.txtTransporteur.TextChanged += TextChangedEvent;
            this.cmbFrequenceTransport.TextChanged += TextChangedEvent;
            this.cmbModePaiementTransport.TextChanged += TextChangedEvent;
            this.txtChargeTransport.TextChanged += TextChangedEvent;
            this.rdnLivraison.CheckedChanged += TextChangedEvent;
            this.rdnEnvoieCourriel.CheckedChanged += TextChangedEvent;
            this.rdnEnvoieFax.CheckedChanged += TextChangedEvent;
            this.rdnEnvoiePoste.CheckedChanged += TextChangedEvent;
            this.txtCompteMarchand.TextChanged += TextChangedEvent;
            this.txtCompteTransporteur.TextChanged += TextChangedEvent;
            this.rdnCentraliser.CheckedChanged += TextChangedEvent;
            this.txtUrlPerso.TextChanged += TextChangedEvent;
            // The five shipping-address controls use TextChangedEvent2 instead of
            // TextChangedEvent.
            this.txtAdresseExpedition.TextChanged += TextChangedEvent2;
            this.txtVilleExpedition.TextChanged += TextChangedEvent2;
            this.txtCodePostalExpedition.TextChanged += TextChangedEvent2;
            this.cmbPaysExpedition.TextChanged += TextChangedEvent2;
            this.cmbProvinceExpedition.TextChanged += TextChangedEvent2;
            this.txtNomMarchandEnLigne.TextChanged += TextChangedEvent;
            // The categories list reports edits through ItemCheck rather than TextChanged.
            this.lstBoxCategories.ItemCheck += TextChangedEvent;


            this.dtpDateEntente.txtDate.TextChanged += TextChangedEvent;
            this.dtpValideJusquau.txtDate.TextChanged += TextChangedEvent;
            this.chkRistourneFacture.CheckedChanged += TextChangedEvent;
            this.txtReferencementPrct.TextChanged += TextChangedEvent;
            this.txtRistournePrct.TextChanged += TextChangedEvent;

            // Typing in the product filter runs FiltrerProduitEvent, not the edit handler.
            this.txtProduitFiltre.TextChanged += FiltrerProduitEvent;

            //Filtre

            this.cmbPays.SelectedIndexChanged += cmbPays_SelectedIndexChanged;
            this.cmbGroupeTaxe.SelectedIndexChanged += cmbGroupeTaxe_SelectedIndexChanged;
            this.cmbTermePaiement.SelectedIndexChanged += cmbTermePaiement_SelectedIndexChanged;
            this.cmbCredit.SelectedIndexChanged += cmbCredit_SelectedIndexChanged;
            this.cmbRecevable.SelectedIndexChanged += cmbRecevable_SelectedIndexChanged;
            // The division editor is hooked up to TextChangedEvent only when the field is not
            // null.
            if (cmbDivisions != null) this.cmbDivisions.EditValueChanged += this.TextChangedEvent;






            #endregion
            // In the client module, only the width is forced to 1100; the height is kept.
            if (moduleEnCours == Module.client)
                Size = new Size(1100, Size.Height);

            // The defaults are written with the command and parameters still open, so this call
            // must stay before the connection is closed. The edit handlers are already attached at
            // this point.
            ValeurParDefaut2(g.MySqlCommande, Param);

            g.MySqlCommande.Connection.Close();
            g.Dispose();

            // The modified flag is cleared and saving disabled after the defaults are written. The
            // form therefore opens unmodified even though the edit handlers were live while
            // ValeurParDefaut2 ran.
            isModify = false;
            qitmEnregistrer.Enabled = false;

            // With no logged-in user, or without general accounting permission, the billing and
            // referral-agreement tabs are disabled. The null test comes first, so Permissions is
            // never read on a null user.
            if (Auth.Usager == null || !Auth.Usager.Permissions.ComptabiliteGeneral)
            {
                tabFacturation.Enabled = false;
                tabEntenteReferencement.Enabled = false;
            }
            // The MarchandDrataRa parameter alone decides whether this panel is shown or hidden.
            if (Param.MarchandDrataRa)
            {
                pnlBenjMoore.Visible = true;
            }
            else
            {
                pnlBenjMoore.Visible = false;
            }
            if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                // The suffix is appended to the label's current text, so it appears once per call
                // to Chargement.
                if (Langue.IsAnglais())
                    label24.Text += " / Representative";
                else
                    label24.Text += " / Représentant";
            }

            // When no client is loaded, the ASE and transaction filters, the e-mail and date
            // searches, the category grid and its label, the message container and the lead panel
            // are all disabled. The grid and its label are also hidden.
            if (clientEnCours == null)
            {
                this.txtTypeASE.Enabled = false;
                this.cmbStatutASE.Enabled = false;
                this.txtRepresentantASE.Enabled = false;
                this.txtRefASE.Enabled = false;
                this.txtNumeroASE.Enabled = false;
                this.txtFournisseurASE.Enabled = false;
                this.txtDescriptionASE.Enabled = false;
                this.txtDateSuiviASE.Enabled = false;
                this.txtDateOuvertureASE.Enabled = false;
                this.txtDateFactureTransac.Enabled = false;
                this.txtDateTransac.Enabled = false;
                this.txtFactureTransac.Enabled = false;
                this.txtLivreATransac.Enabled = false;
                this.txtReferenceTransac.Enabled = false;
                this.txtVendeurTransac.Enabled = false;

                this.nudDernierMois.Enabled = false;
                this.groupBox1.Enabled = false;

                this.txtSearchRefTransac.Enabled = false;
                this.txtEmailFiltres.Enabled = false;
                this.txtDateModifSearch.Enabled = false;
                this.txtDateRappelSearch.Enabled = false;
                this.cmbTypeAct.Enabled = false;
                this.cmbStatutSearch.Enabled = false;
                this.dtpDateAffichage.Enabled = false;
                this.cmbCategorieSearch.Enabled = false;

                this.dgvCategories.Enabled = false;
                this.dgvCategories.Visible = false;
                this.labTextType.Enabled = false;
                this.labTextType.Visible = false;

                this.splitMessContainer.Enabled = false;
                this.panelLead.Enabled = false;

            }

            // The three search handlers are reattached last, once every data source and selection
            // is in place. Only changes made by the user after loading will run these searches.
            cmbTypeAct.SelectedIndexChanged += cmbTypeAct_SelectedIndexChanged;
            cmbStatutSearch.SelectedIndexChanged += cmbStatutSearch_SelectedIndexChanged;
            cmbCategorieSearch.SelectedIndexChanged += cmbCategorieSearch_SelectedIndexChanged;
        }
    }
}
