/*
 * Event handlers of the transaction form covering order flags, the shipping address, return slips,
 * sales-user redirection, the referral customer, payment modes and sending an online invoice. Most
 * handlers work on transactionEnCours and on lstDetail, the list whose rows match dgvDetail. They
 * ask a yes/no question in French or English, chosen by Langue.IsAnglais(), then write through
 * Singleton.GetInstance.GetDatabase or the transaction's own Update methods. Validating handlers
 * return early unless the control's Modified flag is set. Search buttons set Modified to true and
 * call the same Validating handler, so the same checks run as for typed text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using RENSATIX.Properties;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using MySqlConnector;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Transaction.Detail;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using System.Diagnostics;
using System.Data.Odbc;
using DevExpress.XtraReports.Templates;
using DevExpress.XtraBars;
using System.Drawing.Text;
using DevExpress.XtraCharts;
using System.Resources;
using System.Reflection;
using Color = System.Drawing.Color;
using Image = System.Drawing.Image;
using System.Net.Http;
using System.Configuration.Internal;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Gère l'événement qitmAvisera_MenuItemActivated de l'objet qitmAvisera
        /// Avertir le client que son produit est arrivé
        /// </summary> 
        private void qitmAvisera_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Without a loaded transaction there is nothing to flag, so the handler does nothing.
            if (transactionEnCours == null)
                return;
            // These defaults are the French "declare" wording; the branches below overwrite them
            // for the other three cases of language and current state.
            string message = "Désirez-vous déclarer cette commande Avisera ?";
            string title = "Avisera";
            // The menu item's Checked state mirrors the current flag, so a checked item means the
            // question is about removing the flag.
            if (qitmAvisera.Checked)
            {
                if (Langue.IsAnglais())
                {
                    title = "Will Advise";
                    message = "Do you want to remove the \"Will Advise\" from this order ?";
                }
                else
                {
                    title = "Avisera";
                    message = "Désirez-vous retirer le Avisera de cette commande ?";
                }
            }
            else
            {
                if (Langue.IsAnglais())
                {
                    title = "Will Advise";
                    message = "Do you wish to declare this order \"Will Advise\" ?";
                }
            }

            // Answering No leaves the transaction, its lines and the menu check unchanged.
            if (MessageBox.Show(message, title, MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // The new value is the inverse of the current check state and is written to the header
            // and all its detail lines. For example, an unchecked item writes true to both.
            transactionEnCours.UpdateAvisera(!qitmAvisera.Checked);
            // Reflets de MaJ sur détail
            Transaction.Detail.UpdateAviseraParIdTransaction(!qitmAvisera.Checked, transactionEnCours.IdTransaction);

            // The grid is reloaded so the lines show the new flag, then the menu check is flipped
            // to match what was saved.
            RemplirTblDetail(true);
            qitmAvisera.Checked = !qitmAvisera.Checked;

            string msg = Langue.IsAnglais() ? "Will Advise Saved" : "Avisera enregistré";
            MessageBox.Show(msg, Langue.MsgBoxTitreAttention);
        }

        /// <summary>
        /// Gère l'événement Validating de l'objet txtCommandeClient
        /// </summary>
        void txtCommandeClient_Validating(object sender, CancelEventArgs e)
        {
            // s'assurer que la valeur à changer
            if (!txtCommandeClient.Modified) return;
            // enlever la modification pour eviter le call back recursif tres lent sous windows 10
            txtCommandeClient.Modified = false;


            // When AfficherTransactionEnCours is set, the duplicate order number check is skipped.
            if (AfficherTransactionEnCours) return;

            if (string.IsNullOrWhiteSpace(txtCommandeClient.Text)) return;

            // The client is looked up only when the client box has text; otherwise client stays
            // null and 0 is passed as its id.
            var client = !string.IsNullOrWhiteSpace(txtClient.Text)
                ? Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim())
                : null;
            // The current transaction id (0 for a new one), the client id and the trimmed order
            // number go to the check. A match only warns: e.Cancel is left false, so the user may
            // keep the number.
            if (Singleton.GetInstance.GetDatabase.GetFacturation.CommandeClientExist(transactionEnCours?.IdTransaction ?? 0, client?.IdClient ?? 0, txtCommandeClient.Text.Trim()))
            {
                string message = "* Attention, une transaction avec le même numéro de commande existe déjà pour ce client";
                if (Langue.IsAnglais())
                    message = "* warning, a transaction with the same order number already exists for this customer";
                MessageBox.Show(message, Langue.MsgBoxTitreAttention);
            }
        }

        /// <summary>
        /// Gère l'événement TextChanged de l'objet txtPrix
        /// </summary>
        void txtPrix_TextChanged(object sender, EventArgs e)
        {
            // Any typing sets the box back to the normal window color, clearing an error
            // highlight.
            txtPrix.BackColor = SystemColors.Window;
        }
        /// <summary>
        /// Gère l'événement MenuItemActivated de l'objet qitmCueillette
        /// Démarrer la fonction de cueillette uniquement
        /// </summary> 
        private void qitmCueillette_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Pickup runs the delivery handler with IgnorerLivraisonAutomatique set to true. The
            // flag must be set before the call for that handler to see it.
            IgnorerLivraisonAutomatique = true;
            qitmLivrer_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Gère l'événement Click de l'objet lblExpediaA
        /// </summary>
        void lblExpediaA_Click(object sender, EventArgs e)
        {
            // A shipping address can only be chosen for a known client, so an empty client box
            // sends focus back to it.
            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                string message2 = "Vous devez sélectionner un client en premier";
                if (Langue.IsAnglais())
                    message2 = "You must select a customer first";
                MessageBox.Show(message2, Langue.MsgBoxTitreAttention);
                txtClient.Focus();
                return;
            }

            Comptabilite.Client clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
            if (clt == null)
            {
                string message3 = "Le client sélectionné n'existe pas";
                if (Langue.IsAnglais())
                    message3 = "The selected customer does not exist";
                MessageBox.Show(message3, Langue.MsgBoxTitreAttention);
                return;

            }
            // The shipping addresses of the client decide the next step: import directly or open
            // the selection dialog.
            List<Comptabilite.Client.AdresseExpedition> lstAdrExp = Singleton.GetInstance.GetDatabase.GetClient.GetLstAdresseExpeditionPourAffichage(clt.IdClient);
            // si il y a juste une adresse d'expedition
            if (lstAdrExp.Count == 1)
            {
                Comptabilite.Client.AdresseExpedition adrExp = lstAdrExp[0];
                string message = $"Seulement une adresse d'expédition existe pour ce client. Désirez-vous importer l'adresse suivante : {adrExp.Adresse}, {adrExp.Ville} ({adrExp.Province}) {adrExp.CodePostal}";
                if (Langue.IsAnglais())
                    message = $"Only one shipping address exists for this customer. Do you want to import the following address : {adrExp.Adresse}, {adrExp.Ville} ({adrExp.Province}) {adrExp.CodePostal}";
                if (MessageBox.Show(message, Langue.MsgBoxTitreAttention, MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    txtExpedieA1.Text = adrExp.Adresse;
                    txtExpedieA2.Text = $"{adrExp.Ville} ({adrExp.Province}) {adrExp.CodePostal}";
                    return;
                }
            }

            int IdTransaction;
            // A new, unsaved transaction is passed as 0.
            IdTransaction = transactionEnCours?.IdTransaction ?? 0;

            frmTransaction2AdresseExpedition frm = new frmTransaction2AdresseExpedition(clt.IdClient, IdTransaction);
            frm.ShowDialog();
            // Closing the dialog without a choice leaves adresseSelectionner null and keeps the
            // current address text.
            if (frm.adresseSelectionner == null)
                return;

            txtExpedieA1.Text = frm.adresseSelectionner.Adresse;
            txtExpedieA2.Text = $"{frm.adresseSelectionner.Ville} ({frm.adresseSelectionner.Province}) {frm.adresseSelectionner.CodePostal}";

            // For a transaction not yet loaded, the address is filled but the geolocation display
            // is not refreshed.
            if (transactionEnCours == null)
                return;

            // module de géolocalisation
            List<Transaction.GeolocalisationTransaction> transactionGoogleMaps = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstGeolocalisationParIdTransaction(transactionEnCours.IdTransaction, null, null, true);
            // With at least one zone, the label says whether punching inside the GPS zone is
            // mandatory. With none, the mandatory flag is cleared on transactionEnCours in memory
            // only, and the label is hidden and emptied.
            if (transactionGoogleMaps != null && transactionGoogleMaps.Count > 0)
            {
                qitmOuvrirGeoLocTransaction.Image = Resources.map_edit;
                lblZoneTravailStatut.Visible = true;
                if (transactionEnCours.DoitSePoinconnerDansLaZoneGPS)
                {
                    lblZoneTravailStatut.Text = Langue.IsAnglais() ? "Mandatory punch zone enabled" : "Zone de poinçon obligatoire activée";
                }
                else
                {
                    lblZoneTravailStatut.Text = Langue.IsAnglais() ? "Work zone defined" : "Zone de travail définie";
                }
            }
            else
            {
                qitmOuvrirGeoLocTransaction.Image = Resources.map_add;
                transactionEnCours.DoitSePoinconnerDansLaZoneGPS = false;
                lblZoneTravailStatut.Visible = false;
                lblZoneTravailStatut.Text = "";
            }
        }

        /// <summary>
        /// Gère l'événement Click de l'objet mnuDemarreBonRetour
        /// Démarrer le bon de retour au fournisseur
        /// </summary> 
        private void mnuDemarreBonRetour_Click(object sender, EventArgs e)
        {
            // lstDetailARetourner collects the lines that can be returned. detailIgnorer gathers
            // one newline-prefixed "Line n: product" entry per rejected line for the confirmation
            // message.
            List<Detail> lstDetailARetourner = new List<Detail>();
            string detailIgnorer = string.Empty;
            // SelectedCells yields one entry per cell, so only the first cell of each row is kept
            // and a row with several selected cells is visited once.
            foreach (DataGridViewCell cell in dgvDetail.SelectedCells.Cast<DataGridViewCell>().GroupBy(c => c.RowIndex).Select(g => g.First()))
            {
                // Group title and group total rows carry no product, so they are skipped.
                if (lstDetail[cell.RowIndex].TypeLigne == TypeDeLigne.titreGroupe || lstDetail[cell.RowIndex].TypeLigne == TypeDeLigne.totalGroupe)
                {
                    continue;
                }
                Detail detail;
                // A note row resolves to the detail line with the same IdLigneTransaction, and an
                // assembly note to the assembly line with the same IdTransactionEnsemble. If Find
                // returns null, the row is skipped without being listed as ignored.
                if (lstDetail[cell.RowIndex].TypeLigne == TypeDeLigne.note)
                    detail = lstDetail.Find(d => d.IdLigneTransaction == lstDetail[cell.RowIndex].IdLigneTransaction && d.TypeLigne == TypeDeLigne.detail);
                else if (lstDetail[cell.RowIndex].TypeLigne == TypeDeLigne.noteensemble)
                    detail = lstDetail.Find(d => d.IdTransactionEnsemble == lstDetail[cell.RowIndex].IdTransactionEnsemble && d.TypeLigne == TypeDeLigne.ensemble);
                else
                    detail = lstDetail[cell.RowIndex];

                // For an assembly, the return covers its component detail lines, not the assembly
                // line itself.
                if (detail != null && detail.TypeLigne == TypeDeLigne.ensemble && detail.IdTransactionEnsemble.HasValue)
                {
                    lstDetail.FindAll(d => d.IdTransactionEnsemble == lstDetail[cell.RowIndex].IdTransactionEnsemble && d.TypeLigne == TypeDeLigne.detail).ToList().ForEach(dt =>
                    {
                        decimal? totalExpedier = default;
                        // For a line not yet invoiced (IdFacture null or 0 or less) while delivery
                        // tracking is on, the shipped quantity comes from
                        // GetTotalExpedieParIdLigneTransac. Otherwise the line's own QteExpedie is
                        // used.
                        if (((dt.IdFacture ?? 0) <= 0 && !Singleton.GetInstance.Parametre.DesactiverSuiviLivraison)) // Facturation && suivi livraison
                            totalExpedier = Singleton.GetInstance.GetDatabase.GetLivraison.GetTotalExpedieParIdLigneTransac(dt.IdLigneTransaction);
                        else // Facturation ou suivi livraison
                            totalExpedier = dt.QteExpedie;

                        // A component is kept only if its shipped quantity is above 0 and it has a
                        // stock id. For example, a shipped quantity of 0 or null, or a null
                        // IdStock, puts it in the ignored list.
                        if ((totalExpedier.HasValue && totalExpedier.Value > 0) && dt.IdStock.GetValueOrDefault() > 0)
                        {
                            lstDetailARetourner.Add(dt);
                        }
                        else
                        {
                            // Every entry starts with a newline, so the text shown later begins on
                            // a new line after the question.
                            if (string.IsNullOrWhiteSpace(detailIgnorer))
                                detailIgnorer = Environment.NewLine + (Langue.IsAnglais() ? "Line " + dt.Ligne.ToString() : "Ligne " + dt.Ligne.ToString()) + ": " + dt.ProduitStock;
                            else
                                detailIgnorer += Environment.NewLine + (Langue.IsAnglais() ? "Line " + dt.Ligne.ToString() : "Ligne " + dt.Ligne.ToString()) + ": " + dt.ProduitStock;
                        }
                    });

                    // Ajouter les détails de l'ensemble qui ne sont pas déjà contenus dans la liste affichée
                    lstLignesEnsembleDetail.FindAll(d => d.IdTransactionEnsemble == lstDetail[cell.RowIndex].IdTransactionEnsemble && d.TypeLigne == TypeDeLigne.detail &&
                        lstDetail.Find(dt => dt.TypeLigne == TypeDeLigne.detail && dt.IdLigneTransaction == d.IdLigneTransaction) == null).ToList()
                        .ForEach(dt =>
                        {
                            // Components in lstLignesEnsembleDetail that are not displayed in
                            // lstDetail follow the same shipped-quantity and stock rule as the
                            // displayed ones.
                            decimal? totalExpedier = default;
                            if (((dt.IdFacture ?? 0) <= 0 && !Singleton.GetInstance.Parametre.DesactiverSuiviLivraison)) // Facturation && suivi livraison
                                totalExpedier = Singleton.GetInstance.GetDatabase.GetLivraison.GetTotalExpedieParIdLigneTransac(dt.IdLigneTransaction);
                            else // Facturation ou suivi livraison
                                totalExpedier = dt.QteExpedie;

                            if ((totalExpedier.HasValue && totalExpedier.Value > 0) && dt.IdStock.GetValueOrDefault() > 0)
                            {
                                lstDetailARetourner.Add(dt);
                            }
                            else
                            {
                                if (string.IsNullOrWhiteSpace(detailIgnorer))
                                    detailIgnorer = Environment.NewLine + (Langue.IsAnglais() ? "Line " + dt.Ligne.ToString() : "Ligne " + dt.Ligne.ToString()) + ": " + dt.ProduitStock;
                                else
                                    detailIgnorer += Environment.NewLine + (Langue.IsAnglais() ? "Line " + dt.Ligne.ToString() : "Ligne " + dt.Ligne.ToString()) + ": " + dt.ProduitStock;
                            }
                        });
                }
                else if (detail != null)
                { // ligne normales (détail/groupe) possible aussi pour les combinés/spécial/fabrication

                    // This branch handles normal detail and group lines, including combined,
                    // special and fabricated products.
                    decimal? totalExpedier = default;
                    if (((detail.IdFacture ?? 0) <= 0 && !Singleton.GetInstance.Parametre.DesactiverSuiviLivraison)) // Facturation && suivi livraison
                        totalExpedier = Singleton.GetInstance.GetDatabase.GetLivraison.GetTotalExpedieParIdLigneTransac(detail.IdLigneTransaction);
                    else // Facturation ou suivi livraison
                        totalExpedier = detail.QteExpedie;

                    // A plain line is kept only if all of these hold: QteExpedie above 0, a stock
                    // id, a product id, and a computed shipped total above 0. For example,
                    // QteExpedie 2 with tracking on but a total of 0 from deliveries is still
                    // ignored.
                    if (detail.QteExpedie == null || detail.QteExpedie <= 0 || detail.IdStock.GetValueOrDefault() <= 0 || !(detail.IdProduit > 0) || totalExpedier == null || totalExpedier <= 0)
                    {
                        if (string.IsNullOrWhiteSpace(detailIgnorer))
                            detailIgnorer = Environment.NewLine + (Langue.IsAnglais() ? "Line " + detail.Ligne.ToString() : "Ligne " + detail.Ligne.ToString()) + ": " + detail.ProduitStock;
                        else
                            detailIgnorer += Environment.NewLine + (Langue.IsAnglais() ? "Line " + detail.Ligne.ToString() : "Ligne " + detail.Ligne.ToString()) + ": " + detail.ProduitStock;
                    }
                    else
                        lstDetailARetourner.Add(detail);
                }
            }

            // If no line qualifies, no slip is started, whatever was ignored.
            if (!(lstDetailARetourner.Count > 0))
            {
                string message = "Vous ne pouvez pas démarrer un bon de retour au client avec des produits n'ayant aucune quantité expédiée";
                if (Langue.IsAnglais())
                    message = "You cannot start a merchandise return slip with products that have no quantity shipped";
                MessageBox.Show(message, Langue.MsgBoxTitreAttention);
                return;
            }

            // Without ignored lines, a plain confirmation is asked; otherwise the question lists
            // the ignored lines under it.
            if (string.IsNullOrWhiteSpace(detailIgnorer))
            { // si il n'y a pas d'erreur de détail lors que la constitution du lst à retourner, on demande confirmation directement
                string question = "Désirez-vous démarrer un bon de retour client avec les produits sélectionnés?";
                if (Langue.IsAnglais())
                    question = "Would you like to start a merchandise return slip with selected items?";
                if (MessageBox.Show(question, Langue.MsgBoxTitreAttention, MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }
            else
            { // si il y a des lignes d'erreur le msg de confirmation précise les lignes ignorés
                string question = "Les codes ci-dessous n'ont aucune quantité expédié et ne peuvent faire partir du bon de retour. Désirez-vous continuer?";
                if (Langue.IsAnglais())
                    question = "The items below have no quantity shipped and therefore cannot be in the merchandise return slip. Would you like to continue?";
                question += Environment.NewLine + detailIgnorer;

                if (MessageBox.Show(question, Langue.MsgBoxTitreAttention, MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }

            // The slip form receives the transaction and only the qualifying lines.
            frmRequisitionFournisseur frm = new frmRequisitionFournisseur(transactionEnCours, lstDetailARetourner);
            frm.ShowDialog();
        }

        /// <summary>
        /// Gère l'événement Click de l'objet mnuModifierApresAvoirCommander
        /// Sert à modifier la description et le prix d'un produit spécial qui a fait l'objet d'une commande chez un fournisseur
        /// </summary> 
        private void mnuModifierApresAvoirCommander_Click(object sender, EventArgs e)
        {
            // Exactly one selected cell is required, and its row index is used directly as an
            // index into lstDetail.
            if (dgvDetail.SelectedCells.Count != 1) return;
            int rennIndex = dgvDetail.SelectedCells[0].RowIndex;
            Detail detail = lstDetail[rennIndex];
            // A line without a valid product id and stock id cannot be loaded, so the user is told
            // to contact support.
            if (detail.IdProduit == null || detail.IdProduit <= 0 || detail.IdStock == null || detail.IdStock <= 0)
            {
                string message = "Votre ligne de détail est en erreur. Svp communiquer avec le support technique Rensatix (support@editeur.example).";
                if (Langue.IsAnglais())
                    message = "Your retail line is in error. Please contact Rensatix technical support (support@editeur.example).";
                MessageBox.Show(message, Langue.MsgBoxTitreAttention);
                return;
            }
            // This test comes after the id check, so an assembly line without ids still gets the
            // error message; one with ids is silently left alone.
            if (detail.TypeLigne == TypeDeLigne.ensemble) return;
            Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value);
            Entites.Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detail.IdStock.Value);
            frmModifierApresAvoirCommander frm = new frmModifierApresAvoirCommander(detail, produit, stock);
            frm.ShowDialog();

            // The whole screen is refreshed after the dialog closes, whatever was done in it.
            qitmRafraichir_MenuItemActivated(null, null);
        }
        /// <summary>
        /// Gère l'événement Click de l'objet qitmConfirmerCommande
        /// Confirme ou infirme la commande
        /// </summary> 
        private void qitmConfirmerCommande_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Without a loaded transaction there is nothing to confirm.
            if (transactionEnCours == null) return;
            // The in-memory flag and the stored value are changed together. Answering No leaves
            // both, and the menu check, unchanged.
            if (transactionEnCours.CommandeConfirme)
            {
                string question = "Désirez-vous annuler la confirmation de cette commande?";
                if (Langue.IsAnglais())
                    question = "Do you want to cancel the confirmation of this order?";
                if (MessageBox.Show(question, Langue.MsgBoxTitreAttention, MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                transactionEnCours.CommandeConfirme = false;
                transactionEnCours.UpdateCommandeConfirme(false);
            }
            else
            {
                string question = "Désirez-vous changer le statut de cette transaction à « commande confirmée »?";
                if (Langue.IsAnglais())
                    question = "Do you want to change the status of this transaction to \" order confirmed \"?";
                if (MessageBox.Show(question, Langue.MsgBoxTitreAttention, MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                transactionEnCours.CommandeConfirme = true;
                transactionEnCours.UpdateCommandeConfirme(true);
            }

            // The menu check is synced from the flag, not toggled, so it always matches the
            // transaction.
            qitmConfirmerCommande.Checked = transactionEnCours.CommandeConfirme;
        }

        /// <summary>
        /// Gère l'événement MenuItemActivated de l'objet qitmFloatingWindow
        /// Mettre en mode fenêtre flottante
        /// </summary>
        void qitmFloatingWindow_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Detaching from the MDI parent is posted with BeginInvoke so it runs after the
            // current menu event has finished, not inside it.
            BeginInvoke((MethodInvoker)delegate
            {
                this.MdiParent = null;
            });
        }

        /// <summary>
        /// Gère l'événement MenuItemActivated de l'objet qitmEnvoyerFactureShopify
        /// Envoyer la facture au client s'il se trouve qu'elle a pas était envoyer
        /// </summary>
        void qitmEnvoyerFactureShopify_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string message;
            string title;
            if (Langue.IsAnglais())
            {
                message = "Do you want to let Shopify send the invoice to the customer ? This Shopify function only works if there is an outstanding balance and includes a \"Pay Now\" button in the email that allows the customer to pay online.";
                title = "Send Shopify invoice";
            }
            else
            {
                title = "Envoyer facture Shopify";
                message = "Désirez-vous laisser Shopify envoyer la facture au client ? Cette fonction Shopify fonctionne seulement si il y a une balance à payer et inclut dans le courriel un bouton \"Payer maintenant\" qui permet au client de payer en ligne.";
            }
            // Answering No sends nothing.
            if (MessageBox.Show(message, title, MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            // The busy cursor covers the whole request. GraphClientSendAsync returns the response
            // directly, so the form waits for it.
            Cursor = Cursors.AppStarting;
            // A sync object is built from the application connection string. It reads the online
            // parameters, then builds an HTTP client for the store recorded on the transaction.
            ShopifySync.Synchronisation sync = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametre = sync.GetParametreEnLigne();
            HttpClient httpClient = sync.BuildHttpClientGraphQL(parametre, transactionEnCours.BoutiqueDeLaCommandeEnLigne);
            // The GraphQL mutation uses the order's global id built from IdCommandeEnLigne. It
            // requests userErrors so that a rejection by Shopify comes back inside a successful
            // HTTP response.
            string query = "mutation { orderInvoiceSend(id:\"gid://shopify/Order/" + transactionEnCours.IdCommandeEnLigne.Value.ToString() + "\") { userErrors { field message } } }";
            HttpResponseMessage httpResponse = sync.GraphClientSendAsync(httpClient, query);
            Cursor = Cursors.Default;
            // A failed HTTP status shows the shared sync error; the response body is read only on
            // success.
            if (!httpResponse.IsSuccessStatusCode)
                MsgErreurSynchroVersShopify();
            else
            {
                ShopifySync.Poco.GraphQL.Orderinvoicesend result = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result.data.orderInvoiceSend;
                // Only the first user error's message is shown, even when several are returned.
                if (result.userErrors.Length > 0)
                {
                    if (Langue.IsAnglais())
                    {
                        title = "Failed to send";
                        message = "Shopify reason : " + result.userErrors[0].message;
                    }
                    else
                    {
                        title = "Échec de l'envoie";
                        message = "Raison Shopify : " + result.userErrors[0].message;
                    }

                    MessageBox.Show(message, title);
                }
                else
                {
                    message = Langue.IsAnglais() ? "Invoice sent" : "Facture envoyée";
                    MessageBox.Show(message);
                }
            }
        }

        /// <summary>
        /// Gère l'événement TextChanged de l'objet txtUsagerRedirection
        /// </summary>
        void txtUsagerRedirection_TextChanged(object sender, EventArgs e)
        {
            // Any typing sets the box back to the normal window color, clearing an error
            // highlight.
            txtUsagerRedirection.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Gère l'événement Validating de l'objet txtUsagerRedirection
        /// </summary>
        void txtUsagerRedirection_Validating(object sender, CancelEventArgs e)
        {
            // s'assurer que la valeur à changer
            if (!txtUsagerRedirection.Modified) return;
            // enlever la modification pour eviter le call back recursif tres lent sous windows 10
            txtUsagerRedirection.Modified = false;

            // An empty box clears the name label and is accepted as no redirection.
            if (string.IsNullOrWhiteSpace(txtUsagerRedirection.Text))
            {
                lblNomUsagerRedirection.ResetText();
                return;
            }
            // The user is looked up with the trimmed text.
            Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerRedirection.Text.Trim());
            if (usager != null)
            {
                // When AfficherTransactionEnCours is not set, the user must have a salesperson
                // number and be active; when it is set, both checks are skipped. Each rejection
                // clears the box and the label and returns focus.
                if (!AfficherTransactionEnCours && string.IsNullOrWhiteSpace(usager.NoVendeur))
                {
                    string message = "Cette usager doit posséder un numéro de vendeur";
                    if (Langue.IsAnglais())
                        message = "This user must have a salesperson number";
                    MessageBox.Show(message, Langue.MsgBoxTitreAttention);
                    lblNomUsagerRedirection.ResetText();
                    txtUsagerRedirection.ResetText();
                    txtUsagerRedirection.Focus();
                }
                else if (!AfficherTransactionEnCours && !usager.Actif)
                {
                    string message = "Ce vendeur est inactif";
                    if (Langue.IsAnglais())
                        message = "This salesperson is inactive";
                    MessageBox.Show(message, Langue.MsgBoxTitreAttention);
                    lblNomUsagerRedirection.ResetText();
                    txtUsagerRedirection.ResetText();
                    txtUsagerRedirection.Focus();
                }
                else
                {
                    // On success the box is replaced by the stored user name, the full name goes
                    // in the label, and Modified(null, null) is called.
                    txtUsagerRedirection.Text = usager.NomUsager;
                    lblNomUsagerRedirection.Text = $"{usager.Prenom} {usager.Nom}";
                    Modified(null, null);
                }
            }
            else
            {
                // For an unknown user, the typed text stays in place, highlighted and selected so
                // it can be retyped.
                lblNomUsagerRedirection.ResetText();
                txtUsagerRedirection.BackColor = Util.GetCouleurTextbox;
                txtUsagerRedirection.Focus();
                txtUsagerRedirection.SelectAll();
            }
        }

        /// <summary>
        /// The payment modes are reloaded for the chosen terminal.
        /// </summary>
        private void cmbTerminalPaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Charger les modes de paiements du terminal
            using (var connexion = new Connexion(true))
            {
                // The connection is opened before ChargerModePaiement and closed after it. The
                // using block disposes the Connexion even if loading throws.
                connexion.MySqlCommande.Connection.Open();
                ChargerModePaiement(connexion.MySqlCommande);
                connexion.MySqlCommande.Connection.Close();
            }
        }

        private void txtReferencement_TextChanged(object sender, EventArgs e)
        {
            txtReferencement.BackColor = SystemColors.Window;
        }

        private void txtReferencement_Validating(object sender, CancelEventArgs e)
        {
            // Modified is cleared only when the customer is accepted, so a rejected value is
            // checked again on the next validation.
            if (!txtReferencement.Modified) return;

            if (string.IsNullOrWhiteSpace(txtReferencement.Text.Trim())) return;
            // The customer is looked up by its trimmed number.
            Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtReferencement.Text.Trim());
            if (client == null)
            {
                string message = "Le numéro du client saisi est invalide";
                if (Langue.IsAnglais())
                    message = "The customer number entered is invalid";
                MessageBox.Show(message);
                txtReferencement.Focus();
                txtReferencement.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                var entente = Singleton.GetInstance.GetDatabase.GetClient.GetEntenteReferencement(client.IdClient);
                // The agreement is valid when it exists, has started by today, and has no end date
                // or ends today or later. A null DateFin makes the comparison false, so an
                // open-ended agreement passes. For example, one that ended yesterday is rejected.
                if (entente is null || entente.DateDebut.Date > DateTime.Now.Date || entente.DateFin?.Date < DateTime.Now.Date)
                {
                    var message = "Vous ne pouvez pas sélectionner ce client car il ne possède aucune entente de référencement valide dans sa fiche client. Veuillez configurer une entente de référencement valide, puis réessayer.";
                    if (Langue.IsAnglais()) message = "You cannot select this customer because it does not have a valid referral agreement configured in its customer record. Please configure a referral agreement and try again.";
                    MessageBox.Show(message);
                    txtReferencement.ResetText();
                    txtReferencement.Focus();
                }
                else
                    txtReferencement.Modified = false;
            }
        }

        private void btnRechercheReferencement_Click(object sender, EventArgs e)
        {
            // Setting Modified makes the Validating handler run its customer and agreement checks
            // as if the number had been typed.
            var frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne == null) return;
            txtReferencement.Text = frm.ClientSelectionne.Numero;
            txtReferencement.Modified = true;
            // Charger les données du client dans l'écran
            txtReferencement_Validating(null, null);
        }

        private void btnUsagerRedirection_Click(object sender, EventArgs e)
        {
            // Setting Modified makes the Validating handler run its salesperson and active checks
            // on the chosen user.
            var frm = new frmRechercheUsagers(true);
            frm.ShowDialog();
            if (frm.usagerSelectionne == null) return;
            txtUsagerRedirection.Text = frm.usagerSelectionne.NomUsager;
            txtUsagerRedirection.Modified = true;
            // Charger les données de l'usager dans l'écran
            txtUsagerRedirection_Validating(null, null);
        }

        private void btnInfoProduit_Click(object sender, EventArgs e)
        {
            // The product is found by the code shown in lblCodeProduit. An empty code or an
            // unknown product does nothing.
            if (string.IsNullOrWhiteSpace(lblCodeProduit.Text)) return;
            Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(lblCodeProduit.Text);
            if (produit == null) return;
            if (string.IsNullOrWhiteSpace(produit.URL))
            {
                string message = "Aucun lien web enregistré dans la fiche de ce produit";
                if (Langue.IsAnglais())
                    message = "No web link recorded in its product sheet";
                MessageBox.Show(message, Langue.MsgBoxTitreAttention);
                return;
            }
            try
            {
                // Process.Start opens the URL with the system's default handler. Any failure is
                // shown as a message instead of being thrown.
                System.Diagnostics.Process.Start(produit.URL);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
            }
        }

        private void qitmDemandeService_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The request form gets the current transaction and an empty string as its second
            // argument.
            frmDemandeInstallation frm = new frmDemandeInstallation(transactionEnCours, "");
            frm.ShowDialog();
        }

        private void qitmConsulterBonPreparation_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // If the form is already disposed after it is built, it is not shown, but
            // CompleterFermetureBonPreparation still runs on its own opened connection.
            frmBonPreparation frm = new frmBonPreparation(transactionEnCours.IdTransaction, frmBonPreparation.Action.modification, frmBonPreparation.AppelePar.livraison, string.Empty);
            if (!frm.IsDisposed) frm.ShowDialog();
            // Lorsque l'utilisateur ferme l'écran de préparation Surfaproduction de la GT, il faut vérifier que tous les produits à produire ont été produit
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();
                CompleterFermetureBonPreparation(connexion.MySqlCommande);
                connexion.MySqlCommande.Connection.Close();
            }
        }

        private void txtVendeur_Leave(object sender, EventArgs e)
        {
            // Leaving an empty salesperson box on a loaded transaction pulls focus back to it and
            // highlights it.
            if (string.IsNullOrWhiteSpace(txtVendeur.Text) && transactionEnCours != null)
            {
                txtVendeur.Focus();
                txtVendeur.BackColor = Util.GetCouleurTextbox;
            }
        }

        /// <summary>
        /// S'active à chaque fois que l'ont change le mode de paiement et calcul la valeur par défaut selon le montant du CC si besoin
        /// </summary>
        private void cmbModePaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection converts to 0 through Convert.ToInt32, and then nothing happens.
            int IdModePaiement = Convert.ToInt32(cmbModePaiement.SelectedValue);
            if (IdModePaiement > 0)
            {// Comportement selon le modes de paiement
                ModePaiement mode = Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(IdModePaiement);
                // A default is filled in only for a gift certificate mode whose ValeurDefaut is
                // above 0, and only when the amount reads as 0. For example, a default of 50 with
                // a zero amount puts "50" in the box; an amount of 20 already typed is kept.
                if (mode != null && mode.TypeDePaiement == ModePaiement.Type.certificatCadeau && mode.ValeurDefaut.GetValueOrDefault() > 0 && Methodes.champDecimal(txtMontantPaiement.Text) == 0)
                {// si cadeau et valeur 0 et que la CC à une valeur par défaut sur sa fiche et que le montant est à 0 donc non renseigner on l'affiche dans le champ
                    txtMontantPaiement.Text = mode.ValeurDefaut.Value.ToString();
                    // Modified is set so that txtMontantPaiement_Validating, called directly,
                    // handles the default as a user edit.
                    txtMontantPaiement.Modified = true;
                    txtMontantPaiement_Validating(null, null);
                }
            }
        }
    }
}
