/*
 * Partial class of the transaction editing form that holds its two constructors, its English
 * labels and its keyboard handling. Each constructor builds the designer controls, then resizes
 * and places several grids and panels in code. It stores where the data comes from (a transaction
 * identifier or an online order), raises the demarrage flag and applies the English labels. The id
 * path then checks typeEnCours, and the order path calls ChargementEnLigne. The two key overrides
 * replace part of the Tab order between header, detail and payment fields, and turn F6 into a
 * shortcut for the installation detail of the product typed in txtProduit.
 */
#region USINGS
using System;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Windows.Forms;
using ClosedXML.Excel;
using CsvHelper;
using CsvHelper.Configuration;
using DevExpress.XtraEditors.Controls;
using Ionic.Zip;
using MailKit.Security;
using MimeKit;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using Syncfusion.Windows.Forms.Tools;
using Size = System.Drawing.Size;

#endregion USINGS

namespace RENSATIX
{
    /// <summary>
    /// Ecran d'édition de transactions
    /// </summary>
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Méthode principale
        /// </summary>
        /// <param name="idTransac">Identifiant d'une transaction</param>
        public frmTransaction2(int idTransac)
        {
            // The grids, panels and menu items set below are created in InitializeComponent, so
            // this call must come before any line that touches them.
            InitializeComponent();

            // These sizes are set in code after InitializeComponent, so they override whatever the
            // designer holds for these controls. The same values are repeated in the order
            // constructor, so a layout change has to be made in both places.
            dgvPaiements.Size = new Size(755, 169);
            dgvAppelService.Size = new Size(1136, 191);
            dgvTransacAssoc.Size = new Size(1136, 152);
            pnlPriorite.Size = new Size(1131, 192);

            // MultiSelect lets the user select several detail lines at once.
            dgvDetail.MultiSelect = true;
            customPanelTotal.Location = new Point(900, 3);
            // A new DataGridViewCellStyle sets no colour or font of its own, so alternating rows
            // of dgvDetail and dgvInventaire inherit the ordinary row style and look like every
            // other row.
            dgvDetail.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvNote.Size = new Size(685, 152);
            labSeparator.Size = new Size(1132, 1);
            dgvNotesShow.Size = new Size(1088, 160);

            // Only the identifier is kept here, and nothing is loaded from it in this constructor.
            // demarrage is set to true after the layout lines and before the translation call, in
            // both constructors.
            idTransactionConstructeur = idTransac;
            demarrage = true;

            // Translation runs after InitializeComponent and the layout lines, because it writes
            // Text, Title and HeaderText on controls that must already exist.
            ChargerTraduction();

            // Si se sont des factures directes, on rempli automatiquement.
            if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte) qitmEnregistrer_MenuItemActivated(null, null);
        }

        /// <summary>
        /// 21-07-05 CA commande en ligne
        /// Méthode principale
        /// </summary>
        /// <param name="order">Identifiant d'une commande en ligne</param>
        public frmTransaction2(CommandeEnLigne order)
        {
            // Same start-up sequence as the id constructor; any control size or position changed
            // there has to be changed here too so both entry points show the same layout.
            InitializeComponent();

            dgvPaiements.Size = new Size(755, 169);
            dgvAppelService.Size = new Size(1136, 191);
            dgvTransacAssoc.Size = new Size(1136, 152);
            pnlPriorite.Size = new Size(1131, 192);

            dgvDetail.MultiSelect = true;
            customPanelTotal.Location = new Point(900, 3);
            dgvDetail.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvNote.Size = new Size(685, 152);
            labSeparator.Size = new Size(1132, 1);
            dgvNotesShow.Size = new Size(1088, 160);

            // This path keeps the online order instead of a transaction identifier, and
            // idTransactionConstructeur is not assigned here. It also skips the typeEnCours check
            // that the id constructor makes.
            CommandeEnLigne = order;
            demarrage = true;

            ChargerTraduction();

            // ChargementEnLigne is the only step after translation that this constructor adds, so
            // it runs once the controls exist and carry their final labels.
            ChargementEnLigne();
        }

        /// <summary>
        /// 20-06-23 Charger les mots traduits
        /// </summary>
        private void ChargerTraduction()
        {
            // 20-06-23 Ecran pour la traduction en anglais
            if (Langue.IsAnglais())
            {
                // This block runs only when Langue.IsAnglais() returns true; otherwise nothing is
                // reset and the designer texts stay as they are. A new control therefore shows
                // English text only if a line is added here.
                qitmFermer.Title = "Close";
                qitmImprimer.Title = "Print";
                qitmEnregistrer.Title = "Save";
                qitmCourriel.Title = "Email";
                qitmOperationSpecial.Title = "Special Operations";
                qitmCopierSoumission.Title = "Copy quotation";
                qitmSoumissionMultiple.Title = "Multiple quotation";
                qitmRetrograder.Title = "Demote";
                qitmSupprimerPriorite.Title = "Delete the reserve from selected items";
                qitmSupprimerLignesDetail.Title = "Delete selected items";
                qitmRecalculerSurchargeAchat.Title = "Recalculate the purchase surcharge for the transaction";
                qitmRenverserFacture.Title = "Reverse this invoice";
                qitmAnnulerTransaction.Title = "Cancel this transaction";
                qitmAffLignesNonFact.Title = "Display unbilled lines";
                qitmSuiviTransaction.Title = "History tracking";
                qitmStatistique.Title = "Statistics";
                qitmSoumBV.Title = "Quotation -> PA";

                // The labels are reached through their designer names (label1, label18 and so on).
                // The text given to each one is the only clue to which field it sits beside.
                label1.Text = "Reference";
                label18.Text = "Receivable";
                label2.Text = "Invoice";
                label3.Text = "Customer";
                btnCreerModifierClient.Text = "Create/Edit";
                lblCompteOuvert.Text = "*** Open account ***";
                label5.Text = "Salesperson";
                lblDate.Text = "Transaction date";
                label6.Text = "Required date";

                qitmHoraireTransaction.Title = "Schedule";
                qitmProfitabilite.Title = "Profitability";
                qitmCommandePoseur.Title = "Labor management";
                qitmCommandePoseur2.Title = "Allocate hours / Subcontracting";
                qitmDemandeService.Title = "Service request";
                qitmTransfert.Title = "Transfer";

                qitmMesurer.Title = "Measure";
                qitmCommander.Title = "Order";
                qitmLivrer.Title = "Prepare";
                qitmFacturer.Title = "Billing";

                label17.Text = "Code";
                lblChangerQteApresComm.Text = "Qty";
                lblCout.Text = "Cost";
                lblPrix.Text = "Price";
                label24.Text = "Dis. (%)";
                txtFournisseur.CueText = "Supplier";
                txtPieces.CueText = "Rooms";

                label7.Text = "Type of sale";
                label8.Text = "Delivered by";
                lblExpediaA.Text = "Delivered to";
                label56.Text = "Comment";
                label11.Text = "Customer order";
                label12.Text = "Project";
                label9.Text = "Number of units";
                label53.Text = "Transaction branch";
                label10.Text = "Invoice note";

                label15.Text = "Subtotal";
                label16.Text = "Paid";
                label13.Text = "Total to pay";

                tabEntete.Text = "Header";
                tabClient.Text = "Customer";
                tabInventaire.Text = "Inventory";
                tabActivite.Text = "Notes & Att.";
                tabPaiement.Text = "Payment";
                tabAppelService.Text = "Service call";
                tabTransacAssociee.Text = "Related trans.";

                label27.Text = "Name";
                label29.Text = "Contact";
                label33.Text = "Address";
                label31.Text = "City";
                label34.Text = "Zip code";
                label35.Text = "Phone";
                label32.Text = "Email";
                label40.Text = "Tax group";
                label38.Text = "Payment term";
                label42.Text = "Credit";
                label36.Text = "Balance";
                label28.Text = "Customer note";
                label37.Text = "Exemption from taxes";
                ColTaxeExemption.Text = "Tax";

                // Grid columns are looked up by name. The string indexer returns null for an
                // unknown name, so renaming a column in the designer without changing it here
                // makes this assignment throw a NullReferenceException.
                dgvInventaire.Columns["ColLocalisation"].HeaderText = "Location";
                dgvInventaire.Columns["ColEnMain"].HeaderText = "On hand";
                dgvInventaire.Columns["ColReserve"].HeaderText = "Reserved";
                dgvInventaire.Columns["ColQteComm"].HeaderText = "Ordered";
                dgvInventaire.Columns["ColDisponible"].HeaderText = "Available";
                label58.Text = "Location to reserve stock";

                label21.Text = "Regular price";
                label26.Text = "Product code";
                lblLot.Text = "Dye lot";
                label39.Text = "No. of units / Packaging";
                btnInfoProduit.Text = "Product info";
                btnAffPriorite.Text = "Priority";
                lblRabaisClient.Text = "PRICE AGREEMENT";
                chkSeVendABoite.Text = "Sells by the box";
                chkMultipleDe.Text = "Sells in multiples of";
                chkAjusterMorceau.Text = "Adjust to the piece";
                label57.Text = "Length";
                label55.Text = "Width";
                label54.Text = "Price 1";
                label63.Text = "Price 2";
                label65.Text = "Price 3";

                tabNote.Text = "Note and Att.";

                label51.Text = "New payment";
                label48.Text = "Payment date";
                label49.Text = "Amount";
                label50.Text = "Payment method";
                label4.Text = "Total to pay";
                btnEnregistrerPaiement.Text = "Save payment or refund";
                btnARemettre.Text = "Cash to be given back";
                label46.Text = "Existing payments";
                label61.Text = "Contractual holdback";

                // The payment grid headers follow the same rule: each string key must match the
                // Name of a column in dgvPaiements.
                dgvPaiements.Columns["ColFacture"].HeaderText = "Invoice";
                dgvPaiements.Columns["ColDatePaiement"].HeaderText = "Payment date";
                dgvPaiements.Columns["ColMontant"].HeaderText = "Amount";
                dgvPaiements.Columns["ColEscomptePaiement"].HeaderText = "Discount";
                dgvPaiements.Columns["ColModePaiement"].HeaderText = "Payment method";
                dgvPaiements.Columns["ColVendeurPaiement"].HeaderText = "Salesperson";

                dgvAppelService.Columns["ColNumeroAS"].HeaderText = "Number";
                dgvAppelService.Columns["ColDateAS"].HeaderText = "Date";
                dgvAppelService.Columns["ColStatutAS"].HeaderText = "Status";

                label52.Text = "Add transaction";
                btnSoumissionExtra.Text = "Quotation";
                btnBonDeVenteExtra.Text = "Purchase agreement";
                btnFactureExtra.Text = "Cash sale";

                dgvTransacAssoc.Columns["ColReferenceTA"].HeaderText = "Reference";
                dgvTransacAssoc.Columns["ColDateTransacTA"].HeaderText = "Transaction date";
                dgvTransacAssoc.Columns["ColFactureTA"].HeaderText = "Invoice";
                dgvTransacAssoc.Columns["ColDateFactureTA"].HeaderText = "Invoice date";
                dgvTransacAssoc.Columns["ColClientTA"].HeaderText = "Customer";
                dgvTransacAssoc.Columns["ColVendeurTA"].HeaderText = "Salesperson";
                dgvTransacAssoc.Columns["ColTypeTransacTA"].HeaderText = "Transaction type";

                // The detail grid header captions. ColQteExpedie covers both prepared and
                // allocated quantities, as its English caption shows.
                dgvDetail.Columns["ColLigne"].HeaderText = "Line";
                dgvDetail.Columns["ColProduit"].HeaderText = "Product";
                dgvDetail.Columns["ColQteVendue"].HeaderText = "Qty sold";
                dgvDetail.Columns["ColQteExpedie"].HeaderText = "Qty prepared / allocated";
                dgvDetail.Columns["ColQteReserve"].HeaderText = "Qty reserved";
                dgvDetail.Columns["ColPrixUnitaire"].HeaderText = "Unit price";
                dgvDetail.Columns["ColEscompte"].HeaderText = "Dis.";
                dgvDetail.Columns["ColPrix"].HeaderText = "Selling price";
                dgvDetail.Columns["ColStatut"].HeaderText = "Status";

                qitmLigneVide.ToolTip = "New line";
                qitmAjouterAuGroupe.ToolTip = "Add to group";
                qitmRetirerDuGroupe.ToolTip = "Remove from group";
                qitmRafraichir.ToolTip = "Refresh";
                mnuDiviserLigne.Text = "Divide this retail line";
                mnuAjouterAuGroupe.Text = "Add to group";
                mnuRetirerDuGroupe.Text = "Remove from group";
                mnuModifierPriorite.Text = "Modify your priority";
                mnuRetourMarchandise.Text = "Merchandise return";
                mnuCrediterInstallation.Text = "Credit this installation";
                mnuSupprimerDtl.Text = "Delete this retail line";
                mnuReserveUlterieure.Text = "Reserve stock later";
                btnAffInventaire.Text = "Inventory";

                qitmRappel.Title = "Reminder";

                //On définit les entêtes de colonnes du dgv
                dgvPriorite.Columns["ColOrdrePriorite"].HeaderText = "Order";
                dgvPriorite.Columns["ColDatePriorite"].HeaderText = "Required date";
                dgvPriorite.Columns["ColVendeurPriorite"].HeaderText = "Salesperson";
                dgvPriorite.Columns["ColReferencePriorite"].HeaderText = "Reference";
                dgvPriorite.Columns["ColLignePriorite"].HeaderText = "Line";
                dgvPriorite.Columns["ColQtePriorite"].HeaderText = "Quantity";
                dgvPriorite.Columns["ColSuccursalePriorite"].HeaderText = "Branch";
                dgvPriorite.Columns["ColCommandePriorite"].HeaderText = "Purchase order";
                dgvPriorite.Columns["ColTransfertPriorite"].HeaderText = "Transfer";

                qitmImprimerRecu.Title = "Print receipt";

                qitmRemboursementPaypal.Title = "Shopify refund";
                qitmEnvoyerFactureShopify.Title = "Send Shopify invoice";

                tabFacture.Text = "Invoice";
                label60.Text = "Contractual holdback (%)";
                label102.Text = "Add a service call";

                qitmGenererSoum.Title = "Quotation grid design tool";
                qToolActiviteUp.Title = "Follow-up";
                qToolNote.Title = "Note / attach.";
                qToolRDV.Title = "Appointment";
                qToolGestionProjet.Title = "Project Management";
                // tabActivite.Text is also set near the top of this block. This later assignment
                // wins, so the tab shows "Activities" and not "Notes & Att.".
                tabActivite.Text = "Activities";
                label43.Text = "New note";
                label44.Text = "Title";
                label45.Text = "Notes and existing attachments";
                lblEnregistrePJ.Text = "Save!";
                btnEnregistrerNote.Text = "Save a note";
                btnAjouterPieceJointe.Text = "Add an attachment";
                // These are column objects set directly rather than looked up by name, so a rename
                // in the designer shows up as a compile error instead of a runtime failure.
                ColTitre.HeaderText = "Title or filename";
                ColUsager.HeaderText = "User";
                ColNote.HeaderText = "Note or file path";
                ColFact.HeaderText = "Show on billing";
                ColFact.ToolTipText = "Show on billing";
                ColLivrer.ToolTipText = "Preparation slip";
                ColDelete.HeaderText = "Delete";

                qToolProchainSuivi.Title = "Next follow-up";

                mnuAjouterDansEnsemble.Text = "Add a quantity";
                mnuDiminuerDansEnsemble.Text = "Decrease a quantity";
                btnEntenteDeTransport.Text = "Transport agreement";
                qitmAvisera.Title = "Will Advise";
                label22.Text = "Deco Surfaces authorization";
                label67.Text = "Buying group / territory";
                label64.Text = "Billed to";
                qitmPreparer.Title = "Prepare all";
                qitmCueilletteEntrepotAuto.Title = "Immediate pick up";
                qitmLivraisonAuto.Title = "Ship all";

                mnuDemarreBonRetour.Text = "Start a merchandise return slip";
                ColLivrer.ToolTipText = "Preparation slip";
                ColFabrication.ToolTipText = "Send to production";
                qitmFabrication.Title = "Production";

                mnuModifierApresAvoirCommander.Text = "Edit after ordering";
                qitmConfirmerCommande.Title = "Confirm the order";
                qitmFloatingWindow.Title = "Floating window";
                lblDateExpedition.Text = "Ship. date";
                qitmConsulterBonPreparation.Title = "View preparation slips";
                qitmCueilletteEntrepotAuto.ToolTip = "Immediate pickup given and prepared by the warehouse";
                lblUsagerRedirection.Text = "User of redirections";
                label59.Text = "All notifications of this transaction will be redirected to this user";
                label41.Text = "Payment terminal";
                label47.Text = "Total to pay";
                label66.Text = "Referrer";
                lblAvantRetenue.Text = "Before holdback";
                label69.Text = "MSRP";
                chkPaiementMoto.Text = "Is a remote payment (MOTO)";
                qitmImportationTPL.Title = "Import from TPL";
                qitmImportationExcel.Title = "Import lignes from Excel file";
            }
        }

        /// <summary>
        /// Returning true tells WinForms that the Tab key was handled, so the standard TabIndex
        /// order is skipped for the controls matched below. Any control that matches no case falls
        /// through to the base order at the end.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            if (forward)
            {
                // Forward from the save-line button wraps back to txtProduit, and the reverse
                // branch sends txtProduit back to the button. Tab and Shift+Tab therefore cycle
                // through the detail entry fields.
                if (btnEnregistrerLigneDetail.Focused)
                {
                    txtProduit.Focus();
                    return true;
                }

                // When txtNoteFacture is disabled it is jumped over, going straight from
                // cmbSuccursale to cmbTypeVente. When it is enabled, this case does not apply and
                // the base order moves focus on from cmbSuccursale.
                if (cmbSuccursale.Focused && !txtNoteFacture.Enabled)
                {
                    cmbTypeVente.Focus();
                    return true;
                }

                // Forward from the invoice note always lands on cmbTypeVente, whatever the
                // designer TabIndex says.
                if (txtNoteFacture.Focused)
                {
                    cmbTypeVente.Focus();
                    return true;
                }

                if (btnEnregistrerPaiement.Focused)
                {
                    // Focus goes to the inner text box of the date control, not to the date
                    // control itself, so the user can type the payment date at once. Together with
                    // the reverse case this makes a loop between the payment date and the save
                    // button.
                    dtpDatePaiement.txtDate.Focus();
                    return true;
                }

                // Forward from the required date goes to txtClient, and the reverse branch sends
                // txtClient back to the required date.
                if (dtpDateRequise.txtDate.Focused)
                {
                    txtClient.Focus();
                    return true;
                }
            }
            else
            {
                if (txtProduit.Focused)
                {
                    btnEnregistrerLigneDetail.Focus();
                    return true;
                }

                // The check order matters. With the note disabled, Shift+Tab from cmbTypeVente
                // must reach cmbSuccursale before the next case is tested, because the next case
                // would send focus to the disabled txtNoteFacture.
                if (cmbTypeVente.Focused && !txtNoteFacture.Enabled)
                {
                    cmbSuccursale.Focus();
                    return true;
                }

                // Reached only when txtNoteFacture is enabled, because the disabled case above has
                // already returned.
                if (cmbTypeVente.Focused)
                {
                    txtNoteFacture.Focus();
                    return true;
                }

                if (dtpDatePaiement.txtDate.Focused)
                {
                    btnEnregistrerPaiement.Focus();
                    return true;
                }

                if (txtClient.Focused)
                {
                    dtpDateRequise.txtDate.Focus();
                    return true;
                }
            }

            // Every other control and direction keeps the normal Tab behaviour.
            return base.ProcessTabKey(forward);
        }

        /// <summary>
        /// Intercepts shortcut keys before the focused control sees them. Only F6 is handled, and
        /// every other key goes to the base method.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F6 does something only when txtProduit holds a non-blank code and
            // btnInstallationDetaille is visible; otherwise the key is swallowed with no effect.
            if (keyData == Keys.F6)
            {
                //21-11-12 Afficher le détail d'une installation.
                if (!string.IsNullOrWhiteSpace(txtProduit.Text) && btnInstallationDetaille.Visible)
                {
                    // categorie stays null when the product lookup fails, so both tests below fail
                    // and nothing opens.
                    Categories categorie = null;

                    // The lookup uses the trimmed text, so a code typed with surrounding spaces is
                    // still found.
                    Produit product = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim(), null, null, true);

                    // List.Find returns null when no category in LstCategories2 has this
                    // IdCategorie, which again stops the checks below.
                    if (product != null) categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == product.categorie);

                    // Two cases open the installation detail. The first is a category marked as
                    // installation. The second needs the fabrication module active and a category
                    // that either has a reservation mode other than nonApplicable or is marked
                    // nonGestionInventaire. Example: module off and category nonGestionInventaire
                    // opens nothing, while module on with the same category opens the detail. The
                    // click handler is called directly with null arguments.
                    if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation) btnInstallationDetaille_Click(null, null);

                    else if (Singleton.GetInstance.GetModuleFabricationActif && categorie != null && (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)) btnInstallationDetaille_Click(null, null);
                }

                // Returning true consumes F6 in every case, even when nothing opened, so F6 never
                // reaches the focused control or other handlers.
                return true;
            }

            // Keys other than F6 get the standard WinForms processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
