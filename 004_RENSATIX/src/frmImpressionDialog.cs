/*
 * Shows a print-options dialog whose controls and behaviour depend on the report kind. Each
 * constructor stores the report kind and its data, then enables, checks or hides output and format
 * controls to suit that kind. The Load handler then adds further per-kind adjustments and fills
 * the printer list. On OK, one group of kinds only has the user's choices copied into public
 * fields (output, printer, copies, sort, display and checkbox flags) for the caller to read after
 * the form closes. The other kinds are previewed, printed, saved as PDF or emailed right here, and
 * Cancel sets the output to annule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dapper;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using Microsoft.VisualBasic.FileIO;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Pdf;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.PDF;
using DevForm = DevExpress.XtraEditors.XtraForm;
using static RENSATIX.Entites.InstallationAssignation;
using static RENSATIX.Entites.Singleton;
using Paiement = RENSATIX.Entites.Transaction.Paiement;
using static RENSATIX.ImpRapport;

namespace RENSATIX
{
    public partial class frmImpressionDialog : QRibbonForm
    {

        /// <summary>
        /// Which extra data the BO report shows; btnImprimer_Click picks horaire over reserve when
        /// both boxes are checked, and aucun when neither is.
        /// </summary>
        public enum Afficher { aucun, reserve, horaire };
        /// <summary>
        /// Output the caller reads from SortieSelectionnee after the dialog closes. annule comes
        /// from Cancel and from a service call already saved as PDF or emailed, so the caller has
        /// nothing left to produce. ecran is the first member, so it is the value of a
        /// SortieSelectionnee that is never assigned.
        /// </summary>
        public enum Sortie { ecran, imprimante, pdf, tableur, courriel, graphique, annule };
        /// <summary>
        /// Sort order for the BO report, taken from the "Trier par" radios; fournisseur unless the
        /// user picks Produit, since rdnTrierParFourn starts checked.
        /// </summary>
        public enum TrierPar { fournisseur, produit };
        /// <summary>
        /// Report kind. Constructors and the Load handler branch on it to shape the controls, and
        /// btnImprimer_Click uses it to choose between returning the choices to the caller and
        /// producing the report here.
        /// </summary>
        public enum quelRapport { ListeFactures, JournalVentes, ListeEncaissements, listeTransactionsPoseur,
            Horaire, statistiqueVente, evaluationInventaire, gestion, mouvementInv, BO,
            produitEnCommande, transport, qteMin, commande, reception, historiqueFacture, produitACommander,
            listeTransaction, livraison, MAJVentes, ententeFourn, balanceCaisse, appelService, balanceCaisseBordereau,
            couponCaisse, mesure, livraisonNonSorti, rapportAchat, requisition, commission, gestionInstallation };

        /// <summary>
        /// Payment details passed with lstIdLigneTransac to the listeTransactionsPoseur report; the
        /// constructor that takes both lists sets them.
        /// </summary>
        private List<Entites.DetailPaiementPoseur> lstDtlPaiement;
        /// <summary>
        /// Schedule rows for the Horaire report; with type, dateDHoraire and dateFHoraire they come
        /// from the schedule constructor and go unchanged to ImpRapport.
        /// </summary>
        private List<Entites.HoraireJour> lstHoraire;
        private ImpRapport.Horaire type;
        private DateTime dateDHoraire;
        private DateTime dateFHoraire;

        /// <summary>
        /// Rows for the MAJVentes report; the MAJRapport constructor stores them only when the kind
        /// is MAJVentes.
        /// </summary>
        private List<ImpRapport.MAJRapport> CeRapport;
        /// <summary>
        /// Service call id from the idEntite constructor when the kind is appelService; PDF and
        /// email output build the document from it.
        /// </summary>
        private int idAppelService;
        /// <summary>
        /// Supplier id from idEntite for livraison; Load looks it up to decide whether the
        /// work-order email checkbox can be used.
        /// </summary>
        private int idfournisseurService;
        /// <summary>
        /// Given as DatePaiement to the invoice, sales journal and receipts reports, passed to
        /// MAJVentes, and used to fetch payments for the one-day-per-page receipts list; the
        /// MAJRapport constructor sets it.
        /// </summary>
        private DateTime datePaiement;
        /// <summary>
        /// When true, the receipts list is built from payments fetched for datePaiement and
        /// filtered by branch, instead of by the report's own query.
        /// </summary>
        private Boolean unJourParPage;
        /// <summary>
        /// When false, Load enables spreadsheet output for the commission report.
        /// </summary>
        private Boolean estSommaire;
        private List<int> lstIdLigneTransac;
        private RENSATIX.Comptabilite.Fournisseur fournisseur;

        /// <summary>
        /// Outputs read by the caller after the form closes; btnImprimer_Click copies them from the
        /// checkboxes.
        /// </summary>
        public bool InclureNote;
        /// <summary>
        /// Input, not output: Load checks the email radio when this is true, so the caller must set
        /// it before showing the form.
        /// </summary>
        public bool Courriel;
        public bool ImprimerPrix;
        public bool GrouperProduitFabrication;

        public quelRapport typeRapport;

        /// <summary>
        /// Output choices for the caller. TrierParSelectionne and AfficherSelectionne are only
        /// written for BO; other kinds leave them at fournisseur and aucun.
        /// </summary>
        public Sortie SortieSelectionnee;
        public TrierPar TrierParSelectionne;
        public Afficher AfficherSelectionne;
        /// <summary>
        /// Copied from the work-order checkbox, which Load only shows for livraison.
        /// </summary>
        public bool EnvoyerParCourriel;


        // Until a printer is chosen (screen output), the default one: its callers give it to PrinterSettings.PrinterName, and Mono reads no null name as the default printer.
        public string ImprimanteChoisie = new System.Drawing.Printing.PrinterSettings().PrinterName;
        /// <summary>
        /// Copies from txtCopie cast to short. The designer leaves NumericUpDown's default range of
        /// 0 to 100 with a value of 1. It is set only when printer output is chosen; otherwise it
        /// stays 0.
        /// </summary>
        public short NbrCopies;
        /// <summary>
        /// Branch filter set by the caller and passed to the reports. Above 0 it drops other
        /// branches' payments: 3 keeps only payments whose IdSuccursale is 3, while 0 keeps all of
        /// them.
        /// </summary>
        public int succSelectionnee;

        /// <summary>
        /// Stores the supplier and kind, then shapes the controls. The designer starts with Écran
        /// checked and, among outputs, only Écran and Imprimante enabled; each block below turns on
        /// extra outputs or forces a choice for the kinds that need it.
        /// </summary>
        public frmImpressionDialog(quelRapport typeDeRapport, string titre, Comptabilite.Fournisseur fournisseur)
        {
            // Must come first: ChargerTraduction and the blocks below write to controls it
            // creates, and translating afterwards keeps the designer's French texts from
            // overwriting the English ones.
            this.InitializeComponent();

            this.ChargerTraduction();

            this.fournisseur = fournisseur;
            this.typeRapport = typeDeRapport;
            this.Text = titre;

            // BO disables the format radios, enables spreadsheet output and shows the sort group
            // and both display checkboxes, which btnImprimer_Click reads only for BO.
            if (typeRapport == quelRapport.BO)
            {
                radDetaille.Enabled = false;
                radSommaire.Enabled = false;
                radTableur.Enabled = true;
                grptrierPar.Visible = true;
                chkAfficherHoraire.Visible = true;
                chkAfficherReserve.Visible = true;
            }
            // At most one branch of this chain runs per kind; the separate ifs below add to it, so
            // appelService gets PDF here and more settings further down.
            if (typeRapport == quelRapport.produitEnCommande)
            {
                radTableur.Enabled = true;
            }
            else if (typeRapport == quelRapport.requisition)
                radPDF.Enabled = true;
            else if (typeRapport == quelRapport.livraison)
            {
                // Checking printer unchecks Écran in the same panel and raises CheckedChanged, so
                // activerImprimante enables the printer list and copies box.
                radImprimante.Checked = true;
            }
            else if (typeRapport == quelRapport.MAJVentes)
            {
                // Both radios are disabled but printer stays checked, so the user cannot change
                // the output; OK also forces printer for MAJVentes.
                radImprimante.Enabled = false;
                radEcran.Enabled = false;
                radImprimante.Checked = true;
            }
            else if (typeRapport == quelRapport.commande ||
                typeRapport == quelRapport.appelService)
                radPDF.Enabled = true;
            else if (typeRapport == quelRapport.mesure ||
                typeRapport == quelRapport.gestionInstallation)
            {
                // mesure and gestionInstallation also offer PDF and email.
                radPDF.Enabled = true;
                rdnCourriel.Enabled = true;
            }

            // Service calls hide the format panel, remove screen output and start on printer, with
            // email available.
            if (typeRapport == quelRapport.appelService)
            {
                radDetaille.Enabled = false;
                radSommaire.Enabled = false;
                rdnCourriel.Enabled = true;
                radEcran.Enabled = false;
                radImprimante.Checked = true;
                gbFormat.Visible = false;
            }

            // Cash balance, deposit slip and coupon can only go to the printer, and their format
            // radios are locked on the default Sommaire.
            if (typeRapport == quelRapport.balanceCaisse ||
                typeRapport == quelRapport.balanceCaisseBordereau || 
                typeRapport == quelRapport.couponCaisse)
            {
                radImprimante.Checked = true;
                radEcran.Enabled = false;
                radDetaille.Enabled = false;
                radSommaire.Enabled = false;
            }

            // Purchase report: format locked on Sommaire; Écran is already enabled by the designer
            // and stays so.
            if(typeRapport == quelRapport.rapportAchat)
            {
                radDetaille.Enabled = false;
                radSommaire.Enabled = false;
                radEcran.Enabled = true;
            }

            // Hides the format panel and its heading, preselects printer and shows the price
            // checkbox, whose state becomes ImprimerPrix on OK.
            if (typeRapport == quelRapport.gestionInstallation)
            {
                gbFormat.Visible = false;
                label2.Visible = false;
                radImprimante.Checked = true;
                chkImprimerPrix.Visible = true;
            }
        }

        /// <summary>
        /// Same control rules as the supplier constructor, plus an optional email preselection.
        /// </summary>
        public frmImpressionDialog(quelRapport typeDeRapport, string titre, bool courriel = false)
        {
            this.InitializeComponent();

            this.ChargerTraduction();
            
            this.typeRapport = typeDeRapport;
            this.Text = titre;

            if (typeRapport == quelRapport.BO)
            {
                radDetaille.Enabled = false;
                radSommaire.Enabled = false;
                radTableur.Enabled = true;
                grptrierPar.Visible = true;
                chkAfficherHoraire.Visible = true;
                chkAfficherReserve.Visible = true;
            }
            if (typeRapport == quelRapport.produitEnCommande)
            {
                radTableur.Enabled = true;
            }
            else if (typeRapport == quelRapport.requisition)
                radPDF.Enabled = true;
            else if (typeRapport == quelRapport.livraison)
            {
                radImprimante.Checked = true;
            }
            else if (typeRapport == quelRapport.MAJVentes)
            {
                radImprimante.Enabled = false;
                radEcran.Enabled = false;
                radImprimante.Checked = true;
            }
            else if (typeRapport == quelRapport.commande ||
                typeRapport == quelRapport.appelService)
                radPDF.Enabled = true;
            else if (typeRapport == quelRapport.mesure ||
                typeRapport == quelRapport.gestionInstallation)
            {
                radPDF.Enabled = true;
                rdnCourriel.Enabled = true;
            }

            if (typeRapport == quelRapport.appelService)
            {
                radDetaille.Enabled = false;
                radSommaire.Enabled = false;
                rdnCourriel.Enabled = true;
                radEcran.Enabled = false;
                radImprimante.Checked = true;
                gbFormat.Visible = false;
            }

            if (typeRapport == quelRapport.balanceCaisse ||
                typeRapport == quelRapport.balanceCaisseBordereau ||
                typeRapport == quelRapport.couponCaisse)
            {
                radImprimante.Checked = true;
                radEcran.Enabled = false;
                radDetaille.Enabled = false;
                radSommaire.Enabled = false;
            }

            if (typeRapport == quelRapport.rapportAchat)
            {
                radDetaille.Enabled = false;
                radSommaire.Enabled = false;
                radEcran.Enabled = true;
            }

            if (typeRapport == quelRapport.gestionInstallation)
            {
                gbFormat.Visible = false;
                label2.Visible = false;
                radImprimante.Checked = true;
                chkImprimerPrix.Visible = true;
            }

            // Runs last so it overrides the printer preselections above: gestionInstallation with
            // courriel true ends with email checked and printer unchecked.
            if (courriel) rdnCourriel.Checked = true;
        }

        /// <summary>
        /// idEntite means a service call id for appelService and a supplier id for livraison; every
        /// kind starts on printer output.
        /// </summary>
        public frmImpressionDialog(quelRapport typeDeRapport,
                                     string titre, int idEntite)
        {
            this.InitializeComponent();

            this.ChargerTraduction();

            this.typeRapport = typeDeRapport;
            this.Text = titre;

            radImprimante.Checked = true;
            if (typeRapport == quelRapport.appelService)
            {
                // Unlike the other constructors, this path keeps screen output enabled for service
                // calls and enables PDF and email.
                radPDF.Enabled = true;
                radDetaille.Enabled = false;
                radSommaire.Enabled = false;
                rdnCourriel.Enabled = true;
                radEcran.Enabled = true;
                radImprimante.Checked = true;
                gbFormat.Visible = false;
                this.idAppelService = idEntite;
            }
            else if (typeRapport == quelRapport.livraison)
                this.idfournisseurService = idEntite;
        }

        /// <summary>
        /// MAJVentes path: stores the date and rows, locks output on printer; BO and livraison get
        /// the same settings as in the other constructors.
        /// </summary>
        public frmImpressionDialog(quelRapport typeDeRapport,
                                     string titre, List<MAJRapport> ceRapport, DateTime date)
        {
            this.InitializeComponent();
            
            this.ChargerTraduction();

            datePaiement = date;

            this.typeRapport = typeDeRapport;
            this.Text = titre;

            if (typeRapport == quelRapport.BO)
            {
                radDetaille.Enabled = false;
                radSommaire.Enabled = false;
                radTableur.Enabled = true;
                grptrierPar.Visible = true;
                chkAfficherHoraire.Visible = true;
                chkAfficherReserve.Visible = true;
            }

            if (typeRapport == quelRapport.livraison)
            {
                radImprimante.Checked = true;
            }

            if (typeRapport == quelRapport.MAJVentes)
            {
                radImprimante.Enabled = false;
                radEcran.Enabled = false;
                radImprimante.Checked = true;
                CeRapport = ceRapport;
            }
        }
        /// <summary>
        /// Poseur transactions: no control changes, only the data for the report.
        /// </summary>
        public frmImpressionDialog(quelRapport typeDeRapport, string titre,
            List<Entites.DetailPaiementPoseur> lst, List<int> lstIdLigneTransac)
        {
            this.InitializeComponent();

            this.ChargerTraduction();
            
            this.typeRapport = typeDeRapport;
            this.lstIdLigneTransac = lstIdLigneTransac;
            this.Text = titre;
            this.lstDtlPaiement = lst;
        }
        /// <summary>
        /// Schedule report: no control changes, only the data and the date range for the report.
        /// </summary>
        public frmImpressionDialog(quelRapport typeDeRapport, string titre, ImpRapport.Horaire type, List<HoraireJour> lstHoraire, DateTime dateD, DateTime dateF)
        {
            this.InitializeComponent();

            this.ChargerTraduction();
            
            this.typeRapport = typeDeRapport;
            this.Text = titre;
            this.lstHoraire = lstHoraire;
            this.type = type;
            this.dateDHoraire = dateD;
            this.dateFHoraire = dateF;
        }

        /// <summary>
        /// Fills the combo with every installed printer name, selects the system default, then for
        /// deliveries prefers a stored delivery printer.
        /// </summary>
        private void listeImprimantes()
        {
            String strHolder;
            strHolder = "";
            System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
            for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
            {
                strHolder = System.Drawing.Printing.PrinterSettings.InstalledPrinters[i];
                cboImprimantes.Items.Add(strHolder);
            }

            // A new PrintDocument names no printer explicitly, so its settings report the default
            // printer, and that name is selected.
            if (doc.PrinterSettings.IsDefaultPrinter)
            {
                this.cboImprimantes.SelectedItem = doc.PrinterSettings.PrinterName;
            }

            // Stored delivery printer for the active branch and for the counter user when one is
            // logged in, else for the regular user.
            var imprimante = GetInstance.GetDatabase.GetSuccursale.GetImprimanteLivraisonDefaut(GetInstance.SuccursaleActive.numero,
                Auth.UsagerComptoir == null ? Auth.Usager.Id : Auth.UsagerComptoir.Id); //Utilisé plus tard

            // Only deliveries use it; a blank value keeps the default selection.
            if (typeRapport == quelRapport.livraison &&
                !string.IsNullOrWhiteSpace(imprimante)) // Imprimante par défaut
                this.cboImprimantes.SelectedItem = imprimante;
        }

        /// <summary>
        /// Wired to Écran, Imprimante, PDF, Tableur and Graphique. Email is not wired, but checking
        /// it unchecks the previously checked radio, whose handler then runs, so the printer list
        /// and copies box always follow radImprimante.
        /// </summary>
        private void activerImprimante(object sender, EventArgs e)
        {
            bool active = false;
            if (radImprimante.Checked)
            {
                active = true;
            }

            this.cboImprimantes.Enabled = active;
            this.txtCopie.Enabled = active;
        }

        /// <summary>
        /// Format radio changes move focus to OK, which is the AcceptButton, so Enter confirms.
        /// </summary>
        private void focusSurImprimer(object sender, EventArgs e)
        {
            btnImprimer.Focus();
        }

        /// <summary>
        /// Swaps designer French texts for English when the app language is English. The title
        /// comes from the constructor argument and OK needs no change; Load sets the error label
        /// text itself.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.autoLabel1.Text = "Printers";
                this.autoLabel2.Text = "Copies";
                this.gbSortie.Text = "Output";
                this.label1.Text = "Output";
                this.radEcran.Text = "Screen";
                this.radImprimante.Text = "Printer";
                this.radPDF.Text = "PDF";
                this.radTableur.Text = "Excel";
                this.radGraphique.Text = "Chart";
                this.rdnCourriel.Text = "Email";

                this.gbFormat.Text = "Report format";
                this.label2.Text = "Report format";
                this.radSommaire.Text = "Summary";
                this.radDetaille.Text = "Detailed";
                this.grptrierPar.Text = "Sort by";
                this.rdnTrierParFourn.Text = "Supplier";
                this.rdnTrierParProduit.Text = "Product";
                this.chkAfficherReserve.Text = "Display reserves";
                this.chkAfficherHoraire.Text = "Display schedule";

                this.btnAnnuler.Text = "Cancel";
                this.chkInclureNote.Text = "Include notes";

                this.chkEnvoyerBonTravail.Text = "E-mail the work order to the service provider";
                this.chkImprimerPrix.Text = "Print prices";

                this.chkGrouperProduitFabrication.Text = "Group stocks from the same production line";
            }
        }

        /// <summary>
        /// Two paths: the kinds listed in the condition only store the choices and close, while the
        /// rest are produced here before closing.
        /// </summary>
        private void btnImprimer_Click(object sender, EventArgs e)
        {
            // Set before branching so both paths report it.
            this.InclureNote = this.chkInclureNote.Checked;

            // True when the kind is one of those listed or gestionInstallation. commande only
            // records the output for the caller, while ListeFactures fails the test and is built
            // in the else path.
            if (!(typeRapport != quelRapport.statistiqueVente && typeRapport != quelRapport.evaluationInventaire && typeRapport != quelRapport.gestion &&
                typeRapport != quelRapport.mouvementInv && typeRapport != quelRapport.BO && typeRapport != quelRapport.produitEnCommande && typeRapport != quelRapport.transport &&
                typeRapport != quelRapport.qteMin && typeRapport != quelRapport.commande && typeRapport != quelRapport.reception && typeRapport != quelRapport.produitACommander &&
                typeRapport != quelRapport.listeTransaction && typeRapport != quelRapport.livraison && typeRapport != quelRapport.balanceCaisse && typeRapport != quelRapport.balanceCaisseBordereau &&
                typeRapport != quelRapport.couponCaisse && typeRapport != quelRapport.mesure && typeRapport != quelRapport.rapportAchat && typeRapport != quelRapport.requisition &&
                typeRapport != quelRapport.commission) || typeRapport == quelRapport.gestionInstallation)
            {
                // Radios in one panel are exclusive; if none is checked, SortieSelectionnee keeps
                // its previous value.
                if (radEcran.Checked) SortieSelectionnee = Sortie.ecran;
                else if (radImprimante.Checked)
                {
                    SortieSelectionnee = Sortie.imprimante;
                    // Overwrites the default printer name with the combo selection; with screen or
                    // file output ImprimanteChoisie keeps the default name.
                    this.ImprimanteChoisie = (String)cboImprimantes.SelectedItem;
                    this.NbrCopies = (short)txtCopie.Value;
                }
                else if (radPDF.Checked) SortieSelectionnee = Sortie.pdf;
                else if (radTableur.Checked) SortieSelectionnee = Sortie.tableur;
                else if (radGraphique.Checked) SortieSelectionnee = Sortie.graphique;
                else if (rdnCourriel.Checked) SortieSelectionnee = Sortie.courriel;

                if (typeRapport == quelRapport.BO)
                {
                    if (rdnTrierParFourn.Checked) TrierParSelectionne = TrierPar.fournisseur;
                    else TrierParSelectionne = TrierPar.produit;

                    // Horaire is tested first, so with both boxes checked the result is horaire.
                    if (chkAfficherHoraire.Checked) AfficherSelectionne = Afficher.horaire;
                    else if (chkAfficherReserve.Checked) AfficherSelectionne = Afficher.reserve;
                    else AfficherSelectionne = Afficher.aucun;
                }

                // Copied whatever their visibility, so hidden boxes give designer defaults.
                // chkImprimerPrix starts checked, so ImprimerPrix is true for kinds that never
                // show it.
                EnvoyerParCourriel = chkEnvoyerBonTravail.Checked;
                ImprimerPrix = chkImprimerPrix.Checked;
                GrouperProduitFabrication = chkGrouperProduitFabrication.Checked;
                this.Close();
                
            }
            else
            {
                // MAJVentes can only print, so printer is recorded whatever the radios say.
                if (typeRapport == quelRapport.MAJVentes)
                {
                    SortieSelectionnee = Sortie.imprimante;
                }
                ImpTransac impTransac;

                // A placeholder document so the dialogs have one; each case below replaces it with
                // a report built for its kind and output.
                ImpRapport impRapport = new ImpRapport();
                // Screen and Sommaire unless a radio below changes them.
                SortieDImpression sortieRapport = SortieDImpression.Ecran;
                ImpRapport.FormatDeRapport formatRapport = FormatDeRapport.Sommaire;

                PrintPreviewDialog dlgAperçu = new PrintPreviewDialog();
                PrintDialog dlgImpression = new PrintDialog();
                dlgImpression.Document = impRapport;
                if (radEcran.Checked)
                {
                    sortieRapport = SortieDImpression.Ecran;
                    dlgAperçu.Document = impRapport;
                }
                // The print dialog is not shown; its PrinterSettings only carry the chosen printer
                // and copies into the ImpRapport constructors below.
                if (radImprimante.Checked)
                {
                    if (typeRapport == quelRapport.ListeEncaissements)
                        impRapport.DefaultPageSettings.Landscape = true;

                    sortieRapport = SortieDImpression.Imprimante;
                    SortieSelectionnee = Sortie.imprimante;
                    // With no selection the settings keep their default printer.
                    if (cboImprimantes.SelectedItem != null)
                        dlgImpression.PrinterSettings.PrinterName = cboImprimantes.SelectedItem.ToString();
                    dlgImpression.PrinterSettings.Copies = (short)txtCopie.Value;
                }
                // PDF and spreadsheet only change sortieRapport; the cases below route any
                // non-screen output through the PrinterSettings constructor and Print, passing
                // sortieRapport along.
                if (radPDF.Checked)
                {
                    sortieRapport = SortieDImpression.PDF;
                }
                if (radTableur.Checked)
                {
                    sortieRapport = SortieDImpression.Tableur;
                }
                // Where the format radios are disabled, Sommaire stays checked from the designer
                // and is the format passed.
                if (radSommaire.Checked)
                {
                    formatRapport = FormatDeRapport.Sommaire;
                }
                if (radDetaille.Checked)
                {
                    formatRapport = FormatDeRapport.Detaille;
                }
                switch (typeRapport)
                {
                    // Screen gives a modal preview; any other output is printed directly with the
                    // chosen printer and copies.
                    case quelRapport.ListeFactures:
                        if (sortieRapport == SortieDImpression.Ecran)
                        {
                            impRapport = new ImpRapport(null, Rapport.listeFactures, sortieRapport, formatRapport, succSelectionnee);
                            impRapport.DatePaiement = datePaiement;
                            dlgAperçu.Document = impRapport;
                            // Zoom 1 shows the page at full size, and the fixed 832×678 window is
                            // sized for it.
                            dlgAperçu.PrintPreviewControl.Zoom = 1;
                            dlgAperçu.Width = 832;
                            dlgAperçu.Height = 678;
                            // Both toolbar kinds are tried so that the preview cannot print,
                            // whichever toolbar the runtime builds; printing goes through the
                            // Imprimante option instead.
                            foreach (Control c in dlgAperçu.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                            dlgAperçu.ShowDialog();
                        }
                        else
                        {
                            impRapport = new ImpRapport(dlgImpression.PrinterSettings, Rapport.listeFactures, sortieRapport, formatRapport, succSelectionnee);
                            impRapport.DatePaiement = datePaiement;
                            if (impRapport != null)
                            {
                                impRapport.Print();
                            }
                        }
                        break;
                    // Same pattern as the invoice list, without a format argument.
                    case quelRapport.JournalVentes:
                        if (sortieRapport == SortieDImpression.Ecran)
                        {
                            impRapport = new ImpRapport(null, Rapport.journalVentes, sortieRapport, succSelectionnee);
                            impRapport.DatePaiement = datePaiement;
                            dlgAperçu.Document = impRapport;
                            dlgAperçu.PrintPreviewControl.Zoom = 1;
                            dlgAperçu.Width = 832;
                            dlgAperçu.Height = 678;
                            foreach (Control c in dlgAperçu.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                            dlgAperçu.ShowDialog();
                        }
                        else
                        {
                            impRapport = new ImpRapport(dlgImpression.PrinterSettings, Rapport.journalVentes, sortieRapport, succSelectionnee);
                            impRapport.DatePaiement = datePaiement;
                            if (impRapport != null)
                            {
                                impRapport.Print();
                            }
                        }
                        break;
                    case quelRapport.ListeEncaissements:
                        if (sortieRapport == SortieDImpression.Ecran)
                        {
                            // Payments for datePaiement are loaded and filtered by branch, then
                            // handed to the report.
                            if (unJourParPage)
                            {
                                List<Paiement> lstPaiement = GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementPourImpMAJ(datePaiement);
                                // With succSelectionnee 0 every branch is kept.
                                if(succSelectionnee > 0) lstPaiement.RemoveAll(p => p.IdSuccursale != succSelectionnee);
                                impRapport = new ImpRapport(null, Rapport.listeEncaissements,
                                                                       lstPaiement,
                                                                       unJourParPage, succSelectionnee);
                            }
                            else
                                impRapport = new ImpRapport(null, Rapport.listeEncaissements, sortieRapport, succSelectionnee);
                            impRapport.DatePaiement = datePaiement;
                            dlgAperçu.Document = impRapport;
                            dlgAperçu.PrintPreviewControl.Zoom = 1;
                            dlgAperçu.Width = 832;
                            dlgAperçu.Height = 678;
                            foreach (Control c in dlgAperçu.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                            dlgAperçu.ShowDialog();
                        }
                        else
                        {
                            if (unJourParPage)
                            {
                                // Same payment fetch and filter as the screen path.
                                List<Paiement> lstPaiement = GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementPourImpMAJ(datePaiement);
                                if (succSelectionnee > 0) lstPaiement.RemoveAll(p => p.IdSuccursale != succSelectionnee);

                                impRapport = new ImpRapport(null, Rapport.listeEncaissements,
                                                                       lstPaiement,
                                                                       unJourParPage, succSelectionnee);
                            }
                            else
                                impRapport = new ImpRapport(dlgImpression.PrinterSettings, Rapport.listeEncaissements, sortieRapport, succSelectionnee);
                            impRapport.DatePaiement = datePaiement;
                            if (impRapport != null)
                            {
                                impRapport.Print();
                            }
                        }
                        break;
                    // Same preview-or-print pattern, fed with the payment details and line ids
                    // from the poseur constructor.
                    case quelRapport.listeTransactionsPoseur:
                        if (sortieRapport == SortieDImpression.Ecran)
                        {
                            impRapport = new ImpRapport(null, Rapport.listeTransactionsPoseur, sortieRapport, lstDtlPaiement, lstIdLigneTransac);
                            dlgAperçu.Document = impRapport;
                            dlgAperçu.PrintPreviewControl.Zoom = 1;
                            dlgAperçu.Width = 832;
                            dlgAperçu.Height = 678;
                            foreach (Control c in dlgAperçu.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                            dlgAperçu.ShowDialog();
                        }
                        else
                        {
                            impRapport = new ImpRapport(dlgImpression.PrinterSettings, Rapport.listeTransactionsPoseur, sortieRapport, lstDtlPaiement, lstIdLigneTransac);
                            if (impRapport != null)
                            {
                                impRapport.Print();
                            }
                        }
                        break;
                    // Same pattern, fed with the stored schedule rows and date range.
                    case quelRapport.Horaire:
                        if (sortieRapport == SortieDImpression.Ecran)
                        {
                            impRapport = new ImpRapport(null, Rapport.Horaire, sortieRapport,
                                type, lstHoraire, dateDHoraire, dateFHoraire);
                            dlgAperçu.Document = impRapport;
                            dlgAperçu.PrintPreviewControl.Zoom = 1;
                            dlgAperçu.Width = 832;
                            dlgAperçu.Height = 678;
                            foreach (Control c in dlgAperçu.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                            dlgAperçu.ShowDialog();
                        }
                        else
                        {
                            impRapport = new ImpRapport(dlgImpression.PrinterSettings, Rapport.Horaire, sortieRapport,
                                type, lstHoraire, dateDHoraire, dateFHoraire);
                            if (impRapport != null)
                            {
                                impRapport.Print();
                            }
                        }
                        break;

                    case quelRapport.MAJVentes:
                        // Always printed, with the stored rows, branch and date.
                        impRapport = new ImpRapport(dlgImpression.PrinterSettings, Rapport.MAJVentes, sortieRapport, CeRapport, succSelectionnee, datePaiement);
                        if (impRapport != null)
                        {
                            impRapport.Print();
                        }
                        break;

                    // Cas ou on veut imprimer un appel de service
                    case quelRapport.appelService:
                        // Screen output matches none of these branches, so nothing is produced and
                        // SortieSelectionnee is left as it was.
                        if (radPDF.Checked)
                        {
                            impTransac = new ImpTransac(ImpTransac.AppelePar.appelService);
                            PdfDocument doc = impTransac.ImprimerAppelService(idAppelService);

                            SaveFileDialog ouvrir = new SaveFileDialog();
                            ouvrir.InitialDirectory = "c:\\";
                            ouvrir.Filter = "PDF files (*.pdf)|*.pdf";
                            // Returning before Close leaves the dialog open, so the user can
                            // choose again.
                            if (ouvrir.ShowDialog().Equals(DialogResult.Cancel))
                                return;

                            // FileMode.Create replaces an existing file; errors are only shown,
                            // and either way the output is marked annule.
                            try
                            {
                                //Writing and Saving a PDF
                                using (FileStream outputFileStream = new FileStream(ouvrir.FileName, FileMode.Create, FileAccess.Write))
                                {
                                    doc.Save(outputFileStream);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }

                            // Tells the caller the document is already handled.
                            SortieSelectionnee = Sortie.annule;

                        }
                        else if (radImprimante.Checked)
                        {
                            // Only recorded; the caller prints using ImprimanteChoisie and
                            // NbrCopies.
                            SortieSelectionnee = Sortie.imprimante;
                            this.ImprimanteChoisie = (String)cboImprimantes.SelectedItem;
                            this.NbrCopies = (short)txtCopie.Value;
                        }else if (rdnCourriel.Checked)
                        {
                            impTransac = new ImpTransac(ImpTransac.AppelePar.appelService);
                            PdfDocument doc = impTransac.ImprimerAppelService(idAppelService);
                            // For a call whose number is 1024, the English subject becomes
                            // "Service call 1024".
                            var sujet = Langue.IsAnglais() ? "Service call" : "Appel de service";
                            sujet += " " + AppelService.GetNumeroParId(idAppelService);

                            // No recipients are passed, only the subject and the PDF.
                            Methodes.OuvrirClientDeMessagerie(new List<string>(), sujet, doc);

                            SortieSelectionnee = Sortie.annule;
                        }
                        break;
                    case quelRapport.balanceCaisse:
                        
                        if (radImprimante.Checked)
                        {
                            SortieSelectionnee = Sortie.imprimante;
                            impRapport = new ImpRapport(dlgImpression.PrinterSettings, (Balance)null);
                        }

                        break;
                    case quelRapport.balanceCaisseBordereau:
                        if (radImprimante.Checked)
                        {
                            SortieSelectionnee = Sortie.imprimante;
                        }
                        break;
                    case quelRapport.couponCaisse:
                        if (radImprimante.Checked)
                        {
                            SortieSelectionnee = Sortie.imprimante;
                        }
                        break;
                    // Nothing is produced; the form just closes.
                    case quelRapport.ententeFourn:
                        break;
                }
                // Every kind closes here, including kinds without a case, such as
                // historiqueFacture.
                this.Close();
            }
        }

        /// <summary>
        /// The caller sees annule and skips output.
        /// </summary>
        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            this.SortieSelectionnee = Sortie.annule;
            this.Close();
        }

        /// <summary>
        /// Runs after the constructor, so these per-kind changes override its settings; the printer
        /// list is filled last because the delivery default depends on typeRapport.
        /// </summary>
        private void frmImpListeFacture_Load(object sender, EventArgs e)
        {
            switch (typeRapport)
            {
                case quelRapport.ListeFactures:
                case quelRapport.JournalVentes:
                case quelRapport.ListeEncaissements:

                    // Format locked on Sommaire for the three list reports.
                    gbFormat.Enabled = false;
                    break;
                case quelRapport.commission:
                    gbFormat.Enabled = false;
                    if (!estSommaire)
                        radTableur.Enabled = true;
                    break;
                // Purchase orders can include notes and be emailed, and have no format choice.
                case quelRapport.commande:
                    chkInclureNote.Visible = true;
                    rdnCourriel.Enabled = true;
                    gbFormat.Visible = false;
                    label2.Visible = false;
                    break;
                // Deliveries keep only screen and printer output. The form shrinks to 413×320, and
                // OK and Annuler, anchored bottom-right, move up with the bottom edge.
                case quelRapport.livraison:
                    label2.Visible = false;
                    gbFormat.Visible = false;
                    chkEnvoyerBonTravail.Visible = true;
                    rdnCourriel.Visible = false;
                    radGraphique.Visible = false;
                    radTableur.Visible = false;
                    radPDF.Visible = false;
                    this.Size = new System.Drawing.Size(413, 320);

                    if (GetInstance.GetModuleFabricationActif)
                    {
                        // Grouping by production line is offered only when the manufacturing
                        // module is active.
                        chkGrouperProduitFabrication.Visible = true;
                    }

                    var frn = GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idfournisseurService);

                    // An unknown supplier hides the email option; a supplier or a user without an
                    // email disables it and shows why; otherwise it stays enabled.
                    if (frn == null) chkEnvoyerBonTravail.Visible = false;
                    else if (string.IsNullOrWhiteSpace(frn.Courriel))
                    {
                        if (Langue.IsAnglais())
                            lblMsgErreur.Text = "*** The service provider does not have an email";
                        else
                            lblMsgErreur.Text = "*** Le fournisseur de service ne possède pas de courriel";

                        chkEnvoyerBonTravail.Enabled = false;
                        lblMsgErreur.Visible = true;
                    }
                    else if (string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    {
                        if (Langue.IsAnglais())
                            lblMsgErreur.Text = "*** Your user does not have an email";
                        else
                            lblMsgErreur.Text = "*** Votre usager ne possède pas de courriel";

                        chkEnvoyerBonTravail.Enabled = false;
                        lblMsgErreur.Visible = true;
                    }
                    break;
                default:
                    break;
            }

            listeImprimantes();
            // Checking email unchecks the current radio, whose handler then disables the printer
            // list and copies box.
            if (Courriel) rdnCourriel.Checked = true;
        }

        /// <summary>
        /// Schedule display depends on reserves: unchecking reserves clears and disables the
        /// schedule box, so OK then reports reserve or aucun.
        /// </summary>
        private void chkAfficherReserve_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAfficherReserve.Checked)
                chkAfficherHoraire.Enabled = true;
            else
            {
                chkAfficherHoraire.Checked = false;
                chkAfficherHoraire.Enabled = false;
            }
        }
    }
}
