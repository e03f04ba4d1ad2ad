/*
 * Applies English text to the customer form's controls and sets up the DevExpress activity-editing
 * controls. ChargerTraduction and ChargementControlDevexpress both branch on Langue.IsAnglais().
 * When it is false, the first leaves every control's designer text as it is, and the second adds
 * only French supertip titles. ChargementControlDevexpress also has work that runs in either
 * language. It fills the status, follow-up category and reminder lists, hooks the placeholder
 * handler on txtMessageNote, and disables the activity editors, enabling ribbonPageGroup1 only
 * when clientEnCours is already set. Each call to ChargementControlDevexpress appends list items,
 * supertip titles and event subscriptions, so calling it again on the same form adds duplicates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using DevExpress.Printing.Native;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using Microsoft.Web.WebView2.Core;
using Dapper;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        #region Langue

        /// <summary>
        /// Sets only property values, so calling it more than once gives the same screen. Most tab
        /// pages are cast to System.Windows.Forms.Control before Text is set, so the assignment
        /// goes through Control.Text rather than any Text member the tab type declares itself. Menu
        /// items are cast to QMenuItem to reach Title.
        /// </summary>
        private void ChargerTraduction()
        {
            // With any language other than English, nothing in this method runs and the French
            // designer strings stay on screen.
            if (Langue.IsAnglais())
            {

                                                                                                                //frmClient
                this.Text = "Customer record";
                // The billing flag column uses the same string for its header and its hover
                // tooltip.
                ColFact.HeaderText = "Show on billing";
                ColFact.ToolTipText = "Show on billing";
                ColDelete.HeaderText = "Delete";
                                                                                                                //qitmQuitter
                ((QMenuItem)qitmQuitter).Title = "Close";
                                                                                                                //qitmViderEcran
                ((QMenuItem)qitmViderEcran).Title = "Empty screen";
                                                                                                                //qitmEnregistrer
                ((QMenuItem)qitmEnregistrer).Title = "Save";
                                                                                                                //qitmSupprimer
                ((QMenuItem)qitmSupprimer).Title = "Delete";
                                                                                                                //qitmChangerCode
                ((QMenuItem)qitmChangerCode).Title = "Change number";
                                                                                                                //tipForward
                tipForward.ToolTipTitle = "Forward";

                                                                                                                //tipReply
                tipReply.ToolTipTitle = "Reply";

                                                                                                                //tipReplyAll
                tipReplyAll.ToolTipTitle = "Reply all";

                                                                                                                //tabClient
                label1.Text = "Number";
                // The label numbers do not follow screen order (label13 and label14 sit between
                // label9 and label10), so match labels to fields by variable name, not by number.
                label2.Text = "Name";
                label3.Text = "First name";
                label4.Text = "Address";
                label5.Text = "City";
                label6.Text = "Country";
                label7.Text = "Province / State";
                label8.Text = "Zip code";
                label9.Text = "Sort key";
                label13.Text = "Email";
                label14.Text = "Website";
                label10.Text = "Customer type";
                label11.Text = "Language";
                label12.Text = "Sale type";

                // The phone grid's column headers reuse "Number" and "Extension" next to the
                // label15 caption.
                label15.Text = "Phones";
                ColNumeroPhone.HeaderText = "Number";
                ColPostePhone.HeaderText = "Extension";
                chkActif.Text = "Active";

                //tabFacturation
                ((System.Windows.Forms.Control)tabFacturation).Text = "Billing";
                                                                                                                //tabExemption
                ((System.Windows.Forms.Control)tabExemption).Text = "Tax Exemption";
                                                                                                                //tabMarchands
                ((System.Windows.Forms.Control)tabMarchands).Text = "Merchant";
                // Labels on the billing side. label95 qualifies chkCompteACharge, so its wording
                // has to stay consistent with that checkbox's text.
                label21.Text = "Tax group";
                label20.Text = "Payment term";
                label22.Text = "Receivable";
                label24.Text = "Salesperson";
                label26.Text = "Billed to";
                chkCompteACharge.Text = "Is an open account";
                label95.Text = "(Open accounts only)";
                chkAppliquerRabaisClient.Text = "Apply customer discounts to billing";
                label27.Text = "Credit";
                label25.Text = "Credit limit";

                //panelContactClient
                lblNouveauContact.Text = "New contact";
                // The contact entry labels and the ColNom to ColType grid headers below describe
                // the same five fields. Keep the two groups in step when a field changes.
                label38.Text = "Name";
                label41.Text = "Phone";
                label42.Text = "Ext.";
                label43.Text = "Email";
                label44.Text = "Department";
                btnEnregistrerContact.Text = "Save this contact";
                label45.Text = "Existing contacts";
                ColNom.HeaderText = "Name";
                ColTelephone.HeaderText = "Phone";
                ColPoste.HeaderText = "Extension";
                ColCourriel.HeaderText = "Email";
                ColType.HeaderText = "Department";

                //panelTaxeExemption
                label28.Text = "Tax";
                // The exemption entry labels and the grid headers that follow label the same data,
                // plus rate and currency columns that appear only in the grid.
                label29.Text = "Exemption number";
                btnEnregistrerExemption.Text = "Save exemption";
                ColTaxe.HeaderText = "Tax";
                ColTaux.HeaderText = "Rate";
                ColDevise.HeaderText = "Currency";
                ColNumeroExemption.HeaderText = "Exemption number";

                //tabEmails
                chkDesactiverCourriel.Text = "Disable automatic emails";

                //tabGarantie
                label32.Text = "Contractual holdback";

                //tabNote
                label33.Text = "Reference";
                ((System.Windows.Forms.Control)tabNote).Text = "Add note";

                //tabTransport
                ((System.Windows.Forms.Control)tabTransport).Text = "Transport agreement";
                // Labels on the transport agreement entry area. The ColTransporteur to
                // ColFraisTransport headers near the end of the method use matching words for the
                // same fields.
                label63.Text = "Carrier";
                label64.Text = "Agreement";
                label65.Text = "Payment method";
                label66.Text = "Charges";
                label73.Text = "Billing";
                rdnCentraliser.Text = "Central";
                rdnDirecte.Text = "Direct";

                //tabSuivis
                chkDesactiverSuivis.Text = "Disable automatic follow-ups";
                // Sorting and recipient labels for the follow-up list on the tab whose checkbox
                // was just set.
                label47.Text = "Sorting";
                label49.Text = "To";

                //panelAbonnements
                labelProvenance.Text = "Origin";

                //panelExpedition
                rdnImprimerCodeProduit.Text = "Print product codes";
                // This pair of radio buttons offers two opposite choices, so the captions are
                // written as a positive and a negative.
                rdnNePasImprimerCodeProduit.Text = "Do not print product codes";

                //panelDateClient
                label48.Text = "Customer since";

                //tabAffaire
                ((System.Windows.Forms.Control)tabHistoriqueCourriels).Text = "Emails history";
                ((System.Windows.Forms.Control)tabNote).Text = "Add an activity";
                ((System.Windows.Forms.Control)tabRappels).Text = "Reminders";
                ((System.Windows.Forms.Control)tabAppelsService).Text = "Service call";
                ((System.Windows.Forms.Control)tabTransactionsAct).Text = "Customer activities";
                ((System.Windows.Forms.Control)tabTransactionEnCours).Text = "Transactions in progress";
                // tabNote was given "Add note" under the tabNote section and then "Add an
                // activity" just above. The later assignment is the text that ends up displayed.
                label35.Text = "Status";
                label36.Text = "Creation date: ";
                label46.Text = "From";

                //Avec DataGridView
                ColReferenceTransac.HeaderText = "Ref.";
                // Column headers for the activity and transaction grids. The Transac-suffixed
                // columns belong to one grid, and the Rappel, AS and ASE columns belong to the
                // reminder and service call grids.
                ColDateTransac.HeaderText = "Transaction date";
                ColFacture.HeaderText = "Billing";
                ColVendeur.HeaderText = "Sale representative";
                ColTypeTransac.HeaderText = "Transaction type";
                ColLivreA.HeaderText = "Delivered to";
                ColDetailsTransac.HeaderText = "Details";
                ColCategorieTransac.HeaderText = "Category";
                ColStatutTransac.HeaderText = "Status";
                ColDateModifTransac.HeaderText = "Modification date";
                ColDateRappelTransac.HeaderText = "Activity date";
                ColReference.HeaderText = "Ref.";
                ColDateRappel.HeaderText = "Reminder date";
                ColRappel.HeaderText = "Reminder";
                ColDestinataireRappel.HeaderText = "User";
                chkDesactiverSuivis.Text = "Disable automatic follow-ups";
                ColNumeroAS.HeaderText = "Number";
                ColStatutAS.HeaderText = "Status";
                ColReferenceASE.HeaderText = "Ref.";
                ColFournisseur.HeaderText = "Service provider";
                ColRepresentant.HeaderText = "Representative";
                ColDateSuivi.HeaderText = "Follow-up date";
                ColDateAS.HeaderText = "Opening date";
                // lblAfficherLes and lblDerniersMois are two separate labels that together read
                // "Display last ... month(s)".
                lblAfficherLes.Text = "Display last";
                lblDerniersMois.Text = "month(s)";
                // Captions for the four radio buttons: quotation, purchase agreement, billing and
                // all.
                rbSoumission.Text = "Quotation";
                rbBonVente.Text = "Purchase agreement";
                rbFacture.Text = "Billing";
                rbTous.Text = "All";

                //panelAjouterNote
                label54.Text = "Title";
                // chkAffNoteFacturation gets the same caption that ChargementControlDevexpress
                // gives the ribbon checkbox chkAfficherFacturation.
                chkAffNoteFacturation.Text = "Must show at billing / payment";
                btnAjouterPieceJointe.Text = "Add attachment";
                btnEnregistrerNote.Text = "Save note";

                //lblNotesActivite
                label53.Text = "Existing notes and attachments";

                //lblNouvelleNote
                lblNouvelleNote.Text = "New note";

                //ColTitreNote
                ColTitreNote.HeaderText = "Title or file name";
                // The note grid holds both notes and attachments, so each header names both
                // meanings of its column.
                ColCorpsNote.HeaderText = "Note or file path";
                ColDateFacture.HeaderText = "Invoice date";

                //panelAcomba
                clientAcomba.Text = "Acomba merchant";

                //panelRensatix
                clientRensatix.Text = "This customer receives synchronization of the banner's products.";

                //DockPanels
                label59.Text = "Activation key";
                // label59 and label60 hold the activation key and licence number captions for the
                // dock panels.
                label60.Text = "License number";

                //panelSynchronisationProduitClient
                label61.Text = "Enable synchronization";
                                                                                                                //qitmConsulterEtatDeCompte
                ((QMenuItem)qitmConsulterEtatDeCompte).Title = "Consult Account Statement";

                //AutresControls
                label194.Text = "DOS number";
                // This sets the Text of the filter box itself, so the search phrase starts out as
                // the box's content, not as a separate hint.
                txtFiltrerSuivis.Text = "Search by keywords";
                label62.Text = "Buying group / territory";

                //panelLivraisonCueillette
                rdnLivraison.Text = "Delivery";
                rdnCueillette.Text = "Pickup";

                //grpAvertissementFraisTransport
                label67.Text = "* Warning, no transport freight code configured";

                //grpAlerteCodeTransport
                label68.Text = "You do not have any transport freight code configured in system settings. It will be impossible to charge the transport freight to customers according to the transport agreement established. Please set up your transport freight code.";
                // lblConfigurerFraisTransport gets action wording, and label70 gives the settings
                // path that goes with the warning in label68.
                lblConfigurerFraisTransport.Text = "Configure transport freight code";
                label70.Text = "((system settings -> Billing (more ...) tab) ";

                //panelEnvoiReleveCompte
                label72.Text = "Channel for sending account statement";
                // Three channel choices for sending account statements: email, fax and mail.
                rdnEnvoieCourriel.Text = "By email";
                rdnEnvoieFax.Text = "By fax";
                rdnEnvoiePoste.Text = "By mail";

                //pnlNomDansSynchro (label69 et label71)
                label69.Text = "Merchant account";
                // Captions for the merchant and carrier account names used in synchronization.
                label71.Text = "Carrier account";

                label50.Text = "When printing a transaction";

                //e-commerce
                label74.Text = "eCommerce";
                // label77, label78 and label79 show the same example slug three ways: on its own,
                // as a path, and as a full shop address. If the example changes, all three need to
                // be edited together.
                label75.Text = "Name of the merchant's personalized page";
                label76.Text = "Example";
                label77.Text = "merchant-url";
                label78.Text = "/merchant-url";
                label79.Text = "https://store.com/merchant-url";

                //panelAdresseExpedition
                ((System.Windows.Forms.Control)tabAdresseExpedition).Text = "Shipping Address";
                // The shipping address labels and the two grid headers after them cover the same
                // address and default-flag fields.
                lblAdresseExpedtion.Text = "Address";
                lblVilleExpedition.Text = "City";
                lblCodePostalExpedition.Text = "Zip Code";
                lblPaysExpedition.Text = "Country";
                lblProvinceExpedition.Text = "Province / State";
                chkAdresseExpeditionDefaut.Text = "Always use this address";
                btnEnregistrerAdresseExpedition.Text = "Save this address";
                lblAdrExistanteExpedition.Text = "Existing Shipping Addresses";
                ColAdresseExpedition.HeaderText = "Address";
                ColDefautExpedition.HeaderText = "Always use this address";
                lblNouvelleAdrExpedition.Text = "New Shipping Address";

                // label80 names the merchant display name used on Shopify.
                label80.Text = "Merchant name displayed on Shopify";

                //panelEntenteDePrix
                ((System.Windows.Forms.Control)tabEntenteDePrix).Text = "Price Agreement";
                ((System.Windows.Forms.Control)btnNouvelleEntente).Text = "New Agreement";
                // Headers for the price agreement grid. The button above is cast to Control the
                // same way the tab pages are.
                ColEntenteDePrix.HeaderText = "Agreement";
                ColDateEntenteDePrix.HeaderText = "Agreement Date";
                ColValideJusquauEntenteDePrix.HeaderText = "Valid Until";

                //panelCatalogueProduit
                //tabCatalogueProduit
                ((System.Windows.Forms.Control)tabCatalogueProduit).Text = "Product catalog";

                // Activation key captions for the product catalog tab. The long information texts
                // are set here in full, so wrapping depends on the size of each label.
                lblCleActivation.Text = "Activation key";
                lblCleNonActive.Text = "This key has not yet been activated by the customer";
                lblInfoCleActivation.Text = "Please provide the key below to the current customer to give them access to your product catalog and orders synchronization in your system";
                lblInfoRepresentant.Text = "To take advantage of this feature or obtain more information, please contact the sales department";
                lblCatalogueCategories.Text = "Please check product categories that will not be visible to this customer in your product catalog";
                // Two different buttons carry the same "Send the key by email" caption in their
                // two contexts.
                btnSendKeyEmail.Text = "Send key automatically";
                btnSendKeyEmailByApp.Text = "Send the key by email";
                btnSendKeyEmailByAppRegroupement.Text = "Send the key by email";

                //panelEntenteReferencement
                ((System.Windows.Forms.Control)tabEntenteReferencement).Text = "Referral and rebate agreement";
                // Date captions for the referral and rebate agreement.
                label82.Text = "Effective date";
                label81.Text = "Valid until";
                chkRistourneFacture.Text = "This customer receives rebates on his own invoices";

                //tabEntenteParProduit
                ((System.Windows.Forms.Control)tabEntenteParProduit).Text = "Exception by product";
                                                                                                                        //tabEntenteParCategorie
                ((System.Windows.Forms.Control)tabEntenteParCategorie).Text = "Exception by category";
                // label84 and label85 repeat the captions of the product and category exception
                // tabs as headings inside them.
                label84.Text = "Exception by product";

                // This sets CueText rather than Text, so the string is not put into the filter's
                // value.
                txtProduitFiltre.CueText = "Filter product(s)";
                ((QMenuItem)qitmAjouterProduit).Title = "Add product(s)";
                ((QMenuItem)qToolItem1).Title = "Selected product(s)";

                ColProduit.HeaderText = "Product";
                ColCategorieProduit.HeaderText = "Category";
                ColPrixRegulier.HeaderText = "Regular price";

                // Title is assigned with no cast because the declared type of these items already
                // exposes it.
                qitmEnregistrerRistourneProduit.Title = "Save a rebate (%) for the customer";
                qitmRetirerProduitsEntente.Title = "Remove from agreement";

                label85.Text = "Exception by category";

                ((QMenuItem)qitmAjouterCategorie).Title = "Add category(-ies)";
                ((QMenuItem)qToolItem4).Title = "Selected category(-ies)";

                qitmEnregistrerRistourneCategorie.Title = "Save a rebate (%) for the customer";
                qitmRetirerEntenteCategorie.Title = "Remove from agreement";

                ColCodeCategorie.HeaderText = "Category";
                ColCout.HeaderText = "Cost";

                // Customer and referrer rebate headers are set separately for the product grid and
                // the category grid.
                ColRistourne.HeaderText = "Customer (rebate %)";
                ColRistourneCategorie.HeaderText = "Customer (rebate %)";
                ColReferencement.HeaderText = "Referrer (rebate %)";
                ColReferencementCategorie.HeaderText = "Referrer (rebate %)";
                // A chained assignment yields the assigned value, so both tooltips receive the
                // same string.
                ColRistourneCategorie.ToolTipText = ColRistourne.ToolTipText =
                    "Percentage of rebate to the customer on the invoice total";
                ColReferencementCategorie.ToolTipText = ColReferencement.ToolTipText =
                    "Percentage of rebate to the referrer on the invoice total";

                // The two "save referrer rebate" menu items mirror the customer rebate items above
                // and take the same caption.
                qitmEnregistrerReferencementCategorie.Title = "Save a rebate (%) for the referrer";
                qitmEnregistrerReferencementProduit.Title = "Save a rebate (%) for the referrer";

                label87.Text = "Percentage of rebate to the referrer on the invoice total";
                label93.Text = "Percentage of rebate to the customer on the invoice total";

                // label94 explains the red colouring of categories that have product-level
                // exceptions.
                label94.Text = "* Categories in red contain exception by product";

                lblChangementBanniere.Text = "Buying group / territory change";

                ((System.Windows.Forms.Control)btnExclureFournisseur).Text = "Exclude suppliers from synchronization";

                ((System.Windows.Forms.Control)btnDemarrerUneNouvelleMAJ).Text = "New products update";

                // Headers for the transport agreement grid, matching the entry labels set under
                // tabTransport.
                ColTransporteur.HeaderText = "Carrier";
                ColEntenteTransport.HeaderText = "Agreement";
                ColModePmt.HeaderText = "Payment method";
                ColFraisTransport.HeaderText = "Charges";
                ColEntenteTransportDefaut.HeaderText = "Default";
                lblNouvelleEntenteTransport.Text = "New agreement";
                btnEnregistrerEntenteTransport.Text = "Save agreement";
            }
        }

        /// <summary>
        /// Sets up the ribbon and bar items of the activity editor. Texts depend on the language,
        /// but the list filling, event hookup and disabling below run in both languages.
        /// </summary>
        private void ChargementControlDevexpress()
        {
            if (Langue.IsAnglais())
            {
                                                                                                                               //Ribbon principal
                progressPanel1.Caption = "Loading emails";
                progressPanel1.Description = "Please wait ...";
                // ribbonPageGroup2.Text is set again further down to "Reminder", and that later
                // value is the one that stays.
                ribbonPageGroup2.Text = "Remind";
                ribbonPageGroup3.Text = "More...";

                barUsagerDestination.Caption = "Intended for";
                barActiviteGenerales.Caption = "General activities";
                barTransaction.Caption = "Activity by transaction";
                dtpDateRappelSuivisNotes.Caption = "Activity date";
                barRappel.Caption = "Reminder";
                barRappelUsagers.Caption = "Remind users";
                btnAjouterRDV.Caption = "Create an appointment";
                qitmPieceJointeNotes.Caption = "Attachment";
                qtimEnvoyerCourriel.Caption = "Send an email";
                chkAfficherFacturation.Caption = "Must show at billing / payment";
                qitmEnregistrerSuivisNotes.Caption = "Save";
                ribbonPageGroup2.Text = "Reminder";
                barCategorieSuivi.Caption = "Follow-up";

                // Only this supertip is cleared before its title is added. The two supertips below
                // are appended to, so they keep whatever items the designer already gave them.
                chkAfficherFacturation.SuperTip.Items.Clear();
                chkAfficherFacturation.SuperTip.Items.AddTitle("Must show at billing / payment");
                barRappelUsagers.SuperTip.Items.AddTitle("Send a reminder to selected users on the current follow-up");
                barUsagerDestination.SuperTip.Items.AddTitle("The current follow-up is intended for the selected user, do not enter anything if the follow up is intended for you.");
            }
            else //C'est pas très beau mais Anglais était Français par défaut ajoutons du Français s'il a été modifié pour Anglais
            {
                // In French, only these two supertip titles are added. chkAfficherFacturation
                // keeps its designer supertip and the captions keep their designer text.
                barRappelUsagers.SuperTip.Items.AddTitle("Envoie un rappel aux usagers sélectionnés sur le suivi en cours");
                barUsagerDestination.SuperTip.Items.AddTitle("Le suivi en cours est destiné à l'usager sélectionné, ne rien saisir si le suivi vous ai destiné.");
            }
            // Hidden in both languages, so the loading panel appears only if other code shows it.
            progressPanel1.Visible = false;

            // The explicit cast turns a null EditValue into null, and it throws
            // InvalidCastException if EditValue holds an object that is not a Control.
            new EvenementControle(this)
                .ActiverEntree((System.Windows.Forms.Control)barRappelUsagers.EditValue);

            // Both message editors force uppercase input through their editor properties.
            txtMessageNote.Properties.CharacterCasing = CharacterCasing.Upper;
            txtMessageLead.Properties.CharacterCasing = CharacterCasing.Upper;

            //Statut
            var statutDisplayStrings = Client.Activite.GetStatutUpdateToString().OrderBy(i => i).ToArray();

            // Swap the positions of the first and second elements for a more
            // intuitive ordering in the Status dropdown
            var temp = statutDisplayStrings[0];
            // The swap needs at least two status strings, otherwise index 1 throws
            // IndexOutOfRangeException. For example, a sorted list X, Y, Z becomes Y, X, Z, and
            // only the first two entries trade places.
            statutDisplayStrings[0] = statutDisplayStrings[1];
            statutDisplayStrings[1] = temp;

            // AddRange appends to the existing strings, so the swapped order is kept after any
            // items the designer already defined.
            barStatut.Strings.AddRange(statutDisplayStrings);

            //Catégorie Suivi
            barCategorieSuivi.Strings.AddRange(Client.Activite.GetCategoriesSuiviTostring());
            //Rappelle
            foreach (RappelJours enumJours in Enum.GetValues(typeof(RappelJours)))
            {
                // Enum.GetValues returns the values in ascending order of their underlying
                // numbers, so the combo lists reminders in that order, each one formatted by
                // RappelToString.
                repositoryItemComboBox6.Items.Add(RappelToString(enumJours));
            }

            // The status caption starts as the text for the arecontacter status, and it does not
            // depend on the selection made in barStatut.
            barStatut.Caption = Client.Activite.TypeStatut(Client.Activite.Status.arecontacter);

            // The EditValueChanged subscription keeps the placeholder colour current. The direct
            // call with null arguments applies it right away to the initial empty text, so the
            // handler must accept a null EventArgs.
            txtMessageNote.EditValueChanged += Methodes.TextEditValueChanged_PlaceholderColor;
            txtMessageNote.TextChanged += txtMessageNote_TextChanged;
            Methodes.TextEditValueChanged_PlaceholderColor(txtMessageNote, null);

            // Both copy labels start empty, whatever text they had in the designer.
            lblCopyConforme.ResetText();
            lblBlankCopy.ResetText();

            //Les controls d'édition d'activité
            txtMessageNote.Enabled = false;                 
            // Every activity editing control starts disabled. barUsagerDestination and
            // btnAjouterRDV are disabled twice, and the second write leaves the same value.
            qitmEnregistrerSuivisNotes.Enabled = false;     
            qitmPieceJointeNotes.Enabled = false;
            barUsagerDestination.Enabled = false;           
            barRappelUsagers.Enabled = false;               
            btnAjouterRDV.Enabled = false;                  
            // ribbonPageGroup1 is disabled here and may be turned back on by the clientEnCours
            // check at the end.
            ribbonPageGroup1.Enabled = false;              
            barRappel.Enabled = false;                      
            qtimEnvoyerCourriel.Enabled = false;       
            ribbonPageGroup3.Enabled = false;            
            chkAfficherFacturation.Enabled = false;         
            dtpDateRappelSuivisNotes.Enabled = false;      
            barUsagerDestination.Enabled = false;           
            btnAjouterRDV.Enabled = false;                 
            barStatut.Enabled = false;                      
            barCategorieSuivi.Enabled = false;
            
            // When no customer is loaded, ribbonPageGroup1 stays disabled along with the other
            // activity controls.
            if (clientEnCours != null) ribbonPageGroup1.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Builds a new EvenementControle bound to this form and calls ActiverEntree on the
        /// divisions combo, as ChargementControlDevexpress does for the reminder users control.
        /// </summary>
        private void ChargementDivisions()
        {
            new EvenementControle(this).ActiverEntree(cmbDivisions);
        }
    }
}
