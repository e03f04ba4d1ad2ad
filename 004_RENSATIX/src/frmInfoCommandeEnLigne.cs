/*
 * Shows one Shopify order in a read-only window and offers the actions tied to it. The constructor
 * stores the order and picks which toolbar items to show, based on whether head-office (SolvaRia)
 * mode is active. The Shown handler opens one database connection and fills every label. If the
 * GraphQL order is missing it fetches it, then builds the payments list and the product-detail
 * list and sets the row counts of the two virtual-mode grids. Those grids pull cell values from
 * the lists by row index, so the lists must exist before rows are added. The toolbar handlers open
 * related windows, mark the merchant as notified, or generate supplier entries per order
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CommandeECommerce = RENSATIX.Comptabilite.Client.Regroupement.CommandeECommerce;
using static RENSATIX.Entites.SolvaRia;
using Newtonsoft.Json;
using System.Data.Common;
using static ShopifySync.Poco.Order;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using Fournisseur = RENSATIX.Comptabilite.Client.Regroupement.Fournisseur;
using RENSATIX.Entites;
using RENSATIX.Solvaria_Regroupement;
using RemboursementMarchand = RENSATIX.Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand;
using PaiementEnMagasin = RENSATIX.Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin;

namespace RENSATIX
{
    public partial class frmInfoCommandeEnLigne : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// The order displayed. It is set once by the constructor and read by every handler. Its
        /// ShopifyGraphQLOrder may be filled in by the Shown handler when it arrives empty.
        /// </summary>
        private Entites.CommandeEnLigne commande;
        /// <summary>
        /// Successful transactions other than AUTHORIZATION, plus in-store payments, sorted by
        /// date. It is built only in the Shown handler, and row i of dgvPaiements shows
        /// paiements[i].
        /// </summary>
        private List<ShopifySync.Poco.GraphQL.Transaction> paiements;


        /// <summary>
        /// One row of the products grid. It is either a purchased line item or a note row (a
        /// dimension entered by the customer, or the order note) that only fills the Description
        /// column.
        /// </summary>
        private class Detail
        {
            /// <summary>
            /// produit rows show code, quantity and price. note rows leave those cells empty and
            /// get an italic, indented description.
            /// </summary>
            public enum TypeLigne { produit, note }

            public string CodeProduit { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// Ordered quantity, displayed with "N2", so 3 appears as 3.00 with the culture's
            /// decimal separator.
            /// </summary>
            public int Quantite { get; set; }
            /// <summary>
            /// When this is 0 the row's cells are drawn struck through. Note rows keep the default
            /// 0, which is why dgvProduits_CellFormatting tests the note case first.
            /// </summary>
            public int FulfillableQuantity { get; set; }
            /// <summary>
            /// Kept as the order's text and parsed with the invariant culture only when displayed.
            /// "12.50" therefore reads as 12.50 whatever the machine's decimal separator.
            /// </summary>
            public string Price { get; set; }
            public TypeLigne TypeDeLigne { get; set; }
        }

        /// <summary>
        /// Row source for dgvProduits, indexed like the grid rows. It is only created when the
        /// order has at least one line item.
        /// </summary>
        private List<Detail> details;
        /// <summary>
        /// iFont (italic 8 pt) is for note descriptions and sFont (strikeout 9 pt) is for lines
        /// with nothing left to fulfil. Both are created once and reused on every formatting call.
        /// </summary>
        private Font iFont, sFont;
        public frmInfoCommandeEnLigne(Entites.CommandeEnLigne commande)
        {
            // Must run first, because the lines below change properties of the designer's
            // controls.
            InitializeComponent();

            this.commande = commande;

            iFont = new Font("Microsoft Sans Serif", 8f, FontStyle.Italic);
            sFont = new Font("Microsoft Sans Serif", 9f, FontStyle.Strikeout);
            // Replaces the designer's French texts with English ones when the language is English.
            // It has to come after InitializeComponent, which would otherwise overwrite them.
            ChargerTraduction();


            // In head-office mode the sales-agreement item is hidden and the merchant items stay.
            // Otherwise the three merchant items are hidden, the toolbar shrinks to 280 px, and
            // the order number moves from x 697 to x 296 to sit beside it.
            if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif)
                qitmBonDeVente.Visible = false;
            else
            {
                qitmCourrielMarchand.Visible = false;
                qitmFicheMarchand.Visible = false;
                qitmMarchandNotifie.Visible = false;
                qToolBar2.Width = 280;
                lblNoCommande.Location = new Point(296, 33);
            }
        }

        /// <summary>
        /// Only the English case sets anything; French texts come from the designer. Labels such as
        /// "Taxes", "Total", "Description" and "Date" keep the designer text in both languages.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Online Order";
                qitmQuitter.Title = "Close";
                qitmBonDeVente.Title = "Start the purchase agreement";
                label1.Text = "Subtotal";
                label5.Text = "Delivery fee";
                label6.Text = "Discount";
                ColProduit.HeaderText = "Product / Stock";
                ColQteAchete.HeaderText = "Qty purchased";
                ColPrix.HeaderText = "Price";
                qitmCourrielMarchand.Title = "Send an email to the merchant";
                qitmMarchandNotifie.Title = "Merchant notified";
                qitmMarchandNotifie.ToolTip = "Click on this button if the merchant has been notified";
                qitmFicheMarchand.Title = "Merchant record";
                btnGenererInscription.Text = "Generate entry";
                tabTotaux.Text = "Totals";
                tabPaiements.Text = "Payments";
                label4.Text = "Net payment";
                ColMontantPaiement.HeaderText = "Amount";
            }
        }

        /// <summary>
        /// The parameter commande is the MySQL command, while this.commande is the order. An order
        /// counts as "generated" only when every GraphQL transaction has a supplier invoice. An
        /// order with no transactions keeps the flag true. Callers must make sure
        /// ShopifyGraphQLOrder is not null.
        /// </summary>
        private void ChargerInscriptionFournisseur(MySqlConnector.MySqlCommand commande) {


            bool tousInscriptionFactureExist = true;

            // Checks all GraphQL transactions, not only the filtered paiements list, and stops at
            // the first one without a supplier invoice.
            foreach (ShopifySync.Poco.GraphQL.Transaction p in this.commande.ShopifyGraphQLOrder.transactions)
            {
                RemboursementMarchand rm = new RemboursementMarchand(p.id, this.commande.ShopifyOrder.id);
                if (!rm.FactureFournisseurExist(commande))
                {
                    tousInscriptionFactureExist = false;
                    break;
                }
            }

            if(tousInscriptionFactureExist)
            {
                lblInscriptionFournisseur.Text = Langue.IsAnglais() ? "Supplier entry generated" : "Inscription fournisseur générée";
                // The underline, HotTrack colour and hand cursor make the label look like a link;
                // lblInscriptionFournisseur_Click opens the invoices.
                lblInscriptionFournisseur.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Underline);
                lblInscriptionFournisseur.ForeColor = SystemColors.HotTrack;
                lblInscriptionFournisseur.Cursor = Cursors.Hand;
                lblInscriptionFournisseur.Visible = true;
                btnGenererInscription.Visible = false;

            }
            else
            {
                lblInscriptionFournisseur.Text = Langue.IsAnglais() ? "No supplier entry generated for this order" : "Aucune inscription fournisseur générée pour cette commande";
                // Font, colour and cursor are set in both branches because the method runs again
                // after generation and may switch the label either way.
                lblInscriptionFournisseur.Font = new Font("Microsoft Sans Serif", 9f);
                lblInscriptionFournisseur.ForeColor = Color.Red;
                lblInscriptionFournisseur.Cursor = Cursors.Default;
                lblInscriptionFournisseur.Visible = true;
                btnGenererInscription.Visible = true;

            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Closes this window only; nothing is saved.
            Close();
        }

        /// <summary>
        /// All loading happens here, after the form is visible. Refresh paints the form first so it
        /// is not left blank during the database and Shopify calls.
        /// </summary>
        private void frmInfoCommandeEnLigne_Shown(object sender, EventArgs e)
        {
            Refresh();

            // One connection serves the whole load and is passed to Parametre and the database
            // helpers. It is closed at the end, and the using block disposes the Connexion.
            using (Connexion cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();

                Parametre param = new Parametre(cnn.MySqlCommande);

                // A positive IdTransaction means a sales agreement already exists, so the item is
                // relabelled to "consult". qitmBonDeVente_MenuItemActivated applies the same test
                // to open that agreement.
                if (commande.IdTransaction > 0)
                    qitmBonDeVente.Title = Langue.IsAnglais() ? "Consult the Purchase Agreement" : "Consulter le bon de vente";

                lblNoCommande.Text = (Langue.IsAnglais() ? "Shopify Order " : "Commande Shopify ") + "# " + commande.Numero;
                lblDateCommande.Text = (Langue.IsAnglais() ? "Order Date : " : "Date de la commande : ") + commande.Date.ToShortDateString();
                // Amounts come from the REST order's text fields through Methodes.champDecimal and
                // are formatted as currency with the current culture.
                lblSousTotal.Text = Methodes.champDecimal(commande.ShopifyOrder.current_subtotal_price).ToString("C");
                lblEscompte.Text  = Methodes.champDecimal(commande.ShopifyOrder.current_total_discounts).ToString("C");
                lblTaxes.Text     = Methodes.champDecimal(commande.ShopifyOrder.current_total_tax).ToString("C");
                lblTotal.Text     = Methodes.champDecimal(commande.ShopifyOrder.current_total_price).ToString("C");
                lblClient.Text          = commande.Client;
                lblAdresseClient.Text   = commande.Adresse;
                lblCourriel.Text        = commande.Courriel;
                lblTelephone.Text       = commande.Telephone;


                // Fetches the GraphQL order on demand and stores it back on the order so later
                // handlers reuse it. If it is still null, payments, fraud risk, branch filtering,
                // the order note and supplier entries are all skipped.
                if (commande.ShopifyGraphQLOrder == null)
                {
                    commande.ShopifyGraphQLOrder = Entites.Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetShopifyGraphQLOrder(commande.ShopifyOrder.id, 
                                                                                                                                  commande.BoutiqueDeLaCommandeEnLigne, 
                                                                                                                                  Util.IdClientRensatix);
                }

                if (commande.ShopifyGraphQLOrder != null)
                {

                    // Keeps SUCCESS transactions and then drops AUTHORIZATION. For a successful
                    // authorization followed by a successful capture, only the capture remains, so
                    // the same money is not counted twice.
                    paiements = commande.ShopifyGraphQLOrder.transactions.ToList().FindAll(t => t.status == "SUCCESS");
                    paiements.RemoveAll(p => p.kind == "AUTHORIZATION");


                    // liste des paiements en magasin
                    if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif)
                    {
                        // In head-office mode, in-store payments recorded for this order (looked
                        // up by the GraphQL legacy id) become Transaction objects. The grid and
                        // the net total can then treat them like Shopify payments.
                        List<PaiementEnMagasin> lstPaiementsEnMagasin = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstRegroupementPaiementEnMagasinParCommande(cnn.MySqlCommande, commande.ShopifyGraphQLOrder.legacyResourceId);
                        foreach (PaiementEnMagasin p in lstPaiementsEnMagasin)
                        {
                            // paiement en magasin
                            ShopifySync.Poco.GraphQL.Transaction t = new ShopifySync.Poco.GraphQL.Transaction();
                            // A missing date becomes DateTime's default (year 1), which sorts
                            // before every real payment.
                            t.createdAt = p.Date ?? new DateTime();
                            t.amountSet = new ShopifySync.Poco.GraphQL.Amountset();
                            t.amountSet.presentmentMoney = new ShopifySync.Poco.GraphQL.Presentmentmoney2();
                            // The decimal's text has its comma replaced by a dot so the
                            // invariant-culture parse in dgvPaiements_CellValueNeeded reads it.
                            // For example, 12,50 under a French culture becomes "12.50".
                            t.amountSet.presentmentMoney.amount = p.Montant.GetValueOrDefault().ToString().Replace(',', '.');
                            // The kind is only a display label and is never "REFUND", so in-store
                            // amounts always add to the net payment.
                            t.kind = Langue.IsAnglais() ? "IN-STORE" : "EN MAGASIN";

                            paiements.Add(t);
                        }
                    }


                    // trier les paiements en ordre de date
                    paiements = paiements.OrderBy(p => p.createdAt).ToList();


                    // In virtual mode, adding N empty rows makes the grid ask for each value
                    // through dgvPaiements_CellValueNeeded. ClearSelection stops the first row
                    // from appearing selected.
                    if (paiements.Count > 0)
                    {
                        dgvPaiements.Rows.Add(paiements.Count);
                        dgvPaiements.ClearSelection();
                    }


                    // calcul du paiement net
                    lblPaiementNet.Text = paiements.Sum(p => p.kind == "REFUND" ? Methodes.champDecimal(p.amountSet.presentmentMoney.amount) * -1 :
                                                                                  Methodes.champDecimal(p.amountSet.presentmentMoney.amount)).ToString("C");

                    // pour ne pas afficher les commandes des autres succursales
                    if (Entites.Singleton.GetInstance.GetSynchroShopifyCentraliserBureauChef && commande.ShopifyGraphQLOrder.fulfillmentOrders.nodes.Length > 0)
                    {
                        // When Shopify sync is centralised at head office, the sales-agreement
                        // item is hidden if the first fulfillment order's location matches no
                        // branch's IdShopifyLocation. Only nodes[0] is checked, and its
                        // legacyResourceId is converted to Int64 for the comparison.
                        if (Entites.Singleton.GetInstance.LstSuccursales.Exists(s => s.IdShopifyLocation == Convert.ToInt64(commande.ShopifyGraphQLOrder.fulfillmentOrders.nodes[0].assignedLocation.location.legacyResourceId)) == false)
                        {
                            qitmBonDeVente.Visible = false;
                        }
                    }

                    // affichage du niveau de fraude
                    if (commande.ShopifyGraphQLOrder != null && commande.ShopifyGraphQLOrder.risk != null && commande.ShopifyGraphQLOrder.risk.assessments != null)
                    {
                        // HIGH wins over MEDIUM. HIGH keeps the designer's red background and
                        // MEDIUM switches it to gold. With neither level present the label stays
                        // hidden.
                        if (commande.ShopifyGraphQLOrder.risk.assessments.ToList().Exists(a => a.riskLevel == "HIGH"))
                        {
                            lblRiskFraud.Text = Langue.IsAnglais() ? "This order presents a high risk of fraud" : "Cette commande présente un risque élevé de fraude";
                            lblRiskFraud.Visible = true;
                        }
                        else if (commande.ShopifyGraphQLOrder.risk.assessments.ToList().Exists(a => a.riskLevel == "MEDIUM"))
                        {
                            lblRiskFraud.Text = Langue.IsAnglais() ? "This order could be fraudulent" : "Cette commande pourrait être frauduleuse";
                            lblRiskFraud.BackColor = Color.Gold;
                            lblRiskFraud.Visible = true;
                        }

                    }
                }


                // Delivery is assumed when the first shipping line's code starts with "D" or,
                // failing that, whenever the order has a shipping address. Anything else is
                // treated as store pickup.
                bool estLivraison = false;


                    if (commande.ShopifyOrder.shipping_lines != null && commande.ShopifyOrder.shipping_lines.Length > 0 && commande.ShopifyOrder.shipping_lines[0].code.Substring(0, 1) == "D")
                    estLivraison = true;
                    else if( commande.ShopifyOrder.shipping_address != null)                
                    estLivraison = true;


                if (estLivraison)
                {
                    // The second label joins address1, address2, city, then ", ", province code
                    // and ZIP, with single spaces between the parts.
                    lblMethodeExpedition.Text = Langue.IsAnglais() ? "Delivery" : "Livraison";
                    lblMethodeExpedition02.Text = commande.ShopifyOrder.shipping_address.address1 + " " + commande.ShopifyOrder.shipping_address.address2 + " " + commande.ShopifyOrder.shipping_address.city + ", " +
                                                  commande.ShopifyOrder.shipping_address.province_code + " " + commande.ShopifyOrder.shipping_address.zip;
                }
                else
                {

                    // In buying-group mode the branch number is the second dash-separated part of
                    // the shipping code. For example "X-12" gives 12, and the branch with numero
                    // 12 is shown. If parsing fails or no branch matches, the second label stays
                    // empty.
                    if (param.EnLigne == Parametre.VentesEnLigne.parLeRegroupement)
                    {
                        Succursale succFound = null;
                        int noSucc;
                        if (commande.ShopifyOrder.shipping_lines != null && commande.ShopifyOrder.shipping_lines.Length > 0 && commande.ShopifyOrder.shipping_lines[0].code != null)
                        {
                            string[] partiesCode = commande.ShopifyOrder.shipping_lines[0].code.Split('-');
                            if (partiesCode.Length > 1 && int.TryParse(partiesCode[1], out noSucc))
                                succFound = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == noSucc);
                        }

                        lblMethodeExpedition.Text = Langue.IsAnglais() ? "Pickup in Store" : "Cueillette en magasin";
                        if (succFound != null)
                            lblMethodeExpedition02.Text = (Langue.IsAnglais() ? "Branch : " : "Succursale : ") + Methodes.ToLowerFirstLetterCapitalize(succFound.nom);
                    }

                    else if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif)
                    {
                        lblMethodeExpedition.Text = Langue.IsAnglais() ? "Pickup in Store" : "Cueillette en magasin";
                        // In head-office mode the branch shown is the order's VilleMarchand, with
                        // its case adjusted by ToLowerFirstLetterCapitalize.
                        lblMethodeExpedition02.Text = (Langue.IsAnglais() ? "Branch : " : "Succursale : ") + Methodes.ToLowerFirstLetterCapitalize(commande.VilleMarchand);
                    }
                    else
                    {
                        // Otherwise the first shipping line's title is shown as is. Without
                        // shipping lines only "pickup" is displayed.
                        if (commande.ShopifyOrder.shipping_lines != null && commande.ShopifyOrder.shipping_lines.Length > 0)
                        {
                            lblMethodeExpedition.Text = Langue.IsAnglais() ? "Pickup in Store" : "Cueillette en magasin";
                            lblMethodeExpedition02.Text = commande.ShopifyOrder.shipping_lines[0].title;
                        }
                        else
                            lblMethodeExpedition.Text = Langue.IsAnglais() ? "Pickup in Store" : "Cueillette en magasin";

                    }
                }

                // The delivery fee comes from the first shipping line only and stays empty when
                // there is none.
                if (commande.ShopifyOrder.shipping_lines != null && commande.ShopifyOrder.shipping_lines.Length > 0)
                    lblFraisLivraison.Text = Methodes.champDecimal(commande.ShopifyOrder.shipping_lines[0].price).ToString("C");

                // details is built only when the order has line items, and rows are added only in
                // that case.
                if (commande.ShopifyOrder.line_items.Length > 0)
                {
                    details = new List<Detail>();

                    foreach (Line_Items li in commande.ShopifyOrder.line_items)
                    {

                        // Each line item becomes a produit row. Its note rows, if any, follow it
                        // directly, so notes appear under the product they belong to.
                        Detail d = new Detail();
                        d.CodeProduit = li.sku;
                        d.Description = li.name;
                        d.Quantite = li.quantity;
                        d.FulfillableQuantity = li.fulfillable_quantity;
                        d.Price = li.price;
                        d.TypeDeLigne = Detail.TypeLigne.produit;
                        details.Add(d);


                        // The property is found by its ToString text containing
                        // "_dimensions_pieces", and that same text is then parsed as JSON.
                        if (li.properties.Length > 0)
                        {
                            var champDimensions = li.properties.ToList().Find(p=> p.ToString().Contains("_dimensions_pieces"));

                            if (champDimensions != null)
                            {
                                try
                                {
                                    // Expects an object with a "value" list. Each string becomes
                                    // one note row, so a value of ["24x36","12x12"] adds two rows
                                    // under the product.
                                    NoteProduitVenduEnLigne noteDimensions = JsonConvert.DeserializeObject<NoteProduitVenduEnLigne>(champDimensions.ToString());

                                    if (noteDimensions != null && noteDimensions.value != null)
                                    {
                                        foreach (string dimension in noteDimensions.value)
                                        {
                                            Detail detailNote = new Detail();
                                            detailNote.Description = (Langue.IsAnglais() ? "Dimension entered by customer : " : "Dimension saisie par le client : ") + dimension;
                                            detailNote.TypeDeLigne = Detail.TypeLigne.note;
                                            details.Add(detailNote);
                                        }
                                    }
                                }
                                catch (Newtonsoft.Json.JsonSerializationException)
                                {
                                    // When the text does not match that shape, the whole raw
                                    // property text is shown as a single note row instead. Only
                                    // JsonSerializationException is caught here.
                                    Detail detailNote = new Detail();
                                    detailNote.Description = (Langue.IsAnglais() ? "Dimension entered by customer : " : "Dimension saisie par le client : ") + champDimensions.ToString();
                                    detailNote.TypeDeLigne = Detail.TypeLigne.note;
                                    details.Add(detailNote);
                                }
                            }
                        }
                    }


                    // The order-level note is appended after all products and their dimension
                    // notes, so it is always the last grid row.
                    if (commande.ShopifyGraphQLOrder != null && !String.IsNullOrWhiteSpace(commande.ShopifyGraphQLOrder.note))
                    {
                        Detail d = new Detail();
                        d.Description = commande.ShopifyGraphQLOrder.note;
                        d.TypeDeLigne = Detail.TypeLigne.note;
                        details.Add(d);
                    }

                    // Sets the row count only after every note is added, so the count matches
                    // details exactly.
                    dgvProduits.Rows.Add(details.Count);
                    dgvProduits.ClearSelection();
                }

                // In head-office mode the e-commerce record is read with the same connection. The
                // notified item is hidden if the merchant was already notified, and the
                // supplier-entry status is shown only when a GraphQL order is available.
                if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif)
                {
                    CommandeECommerce cec = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetCommandeECommerce(cnn.MySqlCommande, commande.ShopifyOrder.id);
                    if (cec != null)
                    {
                        if (cec.MarchandNotifie)
                            qitmMarchandNotifie.Visible = false;

                        if (commande.ShopifyGraphQLOrder != null)
                            ChargerInscriptionFournisseur(cnn.MySqlCommande);
                    }
                }

                // Closed before the using block ends; the Connexion is disposed afterwards.
                cnn.MySqlCommande.Connection.Close();
            }
        }
        /// <summary>
        /// Supplies product-grid cells on demand. The bounds check limits reads to indexes that
        /// exist in details. Note rows only give a value for ColDescription.
        /// </summary>
        private void dgvProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < details.Count)
            {
                Detail detailProduit = details[e.RowIndex];

                // Switches on the column Name rather than the index, so the columns can be
                // reordered in the designer.
                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduit":

                        if (detailProduit.TypeDeLigne == Detail.TypeLigne.produit)
                            e.Value = detailProduit.CodeProduit;

                        break;

                    case "ColDescription":
                        e.Value = detailProduit.Description;
                        break;

                    case "ColQteAchete":
                        if (detailProduit.TypeDeLigne == Detail.TypeLigne.produit)
                            e.Value = detailProduit.Quantite.ToString("N2");
                        break;

                    case "ColPrix":
                        if (detailProduit.TypeDeLigne == Detail.TypeLigne.produit)
                            e.Value = Convert.ToDecimal(detailProduit.Price, CultureInfo.InvariantCulture).ToString("C");
                        break;

                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// If a sales agreement exists it is opened for consultation. Otherwise the settings are
        /// validated and a new agreement is opened from the order. In both cases this window closes
        /// after the agreement window returns.
        /// </summary>
        private void qitmBonDeVente_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmTransaction2 frmTrans;

            if (commande.IdTransaction > 0)
                frmTrans = new frmTransaction2(commande.IdTransaction); // aller consulter la transaction
            else
            {
                // These settings objects are created without the Shown handler's connection and
                // are read independently here.
                Parametre param = new Parametre();
                Parametre.Comptabilite paramCompta = new Parametre.Comptabilite();
                Parametre.ParametreEnLigne paramEnLigne = new Parametre.ParametreEnLigne();

                // Aller chercher la période courante
                Comptabilite.Exercice.Periode periodeComptable = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(commande.Date);

                // Collects configuration problems so every message is shown before deciding
                // whether to send the user to the settings.
                bool erreurParam = false;

                // An IdModePaiement of 0 means no default online-sales payment method is set.
                if (paramEnLigne.IdModePaiement == 0)
                {
                    MessageBox.Show(Langue.IsAnglais() ?
                                    "You must save a default payment method for online sales (System settings, \"Online sales\" tab)" :
                                    "Vous devez enregistrer un mode de paiement par défaut pour les ventes en ligne (Paramètres système, onglet « Ventes en ligne »)",
                                    "Attention");
                    erreurParam = true;
                }

                // Only the buying-group mode needs a receivable-from-group ledger account.
                if (param.EnLigne == Parametre.VentesEnLigne.parLeRegroupement && paramEnLigne.IdCompteGLARecevoir.HasValue == false)
                {
                    MessageBox.Show(Langue.IsAnglais() ?
                                    "You must save a default “receivable from buying group” general ledger account for online sales (System Settings, “Online Sales” tab)" :
                                    "Vous devez enregistrer un compte de grand livre « à recevoir du regroupement » par défaut pour les ventes en ligne (Paramètres système, onglet « Ventes en ligne »)",
                                    "Attention");
                    erreurParam = true;
                }

                // pour vérifier si le mode de paiement a un compte grand livre
                Comptabilite.ModePaiement MPV = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(paramEnLigne.IdModePaiement);

                Comptabilite.Recevable.ModePaiement MPR = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetModePaiementParIdMPEtIdRec(paramEnLigne.IdModePaiement, paramCompta.IdRecevableDefaut);

                // Only in merchant mode: the payment method exists but has no ledger link in the
                // default receivable.
                if (MPV != null && MPR == null && param.EnLigne == Parametre.VentesEnLigne.parLeMarchand)
                {
                    var message = Langue.IsAnglais() ? "Unfortunately the configurations related to the payment method are incomplete. You must link a general ledger account to the payment method " + MPV.Nom + ". To do this, head to the system settings, “Accounting” tab, “Receivable” tab, “Payment method” tab." : "Malheureusement les configurations liées au mode de paiement sont incomplètes. Vous devez lier un compte de grand livre au mode de paiement " + MPV.Nom + ". Pour ce faire, dirigez-vous vers les paramètres système, onglet « Comptabilité », onglet « Recevable », onglet « Mode de paiement ».";
                    MessageBox.Show(message, "Attention");
                    erreurParam = true;
                }

                // A missing accounting period stops immediately, before any settings problem is
                // handled, and does not open the settings.
                if (periodeComptable == null)
                {
                    MessageBox.Show(Langue.IsAnglais() ? "Unfortunately the current accounting period does not exist and it is impossible to start a new transaction. To generate a new fiscal year, go to the \"Accounting\" tab, \"Fiscal Year & Period\" button." :
                                                         "Malheureusement la période comptable en cours n'existe pas et il est impossible de démarrer une nouvelle transaction. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité », bouton « Exercice financier & Période ».",
                                    "Attention");
                    return;
                }

                // With settings problems, users with the system permission get the settings window
                // on its default tab and others get a message. Either way no agreement is opened
                // and this window stays open.
                if (erreurParam)
                {
                    if (!Auth.Usager.Permissions.Systeme)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "You are not authorized to access system settings. Please communicate with a user who has this access." :
                                                             "Vous n'êtes pas autorisé à accéder aux paramètres système. Svp communiquer avec un usager qui possède cet accès.",
                                        "Attention");
                        return;
                    }

                    frmSysteme2 frmSysteme = new frmSysteme2(frmSysteme2.OngletOuverture.defaut);
                    frmSysteme.ShowDialog();
                    return;
                }

                // A new agreement is built from the order itself rather than from a transaction
                // id.
                frmTrans = new frmTransaction2(commande);
            }

            // Modal, so the order window closes only after the agreement window is dismissed.
            frmTrans.ShowDialog();
            Close();
        }

        /// <summary>
        /// An IdMarchand of zero or less means the order has no merchant.
        /// </summary>
        private void qitmCourrielMarchand_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (commande.IdMarchand <= 0)
                MessageBox.Show(Langue.IsAnglais() ? "This order does not belong to a merchant" : "Cette commande n'est associé à aucun marchand", "Attention");
            else
            {
                Comptabilite.Client marchand = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(commande.IdMarchand);

                // The dialog lets the user choose addresses. Nothing more happens if none are
                // chosen.
                frmCourrielClient frm = new frmCourrielClient(marchand, commande);
                frm.ShowDialog();

                if (frm.CourrielSelectionne == null || frm.CourrielSelectionne.Count <= 0)
                    return;

                string sujetCourriel = (Langue.IsAnglais() ? "Shopify Order " : "Commande Shopify ") + "# " + commande.Numero;
                // Opens the mail client with the chosen addresses and the subject "Commande
                // Shopify # <number>" (or its English form).
                Methodes.OuvrirClientDeMessagerie(frm.CourrielSelectionne, sujetCourriel);

                // The item is visible only while the order is not known to be notified. The record
                // is then re-read to check the stored state before offering to change it.
                if (qitmMarchandNotifie.Visible)
                {
                    CommandeECommerce cec = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetCommandeECommerce(commande.ShopifyOrder.id);
                    if (cec != null)
                    {
                        if (!cec.MarchandNotifie)
                        {
                            if (MessageBox.Show(Langue.IsAnglais() ? "Do you want to change the status of this order to \"Merchant Notified\"?" :
                                                                     "Désirez-vous changer le statut de cette commande à « Marchand notifié »?", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return;

                            // Persists the flag and hides the item so it is not offered again.
                            cec.MarchandNotifie = true;
                            cec.Update();
                            qitmMarchandNotifie.Visible = false;
                        }
                    }
                }


            }
        }

        private void qitmFicheMarchand_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (commande.IdMarchand <= 0)
                MessageBox.Show(Langue.IsAnglais() ? "This order does not belong to a merchant" : "Cette commande n'est associé à aucun marchand", "Attention");
            else
            {
                // The merchant is loaded by id and its client record is opened by Numero. The form
                // takes no further action after saving.
                Comptabilite.frmClient frm = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client,
                                             Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(commande.IdMarchand).Numero,
                                             Comptabilite.frmClient.ActionApresEnregistrement.aucun);
                frm.ShowDialog();
            }
        }

        private void qitmMarchandNotifie_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Asks for confirmation first; "No" leaves everything unchanged.
            if (MessageBox.Show(Langue.IsAnglais() ? "Do you want to change the status of this order to \"Merchant Notified\"?" :
                                                     "Désirez-vous changer le statut de cette commande à « Marchand notifié »?", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            CommandeECommerce cec = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetCommandeECommerce(commande.ShopifyOrder.id);
            // If no e-commerce record exists the flag is not saved and the item stays visible.
            if (cec != null)
            {
                cec.MarchandNotifie = true;
                cec.Update();
                qitmMarchandNotifie.Visible = false;
            }

        }

        /// <summary>
        /// Supplies payment-grid cells, guarded by the same kind of bounds check as the products
        /// grid.
        /// </summary>
        private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < paiements.Count)
            {
                ShopifySync.Poco.GraphQL.Transaction p = paiements[e.RowIndex];
                decimal montant = default(decimal);

                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColDatePaiement":

                        e.Value = p.createdAt.ToShortDateString();

                        break;

                    case "ColMontantPaiement":

                        // The invariant parse also handles in-store amounts, because their commas
                        // were replaced by dots when they were added.
                        montant = Convert.ToDecimal(p.amountSet.presentmentMoney.amount, CultureInfo.InvariantCulture);

                        // Refunds are shown negative, so a "15.00" REFUND appears as -15.00 in
                        // currency format, the same sign used for the net payment.
                        if (p.kind == "REFUND")
                            montant *= -1;

                        e.Value = montant.ToString("C");

                        break;

                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Creates supplier entries for the order's transactions. It needs payable and bank
        /// accounts in the SolvaRia settings, a merchant, a supplier linked to that merchant and
        /// the user's confirmation. It then refreshes the entry status label and button.
        /// </summary>
        private void btnGenererInscription_Click(object sender, EventArgs e)
        {
            // This string is reused as the text of each message box below.
            string critereRecherche = "";

            Solvaria_Regroupement.ParametreSolvaria paramFlo = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetParametre();


            // Both accounts must be set and positive. Otherwise the settings window opens and the
            // method stops without generating anything.
            if (paramFlo.IdCompteAPayer.HasValue == false || paramFlo.IdCompteAPayer.Value <= 0 || paramFlo.IdCompteBancaire.HasValue == false || paramFlo.IdCompteBancaire.Value <= 0)
            {
                critereRecherche = Langue.IsAnglais() ? "You must have set up an account to pay and a bank account to be able to generate a supplier registration" : "Vous devez obligatoirement avoir paramétré un compte à payer et un compte bancaire pour pouvoir générer une inscription fournisseur";
                MessageBox.Show(critereRecherche, "Attention");
                Solvaria_Regroupement.frmPaiementShopifyParametre frmPaiementShopifyParam = new frmPaiementShopifyParametre();
                frmPaiementShopifyParam.ShowDialog();
                return;
            }


            if (commande.IdMarchand <= 0)
            {
                critereRecherche = Langue.IsAnglais() ? "This order does not belong to a merchant" : "Cette commande n'est associé à aucun marchand";
                MessageBox.Show(critereRecherche, "Attention");
                return;
            }

            // The busy cursor is reset to Default on each return path below.
            Cursor = Cursors.AppStarting;

            using (Connexion cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();
                
                Fournisseur marchandFournisseur = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetMarchandFournisseurParIdMarchand(cnn.MySqlCommande, commande.IdMarchand);

                if (marchandFournisseur == null || marchandFournisseur.IdFournisseur <= 0)
                {
                    if (Langue.IsAnglais())
                        critereRecherche = "No supplier is associated with this merchant. You must associate a supplier with the merchant to proceed with the refund. This step is done once per merchant only.";
                    else
                        critereRecherche = "Aucun fournisseur n'est associé à ce marchand. Vous devez obligatoirement associer un fournisseur au marchand pour procéder au remboursement. Cette étape se fait une fois par marchand seulement.";


                    Comptabilite.Client.Regroupement.Succursale succursale = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetRegroupementSuccursaleParMarchand(cnn.MySqlCommande, commande.IdMarchand);

                    // The dialog receives the merchant's branch and the explanation text. An
                    // IdFournisseur of zero or less after it closes means no supplier was chosen,
                    // and the method stops.
                    Solvaria_Regroupement.frmAssocierFournisseurAUnClient frmAssocierFour = new Solvaria_Regroupement.frmAssocierFournisseurAUnClient(succursale, critereRecherche);
                    frmAssocierFour.ShowDialog();

                    if(frmAssocierFour.IdFournisseur <= 0)
                    {
                        Cursor = Cursors.Default;
                        return;
                    }

                    // The chosen supplier is used in memory for this run, paired with the merchant
                    // id.
                    marchandFournisseur = new Fournisseur(commande.IdMarchand, frmAssocierFour.IdFournisseur);
                }



                if (Langue.IsAnglais())
                    critereRecherche = "Do you want to generate a supplier entry for the Shopify order ?";
                else
                    critereRecherche = "Désirez-vous générer une inscription fournisseur pour la commande Shopify ?";

                if (MessageBox.Show(critereRecherche, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    Cursor = Cursors.Default;
                    return;
                }

                // faire une inscription fournisseur pour chaque remboursement
                foreach (ShopifySync.Poco.GraphQL.Transaction so in commande.ShopifyGraphQLOrder.transactions)
                {
                    // Walks all GraphQL transactions, the same set ChargerInscriptionFournisseur
                    // checks. Transactions that already have an invoice are skipped, so running it
                    // again does not create duplicates.
                    RemboursementMarchand rm = new RemboursementMarchand(so.id, commande.ShopifyOrder.id);

                    // skip s'il a déjà été saisi
                    if (rm.FactureFournisseurExist(cnn.MySqlCommande))
                    {

                        continue;
                    }

                    MethodesComptabilite.GenererInscriptionPaiementMarchand(cnn.MySqlCommande, paramFlo, marchandFournisseur.IdFournisseur, commande.ShopifyGraphQLOrder, so);

                }


                // Re-checks with the same connection so the label and button reflect the entries
                // just created.
                ChargerInscriptionFournisseur(cnn.MySqlCommande);

                cnn.MySqlCommande.Connection.Close();
            }


            Cursor = Cursors.Default;

        }


        /// <summary>
        /// Opens, without blocking, one supplier-invoice window for each order transaction whose
        /// merchant-refund record has a positive invoice id.
        /// </summary>
        private void lblInscriptionFournisseur_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;

            using (Connexion cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();

                foreach (ShopifySync.Poco.GraphQL.Transaction so in commande.ShopifyGraphQLOrder.transactions)
                {

                    RemboursementMarchand rm = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetRemboursementMarchandParIdPaiementShopify(cnn.MySqlCommande, so.id);


                    if (rm != null && rm.IdFactureFournisseur.HasValue && rm.IdFactureFournisseur.Value > 0)
                    {
                        Comptabilite.frmFactureFournisseur frmFactFour = new Comptabilite.frmFactureFournisseur(rm.IdFactureFournisseur.Value);
                        frmFactFour.Show();
                    }

                }

                cnn.MySqlCommande.Connection.Close();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Note descriptions get the italic font with 5 px of left padding. Any other cell of a row
        /// with zero fulfillable quantity gets the strikeout font. Because note rows have a
        /// FulfillableQuantity of 0, their empty non-description cells fall into the second branch.
        /// </summary>
        private void dgvProduits_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < details.Count)
            {
                Detail detail = details[e.RowIndex];

                if (detail.TypeDeLigne == Detail.TypeLigne.note && dgvProduits.Columns[e.ColumnIndex].Name == "ColDescription")
                {
                    e.CellStyle.Font = iFont;
                    e.CellStyle.Padding = new Padding(5, 0, 0, 0);
                }
                else if(detail.FulfillableQuantity == 0)
                {
                    e.CellStyle.Font = sFont;
                }
                    
            }
        }

        private void lblRiskFraud_Click(object sender, EventArgs e)
        {
            // The label is only visible when a risk level was found, which requires the GraphQL
            // order, so the dialog receives that order.
            frmInfoCommandeEnLigneRiskFraud frmRiskFraud = new frmInfoCommandeEnLigneRiskFraud(commande.ShopifyGraphQLOrder);
            frmRiskFraud.ShowDialog();
        }
    }
}
