/*
 * Two import routines of the import form. The first reads supplier invoices whose total columns
 * are empty and rebuilds their subtotal, transport, return-fee, discount and two tax amounts from
 * each invoice's GL lines. It saves them only when they add up to the amount posted on the payable
 * account; otherwise it appends a line to the shared erreur list under the token lock. The second
 * walks the Row elements of an XML spreadsheet, takes a receipt number from each data row, reads
 * the matching receipts and settlement lines through Data.acombax, and writes a local payment with
 * detail lines for each receipt. Both report progress through SetMax, then SetProgress and
 * SetQuantite with a running counter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Xml;
using MySqlConnector;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        /// <summary>
        /// Ajouter les totaux à toutes les factures fournisseur sans totaux
        /// </summary>
        private void AjouterTotauxFactureFournisseur(ref List<string> erreur)
        {
            // Every append to erreur in this method goes through the same token lock.
            lock (token)
            {
                // The header line is added once, before any invoice is checked, so the list is
                // never empty after this method even when every invoice balances.
                erreur.Add("Erreur :");
            }

            List<Comptabilite.Fournisseur.FactureFournisseur> lstFF = new List<Comptabilite.Fournisseur.FactureFournisseur>();
            using (var cnn = new Connexion())
            {
                MySqlCommand cmd = cnn.MySqlCommande;
                // Only invoices with a zero subtotal and all five other amount columns NULL are
                // selected, which means invoices whose totals were never filled.
                cmd.CommandText = "select * from fournisseur_s_facture where /*mode_inscription = 1 and*/ sous_total = 0 and transport is null and frais_retour is null and escompte is null and taxe1 is null and taxe2 is null;";
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Columns are read by ordinal position, so this block depends on the table's
                    // column order; column 25 is not read. Only the columns guarded by IsDBNull
                    // may hold NULL, because a typed Get call on a NULL value throws.
                    Comptabilite.Fournisseur.FactureFournisseur ff = new Comptabilite.Fournisseur.FactureFournisseur(dr.GetInt32(0), dr.GetString(1));
                    ff.IdFournisseur = dr.GetInt32(2);
                    ff.IdPayeA = dr.GetInt32(3);
                    ff.IdPayable = dr.GetInt32(4);
                    ff.IdPeriode = dr.GetInt32(5);
                    if (!dr.IsDBNull(6))
                        ff.IdTermePaiement = dr.GetInt32(6);
                    if (!dr.IsDBNull(7))
                        ff.IdTaxeGroupe = dr.GetInt32(7);
                    ff.IdCompteAchat = dr.GetInt32(8);
                    ff.Date = dr.GetDateTime(9);
                    ff.SousTotal = dr.GetDecimal(10);
                    if (!dr.IsDBNull(11))
                        ff.Transport = dr.GetDecimal(11);
                    if (!dr.IsDBNull(12))
                        ff.FraisRetour = dr.GetDecimal(12);
                    if (!dr.IsDBNull(13))
                        ff.Escompte = dr.GetDecimal(13);
                    if (!dr.IsDBNull(14))
                        ff.Taxe1 = dr.GetDecimal(14);
                    if (!dr.IsDBNull(15))
                        ff.Taxe2 = dr.GetDecimal(15);
                    if (!dr.IsDBNull(16))
                        ff.LibelleTaxe1 = dr.GetString(16);
                    if (!dr.IsDBNull(17))
                        ff.LibelleTaxe2 = dr.GetString(17);
                    if (!dr.IsDBNull(18))
                        ff.Commentaire = dr.GetString(18);
                    // Flags are stored as small integers and Convert.ToBoolean maps any nonzero
                    // value to true.
                    ff.ImpactGL = Convert.ToBoolean(dr.GetInt16(19));
                    ff.InscritGL = Convert.ToBoolean(dr.GetInt16(20));
                    if (!dr.IsDBNull(21))
                        ff.ExchangeRate = dr.GetDecimal(21);
                    // The stored small integer is cast straight to the Type enum, so an unknown
                    // value becomes an undefined enum member rather than an error.
                    ff.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)dr.GetInt16(22);
                    if (!dr.IsDBNull(23))
                        ff.IdRequisition = dr.GetInt32(23);
                    if (!dr.IsDBNull(24))
                        ff.IdAppelService = dr.GetInt32(24);
                    ff.Renverser = Convert.ToBoolean(dr.GetInt16(26));
                    ff.ModeInscription = Convert.ToBoolean(dr.GetInt16(27));
                    ff.Retenir = Convert.ToBoolean(dr.GetInt16(28));
                    lstFF.Add(ff);
                }
                // All rows are loaded into lstFF and the connection is closed before any invoice
                // is processed or updated.
                cmd.Connection.Close();
            }

            // The tax list is loaded once and is used only to recognize tax accounts through
            // IdComptePaye.
            var lstTaxes = (List<Comptabilite.Taxe>)Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();

            int compteur = 0;
            // The progress maximum is the number of selected invoices.
            SetMax(lstFF.Count);

            foreach (var ff in lstFF)
            {
                // The payable supplies the account ids used below to classify each GL line of the
                // invoice.
                Comptabilite.Payable pay = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(ff.IdPayable);
                List<Comptabilite.Fournisseur.FactureFournisseur.GL> lstGL = Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFactureGL(ff.IdFacture);

                decimal debit = 0, credit = 0, transport = 0, remboursement = 0, escompte = 0;
                decimal st = 0, tx_1 = 0, tx_2 = 0, total_inscrit = 0;
                string tx_1_nom = string.Empty, tx_2_nom = string.Empty;
                Dictionary<int, decimal> glTx = new Dictionary<int, decimal>();

                // The line on the payable account holds the invoice total. It is removed so it is
                // not counted again as a debit or credit; if no such line exists, total_inscrit
                // stays 0.
                Comptabilite.Fournisseur.FactureFournisseur.GL glPay = lstGL.Find(c => c.IdCompte == pay.IdCompteAPayer);
                if (glPay != null) { total_inscrit = glPay.Montant; lstGL.Remove(glPay); }

                foreach (var gl in lstGL)
                {
                    // Branch order matters: transport, then return fees, then either discount
                    // account, then taxes; only lines matching none of these reach the
                    // debit/credit split. The categories use GetMontant(false) while the remaining
                    // lines use GetMontant(true).
                    if (gl.IdCompte == pay.IdCompteTransport)
                        transport += gl.GetMontant(false);
                    else if (gl.IdCompte == pay.IdCompteFraisRetour)
                        remboursement += gl.GetMontant(false);
                    else if (gl.IdCompte == pay.IdCompteEscompte || gl.IdCompte == pay.IdCompteEscomptePose)
                        escompte += gl.GetMontant(false);
                    else if (lstTaxes.Count(t => t.IdComptePaye == gl.IdCompte) > 0 && (glTx.ContainsKey(gl.IdCompte) || glTx.Count < 2))
                    {
                        // At most two distinct tax accounts are collected. For example, with tax
                        // accounts 10 and 11 already in glTx, a line on tax account 12 fails the
                        // Count < 2 test and falls through to the debit/credit branch, so it is
                        // counted in the subtotal.
                        if (glTx.ContainsKey(gl.IdCompte))
                            glTx[gl.IdCompte] += gl.GetMontant(false);
                        else
                            glTx.Add(gl.IdCompte, gl.GetMontant(false));
                    }
                    else
                    {
                        // A line whose side is neither debit nor credit adds nothing.
                        if (gl.EcritureDebitCredit == Comptabilite.EcritureComptable.Detail.DebitCredit.debit)
                            debit += gl.GetMontant(true);
                        else if (gl.EcritureDebitCredit == Comptabilite.EcritureComptable.Detail.DebitCredit.credit)
                            credit += gl.GetMontant(true);
                    }
                }
                // For example, debits of 100 and 30 with a credit of 20 give a subtotal of 110.
                st = debit - credit;

                Comptabilite.Taxe.Groupe groupe = null;
                // The tax group is looked up only for a positive id; otherwise groupe stays null
                // and every collected tax goes through the positional fallback below.
                if (ff.IdTaxeGroupe.HasValue && ff.IdTaxeGroupe.Value > 0)
                    groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(ff.IdTaxeGroupe.Value);

                if (groupe != null)
                {
                    // Each group tax found in glTx goes to tax 1 or tax 2 according to its Ordre,
                    // and its abbreviation becomes the label. The entry is then removed from glTx,
                    // even when Ordre is neither 1 nor 2, so it is not counted again below.
                    foreach (var tx in groupe.LstTaxes)
                    {
                        if (glTx.ContainsKey(tx.IdComptePaye))
                        {
                            if (tx.Ordre == 1)
                            {
                                tx_1 += glTx[tx.IdComptePaye];
                                tx_1_nom = tx.Abreviation;
                            }
                            else if (tx.Ordre == 2)
                            {
                                tx_2 += glTx[tx.IdComptePaye];
                                tx_2_nom = tx.Abreviation;
                            }
                            glTx.Remove(tx.IdComptePaye);
                        }
                    }
                }

                // Tax amounts left unmatched by the group are placed by enumeration position: the
                // first goes to tax 1 and any others go to tax 2, without a label.
                int i = 1;
                foreach (var gtx in glTx)
                {
                    if (i == 1)
                        tx_1 += gtx.Value;
                    else
                        tx_2 += gtx.Value;
                    i++;
                }

                // The invoice balances when |st| + |transport| - |escompte| + |tx_1| + |tx_2|
                // equals |total_inscrit|. For example, 100 + 10 - 5 + 5 + 9.98 = 119.98 matches a
                // payable line of 119.98. Return fees are not part of this sum.
                if (Math.Abs(st)
                    + Math.Abs(transport)
                    - Math.Abs(escompte)
                    + Math.Abs(tx_1)
                    + Math.Abs(tx_2) != Math.Abs(total_inscrit))
                {
                    lock (token)
                    {
                        // The message lists the computed components followed by the payable total.
                        erreur.Add(string.Format("St = {0} Tr = {1} re = {2} Esc = {3} Tx1 = {4} Tx2 = {5} Total = {6}",
                            st, transport, remboursement, escompte, tx_1, tx_2, total_inscrit));
                    }
                }
                else
                {
                    // Every stored amount is made positive, so the debit or credit sign is
                    // dropped; a label stays empty when no group tax matched.
                    ff.SousTotal = Math.Abs(st);
                    ff.Transport = Math.Abs(transport);
                    ff.FraisRetour = Math.Abs(remboursement);
                    ff.Escompte = Math.Abs(escompte);
                    ff.Taxe1 = Math.Abs(tx_1);
                    ff.Taxe2 = Math.Abs(tx_2);
                    ff.LibelleTaxe1 = tx_1_nom;
                    ff.LibelleTaxe2 = tx_2_nom;
                    // UpdateTotaux writes the rebuilt totals of this invoice.
                    ff.UpdateTotaux();
                }

                // The counter advances whether the invoice balanced or was reported.
                compteur++;
                SetProgress(compteur);
                SetQuantite(compteur.ToString() + "/" + lstFF.Count.ToString());
            }
        }

        /// <summary>
        /// Importer les paiements clients client de son ancien systeme (obnovo) a rensatix
        /// </summary>
        private void MigrerPmtObnovo(string xml_path)
        {
            // cup is used only as a multiplier that turns a positive refund discount negative.
            int cup = -1;

            // Initialisations
            XmlDocument resfile = new XmlDocument();
            // GetElementsByTagName below finds Row and Cell elements at any depth of this
            // document.
            resfile.Load(xml_path);
            // Collects the Id of each settlement line that is turned into a payment detail.
            List<Guid> acomba_ar_settle_used = new List<Guid>();

            // Recuperer les donnees de la config.
            List<Comptabilite.Client> lstClient = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            // These reference lists are loaded once and searched in memory for every receipt.
            List<Comptabilite.Exercice.Periode> lstPeriode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
            List<Comptabilite.Recevable> lstRecevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables();
            List<Comptabilite.ModePaiement> lstModePaiement = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);
            List<Comptabilite.CompteGL> lstCompteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            List<Comptabilite.Client.InscriptionClient> lstIns = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscription();

            // Connection
            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            // The login uses the company from Parametre and must happen before any Read call
            // below.
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Entites.Parametre().SocieteAcomba);

            // Query parameters pour settle line
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARSettlementLine> paramSettle = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARSettlementLine>();
            // The includes fill the AREntry and ARSettlement references that the Number and ID
            // filters below rely on.
            paramSettle.AddInclude(q => q.AREntry);
            paramSettle.AddInclude(q => q.ARSettlement);
            // All settlement lines are read once; each receipt then filters this in-memory list.
            var lstSettle = Data.acombax.Read(paramSettle).ToList();

            // Boucler les CsvRow
            XmlNodeList xmlrows = resfile.GetElementsByTagName("Row");
            int compteur = 0;
            int compteurcsvligne = 0;
            SetMax(xmlrows.Count);
            foreach (XmlElement csvrow in xmlrows)
            {
                // The first Row is a header and is skipped. compteurcsvligne exists only to detect
                // it.
                if (compteurcsvligne == 0)
                {
                    compteurcsvligne++;
                    continue;
                }
                compteurcsvligne++;

                // compteur counts data rows only, excluding the header.
                compteur++;

                // Lister le nodes des paiements
                int compteurcsvcell = 0;
                XmlNodeList csvcells = csvrow.GetElementsByTagName("Cell");
                foreach (XmlElement csvcell in csvcells)
                {
                    // Only the fifth Cell (index 4) of a row is used; it holds the receipt number.
                    // The index counts every Cell element under the row.
                    if (compteurcsvcell == 4)//num pmt
                    {
                        string num_pmt = csvcell.FirstChild.InnerText;

                        // Query Parameters pour les recherches dans acomba...
                        WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARReceipt> param = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARReceipt>();
                        param.AddInclude(q => q.Customer);
                        param.AddInclude(q => q.ARAccountingSetup);
                        param.AddInclude(q => q.PaymentMode);
                        // Several receipts can share a number; each one found is imported as its
                        // own payment.
                        param.AddWhere(q => q.Number == num_pmt);
                        List<WELMEVEX.Acomba.PocoContext.ARReceipt> lstpmt = Data.acombax.Read(param).ToList();

                        // S'il y a des paiements dans Acomba
                        foreach (var pmt in lstpmt)
                        {
                            // Recherche de donnees acomba avec des données rensatix
                            var client = lstClient.Find(q => q.Numero == pmt.Customer.Number);
                            // The period is the one whose start and end dates contain the receipt
                            // date, comparing dates only; with no match, idperiode stays 0.
                            var periode = lstPeriode.Find(q => pmt.Date.Date >= q.Debut.Date && pmt.Date.Date <= q.Fin.Date);
                            var compte = lstRecevable.Find(q => q.Numero == pmt.ARAccountingSetup.Number);
                            // The payment mode matches either of the two mode names, ignoring
                            // case. client, compte and mode must all be found, because their ids
                            // are read below without a null check.
                            var mode = lstModePaiement.Find(q => q.Nom.ToUpper() == pmt.PaymentMode.Name_0.ToUpper() || q.Nom.ToUpper() == pmt.PaymentMode.Name_1.ToUpper());
                            int idperiode = 0;
                            if (periode != null)
                                idperiode = periode.IdPeriode;

                            // La methode du paiement dans rensatix...
                            Entites.Transaction.Paiement.Type methode_rensatix = Entites.Transaction.Paiement.Type.paiement;
                            // Deposits and receivables become payments and refunds become
                            // remboursement; any other receipt type keeps the default of paiement.
                            switch (pmt.ReceiptType)
                            {
                                case "020_DEPOSIT":
                                case "010_RECEIVABLE":
                                    methode_rensatix = Entites.Transaction.Paiement.Type.paiement;
                                    break;
                                case "050_REFUND":
                                    methode_rensatix = Entites.Transaction.Paiement.Type.remboursement;
                                    break;
                                default:
                                    break;
                            }

                            // Pour remboursement
                            decimal amount_pmt = pmt.Amount;
                            if (pmt.ReceiptType == "050_REFUND")
                            {
                                if (amount_pmt > 0)
                                    amount_pmt *= -1;
                            }

                            #region Creation du paiement
                            // The payment is created with zero amounts; the real amount and
                            // discount are written at the end through UpdateMontant and
                            // UpdateEscompte, once the details are known.
                            Entites.Transaction.Paiement Paiement = new Entites.Transaction.Paiement(0, 0, client.IdClient,
                                compte.IdRecevable, 0, null, mode.IdModePaiement, 1, false,
                                pmt.Date, 0, 0, 0,
                                pmt.Number,
                                0, 1, methode_rensatix,
                                idperiode,
                                pmt.Description,
                                Convert.ToDecimal(pmt.ExchangeRate), false, true, 0);
                            // Insert must run before any detail is built, because each detail
                            // references Paiement.IdPaiement.
                            Paiement.Insert();
                            #endregion

                            decimal monatnt_total = 0;
                            decimal escompte_total = 0;

                            // Boucler les lignes du paiement Acomba
                            //
                            // Saviez vous que: EntryType:
                            //    010_INVOICE
                            //    020_CREDIT
                            //    030_INTERESTCHARGE
                            //    040_ADJUSTMENT
                            if (lstSettle.Count(q => q.AREntry.Number == pmt.Number) <= 0)
                                continue;

                            // Settlement lines whose entry number equals the receipt number are
                            // the receipt's own side of each settlement. A receipt without any
                            // such line is skipped by the continue above, so its payment keeps
                            // zero totals.
                            foreach (var settle_pmt in lstSettle.FindAll(q => q.AREntry.Number == pmt.Number))
                            {
                                decimal settle_amount = 0;
                                
                                // A settlement line larger than the whole receipt is ignored.
                                if (settle_pmt.Amount > pmt.Amount)
                                    continue;

                                // Boucler les factures du paiement Acomba
                                foreach (var settle_fac in lstSettle.FindAll(q => q.ARSettlement.ID == settle_pmt.ARSettlement.ID))
                                {
                                    // The lines sharing this settlement ID are the entries being
                                    // settled; a line larger than the receipt's settlement line is
                                    // ignored.
                                    if (settle_fac.Amount > settle_pmt.Amount)
                                        continue;

                                    // A refund settles only credits, so invoices, adjustments and
                                    // interest charges are skipped; any other receipt skips
                                    // credits.
                                    if (pmt.ReceiptType == "050_REFUND")
                                    {
                                        if (settle_fac.AREntry.EntryType == "040_ADJUSTMENT" || settle_fac.AREntry.EntryType == "030_INTERESTCHARGE" || settle_fac.AREntry.EntryType == "010_INVOICE")
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        if (settle_fac.AREntry.EntryType == "020_CREDIT")
                                        {
                                            continue;
                                        }
                                    }

                                    // Trouver la facture rensatix
                                    var facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureRensatixParFactureAcomba(settle_fac.AREntry.Number);

                                    // Calculer le montant
                                    decimal clc_montant = settle_fac.Amount;

                                    // The discount can be null, but the totals below read
                                    // clc_escompte.Value, so every settled line reaching them must
                                    // carry a discount.
                                    decimal? clc_escompte = settle_fac.Discount;

                                    // Modifier le paiement pour etre un remboursement
                                    if (pmt.ReceiptType == "050_REFUND")
                                    {
                                        // For a refund, a positive amount and discount are both
                                        // made negative.
                                        if (clc_montant > 0)
                                            clc_montant *= -1;

                                        if (clc_escompte > 0)
                                            clc_escompte *= cup;
                                    }

                                    // The line amount is clamped to the receipt's settlement
                                    // amount in either sign. For example, with a settlement amount
                                    // of 100, a line of 150 becomes 100, and a refund line of -150
                                    // becomes -100.
                                    if (clc_montant > 0 && clc_montant > settle_pmt.Amount) { clc_montant = settle_pmt.Amount  ; }
                                    else if (clc_montant < 0 && clc_montant < settle_pmt.Amount * -1) { clc_montant = settle_pmt.Amount * -1; }

                                    // This caps the running total at the settlement amount. For
                                    // example, with 100 to settle and 70 already applied, a line
                                    // of 50 becomes 50 - (120 - 100) = 30, and settle_amount
                                    // reaches 100, which triggers the break below.
                                    if (clc_montant + settle_amount > 0 && clc_montant + settle_amount > settle_pmt.Amount) { clc_montant = clc_montant - ((clc_montant + settle_amount) - settle_pmt.Amount); }
                                    settle_amount += clc_montant;

                                    // Creer le detail du paiement
                                    // - Facture rensatix
                                    if (facture != null)
                                    {
                                        #region Creation de la ligne du paiement rensatix
                                        // Only invoice-linked lines are rounded to two decimals,
                                        // away from zero; the running totals still add the
                                        // unrounded clc_montant.
                                        Entites.Transaction.Paiement.Detail det = new Entites.Transaction.Paiement.Detail(0, Paiement.IdPaiement,
                                         facture.IdTransaction, facture.IdFacture, null,
                                         Math.Round(clc_montant, 2, MidpointRounding.AwayFromZero), clc_escompte, pmt.Number);
                                        // Only lines tied to an rensatix invoice are checked for an
                                        // existing duplicate. Lines without an invoice are always
                                        // inserted.
                                        if (!det.Exist())
                                        {
                                            // The totals grow only when the detail is actually
                                            // inserted.
                                            monatnt_total += clc_montant;
                                            escompte_total += clc_escompte.Value;

                                            det.Insert();
                                        }
                                        #endregion
                                    }
                                    else
                                    // - Facture acomba
                                    {
                                        #region Creation de la ligne du paiement rensatix
                                        // When no local invoice matches the external entry number,
                                        // the detail has no transaction or invoice id and keeps
                                        // the unrounded amount.
                                        Entites.Transaction.Paiement.Detail det = new Entites.Transaction.Paiement.Detail(0, Paiement.IdPaiement,
                                         null, null, null,
                                         clc_montant, clc_escompte, pmt.Number);

                                        monatnt_total += clc_montant;
                                        escompte_total += clc_escompte.Value;

                                        det.Insert();
                                        #endregion
                                    }

                                    // Pour revnir a la methode de synchronisation
                                    acomba_ar_settle_used.Add(settle_fac.Id);

                                    // Sortir de la boucle si on a tout utilisé le montant de la facture
                                    if (settle_amount >= settle_pmt.Amount)
                                        break;
                                }

                                // Sinon ajouter une ligne vide pour le surplus de paiement
                                if (settle_amount == 0)
                                {
                                    // A filler detail is added when no line of the settlement was
                                    // applied. For example, a settlement amount of 40 with no
                                    // eligible entries gives a detail of 40, or -40 for a refund.
                                    decimal filler_amount = settle_pmt.Amount;

                                    // The filler discount starts at 0, so the refund branch leaves
                                    // it at 0.
                                    decimal? filler_escompte = 0;

                                    // Modifier le paiement pour etre un remboursement
                                    if (pmt.ReceiptType == "050_REFUND")
                                    {
                                        if (filler_amount > 0)
                                            filler_amount *= -1;

                                        if (filler_escompte > 0)
                                            filler_escompte *= cup;
                                    }

                                    // Totals are updated before the zero discount is turned into
                                    // null, so .Value is still valid here.
                                    monatnt_total += filler_amount;
                                    escompte_total += filler_escompte.Value;

                                    // Logiquement, un paiement avec juste un filler ne peut pas avoir d'escompte
                                    if (filler_escompte == 0)
                                        filler_escompte = null;

                                    // The filler detail has no transaction or invoice id, and is
                                    // inserted without the existence check used for invoice-linked
                                    // lines.
                                    Entites.Transaction.Paiement.Detail filler = new Entites.Transaction.Paiement.Detail(0, Paiement.IdPaiement,
                                          null, null, null,
                                          filler_amount, filler_escompte, pmt.Number);
                                    filler.Insert();
                                }
                            }

                            // Each total is written only when nonzero; otherwise the payment keeps
                            // the zero it was created with.
                            if (monatnt_total != 0)
                                Paiement.UpdateMontant(monatnt_total);

                            if (escompte_total != 0)
                                Paiement.UpdateEscompte(escompte_total);
                        }
                    }
                    // The cell index advances after every cell, whether or not it was the
                    // receipt-number cell.
                    compteurcsvcell++;
                }
                // Progress is reported once per data row, after all of its receipts have been
                // imported.
                SetProgress(compteur);
                SetQuantite(compteur.ToString() + "/" + xmlrows.Count.ToString());
            }
        }




    }
}
