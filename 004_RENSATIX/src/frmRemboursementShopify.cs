/*
 * Shows a dialog that refunds part or all of a Shopify order, then records the refund as a
 * negative payment in the local accounting database. The constructor builds the controls and
 * translates the labels. Chargement then fetches the order and Shopify's refund calculation and
 * keeps both in fields, and the two Validating handlers clamp the shipping and transaction amounts
 * against those maximums. When the refund item is activated, the amounts go to Shopify first. Only
 * if that call succeeds does the code open one MySQL transaction that inserts the payment and its
 * detail, writes the ledger entries and a follow-up record, and commits. When the presentment
 * currency differs from the shop currency, the entered amounts may first be divided by a rate
 * taken from the new refund or from the rate found at load time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ControlesRensatix;
using MySqlConnector;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using ShopifySync.Poco;
using static ShopifySync.Synchronisation;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Entites;
using Parametre = RENSATIX.Entites.Parametre;

namespace RENSATIX
{

    /// <summary>
    /// Dialog bound to one Shopify order and one local transaction, both fixed at construction;
    /// there is no way to retarget it after it opens.
    /// </summary>
    public class frmRemboursementShopify : QRibbonForm
    {
        /// <summary>
        /// Order as returned by the Shopify API at load time; Chargement and the refund handler
        /// read its id, currencies, gateway and shipping data from here.
        /// </summary>
        private ShopifySync.Poco.Order shopifyOrder;
        /// <summary>
        /// Shopify's refund calculation for the order in its presentment currency; its
        /// transactions[0] and shipping maximums bound every amount the user can enter.
        /// </summary>
        private ShopifySync.Poco.Refund calculateRefund;
        /// <summary>
        /// Local transaction being refunded; supplies the shop, client, receivable and the date
        /// used to pick the accounting period.
        /// </summary>
        private Transaction transactionEnCours;
        /// <summary>
        /// May be null, in which case the payment is recorded with invoice id 0 and an empty
        /// invoice number.
        /// </summary>
        private Transaction.Facture factureEnCours;

        private decimal exchangeRate = 0; //Lors du chargement on cherchera le taux de conversion s'il y a lieu qui sera utilisé automatiquement dans ce formulaire pour faire la conversion
        private System.ComponentModel.IContainer components = null;
        #region Propriétés en public

        /// <summary>
        /// Row type for a per-product refund: quantities sold, already refunded and to refund, with
        /// the unit price.
        /// </summary>
        public class ProduitARembourser
        {
            public int IdProduit { get; set; }
            public int IdStock { get; set; }
            public Int64 ShopifyID { get; set; }
            public string ProduitStock { get; set; }
            public string Description { get; set; }
            public decimal QteVendue { get; set; }
            public decimal Prix { get; set; }
            public decimal QteRembourse { get; set; }
            public decimal TotalRembourse { get; set; }
            public decimal QteARembourser { get; set; }
            /// <summary>
            /// Line total of what is still to be refunded, rounded to cents away from zero; for
            /// example, 3 × 12.345 = 37.035 becomes 37.04.
            /// </summary>
            public decimal TotalARembourser { get { return Math.Round(QteARembourser * Prix, 2, MidpointRounding.AwayFromZero); } }
            /// <summary>
            /// Convert.ToBoolean on a decimal is true for any non-zero quantity, so a negative
            /// quantity also counts as a refund.
            /// </summary>
            public bool Rembourser { get { return Convert.ToBoolean(QteARembourser); } }

            public ProduitARembourser()
            {

            }
        }
        #endregion
        #region Constructeurs
        /// <summary>
        /// InitializeComponent must run first because ChargerTraduction and Chargement write to the
        /// controls, and the fields must be set before Chargement, which reads the shop from
        /// transactionEnCours.
        /// </summary>
        public frmRemboursementShopify(Int64 shopify_order_id, Transaction transac, Transaction.Facture fact)
        {
            InitializeComponent();

            transactionEnCours = transac;
            factureEnCours = fact;
            ChargerTraduction();
            Chargement(shopify_order_id);
        }
        #endregion

        #region Méthodes en privé

        /// <summary>
        /// Only replaces the French designer texts when the interface language is English;
        /// otherwise the designer texts stay.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Shopify Refund";
                qitmAnnuler.Title = "Cancel";
                qitmRembourser.Title = "Refund";

                label6.Text = "Refund date";
                label1.Text = "Refund shipping costs";
                label2.Text = "Rate";
                label3.Text = "Amount to refund";

                label5.Text = "Refund the transaction";
                label7.Text = "Amount to refund";
                chkNotify.Text = "Email the customer";



            }
        }

        /// <summary>
        /// Fetches the order and its refund calculation, shows the currency note and any rate, then
        /// either closes when nothing is left to refund or prefills both amount boxes with their
        /// maximums.
        /// </summary>
        private void Chargement(Int64 shopify_order_id)
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(new Control[] { txtFraisExpedition, txtMontant });

            dtpDate.Date = DateTime.Now;
            this.Cursor = Cursors.AppStarting;
            shopifyOrder = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(shopify_order_id, transactionEnCours.BoutiqueDeLaCommandeEnLigne);

            // Falls back to CAD when the order has no presentment currency; the refund handler
            // repeats this same choice so both calculations use one currency.
            string devise = "CAD";
            if (!string.IsNullOrWhiteSpace(shopifyOrder.presentment_currency)) devise = shopifyOrder.presentment_currency;
            calculateRefund = Singleton.GetInstance.GetDatabase.GetShopifyAPI.CalculateRefund(shopifyOrder.id, devise, transactionEnCours.BoutiqueDeLaCommandeEnLigne);

            // The currency note and rate only apply when customers paid in a currency other than
            // the shop's and the order carries a price set to compare.
            if (devise != shopifyOrder.currency && shopifyOrder.current_total_price_set != null)
            {
                if(Langue.IsAnglais())
                    lblCurrency.Text = "Note that the currency is: " + devise;
                else
                    lblCurrency.Text = "Notez que la devise est: " + devise;
                lblCurrency.Visible = true;

                //Calcul du taux de conversion
                decimal amount_local_currency = 0;
                decimal amount_base_currency = 0;
                Recevable recevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(transactionEnCours.IdRecevable);
                Devise devise_local = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(recevable.IdDevise);

                // A rate is only computed when the receivable's currency equals the shop-money
                // currency, so the rate always means presentment units per shop unit.
                if (devise_local.IsoCode.ToUpper() == shopifyOrder.current_total_price_set.shop_money.currency_code.ToUpper())
                {
                    // The first parse uses the current culture; if it throws, the dot is swapped
                    // for a comma so the amount parses under a comma-decimal culture.
                    try
                    {
                        amount_local_currency = Convert.ToDecimal(shopifyOrder.current_total_price_set.presentment_money.amount);
                        amount_base_currency = Convert.ToDecimal(shopifyOrder.current_total_price_set.shop_money.amount);
                    }
                    catch
                    {
                        amount_local_currency = Convert.ToDecimal(shopifyOrder.current_total_price_set.presentment_money.amount.Replace(".", ","));
                        amount_base_currency = Convert.ToDecimal(shopifyOrder.current_total_price_set.shop_money.amount.Replace(".", ","));
                    }

                    decimal rate = 0;
                    // Guards the division: a zero or negative shop total leaves the rate at 0, and
                    // exchangeRate then stays 0.
                    if (amount_base_currency > 0)
                        rate = Math.Round(amount_local_currency / amount_base_currency, 6, MidpointRounding.AwayFromZero);

                    // For example, 137.50 presented against 100.00 in shop money gives 1.375000,
                    // shown as "(1 <shop currency> = 1.375000 <presentment currency>)".
                    if (rate != 0)
                    {
                        lblCurrency.Text += " (1 " + shopifyOrder.currency + " = " + rate.ToString("N6") + " " + devise + ")";
                        this.exchangeRate = rate;
                    }
                }
            }

            //S'il n'y a plus rien à rembourser sur la commande on ferme l'interface
            if (calculateRefund.transactions.Length == 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "It is no longer possible to make a refund on this transaction because it has already been refunded in full";
                else
                    msg = "Il n'est plus possible d'effectuer un remboursement sur cette transaction car elle a déjà été remboursée en entier";
                MessageBox.Show(msg, "Attention");
                this.Close();
            }
            else
            {
                // Orders without a shipping address get no shipping refund: the shipping box is
                // disabled and its available label stays empty.
                if (shopifyOrder.shipping_address != null)
                {
                    lblTarifExpedition.Text = shopifyOrder.shipping_lines[0].title + " (" + shopifyOrder.shipping_lines[0].price + " $)";
                    lblMtnDisponibleFraisExp.Text = (Langue.IsAnglais() ? "Available for refund : " : "Disponible pour remboursement : ") + calculateRefund.shipping.maximum_refundable + " $";
                }
                else
                {
                    lblTarifExpedition.Text = Langue.IsAnglais() ? "Not Applicable" : "Non applicable";
                    txtFraisExpedition.Enabled = false;
                }

                // Only the gateway code "shopify_payments" is renamed for display; any other
                // gateway name is shown as received.
                string paymentGateway = shopifyOrder.gateway;
                if (paymentGateway == "shopify_payments")
                    paymentGateway = "Shopify Payments";

                lblPaymentGateway.Text = paymentGateway;
                if (shopifyOrder.payment_details != null && !string.IsNullOrWhiteSpace(shopifyOrder.payment_details.credit_card_number))
                    lblPaymentGateway.Text += " (" + shopifyOrder.payment_details.credit_card_number + ")";
                // The transaction's refundable maximum appears to include shipping, so the
                // shipping maximum is subtracted; for example, 115.00 − 15.00 shows 100.00
                // available.
                lblMtnDisponible.Text = (Langue.IsAnglais() ? "Available for refund : " : "Disponible pour remboursement : ") + (calculateRefund.transactions[0].maximum_refundable.champDecimal() - calculateRefund.shipping.maximum_refundable.champDecimal()).ToString("C");

                // Both boxes start at their maximums, so confirming without edits refunds
                // everything still refundable.
                txtFraisExpedition.Text = calculateRefund.shipping.maximum_refundable.champDecimal().ToString("C");
                txtMontant.Text = (calculateRefund.transactions[0].maximum_refundable.champDecimal() - calculateRefund.shipping.maximum_refundable.champDecimal()).ToString("C");

                this.Cursor = Cursors.Default;
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs when focus leaves the shipping box; untouched text is left as loaded, while edited
        /// text is floored at 0, capped at the shipping maximum and reformatted as currency.
        /// </summary>
        private void txtFraisExpedition_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFraisExpedition.Modified) return; //Si la valeur n'est pas modifiée on ne fait rien
            decimal fraisExpedition = txtFraisExpedition.Text.Trim().champDecimal();
            if (fraisExpedition < 0) fraisExpedition = 0;

            //Si on depasse le maximum disponible pour rembourser on met à la valeur maximum
            if (fraisExpedition > calculateRefund.shipping.maximum_refundable.champDecimal())
                fraisExpedition = calculateRefund.shipping.maximum_refundable.champDecimal();

            txtFraisExpedition.Text = fraisExpedition.ToString("C");
        }

        /// <summary>
        /// Same clamping for the transaction amount: entering 120 with 115.00 refundable and 15.00
        /// of shipping gives 100.00.
        /// </summary>
        private void txtMontant_Validating(object sender, CancelEventArgs e)
        {
            if (!txtMontant.Modified) return; //Si la valeur n'est pas modifiée on ne fait rien
            decimal valeur = txtMontant.Text.Trim().champDecimal();
            if (valeur < 0) valeur = 0;

            //On ne peut pas dépassé le maximum retournable -- La valeur du maximum refundable pour les frais d'expedition ne
            //semble pas etre incluse dans le maximum retournable
            if (valeur > (calculateRefund.transactions[0].maximum_refundable.champDecimal() - calculateRefund.shipping.maximum_refundable.champDecimal()))
                valeur = (calculateRefund.transactions[0].maximum_refundable.champDecimal() - calculateRefund.shipping.maximum_refundable.champDecimal());

            txtMontant.Text = valeur.ToString("C");
        }

        /// <summary>
        /// Sends the refund to Shopify and, on success, mirrors it locally; nothing is written
        /// locally when the user declines or when Shopify refuses.
        /// </summary>
        private void qitmRembourser_MenuItemActivated(object sender, QMenuEventArgs e)
        {

            //Le but du remboursement est de créer une transaction côté shopify pour faire un remboursement vers la carte de crédit du client.
            decimal fraisExpedition = txtFraisExpedition.Text.Trim().champDecimal();
            decimal montant = txtMontant.Text.Trim().champDecimal();

            // Both amounts zero or negative means there is nothing to refund, so the dialog stays
            // open with focus on the amount box.
            if (fraisExpedition <= 0 && montant <= 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Please enter an amount to be refunded";
                else
                    msg = "Veuillez saisir un montant à rembourser";
                MessageBox.Show(msg, "Attention");
                txtMontant.Focus();
            }
            else
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Do you wish to reimburse the customer for " + (fraisExpedition + montant).ToString("C") + "? Be careful, this action is irreversible.";
                else
                    msg = "Désirez-vous effectuer un remboursement de " + (fraisExpedition + montant).ToString("C") + " au client ? Attention, cette action est irréversible.";
                
                // Answering No returns before any call to Shopify, so nothing is refunded and
                // nothing is recorded.
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                this.Cursor = Cursors.AppStarting;

                // Same currency fallback as in Chargement, so the refund is sent in the currency
                // used to calculate it.
                string devise = "CAD";
                if (!string.IsNullOrWhiteSpace(shopifyOrder.presentment_currency)) devise = shopifyOrder.presentment_currency;

                #region REMBOURSEMENT SHOPIFY
                // The refund is tied to calculateRefund.transactions[0], the transaction the
                // maximums were read from; on failure only the error dialog appears and the form
                // stays open.
                if (!Singleton.GetInstance.GetDatabase.GetShopifyAPI.Refund(fraisExpedition, montant, chkNotify.Checked, shopifyOrder.id, devise, calculateRefund.transactions[0], transactionEnCours.BoutiqueDeLaCommandeEnLigne))
                {
                    this.Cursor = Cursors.Default;
                    frmMsgErreurNonGerer frm = new frmMsgErreurNonGerer(frmMsgErreurNonGerer.TypeDeMsg.refundShopify);
                    frm.ShowDialog(); //Permet de savoir le problème.
                }
                else
                #endregion
                {
                    //Sur la création du refund on doit aussi insérer cote RENSATIX
                    DateTime dateTransaction = DateTime.Now;
                    // A date of 1/1/1 counts as no date chosen, and the current time is used
                    // instead.
                    if (dtpDate.Date.Date != new DateTime(1, 1, 1).Date)
                        dateTransaction = dtpDate.Date;

                    int idFacture = 0;
                    string noFacture = string.Empty;

                    if (factureEnCours != null)
                    {
                        idFacture = factureEnCours.IdFacture;
                        noFacture = factureEnCours.Numero;
                    }

                    // Every statement below goes through cnn.MySqlCommande with the transaction
                    // attached, so the payment, detail, ledger and follow-up rows commit together;
                    // if an exception escapes before Commit, disposing the MySqlTransaction rolls
                    // them back.
                    using (Connexion cnn = new Connexion(true))
                    {
                        cnn.MySqlCommande.Connection.Open();
                        using (MySqlTransaction mysqltransaction = cnn.MySqlCommande.Connection.BeginTransaction())
                        {
                            cnn.MySqlCommande.Transaction = mysqltransaction;

                            //[2020-07-09] Ajout pour regroupement SOLVARIA pour les EC dans le cas où il nous envoit les remboursement des paiements des succursales au moment des remboursements
                            //donc nous devont nous remboursé les clients à partir de SHOPIFY
                            Parametre.Configuration config = new Parametre.Configuration(cnn.MySqlCommande);
                            // Under this grouping configuration, and only when the flag read from
                            // Singleton is false, the latest Shopify REFUND transaction by
                            // creation time is passed to RegroupementApi along with the order's
                            // legacy id.
                            if (config.RegroupementMarchand == Parametre.Configuration.Regroupement.solvaria && !Singleton.GetInstance.GetSiegeSolvariaActif)
                            {
                                ShopifySync.Poco.GraphQL.Order shopifyGraphQLOrder = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetShopifyGraphQLOrder(shopifyOrder.id, transactionEnCours.BoutiqueDeLaCommandeEnLigne, Util.IdClientRensatix);
                                List<ShopifySync.Poco.GraphQL.Transaction> shopifyTransactions = shopifyGraphQLOrder.transactions.ToList().FindAll(t => t.kind == "REFUND").OrderBy(t => t.createdAt).ToList(); //Numeros croissants
                                // An order with no REFUND transaction skips the grouping call
                                // without error.
                                if (shopifyTransactions.Count > 0)
                                {
                                    ShopifySync.Poco.GraphQL.Transaction shopyfyRemboursement = shopifyTransactions.Last(); //Pour avoir la plus haute
                                    RegroupementApi.InsertPaiementEcommerce(shopyfyRemboursement.id, shopifyGraphQLOrder.legacyResourceId);
                                }
                            }

                            Parametre paramWebGlobal = new Parametre(cnn.MySqlCommande, null, null, true);
                            Parametre.ParametreEnLigne paramEnLigne = new Parametre.ParametreEnLigne(cnn.MySqlCommande);
                            Parametre.Comptabilite paramCompta = new Parametre.Comptabilite(cnn.MySqlCommande);

                            // The accounting period is chosen from the original transaction's
                            // date, not from the refund date.
                            Exercice.Periode periode = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(cnn.MySqlCommande, this.transactionEnCours.DateTransaction);

                            //Si la devise de l'entreprise est différente et que la commande à un ajustement on calcule le taux de conversion pour connaitre le montant à addition en devise de l'entreprise pour le remboursment'
                            if (devise.ToUpper() != shopifyOrder.currency.ToUpper() && shopifyOrder.current_total_price_set != null)
                            {
                                ShopifySync.Poco.Order shopifyOrderRefund = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(shopifyOrder.id, transactionEnCours.BoutiqueDeLaCommandeEnLigne);
                                if (shopifyOrderRefund.refunds.Length > 0)
                                {
                                    // Each refunds entry is deserialized from its JSON text, then
                                    // requested again from Shopify with its amounts expressed in
                                    // shop money.
                                    Refund refund = JsonConvert.DeserializeObject<Refund>(shopifyOrderRefund.refunds[shopifyOrderRefund.refunds.Length - 1].ToString());
                                    refund = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetRefundInShopMoney(shopifyOrder.id, refund.id, transactionEnCours.BoutiqueDeLaCommandeEnLigne);
                                    if (refund != null)
                                    {
                                        decimal montantTotal = montant + fraisExpedition;
                                        decimal montantRefund = 0;

                                        //Faire le total
                                        if (refund.transactions != null)
                                        {
                                            // Only transactions in the shop currency are summed,
                                            // so montantRefund is the refund's total in shop
                                            // money; the catch uses the same comma fallback as at
                                            // load.
                                            foreach (Refund.Transaction transaction in refund.transactions)
                                            {
                                                if (!string.IsNullOrWhiteSpace(transaction.amount) && transaction.currency.ToUpper() == shopifyOrder.currency.ToUpper())
                                                {
                                                    try
                                                    {
                                                        montantRefund += Convert.ToDecimal(transaction.amount);
                                                    }
                                                    catch
                                                    {
                                                        montantRefund += Convert.ToDecimal(transaction.amount.Replace(".", ","));
                                                    }
                                                }
                                            }
                                        }
                                        //COMPARER LA DEVISE DE LA TRANSACTION AVEC CELLE DE L'ENTREPRISE. Si c'est différente on divise avec le taux soustrait localement.

                                        Recevable recevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(transactionEnCours.IdRecevable);
                                        Devise devise_local = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(recevable.IdDevise);

                                        // Conversion happens only when the receivable is kept in
                                        // the shop currency; otherwise the amounts are recorded as
                                        // entered.
                                        if (devise_local.IsoCode.ToUpper() == shopifyOrder.current_total_price_set.shop_money.currency_code.ToUpper())
                                        {
                                            if (montantRefund > 0)
                                            {
                                                // For example, 100.00 + 10.00 entered against an
                                                // 80.00 shop-money refund gives a rate of 1.375000,
                                                // so the amounts become 72.73 and 7.27, adding back
                                                // to 80.00.
                                                decimal rate = Math.Round(montantTotal / montantRefund, 6, MidpointRounding.AwayFromZero);

                                                if (rate != 0)
                                                {
                                                    fraisExpedition = Math.Round(fraisExpedition / rate, 2, MidpointRounding.AwayFromZero);
                                                    montant = Math.Round(montant / rate, 2, MidpointRounding.AwayFromZero);
                                                }
                                            }
                                            else if (exchangeRate != 0)
                                            {
                                                // When no shop-currency refund transaction was
                                                // summed, the rate found at load time is used
                                                // instead. That rate stays 0 when it could not be
                                                // computed, and the amounts are then left as
                                                // entered.
                                                fraisExpedition = Math.Round(fraisExpedition / (exchangeRate), 2, MidpointRounding.AwayFromZero);
                                                montant = Math.Round(montant / (exchangeRate), 2, MidpointRounding.AwayFromZero);
                                            }
                                        }
                                    }
                                }
                            }

                            //Insertion du paiement
                            Transaction.Paiement paiement = new Transaction.Paiement(0, 0, this.transactionEnCours.IdClient, this.transactionEnCours.IdRecevable, this.transactionEnCours.IdTransaction, idFacture,
                                Singleton.GetInstance.Parametre.GetParamEnLigne.IdModePaiement, Auth.IdSuccursale, false, dateTransaction, (Math.Abs((montant + fraisExpedition)) * -1), null, 0, null, 0, Auth.Usager.Id,
                                Transaction.Paiement.Type.remboursement, periode.IdPeriode, string.Empty, null, (paramCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat ? true : false), (paramCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat ? true : false), 0);

                            paiement.ShopifyPayment = true; //saisie manuelle - Sur un paiement d'ecommerce.
                            // The impact flags passed above are true only when the accounting
                            // setting is immediate; the detail row below reads paiement.IdPaiement
                            // after this insert.
                            paiement.InsertAvecMySqlTransaction(cnn.MySqlCommande);

                            // A client registration is looked up only when an invoice exists; with
                            // idFacture 0 it stays null.
                            int? idinscriptionclient = null;
                            if (idFacture > 0)
                            {
                                InscriptionClient inscriptionClient = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(cnn.MySqlCommande, idFacture);
                                if (inscriptionClient != null) idinscriptionclient = inscriptionClient.IdInscriptionClient;
                            }

                            // The detail carries the same negative amount as the payment; for
                            // example, 72.73 + 7.27 is stored as −80.00.
                            Transaction.Paiement.Detail paiementDetail = new Transaction.Paiement.Detail(0, paiement.IdPaiement, this.transactionEnCours.IdTransaction, idFacture, idinscriptionclient, (Math.Abs((montant + fraisExpedition)) * -1), null);
                            paiementDetail.Insert(cnn.MySqlCommande);

                            //Inscription des modifications au GL en immédiat et REGROUPEMENT APIs
                            if ((transactionEnCours.BoutiqueDeLaCommandeEnLigne == Boutique.ShopifyBoutique1
                                && paramWebGlobal.EnLigne == Parametre.VentesEnLigne.parLeRegroupement)
                                || (transactionEnCours.BoutiqueDeLaCommandeEnLigne == Boutique.ShopifyBoutique2
                                && paramEnLigne.TypeSyncBoutique2 == Parametre.VentesEnLigne.parLeRegroupement))
                            {
                                //GLs ECOM pour Regroupement
                                MethodesComptabilite.GenererInscriptionPaiementClientPourEcommRegroupement(cnn.MySqlCommande, paiement, null);
                            }
                            else
                            {
                                // Used for any shop whose sync mode is not grouping, including
                                // every shop other than the two named ones.
                                MethodesComptabilite.GenererInscriptionPaiementClient(cnn.MySqlCommande, paiement, null);
                            }

                            //Enregistrement de communication avec le client sur le remboursement
                            SuiviTransaction.Entete communication = null;

                            // Without an invoice number the follow-up header is built without one;
                            // Facture is set to the empty string either way just below.
                            if (string.IsNullOrWhiteSpace(noFacture))
                                communication = new SuiviTransaction.Entete(cnn.MySqlCommande, DateTime.Now, this.transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.paiementEffectue, Auth.IdSuccursale);
                            else
                                communication = new SuiviTransaction.Entete(cnn.MySqlCommande, DateTime.Now, this.transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.paiementEffectue, Auth.IdSuccursale, noFacture);
                            communication.Facture = noFacture;
                            // Logs the payment's signed amount, so the follow-up shows the refund
                            // as negative.
                            communication.Paiement = paiement.Montant;
                            communication.Insert2(cnn.MySqlCommande);

                            // Commit comes last, after every local write, so a failure anywhere
                            // above leaves no partial refund in the local database.
                            mysqltransaction.Commit();
                        }
                        cnn.MySqlCommande.Connection.Close();
                    }

                    // Reached only after Commit; at that point the Shopify refund has already gone
                    // through.
                    string msgSucces;
                    if (Langue.IsAnglais())
                        msgSucces = "Refund successfully completed";
                    else
                        msgSucces = "Remboursement effectué avec succès";
                    MessageBox.Show(msgSucces, "Attention");

                    this.Cursor = Cursors.Default;
                    this.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Releases the components container that holds the tool items, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form and wires the menu items and the two Validating handlers; chkNotify
        /// starts checked and lblCurrency starts hidden until Chargement shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemboursementShopify));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRembourser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTarifExpedition = new System.Windows.Forms.Label();
            this.txtFraisExpedition = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblMtnDisponibleFraisExp = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblPaymentGateway = new System.Windows.Forms.Label();
            this.lblMtnDisponible = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMontant = new System.Windows.Forms.TextBox();
            this.chkNotify = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dtpDate = new ControlesRensatix.ChoixDate();
            this.lblCurrency = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(754, 23);
            this.qRibbonCaption1.TabIndex = 5;
            this.qRibbonCaption1.Text = "Remboursement Shopify";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(-1, 23);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = Qios.DevSuite.Components.QToolStripPosition.Right;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(184, 30);
            this.qToolBar2.TabIndex = 11;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 1;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmRembourser});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmRembourser
            // 
            this.qitmRembourser.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRembourser.Icon")));
            this.qitmRembourser.Title = "Rembourser";
            this.qitmRembourser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRembourser_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(42, 111);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 15);
            this.label1.TabIndex = 12;
            this.label1.Text = "Rembourser les frais d\'expédition";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(54, 145);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 15);
            this.label2.TabIndex = 13;
            this.label2.Text = "Tarif";
            // 
            // lblTarifExpedition
            // 
            this.lblTarifExpedition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTarifExpedition.Location = new System.Drawing.Point(133, 145);
            this.lblTarifExpedition.Name = "lblTarifExpedition";
            this.lblTarifExpedition.Size = new System.Drawing.Size(200, 15);
            this.lblTarifExpedition.TabIndex = 14;
            // 
            // txtFraisExpedition
            // 
            this.txtFraisExpedition.Location = new System.Drawing.Point(136, 173);
            this.txtFraisExpedition.Name = "txtFraisExpedition";
            this.txtFraisExpedition.Size = new System.Drawing.Size(100, 21);
            this.txtFraisExpedition.TabIndex = 15;
            this.txtFraisExpedition.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFraisExpedition.Validating += new System.ComponentModel.CancelEventHandler(this.txtFraisExpedition_Validating);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(54, 168);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 33);
            this.label3.TabIndex = 16;
            this.label3.Text = "Montant à rembourser";
            // 
            // lblMtnDisponibleFraisExp
            // 
            this.lblMtnDisponibleFraisExp.AutoSize = true;
            this.lblMtnDisponibleFraisExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMtnDisponibleFraisExp.Location = new System.Drawing.Point(133, 197);
            this.lblMtnDisponibleFraisExp.Name = "lblMtnDisponibleFraisExp";
            this.lblMtnDisponibleFraisExp.Size = new System.Drawing.Size(0, 13);
            this.lblMtnDisponibleFraisExp.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(381, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(2, 150);
            this.label4.TabIndex = 18;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(418, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(177, 15);
            this.label5.TabIndex = 19;
            this.label5.Text = "Rembourser la transaction";
            // 
            // lblPaymentGateway
            // 
            this.lblPaymentGateway.AutoSize = true;
            this.lblPaymentGateway.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaymentGateway.Location = new System.Drawing.Point(433, 145);
            this.lblPaymentGateway.Name = "lblPaymentGateway";
            this.lblPaymentGateway.Size = new System.Drawing.Size(0, 15);
            this.lblPaymentGateway.TabIndex = 20;
            // 
            // lblMtnDisponible
            // 
            this.lblMtnDisponible.AutoSize = true;
            this.lblMtnDisponible.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMtnDisponible.Location = new System.Drawing.Point(513, 197);
            this.lblMtnDisponible.Name = "lblMtnDisponible";
            this.lblMtnDisponible.Size = new System.Drawing.Size(0, 13);
            this.lblMtnDisponible.TabIndex = 23;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(433, 168);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 33);
            this.label7.TabIndex = 22;
            this.label7.Text = "Montant à rembourser";
            // 
            // txtMontant
            // 
            this.txtMontant.Location = new System.Drawing.Point(516, 173);
            this.txtMontant.Name = "txtMontant";
            this.txtMontant.Size = new System.Drawing.Size(100, 21);
            this.txtMontant.TabIndex = 21;
            this.txtMontant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMontant.Validating += new System.ComponentModel.CancelEventHandler(this.txtMontant_Validating);
            // 
            // chkNotify
            // 
            this.chkNotify.AutoSize = true;
            this.chkNotify.Checked = true;
            this.chkNotify.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNotify.Location = new System.Drawing.Point(436, 224);
            this.chkNotify.Name = "chkNotify";
            this.chkNotify.Size = new System.Drawing.Size(179, 19);
            this.chkNotify.TabIndex = 24;
            this.chkNotify.Text = "Envoyer un courriel au client";
            this.chkNotify.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(418, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(141, 15);
            this.label6.TabIndex = 25;
            this.label6.Text = "Date de remboursement";
            // 
            // dtpDate
            // 
            this.dtpDate.CalendrierOuvert = false;
            this.dtpDate.Date = new System.DateTime(2021, 6, 21, 0, 0, 0, 0);
            this.dtpDate.DateSaisie = null;
            this.dtpDate.DateTexte = null;
            this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDate.FormatAfficheDate = null;
            this.dtpDate.Location = new System.Drawing.Point(565, 35);
            this.dtpDate.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(146, 23);
            this.dtpDate.TabIndex = 26;
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrency.Location = new System.Drawing.Point(230, 67);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(191, 15);
            this.lblCurrency.TabIndex = 27;
            this.lblCurrency.Text = "Notez que la devise est: CAD\r\n";
            this.lblCurrency.Visible = false;
            // 
            // frmRemboursementShopify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 282);
            this.ControlBox = false;
            this.Controls.Add(this.lblCurrency);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkNotify);
            this.Controls.Add(this.lblMtnDisponible);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtMontant);
            this.Controls.Add(this.lblPaymentGateway);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblMtnDisponibleFraisExp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtFraisExpedition);
            this.Controls.Add(this.lblTarifExpedition);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRemboursementShopify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remboursement Shopify";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Controls created in InitializeComponent; Chargement and ChargerTraduction later
        /// overwrite their texts.
        /// </summary>
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar2;
        private QToolItem qitmAnnuler;
        private QToolItem qitmRembourser;
        private Label label1;
        private Label label2;
        private Label lblTarifExpedition;
        private TextBox txtFraisExpedition;
        private Label label3;
        private Label lblMtnDisponibleFraisExp;
        private Label label4;
        private Label label5;
        private Label lblPaymentGateway;
        private Label lblMtnDisponible;
        private Label label7;
        private TextBox txtMontant;
        private CheckBox chkNotify;
        private Label label6;
        private ChoixDate dtpDate;
        private Label lblCurrency;
    }

}
