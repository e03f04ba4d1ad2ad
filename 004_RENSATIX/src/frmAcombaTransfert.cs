/*
 * Lists the payables that have not yet been transferred, service-provider invoices in the upper
 * grid and supplier purchases in the lower grid, and posts the ticked ones as AP invoice entries
 * through Data.acombax. Both loading and transfer have two paths, chosen by
 * Parametre.GestionDeLaComptabilite: acomba mode reads PaiementPoseur and
 * DetailPaiementFournisseur records, and the other mode reads supplier invoices from
 * GetFactureFournisseur. Each grid shows one header row per payable, whose cells all get the back
 * colour Util.GetCouleurTextbox, followed by detail rows. Transfers and the select-all boxes act
 * only on such header rows, reading the payable id from a hidden column. The constructor fills the
 * grids, the Shown handler resolves the accounts, activity and tax accounts the transfers need,
 * and the transfer button posts, clears and reloads both grids.
 */
#region

using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MoreLinq;
using MySqlConnector;
using Client = RENSATIX.Comptabilite.Client;
using Taxe = RENSATIX.Comptabilite.Taxe;
using CompteGL = RENSATIX.Comptabilite.CompteGL;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Payable = RENSATIX.Comptabilite.Payable;

#endregion

namespace RENSATIX
{
    public partial class frmAcombaTransfert : QRibbonForm
    {
        /// <summary>
        /// Service-provider payments not yet transferred, filled only in acomba mode.
        /// TransfererPayableFS looks up each ticked header row's id in this list, so a row whose id
        /// is absent here is skipped silently.
        /// </summary>
        private List<PaiementPoseur> lstPaiement;
        /// <summary>
        /// Supplier payment detail lines not yet transferred, kept in the order the query returns
        /// them. ChargerPayableAcombaX groups consecutive lines into header rows, and
        /// TransfererPayableFournisseur gathers every line that shares a header's payment id.
        /// </summary>
        private List<DetailPaiementFournisseur> lstPaiementF;

        /// <summary>
        /// First Activity read in the Shown handler. Every transaction line built by the four
        /// transfer methods takes its ActivityId from here, so it must be loaded before any
        /// transfer runs.
        /// </summary>
        private Activity apActivity;

        /// <summary>
        /// Payables control account for service-provider entries, reached in the Shown handler
        /// through the active APControlAccount, its ControlAccount and then the Account. Service
        /// transfers stop with a message while this, accountTelFs, accountDiscountFs or the first
        /// tax account is missing.
        /// </summary>
        private Account accountCapFs;
        /// <summary>
        /// Found by the account number in Parametre.DepensePose. It receives the positive subtotal
        /// line of each service-provider entry.
        /// </summary>
        private Account accountTelFs;
        /// <summary>
        /// Found by the account number in Parametre.EscomptePose. It receives the negative discount
        /// line of each service-provider entry.
        /// </summary>
        private Account accountDiscountFs;
        /// <summary>
        /// Payables control account for supplier entries, resolved by the same chain as
        /// accountCapFs. Supplier transfers stop while this or any of the next three accounts, or
        /// the first tax account, is missing.
        /// </summary>
        private Account accountCapFourn;
        /// <summary>
        /// Found by Parametre.CompteAchat. It receives the positive purchase amount line of each
        /// supplier entry.
        /// </summary>
        private Account accountTelFourn;
        /// <summary>
        /// Found by Parametre.EscompteSurAchat. It receives the negative discount line of each
        /// supplier entry.
        /// </summary>
        private Account accountDiscountFourn;
        /// <summary>
        /// Found by Parametre.CompteTransport. It receives the transport line, which only supplier
        /// entries have.
        /// </summary>
        private Account accountTransportFourn;
        /// <summary>
        /// Built once in the Shown handler from the Achat number of every tax in every tax group,
        /// with no duplicate numbers. The transfer methods search this list by GL account number
        /// instead of querying the service for each row.
        /// </summary>
        private List<Account> lstTaxAccount;

        /// <summary>
        /// The order of these calls matters: the grids must exist before their styles are changed,
        /// and Chargement fills the grids before the form is shown. The Shown handler then loads
        /// the accounts that the transfer button relies on.
        /// </summary>
        public frmAcombaTransfert()
        {
            InitializeComponent();
            // An empty style replaces the designer's shaded alternating rows. Row colours then
            // come only from the per-cell BackColor that the loaders set on header rows.
            dgvPaiement.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvPaiementF.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            ChargerTraduction();

            Chargement();
        }

        /// <summary>
        /// Only the English case is handled here. The French texts stay as set in the designer.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                label1.Text = "Service provider payables";
                label2.Text = "Supplier payables";
                Text = "Transfer to AcombaX";
            }
        }

        /// <summary>
        /// Fills both grids for the current accounting mode. The click handler calls it again after
        /// clearing the grids, so it must start from empty grids and add only payables not yet
        /// transferred.
        /// </summary>
        private void Chargement()
        {
            Parametre p = new Parametre();
            // Acomba mode fills both grids in one method. The other mode fills the service grid
            // first and then the purchase grid, with a loader for each.
            if (p.GestionDeLaComptabilite == Parametre.GestionComptabilite.acomba)
                ChargerPayableAcombaX();
            else
            {
                ChargerNouveauPayableFSTest();
                ChargerNouveauPayableTest();
                // The tax column headers of the purchase grid come from the tax group of the
                // default payable. The tax with Ordre 1 names column 7 and the tax with Ordre 2
                // names column 8. Taxes with any other Ordre leave the headers unchanged.
                Parametre.Comptabilite comptaParm = new Parametre.Comptabilite();
                Payable payableDefaut =
                    Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(comptaParm.IdPayableDefaut);
                Taxe.Groupe taxeDefaut =
                    Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(payableDefaut.IdGroupeTaxeDefaut);
                foreach (Taxe tax in taxeDefaut.LstTaxes)
                {
                    if (tax.Ordre == 1)
                        dataGridViewTextBoxColumn8.HeaderText = tax.Abreviation;
                    else if (tax.Ordre == 2)
                        dataGridViewTextBoxColumn10.HeaderText = tax.Abreviation;
                }
            }
        }

        /// <summary>
        /// Returns the names of a supplier's two taxes in Ordre order, taking each name from the
        /// tax's Numero rather than its Abreviation. It returns null when no supplier matches the
        /// number. The caller then keeps the designer headers and tries again with the next
        /// payment.
        /// </summary>
        private string[] findTaxNames(string Nofournisseur)
        {
            Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(Nofournisseur);
            // A null result leaves the caller's taxNames null, so the lookup is retried with the
            // next payment's supplier.
            if (fourn == null)
                return null;
            Taxe.Groupe grpTaxe = null;
            if (fourn.IdTaxeGroupe is not null)
                grpTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(fourn.IdTaxeGroupe.Value);
            // The system default tax group is used when the supplier has no group id, its group is
            // not found, or its group holds no taxes.
            if (grpTaxe is null || !(grpTaxe.LstTaxes.Count > 0))
                grpTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Singleton.GetInstance.Parametre
                    .NoGroupeTaxeDefaut);
            var tax1Name = "";
            var tax2Name = "";
            var tax1Tt = default(decimal);
            var tax2Tt = default(decimal);
            // A one-tax group fills only the first name, and the second stays empty. A group with
            // more than two taxes leaves both names empty, although the swap below still runs.
            if (grpTaxe.LstTaxes.Count == 1)
            {
                tax1Name = grpTaxe.LstTaxes[0].Numero;
                tax1Tt = grpTaxe.LstTaxes[0].Taux;
                tax2Name = string.Empty;
                tax2Tt = default(decimal);
            }
            else if (grpTaxe.LstTaxes.Count == 2)
            {
                tax1Name = grpTaxe.LstTaxes[0].Numero;
                tax1Tt = grpTaxe.LstTaxes[0].Taux;
                tax2Name = grpTaxe.LstTaxes[1].Numero;
                tax2Tt = grpTaxe.LstTaxes[1].Taux;
            }
            // When the first listed tax has Ordre 2, the names trade places. For example, a group
            // listed as [X (Ordre 2), Y (Ordre 1)] returns {Y, X}. A lone tax with Ordre 2 returns
            // {"", X}, so it labels only the second tax column.
            if (grpTaxe.LstTaxes[0].Ordre == 2)
            {
                var temptName = tax1Name;
                var tempTx = tax1Tt;
                tax1Name = tax2Name;
                tax1Tt = tax2Tt;

                tax2Name = temptName;
                tax2Tt = tempTx;
            }
            return new[] { tax1Name, tax2Name };
        }

        /// <summary>
        /// Acomba mode: fills the upper grid from PaiementPoseur records and the lower grid from
        /// DetailPaiementFournisseur lines. Each grid gets a coloured header row per payable, with
        /// read-only detail rows below it.
        /// </summary>
        private void ChargerPayableAcombaX()
        {
            lstPaiement = PaiementPoseur.GetLstPaiementNonTransfere();
            lstPaiementF = DetailPaiementFournisseur.GetListeDetailspaiementNonTransfere();

            // Each service payment becomes one header row followed by one row per detail line.
            foreach (PaiementPoseur p in lstPaiement)
            {
                var lstDetailPaiement = DetailPaiementPoseur.GetLstDetailPaiementParIdPaiement(p.IdPaiementPoseur);
                // A payment with no detail lines gets no row at all, so it cannot be ticked or
                // transferred from this form.
                if (lstDetailPaiement.Count == 0)
                    continue;
                // The first detail line's transaction supplies the reference, client and
                // transaction date for the whole header row.
                var trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lstDetailPaiement[0].IdTransaction);
                var clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(trans.IdClient);

                // Rows.Add(1) returns the index of the added row, and every cell is then written
                // by that index. The column order is the one set in the designer: 0 hidden id, 1
                // supplier, 2 invoice, 3 date, 4 line, 5 installation, 6 amount, 7 reference, 8
                // client, 9 BV date, 10 hidden id, 11 checkbox.
                var intIndex = dgvPaiement.Rows.Add(1);
                dgvPaiement.Rows[intIndex].Cells[0].Value = p.IdPaiementPoseur;

                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(p.IdPoseur);
                dgvPaiement.Rows[intIndex].Cells[1].Value = fourn.Nom;
                dgvPaiement.Rows[intIndex].Cells[2].Value = p.FacturePoseur;
                dgvPaiement.Rows[intIndex].Cells[3].Value = p.DateFacture.ToLongDateString();
                dgvPaiement.Rows[intIndex].Cells[7].Value = trans.Reference;
                dgvPaiement.Rows[intIndex].Cells[8].Value = clt.TypeDeClient == Client.TypeClient.compagnie
                    ? clt.Nom
                    : clt.Prenom + " " + clt.Nom;
                dgvPaiement.Rows[intIndex].Cells[9].Value = trans.DateTransaction.ToLongDateString();
                // Column 10 holds the payment id that TransfererPayableFS reads back from ticked
                // rows.
                dgvPaiement.Rows[intIndex].Cells[10].Value = p.IdPaiementPoseur;
                // The checkbox starts unticked. The transfer casts this value to bool, so header
                // rows must always hold a bool here.
                dgvPaiement.Rows[intIndex].Cells[11].Value = false;

                // Colouring every cell marks this as a header row. Transfers and the select-all
                // boxes test Cells[0].Style.BackColor against this same colour to skip detail
                // rows.
                foreach (DataGridViewCell cell in dgvPaiement.Rows[intIndex].Cells)
                {
                    cell.Style.BackColor = Util.GetCouleurTextbox;
                }
                dgvPaiement.Rows[intIndex].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvPaiement.Rows[intIndex].Cells[5].Style.Font = new System.Drawing.Font("Microsoft sans serif", 9, System.Drawing.FontStyle.Bold);
                dgvPaiement.Rows[intIndex].Cells[5].Value = "Total";
                dgvPaiement.Rows[intIndex].Cells[6].Style.Font = new System.Drawing.Font("Microsoft sans serif", 9, System.Drawing.FontStyle.Bold);
                // Here Escompte is a rate applied to the subtotal, and the discount is rounded to
                // cents before taxes are added. For example, SousTotal 200 with Escompte 0.05
                // gives a discount of 10.00. With taxes of 10.00 and 19.95, the total shown is
                // 219.95.
                dgvPaiement.Rows[intIndex].Cells[6].Value = (p.SousTotal - (Math.Round(p.SousTotal * p.Escompte, 2, MidpointRounding.AwayFromZero)) + p.Taxe1 + p.Taxe2).ToString("C");

                // Detail rows are left uncoloured and show the line number, product description
                // and amount paid for each detail line.
                foreach (DetailPaiementPoseur d in lstDetailPaiement)
                {
                    int intIndex2 = dgvPaiement.Rows.Add(1);

                    dgvPaiement.Rows[intIndex2].Cells[4].Value =
                        Singleton.GetInstance.GetDatabase.GetFacturation.GetLigneParIdLigneTransaction(d.IdLigneTransaction);
                    // GetDescProduitParId returns the descriptions as an array, and this code
                    // takes index 1 for English and index 0 otherwise.
                    if (Langue.IsAnglais())
                        dgvPaiement.Rows[intIndex2].Cells[5].Value = Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(d.IdProduit)[1];
                    else
                        dgvPaiement.Rows[intIndex2].Cells[5].Value = Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(d.IdProduit)[0];

                    dgvPaiement.Rows[intIndex2].Cells[6].Value = d.MontantPaye.ToString("C");
                    // Replacing the checkbox with a read-only text cell means a detail row cannot
                    // be ticked. Its column 11 value is then never read as a bool.
                    dgvPaiement.Rows[intIndex2].Cells[11] = new DataGridViewTextBoxCell
                    { ReadOnly = true };
                }
            }
            // Clears the default selection, so no row appears highlighted after loading.
            dgvPaiement.ClearSelection();

            // taxNames stays null until a supplier's tax group is found. fournNo holds the payment
            // id of the last header row written, and its start value of 0 lets the first nonzero
            // id open a header.
            string[] taxNames = null;
            var fournNo = 0;
            foreach (DetailPaiementFournisseur paiement in lstPaiementF)
            {
                // Detail lines whose payment record cannot be loaded are skipped entirely.
                var fourn = PaiementFournisseur.GetPaiement(paiement.IdPaiementFournisseur);
                var intIndex = 0;
                if (fourn is null)
                    continue;


                // The tax column headers are set from the first payment whose supplier is found,
                // and every later supplier in the grid shares those headers.
                if (taxNames is null)
                {
                    taxNames = findTaxNames(fourn.NoFournisseur);
                    if (taxNames is not null)
                    {
                        dgvPaiementF.Columns[7].HeaderText = taxNames[0];
                        dgvPaiementF.Columns[8].HeaderText = taxNames[1];
                    }
                }

                // A header row is written only when the payment id changes from the previous line.
                // Grouping therefore depends on the lines for a payment arriving together. For
                // example, ids 4, 4, 7 give a header for 4 with two detail rows, then a header for
                // 7.
                if (fournNo != fourn.id)
                {
                    intIndex = dgvPaiementF.Rows.Add();
                    foreach (DataGridViewCell cell in dgvPaiementF.Rows[intIndex].Cells)
                    {
                        // The amount and tax columns (6 to 8) are right-aligned in header rows.
                        if (cell.ColumnIndex == 6 || cell.ColumnIndex == 7 || (cell.ColumnIndex == 8))
                        {
                            dgvPaiementF.Rows[intIndex].Cells[cell.ColumnIndex].Style.Alignment =
                                DataGridViewContentAlignment.MiddleRight;
                        }
                        cell.Style.BackColor = Util.GetCouleurTextbox;
                    }

                    dgvPaiementF.Rows[intIndex].Cells[0].Value = fourn.NoFournisseur;
                    dgvPaiementF.Rows[intIndex].Cells[1].Value = fourn.NoFacture;
                    dgvPaiementF.Rows[intIndex].Cells[2].Value = fourn.Date_Facture.ToLongDateString();
                    dgvPaiementF.Rows[intIndex].Cells[3].Value = "";
                    dgvPaiementF.Rows[intIndex].Cells[4].Value = "";
                    dgvPaiementF.Rows[intIndex].Cells[5].Style.Font = new System.Drawing.Font("Microsoft sans serif", 9, System.Drawing.FontStyle.Bold);
                    dgvPaiementF.Rows[intIndex].Cells[5].Value = "Total";
                    dgvPaiementF.Rows[intIndex].Cells[6].Style.Font = new System.Drawing.Font("Microsoft sans serif", 9, System.Drawing.FontStyle.Bold);
                    // The header total adds each tax that is not exempt, then subtracts Escompte
                    // as an amount and adds Transport. For example, Montant 100, Tps_Mod 5,
                    // Tvp_Mod 9.98, Escompte 2 and Transport 10 give 122.98.
                    var tt = fourn.Montant;

                    var tx1 = 0.0;
                    var tx2 = 0.0;
                    if (!fourn.Exemption_Tps)
                    {
                        tt += fourn.Tps_Mod;
                        tx1 = fourn.Tps_Mod;
                    }
                    if (!fourn.Exemption_Tvp)
                    {
                        tt += fourn.Tvp_Mod;
                        tx2 = fourn.Tvp_Mod;
                    }

                    dgvPaiementF.Rows[intIndex].Cells[6].Value = (tt - fourn.Escompte + fourn.Transport).ToString("C");
                    // Each tax column shows its own amount, and an exempt tax shows 0.
                    dgvPaiementF.Rows[intIndex].Cells[7].Value = tx1.ToString("C2");
                    dgvPaiementF.Rows[intIndex].Cells[8].Value = tx2.ToString("C2");
                    // Column 9 holds the payment id that TransfererPayableFournisseur reads from
                    // ticked header rows.
                    dgvPaiementF.Rows[intIndex].Cells[9].Value = fourn.id;
                    dgvPaiementF.Rows[intIndex].Cells[10].Value = false;
                    fournNo = fourn.id;
                }
                // The receipt is found through the order number of the line's command, then
                // narrowed to the receipt whose IdLigne matches the payment line's order line.
                var reception = Reception.GetReceptionParNumero(CommandeFournisseur.GetCommandeNoParId(paiement.idCommande), Reception.TypeReception.commande).Find(d => d.IdLigne == paiement.idLigneCommande);
                var prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(reception.IdStock));
                var stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(reception.IdStock);
                // A line whose product or stock is missing gets no detail row. The header row and
                // its total stay as written.
                if ((prod == null) || (stk == null)) continue;
                intIndex = dgvPaiementF.Rows.Add();

                dgvPaiementF.Rows[intIndex].Cells[0].Value = "";
                var strSkuStock = new[] { prod.numero, stk.numero.ToString(), };
                dgvPaiementF.Rows[intIndex].Cells[1].Value = "";
                dgvPaiementF.Rows[intIndex].Cells[2].Value = "";
                // The hidden column 3 holds the detail line id on detail rows.
                dgvPaiementF.Rows[intIndex].Cells[3].Value = paiement.id;
                // The product number is followed by the stock number in parentheses. For example,
                // product "ABC" with stock 12 gives "ABC ( 12 ) ".
                dgvPaiementF.Rows[intIndex].Cells[4].Value = $"{strSkuStock[0]} ( {strSkuStock[1]} ) ";
                dgvPaiementF.Rows[intIndex].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvPaiementF.Rows[intIndex].Cells[5].Value = paiement.QteRecut.ToString("N2");

                // The modified unit cost is used only when it is nonzero and the payment is paid
                // according to the supplier invoice. Otherwise the received quantity is priced at
                // CoutUnit.
                if (paiement.CoutUnitMod != 0 && fourn.PayablePayeSelon == PaiementFournisseur.PayeSelon.factureFournisseur)
                {
                    dgvPaiementF.Rows[intIndex].Cells[6].Value = (paiement.CoutUnitMod * paiement.QteRecut).ToString("C2");
                }
                else
                {
                    dgvPaiementF.Rows[intIndex].Cells[6].Value = (paiement.CoutUnit * paiement.QteRecut).ToString("C2");
                }

                dgvPaiementF.Rows[intIndex].Cells[7].Value = "";
                dgvPaiementF.Rows[intIndex].Cells[8].Value = "";

                // Column 10 becomes a read-only text cell, so detail rows have no checkbox to
                // tick.
                dgvPaiementF.Rows[intIndex].Cells[10] = new DataGridViewTextBoxCell
                {
                    ReadOnly = true
                };

            }
        }

        /// <summary>
        /// Fills only the upper grid from PaiementPoseur records, the same way as the first half of
        /// ChargerPayableAcombaX. It also reloads lstPaiement but does not clear the selection.
        /// </summary>
        private void ChargerPayableFSAcombaX()
        {
            lstPaiement = PaiementPoseur.GetLstPaiementNonTransfere();
            foreach (PaiementPoseur p in lstPaiement)
            {
                // As in ChargerPayableAcombaX, a payment without detail lines gets no row.
                var lstDetailPaiement = DetailPaiementPoseur.GetLstDetailPaiementParIdPaiement(p.IdPaiementPoseur);
                if (lstDetailPaiement.Count == 0)
                    continue;
                var trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lstDetailPaiement[0].IdTransaction);
                var clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(trans.IdClient);

                var intIndex = dgvPaiement.Rows.Add(1);
                dgvPaiement.Rows[intIndex].Cells[0].Value = p.IdPaiementPoseur;

                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(p.IdPoseur);
                dgvPaiement.Rows[intIndex].Cells[1].Value = fourn.Nom;
                dgvPaiement.Rows[intIndex].Cells[2].Value = p.FacturePoseur;
                dgvPaiement.Rows[intIndex].Cells[3].Value = p.DateFacture.ToLongDateString();
                dgvPaiement.Rows[intIndex].Cells[7].Value = trans.Reference;
                dgvPaiement.Rows[intIndex].Cells[8].Value = clt.TypeDeClient == Client.TypeClient.compagnie
                    ? clt.Nom
                    : clt.Prenom + " " + clt.Nom;
                dgvPaiement.Rows[intIndex].Cells[9].Value = trans.DateTransaction.ToLongDateString();
                dgvPaiement.Rows[intIndex].Cells[10].Value = p.IdPaiementPoseur;
                dgvPaiement.Rows[intIndex].Cells[11].Value = false;

                foreach (DataGridViewCell cell in dgvPaiement.Rows[intIndex].Cells)
                {
                    cell.Style.BackColor = Util.GetCouleurTextbox;
                }
                dgvPaiement.Rows[intIndex].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvPaiement.Rows[intIndex].Cells[5].Style.Font = new System.Drawing.Font("Microsoft sans serif", 9, System.Drawing.FontStyle.Bold);
                dgvPaiement.Rows[intIndex].Cells[5].Value = "Total";
                dgvPaiement.Rows[intIndex].Cells[6].Style.Font = new System.Drawing.Font("Microsoft sans serif", 9, System.Drawing.FontStyle.Bold);
                // The same total as in ChargerPayableAcombaX: the subtotal minus the discount rate
                // rounded to cents, plus both taxes.
                dgvPaiement.Rows[intIndex].Cells[6].Value = (p.SousTotal - (Math.Round(p.SousTotal * p.Escompte, 2, MidpointRounding.AwayFromZero)) + p.Taxe1 + p.Taxe2).ToString("C");

                foreach (DetailPaiementPoseur d in lstDetailPaiement)
                {
                    int intIndex2 = dgvPaiement.Rows.Add(1);

                    dgvPaiement.Rows[intIndex2].Cells[4].Value =
                        Singleton.GetInstance.GetDatabase.GetFacturation.GetLigneParIdLigneTransaction(d.IdLigneTransaction);
                    if (Langue.IsAnglais())
                        dgvPaiement.Rows[intIndex2].Cells[5].Value = Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(d.IdProduit)[1];
                    else
                        dgvPaiement.Rows[intIndex2].Cells[5].Value = Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(d.IdProduit)[0];

                    dgvPaiement.Rows[intIndex2].Cells[6].Value = d.MontantPaye.ToString("C");
                    // A read-only text cell replaces the checkbox on detail rows.
                    dgvPaiement.Rows[intIndex2].Cells[11] = new DataGridViewTextBoxCell
                    { ReadOnly = true };
                }
            }
        }


        /// <summary>
        /// Non-acomba mode: fills the lower grid with purchase invoices not yet transferred. Each
        /// invoice gets a header row and one detail row per linked receipt.
        /// </summary>
        private void ChargerNouveauPayableTest()
        {
            // Only invoices whose order type is achat are listed here. Service invoices go to the
            // upper grid through ChargerNouveauPayableFSTest.
            var lstPaiements = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacturesAchatNonTransfere(Fournisseur.FactureFournisseur.Detail.TypeCommande.achat);
            foreach (var p in lstPaiements)
            {
                var intIndex = dgvPaiementF.Rows.Add();
                // Colouring the header row marks it for the transfer and select-all code, and the
                // amount columns 6 to 8 are right-aligned.
                foreach (DataGridViewCell cell in dgvPaiementF.Rows[intIndex].Cells)
                {
                    cell.Style.BackColor = Util.GetCouleurTextbox;
                    if (cell.ColumnIndex == 6 || cell.ColumnIndex == 7 || (cell.ColumnIndex == 8))
                    {
                        dgvPaiementF.Rows[intIndex].Cells[cell.ColumnIndex].Style.Alignment =
                            DataGridViewContentAlignment.MiddleRight;
                    }
                }
                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(p.IdFournisseur);
                dgvPaiementF.Rows[intIndex].Cells[0].Value = fourn.Nom;
                dgvPaiementF.Rows[intIndex].Cells[1].Value = p.Numero;
                dgvPaiementF.Rows[intIndex].Cells[2].Value = p.Date.ToLongDateString();
                dgvPaiementF.Rows[intIndex].Cells[3].Value = "";
                dgvPaiementF.Rows[intIndex].Cells[4].Value = "";
                dgvPaiementF.Rows[intIndex].Cells[5].Style.Font = new System.Drawing.Font("Microsoft sans serif", 9, System.Drawing.FontStyle.Bold);
                dgvPaiementF.Rows[intIndex].Cells[5].Value = "Total";
                dgvPaiementF.Rows[intIndex].Cells[6].Style.Font = new System.Drawing.Font("Microsoft sans serif", 9, System.Drawing.FontStyle.Bold);
                // Nullable amounts count as 0. Taxes are kept out of this column and shown
                // separately. For example, SousTotal 500, Escompte null and Transport 25 give
                // 525.00.
                dgvPaiementF.Rows[intIndex].Cells[6].Value = (p.SousTotal - (p.Escompte ?? 0) + (p.Transport ?? 0)).ToString("C");
                dgvPaiementF.Rows[intIndex].Cells[7].Value = (p.Taxe1 ?? 0).ToString("C2");
                dgvPaiementF.Rows[intIndex].Cells[8].Value = (p.Taxe2 ?? 0).ToString("C2");
                // Column 9 holds the invoice id that TransfererNouveauPayableTest passes to
                // GetFacture.
                dgvPaiementF.Rows[intIndex].Cells[9].Value = p.IdFacture;
                dgvPaiementF.Rows[intIndex].Cells[10].Value = false;

                // Each receipt linked to the invoice is followed through its location record,
                // receipt and stock to the product.
                var lstInstallations = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstReceptionPourFacture(p.IdFacture);

                foreach (var ckg in lstInstallations)
                {
                    // IdReceptionLoc is read with .Value, so every receipt returned for an invoice
                    // must have a location id.
                    var recLoc = Singleton.GetInstance.GetDatabase.GetReception.GetReceptionLocParIdReceptionLoc(ckg.IdReceptionLoc.Value);
                    var rec = Singleton.GetInstance.GetDatabase.GetReception.GetReceptionParId(recLoc.IdReception);
                    var stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(rec.IdStock);
                    var prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stk.idProduit);
                    
                    intIndex = dgvPaiementF.Rows.Add();

                    dgvPaiementF.Rows[intIndex].Cells[0].Value = "";
                    var strSkuStock = new[] { prod.numero, stk.numero.ToString(), };
                    dgvPaiementF.Rows[intIndex].Cells[1].Value = "";
                    dgvPaiementF.Rows[intIndex].Cells[2].Value = "";
                    // The hidden column 3 repeats the invoice id on each detail row.
                    dgvPaiementF.Rows[intIndex].Cells[3].Value = p.IdFacture;
                    dgvPaiementF.Rows[intIndex].Cells[4].Value = $"{strSkuStock[0]} ( {strSkuStock[1]} ) ";
                    dgvPaiementF.Rows[intIndex].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvPaiementF.Rows[intIndex].Cells[5].Value = recLoc.Quantite.ToString("N2");

                    // A positive TotalModifie overrides the computed amount. Zero or null falls
                    // back to quantity times cost.
                    if (ckg.TotalModifie.HasValue && ckg.TotalModifie.Value > 0)
                    {
                        dgvPaiementF.Rows[intIndex].Cells[6].Value = ckg.TotalModifie.Value.ToString("C2");

                    }
                    else
                    {
                        // The quantity is converted to decimal and multiplied by Cout, then
                        // rounded to cents away from zero. For example, 3 × 12.345 = 37.035
                        // becomes 37.04.
                        dgvPaiementF.Rows[intIndex].Cells[6].Value = (Math.Round(Convert.ToDecimal(recLoc.Quantite) * ckg.Cout.Value, 2, MidpointRounding.AwayFromZero)).ToString("C2");
                    }
                    
                    dgvPaiementF.Rows[intIndex].Cells[7].Value = "";
                    dgvPaiementF.Rows[intIndex].Cells[8].Value = "";

                    // Detail rows get a read-only text cell instead of a checkbox.
                    dgvPaiementF.Rows[intIndex].Cells[10] = new DataGridViewTextBoxCell
                    { ReadOnly = true };
                }
                
                
            }
        }

        /// <summary>
        /// Non-acomba mode: fills the upper grid with service invoices not yet transferred. Each
        /// invoice is followed by its installation lines.
        /// </summary>
        private void ChargerNouveauPayableFSTest()
        {
            var lstPaiements = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacturesAchatNonTransfere(Fournisseur.FactureFournisseur.Detail.TypeCommande.service);
            foreach (var p in lstPaiements)
            {
                // IdLigneTransaction is read with .Value, so each service invoice must be tied to
                // a transaction line. That line's transaction gives the reference, client and
                // date.
                var trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParIdLigneTransac(p.IdLigneTransaction.Value);
                var clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(trans.IdClient);

                var intIndex = dgvPaiement.Rows.Add(1);
                // The invoice id goes into both hidden columns. TransfererNouveauPayableFSTest
                // reads it from column 10.
                dgvPaiement.Rows[intIndex].Cells[0].Value = p.IdFacture;

                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(p.IdFournisseur);
                dgvPaiement.Rows[intIndex].Cells[1].Value = fourn.Nom;
                dgvPaiement.Rows[intIndex].Cells[2].Value = p.Numero;
                dgvPaiement.Rows[intIndex].Cells[3].Value = p.Date.ToLongDateString();
                dgvPaiement.Rows[intIndex].Cells[7].Value = trans.Reference;
                dgvPaiement.Rows[intIndex].Cells[8].Value = clt.TypeDeClient == Client.TypeClient.compagnie
                    ? clt.Nom
                    : clt.Prenom + " " + clt.Nom;
                dgvPaiement.Rows[intIndex].Cells[9].Value = trans.DateTransaction.ToLongDateString();
                dgvPaiement.Rows[intIndex].Cells[10].Value = p.IdFacture;
                dgvPaiement.Rows[intIndex].Cells[11].Value = false;

                // The same header colour marks this row for the transfer and select-all code.
                foreach (DataGridViewCell cell in dgvPaiement.Rows[intIndex].Cells)
                {
                    cell.Style.BackColor = Util.GetCouleurTextbox;
                }
                dgvPaiement.Rows[intIndex].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvPaiement.Rows[intIndex].Cells[5].Style.Font = new System.Drawing.Font("Microsoft sans serif", 9, System.Drawing.FontStyle.Bold);
                dgvPaiement.Rows[intIndex].Cells[5].Value = "Total";
                // Here Escompte is an amount, not a rate, and null counts as 0.
                var escompte = p.Escompte ?? 0;
                var tx1 = p.Taxe1 ?? 0;
                var tx2 = p.Taxe2 ?? 0;
                dgvPaiement.Rows[intIndex].Cells[6].Style.Font = new System.Drawing.Font("Microsoft sans serif", 9, System.Drawing.FontStyle.Bold);
                // For example, SousTotal 300, Escompte 15 and taxes 15.00 and 29.93 give 329.93.
                dgvPaiement.Rows[intIndex].Cells[6].Value = (p.SousTotal - escompte + tx1 + tx2).ToString("C");

                // Installation lines give the line number, the description in the UI language and
                // the amount currently being paid.
                var lstInstallations = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstInstallationsPourFacture(p.IdFacture);
                foreach (var ckg in lstInstallations)
                {
                    int intIndex2 = dgvPaiement.Rows.Add(1);

                    dgvPaiement.Rows[intIndex2].Cells[4].Value =
                        Singleton.GetInstance.GetDatabase.GetFacturation.GetLigneParIdLigneTransaction(ckg.IdLigneTransaction.Value);
                    if (Langue.IsAnglais())
                        dgvPaiement.Rows[intIndex2].Cells[5].Value = ckg.DescriptionAn;
                    else
                        dgvPaiement.Rows[intIndex2].Cells[5].Value = ckg.DescriptionFr;

                    // A null PaiementEnCours is shown as 0.
                    dgvPaiement.Rows[intIndex2].Cells[6].Value = (ckg.PaiementEnCours ?? 0).ToString("C");
                    dgvPaiement.Rows[intIndex2].Cells[11] = new DataGridViewTextBoxCell
                    { ReadOnly = true };
                }
            }
        }

        /// <summary>
        /// Acomba mode: for each ticked header row of the upper grid, builds and posts one AP
        /// invoice entry from the matching PaiementPoseur. It then marks that payment transferred.
        /// </summary>
        private void TransfererPayableFS()
        {
            var APcontrOLAccountQ = new QueryParameters<Currency>();
            for (int i = 0; i < dgvPaiement.RowCount; i++)
            {
                // Only header rows carry the marker colour. Detail rows have a text cell in column
                // 11 and must not reach the bool cast below.
                if (dgvPaiement.Rows[i].Cells[0].Style.BackColor != Util.GetCouleurTextbox) continue;

                // Holds the checkbox value written at load time or by the user. The click handler
                // commits any pending edit before this runs.
                if (!(bool)dgvPaiement.Rows[i].Cells[11].Value)
                    continue;
                // Column 10 holds the payment id as an int, written by ChargerPayableAcombaX.
                var p = (int)dgvPaiement.Rows[i].Cells[10].Value;

                // AcombaX
                PaiementPoseur payable = lstPaiement.Find(d => d.IdPaiementPoseur == p);
                // Ids not found in lstPaiement are skipped.
                if (payable == null) continue;
                // Including the accounting setup and payment term lets the code below read
                // supplier.APAccountingSetup and supplier.APPaymentTerm from this single read.
                var sqpSupplier = new QueryParameters<Supplier>();
                sqpSupplier.AddInclude(x => x.APAccountingSetup);
                sqpSupplier.AddInclude(x => x.APPaymentTerm);

                var lstDetail = DetailPaiementPoseur.GetLstDetailPaiementParIdPaiement(payable.IdPaiementPoseur);
                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(payable.IdPoseur);

                APEntry apEntry = Data.acombax.GetNew<APEntry>();
                // The supplier is matched on the local supplier number. First() requires exactly
                // that supplier to exist in the accounting service.
                sqpSupplier.AddWhere(x => x.Number == fourn.Numero);
                Supplier supplier = Data.acombax.Read(sqpSupplier).First();

                // Service entries are always billed by and paid to the same supplier.
                apEntry.SupplierId = supplier.Id;
                apEntry.Supplier = supplier;
                apEntry.PaidToSupplierId = supplier.Id;
                apEntry.PaidToSupplier = supplier;
                var sqp = new QueryParameters<CompanySequence>();
                sqp.AddWhere(x => x.SequenceType == "060_APENTRYSEQUENCEID");
                CompanySequence companySequence = Data.acombax.Read(sqp).First();
                apEntry.APAccountingSetup = supplier.APAccountingSetup;
                apEntry.APAccountingSetupId = supplier.APAccountingSetupId;
                // The entry's currency comes from the supplier's AP accounting setup.
                APcontrOLAccountQ = new QueryParameters<Currency>();
                APcontrOLAccountQ.AddWhere(x => x.Id == supplier.APAccountingSetup.CurrencyId);
                Currency APcontrolCurrency = Data.acombax.Read(APcontrOLAccountQ).FirstOrDefault();
                apEntry.CurrencyId = APcontrolCurrency.Id;
                apEntry.Currency = APcontrolCurrency;
                // The invoice date becomes the entry date, and the schedule dates below are
                // computed from it.
                apEntry.Date = payable.DateFacture;
                apEntry.EntryType = "010_APINVOICE";
                apEntry.Ledger = "020_PURCHASE";
                apEntry.Module = "020_AP";
                apEntry.TransactionStatus = "010_APACTIVE";
                apEntry.Number = payable.FacturePoseur;
                // Escompte is a rate here, turned into an amount rounded to cents. For example,
                // 200 × 0.05 = 10.00.
                var escompte = Math.Round(payable.SousTotal * payable.Escompte, 2, MidpointRounding.AwayFromZero);
                // The subtotal and total are stored as negative amounts. With SousTotal 200,
                // discount 10 and taxes 10.00 and 19.95, SubTotal is -190 and Total is -219.95.
                apEntry.SubTotal = Convert.ToDecimal((payable.SousTotal - escompte) * -1);
                apEntry.BaseCurrencySubTotal = apEntry.SubTotal;
                apEntry.Total = Convert.ToDecimal((payable.SousTotal - escompte + payable.Taxe1 + payable.Taxe2) * -1);
                apEntry.BaseCurrencyTotal = apEntry.Total;
                Account taxAccount = null;
                Account taxAccount2 = null;

                //Payable Compagnie
                Taxe.Groupe taxeGroupe = null;
                // The supplier's own tax group is used first, with the system default group as the
                // fallback.
                if (fourn.IdTaxeGroupe is not null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(fourn.IdTaxeGroupe.Value);

                if (taxeGroupe is null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut);

                // The first tax of the group sets taxAccount, and every later tax overwrites
                // taxAccount2. With three taxes, the third one's account is kept as taxAccount2.
                var loop = true;
                foreach (var tax in taxeGroupe.LstTaxes)
                {
                    if (loop)
                    {
                        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(tax.IdComptePaye);
                        if (compte != null)
                            taxAccount = lstTaxAccount.Find(tx => tx.Number == compte.Numero);
                        loop = false;
                    }
                    else
                    {
                        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(tax.IdComptePaye);
                        if (compte != null)
                            taxAccount2 = lstTaxAccount.Find(tx => tx.Number == compte.Numero);
                    }
                }

                // A missing account shows a message and returns, so no later ticked row of this
                // grid is posted. Entries already created stay posted. The click handler then goes
                // on with the lower grid.
                if (accountCapFs == default || taxAccount == default || accountDiscountFs == default ||
                    accountTelFs == default)
                {
                    string strError;
                    if (Langue.IsAnglais())
                        strError = "Error: account number not found";
                    else
                        strError = "Erreur: numéro de compte non trouvé";
                    MessageBox.Show(strError, "Attention");
                    Cursor = Cursors.Default;
                    return;
                }

                //Compte passif 
                var trl = Data.acombax.GetNew<TransactionLine>();
                trl.APEntryId = apEntry.Id;
                trl.APEntry = apEntry;
                trl.AccountId = accountCapFs.Id;
                trl.Account = accountCapFs;
                trl.ActivityId = apActivity.Id;
                trl.Activity = apActivity;
                trl.Sequence = 1;
                trl.Description = accountCapFs.Description_0;
                trl.AccountType = "020_ACCOUNTPAYABLE";
                trl.Amount = apEntry.Total;
                trl.BaseCurrencyAmount = trl.Amount;

                //Compte de dépense
                var trlTel = Data.acombax.GetNew<TransactionLine>();
                trlTel.APEntryId = apEntry.Id;
                trlTel.APEntry = apEntry;
                trlTel.AccountId = accountTelFs.Id;
                trlTel.Account = accountTelFs;
                trlTel.ActivityId = apActivity.Id;
                trlTel.Activity = apActivity;
                trlTel.Sequence = 2;
                trlTel.Description = accountTelFs.Description_0;
                trlTel.AccountType = "140_PURCHASE";
                trlTel.Amount = Convert.ToDecimal(payable.SousTotal);
                trlTel.BaseCurrencyAmount = trlTel.Amount;

                //Compte escompte sur achat
                var trlEscompte = Data.acombax.GetNew<TransactionLine>();
                trlEscompte.APEntryId = apEntry.Id;
                trlEscompte.APEntry = apEntry;
                trlEscompte.AccountId = accountDiscountFs.Id;
                trlEscompte.Account = accountDiscountFs;
                trlEscompte.ActivityId = apActivity.Id;
                trlEscompte.Activity = apActivity;
                trlEscompte.Sequence = 3;
                trlEscompte.Description = accountDiscountFs.Description_0;
                trlEscompte.AccountType = "250_APPAYMENTDISCOUNT";
                trlEscompte.Amount = Math.Round(Convert.ToDecimal(escompte * -1), 2, MidpointRounding.AwayFromZero);
                trlEscompte.BaseCurrencyAmount = trlEscompte.Amount;

                // The first tax line takes Taxe1 and uses the tax account matched from the group's
                // first tax.
                var trlTaxe = Data.acombax.GetNew<TransactionLine>();
                trlTaxe.APEntryId = apEntry.Id;
                trlTaxe.AccountId = taxAccount.Id;
                trlTaxe.Account = taxAccount;
                trlTaxe.ActivityId = apActivity.Id;
                trlTaxe.Activity = apActivity;
                trlTaxe.Sequence = 4;
                trlTaxe.Description = taxAccount.Description_0;
                trlTaxe.AccountType = "120_TAX";
                trlTaxe.Amount = Convert.ToDecimal(payable.Taxe1);
                trlTaxe.BaseCurrencyAmount = trlTaxe.Amount;

                // The second tax line is built only when a second tax account was matched. Taxe2
                // is posted only in that case.
                TransactionLine trlTaxe2 = null;
                if (taxAccount2 is not null)
                {
                    trlTaxe2 = Data.acombax.GetNew<TransactionLine>();
                    trlTaxe2.APEntryId = apEntry.Id;
                    trlTaxe2.APEntry = apEntry;
                    trlTaxe2.AccountId = taxAccount2.Id;
                    trlTaxe2.Account = taxAccount2;
                    trlTaxe2.ActivityId = apActivity.Id;
                    trlTaxe2.Activity = apActivity;
                    trlTaxe2.Sequence = 5;
                    trlTaxe2.Description = taxAccount2.Description_0;
                    trlTaxe2.AccountType = "120_TAX";
                    trlTaxe2.Amount = Convert.ToDecimal(payable.Taxe2);
                    trlTaxe2.BaseCurrencyAmount = trlTaxe2.Amount;
                }

                //On ajoute les transaction
                apEntry.TransactionLines.Add(trl);
                // The lines are added in the order of their Sequence numbers.
                apEntry.TransactionLines.Add(trlTel);
                apEntry.TransactionLines.Add(trlEscompte);
                apEntry.TransactionLines.Add(trlTaxe);
                if (trlTaxe2 is not null)
                    apEntry.TransactionLines.Add(trlTaxe2);
                // The payment term and its schedule are filled only when the supplier has a
                // payment term.
                if (supplier.APPaymentTerm != null)
                {
                    var qp = new QueryParameters<PaymentTermsParam>();
                    qp.AddWhere(x => x.Id == supplier.APPaymentTerm.PaymentTermsParamId);
                    PaymentTermsParam PTP = Data.acombax.Read(qp).First();

                    apEntry.PaymentTermNumber = supplier.APPaymentTerm.Number;
                    apEntry.PaymentTermDescription_0 = supplier.APPaymentTerm.Description_0;
                    // A new PaymentTermsParam receives a copy of every field of the supplier's
                    // term parameters and is attached to the entry.
                    var PTDetail = Data.acombax.GetNew<PaymentTermsParam>();
                    PTDetail.DailyPaymentInterval = PTP.DailyPaymentInterval;
                    PTDetail.Discount = PTP.Discount;
                    PTDetail.PeriodicFrequency = PTP.PeriodicFrequency;
                    PTDetail.EndOfMonthDateDiscount = PTP.EndOfMonthDateDiscount;
                    PTDetail.NextMonthDateDiscount = PTP.NextMonthDateDiscount;
                    PTDetail.NextMonthDateDue = PTP.NextMonthDateDue;
                    PTDetail.NumberOfDaysDiscount = PTP.NumberOfDaysDiscount;
                    PTDetail.NumberOfDaysDue = PTP.NumberOfDaysDue;
                    PTDetail.PeriodicFirstPaymentIn = PTP.PeriodicFirstPaymentIn;
                    PTDetail.PeriodicNumberOfPayments = PTP.PeriodicNumberOfPayments;
                    PTDetail.Type = PTP.Type;
                    apEntry.PaymentTermsParam = PTDetail;
                    apEntry.PaymentTermsParamId = PTDetail.Id;

                    var PPS = Data.acombax.GetNew<APPaymentSchedule>();
                    PPS.APEntry = apEntry;
                    PPS.APEntryId = apEntry.Id;
                    PPS.Amount = Math.Abs(apEntry.Total);
                    // The discount amount is the subtotal times the term's Discount percentage,
                    // rounded to cents. For example, 200 × 2 / 100 = 4.00.
                    PPS.DiscountAmount = Math.Round(Convert.ToDecimal(payable.SousTotal) * (PTDetail.Discount / 100), 2, MidpointRounding.AwayFromZero);
                    // A set number of due days has priority. Otherwise the term Type picks the
                    // rule. If no case matches, DueDate is not set here.
                    if (PTDetail.NumberOfDaysDue != null)
                        PPS.DueDate = apEntry.Date.AddDays(PTDetail.NumberOfDaysDue.Value);
                    else if (PTDetail.Type == "030_DATE")
                    {
                        // 030_DATE uses the day NextMonthDateDue in the month after the entry
                        // date, lowered until Methodes.DateValide accepts it. For example, an
                        // invoice on 15 January with day 31 lowers to 30, 29 and then 28 in a
                        // non-leap February.
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.NextMonthDateDue.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DueDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "020_ENDOFMONTH")
                    {
                        // 020_ENDOFMONTH is due on the last day of the next month. For example, 15
                        // January gives 28 or 29 February.
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        PPS.DueDate = new DateTime(nextMonth.Year, nextMonth.Month, DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month));
                    }
                    else if (PTDetail.Type == "040_PERIODIC")
                        PPS.DueDate = apEntry.Date.AddDays(PTDetail.DailyPaymentInterval.Value);
                    // The discount date follows the same order: set days first, then the Type
                    // rules. For the end-of-month type it uses EndOfMonthDateDiscount in the next
                    // month.
                    if (PTDetail.NumberOfDaysDiscount != null)
                        PPS.DiscountDate = apEntry.Date.AddDays(PTDetail.NumberOfDaysDiscount.Value);
                    else if (PTDetail.Type == "030_DATE")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.NextMonthDateDiscount.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DiscountDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "020_ENDOFMONTH")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.EndOfMonthDateDiscount.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DiscountDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "040_PERIODIC")
                        PPS.DiscountDate = apEntry.Date.AddDays(PTDetail.DailyPaymentInterval.Value);
                }
                try
                {
                    // The description lists the references of the distinct transactions behind the
                    // payment's detail lines. An entry with no detail lines keeps the default
                    // description.
                    int[] detailPaie = lstDetail.DistinctBy(d => d.IdTransaction).Select(d => d.IdTransaction).ToArray();
                    if (detailPaie.Length != 0)
                        apEntry.Description =
                            DetailPaiementPoseur.GetReferenceTransac(
                                detailPaie);

                    // The entry is created by the service, and the local payment is marked
                    // transferred only after that call returns.
                    apEntry = Data.acombax.APService.CreateAPEntry(apEntry);
                    payable.Transferer();
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    // A service fault is reported, and the payment stays unmarked. It is therefore
                    // listed again after the grids reload. Other exception types are not caught
                    // here.
                    MessageBox.Show("Fournisseur de service : " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Acomba mode: for each ticked header row of the lower grid, builds one AP invoice entry
        /// from the PaiementFournisseur and all its detail lines. It then marks them transferred.
        /// </summary>
        private void TransfererPayableFournisseur()
        {
            var accQuery1 = new QueryParameters<Account>();
            var APcontrOLAccountQ = new QueryParameters<Currency>();
            for (int i = 0; i < dgvPaiementF.RowCount; i++)
            {
                // The colour check limits the work to header rows, whose column 10 holds a bool.
                if (dgvPaiementF.Rows[i].Cells[0].Style.BackColor != Util.GetCouleurTextbox) continue;

                if (!(bool)dgvPaiementF.Rows[i].Cells[10].Value)
                    continue;
                // Column 9 of a header row holds the PaiementFournisseur id written at load.
                var idPaiement = (int)dgvPaiementF.Rows[i].Cells[9].Value;

                // AcombaX
                List<DetailPaiementFournisseur> paiement = lstPaiementF.FindAll(p => p.IdPaiementFournisseur == idPaiement);
                if (paiement.Count == 0) continue;
                var sqpSupplier = new QueryParameters<Supplier>();
                sqpSupplier.AddInclude(x => x.APAccountingSetup);
                sqpSupplier.AddInclude(x => x.APPaymentTerm);
                PaiementFournisseur payable = PaiementFournisseur.GetPaiement(paiement[0].IdPaiementFournisseur);

                // The supplier is found by the number stored on the payment.
                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(payable.NoFournisseur);
                Fournisseur payerA = null;
                // A supplier with IdPayeA has its entries paid to that other supplier.
                if (fourn.IdPayeA != null)
                    payerA = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(fourn.IdPayeA.Value);

                APEntry apEntry = Data.acombax.GetNew<APEntry>();
                sqpSupplier.AddWhere(x => x.Number == fourn.Numero);
                Supplier supplier = Data.acombax.Read(sqpSupplier).First();
                apEntry.SupplierId = supplier.Id;
                apEntry.Supplier = supplier;

                // The payer's supplier record is read with its payment term only. The payment
                // schedule below uses that term.
                if (payerA != null)
                {
                    sqpSupplier = new QueryParameters<Supplier>();
                    sqpSupplier.AddInclude(x => x.APPaymentTerm);
                    sqpSupplier.AddWhere(x => x.Number == payerA.Numero);
                    Supplier supplierPayerA = Data.acombax.Read(sqpSupplier).First();
                    apEntry.PaidToSupplierId = supplierPayerA.Id;
                    apEntry.PaidToSupplier = supplierPayerA;
                }
                else
                {
                    apEntry.PaidToSupplierId = supplier.Id;
                    apEntry.PaidToSupplier = supplier;
                }
                var sqp = new QueryParameters<CompanySequence>();
                sqp.AddWhere(x => x.SequenceType == "060_APENTRYSEQUENCEID");
                CompanySequence companySequence = Data.acombax.Read(sqp).First();
                apEntry.APAccountingSetup = supplier.APAccountingSetup;
                apEntry.APAccountingSetupId = supplier.APAccountingSetupId;
                APcontrOLAccountQ = new QueryParameters<Currency>();
                APcontrOLAccountQ.AddWhere(x => x.Id == supplier.APAccountingSetup.CurrencyId);
                Currency APcontrolCurrency = Data.acombax.Read(APcontrOLAccountQ).FirstOrDefault();
                apEntry.CurrencyId = APcontrolCurrency.Id;
                apEntry.Currency = APcontrolCurrency;
                apEntry.Date = payable.Date_Facture;
                apEntry.EntryType = "010_APINVOICE";
                apEntry.Ledger = "020_PURCHASE";
                apEntry.Module = "020_AP";
                apEntry.TransactionStatus = "010_APACTIVE";
                apEntry.Number = payable.NoFacture;

                // The subtotal is negative and rounded to cents. It includes transport and
                // subtracts Escompte as an amount. For example, -(100 - 2 + 10) = -108.00.
                apEntry.SubTotal = Math.Round(Convert.ToDecimal((payable.Montant - payable.Escompte + payable.Transport) * -1),2, MidpointRounding.AwayFromZero);
                apEntry.BaseCurrencySubTotal = apEntry.SubTotal;

                var transport = payable.Transport;
                // An exempt tax counts as 0 in the total.
                double tx1 = 0.0;
                double tx2 = 0.0;
                if (!payable.Exemption_Tps)
                {
                    tx1 = payable.Tps_Mod;
                }
                if (!payable.Exemption_Tvp)
                {
                    tx2 = payable.Tvp_Mod;
                }

                // For example, Montant 100, Escompte 2, Transport 10, Tps_Mod 5 and Tvp_Mod 9.98
                // give a Total of -122.98.
                apEntry.Total = Math.Round(Convert.ToDecimal((payable.Montant - payable.Escompte + payable.Transport +
                    tx1 + tx2) * -1),2,MidpointRounding.AwayFromZero);
                apEntry.BaseCurrencyTotal = apEntry.Total;
                Account taxAccount = null;
                Account taxAccount2 = null;

                //Payable Compagnie
                Taxe.Groupe taxeGroupe = null;
                if (fourn.IdTaxeGroupe is not null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(fourn.IdTaxeGroupe.Value);

                // The system default tax group is used when the supplier has none.
                if (taxeGroupe is null || taxeGroupe is null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut);

                // As in the service transfer, the first tax sets taxAccount and later taxes set
                // taxAccount2.
                var loop = true;
                foreach (var tax in taxeGroupe.LstTaxes)
                {
                    if (loop)
                    {
                        CompteGL compteAchat = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(tax.IdComptePaye);
                        if (compteAchat != null)
                            taxAccount = lstTaxAccount.Find(tx => tx.Number == compteAchat.Numero);
                        loop = false;
                    }
                    else
                    {
                        CompteGL compteAchat = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(tax.IdComptePaye);
                        if (compteAchat != null)
                            taxAccount2 = lstTaxAccount.Find(tx => tx.Number == compteAchat.Numero);
                    }
                }

                // Supplier entries also need the transport account. A missing account stops the
                // rest of this grid.
                if (accountCapFourn == default || taxAccount == default || accountTransportFourn == default ||
                    accountTelFourn == default || accountDiscountFourn == default)
                {
                    string strError;
                    if (Langue.IsAnglais())
                        strError = "Error: account number not found";
                    else
                        strError = "Erreur: numéro de compte non trouvé";
                    MessageBox.Show(strError, "Attention");
                    return;
                }

                //Compte passif 
                var trl = Data.acombax.GetNew<TransactionLine>();
                trl.APEntryId = apEntry.Id;
                trl.APEntry = apEntry;
                trl.AccountId = accountCapFourn.Id;
                trl.Account = accountCapFourn;
                trl.ActivityId = apActivity.Id;
                trl.Activity = apActivity;
                trl.Sequence = 1;
                trl.Description = accountCapFourn.Description_0;
                trl.AccountType = "020_ACCOUNTPAYABLE";
                trl.Amount = apEntry.Total;
                trl.BaseCurrencyAmount = trl.Amount;

                //Compte de dépense
                var trlTel = Data.acombax.GetNew<TransactionLine>();
                trlTel.APEntryId = apEntry.Id;
                trlTel.APEntry = apEntry;
                trlTel.AccountId = accountTelFourn.Id;
                trlTel.Account = accountTelFourn;
                trlTel.ActivityId = apActivity.Id;
                trlTel.Activity = apActivity;
                trlTel.Sequence = 2;
                trlTel.Description = accountTelFourn.Description_0;
                trlTel.AccountType = "140_PURCHASE";
                // The purchase line takes Montant rounded to cents. Transport and the discount are
                // posted on their own lines.
                trlTel.Amount = Math.Round(Convert.ToDecimal(payable.Montant), 2, MidpointRounding.AwayFromZero);
                trlTel.BaseCurrencyAmount = trlTel.Amount;

                //Compte de transport
                var trlTransport = Data.acombax.GetNew<TransactionLine>();
                trlTransport.APEntryId = apEntry.Id;
                trlTransport.APEntry = apEntry;
                trlTransport.AccountId = accountTransportFourn.Id;
                trlTransport.Account = accountTransportFourn;
                trlTransport.ActivityId = apActivity.Id;
                trlTransport.Activity = apActivity;
                trlTransport.Sequence = 3;
                trlTransport.Description = accountTransportFourn.Description_0;
                trlTransport.AccountType = "500_EXPENSES";
                // The transport line is always added, even when the transport amount is 0.
                trlTransport.Amount = Convert.ToDecimal(transport);
                trlTransport.BaseCurrencyAmount = trlTransport.Amount;

                var trlEscompte = Data.acombax.GetNew<TransactionLine>();
                trlEscompte.APEntryId = apEntry.Id;
                trlEscompte.APEntry = apEntry;
                trlEscompte.AccountId = accountDiscountFourn.Id;
                trlEscompte.Account = accountDiscountFourn;
                trlEscompte.ActivityId = apActivity.Id;
                trlEscompte.Activity = apActivity;
                trlEscompte.Sequence = 4;
                trlEscompte.Description = accountDiscountFourn.Description_0;
                trlEscompte.AccountType = "250_APPAYMENTDISCOUNT";
                // Escompte is an amount here, posted as a negative line.
                trlEscompte.Amount = Math.Round(Convert.ToDecimal(payable.Escompte * -1), 2, MidpointRounding.AwayFromZero);
                trlEscompte.BaseCurrencyAmount = trlEscompte.Amount;

                var trlTaxe = Data.acombax.GetNew<TransactionLine>();
                trlTaxe.APEntryId = apEntry.Id;
                trlTaxe.AccountId = taxAccount.Id;
                trlTaxe.Account = taxAccount;
                trlTaxe.ActivityId = apActivity.Id;
                trlTaxe.Activity = apActivity;
                trlTaxe.Sequence = 5;
                trlTaxe.Description = taxAccount.Description_0;
                trlTaxe.AccountType = "120_TAX";
                //On prend le montant de taxe de la fournisseur

                if (!payable.Exemption_Tps)
                    trlTaxe.Amount = Convert.ToDecimal(payable.Tps_Mod);
                else
                    trlTaxe.Amount = 0;
                // The first tax line is 0 when the payment is exempt from Tps, keeping it equal to
                // tx1 in the total.
                trlTaxe.BaseCurrencyAmount = trlTaxe.Amount;

                TransactionLine trlTaxe2 = null;
                if (taxAccount2 is not null)
                {
                    trlTaxe2 = Data.acombax.GetNew<TransactionLine>();
                    trlTaxe2.APEntryId = apEntry.Id;
                    trlTaxe2.APEntry = apEntry;
                    trlTaxe2.AccountId = taxAccount2.Id;
                    trlTaxe2.Account = taxAccount2;
                    trlTaxe2.ActivityId = apActivity.Id;
                    trlTaxe2.Activity = apActivity;
                    trlTaxe2.Sequence = 6;
                    trlTaxe2.Description = taxAccount2.Description_0;
                    trlTaxe2.AccountType = "120_TAX";
                    //On prend le montant de taxe de la fournisseur
                    if (!payable.Exemption_Tvp)
                        trlTaxe2.Amount = Convert.ToDecimal(payable.Tvp_Mod);
                    else
                        trlTaxe2.Amount = 0;
                    // The second tax line is 0 when the payment is exempt from Tvp.
                    trlTaxe2.BaseCurrencyAmount = trlTaxe2.Amount;
                }

                //On ajoute les transaction
                apEntry.TransactionLines.Add(trl);
                // With the numbers above, -122.98 + 100 + 10 - 2 + 5 + 9.98 = 0 across the lines,
                // in Sequence order.
                apEntry.TransactionLines.Add(trlTel);
                apEntry.TransactionLines.Add(trlTransport);
                apEntry.TransactionLines.Add(trlEscompte);
                apEntry.TransactionLines.Add(trlTaxe);
                if (trlTaxe2 is not null)
                    apEntry.TransactionLines.Add(trlTaxe2);
                // The payment term comes from the paid-to supplier, which is the payer when
                // IdPayeA is set.
                if (apEntry.PaidToSupplier.APPaymentTerm is not null)
                {
                    var qp = new QueryParameters<PaymentTermsParam>();
                    qp.AddWhere(x => x.Id == apEntry.PaidToSupplier.APPaymentTerm.PaymentTermsParamId);
                    PaymentTermsParam PTP = Data.acombax.Read(qp).First();
                    apEntry.PaymentTermNumber = apEntry.PaidToSupplier.APPaymentTerm.Number;
                    apEntry.PaymentTermDescription_0 = apEntry.PaidToSupplier.APPaymentTerm.Description_0;
                    var PTDetail = Data.acombax.GetNew<PaymentTermsParam>();
                    PTDetail.DailyPaymentInterval = PTP.DailyPaymentInterval;
                    PTDetail.Discount = PTP.Discount;
                    PTDetail.PeriodicFrequency = PTP.PeriodicFrequency;
                    PTDetail.EndOfMonthDateDiscount = PTP.EndOfMonthDateDiscount;
                    PTDetail.NextMonthDateDiscount = PTP.NextMonthDateDiscount;
                    PTDetail.NextMonthDateDue = PTP.NextMonthDateDue;
                    PTDetail.NumberOfDaysDiscount = PTP.NumberOfDaysDiscount;
                    PTDetail.NumberOfDaysDue = PTP.NumberOfDaysDue;
                    PTDetail.PeriodicFirstPaymentIn = PTP.PeriodicFirstPaymentIn;
                    PTDetail.PeriodicNumberOfPayments = PTP.PeriodicNumberOfPayments;
                    PTDetail.Type = PTP.Type;
                    apEntry.PaymentTermsParam = PTDetail;
                    apEntry.PaymentTermsParamId = PTDetail.Id;

                    APPaymentSchedule PPS = Data.acombax.GetNew<APPaymentSchedule>();
                    PPS.APEntry = apEntry;
                    PPS.APEntryId = apEntry.Id;
                    PPS.Amount = Math.Abs(apEntry.Total);
                    // The term discount is computed on Montant alone, excluding transport and
                    // taxes.
                    PPS.DiscountAmount = Math.Round(Convert.ToDecimal(payable.Montant) * (PTDetail.Discount / 100), 2, MidpointRounding.AwayFromZero);
                    if (PTDetail.NumberOfDaysDue != null)
                        PPS.DueDate = apEntry.Date.AddDays(PTDetail.NumberOfDaysDue.Value);
                    else if (PTDetail.Type == "030_DATE")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.NextMonthDateDue.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DueDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "020_ENDOFMONTH")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        PPS.DueDate = new DateTime(nextMonth.Year, nextMonth.Month, DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month));
                    }
                    else if (PTDetail.Type == "040_PERIODIC")
                        PPS.DueDate = apEntry.Date.AddDays(PTDetail.DailyPaymentInterval.Value);
                    if (PTDetail.NumberOfDaysDiscount != null)
                        PPS.DiscountDate = apEntry.Date.AddDays(PTDetail.NumberOfDaysDiscount.Value);
                    else if (PTDetail.Type == "030_DATE")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.NextMonthDateDiscount.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DiscountDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "020_ENDOFMONTH")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.EndOfMonthDateDiscount.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DiscountDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "040_PERIODIC")
                        PPS.DiscountDate = apEntry.Date.AddDays(PTDetail.DailyPaymentInterval.Value);
                }
                try
                {
                    // The description is built from the distinct order ids of the payment's detail
                    // lines.
                    int[] detailPaie = paiement.DistinctBy(d => d.idCommande).Select(d => d.idCommande).ToArray();
                    if (detailPaie.Length != 0)
                        apEntry.Description =
                            DetailPaiementFournisseur.GetNoCommande(
                                detailPaie);

                    apEntry = Data.acombax.APService.CreateAPEntry(apEntry);

                    // After the entry is created, every detail line and then the payment header
                    // are marked transferred and saved. A fault skips all of these updates.
                    foreach (var f in paiement)
                    {
                        f.TransfertAcomba = 1;
                        f.Update();
                    }

                    payable.Transfere = 1;
                    payable.Update();
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }

        /// <summary>
        /// Non-acomba mode: posts one AP invoice entry for each ticked purchase invoice in the
        /// lower grid. The invoice is then marked with the number the service returns.
        /// </summary>
        private void TransfererNouveauPayableTest()
        {
            var accQuery1 = new QueryParameters<Account>();
            var APcontrOLAccountQ = new QueryParameters<Currency>();

            for (int i = 0; i < dgvPaiementF.RowCount; i++)
            {
                if (dgvPaiementF.Rows[i].Cells[0].Style.BackColor != Util.GetCouleurTextbox) continue;

                if (!(bool)dgvPaiementF.Rows[i].Cells[10].Value)
                    continue;
                // Column 9 holds the invoice id written by ChargerNouveauPayableTest.
                var idPaiement = (int)dgvPaiementF.Rows[i].Cells[9].Value;

                // AcombaX
                var payable = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(idPaiement);
                // An invoice that can no longer be loaded is skipped.
                if (payable == null) continue;
                var sqpSupplier = new QueryParameters<Supplier>();
                sqpSupplier.AddInclude(x => x.APAccountingSetup);
                sqpSupplier.AddInclude(x => x.APPaymentTerm);

                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(payable.IdFournisseur);
                Fournisseur payerA = null;
                // As in acomba mode, IdPayeA redirects the payment to another supplier.
                if (fourn.IdPayeA != null)
                    payerA = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(fourn.IdPayeA.Value);

                APEntry apEntry = Data.acombax.GetNew<APEntry>();
                sqpSupplier.AddWhere(x => x.Number == fourn.Numero);
                Supplier supplier = Data.acombax.Read(sqpSupplier).First();
                apEntry.SupplierId = supplier.Id;
                apEntry.Supplier = supplier;

                if (payerA != null)
                {
                    sqpSupplier = new QueryParameters<Supplier>();
                    sqpSupplier.AddInclude(x => x.APPaymentTerm);
                    sqpSupplier.AddWhere(x => x.Number == payerA.Numero);
                    Supplier supplierPayerA = Data.acombax.Read(sqpSupplier).First();
                    apEntry.PaidToSupplierId = supplierPayerA.Id;
                    apEntry.PaidToSupplier = supplierPayerA;
                }
                else
                {
                    apEntry.PaidToSupplierId = supplier.Id;
                    apEntry.PaidToSupplier = supplier;
                }
                var sqp = new QueryParameters<CompanySequence>();
                sqp.AddWhere(x => x.SequenceType == "060_APENTRYSEQUENCEID");
                CompanySequence companySequence = Data.acombax.Read(sqp).First();
                apEntry.APAccountingSetup = supplier.APAccountingSetup;
                apEntry.APAccountingSetupId = supplier.APAccountingSetupId;
                APcontrOLAccountQ = new QueryParameters<Currency>();
                APcontrOLAccountQ.AddWhere(x => x.Id == supplier.APAccountingSetup.CurrencyId);
                Currency APcontrolCurrency = Data.acombax.Read(APcontrOLAccountQ).FirstOrDefault();
                apEntry.CurrencyId = APcontrolCurrency.Id;
                apEntry.Currency = APcontrolCurrency;
                apEntry.Date = payable.Date;
                apEntry.EntryType = "010_APINVOICE";
                apEntry.Ledger = "020_PURCHASE";
                apEntry.Module = "020_AP";
                apEntry.TransactionStatus = "010_APACTIVE";
                apEntry.Number = payable.Numero;

                // Null amounts on the invoice count as 0. These are decimals, so no conversion is
                // needed.
                var escompte = payable.Escompte ?? 0;
                var transport = payable.Transport ?? 0;
                var tx1 = payable.Taxe1 ?? 0;
                var tx2 = payable.Taxe2 ?? 0;
                // For example, SousTotal 500, Escompte 0 and Transport 25 give SubTotal -525.00.
                // With taxes 25 and 49.88, Total is -599.88.
                apEntry.SubTotal = Math.Round((payable.SousTotal - escompte + transport) * -1, 2, MidpointRounding.AwayFromZero);
                apEntry.BaseCurrencySubTotal = apEntry.SubTotal;
                apEntry.Total = Math.Round((payable.SousTotal - escompte + transport + tx1 + tx2) * -1, 2, MidpointRounding.AwayFromZero);
                apEntry.BaseCurrencyTotal = apEntry.Total;
                Account taxAccount = null;
                Account taxAccount2 = null;

                //Payable Compagnie
                Taxe.Groupe taxeGroupe = null;
                // The tax group is taken from the invoice first, then from the supplier, then from
                // the system default.
                if (payable.IdTaxeGroupe is not null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(payable.IdTaxeGroupe.Value);
                else
                if (fourn.IdTaxeGroupe is not null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(fourn.IdTaxeGroupe.Value);

                if (taxeGroupe is null || taxeGroupe is null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut);

                var loop = true;
                foreach (var tax in taxeGroupe.LstTaxes)
                {
                    if (loop)
                    {
                        CompteGL compteAchat = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(tax.IdComptePaye);
                        if (compteAchat != null)
                            taxAccount = lstTaxAccount.Find(tx => tx.Number == compteAchat.Numero);
                        loop = false;
                    }
                    else
                    {
                        CompteGL compteAchat = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(tax.IdComptePaye);
                        if (compteAchat != null)
                            taxAccount2 = lstTaxAccount.Find(tx => tx.Number == compteAchat.Numero);
                    }
                }

                // Any missing supplier account, or a missing first tax account, stops the
                // remaining rows with a message.
                if (accountCapFourn == default || taxAccount == default || accountTransportFourn == default ||
                    accountTelFourn == default || accountDiscountFourn == default)
                {
                    string strError;
                    if (Langue.IsAnglais())
                        strError = "Error: account number not found";
                    else
                        strError = "Erreur: numéro de compte non trouvé";
                    MessageBox.Show(strError, "Attention");
                    return;
                }

                //Compte passif 
                var trl = Data.acombax.GetNew<TransactionLine>();
                trl.APEntryId = apEntry.Id;
                trl.APEntry = apEntry;
                trl.AccountId = accountCapFourn.Id;
                trl.Account = accountCapFourn;
                trl.ActivityId = apActivity.Id;
                trl.Activity = apActivity;
                trl.Sequence = 1;
                trl.Description = accountCapFourn.Description_0;
                trl.AccountType = "020_ACCOUNTPAYABLE";
                // The payables line holds the negative total that balances the purchase,
                // transport, discount and tax lines below.
                trl.Amount = apEntry.Total;
                trl.BaseCurrencyAmount = trl.Amount;

                //Compte de dépense
                var trlTel = Data.acombax.GetNew<TransactionLine>();
                trlTel.APEntryId = apEntry.Id;
                trlTel.APEntry = apEntry;
                trlTel.AccountId = accountTelFourn.Id;
                trlTel.Account = accountTelFourn;
                trlTel.ActivityId = apActivity.Id;
                trlTel.Activity = apActivity;
                trlTel.Sequence = 2;
                trlTel.Description = accountTelFourn.Description_0;
                trlTel.AccountType = "140_PURCHASE";
                // The purchase line takes the invoice subtotal rounded to cents.
                trlTel.Amount = Math.Round(payable.SousTotal, 2, MidpointRounding.AwayFromZero);
                trlTel.BaseCurrencyAmount = trlTel.Amount;

                //Compte de transport
                var trlTransport = Data.acombax.GetNew<TransactionLine>();
                trlTransport.APEntryId = apEntry.Id;
                trlTransport.APEntry = apEntry;
                trlTransport.AccountId = accountTransportFourn.Id;
                trlTransport.Account = accountTransportFourn;
                trlTransport.ActivityId = apActivity.Id;
                trlTransport.Activity = apActivity;
                trlTransport.Sequence = 3;
                trlTransport.Description = accountTransportFourn.Description_0;
                trlTransport.AccountType = "500_EXPENSES";
                trlTransport.Amount = Convert.ToDecimal(transport);
                trlTransport.BaseCurrencyAmount = trlTransport.Amount;

                var trlEscompte = Data.acombax.GetNew<TransactionLine>();
                trlEscompte.APEntryId = apEntry.Id;
                trlEscompte.APEntry = apEntry;
                trlEscompte.AccountId = accountDiscountFourn.Id;
                trlEscompte.Account = accountDiscountFourn;
                trlEscompte.ActivityId = apActivity.Id;
                trlEscompte.Activity = apActivity;
                trlEscompte.Sequence = 4;
                trlEscompte.Description = accountDiscountFourn.Description_0;
                trlEscompte.AccountType = "250_APPAYMENTDISCOUNT";
                trlEscompte.Amount = Math.Round(escompte * -1, 2, MidpointRounding.AwayFromZero);
                trlEscompte.BaseCurrencyAmount = trlEscompte.Amount;

                var trlTaxe = Data.acombax.GetNew<TransactionLine>();
                trlTaxe.APEntryId = apEntry.Id;
                trlTaxe.AccountId = taxAccount.Id;
                trlTaxe.Account = taxAccount;
                trlTaxe.ActivityId = apActivity.Id;
                trlTaxe.Activity = apActivity;
                trlTaxe.Sequence = 5;
                trlTaxe.Description = taxAccount.Description_0;
                trlTaxe.AccountType = "120_TAX";
                //On prend le montant de taxe
                trlTaxe.Amount = tx1;
                // The tax lines take the invoice's stored tax amounts directly. Exemptions are not
                // checked in this mode.
                trlTaxe.BaseCurrencyAmount = trlTaxe.Amount;

                TransactionLine trlTaxe2 = null;
                if (taxAccount2 is not null)
                {
                    trlTaxe2 = Data.acombax.GetNew<TransactionLine>();
                    trlTaxe2.APEntryId = apEntry.Id;
                    trlTaxe2.APEntry = apEntry;
                    trlTaxe2.AccountId = taxAccount2.Id;
                    trlTaxe2.Account = taxAccount2;
                    trlTaxe2.ActivityId = apActivity.Id;
                    trlTaxe2.Activity = apActivity;
                    trlTaxe2.Sequence = 6;
                    trlTaxe2.Description = taxAccount2.Description_0;
                    trlTaxe2.AccountType = "120_TAX";
                    // The second tax amount is posted only when a second tax account was matched.
                    trlTaxe2.Amount = tx2;
                    trlTaxe2.BaseCurrencyAmount = trlTaxe2.Amount;
                }

                //On ajoute les transaction
                apEntry.TransactionLines.Add(trl);
                apEntry.TransactionLines.Add(trlTel);
                apEntry.TransactionLines.Add(trlTransport);
                apEntry.TransactionLines.Add(trlEscompte);
                apEntry.TransactionLines.Add(trlTaxe);
                if (trlTaxe2 is not null)
                    apEntry.TransactionLines.Add(trlTaxe2);
                // The terms come from the paid-to supplier, as in the acomba supplier transfer.
                if (apEntry.PaidToSupplier.APPaymentTerm is not null)
                {
                    var qp = new QueryParameters<PaymentTermsParam>();
                    qp.AddWhere(x => x.Id == apEntry.PaidToSupplier.APPaymentTerm.PaymentTermsParamId);
                    PaymentTermsParam PTP = Data.acombax.Read(qp).First();
                    apEntry.PaymentTermNumber = apEntry.PaidToSupplier.APPaymentTerm.Number;
                    apEntry.PaymentTermDescription_0 = apEntry.PaidToSupplier.APPaymentTerm.Description_0;
                    var PTDetail = Data.acombax.GetNew<PaymentTermsParam>();
                    PTDetail.DailyPaymentInterval = PTP.DailyPaymentInterval;
                    PTDetail.Discount = PTP.Discount;
                    PTDetail.PeriodicFrequency = PTP.PeriodicFrequency;
                    PTDetail.EndOfMonthDateDiscount = PTP.EndOfMonthDateDiscount;
                    PTDetail.NextMonthDateDiscount = PTP.NextMonthDateDiscount;
                    PTDetail.NextMonthDateDue = PTP.NextMonthDateDue;
                    PTDetail.NumberOfDaysDiscount = PTP.NumberOfDaysDiscount;
                    PTDetail.NumberOfDaysDue = PTP.NumberOfDaysDue;
                    PTDetail.PeriodicFirstPaymentIn = PTP.PeriodicFirstPaymentIn;
                    PTDetail.PeriodicNumberOfPayments = PTP.PeriodicNumberOfPayments;
                    PTDetail.Type = PTP.Type;
                    apEntry.PaymentTermsParam = PTDetail;
                    apEntry.PaymentTermsParamId = PTDetail.Id;

                    var PPS = Data.acombax.GetNew<APPaymentSchedule>();
                    PPS.APEntry = apEntry;
                    PPS.APEntryId = apEntry.Id;
                    PPS.Amount = Math.Abs(apEntry.Total);
                    // For example, SousTotal 500 with a 2 percent term gives a DiscountAmount of
                    // 10.00.
                    PPS.DiscountAmount = Math.Round(payable.SousTotal * (PTDetail.Discount / 100), 2, MidpointRounding.AwayFromZero);
                    if (PTDetail.NumberOfDaysDue != null)
                        PPS.DueDate = apEntry.Date.AddDays(PTDetail.NumberOfDaysDue.Value);
                    else if (PTDetail.Type == "030_DATE")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.NextMonthDateDue.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DueDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "020_ENDOFMONTH")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        PPS.DueDate = new DateTime(nextMonth.Year, nextMonth.Month, DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month));
                    }
                    else if (PTDetail.Type == "040_PERIODIC")
                        PPS.DueDate = apEntry.Date.AddDays(PTDetail.DailyPaymentInterval.Value);
                    if (PTDetail.NumberOfDaysDiscount != null)
                        PPS.DiscountDate = apEntry.Date.AddDays(PTDetail.NumberOfDaysDiscount.Value);
                    else if (PTDetail.Type == "030_DATE")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.NextMonthDateDiscount.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DiscountDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "020_ENDOFMONTH")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.EndOfMonthDateDiscount.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DiscountDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "040_PERIODIC")
                        PPS.DiscountDate = apEntry.Date.AddDays(PTDetail.DailyPaymentInterval.Value);
                }
                try
                {
                    // The description is the order number linked to the invoice.
                    apEntry.Description = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetNumeroCommandeParIdFacture(payable.IdFacture);
                    apEntry = Data.acombax.APService.CreateAPEntry(apEntry);
                    // The invoice is marked using the Number of the entry returned by
                    // CreateAPEntry.
                    payable.TransfererAcombaX(apEntry.Number);
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    // A fault leaves the invoice unmarked, so it appears again after the reload.
                    MessageBox.Show(ex.Message);
                }

            }
        }

        /// <summary>
        /// Non-acomba mode: posts one AP invoice entry for each ticked service invoice in the upper
        /// grid. The description lists the references of the invoice's installation transactions.
        /// </summary>
        private void TransfererNouveauPayableFSTest()
        {
            var APcontrOLAccountQ = new QueryParameters<Currency>();

            for (int i = 0; i < dgvPaiement.RowCount; i++)
            {
                if (dgvPaiement.Rows[i].Cells[0].Style.BackColor != Util.GetCouleurTextbox) continue;

                if (!(bool)dgvPaiement.Rows[i].Cells[11].Value)
                    continue;
                // Column 10 holds the invoice id written by ChargerNouveauPayableFSTest.
                var idPaiement = (int)dgvPaiement.Rows[i].Cells[10].Value;

                // AcombaX
                var payable = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(idPaiement);
                if (payable == null) continue;
                var sqpSupplier = new QueryParameters<Supplier>();
                sqpSupplier.AddInclude(x => x.APAccountingSetup);
                sqpSupplier.AddInclude(x => x.APPaymentTerm);
                // The installation lines are read only to build the description before posting.
                var lstDetail = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstInstallationsPourFacture(payable.IdFacture);
                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(payable.IdFournisseur);
                

                APEntry apEntry = Data.acombax.GetNew<APEntry>();
                sqpSupplier.AddWhere(x => x.Number == fourn.Numero);
                Supplier supplier = Data.acombax.Read(sqpSupplier).First();
                apEntry.SupplierId = supplier.Id;
                apEntry.Supplier = supplier;
                // Service entries are always paid to the billing supplier.
                apEntry.PaidToSupplierId = supplier.Id;
                apEntry.PaidToSupplier = supplier;
                var sqp = new QueryParameters<CompanySequence>();
                sqp.AddWhere(x => x.SequenceType == "060_APENTRYSEQUENCEID");
                CompanySequence companySequence = Data.acombax.Read(sqp).First();
                apEntry.APAccountingSetup = supplier.APAccountingSetup;
                apEntry.APAccountingSetupId = supplier.APAccountingSetupId;
                APcontrOLAccountQ = new QueryParameters<Currency>();
                APcontrOLAccountQ.AddWhere(x => x.Id == supplier.APAccountingSetup.CurrencyId);
                Currency APcontrolCurrency = Data.acombax.Read(APcontrOLAccountQ).FirstOrDefault();
                apEntry.CurrencyId = APcontrolCurrency.Id;
                apEntry.Currency = APcontrolCurrency;
                apEntry.Date = payable.Date;
                apEntry.EntryType = "010_APINVOICE";
                apEntry.Ledger = "020_PURCHASE";
                apEntry.Module = "020_AP";
                apEntry.TransactionStatus = "010_APACTIVE";
                apEntry.Number = payable.Numero;

                var escompte = payable.Escompte ?? 0;
                var tx1 = payable.Taxe1 ?? 0;
                var tx2 = payable.Taxe2 ?? 0;
                // These amounts are not rounded, unlike the purchase invoices. For example,
                // SousTotal 300, escompte 15 and taxes 15.00 and 29.93 give SubTotal -285 and
                // Total -329.93.
                apEntry.SubTotal = (payable.SousTotal - escompte) * -1;
                apEntry.BaseCurrencySubTotal = apEntry.SubTotal;
                apEntry.Total = (payable.SousTotal - escompte + tx1 + tx2) * -1;
                apEntry.BaseCurrencyTotal = apEntry.Total;
                Account taxAccount = null;
                Account taxAccount2 = null;

                //Payable Compagnie
                Taxe.Groupe taxeGroupe = null;
                // The invoice's tax group has priority over the supplier's, and the system default
                // is used last.
                if (payable.IdTaxeGroupe is not null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(payable.IdTaxeGroupe.Value);
                else
                if (fourn.IdTaxeGroupe is not null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(fourn.IdTaxeGroupe.Value);

                if (taxeGroupe is null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut);

                var loop = true;
                foreach (var tax in taxeGroupe.LstTaxes)
                {
                    if (loop)
                    {
                        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(tax.IdComptePaye);
                        if (compte != null)
                            taxAccount = lstTaxAccount.Find(tx => tx.Number == compte.Numero);
                        loop = false;
                    }
                    else
                    {
                        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(tax.IdComptePaye);
                        if (compte != null)
                            taxAccount2 = lstTaxAccount.Find(tx => tx.Number == compte.Numero);
                    }
                }

                // Service entries need the service payables, expense and discount accounts plus
                // the first tax account.
                if (accountCapFs == default || taxAccount == default || accountDiscountFs == default ||
                    accountTelFs == default)
                {
                    string strError;
                    if (Langue.IsAnglais())
                        strError = "Error: account number not found";
                    else
                        strError = "Erreur: numéro de compte non trouvé";
                    MessageBox.Show(strError, "Attention");
                    Cursor = Cursors.Default;
                    return;
                }

                //Compte passif 
                var trl = Data.acombax.GetNew<TransactionLine>();
                trl.APEntryId = apEntry.Id;
                trl.APEntry = apEntry;
                trl.AccountId = accountCapFs.Id;
                trl.Account = accountCapFs;
                trl.ActivityId = apActivity.Id;
                trl.Activity = apActivity;
                trl.Sequence = 1;
                trl.Description = accountCapFs.Description_0;
                trl.AccountType = "020_ACCOUNTPAYABLE";
                // The lines -329.93, 300, -15, 15.00 and 29.93 from the example sum to 0.
                trl.Amount = apEntry.Total;
                trl.BaseCurrencyAmount = trl.Amount;

                //Compte de dépense
                var trlTel = Data.acombax.GetNew<TransactionLine>();
                trlTel.APEntryId = apEntry.Id;
                trlTel.APEntry = apEntry;
                trlTel.AccountId = accountTelFs.Id;
                trlTel.Account = accountTelFs;
                trlTel.ActivityId = apActivity.Id;
                trlTel.Activity = apActivity;
                trlTel.Sequence = 2;
                trlTel.Description = accountTelFs.Description_0;
                trlTel.AccountType = "140_PURCHASE";
                trlTel.Amount = payable.SousTotal;
                trlTel.BaseCurrencyAmount = trlTel.Amount;

                //Compte escompte sur achat
                var trlEscompte = Data.acombax.GetNew<TransactionLine>();
                trlEscompte.APEntryId = apEntry.Id;
                trlEscompte.APEntry = apEntry;
                trlEscompte.AccountId = accountDiscountFs.Id;
                trlEscompte.Account = accountDiscountFs;
                trlEscompte.ActivityId = apActivity.Id;
                trlEscompte.Activity = apActivity;
                trlEscompte.Sequence = 3;
                trlEscompte.Description = accountDiscountFs.Description_0;
                trlEscompte.AccountType = "250_APPAYMENTDISCOUNT";
                trlEscompte.Amount = Math.Round(escompte * -1, 2, MidpointRounding.AwayFromZero);
                trlEscompte.BaseCurrencyAmount = trlEscompte.Amount;

                var trlTaxe = Data.acombax.GetNew<TransactionLine>();
                trlTaxe.APEntryId = apEntry.Id;
                trlTaxe.AccountId = taxAccount.Id;
                trlTaxe.Account = taxAccount;
                trlTaxe.ActivityId = apActivity.Id;
                trlTaxe.Activity = apActivity;
                trlTaxe.Sequence = 4;
                trlTaxe.Description = taxAccount.Description_0;
                trlTaxe.AccountType = "120_TAX";
                //On prend le montant de taxe de la fournisseur
                trlTaxe.Amount = tx1;
                trlTaxe.BaseCurrencyAmount = trlTaxe.Amount;

                TransactionLine trlTaxe2 = null;
                if (taxAccount2 is not null)
                {
                    trlTaxe2 = Data.acombax.GetNew<TransactionLine>();
                    trlTaxe2.APEntryId = apEntry.Id;
                    trlTaxe2.APEntry = apEntry;
                    trlTaxe2.AccountId = taxAccount2.Id;
                    trlTaxe2.Account = taxAccount2;
                    trlTaxe2.ActivityId = apActivity.Id;
                    trlTaxe2.Activity = apActivity;
                    trlTaxe2.Sequence = 5;
                    trlTaxe2.Description = taxAccount2.Description_0;
                    trlTaxe2.AccountType = "120_TAX";
                    //On prend le montant de taxe de la fournisseur
                    trlTaxe2.Amount = tx2;
                    trlTaxe2.BaseCurrencyAmount = trlTaxe2.Amount;
                }

                //On ajoute les transaction
                apEntry.TransactionLines.Add(trl);
                apEntry.TransactionLines.Add(trlTel);
                apEntry.TransactionLines.Add(trlEscompte);
                apEntry.TransactionLines.Add(trlTaxe);
                if (trlTaxe2 is not null)
                    apEntry.TransactionLines.Add(trlTaxe2);
                if (supplier.APPaymentTerm != null)
                {
                    var qp = new QueryParameters<PaymentTermsParam>();
                    qp.AddWhere(x => x.Id == supplier.APPaymentTerm.PaymentTermsParamId);
                    PaymentTermsParam PTP = Data.acombax.Read(qp).First();

                    apEntry.PaymentTermNumber = supplier.APPaymentTerm.Number;
                    apEntry.PaymentTermDescription_0 = supplier.APPaymentTerm.Description_0;
                    var PTDetail = Data.acombax.GetNew<PaymentTermsParam>();
                    PTDetail.DailyPaymentInterval = PTP.DailyPaymentInterval;
                    PTDetail.Discount = PTP.Discount;
                    PTDetail.PeriodicFrequency = PTP.PeriodicFrequency;
                    PTDetail.EndOfMonthDateDiscount = PTP.EndOfMonthDateDiscount;
                    PTDetail.NextMonthDateDiscount = PTP.NextMonthDateDiscount;
                    PTDetail.NextMonthDateDue = PTP.NextMonthDateDue;
                    PTDetail.NumberOfDaysDiscount = PTP.NumberOfDaysDiscount;
                    PTDetail.NumberOfDaysDue = PTP.NumberOfDaysDue;
                    PTDetail.PeriodicFirstPaymentIn = PTP.PeriodicFirstPaymentIn;
                    PTDetail.PeriodicNumberOfPayments = PTP.PeriodicNumberOfPayments;
                    PTDetail.Type = PTP.Type;
                    apEntry.PaymentTermsParam = PTDetail;
                    apEntry.PaymentTermsParamId = PTDetail.Id;

                    var PPS = Data.acombax.GetNew<APPaymentSchedule>();
                    PPS.APEntry = apEntry;
                    PPS.APEntryId = apEntry.Id;
                    PPS.Amount = Math.Abs(apEntry.Total);
                    // For example, a 2 percent term on SousTotal 300 gives a DiscountAmount of
                    // 6.00.
                    PPS.DiscountAmount = Math.Round(payable.SousTotal * (PTDetail.Discount / 100), 2, MidpointRounding.AwayFromZero);
                    if (PTDetail.NumberOfDaysDue != null)
                        PPS.DueDate = apEntry.Date.AddDays(PTDetail.NumberOfDaysDue.Value);
                    else if (PTDetail.Type == "030_DATE")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.NextMonthDateDue.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DueDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "020_ENDOFMONTH")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        PPS.DueDate = new DateTime(nextMonth.Year, nextMonth.Month, DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month));
                    }
                    else if (PTDetail.Type == "040_PERIODIC")
                        PPS.DueDate = apEntry.Date.AddDays(PTDetail.DailyPaymentInterval.Value);
                    if (PTDetail.NumberOfDaysDiscount != null)
                        PPS.DiscountDate = apEntry.Date.AddDays(PTDetail.NumberOfDaysDiscount.Value);
                    else if (PTDetail.Type == "030_DATE")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.NextMonthDateDiscount.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DiscountDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "020_ENDOFMONTH")
                    {
                        var nextMonth = new DateTime(apEntry.Date.AddMonths(1).Year, apEntry.Date.AddMonths(1).Month, 1);
                        int dayMonth = PTDetail.EndOfMonthDateDiscount.Value;
                        while (!Methodes.DateValide(nextMonth.Year, nextMonth.Month, dayMonth)) dayMonth--;
                        PPS.DiscountDate = new DateTime(nextMonth.Year, nextMonth.Month, dayMonth);
                    }
                    else if (PTDetail.Type == "040_PERIODIC")
                        PPS.DiscountDate = apEntry.Date.AddDays(PTDetail.DailyPaymentInterval.Value);
                }
                try
                {
                    // A null IdLigneTransaction maps to 0 here, and the array is only used when it
                    // is not empty.
                    int[] installations = lstDetail.DistinctBy(d => d.IdLigneTransaction).Select(d => d.IdLigneTransaction ?? 0).ToArray();
                    if (installations.Length != 0)
                        apEntry.Description =
                            GetReferenceTransac(
                                installations);

                    // The invoice is marked with the returned entry's number only after creation
                    // succeeds.
                    apEntry = Data.acombax.APService.CreateAPEntry(apEntry);
                    payable.TransfererAcombaX(apEntry.Number);
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    MessageBox.Show("Fournisseur de service : " + ex.Message);
                }

            }
        }

        /// <summary>
        /// Returns the distinct references of the transactions behind the given transaction line
        /// ids, joined with ", ". It returns an empty string when no row matches. Callers pass a
        /// non-empty array because the WHERE clause needs at least one condition.
        /// </summary>
        private string GetReferenceTransac(int[] lstIdLigneTransac)
        {
            using (Connexion cnn = new Connexion())
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                // ifnull turns the group_concat result of no rows into an empty string, so
                // GetString never meets a database null.
                cmd.CommandText =
                    @"select ifnull(group_concat(distinct(t.reference) separator ', '), '') from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction where ";

                bool premier = true;
                int index = 0;
                // Each id gets its own numbered parameter, joined by "or". For example, [5, 9]
                // gives "dtl.idtransactions_detail = @id0 or dtl.idtransactions_detail = @id1".
                foreach (int i in lstIdLigneTransac)
                {
                    if (premier)
                    {
                        cmd.CommandText += "dtl.idtransactions_detail = @id" + index + " ";
                        premier = false;
                    }
                    else
                        cmd.CommandText += "or dtl.idtransactions_detail = @id" + index + " ";
                    cmd.Parameters.AddWithValue("@id" + index, i);
                    index++;
                }

                // The aggregate query returns a single row, which is read once.
                cmd.Connection.Open();
                var dr = cmd.ExecuteReader();
                var strReturn = string.Empty;
                if (dr.Read())
                    strReturn = dr.GetString(0);
                cmd.Connection.Close();
                // The parameters are cleared before the command is released.
                cmd.Parameters.Clear();
                return strReturn;
            }
        }


        #region Action bouton

        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Commits any pending checkbox edit, posts the ticked rows of both grids for the current
        /// mode, then rebuilds the grids from the rows still not transferred.
        /// </summary>
        private void btnTransfertAcbomba_Click(object sender, EventArgs e)
        {
            // Nothing is done when both grids are empty.
            if (dgvPaiement.RowCount == 0 && dgvPaiementF.RowCount == 0) return;
            // A checkbox click stays an uncommitted edit until EndEdit. Without it, the last box
            // ticked would still read as its old value during the transfer.
            if (dgvPaiement.IsCurrentCellDirty) dgvPaiement.EndEdit();
            if (dgvPaiementF.IsCurrentCellDirty) dgvPaiementF.EndEdit();

            Cursor = Cursors.AppStarting;
            Parametre p = new Parametre();
            // The service grid is posted before the supplier grid in both modes. A missing-account
            // stop in one method does not prevent the other from running.
            if (p.GestionDeLaComptabilite == Parametre.GestionComptabilite.acomba)
            {
                TransfererPayableFS();
                TransfererPayableFournisseur();
            }
            else
            {
                TransfererNouveauPayableFSTest();
                TransfererNouveauPayableTest();

            }

            // Both grids are cleared because Chargement only adds rows. Reloading then drops every
            // payable that was marked transferred.
            dgvPaiement.Rows.Clear();
            dgvPaiementF.Rows.Clear();


            Cursor = Cursors.Default;
            Chargement();
        }

        /// <summary>
        /// Applies the upper checkbox to every header row. Detail rows are skipped by colour, since
        /// their column 11 is a read-only text cell.
        /// </summary>
        private void chkFS_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvPaiement.Rows)
            {
                if (row.Cells[0].Style.BackColor != Util.GetCouleurTextbox) continue;
                row.Cells[11].Value = chkFS.Checked;
            }
        }

        /// <summary>
        /// Applies the lower checkbox to column 10 of every header row of the supplier grid.
        /// </summary>
        private void chkF_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvPaiementF.Rows)
            {
                if (row.Cells[0].Style.BackColor != Util.GetCouleurTextbox) continue;
                row.Cells[10].Value = chkF.Checked;
            }
        }

        #endregion

        /// <summary>
        /// Resolves every account that the transfer methods need, after the form has painted. It
        /// then reports the first account that could not be found.
        /// </summary>
        private void frmAcombaTransfert_Shown(object sender, EventArgs e)
        {
            // Refresh paints the form before the blocking service reads below.
            Refresh();
            Cursor = Cursors.AppStarting;
            var accQuery1 = new QueryParameters<Account>();
            var acctvqcQuery = new QueryParameters<Activity>();
            // The first Activity returned is used for every transaction line.
            apActivity = Data.acombax.Read(acctvqcQuery).FirstOrDefault();
            // Finds the AP control account whose control account type is 020_ACCOUNTPAYABLE and
            // whose setup is active. Its control account leads to the payables account.
            QueryParameters<APControlAccount> APcontrOLAccountQuery = new QueryParameters<APControlAccount>();
            APcontrOLAccountQuery.AddInclude(x => x.ControlAccount);
            APcontrOLAccountQuery.AddInclude(x => x.APAccountingSetup);
            APcontrOLAccountQuery.AddWhere(x => x.ControlAccount.Type == "020_ACCOUNTPAYABLE" && x.APAccountingSetup.IsActive == true);
            APControlAccount APcontrolAccount = Data.acombax.Read(APcontrOLAccountQuery).First();

            if (APcontrolAccount != null)
            {
                // The ControlAccount gives the AccountId, and that Account becomes the service
                // payables account.
                QueryParameters<ControlAccount> controlQuery = new QueryParameters<ControlAccount>();
                controlQuery.AddWhere(x => x.Id == APcontrolAccount.ControlAccountId);
                ControlAccount trouve = Data.acombax.Read(controlQuery).First();
                accQuery1.AddWhere(x => x.Id == trouve.AccountId);
                accountCapFs = Data.acombax.Read(accQuery1).FirstOrDefault();
                // A new QueryParameters is made after each read, so no lookup reuses the previous
                // one's condition.
                accQuery1 = new QueryParameters<Account>();
            }

            // The expense account is matched on the number in Parametre.DepensePose, converted to
            // text.
            accQuery1.AddWhere(x => x.Number == Singleton.GetInstance.Parametre.DepensePose.ToString());
            accountTelFs = Data.acombax.Read(accQuery1).FirstOrDefault();
            accQuery1 = new QueryParameters<Account>();

            APcontrOLAccountQuery = new QueryParameters<APControlAccount>();
            APcontrOLAccountQuery.AddWhere(x => x.ControlAccount.Type == "020_ACCOUNTPAYABLE" && x.APAccountingSetup.IsActive == true);
            APcontrolAccount = Data.acombax.Read(APcontrOLAccountQuery).First();
            if (APcontrolAccount != null)
            {
                // The service discount account is matched on Parametre.EscomptePose.
                accQuery1.AddWhere(x => x.Number == Singleton.GetInstance.Parametre.EscomptePose.ToString());
                accountDiscountFs = Data.acombax.Read(accQuery1).FirstOrDefault();
                accQuery1 = new QueryParameters<Account>();
            }

            APcontrOLAccountQuery = new QueryParameters<APControlAccount>();
            APcontrOLAccountQuery.AddWhere(x => x.ControlAccount.Type == "020_ACCOUNTPAYABLE" && x.APAccountingSetup.IsActive == true);
            APcontrolAccount = Data.acombax.Read(APcontrOLAccountQuery).First();
            if (APcontrolAccount != null)
            {
                // The supplier payables account is resolved through the same control-account chain
                // as the service one.
                QueryParameters<ControlAccount> controlQuery = new QueryParameters<ControlAccount>();
                controlQuery.AddWhere(x => x.Id == APcontrolAccount.ControlAccountId);
                ControlAccount trouve = Data.acombax.Read(controlQuery).First();
                accQuery1.AddWhere(x => x.Id == trouve.AccountId);
                accountCapFourn = Data.acombax.Read(accQuery1).FirstOrDefault();
                accQuery1 = new QueryParameters<Account>();
            }

            // The purchase and transport accounts are matched on the numbers stored in Parametre.
            var compte = Singleton.GetInstance.Parametre.CompteAchat;
            accQuery1.AddWhere(x => x.Number == compte);
            accountTelFourn = Data.acombax.Read(accQuery1).FirstOrDefault();
            accQuery1 = new QueryParameters<Account>();

            var compte2 = Singleton.GetInstance.Parametre.CompteTransport;
            accQuery1.AddWhere(x => x.Number == compte2);
            accountTransportFourn = Data.acombax.Read(accQuery1).FirstOrDefault();
            accQuery1 = new QueryParameters<Account>();

            APcontrOLAccountQuery = new QueryParameters<APControlAccount>();
            APcontrOLAccountQuery.AddWhere(x => x.ControlAccount.Type == "020_ACCOUNTPAYABLE" && x.APAccountingSetup.IsActive == true);
            APcontrolAccount = Data.acombax.Read(APcontrOLAccountQuery).First();
            if (APcontrolAccount != null)
            {
                // The supplier discount account is matched on Parametre.EscompteSurAchat.
                var compte3 = Singleton.GetInstance.Parametre.EscompteSurAchat;
                accQuery1.AddWhere(x => x.Number == compte3);
                accountDiscountFourn = Data.acombax.Read(accQuery1).FirstOrDefault();
                accQuery1 = new QueryParameters<Account>();
            }

            //On charge d'un seul coup tout les comptes de taxes
            lstTaxAccount = new List<Account>();
            // Every tax of every group is looked up by its Achat number. Numbers already in the
            // list are skipped, and numbers with no account are left out.
            foreach (var g in Singleton.GetInstance.LstGroupesTaxes)
                foreach (var tax in g.LstTaxes)
                {
                    if (lstTaxAccount.Count(tx => tx.Number == tax.Achat) > 0)
                        continue;
                    accQuery1.AddWhere(x => x.Number == tax.Achat);
                    Account acct = Data.acombax.Read(accQuery1).FirstOrDefault();
                    if (acct != null)
                        lstTaxAccount.Add(acct);
                    // A new query is made for each tax, so each read carries only that tax's
                    // number.
                    accQuery1 = new QueryParameters<Account>();
                }


            // The cursor is reset before any message box is shown.
            Cursor = Cursors.Default;

            // Only the first missing account in this order is reported: payables, transport,
            // purchase, supplier discount, service discount, service expense. The form stays open
            // either way, and the transfer methods check again before posting.
            if (accountCapFourn == default || accountCapFs == default)
            {
                string strError;
                if (Langue.IsAnglais())
                    strError = "The payables account is non-existent in AcombaX";
                else
                    strError = "Le compte des payables est inexistant dans AcombaX";
                MessageBox.Show(strError, "Attention");
            }
            else if (accountTransportFourn == default)
            {
                string strError;
                if (Langue.IsAnglais())
                    strError = "The transport account is non-existent in Rensatix. The missing information must be entered in the system settings - company tab and then you must restart Rensatix.";
                else
                    strError = "Le compte transport est inexistant dans Rensatix. L'information manquante doit être saisie dans les paramètres systèmes onglet société et ensuite vous devez redémarrer Rensatix.";
                MessageBox.Show(strError, "Attention");
            }
            else if (accountTelFourn == default)
            {
                string strError;
                if (Langue.IsAnglais())
                    strError = "The purchase account is non-existent in Rensatix. The missing information must be entered in the system settings - company tab and then you must restart Rensatix.";
                else
                    strError = "Le compte achat est inexistant dans Rensatix. L'information manquante doit être saisie dans les paramètres systèmes onglet société et ensuite redémarrer vous devez Rensatix.";
                MessageBox.Show(strError, "Attention");
            }
            else if (accountDiscountFourn == default)
            {
                string strError;
                if (Langue.IsAnglais())
                    strError = "The discount on purchase account is non-existent in Rensatix. The missing information must be entered in the system settings - company tab and then you must restart Rensatix.";
                else
                    strError = "Le compte d'escompte sur achat est inexistant dans Rensatix. L'information manquante doit être saisie dans les paramètres systèmes onglet société et ensuite vous devez redémarrer Rensatix.";
                MessageBox.Show(strError, "Attention");
            }
            else if (accountDiscountFs == default)
            {
                string strError;
                if (Langue.IsAnglais())
                    strError = "The installation discount account is non-existent in Rensatix. The missing information must be entered in the system settings - company tab and then you must restart Rensatix.";
                else
                    strError = "Le compte d'escompte sur pose est inexistant dans Rensatix. L'information manquante doit être saisie dans les paramètres systèmes onglet société et ensuite vous devez redémarrer Rensatix.";
                MessageBox.Show(strError, "Attention");
            }
            else if (accountTelFs == default)
            {
                string strError;
                if (Langue.IsAnglais())
                    strError = "The installation expense account is non-existent in Rensatix. The missing information must be entered in the system settings - company tab and then you must restart Rensatix.";
                else
                    strError = "Le compte de dépense pose est inexistant dans Rensatix. L'information manquante doit être saisie dans les paramètres systèmes onglet société et ensuite vous devez redémarrer Rensatix.";
                MessageBox.Show(strError, "Attention");
            }

        }
    }
}
