/*
 * Shows a print dialog for a single transaction, a batch of transactions, a multi-transaction or a
 * client registration, and sends the result to a printer, a PDF or an email. Each constructor
 * stores its source in one of the fields and then calls Chargement, which branches on whichever
 * field is non-null to hide options, fill the invoice list and preselect the default terms of
 * sale. Because of that branching, the fields must be set before Chargement runs.
 * btnImprimer_Click reads the controls and follows one path: batch output, cash coupon, receipt,
 * or an optional pickup slip followed by the regular print through Methodes.ImprimerTransaction.
 * The checkbox handlers keep options that cannot be combined from being checked together.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Entites;
using RENSATIX.Impression.Client;
using RENSATIX.VirtualMode;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX
{
    public class frmImpTransaction : QRibbonForm
    {
        /// <summary>
        /// The single transaction being printed. It is null when the form is built for a
        /// multi-transaction or a registration, and in that case Chargement hides the invoice list.
        /// </summary>
        Transaction transactionEnCours;
        /// <summary>
        /// Set only by the multi-transaction constructor. In Chargement this branch is checked
        /// before transactionEnCours.
        /// </summary>
        Transaction.MultiTransaction multiTransaction;
        /// <summary>
        /// Set only by the registration constructor. When it is non-null, Chargement hides the
        /// invoice list and almost every option.
        /// </summary>
        InscriptionClient inscriptionEnCours;
        int idConditionVenteUtilise;
        /// <summary>
        /// When true, btnImprimer_Click loops over lstTransactions and ignores the coupon, receipt
        /// and pickup-slip options.
        /// </summary>
        bool impressionEnLot = false;
        /// <summary>
        /// Multi-transaction preview mode. Chargement puts a pseudo invoice with id -5 first in the
        /// list, even when idFact is 0.
        /// </summary>
        bool apercuFacture = false;
        /// <summary>
        /// Used only in batch mode. Its Count chooses between one email sent directly and a zipped
        /// archive of several invoices.
        /// </summary>
        List<VmListeTransactions> lstTransactions;
        /// <summary>
        /// btnImprimer_Click only ever produces imprimante, pdf or courriel from the radio buttons.
        /// </summary>
        public enum Choix { imprimante, pdf, courriel, annule, pdfMs }

        private QRibbonCaption qRibbonCaption1;
        private Label label1;
        private ComboBox cmbImprimantes;
        private ComboBox cmbFactures;
        private Label label2;
        private NumericUpDown numCopies;
        private RadioButton rdnSimpleInterligne;
        private RadioButton rdnDoubleInterLigne;
        private GroupBox grpSortie;
        private RadioButton rdnCourriel;
        private RadioButton rdnPDF;
        private RadioButton rdnImprimante;
        private CheckBox chkImprimerPrix;
        private CheckBox chkImprimerQte;
        private CheckBox chkImprimerCueillette;
        private CheckBox chkImprimerSeulementGroupe;
        private CheckBox chkImprimerRecu;
        private CheckBox chkImprimerCoupon;
        private QButton btnAnnuler;
        private QButton btnImprimer;
        private Label lblConditionVente;
        private ComboBox cmbConditionVente;
        private CheckBox chkDetaillerIns;
        private Label label3;
        private CheckBox rdnImpDossierClient;
        private ComboBox cmbConditionVenteVerso;
        private Label label4;
        private CheckBox chkStoreToile;
        private CheckBox chkProcedeFabrication;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fields are assigned after translation and before Chargement, because Chargement reads
        /// them. The email choice is applied last so that it overrides the designer's default
        /// printer radio button.
        /// </summary>
        public frmImpTransaction(Transaction transac, int idFact, bool impEnLot, bool courriel, List<VmListeTransactions> lstTransac)
        {
            InitializeComponent();
            ChargerTraduction();
            transactionEnCours = transac;
            impressionEnLot = impEnLot;
            lstTransactions = lstTransac;
            Chargement(idFact);
            if (courriel) rdnCourriel.Checked = true;
        }

        /// <summary>
        /// Shrinks the form to 450x400 and moves the invoice list up 45 pixels and the price and
        /// quantity checkboxes up 100 pixels. These three stay visible in multi-transaction mode
        /// while Chargement hides the options around them.
        /// </summary>
        public frmImpTransaction(Transaction.MultiTransaction multiTransac, int idFact, bool courriel, bool apercuFacture)
        {
            InitializeComponent();
            Size = new System.Drawing.Size(450, 400);
            cmbFactures.Location = new System.Drawing.Point(cmbFactures.Location.X, cmbFactures.Location.Y - 45);
            chkImprimerPrix.Location = new System.Drawing.Point(chkImprimerPrix.Location.X, chkImprimerPrix.Location.Y - 100);
            chkImprimerQte.Location = new System.Drawing.Point(chkImprimerQte.Location.X, chkImprimerQte.Location.Y - 100);
            multiTransaction = multiTransac;
            this.apercuFacture = apercuFacture;
            ChargerTraduction();
            Chargement(idFact);
            if (courriel) rdnCourriel.Checked = true;
        }

        /// <summary>
        /// Passes 0 as the invoice id with no transaction, so Chargement preselects no invoice and
        /// no terms-of-sale template.
        /// </summary>
        public frmImpTransaction(InscriptionClient inscription)
        {
            InitializeComponent();
            ChargerTraduction();
            inscriptionEnCours = inscription;
            Chargement(0);
        }

        /// <summary>
        /// Fills every list and hides the options that do not apply. The checks run in order:
        /// registration, then multi-transaction, then no transaction, then soumission, bon de vente
        /// or other type. Batch mode then hides further options, and the two template lists get a
        /// default picked by invoice id or transaction type.
        /// </summary>
        private void Chargement(int idFact)
        {
            //-- Copies de factures pré-déterminé dans la configuration. Sinon laisse 1
            if (Singleton.GetInstance.Parametre.CopieFacture > 0) numCopies.Value = Singleton.GetInstance.Parametre.CopieFacture;
            else numCopies.Value = 1;

            // The two spacing radio buttons form a group, so checking double spacing clears the
            // designer's default single spacing.
            if (Singleton.GetInstance.Parametre.ImpressionTransacDoubleInterligne)
            {
                rdnDoubleInterLigne.Checked = true;
            }

            //-- Affiche le procédé de fabrication si le module est actif
            if (Singleton.GetInstance.GetModuleFabricationActif)
            {
                chkProcedeFabrication.Visible = true;
            }

            //-- Chargement des imprimantes disponibles
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                cmbImprimantes.Items.Add(printer);
            }

            //-- Imprimante par défaut Windows
            PrinterSettings settings = new PrinterSettings();
            cmbImprimantes.SelectedItem = settings.PrinterName;

            //-- Liste des factures pour permettre le choix du numéro de facture à imprimer
            if (inscriptionEnCours != null)
            {
                cmbFactures.Visible = false;
                chkDetaillerIns.Visible = false;
                chkImprimerCoupon.Visible = false;
                chkImprimerCueillette.Visible = false;
                chkImprimerPrix.Visible = false;
                chkImprimerQte.Visible = false;
                chkImprimerRecu.Visible = false;
                chkImprimerSeulementGroupe.Visible = false;
                chkStoreToile.Visible = false;
                rdnImpDossierClient.Visible = false;
                label3.Visible = false;
            }
            else if (multiTransaction != null)
            {
                chkDetaillerIns.Visible = false;
                chkImprimerCoupon.Visible = false;
                chkImprimerCueillette.Visible = false;
                chkImprimerRecu.Visible = false;
                chkImprimerSeulementGroupe.Visible = false;
                chkStoreToile.Visible = false;
                rdnImpDossierClient.Visible = false;
                label3.Visible = false;

                // With no invoice id and no preview there is nothing to choose, so the list is
                // hidden and btnImprimer_Click reads id 0.
                if (idFact == 0 && !apercuFacture) cmbFactures.Visible = false;
                else
                {
                    Facture facture;
                    // The connection is opened and closed explicitly inside the using block around
                    // the single lookup of the multi-transaction's invoice.
                    using (Connexion MyConnection = new Connexion(true))
                    {
                        MyConnection.MySqlCommande.Connection.Open();
                        facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(MyConnection.MySqlCommande, multiTransaction.IdMultiTransaction);
                        MyConnection.MySqlCommande.Connection.Close();
                    }
                    var lstFactures = new List<Facture>();
                    if (facture != null) lstFactures.Add(facture);

                    // SI ON VEUT VOIR L'APERÇU D'UNE FACTURE DE MULTI TRANSAC
                    if (apercuFacture)
                    {
                        // Inserted at index 0 so that, once bound, the preview entry with
                        // IdFacture -5 is the selected one and btnImprimer_Click passes -5 as the
                        // invoice id.
                        var aperçu = new Facture(-5, 0, Langue.IsAnglais() ? "Preview" : "Aperçu", multiTransaction.IdMultiTransaction);
                        lstFactures.Insert(0, aperçu);
                    }
                        
                    // ValueMember and DisplayMember are set before DataSource, so binding uses
                    // IdFacture and Numero from the first item onward.
                    cmbFactures.ValueMember = "IdFacture";
                    cmbFactures.DisplayMember = "Numero";
                    cmbFactures.DataSource = lstFactures;
                }
            }
            else if (transactionEnCours == null) cmbFactures.Visible = false;
            else
            {
                // A soumission has no invoice to choose and offers no coupon, receipt or pickup
                // slip.
                if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                {
                    cmbFactures.Visible = false;
                    chkImprimerCoupon.Visible = false;
                    chkImprimerCueillette.Visible = false;
                    chkImprimerRecu.Visible = false;
                }
                else
                {
                    if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                    {
                        chkImprimerCueillette.Visible = false;
                        chkImprimerRecu.Visible = false;
                    }

                    //-- Liste des factures pour permettre le choix du numéro de facture à imprimer
                    var lstFactures = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(transactionEnCours.IdTransaction);
                    // If no stored invoice number equals the transaction's StrFacture, including
                    // when the list is empty, a pseudo entry with IdFacture 0 is put on top. It is
                    // labelled after the transaction type and stands for printing the agreement
                    // itself rather than an invoice.
                    if (lstFactures.Count(f => f.Numero == transactionEnCours.StrFacture) == 0)
                    {
                        if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                        {
                            if (Langue.IsAnglais()) lstFactures.Insert(0, new Facture(0, transactionEnCours.IdTransaction, "Purchase agreement", 0));
                            else lstFactures.Insert(0, new Facture(0, transactionEnCours.IdTransaction, "Bon de vente", 0));
                        }
                        else
                        {
                            if (Langue.IsAnglais()) lstFactures.Insert(0, new Facture(0, transactionEnCours.IdTransaction, "Overall agreement", 0));
                            else lstFactures.Insert(0, new Facture(0, transactionEnCours.IdTransaction, "Dossier global", 0));
                        }
                    }
                    cmbFactures.ValueMember = "IdFacture";
                    cmbFactures.DisplayMember = "Numero";
                    cmbFactures.DataSource = lstFactures;

                    // A positive idFact selects that invoice. Otherwise the first item stays
                    // selected, which is the pseudo entry with id 0 when one was inserted.
                    if (idFact > 0) cmbFactures.SelectedValue = idFact;
                }
            }

            // Batch mode is tested first in btnImprimer_Click, so these options would have no
            // effect and are hidden.
            if (impressionEnLot)
            {
                chkImprimerCoupon.Visible = false;
                chkImprimerCueillette.Visible = false;
                chkImprimerRecu.Visible = false;
            }
            
            //-- Chargement des conditions de vente
            var lstConditionVente = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Template.Type.conditionsDeVente, Auth.Usager.Id);
            cmbConditionVente.ValueMember = "IdTemplate";
            cmbConditionVente.DisplayMember = "Nom";
            cmbConditionVente.DataSource = lstConditionVente;

            Template templateCondVente = null;
            //Va choisir la condition de vente en fonction du type de transaction
            if(idFact > 0) templateCondVente = lstConditionVente.Find(t => t.AffichageDefault == Template.AffichageParDefault.facture);
            else if(transactionEnCours != null && transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente) templateCondVente = lstConditionVente.Find(t => t.AffichageDefault == Template.AffichageParDefault.bonDeVente);
            else if(transactionEnCours != null && transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission) templateCondVente = lstConditionVente.Find(t => t.AffichageDefault == Template.AffichageParDefault.soumission);
            if(templateCondVente != null) cmbConditionVente.SelectedValue = templateCondVente.IdTemplate;

            //-- Chargement des conditions de vente au verso
            var lstCondVenteVerso = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Template.Type.conditionsDeVenteVerso, Auth.Usager.Id);
            cmbConditionVenteVerso.ValueMember = "IdTemplate";
            cmbConditionVenteVerso.DisplayMember = "Nom";
            cmbConditionVenteVerso.DataSource = lstCondVenteVerso;

            // Same default rules as the bottom-of-page terms, applied to the back-of-page list.
            templateCondVente = null;
            //Va choisir la condition de vente en fonction du type de transaction
            if(idFact > 0) templateCondVente = lstCondVenteVerso.Find(t => t.AffichageDefault == Template.AffichageParDefault.facture);
            else if(transactionEnCours != null && transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente) templateCondVente = lstCondVenteVerso.Find(t => t.AffichageDefault == Template.AffichageParDefault.bonDeVente);
            else if(transactionEnCours != null && transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission) templateCondVente = lstCondVenteVerso.Find(t => t.AffichageDefault == Template.AffichageParDefault.soumission);
            if(templateCondVente != null) cmbConditionVenteVerso.SelectedValue = templateCondVente.IdTemplate;
        }

        /// <summary>
        /// Overrides the designer's French texts only when the language is English. The PDF label
        /// is the same in both languages and is left as is.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Print this transaction";
                label1.Text = "Printers";
                label2.Text = "Copies";
                rdnSimpleInterligne.Text = "Single-spaced";
                rdnDoubleInterLigne.Text = "Double-spaced";
                grpSortie.Text = "Output";
                rdnImprimante.Text = "Printer";
                rdnCourriel.Text = "Email";
                chkImprimerPrix.Text = "Print prices";
                chkImprimerQte.Text = "Print quantities";
                chkImprimerSeulementGroupe.Text = "Print only groups";
                chkDetaillerIns.Text = "Detail installations";
                chkImprimerRecu.Text = "Print a receipt";
                chkImprimerCoupon.Text = "Print a cashier ticket";
                chkImprimerCueillette.Text = "Print a pickup slip";
                lblConditionVente.Text = "Terms of sale at the bottom of the page";
                btnAnnuler.Text = "Cancel";
                rdnImpDossierClient.Text = "Print customer file";
                label3.Text = "Excludes all prices and totals. This is not an invoice.";
                label4.Text = "Terms of sale on the back of the page";
                chkStoreToile.Text = "Print blind / shades order forms";
                chkProcedeFabrication.Text = "Print manufacturing processes";
            }
        }

        /// <summary>
        /// Copies and printer choice matter only for printer output. CheckedChanged fires on both
        /// check and uncheck of this button, so this one handler also covers switching to PDF or
        /// email.
        /// </summary>
        private void rdnImprimante_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnImprimante.Checked)
            {
                numCopies.Enabled = true;
                cmbImprimantes.Enabled = true;
            }
            else
            {
                numCopies.Enabled = false;
                cmbImprimantes.Enabled = false;
            }
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds the print settings from the controls and runs exactly one output path. Batch mode
        /// comes first, then cash coupon, then receipt, then the regular print, which may be
        /// preceded by a pickup slip. Every path closes the form except a cancelled folder choice,
        /// a failed temp folder and a receipt without an invoice.
        /// </summary>
        private void btnImprimer_Click(object sender, EventArgs e)
        {
            var printer = new PrinterSettings();
            // The cast gives a null name when no printer is selected.
            printer.PrinterName = (string)cmbImprimantes.SelectedItem;
            printer.Copies = (short)numCopies.Value;

            // A hidden or unbound invoice list yields a null SelectedValue, which becomes 0.
            var idFacture = cmbFactures.SelectedValue == null ? 0 : Convert.ToInt32(cmbFactures.SelectedValue);
            
            //-- Imprimante, PDF, Courriel ou Annuler
            Choix choix = Choix.imprimante;
            // Printer is the fallback when neither PDF nor email is checked.
            if (rdnPDF.Checked) choix = Choix.pdf;
            else if (rdnCourriel.Checked) choix = Choix.courriel;

            int? idCondVente = null;
            // Left null when the template list is empty, so no terms of sale are requested.
            if(cmbConditionVente.SelectedValue != null) idCondVente = Convert.ToInt32(cmbConditionVente.SelectedValue);

            int? idCondVenteVerso = null;
            if(cmbConditionVenteVerso.SelectedValue != null) idCondVenteVerso = Convert.ToInt32(cmbConditionVenteVerso.SelectedValue);

            System.IO.DirectoryInfo picsDirectory = null;
            // Only batch emails need a folder to collect files for zipping. Its name joins the
            // user name and a timestamp to the second under the temp path.
            if (impressionEnLot && choix == Choix.courriel && lstTransactions.Count > 0)
            {
                try
                {
                    // If the folder cannot be created, the message is shown and nothing is printed
                    // or sent.
                    picsDirectory = System.IO.Directory.CreateDirectory(System.IO.Path.GetTempPath() + "\\" + Auth.Usager.NomUsager + "_" + System.DateTime.Now.ToString("yyyyMMddhhmmss"));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }

            if (impressionEnLot)
            {
                string cheminSauvegardeExcel = string.Empty;
                // Several PDFs need a target folder. Cancelling the dialog aborts the whole batch,
                // while a single PDF passes an empty path.
                if (choix == Choix.pdf && lstTransactions.Count > 1)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "You must select the folder where the pdf invoices will be saved";
                    else message = "Vous devez sélectionner le dossier où les factures pdf seront enregistrées";
                    MessageBox.Show(message, "Attention");
                    var fbd = new FolderBrowserDialog();
                    if (fbd.ShowDialog().Equals(DialogResult.Cancel)) return;
                    cheminSauvegardeExcel = fbd.SelectedPath;
                }
                
                // The busy cursor is shown only for multi-transaction batches, and is reset to the
                // default after the loop in every case.
                if (lstTransactions.Count > 1) Cursor = Cursors.AppStarting;

                foreach (VmListeTransactions t in lstTransactions)
                {
                    // The invoice id is found by each row's invoice number. It stays 0 when the
                    // number is blank or no invoice matches.
                    var idFactTrans = 0;
                    if (!string.IsNullOrWhiteSpace(t.Facture))
                    {
                        var fact = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero(t.Facture);
                        if (fact != null) idFactTrans = fact.IdFacture;
                    }

                    // Printer, PDF, or an email with exactly one transaction goes through the
                    // regular print with that transaction reloaded by id. Several emails instead
                    // render each transaction into the temp folder.
                    if (choix != Choix.courriel || (choix == Choix.courriel && lstTransactions.Count == 1))
                        Methodes.ImprimerTransaction(Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(t.IdTransaction), idFactTrans, choix
                            , chkImprimerSeulementGroupe.Checked, idCondVente, idCondVenteVerso, printer, chkImprimerQte.Checked,
                            chkImprimerPrix.Checked, rdnSimpleInterligne.Checked, chkDetaillerIns.Checked, rdnImpDossierClient.Checked,
                            chkStoreToile.Checked, chkProcedeFabrication.Checked, false, null, null, cheminSauvegardeExcel);
                    else if (choix == Choix.courriel && lstTransactions.Count > 0)
                    {
                        // Points inside the folder created above, with an Invoices_ or Factures_
                        // prefix for the generated files.
                        var cheminCourriel = System.IO.Path.GetTempPath() + "\\" + picsDirectory.Name + "\\";
                        if (Langue.IsAnglais()) cheminCourriel += "\\Invoices_";
                        else cheminCourriel += "\\Factures_";

                        Methodes.ImprimerCourrielEnLot(Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(t.IdTransaction), idFactTrans, choix
                        , chkImprimerSeulementGroupe.Checked, idCondVente, idCondVenteVerso, printer, chkImprimerQte.Checked,
                        chkImprimerPrix.Checked, rdnSimpleInterligne.Checked, chkDetaillerIns.Checked, cheminCourriel);
                    }
                }
                Cursor = Cursors.Default;

                // With several emails the folder is zipped into a timestamped archive in the temp
                // path, and the mail client opens with it attached and no recipients. Any failure
                // is shown and the form still closes.
                if (choix == Choix.courriel && lstTransactions.Count > 1)
                {
                    try
                    {
                        var cheminZip = System.IO.Path.GetTempPath();
                        if (Langue.IsAnglais()) cheminZip += "\\Invoices_";
                        else cheminZip += "\\Factures_";

                        cheminZip += System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".zip";
                        System.IO.Compression.ZipFile.CreateFromDirectory(picsDirectory.FullName, cheminZip);
                        Methodes.OuvrirClientDeMessagerie(new List<string>(), Langue.IsAnglais() ? "Transactions' List" : "Liste des transactions", cheminZip);
                        Cursor = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        Cursor = Cursors.Default;
                        MessageBox.Show(ex.Message);
                    }
                }

                // Batch mode always closes here, so none of the single-transaction paths below
                // run.
                Close();
            }
            else if (chkImprimerCoupon.Checked)
            {
                var pos = new POS(Langue.IsAnglais(), printer.PrinterName, transactionEnCours, POS.Type.couponCaisse, false);
                pos.Print();
                Close();
            }
            else if (chkImprimerRecu.Checked)
            {
                // A receipt needs a real invoice. The pseudo entry (0) or no list (0) shows a
                // warning, and the form stays open.
                if (idFacture <= 0)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "You must select an invoice";
                    else message = "Vous devez sélectionner une facture";
                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    var recu = new POS(printer.PrinterName, transactionEnCours, POS.Type.recu, idFacture, 0, 0, false);
                    // The receipt is printed twice.
                    recu.Print();
                    recu.Print();
                    Close();
                }
            }
            else
            {
                // Regular path. An optional pickup slip comes first, then the transaction is
                // always printed through Methodes.ImprimerTransaction.
                Cursor = Cursors.AppStarting;
                if (chkImprimerCueillette.Checked)
                {
                    Livraisons livraison = null;
                    // Reuses the transaction's first existing delivery. Otherwise it creates a new
                    // direct-invoice delivery already marked printed and inserts it, so that
                    // IdLivraison is available for the location rows below.
                    var lstIdLiv = Livraisons.GetLstNumLivraisonPourTransaction(transactionEnCours.IdTransaction);
                    if (lstIdLiv.Count > 0) livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstIdLiv[0]);
                    else
                    {
                        livraison = new Livraisons(0,
                                   transactionEnCours.IdTransaction,
                                   Livraisons.GetProchainNumLivraison(transactionEnCours.IdTransaction),
                                   Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdInstallationBLPrepare(),
                                   Livraisons.TypeLivraison.factureDirecte);
                        livraison.IdSuccursale = transactionEnCours.IdSuccursale;
                        livraison.Date = DateTime.Now;
                        livraison.Imprime = true;
                        livraison.Insert();
                    }
                    var lstDetails = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParTransac(transactionEnCours.IdTransaction);
                    foreach(var det in lstDetails)
                    {
                        // Lines with no stock item have nothing to pick and are skipped.
                        if(det.IdStock == null || det.IdStock == 0) continue;
                        else if(det.QteVendue < 0)
                        {
                            //-- Si c'est une ligne retour on va venir les placer dans la localisation retour correspondante à la succursale
                            var localisationRetour = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParType(Localisation.Type.retour, transactionEnCours.IdSuccursale);
                            var locStock = LocalisationStock.GetLocalisationStockParLocalisationetStock(localisationRetour.Id, det.IdStock.Value);
                            if(locStock == null)
                            {
                                locStock = new LocalisationStock(det.IdStock.Value, localisationRetour.Id, 0);
                                LocalisationStock.Enregistrer(locStock, localisationRetour.IdSuccursale);
                            }

                            var livLoc = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonLoc(livraison.IdLivraison, det.IdLigneTransaction, locStock.Id);
                            // An existing row means this line was already handled for this
                            // delivery, so reprinting does not duplicate it.
                            if(livLoc != null) continue;

                            livLoc = new LivraisonsLocalisation(livraison.IdLivraison, det.IdLigneTransaction, locStock.Id);
                            livLoc.QteLivree = det.QteVendue.Value;
                            livLoc.Insert();

                            var cueillette = new Transaction.Cueillette(det.IdLigneTransaction, localisationRetour.Id);
                            cueillette.Quantite = det.QteVendue.Value;
                            cueillette.Insert();

                            continue;
                        }

                        // Spreads the sold quantity over the line's existing pickups in order,
                        // capping each at what remains. Example: sold 10 with pickups of 6 and 7
                        // gives 6, then 4 (capped), then stops. A pickup whose row already exists
                        // is skipped without reducing the remainder.
                        decimal qteALivrer = det.QteVendue ?? 0;
                        var lstCueillettes = Singleton.GetInstance.GetDatabase.GetCueillette.GetLstCueillette(det.IdLigneTransaction);
                        foreach(var cueillette in lstCueillettes)
                        {
                            if(qteALivrer <= 0) break;
                            LocalisationStock locStock = LocalisationStock.GetLocalisationStockParLocalisationetStock(cueillette.IdLocalisation, det.IdStock.Value);
                            if(locStock == null)
                            {
                                // A missing stock-location row is created with quantity 0 under
                                // the branch that owns the pickup's location.
                                var loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(cueillette.IdLocalisation, null, null, 0, null, null);
                                locStock = new LocalisationStock(det.IdStock.Value, cueillette.IdLocalisation, 0);
                                LocalisationStock.Enregistrer(locStock, loc.IdSuccursale);
                            }

                            LivraisonsLocalisation livLoc = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonLoc(livraison.IdLivraison, det.IdLigneTransaction, locStock.Id);
                            if(livLoc != null) continue;

                            livLoc = new LivraisonsLocalisation(livraison.IdLivraison, det.IdLigneTransaction, locStock.Id);
                            livLoc.QteLivree = cueillette.Quantite;
                            if(livLoc.QteLivree > qteALivrer) livLoc.QteLivree = qteALivrer;
                            livLoc.Insert();
                            
                            qteALivrer -= livLoc.QteLivree;
                        }
                    }


                    XtraLivraison xtraLiv = new XtraLivraison(transactionEnCours, livraison, XtraLivraison.AppelePar.cueillette);
                    // Transparency 255 makes the watermark invisible, so only a transaction whose
                    // pickup slip was never printed (null or false) prints without it.
                    if(transactionEnCours.CueilletteImprime == null || (transactionEnCours.CueilletteImprime != null && transactionEnCours.CueilletteImprime == false))
                        xtraLiv.Watermark.TextTransparency = 255;
                    xtraLiv.CreateDocument();

                    // The slip is printed on the chosen printer with the chosen number of copies.
                    var printTool = new DevExpress.XtraReports.UI.ReportPrintTool(xtraLiv);
                    printTool.PrinterSettings.PrinterName = printer.PrinterName;
                    printTool.PrinterSettings.Copies = printer.Copies;
                    printTool.Print();

                    //-- Validation pour voir si l'utilisateur possède une imprimante de cueillette par défaut dans une succursale, sinon on prendra celle par défaut
                    var impCueilletteDefaut = Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimanteCueilletteDefaut(Singleton.GetInstance.SuccursaleActive.numero,
                            Auth.UsagerComptoir == null ? Auth.Usager.Id : Auth.UsagerComptoir.Id);
                    if (!string.IsNullOrWhiteSpace(impCueilletteDefaut))
                    {
                        var printerCueillette = new PrinterSettings();
                        printerCueillette.PrinterName = impCueilletteDefaut;
                        printTool.PrinterSettings.PrinterName = impCueilletteDefaut;
                        printTool.Print();
                    }

                    // Marks the slip as printed both in storage and on the in-memory transaction,
                    // so later prints from this object keep the watermark.
                    transactionEnCours.UpdateCueilletteImprime();
                    transactionEnCours.CueilletteImprime = true;
                }

                // Runs after any pickup slip. The registration and multi-transaction fields are
                // passed here, and transactionEnCours may be null in those modes.
                Methodes.ImprimerTransaction(transactionEnCours, idFacture, choix, chkImprimerSeulementGroupe.Checked,
                    idCondVente, idCondVenteVerso, printer, chkImprimerQte.Checked, chkImprimerPrix.Checked, rdnSimpleInterligne.Checked,
                    chkDetaillerIns.Checked, rdnImpDossierClient.Checked,
                    chkStoreToile.Checked, chkProcedeFabrication.Checked, false, inscriptionEnCours, multiTransaction);
                Cursor = Cursors.Default;
                Close();
            }
        }

        /// <summary>
        /// Groups-only and detailed installations cannot be combined. The other box is unchecked
        /// before it is disabled, and its own handler, fired by that uncheck, only re-enables this
        /// box, so the final state stays consistent.
        /// </summary>
        private void chkImprimerSeulementGroupe_CheckedChanged(object sender, EventArgs e)
        {
            if (chkImprimerSeulementGroupe.Checked)
            {
                chkDetaillerIns.Checked = false;
                chkDetaillerIns.Enabled = false;
            }
            else chkDetaillerIns.Enabled = true;
        }

        /// <summary>
        /// Mirror of the groups-only handler. Checking this box clears and locks groups-only, and
        /// unchecking unlocks it.
        /// </summary>
        private void chkDetaillerIns_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDetaillerIns.Checked)
            {
                chkImprimerSeulementGroupe.Checked = false;
                chkImprimerSeulementGroupe.Enabled = false;
            }
            else chkImprimerSeulementGroupe.Enabled = true;
        }

        /// <summary>
        /// Fires on both check and uncheck, so toggling either way switches the printer. Priority:
        /// the counter user's own receipt printer, then the logged-in user's, then the branch
        /// default for that user. The branch lookup runs even when it is not used.
        /// </summary>
        private void chkImprimerRecu_CheckedChanged(object sender, EventArgs e)
        {
            //-- Validation pour voir si l'utilisateur possède une imprimante de reçu par défaut dans une succursale, sinon on prendra celle par défaut
            string imprimanteRecu = Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimanteRecuDefaut(Singleton.GetInstance.SuccursaleActive.numero,
                                        Auth.UsagerComptoir == null ? Auth.Usager.Id : Auth.UsagerComptoir.Id);

            if (Auth.UsagerComptoir != null && !string.IsNullOrWhiteSpace(Auth.UsagerComptoir.ImprimanteRecuDefault))
            {
                cmbImprimantes.SelectedItem = Auth.UsagerComptoir.ImprimanteRecuDefault;
            }
            else if (!string.IsNullOrWhiteSpace(Auth.Usager.ImprimanteRecuDefault))
            {
                cmbImprimantes.SelectedItem = Auth.Usager.ImprimanteRecuDefault;
            }
            else if (!string.IsNullOrWhiteSpace(imprimanteRecu))
            {
                cmbImprimantes.SelectedItem = imprimanteRecu;
            }
        }

        /// <summary>
        /// A customer file excludes prices, so the price box is forced off and locked. Unchecking
        /// restores it to checked and enabled.
        /// </summary>
        private void rdnImpDossierClient_CheckedChanged(object sender, EventArgs e)
        {
            chkImprimerPrix.Checked = !rdnImpDossierClient.Checked;
            chkImprimerPrix.Enabled = !rdnImpDossierClient.Checked;
        }

        private void cmbImprimantes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cmbImprimantes.SelectedItem == null) return;

            string printerName = (string)cmbImprimantes.SelectedItem;
            PrinterSettings printer = new PrinterSettings();
            printer.PrinterName = printerName;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose. Controls in Controls
            // are released by the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with French default texts. Defaults include single spacing, printer
        /// output, prices and quantities checked, and manufacturing processes checked but hidden
        /// until Chargement finds the module active.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpTransaction));
            qRibbonCaption1 = new QRibbonCaption();
            label1 = new Label();
            cmbImprimantes = new ComboBox();
            cmbFactures = new ComboBox();
            label2 = new Label();
            numCopies = new NumericUpDown();
            rdnSimpleInterligne = new RadioButton();
            rdnDoubleInterLigne = new RadioButton();
            grpSortie = new GroupBox();
            rdnCourriel = new RadioButton();
            rdnPDF = new RadioButton();
            rdnImprimante = new RadioButton();
            chkImprimerPrix = new CheckBox();
            chkImprimerQte = new CheckBox();
            chkImprimerCueillette = new CheckBox();
            chkImprimerSeulementGroupe = new CheckBox();
            chkImprimerRecu = new CheckBox();
            chkImprimerCoupon = new CheckBox();
            btnAnnuler = new QButton();
            btnImprimer = new QButton();
            lblConditionVente = new Label();
            cmbConditionVente = new ComboBox();
            chkDetaillerIns = new CheckBox();
            label3 = new Label();
            rdnImpDossierClient = new CheckBox();
            cmbConditionVenteVerso = new ComboBox();
            label4 = new Label();
            chkStoreToile = new CheckBox();
            chkProcedeFabrication = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numCopies).BeginInit();
            grpSortie.SuspendLayout();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(444, 28);
            qRibbonCaption1.TabIndex = 18;
            qRibbonCaption1.Text = "Impression de la transaction";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 44);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(76, 15);
            label1.TabIndex = 19;
            label1.Text = "Imprimantes";
            // 
            // cmbImprimantes
            // 
            cmbImprimantes.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbImprimantes.FormattingEnabled = true;
            cmbImprimantes.Location = new System.Drawing.Point(15, 59);
            cmbImprimantes.Name = "cmbImprimantes";
            cmbImprimantes.Size = new System.Drawing.Size(417, 23);
            cmbImprimantes.TabIndex = 0;
            cmbImprimantes.SelectedIndexChanged += new EventHandler(cmbImprimantes_SelectedIndexChanged);
            // 
            // cmbFactures
            // 
            cmbFactures.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFactures.FormattingEnabled = true;
            cmbFactures.Location = new System.Drawing.Point(15, 190);
            cmbFactures.Name = "cmbFactures";
            cmbFactures.Size = new System.Drawing.Size(200, 23);
            cmbFactures.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(249, 98);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(108, 15);
            label2.TabIndex = 20;
            label2.Text = "Nombre de copies";
            // 
            // numCopies
            // 
            numCopies.Location = new System.Drawing.Point(363, 96);
            numCopies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numCopies.Name = "numCopies";
            numCopies.Size = new System.Drawing.Size(69, 21);
            numCopies.TabIndex = 2;
            numCopies.TabStop = false;
            numCopies.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // rdnSimpleInterligne
            // 
            rdnSimpleInterligne.AutoSize = true;
            rdnSimpleInterligne.Checked = true;
            rdnSimpleInterligne.Location = new System.Drawing.Point(15, 94);
            rdnSimpleInterligne.Name = "rdnSimpleInterligne";
            rdnSimpleInterligne.Size = new System.Drawing.Size(118, 19);
            rdnSimpleInterligne.TabIndex = 21;
            rdnSimpleInterligne.TabStop = true;
            rdnSimpleInterligne.Text = "Simple interligne";
            rdnSimpleInterligne.UseVisualStyleBackColor = true;
            // 
            // rdnDoubleInterLigne
            // 
            rdnDoubleInterLigne.AutoSize = true;
            rdnDoubleInterLigne.Location = new System.Drawing.Point(15, 112);
            rdnDoubleInterLigne.Name = "rdnDoubleInterLigne";
            rdnDoubleInterLigne.Size = new System.Drawing.Size(119, 19);
            rdnDoubleInterLigne.TabIndex = 22;
            rdnDoubleInterLigne.Text = "Double interligne";
            rdnDoubleInterLigne.UseVisualStyleBackColor = true;
            // 
            // grpSortie
            // 
            grpSortie.Controls.Add(rdnCourriel);
            grpSortie.Controls.Add(rdnPDF);
            grpSortie.Controls.Add(rdnImprimante);
            grpSortie.Location = new System.Drawing.Point(243, 123);
            grpSortie.Name = "grpSortie";
            grpSortie.Size = new System.Drawing.Size(189, 90);
            grpSortie.TabIndex = 23;
            grpSortie.TabStop = false;
            grpSortie.Text = "Sortie";
            // 
            // rdnCourriel
            // 
            rdnCourriel.AutoSize = true;
            rdnCourriel.Location = new System.Drawing.Point(13, 64);
            rdnCourriel.Name = "rdnCourriel";
            rdnCourriel.Size = new System.Drawing.Size(68, 19);
            rdnCourriel.TabIndex = 2;
            rdnCourriel.Text = "Courriel";
            rdnCourriel.UseVisualStyleBackColor = true;
            // 
            // rdnPDF
            // 
            rdnPDF.AutoSize = true;
            rdnPDF.Location = new System.Drawing.Point(13, 44);
            rdnPDF.Name = "rdnPDF";
            rdnPDF.Size = new System.Drawing.Size(49, 19);
            rdnPDF.TabIndex = 1;
            rdnPDF.Text = "PDF";
            rdnPDF.UseVisualStyleBackColor = true;
            // 
            // rdnImprimante
            // 
            rdnImprimante.AutoSize = true;
            rdnImprimante.Checked = true;
            rdnImprimante.Location = new System.Drawing.Point(13, 24);
            rdnImprimante.Name = "rdnImprimante";
            rdnImprimante.Size = new System.Drawing.Size(88, 19);
            rdnImprimante.TabIndex = 0;
            rdnImprimante.TabStop = true;
            rdnImprimante.Text = "Imprimante";
            rdnImprimante.UseVisualStyleBackColor = true;
            rdnImprimante.CheckedChanged += new EventHandler(rdnImprimante_CheckedChanged);
            // 
            // chkImprimerPrix
            // 
            chkImprimerPrix.AutoSize = true;
            chkImprimerPrix.Checked = true;
            chkImprimerPrix.CheckState = CheckState.Checked;
            chkImprimerPrix.Location = new System.Drawing.Point(15, 283);
            chkImprimerPrix.Name = "chkImprimerPrix";
            chkImprimerPrix.Size = new System.Drawing.Size(118, 19);
            chkImprimerPrix.TabIndex = 24;
            chkImprimerPrix.TabStop = false;
            chkImprimerPrix.Text = "Imprimer les prix";
            chkImprimerPrix.UseVisualStyleBackColor = true;
            // 
            // chkImprimerQte
            // 
            chkImprimerQte.AutoSize = true;
            chkImprimerQte.Checked = true;
            chkImprimerQte.CheckState = CheckState.Checked;
            chkImprimerQte.Location = new System.Drawing.Point(15, 308);
            chkImprimerQte.Name = "chkImprimerQte";
            chkImprimerQte.Size = new System.Drawing.Size(148, 19);
            chkImprimerQte.TabIndex = 25;
            chkImprimerQte.TabStop = false;
            chkImprimerQte.Text = "Imprimer les quantités";
            chkImprimerQte.UseVisualStyleBackColor = true;
            // 
            // chkImprimerCueillette
            // 
            chkImprimerCueillette.AutoSize = true;
            chkImprimerCueillette.Location = new System.Drawing.Point(256, 283);
            chkImprimerCueillette.Name = "chkImprimerCueillette";
            chkImprimerCueillette.Size = new System.Drawing.Size(182, 19);
            chkImprimerCueillette.TabIndex = 27;
            chkImprimerCueillette.TabStop = false;
            chkImprimerCueillette.Text = "Imprimer le bon de cueillette";
            chkImprimerCueillette.UseVisualStyleBackColor = true;
            // 
            // chkImprimerSeulementGroupe
            // 
            chkImprimerSeulementGroupe.AutoSize = true;
            chkImprimerSeulementGroupe.Location = new System.Drawing.Point(15, 333);
            chkImprimerSeulementGroupe.Name = "chkImprimerSeulementGroupe";
            chkImprimerSeulementGroupe.Size = new System.Drawing.Size(204, 19);
            chkImprimerSeulementGroupe.TabIndex = 26;
            chkImprimerSeulementGroupe.TabStop = false;
            chkImprimerSeulementGroupe.Text = "Imprimer seulement les groupes";
            chkImprimerSeulementGroupe.UseVisualStyleBackColor = true;
            chkImprimerSeulementGroupe.CheckedChanged += new EventHandler(chkImprimerSeulementGroupe_CheckedChanged);
            // 
            // chkImprimerRecu
            // 
            chkImprimerRecu.AutoSize = true;
            chkImprimerRecu.Location = new System.Drawing.Point(256, 333);
            chkImprimerRecu.Name = "chkImprimerRecu";
            chkImprimerRecu.Size = new System.Drawing.Size(116, 19);
            chkImprimerRecu.TabIndex = 29;
            chkImprimerRecu.TabStop = false;
            chkImprimerRecu.Text = "Imprimer le reçu";
            chkImprimerRecu.UseVisualStyleBackColor = true;
            chkImprimerRecu.CheckedChanged += new EventHandler(chkImprimerRecu_CheckedChanged);
            // 
            // chkImprimerCoupon
            // 
            chkImprimerCoupon.AutoSize = true;
            chkImprimerCoupon.Location = new System.Drawing.Point(256, 308);
            chkImprimerCoupon.Name = "chkImprimerCoupon";
            chkImprimerCoupon.Size = new System.Drawing.Size(188, 19);
            chkImprimerCoupon.TabIndex = 28;
            chkImprimerCoupon.TabStop = false;
            chkImprimerCoupon.Text = "Imprimer le coupon de caisse";
            chkImprimerCoupon.UseVisualStyleBackColor = true;
            // 
            // btnAnnuler
            // 
            btnAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAnnuler.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            btnAnnuler.Image = null;
            btnAnnuler.Location = new System.Drawing.Point(149, 519);
            btnAnnuler.Name = "btnAnnuler";
            btnAnnuler.Size = new System.Drawing.Size(75, 30);
            btnAnnuler.TabIndex = 30;
            btnAnnuler.TabStop = false;
            btnAnnuler.Text = "Annuler";
            btnAnnuler.Click += new EventHandler(btnAnnuler_Click);
            // 
            // btnImprimer
            // 
            btnImprimer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnImprimer.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            btnImprimer.Image = null;
            btnImprimer.Location = new System.Drawing.Point(230, 519);
            btnImprimer.Name = "btnImprimer";
            btnImprimer.Size = new System.Drawing.Size(75, 30);
            btnImprimer.TabIndex = 31;
            btnImprimer.TabStop = false;
            btnImprimer.Text = "OK";
            btnImprimer.Click += new EventHandler(btnImprimer_Click);
            // 
            // lblConditionVente
            // 
            lblConditionVente.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblConditionVente.AutoSize = true;
            lblConditionVente.Cursor = Cursors.Default;
            lblConditionVente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblConditionVente.ForeColor = System.Drawing.SystemColors.ControlText;
            lblConditionVente.Location = new System.Drawing.Point(12, 441);
            lblConditionVente.Name = "lblConditionVente";
            lblConditionVente.Size = new System.Drawing.Size(202, 15);
            lblConditionVente.TabIndex = 32;
            lblConditionVente.Text = "Conditions de vente en bas de page";
            // 
            // cmbConditionVente
            // 
            cmbConditionVente.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmbConditionVente.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbConditionVente.FormattingEnabled = true;
            cmbConditionVente.Location = new System.Drawing.Point(256, 439);
            cmbConditionVente.Name = "cmbConditionVente";
            cmbConditionVente.Size = new System.Drawing.Size(176, 23);
            cmbConditionVente.TabIndex = 33;
            cmbConditionVente.TabStop = false;
            // 
            // chkDetaillerIns
            // 
            chkDetaillerIns.AutoSize = true;
            chkDetaillerIns.Location = new System.Drawing.Point(15, 358);
            chkDetaillerIns.Name = "chkDetaillerIns";
            chkDetaillerIns.Size = new System.Drawing.Size(159, 19);
            chkDetaillerIns.TabIndex = 34;
            chkDetaillerIns.TabStop = false;
            chkDetaillerIns.Text = "Détailler les installations";
            chkDetaillerIns.UseVisualStyleBackColor = true;
            chkDetaillerIns.CheckedChanged += new EventHandler(chkDetaillerIns_CheckedChanged);
            // 
            // label3
            // 
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(47, 247);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(187, 27);
            label3.TabIndex = 36;
            label3.Text = "Exclue tous les prix et totaux. Ceci n'est pas une facture.";
            // 
            // rdnImpDossierClient
            // 
            rdnImpDossierClient.AutoSize = true;
            rdnImpDossierClient.Location = new System.Drawing.Point(15, 227);
            rdnImpDossierClient.Name = "rdnImpDossierClient";
            rdnImpDossierClient.Size = new System.Drawing.Size(181, 19);
            rdnImpDossierClient.TabIndex = 36;
            rdnImpDossierClient.Text = "Imprimer le dossier du client";
            rdnImpDossierClient.UseVisualStyleBackColor = true;
            rdnImpDossierClient.CheckedChanged += new EventHandler(rdnImpDossierClient_CheckedChanged);
            // 
            // cmbConditionVenteVerso
            // 
            cmbConditionVenteVerso.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmbConditionVenteVerso.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbConditionVenteVerso.FormattingEnabled = true;
            cmbConditionVenteVerso.Location = new System.Drawing.Point(256, 468);
            cmbConditionVenteVerso.Name = "cmbConditionVenteVerso";
            cmbConditionVenteVerso.Size = new System.Drawing.Size(176, 23);
            cmbConditionVenteVerso.TabIndex = 38;
            cmbConditionVenteVerso.TabStop = false;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label4.AutoSize = true;
            label4.Cursor = Cursors.Default;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.ForeColor = System.Drawing.SystemColors.ControlText;
            label4.Location = new System.Drawing.Point(12, 470);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(163, 15);
            label4.TabIndex = 37;
            label4.Text = "Conditions de vente au verso";
            // 
            // chkStoreToile
            // 
            chkStoreToile.AutoSize = true;
            chkStoreToile.Location = new System.Drawing.Point(15, 383);
            chkStoreToile.Name = "chkStoreToile";
            chkStoreToile.Size = new System.Drawing.Size(322, 19);
            chkStoreToile.TabIndex = 39;
            chkStoreToile.TabStop = false;
            chkStoreToile.Text = "Imprimer les formulaires de commande de store / toile";
            chkStoreToile.UseVisualStyleBackColor = true;
            // 
            // chkProcedeFabrication
            // 
            chkProcedeFabrication.AutoSize = true;
            chkProcedeFabrication.Checked = true;
            chkProcedeFabrication.CheckState = CheckState.Checked;
            chkProcedeFabrication.Location = new System.Drawing.Point(15, 409);
            chkProcedeFabrication.Name = "chkProcedeFabrication";
            chkProcedeFabrication.Size = new System.Drawing.Size(226, 19);
            chkProcedeFabrication.TabIndex = 40;
            chkProcedeFabrication.Text = "Imprimer les procédés de fabrication";
            chkProcedeFabrication.UseVisualStyleBackColor = true;
            chkProcedeFabrication.Visible = false;
            // 
            // frmImpTransaction
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(444, 570);
            Controls.Add(chkProcedeFabrication);
            Controls.Add(chkStoreToile);
            Controls.Add(cmbConditionVenteVerso);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(rdnImpDossierClient);
            Controls.Add(chkDetaillerIns);
            Controls.Add(chkImprimerPrix);
            Controls.Add(cmbConditionVente);
            Controls.Add(lblConditionVente);
            Controls.Add(btnImprimer);
            Controls.Add(btnAnnuler);
            Controls.Add(chkImprimerRecu);
            Controls.Add(chkImprimerCoupon);
            Controls.Add(chkImprimerCueillette);
            Controls.Add(chkImprimerSeulementGroupe);
            Controls.Add(chkImprimerQte);
            Controls.Add(grpSortie);
            Controls.Add(rdnDoubleInterLigne);
            Controls.Add(rdnSimpleInterligne);
            Controls.Add(numCopies);
            Controls.Add(label2);
            Controls.Add(cmbFactures);
            Controls.Add(cmbImprimantes);
            Controls.Add(label1);
            Controls.Add(qRibbonCaption1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmImpTransaction";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Impression de la transaction";
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
            ((System.ComponentModel.ISupportInitialize)numCopies).EndInit();
            grpSortie.ResumeLayout(false);
            grpSortie.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
