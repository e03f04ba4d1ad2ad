/*
 * Prints, previews, saves as PDF or emails the current purchase order, and supports the rest of
 * the order form: custom Tab order, creating a stock from a copied order line, filling the
 * delivery-address and shipping-mode lists, switching the displayed currency with a totals
 * refresh, filling the agreement grids, and looking up the selected product in the supplier's
 * catalogue. Most methods read and write shared form state, mainly commandeEnCours,
 * fournisseurEnCours, produitFournisseurSelectionne, lstClesCatalogueFournisseur and the
 * deviseSelectionner field. The email path first saves the order through the save menu handler and
 * only then builds the PDF. Methods that take a MySqlCommand go through GetDatabase2 and reuse the
 * caller's command, while their overloads without one go through GetDatabase.
 */
using WELMEVEX;
using Dapper;
using DevExpress.Pdf;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.Layout;
using Google.Apis.Storage.v1.Data;
using Microsoft.VisualBasic;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction.Detail;
using RENSATIX.PDF;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
        #region "Capture Document en I/O"
        /// <summary>
        /// Checks the order lines, asks for an output through frmImpressionDialog (the courriel
        /// flag is passed to the dialog), then branches on the chosen output: printer, on-screen
        /// preview, PDF file, or email. The email branch saves the order, picks recipients, and
        /// either hands a saved PDF to the integrated Outlook client or builds the PDF itself and
        /// merges any attachments into it.
        /// </summary>
        private void Courriel(bool courriel)
        {
            List<DetailCommande> lstDetails = Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailParCommande(commandeEnCours.Id);
            // A single line with a zero or negative ordered quantity blocks every output. For
            // example, lines with quantities 5, 0 and 2 show the warning and nothing is printed,
            // saved or sent.
            if (lstDetails.Count(d => d.qteCommande <= 0) > 0)
            {
                string mess;
                if (Langue.IsAnglais())
                {
                    mess = "Some lines are not ordered. Be sure to order all lines on your purchase order before printing or emailing.";
                }
                else
                {
                    mess = "Certaines lignes ne sont pas commandées. Assurez-vous de commander toutes les lignes de votre bon de commande avant d'imprimer ou d'envoyer par courriel.";
                }
                MessageBox.Show(mess, "Attention");
                return;
            }

            // The dialog title follows the interface language, and the current supplier is passed
            // to the dialog.
            frmImpressionDialog FormResults = null;
            if (Langue.IsAnglais())
            {
                FormResults = new frmImpressionDialog(frmImpressionDialog.quelRapport.commande, "Purchase order", fournisseurEnCours);
            }
            else
            {
                FormResults = new frmImpressionDialog(frmImpressionDialog.quelRapport.commande, "Bon de commande", fournisseurEnCours);
            }
            FormResults.Courriel = courriel;
            FormResults.ShowDialog();
            // Cancelling ends the method before anything is built or saved.
            if (FormResults.SortieSelectionnee == frmImpressionDialog.Sortie.annule) return;

            // printerSettings stays null unless the printer output was chosen, so every other
            // output builds ImpTransaction with null settings.
            PrinterSettings printerSettings = null;
            if (FormResults.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
            {
                printerSettings = new PrinterSettings();
                printerSettings.PrinterName = FormResults.ImprimanteChoisie;
                printerSettings.Copies = FormResults.NbrCopies;
            }

            // ImpTransaction is built for every output that is not cancelled, but only the printer
            // and screen branches use it.
            ImpTransaction test = new ImpTransaction(ImpTransaction.AppelePar.bonDeCommande, commandeEnCours.NoCommande, commandeEnCours.ReferenceRensatix.ToString(), printerSettings);
            if (FormResults.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
            {
                // The second argument is true here and false for the screen preview; the dialog's
                // note choice is passed through in both cases.
                test.ImprimerCommande(commandeEnCours, true, FormResults.InclureNote);
            }
            else if (FormResults.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
            {
                PrintPreviewDialog printPreview = new PrintPreviewDialog();

                // Disables the first button of the preview's tool bar, whether it is a ToolStrip
                // or the older ToolBar, so the preview window cannot send the document to a
                // printer itself.
                foreach (Control c in printPreview.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                // The preview opens as a child of this form's MDI parent, at 100% zoom and
                // maximized, and Show returns without waiting for it to close.
                printPreview.MdiParent = this.MdiParent;
                printPreview.PrintPreviewControl.AutoZoom = false;
                printPreview.PrintPreviewControl.Zoom = 1.0;
                printPreview.WindowState = FormWindowState.Maximized;

                // The document is prepared before it is assigned to the preview, so the preview
                // has its content when it renders.
                test.ImprimerCommande(commandeEnCours, false, FormResults.InclureNote);
                printPreview.Document = test;
                printPreview.Show();
            }
            else if (FormResults.SortieSelectionnee == frmImpressionDialog.Sortie.pdf)
            {
                // The value EnregistrerPdf returns is not used on this path.
                EnregistrerPdf(FormResults.InclureNote);
            }
            else if (FormResults.SortieSelectionnee == frmImpressionDialog.Sortie.courriel)
            {
                // Checks the email box and calls the save handler directly with null arguments, so
                // the order is saved as sent by email before the recipients are chosen. A later
                // abort does not undo this save.
                chkParCourriel.Checked = true;
                qitmEnregistrer_MenuItemActivated(null, null);

                // Keeps only the supplier's purchasing contacts that have a non-blank email
                // address.
                List<Comptabilite.Fournisseur.Contact> lstContacts = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstContactsParFournisseur(fournisseurEnCours.IdFournisseur).FindAll(c => c.TypeDeContact == Parametre.TypeContact.achats && !string.IsNullOrWhiteSpace(c.Courriel));
                // Without such contacts, the only recipient is the supplier's main email address,
                // used as it stands.
                List<string> lstCourriel = new List<string>() { fournisseurEnCours.Courriel };
                // With at least one purchasing contact, the user picks recipients. Closing the
                // picker with none selected ends the method, after the save above has already
                // happened.
                if (lstContacts.Count > 0)
                {
                    frmCourrielClient frmCourriel = new frmCourrielClient(fournisseurEnCours, true);
                    frmCourriel.ShowDialog();
                    if (frmCourriel.CourrielSelectionne == null || !(frmCourriel.CourrielSelectionne.Count > 0)) return;
                    lstCourriel = frmCourriel.CourrielSelectionne;
                }

                Parametre.PlatformeCourriel plateforme = Parametre.PlatformeCourriel.usager;
                // When the first entry of the email settings is not blank, the second entry is
                // parsed as the platform. The discard ignores the parse result, and Enum.TryParse
                // sets plateforme to the enum's zero value when parsing fails.
                string[] lstEmailProvider = Methodes.LireFichierCourriel();
                if (!string.IsNullOrWhiteSpace(lstEmailProvider[0]))
                {
                    _ = Enum.TryParse(lstEmailProvider[1], out plateforme);
                }

                // The integrated Outlook path uses the PDF that EnregistrerPdf saves and returns,
                // not the ImpTransac output used below.
                if (plateforme == Parametre.PlatformeCourriel.outlookIntegrer)
                {
                    var pdfEmail = EnregistrerPdf(FormResults.InclureNote);
                    Methodes.OuvrirClientDeMessagerie(lstCourriel, commandeEnCours.NoCommande, pdfEmail);
                }
                else
                {
                    this.Cursor = Cursors.AppStarting;

                    // Builds the order PDF in memory from the print-specific detail rows, with the
                    // dialog's note choice.
                    ImpTransac toto = new ImpTransac(ImpTransac.AppelePar.BonDeCommande);
                    var pdfEmail = toto.ImprimerCommande(commandeEnCours, Singleton.GetInstance.GetDatabase.GetCommande.GetDtlCommPourImpression(commandeEnCours.Id), FormResults.InclureNote);

                    List<PJ> lstPj = Singleton.GetInstance.GetDatabase.GetCommande.GetLstPJParCommande(commandeEnCours.Id);
                    // When the order has attachments, one PDF is assembled: an empty document,
                    // then the order PDF, then each attachment in list order. Without attachments,
                    // the order PDF is sent alone.
                    if (lstPj.Count > 0)
                    {
                        using (PdfDocumentProcessor processor = new PdfDocumentProcessor())
                        {
                            // The combined document is backed by a fixed file name in the user's
                            // temp folder, so every merge writes to that same file.
                            processor.CreateEmptyDocument(Path.GetTempPath() + "documentprocessor.pdf");
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                // The order PDF is written to a memory stream and rewound to
                                // position 0 before appending, because appending reads from the
                                // stream's current position.
                                pdfEmail.Save(memoryStream);
                                memoryStream.Position = 0;
                                processor.AppendDocument(memoryStream);
                            }

                            foreach (PJ pj in lstPj)
                            {
                                using (MemoryStream memoryStream = new MemoryStream())
                                {
                                    // Each attachment's bytes are appended as a PDF document, so
                                    // every stored attachment must be PDF data for the merge to
                                    // succeed.
                                    memoryStream.Write(pj.File, 0, pj.File.Length);
                                    memoryStream.Flush();
                                    memoryStream.Position = 0;
                                    processor.AppendDocument(memoryStream);
                                }
                            }

                            // The client is opened inside the using block, while the processor
                            // still holds the merged document.
                            Methodes.OuvrirClientDeMessagerie(lstCourriel, commandeEnCours.NoCommande, processor);
                        }
                    }
                    else Methodes.OuvrirClientDeMessagerie(lstCourriel, commandeEnCours.NoCommande, pdfEmail);
                }
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// Overrides Tab and Shift+Tab for a few focus positions and returns true to consume the
        /// key in those cases. Every other case falls through to the default tab order.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            if (forward)
            {
                // Tab from the order field, with an order loaded and a category selected, goes to
                // the sale price when the category has a margin agreement with a price discount
                // (EscPrix) for this order's supplier, and to the cost otherwise. The lookup uses
                // an empty string as its third argument.
                if (txtCommande.Focused && commandeEnCours != null && !(cmboxCategorie.SelectedIndex < 0))
                {
                    Entites.Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmboxCategorie.SelectedValue));
                    Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(commandeEnCours.Fournisseur);
                    Entites.Categories.MargeProfit marge = Singleton.GetInstance.GetDatabase.GetCategorie.GetMargeProfit(categorie.IdCategorie, fournisseur.IdFournisseur, string.Empty);
                    // A missing agreement, or one whose EscPrix has no value, sends focus to the
                    // cost field.
                    if (marge == null || !marge.EscPrix.HasValue) txtCout.Focus();
                    else txtPrixVente.Focus();
                    return true;
                }
                else if (txtCommentaire.Focused || txtCommentaireExpedition.Focused)
                {
                    txtFournisseur.Focus();
                    return true;
                }
                else if (btnAjouterItem.Focused && !txtProduit.Enabled)
                {
                    txtDescription.Focus();
                    return true;
                }
                else if (btnAjouterItem.Focused)
                {
                    txtProduit.Focus();
                    return true;
                }
            }
            else
            {
                // Shift+Tab reverses these jumps. From the product field, or from the description
                // field when the product field is disabled, focus goes back to the add button.
                if (txtFournisseur.Focused)
                {
                    txtCommentaire.Focus();
                    return true;
                }
                else if (txtProduit.Focused)
                {
                    btnAjouterItem.Focus();
                    return true;
                }
                else if (txtDescription.Focused && !txtProduit.Enabled)
                {
                    btnAjouterItem.Focus();
                    return true;
                }
            }
            return base.ProcessTabKey(forward);
        }

        /// <summary>
        /// Fonction qui fait la fonction Copier/Coller d'un continu
        /// </summary>
        private Entites.Stock Copier(Entites.Produit produit, DetailCommande dtl, Entites.Stock stck, bool deviseEtrangere, decimal exchRate)
        {
            //création d'un stock
            Entites.Stock stock = new Stock();
            // Builds a new stock from an order line and an existing stock: cost, unit count and
            // container total come from the source stock, while the label, retail price and
            // freight come from the order line. The supplier, order number and branch come from
            // the form's current order.
            stock.idProduit = produit.id;
            Entites.Categories catProduit = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            // A stock number is drawn from Parametre only when the product's category generates
            // stock; otherwise, including when the category is not found, the number is 0.
            if (catProduit != null && catProduit.ModeDeReservation == Entites.Categories.ModeReservation.genereStock) stock.numero = Parametre.GetProchainNoStockEtIncrementer();
            else stock.numero = 0;
            // new DateTime(1, 1, 1) is DateTime.MinValue, used for both the start and reception
            // dates because nothing has been received yet.
            stock.dateDebut = new DateTime(1, 1, 1);
            stock.dateReception = new DateTime(1, 1, 1);
            stock.etiquette = dtl.etiquette;
            stock.PrixDetail = dtl.PrixDetail;
            stock.fournisseur = fournisseurEnCours.Numero;
            stock.prixTransport = dtl.fraisTransport;
            stock.quantiteDebut = 0;
            stock.bonCommande = commandeEnCours.NoCommande;
            stock.lotTeinture = "";
            stock.IdSuccursale = commandeEnCours.IdSuccursale;
            stock.DernierCout = stck.coutAchat;
            stock.NbreUnite = stck.NbreUnite;
            stock.ContenantTotal = stck.ContenantTotal;
            // The boxes-per-pallet value is parsed from the form's text field, not copied from the
            // source stock.
            stock.BoiteParPalette = Methodes.champDecimal(txtNbreBoiteParPalette.Text.Trim());

            stock.coutAchat = stck.coutAchat;
            // The promotion flag is computed from the product, the new cost and the category, and
            // catProduit may be null here.
            stock.EstPromotion = Methodes.StockEnPromotion(produit, Convert.ToDecimal(stock.coutAchat), catProduit);
            Entites.Stock.EnregistrerStock(stock); //je le crée en bd
            // The saved stock's id is read back by its number and product id; the inventory
            // movement below is built with that id.
            stock.id = Entites.Stock.GetIdStockParNumeroStockEtIdProduit(//je validate s'il faut obtenir l'id du stock
                stock.numero, produit.id);//je récupère L'id du stock

            //Enregistrement du mouvement d'inventaire
            MouvementInv mvtInv = new MouvementInv(produit.id, stock.id, commandeEnCours.NoCommande, "", 0, MouvementInv.Provenance.commande, MouvementInv.ActionPosee.creer, Auth.IdSuccursale, 0);

            // The returned stock carries the database id read back above.
            return stock;
        }
        /// <summary>
        /// Fills the delivery-address list with a leading "branch address" entry (id 0). A
        /// "customer address" entry (id -1) follows only when the order has a positive
        /// ReferenceRensatix. Any address flagged as the default is then preselected.
        /// </summary>
        private void InitialiserCmbAdresseLivraison()
        {
            // Detaches the old list before the display and value members are reset, so the combo
            // does not bind a partly configured source.
            cmbAdresseLivraison.DataSource = null;
            List<Entites.Parametre.AdresseLivraison> lstAdresseLivraison = Singleton.GetInstance.GetDatabase.GetAdresseLivraison.GetLstAdrLivraison();
            lstAdresseLivraison.Insert(0, new Entites.Parametre.AdresseLivraison(0, (Langue.IsAnglais() ? "Address of the branch" : "Adresse de la succursale"), string.Empty, string.Empty, null));
            // Index 1 places the customer entry right after the branch entry. With
            // ReferenceRensatix 0 or negative, or no current order, the list starts with the
            // branch entry followed directly by the stored addresses.
            if (commandeEnCours != null && commandeEnCours.ReferenceRensatix > 0) lstAdresseLivraison.Insert(1, new Entites.Parametre.AdresseLivraison(-1, (Langue.IsAnglais() ? "Address of customer" : "Adresse du client"), string.Empty, string.Empty, null));

            cmbAdresseLivraison.DisplayMember = "AdresseLivraison1";
            cmbAdresseLivraison.ValueMember = "IdAdresseLivraison";
            cmbAdresseLivraison.DataSource = lstAdresseLivraison;

            // Find returns the first address flagged as default. When none is flagged, the combo
            // keeps whatever it selected on binding.
            Entites.Parametre.AdresseLivraison defaultValue = lstAdresseLivraison.Find(a => a.Default.HasValue && a.Default.Value);
            if (defaultValue != null) cmbAdresseLivraison.SelectedValue = defaultValue.IdAdresseLivraison;

            #region "Adresse d'expédition"
            cmbAdresseExpedition.DataSource = null;
            // The shipping-mode list is a two-column table: the integer value of each
            // ModeDExpedition and its text in the current language.
            DataTable dtModeExpedition = new DataTable();
            dtModeExpedition.Columns.Add("ID", typeof(int));
            dtModeExpedition.Columns.Add("Description");

            foreach (RENSATIX.Entites.CommandeFournisseur.ModeDExpedition enumVal in Enum.GetValues(typeof(RENSATIX.Entites.CommandeFournisseur.ModeDExpedition)).Cast<RENSATIX.Entites.CommandeFournisseur.ModeDExpedition>())
            {
                // The customer-delivery shipping mode is offered only for orders tied to a
                // ReferenceRensatix. When commandeEnCours is null every mode is listed.
                if ((commandeEnCours != null && commandeEnCours.ReferenceRensatix <= 0) && enumVal == RENSATIX.Entites.CommandeFournisseur.ModeDExpedition.livraisonclient)
                {
                    continue;
                }
                // Enum values keep their declaration order, and the integer cast becomes the
                // combo's value.
                dtModeExpedition.Rows.Add((int)enumVal, RENSATIX.Entites.CommandeFournisseur.ModeExpeditionToString(enumVal, Langue.IsAnglais()));
            }

            cmbAdresseExpedition.DisplayMember = "Description";
            cmbAdresseExpedition.ValueMember = "ID";
            cmbAdresseExpedition.DataSource = dtModeExpedition;
            // Selects the mode whose integer value is 0, when that mode is in the list.
            cmbAdresseExpedition.SelectedValue = 0;
            #endregion
        }
        /// <summary>
        /// Opens its own connection and uses the deviseSelectionner field, not the arguments, to
        /// decide which currency to show. Each argument is only a preloaded currency that is
        /// fetched when null. It then updates labels, button styles and column headers, and
        /// recalculates the totals for that currency.
        /// </summary>
        private void SwitchDevise(Devise deviseEtrangere, Devise deviseDefault)
        {
            Connexion connexion = new Connexion(true);
            connexion.MySqlCommande.Connection.Open();
            if (deviseSelectionner == DeviseSelectionner.deviseEtrangere)
            {
                // When not supplied, the foreign currency is the one selected in cmbDevise.
                if (deviseEtrangere == null) deviseEtrangere = Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(connexion.MySqlCommande, Convert.ToInt32(cmbDevise.SelectedValue));

                // Each currency label and both grid headers show the ISO code of the chosen
                // currency.
                lblDeviseSousTotal.Text = deviseEtrangere.IsoCode;
                lblDeviseCoutTransport.Text = deviseEtrangere.IsoCode;
                lblDeviseProvisionTotal.Text = deviseEtrangere.IsoCode;
                lblDeviseTotal.Text = deviseEtrangere.IsoCode;

                // The chosen currency's button is highlighted in bold and the other is dimmed; the
                // default branch below swaps these styles.
                btnDeviseEtrangere.BackColor = SystemColors.Highlight;
                btnDeviseEtrangere.FlatAppearance.BorderColor = SystemColors.HotTrack;
                btnDeviseEtrangere.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                btnDeviseDefault.BackColor = SystemColors.ButtonShadow;
                btnDeviseDefault.FlatAppearance.BorderColor = SystemColors.ControlDarkDark;
                btnDeviseDefault.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);

                cout.HeaderText = (Langue.IsAnglais() ? "Cost " : "Coût ") + deviseEtrangere.IsoCode;
                fraisTransport.HeaderText = "Prov. " + deviseEtrangere.IsoCode;
            }
            else if (deviseSelectionner == DeviseSelectionner.deviseDefault)
            {
                if (deviseDefault == null)
                {
                    // When not supplied, the default currency comes from the accounting settings'
                    // default currency id.
                    Entites.Parametre.Comptabilite comptabilite = new Entites.Parametre.Comptabilite(connexion.MySqlCommande);
                    deviseDefault = Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(connexion.MySqlCommande, comptabilite.IdDeviseDefaut);
                }

                lblDeviseSousTotal.Text = deviseDefault.IsoCode;
                lblDeviseCoutTransport.Text = deviseDefault.IsoCode;
                lblDeviseProvisionTotal.Text = deviseDefault.IsoCode;
                lblDeviseTotal.Text = deviseDefault.IsoCode;

                btnDeviseEtrangere.BackColor = SystemColors.ButtonShadow;
                btnDeviseEtrangere.FlatAppearance.BorderColor = SystemColors.ControlDarkDark;
                btnDeviseEtrangere.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
                btnDeviseDefault.BackColor = SystemColors.Highlight;
                btnDeviseDefault.FlatAppearance.BorderColor = SystemColors.HotTrack;
                btnDeviseDefault.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);

                cout.HeaderText = (Langue.IsAnglais() ? "Cost " : "Coût ") + deviseDefault.IsoCode;
                fraisTransport.HeaderText = "Prov. " + deviseDefault.IsoCode;
            }

            // When deviseSelectionner matches neither value, labels and styles stay unchanged, but
            // the lines and totals below are still recalculated.
            List<DetailCommande> lstDetail = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetLstDetailPourAffichage(connexion.MySqlCommande, commandeEnCours.Id, GetIdFournisseur());

            // The tax group is resolved in order: the order's own group, then the supplier's
            // group, then the default group of the supplier's payable account.
            Comptabilite.Taxe.Groupe grpTaxe = null;
            if (commandeEnCours.IdGrTaxes > 0) grpTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(connexion.MySqlCommande, commandeEnCours.IdGrTaxes);
            if(grpTaxe == null)
            {
                Comptabilite.Fournisseur fourn = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(connexion.MySqlCommande, commandeEnCours.Fournisseur);
                if (fourn != null && fourn.IdTaxeGroupe.HasValue) grpTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(connexion.MySqlCommande, fourn.IdTaxeGroupe.Value);
                // With no supplier found, grpTaxe can stay null and is passed to the totals
                // calculation as null.
                if(fourn != null && grpTaxe == null)
                {
                    Comptabilite.Payable payable = Singleton.GetInstance.GetDatabase2.GetPayable.GetPayableParId(connexion.MySqlCommande, fourn.IdPayable);
                    grpTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(connexion.MySqlCommande, payable.IdGroupeTaxeDefaut);
                }
            }
            // The totals helper gets the selected currency mode, so amounts follow the currency
            // now displayed.
            var stTotaux = Methodes.CalculerTotauxCommande2(commandeEnCours, lstDetail, grpTaxe, deviseSelectionner);

            // "C" formats with the current culture's currency symbol; the ISO code of the selected
            // currency appears only in the labels.
            txtSousTotal.Text = stTotaux.SousTotal.ToString("C");
            // Fixed fees are shown straight from the order, not from the recalculated totals.
            txtFraisFixe.Text = commandeEnCours.FraisFixe.ToString("C");
            txtTransport.Text = stTotaux.Provision.ToString("C");
            txtTotalTaxe1.Text = stTotaux.Taxe1.ToString("C");
            txtTotalTaxe2.Text = stTotaux.Taxe2.ToString("C");
            // The grand total comes from CalculerTotal, not from stTotaux.
            txtTotal.Text = CalculerTotal().ToString("C");

            // The connection opened at the start is closed and then disposed.
            connexion.MySqlCommande.Connection.Close();
            connexion.Dispose();
        }

        private void RemplirTblEntente(int idFournisseur)
        {
            // Reloads the freight agreements for the supplier into detailsEntente and sets the
            // grid's row count to match. No cell values are written here.
            dgvEntente.Rows.Clear();
            detailsEntente = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetLstDetailParFourn(idFournisseur);
            if (detailsEntente.Count > 0)
            {
                // With an empty list, the grid stays empty; otherwise the rows are added and left
                // unselected.
                dgvEntente.Rows.Add(detailsEntente.Count);
                dgvEntente.ClearSelection();
            }
        }
        private void RemplirTblEntente2(MySqlCommand commande, int idFournisseur)
        {
            // Same fill as RemplirTblEntente, but through GetDatabase2 on the caller's command.
            dgvEntente.Rows.Clear();
            detailsEntente = Singleton.GetInstance.GetDatabase2.GetProvisionTransport.GetLstDetailParFourn(commande, idFournisseur);
            if (detailsEntente.Count > 0)
            {
                dgvEntente.Rows.Add(detailsEntente.Count);
                dgvEntente.ClearSelection();
            }
        }
        private void RemplirTblEntentePrixFournisseur(int idFourn)
        {
            // Reloads the supplier's price agreements into ententesPrixFournisseur and sets the
            // grid's row count to the number loaded, without writing cell values.
            dgvEntentePrix.Rows.Clear();
            ententesPrixFournisseur = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitParFournisseur(idFourn, null, null, true);
            if (ententesPrixFournisseur.Count > 0)
            {
                dgvEntentePrix.Rows.Add(ententesPrixFournisseur.Count);
                dgvEntentePrix.ClearSelection();
            }
        }
        private void RemplirTblEntentePrixFournisseur(MySqlCommand commande, int idFourn)
        {
            // Same fill as the overload above, through GetDatabase2 on the caller's command.
            dgvEntentePrix.Rows.Clear();
            ententesPrixFournisseur = Singleton.GetInstance.GetDatabase2.GetCategorie.GetLstMargeProfitParFournisseur(commande, idFourn);
            if (ententesPrixFournisseur.Count > 0)
            {
                dgvEntentePrix.Rows.Add(ententesPrixFournisseur.Count);
                dgvEntentePrix.ClearSelection();
            }
        }

        private void SetProduitFournisseurEnCours(MySqlCommand commande, int idlignetransaction, string sku)
        {
            // Nothing is looked up unless at least one catalogue module, supplier or internal, is
            // active.
            if (!Singleton.GetInstance.GetModuleCatalogueFournisseurActif && !Singleton.GetInstance.GetModuleCatalogueInterneActif) return;

            #region "Check is le produit du fournisseur est Null or not in configuration du fournisseurs en cours"
            //là qu'on matche le produit du produit fournisseur sélectionné et que l'action de l'utilisateur pour changer de produit
            if (produitFournisseurSelectionne != null && Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(commande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), txtProduit.Text.ToUpper())) return;
            #endregion

            #region "Instanciation du produit fournisseur si la configuration est bonne"
            this.Cursor = Cursors.AppStarting;
            // fournisseurEnCours and lstClesCatalogueFournisseur must be set before this call.
            // When the supplier's catalogue is not configured, produitFournisseurSelectionne keeps
            // its previous value.
            RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur cle = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);
            if (Methodes.EstCatalogueConfigured(cle))
            {
                DetailFournisseur dtFourn = null; //si contexte de facture fournisseur
                // A positive line id loads the supplier invoice line, whose supplier product id is
                // used below to get the actual cost.
                if (idlignetransaction > 0) dtFourn = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailFournisseur(commande, idlignetransaction);

                CatalalogueProduitFournisseur.CatalogueProduit.Product product = Methodes.GetProduitFournisseurCatalogue(commande,
                cle.TypeFournisseur, sku,
                cle.CleActivation, cle.GetCompagnie, fournisseurEnCours,
                cle.UsernameFournisseur, cle.PasswordFournisseur, cle.NumeroClientFournisseur
                );

                // The lookup result replaces the previous selection, even when it is null.
                produitFournisseurSelectionne = product;

                if (dtFourn != null && produitFournisseurSelectionne != null)
                {
                    //dans le cas où il y a une facture fournisseur on doit récupérer son coût réel à partir de son identifiant produit fournisseur
                    RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.Product productDtl = RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.GetCoutProduitFournisseur(
                        cle.TypeFournisseur, dtFourn.IdProduitFournisseur,
                        cle.CleActivation, cle.GetCompagnie, Langue.IsAnglais(),
                        cle.UsernameFournisseur, cle.PasswordFournisseur, cle.NumeroClientFournisseur
                    );

                    // The invoice-line cost replaces the catalogue cost only when it is positive.
                    // For example, a catalogue cost of 12.50 and a returned cost of 11.80 give
                    // 11.80, while a returned cost of 0 keeps 12.50.
                    if (productDtl != null && productDtl.Cout > 0) produitFournisseurSelectionne.Cout = productDtl.Cout;
                }

                if (produitFournisseurSelectionne != null)
                {
                    // The product is passed by ref so the helper can adjust its cost and price for
                    // its unit of measure and measure type.
                    Methodes.GetReelCostEtPrix(
                        ref produitFournisseurSelectionne,
                        produitFournisseurSelectionne.CodeUM,
                        produitFournisseurSelectionne.TypeMesure, fournisseurEnCours
                    );
                }
            }
            this.Cursor = Cursors.Default;
            #endregion
        }
        private void SetQteDisponibleEtPrixSuggere(decimal PDSFFicheProduit)
        {
            //comparaison typiquement pour le commerce de tapis afin d'afficher la MSRP du fabricant déclarer sur sa fiche produit
            if (produitFournisseurSelectionne != null && (Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), txtProduit.Text.Trim().ToUpper()) || (!string.IsNullOrWhiteSpace(produitFournisseurSelectionne.CodeProduit) && produitFournisseurSelectionne.CodeProduit.ToUpper() == txtProduit.Text.Trim().ToUpper())))
            {
                lblQteDisponibleFournisseur.Visible = true;
                lblMSRP.Visible = true;

                bool estCatalogueTapis = false;
                // The catalogue is the carpet type only when the current supplier has a catalogue
                // key of type tapisbeaver.
                if (lstClesCatalogueFournisseur != null && fournisseurEnCours != null && lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur) != null && lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur).TypeFournisseur == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.tapisbeaver) estCatalogueTapis = true;
                if (Langue.IsAnglais())
                {
                    // The unit code follows the language: CodeUmAn in English, CodeUmFr in French.
                    lblQteDisponibleFournisseur.Text = "Avail: " + Methodes.DecimalToString(produitFournisseurSelectionne.QteDisponible) + " " + produitFournisseurSelectionne.CodeUmAn;
                    // For the carpet catalogue, lblMSRP is made visible but its text is not
                    // changed, so it keeps its previous text.
                    if (!estCatalogueTapis) lblMSRP.Text = "MSRP : " + produitFournisseurSelectionne.MSRP.ToString("C2");
                }
                else
                {
                    lblQteDisponibleFournisseur.Text = "Disp: " + Methodes.DecimalToString(produitFournisseurSelectionne.QteDisponible) + " " + produitFournisseurSelectionne.CodeUmFr;
                    if (!estCatalogueTapis) lblMSRP.Text = "PDSF : " + produitFournisseurSelectionne.MSRP.ToString("C2");
                }
            }
            else if (PDSFFicheProduit > 0)
            {
                lblQteDisponibleFournisseur.Visible = false;
                lblMSRP.Visible = true;
                // For example, a PDSFFicheProduit of 49.99 shows "MSRP : " followed by 49.99 in
                // the current culture's currency format.
                lblMSRP.Text = (Langue.IsAnglais() ? "MSRP : " : "PDSF : ") + PDSFFicheProduit.ToString("C");
            }
            else
            {
                lblQteDisponibleFournisseur.Visible = false;
                lblMSRP.Visible = false;
            }
        }

        private void EnableSynchronisationAuFournisseur()
        {
            //hearder method pour valider si on peut enable le bouton synchronisation avec de fournisseur
            if (fournisseurEnCours == null) qitmSynchroniserFournisseur.Enabled = false;
            else
            {
                //c'est ici qu'on retire et check le module de synchronisation activé au niveau des applicatifs en liaison avec les api
                RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur cle = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);
                // The sync item is disabled when there is no current supplier or when the
                // supplier's catalogue is not configured.
                if (!Methodes.EstCatalogueConfigured(cle)) qitmSynchroniserFournisseur.Enabled = false;
                else
                {
                    // An internal catalogue enables sync only if the company database named in the
                    // key accepts order synchronization; if it does not, Enabled is left as it
                    // was. Every other catalogue type enables it.
                    if (cle.TypeFournisseur == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.interne)
                    {
                        //si c'est un fournisseur interne on check dans qu'elle configuration au niveau base de donéne en possible la synchronisation
                        if (CatalalogueProduitFournisseur.CatalogueProduit.CompagnieAccepteSynchronisationCommande(cle.Database)) qitmSynchroniserFournisseur.Enabled = true;
                    }
                    else
                    {
                        qitmSynchroniserFournisseur.Enabled = true;
                    }
                }
            }
        }
        private void EnableSynchronisationAuFournisseur(MySqlCommand commande)
        {
            //hearder method pour valider si on peut enable le bouton synchronisation avec de fournisseur
            if (fournisseurEnCours == null) qitmSynchroniserFournisseur.Enabled = false;
            else
            {
                //c'est ici qu'on retire et check le module de synchronisation activé au niveau des applicatifs en liaison avec les api
                RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur cle = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);
                // Applies the same rules as the parameterless overload: disabled without a
                // supplier or a configured catalogue, and enabled for external catalogues.
                if (!Methodes.EstCatalogueConfigured(cle)) qitmSynchroniserFournisseur.Enabled = false;
                else
                {
                    // An internal catalogue enables the item only when its company database
                    // accepts order synchronization; otherwise the item's state is left unchanged.
                    if (cle.TypeFournisseur == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.interne)
                    {
                        //si c'est un fournisseur interne on check dans qu'elle configuration au niveau base de donéne en possible la synchronisation
                        if (CatalalogueProduitFournisseur.CatalogueProduit.CompagnieAccepteSynchronisationCommande(cle.Database)) qitmSynchroniserFournisseur.Enabled = true;
                    }
                    else
                    {
                        qitmSynchroniserFournisseur.Enabled = true;
                    }
                }
            }
        }

    }
}
