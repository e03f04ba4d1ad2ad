/*
 * Drives the billing side of a multi-transaction form: it computes and shows the subtotal, the two
 * tax lines, paid amount and balance, switches the form into a locked invoiced mode, and undoes an
 * invoice with its receivable and ledger entries. Most database work runs on a MySqlCommand passed
 * in by the caller, so several steps share one connection. Changing the tax group or payment term
 * of an already invoiced transaction asks for confirmation, then rewrites the invoice, saves the
 * form and redraws the totals. Handlers for the client, project and shipping-address fields load
 * records, check division access and fill the form's text boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System.Drawing.Printing;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using MySqlConnector;
using RENSATIX.BO;
using DevExpress.XtraRichEdit.Commands;
using static RENSATIX.Entites.GetDatabase;
using DevExpress.Utils.Html.Internal;
using static RENSATIX.Entites.Transaction.MultiTransaction;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX.Comptabilite
{
    public partial class frmMultiTransaction : QRibbonForm
    {
        #region Logique

        /// <summary>
        /// Computes a subtotal from the original billed values of each detail in the form's details
        /// list rather than from what is being billed now. Each detail adds through the first
        /// branch that matches: complete transaction, contractual retention, billing by quantity,
        /// or billing by percentage. A detail that matches none of them adds nothing.
        /// </summary>
        private decimal GetSousTotalOriginal()
        {
            decimal soustotal = 0;

            foreach (Entites.Transaction.MultiTransaction.VMRechercheDetailTransac d in details)
            {
                // A complete transaction uses TotalOriginal when it is set and falls back to
                // TotalAFacturer when it is null.
                if (d.EstTransactionComplete)
                {
                    soustotal += d.TotalOriginal ?? d.TotalAFacturer;
                }
                else if (d.RetenueContractuelle)
                {
                    // A retention line adds quantity times the retention amount. RetenueMontant
                    // must have a value here, because .Value throws InvalidOperationException on
                    // null.
                    soustotal += d.QuantiteFacturer * d.RetenueMontant.Value;
                }
                else if (d.ModeFacturation == Facture.TypeDeFacture.multiFacturationParQuantite)
                {
                    // The discount per unit is rounded to cents before it is subtracted. Example:
                    // Prix 10.05 and Escompte 0.1 give 1.005, which rounds away from zero to 1.01,
                    // so the unit price is 9.04.
                    decimal prix = d.Prix - Math.Round(d.Prix * d.Escompte, 2, MidpointRounding.AwayFromZero);
                    // The original quantity wins when present; otherwise the quantity now being
                    // billed is used. With the example price of 9.04 and a quantity of 3, the line
                    // adds 27.12.
                    decimal qte = d.QuantiteOriginal == null ? d.QuantiteFacturer : d.QuantiteOriginal.Value;
                    soustotal += Math.Round(qte * prix, 2, MidpointRounding.AwayFromZero);
                }
                else if (d.ModeFacturation == Facture.TypeDeFacture.multiFacturationParPourcentage)
                {
                    // The full sale value is the sold quantity times the discounted unit price,
                    // rounded to cents. Example: 10 sold at 50.00 with no discount gives 500.00.
                    decimal montant = Math.Round(d.QuantiteVendue * (d.Prix - Math.Round(d.Prix * d.Escompte, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
                    decimal qtePourcentage = d.QuantiteOriginal == null ? d.QuantiteFacturer : d.QuantiteOriginal.Value;
                    // The quantity field holds a percentage here, so it is divided by 100. A value
                    // of 25 turns the example 500.00 into 125.00.
                    decimal percent = qtePourcentage / 100;
                    soustotal += Math.Round(percent * montant, 2, MidpointRounding.AwayFromZero);
                }
            }

            return soustotal;
        }

        /// <summary>
        /// Recomputes every total shown at the bottom of the form and writes them into the text
        /// boxes. The client and invoice arguments may be null. Without an invoice, the paid amount
        /// and the contractual retention both stay at zero, so the balance equals the total.
        /// </summary>
        private void CalculerTotaux(MySqlCommand commande, Client client, Facture facture)
        {
            Entites.GetDatabase.StructTotaux totaux = new Entites.GetDatabase.StructTotaux();
            decimal montantPaye = 0;
            decimal montantRetenueContractuelle = 0;
            int id_client = 0;
            int idRecevable = 0;

            if (client != null)
                id_client = client.IdClient;

            // Without a client object, the client number typed in txtClient is looked up so
            // exemptions can still be applied. If both are absent, id_client stays 0 and the
            // exemption query runs with 0.
            if (id_client == 0 && !string.IsNullOrWhiteSpace(txtClient.Text))
            {
                Client c = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(commande, txtClient.Text.Trim());

                if (c != null)
                    id_client = c.IdClient;
            }

            // An empty list replaces a null details list so that code working on details after
            // this point does not meet null.
            if (details == null)
                details = new List<Entites.Transaction.MultiTransaction.VMRechercheDetailTransac>();

            // The taxes below are based on GetSousTotal, not on GetSousTotalOriginal.
            totaux.soustotal = GetSousTotal();

            // A tax group must be selected: the cast result is dereferenced right away. Its tax
            // list is loaded from the database only the first time it is needed.
            Taxe.Groupe groupeTaxe = (Taxe.Groupe)lblGroupeTaxe.SelectedItem;

            if (groupeTaxe.LstTaxes == null)
                groupeTaxe.GetLstTaxe(commande);

            // Only two tax slots exist, so any tax after the second one in the group is ignored.
            // Each tax is taken on the subtotal alone, not compounded. Example: a subtotal of
            // 1000.00 at rates 0.05 and 0.09975 gives 50.00 and 99.75.
            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                {
                    if (groupeTaxe.LstTaxes.Count > 0)
                    {
                        totaux.taxe1 = Math.Round(totaux.soustotal * groupeTaxe.LstTaxes[0].Taux, 2, MidpointRounding.AwayFromZero);
                        totaux.libelleTaxe1 = groupeTaxe.LstTaxes[0].Abreviation;
                    }
                }
                else if (i == 1)
                {
                    if (groupeTaxe.LstTaxes.Count > 1)
                    {
                        totaux.taxe2 = Math.Round(totaux.soustotal * groupeTaxe.LstTaxes[1].Taux, 2, MidpointRounding.AwayFromZero);
                        totaux.libelleTaxe2 = groupeTaxe.LstTaxes[1].Abreviation;
                    }
                }
            }

            if (facture != null)
            {
                // For an existing invoice, the payments already received and the receivable of its
                // client registration are read. A missing registration leaves idRecevable at 0.
                montantPaye = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParFacture(commande, facture.IdFacture);

                Client.InscriptionClient inscription = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);
                if (inscription != null)
                    idRecevable = inscription.IdRecevable;

                // The retention amount comes from the stored retention detail of the invoice's
                // multi-transaction: its quantity times its retention amount.
                if (facture.RetenueContractuelle.HasValue && facture.RetenueContractuelle.Value != 0)
                {
                    Entites.Transaction.MultiTransaction.Detail d = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetRetenueContractuelle(commande, facture.IdMultiTransaction);
                    if (d != null && d.RetenueMontant.HasValue)
                        montantRetenueContractuelle = d.QuantiteFacturer * d.RetenueMontant.Value;
                }
            }

            //Vérifier exemptions au besoin
            //premier affichage client
            List<Client.Exemption> lst_exo_client = Singleton.GetInstance.GetDatabase2.GetClient.GetLstExemptionParClient(commande, id_client);
            // A client exemption zeroes whichever of the two tax lines has the same abbreviation
            // as the exempted tax. An exempted tax that is not in the group changes nothing.
            foreach (Client.Exemption e_client in lst_exo_client)
            {
                Taxe t_client = Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParId(e_client.IdTaxe);
                if (t_client.Abreviation == totaux.libelleTaxe1)
                    totaux.taxe1 = 0;
                else if (t_client.Abreviation == totaux.libelleTaxe2)
                    totaux.taxe2 = 0;
            }

            //second affichage recevable
            List<Recevable.Exemption> lst_exo_recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstExemptionParRecevable(commande, idRecevable);
            // Exemptions on the receivable are applied in the same way after those of the client.
            // Either source is enough to zero a tax line.
            foreach (Recevable.Exemption e_recevable in lst_exo_recevable)
            {
                Taxe t_recevable = Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, e_recevable.IdTaxe);
                if (t_recevable.Abreviation == totaux.libelleTaxe1)
                    totaux.taxe1 = 0;
                else if (t_recevable.Abreviation == totaux.libelleTaxe2)
                    totaux.taxe2 = 0;
            }

            // The line before retention shows the subtotal minus the retention amount. Example: a
            // subtotal of 1000.00 with a retention of 1 × 100.00 shows 900.00.
            txtSTAvantRetenue.Text = (totaux.soustotal - montantRetenueContractuelle).ToString("C");
            txtSousTotal.Text = totaux.soustotal.ToString("C");
            txtTaxe1.Text = totaux.taxe1.ToString("C");
            txtTaxe2.Text = totaux.taxe2.ToString("C");
            lblTaxe1.Text = totaux.libelleTaxe1;
            lblTaxe2.Text = totaux.libelleTaxe2;

            // Total is the subtotal plus both tax lines. The amount to pay is that total minus
            // payments, so it goes negative if more was paid than invoiced.
            decimal total = totaux.soustotal + totaux.taxe1 + totaux.taxe2;

            txtTotal.Text = total.ToString("C");
            txtPaye.Text = montantPaye.ToString("C");
            txtTotalAPayer.Text = (total - montantPaye).ToString("C");

            // The pre-retention line is shown in red only when a retention amount exists, and
            // hidden otherwise.
            if (montantRetenueContractuelle != 0)
            {
                lblAvantRetenue.Visible = true;
                txtSTAvantRetenue.Visible = true;
                txtSTAvantRetenue.BackColor = txtSTAvantRetenue.BackColor;
                txtSTAvantRetenue.ForeColor = Color.Red;
            }
            else
            {
                lblAvantRetenue.Visible = false;
                txtSTAvantRetenue.Visible = false;
            }
        }

        /// <summary>
        /// Turns the print, email, preview and delete ribbon items on or off together.
        /// </summary>
        private void ButtonState(bool state)
        {
            qitmImprimer.Enabled = state;
            qitmCourriel.Enabled = state;
            qitmApercu.Enabled = state;
            qitmSupprimer.Enabled = state;
        }

        /// <summary>
        /// Switches the form into invoiced mode for the given invoice. Product selection, the
        /// billing modes and invoicing are disabled; reverting and reversing are enabled. The
        /// toolbar turns red.
        /// </summary>
        private void AffichageFacture(MySqlCommand commande, Facture facture)
        {
            // The date-validation handler is detached while the invoice date is written, so
            // loading the date does not run it. It is attached again at the end.
            dtpDateFacture.DateValide -= dtpDateFacture_DateValide;

            txtNumeroFacture.Text = facture.Numero;
            dtpDateFacture.Date = facture.Date;

            pnlFacture.Visible = true;
            lblTitre.Visible = true;

            // The title text changes only for a reversed invoice; otherwise it keeps whatever it
            // held before.
            if (facture.Renverse.HasValue && facture.Renverse.Value)
                lblTitre.Text = Langue.IsAnglais() ? "Reversed invoice" : "Facture renversée";

            qToolBarHost1.BackColor = Color.DarkRed;
            qToolBarHost1.BackColor2 = Color.LightCoral;

            qitmSelectionnerProduits.Enabled = false;
            qitmModeProduits.Enabled = false;
            // In transactions mode the product and billed-total columns become read-only. In the
            // other modes those columns keep their current state.
            if (modeTransaction == ModeTransaction.transactions)
            {
                ColProduit.ReadOnly = true;
                ColTotalAFacturer.ReadOnly = true;
            }
            qitmModeTransactions.Enabled = false;
            qitmModeFactParPrc.Enabled = false;
            qitmModeFactParQte.Enabled = false;
            qitmFacturer.Enabled = false;
            qitmRetrograder.Enabled = true;
            qitmRenverser.Enabled = true;

            // The quantity-to-bill column is hidden and the total column is renamed to "billed",
            // since the amounts are now fixed by the invoice.
            ColQteAFacturer.ReadOnly = true;
            ColQteAFacturer.Visible = false;
            ColTotalAFacturer.HeaderText = Langue.IsAnglais() ? "Total billed" : "Total facturé";

            // Once the invoice has been transferred to the general ledger, the header fields are
            // locked as well: date, client, comments, order, shipping address, project, tax group,
            // payment term and branch.
            if (Singleton.GetInstance.GetDatabase2.GetFacturation.EstTransfereAuGLParFacture(commande, facture.IdFacture))
            {
                dtpDateFacture.Enabled = false;
                txtClient.Enabled = false;
                btnRechercherClient.Enabled = false;
                btnCreerModifierClient.Enabled = false;
                txtCommentaireInterne.Enabled = false;
                txtCommentaireFacturation.Enabled = false;
                txtCommandeClient.Enabled = false;
                lblExpediaA.Enabled = false;
                txtExpedieA1.Enabled = false;
                txtExpedieA2.Enabled = false;
                txtExpedieA3.Enabled = false;
                txtProjet.Enabled = false;
                btnRechercherProjet.Enabled = false;
                dgvProjets.Enabled = false;
                lblGroupeTaxe.Enabled = false;
                lblModalitePaiement.Enabled = false;
                cmbsuccursale.Enabled = false;
            }

            dtpDateFacture.DateValide += dtpDateFacture_DateValide;
        }

        /// <summary>
        /// Undoes an invoice on the caller's command, so every step shares its connection and any
        /// transaction attached to it. The order matters: the retention and the invoice number are
        /// released first, then any forfaitaire detail, then the client registration and the
        /// invoice itself. Ledger lines of payments are then adjusted, and finally the invoice is
        /// detached from its payments.
        /// </summary>
        private void Retrograder(MySqlCommand commande, Facture facture)
        {
            facture.DeleteRetenueContractuelleMultiFacturation(commande);
            // Records the invoice number as unused.
            Entites.Facture.Inutilise.Insert(commande, facture.Numero);

            // A forfaitaire invoice tied to a multi-transaction also loses its forfaitaire details
            // and its rows in transactions_forfaitaire.
            if (facture.Type == Facture.TypeDeFacture.forfaitaire && facture.IdMultiTransaction > 0)
            {
                Singleton.GetInstance.GetDatabase2.GetForfaitaire.DeleteDetailForfaitaireParFacture(commande, facture.Numero);

                commande.Parameters.Add("@idFacture", DbType.Int32).Value = facture.IdFacture;
                commande.CommandText = "delete from transactions_forfaitaire where idtransactions_facture = @idFacture;";
                commande.ExecuteNonQuery();
                // Parameters are cleared because the same command is reused by the calls that
                // follow, and a leftover @idFacture would clash with them.
                commande.Parameters.Clear();
            }

            // The registration must be read before it is deleted, because its IdRecevable is still
            // needed below. The facture and inscription objects keep their ids in memory after
            // deletion.
            Client.InscriptionClient inscription = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);
            inscription.Delete(commande);
            facture.Delete(commande);

            //Vérifier si version moderne
            Recevable recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, inscription.IdRecevable);

            // Runs only when the receivable uses separate accounts for receivable and deposit.
            // When both accounts are the same, no ledger line is moved.
            if (recevable.IdCompteARecevoir != recevable.IdCompteDepot)
            {

                List<Entites.Transaction.Paiement.GL> lstGl = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstGLsParFacture(commande, facture.IdFacture);

                //Retirer les Gl en excédent
                foreach (var item in lstGl.GroupBy(gl => gl.IdPaiement))
                {
                    Entites.Transaction.Paiement.GL gl = item.ToList().Find(p => p.IdCompte == recevable.IdCompteARecevoir);

                    //Retirer les montants
                    if (gl != null)
                    {
                        decimal montant_actuel = gl.GetMontant(false);
                        // The line keeps its current amount but is rewritten as a credit on a
                        // liability account. It is then moved from the receivable account to the
                        // deposit account.
                        gl.SetMontant(montant_actuel, RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit, CompteGL.Categorie.passif);

                        gl.Update(commande, recevable.IdCompteDepot, RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit);
                    }
                }
            }

            Singleton.GetInstance.GetDatabase2.GetPaiementClient.RetirerFactureDesPaiements(commande, facture.IdFacture);
        }

        /// <summary>
        /// Prints, emails or previews the transaction after saving it; nothing happens if the save
        /// fails. The transaction and its invoice are reloaded from the database so the print uses
        /// what was just stored. Convert.ToInt32 throws if the reference text is not an integer.
        /// </summary>
        private void Imprimer(bool courriel = false, bool apercu = false)
        {
            if (!Enregistrer())
                return;

            MultiTransaction multiTran;
            Facture facture;

            using (Connexion cnx = new Connexion(true))
            {
                cnx.MySqlCommande.Connection.Open();
                multiTran = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(cnx.MySqlCommande, Convert.ToInt32(txtReference.Text.Trim()));
                facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(cnx.MySqlCommande, multiTran.IdMultiTransaction);
                cnx.MySqlCommande.Connection.Close();
            }

            // An invoice id of 0 is passed when the transaction has no invoice yet.
            frmImpTransaction ia = new frmImpTransaction(multiTran, facture != null ? facture.IdFacture : 0, courriel, apercu);

            ia.ShowDialog();
        }

        #endregion

        #region Évènements

        #region Boutons des ribbons

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Refreshes the tax labels for the selected tax group. Outside of loading, the totals are
        /// recomputed, and for an invoiced transaction the invoice taxes are rewritten after
        /// confirmation. With chargementTransaction set, only the labels change.
        /// </summary>
        private void GroupeTaxesIndexChanged(MySqlCommand commande, bool chargementTransaction)
        {
            lblTaxe1.ResetText();
            lblTaxe2.ResetText();

            if (lblGroupeTaxe.SelectedItem == null)
                return;

            Taxe.Groupe groupeTaxe = (Taxe.Groupe)lblGroupeTaxe.SelectedItem;

            if (groupeTaxe.LstTaxes == null)
                groupeTaxe.GetLstTaxe(commande);

            // The first label is filled whenever the group has a tax; the second only when it has
            // at least two.
            if (groupeTaxe.LstTaxes.Count > 0)
            {
                for (int i = 0; i < 2; i++)
                {
                    if (i == 0)
                        lblTaxe1.Text = groupeTaxe.LstTaxes[i].Abreviation;
                    else if (i == 1 && groupeTaxe.LstTaxes.Count > 1)
                        lblTaxe2.Text = groupeTaxe.LstTaxes[i].Abreviation;
                }
            }

            if (!chargementTransaction)
                CalculerTotaux(commande, null, null);

            if (!chargementTransaction && !string.IsNullOrWhiteSpace(txtReference.Text))
            {
                MultiTransaction multiTran = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(commande, Convert.ToInt32(txtReference.Text.Trim()));
                Facture facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(commande, multiTran.IdMultiTransaction);

                if (facture != null)
                {
                    //Vérifier si groupeTaxe est différent de la facture
                    string mess;

                    if (Langue.IsAnglais())
                        mess = "Do you want to change the taxes for this invoice ?";
                    else
                        mess = "Désirez-vous modifier les taxes de cette facture ?";

                    // On No, the previous group stored on the transaction is put back. The
                    // SelectedIndexChanged handler is detached meanwhile, so restoring the value
                    // does not re-enter this method and ask again.
                    if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        lblGroupeTaxe.SelectedIndexChanged -= lblGroupeTaxe_SelectedIndexChanged;
                        lblGroupeTaxe.SelectedValue = multiTran.IdGroupeTaxe;
                        lblGroupeTaxe.SelectedIndexChanged += lblGroupeTaxe_SelectedIndexChanged;
                        return;
                    }

                    decimal? taux_de_change = null;
                    Entites.Parametre.Comptabilite para2 = new Entites.Parametre.Comptabilite(commande);
                    Client.InscriptionClient inscriptionClient = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);
                    RENSATIX.Comptabilite.Recevable recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, inscriptionClient.IdRecevable);
                    Client c = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, inscriptionClient.IdClient);

                    // A receivable in a currency other than the default needs an exchange rate. A
                    // rate of zero or less, for example a closed dialog, stops here before
                    // anything is updated.
                    if (recevable.IdDevise != para2.IdDeviseDefaut)
                    {
                        if (Langue.IsAnglais())
                            mess = "Please enter the exchange rate for this invoice";
                        else
                            mess = "Veuillez saisir le taux de change pour cette facture";

                        frmTauxDeChange fon = new frmTauxDeChange(recevable.IdDevise, mess);
                        fon.ShowDialog();
                        if (fon.Taux <= 0)
                            return;

                        taux_de_change = fon.Taux;
                    }

                    // Only details not marked non-taxable count as the taxable amount. The invoice
                    // keeps its stored subtotal while the taxes are recomputed for the new group.
                    decimal totalAFacturer = details.FindAll(d => !d.NonTaxable).Sum(d => d.TotalAFacturer);
                    StructTotaux wTotaux = MethodesComptabilite.GetTotauxParSousTotal2(commande, facture.SousTotal, totalAFacturer, groupeTaxe.IdGroupe, inscriptionClient.IdClient, inscriptionClient.IdRecevable);

                    facture.UpdateTotaux2(commande, facture.SousTotal, wTotaux.taxe1, wTotaux.taxe2, wTotaux.libelleTaxe1, wTotaux.libelleTaxe2);
                    // Invoice totals are updated first, then the client registration with the new
                    // group and rate. The form is saved afterwards.
                    MethodesComptabilite.ModifierInscriptionClient2(commande, para2, recevable, inscriptionClient, facture, groupeTaxe.IdGroupe, taux_de_change);
                    Enregistrer();

                    // Recomputes with the client and invoice so the paid amount and the retention
                    // line appear again.
                    CalculerTotaux(commande, c, facture);

                    if (Langue.IsAnglais())
                        mess = "Saved taxes";
                    else
                        mess = "Taxes enregistrées";

                    MessageBox.Show(mess, "Taxes");
                }
            }
        }

        /// <summary>
        /// Applies a payment-term change to an invoiced transaction after confirmation. Loading a
        /// transaction, or a transaction with no reference or no invoice, only keeps the selection.
        /// </summary>
        private void TermePaiementIndexChanged(MySqlCommand commande, bool chargementTransaction = false)
        {
            if (lblModalitePaiement.SelectedItem == null)
                return;

            TermePaiement modalite = (TermePaiement)lblModalitePaiement.SelectedItem;

            if (!chargementTransaction && !string.IsNullOrWhiteSpace(txtReference.Text))
            {
                MultiTransaction multiTran = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(commande, Convert.ToInt32(txtReference.Text.Trim()));
                Facture facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(commande, multiTran.IdMultiTransaction);

                if (facture != null)
                {
                    string mess;

                    if (Langue.IsAnglais())
                        mess = "Do you want to change the payment term for this invoice ?";
                    else
                        mess = "Désirez-vous modifier le terme de paiement de cette facture ?";

                    if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        // On No, the stored payment term is restored with the handler detached, so
                        // the reset does not ask again.
                        lblModalitePaiement.SelectedIndexChanged -= lblModalitePaiement_SelectedIndexChanged;
                        lblModalitePaiement.SelectedValue = multiTran.IdTermePaiement;
                        lblModalitePaiement.SelectedIndexChanged += lblModalitePaiement_SelectedIndexChanged;
                        return;
                    }

                    // The invoice is updated before the form is saved.
                    facture.UpdateTermePaiement(commande, modalite.IdTermePaiement);
                    Enregistrer();

                    if (Langue.IsAnglais())
                        mess = "Saved payment term";
                    else
                        mess = "Terme de paiement enregistré";

                    MessageBox.Show(mess, "Taxes");
                }
            }
        }


        /// <summary>
        /// Fills the ship-to lines from the selected client's shipping addresses. A client number
        /// is required, and it must match an existing client.
        /// </summary>
        private void lblExpediaA_Click(object sender, EventArgs e)
        {
            string mess;

            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                if (Langue.IsAnglais())
                    mess = "You must select a customer first";
                else
                    mess = "Vous devez sélectionner un client en premier";

                MessageBox.Show(mess, "Attention");
                txtClient.Focus();
            }
            else
            {
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());

                if (client == null)
                {
                    if (Langue.IsAnglais())
                        mess = "The selected customer does not exist";
                    else
                        mess = "Le client sélectionné n'existe pas";

                    MessageBox.Show(mess, "Attention");
                }
                else
                {
                    List<RENSATIX.Comptabilite.Client.AdresseExpedition> lstAdr = Singleton.GetInstance.GetDatabase.GetClient.GetLstAdresseExpeditionPourAffichage(client.IdClient);

                    if (lstAdr.Count == 1)
                    {
                        RENSATIX.Comptabilite.Client.AdresseExpedition adr = lstAdr[0];

                        if (Langue.IsAnglais())
                            mess = string.Format(
                                "Only one shipping address exists for this customer. Do you want to import the following address : {0}, {1} ({2}) {3}", adr.Adresse, adr.Ville, adr.Province, adr.CodePostal);
                        else
                            mess = string.Format(
                                 "Seulement une adresse d'expédition existe pour ce client. Désirez-vous importer l'adresse suivante : {0}, {1} ({2}) {3}", adr.Adresse, adr.Ville, adr.Province, adr.CodePostal);

                        if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            txtExpedieA1.Text = adr.Adresse;
                            txtExpedieA2.Text = string.Format("{0} ({1}) {2}", adr.Ville, adr.Province, adr.CodePostal);

                            return;
                        }
                    }


                    frmTransaction2AdresseExpedition fa = new frmTransaction2AdresseExpedition(client.IdClient);
                    fa.ShowDialog();

                    if (fa.adresseSelectionner == null)
                        return;

                    txtExpedieA1.Text = fa.adresseSelectionner.Adresse;
                    txtExpedieA2.Text = string.Format("{0} ({1})", fa.adresseSelectionner.Ville, fa.adresseSelectionner.Province);
                    txtExpedieA3.Text = fa.adresseSelectionner.CodePostal;

                }
            }
        }

        #endregion

        #region Modifications de texte

        /// <summary>
        /// Loads the typed client when the field has changed. Modified is cleared first, so leaving
        /// the field again without editing does not repeat the lookup. The same steps run when the
        /// client buttons set Modified and call this handler directly.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (!txtClient.Modified)
                return;

            txtClient.Modified = false;

            if (string.IsNullOrWhiteSpace(txtClient.Text))
                return;

            using (Connexion cnx = new Connexion(true))
            {
                cnx.MySqlCommande.Connection.Open();
                Entites.Parametre para = new Entites.Parametre(cnx.MySqlCommande, null, null, true);

                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());

                // With division billing on, the user needs at least one division in common with
                // the client. A client with no divisions is open to all users.
                if (para.FacturationParDivision && client != null)
                {
                    List<Entites.Usager.Division> div_user = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id);
                    bool authorize_access = false;

                    List<Client.Division> lstClientDivision = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(client.IdClient);
                    foreach (Client.Division div_client in lstClientDivision)
                    {
                        if (div_user.Exists(d => d.IdDivision == div_client.IdDivision))
                        {
                            authorize_access = true;
                            break;
                        }
                    }

                    if (lstClientDivision.Count == 0)
                        authorize_access = true; //Customer is not divisionalized

                    if (!authorize_access)
                    {
                        List<Entites.Division> lstDivisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);
                        string str_div = string.Empty;

                        // Builds a comma-separated list of the client's division names for the
                        // message. Division ids with no matching display entry are skipped.
                        lstClientDivision.ForEach(d =>
                        {
                            Entites.Division dv = lstDivisions.Find(dd => dd.IdDivision == d.IdDivision);
                            if (dv == null)
                                return;
                            if (string.IsNullOrWhiteSpace(str_div))
                                str_div = dv.Nom;
                            else
                                str_div += ", " + dv.Nom;
                        });

                    
                        string mess;
                        if (Langue.IsAnglais())
                            mess = "You are not allowed to generate new transactions for this customer because it is not part of your division. Customer Division : " + str_div;
                        else
                            mess = "Vous n'êtes pas autorisé à générer de nouvelles transactions pour ce client car il ne fait pas partie de votre division. Division du client : " + str_div;

                        MessageBox.Show(mess, "Attention");

                        // A refused client leaves the number in the field, highlighted and
                        // selected, so the user can correct it.
                        txtClient.BackColor = Util.GetCouleurTextbox;
                        txtClient.Focus();
                        txtClient.SelectAll();
                        return;
                    }
                }

                if (client != null)
                {
                    // A found client is shown and the form is marked as modified.
                    AfficherClient(cnx.MySqlCommande, client, false);
                    Modified(null, null);
                }
                else
                {
                    string mess;

                    if (Langue.IsAnglais())
                        mess = "This customer does not exist. Would you like to create it?";
                    else
                        mess = "Ce client n'existe pas. Désirez-vous le créer?";

                    // An unknown number can be created on the spot. Creation needs the FicheClient
                    // authorization; without it, the method returns without creating anything.
                    if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if ( !frmAutorisation.Autoriser("FicheClient",""))
                        {
                            //On retourne à la transaction sans créer de client
                            return;
                        }
                        

                        btnCreerModifierClient_Click(null, null);
                    }
                    else
                    {
                        // Declining creation clears the client name and puts focus back on the
                        // number.
                        lblNomClient.ResetText();
                        txtClient.BackColor = Util.GetCouleurTextbox;
                        txtClient.Focus();
                        txtClient.SelectAll();
                    }
                }

                cnx.MySqlCommande.Connection.Close();
            }
        }

        #endregion

        #region Boutons

        /// <summary>
        /// Opens the client form for the typed number once the FicheClient authorization passes.
        /// When that form returns a client number, the number is written back and validated as if
        /// the user had typed it.
        /// </summary>
        private void btnCreerModifierClient_Click(object sender, EventArgs e)
        {
            //On ouvre la fenêtre de client !
            if (!frmAutorisation.Autoriser("FicheClient", ""))
                return;

            frmClient fc = new frmClient(frmClient.Module.client, txtClient.Text.Trim(), frmClient.ActionApresEnregistrement.fermer);
            fc.ShowDialog();

            if (string.IsNullOrWhiteSpace(fc.NumeroClientSelectionne))
                return;

            txtClient.Text = fc.NumeroClientSelectionne;
            // Setting Modified is needed, because txtClient_Validating returns early when the
            // field is not marked as changed.
            txtClient.Modified = true;
            txtClient_Validating(null, null);
        }

        /// <summary>
        /// Lets the user search for a client. The chosen client's number goes through the same
        /// validation as a typed number; closing without a pick changes nothing.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();

            if (frm.ClientSelectionne == null)
                return;

            txtClient.Text = frm.ClientSelectionne.Numero;
            txtClient.Modified = true;
            txtClient_Validating(null, null);
        }

        /// <summary>
        /// Resolves the typed project text against contractor project numbers and names. Several
        /// matches open the search dialog with that text; a single match is shown directly; no
        /// match shows a message and keeps focus on the field.
        /// </summary>
        private void txtProjet_Validating(object sender, CancelEventArgs e)
        {
            if (!txtProjet.Modified)
                return;

            txtProjet.Modified = false;

            if (string.IsNullOrWhiteSpace(txtProjet.Text))
                return;

            List<ProjetContracteur> lst = Singleton.GetInstance.GetDatabase.GetFacturation.GetListeProjetContracteurParNumeroEtNom(txtProjet.Text.Trim());

            if (lst.Count > 1)
            {
                using (frmRechercheProjet frm = new frmRechercheProjet(ProjetClientRecherche.TypeProjet.contracteur, txtProjet.Text.Trim()))
                {
                    frm.ShowDialog();

                    // An id of zero or less means no project was picked in the dialog.
                    if (frm.IdProjet <= 0)
                        return;

                    ProjetContracteur p = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(frm.IdProjet);

                    if (p != null)
                    {
                        AfficherProjet(p);
                    }
                }
            }
            else if (lst.Count == 1)
            {
                AfficherProjet(lst[0]);
            }
            else
            {
                string mess = "Aucun projet trouvé";

                if (Langue.IsAnglais())
                    mess = "No project found";

                MessageBox.Show(mess, "Attention");

                txtProjet.BackColor = Util.GetCouleurTextbox;
                txtProjet.Focus();
                txtProjet.SelectAll();
            }
        }

        /// <summary>
        /// Opens the contractor project search with no preset text. A picked project is reloaded by
        /// id and shown if it still exists.
        /// </summary>
        private void btnRechercherProjet_Click(object sender, EventArgs e)
        {
            frmRechercheProjet a = new frmRechercheProjet(ProjetClientRecherche.TypeProjet.contracteur);
            a.ShowDialog();

            if (a.IdProjet <= 0)
                return;

            ProjetContracteur p = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(a.IdProjet);

            if (p != null)
            {
                AfficherProjet(p);
            }
        }

        #endregion
    }
}
