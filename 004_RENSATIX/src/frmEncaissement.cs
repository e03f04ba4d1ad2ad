/*
 * Records a customer payment and distributes it over the client's open receivable entries.
 * Entering or choosing a client runs afficheClient, which calls calculerSolde: soldeAcomba clears
 * and fills dgvFactures with receivable rows, paiementsEnCours appends rows for payments not yet
 * transferred, and the label shows the difference. The user types an amount, then distributes it
 * by ticking rows or editing payments (dgvFactures_CellContentClick, recalculer), or with
 * btnRepartitionAutomatique_Click. lblReparti and lblNonReparti hold the running totals as
 * currency text, and every handler re-parses them. btnEncaisser_Click checks the distribution,
 * resolves each ticked row with chercheTransaction, and writes it through envoiAcomba and
 * enregistrerDepot. It then reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using Qios.DevSuite.Components.Docking;
using Qios.DevSuite.Components.Ribbon;
using WELMEVEX.Acomba.PocoContext;
using System.Linq;
using RENSATIX.Strings.en_CA;
using System.Threading.Tasks;

namespace RENSATIX
{
    /// <summary>
    /// Payment-entry window. Every method reads dgvFactures by fixed column index: 1 date text, 2
    /// number, 3 reference text, 5 amount, 6 paid, 7 balance, 8 payment, 9 discount, 10 holdback,
    /// 11 selection, 12 row kind (0 receivable, 3 pending payment), 13 numeric reference, 14
    /// internal invoice. Reordering the designer columns breaks all of them.
    /// </summary>
    public class frmEncaissement : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Variable

        public Comptabilite.Client ClientSql = null;

        
        #endregion

        #region Constructeur
        /// <summary>
        /// Sets up the form. InitializeComponent must run first because every later step uses its
        /// controls.
        /// </summary>
        public frmEncaissement()
        {
            InitializeComponent();

            // Binds the payment modes before anything sets
            // cboEncaissementModePaiement.SelectedIndex.
            remplirModePaiement();

            // Instancier la classe EvenementControle de l'application afin de rendre la touche Entrer having le
            // rôle de la touche Tab (blocage sur NUMÉRIQUE du Keypad également)
            EvenementControle evt = new EvenementControle(this);
            // Makes Enter move between these inputs in this order.
            evt.ActiverEntree(txtClient,txtEncaissementMontant, txtEncaissementDescription, cboEncaissementModePaiement,dteEncaissement.txtDate, dtpCredit.txtDate);

            // The payment date starts at today with no time part. soldeAcomba compares it with
            // each discount deadline.
            dteEncaissement.Date = DateTime.Now.Date;
            // The credit cutoff gets a date value, but its text is then cleared.
            // btnRepartitionAutomatique_Click reads a blank text as "no credit cutoff", so by
            // default only positive balances are distributed automatically.
            dtpCredit.Date = DateTime.Now;
            dtpCredit.txtDate.ResetText();
            // Grid headers are translated here in the constructor. The other labels are translated
            // in ChargerTraductions during Load.
            TraduireTbl();
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Applies translated captions. frmEncaissement_Load calls it.
        /// </summary>
        private void ChargerTraductions()
        {
            // ComptabilitePaiement
            this.Text = ComptabilitePaiement.Encaissement;
            this.lblClient.Text = ComptabilitePaiement.Client;
            this.lblDate.Text = ComptabilitePaiement.Date;
            this.lblSolde.Text = ComptabilitePaiement.Solde;
            this.lblMontantReparti.Text = ComptabilitePaiement.MontantRepart;
            this.lblMontantNonReparti.Text = ComptabilitePaiement.MontantNonRepart;
            this.lblModePaiement.Text = ComptabilitePaiement.ModePaiement;
            this.lblMontant.Text = ComptabilitePaiement.Montant;
            this.lblDescription.Text = ComptabilitePaiement.Description;

            // In French, label1, label2 and the holdback header keep the text set by the designer.
            // Only English replaces them here.
            if (Langue.IsAnglais())
            {
                this.label1.Text = "Include credits up to";
                this.label2.Text = "During automatic distribution";
                this.dgvFactures.Columns[10].HeaderText = "Contractual holdback";
            }
        }

        /// <summary>
        /// Clears the client, the grid and all amounts, as for a new entry.
        /// </summary>
        private void videur()
        {
            txtClient.Text = "";
            lblNomClient.Text = "";
            // Zero is written in the current culture's currency format. Methodes.champDecimal
            // reads these labels back as numbers.
            lblSoldeTotal.Text = 0.ToString("C");

            dgvFactures.Rows.Clear();

            viderLesMontants();
        }

        /// <summary>
        /// Resets the amount, description and totals. It leaves the grid rows as they are, so
        /// callers that need clean rows also call decocher or calculerSolde.
        /// </summary>
        private void viderLesMontants()
        {
            txtEncaissementDescription.Text = "";
            txtEncaissementMontant.Text = 0.ToString("C");
            lblNonReparti.Text = 0.ToString("C");
            lblReparti.Text = 0.ToString("C");
            // Setting index 0 needs at least one payment mode in the bound list; on an empty
            // ComboBox the setter throws.
            cboEncaissementModePaiement.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the payment-mode list from the shared entity list. The display column follows the
        /// interface language. The value is IdModePaiement, which enregistrerDepot and
        /// btnEncaisser_Click read through SelectedValue.
        /// </summary>
        private void remplirModePaiement()
        {
            cboEncaissementModePaiement.DataSource = Entites.Singleton.GetInstance.LstModesPaiement;
            if(Langue.IsAnglais())
                cboEncaissementModePaiement.DisplayMember = "DescriptionAn";
            else
                cboEncaissementModePaiement.DisplayMember = "DescriptionFr";
            cboEncaissementModePaiement.ValueMember = "IdModePaiement";
        }

        /// <summary>
        /// Shows the name of the client whose number is typed, then reloads the grid. A blank
        /// number only clears the name.
        /// </summary>
        private void afficheClient()
        {
            if (txtClient.Text.Trim() == "")
            {
                lblNomClient.Text = "";
                return;
            }

            // The trimmed number is looked up. For a company the name is Nom; otherwise it is
            // first name plus last name, trimmed.
            Client cClient = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
            
            if(cClient != null)
                lblNomClient.Text = cClient.TypeDeClient == Client.TypeClient.compagnie ? cClient.Nom : (cClient.Prenom + " " + cClient.Nom).Trim();

            // An empty name clears the typed number, so the grid is not loaded for it. Otherwise
            // calculerSolde rebuilds the grid and the balance.
            if (lblNomClient.Text.Trim() == "")
                txtClient.Text = "";
            else
            {
                calculerSolde();
            }
        }

        /// <summary>
        /// Sets grid headers from Langue.GetChaine. Columns 3 and 4 are overridden only in English,
        /// and column 10 is set in ChargerTraductions.
        /// </summary>
        private void TraduireTbl()
        {
            dgvFactures.Columns[0].HeaderText = Langue.GetChaine("Type");
            dgvFactures.Columns[1].HeaderText = Langue.GetChaine("DateFacture");
            dgvFactures.Columns[2].HeaderText = Langue.GetChaine("Facture");
            if (Langue.IsAnglais())
                dgvFactures.Columns[3].HeaderText = "Reference";
            dgvFactures.Columns[5].HeaderText = Langue.GetChaine("Montant");
            dgvFactures.Columns[6].HeaderText = Langue.GetChaine("Paye");
            dgvFactures.Columns[7].HeaderText = Langue.GetChaine("Solde");
            dgvFactures.Columns[8].HeaderText = Langue.GetChaine("Paiement");
            dgvFactures.Columns[9].HeaderText = Langue.GetChaine("EscompteInclus");
            if (Langue.IsAnglais())
                dgvFactures.Columns[4].HeaderText = "Term of payment";
        }

        /// <summary>
        /// Resolves the payment mode for typePaiement, then records the payment and its detail
        /// through enregistrerDepot. The returned aucun_message is false on every path in this
        /// method.
        /// </summary>
        private bool envoiAcomba(int cetteTransaction, int typePaiement, string cetteFacture, decimal ceMontant, decimal esc, int idCheque)
        {
            // This default stays in place when GetModeDePaiement returns null.
            string cTypePaiement = "PaymentModeType.Cash";
            string cDescriptionMode = "";
            bool aucun_message = false;

            Entites.ModePaiement cModePaiement = Entites.ModePaiement.GetModeDePaiement(typePaiement);
            if (cModePaiement != null)
            {
                cTypePaiement = cModePaiement.Type;
                cDescriptionMode = cModePaiement.DescriptionFr;
            }

            enregistrerDepot(cetteTransaction, ceMontant, cetteFacture, esc, idCheque);

            return aucun_message;
        }

        /// <summary>
        /// Inserts one payment and its detail for a transaction. The client and receivable come
        /// from the transaction; the mode and date come from the form.
        /// </summary>
        private void enregistrerDepot(int ceIdTransaction, decimal ceMontant, string cetteFacture, decimal esc, int idCheque)
        {
            // The transaction is loaded by id. chercheTransaction produced the id, and
            // btnEncaisser_Click calls this only when the id is positive.
            Entites.Transaction cTrans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(ceIdTransaction, null, null, true);

            int ceIdFacture = 0;
            // The invoice id stays 0 when the number matches no invoice.
            Entites.Transaction.Facture cFacture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero(cetteFacture);
            if (cFacture != null)
                ceIdFacture = cFacture.IdFacture;

            // Picks the payment type. A negative amount is a refund even when an invoice was
            // found. Otherwise no invoice means a deposit, and an invoice means a payment.
            // Example: -50 on invoice 123 gives remboursement; 40 with no invoice gives depot.
            Entites.Transaction.Paiement.Type tPaiement = Entites.Transaction.Paiement.Type.paiement;
            if (ceMontant < 0)
                tPaiement = Entites.Transaction.Paiement.Type.remboursement;
            else if (ceIdFacture <= 0)
                tPaiement = Entites.Transaction.Paiement.Type.depot;

            // Only the date part of the payment date is stored. The cheque id is 0 unless
            // btnEncaisser_Click created a cheque.
            Entites.Transaction.Paiement cPaiement = new Entites.Transaction.Paiement(0, 0, cTrans.IdClient, cTrans.IdRecevable, ceIdTransaction, ceIdFacture,
                                                                                        Convert.ToInt32(cboEncaissementModePaiement.SelectedValue), Auth.IdSuccursale, 
                                                                                        false, dteEncaissement.Date.Date, ceMontant, null, esc, null, idCheque,
                                                                                        Auth.Usager.Id, tPaiement, 0, string.Empty, null, false, true, 0);

            // The detail below is built from cPaiement.IdPaiement after this Insert, so the two
            // inserts must stay in this order.
            cPaiement.Insert();

            Entites.Transaction.Paiement.Detail cDetail = 
                new Entites.Transaction.Paiement.Detail(0, cPaiement.IdPaiement, ceIdTransaction, ceIdFacture, null, ceMontant, esc);

            cDetail.Insert();
        }

        /// <summary>
        /// Finds the transaction id for one grid row, or returns 0. numero is passed by ref and
        /// comes back shortened and without leading zeros. reference is the numeric reference from
        /// column 13, and factureAcomba is the number from column 2.
        /// </summary>
        private int chercheTransaction(ref string numero, int leType, string reference, string factureAcomba)
        {
            int cIdTrans = 0;

            string cReference = reference;

            int cNoReference = 0;
            // A numeric reference text becomes cNoReference, which is the last fallback for the
            // lookup.
            if (Methodes.estNumerique(cReference))
                cNoReference = Convert.ToInt32(cReference);

            // When the row text holds the reference label after position 0, numero keeps only the
            // text before it, minus the separating space. Example: "12345 Ref 678" gives "12345".
            int i = numero.IndexOf(Langue.GetChaine("Ref"));
            if (i > 0)
            {
                // Avant le début de la description, il y a la référence

                if(cNoReference == 0)
                {
                    // Enlever la référence dans le champ du numéro de la facture
                    cReference = numero.Substring(i);
                    cNoReference = Convert.ToInt32(cReference);
                }
                //Enleve l'espace 
                numero = numero.Substring(0, i - 1);
            }

            // With leType 1 the lookup is by invoice number only. btnEncaisser_Click passes the
            // row kind from column 12, which is 0 or 3.
            if (leType == 1) // facture
            {
                // Looks up the invoice by the shortened number.
                Entites.Transaction.Facture cFac = Entites.Singleton.GetInstance.
                    GetDatabase.GetFacturation.GetFactureParNumero(numero);    // paramètre : num 12345
                if (cFac != null)
                    cIdTrans = cFac.IdTransaction;
            }
            else // crédit ou intérêt
            {
                // ************************** ALLÈE 1 - LA FACTURE ACOMBA ****************************
                Entites.Transaction.Facture cFac = Entites.Singleton.GetInstance.
                    GetDatabase.GetFacturation.GetFactureRensatixParFactureAcomba(factureAcomba);

                // First try: the internal invoice linked to the external number in column 2.
                if (cFac != null)
                    cIdTrans = cFac.IdTransaction;

                // ************************** ALLÈE 2 - LA FACTURE RENSATIX ****************************
                // Si le ID de la transaction est égal à 0, on part à la recherche de la transaction par le numéro de facture.
                if (cIdTrans == 0 && String.IsNullOrWhiteSpace(numero) == false)
                {
                    // Second try: the invoice whose number matches the shortened text. It runs
                    // only while nothing was found and the text is not blank.
                    cFac = Entites.Singleton.GetInstance.
                        GetDatabase.GetFacturation.GetFactureParNumero(numero);

                    if (cFac != null)
                        cIdTrans = cFac.IdTransaction;

                }

                // ************************** ALLÈE 3 - LA RÉFÉRENCE ****************************
                if (cIdTrans == 0 && cNoReference > 0)
                    cIdTrans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(cNoReference);
            }

            // enlever tous les 0 au début du numéro de facture
            numero = numero.TrimStart(new Char[] { '0' });

            // Before this return, leading zeros have been trimmed from numero, so "00123" reaches
            // the caller as "123". The caller passes that text to envoiAcomba as the invoice
            // number.
            return cIdTrans;
        }

        /// <summary>
        /// Undoes every distribution in the grid. Each receivable row gets its balance recomputed
        /// as amount minus paid minus discount, its payment set to zero and its tick cleared.
        /// Example: 100 − 30 − 2 gives 68. The whole amount then counts as not distributed.
        /// </summary>
        private void decocher()
        {
            for (int i = 0; i < dgvFactures.RowCount; ++i)
            {
                // Pending-payment rows hold the int 3 in column 12. Equals matches only a boxed
                // int, so the kind must be stored as an int.
                if (dgvFactures.Rows[i].Cells[12].Value.Equals(3)) // statutPiecePaiement == piecePaiement = 3 (Dépot)
                    continue;

                decimal cMontant = Methodes.champDecimal(dgvFactures.Rows[i].Cells[5].Value);
                decimal cPaye    = Methodes.champDecimal(dgvFactures.Rows[i].Cells[6].Value);
                decimal cEscpte  = Methodes.champDecimal(dgvFactures.Rows[i].Cells[9].Value);
                decimal cNewSolde= (cMontant - cPaye - cEscpte);

                // The balance is stored as a decimal here, not as currency text. champDecimal
                // reads both forms.
                dgvFactures.Rows[i].Cells[7].Value = cNewSolde;
                dgvFactures.Rows[i].Cells[8].Value = 0.ToString("C");
                dgvFactures.Rows[i].Cells[11].Value = false;
            }

            lblReparti.Text = 0.ToString("C");
            lblNonReparti.Text = txtEncaissementMontant.Text;
        }

        /// <summary>
        /// Rebuilds the grid for the typed client and shows its balance as the receivable total
        /// minus pending payments. Does nothing for a blank client number.
        /// </summary>
        private void calculerSolde()
        {
            if (String.IsNullOrWhiteSpace(txtClient.Text))
                return;

            this.Cursor = Cursors.AppStarting;
            List<Entites.Transaction.Paiement> cListDepotEnCours = new List<Entites.Transaction.Paiement>();

            Client cClient = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
            if (cClient != null)
                cListDepotEnCours = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementNonTransfereParClient(cClient.IdClient);

            // soldeAcomba clears the grid before refilling it, so it must run before
            // paiementsEnCours appends its pending rows. The other order would wipe them. Example:
            // receivables 1,000 and pending 250 show a balance of 750.
            decimal cSoldeAcomba = soldeAcomba(txtClient.Text, cListDepotEnCours);
            decimal cSoldeEnCours = paiementsEnCours(txtClient.Text, cListDepotEnCours);
            lblSoldeTotal.Text = (cSoldeAcomba - cSoldeEnCours).ToString("C");

            dgvFactures.ClearSelection();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Re-derives each receivable row and the totals from the payment and discount cells after
        /// an edit. It skips pending rows.
        /// </summary>
        private void recalculer()
        {
            decimal cReparti = 0;
            Color cRouge = Color.Red;

            for (int i = 0; i < dgvFactures.Rows.Count; ++i)
            {
                if (dgvFactures.Rows[i].Cells[12].Value.Equals(3)) // statutPiecePaiement == piecePaiement = 3 (Dépot)
                    continue;


                // The balance is rebuilt from amount minus paid, so earlier payments typed on this
                // row are not counted twice.
                decimal cPaiem = Methodes.champDecimal(dgvFactures.Rows[i].Cells[8].Value.ToString());
                decimal cSolde = Methodes.champDecimal(dgvFactures.Rows[i].Cells[5].Value.ToString())
                                 - Methodes.champDecimal(dgvFactures.Rows[i].Cells[6].Value.ToString());
                decimal cEscpte = Methodes.champDecimal(dgvFactures.Rows[i].Cells[9].Value); 

                // A negative discount counts as zero.
                if (cEscpte < 0)
                    cEscpte = 0;

                dgvFactures.Rows[i].Cells[8].Value = cPaiem.ToString("C");

                // Montant supérieur
                if (cSolde >= 0 && cPaiem > cSolde)
                {
                    cPaiem = cSolde;
                    dgvFactures.Rows[i].Cells[8].Value = cPaiem.ToString("C");
                }

                // The shown balance also removes the discount. Example: 80 − 50 − 5 gives 25.
                dgvFactures.Rows[i].Cells[7].Value = (cSolde - cPaiem - cEscpte).ToString("C");
                dgvFactures.Rows[i].Cells[9].Value = cEscpte.ToString("C"); // Escompte

                cReparti += cPaiem;

                // The tick is stored as 0 or -1. btnEncaisser_Click reads it with
                // Convert.ToBoolean, so any nonzero value counts as ticked.
                if(cPaiem == 0)
                {
                    dgvFactures.Rows[i].Cells[11].Value = 0;// décoche le paiement
                }
                else
                {
                    dgvFactures.Rows[i].Cells[11].Value = -1;// coche le paiement
                }

            }

            // Not distributed = typed amount − sum of row payments. A negative result turns red,
            // and btnEncaisser_Click refuses it.
            decimal cMontant = Methodes.champDecimal(txtEncaissementMontant.Text);
            decimal cNonReparti = cMontant - cReparti;

            lblReparti.Text = cReparti.ToString("C");
            lblNonReparti.Text = cNonReparti.ToString("C");
            if (cNonReparti < 0)
            {
                lblNonReparti.ForeColor = cRouge;
            }
            else
            {
                lblNonReparti.ForeColor = Control.DefaultForeColor;
            }
        }

        /// <summary>
        /// Clears the grid and adds one row for each receivable entry of the client, oldest first.
        /// Returns the sum of the rounded per-type amounts cTotal. That sum does not include the
        /// pending payments; paiementsEnCours returns those separately.
        /// </summary>
        private decimal soldeAcomba(string ceClient, List<Entites.Transaction.Paiement> listePaiementsEnCours)
        {
            decimal cSolde = 0;

            dgvFactures.Rows.Clear();

            // A null list leaves the grid empty and the balance at zero.
            List<AREntry> cLstFactures = Util.GetFacturesAPayer(ceClient);

            if(cLstFactures != null)
            {
                #region for

                cLstFactures = cLstFactures.OrderBy(order => order.Date).ToList();

                foreach (AREntry cEntry in cLstFactures)
                {
                    decimal cTotal = 0;
                    decimal cPaiement = 0;
                    string cDate = "";
                    string cTypeDocument = "";
                    string cFacture = "";
                    string cReference = "";
                    string cReferenceAcomba = "";
                    string cNoReference = "";
                    int typePaiement = 0;

                    // An entry type not listed here adds 0 to the balance and shows a blank type,
                    // but its row is still added.
                    switch (cEntry.EntryType)
                    {
                        case "010_INVOICE":
                            cTotal = cEntry.Total - cEntry.PaidAmount;
                            cTypeDocument = "FACTURE";
                            break;
                        case "020_CREDIT":
                            // For a credit the paid amount is reversed in sign. Example: Total
                            // -200 and PaidAmount 50 give -200 + 50 = -150.
                            cTotal = cEntry.Total - (cEntry.PaidAmount * -1);
                            cTypeDocument = "CRÉDIT";
                            break;
                        case "030_INTERESTCHARGE":
                            cTotal = cEntry.Total;
                            cTypeDocument = "INTÉRÊT";
                            break;
                        case "040_ADJUSTMENT":
                            cTotal = cEntry.Total;
                            cTypeDocument = "AJUST.";
                            break;
                    }

                    cDate = cEntry.Date.ToShortDateString();
                    cFacture = cEntry.Number;
                    // Links the external number to an internal invoice. The link is used to match
                    // pending payments and is stored in column 14.
                    Entites.Transaction.Facture cFactureRensatix = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureRensatixParFactureAcomba(cFacture);
                    if (cEntry.EntryType == "020_CREDIT")
                        cPaiement = cEntry.PaidAmount * -1;
                    else
                        cPaiement = cEntry.PaidAmount;

                    // A numeric, non-zero description becomes the "Ref n" text and the numeric
                    // reference in column 13. chercheTransaction later uses it for its last
                    // lookup.
                    if(cEntry.Description != null && cEntry.Description != "" && (Methodes.estNumerique(cEntry.Description)) && cEntry.Description != "0")
                    {
                        cReference = Langue.GetChaine("Ref") + " " + cEntry.Description;
                        cNoReference = cEntry.Description;
                        typePaiement = Convert.ToInt32(cEntry.Description);
                    }
                    // Pending payments on the linked invoice are added to the paid column, with
                    // their discount, so the shown balance already takes them into account.
                    if (cFactureRensatix != null)
                    {
                        // Ici, le depot en cours
                        foreach (Entites.Transaction.Paiement paiement in listePaiementsEnCours.FindAll(p => p.IdFacture == cFactureRensatix.IdFacture))
                        {
                            cPaiement += paiement.Montant + (paiement.Escompte.HasValue ? paiement.Escompte.Value : 0);
                        }
                    }

                    if (cEntry.Reference != null && cEntry.Reference != "")
                    {
                        cReferenceAcomba = cEntry.Reference;
                    }
                    // The external reference comes first, followed by the "Ref n" text. Example:
                    // "PO7 Ref 45".
                    cReference = (cReferenceAcomba + " " + cReference).Trim();

                    DataGridViewRow cRow = new DataGridViewRow();
                    cRow.CreateCells(dgvFactures);
                    decimal cEscompte = 0;
                    // Only the first payment schedule is checked. Its discount applies only when
                    // the payment date is on or before the discount date; otherwise the term text
                    // turns red. dteEncaissement_DateValide reloads the grid, so changing the date
                    // re-evaluates this.
                    if (cEntry.ARPaymentSchedules.Count > 0 && cEntry.ARPaymentSchedules[0].DiscountAmount > 0)
                    {
                        string tooltip = Langue.IsAnglais() ? "Discount allowed up to "  + cEntry.ARPaymentSchedules[0].DiscountDate.ToShortDateString() + ". Discount : " + cEntry.ARPaymentSchedules[0].DiscountAmount.ToString("C") :
                            "Escompte permise jusqu'au " + cEntry.ARPaymentSchedules[0].DiscountDate.ToShortDateString() + ". Escompte : " + cEntry.ARPaymentSchedules[0].DiscountAmount.ToString("C");
                        cRow.Cells[4].Value = tooltip;
                        if (this.dteEncaissement.Date.Date <= cEntry.ARPaymentSchedules[0].DiscountDate.Date)
                            cEscompte = cEntry.ARPaymentSchedules[0].DiscountAmount;
                        else
                            cRow.Cells[4].Style.ForeColor = Color.Red;
                    }
                    cRow.Cells[0].Value = cTypeDocument;
                    cRow.Cells[1].Value = cDate;
                    cRow.Cells[2].Value = cFacture;
                    cRow.Cells[3].Value = cReference;// numero
                    // Amounts are rounded to two places with halves away from zero, then stored as
                    // currency text.
                    cRow.Cells[5].Value = Math.Round(cEntry.Total, 2, MidpointRounding.AwayFromZero).ToString("C");
                    cRow.Cells[6].Value = Math.Round(cPaiement, 2, MidpointRounding.AwayFromZero).ToString("C");
                    if (cPaiement != 0)
                        cRow.Cells[6].Style.ForeColor = SystemColors.HotTrack;
                    // The row balance is the entry total minus the paid amount, including pending
                    // payments. It is not the cTotal used for the returned sum.
                    cRow.Cells[7].Value = Math.Round((cEntry.Total - cPaiement), 2, MidpointRounding.AwayFromZero).ToString("C");// solde
                    cRow.Cells[8].Value = 0.ToString("C");
                    cRow.Cells[9].Value = cEscompte.ToString("C");
                    // New rows start unticked, with kind 0, and hold the internal invoice object
                    // (possibly null) in column 14.
                    cRow.Cells[11].Value = false; // Selecteur
                    cRow.Cells[12].Value = 0; // statutPiecePaiement == piecePaiement (Facture)
                    cRow.Cells[13].Value = cNoReference;// no transaction

                    cRow.Cells[14].Value = cFactureRensatix;

                    // Interest and adjustment rows, and any row already at zero, get grey,
                    // read-only payment, holdback and tick cells. Only invoices and credits with a
                    // balance can be ticked.
                    if ((cEntry.EntryType != "010_INVOICE" && cEntry.EntryType != "020_CREDIT") || (cEntry.Total - cPaiement) == 0)
                    {
                        cRow.Cells[8].Style.BackColor = Color.FromArgb(224, 224, 224);
                        cRow.Cells[8].ReadOnly = true;
                        cRow.Cells[10].Style.BackColor = Color.FromArgb(224, 224, 224);
                        cRow.Cells[10].ReadOnly = true;
                        cRow.Cells[11].Style.BackColor = Color.FromArgb(224, 224, 224);
                        cRow.Cells[11].ReadOnly = true;
                    }
                    dgvFactures.Rows.Add(cRow);
                    // The returned sum uses cTotal from the switch, not the shown balance.
                    cSolde += Math.Round(cTotal, 2, MidpointRounding.AwayFromZero);
                }

                #endregion
            }

            return cSolde;

        }

        /// <summary>
        /// Appends a read-only, light-coral row for each payment already recorded but not yet
        /// transferred, so it is not paid twice. Returns the sum of their amounts plus discounts.
        /// Example: a 100 payment with 2 of discount adds 102.
        /// </summary>
        private decimal paiementsEnCours(string ceClient, List<Entites.Transaction.Paiement> listePaiementsEnCours)
        {
            decimal cSolde = 0;

            // Liste de paiements lorsque l'on tape sur Entrée pour enregistrer un montant.
            // Ces paiements existeront comme en cours de traitements.
            // On est ici car ils ont été transférés dans Facturation.Piecepaiement
            // mais ne figure pas dans la section recevable
            // Ces paiements doivent être enlevés temporairement pour éviter un double paiement dans la CR05
            foreach (Entites.Transaction.Paiement pEc in listePaiementsEnCours)
            {

                decimal cTotal = 0;
                string cDate = pEc.Date.ToShortDateString();
                string cTypeDocument = "PAIEMENT";
                string cFacture = string.Empty;
                // The reference shown and stored in column 13 comes from the payment's
                // transaction.
                Entites.Transaction cTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(pEc.IdTransaction, null, null, true);
                string cReference = Langue.GetChaine("Ref") + " " + cTransac.Reference.ToString();
                string cNoReference = cTransac.Reference.ToString();

                decimal cPaiement = pEc.Montant;
                decimal cEscompte = pEc.Escompte.HasValue ? pEc.Escompte.Value : 0;

                Entites.Transaction.Facture facture = null;
                // The invoice number is filled only when the payment has a positive invoice id;
                // otherwise it stays empty.
                if (pEc.IdFacture.HasValue && pEc.IdFacture.Value > 0)
                    facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(pEc.IdFacture.Value);
                if (facture != null)
                    cFacture = facture.Numero;

                DataGridViewRow cRow = new DataGridViewRow();
                cRow.CreateCells(dgvFactures);
                cRow.Cells[0].Value = cTypeDocument;
                cRow.Cells[1].Value = cDate;
                cRow.Cells[2].Value = cFacture;
                cRow.Cells[3].Value = cReference;// numero
                cRow.Cells[5].Value = Math.Round(cPaiement, 2, MidpointRounding.AwayFromZero).ToString("C");
                cRow.Cells[6].Value = 0.ToString("C"); // deja paye
                // cTotal is zero here, so the balance of a pending row is 0. Neither pass of the
                // automatic distribution picks these rows.
                cRow.Cells[7].Value = Math.Round(cTotal, 2, MidpointRounding.AwayFromZero).ToString("C"); // solde
                cRow.Cells[8].Value = 0.ToString("C");
                cRow.Cells[8].ReadOnly = true;
                cRow.Cells[9].Value = Math.Round(cEscompte, 2, MidpointRounding.AwayFromZero).ToString("C"); // Escompte
                cRow.Cells[9].ReadOnly = true;
                cRow.Cells[10].ReadOnly = true;
                cRow.Cells[11].ReadOnly = true;
                // Kind 3 marks the row as pending. decocher, recalculer and the click handler skip
                // such rows.
                cRow.Cells[12].Value = 3; // statutPiecePaiement == piecePaiement == 3 (Dépot)
                cRow.Cells[13].Value = cNoReference;// no transaction
                // Add returns the new row's index, which is then used to colour the row.
                int r = dgvFactures.Rows.Add(cRow);

                System.Drawing.Color cBackColor = System.Drawing.Color.LightCoral;
                this.dgvFactures.Rows[r].DefaultCellStyle.BackColor = cBackColor;

                cSolde += Math.Round(cPaiement + cEscompte, 2, MidpointRounding.AwayFromZero);
            }

            return cSolde;
        }
        #endregion

        #region Evenement

        

        /// <summary>
        /// Selects the whole amount so typing replaces it.
        /// </summary>
        private void txtEncaissementMontant_Enter(object sender, EventArgs e)
        {
            TextBox ctrl = (TextBox)sender;
            ctrl.SelectAll();
        }

        /// <summary>
        /// Distributes the typed amount automatically after the user confirms. It stops when the
        /// amount is zero or no client is entered.
        /// </summary>
        private void btnRepartitionAutomatique_Click(object sender, EventArgs e)
        {
            if (Methodes.champDecimal(txtEncaissementMontant.Text) == 0)
                return; // pas de montant à répartir

            if (txtClient.Text == "")
            {
                txtClient.Focus();
                return;
            }

            string cMsg = Langue.GetChaine("enRepartition");
            cMsg += Environment.NewLine;
            cMsg += Environment.NewLine;
            cMsg += Langue.GetChaine("enContinuer");

            DialogResult resultat = Util.ShowMessageConfirmation(cMsg);

            if (resultat == DialogResult.Yes)
            {
                
                Util.SetCurseurOn();
                // decocher resets every row first, so lblNonReparti then holds the full amount
                // read below.
                decocher();

                decimal cPaiementRestant = Methodes.champDecimal(lblNonReparti.Text);
                decimal cTotalFacReparti = 0;

                // First pass, credits only. It runs when a cutoff date is entered and is not
                // DateTime.MinValue.
                if (String.IsNullOrWhiteSpace(dtpCredit.txtDate.Text) == false && dtpCredit.Date.Date != new DateTime(1,1,1).Date)
                {
                    for (int i = 0; i < dgvFactures.Rows.Count; ++i)
                    {
                        decimal cMontant = Methodes.champDecimal(dgvFactures.Rows[i].Cells[7].Value);
                        decimal cPaye = Methodes.champDecimal(dgvFactures.Rows[i].Cells[8].Value);
                        decimal cAPayer = 0;
                        DateTime cDate = new DateTime(1, 1, 1);
                        try
                        {
                            // A date that cannot be parsed leaves MinValue, so that row is not
                            // treated as a credit.
                            cDate = Convert.ToDateTime((string)dgvFactures.Rows[i].Cells[1].Value);
                        }
                        catch (Exception) { } 
                        
                        // Takes each credit (negative balance) dated on or before the cutoff in
                        // full. Because the credit is negative, subtracting it raises what
                        // remains. Example: amount 100 and a -30 credit leave 130 for the
                        // invoices.
                        if (cMontant < 0 && cDate.Date != new DateTime(1, 1, 1).Date && cDate.Date <= dtpCredit.Date.Date) // il s'agit d'un crédit, on répartit ceux jusqu'à la date choisie seulement
                        {
                            cAPayer = cMontant - cPaye;
                            if (cPaiementRestant < cAPayer)
                                cAPayer = cPaiementRestant;

                            // The compound assignment inside Math.Round updates the running total,
                            // then rounds it.
                            cTotalFacReparti = Math.Round(cTotalFacReparti += cAPayer, 2, MidpointRounding.AwayFromZero);
                            cPaiementRestant = Math.Round(cPaiementRestant -= cAPayer, 2, MidpointRounding.AwayFromZero);

                            dgvFactures.Rows[i].Cells[8].Value = Math.Round(cAPayer, 2, MidpointRounding.AwayFromZero);
                            dgvFactures.Rows[i].Cells[7].Value = Math.Round(cMontant - cAPayer, 2, MidpointRounding.AwayFromZero);
                            dgvFactures.Rows[i].Cells[11].Value = true; // coche le paiement
                        }
                    }
                }

                // Second pass. It fills positive balances in grid order, which is oldest first,
                // until nothing remains.
                for (int i = 0; i < dgvFactures.Rows.Count; ++i)
                {
                    decimal cMontant = Methodes.champDecimal(dgvFactures.Rows[i].Cells[7].Value);
                    decimal cPaye = Methodes.champDecimal(dgvFactures.Rows[i].Cells[8].Value);
                    decimal cAPayer = 0;
                    if (cMontant > 0 )
                    {
                        cAPayer = cMontant - cPaye;

                        // The last row gets only what remains. Example: 130 over balances 80 and
                        // 70 gives 80, then 50, and the loop stops.
                        if (cPaiementRestant < cAPayer)
                            cAPayer = cPaiementRestant;

                        cTotalFacReparti = Math.Round(cTotalFacReparti += cAPayer, 2, MidpointRounding.AwayFromZero);
                        cPaiementRestant = Math.Round(cPaiementRestant -= cAPayer, 2, MidpointRounding.AwayFromZero);

                        dgvFactures.Rows[i].Cells[8].Value = Math.Round(cAPayer, 2, MidpointRounding.AwayFromZero);
                        dgvFactures.Rows[i].Cells[7].Value = Math.Round(cMontant - cAPayer, 2, MidpointRounding.AwayFromZero);
                        dgvFactures.Rows[i].Cells[11].Value = true; // coche le paiement


                        if (cPaiementRestant <= 0)
                            break;
                    }
                }

                // Payments were stored in the cells as decimals; only the totals are written as
                // currency text.
                lblNonReparti.Text = cPaiementRestant.ToString("C");
                lblReparti.Text = cTotalFacReparti.ToString("C");

                Util.SetCurseurOff();
            }
        }

        private void qBtnQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rebuilds the grid and balance, then clears the amount and totals. Any distribution made
        /// so far is lost.
        /// </summary>
        private void btnRecharger_Click(object sender, EventArgs e)
        {
            calculerSolde();
            viderLesMontants();
        }

        /// <summary>
        /// Handles clicks on the holdback box (column 10) and the row tick (column 11). Header
        /// clicks and pending rows are ignored.
        /// </summary>
        private void dgvFactures_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvFactures.Rows[e.RowIndex].Cells[12].Value.Equals(3)) // dépot si statutPiecePaiement == piecePaiement == 3 (Dépot)
                return;

            int colonne = e.ColumnIndex;
            // EditedFormattedValue gives the new state of the box before the edit is committed, so
            // coche is the state after this click.
            bool coche = Convert.ToBoolean(dgvFactures.Rows[e.RowIndex].Cells[11].EditedFormattedValue);

            decimal cMontant = Methodes.champDecimal(txtEncaissementMontant.Text);

            if (colonne == 10) // check retenue
            {
                // Saves the holdback flag right away through TaxeFacture.UpdateRetenue, keyed by
                // column 14. It does not wait for btnEncaisser_Click.
                string entryID = (string)dgvFactures.Rows[e.RowIndex].Cells[14].EditedFormattedValue;
                Entites.TaxeFacture.UpdateRetenue(entryID, (bool)dgvFactures.Rows[e.RowIndex].Cells[10].EditedFormattedValue);
                if ((bool)dgvFactures.Rows[e.RowIndex].Cells[10].EditedFormattedValue)
                {
                    if (Langue.IsAnglais())
                        lblRetenueContractuelle.Text = "Contractual holdback saved";
                    else
                        lblRetenueContractuelle.Text = "Retenue contractuelle enregistrée";
                }
                else
                {
                    if (Langue.IsAnglais())
                        lblRetenueContractuelle.Text = "Contractual holdback deactivated";
                    else
                        lblRetenueContractuelle.Text = "Retenue contractuelle désactivée";
                }
                lblRetenueContractuelle.Visible = true;

                // Hides the confirmation after three seconds on a worker thread. BeginInvoke moves
                // the change back to the control's UI thread, and the IsHandleCreated check skips
                // it once the handle is gone.
                Task.Run(() =>
                {

                    System.Threading.Thread.Sleep(3000);

                    if (this.IsHandleCreated)
                    {
                        lblRetenueContractuelle.BeginInvoke(new Action(() =>
                        {
                            lblRetenueContractuelle.Visible = false;
                        }));
                    }
                });
                
            }
            else if (colonne == 11) // check la ligne
            {
                // When nothing is left to distribute from a positive amount, a newly ticked row is
                // unticked again, its holdback box is cleared, and no payment is added.
                decimal cNonRepartit = Methodes.champDecimal(lblNonReparti.Text);
                if (cNonRepartit <= 0 && cMontant > 0) // On a pas de montant a moins d'avoir déselectionner les montants précedents 
                {
                    if (coche)
                    {
                        dgvFactures.EndEdit();
                        dgvFactures.Rows[e.RowIndex].Cells[11].Value = false;
                        // changer la valeur de la ligne dans le Check Retenue
                        // le mettre a false
                        dgvFactures.Rows[e.RowIndex].Cells[10].Value = 0;

                        return; // on ajoute rien
                    }
                    else
                    if (Methodes.champDecimal(txtEncaissementMontant.Text) == 0)
                        return; // Pas de montant
                }

                // The totals are re-parsed from the labels, so they must always match the grid.
                decimal cRepartit       = Methodes.champDecimal(lblReparti.Text);
                decimal cSolde          = Methodes.champDecimal(dgvFactures.Rows[e.RowIndex].Cells[7].Value);
                decimal cValeurPaiement = Methodes.champDecimal(dgvFactures.Rows[e.RowIndex].Cells[8].Value);
                decimal cMtnARetirer    = 0;

                if (coche) // check the line
                {

                    // A credit row takes its whole negative balance, which raises what remains.
                    // Example: remaining 100 and balance -30 give distributed -30, remaining 130,
                    // payment -30, balance 0.
                    if(cSolde < 0)
                    {
                        lblReparti.Text = (cRepartit += cSolde).ToString("C");
                        lblNonReparti.Text = (cNonRepartit -= (cSolde)).ToString("C");

                        dgvFactures.Rows[e.RowIndex].Cells[8].Value = cSolde;
                        dgvFactures.Rows[e.RowIndex].Cells[7].Value = cSolde - cSolde;
                    }
                    else
                    {

                        // A positive row takes its balance minus any payment already on it, capped
                        // at what remains. Example: balance 80 and remaining 50 give payment 50
                        // and balance 30.
                        cMtnARetirer = cSolde - cValeurPaiement;

                        if (cMtnARetirer >= 0 && cNonRepartit < cMtnARetirer) // montant supérieur, il ne reste pas assez
                            cMtnARetirer = cNonRepartit;
                        else if (cMtnARetirer < 0 && cNonRepartit > cMtnARetirer) // montant supérieur, il ne reste pas assez
                            cMtnARetirer = cNonRepartit;

                        lblReparti.Text = (cRepartit += cMtnARetirer).ToString("C");
                        lblNonReparti.Text = (cNonRepartit -= cMtnARetirer).ToString("C");

                        dgvFactures.Rows[e.RowIndex].Cells[8].Value = cMtnARetirer;
                        dgvFactures.Rows[e.RowIndex].Cells[7].Value = cSolde - cMtnARetirer;
                    }   
                    
                   
                }
                else // uncheck line
                {
                    // Unticking gives the row's payment back to the remaining amount and to the
                    // row balance.
                    cMtnARetirer = cValeurPaiement;

                    lblReparti.Text = (cRepartit -= cMtnARetirer).ToString("C");
                    lblNonReparti.Text = (cNonRepartit += cMtnARetirer).ToString("C");

                    dgvFactures.Rows[e.RowIndex].Cells[8].Value = 0;
                    dgvFactures.Rows[e.RowIndex].Cells[7].Value = cSolde + cMtnARetirer;
                }
            }
        }

        private void qBtnNouveau_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            videur();
        }

    

        /// <summary>
        /// Opens the client search as a modal dialog. If a client is chosen, its number is filled
        /// in and the grid is loaded.
        /// </summary>
        private void btnRechercheClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient fmRecherche = new frmRechercheClient(false, true);
            fmRecherche.ShowDialog();

            if (fmRecherche.ClientSelectionne != null)
            {
                txtClient.Text = fmRecherche.ClientSelectionne.Numero;
                afficheClient();
            }
        }

        /// <summary>
        /// Reloads the client whenever the field loses focus. It never cancels validation.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            afficheClient();
        }

        /// <summary>
        /// Saves the distribution. The client must be entered, the remaining amount must not be
        /// negative or positive, and some amount must be distributed.
        /// </summary>
        private void btnEncaisser_Click(object sender, EventArgs e)
        {
            if (txtClient.Text == "")
            {
                txtClient.Focus();
            }
            else
            {
                // Définition de la couleur pour le montant non réparti lorsqu'il est en dépassemetn (en miunus)
                Color cRouge = System.Drawing.Color.Red;

                if (Methodes.champDecimal(lblNonReparti.Text) < 0)
                {
                    lblNonReparti.ForeColor = cRouge;
                    return;
                }
                else if (Methodes.champDecimal(lblReparti.Text) == 0)
                    return;

                // EndEdit commits a cell still being edited. That raises CellEndEdit and
                // recalculer, so the totals checked just below include the edit.
                dgvFactures.EndEdit();

                if (Methodes.champDecimal(lblNonReparti.Text) > 0)
                {
                    string msg = Langue.IsAnglais() ? "Please distribute the entire amount of the payment entered" : "Veuillez répartir la totalité du montant du paiement saisi";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                Util.SetCurseurOn();

                string cDescriptionModePaiement = cboEncaissementModePaiement.Text;
                int cTypePaiement = Convert.ToInt32(cboEncaissementModePaiement.SelectedValue);
                int idCheque = 0;

                // Vérifie que chaque facture cochée existe
                bool erreur = false;

                // First pass: checks every ticked row before anything is written. The first row
                // that resolves to no transaction shows a message, and nothing is saved.
                for (int i = 0; i < dgvFactures.RowCount; ++i)
                {
                    // Ne prends pas en compte les lignes non cochées
                    if (!Convert.ToBoolean(dgvFactures.Rows[i].Cells[11].Value))
                    {
                        continue;
                    }

                    int chequeEncaissement      = Convert.ToInt32(dgvFactures.Rows[i].Cells[12].Value);
                    string cNoFactureOrgHorsEnc ="";
                    string cNoFactureOrg        ="";
                    string TypePaiement        = dgvFactures.Rows[i].Cells[13].Value.ToString();

                    // For receivable rows the reference text (column 3) is searched, with the
                    // number in column 2 as the external number. For pending rows only the number
                    // is used.
                    if (chequeEncaissement == 0)
                    {
                        cNoFactureOrg = dgvFactures.Rows[i].Cells[2].Value.ToString();
                        cNoFactureOrgHorsEnc = dgvFactures.Rows[i].Cells[3].Value.ToString();
                        TypePaiement = dgvFactures.Rows[i].Cells[13].Value.ToString();
                    }
                    else
                        cNoFactureOrgHorsEnc = dgvFactures.Rows[i].Cells[2].Value.ToString();

                    int leChequeEncaissement = chercheTransaction(ref cNoFactureOrgHorsEnc, chequeEncaissement, TypePaiement, cNoFactureOrg);

                    if (leChequeEncaissement == 0)
                    {
                        string msg = Langue.IsAnglais() ? "This invoice #" + cNoFactureOrg + " doesn't exist in Rensatix" : "Cette facture #" + cNoFactureOrg + " n'existe pas dans Rensatix";
                        MessageBox.Show(msg, "Attention");
                        erreur = true;
                        break;
                    }
                }

                if (erreur == true)
                {
                    // After a failed check the grid keeps its distribution so the user can correct
                    // it.
                    Util.SetCurseurOff();
                }
                else
                {
                    // si le Mode de paiement est Chèque
                    if (Entites.ModePaiement.GetModeDePaiement(Convert.ToInt32(cboEncaissementModePaiement.SelectedValue)).Type == "PaymentModeType.Check")
                    {
                        // A cheque record is created once for the whole amount when the chosen
                        // mode's type is "PaymentModeType.Check". Its id goes on every payment row
                        // written below; otherwise the id stays 0.
                        Entites.Cheque cheque = new Entites.Cheque();
                        if (Entites.Singleton.GetInstance.GetDatabase.GetClient.ExisteParNum(txtClient.Text))
                            cheque.idClientCheque = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(txtClient.Text);
                        cheque.montantCheque = Methodes.champDecimal(txtEncaissementMontant.Text);
                        cheque.dateEncaissementCheque = dteEncaissement.Date;
                        idCheque = cheque.NouveauCheque();
                    }

                    // Second pass: repeats the lookups and writes one payment for each ticked row
                    // with a positive transaction id.
                    for (int i = 0; i < dgvFactures.Rows.Count; ++i)
                    {
                        // Ne prends pas en compte les lignes non cochées
                        if (Convert.ToBoolean(dgvFactures.Rows[i].Cells[11].Value) == false)
                        {
                            continue;
                        }
                        int chequeEncaissement       = Convert.ToInt32(dgvFactures.Rows[i].Cells[12].Value);
                        string cNoFactureOrgHorsEnc = "";
                        string cNoFactureOrg = "";
                        string TypePaiement         = dgvFactures.Rows[i].Cells[13].Value.ToString();

                        if (chequeEncaissement == 0)
                        {
                            cNoFactureOrg = dgvFactures.Rows[i].Cells[2].Value.ToString();
                            cNoFactureOrgHorsEnc = dgvFactures.Rows[i].Cells[3].Value.ToString();
                            TypePaiement = dgvFactures.Rows[i].Cells[13].Value.ToString();
                        }
                        else
                            cNoFactureOrgHorsEnc = dgvFactures.Rows[i].Cells[2].Value.ToString();

                        int leChequeEncaissement        = chercheTransaction(ref cNoFactureOrgHorsEnc, chequeEncaissement, TypePaiement, cNoFactureOrg);
                        // The payment is rounded to two places, halves away from zero, like the
                        // grid amounts.
                        decimal cAPayer                 = Math.Round(Methodes.champDecimal(dgvFactures.Rows[i].Cells[8].Value), 2, MidpointRounding.AwayFromZero);

                        if (leChequeEncaissement > 0)
                        {                            
                            envoiAcomba(leChequeEncaissement, cTypePaiement, cNoFactureOrgHorsEnc, cAPayer, Methodes.champDecimal(dgvFactures.Rows[i].Cells[9].Value), idCheque);
                        }

                    }

                    // Reloads the grid so the new payments appear as pending rows, then clears the
                    // amounts.
                    calculerSolde();
                    viderLesMontants();

                    Util.SetCurseurOff();
                }
            }
        }

        /// <summary>
        /// Removes every distribution and resets the amounts. viderLesMontants runs second, so
        /// not-distributed ends at zero, not at the amount that decocher copied.
        /// </summary>
        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            decocher();
            viderLesMontants();
        }

        /// <summary>
        /// Tick changes are handled in dgvFactures_CellContentClick. Any other committed edit, such
        /// as a payment or discount, triggers recalculer.
        /// </summary>
        private void dgvFactures_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 11)
                return;

            recalculer();
        }

        /// <summary>
        /// A mouse click also selects the whole amount.
        /// </summary>
        private void txtEncaissementMontant_Click(object sender, EventArgs e)
        {
            txtEncaissementMontant_Enter(sender, e);
        }

        /// <summary>
        /// Rewrites the typed amount as currency and sets not-distributed to the full amount.
        /// recalculer then subtracts what the rows already hold. Focus moves to the payment mode
        /// while the first entry or nothing is selected.
        /// </summary>
        private void txtEncaissementMontant_Validating(object sender, CancelEventArgs e)
        {
            decimal cMontant = Methodes.champDecimal(txtEncaissementMontant.Text);
            txtEncaissementMontant.Text = cMontant.ToString("C");
            lblNonReparti.Text = txtEncaissementMontant.Text;

            recalculer();

            if (cboEncaissementModePaiement.SelectedIndex < 1)
            {
                cboEncaissementModePaiement.Focus();
            }
        }

        /// <summary>
        /// Translations run at Load, after the constructor has filled the grid headers.
        /// </summary>
        private void frmEncaissement_Load(object sender, EventArgs e)
        {
            ChargerTraductions();
        }

        #endregion

        /// <summary>
        /// A new payment date reloads the grid so the discount deadlines are checked again. It also
        /// clears the amounts.
        /// </summary>
        private void dteEncaissement_DateValide(object sender, EventArgs e)
        {
            btnRecharger_Click(null, null);
        }

        #region Windows Form Designer generated code

        private Qios.DevSuite.Components.QToolBarHost qToolBarHost;
        private Qios.DevSuite.Components.QToolBar qBarreNouveau;
        private Qios.DevSuite.Components.QToolItem qBtnNouveau;
        private Qios.DevSuite.Components.QToolBar qBarreFermer;
        private Qios.DevSuite.Components.QToolItem qBtnQuitter;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        /// <summary>
        /// Payment date. It sets discount eligibility in soldeAcomba and the date stored on each
        /// payment.
        /// </summary>
        private ControlesRensatix.ChoixDate dteEncaissement;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblNomClient;
        private System.Windows.Forms.PictureBox btnRechercheClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label lblClient;
        /// <summary>
        /// Grid of receivable and pending rows. Its column order in InitializeComponent fixes the
        /// indices used throughout.
        /// </summary>
        private RENSATIX.CustomCtrl.CustomDataGridView dgvFactures;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnEncaisser;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtEncaissementDescription;
        private System.Windows.Forms.Label lblMontant;
        private System.Windows.Forms.TextBox txtEncaissementMontant;
        private System.Windows.Forms.Label lblModePaiement;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label lblSolde;
        private System.Windows.Forms.Label lblSoldeTotal;
        private System.Windows.Forms.PictureBox btnRecharger;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Button btnRepartitionAutomatique;
        private System.Windows.Forms.Label lblMontantReparti;
        private System.Windows.Forms.Label lblReparti;
        private System.Windows.Forms.Label lblMontantNonReparti;
        private System.Windows.Forms.Label lblNonReparti;
        private System.Windows.Forms.ComboBox cboEncaissementModePaiement;
        private System.Windows.Forms.PictureBox btnSupprimer;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Cutoff date for credits in the automatic distribution. A blank text disables the credit
        /// pass.
        /// </summary>
        private ControlesRensatix.ChoixDate dtpCredit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblRetenueContractuelle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModalite;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMontant;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPaye;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSolde;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEscompte;
        /// <summary>
        /// Column 10, the holdback box. The designer hides it.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColRetenue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelection;
        /// <summary>
        /// Column 12, holding the row kind: 0 for receivables, 3 for pending payments.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colProvenance;
        /// <summary>
        /// Column 13, holding the numeric reference used as the last lookup in chercheTransaction.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colReference;
        /// <summary>
        /// Column 14, holding the internal invoice matched in soldeAcomba.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFactureRensatix;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container when disposing is true, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires every control and grid column. The AddRange order of the
        /// columns sets the indices 0 to 14 used by the form's methods, and the event handlers
        /// attached here drive every action.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEncaissement));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qToolBarHost = new Qios.DevSuite.Components.QToolBarHost();
            this.qBarreNouveau = new Qios.DevSuite.Components.QToolBar();
            this.qBtnNouveau = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qBarreFermer = new Qios.DevSuite.Components.QToolBar();
            this.qBtnQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dteEncaissement = new ControlesRensatix.ChoixDate();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblNomClient = new System.Windows.Forms.Label();
            this.btnRechercheClient = new System.Windows.Forms.PictureBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.lblClient = new System.Windows.Forms.Label();
            this.dgvFactures = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnEncaisser = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtEncaissementDescription = new System.Windows.Forms.TextBox();
            this.lblMontant = new System.Windows.Forms.Label();
            this.txtEncaissementMontant = new System.Windows.Forms.TextBox();
            this.lblModePaiement = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.lblSolde = new System.Windows.Forms.Label();
            this.lblSoldeTotal = new System.Windows.Forms.Label();
            this.btnRecharger = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.btnRepartitionAutomatique = new System.Windows.Forms.Button();
            this.lblMontantReparti = new System.Windows.Forms.Label();
            this.lblReparti = new System.Windows.Forms.Label();
            this.lblMontantNonReparti = new System.Windows.Forms.Label();
            this.lblNonReparti = new System.Windows.Forms.Label();
            this.cboEncaissementModePaiement = new System.Windows.Forms.ComboBox();
            this.btnSupprimer = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpCredit = new ControlesRensatix.ChoixDate();
            this.label2 = new System.Windows.Forms.Label();
            this.lblRetenueContractuelle = new System.Windows.Forms.Label();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModalite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMontant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPaye = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSolde = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEscompte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRetenue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSelection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colProvenance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFactureRensatix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost)).BeginInit();
            this.qToolBarHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecharger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSupprimer)).BeginInit();
            this.SuspendLayout();
            // 
            // qToolBarHost
            // 
            this.qToolBarHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBarHost.Controls.Add(this.qBarreNouveau);
            this.qToolBarHost.Controls.Add(this.qBarreFermer);
            this.qToolBarHost.Location = new System.Drawing.Point(0, 28);
            this.qToolBarHost.Name = "qToolBarHost";
            this.qToolBarHost.PersistGuid = new System.Guid("495dcd9c-64f3-475c-82dd-4350ee85cdf9");
            this.qToolBarHost.Size = new System.Drawing.Size(1223, 34);
            this.qToolBarHost.TabIndex = 49;
            this.qToolBarHost.Text = "qToolBarHost1";
            // 
            // qBarreNouveau
            // 
            this.qBarreNouveau.Configuration.CanClose = false;
            this.qBarreNouveau.Configuration.CanCustomize = false;
            this.qBarreNouveau.Configuration.CanMove = false;
            this.qBarreNouveau.Location = new System.Drawing.Point(88, 2);
            this.qBarreNouveau.Name = "qBarreNouveau";
            this.qBarreNouveau.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qBarreNouveau.RequestedPosition = 88;
            this.qBarreNouveau.RowIndex = 0;
            this.qBarreNouveau.Size = new System.Drawing.Size(113, 30);
            this.qBarreNouveau.TabIndex = 85;
            this.qBarreNouveau.Text = "Outils";
            this.qBarreNouveau.ToolBarIndex = 1;
            this.qBarreNouveau.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qBtnNouveau});
            // 
            // qBtnNouveau
            // 
            this.qBtnNouveau.Icon = ((System.Drawing.Icon)(resources.GetObject("qBtnNouveau.Icon")));
            this.qBtnNouveau.Title = ComptabilitePaiement.ViderLecran;
            this.qBtnNouveau.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qBtnNouveau_MenuItemActivated);
            // 
            // qBarreFermer
            // 
            this.qBarreFermer.Configuration.CanClose = false;
            this.qBarreFermer.Configuration.CanCustomize = false;
            this.qBarreFermer.Configuration.CanMove = false;
            this.qBarreFermer.Location = new System.Drawing.Point(2, 2);
            this.qBarreFermer.Name = "qBarreFermer";
            this.qBarreFermer.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qBarreFermer.RequestedPosition = 2;
            this.qBarreFermer.RowIndex = 0;
            this.qBarreFermer.Size = new System.Drawing.Size(84, 30);
            this.qBarreFermer.TabIndex = 10;
            this.qBarreFermer.Text = "Outils";
            this.qBarreFermer.ToolBarIndex = 0;
            this.qBarreFermer.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qBtnQuitter});
            // 
            // qBtnQuitter
            // 
            this.qBtnQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qBtnQuitter.Icon")));
            this.qBtnQuitter.Title = ComptabilitePaiement.Fermer;
            this.qBtnQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qBtnQuitter_MenuItemActivated);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1221, 28);
            this.qRibbonCaption1.TabIndex = 50;
            this.qRibbonCaption1.Text = ComptabilitePaiement.Encaissement;
            // 
            // dteEncaissement
            // 
            this.dteEncaissement.CalendrierOuvert = false;
            this.dteEncaissement.Date = new System.DateTime(0L);
            this.dteEncaissement.DateSaisie = null;
            this.dteEncaissement.DateTexte = null;
            this.dteEncaissement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dteEncaissement.FormatAfficheDate = null;
            this.dteEncaissement.Location = new System.Drawing.Point(371, 78);
            this.dteEncaissement.MinimumSize = new System.Drawing.Size(23, 23);
            this.dteEncaissement.Name = "dteEncaissement";
            this.dteEncaissement.Size = new System.Drawing.Size(166, 27);
            this.dteEncaissement.TabIndex = 1;
            this.dteEncaissement.DateValide += new System.EventHandler(this.dteEncaissement_DateValide);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(332, 80);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(33, 15);
            this.lblDate.TabIndex = 134;
            this.lblDate.Text = "Date";
            // 
            // lblNomClient
            // 
            this.lblNomClient.AutoEllipsis = true;
            this.lblNomClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNomClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNomClient.Location = new System.Drawing.Point(6, 108);
            this.lblNomClient.Name = "lblNomClient";
            this.lblNomClient.Size = new System.Drawing.Size(531, 23);
            this.lblNomClient.TabIndex = 133;
            this.lblNomClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercheClient
            // 
            this.btnRechercheClient.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercheClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheClient.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercheClient.Image")));
            this.btnRechercheClient.Location = new System.Drawing.Point(245, 78);
            this.btnRechercheClient.Name = "btnRechercheClient";
            this.btnRechercheClient.Size = new System.Drawing.Size(35, 23);
            this.btnRechercheClient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercheClient.TabIndex = 132;
            this.btnRechercheClient.TabStop = false;
            this.btnRechercheClient.Click += new System.EventHandler(this.btnRechercheClient_Click);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(72, 78);
            this.txtClient.MaxLength = 255;
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(167, 21);
            this.txtClient.TabIndex = 0;
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(3, 80);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(38, 15);
            this.lblClient.TabIndex = 131;
            this.lblClient.Text = "Client";
            // 
            // dgvFactures
            // 
            this.dgvFactures.AllowUserToAddRows = false;
            this.dgvFactures.AllowUserToDeleteRows = false;
            this.dgvFactures.AllowUserToResizeRows = false;
            this.dgvFactures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFactures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colType,
            this.colDate,
            this.colNumero,
            this.colDescription,
            this.ColModalite,
            this.colMontant,
            this.colPaye,
            this.colSolde,
            this.colPaiement,
            this.colEscompte,
            this.ColRetenue,
            this.colSelection,
            this.colProvenance,
            this.colReference,
            this.ColFactureRensatix});
            this.dgvFactures.Location = new System.Drawing.Point(6, 285);
            this.dgvFactures.Name = "dgvFactures";
            this.dgvFactures.RowHeadersVisible = false;
            this.dgvFactures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFactures.Size = new System.Drawing.Size(1203, 496);
            this.dgvFactures.TabIndex = 4;
            this.dgvFactures.TabStop = false;
            this.dgvFactures.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFactures_CellContentClick);
            this.dgvFactures.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFactures_CellEndEdit);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(574, 152);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(4, 124);
            this.pictureBox1.TabIndex = 140;
            this.pictureBox1.TabStop = false;
            // 
            // btnEncaisser
            // 
            this.btnEncaisser.BackColor = System.Drawing.Color.Transparent;
            this.btnEncaisser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEncaisser.FlatAppearance.BorderSize = 0;
            this.btnEncaisser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEncaisser.Image = ((System.Drawing.Image)(resources.GetObject("btnEncaisser.Image")));
            this.btnEncaisser.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEncaisser.Location = new System.Drawing.Point(981, 161);
            this.btnEncaisser.Name = "btnEncaisser";
            this.btnEncaisser.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.btnEncaisser.Size = new System.Drawing.Size(75, 60);
            this.btnEncaisser.TabIndex = 6;
            this.btnEncaisser.TabStop = false;
            this.btnEncaisser.Text = ComptabilitePaiement.Encaisser;
            this.btnEncaisser.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEncaisser.UseVisualStyleBackColor = false;
            this.btnEncaisser.Click += new System.EventHandler(this.btnEncaisser_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(599, 229);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(69, 15);
            this.lblDescription.TabIndex = 127;
            this.lblDescription.Text = "Description";
            // 
            // txtEncaissementDescription
            // 
            this.txtEncaissementDescription.Location = new System.Drawing.Point(742, 226);
            this.txtEncaissementDescription.MaxLength = 255;
            this.txtEncaissementDescription.Name = "txtEncaissementDescription";
            this.txtEncaissementDescription.Size = new System.Drawing.Size(314, 21);
            this.txtEncaissementDescription.TabIndex = 4;
            // 
            // lblMontant
            // 
            this.lblMontant.AutoSize = true;
            this.lblMontant.Location = new System.Drawing.Point(599, 200);
            this.lblMontant.Name = "lblMontant";
            this.lblMontant.Size = new System.Drawing.Size(52, 15);
            this.lblMontant.TabIndex = 125;
            this.lblMontant.Text = "Montant";
            // 
            // txtEncaissementMontant
            // 
            this.txtEncaissementMontant.Location = new System.Drawing.Point(742, 196);
            this.txtEncaissementMontant.Name = "txtEncaissementMontant";
            this.txtEncaissementMontant.Size = new System.Drawing.Size(108, 21);
            this.txtEncaissementMontant.TabIndex = 3;
            this.txtEncaissementMontant.Click += new System.EventHandler(this.txtEncaissementMontant_Click);
            this.txtEncaissementMontant.Enter += new System.EventHandler(this.txtEncaissementMontant_Enter);
            this.txtEncaissementMontant.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncaissementMontant_Validating);
            // 
            // lblModePaiement
            // 
            this.lblModePaiement.AutoSize = true;
            this.lblModePaiement.Location = new System.Drawing.Point(599, 166);
            this.lblModePaiement.Name = "lblModePaiement";
            this.lblModePaiement.Size = new System.Drawing.Size(111, 15);
            this.lblModePaiement.TabIndex = 122;
            this.lblModePaiement.Text = "Mode de paiement";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox2.Location = new System.Drawing.Point(1204, 152);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(4, 124);
            this.pictureBox2.TabIndex = 141;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox3.Location = new System.Drawing.Point(6, 152);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(4, 125);
            this.pictureBox3.TabIndex = 142;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox4.Location = new System.Drawing.Point(13, 152);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(563, 4);
            this.pictureBox4.TabIndex = 143;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox5.Location = new System.Drawing.Point(10, 273);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(1195, 4);
            this.pictureBox5.TabIndex = 144;
            this.pictureBox5.TabStop = false;
            // 
            // lblSolde
            // 
            this.lblSolde.AutoSize = true;
            this.lblSolde.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSolde.ForeColor = System.Drawing.Color.Crimson;
            this.lblSolde.Location = new System.Drawing.Point(24, 166);
            this.lblSolde.Name = "lblSolde";
            this.lblSolde.Size = new System.Drawing.Size(49, 16);
            this.lblSolde.TabIndex = 146;
            this.lblSolde.Text = "Solde";
            this.lblSolde.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSoldeTotal
            // 
            this.lblSoldeTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoldeTotal.ForeColor = System.Drawing.Color.Crimson;
            this.lblSoldeTotal.Location = new System.Drawing.Point(140, 160);
            this.lblSoldeTotal.Name = "lblSoldeTotal";
            this.lblSoldeTotal.Size = new System.Drawing.Size(119, 28);
            this.lblSoldeTotal.TabIndex = 147;
            this.lblSoldeTotal.Text = "0.00$";
            this.lblSoldeTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRecharger
            // 
            this.btnRecharger.BackColor = System.Drawing.Color.Transparent;
            this.btnRecharger.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecharger.Image = ((System.Drawing.Image)(resources.GetObject("btnRecharger.Image")));
            this.btnRecharger.Location = new System.Drawing.Point(285, 78);
            this.btnRecharger.Name = "btnRecharger";
            this.btnRecharger.Size = new System.Drawing.Size(26, 23);
            this.btnRecharger.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnRecharger.TabIndex = 149;
            this.btnRecharger.TabStop = false;
            this.btnRecharger.Click += new System.EventHandler(this.btnRecharger_Click);
            // 
            // pictureBox6
            // 
            this.pictureBox6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox6.Location = new System.Drawing.Point(574, 152);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(630, 4);
            this.pictureBox6.TabIndex = 150;
            this.pictureBox6.TabStop = false;
            // 
            // btnRepartitionAutomatique
            // 
            this.btnRepartitionAutomatique.BackColor = System.Drawing.Color.Transparent;
            this.btnRepartitionAutomatique.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRepartitionAutomatique.FlatAppearance.BorderSize = 0;
            this.btnRepartitionAutomatique.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRepartitionAutomatique.Image = global::RENSATIX.Properties.Resources.cash_terminal;
            this.btnRepartitionAutomatique.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRepartitionAutomatique.Location = new System.Drawing.Point(406, 220);
            this.btnRepartitionAutomatique.Name = "btnRepartitionAutomatique";
            this.btnRepartitionAutomatique.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.btnRepartitionAutomatique.Size = new System.Drawing.Size(131, 44);
            this.btnRepartitionAutomatique.TabIndex = 151;
            this.btnRepartitionAutomatique.TabStop = false;
            this.btnRepartitionAutomatique.Text = ComptabilitePaiement.RepartitionAuto;
            this.btnRepartitionAutomatique.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRepartitionAutomatique.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRepartitionAutomatique.UseVisualStyleBackColor = false;
            this.btnRepartitionAutomatique.Click += new System.EventHandler(this.btnRepartitionAutomatique_Click);
            // 
            // lblMontantReparti
            // 
            this.lblMontantReparti.AutoSize = true;
            this.lblMontantReparti.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMontantReparti.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblMontantReparti.Location = new System.Drawing.Point(281, 167);
            this.lblMontantReparti.Name = "lblMontantReparti";
            this.lblMontantReparti.Size = new System.Drawing.Size(111, 16);
            this.lblMontantReparti.TabIndex = 152;
            this.lblMontantReparti.Text = "Montant réparti";
            this.lblMontantReparti.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReparti
            // 
            this.lblReparti.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReparti.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblReparti.Location = new System.Drawing.Point(418, 161);
            this.lblReparti.Name = "lblReparti";
            this.lblReparti.Size = new System.Drawing.Size(119, 28);
            this.lblReparti.TabIndex = 153;
            this.lblReparti.Text = "0.00$";
            this.lblReparti.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMontantNonReparti
            // 
            this.lblMontantNonReparti.AutoSize = true;
            this.lblMontantNonReparti.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMontantNonReparti.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblMontantNonReparti.Location = new System.Drawing.Point(281, 195);
            this.lblMontantNonReparti.Name = "lblMontantNonReparti";
            this.lblMontantNonReparti.Size = new System.Drawing.Size(140, 16);
            this.lblMontantNonReparti.TabIndex = 154;
            this.lblMontantNonReparti.Text = "Montant non réparti";
            this.lblMontantNonReparti.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNonReparti
            // 
            this.lblNonReparti.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNonReparti.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNonReparti.Location = new System.Drawing.Point(418, 189);
            this.lblNonReparti.Name = "lblNonReparti";
            this.lblNonReparti.Size = new System.Drawing.Size(119, 28);
            this.lblNonReparti.TabIndex = 155;
            this.lblNonReparti.Text = "0.00$";
            this.lblNonReparti.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboEncaissementModePaiement
            // 
            this.cboEncaissementModePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEncaissementModePaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboEncaissementModePaiement.Location = new System.Drawing.Point(742, 163);
            this.cboEncaissementModePaiement.Name = "cboEncaissementModePaiement";
            this.cboEncaissementModePaiement.Size = new System.Drawing.Size(142, 23);
            this.cboEncaissementModePaiement.TabIndex = 2;
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.BackColor = System.Drawing.Color.Transparent;
            this.btnSupprimer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnSupprimer.Location = new System.Drawing.Point(858, 195);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(26, 23);
            this.btnSupprimer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnSupprimer.TabIndex = 264;
            this.btnSupprimer.TabStop = false;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 215);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 15);
            this.label1.TabIndex = 265;
            this.label1.Text = "Inclure les crédits jusqu\'au";
            // 
            // dtpCredit
            // 
            this.dtpCredit.CalendrierOuvert = false;
            this.dtpCredit.Date = new System.DateTime(2017, 1, 11, 0, 0, 0, 0);
            this.dtpCredit.DateSaisie = null;
            this.dtpCredit.DateTexte = null;
            this.dtpCredit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpCredit.FormatAfficheDate = null;
            this.dtpCredit.Location = new System.Drawing.Point(27, 233);
            this.dtpCredit.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpCredit.Name = "dtpCredit";
            this.dtpCredit.Size = new System.Drawing.Size(232, 23);
            this.dtpCredit.TabIndex = 266;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 254);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(191, 15);
            this.label2.TabIndex = 267;
            this.label2.Text = "Lors de la répartition automatique";
            // 
            // lblRetenueContractuelle
            // 
            this.lblRetenueContractuelle.AutoSize = true;
            this.lblRetenueContractuelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRetenueContractuelle.Location = new System.Drawing.Point(978, 134);
            this.lblRetenueContractuelle.Name = "lblRetenueContractuelle";
            this.lblRetenueContractuelle.Size = new System.Drawing.Size(225, 15);
            this.lblRetenueContractuelle.TabIndex = 268;
            this.lblRetenueContractuelle.Text = "Retenue contractuelle enregistrée";
            this.lblRetenueContractuelle.Visible = false;
            // 
            // colType
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colType.DefaultCellStyle = dataGridViewCellStyle1;
            this.colType.HeaderText = ComptabilitePaiement.Type;
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Width = 75;
            // 
            // colDate
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colDate.DefaultCellStyle = dataGridViewCellStyle2;
            this.colDate.HeaderText = ComptabilitePaiement.Date;
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.Width = 75;
            // 
            // colNumero
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colNumero.DefaultCellStyle = dataGridViewCellStyle3;
            this.colNumero.HeaderText = ComptabilitePaiement.Numero;
            this.colNumero.Name = "colNumero";
            this.colNumero.ReadOnly = true;
            this.colNumero.Width = 65;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colDescription.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDescription.FillWeight = 0.4F;
            this.colDescription.HeaderText = ComptabilitePaiement.DescriptionReference;
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // ColModalite
            // 
            this.ColModalite.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ColModalite.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColModalite.FillWeight = 0.6F;
            this.ColModalite.HeaderText = "Modalité de paiement";
            this.ColModalite.Name = "ColModalite";
            this.ColModalite.ReadOnly = true;
            // 
            // colMontant
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colMontant.DefaultCellStyle = dataGridViewCellStyle6;
            this.colMontant.HeaderText = ComptabilitePaiement.Montant;
            this.colMontant.Name = "colMontant";
            this.colMontant.ReadOnly = true;
            // 
            // colPaye
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colPaye.DefaultCellStyle = dataGridViewCellStyle7;
            this.colPaye.HeaderText = ComptabilitePaiement.Paye;
            this.colPaye.Name = "colPaye";
            this.colPaye.ReadOnly = true;
            // 
            // colSolde
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colSolde.DefaultCellStyle = dataGridViewCellStyle8;
            this.colSolde.HeaderText = ComptabilitePaiement.Solde;
            this.colSolde.Name = "colSolde";
            this.colSolde.ReadOnly = true;
            // 
            // colPaiement
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colPaiement.DefaultCellStyle = dataGridViewCellStyle9;
            this.colPaiement.HeaderText = ComptabilitePaiement.Paiement;
            this.colPaiement.Name = "colPaiement";
            // 
            // colEscompte
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            this.colEscompte.DefaultCellStyle = dataGridViewCellStyle10;
            this.colEscompte.HeaderText = ComptabilitePaiement.Escompte;
            this.colEscompte.Name = "colEscompte";
            // 
            // ColRetenue
            // 
            this.ColRetenue.HeaderText = "Retenue contractuelle";
            this.ColRetenue.Name = "ColRetenue";
            this.ColRetenue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColRetenue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColRetenue.Visible = false;
            this.ColRetenue.Width = 80;
            // 
            // colSelection
            // 
            this.colSelection.HeaderText = "X";
            this.colSelection.Name = "colSelection";
            this.colSelection.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSelection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colSelection.Width = 30;
            // 
            // colProvenance
            // 
            this.colProvenance.HeaderText = "Provenance";
            this.colProvenance.Name = "colProvenance";
            this.colProvenance.Visible = false;
            // 
            // colReference
            // 
            this.colReference.HeaderText = "Reference";
            this.colReference.Name = "colReference";
            this.colReference.Visible = false;
            // 
            // ColFactureRensatix
            // 
            this.ColFactureRensatix.HeaderText = "Facture rensatix";
            this.ColFactureRensatix.Name = "ColFactureRensatix";
            this.ColFactureRensatix.Visible = false;
            // 
            // frmEncaissement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1221, 793);
            this.Controls.Add(this.lblRetenueContractuelle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpCredit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblMontantNonReparti);
            this.Controls.Add(this.btnSupprimer);
            this.Controls.Add(this.cboEncaissementModePaiement);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.lblNonReparti);
            this.Controls.Add(this.lblMontantReparti);
            this.Controls.Add(this.lblReparti);
            this.Controls.Add(this.btnRepartitionAutomatique);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.btnRecharger);
            this.Controls.Add(this.lblSolde);
            this.Controls.Add(this.lblSoldeTotal);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.btnEncaisser);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtEncaissementDescription);
            this.Controls.Add(this.dgvFactures);
            this.Controls.Add(this.lblMontant);
            this.Controls.Add(this.txtEncaissementMontant);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblModePaiement);
            this.Controls.Add(this.lblNomClient);
            this.Controls.Add(this.btnRechercheClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBarHost);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.dteEncaissement);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEncaissement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Encaissement";
            this.Load += new System.EventHandler(this.frmEncaissement_Load);
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost)).EndInit();
            this.qToolBarHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecharger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSupprimer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
