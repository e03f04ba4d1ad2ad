using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using ControlesRensatix;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur : QRibbonForm
    {
        #region Evenement

        // When the box change, we delete the background of the box.
        private void txtBonRetour_TextChanged(object sender, EventArgs e)
        {
            txtBonRetour.BackColor = SystemColors.Window;
        }

        // Event - To open the window «Recherche appel de service» and put the identifier 
        // of the service call selected in the window.
        private void btnRechercherAppelService_Click(object sender, EventArgs e)
        {
            frmRechercheAppelService frmRecherche = new frmRechercheAppelService();
            frmRecherche.ShowDialog();

            if (frmRecherche.ASSelectionne != null)
            {
                frmAppelService frmAppel = new frmAppelService(frmRecherche.ASSelectionne.id, true);
                frmAppel.ShowDialog();

                if (frmAppel.AppelServiceSelectionne != null)
                    txtAppelService.Text = frmAppel.AppelServiceSelectionne.numero.ToString();
            }
        }

        // Event - When the box loses his focus, we check the number of service call with the database.
        private void txtAppelService_Validating(object sender, CancelEventArgs e)
        {
            // If we don't modify the box.
            if (!txtAppelService.Modified)
                return;

            // If the box is empty.
            if (String.IsNullOrWhiteSpace(txtAppelService.Text))
                return;

            // We save the number in a variable.
            int numero = 0;
            try
            {
                // A non-numeric value, or one too large for int, is marked in colour.
                numero = Convert.ToInt32(txtAppelService.Text.Trim());
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                txtAppelService.BackColor = Util.GetCouleurTextbox;
                txtAppelService.Focus();
                txtAppelService.SelectAll();
                return;
            }

            AppelService appel = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(numero);

            if (appel == null)
            {
                txtAppelService.BackColor = Util.GetCouleurTextbox;
                txtAppelService.Focus();
                txtAppelService.SelectAll();
            }
            else
                txtAppelService.Modified = false;
        }

        // Event - When the box change, we delete the background of the box.
        private void txtAppelService_TextChanged(object sender, EventArgs e)
        {
            txtAppelService.BackColor = SystemColors.Window;
        }

        // Event - When a valid date was typed or the button save on the calendar was clicked.
        private void dtpDate_DateValide(object sender, EventArgs e)
        {
            dtpDate.txtDate.BackColor = SystemColors.Window;

            // We see if a current period exists in the database of the date chosen.
            Exercice.Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);

            if (periode == null)
            {
                String message = String.Empty;
                if (Langue.IsAnglais())
                    message = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else
                    message = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                    MessageBox.Show(message, "Attention");
            }
            else
                // We see if the period is closed and if it is a new entry.
                if (factureEnCours == null && periode != null && periode.Fermer)
                {
                    String message = String.Empty;
                    if (Langue.IsAnglais())
                        message = String.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                    else
                        message = String.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());

                    MessageBox.Show(message, "Attention");
                    dtpDate.txtDate.Focus();
                    dtpDate.txtDate.SelectAll();

                    // The date is reset to today after a closed period is refused, so a new entry
                    // never keeps the refused date.
                    dtpDate.Date = DateTime.Now;
                }
                // We enable the button save.
                else
                    if (factureEnCours != null)
                    {
                        isModify = true;
                        qitmEnregistrer.Enabled = true;
                    }
        }

        // Event - To search for the entry that we want to change the number.
        private void qitmChangerCode_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Fournisseur.FactureFournisseur facture = null;

            // We try to get the invoice with the information entered.
            Fournisseur fournisseur = null;
            if (!String.IsNullOrWhiteSpace(txtFournisseur.Text))
                fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());

            if (fournisseur != null && !String.IsNullOrWhiteSpace(txtFacture.Text.Trim()))
                facture = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(txtFacture.Text.Trim(), fournisseur.IdFournisseur);

            // The change-code window does not open after this message.
            if (facture == null)
            {
                String message = String.Empty;
                if (Langue.IsAnglais())
                    message = "This invoice does not exist";
                else
                    message = "Cette facture n'existe pas";
                MessageBox.Show(message, "Attention");
                return;
            }

            frmChangerCodeProduit frmChangement = new frmChangerCodeProduit(facture);
            frmChangement.ShowDialog();

            // If the user has changed the entry number.
            if (frmChangement.Code != txtFacture.Text.Trim())
                ViderEcran(String.Empty, String.Empty, String.Empty, false, true);
        }

        // When the box change, we delete the background of the box.
        private void txtCompteGL_TextChanged(object sender, EventArgs e)
        {
            txtCompteGL.BackColor = SystemColors.Window;
        }

        // Event - Search for a GL account when we exit the account textbox.
        private void txtCompteGL_Validating(object sender, CancelEventArgs e)
        {
            // If we don't modify the box.
            if (!txtCompteGL.Modified)
                return;

            if (String.IsNullOrWhiteSpace(txtCompteGL.Text))
            {
                txtDescription.ResetText();
            }
            else
            {
                // The GL account check needs a valid "paid to" supplier. Without one, the account
                // is cleared and focus goes to that supplier.
                Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtPayeA.Text.Trim());
                if (fournisseur == null)
                {
                    String message = String.Empty;
                    if (Langue.IsAnglais())
                        message = "You must select a supplier first (paid to)";
                    else
                        message = "Vous devez sélectionner un fournisseur d'abord (payé à)";
                    MessageBox.Show(message, "Attention");
                    txtCompteGL.ResetText();
                    txtPayeA.Focus();
                }
                else
                {
                    // We get the accounting parameter.
                    RENSATIX.Entites.Parametre.Comptabilite parametre = new RENSATIX.Entites.Parametre.Comptabilite();
                    List<int> lstIdCompteControle = MethodesComptabilite.GetLstCompteControle();

                    // We see if the account number entered exists.
                    CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteGL.Text.Trim());

                    if (compte != null)
                    {
                        // If the account is not active
                        if (!compte.Actif)
                        {
                            String message = String.Empty;
                            if (Langue.IsAnglais())
                                message = "This account is inactive";
                            else
                                message = "Ce compte est inactif";
                            MessageBox.Show(message, "Attention");
                            txtCompteGL.BackColor = Util.GetCouleurTextbox;
                            txtCompteGL.Focus();
                            txtCompteGL.SelectAll();
                        }
                        else
                            // If it is a control account and we block writing to control account.
                            if (parametre.BloquerCompteControle && lstIdCompteControle.Exists(c => c == compte.IdCompteGL))
                            {
                                String message = String.Empty;
                                if (Langue.IsAnglais())
                                    message = "You can not write to a control account";
                                else
                                    message = "Vous ne pouvez pas effectuer une écriture dans un compte de contrôle";

                                MessageBox.Show(message, "Attention");
                                txtCompteGL.BackColor = Util.GetCouleurTextbox;
                                txtCompteGL.Focus();
                                txtCompteGL.SelectAll();
                            }
                            else
                                // If the currency of the account is different of the default currency of the society.
                                if (compte.IdDevise != parametre.IdDeviseDefaut
                                    // And if the currency of the account is different of the currency of the entry.
                                    && compte.IdDevise != Convert.ToInt32(cmbDevise.SelectedValue))
                                {
                                    String message = String.Empty;
                                    if (Langue.IsAnglais())
                                        message = "The account must be in the currency of the entry or the default currency of the society";
                                    else
                                        message = "Le compte doit être dans la devise de l'inscription ou la devise par défaut de la société";
                                    MessageBox.Show(message, "Attention");
                                    txtCompteGL.BackColor = Util.GetCouleurTextbox;
                                    txtCompteGL.Focus();
                                    txtCompteGL.SelectAll();
                                }
                                else
                                {
                                    if (lstIdCompteControle.Exists(c => c == compte.IdCompteGL))
                                    {
                                        String message = String.Empty;
                                        if (Langue.IsAnglais())
                                            message = "*** warning this is a control account";
                                        else
                                            message = "*** Attention vous effectuez une écriture dans un compte de contrôle";
                                        MessageBox.Show(message, "Attention");
                                    }

                                    // We write the account number in the box.
                                    txtCompteGL.Text = compte.Numero;
                                    txtDescription.Text = compte.Description;
                                    // Asset and expense accounts usually take a debit, so focus
                                    // goes to the debit box; other categories go to credit.
                                    if (compte.CategorieDuCompte == CompteGL.Categorie.actif || compte.CategorieDuCompte == CompteGL.Categorie.depenses)
                                        txtDebit.Focus();
                                    else
                                        txtCredit.Focus();
                                }
                    }
                    else
                    {
                        txtDescription.ResetText();
                        txtCompteGL.BackColor = Util.GetCouleurTextbox;
                        txtCompteGL.Focus();
                        txtCompteGL.SelectAll();
                    }

                    // Modified is cleared even after a failed lookup, so leaving the box again
                    // without typing does not run the check again.
                    txtCompteGL.Modified = false;
                }
            }
        }

        // Event - To open the window «Recherche compte GL» and put the number of the account selected in the window.
        private void btnRechercherCompteGL_Click(object sender, EventArgs e)
        {
            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtPayeA.Text.Trim());
            if (fournisseur == null)
            {
                String message = String.Empty;
                if (Langue.IsAnglais())
                    message = "You must select a supplier first (paid to)";
                else
                    message = "Vous devez sélectionner un fournisseur d'abord (payé à)";
                MessageBox.Show(message, "Attention");
                txtPayeA.Focus();
            }
            else
            {
                // We get the accounting parameter.
                RENSATIX.Entites.Parametre.Comptabilite parametre = new RENSATIX.Entites.Parametre.Comptabilite();
                // Zero is passed when the entry is in the default currency; a foreign currency is
                // passed so the search can take it into account.
                frmRechercheCompteGL frmRecherche = new frmRechercheCompteGL(Convert.ToInt32(cmbDevise.SelectedValue) != parametre.IdDeviseDefaut ? Convert.ToInt32(cmbDevise.SelectedValue) : 0);
                frmRecherche.ShowDialog();
                if (frmRecherche.CompteSelectionne != null)
                {
                    txtCompteGL.Text = frmRecherche.CompteSelectionne.Numero;
                    // Modified is set by hand because a text set in code does not mark the box as
                    // modified, and Validating would then return at once.
                    txtCompteGL.Modified = true;
                    txtCompteGL_Validating(null, null);
                }
            }
        }

        // Event - We clear the textbox «Crédit» when the user add a value in the textbox «Débit».
        private void txtDebit_Validating(object sender, CancelEventArgs e)
        {
            // If we don't modify the box.
            if (!txtDebit.Modified)
                return;

            // If the box is empty.
            if (String.IsNullOrWhiteSpace(txtDebit.Text))
                return;

            decimal valeur = Methodes.champDecimal(txtDebit.Text.Trim());
            // Negative amounts are turned into zero, and a zero does not clear the opposite box.
            if (valeur < 0)
                valeur = 0;

            // If the value is greater than zero, we clear the box «Credit».
            if (valeur > 0)
                txtCredit.ResetText();

            // We write the correct value in the box.
            txtDebit.Text = valeur.ToString("N2");

            txtDebit.Modified = false;
        }

        // Event - We clear the textbox «Débit» when the user add a value in the textbox «Crédit».
        private void txtCredit_Validating(object sender, CancelEventArgs e)
        {
            // If we don't modify the box.
            if (!txtCredit.Modified)
                return;

            // If the box is empty.
            if (String.IsNullOrWhiteSpace(txtCredit.Text))
                return;

            decimal valeur = Methodes.champDecimal(txtCredit.Text.Trim());
            // Negative amounts are turned into zero, and a zero does not clear the opposite box.
            if (valeur < 0)
                valeur = 0;

            // If the value is greater than zero, we clear the box «Débit».
            if (valeur > 0)
                txtDebit.ResetText();

            // We write the correct value in the box.
            txtCredit.Text = valeur.ToString("N2");

            txtCredit.Modified = false;
        }

        // Event - To empty the data of the ledger account.
        private void btnReinitialiserLigne_Click(object sender, EventArgs e)
        {
            txtCompteGL.ResetText();
            txtDescription.ResetText();
            txtDebit.ResetText();
            txtCredit.ResetText();
            txtCompteGL.Focus();

            // Without a current detail, the next add creates a new row.
            this.detailEnCours = null;
        }

        // Event - When the datagridview has an error, we ignore it.
        private void dgvDetail_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        // Event - To add or modify a row of the entry.
        private void btnAjouterLigne_Click(object sender, EventArgs e)
        {
            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
            if (fournisseur == null)
            {
                String message = String.Empty;
                if (Langue.IsAnglais())
                    message = "You must select a supplier first";
                else
                    message = "Vous devez d'abord sélectionner un fournisseur";
                MessageBox.Show(message, "Attention");
                txtFournisseur.Focus();
            }
            else
            {
                Fournisseur fournisseurPayeA = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtPayeA.Text.Trim());
                if (fournisseurPayeA == null)
                {
                    String message = String.Empty;
                    if (Langue.IsAnglais())
                        message = "You must select a supplier first (paid to)";
                    else
                        message = "Vous devez d'abord sélectionner un fournisseur (payé à)";
                    MessageBox.Show(message, "Attention");
                    txtPayeA.Focus();
                }
                else
                {
                    RENSATIX.Entites.Parametre.Comptabilite parametre = new RENSATIX.Entites.Parametre.Comptabilite();

                    bool isEtranger = false;
                    if (Convert.ToInt32(cmbDevise.SelectedValue) != parametre.IdDeviseDefaut)
                        isEtranger = true;

                    // If the box is empty.
                    if (String.IsNullOrWhiteSpace(txtCompteGL.Text))
                    {
                        txtCompteGL.BackColor = Util.GetCouleurTextbox;
                        txtCompteGL.Focus();
                    }
                    else
                    {
                        // We get the account.
                        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteGL.Text.Trim());
                        // We see if the number of the account exists in the database.
                        if (compte == null)
                        {
                            txtCompteGL.BackColor = Util.GetCouleurTextbox;
                            txtCompteGL.Focus();
                            txtCompteGL.SelectAll();
                        }
                        // If the account is not active
                        else
                            if (!compte.Actif)
                            {
                                String message = String.Empty;
                                if (Langue.IsAnglais())
                                    message = "This account is inactive";
                                else
                                    message = "Ce compte est inactif";
                                MessageBox.Show(message, "Attention");
                                txtCompteGL.BackColor = Util.GetCouleurTextbox;
                                txtCompteGL.Focus();
                                txtCompteGL.SelectAll();
                            }
                            else
                            {
                                // If the currency of the entry is different of the default currency of the society.
                                if (isEtranger && Methodes.champDecimal(txtTauxChange.Text) <= 0)
                                {
                                    String message = String.Empty;
                                    if (Langue.IsAnglais())
                                        message = "You must enter a currency exchange rate";
                                    else
                                        message = "Vous devez saisir un taux de change";
                                    MessageBox.Show(message, "Attention");
                                    txtTauxChange.Focus();
                                }
                                else
                                    // If the currency of the account is different of the default currency of the society.
                                    if (compte.IdDevise != parametre.IdDeviseDefaut
                                        // And if the currency of the account is different of the currency of the entry.
                                        && compte.IdDevise != Convert.ToInt32(cmbDevise.SelectedValue))
                                    {
                                        String message = String.Empty;
                                        if (Langue.IsAnglais())
                                            message = "The account must be in the currency of the entry or the default currency of the society";
                                        else
                                            message = "Le compte doit être dans la devise de l'inscription ou la devise par défaut de la société";
                                        MessageBox.Show(message, "Attention");
                                        txtCompteGL.BackColor = Util.GetCouleurTextbox;
                                        txtCompteGL.Focus();
                                        txtCompteGL.SelectAll();
                                    }
                                    else
                                    {
                                        // If there is no amount of debit or credit.
                                        if (Methodes.champDecimal(txtDebit.Text) <= 0 && Methodes.champDecimal(txtCredit.Text) <= 0)
                                        {
                                            String message = String.Empty;
                                            if (Langue.IsAnglais())
                                                message = "You must enter an amount in the column \"Debit\" or \"Credit\"";
                                            else
                                                message = "Vous devez saisir un montant dans la colonne « Débit » ou « Crédit »";
                                            MessageBox.Show(message, "Attention");
                                            txtDebit.Focus();
                                        }
                                        else
                                        {
                                            if (lstDetailsGL == null)
                                                lstDetailsGL = new List<Fournisseur.FactureFournisseur.GL>();

                                            // We determine whether the row is a debit or a credit.
                                            EcritureComptable.Detail.DebitCredit ecritureDebitCredit = EcritureComptable.Detail.DebitCredit.debit;
                                            // A positive credit wins over the debit. The
                                            // Validating handlers clear the opposite box, but text
                                            // set in code, as during tax extraction, skips them.
                                            if (Methodes.champDecimal(txtCredit.Text) > 0)
                                                ecritureDebitCredit = EcritureComptable.Detail.DebitCredit.credit;

                                            decimal tauxChange = Methodes.champDecimal(txtTauxChange.Text.Trim());

                                            // In case the currency of the account is different from the currency of the entry.
                                            decimal montant = 0;
                                            decimal? montantDeviseEtrangere = null;
                                            // Both conditions are needed: a foreign entry posted
                                            // to a default-currency account keeps the typed
                                            // foreign amount and converts it. An account already
                                            // in the entry's currency takes the typed value as is,
                                            // with no foreign amount.
                                            if (isEtranger && compte.IdDevise == parametre.IdDeviseDefaut)
                                            {
                                                if (ecritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                                                    montantDeviseEtrangere = Methodes.champDecimal(txtDebit.Text.Trim());
                                                else if (ecritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                                                    montantDeviseEtrangere = Methodes.champDecimal(txtCredit.Text.Trim());
                                                // The entered amount is in the entry's foreign
                                                // currency; dividing by the rate gives the
                                                // default-currency amount, rounded to cents with
                                                // midpoints away from zero. With a rate of 1.25 and
                                                // 100.00 entered, montant is 80.00. tauxChange is
                                                // above zero here because the rate check earlier
                                                // stops a foreign entry without a positive rate.
                                                montant = Math.Round(montantDeviseEtrangere.Value / tauxChange, 2, MidpointRounding.AwayFromZero);
                                                decimal montantDeviseEtrangereExplicite = montantDeviseEtrangere.Value;
                                                // SetMontant adjusts the foreign amount through the
                                                // ref parameter using the debit/credit side and the
                                                // account category, so the stored foreign amount
                                                // follows the same convention as the main amount set
                                                // on the line.
                                                MethodesComptabilite.SetMontant(ref montantDeviseEtrangereExplicite, ecritureDebitCredit, compte.CategorieDuCompte);
                                                montantDeviseEtrangere = montantDeviseEtrangereExplicite;
                                            }
                                            else
                                            {
                                                if (ecritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                                                    montant = Methodes.champDecimal(txtDebit.Text.Trim());
                                                else if (ecritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                                                    montant = Methodes.champDecimal(txtCredit.Text.Trim());
                                            }

                                            // If we want to modify an item, we modify the item.
                                            if (this.detailEnCours != null)
                                            {
                                                detailEnCours.IdCompte = compte.IdCompteGL;
                                                detailEnCours.EcritureDebitCredit = ecritureDebitCredit;
                                                detailEnCours.SetMontant(montant, ecritureDebitCredit, compte.CategorieDuCompte);
                                                detailEnCours.MontantDeviseEtrangere = montantDeviseEtrangere;
                                                detailEnCours.Compte = compte.Numero;
                                                detailEnCours.DescriptionCompte = compte.Description;
                                            }
                                            else
                                            {
                                                // We add the item in the list.
                                                Fournisseur.FactureFournisseur.GL ligne = new Fournisseur.FactureFournisseur.GL(0, 0, compte.IdCompteGL, 
                                                    lstDetailsGL.Count(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail) + 1, 0, ecritureDebitCredit, 
                                                    compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail, montantDeviseEtrangere);
                                                ligne.SetMontant(montant, ecritureDebitCredit, compte.CategorieDuCompte);
                                                lstDetailsGL.Add(ligne);
                                            }

                                            // We get the control account row and recalculate it.
                                            Fournisseur.FactureFournisseur.GL ligneTotal = lstDetailsGL.Find(d => d.Ordre == 1);
                                            // The account is fetched again by id so the control
                                            // row can be recalculated with its own account's data.
                                            CompteGL compteTotal = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(ligneTotal.IdCompte);

                                            // Order matters: the control row is recalculated
                                            // before the grid is refilled and the totals are
                                            // computed, so both show the new balance.
                                            CalculerCompteControle(ligneTotal, compteTotal, isEtranger, parametre);
                                            RemplirTbl(false);
                                            CalculerTotaux(false, false);
                                            // Clearing the input fields also sets detailEnCours to
                                            // null, so the next click adds a new row instead of
                                            // changing the one just edited.
                                            btnReinitialiserLigne_Click(null, null);

                                            isModify = true;
                                            qitmEnregistrer.Enabled = true;
                                        }
                                    }
                            }
                    }
                }
            }
        }

        // Event - When we double-click on a row in the datagridview.
        private void dgvDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            /* Only for an entry. */
            if (typeFacture != Fournisseur.FactureFournisseur.Type.inscription)
                return;

            // We see if we have double clicked on a row and if there is at least one row in the datagridview.
            if (e.RowIndex > -1 && lstDetailsGL != null)
            {
                // We see if only one row was selected in the datagridview.
                if (dgvDetail.SelectedCells.Count == 1)
                {
                    // if the ligne is not detail...
                    if (lstDetailsGL[dgvDetail.SelectedCells[0].RowIndex].TypeDeLigne != EcritureComptable.Detail.TypeLigne.detail)
                        return;

                    // The Ordre 1 row is the control account row and is only recalculated, never
                    // edited by hand.
                    if (lstDetailsGL[dgvDetail.SelectedCells[0].RowIndex].Ordre == 1)
                    {
                        String message = String.Empty;
                        if (Langue.IsAnglais())
                            message = "You can not edit the control account";
                        else
                            message = "Vous ne pouvez pas modifier le compte de contrôle";
                        MessageBox.Show(message, "Attention");
                    }
                    else
                    {
                        RENSATIX.Entites.Parametre.Comptabilite parametre = new RENSATIX.Entites.Parametre.Comptabilite();

                        // We see if a current period exists in the database of the date chosen.
                        Exercice.Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);

                        // We see if the setting is accounting to immediate repercussions and if the period is closed.
                        if (parametre.ImpactGL == RENSATIX.Entites.Parametre.Comptabilite.ImpactAuGL.immediat && periode != null && periode.Fermer)
                        {
                            String message = String.Empty;
                            if (Langue.IsAnglais())
                                message = String.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                            else
                                message = String.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());

                            MessageBox.Show(message, "Attention");
                        }
                        else
                            if (factureEnCours != null && parametre.ImpactGL == RENSATIX.Entites.Parametre.Comptabilite.ImpactAuGL.immediat && factureEnCours.InscritGL)
                            {
                                String message = String.Empty;
                                if (Langue.IsAnglais())
                                    message = "This entry can not be changed as it is registered in the ledger";
                                else
                                    message = "Cette inscription ne peut pas être modifié car elle est inscrite au grand livre";
                                MessageBox.Show(message, "Attention");
                            }
                            else
                            {
                                // The selected grid row index is used directly as a list index,
                                // which assumes the grid rows follow lstDetailsGL in the same
                                // order.
                                detailEnCours = lstDetailsGL[dgvDetail.SelectedCells[0].RowIndex];
                                txtCompteGL.Text = detailEnCours.Compte;
                                txtDescription.Text = detailEnCours.DescriptionCompte;

                                if (detailEnCours.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                                    txtDebit.Text = detailEnCours.MontantDeviseEtrangere.HasValue ? detailEnCours.MontantDeviseEtrangere.Value.ToString("N2") : detailEnCours.GetMontant(true).ToString("N2");
                                else
                                    if (detailEnCours.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                                        txtCredit.Text = detailEnCours.MontantDeviseEtrangere.HasValue ? detailEnCours.MontantDeviseEtrangere.Value.ToString("N2") : detailEnCours.GetMontant(true).ToString("N2");
                            }
                    }
                }
            }
        }

        // Event - We enable the comment and the button save.
        private void chkRetenir_CheckedChanged(object sender, EventArgs e)
        {
            // Any change to the hold box counts as a change to the invoice, whether it is checked
            // or unchecked.
            txtCommentaire.Enabled = true;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        // Event - To extract or add the taxes.
        private void btnExtraireTaxe_Click(object sender, EventArgs e)
        {
            if (typeFacture == Fournisseur.FactureFournisseur.Type.facture || typeFacture == Fournisseur.FactureFournisseur.Type.credit)
            {
                // If all the required data is supplied and the invoice does not exist.
                if (!ValidationFactureEtFournisseur())
                    return;

                // Index 0 is treated as "no group", so a selected value alone is not enough.
                if (cmbGroupeTaxe.SelectedValue != null && cmbGroupeTaxe.SelectedIndex > 0)
                {
                    // We ask the user for the total of the invoice.
                    String titre = Langue.IsAnglais() ? "Extract taxes" : "Extraire les taxes";
                    String message = String.Empty;
                    if (Langue.IsAnglais())
                        message = "Please enter the invoice total";
                    else
                        message = "Veuillez saisir le total de la facture";
                    frmInputBox frmSaisie = new frmInputBox(titre, message, "$", 0m, false);
                    frmSaisie.ShowDialog();
                    // A null answer means the input box was cancelled, and nothing changes.
                    if (!frmSaisie.Answer.HasValue)
                        return;

                    decimal totalFacture = frmSaisie.Answer.Value;
                    Taxe.Groupe groupeTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Convert.ToInt32(cmbGroupeTaxe.SelectedValue));

                    // We are now looking for a value with taxes.
                    decimal total = 0;
                    foreach (Taxe taxe in groupeTaxe.LstTaxes)
                        total += taxe.Taux;

                    // We add one.
                    total += 1;

                    // We are now looking for the HT value.
                    decimal ht = Math.Round(Math.Abs(totalFacture / total), 2, MidpointRounding.AwayFromZero);
                    txtSousTotal.Text = ht.ToString("C");
                    // Totals are recalculated from the new subtotal so the taxes and the total
                    // follow the extracted amount.
                    CalculerTotaux(true, true);
                }
                else
                {
                    String message = String.Empty;
                    if (Langue.IsAnglais())
                        message = "You must select a tax group";
                    else
                        message = "Vous devez sélectionner un groupe de taxe";
                    MessageBox.Show(message, "Attention");
                    cmbGroupeTaxe.Focus();
                    cmbGroupeTaxe.DroppedDown = true;
                }
            }
            else if (typeFacture == Fournisseur.FactureFournisseur.Type.inscription)
            {
                if (lstDetailsGL == null || lstDetailsGL.Count(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail) <= 0)
                {
                    String message = String.Empty;
                    if (Langue.IsAnglais())
                        message = "Your entry is empty";
                    else
                        message = "Votre écriture est vide";
                    MessageBox.Show(message, "Attention");
                    txtCompteGL.Focus();
                }
                else
                {
                    // Extract tax.
                    // We see the operation chosen by the user.
                    frmExtraireTaxe frmExtraire = new frmExtraireTaxe(frmExtraireTaxe.AppelePar.fournisseur);
                    frmExtraire.ShowDialog();
                    if (frmExtraire.ActionPosee != frmExtraireTaxe.ActionPose.aucune)
                    {
                        // The taxes go on the side opposite to the control account.
                        EcritureComptable.Detail.DebitCredit ecritureDbtCdt = EcritureComptable.Detail.DebitCredit.debit;
                        // The tax lines go on the side opposite the control row. A control row on
                        // the credit side gives debit taxes, and the reverse.
                        if (lstDetailsGL.Find(d => d.Ordre == 1).EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            ecritureDbtCdt = EcritureComptable.Detail.DebitCredit.credit;

                        // We are now looking for the total amount for the entry.
                        decimal montantTaxe = 0;
                        // The total row gives the amount taxes are computed from, on the same side
                        // as the taxes.
                        Fournisseur.FactureFournisseur.GL factureTotal = lstDetailsGL.Find(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total);

                        // We take the selected group.
                        Taxe.Groupe groupeTaxe = frmExtraire.GroupeTaxeSelectionne;
                        switch (frmExtraire.ActionPosee)
                        {
                            case frmExtraireTaxe.ActionPose.extraireTaxe:
                                // We calculate the amount of taxes.
                                decimal total = 0;

                                // We are now looking for a value with taxes.
                                foreach (Taxe taxe in groupeTaxe.LstTaxes)
                                    total += taxe.Taux;

                                // We add one.
                                total += 1;

                                // We are now looking for the HT value.
                                decimal ht = Math.Round(Math.Abs(ecritureDbtCdt == EcritureComptable.Detail.DebitCredit.debit ? factureTotal.TotalDebit / total : factureTotal.TotalCredit / total), 2, MidpointRounding.AwayFromZero);

                                decimal totalExtraire = 0;
                                foreach (Taxe taxe in groupeTaxe.LstTaxes)
                                {
                                    // Each tax is rounded to cents on its own, so totalExtraire is
                                    // the sum of the rounded amounts. It can differ by a cent from
                                    // total minus ht.
                                    montantTaxe = Math.Round(Math.Abs(ht * taxe.Taux), 2, MidpointRounding.AwayFromZero);
                                    totalExtraire += montantTaxe;

                                    CompteGL compteARemplir = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxe.IdComptePaye);
                                    // GetCompteParId returns null if the tax has no payable
                                    // account; that tax is then left out.
                                    if (compteARemplir == null)
                                    {
                                        totalExtraire -= montantTaxe;
                                        continue;
                                    }
                                    txtCompteGL.Text = compteARemplir.Numero;
                                    if (ecritureDbtCdt == EcritureComptable.Detail.DebitCredit.debit)
                                        txtDebit.Text = montantTaxe.ToString();
                                    else
                                        txtCredit.Text = montantTaxe.ToString();
                                    // Each tax line is added through the normal add path, which
                                    // runs the same account and amount checks and rebalances the
                                    // control row. It relies on the fields filled just above.
                                    btnAjouterLigne_Click(null, null);
                                }

                                // We remove the amount of all taxes from the first row of the entry with the same debit credit
                                //  where the amount is greater than or equal to the total tax extract.
                                foreach (Fournisseur.FactureFournisseur.GL ligne in lstDetailsGL.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == ecritureDbtCdt).OrderBy(d => d.Ordre))
                                {
                                    // The row amount is compared in the same units the row is
                                    // displayed with when edited by double-click.
                                    decimal montantLigne = ligne.MontantDeviseEtrangere.HasValue ? Math.Abs(ligne.MontantDeviseEtrangere.Value) : ligne.GetMontant(true);
                                    if (montantLigne >= totalExtraire)
                                    {
                                        // Setting detailEnCours makes the following add call edit
                                        // this row instead of adding one.
                                        detailEnCours = ligne;
                                        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(ligne.IdCompte);
                                        txtCompteGL.Text = compte.Numero;
                                        if (ecritureDbtCdt == EcritureComptable.Detail.DebitCredit.debit)
                                            txtDebit.Text = (montantLigne - totalExtraire).ToString();
                                        else
                                            txtCredit.Text = (montantLigne - totalExtraire).ToString();
                                        btnAjouterLigne_Click(null, null);

                                        break;
                                    }
                                }

                                break;

                            case frmExtraireTaxe.ActionPose.ajouterTaxe:
                                // We are going to write the taxes in their respective account.
                                foreach (Taxe taxe in groupeTaxe.LstTaxes)
                                {
                                    // We calculate the amount of taxes.
                                    montantTaxe = Math.Round(Math.Abs(ecritureDbtCdt == EcritureComptable.Detail.DebitCredit.debit ? factureTotal.TotalDebit * taxe.Taux : factureTotal.TotalCredit * taxe.Taux), 2, MidpointRounding.AwayFromZero);

                                    CompteGL compteARemplir = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxe.IdComptePaye);
                                    // A tax with no payable account is left out, as in the extraction above.
                                    if (compteARemplir == null)
                                        continue;
                                    txtCompteGL.Text = compteARemplir.Numero;
                                    if (ecritureDbtCdt == EcritureComptable.Detail.DebitCredit.debit)
                                        txtDebit.Text = montantTaxe.ToString();
                                    else
                                        txtCredit.Text = montantTaxe.ToString();
                                    btnAjouterLigne_Click(null, null);
                                }

                                break;
                        }
                    }
                }
            }
        }

        // Event - We change the image when we display the submenu.
        private void qitmSaisieSubsequente_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            QMenuItem qitm = ((QMenuItem)qitmSaisieSubsequente);

            // We modify the image of the menu.
            qitm.Checked = qitm.Checked == true ? false : true;
        }

        // Event - To show the exchange rate.
        private void btnTauxActuel_Click(object sender, EventArgs e)
        {
            RENSATIX.Entites.Parametre.Comptabilite parametreCompta = new RENSATIX.Entites.Parametre.Comptabilite();
            Devise deviseEntree = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevise.SelectedValue));
            Devise deviseActuelle = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(parametreCompta.IdDeviseDefaut);
            MethodesComptabilite.stExchangeRate? rate = null;
            // The rate is asked from the default currency to the entry currency, and the message
            // reads "1 default = rate entry". This is the direction the amount is divided by when
            // a line is converted.
            rate = MethodesComptabilite.GetExchangeRate(parametreCompta.IdDeviseDefaut, deviseEntree.IdDevise);

            if (rate != null)
            {
                string message = String.Format(Langue.IsAnglais() ? "Here is the current exchange rate : 1 {0} = {1} {2}" : "Voici le taux de change actuel : 1 {0} = {1} {2}", deviseActuelle.IsoCode, rate.Value.Rate.ToString("N10"), deviseEntree.IsoCode);
                if (MessageBox.Show(message, String.Format("{0} - {1}", Langue.IsAnglais() ? "Exchange rate" : "Taux de change", rate.Value.LastRefreshed.ToString("yyyy-MM-dd HH:00")), MessageBoxButtons.OKCancel).Equals(DialogResult.OK))
                {
                    // Ten decimals are kept so rounding the rate does not change the converted
                    // amounts. Validating is called by hand because the text is set in code.
                    txtTauxChange.Text = rate.Value.Rate.ToString("N10");
                    txtTauxChange.Modified = true;
                    txtTauxChange_Validating(null, null);
                }
            }
        }
        #endregion
    }
}
