/*
 * Applies language-dependent captions to the controls of the system settings ribbon form.
 * ChargerTraductions first assigns a fixed group of captions from the
 * Strings.en_CA.ParametreSystem resource class. When Langue.IsAnglais() returns true, it then
 * overwrites the window title, ribbon item titles, tab headers, labels, check boxes, radio
 * buttons, buttons and grid column headers with English literals. Otherwise it changes a single
 * check box caption, chosen from the NonGestionInventaire flag on Singleton.GetInstance. The
 * method returns nothing and only writes captions, so it must run after the designer has created
 * every control it names; any control field still null would make it throw.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX;
using System.Configuration;
using System.IO;
using WELMEVEX;
using System.Security.AccessControl;
using System.Resources;
using System.Media;
using RENSATIX.Properties;
using System.Security.Principal;
using Qios.DevSuite.Components;
using System.ServiceProcess;
using System.Runtime.CompilerServices;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        #region Procédures

        /// <summary>
        /// Sets the captions of the settings window for the current language. The French captions
        /// come from the designer, so the French branch overrides only the one caption whose
        /// wording depends on the company's settings. English captions are applied here because the
        /// designer does not supply them.
        /// </summary>
        private void ChargerTraductions()
        {
            // These ParametreSystem captions are taken from the en_CA resource class before the
            // language test, so they are assigned in both languages. Changing the language
            // handling of these labels means changing this block, not the English branch.
            lblReferenceSociete.Text = Strings.en_CA.ParametreSystem.Reference;
            // Every caption in this block is read from a static property of
            // Strings.en_CA.ParametreSystem at the moment of the call, so rewording one of these
            // labels means editing the resource entry, not this method. The sequence labels
            // (reference, service call, purchase order, stock) sit with lblFactureRensatixSociete,
            // which the English branch captions separately.
            lblAppelServiceSociete.Text = Strings.en_CA.ParametreSystem.AppelService;
            lblBonDeCommandeSociete.Text = Strings.en_CA.ParametreSystem.BonCommande;
            lblStockSociete.Text = Strings.en_CA.ParametreSystem.Stock;
            // NEQ, TPS and TVP are caption entries for the company identification and tax number
            // fields. Only the label text is set here. The numbers the user types next to them are
            // not read or written by this method.
            lblNEQSociete.Text = Strings.en_CA.ParametreSystem.NEQ;
            lblTPSSociete.Text = Strings.en_CA.ParametreSystem.TPS;
            lblTVPSociete.Text = Strings.en_CA.ParametreSystem.TVP;
            // NbreCopieDefault and NbreMoisDefaut supply label captions only, not the default
            // number of copies or months. The values of those settings live in other controls that
            // this method never touches.
            lblNombreCopiesFacture.Text = Strings.en_CA.ParametreSystem.NbreCopieDefault;
            lblNombreMoisDefautFacture.Text = Strings.en_CA.ParametreSystem.NbreMoisDefaut;
            // Setting Text on a check box changes only what the user reads. The Checked state is
            // left as it was, so running this method after the settings are loaded does not change
            // any saved choice.
            chkFactureDateRequise.Text = Strings.en_CA.ParametreSystem.DateRequiseObligatoire;
            chkInventaireArrondir99cents.Text = Strings.en_CA.ParametreSystem.Arrondir;
            chkAfficherStockInactif.Text = Strings.en_CA.ParametreSystem.IgnorerProduitInactif;
            chkAfficherStockSansQte.Text = Strings.en_CA.ParametreSystem.AvecQteDispoSeulement;
            // The warehouse message is used exactly as the resource provides it. Nothing here
            // formats it, appends to it or checks its length, so its width on screen depends only
            // on the resource text.
            lblMessageEntrepot.Text = Strings.en_CA.ParametreSystem.MsgEntrpotPrincipal;
            // These environment labels caption the attachments, cloud directory, email, word
            // processor, Excel and price list rows. The paths and application choices shown beside
            // them are filled elsewhere, because this method assigns only captions.
            lblEnvironnementPiecesJointes.Text = Strings.en_CA.ParametreSystem.PiecesJointes;
            lblEnvironnementRepertoireNuage.Text = Strings.en_CA.ParametreSystem.Nuage;
            lblEnvironnementCourriel.Text = Strings.en_CA.ParametreSystem.Courriel;
            lblEnvironnementLecteurDeTextes.Text = Strings.en_CA.ParametreSystem.Word;
            lblEnvironnementExcel.Text = Strings.en_CA.ParametreSystem.Excel;
            lblEnvironnementListeDesPrix.Text = Strings.en_CA.ParametreSystem.ListePrix;

            // Only the English branch touches the remaining controls. In French, every caption
            // below keeps its designer text.
            if (Langue.IsAnglais())
            {
                // Sets the window title bar, not a control caption.
                this.Text = "System settings";
                // The three qitm ribbon items are captioned through Title, while the Windows Forms
                // controls below use Text. The English branch only assigns captions and never
                // restores French ones. Calling the method again after switching to French
                // therefore leaves every caption in this branch in English until the form is
                // created again.
                qitmQuitter.Title = "Close";
                qitmAnnuler.Title = "Cancel change";
                qitmEnregistrer.Title = "Save";
                // These Text assignments rename the tabs of the window. The tab pages keep their
                // designer names, so code that selects a tab by field name is unaffected by the
                // wording.
                tabInfoCompagnie.Text = "Company info";
                tabSuccursale.Text = "Branches";
                tabComptabilite.Text = "Accounting";
                tabFacturation.Text = "Billing";
                tabInventaire.Text = "Inventory";
                tabEnvironnement.Text = "Environment";
                // Most labels have generic designer names (label2, label94, label4 and so on). The
                // only link between such a label and the field it describes is this assignment, so
                // check the designer layout before reusing or renumbering one.
                label2.Text = "Name";
                label94.Text = "Short name";
                label4.Text = "Address";
                label5.Text = "City";
                label6.Text = "Country";
                label7.Text = "Province / State";
                label8.Text = "Zip code";
                label11.Text = "Language";
                label13.Text = "Email";
                label14.Text = "Website";
                label15.Text = "Phones";
                // Grid columns are captioned through HeaderText. This changes the header row only;
                // the column's field name and the data in its cells stay the same.
                ColNumeroPhone.HeaderText = "Number";
                ColPostePhone.HeaderText = "Extension";
                // This is the automatic email sending setup: sender address, display name, host,
                // username, password and the default credentials option. Only the captions change
                // here. The password box and the other inputs keep whatever the loading code
                // placed in them.
                tabCourrielEnvoie.Text = "Automatic email communication";
                label78.Text = "Email";
                label79.Text = "Display name";
                label80.Text = "Host";
                label83.Text = "Username";
                label82.Text = "Password";
                chkDefaultCredentials.Text = "Use default credentials";
                // The quotes are escaped so the word Test appears in quotation marks on the label.
                label88.Text = "Send email \"Test\"";
                // label88, label89 and btnEnvoyerCourrielTest make up the test-send row of the
                // email setup. The button caption "Send" is reused for the second test-send row,
                // btnEnvoyerCourrielTest02, further down.
                label89.Text = "Send to";
                btnEnvoyerCourrielTest.Text = "Send";
                // The tabPageAdv tabs get their meaning only from these captions. In this method,
                // 5 is Sequence, 6 is Additional settings, 1 is Financial institution, 3 is Person
                // in charge, and 2 and 4 are the payable Settings and Activate payment methods
                // tabs.
                tabPageAdv5.Text = "Sequence";
                lblFactureRensatixSociete.Text = "Invoice";
                tabPageAdv6.Text = "Additional settings";
                label100.Text = "ARC Account # (T5018)";
                // The branch address labels repeat the company-info wording: Name, Address, City,
                // Country, Province / State, Zip code, Language, Phones. Keep the two blocks in
                // step when rewording one of them, so both address forms read the same.
                label36.Text = "Name";
                chkActifSuccursale.Text = "Active";
                label46.Text = "Address";
                label56.Text = "City";
                label55.Text = "Country";
                label54.Text = "Province / State";
                label53.Text = "Zip code";
                label52.Text = "Language";
                label47.Text = "Phones";
                ColNumeroTelephoneSuccursale.HeaderText = "Number";
                ColPosteTelephoneSuccursale.HeaderText = "Extension";
                // label64 titles the list of existing branches. Its four column headers (Branch,
                // Address, Phones, Status) summarise the branch form captioned just above.
                label64.Text = "Existing branches";
                ColSuccursale.HeaderText = "Branch";
                ColAdresseSuccursale.HeaderText = "Address";
                ColTelephoneSuccursale.HeaderText = "Phones";
                ColStatutSuccursale.HeaderText = "Status";
                // This is the default printers and tag tab. Four labels name printer roles (pickup
                // slip, preparation slip, receipts, tag), and lblModeleEtiquetteDefaut names the
                // tag template. lblUsagerConfiguration further down states that printers are
                // configured per user.
                tabImpEtEtiDefaut.Text = "Default printer and tag";
                label59.Text = "Default pickup slip printer";
                label60.Text = "Default preparation slip printer";
                label61.Text = "Default receipts printer";
                lblModeleEtiquetteDefaut.Text = "Default tag template";
                label63.Text = "Default tag printer";
                tabPageAdv1.Text = "Financial institution";
                label65.Text = "Account number";
                label66.Text = "Financial institution identification #";
                label67.Text = "Name of the account holder";
                label68.Text = "Financial institution name";
                tabPageAdv3.Text = "Person in charge";
                label69.Text = "Add a person";
                label70.Text = "User";
                label35.Text = "Existing people in charge";
                ColUsagerResponsable.HeaderText = "User";
                ColCourrielResponsable.HeaderText = "Email";
                tabComptabiliteGeneral.Text = "General";
                chkBloquerCompteControle.Text = "Prevent an accounting entry in a control account (ex: account receivable, payable, deposit)";
                tabComptabiliteModePaiement.Text = "Payment method";
                label44.Text = "Name";
                chkActifModePaiement.Text = "Active";
                label33.Text = "Existing payment methods";
                ColNomModePaiement.HeaderText = "Payment method";
                // In the currency block, each column header repeats the caption of the input used
                // to add that row. label39 pairs with ColDevise, label37 with
                // ColCompteVariationDevise and label38 with ColCompteGainsPertesDevise, so
                // rewording one of a pair should reword the other.
                tabComptabiliteDevise.Text = "Currency";
                label419.Text = "Default currency";
                label34.Text = "Activate a currency";
                label39.Text = "Currency";
                label37.Text = "Variation account";
                label38.Text = "Gains and Losses account";
                label32.Text = "Activated currencies";
                ColDevise.HeaderText = "Currency";
                ColCompteVariationDevise.HeaderText = "Variation account";
                ColCompteGainsPertesDevise.HeaderText = "Gains and Losses account";
                // The receivable block lists its ledger account roles (receivable, payment
                // discount, interest, deposit, cash discrepancy, sample deposit). It has two
                // sub-tabs, tabOptionDefautRecevable and tabModePaiementRecevable.
                tabComptabiliteRecevable.Text = "Receivable";
                label74.Text = "Default receivable";
                chkActifRecevable.Text = "Active";
                label21.Text = "Receivable account";
                label19.Text = "Payment discount";
                label18.Text = "Interest";
                label20.Text = "Deposit";
                label22.Text = "Cash discrepancy";
                label72.Text = "Sample deposit";
                tabOptionDefautRecevable.Text = "Settings";
                label17.Text = "Currency";
                label73.Text = "Tax group";
                label75.Text = "Payment term";
                tabModePaiementRecevable.Text = "Activate payment methods";
                label31.Text = "Payment method";
                label30.Text = "Associated account";
                btnCopierMPRecevable.Text = "Copy like an existing receivable";
                btnAjouterModePaiementRecevable.Text = "Save this payment method";
                ColModePaiementRecevable.HeaderText = "Payment method";
                ColCompteModePaiementRecevable.HeaderText = "Associated account";
                // The payable block mirrors the receivable block. tabPageAdv2 and tabPageAdv4 play
                // the roles of tabOptionDefautRecevable and tabModePaiementRecevable, and the copy
                // and save buttons use the same wording with "payable" in place of "receivable".
                label91.Text = "Default payable";
                label116.Text = "Payable account";
                label114.Text = "Discount on purchase";
                label92.Text = "Discount on service";
                tabPageAdv2.Text = "Settings";
                label96.Text = "Currency";
                label95.Text = "Tax group";
                tabPageAdv4.Text = "Activate payment methods";
                label98.Text = "Payment method";
                label99.Text = "Associated account";
                btnCopierModePmtSelonPayable.Text = "Copy like an existing payable";
                btnAjouterModePmtPayable.Text = "Save this payment method";
                colModePmtPayable.HeaderText = "Payment method";
                colCompteAssocieModePmtPayable.HeaderText = "Associated account";
                chkActifPayable.Text = "Active";
                lblNumeroVenteDirecteFacture.Text = "Cash sales default customer";
                label101.Text = "Default transaction type when displaying the transaction list";
                chkEffacerCodeProduit.Text = "Delete the product code when a user changes the description of the product in a transaction";
                chkUmObli.Text = "The unit of measure is mandatory when saving a description in a transaction";
                chkLocRetourBloque.Text = "Unable to sell from the return location";
                chkImpNomSociete.Text = "Print the company name on invoices (Otherwise the branch name appears)";
                chkFournObli.Text = "The supplier is mandatory when saving a description in a transaction";
                // Only the radio button captions change. The Automatic or Manual choice already
                // made stays as it is, because Checked is never assigned here.
                rdnImpEtiAuto.Text = "Automatic";
                rdnImpEtiManu.Text = "Manual";
                chkBloquerImpressionEnvoiFactureDirecte.Text = "Block printing or emailing of direct invoices with a balance due if the customer does not have an open account.";
                // label174 and label177 read as one sentence split around a percentage. For
                // example, with 30 typed between them the text reads "does not reach 30 % of the
                // total transaction amount". Keep both halves consistent when rewording.
                label174.Text = "Block the manufacturing and shipping of a product if the deposit does not reach";
                label177.Text = "% of the total transaction amount for a client who does not have an open account";
                // The wording follows the inventory-tracking flag of the current company. Without
                // stock tracking, "Issued" preparation slips are completed along with "Ready to
                // ship" ones. The French branch below uses the same test, so both languages
                // describe the same behaviour.
                if (RENSATIX.Entites.Singleton.GetInstance.NonGestionInventaire)
                    chkStatutExpLorsqueDossierFacture.Text = "Automatically saves the \"Completed\" status to the preparation slips \"Issued\" or \"Ready to ship\" when their purchase agreement is transferred to an invoice";
                else
                    chkStatutExpLorsqueDossierFacture.Text = "Automatically saves the \"Completed\" status to the preparation slips \"Ready to ship\" when their purchase agreement is transferred to an invoice";
                // The billing and delivery notification groups receive identical captions. The two
                // "Notifications included" labels, label128 and label126, are likewise identical,
                // so only the surrounding section titles (label130 and label131) tell the groups
                // apart.
                chkActiverGroupeNotifFacturation.Text = "Enable notification group";
                chkActiverGroupeNotifLivraison.Text = "Enable notification group";
                chkNotifierVendeurFacturation.Text = "Always notify the salesperson even if this notification group is enabled";
                chkNotifierVendeurLivraison.Text = "Always notify the salesperson even if this notification group is enabled";
                chkDesactiverSuiviLivraison.Text = "Disable scheduling control and preparation slips follow-up management (Shipping Dashboard)";
                chkNePasAffMinimunDsBO.Text = "Do not display products with a minimum / maximum in the BO report";
                // These two captions describe opposite printing choices. label105 further down
                // states the default that applies when neither is chosen: the product code is
                // printed unless the product generates a stock number.
                chkDistributeur.Text = "Print product code and stock number";
                chkFactureImprimerNumero.Text = "Do not print product code or stock number";
                chkIgnorerTR.Text = "Ignore the time reserved when creating a routing sheet (When this parameter is enabled, the system does not require you to enter a reserved time for each delivery)";
                chkGrouperProduitBC.Text = "Group identical products on the purchase order printing";
                chkCacherCoutBonCommande.Text = "Do not display cost and total when printing supplier purchase order";
                chkTypeVenteObligatoire.Text = "Type of sale required";
                grpAdresseLivraison.Text = "Delivery address for purchase orders reception";
                chkAdrLivraisonDefaut.Text = "Default address";
                btnEnregistrerAdrLivraison.Text = "Save this delivery address";
                // These five radio buttons give the choices for label101, the default transaction
                // type shown in the transaction list. Their captions are shortened, for example
                // "Purch. agreement", to fit the radio buttons.
                rdnBvDefaut.Text = "Purch. agreement";
                rdnSoumDefaut.Text = "Quotation";
                rdnFactureDefaut.Text = "Invoice";
                rdnFactureTransDefaut.Text = "Invoices not transferred";
                rdnTouteTransacDefaut.Text = "All transactions";
                // These three radio buttons choose how the supplier appears on preparation slips;
                // label104, captioned a few lines below, titles the group. The escaped quotes make
                // "Abbreviation" and "Supplier" appear in quotation marks on screen.
                rdnNePasImpFournBL.Text = "Do not print supplier";
                rdnImpAbbFournBL.Text = "Print the supplier's \"Abbreviation\" field at the end of the product description";
                rdnImpColFournBL.Text = "Add the \"Supplier\" column";
                chkImpTransProjet.Text = "Print project's name on purchase agreement and invoice";
                tabCommandeEnLigne.Text = "eCommerce";
                label104.Text = "Supplier's impression on the preparation slips";
                tabAPIS.Text = "APIs";
                label106.Text = "Quotation, purchase agreement and Invoice impression settings";
                label105.Text = "*** By default, the system prints the product code if the product does not generate a stock number otherwise the stock number is printed ***";
                label110.Text = "Branch to be invoiced for purchase orders of goods. The information for this branch will be found in the header of the purchase order sent to the supplier.";
                label109.Text = "*** If no default branch is configured, the branch selected when creating the purchase order form will be used ***";
                label121.Text = "Save the \"Shipped\" status for all preparation slips prior to or equal to that date";
                label111.Text = "Inventory search";
                label113.Text = "Label printing on reception";
                label115.Text = "Delivery address for reception of merchandise orders";
                label130.Text = "Person in charge of billing";
                label128.Text = "Notifications included";
                label126.Text = "Notifications included";
                // Each notification line starts with "- " so the lines read as a list under its
                // section title, and the text in parentheses says when that notification is sent.
                label127.Text = "- Ready to be billed (This notification is sent when all purchase agreement products are delivered and all delivery slips are shipped)";
                label131.Text = "Person in charge of preparations and deliveries follow-up";
                label125.Text = "- Preparation not shipped (This notification is sent when one or more products are partially shipped)";
                label124.Text = "- Preparation shipped (This notification is sent when one or more partially shipped products are finally shipped in full)";
                label123.Text = "- Preparation slips follow-up (This notification is sent from the \"Shipping dashboard\" and informs the salesperson that a particular preparation is still in the warehouse and a follow-up with the customer must be done)";
                label122.Text = "- Preparation postponed (This notification is sent when a preparation is postponed)";
                label129.Text = "*** By activating a notification group, salesperson will no longer receive notifications from that group unless \"Always notify salesperson\" is enabled";
                label132.Text = "Directories";
                label137.Text = "Default Salesperson";
                label136.Text = "Delivery Fees Code";
                label135.Text = "Default Sales Type";
                label134.Text = "Default Payment Method";
                label138.Text = "Scheduling control and delivery slips follow-up";
                label139.Text = "General settings";
                label140.Text = "General settings";
                label141.Text = "Supplier check format";
                // The "(New)", "(Edit)" and "(Delete)" labels repeat for each editable template:
                // supplier check, check, terms of sale (front and back), account statement,
                // payment notice and customer price agreement. Each group of three must keep the
                // same wording to read alike.
                lblNouveauChequeFournisseur.Text = "(New)";
                lblModifierChequeFournisseur.Text = "(Edit)";
                lblSupprimerChequeFournisseur.Text = "(Delete)";
                label145.Text = "Check format";
                lblNouveauChequeEcriture.Text = "(New)";
                lblModifierChequeEcriture.Text = "(Edit)";
                lblSupprimerChequeEcriture.Text = "(Delete)";
                // The six "(next)" labels get identical captions. Their placement alone decides
                // which field each one follows.
                label142.Text = "(next)";
                label143.Text = "(next)";
                label144.Text = "(next)";
                label146.Text = "(next)";
                label147.Text = "(next)";
                label148.Text = "(next)";
                label149.Text = "General ledger account assigned to billed descriptions";
                label150.Text = "General ledger account assigned to billed materials in the flat rate billing";
                label151.Text = "General ledger account assigned to billed installations in the flat rate billing";
                // label84 and label175 both read "Term of sale". They are told apart only by the
                // footnotes label170 (lower left corner) and label171 (back of the page, duplex
                // printer needed).
                label84.Text = "Term of sale";
                label170.Text = "* Appearing in the lower left corner";
                label175.Text = "Term of sale";
                label171.Text = "* Appearing on the back of the page. The selected printer must be able to print duplex.";
                lblNouvelleConditionDeVente.Text = "(New)";
                lblModifierConditionVente.Text = "(Edit)";
                lblSupprimerConditionsVente.Text = "(Delete)";
                lblNouvelleConditionDeVenteVerso.Text = "(New)";
                lblModifierConditionVenteVerso.Text = "(Edit)";
                lblSupprimerConditionsVenteVerso.Text = "(Delete)";
                tabCourrielPersonnalise.Text = "Custom email";
                label155.Text = "Account statement";
                label156.Text = "Payment notice";
                lblNouvelleEtatDeCompteClient.Text = "(New)";
                lblModifierEtatDeCompte.Text = "(Edit)";
                lblSupprimerEtatDeCompte.Text = "(Delete)";
                lblNouvelAvisPaiementFourn.Text = "(New)";
                lblModifierAvisPaiementFourn.Text = "(Edit)";
                lblSupprimerAvisPaiementFourn.Text = "(Delete)";
                lblNouveauEntentePrixClient.Text = "(New)";
                lblModifierEntenteDePrixClient.Text = "(Edit)";
                lblSupprimerEntenteDePrixClient.Text = "(Delete)";
                label157.Text = "Retained Earnings";
                label159.Text = "Return fees";
                label86.Text = "Directory of downloaded Solvaria files";
                label161.Text = "Directory of CTRL files";
                label87.Text = "Mail client";
                chkAffClientCommandeFS.Text = "Show customer contact information when printing the service provider work order";
                // The "(more ...)" and "(next ...)" captions mark tabs that continue an earlier
                // tab: tabFacturation2 continues Billing, and tabCommandeEnLigne2, set further
                // down, continues eCommerce.
                tabFacturation2.Text = "Billing (more ...)";
                label163.Text = "Sales module controlled by division";
                chkFacturationParDivisionActif.Text = "Active";
                label164.Text = "Consult the schedule of your other companies";
                lblAucunesCompagnies.Text = "* No other companies can be consulted";
                ColCompagnieHoraire.HeaderText = "Company";
                ColConsulterHoraire.HeaderText = "Consult";
                // label166 titles the Windows services status list. ColNom, ColActif and
                // ColInstalle caption its name, status and install columns, and label169 titles
                // the database events status.
                label166.Text = "Windows services status";
                // Starting or restarting a Windows service needs administrator rights, so the
                // label warns the user before they press Start or Restart.
                label168.Text = "*** Admin rights are required to start and restart the windows service.";
                btnStart.Text = "Start";
                btnRestart.Text = "Restart";
                ColNom.HeaderText = "Name";
                ColActif.HeaderText = "Status";
                ColInstalle.HeaderText = "Install";
                label169.Text = "Mysql events status";
                tabESuccursale.Text = "eCommerce";
                chkECueilletteNA.Text = "Pickups do not apply to this branch";
                chkELivraisonNA.Text = "Deliveries do not apply to this branch";
                // lblInventairePrixVente captions the default markup rate, and label172 explains
                // that this rate applies only when the product category sets none.
                lblInventairePrixVente.Text = "Default markup rate on net cost";
                label172.Text = "* If nothing is indicated in the category this parameter will be taken into account";
                label179.Text = "Online store url";
                label192.Text = "Banner activation key";
                label190.Text = "History of updates";
                ColNumero.HeaderText = "Number";
                ColFichier.HeaderText = "File";
                chkIdentificationLivraisons.Text = "Mandatory to identify yourself when processing installation / delivery slips";
                label193.Text = "Preparation slips processing";
                chkImpMarquePrivee.Text = "Print products private brand";
                btnForcerUpdate.Text = "Synchronize pending updates";
                // These labels follow the resource-based sequence labels at the top, with English
                // literals instead of resources: merchandise return, customer merchandise return
                // and main warehouse for purchase receipts.
                lblBonDeRequisitionSociete.Text = "Merchandise return";
                lblBonRetourClient.Text = "Customer merchandise return";
                lblEntrepotPrincipalInventaire.Text = "Main warehouse for merchandise purchase receipts";
                chkBloquerTransfertMauvaisePeriode.Text = "Do not allow transfer to general ledger if transaction dates do not match the selected accounting period";
                chkDrataRa.Text = "Selling DrataRa painting?";
                label195.Text = "OSR Number";
                label196.Text = "(OSR) Rep.";
                // lblCodeProduitEnsemble and lblCodeProduitRetour both read "Product code". Each
                // one is told apart only by the longer description label set beside it.
                lblCodeAjustementDescription.Text = "Adjustment code on the selling price of set of products";
                lblCodeProduitEnsemble.Text = "Product code";
                lblCodeProduitRetour.Text = "Product code";
                lblCodeRetourDescription.Text = "Adjustment code on the cost of returned products without crediting the customer (Merchandise returns)";
                chkAfficherCodeRetourTransactions.Text = "Display the adjustment code in your P.A.";
                chkCouleurCategorieHoraire.Text = "Display the color of the schedule categories in the weekly schedule instead of the status color";
                // The three "apply to all users" buttons go with the notes saying that printers,
                // directories and applications are configured per user. The captions state the
                // scope, and the buttons' actions are defined elsewhere.
                btnApplyPrintersAllUsers.Text = "Apply the above printers configuration to all users";
                lblUsagerConfiguration.Text = "Please note that the printers must be configured by user";
                lblEnvironnementConfiguration.Text = "Please note that directories and applications must be configured per user";
                lblCourrielPersoConfiguration.Text = "The following custom emails must be configured per user";
                lblCourrielPersoConfiguration2.Text = "The following custom email is configured for all users";
                btnApplyDirectoriesAllUsers.Text = "Apply the directory configuration to all users";
                btnApplyApplicationsAllUsers.Text = "Apply the application configuration to all users";
                label204.Text = "API Password";
                chkListePrixMode.Text = "Use price lists with windows directory";
                // These captions belong to the companies tab: the company list header, the license
                // and company counts (label199, label198, label197) and the current and authorized
                // storage size labels.
                ColCompagnies.HeaderText = "Companies";
                label201.Text = "For additional licenses or companies, please contact the sales department";
                btnAjouterCompagnie.Text = "Add a company";
                label199.Text = "Number of active licenses";
                label198.Text = "Number of authorized companies";
                label197.Text = "Number of active companies";
                lblTailleStockageActuel.Text = "Current storage size";
                lblTailleStockageAutorise.Text = "Authorized storage size";
                tabCompagnies.Text = "Companies";
                label62.Text = "Product code used for freight charges";
                btnAjouterCompagnie.Text = "Add a company";
                label201.Text = "For additional licenses or companies, please contact the sales department";
                ColCompagnies.HeaderText = "Companies";
                label103.Text = "By disabling this setting, merchandise returns will not be refused if the delivery slip status is not \"Shipped\".";
                label102.Text = "By disabling this setting, you are no longer obliged to link a delivery to the schedule. However, the follow-up of delivery slips by the shipping dashboard is still functional.";
                // Windows Forms treats a single "&" as a mnemonic marker, so "&&" is needed to
                // display one ampersand.
                btnTrouverLatitudeLongitude.Text = "Find latitude && longitude";
                // These are the delivery setup captions. The "&&" rule explained above applies to
                // any caption here that needs an ampersand.
                btnConfigurerMesLivraisons.Text = "Configure my deliveries";
                chkGrouperProduitsBL.Text = "Group identical products";
                lblCodeUtiliseTransport.Text = "Product code used for freight charges";
                label213.Text = "Product code";
                label103.Text = "By disabling this setting, merchandise returns will not be refused if the delivery slip status is not \"Shipped\".";
                label102.Text = "By disabling this setting, you are no longer obliged to link a delivery to the schedule. However, the follow-up of delivery slips by the shipping dashboard is still functional.";
                label62.Text = "Existing terminals";
                // The terminal grid shows name, branch and terminal ID.
                // btnConfigurerTerminalDePaiement, captioned further down, adds a new entry.
                colNomTerminal.HeaderText = "Name";
                colSuccursaleTerminal.HeaderText = "Branch";
                colTerminalID.HeaderText = "Terminal ID";
                tabInventaireSuccursale.Text = "Inventory";
                label211.Text = "Please exclude categories you do not wish to display the inventory in the current branch (Applicable in the POS only)";
                // The two radio captions spell out the available quantity formulas the user picks
                // between. With 10 on hand, 5 on order and 3 reserved, the first reads 10 + 5 − 3
                // = 12 and the second 10 − 3 = 7.
                lblCalculQteDisponible.Text = "Calculation of the available quantity";
                rdnCalculDisponibleAvecEnCommande.Text = "On hand + On order - Reserved";
                rdnCalculDisponibleSansEnCommande.Text = "On hand - Reserved";
                label216.Text = "Variation / Conversion Account";
                chkCommandeClientObligatoire.Text = "Mandatory customer order number";
                lblEasyPostKey.Text = "API key";
                lblEntentePrixCourrielPerso.Text = "Customer price agreement";
                // There are two online stores, each with a URL, an API password and Bilingual,
                // French or English language radios. The second store's controls carry a 2 suffix,
                // which is the only way to tell them apart.
                label214.Text = "First online store";
                label215.Text = "Language";
                rdnBoutiqueLangueBilingue.Text = "Bilingual";
                rdnBoutiqueLangueFrancais.Text = "French";
                rdnBoutiqueLangueAnglais.Text = "English";
                label221.Text = "Second online store";
                label223.Text = "Online store url";
                label222.Text = "API Password";
                label219.Text = "Language";
                rdnBoutiqueLangueBilingue2.Text = "Bilingual";
                rdnBoutiqueLaangueFrancais2.Text = "French";
                rdnBoutiqueLangueAnglais2.Text = "English";
                chkObligerValidationPrixDetail.Text = "Force the seller to validate the retail price of a product that is not in stock";
                // The email options are grouped by delivery type: local delivery, delivery by a
                // carrier and pickups. Each group has its own check boxes, whose captions end with
                // the moment the email is sent.
                lblLivraisonLocale.Text = "Emails - Local delivery";
                lblLivraisonExterne.Text = "Emails - Delivery by a carrier (Ex. Canada Post)";
                lblCueillette.Text = "Emails - Pickups (Sent only by Rensatix)";
                chkGestionCourrielParBoutique.Text = "Use predefined email templates in Shopify when applicable. Please ensure that your predefined email templates are all set up in Shopify.";
                chkLocaleCourrielPlanifie.Text = "Send email when the order is scheduled (By Rensatix only - preparation slip issued)";
                chkLocaleCourrielExpedie.Text = "Send email when the order is shipped";
                chkLocaleCourrielLivre.Text = "Send email when the order is delivered";
                chkExterneCourrielRamasse.Text = "Send email when the order is picked up by carrier (By Shopify only - Shipping confirmation)";
                chkExterneCourrielExpedie.Text = "Send email when the order is shipped";
                chkExterneCourrielLivre.Text = "Send email when the order is delivered";
                chkCueilletteCourrielPret.Text = "Send email when the order is ready to be picked up";
                chkCueilletteCourrielCueillie.Text = "Send email when the order is picked up";
                lblFormatEtiquette.Text = "Shipping label size";
                lblVendeurDefautInfo.Text = "If the default salesperson is not selected, the salesperson will be that of the connected user processing the online order.";
                lblInfoListePrix.Text = "Please keep this setting unchecked if you are a Cloud customer. This parameter is useful if you are using the Rensatix solution on a server.";
                chkExclureUniteVenteEtCharacteristique.Text = "Exclude selling unit when syncing the product description in Shopify";
                label176.Text = "GL account receivable";
                labelEscEnLigne.Text = "Sales Discount Code";
                // This is a second email account, used for notifications to merchants. Its
                // test-send row mirrors the first one (address, "Send to", "Send"), but it uses
                // the lbl and btn…02 controls instead of label88, label89 and
                // btnEnvoyerCourrielTest.
                lblMsgCourrielRegroupement.Text = "Email used for sending automatic notification to merchants";
                lblCourrielRegroupement.Text = "Email";
                lblPasswordCourrielRegroupement.Text = "Password";
                // This label uses typographic quotes around Test, while the similar label for the
                // other e-mail setup uses plain escaped quotes.
                lblEnvoyerCourrielTestRegroupement.Text = "Send a “Test” email";
                lblEnvoyerARegroupementTest.Text = "Send to";
                btnEnvoyerCourrielTest02.Text = "Send";
                lblSelectionnerAppMessagerie.Text = "Select the messaging application used on this computer";
                lblMsgInfoCourriel.Text = "* Sending email via Rensatix only works with \"Desktop\" type applications. Web applications do not work. The three email applications that work with Rensatix are Outlook, Thunderbird, and eM Client.";
                lblConfigurationCourrielManuelle.Text = "Manual Configuration";
                lblSiteWebSuccursale.Text = "Website";
                lblMsgCodeUtiliser.Text = "* You cannot modify the product code of the three options above. However, you can change the product category from the product record or change the product category's revenue ledger account from the product category settings.";
                // The division form repeats the company and branch address captions, with its own
                // phone grid headers. In this grid the extension header is shortened to "Ext.".
                lblDivisionExistantes.Text = "Existing Divisions";
                ColNomDivision.HeaderText = "Name";
                lblNomDivision.Text = "Name";
                lblAdresseDivision.Text = "Address";
                lblVilleDivision.Text = "City";
                lblPaysDivision.Text = "Country";
                lblProvinceDivision.Text = "Province / State";
                lblCodePostal.Text = "Zip Code";
                lblCourrielDivision.Text = "Email";
                lblSiteWebDivision.Text = "Web Site";
                lblTelephoneDivision.Text = "Phones";
                // lblInfoLogoDivision and label237 give the same ideal logo size, 200 by 100
                // pixels (width by height). The numbers are part of the caption text only; nothing
                // here checks an image.
                lblInfoLogoDivision.Text = "Ideal size of the logo: 200 pixels x 100 pixels (width x height)";
                btnEnregistrerDivision.Text = "Save Division";
                btnSelectionnerLogoDivision.Text = "Upload a logo";
                colNumeroTelephoneDivision.HeaderText = "Number";
                colPosteTelephoneDivision.HeaderText = "Ext.";
                lblAppliquerInfoSocietePourDivision.Text = "Apply company info";
                chkImprimerDivisionSurDocument.Text = "Show division name when printed";
                chkEstEntrepot.Text = "Is a warehouse";
                lblEmplacementLivraison.Text = "Delivery shipping location";
                lblEmplacementInstallation.Text = "Installation shipping location";
                lblEmplacementCueillette.Text = "Pick-up location";
                tabParametreDefaut.Text = "Default parameters";
                btnConfigurerZoneLivraisonRegroupement.Text = "Configure delivery zones";
                // This cost import choice has three radio buttons: average cost, last price paid,
                // or leave the choice to the user. label225 further down captions a related
                // setting with nearly the same wording, adding "in inventory".
                label133.Text = "Cost of products imported into purchase agreements and cash sales";
                rdnImporterCoutMoyen.Text = "Import the average cost";
                rdnImporterDernierCoutPayer.Text = "Import the last price paid";
                rdnLaisserLeChoixAUsager.Text = "Leave the choice to the user";
                // The credit verification radios give three mutually worded choices: new purchase
                // agreements only, new preparation slips only, or both. chkCalculCreditInclureBV
                // separately captions whether purchase agreement balances count in the available
                // credit.
                label228.Text = "Line of credit";
                label227.Text = "Available credit verification";
                rdnVerifCreditNouveauBv.Text = "When making new purchase agreements";
                rdnVerifCreditPreparation.Text = "When making new preparation slips";
                rdnVerifCreditBVetPreparation.Text = "When making new purchase agreements and preparation slips";
                label226.Text = "Available credit calculation";
                chkCalculCreditInclureBV.Text = "Take into account the balance of purchase agreements";
                chkTermePmtCreditFourn.Text = "Apply the payment term to supplier credits";
                label165.Text = "Sales Discount Code";
                label180.Text = "Taxable code";
                label181.Text = "Tax free code";
                label182.Text = "Please select the locations that serve this point of sale";
                ColEntrepot.HeaderText = "Location";
                tabCommandeEnLigne2.Text = "eCommerce (next ...)";
                // These are the modern authentication captions for the email setup. label186,
                // label185 and label184 caption the application registration fields, and the
                // numbered radio buttons 1 to 3 give the order of the setup steps: host, default
                // email, then a test.
                chkAuthentificationModerne.Text = "Modern authentication (Office accounts only)";
                label230.Text = "SMTP host configuration";
                label231.Text = "Default email";
                label186.Text = "Application (client) ID";
                label185.Text = "Directory (tenant) ID";
                label184.Text = "Client secret key";
                chkUtiliserCourrielUsager.Text = "Use my user's email address";
                rdnHoteSmtp.Text = "1. Smtp host configuration";
                rdnCourrielDefaut.Text = "2. Default email";
                rdnCourrielTest.Text = "3. Send a test email";
                linkDocModernAuth.Text = "Application registration documentation";
                // This caption only informs the user of the limit. Nothing in this method enforces
                // the length.
                label234.Text = "15 characters max";
                lblCard.Text = "Card";
                lblValeurCertificat.Text = "Default gift card value";
                ColCartePaiement.HeaderText = "Card";
                tabPaiement.Text = "Payment";
                label225.Text = "Cost of products in inventory imported into purchase agreements and cash sales";
                // Eight "Sent by" labels are set here. Only the fourth names the online store
                // platform, which matches the fourth of the eight email check boxes above, the
                // only one whose caption says the email is sent by the platform.
                label235.Text = "Automatically send follow-up emails to customers";
                lblEnvoyerPar1.Text = "Sent by Rensatix";
                lblEnvoyerPar2.Text = "Sent by Rensatix";
                lblEnvoyerPar3.Text = "Sent by Rensatix";
                lblEnvoyerPar4.Text = "Sent by Shopify";
                lblEnvoyerPar5.Text = "Sent by Rensatix";
                lblEnvoyerPar6.Text = "Sent by Rensatix";
                lblEnvoyerPar7.Text = "Sent by Rensatix";
                lblEnvoyerPar8.Text = "Sent by Rensatix";
                btnExporterHistoriqueCie.Text = "Export company history";
                label229.Text = "* Export to PDF the history of the last ten years. Includes purchase agreement, customer invoice and credit, supplier invoice and credit, accounting entry and financial report.";
                // The three SKU synchronization captions describe alternatives (product code only,
                // stock number only, or both), even though they are check boxes rather than radio
                // buttons.
                label236.Text = "Shopify SKU synchronization";
                chkSyncCodeProduitSeulement.Text = "Synchronize only the product code";
                chkSyncNumeroStockSeulement.Text = "Synchronize only the stock number";
                chkSyncCodeEtStock.Text = "Synchronize product code and stock number";
                label238.Text = "Contractual holdback";
                // The service request template gets the same (New)/(Edit)/(Delete) captions as the
                // other templates, here assigned in reverse order. The order of assignment has no
                // effect on the result.
                lblDemandeService.Text = "Service request";
                lblSupprimerDemandeService.Text = "(Delete)";
                lblModifierDemandeService.Text = "(Edit)";
                lblNouveauDemandeService.Text = "(New)";
                btnConsentementPartageSolvaria.Text = "Consent - Sharing data with head office";
                // This note refers to the default application for the MAILTO protocol.
                // lblDefaultAppDocumentation and lblOuvrirDefaultAppWindow, set next, caption the
                // documentation link and the Verify action that follow it.
                lblOutlookIntegrerMsg01.Text = "* Make sure your default email application, for the MAILTO protocol, is Outlook (new) ->";
                lblDefaultAppDocumentation.Text = "* Microsoft Documentation";
                lblOuvrirDefaultAppWindow.Text = "Verify";
                // This caption comes from the same conversion used for the e-mail platform value.
                // The button then shows the platform name the rest of the program uses, rather
                // than a separate literal.
                btnOutlookIntegrer.Text = Entites.Parametre.PlateformeCourrielToString(Entites.Parametre.PlatformeCourriel.outlookIntegrer);
                label237.Text = "* Ideal size: 200 pixels x 100 pixels (width x height)";
                chkImprimerTransacDoubleInterligne.Text = "Print double-spaced by default";
                btnCalculerLatence.Text = "Calculate latency";
                btnConfigurerTerminalDePaiement.Text = "Set up a new payment terminal";
                btnRequestActivationKey.Text = "Send an activation key request";
                btnExclureFournisseur.Text = "Exclude suppliers from synchronization";
                btnChampsASynchroniser.Text = "Manage synchronized information by category";
                chkExpedieSiPreparer.Text = "It is mandatory to prepare products before shipping. Products not prepared cannot be shipped";
                // The four fee labels (administration, insurance, caution, contingency) each pair
                // with one of the four "Product code" labels set a few lines later, in the same
                // order.
                lblFraisAdministration.Text = "Code used for administration fees";
                lblFraisAssurance.Text = "Code used for insurance fees";
                lblFraisCaution.Text = "Code used for caution fees";
                lblFraisContingences.Text = "Code used for contingency fees";
                // The TPL captions cover the set code used in transactions, the API URL, the
                // username and the password. lblCodeEnsembleRechercheTPL is captioned separately
                // as "Set code".
                lblCodeEnsembleTPL.Text = "Code of the set of the items used in transactions";
                lblUrlTPL.Text = "Api's URL";
                lblIdentifiantTPL.Text = "Username";
                lblPasswordTPL.Text = "Password";
                lblCodeProduitAdministration.Text = "Product code";
                lblCodeProduitAssurance.Text = "Product code";
                lblCodeProduitCaution.Text = "Product code";
                lblCodeProduitContingence.Text = "Product code";
                lblCodeEnsembleRechercheTPL.Text = "Set code";
                // This is the last English caption. Any caption added below this line inside the
                // branch is set only in English, and the French designer text applies otherwise.
                lblCustomTemplateTransaction.Text = "Custom printing of transactions (quotation, purchase agreement and invoice)";
            }
            else
            {
                // This is the only French caption changed at run time. Without stock tracking,
                // slips marked « Émis » are also completed automatically, so the wording lists
                // them. When stock is tracked, the designer's French text is left as is, matching
                // the English "Ready to ship"-only wording.
                if (RENSATIX.Entites.Singleton.GetInstance.NonGestionInventaire)
                    chkStatutExpLorsqueDossierFacture.Text = "Enregistrer automatiquement le statut « Complété » aux bons de préparation « Émis » ou « Prêt à partir » lorsque le dossier est transféré en facture";
            }
        }
        #endregion
    }
}
