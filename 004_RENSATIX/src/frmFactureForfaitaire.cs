/*
 * Builds the flat-rate billing screen for one transaction: it shows how much of the materials and
 * installation amounts has been delivered, how much is already billed on flat-rate invoices, and
 * lets the user create a new flat-rate invoice or change a selected one. The constructor stores
 * the caller's context and calls Chargement, which adds up the decimal fields from the
 * transaction's detail lines and existing flat-rate lines, then fills the summary boxes and the
 * invoice list. Editing the two-row dgvLignes grid, the balance button or the billable-balance
 * boxes produces a cost and sale pair kept within the remaining balance.
 * qitmFacturer_MenuItemActivated re-checks the transaction inside one database transaction, writes
 * the invoice, recomputes the fields and can switch the transaction to invoiced. SelectionChanged
 * is attached only in the Shown handler, so filling the list during loading runs no selection
 * logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.Comptabilite;
using RENSATIX.Strings;
using System.Drawing;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using MySqlConnector;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX
{
    public partial class frmFactureForfaitaire : QRibbonForm
    {
        /// <summary>
        /// Key of the transaction every query on this form uses; set once by the constructor.
        /// </summary>
        private int idTransaction;
        /// <summary>
        /// Delivered materials, cost including the transport provision and sale after discount,
        /// summed in Chargement. Products flagged inclureDansMateriaux count their full sold
        /// quantity as delivered; other material lines count only the shipped quantity.
        /// </summary>
        private decimal matLivresCoutant;
        private decimal matLivresVendant;
        /// <summary>
        /// Materials already billed, summed from the non-reversed flat-rate lines of type
        /// materiaux; these are subtracted from delivered and total amounts to get the balances.
        /// </summary>
        private decimal matFacturesCoutant;
        private decimal matFacturesVendant;
        /// <summary>
        /// Installation cost and sale, from quantity sold only, with no transport provision;
        /// Chargement treats all of it as delivered.
        /// </summary>
        private decimal insCoutant;
        private decimal insVendant;
        /// <summary>
        /// Installation already billed, summed from the non-reversed flat-rate lines of type
        /// installation.
        /// </summary>
        private decimal insFactureesCoutant;
        private decimal insFactureesVendant;
        /// <summary>
        /// Materials over the whole sold quantity, delivered or not; totalMatVendant is the base
        /// for every materials percentage and totalMatCoutant turns a percentage into a cost.
        /// </summary>
        private decimal totalMatCoutant;
        private decimal totalMatVendant;
        /// <summary>
        /// Subtotal handed in by the caller; VerifierTransactionAJour2 compares it with the
        /// database and the grand-total row of the invoice list divides by it.
        /// </summary>
        private decimal sousTotal;

        /// <summary>
        /// Bold font for total rows and reversed invoice headers; rFont strikes through the detail
        /// rows of a reversed invoice. Both must exist before Chargement runs.
        /// </summary>
        private Font font;
        private Font rFont;
        /// <summary>
        /// Number of the invoice written by qitmFacturer_MenuItemActivated, assigned just before
        /// the commit so the caller can read it after the form closes.
        /// </summary>
        public string Facture;
        private Client clientEnCours;
        /// <summary>
        /// Invoice list of the caller; only entries with a positive IdFacture are counted, and that
        /// count is compared with the database to detect invoices added or removed elsewhere.
        /// </summary>
        private List<Facture> lstFactures_encours;
        /// <summary>
        /// Transaction type seen by the caller; a different type in the database makes
        /// VerifierTransactionAJour2 refuse the billing.
        /// </summary>
        private TypeDeTransaction type_encours;
        /// <summary>
        /// Filled from the credit authorization dialog when the client's credit is not unlimited.
        /// </summary>
        public int AutorisePar;

        /// <summary>
        /// Set to true when the form closes because the data were out of date or an invoice was
        /// demoted, so the caller knows to reload the transaction.
        /// </summary>
        public bool RafraichirTransaction;

        /// <summary>
        /// Context arguments are stored before Chargement, which reads idTransaction, sousTotal and
        /// clientEnCours while it loads.
        /// </summary>
        public frmFactureForfaitaire(int idTransaction, TypeDeTransaction typeTransac, decimal sousTotal, Client client, List<Facture> lstFactures)
        {
            InitializeComponent();

            // Row colours in the list then come only from the per-cell styles that Chargement
            // sets, and those colours also mark header rows and total rows for the click and
            // selection handlers.
            dgvLstFactures.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();  //Decouper la surbrillassance entre ligne normale et alternante

            this.idTransaction = idTransaction;
            this.type_encours = typeTransac;
            this.sousTotal = sousTotal;
            this.clientEnCours = client;
            this.lstFactures_encours = lstFactures;

            // Created before Chargement, which assigns them to cells of reversed invoices and
            // total rows.
            font = new Font("Microsoft Sans Serif", 9.0F, FontStyle.Bold);
            rFont = new Font("Microsoft Sans Serif", 9.0F, FontStyle.Strikeout);

            // Runs before Chargement so the English headers and tooltips are in place before the
            // rows are filled.
            ChargerTraduction();

            Chargement();
        }

        /// <summary>
        /// Loads everything from the database without a transaction: classifies each detail line,
        /// sums billed flat-rate lines, fills the summary boxes, sets up the two editable rows and
        /// builds the invoice list with header, detail and total rows. The decimal fields it fills
        /// are read later by the edit handlers and by the billing method.
        /// </summary>
        private void Chargement()
        {
            // Valider s'il existe des produits non associés à la facturation forfaitaire
            List<Detail> lstDtlSansFacturationForfaitaire = new List<Detail>();

            // Every detail line of the transaction is classified as materials, installation or
            // neither; lines that fit neither add nothing to any total.
            foreach (Detail d in Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParTransac(this.idTransaction, null, null))
            {
                // Missing quantities, prices, discounts or provisions count as 0, so a line with
                // no price adds 0.00 rather than failing.
                decimal qteVendue = d.QteVendue.HasValue ? d.QteVendue.Value : 0;
                decimal qteExpedie = d.QteExpedie.HasValue ? d.QteExpedie.Value : 0;
                decimal cout = d.Cout.HasValue ? d.Cout.Value : 0;
                decimal prix = d.Prix.HasValue ? d.Prix.Value : 0;
                decimal escompte = d.Escompte.HasValue ? d.Escompte.Value : 0;
                decimal provisionTransport = d.ProvisionTransport.HasValue ? d.ProvisionTransport.Value : 0;

                RENSATIX.Entites.Produit prod = null;
                RENSATIX.Entites.Categories cat = null;
                // A line with no product gets no category, so it can match neither branch below
                // and is left out of the totals.
                if(d.IdProduit.HasValue) prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(d.IdProduit.Value, null, null);
                if(prod != null) cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                // Managed-inventory products with no reservation mode, not an installation
                // category and flagged nePasInclure fall into neither branch below, so they are
                // collected here and listed in the warning at the end.
                if (cat != null && (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable &&
                    cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation &&
                    prod.ENFacturationForfaitaire == Produit.FacturationForfaitaire.nePasInclure))
                {
                    lstDtlSansFacturationForfaitaire.Add(d);
                }

                // Ne pas ajouter le transport dans le calcul du produit de catégorie installation.
                if ((cat != null && (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                    || (prod != null && prod.ENFacturationForfaitaire == Produit.FacturationForfaitaire.inclureDansMateriaux))
                {
                    // Reached when the category uses a reservation mode or has no inventory
                    // management, or the product is flagged for materials. Sale per unit is price
                    // minus price times discount, rounded, then times quantity and rounded again:
                    // price 10.00, discount 0.15 and quantity 3 give 8.50 × 3 = 25.50.
                    totalMatCoutant += Math.Round(qteVendue * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                    totalMatVendant += Math.Round(qteVendue * Math.Round((prix - (prix * escompte)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                    if (prod != null && prod.ENFacturationForfaitaire == Produit.FacturationForfaitaire.inclureDansMateriaux)
                    {
                        // Explicitly flagged products count the full sold quantity as delivered,
                        // so for them delivered equals the total.
                        matLivresCoutant += Math.Round(qteVendue * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                        matLivresVendant += Math.Round(qteVendue * Math.Round((prix - (prix * escompte)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    }
                    else 
                    {
                        // Other material lines count only what has shipped, so delivered stays
                        // below the total until everything has left.
                        matLivresCoutant += Math.Round(qteExpedie * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                        matLivresVendant += Math.Round(qteExpedie * Math.Round((prix - (prix * escompte)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    }
                    
                }
                else if ((cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation) || (prod != null && prod.ENFacturationForfaitaire == Produit.FacturationForfaitaire.inclureDansInstallation))
                {
                    // Installation lines add only the cost, without the transport provision, and
                    // use the sold quantity.
                    insCoutant += Math.Round(qteVendue * cout, 2, MidpointRounding.AwayFromZero);
                    insVendant += Math.Round(qteVendue * Math.Round((prix - (prix * escompte)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
            }

            // Reversed flat-rate lines are skipped; lines of any type other than materiaux or
            // installation, such as the holdback line, add nothing here.
            foreach (Forfaitaire f in Singleton.GetInstance.GetDatabase.GetForfaitaire.GetLstDtlForfaitaireParTransac(this.idTransaction, null, null))
            {
                if (f.Renverser) continue;

                if (f.TypeForfaitaire == Forfaitaire.Type.materiaux)
                {
                    matFacturesCoutant += f.Cout;
                    matFacturesVendant += f.Prix;
                }
                else if (f.TypeForfaitaire == Forfaitaire.Type.installation)
                {
                    insFactureesCoutant += f.Cout;
                    insFactureesVendant += f.Prix;
                }
            }

            // Currency formatting follows the current culture; these boxes are read-only displays.
            this.txtMatLivresCoutant.Text = matLivresCoutant.ToString("C");
            this.txtMatLivresVendant.Text = matLivresVendant.ToString("C");
            this.txtInstallationsCoutant.Text = insCoutant.ToString("C");
            this.txtInstallationVendant.Text = insVendant.ToString("C");

            this.txtMatFacturesCoutant.Text = matFacturesCoutant.ToString("C");
            this.txtMatFacturesVendant.Text = matFacturesVendant.ToString("C");
            this.txtInstallationsFactureesCoutant.Text = insFactureesCoutant.ToString("C");
            this.txtInstallationFactureesVendant.Text = insFactureesVendant.ToString("C");

            this.txtTotalMat.Text = totalMatVendant.ToString("C");
            // Invoice balance is the total minus what is billed. Its percentage is written only
            // when the total is not zero, so that box stays empty otherwise: total 1000.00 and
            // billed 250.00 give 750.00 and 75.00%.
            this.txtMatBalance.Text = (totalMatVendant - matFacturesVendant).ToString("C");
            if (totalMatVendant != 0) this.txtMatBalancePrc.Text = (((totalMatVendant - matFacturesVendant) * 100) / totalMatVendant).ToString("F") + '%';
            // Billable balance uses delivered rather than total: delivered 600.00 and billed
            // 250.00 give 350.00, which is 35.00% of a 1000.00 total.
            this.txtBalanceFacturableMat.Text = (matLivresVendant - matFacturesVendant).ToString("C");
            if (totalMatVendant != 0) this.txtBalanceFacturableMatPrc.Text = (Math.Round(((matLivresVendant - matFacturesVendant) * 100) / totalMatVendant, 2, MidpointRounding.AwayFromZero)).ToString("F") + '%';

            this.txtTotalIns.Text = insVendant.ToString("C");
            // Installation counts as fully delivered, so its invoice balance and billable balance
            // are computed the same way.
            this.txtInsBalance.Text = (insVendant - insFactureesVendant).ToString("C");
            if (insVendant != 0) this.txtInsBalancePrc.Text = (((insVendant - insFactureesVendant) * 100) / insVendant).ToString("F") + '%';
            this.txtBalanceFacturableIns.Text = (insVendant - insFactureesVendant).ToString("C");
            if (insVendant != 0) this.txtBalanceFacturableInsPrc.Text = (((insVendant - insFactureesVendant) * 100) / insVendant).ToString("F") + '%';

            // The button starts disabled in the designer and is enabled only when all materials
            // have been delivered.
            if (matLivresVendant == totalMatVendant) this.btnFacturerBalance.Enabled = true;

            // Row 0 is always materials and row 1 installation; every other method reads these
            // rows by position. The descriptions follow the client's language, not the interface
            // language.
            this.dgvLignes.Rows.Add(2);
            if (clientEnCours.LangueDuClient == Parametre.Langue.anglais)
            {
                this.dgvLignes.Rows[0].Cells[0].Value = "Supply of various materials";
                this.dgvLignes.Rows[1].Cells[0].Value = "Supply of various installations";
            }
            else
            {
                this.dgvLignes.Rows[0].Cells[0].Value = "Fourniture de matériaux divers";
                this.dgvLignes.Rows[1].Cells[0].Value = "Fourniture d'installations divers";
            }
            // Amounts are kept as formatted text; Methodes.champDecimal parses them back when
            // edited or billed.
            this.dgvLignes.Rows[0].Cells[1].Value = 0.ToString("C");
            this.dgvLignes.Rows[0].Cells[2].Value = 0.ToString("C");
            this.dgvLignes.Rows[0].Cells[3].Value = $@"{0.ToString("F")}%";
            this.dgvLignes.Rows[1].Cells[1].Value = 0.ToString("C");
            this.dgvLignes.Rows[1].Cells[2].Value = 0.ToString("C");
            this.dgvLignes.Rows[1].Cells[3].Value = $@"{0.ToString("F")}%";

            // i holds the index of the last row added, which the divider step after the loop
            // relies on.
            int i = 0;
            // Detached so that adding rows does not run the selection logic;
            // frmFactureForfaitaire_Shown attaches it again.
            dgvLstFactures.SelectionChanged -= this.dgvLstFactures_SelectionChanged;
            foreach (Facture f in Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(this.idTransaction, null, null))
            {
                // Header row of an invoice: number in column 0, invoice id in hidden column 5,
                // demote icon in column 6.
                i = dgvLstFactures.Rows.Add();
                dgvLstFactures.Rows[i].Cells[0].Value = f.Numero;
                dgvLstFactures.Rows[i].Cells[5].Value = f.IdFacture;
                dgvLstFactures.Rows[i].Cells[6].Value = Properties.Resources.supprimer;
                if (Langue.IsAnglais()) dgvLstFactures.Rows[i].Cells[6].ToolTipText = "Demote to a purchase agreement";
                else dgvLstFactures.Rows[i].Cells[6].ToolTipText = "Rétrograder en bon de vente";
                

                // The header rows of each invoice are the ones given Util.GetCouleurTextbox here;
                // DgvLstFacturesCellClick accepts a click on the icon only when column 6 has this
                // colour.
                foreach (DataGridViewCell c in dgvLstFactures.Rows[i].Cells)
                {
                    c.Style.BackColor = Util.GetCouleurTextbox;
                }

                // Reversed invoices stay in the list, marked in bold red text on the header.
                if(f.Renverse != null && f.Renverse.Value == true)
                {
                    dgvLstFactures.Rows[i].Cells[1].Value = Langue.IsAnglais() ? "Reversed invoice" : "Facture renversée";
                    dgvLstFactures.Rows[i].Cells[1].Style.Font = this.font;
                    dgvLstFactures.Rows[i].Cells[1].Style.ForeColor = Color.Red;

                    dgvLstFactures.Rows[i].Cells[0].Style.Font = this.font;
                    dgvLstFactures.Rows[i].Cells[0].Style.ForeColor = Color.Red;
                }

                // One row per flat-rate line of the invoice. Its prorata is based on the total of
                // its own type, and the invoice id is repeated in column 5 so that selecting a
                // detail row loads the same invoice.
                foreach (Forfaitaire dtl in Singleton.GetInstance.GetDatabase.GetForfaitaire.GetLstDtlForfaitaireParFacture(f.IdFacture, null, null))
                {
                    i = dgvLstFactures.Rows.Add();
                    dgvLstFactures.Rows[i].Cells[1].Value = dtl.Description;
                    dgvLstFactures.Rows[i].Cells[2].Value = dtl.Cout.ToString("C");
                    dgvLstFactures.Rows[i].Cells[3].Value = dtl.Prix.ToString("C");
                    if (dtl.TypeForfaitaire == Forfaitaire.Type.materiaux && totalMatVendant != 0) dgvLstFactures.Rows[i].Cells[4].Value = $@"{((100 * dtl.Prix) / totalMatVendant).ToString("F")}%";
                    else if (dtl.TypeForfaitaire == Forfaitaire.Type.installation && insVendant != 0) dgvLstFactures.Rows[i].Cells[4].Value = $@"{((100 * dtl.Prix) / insVendant).ToString("F")}%";
                    dgvLstFactures.Rows[i].Cells[5].Value = f.IdFacture;
                    
                    // Detail rows of a reversed invoice are struck through in every cell.
                    if(f.Renverse != null && f.Renverse.Value == true)
                    {
                        foreach (DataGridViewCell c in dgvLstFactures.Rows[i].Cells)
                        {
                            c.Style.Font = this.rFont;
                        }
                    }
                }
            }

            // The warning lists the excluded lines by line number and description, since they keep
            // the transaction from being billed in full.
            if (lstDtlSansFacturationForfaitaire.Count > 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Some products are not included in flat rate billing due to missing configuration. It will be impossible for you to bill the entire transaction as long as these products are not configured. To configure these products, you must go to each product record and in the tab \"Flat-rate billing\" (tab accessible in the lower left corner of the product record), you must check the desired configuration among the two choices available. Here are the products concerned : " + Environment.NewLine;
                else
                    msg = "Certains produits ne sont pas inclus à la facturation forfaitaire dû à une configuration manquante. Il vous sera impossible de facturer en entier le dossier tant et aussi longtemps que ces produits ne seront pas configurés. Pour configurer ces produits, vous devez vous diriger dans la fiche de chacun des produits et dans l'onglet \"Facturation forfaitaire\" (onglet accessible dans le coin inférieur gauche de la fiche produit), vous devez cocher la configuration désirée parmi les deux choix disponibles. Voici les produits concernés : " + Environment.NewLine;

                foreach (Detail dtl in lstDtlSansFacturationForfaitaire)
                {
                    if (Langue.IsAnglais())
                    {
                        msg += Environment.NewLine + "Line #" + dtl.Ligne.ToString() + " | " + dtl.Description;
                    }
                    else
                    {
                        msg += Environment.NewLine + "Ligne #" + dtl.Ligne.ToString() + " | " + dtl.Description;
                    }
                }

                MessageBox.Show(msg, "Attention");
            }

            // Total rows are added only if the list has at least one invoice row.
            if (dgvLstFactures.RowCount > 0)
            {
                // Draws a thicker divider under the last invoice row, above the totals.
                dgvLstFactures.Rows[i].DividerHeight = 5;

                // Every cell of the three total rows gets GradientInactiveCaption; the selection
                // handler and the billing method read that colour in column 0 as "no invoice
                // selected".
                i = dgvLstFactures.Rows.Add();
                if (Langue.IsAnglais())
                    dgvLstFactures.Rows[i].Cells[0].Value = "Total materials";
                else
                    dgvLstFactures.Rows[i].Cells[0].Value = "Total matériels";

                dgvLstFactures.Rows[i].Cells[2].Value = matFacturesCoutant.ToString("C");
                dgvLstFactures.Rows[i].Cells[3].Value = matFacturesVendant.ToString("C");
                if (totalMatVendant != 0) dgvLstFactures.Rows[i].Cells[4].Value = ((100 * matFacturesVendant / totalMatVendant).ToString("F")) + '%';
                else dgvLstFactures.Rows[i].Cells[4].Value = (0.ToString("F") + '%');

                foreach (DataGridViewCell c in dgvLstFactures.Rows[i].Cells)
                {
                    c.Style.BackColor = SystemColors.GradientInactiveCaption;
                    c.Style.Font = font;
                }

                i = dgvLstFactures.Rows.Add();
                dgvLstFactures.Rows[i].Cells[0].Value = "Total installations";
                dgvLstFactures.Rows[i].Cells[2].Value = insFactureesCoutant.ToString("C");
                dgvLstFactures.Rows[i].Cells[3].Value = insFactureesVendant.ToString("C");
                if (insVendant != 0) dgvLstFactures.Rows[i].Cells[4].Value = ((100 * insFactureesVendant / insVendant).ToString("F")) + '%';
                else dgvLstFactures.Rows[i].Cells[4].Value = (0.ToString("F") + '%');

                foreach (DataGridViewCell c in dgvLstFactures.Rows[i].Cells)
                {
                    c.Style.BackColor = SystemColors.GradientInactiveCaption;
                    c.Style.Font = font;
                }

                // The grand-total prorata is taken against sousTotal, not against the sum of the
                // type totals: 300.00 billed on a 1200.00 subtotal shows 25.00%.
                i = dgvLstFactures.Rows.Add();
                dgvLstFactures.Rows[i].Cells[0].Value = "Total";
                dgvLstFactures.Rows[i].Cells[2].Value = (matFacturesCoutant + insFactureesCoutant).ToString("C");
                dgvLstFactures.Rows[i].Cells[3].Value = (matFacturesVendant + insFactureesVendant).ToString("C");
                decimal proratatotal = 0;
                if (sousTotal != 0) proratatotal = ((matFacturesVendant + insFactureesVendant) * 100) / sousTotal;
                dgvLstFactures.Rows[i].Cells[4].Value = proratatotal.ToString("F") + '%';

                foreach (DataGridViewCell c in dgvLstFactures.Rows[i].Cells)
                {
                    c.Style.BackColor = SystemColors.GradientInactiveCaption;
                    c.Style.Font = font;
                }

                // The demote click handler is attached only when there are invoice rows.
                dgvLstFactures.CellClick += this.DgvLstFacturesCellClick;
            }
        }

        /// <summary>
        /// Demotes an invoice when its icon in column 6 is clicked on a header row. Work runs in
        /// one database transaction: the invoice is loaded by the id in column 5 and passed to
        /// Methodes.RetrograderFacture with the current transaction. On success the form asks the
        /// caller to refresh and closes; Close does not end the method, so the commit below still
        /// runs.
        /// </summary>
        private void DgvLstFacturesCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex == 6)
            {
                // Clicks on detail and total rows are ignored, because only invoice headers carry
                // this colour.
                if (dgvLstFactures.Rows[e.RowIndex].Cells[6].Style.BackColor != Util.GetCouleurTextbox) return;

                using (Connexion c = new Connexion(true))
                {
                    c.MySqlCommande.Connection.Open();
                    using (MySqlTransaction databasetransac = c.MySqlCommande.Connection.BeginTransaction())
                    {
                        c.MySqlCommande.Transaction = databasetransac;

                        Facture fact = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(c.MySqlCommande, (int)dgvLstFactures.Rows[e.RowIndex].Cells[5].Value);

                        if (Methodes.RetrograderFacture(c.MySqlCommande, fact, Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransaction, null, null, true)))
                        {
                            this.RafraichirTransaction = true;
                            this.Close();
                        }

                        databasetransac.Commit();
                    }
                    c.MySqlCommande.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Vide l'interface des champs
        /// </summary>
        private void ViderChamp()
        {
            // Restores the two rows to zero amounts and default descriptions, clears the invoice
            // number and the notes, and puts the toolbar back in create mode; with no invoice
            // number, the next billing creates a new invoice.
            dgvLignes.Rows[0].Cells[1].Value = 0.ToString("C");
            dgvLignes.Rows[0].Cells[2].Value = 0.ToString("C");
            dgvLignes.Rows[0].Cells[3].Value = $@"{0.ToString("F")}%";
            dgvLignes.Rows[1].Cells[1].Value = 0.ToString("C");
            dgvLignes.Rows[1].Cells[2].Value = 0.ToString("C");
            dgvLignes.Rows[1].Cells[3].Value = $@"{0.ToString("F")}%";
            
            if (clientEnCours.LangueDuClient == Parametre.Langue.anglais)
            {
                dgvLignes.Rows[0].Cells[0].Value = "Supply of various materials";
                dgvLignes.Rows[1].Cells[0].Value = "Supply of various installations";
            }
            else
            {
                dgvLignes.Rows[0].Cells[0].Value = "Fourniture de matériaux divers";
                dgvLignes.Rows[1].Cells[0].Value = "Fourniture d'installations divers";
            }
            // lblFacture.Text is the number dgvLignes_CellEndEdit and the modify path use to find
            // the invoice, so clearing it separates the two modes.
            lblFacture.ResetText();
            txtNote.ResetText();
            txtNoteInstallation.ResetText();
            txtNoteMateriaux.ResetText();
            if (Langue.IsAnglais())
            {
                qitmFacturer.Title = "Invoice";
            }
            else
            {
                qitmFacturer.Title = "Facturer";
            }
            qitmFacturer.Icon = Properties.Resources.facturation;
            
            // Only enables the button; a disabled button stays disabled when materials are not
            // fully delivered.
            if (matLivresVendant == totalMatVendant) this.btnFacturerBalance.Enabled = true;
        }

        /// <summary>
        /// Charge les traductions
        /// </summary>
        private void ChargerTraduction()
        {
            // French text comes from the designer, so only the English strings are set here; the
            // tooltips are set in both languages.
            if (Langue.IsAnglais())
            {
                this.Text = "Flat rate billing";
                qitmViderEcran.Title = "Empty screen";
                label1.Text = "Materials";
                label2.Text = "Installations";
                label9.Text = "Total delivered cost";
                label5.Text = "Total delivered sale";
                label4.Text = "Cost billed";
                label8.Text = "Sale billed";
                label6.Text = "Note to the inv.";
                btnFacturerBalance.Text = "Charge the balance";
                dgvLignes.Columns[1].HeaderText = "Cost ($)";
                dgvLignes.Columns[2].HeaderText = "Sale ($)";
                dgvLignes.Columns[3].ToolTipText = "Prorata took from the subtotal of the invoice";
                label10.Text = "Materials";
                label7.Text = "Invoice list";
                dgvLstFactures.Columns[0].HeaderText = "Invoice";
                dgvLstFactures.Columns[2].HeaderText = "Cost ($)";
                dgvLstFactures.Columns[3].HeaderText = "Sale ($)";
                label14.Text = "Total of the invoice";
                label3.Text = "Balance of the invoice";
                label13.Text = "Balance of the invoice (%)";
                label15.Text = "Billable balance";
                toolTip1.SetToolTip(txtBalanceFacturableMat, "Apply this amount to the invoice");
                toolTip1.SetToolTip(txtBalanceFacturableIns, "Apply this amount to the invoice");
            }
            else
            {
                toolTip1.SetToolTip(txtBalanceFacturableMat, "Appliquer ce montant à la facture");
                toolTip1.SetToolTip(txtBalanceFacturableIns, "Appliquer ce montant à la facture");
            }
        }

        /// <summary>
        /// Compares the number of saved invoices in the caller's list with the database, outside
        /// any transaction, and shows a message and returns false when they differ.
        /// </summary>
        private bool VerifierTransactionAJour()
        {
            List<Facture> lstFactures = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(this.idTransaction, null, null);

            if (this.lstFactures_encours.Count(f => f.IdFacture > 0) != lstFactures.Count)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "This transaction is not up to date. The application will proceed to update this transaction.";
                else
                    message = "Cette transaction n'est pas à jour. L'application va procéder à la mise à jour de cette transaction.";

                MessageBox.Show(message, "Attention");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check done inside the billing transaction. It first calls LockTransaction on the
        /// transaction and stops with a warning if that fails, then compares the subtotal (unless
        /// turned off), the invoice count and the transaction type with this form's values. Each
        /// mismatch shows a message and returns false, and the caller then closes the form with a
        /// refresh.
        /// </summary>
        private bool VerifierTransactionAJour2(MySqlCommand commande, bool comparerSousTotaux = true)
        {
            if (!Singleton.GetInstance.GetDatabase2.GetFacturation.LockTransaction(commande, this.idTransaction))
            {
                string s;
                if (Langue.IsAnglais())
                    s = "A user is currently making changes to this transaction, and you are unable to complete this action. Please wait a few minutes and then refresh the transaction to view the updated information.";
                else
                    s = "Un usager procède en ce moment à des modifications dans cette transaction et il n'est pas possible pour vous d'exécuter cette action. Veuillez attendre quelques minutes et puis rafraichir la transaction pour consulter les informations à jour.";

                MessageBox.Show(s, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Read on the same command, after the lock step, so these values come from the same
            // database transaction as the writes that follow.
            List<Facture> lstFactures = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstFacturesParTransaction(commande, this.idTransaction);
            GetDatabase.StructTotaux totaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotaux(commande, this.idTransaction);

            //Si le total de la facture a changé..
            if (comparerSousTotaux && this.sousTotal != totaux.soustotal)
            {
                string s;
                if (Langue.IsAnglais())
                    s = "This transaction is not up to date. The application will proceed to update this transaction.";
                else
                    s = "Cette transaction n'est pas à jour. L'application va procéder à la mise à jour de cette transaction.";

                MessageBox.Show(s, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (this.lstFactures_encours.Count(f => f.IdFacture > 0) != lstFactures.Count)
            {
                string s;
                if (Langue.IsAnglais())
                    s = "This transaction is not up to date. The application will proceed to update this transaction.";
                else
                    s = "Cette transaction n'est pas à jour. L'application va procéder à la mise à jour de cette transaction.";

                MessageBox.Show(s, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //Si le type de transaction a changé
            Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, this.idTransaction);
            if (this.type_encours != transac.TypeTransaction)
            {
                string s;
                if (Langue.IsAnglais())
                    s = "This transaction is not up to date. The application will proceed to update this transaction.";
                else
                    s = "Cette transaction n'est pas à jour. L'application va procéder à la mise à jour de cette transaction.";

                MessageBox.Show(s, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Absorbs rounding drift from earlier partial invoices. The cost that matches the share of
        /// sale already billed is compared with the cost actually billed, and the difference is
        /// added to the requested cost. Total cost 600.00, total sale 1000.00, billed sale 250.00:
        /// 25% gives 150.00; if 148.50 was billed, 1.50 is added.
        /// </summary>
        private void ReajusterVraiCoutantAFacturerPourMateriel(ref decimal coutant_a_facturer)
        {
            decimal pourcentage_facturer = 0;
            if (totalMatVendant != 0) pourcentage_facturer = matFacturesVendant / totalMatVendant;
            decimal vendant_pour_le_pourcent = Math.Round(totalMatCoutant * pourcentage_facturer, 2, MidpointRounding.AwayFromZero);

            decimal vraieCoutant = vendant_pour_le_pourcent - this.matFacturesCoutant;

            coutant_a_facturer = coutant_a_facturer + vraieCoutant;
        }

        /// <summary>
        /// Same correction for installations: installation cost 400.00, sale 800.00, billed sale
        /// 200.00 gives 100.00 expected; with 99.99 billed, 0.01 is added.
        /// </summary>
        private void ReajusterVraiCoutantAFacturerPourInstallation(ref decimal coutant_a_facturer)
        {
            decimal pourcentage_facturer = 0;
            if (insVendant != 0) pourcentage_facturer = insFactureesVendant / insVendant;
            decimal vendant_pour_le_pourcent = Math.Round(insCoutant * pourcentage_facturer, 2, MidpointRounding.AwayFromZero);

            decimal vraieCoutant = vendant_pour_le_pourcent - this.insFactureesCoutant;

            coutant_a_facturer = coutant_a_facturer + vraieCoutant;
        }

        /// <summary>
        /// Turns what was typed in dgvLignes into a consistent cost, sale and percentage for that
        /// row. Column 3 takes a percentage and column 2 a sale amount. The sale is capped by the
        /// remaining billable balance and the cost is derived from it; an amount over the balance
        /// gives an alert and a zero row.
        /// </summary>
        private void dgvLignes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string alert, alert2;
            if (Langue.IsAnglais())
            {
                alert = "The amount exceeds the cost balance";
                alert2 = "The amount exceeds the sale balance";
            }
            else
            {
                alert = "Le montant excède la balance du coûtant";
                alert2 = "Le montant excède la balance du vendant";
            }
            // The cell text is parsed the same way for a percentage or an amount, and a negative
            // value becomes 0.
            decimal nvxPrct = Methodes.champDecimal((string)dgvLignes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            if (nvxPrct < 0) nvxPrct = 0;

            decimal _vendant, _coutant;
            decimal coutFact = 0;
            decimal vendFact = 0;
            decimal coutFactIns = 0;
            decimal vendFactIns = 0;
            // When an invoice is being modified, its current flat-rate amounts are read so they
            // can be added back to the balance; otherwise they stay 0. The lookup uses the number
            // in lblFacture.
            if (dgvLstFactures.SelectedRows.Count > 0)
            {
                Facture _fact = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero(lblFacture.Text, null, null);
                if (_fact != null)
                {
                    foreach (Forfaitaire f in Singleton.GetInstance.GetDatabase.GetForfaitaire.GetLstDtlForfaitaireParFacture(_fact.IdFacture, null, null))
                    {
                        if (f.TypeForfaitaire == Forfaitaire.Type.materiaux)
                        {
                            coutFact = f.Cout;
                            vendFact = f.Prix;
                        }
                        else if (f.TypeForfaitaire == Forfaitaire.Type.installation)
                        {
                            coutFactIns = f.Cout;
                            vendFactIns = f.Prix;
                        }
                    }
                }
            }

            // Remaining balance = delivered minus what is billed on other invoices. Delivered sale
            // 800.00 and billed 500.00, of which 200.00 is on the invoice being edited, leave 800
            // − 300 = 500.00.
            if (e.RowIndex == 0)
            {
                _coutant = matLivresCoutant - (matFacturesCoutant - coutFact);
                _vendant = matLivresVendant - (matFacturesVendant - vendFact);
            }
            else if (e.RowIndex == 1)
            {
                _coutant = insCoutant - (insFactureesCoutant - coutFactIns);
                _vendant = insVendant - (insFactureesVendant - vendFactIns);
            }
            else
            {
                _vendant = 0;
                _coutant = 0;
            }

            // Set when an amount over the balance was refused; the row is then reset to zero at
            // the end.
            bool changerValeurATous0 = false;

            // Percentage on materials: capped at 100 and turned into a fraction. Sale = total ×
            // fraction, rounded; a result within 0.02 of the balance takes the balance exactly.
            // With a total of 1234.56 at 33.33%, the result is 411.48; a balance of 411.50 is used
            // instead.
            if (e.ColumnIndex == 3 && e.RowIndex == 0)
            {
                // On cap à 100%.
                if (nvxPrct > 100)
                    nvxPrct = 100;
                nvxPrct = nvxPrct / 100;

                // Le vrai vendant est une valeur calculé pour arriver pile poil.
                decimal vraiVendant = Math.Round(totalMatVendant * nvxPrct, 2, MidpointRounding.AwayFromZero);
                // Si a deux cents près, on pile sur le solde.
                if(Math.Abs(_vendant - vraiVendant) <= new decimal(0.02))
                {
                    vraiVendant = _vendant;
                }

                // A sale over the balance is refused, even after the snap step.
                if (vraiVendant > _vendant)
                {
                    MessageBox.Show(alert2, "Attention");
                    nvxPrct = 0;
                    changerValeurATous0 = true;

                    vraiVendant = _vendant;
                }
                else
                {
                    // Cost uses the same fraction of the total cost. A cost over the remaining
                    // cost is clamped to that remaining amount without an alert.
                    decimal vraiCoutant = Math.Round(totalMatCoutant * nvxPrct, 2, MidpointRounding.AwayFromZero);
                    //Pour eviter les erreurs de calcul avec l'acomba a cause de facturation du materiel en differentes fois
                    ReajusterVraiCoutantAFacturerPourMateriel(ref vraiCoutant);

                    if(vraiCoutant > _coutant)
                    {
                        vraiCoutant = _coutant;
                    }

                    dgvLignes.Rows[e.RowIndex].Cells[1].Value = vraiCoutant.ToString("C");
                    dgvLignes.Rows[e.RowIndex].Cells[2].Value = vraiVendant.ToString("C");
                    // The percentage shown is the capped value, so typing 150 shows 100.00%.
                    dgvLignes.Rows[e.RowIndex].Cells[3].Value = ((nvxPrct * 100).ToString("F")) + '%';
                }
            }
            else if (e.ColumnIndex == 3 && e.RowIndex == 1)
            {
                // Same steps for installations, except the snap to the balance happens only when
                // the difference is exactly one cent.
                if (nvxPrct > 100)
                    nvxPrct = 100;
                nvxPrct = nvxPrct / 100;

                decimal vraiVendant = Math.Round(insVendant * nvxPrct, 2, MidpointRounding.AwayFromZero);
                if (Math.Abs(_vendant -vraiVendant) == new decimal(0.01))
                {
                    vraiVendant = _vendant;
                }

                if (vraiVendant > _vendant)
                {
                    MessageBox.Show(alert2, "Attention");
                    nvxPrct = 0;
                    changerValeurATous0 = true;

                    vraiVendant = _vendant;
                }
                else
                {
                    // Installation cost comes from the same fraction, is corrected by
                    // ReajusterVraiCoutantAFacturerPourInstallation, then clamped to the remaining
                    // cost.
                    decimal vraiCoutant = Math.Round(insCoutant * nvxPrct, 2, MidpointRounding.AwayFromZero);
                    ReajusterVraiCoutantAFacturerPourInstallation(ref vraiCoutant);
                    if (vraiCoutant > _coutant)
                    {
                        vraiCoutant = _coutant;
                    }

                    dgvLignes.Rows[e.RowIndex].Cells[1].Value = vraiCoutant.ToString("C");
                    dgvLignes.Rows[e.RowIndex].Cells[2].Value = vraiVendant.ToString("C");
                    dgvLignes.Rows[e.RowIndex].Cells[3].Value = ((nvxPrct * 100).ToString("F")) + '%';
                }
            }
            else if(e.ColumnIndex == 2 && e.RowIndex == 0)
            {
                // Sale amount typed for materials: a value over the balance gives the alert and a
                // zero row. Otherwise the percentage is derived from the total: sale 250.00 out of
                // 1000.00 gives 25.00%, and cost 600.00 × 0.25 = 150.00 before the correction.
                if (nvxPrct > _vendant)
                {
                    MessageBox.Show(alert2, "Attention");
                    nvxPrct = 0;
                    changerValeurATous0 = true;

                    nvxPrct = _vendant;
                }
                else
                {
                    decimal vendPct = 0;
                    // With a zero materials total, the percentage and the cost derived from it
                    // stay 0.
                    if (totalMatVendant != 0) vendPct = (100 * nvxPrct) / totalMatVendant;

                    decimal vraiCoutant = Math.Round(totalMatCoutant * (vendPct / 100), 2, MidpointRounding.AwayFromZero);
                    ReajusterVraiCoutantAFacturerPourMateriel(ref vraiCoutant);

                    if (vraiCoutant > _coutant)
                    {
                        vraiCoutant = _coutant;
                    }

                    dgvLignes.Rows[e.RowIndex].Cells[1].Value = vraiCoutant.ToString("C");
                    dgvLignes.Rows[e.RowIndex].Cells[2].Value = nvxPrct.ToString("C");
                    dgvLignes.Rows[e.RowIndex].Cells[3].Value = vendPct.ToString("F") + '%';
                }
            }
            else if(e.ColumnIndex == 2 && e.RowIndex == 1)
            {
                if (nvxPrct > _vendant)
                {
                    MessageBox.Show(alert2, "Attention");
                    nvxPrct = 0;
                    changerValeurATous0 = true;

                    nvxPrct = _vendant;
                }
                else
                {
                    decimal vendPct = 0;
                    if (insVendant != 0) vendPct = (100 * nvxPrct) / insVendant;

                    // This cost is not rounded here; the cell keeps its currency text, and the
                    // billing method parses that text back, so the stored amount is the value as
                    // displayed.
                    decimal vraiCoutant = insCoutant * (vendPct / 100);
                    ReajusterVraiCoutantAFacturerPourInstallation(ref vraiCoutant);
                    if (vraiCoutant > _coutant)
                    {
                        vraiCoutant = _coutant;
                    }

                    dgvLignes.Rows[e.RowIndex].Cells[1].Value = vraiCoutant.ToString("C");
                    dgvLignes.Rows[e.RowIndex].Cells[2].Value = nvxPrct.ToString("C");
                    dgvLignes.Rows[e.RowIndex].Cells[3].Value = vendPct.ToString("F") + '%';
                }
            }
            
            // Undoes any values shown for the row after a refused amount.
            if(changerValeurATous0)
            {
                dgvLignes.Rows[e.RowIndex].Cells[1].Value = 0.ToString("C");
                dgvLignes.Rows[e.RowIndex].Cells[2].Value = 0.ToString("C");
                dgvLignes.Rows[e.RowIndex].Cells[3].Value = $@"{0.ToString("F")}%";
            }
        }

        /// <summary>
        /// Starts the form in create mode with no row selected. SelectionChanged is attached only
        /// after that clear, so it runs for the user's own selections.
        /// </summary>
        private void frmFactureForfaitaire_Shown(object sender, EventArgs e)
        {
            qitmViderEcran_MenuItemActivated(null, null);

            // brancher la méthode sur evnt.
            dgvLstFactures.SelectionChanged += this.dgvLstFactures_SelectionChanged;
        }

        /// <summary>
        /// Selecting a total row switches to create mode. Selecting a header or detail row loads
        /// that invoice into the two rows, the notes and lblFacture, switches the toolbar to modify
        /// and disables the balance button. Invoices with a non-empty NumeroAcomba cannot be
        /// modified: the selection is cleared and the screen reset.
        /// </summary>
        private void dgvLstFactures_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvLstFactures.SelectedRows.Count > 0)
            {
                if (dgvLstFactures.SelectedRows[0].Cells[0].Style.BackColor == SystemColors.GradientInactiveCaption)
                {
                    this.ViderChamp();
                }
                else
                {
                    Facture f = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId((int)dgvLstFactures.SelectedRows[0].Cells[5].Value, null, null);

                    if (!String.IsNullOrWhiteSpace(f.NumeroAcomba))
                    {
                        string strMessage;
                        if (Langue.IsAnglais())
                            strMessage = "You can not modify this invoice as it is transferred to AcombaX";
                        else
                            strMessage = "Vous ne pouvez pas modifier cette facture puisqu'elle est transférée vers AcombaX";

                        MessageBox.Show(strMessage, "Attention");
                        dgvLstFactures.ClearSelection();
                        this.ViderChamp();
                        return;
                    }

                    List<Forfaitaire> lstForfaitaire = Singleton.GetInstance.GetDatabase.GetForfaitaire.GetLstDtlForfaitaireParFacture(f.IdFacture, null, null);
                    foreach (Forfaitaire dtl in lstForfaitaire)
                    {
                        if (dtl.TypeForfaitaire == Forfaitaire.Type.materiaux)
                        {
                            dgvLignes.Rows[0].Cells[0].Value = dtl.Description;
                            dgvLignes.Rows[0].Cells[1].Value = dtl.Cout.ToString("C");
                            dgvLignes.Rows[0].Cells[2].Value = dtl.Prix.ToString("C");
                            // The percentage is written only when the total is positive; otherwise
                            // the cell keeps its earlier value.
                            if (totalMatVendant > 0) dgvLignes.Rows[0].Cells[3].Value = $@"{((100 * dtl.Prix) / totalMatVendant).ToString("F")}%";
                            this.txtNoteMateriaux.Text = dtl.Note;
                        }
                        else if (dtl.TypeForfaitaire == Forfaitaire.Type.installation)
                        {
                            dgvLignes.Rows[1].Cells[0].Value = dtl.Description;
                            dgvLignes.Rows[1].Cells[1].Value = dtl.Cout.ToString("C");
                            dgvLignes.Rows[1].Cells[2].Value = dtl.Prix.ToString("C");
                            if (insVendant > 0) dgvLignes.Rows[1].Cells[3].Value = $@"{((100 * dtl.Prix) / insVendant).ToString("F")}%";
                            this.txtNoteInstallation.Text = dtl.Note;
                        }
                    }

                    // Storing the number here puts the form in modify mode for
                    // dgvLignes_CellEndEdit and qitmFacturer_MenuItemActivated.
                    lblFacture.Text = f.Numero;
                    if (Langue.IsAnglais())
                    {
                        qitmFacturer.Title = "Modify";
                    }
                    else
                    {
                        qitmFacturer.Title = "Modifier";
                    }
                    qitmFacturer.Icon = Properties.Resources.pencil1;

                    this.btnFacturerBalance.Enabled = false;
                    this.txtNote.Text = f.Note;
                }
            }
        }

        /// <summary>
        /// Draws the separator above the notes area on every paint, at fixed form coordinates; the
        /// pen is created and disposed on each call.
        /// </summary>
        private void frmFactureForfaitaire_Paint(object sender, PaintEventArgs e)
        {
            Pen blackPen = new Pen(Color.Black, 2); //voir la cration des lignes de sparation.
            e.Graphics.DrawLine(blackPen, 65, 345, 944, 345);

            blackPen.Dispose();
        }

        /// <summary>
        /// Fills both rows with the full remaining balance, delivered minus billed, with no cap
        /// check and no cost correction. Delivered materials 900.00 and billed 300.00 on a 1000.00
        /// total give 600.00 and 60.00%.
        /// </summary>
        private void btnFacturerBalance_Click(object sender, EventArgs e)
        {
            this.dgvLignes.Rows[0].Cells[1].Value = (matLivresCoutant - matFacturesCoutant).ToString("C");
            this.dgvLignes.Rows[0].Cells[2].Value = (matLivresVendant - matFacturesVendant).ToString("C");
            if (totalMatVendant != 0) this.dgvLignes.Rows[0].Cells[3].Value = ((100 * (matLivresVendant - matFacturesVendant) / totalMatVendant).ToString("F")) + '%';
            else this.dgvLignes.Rows[0].Cells[3].Value = (0.ToString("F") + '%');

            this.dgvLignes.Rows[1].Cells[1].Value = (insCoutant - insFactureesCoutant).ToString("C");
            this.dgvLignes.Rows[1].Cells[2].Value = (insVendant - insFactureesVendant).ToString("C");
            if (insVendant != 0) this.dgvLignes.Rows[1].Cells[3].Value = ((100 * (insVendant - insFactureesVendant) / insVendant).ToString("F")) + '%';
            else this.dgvLignes.Rows[1].Cells[3].Value = (0.ToString("F") + '%');
        }

        /// <summary>
        /// Clearing the selection first means the billing method sees no selected row and creates a
        /// new invoice.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            dgvLstFactures.ClearSelection();
            this.ViderChamp();
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Bills the two rows in one database transaction. It checks the data are current, then the
        /// accounting period, non-zero amounts, credit and exchange rate. It then creates a new
        /// invoice or updates the one selected, applying any contractual holdback. Finally it
        /// rebuilds the flat-rate details, recomputes the totals and, when everything is billed,
        /// marks the transaction as invoiced and updates notifications and activities.
        /// </summary>
        private void qitmFacturer_MenuItemActivated(object sender, QMenuEventArgs e)
        {

            // Each early return leaves the database transaction uncommitted when the using blocks
            // dispose it; only the Commit at the end saves the writes.
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                using (MySqlTransaction databasetransac = c.MySqlCommande.Connection.BeginTransaction())
                {
                    c.MySqlCommande.Transaction = databasetransac;

                    // Out-of-date data closes the form and asks the caller to reload instead of
                    // billing.
                    bool transacAjour = VerifierTransactionAJour2(c.MySqlCommande);

                    if (!transacAjour)
                    {
                        this.RafraichirTransaction = true;
                        this.Close();
                        return;
                    }

                    // An accounting period must exist for today's date, or nothing is written.
                    Comptabilite.Exercice.Periode objPeriode = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(c.MySqlCommande, DateTime.Now);
                    if (objPeriode == null)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                        else
                            message = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";

                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    // Ends a pending cell edit so that dgvLignes_CellEndEdit applies its caps
                    // before the cells are read.
                    if (dgvLignes.IsCurrentCellDirty)
                        dgvLignes.EndEdit();

                    // Amounts are parsed back from the currency text in the grid.
                    decimal coutantMat = Methodes.champDecimal((string)dgvLignes.Rows[0].Cells[1].Value);
                    decimal vendantMat = Methodes.champDecimal((string)dgvLignes.Rows[0].Cells[2].Value);
                    decimal coutantIns = Methodes.champDecimal((string)dgvLignes.Rows[1].Cells[1].Value);
                    decimal vendantIns = Methodes.champDecimal((string)dgvLignes.Rows[1].Cells[2].Value);

                    // At least one of the four amounts must be non-zero.
                    if (coutantMat == 0 && vendantMat == 0 && coutantIns == 0 && vendantIns == 0)
                    {
                        string s;
                        if (Langue.IsAnglais())
                            s = "You can not charge amounts to $ 0";
                        else
                            s = "Vous ne pouvez pas facturer les montants à 0$";

                        MessageBox.Show(s, "Attention");
                        return;
                    }

                    // Clients whose credit type is not unlimited must get authorization for the
                    // total sale of both rows, before holdback and taxes; a cancel stops the
                    // billing.
                    Credit credit = Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == clientEnCours.IdCredit);
                    if (credit != null && credit.TypeDeCredit != Credit.Type.illimite)
                    {
                        frmAutoriserCredit fAutoriserCredit = new frmAutoriserCredit(c.MySqlCommande, this.clientEnCours, idTransaction, (vendantMat + vendantIns), Langue.IsAnglais() ? "Total billed" : "Total facturé", true);
                        if (!fAutoriserCredit.IsDisposed) fAutoriserCredit.ShowDialog();
                        if (fAutoriserCredit.Action == frmAutoriserCredit.ActionPosee.annule) return;
                        AutorisePar = fAutoriserCredit.AutorisePar;
                    }

                    // An exchange rate is asked for only when the receivable's currency differs
                    // from the default; a rate of 0 or less stops the billing.
                    decimal? tauxChange = null;
                    Parametre param = new Parametre(c.MySqlCommande);
                    Parametre.Comptabilite comptabiliteDuRensatix = new Parametre.Comptabilite(c.MySqlCommande);
                    Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(c.MySqlCommande, this.idTransaction);
                    Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(c.MySqlCommande, transac.IdClient);
                    Recevable recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(c.MySqlCommande, transac.IdRecevable);
                    if (recevable.IdDevise != comptabiliteDuRensatix.IdDeviseDefaut)
                    {
                        string s;
                        if (Langue.IsAnglais())
                            s = "Please enter the exchange rate for this invoice";
                        else
                            s = "Veuillez saisir le taux de change pour cette facture";

                        frmTauxDeChange fTaux = new frmTauxDeChange(recevable.IdDevise, s);
                        fTaux.ShowDialog();
                        if (fTaux.Taux <= 0) return;
                        tauxChange = fTaux.Taux;
                    }

                    Cursor = Cursors.AppStarting;
                    
                    //Gestion du cas de surcharge de compte de retenue contractuelle
                    ProjetContracteur tmpProjet = null;
                    // When the transaction has a contractor project, the project's holdback rate
                    // is used instead of the client's.
                    if (transac.IdProjetContracteur != null)
                    {
                        tmpProjet = Singleton.GetInstance.GetDatabase2.GetProjet.GetProjet(c.MySqlCommande, (int)transac.IdProjetContracteur);
                    }

                    string numeroFacture;
                    // No selection, or a total row selected, means a new invoice; otherwise the
                    // invoice in lblFacture is modified.
                    if (dgvLstFactures.SelectedRows.Count <= 0 || dgvLstFactures.SelectedRows[0].Cells[0].Style.BackColor == SystemColors.GradientInactiveCaption)
                    {
                        // A transaction with a first invoice number gets the next progressive
                        // number in that format; otherwise the global counter is read and
                        // incremented inside this database transaction.
                        if (!String.IsNullOrWhiteSpace(transac.StrFacture))
                        {
                            //On obtient le prochain numéro de facture progressif en utilisant le format du premier numéro de facture.
                            numeroFacture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchainNumeroFactureProgressive(c.MySqlCommande, this.idTransaction, transac.StrFacture);
                        }
                        else
                        {
                            int noFacture = Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(c.MySqlCommande);
                            numeroFacture = noFacture.ToString();
                        }

                        //Facture Nouvelle
                        decimal montant = vendantMat + vendantIns;

                        // Holdback needs a positive rate and a holdback account on the receivable.
                        // With a project, the client's rate is never used, even when the project
                        // rate is empty. The rate is a fraction: 10000.00 × 0.10 = 1000.00,
                        // leaving an invoice of 9000.00.
                        decimal retenue = 0;
                        decimal pourcentageRetenue = 0;
                        if(tmpProjet != null)
                        {
                            if (tmpProjet.RetenueContractuelle != null && tmpProjet.RetenueContractuelle > 0 && recevable.IdCompteRetenueContractuelle > 0)
                            {
                                pourcentageRetenue = (decimal)tmpProjet.RetenueContractuelle;
                                retenue = Math.Round(montant * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            if (client.RetenueContractuelle.HasValue && client.RetenueContractuelle.Value > 0 && recevable.IdCompteRetenueContractuelle > 0)
                            {
                                pourcentageRetenue = client.RetenueContractuelle.Value;
                                retenue = Math.Round(montant * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                            }
                        }

                        // The invoice amount and its taxes are based on the amount after holdback.
                        montant -= retenue;

                        GetDatabase.StructTotaux totaux = MethodesComptabilite.GetTotauxParSousTotal2(c.MySqlCommande, montant, montant, this.idTransaction);
                        // The invoice is inserted first so that its IdFacture exists for the
                        // flat-rate lines.
                        Facture facture = new Facture(0, this.idTransaction, numeroFacture, null, DateTime.Now, montant, totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2, this.txtNote.Text.Trim(), Entites.Transaction.Facture.TypeDeFacture.forfaitaire, null, pourcentageRetenue, 0);
                        facture.Insert2(c.MySqlCommande);

                        // Both lines are inserted even when one of them has zero amounts.
                        Forfaitaire fMateriel = new Forfaitaire(0, facture.IdFacture, (string)dgvLignes.Rows[0].Cells[0].Value, this.txtNoteMateriaux.Text.Trim(), coutantMat, vendantMat, Forfaitaire.Type.materiaux);
                        Forfaitaire fInstallation = new Forfaitaire(0, facture.IdFacture, (string)dgvLignes.Rows[1].Cells[0].Value, this.txtNoteInstallation.Text.Trim(), coutantIns, vendantIns, Forfaitaire.Type.installation);
                            
                        fMateriel.Insert(c.MySqlCommande);
                        fInstallation.Insert(c.MySqlCommande);

                        // The holdback becomes a negative flat-rate line, and a
                        // RetenueContractuelle record points to it by IdDetail, so the line must
                        // be inserted first.
                        if (retenue != 0 && recevable.IdCompteRetenueContractuelle > 0)
                        {
                            string strLigne = (client.LangueDuClient == Parametre.Langue.anglais ? "CONTRACTUAL HOLDBACK " : "RETENUE CONTRACTUELLE ") + Methodes.PourcentageToString(pourcentageRetenue);
                            Forfaitaire fRetenueContractuelle = new Forfaitaire(0, facture.IdFacture, strLigne, string.Empty, retenue * -1, retenue * -1, Forfaitaire.Type.retenueContractuelle);
                            fRetenueContractuelle.Insert(c.MySqlCommande);

                            Entites.Transaction.RetenueContractuelle retenueContractuelle = new Entites.Transaction.RetenueContractuelle(0, facture.IdFacture);
                            retenueContractuelle.IdLigneTransaction = fRetenueContractuelle.IdDetail;
                            retenueContractuelle.RetenuePourcentage = pourcentageRetenue;
                            retenueContractuelle.RetenueMontant = retenue;
                            retenueContractuelle.Insert(c.MySqlCommande);
                        }

                        // The client accounting entry is created from the saved invoice, then
                        // EpurerDepotMobile gets the total with taxes.
                        Client.InscriptionClient insc = MethodesComptabilite.GenererInscriptionClient2(c.MySqlCommande, comptabiliteDuRensatix, recevable, client, transac, facture, tauxChange);
                        MethodesComptabilite.EpurerDepotMobile(c.MySqlCommande, transac, facture, tauxChange, false, totaux.soustotal + totaux.taxe1 + totaux.taxe2, insc, Langue.IsAnglais(), true);
                    }
                    else
                    {
                        //Facture Modifiée
                        numeroFacture = lblFacture.Text;

                        //Mise a jour des notes   
                        Facture f = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParNumero(c.MySqlCommande, numeroFacture);
                        // Modify path: the invoice is found again by number on the transactional
                        // command and its note is replaced.
                        f.UpdateNote(c.MySqlCommande, this.txtNote.Text.Trim());

                        // Holdback is recomputed from the new amounts with the same rules as for a
                        // new invoice.
                        decimal montant = vendantMat + vendantIns;

                        decimal retenue = 0;
                        decimal pourcentageRetenue = 0;
                        if (tmpProjet != null)
                        {
                            if (tmpProjet.RetenueContractuelle != null && tmpProjet.RetenueContractuelle > 0 && recevable.IdCompteRetenueContractuelle > 0)
                            {
                                pourcentageRetenue = (decimal)tmpProjet.RetenueContractuelle;
                                retenue = Math.Round(montant * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            if (client.RetenueContractuelle.HasValue && client.RetenueContractuelle.Value > 0 && recevable.IdCompteRetenueContractuelle > 0)
                            {
                                pourcentageRetenue = client.RetenueContractuelle.Value;
                                retenue = Math.Round(montant * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                            }
                        }

                        montant -= retenue;

                        // Tells whether the invoice already had a holdback line; if it did not,
                        // one is created below when a holdback now applies.
                        bool changementRetenueDetecte = false;
                        //Mise a jour des details 
                        foreach (Forfaitaire dtl in Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(c.MySqlCommande, f.IdFacture))
                        {
                            if (dtl.TypeForfaitaire == Forfaitaire.Type.materiaux)
                            {
                                dtl.Cout = coutantMat;
                                dtl.Prix = vendantMat;
                                dtl.Description = (string)dgvLignes.Rows[0].Cells[0].Value;
                                dtl.Note = this.txtNoteMateriaux.Text.Trim();
                            }
                            else if (dtl.TypeForfaitaire == Forfaitaire.Type.installation)
                            {
                                dtl.Cout = coutantIns;
                                dtl.Prix = vendantIns;
                                dtl.Description = (string)dgvLignes.Rows[1].Cells[0].Value;
                                dtl.Note = this.txtNoteInstallation.Text.Trim();
                            }
                            else if(dtl.TypeForfaitaire == Forfaitaire.Type.retenueContractuelle)
                            {
                                // An existing holdback line and its record take the new amount,
                                // even when that amount is now 0.
                                dtl.Cout = retenue * -1;
                                dtl.Prix = retenue * -1;
                                changementRetenueDetecte = true;

                                Entites.Transaction.RetenueContractuelle retenueContractuelle = Singleton.GetInstance.GetDatabase2.GetFacturation.GetRetenueContractuelleForfaitaire(c.MySqlCommande, dtl.IdDetail);
                                retenueContractuelle.RetenuePourcentage = pourcentageRetenue;
                                retenueContractuelle.RetenueMontant = retenue;
                                retenueContractuelle.Update(c.MySqlCommande);
                            }

                            // Every line of the invoice is saved, including types not changed
                            // above.
                            dtl.Update(c.MySqlCommande);
                        }

                        //Pas de changement de l'état de retenue contractuelle détecté...
                        if (changementRetenueDetecte == false && retenue != 0 && recevable.IdCompteRetenueContractuelle > 0)
                        {
                            string strLigne = (client.LangueDuClient == Parametre.Langue.anglais ? "CONTRACTUAL HOLDBACK " : "RETENUE CONTRACTUELLE ") + Methodes.PourcentageToString(pourcentageRetenue);
                            Forfaitaire fRetenueContractuelle = new Forfaitaire(0, f.IdFacture, strLigne, string.Empty, retenue * -1, retenue * -1, Forfaitaire.Type.retenueContractuelle);
                            fRetenueContractuelle.Insert(c.MySqlCommande);

                            Entites.Transaction.RetenueContractuelle retenueContractuelle = new Entites.Transaction.RetenueContractuelle(0, f.IdFacture);
                            retenueContractuelle.IdLigneTransaction = fRetenueContractuelle.IdDetail;
                            retenueContractuelle.RetenuePourcentage = pourcentageRetenue;
                            retenueContractuelle.RetenueMontant = retenue;
                            retenueContractuelle.Insert(c.MySqlCommande);
                        }

                        // Taxes and totals are recomputed on the new amount after holdback.
                        GetDatabase.StructTotaux totaux = MethodesComptabilite.GetTotauxParSousTotal2(c.MySqlCommande, montant, montant, this.idTransaction);
                        f.UpdateTotaux2(c.MySqlCommande, montant, totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2);

                        // Called only in the modify path, before CalculerDetailForfaitaire runs
                        // for the same invoice number.
                        Singleton.GetInstance.GetDatabase2.GetForfaitaire.DeleteDetailForfaitaireParFacture(c.MySqlCommande, numeroFacture);

                        // Mise à jour de l'inscription client correspondante
                        if (param.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
                        {
                            // The client accounting entry is changed only when accounting is not
                            // managed in the external mode.
                            Client.InscriptionClient ic = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(c.MySqlCommande, f.IdFacture);
                            MethodesComptabilite.ModifierInscriptionClient2(c.MySqlCommande, comptabiliteDuRensatix, recevable, ic, f, transac.IdTaxeGroupe, tauxChange);
                        }
                    }

                    // Runs for both new and modified invoices with the four amounts and the
                    // invoice number.
                    MethodesComptabilite.CalculerDetailForfaitaire(c.MySqlCommande, this.idTransaction, coutantMat, vendantMat, coutantIns, vendantIns, numeroFacture, null);

                    //Nouveau calcul des sous-totaux à jour
                    totalMatCoutant = 0;
                    // The fields are rebuilt from the database inside the transaction to decide
                    // whether the whole transaction is now billed. Here escompte collects the sale
                    // value of lines that fit neither category.
                    totalMatVendant = 0;
                    insCoutant = 0;
                    insVendant = 0;
                    matFacturesCoutant = 0;
                    matFacturesVendant = 0;
                    insFactureesCoutant = 0;
                    insFactureesVendant = 0;
                    decimal escompte = 0;

                    // Same classification as Chargement, on the transactional command, except that
                    // unclassified lines, including lines with no product, add their sale value to
                    // escompte.
                    foreach (Detail d in Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParTransac(c.MySqlCommande, this.idTransaction))
                    {
                        decimal qteVendue = d.QteVendue.HasValue ? d.QteVendue.Value : 0;
                        decimal qteExpedie = d.QteExpedie.HasValue ? d.QteExpedie.Value : 0;
                        decimal cout = d.Cout.HasValue ? d.Cout.Value : 0;
                        decimal prix = d.Prix.HasValue ? d.Prix.Value : 0;
                        decimal escDuProduit = d.Escompte.HasValue ? d.Escompte.Value : 0;
                        decimal provisionTransport = d.ProvisionTransport.HasValue ? d.ProvisionTransport.Value : 0;

                        RENSATIX.Entites.Produit prod = null;
                        RENSATIX.Entites.Categories cat = null;
                        if (d.IdProduit.HasValue) prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(c.MySqlCommande, d.IdProduit.Value);
                        if (prod != null) cat = Singleton.GetInstance.LstCategories2.Find(categ => categ.IdCategorie == prod.categorie);

                        if ((cat != null && (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)) || (prod != null && prod.ENFacturationForfaitaire == Produit.FacturationForfaitaire.inclureDansMateriaux))
                        {
                            totalMatCoutant += Math.Round(qteVendue * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                            totalMatVendant += Math.Round(qteVendue * Math.Round((prix - (prix * escDuProduit)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                            matLivresCoutant += Math.Round(qteExpedie * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                            matLivresVendant += Math.Round(qteExpedie * Math.Round((prix - (prix * escDuProduit)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        }
                        else if ((cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation) || (prod != null && prod.ENFacturationForfaitaire == Produit.FacturationForfaitaire.inclureDansInstallation))
                        {
                            insCoutant += Math.Round(qteVendue * cout, 2, MidpointRounding.AwayFromZero);
                            insVendant += Math.Round(qteVendue * Math.Round((prix - (prix * escDuProduit)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            escompte += Math.Round(qteVendue * Math.Round((prix - (prix * escDuProduit)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        }
                    }

                    // Billed amounts now include the invoice just written or changed; reversed
                    // lines are skipped.
                    foreach (Forfaitaire f in Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParTransac(c.MySqlCommande, this.idTransaction))
                    {
                        if (f.Renverser) continue;

                        if (f.TypeForfaitaire == Forfaitaire.Type.materiaux)
                        {
                            matFacturesCoutant += f.Cout;
                            matFacturesVendant += f.Prix;
                        }
                        else if (f.TypeForfaitaire == Forfaitaire.Type.installation)
                        {
                            insFactureesCoutant += f.Cout;
                            insFactureesVendant += f.Prix;
                        }
                    }

                    // The transaction counts as fully billed only when there are no unclassified
                    // sales and billed cost and sale reach the totals for both materials and
                    // installations.
                    if (escompte == 0 && matFacturesCoutant >= totalMatCoutant && matFacturesVendant >= totalMatVendant && insFactureesCoutant >= insCoutant && insFactureesVendant >= insVendant)
                    {
                        Cursor = Cursors.AppStarting;
                        // Installation costs that need confirmation are shown in a dialog that
                        // shares this database transaction.
                        List<Methodes.stGestionInstallation> lstTemp = Methodes.ConfirmerCoutInstallationSelonGestionInstallation(c.MySqlCommande, this.idTransaction);
                        Cursor = Cursors.Default;
                        if (lstTemp.Count > 0)
                        {
                            frmTransactionGestionInstallation fT = new frmTransactionGestionInstallation(c.MySqlCommande, this.idTransaction, lstTemp, true);
                            fT.ShowDialog();
                        }

                        // The transaction switches to invoiced within the same database
                        // transaction as the billing.
                        transac.UpdateTypeTransaction(c.MySqlCommande, TypeDeTransaction.facture);

                        // Retirer le statut d'expédition de chaque détails associé à la facture.
                        if (Singleton.GetInstance.Parametre.StatutExpedieLorsqueDossierFacture)
                            Singleton.GetInstance.GetDatabase2.GetLivraison.UpdateStatutExpedieParTransac(c.MySqlCommande, transac.IdTransaction, Singleton.GetInstance.NonGestionInventaire);

                        //Suppresion des notifications
                        Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParRefEtType(c.MySqlCommande, transac.Reference.ToString(), Entites.Notification.TypeNotification.dossierPretAFacturer);
                        // Transaction-type activities of this client and transaction are moved
                        // forward; note and meeting activities are left alone.
                        if (Singleton.GetInstance.GetCrmActif)
                        {
                            List<Client.Activite> lstActivites = Singleton.GetInstance.GetDatabase2.GetClient.GetLstActivitesToUpdatePourTransac(c.MySqlCommande, transac.IdClient, transac.IdTransaction, (int)Client.Activite.TypeActivite.transaction);
                            foreach (Client.Activite activite in lstActivites)
                            {
                                //Pas touche les activités classiques
                                if (activite.Categorie == Client.Activite.Category.note || activite.Categorie == Client.Activite.Category.rencontre)
                                {
                                    continue;
                                }

                                List<Client.Note> lstNotes = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(c.MySqlCommande, activite.IdActivite);
                                foreach (Client.Note n in lstNotes)
                                {
                                    // Only system notes are marked complete.
                                    if(n.NoteDuSysteme > 0)
                                    {
                                        n.Statut = true;
                                        n.StatutNote = Client.Activite.Status.complete;
                                        n.Update2(c.MySqlCommande, null, null, true);
                                    }

                                    //On récupère la prochaine note (apres la note complétée juste avant).
                                    Client.Note prochaineNote = Singleton.GetInstance.GetDatabase2.GetClient.GetProchaineNoteParIdActivite(c.MySqlCommande, activite.IdActivite);

                                    // After each note, the activity points to the next open note,
                                    // or is closed on its last completed note when none remains.
                                    activite.DateModification = DateTime.Now;

                                    if (prochaineNote != null)
                                    {
                                        //Une nouvelle note est en cours. On update la note
                                        activite.Statut = prochaineNote.StatutNote;
                                        activite.DateDu = prochaineNote.DateNote;
                                        activite.Details_note = prochaineNote.Corps;
                                        activite.IdNote = prochaineNote.IdNote;
                                        activite.Categorie = prochaineNote.CategoryNote;
                                        if (activite.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                                        {
                                            activite.IdUsager = prochaineNote.IdUsager;
                                        }
                                        activite.Update2(c.MySqlCommande, null, null, true);
                                    }
                                    else
                                    {
                                        //On met à jour l'activité avec comme idnote la derniere note terminée
                                        activite.Statut = Client.Activite.Status.complete;
                                        activite.DateDu = null;
                                        Client.Note noteCompletee = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(activite.IdActivite);
                                        activite.Details_note = noteCompletee.Corps;
                                        activite.IdNote = noteCompletee.IdNote;
                                        activite.Categorie = noteCompletee.CategoryNote;
                                        if (activite.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                                        {
                                            activite.IdUsager = noteCompletee.IdUsager;
                                        }
                                        activite.Update2(c.MySqlCommande, null, null, true);
                                    }
                                }
                            }
                        }
                    }
                    // Set before the commit so the caller can read the number after the form
                    // closes.
                    this.Facture = numeroFacture;
                    databasetransac.Commit();
                }
                c.MySqlCommande.Connection.Close();
            }

            // The form closes after billing, and also after the early returns inside the using
            // block.
            Cursor = Cursors.Default;
            this.Close();
        }

        /// <summary>
        /// Copies the materials billable balance into the sale cell and runs the edit handler for
        /// column 2, row 0, so the same cap and cost derivation apply.
        /// </summary>
        private void txtBalanceFacturableMat_Click(object sender, EventArgs e)
        {
            this.dgvLignes.Rows[0].Cells[2].Value = txtBalanceFacturableMat.Text;
            this.dgvLignes_CellEndEdit(null, new DataGridViewCellEventArgs(2, 0));
        }

        /// <summary>
        /// Same for installations: column 2, row 1 receives the installation billable balance and
        /// goes through the edit handler.
        /// </summary>
        private void txtBalanceFacturableIns_Click(object sender, EventArgs e)
        {
            this.dgvLignes.Rows[1].Cells[2].Value = txtBalanceFacturableIns.Text;
            this.dgvLignes_CellEndEdit(null, new DataGridViewCellEventArgs(2, 1));
        }
    }
}
