/*
 * Prepares the transaction form to take in an online order read from Shopify through
 * CommandeEnLigne. ChargementEnLigne sets typeEnCours, fonts and tooltips, hooks change tracking,
 * binds every combo box to lists from the Singleton database, then fills the shipping fields, tax
 * group and seller from that order. Module, licence and permission flags then show or hide menu
 * items and columns. CommandeEnLigne.ShopifyOrder must be loaded before the call, because its
 * order number and shipping lines are read with no null check on the order itself. The switch on
 * typeEnCours picks the display method, and AfficherSoumission is the quotation variant: it
 * retitles the form, hides stock and billing columns and paints the menu green.
 */
namespace RENSATIX
{
    using CsvHelper;
    using DevExpress.Spreadsheet;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using MailKit.Net.Smtp;
    using MailKit.Security;
    using MimeKit;
    using MySqlConnector;
    using Newtonsoft.Json.Linq;
    using Qios.DevSuite.Components;
    using Qios.DevSuite.Components.Ribbon;
    using RENSATIX.Entites;
    using Svg;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Runs the whole setup in one pass. The combo boxes get their lists before any value is
        /// selected, and the Shopify data is written only after the lists exist, so the tax group
        /// and seller can be matched against them.
        /// </summary>
        private void ChargementEnLigne()
        {
            // The mode is fixed to bon de vente before the switch further down reads it to choose
            // the display.
            typeEnCours = Transaction.TypeDeTransaction.bonDeVente;
            // linkFont and the four fonts below are form fields shared with the form's other
            // drawing code. Each one is a new 9-point Microsoft Sans Serif Font.
            linkFont = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            // mettre les info bulle à chaque bouton/label
            if (Langue.IsAnglais())
            {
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
            lstIdTransactionEnsembleOuvert = new List<int>();
            if (Langue.IsAnglais())
                toolTip1.SetToolTip(btnInstallationDetaille, "Detail your installation (F6)");
            else
                toolTip1.SetToolTip(btnInstallationDetaille, "Détailler votre installation (F6)");

            // With the CRM module on, the notes tab and reminder item are hidden and the activity,
            // note, appointment and follow-up tools are shown. With it off, the activity tab and
            // those tools are hidden, and the reminder item is visible but stays disabled.
            if (Entites.Singleton.GetInstance.GetCrmActif)
            {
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
                tabActivite.TabVisible = false;
                qToolActiviteUp.Visible = false;
                qToolNote.Visible = false;
                qToolRDV.Visible = false;
                qToolProchainSuivi.Visible = false;
                qitmRappel.Visible = true;
                qitmRappel.Enabled = false;
            }

            // All four pickers first get today's date. Then the required and shipping date boxes
            // are cleared, so they show blank while the payment and transaction dates show today.
            dtpDatePaiement.Date = DateTime.Now;
            dtpDateRequise.Date = DateTime.Now;
            dtpDateTransac.Date = DateTime.Now;
            dtpDateExpedition.Date = DateTime.Now;
            dtpDateRequise.txtDate.ResetText();
            dtpDateExpedition.txtDate.ResetText();

            fontNoteDetail = new Font("Microsoft Sans Serif", 9);
            fontNotePJ = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            fontBold = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            fontBoldUnderLine = new Font("Microsoft Sans Serif", 9, FontStyle.Bold | FontStyle.Underline);

            // Hands the listed inputs to an EvenementControle built on this form, in one call
            // covering header, detail, shipping and payment fields.
            EvenementControle eve = new EvenementControle(this);
            eve.ActiverEntree(txtReference, txtClient, txtVendeur, dtpDateTransac.txtDate, dtpDateRequise.txtDate, txtProduit, txtDescription, txtQte, txtCout, txtPrix, txtEscompte, txtNote, txtFournisseur,
                              cmbTypeVente, txtExpediePar, txtExpedieA1, txtExpedieA2, txtExpedieA3, txtExpedieA4,
                              txtCommandeClient, txtProjet, txtNoteFacture, cmbSuccursale, dtpDatePaiement.txtDate, txtMontantPaiement, cmbModePaiement, txtReferenceTransacAssoc,
                              cmbUM, txtPieces, txtNbrePorte, txtAppelService, txtAutorisationTelnoTor, dtpDateExpedition.txtDate, cmbStatutCommande, txtUsagerRedirection, txtReferencement, chkPaiementMoto);
            // The transaction date has two handlers. Delegates run in subscription order, so
            // dtpDateTransac_DateValide runs before Modified each time the date is validated.
            dtpDateTransac.DateValide += new EventHandler(dtpDateTransac_DateValide);
            dtpDateTransac.DateValide += new EventHandler(Modified);
            // Every field below reports edits through the same Modified handler, whether the edit
            // is a typed change, a list change or a date change.
            dtpDateRequise.DateValide += new EventHandler(Modified);
            cmbTypeVente.SelectedIndexChanged += new EventHandler(Modified);
            cmbSuccursale.SelectedIndexChanged += new EventHandler(Modified);
            txtExpedieA1.TextChanged += new EventHandler(Modified);
            txtExpedieA2.TextChanged += new EventHandler(Modified);
            txtExpedieA3.TextChanged += new EventHandler(Modified);
            txtExpedieA4.TextChanged += new EventHandler(Modified);
            txtExpediePar.TextChanged += new EventHandler(Modified);
            txtProjet.TextChanged += new EventHandler(Modified);
            txtCommandeClient.TextChanged += new EventHandler(Modified);
            txtNoteFacture.TextChanged += new EventHandler(Modified);
            txtAutorisationTelnoTor.TextChanged += new EventHandler(Modified);
            txtReferencement.TextChanged += new EventHandler(Modified);
            txtUsagerRedirection.TextChanged += new EventHandler(Modified);

            // Uses the product-set search icon and tooltip. These replace the installation-detail
            // tooltip set just above.
            btnInstallationDetaille.Visible = true;
            btnInstallationDetaille.Image = Properties.Resources.recherche_d_ensemble_de_produits_16_x_161;
            if (Langue.IsAnglais())
                toolTip1.SetToolTip(btnInstallationDetaille, "Set of products search");
            else
                toolTip1.SetToolTip(btnInstallationDetaille, "Recherche d'ensemble de produits");
            // Starts the list of product-set details empty for this form.
            lstEnsembleDetails = new List<Ensemble_produits.EnsembleProduit.Detail>();

            // initialiser les combos box et les masques de saisie
            List<TypeEntite> batiments = new List<TypeEntite>();
            // The sale-type combo shows LstBatiments, copied into a new list, and displays the
            // English or French description by language. Index -1 leaves it with no selection.
            cmbTypeVente.ValueMember = "Id";
            if (Langue.IsAnglais())
                cmbTypeVente.DisplayMember = "DescriptionAn";
            else
                cmbTypeVente.DisplayMember = "DescriptionFr";
            batiments.AddRange(Singleton.GetInstance.LstBatiments);
            cmbTypeVente.DataSource = batiments;
            cmbTypeVente.SelectedIndex = -1;

            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "NomAffichage";
            // The order branch combo lists only active branches that are not warehouses, then
            // selects the signed-in user's branch number.
            cmbSuccursale.DataSource = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && !s.EstEntrepot);
            cmbSuccursale.SelectedValue = Auth.IdSuccursale;

            // The filter combo keeps warehouses but drops inactive branches. It puts a
            // pseudo-branch with number 0 ("all branches") first and starts with no selection.
            List<Succursale> LstSuccursalesComboSucc = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            LstSuccursalesComboSucc.Insert(0, new Succursale(0, Langue.IsAnglais() ? "Every branches" : "Toutes les succursales"));
            cmbSuccursaleSelectionnee.ValueMember = "numero";
            cmbSuccursaleSelectionnee.DisplayMember = "NomAffichage";
            cmbSuccursaleSelectionnee.DataSource = LstSuccursalesComboSucc;
            cmbSuccursaleSelectionnee.SelectedIndex = -1;



            // An empty Mesure sits first as the blank choice. GetRange copies the whole shared
            // list, so the singleton's LstMesures is not changed.
            List<Mesure> um = new List<Mesure>();
            um.Add(new Mesure());
            um.AddRange(Entites.Singleton.GetInstance.LstMesures.GetRange(0, Entites.Singleton.GetInstance.LstMesures.Count));
            cmbUM.ValueMember = "Id";
            cmbUM.DisplayMember = "Code";
            cmbUM.DataSource = um;

            // The order-status table starts with a row of Id 0 meaning no status, followed by one
            // row per StatutCommande value with its localized text. SelectedValue 0 then selects
            // the no-status row.
            DataTable DataSource = new DataTable();
            DataSource.Columns.Add("Id");
            DataSource.Columns.Add("Description");
            DataSource.Rows.Add(0, Langue.IsAnglais() ? "N/A STATUS" : "STATUT N/A");


            foreach (Transaction.Detail.StatutCommande statutCommande in Enum.GetValues(typeof(Transaction.Detail.StatutCommande)).Cast<Transaction.Detail.StatutCommande>())
            {
                DataSource.Rows.Add((int)statutCommande, Transaction.Detail.StatutCommandeToString(statutCommande, Langue.IsAnglais()));
            }
            cmbStatutCommande.ValueMember = "Id";
            cmbStatutCommande.DisplayMember = "Description";
            cmbStatutCommande.DataSource = DataSource;
            cmbStatutCommande.SelectedValue = 0;


            // Only the member names are set here; cmbFacture gets no data source in this method.
            cmbFacture.ValueMember = "IdFacture";
            cmbFacture.DisplayMember = "Numero";

            // A blank TermePaiement is inserted at index 0 so the payment-terms combo has an empty
            // first choice. The same is done for terminals below.
            List<Comptabilite.TermePaiement> LstTerme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();
            LstTerme.Insert(0, new Comptabilite.TermePaiement());

            lblModalitePaiement.ValueMember = "IdTermePaiement";
            lblModalitePaiement.DisplayMember = "ComboBoxDisplayMember2";
            lblModalitePaiement.DataSource = LstTerme;

            lblGroupeTaxe.ValueMember = "IdGroupe";
            lblGroupeTaxe.DisplayMember = "ComboBoxDisplayMember";
            lblGroupeTaxe.DataSource = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(true);

            cmbRecevable.DisplayMember = "ComboBoxDisplayMember";
            cmbRecevable.ValueMember = "IdRecevable";
            cmbRecevable.DataSource = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(true);

            List<TerminalPaiement> terminaux = Entites.Singleton.GetInstance.GetDatabase.GetPOS.GetLstTerminauxParSuccursale(Auth.IdSuccursale);
            // The placeholder terminal has IdTerminal 0 and the localized "none" name, and uses
            // the current branch.
            terminaux.Insert(0, new TerminalPaiement(0, Langue.IsAnglais() ? "NONE" : "AUCUN", TerminalPaiement.Type.pandapay, Auth.IdSuccursale, string.Empty, string.Empty, string.Empty, string.Empty, true));
            cmbTerminalPaiement.DisplayMember = "NomTerminal";
            cmbTerminalPaiement.ValueMember = "IdTerminal";
            cmbTerminalPaiement.DataSource = terminaux;

            // The stored terminal is selected only if its text equals the text of a listed
            // IdTerminal. For example, "5" selects terminal 5 if the branch has it, and "12" with
            // no such terminal falls back to index 0, the "none" entry. Because a match is the
            // text of an int, Convert.ToInt32 always parses it.
            string terminalEnCours = Methodes.LireTerminalPaiement();
            if (!string.IsNullOrWhiteSpace(terminalEnCours) && terminaux.Any(t => t.IdTerminal.ToString() == terminalEnCours.ToString()))
            {
                cmbTerminalPaiement.SelectedValue = Convert.ToInt32(terminalEnCours);
            }
            else
            {
                cmbTerminalPaiement.SelectedIndex = 0;
            }

            // The signed-in user is filled in as seller only when they have a seller number. The
            // online default seller further down can replace them.
            if (!string.IsNullOrWhiteSpace(Auth.Usager.NoVendeur))
            {
                txtVendeur.Text = Auth.Usager.NomUsager;
                lblNomVendeur.Text = string.Format("{0} {1}", Auth.Usager.Prenom, Auth.Usager.Nom);
            }

            switch (typeEnCours)
            {
                case Transaction.TypeDeTransaction.soumission:
                    AfficherSoumission();
                    break;
                case Transaction.TypeDeTransaction.bonDeVente:
                    AfficherBonDeVente();
                    break;
                case Transaction.TypeDeTransaction.facture:
                case Transaction.TypeDeTransaction.factureDirecte:
                    AfficherFacture();
                    break;
            }

            // With division billing off, the division label and checked combo are hidden. With it
            // on, every division is listed, and each item whose IdDivision is not among the user's
            // divisions is disabled. The ids are compared as strings.
            Parametre parametre = new Parametre();
            if (!parametre.FacturationParDivision)
            {
                label62.Visible = false;
                cmbDivisions.Visible = false;
            }
            else
            {
                cmbDivisions.Properties.DisplayMember = "Nom";
                cmbDivisions.Properties.ValueMember = "IdDivision";
                cmbDivisions.Properties.DataSource = Entites.Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(true);
                cmbDivisions.Properties.RefreshDataSource();
                List<Usager.Division> LstDivisionUsager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id);
                foreach (CheckedListBoxItem item in cmbDivisions.Properties.Items)
                {
                    if (!LstDivisionUsager.Exists(d => d.IdDivision.ToString() == item.Value.ToString()))
                        item.Enabled = false;
                }
            }

            // Payment terms, receivable and tax group stay editable only for users with the
            // general accounting permission.
            if (Auth.Usager == null || !Auth.Usager.Permissions.ComptabiliteGeneral)
            {
                lblModalitePaiement.Enabled = false;
                cmbRecevable.Enabled = false;
                lblGroupeTaxe.Enabled = false;
            }

            // Transfers are hidden when there are fewer than two branches, that is zero or one.
            if (!(Entites.Singleton.GetInstance.LstSuccursales.Count > 1)) qitmTransfert.Visible = false;
            // The customer order field gets the localized label and the Shopify order number, for
            // example "Online order # 1052".
            txtCommandeClient.Text = string.Format("{0} # {1}", (Langue.IsAnglais() ? "Online order" : "Commande en ligne"), CommandeEnLigne.ShopifyOrder.order_number);

            // The online-sales setting picks between two ways of reading the shipping data:
            // parsing the first shipping line's code in grouped mode, or the shipping address and
            // title otherwise.
            if (parametre.EnLigne == Parametre.VentesEnLigne.parLeRegroupement)
            {
                // In grouped online-sales mode, the first character of the first shipping line's
                // code picks the flow: "D" fills the delivery address and "P" fills store pickup.
                // Any other letter, or no shipping line or code, leaves the shipping fields empty.
                string test = CommandeEnLigne.ShopifyOrder.shipping_lines != null && CommandeEnLigne.ShopifyOrder.shipping_lines.Length > 0 && !string.IsNullOrEmpty(CommandeEnLigne.ShopifyOrder.shipping_lines[0].code) ? CommandeEnLigne.ShopifyOrder.shipping_lines[0].code.Substring(0, 1) : string.Empty;
                //le code de shopify peut indiquer si c'est un pickup ou une livraison
                if (test.Equals("D"))
                {
                    // For delivery, the four address lines take the customer name, shipping
                    // address, email and phone, in that order.
                    txtExpediePar.Text = Langue.IsAnglais() ? "Delivery" : "Livraison";
                    txtExpedieA1.Text = CommandeEnLigne.Client;
                    txtExpedieA2.Text = CommandeEnLigne.ShippingAdresse;
                    txtExpedieA3.Text = CommandeEnLigne.Courriel;
                    txtExpedieA4.Text = CommandeEnLigne.Telephone;
                }
                //le code shopify inclus aussi le numero de succursale directement, nous pouvons passer s'il n'est pas inclus et inscrire la premiere succursale visible
                else if (test.Equals("P"))
                {
                    // In this branch the carrier field is left alone. "Pickup in store" goes into
                    // the first address line, and the branch name goes into the second only when a
                    // branch was found.
                    Succursale s;
                    // For pickup, a code such as "P-3" names branch number 3, the part after the
                    // first dash. Without a dash, the first active branch is used. If no branch
                    // has that number, or it is not a number, no branch is shown. If no branch is
                    // active, First throws.
                    int noSucc;
                    if (CommandeEnLigne.ShopifyOrder.shipping_lines[0].code.Contains("-"))
                        s = int.TryParse(CommandeEnLigne.ShopifyOrder.shipping_lines[0].code.Split('-')[1], out noSucc) ? Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == noSucc) : null;
                    else
                        s = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut).First();
                    txtExpedieA1.Text = Langue.IsAnglais() ? "Pickup in Store" : "Cueillette en magasin";
                    if (s != null)
                        txtExpedieA2.Text = Langue.IsAnglais() ? s.nom + " store" : "Magasin de " + s.nom;
                }
            }
            else
            {
                // Outside grouped mode, an order with no shipping lines leaves every shipping
                // field empty. An order with a shipping address is a delivery, and an order
                // without one is a store pickup.
                if (CommandeEnLigne.ShopifyOrder.shipping_lines != null && CommandeEnLigne.ShopifyOrder.shipping_lines.Length > 0)
                {
                    if (CommandeEnLigne.ShopifyOrder.shipping_address != null)
                    {
                        string typeLivraison = string.Empty;
                        if (CommandeEnLigne.ShopifyOrder.shipping_lines.Length > 0) typeLivraison = CommandeEnLigne.ShopifyOrder.shipping_lines[0].title;

                        // The first line's title is appended to the carrier text when present. For
                        // example, a title "Express" gives "Delivery / Express", and an empty
                        // title gives just "Delivery".
                        if (!string.IsNullOrWhiteSpace(typeLivraison)) txtExpediePar.Text = (Langue.IsAnglais() ? "Delivery" : "Livraison") + " / " + typeLivraison;
                        else txtExpediePar.Text = Langue.IsAnglais() ? "Delivery" : "Livraison";
                        // When EasyPost is active, only the email and phone lines are filled, and
                        // the name and address lines are left empty.
                        if(Entites.Singleton.GetInstance.GetEasyPostActif)
                        {
                            txtExpedieA3.Text = CommandeEnLigne.Courriel; 
                            txtExpedieA4.Text = CommandeEnLigne.Telephone;
                        }
                        else
                        {
                            txtExpedieA1.Text = CommandeEnLigne.Client;
                            txtExpedieA2.Text = CommandeEnLigne.ShippingAdresse;
                            txtExpedieA3.Text = CommandeEnLigne.Courriel;
                            txtExpedieA4.Text = CommandeEnLigne.Telephone;
                        }
                       
                    }
                    else
                    {
                        // For pickup, the first shipping line's title goes into the third address
                        // line.
                        txtExpediePar.Text = Langue.IsAnglais() ? "Pickup in Store" : "Cueillette en magasin";
                        if (CommandeEnLigne.ShopifyOrder.shipping_lines.Length > 0) txtExpedieA3.Text = CommandeEnLigne.ShopifyOrder.shipping_lines[0].title;
                    }
                }
            }

            // The tax group is selected from the id that CommandeEnLigne derives for this order.
            lblGroupeTaxe.SelectedValue = CommandeEnLigne.DeterminerIdTaxe();

            // A configured default online seller above zero replaces the seller set earlier, but
            // only if that user is found.
            if (Entites.Singleton.GetInstance.Parametre.GetParamEnLigne.IdVendeurDefaut is not null && Entites.Singleton.GetInstance.Parametre.GetParamEnLigne.IdVendeurDefaut > 0)
            {
                Entites.Usager usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId((int)Entites.Singleton.GetInstance.Parametre.GetParamEnLigne.IdVendeurDefaut);
                if(usager is not null)
                {
                    txtVendeur.Text = usager.NomUsager;
                    // Setting Text in code resets a TextBox's Modified flag, so it is set back to
                    // true here before the validation handler is called directly with null sender
                    // and arguments.
                    txtVendeur.Modified = true;
                    // The permission bypass is raised only around this one call and lowered right
                    // after, so it does not carry over to later seller edits.
                    IgnorerPermissionChangementVendeur = true;
                    txtVendeur_Validating(null, null);
                    IgnorerPermissionChangementVendeur = false;
                }
            }

            if (Entites.Singleton.GetInstance.GetCrmActif)
            {
                // The four activity flag arrays have one slot per category plus one for the
                // general-activity column added after the category columns.
                isFilled = new bool[Comptabilite.Client.Activite.GetCategoriesString().Length + 1];
                activiteAvenir = new bool[Comptabilite.Client.Activite.GetCategoriesString().Length + 1];
                activitePasser = new bool[Comptabilite.Client.Activite.GetCategoriesString().Length + 1];
                activitePresent = new bool[Comptabilite.Client.Activite.GetCategoriesString().Length + 1];
                foreach (string item in Comptabilite.Client.Activite.GetCategoriesString())
                {
                    DataGridViewColumn dgvC = new DataGridViewTextBoxColumn();
                    dgvC.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgvC.HeaderText = item;
                    // Column names are "Col" plus the category with spaces removed; for example,
                    // "Suivi client" becomes "ColSuiviclient".
                    dgvC.Name = $"Col{(item.Replace(" ", string.Empty))}";
                    dgvC.ReadOnly = true;
                    dgvC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvC.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    int Compteur = dgvCategories.Columns.Add(dgvC);
                }
                DataGridViewColumn dgvCExtra = new DataGridViewTextBoxColumn();
                dgvCExtra.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvCExtra.HeaderText = Langue.IsAnglais() ? "General activity" : "Activité générale";
                dgvCExtra.Name = "ColActiviteGenerale";
                dgvCExtra.ReadOnly = true;
                dgvCExtra.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvCExtra.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                dgvCategories.Columns.Add(dgvCExtra);
                // The grid has a single row whose cells hold the category names in column order.
                dgvCategories.RowTemplate.MinimumHeight = 27;
                dgvCategories.Rows.Add();
                dgvCategories.ClearSelection();
                int CompteurEnum = 0;
                foreach (string item in Comptabilite.Client.Activite.GetCategoriesString())
                {
                    dgvCategories.Rows[0].Cells[CompteurEnum].Value = item;
                    CompteurEnum++;
                }
                // Cell 4 takes the header text of column 4, which is the general-activity column
                // when there are four categories.
                dgvCategories.Rows[0].Cells[4].Value = dgvCategories.Columns[4].HeaderText;
            }
            // The distributor module locks the carrier field, hides the parts and installer-order
            // controls and quote generation, and shows the order-status panel. Order confirmation
            // is hidden only when neither the distributed-catalogue nor the distributor module is
            // on.
            if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                txtExpediePar.Enabled = false;
                txtPieces.Visible = false;
                btnPieces.Visible = false;
                qitmCommandePoseur.Visible = false;
                pnlStatutCommande.Visible = true;
                qitmGenererSoum.Visible = false;
            }
            else if (!Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif && !Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                qitmConfirmerCommande.Visible = false;
            }
            // Lite POS clients lose the extra sales-order and quotation buttons, and the rest of
            // the lite restrictions are applied through DesactiverFonctionsPourClientLitePos.
            if (Entites.Singleton.GetInstance.GetClientLitePOS)
            {
                btnBonDeVenteExtra.Enabled = false;
                btnSoumissionExtra.Enabled = false;
                DesactiverFonctionsPourClientLitePos();
            }
            // Without the manufacturing module, both the menu item and the grid column for
            // manufacturing are hidden.
            if (!Entites.Singleton.GetInstance.GetModuleFabricationActif)
            {
                qitmFabrication.Visible = false;
                ColFabrication.Visible = false;
            }
            // Detaches this handler from the Livrer menu. In C#, removing a handler that was never
            // attached has no effect.
            qitmLivrer.MenuItemActivated -= qitmLivrer_MenuItemActivated;
            // Without EasyPost, the automatic-delivery entry is removed from the Livrer submenu.
            // With it, IgnorerLivraisonAutomatique is cleared so automatic delivery is not
            // skipped.
            if (!Entites.Singleton.GetInstance.GetEasyPostActif)
            {
              
                qitmLivrer.MenuItems.Remove(qitmLivraisonAuto);
            }
            else
            {
                IgnorerLivraisonAutomatique = false;
            }
            // Users with a lite licence cannot generate a quotation from this form.
            if (Auth.Usager.Licence == Usager.License.lite)
            {
                qitmGenererSoum.Visible = false;
            }
        }

        /// <summary>
        /// Turns the form into quotation mode by changing its title, tabs, columns, menu items and
        /// colours. Everything below only sets visibility, enabled state, text, colours or an
        /// image.
        /// </summary>
        private void AfficherSoumission()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Quotation";
                qitmCopierSoumission.Title = "Copy the quotation";
            }
            else
            {
                this.Text = "Soumission";
                qitmCopierSoumission.Title = "Copier la soumission";
            }

            // The quotation-to-sales-order toolbar and item are turned on, and the service-call
            // and payment tabs are hidden while the associated-transaction tab is shown.
            qToolBarSoumBV.Visible = true;
            qitmSoumBV.Enabled = true;
            tabAppelService.TabVisible = false;
            tabPaiement.TabVisible = false;
            tabTransacAssociee.TabVisible = true;
            qitmTransfert.Visible = false;
            // The shipped, reserved, order, deliver, manufacturing, invoice and status columns are
            // hidden in quotation mode, along with the transfer and supplier-order columns further
            // down.
            ColQteExpedie.Visible = false;
            ColQteReserve.Visible = false;
            ColCommander.Visible = false;
            ColLivrer.Visible = false;
            ColFabrication.Visible = false;
            ColFacturer.Visible = false;
            ColStatut.Visible = false;
            // The main menu gets a dark-green to sea-green gradient in quotation mode.
            qMenuPrincipal.BackColor = Color.DarkGreen;
            qMenuPrincipal.BackColor2 = Color.MediumSeaGreen;
            // Reversing an invoice and downgrading are disabled, while deleting detail lines and
            // recalculating purchase surcharges stay enabled.
            qitmRenverserFacture.Enabled = false;
            qitmRetrograder.Enabled = false;
            qitmSupprimerPriorite.Visible = false;
            qitmSupprimerLignesDetail.Enabled = true;
            qitmRecalculerSurchargeAchat.Enabled = true;
            // The branch filter, the stock label and their labels are hidden, as is the invoice
            // combo.
            cmbSuccursaleSelectionnee.Visible = false;
            label58.Visible = false;
            label23.Visible = false;
            lblStock.Visible = false;
            label2.Visible = false;
            cmbFacture.Visible = false;
            // Measuring, blank lines and group add or remove are enabled for quotation editing.
            qitmMesurer.Enabled = true;
            qitmLigneVide.Enabled = true;
            qitmAjouterAuGroupe.Enabled = true;
            qitmRetirerDuGroupe.Enabled = true;
            qitmAffLignesNonFact.Visible = false;
            // Multiple-quotation and quotation-copy items are shown. Receipt printing, PayPal
            // refund, sending the Shopify invoice and order confirmation are hidden.
            qitmSoumissionMultiple.Visible = true;
            qitmCopierSoumission.Visible = true;
            qitmCommandePoseur.Enabled = false;
            ColTransfert.Visible = false;
            ColCommandeFS.Visible = false;
            qitmImprimerRecu.Visible = false;
            qitmRemboursementPaypal.Visible = false;
            qitmEnvoyerFactureShopify.Visible = false;
            qitmConfirmerCommande.Visible = false;
            // TPL import is shown only when TPL is active; nothing here hides it when TPL is off.
            // Excel import is always hidden in this mode.
            if (Entites.Singleton.GetInstance.GetTplActif) qitmImportationTPL.Visible = true;
            qitmImportationExcel.Visible = false;
            qitmOuvrirGeoLocTransaction.Image = Properties.Resources.map_add;
            // With the distributor module, the measuring column and item are hidden and the
            // "avisera" item is shown.
            if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                ColMesurer.Visible = false;
                qitmMesurer.Visible = false;
                qitmAvisera.Visible = true;
            }
            // DesactiverFonctionsPourClientLitePos is called here without checking
            // GetClientLitePOS, unlike in ChargementEnLigne.
            DesactiverFonctionsPourClientLitePos();
        }
    }
}
