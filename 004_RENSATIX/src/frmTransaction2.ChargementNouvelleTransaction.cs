/*
 * Prepares the transaction form for a new transaction of the given type. It stores the type,
 * switches the activity UI between CRM and reminder mode, and sets the language-specific tooltips,
 * starting dates and fonts. It then attaches the Modified handler to the header fields, builds the
 * activity-category grid, and binds every combo box to lists from Singleton and the database, each
 * with a placeholder entry where one is inserted. Module, licence and permission flags then hide
 * or disable items, and only after all that are the client and project loaded. A direct invoice
 * ends by calling the save handler straight away.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Comptabilite;
using DevExpress.XtraEditors.Controls;

namespace RENSATIX
{
    // ReSharper disable once InconsistentNaming
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// idClient and idprojet are looked up only when greater than zero. The project is kept
        /// only if it belongs to idClient, so passing a project without its client leaves txtProjet
        /// empty.
        /// </summary>
        private void Chargement(Entites.Transaction.TypeDeTransaction typeTransac, int idClient, int idprojet)
        {
            // Mettre le type en variable globale pour utilisation ultérieure
            typeEnCours = typeTransac;

            // Starts empty on each call, so no set-of-products ids carry over from an earlier load
            // of the form.
            lstIdTransactionEnsembleOuvert = new List<int>(); // Liste des Identifiants des ensemble de produit ouverts

            // Activer CRM manager
            if (Singleton.GetInstance.GetCrmActif)
            {
                // In CRM mode the notes tab and the reminder item are hidden, and the four
                // activity tool items are shown.
                tabNote.TabVisible = false;
                qitmRappel.Visible = false;
                qitmRappel.Enabled = false;

                qToolActiviteUp.Visible = true;
                qToolNote.Visible = true;
                qToolRDV.Visible = true;
                qToolProchainSuivi.Visible = true;
            }
            else
            {
                // Without CRM the activity tab and tools are hidden instead. The reminder item is
                // shown but stays disabled in both branches.
                tabActivite.TabVisible = false;
                qToolActiviteUp.Visible = false;
                qToolNote.Visible = false;
                qToolRDV.Visible = false;
                qToolProchainSuivi.Visible = false;

                qitmRappel.Visible = true;
                qitmRappel.Enabled = false;
            }

            // Créer la font pour les lignes d'activité
            linkFont = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline);

            if (Langue.IsAnglais())
            {
                // The btnInstallationDetaille tooltip set here is replaced further down, where
                // that button is turned into the set-of-products search.
                toolTip1.SetToolTip(btnInstallationDetaille, "Detail your installation (F6)");
                toolTip1.SetToolTip(lblDescription, "Expand \"Description\" field");
                toolTip1.SetToolTip(txtDescription, "Expand field (F1)");
                toolTip1.SetToolTip(btnStoreToile, "Order Form for Blind / Shade");
            }
            else
            {
                toolTip1.SetToolTip(btnInstallationDetaille, "Détailler votre installation (F6)");
                toolTip1.SetToolTip(lblDescription, "Agrandir le champ « Description »");
                toolTip1.SetToolTip(txtDescription, "Agrandir le champ (F1)");
                toolTip1.SetToolTip(btnStoreToile, "Formulaire de commande pour store / toile");
            }

            // Initialiser la date
            dtpDatePaiement.Date = DateTime.Now;
            // All four pickers receive today's date so their internal values are initialised.
            dtpDateRequise.Date = DateTime.Now;
            dtpDateTransac.Date = DateTime.Now;
            dtpDateExpedition.Date = DateTime.Now;

            // The required and shipping date text boxes are then cleared, so they look empty while
            // the transaction and payment dates show today.
            dtpDateRequise.txtDate.ResetText();
            dtpDateExpedition.txtDate.ResetText();

            // Désactiver les items du menu « Activité »
            qToolActiviteUp.Enabled = false;
            // The activity items made visible in CRM mode start disabled here.
            qToolNote.Enabled = false;
            qToolRDV.Enabled = false;
            qToolProchainSuivi.Enabled = false;

            // These fonts are kept in fields so later drawing of note lines can reuse them.
            fontNoteDetail = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            fontNotePJ = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            fontBold = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            fontBoldUnderLine = new Font("Microsoft Sans Serif", 9, FontStyle.Bold | FontStyle.Underline);

            // Registers all listed entry controls, including the inner text boxes of the date
            // pickers, with an EvenementControle bound to this form.
            var eControle = new EvenementControle(this);
            eControle.ActiverEntree(new Control[]
            {txtReference, txtClient, txtVendeur, dtpDateTransac.txtDate, dtpDateRequise.txtDate, txtProduit, txtDescription, txtQte, txtCout, txtPrix, txtEscompte, txtNote, txtFournisseur, cmbTypeVente, txtExpediePar, txtExpedieA1, txtExpedieA2, txtExpedieA3, txtExpedieA4, txtCommandeClient, txtProjet, txtNoteFacture, cmbSuccursale, txtTitreNote, dtpDatePaiement.txtDate, txtMontantPaiement, cmbModePaiement, txtReferenceTransacAssoc, cmbUM, txtPieces, txtNbrePorte,
                txtRetenueFacture, txtAppelService, cmbDivisions, txtAutorisationTelnoTor, dtpDateExpedition.txtDate, cmbStatutCommande, txtUsagerRedirection, txtReferencement, chkPaiementMoto});

            // Quand la transaction est modifié
            dtpDateTransac.DateValide += dtpDateTransac_DateValide;
            // Handlers run in subscription order, so dtpDateTransac_DateValide runs before
            // Modified when the transaction date is validated. The four dates were assigned above,
            // before any of these handlers were attached.
            dtpDateTransac.DateValide += Modified;
            dtpDateRequise.DateValide += Modified;

            // Both combos are subscribed before their data sources are bound further down, so
            // selection changes made during that binding also reach Modified.
            cmbTypeVente.SelectedIndexChanged += Modified;
            cmbSuccursale.SelectedIndexChanged += Modified;

            txtExpedieA1.TextChanged += Modified;
            txtExpedieA2.TextChanged += Modified;
            txtExpedieA3.TextChanged += Modified;
            txtExpedieA4.TextChanged += Modified;
            txtExpediePar.TextChanged += Modified;
            txtProjet.TextChanged += Modified;
            txtCommandeClient.TextChanged += Modified;
            txtNoteFacture.TextChanged += Modified;
            txtAutorisationTelnoTor.TextChanged += Modified;
            txtReferencement.TextChanged += Modified;
            txtUsagerRedirection.TextChanged += Modified;

            // Affichage du bouton détails d'installation
            btnInstallationDetaille.Visible = true;
            // The button stays visible in every mode, now as a set-of-products search with a
            // matching tooltip.
            btnInstallationDetaille.Image = Properties.Resources.recherche_d_ensemble_de_produits_16_x_161;

            if (Langue.IsAnglais())
                toolTip1.SetToolTip(btnInstallationDetaille, "Set of products search");
            else
                toolTip1.SetToolTip(btnInstallationDetaille, "Recherche d'ensemble de produits");

            // Liste d'ensembles de produits (pour gérer les dates)
            lstEnsembleDetails = new List<Ensemble_produits.EnsembleProduit.Detail>();

            // Each flag array has one slot per category plus one. With four categories, indices 0
            // to 3 match the category columns and index 4 matches the general-activity column
            // added after them.
            isFilled = new bool[Activite.GetCategoriesString().Length + 1];
            activiteAvenir = new bool[Activite.GetCategoriesString().Length + 1];
            activitePasser = new bool[Activite.GetCategoriesString().Length + 1];
            activitePresent = new bool[Activite.GetCategoriesString().Length + 1];

            // Ajouter les colonnes dynamiquement
            foreach (string categorie in Activite.GetCategoriesString())
            {
                DataGridViewColumn colonne = new DataGridViewTextBoxColumn();
                colonne.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colonne.HeaderText = categorie;
                // The column name is "Col" plus the category with its spaces removed; a category
                // "Appel client" would become "ColAppelclient".
                colonne.Name = "Col" + categorie.Replace(" ", string.Empty);
                colonne.ReadOnly = true;
                colonne.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colonne.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold);
                int indexCol = dgvCategories.Columns.Add(colonne);
            }

            // Ajouter une colonne pour le texte de la description de l'activité générale
            DataGridViewColumn colonneGen = new DataGridViewTextBoxColumn();
            colonneGen.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colonneGen.HeaderText = Langue.IsAnglais() ? "General activity" : "Activité générale";
            colonneGen.Name = "ColActiviteGenerale";
            colonneGen.ReadOnly = true;
            colonneGen.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colonneGen.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold);
            dgvCategories.Columns.Add(colonneGen);

            // Ajouter la ligne dans le tableau des catégories
            if (Singleton.GetInstance.GetCrmActif)
            {
                // Lier des nouvelles catégories
                dgvCategories.RowTemplate.MinimumHeight = 27;
                // A single row is added only in CRM mode. ClearSelection stops its first cell from
                // showing as selected.
                dgvCategories.Rows.Add();
                dgvCategories.ClearSelection();

                // Ajouter les indications
                int col = 0;
                foreach (string categorie in Activite.GetCategoriesString())
                {
                    // Row 0 shows each category name in its own column, in the same order the
                    // columns were created.
                    dgvCategories.Rows[0].Cells[col].Value = categorie;
                    col++;
                }

                // Colonne autres
                dgvCategories.Rows[0].Cells[4].Value = dgvCategories.Columns[4].HeaderText;
            }

            // Type de vente
            cmbTypeVente.ValueMember = "Id";
            if (Langue.IsAnglais())
                cmbTypeVente.DisplayMember = "DescriptionAn";
            else
                cmbTypeVente.DisplayMember = "DescriptionFr";

            // The buildings are copied into a new list before binding. Setting SelectedIndex to -1
            // leaves no sale type chosen.
            var cmbTypeVente_DataSource = new List<TypeEntite>();
            cmbTypeVente_DataSource.AddRange(Singleton.GetInstance.LstBatiments);
            cmbTypeVente.DataSource = cmbTypeVente_DataSource;
            cmbTypeVente.SelectedIndex = -1;

            // Succursale
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "NomAffichage";
            // Only active branches that are not warehouses are offered, and the user's own branch
            // is preselected by its numero.
            cmbSuccursale.DataSource = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && !s.EstEntrepot);
            cmbSuccursale.SelectedValue = Auth.IdSuccursale;

            // Succursale sélectionnée pour commande manuelle
            var cmbSuccursaleSelectionnee_DataSource = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            // Active branches, warehouses included, are listed behind an entry with numero 0
            // meaning every branch. Nothing is selected at first.
            cmbSuccursaleSelectionnee_DataSource.Insert(0, new Succursale(0, Langue.IsAnglais() ? "Every branches" : "Toutes les succursales"));
            cmbSuccursaleSelectionnee.ValueMember = "numero";
            cmbSuccursaleSelectionnee.DisplayMember = "NomAffichage";
            cmbSuccursaleSelectionnee.DataSource = cmbSuccursaleSelectionnee_DataSource;
            cmbSuccursaleSelectionnee.SelectedIndex = -1;

            // Unité de mesure
            var cmbUM_ds = new List<Mesure>();
            // A default Mesure is placed first as the empty choice. GetRange(0, Count) copies
            // every unit after it.
            cmbUM_ds.Add(new Mesure());
            cmbUM_ds.AddRange(Singleton.GetInstance.LstMesures.GetRange(0, Singleton.GetInstance.LstMesures.Count));
            cmbUM.ValueMember = "Id";
            cmbUM.DisplayMember = "Code";
            cmbUM.DataSource = cmbUM_ds;

            // Statut de la commande
            var cmbStatut_DataSource = new DataTable();
            // Row Id 0 is the N/A status, and each StatutCommande value follows as its int with
            // its localised label.
            cmbStatut_DataSource.Columns.Add("Id", typeof(int));
            cmbStatut_DataSource.Columns.Add("Description");
            cmbStatut_DataSource.Rows.Add(0, Langue.IsAnglais() ? "N/A STATUS" : "STATUT N/A");

            foreach (Detail.StatutCommande statut in Enum.GetValues(typeof(Detail.StatutCommande)).Cast<Detail.StatutCommande>())
            {
                cmbStatut_DataSource.Rows.Add((int)statut, Detail.StatutCommandeToString(statut, Langue.IsAnglais()));
            }

            cmbStatutCommande.ValueMember = "Id";
            cmbStatutCommande.DisplayMember = "Description";
            cmbStatutCommande.DataSource = cmbStatut_DataSource;
            // The N/A row is added first, so selecting value 0 lands on it even if a status also
            // has the value 0.
            cmbStatutCommande.SelectedValue = 0;

            // Facture correspondante
            cmbFacture.ValueMember = "IdFacture";
            // Only the members are set here; cmbFacture is given no data source in this method.
            cmbFacture.DisplayMember = "Numero";

            // Modalité de paiement
            var lstModalite = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement(null, null);
            // A term with id 0 and empty texts is inserted first as the no-term choice.
            lstModalite.Insert(0, new TermePaiement(0, string.Empty, string.Empty, string.Empty, TermePaiement.TypeDeTerme.payableSurLivraison, null, null, null, null, null, null, null, null));

            lblModalitePaiement.ValueMember = "IdTermePaiement";
            lblModalitePaiement.DisplayMember = "ComboBoxDisplayMember2";
            lblModalitePaiement.DataSource = lstModalite;

            // Taxes
            lblGroupeTaxe.ValueMember = "IdGroupe";
            lblGroupeTaxe.DisplayMember = "ComboBoxDisplayMember2";
            lblGroupeTaxe.DataSource = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(true, null, null);

            // Liste des comptes à recevoir
            cmbRecevable.DisplayMember = "ComboBoxDisplayMember";
            cmbRecevable.ValueMember = "IdRecevable";
            cmbRecevable.DataSource = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(true, null, null);

            // Terminaux de paiement
            var terminaux = Singleton.GetInstance.GetDatabase.GetPOS.GetLstTerminauxParSuccursale(Auth.IdSuccursale, null, null);
            // Only the terminals of the user's branch are loaded, with an id-0 "NONE" entry placed
            // first.
            terminaux.Insert(0, new TerminalPaiement(0, Langue.IsAnglais() ? "NONE" : "AUCUN", TerminalPaiement.Type.pandapay, Auth.IdSuccursale, string.Empty, string.Empty, string.Empty, string.Empty, true));
            cmbTerminalPaiement.DisplayMember = "NomTerminal";
            cmbTerminalPaiement.ValueMember = "IdTerminal";
            cmbTerminalPaiement.DataSource = terminaux;

            // Sélection du terminal en cours
            var terminalEnCours = Methodes.LireTerminalPaiement();
            // The stored terminal is selected only if it is non-blank and equals the text of an
            // IdTerminal in the list. For example, "12" selects terminal 12 when the branch has
            // it; otherwise NONE at index 0 is chosen. Because of that match, Convert.ToInt32
            // always receives the digits of an existing id.
            if (!string.IsNullOrWhiteSpace(terminalEnCours) && terminaux.Any(t => t.IdTerminal.ToString() == terminalEnCours.ToString()))
            {
                cmbTerminalPaiement.SelectedValue = Convert.ToInt32(terminalEnCours);
            }
            else
            {
                cmbTerminalPaiement.SelectedIndex = 0;
            }

            // Division
            var prm = new Parametre();
            // When billing by division is off, the division label and picker are simply hidden.
            if (!prm.FacturationParDivision)
            {
                // Cacher le control
                label62.Visible = false;
                cmbDivisions.Visible = false;
            }
            else
            {
                // Ajouter la liste des divisions
                cmbDivisions.Properties.DisplayMember = "Nom";
                cmbDivisions.Properties.ValueMember = "IdDivision";
                cmbDivisions.Properties.DataSource = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(true);
                cmbDivisions.Properties.RefreshDataSource();

                // Rechercher les divisions de l'utilisateur
                var lstDiv = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id, null, null);
                // A user with exactly one division gets it checked by default.
                if (lstDiv.Count == 1)
                    cmbDivisions.SetEditValue(lstDiv[0].IdDivision.ToString());

                // Divisions the user does not belong to stay listed but are disabled, compared by
                // their id text, so only the user's own divisions can be checked.
                foreach (CheckedListBoxItem item in cmbDivisions.Properties.Items)
                {
                    if (!lstDiv.Exists(d => d.IdDivision.ToString() == item.Value.ToString()))
                        item.Enabled = false;
                }
            }

            // Si l'utilisateur a son CUB
            if (!string.IsNullOrWhiteSpace(Auth.Usager.NoVendeur))
            {
                // The seller is filled in only when the user has a non-blank NoVendeur.
                txtVendeur.Text = Auth.Usager.NomUsager;
                lblNomVendeur.Text = Auth.Usager.Prenom + " " + Auth.Usager.Nom;
            }

            // Configurer le type selon le type de transaction
            switch (typeTransac)
            {
                // Direct and regular invoices share the same display. Any other type leaves the
                // form as configured above.
                case Entites.Transaction.TypeDeTransaction.soumission:
                    AfficherSoumission();
                    break;

                case Entites.Transaction.TypeDeTransaction.bonDeVente:
                    AfficherBonDeVente();
                    break;

                case Entites.Transaction.TypeDeTransaction.facture:
                case Entites.Transaction.TypeDeTransaction.factureDirecte:
                    AfficherFacture();
                    break;
            }

            // Si l'utilisateur n'a pas les permissions
            if (Auth.Usager == null || !Auth.Usager.Permissions.ComptabiliteGeneral)
            {
                // Terms, receivables and tax groups become read-only when there is no user or the
                // user lacks general accounting permission.
                lblModalitePaiement.Enabled = false;
                cmbRecevable.Enabled = false;
                lblGroupeTaxe.Enabled = false;
            }

            // Charger le client
            if (idClient > 0)
            {
                // An unknown client id is ignored silently.
                var c = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(idClient, null, null);

                if (c != null)
                {
                    // The number is written and marked as modified, then the Validating handler is
                    // called with null arguments. This runs the same path as a client number typed
                    // by hand.
                    txtClient.Text = c.Numero;
                    txtClient.Modified = true;
                    txtClient_Validating(null, null);
                }
            }

            // Charger le projet
            if (idprojet > 0)
            {
                // The project's id is kept in Tag, while the text box shows its name.
                var a = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(idprojet);

                if (a != null && a.IdClient == idClient)
                {
                    txtProjet.Text = a.Nom;
                    txtProjet.Tag = a.Id;
                }
            }

            // Enlever les boutons généré soumission
            if (Auth.Usager.Licence == Usager.License.lite)
            {
                // Generating a quote is hidden for lite licences.
                qitmGenererSoum.Visible = false;
            }

            // Pour le module distributeur
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                // With the distributor module, shipping-by, parts and installer order are disabled
                // or hidden, and the order status panel is shown.
                txtExpediePar.Enabled = false;
                txtPieces.Visible = false;
                btnPieces.Visible = false;
                qitmCommandePoseur.Visible = false;
                pnlStatutCommande.Visible = true;
                qitmGenererSoum.Visible = false;
            }
            else if (!Singleton.GetInstance.GetModuleCatalogueDistribueActif && !Singleton.GetInstance.GetModuleDistributeurActif)
            {
                // This branch is reached only when the distributor module is off, so the
                // confirm-order item is hidden exactly when the distributed catalogue module is
                // off too.
                qitmConfirmerCommande.Visible = false;
            }

            //Client Lite POs: block some options
            if (Singleton.GetInstance.GetClientLitePOS)
            {
                // For a lite POS client, the extra sale-order and quote buttons are disabled
                // before the client-related functions are turned off.
                btnBonDeVenteExtra.Enabled = false;
                btnSoumissionExtra.Enabled = false;

                //enleve les fonctions traitant avec les clients et du pied pour un pos
                DesactiverFonctionsPourClientLitePos();
            }

            //Masquer le fabricant si module non activé
            if (!Singleton.GetInstance.GetModuleFabricationActif)
            {
                // Without the fabrication module, both the menu item and the ColFabrication grid
                // column are hidden.
                qitmFabrication.Visible = false;

                ColFabrication.Visible = false;
            }


            // The delivery menu handler is detached here. Without EasyPost the automatic delivery
            // item is removed from the menu; with it, automatic delivery is not ignored.
            qitmLivrer.MenuItemActivated -= qitmLivrer_MenuItemActivated;
            if (!Singleton.GetInstance.GetEasyPostActif)
            {
                qitmLivrer.MenuItems.Remove(qitmLivraisonAuto);
            }
            else
            {
                IgnorerLivraisonAutomatique = false;
            }

            // The transfer item is hidden when there is at most one branch, inactive ones counted.
            // A direct invoice is then saved at once through the save menu handler, after every
            // field above has been filled.
            if (Singleton.GetInstance.LstSuccursales.Count <= 1) qitmTransfert.Visible = false;

            //Si c'est une facturation directe
            if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte) qitmEnregistrer_MenuItemActivated(null, null);
        }
    }
}
