using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Handles the save button for the line in the entry area. It relies on form state set
        /// elsewhere: transactionEnCours and typeEnCours describe the transaction, and
        /// detailEnCours is null for a new line or holds the line being edited. Lists such as
        /// lstDetail, lstEnsembleDetails, lstLocSelectionne and QteReserveParSucc carry the user's
        /// earlier choices. Both sender and e are ignored, so the method can also be called
        /// directly.
        /// </summary>
        private void btnEnregistrerLigneDetail_Click(object sender, EventArgs e)
        {
            // Every foreground database call below goes through helper.MySqlCommande, so they all
            // share this connection and the transaction started on it. The using statement
            // disposes the helper on every exit, including the early returns that have already
            // closed and disposed it themselves.
            using (Connexion helper = new Connexion(true))
            {
                // Every message is built in English or French through Langue.IsAnglais and shown
                // with the title "Attention". This one variable is reused for each of them.
                string _msgTxt;

                // The connection has to be open before BeginTransaction can be called on it.
                // Connexion(true) hands back a command whose connection is not yet open.
                helper.MySqlCommande.Connection.Open();
                // Nothing written through the command becomes permanent until one of the two
                // Commit calls runs, one at the end of the bundle path and one at the end of the
                // line path. Any return before that point leaves the using block with the
                // transaction uncommitted.
                using (MySqlTransaction transaction = helper.MySqlCommande.Connection.BeginTransaction())
                {
                    // Assigning the transaction to the shared command is what makes the later
                    // inserts and updates on helper.MySqlCommande take part in it. Commands
                    // created separately do not get it automatically.
                    helper.MySqlCommande.Transaction = transaction;

                    // verifier si transaction modifier depuis le chargement de l'écran
                    if (VerifierTransactionAJour2(helper.MySqlCommande, true) == false) return;

                    // -- IDENTIFICATION PRODUIT / STOCK -------------
                    RENSATIX.Entites.Produit produit = null;
                    // Filled by reference together with produit and categorie. It stays null when
                    // the entry names no stock, and later steps test it to choose the transport
                    // provision, the reservation handling and the regular price.
                    RENSATIX.Entites.Stock stock = null;
                    // Filled by the same identification call. Most rules below test it for null
                    // before reading it. A free-text line with no category skips the
                    // category-based checks.
                    RENSATIX.Entites.Categories categorie = null;
                    // A non-null value sends the save down the HTTP service path at the "APPEL
                    // API" block. Otherwise the line is written directly through the entities.
                    RENSATIX.Ensemble_produits.EnsembleProduit ensembleProduit = null;
                    // The product, stock, category and product bundle are resolved from the entry
                    // fields. At most one of produit and ensembleProduit drives the rest of the
                    // method: a bundle goes through the HTTP path, anything else through the
                    // direct line path.
                    IdentifierProduitEnCoursInclureEnsembleProduit2(helper.MySqlCommande, ref produit, ref stock, ref categorie,
                        false, ref ensembleProduit);

                    // Besides the required-supplier check, the supplier feeds the purchase
                    // surcharge warning and becomes dtl.IdFournisseur. The HTTP path sends the raw
                    // Tag value instead of this object.
                    RENSATIX.Comptabilite.Fournisseur fournisseur = null;
                    // The supplier is taken from the text box Tag. A Tag of zero or less means no
                    // supplier was chosen.
                    if (txtFournisseur.Tag != null && Convert.ToInt32(txtFournisseur.Tag) > 0)
                        fournisseur = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(
                            helper.MySqlCommande, Convert.ToInt32(txtFournisseur.Tag), false);

                    // Collects the id of the user who approved an override: a discount over the
                    // limit, or credit from frmAutoriserCredit. A later dialog overwrites an
                    // earlier value, so credit approval replaces discount approval. It is sent to
                    // the service on the second and third calls, and it drives the "autorisePar"
                    // history header in the background task. It is separate from the field
                    // this.autorisePar used in the reserve notification.
                    int autorisePar = 0;

                    // -- VALIDATIONS RAPIDES ----------------------
                    if (!Methodes.ValideDecimal104(Methodes.champDecimal(txtQte.Text.Trim())))
                    {
                        // The entered quantity is trimmed and parsed with champDecimal, then
                        // tested by ValideDecimal104. The permitted range lives in that helper, so
                        // this message only reports a refusal.
                        _msgTxt = Langue.IsAnglais() ? "Your quantity sold exceeds the permitted limit" : "Votre quantité vendue dépasse la limite permise";
                        // Returning here leaves both using blocks, which dispose the uncommitted
                        // transaction and the helper. Nothing has been written yet at this point.
                        MessageBox.Show(_msgTxt, "Attention"); return;
                    }
                    // Cost and price are tested by the same helper, ValideDecimal102, while the
                    // quantity uses ValideDecimal104.
                    if (!Methodes.ValideDecimal102(Methodes.champDecimal(txtCout.Text.Trim())))
                    {
                        // The cost message names the cost field. The price check below has its own
                        // message.
                        _msgTxt = Langue.IsAnglais() ? "Your cost exceeds the permitted limit" : "Votre coût dépasse la limite permise";
                        MessageBox.Show(_msgTxt, "Attention"); return;
                    }
                    // This check runs before any category rule, so an out-of-range price is
                    // refused even for discounts and free-text lines.
                    if (!Methodes.ValideDecimal102(Methodes.champDecimal(txtPrix.Text.Trim())))
                    {
                        _msgTxt = Langue.IsAnglais() ? "Your price exceeds the permitted limit" : "Votre prix dépasse la limite permise";
                        MessageBox.Show(_msgTxt, "Attention"); return;
                    }

                    // -- VALIDATIONS CATEGORIE / TYPE TRANSACTION --
                    if (transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.soumission
                        || transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente)
                    {
                        // Quotations and sales orders refuse negative quantities, except for
                        // discount categories, which must be negative (see below).
                        if (categorie != null && categorie.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.escompte)
                        {
                            // A line with no category skips this test, so a negative quantity on a
                            // free-text line is not refused here.
                            if (Methodes.champDecimal(txtQte.Text.Trim()) < 0)
                            {
                                // The message points the user to the merchandise return or the
                                // direct invoice, which are the flows that may credit.
                                _msgTxt = Langue.IsAnglais()
                                    ? "You cannot credit a product in a quotation or a purchase agreement. To credit a product, you must go through the \"Return of erchandise\" function or the cash sale."
                                    : "Vous ne pouvez pas créditer un produit dans une soumission ou un bon de vente. Pour créditer un produit, vous devez passer par la fonction \"Retour de marchandise\" ou la facture directe.";
                                // After the user closes the message, the connection is closed
                                // before the return. No line has been written at this point.
                                MessageBox.Show(_msgTxt, "Attention");
                                // The connection is closed and the helper disposed explicitly
                                // before leaving. The using statements still dispose on the way
                                // out. The same pair appears before most of the returns below.
                                helper.MySqlCommande.Connection.Close(); helper.Dispose();
                                return;
                            }
                        }
                    }

                    // Only a categorized line is subject to the discount rules. A free-text line
                    // with a negative amount does not go through them.
                    if (categorie != null)
                    {
                        // un escompte ne doit pas déduire d'item en inventaire
                        if (categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.escompte)
                        {
                            // A zero quantity passes this test. Only a strictly positive quantity
                            // is refused for a discount category.
                            if (Methodes.champDecimal(txtQte.Text.Trim()) > 0)
                            {
                                // The message speaks of a sales discount, which is how a category
                                // flagged escompte is treated here.
                                _msgTxt = Langue.IsAnglais()
                                    ? "You cannot save a discount with a positive quantity"
                                    : "Vous ne pouvez pas enregistrer un escompte sur vente avec une quantité positive";
                                // The quantity is not changed on refusal. The user corrects the
                                // field and saves again.
                                MessageBox.Show(_msgTxt, "Attention");
                                helper.MySqlCommande.Connection.Close(); helper.Dispose();
                                // Returning here also skips the discount-limit check that follows.
                                return;
                            }

                            // verifier la limite sur l'escompte maximal
                            if (Auth.Usager.Permissions.VendreProduitSousLaMarge
                                == Entites.Permission.VendreProduitSousMarge.limite)
                            {
                                // With the "limite" permission, every discount line asks for
                                // authorization whatever its amount. Autoriser receives the
                                // "VendreProduitSousMarge" key, and false means the approval was
                                // not obtained, so the save stops.
                                if (frmAutorisation.Autoriser("VendreProduitSousMarge", "") == false)
                                {
                                    // The save stops without a message of its own, and the
                                    // authorization dialog is the last thing the user sees.
                                    helper.MySqlCommande.Connection.Close(); helper.Dispose();
                                    return;
                                }
                                // The approver's id is read from the static
                                // frmAutorisation.AutorisePar right after a successful call. That
                                // value is later logged as an autorisePar history entry.
                                autorisePar = frmAutorisation.AutorisePar;
                            }
                            else if (Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.standard
                                     && Auth.Usager.Permissions.EscMaximal > 0)
                            {
                                // The existing discount total excludes the line being edited, so
                                // that its old value is not counted twice together with the new
                                // amount below.
                                decimal montantTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                    .GetSousTotalSansEscompteSurVente(helper.MySqlCommande, transactionEnCours.IdTransaction);
                                // For a new line, 0 is passed as the line id, so every discount
                                // already on the transaction is counted. For an edited line, its
                                // current row is left out.
                                decimal montantEsc = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                    .GetTotalEscompteSurVente(helper.MySqlCommande, transactionEnCours.IdTransaction,
                                        detailEnCours != null ? detailEnCours.IdLigneTransaction : 0);

                                // EscMaximal is a percentage. For example, with a subtotal of 1
                                // 250.00 and 8 %, the limit is 100.00.
                                decimal montantLimiteEsc = Math.Round(montantTransac *
                                    Convert.ToDecimal(Auth.Usager.Permissions.EscMaximal / 100f), 2, MidpointRounding.AwayFromZero);

                                // The quantity, price and discount are parsed again from the text
                                // boxes rather than taken from the line, so the check uses what
                                // the user typed.
                                decimal qte = Methodes.champDecimal(txtQte.Text.Trim());
                                // The price of a discount line is usually negative, which makes
                                // montantCourant negative as well.
                                decimal prix = Methodes.champDecimal(txtPrix.Text.Trim());
                                // txtEscompte holds percentage points, so 10 becomes 0.10 here.
                                // The same scaling is used when the line is saved.
                                decimal pourcentageRabais = Methodes.champDecimal(txtEscompte.Text.Trim()) / 100;
                                // Per-unit discount is rounded first and the line amount second.
                                // For example, 2 × (−30.00 − round(−30.00 × 0.10)) = 2 × −27.00 =
                                // −54.00. Both totals are compared as absolute values because
                                // discounts are negative.
                                decimal montantCourant = Math.Round(qte * (prix - Math.Round(prix * pourcentageRabais, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);

                                // For example, a limit of 100.00 with existing discounts of −60.00
                                // and a current amount of −54.00 gives 60 + 54 = 114, which is
                                // over the limit, so authorization is asked. An exact match with
                                // the limit passes without a dialog.
                                if (Math.Abs(montantEsc) + Math.Abs(montantCourant) > montantLimiteEsc)
                                {
                                    // This is the same authorization key as in "limite" mode, but
                                    // here it is asked only when the running total goes past the
                                    // user's EscMaximal.
                                    if (frmAutorisation.Autoriser("VendreProduitSousMarge", "") == false)
                                    {
                                        helper.MySqlCommande.Connection.Close(); helper.Dispose();
                                        return;
                                    }
                                    // The id replaces 0 only when the limit was exceeded and
                                    // approved. Within the limit, autorisePar keeps its earlier
                                    // value.
                                    autorisePar = frmAutorisation.AutorisePar;
                                }
                            }
                        }
                    }

                    // Complement description/fournisseur/UM obligatoires
                    if (produit == null && ensembleProduit == null && !string.IsNullOrWhiteSpace(txtDescription.Text))
                    {
                        // These requirements apply only to a free-text line: no product, no bundle
                        // and a description. SelectedIndex −1 (nothing chosen) and 0 (the first
                        // entry) are both treated as no unit, which matches the rule below that
                        // stores a unit only from index 1.
                        if (cmbUM.SelectedIndex <= 0 && RENSATIX.Entites.Singleton.GetInstance.Parametre.UmObligatoire)
                        {
                            // The check reads UmObligatoire from the shared Singleton parameters,
                            // not from the param object loaded later in this method.
                            _msgTxt = Langue.IsAnglais() ? "The unit of measure is required" : "L'unité de mesure est obligatoire";
                            MessageBox.Show(_msgTxt, "Attention");
                            // The list is opened for the user so that a unit can be chosen at
                            // once.
                            cmbUM.Focus(); cmbUM.DroppedDown = true;
                            helper.MySqlCommande.Connection.Close(); helper.Dispose();
                            return;
                        }
                        // fournisseur is null both when the Tag is empty and when it is zero or
                        // less. FournObligatoire also comes from the Singleton parameters.
                        if (fournisseur == null && RENSATIX.Entites.Singleton.GetInstance.Parametre.FournObligatoire)
                        {
                            // Only free-text lines reach this check. Catalogue products are not
                            // asked for a supplier here.
                            _msgTxt = Langue.IsAnglais() ? "The supplier is required" : "Le fournisseur est obligatoire";
                            MessageBox.Show(_msgTxt, "Attention");
                            // Focusing the supplier box and selecting its text lets the user type
                            // over the current value.
                            txtFournisseur.Focus();
                            txtFournisseur.SelectAll();
                            helper.MySqlCommande.Connection.Close(); helper.Dispose();
                            return;
                        }
                    }

                    // prix a zero sur certaines catégories
                    if (detailEnCours == null && categorie != null
                        && (categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable
                            || categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible
                            || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.installation
                            || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.serviceCommandee
                            || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                        && Methodes.champDecimal(txtPrix.Text.Trim()) == 0)
                    {
                        // Reached only for a new line whose price is zero in one of the listed
                        // category modes. An edited line never goes through this step. prix starts
                        // at 0 and is passed by reference together with esc.
                        decimal prix = 0;
                        decimal esc = Methodes.champDecimal(txtEscompte.Text.Trim());
                        // The call receives the stock, the entered cost, the category and the
                        // stock's transport price, or 0 without a stock.
                        Methodes.ValiderPrixAvecAuthorization(stock,
                            Methodes.champDecimal(txtCout.Text.Trim()), ref prix, ref esc, categorie, -1, -1,
                            stock != null ? Convert.ToDecimal(stock.prixTransport) : 0);
                        // A value of −1 in prix is how the call reports that the save must stop.
                        // Any other value lets the save continue, and the price typed in txtPrix
                        // is still the one saved later.
                        if (prix == -1) return;
                    }

                    // validation credit facture directe
                    RENSATIX.Comptabilite.Client client =
                        RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(
                            helper.MySqlCommande, transactionEnCours.IdClient);

                    // Both invoice types post to accounting, so they need an open fiscal period
                    // for today. The check uses the current clock, not the transaction date.
                    if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte
                        || typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.facture)
                    {
                        // The period is looked up through the transaction's command, so it reads
                        // the same database state as the rest of the save.
                        RENSATIX.Comptabilite.Exercice.Periode periode =
                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(
                                helper.MySqlCommande, DateTime.Now);

                        // A missing period blocks both the direct invoice and the regular invoice,
                        // before any invoice number is taken.
                        if (periode == null)
                        {
                            // The message tells the user where the fiscal year is created. The
                            // save cannot proceed until a period covers today.
                            _msgTxt = Langue.IsAnglais()
                                ? "Unfortunately you cannot bill this product because the current accounting period does not exist. You need to create a new fiscal year. To generate a new fiscal year, go to the “Accounting” tab, “Fiscal Year & Period” button."
                                : "Malheureusement vous ne pouvez pas facturer ce produit car la période comptable en cours n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité », bouton « Exercice financier & Période » .";
                            // The connection is closed right after the message, and nothing has
                            // been written.
                            MessageBox.Show(_msgTxt, "Attention");
                            helper.MySqlCommande.Connection.Close(); helper.Dispose();
                            return;
                        }

                        // An empty product code skips the zero-quantity test altogether. The
                        // condition inside also requires a resolved product, so a code that did
                        // not match a product is not tested either.
                        if (!string.IsNullOrWhiteSpace(txtProduit.Text))
                        {
                            // A catalogue product cannot be invoiced at quantity zero. Free-text
                            // lines may be.
                            if (produit != null && Methodes.champDecimal(txtQte.Text) == 0)
                            {
                                // The text gives no alternative. The user has to enter a non-zero
                                // quantity.
                                _msgTxt = Langue.IsAnglais()
                                    ? "You can not charge a product with zero quantity"
                                    : "Vous ne pouvez pas facturer un produit à zéro de quantité";
                                MessageBox.Show(_msgTxt, "Attention");
                                helper.MySqlCommande.Connection.Close(); helper.Dispose();
                                return;
                            }
                        }

                        // creditAutorise skips the credit check when credit was already granted
                        // for this screen. Unlimited credit, or a client with no credit record,
                        // also skips it.
                        if (!creditAutorise)
                        {
                            // The credit terms come from the in-memory list LstCredits, matched on
                            // the client's IdCredit, rather than from the database, so they
                            // reflect what was loaded into the singleton.
                            RENSATIX.Comptabilite.Credit credit =
                                RENSATIX.Entites.Singleton.GetInstance.LstCredits.Find(c => c.IdCredit == client.IdCredit);

                            // Any credit type other than unlimited opens the credit dialog for
                            // this line. A client whose IdCredit has no match in the list goes
                            // through without a dialog.
                            if (credit != null && credit.TypeDeCredit != RENSATIX.Comptabilite.Credit.Type.illimite)
                            {
                                // This is the line amount without the final rounding, passed to
                                // the credit dialog as the amount being added to the balance.
                                decimal montant = Methodes.champDecimal(txtQte.Text.Trim())
                                    * (Methodes.champDecimal(txtPrix.Text.Trim())
                                       - Math.Round(Methodes.champDecimal(txtPrix.Text.Trim())
                                           * (Methodes.champDecimal(txtEscompte.Text.Trim()) / 100), 2, MidpointRounding.AwayFromZero));

                                // The dialog receives the transaction's command, the client, the
                                // transaction id, the line amount and a label naming the reason
                                // ("Product billed"). The dialog can therefore read the current
                                // balance within the open transaction.
                                frmAutoriserCredit frm = new frmAutoriserCredit(helper.MySqlCommande, client,
                                    transactionEnCours.IdTransaction, montant,
                                    Langue.IsAnglais() ? "Product billed" : "Produit facturé", false);

                                // The dialog can dispose of itself in its constructor, presumably
                                // when no authorization is needed. Action is still read
                                // afterwards.
                                if (!frm.IsDisposed) frm.ShowDialog();

                                // Only the "annule" action stops the save. Any other action lets
                                // it continue.
                                if (frm.Action == frmAutoriserCredit.ActionPosee.annule)
                                {
                                    // The save stops with no message of its own. The credit dialog
                                    // has already told the user.
                                    helper.MySqlCommande.Connection.Close(); helper.Dispose();
                                    return;
                                }

                                // Replaces any id obtained for the discount limit, so only the
                                // last approver of this save is logged.
                                autorisePar = frm.AutorisePar;
                            }
                        }

                        // An invoice line must map to a sales general ledger account, otherwise
                        // the client entry generated later would have no revenue account.
                        if (categorie != null && (categorie.IdCompteGLVente <= 0))
                        {
                            // Shown only for an invoice line whose category has no positive sales
                            // account id. The category's own description is appended below so that
                            // the user knows which one to fix.
                            _msgTxt = Langue.IsAnglais()
                                ? "The categories below are not associated with a general ledger account for sale. You must configure the wrong categories from the \"Settings / Product Categories\"\n"
                                : "Les catégories ci-dessous ne sont pas associées à un compte de grand livre pour la vente. Vous devez configurer les catégories erronées à partir des « Paramètres / Catégories de produits ».\n";
                            // The category description is added after a blank line, in the user's
                            // language.
                            _msgTxt += $"\n{(Langue.IsAnglais() ? categorie.DescriptionAn : categorie.DescriptionFr)}";
                            MessageBox.Show(_msgTxt, "Attention");
                            helper.MySqlCommande.Connection.Close(); helper.Dispose();
                            return;
                        }
                    }

                    // An existing line that is not a bundle cannot exceed what was allocated to it
                    // on a flat-rate invoice.
                    if (ensembleProduit == null && detailEnCours != null
                        && !Methodes.ValiderPrixInferieurForfaitaire2(helper.MySqlCommande, detailEnCours.IdLigneTransaction,
                            Methodes.champDecimal(txtQte.Text), Methodes.champDecimal(txtPrix.Text),
                            Methodes.champDecimal(txtEscompte.Text) / 100))
                    {
                        // The flat-rate check returns false when the new quantity, price and
                        // discount would exceed the flat-rate allocation. No message is shown here
                        // before the save stops.
                        helper.MySqlCommande.Connection.Close(); helper.Dispose();
                        return;
                    }

                    // Stays null unless the exchange-rate dialog below is answered. It then goes
                    // to the second and third service calls and to GenererInscriptionClient2 when
                    // the invoice is created.
                    decimal? deviseTaux = null;
                    // A Parametre loaded through the transaction's command. It provides
                    // GestionDeLaComptabilite, IdProduitSurchargeAchat and
                    // IdProduitAjustementEnsembleProduit, and is passed to RemplirTblDetail2.
                    // Other settings, such as UmObligatoire and LocRetourBloque, are read from
                    // Singleton.Parametre instead.
                    RENSATIX.Entites.Parametre param = new RENSATIX.Entites.Parametre(helper.MySqlCommande, null, null, true);
                    // Supplies IdDeviseDefaut for the currency comparison, and the accounting
                    // settings passed when the client entry is created or changed.
                    RENSATIX.Entites.Parametre.Comptabilite comptabilite = new RENSATIX.Entites.Parametre.Comptabilite(helper.MySqlCommande, null, null);
                    // The receivable of the transaction gives the currency used for the rate
                    // prompt, the client entry and the online-store order.
                    RENSATIX.Comptabilite.Recevable recevable =
                        RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(
                            helper.MySqlCommande, transactionEnCours.IdRecevable);

                    // With internal accounting and a foreign-currency receivable, the first line
                    // of a direct invoice asks for the exchange rate, because the invoice is
                    // created later in this save. Later lines reuse the rate stored on the
                    // invoice, so deviseTaux stays null.
                    if (param.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.acomba
                        && typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte
                        && recevable.IdDevise != comptabilite.IdDeviseDefaut)
                    {
                        // Only a transaction that has no invoice yet asks for a rate, since an
                        // invoice that already exists carries its own.
                        RENSATIX.Entites.Transaction.Facture fct =
                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParIdTransaction(
                                helper.MySqlCommande, transactionEnCours.IdTransaction);
                        // A null invoice means the next saved line will create it, so this is the
                        // point where the rate has to be known.
                        if (fct == null)
                        {
                            _msgTxt = Langue.IsAnglais()
                                ? "Please enter the exchange rate for this invoice"
                                : "Veuillez saisir le taux de change pour cette facture";
                            // The dialog is opened for the receivable's currency, with the prompt
                            // built just above.
                            RENSATIX.Comptabilite.frmTauxDeChange frm = new RENSATIX.Comptabilite.frmTauxDeChange(recevable.IdDevise, _msgTxt);
                            frm.ShowDialog();
                            // A rate of zero or less, which includes closing the dialog without a
                            // value, cancels the save.
                            if (frm.Taux <= 0)
                            {
                                helper.MySqlCommande.Connection.Close(); helper.Dispose();
                                return;
                            }
                            // The rate is kept only in this local variable, and it reaches the
                            // database when the invoice and its client entry are created later in
                            // this save.
                            deviseTaux = frm.Taux;
                        }
                    }

                    // transaction importer en prod depuis logiciel d'estimation
                    if (transactionEnCours.IdEntiteImporte > 0 && detailEnCours == null
                        && Methodes.champDecimal(txtPrix.Text) > 0
                        && (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente
                            || !frmAutorisation.Autoriser("modifier_bonvente_importe_logiciel_estimation", "")))
                    {
                        // The refusal covers only a new line with a positive price on an imported
                        // transaction. A sales order can pass if
                        // "modifier_bonvente_importe_logiciel_estimation" is authorized, while
                        // every other transaction type is refused outright. Because of the
                        // short-circuit, the authorization dialog opens only for sales orders.
                        _msgTxt = Langue.IsAnglais()
                            ? "You cannot make adjustments that affect the sale price of a transaction imported from your estimation software."
                            : "Vous ne pouvez pas apporter des ajustements affectant le prix de vente d'une transaction importée à partir de votre logiciel d'estimation";
                        MessageBox.Show(_msgTxt, "Attention");
                        helper.MySqlCommande.Connection.Close(); helper.Dispose();
                        return;
                    }

                    // The busy cursor is set before the long work starts. The successful endings
                    // and some of the early exits below set it back to Default.
                    this.Cursor = Cursors.AppStarting;

                    // -- APPEL API -------------------------------
                    if (ensembleProduit != null)
                    {
                        // Only invoices already saved (IdFacture > 0) are counted and sent to the
                        // service.
                        List<RENSATIX.Entites.Transaction.Facture> lstFct =
                            (List<RENSATIX.Entites.Transaction.Facture>)cmbFacture.DataSource ?? new List<RENSATIX.Entites.Transaction.Facture>();

                        // Each form list below is converted to the interface types that the
                        // service accepts. A null list gives an empty list, because ForEach is
                        // reached through the null-conditional operator.
                        List<Interfaces.Entites.EnsembleProduit.Detail> detailsEnsemble = new List<Interfaces.Entites.EnsembleProduit.Detail>();
                        // Each bundle item is converted with DetailToInterface, so items the user
                        // adjusted in the bundle editor are sent as they now stand.
                        lstEnsembleDetails?.ForEach(d => detailsEnsemble.Add(d.DetailToInterface()));

                        // The detailed installation rows are sent so that the service can save
                        // them together with the bundle line.
                        List<Interfaces.Entites.Transaction.InstallationDetaille> installationsDetailler = new List<Interfaces.Entites.Transaction.InstallationDetaille>();
                        lstInstallationDetaille?.ForEach(d => installationsDetailler.Add(d.ToInterface()));

                        // These are the sub-lines already saved for bundles on the transaction.
                        // The third call reuses the same list.
                        List<Interfaces.Entites.Transaction.Detail> lignesTransactionEnsembleDetail = new List<Interfaces.Entites.Transaction.Detail>();
                        lstLignesEnsembleDetail?.ForEach(d => lignesTransactionEnsembleDetail.Add(d.DetailToInterfaces()));

                        // Stays null for a new line. The service receives the current line
                        // separately from its id.
                        Interfaces.Entites.Transaction.Detail dtlDetailEnCours = null;
                        if (detailEnCours != null) dtlDetailEnCours = detailEnCours.DetailToInterfaces();

                        // The whole detail grid is sent, so the service sees every line of the
                        // transaction, not only this bundle.
                        List<Interfaces.Entites.Transaction.Detail> detailsTransaction = new List<Interfaces.Entites.Transaction.Detail>();
                        lstDetail?.ForEach(d => detailsTransaction.Add(d.DetailToInterfaces()));

                        // A selection of zero or less means no status. Convert.ToInt16 turns a
                        // null SelectedValue into 0, so no selection also means no status.
                        Interfaces.Entites.Transaction.Detail.StatutCommande? stat = null;
                        if (Convert.ToInt16(cmbStatutCommande.SelectedValue) > 0) stat = (Interfaces.Entites.Transaction.Detail.StatutCommande)Convert.ToInt16(cmbStatutCommande.SelectedValue);

                        // The date control is read only when its text box has content. Otherwise
                        // no date is sent.
                        DateTime? dtexp = null;
                        if (!string.IsNullOrWhiteSpace(dtpDateExpedition.txtDate.Text)) dtexp = dtpDateExpedition.Date;

                        // The truck-inventory details are converted the same way and sent with the
                        // line.
                        List<Interfaces.Entites.Transaction.InventaireCamion.Detail> detailsInventaireCamion = new List<Interfaces.Entites.Transaction.InventaireCamion.Detail>();
                        lstInventaireCamionDtl?.ForEach(d => detailsInventaireCamion.Add(d.ToInterface()));

                        // The selected stock locations go to the service so that it can take stock
                        // from them.
                        List<Interfaces.Entites.Structs.SelectionLocalisation> localisationsSelectionner_temp = new List<Interfaces.Entites.Structs.SelectionLocalisation>();
                        lstLocSelectionne?.ForEach(l => localisationsSelectionner_temp.Add(l.ToInterface()));

                        // The PDF held in pdf_store is converted only when it has a value.
                        Interfaces.Entites.Structs.PDF? pdf = null;
                        // The PDF that was picked is passed on, so the service can attach it to
                        // the line.
                        if (pdf_store.HasValue)
                            pdf = pdf_store.Value.ToInterface();

                        // ---- APPEL HTTP : EnregistrerDetail (ensemble) ----
                        Interfaces.Http.Response rr = RENSATIX.Entites.HTTPs.Facturation.EnregistrerDetail(
                            transactionEnCours.TransactionToInterfaces(),
                            txtProduit.Text.Trim(),
                            lblStock.Text.Trim(),
                            false,
                            lstFct.Count(f => f.IdFacture > 0),
                            txtFournisseur.Tag != null ? Convert.ToInt32(txtFournisseur.Tag) : 0,
                            Methodes.champDecimal(txtQte.Text.Trim()),
                            txtDescription.Text.Trim(),
                            Convert.ToInt16(cmbUM.SelectedValue),
                            detailEnCours != null ? detailEnCours.IdLigneTransaction : 0,
                            Methodes.champDecimal(txtPrix.Text.Trim()),
                            Methodes.champDecimal(txtCout.Text.Trim()),
                            Methodes.champDecimal(txtEscompte.Text.Trim()),
                            null, false,
                            detailEnCours?.IdTransactionEnsemble ?? 0,
                            detailsEnsemble, false,
                            txtNote.Text.Trim(),
                            txtPieces.Text.Trim(),
                            installationsDetailler,
                            0,
                            lignesTransactionEnsembleDetail,
                            false,
                            PrixTotalEnsemble,
                            dtlDetailEnCours,
                            detailsTransaction,
                            idTransactionEnsembleMenuEnCours,
                            false,
                            stat,
                            dtexp,
                            detailsInventaireCamion,
                            produitFournisseur?.ToInterface(),
                            Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue),
                            QteReserveParSucc,
                            localisationsSelectionner_temp,
                            reserveIgnore,
                            pdf,
                            this
                        );

                        // The first call differs from the later ones in its arguments: no exchange
                        // rate, false in the flag after it and in the flag after the bundle items,
                        // and 0 as approver. The response of whichever call ran last is the one
                        // read by the checks below.
                        Interfaces.Http.Response.Facturation.EnregistrerDetail res = rr.GetFacturation.GetEnregistrerDetail;

                        // Each Validation flag is true when the service's check passed. A false
                        // flag shows its message and stops, without a commit.
                        if (!res.ValidationEnsembleQuantiteAZero)
                        {
                            // This message is shared with the quantity check on existing lines
                            // below, but this one reads a separate flag from the response.
                            _msgTxt = Langue.IsAnglais() ? "You cannot sell a set of products with 0 as quantity" : "Vous ne pouvez pas vendre un ensemble de produits avec une quantité à 0";
                            MessageBox.Show(_msgTxt, "Attention");
                            return;
                        }
                        // The service decides whether crediting from a direct invoice is allowed.
                        // The client only reports the answer.
                        if (!res.ValidationAutoriserCrediterFactureDirecte)
                        {
                            _msgTxt = Langue.IsAnglais() ? "You are not allowed to credit from a cash invoice" : "Vous n'êtes pas autorisé à créditer à partir d'une facture directe";
                            MessageBox.Show(_msgTxt, "Attention");
                            return;
                        }

                        // gestion des détails d'ensemble à sélectionner en stock
                        if (res.DetailsEnsemble != null && res.DetailsEnsemble.Count(d => d.ActionEnCours != null) != 0)
                        {
                            // Collects the items the service marked for stock selection, so that
                            // they can be reset if the user cancels the dialog.
                            List<Interfaces.Entites.EnsembleProduit.Detail> lstSelectionStock = new List<Interfaces.Entites.EnsembleProduit.Detail>();
                            // Only the SelectionStock action is kept in this list. Other actions
                            // are still shown in the dialog.
                            foreach (Interfaces.Entites.EnsembleProduit.Detail det in res.DetailsEnsemble)
                            {
                                // The comparison picks SelectionStock among the actions the
                                // service set on the items.
                                if (det.ActionEnCours != null && det.ActionEnCours == Interfaces.Entites.EnsembleProduit.Detail.TypeAction.SelectionStock)
                                    lstSelectionStock.Add(det);
                            }

                            // Every item returned by the service is wrapped for the dialog, not
                            // only those that need a stock, so the user reviews the whole bundle.
                            List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail> ensembleDetails_temp = new List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail>();
                            res.DetailsEnsemble.ForEach(d => ensembleDetails_temp.Add(new RENSATIX.Ensemble_produits.EnsembleProduit.Detail(d)));

                            // Opened in creation mode, with the transaction type and transaction.
                            RENSATIX.Ensemble_produits.frmValidationTransaction frmValidationTransaction_temp =
                                new RENSATIX.Ensemble_produits.frmValidationTransaction(ensembleDetails_temp, typeEnCours,
                                RENSATIX.Ensemble_produits.frmValidationTransaction.Mode.creation, transactionEnCours);
                            // The dialog is modal. Its Cancel flag and lstDetails are read after
                            // it closes.
                            frmValidationTransaction_temp.ShowDialog();

                            // On cancel, the local bundle items are rebuilt from the server
                            // answer. Items that needed a stock choice are reset to "select stock"
                            // with no stock (NumeroStock −1), and reservations, locations and
                            // quantity in progress are cleared, so the next attempt starts clean.
                            if (frmValidationTransaction_temp.Cancel)
                            {
                                // The form's bundle list is replaced rather than cleared, so the
                                // items it held before the call are dropped.
                                lstEnsembleDetails = new List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail>();
                                res.DetailsEnsemble.ForEach(d => lstEnsembleDetails.Add(new RENSATIX.Ensemble_produits.EnsembleProduit.Detail(d)));
                                lstEnsembleDetails.ForEach(dt =>
                                {
                                    // Items are matched on IdProduit, so every item that shares a
                                    // product with one needing stock selection is reset as well.
                                    if (lstSelectionStock.Find(l => l.IdProduit == dt.IdProduit) != null)
                                    {
                                        dt.ActionEnCours = RENSATIX.Ensemble_produits.EnsembleProduit.Detail.TypeAction.SelectionStock;
                                        dt.IdSuccursaleStock = 0;
                                        dt.IdStock = 0;
                                        dt.NumeroStock = -1;
                                    }
                                    // The reset from here on applies to every item, whether or not
                                    // it needed a stock.
                                    dt.IgnorerReserve = false;
                                    dt.AutorisePar = string.Empty;
                                    dt.lstLocSelectionne = new List<frmSelectionnerLocalisation.Selection>();
                                    dt.Localisation = string.Empty;
                                    dt.QteEnCours = 0;
                                });
                                // The save stops with the form's bundle list rebuilt. Nothing is
                                // committed.
                                return;
                            }

                            // The list sent to the second call is rebuilt from the dialog rather
                            // than from the first response.
                            detailsEnsemble = new List<Interfaces.Entites.EnsembleProduit.Detail>();
                            // Items the user cannot choose are always kept. Choosable items are
                            // kept only when ticked.
                            frmValidationTransaction_temp.lstDetails.FindAll(d => d.PeutSelectionner == false || d.Selectionner == true)
                                .ForEach(d => detailsEnsemble.Add(d.DetailToInterface()));

                            // -- RE-APPEL APRÈS SÉLECTION STOCK --
                            rr = RENSATIX.Entites.HTTPs.Facturation.EnregistrerDetail(
                                transactionEnCours.TransactionToInterfaces(),
                                txtProduit.Text.Trim(),
                                lblStock.Text.Trim(),
                                false,
                                lstFct.Count(f => f.IdFacture > 0),
                                txtFournisseur.Tag != null ? Convert.ToInt32(txtFournisseur.Tag) : 0,
                                Methodes.champDecimal(txtQte.Text.Trim()),
                                txtDescription.Text.Trim(),
                                Convert.ToInt16(cmbUM.SelectedValue),
                                detailEnCours != null ? detailEnCours.IdLigneTransaction : 0,
                                Methodes.champDecimal(txtPrix.Text.Trim()),
                                Methodes.champDecimal(txtCout.Text.Trim()),
                                Methodes.champDecimal(txtEscompte.Text.Trim()),
                                deviseTaux, true,
                                detailEnCours?.IdTransactionEnsemble ?? 0,
                                detailsEnsemble, true,
                                txtNote.Text.Trim(),
                                txtPieces.Text.Trim(),
                                installationsDetailler,
                                autorisePar,
                                lignesTransactionEnsembleDetail,
                                false,
                                PrixTotalEnsemble,
                                dtlDetailEnCours,
                                detailsTransaction,
                                idTransactionEnsembleMenuEnCours,
                                false,
                                stat,
                                dtexp,
                                detailsInventaireCamion,
                                produitFournisseur?.ToInterface(),
                                Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue),
                                QteReserveParSucc,
                                localisationsSelectionner_temp,
                                reserveIgnore,
                                pdf,
                                this
                            );

                            // The second call sends the exchange rate, true in the two flags that
                            // were false before, the bundle items chosen in the dialog, and
                            // autorisePar. Its response replaces res for every check that follows.
                            res = rr.GetFacturation.GetEnregistrerDetail;
                        }

                        // The service reports an empty bundle. The entry is reset, because the
                        // bundle can no longer be added.
                        if (!res.ValidationEnsembleVide)
                        {
                            // When ValidationEnsembleVide is false, the bundle has no products
                            // left, so the save cannot proceed.
                            _msgTxt = Langue.IsAnglais()
                                ? "There is no more products in the current set, you cannot add this set of products"
                                : "Il n'existe plus aucun produits dans l'ensemble en cours, l'enregistrement sera annulé";
                            MessageBox.Show(_msgTxt, "Attention");
                            // The reset handler is called directly with null arguments to clear
                            // the entry fields before leaving.
                            btnReinitialiserLigneDetail_Click(null, null);
                            return;
                        }

                        // validations de la ligne existante
                        int rowIndex = 0;
                        // These checks apply only to an existing bundle line and are shown in the
                        // service's order. The first failure stops the save.
                        if (detailEnCours != null)
                        {
                            // Each failure below names the affected product through
                            // res.ProduitEnErreur, except the zero-quantity check and the two
                            // checks on quantity changes at the end.
                            if (!res.ValidationQuantiteAZero)
                            {
                                _msgTxt = Langue.IsAnglais() ? "You cannot sell a set of products with 0 as quantity" : "Vous ne pouvez pas vendre un ensemble de produits avec une quantité à 0";
                                MessageBox.Show(_msgTxt, "Attention");
                                return;
                            }
                            // MontantEnErreur is formatted with "C", the currency format of the
                            // current culture.
                            if (!res.ValidationMontantInstallationComptabiliser)
                            {
                                _msgTxt = Langue.IsAnglais()
                                    ? $"You can change the quantity up to the amount paid to the service provider for this product: {res.ProduitEnErreur}. Amount paid to the service provider : {res.MontantEnErreur.ToString("C")}."
                                    : $"Vous pouvez changer la quantité jusqu'à concurrence du montant payé au fournisseur de service pour ce produit: {res.ProduitEnErreur} . Montant payé au fournisseur de service : {res.MontantEnErreur.ToString("C")}.";
                                MessageBox.Show(_msgTxt, "Attention");
                                return;
                            }
                            // A cost marked as frozen on one item blocks any quantity change for
                            // the whole bundle.
                            if (!res.ValidationCoutGeler)
                            {
                                _msgTxt = Langue.IsAnglais()
                                    ? $"One or more products in this set : {res.ProduitEnErreur} have a locked cost, it's then impossible to change the quantity"
                                    : $"Un ou plusieurs produits dans cet ensemble : {res.ProduitEnErreur} ont un coût gélé, il est donc impossible de modifier la quantité";
                                MessageBox.Show(_msgTxt, "Attention");
                                return;
                            }
                            // The message concerns the amount allocated for an installation, and
                            // it blocks the quantity change.
                            if (!res.ValidationMontantOctroyerPOFournisseur)
                            {
                                _msgTxt = Langue.IsAnglais()
                                    ? $"The total cost is less than the total amount allocated for this installation: {res.ProduitEnErreur},it's then impossible to change the quantity"
                                    : $"Le coût total est inférieur au montant total octroyé pour cette installation: {res.ProduitEnErreur}, il est donc impossible de modifier la quantité";
                                MessageBox.Show(_msgTxt, "Attention");
                                return;
                            }
                            // The amount shown is read from TotauxParIdLigneTransaction at index 1
                            // of the response, and ProduitEnErreur names the line.
                            if (!res.ValidationPrixInferieurForfaitaire)
                            {
                                _msgTxt = Langue.IsAnglais()
                                    ? $"You can modify the total of the retail line: {res.ProduitEnErreur}, up to the amount allocated in the flat rate bill. Amount allocated : {res.TotauxParIdLigneTransaction[1].ToString("C")}"
                                    : $"Vous pouvez modifier le total de la ligne de détail: {res.ProduitEnErreur}, jusqu'à concurrence du montant attribué lors de la facture forfaitaire. Montant attribué : {res.TotauxParIdLigneTransaction[1].ToString("C")}";
                                MessageBox.Show(_msgTxt, "Attention");
                                return;
                            }
                            // The quantity of a bundle item cannot go below what has already been
                            // shipped.
                            if (!res.ValidationQuantiteInferieureAExpedier)
                            {
                                _msgTxt = Langue.IsAnglais()
                                    ? $"You can not order lower than the quantity delivered for this product in the set: {res.ProduitEnErreur}"
                                    : $"Vous ne pouvez pas commander plus bas que la quantité expédiée pour ce produit dans l'ensemble: {res.ProduitEnErreur}";
                                MessageBox.Show(_msgTxt, "Attention");
                                return;
                            }
                            // An item that has been credited on this line cannot be given a
                            // positive quantity again.
                            if (!res.ValidationCrediterProduit)
                            {
                                _msgTxt = Langue.IsAnglais()
                                    ? $"You can not enter a positive quantity on an item credited for this retail line: {res.ProduitEnErreur}"
                                    : $"Vous ne pouvez pas entrer une quantité positive pour un article crédité pour cette ligne de détail: {res.ProduitEnErreur}";
                                MessageBox.Show(_msgTxt, "Attention");
                                return;
                            }
                            // The message sends the user to the merchandise return function for
                            // negative quantities.
                            if (!res.ValidationQuantiteNegative)
                            {
                                _msgTxt = Langue.IsAnglais()
                                    ? $"You can not enter a negative quantity for this retail line: {res.ProduitEnErreur}. You must use the merchandise return function."
                                    : $"Vous ne pouvez pas entrer une quantité négative pour cette ligne de détail: {res.ProduitEnErreur}. Vous devez utiliser la fonction retour de marchandise.";
                                MessageBox.Show(_msgTxt, "Attention");
                                return;
                            }
                            // The last two checks concern quantity changes, on a direct invoice
                            // and after a supplier order.
                            if (!res.ValidationModifierQuantiteApresFactureDirecte)
                            {
                                _msgTxt = Langue.IsAnglais() ? "You are not allowed to change a quantity in a cash sale" : "Vous n'êtes pas autorisé à modifier une quantité dans une facture directe";
                                MessageBox.Show(_msgTxt, "Attention");
                                return;
                            }
                            if (!res.ValidationModifierQuantiteApresCommande)
                            {
                                _msgTxt = Langue.IsAnglais() ? "You are not allowed to change the quantity after ordering from the supplier" : "Vous n'êtes pas autorisé à modifier la quantité après la commande au fournisseur";
                                MessageBox.Show(_msgTxt, "Attention");
                                return;
                            }

                            // The grid row is remembered before the grid is refilled, so the same
                            // row can be selected again afterwards.
                            if (!res.Nouveau) rowIndex = dgvDetail.CurrentCell.RowIndex;

                            // re-afficher sous-sous-detail d'ensemble si necessaire
                            if (res.TransactionEnsemble != null)
                            {
                                // If a sub-line of this bundle has a pending action, the user
                                // confirms it in a second dialog, and a third call is made with
                                // the extra flag set to true.
                                if (lstLignesEnsembleDetail.Find(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail
                                    && d.IdTransactionEnsemble.HasValue && d.IdTransactionEnsemble.Value == res.TransactionEnsemble.IdTransactionEnsemble
                                    && d.ActionAPoser.HasValue) != null)
                                {
                                    // The second dialog opens only when the response returns
                                    // sub-lines for this bundle. With none, the third call is not
                                    // made.
                                    if (res.LignesTransactionEnsembleDetail.Count > 0)
                                    {
                                        List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail> lignesTransactionEnsembleDetail_temp =
                                            new List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail>();
                                        // The returned sub-lines are wrapped in the same form-side
                                        // class as the top-level items.
                                        res.LignesTransactionEnsembleDetail.ForEach(d => lignesTransactionEnsembleDetail_temp.Add(new RENSATIX.Ensemble_produits.EnsembleProduit.Detail(d)));
                                        RENSATIX.Ensemble_produits.frmValidationTransaction frmVT2 =
                                            new RENSATIX.Ensemble_produits.frmValidationTransaction(lignesTransactionEnsembleDetail_temp, typeEnCours,
                                            RENSATIX.Ensemble_produits.frmValidationTransaction.Mode.enregistrement, transactionEnCours);
                                        // Opened in "enregistrement" mode, while the first dialog
                                        // used "creation".
                                        frmVT2.ShowDialog();
                                        // Cancelling here discards the pending actions but keeps
                                        // the rest of the state. The response has not been
                                        // committed.
                                        if (frmVT2.Cancel)
                                        {
                                            // On cancel, pending actions on this bundle's
                                            // sub-lines are cleared so they are not carried into
                                            // the next save.
                                            lstLignesEnsembleDetail.FindAll(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail
                                                && d.IdTransactionEnsemble.HasValue && d.IdTransactionEnsemble.Value == res.TransactionEnsemble.IdTransactionEnsemble)
                                                .ForEach(dt =>
                                                {
                                                    // Clearing ActionAPoser makes the Find above fail on
                                                    // the next save, so this dialog is not shown again
                                                    // for the same sub-lines.
                                                    dt.ActionAPoser = null;
                                                    dt.QteEnCours = 0;
                                                    dt.ResetStock = false;
                                                });
                                            return;
                                        }
                                        // Every item from the second dialog is sent. Unlike the
                                        // first dialog, no filter on PeutSelectionner or
                                        // Selectionner is applied.
                                        List<Interfaces.Entites.EnsembleProduit.Detail> details_temp = new List<Interfaces.Entites.EnsembleProduit.Detail>();
                                        frmVT2.lstDetails.ForEach(d => details_temp.Add(d.DetailToInterface()));
                                        rr = RENSATIX.Entites.HTTPs.Facturation.EnregistrerDetail(
                                            transactionEnCours.TransactionToInterfaces(),
                                            txtProduit.Text.Trim(),
                                            lblStock.Text.Trim(),
                                            false,
                                            lstFct.Count(f => f.IdFacture > 0),
                                            txtFournisseur.Tag != null ? Convert.ToInt32(txtFournisseur.Tag) : 0,
                                            Methodes.champDecimal(txtQte.Text.Trim()),
                                            txtDescription.Text.Trim(),
                                            Convert.ToInt16(cmbUM.SelectedValue),
                                            detailEnCours != null ? detailEnCours.IdLigneTransaction : 0,
                                            Methodes.champDecimal(txtPrix.Text.Trim()),
                                            Methodes.champDecimal(txtCout.Text.Trim()),
                                            Methodes.champDecimal(txtEscompte.Text.Trim()),
                                            deviseTaux, true,
                                            detailEnCours?.IdTransactionEnsemble ?? 0,
                                            details_temp, true,
                                            txtNote.Text.Trim(),
                                            txtPieces.Text.Trim(),
                                            installationsDetailler,
                                            autorisePar,
                                            lignesTransactionEnsembleDetail,
                                            true,
                                            PrixTotalEnsemble,
                                            dtlDetailEnCours,
                                            detailsTransaction,
                                            idTransactionEnsembleMenuEnCours,
                                            false,
                                            stat,
                                            dtexp,
                                            detailsInventaireCamion,
                                            produitFournisseur?.ToInterface(),
                                            Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue),
                                            QteReserveParSucc,
                                            localisationsSelectionner_temp,
                                            reserveIgnore,
                                            pdf,
                                            this
                                        );
                                        // The third call differs from the second by passing the
                                        // dialog's sub-line items and true in the flag after
                                        // lignesTransactionEnsembleDetail. Its response is the one
                                        // used for the grid refresh below.
                                        res = rr.GetFacturation.GetEnregistrerDetail;
                                    }
                                }
                            }
                        }

                        // The bundle path commits before refreshing. The grid reload uses a new
                        // command on the same connection.
                        transaction.Commit();

                        // The entry fields are cleared after the commit, so a failure in the
                        // refill cannot undo the saved bundle.
                        ReinitialiserNouvelleLigne(string.Empty, true);
                        // The grid is rebuilt through a new command on the same connection, since
                        // the transaction is already committed.
                        RemplirTblDetail2(helper.MySqlCommande.Connection.CreateCommand(), param, true, 0);

                        // The service's Nouveau flag, rather than detailEnCours, decides whether
                        // the last row or the remembered row is selected.
                        if (res.Nouveau)
                        {
                            // Cell 1 of the last row is selected because a new line appears at the
                            // end of the grid.
                            dgvDetail.Rows[dgvDetail.RowCount - 1].Cells[1].Selected = true;
                            // Scrolling to the last row keeps the new line visible.
                            dgvDetail.FirstDisplayedScrollingRowIndex = dgvDetail.RowCount - 1;
                        }
                        else
                        {
                            // rowIndex was captured only for an existing line that the service did
                            // not report as new. Otherwise it is still 0 and the first row is
                            // selected.
                            dgvDetail.Rows[rowIndex].Cells[1].Selected = true;
                            dgvDetail.FirstDisplayedScrollingRowIndex = rowIndex;
                        }
                        // Focus goes back to the product field, ready for the next line.
                        txtProduit.Focus();
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        // -- LIGNE DE PRODUIT --
                        if (idTransactionEnsembleMenuEnCours.HasValue
                            && (string.IsNullOrWhiteSpace(txtQte.Text) || Methodes.champDecimal(txtQte.Text) == 0))
                        {
                            // When the entry is adding into a bundle from its menu
                            // (idTransactionEnsembleMenuEnCours set), an empty or zero quantity is
                            // refused.
                            _msgTxt = Langue.IsAnglais()
                                ? "You must enter the quantity to add in the set of products"
                                : "Vous devez saisir la quantité à ajouter dans l'ensemble de produits";
                            MessageBox.Show(_msgTxt, "Attention");
                            // The quantity field receives focus so that the user can enter it.
                            txtQte.Focus();
                            this.Cursor = Cursors.Default;
                            helper.MySqlCommande.Connection.Close(); helper.Dispose();
                            return;
                        }

                        // A sub-line of a priced bundle (PrixVente ≠ 0) also needs a quantity.
                        // Find assumes the parent bundle line is present in lstDetail.
                        if (detailEnCours != null && detailEnCours.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail
                            && detailEnCours.IdTransactionEnsemble.HasValue
                            && (string.IsNullOrWhiteSpace(txtQte.Text) || Methodes.champDecimal(txtQte.Text) == 0)
                            && lstDetail.Find(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.ensemble
                                && d.IdTransactionEnsemble == detailEnCours.IdTransactionEnsemble).PrixVente != 0)
                        {
                            // Same message as the menu case above. Here it applies to editing an
                            // existing sub-line whose parent bundle has a non-zero sale price.
                            _msgTxt = Langue.IsAnglais()
                                ? "You must enter the quantity to add in the set of products"
                                : "Vous devez saisir la quantité à ajouter dans l'ensemble de produits";
                            MessageBox.Show(_msgTxt, "Attention");
                            txtQte.Focus();
                            this.Cursor = Cursors.Default;
                            helper.MySqlCommande.Connection.Close(); helper.Dispose();
                            return;
                        }

                        // avertissement surcharge achat
                        if (param.IdProduitSurchargeAchat > 0
                            && (produit == null || categorie != null && (categorie.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable
                                || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                            && !string.IsNullOrWhiteSpace(txtDescription.Text)
                            && fournisseur == null)
                        {
                            // The precedence of && over || means the warning applies to a line
                            // without a product, or to a categorized line that reserves stock or
                            // has no inventory management. It also needs a configured surcharge
                            // product (IdProduitSurchargeAchat > 0), a description and no
                            // supplier.
                            _msgTxt = Langue.IsAnglais()
                                ? "You haven't specified a supplier for the line you're adding. The purchase surcharge won't be calculated for this line. Do you want to continue?"
                                : "Vous n'avez pas spécifié un fournisseur pour la ligne que vous êtes en train d'ajouter, la surcharge d'achat ne sera pas calculé pour cette ligne, désirez-vous continuer?";
                            // The user may go on. Answering No cancels the save before anything is
                            // written.
                            if (MessageBox.Show(_msgTxt, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            {
                                helper.MySqlCommande.Connection.Close(); helper.Dispose();
                                this.Cursor = Cursors.Default;
                                return;
                            }
                        }

                        // For an edit, dtl is the same object as detailEnCours, so every
                        // assignment below also changes the form's current detail in memory.
                        RENSATIX.Entites.Transaction.Detail dtl;
                        // A new line is created with id 0. The insert later in this method assigns
                        // its real IdLigneTransaction.
                        if (detailEnCours == null)
                        {
                            // A new line takes the next line number of the transaction. The
                            // transport provision comes from the stock, or from the product's
                            // latest stock when the category generates stock.
                            dtl = new RENSATIX.Entites.Transaction.Detail(0, transactionEnCours.IdTransaction, null,
                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchaineLigne(
                                    helper.MySqlCommande, transactionEnCours.IdTransaction));

                            // stock.prixTransport is converted to decimal for the line's transport
                            // provision. The provision is set only when the line is created, so an
                            // edit keeps the existing one.
                            if (stock != null) dtl.ProvisionTransport = Convert.ToDecimal(stock.prixTransport);
                            else if (categorie != null && categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock)
                            {
                                // This path reads produit.id, so it expects a product when the
                                // category generates stock.
                                RENSATIX.Entites.Stock stk = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                    .GetDernierStockPourProduit(helper.MySqlCommande, produit.id);
                                // Without a previous stock for the product, the provision keeps
                                // the constructor's default.
                                if (stk != null) dtl.ProvisionTransport = Convert.ToDecimal(stk.prixTransport);
                            }
                        }
                        else dtl = detailEnCours;

                        // Confirm a zero price when the line is inventory-managed, or when it is
                        // being edited, or when it had a positive price before. A new free-text or
                        // non-inventory line may be zero without a prompt.
                        if ((!(categorie == null || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonApplicable
                                || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire
                                || dtl.IdLigneTransaction != 0)
                             || (dtl.Prix.HasValue && dtl.Prix > 0))
                            && Methodes.champDecimal(txtPrix.Text) == 0)
                        {
                            // The question names the retail price and asks for explicit
                            // confirmation of a zero amount.
                            _msgTxt = Langue.IsAnglais() ? "Your retail price is $ 0. Are you sure you want to save?" : "Votre prix de détail est à 0 $. Êtes-vous bien certain de vouloir enregistrer ?";
                            // Answering No stops before any value from the entry is copied onto
                            // dtl.
                            if (MessageBox.Show(_msgTxt, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            {
                                helper.MySqlCommande.Connection.Close(); helper.Dispose();
                                return;
                            }
                        }

                        // -- SAUVEGARDER ORIGINAUX AVANT MODIFS --
                        decimal? qteVendueOriginal = dtl.QteVendue;
                        // These snapshots are taken before dtl is overwritten. They drive priority
                        // changes, change detection, history entries and the daily totals. For a
                        // new line they hold the constructor's defaults.
                        int? idStockOriginal = dtl.IdStock;
                        int? idproduitOriginal = dtl.IdProduit;
                        decimal? prixOriginal = dtl.Prix;
                        decimal? coutOriginal = dtl.Cout;
                        // The discount snapshot is scaled by the next statement, so it can be
                        // compared with dtl.Escompte, which is set below as a fraction.
                        decimal? escompteOriginal = dtl.Escompte;
                        // The line's discount is loaded as a percent (escompte * 100), while
                        // dtl.Escompte receives percent/100 below, so both are scaled the same way
                        // for comparison.
                        if (escompteOriginal != null) escompteOriginal = escompteOriginal / 100;
                        // For a new line, this already holds the provision set just above, so the
                        // background task sees no transport change for it.
                        decimal? fTransportOriginal = dtl.ProvisionTransport;

                        // A free-text line clears any product that was on the edited line.
                        if (produit != null) dtl.IdProduit = produit.id; else dtl.IdProduit = null;
                        if (stock != null)
                        {
                            // The stock id is copied first, and the quotation rule below may clear
                            // it again.
                            dtl.IdStock = stock.id;
                            // A quotation for a non-reserving category does not tie the line to a
                            // stock.
                            if (categorie != null && categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable
                                && transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.soumission)
                                dtl.IdStock = null;
                        }
                        else dtl.IdStock = null;

                        // A supplier set on an edited line is cleared when the Tag no longer
                        // resolves to one.
                        if (fournisseur != null) dtl.IdFournisseur = fournisseur.IdFournisseur; else dtl.IdFournisseur = null;
                        // Index 0 of the unit list is treated as no unit, so only index 1 and
                        // above store an IdUniteMesure.
                        if (cmbUM.SelectedIndex >= 1) dtl.IdUniteMesure = (int)cmbUM.SelectedValue; else dtl.IdUniteMesure = null;

                        // Parsed without Trim, unlike the earlier checks. champDecimal receives
                        // the raw text.
                        dtl.QteVendue = Methodes.champDecimal(txtQte.Text);
                        // A zero quantity on a line already used in a materials or installation
                        // project keeps the quantity from the grid, so the project keeps its link.
                        if (dtl.QteVendue == 0 && detailEnCours != null
                            && (detailEnCours.ExisteDansProjetMateriaux || detailEnCours.ExisteDansProjetInstallation))
                        {
                            // The value is read from the matching detail-type entry of lstDetail,
                            // not from dtl, whose quantity was just replaced by the zero.
                            dtl.QteVendue = lstDetail.Find(d => d.IdLigneTransaction == detailEnCours.IdLigneTransaction
                                && d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail).QteVendue;
                        }

                        // Cost and price are stored as typed. Inside a priced bundle the price is
                        // cleared again below.
                        dtl.Cout = Methodes.champDecimal(txtCout.Text);
                        dtl.Prix = Methodes.champDecimal(txtPrix.Text);
                        // A 10 in the field is stored as 0.10, which is the fraction the invoice
                        // sum and the history comparisons expect.
                        dtl.Escompte = Methodes.champDecimal(txtEscompte.Text) / 100;

                        // In bundle-menu mode the line becomes a sub-line of the selected bundle
                        // transaction.
                        if (idTransactionEnsembleMenuEnCours.HasValue)
                        {
                            // The bundle id is copied before the parent is looked up, so the line
                            // is linked even if its price is later cleared.
                            dtl.IdTransactionEnsemble = idTransactionEnsembleMenuEnCours;
                            // The parent row is found in the grid's list lstDetail, not in the
                            // database.
                            RENSATIX.Entites.Transaction.Detail dEnsemble = lstDetail.Find(d =>
                                d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.ensemble
                                && d.IdTransactionEnsemble == idTransactionEnsembleMenuEnCours);
                            // Inside a priced bundle, sub-lines carry no price or discount,
                            // because the bundle price is what gets billed. The sub-line takes the
                            // bundle's line number and group.
                            if (dEnsemble.PrixVente != 0)
                            {
                                // The chained assignment sets both Prix and Escompte to null in
                                // one statement.
                                dtl.Prix = dtl.Escompte = null;
                            }
                            // This replaces the line number that GetProchaineLigne gave a new
                            // line, so the sub-line shares the bundle's number.
                            dtl.Ligne = dEnsemble.Ligne;
                            // The sub-line also takes the bundle's group, so it is shown and
                            // grouped with its parent.
                            dtl.IdGroupe = dEnsemble.IdGroupe;
                        }

                        // When the description is the private-label name, the normal product
                        // description in the user's language is stored instead.
                        if (produit != null && (txtDescription.Text.Trim() == produit.marquePriveeAn || txtDescription.Text.Trim() == produit.marquePriveeFr))
                        {
                            // Only the private-label names in English and French trigger the
                            // substitution. Any other text is kept as typed.
                            if (Langue.IsAnglais()) dtl.Description = produit.descriptionAn;
                            else dtl.Description = produit.descriptionFr;
                        }
                        else
                            dtl.Description = txtDescription.Text.Trim();

                        // The note and the pieces are trimmed and saved in every case.
                        dtl.Note = txtNote.Text.Trim();
                        // Piece takes the trimmed text of txtPieces.
                        dtl.Piece = txtPieces.Text.Trim();

                        // Order status and shipping date are saved only with the distributor
                        // module active. Without it, those fields keep whatever value they had.
                        if (RENSATIX.Entites.Singleton.GetInstance.GetModuleDistributeurActif)
                        {
                            // A selection of zero or less clears the status.
                            if (Convert.ToInt16(cmbStatutCommande.SelectedValue) > 0)
                                dtl.StatutDeLaCommande = (RENSATIX.Entites.Transaction.Detail.StatutCommande)Convert.ToInt16(cmbStatutCommande.SelectedValue);
                            else dtl.StatutDeLaCommande = null;

                            // An empty date or DateTime's default (1/1/0001) means no shipping
                            // date.
                            if (string.IsNullOrWhiteSpace(dtpDateExpedition.txtDate.Text)
                                || dtpDateExpedition.Date.Date == new DateTime(1, 1, 1).Date)
                                dtl.DateExpedition = null;
                            else dtl.DateExpedition = dtpDateExpedition.Date;
                        }

                        // Set to true only after the insert. It later chooses between new-line and
                        // existing-line reservation handling, the PDF attachment, the online-order
                        // path and the history type.
                        bool nouveau = false;
                        // Stays 0 for a new line, whose row is later selected as the last row
                        // instead.
                        int rowIndex = 0;

                        // -- INSERT OU UPDATE --
                        if (dtl.IdLigneTransaction == 0)
                        {
                            // When a client discount applies, the regular price is the list price
                            // of the stock or of the latest stock, so the rebate stays visible.
                            // Otherwise the entered price is the regular price.
                            if (Methodes.ValiderSiRabaisClientAppliquer(helper.MySqlCommande,
                                    transactionEnCours.IdClient, produit, stock, Methodes.champDecimal(txtPrix.Text.Trim())))
                            {
                                // The regular price is the stock's PrixDetail converted to
                                // decimal.
                                if (stock != null) dtl.PrixRegulier = Convert.ToDecimal(stock.PrixDetail);
                                else if (produit != null)
                                {
                                    // Without a stock, the product's most recent stock supplies
                                    // the list price. If there is none, PrixRegulier is left
                                    // unset.
                                    RENSATIX.Entites.Stock dernierStk = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                        .GetDernierStockPourProduit(helper.MySqlCommande, produit.id);
                                    if (dernierStk != null) dtl.PrixRegulier = Convert.ToDecimal(dernierStk.PrixDetail);
                                }
                            }
                            else dtl.PrixRegulier = Methodes.champDecimal(txtPrix.Text.Trim());

                            // The surcharge rate is set only after the insert, because it needs
                            // the new IdLigneTransaction.
                            dtl.Insert2(helper.MySqlCommande, null, null);
                            // The surcharge rate is attached through the new line id, using the
                            // Singleton parameters rather than param.
                            Methodes.MiseAJourTauxSurchargeSurLigneTransaction(helper.MySqlCommande, RENSATIX.Entites.Singleton.GetInstance.Parametre, dtl.IdLigneTransaction);
                            nouveau = true;
                        }
                        else
                        {
                            // Update2 writes the line with all the values assigned above, inside
                            // the open transaction.
                            dtl.Update2(helper.MySqlCommande, null, null);

                            // With the distributed catalogue module, the edit goes through
                            // TraiterDemandeModificationAnnulation for this line id.
                            if (RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                                Methodes.TraiterDemandeModificationAnnulation(helper.MySqlCommande, true, false, dtl.IdLigneTransaction, null);

                            // The flag is passed to the next call, which records a price history
                            // only when price or discount changed.
                            bool ecrireHistorique = false;
                            // Price history is written only when price or discount actually
                            // changed.
                            if (prixOriginal != dtl.Prix || escompteOriginal != dtl.Escompte) ecrireHistorique = true;

                            // The new cost, price and discount are passed through
                            // UpdateCoutEtPrixPourLigneRetourne for this line and transaction,
                            // together with the history flag.
                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                .UpdateCoutEtPrixPourLigneRetourne(helper.MySqlCommande, dtl.IdLigneTransaction, dtl.Cout, dtl.Prix, dtl.Escompte,
                                    transactionEnCours.IdTransaction, ecrireHistorique);

                            // The grid row is remembered before the grid is refilled at the end,
                            // so the same row can be selected again.
                            rowIndex = dgvDetail.CurrentCell.RowIndex;

                            // mise a jour produit dans projet si modifie depuis bon de commande
                            if (transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente
                                && (detailEnCours.ExisteDansProjetMateriaux || detailEnCours.ExisteDansProjetInstallation)
                                && (idproduitOriginal != dtl.IdProduit))
                            {
                                // Every project row linked to this line and transaction gets the
                                // new product and description, but only when the product itself
                                // changed on a sales order line used in a project.
                                foreach (RENSATIX.Entites.Projet proj in RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                    .GetFacturation.GetLstProjetsParIdLigneTransactionEtTransaction(
                                        helper.MySqlCommande, transactionEnCours.IdTransaction, dtl.IdLigneTransaction))
                                {
                                    // A line that became free-text writes product id 0 to the
                                    // project.
                                    proj.IdProduit = dtl.IdProduit != null ? (int)dtl.IdProduit : 0;
                                    proj.Description = dtl.Description;
                                    proj.UpdateIdProduitEtDescription2(helper.MySqlCommande);
                                }
                            }

                            // Editing a line marks its truck-inventory entry as handled by the
                            // salesperson.
                            if (lstInventaireCamionDtl != null
                                && lstInventaireCamionDtl.Find(d => d.IdLigneTransaction == dtl.IdLigneTransaction && d.TraiteParVendeur == false) != null)
                            {
                                // The entry is marked once, with the second Find returning the
                                // first entry for this line id.
                                var obj = lstInventaireCamionDtl.Find(d => d.IdLigneTransaction == dtl.IdLigneTransaction);
                                if (obj != null)
                                {
                                    obj.TraiteParVendeur = true;
                                    obj.Update2(helper.MySqlCommande, null, null);
                                }
                            }

                            // Same rule as for a new line, but written with UpdatePrixRegulier
                            // because the line already exists.
                            if (prixOriginal != dtl.Prix || escompteOriginal != dtl.Escompte)
                            {
                                if (Methodes.ValiderSiRabaisClientAppliquer(helper.MySqlCommande,
                                        transactionEnCours.IdClient, produit, stock, Methodes.champDecimal(txtPrix.Text.Trim())))
                                {
                                    // With a client discount, the regular price goes back to the
                                    // stock's list price, so the discount stays visible.
                                    if (stock != null) dtl.UpdatePrixRegulier(helper.MySqlCommande, Convert.ToDecimal(stock.PrixDetail));
                                    else if (produit != null)
                                    {
                                        // Without a stock, the product's latest stock is used. If
                                        // there is none, the regular price is left as it was.
                                        RENSATIX.Entites.Stock pctStk = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                            .GetDernierStockPourProduit(helper.MySqlCommande, produit.id);
                                        if (pctStk != null) dtl.UpdatePrixRegulier(helper.MySqlCommande, Convert.ToDecimal(pctStk.PrixDetail));
                                    }
                                }
                                else dtl.UpdatePrixRegulier(helper.MySqlCommande, Methodes.champDecimal(txtPrix.Text.Trim()));
                            }

                            // Once a catalogue product is set on the line, any stored
                            // supplier-catalogue link is removed.
                            if (dtl.IdProduit != null && dtl.IdProduit > 0
                                && (RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif
                                    || RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif))
                            {
                                // The supplier-catalogue link of this line is looked up by its id.
                                RENSATIX.Entites.Transaction.Detail.DetailFournisseur detailFournisseur =
                                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailFournisseur(helper.MySqlCommande, dtl.IdLigneTransaction);
                                // No error occurs when the line has no link. Delete runs only on a
                                // link that was found.
                                if (detailFournisseur != null)
                                    detailFournisseur.Delete(helper.MySqlCommande);
                            }
                        }

                        // A free-text line picked from a supplier catalogue keeps the catalogue
                        // product link. Only one link is ever inserted.
                        if (dtl.IdProduit == null && produitFournisseur != null
                            && string.IsNullOrWhiteSpace(txtProduit.Text)
                            && (RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif
                                || RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif))
                        {
                            // Before inserting, the existing link is looked up, so a line that
                            // already has one is not linked twice.
                            RENSATIX.Entites.Transaction.Detail.DetailFournisseur df =
                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailFournisseur(
                                    helper.MySqlCommande, dtl.IdLigneTransaction);
                            if (df == null)
                            {
                                // The link stores the catalogue product's id and company code
                                // against the new or edited line id.
                                df = new RENSATIX.Entites.Transaction.Detail.DetailFournisseur(
                                    dtl.IdLigneTransaction, produitFournisseur.IdProduit, produitFournisseur.CodeProduitCompagnie);
                                df.Insert(helper.MySqlCommande);
                            }
                        }

                        // gestion facture directe
                        RENSATIX.Entites.Transaction.Facture facture = null;

                        // Reservation handling for a sales order. Changing product or stock first
                        // releases the old priority reservation and clears QteReserve.
                        if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente
                            && produit != null && !produit.IgnorerReserve && categorie.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            // For example, moving a line from stock 12 to stock 15 releases the
                            // priority on stock 12. A line that had no product or no stock before
                            // has nothing to release.
                            if (idproduitOriginal != null && idStockOriginal != null
                                && (idproduitOriginal != produit.id || (stock != null && idStockOriginal != stock.id)))
                            {
                                dtl.DeletePriorite2(helper.MySqlCommande, (int)idStockOriginal, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                                // Clearing QteReserve makes the priority code below treat the line
                                // as holding no reservation on the new stock.
                                dtl.QteReserve = null;
                            }

                            // Only a positive quantity on a reserving category creates or adjusts
                            // priorities. A specific branch selection limits the inventory to that
                            // branch.
                            if (stock != null && categorie != null && categorie.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable && dtl.QteVendue > 0)
                            {
                                // With a branch chosen in the list, only that branch's inventory
                                // is considered. Otherwise all branches are.
                                RENSATIX.Entites.GetDatabase.StructInventaire inv;
                                if (Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue) > 0)
                                    inv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire
                                        .GetInventaireParStckEtSucc(helper.MySqlCommande, (int)dtl.IdStock, (int)cmbSuccursaleSelectionnee.SelectedValue, true);
                                else
                                    inv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire
                                        .GetInventaireParStck(helper.MySqlCommande, (int)dtl.IdStock, true);

                                // A new line is given priorities from nothing, while an existing
                                // line passes its original stock and quantity so that only the
                                // difference is applied.
                                if (nouveau)
                                    Methodes.QteAPrioriserPourNouveauDetail2(helper.MySqlCommande, inv, dtl, categorie,
                                        (int)cmbSuccursaleSelectionnee.SelectedValue, null, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                                else
                                    Methodes.QteAprioriserPourDetailExistant2(helper.MySqlCommande, inv, dtl, stock, categorie,
                                        idStockOriginal, qteVendueOriginal, (int)cmbSuccursaleSelectionnee.SelectedValue,
                                        transactionEnCours.IdSuccursale, transactionEnCours.Reference);

                                // Extra quantities reserved in other branches each get their own
                                // priority.
                                if (QteReserveParSucc != null && QteReserveParSucc.Count > 0)
                                {
                                    // Each key of QteReserveParSucc is a branch id, and each value
                                    // the quantity to reserve there.
                                    foreach (KeyValuePair<int, decimal> kVp in QteReserveParSucc)
                                    {
                                        RENSATIX.Entites.GetDatabase.StructInventaire invS_res =
                                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire
                                                .GetInventaireParStckEtSucc(helper.MySqlCommande, (int)dtl.IdStock, kVp.Key, true);
                                        // Unlike the main call, which passes null, each extra
                                        // branch passes its explicit quantity kVp.Value.
                                        Methodes.QteAPrioriserPourNouveauDetail2(helper.MySqlCommande, invS_res, dtl, categorie,
                                            kVp.Key, kVp.Value, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                                    }
                                }
                            }
                            else if (stock == null && idStockOriginal != null
                                && categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable
                                && !nouveau)
                            {
                                // Removing the stock from a line in a non-reserving category
                                // releases the priority that was held on the old stock.
                                dtl.DeletePriorite2(helper.MySqlCommande, (int)idStockOriginal, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                            }
                            else if (stock != null && (dtl.QteVendue == null || dtl.QteVendue <= 0)
                                && categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable
                                && !nouveau)
                            {
                                // With a stock but a quantity of zero or less, in a non-reserving
                                // category, the stock is detached from the line and its priority
                                // removed.
                                dtl.RemoveStock2(helper.MySqlCommande);
                                dtl.DeletePriorite2(helper.MySqlCommande, stock.id, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                            }
                            else if (stock != null
                                    && categorie.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable
                                    && !nouveau)
                            {
                                // Reached only for a reserving category with a stock whose
                                // quantity is null, zero or negative, since a positive quantity
                                // takes the first branch. Its priority is removed.
                                dtl.DeletePriorite2(helper.MySqlCommande, stock.id, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                            }

                            // gestion qte ligne supprimé/mod en totalité/partiellement DE a commander (ligne commande fourn)
                            if (dtl.StatutEnCours != null && dtl.StatutEnCours.Contains(RENSATIX.Entites.Transaction.Detail.Statut.aCommander))
                            {
                                // rel is the quantity sold and req the quantity reserved, both
                                // treated as zero when null.
                                decimal rel = dtl.QteVendue ?? 0;
                                decimal req = dtl.QteReserve ?? 0;
                                // For example, 10 sold with 6 reserved leaves 4 to order from the
                                // supplier.
                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                    .UpdateQuantiteProduitACommander(helper.MySqlCommande, dtl.IdLigneTransaction, rel - req);
                            }
                        }
                        else if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente
                            && idproduitOriginal != null && idStockOriginal != null)
                        {
                            // Reached for a sales order when the line now has no product, the
                            // product ignores the reserve, or the category has no inventory
                            // management. Any priority held on the original stock is released.
                            dtl.DeletePriorite2(helper.MySqlCommande, (int)idStockOriginal, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                        }
                        else if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte
                            || typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.facture)
                        {
                            // The invoice of the transaction is looked up first, and it is created
                            // only when none exists.
                            facture = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                .GetFactureParIdTransaction(helper.MySqlCommande, transactionEnCours.IdTransaction);

                            // The first invoice line creates the invoice, consumes the next
                            // invoice number inside this transaction, and, with internal
                            // accounting, generates the client entry using the exchange rate
                            // entered above.
                            if (facture == null)
                            {
                                // The invoice date is the transaction date on screen, or the
                                // current time when that field is empty or holds DateTime's
                                // default value. The invoice is created as a "globale" type with
                                // zero totals, and its totals are filled in below.
                                facture = new RENSATIX.Entites.Transaction.Facture(0, transactionEnCours.IdTransaction,
                                    RENSATIX.Entites.Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(helper.MySqlCommande).ToString(),
                                    string.Empty,
                                    (string.IsNullOrWhiteSpace(dtpDateTransac.txtDate.Text) || dtpDateTransac.Date == new DateTime(1, 1, 1)) ? DateTime.Now : dtpDateTransac.Date,
                                    0, 0, 0, string.Empty, string.Empty, null, RENSATIX.Entites.Transaction.Facture.TypeDeFacture.globale,
                                    null, null, 0);
                                // The invoice is inserted first, so the client entry that follows
                                // can refer to it.
                                facture.Insert2(helper.MySqlCommande);
                                // The client entry is generated only when GestionDeLaComptabilite
                                // is not the acomba mode.
                                if (param.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.acomba)
                                    RENSATIX.Comptabilite.MethodesComptabilite.GenererInscriptionClient2(
                                        helper.MySqlCommande, comptabilite, recevable, client, transactionEnCours, facture, deviseTaux);
                                // The invoice list on screen is reloaded through the transaction's
                                // command, so the new invoice already shows before the commit.
                                ChargerCmbFacture2(helper.MySqlCommande);
                                // The invoice selection is refreshed with the same param object
                                // loaded at the start of the save.
                                CmbFactureSelectedIndexChanged(helper.MySqlCommande, param);
                            }

                            // Every line saved on an invoice-type transaction is linked to that
                            // one invoice, whether new or existing.
                            dtl.UpdateFacture2(helper.MySqlCommande, facture.IdFacture, null, null);

                            // A direct invoice ships immediately, so the shipped quantity always
                            // equals the sold quantity.
                            if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte)
                            {
                                // The shipped quantity copies the sold one, negative values
                                // included.
                                dtl.QteExpedie = dtl.QteVendue;
                                dtl.UpdateExpedie2(helper.MySqlCommande, null, null);
                            }

                            // Only lines that reserve stock or have no inventory management move
                            // inventory. For other categories the invoice totals below are still
                            // updated.
                            if (categorie != null && (categorie.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                            {
                                // ajustement = original − new and qteACredit = new − original. For
                                // example, 0 to −2 gives ajustement 2 and qteACredit −2, which is
                                // a return of 2.
                                decimal ajustement = (qteVendueOriginal ?? 0) - dtl.QteVendue.Value;
                                // qteACredit is the increase in quantity, so a positive value
                                // means more goods leave the stock.
                                decimal qteACredit = ajustement * decimal.MinusOne;

                                // If the branch selection cannot be converted, the user's branch
                                // is used.
                                int idSuccursaleEnCours2 = Auth.IdSuccursale;
                                // An exception from the conversion is swallowed, which leaves the
                                // user's own branch from Auth.
                                try { idSuccursaleEnCours2 = Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue); } catch (Exception) { }

                                // This branch is a return: the quantity does not grow and the line
                                // was not already a sale.
                                if (qteACredit <= 0 && (qteVendueOriginal ?? 0) <= 0)
                                {
                                    // A new return line and an edited one take different paths:
                                    // only a new line can create a return stock and send the
                                    // notification.
                                    if (detailEnCours == null)
                                    {
                                        // A return with no stock moves no inventory, but it still
                                        // sends the notification below.
                                        if (dtl.IdStock != null)
                                        {
                                            int idLocRetour = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                                .GetLocalisation.GetIdLocalisationRetour(helper.MySqlCommande, idSuccursaleEnCours2);
                                            // Depending on the category, returned goods go into a
                                            // new stock record at the branch's return location, or
                                            // are added back to the same stock there.
                                            if (categorie.RetourEnInv == RENSATIX.Entites.Categories.Retour.genereStock)
                                            {
                                                // CreerNouveauStockPourRetour2 returns the id of the
                                                // new stock, and that id replaces the line's stock.
                                                // ajustement is the positive returned quantity, for
                                                // example 2 for a −2 line.
                                                dtl.IdStock = Methodes.CreerNouveauStockPourRetour2(helper.MySqlCommande,
                                                    (int)dtl.IdProduit, (int)dtl.IdStock,
                                                    ajustement, dtl.IdLigneTransaction,
                                                    RENSATIX.Entites.MouvementInv.Provenance.facture,
                                                    transactionEnCours, idLocRetour, idSuccursaleEnCours2, null);
                                                // The new stock id is saved on the line so that
                                                // later edits refer to it.
                                                dtl.UpdateStock2(helper.MySqlCommande);
                                            }
                                            else
                                            {
                                                // The returned quantity is added to the same stock
                                                // at the branch's return location.
                                                RENSATIX.Entites.Stock.ModifierQuantite2(helper.MySqlCommande,
                                                    (int)dtl.IdStock, idLocRetour, idSuccursaleEnCours2, ajustement, null, null);
                                                // A MouvementInv is built with the positive
                                                // quantity, the facture provenance and the modifier
                                                // action, at the return location.
                                                RENSATIX.Entites.MouvementInv val = new RENSATIX.Entites.MouvementInv(helper.MySqlCommande,
                                                    (int)dtl.IdProduit, (int)dtl.IdStock,
                                                    transactionEnCours.Reference.ToString(), string.Empty,
                                                    Convert.ToDouble(ajustement),
                                                    RENSATIX.Entites.MouvementInv.Provenance.facture,
                                                    RENSATIX.Entites.MouvementInv.ActionPosee.modifier,
                                                    idSuccursaleEnCours2, idLocRetour);
                                            }
                                        }

                                        // Every new return line notifies the merchandise-return
                                        // group.
                                        RENSATIX.Entites.Notification notification = new RENSATIX.Entites.Notification();
                                        // The notification targets the merchandise-return group
                                        // and includes the line number, the user's full name and
                                        // the description.
                                        notification.AGroupeUsager = RENSATIX.Entites.Notification.GroupNotification.retourMarchandise;
                                        notification.AUsager = 0;
                                        notification.Commentaire = Langue.IsAnglais()
                                            ? $"Merchandise return was done on line {dtl.Ligne} by {Auth.Usager.Prenom + " " + Auth.Usager.Nom} | {dtl.Description}"
                                            : $"Un retour de marchandise a été fait ligne {dtl.Ligne} par {Auth.Usager.Prenom + " " + Auth.Usager.Nom} | {dtl.Description}";
                                        notification.commentaireGlobal = string.Empty;
                                        notification.Date = DateTime.Now;
                                        notification.DeUsager = Auth.Usager.Id;
                                        notification.idLigneTransaction = dtl.IdLigneTransaction;
                                        notification.numReference = transactionEnCours.Reference.ToString();
                                        notification.typeNotification = RENSATIX.Entites.Notification.TypeNotification.groupeRetourMarchandise;
                                        notification.IdTransacPrincipale = transactionEnCours.IdTransaction;
                                        notification.IdSuccursale = idSuccursaleEnCours2;
                                        // The notification is inserted through the transaction's
                                        // command, so it is saved only with the line.
                                        notification.Insert2(helper.MySqlCommande);
                                    }
                                    else
                                    {
                                        // An edited return moves only the difference. For example,
                                        // going from −2 to −5 gives ajustement 3, which is added
                                        // at the return location.
                                        if (dtl.IdStock != null)
                                        {
                                            int idLocRetour = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                                .GetLocalisation.GetIdLocalisationRetour(helper.MySqlCommande, idSuccursaleEnCours2);
                                            // ajustement is added at the return location.
                                            RENSATIX.Entites.Stock.ModifierQuantite2(helper.MySqlCommande,
                                                (int)dtl.IdStock, idLocRetour, idSuccursaleEnCours2, ajustement, null, null);
                                            // The matching movement records the same ajustement at
                                            // the return location.
                                            RENSATIX.Entites.MouvementInv val = new RENSATIX.Entites.MouvementInv(helper.MySqlCommande,
                                                (int)dtl.IdProduit, (int)dtl.IdStock,
                                                transactionEnCours.Reference.ToString(), string.Empty,
                                                Convert.ToDouble(ajustement),
                                                RENSATIX.Entites.MouvementInv.Provenance.facture,
                                                RENSATIX.Entites.MouvementInv.ActionPosee.modifier,
                                                idSuccursaleEnCours2, idLocRetour);
                                        }
                                    }
                                }
                                else // quantite negative/modifiee
                                {
                                    // A sale or a change from a previous sale: the stock is taken
                                    // from the chosen locations, or from the only location with
                                    // stock. With several locations and no choice, nothing is
                                    // taken here.
                                    RENSATIX.Entites.GetDatabase.StructInventaire inv;
                                    // A new line takes stock for the first time, while an edited
                                    // line is handled by the branch that starts with qteACredit !=
                                    // 0.
                                    if (detailEnCours == null)
                                    {
                                        // The locations picked by the user are used as given.
                                        // Their quantities are assumed to add up to the line
                                        // quantity.
                                        if (lstLocSelectionne != null)
                                        {
                                            foreach (frmSelectionnerLocalisation.Selection sel in lstLocSelectionne)
                                            {
                                                // Each selected quantity is subtracted from its
                                                // location.
                                                RENSATIX.Entites.Stock.ModifierQuantite2(helper.MySqlCommande,
                                                    (int)dtl.IdStock, sel.IdLocalisation, idSuccursaleEnCours2, -sel.Quantite, null, null);
                                                // A picking record is created only when none exists
                                                // for this line and location. An existing one is
                                                // left unchanged on this path.
                                                RENSATIX.Entites.Transaction.Cueillette cueillette =
                                                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCueillette
                                                        .GetCueillette(helper.MySqlCommande, dtl.IdLigneTransaction, sel.IdLocalisation);
                                                if (cueillette == null)
                                                {
                                                    cueillette = new RENSATIX.Entites.Transaction.Cueillette(dtl.IdLigneTransaction, sel.IdLocalisation);
                                                    cueillette.Quantite = sel.Quantite;
                                                    cueillette.Insert2(helper.MySqlCommande);
                                                }
                                                // The movement is recorded with the negative
                                                // selected quantity.
                                                RENSATIX.Entites.MouvementInv val = new RENSATIX.Entites.MouvementInv(helper.MySqlCommande,
                                                    (int)dtl.IdProduit, (int)dtl.IdStock,
                                                    transactionEnCours.Reference.ToString(), string.Empty,
                                                    Convert.ToDouble(sel.Quantite) * -1,
                                                    RENSATIX.Entites.MouvementInv.Provenance.facture,
                                                    RENSATIX.Entites.MouvementInv.ActionPosee.modifier,
                                                    idSuccursaleEnCours2, sel.IdLocalisation);
                                            }
                                        }
                                        else
                                        {
                                            // retirer dans localisations dispo
                                            List<RENSATIX.Entites.LocalisationStock> lstL =
                                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock
                                                    .GetLstLocalisationStockParIdStckEtSuccursaleSansType(helper.MySqlCommande,
                                                        (int)dtl.IdStock, idSuccursaleEnCours2,
                                                        RENSATIX.Entites.Singleton.GetInstance.Parametre.LocRetourBloque, true)
                                                    .FindAll(q => q.quantite > 0);
                                            // Stock is taken only when exactly one location of the
                                            // branch holds a positive quantity. With none or
                                            // several, nothing is taken.
                                            if (lstL.Count == 1)
                                            {
                                                // For example, a new line of 4 gives ajustement −4
                                                // and qteACredit 4, so 4 units leave that location.
                                                RENSATIX.Entites.Stock.ModifierQuantite2(helper.MySqlCommande,
                                                    (int)dtl.IdStock, lstL[0].idLocalisation, idSuccursaleEnCours2, -qteACredit, null, null);
                                                RENSATIX.Entites.Transaction.Cueillette cueillette =
                                                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCueillette
                                                        .GetCueillette(helper.MySqlCommande, dtl.IdLigneTransaction, lstL[0].idLocalisation);
                                                if (cueillette == null)
                                                {
                                                    cueillette = new RENSATIX.Entites.Transaction.Cueillette(dtl.IdLigneTransaction, lstL[0].idLocalisation);
                                                    // The picking record keeps qteACredit, the quantity
                                                    // taken.
                                                    cueillette.Quantite = qteACredit;
                                                    cueillette.Insert2(helper.MySqlCommande);
                                                }
                                                RENSATIX.Entites.MouvementInv val = new RENSATIX.Entites.MouvementInv(helper.MySqlCommande,
                                                    (int)dtl.IdProduit, (int)dtl.IdStock,
                                                    transactionEnCours.Reference.ToString(), string.Empty,
                                                    Convert.ToDouble(qteACredit) * -1,
                                                    RENSATIX.Entites.MouvementInv.Provenance.facture,
                                                    RENSATIX.Entites.MouvementInv.ActionPosee.modifier,
                                                    idSuccursaleEnCours2, lstL[0].idLocalisation);
                                            }
                                        }
                                    }
                                    else if (qteACredit != 0)
                                    {
                                        // remettre les inventaires actuels
                                        foreach (RENSATIX.Entites.Transaction.Cueillette cueillette in
                                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCueillette
                                                .GetLstCueillette(helper.MySqlCommande, dtl.IdLigneTransaction))
                                        {
                                            // Every picking recorded for the line is returned to
                                            // its location before stock is taken again, so the
                                            // line starts from its full quantity.
                                            RENSATIX.Entites.LocalisationStock locStk2 =
                                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock
                                                    .GetLocalisationStockParLocalisationetStock(helper.MySqlCommande,
                                                        cueillette.IdLocalisation, (int)dtl.IdStock);

                                            // An existing location-stock row gets the picked
                                            // quantity back and is saved with its own branch.
                                            if (locStk2 != null) { locStk2.quantite += cueillette.Quantite; locStk2.Update(helper.MySqlCommande, locStk2.idSuccursale, null, null); }
                                            else
                                            {
                                                // When the location no longer has a row for this
                                                // stock, one is created with the returned quantity,
                                                // under the branch that owns the location.
                                                locStk2 = new RENSATIX.Entites.LocalisationStock((int)dtl.IdStock,
                                                    cueillette.IdLocalisation, cueillette.Quantite);
                                                locStk2.Insert(helper.MySqlCommande,
                                                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation
                                                        .GetLocalisation(helper.MySqlCommande, cueillette.IdLocalisation).IdSuccursale, null, null);
                                            }
                                            // The picking record is deleted after its quantity has
                                            // been given back.
                                            cueillette.Delete2(helper.MySqlCommande);
                                            // The movement records the positive quantity put back
                                            // at each location.
                                            RENSATIX.Entites.MouvementInv val = new RENSATIX.Entites.MouvementInv(helper.MySqlCommande,
                                                (int)dtl.IdProduit, (int)dtl.IdStock,
                                                transactionEnCours.Reference.ToString(), string.Empty,
                                                Convert.ToDouble(cueillette.Quantite),
                                                RENSATIX.Entites.MouvementInv.Provenance.facture,
                                                RENSATIX.Entites.MouvementInv.ActionPosee.modifier,
                                                idSuccursaleEnCours2, cueillette.IdLocalisation);
                                        }

                                        // After the restore, the user's selection decides where
                                        // the new quantity is taken from.
                                        if (lstLocSelectionne != null)
                                        {
                                            // Each selected quantity is subtracted from its
                                            // location, the same way as for a new line.
                                            foreach (frmSelectionnerLocalisation.Selection sel in lstLocSelectionne)
                                            {
                                                RENSATIX.Entites.Stock.ModifierQuantite2(helper.MySqlCommande,
                                                    (int)dtl.IdStock, sel.IdLocalisation, idSuccursaleEnCours2, -sel.Quantite, null, null);
                                                RENSATIX.Entites.Transaction.Cueillette cueillette =
                                                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCueillette
                                                        .GetCueillette(helper.MySqlCommande, dtl.IdLigneTransaction, sel.IdLocalisation);
                                                // An existing picking is merged with the new
                                                // quantity. A total of zero deletes it.
                                                if (cueillette != null)
                                                {
                                                    cueillette.Quantite += sel.Quantite;
                                                    if (cueillette.Quantite == 0) cueillette.Delete2(helper.MySqlCommande);
                                                    else cueillette.Update2(helper.MySqlCommande);
                                                }
                                                else
                                                {
                                                    // Without an earlier picking, a new one is created
                                                    // with the selected quantity.
                                                    cueillette = new RENSATIX.Entites.Transaction.Cueillette(dtl.IdLigneTransaction, sel.IdLocalisation);
                                                    cueillette.Quantite = sel.Quantite;
                                                    cueillette.Insert2(helper.MySqlCommande);
                                                }
                                                // As for a new line, the movement records the
                                                // negative selected quantity.
                                                RENSATIX.Entites.MouvementInv val = new RENSATIX.Entites.MouvementInv(helper.MySqlCommande,
                                                    (int)dtl.IdProduit, (int)dtl.IdStock,
                                                    transactionEnCours.Reference.ToString(), string.Empty,
                                                    Convert.ToDouble(sel.Quantite) * -1,
                                                    RENSATIX.Entites.MouvementInv.Provenance.facture,
                                                    RENSATIX.Entites.MouvementInv.ActionPosee.modifier,
                                                    idSuccursaleEnCours2, sel.IdLocalisation);
                                            }
                                        }
                                        else
                                        {
                                            // Without a location choice, a previous sale is taken
                                            // again in full from the only stocked location. A
                                            // previous return is reversed through the return
                                            // location.
                                            if (qteVendueOriginal > 0)
                                            {
                                                // Only locations of the branch that still hold a
                                                // positive quantity are listed, using
                                                // LocRetourBloque from the Singleton parameters.
                                                List<RENSATIX.Entites.LocalisationStock> lstL2 =
                                                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock
                                                        .GetLstLocalisationStockParIdStckEtSuccursaleSansType(helper.MySqlCommande,
                                                            (int)dtl.IdStock, idSuccursaleEnCours2,
                                                            RENSATIX.Entites.Singleton.GetInstance.Parametre.LocRetourBloque, true)
                                                        .FindAll(q => q.quantite > 0);
                                                // For example, changing 5 to 7 puts the 5 picked
                                                // units back, then takes all 7 from the single
                                                // stocked location. With several stocked locations,
                                                // nothing is taken.
                                                if (lstL2.Count == 1)
                                                {
                                                    // The full new quantity is subtracted, not only the
                                                    // difference.
                                                    RENSATIX.Entites.Stock.ModifierQuantite2(helper.MySqlCommande,
                                                        (int)dtl.IdStock, lstL2[0].idLocalisation, idSuccursaleEnCours2, dtl.QteVendue.Value * decimal.MinusOne, null, null);
                                                    RENSATIX.Entites.Transaction.Cueillette cueillette =
                                                        RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCueillette
                                                            .GetCueillette(helper.MySqlCommande, dtl.IdLigneTransaction, lstL2[0].idLocalisation);
                                                    if (cueillette == null)
                                                    {
                                                        cueillette = new RENSATIX.Entites.Transaction.Cueillette(dtl.IdLigneTransaction, lstL2[0].idLocalisation);
                                                        // The picking record receives the whole new quantity
                                                        // taken.
                                                        cueillette.Quantite = dtl.QteVendue.Value;
                                                        cueillette.Insert2(helper.MySqlCommande);
                                                    }
                                                    RENSATIX.Entites.MouvementInv val7 = new RENSATIX.Entites.MouvementInv(helper.MySqlCommande,
                                                        (int)dtl.IdProduit, (int)dtl.IdStock,
                                                        transactionEnCours.Reference.ToString(), string.Empty,
                                                        Convert.ToDouble(dtl.QteVendue.Value) * -1,
                                                        RENSATIX.Entites.MouvementInv.Provenance.facture,
                                                        RENSATIX.Entites.MouvementInv.ActionPosee.modifier,
                                                        idSuccursaleEnCours2, lstL2[0].idLocalisation);
                                                }
                                            }
                                            else if (qteVendueOriginal < 0)
                                            {
                                                // The return location of the current branch is used
                                                // for this adjustment.
                                                int idLocRetour = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                                    .GetLocalisation.GetIdLocalisationRetour(helper.MySqlCommande, idSuccursaleEnCours2);
                                                // For example, going from −2 to 3 gives ajustement
                                                // −5, which is applied at the return location.
                                                RENSATIX.Entites.Stock.ModifierQuantite2(helper.MySqlCommande,
                                                    (int)dtl.IdStock, idLocRetour, idSuccursaleEnCours2, ajustement, null, null);
                                                // The movement records the same ajustement at the
                                                // return location.
                                                RENSATIX.Entites.MouvementInv val6 = new RENSATIX.Entites.MouvementInv(helper.MySqlCommande,
                                                    (int)dtl.IdProduit, (int)dtl.IdStock,
                                                    transactionEnCours.Reference.ToString(), string.Empty,
                                                    Convert.ToDouble(ajustement),
                                                    RENSATIX.Entites.MouvementInv.Provenance.facture,
                                                    RENSATIX.Entites.MouvementInv.ActionPosee.modifier,
                                                    idSuccursaleEnCours2, idLocRetour);
                                            }
                                        }
                                    }

                                    // The branch inventory is read again after the changes above,
                                    // so its figures include the quantities just moved.
                                    inv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire
                                        .GetInventaireParStckEtSucc(helper.MySqlCommande, (int)dtl.IdStock, idSuccursaleEnCours2, false);
                                    // If available stock (on hand − reserved + on order) is
                                    // negative, reservations on inventory are reduced, starting
                                    // with the highest order. For example, with −3 available and
                                    // priorities of 2 then 5, the first is deleted and the second
                                    // drops to 4.
                                    if (inv.enmain - inv.reserve + inv.encommande < 0)
                                    {
                                        // The amount to release is the size of the shortfall, so
                                        // −3 available means 3 units of reservations on inventory.
                                        decimal qteACreditEnInv = Math.Abs(inv.enmain - inv.reserve + inv.encommande);
                                        // Only priorities reserved on inventory are considered, in
                                        // descending Ordre, so the latest priorities lose their
                                        // quantity first.
                                        List<RENSATIX.Entites.Transaction.Priorite> lstPriorite =
                                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite
                                                .GetPrioriteParStckEtSucc(helper.MySqlCommande, (int)dtl.IdStock, idSuccursaleEnCours2)
                                                .FindAll(p => p.QteReserveSur == RENSATIX.Entites.Transaction.Priorite.ReserveSur.inventaire)
                                                .OrderByDescending(p => p.Ordre).ToList();
                                        foreach (RENSATIX.Entites.Transaction.Priorite pri in lstPriorite)
                                        {
                                            // A priority larger than what is left is reduced by
                                            // that amount, and nothing remains to release.
                                            if (pri.Quantite > qteACreditEnInv)
                                            {
                                                pri.UpdateQte2(helper.MySqlCommande, pri.Quantite - qteACreditEnInv, true, transactionEnCours.Reference);
                                                qteACreditEnInv = 0;
                                            }
                                            else
                                            {
                                                // A priority equal to or smaller than what is left
                                                // is deleted, and its quantity counts toward the
                                                // release.
                                                qteACreditEnInv -= pri.Quantite;
                                                pri.Delete2(helper.MySqlCommande, true, transactionEnCours.Reference);
                                            }
                                            // The loop stops once the shortfall is covered, and
                                            // the other priorities keep their quantities.
                                            if (qteACreditEnInv <= 0) break;
                                        }
                                    }
                                }
                            }

                            // update totaux facture
                            List<RENSATIX.Entites.Transaction.Detail> lstPurchase = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                .GetFacturation.GetLstDetailParFacture(helper.MySqlCommande, facture.IdFacture);
                            // The invoice subtotal is rebuilt from all its lines with the same
                            // double rounding as the line amount, then the taxes are derived from
                            // it.
                            decimal prixTotalTF = lstPurchase.Sum(dd =>
                            {
                                // Null quantity, price or discount count as zero, so an incomplete
                                // line adds nothing.
                                decimal qteLigne = dd.QteVendue ?? 0;
                                decimal prixLigne = dd.Prix ?? 0;
                                decimal escLigne = dd.Escompte ?? 0;
                                // For example, 3 × round(19.99 − 19.99 × 0.15) = 3 × 16.99 =
                                // 50.97. Escompte is a fraction here, as saved above.
                                return Math.Round(qteLigne * Math.Round(prixLigne - prixLigne * escLigne, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                            });
                            // The taxable total comes from the database, while the subtotal is
                            // computed in memory from the invoice's lines.
                            decimal taxableTF = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                .GetTotauxTaxableParIdFacture(helper.MySqlCommande, facture.IdFacture);
                            // GetTotauxParSousTotal2 returns the subtotal, the two taxes and their
                            // labels for this transaction.
                            RENSATIX.Entites.GetDatabase.StructTotaux resultat = RENSATIX.Comptabilite.MethodesComptabilite
                                .GetTotauxParSousTotal2(helper.MySqlCommande, prixTotalTF, taxableTF, transactionEnCours.IdTransaction);
                            // The invoice totals are replaced on every save, so they always follow
                            // the latest set of lines.
                            facture.UpdateTotaux2(helper.MySqlCommande, resultat.soustotal, resultat.taxe1, resultat.taxe2,
                                resultat.libelleTaxe1, resultat.libelleTaxe2, null, null);

                            // As with the invoice creation, the client entry is changed only when
                            // accounting is not in the acomba mode.
                            if (param.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.acomba)
                            {
                                RENSATIX.Comptabilite.Client.InscriptionClient inscriptionClient =
                                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInscriptionClient
                                        .GetInscriptionParIdFacture(helper.MySqlCommande, facture.IdFacture);
                                // The client entry is updated with the exchange rate it already
                                // has, so the rate stays as first entered.
                                RENSATIX.Comptabilite.MethodesComptabilite.ModifierInscriptionClient2(helper.MySqlCommande,
                                    comptabilite, recevable, inscriptionClient, facture, transactionEnCours.IdTaxeGroupe,
                                    inscriptionClient.ExchangeRate);
                            }

                            // Selling a product whose reservation was overridden raises an urgent
                            // order notification naming the user who authorized it.
                            if (reserveIgnore)
                            {
                                // reserveIgnore is a form field set when the reservation was
                                // overridden before the save. The approver named in the text is
                                // the field this.autorisePar, not the local autorisePar.
                                RENSATIX.Entites.Notification notification = new RENSATIX.Entites.Notification();
                                notification.AGroupeUsager = RENSATIX.Entites.Notification.GroupNotification.commande;
                                notification.Commentaire = Langue.IsAnglais()
                                    ? $"This product {dtl.Description} was allowed to be sold by {this.autorisePar} and is now out of stock."
                                    : $"Ce produit {dtl.Description} réservé en inventaire a été autorisé à être vendu par {this.autorisePar} et est maintenant en rupture de stock";
                                notification.commentaireGlobal = string.Empty;
                                notification.Date = DateTime.Now;
                                notification.DeUsager = Auth.Usager.Id;
                                notification.idLigneTransaction = dtl.IdLigneTransaction;
                                notification.numReference = transactionEnCours.Reference.ToString();
                                notification.typeNotification = RENSATIX.Entites.Notification.TypeNotification.commandeUrgente;
                                // This notification uses the user's own branch, while the return
                                // notification uses the branch chosen on screen.
                                notification.IdSuccursale = Auth.IdSuccursale;
                                // The notification is inserted inside the transaction, so it is
                                // saved only when the line is.
                                notification.Insert2(helper.MySqlCommande);
                            }
                        }

                        // succursale de reservation
                        if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente
                            && produit != null && categorie != null && categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible)
                        {
                            // Only a sales order line in a category that reserves the available
                            // quantity keeps a reservation branch. Every other line has that
                            // record deleted.
                            RENSATIX.Entites.Transaction.Detail.IgnorerReserve objIgnorerReserve = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                .GetFacturation.GetSuccursaleReserve(helper.MySqlCommande, dtl.IdLigneTransaction);
                            // The first save of such a line inserts the record with the branch
                            // chosen on screen.
                            if (objIgnorerReserve == null)
                            {
                                // The selected value is unboxed directly to int, so a branch must
                                // be selected here.
                                objIgnorerReserve = new RENSATIX.Entites.Transaction.Detail.IgnorerReserve(dtl.IdLigneTransaction, (int)cmbSuccursaleSelectionnee.SelectedValue);
                                // The record is inserted through the transaction's command.
                                objIgnorerReserve.Insert2(helper.MySqlCommande, null, null);
                            }
                            else if (cmbSuccursaleSelectionnee.SelectedValue != null)
                                objIgnorerReserve.UpdateSuccursale2(helper.MySqlCommande, (int)cmbSuccursaleSelectionnee.SelectedValue, null, null);
                        }
                        else
                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.DeleteSuccursaleReserve(
                                helper.MySqlCommande, dtl.IdLigneTransaction);

                        // installation detaille
                        if ((transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.soumission
                             || transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente)
                            && (categorie != null && categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.installation)
                            && lstInstallationDetaille != null)
                            lstInstallationDetaille.FindAll(x => x.TypeDeLigne == RENSATIX.Entites.Transaction.InstallationDetaille.TypeLigne.detail)
                                .ForEach(inst => { inst.IdLigneTransaction = dtl.IdLigneTransaction; inst.Insert2(helper.MySqlCommande); });

                        // procedes de fabrication
                        if (RENSATIX.Entites.Singleton.GetInstance.GetModuleFabricationActif
                            && (transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.soumission
                                || transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente)
                            && categorie != null
                            && (categorie.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable
                                || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                            && lstProcedes != null)
                        {
                            // Records whether any process was added, because only then may the
                            // current work station change.
                            bool procedeajoute = false;
                            // The manufacturing product of this line, when there is one, also
                            // receives each new process.
                            RENSATIX.Entites.Produit.Fabrication fabproduit =
                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFabrication
                                    .GetProduitFabricationParIdLigneTransaction(helper.MySqlCommande, dtl.IdLigneTransaction);
                            // Existing processes are updated. New ones are inserted and mirrored
                            // on the manufacturing product. If production already started, the
                            // current work station is recalculated.
                            lstProcedes.ForEach(p =>
                            {
                                // A process with a positive id already exists and is updated in
                                // place.
                                if (p.IdTransactionDetailProcede > 0) p.Update(helper.MySqlCommande);
                                else
                                {
                                    procedeajoute = true;
                                    // A new process is attached to this line id before it is
                                    // inserted, which works for a new line because the line was
                                    // inserted earlier.
                                    p.IdTransactionDetail = dtl.IdLigneTransaction;
                                    p.Insert(helper.MySqlCommande);

                                    if (fabproduit != null)
                                    {
                                        // The mirrored process refers to the process, the option
                                        // and the new line-process id. The remaining arguments are
                                        // constants.
                                        RENSATIX.Entites.Produit.Fabrication.Procede procede =
                                            new RENSATIX.Entites.Produit.Fabrication.Procede(
                                                fabproduit.IdFabricationProduit, p.IdProcedeFabrication,
                                                false, p.IdTransactionDetailProcede, p.OptionSupplementaire,
                                                null, false, null, false, string.Empty, 0);
                                        procede.Insert(helper.MySqlCommande);
                                    }
                                }
                            });
                            // Work stations are recalculated only when a process was added and
                            // production has already started (DateDebut set).
                            if (procedeajoute && fabproduit != null && fabproduit.DateDebut != null)
                                Methodes.CalculerPosteFabricationActuel(helper.MySqlCommande, fabproduit.IdFabricationProduit);
                        }

                        // pièce jointe PDF si nouveau
                        if (nouveau && pdf_store.HasValue)
                        {
                            // Only a new line receives the stored PDF. Editing a line never adds
                            // another attachment.
                            RENSATIX.Entites.Transaction.Detail.PJ pj = new RENSATIX.Entites.Transaction.Detail.PJ();
                            pj.IdLigneTransaction = dtl.IdLigneTransaction;
                            // The file name is cut to 255 characters to fit the column.
                            pj.FileName = pdf_store.Value.FileName.Substring(0, Math.Min(pdf_store.Value.FileName.Length, 255));
                            // The attachment is saved with its file content and the MIME type
                            // "application/pdf".
                            pj.File = pdf_store.Value.File;
                            pj.MimeType = "application/pdf";
                            // The attachment number is the next form number for the transaction
                            // and its reference.
                            pj.Numero = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                .GetProchainNumeroFormulaireStore(helper.MySqlCommande, transactionEnCours.IdTransaction, transactionEnCours.Reference);
                            // The attachment is inserted within the same transaction as the line.
                            pj.Insert2(helper.MySqlCommande);
                        }

                        // recalculer le prix de l'ensemble produit si une sous-ligne change
                        if ((qteVendueOriginal != dtl.QteVendue || prixOriginal != dtl.Prix || escompteOriginal != dtl.Escompte)
                            && dtl.IdTransactionEnsemble != null)
                        {
                            // The parent bundle row is found in the grid list lstDetail through
                            // the line's IdTransactionEnsemble.
                            RENSATIX.Entites.Transaction.Detail detailTransactionEnsemble = lstDetail.Find(d =>
                                d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.ensemble
                                && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
                            // The bundle transaction and its definition are read from the database
                            // to get Prix, Quantite and GelerPrix.
                            RENSATIX.Entites.Transaction.EnsembleProduit transactionEnsemble =
                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                    .GetTransactionEnsembleProduitParIdTransactionEnsemble(helper.MySqlCommande, detailTransactionEnsemble.IdTransactionEnsemble.Value);
                            RENSATIX.Ensemble_produits.EnsembleProduit ens =
                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetEnsembleProduit
                                    .GetEnsembleProduitParId(helper.MySqlCommande, transactionEnsemble.IdEnsemble);

                            // Only a bundle with a frozen price has its unit price recalculated.
                            // Otherwise the bundle price is left as stored.
                            if (ens.GelerPrix)
                            {
                                List<RENSATIX.Entites.Transaction.Detail> detailsEnsemble = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                    .GetFacturation.GetLstDetailParTransacEnsemblePourAffichage(helper.MySqlCommande, transactionEnCours.IdTransaction, transactionEnsemble.IdTransactionEnsemble);

                                // The total leaves out detail lines that carry the adjustment
                                // product IdProduitAjustementEnsembleProduit, and rounds each
                                // quantity × PrixVente to cents.
                                decimal totalDetailEnsemble = detailsEnsemble.FindAll(d => d.TypeLigne != RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail
                                        || d.IdProduit == null || d.IdProduit != param.IdProduitAjustementEnsembleProduit)
                                    .Sum(t => Math.Round((t.QteVendue ?? 0) * t.PrixVente, 2, MidpointRounding.AwayFromZero));

                                if (transactionEnsemble.Prix != null)
                                {
                                    // The target passed for redistribution is the bundle's unit
                                    // price times its quantity. For example, 50.00 × 3 = 150.00 is
                                    // spread over the sub-lines by RedistribuerPrixUpdate2.
                                    RedistribuerPrixUpdate2(helper.MySqlCommande, ref detailsEnsemble, transactionEnsemble.Prix.Value * transactionEnsemble.Quantite, totalDetailEnsemble, ens.GelerPrix, true);
                                    // After redistribution the total is rebuilt from the sub-lines
                                    // with the same double rounding as the invoice. Here Escompte
                                    // is divided by 100, because these lines carry the discount as
                                    // a percent.
                                    totalDetailEnsemble = detailsEnsemble.FindAll(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail)
                                        .Sum(t => Math.Round((t.QteVendue ?? 0) * Math.Round((t.Prix ?? 0) - (t.Prix ?? 0) * ((t.Escompte ?? 0) / 100), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));
                                }

                                // A quantity of zero skips the division and keeps the total as the
                                // price.
                                if (transactionEnsemble.Quantite != 0)
                                    totalDetailEnsemble = Math.Round(totalDetailEnsemble / transactionEnsemble.Quantite, 2, MidpointRounding.AwayFromZero);

                                // For example, a total of 150.00 over a quantity of 3 stores a
                                // unit price of 50.00.
                                transactionEnsemble.Prix = totalDetailEnsemble;
                                // The new bundle price is written inside the open transaction.
                                transactionEnsemble.UpdatePrix2(helper.MySqlCommande, null, null);
                            }
                        }

                        // The purchase surcharge is recalculated for the whole transaction after
                        // each line save, using the cached categories and installation statuses.
                        Methodes.CalculerSurchargeAchat(helper.MySqlCommande,
                            transactionEnCours.IdTransaction, transactionEnCours,
                            Auth.Usager.Id, RENSATIX.Entites.Singleton.GetInstance.LstCategories2,
                            RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation,
                            Langue.IsAnglais());

                        // Quotations have no profitability record.
                        if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission)
                            Methodes.EnregistrerProfitabilite2(helper.MySqlCommande, transactionEnCours.IdTransaction);

                        // qte and prix are copied so that the online-order conversions below do
                        // not change the saved line.
                        decimal qte = dtl.QteVendue ?? 0;
                        // A null price counts as zero for the online order.
                        decimal prix = dtl.Prix ?? 0;

                        // SI la transaction est en ligne il faut mettre a jour le prix dans la boutique web si: prix ou qte modifie par commercant
                        if (transactionEnCours.IdCommandeEnLigne != null && transactionEnCours.IdCommandeEnLigne > 0 && qte > 0)
                        {
                            // A line without a product is sent as taxable.
                            bool taxable = true;
                            if (produit != null)
                            {
                                // Only a product flagged EstNonTaxable is sent as non-taxable.
                                if (produit.EstNonTaxable) taxable = false;
                            }
                            ShopifySync.Synchronisation synchro;

                            // The container size comes from the stock, or from the product's
                            // latest stock. A size of 0 turns the conversion below off.
                            decimal contenantTotal = 0;
                            // stock.ContenantTotal is used directly when the line has a stock.
                            if (stock != null) contenantTotal = stock.ContenantTotal;
                            else if (produit != null)
                            {
                                // Without a stock, the product's latest stock gives the container
                                // size.
                                RENSATIX.Entites.Stock dernierStk = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation
                                    .GetDernierStockPourProduit(helper.MySqlCommande, produit.id);
                                if (dernierStk != null) contenantTotal = dernierStk.ContenantTotal;
                            }
                            // For products sold by content, the quantity is converted to
                            // containers and the price scaled the other way. For example, 24 units
                            // at 2.50 with 12 per box give 2 boxes at 30.00.
                            if (produit != null && (int)produit.ControleQuantite != (int)RENSATIX.Entites.Produit.ControleDeLaQuantite.aucun && contenantTotal > 0)
                            {
                                // The quantity is rounded to whole containers.
                                qte = Math.Round(qte / contenantTotal, 0, MidpointRounding.AwayFromZero);
                                // The price is scaled by the container size and rounded to cents.
                                prix = Math.Round(prix * contenantTotal, 2, MidpointRounding.AwayFromZero);
                            }
                            else if (qte % 1 != 0)
                            {
                                // A fractional quantity on a new line is rounded, and the price is
                                // adjusted to keep the subtotal. For example, 2.4 × 10.00 becomes
                                // 2 × 12.00. An edit rounds the quantity only.
                                if (nouveau)
                                {
                                    // anciensubtotal keeps the unrounded quantity, and the new
                                    // price is derived from it.
                                    decimal anciensubtotal = qte;
                                    qte = Math.Round(qte, 0, MidpointRounding.AwayFromZero);
                                    // A quantity under 0.5 would round to 0, so it goes up to 1
                                    // instead. For example, 0.4 at 10.00 becomes 1 at 4.00.
                                    if (qte == 0) qte = Math.Ceiling(anciensubtotal);
                                    // The new price is (original quantity × price) ÷ rounded
                                    // quantity, rounded to cents.
                                    prix = Math.Round(anciensubtotal * prix / qte, 2, MidpointRounding.AwayFromZero);
                                    string strmsg;
                                    if (Langue.IsAnglais()) strmsg = "Since Shopify only accepts an integer as a quantity, Rensatix synced the product with a quantity of " + qte.ToString() + " and a price of " + prix.ToString("C") + " to Shopify to reflect the subtotal in Rensatix as accurately as possible.";
                                    else strmsg = "Puisque Shopify accepte seulement un nombre entier comme quantité, Rensatix a synchronisé vers Shopify le produit avec une quantité de " + qte.ToString() + " et un prix de " + prix.ToString("C") + " pour refléter le plus précis possible le sous-total dans Rensatix.";
                                    // The user is told which quantity and price were sent.
                                    MessageBox.Show(strmsg, "Attention");
                                }
                                else
                                {
                                    // For an edited line only the quantity is rounded. For
                                    // example, 2.4 becomes 2 while the price stays the same.
                                    qte = Math.Round(qte, 0, MidpointRounding.AwayFromZero);
                                    string strmsg;
                                    if (Langue.IsAnglais()) strmsg = "Since Shopify only accepts an integer as a quantity, Rensatix synced the product with a quantity of " + qte.ToString() + " to Shopify to reflect the subtotal in Rensatix as accurately as possible.";
                                    else strmsg = "Puisque Shopify accepte seulement un nombre entier comme quantité, Rensatix a synchronisé vers Shopify le produit avec une quantité de " + qte.ToString() + " pour refléter le plus précis possible le sous-total dans Rensatix.";
                                    // The message reports only the rounded quantity.
                                    MessageBox.Show(strmsg, "Attention");
                                }
                            }
                            // A separate synchronisation object is built from its own connection
                            // string, outside the open MySQL transaction.
                            synchro = new ShopifySync.Synchronisation(Util.GetConnectionString(null, true, null), Util.IdClientRensatix);
                            // The online settings returned here are used to build the GraphQL
                            // client.
                            ShopifySync.Poco.Parametre parametreShopify = synchro.GetParametreEnLigne();
                            // The client targets the shop recorded on the transaction,
                            // BoutiqueDeLaCommandeEnLigne.
                            HttpClient httpClient = synchro.BuildHttpClientGraphQL(parametreShopify, transactionEnCours.BoutiqueDeLaCommandeEnLigne);
                            // Order edits in Shopify follow begin, change, then commit. The
                            // calculated order gives the ids used by every later mutation.
                            string graphqlData = "mutation { orderEditBegin(id:\"gid://shopify/Order/" + transactionEnCours.IdCommandeEnLigne.Value.ToString() + "\") { calculatedOrder { id lineItems(first:100) { nodes { id title quantity } } } userErrors { field message } } }";
                            // GraphClientSendAsync returns the response message itself, and the
                            // code reads it without awaiting.
                            HttpResponseMessage rz = synchro.GraphClientSendAsync(httpClient, graphqlData);
                            string erreurAPIShopify = rz.Content.ReadAsStringAsync().Result;
                            if (!rz.IsSuccessStatusCode)
                            {
                                // A failed sync only shows a message. The database work above is
                                // still committed after the grid refresh.
                                MsgErreurSynchroVersShopify();
                            }
                            else
                            {
                                // The calculated order from orderEditBegin gives the edit-session
                                // id used in every mutation that follows.
                                ShopifySync.Poco.GraphQL.Calculatedorder caledorder = rz.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result.data.orderEditBegin.calculatedOrder;
                                // The receivable's currency supplies the ISO code sent with a
                                // custom item's price.
                                RENSATIX.Comptabilite.Devise devise = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(helper.MySqlCommande, recevable.IdDevise);
                                // GetShopifyID returns 0 for a line that was never synced, which
                                // sends it down the add path.
                                long shopify_id = dtl.GetShopifyID(helper.MySqlCommande);
                                // A new line, or one never synced, is added to the order.
                                // Otherwise the existing line is changed.
                                if ((nouveau || shopify_id == 0) && caledorder != null)
                                {
                                    // SAJOUTER UN NOUVEAU PRODUIT
                                    long shopify_productid = 0;
                                    // Both ids start at 0, which means no matching variant or
                                    // product.
                                    long shopify_productvariantid = 0;
                                    if (produit != null)
                                    {
                                        // A variant is looked up first for the product in this
                                        // shop.
                                        shopify_productvariantid = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit
                                            .GetShopifyIDPourUneCombinaison(helper.MySqlCommande, produit.id, transactionEnCours.BoutiqueDeLaCommandeEnLigne);
                                        // Only when no variant exists is the product itself looked
                                        // up.
                                        if (shopify_productvariantid == 0) shopify_productid = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit
                                                .GetShopifyIDPourUnProduit(helper.MySqlCommande, produit.id, transactionEnCours.BoutiqueDeLaCommandeEnLigne);
                                        // A product variant is reused only if its price matches
                                        // the Rensatix price and it is not already on the order.
                                        // Otherwise a custom item carries the exact price.
                                        if (shopify_productvariantid == 0 && shopify_productid > 0)
                                        {
                                            // Only the product's first variant is queried, with
                                            // its id and price.
                                            string graphqldataPV = "{ product(id:\"gid://shopify/Product/" + shopify_productid.ToString() + "\") { variants(first: 1) { nodes { id price } } } }";
                                            // This query is sent through the same client, and its
                                            // response replaces rz.
                                            rz = synchro.GraphClientSendAsync(httpClient, graphqldataPV);
                                            if (!rz.IsSuccessStatusCode)
                                            {
                                                MsgErreurSynchroVersShopify();
                                            }
                                            else
                                            {
                                                ShopifySync.Poco.GraphQL.Product productResultVariantShopify = rz.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result.data.product;
                                                // The variant is kept only when its price equals
                                                // prix exactly. Its numeric id is the last segment
                                                // of the gid after the final "/".
                                                if (productResultVariantShopify.variants.nodes[0].price == prix) shopify_productvariantid = Convert.ToInt64(productResultVariantShopify.variants.nodes[0].id.Split('/').Last());
                                            }
                                        }
                                        else if (shopify_productvariantid > 0)
                                        {
                                            // When a variant id is already known, its current
                                            // price is checked.
                                            string graphqldataPV = "{ productVariant(id:\"gid://shopify/ProductVariant/" + shopify_productvariantid.ToString() + "\") { price } }";
                                            rz = synchro.GraphClientSendAsync(httpClient, graphqldataPV);
                                            if (!rz.IsSuccessStatusCode)
                                            {
                                                MsgErreurSynchroVersShopify();
                                            }
                                            else
                                            {
                                                ShopifySync.Poco.GraphQL.Productvariant productResultVariantShopify = rz.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result.data.productvariant;
                                                // A price different from prix drops the variant, and
                                                // a custom item is used instead.
                                                if (productResultVariantShopify.price != prix) shopify_productvariantid = 0;
                                            }
                                        }
                                    }
                                    // Only a kept variant is checked against the lines already on
                                    // the order.
                                    if (shopify_productvariantid > 0)
                                    {
                                        // The order query reads the variant ids of the first 100
                                        // line items only.
                                        string graphqldataOI2 = "{ order(id:\"gid://shopify/Order/" + transactionEnCours.IdCommandeEnLigne.Value.ToString() + "\") { id lineItems(first: 100) { nodes { variant { id } } } } }";
                                        rz = synchro.GraphClientSendAsync(httpClient, graphqldataOI2);
                                        // The response is parsed without checking its status code
                                        // first.
                                        ShopifySync.Poco.GraphQL.Lineitems.Node[] lineitems_etax = rz.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result.data.order.lineItems.nodes;
                                        foreach (ShopifySync.Poco.GraphQL.Lineitems.Node lineItem_temp in lineitems_etax.ToList().FindAll(l => l.variant != null))
                                        {
                                            // Line items without a variant were filtered out
                                            // above. A matching variant id sends the line to the
                                            // custom-item path.
                                            if (lineItem_temp.variant.id == "gid://shopify/ProductVariant/" + shopify_productvariantid.ToString())
                                            {
                                                shopify_productvariantid = 0;
                                                break;
                                            }
                                        }
                                    }
                                    // Holds the calculated line item returned by either add
                                    // mutation. It is needed to attach the discount.
                                    ShopifySync.Poco.GraphQL.Calculatedlineitem calcitem = null;
                                    // With no usable variant, the line is added as a custom item
                                    // with its own title, quantity, taxable flag and price.
                                    if (shopify_productvariantid == 0)
                                    {
                                        // Backslashes and quotes in the description are escaped,
                                        // because it goes inside a GraphQL string.
                                        graphqlData = "mutation { orderEditAddCustomItem(id:\"" + caledorder.id + "\", title:\"" + dtl.Description.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\", quantity:" + qte.ToString("N0") +
                                            ", taxable:" + taxable.ToString().ToLower() + ", price:{ amount:" + prix.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + ", currencyCode:" + devise.IsoCode + " }) { calculatedLineItem { id } userErrors { field message } } }";
                                        rz = synchro.GraphClientSendAsync(httpClient, graphqlData);
                                        // The new calculated line item is taken from
                                        // orderEditAddCustomItem in the response.
                                        calcitem = rz.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result.data.orderEditAddCustomItem.calculatedLineItem;
                                    }
                                    else
                                    {
                                        // A variant is added by its gid with the line quantity,
                                        // and Shopify supplies its price.
                                        graphqlData = "mutation { orderEditAddVariant(id:\"" + caledorder.id + "\", quantity:" + qte.ToString("N0") + ", variantId:\"gid://shopify/ProductVariant/" + shopify_productvariantid.ToString() + "\") { calculatedLineItem { id } userErrors { field message } } }";
                                        rz = synchro.GraphClientSendAsync(httpClient, graphqlData);
                                        // The calculated line item is taken from
                                        // orderEditAddVariant.
                                        calcitem = rz.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result.data.orderEditAddVariant.calculatedLineItem;
                                    }
                                    // Only the status of the add mutation is checked before the
                                    // discount and the commit.
                                    if (!rz.IsSuccessStatusCode)
                                    {
                                        // On failure the edit session is not committed, so the
                                        // order stays as it was.
                                        MsgErreurSynchroVersShopify();
                                    }
                                    else
                                    {
                                        // dtl.Escompte is a fraction, so multiplying by 100 gives
                                        // percentage points. For example, 0.15 is sent as 15.00.
                                        decimal escompte_temp = dtl.Escompte ?? 0;
                                        decimal discount_value = escompte_temp * 100;
                                        // A zero discount sends no discount mutation, and a
                                        // missing calculated line item skips it too.
                                        if (discount_value > 0 && calcitem != null)
                                        {
                                            // Add a discount of type percent for this line
                                            graphqlData = "mutation { orderEditAddLineItemDiscount(discount: { percentValue:" + discount_value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " }, id:\"" + caledorder.id + "\", lineItemId:\"" + calcitem.id + "\") { userErrors { field message } } }";
                                            // The status of the discount response is not checked
                                            // before the commit.
                                            rz = synchro.GraphClientSendAsync(httpClient, graphqlData);
                                        }
                                        // Commit!
                                        graphqlData = "mutation { orderEditCommit(id:\"" + caledorder.id + "\") { order { id lineItems(reverse:true, first:1) { nodes { id title } } } userErrors { field message } } }";
                                        // The commit asks for the newest line item only
                                        // (reverse:true, first:1), which is read below.
                                        rz = synchro.GraphClientSendAsync(httpClient, graphqlData);
                                        // A failed commit shows the error, and no Shopify id is
                                        // stored.
                                        if (!rz.IsSuccessStatusCode)
                                        {
                                            MsgErreurSynchroVersShopify();
                                        }
                                        else
                                        {
                                            // SAUVEGARDER LE SHOPIFYID POUR ETRE CAPABLE DE MODIFIE LE PRODUIT ET ANNULER LE PRODUIT SI BESOIN
                                            ShopifySync.Synchronisation.RootObjectGraphQL rootShopifymodif = rz.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;
                                            // After commit, the newest line item (reverse,
                                            // first:1) is taken as the one just added, and its id
                                            // is stored so that later edits can find it.
                                            long idShopifyelem = Convert.ToInt64(rootShopifymodif.data.orderEditCommit.order.lineItems.nodes[0].id.Split('/').ToList().Last());
                                            // The numeric id is the last segment of that line
                                            // item's gid, and it is saved on the line for later
                                            // edits.
                                            dtl.UpdateShopifyID(helper.MySqlCommande, idShopifyelem);
                                        }
                                    }
                                }
                                else if (caledorder != null) // SI PRODUIT EXITE DEJA, MODIFIER LES DONNEES
                                {
                                    if (shopify_id == 0)
                                    {
                                        string msgErreurmodifshopify;
                                        if (Langue.IsAnglais()) msgErreurmodifshopify = "Unable to modify the product in Shopify because Rensatix is unable to identify the corresponding product. If the problem persists, please contact Rensatix technical support.";
                                        else msgErreurmodifshopify = "Impossible de modifier le produit dans Shopify car Rensatix n'est pas en mesure d'identifier le produit correspondant. Si le problème persiste, svp communiquer avec le support technique Rensatix.";
                                        MessageBox.Show(msgErreurmodifshopify, "Attention");
                                    }
                                    else
                                    {
                                        // An existing line is found by its calculated line item
                                        // id, which is built from the stored Shopify id.
                                        ShopifySync.Poco.GraphQL.Lineitems.Node productNode = caledorder.lineItems.nodes.ToList().Find(l => l.id == "gid://shopify/CalculatedLineItem/" + shopify_id.ToString());
                                        // No matching line in the calculated order means the line
                                        // cannot be changed there, so only a message is shown.
                                        if (productNode == null)
                                        {
                                            string msgErreurmodifshopify;
                                            if (Langue.IsAnglais()) msgErreurmodifshopify = "Unable to modify the product in Shopify because Rensatix is unable to identify the corresponding product. If the problem persists, please contact Rensatix technical support.";
                                            else msgErreurmodifshopify = "Impossible de modifier le produit dans Shopify car Rensatix n'est pas en mesure d'identifier le produit correspondant. Si le problème persiste, svp communiquer avec le support technique Rensatix.";
                                            MessageBox.Show(msgErreurmodifshopify, "Attention");
                                        }
                                        else
                                        {
                                            // CHANGER LA QUANTITE DU PRODUIT
                                            if (qte != productNode.quantity)
                                            {
                                                // The quantity mutation is sent only when the
                                                // rounded quantity differs from the one on the
                                                // order.
                                                graphqlData = "mutation { orderEditSetQuantity(id:\"" + caledorder.id + "\", lineItemId:\"" + productNode.id + "\", quantity:" + qte.ToString("N0") + ") { userErrors { field message } } }";
                                                rz = synchro.GraphClientSendAsync(httpClient, graphqlData);
                                            }
                                            decimal escompte_temp = dtl.Escompte ?? 0;
                                            decimal discount_value = escompte_temp * 100;
                                            // As for a new line, a zero discount sends nothing.
                                            if (discount_value > 0)
                                            {
                                                // Change the discount for this line.
                                                graphqlData = "mutation { orderEditAddLineItemDiscount(discount: { percentValue:" + discount_value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " }, id:\"" + caledorder.id + "\", lineItemId:\"" + productNode.id + "\") { userErrors { field message } } }";
                                                // The discount is applied to the calculated line
                                                // item that was found.
                                                rz = synchro.GraphClientSendAsync(httpClient, graphqlData);
                                            }
                                            // COMMITER!
                                            if (!rz.IsSuccessStatusCode)
                                            {
                                                // When neither mutation was sent, rz still holds the
                                                // orderEditBegin response, so the commit is sent
                                                // whenever that first request succeeded.
                                                MsgErreurSynchroVersShopify();
                                            }
                                            else
                                            {
                                                // The commit closes the edit session and does not
                                                // request any line item back.
                                                graphqlData = "mutation { orderEditCommit(id:\"" + caledorder.id + "\") { userErrors { field message } } }";
                                                rz = synchro.GraphClientSendAsync(httpClient, graphqlData);
                                                // No id is stored after this commit, because the
                                                // line keeps the Shopify id it already had.
                                                if (!rz.IsSuccessStatusCode) MsgErreurSynchroVersShopify();
                                                // Pas de sauvegarde du shopify_id, il reste le même dans RENSATIX
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The entry and the grid are refreshed inside the transaction, so the new
                        // row is already visible to this connection.
                        ReinitialiserNouvelleLigne(string.Empty, true);
                        // The grid is refilled with the transaction-bound command, while the
                        // bundle path uses a fresh command after its commit.
                        RemplirTblDetail2(helper.MySqlCommande, param, true, 0);
                        // A new line was inserted and is selected as the last row. An edited line
                        // goes back to its remembered row.
                        if (nouveau)
                        {
                            // Cell 1 of the last row is selected.
                            dgvDetail.Rows[dgvDetail.RowCount - 1].Cells[1].Selected = true;
                            dgvDetail.FirstDisplayedScrollingRowIndex = dgvDetail.RowCount - 1;
                        }
                        else
                        {
                            // rowIndex was read from the grid before the refill.
                            dgvDetail.Rows[rowIndex].Cells[1].Selected = true;
                            dgvDetail.FirstDisplayedScrollingRowIndex = rowIndex;
                        }
                        // Focus returns to the product field, ready for the next entry.
                        txtProduit.Focus();
                        // The cursor is reset before the commit below.
                        this.Cursor = Cursors.Default;

                        // The database commit happens only after the grid is refilled and the
                        // online-store sync has run, so every read above sees the uncommitted
                        // line. Any exception before this point leaves the line unsaved when the
                        // transaction is disposed.
                        transaction.Commit();

                        // -- TÂCHE ASYNCHRONE (suivi + notifications) --
                        Task.Run(() =>
                        {
                            // The task opens its own Connexion, so its writes are outside the
                            // committed transaction and are not grouped in one transaction of
                            // their own. It works from values captured in this method, such as
                            // dtl, facture and the original snapshots, rather than from the form
                            // controls.
                            using (Connexion helperSuivi = new Connexion(true))
                            {
                                // The background connection is opened here and closed at the end
                                // of the task.
                                helperSuivi.MySqlCommande.Connection.Open();

                                // The original and current values are reduced to non-null
                                // decimals, so a brand-new line compares against zero. For
                                // example, a new line of 3 at 10.00 gives a sales delta of 30.00.
                                decimal qteVendueEnCours = dtl.QteVendue ?? 0;
                                // A null original quantity counts as 0, so a new line's whole
                                // quantity counts as a change.
                                decimal qteParRapportOriginal = qteVendueOriginal ?? 0;
                                decimal coutVendu = dtl.Cout ?? 0;
                                decimal coutParRapportOriginal = coutOriginal ?? 0;
                                decimal fTransport = dtl.ProvisionTransport ?? 0;
                                decimal fTransportParRapportOriginal = fTransportOriginal ?? 0;
                                decimal prixVendu = dtl.Prix ?? 0;
                                decimal prixParRapportOriginal = prixOriginal ?? 0;
                                // Both discounts are fractions at this point, since
                                // escompteOriginal was scaled when it was captured.
                                decimal escomptePublicVendu = dtl.Escompte ?? 0;
                                decimal escomptePublicParRapportOriginal = escompteOriginal ?? 0;

                                // The price is rounded after the discount and then rounded again
                                // after multiplying by the quantity, which matches how the invoice
                                // totals are computed. For example, 3 × round(19.99 − 19.99×0.15)
                                // = 3 × 16.99 = 50.97.
                                decimal subtotalAvecEsc = Math.Round(qteVendueEnCours * Math.Round(prixVendu - prixVendu * escomptePublicVendu, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                // The cost subtotal includes the transport provision per unit. For
                                // example, 3 × (8.00 + 0.50) = 25.50.
                                decimal subtotalAvecCoutActuel = Math.Round(qteVendueEnCours * (coutVendu + fTransport), 2, MidpointRounding.AwayFromZero);
                                // For example, an original 2 × 10.00 with no discount gives 20.00.
                                decimal subtotalAvecEscOriginal = Math.Round(qteParRapportOriginal * Math.Round(prixParRapportOriginal - prixParRapportOriginal * escomptePublicParRapportOriginal, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                // The original cost subtotal uses the snapshot of the transport
                                // provision.
                                decimal subtotalAvecCoutOriginal = Math.Round(qteParRapportOriginal * (coutParRapportOriginal + fTransportParRapportOriginal), 2, MidpointRounding.AwayFromZero);

                                // These are assigned in whichever branch below matches the case.
                                RENSATIX.Entites.SuiviTransaction.Entete sEntete;
                                RENSATIX.Entites.SuiviTransaction.Detail sDetail;
                                // Stays null unless someone approved an override, and is inserted
                                // last.
                                RENSATIX.Entites.SuiviTransaction.Entete suiviAutoriserEntete = null;

                                // The new-line history differs from the edit history below.
                                if (nouveau)
                                {
                                    // A new line on an invoice gets its header stamped with the
                                    // invoice number and is logged as a direct sale, not as a
                                    // plain new line.
                                    if (facture == null)
                                    {
                                        // Without an invoice, the new-line header is written with
                                        // no invoice number.
                                        sEntete = new RENSATIX.Entites.SuiviTransaction.Entete(helperSuivi.MySqlCommande, DateTime.Now,
                                            transactionEnCours.IdTransaction, Auth.Usager.Id,
                                            RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, false);
                                        // The detail entry logs the new line.
                                        sDetail = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction,
                                            Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne,
                                            transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helperSuivi.MySqlCommande);
                                        // A separate header records who gave an override, such as
                                        // a discount over the limit or extra credit. It is written
                                        // only when some dialog above returned a user id.
                                        if (autorisePar > 0)
                                            suiviAutoriserEntete = new RENSATIX.Entites.SuiviTransaction.Entete(helperSuivi.MySqlCommande, DateTime.Now,
                                                transactionEnCours.IdTransaction, autorisePar,
                                                RENSATIX.Entites.SuiviTransaction.ActionPosee.autorisePar, transactionEnCours.IdSuccursale, false);
                                    }
                                    else
                                    {
                                        // With an invoice, the header is built with the invoice
                                        // number.
                                        sEntete = new RENSATIX.Entites.SuiviTransaction.Entete(helperSuivi.MySqlCommande, DateTime.Now,
                                            transactionEnCours.IdTransaction, Auth.Usager.Id,
                                            RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, facture.Numero);
                                        // Facture is also set explicitly on the header after
                                        // construction.
                                        sEntete.Facture = facture.Numero;
                                        // On an invoice, the new line is logged as a direct sale.
                                        sDetail = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction,
                                            Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.venteDirecte,
                                            transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helperSuivi.MySqlCommande);
                                        // With an invoice, the approver header also carries the
                                        // invoice number.
                                        if (autorisePar > 0)
                                            suiviAutoriserEntete = new RENSATIX.Entites.SuiviTransaction.Entete(helperSuivi.MySqlCommande, DateTime.Now,
                                                transactionEnCours.IdTransaction, autorisePar,
                                                RENSATIX.Entites.SuiviTransaction.ActionPosee.autorisePar, transactionEnCours.IdSuccursale, facture.Numero);
                                    }
                                    // The header is inserted before its detail.
                                    sEntete.Insert2(helperSuivi.MySqlCommande);
                                    // The detail entry follows its header.
                                    sDetail.Insert2(helperSuivi.MySqlCommande);

                                    // Quotations never feed the daily totals. A line whose sales
                                    // and cost subtotals are both zero is skipped so that no empty
                                    // rows are written.
                                    if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission
                                        && (subtotalAvecEsc != 0 || subtotalAvecCoutActuel != 0))
                                    {
                                        // A new line records its full cost and sales subtotals,
                                        // with cost passed before sales.
                                        RENSATIX.Entites.Transaction.DuJour duJourTemp = new RENSATIX.Entites.Transaction.DuJour(0,
                                            transactionEnCours.IdTransaction, DateTime.Now, subtotalAvecCoutActuel, subtotalAvecEsc,
                                            transactionEnCours.TypeTransaction,
                                            RENSATIX.Entites.Transaction.DuJour.ActionPosee.nouveauDetail, transactionEnCours.IdSuccursale);
                                        // The daily entry is inserted on the background
                                        // connection.
                                        duJourTemp.Insert2(helperSuivi.MySqlCommande, null, null);
                                    }

                                    // The approver header is written after the daily entry.
                                    if (suiviAutoriserEntete != null) suiviAutoriserEntete.Insert2(helperSuivi.MySqlCommande);
                                }
                                else
                                {
                                    // On an edit, the daily entry holds the difference from the
                                    // previous state rather than the full amount. A quantity
                                    // change takes priority over a price-only change, so one edit
                                    // never produces both entries.
                                    if (qteVendueOriginal != dtl.QteVendue || prixOriginal != dtl.Prix || escompteOriginal != dtl.Escompte)
                                    {
                                        // The subtotal header is written for any quantity, price
                                        // or discount change, quotations included. Only the daily
                                        // entries exclude quotations.
                                        RENSATIX.Entites.SuiviTransaction.Entete sEnteteSousTotal = new RENSATIX.Entites.SuiviTransaction.Entete(helperSuivi.MySqlCommande, DateTime.Now,
                                            transactionEnCours.IdTransaction, Auth.Usager.Id,
                                            RENSATIX.Entites.SuiviTransaction.ActionPosee.sousTotalModifie,
                                            transactionEnCours.IdSuccursale, false);
                                        // This header is written before the daily entries that
                                        // follow.
                                        sEnteteSousTotal.Insert2(helperSuivi.MySqlCommande);

                                        if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission
                                            && qteVendueOriginal != dtl.QteVendue)
                                        {
                                            // For example, 3 → 5 units at 10.00 with a cost of
                                            // 6.00 records +12.00 cost and +20.00 sales.
                                            RENSATIX.Entites.Transaction.DuJour duJourTemp = new RENSATIX.Entites.Transaction.DuJour(0,
                                                transactionEnCours.IdTransaction, DateTime.Now, subtotalAvecCoutActuel - subtotalAvecCoutOriginal,
                                                subtotalAvecEsc - subtotalAvecEscOriginal, transactionEnCours.TypeTransaction,
                                                RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationQte, transactionEnCours.IdSuccursale);
                                            duJourTemp.Insert2(helperSuivi.MySqlCommande, null, null);
                                        }
                                        else if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission
                                            && (prixOriginal != dtl.Prix || escompteOriginal != dtl.Escompte))
                                        {
                                            // A price-only change records a cost delta of 0,
                                            // because cost moves are logged separately.
                                            RENSATIX.Entites.Transaction.DuJour duJourTemp = new RENSATIX.Entites.Transaction.DuJour(0,
                                                transactionEnCours.IdTransaction, DateTime.Now, 0, subtotalAvecEsc - subtotalAvecEscOriginal,
                                                transactionEnCours.TypeTransaction,
                                                RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationPrix, transactionEnCours.IdSuccursale);
                                            duJourTemp.Insert2(helperSuivi.MySqlCommande, null, null);
                                        }
                                    }

                                    // A product change and a stock change are logged as exclusive
                                    // events. A new product always implies a different stock, so
                                    // only the product change is kept.
                                    if (idproduitOriginal != dtl.IdProduit)
                                    {
                                        // A product change is logged as changementProduit.
                                        sDetail = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction,
                                            Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.changementProduit,
                                            transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helperSuivi.MySqlCommande);
                                        sDetail.Insert2(helperSuivi.MySqlCommande);
                                    }
                                    else if (idStockOriginal != dtl.IdStock)
                                    {
                                        // Logged only when the product is unchanged but the stock
                                        // differs.
                                        sDetail = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction,
                                            Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.changementStock,
                                            transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helperSuivi.MySqlCommande);
                                        sDetail.Insert2(helperSuivi.MySqlCommande);
                                    }

                                    if (qteVendueOriginal != dtl.QteVendue)
                                    {
                                        // A quantity change is logged with its signed difference.
                                        sDetail = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction,
                                            Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.changementQte,
                                            transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helperSuivi.MySqlCommande);
                                        // The difference is signed: going from 5 to 3 records −2.
                                        sDetail.ValeurModifie = (dtl.QteVendue ?? 0) - (qteVendueOriginal ?? 0);
                                        sDetail.Insert2(helperSuivi.MySqlCommande);

                                        // The supplier-order check runs only when the quantity
                                        // changed.
                                        if (dtl.FaitPartieDuneCommande2(helperSuivi.MySqlCommande))
                                        {
                                            // The supplier order line for this transaction line
                                            // supplies the ordered quantity.
                                            RENSATIX.Entites.DetailCommande detail = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                                .GetCommandeFournisseur.GetDtlCommParIdDtlTransac(helperSuivi.MySqlCommande, dtl.IdLigneTransaction);
                                            // A notification is raised only when the quantity
                                            // drops below what was already ordered from the
                                            // supplier. Increases are left to the ordering flow.
                                            // This dereferences dtl.IdProduit and the unit of
                                            // measure, so it assumes the line is a catalogue
                                            // product with a unit.
                                            if (detail != null && (dtl.QteVendue ?? 0) < Convert.ToDecimal(detail.qteCommande))
                                            {
                                                // The unit is looked up in the cached LstMesures,
                                                // with id 0 when the line has none.
                                                RENSATIX.Entites.Mesure mesuredtl = RENSATIX.Entites.Singleton.GetInstance.LstMesures
                                                    .Find(m => m.Id == (dtl.IdUniteMesure ?? 0));
                                                RENSATIX.Entites.Notification notification = new RENSATIX.Entites.Notification();
                                                // The product is read for its number and its
                                                // descriptions.
                                                RENSATIX.Entites.Produit produitDetail = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                                    .GetProduit.GetProduitParId(helperSuivi.MySqlCommande, (int)dtl.IdProduit);

                                                // Placeholder {6} is the product number, {0} the
                                                // line, {1} the description, {2}–{5} the quantities
                                                // and unit codes.
                                                if (Langue.IsAnglais())
                                                    notification.Commentaire = string.Format(
                                                        "The quantity of this product {6} (Line {0}) : {1} has changed after the purchase order. The quantity was changed from {2} {3} to {4} {5}.",
                                                        dtl.Ligne, produitDetail.descriptionAn,
                                                        Methodes.DecimalToString(qteVendueOriginal ?? 0), mesuredtl.Code,
                                                        Methodes.DecimalToString(dtl.QteVendue ?? 0), mesuredtl.Code, produitDetail.numero);
                                                else
                                                    notification.Commentaire = string.Format(
                                                        "La quantité de ce produit {6} (Ligne {0}) : {1} a été modifié après la commande. La quantité a été modifié de {2} {3} à {4} {5}.",
                                                        dtl.Ligne, produitDetail.descriptionFr,
                                                        Methodes.DecimalToString(qteVendueOriginal ?? 0), mesuredtl.Code,
                                                        Methodes.DecimalToString(dtl.QteVendue ?? 0), mesuredtl.Code, produitDetail.numero);

                                                // The notification goes to the merchandise-return
                                                // group.
                                                notification.AGroupeUsager = RENSATIX.Entites.Notification.GroupNotification.retourMarchandise;
                                                notification.commentaireGlobal = string.Empty;
                                                notification.Date = DateTime.Now;
                                                notification.DeUsager = Auth.Usager.Id;
                                                notification.idLigneTransaction = dtl.IdLigneTransaction;
                                                notification.IdSuccursale = transactionEnCours.IdSuccursale;
                                                notification.numReference = transactionEnCours.Reference.ToString();
                                                notification.typeNotification = RENSATIX.Entites.Notification.TypeNotification.qteModifieApresCommande;
                                                // IdTransacPrincipale links the notification to the
                                                // transaction.
                                                notification.IdTransacPrincipale = transactionEnCours.IdTransaction;
                                                // The notification stores original minus new, which
                                                // is the opposite sign of the history value above.
                                                // For 5 to 3 it stores +2.
                                                notification.ValeurModifie = (float)((qteVendueOriginal ?? 0) - (dtl.QteVendue ?? 0));
                                                // The notification is inserted on the background
                                                // connection.
                                                notification.Insert2(helperSuivi.MySqlCommande);
                                            }
                                        }
                                    }
                                    // A cost change is logged as new cost minus original cost.
                                    if (coutOriginal != dtl.Cout)
                                    {
                                        sDetail = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction,
                                            Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.changementCout,
                                            transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helperSuivi.MySqlCommande);
                                        // For example, a cost going from 6.00 to 6.50 records
                                        // 0.50.
                                        sDetail.ValeurModifie = (dtl.Cout ?? 0) - (coutOriginal ?? 0);
                                        sDetail.Insert2(helperSuivi.MySqlCommande);

                                        // A cost-only daily entry is written only when the
                                        // quantity is unchanged. When the quantity changed, the
                                        // modificationQte entry above already carries the cost
                                        // difference.
                                        if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission
                                            && qteVendueOriginal == dtl.QteVendue)
                                        {
                                            // The cost-only daily entry carries zero sales.
                                            RENSATIX.Entites.Transaction.DuJour duJourTemp = new RENSATIX.Entites.Transaction.DuJour(0,
                                                transactionEnCours.IdTransaction, DateTime.Now, subtotalAvecCoutActuel - subtotalAvecCoutOriginal,
                                                decimal.Zero, transactionEnCours.TypeTransaction,
                                                RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationCout, transactionEnCours.IdSuccursale);
                                            duJourTemp.Insert2(helperSuivi.MySqlCommande, null, null);
                                        }
                                    }
                                    // A price change is logged with the signed difference.
                                    if (prixOriginal != dtl.Prix)
                                    {
                                        sDetail = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction,
                                            Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.changementPrix,
                                            transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helperSuivi.MySqlCommande);
                                        // For example, 10.00 → 12.00 records 2.00.
                                        sDetail.ValeurModifie = (dtl.Prix ?? 0) - (prixOriginal ?? 0);
                                        sDetail.Insert2(helperSuivi.MySqlCommande);
                                    }
                                    if (escompteOriginal != dtl.Escompte)
                                    {
                                        // A discount change is logged in percentage points.
                                        sDetail = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction,
                                            Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.changementEscompte,
                                            transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helperSuivi.MySqlCommande);
                                        // The discount is stored as a fraction, so it is scaled
                                        // back to percentage points for the history. For example,
                                        // 0.10 to 0.15 records 5.
                                        sDetail.ValeurModifie = (dtl.Escompte ?? 0) * 100 - (escompteOriginal ?? 0) * 100;
                                        sDetail.Insert2(helperSuivi.MySqlCommande);
                                    }
                                }

                                // Any change to a transaction that is not fully shipped removes
                                // the "ready to invoice" notification and the system notes of the
                                // same kind on related CRM activities.
                                if (!RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.IsEntirelyShipped(
                                        helperSuivi.MySqlCommande, transactionEnCours.IdTransaction, RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive))
                                {
                                    // The "ready to invoice" notifications are removed by
                                    // reference number and type.
                                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParRefEtType(
                                        helperSuivi.MySqlCommande, transactionEnCours.Reference.ToString(),
                                        RENSATIX.Entites.Notification.TypeNotification.dossierPretAFacturer);

                                    if (Entites.Singleton.GetInstance.GetCrmActif)
                                    {
                                        // The CRM activities for the client and transaction are
                                        // fetched with a final argument of 1, through
                                        // GetLstActivitesToUpdatePourTransac.
                                        List<RENSATIX.Comptabilite.Client.Activite> sTCrmEntites = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                            .GetClient.GetLstActivitesToUpdatePourTransac(helperSuivi.MySqlCommande, transactionEnCours.IdClient,
                                                transactionEnCours.IdTransaction, 1);
                                        foreach (RENSATIX.Comptabilite.Client.Activite sTCrmEntite in sTCrmEntites)
                                        {
                                            // Notes, meetings and calls are user activities and
                                            // keep their notes. Only the other categories have
                                            // their system note removed.
                                            if ((int)sTCrmEntite.Categorie != (int)RENSATIX.Comptabilite.Client.Activite.Category.note
                                                && (int)sTCrmEntite.Categorie != (int)RENSATIX.Comptabilite.Client.Activite.Category.rencontre
                                                && (int)sTCrmEntite.Categorie != (int)RENSATIX.Comptabilite.Client.Activite.Category.appel)
                                            {
                                                List<RENSATIX.Comptabilite.Client.Note> lstNotesParActivite = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2
                                                    .GetClient.GetLstNoteParIdActivite(helperSuivi.MySqlCommande, sTCrmEntite.IdActivite);
                                                foreach (RENSATIX.Comptabilite.Client.Note note in lstNotesParActivite)
                                                {
                                                    // Only system notes of the "ready to invoice" kind
                                                    // are deleted. Other notes stay.
                                                    if (note.NoteDuSysteme == RENSATIX.Comptabilite.Client.Note.NoteSysteme.pretafacturer)
                                                    {
                                                        note.Delete2(helperSuivi.MySqlCommande, null, null);
                                                    }
                                                }
                                                // Each activity is updated after its notes are
                                                // handled.
                                                Methodes.updateActivite2(helperSuivi.MySqlCommande, sTCrmEntite);
                                            }
                                        }
                                    }
                                }

                                // The background connection is closed before the task ends.
                                helperSuivi.MySqlCommande.Connection.Close();
                            }
                        });
                    }
                }

                // Reached after either path finishes. The background task uses its own connection,
                // so closing this one does not affect it.
                helper.MySqlCommande.Connection.Close();
            }
        }
    }
}
