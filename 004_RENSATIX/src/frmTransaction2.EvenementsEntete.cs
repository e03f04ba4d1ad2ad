/*
 * Handles the header fields of a transaction form: customer number, salesperson, transaction date
 * and reference. Each Validating handler returns at once unless the user changed the textbox, so a
 * value is processed only once. The search buttons set Modified to true and call the Validating
 * handler directly, so they follow the same path. Customer validation checks division access,
 * confirms a change, may prompt about the salesperson and credit authorization, and for invoices
 * saves the header and recomputes totals. A date change on an invoice is written with its
 * accounting entry, payments and a tracking record in one MySQL transaction, and entering a
 * reference loads that transaction.
 */
using WELMEVEX;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Resolves the typed customer number and applies it to the loaded or new transaction. Each
        /// path that refuses the change writes the current transaction's customer number back into
        /// the box and clears Modified, so the restored text is not treated as a new edit.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            // Modified is cleared before anything else, so a second Validating pass for the same
            // edit returns here without repeating prompts.
            if (!txtClient.Modified) { return; }
            txtClient.Modified = false;

            // A blank entry clears the customer fields without any database access.
            if (String.IsNullOrWhiteSpace(txtClient.Text))
            {
                ReinitialiserClient();
            }
            else
            {
                // The connection is opened explicitly and closed at the end of the normal path;
                // the using block still disposes it on each early return below.
                using (Connexion c = new Connexion(true))
                {
                    c.MySqlCommande.Connection.Open();

                    // FInd parametres
                    Parametre p = new Parametre(c.MySqlCommande);

                    // Lookup uses the trimmed number; null means no such customer and leads to the
                    // creation prompt at the end of the method.
                    RENSATIX.Comptabilite.Client cl = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());

                    // The division check runs only when division billing is enabled, the customer
                    // exists and the form is not just displaying an existing transaction
                    // (AfficherTransactionEnCours).
                    if (p.FacturationParDivision && cl != null && !AfficherTransactionEnCours)
                    {
                        // validation
                        List<Entites.Usager.Division> lstDivision = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id);
                        // Access is granted when at least one of the customer's divisions is also
                        // a division of the logged user. For example, customer divisions {2, 5}
                        // and user divisions {5} pass at the first match and stop the loop.
                        bool isOk = false;
                        // The customer's division list is kept so the refusal message below can
                        // name those divisions.
                        List<RENSATIX.Comptabilite.Client.Division> lstClientDivision = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(cl.IdClient);
                        foreach (RENSATIX.Comptabilite.Client.Division div_client in lstClientDivision)
                        {
                            if (lstDivision.Exists(d => d.IdDivision == div_client.IdDivision))
                            {
                                isOk = true;
                                break;
                            }
                        }

                        // verifier si client sans Division
                        if (lstClientDivision.Count == 0) { isOk = true; }

                        // Refusal path: tell the user which divisions the customer belongs to,
                        // then undo the entry.
                        if (!isOk)
                        {
                            // afficher le message d'erreur et retourner le client précédent
                            List<Division> lstDivisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);
                            // Builds a comma-separated list of the customer's division names, such
                            // as "A, B". Ids missing from the display list are skipped, so the
                            // list may be empty.
                            string str_div = "";
                            lstClientDivision.ForEach(d =>
                            {
                                var div = lstDivisions.Find(dd => dd.IdDivision == d.IdDivision);
                                if (div == null)
                                    return;
                                if (String.IsNullOrWhiteSpace(str_div)) { str_div = div.Nom; }
                                else { str_div += ", " + div.Nom; }
                            });

                            string msg = Langue.IsAnglais() ? "You are not allowed to generate new transactions for this customer because it is not part of your division. Customer Division : " + str_div : "Vous n'êtes pas autorisé à générer de nouvelles transactions pour ce client car il ne fait pas partie de votre division. Division du client : " + str_div;
                            MessageBox.Show(msg, "Attention");

                            // With a loaded transaction the box goes back to its customer; on a
                            // new transaction the box is highlighted for retyping instead.
                            if (transactionEnCours != null)
                            {
                                // Rechercher le client
                                RENSATIX.Comptabilite.Client clientEnc = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);

                                // Afficher client sans event
                                if (clientEnc != null) { txtClient.Text = clientEnc.Numero; }
                                txtClient.Modified = false;
                            }
                            else
                            {
                                // The highlight colour stays until the next keystroke, when
                                // txtClient_TextChanged restores the normal background.
                                txtClient.BackColor = Util.GetCouleurTextbox;
                                txtClient.Focus();
                                txtClient.SelectAll();
                            }

                            return;
                        }
                    }

                    // A change must be confirmed only for a loaded transaction in edit mode, when
                    // the new number resolves to a different customer or to none.
                    if (transactionEnCours != null && !AfficherTransactionEnCours
                        && ((cl != null && cl.IdClient != transactionEnCours.IdClient) || cl == null))
                    {
                        // afficher un message afin de valider le changement de client
                        string msg = Langue.IsAnglais() ? "Are you sure you want to change the customer for this transaction?" : "Êtes-vous certain vouloir modifier le client de cette transaction?";
                        if (MessageBox.Show(msg,
                            "Attention",
                            MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            // rechercher le client
                            RENSATIX.Comptabilite.Client clientEnc = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);

                            // Afficher client sans event
                            if (clientEnc != null) { txtClient.Text = clientEnc.Numero; }
                            // Answering No restores the previous customer and stops, so no
                            // salesperson, credit or total logic runs.
                            txtClient.Modified = false;
                            return;
                        }

                        // The following steps need a real customer. An unknown number goes
                        // straight to the creation prompt further down.
                        if (cl != null)
                        {
                            // vérifier si on doit modifier le vendeur
                            if (cl.IdVendeur.HasValue && cl.IdVendeur.Value != transactionEnCours.IdUsagerVendeur)
                            {
                                // Offered only when the customer has an assigned salesperson who
                                // differs from the transaction's current one; Yes shows that user
                                // through AfficherVendeur.
                                msg = Langue.IsAnglais() ? "A salesperson is associated with this customer. Do you want to change the salesperson of the transaction to the one assigned to the customer?" : "Un vendeur est associé à ce client. Désirez-vous modifier le vendeur de la transaction pour celui attitré au client ?";
                                if (MessageBox.Show(msg
                                    , "Attention",
                                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    AfficherVendeur(Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(cl.IdVendeur.Value));
                                }
                            }

                            // Vérifier si on doit afficher la fenêtre d'autorisation pour le crédit
                            Comptabilite.Credit cre = Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == cl.IdCredit);
                            // Credit authorization is skipped for unlimited credit and for
                            // soumission transactions; the customer's credit record is looked up
                            // in the cached LstCredits list.
                            if (cre != null && cre.TypeDeCredit != Comptabilite.Credit.Type.illimite
                                && typeEnCours != Entites.Transaction.TypeDeTransaction.soumission)
                            {
                                // Among the remaining types, the dialog is shown only for a
                                // bonDeVente when the credit verification setting matches
                                // nouveauBVetBonDePreparation.
                                if (typeEnCours == Entites.Transaction.TypeDeTransaction.bonDeVente
                                    && (p.VerificationDuCredit == Parametre.VerificationCredit.nouveauBVetBonDePreparation
                                    || p.VerificationDuCredit == Parametre.VerificationCredit.nouveauBVetBonDePreparation))
                                {
                                    // The dialog is checked for IsDisposed before ShowDialog,
                                    // because it may already be disposed once constructed.
                                    frmAutoriserCredit frc = new frmAutoriserCredit(cl, transactionEnCours.IdTransaction, 0);

                                    // valider si le formulaire est disposé
                                    if (!frc.IsDisposed) { frc.ShowDialog(); }

                                    // Cancelling the credit authorization reverts the customer
                                    // exactly like answering No to the change.
                                    if (frc.Action == frmAutoriserCredit.ActionPosee.annule)
                                    {
                                        // rechercher le client
                                        RENSATIX.Comptabilite.Client clientEnc = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);

                                        // Afficher client sans event
                                        if (clientEnc != null) { txtClient.Text = clientEnc.Numero; }
                                        txtClient.Modified = false;
                                        return;
                                    }

                                    // A positive AutorisePar is the id of the user who approved
                                    // the credit. It is logged as an autorisePar tracking entry on
                                    // the transaction; zero or less logs nothing.
                                    int autorise = frc.AutorisePar;
                                    if (autorise > 0)
                                    {
                                        Entites.SuiviTransaction.Entete sui = new Entites.SuiviTransaction.Entete(
                                            DateTime.Now, transactionEnCours.IdTransaction,
                                            autorise, Entites.SuiviTransaction.ActionPosee.autorisePar, Auth.IdSuccursale);
                                        sui.Insert();
                                    }
                                }
                            }

                            // For invoices, the header is saved first through the save menu
                            // handler, so the new customer is stored before totals are recomputed
                            // from the database.
                            if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture || transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
                            {
                                // Passing nulls is fine because the handler ignores its arguments
                                // and only calls EnregistrerEnteteTransaction.
                                qitmEnregistrer_MenuItemActivated(null, null);
                                // recalcuter le total
                                if (cmbFacture.SelectedValue != null && Convert.ToInt32(cmbFacture.SelectedValue) > 0)
                                {
                                    // Totals are recomputed only when a positive invoice id is
                                    // selected in cmbFacture.
                                    Entites.Transaction.Facture f = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(Convert.ToInt32(cmbFacture.SelectedValue));
                                    List<Entites.Transaction.Detail> lstDetail = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParFacture(f.IdFacture);

                                    // Subtotal is the sum of line amounts. Each line's price after
                                    // discount is rounded to 2 decimals away from zero, multiplied
                                    // by the quantity and rounded again, and missing values count
                                    // as 0. Example: price 10.005 with discount 0.1 gives 9.0045,
                                    // rounded to 9.00, so quantity 3 gives 27.00.
                                    decimal final_limit = lstDetail.Sum(dd =>
                                    {
                                        decimal qte = dd.QteVendue.HasValue ? dd.QteVendue.Value : 0;
                                        decimal prix = dd.Prix.HasValue ? dd.Prix.Value : 0;
                                        decimal esc = dd.Escompte.HasValue ? dd.Escompte.Value : 0;
                                        return decimal.Round(qte * decimal.Round(prix - (prix * esc), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                    });

                                    // The taxable portion comes from the stored invoice and is
                                    // passed, with the subtotal and the transaction id, to
                                    // GetTotauxParSousTotal.
                                    decimal taxable = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxTaxableParIdFacture(f.IdFacture, false);

                                    // Calculer les totaux
                                    GetDatabase.StructTotaux strTotaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal(final_limit, taxable, transactionEnCours.IdTransaction);
                                    // Saves the recomputed subtotal, both taxes and their labels
                                    // on the invoice record.
                                    f.UpdateTotaux(strTotaux.soustotal, strTotaux.taxe1, strTotaux.taxe2, strTotaux.libelleTaxe1, strTotaux.libelleTaxe2);

                                    // modifier les taxe dans les écritures de comptabilité si manuel
                                    if (p.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
                                    {
                                        // Unless accounting is set to acomba, the customer
                                        // accounting entries are updated for the invoice, reusing
                                        // the exchange rate stored on its existing inscription.
                                        RENSATIX.Comptabilite.Client.InscriptionClient ins = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParIdFacture(f.IdFacture);
                                        RENSATIX.Comptabilite.MethodesComptabilite.ModifierInscriptionClient(transactionEnCours, f, ins.ExchangeRate);
                                    }

                                    // Refreshes the totals shown on the form after the invoice was
                                    // updated.
                                    CalculerTotal();
                                }
                            }
                        }
                    }

                    // Afficher client sans event
                    if (cl != null)
                    {
                        // The customer is displayed using the still-open command; in edit mode the
                        // customer tab is brought forward, and the form is flagged as modified.
                        AfficherClient(c.MySqlCommande, cl);
                        if (!AfficherTransactionEnCours) { tabControlAdv1.SelectedTab = tabClient; }
                        Modified(null, null);
                    }
                    else
                    {
                        // afficher un message pour créer le client
                        string msg = Langue.IsAnglais() ? "This customer does not exist. Would you like to create it?" : "Ce client n'existe pas. Désirez-vous le créer?";
                        // Unknown number: offer to create the customer instead of rejecting it
                        // outright.
                        if (MessageBox.Show(msg, "Attention",
                            MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            // Creating a customer needs the FicheClient authorization; refusal
                            // restores the loaded transaction's customer, or leaves the text as
                            // typed on a new transaction.
                            if (!frmAutorisation.Autoriser("FicheClient", ""))
                            {
                                // Rechercher le client
                                if (transactionEnCours != null)
                                {
                                    RENSATIX.Comptabilite.Client clientEnc = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);

                                    // Afficher client sans event
                                    if (clientEnc != null) { txtClient.Text = clientEnc.Numero; }
                                    txtClient.Modified = false;
                                }
                                return;
                            }

                            // Reuses the create/modify customer button handler to open the
                            // customer form.
                            btnCreerModifierClient_Click(null, null);
                        }
                        else
                        {
                            // Declining creation clears the customer and highlights the box for
                            // another entry.
                            ReinitialiserClient();
                            txtClient.BackColor = Util.GetCouleurTextbox;
                            txtClient.Focus();
                            txtClient.SelectAll();
                        }
                    }
                    // Closes the connection on the normal path; the early returns rely on disposal
                    // at the end of the using block.
                    c.MySqlCommande.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Any edit removes the error highlight set by txtClient_Validating.
        /// </summary>
        private void txtClient_TextChanged(object sender, EventArgs e)
        {
            txtClient.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Uses a customer search dialog built with the arguments (false, true); on selection the
        /// number is placed in the box and validated as if typed.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            RENSATIX.Comptabilite.frmRechercheClient frmClient = new RENSATIX.Comptabilite.frmRechercheClient(false, true);
            frmClient.ShowDialog();
            if (frmClient.ClientSelectionne != null)
            {
                txtClient.Text = frmClient.ClientSelectionne.Numero;
                // Setting Modified is needed, otherwise the Validating handler would return at its
                // first check.
                txtClient.Modified = true;
                txtClient_Validating(null, null);
            }
        }

        /// <summary>
        /// Resolves the typed salesperson, enforces salesperson rules in edit mode and may require
        /// an authorization to replace an existing salesperson.
        /// </summary>
        private void txtVendeur_Validating(object sender, CancelEventArgs e)
        {
            // Reset on every pass, even an unmodified one, so an authorization from an earlier
            // change is never kept; it is set again only after a granted authorization below.
            autoriseParChangementVendeur = 0;
            if (!txtVendeur.Modified) { return; }
            txtVendeur.Modified = false;

            // A blank entry clears only the name label.
            if (String.IsNullOrWhiteSpace(txtVendeur.Text))
            {
                lblNomVendeur.ResetText();
            }
            else
            {
                // GetUsagerIndetermine receives the trimmed text; null means no matching user and
                // leads to the highlight branch at the end.
                Entites.Usager usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.ToString().Trim());
                if (usager != null)
                {
                    // In edit mode a user without a salesperson number, or an inactive one, is
                    // rejected and the box emptied; display mode skips both checks.
                    if (!AfficherTransactionEnCours && String.IsNullOrWhiteSpace(usager.NoVendeur))
                    {
                        string msg = Langue.IsAnglais() ? "This user must have a salesperson number" : "Cette usager doit posséder un numéro de vendeur";
                        MessageBox.Show(msg, "Attention");
                        lblNomVendeur.ResetText();
                        txtVendeur.ResetText();
                        txtVendeur.Focus();
                    }
                    else if (!AfficherTransactionEnCours && !usager.Actif)
                    {
                        string msg = Langue.IsAnglais() ? "This salesperson is inactive" : "Ce vendeur est inactif";
                        MessageBox.Show(msg, "Attention");
                        lblNomVendeur.ResetText();
                        txtVendeur.ResetText();
                        txtVendeur.Focus();
                    }
                    else
                    {
                        // Replacing the salesperson of a loaded transaction is restricted unless
                        // the permission check is bypassed or the user holds
                        // ChangerVendeurApresFacture.
                        if (transactionEnCours != null && !IgnorerPermissionChangementVendeur && !Auth.Usager.Permissions.ChangerVendeurApresFacture)
                        {
                            // isOk ends true when the current salesperson is someone else and not
                            // a team, or is a team the logged user does not belong to. Example:
                            // current salesperson is a team with members 7 and 9, logged user 9,
                            // so isOk is false and no authorization is asked.
                            bool isOk = false;
                            Entites.Usager v = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transactionEnCours.IdUsagerVendeur);
                            if (!v.EstEquipe && v.Id != Auth.Usager.Id) { isOk = true; }
                            else if (v.EstEquipe)
                            {
                                isOk = true;
                                List<Entites.Equipe> lstEquipe = Singleton.GetInstance.GetDatabase.GetEquipe.GetLstMembres(v.Id);
                                foreach (Entites.Equipe eq in lstEquipe)
                                {
                                    if (eq.IdVendeur == Auth.Usager.Id) { isOk = false; break; }
                                }
                            }

                            if (isOk)
                            {
                                // Refused authorization writes the current salesperson back into
                                // the box and label. If that user is not found, execution
                                // continues and the typed user is applied.
                                if (!frmAutorisation.Autoriser("ChangerVendeurApresFacture", ""))
                                {
                                    Entites.Usager u = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transactionEnCours.IdUsagerVendeur);
                                    if (u != null)
                                    {
                                        txtVendeur.Text = u.NomUsager;
                                        lblNomVendeur.Text = u.Prenom + " " + u.Nom;
                                        return;
                                    }
                                }
                                else
                                {
                                    // Keeps the id of the user who granted the change.
                                    autoriseParChangementVendeur = frmAutorisation.AutorisePar;
                                }
                            }
                        }
                        else if (transactionEnCours == null && !String.IsNullOrWhiteSpace(txtClient.Text.Trim()) && !IgnorerPermissionChangementVendeur && !Auth.Usager.Permissions.ChangerVendeurApresFacture)
                        {
                            // On a new transaction, the rule applies against the salesperson
                            // assigned to the typed customer instead.
                            RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                            // Authorization is asked only when the customer has an assigned
                            // salesperson who differs from the typed user.
                            if (client != null && client.IdVendeur.HasValue && client.IdVendeur != usager.Id)
                            {
                                if (!frmAutorisation.Autoriser("ChangerVendeurApresFacture", ""))
                                {
                                    Entites.Usager u = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(client.IdVendeur.Value);
                                    if (u != null)
                                    {
                                        txtVendeur.Text = u.NomUsager;
                                        lblNomVendeur.Text = u.Prenom + " " + u.Nom;
                                        return;
                                    }
                                }
                                else
                                {
                                    autoriseParChangementVendeur = frmAutorisation.AutorisePar;
                                }
                            }
                        }
                        // Reached when the change is allowed, authorized, or outside the
                        // restricted cases.
                        AfficherVendeur(usager);
                        Modified(null, null);
                    }
                }
                else
                {
                    // Unknown user: clear the name and highlight the box; the highlight is cleared
                    // by txtVendeur_TextChanged.
                    lblNomVendeur.ResetText();
                    txtVendeur.BackColor = Util.GetCouleurTextbox;
                    txtVendeur.Focus();
                    txtVendeur.SelectAll();
                }
            }
        }

        private void txtVendeur_TextChanged(object sender, EventArgs e)
        {
            txtVendeur.BackColor = SystemColors.Window;
        }

        private void btnRechercherVendeur_Click(object sender, EventArgs e)
        {
            // Uses a user search dialog built with the argument true; the chosen user's NomUsager
            // is validated through the same Validating path.
            frmRechercheUsagers frmUsager = new frmRechercheUsagers(true);
            frmUsager.ShowDialog();
            if (frmUsager.usagerSelectionne != null)
            {
                txtVendeur.Text = frmUsager.usagerSelectionne.NomUsager;
                txtVendeur.Modified = true;
                txtVendeur_Validating(null, null);
            }
        }

        /// <summary>
        /// Also called directly with null arguments from txtClient_Validating to save the header
        /// before totals are recomputed.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            EnregistrerEnteteTransaction();
        }

        /// <summary>
        /// Runs when the date picker reports a valid date; it enforces closed periods and can move
        /// an existing invoice to a new date.
        /// </summary>
        private void dtpDateTransac_DateValide(object sender, EventArgs e)
        {
            dtpDateTransac.txtDate.BackColor = SystemColors.Window;
            // Ignored in display mode, with empty text, or when the date is the default DateTime
            // value.
            if (!AfficherTransactionEnCours && !String.IsNullOrWhiteSpace(dtpDateTransac.txtDate.Text) && dtpDateTransac.Date.Date != new DateTime(1, 1, 1).Date)
            {
                // validation de la période
                var periode = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDateTransac.Date);
                // In a closed period the date is accepted only if it is unchanged: equal to the
                // selected invoice's date, or with no invoice, to the loaded transaction's date.
                // Otherwise the user is warned and the previous date is restored.
                if (periode != null && periode.Fermer)
                {
                    Entites.Transaction.Facture f = null;
                    if (cmbFacture.SelectedValue != null) { f = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId((int)cmbFacture.SelectedValue); }

                    // verifier si modification de date est impossible
                    if ((f != null && dtpDateTransac.Date == f.Date)
                        || (f == null && transactionEnCours != null && dtpDateTransac.Date == transactionEnCours.DateTransaction))
                    { }
                    else
                    {
                        // The message names the closed period's start and end dates in short date
                        // format.
                        string msg = Langue.IsAnglais() ? $"This period {periode.Debut.ToShortDateString()} - {periode.Fin.ToShortDateString()} is closed" : $"Cette période {periode.Debut.ToShortDateString()} - {periode.Fin.ToShortDateString()} est fermé";
                        MessageBox.Show(msg, "Attention");
                        dtpDateTransac.txtDate.Focus();
                        dtpDateTransac.txtDate.SelectAll();
                        // remttre la date etc
                        dtpDateTransac.Date = f != null ? f.Date : (transactionEnCours != null ? transactionEnCours.DateTransaction : DateTime.Now);

                        // Stops before the invoice-date logic so a closed period never leads to an
                        // invoice update.
                        return;
                    }
                }

                // Only for non-soumission transactions with an invoice selected; only the date
                // part is compared with the invoice date.
                if (typeEnCours != Entites.Transaction.TypeDeTransaction.soumission && cmbFacture.SelectedValue != null)
                {
                    Entites.Transaction.Facture f = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId((int)cmbFacture.SelectedValue);
                    if (f != null && dtpDateTransac.Date.Date != f.Date.Date)
                    {
                        string msg;
                        // No accounting period for the new date: the invoice cannot be moved, so
                        // its date is restored.
                        if (periode == null)
                        {
                            msg = Langue.IsAnglais() ? "You cannot modify the invoice on this date because this accounting period does not exist. First you need to create the fiscal year. To generate a new fiscal year, go to the “Accounting” tab, “Fiscal Year & Period” button." : "Vous ne pouvez pas modifier la facture à cette date car cette période comptable n'existe pas. Vous devez d'abord créer l'exercice financier. Pour générer un nouvel exercice financier, dirigez-vous vers l'onglet « Comptabilité », bouton « Exercice financier & Période ».";
                            MessageBox.Show(msg, "Attention");
                            dtpDateTransac.Date = f.Date;
                            return;
                        }

                        // Answering No restores the invoice date without writing anything.
                        msg = Langue.IsAnglais() ? "Would you like to change the date of this invoice?" : "Désirez-vous modifier la date de cette facture?";
                        if (MessageBox.Show(msg, "Attention",
                            MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            dtpDateTransac.Date = f.Date;
                            return;
                        }

                        // modifier les dates de la facture
                        this.Cursor = Cursors.AppStarting;
                        // The invoice date, its accounting entry, payment dates and the tracking
                        // record are written in one database transaction. If an exception occurs
                        // before Commit, disposing the uncommitted MySqlTransaction rolls it back.
                        using (Connexion c = new Connexion(true))
                        {
                            c.MySqlCommande.Connection.Open();
                            using (MySqlTransaction mySqlTransaction = c.MySqlCommande.Connection.BeginTransaction())
                            {
                                // The command must carry the transaction, otherwise the updates
                                // below would run outside it.
                                c.MySqlCommande.Transaction = mySqlTransaction;

                                // modifier la date de Facture
                                f.UpdateDate(c.MySqlCommande, dtpDateTransac.Date.Date);

                                // modifier la date de l'inscription
                                f.UpdateDateInscription(c.MySqlCommande, dtpDateTransac.Date.Date, periode.IdPeriode);

                                // vérifier si la facture contient des paiements non transferé et leur modifier la date aussi
                                foreach (Entites.Transaction.ReglementDepot.VM pay in RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetReglementsNonTransfererParTransaction(c.MySqlCommande, transactionEnCours.IdTransaction))
                                {
                                    // vérifier si date de dépot est supérieur (important de la modifier car règlement doit inscrire la même date que le dépot)
                                    DateTime date = dtpDateTransac.Date;
                                    // A payment dated after the new invoice date keeps its own
                                    // date and gets that date's period; a payment dated on or
                                    // before it is moved to the new invoice date and its period.
                                    int idPeriode = periode.IdPeriode;
                                    if (pay.DatePaiement.Date > date.Date)
                                    {
                                        date = pay.DatePaiement;
                                        Comptabilite.Exercice.Periode ppp = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(c.MySqlCommande, date);
                                        idPeriode = ppp.IdPeriode;
                                    }

                                    pay.UpdateDate(c.MySqlCommande, date, idPeriode);
                                }

                                // The tracking record is built on the same command so it is
                                // committed with the date changes; its comment reads "old -> new"
                                // in short date format.
                                Entites.SuiviTransaction.Entete sui = new Entites.SuiviTransaction.Entete(c.MySqlCommande,
                                    DateTime.Now, transactionEnCours.IdTransaction,
                                    Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.changementDateFacture, transactionEnCours.IdSuccursale);
                                sui.Commentaire = f.Date.ToShortDateString() + " -> " + dtpDateTransac.Date.Date.ToShortDateString();
                                sui.Facture = f.Numero;
                                sui.Insert2(c.MySqlCommande);

                                // Nothing is saved until this Commit succeeds.
                                mySqlTransaction.Commit();
                            }
                            c.MySqlCommande.Connection.Close();
                        }
                        // The wait cursor set before the update is reset here, followed by a
                        // confirmation message.
                        this.Cursor = Cursors.Default;
                        msg = Langue.IsAnglais() ? "Invoice date saved" : "Date de facture enregistrée";
                        MessageBox.Show(msg, "Attention");
                    }
                }
            }
        }

        /// <summary>
        /// Loads the transaction whose reference is typed, or restores the current reference when
        /// the box is emptied.
        /// </summary>
        private void txtReference_Validating(object sender, CancelEventArgs e)
        {
            // Modified is cleared only at the end of the load path; the blank path and the
            // parse-failure returns leave it set.
            if (!txtReference.Modified) { return; }
            if (String.IsNullOrWhiteSpace(txtReference.Text))
            {
                if (transactionEnCours != null)
                {
                    // Emptying the box on a loaded transaction puts its reference back and, when
                    // CRM is active, re-enables the CRM tool buttons.
                    if (Entites.Singleton.GetInstance.GetCrmActif)
                    {
                        qToolActiviteUp.Enabled = true;
                        qToolNote.Enabled = true;
                        qToolRDV.Enabled = true;
                        qToolProchainSuivi.Enabled = true;
                    }
                    // afficher la reférence
                    txtReference.Text = transactionEnCours.Reference.ToString();
                }
            }
            else
            {
                // Pending changes can be saved before another transaction is loaded; a failed save
                // keeps the current transaction and stops.
                if (isModify)
                {
                    //afficher message
                    string msg = "Certaines modifications ont été apportées à la transaction en cours. Désirez-vous enregistrer?";
                    if (Langue.IsAnglais()) { msg = "Some changes have been made to the current transaction. Would you like to save?"; }
                    if (MessageBox.Show(msg, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerEnteteTransaction()) { return; }
                    }
                }

                // This connection is not in a using block, so each exit path below closes it
                // itself, and the parse-failure and load paths also dispose it.
                Connexion c = new Connexion(true);
                c.MySqlCommande.Connection.Open();

                // charger le parametre
                Parametre par = new Parametre(c.MySqlCommande, null, null, true);

                // If another open frmTransaction2 already shows the same reference, this form
                // resets its fields, closes itself and focuses the other form instead.
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType() == typeof(frmTransaction2) && f != this && ((frmTransaction2)f).txtReference.Text.Trim() == txtReference.Text.Trim())
                    {
                        string msg = Langue.IsAnglais() ? "This transaction is already open" : "Cette transaction est déjà ouverte";
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(msg, "Attention");
                        txtReference.ResetText();
                        ReinitialiserChamp(String.Empty, false, par);
                        c.MySqlCommande.Connection.Close();
                        this.Close();
                        // afficher le premier formulaire
                        ((frmTransaction2)f).Focus();
                        return;
                    }
                }

                // Fields are cleared with the new reference before it is parsed, so a non-numeric
                // reference leaves an empty form.
                ReinitialiserChamp(txtReference.Text.Trim(), false, par);

                int referenceTransaction;
                try
                {
                    // Non-numeric text raises FormatException and a value outside the Int32 range
                    // raises OverflowException; both highlight the box.
                    referenceTransaction = Convert.ToInt32(txtReference.Text.Trim());
                }
                catch (FormatException)
                {
                    c.MySqlCommande.Connection.Close();
                    c.Dispose();
                    txtReference.BackColor = Util.GetCouleurTextbox;
                    txtReference.Focus();
                    txtReference.SelectAll();
                    return;
                }
                catch (OverflowException)
                {
                    c.MySqlCommande.Connection.Close();
                    c.Dispose();
                    txtReference.BackColor = Util.GetCouleurTextbox;
                    txtReference.Focus();
                    txtReference.SelectAll();
                    return;
                }
                // Loads by reference on the open command; null means no transaction has this
                // reference, and the box is highlighted.
                transactionEnCours = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(c.MySqlCommande, referenceTransaction);
                if (transactionEnCours != null)
                {
                    // Displays the loaded transaction using the same command and the already
                    // loaded parameters.
                    AfficherTransaction(c.MySqlCommande, par);
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    txtReference.BackColor = Util.GetCouleurTextbox;
                    txtReference.Focus();
                    txtReference.SelectAll();
                }
                c.MySqlCommande.Connection.Close();
                c.Dispose();

                // Clearing the flag here stops the next Validating pass from reloading the same
                // reference.
                txtReference.Modified = false;
            }
        }

        /// <summary>
        /// Any edit removes the error highlight set by txtReference_Validating.
        /// </summary>
        private void txtReference_TextChanged(object sender, EventArgs e)
        {
            txtReference.BackColor = SystemColors.Window;
        }
    }
}
