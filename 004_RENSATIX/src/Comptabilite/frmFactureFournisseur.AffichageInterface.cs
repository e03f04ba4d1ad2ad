/*
 * Drives the display side of the supplier invoice form. It lays the form out for an internal
 * credit, an invoice or a registration, styles the detail grid rows, enables or locks the entry
 * fields, checks the header input and rebuilds the GL entry grid with its totals row.
 * AfficherInterface picks the layout from the invoice type and from whether the current invoice
 * has linked receptions or installations, then stores typeFacture, which EnableStateField and
 * BasculerDeMode read later. AjouterComptePayable keeps a single Ordre 1 payable line in
 * lstDetailsGL and redraws through RemplirTbl. CalculerCompteControle balances the other detail
 * lines onto a control line. ValidationInstallationPayer checks an amount to pay against planned
 * costs and may reset it to zero.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur : QRibbonForm
    {
        /// <summary>
        /// Styles each grid row from lstDetails by the same index, so it assumes row i of dgvDetail
        /// shows lstDetails[i] and that the list is at least as long as the grid. When a
        /// detail-type line exists, rows of that line's transaction are highlighted and rows of
        /// every other transaction are greyed.
        /// </summary>
        private void InteractionTbl()
        {
            // Stays 0 when no line has the detail type; every later test requires a value above 0,
            // so no row is highlighted or greyed in that case.
            int idLigneTransactionDetaille = 0;
            // Takes the transaction id of the first line whose type is detail; that transaction
            // becomes the one the grid emphasises.
            if (lstDetails.Exists(d => d.TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.detail))
                idLigneTransactionDetaille = lstDetails.Find(d => d.TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.detail).IdLigneTransaction.Value;

            for (int i = 0; i < dgvDetail.RowCount; i++)
            {
                // Rows tied to a detailed installation get a distinct description font and colour,
                // plus a tooltip in the user's language.
                if (lstDetails[i].InstallationDetaille > 0)
                {
                    dgvDetail.Rows[i].Cells["ColDescription"].Style.Font = detailedFont;
                    dgvDetail.Rows[i].Cells["ColDescription"].Style.ForeColor = SystemColors.HotTrack;

                    if (Langue.IsAnglais())
                        dgvDetail.Rows[i].Cells["ColDescription"].ToolTipText = "Detailed installation";
                    else
                        dgvDetail.Rows[i].Cells["ColDescription"].ToolTipText = "Installation détaillée";

                    // Only a detailed-installation row that also belongs to the emphasised
                    // transaction gets the textbox background colour on every cell.
                    if (idLigneTransactionDetaille > 0 && lstDetails[i].IdLigneTransaction.Value == idLigneTransactionDetaille)
                    {
                        foreach (DataGridViewCell cell in dgvDetail.Rows[i].Cells)
                            cell.Style.BackColor = Util.GetCouleurTextbox;
                    }
                }

                // Any row, detailed or not, whose transaction differs from the emphasised one has
                // its text greyed in every cell.
                if (idLigneTransactionDetaille > 0 && lstDetails[i].IdLigneTransaction.Value != idLigneTransactionDetaille)
                {
                    foreach (DataGridViewCell cell in dgvDetail.Rows[i].Cells)
                        cell.Style.ForeColor = Color.LightGray;
                }

                // A thicker divider goes under a detail line that is followed by a header line,
                // closing off each group; the i + 1 < Count test stops the last row from reading
                // past the list.
                if (lstDetails[i].TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.detail && i + 1 < lstDetails.Count &&
                    lstDetails[i + 1].TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.entete)
                    dgvDetail.Rows[i].DividerHeight = 3;

                // Service-order rows mark the unit cost cell as adjustable through its font and
                // tooltip.
                if (lstDetails[i].TypeDeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.service)
                {
                    dgvDetail.Rows[i].Cells["ColCoutUnitaire"].Style.Font = detailedFont;
                    dgvDetail.Rows[i].Cells["ColCoutUnitaire"].ToolTipText = Langue.IsAnglais() ? "Adjust the cost of your transaction" : "Ajuster le coût de votre dossier";

                    // With a frozen cost, the selection cell is replaced by a read-only text cell
                    // and the amount to pay is locked, so the row cannot be picked or paid; the
                    // exclude tooltip then offers reactivation instead.
                    if (lstDetails[i].CoutGeler)
                    {
                        dgvDetail.Rows[i].Cells["ColExclure"].ToolTipText = Langue.IsAnglais() ? "Reactivate this installation" : "Réactiver cette installation";
                        dgvDetail.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                        dgvDetail.Rows[i].Cells["ColAPayer"].ReadOnly = true;
                    }
                    else
                    {
                        // Without a frozen cost, the exclude tooltip offers to take the line out
                        // of the payable and freeze its cost.
                        dgvDetail.Rows[i].Cells["ColExclure"].ToolTipText = Langue.IsAnglais() ? "Exclude from payable and cost locked in the transaction" : "Exclure du payable et coût gelé dans la transaction";
                    }
                }

                // These two tooltips are set on every row whatever its type.
                dgvDetail.Rows[i].Cells["ColTotal"].ToolTipText = Langue.IsAnglais() ? "Profitability" : "Profitabilité";
                dgvDetail.Rows[i].Cells["ColPaye"].ToolTipText = Langue.IsAnglais() ? "Invoice history" : "Historique des factures";
            }
        }

        /// <summary>
        /// Turns the header and entry controls on or off together; true makes the invoice editable,
        /// false locks it.
        /// </summary>
        private void EnableStateField(bool state)
        {
            qitmSupprimer.Enabled = state;
            txtFacture.Enabled = state;
            txtFournisseur.Enabled = state;
            btnRechercherFournisseur.Enabled = state;
            txtPayeA.Enabled = state;
            btnRechercherPayeA.Enabled = state;
            cmbTermePaiement.Enabled = state;
            txtCommentaire.Enabled = state;
            dtpDate.Enabled = state;
            cmbDevise.Enabled = state;
            cmbGroupeTaxe.Enabled = state;
            txtCompteAchat.Enabled = state;
            btnRechercherCompteAchat.Enabled = state;
            txtTauxChange.Enabled = state;
            btnTauxActuel.Enabled = state;
            txtBonRetour.Enabled = state;
            btnRechercherBonRetour.Enabled = state;
            txtAppelService.Enabled = state;
            btnRechercherAppelService.Enabled = state;
            txtCompteGL.Enabled = state;
            btnRechercherCompteGL.Enabled = state;
            txtDebit.Enabled = state;
            txtCredit.Enabled = state;
            btnReinitialiserLigne.Enabled = state;
            btnAjouterLigne.Enabled = state;

            // Locking makes the whole grid read-only; unlocking opens only the selection,
            // corrected total and amount-to-pay columns and keeps every other column read-only.
            if (!state)
                dgvDetail.ReadOnly = true;
            else
            {
                dgvDetail.ReadOnly = false;
                foreach (DataGridViewColumn col in dgvDetail.Columns)
                {
                    if (col.Name == "ColSelectionner" || col.Name == "ColTotalCorrige" || col.Name == "ColAPayer")
                        col.ReadOnly = false;
                    else
                        col.ReadOnly = true;
                }
            }

            // Registration invoices skip this block, so their amount fields keep whatever state
            // AfficherInterface gave them.
            if (typeFacture != Fournisseur.FactureFournisseur.Type.inscription)
            {
                //si il y a des lignes c'est que la facture vient de qqpart et les montants doivent rester non modifiable
                if (lstDetails == null || lstDetails.Count <= 0)
                {
                    // The subtotal and the tax extraction button follow the state only when there
                    // are no detail lines; otherwise they are left as they are.
                    txtSousTotal.Enabled = state;
                    btnExtraireTaxe.Visible = state;
                }
                
                txtTransport.Enabled = state;
                txtFraisRetour.Enabled = state;
                txtEscompte.Enabled = state;
                txtTaxe1.Enabled = state;
                txtTaxe2.Enabled = state;
            }
        }

        /// <summary>
        /// Picks one of three layouts and sets control visibility, labels, positions, window size
        /// and caption colours. Internal credit is chosen only for a credit type with no linked
        /// receptions or installations; the invoice layout is used for an invoice or for any type
        /// with linked lines; the registration layout covers the rest.
        /// </summary>
        private void AfficherInterface(Fournisseur.FactureFournisseur.Type type, decimal fraisDeRetour)
        {
            // Stays empty when there is no current invoice, so a new credit always gets the
            // internal credit layout.
            List<Fournisseur.FactureFournisseur.Detail> lstReceptionInstall = new List<Fournisseur.FactureFournisseur.Detail>();
            if (factureEnCours != null)
            {
                // Receptions and installations are merged into one list; only its count matters
                // for the branch choice.
                lstReceptionInstall = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstReceptionPourFacture(factureEnCours.IdFacture);
                lstReceptionInstall.AddRange(Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstInstallationsPourFacture(factureEnCours.IdFacture));
            }

            // The title comes from the type, with the second flag true only for a registration
            // invoice.
            this.Text = Fournisseur.FactureFournisseur.TypeFactureToString(type, type == Fournisseur.FactureFournisseur.Type.inscription, false);

            //credit interne
            if (type == Fournisseur.FactureFournisseur.Type.credit && lstReceptionInstall.Count <= 0)
            {
                // Internal credit layout: no grid and no header panel, but return slip, service
                // call and purchase account lookups are shown and the GL line entry controls are
                // hidden.
                dgvDetail.Visible = false;

                txtBonRetour.Visible = true;
                btnRechercherBonRetour.Visible = true;
                label19.Visible = true;
                label26.Visible = true;
                label7.Visible = true;
                label17.Visible = true;
                txtAppelService.Visible = true;
                btnRechercherAppelService.Visible = true;

                txtCompteAchat.Visible = true;
                btnRechercherCompteAchat.Visible = true;

                label27.Visible = false;
                lblDebit.Visible = false;
                lblCredit.Visible = false;
                txtCompteGL.Visible = false;
                btnRechercherCompteGL.Visible = false;
                txtDescription.Visible = false;
                txtDebit.Visible = false;
                txtCredit.Visible = false;
                btnReinitialiserLigne.Visible = false;
                btnAjouterLigne.Visible = false;

                txtSousTotal.Enabled = true;
                txtTransport.Enabled = true;
                txtEscompte.Enabled = true;
                txtTaxe1.Enabled = true;
                txtTaxe2.Enabled = true;

                label8.Text = Langue.IsAnglais() ? "Trans. credited" : "Transport crédité";
                label2.Text = Langue.IsAnglais() ? "Credit" : "Crédit";

                // The hidden header panel lets the detail panel move up and the window shrink to
                // 350 pixels high.
                pnlEntete.Visible = false;
                pnlDetail.Location = new Point(0, 100);
                btnExtraireTaxe.Location = new Point(1002, 75);
                Size = new Size(1100, 350);

                // The red caption colours visually set a credit apart from the grey caption of the
                // other two layouts.
                qRibbonCaption1.BackColor = Color.DarkRed;
                qRibbonCaption1.BackColor2 = Color.LightCoral;
                qRibbonCaption1.BorderColor = Color.LightCoral;
            }

            //facture fournisseur
            else if (type == Fournisseur.FactureFournisseur.Type.facture || lstReceptionInstall.Count > 0)
            {
                // This layout also serves a credit that has linked receptions or installations,
                // since the first branch rejected that case by count alone.
                dgvDetail.Visible = true;

                txtBonRetour.Visible = false;
                btnRechercherBonRetour.Visible = false;
                label19.Visible = false;
                label26.Visible = false;
                label7.Visible = true;
                label17.Visible = true;
                txtAppelService.Visible = false;
                btnRechercherAppelService.Visible = false;

                txtCompteAchat.Visible = true;
                btnRechercherCompteAchat.Visible = true;

                label27.Visible = false;
                lblDebit.Visible = false;
                lblCredit.Visible = false;
                txtCompteGL.Visible = false;
                btnRechercherCompteGL.Visible = false;
                txtDescription.Visible = false;
                txtDebit.Visible = false;
                txtCredit.Visible = false;
                btnReinitialiserLigne.Visible = false;
                btnAjouterLigne.Visible = false;

                txtSousTotal.Enabled = true;
                txtTransport.Enabled = true;
                txtEscompte.Enabled = true;
                txtTaxe1.Enabled = true;
                txtTaxe2.Enabled = true;
                // Unlike the credit branch, this one enables the return fee box and hides its
                // message label.
                txtFraisRetour.Enabled = true;
                lblMsgFraisRetour.Visible = false;
                
                label8.Text = "Transport";
                label2.Text = Langue.IsAnglais() ? "Invoice" : "Facture";

                pnlEntete.Visible = true;
                pnlDetail.Location = new Point(0, 97);
                btnExtraireTaxe.Location = new Point(1002, 65);
                // The grid sits below the header panel at 277 pixels high in a 600-pixel window.
                dgvDetail.Location = new Point(14, 305);
                dgvDetail.Size = new Size(dgvDetail.Size.Width, 277);
                Size = new Size(1100, 600);

                qRibbonCaption1.BackColor = Color.FromArgb(77, 81, 82);
                qRibbonCaption1.BackColor2 = Color.FromArgb(47, 48, 48);
                qRibbonCaption1.BorderColor = Color.FromArgb(47, 48, 48);
            }

            //facture inscription
            else if (type == Fournisseur.FactureFournisseur.Type.inscription)
            {
                // Registration layout: purchase account, return slip and service call fields are
                // hidden and the GL line entry controls are shown instead.
                dgvDetail.Visible = true;

                txtBonRetour.Visible = false;
                btnRechercherBonRetour.Visible = false;
                label19.Visible = false;
                label26.Visible = false;
                label7.Visible = false;
                label17.Visible = false;
                txtAppelService.Visible = false;
                btnRechercherAppelService.Visible = false;

                txtCompteAchat.Visible = false;
                btnRechercherCompteAchat.Visible = false;

                label27.Visible = true;
                lblDebit.Visible = true;
                lblCredit.Visible = true;
                txtCompteGL.Visible = true;
                btnRechercherCompteGL.Visible = true;
                txtDescription.Visible = true;
                txtDebit.Visible = true;
                txtCredit.Visible = true;
                btnReinitialiserLigne.Visible = true;
                btnAjouterLigne.Visible = true;

                // All amount fields, return fees included, are disabled in this layout.
                txtSousTotal.Enabled = false;
                txtTransport.Enabled = false;
                txtEscompte.Enabled = false;
                txtTaxe1.Enabled = false;
                txtTaxe2.Enabled = false;
                txtFraisRetour.Enabled = false;
                lblMsgFraisRetour.Visible = false;

                label8.Text = "Transport";
                label2.Text = Langue.IsAnglais() ? "Invoice" : "Facture";

                pnlEntete.Visible = false;
                pnlDetail.Location = new Point(0, 80);

                // The registration entry panel and the tax extraction button are moved down, and
                // the grid starts 10 pixels lower and is 10 pixels shorter than in the invoice
                // layout.
                pnlDetailInscription.Location = new Point(pnlDetailInscription.Location.X, 207);
                btnExtraireTaxe.Location = new Point(1010, 289);
                dgvDetail.Location = new Point(14, 315);
                dgvDetail.Size = new Size(dgvDetail.Size.Width, 267);
                Size = new Size(1100, 600);

                qRibbonCaption1.BackColor = Color.FromArgb(77, 81, 82);
                qRibbonCaption1.BackColor2 = Color.FromArgb(47, 48, 48);
                qRibbonCaption1.BorderColor = Color.FromArgb(47, 48, 48);
            }

            // Return fee fields show for every type other than invoice, and for an invoice only
            // when fees are non-zero; an invoice with 0.00 hides them, while a credit with 0.00
            // shows them.
            if (type != Fournisseur.FactureFournisseur.Type.facture || fraisDeRetour != 0.00m)
                AfficherFraisRetour(true);
            else
                AfficherFraisRetour(false);

            // Stored after the layout is done; BasculerDeMode reads this value right after calling
            // here.
            typeFacture = type;
        }

        /// <summary>
        /// Checks the header in order and stops at the first failure, showing a message in the
        /// user's language and focusing the faulty field; true means all checks passed.
        /// </summary>
        private bool ValidationFactureEtFournisseur()
        {
            if (string.IsNullOrWhiteSpace(txtFacture.Text))
            {
                if(Langue.IsAnglais())
                    MessageBox.Show("You must enter an invoice number", "Attention");
                else
                    MessageBox.Show("Vous devez saisir un numéro de facture", "Attention");
                txtFacture.Focus();

                return false;
            }

            // An empty supplier box and an unknown supplier number both lead to the same "enter a
            // supplier" message.
            Fournisseur fournisseur = null;
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());

            if (fournisseur == null)
            {
                if (Langue.IsAnglais())
                    MessageBox.Show("You must enter a supplier", "Attention");
                else
                    MessageBox.Show("Vous devez saisir un fournisseur", "Attention");
                txtFournisseur.Focus();

                return false;
            }

            // The default currency comes from the accounting parameters and is compared with the
            // currency chosen in the combo box.
            var param = new Entites.Parametre.Comptabilite(null, null);

            bool deviseEtrangere = false;
            if (Convert.ToInt32(cmbDevise.SelectedValue) != param.IdDeviseDefaut)
                deviseEtrangere = true;

            // An exchange rate is required only for a foreign currency, and it must parse to more
            // than 0.00; with the default currency the rate box is not checked.
            if (deviseEtrangere && Methodes.champDecimal(txtTauxChange.Text) <= 0.00m)
            {
                if (Langue.IsAnglais())
                    MessageBox.Show("You must enter a currency exchange rate", "Attention");
                else
                    MessageBox.Show("Vous devez saisir un taux de change", "Attention");
                txtTauxChange.Focus();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps exactly one Ordre 1 line credited to the payable account: it is created at 0.00
        /// when missing, otherwise only its account fields are changed and its amount is kept. The
        /// grid is then redrawn from memory.
        /// </summary>
        private void AjouterComptePayable(Payable pay)
        {
            CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(pay.IdCompteAPayer);

            // The list is created on demand so the lookups below and RemplirTbl can use it.
            if (lstDetailsGL == null)
                lstDetailsGL = new List<Fournisseur.FactureFournisseur.GL>();

            if (!lstDetailsGL.Exists(c => c.Ordre == 1))
                lstDetailsGL.Add(new Fournisseur.FactureFournisseur.GL(0, 0, compte.IdCompteGL, 1, 0.00m, EcritureComptable.Detail.DebitCredit.credit, compte.Numero, compte.Description,
                    EcritureComptable.Detail.TypeLigne.detail));
            else
            {
                var axc = lstDetailsGL.Find(d => d.Ordre == 1);
                axc.Compte = compte.Numero;
                axc.DescriptionCompte = compte.Description;
                axc.IdCompte = compte.IdCompteGL;
            }

            RemplirTbl(false);
        }

        /// <summary>
        /// Rebuilds dgvDetail from lstDetailsGL; true first reloads the list from the database for
        /// factureEnCours, false redraws the list already in memory.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            dgvDetail.Rows.Clear();

            if (loadFromDB)
                lstDetailsGL = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstDetailGLPourAffichage(factureEnCours.IdFacture);

            if (lstDetailsGL.Count > 0)
            {
                // Old total lines are removed before a new one is appended, so repeated calls
                // leave a single totals line at the end.
                lstDetailsGL.RemoveAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total);

                Fournisseur.FactureFournisseur.GL glTotaux = new Fournisseur.FactureFournisseur.GL(0, 0, 0, 0, 0.00m, EcritureComptable.Detail.DebitCredit.debit, string.Empty, string.Empty,
                    EcritureComptable.Detail.TypeLigne.total, 0.00m);
                // Only detail lines are summed, each using the absolute foreign amount when
                // present and GetMontant(true) otherwise. Debits of 100 and 50 against a 150
                // credit give 150 on both sides, and the totals row turns green.
                glTotaux.TotalDebit = lstDetailsGL.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(
                    d => (d.MontantDeviseEtrangere.HasValue ? Math.Abs(d.MontantDeviseEtrangere.Value) : d.GetMontant(true)));
                glTotaux.TotalCredit = lstDetailsGL.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(
                    d => (d.MontantDeviseEtrangere.HasValue ? Math.Abs(d.MontantDeviseEtrangere.Value) : d.GetMontant(true)));
                lstDetailsGL.Add(glTotaux);

                // One grid row per list entry, totals last, so index i matches between the grid
                // and the list in the loop below.
                dgvDetail.Rows.Add(lstDetailsGL.Count);

                for (int i = 0; i < dgvDetail.RowCount; i++)
                {
                    if (lstDetailsGL[i].TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                    {
                        // Totals, deleted lines and the Ordre 1 payable line get a plain text cell
                        // in the delete column in place of its normal cell.
                        dgvDetail.Rows[i].Cells["ColSupprimer"] = new DataGridViewTextBoxCell();
                        foreach (DataGridViewCell cell in dgvDetail.Rows[i].Cells)
                            cell.Style.BackColor = lstDetailsGL[i].TotalDebit == lstDetailsGL[i].TotalCredit ? Color.LightGreen : Util.GetCouleurTextbox;
                    }
                    else if (lstDetailsGL[i].TypeDeLigne == EcritureComptable.Detail.TypeLigne.supprimer)
                    {
                        // Lines marked as deleted stay in the list and are shown dark grey.
                        dgvDetail.Rows[i].Cells["ColSupprimer"] = new DataGridViewTextBoxCell();
                        foreach (DataGridViewCell cell in dgvDetail.Rows[i].Cells)
                            cell.Style.BackColor = Color.DarkGray;
                    }
                    else if (lstDetailsGL[i].Ordre == 1)
                        dgvDetail.Rows[i].Cells["ColSupprimer"] = new DataGridViewTextBoxCell();
                }
            }

            // Clears the selection so no row is highlighted after the rebuild.
            dgvDetail.ClearSelection();
        }

        /// <summary>
        /// Créer l'écriture du compte de contrôle
        /// </summary>
        private void CalculerCompteControle(Fournisseur.FactureFournisseur.GL controle, CompteGL compteCtrl, bool deviseEtrangere, Entites.Parametre.Comptabilite param)
        {
            // Sums debit and credit detail lines except the Ordre 1 payable line, then books the
            // difference on the opposite side of the control line. Debits of 300 and credits of
            // 100 credit the control line with 200.
            decimal debit = lstDetailsGL.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(
                    d => (d.MontantDeviseEtrangere.HasValue ? Math.Abs(d.MontantDeviseEtrangere.Value) : d.GetMontant(true)));

            decimal credit = lstDetailsGL.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(
                d => (d.MontantDeviseEtrangere.HasValue ? Math.Abs(d.MontantDeviseEtrangere.Value) : d.GetMontant(true)));

            // Equal sums fall here, so a balanced entry gives a 0.00 credit on the control line.
            if (debit >= credit)
            {
                decimal temp = debit - credit;

                // With a foreign invoice and a control account in the default currency, the signed
                // difference is kept as the foreign amount and the booked amount is divided by the
                // exchange rate and rounded to 2 places away from zero; 200 at rate 1.25 books
                // 160.00.
                if (deviseEtrangere && compteCtrl.IdDevise == param.IdDeviseDefaut)
                {
                    decimal tempEtrange = temp;
                    MethodesComptabilite.SetMontant(ref tempEtrange, EcritureComptable.Detail.DebitCredit.credit, compteCtrl.CategorieDuCompte);
                    controle.MontantDeviseEtrangere = tempEtrange;
                    temp = Math.Round(temp / Methodes.champDecimal(txtTauxChange.Text.Trim()), 2, MidpointRounding.AwayFromZero);
                }

                controle.EcritureDebitCredit = EcritureComptable.Detail.DebitCredit.credit;
                controle.SetMontant(temp, EcritureComptable.Detail.DebitCredit.credit, compteCtrl.CategorieDuCompte);
            }
            else
            {
                // Mirror of the branch above: credits exceed debits, so the control line is
                // debited with the difference.
                decimal temp = credit - debit;

                if (deviseEtrangere && compteCtrl.IdDevise == param.IdDeviseDefaut)
                {
                    decimal tempEtrange = temp;
                    MethodesComptabilite.SetMontant(ref tempEtrange, EcritureComptable.Detail.DebitCredit.debit, compteCtrl.CategorieDuCompte);
                    controle.MontantDeviseEtrangere = tempEtrange;
                    temp = Math.Round(temp / Methodes.champDecimal(txtTauxChange.Text.Trim()), 2, MidpointRounding.AwayFromZero);
                }

                controle.EcritureDebitCredit = EcritureComptable.Detail.DebitCredit.debit;
                controle.SetMontant(temp, EcritureComptable.Detail.DebitCredit.debit, compteCtrl.CategorieDuCompte);
            }
        }

        /// <summary>
        /// Poser des actions en fonction du type de facture
        /// </summary>
        /// <param name="type"></param>
        public void BasculerDeMode(Fournisseur.FactureFournisseur.Type type)
        {
            // Unsaved changes prompt a save; Yes saves and cancels the switch if saving fails, No
            // discards the changes. The form is then cleared and laid out for the new type with no
            // return fees.
            if (isModify)
            {
                string question;
                if (Langue.IsAnglais())
                    question = string.Format("Some changes have been made to the current invoice (# {0}). Do you want to save?", factureEnCours != null ? factureEnCours.Numero : txtFacture.Text.Trim());
                else
                    question = string.Format("Certaines modifications ont été apporté à la facture en cours (# {0}). Désirez-vous enregistrer?", factureEnCours != null ? factureEnCours.Numero : txtFacture.Text.Trim());
                if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            ViderEcran(string.Empty, string.Empty, string.Empty, false, false);
            AfficherInterface(type, 0.00m);

            // typeFacture was just set by AfficherInterface, so registration hides the columns
            // with its own type and every other type shows them.
            if (typeFacture == Fournisseur.FactureFournisseur.Type.inscription)
                ColumnVisibleState(null, false, Fournisseur.FactureFournisseur.Type.inscription);
            else 
                ColumnVisibleState(null, true, typeFacture);
        }

        /// <summary>
        /// Gérer le déplacement des controles des frais de retour en fonction du bon retour lié à la facture
        /// </summary>
        /// <param name="visible"></param>
        public void AfficherFraisRetour(bool visible)
        {
            // Labels and boxes sit on rows 25 pixels apart; showing return fees pushes the
            // discount, both taxes and the total down one row. Hidden, the labels are at 58, 83,
            // 108 and 133; shown, at 83, 108, 133 and 158.
            int yLbl = 58,
                yTxt = 56,
                yLbl2 = 83,
                yTxt2 = 81,
                ecartY = yLbl2 - yLbl,
                ecartTxt = yTxt2 - yTxt;

            if (visible)
            {
                label28.Visible = true;
                txtFraisRetour.Visible = true;

                lblEscompte.Location = new Point(lblEscompte.Location.X, yLbl + ecartY);
                txtEscompte.Location = new Point(txtEscompte.Location.X, yTxt + ecartTxt);

                lblTaxe1.Location = new Point(lblTaxe1.Location.X, yLbl + (ecartY * 2));
                txtTaxe1.Location = new Point(txtTaxe1.Location.X, yTxt + (ecartTxt * 2));

                lblTaxe2.Location = new Point(lblTaxe2.Location.X, yLbl + (ecartY * 3));
                txtTaxe2.Location = new Point(txtTaxe2.Location.X, yTxt + (ecartTxt * 3));

                label14.Location = new Point(label14.Location.X, yLbl + (ecartY * 4));
                txtTotal.Location = new Point(txtTotal.Location.X, yTxt + (ecartTxt * 4));
            }
            else
            {
                label28.Visible = false;
                txtFraisRetour.Visible = false;

                lblEscompte.Location = new Point(lblEscompte.Location.X, yLbl);
                txtEscompte.Location = new Point(txtEscompte.Location.X, yTxt);

                lblTaxe1.Location = new Point(lblTaxe1.Location.X, yLbl + ecartY);
                txtTaxe1.Location = new Point(txtTaxe1.Location.X, yTxt + ecartTxt);

                lblTaxe2.Location = new Point(lblTaxe2.Location.X, yLbl + (ecartY * 2));
                txtTaxe2.Location = new Point(txtTaxe2.Location.X, yTxt + (ecartTxt * 2));

                label14.Location = new Point(label14.Location.X, yLbl + (ecartY * 3));
                txtTotal.Location = new Point(txtTotal.Location.X, yTxt + (ecartTxt * 3));
            }
        }

        private void BasculerModeDetail(bool basculer)
        {
            // True hides the purchase account lookup and the tax extraction button and locks the
            // subtotal; false brings them back.
            bool inverse = !basculer;

            label7.Visible = inverse;
            label17.Visible = inverse;
            txtCompteAchat.Visible = inverse;
            btnRechercherCompteAchat.Visible = inverse;
            btnExtraireTaxe.Visible = inverse;
            txtSousTotal.Enabled = inverse;

            // Going into detail mode also clears the purchase account text and its Tag, so no
            // earlier account stays attached.
            if (!inverse)
            {
                txtCompteAchat.ResetText();
                txtCompteAchat.Tag = null;
            }
        }

        /// <summary>
        /// Receives the amount to pay by reference and tests three limits in order: planned cost,
        /// then detailed installation cost, then order cost. The first limit passed opens
        /// frmCorrigerCout as a modal dialog, and if the user cancels it, total becomes 0.00.
        /// </summary>
        private void ValidationInstallationPayer(ref decimal total, decimal mtnPaye, decimal mtnPayeCommandeFS, Fournisseur.FactureFournisseur.Detail dtl)
        {
            /* ************************************************* *
             * Vérification que les coûts à payer ne dépassent . *
             *            pas les coûts prévus                  **
             * *********************************************** */
            decimal mtnCoutService = dtl.GetCoutTotalPayer();

            //calculer les montant deja payer sur une autre ligne
            decimal mtnPayeSurDautlrLigne = lstDetails.FindAll(d => d.TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.detail &&
                        d.IdLigneTransaction == dtl.IdLigneTransaction && d.IdInstallationDetaille != dtl.IdInstallationDetaille).Sum(
                        d => (d.PaiementEnCours.HasValue ? d.PaiementEnCours.Value : 0.00m));

            //comparer au coût prévu (BV)
            //coût de base
            if (total + mtnPayeSurDautlrLigne + mtnCoutService > dtl.GetCoutTotalBV(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue)))
            {
                // Real quantity is the combined amount divided by the planned quantity, rounded to
                // 2 places, and stays 0.00 when the planned quantity is 0; 60 + 20 + 20 over 4
                // gives 25.00.
                decimal quantiteReelle = 0.00m;
                if (dtl.QuantiteBV != 0.00m)
                    quantiteReelle = Math.Round((total + mtnPayeSurDautlrLigne + mtnCoutService) / dtl.QuantiteBV, 2, MidpointRounding.AwayFromZero);

                // The order line is loaded only when the detail is linked to an order, and only
                // this first branch passes it to the dialog.
                DetailCommande dtlCmd = null;
                if (dtl.IdLigneCommande > 0)
                    dtlCmd = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(dtl.IdLigneCommande);

                frmCorrigerCout frm = new frmCorrigerCout(dtlCmd, quantiteReelle, dtl, true);
                frm.ShowDialog();
                // A cancelled correction drops the amount to pay to 0.00 for the caller.
                if (frm.Annule) total = 0.00m;
            }
            //ligne détaillée
            else if (dtl.IdInstallationDetaille != null && dtl.IdInstallationDetaille > 0 && (total + mtnPaye) > dtl.GetCoutTotalInstallationDetaillee())
            {
                // This test compares the amount plus what is already paid with the detailed
                // installation cost, while the quantity keeps the same formula as the first
                // branch.
                decimal quantiteReelle = 0.00m;
                if (dtl.QuantiteBV != 0.00m)
                    quantiteReelle = Math.Round((total + mtnPayeSurDautlrLigne + mtnCoutService) / dtl.QuantiteBV, 2, MidpointRounding.AwayFromZero);

                frmCorrigerCout frm = new frmCorrigerCout(null, quantiteReelle, dtl, true);
                frm.ShowDialog();
                if (frm.Annule) total = 0.00m;
            }
            //commande fs
            else if ((total + mtnPayeCommandeFS) > dtl.GetCoutTotal(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue)))
            {
                // Last test: the amount plus what was paid on the order against its total cost, in
                // the company and selected currencies.
                decimal quantiteReelle = 0.00m;
                if (dtl.QuantiteBV != 0.00m)
                    quantiteReelle = Math.Round((total + mtnPayeSurDautlrLigne + mtnCoutService) / dtl.QuantiteBV, 2, MidpointRounding.AwayFromZero);

                frmCorrigerCout frm = new frmCorrigerCout(null, quantiteReelle, dtl, true);
                frm.ShowDialog();
                if (frm.Annule) total = 0.00m;
            }
        }

        #region BarreMenu

        /// <summary>
        /// Closes the form from the ribbon's quit item.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        #endregion BarreMenu

        /// <summary>
        /// Marks Return as handled so the comment box does not act on the Enter key any further.
        /// </summary>
        private void txtCommentaire_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                e.Handled = true;
        }
    }
}
